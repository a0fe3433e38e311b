#!/usr/bin/env bash
# Builds the whole solution and runs the xunit tests under Mono, on a private Xvfb display.
set -u
cd "$(dirname "$0")/.."
dotnet build HERO_CTX.sln || exit 1
n=87
while [ -e /tmp/.X11-unix/X$n ]; do n=$((n + 1)); done
Xvfb :$n -screen 0 1024x768x24 -nolisten tcp >/dev/null 2>&1 &
xvfb=$!
for i in $(seq 50); do [ -e /tmp/.X11-unix/X$n ] && break; sleep 0.1; done
DISPLAY=:$n dotnet test HERO_CTX.sln --no-build --logger "console;verbosity=normal"
rc=$?
kill $xvfb
exit $rc
