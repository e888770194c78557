#!/usr/bin/env bash
# STAND-IN for the card printer: a CUPS printer named CardPrinter that writes each job as a PDF file
# (Debian's cups-pdf); each job lands in ~/PDF of the user who printed it, /root/PDF for root.
# Installs CUPS and cups-pdf if missing, starts cupsd if it is not running and makes the printer the default.
set -euo pipefail

missing=""
for package in cups cups-client cups-bsd printer-driver-cups-pdf; do
    dpkg -s "$package" > /dev/null 2>&1 || missing="$missing $package"
done
if [ -n "$missing" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi

pgrep -x cupsd > /dev/null || cupsd
for i in $(seq 50); do
    lpstat -r > /dev/null 2>&1 && break
    sleep 0.2
done

lpadmin -p CardPrinter -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d CardPrinter
lpstat -d
