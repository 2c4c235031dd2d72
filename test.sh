#!/usr/bin/env bash
# Builds every part in the solution and runs the xunit tests under Mono (MariaDB must be up:
# db/setup.sh). Prints the closing line "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")"
dotnet build RenreBex.sln -c Release -nologo -v q 2>&1 | grep -E "error|Build succeeded|Warn.*[1-9]" | sort -u
[ "${PIPESTATUS[0]}" -eq 0 ] || { echo "build failed"; exit 1; }
out=$(mktemp)
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
MONO_IOMAP=all mono "$runner" tests/bin/Release/net48/RenreBex.Tests.dll -parallel none -noshadow 2>&1 | tee "$out" | grep -vE "^\s*$" | tail -40
rc=${PIPESTATUS[0]}
line=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+" "$out" | tail -1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$line"); failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$line"); skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$line")
echo "$((total - failed - skipped)) passed, ${failed:-0} failed"
exit $rc
