#!/usr/bin/env bash
# Installs what a new machine lacks (Mono, Xvfb, a Chinese font), builds the whole solution and
# runs every test under Mono inside Xvfb. The last line reads "N passed, N failed".
set -u
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete xvfb xauth fonts-wqy-microhei >/dev/null || exit 1
fi
dotnet build Qualevel.sln -nologo -v q -clp:ErrorsOnly || exit 1
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48"
cp "$runner"/* out/
# The tests write HKCU\SOFTWARE\Qualevel; Mono keeps that registry under $HOME, so they get a home of their own.
home=$(mktemp -d)
HOME="$home" MONO_IOMAP=all xvfb-run -a mono out/xunit.console.exe out/Qualevel.Tests.exe -noshadow -parallel none 2>&1 | tee out/test.log
rm -rf "$home"
total=$(grep -o 'Total: [0-9]*' out/test.log | tail -1 | grep -o '[0-9]*')
failed=$(grep -o 'Failed: [0-9]*' out/test.log | tail -1 | grep -o '[0-9]*')
errors=$(grep -o 'Errors: [0-9]*' out/test.log | tail -1 | grep -o '[0-9]*')
total=${total:-0}; failed=${failed:-0}; errors=${errors:-0}
passed=$(( total - failed ))
failed=$(( failed + errors ))
[ "$total" -gt 0 ] || failed=$(( failed + 1 ))
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
