#!/usr/bin/env bash
# Starts the loopback stand-ins (chat and HTTP, once) and the program from a sample install.
#   bash start.sh [folder] [program switches...]
# folder: where the program runs from (default run/); a second folder gives a second program.
# Where there is no display: xvfb-run -a bash start.sh
set -euo pipefail
cd "$(dirname "$0")"
folder=${1:-run}
shift || true
dotnet build Client.csproj -nologo -v q
mkdir -p "$folder"
cp -r bin/Debug/net48/. "$folder/"
bash stubs/Hosts/start-hosts.sh "$folder"
mono "$folder/Client.exe" "$@"
