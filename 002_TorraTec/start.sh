#!/bin/sh
# Starts the form under Mono from an install folder (run/, ignored by git) seeded from
# stubs/install, with the stand-in command shell and Notepad first on PATH.
set -e
here=$(cd "$(dirname "$0")" && pwd)
dotnet build -nologo -v q "$here/TorraTec.csproj" >/dev/null
install="$here/run"
[ -d "$install" ] || cp -r "$here/stubs/install" "$install"
# Mono looks for the form's "\cmd.exe" as a file of that literal name and, with MONO_IOMAP=all,
# runs cmd.exe beside it.
mkdir -p "$install/.bin"
ln -sfn "$here/stubs/cmd.exe" "$install/.bin/cmd.exe"
ln -sfn "$here/stubs/cmd.exe" "$install/.bin/\\cmd.exe"
ln -sfn "$here/stubs/notepad" "$install/.bin/notepad"
export PATH="$install/.bin:$PATH" MONO_IOMAP=all
cd "$install"
if [ -n "$DISPLAY" ]; then
    exec mono "$here/bin/Debug/net48/TorraTec.exe"
fi
exec xvfb-run -a -s "-screen 0 1024x768x24" mono "$here/bin/Debug/net48/TorraTec.exe"
