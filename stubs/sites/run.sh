#!/usr/bin/env bash
# Runs a command with the site stand-in (server.py) listening on 127.0.0.1 and http_proxy
# pointing at it, then stops the stand-in: stubs/sites/run.sh COMMAND [ARGS...]
set -eu
port="${SITES_PORT:-8931}"
dir="$(cd "$(dirname "$0")" && pwd)"
# For the https pages: a certificate for the stub hosts, made for this run only, which Mono
# trusts through the user store under XDG_CONFIG_HOME (.mono/new-certs/Trust).
tls="$(mktemp -d)"
trap 'rm -rf "$tls"' EXIT
hosts="$(cd "$dir" && ls -d */ | sed 's|/$||; s|^|DNS:|' | paste -sd, -)"
openssl req -x509 -newkey rsa:2048 -nodes -days 2 -subj "/CN=sites stand-in" -addext "subjectAltName=$hosts" \
    -keyout "$tls/key.pem" -out "$tls/cert.pem" 2>/dev/null
mkdir -p "$tls/.mono/new-certs/Trust"
cp "$tls/cert.pem" "$tls/.mono/new-certs/Trust/$(openssl x509 -hash -noout -in "$tls/cert.pem").0"
SITES_CERT="$tls/cert.pem" SITES_KEY="$tls/key.pem" python3 "$dir/server.py" --port "$port" &
server=$!
trap 'kill $server 2>/dev/null; rm -rf "$tls"' EXIT
for _ in $(seq 50); do
    python3 -c "import socket; socket.create_connection(('127.0.0.1', $port), 1)" 2>/dev/null && break
    sleep 0.1
done
export http_proxy="http://127.0.0.1:$port/" HTTP_PROXY="http://127.0.0.1:$port/" XDG_CONFIG_HOME="$tls"
"$@"
