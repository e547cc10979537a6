#!/usr/bin/env bash
# Starts the local PostgreSQL of the data engine stand-in on 127.0.0.1:5432 and loads data/dataengine.sql
# into database uem (role uem, password uem). Run as root after: apt-get install -y postgresql
set -euo pipefail
cd "$(dirname "$0")"
read -r version cluster _ < <(pg_lsclusters -h | head -1)
sed -i "s/^#\?listen_addresses *=.*/listen_addresses = '127.0.0.1'/" "/etc/postgresql/$version/$cluster/postgresql.conf"
pg_ctlcluster "$version" "$cluster" status >/dev/null || pg_ctlcluster "$version" "$cluster" start
as_postgres() { su postgres -c "$1"; }
as_postgres "psql -tAc \"SELECT 1 FROM pg_roles WHERE rolname = 'uem'\"" | grep -q 1 \
  || as_postgres "psql -qc \"CREATE ROLE uem LOGIN PASSWORD 'uem'\""
as_postgres "psql -tAc \"SELECT 1 FROM pg_database WHERE datname = 'uem'\"" | grep -q 1 \
  || as_postgres "createdb -O uem uem"
PGPASSWORD=uem psql -q -h 127.0.0.1 -U uem -d uem -v ON_ERROR_STOP=1 -c "SET client_min_messages = warning" -f data/dataengine.sql
