#!/bin/sh
# Stand-in for a printer: CUPS with a PDF printer (Debian's cups and printer-driver-cups-pdf).
# Starts cupsd when CUPS is not running, and adds the printer "PDF" as the default one.
if ! lpstat -r | grep -q "is running"; then
    cupsd
    i=0
    while ! lpstat -r | grep -q "is running"; do
        i=$((i + 1)); [ "$i" -le 30 ] || exit 1
        sleep 1
    done
fi
lpstat -p PDF >/dev/null 2>&1 ||
    lpadmin -p PDF -v cups-pdf:/ -E -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d PDF
