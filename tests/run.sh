#!/usr/bin/env bash
# One test a job of update.exe, each run with mono in a fresh folder.
exe=$(cd "$(dirname "$0")/.." && pwd)/src/Soltetor/app_update/bin/Debug/net48/update.exe
app=拼多多商家辅助工具.exe passed=0 failed=0
check() { if eval "$2"; then passed=$((passed+1)); else failed=$((failed+1)); echo "FAIL: $1"; fi; }
setup() { cd "$(mktemp -d)" && echo old > $app && echo olddll > YouCanYouUp.dll; }

setup; printf '#!/bin/sh\ntouch ran\n' > app.new; chmod +x app.new; echo newdll > app_dll.new
mono "$exe" </dev/null >/dev/null; sleep 1
check update '[ -e ran ] && grep -q "touch ran" $app && grep -qx newdll YouCanYouUp.dll && ! ls *.new 2>/dev/null'

setup; out=$(mono "$exe" </dev/null)
check "nothing pending" '[ -z "$out" ] && grep -qx old $app'

setup; echo text > app.new; out=$(mono "$exe" </dev/null)
check "failed update" '[[ $out == *升级失败，请联系客服* ]] && grep -qx olddll YouCanYouUp.dll'

echo "$passed passed, $failed failed"
[ $failed = 0 ]
