#!/usr/bin/env bash
# Builds the jukebox if needed, does the installer's part (data folder, empty database, default
# colour scheme) and starts it under Mono from its exe's folder.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
dotnet build "$here/003_UniversalJukeBox/UniversalJukeBox.csproj" -nologo -v q
bash "$here/setup-data.sh"
cd "$here/003_UniversalJukeBox/bin/Debug/net48"
# Mono's GDI+ and SoundPlayer take the program's Windows paths (skins\..., sounds\...) as plain names.
for f in skins/default/*.jpg sounds/*.wav; do ln -sf "$f" "${f//\//\\}"; done
PATH="$PWD:$PATH" MONO_IOMAP=all exec mono UniversalJukeBox.exe "$@"
