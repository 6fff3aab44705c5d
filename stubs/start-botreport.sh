#!/usr/bin/env bash
# Stand-in for the Windows program loader: runs BotReport.exe on a copy of the Mono runtime named
# after the program, so every copy's process is named "BotReport" as on Windows, and builds the
# User32 stand-in beside the exe if it is missing.
# Usage: stubs/start-botreport.sh [BotReport.exe] (the Debug build by default)
set -e
stubs=$(dirname "$(readlink -f "$0")")
exe=$(readlink -f "${1:-$stubs/../001_BotReport/src/BotReport/bin/Debug/net48/BotReport.exe}")
dir=$(dirname "$exe")
if [ ! -f "$dir/libUser32.so" ]; then
	gcc -shared -fPIC -o "$dir/libUser32.so" "$stubs/User32.c"
	ln -sf libUser32.so "$dir/libUser32.DLL.so"
fi
[ -x "$dir/BotReport" ] || cp "$(readlink -f "$(command -v mono)")" "$dir/BotReport"
MONO_IOMAP=all exec "$dir/BotReport" "$exe"
