#!/usr/bin/env bash
# Starts the site (nginx on 127.0.0.1:$NOW_PORT -> fastcgi-mono-server4 serving src/Web and the warehouse
# stand-in) with its database: `bash scripts/start.sh [start|stop]`. Start restarts a running site.
set -eu
cd "$(dirname "$0")/.."
ROOT=$PWD
RUN=$ROOT/.run
PORT=${NOW_PORT:-8088}
FCGI_PORT=${NOW_FCGI_PORT:-$((PORT + 1))}
# The warehouse endpoint in src/Web/Web.config names this port.
CONFIG_PORT=8088

stop() {
    if [ -f "$RUN/nginx.pid" ]; then kill "$(cat "$RUN/nginx.pid")" 2>/dev/null || true; rm -f "$RUN/nginx.pid"; fi
    if [ -f "$RUN/fastcgi.pid" ]; then kill "$(cat "$RUN/fastcgi.pid")" 2>/dev/null || true; rm -f "$RUN/fastcgi.pid"; fi
}

if [ "${1:-start}" = stop ]; then stop; exit 0; fi
stop

missing=""
for p in mono-complete mono-fastcgi-server4 nginx-light postgresql curl; do
    dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"
done
if [ -n "$missing" ]; then
    apt-get update -q && DEBIAN_FRONTEND=noninteractive apt-get install -y -q $missing
fi

dotnet build src/Web -nologo -v q
cp /usr/lib/mono/4.5/Facades/netstandard.dll src/Web/bin/
bash scripts/db.sh

mkdir -p "$RUN/tmp"
LISTEN="listen 127.0.0.1:$PORT;"
[ "$PORT" != "$CONFIG_PORT" ] && LISTEN="$LISTEN listen 127.0.0.1:$CONFIG_PORT;"
cat > "$RUN/nginx.conf" <<EOF
user $(id -un);
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events { worker_connections 64; }
http {
    access_log $RUN/nginx-access.log;
    client_body_temp_path $RUN/tmp/body;
    proxy_temp_path $RUN/tmp/proxy;
    fastcgi_temp_path $RUN/tmp/fastcgi;
    uwsgi_temp_path $RUN/tmp/uwsgi;
    scgi_temp_path $RUN/tmp/scgi;
    client_max_body_size 16m;
    server {
        $LISTEN
        root $ROOT/src/Web;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
        }
    }
}
EOF

nohup fastcgi-mono-server4 "/applications=/:$ROOT/src/Web,/warehouse:$ROOT/stubs/WarehouseService" \
    "/socket=tcp:127.0.0.1:$FCGI_PORT" "/logfile=$RUN/fastcgi.log" /loglevels=Standard \
    >"$RUN/fastcgi.out" 2>&1 &
echo $! > "$RUN/fastcgi.pid"
nginx -c "$RUN/nginx.conf" -e "$RUN/nginx-error.log"

for _ in $(seq 60); do
    if curl -sf "http://127.0.0.1:$PORT/api/check/ip" >/dev/null; then
        echo "Now is running at http://127.0.0.1:$PORT/ (stop: bash scripts/start.sh stop)"
        exit 0
    fi
    sleep 1
done
echo "the site did not answer; see $RUN/fastcgi.out and $RUN/nginx-error.log" >&2
exit 1
