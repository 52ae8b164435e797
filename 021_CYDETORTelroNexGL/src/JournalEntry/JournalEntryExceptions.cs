/*
 * Defines the exceptions that journal-entry code throws to reject a voucher, each deriving from
 * StandardApplicationException. Every public constructor looks up its message once, when the
 * exception is created, through Localizer.GetString with a JournalEntryStringId key. The DoIn
 * types and the debtor/creditor type also pass one caller-supplied string with the key, so it
 * lands in the text. Each type is marked [Serializable] and pairs its public constructor with a
 * protected one that hands SerializationInfo and StreamingContext to the base.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.JournalEntry
{
	/// <summary>
	/// The constructor takes no arguments, so the message comes only from the string id and carries
	/// no detail about which lines are out of balance.
	/// </summary>
	[Serializable]
	public class JournalEntryNotBalanceException : StandardApplicationException
	{
		public JournalEntryNotBalanceException() : base(Localizer.GetString(JournalEntryStringId.ErrorMessage_JournalEntryNotBalance)) { }
		/// <summary>
		/// This is the standard serialization constructor. The runtime calls this signature to
		/// rebuild a [Serializable] exception, and deserialization fails if it is absent. Every
		/// class below repeats the same pattern.
		/// </summary>
		protected JournalEntryNotBalanceException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
	}

	/// <summary>
	/// This differs from JournalEntryNotBalanceException only in its message key, which refers to
	/// project or department, so catch blocks can tell the two cases apart by type.
	/// </summary>
	[Serializable]
	public class JournalEntryNotBalanceByProjectDepartmentException : StandardApplicationException
	{
		public JournalEntryNotBalanceByProjectDepartmentException() : base(Localizer.GetString(JournalEntryStringId.ErrorMessage_JournalEntryNotBalanceByProjectOrDept)) { }
		protected JournalEntryNotBalanceByProjectDepartmentException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
	}

	/// <summary>
	/// Like the other parameterless types here, it carries no amount, only the fixed localized text
	/// for refusing to save a zero balance.
	/// </summary>
	[Serializable]
	public class JournalEntryZeroBalanceException : StandardApplicationException
	{
		public JournalEntryZeroBalanceException() : base(Localizer.GetString(JournalEntryStringId.ErrorMessage_CannotSaveCauseZeroBalance)) { }
		protected JournalEntryZeroBalanceException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
	}
	[Serializable]
	public class JournalEntryNoTaxTypeException : StandardApplicationException
	{
		public JournalEntryNoTaxTypeException() : base(Localizer.GetString(JournalEntryStringId.ErrorMessage_NoTaxType)) { }
		protected JournalEntryNoTaxTypeException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
	}

	/// <summary>
	/// The accounts (one string, as the caller joins them) go into the message.
	/// </summary>
	[Serializable]
	public class DebtorOrCreditorAccountOnlyAllowForZeroToAccountRateException : StandardApplicationException
	{
		/// <summary>
		/// The accounts string is passed to Localizer.GetString as given, and this constructor does
		/// no check for an empty or null value.
		/// </summary>
		public DebtorOrCreditorAccountOnlyAllowForZeroToAccountRateException(string accounts) : base(Localizer.GetString(JournalEntryStringId.ErrorMessage_DebtorOrCreditorAccountOnlyAllowForZeroToAccountRate, accounts)) { }
		protected DebtorOrCreditorAccountOnlyAllowForZeroToAccountRateException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
	}

	/// <summary>
	/// The DoIn exceptions refuse an action (edit, delete, cancel...) on a voucher posted from
	/// another module and name the window to do it in; the action word goes into the message.
	/// </summary>
	[Serializable]
	public class DoInARCNException : StandardApplicationException
	{
		/// <summary>
		/// Each DoIn type differs only by its key, which picks the source window named in the text.
		/// The action is passed through unchanged, so a caller passing "delete" gets that word
		/// placed in the ARCreditNote message.
		/// </summary>
		public DoInARCNException(string action) : base(Localizer.GetString(JournalEntryStringId.ErrorMessage_JournalVourcherWasPosted_ARCreditNote, action)) { }
		protected DoInARCNException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
	}

	[Serializable]
	public class DoInARDNException : StandardApplicationException
	{
		public DoInARDNException(string action) : base(Localizer.GetString(JournalEntryStringId.ErrorMessage_JournalVourcherWasPosted_ARDebitNote, action)) { }
		protected DoInARDNException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
	}

	[Serializable]
	public class DoInAPCNException : StandardApplicationException
	{
		public DoInAPCNException(string action) : base(Localizer.GetString(JournalEntryStringId.ErrorMessage_JournalVourcherWasPosted_APCreditNote, action)) { }
		protected DoInAPCNException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
	}

	[Serializable]
	public class DoInAPDNException : StandardApplicationException
	{
		public DoInAPDNException(string action) : base(Localizer.GetString(JournalEntryStringId.ErrorMessage_JournalVourcherWasPosted_APDebitNote, action)) { }
		protected DoInAPDNException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
	}

	[Serializable]
	public class DoInARAPContraException : StandardApplicationException
	{
		public DoInARAPContraException(string action) : base(Localizer.GetString(JournalEntryStringId.ErrorMessage_JournalVourcherWasPosted_Contra, action)) { }
		protected DoInARAPContraException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
	}

	[Serializable]
	public class DoInForeignCurrencyRevaluationException : StandardApplicationException
	{
		public DoInForeignCurrencyRevaluationException(string action) : base(Localizer.GetString(JournalEntryStringId.ErrorMessage_JournalVourcherWasPosted_ForeignCurrencyRevaluation, action)) { }
		protected DoInForeignCurrencyRevaluationException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
	}

	[Serializable]
	public class DoInUnrealizedGainLossException : StandardApplicationException
	{
		public DoInUnrealizedGainLossException(string action) : base(Localizer.GetString(JournalEntryStringId.ErrorMessage_JournalVourcherWasPosted_UnrealizedGainLoss, action)) { }
		protected DoInUnrealizedGainLossException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
	}

	/// <summary>
	/// This key is spelled JournalVoucherWasPosted, while the other DoIn keys use
	/// JournalVourcherWasPosted, and references must match each key's exact spelling in
	/// JournalEntryStringId.
	/// </summary>
	[Serializable]
	public class DoInGiftRuleException : StandardApplicationException
	{
		public DoInGiftRuleException(string action) : base(Localizer.GetString(JournalEntryStringId.ErrorMessage_JournalVoucherWasPosted_GiftRule, action)) { }
		protected DoInGiftRuleException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
	}
}
