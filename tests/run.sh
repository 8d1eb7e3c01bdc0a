#!/usr/bin/env bash
# The test command: builds everything, starts the servers (stubs/services.sh) and runs the
# tests under mono with xunit's console runner, in the tests' output folder.
set -e
cd "$(dirname "$0")/.."
dotnet build -nologo -v q Jego3DbConvert.sln
runner=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
cd tests/bin/Debug/net48
source ../../../../stubs/services.sh
env "${APP_ENV[@]}" mono "$runner" Jego3DbConvert.Tests.dll -parallel none "$@"
