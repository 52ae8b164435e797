using System;
using System.Runtime.Serialization;

namespace CYDETOR.Data
{
	/// <summary>
	/// A primary key, unique constraint or unique index was violated: a row with the same key
	/// already exists.
	/// ConstraintName holds the name SQL Server reported, or an empty string when the exception
	/// was thrown by code.
	/// </summary>
	[Serializable]
	public class PrimaryKeyException : DataAccessException
	{
		string myConstraintName = "";

		/// <summary>
		/// Name of the violated constraint or index, never null.
		/// </summary>
		public string ConstraintName
		{
			get { return myConstraintName; }
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public PrimaryKeyException()
		{
		}

		/// <summary>
		/// Constructor, with an empty ConstraintName.
		/// </summary>
		/// <param name="message">Message shown to the user</param>
		public PrimaryKeyException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="message">Message shown to the user</param>
		/// <param name="constraintName">Name of the violated constraint; null is kept as ""</param>
		/// <param name="innerException">The exception that caused this one</param>
		public PrimaryKeyException(string message, string constraintName, Exception innerException)
			: base(message, innerException)
		{
			myConstraintName = constraintName == null ? "" : constraintName;
		}

		/// <summary>
		/// Serialization constructor; restores ConstraintName.
		/// </summary>
		protected PrimaryKeyException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			string name = info.GetString("ConstraintName");
			myConstraintName = name == null ? "" : name;
		}

		/// <summary>
		/// Adds ConstraintName to the serialized data.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("ConstraintName", myConstraintName);
		}
	}
}
