#!/bin/bash
# PostgreSQL を起動し、ログインロール ixlelin とデータベース ixlelin（初回にスキーマを読込）、ixlelin_test を作る
set -e
cd "$(dirname "$0")"
pg_lsclusters -h | grep -q online || service postgresql start
sql() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -qtAc "$1" ${2:-postgres}; }
[ "$(sql "SELECT 1 FROM pg_roles WHERE rolname='ixlelin'")" = 1 ] || sql "CREATE ROLE ixlelin LOGIN PASSWORD 'ixlelin'"
for db in ixlelin ixlelin_test; do
	[ "$(sql "SELECT 1 FROM pg_database WHERE datname='$db'")" = 1 ] || sql "CREATE DATABASE $db OWNER ixlelin"
done
if [ "$(sql "SELECT to_regclass('znroletm') IS NOT NULL" ixlelin)" != t ]; then
	PGPASSWORD=ixlelin PGOPTIONS='-c client_min_messages=warning' psql -1 -v ON_ERROR_STOP=1 -q -h localhost -U ixlelin -d ixlelin -f schema.sql
fi
echo "database ready"
