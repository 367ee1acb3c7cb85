#!/usr/bin/env bash
# Builds the solution and runs every test (net48 under Mono), with Azurite (blob storage) running
# on 127.0.0.1:${AZURITE_PORT:-10000} for the duration (needs `npm ci --prefix stubs` first).
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build Galritec.sln
azurite_dir=$(mktemp -d)
stubs/node_modules/.bin/azurite-blob --blobHost 127.0.0.1 --blobPort "${AZURITE_PORT:-10000}" --location "$azurite_dir" --skipApiVersionCheck --loose --disableTelemetry >"$azurite_dir.log" 2>&1 &
azurite_pid=$!
trap 'kill $azurite_pid 2>/dev/null; wait $azurite_pid 2>/dev/null || true; rm -rf "$azurite_dir" "$azurite_dir.log"' EXIT
for _ in $(seq 100); do (: </dev/tcp/127.0.0.1/"${AZURITE_PORT:-10000}") 2>/dev/null && break; sleep 0.2; done
dotnet test Galritec.sln --no-build
