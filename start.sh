#!/usr/bin/env bash
# Starts the program as its user runs it, with its servers and sample data on this machine
# (stubs/services.sh). Its working folder is run/, where the local "mdb" lives.
set -e
cd "$(dirname "$0")"
dotnet build -nologo -v q src/Jego3DbConvert.csproj
mkdir -p run
cd run
source ../stubs/services.sh
env "${APP_ENV[@]}" mono ../src/bin/Debug/net48/Jego3DbConvert.exe
