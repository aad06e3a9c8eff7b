#!/usr/bin/env bash
# Builds every part and runs the tests under Mono and Xvfb, installing what it needs first.
set -uo pipefail
cd "$(dirname "$0")"
need=()
for p in mono-devel libmono-system-windows-forms4.0-cil libmono-sqlite4.0-cil libgdiplus xvfb xauth; do
  dpkg -s "$p" >/dev/null 2>&1 || need+=("$p")
done
if [ ${#need[@]} -gt 0 ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${need[@]}" >/dev/null || exit 1
fi
dotnet build CivilParts.slnx -nologo -v q || exit 1
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
export MONO_IOMAP=all
# The tests' files go to a fresh folder: the file dialogs list it, and Mono's dialog fails on a busy /tmp.
export TMPDIR=$(mktemp -d)
timeout 1800 xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" bin/Tests.dll -noshadow -xml bin/test-results.xml
status=$?
python3 - <<'PY'
import xml.etree.ElementTree as ET
a = ET.parse("bin/test-results.xml").getroot().find("assembly")
print(f"{a.get('passed')} passed, {int(a.get('failed')) + int(a.get('errors', 0))} failed")
PY
exit $status
