/*
 * Shows a modal dialog for editing one purchase agent record held by a PurchaseAgentEntity. The
 * constructor builds the controls, stores the entity, and then binds each editor to a column of
 * the entity's PurchaseAgentTable, so edits go straight into that DataTable. It then applies
 * form-wide control setup. When OK is clicked, the pending edit is committed to the table, the
 * agent code is checked for blank, and the entity is saved. A blank code or a failed save keeps
 * the dialog open. The signature travels as a byte array through the bound picture editor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;

using System.Data;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.UDF;

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.Data;

namespace CYDETOR.TelroNex.GeneralMaint.PurchaseAgent {
    public class DialogPurchaseAgentMaintenance : DevExpress.XtraEditors.XtraForm {
        private PurchaseAgentEntity myPurchaseAgentEntity;
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.CheckEdit chkEdtIsActive;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PictureEdit pictSignature;
        private DevExpress.XtraEditors.SimpleButton btnClear;
        private DevExpress.XtraEditors.SimpleButton btnLoad;
        private DevExpress.XtraEditors.SimpleButton myCancelButton;
        private DevExpress.XtraEditors.SimpleButton myOKButton;
        private DevExpress.XtraEditors.TextEdit txtedtAgent;
        private DevExpress.XtraEditors.TextEdit txtedtDesc;
        private DevExpress.XtraEditors.TextEdit txtedtDesc2;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblAgent;
        private System.Windows.Forms.Label lblDesc;

        /// <summary>
        /// The order matters here: the controls must exist and the entity must be stored before
        /// BindingData and InitFormControls run, because both read myPurchaseAgentEntity.
        /// </summary>
        public DialogPurchaseAgentMaintenance(PurchaseAgentEntity purchaseagentEntity) {
            InitializeComponent();
            this.AfterInitializeComponent();
            this.Icon = Application.Icon;

            myPurchaseAgentEntity = purchaseagentEntity;

            BindingData();
            InitFormControls();
        }

        private void BindingData() {

            // A non-empty code means an existing record, so the key field is locked and cannot be
            // changed; a new record with an empty code stays editable.
            if (myPurchaseAgentEntity.PurchaseAgent.ToString().Length > 0) {
                txtedtAgent.Enabled = false;
            }

            DataTable purchaseagentTable = myPurchaseAgentEntity.PurchaseAgentTable;

            txtedtAgent.DataBindings.Clear();
            txtedtAgent.DataBindings.Add(new Binding("EditValue", purchaseagentTable, "PurchaseAgent"));

            txtedtDesc.DataBindings.Clear();
            txtedtDesc.DataBindings.Add(new Binding("EditValue", purchaseagentTable, "Description"));

            txtedtDesc2.DataBindings.Clear();
            txtedtDesc2.DataBindings.Add(new Binding("EditValue", purchaseagentTable, "Desc2"));

            chkEdtIsActive.DataBindings.Clear();
            chkEdtIsActive.DataBindings.Add(new Binding("EditValue", purchaseagentTable, "IsActive"));

            // Signature - BLOB data type 
            pictSignature.DataBindings.Clear();
            pictSignature.DataBindings.Add(new Binding("EditValue", purchaseagentTable, "Signature"));

            // UDFUtil may add tabs for this table; if it adds none, the tab control is hidden and
            // the form shrinks by its height so no blank area is left.
            new UDFUtil(myPurchaseAgentEntity.Command.DBSetting).SetupTabControl(this.xtraTabControl1, "PurchaseAgent", purchaseagentTable);
            if (xtraTabControl1.TabPages.Count == 0) {
                xtraTabControl1.Visible = false;
                this.Height -= xtraTabControl1.Height;
            }
        }

        /// <summary>
        /// Only replaces the field; BindingData is not called again, so the editors stay bound to
        /// the table they were bound to in the constructor.
        /// </summary>
        public PurchaseAgentEntity PurchaseAgentEntity {
            set {
                myPurchaseAgentEntity = value;
            }
        }

        public string PurchaseAgent {
            get {
                return txtedtAgent.EditValue.ToString();
            }
            set {
                txtedtAgent.EditValue = value;
            }
        }

        public string Description {
            get {
                return txtedtDesc.EditValue.ToString();
            }
            set {
                txtedtDesc.EditValue = value;
            }
        }

        public string Description2 {
            get {
                return txtedtDesc2.EditValue.ToString();
            }
            set {
                txtedtDesc2.EditValue = value;
            }
        }

        public string IsActive {
            get {
                // Maps the check state to "T"/"F", matching ValueChecked/ValueUnchecked set in
                // InitializeComponent; in the setter, any value other than "T" unchecks the box.
                return chkEdtIsActive.Checked ? "T" : "F";
            }
            set {
                chkEdtIsActive.Checked = value == "T" ? true : false;
            }
        }

        public byte[] Signature {
            get {
                // With PictureStoreMode.ByteArray the editor normally holds raw bytes, which are
                // returned as they are; otherwise the displayed Image is re-encoded as BMP.
                if (pictSignature.EditValue == null) return null;
                if (pictSignature.EditValue is byte[])
                    return (byte[])pictSignature.EditValue;
                else
                    using(MemoryStream Stream = new MemoryStream()) {
                        pictSignature.Image.Save(Stream, ImageFormat.Bmp);
                        byte[] bArr = Stream.ToArray();
                        Stream.Close();
                        return bArr;

                    };
            }
            set {
                pictSignature.EditValue = value;
            }
        }

        /// <summary>
        /// myOKButton carries DialogResult.OK, so the form would close after this handler; setting
        /// None cancels the close. EndCurrentEdit runs first so the check and Save see the values
        /// just typed. Trim makes a whitespace-only code count as empty.
        /// </summary>
        private void btnOk_Click_1(object sender, EventArgs e) {
            EndCurrentEdit();
            if (this.PurchaseAgent.Trim() == string.Empty)                
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.ErrorEmptyPurchaseAgent));
                this.DialogResult = DialogResult.None;
                txtedtAgent.Focus();
            }
            else
            {
                if (!Save())
                    this.DialogResult = DialogResult.None;
            }
        }

        private void InitFormControls() {
            new FormControlUtil(myPurchaseAgentEntity.Command.DBSetting).InitControls(this);
        }

        /// <summary>
        /// The chosen file is decoded into an Image and shown in the editor; any failure to read or
        /// decode it is caught and reported with the file name. The dialog is disposed in finally.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e) {
            OpenFileDialog OpenFileDial = new OpenFileDialog();
            try {
                OpenFileDial.Title = "Load Signature";
                OpenFileDial.Filter = "All Pictures files|*.bmp;*.jpg;*.gif;*.wmf;*.png|Bitmap files (*.bmp)|*.bmp|Jpeg files (*.jpg)|*.jpg" +
                    "|Gif files (*.gif)|*.gif|Windows Meta File (*.wmf)|*.wmf|Png files (*.png)|*.png|All files (*.*)|*.*";

                OpenFileDial.FilterIndex = 0;
                OpenFileDial.CheckFileExists = true;
                OpenFileDial.CheckPathExists = true;
                if (OpenFileDial.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        Image myImage = Image.FromFile(OpenFileDial.FileName);
                        pictSignature.Image = myImage;
                    }
                    catch
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.CoProfileMaint_UnableLoadImage, OpenFileDial.FileName));
                    }
                }
            } finally {
                OpenFileDial.Dispose();
            }
        }

        /// <summary>
        /// A null EditValue empties the bound Signature column and makes the Signature getter
        /// return null.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e) {
            pictSignature.EditValue = null;
        }

        /// <summary>
        /// Only AppException is caught and shown, which returns false so the OK handler keeps the
        /// dialog open; any other exception leaves this method.
        /// </summary>
        private bool Save() {
            try {
                myPurchaseAgentEntity.Save();
                return true;
            } catch (AppException e) {
                AppMessage.ShowErrorMessage(e.Message);
                return false;
            }
        }

        /// <summary>
        /// All editors are bound to the same table, so committing through the agent editor's
        /// BindingManager pushes every bound field into the current row.
        /// </summary>
        private void EndCurrentEdit() {
            txtedtAgent.BindingManager.EndCurrentEdit();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This sets the key length limit to 12 and both descriptions to 40, makes the check editor
        /// store "T"/"F", keeps the picture as a byte array, and makes Enter and Esc act as the OK
        /// and Cancel buttons.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogPurchaseAgentMaintenance));
            this.txtedtAgent = new DevExpress.XtraEditors.TextEdit();
            this.lblAgent = new System.Windows.Forms.Label();
            this.lblDesc = new System.Windows.Forms.Label();
            this.txtedtDesc = new DevExpress.XtraEditors.TextEdit();
            this.chkEdtIsActive = new DevExpress.XtraEditors.CheckEdit();
            this.txtedtDesc2 = new DevExpress.XtraEditors.TextEdit();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.myCancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.myOKButton = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.btnClear = new DevExpress.XtraEditors.SimpleButton();
            this.btnLoad = new DevExpress.XtraEditors.SimpleButton();
            this.label7 = new System.Windows.Forms.Label();
            this.pictSignature = new DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtAgent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtIsActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDesc2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictSignature.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtedtAgent
            // 
            resources.ApplyResources(this.txtedtAgent, "txtedtAgent");
            this.txtedtAgent.Name = "txtedtAgent";
            this.txtedtAgent.Properties.AccessibleDescription = resources.GetString("txtedtAgent.Properties.AccessibleDescription");
            this.txtedtAgent.Properties.AccessibleName = resources.GetString("txtedtAgent.Properties.AccessibleName");
            this.txtedtAgent.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtAgent.Properties.AutoHeight")));
            this.txtedtAgent.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtAgent.Properties.Mask.AutoComplete")));
            this.txtedtAgent.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtAgent.Properties.Mask.BeepOnError")));
            this.txtedtAgent.Properties.Mask.EditMask = resources.GetString("txtedtAgent.Properties.Mask.EditMask");
            this.txtedtAgent.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtAgent.Properties.Mask.IgnoreMaskBlank")));
            this.txtedtAgent.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtAgent.Properties.Mask.MaskType")));
            this.txtedtAgent.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtAgent.Properties.Mask.PlaceHolder")));
            this.txtedtAgent.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtAgent.Properties.Mask.SaveLiteral")));
            this.txtedtAgent.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtAgent.Properties.Mask.ShowPlaceHolders")));
            this.txtedtAgent.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtAgent.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtedtAgent.Properties.MaxLength = 12;
            this.txtedtAgent.Properties.NullValuePrompt = resources.GetString("txtedtAgent.Properties.NullValuePrompt");
            this.txtedtAgent.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtAgent.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblAgent
            // 
            resources.ApplyResources(this.lblAgent, "lblAgent");
            this.lblAgent.Name = "lblAgent";
            // 
            // lblDesc
            // 
            resources.ApplyResources(this.lblDesc, "lblDesc");
            this.lblDesc.Name = "lblDesc";
            // 
            // txtedtDesc
            // 
            resources.ApplyResources(this.txtedtDesc, "txtedtDesc");
            this.txtedtDesc.Name = "txtedtDesc";
            this.txtedtDesc.Properties.AccessibleDescription = resources.GetString("txtedtDesc.Properties.AccessibleDescription");
            this.txtedtDesc.Properties.AccessibleName = resources.GetString("txtedtDesc.Properties.AccessibleName");
            this.txtedtDesc.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtDesc.Properties.AutoHeight")));
            this.txtedtDesc.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtDesc.Properties.Mask.AutoComplete")));
            this.txtedtDesc.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtDesc.Properties.Mask.BeepOnError")));
            this.txtedtDesc.Properties.Mask.EditMask = resources.GetString("txtedtDesc.Properties.Mask.EditMask");
            this.txtedtDesc.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtDesc.Properties.Mask.IgnoreMaskBlank")));
            this.txtedtDesc.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtDesc.Properties.Mask.MaskType")));
            this.txtedtDesc.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtDesc.Properties.Mask.PlaceHolder")));
            this.txtedtDesc.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtDesc.Properties.Mask.SaveLiteral")));
            this.txtedtDesc.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtDesc.Properties.Mask.ShowPlaceHolders")));
            this.txtedtDesc.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtDesc.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtedtDesc.Properties.MaxLength = 40;
            this.txtedtDesc.Properties.NullValuePrompt = resources.GetString("txtedtDesc.Properties.NullValuePrompt");
            this.txtedtDesc.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtDesc.Properties.NullValuePromptShowForEmptyValue")));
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
            // txtedtDesc2
            // 
            resources.ApplyResources(this.txtedtDesc2, "txtedtDesc2");
            this.txtedtDesc2.Name = "txtedtDesc2";
            this.txtedtDesc2.Properties.AccessibleDescription = resources.GetString("txtedtDesc2.Properties.AccessibleDescription");
            this.txtedtDesc2.Properties.AccessibleName = resources.GetString("txtedtDesc2.Properties.AccessibleName");
            this.txtedtDesc2.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtDesc2.Properties.AutoHeight")));
            this.txtedtDesc2.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtDesc2.Properties.Mask.AutoComplete")));
            this.txtedtDesc2.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtDesc2.Properties.Mask.BeepOnError")));
            this.txtedtDesc2.Properties.Mask.EditMask = resources.GetString("txtedtDesc2.Properties.Mask.EditMask");
            this.txtedtDesc2.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtDesc2.Properties.Mask.IgnoreMaskBlank")));
            this.txtedtDesc2.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtDesc2.Properties.Mask.MaskType")));
            this.txtedtDesc2.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtDesc2.Properties.Mask.PlaceHolder")));
            this.txtedtDesc2.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtDesc2.Properties.Mask.SaveLiteral")));
            this.txtedtDesc2.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtDesc2.Properties.Mask.ShowPlaceHolders")));
            this.txtedtDesc2.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtDesc2.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtedtDesc2.Properties.MaxLength = 40;
            this.txtedtDesc2.Properties.NullValuePrompt = resources.GetString("txtedtDesc2.Properties.NullValuePrompt");
            this.txtedtDesc2.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtDesc2.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.myCancelButton);
            this.panel1.Controls.Add(this.myOKButton);
            this.panel1.Name = "panel1";
            // 
            // myCancelButton
            // 
            resources.ApplyResources(this.myCancelButton, "myCancelButton");
            this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.myCancelButton.Name = "myCancelButton";
            // 
            // myOKButton
            // 
            resources.ApplyResources(this.myOKButton, "myOKButton");
            this.myOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.myOKButton.Name = "myOKButton";
            this.myOKButton.Click += new System.EventHandler(this.btnOk_Click_1);
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.xtraTabControl1);
            this.panelControl1.Controls.Add(this.btnClear);
            this.panelControl1.Controls.Add(this.btnLoad);
            this.panelControl1.Controls.Add(this.label7);
            this.panelControl1.Controls.Add(this.pictSignature);
            this.panelControl1.Controls.Add(this.txtedtAgent);
            this.panelControl1.Controls.Add(this.lblAgent);
            this.panelControl1.Controls.Add(this.lblDesc);
            this.panelControl1.Controls.Add(this.txtedtDesc);
            this.panelControl1.Controls.Add(this.chkEdtIsActive);
            this.panelControl1.Controls.Add(this.txtedtDesc2);
            this.panelControl1.Name = "panelControl1";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnLoad
            // 
            resources.ApplyResources(this.btnLoad, "btnLoad");
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // pictSignature
            // 
            resources.ApplyResources(this.pictSignature, "pictSignature");
            this.pictSignature.Name = "pictSignature";
            this.pictSignature.Properties.AccessibleDescription = resources.GetString("pictSignature.Properties.AccessibleDescription");
            this.pictSignature.Properties.AccessibleName = resources.GetString("pictSignature.Properties.AccessibleName");
            this.pictSignature.Properties.PictureStoreMode = DevExpress.XtraEditors.Controls.PictureStoreMode.ByteArray;
            // 
            // DialogPurchaseAgentMaintenance
            // 
            this.AcceptButton = this.myOKButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.myCancelButton;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogPurchaseAgentMaintenance";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.txtedtAgent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtIsActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDesc2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictSignature.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
