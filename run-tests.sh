#!/usr/bin/env bash
# Builds everything and runs all tests, starting the services that the tests need first.
set -euo pipefail
cd "$(dirname "$0")"
./start-services.sh
export MONO_IOMAP=all
xvfb-run -a dotnet test Backend.slnx
