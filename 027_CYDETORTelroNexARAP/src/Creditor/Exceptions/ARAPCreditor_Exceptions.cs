/*
 * Exceptions for creditor maintenance: one for a missing record, four for duplicate values, and
 * one that gathers errors from a bulk delete. Each duplicate exception keeps the offending value
 * in a read-only property and builds its message from localized text. The serializable ones pass
 * deserialization straight to the base class through a protected constructor.
 * DeleteCreditorsException collects one exception per account number through SetError and builds a
 * numbered report in Message.
 */
using System;
using CYDETOR.Localization;
using System.Collections;
using System.Text;
using CYDETOR.TelroNex.ContextException;
using System.Runtime.Serialization;

namespace CYDETOR.TelroNex.ARAP.Creditor.Exceptions
{

	[Serializable()]
	public class CreditorRecordNotFoundException : StandardApplicationException
	{
		public CreditorRecordNotFoundException(string errmsg) : base(errmsg) {}

		protected CreditorRecordNotFoundException(
			SerializationInfo info, 
			StreamingContext ctxt)
			: base(info, ctxt)
		{}
	}

	[Serializable()]
	public class DuplicateAccNoException : StandardApplicationException
	{
		private string myAccNo;
		public string AccNo { get { return this.myAccNo; } }
		/// <summary>
		/// The account number is appended directly after the localized text. The sibling exceptions
		/// instead pass their value to Localizer.GetString as an argument.
		/// </summary>
		public DuplicateAccNoException(string accNo) : base(Localizer.GetString(CreditorString.DuplicateAccNo) + accNo)
		{
			this.myAccNo = accNo;
		}

		protected DuplicateAccNoException(
			SerializationInfo info, 
			StreamingContext ctxt)
			: base(info, ctxt)
		{}
	}	

	[Serializable()]
	public class DuplicateBranchCodeException : StandardApplicationException
	{
		private string myBranchCode;
		public string BranchCode { get { return this.myBranchCode; } }
		public DuplicateBranchCodeException(string branchCode) : base(Localizer.GetString(CreditorString.DuplicateBranchCode, branchCode))
		{
			this.myBranchCode = branchCode;
		}

		protected DuplicateBranchCodeException(
			SerializationInfo info, 
			StreamingContext ctxt)
			: base(info, ctxt)
		{}
	}		
	
	[Serializable()]
	public class DuplicateItemCodeException : StandardApplicationException
	{
		private string myItemCode;
		public string ItemCode { get { return this.myItemCode; } }
		public DuplicateItemCodeException(string itemCode) : base(Localizer.GetString(CreditorString.DuplicateItemCode, itemCode))
		{
			this.myItemCode = itemCode;
		}

		protected DuplicateItemCodeException(
			SerializationInfo info, 
			StreamingContext ctxt)
			: base(info, ctxt)
		{}
	}

	[Serializable()]
	public class DuplicateContactNameException : StandardApplicationException
	{
		private string myContactName;
		public string ContactName { get { return this.myContactName; } }
		public DuplicateContactNameException(string contactName) : base(Localizer.GetString(CreditorString.DuplicateContactName, contactName))
		{
			this.myContactName = contactName;
		}

		protected DuplicateContactNameException(
			SerializationInfo info, 
			StreamingContext ctxt)
			: base(info, ctxt)
		{}
	}	
	
	public class DeleteCreditorsException : System.ApplicationException
	{	
		/// <summary>
		/// Keyed by account number, so it holds at most one exception per account.
		/// </summary>
		private Hashtable err = new Hashtable();
		public Hashtable Error { get { return this.err; } }

		public void SetError(string accNo, Exception ex)
		{
			// A repeated account number replaces the earlier exception. Hashtable.Add alone would
			// throw on a duplicate key.
			if (this.err.ContainsKey(accNo))
				this.err[accNo] = ex;
			else 
				this.err.Add(accNo, ex);
		}

		public override string Message
		{
			get
			{
				StringBuilder msg = new StringBuilder();
				msg.Append(Localizer.GetString(CreditorString.TheFollowingErrorAreFound));
				
				int i = 0;
				// Hashtable does not keep insertion order, so the numbering follows its
				// enumeration order rather than the order of SetError calls.
				foreach (string key in this.err.Keys)
				{
					Exception ex = (Exception)this.err[key];
					// Pre-increment makes the numbering start at 1. With two errors, the heading
					// is followed by lines beginning "1. " and "2. ", each ending in a newline.
					// With no errors, only the heading is returned.
					msg.Append(++i + ". " + key + " - " + ex.Message + "\n");
				}
				return msg.ToString();
			}
		}	
	}
}
