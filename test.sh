#!/usr/bin/env bash
# Installs Debian's Mono and Xvfb when missing, builds the solution and runs the tests under Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null; then
  sudo=""; [ "$(id -u)" = 0 ] || sudo=sudo
  $sudo apt-get update
  DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y mono-devel xvfb xauth
fi
xvfb-run -a dotnet test Lotas.slnx
