#!/usr/bin/env bash
# Installs what is missing, builds, starts the site with its database and stand-ins, runs every test, stops the site.
set -eu -o pipefail
cd "$(dirname "$0")/.."
bash scripts/start.sh start
trap 'bash scripts/start.sh stop' EXIT
dotnet test tests/Now.Tests | tee .run/test.log
sed -nE 's/.*Failed: +([0-9]+), Passed: +([0-9]+).*/\2 passed, \1 failed/p' .run/test.log
