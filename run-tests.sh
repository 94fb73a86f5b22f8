#!/usr/bin/env bash
# Instaluje brakujące pakiety (Mono z Debiana), buduje GWOPObj, przykład i testy, uruchamia testy pod Mono.
set -euo pipefail
cd "$(dirname "$0")"

if ! command -v mono >/dev/null || [ ! -e /usr/lib/mono/4.5/System.Windows.Forms.dll ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-devel libmono-system-windows-forms4.0-cil >/dev/null
fi

dotnet build tests/GWOPObj.Tests.csproj -nologo -v quiet
dotnet build example/Przyklad.csproj -nologo -v quiet

runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
log=$(mktemp)
status=0
mono "$runner" tests/bin/Debug/net48/GWOPObj.Tests.dll -parallel none | tee "$log" || status=$?
summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' "$log" | tail -1)
rm -f "$log"
read -r total errors failed skipped <<<"$(echo "$summary" | tr -dc '0-9 ' | tr -s ' ')"
echo "xunit: $((total - errors - failed - skipped)) passed, $((errors + failed)) failed, $skipped skipped"
exit $status
