using System;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using DevExpress.XtraEditors;


namespace CYDETOR.TelroNex.Tools.ChangeSize {
	partial class FormChangeUDDTSize {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChangeUDDTSize));
			this.pnBottomUp = new DevExpress.XtraEditors.PanelControl();
			this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnChange = new DevExpress.XtraEditors.SimpleButton();
			this.chkedtShowStatusLog = new DevExpress.XtraEditors.CheckEdit();
			this.pnBottomStatusLog = new DevExpress.XtraEditors.PanelControl();
			this.memoedtStatusLog = new DevExpress.XtraEditors.MemoEdit();
			this.pnMiddle = new DevExpress.XtraEditors.PanelControl();
			this.cbEdtUDDTName = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label1 = new System.Windows.Forms.Label();
			this.spEdtUDDTSize = new DevExpress.XtraEditors.SpinEdit();
			this.label6 = new System.Windows.Forms.Label();
			this.panelHeader = new CYDETOR.TelroNex.Controls.PanelHeader();
			((System.ComponentModel.ISupportInitialize)(this.pnBottomUp)).BeginInit();
			this.pnBottomUp.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtShowStatusLog.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnBottomStatusLog)).BeginInit();
			this.pnBottomStatusLog.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.memoedtStatusLog.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).BeginInit();
			this.pnMiddle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbEdtUDDTName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spEdtUDDTSize.Properties)).BeginInit();
			this.SuspendLayout();
			this.pnBottomUp.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnBottomUp.Controls.Add(this.sbtnClose);
			this.pnBottomUp.Controls.Add(this.sbtnChange);
			this.pnBottomUp.Controls.Add(this.chkedtShowStatusLog);
			resources.ApplyResources(this.pnBottomUp, "pnBottomUp");
			this.pnBottomUp.Name = "pnBottomUp";
			resources.ApplyResources(this.sbtnClose, "sbtnClose");
			this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.sbtnClose.Name = "sbtnClose";
			this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
			resources.ApplyResources(this.sbtnChange, "sbtnChange");
			this.sbtnChange.Name = "sbtnChange";
			this.sbtnChange.Click += new System.EventHandler(this.sbtnChange_Click);
			resources.ApplyResources(this.chkedtShowStatusLog, "chkedtShowStatusLog");
			this.chkedtShowStatusLog.Name = "chkedtShowStatusLog";
			this.chkedtShowStatusLog.Properties.Caption = resources.GetString("chkedtShowStatusLog.Properties.Caption");
			this.chkedtShowStatusLog.EditValueChanged += new System.EventHandler(this.chkedtShowStatusLog_EditValueChanged);
			this.pnBottomStatusLog.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnBottomStatusLog.Controls.Add(this.memoedtStatusLog);
			resources.ApplyResources(this.pnBottomStatusLog, "pnBottomStatusLog");
			this.pnBottomStatusLog.Name = "pnBottomStatusLog";
			resources.ApplyResources(this.memoedtStatusLog, "memoedtStatusLog");
			this.memoedtStatusLog.Name = "memoedtStatusLog";
			this.memoedtStatusLog.Properties.ReadOnly = true;
			this.memoedtStatusLog.UseOptimizedRendering = true;
			this.pnMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnMiddle.Controls.Add(this.cbEdtUDDTName);
			this.pnMiddle.Controls.Add(this.label1);
			this.pnMiddle.Controls.Add(this.spEdtUDDTSize);
			this.pnMiddle.Controls.Add(this.label6);
			resources.ApplyResources(this.pnMiddle, "pnMiddle");
			this.pnMiddle.Name = "pnMiddle";
			resources.ApplyResources(this.cbEdtUDDTName, "cbEdtUDDTName");
			this.cbEdtUDDTName.Name = "cbEdtUDDTName";
			this.cbEdtUDDTName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEdtUDDTName.Properties.Buttons"))))});
			this.cbEdtUDDTName.Properties.Items.AddRange(new object[] {
            resources.GetString("cbEdtUDDTName.Properties.Items"),
            resources.GetString("cbEdtUDDTName.Properties.Items1"),
            resources.GetString("cbEdtUDDTName.Properties.Items2"),
            resources.GetString("cbEdtUDDTName.Properties.Items3")});
			this.cbEdtUDDTName.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbEdtUDDTName.EditValueChanged += new System.EventHandler(this.cbEdtUDDTName_EditValueChanged);
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			resources.ApplyResources(this.spEdtUDDTSize, "spEdtUDDTSize");
			this.spEdtUDDTSize.Name = "spEdtUDDTSize";
			this.spEdtUDDTSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spEdtUDDTSize.Properties.IsFloatValue = false;
			this.spEdtUDDTSize.Properties.Mask.EditMask = resources.GetString("spEdtUDDTSize.Properties.Mask.EditMask");
			this.spEdtUDDTSize.Properties.MaxValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.spEdtUDDTSize.Properties.MinValue = new decimal(new int[] {
            8,
            0,
            0,
            0});
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			resources.ApplyResources(this.panelHeader, "panelHeader");
			this.panelHeader.Name = "panelHeader";
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.sbtnClose;
			this.Controls.Add(this.pnBottomUp);
			this.Controls.Add(this.pnBottomStatusLog);
			this.Controls.Add(this.pnMiddle);
			this.Controls.Add(this.panelHeader);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.Name = "FormChangeUDDTSize";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.FormChangeUDDTSize_Load);
			((System.ComponentModel.ISupportInitialize)(this.pnBottomUp)).EndInit();
			this.pnBottomUp.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkedtShowStatusLog.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnBottomStatusLog)).EndInit();
			this.pnBottomStatusLog.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.memoedtStatusLog.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).EndInit();
			this.pnMiddle.ResumeLayout(false);
			this.pnMiddle.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbEdtUDDTName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spEdtUDDTSize.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private DevExpress.XtraEditors.PanelControl pnBottomUp;
		private DevExpress.XtraEditors.SimpleButton sbtnClose;
		private DevExpress.XtraEditors.SimpleButton sbtnChange;
		protected DevExpress.XtraEditors.CheckEdit chkedtShowStatusLog;
		private DevExpress.XtraEditors.PanelControl pnBottomStatusLog;
		protected DevExpress.XtraEditors.MemoEdit memoedtStatusLog;
		private DevExpress.XtraEditors.PanelControl pnMiddle;
		private DevExpress.XtraEditors.SpinEdit spEdtUDDTSize;
		private System.Windows.Forms.Label label6;
		private PanelHeader panelHeader;
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraEditors.ComboBoxEdit cbEdtUDDTName;
	}
}
