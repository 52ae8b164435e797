/*
 * Wraps the data rows of a cash book document in typed records, one class each for the master row,
 * the detail lines, the payment lines and the imported-goods lines. Each property reads or writes
 * one named column through the Convert helpers. Amount, rate and percent setters round through a
 * DecimalSetting fetched for the record's DBSetting, and date setters drop the time of day.
 * CashBookRecord sits on a CashBook document and keeps arrays of its valid detail and payment
 * rows. It re-reads those arrays after each add or delete it performs, so indexes stay in step
 * with the document.
 */
using System;
using System.Text;
using System.Data;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Common;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GL.CashBook
{
    /// <summary>
    /// Adds public access to the underlying row on top of the detail record properties;
    /// CashBookRecord.NewDetail uses that Row to build a plain CashBookDetailRecord over the same
    /// row.
    /// </summary>
    public class CashBookDetail : CashBookDetailRecord
    {
        /// <summary>
        /// Internal, so only code in this assembly can create one.
        /// </summary>
        internal CashBookDetail(DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        {
        }

        public DataRow Row
        {
            get
            {
                return myRow;
            }
        }
    }

    /// <summary>
    /// Payment-line counterpart of CashBookDetail; NewPaymentDetail reads its Row to wrap the added
    /// row in a CashBookPaymentDetailRecord.
    /// </summary>
    public class CashBookPaymentDetail : CashBookPaymentDetailRecord
    {
        internal CashBookPaymentDetail(DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        {
        }

        public DataRow Row
        {
            get
            {
                return myRow;
            }
        }
    }

    /// <summary>
    /// Exposes the row of a withholding tax document line publicly, in the same way as the two
    /// classes above.
    /// </summary>
    public class CashBookWithholdingTaxDocDtl : CashBookWithholdingTaxDocDtlRecord
    {
        internal CashBookWithholdingTaxDocDtl(DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        {
        }

        public DataRow Row
        {
            get
            {
                return myRow;
            }
        }
    }

    /// <summary>
    /// Typed view of the master row columns shared by cash payments and cash receipts;
    /// CashBookRecord extends it with access to the detail and payment lines.
    /// </summary>
    public class CashBookCommonMasterRecord : BaseRecord
    {
        /// <summary>
        /// Holds the rounding rules that the currency rate setters apply before storing.
        /// </summary>
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

        internal CashBookCommonMasterRecord(DBSetting dbSetting, DataRow row)
            : base(row)
        {
            // Fetched once per record and reused by every rounding setter on it.
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
        }
        public long DocKey
        {
            get
            {
                return Convert.ToInt64(myRow["DocKey"]);
            }
        }
        /// <summary>
        /// The setter converts the wrapper back into a column value with ToDBObject, so an empty
        /// DBInt64 is written as whatever ToDBObject produces for no value.
        /// </summary>
        public DBInt64 GLTrxID
        {
            get
            {
                return Convert.ToDBInt64(myRow["GLTrxID"]);
            }
            set
            {
                myRow["GLTrxID"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public DBString DocNo
        {
            get
            {
                return Convert.ToDBString(myRow["DocNo"]);
            }
            set
            {
                myRow["DocNo"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public DBString DocNo2
        {
            get
            {
                return Convert.ToDBString(myRow["DocNo2"]);
            }
            set
            {
                myRow["DocNo2"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public DBDateTime DocDate
        {
            get
            {
                return Convert.ToDBDateTime(myRow["DocDate"]);
            }
            set
            {
                // Only the date part is kept; a value at 15:30 is stored as midnight of the same
                // day, and a value without content stores DBNull.
                if (value.HasValue)
                    myRow["DocDate"] = Convert.ToDBObject((DBDateTime)((DateTime)value).Date);
                else
                    myRow["DocDate"] = System.DBNull.Value;
            }
        }
        public DBDateTime TaxDate
        {
            get
            {
                return Convert.ToDBDateTime(myRow["TaxDate"]);
            }
            set
            {
                // Same rule as DocDate: the time of day is dropped, and a value without content
                // becomes DBNull.
                if (value.HasValue)
                    myRow["TaxDate"] = Convert.ToDBObject((DBDateTime)((DateTime)value).Date);
                else
                    myRow["TaxDate"] = System.DBNull.Value;
            }
        }
        /// <summary>
        /// Only the text "PV" reads as CashPayment; "OR", any other text and DBNull (whose ToString
        /// is empty) all read as CashReceipt. The setter writes "PV" for CashPayment and "OR" for
        /// every other value, so a round trip keeps the type.
        /// </summary>
        public CashBookType DocType
        {
            get
            {
                if (myRow["DocType"].ToString() == "PV")
                    return CashBookType.CashPayment;

                return CashBookType.CashReceipt;
            }
            set
            {
                if (value == CashBookType.CashPayment)
                    myRow["DocType"] = "PV";
                else
                    myRow["DocType"] = "OR";
            }
        }

        /// <summary>
        /// PayTo, ReceiveFrom and DealWith all read and write the one DealWith column, so setting
        /// any of them changes what the other two return.
        /// </summary>
        public DBString PayTo
        {
            get
            {
                return Convert.ToDBString(myRow["DealWith"]);
            }
            set
            {
                myRow["DealWith"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public DBString ReceiveFrom
        {
            get
            {
                return Convert.ToDBString(myRow["DealWith"]);
            }
            set
            {
                myRow["DealWith"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public DBString DealWith
        {
            get
            {
                return Convert.ToDBString(myRow["DealWith"]);
            }
            set
            {
                myRow["DealWith"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public DBString Description
        {
            get
            {
                return Convert.ToDBString(myRow["Description"]);
            }
            set
            {
                myRow["Description"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        /// <summary>
        /// Stored as text through BooleanToText and read back with TextToBoolean, not as a database
        /// boolean.
        /// </summary>
        public bool PostDetailDesc
        {
            get
            {
                return Convert.TextToBoolean(myRow["PostDetailDesc"]);
            }
            set
            {
                myRow["PostDetailDesc"] = CYDETOR.Data.Convert.BooleanToText(value);
            }
        }

        /// <summary>
        /// Total, Tax, NetTotal and TotalPayment have no setter here, so these master totals cannot
        /// be assigned through this record.
        /// </summary>
        public DBDecimal Total
        {
            get
            {
                return Convert.ToDBDecimal(myRow["Total"]);
            }
        }
        public DBDecimal Tax
        {
            get
            {
                return Convert.ToDBDecimal(myRow["Tax"]);
            }
        }
        public DBDecimal NetTotal
        {
            get
            {
                return Convert.ToDBDecimal(myRow["NetTotal"]);
            }
        }
        public DBDecimal TotalPayment
        {
            get
            {
                return Convert.ToDBDecimal(myRow["TotalPayment"]);
            }
        }
        public DBString Note
        {
            get
            {
                return Convert.ToDBString(myRow["Note"]);
            }
            set
            {
                // A non-empty value is converted to Arial rich text before it is stored, so the
                // getter returns that converted text rather than the plain string that was
                // assigned; an empty value is written through ToDBObject unchanged.
                if (value.HasValue)
                {
                    myRow["Note"] = Rtf.ToArialRichText((string)value);
                }
                else
                {
                    myRow["Note"] = CYDETOR.Data.Convert.ToDBObject(value);
                }
            }
        }

        public DBString CurrencyCode
        {
            get
            {
                return Convert.ToDBString(myRow["CurrencyCode"]);
            }
            set
            {
                myRow["CurrencyCode"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        /// <summary>
        /// Returns a plain decimal rather than DBDecimal.
        /// </summary>
        public decimal CurrencyRate
        {
            get
            {
                return Convert.ToDecimal(myRow["CurrencyRate"]);
            }
            set
            {
                // A rate of zero or less is rejected with an exception that carries the localized
                // field name, so the row keeps its old rate; an accepted rate is rounded by
                // RoundCurrencyRate before it is stored.
                if (value <= 0)
                    throw new CYDETOR.TelroNex.ContextException.ZeroNegativeCurrencyRateException(Localizer.GetString(CashBookString.CurrencyRate));

                myRow["CurrencyRate"] = myDecimalSetting.RoundCurrencyRate(value);
            }
        }
        public decimal ToTaxCurrencyRate
        {
            get
            {
                return Convert.ToDecimal(myRow["ToTaxCurrencyRate"]);
            }
            set
            {
                // Same check and rounding as CurrencyRate, but the exception names the tax
                // currency rate field.
                if (value <= 0)
                    throw new CYDETOR.TelroNex.ContextException.ZeroNegativeCurrencyRateException(Localizer.GetString(CashBookString.ToTaxCurrencyRate));

                myRow["ToTaxCurrencyRate"] = myDecimalSetting.RoundCurrencyRate(value);
            }
        }

        /// <summary>
        /// PrintCount, Cancelled and the created and modified audit fields are read-only through
        /// this record.
        /// </summary>
        public short PrintCount
        {
            get
            {
                return Convert.ToInt16(myRow["PrintCount"]);
            }
        }
        public bool Cancelled
        {
            get
            {
                return Convert.TextToBoolean(myRow["Cancelled"]);
            }
        }
        public DBDateTime LastModified
        {
            get
            {
                return Convert.ToDBDateTime(myRow["LastModified"]);
            }
        }
        public DBString LastModifiedUserID
        {
            get
            {
                return Convert.ToDBString(myRow["LastModifiedUserID"]);
            }
        }
        public DBDateTime CreatedTimeStamp
        {
            get
            {
                return Convert.ToDBDateTime(myRow["CreatedTimeStamp"]);
            }
        }
        public DBString CreatedUserID
        {
            get
            {
                return Convert.ToDBString(myRow["CreatedUserID"]);
            }
        }
        /// <summary>
        /// Raw text of the ExternalLink column, which the ExternalLink property also reads.
        /// </summary>
        public DBString ExternalLinkText
        {
            get
            {
                return Convert.ToDBString(myRow["ExternalLink"]);
            }
            set
            {
                myRow["ExternalLink"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        /// <summary>
        /// Each read builds a new ExternalLink object over the same row and column, so the object
        /// shares its data with ExternalLinkText.
        /// </summary>
        public ExternalLink ExternalLink
        {
            get
            {
                return new ExternalLink(myRow, "ExternalLink");
            }
        }
        public DBString SourceType
        {
            get
            {
                return Convert.ToDBString(myRow["SourceType"]);
            }
            set
            {
                myRow["SourceType"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public long SourceKey
        {
            get
            {
                return Convert.ToInt64(myRow["SourceKey"]);
            }
            set
            {
                // Stored as the raw long without conversion or rounding.
                myRow["SourceKey"] = value;
            }
        }

        public bool InclusiveTax
        {
            get
            {
                return Convert.TextToBoolean(myRow["InclusiveTax"]);
            }
            set
            {
                myRow["InclusiveTax"] = CYDETOR.Data.Convert.BooleanToText(value);
            }
        }
        /// <summary>
        /// TotalExTax, LocalTotalExTax and TaxableAmt are read-only here.
        /// </summary>
        public DBDecimal TotalExTax
        {
            get
            {
                return Convert.ToDBDecimal(myRow["TotalExTax"]);
            }
        }
        public DBDecimal LocalTotalExTax
        {
            get
            {
                return Convert.ToDBDecimal(myRow["LocalTotalExTax"]);
            }
        }
        public DBDecimal TaxableAmt
        {
            get
            {
                return Convert.ToDBDecimal(myRow["TaxableAmt"]);
            }
        }

        public DocumentRoundingMethod RoundingMethod
        {
            get
            {
                // The column value is unboxed straight to the enum, and the setter writes the
                // enum's int value.
                return (DocumentRoundingMethod)myRow["RoundingMethod"];
            }
            set
            {
                myRow["RoundingMethod"] = (int)value;
            }
        }
    }

    /// <summary>
    /// The record for one CashBook document. It is built from the document's master row and
    /// DBSetting, and it reaches the document's detail and payment rows through the arrays cached
    /// below.
    /// </summary>
    public class CashBookRecord : CashBookCommonMasterRecord
    {
        protected CashBook myCashBook;
        /// <summary>
        /// These arrays are what GetDetailRecord, DetailCount and the delete methods index into.
        /// They are refreshed only by this class's own add and delete calls, so rows that other
        /// code adds to or removes from the CashBook do not show up until then.
        /// </summary>
        protected DataRow[] myDetailRows;
        protected DataRow[] myPaymentDetailRows;

        internal CashBookRecord(CashBook doc)
            : base(doc.Command.DBSetting, doc.MasterRow)
        {
            myCashBook = doc;
            myDetailRows = doc.GetValidDetailRows();
            myPaymentDetailRows = doc.GetValidPaymentRows();
        }

        /// <summary>
        /// The index is not range-checked here, so an out-of-range index fails when the array is
        /// read. Each call returns a new wrapper over the same row, so two records for one index
        /// edit the same data.
        /// </summary>
        public CashBookDetailRecord GetDetailRecord(int index)
        {
            return new CashBookDetailRecord(myCashBook.Command.DBSetting, myDetailRows[index]);
        }
        /// <summary>
        /// The row is added through the CashBook, then the detail array is re-read. The returned
        /// record wraps the new row directly, so the caller does not need to know its index.
        /// </summary>
        public CashBookDetailRecord NewDetail()
        {
            CashBookDetail detail = myCashBook.AddDetail();
            myDetailRows = myCashBook.GetValidDetailRows();
            return new CashBookDetailRecord(myCashBook.Command.DBSetting, detail.Row);
        }
        /// <summary>
        /// The index is checked against the cached array and the row is then deleted by its DtlKey.
        /// The array is re-read only when the CashBook reports success, and later rows may shift
        /// down, so a loop over the lines should re-read DetailCount after each delete.
        /// </summary>
        public bool DeleteDetailRecord(int index)
        {
            if (index < 0 || index >= myDetailRows.Length)
                throw new ArgumentException("index not in valid range.");

            long dtlKey = Convert.ToInt64(myDetailRows[index]["DtlKey"]);

            if (myCashBook.DeleteDetail(dtlKey))
            {
                myDetailRows = myCashBook.GetValidDetailRows();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Length of the cached array, which is current only up to the last add or delete made
        /// through this record.
        /// </summary>
        public int DetailCount
        {
            get
            {
                return myDetailRows.Length;
            }
        }

        /// <summary>
        /// Payment-line counterpart of GetDetailRecord, with the same lack of a range check and a
        /// new wrapper on each call.
        /// </summary>
        public CashBookPaymentDetailRecord GetPaymentDetailRecord(int index)
        {
            return new CashBookPaymentDetailRecord(myCashBook.Command.DBSetting, myPaymentDetailRows[index]);
        }
        /// <summary>
        /// Adds a payment line through the CashBook, re-reads the payment array, and wraps the
        /// added row directly.
        /// </summary>
        public CashBookPaymentDetailRecord NewPaymentDetail()
        {
            CashBookPaymentDetail detail = myCashBook.AddPaymentDetail();
            myPaymentDetailRows = myCashBook.GetValidPaymentRows();
            return new CashBookPaymentDetailRecord(myCashBook.Command.DBSetting, detail.Row);
        }
        /// <summary>
        /// Checks the index, deletes by DtlKey, and re-reads the payment array only when the
        /// deletion succeeds, like DeleteDetailRecord.
        /// </summary>
        public bool DeletePaymentDetailRecord(int index)
        {
            if (index < 0 || index >= myPaymentDetailRows.Length)
                throw new ArgumentException("index not in valid range.");

            long dtlKey = Convert.ToInt64(myPaymentDetailRows[index]["DtlKey"]);

            if (myCashBook.DeletePaymentDetail(dtlKey))
            {
                myPaymentDetailRows = myCashBook.GetValidPaymentRows();
                return true;
            }
            else
                return false;
        }
        public int PaymentDetailCount
        {
            get
            {
                return myPaymentDetailRows.Length;
            }
        }

        /// <summary>
        /// Passes the format name straight to the CashBook's DocNoFormatName property.
        /// </summary>
        public void SetDocNoFormatName(string formatName)
        {
            myCashBook.DocNoFormatName = formatName;
        }

        /// <summary>
        /// Kept on the CashBook rather than on this record, so any other record built over the same
        /// document sees the same value.
        /// </summary>
        public object UserData
        {
            get
            {
                return myCashBook.UserData;
            }
            set
            {
                myCashBook.UserData = value;
            }
        }
    }

    /// <summary>
    /// Typed view of one detail row of a cash book, used by CashBookRecord and as the base of
    /// CashBookDetail.
    /// </summary>
    public class CashBookDetailRecord : BaseRecord
    {
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

        internal CashBookDetailRecord(DBSetting dbSetting, DataRow row)
            : base(row)
        {
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
        }

        public long DtlKey
        {
            get
            {
                return Convert.ToInt64(myRow["DtlKey"]);
            }
        }
        public int Seq
        {
            get
            {
                return Convert.ToInt32(myRow["Seq"]);
            }
        }
        public DBString AccNo
        {
            get
            {
                return Convert.ToDBString(myRow["AccNo"]);
            }
            set
            {
                myRow["AccNo"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        /// <summary>
        /// Takes a DBDecimal, so the value can be empty. It is rounded by the currency-rate rule
        /// and, unlike the master CurrencyRate, gets no check for zero or negative values.
        /// </summary>
        public DBDecimal ToAccountRate
        {
            get
            {
                return Convert.ToDBDecimal(myRow["ToAccountRate"]);
            }
            set
            {
                myRow["ToAccountRate"] = myDecimalSetting.RoundToCurrencyRateDBObject(value);
            }
        }
        public DBString Description
        {
            get
            {
                return Convert.ToDBString(myRow["Description"]);
            }
            set
            {
                myRow["Description"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public DBString FurtherDescription
        {
            get
            {
                return Convert.ToDBString(myRow["FurtherDescription"]);
            }
            set
            {
                // As with the master Note, a non-empty value is stored as Arial rich text, so a
                // read returns the converted text.
                if (value.HasValue)
                {
                    myRow["FurtherDescription"] = Rtf.ToArialRichText((string)value);
                }
                else
                {
                    myRow["FurtherDescription"] = CYDETOR.Data.Convert.ToDBObject(value);
                }
            }
        }
        public DBString ProjNo
        {
            get
            {
                return Convert.ToDBString(myRow["ProjNo"]);
            }
            set
            {
                myRow["ProjNo"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public DBString DeptNo
        {
            get
            {
                return Convert.ToDBString(myRow["DeptNo"]);
            }
            set
            {
                myRow["DeptNo"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public DBString SalesAgent
        {
            get
            {
                return Convert.ToDBString(myRow["SalesAgent"]);
            }
            set
            {
                myRow["SalesAgent"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        public DBString TaxType
        {
            get
            {
                return Convert.ToDBString(myRow["TaxType"]);
            }
            set
            {
                myRow["TaxType"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public DBDecimal TaxRate
        {
            get
            {
                return Convert.ToDBDecimal(myRow["TaxRate"]);
            }
            set
            {
                // Rounded by the percent rule, not the currency rule.
                myRow["TaxRate"] = myDecimalSetting.RoundToPercentDBObject(value);
            }
        }
        /// <summary>
        /// Maps to the column TaxableAmt.
        /// </summary>
        public DBDecimal TaxableAmount
        {
            get
            {
                return Convert.ToDBDecimal(myRow["TaxableAmt"]);
            }
            set
            {
                myRow["TaxableAmt"] = myDecimalSetting.RoundToCurrencyDBObject(value);
            }
        }
        public DBDecimal TaxAdjustment
        {
            get
            {
                return Convert.ToDBDecimal(myRow["TaxAdjustment"]);
            }
            set
            {
                myRow["TaxAdjustment"] = myDecimalSetting.RoundToCurrencyDBObject(value);
            }
        }
        public DBDecimal LocalTaxAdjustment
        {
            get
            {
                return Convert.ToDBDecimal(myRow["LocalTaxAdjustment"]);
            }
            set
            {
                myRow["LocalTaxAdjustment"] = myDecimalSetting.RoundToCurrencyDBObject(value);
            }
        }
        /// <summary>
        /// The getter reads the Tax column, but the setter never writes it. The setter rounds the
        /// requested tax and stores its difference from the current Tax in TaxAdjustment, replacing
        /// any earlier adjustment. With Tax at 10.00, assigning 10.50 stores a TaxAdjustment of
        /// 0.50 under two-decimal rounding.
        /// </summary>
        public DBDecimal Tax
        {
            get
            {
                return Convert.ToDBDecimal(myRow["Tax"]);
            }
            set
            {
                myRow["TaxAdjustment"] = myDecimalSetting.RoundCurrency((decimal)value) - (decimal)this.Tax;
            }
        }

        public DBString TaxPermitNo
        {
            get
            {
                return Convert.ToDBString(myRow["TaxPermitNo"]);
            }
            set
            {
                myRow["TaxPermitNo"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public DBString TaxExportCountry
        {
            get
            {
                return Convert.ToDBString(myRow["TaxExportCountry"]);
            }
            set
            {
                myRow["TaxExportCountry"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// Rounded to currency before it is stored; LocalAmount below has no setter.
        /// </summary>
        public DBDecimal Amount
        {
            get
            {
                return Convert.ToDBDecimal(myRow["Amount"]);
            }
            set
            {
                myRow["Amount"] = myDecimalSetting.RoundToCurrencyDBObject(value);
            }
        }
        public DBDecimal LocalAmount
        {
            get
            {
                return Convert.ToDBDecimal(myRow["LocalAmount"]);
            }
        }
        /// <summary>
        /// Has its own setter, rounded the same way as Amount.
        /// </summary>
        public DBDecimal RCHQAmount
        {
            get
            {
                return Convert.ToDBDecimal(myRow["RCHQAmount"]);
            }
            set
            {
                myRow["RCHQAmount"] = myDecimalSetting.RoundToCurrencyDBObject(value);
            }
        }

        public DBString TaxBRNo
        {
            get
            {
                return Convert.ToDBString(myRow["TaxBRNo"]);
            }
            set
            {
                myRow["TaxBRNo"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public DBString TaxRegisterNo
        {
            get
            {
                return Convert.ToDBString(myRow["TaxRegisterNo"]);
            }
            set
            {
                myRow["TaxRegisterNo"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public DBDateTime TaxBillDate
        {
            get
            {
                return Convert.ToDBDateTime(myRow["TaxBillDate"]);
            }
            set
            {
                // The time of day is dropped, and a value without content stores DBNull.
                if (value.HasValue)
                    myRow["TaxBillDate"] = Convert.ToDBObject((DBDateTime)((DateTime)value).Date);
                else
                    myRow["TaxBillDate"] = System.DBNull.Value;
            }
        }
        public DBString TaxBName
        {
            get
            {
                return Convert.ToDBString(myRow["TaxBName"]);
            }
            set
            {
                myRow["TaxBName"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public DBString TaxRefNo
        {
            get
            {
                return Convert.ToDBString(myRow["TaxRefNo"]);
            }
            set
            {
                myRow["TaxRefNo"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// Per-line inclusive tax flag, stored as text. The ex-tax and with-tax amounts that follow
        /// are read-only.
        /// </summary>
        public bool InclusiveTax
        {
            get
            {
                return Convert.TextToBoolean(myRow["InclusiveTax"]);
            }
            set
            {
                myRow["InclusiveTax"] = CYDETOR.Data.Convert.BooleanToText(value);
            }
        }
        public DBDecimal AmountExTax
        {
            get
            {
                return Convert.ToDBDecimal(myRow["AmountExTax"]);
            }
        }
        public DBDecimal LocalAmountExTax
        {
            get
            {
                return Convert.ToDBDecimal(myRow["LocalAmountExTax"]);
            }
        }
        public DBDecimal AmountWithTax
        {
            get
            {
                return Convert.ToDBDecimal(myRow["AmountWithTax"]);
            }
        }
        public DBDecimal LocalAmountWithTax
        {
            get
            {
                return Convert.ToDBDecimal(myRow["LocalAmountWithTax"]);
            }
        }
        /// <summary>
        /// Stored as text through BooleanToText.
        /// </summary>
        public bool NegativeKOPayment
        {
            get
            {
                return Convert.TextToBoolean(myRow["NegativeKOPayment"]);
            }
            set
            {
                myRow["NegativeKOPayment"] = CYDETOR.Data.Convert.BooleanToText(value);
            }
        }
    }

    /// <summary>
    /// Typed view of an imported-goods row. It has its own tax fields and its own CurrencyRate, and
    /// it refers back to the cash book by DocKey and CBDtlKey, and to its source by SourceType,
    /// SourceDtlKey and SourceDtlType.
    /// </summary>
    public class CashBookImportedGoodsDetailRecord : BaseRecord
    {
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

        internal CashBookImportedGoodsDetailRecord(DBSetting dbSetting, DataRow row)
            : base(row)
        {
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
        }

        public long DtlKey
        {
            get
            {
                return Convert.ToInt64(myRow["DtlKey"]);
            }
        }
        public int Seq
        {
            get
            {
                return Convert.ToInt32(myRow["Seq"]);
            }
        }
        public DBString TaxType
        {
            get
            {
                return Convert.ToDBString(myRow["TaxType"]);
            }
            set
            {
                myRow["TaxType"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public DBDecimal TaxRate
        {
            get
            {
                return Convert.ToDBDecimal(myRow["TaxRate"]);
            }
            set
            {
                myRow["TaxRate"] = myDecimalSetting.RoundToPercentDBObject(value);
            }
        }
        public DBDecimal TaxableAmount
        {
            get
            {
                return Convert.ToDBDecimal(myRow["TaxableAmt"]);
            }
            set
            {
                myRow["TaxableAmt"] = myDecimalSetting.RoundToCurrencyDBObject(value);
            }
        }
        public decimal CurrencyRate
        {
            get
            {
                return Convert.ToDecimal(myRow["CurrencyRate"]);
            }
            set
            {
                // Zero and negative rates are rejected with an exception naming the custom
                // assessed currency rate; valid rates are rounded by RoundCurrencyRate.
                if (value <= 0)
                    throw new CYDETOR.TelroNex.ContextException.ZeroNegativeCurrencyRateException(Localizer.GetString(CashBookString.CustomAssessedCurrencyRate));

                myRow["CurrencyRate"] = myDecimalSetting.RoundCurrencyRate(value);
            }
        }
        public DBDecimal TaxAdjustment
        {
            get
            {
                return Convert.ToDBDecimal(myRow["TaxAdjustment"]);
            }
            set
            {
                myRow["TaxAdjustment"] = myDecimalSetting.RoundToCurrencyDBObject(value);
            }
        }
        public DBDecimal LocalTaxAdjustment
        {
            get
            {
                return Convert.ToDBDecimal(myRow["LocalTaxAdjustment"]);
            }
            set
            {
                myRow["LocalTaxAdjustment"] = myDecimalSetting.RoundToCurrencyDBObject(value);
            }
        }
        public DBDecimal Tax
        {
            get
            {
                return Convert.ToDBDecimal(myRow["Tax"]);
            }
            // Like the detail Tax setter, this writes the rounded requested tax minus the current
            // Tax into TaxAdjustment and leaves the Tax column untouched.
            set
            {
                myRow["TaxAdjustment"] = myDecimalSetting.RoundCurrency((decimal)value) - (decimal)this.Tax;
            }
        }

        public DBString TaxPermitNo
        {
            get
            {
                return Convert.ToDBString(myRow["TaxPermitNo"]);
            }
            set
            {
                myRow["TaxPermitNo"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        public long DocKey
        {
            get
            {
                return Convert.ToInt64(myRow["DocKey"]);
            }
        }
        public long CBDtlKey
        {
            get
            {
                return Convert.ToInt64(myRow["CBDtlKey"]);
            }
        }
        /// <summary>
        /// Returns a plain string through ToString, so DBNull reads as an empty string, unlike the
        /// DBString properties.
        /// </summary>
        public string SourceType
        {
            get
            {
                return myRow["SourceType"].ToString();
            }
        }
        public long SourceDtlKey
        {
            get
            {
                return Convert.ToInt64(myRow["SourceDtlKey"]);
            }
        }
        public long SourceDtlType
        {
            get
            {
                return Convert.ToInt64(myRow["SourceDtlType"]);
            }
        }
    }

    /// <summary>
    /// Typed view of one payment row: payment method, cheque and bank rate details, bank charge
    /// with its tax and analysis codes, the paid amount and returned cheque data.
    /// </summary>
    public class CashBookPaymentDetailRecord : BaseRecord
    {
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

        internal CashBookPaymentDetailRecord(DBSetting dbSetting, DataRow row)
            : base(row)
        {
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
        }

        public long DtlKey
        {
            get
            {
                return Convert.ToInt64(myRow["DtlKey"]);
            }
        }
        public int Seq
        {
            get
            {
                return Convert.ToInt32(myRow["Seq"]);
            }
        }

        public DBString PaymentMethod
        {
            get
            {
                return Convert.ToDBString(myRow["PaymentMethod"]);
            }
            set
            {
                myRow["PaymentMethod"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public DBString PaymentBy
        {
            get
            {
                return Convert.ToDBString(myRow["PaymentBy"]);
            }
            set
            {
                myRow["PaymentBy"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public DBString ChequeNo
        {
            get
            {
                return Convert.ToDBString(myRow["ChequeNo"]);
            }
            set
            {
                myRow["ChequeNo"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public DBDecimal ToBankRate
        {
            get
            {
                return Convert.ToDBDecimal(myRow["ToBankRate"]);
            }
            set
            {
                // Takes a DBDecimal and rounds it by the currency-rate rule; empty values are
                // allowed and there is no positivity check.
                myRow["ToBankRate"] = myDecimalSetting.RoundToCurrencyRateDBObject(value);
            }
        }
        public short FloatDay
        {
            get
            {
                return Convert.ToInt16(myRow["FloatDay"]);
            }
            set
            {
                // Stored as the raw short without conversion.
                myRow["FloatDay"] = value;
            }
        }
        public DBDecimal BankCharge
        {
            get
            {
                return Convert.ToDBDecimal(myRow["BankCharge"]);
            }
            set
            {
                myRow["BankCharge"] = myDecimalSetting.RoundToCurrencyDBObject(value);
            }
        }
        public DBString BankChargeTaxType
        {
            get
            {
                return Convert.ToDBString(myRow["BankChargeTaxType"]);
            }
            set
            {
                myRow["BankChargeTaxType"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public DBDecimal BankChargeTaxRate
        {
            get
            {
                return Convert.ToDBDecimal(myRow["BankChargeTaxRate"]);
            }
            set
            {
                // Rounded by the currency rule, the same rule used for BankCharge and
                // BankChargeTax.
                myRow["BankChargeTaxRate"] = myDecimalSetting.RoundToCurrencyDBObject(value);
            }
        }
        public DBDecimal BankChargeTax
        {
            get
            {
                return Convert.ToDBDecimal(myRow["BankChargeTax"]);
            }
            set
            {
                myRow["BankChargeTax"] = myDecimalSetting.RoundToCurrencyDBObject(value);
            }
        }
        public DBString BankChargeTaxRefNo
        {
            get
            {
                return Convert.ToDBString(myRow["BankChargeTaxRefNo"]);
            }
            set
            {
                myRow["BankChargeTaxRefNo"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public DBString BankChargeProjNo
        {
            get
            {
                return Convert.ToDBString(myRow["BankChargeProjNo"]);
            }
            set
            {
                myRow["BankChargeProjNo"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public DBString BankChargeDeptNo
        {
            get
            {
                return Convert.ToDBString(myRow["BankChargeDeptNo"]);
            }
            set
            {
                myRow["BankChargeDeptNo"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        public DBDecimal PaymentAmount
        {
            get
            {
                // Maps to the column PaymentAmt and is rounded to currency on write.
                return Convert.ToDBDecimal(myRow["PaymentAmt"]);
            }
            set
            {
                myRow["PaymentAmt"] = myDecimalSetting.RoundToCurrencyDBObject(value);
            }
        }

        /// <summary>
        /// Maps to the text flag column IsRCHQ.
        /// </summary>
        public bool IsReturnedCheque
        {
            get
            {
                return Convert.TextToBoolean(myRow["IsRCHQ"]);
            }
            set
            {
                myRow["IsRCHQ"] = CYDETOR.Data.Convert.BooleanToText(value);
            }
        }

        /// <summary>
        /// Maps to RCHQDate; the setter drops the time of day and stores DBNull for a value without
        /// content.
        /// </summary>
        public DBDateTime ReturnedChequeDate
        {
            get
            {
                return Convert.ToDBDateTime(myRow["RCHQDate"]);
            }
            set
            {
                if (value.HasValue)
                    myRow["RCHQDate"] = Convert.ToDBObject((DBDateTime)((DateTime)value).Date);
                else
                    myRow["RCHQDate"] = System.DBNull.Value;
            }
        }

        /// <summary>
        /// Read-only through this record.
        /// </summary>
        public DBDecimal WithholdingTax
        {
            get
            {
                return Convert.ToDBDecimal(myRow["WithholdingTax"]);
            }
        }
    }
}
