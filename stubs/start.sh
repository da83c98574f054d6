#!/bin/bash
# The README's start command: builds the program and starts it from its output folder with every
# stand-in, putting the local settings file there when none is there yet.
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$root/src"
cd "$root/src/bin/Debug/net48"
[ -f ZalridexSettings.ini ] || cp "$root/stubs/ZalridexSettings.ini" .
exec "$root/stubs/with-stubs.sh" mono RenmeLor.exe
