#!/usr/bin/env bash
# ./run.sh test  builds and runs the tests;  ./run.sh site  starts the site on
# http://127.0.0.1:8080/CheckupRecordHandler.ashx. Both install what they need from Debian's
# packages, start PostgreSQL and (re)load the database etbj: stubs/sqlserver.sql, then sql/etbj.sql.
set -euo pipefail
cd "$(dirname "$0")"
top=$(pwd)

packages="mono-complete postgresql"
[ "${1:-}" = site ] && packages="$packages mono-fastcgi-server4 nginx-light"
if ! dpkg -s $packages >/dev/null 2>&1; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $packages >/dev/null
fi

cluster=$(pg_lsclusters -h | awk 'NR==1 {print $1" "$2}')
pg_ctlcluster $cluster start 2>/dev/null || true
until pg_isready -h 127.0.0.1 -q; do sleep 1; done
as_postgres() { su postgres -c "cd / && $*"; }
as_postgres "psql -qtAc \"select 1 from pg_roles where rolname='etbj'\"" | grep -q 1 \
    || as_postgres "psql -qc \"create role etbj login password 'etbj'\""
as_postgres "psql -qtAc \"select 1 from pg_database where datname='etbj'\"" | grep -q 1 \
    || as_postgres "createdb -O etbj etbj"
as_postgres "psql -q -v ON_ERROR_STOP=1 -d etbj" < stubs/sqlserver.sql
PGPASSWORD=etbj psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U etbj -d etbj -f sql/etbj.sql >/dev/null

case "${1:-}" in
test)
    dotnet test tests/App.Etbj.Tests
    ;;
site)
    dotnet build src -v q -nologo
    pkill -f fastcgi-mono-server4 || true
    nohup fastcgi-mono-server4 /applications=/:"$top/src" /socket=tcp:127.0.0.1:9000 >/tmp/etbj-fastcgi.log 2>&1 &
    cat > /etc/nginx/sites-enabled/etbj <<NGINX
server {
    listen 127.0.0.1:8080;
    root $top/src;
    location / {
        fastcgi_pass 127.0.0.1:9000;
        include /etc/nginx/fastcgi_params;
        fastcgi_param PATH_INFO "";
        fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
}
NGINX
    nginx -t -q && { nginx -s reload 2>/dev/null || nginx; }
    echo "http://127.0.0.1:8080/CheckupRecordHandler.ashx"
    ;;
*)
    echo "usage: $0 test|site" >&2
    exit 2
    ;;
esac
