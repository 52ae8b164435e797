/*
 * Releases the component container holding the image list when disposing explicitly, then hands
 * the rest of the cleanup to the base form.
 */
#region Using(s) ...
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Application;
using DevExpress.XtraGrid.Columns;
#endregion

namespace CYDETOR.TelroNex.GeneralMaint.UsersMaintenance {
	public partial class FormSetAccessRightGroup : DevExpress.XtraEditors.XtraForm
	{
		protected override void Dispose(bool disposing) {
			// On the finalizer path (disposing false), managed components are left untouched.
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
