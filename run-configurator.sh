#!/bin/bash
# Starts the configurator stand-in with both add-ins. It shares run/ with run-agent.sh: the queues,
# and the services it registers (run/services); DISM's feature states are kept in run/features.txt.
set -e
cd "$(dirname "$0")"
mkdir -p run
export MONO_IOMAP=all windir="$PWD/windir" CONFIGURATOR_INSTALL_PATH="$PWD/install" MSMQ_STUB_ROOT="$PWD/run/msmq" \
    SERVICES_STUB_ROOT="$PWD/run/services" DISM_STUB_STATE="$PWD/run/features.txt" MONO_EVENTLOG_TYPE="local:$PWD/run/eventlog"
exec mono stubs/ConfiguratorHost/bin/Debug/net48/ConfiguratorHost.exe \
    MeltaTor.AddIns.SmsServiceAddin/bin/Debug/net48/MeltaTor.AddIns.SmsServiceAddin.dll \
    MeltaTor.AddIns.SmsToolAddin/bin/Debug/net48/MeltaTor.AddIns.SmsToolAddin.dll "$@"
