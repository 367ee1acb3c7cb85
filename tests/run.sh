#!/usr/bin/env bash
# Builds the solution and runs every test (net48 under Mono).
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build Galritec.sln
dotnet test Galritec.sln --no-build
