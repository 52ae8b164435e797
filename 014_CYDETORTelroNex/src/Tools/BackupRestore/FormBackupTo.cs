/*
 * Edits a semicolon-separated list of backup folder paths in a dialog. The constructor splits the
 * incoming string into list entries, and the Add, Update and Delete buttons change the entries
 * through a folder browser while keeping them unique. BackupTo joins the current entries back into
 * one string. OK and Close only set the dialog result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Tools.BackupRestore
{
	public class FormBackupTo : DevExpress.XtraEditors.XtraForm
	{
		private DevExpress.XtraEditors.ListBoxControl lstboxBackupTo;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton sbtnAdd;
		private DevExpress.XtraEditors.SimpleButton sbtnClose;
		private DevExpress.XtraEditors.SimpleButton sbtnDelete;
		private DevExpress.XtraEditors.SimpleButton sbtnOK;
		private DevExpress.XtraEditors.SimpleButton sbtnUpdate;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.ComponentModel.IContainer components;
		private string myBackupTo;

		public string BackupTo
		{
			get
			{
				if (lstboxBackupTo.Items.Count == 0)
					return "";
				else
				{
					string returnValue = "";
					for (int i = 0; i < lstboxBackupTo.Items.Count; i++)
					{
						returnValue += lstboxBackupTo.Items[i].ToString();
						// A separator goes only between entries, so "C:\A" and "D:\B" give
						// "C:\A;D:\B" with no trailing semicolon.
						if (i != lstboxBackupTo.Items.Count - 1)
							returnValue += ";";
					}
					return returnValue;
				}
			}
		}

		public FormBackupTo(string backupTo)
		{
			this.InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			this.myBackupTo = backupTo;
			this.Icon = TelroNex.Application.Icon;
			foreach (string str in this.myBackupTo.Split(new char[] { ';' }))
			{
				// Blank segments, as from "A;;B" or a trailing semicolon, are skipped. Other
				// segments are added untrimmed and without a duplicate check.
				if (str.Trim().Length != 0)
				{
					lstboxBackupTo.Items.Add(str);
				}
			}
            Help.HelpProvider.SetHelpTopic(new HelpProvider(), this, "Backup.htm#t002");
		}

		private void sbtnAdd_Click(object sender, EventArgs e)
		{            
			if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
			{
				// A folder already in the list is not added a second time.
				if (!lstboxBackupTo.Items.Contains(folderBrowserDialog1.SelectedPath))
				{
					lstboxBackupTo.Items.Add(folderBrowserDialog1.SelectedPath);
				}
			}
		}

		private void sbtnUpdate_Click(object sender, EventArgs e)
		{
			if (lstboxBackupTo.SelectedItem == null)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_SelectPathToUpdate));
				lstboxBackupTo.Focus();
				return;
			}
			if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
			{
				string selectedItem = lstboxBackupTo.SelectedItem.ToString();
				// The old entry is removed before the check, so choosing the path it already held
				// re-adds it. If the chosen path exists elsewhere, the old entry is put back
				// instead. Either way the entry moves to the end of the list.
				lstboxBackupTo.Items.RemoveAt(lstboxBackupTo.SelectedIndex);
				if (!lstboxBackupTo.Items.Contains(folderBrowserDialog1.SelectedPath))
				{
					lstboxBackupTo.Items.Add(folderBrowserDialog1.SelectedPath);
				}
				else
					lstboxBackupTo.Items.Add(selectedItem);
			}
		}

		private void sbtnDelete_Click(object sender, EventArgs e)                
		{
			if (lstboxBackupTo.SelectedItem == null)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_SelectPathToDelete));
				lstboxBackupTo.Focus();
				return;
			}
			// The entry is removed only after the user confirms.
			if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ToolsStringId.ConfirmMessage_Delete)))
			{
				lstboxBackupTo.Items.RemoveAt(lstboxBackupTo.SelectedIndex);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// components stays null when the designer created no container-owned components.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBackupTo));
			this.lstboxBackupTo = new DevExpress.XtraEditors.ListBoxControl();
			this.sbtnUpdate = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnAdd = new DevExpress.XtraEditors.SimpleButton();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			((System.ComponentModel.ISupportInitialize)(this.lstboxBackupTo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lstboxBackupTo
			// 
			resources.ApplyResources(this.lstboxBackupTo, "lstboxBackupTo");
			this.lstboxBackupTo.Name = "lstboxBackupTo";
			// 
			// sbtnUpdate
			// 
			resources.ApplyResources(this.sbtnUpdate, "sbtnUpdate");
			this.sbtnUpdate.Name = "sbtnUpdate";
			this.sbtnUpdate.Click += new System.EventHandler(this.sbtnUpdate_Click);
			// 
			// sbtnAdd
			// 
			resources.ApplyResources(this.sbtnAdd, "sbtnAdd");
			this.sbtnAdd.Name = "sbtnAdd";
			this.sbtnAdd.Click += new System.EventHandler(this.sbtnAdd_Click);
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.sbtnDelete);
			this.panelControl1.Controls.Add(this.sbtnOK);
			this.panelControl1.Controls.Add(this.sbtnClose);
			this.panelControl1.Controls.Add(this.sbtnUpdate);
			this.panelControl1.Controls.Add(this.sbtnAdd);
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.Name = "panelControl1";
			// 
			// sbtnDelete
			// 
			resources.ApplyResources(this.sbtnDelete, "sbtnDelete");
			this.sbtnDelete.Name = "sbtnDelete";
			this.sbtnDelete.Click += new System.EventHandler(this.sbtnDelete_Click);
			// 
			// sbtnOK
			// 
			resources.ApplyResources(this.sbtnOK, "sbtnOK");
			this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.sbtnOK.Name = "sbtnOK";
			// 
			// sbtnClose
			// 
			resources.ApplyResources(this.sbtnClose, "sbtnClose");
			this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.sbtnClose.Name = "sbtnClose";
			// 
			// FormBackupTo
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.lstboxBackupTo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "FormBackupTo";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.lstboxBackupTo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
