#!/usr/bin/env bash
# Starts the device stand-in for the display board (stubs/xc4_standin.py; not the device itself).
# Builds stubs/libptyioctl.so first if missing (needs gcc). The first line on stdout is the tty link,
# e.g. /dev/ttyACM0. Needs root (for the /dev link). Stops on SIGTERM/SIGINT or after --timeout s.
#   stubs/run-standin.sh [--v1] [--gateway] [--dev-id N] [--tty N] [--transcript FILE] [--timeout S] [-v]
# The program is then run as: LD_PRELOAD=$PWD/stubs/libptyioctl.so MONO_IOMAP=all mono ...exe
set -euo pipefail
dir="$(cd "$(dirname "$0")" && pwd)"
[ -e "$dir/libptyioctl.so" ] || gcc -shared -fPIC -o "$dir/libptyioctl.so" "$dir/ptyioctl.c" -ldl
exec python3 -u "$dir/xc4_standin.py" "$@"
