using System;
using System.Data;
using System.Windows.Forms;

namespace CYDETOR.Data
{
	/// <summary>
	/// Lists the user databases of a SQL Server (login sa with the given password); the one picked
	/// is SelectedDatabaseName after OK. Written from its callers (account book tools).
	/// </summary>
	public class FormAvailableSQLDatabase : Form
	{
		ListBox myList = new ListBox();
		string myServerName;
		string myPassword;

		public FormAvailableSQLDatabase(string serverName, string password)
		{
			myServerName = serverName;
			myPassword = password;
			Text = "Available Databases - " + serverName;
			StartPosition = FormStartPosition.CenterParent;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = false;
			ClientSize = new System.Drawing.Size(320, 280);
			myList.SetBounds(8, 8, 304, 232);
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			ok.SetBounds(156, 248, 75, 24);
			cancel.SetBounds(237, 248, 75, 24);
			AcceptButton = ok;
			CancelButton = cancel;
			Controls.AddRange(new Control[] { myList, ok, cancel });
			myList.DoubleClick += delegate { if (myList.SelectedItem != null) { DialogResult = DialogResult.OK; Close(); } };
			Load += delegate { FillDatabases(); };
		}

		/// <summary>The database picked, or empty.</summary>
		public string SelectedDatabaseName
		{
			get { return myList.SelectedItem == null ? "" : myList.SelectedItem.ToString(); }
		}

		void FillDatabases()
		{
			try
			{
				DBUtils utils = DBUtils.Create(new DBSetting(DBServerType.SQLServer, myServerName, "sa", myPassword, ""));
				foreach (DataRow row in utils.GetUserDatabaseList().Rows)
					myList.Items.Add(row["Name"].ToString());
			}
			catch (DataAccessException ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
			}
		}
	}
}
