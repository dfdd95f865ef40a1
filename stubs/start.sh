#!/usr/bin/env bash
# 启动本机的替身服务（幂等）：X 显示（Xvfb :99，已有 DISPLAY 时不动）、SQL Server 替身、平台、顺丰和京东的替身、打印机。
set -euo pipefail
HERE="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
if [ -z "${DISPLAY:-}" ] || ! xdpyinfo >/dev/null 2>&1; then
    export DISPLAY=:99
    if ! xdpyinfo >/dev/null 2>&1; then
        rm -f /tmp/.X99-lock /tmp/.X11-unix/X99
        setsid nohup Xvfb :99 -screen 0 1280x1024x24 >/tmp/xvfb.log 2>&1 </dev/null &
        echo $! >/tmp/xvfb.pid
        for _ in $(seq 1 50); do xdpyinfo >/dev/null 2>&1 && break; sleep 0.2; done
    fi
fi
bash "$HERE/sqlserver.sh"
bash "$HERE/web.sh" PlatformStandIn 18081
bash "$HERE/web.sh" SfStandIn 18082
# 京东替身认得的 app_key:app_secret，与测试写入 zentelix_jd_express_limit_count 的一致
export JD_STANDIN_KEYS="${JD_STANDIN_KEYS:-jdtestkey:jdtestsecret}"
bash "$HERE/web.sh" JdStandIn 18083
# 打印机替身：CUPS 的 PDF 打印机（printer-driver-cups-pdf）设为默认，每个打印任务成为打印用户 ~/PDF/ 下的一个 PDF 文件
if [ "$(lpstat -r 2>/dev/null)" != "scheduler is running" ]; then
    cupsd
    for _ in $(seq 1 50); do [ "$(lpstat -r 2>/dev/null)" = "scheduler is running" ] && break; sleep 0.2; done
fi
if ! lpstat -p PDF >/dev/null 2>&1; then
    lpadmin -p PDF -v cups-pdf:/ -E -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null
fi
lpadmin -d PDF
echo "Printer PDF (CUPS, default): each job lands in ~/PDF/"
