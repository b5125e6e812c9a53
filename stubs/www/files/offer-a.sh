#!/bin/sh
# A product stand-in: it leaves a mark that it ran.
echo "offer-a $*" >> "${TMPDIR:-/tmp}/torviren-installed.log"
