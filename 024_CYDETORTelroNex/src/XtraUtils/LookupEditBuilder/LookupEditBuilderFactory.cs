/*
 * Declares the contract for builders that fill DevExpress lookup editors from DataTables. It also
 * declares a set of journal entry type choices and the captions and tooltip those lookups show.
 */
#pragma warning disable 0618,1591
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder
{
    public enum JournalEntryType
    {
        PaymentMethod,
        JournalEntryOnly,
        ARInvoiceDN,
        ARCN,
        APBillDN,
        APCN,
        // The name the GL's (021) journal entry passes for the journal entry's own types (alias).
        JournalEntry = JournalEntryOnly
    }
    /// <summary>
    /// A builder gets its DBSetting either up front through SetDBSetting or per call through
    /// BuildDataTable and BuildLookupEdit; GetDataTable takes none.
    /// </summary>
    public interface ILookupEditBuilder
	{
		void SetDBSetting(DBSetting dbSetting);
		DataTable BuildDataTable(DBSetting dbSetting);
		DataTable GetDataTable();
		void BuildLookupEdit(RepositoryItemLookUpEdit lookupEdit, DBSetting dbSetting);
		/// <summary>
		/// Takes the same editor type that BuildLookupEdit fills.
		/// </summary>
		void UnlinkEventHandlers(RepositoryItemLookUpEdit lookupEdit);
		void Refresh(RepositoryItemLookUpEdit lookupEdit);
		/// <summary>
		/// Through params, one call can refresh any number of editors, including none, which gives
		/// an empty array.
		/// </summary>
		void Refresh(params RepositoryItemLookUpEdit[] lookupEdits);
	}

	#region Localized Usage StringId

	[LocalizableString]
	public enum LookupEditBuilderStringId
	{
		[DefaultString("Member No.")] MemberNo = 0,
		[DefaultString("Member Type")] MemberType,
		[DefaultString("Name")] Name,
		[DefaultString("Description")] Description,
		[DefaultString("Level")] Level,
		[DefaultString("Race")] Race,
		/// <summary>
		/// Its parentheses set it apart from the ordinary captions above.
		/// </summary>
		[DefaultString("(Add Batch No.)")] AddBatchNo,
		[DefaultString("Press Ctrl+Del or Ctrl+0 to clear the value.")] AllowNullInputToolTip,
		[DefaultString("Capital Code")] CapitalCode,
		[DefaultString("Withholding Tax Code")] WithholdingTaxCode,
	}


	#endregion Localized String
}
