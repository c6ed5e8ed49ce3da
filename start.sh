#!/usr/bin/env bash
# Builds if needed and serves the application on http://127.0.0.1:8080/ (loopback only):
# mono-fastcgi-server4 on 127.0.0.1:9000 behind nginx-light. Ctrl-C stops both.
set -e
cd "$(dirname "$0")"
root=$PWD/src/Source/NodoComun
dotnet build -v q "$root"
run=$(mktemp -d)
cat > "$run/nginx.conf" <<CONF
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
  access_log off;
  server {
    listen 127.0.0.1:8080;
    root $root;
    location / { fastcgi_pass 127.0.0.1:9000; include /etc/nginx/fastcgi_params; fastcgi_param PATH_INFO ""; fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name; }
  }
}
CONF
nginx -c "$run/nginx.conf"
trap 'nginx -c "$run/nginx.conf" -s stop' EXIT
fastcgi-mono-server4 /applications=/:"$root" /socket=tcp:127.0.0.1:9000
