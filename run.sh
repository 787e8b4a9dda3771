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
# The licence API stand-in answers this install folder; the browser and help viewer stand-ins are on PATH.
export DRAROVIO_INSTALL_DIR=$here
export PATH=$here/stubs/path:$PATH
export MONO_HELP_VIEWER=$here/stubs/path/hh.exe

# start_server PROGRAM PORT: starts a stand-in server on 127.0.0.1 unless the port is served already,
# and stops it when the run ends.
start_server() {
	(exec 3<>"/dev/tcp/127.0.0.1/$2") 2>/dev/null && return
	mono "$here/bin/$1.exe" "$2" >> "$RUN_DIR/$1.log" 2>&1 &
	server_pids="$server_pids $!"
	trap 'kill $server_pids 2>/dev/null' EXIT
	for i in 1 2 3 4 5 6 7 8 9 10; do
		(exec 3<>"/dev/tcp/127.0.0.1/$2") 2>/dev/null && return
		sleep 0.5
	done
}

# The installed version in the registry, seeded the first time, that the update manager reads: it runs
# on its own, from Activate /install and from VRSUI.
case "$name" in
Activate|VRSUIHost|DRAROVIOUpdateManager)
	key=$MONO_REGISTRY_PATH/LocalMachine/software/galtarix/condor
	[ -f "$key/values.xml" ] || { mkdir -p "$key"; printf '<values>\n</values>\n' > "$key/values.xml"; }
	grep -q 'name="Version"' "$key/values.xml" || sed -i 's#</values>#<value name="Version" type="string">V4.20_B001</value>\n&#' "$key/values.xml"
	;;
esac

case "$name" in
Activate|Deactivate|Register|Buy)
	# The licence programs reach the activation web service stand-in through a setting in their .config.
	start_server ActivationServer 18081
	config="$here/bin/$name.exe.config"
	[ -f "$config" ] || printf '<configuration>\n</configuration>\n' > "$config"
	grep -q 'galtarix.activation.ActServer' "$config" || sed -i 's#<configuration>#&\n  <appSettings>\n    <add key="KAdminView.com.galtarix.activation.ActServer" value="http://127.0.0.1:18081/ActivationServer/ActSever.asmx" />\n  </appSettings>#' "$config"
	;;
DrarovioScanApp)
	# Without /O the document goes to the relative folder C:\drarovio.scanapp.output. Mono's directory
	# calls keep the backslash of a relative path in the name where its file streams take it for a
	# folder; an absolute path they all read alike, so the run names that folder of the current folder.
	printf '%s\n' "$@" | grep -q '^[-/][Oo]' || set -- "$@" /O "$(pwd | tr / '\\')\\C:\\drarovio.scanapp.output"
	;;
DrarovioScanAppAdmin)
	# The host programs that the add-ins go into (a stand-in installation), laid down the first time.
	[ -d "$RUN_DIR/hosts" ] || "$here/stubs/AddInHosts/install-hosts.sh" "$RUN_DIR/hosts" "$MONO_REGISTRY_PATH"
	;;
ScannerConfigUtil)
	# The ScannerConfig stand-in's scanner list, seeded the first time; edit run/scannerlist.txt to change it.
	[ -f "$RUN_DIR/scannerlist.txt" ] || cp "$here/stubs/scannerlist.txt" "$RUN_DIR/"
	;;
DRAROVIOUpdateManager)
	# The update web service stand-in; the first time, a blank placeholder of the scanning engine's
	# bin/IPL310.dll (that Install checks). The manager's settings file (in Mono's common application
	# data folder) points it at the stand-in.
	start_server UpdateServer 18082
	[ -f "$here/bin/IPL310.dll" ] || : > "$here/bin/IPL310.dll"
	cfg=/usr/share/Galtarix/DRAROVIOUpdateManager/DRAROVIOUpdateManager.xml url=http://127.0.0.1:18082/drarovio/UpdateServer.asmx
	mkdir -p "${cfg%/*}"; [ -s "$cfg" ] || echo '<DRAROVIOUpdateManagerConfiguration />' > "$cfg"
	sed -i -e '/<UpdateServer>/,/<\/UpdateServer>/d' -e 's#<DRAROVIOUpdateManagerConfiguration */>#<DRAROVIOUpdateManagerConfiguration>\n</DRAROVIOUpdateManagerConfiguration>#' \
		-e "s#</DRAROVIOUpdateManagerConfiguration>#  <UpdateServer>\n    <Parameter Name=\"SecureUrl\" Value=\"$url\" />\n    <Parameter Name=\"Url\" Value=\"$url\" />\n  </UpdateServer>\n&#" "$cfg"
	;;
VRSUIHost)
	# VRSUI starts the update manager as <install>\bin\DRAROVIOUpdateManager.exe; Mono does not split
	# that path at the backslashes, so the update manager finds its assemblies through MONO_PATH.
	export MONO_PATH=$here/bin
	;;
esac

cmd=(mono "$here/bin/$name.exe" "$@")
if [ -z "$DISPLAY" ]; then
	cmd=(xvfb-run -a "${cmd[@]}")
fi
"${cmd[@]}"
exit $?
