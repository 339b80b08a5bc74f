#!/usr/bin/env bash
# Builds the SQL Server replacement, creates the database when it is missing, and serves the site
# on http://127.0.0.1:$PORT/Start.aspx (PORT defaults to 8080; SITE, the folder served, to src/).
set -eu
here=$(cd "$(dirname "$0")" && pwd)
PORT=${PORT:-8080}
SITE=$(cd "${SITE:-$here/src}" && pwd)
RUN=${RUN:-/tmp/duostation-$PORT}
mkdir -p "$SITE/Bin" "$SITE/App_Data/Uploads" "$RUN/body"
mcs -target:library -r:System.Data -r:Mono.Data.Sqlite -out:"$SITE/Bin/SqlServerLite.dll" "$here/stubs/SqlServerLite.cs"
[ -f "$SITE/App_Data/DuoSTATION.db" ] || sqlite3 "$SITE/App_Data/DuoSTATION.db" < "$SITE/App_Data/DuoSTATION.sql"
sed -e "s|RUN|$RUN|g; s|SITE|$SITE|g; s|FCGI|$((PORT + 1000))|g; s|PORT|$PORT|g" "$here/nginx.conf" > "$RUN/nginx.conf"
fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$((PORT + 1000)) > "$RUN/fastcgi.log" 2>&1 &
exec nginx -c "$RUN/nginx.conf" -p "$RUN"
