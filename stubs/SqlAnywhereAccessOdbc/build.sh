#!/usr/bin/env bash
# Builds the SQL Anywhere 12 / Access ODBC driver stand-in into bin/: the library, linked to the
# SQLite ODBC driver it hands on to, and bin/odbcinst.ini (the machine's drivers and the stand-in
# under both names) with an empty bin/odbc.ini. Use it with ODBCSYSINI=<this folder>/bin.
set -euo pipefail
cd "$(dirname "$0")"
# The SQLite ODBC driver as unixODBC has it registered, else where its package puts it.
lib=$(odbcinst -q -d -n SQLite3 2>/dev/null | sed -n 's/^Driver=//p' | head -n 1 || true)
if [ "${lib#/}" = "$lib" ]; then
  for dir in "/usr/lib/$(gcc -print-multiarch)/odbc" /usr/lib/odbc /usr/lib64; do
    if [ -e "$dir/${lib:-libsqlite3odbc.so}" ]; then lib="$dir/${lib:-libsqlite3odbc.so}"; break; fi
  done
fi
[ -e "$lib" ] || { echo "build.sh: the SQLite ODBC driver (libsqliteodbc) is not installed" >&2; exit 1; }
lib=$(readlink -f "$lib")
mkdir -p bin
gcc -shared -fPIC -O2 -Wall -o bin/libsqlanyaccessodbc.so legacyodbc.c -DSQLITE_ODBC_LIB="\"$lib\"" \
  -Wl,--no-as-needed "$lib" -Wl,-rpath,"$(dirname "$lib")" -ldl
drivers=$(odbcinst -j | sed -n 's/^DRIVERS\.*: //p')
{ [ -f "$drivers" ] && cat "$drivers" && echo; sed -e "/^;/d" -e "s|@LIB@|$PWD/bin/libsqlanyaccessodbc.so|" odbcinst.ini.in; } > bin/odbcinst.ini
: > bin/odbc.ini
