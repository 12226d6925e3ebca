#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests under Mono (in a virtual display).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/Client.Tests.csproj -c Debug -nologo -v q
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
log=$(mktemp)
status=0
xvfb-run -a mono "$runner" tests/bin/Debug/net48/Client.Tests.dll -noshadow -parallel none "$@" | tee "$log" || status=$?
# The runner's summary as one plain line: passed, failed (errors count as failed), skipped.
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$log" |
    awk '{ print "tests: " ($1 - $2 - $3 - $4) " passed, " ($2 + $3) " failed, " $4 " skipped" }'
rm -f "$log"
exit $status
