#!/usr/bin/env bash
# Starts the services that the tests, the library example and BradaNo use, all on 127.0.0.1:
# MariaDB with the databases of MelvoLorModels/Database.sql, and Azurite's blob service on port 10000.
set -euo pipefail
cd "$(dirname "$0")"
if ! mariadb -e "SELECT 1" >/dev/null 2>&1; then
  service mariadb start >/dev/null
fi
for db in CCMain CCMain_Staging CCCloud3 EvveriaBilling; do
  mariadb -e "CREATE DATABASE IF NOT EXISTS $db"
  mariadb "$db" < MelvoLorModels/Database.sql
done
mariadb -e "CREATE USER IF NOT EXISTS 'backend'@'127.0.0.1' IDENTIFIED BY 'backend'; GRANT ALL ON *.* TO 'backend'@'127.0.0.1';"

if ! (exec 3<>/dev/tcp/127.0.0.1/10000) 2>/dev/null; then
  [ -x node_modules/.bin/azurite-blob ] || npm install --no-audit --no-fund >/dev/null
  nohup node_modules/.bin/azurite-blob --blobHost 127.0.0.1 --blobPort 10000 --location .azurite --skipApiVersionCheck --loose --silent >/dev/null 2>&1 &
  for i in $(seq 1 100); do
    (exec 3<>/dev/tcp/127.0.0.1/10000) 2>/dev/null && break
    sleep 0.2
  done
fi
