#!/bin/bash
# The plug-in as its installer puts it in ProgramFilesx86()\CYVIREN Brasil\CYVIREN Assistente\
# (exemplo/ links this file there as CYVIREN.Assistente.PlugIn.exe), where the service's watchdog
# starts it (ProcessStarter). On Windows the watchdog starts it in the logged-on user's session, not
# as the service's child; here it is started apart from the service too (setsid, in the
# background): Mono names a process it started itself by its full path, so the service would not
# find its own child by name (Process.GetProcessesByName).
setsid "$(dirname "$(readlink -f "$0")")/CYVIREN.Assistente.PlugIn.sh" "$@" > /dev/null 2>&1 < /dev/null &
