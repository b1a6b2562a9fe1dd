#!/bin/bash
# Serves src/ on 127.0.0.1:$PORT (8080 unless set): nginx in front of Mono's FastCGI server, in the foreground.
cd "$(dirname "$0")"
PORT=${PORT:-8080}
run=$(mktemp -d)
sed -e "s|@PORT@|$PORT|" -e "s|@ROOT@|$PWD/src|" -e "s|@RUN@|$run|" nginx.conf > "$run/nginx.conf"
trap 'kill $(jobs -p) 2>/dev/null; rm -rf "$run"' EXIT
trap exit INT TERM
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=unix:"$run/fcgi.sock" &
nginx -p "$run" -c "$run/nginx.conf" &
wait -n
