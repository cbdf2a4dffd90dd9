#!/usr/bin/env bash
# Starts the game server stand-in in the background and the player in the foreground.
# The server's operator console reads the fifo server.fifo: echo "block game lucky_cards_16" > server.fifo
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build Casino.sln --nologo -v q > /dev/null
port=${CASINO_PORT:-8765}
rm -f server.fifo && mkfifo server.fifo
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll --port "$port" --quiet < server.fifo > server.log 2>&1 &
server=$!
exec 3> server.fifo
trap 'kill $server 2>/dev/null; rm -f server.fifo' EXIT
for _ in $(seq 50); do (echo > /dev/tcp/127.0.0.1/"$port") 2>/dev/null && break; sleep 0.2; done
CASINO_SERVER="ws://127.0.0.1:$port/" dotnet example/Player/bin/Debug/net10.0/Player.dll
