/*
 * Builds the field list for the journal entry advanced search. Header columns are registered under
 * alias "A" and line columns under alias "B". Each group opens with a localized SearchDecorator
 * heading, and the user-defined fields read from the database are appended at the end of each
 * group.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using DevExpress.XtraGrid.Columns;

namespace CYDETOR.TelroNex.GL.JournalEntry
{
	[Serializable]
	public class JournalEntryAdvanceCriteria : SearchCriteria
	{
		/// <summary>
		/// dbSetting is used only to read user-defined field definitions; the built-in fields are
		/// fixed. The order of Add calls matters: each decorator comes right before its group, and
		/// each UDF call follows the built-in fields of the same alias.
		/// </summary>
		public JournalEntryAdvanceCriteria(DBSetting dbSetting) : base()
		{
			// A decorator with empty alias and column carries only a caption, marking where the
			// master fields begin.
			this.Add(new SearchDecorator("", "", Localization.Localizer.GetString(CommonStringId.MasterSearchFields)));
			// Filter entries name a FilterControlType, while TextSearch, NumberSearch,
			// BooleanSearch and MemoSearch take only alias, column and caption.
			this.Add(new Filter("A", "DocNo", Localization.Localizer.GetString(CommonStringId.JournalEntryNo), FilterControlType._JournalEntry));
			this.Add(new Filter("A", "DocDate", Localization.Localizer.GetString(CommonStringId.JournalEntryDate), FilterControlType.Date));
			this.Add(new TextSearch("A", "JournalType", Localization.Localizer.GetString(CommonStringId.JournalType)));
			this.Add(new TextSearch("A", "SourceType", Localization.Localizer.GetString(CommonStringId.SourceType)));
			this.Add(new TextSearch("A", "Description", Localization.Localizer.GetString(CommonStringId.Description)));
			this.Add(new NumberSearch("A", "NetTotal", Localization.Localizer.GetString(CommonStringId.NetTotal)));
			this.Add(new TextSearch("A", "CurrencyCode", Localization.Localizer.GetString(CommonStringId.CurrencyCode)));
			this.Add(new NumberSearch("A", "CurrencyRate", Localization.Localizer.GetString(CommonStringId.CurrencyRate)));
			this.Add(new Filter("A", "CreatedUserID", Localization.Localizer.GetString(CommonStringId.CreatedUserID), FilterControlType.User));
			this.Add(new Filter("A", "LastModifiedUserID", Localization.Localizer.GetString(CommonStringId.LastModifiedUserID), FilterControlType.User));
			this.Add(new Filter("A", "CreatedTimeStamp", Localization.Localizer.GetString(CommonStringId.CreatedTimestamp), FilterControlType.Date));
			this.Add(new Filter("A", "LastModified", Localization.Localizer.GetString(CommonStringId.LastModified), FilterControlType.Date));
			this.Add(new BooleanSearch("A", "Cancelled", Localization.Localizer.GetString(CommonStringId.CancelledDocument)));

			// One UDFUtil instance is reused for both the master and detail UDF calls.
			UDFUtil udfUtil = new UDFUtil(dbSetting);
			// Pairs the JE table's user-defined fields with alias "A", so they join the master
			// group before the detail decorator is added.
			udfUtil.AddUDFIntoAdvancedSearch(this, "JE", "A");

			this.Add(new SearchDecorator("", "", Localization.Localizer.GetString(CommonStringId.DetailSearchFields)));
			this.Add(new Filter("B", "AccNo", Localization.Localizer.GetString(CommonStringId.AccountNo), FilterControlType._Account));
			this.Add(new TextSearch("B", "Description", Localization.Localizer.GetString(CommonStringId.Description)));
			this.Add(new MemoSearch("B", "FurtherDescription", Localization.Localizer.GetString(CommonStringId.FurtherDescription)));
			this.Add(new Filter("B", "ProjNo", Localization.Localizer.GetString(CommonStringId.Project), FilterControlType._Project));
			this.Add(new Filter("B", "DeptNo", Localization.Localizer.GetString(CommonStringId.Department), FilterControlType._Department));
			this.Add(new Filter("B", "TaxType", Localization.Localizer.GetString(CommonStringId.TaxType), FilterControlType._TaxType));
			this.Add(new NumberSearch("B", "DR", Localization.Localizer.GetString(CommonStringId.DR)));
			this.Add(new NumberSearch("B", "CR", Localization.Localizer.GetString(CommonStringId.CR)));
			this.Add(new NumberSearch("B", "TaxDR", Localization.Localizer.GetString(CommonStringId.TaxDR)));
			this.Add(new NumberSearch("B", "TaxCR", Localization.Localizer.GetString(CommonStringId.TaxCR)));
			this.Add(new NumberSearch("B", "TotalDR", Localization.Localizer.GetString(CommonStringId.TotalDR)));
			this.Add(new NumberSearch("B", "TotalCR", Localization.Localizer.GetString(CommonStringId.TotalCR)));
			// Detail UDFs come from JEDTL under alias "B", the same alias as the detail columns
			// above, and close the list.
			udfUtil.AddUDFIntoAdvancedSearch(this, "JEDTL", "B");
		}
	}
}
