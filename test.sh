#!/bin/bash
# Builds everything, runs the tests under Mono and Xvfb, and ends with one line "N passed, N failed".
set -o pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build CYDETOR.sln -c Release -v q -nologo || exit 1
RUNNER=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
xvfb-run -a mono "$RUNNER" tests/bin/Release/Tests.dll -noshadow -xml tests/bin/results.xml > tests/bin/results.txt 2>&1
code=$?
cat tests/bin/results.txt
python3 - <<'PY'
import xml.etree.ElementTree as ET
r = ET.parse('tests/bin/results.xml').getroot()
p = sum(int(a.get('passed', 0)) for a in r.iter('assembly'))
f = sum(int(a.get('failed', 0)) + int(a.get('errors', 0) or 0) for a in r.iter('assembly'))
print('%d passed, %d failed' % (p, f))
PY
exit $code
