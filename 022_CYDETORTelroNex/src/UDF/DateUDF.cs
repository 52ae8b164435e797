/*
 * Presents a date default either as a DateTime or as the literal "Now()", both stored as
 * invariant-culture text in the base class, and describes the field as a DateTime column.
 */
using System;
using System.Globalization;
using CYDETOR.TelroNex.UDF.Data;

namespace CYDETOR.TelroNex.UDF
{
	public class DateUDF : BaseUDF
	{
		public new object DefaultValue
		{
			get 
			{
				string s = base.DefaultValue;
				if (s == null)
					return null;
				// "Now()" is handed back as text rather than parsed; any other stored text must be
				// a date in invariant format.
				if (s == "Now()")
					return s;
				else
					return DateTime.Parse(s, CultureInfo.InvariantCulture);
			}
			set 
			{ 
				if (value == null)
				{
					base.DefaultValue = null;
					return;
				}
				// Only "Now()" or a DateTime is stored; any other non-null value is ignored and
				// the previous default stays.
				string s = value.ToString();
				if (s == "Now()")
					base.DefaultValue = s;
				else if (value is DateTime)
				{
					DateTime theDate = (DateTime) value;
					// The time part is dropped, so 2:30 PM on a day is stored as midnight of that
					// same day.
					theDate = theDate.Date;
					base.DefaultValue = theDate.ToString(CultureInfo.InvariantCulture); 
				}
			}
		}

		public DateType DateType
		{
			get 
			{
				string s = GetString("DateType");
				// An empty setting and a name that is not a DateType member both fall back to
				// DateType.Date.
				if (s.Length == 0)
					return DateType.Date;
				else
				{
					try
					{
						return (DateType) Enum.Parse(typeof(DateType), s);
					}
					catch (ArgumentException)
					{
						// Not a valid value, used default value
						return DateType.Date;
					}
				}
			}
			set { SetString("DateType", value.ToString()); }
		}


		internal DateUDF(Field parent)
			: base(parent)
		{
		}

		internal override ColumnInfo GetColumnInfo()
		{
			ColumnInfo info = new ColumnInfo();
			info.Type = DataType.DateTime;
			info.Required = Required;
			info.Unique = Unique;
			// Passes the typed default, so the column gets either a DateTime or the "Now()"
			// string.
			info.DefaultValue = DefaultValue;
			return info;
		}
	}
}
