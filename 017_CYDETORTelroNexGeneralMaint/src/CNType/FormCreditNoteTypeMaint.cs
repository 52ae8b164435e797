/*
 * Shows credit note types in a read-only grid, with add, edit and delete actions gated by access
 * rights. Add and edit open a dialog on an entity from CreditNoteTypeCommand, and delete calls the
 * command after a confirmation. The grid is never reloaded after a change. The constructor
 * subscribes UpdateDataSet to the shared DataSetUpdate broadcast, which patches, adds or removes
 * the matching grid row. Load sets CNType as the browse table's primary key, which UpdateDataSet
 * needs to find rows, and FormClosed unsubscribes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.GeneralMaint.CNType;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.CNType
{
	[SingleInstanceThreadForm]
	public class FormCreditNoteTypeMaint : DevExpress.XtraEditors.XtraForm
	{
		private DBSetting myDBSetting;
		private System.ComponentModel.IContainer components;

		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private DevExpress.XtraEditors.PanelControl panel1;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraEditors.SimpleButton btnAdd;
		private DevExpress.XtraEditors.SimpleButton btnDelete;
		private DevExpress.XtraEditors.SimpleButton btnEdit;
		private DevExpress.XtraGrid.Columns.GridColumn colCNType;
		private DevExpress.XtraGrid.Columns.GridColumn colDesc2;
		private DevExpress.XtraGrid.Columns.GridColumn colDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colIsActive;
		private DevExpress.XtraGrid.Columns.GridColumn colLastUpdate;
		private DevExpress.XtraGrid.GridControl myGridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private CreditNoteTypeCommand myCNTypeCommand;
		/// <summary>
		/// Kept so the same delegate instance can be removed when the form closes; null once
		/// removed.
		/// </summary>
		private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate = null;
		protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
		
		public FormCreditNoteTypeMaint(DBSetting dbSetting)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			
			myCNTypeCommand = CreditNoteTypeCommand.Create(dbSetting);
			this.myDBSetting = dbSetting;
			this.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
			// Subscribed for this DBSetting; the delegate is stored so FormClosed can remove it.
			CreditNoteTypeCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new CYDETOR.Application.AsyncDataSetUpdateDelegate(UpdateDataSet));
			
			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "C_N_Type_Maintenance.htm");
			CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.OpenedCreditNoteTypeMaintenanceWindow, myUserAuthentication.LoginUserID), "");
		}

		/// <summary>
		/// Expects one row in ds.Tables[0]. An Update copies it into the grid's row for that code
		/// or into a new row and focuses it, while any other action removes that row.
		/// </summary>
		private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
		{
			DataTable dataTable = (DataTable) myGridControl.DataSource;
			// No primary key means Load has not set up the table yet, and Rows.Find needs a key.
			if (dataTable.PrimaryKey.Length == 0)
				return;
			DataTable updateTable = ds.Tables[0];
			// Added rows have no Original version; other rows use it so a renamed code still finds
			// its old grid row, e.g. "CN1" renamed "CN2" finds "CN1" and overwrites it with the
			// "CN2" values.
			string cnType = (updateTable.Rows[0].RowState == DataRowState.Added)? updateTable.Rows[0]["CNType"].ToString() : updateTable.Rows[0]["CNType", DataRowVersion.Original].ToString();
			DataRow row = dataTable.Rows.Find(cnType);
			if (action == AsyncDataSetUpdateAction.Update)
			{
				if (row == null) 
					row = dataTable.NewRow();
				foreach (DataColumn column in row.Table.Columns)
				{
					// Grid columns absent from the broadcast table keep their current values.
					int index = updateTable.Columns.IndexOf(column.ColumnName);
					if (index >= 0)
						row[column] = updateTable.Rows[0][index];
				}
				row.EndEdit();
				// Still Detached means the row came from NewRow above and must be appended.
				if (row.RowState == DataRowState.Detached) 
					dataTable.Rows.Add(row);
				// Refocuses the saved row by scanning the view's rows by code.
				for (int i = 0 ; i < gridView1.RowCount ; i++)
				{
					DataRow checkRow = gridView1.GetDataRow(i);
					if (checkRow != null && checkRow["CNType"].ToString() == cnType)
					{
						gridView1.FocusedRowHandle = i;
						break;
					}
				}
			}
			else
			{
				if (row != null) 
					row.Delete();
				// Commits the delete so the row leaves the table instead of staying marked
				// Deleted; this also accepts any other pending changes in the browse table.
				dataTable.AcceptChanges();
			}
		}
		
		#region Event Handlers

		#region Form Events
		
		private void FormCreditNoteTypeMaint_Load(object sender, System.EventArgs e)
		{
			try
			{
				// A load failure shows the error and closes the window before the grid layout is
				// set up.
				myGridControl.DataSource = myCNTypeCommand.LoadBrowseTable();
				DataTable browseTable = (DataTable)myGridControl.DataSource;
				// Required for Rows.Find in UpdateDataSet.
				browseTable.PrimaryKey = new DataColumn[] { browseTable.Columns["CNType"] };
			}
			catch (CYDETOR.Application.AppException ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
				Close();
				return;
			}

			CYDETOR.TelroNex.UDF.UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
			udfUtil.SetupGrid(gridView1, "CNType", false);
			new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gridView1);
		}	
		
		/// <summary>
		/// Shortcuts act only when the matching button is enabled; KeyPreview lets the form see
		/// keys before the grid does.
		/// </summary>
		private void FormCreditNoteTypeMaint_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{			
			if (e.KeyCode == Keys.Insert && btnAdd.Enabled)
			{
				btnAdd.PerformClick();
			}
			else if (e.KeyCode == Keys.Delete && btnDelete.Enabled)
			{
				btnDelete.PerformClick();
			}
			else if (e.KeyCode == Keys.F2 && btnEdit.Enabled)
			{
				btnEdit.PerformClick();
			}
			else if (e.KeyCode == Keys.Escape)
			{
				Close();
			}
		}
		
		private void FormCreditNoteTypeMaint_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// Unsubscribes once so later broadcasts do not reach a closed form.
			if (myUpdateDataSetDelegate != null)
			{
				CreditNoteTypeCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
				myUpdateDataSetDelegate = null;
			}
		}
		#endregion
		
		#region Button
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// Nothing happens when the access right is refused.
			if (!this.myUserAuthentication.AccessRight.IsAccessible("GM_CNTYPE_NEW", true)) return;
			CreditNoteTypeEntity row;
			try{
				row = this.myCNTypeCommand.NewCreditNoteType();
			}
			catch (CYDETOR.Application.AppException ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
				return;
			}
			// The grid is not reloaded here; it changes only through UpdateDataSet when a
			// broadcast arrives.
			using (DialogCreditNoteTypeMaintenance d = new DialogCreditNoteTypeMaintenance(row))
			{
				d.ShowDialog();
			}
		}

		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			if (!this.myUserAuthentication.AccessRight.IsAccessible("GM_CNTYPE_EDIT", true)) return;
			DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
			if(row != null)
			{
				CreditNoteTypeEntity entity;
				try{
					// The entity is loaded afresh by code rather than built from the grid row.
					entity = this.myCNTypeCommand.GetCreditNoteType(row["CNType"].ToString());
				}
				catch (CYDETOR.Application.AppException ex)
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
					return;
				}
				using (DialogCreditNoteTypeMaintenance d = new DialogCreditNoteTypeMaintenance(entity))
				{
					d.ShowDialog();
				}
			}
		}
		
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			if (!this.myUserAuthentication.AccessRight.IsAccessible("GM_CNTYPE_DELETE", true)) return;
			DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
			if(row != null)
			{
				string cnType = row["CNType"].ToString();
				// Deletes only after the user confirms; command errors are shown and the grid is
				// left as is.
				if (AppMessage.ShowConfirmMessage(Localizer.GetString(CYDETORStringId.ConfirmDeleteDocument, myCNTypeCommand.DisplayName, cnType)))
				{
					try
					{
						myCNTypeCommand.DeleteCreditNoteType(cnType);
					}
					catch (CYDETOR.Application.AppException ex)
					{
						CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
					}
				}
			}
		}
		#endregion
		
		#region Grid
		private void myGridControl_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-click edits the focused row only when editing is enabled.
			if (btnEdit.Enabled)
				btnEdit.PerformClick();
		}
		#endregion
		
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are disposed only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCreditNoteTypeMaint));
			this.panel1 = new DevExpress.XtraEditors.PanelControl();
			this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
			this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
			this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
			this.myGridControl = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colCNType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLastUpdate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
			((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.myGridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panel1.Controls.Add(this.btnDelete);
			this.panel1.Controls.Add(this.btnEdit);
			this.panel1.Controls.Add(this.btnAdd);
			this.panel1.Name = "panel1";
			// 
			// btnDelete
			// 
			resources.ApplyResources(this.btnDelete, "btnDelete");
			this.btnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("btnDelete.Appearance.ForeColor")));
			this.btnDelete.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("btnDelete.Appearance.GradientMode")));
			this.btnDelete.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Appearance.Image")));
			this.btnDelete.Appearance.Options.UseForeColor = true;
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnEdit
			// 
			resources.ApplyResources(this.btnEdit, "btnEdit");
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnAdd
			// 
			resources.ApplyResources(this.btnAdd, "btnAdd");
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// myGridControl
			// 
			resources.ApplyResources(this.myGridControl, "myGridControl");
			// 
			// myGridControl.EmbeddedNavigator
			// 
			this.myGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("myGridControl.EmbeddedNavigator.AccessibleDescription");
			this.myGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("myGridControl.EmbeddedNavigator.AccessibleName");
			this.myGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("myGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
			this.myGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myGridControl.EmbeddedNavigator.Anchor")));
			this.myGridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myGridControl.EmbeddedNavigator.BackgroundImage")));
			this.myGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("myGridControl.EmbeddedNavigator.BackgroundImageLayout")));
			this.myGridControl.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("myGridControl.EmbeddedNavigator.Buttons.Append.Hint");
			this.myGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Hint");
			this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.myGridControl.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("myGridControl.EmbeddedNavigator.Buttons.Edit.Hint");
			this.myGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("myGridControl.EmbeddedNavigator.Buttons.EndEdit.Hint");
			this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.myGridControl.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("myGridControl.EmbeddedNavigator.Buttons.Remove.Hint");
			this.myGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.myGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myGridControl.EmbeddedNavigator.ImeMode")));
			this.myGridControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("myGridControl.EmbeddedNavigator.MaximumSize")));
			this.myGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("myGridControl.EmbeddedNavigator.TextLocation")));
			this.myGridControl.EmbeddedNavigator.ToolTip = resources.GetString("myGridControl.EmbeddedNavigator.ToolTip");
			this.myGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("myGridControl.EmbeddedNavigator.ToolTipIconType")));
			this.myGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("myGridControl.EmbeddedNavigator.ToolTipTitle");
			this.myGridControl.MainView = this.gridView1;
			this.myGridControl.Name = "myGridControl";
			this.myGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
			this.myGridControl.UseEmbeddedNavigator = true;
			this.myGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
			this.myGridControl.DoubleClick += new System.EventHandler(this.myGridControl_DoubleClick);
			// 
			// gridView1
			// 
			resources.ApplyResources(this.gridView1, "gridView1");
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCNType,
            this.colDescription,
            this.colDesc2,
            this.colLastUpdate,
            this.colIsActive});
			this.gridView1.GridControl = this.myGridControl;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
			this.gridView1.OptionsBehavior.Editable = false;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			// 
			// colCNType
			// 
			resources.ApplyResources(this.colCNType, "colCNType");
			this.colCNType.FieldName = "CNType";
			this.colCNType.Name = "colCNType";
			this.colCNType.OptionsColumn.AllowEdit = false;
			// 
			// colDescription
			// 
			resources.ApplyResources(this.colDescription, "colDescription");
			this.colDescription.FieldName = "Description";
			this.colDescription.Name = "colDescription";
			this.colDescription.OptionsColumn.AllowEdit = false;
			// 
			// colDesc2
			// 
			resources.ApplyResources(this.colDesc2, "colDesc2");
			this.colDesc2.FieldName = "Desc2";
			this.colDesc2.Name = "colDesc2";
			this.colDesc2.OptionsColumn.AllowEdit = false;
			// 
			// colLastUpdate
			// 
			resources.ApplyResources(this.colLastUpdate, "colLastUpdate");
			this.colLastUpdate.FieldName = "LastUpdate";
			this.colLastUpdate.Name = "colLastUpdate";
			this.colLastUpdate.OptionsColumn.AllowEdit = false;
			// 
			// colIsActive
			// 
			resources.ApplyResources(this.colIsActive, "colIsActive");
			this.colIsActive.ColumnEdit = this.repositoryItemCheckEdit1;
			this.colIsActive.FieldName = "IsActive";
			this.colIsActive.Name = "colIsActive";
			this.colIsActive.OptionsColumn.AllowEdit = false;
			// 
			// repositoryItemCheckEdit1
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			this.repositoryItemCheckEdit1.ValueChecked = "T";
			this.repositoryItemCheckEdit1.ValueUnchecked = "F";
			// 
			// panelHeader1
			// 
			resources.ApplyResources(this.panelHeader1, "panelHeader1");
			this.panelHeader1.HelpTopicId = "C_N_Type_Maintenance.htm";
			this.panelHeader1.Name = "panelHeader1";
			// 
			// FormCreditNoteTypeMaint
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.myGridControl);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelHeader1);
			this.KeyPreview = true;
			this.Name = "FormCreditNoteTypeMaint";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormCreditNoteTypeMaint_FormClosed);
			this.Load += new System.EventHandler(this.FormCreditNoteTypeMaint_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormCreditNoteTypeMaint_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.myGridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
