using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.XtraUtils
{
	#region Localized Usage StringId

	[LocalizableString]
	public enum GridViewUtilsStringId
	{
		/// <summary>
		/// Each member carries its English text in DefaultString. New ids are added the same way.
		/// </summary>
		[DefaultString("Are you sure you want to delete the selected item(s)?")] Confirm_DeleteSelectedItems,
		[DefaultString("Filtered by Agent")] FilteredByAgent,
	}

	#endregion Localized String
}
