#!/usr/bin/env bash
# Starts the site on http://127.0.0.1:8080/: the SQL Server stand-in (stubs/SqlServer) with the
# site's schema, fastcgi-mono-server4 on 127.0.0.1:9000 and nginx in front of it.
# "./start.sh stop" stops all three. Build first with ./build.sh (or ./build.sh build).
set -euo pipefail
ROOT="$(cd "$(dirname "$0")" && pwd)"
RUN="$ROOT/.run"
SITE="$ROOT/VALSATRA.LISWeb"

stop() {
    [ -f "$RUN/nginx.pid" ] && nginx -p "$RUN" -c "$RUN/nginx.conf" -s stop 2>/dev/null || true
    for name in fastcgi sqlserver; do
        if [ -f "$RUN/$name.pid" ]; then
            kill "$(cat "$RUN/$name.pid")" 2>/dev/null || true
            rm -f "$RUN/$name.pid"
        fi
    done
    sleep 1
}

wait_port() {
    for _ in $(seq 1 60); do
        (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null && return 0
        sleep 1
    done
    echo "nothing answers on 127.0.0.1:$1; see $RUN/$2.log" >&2
    return 1
}

if [ "${1:-}" = "stop" ]; then
    stop
    exit 0
fi

stop
mkdir -p "$RUN/tmp"

nohup dotnet "$ROOT/stubs/SqlServer/bin/SqlServer.dll" "$SITE/App_Data/Solnefen_web.sql" "$RUN/Solnefen_web.db" 1433 \
    >"$RUN/sqlserver.log" 2>&1 &
echo $! >"$RUN/sqlserver.pid"
wait_port 1433 sqlserver

nohup fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:9000 /printlog=true \
    >"$RUN/fastcgi.log" 2>&1 &
echo $! >"$RUN/fastcgi.pid"
wait_port 9000 fastcgi

cat >"$RUN/nginx.conf" <<CONF
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events { worker_connections 64; }
http {
    access_log $RUN/nginx-access.log;
    client_body_temp_path $RUN/tmp/body;
    fastcgi_temp_path $RUN/tmp/fastcgi;
    proxy_temp_path $RUN/tmp/proxy;
    uwsgi_temp_path $RUN/tmp/uwsgi;
    scgi_temp_path $RUN/tmp/scgi;
    server {
        listen 127.0.0.1:8080;
        root $SITE;
        charset utf-8;
        location /images/ {
            alias $SITE/Images/;
        }
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:9000;
        }
    }
}
CONF
nginx -p "$RUN" -c "$RUN/nginx.conf"
wait_port 8080 nginx-error
echo "Site: http://127.0.0.1:8080/  (stop with ./start.sh stop)"
