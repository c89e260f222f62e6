#!/usr/bin/env bash
# Starts AutoUpdate with the stand-ins of stubs/: builds it, serves the vendor's catalog and
# packages (python3 -m http.server) and the SupportAssist service (stubs/service.py) on 127.0.0.1,
# records an installed SupportAssist, OME, DSET and Lasso in a registry of its own, puts the
# msiexec stand-in on PATH and runs the updater (under xvfb-run when there is no DISPLAY).
# Arguments go to stubs/service.py: --auto-update (no confirmation), --proxy URL.
set -euo pipefail
top=$(cd "$(dirname "$0")" && pwd)
run=${AUTOUPDATE_RUN:-/tmp/autoupdate-run}
www=$run/www/serviceability

dotnet build "$top/src" -nologo -v quiet -clp:ErrorsOnly
rm -rf "$run"
mkdir -p "$www" "$run/catalog" "$run/bin" "$run/logs"

# The vendor's installers and catalog.
mcs -out:"$www/SupportAssist.exe" "$top/stubs/Installer.cs"
cp "$www/SupportAssist.exe" "$www/Dset.exe"
echo "Lasso package stand-in: msiexec takes any file" > "$www/Lasso.msi"
md5() { md5sum "$www/$1" | cut -d' ' -f1; }
for file in ome.xml dset.xml lasso.xml; do
  sed -e "s|{BaseLocation}|http://127.0.0.1:18080/serviceability|" -e "s|{SupportAssist.exe}|$(md5 SupportAssist.exe)|" \
      -e "s|{Dset.exe}|$(md5 Dset.exe)|" -e "s|{Lasso.msi}|$(md5 Lasso.msi)|" "$top/stubs/catalog/$file" > "$run/catalog/$file"
done
tar -czf "$www/catalog.gz" -C "$run/catalog" ome.xml dset.xml lasso.xml

# Windows Installer, under the names that Mono looks for.
for name in '\msiexec.exe' msiexec.exe '\MSIExec.exe' MSIExec.exe; do
  install -m 755 "$top/stubs/msiexec" "$run/bin/$name"
done

# The installed product, in Mono's registry format.
values() {
  local key=$run/registry/LocalMachine/$1
  shift
  mkdir -p "$key"
  { echo '<values>'; while [ $# -gt 0 ]; do echo "<value name=\"$1\" type=\"string\">$2</value>"; shift 2; done; echo '</values>'; } \
    > "$key/values.xml"
}
uninstall=software/microsoft/windows/currentversion/uninstall
values software/torritix/supportassist Version 3.0.0.10 OMEVersion 9.3.0.0 DSETVersion 3.7.0.200 LassoVersion 1.5.0.100 \
  LogDir "$run/logs"
values "$uninstall/{dset-product-code}" DisplayName "Torritix System E-Support Tool"
values "$uninstall/{lasso-product-code}" DisplayName "Lasso"

python3 -m http.server 18080 --bind 127.0.0.1 --directory "$run/www" > "$run/download-server.log" 2>&1 &
servers=($!)
python3 "$top/stubs/service.py" "$@" &
servers+=($!)
trap 'kill "${servers[@]}" 2> /dev/null' EXIT
sleep 1

export MONO_REGISTRY_PATH=$run/registry PATH=$run/bin:$PATH
cd "$top/src/bin/Debug/net48"
start=$(date '+%Y-%m-%d %H:%M:%S')
if [ -n "${DISPLAY:-}" ]; then mono AutoUpdate.exe || true; else xvfb-run -a mono AutoUpdate.exe || true; fi

echo "SupportAssist service state after the run:"
python3 -c 'import urllib.request; print(urllib.request.urlopen("http://127.0.0.1:18089/").read().decode())'
echo "This run's part of the log copied into LogDir ($run/logs):"
awk -v start="$start" 'shown || (/^[0-9]/ && $1 " " $2 >= start) { shown = 1; print }' "$run/logs/AutoUpdate-log-file.txt"
