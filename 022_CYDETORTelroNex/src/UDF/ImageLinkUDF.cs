/*
 * Describes an image-link field as a VarChar(255) column.
 */
using System;
using CYDETOR.TelroNex.UDF.Data;

namespace CYDETOR.TelroNex.UDF
{
	public class ImageLinkUDF : BaseUDF
	{
		internal ImageLinkUDF(Field parent)
			: base(parent)
		{
		}

		internal override ColumnInfo GetColumnInfo()
		{
			ColumnInfo info = new ColumnInfo();
			info.Type = DataType.VarChar;
			info.Size = 255;
			info.Required = Required;
			info.Unique = Unique;
			string s = DefaultValue;
			if (s != null)
			{
				// A longer default is cut to its first 255 characters so that it fits the column.
				if (s.Length > info.Size)
					s = s.Substring(0, info.Size);
				info.DefaultValue = s;
			}
			return info;
		}
	}
}
