#!/bin/sh
# Runs a program of the run layout (built by "dotnet build") under Mono and Xvfb with the
# stand-ins of stubs/: the registry in run/registry, seeded from stubs/devices.reg on the first
# start; windir in run/windows; the "reg" stand-in on PATH. With DISPLAY set it uses that display.
#   ./run.sh                          starts MultiMonitorControler.exe
#   ./run.sh DriverInstaller.exe ...  starts another program of run/bin with its arguments
root=$(cd "$(dirname "$0")" && pwd)
app=$root/run
export MONO_IOMAP=all MONO_REGISTRY_PATH="$app/registry" windir="$app/windows" HOME="$app/home" PATH="$app/bin:$PATH"
mkdir -p "$app/mfd" "$app/reg" "$app/windows" "$app/home"
[ -d "$MONO_REGISTRY_PATH" ] || mono "$app/bin/reg.exe" import "$root/stubs/devices.reg"
prog=${1:-MultiMonitorControler.exe}
[ $# -gt 0 ] && shift
[ -n "$DISPLAY" ] && exec mono "$app/bin/$prog" "$@"
exec xvfb-run -a -s "-screen 0 1280x1024x24" mono "$app/bin/$prog" "$@"
