/*
 * Lists the captions and messages of a layout control's popup menu, with default texts in
 * DefaultString attributes; it holds only layout commands, with no export, print or column items.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.XtraUtils
{
	#region Localized Usage StringId

	/// <summary>
	/// Captions and messages of the layout control popup menu added by CustomizeLayoutControl.
	/// </summary>
	[LocalizableString]
	public enum CustomizeLayoutControlStringId
	{
		[DefaultString("Load Layout")] LoadLayout,
		[DefaultString("Reset Layout")] ResetLayout,
		[DefaultString("Save Layout")] SaveLayout,
		[DefaultString("Layout Manager")] LayoutManager,
		[DefaultString("A layout of another kind already has this name. Please use another name.")] ErrorMessage_LayoutNameExists,
		/// <summary>
		/// The member name says GridView, but its default text speaks of a view.
		/// </summary>
		[DefaultString("There is no saved layout for this view.")] ErrorMessage_NoLayoutForThisGridView,
		[DefaultString("The layout is damaged and cannot be loaded.")] ErrorMessage_LayoutDamaged,
	}

	#endregion Localized String
}
