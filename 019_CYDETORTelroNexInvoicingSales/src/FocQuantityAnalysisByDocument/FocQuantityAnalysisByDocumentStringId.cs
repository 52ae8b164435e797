using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.FocQuantityAnalysisByDocument {
	/// <summary>
	/// Each member's DefaultString supplies the text shown when no translation is given. Members
	/// take implicit values from 0 in declaration order, so inserting one mid-list shifts the
	/// number of every later member.
	/// </summary>
	[LocalizableString]
	public enum FocQuantityAnalysisByDocumentStringId {
		/// <summary>
		/// {0} takes the earliest allowed 'From' date, so callers must pass exactly one format
		/// argument.
		/// </summary>
		[DefaultString("The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.")]
		ErrorMessage_ValueDateRangeIncorrectly,	//The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.
		[DefaultString("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]
		ErrorMessage_DateRangeIncorrectly,	//The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.
		/// <summary>
		/// The Switch and Show/Hide texts come in pairs, one per state of the options panel. The
		/// '&amp;' marks the Alt access-key letter in Windows Forms.
		/// </summary>
		[DefaultString("Switch To Basic Options")]
		Code_BasicOptions,
		[DefaultString("Switch To Advanced Options")]
		Code_AdvancedOptions,
		[DefaultString("Hide &Options")]
		Code_HideOptions,
		[DefaultString("Show &Options")]
		Code_ShowOptions,
	}
}
