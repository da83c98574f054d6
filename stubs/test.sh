#!/bin/bash
# The README's test command: builds the program and its tests, then runs the tests from their output
# folder (the program's files beside them) with every stand-in started by with-stubs.sh.
set -eo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$root/tests/RenmeLor.Tests"
cd "$root/tests/RenmeLor.Tests/bin/Debug/net48"
"$root/stubs/with-stubs.sh" mono RenmeLor.Tests.exe -noColor "$@" | tee "${TMPDIR:-/tmp}/renmelor-tests.log"
# The closing line in the plain form: N passed, N failed
awk -F'[:,] *' '/Total: [0-9]+, Errors/ { print "tests: " $2 - $6 - $8 " passed, " $4 + $6 " failed, " $8 " skipped" }' \
    "${TMPDIR:-/tmp}/renmelor-tests.log"
