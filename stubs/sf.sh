#!/usr/bin/env bash
# Builds and starts the SF Express stand-in (stubs/SfStandIn) on 127.0.0.1.
# Idempotent: builds quietly each time, starts the stand-in only if nothing listens on the port.
#   stubs/sf.sh [port]           (default 18082)
# Output of the stand-in: /tmp/sf-standin.out, its pid: /tmp/sf-standin.pid,
# orders taken (read back at start): $SF_STANDIN_DATA (default /tmp/sf-standin.jsonl).
set -euo pipefail
port="${1:-18082}"
dir="$(cd "$(dirname "${BASH_SOURCE[0]}")/SfStandIn" && pwd)"
out=/tmp/sf-standin.out
pidfile=/tmp/sf-standin.pid

listening() { (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; }

build_log="$(mktemp)"
if ! dotnet build "$dir/SfStandIn.csproj" -c Release -nologo -v q >"$build_log" 2>&1; then
    cat "$build_log" >&2; rm -f "$build_log"
    echo "sf.sh: build of the SF stand-in failed" >&2
    exit 1
fi
rm -f "$build_log"

if listening; then
    echo "SF stand-in: something already listens on 127.0.0.1:$port"
    exit 0
fi

dll="$dir/bin/Release/net10.0/SfStandIn.dll"
nohup setsid dotnet "$dll" "$port" >"$out" 2>&1 </dev/null &
echo $! >"$pidfile"

for _ in $(seq 1 100); do               # up to ~20 s
    if listening; then
        echo "SF stand-in: listening on http://127.0.0.1:$port/bsp-oisp/ws/expressService (pid $(cat "$pidfile"))"
        exit 0
    fi
    if ! kill -0 "$(cat "$pidfile")" 2>/dev/null; then
        echo "sf.sh: the stand-in exited; see $out" >&2
        cat "$out" >&2
        exit 1
    fi
    sleep 0.2
done
echo "sf.sh: the stand-in did not accept connections on 127.0.0.1:$port within 20 s; see $out" >&2
exit 1
