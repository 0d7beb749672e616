#!/bin/sh
# Makes (if missing) a self-signed certificate for localhost for stubs/smtp-server.py,
# and installs it as trusted for the system and for Mono.
# Usage: sh stubs/smtp-cert.sh [folder]   (default /tmp/smtp-cert)
set -e
dir="${1:-/tmp/smtp-cert}"
mkdir -p "$dir"
if [ ! -f "$dir/localhost.crt" ] || [ ! -f "$dir/localhost.key" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 \
    -subj "/CN=localhost" -addext "subjectAltName=DNS:localhost" \
    -keyout "$dir/localhost.key" -out "$dir/localhost.crt"
fi
cp "$dir/localhost.crt" /usr/local/share/ca-certificates/nornelia-smtp-localhost.crt
update-ca-certificates
cert-sync --quiet /etc/ssl/certs/ca-certificates.crt
