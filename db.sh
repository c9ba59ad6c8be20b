# Chefinfo's PostgreSQL for development, tests and the start script: a throw-away cluster in .db/ of this checkout.
# Settings come from src/Chefinfo.ini ([Datenbank] Port, Name, User); sourced by build.sh and start.sh.
ROOT=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
DBDIR="$ROOT/.db"
# a checkout the postgres user cannot reach (e.g. below /root) keeps its cluster in /tmp instead
if [ "$(id -u)" = 0 ] && ! su postgres -s /bin/sh -c "test -x '$ROOT'" 2>/dev/null; then
	DBDIR="/tmp/chefinfo-db-$(printf %s "$ROOT" | md5sum | cut -c1-8)"
fi
ini() { sed -n "/^\[Datenbank\]/,/^\[/{s/^$1=//p}" "$ROOT/src/Chefinfo.ini" | tr -d '\r'; }
PGPORT=$(ini Port); PGUSER=$(ini User); PGNAME=$(ini Name)
PGBIN=$(ls -d /usr/lib/postgresql/*/bin 2>/dev/null | sort -V | tail -1)
as_pg() { if [ "$(id -u)" = 0 ]; then su postgres -s /bin/bash -c "$*"; else bash -c "$*"; fi; }

db_start() {
	if [ ! -s "$DBDIR/PG_VERSION" ]; then
		mkdir -p "$DBDIR"
		[ "$(id -u)" = 0 ] && chown postgres "$DBDIR"
		as_pg "'$PGBIN/initdb' -D '$DBDIR' -U '$PGUSER' -A trust -E UTF8 --locale=C.UTF-8" >/dev/null
	fi
	if ! as_pg "'$PGBIN/pg_ctl' -D '$DBDIR' status" >/dev/null 2>&1; then
		as_pg "'$PGBIN/pg_ctl' -D '$DBDIR' -w -l '$DBDIR/log' -o \"-p $PGPORT -k '$DBDIR' -c listen_addresses=127.0.0.1 -c fsync=off\" start" >/dev/null
	fi
}

# db_create NAME [fresh]: creates the database NAME with src/db/chefinfo.sql if it is missing (fresh: always anew).
db_create() {
	local psql="psql -h 127.0.0.1 -p $PGPORT -U $PGUSER -v ON_ERROR_STOP=1 -q"
	if [ "${2:-}" = fresh ]; then
		$psql -d postgres -c "DROP DATABASE IF EXISTS $1" >/dev/null
	fi
	if [ -z "$($psql -d postgres -tAc "SELECT 1 FROM pg_database WHERE datname='$1'")" ]; then
		$psql -d postgres -c "CREATE DATABASE $1" >/dev/null
		$psql -d "$1" -f "$ROOT/src/db/chefinfo.sql" >/dev/null
	fi
}
