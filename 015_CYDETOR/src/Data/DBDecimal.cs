using System;

namespace CYDETOR.Data
{
	#region DBDecimal
	/// <summary>
	/// A nullable type for Decimal data type, that can be use with DataReader and Command.Parameter.Value
	/// </summary>
	[Serializable]
	public struct DBDecimal
	{
		/// <summary>
		/// Holds either a boxed Decimal or DBNull.Value; a default-constructed struct holds null,
		/// which HasValue reports as true and ToString and the Decimal cast do not handle.
		/// </summary>
		object myValue;

		/// <summary>
		/// This is used by datareader.
		/// </summary>
		public DBDecimal(System.DBNull aDBNull)
		{
			myValue = aDBNull;
		}

		/// <summary>
		/// This is used by Command.Parameter.Value
		/// </summary>
		public DBDecimal(Decimal newValue)
		{
			myValue = newValue;
		}

		public bool HasValue
		{
			get { return myValue != System.DBNull.Value; }
		}

		/// <summary>
		/// The decimal held, as the Decimal cast gives it (callers check HasValue first, as with
		/// a nullable decimal).
		/// </summary>
		public Decimal Value
		{
			get { return (Decimal)this; }
		}

		public override string ToString()
		{
			return myValue.ToString();
		}

		public override bool Equals(object obj)
		{
			// Without a value, equal only to null or DBNull; with a value, compared by ToString
			// text, so 1.5m and 1.50m do not count as equal while a boxed Int32 1 equals 1m.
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
		/// This will let you set the value to Decimal
		/// </summary>
		public static implicit operator DBDecimal(Decimal newValue)
		{
			return new DBDecimal(newValue);
		}

		/// <summary>
		/// This will let you compare this with DBNull
		/// </summary>
		public static implicit operator DBDecimal(System.DBNull aDBNull)
		{
			return new DBDecimal(aDBNull);
		}

		/// <summary>
		/// Cast it to Decimal
		/// </summary>
		public static implicit operator Decimal(DBDecimal aDBType)
		{
			// System.Convert.ToDecimal of DBNull throws, so check HasValue or compare with DBNull
			// before casting.
			return System.Convert.ToDecimal(aDBType.myValue);
		}

		public static bool operator ==(DBDecimal aDBType, System.DBNull aDBNull)
		{
			// Reference comparison, which works because DBNull has a single instance,
			// DBNull.Value.
			return aDBType.myValue == aDBNull;
		}

		public static bool operator !=(DBDecimal aDBType, System.DBNull aDBNull)
		{
			return aDBType.myValue != aDBNull;
		}
		#endregion Cast Operator
	}
	#endregion DBDecimal
}
