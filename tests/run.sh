#!/usr/bin/env bash
# Builds the program and the tests with the .NET SDK, then runs the xunit tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/SelvaDex.Tests/SelvaDex.Tests.csproj -nologo -v q
runner=$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
export MONO_IOMAP=all TMP="${TMP:-/tmp}" SELVADEX_SERVER="${SELVADEX_SERVER:-http://127.0.0.1:9}"
# Stand-in host programs (stubs/bin/xdg-open opens finished reports) come first on PATH.
export PATH="$PWD/stubs/bin:$PATH"
out=$(mktemp)
setsid xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" tests/SelvaDex.Tests/bin/Debug/SelvaDex.Tests.dll \
  -noshadow -parallel none -verbose > "$out" 2>&1 &
pid=$!
# Mono can hang while it unloads the tests' AppDomain after the run (its timer thread is aborted):
# once the runner reports "Finished:", it gets a minute to exit and is then stopped.
for i in $(seq 900); do kill -0 $pid 2>/dev/null && ! grep -q "^  Finished:" "$out" || break; sleep 2; done
for i in $(seq 30); do kill -0 $pid 2>/dev/null || break; sleep 2; done
kill -0 $pid 2>/dev/null && kill -- -$pid 2>/dev/null || true
wait $pid || true
grep -v '^[0-9.]*$' "$out"
finished=$(grep -c '\[FINISHED\]' "$out" || true)
failed=$(grep -c '\[FAIL\]' "$out" || true)
echo "$((finished - failed)) passed, $failed failed"
grep -q "^  Finished:" "$out" && [ "$failed" -eq 0 ] && [ "$finished" -gt 0 ]
