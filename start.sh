#!/usr/bin/env bash
# Builds the site, applies the schema and serves src/ on http://127.0.0.1:8080 until stopped.
set -e
cd "$(dirname "$0")"
dotnet build src -nologo -v q
sqlite3 src/App_Data/TrustManagement.db < src/App_Data/schema.sql
trap 'kill $(jobs -p) 2>/dev/null' EXIT TERM INT
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 &
nginx -p "$PWD" -c "$PWD/nginx.conf" &
wait -n
