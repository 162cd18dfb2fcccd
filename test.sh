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
run=(mono "$out/xunit.console.exe" "$out/efinanceira.Tests.dll" -noshadow "$@")
if [ -z "${DISPLAY:-}" ]; then xvfb-run -a "${run[@]}"; else "${run[@]}"; fi
