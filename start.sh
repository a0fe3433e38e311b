#!/usr/bin/env bash
# Starts the PLC stand-in on UDP 127.0.0.1 (port CTX_PLC_PORT, 9600 by default) and frmCTXManager
# connected to it, with the data folder run/Data (or HERO_DATA_PATH). Without a DISPLAY it starts
# its own Xvfb. Standard input goes to the stand-in (set/get/bit/quit); quit, or closing the window,
# ends both.
set -u
cd "$(dirname "$0")"
exe=src/HERO_CTXManager/bin/Debug/net48/HERO_CTXManager.exe
plc=stubs/CTXPlcStandIn/bin/Debug/net48/CTXPlcStandIn.exe
[ -f "$exe" ] && [ -f "$plc" ] || dotnet build HERO_CTX.sln || exit 1
port=${CTX_PLC_PORT:-9600}
export HERO_DATA_PATH=${HERO_DATA_PATH:-$PWD/run/Data}
mkdir -p "$HERO_DATA_PATH/CTXQueue" "$HERO_DATA_PATH\\CTX"
# CTXDrv reads its saved connection settings from DataPath/Connection, DataPath being HERO_DATA_PATH + "\CTX".
[ -f "$HERO_DATA_PATH\\CTX/Connection" ] || cat > "$HERO_DATA_PATH\\CTX/Connection" <<XML
<?xml version="1.0"?>
<VConnectionSettings>
  <CommunicationMode>Socket</CommunicationMode>
  <SocketSettings><Address>127.0.0.1</Address><Port>$port</Port></SocketSettings>
</VConnectionSettings>
XML
if [ -z "${DISPLAY:-}" ]; then
  n=77; while [ -e /tmp/.X11-unix/X$n ]; do n=$((n + 1)); done
  Xvfb :$n -screen 0 1280x1024x24 -nolisten tcp >/dev/null 2>&1 & xvfb=$!
  trap 'kill $xvfb' EXIT
  export DISPLAY=:$n
fi
( sleep 2; mono "$exe"; pkill -f "CTXPlcStandIn.exe --udp $port" ) &
mono "$plc" --udp "$port"
pkill -f "mono $exe"
wait
