#!/usr/bin/env bash
# Builds and starts the JD open platform stand-in (stubs/JdStandIn) on 127.0.0.1.
# Idempotent: builds quietly each time, starts the stand-in only if nothing listens on the port.
#   stubs/jd.sh [port]     (default 18083)
# The app it knows: $JD_STANDIN_KEYS (default "jdtestkey:jdtestsecret", the pair the tests seed
# into zentelix_jd_express_limit_count). Output: /tmp/jd-standin.out, pid: /tmp/jd-standin.pid,
# calls: $JD_STANDIN_LOG (default /tmp/jd-standin.jsonl).
set -euo pipefail
port="${1:-18083}"
dir="$(cd "$(dirname "${BASH_SOURCE[0]}")/JdStandIn" && pwd)"
out=/tmp/jd-standin.out
pidfile=/tmp/jd-standin.pid
export JD_STANDIN_KEYS="${JD_STANDIN_KEYS:-jdtestkey:jdtestsecret}"

listening() { (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; }

build_log="$(mktemp)"
if ! dotnet build "$dir/JdStandIn.csproj" -c Release -nologo -v q >"$build_log" 2>&1; then
    cat "$build_log" >&2; rm -f "$build_log"
    echo "jd.sh: build of the JD stand-in failed" >&2
    exit 1
fi
rm -f "$build_log"

if listening; then
    echo "JD stand-in: something already listens on 127.0.0.1:$port"
    exit 0
fi

dll="$dir/bin/Release/net10.0/JdStandIn.dll"
nohup setsid dotnet "$dll" "$port" >"$out" 2>&1 </dev/null &
echo $! >"$pidfile"

for _ in $(seq 1 100); do               # up to ~20 s
    if listening; then
        echo "JD stand-in: listening on http://127.0.0.1:$port/routerjson (pid $(cat "$pidfile"))"
        exit 0
    fi
    if ! kill -0 "$(cat "$pidfile")" 2>/dev/null; then
        echo "jd.sh: the stand-in exited; see $out" >&2
        cat "$out" >&2
        exit 1
    fi
    sleep 0.2
done
echo "jd.sh: the stand-in did not accept connections on 127.0.0.1:$port within 20 s; see $out" >&2
exit 1
