/*
 * Defines the advanced search criteria for ARDN records by registering, in a fixed order, two
 * groups of searchable fields on the inherited SearchCriteria, each group opened by a heading
 * entry. Every field entry pairs a first argument ("A" for the master group, "B" for the detail
 * group) with a column name and a caption fetched through Localizer. The kind of entry decides how
 * the field is searched: text, number, boolean or memo, or a Filter tied to a FilterControlType.
 * The class keeps no state of its own, and the list is complete once the constructor returns.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARDN
{
	/// <summary>
	/// Marked [Serializable] so the runtime's serializers can persist an instance of these
	/// criteria.
	/// </summary>
	[Serializable]
	public class ARDNAdvancedSearchCriteria : SearchCriteria
	{
		/// <summary>
		/// The order of the Add and AddFilter calls is the order of the entries, so moving a line
		/// moves the field into or out of a group.
		/// </summary>
		public ARDNAdvancedSearchCriteria()
			: base()
		{
			// The heading entry passes empty strings for the first two arguments and carries only
			// a caption; every entry after it, up to the detail heading, uses "A".
			this.Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.MasterSearchFields)));
			this.Add(new TextSearch("A", "DocNo", Localizer.GetString(ARAPStringId.DNNo)));
			// Date, debtor, agent, term and currency fields go through AddFilter with a
			// FilterControlType rather than through a typed search.
			this.AddFilter(new Filter("A", "DocDate", Localizer.GetString(ARAPStringId.Date), FilterControlType.Date));
			this.AddFilter(new Filter("A", "DueDate", Localizer.GetString(ARAPStringId.DueDate), FilterControlType.Date));
			this.AddFilter(new Filter("A", "DebtorCode", Localizer.GetString(ARAPStringId.Debtor), FilterControlType.Debtor));
            this.Add(new TextSearch("A", "CompanyName", Localizer.GetString(ARAPStringId.CompanyName)));
			this.Add(new TextSearch("A", "JournalType", Localizer.GetString(ARAPStringId.JournalType)));
			this.Add(new TextSearch("A", "DNType", Localizer.GetString(ARAPStringId.DNType)));
			this.Add(new TextSearch("A", "Ref", Localizer.GetString(ARAPStringId.Ref)));
			this.AddFilter(new Filter("A", "SalesAgent", Localizer.GetString(ARAPStringId.Agent), FilterControlType.SalesAgent));
			this.AddFilter(new Filter("A", "DisplayTerm", Localizer.GetString(ARAPStringId.CreditTerm), FilterControlType.DisplayTerm));
			this.Add(new TextSearch("A", "Description", Localizer.GetString(ARAPStringId.Description)));
			this.AddFilter(new Filter("A", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency));
			this.Add(new NumberSearch("A", "CurrencyRate", Localizer.GetString(ARAPStringId.CurrencyRate)));
            // Column names are used exactly as they stand, so Total2 is the column captioned
            // Total.
            this.Add(new NumberSearch("A", "Total2", Localizer.GetString(ARAPStringId.Total)));
			this.Add(new NumberSearch("A", "Tax", Localizer.GetString(ARAPStringId.Tax)));
			this.Add(new NumberSearch("A", "NetTotal", Localizer.GetString(ARAPStringId.NetTotal)));
			this.Add(new NumberSearch("A", "PaymentAmt", Localizer.GetString(ARAPStringId.PaymentAmount)));
			this.Add(new NumberSearch("A", "Outstanding", Localizer.GetString(ARAPStringId.Outstanding)));
            // The Local columns are a separate set of four number searches, each with its own
            // column name and caption.
            this.Add(new NumberSearch("A", "LocalTotal2", Localizer.GetString(ARAPStringId.LocalTotal)));
			this.Add(new NumberSearch("A", "LocalTax", Localizer.GetString(ARAPStringId.LocalTax)));
			this.Add(new NumberSearch("A", "LocalNetTotal", Localizer.GetString(ARAPStringId.LocalNetTotal)));
			this.Add(new NumberSearch("A", "LocalPaymentAmt", Localizer.GetString(ARAPStringId.LocalPaymentAmount)));
			this.Add(new BooleanSearch("A", "IsJournal", Localizer.GetString(ARAPStringId.IsDebitJournal)));
			this.Add(new BooleanSearch("A", "Cancelled", Localizer.GetString(ARAPStringId.Cancelled)));
			this.Add(new MemoSearch("A", "Note", Localizer.GetString(ARAPStringId.Note)));
            this.Add(new TextSearch("A", "RefNo2", Localizer.GetString(ARAPStringId.RefNo2)));
			this.Add(new TextSearch("A", "OurInvoiceNo", Localizer.GetString(ARAPStringId.OurIVNo)));
			this.Add(new TextSearch("A", "Reason", Localizer.GetString(ARAPStringId.Reason)));

			// The detail heading starts the second group, and every entry from here on uses "B".
			this.Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.DetailSearchFields)));
			this.Add(new TextSearch("B", "AccNo", Localizer.GetString(ARAPStringId.CreditAC)));
			// Description and Tax are registered in both groups; only the "A" or "B" first
			// argument tells the two entries apart.
			this.Add(new TextSearch("B", "Description", Localizer.GetString(ARAPStringId.Description)));
			this.Add(new NumberSearch("B", "ToAccountRate", Localizer.GetString(ARAPStringId.ToAccRate)));
			this.AddFilter(new Filter("B", "ProjNo", Localizer.GetString(ARAPStringId.ProjectNo), FilterControlType.Project));
			this.AddFilter(new Filter("B", "DeptNo", Localizer.GetString(ARAPStringId.DepartmentNo), FilterControlType.Department));
			this.Add(new NumberSearch("B", "Amount", Localizer.GetString(ARAPStringId.Amount)));
            this.Add(new TextSearch("B", "TaxType", Localizer.GetString(ARAPStringId.TaxType)));
			this.Add(new NumberSearch("B", "TaxRate", Localizer.GetString(ARAPStringId.TaxRate)));
			this.Add(new NumberSearch("B", "Tax", Localizer.GetString(ARAPStringId.Tax)));
			this.Add(new TextSearch("B", "TaxExportCountry", Localizer.GetString(ARAPStringId.TaxExportCountry)));
			this.Add(new TextSearch("B", "TaxPermitNo", Localizer.GetString(ARAPStringId.TaxPermitNo)));
			this.Add(new TextSearch("B", "TariffCode", Localizer.GetString(ARAPStringId.TariffCode)));
		}
	}
}
