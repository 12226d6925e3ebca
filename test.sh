#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests under Mono (in a virtual display).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/Client.Tests.csproj -c Debug -nologo -v q
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
xvfb-run -a mono "$runner" tests/bin/Debug/net48/Client.Tests.dll -noshadow -parallel none "$@"
