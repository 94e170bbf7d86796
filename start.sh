#!/usr/bin/env bash
# Opens one of the module's screens from its menu row: bash start.sh MENUCODE.
# With no code it prints the menu codes. Builds if needed and starts the private MariaDB.
set -euo pipefail
cd "$(dirname "$0")"
[ -f start/bin/SF.Start.exe ] || dotnet build start/SF.Start/SF.Start.csproj -nologo -v q
bash db/setup.sh >/dev/null
export MONO_IOMAP=all
if [ -n "${SF_DB_PORT:-}" ] && [ -z "${SF_DB:-}" ]; then
  export SF_DB="Server=127.0.0.1;Port=$SF_DB_PORT;Database=sf;User ID=sf;Password=sf;CharacterSet=utf8mb4;SslMode=None"
fi
if [ -z "${DISPLAY:-}" ]; then
  exec xvfb-run -a mono start/bin/SF.Start.exe "$@"
fi
exec mono start/bin/SF.Start.exe "$@"
