#!/usr/bin/env bash
# Starts the Avant2 stand-in with this example's data, runs the example, and stops the stand-in.
set -euo pipefail
cd "$(dirname "$0")/../.."
dotnet build stubs/AvantApi -v q -nologo -clp:ErrorsOnly
dotnet build examples/ImportarPolizas -v q -nologo -clp:ErrorsOnly
dotnet stubs/AvantApi/bin/Debug/net10.0/AvantApi.dll 5180 examples/ImportarPolizas/datos &
servidor=$!
trap 'kill $servidor' EXIT
for i in $(seq 50); do
  (echo > /dev/tcp/127.0.0.1/5180) 2>/dev/null && break
  sleep 0.2
done
dotnet examples/ImportarPolizas/bin/Debug/net10.0/ImportarPolizas.dll "$@"
