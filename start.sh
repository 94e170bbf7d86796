#!/usr/bin/env bash
# Opens one of the module's screens from its menu row: bash start.sh MENUCODE.
# With no code it prints the menu codes. Builds if needed and starts the private MariaDB and the
# superior's remoting server.
set -euo pipefail
cd "$(dirname "$0")"
[ -f start/bin/SF.Start.exe ] || dotnet build start/SF.Start/SF.Start.csproj -nologo -v q
bash db/setup.sh >/dev/null
export MONO_IOMAP=all
if [ -n "${SF_DB_PORT:-}" ] && [ -z "${SF_DB:-}" ]; then
  export SF_DB="Server=127.0.0.1;Port=$SF_DB_PORT;Database=sf;User ID=sf;Password=sf;CharacterSet=utf8mb4;SslMode=None"
fi
# The superior's remoting server (stubs/Verification/Host), started in the background unless its
# port (the host's setting, seeded in T_BCLOCALADDRESS) already answers.
host=stubs/Verification/Host/bin/VerificationHost.exe
[ -f "$host" ] || dotnet build stubs/Verification/Host/VerificationHost.csproj -nologo -v q
super_port=$(sed -n 's/.*key="Port" value="\([0-9]*\)".*/\1/p' "$host.config")
if ! (exec 3<>"/dev/tcp/127.0.0.1/$super_port") 2>/dev/null; then
  if [ -n "${SF_DB_PORT:-}" ] && [ -z "${SF_SUPER_DB:-}" ]; then
    export SF_SUPER_DB="Server=127.0.0.1;Port=$SF_DB_PORT;Database=sf_super;User ID=sf;Password=sf;CharacterSet=utf8mb4;SslMode=None"
  fi
  nohup mono "$host" >"/tmp/sf-verificationhost-$super_port.log" 2>&1 &
  for _ in $(seq 1 40); do
    (exec 3<>"/dev/tcp/127.0.0.1/$super_port") 2>/dev/null && break
    sleep 0.25
  done
fi
if [ -z "${DISPLAY:-}" ]; then
  exec xvfb-run -a mono start/bin/SF.Start.exe "$@"
fi
exec mono start/bin/SF.Start.exe "$@"
