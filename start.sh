#!/usr/bin/env bash
# Starts Chefinfo: starts the database if needed, creates and loads it if it is missing, builds the program if it
# is not built, and runs it (under xvfb-run when there is no display).
set -euo pipefail
cd "$(dirname "$0")"
. ./db.sh
db_start
db_create "$PGNAME"
exe=src/bin/Debug/net48/Chefinfo.exe
[ -f "$exe" ] || dotnet build Chefinfo.slnx -nologo -v q
if [ -n "${DISPLAY:-}" ]; then
	exec mono "$exe" "$@"
else
	exec xvfb-run -a -s "-screen 0 1600x1000x24" mono "$exe" "$@"
fi
