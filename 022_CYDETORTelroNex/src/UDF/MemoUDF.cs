/*
 * Describes a memo field as a Text column, passing its required, unique and default settings
 * through unchanged.
 */
using System;
using CYDETOR.TelroNex.UDF.Data;

namespace CYDETOR.TelroNex.UDF
{
	public class MemoUDF : BaseUDF
	{
		internal MemoUDF(Field parent)
			: base(parent)
		{
		}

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
