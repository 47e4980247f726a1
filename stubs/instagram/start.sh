#!/usr/bin/env bash
# Starts the Instagram stand-in (server.py) on 127.0.0.1:443: makes a CA and a certificate for the
# two host names, adds the CA to the system store (Mono's store follows through
# update-ca-certificates), maps both names to this machine in /etc/hosts. Needs root and openssl.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
state=/var/tmp/instagram-stand-in
mkdir -p "$state"
cd "$state"
if [ ! -f ca.crt ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 365 -subj "/CN=Stand-in CA" -keyout ca.key -out ca.crt 2>/dev/null
    openssl req -newkey rsa:2048 -nodes -subj "/CN=www.instagram.com" -keyout server.key -out server.csr 2>/dev/null
    printf 'subjectAltName=DNS:www.instagram.com,DNS:i.instagram.com\n' > san.ext
    openssl x509 -req -in server.csr -CA ca.crt -CAkey ca.key -CAcreateserial -days 365 -extfile san.ext -out server.crt 2>/dev/null
    cp ca.crt /usr/local/share/ca-certificates/instagram-stand-in.crt
    update-ca-certificates >/dev/null 2>&1
fi
grep -q ' www.instagram.com' /etc/hosts || echo '127.0.0.1 www.instagram.com i.instagram.com' >> /etc/hosts
if [ -f server.pid ] && kill -0 "$(cat server.pid)" 2>/dev/null; then kill "$(cat server.pid)"; sleep 0.5; fi
nohup python3 "$here/server.py" server.crt server.key 443 > server.log 2>&1 &
echo $! > server.pid
for i in $(seq 50); do
    curl -sf --cacert ca.crt https://www.instagram.com/api/v1/feed/user/alice/ >/dev/null 2>&1 && { echo "stand-in listening on 127.0.0.1:443"; exit 0; }
    sleep 0.2
done
echo "stand-in did not start:" >&2; cat server.log >&2; exit 1
