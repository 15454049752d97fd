#!/usr/bin/env bash
# Starts the site: fastcgi-mono-server4 serving the web root 005_Web/, behind nginx on 127.0.0.1:8080.
#   ./start.sh        start both (build first: dotnet build Oblelor.sln)
#   ./start.sh stop   stop both
set -euo pipefail
ROOT="$(cd "$(dirname "$0")" && pwd)"
WEB="$ROOT/005_Web"
RUN="${OBLELOR_RUN:-/tmp/oblelor-site}"
PORT="${OBLELOR_PORT:-8080}"
FCGI="${OBLELOR_FCGI_PORT:-9000}"

stop() {
  [ -f "$RUN/nginx.pid" ] && nginx -c "$RUN/nginx.conf" -s stop 2>/dev/null || true
  [ -f "$RUN/mono.pid" ] && kill "$(cat "$RUN/mono.pid")" 2>/dev/null || true
  rm -f "$RUN/mono.pid"
}

if [ "${1:-start}" = "stop" ]; then stop; exit 0; fi
stop
mkdir -p "$RUN"
export MONO_IOMAP=all
nohup fastcgi-mono-server4 "/applications=/:$WEB/" "/socket=tcp:127.0.0.1:$FCGI" > "$RUN/mono.log" 2>&1 &
echo $! > "$RUN/mono.pid"
cat > "$RUN/nginx.conf" <<CONF
user root;
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events { worker_connections 64; }
http {
  access_log $RUN/nginx-access.log;
  client_body_temp_path $RUN/body;
  fastcgi_temp_path $RUN/fastcgi;
  proxy_temp_path $RUN/proxy;
  uwsgi_temp_path $RUN/uwsgi;
  scgi_temp_path $RUN/scgi;
  client_max_body_size 20m;
  server {
    listen 127.0.0.1:$PORT;
    root $WEB;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param HTTP_HOST \$host:\$server_port;
      fastcgi_index Default.aspx;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:$FCGI;
    }
  }
}
CONF
nginx -c "$RUN/nginx.conf"
echo "Site: http://127.0.0.1:$PORT/  (logs in $RUN)"
