/*
 * Lists the captions and messages of a tree list's popup menu, each with its default text in a
 * DefaultString attribute; beside the export, print and layout items it has expand and collapse
 * commands.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.XtraUtils
{
	#region Localized Usage StringId

	/// <summary>
	/// Captions and messages of the tree list popup menu added by CustomizeTreeListLayout.
	/// Message_DoYouWantToOpen takes the exported file name.
	/// </summary>
	[LocalizableString]
	public enum CustomizeTreeListLayoutStringId
	{
		[DefaultString("Full Expand")] FullExpand,
		[DefaultString("Full Collapse")] FullCollapse,
		/// <summary>
		/// There is a single Excel export here, captioned without a format, unlike the grid menu's
		/// separate xls and xlsx items.
		/// </summary>
		[DefaultString("Export to Excel")] ExportToExcel,
		[DefaultString("Export to PDF")] ExportToPdf,
		[DefaultString("Export to RTF")] ExportToRtf,
		[DefaultString("Export to HTML")] ExportToHtml,
		[DefaultString("Export to Text")] ExportToText,
		[DefaultString("Export to XML")] ExportToXml,
		[DefaultString("Print Tree List")] PrintTreeList,
		[DefaultString("Load Layout")] LoadLayout,
		[DefaultString("Reset Layout")] ResetLayout,
		[DefaultString("Save Layout")] SaveLayout,
		[DefaultString("Layout Manager")] LayoutManager,
		[DefaultString("Column Chooser")] ColumnChooser,
		/// <summary>
		/// File-type captions, one for each export format above.
		/// </summary>
		[DefaultString("HTML Files")] HtmlFiles,
		[DefaultString("Excel Files")] ExcelFiles,
		[DefaultString("Text Files")] TextFiles,
		[DefaultString("XML Files")] XmlFiles,
		[DefaultString("PDF Files")] PdfFiles,
		[DefaultString("RTF Files")] RtfFiles,
		[DefaultString("Do you want to open {0}?")] Message_DoYouWantToOpen,
		[DefaultString("A layout of another kind already has this name. Please use another name.")] ErrorMessage_LayoutNameExists,
		/// <summary>
		/// Unlike the grid version, this no-layout message names the tree list.
		/// </summary>
		[DefaultString("There is no saved layout for this tree list.")] ErrorMessage_NoLayoutForThisTreeList,
		[DefaultString("The layout is damaged and cannot be loaded.")] ErrorMessage_LayoutDamaged,
	}

	#endregion Localized String
}
