#!/usr/bin/env bash
# Builds the program and the tests with the .NET SDK, then runs the xunit tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/SelvaDex.Tests/SelvaDex.Tests.csproj -nologo -v q
runner=$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
export MONO_IOMAP=all TMP="${TMP:-/tmp}" SELVADEX_SERVER="${SELVADEX_SERVER:-http://127.0.0.1:9}"
# Stand-in host programs (stubs/bin/xdg-open opens finished reports) come first on PATH.
export PATH="$PWD/stubs/bin:$PATH"
set +e
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" tests/SelvaDex.Tests/bin/Debug/SelvaDex.Tests.dll -noshadow -parallel none | tee /tmp/xunit.out
status=${PIPESTATUS[0]}
set -e
# The runner's summary as the plain closing line "N passed, N failed".
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' /tmp/xunit.out | tail -1 |
  awk '{ printf "%d passed, %d failed, %d skipped\n", $1-$2-$3-$4, $2+$3, $4 }'
exit $status
