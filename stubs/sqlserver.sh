#!/usr/bin/env bash
# Starts the SQL Server stand-in (stubs/SqlServerStandIn): a PostgreSQL cluster on 127.0.0.1:55432
# with database "dranevan", and the TDS listener on 127.0.0.1:14330 that hands statements to it.
# Idempotent; run as root. Nothing here stops them again.
set -euo pipefail

HERE="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
PGDATA="${DRANEVAN_PGDATA:-/tmp/dranevan-pg}"
PGPORT=55432
TDSPORT=14330
LOG=/tmp/sqlserver-standin.log
PIDFILE=/tmp/sqlserver-standin.pid

listening() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

PGBIN="$(ls -d /usr/lib/postgresql/*/bin 2>/dev/null | sort -V | tail -n 1 || true)"
[ -n "$PGBIN" ] || PGBIN="$(dirname "$(command -v pg_ctl)")"

if ! listening "$PGPORT"; then
    if [ ! -f "$PGDATA/PG_VERSION" ]; then
        mkdir -p "$PGDATA"
        chown postgres:postgres "$PGDATA"
        chmod 700 "$PGDATA"
        runuser -u postgres -- "$PGBIN/initdb" -D "$PGDATA" -U postgres -A trust -E UTF8 --no-locale >/dev/null
    fi
    runuser -u postgres -- "$PGBIN/pg_ctl" -D "$PGDATA" -l "$PGDATA/server.log" -w -t 60 \
        -o "-p $PGPORT -c listen_addresses=127.0.0.1 -k $PGDATA" start >/dev/null
fi
for _ in $(seq 1 60); do listening "$PGPORT" && break; sleep 0.5; done
listening "$PGPORT" || { echo "PostgreSQL did not start on 127.0.0.1:$PGPORT" >&2; cat "$PGDATA/server.log" >&2 || true; exit 1; }

if [ "$("$PGBIN/psql" -h 127.0.0.1 -p "$PGPORT" -U postgres -d postgres -tAc "select 1 from pg_database where datname='dranevan'")" != "1" ]; then
    "$PGBIN/createdb" -h 127.0.0.1 -p "$PGPORT" -U postgres dranevan
fi

export DOTNET_NOLOGO=1 DOTNET_CLI_TELEMETRY_OPTOUT=1
BUILDLOG="$(mktemp)"
dotnet build "$HERE/SqlServerStandIn/SqlServerStandIn.csproj" -c Release -nologo -v q >"$BUILDLOG" 2>&1 \
    || { cat "$BUILDLOG" >&2; rm -f "$BUILDLOG"; exit 1; }
rm -f "$BUILDLOG"

if ! listening "$TDSPORT"; then
    setsid nohup dotnet "$HERE/SqlServerStandIn/bin/Release/net10.0/SqlServerStandIn.dll" "$TDSPORT" \
        "Host=127.0.0.1;Port=$PGPORT;Username=postgres;Database=dranevan" \
        "$HERE/../001_dranevan/db/schema.sql" >"$LOG" 2>&1 </dev/null &
    echo $! >"$PIDFILE"
    for _ in $(seq 1 120); do
        listening "$TDSPORT" && break
        kill -0 "$(cat "$PIDFILE")" 2>/dev/null || break   # it exited: fail now, with its log
        sleep 0.5
    done
    listening "$TDSPORT" || { echo "SQL Server stand-in did not start on 127.0.0.1:$TDSPORT" >&2; cat "$LOG" >&2; exit 1; }
fi
echo "SQL Server stand-in on 127.0.0.1:$TDSPORT (PostgreSQL on 127.0.0.1:$PGPORT, database dranevan)"
