#!/usr/bin/env bash
# Builds the device/vendor-DLL stand-ins (C, gcc) into a folder (default: stubs/Devices/out).
# Usage: bash stubs/Devices/build.sh [outdir]
set -eu
here="$(cd "$(dirname "$0")" && pwd)"
out="${1:-$here/out}"
mkdir -p "$out"
while read -r src lib; do
  gcc -shared -fPIC -O2 -Wall -o "$out/$lib" "$here/$src"
done <<'LIST'
kernel32_lpt.c libkernel32standin.so
zmprnsale.c libZMPrnSaleDLL.so
iccard.c libiccardstandin.so
winspool.c libwinspoolstandin.so
wxpayface.c libwxpayfacestandin.so
LIST
