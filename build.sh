#!/usr/bin/env bash
# Installs what the project needs (Debian's Mono, fastcgi-mono-server4, nginx and chromium; the
# browser scripts and stylesheets and playwright-core from npm; NuGet packages), builds every part,
# then starts the site with ./start.sh and runs all tests against it. "./build.sh build" stops
# after the build.
set -euo pipefail
cd "$(dirname "$0")"

missing=""
for package in mono-complete mono-fastcgi-server4 nginx chromium; do
    dpkg -s "$package" >/dev/null 2>&1 || missing="$missing $package"
done
if [ -n "$missing" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi

npm ci --no-audit --no-fund
scripts=VALSATRA.LISWeb/Content/Styles/js
mkdir -p "$scripts"
cp node_modules/jquery/dist/jquery.min.js "$scripts/jquery-1.11.1.min.js"
cp node_modules/jquery-ui-dist/jquery-ui.js node_modules/magnific-popup/dist/jquery.magnific-popup.js stubs/move-top.js "$scripts/"
cp node_modules/jquery.easing/jquery.easing.js "$scripts/easing.js"
styles=VALSATRA.LISWeb/Content/Styles/css
mkdir -p "$styles/jquery-ui-1.11.4.custom"
cp node_modules/bootstrap/dist/css/bootstrap.css node_modules/magnific-popup/dist/magnific-popup.css "$styles/"
cp -r node_modules/jquery-ui-dist/jquery-ui.css node_modules/jquery-ui-dist/images "$styles/jquery-ui-1.11.4.custom/"

dotnet build VALSATRA.slnx

if [ "${1:-}" = "build" ]; then
    exit 0
fi

./start.sh
trap './start.sh stop' EXIT
dotnet test VALSATRA.slnx --no-build
node --test tests/browser/
