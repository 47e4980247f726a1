#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests under Xvfb with Mono.
# The Instagram stand-in (stubs/instagram/start.sh) must be running.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build -nologo -v q AppTests.csproj
# The runner sits beside the program, so Application.StartupPath is the program's folder.
cp "$HOME"/.nuget/packages/xunit.runner.console/2.9.3/tools/net452/* bin/Debug/net48/
set +e
MONO_IOMAP=all xvfb-run -a mono bin/Debug/net48/xunit.console.exe bin/Debug/net48/AppTests.dll -noshadow "$@" | tee /tmp/xunit.out
status=${PIPESTATUS[0]}
set -e
line=$(grep 'AppTests  Total:' /tmp/xunit.out || true)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<< "$line")
failed=$(sed -E 's/.*Errors: ([0-9]+), Failed: ([0-9]+).*/\1 \2/' <<< "$line" | awk '{print $1 + $2}')
[ -n "$line" ] && echo "$((total - failed)) passed, $failed failed"
exit "$status"
