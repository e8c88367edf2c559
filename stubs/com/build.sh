#!/bin/sh
# Builds the stand-in for the WCH driver CH341PT.DLL: libCH341PT.so into the given folder.
# Usage: stubs/com/build.sh OUTDIR   (the program's build passes its output folder)
set -e
out="${1:?usage: build.sh OUTDIR}"
here="$(cd "$(dirname "$0")" && pwd)"
mkdir -p "$out"
${CC:-gcc} -shared -fPIC -O2 -Wall -o "$out/libCH341PT.so" "$here/CH341PT.c"
