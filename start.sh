#!/usr/bin/env bash
# Starts the app on the text-mode phone: it reads commands from standard input, one a line, and
# prints the screen after each; the end of the input closes the app. The phone keeps its isolated
# storage (isostore:/ToDo.sdf) and its list of reminders in the folder ./phone. An argument names
# the page to start on: /Testing.xaml is the only one taken beside the main page.
set -e
here="$(cd "$(dirname "$0")" && pwd)"
bash "$here/build.sh" stubs/PhoneHost/PhoneHost.csproj
mkdir -p "$here/phone"
cd "$here/phone"
exec mono "$here/stubs/PhoneHost/bin/Debug/net48/PhoneHost.exe" "$@"
