namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
    partial class FormSupplierConsignmentCmd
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSupplierConsignmentCmd));
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.printButton = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.supplierConsignmentGrid = new CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment.SupplierConsignmentGrid();
            this.sbtnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.chkEdtShowAtStartup = new DevExpress.XtraEditors.CheckEdit();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.panelCmd = new DevExpress.XtraEditors.PanelControl();
            this.lblPrint = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblFind = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblNew = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblShowAll = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtShowAtStartup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCmd)).BeginInit();
            this.panelCmd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGrid
            // 
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.printButton);
            this.panelGrid.Controls.Add(this.previewButton);
            this.panelGrid.Controls.Add(this.supplierConsignmentGrid);
            this.panelGrid.Controls.Add(this.sbtnRefresh);
            this.panelGrid.Controls.Add(this.sbtnView);
            this.panelGrid.Controls.Add(this.sbtnDel);
            this.panelGrid.Controls.Add(this.sbtnEdit);
            this.panelGrid.Controls.Add(this.chkEdtShowAtStartup);
            this.panelGrid.Name = "panelGrid";
            // 
            // printButton
            // 
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.Name = "printButton";
            this.printButton.ReportType = "";
            // 
            // previewButton
            // 
            resources.ApplyResources(this.previewButton, "previewButton");
            this.previewButton.Name = "previewButton";
            this.previewButton.ReportType = "";
            // 
            // supplierConsignmentGrid
            // 
            resources.ApplyResources(this.supplierConsignmentGrid, "supplierConsignmentGrid");
            this.supplierConsignmentGrid.Name = "supplierConsignmentGrid";
            this.supplierConsignmentGrid.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
            // 
            // sbtnRefresh
            // 
            resources.ApplyResources(this.sbtnRefresh, "sbtnRefresh");
            this.sbtnRefresh.Name = "sbtnRefresh";
            // 
            // sbtnView
            // 
            resources.ApplyResources(this.sbtnView, "sbtnView");
            this.sbtnView.Name = "sbtnView";
            // 
            // sbtnDel
            // 
            resources.ApplyResources(this.sbtnDel, "sbtnDel");
            this.sbtnDel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDel.Appearance.ForeColor")));
            this.sbtnDel.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("sbtnDel.Appearance.GradientMode")));
            this.sbtnDel.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("sbtnDel.Appearance.Image")));
            this.sbtnDel.Appearance.Options.UseForeColor = true;
            this.sbtnDel.Name = "sbtnDel";
            // 
            // sbtnEdit
            // 
            resources.ApplyResources(this.sbtnEdit, "sbtnEdit");
            this.sbtnEdit.Name = "sbtnEdit";
            // 
            // chkEdtShowAtStartup
            // 
            resources.ApplyResources(this.chkEdtShowAtStartup, "chkEdtShowAtStartup");
            this.chkEdtShowAtStartup.Name = "chkEdtShowAtStartup";
            this.chkEdtShowAtStartup.Properties.AccessibleDescription = resources.GetString("chkEdtShowAtStartup.Properties.AccessibleDescription");
            this.chkEdtShowAtStartup.Properties.AccessibleName = resources.GetString("chkEdtShowAtStartup.Properties.AccessibleName");
            this.chkEdtShowAtStartup.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtShowAtStartup.Properties.Appearance.BackColor")));
            this.chkEdtShowAtStartup.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkEdtShowAtStartup.Properties.Appearance.GradientMode")));
            this.chkEdtShowAtStartup.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkEdtShowAtStartup.Properties.Appearance.Image")));
            this.chkEdtShowAtStartup.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtShowAtStartup.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtShowAtStartup.Properties.AutoHeight")));
            this.chkEdtShowAtStartup.Properties.Caption = resources.GetString("chkEdtShowAtStartup.Properties.Caption");
            this.chkEdtShowAtStartup.Properties.DisplayValueChecked = resources.GetString("chkEdtShowAtStartup.Properties.DisplayValueChecked");
            this.chkEdtShowAtStartup.Properties.DisplayValueGrayed = resources.GetString("chkEdtShowAtStartup.Properties.DisplayValueGrayed");
            this.chkEdtShowAtStartup.Properties.DisplayValueUnchecked = resources.GetString("chkEdtShowAtStartup.Properties.DisplayValueUnchecked");
            this.chkEdtShowAtStartup.CheckedChanged += new System.EventHandler(this.chkEdtShowAtStartup_CheckedChanged);
            // 
            // barDockControlTop
            // 
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlTop.Appearance.GradientMode")));
            this.barDockControlTop.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlTop.Appearance.Image")));
            this.barDockControlTop.CausesValidation = false;
            // 
            // barDockControlBottom
            // 
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlBottom.Appearance.GradientMode")));
            this.barDockControlBottom.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlBottom.Appearance.Image")));
            this.barDockControlBottom.CausesValidation = false;
            // 
            // barDockControlLeft
            // 
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlLeft.Appearance.GradientMode")));
            this.barDockControlLeft.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlLeft.Appearance.Image")));
            this.barDockControlLeft.CausesValidation = false;
            // 
            // barDockControlRight
            // 
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlRight.Appearance.GradientMode")));
            this.barDockControlRight.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlRight.Appearance.Image")));
            this.barDockControlRight.CausesValidation = false;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 0;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // panelCmd
            // 
            resources.ApplyResources(this.panelCmd, "panelCmd");
            this.panelCmd.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelCmd.Appearance.BackColor")));
            this.panelCmd.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("panelCmd.Appearance.ForeColor")));
            this.panelCmd.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("panelCmd.Appearance.GradientMode")));
            this.panelCmd.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("panelCmd.Appearance.Image")));
            this.panelCmd.Appearance.Options.UseBackColor = true;
            this.panelCmd.Appearance.Options.UseForeColor = true;
            this.panelCmd.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCmd.Controls.Add(this.lblPrint);
            this.panelCmd.Controls.Add(this.lblFind);
            this.panelCmd.Controls.Add(this.lblNew);
            this.panelCmd.Controls.Add(this.lblShowAll);
            this.panelCmd.Controls.Add(this.label1);
            this.panelCmd.Name = "panelCmd";
            // 
            // lblPrint
            // 
            resources.ApplyResources(this.lblPrint, "lblPrint");
            this.lblPrint.Name = "lblPrint";
            this.lblPrint.Properties.AccessibleDescription = resources.GetString("lblPrint.Properties.AccessibleDescription");
            this.lblPrint.Properties.AccessibleName = resources.GetString("lblPrint.Properties.AccessibleName");
            this.lblPrint.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblPrint.Properties.Appearance.BackColor")));
            this.lblPrint.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lblPrint.Properties.Appearance.GradientMode")));
            this.lblPrint.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblPrint.Properties.Appearance.Image")));
            this.lblPrint.Properties.Appearance.Options.UseBackColor = true;
            this.lblPrint.Properties.AutoHeight = ((bool)(resources.GetObject("lblPrint.Properties.AutoHeight")));
            this.lblPrint.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblPrint.Properties.Caption = resources.GetString("lblPrint.Properties.Caption");
            this.lblPrint.Properties.LinkColor = System.Drawing.Color.Black;
            this.lblPrint.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("lblPrint.Properties.Mask.AutoComplete")));
            this.lblPrint.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("lblPrint.Properties.Mask.BeepOnError")));
            this.lblPrint.Properties.Mask.EditMask = resources.GetString("lblPrint.Properties.Mask.EditMask");
            this.lblPrint.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("lblPrint.Properties.Mask.IgnoreMaskBlank")));
            this.lblPrint.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("lblPrint.Properties.Mask.MaskType")));
            this.lblPrint.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("lblPrint.Properties.Mask.PlaceHolder")));
            this.lblPrint.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("lblPrint.Properties.Mask.SaveLiteral")));
            this.lblPrint.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("lblPrint.Properties.Mask.ShowPlaceHolders")));
            this.lblPrint.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("lblPrint.Properties.Mask.UseMaskAsDisplayFormat")));
            this.lblPrint.Properties.NullValuePrompt = resources.GetString("lblPrint.Properties.NullValuePrompt");
            this.lblPrint.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lblPrint.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblFind
            // 
            resources.ApplyResources(this.lblFind, "lblFind");
            this.lblFind.Name = "lblFind";
            this.lblFind.Properties.AccessibleDescription = resources.GetString("lblFind.Properties.AccessibleDescription");
            this.lblFind.Properties.AccessibleName = resources.GetString("lblFind.Properties.AccessibleName");
            this.lblFind.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblFind.Properties.Appearance.BackColor")));
            this.lblFind.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lblFind.Properties.Appearance.GradientMode")));
            this.lblFind.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblFind.Properties.Appearance.Image")));
            this.lblFind.Properties.Appearance.Options.UseBackColor = true;
            this.lblFind.Properties.AutoHeight = ((bool)(resources.GetObject("lblFind.Properties.AutoHeight")));
            this.lblFind.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblFind.Properties.Caption = resources.GetString("lblFind.Properties.Caption");
            this.lblFind.Properties.LinkColor = System.Drawing.Color.Black;
            this.lblFind.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("lblFind.Properties.Mask.AutoComplete")));
            this.lblFind.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("lblFind.Properties.Mask.BeepOnError")));
            this.lblFind.Properties.Mask.EditMask = resources.GetString("lblFind.Properties.Mask.EditMask");
            this.lblFind.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("lblFind.Properties.Mask.IgnoreMaskBlank")));
            this.lblFind.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("lblFind.Properties.Mask.MaskType")));
            this.lblFind.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("lblFind.Properties.Mask.PlaceHolder")));
            this.lblFind.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("lblFind.Properties.Mask.SaveLiteral")));
            this.lblFind.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("lblFind.Properties.Mask.ShowPlaceHolders")));
            this.lblFind.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("lblFind.Properties.Mask.UseMaskAsDisplayFormat")));
            this.lblFind.Properties.NullValuePrompt = resources.GetString("lblFind.Properties.NullValuePrompt");
            this.lblFind.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lblFind.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblNew
            // 
            resources.ApplyResources(this.lblNew, "lblNew");
            this.lblNew.Name = "lblNew";
            this.lblNew.Properties.AccessibleDescription = resources.GetString("lblNew.Properties.AccessibleDescription");
            this.lblNew.Properties.AccessibleName = resources.GetString("lblNew.Properties.AccessibleName");
            this.lblNew.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblNew.Properties.Appearance.BackColor")));
            this.lblNew.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lblNew.Properties.Appearance.GradientMode")));
            this.lblNew.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblNew.Properties.Appearance.Image")));
            this.lblNew.Properties.Appearance.Options.UseBackColor = true;
            this.lblNew.Properties.AutoHeight = ((bool)(resources.GetObject("lblNew.Properties.AutoHeight")));
            this.lblNew.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblNew.Properties.Caption = resources.GetString("lblNew.Properties.Caption");
            this.lblNew.Properties.LinkColor = System.Drawing.Color.DarkGoldenrod;
            this.lblNew.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("lblNew.Properties.Mask.AutoComplete")));
            this.lblNew.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("lblNew.Properties.Mask.BeepOnError")));
            this.lblNew.Properties.Mask.EditMask = resources.GetString("lblNew.Properties.Mask.EditMask");
            this.lblNew.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("lblNew.Properties.Mask.IgnoreMaskBlank")));
            this.lblNew.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("lblNew.Properties.Mask.MaskType")));
            this.lblNew.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("lblNew.Properties.Mask.PlaceHolder")));
            this.lblNew.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("lblNew.Properties.Mask.SaveLiteral")));
            this.lblNew.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("lblNew.Properties.Mask.ShowPlaceHolders")));
            this.lblNew.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("lblNew.Properties.Mask.UseMaskAsDisplayFormat")));
            this.lblNew.Properties.NullValuePrompt = resources.GetString("lblNew.Properties.NullValuePrompt");
            this.lblNew.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lblNew.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblShowAll
            // 
            resources.ApplyResources(this.lblShowAll, "lblShowAll");
            this.lblShowAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblShowAll.ForeColor = System.Drawing.Color.Black;
            this.lblShowAll.Name = "lblShowAll";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(115)))), ((int)(((byte)(250)))));
            this.label1.Name = "label1";
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.panelGrid);
            this.panelControl1.Name = "panelControl1";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Consignment2.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormSupplierConsignmentCmd
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelCmd);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormSupplierConsignmentCmd";
            this.ShowInTaskbar = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormSupplierConsignmentCmd_FormClosed);
            this.Load += new System.EventHandler(this.FormItemCmd_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtShowAtStartup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCmd)).EndInit();
            this.panelCmd.ResumeLayout(false);
            this.panelCmd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton;
        private CYDETOR.TelroNex.Controls.PrintButton printButton;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraEditors.CheckEdit chkEdtShowAtStartup;
        private DevExpress.XtraEditors.HyperLinkEdit lblFind;
        private DevExpress.XtraEditors.HyperLinkEdit lblNew;
        private DevExpress.XtraEditors.HyperLinkEdit lblPrint;
        private DevExpress.XtraEditors.PanelControl panelCmd;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelGrid;
        private DevExpress.XtraEditors.SimpleButton sbtnDel;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnRefresh;
        private DevExpress.XtraEditors.SimpleButton sbtnView;
        private SupplierConsignmentGrid supplierConsignmentGrid;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblShowAll;
    }
}
