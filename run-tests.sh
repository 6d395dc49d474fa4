#!/usr/bin/env bash
# Builds the plug-in, the host example with the stand-ins beside it, and the tests, then runs
# the tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build examples/WatchListHost -c Release -nologo -v q
dotnet build tests/WatchListManager.Tests -c Release -nologo -v q
xvfb-run -a mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" \
    tests/WatchListManager.Tests/bin/Release/net48/WatchListManager.Tests.dll
