namespace CYDETOR.TelroNex.GL.CashBook
{
	/// <summary>
	/// The access right codes of the cash book's reports, as the A/R and A/P payment screens name
	/// the same rights in text: the document and listing reports' print and export, and the
	/// preview, print and export of an already printed document.
	/// </summary>
	public static class AccessRightCode
	{
		public const string GL_CB_DOC_REPORT_PRINT = "GL_CB_DOC_REPORT_PRINT";
		public const string GL_CB_DOC_REPORT_EXPORT = "GL_CB_DOC_REPORT_EXPORT";
		public const string GL_CB_LISTING_REPORT_PRINT = "GL_CB_LISTING_REPORT_PRINT";
		public const string GL_CB_LISTING_REPORT_EXPORT = "GL_CB_LISTING_REPORT_EXPORT";
		public const string GL_CB_PRINTED_PREVIEW = "GL_CB_PRINTED_PREVIEW";
		public const string GL_CB_PRINTED_PRINT = "GL_CB_PRINTED_PRINT";
		public const string GL_CB_PRINTED_EXPORT = "GL_CB_PRINTED_EXPORT";
	}
}
