/*
 * Builds the advanced search field list for AP refunds: a master group on table alias A, then that
 * table's user-defined fields, then a detail group on alias B with its own user-defined fields.
 * Every entry is added in the constructor, and the entries are held in the order of the Add calls.
 * The database setting is used only to look up user-defined fields.
 */
using System;
using System.Text;
using System.Data;
using System.ComponentModel;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ARAP.APRefund
{
	[Serializable()]
	public class APRefundAdvanceCriteria : SearchCriteria
	{
		/// <summary>
		/// Each caption is read from the localizer once, while the criteria are built, so the text
		/// is fixed for the life of this instance.
		/// </summary>
		public APRefundAdvanceCriteria(DBSetting dbSetting) : base()
		{
            // This entry has an empty alias and column and carries only a caption; added here, it
            // precedes the master fields that follow.
            base.Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.MasterSearchFields)));
            base.Add(new Filter("A", "DocNo", Localizer.GetString(ARAPStringId.APRefundNo), FilterControlType.APRefund));
            base.Add(new Filter("A", "DocDate", Localizer.GetString(ARAPStringId.APRefundDate), FilterControlType.Date));
            base.Add(new Filter("A", "CreditorCode", Localizer.GetString(ARAPStringId.CreditorCode), FilterControlType.Creditor));
            base.Add(new TextSearch("A", "Description", Localizer.GetString(ARAPStringId.Description)));
            base.Add(new NumberSearch("A", "PaymentAmt", Localizer.GetString(ARAPStringId.PaymentAmount)));
            base.Add(new NumberSearch("A", "LocalPaymentAmt", Localizer.GetString(ARAPStringId.LocalPaymentAmount)));
            base.Add(new NumberSearch("A", "KnockOffAmt", Localizer.GetString(ARAPStringId.KnockOffAmount)));
            base.Add(new Filter("A", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency));
            base.Add(new NumberSearch("A", "ToCreditorRate", Localizer.GetString(ARAPStringId.ToCreditorRate)));
            base.Add(new NumberSearch("A", "ToHomeRate", Localizer.GetString(ARAPStringId.ToHomeRate)));
            base.Add(new Filter("A", "ProjNo", Localizer.GetString(ARAPStringId.Project), FilterControlType.Project));
            base.Add(new Filter("A", "DeptNo", Localizer.GetString(ARAPStringId.Department), FilterControlType.Department));
            base.Add(new MemoSearch("A", "Note", Localizer.GetString(ARAPStringId.Note)));
            base.Add(new Filter("A", "CreatedUserID", Localizer.GetString(ARAPStringId.CreatedUserID), FilterControlType.User));
            base.Add(new Filter("A", "LastModifiedUserID", Localizer.GetString(ARAPStringId.LastModifiedUserID), FilterControlType.User));
            base.Add(new Filter("A", "CreatedTimeStamp", Localizer.GetString(ARAPStringId.CreatedTimestamp), FilterControlType.DateTime));
            base.Add(new Filter("A", "LastModified", Localizer.GetString(ARAPStringId.LastModified), FilterControlType.DateTime));
            base.Add(new BooleanSearch("A", "Cancelled", Localizer.GetString(ARAPStringId.CancelledDocument)));
            // Master user-defined fields are appended right after the built-in master fields and
            // before the detail caption, so they keep alias A; moving this call below the detail
            // caption would put them in the detail group.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "APRefund", "A");
			
            base.Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.DetailSearchFields)));
            // Detail fields use alias B; PaymentAmt appears under both A and B, and only the alias
            // tells the two apart.
            base.Add(new Filter("B", "PaymentMethod", Localizer.GetString(ARAPStringId.PaymentMethod), FilterControlType.PaymentMethod));
            base.Add(new TextSearch("B", "PaymentBy", Localizer.GetString(ARAPStringId.PaymentBy)));
            base.Add(new NumberSearch("B", "PaymentAmt", Localizer.GetString(ARAPStringId.PaymentAmount)));
            base.Add(new NumberSearch("B", "CreditorPaymentAmt", Localizer.GetString(ARAPStringId.CreditorPaymentAmount)));
            base.Add(new TextSearch("B", "ChequeNo", Localizer.GetString(ARAPStringId.ChequeNo)));
            base.Add(new NumberSearch("B", "BankCharge", Localizer.GetString(ARAPStringId.BankCharge)));
            base.Add(new BooleanSearch("B", "IsRCHQ", Localizer.GetString(ARAPStringId.ReturnCheque)));
            base.Add(new Filter("B", "RCHQDate", Localizer.GetString(ARAPStringId.ReturnChequeDate), FilterControlType.Date));
            // Detail user-defined fields go last, under alias B, the same alias the detail entries
            // above use.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "APRefundDTL", "B");
		}
	}
}
