#!/bin/bash
# Builds the program, the ObjectListView stand-in and the tests, then runs every test under Mono.
# A window needs an X display: DISPLAY must point at one (Xvfb on a machine without a screen).
# The tests run with a fresh HOME, so they never touch the user's settings.
set -e
cd "$(dirname "$0")/.."
dotnet build ConversationEditor.slnx -nologo -v quiet
PACKAGES="$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')"
HOME="$(mktemp -d)" mono "$PACKAGES/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/bin/Debug/net48/Tests.dll -noappdomain
