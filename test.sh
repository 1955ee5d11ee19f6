#!/bin/bash
# Builds SmartCommunicator with its tests and runs the tests under Mono; prints "P passed, F failed"
# on the last line and exits non-zero when the build fails or a test fails or errors.
set -e
cd "$(dirname "$0")"
. ./setup.sh
setup_all

if ! dotnet build FENRATRA.sln -c Release; then
    echo "dotnet build failed"
    echo "0 passed, 1 failed"
    exit 1
fi

packages=$(dotnet nuget locals global-packages -l | sed -n 's/^global-packages: *//p')
log=$(mktemp)
set +e
xvfb-run -a mono "${packages%/}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/FENRATRA.Tests/bin/Release/net48/FENRATRA.Tests.dll 2>&1 | tee "$log"
set -e

summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' "$log" | tail -n 1)
rm -f "$log"
if [ -z "$summary" ]; then
    echo "the test runner gave no summary"
    echo "0 passed, 1 failed"
    exit 1
fi
read -r total errors failed skipped <<< "$(echo "$summary" | tr -cs '0-9' ' ')"
echo "$((total - errors - failed - skipped)) passed, $((failed + errors)) failed"
[ $((failed + errors)) -eq 0 ]
