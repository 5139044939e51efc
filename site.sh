#!/usr/bin/env bash
# Builds and serves the photo gallery on this machine: MariaDB, fastcgi-mono-server4 and nginx.
#   ./site.sh start   installs what is missing, builds, starts the stack, prints the addresses
#   ./site.sh stop    stops what start started
#   ./site.sh test    the same stack on its own ports and data, then dotnet test on tests/
# Settings: PORT (8080), DB_PORT (3307), FCGI_PORT (9000), RUN_DIR (.run/dev).
set -euo pipefail
cd "$(dirname "$0")"
TOP=$(pwd)
if [ "${1:-}" = test ]; then PORT=18080 DB_PORT=13307 FCGI_PORT=19000 RUN_DIR=$TOP/.run/test; fi
PORT=${PORT:-8080}
DB_PORT=${DB_PORT:-3307}
FCGI_PORT=${FCGI_PORT:-9000}
RUN_DIR=${RUN_DIR:-$TOP/.run/dev}
SITE=$RUN_DIR/site

install() {
    command -v mariadbd >/dev/null && command -v nginx >/dev/null \
        && command -v fastcgi-mono-server4 >/dev/null && command -v mcs >/dev/null && return
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server nginx-light mono-fastcgi-server4 mono-devel
}

start_db() {
    local data=$RUN_DIR/db fresh=
    if [ ! -d "$data/mysql" ]; then
        mkdir -p "$data"
        mariadb-install-db --user=root --datadir="$data" --auth-root-authentication-method=normal >"$RUN_DIR/db-install.log" 2>&1
        fresh=1
    fi
    mariadbd --user=root --datadir="$data" --port="$DB_PORT" --socket="$data/mysqld.sock" \
        --bind-address=127.0.0.1 --pid-file="$RUN_DIR/mariadb.pid" >"$RUN_DIR/mariadb.log" 2>&1 &
    for _ in $(seq 60); do [ -S "$data/mysqld.sock" ] && break; sleep 1; done
    if [ -n "$fresh" ]; then
        mariadb -uroot --socket="$data/mysqld.sock" <<SQL
CREATE DATABASE photov2 CHARACTER SET utf8mb4;
CREATE USER 'photov2'@'127.0.0.1' IDENTIFIED BY 'photov2';
CREATE USER 'photov2'@'localhost' IDENTIFIED BY 'photov2';
GRANT ALL ON photov2.* TO 'photov2'@'127.0.0.1';
GRANT ALL ON photov2.* TO 'photov2'@'localhost';
SQL
        mariadb -uroot --socket="$data/mysqld.sock" photov2 <db/schema.sql
    fi
}

start_web() {
    cat >"$RUN_DIR/nginx.conf" <<CONF
user root;
pid $RUN_DIR/nginx.pid;
error_log $RUN_DIR/nginx-error.log;
events {}
http {
    access_log $RUN_DIR/nginx-access.log;
    client_body_temp_path $RUN_DIR/tmp/body;
    proxy_temp_path $RUN_DIR/tmp/proxy;
    fastcgi_temp_path $RUN_DIR/tmp/fastcgi;
    uwsgi_temp_path $RUN_DIR/tmp/uwsgi;
    scgi_temp_path $RUN_DIR/tmp/scgi;
    client_max_body_size 20m;
    charset utf-8;
    server {
        listen 127.0.0.1:$PORT;
        root $SITE;
        location / {
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
    mkdir -p "$RUN_DIR/tmp"
    fastcgi-mono-server4 --applications=/:"$SITE" --socket=tcp:127.0.0.1:"$FCGI_PORT" >"$RUN_DIR/fastcgi.log" 2>&1 &
    echo $! >"$RUN_DIR/fastcgi.pid"
    nginx -c "$RUN_DIR/nginx.conf" -g 'daemon off;' >"$RUN_DIR/nginx.log" 2>&1 &
    for _ in $(seq 120); do
        curl -sf -o /dev/null -m 60 "http://127.0.0.1:$PORT/default.aspx" && break
        sleep 1
    done
}

start() {
    install
    dotnet build "$TOP/PhotoV2.csproj" -nologo -v q
    mkdir -p "$RUN_DIR"
    # the site is served from the run's own folder, its web.config pointed at the run's database
    rm -rf "$SITE" && cp -r "$TOP/site" "$SITE"
    sed -i "s/Port=[0-9]*;/Port=$DB_PORT;/" "$SITE/web.config"
    start_db
    start_web
    echo "Site:  http://127.0.0.1:$PORT/default.aspx"
    echo "Admin: http://127.0.0.1:$PORT/admin/default.aspx"
}

stop() {
    for name in nginx fastcgi mariadb; do
        [ -f "$RUN_DIR/$name.pid" ] && kill "$(cat "$RUN_DIR/$name.pid")" 2>/dev/null || true
        rm -f "$RUN_DIR/$name.pid"
    done
}

case "${1:-}" in
    start) start ;;
    stop) stop ;;
    test)
        stop
        rm -rf "$RUN_DIR"
        start
        status=0
        SITE_URL="http://127.0.0.1:$PORT/" DB_SOCKET="$RUN_DIR/db/mysqld.sock" dotnet test "$TOP/tests/PhotoV2.Tests.csproj" -nologo || status=$?
        stop
        exit $status ;;
    *) echo "usage: $0 start|stop|test" >&2; exit 2 ;;
esac
