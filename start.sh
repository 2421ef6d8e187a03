#!/usr/bin/env bash
# Starts the program as its users run it: under Mono from its build output folder, with the web
# stand-in answering the online and update checks. Builds first when the build is missing or older
# than the sources. Without a display it starts Xvfb and says which one to look at.
set -eu
cd "$(dirname "$0")"
out=src/bin/Debug/net48
if [ ! -f "$out/AWSGlacier.exe" ] || [ -n "$(find src stubs \( -name bin -o -name obj \) -prune -o -type f -newer "$out/AWSGlacier.exe" -print | head -n 1)" ]; then
  dotnet build src/AWSGlacier.csproj
fi
port=${WEB_PORT:-$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')}
python3 stubs/web/server.py "$port" &
pids=$!
if [ -z "${DISPLAY:-}" ]; then
  d=99; while [ -e "/tmp/.X$d-lock" ]; do d=$((d + 1)); done
  Xvfb ":$d" -screen 0 1280x1024x24 >/dev/null 2>&1 &
  pids="$pids $!"
  export DISPLAY=":$d"
  echo "no display: started Xvfb on $DISPLAY"
  sleep 1
fi
trap 'kill $pids 2>/dev/null' EXIT
cd "$out"
MONO_IOMAP=all http_proxy="http://127.0.0.1:$port" mono AWSGlacier.exe
