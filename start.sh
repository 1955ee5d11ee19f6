#!/bin/bash
# Sets up like test.sh (packages, MariaDB, databases), builds SmartCommunicator and starts it.
set -e
cd "$(dirname "$0")"
. ./setup.sh
setup_all
dotnet build 004_SmartCommunicator/SmartCommunicator.csproj -c Release
# explorer.exe stand-in for the Settings window's "open folder" button
export PATH="$PWD/stubs/shell:$PATH"
if [ -n "$DISPLAY" ]; then
    exec mono 004_SmartCommunicator/bin/Release/net48/SmartCommunicator.exe
else
    exec xvfb-run -a mono 004_SmartCommunicator/bin/Release/net48/SmartCommunicator.exe
fi
