using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.PASync
{
	/// <summary>
	/// Pocket PC sync profile maintenance, as the main window's menu opens it: the profiles in a
	/// grid, with New and Edit opening FormPocketSyncProfile on the grid's current profile.
	/// </summary>
	public class FormPocketSyncCmd : XtraForm
	{
		private readonly DBSetting myDBSetting;
		private readonly PocketSyncProfile myProfile;
		private readonly GridControl myGridControl = new GridControl();

		public FormPocketSyncCmd(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
			myProfile = PocketSyncProfile.Create(dbSetting);
			Text = "Pocket TelroNex Profile";
			Icon = Application.Icon;

			GridView gridView = new GridView(myGridControl);
			myGridControl.MainView = gridView;
			myGridControl.Dock = DockStyle.Fill;
			Controls.Add(myGridControl);

			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.AutoSize = true;
			buttons.Controls.Add(CreateButton("&New", delegate { EditProfile(true); }));
			buttons.Controls.Add(CreateButton("&Edit", delegate { EditProfile(false); }));
			buttons.Controls.Add(CreateButton("&Close", delegate { Close(); }));
			Controls.Add(buttons);

			myProfile.LoadData();
			myGridControl.DataSource = myProfile.ProfileTable;
		}

		private static SimpleButton CreateButton(string text, EventHandler click)
		{
			SimpleButton button = new SimpleButton();
			button.Text = text;
			button.Click += click;
			return button;
		}

		/// <summary>
		/// A new profile is added to the grid's table and made current before the profile form
		/// binds to it; the profile form saves or discards it.
		/// </summary>
		private void EditProfile(bool isNew)
		{
			BindingManagerBase position = myGridControl.BindingContext[myProfile.ProfileTable];
			if (isNew)
			{
				myProfile.NewProfile();
				position.Position = position.Count - 1;
			}
			else if (position.Count == 0)
				return;

			using (FormPocketSyncProfile form = new FormPocketSyncProfile(myGridControl, myProfile, myDBSetting))
				form.ShowDialog(this);
		}
	}
}
