#!/bin/sh
# Builds the stand-ins of the printer's native DLLs (stubs/native/*.c) with gcc into shared objects
# under stubs/native/bin: libstubcore.so (the state they share) and one libstub_<Dll>.so per DLL.
# Pelvilia.dll.config (the dllmap) maps each DLL name of the DllImports to its .so.
# Pelvilia.csproj runs this before each build (with --no-copy) and copies the .so files and the
# .config to its output, from where they reach the tests' and the programs' outputs.
# Run by hand, it also copies them beside Pelvilia.dll in the output folder, if it exists.
set -e
here=$(cd "$(dirname "$0")" && pwd)
root=$(cd "$here/../.." && pwd)
out="$here/bin"
mkdir -p "$out"
CC=${CC:-gcc}
CFLAGS="-O1 -fPIC -shared -Wall -Wno-unused-variable -Wno-unused-parameter -Wno-unused-function"

(
  # one build at a time (the library and the tests may build at once)
  flock 9
  if [ ! -f "$out/libstubcore.so" ] || [ "$here/stubcore.c" -nt "$out/libstubcore.so" ] || [ "$here/stub.h" -nt "$out/libstubcore.so" ]; then
    $CC $CFLAGS -o "$out/libstubcore.so.tmp" "$here/stubcore.c" -lpthread
    mv "$out/libstubcore.so.tmp" "$out/libstubcore.so"
  fi
  for src in "$here"/*.c; do
    name=$(basename "$src" .c)
    [ "$name" = stubcore ] && continue
    so="$out/libstub_$name.so"
    if [ ! -f "$so" ] || [ "$src" -nt "$so" ] || [ "$here/stub.h" -nt "$so" ]; then
      $CC $CFLAGS -o "$so.tmp" "$src" -L"$out" -lstubcore -Wl,-rpath,'$ORIGIN' -lpthread
      mv "$so.tmp" "$so"
    fi
  done
) 9>"$out/.build.lock"

[ "$1" = "--no-copy" ] && exit 0

if [ -d "$root/bin/Debug" ]; then
  cp "$out"/*.so "$here/Pelvilia.dll.config" "$root/bin/Debug/"
fi
