#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests under Mono (xvfb where there is no display).
# MariaDB must be running with the user of README.md.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/efinanceira.Tests.csproj -c Debug -nologo -v q
out=tests/bin/Debug/net48
runner=$(ls -d ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48)
cp -u "$runner"/* "$out"/   # the program reads config.txt beside the running exe: the runner sits beside the tests
export LANG=pt_BR.UTF-8 MONO_IOMAP=all
run=(timeout 2400 mono "$out/xunit.console.exe" "$out/efinanceira.Tests.dll" -noshadow "$@")
[ -z "${DISPLAY:-}" ] && run=(xvfb-run -a "${run[@]}")
log=$(mktemp); set +e; "${run[@]}" 2>&1 | tee "$log"; rc=${PIPESTATUS[0]}; set -e
# The closing line: N passed, N failed (from the runner's summary).
sed -nE 's/.*Total: ([0-9]+), Errors: ([0-9]+), Failed: ([0-9]+), Skipped: ([0-9]+).*/\1 \2 \3 \4/p' "$log" |
  awk '{print "tests: " $1-$2-$3-$4 " passed, " $2+$3 " failed, " $4 " skipped"}'
exit $rc
