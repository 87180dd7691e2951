#!/bin/bash
# Installs what is missing, builds into out/, and runs the tests inside the stand-in network
# (stubs/lan.sh), under Xvfb for the setup form. `./test.sh build` only builds.
set -e
cd "$(dirname "$0")"
missing=$(for p in mono-complete xvfb xauth tcpdump iproute2 gcc; do dpkg -s $p 2>/dev/null | grep -q 'Status: install ok installed' || echo $p; done)
if [ -n "$missing" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
fi
dotnet build tests/WOLPowerManager.Tests -o out -nologo -v q
gcc -shared -fPIC -o out/libiphlpapi.so stubs/iphlpapi.c
cp stubs/WOLPowerManager.dll.config out/
[ "$1" = build ] && exit 0

stubs/lan.sh up
trap 'stubs/lan.sh down' EXIT
ip netns exec wol-mc xvfb-run -a mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/nunit.consolerunner/3.16.3/tools/nunit3-console.exe" \
    out/WOLPowerManager.Tests.dll --noresult
