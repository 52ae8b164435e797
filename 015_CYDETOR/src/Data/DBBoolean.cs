using System;

namespace CYDETOR.Data
{
	#region DBBoolean
	/// <summary>
	/// A nullable type for bool data type, that can be use with DataReader and Command.Parameter.Value
	/// </summary>
	[Serializable]
	public struct DBBoolean
	{
		/// <summary>
		/// Holds either a boxed bool or DBNull.Value; a default struct holds null and is treated as
		/// having a value.
		/// </summary>
		object myValue;

		/// <summary>
		/// This is used by datareader.
		/// </summary>
		public DBBoolean(System.DBNull aDBNull)
		{
			myValue = aDBNull;
		}

		/// <summary>
		/// This is used by Command.Parameter.Value
		/// </summary>
		public DBBoolean(bool newValue)
		{
			myValue = newValue;
		}

		public bool HasValue
		{
			get { return myValue != System.DBNull.Value; }
		}

		public override string ToString()
		{
			return myValue.ToString();
		}

		public override bool Equals(object obj)
		{
			// With a value, equality uses ToString text, so the string "True" compares equal to a
			// true wrapper.
			if(!HasValue)
				return (obj == null || obj == System.DBNull.Value);
			else
				return obj != null && myValue.ToString() == obj.ToString();
		}

		public override int GetHashCode()
		{
			return myValue.GetHashCode();
		}

		#region Cast Operator

		/// <summary>
		/// This will let you set the value to bool
		/// </summary>
		public static implicit operator DBBoolean(bool newValue)
		{
			return new DBBoolean(newValue);
		}

		/// <summary>
		/// This will let you compare this with DBNull
		/// </summary>
		public static implicit operator DBBoolean(System.DBNull aDBNull)
		{
			return new DBBoolean(aDBNull);
		}

		/// <summary>
		/// Cast it to bool
		/// </summary>
		public static implicit operator bool(DBBoolean aDBType)
		{
			// Convert.ToBoolean of DBNull throws, so test HasValue before casting.
			return System.Convert.ToBoolean(aDBType.myValue);
		}

		public static bool operator ==(DBBoolean aDBType, System.DBNull aDBNull)
		{
			return aDBType.myValue == aDBNull;
		}

		public static bool operator !=(DBBoolean aDBType, System.DBNull aDBNull)
		{
			return aDBType.myValue != aDBNull;
		}

		#endregion Cast Operator
	}
	#endregion DBBoolean
}
