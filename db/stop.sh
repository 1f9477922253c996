#!/usr/bin/env bash
# Stops the local PostgreSQL cluster that db/start.sh started (pg_ctl stop -m fast), if it is running.
# Settings (env): PGDATA_DIR (<repo>/.pgdata), PGBIN (/usr/lib/postgresql/15/bin).
set -euo pipefail

DB_DIR="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
REPO="$(dirname "$DB_DIR")"
PGDATA_DIR="$(realpath -m "${PGDATA_DIR:-$REPO/.pgdata}")"
PGBIN="${PGBIN:-/usr/lib/postgresql/15/bin}"
cd /

if [ ! -f "$PGDATA_DIR/PG_VERSION" ] || [ ! -x "$PGBIN/pg_ctl" ]; then
    echo "db/stop.sh: no cluster at $PGDATA_DIR"; exit 0
fi
# As root, act as the owner of the data directory (pgrun); otherwise as the current user.
as_pg() {
    if [ "$(id -u)" = 0 ]; then runuser -u "$(stat -c %U "$PGDATA_DIR")" -- "$@"; else "$@"; fi
}
if as_pg "$PGBIN/pg_ctl" -D "$PGDATA_DIR" status >/dev/null 2>&1; then
    as_pg "$PGBIN/pg_ctl" -D "$PGDATA_DIR" stop -m fast -w
else
    echo "db/stop.sh: PostgreSQL at $PGDATA_DIR is not running"
fi
