#!/usr/bin/env bash
# Builds, serves and tests ResourceBlender.NET on this machine, all under out/ (the source tree stays as it is).
#   ./site.sh build   the site's assemblies and the served copy of the web root: out/site
#   ./site.sh start   build, then serve a fresh copy on 127.0.0.1 (empty database, fresh Web.config): MariaDB,
#                     the translation stand-in (stubs/translate_server.py), fastcgi-mono-server4 and nginx
#   ./site.sh test    start, run the tests against it, stop
#   ./site.sh stop
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$(pwd)
OUT=$ROOT/out
SITE=$OUT/site
RUN=$OUT/run
HTTP_PORT=${RB_HTTP_PORT:-8080}
FASTCGI_PORT=${RB_FASTCGI_PORT:-9000}
DB_PORT=${RB_DB_PORT:-3307}
TRANSLATE_PORT=${RB_TRANSLATE_PORT:-8091}
export RB_URL="http://127.0.0.1:$HTTP_PORT" RB_SITE=$SITE RB_RUN=$RUN RB_DB_PORT=$DB_PORT RB_TRANSLATE_PORT=$TRANSLATE_PORT
export RB_DB_USER=resourceblender RB_DB_PASSWORD=resourceblender RB_DB_NAME=resourceblender
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1

build() {
    dotnet build src/ResourceBlender.csproj -c Release -v q -nologo
    rm -rf "$SITE"
    mkdir -p "$SITE/bin" "$SITE/js"
    (cd src && find . \( -name '*.aspx' -o -name '*.ascx' -o -name '*.master' -o -name '*.asax' -o -name '*.config' -o -path './images/*' \) \
        -exec cp --parents {} "$SITE" \;)
    cp out/bin/ResourceBlender/Release/net48/*.dll "$SITE/bin/"
    if [ ! -d "$OUT/npm/node_modules/block-ui" ]; then
        npm install --no-save --no-audit --no-fund --prefix "$OUT/npm" jquery@3.7.1 block-ui@2.70.1 >/dev/null
    fi
    cp "$OUT/npm/node_modules/jquery/dist/jquery.min.js" "$SITE/js/jquery.min.js"
    cp "$OUT/npm/node_modules/block-ui/jquery.blockUI.js" "$SITE/js/jquery.block.UI.min.js"
}

stop() {
    for pidfile in "$RUN"/*.pid; do
        [ -f "$pidfile" ] || continue
        kill "$(cat "$pidfile")" 2>/dev/null || true
        rm -f "$pidfile"
    done
    sleep 1
}

wait_for() {
    for _ in $(seq 1 120); do
        if eval "$1" >/dev/null 2>&1; then return 0; fi
        sleep 1
    done
    echo "not started: $2" >&2
    return 1
}

start() {
    stop
    build
    mkdir -p "$RUN"
    sed -i "s|value=\"http://ajax.googleapis.com/ajax/services/language/translate\"|value=\"http://127.0.0.1:$TRANSLATE_PORT/\"|" "$SITE/Web.config"
    cp "$SITE/Web.config" "$RUN/Web.config.fresh"

    # MariaDB, in a data folder of its own, with an empty database and a user with a password
    rm -rf "$OUT/mysql"
    mkdir -p "$OUT/mysql"
    mariadb-install-db --no-defaults --datadir="$OUT/mysql/data" --user="$(id -un)" --auth-root-authentication-method=normal >"$RUN/mariadb-install.log" 2>&1
    mariadbd --no-defaults --datadir="$OUT/mysql/data" --socket="$OUT/mysql/mysql.sock" --port="$DB_PORT" --bind-address=127.0.0.1 \
        --user="$(id -un)" --pid-file="$OUT/mysql/mariadb.pid" >"$RUN/mariadb.log" 2>&1 &
    echo $! >"$RUN/mariadb.pid"
    wait_for "mariadb --no-defaults -S '$OUT/mysql/mysql.sock' -u root -e 'SELECT 1'" MariaDB
    mariadb --no-defaults -S "$OUT/mysql/mysql.sock" -u root -e "CREATE DATABASE $RB_DB_NAME CHARACTER SET utf8;
        CREATE USER '$RB_DB_USER'@'127.0.0.1' IDENTIFIED BY '$RB_DB_PASSWORD'; GRANT ALL ON $RB_DB_NAME.* TO '$RB_DB_USER'@'127.0.0.1';"

    python3 stubs/translate_server.py "$TRANSLATE_PORT" >"$RUN/translate.log" 2>&1 &
    echo $! >"$RUN/translate.pid"

    # The FastCGI server runs from a copy whose config keeps the process alive when a worker thread of a page
    # (restore, machine translation) throws, as ASP.NET's legacyUnhandledExceptionPolicy does for IIS.
    mkdir -p "$RUN/fastcgi"
    cp /usr/lib/mono/4.5/fastcgi-mono-server4.exe "$RUN/fastcgi/"
    cat >"$RUN/fastcgi/fastcgi-mono-server4.exe.config" <<CONF
<?xml version="1.0" encoding="utf-8"?>
<configuration>
    <dllmap dll="fpm_helper" target="libfpm_helper.so"/>
    <runtime>
        <legacyUnhandledExceptionPolicy enabled="1"/>
    </runtime>
</configuration>
CONF
    rm -rf "/tmp/$(id -un)-temp-aspnet-0"
    mono "$RUN/fastcgi/fastcgi-mono-server4.exe" /applications=/:"$SITE" /socket=tcp:127.0.0.1:"$FASTCGI_PORT" >"$RUN/fastcgi.log" 2>&1 &
    echo $! >"$RUN/fastcgi.pid"

    mkdir -p "$RUN/nginx"
    cat >"$RUN/nginx.conf" <<CONF
daemon off;
pid $RUN/nginx/nginx.pid;
error_log $RUN/nginx/error.log;
events { }
http {
    include /etc/nginx/mime.types;
    access_log $RUN/nginx/access.log;
    client_body_temp_path $RUN/nginx/body;
    fastcgi_temp_path $RUN/nginx/fastcgi;
    proxy_temp_path $RUN/nginx/proxy;
    uwsgi_temp_path $RUN/nginx/uwsgi;
    scgi_temp_path $RUN/nginx/scgi;
    client_max_body_size 20m;
    server {
        listen 127.0.0.1:$HTTP_PORT;
        location / {
            root $SITE;
            index Default.aspx;
            fastcgi_index Default.aspx;
            fastcgi_pass 127.0.0.1:$FASTCGI_PORT;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
    nginx -c "$RUN/nginx.conf" >"$RUN/nginx.log" 2>&1 &
    echo $! >"$RUN/nginx.pid"
    wait_for "curl -sf '$RB_URL/Default.aspx'" "the site (see $RUN/fastcgi.log)"
    echo "ResourceBlender.NET: $RB_URL/ (install: $RB_URL/Admin/install.aspx)"
}

run_tests() {
    dotnet build tests/ResourceBlender.Tests.csproj -c Release -v q -nologo
    start
    status=0
    packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
    mono "$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" \
        out/bin/ResourceBlender.Tests/Release/net48/ResourceBlender.Tests.dll -parallel none -xml "$RUN/tests.xml" || status=$?
    stop
    python3 -c 'import sys, xml.etree.ElementTree as t; a = t.parse(sys.argv[1]).find("assembly"); print(a.get("passed"), "passed,", a.get("failed"), "failed")' "$RUN/tests.xml"
    return $status
}

case "${1:-}" in
    build) build ;;
    start) start ;;
    stop) stop ;;
    test) run_tests ;;
    *) echo "usage: $0 build|start|test|stop" >&2; exit 2 ;;
esac
