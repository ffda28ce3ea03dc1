#!/bin/bash
# Builds the launcher, then runs it as a user does and checks what it prints and its exit code.
cd "$(dirname "$0")/.." || exit 2
dotnet build src -nologo -v q || exit 1
out=$(pwd -P)/src/bin/Debug/net10.0
pass=0 fail=0
check() { # check NAME DIR EXPECTED [DDEQ2_EMBEDDED=VALUE]
    local got
    got=$(env -u DDEQ2_EMBEDDED $4 "$2/RENLAVO-EQ2" a b) && [ "$got" = "$3: a b" ] \
        && pass=$((pass + 1)) || { fail=$((fail + 1)); echo "FAIL $1: $got"; }
}
check disk "$out" "$out/RENLAVO-EQ2.App.dll"
check forced "$out" embedded DDEQ2_EMBEDDED=1
check other "$out" "$out/RENLAVO-EQ2.App.dll" DDEQ2_EMBEDDED=yes
tmp=$(mktemp -d)
trap 'rm -rf "$tmp"' EXIT
cp -r "$out/." "$tmp"
rm "$tmp/RENLAVO-EQ2.App.dll"
check standalone "$tmp" embedded
echo junk > "$tmp/RENLAVO-EQ2.App.dll"
check "no assembly" "$tmp" embedded
cp "$tmp/RENLAVO-EQ2.dll" "$tmp/RENLAVO-EQ2.App.dll"
check "no Entry" "$tmp" embedded
echo "$pass passed, $fail failed"
[ "$fail" = 0 ]
