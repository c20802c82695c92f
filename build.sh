#!/usr/bin/env bash
# Installs what is missing (Mono and its LINQ to SQL and SQLite libraries, from Debian's packages),
# then builds the given project (the text-mode phone by default) with the dotnet SDK.
# The build's own output goes to obj/build.log and is shown only when the build fails.
set -e
cd "$(dirname "$0")"
if [ ! -x /usr/bin/mono ] || [ ! -f /usr/lib/mono/4.5/Mono.Data.Sqlite.dll ] \
    || [ ! -d /usr/lib/mono/gac/System.Data.Linq ] || [ ! -f /usr/lib/mono/4.5/Facades/System.Runtime.dll ]; then
    sudo=""
    [ "$(id -u)" = 0 ] || sudo=sudo
    $sudo apt-get update -qq
    DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y -qq --no-install-recommends \
        mono-runtime mono-devel libmono-system-data-linq4.0-cil libmono-sqlite4.0-cil libsqlite3-0 > /dev/null
fi
mkdir -p obj
if ! dotnet build "${1:-stubs/PhoneHost/PhoneHost.csproj}" -nologo -v q > obj/build.log 2>&1; then
    cat obj/build.log >&2
    exit 1
fi
