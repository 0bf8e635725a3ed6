#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests under Mono (and Xvfb where there is no
# screen). Prints "N passed, N failed, N skipped" and fails when a test fails.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/SimpleMP3Cutter.Tests.csproj -nologo -v q
cd tests/bin/Debug/net48
export MONO_IOMAP=all PATH="$(cd ../../../../stubs && pwd):$PATH"
# The runner runs from beside the program, so Application.StartupPath finds its data files.
cp ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/* .
runner=xunit.console.exe
# Each run starts from the default settings (Mono keeps saved settings per program).
rm -rf "$HOME/.local/share/Mono development team/SimpleMP3Cutter.Tests_"*
status=0
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" SimpleMP3Cutter.Tests.dll -xml results.xml -parallel none -noshadow "$@" || status=$?
python3 - <<'PY'
import xml.etree.ElementTree as ET
a = ET.parse("results.xml").getroot().find("assembly")
print(f"{a.get('passed')} passed, {a.get('failed')} failed, {a.get('skipped')} skipped")
PY
exit $status
