#!/usr/bin/env bash
# Installs what a fresh Debian machine lacks, builds the stand-ins in stubs/ and the solution.
#   ./build.sh           install and build
#   ./build.sh test      install, build and run the tests under Xvfb
set -euo pipefail
ROOT="$(cd "$(dirname "$0")" && pwd)"
cd "$ROOT"

missing=()
for pkg in mono-complete xvfb xauth openbox libgtk-3-0 gcc libx11-dev libxtst-dev fonts-wqy-zenhei; do
    dpkg -s "$pkg" >/dev/null 2>&1 || missing+=("$pkg")
done
if [ ${#missing[@]} -gt 0 ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${missing[@]}"
fi

mkdir -p stubs/bin
gcc -shared -fPIC -O2 -Wall -o stubs/bin/libuser32.so stubs/user32.c -lX11 -lXtst -lpthread
gcc -shared -fPIC -O2 -Wall -o stubs/bin/libwinInet.so stubs/wininet.c
dotnet build AutoTiny.slnx -nologo -v q

if [ "${1:-}" = "test" ]; then
    out="$ROOT/tests/AutoTiny.Tests/bin/Debug/net48"
    runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
    cd "$out"
    # OpenCV's window (GTK 3) and Windows Forms (GTK 2) cannot share a process: the tests of
    # trait Process=Gtk3 run in one of their own.
    for filter in "-trait Process=Gtk3" "-notrait Process=Gtk3"; do
        xvfb-run -a -s "-screen 0 1280x1024x24" env DESKTOP_SESSION=KDE MONO_IOMAP=all \
            PATH="$ROOT/stubs:$PATH" LD_LIBRARY_PATH="$ROOT/stubs/bin" \
            mono "$runner" AutoTiny.Tests.dll $filter -parallel none -noshadow -xml "results${filter%% *}.xml" || failed=1
    done
    grep -h '<assembly ' results-trait.xml results-notrait.xml | grep -o 'passed="[0-9]*" failed="[0-9]*"' |
        awk -F'"' '{ p += $2; f += $4 } END { print p " passed, " f " failed" }'
    exit ${failed:-0}
fi
