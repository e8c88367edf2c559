#!/usr/bin/env bash
# Installs what this machine needs to build, test and run the program (Debian):
# Mono and libgdiplus for WinForms, Xvfb for windows, the fonts the PDF reports load,
# a local SMTP receiver for the mail tests, and poppler-utils (pdftotext, pdfinfo) with which the
# report tests read the PDF reports.
set -euo pipefail
pkgs="mono-complete libgdiplus xvfb fonts-liberation fonts-droid-fallback fonts-arphic-gbsn00lp python3-aiosmtpd gettext poppler-utils"
missing=""
for p in $pkgs; do dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"; done
if [ -n "$missing" ]; then
  apt-get update -q
  DEBIAN_FRONTEND=noninteractive apt-get install -y -q $missing
fi
# The PDF code loads the Windows fonts arialbd.ttf (system fonts folder: ~/.fonts on Mono)
# and simhei.ttf (Resource/Fonts/, then the system folder).
mkdir -p "$HOME/.fonts"
ln -sf /usr/share/fonts/truetype/liberation/LiberationSans-Bold.ttf "$HOME/.fonts/arialbd.ttf"
ln -sf /usr/share/fonts/truetype/arphic-gbsn00lp/gbsn00lp.ttf "$HOME/.fonts/simhei.ttf"
