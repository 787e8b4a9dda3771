#!/bin/bash
# Builds the suite: ./build.sh installs what is missing, builds the native stand-ins and the solution.
# ./build.sh test also runs the tests and prints "N passed, N failed".
set -e
cd "$(dirname "$0")"

need=""
for p in mono-devel libmono-system-windows-forms4.0-cil libmono-system-web-services4.0-cil xvfb xauth imagemagick gcc make; do
	dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
	sudo=""
	[ "$(id -u)" = 0 ] || sudo=sudo
	$sudo apt-get update
	DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y $need
fi

if [ -f stubs/native/Makefile ]; then
	make -C stubs/native
fi
dotnet build Drarovio.sln

if [ "$1" = test ]; then
	dotnet build tests/Tests.csproj
	packages=$(dotnet nuget locals global-packages -l | sed 's/^[^:]*: *//')
	runner="${packages%/}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
	# The tests run with a home, registry and run folder of their own.
	scratch=$(mktemp -d)
	set +e
	HOME="$scratch" RUN_DIR="$scratch/run" MONO_IOMAP=all MONO_REGISTRY_PATH="$scratch/registry" \
		xvfb-run -a mono "$runner" bin/Tests.dll -noshadow -parallel none 2>&1 | tee "$scratch/result.txt"
	set -e
	summary=$(grep -E "Total: [0-9]+" "$scratch/result.txt" | tail -1)
	rm -rf "$scratch"
	total=$(echo "$summary" | sed -E 's/.*Total: ([0-9]+).*/\1/')
	failed=$(echo "$summary" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
	errors=$(echo "$summary" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
	skipped=$(echo "$summary" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
	if [ -z "$summary" ]; then
		echo "0 passed, 0 failed"
		exit 1
	fi
	failed=$((failed + errors))
	echo "$((total - failed - skipped)) passed, $failed failed"
	[ "$failed" = 0 ] && [ "$total" -gt 0 ]
fi
