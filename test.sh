#!/usr/bin/env bash
# Builds every part and runs the tests under Mono inside xvfb-run.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build UniversalJukeBox.slnx -nologo -v q
bash setup-data.sh
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
log=$(mktemp)
set +e
MONO_IOMAP=all xvfb-run -a mono "$runner" tests/JukeBox.Tests/bin/Debug/net48/JukeBox.Tests.dll -parallel none 2>&1 | tee "$log"
rc=${PIPESTATUS[0]}
set -e
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$log" |
    awk '{ print "tests: " $1-$2-$3-$4 " passed, " $2+$3 " failed, " $4 " skipped" }'
exit $rc
