#!/usr/bin/env bash
# Starts MariaDB if it is not running, creates the procedure databases and the program's user,
# and loads db/tables, db/procedures and db/seed.sql in that order. Safe to run again: tables
# are created if missing, procedures replaced, seed rows inserted once.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
conf=/etc/mysql/mariadb.conf.d/99-renrebex.cnf
if [ ! -f "$conf" ]; then
  printf '[mysqld]\nlower_case_table_names=1\nbind-address=127.0.0.1\n' > "$conf"
fi
if ! mariadb-admin ping > /dev/null 2>&1; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
  (mariadbd-safe > /dev/null 2>&1 &)
  for i in $(seq 1 60); do mariadb-admin ping > /dev/null 2>&1 && break; sleep 1; done
fi
db="mariadb --default-character-set=utf8mb4"
for schema in core eseller dealer masters logs help web retail solr raa output; do
  $db -e "CREATE DATABASE IF NOT EXISTS $schema CHARACTER SET utf8mb4"
done
$db -e "CREATE USER IF NOT EXISTS 'renrebex'@'localhost' IDENTIFIED BY 'renrebex'; GRANT ALL ON *.* TO 'renrebex'@'localhost'; FLUSH PRIVILEGES;"
for f in "$here"/tables/*.sql "$here"/procedures/*.sql "$here"/seed.sql; do
  [ -f "$f" ] && $db core < "$f"
done
exit 0
