/*
 * Wraps a journal entry's master and detail DataRows in typed accessors, and supplies the
 * event-argument objects that hand those wrappers to handlers. Getters turn raw column values into
 * DB-nullable types through the data library's Convert helpers. Setters strip time from dates,
 * round amounts and rates with a DecimalSetting chosen by the DBSetting, and turn plain text into
 * rich text. JournalEntryRecord keeps its JournalEntry plus an array of the document's valid
 * detail rows, and re-reads that array after each add or delete it performs, so detail indexes
 * match the document. Most event args build a new JournalEntryRecord, with its own detail
 * snapshot, each time MasterRecord is read.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.Data;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Report;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ContextException;

namespace CYDETOR.TelroNex.GL.JournalEntry
{    
    /// <summary>
    /// Detail wrapper that also exposes its DataRow; NewDetail takes the row of the detail that
    /// AddDetail returns and wraps it again as a plain JournalEntryDetailRecord.
    /// </summary>
    public class JournalEntryDetail : JournalEntryDetailRecord
    {
        internal JournalEntryDetail(DBSetting dbSetting, DataRow row) : base(dbSetting, row) { }

        public DataRow Row { get { return myRow; } }
    }

    /// <summary>
    /// Column accessors for the master row. Totals, tax and local-currency amounts have getters
    /// only, so they can't be changed through this wrapper.
    /// </summary>
    public class JournalEntryCommonMasterRecord : BaseRecord
    {
        /// <summary>
        /// Rounding rules for currency rates written through the setters below.
        /// </summary>
        protected DecimalSetting myDecimalSetting;

        internal JournalEntryCommonMasterRecord(DBSetting dbSetting, DataRow row) : base(row) 
        {
            // Rounding follows the DBSetting passed in, not anything stored in the row.
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
        }

        public long DocKey { get { return CYDETOR.Data.Convert.ToInt64(myRow["DocKey"]); } }
        public DBInt64 GLTrxID { get { return CYDETOR.Data.Convert.ToDBInt64(myRow["GLTrxID"]); } }
        public DBString DocNo { get { return CYDETOR.Data.Convert.ToDBString(myRow["DocNo"]); } set { myRow["DocNo"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        public DBString DocNo2 { get { return CYDETOR.Data.Convert.ToDBString(myRow["DocNo2"]); } set { myRow["DocNo2"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        /// <summary>
        /// Only the date part is kept: a value carrying a time of 14:30 is stored with its time set
        /// to 00:00. A value with no HasValue is stored as DBNull.
        /// </summary>
        public DBDateTime DocDate { get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["DocDate"]); } set {if (value.HasValue) myRow["DocDate"] = CYDETOR.Data.Convert.ToDBObject((DBDateTime)((DateTime)value).Date); else myRow["DocDate"] = DBNull.Value; } }
        /// <summary>
        /// Same date-only rule as DocDate.
        /// </summary>
        public DBDateTime TaxDate { get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["TaxDate"]); } set { if (value.HasValue) myRow["TaxDate"] = CYDETOR.Data.Convert.ToDBObject((DBDateTime)((DateTime)value).Date); else myRow["TaxDate"] = DBNull.Value; } } 
        public DBString Description { get { return CYDETOR.Data.Convert.ToDBString(myRow["Description"]); } set { myRow["Description"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        /// <summary>
        /// Read-only document totals; no setter exists in this wrapper for any of the amounts down
        /// to NetTotalCR.
        /// </summary>
        public DBDecimal TotalDR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TotalDR"]); } }
        public DBDecimal TotalCR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TotalCR"]); } }
        public DBDecimal TaxableDR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxableDR"]); } }
        public DBDecimal TaxableCR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxableCR"]); } }
        public DBDecimal TaxDR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxDR"]); } }
        public DBDecimal TaxCR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxCR"]); } }
        public DBDecimal ExTaxDR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["ExTaxDR"]); } }
        public DBDecimal ExTaxCR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["ExTaxCR"]); } }
        public DBDecimal NetTotalDR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["NetTotalDR"]); } }
        public DBDecimal NetTotalCR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["NetTotalCR"]); } }

        /// <summary>
        /// Local-currency counterparts of the totals above, also read-only here.
        /// </summary>
        public DBDecimal LocalTotalDR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalTotalDR"]); } }
        public DBDecimal LocalTotalCR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalTotalCR"]); } }
        public DBDecimal LocalTaxableDR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalTaxableDR"]); } }
        public DBDecimal LocalTaxableCR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalTaxableCR"]); } }
        public DBDecimal LocalTaxDR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalTaxDR"]); } }
        public DBDecimal LocalTaxCR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalTaxCR"]); } }

        /// <summary>
        /// Amounts in the tax currency, read-only.
        /// </summary>
        public DBDecimal TaxCurrencyTaxableDR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxCurrencyTaxableDR"]); } }
        public DBDecimal TaxCurrencyTaxableCR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxCurrencyTaxableCR"]); } }
        public DBDecimal TaxCurrencyTaxDR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxCurrencyTaxDR"]); } }
        public DBDecimal TaxCurrencyTaxCR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxCurrencyTaxCR"]); } }

        /// <summary>
        /// Local-currency versions of the tax-exclusive and net totals, read-only.
        /// </summary>
        public DBDecimal LocalExTaxDR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalExTaxDR"]); } }
        public DBDecimal LocalExTaxCR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalExTaxCR"]); } }
        public DBDecimal LocalNetTotalDR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalNetTotalDR"]); } }
        public DBDecimal LocalNetTotalCR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalNetTotalCR"]); } }


        public DBString CurrencyCode { get { return CYDETOR.Data.Convert.ToDBString(myRow["CurrencyCode"]); } set { myRow["CurrencyCode"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        /// <summary>
        /// Zero or negative rates throw before the row is touched, so a rejected value leaves the
        /// stored rate as it was. The exception carries the localized name of the field. Accepted
        /// values are rounded with RoundCurrencyRate before storing.
        /// </summary>
        public decimal CurrencyRate { get { return CYDETOR.Data.Convert.ToDecimal(myRow["CurrencyRate"]); } set { if (value <= 0) throw new ZeroNegativeCurrencyRateException(Localizer.GetString(JournalEntryString.CurrencyRate)); myRow["CurrencyRate"] = myDecimalSetting.RoundCurrencyRate(value); } }
        /// <summary>
        /// Same rule as CurrencyRate: values of zero or below are rejected, and others are rounded
        /// before they are stored.
        /// </summary>
        public decimal ToTaxCurrencyRate { get { return CYDETOR.Data.Convert.ToDecimal(myRow["ToTaxCurrencyRate"]); } set { if (value <= 0) throw new ZeroNegativeCurrencyRateException(Localizer.GetString(JournalEntryString.ToTaxCurrencyRate)); myRow["ToTaxCurrencyRate"] = myDecimalSetting.RoundCurrencyRate(value); } }
        /// <summary>
        /// Plain text is turned into rich text by Rtf.ToArialRichText on write. The getter returns
        /// the stored value unchanged, so reading back gives the rich-text form, not the string
        /// that was set.
        /// </summary>
        public DBString Note { get { return CYDETOR.Data.Convert.ToDBString(myRow["Note"]); } set { if (value.HasValue) myRow["Note"] = Rtf.ToArialRichText((string)value); else myRow["Note"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        public short PrintCount { get { return CYDETOR.Data.Convert.ToInt16(myRow["PrintCount"]); } }
        /// <summary>
        /// The flag is stored as text and read back through TextToBoolean.
        /// </summary>
        public bool Cancelled { get { return CYDETOR.Data.Convert.TextToBoolean(myRow["Cancelled"]); } }
        public DBDateTime LastModified { get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["LastModified"]); } }
        public DBString LastModifiedUserID { get { return CYDETOR.Data.Convert.ToDBString(myRow["LastModifiedUserID"]); } }
        public DBDateTime CreatedTimeStamp { get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["CreatedTimeStamp"]); } }
        public DBString CreatedUserID { get { return CYDETOR.Data.Convert.ToDBString(myRow["CreatedUserID"]); } }
        /// <summary>
        /// ExternalLinkText and ExternalLink read and write the same "ExternalLink" column.
        /// </summary>
        public DBString ExternalLinkText { get { return CYDETOR.Data.Convert.ToDBString(myRow["ExternalLink"]); } set { myRow["ExternalLink"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        /// <summary>
        /// Each read builds a new ExternalLink bound to this row and column name.
        /// </summary>
        public ExternalLink ExternalLink { get { return new ExternalLink(myRow, "ExternalLink"); } }

        public DBString SourceType { get { return CYDETOR.Data.Convert.ToDBString(myRow["SourceType"]); } set { myRow["SourceType"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        /// <summary>
        /// Stores the long straight into the row, without the ToDBObject conversion that the other
        /// setters use.
        /// </summary>
        public long SourceKey { get { return CYDETOR.Data.Convert.ToInt64(myRow["SourceKey"]); } set { myRow["SourceKey"] = value; } }
        public DBString JournalType { get { return CYDETOR.Data.Convert.ToDBString(myRow["JournalType"]); } set { myRow["JournalType"] = CYDETOR.Data.Convert.ToDBObject(value); } }

        /// <summary>
        /// Stored as text through BooleanToText, so it round-trips with TextToBoolean.
        /// </summary>
        public bool InclusiveTax { get { return CYDETOR.Data.Convert.TextToBoolean(myRow["InclusiveTax"]); } set { myRow["InclusiveTax"] = CYDETOR.Data.Convert.BooleanToText(value); } }

        /// <summary>
        /// Tax-exclusive totals in document and local currency, read-only.
        /// </summary>
        public DBDecimal TotalDRExTax { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TotalDRExTax"]); } }
        public DBDecimal TotalCRExTax { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TotalCRExTax"]); } }
        public DBDecimal LocalTotalDRExTax { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalTotalDRExTax"]); } }
        public DBDecimal LocalTotalCRExTax { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalTotalCRExTax"]); } }

        /// <summary>
        /// The getter casts the raw column value straight to the enum with no null handling, so the
        /// column must already hold a value. The setter stores the enum as an int.
        /// </summary>
        public DocumentRoundingMethod RoundingMethod { get { return (DocumentRoundingMethod)myRow["RoundingMethod"]; } set { myRow["RoundingMethod"] = (int)value; } }

    }

    /// <summary>
    /// Master wrapper bound to a live JournalEntry. GetDetailRecord and DeleteDetailRecord index
    /// into a detail snapshot. NewDetail adds through the document, refreshes the snapshot, then
    /// wraps the new row.
    /// </summary>
    public class JournalEntryRecord : JournalEntryCommonMasterRecord
    {
        /// <summary>
        /// The owning document; detail adds and deletes go through it.
        /// </summary>
        protected JournalEntry myJournalEntry;
        /// <summary>
        /// Snapshot from GetValidDetailRows. Details added or deleted on the document directly, not
        /// through this record, are not seen here until a new record is built.
        /// </summary>
        protected DataRow[] myDetailRows;
        /// <summary>
        /// Master row and DBSetting both come from the document, so the wrapper and its rounding
        /// follow that document.
        /// </summary>
        internal JournalEntryRecord(JournalEntry doc) : base(doc.Command.DBSetting, doc.MasterRow) 
        {
            myJournalEntry = doc;
            myDetailRows = doc.GetValidDetailRows();
        }

        /// <summary>
        /// Indexes the snapshot directly, so an index out of range fails in the array access. Each
        /// call makes a new wrapper over the same row, so writes reach the document's row.
        /// </summary>
        public JournalEntryDetailRecord GetDetailRecord(int index) { return new JournalEntryDetailRecord(myJournalEntry.Command.DBSetting, myDetailRows[index]); }

        /// <summary>
        /// Return the newly added detail record
        /// </summary>
        public JournalEntryDetailRecord NewDetail() { JournalEntryDetail detail = myJournalEntry.AddDetail(); myDetailRows = myJournalEntry.GetValidDetailRows(); return new JournalEntryDetailRecord(myJournalEntry.Command.DBSetting, detail.Row); }

        /// <summary>
        /// Deletes by the row's DtlKey, not by position, and returns the document's own result.
        /// </summary>
        public bool DeleteDetailRecord(int index)
        {
            // Valid indexes are 0 to DetailCount - 1; with three rows, index 3 is rejected here
            // with ArgumentException.
            if (index < 0 || index >= myDetailRows.Length) throw new ArgumentException("index not in valid range.");
            // The key is read before the delete, while the row is still in the snapshot.
            long dtlKey = CYDETOR.Data.Convert.ToInt64(myDetailRows[index]["DtlKey"]);

            // The snapshot is re-read only on success; when false is returned, indexes stay as
            // they were.
            bool r = myJournalEntry.DeleteDetail(dtlKey);
            if (r)
            {
                // After this refresh, later rows shift down. Deleting index 1 of three rows moves
                // the former index 2 to index 1, so loops that delete should run from the last
                // index down.
                myDetailRows = myJournalEntry.GetValidDetailRows();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Counts the snapshot, so it changes after NewDetail or a successful DeleteDetailRecord.
        /// </summary>
        public int DetailCount { get { return myDetailRows.Length; } }

        /// <summary>
        /// Passes the name on to the document's DocNoFormatName.
        /// </summary>
        public void SetDocNoFormatName(string formatName)
        {
            myJournalEntry.DocNoFormatName = formatName;
        }

        /// <summary>
        /// Kept on the JournalEntry itself, so every record built for the same document sees the
        /// same value.
        /// </summary>
        public object UserData { get { return myJournalEntry.UserData; } set { myJournalEntry.UserData = value; } }
    }

    /// <summary>
    /// Typed accessors for one detail row. Amount, rate and percent setters round through the
    /// DecimalSetting before storing.
    /// </summary>
    public class JournalEntryDetailRecord : BaseRecord
    {
        /// <summary>
        /// Rounding rules for this row's amounts, rates and percents.
        /// </summary>
        protected DecimalSetting myDecimalSetting;
        internal JournalEntryDetailRecord(DBSetting dbSetting, DataRow row): base(row) 
        {
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
        }

        public int Seq { get { return CYDETOR.Data.Convert.ToInt32(myRow["Seq"]); } }
        public DBString AccNo { get { return CYDETOR.Data.Convert.ToDBString(myRow["AccNo"]); } set { myRow["AccNo"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        /// <summary>
        /// Rounded as a currency rate. Unlike the master's rates, zero and negative values are not
        /// rejected here.
        /// </summary>
        public DBDecimal ToAccountRate { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["ToAccountRate"]); } set { myRow["ToAccountRate"] = myDecimalSetting.RoundToCurrencyRateDBObject(value); } }
        public DBString Description { get { return CYDETOR.Data.Convert.ToDBString(myRow["Description"]); } set { myRow["Description"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        
        public DBString TaxBRNo { get { return CYDETOR.Data.Convert.ToDBString(myRow["TaxBRNo"]); } set { myRow["TaxBRNo"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        public DBString TaxRegisterNo { get { return CYDETOR.Data.Convert.ToDBString(myRow["TaxRegisterNo"]); } set { myRow["TaxRegisterNo"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        /// <summary>
        /// Stored as date only, the same rule as the master's DocDate.
        /// </summary>
        public DBDateTime TaxBillDate { get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["TaxBillDate"]); } set { if (value.HasValue) myRow["TaxBillDate"] = CYDETOR.Data.Convert.ToDBObject((DBDateTime)((DateTime)value).Date); else myRow["TaxBillDate"] = DBNull.Value; } }
        public DBString TaxBName { get { return CYDETOR.Data.Convert.ToDBString(myRow["TaxBName"]); } set { myRow["TaxBName"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        public DBString TaxRefNo { get { return CYDETOR.Data.Convert.ToDBString(myRow["TaxRefNo"]); } set { myRow["TaxRefNo"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        /// <summary>
        /// Written as rich text through Rtf.ToArialRichText, like the master's Note, so reading
        /// back gives the rich-text form.
        /// </summary>
        public DBString FurtherDescription { get { return CYDETOR.Data.Convert.ToDBString(myRow["FurtherDescription"]); } set { if (value.HasValue) myRow["FurtherDescription"] = Rtf.ToArialRichText((string)value); else myRow["FurtherDescription"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        public DBString RefNo2 { get { return CYDETOR.Data.Convert.ToDBString(myRow["RefNo2"]); } set { myRow["RefNo2"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        public DBString ProjNo { get { return CYDETOR.Data.Convert.ToDBString(myRow["ProjNo"]); } set { myRow["ProjNo"] = CYDETOR.Data.Convert.ToDBObject(value); } }

        public DBString DeptNo { get { return CYDETOR.Data.Convert.ToDBString(myRow["DeptNo"]); } set { myRow["DeptNo"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        public DBString SalesAgent { get { return CYDETOR.Data.Convert.ToDBString(myRow["SalesAgent"]); } set { myRow["SalesAgent"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        public DBString TaxType { get { return CYDETOR.Data.Convert.ToDBString(myRow["TaxType"]); } set { myRow["TaxType"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        /// <summary>
        /// Rounded as a percent before it is stored.
        /// </summary>
        public DBDecimal TaxRate { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxRate"]); } set { myRow["TaxRate"] = myDecimalSetting.RoundToPercentDBObject(value); } }
        /// <summary>
        /// DR and CR, along with the taxable amounts and TaxAdjustment below, are rounded to
        /// currency precision when written.
        /// </summary>
        public DBDecimal DR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["DR"]); } set { myRow["DR"] = myDecimalSetting.RoundToCurrencyDBObject(value); } }
        public DBDecimal CR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["CR"]); } set { myRow["CR"] = myDecimalSetting.RoundToCurrencyDBObject(value); } }
        public DBDecimal TaxableDR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxableDR"]); } set { myRow["TaxableDR"] = myDecimalSetting.RoundToCurrencyDBObject(value); } }
        public DBDecimal TaxableCR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxableCR"]); } set { myRow["TaxableCR"] = myDecimalSetting.RoundToCurrencyDBObject(value); } }
        public DBDecimal TaxAdjustment { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxAdjustment"]); } set { myRow["TaxAdjustment"] = myDecimalSetting.RoundToCurrencyDBObject(value); } }
        /// <summary>
        /// Local-currency tax figures, read-only.
        /// </summary>
        public DBDecimal LocalTaxableDR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalTaxableDR"]); } }
        public DBDecimal LocalTaxableCR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalTaxableCR"]); } }
        public DBDecimal LocalTaxDR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalTaxDR"]); } }
        public DBDecimal LocalTaxCR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalTaxCR"]); } }

        /// <summary>
        /// Tax-currency figures, read-only.
        /// </summary>
        public DBDecimal TaxCurrencyTaxableDR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxCurrencyTaxableDR"]); } }
        public DBDecimal TaxCurrencyTaxableCR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxCurrencyTaxableCR"]); } }
        public DBDecimal TaxCurrencyTaxDR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxCurrencyTaxDR"]); } }
        public DBDecimal TaxCurrencyTaxCR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxCurrencyTaxCR"]); } }

        /// <summary>
        /// The local adjustment can be set and is rounded to currency precision, while the other
        /// local amounts are read-only.
        /// </summary>
        public DBDecimal LocalTaxAdjustment { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalTaxAdjustment"]); } set { myRow["LocalTaxAdjustment"] = myDecimalSetting.RoundToCurrencyDBObject(value); } }
        
        public DBString TaxPermitNo { get { return CYDETOR.Data.Convert.ToDBString(myRow["TaxPermitNo"]); } set { myRow["TaxPermitNo"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        public DBString TaxExportCountry { get { return CYDETOR.Data.Convert.ToDBString(myRow["TaxExportCountry"]); } set { myRow["TaxExportCountry"] = CYDETOR.Data.Convert.ToDBObject(value); } }

        /// <summary>
        /// Writing TaxDR does not change the TaxDR column. It sets TaxAdjustment to the gap between
        /// the rounded target and the current TaxDR.
        /// </summary>
        public DBDecimal TaxDR
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxDR"]); }
            set
            {
                // Example: TaxDR holds 10.00 and 10.50 is assigned, so TaxAdjustment becomes 0.50.
                // This replaces any earlier adjustment rather than adding to it, and the TaxDR
                // column still holds 10.00.
                myRow["TaxAdjustment"] = myDecimalSetting.RoundCurrency((decimal)value) - (decimal)TaxDR;
            }
        }
        /// <summary>
        /// Same scheme as TaxDR, applied to the credit side.
        /// </summary>
        public DBDecimal TaxCR
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxCR"]); }
            set
            {
                // With TaxCR at 4.00, assigning 3.80 sets TaxAdjustment to -0.20. Both TaxDR and
                // TaxCR write the one TaxAdjustment column, so whichever is set last wins.
                myRow["TaxAdjustment"] = myDecimalSetting.RoundCurrency((decimal)value) - (decimal)TaxCR;
            }
        }

        public TaxSupplyPurchase SupplyPurchase
        {
            // Only "S" maps to Supply. "P", any other text, and DBNull (whose ToString is empty)
            // all map to Purchase.
            get { return myRow["SupplyPurchase"].ToString() == "S" ? TaxSupplyPurchase.Supply: TaxSupplyPurchase.Purchase; }
            // Any value other than Supply is stored as "P".
            set { if (value == TaxSupplyPurchase.Supply) myRow["SupplyPurchase"] = "S"; else myRow["SupplyPurchase"] = "P"; }
        }

        /// <summary>
        /// Line totals are read-only here.
        /// </summary>
        public DBDecimal TotalDR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TotalDR"]); } }
        public DBDecimal TotalCR { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TotalCR"]); } }

        /// <summary>
        /// Per-line inclusive-tax flag, stored as text like the master's.
        /// </summary>
        public bool InclusiveTax { get { return CYDETOR.Data.Convert.TextToBoolean(myRow["InclusiveTax"]); } set { myRow["InclusiveTax"] = CYDETOR.Data.Convert.BooleanToText(value); } }
    }

    [Serializable]
    public class JournalEntryEventArgs
    {
        /// <summary>
        /// Shared base for save and delete arguments; derived classes add abort flags or their own
        /// DBSetting.
        /// </summary>
        protected JournalEntry myJournalEntry;
        internal JournalEntryEventArgs(JournalEntry doc) { myJournalEntry = doc; }

        /// <summary>
        /// Each read makes a new record with its own detail snapshot. Two reads give separate
        /// wrappers, so deletes through one leave the other's indexes stale.
        /// </summary>
        public JournalEntryRecord MasterRecord { get { return new JournalEntryRecord(myJournalEntry); } }
        /// <summary>
        /// Taken from the document's command at the time of the read.
        /// </summary>
        public DBSetting DBSetting { get { return myJournalEntry.Command.DBSetting; } }
    }

    [Serializable]
    public class JournalEntryBeforeSaveEventArgs : JournalEntryEventArgs
    {
        /// <summary>
        /// Holds the DBSetting passed in by whoever raises the event. The DBSetting property below
        /// hides the base one, so the static type used decides which value a caller gets.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Set only by AbortSave and never cleared here, so once a handler aborts, the save stays
        /// aborted for this instance.
        /// </summary>
        internal bool myAbort = false;
        /// <summary>
        /// Starts empty; a handler can set it to explain an abort.
        /// </summary>
        private string myErrorMessage = "";

        internal JournalEntryBeforeSaveEventArgs(JournalEntry doc, DBSetting dbSetting) : base(doc) { myDBSetting = dbSetting; }

        public DBSetting DBSetting { get { return myDBSetting; } }
        public string ErrorMessage { get { return myErrorMessage; } set { myErrorMessage = value; } }
        public void AbortSave() { myAbort = true; }
        /// <summary>
        /// Gives the whole detail DataTable, not the filtered rows from GetValidDetailRows that
        /// MasterRecord works with.
        /// </summary>
        public DataTable DetailTable { get { return myJournalEntry.DataTableDetail; } }
    }

    [Serializable]
    public class JournalEntryOnSaveEventArgs : JournalEntryEventArgs
    {
        private DBSetting myDBSetting;
        /// <summary>
        /// Carries its own DBSetting, like the before-save args, but with no abort flag.
        /// </summary>
        internal JournalEntryOnSaveEventArgs(JournalEntry doc, DBSetting dbSetting) : base(doc) { myDBSetting = dbSetting; }

        public DBSetting DBSetting { get { return myDBSetting; } }
    }

    [Serializable]
    public class JournalEntryBeforeDeleteEventArgs : JournalEntryEventArgs
    {
        /// <summary>
        /// Set only through AbortDelete and never reset within this class.
        /// </summary>
        internal bool myAbort = false;
        private string myErrorMessage = "";

        internal JournalEntryBeforeDeleteEventArgs(JournalEntry doc) : base(doc) { }
        /// <summary>
        /// Handlers can set this to say why they aborted the delete.
        /// </summary>
        public string ErrorMessage { get { return myErrorMessage; } set { myErrorMessage = value; } }
        public void AbortDelete() { myAbort = true; }
    }

    [Serializable]
    public class JournalEntryMasterColumnChangedEventArgs
    {
        private JournalEntry myJournalEntry;
        private string myColumnName;

        internal JournalEntryMasterColumnChangedEventArgs(string columnName, JournalEntry doc) { myJournalEntry = doc; myColumnName = columnName; }

        public string ChangedColumnName { get { return myColumnName; } }
        /// <summary>
        /// Built fresh on each read, like the base class's MasterRecord.
        /// </summary>
        public JournalEntryRecord MasterRecord { get { return new JournalEntryRecord(myJournalEntry); } }
        public DBSetting DBSetting { get { return myJournalEntry.Command.DBSetting; } }
    }

    [Serializable]
    public class JournalEntryNewDetailEventArgs
    {
        private JournalEntry myJournalEntry;
        private DataRow myDetailRow;

        /// <summary>
        /// Keeps the newly added detail row so CurrentDetailRecord can wrap it.
        /// </summary>
        internal JournalEntryNewDetailEventArgs(JournalEntry doc, DataRow detailRow) { myJournalEntry = doc; myDetailRow = detailRow; }

        public JournalEntryRecord MasterRecord { get { return new JournalEntryRecord(myJournalEntry); } }
        /// <summary>
        /// Builds a new wrapper over the same row on each read; edits through it go to the new
        /// detail.
        /// </summary>
        public JournalEntryDetailRecord CurrentDetailRecord { get { return new JournalEntryDetailRecord(myJournalEntry.Command.DBSetting, myDetailRow); } }

        public DBSetting DBSetting { get { return myJournalEntry.Command.DBSetting; } }
    }

    [Serializable]
    public class JournalEntryDetailColumnChangedEventArgs
    {
        private JournalEntry myJournalEntry;
        private string myColumnName;
        private DataRow myDetailRow;

        /// <summary>
        /// Keeps the detail row whose column changed, along with the column name.
        /// </summary>
        internal JournalEntryDetailColumnChangedEventArgs(string columnName, JournalEntry doc, DataRow detailRow) { myJournalEntry = doc; myColumnName = columnName; myDetailRow = detailRow; }

        public string ChangedColumnName { get { return myColumnName; } }
        public JournalEntryRecord MasterRecord { get { return new JournalEntryRecord(myJournalEntry); } }
        /// <summary>
        /// Wraps the detail row whose column changed, using the document's DBSetting for rounding.
        /// </summary>
        public JournalEntryDetailRecord CurrentDetailRecord { get { return new JournalEntryDetailRecord(myJournalEntry.Command.DBSetting, myDetailRow); } }

        public DBSetting DBSetting { get { return myJournalEntry.Command.DBSetting; } }
    }

    /// <summary>
    /// Not tied to a JournalEntry: it carries a document key, mail and fax info, and three output
    /// switches a handler can turn off.
    /// </summary>
    public class BeforePreviewDocumentEventArgs
    {
        private EmailAndFaxInfo myEmailAndFaxInfo;
        private long myDocKey;
        private DBSetting myDBSetting;

        /// <summary>
        /// Print, preview and export all start allowed; a handler sets any of them to false to
        /// block that action.
        /// </summary>
        private bool myAllowPrint = true;
        private bool myAllowPreview = true;
        private bool myAllowExport = true;

        public BeforePreviewDocumentEventArgs(EmailAndFaxInfo emailAndFaxInfo, long docKey, DBSetting dbSetting) { myEmailAndFaxInfo = emailAndFaxInfo; myDocKey = docKey; myDBSetting = dbSetting; }

        public EmailAndFaxInfo EmailAndFaxInfo { get { return myEmailAndFaxInfo; } }
        public long DocKey { get { return myDocKey; } }
        
        public bool AllowPrint { get { return myAllowPrint; } set { myAllowPrint = value; } }
        public bool AllowPreview { get { return myAllowPreview; } set { myAllowPreview = value; } }
        public bool AllowExport { get { return myAllowExport; } set { myAllowExport = value; } }

        public DBSetting DBSetting { get { return myDBSetting; } }
    }
}
