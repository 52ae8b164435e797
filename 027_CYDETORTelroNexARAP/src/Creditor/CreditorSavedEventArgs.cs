/*
 * Event data for a saved creditor: the constructor stores the database setting and creditor code,
 * and the two read-only properties return them unchanged to handlers.
 */
using System;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.Creditor
{
	public class CreditorSavedEventArgs : System.EventArgs
	{
		private DBSetting myDBSetting;
		private string myCreditorCode;

		public CreditorSavedEventArgs(DBSetting dbSetting, string creditorCode)
		{
			this.myDBSetting = dbSetting;
			this.myCreditorCode = creditorCode;
		}

		public DBSetting DBSetting { get { return myDBSetting; } }
		public string CreditorCode { get { return myCreditorCode; } }			
	}
}
