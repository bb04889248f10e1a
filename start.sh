#!/usr/bin/env bash
# 启动 MelraNor：安装所缺软件，启动 PostgreSQL 并建库建表，编译，
# 由 nginx + fastcgi-mono-server4 在 127.0.0.1:$PORT 上提供网站，直到被停止。
# 变量：PORT（默认 8080）、DB_NAME（默认 melranor）、SITE_ROOT（网站根目录，默认 Web）、
#       RUN_DIR（nginx 的配置、pid、日志与临时目录）。
set -euo pipefail
cd "$(dirname "$0")"
REPO=$(pwd)
PORT=${PORT:-8080}
DB_NAME=${DB_NAME:-melranor}
SITE_ROOT=${SITE_ROOT:-$REPO/Web}
RUN_DIR=${RUN_DIR:-/tmp/melranor-$PORT}
FCGI_PORT=${FCGI_PORT:-$((PORT + 1000))}

# 1. 所缺软件
need=()
command -v mono >/dev/null || need+=(mono-devel)
command -v fastcgi-mono-server4 >/dev/null || need+=(mono-fastcgi-server4)
command -v nginx >/dev/null || need+=(nginx-light)
[ -d /usr/lib/postgresql ] && ls /usr/lib/postgresql/*/bin/postgres >/dev/null 2>&1 || need+=(postgresql)
if [ ${#need[@]} -gt 0 ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y "${need[@]}"
fi

# 2. PostgreSQL：启动，建角色、数据库与表
ver=$(ls /usr/lib/postgresql | sort -n | tail -1)
grep -q "^$ver main" <<<"$(pg_lsclusters -h)" || pg_createcluster "$ver" main
grep -q "^$ver main .* online" <<<"$(pg_lsclusters -h)" || pg_ctlcluster "$ver" main start
asdb() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -qtA "$@"; }
[ "$(asdb -c "select 1 from pg_roles where rolname='melranor'")" = 1 ] ||
    asdb -c "create role melranor login password 'melranor'"
[ "$(asdb -c "select 1 from pg_database where datname='$DB_NAME'")" = 1 ] ||
    asdb -c "create database \"$DB_NAME\" owner melranor"
PGPASSWORD=melranor psql -h 127.0.0.1 -U melranor -d "$DB_NAME" -v ON_ERROR_STOP=1 -q \
    -f "$REPO/DAL/schema.sql" 2>&1 | grep -v "already exists, skipping" || true

# 3. 编译
dotnet build "$REPO/MelraNor.csproj" -nologo -v q

# 4. 网站：fastcgi-mono-server4 运行 ASP.NET，nginx 把每个请求交给它
mkdir -p "$RUN_DIR"
cat > "$RUN_DIR/nginx.conf" <<CONF
worker_processes 1;
pid $RUN_DIR/nginx.pid;
error_log $RUN_DIR/error.log;
events { worker_connections 64; }
http {
    access_log off;
    client_body_temp_path $RUN_DIR/body;
    fastcgi_temp_path $RUN_DIR/fastcgi;
    proxy_temp_path $RUN_DIR/proxy;
    server {
        listen 127.0.0.1:$PORT;
        root $SITE_ROOT;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
        }
    }
}
CONF
fastcgi-mono-server4 --applications=/:"$SITE_ROOT" --socket=tcp:127.0.0.1:$FCGI_PORT &
mono_pid=$!
nginx -c "$RUN_DIR/nginx.conf" -p "$RUN_DIR" -e "$RUN_DIR/error.log" -g 'daemon off;' &
nginx_pid=$!
trap 'kill $nginx_pid $mono_pid 2>/dev/null; wait' EXIT INT TERM
echo "MelraNor: http://127.0.0.1:$PORT/Index.aspx"
wait -n $mono_pid $nginx_pid
