#!/bin/bash
# データベースを用意してテストを実行する
set -e
cd "$(dirname "$0")"
db/setup.sh
dotnet test tests/Ixlelin.Tests
