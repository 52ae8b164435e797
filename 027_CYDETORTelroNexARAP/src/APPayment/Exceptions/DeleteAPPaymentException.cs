/*
 * Gathers the failures from deleting several documents into one exception. Each failure is keyed
 * by its document key, and all of them are reported together in one localized message.
 */
using System;
using System.Text;
using System.Collections;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.APPayment.Exceptions
{
	public class DeleteAPPaymentException : ApplicationException
	{
		private Hashtable err = new Hashtable();
		
		public Hashtable Error
		{
			get {return err;}
		}

		/// <summary>
		/// A repeated docKey overwrites its earlier entry, so only the last exception for each key
		/// is kept and reported.
		/// </summary>
		public void SetError(long docKey,Exception ex)
		{
			if (err.ContainsKey(docKey)) 
			{
				err[docKey] = ex;
			}
			else 
			{
				err.Add(docKey,ex);
			}
		}
		
		public override string Message
		{
			get
			{
				StringBuilder strb = new StringBuilder();
				

				strb.Append(Localizer.GetString(APPaymentString.TheFollowingErrorAreFound));
				// Numbers entries from 1. Hashtable enumerates keys in hash order, not insertion
				// order, so the numbering may not match the order in which errors were set.
				int i = 0;

				foreach(long key in err.Keys)
				{
					Exception exp = (Exception)err[key];
					strb.Append(Localizer.GetString(APPaymentString.DocKeyException,
													++i , 
													key,
													exp.Message));
				}
				return strb.ToString();
			}
		}
	}
}
