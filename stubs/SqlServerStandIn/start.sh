#!/usr/bin/env bash
# Starts the SQL Server stand-in for tests and tries: makes sure the PostgreSQL cluster runs, creates the role and
# database of sourcedb.sql and loads it, builds the stand-in if needed, starts it in the background and waits for its port.
# Run as root (Debian's postgresql package). Provider connection string:
#   Data Source=127.0.0.1,1433;Initial Catalog=sourcedb;User ID=sourceuser;Password=sourcepass
set -euo pipefail
DIR="$(cd "$(dirname "$0")" && pwd)"
exec 9>/tmp/SqlServerStandIn.lock; flock 9   # the test assemblies run at once: one start at a time; the servers it starts do not keep fd 9
PORT="$(sed -n 's/.*key="Port" value="\([0-9]*\)".*/\1/p' "$DIR/App.config")"
if (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null; then echo "SqlServerStandIn already listens on $PORT"; exit 0; fi

read -r VER CLUSTER < <(pg_lsclusters -h | awk 'NR==1 {print $1, $2}')
pg_ctlcluster "$VER" "$CLUSTER" start 2>/dev/null 9>&- || true
for i in $(seq 1 30); do su postgres -c "psql -qAtc 'select 1'" >/dev/null 2>&1 && break; sleep 1; done
su postgres -c "psql -qAtc \"select 1 from pg_roles where rolname='sourceuser'\"" | grep -q 1 \
  || su postgres -c "psql -qc \"create role sourceuser login password 'sourcepass'\""
su postgres -c "psql -qAtc \"select 1 from pg_database where datname='sourcedb'\"" | grep -q 1 \
  || su postgres -c "psql -qc 'create database sourcedb owner sourceuser'"
PGPASSWORD=sourcepass psql -q -h 127.0.0.1 -U sourceuser -d sourcedb -v ON_ERROR_STOP=1 -c 'SET client_min_messages = warning' -f "$DIR/sourcedb.sql"

EXE="$(ls "$DIR"/bin/*/net48/SqlServerStandIn.exe 2>/dev/null | head -1 || true)"
if [ -z "$EXE" ]; then
  dotnet build "$DIR/SqlServerStandIn.csproj" -nologo -v q
  EXE="$(ls "$DIR"/bin/*/net48/SqlServerStandIn.exe | head -1)"
fi
cd "$(dirname "$EXE")"
MONO_IOMAP=all nohup mono "$EXE" >/tmp/SqlServerStandIn.log 2>&1 9>&- &
for i in $(seq 1 30); do
  if (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null; then echo "SqlServerStandIn listens on $PORT"; exit 0; fi
  sleep 1
done
echo "SqlServerStandIn did not start; see /tmp/SqlServerStandIn.log" >&2
exit 1
