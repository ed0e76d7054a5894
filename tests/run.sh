#!/bin/bash
# Builds clean, starts it as the README does beside the stand-in uninstallers, and checks what it did.
cd "$(dirname "$0")/.." || exit 1
dir=$(mktemp -d) && dotnet build src -o "$dir" || exit 1
for d in Bison Chicony; do mkdir "$dir/$d" && cp stubs/setup.exe "$dir/$d"; done
key="$dir/home/.mono/registry/CurrentUser/software/ccd"
mkdir -p "$key"
passed=0 failed=0
check() { if "${@:2}"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1"; fi; }
start() { HOME="$dir/home" MONO_IOMAP=all xvfb-run -a mono "$dir/clean.exe"; }

start
check "runs Bison, then Chicony, with their arguments" [ "$(cat "$dir/uninstall.log")" = 'Bison -s -removeonly -f2c:\setup.log
Chicony /uninst /s /f2c:\setup.log' ]
check "deletes HKCU\\Software\\CCD" [ ! -e "$key" ]
start
check "exits 0 when the key is missing" [ $? -eq 0 ]

echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
