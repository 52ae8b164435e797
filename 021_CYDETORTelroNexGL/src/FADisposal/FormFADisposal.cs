/*
 * Browse window for fixed asset disposals. Load binds the disposal list to a read-only grid, and
 * Refresh rebinds it. New and Edit open an entry dialog; Delete removes the focused row after a
 * confirmation. Each of these three first checks an access right and writes an activity log entry
 * when it succeeds. The currency and local-value columns are hidden when multi-currency is
 * disabled, both at construction and whenever the module controller notifies the listener
 * registered in Load and removed in Dispose.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Help;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.GL.FADisposal
{
    [CYDETOR.Application.SingleInstanceThreadForm]
    public partial class FormFADisposal : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        /// <summary>
        /// Data access object for disposals, created once per form and used for browsing, creating,
        /// fetching and deleting records.
        /// </summary>
        private FADisposal myFADisposal;
        protected UserAuthentication myUserAuthentication;

        /// <summary>
        /// Kept in a field so that Dispose can pass the same delegate instance to RemoveListener.
        /// </summary>
        private ModuleControllerListenerDelegate myModuleDelegate;

        public FormFADisposal(DBSetting dbSetting)
        {
            this.myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myFADisposal = FADisposal.Create(myDBSetting);            
            // SetModuleFeatures and InitializeFormControl both touch controls created here, so
            // they must follow this call.
            InitializeComponent();
            this.AfterInitializeComponent();
            InitializeFormControl();
            SetModuleFeatures();
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Fixed_Asset_Disposal_Entry.htm");
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(FADisposalStringId.OpenedFixedAssetDisposalWindow, myUserAuthentication.LoginUserID), "");
        }

        private void SetModuleFeatures()
        {
            // Columns are only hidden here; nothing in this form makes them visible again.
            if (!CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                colCurrencyCode.Visible = false;
                colCurrencyCode.OptionsColumn.ShowInCustomizationForm = false;
                colLocalDisposalValue.Visible = false;
                colLocalDisposalValue.OptionsColumn.ShowInCustomizationForm = false;
            }
        }

        private void InitializeFormControl()
        {
            FormControlUtil controlUtil = new FormControlUtil(myDBSetting, false);
            // Fields are matched by their data field names, so these must equal the grid columns'
            // FieldName values.
            controlUtil.AddField("DisposalValue", "Currency");
            controlUtil.AddField("TransDate", "Date");
            controlUtil.AddField("LocalDisposalValue", "Currency");
            controlUtil.InitControls(this);
        }

        private void InvokeModuleFeature(ModuleController controller)
        {
            // BeginInvoke queues SetModuleFeatures on the form's UI thread, so the column changes
            // run there whatever thread raises the notification.
            this.BeginInvoke(new MethodInvoker(SetModuleFeatures));
        }

        private void FormFADisposal_Load(object sender, EventArgs e)
        {
            // The grid is bound on Load rather than in the constructor, and it changes again only
            // through Refresh.
            this.gridCtl.DataSource = myFADisposal.LoadBrowseData();
            this.myModuleDelegate = new ModuleControllerListenerDelegate(InvokeModuleFeature);
            CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(this.myModuleDelegate);
        }

        private void sBtnNew_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_FADISPOSAL_NEW", this)) return;
            FADisposalEntity entity = myFADisposal.NewEntity();
            using (FormFADisposalEntry frm = new FormFADisposalEntry(myDBSetting, entity))
            {
                frm.ShowDialog();
                if (frm.DialogResult == DialogResult.OK)
                    Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(FADisposalStringId.CreatedFixedAssetDisposal, myUserAuthentication.LoginUserID, entity.FAAccNo), "");
            }
        }

        private void sBtnEdit_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_FADISPOSAL_EDIT", this)) return;
            // With no focused row, GetDataRow yields null and the click does nothing.
            DataRow editRow = gvFixedAsset.GetDataRow(gvFixedAsset.FocusedRowHandle);
            if (editRow != null)
            {
                FADisposalEntity entity;
                try
                {
                    entity = myFADisposal.GetEntity(CYDETOR.Data.Convert.ToDBInt64(editRow["DisposalKey"]));
                }
                catch (DataAccessException ex)
                {
                    // A failed lookup shows the error and stops before any dialog opens.
                    AppMessage.ShowErrorMessage(ex.Message);
                    return;
                }

                using (FormFADisposalEntry frm = new FormFADisposalEntry(myDBSetting, entity))
                {
                    // The log entry reads the entity's account number after the dialog closes, so
                    // it reflects any change made in the dialog.
                    frm.ShowDialog();
                    if (frm.DialogResult == DialogResult.OK)
                        Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(FADisposalStringId.UpdatedFixedAssetDisposal, myUserAuthentication.LoginUserID, entity.FAAccNo), "");
                }
            }
        }

        private void sBtnRefresh_Click(object sender, EventArgs e)
        {
            this.gridCtl.DataSource = myFADisposal.LoadBrowseData();
        }

        private void sBtnDelete_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_FADISPOSAL_DELETE", this)) return;
            DataRow deleteRow = this.gvFixedAsset.GetDataRow(this.gvFixedAsset.FocusedRowHandle);
            string str = "";
            if (deleteRow != null)
            {
                // Declining the confirmation leaves the record untouched and writes no log entry.
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(FADisposalStringId.ConfirmMessage_DeleteFixedAsset, deleteRow["FixedAssetAccNo"].ToString())))
                    return;

                try
                {
                    // The account number is copied before DeleteData runs, so the log message can
                    // still include it after the row is removed.
                    str = deleteRow["FixedAssetAccNo"].ToString();
                    myFADisposal.DeleteData(CYDETOR.Data.Convert.ToDBInt64(deleteRow["DisposalKey"]));
                    Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(FADisposalStringId.DeletedFixedAssetDisposal, myUserAuthentication.LoginUserID, str), "");
                }
                catch (DataAccessException ex)
                {
                    // On failure only the error is shown, and no activity entry is written.
                    AppMessage.ShowErrorMessage(ex.Message);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Unregisters on every Dispose call, including when disposing is false, so the module
            // controller keeps no reference to this form.
            CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(this.myModuleDelegate);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
