/*
 * Describes a text field as a VarChar column of 1 to 4000 characters, with input-mask and
 * pick-list settings stored alongside.
 */
using System;
using CYDETOR.Data;
using CYDETOR.TelroNex.UDF.Data;

namespace CYDETOR.TelroNex.UDF
{
	public class TextUDF : BaseUDF
	{
		public int Size
		{
			// 1 is used when nothing has been stored.
			get { return GetInt("Size", 1); }
			set
			{
				if ((value < 1) || (value > 4000))
					throw new System.ArgumentOutOfRangeException("value");
				SetInt("Size", value);
			}
		}

		public MaskType MaskType
		{
			get 
			{
				string s = GetString("MaskType");
				// Empty means MaskType.None; a stored name that is not a MaskType member makes
				// Enum.Parse throw ArgumentException.
				if (s.Length == 0)
					return MaskType.None;
				else
					return (MaskType) Enum.Parse(typeof(MaskType), s);
			}
			set { SetString("MaskType", value.ToString()); }
		}

		public string InputMask
		{
			get { return GetString("InputMask"); }
			set { SetString("InputMask", value); }
		}

		public string ListName
		{
			get { return GetString("ListName"); }
			set { SetString("ListName", value); }
		}

		public bool LimitToList
		{
			get { return GetBool("LimitToList"); }
			set { SetBool("LimitToList", value); }
		}


		internal TextUDF(Field parent)
			: base(parent)
		{
		}

		internal override ColumnInfo GetColumnInfo()
		{
			ColumnInfo info = new ColumnInfo();
			info.Type = DataType.VarChar;
			info.Size = Size;
			info.Required = Required;
			info.Unique = Unique;
			string s = DefaultValue;
			if (s != null)
			{
				// The default is trimmed to the column size: with Size 5, a default of "Hello
				// World" becomes "Hello".
				if (s.Length > info.Size)
					s = s.Substring(0, info.Size);
				info.DefaultValue = s;
			}
			return info;
		}
	}
}
