#!/usr/bin/env bash
# Starts the SQL Server stand-in on 127.0.0.1 and then Qualevel.exe (under xvfb-run when there is
# no display). With --seed, the database "qualevel" and HKCU\SOFTWARE\Qualevel are first put into
# the state activation leaves (the tests' helper, through the activation form's own code), so
# that admin / admin logs in. Build first with run-tests.sh (or dotnet build Qualevel.sln).
set -u
cd "$(dirname "$0")"
port=${PORT:-1433}
[ -f out/Qualevel.exe ] || dotnet build Qualevel.sln -nologo -v q -clp:ErrorsOnly || exit 1
mkdir -p out/sqldata
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll "$port" out/sqldata &
server=$!
trap 'kill $server 2>/dev/null' EXIT
sleep 2
x=""
[ -n "${DISPLAY:-}" ] || x="xvfb-run -a"
cd out
export MONO_IOMAP=all
if [ "${1:-}" = "--seed" ]; then
  $x mono Qualevel.Tests.exe "127.0.0.1,$port" qualevel || exit 1
fi
$x mono Qualevel.exe
