using System;
using System.Collections.Generic;
using System.Reflection;

namespace CYDETOR.Data
{
	#region Convert
	/// <summary>
	/// Converts values read from or written to the database. Readers turn null and DBNull into a
	/// default (0, false, DateTime.MinValue, Guid.Empty) instead of throwing; the ToDBxxx methods
	/// keep DBNull, giving the nullable DB structs (DBString, DBDecimal, ...). Booleans are stored as
	/// the text "T" or "F". The nullable DB structs may also be passed in boxed; they are unwrapped
	/// first.
	/// Files that import both System and CYDETOR.Data reach this class through
	/// "using Convert = CYDETOR.Data.Convert;" or by its full name.
	/// </summary>
	public static partial class Convert
	{
		/// <summary>
		/// Text written for true by BooleanToText.
		/// </summary>
		public const string TrueText = "T";

		/// <summary>
		/// Text written for false by BooleanToText.
		/// </summary>
		public const string FalseText = "F";

		#region Helpers

		/// <summary>
		/// The private field that holds the value in each nullable DB struct, by struct type.
		/// </summary>
		static readonly Dictionary<Type, FieldInfo> myDBStructFields = CreateDBStructFields();

		static Dictionary<Type, FieldInfo> CreateDBStructFields()
		{
			Dictionary<Type, FieldInfo> fields = new Dictionary<Type, FieldInfo>();
			Type[] types = new Type[] { typeof(DBString), typeof(DBDecimal), typeof(DBDateTime), typeof(DBBoolean),
				typeof(DBInt64), typeof(DBInt32), typeof(DBInt16) };
			foreach (Type t in types)
				fields[t] = t.GetField("myValue", BindingFlags.Instance | BindingFlags.NonPublic);
			return fields;
		}

		/// <summary>
		/// Returns what a boxed DB struct holds (its value, or DBNull.Value), DBNull.Value for a
		/// default struct or one built from a null string, and any other value unchanged.
		/// </summary>
		static object Unwrap(object value)
		{
			FieldInfo field;
			if (value != null && myDBStructFields.TryGetValue(value.GetType(), out field))
			{
				object inner = field.GetValue(value);
				return inner == null ? System.DBNull.Value : inner;
			}
			return value;
		}

		/// <summary>
		/// True for null, DBNull, a DB struct without a value, and text that is empty or only
		/// white space.
		/// </summary>
		static bool IsNullOrBlank(object value)
		{
			if (value == null || value == System.DBNull.Value)
				return true;
			string s = value as string;
			return s != null && s.Trim().Length == 0;
		}

		#endregion Helpers

		#region Readers with defaults

		/// <summary>
		/// Null, DBNull and blank text give 0; other values go through System.Convert.ToDecimal,
		/// so text that is not a number throws FormatException.
		/// </summary>
		public static decimal ToDecimal(object value)
		{
			value = Unwrap(value);
			return IsNullOrBlank(value) ? decimal.Zero : System.Convert.ToDecimal(value);
		}

		/// <summary>
		/// Null, DBNull and blank text give 0. Fractions are rounded half to even (2.5 gives 2),
		/// as System.Convert.ToInt64 does; values out of range throw OverflowException.
		/// </summary>
		public static long ToInt64(object value)
		{
			value = Unwrap(value);
			return IsNullOrBlank(value) ? 0L : System.Convert.ToInt64(value);
		}

		/// <summary>
		/// Null, DBNull and blank text give 0. Fractions are rounded half to even; values out of
		/// range throw OverflowException.
		/// </summary>
		public static int ToInt32(object value)
		{
			value = Unwrap(value);
			return IsNullOrBlank(value) ? 0 : System.Convert.ToInt32(value);
		}

		/// <summary>
		/// Null, DBNull and blank text give 0. Fractions are rounded half to even; values outside
		/// -32768..32767 throw OverflowException.
		/// </summary>
		public static short ToInt16(object value)
		{
			value = Unwrap(value);
			return IsNullOrBlank(value) ? (short)0 : System.Convert.ToInt16(value);
		}

		/// <summary>
		/// Null, DBNull and blank text give 0; values outside -128..127 throw OverflowException.
		/// </summary>
		public static sbyte ToSByte(object value)
		{
			value = Unwrap(value);
			return IsNullOrBlank(value) ? (sbyte)0 : System.Convert.ToSByte(value);
		}

		/// <summary>
		/// Null, DBNull and blank text give 0; negative values throw OverflowException.
		/// </summary>
		public static ulong ToUInt64(object value)
		{
			value = Unwrap(value);
			return IsNullOrBlank(value) ? 0UL : System.Convert.ToUInt64(value);
		}

		/// <summary>
		/// Null, DBNull and blank text give DateTime.MinValue, which is how callers recognise an
		/// unset date. Text is parsed with the current culture.
		/// </summary>
		public static DateTime ToDateTime(object value)
		{
			value = Unwrap(value);
			return IsNullOrBlank(value) ? DateTime.MinValue : System.Convert.ToDateTime(value);
		}

		/// <summary>
		/// Null, DBNull and blank text give Guid.Empty. A Guid is returned as is, a 16-byte array and
		/// text are converted.
		/// </summary>
		public static Guid ToGuid(object value)
		{
			value = Unwrap(value);
			if (IsNullOrBlank(value))
				return Guid.Empty;
			if (value is Guid)
				return (Guid)value;
			byte[] bytes = value as byte[];
			if (bytes != null)
				return new Guid(bytes);
			return new Guid(value.ToString().Trim());
		}

		/// <summary>
		/// Null, DBNull and blank text give false. A bool is returned as is; the stored texts "T"
		/// and "Y" give true and "F" and "N" false (any case); other text must read "True" or
		/// "False". Numbers give true when not zero.
		/// </summary>
		public static bool ToBoolean(object value)
		{
			value = Unwrap(value);
			if (IsNullOrBlank(value))
				return false;
			if (value is bool)
				return (bool)value;
			if (value is string || value is char)
			{
				string s = value.ToString().Trim().ToUpperInvariant();
				if (s == "T" || s == "Y")
					return true;
				if (s == "F" || s == "N")
					return false;
				return System.Convert.ToBoolean(s);
			}
			return System.Convert.ToBoolean(value);
		}

		#endregion Readers with defaults

		#region Boolean text

		/// <summary>
		/// Reads a flag stored as text. "T", "TRUE", "Y", "YES" and "1" give true, ignoring case
		/// and surrounding spaces; a bool is returned as is. Anything else, including null, DBNull
		/// and empty text, gives false and never throws.
		/// </summary>
		public static bool TextToBoolean(object value)
		{
			value = Unwrap(value);
			if (value == null || value == System.DBNull.Value)
				return false;
			if (value is bool)
				return (bool)value;
			string s = value.ToString().Trim().ToUpperInvariant();
			return s == TrueText || s == "TRUE" || s == "Y" || s == "YES" || s == "1";
		}

		/// <summary>
		/// Gives the stored text of a flag: "T" for true, "F" for false.
		/// </summary>
		public static string BooleanToText(bool value)
		{
			return value ? TrueText : FalseText;
		}

		/// <summary>
		/// Reads value with ToBoolean and gives its stored text, "T" or "F". Null and DBNull give
		/// "F".
		/// </summary>
		public static string ToBooleanText(object value)
		{
			return BooleanToText(ToBoolean(value));
		}

		#endregion Boolean text

		#region Nullable DB types

		/// <summary>
		/// Null and DBNull give a DBString without a value; anything else its ToString text, so
		/// empty text stays empty text.
		/// </summary>
		public static DBString ToDBString(object value)
		{
			value = Unwrap(value);
			if (value == null || value == System.DBNull.Value)
				return new DBString(System.DBNull.Value);
			return new DBString(value.ToString());
		}

		/// <summary>
		/// Null, DBNull and blank text give a DBDecimal without a value.
		/// </summary>
		public static DBDecimal ToDBDecimal(object value)
		{
			value = Unwrap(value);
			if (IsNullOrBlank(value))
				return new DBDecimal(System.DBNull.Value);
			return new DBDecimal(System.Convert.ToDecimal(value));
		}

		/// <summary>
		/// Null, DBNull and blank text give a DBDateTime without a value.
		/// </summary>
		public static DBDateTime ToDBDateTime(object value)
		{
			value = Unwrap(value);
			if (IsNullOrBlank(value))
				return new DBDateTime(System.DBNull.Value);
			return new DBDateTime(System.Convert.ToDateTime(value));
		}

		/// <summary>
		/// Null, DBNull and blank text give a DBInt64 without a value.
		/// </summary>
		public static DBInt64 ToDBInt64(object value)
		{
			value = Unwrap(value);
			if (IsNullOrBlank(value))
				return new DBInt64(System.DBNull.Value);
			return new DBInt64(System.Convert.ToInt64(value));
		}

		/// <summary>
		/// Null, DBNull and blank text give a DBInt32 without a value.
		/// </summary>
		public static DBInt32 ToDBInt32(object value)
		{
			value = Unwrap(value);
			if (IsNullOrBlank(value))
				return new DBInt32(System.DBNull.Value);
			return new DBInt32(System.Convert.ToInt32(value));
		}

		/// <summary>
		/// Null, DBNull and blank text give a DBInt16 without a value.
		/// </summary>
		public static DBInt16 ToDBInt16(object value)
		{
			value = Unwrap(value);
			if (IsNullOrBlank(value))
				return new DBInt16(System.DBNull.Value);
			return new DBInt16(System.Convert.ToInt16(value));
		}

		/// <summary>
		/// Null, DBNull and blank text give a DBBoolean without a value; anything else is read by
		/// ToBoolean, so both bools and the "T"/"F" text are accepted.
		/// </summary>
		public static DBBoolean ToDBBoolean(object value)
		{
			value = Unwrap(value);
			if (IsNullOrBlank(value))
				return new DBBoolean(System.DBNull.Value);
			return new DBBoolean(ToBoolean(value));
		}

		/// <summary>
		/// Gives the value to store in a DataRow column or a command parameter: a DB struct gives
		/// what it holds, or DBNull.Value when it has no value; null gives DBNull.Value; any other
		/// value is returned unchanged.
		/// </summary>
		public static object ToDBObject(object value)
		{
			value = Unwrap(value);
			return value == null ? System.DBNull.Value : value;
		}

		#endregion Nullable DB types

		#region Rounding

		/// <summary>
		/// Rounds an amount to the nearest 0.05, halves away from zero: 10.01 and 10.02 give
		/// 10.00, 10.03 and 10.04 give 10.05, 10.08 gives 10.10.
		/// </summary>
		public static decimal RoundToNearest5Cents(decimal value)
		{
			return Math.Round(value * 20m, 0, MidpointRounding.AwayFromZero) / 20m;
		}

		#endregion Rounding
	}
	#endregion Convert
}
