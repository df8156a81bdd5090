#!/usr/bin/env bash
# Stand-in for an installed game, not the game: runs the built program under Mono against
# stubs/game (the install folder, its data\ holding sample plugins) and stubs/appdata
# (skyrim/plugins.txt). It writes the registry value "Installed Path" that Form1 reads into
# stubs/registry, with the game folder's absolute path ending in '/'.
set -e
here=$(cd "$(dirname "$0")" && pwd)
key="$here/registry/LocalMachine/software/bethesda softworks/skyrim"
mkdir -p "$key"
cat > "$key/values.xml" <<XML
<values>
<value name="Installed Path"
type="string">$here/game/</value>
</values>
XML
export MONO_IOMAP=all MONO_REGISTRY_PATH="$here/registry" XDG_DATA_HOME="$here/appdata"
exec mono "$here/../src/bin/Debug/net48/skyrim自动获取装备代码.exe" "$@"
