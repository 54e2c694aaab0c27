#!/bin/bash
# Stands in for the RS-485 cable and a sensor on it: a socat pseudo-terminal pair, one end linked as
# /dev/ttyUSB<N> for the programs, the other end served by the SensorStandIn Modbus slave.
#   stubs/link.sh up N [SensorStandIn args...]   e.g. stubs/link.sh up 0 --address 1 --hr 0x0210=0x0301,2100,1,0
#   stubs/link.sh down N
#   stubs/link.sh config       (only makes the Mono config and prints the line to export)
# Mono's SerialPort.Open() fails on a pseudo terminal ("Inappropriate ioctl for device"); a copy of
# /etc/mono/config with a map that skips that call is made here, and MONO_CONFIG must point at it
# for every mono program that opens the link (the line to export is printed).
set -e

here="$(cd "$(dirname "$0")" && pwd)"
run="${TMPDIR:-/tmp}/sensoroneset-link"
exe="$here/SensorStandIn/bin/Debug/net48/SensorStandIn.exe"
cmd="$1"
n="$2"
mkdir -p "$run"
sed '/<dllmap dll="MonoPosixHelper"/i <dllmap dll="MonoPosixHelper"><dllentry dll="libc.so.6" name="set_signal" target="getpid"/></dllmap>' \
    /etc/mono/config > "$run/mono-config.$$"
mv -f "$run/mono-config.$$" "$run/mono-config"
export MONO_CONFIG="$run/mono-config"
if [ "$cmd" = config ]; then
    echo "export MONO_CONFIG=$run/mono-config"
    exit 0
fi
if [ -z "$cmd" ] || [ -z "$n" ]; then
    echo "usage: $0 up N [stand-in args...] | $0 down N | $0 config" >&2
    exit 2
fi
shift 2

case "$cmd" in
up)
    if [ -e "$run/pids$n" ]; then
        echo "link $n is up already; run: $0 down $n" >&2
        exit 1
    fi
    [ -f "$exe" ] || dotnet build -nologo -v q "$here/SensorStandIn/SensorStandIn.csproj" >&2

    rm -f "$run/standin$n"
    socat -d -d "pty,raw,echo=0,link=/dev/ttyUSB$n" "pty,raw,echo=0,link=$run/standin$n" < /dev/null > "$run/socat$n.log" 2>&1 &
    echo $! > "$run/pids$n"
    for i in $(seq 100); do
        [ -e "/dev/ttyUSB$n" ] && [ -e "$run/standin$n" ] && break
        sleep 0.1
    done
    if ! [ -e "/dev/ttyUSB$n" ] || ! [ -e "$run/standin$n" ]; then
        echo "socat did not make the links, see $run/socat$n.log" >&2
        "$0" down "$n"
        exit 1
    fi

    mono "$exe" --port "$run/standin$n" "$@" < /dev/null > "$run/standin$n.log" 2>&1 &
    standin=$!
    echo $standin >> "$run/pids$n"
    for i in $(seq 100); do
        grep -q "^listening" "$run/standin$n.log" && break
        kill -0 $standin 2> /dev/null || break
        sleep 0.1
    done
    if ! grep -q "^listening" "$run/standin$n.log"; then
        echo "the stand-in did not start, see $run/standin$n.log" >&2
        "$0" down "$n"
        exit 1
    fi
    echo "# /dev/ttyUSB$n is up; stand-in log: $run/standin$n.log"
    echo "export MONO_CONFIG=$run/mono-config"
    ;;
down)
    if [ -f "$run/pids$n" ]; then
        pids="$(cat "$run/pids$n")"
        for pid in $pids; do
            kill "$pid" 2> /dev/null || true
        done
        for pid in $pids; do
            for i in $(seq 50); do
                kill -0 "$pid" 2> /dev/null || break
                sleep 0.1
            done
        done
        rm -f "$run/pids$n"
    fi
    rm -f "/dev/ttyUSB$n" "$run/standin$n"
    ;;
*)
    echo "usage: $0 up N [stand-in args...] | $0 down N" >&2
    exit 2
    ;;
esac
