#!/usr/bin/env bash
# The project's two commands (README.md):
#   bash run.sh test    installs what is missing, builds the page, serves it and runs all tests
#   bash run.sh start   the same up to serving: http://127.0.0.1:8080/CoeMod_COEExamTimeTableGeneration.aspx
set -euo pipefail
cd "$(dirname "$0")"
root=$(pwd)
page=http://127.0.0.1:8080/CoeMod_COEExamTimeTableGeneration.aspx

install_missing() {
    if ! command -v mono >/dev/null || ! command -v fastcgi-mono-server4 >/dev/null || [ ! -x /usr/sbin/nginx ] \
        || ! command -v pg_ctlcluster >/dev/null || ! command -v curl >/dev/null; then
        apt-get update
        DEBIAN_FRONTEND=noninteractive apt-get install -y mono-devel mono-fastcgi-server4 nginx-light postgresql curl
    fi
}

# PostgreSQL holds the college database; its role and database are made once, the data kept.
database() {
    pg_ctlcluster 15 main status >/dev/null 2>&1 || pg_ctlcluster 15 main start
    local admin="runuser -u postgres -- psql -qtAX"
    [ "$($admin -c "select 1 from pg_roles where rolname='coe'")" = 1 ] || $admin -c "create role coe login password 'coe'"
    if [ "$($admin -c "select 1 from pg_database where datname='coe'")" != 1 ]; then
        $admin -c "create database coe owner coe"
        # Reads month-first dates as SQL Server's us_english does.
        $admin -c "alter database coe set datestyle to 'ISO, MDY'"
    fi
    PGPASSWORD=coe PGOPTIONS="-c client_min_messages=warning" psql -qX -v ON_ERROR_STOP=1 -h 127.0.0.1 -U coe -d coe -f src/App_Data/schema.sql
}

stop_host() {
    for f in .run/*.pid; do
        [ -e "$f" ] && kill "$(cat "$f")" 2>/dev/null || true
    done
    rm -f .run/*.pid
}

# mono-fastcgi-server4 runs the page; nginx serves it on 127.0.0.1:8080. The host dies when src/bin
# changes, so it is stopped before the build.
start_host() {
    stop_host
    dotnet build src -nologo -v q
    mkdir -p .run
    fastcgi-mono-server4 --applications=/:"$root/src" --socket=tcp:127.0.0.1:9011 >.run/fastcgi.log 2>&1 &
    echo $! >.run/fastcgi.pid
    /usr/sbin/nginx -p "$root/" -c "$root/nginx.conf" &
    trap stop_host EXIT
    for _ in $(seq 120); do
        curl -sf -o /dev/null "$page" && return
        sleep 1
    done
    echo "the page did not start; see .run/fastcgi.log and .run/nginx-error.log" >&2
    exit 1
}

install_missing
database
case "${1:-}" in
    test)
        start_host
        dotnet test tests -nologo
        ;;
    start)
        start_host
        echo "serving $page (Ctrl-C stops it)"
        wait
        ;;
    *)
        echo "usage: bash run.sh test|start" >&2
        exit 2
        ;;
esac
