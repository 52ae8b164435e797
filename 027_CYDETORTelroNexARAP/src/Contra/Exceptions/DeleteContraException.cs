/*
 * Exception that collects one inner exception per document key and reports them all as a numbered
 * list in Message.
 */
using System;
using System.Collections;
using System.Text;

namespace CYDETOR.TelroNex.ARAP.Contra.Exceptions
{
	public class DeleteContraException : ApplicationException
	{
		private Hashtable err=new Hashtable();
		public Hashtable Error
		{
			get{return err;}
		}
		/// <summary>
		/// A repeated key overwrites the earlier exception, so each key keeps only its latest
		/// error.
		/// </summary>
		public void SetError(long docKey,System.Exception ex)
		{
			if(err.ContainsKey(docKey))
			{
				err[docKey]=ex;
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
				StringBuilder str=new StringBuilder();
				str.Append("The following error(s) are found:\n");
				int count=0;
				// Numbering follows Hashtable enumeration order, not the order in which errors
				// were set.
				foreach(long key in err.Keys)
				{
					System.Exception ex=(System.Exception)err[key];
					str.Append(++count + ". DocKey: " + key +" - " + ex.Message + "\n");
				}
				return str.ToString();
			}
		}
	}
}
