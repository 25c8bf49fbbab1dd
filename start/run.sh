#!/usr/bin/env bash
# Starts the game from a clean clone: adds the hosts entry for the login server's name when it is missing,
# builds and starts the stand-in servers (stubs/GameServer), then the start program with the given
# settings (see start/StartProgram.cs). The first start fetches the expansion file, after which the client
# quits as its code says; the next start goes on to the login window and in. The servers' output is shown and
# also written to servers.log in the run folder, which the start program reads for the steps' `until` (--play); the start
# program's exit code is the script's (1 when a step fails).
set -euo pipefail
cd "$(dirname "$0")/.."
if ! grep -Eq '^127\.0\.0\.1[[:space:]].*\blogin\.game\.example\b' /etc/hosts; then
    echo '127.0.0.1 login.game.example' | { if [ "$(id -u)" = 0 ]; then tee -a /etc/hosts; else sudo tee -a /etc/hosts; fi; } >/dev/null
fi
dotnet build stubs/GameServer/GameServer.csproj -v q -nologo
dotnet build start/Start.csproj -v q -nologo
run=run
args=("$@")
for ((i = 0; i + 1 < ${#args[@]}; i++)); do
    if [ "${args[i]}" = --run ]; then run=${args[i + 1]}; fi
done
mkdir -p "$run"
# The servers keep the player state in the run folder (state.json), so a later start finds the characters
# made before; a second client (another --account and --run) uses the servers already running, and its
# steps' `until` reads the client's own output only.
log=()
if ! (exec 3<>/dev/tcp/127.0.0.1/18081) 2>/dev/null; then
    dotnet run --no-build --project stubs/GameServer -- --save "$run/state.json" > >(tee "$run/servers.log") &
    server=$!
    trap 'kill $server 2>/dev/null || true' EXIT
    until (exec 3<>/dev/tcp/127.0.0.1/18081) 2>/dev/null; do sleep 0.2; done
    log=(--server-log "$run/servers.log")
fi
if ! ls "$run"/external/Android/obb/*/*.obb >/dev/null 2>&1; then
    dotnet run --no-build --project start -- "${log[@]}" "$@"
fi
dotnet run --no-build --project start -- "${log[@]}" "$@"
