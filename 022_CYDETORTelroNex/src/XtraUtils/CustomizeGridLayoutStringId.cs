/*
 * Lists the captions and messages a grid's popup menu shows, each member carrying its default text
 * in a DefaultString attribute under the LocalizableString marker.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.XtraUtils
{
	#region Localized Usage StringId

	/// <summary>
	/// Captions and messages of the grid popup menu added by CustomizeGridLayout (XlsxFiles and
	/// Message_DoYouWantToOpen are also used by CustomizeTreeListLayout's xlsx export).
	/// Message_DoYouWantToOpen takes the exported file name.
	/// </summary>
	[LocalizableString]
	public enum CustomizeGridLayoutStringId
	{
		/// <summary>
		/// ExportToExcel is labelled for the xls format and ExportToXlsx for xlsx; each pairs with
		/// its own file-type caption, ExcelFiles or XlsxFiles.
		/// </summary>
		[DefaultString("Export to Excel (xls)")] ExportToExcel,
		[DefaultString("Export to Excel (xlsx)")] ExportToXlsx,
		[DefaultString("Export to PDF")] ExportToPdf,
		[DefaultString("Export to RTF")] ExportToRtf,
		[DefaultString("Export to HTML")] ExportToHtml,
		[DefaultString("Export to Text")] ExportToText,
		[DefaultString("Export to XML")] ExportToXml,
		[DefaultString("Print Grid")] PrintGrid,
		[DefaultString("Load Layout")] LoadLayout,
		[DefaultString("Reset Layout")] ResetLayout,
		[DefaultString("Save Layout")] SaveLayout,
		[DefaultString("Layout Manager")] LayoutManager,
		[DefaultString("Column Chooser")] ColumnChooser,
		/// <summary>
		/// File-type captions, one per export format, named after the kind of file rather than the
		/// command.
		/// </summary>
		[DefaultString("Excel Files")] ExcelFiles,
		[DefaultString("Excel Workbook Files")] XlsxFiles,
		[DefaultString("PDF Files")] PdfFiles,
		[DefaultString("RTF Files")] RtfFiles,
		[DefaultString("HTML Files")] HtmlFiles,
		[DefaultString("Text Files")] TextFiles,
		[DefaultString("XML Files")] XmlFiles,
		[DefaultString("Do you want to open {0}?")] Message_DoYouWantToOpen,
		/// <summary>
		/// Error texts for the layout commands: a name that clashes with a layout of another kind,
		/// no saved layout for the grid, or a layout that cannot be loaded.
		/// </summary>
		[DefaultString("A layout of another kind already has this name. Please use another name.")] ErrorMessage_LayoutNameExists,
		[DefaultString("There is no saved layout for this grid.")] ErrorMessage_NoLayoutForThisGridView,
		[DefaultString("The layout is damaged and cannot be loaded.")] ErrorMessage_LayoutDamaged,
	}

	#endregion Localized String
}
