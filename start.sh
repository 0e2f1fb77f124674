#!/usr/bin/env bash
# Builds the site and serves it on http://127.0.0.1:8080/Default.aspx:
# fastcgi-mono-server4 on 127.0.0.1:9090 behind nginx. Ctrl+C stops both.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build src/InterSerialization
mkdir -p run
fastcgi-mono-server4 /applications=/:"$PWD/src/InterSerialization" /socket=tcp:127.0.0.1:9090 &
fastcgi=$!
trap 'kill $fastcgi' EXIT
nginx -p "$PWD/" -c nginx.conf
