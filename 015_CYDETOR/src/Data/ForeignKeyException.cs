using System;
using System.Runtime.Serialization;

namespace CYDETOR.Data
{
	/// <summary>
	/// A foreign key constraint was violated: a referenced master row is missing, or a row that is
	/// still referenced was deleted.
	/// ConstraintName holds the name SQL Server reported, or an empty string when the exception
	/// was thrown by code.
	/// </summary>
	[Serializable]
	public class ForeignKeyException : DataAccessException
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
		public ForeignKeyException()
		{
		}

		/// <summary>
		/// Constructor, with an empty ConstraintName.
		/// </summary>
		/// <param name="message">Message shown to the user</param>
		public ForeignKeyException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="message">Message shown to the user</param>
		/// <param name="constraintName">Name of the violated constraint; null is kept as ""</param>
		/// <param name="innerException">The exception that caused this one</param>
		public ForeignKeyException(string message, string constraintName, Exception innerException)
			: base(message, innerException)
		{
			myConstraintName = constraintName == null ? "" : constraintName;
		}

		/// <summary>
		/// Serialization constructor; restores ConstraintName.
		/// </summary>
		protected ForeignKeyException(SerializationInfo info, StreamingContext context)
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
