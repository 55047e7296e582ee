#!/usr/bin/env bash
# Starts the recording cloud stand-in (keeping what it receives in cloud-data/) and BradaNo (recording to recordings/),
# under xvfb-run where there is no display. Play calls by typing lines on standard input (see README.md).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build BradaNo/BradaNo.csproj -v q -nologo
dotnet build stubs/RecordingCloud/RecordingCloud.csproj -v q -nologo
mono stubs/RecordingCloud/bin/Debug/net48/RecordingCloud.exe cloud-data > cloud-data.log 2>&1 &
cloud=$!
trap 'kill $cloud' EXIT
export MONO_IOMAP=all
if [ -n "${DISPLAY:-}" ]; then
  mono BradaNo/bin/Debug/net48/BradaNo.exe
else
  xvfb-run -a mono BradaNo/bin/Debug/net48/BradaNo.exe
fi
