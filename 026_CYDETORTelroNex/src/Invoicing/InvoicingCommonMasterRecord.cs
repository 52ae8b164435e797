/*
 * Wraps one invoicing document-header DataRow in typed properties, reading and writing columns by
 * name through CYDETOR.Data.Convert. The constructor keeps the DBSetting and fetches the decimal
 * and general settings that the setters use. Money, rate and tax values are rounded before
 * storing, DocDate drops its time part, and Note is converted to rich text. CurrencyRate refuses a
 * non-one rate for the local currency and any rate at or below zero. Three parallel footer slots
 * each hold an amount, tax type, tax rate and tax, with local-currency copies read-only. Two
 * checking flags default to true and are only stored here for callers to read.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Text;

using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// All column access goes through myRow from BaseRecord, so a record object is valid only while
    /// that row is.
    /// </summary>
    public class InvoicingCommonMasterRecord : BaseRecord
    {
        /// <summary>
        /// Unlike the detail record, the database setting is kept so the DBSetting property can
        /// return it.
        /// </summary>
        CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Both settings are fetched once in the constructor. DecimalSetting supplies rounding, and
        /// GeneralSetting supplies the local currency code tested in the CurrencyRate setter.
        /// </summary>
        protected DecimalSetting myDecimalSetting;
        protected GeneralSetting myGeneralSetting;
        /// <summary>
        /// The two checking flags start true. Nothing in this class reads them; they are only
        /// stored and exposed through their properties.
        /// </summary>
        bool myEnableNoDetailItemChecking = true;
        bool myEnableZeroNetTotalChecking = true;

        /// <summary>
        /// The dbSetting is stored and also used to fetch both settings objects before any property
        /// can be used.
        /// </summary>
        public InvoicingCommonMasterRecord(CYDETOR.Data.DBSetting dbSetting, DataRow row)
            : base(row)
        {
            myDBSetting = dbSetting;

            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
        }
        
        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }

        /// <summary>
        /// Plain accessor over the flag; setting it has no effect inside this class.
        /// </summary>
        public bool EnableNoDetailItemChecking
        {
            get
            {
                return myEnableNoDetailItemChecking;
            }
            set
            {
                myEnableNoDetailItemChecking = value;
            }
        }

        public bool EnableZeroNetTotalChecking
        {
            get
            {
                return myEnableZeroNetTotalChecking;
            }
            set
            {
                myEnableZeroNetTotalChecking = value;
            }
        }

        /// <summary>
        /// Marked as primary key and read-only, yet a setter exists in code and writes the value
        /// unchanged.
        /// </summary>
        [ReadOnlyRecord(), PrimaryKey()]
        public CYDETOR.Data.DBString DocNo
        {
            get
            {
                return Convert.ToDBString(myRow["DocNo"]);
            }
            set
            {
                myRow["DocNo"] = Convert.ToDBObject(value);
            }
        }

        [ReadOnlyRecord()]
        public long DocKey
        {
            get
            {
                return Convert.ToInt64(myRow["DocKey"]);
            }
        }

        /// <summary>
        /// DocDate carries the DefaultValueProperty and LastDocDateRecord markers used by the
        /// record framework.
        /// </summary>
        [DefaultValueProperty()]
        [LastDocDateRecord()]
        public CYDETOR.Data.DBDateTime DocDate
        {
            get
            {
                return Convert.ToDBDateTime(myRow["DocDate"]);
            }
            set
            {
                // A value with a time part is cut to midnight of the same day through
                // DateTime.Date, so a 14:30 entry is stored with time 00:00. A null value is
                // written as DBNull.
                if (value.HasValue)
                    myRow["DocDate"] = Convert.ToDBObject(((DBDateTime)((DateTime)value).Date));
                else
                    myRow["DocDate"] = DBNull.Value;
            }
        }

        public CYDETOR.Data.DBString Phone1
        {
            get
            {
                return Convert.ToDBString(myRow["Phone1"]);
            }
            set
            {
                myRow["Phone1"] = Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBString Fax1
        {
            get
            {
                return Convert.ToDBString(myRow["Fax1"]);
            }
            set
            {
                myRow["Fax1"] = Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBString Attention
        {
            get
            {
                return Convert.ToDBString(myRow["Attention"]);
            }
            set
            {
                myRow["Attention"] = Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBString Ref
        {
            get
            {
                return Convert.ToDBString(myRow["Ref"]);
            }
            set
            {
                myRow["Ref"] = Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBString Description
        {
            get
            {
                return Convert.ToDBString(myRow["Description"]);
            }
            set
            {
                myRow["Description"] = Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBString DisplayTerm
        {
            get
            {
                return Convert.ToDBString(myRow["DisplayTerm"]);
            }
            set
            {
                myRow["DisplayTerm"] = Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBString BranchCode
        {
            get
            {
                return Convert.ToDBString(myRow["BranchCode"]);
            }
            set
            {
                myRow["BranchCode"] = Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBString InvAddr1
        {
            get
            {
                return Convert.ToDBString(myRow["InvAddr1"]);
            }
            set
            {
                myRow["InvAddr1"] = Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBString InvAddr2
        {
            get
            {
                return Convert.ToDBString(myRow["InvAddr2"]);
            }
            set
            {
                myRow["InvAddr2"] = Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBString InvAddr3
        {
            get
            {
                return Convert.ToDBString(myRow["InvAddr3"]);
            }
            set
            {
                myRow["InvAddr3"] = Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBString InvAddr4
        {
            get
            {
                return Convert.ToDBString(myRow["InvAddr4"]);
            }
            set
            {
                myRow["InvAddr4"] = Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// Total is marked as a calculated field and has no setter, so it cannot be assigned
        /// through this class.
        /// </summary>
        [CalculatedFieldRecord()]
        public CYDETOR.Data.DBDecimal Total
        {
            get
            {
                return Convert.ToDBDecimal(myRow["Total"]);
            }
        }

        /// <summary>
        /// Footer1 to Footer3 form three parallel slots. Each slot's amount, tax rate and tax are
        /// settable with currency rounding and its tax type is stored as given, while its local
        /// amount and local tax are read-only.
        /// </summary>
        [CalculatedFieldRecord()]
        public CYDETOR.Data.DBDecimal Footer1Amt
        {
            get
            {
                return Convert.ToDBDecimal(myRow["Footer1Amt"]);
            }
            set
            {
                myRow["Footer1Amt"] = myDecimalSetting.RoundToCurrencyDBObject(value); ;
            }
        }

        [CalculatedFieldRecord()]
        public CYDETOR.Data.DBDecimal Footer2Amt
        {
            get
            {
                return Convert.ToDBDecimal(myRow["Footer2Amt"]);
            }
            set
            {
                myRow["Footer2Amt"] = myDecimalSetting.RoundToCurrencyDBObject(value); ;
            }
        }

        [CalculatedFieldRecord()]
        public CYDETOR.Data.DBDecimal Footer3Amt
        {
            get
            {
                return Convert.ToDBDecimal(myRow["Footer3Amt"]);
            }
            set
            {
                myRow["Footer3Amt"] = myDecimalSetting.RoundToCurrencyDBObject(value); ;
            }
        }

        [ReadOnlyRecord()]
        public CYDETOR.Data.DBDecimal Footer1LocalAmt
        {
            get
            {
                return Convert.ToDBDecimal(myRow["Footer1LocalAmt"]);
            }
        }

        [ReadOnlyRecord()]
        public CYDETOR.Data.DBDecimal Footer2LocalAmt
        {
            get
            {
                return Convert.ToDBDecimal(myRow["Footer2LocalAmt"]);
            }
        }

        [ReadOnlyRecord()]
        public CYDETOR.Data.DBDecimal Footer3LocalAmt
        {
            get
            {
                return Convert.ToDBDecimal(myRow["Footer3LocalAmt"]);
            }
        }

        public CYDETOR.Data.DBString Footer1TaxType
        {
            get
            {
                return Convert.ToDBString(myRow["Footer1TaxType"]);
            }
            set
            {
                myRow["Footer1TaxType"] = Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBString Footer2TaxType
        {
            get
            {
                return Convert.ToDBString(myRow["Footer2TaxType"]);
            }
            set
            {
                myRow["Footer2TaxType"] = Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBString Footer3TaxType
        {
            get
            {
                return Convert.ToDBString(myRow["Footer3TaxType"]);
            }
            set
            {
                myRow["Footer3TaxType"] = Convert.ToDBObject(value);
            }
        }

        [CalculatedFieldRecord()]
        public CYDETOR.Data.DBDecimal Footer1TaxRate
        {
            get
            {
                return Convert.ToDBDecimal(myRow["Footer1TaxRate"]);
            }
            set
            {
                // Footer tax rates are rounded with the currency rule, the same as the footer
                // amounts.
                myRow["Footer1TaxRate"] = myDecimalSetting.RoundToCurrencyDBObject(value);
            }
        }

        [CalculatedFieldRecord()]
        public CYDETOR.Data.DBDecimal Footer2TaxRate
        {
            get
            {
                return Convert.ToDBDecimal(myRow["Footer2TaxRate"]);
            }
            set
            {
                myRow["Footer2TaxRate"] = myDecimalSetting.RoundToCurrencyDBObject(value);
            }
        }

        [CalculatedFieldRecord()]
        public CYDETOR.Data.DBDecimal Footer3TaxRate
        {
            get
            {
                return Convert.ToDBDecimal(myRow["Footer3TaxRate"]);
            }
            set
            {
                myRow["Footer3TaxRate"] = myDecimalSetting.RoundToCurrencyDBObject(value);
            }
        }

        [CalculatedFieldRecord()]
        public CYDETOR.Data.DBDecimal Footer1Tax
        {
            get
            {
                return Convert.ToDBDecimal(myRow["Footer1Tax"]);
            }
            set
            {
                myRow["Footer1Tax"] = myDecimalSetting.RoundToCurrencyDBObject(value);
            }
        }

        [CalculatedFieldRecord()]
        public CYDETOR.Data.DBDecimal Footer2Tax
        {
            get
            {
                return Convert.ToDBDecimal(myRow["Footer2Tax"]);
            }
            set
            {
                myRow["Footer2Tax"] = myDecimalSetting.RoundToCurrencyDBObject(value);
            }
        }

        [CalculatedFieldRecord()]
        public CYDETOR.Data.DBDecimal Footer3Tax
        {
            get
            {
                return Convert.ToDBDecimal(myRow["Footer3Tax"]);
            }
            set
            {
                myRow["Footer3Tax"] = myDecimalSetting.RoundToCurrencyDBObject(value);
            }
        }

        [ReadOnlyRecord()]
        public CYDETOR.Data.DBDecimal Footer1LocalTax
        {
            get
            {
                return Convert.ToDBDecimal(myRow["Footer1LocalTax"]);
            }
        }

        [ReadOnlyRecord()]
        public CYDETOR.Data.DBDecimal Footer2LocalTax
        {
            get
            {
                return Convert.ToDBDecimal(myRow["Footer2LocalTax"]);
            }
        }

        [ReadOnlyRecord()]
        public CYDETOR.Data.DBDecimal Footer3LocalTax
        {
            get
            {
                return Convert.ToDBDecimal(myRow["Footer3LocalTax"]);
            }
        }

        /// <summary>
        /// ExTax and LocalExTax are read-only getters.
        /// </summary>
        [ReadOnlyRecord()]
        public CYDETOR.Data.DBDecimal ExTax
        {
            get
            {
                return Convert.ToDBDecimal(myRow["ExTax"]);
            }
        }

        [ReadOnlyRecord()]
        public CYDETOR.Data.DBDecimal LocalExTax
        {
            get
            {
                return Convert.ToDBDecimal(myRow["LocalExTax"]);
            }
        }

        public CYDETOR.Data.DBString CurrencyCode
        {
            get
            {
                return Convert.ToDBString(myRow["CurrencyCode"]);
            }
            set
            {
                myRow["CurrencyCode"] = Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBDecimal CurrencyRate
        {
            get
            {
                // The rate is rounded on read as well as on write, so a stored value with extra
                // decimals still comes back at currency-rate precision.
                return myDecimalSetting.RoundToCurrencyRateDBDecimal(myRow["CurrencyRate"]);
            }
            set
            {
                // The local-currency check runs first. Example: with the local currency code, 1
                // passes, while 1.5 and also 0 throw
                // InvalidCurrencyRateForLocalCurrencyCodeException. With a foreign code, 0 or -2
                // reach the next check instead.
                if ((string)CurrencyCode == myGeneralSetting.LocalCurrencyCode && (decimal)value != decimal.One)
                {
                    throw new ContextException.InvalidCurrencyRateForLocalCurrencyCodeException();
                }

                // Any rate at or below zero is refused, and the localized CurrencyRate caption is
                // passed to the exception.
                if ((decimal)value <= decimal.Zero)
                {
                    throw new ContextException.ZeroNegativeCurrencyRateException(CYDETOR.Localization.Localizer.GetString(InvoicingStringId.CurrencyRate));
                }

                // Rounding happens only after both checks, so the tests see the value exactly as
                // it was passed in.
                myRow["CurrencyRate"] = myDecimalSetting.RoundToCurrencyRateDBObject(value);
            }
        }

        /// <summary>
        /// Unlike CurrencyRate, this rate is rounded on read and write but not checked for sign or
        /// local currency.
        /// </summary>
        public CYDETOR.Data.DBDecimal ToTaxCurrencyRate
        {
            get
            {
                return myDecimalSetting.RoundToCurrencyRateDBDecimal(myRow["ToTaxCurrencyRate"]);
            }
            set
            {
                myRow["ToTaxCurrencyRate"] = myDecimalSetting.RoundToCurrencyRateDBObject(value);
            }
        }
		
		/// <summary>
		/// NetTotal and LocalNetTotal are calculated fields with getters only.
		/// </summary>
		[CalculatedFieldRecord()]
        public CYDETOR.Data.DBDecimal NetTotal
        {
            get
            {
                return Convert.ToDBDecimal(myRow["NetTotal"]);
            }
        }

        [CalculatedFieldRecord()]
        public CYDETOR.Data.DBDecimal LocalNetTotal
        {
            get
            {
                return Convert.ToDBDecimal(myRow["LocalNetTotal"]);
            }
        }

        /// <summary>
        /// The header tax is settable with currency rounding; its local and tax-currency copies
        /// below are read-only.
        /// </summary>
        [CalculatedFieldRecord()]
        public CYDETOR.Data.DBDecimal Tax
        {
            get
            {
                return Convert.ToDBDecimal(myRow["Tax"]);
            }
            set
            {
                myRow["Tax"] = myDecimalSetting.RoundToCurrencyDBObject(value);
            }
        }

        [ReadOnlyRecord()]
        public CYDETOR.Data.DBDecimal LocalTax
        {
            get
            {
                return Convert.ToDBDecimal(myRow["LocalTax"]);
            }
        }

        [ReadOnlyRecord()]
        public CYDETOR.Data.DBDecimal TaxCurrencyTax
        {
            get
            {
                return Convert.ToDBDecimal(myRow["TaxCurrencyTax"]);
            }
        }

        public CYDETOR.Data.DBString Note
        {
            get
            {
                return Convert.ToDBString(myRow["Note"]);
            }
            set
            {
                // As with the detail FurtherDescription, a non-null note is stored as Arial rich
                // text. The getter returns that rich-text form, and null is stored as given.
                if (value.HasValue)
                {
                    myRow["Note"] = CYDETOR.Misc.Rtf.ToArialRichText((string)value);
                }
                else
                {
                    myRow["Note"] = Convert.ToDBObject(value);
                }
            }
        }

        public CYDETOR.Data.DBString Remark1
        {
            get
            {
                return Convert.ToDBString(myRow["Remark1"]);
            }
            set
            {
                myRow["Remark1"] = Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBString Remark2
        {
            get
            {
                return Convert.ToDBString(myRow["Remark2"]);
            }
            set
            {
                myRow["Remark2"] = Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBString Remark3
        {
            get
            {
                return Convert.ToDBString(myRow["Remark3"]);
            }
            set
            {
                myRow["Remark3"] = Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBString Remark4
        {
            get
            {
                return Convert.ToDBString(myRow["Remark4"]);
            }
            set
            {
                myRow["Remark4"] = Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// PrintCount is read as a 16-bit integer and cannot be changed through this record.
        /// </summary>
        [ReadOnlyRecord()]
        public short PrintCount
        {
            get
            {
                return Convert.ToInt16(myRow["PrintCount"]);
            }
        }

        [ReadOnlyRecord()]
        public bool Cancelled
        {
            get
            {
                return Convert.TextToBoolean(myRow["Cancelled"]);
            }
        }

        /// <summary>
        /// The audit and session-user markers on these read-only columns are left for the record
        /// framework to act on; this class only reads them.
        /// </summary>
        [ShouldAudit()]
        [ReadOnlyRecord()]
        public CYDETOR.Data.DBDateTime LastModified
        {
            get
            {
                return Convert.ToDBDateTime(myRow["LastModified"]);
            }
        }

        [ReadOnlyRecord()]
        [ShouldAudit()]
        [SessionUserIdRecord()]
        public CYDETOR.Data.DBString LastModifiedUserID
        {
            get
            {
                return Convert.ToDBString(myRow["LastModifiedUserID"]);
            }
        }

        [ReadOnlyRecord()]
        public CYDETOR.Data.DBDateTime CreatedTimeStamp
        {
            get
            {
                return Convert.ToDBDateTime(myRow["CreatedTimeStamp"]);
            }
        }

        [ReadOnlyRecord()]
        [ShouldAudit()]
        [SessionUserIdRecord()]
        public CYDETOR.Data.DBString CreatedUserID
        {
            get
            {
                return Convert.ToDBString(myRow["CreatedUserID"]);
            }
        }

        /// <summary>
        /// The property name differs from its column: it reads and writes the raw "ExternalLink"
        /// column as text.
        /// </summary>
        public CYDETOR.Data.DBString ExternalLinkText
        {
            get
            {
                return Convert.ToDBString(myRow["ExternalLink"]);
            }
            set
            {
                myRow["ExternalLink"] = Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// A new ExternalLink object is built on every read over the same row and "ExternalLink"
        /// column, so it shares its storage with ExternalLinkText.
        /// </summary>
        public ExternalLink ExternalLink
        {
            get
            {
                return new ExternalLink(myRow, "ExternalLink");
            }
        }

        public CYDETOR.Data.DBString RefDocNo
        {
            get
            {
                return Convert.ToDBString(myRow["RefDocNo"]);
            }
            set
            {
                myRow["RefDocNo"] = Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// Stored as text through BooleanToText and read back with TextToBoolean.
        /// </summary>
        public bool CanSync
        {
            get
            {
                return Convert.TextToBoolean(myRow["CanSync"]);
            }
            set
            {
                myRow["CanSync"] = Convert.BooleanToText(value);
            }
        }

        /// <summary>
        /// LastUpdate is read as a 32-bit integer, with a getter only.
        /// </summary>
        [ReadOnlyRecord()]
        public int LastUpdate
        {
            get
            {
                return Convert.ToInt32(myRow["LastUpdate"]);
            }
        }

        public CYDETOR.Data.DBString ShipVia
        {
            get
            {
                return Convert.ToDBString(myRow["ShipVia"]);
            }
            set
            {
                myRow["ShipVia"] = Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBString ShipInfo
        {
            get
            {
                return Convert.ToDBString(myRow["ShipInfo"]);
            }
            set
            {
                myRow["ShipInfo"] = Convert.ToDBObject(value);
            }
        }

		/// <summary>
		/// InclusiveTax is stored as text like CanSync; this class does not use it in any
		/// calculation.
		/// </summary>
		public bool InclusiveTax
        {
            get
            {
                return Convert.TextToBoolean(myRow["InclusiveTax"]);
            }
            set
            {
                myRow["InclusiveTax"] = Convert.BooleanToText(value);
            }
        }
    }
}
