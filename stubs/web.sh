#!/usr/bin/env bash
# Builds one of the HTTP stand-ins (stubs/NAME) and starts it on 127.0.0.1:PORT unless something
# already listens there. Idempotent.
#   stubs/web.sh PlatformStandIn 18081 | SfStandIn 18082 | JdStandIn 18083
# Output of the stand-in: /tmp/NAME.out, its pid: /tmp/NAME.pid.
set -euo pipefail
name="$1"
port="$2"
dir="$(cd "$(dirname "${BASH_SOURCE[0]}")/$name" && pwd)"
out="/tmp/$name.out"
pidfile="/tmp/$name.pid"

listening() { (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; }

build_log="$(mktemp)"
if ! dotnet build "$dir/$name.csproj" -c Release -nologo -v q >"$build_log" 2>&1; then
    cat "$build_log" >&2; rm -f "$build_log"
    echo "web.sh: build of $name failed" >&2
    exit 1
fi
rm -f "$build_log"

if listening; then
    echo "$name: something already listens on 127.0.0.1:$port"
    exit 0
fi

nohup setsid dotnet "$dir/bin/Release/net10.0/$name.dll" "$port" >"$out" 2>&1 </dev/null &
echo $! >"$pidfile"

for _ in $(seq 1 100); do               # up to ~20 s
    if listening; then
        echo "$name: listening on 127.0.0.1:$port (pid $(cat "$pidfile"))"
        exit 0
    fi
    if ! kill -0 "$(cat "$pidfile")" 2>/dev/null; then
        echo "web.sh: $name exited; see $out" >&2
        cat "$out" >&2
        exit 1
    fi
    sleep 0.2
done
echo "web.sh: $name did not accept connections on 127.0.0.1:$port within 20 s; see $out" >&2
exit 1
