#!/usr/bin/env bash
# Builds everything, starts a fresh stand-in server from stubs/ (whois on port 43, HTTP on port 80),
# runs the tests against it, and stops it again.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build stubs/StandIn.csproj -nologo -v q
dotnet stubs/bin/Debug/net10.0/StandIn.dll > stubs/bin/standin.log 2>&1 &
standin=$!
trap 'kill $standin 2>/dev/null || true' EXIT
until (echo > /dev/tcp/127.0.0.1/43) 2>/dev/null && (echo > /dev/tcp/127.0.0.1/80) 2>/dev/null; do
    kill -0 $standin 2>/dev/null || { cat stubs/bin/standin.log; exit 1; }
    sleep 0.2
done
dotnet test ValdeNo.sln | tee stubs/bin/test.log
sed -n 's/.*Failed: *\([0-9]*\), Passed: *\([0-9]*\).*/\2 passed, \1 failed/p' stubs/bin/test.log
