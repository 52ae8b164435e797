namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
    partial class FormSupplierConsignmentSearch
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panel1;
        private System.Windows.Forms.Label labelKeyWord;
        private DevExpress.XtraEditors.SimpleButton sbtnClear;
        private DevExpress.XtraEditors.SimpleButton sbtnSearch;
        private DevExpress.XtraEditors.TextEdit textEditKeyWord;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.CheckEdit checkEditDescription;
        private DevExpress.XtraEditors.CheckEdit checkEditDocDate;
        private DevExpress.XtraEditors.CheckEdit checkEditRefDocNo;
        private DevExpress.XtraEditors.PanelControl panel3;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnAdvSearch;
        private DevExpress.XtraEditors.CheckEdit checkEditConsignNo;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private SupplierConsignmentGrid supplierConsignmentGrid;
        private DevExpress.XtraEditors.CheckEdit checkEditCreditorName;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSupplierConsignmentSearch));
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.btnAdvSearch = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.checkEditCreditorName = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditConsignNo = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDescription = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDocDate = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditRefDocNo = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnClear = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.textEditKeyWord = new DevExpress.XtraEditors.TextEdit();
            this.labelKeyWord = new System.Windows.Forms.Label();
            this.panel3 = new DevExpress.XtraEditors.PanelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.supplierConsignmentGrid = new SupplierConsignmentGrid();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCreditorName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditConsignNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRefDocNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.btnAdvSearch);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.sbtnClear);
            this.panel1.Controls.Add(this.sbtnSearch);
            this.panel1.Controls.Add(this.textEditKeyWord);
            this.panel1.Controls.Add(this.labelKeyWord);
            this.panel1.Name = "panel1";
            // 
            // btnAdvSearch
            // 
            resources.ApplyResources(this.btnAdvSearch, "btnAdvSearch");
            this.btnAdvSearch.Name = "btnAdvSearch";
            this.btnAdvSearch.Click += new System.EventHandler(this.btnAdvSearch_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.checkEditCreditorName);
            this.groupBox1.Controls.Add(this.checkEditConsignNo);
            this.groupBox1.Controls.Add(this.checkEditDescription);
            this.groupBox1.Controls.Add(this.checkEditDocDate);
            this.groupBox1.Controls.Add(this.checkEditRefDocNo);
            this.groupBox1.Name = "groupBox1";
            // 
            // checkEditCreditorName
            // 
            resources.ApplyResources(this.checkEditCreditorName, "checkEditCreditorName");
            this.checkEditCreditorName.Name = "checkEditCreditorName";
            this.checkEditCreditorName.Properties.AccessibleDescription = resources.GetString("checkEditCreditorName.Properties.AccessibleDescription");
            this.checkEditCreditorName.Properties.AccessibleName = resources.GetString("checkEditCreditorName.Properties.AccessibleName");
            this.checkEditCreditorName.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditCreditorName.Properties.AutoHeight")));
            this.checkEditCreditorName.Properties.Caption = resources.GetString("checkEditCreditorName.Properties.Caption");
            this.checkEditCreditorName.Properties.DisplayValueChecked = resources.GetString("checkEditCreditorName.Properties.DisplayValueChecked");
            this.checkEditCreditorName.Properties.DisplayValueGrayed = resources.GetString("checkEditCreditorName.Properties.DisplayValueGrayed");
            this.checkEditCreditorName.Properties.DisplayValueUnchecked = resources.GetString("checkEditCreditorName.Properties.DisplayValueUnchecked");
            // 
            // checkEditConsignNo
            // 
            resources.ApplyResources(this.checkEditConsignNo, "checkEditConsignNo");
            this.checkEditConsignNo.Name = "checkEditConsignNo";
            this.checkEditConsignNo.Properties.AccessibleDescription = resources.GetString("checkEditConsignNo.Properties.AccessibleDescription");
            this.checkEditConsignNo.Properties.AccessibleName = resources.GetString("checkEditConsignNo.Properties.AccessibleName");
            this.checkEditConsignNo.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditConsignNo.Properties.AutoHeight")));
            this.checkEditConsignNo.Properties.Caption = resources.GetString("checkEditConsignNo.Properties.Caption");
            this.checkEditConsignNo.Properties.DisplayValueChecked = resources.GetString("checkEditConsignNo.Properties.DisplayValueChecked");
            this.checkEditConsignNo.Properties.DisplayValueGrayed = resources.GetString("checkEditConsignNo.Properties.DisplayValueGrayed");
            this.checkEditConsignNo.Properties.DisplayValueUnchecked = resources.GetString("checkEditConsignNo.Properties.DisplayValueUnchecked");
            // 
            // checkEditDescription
            // 
            resources.ApplyResources(this.checkEditDescription, "checkEditDescription");
            this.checkEditDescription.Name = "checkEditDescription";
            this.checkEditDescription.Properties.AccessibleDescription = resources.GetString("checkEditDescription.Properties.AccessibleDescription");
            this.checkEditDescription.Properties.AccessibleName = resources.GetString("checkEditDescription.Properties.AccessibleName");
            this.checkEditDescription.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDescription.Properties.AutoHeight")));
            this.checkEditDescription.Properties.Caption = resources.GetString("checkEditDescription.Properties.Caption");
            this.checkEditDescription.Properties.DisplayValueChecked = resources.GetString("checkEditDescription.Properties.DisplayValueChecked");
            this.checkEditDescription.Properties.DisplayValueGrayed = resources.GetString("checkEditDescription.Properties.DisplayValueGrayed");
            this.checkEditDescription.Properties.DisplayValueUnchecked = resources.GetString("checkEditDescription.Properties.DisplayValueUnchecked");
            // 
            // checkEditDocDate
            // 
            resources.ApplyResources(this.checkEditDocDate, "checkEditDocDate");
            this.checkEditDocDate.Name = "checkEditDocDate";
            this.checkEditDocDate.Properties.AccessibleDescription = resources.GetString("checkEditDocDate.Properties.AccessibleDescription");
            this.checkEditDocDate.Properties.AccessibleName = resources.GetString("checkEditDocDate.Properties.AccessibleName");
            this.checkEditDocDate.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDocDate.Properties.AutoHeight")));
            this.checkEditDocDate.Properties.Caption = resources.GetString("checkEditDocDate.Properties.Caption");
            this.checkEditDocDate.Properties.DisplayValueChecked = resources.GetString("checkEditDocDate.Properties.DisplayValueChecked");
            this.checkEditDocDate.Properties.DisplayValueGrayed = resources.GetString("checkEditDocDate.Properties.DisplayValueGrayed");
            this.checkEditDocDate.Properties.DisplayValueUnchecked = resources.GetString("checkEditDocDate.Properties.DisplayValueUnchecked");
            // 
            // checkEditRefDocNo
            // 
            resources.ApplyResources(this.checkEditRefDocNo, "checkEditRefDocNo");
            this.checkEditRefDocNo.Name = "checkEditRefDocNo";
            this.checkEditRefDocNo.Properties.AccessibleDescription = resources.GetString("checkEditRefDocNo.Properties.AccessibleDescription");
            this.checkEditRefDocNo.Properties.AccessibleName = resources.GetString("checkEditRefDocNo.Properties.AccessibleName");
            this.checkEditRefDocNo.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditRefDocNo.Properties.AutoHeight")));
            this.checkEditRefDocNo.Properties.Caption = resources.GetString("checkEditRefDocNo.Properties.Caption");
            this.checkEditRefDocNo.Properties.DisplayValueChecked = resources.GetString("checkEditRefDocNo.Properties.DisplayValueChecked");
            this.checkEditRefDocNo.Properties.DisplayValueGrayed = resources.GetString("checkEditRefDocNo.Properties.DisplayValueGrayed");
            this.checkEditRefDocNo.Properties.DisplayValueUnchecked = resources.GetString("checkEditRefDocNo.Properties.DisplayValueUnchecked");
            // 
            // sbtnClear
            // 
            resources.ApplyResources(this.sbtnClear, "sbtnClear");
            this.sbtnClear.Name = "sbtnClear";
            this.sbtnClear.Click += new System.EventHandler(this.sbtnClear_Click);
            // 
            // sbtnSearch
            // 
            resources.ApplyResources(this.sbtnSearch, "sbtnSearch");
            this.sbtnSearch.Name = "sbtnSearch";
            this.sbtnSearch.Click += new System.EventHandler(this.sbtnSearch_Click);
            // 
            // textEditKeyWord
            // 
            resources.ApplyResources(this.textEditKeyWord, "textEditKeyWord");
            this.textEditKeyWord.Name = "textEditKeyWord";
            this.textEditKeyWord.Properties.AccessibleDescription = resources.GetString("textEditKeyWord.Properties.AccessibleDescription");
            this.textEditKeyWord.Properties.AccessibleName = resources.GetString("textEditKeyWord.Properties.AccessibleName");
            this.textEditKeyWord.Properties.AutoHeight = ((bool)(resources.GetObject("textEditKeyWord.Properties.AutoHeight")));
            this.textEditKeyWord.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditKeyWord.Properties.Mask.AutoComplete")));
            this.textEditKeyWord.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.BeepOnError")));
            this.textEditKeyWord.Properties.Mask.EditMask = resources.GetString("textEditKeyWord.Properties.Mask.EditMask");
            this.textEditKeyWord.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.IgnoreMaskBlank")));
            this.textEditKeyWord.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditKeyWord.Properties.Mask.MaskType")));
            this.textEditKeyWord.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditKeyWord.Properties.Mask.PlaceHolder")));
            this.textEditKeyWord.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.SaveLiteral")));
            this.textEditKeyWord.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.ShowPlaceHolders")));
            this.textEditKeyWord.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEditKeyWord.Properties.NullValuePrompt = resources.GetString("textEditKeyWord.Properties.NullValuePrompt");
            this.textEditKeyWord.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEditKeyWord.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // labelKeyWord
            // 
            resources.ApplyResources(this.labelKeyWord, "labelKeyWord");
            this.labelKeyWord.Name = "labelKeyWord";
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel3.Controls.Add(this.btnCancel);
            this.panel3.Controls.Add(this.btnOK);
            this.panel3.Name = "panel3";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.supplierConsignmentGrid);
            this.panelControl1.Name = "panelControl1";
            // 
            // supplierConsignmentGrid
            // 
            resources.ApplyResources(this.supplierConsignmentGrid, "supplierConsignmentGrid");
            this.supplierConsignmentGrid.Name = "supplierConsignmentGrid";
            this.supplierConsignmentGrid.ShowTickColumn = true;
            // 
            // FormSupplierConsignmentSearch
            // 
            this.AcceptButton = this.sbtnSearch;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Name = "FormSupplierConsignmentSearch";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.FormConsignmentSearch_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCreditorName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditConsignNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRefDocNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
