#!/usr/bin/env bash
# Installs what is missing (mono-complete, xvfb, mariadb-server), starts the private MariaDB with a
# fresh database, builds SF.sln and runs the tests under Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
need=()
command -v mono >/dev/null || need+=(mono-complete)
command -v xvfb-run >/dev/null || need+=(xvfb xauth)
command -v mariadbd >/dev/null || need+=(mariadb-server mariadb-client)
if [ ${#need[@]} -gt 0 ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${need[@]}" >/dev/null
fi
export MONO_IOMAP=all
if [ -n "${SF_DB_PORT:-}" ] && [ -z "${SF_DB:-}" ]; then
  export SF_DB="Server=127.0.0.1;Port=$SF_DB_PORT;Database=sf;User ID=sf;Password=sf;CharacterSet=utf8mb4;SslMode=None"
fi
SF_DB_RESET=1 bash db/setup.sh
dotnet build SF.sln -nologo -v q
xvfb-run -a dotnet test SF.sln --no-build -nologo
