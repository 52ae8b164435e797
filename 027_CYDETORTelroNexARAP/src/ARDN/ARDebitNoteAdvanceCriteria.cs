/*
 * Builds the advanced-search field list for AR debit notes by appending search items to the
 * inherited SearchCriteria collection in two groups. Header columns are qualified by the alias
 * ARDN and detail columns by the alias B. Each group starts with a localized SearchDecorator and
 * ends with user-defined fields added through UDFUtil. The DBSetting argument is used only for
 * those UDF lookups.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARDN
{
	/// <summary>
	/// Marked serializable so the criteria object can go through .NET serialization; the base class
	/// and every item it holds must allow that as well.
	/// </summary>
	[Serializable]
	public class ARDebitNoteAdvanceCriteria : SearchCriteria
	{
		/// <summary>
		/// Each Add call passes a table alias, a column name and a localized caption. The item
		/// class differs by column kind: Filter with a FilterControlType for code, lookup and date
		/// columns, NumberSearch for amounts and rates, and TextSearch, MemoSearch or BooleanSearch
		/// for free text, the Note memo and the Cancelled flag.
		/// </summary>
		public ARDebitNoteAdvanceCriteria(CYDETOR.Data.DBSetting dbSetting)
		{
			// The decorator has an empty alias and an empty column and carries only the localized
			// master-fields caption. It is added before all ARDN items.
			Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.MasterSearchFields)));
			Add(new Filter("ARDN", "DocNo", Localizer.GetString(ARAPStringId.ARDebitNoteNo), FilterControlType.ARDN));
			Add(new Filter("ARDN", "DocDate", Localizer.GetString(ARAPStringId.ARDebitNoteDate), FilterControlType.Date));
			Add(new Filter("ARDN", "DebtorCode", Localizer.GetString(ARAPStringId.DebtorCode), FilterControlType.Debtor));
			Add(new Filter("ARDN", "DisplayTerm", Localizer.GetString(ARAPStringId.CreditTerm), FilterControlType.DisplayTerm));
			Add(new Filter("ARDN", "SalesAgent", Localizer.GetString(ARAPStringId.SalesAgent), FilterControlType.SalesAgent));
			Add(new Filter("ARDN", "JournalType", Localizer.GetString(ARAPStringId.JournalType), FilterControlType.JournalType));
			Add(new TextSearch("ARDN", "DNType", Localizer.GetString(ARAPStringId.DNType)));
			Add(new TextSearch("ARDN", "Ref", Localizer.GetString(ARAPStringId.Ref)));
			Add(new TextSearch("ARDN", "Description", Localizer.GetString(ARAPStringId.Description)));
			Add(new TextSearch("ARDN", "SourceType", Localizer.GetString(ARAPStringId.SourceType)));
			Add(new Filter("ARDN", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency));
			Add(new NumberSearch("ARDN", "CurrencyRate", Localizer.GetString(ARAPStringId.CurrencyRate)));
			Add(new NumberSearch("ARDN", "ToTaxCurrencyRate", Localizer.GetString(ARAPStringId.ToTaxCurrencyRate)));
			Add(new NumberSearch("ARDN", "Total", Localizer.GetString(ARAPStringId.Total)));
			Add(new NumberSearch("ARDN", "LocalTotal", Localizer.GetString(ARAPStringId.LocalTotal)));
			Add(new NumberSearch("ARDN", "Tax", Localizer.GetString(ARAPStringId.Tax)));
			Add(new NumberSearch("ARDN", "LocalTax", Localizer.GetString(ARAPStringId.LocalTax)));
			Add(new NumberSearch("ARDN", "NetTotal", Localizer.GetString(ARAPStringId.NetTotal)));
			Add(new NumberSearch("ARDN", "LocalNetTotal", Localizer.GetString(ARAPStringId.LocalNetTotal)));
			Add(new NumberSearch("ARDN", "PaymentAmt", Localizer.GetString(ARAPStringId.PaymentAmount)));
			Add(new NumberSearch("ARDN", "LocalPaymentAmt", Localizer.GetString(ARAPStringId.LocalPaymentAmount)));
			Add(new NumberSearch("ARDN", "Outstanding", Localizer.GetString(ARAPStringId.Outstanding)));
			Add(new MemoSearch("ARDN", "Note", Localizer.GetString(ARAPStringId.Note)));
			Add(new Filter("ARDN", "CreatedUserID", Localizer.GetString(ARAPStringId.CreatedUserID), FilterControlType.User));
			Add(new Filter("ARDN", "LastModifiedUserID", Localizer.GetString(ARAPStringId.LastModifiedUserID), FilterControlType.User));
			Add(new Filter("ARDN", "CreatedTimeStamp", Localizer.GetString(ARAPStringId.CreatedTimestamp), FilterControlType.DateTime));
			Add(new Filter("ARDN", "LastModified", Localizer.GetString(ARAPStringId.LastModified), FilterControlType.DateTime));
			Add(new BooleanSearch("ARDN", "Cancelled", Localizer.GetString(ARAPStringId.CancelledDocument)));
			// UDF fields of table ARDN are appended under the same alias ARDN right after the
			// fixed master items, so they stay in the master group.
			new TelroNex.UDF.UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "ARDN", "ARDN");

			// Second group: the detail items after this decorator refer to the detail table
			// through alias B, not through a table name.
			Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.DetailSearchFields)));
			Add(new TextSearch("B", "Description", Localizer.GetString(ARAPStringId.Description)));
			Add(new Filter("B", "ProjNo", Localizer.GetString(ARAPStringId.Project), FilterControlType.Project));
			Add(new Filter("B", "DeptNo", Localizer.GetString(ARAPStringId.Department), FilterControlType.Department));
			Add(new Filter("B", "TaxType", Localizer.GetString(ARAPStringId.TaxType), FilterControlType.TaxType));
			Add(new NumberSearch("B", "Tax", Localizer.GetString(ARAPStringId.Tax)));
			Add(new NumberSearch("B", "LocalTax", Localizer.GetString(ARAPStringId.LocalTax)));
			Add(new NumberSearch("B", "Amount", Localizer.GetString(ARAPStringId.Amount)));
			Add(new NumberSearch("B", "NetAmount", Localizer.GetString(ARAPStringId.NetAmount)));
			Add(new NumberSearch("B", "LocalNetAmount", Localizer.GetString(ARAPStringId.LocalNetAmount)));
			Add(new NumberSearch("B", "KnockOffAmount", Localizer.GetString(ARAPStringId.KnockOffAmount)));
			// Here the UDF table name ARDNDTL and the alias B differ, unlike the master call,
			// where both are ARDN.
			new TelroNex.UDF.UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "ARDNDTL", "B");

		}
	}
}
