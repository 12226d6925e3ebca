#!/bin/bash
# Builds the loopback stand-ins, fills the sample install and the HTTP root, and starts the chat
# and HTTP stand-ins on 127.0.0.1 in the background (their pids go to bin/hosts.pids).
#   bash stubs/Hosts/start-hosts.sh [install-folder]
# install-folder: the folder Client.exe runs from (its AppPath); default stubs/install. The sample
# install's files are copied there (files already there are kept) and the stand-in game is copied
# in under the file name the settings give the game (key 1198113804: 1198067841).
# Stop: kill $(cat stubs/Hosts/bin/hosts.pids)
set -e
here=$(cd "$(dirname "$0")" && pwd)
stubs=$(dirname "$here")
install=${1:-$stubs/install}
mirror=$stubs/install-mirror
exe=$here/bin/Debug/net48/Hosts.exe

dotnet build "$here/Hosts.csproj" -nologo -v q >/dev/null

mkdir -p "$install"
if [ "$(cd "$install" && pwd)" != "$stubs/install" ]; then
    cp -rn "$stubs/install/." "$install/"
    # The second and third games are installed beside the program's folder, in <folder>-game2 and
    # <folder>-game3 (keys 1198115650, 1198115627; a map list takes every map under its folder).
    # Each has a copy of the program's settings file (the program copies the current game's back
    # to its own folder), and the stand-in game under the default executable names (keys
    # 1198113815, 1198113994).
    abs=$(cd "$install" && pwd)
    grep -q '^1198115650=' "$install/settings.ini" || sed -i "/^\[1198071094\]/a 1198115650=$abs-game2/\n1198115627=$abs-game3/" "$install/settings.ini"
    for game in game2 game3; do
        mkdir -p "$abs-$game"
        cp -rn "$stubs/install-$game/." "$install/settings.ini" "$abs-$game/"
    done
    cp "$exe" "$abs-game2/1198114042"
    cp "$exe" "$abs-game3/1198113966"
fi
cp "$exe" "$install/1198067841"
# The first game's archive tool, started from the program folder as MIX.NET with the map.
cp "$exe" "$install/MIX.NET"

# Tool archives, requested as DownloadUrl + name (DownloadUrl ends in 1198114686) and unpacked
# into the program folder, where the tools are looked for under Data/Tools/<tool folder>/.
stage=$(mktemp -d)
mkdir -p "$mirror/tools" "$stage/Data/Tools/MixTool" "$stage/Data/Tools/MapEditor" "$stage/Data/Tools/ScenarioTool"
cp "$exe" "$stage/Data/Tools/MixTool/MixTool.exe"
cp "$exe" "$stage/Data/Tools/MapEditor/MapEditor.exe"
cp "$exe" "$stage/Data/Tools/ScenarioTool/ScenarioTool.exe"
# The MIX.NET download is unpacked beside itself and then deleted, so it holds no MIX.NET entry.
echo "stand-in archive tool download" > "$stage/MIX.NET.txt"
(cd "$stage" && python3 - "$mirror/tools" <<'PY'
import sys, zipfile
out = sys.argv[1] + "/1198114686"
for name, entry in [("XCC_Retro.exe", "Data/Tools/MixTool/MixTool.exe"),
                    ("FinalSun.exe", "Data/Tools/MapEditor/MapEditor.exe"),
                    ("SunUngulateWWIIStarter.exe", "Data/Tools/ScenarioTool/ScenarioTool.exe"),
                    ("MIX.NET", "MIX.NET.txt")]:
    with zipfile.ZipFile(out + name, "w") as z:
        z.write(entry)
PY
)
rm -rf "$stage"

# A second program's folder is filled the same way; the stand-ins already running serve it too.
if (exec 3<>/dev/tcp/127.0.0.1/6667) 2>/dev/null; then
    exit 0
fi
mono "$exe" chat 6667 > "$here/bin/chat.log" 2>&1 &
chat=$!
mono "$exe" http 8080 "$mirror" > "$here/bin/http.log" 2>&1 &
http=$!
echo "$chat $http" > "$here/bin/hosts.pids"
sleep 1
echo "chat stand-in 127.0.0.1:6667 (pid $chat, log $here/bin/chat.log)"
echo "http stand-in http://127.0.0.1:8080/ serving $mirror (pid $http, log $here/bin/http.log)"
