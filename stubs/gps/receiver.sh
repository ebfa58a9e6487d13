#!/usr/bin/env bash
# Stand-in for a GPS receiver on a serial port: a pseudo-terminal, linked at $1, that sends the
# NMEA sentences of the file $2 (track.nmea beside this script by default) over and over, one
# every 0.2 s. It runs until it is stopped. A Mono program needs libptyshim.so (built beside
# the program) in LD_PRELOAD to open the port.
set -eu
dir=$(cd "$(dirname "$0")" && pwd)
link=${1:-/dev/ttyUSB9}
track=${2:-$dir/track.nmea}
if [ "${FEED:-}" = 1 ]; then
    while true; do
        while IFS= read -r line; do printf '%s\r\n' "$line"; sleep 0.2; done < "$track"
    done
fi
FEED=1 socat pty,raw,echo=0,link="$link" EXEC:"bash $dir/receiver.sh $link $track" &
socat_pid=$!
holder_pid=
trap 'kill $socat_pid $holder_pid 2>/dev/null' EXIT
trap 'exit' TERM INT
while [ ! -e "$link" ]; do sleep 0.1; done
# Keeps the port open so that the pseudo-terminal stays when a reader closes it.
sleep infinity < "$link" &
holder_pid=$!
wait $socat_pid
