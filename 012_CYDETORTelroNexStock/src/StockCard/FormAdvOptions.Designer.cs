namespace CYDETOR.TelroNex.Stock.StockCard
{
    partial class FormAdvOptions
    {
        System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAdvOptions));
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.ucItemTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemTypeSelector();
            this.ucItemGroupSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemGroupSelector();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pnFilterLocation = new DevExpress.XtraEditors.PanelControl();
            this.ucLocationSelector1 = new CYDETOR.TelroNex.FilterUI.UCLocationSelector();
            this.label4 = new System.Windows.Forms.Label();
            this.pnBatch = new DevExpress.XtraEditors.PanelControl();
            this.label8 = new System.Windows.Forms.Label();
            this.cbBatchNo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.pnFilterItemActive = new DevExpress.XtraEditors.PanelControl();
            this.chkedtInactiveItem = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtActiveItem = new DevExpress.XtraEditors.CheckEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.pnBottom = new DevExpress.XtraEditors.PanelControl();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.gbReportOptions = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.cbGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.gbOtherOptions = new DevExpress.XtraEditors.GroupControl();
            this.pnOptionTop = new DevExpress.XtraEditors.PanelControl();
            this.chkIncludeNoTransactionItem = new DevExpress.XtraEditors.CheckEdit();
            this.chkIncludeZeroBalance = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtMergeSameCost = new DevExpress.XtraEditors.CheckEdit();
            this.pnOptionBottom = new DevExpress.XtraEditors.PanelControl();
            this.label7 = new System.Windows.Forms.Label();
            this.cbUOMOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterLocation)).BeginInit();
            this.pnFilterLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnBatch)).BeginInit();
            this.pnBatch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbBatchNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterItemActive)).BeginInit();
            this.pnFilterItemActive.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtInactiveItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtActiveItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).BeginInit();
            this.pnBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOptions)).BeginInit();
            this.gbReportOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOtherOptions)).BeginInit();
            this.gbOtherOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnOptionTop)).BeginInit();
            this.pnOptionTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeNoTransactionItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeZeroBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMergeSameCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnOptionBottom)).BeginInit();
            this.pnOptionBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbUOMOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbFilter
            // 
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Controls.Add(this.panelControl2);
            this.gbFilter.Controls.Add(this.pnFilterLocation);
            this.gbFilter.Controls.Add(this.pnBatch);
            this.gbFilter.Controls.Add(this.pnFilterItemActive);
            this.gbFilter.Name = "gbFilter";
            // 
            // panelControl2
            // 
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.ucItemTypeSelector1);
            this.panelControl2.Controls.Add(this.ucItemGroupSelector1);
            this.panelControl2.Controls.Add(this.label3);
            this.panelControl2.Controls.Add(this.label2);
            this.panelControl2.Name = "panelControl2";
            // 
            // ucItemTypeSelector1
            // 
            resources.ApplyResources(this.ucItemTypeSelector1, "ucItemTypeSelector1");
            this.ucItemTypeSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemTypeSelector1.Appearance.BackColor")));
            this.ucItemTypeSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucItemTypeSelector1.Appearance.GradientMode")));
            this.ucItemTypeSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucItemTypeSelector1.Appearance.Image")));
            this.ucItemTypeSelector1.Appearance.Options.UseBackColor = true;
            this.ucItemTypeSelector1.Name = "ucItemTypeSelector1";
            // 
            // ucItemGroupSelector1
            // 
            resources.ApplyResources(this.ucItemGroupSelector1, "ucItemGroupSelector1");
            this.ucItemGroupSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemGroupSelector1.Appearance.BackColor")));
            this.ucItemGroupSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucItemGroupSelector1.Appearance.GradientMode")));
            this.ucItemGroupSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucItemGroupSelector1.Appearance.Image")));
            this.ucItemGroupSelector1.Appearance.Options.UseBackColor = true;
            this.ucItemGroupSelector1.Name = "ucItemGroupSelector1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // pnFilterLocation
            // 
            resources.ApplyResources(this.pnFilterLocation, "pnFilterLocation");
            this.pnFilterLocation.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnFilterLocation.Controls.Add(this.ucLocationSelector1);
            this.pnFilterLocation.Controls.Add(this.label4);
            this.pnFilterLocation.Name = "pnFilterLocation";
            // 
            // ucLocationSelector1
            // 
            resources.ApplyResources(this.ucLocationSelector1, "ucLocationSelector1");
            this.ucLocationSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucLocationSelector1.Appearance.BackColor")));
            this.ucLocationSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucLocationSelector1.Appearance.GradientMode")));
            this.ucLocationSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucLocationSelector1.Appearance.Image")));
            this.ucLocationSelector1.Appearance.Options.UseBackColor = true;
            this.ucLocationSelector1.LocationType = CYDETOR.TelroNex.FilterUI.UCLocationType.Normal;
            this.ucLocationSelector1.Name = "ucLocationSelector1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // pnBatch
            // 
            resources.ApplyResources(this.pnBatch, "pnBatch");
            this.pnBatch.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBatch.Controls.Add(this.label8);
            this.pnBatch.Controls.Add(this.cbBatchNo);
            this.pnBatch.Name = "pnBatch";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // cbBatchNo
            // 
            resources.ApplyResources(this.cbBatchNo, "cbBatchNo");
            this.cbBatchNo.Name = "cbBatchNo";
            this.cbBatchNo.Properties.AccessibleDescription = resources.GetString("cbBatchNo.Properties.AccessibleDescription");
            this.cbBatchNo.Properties.AccessibleName = resources.GetString("cbBatchNo.Properties.AccessibleName");
            this.cbBatchNo.Properties.AutoHeight = ((bool)(resources.GetObject("cbBatchNo.Properties.AutoHeight")));
            this.cbBatchNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbBatchNo.Properties.Buttons"))))});
            this.cbBatchNo.Properties.NullValuePrompt = resources.GetString("cbBatchNo.Properties.NullValuePrompt");
            this.cbBatchNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbBatchNo.Properties.NullValuePromptShowForEmptyValue")));
            this.cbBatchNo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // pnFilterItemActive
            // 
            resources.ApplyResources(this.pnFilterItemActive, "pnFilterItemActive");
            this.pnFilterItemActive.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnFilterItemActive.Controls.Add(this.chkedtInactiveItem);
            this.pnFilterItemActive.Controls.Add(this.chkedtActiveItem);
            this.pnFilterItemActive.Controls.Add(this.label5);
            this.pnFilterItemActive.Name = "pnFilterItemActive";
            // 
            // chkedtInactiveItem
            // 
            resources.ApplyResources(this.chkedtInactiveItem, "chkedtInactiveItem");
            this.chkedtInactiveItem.Name = "chkedtInactiveItem";
            this.chkedtInactiveItem.Properties.AccessibleDescription = resources.GetString("chkedtInactiveItem.Properties.AccessibleDescription");
            this.chkedtInactiveItem.Properties.AccessibleName = resources.GetString("chkedtInactiveItem.Properties.AccessibleName");
            this.chkedtInactiveItem.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtInactiveItem.Properties.AutoHeight")));
            this.chkedtInactiveItem.Properties.Caption = resources.GetString("chkedtInactiveItem.Properties.Caption");
            this.chkedtInactiveItem.Properties.DisplayValueChecked = resources.GetString("chkedtInactiveItem.Properties.DisplayValueChecked");
            this.chkedtInactiveItem.Properties.DisplayValueGrayed = resources.GetString("chkedtInactiveItem.Properties.DisplayValueGrayed");
            this.chkedtInactiveItem.Properties.DisplayValueUnchecked = resources.GetString("chkedtInactiveItem.Properties.DisplayValueUnchecked");
            // 
            // chkedtActiveItem
            // 
            resources.ApplyResources(this.chkedtActiveItem, "chkedtActiveItem");
            this.chkedtActiveItem.Name = "chkedtActiveItem";
            this.chkedtActiveItem.Properties.AccessibleDescription = resources.GetString("chkedtActiveItem.Properties.AccessibleDescription");
            this.chkedtActiveItem.Properties.AccessibleName = resources.GetString("chkedtActiveItem.Properties.AccessibleName");
            this.chkedtActiveItem.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtActiveItem.Properties.AutoHeight")));
            this.chkedtActiveItem.Properties.Caption = resources.GetString("chkedtActiveItem.Properties.Caption");
            this.chkedtActiveItem.Properties.DisplayValueChecked = resources.GetString("chkedtActiveItem.Properties.DisplayValueChecked");
            this.chkedtActiveItem.Properties.DisplayValueGrayed = resources.GetString("chkedtActiveItem.Properties.DisplayValueGrayed");
            this.chkedtActiveItem.Properties.DisplayValueUnchecked = resources.GetString("chkedtActiveItem.Properties.DisplayValueUnchecked");
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // pnBottom
            // 
            resources.ApplyResources(this.pnBottom, "pnBottom");
            this.pnBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBottom.Controls.Add(this.sbtnOK);
            this.pnBottom.Controls.Add(this.sbtnClose);
            this.pnBottom.Name = "pnBottom";
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // gbReportOptions
            // 
            resources.ApplyResources(this.gbReportOptions, "gbReportOptions");
            this.gbReportOptions.Controls.Add(this.chkedtShowCriteria);
            this.gbReportOptions.Controls.Add(this.cbGroupBy);
            this.gbReportOptions.Controls.Add(this.label9);
            this.gbReportOptions.Name = "gbReportOptions";
            // 
            // chkedtShowCriteria
            // 
            resources.ApplyResources(this.chkedtShowCriteria, "chkedtShowCriteria");
            this.chkedtShowCriteria.Name = "chkedtShowCriteria";
            this.chkedtShowCriteria.Properties.AccessibleDescription = resources.GetString("chkedtShowCriteria.Properties.AccessibleDescription");
            this.chkedtShowCriteria.Properties.AccessibleName = resources.GetString("chkedtShowCriteria.Properties.AccessibleName");
            this.chkedtShowCriteria.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowCriteria.Properties.AutoHeight")));
            this.chkedtShowCriteria.Properties.Caption = resources.GetString("chkedtShowCriteria.Properties.Caption");
            this.chkedtShowCriteria.Properties.DisplayValueChecked = resources.GetString("chkedtShowCriteria.Properties.DisplayValueChecked");
            this.chkedtShowCriteria.Properties.DisplayValueGrayed = resources.GetString("chkedtShowCriteria.Properties.DisplayValueGrayed");
            this.chkedtShowCriteria.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowCriteria.Properties.DisplayValueUnchecked");
            // 
            // cbGroupBy
            // 
            resources.ApplyResources(this.cbGroupBy, "cbGroupBy");
            this.cbGroupBy.Name = "cbGroupBy";
            this.cbGroupBy.Properties.AccessibleDescription = resources.GetString("cbGroupBy.Properties.AccessibleDescription");
            this.cbGroupBy.Properties.AccessibleName = resources.GetString("cbGroupBy.Properties.AccessibleName");
            this.cbGroupBy.Properties.AutoHeight = ((bool)(resources.GetObject("cbGroupBy.Properties.AutoHeight")));
            this.cbGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbGroupBy.Properties.Buttons"))))});
            this.cbGroupBy.Properties.NullValuePrompt = resources.GetString("cbGroupBy.Properties.NullValuePrompt");
            this.cbGroupBy.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbGroupBy.Properties.NullValuePromptShowForEmptyValue")));
            this.cbGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // gbOtherOptions
            // 
            resources.ApplyResources(this.gbOtherOptions, "gbOtherOptions");
            this.gbOtherOptions.Controls.Add(this.pnOptionTop);
            this.gbOtherOptions.Controls.Add(this.pnOptionBottom);
            this.gbOtherOptions.Name = "gbOtherOptions";
            // 
            // pnOptionTop
            // 
            resources.ApplyResources(this.pnOptionTop, "pnOptionTop");
            this.pnOptionTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnOptionTop.Controls.Add(this.chkIncludeNoTransactionItem);
            this.pnOptionTop.Controls.Add(this.chkIncludeZeroBalance);
            this.pnOptionTop.Controls.Add(this.chkedtMergeSameCost);
            this.pnOptionTop.Name = "pnOptionTop";
            // 
            // chkIncludeNoTransactionItem
            // 
            resources.ApplyResources(this.chkIncludeNoTransactionItem, "chkIncludeNoTransactionItem");
            this.chkIncludeNoTransactionItem.Name = "chkIncludeNoTransactionItem";
            this.chkIncludeNoTransactionItem.Properties.AccessibleDescription = resources.GetString("chkIncludeNoTransactionItem.Properties.AccessibleDescription");
            this.chkIncludeNoTransactionItem.Properties.AccessibleName = resources.GetString("chkIncludeNoTransactionItem.Properties.AccessibleName");
            this.chkIncludeNoTransactionItem.Properties.AutoHeight = ((bool)(resources.GetObject("chkIncludeNoTransactionItem.Properties.AutoHeight")));
            this.chkIncludeNoTransactionItem.Properties.Caption = resources.GetString("chkIncludeNoTransactionItem.Properties.Caption");
            this.chkIncludeNoTransactionItem.Properties.DisplayValueChecked = resources.GetString("chkIncludeNoTransactionItem.Properties.DisplayValueChecked");
            this.chkIncludeNoTransactionItem.Properties.DisplayValueGrayed = resources.GetString("chkIncludeNoTransactionItem.Properties.DisplayValueGrayed");
            this.chkIncludeNoTransactionItem.Properties.DisplayValueUnchecked = resources.GetString("chkIncludeNoTransactionItem.Properties.DisplayValueUnchecked");
            this.chkIncludeNoTransactionItem.CheckedChanged += new System.EventHandler(this.chkIncludeNoTransactionItem_CheckedChanged);
            // 
            // chkIncludeZeroBalance
            // 
            resources.ApplyResources(this.chkIncludeZeroBalance, "chkIncludeZeroBalance");
            this.chkIncludeZeroBalance.Name = "chkIncludeZeroBalance";
            this.chkIncludeZeroBalance.Properties.AccessibleDescription = resources.GetString("chkIncludeZeroBalance.Properties.AccessibleDescription");
            this.chkIncludeZeroBalance.Properties.AccessibleName = resources.GetString("chkIncludeZeroBalance.Properties.AccessibleName");
            this.chkIncludeZeroBalance.Properties.AutoHeight = ((bool)(resources.GetObject("chkIncludeZeroBalance.Properties.AutoHeight")));
            this.chkIncludeZeroBalance.Properties.Caption = resources.GetString("chkIncludeZeroBalance.Properties.Caption");
            this.chkIncludeZeroBalance.Properties.DisplayValueChecked = resources.GetString("chkIncludeZeroBalance.Properties.DisplayValueChecked");
            this.chkIncludeZeroBalance.Properties.DisplayValueGrayed = resources.GetString("chkIncludeZeroBalance.Properties.DisplayValueGrayed");
            this.chkIncludeZeroBalance.Properties.DisplayValueUnchecked = resources.GetString("chkIncludeZeroBalance.Properties.DisplayValueUnchecked");
            this.chkIncludeZeroBalance.CheckedChanged += new System.EventHandler(this.chkIncludeZeroBalance_CheckedChanged);
            // 
            // chkedtMergeSameCost
            // 
            resources.ApplyResources(this.chkedtMergeSameCost, "chkedtMergeSameCost");
            this.chkedtMergeSameCost.Name = "chkedtMergeSameCost";
            this.chkedtMergeSameCost.Properties.AccessibleDescription = resources.GetString("chkedtMergeSameCost.Properties.AccessibleDescription");
            this.chkedtMergeSameCost.Properties.AccessibleName = resources.GetString("chkedtMergeSameCost.Properties.AccessibleName");
            this.chkedtMergeSameCost.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtMergeSameCost.Properties.AutoHeight")));
            this.chkedtMergeSameCost.Properties.Caption = resources.GetString("chkedtMergeSameCost.Properties.Caption");
            this.chkedtMergeSameCost.Properties.DisplayValueChecked = resources.GetString("chkedtMergeSameCost.Properties.DisplayValueChecked");
            this.chkedtMergeSameCost.Properties.DisplayValueGrayed = resources.GetString("chkedtMergeSameCost.Properties.DisplayValueGrayed");
            this.chkedtMergeSameCost.Properties.DisplayValueUnchecked = resources.GetString("chkedtMergeSameCost.Properties.DisplayValueUnchecked");
            // 
            // pnOptionBottom
            // 
            resources.ApplyResources(this.pnOptionBottom, "pnOptionBottom");
            this.pnOptionBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnOptionBottom.Controls.Add(this.label7);
            this.pnOptionBottom.Controls.Add(this.cbUOMOption);
            this.pnOptionBottom.Name = "pnOptionBottom";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // cbUOMOption
            // 
            resources.ApplyResources(this.cbUOMOption, "cbUOMOption");
            this.cbUOMOption.Name = "cbUOMOption";
            this.cbUOMOption.Properties.AccessibleDescription = resources.GetString("cbUOMOption.Properties.AccessibleDescription");
            this.cbUOMOption.Properties.AccessibleName = resources.GetString("cbUOMOption.Properties.AccessibleName");
            this.cbUOMOption.Properties.AutoHeight = ((bool)(resources.GetObject("cbUOMOption.Properties.AutoHeight")));
            this.cbUOMOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbUOMOption.Properties.Buttons"))))});
            this.cbUOMOption.Properties.NullText = resources.GetString("cbUOMOption.Properties.NullText");
            this.cbUOMOption.Properties.NullValuePrompt = resources.GetString("cbUOMOption.Properties.NullValuePrompt");
            this.cbUOMOption.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbUOMOption.Properties.NullValuePromptShowForEmptyValue")));
            this.cbUOMOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.gbReportOptions);
            this.panelControl1.Controls.Add(this.gbFilter);
            this.panelControl1.Controls.Add(this.gbOtherOptions);
            this.panelControl1.Name = "panelControl1";
            // 
            // FormAdvOptions
            // 
            this.AcceptButton = this.sbtnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.pnBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormAdvOptions";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormAdvOptions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterLocation)).EndInit();
            this.pnFilterLocation.ResumeLayout(false);
            this.pnFilterLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnBatch)).EndInit();
            this.pnBatch.ResumeLayout(false);
            this.pnBatch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbBatchNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterItemActive)).EndInit();
            this.pnFilterItemActive.ResumeLayout(false);
            this.pnFilterItemActive.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtInactiveItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtActiveItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).EndInit();
            this.pnBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOptions)).EndInit();
            this.gbReportOptions.ResumeLayout(false);
            this.gbReportOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOtherOptions)).EndInit();
            this.gbOtherOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnOptionTop)).EndInit();
            this.pnOptionTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeNoTransactionItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeZeroBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMergeSameCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnOptionBottom)).EndInit();
            this.pnOptionBottom.ResumeLayout(false);
            this.pnOptionBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbUOMOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl gbFilter;
        private DevExpress.XtraEditors.PanelControl pnFilterLocation;
        private CYDETOR.TelroNex.FilterUI.UCLocationSelector ucLocationSelector1;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.PanelControl pnFilterItemActive;
        private DevExpress.XtraEditors.CheckEdit chkedtInactiveItem;
        private DevExpress.XtraEditors.CheckEdit chkedtActiveItem;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.PanelControl pnBottom;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.PanelControl pnBatch;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.ComboBoxEdit cbBatchNo;
        private DevExpress.XtraEditors.GroupControl gbReportOptions;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
        private DevExpress.XtraEditors.ComboBoxEdit cbGroupBy;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraEditors.GroupControl gbOtherOptions;
        private DevExpress.XtraEditors.PanelControl pnOptionTop;
        private DevExpress.XtraEditors.CheckEdit chkedtMergeSameCost;
        private DevExpress.XtraEditors.PanelControl pnOptionBottom;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.ComboBoxEdit cbUOMOption;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private CYDETOR.TelroNex.FilterUI.UCItemTypeSelector ucItemTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCItemGroupSelector ucItemGroupSelector1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.CheckEdit chkIncludeNoTransactionItem;
        private DevExpress.XtraEditors.CheckEdit chkIncludeZeroBalance;
    }
}
