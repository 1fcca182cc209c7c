#!/usr/bin/env bash
set -uo pipefail
cd "$(dirname "$0")"
dotnet build LorlaZo.slnx -nologo -v q || exit 1
runner=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net472/xunit.console.exe
out=$(mktemp)
HOME=$(mktemp -d) xvfb-run -a mono "$runner" tests/LorlaZo.Tests/bin/Debug/net48/LorlaZo.Tests.dll -noshadow | tee "$out"
status=${PIPESTATUS[0]}
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$out" |
  awk '{ print $1 - $3 - $4 " passed, " $2 + $3 " failed" } END { if (!NR) print "0 passed, 1 failed" }'
exit "$status"
