/*
 * Builds the advanced search layout for ARDN records by registering, in its constructor, a fixed
 * sequence of searchable fields, each with a localized caption looked up through ARAPStringId.
 * Entries with the "A" prefix follow a master-fields heading, and entries with the "B" prefix
 * follow a detail-fields heading. Both headings are SearchDecorator items. Plain text, numeric,
 * memo and yes/no fields go through Add with a typed search object. Fields that need a specific
 * picker go through AddFilter with a FilterControlType.
 */
using System;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARDN {
	/// <summary>
	/// Marked serializable so the criteria object, with everything its constructor added, can go
	/// through runtime serialization. That succeeds only if the SearchCriteria base and each added
	/// search type are serializable too.
	/// </summary>
	[Serializable]
	public class ARDNAdvancedSearchCriteria : SearchCriteria {
		public ARDNAdvancedSearchCriteria() {
			// A decorator has an empty prefix and field name, so it carries only a heading
			// caption; this one opens the master section.
			Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.MasterSearchFields)));
			Add(new TextSearch("A", "DocNo", Localizer.GetString(ARAPStringId.DNNo)));
			// Date, debtor, agent, term and currency columns use AddFilter with a matching control
			// type instead of a TextSearch, so each gets its own kind of filter control.
			AddFilter(new Filter("A", "DocDate", Localizer.GetString(ARAPStringId.Date), FilterControlType.Date));
			AddFilter(new Filter("A", "DueDate", Localizer.GetString(ARAPStringId.DueDate), FilterControlType.Date));
			AddFilter(new Filter("A", "DebtorCode", Localizer.GetString(ARAPStringId.Debtor), FilterControlType.Debtor));
			Add(new TextSearch("A", "CompanyName", Localizer.GetString(ARAPStringId.CompanyName)));
			Add(new TextSearch("A", "JournalType", Localizer.GetString(ARAPStringId.JournalType)));
			Add(new TextSearch("A", "DNType", Localizer.GetString(ARAPStringId.DNType)));
			Add(new TextSearch("A", "Ref", Localizer.GetString(ARAPStringId.Ref)));
			AddFilter(new Filter("A", "SalesAgent", Localizer.GetString(ARAPStringId.Agent), FilterControlType.SalesAgent));
			AddFilter(new Filter("A", "DisplayTerm", Localizer.GetString(ARAPStringId.CreditTerm), FilterControlType.DisplayTerm));
			Add(new TextSearch("A", "Description", Localizer.GetString(ARAPStringId.Description)));
			AddFilter(new Filter("A", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency));
			Add(new NumberSearch("A", "CurrencyRate", Localizer.GetString(ARAPStringId.CurrencyRate)));
			// Field names such as Total2 and LocalTotal2 are used as they stand; the localized
			// caption, not the field name, supplies the label.
			Add(new NumberSearch("A", "Total2", Localizer.GetString(ARAPStringId.Total)));
			Add(new NumberSearch("A", "Tax", Localizer.GetString(ARAPStringId.Tax)));
			Add(new NumberSearch("A", "NetTotal", Localizer.GetString(ARAPStringId.NetTotal)));
			Add(new NumberSearch("A", "PaymentAmt", Localizer.GetString(ARAPStringId.PaymentAmount)));
			Add(new NumberSearch("A", "Outstanding", Localizer.GetString(ARAPStringId.Outstanding)));
			Add(new NumberSearch("A", "LocalTotal2", Localizer.GetString(ARAPStringId.LocalTotal)));
			Add(new NumberSearch("A", "LocalTax", Localizer.GetString(ARAPStringId.LocalTax)));
			Add(new NumberSearch("A", "LocalNetTotal", Localizer.GetString(ARAPStringId.LocalNetTotal)));
			Add(new NumberSearch("A", "LocalPaymentAmt", Localizer.GetString(ARAPStringId.LocalPaymentAmount)));
			Add(new BooleanSearch("A", "IsJournal", Localizer.GetString(ARAPStringId.IsDebitJournal)));
			Add(new BooleanSearch("A", "Cancelled", Localizer.GetString(ARAPStringId.Cancelled)));
			Add(new MemoSearch("A", "Note", Localizer.GetString(ARAPStringId.Note)));
			Add(new TextSearch("A", "RefNo2", Localizer.GetString(ARAPStringId.RefNo2)));
			Add(new TextSearch("A", "OurInvoiceNo", Localizer.GetString(ARAPStringId.OurIVNo)));
			Add(new TextSearch("A", "Reason", Localizer.GetString(ARAPStringId.Reason)));
			// Second heading. Every entry after it uses the "B" prefix, which keeps Description
			// and Tax here apart from the fields of the same name registered under "A".
			Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.DetailSearchFields)));
			Add(new TextSearch("B", "AccNo", Localizer.GetString(ARAPStringId.CreditAC)));
			Add(new TextSearch("B", "Description", Localizer.GetString(ARAPStringId.Description)));
			Add(new NumberSearch("B", "ToAccountRate", Localizer.GetString(ARAPStringId.ToAccRate)));
			// Project and department are the only detail fields registered through AddFilter, each
			// with its own control type.
			AddFilter(new Filter("B", "ProjNo", Localizer.GetString(ARAPStringId.ProjectNo), FilterControlType.Project));
			AddFilter(new Filter("B", "DeptNo", Localizer.GetString(ARAPStringId.DepartmentNo), FilterControlType.Department));
			Add(new NumberSearch("B", "Amount", Localizer.GetString(ARAPStringId.Amount)));
			Add(new TextSearch("B", "TaxType", Localizer.GetString(ARAPStringId.TaxType)));
			Add(new NumberSearch("B", "TaxRate", Localizer.GetString(ARAPStringId.TaxRate)));
			Add(new NumberSearch("B", "Tax", Localizer.GetString(ARAPStringId.Tax)));
			Add(new TextSearch("B", "TaxExportCountry", Localizer.GetString(ARAPStringId.TaxExportCountry)));
			Add(new TextSearch("B", "TaxPermitNo", Localizer.GetString(ARAPStringId.TaxPermitNo)));
		}
	}
}
