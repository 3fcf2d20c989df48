#!/bin/bash
# Sets up MariaDB in place of SQL Server: installs and starts the server when needed (ending one
# that does not answer; its messages go to /tmp/mariadb.err), creates the
# database CymeRelDb and its login, and loads src/Admin/Sql/CymeRelDb_Public.sql.
# Run as root. Idempotent. --fresh drops and recreates the database first.
set -euo pipefail
cd "$(dirname "$0")/.."
SCHEMA=src/Admin/Sql/CymeRelDb_Public.sql

if ! command -v mariadbd >/dev/null && ! command -v mysqld >/dev/null \
        && [ ! -x /usr/sbin/mariadbd ] && [ ! -x /usr/sbin/mysqld ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi

if ! mysqladmin ping >/dev/null 2>&1; then
    mkdir -p /run/mysqld
    chown mysql:mysql /run/mysqld
    # A server left running that does not answer keeps the data files locked: end it first.
    pkill -9 -x mysqld_safe || true
    pkill -9 -x mariadbd && while pgrep -x mariadbd >/dev/null; do sleep 1; done
    rm -f /run/mysqld/mysqld.pid
    [ -d /var/lib/mysql/mysql ] || mariadb-install-db --user=mysql --datadir=/var/lib/mysql >/dev/null
    log=/tmp/mariadb.err
    setsid mysqld_safe --user=mysql --skip-syslog --log-error=$log >/dev/null 2>&1 < /dev/null &
    for _ in $(seq 120); do
        mysqladmin ping >/dev/null 2>&1 && break
        sleep 1
    done
    mysqladmin ping >/dev/null || { tail -n 40 $log; exit 1; }
fi

if [ "${1:-}" = "--fresh" ]; then
    mysql -e "DROP DATABASE IF EXISTS CymeRelDb"
fi
mysql <<'SQL'
CREATE DATABASE IF NOT EXISTS CymeRelDb CHARACTER SET utf8mb4 COLLATE utf8mb4_unicode_ci;
CREATE USER IF NOT EXISTS 'CymeRelDb'@'localhost' IDENTIFIED BY 'YOUR_PASSWORD';
CREATE USER IF NOT EXISTS 'CymeRelDb'@'127.0.0.1' IDENTIFIED BY 'YOUR_PASSWORD';
GRANT ALL PRIVILEGES ON CymeRelDb.* TO 'CymeRelDb'@'localhost';
GRANT ALL PRIVILEGES ON CymeRelDb.* TO 'CymeRelDb'@'127.0.0.1';
FLUSH PRIVILEGES;
SQL

if [ -f "$SCHEMA" ]; then
    # The schema can run again on a database that has it. Batches are separated by lines holding
    # only GO (as for SQL Server); each batch goes to the server as one command.
    awk 'BEGIN { print "DELIMITER $$GO$$" }
         /^[ \t\r]*[Gg][Oo][ \t\r]*$/ { if (b ~ /[^ \t\r\n]/) print b "$$GO$$"; b = ""; next }
         { b = b $0 "\n" }
         END { if (b ~ /[^ \t\r\n]/) print b "$$GO$$" }' "$SCHEMA" \
        | mysql --init-command="SET sql_mode='MSSQL,STRICT_ALL_TABLES'" CymeRelDb
    echo "Loaded $SCHEMA"
else
    echo "No $SCHEMA: schema not loaded"
fi
