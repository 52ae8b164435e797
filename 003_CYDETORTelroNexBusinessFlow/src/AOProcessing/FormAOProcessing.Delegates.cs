/*
 * Declares a private callback delegate type on the form, with missing-XML-comment warning CS1591
 * suppressed around it.
 */
#pragma warning disable 1591

namespace CYDETOR.TelroNex.BusinessFlow.AOProcessing
{
	public partial class FormAOProcessing : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Carries a data set, its entities and the kind of update in one call.
		/// </summary>
		private delegate void OnRecordUpdatedDelegate(System.Data.DataSet dataSet, AOProcessingEntities aopEntities, UpdateType updateType);
	}
}
#pragma warning restore 1591
