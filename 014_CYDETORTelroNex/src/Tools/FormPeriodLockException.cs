/*
 * A dialog for one period's lock exceptions. The upper grid lists each function with its
 * comma-separated exception users and groups. The lower grid is a tick list of every user group
 * and active user. When a function row gains focus, its string is turned into ticks. Edits are
 * saved under the function name held in myFunctionName, either through Apply or automatically
 * before focus moves to another row. Closing the dialog asks whether to save pending edits.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using CYDETOR;
using CYDETOR.TelroNex.Controls;
using CYDETOR.XtraUtils;
using CYDETOR.Application;
namespace CYDETOR.TelroNex.Tools
{
	public class FormPeriodLockException :  DevExpress.XtraEditors.XtraForm
	{
		#region Private Data Members

		private CYDETOR.Data.DBSetting myDBSetting;
		/// <summary>
		/// Owns the function table and the user tick table that the two grids are bound to, and
		/// saves the ticks back to the database.
		/// </summary>
		private PeriodLockException myPeriodLockException;
		/// <summary>
		/// Set when a tick changes and cleared after loading or saving, so it shows whether the
		/// tick list differs from the focused function's saved string.
		/// </summary>
		private bool myModified;
		/// <summary>
		/// The key (FunctionName, not the displayed FunctionDisplayName) of the function whose
		/// ticks are shown; empty until a row has been loaded.
		/// </summary>
		private string myFunctionName = "";

		#endregion

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraGrid.GridControl gcMain;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewMain;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraGrid.GridControl gcSelectedUsers;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewSelectedUsers;
		private DevExpress.XtraGrid.Columns.GridColumn gridColChecked;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
		private System.Windows.Forms.ImageList imageList;
		private DevExpress.XtraGrid.Columns.GridColumn gridColID;
		private DevExpress.XtraEditors.PanelControl pnlSelectUser;
		private DevExpress.XtraEditors.SimpleButton btnClearAll;
		private DevExpress.XtraEditors.SimpleButton btnSelectAll;
		private DevExpress.XtraEditors.SimpleButton btnApply;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraGrid.Columns.GridColumn colFunctionName;
		private DevExpress.XtraGrid.Columns.GridColumn colUsersAndGroups;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraEditors.SimpleButton sbtnClose;
		#endregion

		public FormPeriodLockException(CYDETOR.Data.DBSetting dbSetting, int periodNo)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			this.Icon = CYDETOR.TelroNex.Application.Icon;
			myDBSetting = dbSetting;
			// Create loads the exception data, so both grids can be bound to its tables on the
			// next lines.
			myPeriodLockException = PeriodLockException.Create(dbSetting, periodNo);
			gcMain.DataSource = myPeriodLockException.FunctionNameTable;
			gcSelectedUsers.DataSource = myPeriodLockException.SelectedUsersTable;

			CYDETOR.TelroNex.Period period = new CYDETOR.TelroNex.Period(periodNo);
			// The header shows the period's start date formatted as the year and full month name.
			new CYDETOR.TelroNex.Controls.PanelHeader(this, CYDETOR.Localization.Localizer.GetString(ToolsStringId.Header_ManageExceptions, period.StartDate.ToString("yyyy MMMM")), "");
			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Manage_Fiscal_Year.htm#t054");
		}

		#region Methods

		/// <summary>
		/// The order matters here: the save has to run before UpdateSelectedUsersGrid, because
		/// until then myFunctionName still holds the previously focused function.
		/// </summary>
		private void gridViewMain_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			// Commits a tick still open in the cell editor to the data row, so the save below sees
			// it.
			GridViewUtils.UpdateData(gridViewSelectedUsers);
			if (myModified && myFunctionName.Length > 0)
				SaveSelectedUsers();
			UpdateSelectedUsersGrid();
		}

		/// <summary>
		/// Reloads the tick list from the focused row's saved string and discards unsaved ticks.
		/// With no focused row nothing changes, and myFunctionName keeps its old value.
		/// </summary>
		private void UpdateSelectedUsersGrid()
		{
			DataRow row = (DataRow)gridViewMain.GetDataRow(gridViewMain.FocusedRowHandle);
			if (row != null)
			{
				myFunctionName = row["FunctionName"].ToString();
				string usersAndGroups = row["UsersAndGroups"].ToString();
				ConvertToSelectedUsers(usersAndGroups);
				myModified = false;
				btnApply.Enabled = false;
				btnCancel.Enabled = false;
			}
		}

		/// <summary>
		/// Ticks each row whose ID exactly equals (case-sensitive) one of the trimmed,
		/// comma-separated entries; for example "ADMIN, SALES" ticks only the rows with ID ADMIN
		/// and SALES, and clears every other row.
		/// </summary>
		private void ConvertToSelectedUsers(string usersAndGroups)
		{
			string[] userAndGroups = usersAndGroups.Split(',');
			for (int i = 0; i < userAndGroups.Length; i++)
			{
				// Split leaves the space that follows each comma, so without Trim no entry after
				// the first would match.
				userAndGroups[i] = userAndGroups[i].Trim();
			}
			DataTable selectedUsersTable = myPeriodLockException.SelectedUsersTable;
			// Holds back grid repaints while every row is rewritten; EndUpdate sits in finally so
			// the grid is re-enabled even if a row throws.
			gridViewSelectedUsers.BeginUpdate();
			try
			{
				foreach (DataRow row in selectedUsersTable.Rows)
				{
					string userOrGroup = row["ID"].ToString();
					bool tick = false;
					for (int i = 0; i < userAndGroups.Length; i++)
					{
						if (userAndGroups[i] == userOrGroup)
						{
							tick = true;
							break;
						}
					}
					row["Tick"] = tick;
					row.EndEdit();
				}
				// Marks the rewritten ticks as unchanged, so they are not seen as pending edits to
				// the table.
				selectedUsersTable.AcceptChanges();
			}
			finally
			{
				gridViewSelectedUsers.EndUpdate();
			}
		}

		private string ConvertFromSelectedUsers()
		{
			string usersAndGroups = "";
			for (int i = 0; i < gridViewSelectedUsers.RowCount; i++)
			{
				if (CYDETOR.Data.Convert.ToBoolean(gridViewSelectedUsers.GetRowCellValue(i, "Tick")))
				{
					if (usersAndGroups.Length > 0)
						usersAndGroups += ", ";
					usersAndGroups += gridViewSelectedUsers.GetRowCellValue(i, "ID").ToString();
				}
			}
			return usersAndGroups;
		}

		/// <summary>
		/// Runs only for ticks made in the grid editor, not for ticks set in code during loading.
		/// </summary>
		private void repositoryItemCheckEdit1_CheckedChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
			btnCancel.Enabled = true;
			myModified = true;
		}

		/// <summary>
		/// Sets every row the view currently shows through its row handles, then marks the list as
		/// modified just as a manual tick would.
		/// </summary>
		private void SetTickAll(bool tick)
		{
			for (int i = 0; i < gridViewSelectedUsers.RowCount; i++)
			{
				gridViewSelectedUsers.SetRowCellValue(i, "Tick", tick);
			}
			btnApply.Enabled = true;
			btnCancel.Enabled = true;
			myModified = true;
		}

		private void btnSelectAll_Click(object sender, System.EventArgs e)
		{
			SetTickAll(true);
		}

		private void btnClearAll_Click(object sender, System.EventArgs e)
		{
			SetTickAll(false);
		}

	    /// <summary>
	    /// On failure the AppException message is shown, and myModified and the buttons stay as
	    /// they were, so the edits remain pending.
	    /// </summary>
	    private void SaveSelectedUsers()
		{
			try
			{
				GridViewUtils.UpdateData(gridViewSelectedUsers);
				myPeriodLockException.SaveSelectedUsers(myFunctionName);
				myModified = false;
				btnApply.Enabled = false;
				btnCancel.Enabled = false;
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		private void btnApply_Click(object sender, System.EventArgs e)
		{
			SaveSelectedUsers();
		}

		/// <summary>
		/// Cancel throws away edits by rebuilding the ticks from the focused function's stored
		/// string.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			UpdateSelectedUsersGrid();
		}

		/// <summary>
		/// Yes saves and then closes; No closes without saving; Cancel keeps the form open by
		/// setting e.Cancel.
		/// </summary>
		private void FormPeriodLockException_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (myModified && myFunctionName.Length > 0)
			{
				// Brings the form to the front before the prompt so the question is shown over
				// this dialog.
				this.Activate();
				DialogResult result = AppMessage.ShowConfirmSaveChangesMessage();
				if (result == DialogResult.Yes)
					SaveSelectedUsers();
				else if (result == DialogResult.Cancel)
					e.Cancel = true;
			}
		}

		#endregion


		#region Windows Form Designer generated code
		/// <summary>
		/// Disposes the designer container, which owns the image list, before the base form is
		/// disposed.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPeriodLockException));
			this.gcMain = new DevExpress.XtraGrid.GridControl();
			this.gridViewMain = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colFunctionName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUsersAndGroups = new DevExpress.XtraGrid.Columns.GridColumn();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.gcSelectedUsers = new DevExpress.XtraGrid.GridControl();
			this.gridViewSelectedUsers = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColChecked = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.gridColID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.pnlSelectUser = new DevExpress.XtraEditors.PanelControl();
			this.btnClearAll = new DevExpress.XtraEditors.SimpleButton();
			this.btnSelectAll = new DevExpress.XtraEditors.SimpleButton();
			this.btnApply = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.gcMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gcSelectedUsers)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewSelectedUsers)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlSelectUser)).BeginInit();
			this.pnlSelectUser.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			this.SuspendLayout();
			// 
			// gcMain
			// 
			resources.ApplyResources(this.gcMain, "gcMain");
			this.gcMain.MainView = this.gridViewMain;
			this.gcMain.Name = "gcMain";
			this.gcMain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewMain});
			// 
			// gridViewMain
			// 
			this.gridViewMain.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFunctionName,
            this.colUsersAndGroups});
			this.gridViewMain.GridControl = this.gcMain;
			this.gridViewMain.Name = "gridViewMain";
			this.gridViewMain.OptionsBehavior.Editable = false;
			this.gridViewMain.OptionsView.ShowGroupPanel = false;
			this.gridViewMain.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewMain_FocusedRowChanged);
			// 
			// colFunctionName
			// 
			resources.ApplyResources(this.colFunctionName, "colFunctionName");
			this.colFunctionName.FieldName = "FunctionDisplayName";
			this.colFunctionName.Name = "colFunctionName";
			// 
			// colUsersAndGroups
			// 
			resources.ApplyResources(this.colUsersAndGroups, "colUsersAndGroups");
			this.colUsersAndGroups.FieldName = "UsersAndGroups";
			this.colUsersAndGroups.Name = "colUsersAndGroups";
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.gcSelectedUsers);
			this.panelControl1.Controls.Add(this.pnlSelectUser);
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.Name = "panelControl1";
			// 
			// gcSelectedUsers
			// 
			this.gcSelectedUsers.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.gcSelectedUsers, "gcSelectedUsers");
			this.gcSelectedUsers.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
			this.gcSelectedUsers.LookAndFeel.UseDefaultLookAndFeel = false;
			this.gcSelectedUsers.MainView = this.gridViewSelectedUsers;
			this.gcSelectedUsers.Name = "gcSelectedUsers";
			this.gcSelectedUsers.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemImageComboBox1});
			this.gcSelectedUsers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSelectedUsers});
			// 
			// gridViewSelectedUsers
			// 
			this.gridViewSelectedUsers.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColChecked,
            this.gridColumn3,
            this.gridColID});
			this.gridViewSelectedUsers.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.gridViewSelectedUsers.GridControl = this.gcSelectedUsers;
			this.gridViewSelectedUsers.IndicatorWidth = 4;
			this.gridViewSelectedUsers.Name = "gridViewSelectedUsers";
			this.gridViewSelectedUsers.OptionsView.ColumnAutoWidth = false;
			this.gridViewSelectedUsers.OptionsView.ShowColumnHeaders = false;
			this.gridViewSelectedUsers.OptionsView.ShowDetailButtons = false;
			this.gridViewSelectedUsers.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.gridViewSelectedUsers.OptionsView.ShowGroupPanel = false;
			this.gridViewSelectedUsers.OptionsView.ShowIndicator = false;
			this.gridViewSelectedUsers.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			// 
			// gridColChecked
			// 
			this.gridColChecked.ColumnEdit = this.repositoryItemCheckEdit1;
			resources.ApplyResources(this.gridColChecked, "gridColChecked");
			this.gridColChecked.FieldName = "Tick";
			this.gridColChecked.Name = "gridColChecked";
			this.gridColChecked.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.gridColChecked.OptionsColumn.AllowMove = false;
			this.gridColChecked.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.gridColChecked.OptionsColumn.ShowInCustomizationForm = false;
			this.gridColChecked.OptionsFilter.AllowFilter = false;
			// 
			// repositoryItemCheckEdit1
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.repositoryItemCheckEdit1.ValueGrayed = false;
			this.repositoryItemCheckEdit1.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEdit1_CheckedChanged);
			// 
			// gridColumn3
			// 
			this.gridColumn3.ColumnEdit = this.repositoryItemImageComboBox1;
			resources.ApplyResources(this.gridColumn3, "gridColumn3");
			this.gridColumn3.FieldName = "ImgIndex";
			this.gridColumn3.Name = "gridColumn3";
			this.gridColumn3.OptionsColumn.AllowFocus = false;
			this.gridColumn3.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumn3.OptionsColumn.AllowMove = false;
			this.gridColumn3.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumn3.OptionsColumn.ReadOnly = true;
			this.gridColumn3.OptionsColumn.ShowInCustomizationForm = false;
			this.gridColumn3.OptionsFilter.AllowFilter = false;
			// 
			// repositoryItemImageComboBox1
			// 
			this.repositoryItemImageComboBox1.AllowFocused = false;
			this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBox1.Buttons"))))});
			resources.ApplyResources(this.repositoryItemImageComboBox1, "repositoryItemImageComboBox1");
			this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items"), resources.GetObject("repositoryItemImageComboBox1.Items1"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items3"), resources.GetObject("repositoryItemImageComboBox1.Items4"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items5"))))});
			this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
			this.repositoryItemImageComboBox1.SmallImages = this.imageList;
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.White;
			this.imageList.Images.SetKeyName(0, "user.ico");
			this.imageList.Images.SetKeyName(1, "groupofusers.ico");
			// 
			// gridColID
			// 
			resources.ApplyResources(this.gridColID, "gridColID");
			this.gridColID.FieldName = "ID";
			this.gridColID.Name = "gridColID";
			this.gridColID.OptionsColumn.AllowFocus = false;
			this.gridColID.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.gridColID.OptionsColumn.AllowMove = false;
			this.gridColID.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.gridColID.OptionsColumn.ReadOnly = true;
			this.gridColID.OptionsColumn.ShowInCustomizationForm = false;
			this.gridColID.OptionsFilter.AllowFilter = false;
			// 
			// pnlSelectUser
			// 
			this.pnlSelectUser.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnlSelectUser.Appearance.BackColor")));
			this.pnlSelectUser.Appearance.Options.UseBackColor = true;
			this.pnlSelectUser.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlSelectUser.Controls.Add(this.btnClearAll);
			this.pnlSelectUser.Controls.Add(this.btnSelectAll);
			this.pnlSelectUser.Controls.Add(this.btnApply);
			this.pnlSelectUser.Controls.Add(this.btnCancel);
			resources.ApplyResources(this.pnlSelectUser, "pnlSelectUser");
			this.pnlSelectUser.Name = "pnlSelectUser";
			// 
			// btnClearAll
			// 
			resources.ApplyResources(this.btnClearAll, "btnClearAll");
			this.btnClearAll.Name = "btnClearAll";
			this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
			// 
			// btnSelectAll
			// 
			resources.ApplyResources(this.btnSelectAll, "btnSelectAll");
			this.btnSelectAll.Name = "btnSelectAll";
			this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
			// 
			// btnApply
			// 
			resources.ApplyResources(this.btnApply, "btnApply");
			this.btnApply.Name = "btnApply";
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// panelControl2
			// 
			this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl2.Controls.Add(this.sbtnClose);
			resources.ApplyResources(this.panelControl2, "panelControl2");
			this.panelControl2.Name = "panelControl2";
			// 
			// sbtnClose
			// 
			this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.sbtnClose, "sbtnClose");
			this.sbtnClose.Name = "sbtnClose";
			// 
			// FormPeriodLockException
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.sbtnClose;
			this.Controls.Add(this.gcMain);
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.panelControl2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormPeriodLockException";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPeriodLockException_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.gcMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gcSelectedUsers)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewSelectedUsers)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlSelectUser)).EndInit();
			this.pnlSelectUser.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
