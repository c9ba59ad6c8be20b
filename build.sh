#!/usr/bin/env bash
# Builds Chefinfo.slnx; `./build.sh test` also runs the tests under xvfb-run on a fresh test database.
set -euo pipefail
cd "$(dirname "$0")"
. ./db.sh
dotnet build Chefinfo.slnx -nologo -v q
if [ "${1:-}" = test ]; then
	db_start
	db_create chefinfo_test fresh
	log=$(mktemp)
	set +e
	timeout 1200 xvfb-run -a dotnet test tests/Chefinfo.Tests/Chefinfo.Tests.csproj --no-build -nologo 2>&1 | tee "$log"
	rc=${PIPESTATUS[0]}
	set -e
	sed -nE 's/.*(Passed|Failed)! +- Failed: +([0-9]+), Passed: +([0-9]+), Skipped: +([0-9]+).*/\3 passed, \2 failed, \4 skipped/p' "$log"
	rm -f "$log"
	exit $rc
fi
