#!/bin/bash
# ビルドし、データベースを用意して、fastcgi-mono-server4（127.0.0.1:9000）と nginx（127.0.0.1:8080）を起動する
set -e
cd "$(dirname "$0")"
ROOT=$(pwd)
dotnet build src/Ixlelin.csproj -nologo -v q
db/setup.sh
mkdir -p run/logs run/tmp
[ -f run/nginx.pid ] && nginx -c "$ROOT/web/nginx.conf" -p "$ROOT/run/" -s quit 2>/dev/null || true
[ -f run/fcgi.pid ] && kill "$(cat run/fcgi.pid)" 2>/dev/null || true
sleep 1
setsid fastcgi-mono-server4 /applications=/:"$ROOT/web/" /socket=tcp:127.0.0.1:9000 /printlog > run/logs/fcgi.log 2>&1 < /dev/null &
echo $! > run/fcgi.pid
until (echo > /dev/tcp/127.0.0.1/9000) 2>/dev/null; do sleep 0.2; done
nginx -c "$ROOT/web/nginx.conf" -p "$ROOT/run/"
echo "http://127.0.0.1:8080/UID02603A.aspx?ZZLiveBlock=ADMIN01"
