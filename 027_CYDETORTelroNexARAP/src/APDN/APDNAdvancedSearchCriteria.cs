/*
 * Defines the field list for the advanced APDN search as two captioned groups: master entries
 * under alias A, then detail entries under alias B. The constructor registers every entry, so each
 * new instance carries the full list. Text, numeric, boolean and memo fields go through Add with a
 * typed search object. Fields paired with a FilterControlType go through AddFilter instead.
 * Captions are fetched from Localizer when the constructor runs.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;



namespace CYDETOR.TelroNex.ARAP.APDN
{
	[Serializable]
	public class APDNAdvancedSearchCriteria : SearchCriteria
	{
		/// <summary>
		/// Entries follow the order of the Add and AddFilter calls. Moving a line across a
		/// decorator puts it under the other caption while it keeps its own alias, so the alias and
		/// the group no longer match.
		/// </summary>
		public APDNAdvancedSearchCriteria()
		{
			// A SearchDecorator with an empty alias and field name carries only a caption. It
			// marks where the master entries begin, and every entry after it, up to the next
			// decorator, uses alias A.
			this.Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.MasterSearchFields)));

			this.Add(new TextSearch("A", "DocNo", Localizer.GetString(ARAPStringId.DNNo)));
			this.Add(new TextSearch("A", "SupplierDNNo", Localizer.GetString(ARAPStringId.SupplierDNNo)));
			// Date, creditor, agent, term, currency, project and department fields are registered
			// through AddFilter. Each one names the FilterControlType it expects rather than using
			// a typed search object.
			this.AddFilter(new CYDETOR.TelroNex.SearchFilter.Filter("A", "DocDate", Localizer.GetString(ARAPStringId.Date), FilterControlType.Date));
			this.AddFilter(new CYDETOR.TelroNex.SearchFilter.Filter("A", "DueDate", Localizer.GetString(ARAPStringId.DueDate), FilterControlType.Date));
			this.AddFilter(new CYDETOR.TelroNex.SearchFilter.Filter("A", "CreditorCode", Localizer.GetString(ARAPStringId.Creditor), FilterControlType.Creditor));
			this.Add(new TextSearch("A", "CompanyName", Localizer.GetString(ARAPStringId.CompanyName)));
			this.Add(new TextSearch("A", "JournalType", Localizer.GetString(ARAPStringId.JournalType)));
			this.Add(new TextSearch("A", "DNType", Localizer.GetString(ARAPStringId.DNType)));
			this.Add(new TextSearch("A", "Ref", Localizer.GetString(ARAPStringId.Ref)));
			this.AddFilter(new CYDETOR.TelroNex.SearchFilter.Filter("A", "PurchaseAgent", Localizer.GetString(ARAPStringId.Agent), FilterControlType.PurchaseAgent));
			this.AddFilter(new CYDETOR.TelroNex.SearchFilter.Filter("A", "DisplayTerm", Localizer.GetString(ARAPStringId.CreditTerm), FilterControlType.DisplayTerm));
			this.Add(new TextSearch("A", "Description", Localizer.GetString(ARAPStringId.Description)));
			this.AddFilter(new CYDETOR.TelroNex.SearchFilter.Filter("A", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency));
			this.Add(new NumberSearch("A", "CurrencyRate", Localizer.GetString(ARAPStringId.CurrencyRate)));
			// Amounts come in two sets, plain and Local-prefixed. Outstanding has no Local
			// counterpart in this list.
			this.Add(new NumberSearch("A", "Total2", Localizer.GetString(ARAPStringId.Total)));
			this.Add(new NumberSearch("A", "Tax", Localizer.GetString(ARAPStringId.Tax)));
			this.Add(new NumberSearch("A", "NetTotal", Localizer.GetString(ARAPStringId.NetTotal)));
			this.Add(new NumberSearch("A", "PaymentAmt", Localizer.GetString(ARAPStringId.PaymentAmount)));
			this.Add(new NumberSearch("A", "Outstanding", Localizer.GetString(ARAPStringId.Outstanding)));
			this.Add(new NumberSearch("A", "LocalTotal2", Localizer.GetString(ARAPStringId.LocalTotal)));
			this.Add(new NumberSearch("A", "LocalTax", Localizer.GetString(ARAPStringId.LocalTax)));
			this.Add(new NumberSearch("A", "LocalNetTotal", Localizer.GetString(ARAPStringId.LocalNetTotal)));
			this.Add(new NumberSearch("A", "LocalPaymentAmt", Localizer.GetString(ARAPStringId.LocalPaymentAmount)));
            // IsJournal and Cancelled are yes/no columns, so they use BooleanSearch rather than a
            // text or number search.
            this.Add(new BooleanSearch("A", "IsJournal", Localizer.GetString(ARAPStringId.IsDebitJournal)));
            this.Add(new BooleanSearch("A", "Cancelled", Localizer.GetString(ARAPStringId.Cancelled)));
			// Note is the only entry registered as a MemoSearch.
			this.Add(new MemoSearch("A", "Note", Localizer.GetString(ARAPStringId.Note)));
			this.Add(new TextSearch("A", "RefNo2", Localizer.GetString(ARAPStringId.RefNo2)));
			this.Add(new TextSearch("A", "SupplierInvoiceNo", Localizer.GetString(ARAPStringId.SupplierInvoiceNo)));
			this.Add(new TextSearch("A", "Reason", Localizer.GetString(ARAPStringId.Reason)));

			// The second decorator opens the detail group, and every entry from here to the end
			// uses alias B.
			this.Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.DetailSearchFields)));

			this.Add(new TextSearch("B", "AccNo", Localizer.GetString(ARAPStringId.DebitAC)));
			// Description and Tax also appear under alias A. The alias is all that tells the two
			// entries apart, so changing it would leave two entries with the same alias and field
			// name.
			this.Add(new TextSearch("B", "Description", Localizer.GetString(ARAPStringId.Description)));
			this.Add(new NumberSearch("B", "ToAccountRate", Localizer.GetString(ARAPStringId.ToAccRate)));
			this.AddFilter(new CYDETOR.TelroNex.SearchFilter.Filter("B", "ProjNo", Localizer.GetString(ARAPStringId.ProjectNo), FilterControlType.Project));
			this.AddFilter(new CYDETOR.TelroNex.SearchFilter.Filter("B", "DeptNo", Localizer.GetString(ARAPStringId.DepartmentNo), FilterControlType.Department));
			this.Add(new NumberSearch("B", "Amount", Localizer.GetString(ARAPStringId.Amount)));
			this.Add(new TextSearch("B", "TaxType", Localizer.GetString(ARAPStringId.TaxType)));
			this.Add(new NumberSearch("B", "TaxRate", Localizer.GetString(ARAPStringId.TaxRate)));
			this.Add(new NumberSearch("B", "Tax", Localizer.GetString(ARAPStringId.Tax)));
    		this.Add(new TextSearch("B", "TaxPermitNo", Localizer.GetString(ARAPStringId.TaxPermitNo)));
    		this.Add(new TextSearch("B", "TariffCode", Localizer.GetString(ARAPStringId.TariffCode)));
		}
	}
}
