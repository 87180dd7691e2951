#!/bin/bash
# Installs what is missing, builds into out/, and runs the tests, under Xvfb for the setup form.
set -e
cd "$(dirname "$0")"
missing=$(for p in mono-complete xvfb xauth; do dpkg -s $p >/dev/null 2>&1 || echo $p; done)
if [ -n "$missing" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
fi
dotnet build tests/WOLPowerManager.Tests -o out -nologo -v q
xvfb-run -a mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/nunit.consolerunner/3.16.3/tools/nunit3-console.exe" \
    out/WOLPowerManager.Tests.dll --noresult
