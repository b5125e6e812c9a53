#!/bin/sh
# A product stand-in: it leaves a mark that it ran.
echo "main $*" >> "${TMPDIR:-/tmp}/torviren-installed.log"
