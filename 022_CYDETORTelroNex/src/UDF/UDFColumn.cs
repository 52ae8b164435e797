/*
 * Read-only description of one user-defined column: its bare field name, caption, UDF type and,
 * for dates, a date subtype.
 */
using System;

namespace CYDETOR.TelroNex.UDF
{
	public class UDFColumn
	{
		private string myActualFieldName;
		private string myCaption;
		private UDFType myType;
		private UDFDateSubType myDateSubType;

		public string ActualFieldName
		{
			get { return myActualFieldName; }
		}
		
		public string FieldName
		{
			// Adds the "UDF_" prefix on every read, so "Colour" becomes "UDF_Colour".
			get { return "UDF_" + myActualFieldName; }
		}

		public string Caption
		{
			get { return myCaption; }
		}

		public UDFType Type
		{
			get { return myType; }
		}

		public UDFDateSubType DateSubType
		{
			get { return myDateSubType; }
		}

		
		/// <summary>
		/// Leaves Type and DateSubType at their enums' zero values.
		/// </summary>
		public UDFColumn(string actualFieldName, string caption)
		{
			myActualFieldName = actualFieldName;
			myCaption = caption;
		}

		public UDFColumn(string actualFieldName, string caption, UDFType type)
		{
			myActualFieldName = actualFieldName;
			myCaption = caption;
			myType = type;
		}

		/// <summary>
		/// This overload always makes a Date column.
		/// </summary>
		public UDFColumn(string actualFieldName, string caption, UDFDateSubType dateSubType)
		{
			myActualFieldName = actualFieldName;
			myCaption = caption;
			myType = UDFType.Date;
			myDateSubType = dateSubType;
		}
	}
}
