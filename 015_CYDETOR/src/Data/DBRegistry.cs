using System;
using System.Globalization;

namespace CYDETOR.Data
{
	/// <summary>
	/// Reads and writes settings and counters kept in the database's Registry table, one row per
	/// RegID: RegID (number), RegType (kind of value) and RegValue (the value as text). A setting
	/// with no row reads as the DefaultValue of its registry ID. Values are written as invariant
	/// text, flags as "True" or "False", which callers compare with GetValue(...).ToString().
	/// </summary>
	public class DBRegistry
	{
		/// <summary>RegType written for flags.</summary>
		public const int BooleanRegType = 11;

		/// <summary>RegType written for whole numbers.</summary>
		public const int IntegerRegType = 3;

		/// <summary>RegType written for decimals.</summary>
		public const int DecimalRegType = 14;

		/// <summary>RegType written for text and any other value.</summary>
		public const int StringRegType = 256;

		/// <summary>
		/// Format in which dates are written.
		/// </summary>
		const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss";

		DBSetting myDBSetting;

		/// <summary>
		/// Constructor; use Create.
		/// </summary>
		protected DBRegistry(DBSetting dbSetting)
		{
			if (dbSetting == null)
				throw new ArgumentNullException("dbSetting");
			myDBSetting = dbSetting;
		}

		/// <summary>
		/// Gives a DBRegistry working through dbSetting, inside its transaction if it has one.
		/// </summary>
		public static DBRegistry Create(DBSetting dbSetting)
		{
			return new DBRegistry(dbSetting);
		}

		/// <summary>
		/// The connection this registry works through.
		/// </summary>
		public DBSetting DBSetting
		{
			get { return myDBSetting; }
		}

		#region Reading

		/// <summary>
		/// Gives the stored RegValue of id, or defaultValue when there is no row or it holds DBNull.
		/// </summary>
		public object GetValue(int id, object defaultValue)
		{
			object value = myDBSetting.ExecuteScalar("SELECT RegValue FROM Registry WHERE RegID=?", id);
			return value == null || value == System.DBNull.Value ? defaultValue : value;
		}

		/// <summary>
		/// Gives the stored RegValue of id, or its DefaultValue.
		/// </summary>
		public object GetValue(IRegistryID id)
		{
			return GetValue(id.ID, id.DefaultValue);
		}

		/// <summary>
		/// Gives the value as text; a missing value with a null default gives "".
		/// </summary>
		public string GetString(IRegistryID id)
		{
			object value = GetValue(id);
			return value == null ? "" : ToRegText(value);
		}

		/// <summary>
		/// Reads "T"/"F", "True"/"False" and numbers; a missing value with a null default is false.
		/// </summary>
		public bool GetBoolean(IRegistryID id)
		{
			return Convert.ToBoolean(GetValue(id));
		}

		/// <summary>
		/// Reads a decimal written as invariant text; a missing value with a null default is 0.
		/// </summary>
		public decimal GetDecimal(IRegistryID id)
		{
			return Convert.ToDecimal(ParseInvariant(GetValue(id)));
		}

		/// <summary>
		/// Reads a whole number; a fraction is rounded half to even.
		/// </summary>
		public long GetInt64(IRegistryID id)
		{
			return Convert.ToInt64(ParseInvariant(GetValue(id)));
		}

		/// <summary>
		/// Reads a whole number; a fraction is rounded half to even.
		/// </summary>
		public int GetInt32(IRegistryID id)
		{
			return Convert.ToInt32(ParseInvariant(GetValue(id)));
		}

		/// <summary>
		/// Reads a whole number; a fraction is rounded half to even.
		/// </summary>
		public short GetInt16(IRegistryID id)
		{
			return Convert.ToInt16(ParseInvariant(GetValue(id)));
		}

		/// <summary>
		/// Reads a whole number from -128 to 127.
		/// </summary>
		public sbyte GetSByte(IRegistryID id)
		{
			return Convert.ToSByte(ParseInvariant(GetValue(id)));
		}

		#endregion Reading

		#region Writing

		/// <summary>
		/// Writes the NewValue of id.
		/// </summary>
		public void SetValue(IRegistryID id)
		{
			SetValue(id.ID, id.NewValue);
		}

		/// <summary>
		/// Writes value for id, adding the row when there is none. Null and DBNull write DBNull.
		/// </summary>
		public void SetValue(int id, object value)
		{
			object text = value == null || value == System.DBNull.Value ? (object)System.DBNull.Value : ToRegText(value);
			if (myDBSetting.ExecuteNonQuery("UPDATE Registry SET RegValue=? WHERE RegID=?", text, id) == 0)
				myDBSetting.ExecuteNonQuery("INSERT INTO Registry (RegID, RegType, RegValue) VALUES (?, ?, ?)", id, GetRegType(value), text);
		}

		/// <summary>
		/// Adds 1 to the counter id and gives its new value. The first time, the counter starts
		/// from DefaultValue, so a default of 1 gives 2.
		/// </summary>
		public long IncOne(IRegistryID id)
		{
			return Inc(id.ID, id.DefaultValue, 1);
		}

		/// <summary>
		/// Adds 1 to the counter id and gives its new value, starting from defaultValue the first
		/// time.
		/// </summary>
		public long IncOne(int id, long defaultValue)
		{
			return Inc(id, defaultValue, 1);
		}

		/// <summary>
		/// Adds range to the counter id and gives its new value, so a caller that has used the
		/// keys up to that value reserves them.
		/// </summary>
		public long Inc(IRegistryID id, uint range)
		{
			return Inc(id.ID, id.DefaultValue, range);
		}

		/// <summary>
		/// Reads, adds and writes in one transaction. The first UPDATE locks the row, so two users
		/// never get the same value.
		/// </summary>
		long Inc(int id, object defaultValue, long range)
		{
			DBSetting dbSetting = myDBSetting.StartTransaction();
			try
			{
				long value;
				if (dbSetting.ExecuteNonQuery("UPDATE Registry SET RegValue=RegValue WHERE RegID=?", id) == 0)
				{
					value = Convert.ToInt64(ParseInvariant(defaultValue)) + range;
					dbSetting.ExecuteNonQuery("INSERT INTO Registry (RegID, RegType, RegValue) VALUES (?, ?, ?)",
						id, IntegerRegType, ToRegText(value));
				}
				else
				{
					object stored = dbSetting.ExecuteScalar("SELECT RegValue FROM Registry WHERE RegID=?", id);
					value = Convert.ToInt64(ParseInvariant(stored)) + range;
					dbSetting.ExecuteNonQuery("UPDATE Registry SET RegValue=? WHERE RegID=?", ToRegText(value), id);
				}
				dbSetting.Commit();
				return value;
			}
			finally
			{
				dbSetting.EndTransaction();
			}
		}

		#endregion Writing

		#region Value text

		/// <summary>
		/// Gives the text stored for value: "True" or "False" for a bool, invariant text for numbers,
		/// yyyy-MM-dd HH:mm:ss for a date, and ToString for anything else.
		/// </summary>
		internal static string ToRegText(object value)
		{
			if (value is bool)
				return (bool)value ? bool.TrueString : bool.FalseString;
			if (value is DateTime)
				return ((DateTime)value).ToString(DateTimeFormat, CultureInfo.InvariantCulture);
			IFormattable formattable = value as IFormattable;
			if (formattable != null)
				return formattable.ToString(null, CultureInfo.InvariantCulture);
			return value.ToString();
		}

		/// <summary>
		/// Gives the RegType for a new row holding value.
		/// </summary>
		internal static int GetRegType(object value)
		{
			if (value is bool)
				return BooleanRegType;
			if (value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint
				|| value is long || value is ulong)
				return IntegerRegType;
			if (value is decimal || value is double || value is float)
				return DecimalRegType;
			return StringRegType;
		}

		/// <summary>
		/// Parses text written by ToRegText as an invariant number; other values, and text that is
		/// not a number, are returned unchanged for Convert to read.
		/// </summary>
		internal static object ParseInvariant(object value)
		{
			string s = value as string;
			decimal d;
			if (s != null && decimal.TryParse(s.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out d))
				return d;
			return value;
		}

		#endregion Value text
	}
}
