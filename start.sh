#!/bin/sh
# Serves the site at http://127.0.0.1:PORT/ (8080 by default) until stopped: ./start.sh [PORT] [site folder, src by default]
# Builds when src/bin holds no build, and creates App_Data/EvreTix.db from App_Data/EvreTix.sql when there is none.
set -e
cd "$(dirname "$0")"
PORT=${1:-8080}
[ -f src/bin/EvreTix.dll ] || dotnet build src
ROOT=$(cd "${2:-src}" && pwd)
[ -f "$ROOT/App_Data/EvreTix.db" ] || sqlite3 "$ROOT/App_Data/EvreTix.db" < "$ROOT/App_Data/EvreTix.sql"
RUN=$(mktemp -d)
cat > "$RUN/nginx.conf" <<CONF
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/error.log;
events {}
http {
  access_log off;
  client_body_temp_path $RUN/body;
  fastcgi_temp_path $RUN/fastcgi;
  proxy_temp_path $RUN/proxy;
  uwsgi_temp_path $RUN/uwsgi;
  scgi_temp_path $RUN/scgi;
  server {
    listen 127.0.0.1:$PORT;
    root $ROOT;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$((PORT + 1));
    }
  }
}
CONF
fastcgi-mono-server4 /applications=/:"$ROOT" /socket=tcp:127.0.0.1:$((PORT + 1)) &
MONO=$!
nginx -c "$RUN/nginx.conf" &
NGINX=$!
trap 'kill $MONO $NGINX 2>/dev/null; rm -rf "$RUN"; exit' INT TERM EXIT
wait
