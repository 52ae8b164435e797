/*
 * A dialog that pushes data to a Pocket PC through a PocketSynchronization object built from the
 * given DBSetting. The user picks a profile from a lookup bound to profile rows, chooses full or
 * smart sync, a date and a device database path. The Synchronize button checks these inputs and
 * calls ExportToPocketPC. Progress, confirmations and messages come back through three events
 * wired in the constructor and appear in the status memo, the status bar and message boxes. The
 * profile key is kept in a PocketSyncSetting, which is loaded from a user setting file at
 * construction and saved on dispose.
 */
using System;
using System.Windows.Forms;
using System.Data;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;

using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Data;
using CYDETOR.XtraUtils;

namespace CYDETOR.TelroNex.PASync
{
	/// <summary>
	/// Summary description for FormPocketSync.
	/// </summary>
	public class FormPocketSync : XtraForm
	{
		DBSetting myDBSetting;
		PocketSynchronization myPocketSynchronization;
		PocketSyncSetting myPocketSyncSetting;
		/// <summary>
		/// Set true only at the end of the constructor; RefreshProfileLookupEdit does not reload
		/// profile rows before then.
		/// </summary>
		bool myIsFinishInitialize;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.Bar bar3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private DevExpress.XtraEditors.LookUpEdit luedtProfile;
		private System.Windows.Forms.Label lblLastSynchronized;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.CheckEdit chkedtFullSync;
		private DevExpress.XtraEditors.CheckEdit chkedtSmartSync;
		private System.Windows.Forms.Label label3;
		private DevExpress.XtraEditors.TextEdit txtDBPath;
		private DevExpress.XtraEditors.SimpleButton sbtnSynchronize;
		private DevExpress.XtraEditors.MemoEdit memoedtStatus;
		private DevExpress.XtraEditors.SimpleButton sbtnClose;
		private DevExpress.XtraBars.BarStaticItem barstaticActiveSyncStatus;
		private DevExpress.XtraEditors.DateEdit dateedtLastDateForSynchronize;
		private DevExpress.XtraEditors.PanelControl pnTop;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public FormPocketSync(DBSetting dbSetting)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			myDBSetting = dbSetting;
			myPocketSynchronization = new PocketSynchronization(myDBSetting);
			this.Icon = Application.Icon;

			luedtProfile.Properties.DisplayMember = "ProfileName";
			luedtProfile.Properties.ValueMember = "ProfileKey";

			
			dateedtLastDateForSynchronize.DateTime = DateTime.Today;
			// The label's resource text serves as a format string, and its placeholder is filled
			// with an empty string until a profile is selected.
			lblLastSynchronized.Text = string.Format(lblLastSynchronized.Text, "");
			XtraEditors.SetValidSqlServerDateRange(dateedtLastDateForSynchronize);
			
			
			myPocketSynchronization.UpdateStatusEvent	+= new PocketSynchronization.UpdateStatusDelegate(UpdateStatus);
			myPocketSynchronization.ConfirmMessageEvent	+= new PocketSynchronization.ConfirmMessageDelegate(ConfirmMessage);
			myPocketSynchronization.ShowMessageEvent	+= new PocketSynchronization.ShowMessageDelegate(ShowMessage);

			try
			{
				// A failure to load the saved setting is swallowed here.
				myPocketSyncSetting = (PocketSyncSetting)PersistenceUtil.LoadUserSetting("PocketSync.setting");
			}catch
			{
			}

			luedtProfile.Properties.DataSource	= myPocketSynchronization.PocketSyncData.LoadProfileData();
			// Rows.Find searches the table's primary key, so the saved ProfileID is restored only
			// if it still matches a loaded profile row; otherwise the lookup stays empty.
			if ((luedtProfile.Properties.DataSource as DataTable).Rows.Find(myPocketSyncSetting.ProfileID) != null)
			{
				luedtProfile.EditValue = myPocketSyncSetting.ProfileID;
			}

			myIsFinishInitialize = true;
			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Pocket_TelroNex_Inquiry.htm");
		}

		protected override void Dispose( bool disposing )
		{
			// The setting is saved only on the disposing path, so it holds the profile of the last
			// export that completed without an exception.
			if( disposing )
			{
				//
				//	WARNING!
				//	
				//	Don't remove or modify the following code
				//


				myPocketSynchronization				= null;
				
				//
				//	End Of WARNING!
				//

				PersistenceUtil.SaveUserSetting(myPocketSyncSetting, "PocketSync.setting");

				if(components != null)
				{
					components.Dispose();
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPocketSync));
			this.barManager1 = new DevExpress.XtraBars.BarManager();
			this.bar3 = new DevExpress.XtraBars.Bar();
			this.barstaticActiveSyncStatus = new DevExpress.XtraBars.BarStaticItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.pnTop = new DevExpress.XtraEditors.PanelControl();
			this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnSynchronize = new DevExpress.XtraEditors.SimpleButton();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.txtDBPath = new DevExpress.XtraEditors.TextEdit();
			this.label3 = new System.Windows.Forms.Label();
			this.chkedtSmartSync = new DevExpress.XtraEditors.CheckEdit();
			this.chkedtFullSync = new DevExpress.XtraEditors.CheckEdit();
			this.lblLastSynchronized = new System.Windows.Forms.Label();
			this.dateedtLastDateForSynchronize = new DevExpress.XtraEditors.DateEdit();
			this.label2 = new System.Windows.Forms.Label();
			this.luedtProfile = new DevExpress.XtraEditors.LookUpEdit();
			this.label1 = new System.Windows.Forms.Label();
			this.memoedtStatus = new DevExpress.XtraEditors.MemoEdit();
			this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnTop)).BeginInit();
			this.pnTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtDBPath.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtSmartSync.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtFullSync.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateedtLastDateForSynchronize.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateedtLastDateForSynchronize.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.luedtProfile.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memoedtStatus.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// barManager1
			// 
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar3});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barstaticActiveSyncStatus});
			this.barManager1.MaxItemId = 2;
			this.barManager1.StatusBar = this.bar3;
			// 
			// bar3
			// 
			this.bar3.BarName = "Custom 4";
			this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			this.bar3.DockCol = 0;
			this.bar3.DockRow = 0;
			this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barstaticActiveSyncStatus)});
			this.bar3.OptionsBar.AllowQuickCustomization = false;
			this.bar3.OptionsBar.DrawDragBorder = false;
			this.bar3.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this.bar3, "bar3");
			// 
			// barstaticActiveSyncStatus
			// 
			this.barstaticActiveSyncStatus.Id = 1;
			this.barstaticActiveSyncStatus.Name = "barstaticActiveSyncStatus";
			this.barstaticActiveSyncStatus.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
			// 
			// pnTop
			// 
			this.pnTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnTop.Controls.Add(this.sbtnClose);
			this.pnTop.Controls.Add(this.sbtnSynchronize);
			this.pnTop.Controls.Add(this.groupControl1);
			this.pnTop.Controls.Add(this.lblLastSynchronized);
			this.pnTop.Controls.Add(this.dateedtLastDateForSynchronize);
			this.pnTop.Controls.Add(this.label2);
			this.pnTop.Controls.Add(this.luedtProfile);
			this.pnTop.Controls.Add(this.label1);
			resources.ApplyResources(this.pnTop, "pnTop");
			this.pnTop.Name = "pnTop";
			// 
			// sbtnClose
			// 
			this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.sbtnClose, "sbtnClose");
			this.sbtnClose.Name = "sbtnClose";
			this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
			// 
			// sbtnSynchronize
			// 
			resources.ApplyResources(this.sbtnSynchronize, "sbtnSynchronize");
			this.sbtnSynchronize.Name = "sbtnSynchronize";
			this.sbtnSynchronize.Click += new System.EventHandler(this.sbtnSynchronize_Click);
			// 
			// groupControl1
			// 
			this.groupControl1.Controls.Add(this.txtDBPath);
			this.groupControl1.Controls.Add(this.label3);
			this.groupControl1.Controls.Add(this.chkedtSmartSync);
			this.groupControl1.Controls.Add(this.chkedtFullSync);
			resources.ApplyResources(this.groupControl1, "groupControl1");
			this.groupControl1.Name = "groupControl1";
			// 
			// txtDBPath
			// 
			resources.ApplyResources(this.txtDBPath, "txtDBPath");
			this.txtDBPath.Name = "txtDBPath";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// chkedtSmartSync
			// 
			resources.ApplyResources(this.chkedtSmartSync, "chkedtSmartSync");
			this.chkedtSmartSync.Name = "chkedtSmartSync";
			this.chkedtSmartSync.Properties.Caption = resources.GetString("chkedtSmartSync.Properties.Caption");
			this.chkedtSmartSync.Properties.RadioGroupIndex = 0;
			// 
			// chkedtFullSync
			// 
			resources.ApplyResources(this.chkedtFullSync, "chkedtFullSync");
			this.chkedtFullSync.Name = "chkedtFullSync";
			this.chkedtFullSync.Properties.Caption = resources.GetString("chkedtFullSync.Properties.Caption");
			this.chkedtFullSync.Properties.RadioGroupIndex = 0;
			this.chkedtFullSync.TabStop = false;
			this.chkedtFullSync.CheckedChanged += new System.EventHandler(this.chkedtFullSync_CheckedChanged);
			// 
			// lblLastSynchronized
			// 
			this.lblLastSynchronized.ForeColor = System.Drawing.Color.Blue;
			resources.ApplyResources(this.lblLastSynchronized, "lblLastSynchronized");
			this.lblLastSynchronized.Name = "lblLastSynchronized";
			// 
			// dateedtLastDateForSynchronize
			// 
			resources.ApplyResources(this.dateedtLastDateForSynchronize, "dateedtLastDateForSynchronize");
			this.dateedtLastDateForSynchronize.Name = "dateedtLastDateForSynchronize";
			this.dateedtLastDateForSynchronize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateedtLastDateForSynchronize.Properties.Buttons"))))});
			this.dateedtLastDateForSynchronize.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateedtLastDateForSynchronize.Properties.CalendarTimeProperties.Buttons"))))});
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// luedtProfile
			// 
			resources.ApplyResources(this.luedtProfile, "luedtProfile");
			this.luedtProfile.Name = "luedtProfile";
			this.luedtProfile.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.luedtProfile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtProfile.Properties.Buttons"))))});
			this.luedtProfile.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("luedtProfile.Properties.Columns"), ((int)(resources.GetObject("luedtProfile.Properties.Columns1"))), resources.GetString("luedtProfile.Properties.Columns2")),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("luedtProfile.Properties.Columns3"), ((int)(resources.GetObject("luedtProfile.Properties.Columns4"))), resources.GetString("luedtProfile.Properties.Columns5")),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("luedtProfile.Properties.Columns6"), ((int)(resources.GetObject("luedtProfile.Properties.Columns7"))), resources.GetString("luedtProfile.Properties.Columns8"))});
			this.luedtProfile.Properties.ImmediatePopup = true;
			this.luedtProfile.Properties.NullText = resources.GetString("luedtProfile.Properties.NullText");
			this.luedtProfile.Properties.PopupWidth = 250;
			this.luedtProfile.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.luedtProfile.EditValueChanged += new System.EventHandler(this.luedtProfile_EditValueChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// memoedtStatus
			// 
			resources.ApplyResources(this.memoedtStatus, "memoedtStatus");
			this.memoedtStatus.Name = "memoedtStatus";
			this.memoedtStatus.Properties.ReadOnly = true;
			this.memoedtStatus.UseOptimizedRendering = true;
			// 
			// panelHeader1
			// 
			resources.ApplyResources(this.panelHeader1, "panelHeader1");
			this.panelHeader1.HelpTopicId = "Pocket_TelroNex_Inquiry.htm";
			this.panelHeader1.Name = "panelHeader1";
			// 
			// FormPocketSync
			// 
			this.AcceptButton = this.sbtnSynchronize;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.sbtnClose;
			this.Controls.Add(this.memoedtStatus);
			this.Controls.Add(this.pnTop);
			this.Controls.Add(this.panelHeader1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormPocketSync";
			this.Activated += new System.EventHandler(this.FormPocketSync_Activated);
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnTop)).EndInit();
			this.pnTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtDBPath.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtSmartSync.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtFullSync.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateedtLastDateForSynchronize.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateedtLastDateForSynchronize.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.luedtProfile.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memoedtStatus.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Reloads the profile rows so that LastSynchronized values changed by an export show up
		/// when the form is activated again.
		/// </summary>
		private void RefreshProfileLookupEdit()
		{
			if (myIsFinishInitialize)
			{
				luedtProfile.Properties.DataSource	= myPocketSynchronization.PocketSyncData.LoadProfileData();
			}
		}

		private void FormPocketSync_Activated(object sender, System.EventArgs e)
		{
			RefreshProfileLookupEdit();
			SetLastSynchronization();
		}

		private void luedtProfile_EditValueChanged(object sender, System.EventArgs e)
		{
			SetLastSynchronization();

			// With FolderName "\Temp", the path becomes "\Temp" if it still holds the default
			// device path or if smart sync is checked. A path the user typed under full sync is
			// kept. An empty path falls back to the default.
			object folderName	= luedtProfile.GetColumnValue("FolderName");
			if ((folderName != null && folderName.ToString().Length > 0) 
				&& ( txtDBPath.EditValue.ToString() == "\\My Documents\\Pocket TelroNex 2006\\ptelronex.sdf" || chkedtSmartSync.Checked && folderName != null && folderName.ToString().Length > 0))
			{
				txtDBPath.EditValue				= folderName.ToString();
			}else
				if (txtDBPath.EditValue.ToString() .Length == 0)
			{
				txtDBPath.EditValue				= "\\My Documents\\Pocket TelroNex 2006\\ptelronex.sdf";
			}
		}

		private void SetLastSynchronization()
		{
			// GetColumnValue reads from the selected row. With no selection it returns null and
			// the label is left unchanged; an empty value means the profile has never
			// synchronized.
			Object lastSynchronizeDate	= luedtProfile.GetColumnValue("LastSynchronized");
			if (lastSynchronizeDate != null)
			{
				if (lastSynchronizeDate.ToString().Length > 0)
				{
                    lblLastSynchronized.Text = string.Format("Last Synchronize Date Time: {0}", CYDETOR.Data.Convert.ToDateTime (lastSynchronizeDate).ToLongDateString() +" "+CYDETOR.Data.Convert.ToDateTime (lastSynchronizeDate).ToLongTimeString());
				}else
					lblLastSynchronized.Text = string.Format("Last Synchronize Date Time: {0}", "Never synchronized. Please use full synchronization option.");
			}
		}

		private void chkedtFullSync_CheckedChanged(object sender, System.EventArgs e)
		{
			// The two check edits share RadioGroupIndex 0 and act as a radio pair, so the path can
			// be edited only under full sync.
			txtDBPath.Enabled				= chkedtFullSync.Checked;
		}

		private void sbtnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void sbtnSynchronize_Click(object sender, System.EventArgs e)
		{
			// Disabling the inputs stops edits while UpdateStatus pumps messages during the
			// export; finally re-enables them on every exit, including the validation returns.
			pnTop.Enabled	= false;
			try
			{
				if (luedtProfile.ItemIndex < 0)
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(this, "Please select a profile.");
					luedtProfile.Focus();
					return;
				}

				if (dateedtLastDateForSynchronize.EditValue == null || dateedtLastDateForSynchronize.EditValue.ToString().Length == 0)
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(this, "Please specify a date.");
					dateedtLastDateForSynchronize.Focus();
					return;
				}

				// A length of one or less rejects both an empty path and a single character such
				// as "\".
				if (txtDBPath.Text.Length <= 1)
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(this, "Please specify a DB Path in Pocket PC.");
					txtDBPath.Focus();
					return;
				}

				DataRowView drv	= (luedtProfile.Properties.GetDataSourceRowByKeyValue(luedtProfile.EditValue)) as DataRowView;
				// Smart sync needs an earlier synchronization, which shows up as a non-empty
				// LastSynchronized on the profile row.
				if (drv["LastSynchronized"].ToString().Length == 0 && chkedtSmartSync.Checked)
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(this, "You haven't synchronized before using this profile. Please use Full Synchronization to synchronize.");
					return;
				}
				memoedtStatus.Text	= "";
				myPocketSynchronization.ExportToPocketPC(txtDBPath.Text, chkedtFullSync.Checked, dateedtLastDateForSynchronize.DateTime.Date, drv.Row);
				
				// Reached only if the export returns normally. Only RAPIException is caught; any
				// other exception propagates after finally runs.
				myPocketSyncSetting.ProfileID = CYDETOR.Data.Convert.ToInt64(luedtProfile.EditValue);
			}catch(OpenNETCF.Desktop.Communication.RAPIException x)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, x.Message);
			}finally
			{
				pnTop.Enabled	= true;
			}
		}

		private void UpdateStatus(string message)
		{
			barstaticActiveSyncStatus.Caption			= message.Replace("\n", " ");

			// SelectionStart is moved to the end on each append, so it tracks the text length;
			// once it passes 32000 the memo is cleared to bound its size.
			if (memoedtStatus.SelectionStart > 32000)
			{
				memoedtStatus.Text						= "";
			}

			if (message.Length > 0)
			{
				memoedtStatus.SelectionStart			= memoedtStatus.Text.Length;
				memoedtStatus.SelectedText				= message + System.Environment.NewLine;
			}
			// The export runs on the UI thread, so DoEvents lets the form repaint between status
			// messages.
			System.Windows.Forms.Application.DoEvents();
		}

		private bool ConfirmMessage(string message)
		{
			// The user's answer is returned to PocketSynchronization through ConfirmMessageEvent.
			return CYDETOR.Application.AppMessage.ShowConfirmMessage(this, message);
		}

		private void ShowMessage(string message, bool isErrorMessage)
		{
			if (isErrorMessage)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, message);
			}else
			{
				CYDETOR.Application.AppMessage.ShowInformationMessage(this, message);
			}
		}
	}
}
