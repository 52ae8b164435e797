/*
 * Collects the tax lines of one source document, identified by source type and key, into an
 * in-memory DataTable with SourceDtlKey as its primary key. The Add overloads all end in the
 * widest one, which rounds amounts with the database's DecimalSetting and leaves empty strings as
 * DBNull. GetTaxTransAudit has TaxTransCommand fill the audit tables through the internal
 * properties, then works out the highest severity among the audit details.
 */
using System;
using System.Data;

namespace CYDETOR.TelroNex.Tax
{
    public class TaxTrans
    {
        string mySourceType;
        long mySourceKey;

        /// <summary>
        /// Built with its columns in the constructor. Only Add puts rows into it.
        /// </summary>
        DataTable myNewTaxTransTable;

        DataTable myTaxTransTable;
        /// <summary>
        /// Created empty. Its tables are set through the internal TaxTransAuditTable and
        /// TaxTransAuditDtlTable properties, and its severity by GetTaxTransAudit.
        /// </summary>
        TaxTransAudit myTaxTransAudit;

        CYDETOR.Data.DBSetting myDBSetting;
        CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

        #region Internal Property

        internal string SourceType { get { return mySourceType; } }
        internal long SourceKey { get { return mySourceKey; } }
        internal DataTable NewTaxTransTable { get { return myNewTaxTransTable; } }
        internal DataTable TaxTransTable
        {
            get { return myTaxTransTable; }
            set { myTaxTransTable = value; }
        }

        internal DataTable TaxTransAuditTable
        {
            get { return myTaxTransAudit.myTaxTransAuditTable; }
            
            set { myTaxTransAudit.myTaxTransAuditTable = value; }
        }

        internal DataTable TaxTransAuditDtlTable
        {
            get { return myTaxTransAudit.myTaxTransAuditDtlTable; }
            set { myTaxTransAudit.myTaxTransAuditDtlTable = value; }
        }

        #endregion
        #region property public
        /// <summary>
        /// Counts the lines added so far.
        /// </summary>
        public int Count { get { return myNewTaxTransTable.Rows.Count; } }
        #endregion  
        public  TaxTrans(CYDETOR.Data.DBSetting dbSetting, string sourceType, long sourceKey)
        {
            myDBSetting = dbSetting;
            // The DecimalSetting is obtained once per instance and used for all rounding in Add.
            myDecimalSetting = Settings.DecimalSetting.GetOrCreate(dbSetting);

            mySourceType = sourceType;
            mySourceKey = sourceKey;
            myNewTaxTransTable = new DataTable();            
            myNewTaxTransTable.Columns.Add("SourceType", typeof(string));
            myNewTaxTransTable.Columns.Add("SourceKey", typeof(Int64));
            myNewTaxTransTable.Columns.Add("TaxType", typeof(string));
            myNewTaxTransTable.Columns.Add("SupplyPurchase", typeof(string));
            myNewTaxTransTable.Columns.Add("DocNo", typeof(string));
            myNewTaxTransTable.Columns.Add("DocDate", typeof(DateTime));
            myNewTaxTransTable.Columns.Add("TaxDate", typeof(DateTime));
            myNewTaxTransTable.Columns.Add("ProjNo", typeof(string));
            myNewTaxTransTable.Columns.Add("DeptNo", typeof(string));
            myNewTaxTransTable.Columns.Add("TaxableAccNo", typeof(string));
            myNewTaxTransTable.Columns.Add("TaxableName", typeof(string));
            myNewTaxTransTable.Columns.Add("CurrencyCode", typeof(string));
            myNewTaxTransTable.Columns.Add("CurrencyRate", typeof(decimal));
            myNewTaxTransTable.Columns.Add("TaxableAmt", typeof(decimal));
            myNewTaxTransTable.Columns.Add("LocalTaxableAmt", typeof(decimal));
            myNewTaxTransTable.Columns.Add("Tax", typeof(decimal));
            myNewTaxTransTable.Columns.Add("LocalTax", typeof(decimal));
            myNewTaxTransTable.Columns.Add("SourceDtlKey", typeof(Int64));
            myNewTaxTransTable.Columns.Add("Seq", typeof(int));
            myNewTaxTransTable.Columns.Add("TaxRate", typeof(decimal));
            myNewTaxTransTable.Columns.Add("TaxAccNo", typeof(string));
            myNewTaxTransTable.Columns.Add("RegisterNo", typeof(string));
            myNewTaxTransTable.Columns.Add("TaxRegisterNo", typeof(string));
            myNewTaxTransTable.Columns.Add("TaxRefNo", typeof(string));
            myNewTaxTransTable.Columns.Add("TaxPermitNo", typeof(string));
            myNewTaxTransTable.Columns.Add("TaxExportCountry", typeof(string));
            myNewTaxTransTable.Columns.Add("TariffCode", typeof(string));
            myNewTaxTransTable.Columns.Add("Description", typeof(string));
            myNewTaxTransTable.Columns.Add("OriginalDtlKey", typeof(Int64));
            myNewTaxTransTable.Columns.Add("OriginalDtlType", typeof(string));


            // Making SourceDtlKey the primary key means Rows.Add throws a ConstraintException when
            // a second line uses a key already present.
            myNewTaxTransTable.Columns["SourceDtlKey"].Unique = true;
            myNewTaxTransTable.Columns["SourceDtlKey"].AllowDBNull = false;

            myNewTaxTransTable.PrimaryKey = new DataColumn[] { myNewTaxTransTable.Columns["SourceDtlKey"] };

            myTaxTransAudit = new TaxTransAudit();
   
        }
        

        /// <summary>
        /// Every row is stamped with the instance's source type and key. A string argument of
        /// length 0 leaves its column DBNull rather than "", and a null string throws at .Length.
        /// projNo and deptNo are stored exactly as passed.
        /// </summary>
        public void Add(string taxType, TaxSupplyPurchase taxSP, string docNo, DateTime docDate, DateTime taxDate,
            object projNo, object deptNo, string taxableAccNo, string taxableName, string currencyCode, decimal currencyRate,
            decimal taxableAmt, decimal localTaxableAmt, decimal tax, decimal localTax, long sourceDtlKey, int seq, decimal taxRate,
            string taxAccNo, string registerNo, string taxRegisterNo, string taxRefNo, string taxPermitNo, string taxExportCountry,
            string tariffCode, string description, Int64? originalDtlKey, string originalDtlType)
        {
            DataRow newRow = myNewTaxTransTable.NewRow();

            newRow["SourceType"] = mySourceType;
            newRow["SourceKey"] = mySourceKey;
            newRow["TaxType"] = taxType;
            // Any value other than Supply is stored as "P".
            if (taxSP == TaxSupplyPurchase.Supply)
                newRow["SupplyPurchase"] = "S";
            else
                newRow["SupplyPurchase"] = "P";
            newRow["DocNo"] = docNo;
            // The time of day is dropped from both dates, so only the calendar day is stored.
            newRow["DocDate"] = docDate.Date;
            newRow["TaxDate"] = taxDate.Date;
            newRow["ProjNo"] = projNo;
            newRow["DeptNo"] = deptNo;
            if (taxableAccNo.Length > 0)
                newRow["TaxableAccNo"] = taxableAccNo;
            if (taxableName.Length > 0)
                newRow["TaxableName"] = taxableName;

            newRow["CurrencyCode"] = currencyCode;
            // The currency rate, the four amounts and the tax rate each go through the matching
            // DecimalSetting rounding.
            newRow["CurrencyRate"] = myDecimalSetting.RoundCurrencyRate(currencyRate);
            newRow["TaxableAmt"] = myDecimalSetting.RoundCurrency(taxableAmt);
            newRow["LocalTaxableAmt"] = myDecimalSetting.RoundCurrency(localTaxableAmt);
            newRow["Tax"] = myDecimalSetting.RoundCurrency(tax);
            newRow["LocalTax"] = myDecimalSetting.RoundCurrency(localTax);
            newRow["SourceDtlKey"] = sourceDtlKey;
            newRow["Seq"] = seq;
            newRow["TaxRate"] = myDecimalSetting.RoundPercent(taxRate);

            if (taxAccNo.Length > 0)
                newRow["TaxAccNo"] = taxAccNo;
            if (registerNo.Length > 0)
                newRow["RegisterNo"] = registerNo;
            if (taxRegisterNo.Length > 0)
                newRow["TaxRegisterNo"] = taxRegisterNo;
            if (taxRefNo.Length > 0)
                newRow["TaxRefNo"] = taxRefNo;
            if (taxPermitNo.Length > 0)
                newRow["TaxPermitNo"] = taxPermitNo;
            if (taxExportCountry.Length > 0)
                newRow["TaxExportCountry"] = taxExportCountry;
            if (tariffCode.Length > 0)
                newRow["TariffCode"] = tariffCode;
            if (description.Length > 0)
                newRow["Description"] = description;

            // A null originalDtlKey leaves the column DBNull.
            if (originalDtlKey.HasValue)
                newRow["OriginalDtlKey"] = originalDtlKey.Value;
            if (originalDtlType.Length > 0)
                newRow["OriginalDtlType"] = originalDtlType;


            // Uniqueness of SourceDtlKey is checked here, after all the columns are set.
            myNewTaxTransTable.Rows.Add(newRow);

        }

        /// <summary>
        /// Adds one tax line with no tariff code and no original detail (the form the cash book
        /// and the A/R and A/P payments call: the description after the export country).
        /// </summary>
        public void Add(string taxType, TaxSupplyPurchase taxSP, string docNo, DateTime docDate, DateTime taxDate,
            object projNo, object deptNo, string taxableAccNo, string taxableName, string currencyCode, decimal currencyRate,
            decimal taxableAmt, decimal localTaxableAmt, decimal tax, decimal localTax, long sourceDtlKey, int seq, decimal taxRate,
            string taxAccNo, string registerNo, string taxRegisterNo, string taxRefNo, string taxPermitNo, string taxExportCountry,
            string description)
        {
            // Passes a null key and an empty type, which leaves both original-detail columns
            // DBNull. The call then continues through the overload below, which supplies the empty
            // tariff code.
            Add(taxType, taxSP, docNo, docDate, taxDate, projNo, deptNo, taxableAccNo, taxableName, currencyCode, currencyRate,
                taxableAmt, localTaxableAmt, tax, localTax, sourceDtlKey, seq, taxRate, taxAccNo, registerNo, taxRegisterNo,
                taxRefNo, taxPermitNo, taxExportCountry, description, null, "");
        }

        /// <summary>
        /// Adds one tax line with no tariff code (the form the journal entry calls: the description
        /// and the original detail after the export country).
        /// </summary>
        public void Add(string taxType, TaxSupplyPurchase taxSP, string docNo, DateTime docDate, DateTime taxDate,
            object projNo, object deptNo, string taxableAccNo, string taxableName, string currencyCode, decimal currencyRate,
            decimal taxableAmt, decimal localTaxableAmt, decimal tax, decimal localTax, long sourceDtlKey, int seq, decimal taxRate,
            string taxAccNo, string registerNo, string taxRegisterNo, string taxRefNo, string taxPermitNo, string taxExportCountry,
            string description, Int64? originalDtlKey, string originalDtlType)
        {
            // The empty tariff code leaves TariffCode DBNull.
            Add(taxType, taxSP, docNo, docDate, taxDate, projNo, deptNo, taxableAccNo, taxableName, currencyCode, currencyRate,
                taxableAmt, localTaxableAmt, tax, localTax, sourceDtlKey, seq, taxRate, taxAccNo, registerNo, taxRegisterNo,
                taxRefNo, taxPermitNo, taxExportCountry, "", description, originalDtlKey, originalDtlType);
        }

        /// <summary>
        /// After GetTaxTransInfo(this), the audit detail table must be set and its Severity column
        /// must hold byte values, because the (byte) unboxing cast fails for any other type. An
        /// empty table gives severity 0.
        /// </summary>
        public TaxTransAudit GetTaxTransAudit()
        {
            TaxTransCommand.Create(myDBSetting).GetTaxTransInfo(this);

            byte highestSeverity = 0;

            foreach (DataRow row in myTaxTransAudit.TaxTransAuditDtlTable.Rows)
            {
                byte severity = (byte)row["Severity"];
                if (severity > highestSeverity)
                {
                    highestSeverity = severity;
                    // The scan stops at High, the largest severity value.
                    if (highestSeverity == (byte)TaxTransSeverity.High)
                        break;
                }
            }

            // For example, details with severities 1, 3 and 2 give 3.
            myTaxTransAudit.myTaxTransSeverity = (TaxTransSeverity)highestSeverity;

            return myTaxTransAudit;
        }


    }

    /// <summary>
    /// Holds the results of GetTaxTransAudit. TaxTrans writes the internal fields, and outside
    /// callers see them only through read-only properties.
    /// </summary>
    public class TaxTransAudit
    {
        internal DataTable myTaxTransAuditTable;
        internal DataTable myTaxTransAuditDtlTable;
        internal TaxTransSeverity myTaxTransSeverity;

        public DataTable TaxTransAuditTable { get { return myTaxTransAuditTable; } }
        public DataTable TaxTransAuditDtlTable { get { return myTaxTransAuditDtlTable; } }
        public TaxTransSeverity TaxTransSeverity { get { return myTaxTransSeverity; } }

        public TaxTransAudit()
        {
           
        }

    }

}
