#!/bin/bash
# Installs (if missing) and starts the Firebird 3 server the payroll migration tests read from.
# SYSDBA's password is "masterkey" (the tests connect with it); set non-interactively.
set -e
if ! dpkg -s firebird3.0-server >/dev/null 2>&1; then
	echo "firebird3.0-server shared/firebird/enabled boolean true" | debconf-set-selections
	echo "firebird3.0-server shared/firebird/sysdba_password/first_install password masterkey" | debconf-set-selections
	apt-get update
	DEBIAN_FRONTEND=noninteractive apt-get install -y firebird3.0-server
fi
# Keep the password the tests use, whatever the package chose.
PW=/etc/firebird/3.0/SYSDBA.password
if ! grep -q '^ISC_PASSWORD="\?masterkey' "$PW" 2>/dev/null; then
	/usr/sbin/fbguard -daemon -forever 2>/dev/null || true
	sleep 2
	echo "alter user SYSDBA password 'masterkey';" | isql-fb -user SYSDBA employee 2>/dev/null || \
		echo "create or alter user SYSDBA password 'masterkey';" | isql-fb -user SYSDBA security.db 2>/dev/null || true
	printf 'ISC_USER=SYSDBA\nISC_PASSWORD="masterkey"\n' > "$PW"
fi
# Start the server unless it already listens on 3050.
if ! (exec 3<>/dev/tcp/127.0.0.1/3050) 2>/dev/null; then
	service firebird3.0 start 2>/dev/null || /usr/sbin/fbguard -daemon -forever
	for i in $(seq 1 20); do (exec 3<>/dev/tcp/127.0.0.1/3050) 2>/dev/null && break; sleep 0.5; done
fi
