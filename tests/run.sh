#!/usr/bin/env bash
# 端到端测试：用 start.sh 在自己的端口与数据库上启动网站（网站根目录是副本，配置改在副本上），
# 运行 tests/test_site.py，最后停止所启动的一切。
set -uo pipefail
cd "$(dirname "$0")/.."
REPO=$(pwd)
export PORT=${TEST_PORT:-18080} DB_NAME=melranor_test
WORK=$(mktemp -d)
export SITE_ROOT=$WORK/site RUN_DIR=$WORK/run
mkdir -p "$SITE_ROOT"
(cd Web && tar --exclude=./bin --exclude=./obj -cf - .) | tar -xf - -C "$SITE_ROOT"
ln -s "$REPO/Web/bin" "$SITE_ROOT/bin"
sed -i -e "s#http://127.0.0.1:8080#http://127.0.0.1:$PORT#" -e "s#Database=melranor;#Database=$DB_NAME;#" \
    -e 's#"AllowFetchHosts" value=""#"AllowFetchHosts" value="127.0.0.1"#' "$SITE_ROOT/Web.config"

setsid bash start.sh > "$WORK/start.log" 2>&1 &
start_pid=$!
stop() { kill -TERM -- -$start_pid 2>/dev/null; wait $start_pid 2>/dev/null; rm -rf "$WORK"; }
trap stop EXIT

for i in $(seq 1 900); do
    curl -s -o /dev/null -m 120 "http://127.0.0.1:$PORT/Index.aspx" && break
    kill -0 $start_pid 2>/dev/null || { cat "$WORK/start.log"; echo "0 passed, 1 failed"; exit 1; }
    sleep 1
done
python3 tests/test_site.py
rc=$?
[ $rc -eq 0 ] || tail -30 "$WORK/start.log"
exit $rc
