/*
 * Lets the user choose the main SQL Server and its sa password, check that the server can be
 * reached, and then store the choice in the shared DatabaseManager or in a setting file. The
 * constructor fills the fields only when no main server is configured yet, and Load fills them
 * from a file, both through SetServerName. OK and Save both run ValidateSetting first, which reads
 * the fields, puts in the default-password constant when the checkbox is ticked, and probes the
 * server before anything is stored.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.ManageAccountBook
{
	public partial class FormSetMainServer : DevExpress.XtraEditors.XtraForm
	{
		private const string DefaultSAPassword = "<default-sa-password>";

		public FormSetMainServer(string serverName, string saPassword)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            base.Icon = Application.Icon;

			// An existing main server setting leaves the fields as the designer set them.
			if (DatabaseManagement.Default.DatabaseManager.MainServerName.Length == 0)
			{
				this.SetServerName(serverName, saPassword);
			}
		}

		private void SetServerName(string serverName, string saPassword)
		{
			this.edtServerName.Text = serverName;
			// The default-password constant is never shown. It ticks the checkbox and clears the
			// box, which is the reverse of what ValidateSetting does.
			if (saPassword != DefaultSAPassword)
			{
				this.ckEdtUseDefaultPassword.Checked = false;
				this.edtSAPassword.Text = saPassword;
			}
			else
			{
				this.ckEdtUseDefaultPassword.Checked = true;
				this.edtSAPassword.Text = "";
			}
		}

		private bool ValidateSetting(ref string serverName, ref string saPassword)
		{
			serverName = this.edtServerName.Text.Trim();
			if(serverName.Length == 0)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(ManageAccountBookStringId.ErrorMessage_ProvideServerName));
				return false;
			}

			if (this.ckEdtUseDefaultPassword.Checked)
			{
				saPassword = DefaultSAPassword;
			}
			else	
			{
				saPassword = this.edtSAPassword.Text.Trim();
			}
			
			// The probe always connects as "sa". A DataAccessException from it becomes an error
			// message and a false result, not a crash.
			DBSetting dbSetting = new DBSetting(DBServerType.SQL, serverName, "sa", saPassword, "");
			DBUtils.Create(dbSetting);
			try
			{
				if (!FormAttachAccountBook.IsTargetSQLServer(dbSetting))
				{
					return false;
				}
			}
			catch (DataAccessException)
			{
				AppMessage.ShowErrorMessage(Localizer.GetString(CYDETORStringId.ErrorMessage_CheckDBServerFailed));
				return false;
			}

			return true;
		}

		private void sbtnOK_Click(object sender, EventArgs e)
		{
			string serverName = "";
			string saPassword = "";
			if (!this.ValidateSetting(ref serverName, ref saPassword))
			{
				// The designer gives this button DialogResult.OK, so clearing it here keeps the
				// dialog open after a failed check.
				base.DialogResult = DialogResult.None;
				return;
			}

			DatabaseManagement.Default.DatabaseManager.MainServerName = serverName;
			DatabaseManagement.Default.DatabaseManager.MainServerSAName = "sa";
			DatabaseManagement.Default.DatabaseManager.MainServerSAPassword = saPassword;
			// The setting is saved before the sync prompt, so it is kept even if the user declines
			// the sync.
			DatabaseManagement.Default.DatabaseManager.Save();

			if (AppMessage.ShowConfirmMessage(Localizer.GetString(ManageAccountBookStringId.ConfirmMessage_SynchronizeMainDatabaseServer)))
			{
				AccountBookUtil.SyncMainServer();
			}

			base.DialogResult = DialogResult.OK;
		}

		private void sbtnGetServers_Click(object sender, EventArgs e)
		{
			using (FormAvailableSQLServers form = new FormAvailableSQLServers())
			{
				if (form.ShowDialog() == DialogResult.OK)
				{
					this.edtServerName.Text = form.SelectedServerName;
				}
			}
		}

		private void ckEdtUseDefaultPassword_CheckedChanged(object sender, EventArgs e)
		{
			// CanFocus is false while the box is disabled, so focus moves to it only when
			// unticking.
			this.edtSAPassword.Enabled = !this.ckEdtUseDefaultPassword.Checked;
			if (this.edtSAPassword.CanFocus)
			{
				this.edtSAPassword.Focus();
			}
		}

		private void sbtnLoad_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog fileDialog = new OpenFileDialog())
			{
                fileDialog.Filter = string.Format("{0} Main Database Setting Files (*.ads)|*.ads|All Files|*.*", OEM.GetCurrentOEM().ProductName);
				
				if (fileDialog.ShowDialog(this) == DialogResult.OK)
				{
					string serverName = "";
					string saPassword = "";
					if ( AccountBookUtil.LoadMainServerSetting(fileDialog.FileName, ref serverName, ref saPassword) )
					{
						this.SetServerName(serverName, saPassword);
					}
				}
			}
		}

		private void sbtnSave_Click(object sender, EventArgs e)
		{
			string serverName = "";
			string saPassword = "";
			if (!this.ValidateSetting(ref serverName, ref saPassword))
			{
				return;
			}

			using (SaveFileDialog fileDialog = new SaveFileDialog())
			{
                fileDialog.Filter = string.Format("{0} Main Database Setting Files (*.ads)|*.ads|All Files|*.*", OEM.GetCurrentOEM().ProductName);
				if (fileDialog.ShowDialog(this) == DialogResult.OK)
				{
					// The parts are split from the original name, so only a leading "." or
					// "(local)" is replaced. For example, ".\SQLEXPRESS" becomes the machine name
					// plus "\SQLEXPRESS", and "(local),1433" becomes the machine name plus
					// ",1433".
					string[] s = serverName.Split(',', '\\');
					if (string.Compare(s[0], ".", true) == 0)
					{
						if (serverName.Length > 1)
						{
							serverName = System.Environment.MachineName + serverName.Substring(1, serverName.Length - 1);
						}
						else
						{
							serverName = System.Environment.MachineName;
						}
					}
					if (string.Compare(s[0], "(local)", true) == 0)
					{
						if (serverName.Length > 7)
						{
							serverName = System.Environment.MachineName + serverName.Substring(7, serverName.Length - 7);
						}
						else
						{
							serverName = System.Environment.MachineName;
						}
					}
					AccountBookUtil.SaveMainServerSetting(fileDialog.FileName, serverName, saPassword);
				}
			}
		}
	}
}
