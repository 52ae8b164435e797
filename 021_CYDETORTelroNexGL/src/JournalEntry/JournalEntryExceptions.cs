using System;
using System.Runtime.Serialization;
using System.Text;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.JournalEntry
{
	[Serializable]
	public class JournalEntryNotBalanceException : StandardApplicationException
	{
		/// <summary>
		/// The localized text is looked up once, here, and passed to the base as a fixed message.
		/// </summary>
		public JournalEntryNotBalanceException() : base(Localizer.GetString(JournalEntryStringId.ErrorMessage_JournalEntryNotBalance)) { }
		/// <summary>
		/// The runtime formatter calls this constructor when rebuilding a serialized instance;
		/// removing it makes deserialization fail.
		/// </summary>
		protected JournalEntryNotBalanceException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
	}

	[Serializable]
	public class JournalEntryNotBalanceByProjectDepartmentException : StandardApplicationException
	{
		public JournalEntryNotBalanceByProjectDepartmentException() : base(Localizer.GetString(JournalEntryStringId.ErrorMessage_JournalEntryNotBalanceByProjectOrDept)) { }
		protected JournalEntryNotBalanceByProjectDepartmentException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
	}

	[Serializable]
	public class JournalEntryZeroBalanceException : StandardApplicationException
	{
		public JournalEntryZeroBalanceException() : base(Localizer.GetString(JournalEntryStringId.ErrorMessage_CannotSaveCauseZeroBalance)) { }
		protected JournalEntryZeroBalanceException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
	}
}
