#!/usr/bin/env bash
# Builds and runs the tests on a fresh database, with the site started for them and stopped after.
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
bash "$top/scripts/setup-db.sh" --fresh
bash "$top/scripts/site.sh" start
trap 'bash "$top/scripts/site.sh" stop' EXIT
dotnet test "$top/tests/NhaHang.Tests.csproj" -nologo
