#!/usr/bin/env bash
# Starts a local PostgreSQL 15 cluster for development and tests (127.0.0.1 only) and (re)loads the
# database: drops and recreates database springrrhh (owner spring / password spring), then runs
# db/schema.sql and every other db/*.sql in file-name order with psql -v ON_ERROR_STOP=1.
# Running it again restarts the cluster and reloads the database from scratch.
# Settings (env): PGPORT (55432), PGDATA_DIR (<repo>/.pgdata), PGBIN (/usr/lib/postgresql/15/bin),
#                 PGRUN_USER (pgrun: the system user that runs postgres when this script runs as root).
# Stop it with db/stop.sh.
set -euo pipefail

DB_DIR="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
REPO="$(dirname "$DB_DIR")"
PGPORT="${PGPORT:-55432}"
PGDATA_DIR="$(realpath -m "${PGDATA_DIR:-$REPO/.pgdata}")"
PGBIN="${PGBIN:-/usr/lib/postgresql/15/bin}"
PGRUN_USER="${PGRUN_USER:-pgrun}"
DB_NAME=springrrhh
DB_USER=spring
DB_PASS=spring
SUPERUSER=postgres
LOGFILE="$PGDATA_DIR/server.log"
export PGPORT
export PGOPTIONS="${PGOPTIONS:-} -c client_min_messages=warning"   # no NOTICE noise (DROP ... IF EXISTS)
cd /   # postgres run as another user may not be able to enter the caller's directory

# Unix socket in the data dir, or /tmp when that path is too long for a socket name.
if [ $(( ${#PGDATA_DIR} + 20 )) -lt 100 ]; then SOCKDIR="$PGDATA_DIR"; else SOCKDIR=/tmp; fi

if [ "$(id -u)" = 0 ]; then IS_ROOT=1; else IS_ROOT=0; fi
as_pg() { if [ "$IS_ROOT" = 1 ]; then runuser -u "$PGRUN_USER" -- "$@"; else "$@"; fi; }
log() { echo "db/start.sh: $*"; }
fail() { echo "db/start.sh: $*" >&2; exit 1; }

# 1. PostgreSQL binaries.
if [ ! -x "$PGBIN/initdb" ]; then
    [ "$IS_ROOT" = 1 ] || fail "$PGBIN/initdb is missing; install PostgreSQL 15 (apt-get install -y postgresql) as root."
    log "installing PostgreSQL (apt-get)"
    export DEBIAN_FRONTEND=noninteractive
    apt-get update && apt-get install -y postgresql
    [ -x "$PGBIN/initdb" ] || fail "$PGBIN/initdb still missing after apt-get install postgresql."
fi

# 2. Unprivileged user (root only) and data directory.
if [ "$IS_ROOT" = 1 ]; then
    id -u "$PGRUN_USER" >/dev/null 2>&1 || useradd -r -m "$PGRUN_USER"
    mkdir -p "$PGDATA_DIR"
    if [ "$(stat -c %U "$PGDATA_DIR")" != "$PGRUN_USER" ]; then chown -R "$PGRUN_USER": "$PGDATA_DIR"; fi
    chmod 700 "$PGDATA_DIR"
    as_pg test -w "$PGDATA_DIR" || fail "user $PGRUN_USER cannot reach $PGDATA_DIR (a parent folder is closed to other users?)"
else
    mkdir -p "$PGDATA_DIR"
    chmod 700 "$PGDATA_DIR"
fi

# 3. Cluster (once).
if [ ! -f "$PGDATA_DIR/PG_VERSION" ]; then
    [ -z "$(ls -A "$PGDATA_DIR")" ] || fail "$PGDATA_DIR is not empty and holds no cluster; remove it or set PGDATA_DIR."
    log "initdb $PGDATA_DIR"
    as_pg "$PGBIN/initdb" -D "$PGDATA_DIR" -U "$SUPERUSER" -E UTF8 --no-locale \
        --auth-local=trust --auth-host=scram-sha-256 >/dev/null
    echo "include_if_exists = 'dev.conf'" | as_pg tee -a "$PGDATA_DIR/postgresql.conf" >/dev/null
fi

# Settings rewritten at every start, so a changed PGPORT takes effect.
# fsync off: a throw-away development/test cluster whose database is rebuilt at every start.
as_pg tee "$PGDATA_DIR/dev.conf" >/dev/null <<CONF
listen_addresses = '127.0.0.1'
port = $PGPORT
unix_socket_directories = '$SOCKDIR'
fsync = off
synchronous_commit = off
full_page_writes = off
CONF

# 4. (Re)start.
if as_pg "$PGBIN/pg_ctl" -D "$PGDATA_DIR" status >/dev/null 2>&1; then
    log "cluster running: stopping it to restart"
    as_pg "$PGBIN/pg_ctl" -D "$PGDATA_DIR" stop -m fast -w >/dev/null
fi
log "starting PostgreSQL on 127.0.0.1:$PGPORT (log: $LOGFILE)"
if ! as_pg "$PGBIN/pg_ctl" -D "$PGDATA_DIR" -l "$LOGFILE" start -w -t 60 >/dev/null; then
    tail -n 20 "$LOGFILE" >&2 || true
    fail "PostgreSQL did not start (port $PGPORT busy?)"
fi
for _ in $(seq 1 60); do
    "$PGBIN/pg_isready" -q -h 127.0.0.1 -p "$PGPORT" && break
    sleep 0.5
done
"$PGBIN/pg_isready" -q -h 127.0.0.1 -p "$PGPORT" || fail "PostgreSQL is not accepting connections on 127.0.0.1:$PGPORT"

# 5. Role and a fresh database.
log "recreating database $DB_NAME (owner $DB_USER)"
as_pg "$PGBIN/psql" -X -q -v ON_ERROR_STOP=1 -h "$SOCKDIR" -p "$PGPORT" -U "$SUPERUSER" -d postgres <<SQL
DO \$\$ BEGIN
  IF NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = '$DB_USER') THEN
    CREATE ROLE $DB_USER LOGIN PASSWORD '$DB_PASS';
  ELSE
    ALTER ROLE $DB_USER LOGIN PASSWORD '$DB_PASS';
  END IF;
END \$\$;
DROP DATABASE IF EXISTS $DB_NAME WITH (FORCE);
CREATE DATABASE $DB_NAME OWNER $DB_USER ENCODING 'UTF8' TEMPLATE template0;
SQL

# 6. Schema first, then the other db/*.sql files in file-name order.
FILES=()
[ -f "$DB_DIR/schema.sql" ] && FILES+=("$DB_DIR/schema.sql")
while IFS= read -r f; do
    [ "$(basename "$f")" = schema.sql ] || FILES+=("$f")
done < <(find "$DB_DIR" -maxdepth 1 -type f -name '*.sql' -printf '%p\n' | LC_ALL=C sort)
for f in "${FILES[@]}"; do
    log "loading db/$(basename "$f")"
    PGPASSWORD="$DB_PASS" "$PGBIN/psql" -X -q -v ON_ERROR_STOP=1 \
        -h 127.0.0.1 -p "$PGPORT" -U "$DB_USER" -d "$DB_NAME" -f "$f" >/dev/null \
        || fail "loading db/$(basename "$f") failed (the cluster keeps running; db/stop.sh stops it)"
done

log "ready: Host=127.0.0.1;Port=$PGPORT;Database=$DB_NAME;Username=$DB_USER;Password=$DB_PASS"
