/*
 * Describes a decimal field: a typed default kept as invariant text, a precision from 1 to 38, and
 * a scale limited by the current precision, all copied into the Decimal column description.
 */
using System;
using System.Globalization;
using CYDETOR.TelroNex.UDF.Data;

namespace CYDETOR.TelroNex.UDF
{
	public class DecimalUDF : BaseUDF
	{
		public new object DefaultValue
		{
			get 
			{
				string s = base.DefaultValue;
				if (s == null)
					return null;
				else
					return decimal.Parse(s, CultureInfo.InvariantCulture);
			}
			set 
			{ 
				// Null clears the default; a value that is not a decimal is ignored rather than
				// converted.
				if (value == null) base.DefaultValue = null;
				if (value is decimal)
					base.DefaultValue = ((decimal) value).ToString(CultureInfo.InvariantCulture); 
			}
		}

		public int Precision
		{
			// Reads the stored value, with 18 supplied for when nothing has been stored.
			get { return GetInt("Precision", 18); }
			set
			{
				if ((value < 1) || (value > 38))
					throw new ArgumentOutOfRangeException("value");
				SetInt("Precision", value);
			}
		}

		public int Scale
		{
			get { return GetInt("Scale", 0); }
			set
			{
				// Checked against the current Precision, so set Precision first: with Precision
				// 10, setting Scale to 12 throws.
				if ((value < 0) || (value > Precision))
					throw new ArgumentOutOfRangeException("value");
				SetInt("Scale", value);
			}
		}
	
		public string Formula
		{
			get { return GetString("Formula"); }
			set { SetString("Formula", value); }
		}

		
		internal DecimalUDF(Field parent)
			: base(parent)
		{
		}

		internal override ColumnInfo GetColumnInfo()
		{
			ColumnInfo info = new ColumnInfo();
			info.Type = DataType.Decimal;
			info.Precision = Precision;
			info.Scale = Scale;
			info.Required = Required;
			info.Unique = Unique;
			info.DefaultValue = DefaultValue;
			return info;
		}
	}
}
