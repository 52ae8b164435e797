/*
 * Wraps the DataRows of an AP invoice so callers read and write columns as typed properties.
 * APInvoiceDTLEntity and APInvoiceDetailRecord both view a detail row, the first through plain CLR
 * types and the second through nullable DB* types. APInvoiceRecord views the master row and builds
 * detail records from a detail table, sorted by Seq. Setters round decimals through the
 * DecimalSetting that belongs to the DBSetting, and they store null as DBNull. The event-argument
 * classes keep the invoice entity and build fresh record wrappers each time a property is read,
 * and the before-save and before-delete variants also carry an abort flag and a message.
 */
using System;
using System.Data;
using System.Collections;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.Runtime;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.APInvoice
{
    /// <summary>
    /// Editable view of one detail line over its DataRow. Getters convert the column with
    /// CYDETOR.Data.Convert into plain CLR types, and numeric setters round before they write.
    /// </summary>
    public class APInvoiceDTLEntity : CYDETOR.TelroNex.Data.BaseRecord
    {
        DBSetting myDBSetting;
        /// <summary>
        /// Fetched once in the constructor through GetOrCreate, so every setter in this instance
        /// rounds with the same DecimalSetting.
        /// </summary>
        Settings.DecimalSetting myDecimalSetting;


        /// <summary>
        /// Exposes the table that owns the row, which is how the Seq setter reaches the sibling
        /// lines it renumbers.
        /// </summary>
        public DataTable APInvoiceDTLTable { get { return myRow.Table; } }
        
        /// <summary>
        /// Assigns myRow here as well as passing the row to the base constructor, so the row this
        /// class uses is always the one given.
        /// </summary>
        internal APInvoiceDTLEntity(DBSetting dbSetting, DataRow row)
            : base(row)
        {
            myRow = row;
            myDBSetting = dbSetting;
            myDecimalSetting = Settings.DecimalSetting.GetOrCreate(myDBSetting);
        }

        /// <summary>
        /// Turns a null argument into DBNull.Value, which is how a DataRow holds a missing value,
        /// and passes any other object through unchanged.
        /// </summary>
        private object DBValue(object o)
        {
            if (o != null)
                return o;
            else
                return DBNull.Value;
        }
        public Int64 DtlKey { get { return CYDETOR.Data.Convert.ToInt64(myRow["DtlKey"]); } }
        /// <summary>
        /// Get/Set specific item detail position
        /// </summary>
        public int Seq
        {
            get { return CYDETOR.Data.Convert.ToInt32(myRow["Seq"]); }
            // Moves this line to the requested position and renumbers all current lines. For
            // example, with A=1, B=2, C=3, D=4, setting C.Seq to 1 gives the list A,B,D, inserts C
            // at index 0, and writes C=1, A=2, B=3, D=4.
            set
            {
                // A DataView built without a row-state filter shows current rows only, so deleted
                // lines are neither counted nor renumbered.
                DataView dv = new DataView(myRow.Table);
                // The upper bound counts the rows not deleted, so Seq stays a dense 1-based
                // position among the lines.
                if (value < 1 || value > dv.Count)
                    throw (new ArgumentOutOfRangeException("Seq"));

                // Sorting by the current Seq keeps the relative order of the other lines when this
                // line moves.
                dv.Sort = "Seq";
                ArrayList list = new ArrayList();
                foreach (DataRowView row in dv)
                {
                    // This row is left out so it can be put back once at the target index. The
                    // bound check keeps value-1 within 0..list.Count, which is a valid Insert
                    // index.
                    if (row.Row != myRow)
                        list.Add(row.Row);
                }
                list.Insert(value - 1, myRow);
                // Renumbers from 1 in list order and writes only where the stored number differs,
                // so rows already in place are not modified.
                for (int i = 0; i < list.Count; i++ )
                {
                    DataRow row = (DataRow)list[i];
                    if (CYDETOR.Data.Convert.ToInt32(row["Seq"]) != (i + 1))
                        row["Seq"] = (i + 1);
                }
            }
        }

        #region "Properties"
        /// <summary>
        /// A DBNull column reads back as an empty string because the getter calls ToString on the
        /// raw value.
        /// </summary>
        public string AccNo 
        {
            get { return myRow["AccNo"].ToString(); }
            set{ myRow["AccNo"] = DBValue(value); }
        }
        /// <summary>
        /// Stored with currency-rate precision rather than currency precision.
        /// </summary>
        public decimal ToAccountRate
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["ToAccountRate"]); }
            set { myRow["ToAccountRate"] = myDecimalSetting.RoundCurrencyRate(value); }
        }
        public string Description 
        {
            get { return myRow["Description"].ToString(); }
            set{ myRow["Description"] = DBValue(value); }
        }
        public string TaxPermitNo
        {
            get { return myRow["TaxPermitNo"].ToString(); }
            set { myRow["TaxPermitNo"] = DBValue(value); }
        }
        /// <summary>
        /// ProjNo, DeptNo and TaxType return the raw column value, which can be DBNull, and they
        /// store null as DBNull.
        /// </summary>
        public object ProjNo
        {
            get { return myRow["ProjNo"]; }
            set { myRow["ProjNo"] = DBValue(value); }
        }
        public object DeptNo
        {
            get { return myRow["DeptNo"]; }
            set { myRow["DeptNo"] = DBValue(value); }
        }
        public object TaxType
        {
            get { return myRow["TaxType"]; }
            set { myRow["TaxType"] = DBValue(value); }
        }
        /// <summary>
        /// Rounded with percent precision before storage.
        /// </summary>
        public decimal TaxRate
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["TaxRate"]); }
            set { myRow["TaxRate"] = myDecimalSetting.RoundPercent(value);
            }
        }
        /// <summary>
        /// The adjustment accumulates. With TaxAdjustment 0.02 and Tax 10.00, setting 10.05 stores
        /// 0.07. Nothing in this class writes the Tax column, so reading Tax right after a set
        /// still returns the previous value.
        /// </summary>
        public decimal Tax
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["Tax"]); }
            // The setter never writes Tax. It adds the gap between the rounded requested value
            // and the current Tax to TaxAdjustment. For example, Tax 10.00 set to 10.05 adds
            // 0.05.
            set { myRow["TaxAdjustment"] = TaxAdjustment + myDecimalSetting.RoundCurrency(value) - Tax;
            }
        }
        /// <summary>
        /// LocalTax and TaxCurrencyTax have no setter here and only read the stored columns.
        /// </summary>
        public decimal LocalTax
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["LocalTax"]); }
        }
        public decimal TaxCurrencyTax
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["TaxCurrencyTax"]); }
        }
        /// <summary>
        /// Rounded to currency precision on write. The getter returns what is stored, unchanged.
        /// </summary>
        public decimal Amount
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["Amount"]); }
            set
            {
                myRow["Amount"] = myDecimalSetting.RoundCurrency(value);
            }
        }
        /// <summary>
        /// SubTotal and the amounts below that have no setter are read-only from this class.
        /// </summary>
        public decimal SubTotal
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["SubTotal"]); }
        }
        public decimal LocalSubTotal
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["LocalSubTotal"]); }
        }
        public decimal TaxableAmt
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["TaxableAmt"]); }
            set
            {
                myRow["TaxableAmt"] = myDecimalSetting.RoundCurrency(value);
            }
        }
        public decimal LocalTaxableAmt
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["LocalTaxableAmt"]); }
        }
        public decimal TaxCurrencyTaxableAmt
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["TaxCurrencyTaxableAmt"]); }
        }
        public decimal NetAmount
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["NetAmount"]); }
        }
        public decimal LocalNetAmount
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["LocalNetAmount"]); }
        }
        public decimal KnockOffAmount
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["KnockOffAmount"]); }
        }

        /// <summary>
        /// This setter rounds, but the Tax setter writes TaxAdjustment directly. Both results are
        /// built from currency-rounded values.
        /// </summary>
        public decimal TaxAdjustment
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["TaxAdjustment"]); }
            set
            {
                myRow["TaxAdjustment"] = myDecimalSetting.RoundCurrency(value);
            }
        }

        public decimal LocalTaxAdjustment
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["LocalTaxAdjustment"]); }
            set
            {
                myRow["LocalTaxAdjustment"] = myDecimalSetting.RoundCurrency(value);
            }
        }

        /// <summary>
        /// SourceDtlKey and SourceDtlType keep whatever object type the column holds, and they
        /// store null as DBNull.
        /// </summary>
        public object SourceDtlKey
        {
            get
            {
                return myRow["SourceDtlKey"];
            }
            set
            {
                myRow["SourceDtlKey"] = DBValue(value);
            }
        }

        public object SourceDtlType
        {
            get
            {
                return myRow["SourceDtlType"];
            }
            set
            {
                myRow["SourceDtlType"] = DBValue(value);
            }
        }

        #endregion
    }

    /// <summary>
    /// Groups creditor values handed in at construction and exposes them read-only. Address returns
    /// the same array instance passed to the constructor, not a copy.
    /// </summary>
    public class APInvoiceCreditorData
    {
        string myCompanyName;
        string[] myAddress = new string[4];
        string myCurrencyCode;
        decimal myCurrencyRate;
        string myDisplayTerm;
        string myAgent;

        public APInvoiceCreditorData(
            string companyName, string[] address, 
            string currencyCode, decimal currencyRate,
            string displayTerm, string agent)
        {
            myCompanyName = companyName;
            myAddress = address;
            myCurrencyCode = currencyCode;
            myCurrencyRate = currencyRate;
            myDisplayTerm = displayTerm;
            myAgent = agent;
        }	

        public string CompanyName { get { return myCompanyName; } }
        public string[] Address { get { return myAddress; } }
        public string CurrencyCode { get { return myCurrencyCode; } }
        public decimal CurrencyRate { get { return myCurrencyRate; } }
        public string DisplayTerm { get { return myDisplayTerm; } }
        public string Agent { get { return myAgent; } }
    }

    /// <summary>
    /// View of the invoice master row through nullable DB* types, paired with the detail table it
    /// was built with.
    /// </summary>
    public class APInvoiceRecord : CYDETOR.TelroNex.Data.BaseRecord
    {
        DataTable myDetailTable;
        DBSetting myDBSetting;

        internal APInvoiceRecord(DBSetting dbSetting, DataRow row,
            DataTable detailTable)
            : base(row)
        {
            myDetailTable = detailTable;
            myDBSetting = dbSetting;
        }

        public DataTable DetailTable { get { return myDetailTable; } }
        /// <summary>
        /// Selects the current detail rows, which excludes deleted ones, sorted by Seq, and wraps
        /// each in a new APInvoiceDetailRecord. An empty table gives an empty array. Each call
        /// builds new wrappers over the same rows, so writes through them change the detail table.
        /// </summary>
        public APInvoiceDetailRecord[] GetDetailRecords()
        {
            DataRow[] rows = myDetailTable.Select("", "Seq", DataViewRowState.CurrentRows);
            APInvoiceDetailRecord[] result = new APInvoiceDetailRecord[rows.Length];
            for (int i = 0; i < rows.Length; i++)
            {
                result[i] = new APInvoiceDetailRecord(myDBSetting, rows[i]);
            }
            return result;
        }

        /// <summary>
        /// DocKey and GLTrxID are read-only here. GLTrxID comes back as DBInt64 so a null column
        /// can be represented.
        /// </summary>
        public Int64 DocKey { get { return CYDETOR.Data.Convert.ToInt64(myRow["DocKey"]); } }
        public DBInt64 GLTrxID { get { return CYDETOR.Data.Convert.ToDBInt64(myRow["GLTrxID"]); } }
        public DBString DocNo
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["DocNo"]); }
            set { myRow["DocNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBString SupplierInvoiceNo 
        { 
            get { return CYDETOR.Data.Convert.ToDBString(myRow["SupplierInvoiceNo"]); }
            set { myRow["SupplierInvoiceNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBString CreditorCode
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["CreditorCode"]); }
            set { myRow["CreditorCode"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBString JournalType { get { return CYDETOR.Data.Convert.ToDBString(myRow["JournalType"]); }
            set { myRow["JournalType"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// The setter keeps only the date part, so a value at 14:30 is stored as midnight of that
        /// day. A value with no content clears the column to DBNull. DocDate2, TaxDate and
        /// AgingDate follow the same rule.
        /// </summary>
        public DBDateTime DocDate
        {
            get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["DocDate"]); }
            set
            {
                if (value.HasValue)
                    myRow["DocDate"] = CYDETOR.Data.Convert.ToDBObject((DBDateTime)((DateTime)value).Date);
                else
                    myRow["DocDate"] = DBNull.Value;
            }
        }
        public DBDateTime DocDate2
        {
            get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["DocDate2"]); }
            set
            {
                if (value.HasValue)
                    myRow["DocDate2"] = CYDETOR.Data.Convert.ToDBObject((DBDateTime)((DateTime)value).Date);
                else
                    myRow["DocDate2"] = DBNull.Value;
            }
        }
        public DBDateTime TaxDate
        {
            get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["TaxDate"]); }
            set
            {
                if (value.HasValue)
                    myRow["TaxDate"] = CYDETOR.Data.Convert.ToDBObject((DBDateTime)((DateTime)value).Date);
                else
                    myRow["TaxDate"] = DBNull.Value;
            }
        }
        public DBString DisplayTerm { 
            get { return CYDETOR.Data.Convert.ToDBString(myRow["DisplayTerm"]); }
            set { myRow["DisplayTerm"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Read-only here. This class never writes DueDate.
        /// </summary>
        public DBDateTime DueDate 
        { 
            get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["DueDate"]); }
        }
        
        public DBString Description { get { return CYDETOR.Data.Convert.ToDBString(myRow["Description"]); }
            set { myRow["Description"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBString PurchaseAgent { get { return CYDETOR.Data.Convert.ToDBString(myRow["PurchaseAgent"]); }
            set { myRow["PurchaseAgent"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBString CurrencyCode { get { return CYDETOR.Data.Convert.ToDBString(myRow["CurrencyCode"]); }
            set { myRow["CurrencyCode"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Fetches the DecimalSetting on every set, because this class caches none, and rounds with
        /// currency-rate precision.
        /// </summary>
        public DBDecimal CurrencyRate { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["CurrencyRate"]); }
            set { myRow["CurrencyRate"] = Settings.DecimalSetting.GetOrCreate(myDBSetting).RoundToCurrencyRateDBObject(value); }
        }
        /// <summary>
        /// The getter casts the raw column straight to the enum, so the column must hold an integer
        /// value. The setter stores the enum's int value.
        /// </summary>
        public Document.DocumentRoundingMethod RoundingMethod
        {
            get { return (Document.DocumentRoundingMethod)myRow["RoundingMethod"]; }
            set { myRow["RoundingMethod"] = (int)value; }
        }
        /// <summary>
        /// The totals, taxes and payment amounts below are read-only views of stored columns.
        /// </summary>
        public DBDecimal Total { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["Total"]); } }
        public DBDecimal LocalTotal { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalTotal"]); } }
        public DBDecimal Total2 { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["Total2"]); } }
        public DBDecimal LocalTotal2 { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalTotal2"]); } }
        public DBDecimal ExTax { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["ExTax"]); } }
        public DBDecimal LocalExTax { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalExTax"]); } }
        public DBDecimal Tax { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["Tax"]); } }
        public DBDecimal LocalTax { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalTax"]); } }
        public DBDecimal TaxCurrencyTax { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxCurrencyTax"]); } }
        public DBDecimal NetTotal { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["NetTotal"]); } }
        public DBDecimal LocalNetTotal { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalNetTotal"]); } }
        public DBDecimal PaymentAmt { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["PaymentAmt"]); } }
        public DBDecimal LocalPaymentAmt { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalPaymentAmt"]); } }
        public DBDecimal Outstanding { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["Outstanding"]); } }
        /// <summary>
        /// The column is read as text and turned into a boolean by TextToBoolean.
        /// </summary>
        public bool Cancelled { get { return CYDETOR.Data.Convert.TextToBoolean(myRow["Cancelled"]); } }
        /// <summary>
        /// A value with content is converted to Arial rich text before storage, so the getter
        /// returns the converted text, not the string that was set.
        /// </summary>
        public DBString Note { get { return CYDETOR.Data.Convert.ToDBString(myRow["Note"]); }
            set { 
                if (value.HasValue)
                    myRow["Note"] = CYDETOR.Misc.Rtf.ToArialRichText((string)value);
                else
                    myRow["Note"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// ExternalLinkText and ExternalLink use the same column. ExternalLink builds a new object
        /// bound to this row and column name on each read.
        /// </summary>
        public DBString ExternalLinkText { get { return CYDETOR.Data.Convert.ToDBString(myRow["ExternalLink"]); }
            set { myRow["ExternalLink"] = CYDETOR.Data.Convert.ToDBObject(value); } }
        public TelroNex.Common.ExternalLink ExternalLink
        {
            get { return new TelroNex.Common.ExternalLink(myRow, "ExternalLink"); }
        }

        /// <summary>
        /// The audit fields are read-only here.
        /// </summary>
        public DBDateTime LastModified { get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["LastModified"]); } }
        public DBString LastModifiedUserID { get { return CYDETOR.Data.Convert.ToDBString(myRow["LastModifiedUserID"]); } }
        public DBDateTime CreatedTimeStamp { get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["CreatedTimeStamp"]); } }
        public DBString CreatedUserID { get { return CYDETOR.Data.Convert.ToDBString(myRow["CreatedUserID"]); } }
        public DBString SourceType { get { return CYDETOR.Data.Convert.ToDBString(myRow["SourceType"]); }
            set { myRow["SourceType"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// SourceKey is stored exactly as given, without the null-to-DBNull mapping other setters
        /// use. The same holds for the Refer…DocKey properties below.
        /// </summary>
        public object SourceKey { get { return myRow["SourceKey"]; }
            set { myRow["SourceKey"] = value; }
        }
        public DBString RefNo2
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["RefNo2"]); }
            set { myRow["RefNo2"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBDateTime AgingDate
        {
            get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["AgingDate"]); }
            set
            {
                if (value.HasValue)
                    myRow["AgingDate"] = CYDETOR.Data.Convert.ToDBObject((DBDateTime)((DateTime)value).Date);
                else
                    myRow["AgingDate"] = DBNull.Value;
            }
        }
        public DBDecimal TaxableAmt { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxableAmt"]); } }
        public DBDecimal LocalTaxableAmt { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalTaxableAmt"]); } }
        public DBDecimal TaxCurrencyTaxableAmt { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxCurrencyTaxableAmt"]); } }
        public object ReferATMSJEDocKey
        {
            get { return myRow["ReferATMSJEDocKey"]; }
            set { myRow["ReferATMSJEDocKey"] = value; }
        }
        public DBString ReferATMSJEDocNo
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["ReferATMSJEDocNo"]); }
            set { myRow["ReferATMSJEDocNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBString ReferATMSJEIsNonTaxableSupply
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["ReferATMSJEIsNonTaxableSupply"]); }
            set { myRow["ReferATMSJEIsNonTaxableSupply"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// ReferISJEIsPayment and ReferCAJEIsPayment are read-only and parse their text column with
        /// TextToBoolean.
        /// </summary>
        public bool ReferISJEIsPayment
        {
            get
            {
                return CYDETOR.Data.Convert.TextToBoolean(myRow["ReferISJEIsPayment"]);
            }
        }
        public object ReferISJEDocKey
        {
            get { return myRow["ReferISJEDocKey"]; }
            set { myRow["ReferISJEDocKey"] = value; }
        }
        public DBString ReferISJEDocNo
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["ReferISJEDocNo"]); }
            set { myRow["ReferISJEDocNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBString ReferISJEIsNonTaxableSupply
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["ReferISJEIsNonTaxableSupply"]); }
            set { myRow["ReferISJEIsNonTaxableSupply"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public bool ReferCAJEIsPayment
        {
            get
            {
                return CYDETOR.Data.Convert.TextToBoolean(myRow["ReferCAJEIsPayment"]);
            }
        }
        public object ReferCAJEDocKey
        {
            get { return myRow["ReferCAJEDocKey"]; }
            set { myRow["ReferCAJEDocKey"] = value; }
        }
        public DBString ReferCAJEDocNo
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["ReferCAJEDocNo"]); }
            set { myRow["ReferCAJEDocNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
    }

    /// <summary>
    /// Detail row view with nullable DB* types. Unlike APInvoiceDTLEntity, Seq cannot be set here,
    /// and the Tax setter rounds and writes the Tax column itself instead of changing
    /// TaxAdjustment.
    /// </summary>
    public class APInvoiceDetailRecord : CYDETOR.TelroNex.Data.BaseRecord
    {
        DBSetting myDBSetting;
        Settings.DecimalSetting myDecimalSetting;

        internal APInvoiceDetailRecord(DBSetting dbSetting, DataRow row)
            : base(row)
        {
            myDBSetting = dbSetting;
            myDecimalSetting = TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting);
        }
        /// <summary>
        /// Read-only here. Reordering goes through APInvoiceDTLEntity.Seq, which renumbers the
        /// sibling lines.
        /// </summary>
        public int Seq { get { return CYDETOR.Data.Convert.ToInt32(myRow["Seq"]); } }
        public DBString AccNo { get { return CYDETOR.Data.Convert.ToDBString(myRow["AccNo"]); }
            set { myRow["AccNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBDecimal ToAccountRate
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["ToAccountRate"]); }
            set { myRow["ToAccountRate"] = myDecimalSetting.RoundToCurrencyRateDBObject(value); }
        }
        public DBString Description { get { return CYDETOR.Data.Convert.ToDBString(myRow["Description"]); }
            set { myRow["Description"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBString ProjNo { get { return CYDETOR.Data.Convert.ToDBString(myRow["ProjNo"]); }
            set { myRow["ProjNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBString DeptNo { get { return CYDETOR.Data.Convert.ToDBString(myRow["DeptNo"]); }
            set { myRow["DeptNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBString TaxType { get { return CYDETOR.Data.Convert.ToDBString(myRow["TaxType"]); }
            set { myRow["TaxType"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBDecimal TaxRate
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxRate"]); }
            set { myRow["TaxRate"] = myDecimalSetting.RoundToPercentDBObject(value); }
        }
        /// <summary>
        /// Writes Tax directly at currency precision, so a caller using this class sets the column
        /// value rather than an adjustment.
        /// </summary>
        public DBDecimal Tax
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["Tax"]); }
            set { myRow["Tax"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }
        public DBDecimal LocalTax 
        { 
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalTax"]); }
        }
        public DBDecimal TaxCurrencyTax 
        { 
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxCurrencyTax"]); }
        }
        public DBDecimal Amount
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["Amount"]); }
            set { myRow["Amount"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }
        public DBDecimal SubTotal{ get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["SubTotal"]); } }
        public DBDecimal LocalSubTotal { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalSubTotal"]); } }
        public DBDecimal TaxableAmt 
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxableAmt"]); }
            set { myRow["TaxableAmt"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }
        public DBDecimal NetAmount { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["NetAmount"]); } }
        public DBDecimal LocalNetAmount { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalNetAmount"]); } }
        public DBDecimal KnockOffAmount { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["KnockOffAmount"]); } }
    }

    /// <summary>
    /// Base for the invoice event arguments. MasterRecord reads the first row of the invoice's
    /// master table, so that table must have at least one row. Each read returns a new
    /// APInvoiceRecord over the same rows.
    /// </summary>
    [Serializable]
    public class APInvoiceEventArgs
    {
        private APInvoiceEntity myInvoice;
        private DBSetting myDBSetting;

        internal APInvoiceEventArgs(APInvoiceEntity invoice, DBSetting dbSetting)
        {
            myInvoice = invoice;
            myDBSetting = dbSetting;
        }
        public DBSetting DBSetting { get { return myDBSetting; } }
        public APInvoiceRecord MasterRecord { get { return new APInvoiceRecord(myDBSetting, myInvoice.APInvoiceTable.Rows[0], myInvoice.APInvoiceDTLTable); } }
    }

    /// <summary>
    /// A handler calls AbortSave to flag the save. The flag is internal and has no public way to be
    /// cleared, so once set it stays set for this instance.
    /// </summary>
    [Serializable]
    public class APInvoiceBeforeSaveEventArgs : APInvoiceEventArgs
    {
        internal bool myAbort = false;
        private string myErrorMessage = "";

        internal APInvoiceBeforeSaveEventArgs(APInvoiceEntity invoice, DBSetting dbSetting)
            : base(invoice, dbSetting)
        {
        }

        /// <summary>
        /// Starts as an empty string and is only changed by a handler.
        /// </summary>
        public string ErrorMessage
        {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }

        public void AbortSave()
        {
            myAbort = true;
        }
    }

    /// <summary>
    /// Same pattern as the save arguments: AbortDelete sets the internal flag and ErrorMessage
    /// carries the handler's text.
    /// </summary>
    [Serializable]
    public class APInvoiceBeforeDeleteEventArgs : APInvoiceEventArgs
    {
        internal bool myAbort = false;
        private string myErrorMessage = "";

        internal APInvoiceBeforeDeleteEventArgs(APInvoiceEntity invoice, DBSetting dbSetting)
            : base(invoice, dbSetting)
        {
        }

        public string ErrorMessage
        {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }

        public void AbortDelete()
        {
            myAbort = true;
        }
    }

    /// <summary>
    /// Carries the name of the master column that changed, alongside the usual invoice access.
    /// </summary>
    [Serializable]
    public class APInvoiceMasterColumnChangedEventArgs : APInvoiceEventArgs
    {
        private string myColumnName;

        internal APInvoiceMasterColumnChangedEventArgs(string columnName, APInvoiceEntity invoice, DBSetting dbSetting)
            : base(invoice, dbSetting)
        {
            myColumnName = columnName;
        }

        public string ChangedColumnName { get { return myColumnName; } }
    }

    /// <summary>
    /// Keeps the new detail row and its own DBSetting. CurrentDetailRecord wraps that row in a new
    /// APInvoiceDetailRecord on every read.
    /// </summary>
    [Serializable]
    public class APInvoiceNewDetailEventArgs : APInvoiceEventArgs
    {
        DataRow myDetailRow;
        private DBSetting myDBSetting;

        internal APInvoiceNewDetailEventArgs(APInvoiceEntity dn, DataRow detailRow, DBSetting dbSetting)
            : base(dn, dbSetting)
        {
            myDetailRow = detailRow;
            myDBSetting = dbSetting;
        }
        public APInvoiceDetailRecord CurrentDetailRecord { get { return new APInvoiceDetailRecord(myDBSetting, myDetailRow); } }
    }

    /// <summary>
    /// Carries both the changed column name and the detail row it belongs to. Each read of
    /// CurrentDetailRecord builds a new wrapper over that row.
    /// </summary>
    [Serializable]
    public class APInvoiceDetailColumnChangedEventArgs : APInvoiceEventArgs
    {
        private string myColumnName;
        DataRow myDetailRow;
        private DBSetting myDBSetting;

        internal APInvoiceDetailColumnChangedEventArgs(string columnName, APInvoiceEntity invoice, DataRow detailRow, DBSetting dbSetting)
            : base(invoice, dbSetting)
        {
            myColumnName = columnName;
            myDetailRow = detailRow;
            myDBSetting = dbSetting;
        }

        public string ChangedColumnName { get { return myColumnName; } }
        public APInvoiceDetailRecord CurrentDetailRecord { get { return new APInvoiceDetailRecord(myDBSetting, myDetailRow); } }
    }


    /// <summary>
    /// ReferISTaxableSupply and ReferATMSTaxableSupply define the same three one-letter codes as
    /// string constants.
    /// </summary>
    public class ReferISTaxableSupply
    {
        public const string TaxableSupply = "T";
        public const string NonTaxableSupply = "N";
        public const string Both = "B";
    }

    public class ReferATMSTaxableSupply
    {
        public const string TaxableSupply = "T";
        public const string NonTaxableSupply = "N";
        public const string Both = "B";
    }
}
