using System;
using CYDETOR.TelroNex.UDF.Data;

namespace CYDETOR.TelroNex.UDF
{
	public class RichTextUDF : BaseUDF
	{
		internal RichTextUDF(Field parent)
			: base(parent)
		{
		}

		/// <summary>
		/// Describes a rich-text field as a Text column, passing its required, unique and default
		/// settings through unchanged.
		/// </summary>
		internal override ColumnInfo GetColumnInfo()
		{
			ColumnInfo info = new ColumnInfo();
			info.Type = DataType.Text;
			info.Required = Required;
			info.Unique = Unique;
			info.DefaultValue = DefaultValue;
			return info;
		}
	}
}
