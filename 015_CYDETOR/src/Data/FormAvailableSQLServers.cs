using System;
using System.Data;
using System.Data.Sql;
using System.Windows.Forms;

namespace CYDETOR.Data
{
	/// <summary>
	/// Lists the SQL Server instances the network announces; the one picked (or typed) is
	/// SelectedServerName after OK. Written from its callers (account book and restore tools).
	/// </summary>
	public class FormAvailableSQLServers : Form
	{
		ListBox myList = new ListBox();
		TextBox myServerName = new TextBox();

		public FormAvailableSQLServers()
		{
			Text = "Available SQL Servers";
			StartPosition = FormStartPosition.CenterParent;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = false;
			ClientSize = new System.Drawing.Size(320, 300);
			myList.SetBounds(8, 8, 304, 220);
			myServerName.SetBounds(8, 236, 304, 20);
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			ok.SetBounds(156, 266, 75, 24);
			cancel.SetBounds(237, 266, 75, 24);
			AcceptButton = ok;
			CancelButton = cancel;
			Controls.AddRange(new Control[] { myList, myServerName, ok, cancel });
			myList.SelectedIndexChanged += delegate { if (myList.SelectedItem != null) myServerName.Text = myList.SelectedItem.ToString(); };
			myList.DoubleClick += delegate { if (myList.SelectedItem != null) { DialogResult = DialogResult.OK; Close(); } };
			Load += delegate { FillServers(); };
		}

		/// <summary>The server picked or typed.</summary>
		public string SelectedServerName
		{
			get { return myServerName.Text.Trim(); }
		}

		void FillServers()
		{
			Cursor old = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				DataTable table = SqlDataSourceEnumerator.Instance.GetDataSources();
				foreach (DataRow row in table.Rows)
				{
					string name = row["ServerName"].ToString();
					string instance = row["InstanceName"] == DBNull.Value ? "" : row["InstanceName"].ToString();
					myList.Items.Add(instance.Length > 0 ? name + "\\" + instance : name);
				}
			}
			catch (Exception)
			{
				// No browsing (or none on this platform): the name is typed.
			}
			finally
			{
				Cursor.Current = old;
			}
		}
	}
}
