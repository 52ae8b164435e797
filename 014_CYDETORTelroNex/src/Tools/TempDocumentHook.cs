/*
 * Pairs a document type string with the delegate used to edit temporary documents of that type.
 */
namespace CYDETOR.TelroNex.Tools
{
	internal class TempDocumentHook
	{
		#region Public Data Members

		internal string DocType;

		internal EditTempDocumentDelegate EditDelegate;

		#endregion

		#region Constructor

		public TempDocumentHook(string docType, EditTempDocumentDelegate editDelegate)
		{
			this.DocType = docType;
			this.EditDelegate = editDelegate;
		}

		#endregion
	}
}
