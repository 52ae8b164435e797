/*
 * Runs a one-time repair of partially transferred quantities from a single button, and only the
 * ADMIN login may run it. The click handler turns off the fiscal year's transaction date checking
 * and passes the database setting to FixPartialTransferTransferedQty. It receives progress through
 * UpdateProgress, which redraws the action label, the bar and the record count as each step is
 * reported.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;

namespace CYDETOR.TelroNex.Fixes
{
	public class FormFixPartialTransferedQtyRounding : DevExpress.XtraEditors.XtraForm
	{
		private System.ComponentModel.IContainer components = null;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
		private DevExpress.XtraEditors.SimpleButton simpleButton1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblAction;
		private System.Windows.Forms.Label lblRecordCount;
		private DBSetting myDBSetting;
		protected UserAuthentication myUserAuthentication;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFixPartialTransferedQtyRounding));
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.lblAction = new System.Windows.Forms.Label();
			this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
			this.lblRecordCount = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
			this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.lblAction);
			this.panelControl1.Controls.Add(this.simpleButton1);
			this.panelControl1.Controls.Add(this.lblRecordCount);
			this.panelControl1.Controls.Add(this.label1);
			this.panelControl1.Controls.Add(this.progressBarControl1);
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.Name = "panelControl1";
			// 
			// lblAction
			// 
			resources.ApplyResources(this.lblAction, "lblAction");
			this.lblAction.Name = "lblAction";
			// 
			// simpleButton1
			// 
			resources.ApplyResources(this.simpleButton1, "simpleButton1");
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
			// 
			// lblRecordCount
			// 
			resources.ApplyResources(this.lblRecordCount, "lblRecordCount");
			this.lblRecordCount.Name = "lblRecordCount";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// progressBarControl1
			// 
			resources.ApplyResources(this.progressBarControl1, "progressBarControl1");
			this.progressBarControl1.Name = "progressBarControl1";
			// 
			// panelHeader1
			// 
			resources.ApplyResources(this.panelHeader1, "panelHeader1");
			this.panelHeader1.Name = "panelHeader1";
			// 
			// FormFixPartialTransferedQtyRounding
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.panelHeader1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormFixPartialTransferedQtyRounding";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		public FormFixPartialTransferedQtyRounding(DBSetting dbSetting)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			this.myDBSetting = dbSetting;
			this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

			this.Icon = TelroNex.Application.Icon;
		}
		
		#region Event handlers

		private void simpleButton1_Click(object sender, EventArgs e)
		{
			// The user ID comparison ignores case, so "admin" also passes; any other login gets an
			// error and nothing is changed.
			if (string.Compare(this.myUserAuthentication.LoginUserID, "ADMIN", true) != 0)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(FixPartialTransRoundingProbFormStringId.ErrorMessage_AdminCanPerformThisFunc));
				return;
			}
			FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
			// Date checking is off only while the fix runs. The finally block turns it back on
			// even if the fix throws, and the exception then propagates, so the success message is
			// not shown.
			fiscalYear.DisableTransactionDateChecking();
			try
			{
				CYDETOR.TelroNex.Invoicing.FixPartialTransferTransferedQty fix = new FixPartialTransferTransferedQty();
				fix.UpdateProgressEvent = new UpdateProgressEventHandler(UpdateProgress);
				fix.StartFixPartialTransfer(myDBSetting);
			}
			finally
			{
				fiscalYear.EnableTransactionDateChecking();
			}
			CYDETOR.Application.AppMessage.ShowMessage(Localizer.GetString(FixPartialTransRoundingProbFormStringId.ShowMessage_SuccessFixIncorrectPartialTransQty));
		}

		#endregion

		#region Private Methods
		/// <summary>
		/// The fix calls this for each step. The bar's maximum is replaced by total on every call
		/// and total is also shown as the record count. DoEvents lets the form repaint while the
		/// click handler is still inside StartFixPartialTransfer.
		/// </summary>
		private void UpdateProgress(int pos, int total, string action)
		{
			lblAction.Text = action;
			progressBarControl1.Position = pos;
			progressBarControl1.Properties.Maximum = total;
			lblRecordCount.Text = total.ToString();
			System.Windows.Forms.Application.DoEvents();
		}
		#endregion
	}
}
