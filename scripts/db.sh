#!/usr/bin/env bash
# Installs and starts PostgreSQL, creates the role and database "now" (password "now") and loads the measure schema.
set -eu
cd "$(dirname "$0")/.."
if ! ls /usr/lib/postgresql/*/bin/postgres >/dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql
fi
service postgresql start
until su postgres -c "pg_isready -q"; do sleep 1; done
su postgres -c "psql -tAc \"SELECT 1 FROM pg_roles WHERE rolname = 'now'\"" | grep -q 1 \
    || su postgres -c "psql -qc \"CREATE ROLE now LOGIN PASSWORD 'now'\""
su postgres -c "psql -tAc \"SELECT 1 FROM pg_database WHERE datname = 'now'\"" | grep -q 1 \
    || su postgres -c "createdb -O now now"
PGPASSWORD=now PGOPTIONS=--client-min-messages=warning psql -h 127.0.0.1 -U now -d now -q -v ON_ERROR_STOP=1 -f src/Repositories/DB/MeasureDB.sql
