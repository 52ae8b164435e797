using System;

namespace CYDETOR.Data
{
	#region DBString
	/// <summary>
	/// A nullable type for string data type, that can be use with DataReader and Command.Parameter.Value
	/// </summary>
	[Serializable]
	public struct DBString
	{
		/// <summary>
		/// Holds either a string or DBNull.Value; a default struct, or one built from a null
		/// string, holds null, and ToString and the string cast then throw.
		/// </summary>
		object myValue;

		/// <summary>
		/// This is used by datareader.
		/// </summary>
		public DBString(System.DBNull aDBNull)
		{
			myValue = aDBNull;
		}

		/// <summary>
		/// This is used by Command.Parameter.Value
		/// </summary>
		public DBString(String newValue)
		{
			myValue = newValue;
		}

		/// <summary>
		/// The text held (as the string cast gives it), read as Value by the purchase document records.
		/// </summary>
		public String Value
		{
			get { return this; }
		}

		public bool HasValue
		{
			// A null string passed to the constructor counts as having a value here, since only
			// DBNull is tested.
			get { return myValue != System.DBNull.Value; }
		}

		public override string ToString()
		{
			return myValue.ToString();
		}

		/// <summary>
		/// The value as a data row column or command parameter takes it: the string, or DBNull.Value
		/// when there is none (a default struct gives DBNull too).
		/// </summary>
		public object ToDBObject()
		{
			return myValue == null ? System.DBNull.Value : myValue;
		}

		#region Cast Operator

		/// <summary>
		/// This will let you set the value to string
		/// </summary>
		public static implicit operator DBString(string newValue)
		{
			return new DBString(newValue);
		}

		/// <summary>
		/// This will let you compare this with DBNull
		/// </summary>
		public static implicit operator DBString(System.DBNull aDBNull)
		{
			return new DBString(aDBNull);
		}

		/// <summary>
		/// Cast it to string
		/// </summary>
		public static implicit operator String(DBString aDBType)
		{
			// A DBNull value converts to the text of DBNull.ToString, not to a null string.
			return aDBType.myValue.ToString();
		}

		public override bool Equals(object obj)
		{
			// With a value, any object whose ToString text matches counts as equal, so a plain
			// string compares equal to this wrapper.
			if(!HasValue)
				return (obj == null || obj == System.DBNull.Value);
			else
				return obj != null && myValue.ToString() == obj.ToString();
		}

		public override int GetHashCode()
		{
			return myValue.GetHashCode();
		}

		public static bool operator ==(DBString aDBType, System.DBNull aDBNull)
		{
			return aDBType.myValue == aDBNull;
		}

		public static bool operator !=(DBString aDBType, System.DBNull aDBNull)
		{
			return aDBType.myValue != aDBNull;
		}
		#endregion Cast Operator
	}
	#endregion DBString
}
