#!/usr/bin/env bash
# Runs a command with the site stand-in (server.py) listening on 127.0.0.1 and http_proxy
# pointing at it, then stops the stand-in: stubs/sites/run.sh COMMAND [ARGS...]
set -eu
port="${SITES_PORT:-8931}"
python3 "$(dirname "$0")/server.py" --port "$port" &
server=$!
trap 'kill $server 2>/dev/null' EXIT
for _ in $(seq 50); do
    python3 -c "import socket; socket.create_connection(('127.0.0.1', $port), 1)" 2>/dev/null && break
    sleep 0.1
done
export http_proxy="http://127.0.0.1:$port/" HTTP_PROXY="http://127.0.0.1:$port/"
"$@"
