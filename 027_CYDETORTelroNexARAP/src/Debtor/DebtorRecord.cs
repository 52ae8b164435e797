/*
 * Gives a typed view over one debtor's data rows. Each property reads a column of the debtor
 * DataRow and converts it to a nullable DB type, and each setter converts back and writes into the
 * same row. The one exception is ControlAccount, which goes to the matching GL master row instead.
 * Money, percent and bonus-point setters round through a DecimalSetting fetched in the
 * constructor. Date setters drop the time of day, Note is turned into rich text, and flags are
 * stored as text. The class only changes the DataRows in memory and has no save step.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.ARAP.Debtor
{
    using Data = CYDETOR.Data;

    public class DebtorRecord : BaseRecord
    {
        #region Private Variables
        /// <summary>
        /// The GL master row for the same account. Only ControlAccount reads or writes it; every
        /// other property uses the debtor row kept by BaseRecord.
        /// </summary>
        private DataRow myGLMastRow;
        private DBSetting myDBSetting;
        private DecimalSetting myDecimalSetting;
        #endregion

        #region Constructors
        /// <summary>
        /// Takes the debtor row, which goes to BaseRecord, and its GL master row separately.
        /// Neither is checked here, so a null glMastRow only fails when ControlAccount is used.
        /// </summary>
        internal DebtorRecord(DBSetting dbSetting, DataRow row, DataRow glMastRow)
            : base(row)
        {
            myGLMastRow = glMastRow;
            myDBSetting = dbSetting;
            // Fetched once here and reused by the rounding setters of CreditLimit, OverdueLimit,
            // DiscountPercent and OpeningBonusPoint.
            myDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Debtor Code. 
        /// </summary>
        /// <remarks>From COA master file</remarks>
        public DBString AccNo
        {
            // The getter converts the raw column value with ToDBString and the setter converts
            // back with ToDBObject. The string properties below follow this same pair unless a
            // comment says otherwise.
            get { return CYDETOR.Data.Convert.ToDBString(myRow["AccNo"]); }
            set { myRow["AccNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Name of the Debtor
        /// </summary>
        public DBString CompanyName
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["CompanyName"]); }
            set { myRow["CompanyName"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Name of the Debtor (In BM)
        /// </summary>
        public DBString Desc2
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["Desc2"]); }
            set { myRow["Desc2"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Debtor Business Registration No
        /// </summary>
        public DBString RegisterNo
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["RegisterNo"]); }
            set { myRow["RegisterNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Address Line 1
        /// </summary>
        public DBString Address1
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["Address1"]); }
            set { myRow["Address1"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Address Line 2
        /// </summary>
        public DBString Address2
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["Address2"]); }
            set { myRow["Address2"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Address Line 3
        /// </summary>
        public DBString Address3
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["Address3"]); }
            set { myRow["Address3"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Address Line 4
        /// </summary>
        public DBString Address4
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["Address4"]); }
            set { myRow["Address4"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Post Code
        /// </summary>
        public DBString PostCode
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["PostCode"]); }
            set { myRow["PostCode"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Delivery Address Line 1
        /// </summary>
        public DBString DeliverAddr1
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["DeliverAddr1"]); }
            set { myRow["DeliverAddr1"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Delivery Address Line 2
        /// </summary>
        public DBString DeliverAddr2
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["DeliverAddr2"]); }
            set { myRow["DeliverAddr2"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Delivery Address Line 3
        /// </summary>
        public DBString DeliverAddr3
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["DeliverAddr3"]); }
            set { myRow["DeliverAddr3"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Delivery Address Line 4
        /// </summary>
        public DBString DeliverAddr4
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["DeliverAddr4"]); }
            set { myRow["DeliverAddr4"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Delivery Post Code
        /// </summary>
        public DBString DeliverPostCode
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["DeliverPostCode"]); }
            set { myRow["DeliverPostCode"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// General Attention
        /// </summary>
        public DBString Attention
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["Attention"]); }
            set { myRow["Attention"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Contact Number 1
        /// </summary>
        public DBString Phone1
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["Phone1"]); }
            set { myRow["Phone1"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Contact Number 2
        /// </summary>
        public DBString Phone2
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["Phone2"]); }
            set { myRow["Phone2"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Fax Number 1
        /// </summary>
        public DBString Fax1
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["Fax1"]); }
            set { myRow["Fax1"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Fax Number 2
        /// </summary>
        public DBString Fax2
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["Fax2"]); }
            set { myRow["Fax2"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Area Code
        /// </summary>
        public DBString AreaCode
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["AreaCode"]); }
            set { myRow["AreaCode"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Sales Representative
        /// </summary>
        public DBString SalesAgent
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["SalesAgent"]); }
            set { myRow["SalesAgent"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Type of Debtor
        /// </summary>
        public DBString DebtorType
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["DebtorType"]); }
            set { myRow["DebtorType"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Nature of Business
        /// </summary>
        public DBString NatureOfBusiness
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["NatureOfBusiness"]); }
            set { myRow["NatureOfBusiness"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Website address
        /// </summary>
        public DBString WebURL
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["WebURL"]); }
            set { myRow["WebURL"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Email Address
        /// </summary>
        public DBString EmailAddress
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["EmailAddress"]); }
            set { myRow["EmailAddress"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBString DisplayTerm
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["DisplayTerm"]); }
            set { myRow["DisplayTerm"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Credit Limit
        /// </summary>
        public DBDecimal CreditLimit
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["CreditLimit"]); }
            // The setter rounds to currency precision before storing, so a value read back can
            // differ from the value assigned. For example, if currency precision were two places,
            // 1000.456 would be stored and read as 1000.46. The getter does no rounding, so a
            // value put into the row some other way comes back exactly as stored.
            set { myRow["CreditLimit"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }
        /// <summary>
        /// Aging On
        /// </summary>
        public DBString AgingOn
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["AgingOn"]); }
            set { myRow["AgingOn"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Statement Printing Type
        /// </summary>
        /// <remarks>
        /// None | BalanceBF | OpenItem
        /// </remarks>
        public DBString StatementType
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["StatementType"]); }
            set { myRow["StatementType"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Currency Code
        /// </summary>
        /// <remarks>
        /// Refer to the Code in Exchange Rate Master File
        /// </remarks>
        public DBString CurrencyCode
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["CurrencyCode"]); }
            set { myRow["CurrencyCode"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Text Note
        /// </summary>
        public DBString Note
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["Note"]); }
            set
            {
                // A string with a value passes through Rtf.ToArialRichText before storing, so the
                // column holds rich text rather than the plain text given, and the getter returns
                // that rich text unchanged. A value without HasValue goes through ToDBObject
                // instead.
                if (value.HasValue)
                    myRow["Note"] = Rtf.ToArialRichText((string)value);
                else
                    myRow["Note"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public DBString ExemptNo
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["ExemptNo"]); }
            set { myRow["ExemptNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBDateTime ExpiryDate
        {
            get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["ExpiryDate"]); }
            set
            {
                // With no value, the column gets DBNull. Otherwise only the Date part is kept, so
                // a time of 15:30 is stored as midnight of the same day, and any two times on one
                // day end up equal.
                if (!value.HasValue)
                    myRow["ExpiryDate"] = DBNull.Value;
                else
                    myRow["ExpiryDate"] = CYDETOR.Data.Convert.ToDBObject(((DateTime)value).Date);
            }
        }
        public DBString PriceCategory
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["PriceCategory"]); }
            set { myRow["PriceCategory"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBString TaxType
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["TaxType"]); }
            set { myRow["TaxType"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBDecimal DiscountPercent
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["DiscountPercent"]); }
            // Unlike the currency setters, whose rounding call already returns the object to
            // store, RoundToPercentDBDecimal returns a DBDecimal. That result still has to go
            // through ToDBObject.
            set { myRow["DiscountPercent"] = CYDETOR.Data.Convert.ToDBObject(myDecimalSetting.RoundToPercentDBDecimal(value)); }
        }
        public DBString DetailDiscount
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["DetailDiscount"]); }
            set { myRow["DetailDiscount"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// LastModified, LastModifiedUserID, CreatedTimeStamp and CreatedUserID have getters only.
        /// Callers can read these audit columns but cannot set them through this record.
        /// </summary>
        public DBDateTime LastModified
        {
            get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["LastModified"]); }
        }
        public DBString LastModifiedUserID
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["LastModifiedUserID"]); }
        }
        public DBDateTime CreatedTimeStamp
        {
            get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["CreatedTimeStamp"]); }
        }
        public DBString CreatedUserID
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["CreatedUserID"]); }
        }
        public DBDecimal OverdueLimit
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["OverdueLimit"]); }
            // Rounded to currency precision in the same way as CreditLimit.
            set { myRow["OverdueLimit"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }
        public bool HasBonusPoint
        {
            // Flags are kept as text: TextToBoolean reads and BooleanToText writes, so the column
            // never holds a bool. The same pair serves IsGroupCompany, IsActive,
            // CalcDiscountOnUnitPrice, InclusiveTax and IsTaxRegistered. Because the property type
            // is plain bool, a caller cannot tell a missing value apart from the one TextToBoolean
            // returns for it.
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["HasBonusPoint"]); }
            set { myRow["HasBonusPoint"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }
        public DBDecimal OpeningBonusPoint
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["OpeningBonusPoint"]); }
            // Rounded by the member-point rule rather than the currency rule, so bonus points can
            // keep a different precision from money amounts.
            set { myRow["OpeningBonusPoint"] = myDecimalSetting.RoundToMemberPointDBObject(value); }
        }
        /// <summary>
        /// Each document kind (QT, SO, DO, IV, CS) has a nullable DBInt32 status here and a
        /// matching text message column further down. The record only stores these pairs and
        /// applies no rule linking a status to its message.
        /// </summary>
        public DBInt32 QTBlockStatus
        {
            get { return CYDETOR.Data.Convert.ToDBInt32(myRow["QTBlockStatus"]); }
            set { myRow["QTBlockStatus"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBInt32 SOBlockStatus
        {
            get { return CYDETOR.Data.Convert.ToDBInt32(myRow["SOBlockStatus"]); }
            set { myRow["SOBlockStatus"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBInt32 DOBlockStatus
        {
            get { return CYDETOR.Data.Convert.ToDBInt32(myRow["DOBlockStatus"]); }
            set { myRow["DOBlockStatus"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBInt32 IVBlockStatus
        {
            get { return CYDETOR.Data.Convert.ToDBInt32(myRow["IVBlockStatus"]); }
            set { myRow["IVBlockStatus"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBInt32 CSBlockStatus
        {
            get { return CYDETOR.Data.Convert.ToDBInt32(myRow["CSBlockStatus"]); }
            set { myRow["CSBlockStatus"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBString QTBlockMessage
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["QTBlockMessage"]); }
            set { myRow["QTBlockMessage"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBString SOBlockMessage
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["SOBlockMessage"]); }
            set { myRow["SOBlockMessage"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBString DOBlockMessage
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["DOBlockMessage"]); }
            set { myRow["DOBlockMessage"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBString IVBlockMessage
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["IVBlockMessage"]); }
            set { myRow["IVBlockMessage"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBString CSBlockMessage
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["CSBlockMessage"]); }
            set { myRow["CSBlockMessage"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// External Link
        /// </summary>
        public DBString ExternalLinkText
        {
            // ExternalLinkText and ExternalLink both use the ExternalLink column. This property
            // gets or sets the raw text, while ExternalLink wraps the same row and column.
            get { return CYDETOR.Data.Convert.ToDBString(myRow["ExternalLink"]); }
            set { myRow["ExternalLink"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public Common.ExternalLink ExternalLink
        {
            // A new Common.ExternalLink is made on each read, given the row itself and the column
            // name.
            get { return new Common.ExternalLink(myRow, "ExternalLink"); }
        }
        public bool IsGroupCompany
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["IsGroupCompany"]); }
            set { myRow["IsGroupCompany"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }
        public bool IsActive
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["IsActive"]); }
            set { myRow["IsActive"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }
        public DBString ControlAccount
        {
            // The debtor's control account is the ParentAccNo of its GL master row. Setting it
            // changes that row, not the debtor row.
            get { return CYDETOR.Data.Convert.ToDBString(myGLMastRow["ParentAccNo"]); }
            set { myGLMastRow["ParentAccNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBString ContactInfo
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["ContactInfo"]); }
            set { myRow["ContactInfo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBString AccountGroup
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["AccountGroup"]); }
            set { myRow["AccountGroup"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBString TaxRegisterNo
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["TaxRegisterNo"]); }
            set { myRow["TaxRegisterNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBString SelfBilledApprovalNo
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["SelfBilledApprovalNo"]); }
            set { myRow["SelfBilledApprovalNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBString ReceiptWithholdingTaxCode
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["ReceiptWithholdingTaxCode"]); }
            set { myRow["ReceiptWithholdingTaxCode"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBString PaymentWithholdingTaxCode
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["PaymentWithholdingTaxCode"]); }
            set { myRow["PaymentWithholdingTaxCode"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public bool CalcDiscountOnUnitPrice
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["CalcDiscountOnUnitPrice"]); }
            set { myRow["CalcDiscountOnUnitPrice"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }
        public DBDateTime GSTStatusVerifiedDate
        {
            get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["GSTStatusVerifiedDate"]); }
            set
            {
                // Same date-only rule as ExpiryDate: no value stores DBNull, otherwise the time of
                // day is dropped.
                if (!value.HasValue)
                    myRow["GSTStatusVerifiedDate"] = DBNull.Value;
                else
                    myRow["GSTStatusVerifiedDate"] = CYDETOR.Data.Convert.ToDBObject(((DateTime)value).Date);
            }
        }
        public bool InclusiveTax
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["InclusiveTax"]); }
            set { myRow["InclusiveTax"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }
        public DefaultDocumentRoundingMethod RoundingMethod
        {
            // The getter unboxes the column straight to the enum, so the column must hold a value
            // of the enum's underlying type. DBNull or another numeric type makes the cast throw
            // InvalidCastException. The setter stores the enum's int value.
            get { return (DefaultDocumentRoundingMethod)myRow["RoundingMethod"]; }
            set { myRow["RoundingMethod"] = (int)value; }
        }

        public bool IsTaxRegistered
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["IsTaxRegistered"]); }
            set { myRow["IsTaxRegistered"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

        #endregion
    }
}
