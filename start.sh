#!/bin/bash
# Builds, brings the stand-in network up with the sleeper asleep, and runs the stand-in MediaPortal
# host with the plugin inside wol-mc, from run/, which keeps WOLPowerManager.xml.
set -e
cd "$(dirname "$0")"
./test.sh build
stubs/lan.sh up
trap 'stubs/lan.sh down' EXIT
stubs/lan.sh sleep
mkdir -p run
(cd run && ip netns exec wol-mc mono ../out/MediaPortal.exe ../out/WOLPowerManager.dll)
