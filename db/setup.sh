#!/usr/bin/env bash
# Starts a private MariaDB on 127.0.0.1 (its own datadir, port SF_DB_PORT, default 3306) in
# sql_mode=ORACLE, creates database `sf` (utf8mb4) and loads the platform tables, the module's
# schema and the seed rows, and database `sf_super` (the superior's, stubs/Verification/sf_super.sql).
# Idempotent: a running server is reused, and the .sql files are loaded only when the database is
# new, or every time with SF_DB_RESET=1.
set -euo pipefail
here=$(cd "$(dirname "$0")/.." && pwd)
port=${SF_DB_PORT:-3306}
data=${SF_DB_DATA:-/tmp/sf-mariadb-$port}
sock=$data/mysqld.sock
client() { mariadb --protocol=socket -S "$sock" -uroot "$@"; }

if ! client -e 'SELECT 1' >/dev/null 2>&1; then
  if [ ! -d "$data/mysql" ]; then
    mkdir -p "$data"
    mariadb-install-db --user="$(id -un)" --datadir="$data" --auth-root-authentication-method=normal >"$data/install.log" 2>&1
  fi
  mariadbd --user="$(id -un)" --datadir="$data" --socket="$sock" --pid-file="$data/mysqld.pid" \
    --bind-address=127.0.0.1 --port="$port" --skip-name-resolve --sql-mode=ORACLE --lower-case-table-names=1 \
    --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci \
    --log-error="$data/error.log" >/dev/null 2>&1 &
  for _ in $(seq 1 60); do
    client -e 'SELECT 1' >/dev/null 2>&1 && break
    sleep 0.5
  done
  client -e 'SELECT 1' >/dev/null || { cat "$data/error.log" >&2; exit 1; }
fi

load() { # database, then the .sql files that exist
  local db=$1; shift
  local fresh=${SF_DB_RESET:-0}
  if [ "$fresh" = 1 ] || ! client -N -e "SHOW DATABASES LIKE '$db'" | grep -q .; then
    client -e "DROP DATABASE IF EXISTS $db; CREATE DATABASE $db CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;"
    for f in "$@"; do
      [ -f "$f" ] && client --default-character-set=utf8mb4 "$db" < "$f"
    done
  fi
  return 0
}
client -e "CREATE USER IF NOT EXISTS 'sf'@'%' IDENTIFIED BY 'sf'; GRANT ALL ON *.* TO 'sf'@'%';"
load sf "$here/stubs/LANDANEX/platform.sql" "$here/db/sf.sql" "$here/db/seed.sql"
load sf_super "$here/stubs/Verification/sf_super.sql"
echo "MariaDB ready on 127.0.0.1:$port (databases sf, sf_super)"
