using System;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.Text;

namespace CYDETOR.TelroNex.UDF
{
	/// <summary>
	/// One custom field: a row of the UDF table (TableName, FieldName, Caption, Type, Seq). The
	/// field's type-specific properties (Size, Scale, DefaultValue, ...) are read from a column of
	/// the same name when the table has one, otherwise from the "Properties" column, which holds
	/// them as name=value lines.
	/// </summary>
	public class Field
	{
		private const string PropertiesColumn = "Properties";

		internal DataRow myRow;
		private BaseUDF myProperties;
		private UDFType myPropertiesType;

		public string Name
		{
			get { return myRow["FieldName"].ToString(); }
		}

		public string Caption
		{
			get
			{
				string s = myRow["Caption"].ToString();
				// A field without a caption shows its name.
				return s.Length == 0 ? Name : s;
			}
			set { myRow["Caption"] = value == null ? (object)DBNull.Value : value; }
		}

		/// <summary>
		/// Read from the Type column, stored either as the UDFType name or as its number. An empty
		/// or unknown value reads as Text.
		/// </summary>
		public UDFType Type
		{
			get
			{
				object o = myRow["Type"];
				if (o == null || o is DBNull)
					return UDFType.Text;
				string s = o.ToString().Trim();
				int n;
				if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
					return Enum.IsDefined(typeof(UDFType), n) ? (UDFType)n : UDFType.Text;
				try
				{
					return (UDFType)Enum.Parse(typeof(UDFType), s, true);
				}
				catch (ArgumentException)
				{
					return UDFType.Text;
				}
			}
		}

		/// <summary>
		/// The properties object for the field's type, e.g. a DecimalUDF for a Decimal field.
		/// </summary>
		public BaseUDF Properties
		{
			get
			{
				UDFType type = Type;
				if (myProperties == null || myPropertiesType != type)
				{
					myProperties = CreateProperties(type);
					myPropertiesType = type;
				}
				return myProperties;
			}
		}

		public TextUDF TextProperties { get { return Properties as TextUDF; } }
		public DecimalUDF DecimalProperties { get { return Properties as DecimalUDF; } }
		public IntegerUDF IntegerProperties { get { return Properties as IntegerUDF; } }
		public DateUDF DateProperties { get { return Properties as DateUDF; } }
		public BooleanUDF BooleanProperties { get { return Properties as BooleanUDF; } }
		public MemoUDF MemoProperties { get { return Properties as MemoUDF; } }
		public ImageLinkUDF ImageLinkProperties { get { return Properties as ImageLinkUDF; } }
		public RichTextUDF RichTextProperties { get { return Properties as RichTextUDF; } }
		public SystemUDF SystemProperties { get { return Properties as SystemUDF; } }


		/// <summary>
		/// Wraps a row read from the UDF table; edits through this object land in that row.
		/// </summary>
		public Field(DataRow row)
		{
			if (row == null) throw new ArgumentNullException("row");
			myRow = row;
		}

		private BaseUDF CreateProperties(UDFType type)
		{
			switch (type)
			{
				case UDFType.Decimal: return new DecimalUDF(this);
				case UDFType.Integer: return new IntegerUDF(this);
				case UDFType.Date: return new DateUDF(this);
				case UDFType.Boolean: return new BooleanUDF(this);
				case UDFType.Memo: return new MemoUDF(this);
				case UDFType.ImageLink: return new ImageLinkUDF(this);
				case UDFType.RichText: return new RichTextUDF(this);
				case UDFType.System: return new SystemUDF(this);
				default: return new TextUDF(this);
			}
		}

		/// <summary>
		/// Null when the property is not set.
		/// </summary>
		internal string GetProperty(string name)
		{
			DataColumnCollection columns = myRow.Table.Columns;
			if (columns.Contains(name))
			{
				object o = myRow[name];
				if (o == null || o is DBNull)
					return null;
				if (o is bool)
					return (bool)o ? "T" : "F";
				if (o is IFormattable)
					return ((IFormattable)o).ToString(null, CultureInfo.InvariantCulture);
				return o.ToString();
			}
			if (!columns.Contains(PropertiesColumn))
				return null;
			return ReadBag()[name];
		}

		/// <summary>
		/// A null value clears the property.
		/// </summary>
		internal void SetProperty(string name, string value)
		{
			DataColumnCollection columns = myRow.Table.Columns;
			if (columns.Contains(name))
			{
				DataColumn column = columns[name];
				if (value == null)
					myRow[name] = DBNull.Value;
				else if (column.DataType == typeof(bool))
					myRow[name] = string.Compare(value, "T", true, CultureInfo.InvariantCulture) == 0;
				else if (column.DataType == typeof(string))
					myRow[name] = value;
				else
					myRow[name] = System.Convert.ChangeType(value, column.DataType, CultureInfo.InvariantCulture);
				return;
			}
			if (!columns.Contains(PropertiesColumn))
				throw new InvalidOperationException("The UDF table has no column for property " + name + ".");
			NameValueCollection bag = ReadBag();
			if (value == null)
				bag.Remove(name);
			else
				bag[name] = value;
			StringBuilder sb = new StringBuilder();
			foreach (string key in bag.AllKeys)
			{
				// Line breaks inside a value would split it; they are kept as escapes.
				sb.Append(key).Append('=').Append(bag[key].Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n")).Append('\n');
			}
			myRow[PropertiesColumn] = sb.ToString();
		}

		private NameValueCollection ReadBag()
		{
			NameValueCollection bag = new NameValueCollection(StringComparer.OrdinalIgnoreCase);
			object o = myRow[PropertiesColumn];
			if (o == null || o is DBNull)
				return bag;
			foreach (string line in o.ToString().Split('\n'))
			{
				int p = line.IndexOf('=');
				if (p <= 0)
					continue;
				bag[line.Substring(0, p)] = Unescape(line.Substring(p + 1).TrimEnd('\r'));
			}
			return bag;
		}

		private static string Unescape(string s)
		{
			if (s.IndexOf('\\') < 0)
				return s;
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char ch = s[i];
				if (ch == '\\' && i + 1 < s.Length)
				{
					char next = s[++i];
					sb.Append(next == 'n' ? '\n' : next == 'r' ? '\r' : next);
				}
				else
					sb.Append(ch);
			}
			return sb.ToString();
		}
	}
}
