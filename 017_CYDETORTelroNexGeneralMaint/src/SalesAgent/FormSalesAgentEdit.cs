/*
 * Edits one sales agent record held by a SalesAgentEntity. The constructor binds the editors to
 * the entity's SalesAgentTable, adds UDF tabs, applies control settings and then runs the script
 * OnFormInitialize handlers, so those handlers receive a form whose controls are already bound. OK
 * pushes pending edits into the table and saves, keeping the dialog open when the save fails.
 * Closing an existing agent with unsaved changes asks whether to save first. The signature picture
 * can be loaded from an image file or cleared.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.UDF;
using DevExpress.XtraEditors;
using CYDETOR.Application;
using CYDETOR.Localization;
using System.IO;
using CYDETOR.Data;
using DevExpress.XtraTab;
using System.Data.SqlClient;
using System.Data;
using DevExpress.XtraBars;

namespace CYDETOR.TelroNex.GeneralMaint.SalesAgent
{
    public partial class FormSalesAgentEdit : DevExpress.XtraEditors.XtraForm
    {
        #region Event Arg Classes

        /// <summary>
        /// Argument object handed to script handlers. It exposes the form, its header panel and tab
        /// control, and the entity with its table and DBSetting; each property reads through to the
        /// form or entity on every call rather than holding a copy.
        /// </summary>
        public class FormEventArgs
        {
            protected FormSalesAgentEdit myForm;
            protected SalesAgentEntity mySalesAgent;

            public FormEventArgs(FormSalesAgentEdit form, SalesAgentEntity salesAgent)
            {
                myForm = form;
                mySalesAgent = salesAgent;
            }

            public FormSalesAgentEdit Form
            {
                get { return myForm; }
            }

            public PanelControl HeaderPanel
            {
                get { return myForm.panelControl1; }
            }

            public XtraTabControl TabControl
            {
                get { return myForm.xtraTabControl1; }
            }

            public SalesAgentEntity SalesAgent
            {
                get { return mySalesAgent; }
            }

            public DataTable SalesAgentTable
            {
                get { return mySalesAgent.SalesAgentTable; }
            }

            public DBSetting DBSetting
            {
                get { return mySalesAgent.Command.DBSetting; }
            }


        }


        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormSalesAgentEdit form, SalesAgentEntity doc)
                : base(form, doc)
            {
            }
        }

        #endregion


        private SalesAgentEntity mySalesAgentEntity;

        private ScriptObject myScriptObject;

        /// <summary>
        /// InitializeComponent must run before BindingData, which touches the controls. The script
        /// object must exist before FormInitialize calls RunMethod on it.
        /// </summary>
        public FormSalesAgentEdit(SalesAgentEntity entity)
        {
            InitializeComponent();
            this.AfterInitializeComponent();

            this.Icon = Application.Icon;

            mySalesAgentEntity = entity;

            myScriptObject = ScriptManager.CreateObject(entity.Command.DBSetting, "SalesAgentEditForm");

            this.BindingData();

            this.InitFormControls();

            FormInitialize();

			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic( new HelpProvider(), this, "Sales_Agent_Maintenance.htm" );

        }



        /// <summary>
        /// A non-empty SalesAgent code means an existing record, so the key editor is locked; an
        /// empty code leaves it editable for a new agent. Each binding list is cleared before
        /// adding, because adding a second binding for the same EditValue property raises an error
        /// in WinForms.
        /// </summary>
        private void BindingData()
        {

            if (mySalesAgentEntity.SalesAgent.ToString().Length > 0)
                txtedtAgent.Enabled = false;

            DataTable table = mySalesAgentEntity.SalesAgentTable;

            txtedtAgent.DataBindings.Clear();
            txtedtAgent.DataBindings.Add("EditValue", table, "SalesAgent");
            txtedtDesc.DataBindings.Clear();
            txtedtDesc.DataBindings.Add("EditValue", table, "Description");
            txtedtDesc2.DataBindings.Clear();
            txtedtDesc2.DataBindings.Add("EditValue", table, "Desc2");
            pictSignature.DataBindings.Clear();
            pictSignature.DataBindings.Add("EditValue", table, "Signature");
            chkEdtIsActive.DataBindings.Clear();
            chkEdtIsActive.DataBindings.Add("EditValue", table, "IsActive");

            UDFUtil myUDFUtil = new UDFUtil(mySalesAgentEntity.Command.DBSetting);

            // UDF tabs for the "SalesAgent" table are added to the same tab control and bound to
            // the same table as the fixed editors.
            myUDFUtil.SetupTabControl(xtraTabControl1, "SalesAgent", table);


        }

        private void InitFormControls()
        {
            new FormControlUtil(mySalesAgentEntity.Command.DBSetting).InitControls(this);
        }

        /// <summary>
        /// The form-level script's handler runs first, then the entity's own script handler, both
        /// with the same event argument instance.
        /// </summary>
        private void FormInitialize()
        {
            if (mySalesAgentEntity != null)
            {
                FormInitializeEventArgs initEvent = new FormInitializeEventArgs(this, mySalesAgentEntity);

                this.myScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), initEvent.GetType() }, new object[] { this, initEvent });
                this.mySalesAgentEntity.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), initEvent.GetType() }, new object[] { this, initEvent });
            }
        }

        /// <summary>
        /// Returns false only for AppException, after showing its message; any other exception
        /// propagates to the caller.
        /// </summary>
        private bool Save()
        {
            try
            {
                mySalesAgentEntity.Save();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// All editors bind to the same table, so they share one binding manager; ending the edit
        /// through txtedtAgent commits every editor's pending value to the row.
        /// </summary>
        private void EndCurrentEdit()
        {
            txtedtAgent.BindingManager.EndCurrentEdit();
        }

        private void btnCancel_Click_1(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The OK button's DialogResult closes the form after this handler returns; resetting it to
        /// None when the save fails keeps the dialog open for correction.
        /// </summary>
        private void btnOk_Click_1(object sender, EventArgs e)
        {
            EndCurrentEdit();
            if (!Save())
                this.DialogResult = DialogResult.None;
        }

        /// <summary>
        /// The title depends on the code: empty gives the new-agent caption, and otherwise the edit
        /// caption is formatted with the code.
        /// </summary>
        private void DialogSalesAgentMaintenance_Load(object sender, EventArgs e)
        {
            this.Icon = Application.Icon;
            if (mySalesAgentEntity.SalesAgent.ToString().Length == 0)
            {
                this.Text = Localizer.GetString(GeneralMaintStringId.Code_NewSalesAgent);

            }
            else
            {
                this.Text = Localizer.GetString(GeneralMaintStringId.Code_EditSalesAgent, mySalesAgentEntity.SalesAgent.ToString());
            }

            new CYDETOR.TelroNex.Controls.PanelHeader(this, this.Text, "");
        }

        /// <summary>
        /// Any failure while reading the chosen file shows a localized message and leaves the
        /// current picture as it is. The dialog is disposed in finally, so this happens even if
        /// showing it throws.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();

            try
            {
                dialog.Title = Localizer.GetString(GeneralMaintStringId.LoadSignature);
                dialog.Filter = "All Pictures files|*.bmp;*.jpg;*.gif;*.wmf;*.png|Bitmap files (*.bmp)|*.bmp|Jpeg files (*.jpg)|*.jpg|Gif files (*.gif)|*.gif|Windows Meta File (*.wmf)|*.wmf|Png files (*.png)|*.png|All files (*.*)|*.*";
                dialog.FilterIndex = 0;
                dialog.CheckFileExists = true;
                dialog.CheckPathExists = true;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        Image file = Image.FromFile(dialog.FileName);
                        pictSignature.Image = file;
                    }
                    catch
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.CoProfileMaint_UnableLoadImage, dialog.FileName));
                    }
                }
            }
            finally
            {
                dialog.Dispose();
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            pictSignature.Image = null;
        }

        /// <summary>
        /// Prompts only when the entity is modified and has a code, so a new record with an empty
        /// code closes without asking. Cancel keeps the form open; Yes saves and keeps the form
        /// open if the save fails; any other answer lets it close without saving.
        /// </summary>
        private void FormSalesAgentEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            EndCurrentEdit();
            if (mySalesAgentEntity.IsModified && mySalesAgentEntity.SalesAgent.ToString().Length > 0)
            {
                DialogResult result = AppMessage.ShowConfirmSaveChangesMessage();
                if (result == DialogResult.Cancel)
                    e.Cancel = true;
                else if (result == DialogResult.Yes)
                    e.Cancel = !Save();
            }
        }

        /// <summary>
        /// Runs on every activation, so focus returns to the agent code editor each time the form
        /// regains focus.
        /// </summary>
        private void FormSalesAgentEdit_Activated(object sender, EventArgs e)
        {
            txtedtAgent.Focus();
        }

    }
}
