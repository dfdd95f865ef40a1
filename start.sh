#!/usr/bin/env bash
# 启动替身服务，构建并打开主窗口（recin.config、dranevan.exe.config 在程序目录里）。
set -euo pipefail
cd "$(dirname "${BASH_SOURCE[0]}")"
export DOTNET_NOLOGO=1 DOTNET_CLI_TELEMETRY_OPTOUT=1 MONO_IOMAP=all
source stubs/start.sh
export DISPLAY="${DISPLAY:-:99}"
dotnet build 001_dranevan/dranevan.csproj -c Release -nologo -v q
cd 001_dranevan/bin/Release/net48
exec mono dranevan.exe
