/*
 * Carries the document key, email and fax details and the database setting to a handler that runs
 * before a document preview. AllowPrint, AllowPreview and AllowExport all start true, so each
 * action stays allowed unless the handler sets it false.
 */
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.GL.BankRecon
{
	public class BeforePreviewDocumentEventArgs
	{
		private EmailAndFaxInfo myEmailAndFaxInfo;
		private long myDocKey;
		private DBSetting myDBSetting;
		private bool myAllowPrint = true;
		private bool myAllowPreview = true;
		private bool myAllowExport = true;

		public BeforePreviewDocumentEventArgs(EmailAndFaxInfo emailAndFaxInfo, long docKey, DBSetting dbSetting)
		{
			myEmailAndFaxInfo = emailAndFaxInfo;
			myDocKey = docKey;
			myDBSetting = dbSetting;
		}

		public EmailAndFaxInfo EmailAndFaxInfo
		{
			get
			{
				return myEmailAndFaxInfo;
			}
		}

		public long DocKey
		{
			get
			{
				return myDocKey;
			}
		}

		public bool AllowPrint
		{
			get
			{
				return myAllowPrint;
			}
			set
			{
				myAllowPrint = value;
			}
		}

		public bool AllowPreview
		{
			get
			{
				return myAllowPreview;
			}
			set
			{
				myAllowPreview = value;
			}
		}

		public bool AllowExport
		{
			get
			{
				return myAllowExport;
			}
			set
			{
				myAllowExport = value;
			}
		}

		public DBSetting DBSetting
		{
			get
			{
				return myDBSetting;
			}
		}
	}
}
