using System;

namespace CYDETOR.Data
{
	#region DBInt32
	/// <summary>
	/// A nullable type for Int32 data type, that can be use with DataReader and Command.Parameter.Value
	/// </summary>
	[Serializable]
	public struct DBInt32
	{
		/// <summary>
		/// Holds either a boxed Int32 or DBNull.Value; a default-constructed struct holds null,
		/// which HasValue reports as true and ToString and the Int32 cast do not handle.
		/// </summary>
		object myValue;

		/// <summary>
		/// This is used by datareader.
		/// </summary>
		public DBInt32(System.DBNull aDBNull)
		{
			myValue = aDBNull;
		}

		/// <summary>
		/// This is used by Command.Parameter.Value
		/// </summary>
		public DBInt32(Int32 newValue)
		{
			myValue = newValue;
		}

		public bool HasValue
		{
			get { return myValue != System.DBNull.Value; }
		}

		/// <summary>
		/// The value as a data row column or command parameter takes it: the number, or DBNull.Value
		/// when there is none (a default struct gives DBNull too), as DBString's ToDBObject.
		/// </summary>
		public object ToDBObject()
		{
			return myValue == null ? System.DBNull.Value : myValue;
		}

		public override string ToString()
		{
			return myValue.ToString();
		}

		public override bool Equals(object obj)
		{
			// Without a value, equal only to null or DBNull; with a value, compared by ToString
			// text, so a boxed Int64 of the same number also counts as equal.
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
		/// This will let you set the value to Int32
		/// </summary>
		public static implicit operator DBInt32(Int32 newValue)
		{
			return new DBInt32(newValue);
		}

		/// <summary>
		/// This will let you compare this with DBNull
		/// </summary>
		public static implicit operator DBInt32(System.DBNull aDBNull)
		{
			return new DBInt32(aDBNull);
		}

		/// <summary>
		/// Cast it to Int32
		/// </summary>
		public static implicit operator Int32(DBInt32 aDBType)
		{
			// System.Convert.ToInt32 of DBNull throws, so check HasValue or compare with DBNull
			// before casting.
			return System.Convert.ToInt32(aDBType.myValue);
		}

		public static bool operator ==(DBInt32 aDBType, System.DBNull aDBNull)
		{
			// Reference comparison, which works because DBNull has a single instance,
			// DBNull.Value.
			return aDBType.myValue == aDBNull;
		}

		public static bool operator !=(DBInt32 aDBType, System.DBNull aDBNull)
		{
			return aDBType.myValue != aDBNull;
		}
		#endregion Cast Operator
	}
	#endregion DBInt32
}
