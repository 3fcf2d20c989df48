#!/usr/bin/env bash
# Serves src/ on 127.0.0.1:$PORT (default 8080): fastcgi-mono-server4 behind nginx.
#   scripts/site.sh start   installs what is missing, sets up MariaDB, builds, starts
#   scripts/site.sh stop
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9001}
run=${NHAHANG_RUN:-/tmp/nhahang-site}

stop() {
    for name in nginx fcgi; do
        [ -f "$run/$name.pid" ] || continue
        pid=$(cat "$run/$name.pid")
        kill "$pid" 2>/dev/null || true
        # Its port is free only once it has exited.
        while kill -0 "$pid" 2>/dev/null; do sleep 1; done
    done
    rm -f "$run/nginx.pid" "$run/fcgi.pid"
}

start() {
    if ! command -v mono >/dev/null || ! command -v fastcgi-mono-server4 >/dev/null || ! command -v nginx >/dev/null; then
        apt-get update -q
        DEBIAN_FRONTEND=noninteractive apt-get install -y -q mono-complete mono-fastcgi-server4 nginx-light
    fi
    bash "$top/scripts/setup-db.sh"
    grep -q "coffee.restaurant.example" /etc/hosts || echo "127.0.0.1 coffee.restaurant.example" >> /etc/hosts
    dotnet build "$top/src/NhaHang.csproj" -nologo -v q
    stop
    mkdir -p "$run/tmp"
    sed -e "s|@PORT@|$PORT|; s|@FCGI@|$FCGI_PORT|; s|@ROOT@|$top/src|; s|@RUN@|$run|g" "$top/scripts/nginx.conf" > "$run/nginx.conf"
    nohup fastcgi-mono-server4 /applications=/:"$top/src"/ /socket=tcp:127.0.0.1:$FCGI_PORT > "$run/fcgi.log" 2>&1 &
    echo $! > "$run/fcgi.pid"
    nginx -c "$run/nginx.conf"
    for i in $(seq 1 60); do
        code=$(curl -s -o /dev/null -w '%{http_code}' "http://127.0.0.1:$PORT/Account/Login.aspx" || true)
        [ "$code" = 200 ] && { echo "site on http://127.0.0.1:$PORT/"; return; }
        sleep 2
    done
    echo "the site did not answer: http://127.0.0.1:$PORT/Account/Login.aspx (see $run/fcgi.log)" >&2
    exit 1
}

case "$1" in
    start) start ;;
    stop) stop ;;
    *) echo "usage: $0 start|stop"; exit 2 ;;
esac
