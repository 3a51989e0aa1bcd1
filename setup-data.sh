#!/usr/bin/env bash
# The installer's part: the data folder under CommonApplicationData (/usr/share under Mono, with the
# folder names that frmMain gives), the empty database and the default colour scheme.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
data="/usr/share/DalleTor/Universal JukeBox"
mkdir -p "$data/Data"
[ -f "$data/Data/FileSystem_Org.dat" ] || sqlite3 "$data/Data/FileSystem_Org.dat" < "$here/003_UniversalJukeBox/Data/FileSystem_Org.sql"
[ -f "$data/colorschemes_org.clr" ] || cp "$here/003_UniversalJukeBox/Data/colorschemes_org.clr" "$data/"
