/*
 * Builds a second advanced search field list for AP refunds that takes no database setting and so
 * adds no user-defined fields. Master fields on alias A and detail fields on alias B are each
 * preceded by a caption-only entry. Date, creditor and currency are registered through AddFilter
 * with a control type, and the other entries go through Add; project, department and payment
 * method are plain text searches here.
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
	public class APRefundAdvancedSearchCriteria : SearchCriteria
	{
		public APRefundAdvancedSearchCriteria() : base()
		{
            #region A Data

            base.Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.MasterSearchFields)));
            // DocNo is captioned with the ORNo string; only the caption differs, and the column
            // searched is still DocNo.
            base.Add(new TextSearch("A", "DocNo", Localizer.GetString(ARAPStringId.ORNo)));
            base.Add(new TextSearch("A", "DocNo2", Localizer.GetString(ARAPStringId.DocNo2A)));
            // Unlike the other advanced criteria class, date, creditor and currency go through
            // AddFilter rather than Add.
            base.AddFilter(new Filter("A", "DocDate", Localizer.GetString(ARAPStringId.Date), FilterControlType.Date));
            base.AddFilter(new Filter("A", "CreditorCode", Localizer.GetString(ARAPStringId.Creditor), FilterControlType.Creditor));
            base.Add(new TextSearch("A", "CompanyName", Localizer.GetString(ARAPStringId.CompanyName)));
            base.Add(new TextSearch("A", "ProjNo", Localizer.GetString(ARAPStringId.ProjectNo)));
            base.Add(new TextSearch("A", "DeptNo", Localizer.GetString(ARAPStringId.DepartmentNo)));
            base.Add(new TextSearch("A", "Description", Localizer.GetString(ARAPStringId.Description)));
            base.AddFilter(new Filter("A", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency));
            base.Add(new NumberSearch("A", "ToCreditorRate", Localizer.GetString(ARAPStringId.ToCreditorRate)));
            base.Add(new NumberSearch("A", "ToHomeRate", Localizer.GetString(ARAPStringId.ToHomeRate)));
            base.Add(new NumberSearch("A", "PaymentAmt", Localizer.GetString(ARAPStringId.Amount)));
            base.Add(new NumberSearch("A", "LocalPaymentAmt", Localizer.GetString(ARAPStringId.LocalAmount)));
            base.Add(new NumberSearch("A", "KnockOffAmt", Localizer.GetString(ARAPStringId.KnockOffAmount)));
            base.Add(new BooleanSearch("A", "Cancelled", Localizer.GetString(ARAPStringId.Cancelled)));
            base.Add(new MemoSearch("A", "Note", Localizer.GetString(ARAPStringId.Note)));

			#endregion

			#region B Data

			base.Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.DetailSearchFields)));
			// PaymentMethod is a free text search here, while the other advanced criteria use a
			// payment-method filter control for the same column.
			base.Add(new TextSearch("B", "PaymentMethod", Localizer.GetString(ARAPStringId.PaymentMethod)));
            base.Add(new TextSearch("B", "PaymentBy", Localizer.GetString(ARAPStringId.PaymentBy)));
            base.Add(new NumberSearch("B", "ToBankRate", Localizer.GetString(ARAPStringId.ToBankRate)));
            base.Add(new TextSearch("B", "ChequeNo", Localizer.GetString(ARAPStringId.ChequeNo)));
            base.Add(new NumberSearch("B", "FloatDay", Localizer.GetString(ARAPStringId.FloatDay)));
            base.Add(new NumberSearch("B", "BankCharge", Localizer.GetString(ARAPStringId.BankCharge)));
            // PaymentAmt exists in both groups; alias B searches the detail column and alias A
            // above searches the master column.
            base.Add(new NumberSearch("B", "PaymentAmt", Localizer.GetString(ARAPStringId.PaymentAmount)));
            base.Add(new BooleanSearch("B", "IsRCHQ", Localizer.GetString(ARAPStringId.IsReturnedCheque)));
            base.Add(new Filter("B", "RCHQDate", Localizer.GetString(ARAPStringId.ReturnChequeDate), FilterControlType.Date));

			#endregion
		}
	}
}
