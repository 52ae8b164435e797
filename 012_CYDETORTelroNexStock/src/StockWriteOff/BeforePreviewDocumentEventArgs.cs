/*
 * Carries the context handed to code that runs before a write-off document is previewed: the email
 * and fax details, the document key and the database setting, which are fixed at construction. It
 * also carries three permission flags that a handler may change.
 */
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Stock.StockWriteOff
{
	public class BeforePreviewDocumentEventArgs
	{
		
		private EmailAndFaxInfo myEmailAndFaxInfo;
		private long myDocKey;
		private DBSetting myDBSetting;
		/// <summary>
		/// All three flags start as true. A handler clears only the actions it wants to withhold,
		/// so the others keep their starting value.
		/// </summary>
		private bool myAllowPrint = true;
		private bool myAllowPreview = true;
		private bool myAllowExport = true;

		public BeforePreviewDocumentEventArgs(EmailAndFaxInfo emailAndFaxInfo, long docKey,DBSetting dbSetting)
		{
			myEmailAndFaxInfo = emailAndFaxInfo;
			myDocKey = docKey;
			myDBSetting = dbSetting;
		}

		public EmailAndFaxInfo EmailAndFaxInfo
		{
			get{return myEmailAndFaxInfo;}
		}

		public long DocKey
		{
			get{return myDocKey;}
		}

		public bool AllowPrint
		{
			get{return myAllowPrint;}
			set{myAllowPrint = value;}
		}
		public bool AllowPreview
		{
			get{return myAllowPreview;}
			set{myAllowPreview = value;}
		}
		public bool AllowExport
		{
			get{return myAllowExport;}
			set{myAllowExport = value;}
		}
		public DBSetting DBSetting
		{
			get{return myDBSetting;}
		}
	}
}
