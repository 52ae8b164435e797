namespace CYDETOR.TelroNex.Invoicing
{
    partial class FormDocumentReportControlSetting
    {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDocumentReportControlSetting));
            this.txtedtSubTotal = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.txtedtPackageDetailFormat = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.cbStylePackageDetail = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtedtUnitPriceDetail = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtedtDetailFormat = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.chkedtMergeAdjacentLines = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtMergeUDF = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtMergeDeptNo = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtMergeProjNo = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtMergeBatchNo = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtMergeLocation = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtMergeDescription = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtAutoMergeDetail = new DevExpress.XtraEditors.CheckEdit();
            this.cbStyleDetail = new DevExpress.XtraEditors.ComboBoxEdit();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.chkedtMergeNonAdjacentLines = new DevExpress.XtraEditors.CheckEdit();
            this.txtedtUnitPricePackageDetail = new DevExpress.XtraEditors.TextEdit();
            this.lblSamplePackageDetail = new DevExpress.XtraEditors.LabelControl();
            this.lblSampleDetail = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.chkedtShowNumEachLinesPackageDetail = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowNumEachLinesDetail = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtSubTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtPackageDetailFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStylePackageDetail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtUnitPriceDetail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDetailFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMergeAdjacentLines.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMergeUDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMergeDeptNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMergeProjNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMergeBatchNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMergeLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMergeDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAutoMergeDetail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStyleDetail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMergeNonAdjacentLines.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtUnitPricePackageDetail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowNumEachLinesPackageDetail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowNumEachLinesDetail.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtedtSubTotal
            // 
            resources.ApplyResources(this.txtedtSubTotal, "txtedtSubTotal");
            this.txtedtSubTotal.Name = "txtedtSubTotal";
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // txtedtPackageDetailFormat
            // 
            resources.ApplyResources(this.txtedtPackageDetailFormat, "txtedtPackageDetailFormat");
            this.txtedtPackageDetailFormat.Name = "txtedtPackageDetailFormat";
            this.txtedtPackageDetailFormat.EditValueChanged += new System.EventHandler(this.txtedtPackageDetailFormat_EditValueChanged);
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // cbStylePackageDetail
            // 
            resources.ApplyResources(this.cbStylePackageDetail, "cbStylePackageDetail");
            this.cbStylePackageDetail.Name = "cbStylePackageDetail";
            this.cbStylePackageDetail.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbStylePackageDetail.Properties.Buttons"))))});
            this.cbStylePackageDetail.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbStylePackageDetail.SelectedIndexChanged += new System.EventHandler(this.cbStylePackageDetail_SelectedIndexChanged);
            // 
            // txtedtUnitPriceDetail
            // 
            resources.ApplyResources(this.txtedtUnitPriceDetail, "txtedtUnitPriceDetail");
            this.txtedtUnitPriceDetail.Name = "txtedtUnitPriceDetail";
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // txtedtDetailFormat
            // 
            resources.ApplyResources(this.txtedtDetailFormat, "txtedtDetailFormat");
            this.txtedtDetailFormat.Name = "txtedtDetailFormat";
            this.txtedtDetailFormat.EditValueChanged += new System.EventHandler(this.txtedtDetailFormat_EditValueChanged);
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // chkedtMergeAdjacentLines
            // 
            resources.ApplyResources(this.chkedtMergeAdjacentLines, "chkedtMergeAdjacentLines");
            this.chkedtMergeAdjacentLines.Name = "chkedtMergeAdjacentLines";
            this.chkedtMergeAdjacentLines.Properties.Caption = resources.GetString("chkedtMergeAdjacentLines.Properties.Caption");
            this.chkedtMergeAdjacentLines.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkedtMergeAdjacentLines.CheckedChanged += new System.EventHandler(this.chkedtMergeAdjacentLines_CheckedChanged);
            // 
            // chkedtMergeUDF
            // 
            resources.ApplyResources(this.chkedtMergeUDF, "chkedtMergeUDF");
            this.chkedtMergeUDF.Name = "chkedtMergeUDF";
            this.chkedtMergeUDF.Properties.Caption = resources.GetString("chkedtMergeUDF.Properties.Caption");
            // 
            // chkedtMergeDeptNo
            // 
            resources.ApplyResources(this.chkedtMergeDeptNo, "chkedtMergeDeptNo");
            this.chkedtMergeDeptNo.Name = "chkedtMergeDeptNo";
            this.chkedtMergeDeptNo.Properties.Caption = resources.GetString("chkedtMergeDeptNo.Properties.Caption");
            // 
            // chkedtMergeProjNo
            // 
            resources.ApplyResources(this.chkedtMergeProjNo, "chkedtMergeProjNo");
            this.chkedtMergeProjNo.Name = "chkedtMergeProjNo";
            this.chkedtMergeProjNo.Properties.Caption = resources.GetString("chkedtMergeProjNo.Properties.Caption");
            // 
            // chkedtMergeBatchNo
            // 
            resources.ApplyResources(this.chkedtMergeBatchNo, "chkedtMergeBatchNo");
            this.chkedtMergeBatchNo.Name = "chkedtMergeBatchNo";
            this.chkedtMergeBatchNo.Properties.Caption = resources.GetString("chkedtMergeBatchNo.Properties.Caption");
            // 
            // chkedtMergeLocation
            // 
            resources.ApplyResources(this.chkedtMergeLocation, "chkedtMergeLocation");
            this.chkedtMergeLocation.Name = "chkedtMergeLocation";
            this.chkedtMergeLocation.Properties.Caption = resources.GetString("chkedtMergeLocation.Properties.Caption");
            // 
            // chkedtMergeDescription
            // 
            resources.ApplyResources(this.chkedtMergeDescription, "chkedtMergeDescription");
            this.chkedtMergeDescription.Name = "chkedtMergeDescription";
            this.chkedtMergeDescription.Properties.Caption = resources.GetString("chkedtMergeDescription.Properties.Caption");
            // 
            // chkedtAutoMergeDetail
            // 
            resources.ApplyResources(this.chkedtAutoMergeDetail, "chkedtAutoMergeDetail");
            this.chkedtAutoMergeDetail.Name = "chkedtAutoMergeDetail";
            this.chkedtAutoMergeDetail.Properties.Caption = resources.GetString("chkedtAutoMergeDetail.Properties.Caption");
            // 
            // cbStyleDetail
            // 
            resources.ApplyResources(this.cbStyleDetail, "cbStyleDetail");
            this.cbStyleDetail.Name = "cbStyleDetail";
            this.cbStyleDetail.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbStyleDetail.Properties.Buttons"))))});
            this.cbStyleDetail.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbStyleDetail.SelectedIndexChanged += new System.EventHandler(this.cbStyleDetail_SelectedIndexChanged);
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.sbtnOK);
            this.panelControl2.Controls.Add(this.sbtnCancel);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.labelControl11);
            this.panelControl1.Controls.Add(this.labelControl10);
            this.panelControl1.Controls.Add(this.labelControl9);
            this.panelControl1.Controls.Add(this.labelControl7);
            this.panelControl1.Controls.Add(this.labelControl4);
            this.panelControl1.Controls.Add(this.panelControl3);
            this.panelControl1.Controls.Add(this.chkedtMergeNonAdjacentLines);
            this.panelControl1.Controls.Add(this.txtedtUnitPricePackageDetail);
            this.panelControl1.Controls.Add(this.chkedtMergeAdjacentLines);
            this.panelControl1.Controls.Add(this.lblSamplePackageDetail);
            this.panelControl1.Controls.Add(this.lblSampleDetail);
            this.panelControl1.Controls.Add(this.labelControl8);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.chkedtShowNumEachLinesPackageDetail);
            this.panelControl1.Controls.Add(this.chkedtShowNumEachLinesDetail);
            this.panelControl1.Controls.Add(this.txtedtSubTotal);
            this.panelControl1.Controls.Add(this.labelControl5);
            this.panelControl1.Controls.Add(this.txtedtPackageDetailFormat);
            this.panelControl1.Controls.Add(this.labelControl6);
            this.panelControl1.Controls.Add(this.cbStylePackageDetail);
            this.panelControl1.Controls.Add(this.txtedtUnitPriceDetail);
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Controls.Add(this.txtedtDetailFormat);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.chkedtAutoMergeDetail);
            this.panelControl1.Controls.Add(this.cbStyleDetail);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // labelControl11
            // 
            resources.ApplyResources(this.labelControl11, "labelControl11");
            this.labelControl11.Name = "labelControl11";
            // 
            // labelControl10
            // 
            resources.ApplyResources(this.labelControl10, "labelControl10");
            this.labelControl10.Name = "labelControl10";
            // 
            // labelControl9
            // 
            resources.ApplyResources(this.labelControl9, "labelControl9");
            this.labelControl9.Name = "labelControl9";
            // 
            // labelControl7
            // 
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.labelControl7.Name = "labelControl7";
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.chkedtMergeBatchNo);
            this.panelControl3.Controls.Add(this.chkedtMergeUDF);
            this.panelControl3.Controls.Add(this.chkedtMergeDescription);
            this.panelControl3.Controls.Add(this.chkedtMergeDeptNo);
            this.panelControl3.Controls.Add(this.chkedtMergeProjNo);
            this.panelControl3.Controls.Add(this.chkedtMergeLocation);
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Name = "panelControl3";
            // 
            // chkedtMergeNonAdjacentLines
            // 
            resources.ApplyResources(this.chkedtMergeNonAdjacentLines, "chkedtMergeNonAdjacentLines");
            this.chkedtMergeNonAdjacentLines.Name = "chkedtMergeNonAdjacentLines";
            this.chkedtMergeNonAdjacentLines.Properties.Caption = resources.GetString("chkedtMergeNonAdjacentLines.Properties.Caption");
            this.chkedtMergeNonAdjacentLines.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkedtMergeNonAdjacentLines.CheckedChanged += new System.EventHandler(this.chkedtMergeNonAdjacentLines_CheckedChanged);
            // 
            // txtedtUnitPricePackageDetail
            // 
            resources.ApplyResources(this.txtedtUnitPricePackageDetail, "txtedtUnitPricePackageDetail");
            this.txtedtUnitPricePackageDetail.Name = "txtedtUnitPricePackageDetail";
            // 
            // lblSamplePackageDetail
            // 
            this.lblSamplePackageDetail.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblSamplePackageDetail.Appearance.ForeColor")));
            resources.ApplyResources(this.lblSamplePackageDetail, "lblSamplePackageDetail");
            this.lblSamplePackageDetail.Name = "lblSamplePackageDetail";
            // 
            // lblSampleDetail
            // 
            this.lblSampleDetail.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblSampleDetail.Appearance.ForeColor")));
            resources.ApplyResources(this.lblSampleDetail, "lblSampleDetail");
            this.lblSampleDetail.Name = "lblSampleDetail";
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl8.Appearance.Font")));
            this.labelControl8.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControl8.Appearance.ForeColor")));
            resources.ApplyResources(this.labelControl8, "labelControl8");
            this.labelControl8.Name = "labelControl8";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            this.labelControl1.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControl1.Appearance.ForeColor")));
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // chkedtShowNumEachLinesPackageDetail
            // 
            resources.ApplyResources(this.chkedtShowNumEachLinesPackageDetail, "chkedtShowNumEachLinesPackageDetail");
            this.chkedtShowNumEachLinesPackageDetail.Name = "chkedtShowNumEachLinesPackageDetail";
            this.chkedtShowNumEachLinesPackageDetail.Properties.Caption = resources.GetString("chkedtShowNumEachLinesPackageDetail.Properties.Caption");
            // 
            // chkedtShowNumEachLinesDetail
            // 
            resources.ApplyResources(this.chkedtShowNumEachLinesDetail, "chkedtShowNumEachLinesDetail");
            this.chkedtShowNumEachLinesDetail.Name = "chkedtShowNumEachLinesDetail";
            this.chkedtShowNumEachLinesDetail.Properties.Caption = resources.GetString("chkedtShowNumEachLinesDetail.Properties.Caption");
            // 
            // FormDocumentReportControlSetting
            // 
            this.AcceptButton = this.sbtnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDocumentReportControlSetting";
            ((System.ComponentModel.ISupportInitialize)(this.txtedtSubTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtPackageDetailFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStylePackageDetail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtUnitPriceDetail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDetailFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMergeAdjacentLines.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMergeUDF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMergeDeptNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMergeProjNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMergeBatchNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMergeLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMergeDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAutoMergeDetail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStyleDetail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMergeNonAdjacentLines.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtUnitPricePackageDetail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowNumEachLinesPackageDetail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowNumEachLinesDetail.Properties)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

        private DevExpress.XtraEditors.TextEdit txtedtSubTotal;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit txtedtPackageDetailFormat;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.ComboBoxEdit cbStylePackageDetail;
        private DevExpress.XtraEditors.TextEdit txtedtUnitPriceDetail;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit txtedtDetailFormat;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.CheckEdit chkedtMergeAdjacentLines;
        private DevExpress.XtraEditors.CheckEdit chkedtMergeUDF;
        private DevExpress.XtraEditors.CheckEdit chkedtMergeDeptNo;
        private DevExpress.XtraEditors.CheckEdit chkedtMergeProjNo;
        private DevExpress.XtraEditors.CheckEdit chkedtMergeBatchNo;
        private DevExpress.XtraEditors.CheckEdit chkedtMergeLocation;
        private DevExpress.XtraEditors.CheckEdit chkedtMergeDescription;
        private DevExpress.XtraEditors.CheckEdit chkedtAutoMergeDetail;
        private DevExpress.XtraEditors.ComboBoxEdit cbStyleDetail;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.CheckEdit chkedtShowNumEachLinesPackageDetail;
        private DevExpress.XtraEditors.CheckEdit chkedtShowNumEachLinesDetail;
        private DevExpress.XtraEditors.LabelControl lblSamplePackageDetail;
        private DevExpress.XtraEditors.LabelControl lblSampleDetail;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtedtUnitPricePackageDetail;
        private DevExpress.XtraEditors.CheckEdit chkedtMergeNonAdjacentLines;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl4;
    }
}
