/*
 * Edits one debit note type record in a modal dialog. The constructor binds the editors to columns
 * of the entity's DNType table, lets UDFUtil add tab pages for the "DNType" table, and hides the
 * tab control when none were added. On OK, pending edits are pushed into the row, a blank type
 * code is rejected, and the entity saves itself. Any rejection or save failure resets DialogResult
 * to None, so the dialog stays open for correction.
 */
using System;
using System.Windows.Forms;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.DNType {
    public class DialogDebitNoteTypeMaintenance : DevExpress.XtraEditors.XtraForm {

        /// <summary>
        /// Entity given to the constructor; its DNTypeTable is the binding source, and its Command
        /// supplies DBSetting and DisplayName.
        /// </summary>
        DebitNoteTypeEntity myDNTypeEntity;

        //'gets and sets the DNType that is shown on the Dialog
        public string DNNoteType {
            get { 
                // A DBNull value from the bound column turns into an empty string here, which
                // btnOk_Click then treats as a blank code.
                return txtedtDNNoteType.EditValue.ToString(); }
            set {
                txtedtDNNoteType.EditValue = value; }
        }

        //'gets and sets the Descriptions 1 that is shown on the Dialog
        public string Description1 {
            get {
                return txtDescription1.EditValue.ToString(); }
            set {
                txtDescription1.EditValue = value; }
        }

        //'gets and sets the Description 2 that is shown on the Dialog
        public string Description2 {
            get {
                return txtedtDescription2.EditValue.ToString(); }
            set {
                txtedtDescription2.EditValue = value; }
        }

        //'gets and sets the Active CheckBox 
        public bool IsActive {
            get {
                // Reads Checked, while the binding works through EditValue; the designer maps
                // EditValue "T" to checked and "F" to unchecked.
                return chkEdtIsActive.Checked; }
            set {
                chkEdtIsActive.Checked = value; }
        }

        public DialogDebitNoteTypeMaintenance(DebitNoteTypeEntity entity) {
            InitializeComponent();

            this.AfterInitializeComponent();


            this.Icon = Application.Icon;

            myDNTypeEntity = entity;

            // BindingData runs first, so any UDF tab pages already exist when the form is handed
            // to InitControls.
            BindingData();
            InitFormControls();
        }//constructor

        private void InitFormControls() {
            FormControlUtil formControlUtil = new FormControlUtil(myDNTypeEntity.Command.DBSetting);
            formControlUtil.InitControls(this);
        }

        private void btnOk_Click(object sender, EventArgs e) {

            // Commits the editors' pending values into the table row, so the blank check and the
            // save both see what was last typed.
            EndCurrentEdit();
            // Trimming makes a code of only spaces, such as "   ", count as empty.
            if (DNNoteType.Trim() == string.Empty) {
                AppMessage.ShowMessage(this, Localizer.GetString(GeneralMaintStringId.ErrorEmptyDebitNoteType));
                //' should let user input again
                this.DialogResult = DialogResult.None;
                this.txtedtDNNoteType.Focus();
                return;
            }

            //'Save the changes to the database ..
            //'if the save is successful, OK will be returned (by default), and the dialog will close
            //'if not(because of exceptions), DialogResult.None will be returned, and the dialog will remain open
            if (!Save()) {
                // The OK button's designer DialogResult would otherwise close the form after this
                // handler returns.
                this.DialogResult = DialogResult.None;
            }
        }

        private void DialogDebitNoteTypeMaintenance_Activated(object sender, EventArgs e) {
            //Set Focus again in case the user click the inactive form
            txtedtDNNoteType.Focus();
        }

        /// <summary>
        /// Returns true only when the entity saves. A PrimaryKeyException shows a duplicate message
        /// naming the command's display name and the entered code. An AppException shows its own
        /// message. Other exceptions are not caught here.
        /// </summary>
        private bool Save() {
            try {
                myDNTypeEntity.Save();
            } catch (PrimaryKeyException) {
                AppMessage.ShowErrorMessage(Localizer.GetString(BaseStringId.ErrorDuplicateMasterData, myDNTypeEntity.Command.DisplayName, DNNoteType));
                return false;
            } catch (AppException ex) {
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }
            return true;
        }

        private void EndCurrentEdit() {
            // All four editors are bound to the same table with no data member, so they share one
            // binding manager, and this single call commits every field.
            this.txtedtDNNoteType.BindingManager.EndCurrentEdit();
        }//EndCurrentEdit

        private void BindingData() {
            System.Data.DataTable tbl = myDNTypeEntity.DNTypeTable;

            //'bind the DNType to the textbox
            this.txtedtDNNoteType.DataBindings.Clear();
            this.txtedtDNNoteType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", tbl, "DNType"));

            //'bind the Description 1 to the textbox
            this.txtDescription1.DataBindings.Clear();
            this.txtDescription1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", tbl, "Description"));

            //'bind the Description 2 to the textbox
            this.txtedtDescription2.DataBindings.Clear();
            this.txtedtDescription2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", tbl, "Desc2"));

            //'bind the IsActive check Box
            this.chkEdtIsActive.DataBindings.Clear();
            // Binds EditValue rather than Checked, so the column keeps the "T"/"F" strings set as
            // ValueChecked and ValueUnchecked.
            this.chkEdtIsActive.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", tbl, "IsActive"));

            UDFUtil udfUtil = new UDFUtil(myDNTypeEntity.Command.DBSetting);
            udfUtil.SetupTabControl(this.xtraTabControl1, "DNType", tbl);

            // With no UDF tabs, the tab control is hidden and the form shrinks by its height. For
            // example, a 300-high form with a 120-high tab control becomes 180 high.
            if (this.xtraTabControl1.TabPages.Count == 0) {
                xtraTabControl1.Visible = false;
                this.Height -= xtraTabControl1.Height;
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit chkEdtIsActive;
        private DevExpress.XtraEditors.PanelControl panel2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton myCancelButton;
        private DevExpress.XtraEditors.SimpleButton myOKButton;
        private DevExpress.XtraEditors.TextEdit txtDescription1;
        private DevExpress.XtraEditors.TextEdit txtedtDescription2;
        /// <summary>
        /// The designer limits this code to 12 characters and both descriptions to 40.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtedtDNNoteType;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private System.Windows.Forms.Label lblDescription1;
        private System.Windows.Forms.Label lblJournalCode;

        private System.ComponentModel.IContainer components = null;



        /// <summary>
        /// Sets AcceptButton to OK, so Enter also runs btnOk_Click, and sets CancelButton to
        /// Cancel, so Esc closes the dialog with DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(
                    typeof(DialogDebitNoteTypeMaintenance));
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.myOKButton = new DevExpress.XtraEditors.SimpleButton();
            this.myCancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.lblDescription1 = new System.Windows.Forms.Label();
            this.lblJournalCode = new System.Windows.Forms.Label();
            this.txtedtDescription2 = new DevExpress.XtraEditors.TextEdit();
            this.txtDescription1 = new DevExpress.XtraEditors.TextEdit();
            this.txtedtDNNoteType = new DevExpress.XtraEditors.TextEdit();
            this.chkEdtIsActive = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDescription2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDNNoteType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtIsActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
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
            this.myOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.myOKButton.Name = "myOKButton";
            this.myOKButton.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // myCancelButton
            // 
            resources.ApplyResources(this.myCancelButton, "myCancelButton");
            this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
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
            // txtedtDescription2
            // 
            resources.ApplyResources(this.txtedtDescription2, "txtedtDescription2");
            this.txtedtDescription2.Name = "txtedtDescription2";
            this.txtedtDescription2.Properties.AccessibleDescription = resources.GetString("txtedtDescription2.Properties.AccessibleDescription");
            this.txtedtDescription2.Properties.AccessibleName = resources.GetString("txtedtDescription2.Properties.AccessibleName");
            this.txtedtDescription2.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtDescription2.Properties.AutoHeight")));
            this.txtedtDescription2.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtDescription2.Properties.Mask.AutoComplete")));
            this.txtedtDescription2.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtDescription2.Properties.Mask.BeepOnError")));
            this.txtedtDescription2.Properties.Mask.EditMask = resources.GetString("txtedtDescription2.Properties.Mask.EditMask");
            this.txtedtDescription2.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtDescription2.Properties.Mask.IgnoreMaskBlank")));
            this.txtedtDescription2.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtDescription2.Properties.Mask.MaskType")));
            this.txtedtDescription2.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtDescription2.Properties.Mask.PlaceHolder")));
            this.txtedtDescription2.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtDescription2.Properties.Mask.SaveLiteral")));
            this.txtedtDescription2.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtDescription2.Properties.Mask.ShowPlaceHolders")));
            this.txtedtDescription2.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtDescription2.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtedtDescription2.Properties.MaxLength = 40;
            this.txtedtDescription2.Properties.NullValuePrompt = resources.GetString("txtedtDescription2.Properties.NullValuePrompt");
            this.txtedtDescription2.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtDescription2.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // txtDescription1
            // 
            resources.ApplyResources(this.txtDescription1, "txtDescription1");
            this.txtDescription1.Name = "txtDescription1";
            this.txtDescription1.Properties.AccessibleDescription = resources.GetString("txtDescription1.Properties.AccessibleDescription");
            this.txtDescription1.Properties.AccessibleName = resources.GetString("txtDescription1.Properties.AccessibleName");
            this.txtDescription1.Properties.AutoHeight = ((bool)(resources.GetObject("txtDescription1.Properties.AutoHeight")));
            this.txtDescription1.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtDescription1.Properties.Mask.AutoComplete")));
            this.txtDescription1.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtDescription1.Properties.Mask.BeepOnError")));
            this.txtDescription1.Properties.Mask.EditMask = resources.GetString("txtDescription1.Properties.Mask.EditMask");
            this.txtDescription1.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtDescription1.Properties.Mask.IgnoreMaskBlank")));
            this.txtDescription1.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtDescription1.Properties.Mask.MaskType")));
            this.txtDescription1.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtDescription1.Properties.Mask.PlaceHolder")));
            this.txtDescription1.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtDescription1.Properties.Mask.SaveLiteral")));
            this.txtDescription1.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtDescription1.Properties.Mask.ShowPlaceHolders")));
            this.txtDescription1.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtDescription1.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtDescription1.Properties.MaxLength = 40;
            this.txtDescription1.Properties.NullValuePrompt = resources.GetString("txtDescription1.Properties.NullValuePrompt");
            this.txtDescription1.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtDescription1.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // txtedtDNNoteType
            // 
            resources.ApplyResources(this.txtedtDNNoteType, "txtedtDNNoteType");
            this.txtedtDNNoteType.Name = "txtedtDNNoteType";
            this.txtedtDNNoteType.Properties.AccessibleDescription = resources.GetString("txtedtDNNoteType.Properties.AccessibleDescription");
            this.txtedtDNNoteType.Properties.AccessibleName = resources.GetString("txtedtDNNoteType.Properties.AccessibleName");
            this.txtedtDNNoteType.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtDNNoteType.Properties.AutoHeight")));
            this.txtedtDNNoteType.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtDNNoteType.Properties.Mask.AutoComplete")));
            this.txtedtDNNoteType.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtDNNoteType.Properties.Mask.BeepOnError")));
            this.txtedtDNNoteType.Properties.Mask.EditMask = resources.GetString("txtedtDNNoteType.Properties.Mask.EditMask");
            this.txtedtDNNoteType.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtDNNoteType.Properties.Mask.IgnoreMaskBlank")));
            this.txtedtDNNoteType.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtDNNoteType.Properties.Mask.MaskType")));
            this.txtedtDNNoteType.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtDNNoteType.Properties.Mask.PlaceHolder")));
            this.txtedtDNNoteType.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtDNNoteType.Properties.Mask.SaveLiteral")));
            this.txtedtDNNoteType.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtDNNoteType.Properties.Mask.ShowPlaceHolders")));
            this.txtedtDNNoteType.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtDNNoteType.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtedtDNNoteType.Properties.MaxLength = 12;
            this.txtedtDNNoteType.Properties.NullValuePrompt = resources.GetString("txtedtDNNoteType.Properties.NullValuePrompt");
            this.txtedtDNNoteType.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtDNNoteType.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // chkEdtIsActive
            // 
            resources.ApplyResources(this.chkEdtIsActive, "chkEdtIsActive");
            this.chkEdtIsActive.Name = "chkEdtIsActive";
            this.chkEdtIsActive.Properties.AccessibleDescription = resources.GetString("chkEdtIsActive.Properties.AccessibleDescription");
            this.chkEdtIsActive.Properties.AccessibleName = resources.GetString("chkEdtIsActive.Properties.AccessibleName");
            this.chkEdtIsActive.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtIsActive.Properties.AutoHeight")));
            this.chkEdtIsActive.Properties.Caption = resources.GetString("chkEdtIsActive.Properties.Caption");
            this.chkEdtIsActive.Properties.DisplayValueChecked = resources.GetString("chkEdtIsActive.Properties.DisplayValueChecked");
            this.chkEdtIsActive.Properties.DisplayValueGrayed = resources.GetString("chkEdtIsActive.Properties.DisplayValueGrayed");
            this.chkEdtIsActive.Properties.DisplayValueUnchecked = resources.GetString("chkEdtIsActive.Properties.DisplayValueUnchecked");
            this.chkEdtIsActive.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkEdtIsActive.Properties.ValueChecked = "T";
            this.chkEdtIsActive.Properties.ValueUnchecked = "F";
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.xtraTabControl1);
            this.panelControl1.Controls.Add(this.chkEdtIsActive);
            this.panelControl1.Controls.Add(this.txtedtDescription2);
            this.panelControl1.Controls.Add(this.txtDescription1);
            this.panelControl1.Controls.Add(this.lblJournalCode);
            this.panelControl1.Controls.Add(this.lblDescription1);
            this.panelControl1.Controls.Add(this.txtedtDNNoteType);
            this.panelControl1.Name = "panelControl1";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            // 
            // DialogDebitNoteTypeMaintenance
            // 
            this.AcceptButton = this.myOKButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.myCancelButton;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogDebitNoteTypeMaintenance";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.DialogDebitNoteTypeMaintenance_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDescription2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDNNoteType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtIsActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.ResumeLayout(false);

        }
    }//class
}//namespace
