#!/bin/bash
# Stand-in for the installation of the host programs of the add-ins (Outlook 2007, Lotus Notes, the
# scanning suite's add-in files, the Windows shell's context-menu keys), laid down by run.sh for
# DrarovioScanAppAdmin: the registry values that the add-in classes read and empty placeholder files
# (Outlook.exe, nlnotes.exe, the add-in DLLs) plus a plain notes.ini, so that enabling and disabling
# change the run's registry and notes.ini for real.
# Usage: install-hosts.sh HOSTS_DIR REGISTRY_DIR   (REGISTRY_DIR is Mono's MONO_REGISTRY_PATH)
set -e
hosts=$1
registry=$2

# key ROOT 'Key\Path' [NAME VALUE]...: a key of Mono's file registry (one folder a key, names in
# lower case, the values in values.xml); an empty NAME is the default value.
key() {
	local dir
	dir="$registry/$1/$(echo "$2" | tr '\\' '/' | tr '[:upper:]' '[:lower:]')"
	shift 2
	mkdir -p "$dir"
	[ $# -gt 0 ] || return 0
	# A key that another stand-in laid down first keeps its values.
	[ -f "$dir/values.xml" ] || printf '<values>\n</values>\n' > "$dir/values.xml"
	while [ $# -gt 0 ]; do
		grep -q "name=\"$1\"" "$dir/values.xml" || sed -i "s#</values>#<value name=\"$1\" type=\"string\">$2</value>\n&#" "$dir/values.xml"
		shift 2
	done
}

mkdir -p "$hosts/Office12" "$hosts/Notes" "$hosts/Condor/Bin"
touch "$hosts/Office12/Outlook.exe" "$hosts/Notes/nlnotes.exe" \
	"$hosts/Condor/Bin/DRAROVIO.Outlook.AddIn.dll" "$hosts/Condor/Bin/DRAROVIO.Lotus.AddIn.dll"
printf '[Notes]\nKitType=1\nDirectory=%s\n' "$hosts/Notes/Data" > "$hosts/Notes/notes.ini"

clsid='{0B7C3E52-8A41-4F6D-9E27-5C1D8B3F6A90}'
key LocalMachine 'Software\Microsoft\Office\12.0\Outlook\InstallRoot' Path "$hosts/Office12"
key LocalMachine 'Software\Classes\DRAROVIOOutlook.AddIn\CLSID' '' "$clsid"
key LocalMachine "Software\\Classes\\CLSID\\$clsid\\InprocServer32" '' "$hosts/Condor/Bin/DRAROVIO.Outlook.AddIn.dll"
key LocalMachine 'Software\Lotus\Notes' Path "$hosts/Notes"
key LocalMachine 'SOFTWARE\Galtarix\Condor' Path "$hosts/Condor"
key LocalMachine 'Software\Microsoft\Windows\CurrentVersion\Shell Extensions\Approved'
key ClassesRoot 'Folder\ShellEx\ContextMenuHandlers'
key ClassesRoot 'Directory\Background\ShellEx\ContextMenuHandlers'
