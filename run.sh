#!/bin/bash
# Starts a program of the suite from bin/ under Mono: ./run.sh NAME [args]
# The run keeps its registry and install data in run/ (RUN_DIR), apart from the user's.
here=$(cd "$(dirname "$0")" && pwd)
name=$1
shift
if [ ! -f "$here/bin/$name.exe" ]; then
	echo "usage: ./run.sh NAME [args]   (bin/$name.exe not found: run ./build.sh first)" >&2
	exit 2
fi
export RUN_DIR=${RUN_DIR:-$here/run}
export MONO_IOMAP=all
export MONO_REGISTRY_PATH=$RUN_DIR/registry
mkdir -p "$MONO_REGISTRY_PATH"

case "$name" in
DrarovioScanAppAdmin)
	# The host programs that the add-ins go into (a stand-in installation), laid down the first time.
	[ -d "$RUN_DIR/hosts" ] || "$here/stubs/AddInHosts/install-hosts.sh" "$RUN_DIR/hosts" "$MONO_REGISTRY_PATH"
	;;
esac

cmd=(mono "$here/bin/$name.exe" "$@")
if [ -z "$DISPLAY" ]; then
	cmd=(xvfb-run -a "${cmd[@]}")
fi
"${cmd[@]}"
exit $?
