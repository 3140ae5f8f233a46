#!/bin/bash
# Starts the plug-in under Mono. The runtime is run under the program's own name, because Mono
# names another process by its executable (/proc/PID/exe): so the plug-in's single-instance check
# (Process.GetProcessesByName) sees a running plug-in as on Windows.
pasta="$(dirname "$(readlink -f "$0")")/bin/Debug/net48"
cp -u "$(readlink -f "$(command -v mono)")" "$pasta/CYVIREN.Assistente.PlugIn"
exec "$pasta/CYVIREN.Assistente.PlugIn" "$pasta/CYVIREN.Assistente.PlugIn.exe" "$@"
