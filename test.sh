#!/bin/bash
# Installs what the tests need (Debian's packages, where missing), builds the library, its tests
# and the example, then runs the tests under Mono and Xvfb. Exits non-zero when a test fails.
set -e
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! /usr/bin/python3 -c 'import aiosmtpd' 2>/dev/null; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete xvfb xauth python3-aiosmtpd openssl
fi
dotnet build tests -c Release
dotnet build example -c Release
timeout 900 xvfb-run -a mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/bin/Release/net48/SoltaLix.Utilities.Tests.dll
