#!/usr/bin/env bash
# Starts the program with what it needs: PostgreSQL (db/start.sh), the sign-in and mail stand-in
# (stubs/) and the web API at http://127.0.0.1:5000 (override with URLS). Ctrl-C stops all three.
set -euo pipefail
cd "$(dirname "$0")"
URLS="${URLS:-http://127.0.0.1:5000}"
STUB_PID=""
parar() {
    if [ -n "$STUB_PID" ]; then kill "$STUB_PID" 2>/dev/null || true; fi
    bash db/stop.sh >/dev/null 2>&1 || true
}
trap parar EXIT
bash db/start.sh
dotnet build stubs/SeguridadStub.csproj -v q -nologo
dotnet stubs/bin/Debug/net10.0/SeguridadStub.dll --urls http://127.0.0.1:5081 > /dev/null &
STUB_PID=$!
bash stubs/reporter/build.sh
dotnet run --project src/Back.csproj --urls "$URLS"
