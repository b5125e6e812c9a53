#!/bin/sh
# A product stand-in: it leaves a mark that it ran.
echo "offer-b $*" >> "${TMPDIR:-/tmp}/torviren-installed.log"
