/*
 * Shows a creditor-type record in a fixed dialog and saves it through the entity that is passed
 * in. The constructor builds the controls, stores the entity, and then binds four editors to the
 * columns of the entity's table, so typing goes straight into that table. Optional extra tabs come
 * from the database settings, and the tab strip is hidden when it has none. Pressing OK commits
 * the pending edit, requires a non-blank type and calls the entity's save. The dialog stays open
 * after a blank type or a failed save.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.GeneralMaint.CreditorType
{
    public partial class DialogCreditorTypeMaintenance : DevExpress.XtraEditors.XtraForm
    {
        private CreditorTypeEntity myCreditorTypeEntity;

        public DialogCreditorTypeMaintenance(CreditorTypeEntity creditorTypeEntity)
        {
            InitializeComponent();
            this.AfterInitializeComponent();
            this.Icon = Application.Icon;
			// The entity must be stored before BindingData and InitFormControls, because both read
			// it.
			this.myCreditorTypeEntity = creditorTypeEntity;
			BindingData();
			InitFormControls();
        }

        private void BindingData()
        {
            DataTable data = myCreditorTypeEntity.CreditorTypeTable;

			// Bindings are cleared before each add, so calling this again does not bind the same
			// EditValue property twice.
			txtedtCreditorType.DataBindings.Clear();
			txtedtCreditorType.DataBindings.Add(new Binding("EditValue", data, "CreditorType"));

			txtedtDesc.DataBindings.Clear();
			txtedtDesc.DataBindings.Add(new Binding("EditValue", data, "Description"));

			txtedtDesc2.DataBindings.Clear();
			txtedtDesc2.DataBindings.Add(new Binding("EditValue", data, "Desc2"));

			chkEdtIsActive.DataBindings.Clear();
			chkEdtIsActive.DataBindings.Add(new Binding("EditValue", data, "IsActive"));

			UDFUtil udfUtil = new UDFUtil(myCreditorTypeEntity.Command.DBSetting);
			udfUtil.SetupTabControl(xtraTabControl1, "CreditorType", data);
			// When no extra tabs are set up, the form shrinks by the tab control's height so no
			// empty band is left.
			if (xtraTabControl1.TabPages.Count == 0)
			{
				xtraTabControl1.Visible = false;
				this.Height -= xtraTabControl1.Height;
			}
        }

		private void InitFormControls()
		{
			FormControlUtil formControlUtil = new FormControlUtil(myCreditorTypeEntity.Command.DBSetting);
			formControlUtil.InitControls(this);
		}

		/// <summary>
		/// Setting this only swaps the field and does not rebind the editors to the new entity's
		/// table.
		/// </summary>
		public CreditorTypeEntity CreditorTypeEntity
		{
			set { myCreditorTypeEntity = value;}
		}

        public string CreditorType
        {
            get { return txtedtCreditorType.EditValue.ToString(); }
            set { txtedtCreditorType.EditValue = value; }
        }

        public string Description
        {
            get { return txtedtDesc.EditValue.ToString(); }
            set { txtedtDesc.EditValue = value; }
        }

        public string Description2
        {
            get { return txtedtDesc2.EditValue.ToString(); }
            set { txtedtDesc2.EditValue = value; }

        }

        public string IsActive
        {
            get
            {
                if (chkEdtIsActive.Checked)
                    return "T";
                else
                    return "F";
            }
            set
            {
                // Any value other than "T", including null, unchecks the box.
                if (value == "T")
                    chkEdtIsActive.Checked = true;
                else
                    chkEdtIsActive.Checked = false;
            }
        }

        private void btnOk_Click_1(object sender, EventArgs e)
        {
            // This pushes the value still being typed into the bound row before it is checked and
            // saved.
            EndCurrentEdit();

            if (this.CreditorType.Trim() == string.Empty)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.ErrorMsg_EnterCreditorType));
                // The OK button's DialogResult.OK would otherwise close the form, so it is reset
                // to None to keep the dialog open.
                this.DialogResult = DialogResult.None;
                this.txtedtCreditorType.Focus();
                return;
            }
            if (!this.Save())
				this.DialogResult = DialogResult.None;
        }

        private bool Save()
        {
            try
            {
                myCreditorTypeEntity.Save();
                return true;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }
        }

		private void EndCurrentEdit()
		{
			// All four editors bind to the same table, so this one binding manager commits the
			// current row for every field.
			this.txtedtCreditorType.BindingManager.EndCurrentEdit();
		}
    }
}
