#!/usr/bin/env bash
# Builds the solution, runs the tests under Mono in a virtual display with a fresh HOME, and ends with "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")"
dotnet build LorlaZo.slnx -nologo -v q || exit 1
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
out=$(mktemp)
HOME=$(mktemp -d) MONO_IOMAP=all xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" \
  tests/LorlaZo.Tests/bin/Debug/net48/LorlaZo.Tests.dll -noshadow 2>&1 | tee "$out"
status=${PIPESTATUS[0]}
read -r total errors failed skipped < <(sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$out" | tail -n 1)
echo "$((${total:-0} - ${failed:-0} - ${skipped:-0})) passed, $((${failed:-0} + ${errors:-0})) failed"
exit "$status"
