#!/usr/bin/env bash
# 构建程序和测试，启动替身服务，在 Mono 下运行全部测试（参数交给 xunit.console，如 -class 类名）。
set -euo pipefail
cd "$(dirname "${BASH_SOURCE[0]}")"
export DOTNET_NOLOGO=1 DOTNET_CLI_TELEMETRY_OPTOUT=1 MONO_IOMAP=all
source stubs/start.sh
export DISPLAY="${DISPLAY:-:99}"
dotnet build tests/dranevan.Tests/dranevan.Tests.csproj -c Release -nologo -v q
runner="$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
# 测试共用一个数据库：同一台机器上的测试运行依次进行
exec 9>/tmp/dranevan-tests.lock
flock 9
# Mono 的文件对话框在 ~/.mono/mwf_config 里记住上次的文件夹；那个文件夹已删除时，下一个对话框会卡住。
# 拿到锁以后再删，前一次运行留下的记录才不会带进来
rm -f "$HOME/.mono/mwf_config"
set +e
mono "$runner" tests/dranevan.Tests/bin/Release/net48/dranevan.Tests.dll -parallel none -noshadow "$@" | tee /tmp/dranevan-tests.log
rc=${PIPESTATUS[0]}
set -e
# 以通用格式打印一行汇总：N passed, N failed
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' /tmp/dranevan-tests.log \
    | awk '{ printf "%d passed, %d failed, %d skipped\n", $1-$2-$3-$4, $2+$3, $4 }'
exit $rc
