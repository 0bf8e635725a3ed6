#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests under Mono (and Xvfb where there is no
# screen), one process per test class: the windows and static state of one class do not reach
# the next. Prints "N passed, N failed, N skipped" and fails when a test fails.
set -euo pipefail
cd "$(dirname "$0")/.."
classes=$(ls tests/*Tests.cs | xargs -n1 basename | sed 's/\.cs$//')
dotnet build tests/SimpleMP3Cutter.Tests.csproj -nologo -v q
cd tests/bin/Debug/net48
export MONO_IOMAP=all PATH="$(cd ../../../../stubs && pwd):$PATH"
# The runner runs from beside the program, so Application.StartupPath finds its data files.
cp ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/* .
# Each run starts from the default settings (Mono keeps saved settings per program).
rm -rf "$HOME/.local/share/Mono development team/SimpleMP3Cutter.Tests_"* results-*.xml
status=0
for c in $classes; do
    rc=0
    timeout -k 10 300 xvfb-run -a -s "-screen 0 1280x1024x24" mono xunit.console.exe SimpleMP3Cutter.Tests.dll \
        -noshadow -parallel none -class "SimpleMP3Cutter.Tests.$c" -xml "results-$c.xml" "$@" || rc=$?
    # Mono at times does not exit after the last window of a run: a class whose results are all
    # written is judged by them.
    if [ $rc = 124 ] && grep -q 'failed="0"' "results-$c.xml" 2> /dev/null; then
        echo "$c: all results written, the process did not exit"; rc=0
    fi
    [ $rc = 0 ] || status=$rc
done
python3 - <<'PY'
import glob, xml.etree.ElementTree as ET
n = {"passed": 0, "failed": 0, "skipped": 0}
for f in glob.glob("results-*.xml"):
    a = ET.parse(f).getroot().find("assembly")
    for k in n:
        n[k] += int(a.get(k))
print(f"{n['passed']} passed, {n['failed']} failed, {n['skipped']} skipped")
PY
exit $status
