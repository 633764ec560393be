#!/usr/bin/env bash
# Builds the site (src/) and serves it: Debian's fastcgi-mono-server4 behind nginx, on 127.0.0.1.
# Usage: bash start.sh [PORT]   (default 8080; FastCGI takes PORT+1). Stop it with Ctrl+C or SIGTERM.
set -eu
cd "$(dirname "$0")"
port=${1:-8080}
fcgi=$((port + 1))
site=$PWD/src
run=$(mktemp -d)
dotnet build src/UserDetails.csproj -nologo -v q
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
    access_log off;
    client_body_temp_path $run/body; fastcgi_temp_path $run/fastcgi; proxy_temp_path $run/proxy;
    uwsgi_temp_path $run/uwsgi; scgi_temp_path $run/scgi;
    server {
        listen 127.0.0.1:$port;
        location / {
            root $site; index Default.aspx; fastcgi_index Default.aspx; fastcgi_pass 127.0.0.1:$fcgi;
            include /etc/nginx/fastcgi_params; fastcgi_param PATH_INFO ""; fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$site"/ /socket=tcp:127.0.0.1:$fcgi &
fastcgi_pid=$!
nginx -c "$run/nginx.conf" &
nginx_pid=$!
trap 'kill $fastcgi_pid $nginx_pid 2>/dev/null; rm -rf "$run"; exit 0' TERM INT
echo "Serving http://127.0.0.1:$port/Default.aspx"
wait
