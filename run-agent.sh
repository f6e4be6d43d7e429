#!/bin/bash
# Starts the SMS gateway stand-in on 127.0.0.1:8925 and the agent, from the install folder, under
# mono-service. Queues, accounts, delivered texts and the event log are kept under run/.
set -e
cd "$(dirname "$0")"
mkdir -p run
export MONO_IOMAP=all MSMQ_STUB_ROOT="$PWD/run/msmq" MONO_EVENTLOG_TYPE="local:$PWD/run/eventlog"
AGENT="$PWD/install/CLRAgents/SMS Integration Agent"
[ -f run/accounts.txt ] || echo "alice:secret" > run/accounts.txt
mono stubs/SmsGateway/bin/Debug/net48/SmsGateway.exe http://127.0.0.1:8925/bin/ run/accounts.txt run/delivered.txt > run/gateway.log 2>&1 &
echo $! > run/gateway.pid
echo '<appSettings><add key="SmsGatewayUrl" value="http://127.0.0.1:8925/bin/" /></appSettings>' > "$AGENT/SmsIntegrationService.local.config"
# mono-service.exe itself, as the mono-service script cannot pass a path with spaces
mono /usr/lib/mono/4.5/mono-service.exe -l:"$PWD/run/agent.lock" -d:"$AGENT" "$AGENT/SmsIntegrationService.exe" < /dev/null > /dev/null 2>&1 &
echo "agent started: process $(sleep 1; cat run/agent.lock); gateway stand-in: process $(cat run/gateway.pid)"
