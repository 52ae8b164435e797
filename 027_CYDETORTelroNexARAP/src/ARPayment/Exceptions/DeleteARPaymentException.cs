/*
 * Gathers the failures from deleting several AR payments into one exception, keyed by document
 * key, and turns them into one localized message that lists each failure.
 */
using System;
using CYDETOR.Localization;
using System.Collections;
using System.Text;

namespace CYDETOR.TelroNex.ARAP.ARPayment.Exceptions
{
	public class DeleteARPaymentException : ApplicationException
	{
		private Hashtable err = new Hashtable();

		public DeleteARPaymentException()
		{
		}

		public Hashtable Error
		{
			get
            {
				return err;
			}
		}

		/// <summary>
		/// A repeated docKey overwrites the earlier exception, so only the latest failure per
		/// document is kept.
		/// </summary>
		public void SetError(long docKey, Exception ex)
		{
			if (err.ContainsKey(docKey))
			{
				err[docKey] = ex;
			}
			else
			{
				err.Add(docKey, ex);
			}
		}

		public override string Message 
		{
			get
			{
				StringBuilder msg = new StringBuilder();

				msg.Append(Localizer.GetString(ARPaymentString.TheFollowingErrorAreFound));
				// Entries are numbered from 1 in the order the Hashtable yields its keys, which
				// need not match the order they were added.
				int i = 0;
				foreach (long key in err.Keys)
				{
					Exception ex = (Exception)err[key];
					msg.Append(Localizer.GetString(ARPaymentString.DocKeyException, ++i, key, ex.Message));
				}				

				return msg.ToString();				
			}
		}
	}
}
