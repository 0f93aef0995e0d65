#!/usr/bin/env bash
# Builds the f6xImport.dll stand-in (f6ximport.c) into bin/libf6xImport.so, the name under which
# Mono finds the library the DllImport("f6xImport.dll") of 013's F6xImportAdapter gives; the
# build copies it from there beside Obsaro.F6.dll and the programs that use it.
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p bin
gcc -shared -fPIC -O2 -Wall -o bin/libf6xImport.so f6ximport.c
