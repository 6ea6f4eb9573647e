#!/usr/bin/env bash
# Builds WSE and the stand-in plug-in, prepares run/ with the C:\WebSailing\... names the program
# uses (under Mono on Linux each is one file or folder name), and starts the program in run/.
#   bash start.sh          the main window
#   bash start.sh IMAGE    the video bench on IMAGE
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
args=()
for arg in "$@"; do
  args+=("$(realpath -- "$arg")")
done

dotnet build "$here/stubs/UpperPlugin/UpperPlugin.csproj" -c Release -nologo -v q

run="$here/run"
mkdir -p "$run/C:\\WebSailing" "$run/C:\\WebSailing\\UserData\\temp"
cp -n "$here/src/wsbt.wsd" "$run/C:\\WebSailing\\APP\\DORSAFEN\\COM\\OverCommunication\\wsbt.wsd"
cp "$here/stubs/UpperPlugin/bin/Release/net48/upper.dll" "$run/C:\\WebSailing\\Plugin\\upper.dll"

cd "$run"
exec mono "$here/src/bin/Release/net48/WSE.exe" "${args[@]}"
