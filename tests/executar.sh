#!/bin/bash
# README's test command: builds the solution and runs the xunit tests under Mono and Xvfb.
# Needs PostgreSQL running on this machine, and Debian's python3-aiosmtpd and python3-pyftpdlib
# (see .ci/run).
set -e
cd "$(dirname "$0")/.."
dotnet build CYVIREN.sln -nologo -v q
export MONO_IOMAP=all
# The queues (stubs/System.Messaging) in a folder of the run's own.
export MSMQ_PASTA=$(mktemp -d)
# Event log in a folder of its own, with the program's source registered beforehand, as its
# installer does on Windows: under Mono two starts that register it at once collide.
eventos=$(mktemp -d)
mkdir -p "$eventos/Application/CYVIREN Assistente"
export MONO_EVENTLOG_TYPE="local:$eventos"
pacotes=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
# The SQL Server stand-in over the PostgreSQL of this machine (see README), for the data tests.
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll > "$(mktemp --suffix=-sqlserver.log)" 2>&1 &
sqlserver=$!
# The SMTP server the e-mails go to (App.config: EnderecoSmtpEmailSuporte, PortaSmtpEmailSuporte),
# keeping each message in the maildir the tests read (CORREIO).
export CORREIO="$(mktemp -d)/correio"
/usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:8025 -c aiosmtpd.handlers.Mailbox "$CORREIO" &
smtp=$!
# The FTP server the deploy's packages come from (python3-pyftpdlib); the tests put files in
# FTP_RAIZ. The cloud stand-in's folder (stubs/SharpBox), a registry of the run's own and the
# msiexec stand-in on the PATH.
export FTP_RAIZ="$(mktemp -d)"
/usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p 2121 -d "$FTP_RAIZ" > /dev/null 2>&1 &
ftp=$!
export SHARPBOX_PASTA="$(mktemp -d)"
export MONO_REGISTRY_PATH="$(mktemp -d)"
export PATH="$PWD/stubs/msiexec:$PATH"
# For the service (see README): Windows' queue service process and the internet address page.
stubs/System.Messaging/mqsvc &
mqsvc=$!
/usr/bin/python3 stubs/IPWAN/ipwan.py 8090 &
ipwan=$!
trap 'kill $sqlserver $smtp $ftp $mqsvc $ipwan 2>/dev/null' EXIT
for porta in 14330 8025 2121 8090; do for _ in $(seq 1 100); do (exec 3<>/dev/tcp/127.0.0.1/$porta) 2>/dev/null && break; sleep 0.2; done; done
resultado=$(mktemp --suffix=.xml)
status=0
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$pacotes/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  tests/CYVIREN.Testes/bin/Debug/net48/CYVIREN.Testes.dll -parallel none -noshadow -xml "$resultado" || status=$?
python3 - "$resultado" <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find('assembly')
print(f"{a.get('passed')} passed, {a.get('failed')} failed, {a.get('skipped')} skipped")
PY
exit $status
