/*
 * Declares localized messages for two back-order views, one formatting an item code alone and one
 * an item code with its UOM; each also has an invalid-file-type error.
 */
#pragma warning disable 0618,1591
using System;
using CYDETOR.Localization;


namespace CYDETOR.TelroNex.Stock.StockLevel
{
	#region Localized Usage StringId

	[LocalizableString]
	public enum UCBackOrderByUOMLocalizedId
	{
		[DefaultString("No ItemCode provided.")] ShowMessage_NoItemCode = 0,
		[DefaultString("ItemCode is {0}.")] ShowMessage_ItemCode,
		[DefaultString("Invalid file type. Not drill down function will available.")] ErrorMessage_InvalidFileType,
	}
	[LocalizableString]
	public enum UCBackOrderDetailLocalizedId
	{
		[DefaultString("No ItemCode and UOM provided.")] ShowMessage_NoItemCodeAndUOM = 0,
		/// <summary>
		/// Takes two format arguments in order: {0} the item code, {1} the UOM.
		/// </summary>
		[DefaultString("ItemCode is {0} & UOM is {1}.")] ShowMessage_ItemCodeAndUOM,
		[DefaultString("Invalid file type. Not drill down function will available.")] ErrorMessage_InvalidFileType,
	}


	#endregion Localized String
}
