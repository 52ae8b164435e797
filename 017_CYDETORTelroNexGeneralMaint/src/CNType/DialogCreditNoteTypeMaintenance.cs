/*
 * Edits one credit note type record in a modal dialog. The constructor builds the controls, binds
 * the editors to columns of the entity's table, adds any extra tabs from UDFUtil, then applies
 * FormControlUtil settings. Edits flow through the bindings into the entity's table. On OK the
 * dialog commits the pending edit, rejects a blank type code, then saves the entity, staying open
 * on any failure by resetting DialogResult to None.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.GeneralMaint.CNType
{
    public partial class DialogCreditNoteTypeMaintenance : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The entity owns the table the editors are bound to, and Save works from that table
        /// rather than from the controls.
        /// </summary>
        CreditNoteTypeEntity myCNTypeEntity;
        public DialogCreditNoteTypeMaintenance(CreditNoteTypeEntity entity)
        {
            InitializeComponent();
            this.AfterInitializeComponent();
            this.Icon = Application.Icon;

            myCNTypeEntity = entity;
            BindingData();
            InitFormControls();
        }

        void InitFormControls()
        {
            FormControlUtil fcUtil = new FormControlUtil(myCNTypeEntity.Command.DBSetting);
            fcUtil.InitControls(this);
        }

        public string CNNoteType
        {
            get { return txtedtCNNoteType.EditValue.ToString(); }
            set { txtedtCNNoteType.EditValue = value; }
        }

        public string Description1
        {
            get { return txtDescription1.EditValue.ToString(); }
            set { txtDescription1.EditValue = value; }
        }

        public string Description2
        {
            get { return txtedtDescription2.EditValue.ToString(); }
            set { txtedtDescription2.EditValue = value; }

        }

        public bool IsActive
        {
            // The editor stores "T" when checked and "F" when unchecked, and the binding writes
            // those strings to the IsActive column; a null value shows as unchecked.
            get { return chkEdtIsActive.Checked; }
            set { chkEdtIsActive.Checked = value; }
        }

        /// <summary>
        /// Returns false after showing a message when saving fails: a primary key clash is reported
        /// as a duplicate of the typed code, any other AppException by its own message; other
        /// exceptions are not caught here.
        /// </summary>
        bool Save()
        {
            try
            {
                myCNTypeEntity.Save();
            }
            catch (CYDETOR.Data.PrimaryKeyException)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(BaseStringId.ErrorDuplicateMasterData,
                    myCNTypeEntity.Command.DisplayName, CNNoteType));
                return false;
            }
            catch (AppException e)
            {
                AppMessage.ShowErrorMessage(e.Message);
                return false;
            }
            return true;
        }

        void EndCurrentEdit()
        {
            // All editors are bound to the same table in the same form, so ending the edit on this
            // one binding manager commits the pending values of every editor.
            txtedtCNNoteType.BindingManager.EndCurrentEdit();
        }

        void BindingData()
        {
            System.Data.DataTable header = myCNTypeEntity.CreditNoteTypeTable;
            txtedtCNNoteType.DataBindings.Clear();
            txtedtCNNoteType.DataBindings.Add(new Binding("EditValue", header, "CNType"));
            txtDescription1.DataBindings.Clear();
            txtDescription1.DataBindings.Add(new Binding("EditValue", header, "Description"));
            txtedtDescription2.DataBindings.Clear();
            txtedtDescription2.DataBindings.Add(new Binding("EditValue", header, "Desc2"));
            chkEdtIsActive.DataBindings.Clear();
            chkEdtIsActive.DataBindings.Add(new Binding("EditValue", header, "IsActive"));

            UDF.UDFUtil udfUtil = new UDF.UDFUtil(myCNTypeEntity.Command.DBSetting);
            udfUtil.SetupTabControl(xtraTabControl1, "CNType", header);
            // With no extra tabs added, the tab area is hidden and the dialog shrinks by its
            // height so no blank space is left.
            if (xtraTabControl1.TabPages.Count == 0)
            {
                xtraTabControl1.Visible = false;
                this.Height -= xtraTabControl1.Height;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Commit first so that Save sees what was just typed.
            EndCurrentEdit();
            if (CNNoteType.Trim() == string.Empty)
            {
                AppMessage.ShowMessage(this,
                    Localizer.GetString(GeneralMaintStringId.ErrorEmptyCreditNoteType));
                // None cancels the close that the OK button's DialogResult would otherwise cause.
                this.DialogResult = DialogResult.None;
                txtedtCNNoteType.Focus();
                return;
            }

            if (!this.Save())
                this.DialogResult = DialogResult.None;
        }

        private void DialogCreditNoteTypeMaintenance_Activated(object sender, EventArgs e)
        {
            this.txtedtCNNoteType.Focus();
        }
    }
}
