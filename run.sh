#!/bin/bash
# Starts the tool under Mono with the gateway stand-in on a pseudo-terminal; arguments go to the
# stand-in. Needs an X display (DISPLAY) and the packages the README names.
set -e
cd "$(dirname "$0")"
gcc -shared -fPIC -o stubs/libptyioctl.so stubs/ptyioctl.c -ldl
dotnet build -v q PCPM_Tool.csproj
python3 stubs/gateway.py "$@" &
GATEWAY=$!
trap 'kill $GATEWAY' EXIT
sleep 1
LD_PRELOAD=$PWD/stubs/libptyioctl.so MONO_IOMAP=all mono bin/Debug/net48/PCPM_Tool.exe
