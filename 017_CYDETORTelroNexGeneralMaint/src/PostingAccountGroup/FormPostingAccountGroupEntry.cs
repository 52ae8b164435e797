/*
 * Lets the user edit one posting account group record in a dialog whose editors are bound to the
 * entity's table. The constructor builds the controls, binds each editor to a column, adds any
 * user-defined-field tabs, then fills the seven account lookups. OK commits the pending edit and
 * saves. Every close goes through the Closing handler, which asks whether to save unsaved changes.
 * Save shows AppException messages and keeps the form open.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.UDF;

#endregion

namespace CYDETOR.TelroNex.GeneralMaint.PostingAccountGroup
{
    [SingleInstanceThreadForm]
    public partial class FormPostingAccountGroupEntry : XtraForm
    {
        #region Private Members

        /// <summary>
        /// Supplies the table the editors bind to, the DB setting, the modified flag, the account
        /// group value and Save.
        /// </summary>
        private PostingAccountGroupEntity myPostingAccountGroupEntity;

        private DBSetting myDBSetting;

        #endregion

        #region Constructor

        public FormPostingAccountGroupEntry(PostingAccountGroupEntity entity)
        {
            this.Icon = Application.Icon;
            this.myPostingAccountGroupEntity = entity;

            InitializeComponent();
            this.AfterInitializeComponent();
            // Must be set before BindingData and InitFormControls, because both build helpers from
            // this setting.
            myDBSetting = myPostingAccountGroupEntity.Command.DBSetting;

            this.BindingData();
            this.InitFormControls();

            // All seven lookups share one builder from the per-setting instance, so each offers
            // the same account list.
            DefaultLookupEditBuilder dlebc = DefaultLookupEditBuilder.GetOrCreate(myDBSetting);
            dlebc.NormalAccountLookupEditBuilder.BuildLookupEdit(luedtSalesCode.Properties, myDBSetting);
            dlebc.NormalAccountLookupEditBuilder.BuildLookupEdit(luedtCashSalesCode.Properties, myDBSetting);
            dlebc.NormalAccountLookupEditBuilder.BuildLookupEdit(luedtSalesDiscountCode.Properties, myDBSetting);
            dlebc.NormalAccountLookupEditBuilder.BuildLookupEdit(luedtSalesReturnCode.Properties, myDBSetting);
            dlebc.NormalAccountLookupEditBuilder.BuildLookupEdit(luedtPurchaseCode.Properties, myDBSetting);
            dlebc.NormalAccountLookupEditBuilder.BuildLookupEdit(luedtPurchaseDiscountCode.Properties, myDBSetting);
            dlebc.NormalAccountLookupEditBuilder.BuildLookupEdit(luedtPurchaseReturnCode.Properties, myDBSetting);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Posting_Account_Group_Maintena.htm");
        }

        #endregion

        private void BindingData()
        {
            DataTable dt = this.myPostingAccountGroupEntity.PostingAccountGroupTable;

            // Clearing first means a repeated call cannot add a second binding to EditValue;
            // WinForms rejects two bindings to one property.
            this.edtPostingAccountGroup.DataBindings.Clear();
            this.edtPostingAccountGroup.DataBindings.Add(new Binding("EditValue", dt, "AccountGroup"));

            this.edtDescription.DataBindings.Clear();
            this.edtDescription.DataBindings.Add(new Binding("EditValue", dt, "Description"));

            this.edtDesc2.DataBindings.Clear();
            this.edtDesc2.DataBindings.Add(new Binding("EditValue", dt, "Desc2"));

            this.luedtSalesCode.DataBindings.Clear();
            this.luedtSalesCode.DataBindings.Add(new Binding("EditValue", dt, "SalesCode"));

            this.luedtCashSalesCode.DataBindings.Clear();
            this.luedtCashSalesCode.DataBindings.Add(new Binding("EditValue", dt, "CashSalesCode"));

            this.luedtSalesReturnCode.DataBindings.Clear();
            this.luedtSalesReturnCode.DataBindings.Add(new Binding("EditValue", dt, "SalesReturnCode"));

            this.luedtSalesDiscountCode.DataBindings.Clear();
            this.luedtSalesDiscountCode.DataBindings.Add(new Binding("EditValue", dt, "SalesDiscountCode"));

            this.luedtPurchaseCode.DataBindings.Clear();
            this.luedtPurchaseCode.DataBindings.Add(new Binding("EditValue", dt, "PurchaseCode"));

            this.luedtPurchaseReturnCode.DataBindings.Clear();
            this.luedtPurchaseReturnCode.DataBindings.Add(new Binding("EditValue", dt, "PurchaseReturnCode"));

            this.luedtPurchaseDiscountCode.DataBindings.Clear();
            this.luedtPurchaseDiscountCode.DataBindings.Add(new Binding("EditValue", dt, "PurchaseDiscountCode"));

            UDFUtil UDF = new UDFUtil(myDBSetting);
            // Adds a tab for each user-defined field of PostingAccountGroup, bound to the same
            // table as the fixed editors.
            UDF.SetupTabControl(this.xtraTabControl1, "PostingAccountGroup", dt);
            // With no tabs, the empty tab control is hidden and the form shrinks by its height.
            // For example, a 120-pixel tab control on a 400-pixel form leaves the form 280 pixels
            // high.
            if (xtraTabControl1.TabPages.Count == 0)
            {
                xtraTabControl1.Visible = false;
                this.Height -= xtraTabControl1.Height;
            }
        }

        private void InitFormControls()
        {
            new FormControlUtil(myDBSetting).InitControls(this);
        }

        #region Events

        private void FormBPAccEntry_Closing(object sender, CancelEventArgs e)
        {
            // Commits pending editor input first, so IsModified and AccountGroup reflect what is
            // on screen.
            this.EndCurrentEdit();

            // Asks only when the record changed and has a non-empty group code. Cancel keeps the
            // form open. No closes and drops the changes. Yes saves and keeps the form open if the
            // save fails.
            if (myPostingAccountGroupEntity.IsModified && myPostingAccountGroupEntity.AccountGroup.ToString().Length > 0)
            {
                System.Windows.Forms.DialogResult result = AppMessage.ShowConfirmSaveChangesMessage();
                if (result == System.Windows.Forms.DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    if (!this.Save())
                        e.Cancel = true;
                }
            }
        }

        private void sBtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void sBtnOK_Click(object sender, EventArgs e)
        {
            // Without this commit, the value still being typed would not be saved.
            this.EndCurrentEdit();

            // A failed save leaves the form open so the user can correct the input.
            if (this.Save())
            {
                this.Close();
            }
        }

        private void sBtnCancel_Click(object sender, EventArgs e)
        {
            // This button is also the form's CancelButton, so Esc arrives here; the Closing
            // handler can still ask the user to save.
            this.Close();
        }

        #endregion

        /// <summary>
        /// Only AppException is caught and turned into a false result after a message and a focus
        /// move to the group code. Other exceptions propagate to the caller.
        /// </summary>
        private bool Save()
        {
            try
            {
                myPostingAccountGroupEntity.Save();
            }
            catch (AppException exception)
            {
                AppMessage.ShowErrorMessage(exception.Message);
                this.edtPostingAccountGroup.Focus();
                return false;
            }

            return true;
        }

        private void EndCurrentEdit()
        {
            // Every editor is bound to the same table with no data member, so they share one
            // BindingManager. Ending the edit through one editor commits the whole current row.
            this.edtPostingAccountGroup.BindingManager.EndCurrentEdit();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
