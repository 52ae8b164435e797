using System;

namespace CYDETOR.Data
{
	#region DBDateTime
	/// <summary>
	/// A nullable type for DateTime data type, that can be use with DataReader and Command.Parameter.Value
	/// </summary>
	[Serializable]
	public struct DBDateTime
	{
		/// <summary>
		/// Holds either a boxed DateTime or DBNull.Value; a default struct holds null and is
		/// treated as having a value.
		/// </summary>
		object myValue;

		/// <summary>
		/// This is used by datareader.
		/// </summary>
		public DBDateTime(System.DBNull aDBNull)
		{
			myValue = aDBNull;
		}

		/// <summary>
		/// This is used by Command.Parameter.Value
		/// </summary>
		public DBDateTime(DateTime newValue)
		{
			myValue = newValue;
		}

		/// <summary>
		/// The date held (as the DateTime cast; a DBNull throws, so test HasValue first), read as Value by the
		/// purchase document records.
		/// </summary>
		public DateTime Value
		{
			get { return this; }
		}

		public bool HasValue
		{
			get { return myValue != System.DBNull.Value; }
		}

		/// <summary>
		/// The value as a data row column or command parameter takes it: the date, or DBNull.Value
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
			// Compared by ToString text, so the result follows the current culture's date format
			// and two DateTimes differing only below one second compare equal.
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
		/// This will let you set the value to DateTime
		/// </summary>
		public static implicit operator DBDateTime(DateTime newValue)
		{
			return new DBDateTime(newValue);
		}

		/// <summary>
		/// This will let you compare this with DBNull
		/// </summary>
		public static implicit operator DBDateTime(System.DBNull aDBNull)
		{
			return new DBDateTime(aDBNull);
		}

		/// <summary>
		/// Cast it to DateTime
		/// </summary>
		public static implicit operator DateTime(DBDateTime aDBType)
		{
			// Convert.ToDateTime of DBNull throws, so test HasValue before casting.
			return System.Convert.ToDateTime(aDBType.myValue);
		}

		public static bool operator ==(DBDateTime aDBType, System.DBNull aDBNull)
		{
			return aDBType.myValue == aDBNull;
		}

		public static bool operator !=(DBDateTime aDBType, System.DBNull aDBNull)
		{
			return aDBType.myValue != aDBNull;
		}
		#endregion Cast Operator
	}
	#endregion DBDateTime
}
