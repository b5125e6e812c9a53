#!/bin/sh
# A product stand-in: it leaves a mark that it ran.
sleep 3
echo "main $*" >> "${TMPDIR:-/tmp}/torviren-installed.log"
