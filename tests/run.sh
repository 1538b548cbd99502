#!/usr/bin/env bash
# Builds the program, its stand-ins and the tests, then runs the tests under Xvfb (xunit console runner on Mono).
set -e
cd "$(dirname "$0")/.."
dotnet build tests/IxdaFen.Tests.csproj
gcc -shared -fPIC -o stubs/libUser32.so stubs/User32.c
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
LD_LIBRARY_PATH="$PWD/stubs" PATH="$PWD/stubs:$PATH" xvfb-run -a -s "-screen 0 1024x768x24" \
	mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Debug/net48/IxdaFen.Tests.dll -noshadow "$@"
