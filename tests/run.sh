#!/bin/bash
# Builds the installer and the wdi-simple stand-in, installs through Mono's installutil
# and checks that Commit runs the two driver installs in order from RPIBOOT/redist.
set -e
cd "$(dirname "$0")/.."
out=$(mktemp -d)
trap 'rm -rf "$out"' EXIT
dotnet build -v q src -o "$out"
dotnet build -v q stubs/wdi-simple -o "$out/RPIBOOT/redist"
log=$(cd "$out" && mono /usr/lib/mono/4.5/installutil.exe WDIExecutor.dll)
dir=$(cd "$out/RPIBOOT/redist" && pwd -P)
got=$(grep '^wdi-simple:' <<<"$log" || true)
want="wdi-simple: vid=0x0a5c pid=0x2763 type=0 dir=$dir
wdi-simple: vid=0x0a5c pid=0x2764 type=0 dir=$dir"
if [ "$got" = "$want" ]; then echo "1 passed, 0 failed"; else echo "$log"; echo "0 passed, 1 failed"; exit 1; fi
