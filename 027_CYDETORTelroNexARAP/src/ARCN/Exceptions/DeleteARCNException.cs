using System;
using System.Text;
using System.Collections;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARCN.Exceptions
{
	/// <summary>
	/// Exception to be raised when delete Credit Note fails.
	/// </summary>
	public class DeleteARCNException : ApplicationException
	{
		#region Private Instance Members

		private Hashtable err = new Hashtable();
		
		#endregion
		#region Public Instance Property

		/// <summary>
		/// Return the errors occurred when deleting.
		///		{DocKey, Exception}
		/// </summary>
		public Hashtable Error
		{
			get
			{
				return this.err;
			}
		}

		/// <summary>
		/// Set the exception happened while deleting the Credit Note.
		/// </summary>
		/// <param name="docKey">The DocKey to be set.</param>
		/// <param name="ex">Exception.</param>
		public void SetError(long docKey, Exception ex)
		{
			// Hashtable.Add throws on a duplicate key, so a repeated DocKey replaces its earlier
			// exception and each key keeps one entry.
			if (this.err.ContainsKey(docKey))
			{
				this.err[docKey] = ex;
				return;
			}
			
			this.err.Add(docKey, ex);
		}

		/// <summary>
		/// Returns the message, that show content of the exception,
		/// of this Exception.
		/// </summary>
		public override string Message 
		{
			get 
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(Localizer.GetString(ARCNString.TheFollowingErrorAreFound));
				int i = 0;
				// Hashtable order is unspecified, so entries are not listed in the order they were
				// set. Numbering starts at 1, and with no errors only the heading is returned.
				foreach(long key in this.err.Keys)
				{
					Exception ex = (Exception)this.err[key];
					sb.Append(Localizer.GetString(ARCNString.DocKeyException, ++i, key, ex.Message));
				}

				return sb.ToString();
			}
		}
		
		#endregion
	}
}
