#!/bin/bash
# The stand-in host's start: serves site/ on 127.0.0.1:$1 with fastcgi-mono-server4 behind nginx, until stopped.
port=$1
site=$(cd "$(dirname "$0")/../site" && pwd)
mkdir -p "$site/tmp"
sed -e "s#SITE#$site#g; s#FCGI_PORT#$((port + 1000))#; s#PORT#$port#" "$(dirname "$0")/nginx.conf" > "$site/tmp/nginx.conf"
trap 'kill $(jobs -p) 2>/dev/null' EXIT
trap exit TERM INT
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$((port + 1000)) &
nginx -c "$site/tmp/nginx.conf" &
wait
