#!/usr/bin/env bash
# Builds the solution and runs its tests. The registration tests need a MariaDB server on
# 127.0.0.1:3306: it is installed from Debian's packages if missing, started, and given the schema.
set -euo pipefail
cd "$(dirname "$0")/.."

if ! command -v mariadbd >/dev/null 2>&1 && [ ! -x /usr/sbin/mariadbd ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server mariadb-client
fi

if ! mariadb-admin ping >/dev/null 2>&1; then
    mkdir -p /run/mysqld
    chown mysql:mysql /run/mysqld 2>/dev/null || true
    (mariadbd-safe --user=mysql --bind-address=127.0.0.1 >/dev/null 2>&1 &)
    for _ in $(seq 1 60); do
        mariadb-admin ping >/dev/null 2>&1 && break
        sleep 1
    done
fi
mariadb < 001_BridgeManagement/db/schema.sql

dotnet build BridgeManagement.sln
dotnet test BridgeManagement.sln --no-build
