/*
 * Maps a boolean default onto the "T"/"F" text held by the base class and describes the field as a
 * one-character VarChar column.
 */
using System;
using System.Globalization;
using CYDETOR.TelroNex.UDF.Data;

namespace CYDETOR.TelroNex.UDF
{
	public class BooleanUDF : BaseUDF
	{
		public new object DefaultValue
		{
			get 
			{
				string s = base.DefaultValue;
				// A missing default reads as false, and so does any stored text other than "T" or
				// "t".
				if (s == null)
					return false;
				else
					return string.Compare(s, "T", true, CultureInfo.InvariantCulture) == 0;
			}
			set 
			{ 
				// A value that is not a bool is ignored, so the stored default stays as it was.
				if (value is bool)
					base.DefaultValue = (bool) value ? "T" : "F"; 
			}
		}
		
		
		internal BooleanUDF(Field parent)
			: base(parent)
		{
		}

		internal override ColumnInfo GetColumnInfo()
		{
			ColumnInfo info = new ColumnInfo();
			info.Type = DataType.VarChar;
			info.Size = 1;
			info.Required = Required;
			info.Unique = Unique;
			// The raw "T"/"F" text goes to the column, which it fits at size 1.
			info.DefaultValue = base.DefaultValue;
			return info;
		}
	}
}
