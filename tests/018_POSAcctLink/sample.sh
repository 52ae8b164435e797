#!/bin/bash
# Makes the POS account link's sample in folder $1: the POS database POS.FDB (sample.sql) on the
# Firebird 3 server of this machine, and POSAcctLink.ini naming it, with the account book's default
# login pointing at this machine. The 018 tests make theirs with it; the README starts the link with it.
set -e
DIR=$(realpath -m "${1:?usage: sample.sh FOLDER}")
HERE=$(dirname "$(realpath "$0")")
bash "$HERE/../002_PayrollMigration/firebird.sh"
mkdir -p "$DIR"
# The server (user firebird) writes the database file into the folder.
chmod a+rwx "$DIR"
rm -f "$DIR/POS.FDB"
{ echo "CREATE DATABASE 'localhost:$DIR/POS.FDB' USER 'SYSDBA' PASSWORD 'masterkey';"; cat "$HERE/sample.sql"; } \
	| isql-fb -q -b -user SYSDBA -password masterkey
cat > "$DIR/POSAcctLink.ini" <<EOF
[POS]
DB_STK=$DIR/POS.FDB
DB_APP=$DIR/POS.FDB
DB_SYS=$DIR/POS.FDB
DB_AR=$DIR/POS.FDB

[GENERAL]
ACCT_TYPE=TELRONEX
GST_DATE=2015/04/01
EXPORT_METHOD_POS=1
EXPORT_METHOD_INVENTORY=1
EXPORT_ITEM=0
DEFAULT_DB_USE=1
TAXCODE_TAX1=S

[TELRONEX]
DEFAULT_DB_SERVER=localhost
DEFAULT_DB_DBNAME=POSACCT
DEFAULT_DB_USER=ADMIN
DEFAULT_DB_PASSWORD=
DEFAULT_DEBTOR_ACCT_POS=300-C001
DEFAULT_DEBTOR_ACCT_POSDesc=CASH SALES
DEFAULT_DEBTOR_CONTROLACCT=300-0000
DEFAULT_CREDITOR_CONTROLACCT=400-0000
DEFAULT_SALES_CASH=500-0000
DEFAULT_SALES_CREDIT=500-1000
DEFAULT_SALES_CN=510-0000
DEFAULT_PURCHASE=610-0000
DEFAULT_PURCHASE_RETURN=611-0000
DEFAULT_PAYMENT=CASH
PAYMENT_CASH=CASH
TAX_S_S=SR
TAX_P=TX
TAX_PR=TX
EOF
echo "sample: $DIR/POS.FDB and $DIR/POSAcctLink.ini"
