#!/bin/bash
# The README's test command: builds the program and its tests, then runs the tests from their output
# folder (the program's files beside them) with every stand-in started by with-stubs.sh.
set -eo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$root/tests/RenmeLor.Tests"
cd "$root/tests/RenmeLor.Tests/bin/Debug/net48"
"$root/stubs/with-stubs.sh" mono RenmeLor.Tests.exe -noColor "$@" | tee "${TMPDIR:-/tmp}/renmelor-tests.log"
# The closing line in the plain form: N passed, N failed
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/tests: \1 \2 \3 \4/p' \
    "${TMPDIR:-/tmp}/renmelor-tests.log" | awk '{ print "tests: " $2 - $4 - $5 " passed, " $3 + $4 " failed, " $5 " skipped" }'
