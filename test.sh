#!/usr/bin/env bash
# Installs what is missing, builds, and runs all the tests under Mono with xunit's console runner.
set -e
here="$(cd "$(dirname "$0")" && pwd)"
bash "$here/build.sh" tests/PlannerTests/PlannerTests.csproj
mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    "$here/tests/PlannerTests/bin/Debug/net48/PlannerTests.dll" -noshadow "$@"
