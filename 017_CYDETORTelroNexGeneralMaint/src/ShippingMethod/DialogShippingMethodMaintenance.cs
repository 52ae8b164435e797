/*
 * A dialog that edits one shipping method record held in an entity object. The constructor builds
 * the controls and binds three editors to the entity's header table. A UDF helper then adds tabs
 * for extra fields, and the form shrinks when it adds none. OK and closing both commit the pending
 * edit before checking the record. OK rejects an empty code, and closing offers to save modified
 * data. Both paths share Save, which turns an application exception into an error message and a
 * false result that keeps the dialog open.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms ;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using DevExpress.XtraGrid.Columns;
using CYDETOR.Localization;
namespace CYDETOR.TelroNex.GeneralMaint.ShippingMethod {
    public class DialogShippingMethodMaintenance : DevExpress.XtraEditors.XtraForm  {
        private ShippingMethodEntity myShippingMethodEntity;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.CheckEdit chkEdtIsActive;
        private DevExpress.XtraEditors.PanelControl panel2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton myCancelButton;
        private DevExpress.XtraEditors.SimpleButton myOKButton;
        private DevExpress.XtraEditors.TextEdit txtDescription;
        private DevExpress.XtraEditors.TextEdit txtedtShippingMethod;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private System.Windows.Forms.Label lblDescription1;
        private System.Windows.Forms.Label lblJournalCode;

        //---------------------------------------------------
        public DialogShippingMethodMaintenance(ShippingMethodEntity entity) {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = Application.Icon;
            myShippingMethodEntity = entity;
            // Binding needs the editors that InitializeComponent creates, so it must come after
            // it.
            BindingData();
            InitFormControls();
        }
        private void InitFormControls()
        {
            new FormControlUtil(myShippingMethodEntity.Command.DBSetting)
                .InitControls(this);
        }
        //---------------------------------------------------
        private void BindingData() {
            DataTable headerTable = myShippingMethodEntity.ShippingMethodTable;

            // Adding a second binding to the same EditValue property throws an ArgumentException,
            // so earlier bindings are removed first.
            txtedtShippingMethod.DataBindings.Clear();
            txtDescription.DataBindings.Clear();

            txtedtShippingMethod.DataBindings.Add   ("EditValue", headerTable, "ShippingMethod");
            txtDescription.DataBindings.Add ("EditValue", headerTable, "Description");
            // The check box stores "T" or "F" in the column, as set in InitializeComponent, and
            // shows a null value as unchecked.
            chkEdtIsActive.DataBindings.Add("EditValue", headerTable, "IsActive");

            UDFUtil udfUtil = new UDFUtil(myShippingMethodEntity.Command.DBSetting);
            udfUtil.SetupTabControl(tabControl, "ShippingMethod", headerTable);

            if (tabControl.TabPages.Count == 0) {
                //--- None UDF ; hide UDF tabs and remove height
                tabControl.Visible = false;
                // Scales a 148-pixel height by the ratio of the scale height to 96. For example,
                // 120 / 96 * 148 gives 185.
                this.Height = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 148f));
            } else {
                tabControl.Visible = true;
            }
        }
        //---------------------------------------------------
        private void EndCurrentEdit() {
            // All editors are bound to the same table, so ending the edit through this one commits
            // the current row's values for every field.
            this.txtedtShippingMethod.BindingManager.EndCurrentEdit();
        }
        //---------------------------------------------------
        private void btnOk_Click(object sender, EventArgs e) {
            EndCurrentEdit();
            // An empty code field is stored as DBNull.
            if (myShippingMethodEntity.ShippingMethod == System.DBNull.Value) {
                string msg = Localizer.GetString(GeneralMaintStringId.ErrorEmptyShipMethod);
                AppMessage.ShowMessage(this, msg);
                // The OK button's DialogResult of OK would close the form after this handler runs.
                // Resetting it to None keeps the dialog open.
                base.DialogResult = DialogResult.None;
                txtedtShippingMethod.Focus();
            } else {
                if (!Save()) {
                    base.DialogResult = DialogResult.None;
                }
            }
        }
        //---------------------------------------------------
        private void DialogItemTypeMaintenance_Activated(object sender, EventArgs e) {
            // Runs on every activation, so focus returns to the code field each time the dialog
            // regains focus.
            txtedtShippingMethod.Focus();
        }
        //-------------------------------------------------------------------
        private void DialogShippingMethodMaintenance_FormClosing(object sender, FormClosingEventArgs e) {
            EndCurrentEdit();
            // A DBNull code gives an empty string here, so an unnamed record closes without a
            // prompt. Cancel keeps the form open. Yes saves, and a failed save keeps the form
            // open. Any other answer closes the form without saving.
            if (myShippingMethodEntity.IsModified && myShippingMethodEntity.ShippingMethod.ToString().Length > 0) {
                DialogResult dlgResult = AppMessage.ShowConfirmSaveChangesMessage();
                if (dlgResult == DialogResult.Cancel) {
                    e.Cancel = true;
                } else if (dlgResult == DialogResult.Yes) {
                    if (!Save()) {
                        e.Cancel = true;
                    }
                }
            }
        }
        //-------------------------------------------------------------------
        private bool Save() {
            try {
                // Only an AppException is caught here. Any other exception propagates to the
                // caller.
                myShippingMethodEntity.Save();
            } catch (AppException error) {
                AppMessage.ShowErrorMessage(error.Message);
                // A false result makes both callers keep the dialog open.
                return false;
            }
            return true;
        }
        //-------------------------------------------------------------------
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        //-------------------------------------------------------------------
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DialogShippingMethodMaintenance));
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.myOKButton = new DevExpress.XtraEditors.SimpleButton();
            this.myCancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.lblDescription1 = new System.Windows.Forms.Label();
            this.lblJournalCode = new System.Windows.Forms.Label();
            this.txtDescription = new DevExpress.XtraEditors.TextEdit();
            this.txtedtShippingMethod = new DevExpress.XtraEditors.TextEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.chkEdtIsActive = new DevExpress.XtraEditors.CheckEdit();
            ((ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtedtShippingMethod.Properties)).BeginInit();
            ((ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((ISupportInitialize)(this.tabControl)).BeginInit();
            ((ISupportInitialize)(this.chkEdtIsActive.Properties)).BeginInit();
            this.SuspendLayout();
            //
            // panel2
            //
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel2.Controls.Add(this.myOKButton);
            this.panel2.Controls.Add(this.myCancelButton);
            this.panel2.Name = "panel2";
            //
            // myOKButton
            //
            resources.ApplyResources(this.myOKButton, "myOKButton");
            this.myOKButton.DialogResult = DialogResult.OK;
            this.myOKButton.Name = "myOKButton";
            this.myOKButton.Click += new EventHandler(this.btnOk_Click);
            //
            // myCancelButton
            //
            resources.ApplyResources(this.myCancelButton, "myCancelButton");
            this.myCancelButton.DialogResult = DialogResult.Cancel;
            this.myCancelButton.Name = "myCancelButton";
            //
            // lblDescription1
            //
            resources.ApplyResources(this.lblDescription1, "lblDescription1");
            this.lblDescription1.Name = "lblDescription1";
            //
            // lblJournalCode
            //
            resources.ApplyResources(this.lblJournalCode, "lblJournalCode");
            this.lblJournalCode.Name = "lblJournalCode";
            //
            // txtDescription
            //
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Properties.AccessibleDescription = resources.GetString("txtDescription.Properties.AccessibleDescription");
            this.txtDescription.Properties.AccessibleName = resources.GetString("txtDescription.Properties.AccessibleName");
            this.txtDescription.Properties.AutoHeight = (bool)resources.GetObject("txtDescription.Properties.AutoHeight");
            this.txtDescription.Properties.Mask.AutoComplete = (DevExpress.XtraEditors.Mask.AutoCompleteType)resources.GetObject("txtDescription.Properties.Mask.AutoComplete");
            this.txtDescription.Properties.Mask.BeepOnError = (bool)resources.GetObject("txtDescription.Properties.Mask.BeepOnError");
            this.txtDescription.Properties.Mask.EditMask = resources.GetString("txtDescription.Properties.Mask.EditMask");
            this.txtDescription.Properties.Mask.IgnoreMaskBlank = (bool)resources.GetObject("txtDescription.Properties.Mask.IgnoreMaskBlank");
            this.txtDescription.Properties.Mask.MaskType = (DevExpress.XtraEditors.Mask.MaskType)resources.GetObject("txtDescription.Properties.Mask.MaskType");
            this.txtDescription.Properties.Mask.PlaceHolder = (char)resources.GetObject("txtDescription.Properties.Mask.PlaceHolder");
            this.txtDescription.Properties.Mask.SaveLiteral = (bool)resources.GetObject("txtDescription.Properties.Mask.SaveLiteral");
            this.txtDescription.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject("txtDescription.Properties.Mask.ShowPlaceHolders");
            this.txtDescription.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("txtDescription.Properties.Mask.UseMaskAsDisplayFormat");
            this.txtDescription.Properties.NullValuePrompt = resources.GetString("txtDescription.Properties.NullValuePrompt");
            this.txtDescription.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("txtDescription.Properties.NullValuePromptShowForEmptyValue");
            //
            // txtedtShippingMethod
            //
            resources.ApplyResources(this.txtedtShippingMethod, "txtedtShippingMethod");
            this.txtedtShippingMethod.Name = "txtedtShippingMethod";
            this.txtedtShippingMethod.Properties.AccessibleDescription = resources.GetString("txtedtShippingMethod.Properties.AccessibleDescription");
            this.txtedtShippingMethod.Properties.AccessibleName = resources.GetString("txtedtShippingMethod.Properties.AccessibleName");
            this.txtedtShippingMethod.Properties.AutoHeight = (bool)resources.GetObject("txtedtShippingMethod.Properties.AutoHeight");
            this.txtedtShippingMethod.Properties.Mask.AutoComplete = (DevExpress.XtraEditors.Mask.AutoCompleteType)resources.GetObject("txtedtShippingMethod.Properties.Mask.AutoComplete");
            this.txtedtShippingMethod.Properties.Mask.BeepOnError = (bool)resources.GetObject("txtedtShippingMethod.Properties.Mask.BeepOnError");
            this.txtedtShippingMethod.Properties.Mask.EditMask = resources.GetString("txtedtShippingMethod.Properties.Mask.EditMask");
            this.txtedtShippingMethod.Properties.Mask.IgnoreMaskBlank = (bool)resources.GetObject("txtedtShippingMethod.Properties.Mask.IgnoreMaskBlank");
            this.txtedtShippingMethod.Properties.Mask.MaskType = (DevExpress.XtraEditors.Mask.MaskType)resources.GetObject("txtedtShippingMethod.Properties.Mask.MaskType");
            this.txtedtShippingMethod.Properties.Mask.PlaceHolder = (char)resources.GetObject("txtedtShippingMethod.Properties.Mask.PlaceHolder");
            this.txtedtShippingMethod.Properties.Mask.SaveLiteral = (bool)resources.GetObject("txtedtShippingMethod.Properties.Mask.SaveLiteral");
            this.txtedtShippingMethod.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject("txtedtShippingMethod.Properties.Mask.ShowPlaceHolders");
            this.txtedtShippingMethod.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("txtedtShippingMethod.Properties.Mask.UseMaskAsDisplayFormat");
            this.txtedtShippingMethod.Properties.NullValuePrompt = resources.GetString("txtedtShippingMethod.Properties.NullValuePrompt");
            this.txtedtShippingMethod.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("txtedtShippingMethod.Properties.NullValuePromptShowForEmptyValue");
            //
            // panelControl1
            //
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.tabControl);
            this.panelControl1.Controls.Add(this.chkEdtIsActive);
            this.panelControl1.Controls.Add(this.lblDescription1);
            this.panelControl1.Controls.Add(this.lblJournalCode);
            this.panelControl1.Controls.Add(this.txtDescription);
            this.panelControl1.Controls.Add(this.txtedtShippingMethod);
            this.panelControl1.Name = "panelControl1";
            //
            // tabControl
            //
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            //
            // chkEdtIsActive
            //
            resources.ApplyResources(this.chkEdtIsActive, "chkEdtIsActive");
            this.chkEdtIsActive.Name = "chkEdtIsActive";
            this.chkEdtIsActive.Properties.AccessibleDescription = resources.GetString("chkEdtIsActive.Properties.AccessibleDescription");
            this.chkEdtIsActive.Properties.AccessibleName = resources.GetString("chkEdtIsActive.Properties.AccessibleName");
            this.chkEdtIsActive.Properties.AutoHeight = (bool)resources.GetObject("chkEdtIsActive.Properties.AutoHeight");
            this.chkEdtIsActive.Properties.Caption = resources.GetString("chkEdtIsActive.Properties.Caption");
            this.chkEdtIsActive.Properties.DisplayValueChecked = resources.GetString("chkEdtIsActive.Properties.DisplayValueChecked");
            this.chkEdtIsActive.Properties.DisplayValueGrayed = resources.GetString("chkEdtIsActive.Properties.DisplayValueGrayed");
            this.chkEdtIsActive.Properties.DisplayValueUnchecked = resources.GetString("chkEdtIsActive.Properties.DisplayValueUnchecked");
            this.chkEdtIsActive.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkEdtIsActive.Properties.ValueChecked = "T";
            this.chkEdtIsActive.Properties.ValueUnchecked = "F";
            //
            // DialogShippingMethodMaintenance
            //
            this.AcceptButton = this.myOKButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.myCancelButton;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogShippingMethodMaintenance";
            this.ShowInTaskbar = false;
            this.Activated += new EventHandler(this.DialogItemTypeMaintenance_Activated);
            this.FormClosing += new FormClosingEventHandler(this.DialogShippingMethodMaintenance_FormClosing);
            ((ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((ISupportInitialize)(this.txtedtShippingMethod.Properties)).EndInit();
            ((ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((ISupportInitialize)(this.tabControl)).EndInit();
            ((ISupportInitialize)(this.chkEdtIsActive.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
