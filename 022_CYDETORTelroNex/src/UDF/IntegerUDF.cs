/*
 * Keeps an int default as invariant-culture text in the base class and describes the field as an
 * Integer column.
 */
using System;
using System.Globalization;
using CYDETOR.TelroNex.UDF.Data;

namespace CYDETOR.TelroNex.UDF
{
	public class IntegerUDF : BaseUDF
	{
		public new object DefaultValue
		{
			get 
			{
				string s = base.DefaultValue;
				if (s == null)
					return null;
				else
					return int.Parse(s, CultureInfo.InvariantCulture);
			}
			set 
			{
				// Null clears the default; a value of any type other than int is ignored rather
				// than converted.
				if (value == null) 
					base.DefaultValue = null;
				else if (value is int)
					base.DefaultValue = ((int) value).ToString(CultureInfo.InvariantCulture);
			}
		}


		internal IntegerUDF(Field parent)
			: base(parent)
		{
		}

		internal override ColumnInfo GetColumnInfo()
		{
			ColumnInfo info = new ColumnInfo();
			info.Type = DataType.Integer;
			info.Required = Required;
			info.Unique = Unique;
			info.DefaultValue = DefaultValue;
			return info;
		}
	}
}
