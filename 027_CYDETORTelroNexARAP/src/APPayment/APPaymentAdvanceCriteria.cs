/*
 * Builds the advanced-search field list for AP payments in two sections, each opened by a
 * SearchDecorator that carries a localized heading and then filled with typed entries: filters
 * with picker control types, and text, number and boolean searches. Entries are appended one after
 * another, so the order of the Add calls is the order the criteria holds them in. User-defined
 * fields are read through the database setting and appended after each section's fixed fields.
 */
using System;
using System.Text;

using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.UDF;


namespace CYDETOR.TelroNex.ARAP.APPayment
{
    #region APPaymentAdvanceCriteria -- Advance Search Criteria
    [Serializable]
    public class APPaymentAdvanceCriteria : SearchCriteria
    {        
        /// <summary>
        /// The dbSetting is used only to read user-defined fields; the fixed entries are built
        /// without any database access.
        /// </summary>
        public APPaymentAdvanceCriteria(CYDETOR.Data.DBSetting dbSetting)
        {
            // Decorators pass empty table and field names and carry only the section heading text.
            this.Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.MasterSearchFields)));
            // The first argument 'A' tags master-section fields and 'B' tags detail-section
            // fields. PaymentAmt appears under both, so only this prefix tells the two entries
            // apart.
            this.Add(new Filter("A", "DocNo", Localizer.GetString(ARAPStringId.APPaymentNo), FilterControlType.APPayment));
            this.Add(new Filter("A", "DocDate", Localizer.GetString(ARAPStringId.APPaymentDate), FilterControlType.Date));
            this.Add(new Filter("A", "CreditorCode", Localizer.GetString(ARAPStringId.CreditorCode), FilterControlType.Creditor));
            this.Add(new TextSearch("A", "Description", Localizer.GetString(ARAPStringId.Description)));
            this.Add(new NumberSearch("A", "PaymentAmt", Localizer.GetString(ARAPStringId.PaymentAmount)));
            this.Add(new NumberSearch("A", "LocalPaymentAmt", Localizer.GetString(ARAPStringId.LocalPaymentAmount)));
            this.Add(new NumberSearch("A", "KnockOffAmt", Localizer.GetString(ARAPStringId.KnockOffAmount)));
            this.Add(new NumberSearch("A", "LocalUnappliedAmount", Localizer.GetString(ARAPStringId.LocalUnappliedAmount)));
            this.Add(new NumberSearch("A", "RefundAmt", Localizer.GetString(ARAPStringId.RefundAmount)));
            this.Add(new Filter("A", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency));
            this.Add(new NumberSearch("A", "ToCreditorRate", Localizer.GetString(ARAPStringId.ToCreditorRate)));
            this.Add(new NumberSearch("A", "ToHomeRate", Localizer.GetString(ARAPStringId.ToHomeRate)));
            this.Add(new Filter("A", "ProjNo", Localizer.GetString(ARAPStringId.Project), FilterControlType.Project));
            this.Add(new Filter("A", "DeptNo", Localizer.GetString(ARAPStringId.Department), FilterControlType.Department));
            this.Add(new Filter("A", "CreatedUserID", Localizer.GetString(ARAPStringId.CreatedUserID), FilterControlType.User));
            this.Add(new Filter("A", "LastModifiedUserID", Localizer.GetString(ARAPStringId.LastModifiedUserID), FilterControlType.User));
            this.Add(new Filter("A", "CreatedTimeStamp", Localizer.GetString(ARAPStringId.CreatedTimestamp), FilterControlType.DateTime));
            this.Add(new Filter("A", "LastModified", Localizer.GetString(ARAPStringId.LastModified), FilterControlType.DateTime));
            this.Add(new BooleanSearch("A", "Cancelled", Localizer.GetString(ARAPStringId.CancelledDocument)));

            // Master user-defined fields are inserted here, before the detail heading, so they
            // land inside the master section under the same 'A' prefix.
            UDFUtil udfUtil = new UDFUtil(dbSetting);
            udfUtil.AddUDFIntoAdvancedSearch(this, "APPayment", "A");

            this.Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.DetailSearchFields)));
            this.Add(new Filter("B", "PaymentMethod", Localizer.GetString(ARAPStringId.PaymentMethod), FilterControlType.PaymentMethod));
            this.Add(new TextSearch("B", "PaymentBy", Localizer.GetString(ARAPStringId.PaymentBy)));
            this.Add(new NumberSearch("B", "PaymentAmt", Localizer.GetString(ARAPStringId.PaymentAmount)));
            this.Add(new NumberSearch("B", "CreditorPaymentAmt", Localizer.GetString(ARAPStringId.CreditorPaymentAmount)));
            this.Add(new TextSearch("B", "ChequeNo", Localizer.GetString(ARAPStringId.ChequeNo)));
            this.Add(new NumberSearch("B", "BankCharge", Localizer.GetString(ARAPStringId.BankCharge)));
            this.Add(new BooleanSearch("B", "IsRCHQ", Localizer.GetString(ARAPStringId.ReturnCheque)));
            this.Add(new Filter("B", "RCHQDate", Localizer.GetString(ARAPStringId.ReturnChequeDate), FilterControlType.Date));
            // Detail user-defined fields use table name APPaymentDTL and prefix 'B', and are added
            // last, after the fixed detail fields.
            udfUtil = new UDFUtil(dbSetting);
            udfUtil.AddUDFIntoAdvancedSearch(this, "APPaymentDTL", "B");
        }
    }
    #endregion
}
