using System;
using System.Globalization;
using CYDETOR.TelroNex.UDF.Data;

namespace CYDETOR.TelroNex.UDF
{
	/// <summary>
	/// Properties of one custom field, kept in the field's row of the UDF table (see Field). Each
	/// field type derives from this and says which column its values need.
	/// </summary>
	public abstract class BaseUDF
	{
		private Field myParent;

		public Field Parent
		{
			get { return myParent; }
		}

		public bool Required
		{
			get { return GetBool("Required"); }
			set { SetBool("Required", value); }
		}

		public bool Unique
		{
			get { return GetBool("Unique"); }
			set { SetBool("Unique", value); }
		}

		/// <summary>
		/// The default in text form, or null when none is set. The derived types convert it.
		/// </summary>
		public string DefaultValue
		{
			get
			{
				string s = myParent.GetProperty("DefaultValue");
				return s == null || s.Length == 0 ? null : s;
			}
			set { myParent.SetProperty("DefaultValue", value); }
		}


		protected BaseUDF(Field parent)
		{
			if (parent == null) throw new ArgumentNullException("parent");
			myParent = parent;
		}

		/// <summary>
		/// The column the field needs in its table: type, size, null rule, default and link.
		/// </summary>
		internal abstract ColumnInfo GetColumnInfo();

		/// <summary>
		/// An unset property reads as an empty string.
		/// </summary>
		protected string GetString(string name)
		{
			string s = myParent.GetProperty(name);
			return s == null ? string.Empty : s;
		}

		protected void SetString(string name, string value)
		{
			myParent.SetProperty(name, value);
		}

		protected int GetInt(string name, int defaultValue)
		{
			int i;
			string s = myParent.GetProperty(name);
			if (s != null && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
				return i;
			return defaultValue;
		}

		protected void SetInt(string name, int value)
		{
			myParent.SetProperty(name, value.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// "T" (any case) is true; anything else, or nothing, is false.
		/// </summary>
		protected bool GetBool(string name)
		{
			string s = myParent.GetProperty(name);
			return s != null && string.Compare(s, "T", true, CultureInfo.InvariantCulture) == 0;
		}

		protected void SetBool(string name, bool value)
		{
			myParent.SetProperty(name, value ? "T" : "F");
		}
	}
}
