namespace CYDETOR.TelroNex.GeneralMaint.CNType
{
    partial class DialogCreditNoteTypeMaintenance
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(DialogCreditNoteTypeMaintenance));
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.myOKButton = new DevExpress.XtraEditors.SimpleButton();
            this.myCancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.lblDescription1 = new System.Windows.Forms.Label();
            this.lblJournalCode = new System.Windows.Forms.Label();
            this.txtedtDescription2 = new DevExpress.XtraEditors.TextEdit();
            this.txtDescription1 = new DevExpress.XtraEditors.TextEdit();
            this.txtedtCNNoteType = new DevExpress.XtraEditors.TextEdit();
            this.chkEdtIsActive = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDescription2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtCNNoteType.Properties)).BeginInit();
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
            // txtedtCNNoteType
            // 
            resources.ApplyResources(this.txtedtCNNoteType, "txtedtCNNoteType");
            this.txtedtCNNoteType.Name = "txtedtCNNoteType";
            this.txtedtCNNoteType.Properties.AccessibleDescription = resources.GetString("txtedtCNNoteType.Properties.AccessibleDescription");
            this.txtedtCNNoteType.Properties.AccessibleName = resources.GetString("txtedtCNNoteType.Properties.AccessibleName");
            this.txtedtCNNoteType.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtCNNoteType.Properties.AutoHeight")));
            this.txtedtCNNoteType.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtCNNoteType.Properties.Mask.AutoComplete")));
            this.txtedtCNNoteType.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtCNNoteType.Properties.Mask.BeepOnError")));
            this.txtedtCNNoteType.Properties.Mask.EditMask = resources.GetString("txtedtCNNoteType.Properties.Mask.EditMask");
            this.txtedtCNNoteType.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtCNNoteType.Properties.Mask.IgnoreMaskBlank")));
            this.txtedtCNNoteType.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtCNNoteType.Properties.Mask.MaskType")));
            this.txtedtCNNoteType.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtCNNoteType.Properties.Mask.PlaceHolder")));
            this.txtedtCNNoteType.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtCNNoteType.Properties.Mask.SaveLiteral")));
            this.txtedtCNNoteType.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtCNNoteType.Properties.Mask.ShowPlaceHolders")));
            this.txtedtCNNoteType.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtCNNoteType.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtedtCNNoteType.Properties.MaxLength = 12;
            this.txtedtCNNoteType.Properties.NullValuePrompt = resources.GetString("txtedtCNNoteType.Properties.NullValuePrompt");
            this.txtedtCNNoteType.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtCNNoteType.Properties.NullValuePromptShowForEmptyValue")));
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
            this.panelControl1.Controls.Add(this.txtedtCNNoteType);
            this.panelControl1.Controls.Add(this.txtDescription1);
            this.panelControl1.Controls.Add(this.txtedtDescription2);
            this.panelControl1.Controls.Add(this.lblJournalCode);
            this.panelControl1.Controls.Add(this.lblDescription1);
            this.panelControl1.Name = "panelControl1";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            // 
            // DialogCreditNoteTypeMaintenance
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
            this.Name = "DialogCreditNoteTypeMaintenance";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.DialogCreditNoteTypeMaintenance_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDescription2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtCNNoteType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtIsActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit chkEdtIsActive;
        private DevExpress.XtraEditors.PanelControl panel2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton myCancelButton;
        private DevExpress.XtraEditors.SimpleButton myOKButton;
        private DevExpress.XtraEditors.TextEdit txtDescription1;
        private DevExpress.XtraEditors.TextEdit txtedtCNNoteType;
        private DevExpress.XtraEditors.TextEdit txtedtDescription2;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private System.Windows.Forms.Label lblDescription1;
        private System.Windows.Forms.Label lblJournalCode;

    }
}
