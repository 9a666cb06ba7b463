#!/bin/sh
# Starts GOSync.exe under Mono from the build output (out/), laid out as the program expects.
# Mono's Program Files path is "", so the program reads its DLLs from "/Syvetix Software/Connector"
# and keeps its files in "Syvetix Software/Syvetix Online" under the working folder: this lays out/
# into $GOSYNC_ROOT (default /tmp/gosync), points "/Syvetix Software" there and runs from it.
# Usage: GOSync/run-gosync.sh [manual | -force | scheduled | autosync]
set -e
OUT=$(cd "$(dirname "$0")/../out" && pwd)
ROOT=${GOSYNC_ROOT:-/tmp/gosync}
CON="$ROOT/Syvetix Software/Connector"
mkdir -p "$CON" "$ROOT/Syvetix Software/Syvetix Online"
cp "$OUT"/*.dll "$OUT"/*.exe "$OUT"/*.config "$CON"/
# globbing is case-sensitive here: a lower-case name lets "*connector*.dll" find each connector
for f in "$CON"/*Connector*.dll; do
  b=$(basename "$f")
  [ "$b" = "IGOConnector.dll" ] || ln -sf "$b" "$CON/$(echo "$b" | tr A-Z a-z)"
done
if [ -L "/Syvetix Software" ] || [ ! -e "/Syvetix Software" ]; then ln -sfn "$ROOT/Syvetix Software" "/Syvetix Software"; fi
cd "$ROOT"
export MONO_IOMAP=all
if [ -z "$DISPLAY" ]; then exec xvfb-run -a mono "$CON/GOSync.exe" "$@"; fi
exec mono "$CON/GOSync.exe" "$@"
