#!/usr/bin/env bash
# Starts RallaVex on the console device: builds what is stale, runs the stand-in web server
# (stubs/web) with its sample data on a free local port, points the proxy and Twitter settings
# at it and runs RallaVex/Launcher, which reads its commands on stdin.
# Usage: ./start.sh [app data folder]   (default: a new temporary folder)
set -euo pipefail
cd "$(dirname "$0")"
for p in stubs/web/Web.csproj RallaVex/Launcher/Launcher.csproj; do
  out=$(dotnet build "$p" -v q -nologo 2>&1) || { echo "$out" >&2; exit 1; }
done
# The server's stdin is a pipe this script holds, so it also ends when the script is gone.
coproc WEB { exec dotnet stubs/web/bin/Debug/net10.0/RallaVex.WebStub.dll stubs/web/sample; }
trap 'kill "$WEB_PID" 2>/dev/null || true' EXIT
read -r -t 60 line <&"${WEB[0]}" && [[ $line == "listening on 127.0.0.1:"* ]] || { echo "web stub did not start" >&2; exit 1; }
port=${line##*:}
export http_proxy=http://127.0.0.1:$port HTTP_PROXY=http://127.0.0.1:$port LINQTOTWITTER_BASE_URL=http://127.0.0.1:$port/
dotnet run --no-build --project RallaVex/Launcher -- "${1:-$(mktemp -d)}"
