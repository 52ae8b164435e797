using System;

namespace CYDETOR.Data
{
	#region DBInt64
	/// <summary>
	/// A nullable type for Int64 data type, that can be use with DataReader and Command.Parameter.Value
	/// </summary>
	[Serializable]
	public struct DBInt64
	{
		/// <summary>
		/// Holds either a boxed Int64 or DBNull.Value; a default-constructed struct holds null,
		/// which HasValue reports as true and ToString and the Int64 cast do not handle.
		/// </summary>
		object myValue;

		/// <summary>
		/// This is used by datareader.
		/// </summary>
		public DBInt64(System.DBNull aDBNull)
		{
			myValue = aDBNull;
		}

		/// <summary>
		/// This is used by Command.Parameter.Value
		/// </summary>
		public DBInt64(Int64 newValue)
		{
			myValue = newValue;
		}

		/// <summary>The value as Int64 (the stock assembly's detail keys read it so); like the cast, it throws while null.</summary>
		public Int64 Value
		{
			get { return (Int64)this; }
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
		/// This will let you set the value to Int64
		/// </summary>
		public static implicit operator DBInt64(Int64 newValue)
		{
			return new DBInt64(newValue);
		}

		/// <summary>
		/// This will let you compare this with DBNull
		/// </summary>
		public static implicit operator DBInt64(System.DBNull aDBNull)
		{
			return new DBInt64(aDBNull);
		}

		/// <summary>
		/// Cast it to Int64
		/// </summary>
		public static implicit operator Int64(DBInt64 aDBType)
		{
			// Convert.ToInt64 of DBNull throws, so check HasValue or compare with DBNull before
			// casting.
			return System.Convert.ToInt64(aDBType.myValue);
		}

		public static bool operator ==(DBInt64 aDBType, System.DBNull aDBNull)
		{
			// Reference comparison, which works because DBNull has a single instance,
			// DBNull.Value.
			return aDBType.myValue == aDBNull;
		}

		public static bool operator !=(DBInt64 aDBType, System.DBNull aDBNull)
		{
			return aDBType.myValue != aDBNull;
		}
		#endregion Cast Operator
	}
	#endregion DBInt64
}
