#!/usr/bin/env bash
# Starts the AppCenter stand-in on 127.0.0.1:8765 and the game; the game reads its commands from
# standard input (see README). The stand-in stops when the game ends.
cd "$(dirname "$0")"
dotnet build Game.slnx -nologo -v q -clp:ErrorsOnly >&2 || exit 1
dotnet stubs/AppCenter/bin/Debug/net10.0/AppCenter.dll --port 8765 </dev/null &
server=$!
trap 'kill $server 2>/dev/null' EXIT
for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/8765) 2>/dev/null && break; sleep 0.1; done
dotnet host/bin/Debug/net10.0/Host.dll
