/*
 * Holds, in memory, the bank transaction lines for one source document, identified by a source
 * type and key, in a DataTable whose columns are the ones BankTransCommandSQL.Add compares and
 * writes. Callers build it, call Add once per line, then pass it to a BankTransCommand, which
 * reads SourceType, SourceKey and BankTransTable through the internal properties.
 */
using System;

using System.Data;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.GL
{
    public class BankTrans
    {
        private DBSetting myDBSetting;
        private string mySourceType;
        private long mySourceKey;
        private DataTable myBankTransTable;
        private DecimalSetting myDecimalSetting;

        internal string SourceType
        {
            get { return mySourceType; }
        }

        internal long SourceKey
        {
            get { return mySourceKey; }
        }

        internal DataTable BankTransTable
        {
            get { return myBankTransTable; }
        }

        public int Count
        {
            get { return myBankTransTable.Rows.Count; }
        }

        public BankTrans(DBSetting dbSetting, string sourceType, long sourceKey)
        {
            myDBSetting = dbSetting;
            mySourceType = sourceType;
            mySourceKey = sourceKey;
            // Rounding rules are taken from the same DBSetting the command later writes through.
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);

            myBankTransTable = new DataTable();
            myBankTransTable.Columns.Add("DtlKey", Type.GetType("System.Int64"));
            myBankTransTable.Columns.Add("DocNo", Type.GetType("System.String"));
            myBankTransTable.Columns.Add("DocDate", Type.GetType("System.DateTime"));
            myBankTransTable.Columns.Add("AccNo", Type.GetType("System.String"));
            myBankTransTable.Columns.Add("ChequeNo", Type.GetType("System.String"));
            myBankTransTable.Columns.Add("FloatDay", Type.GetType("System.Int16"));
            myBankTransTable.Columns.Add("Description", Type.GetType("System.String"));
            myBankTransTable.Columns.Add("PaymentAmt", Type.GetType("System.Decimal"));
            // DtlKey is the primary key, so adding a second line with the same key throws, and
            // BankTransCommandSQL.Add relies on it for Rows.Find.
            myBankTransTable.PrimaryKey = new DataColumn[] { myBankTransTable.Columns["DtlKey"] };
        }

        public void Add(long dtlKey, string docNo, DateTime docDate, string accNo, string chequeNo, short floatDay, string description, decimal paymentAmt)
        {
            DataRow row = myBankTransTable.NewRow();
            row["DtlKey"] = dtlKey;
            row["DocNo"] = docNo;
            // Only the date part is kept, so 14:30 on a day is stored as midnight of that day and
            // the time never reaches the stored record.
            row["DocDate"] = docDate.Date;
            row["AccNo"] = accNo;
            row["ChequeNo"] = chequeNo;
            row["FloatDay"] = floatDay;
            row["Description"] = description;
            // Amounts are rounded with the database currency setting before storage, so the exact
            // amount comparisons made later see the rounded value.
            row["PaymentAmt"] = myDecimalSetting.RoundCurrency(paymentAmt);
            myBankTransTable.Rows.Add(row);
        }
    }
}
