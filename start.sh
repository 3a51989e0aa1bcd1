#!/usr/bin/env bash
# Builds the jukebox if needed, does the installer's part (data folder, empty database, default
# colour scheme) and starts it under Mono from its exe's folder.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
dotnet build "$here/003_UniversalJukeBox/UniversalJukeBox.csproj" -nologo -v q
# CommonApplicationData is /usr/share under Mono; the folder names are those frmMain gives.
data="/usr/share/DalleTor/Universal JukeBox"
mkdir -p "$data/Data"
[ -f "$data/Data/FileSystem_Org.dat" ] || sqlite3 "$data/Data/FileSystem_Org.dat" < "$here/003_UniversalJukeBox/Data/FileSystem_Org.sql"
[ -f "$data/colorschemes_org.clr" ] || cp "$here/003_UniversalJukeBox/Data/colorschemes_org.clr" "$data/"
cd "$here/003_UniversalJukeBox/bin/Debug/net48"
# Mono's GDI+ and SoundPlayer take the program's Windows paths (skins\..., sounds\...) as plain names.
for f in skins/default/*.jpg sounds/*.wav; do ln -sf "$f" "${f//\//\\}"; done
PATH="$PWD:$PATH" MONO_IOMAP=all exec mono UniversalJukeBox.exe "$@"
