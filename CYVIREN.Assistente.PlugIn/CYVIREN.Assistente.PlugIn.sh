#!/bin/bash
# Starts the plug-in under Mono. The runtime is run under the program's own name, because Mono
# names another process by its executable (/proc/PID/exe): so the plug-in's single-instance check
# (Process.GetProcessesByName) sees a running plug-in as on Windows.
pasta="$(dirname "$(readlink -f "$0")")/bin/Debug/net48"
cp -u "$(readlink -f "$(command -v mono)")" "$pasta/CYVIREN.Assistente.PlugIn"
# Drive C: is the folder "C:" of the working directory: Mono opens a file C:\Repositorio\x as
# C:/Repositorio/x there, but takes a folder name such as C:\Repositorio literally, so the folders
# the code writes files into must already exist. A file under the lower-case c:\Repositorio (a
# scheduled action's output) lands in C:/Repositorio only when c:/Repositorio exists too. The
# plug-in runs in its own folder.
cd "$pasta"
mkdir -p "C:/Repositorio" "c:/Repositorio"
exec "$pasta/CYVIREN.Assistente.PlugIn" "$pasta/CYVIREN.Assistente.PlugIn.exe" "$@"
