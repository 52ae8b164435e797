using System;

namespace CYDETOR.Data
{
	#region DBInt16
	/// <summary>
	/// A nullable type for Int16 data type, that can be use with DataReader and Command.Parameter.Value
	/// </summary>
	[Serializable]
	public struct DBInt16
	{
		/// <summary>
		/// Holds either a boxed Int16 or DBNull.Value; a default-constructed struct holds null,
		/// which HasValue reports as true and ToString and the Int16 cast do not handle.
		/// </summary>
		object myValue;

		/// <summary>
		/// This is used by datareader.
		/// </summary>
		public DBInt16(System.DBNull aDBNull)
		{
			myValue = aDBNull;
		}

		/// <summary>
		/// This is used by Command.Parameter.Value
		/// </summary>
		public DBInt16(Int16 newValue)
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
			// Without a value, equal only to null or DBNull; with a value, compared by ToString
			// text, so a boxed Int32 of the same number also counts as equal.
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
		/// This will let you set the value to Int16
		/// </summary>
		public static implicit operator DBInt16(Int16 newValue)
		{
			return new DBInt16(newValue);
		}

		/// <summary>
		/// This will let you compare this with DBNull
		/// </summary>
		public static implicit operator DBInt16(System.DBNull aDBNull)
		{
			return new DBInt16(aDBNull);
		}

		/// <summary>
		/// Cast it to Int16
		/// </summary>
		public static implicit operator Int16(DBInt16 aDBType)
		{
			// System.Convert.ToInt16 of DBNull throws, so check HasValue or compare with DBNull
			// before casting.
			return System.Convert.ToInt16(aDBType.myValue);
		}

		public static bool operator ==(DBInt16 aDBType, System.DBNull aDBNull)
		{
			// Reference comparison, which works because DBNull has a single instance,
			// DBNull.Value.
			return aDBType.myValue == aDBNull;
		}

		public static bool operator !=(DBInt16 aDBType, System.DBNull aDBNull)
		{
			return aDBType.myValue != aDBNull;
		}
		#endregion Cast Operator
	}
	#endregion DBInt16
}
