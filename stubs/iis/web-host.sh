#!/usr/bin/env bash
# IIS stand-in, part 2 of 2: starts or stops the web application Ag3DemoWebServer at
# /Ag3DemoWebServer, served by Debian's fastcgi-mono-server4 behind Debian's nginx (nginx.conf).
# Usage: stubs/iis/web-host.sh start|stop   (as root: nginx listens on ports 80 and 443)
set -eu
root=$(cd "$(dirname "$0")/../.." && pwd)
run="$root/.run"

stop() {
    if [ -f "$run/nginx.pid" ]; then nginx -p "$run" -c "$run/nginx.conf" -s stop 2>/dev/null || true; fi
    if [ -f "$run/fastcgi.pid" ]; then kill "$(cat "$run/fastcgi.pid")" 2>/dev/null || true; fi
    rm -f "$run/nginx.pid" "$run/fastcgi.pid" "$run/fastcgi.socket"
}

start() {
    stop
    mkdir -p "$run"
    if [ ! -f "$run/ag3demo.crt" ]; then
        openssl req -x509 -newkey rsa:2048 -nodes -days 365 -subj /CN=localhost \
            -keyout "$run/ag3demo.key" -out "$run/ag3demo.crt" 2>/dev/null
    fi
    sed -e "s|@ROOT@|$root|g" -e "s|@RUN@|$run|g" "$root/stubs/iis/nginx.conf" > "$run/nginx.conf"
    fastcgi-mono-server4 --applications=/Ag3DemoWebServer:"$root/Ag3DemoWebServer" \
        --socket=unix --filename="$run/fastcgi.socket" --logfile="$run/fastcgi.log" --loglevels=Standard \
        > "$run/fastcgi.out" 2>&1 &
    echo $! > "$run/fastcgi.pid"
    for _ in $(seq 50); do [ -S "$run/fastcgi.socket" ] && break; sleep 0.2; done
    nginx -p "$run" -c "$run/nginx.conf"
}

"$1"
