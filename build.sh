#!/usr/bin/env bash
# Builds Chefinfo.slnx; `./build.sh test` also runs the tests under xvfb-run on a fresh test database.
# Xvfb runs with -noreset: it resets when its last client leaves and then drops a new connection, and a test host
# whose first X connection fails cannot open any window.
set -euo pipefail
cd "$(dirname "$0")"
. ./db.sh
dotnet build Chefinfo.slnx -nologo -v q
if [ "${1:-}" = test ]; then
	db_start
	db_create chefinfo_test fresh
	log=$(mktemp)
	set +e
	timeout 1200 xvfb-run -a -s "-screen 0 1280x1024x24 -noreset" dotnet test tests/Chefinfo.Tests/Chefinfo.Tests.csproj --no-build -nologo 2>&1 | tee "$log"
	rc=${PIPESTATUS[0]}
	set -e
	sed -nE 's/.*(Passed|Failed)! +- Failed: +([0-9]+), Passed: +([0-9]+), Skipped: +([0-9]+).*/\3 passed, \2 failed, \4 skipped/p' "$log"
	rm -f "$log"
	exit $rc
fi
