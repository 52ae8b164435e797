/*
 * Lists member types in a read-only grid and routes add, edit and delete through
 * MemberTypeCommand, each gated by an access right. The grid table is never edited directly. The
 * constructor registers UpdateDataSet with the shared MemberTypeCommand.DataSetUpdate, and the
 * command hands saved or deleted rows to it. Those rows are matched to grid rows by the MemberType
 * primary key set in Load and Refresh. FormClosed removes the registration, so the shared updater
 * no longer holds the closed form.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;

using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.ActivityStream;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.MemberTypeMaintenance
{
	[SingleInstanceThreadForm]
	public class FormMemberTypeMaintenance : DevExpress.XtraEditors.XtraForm
	{
		private CYDETOR.Data.DBSetting myDBSetting;
		private MemberTypeCommand myMemberTypeCommand;
		/// <summary>
		/// Kept so that FormClosed can remove the exact delegate instance that the constructor
		/// registered.
		/// </summary>
		private CYDETOR.Application.AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
		protected UserAuthentication myUserAuthentication;

		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraGrid.Columns.GridColumn colDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colLevel;
		private DevExpress.XtraGrid.Columns.GridColumn colMemberType;
		private DevExpress.XtraGrid.GridControl myGridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraEditors.PanelControl panel1;
		private DevExpress.XtraEditors.SimpleButton btnAdd;
		private DevExpress.XtraEditors.SimpleButton btnDelete;
		private DevExpress.XtraEditors.SimpleButton btnEdit;
		private DevExpress.XtraEditors.SimpleButton sBtnRefresh;
		private System.ComponentModel.IContainer components;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;

		public FormMemberTypeMaintenance(CYDETOR.Data.DBSetting dbSetting)
		{
			InitializeComponent();

			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			// Create only builds an implementation for the SQL server type.
			myMemberTypeCommand = MemberTypeCommand.Create(dbSetting);
			myDBSetting = dbSetting;

			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			// Registers UpdateDataSet under this database setting, which is also the setting
			// MemberTypeCommand passes when it broadcasts saved and deleted rows.
			MemberTypeCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));
            Activity.Log(myDBSetting, "", 0, 0, CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.OpenedMemberTypeMaintenanceWindow, myUserAuthentication.LoginUserID), "");
		}

		/// <summary>
		/// Applies one changed row to the grid table: the Update action inserts or overwrites the
		/// row, and any other action deletes it.
		/// </summary>
		private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
		{
			DataTable t = (DataTable) myGridControl.DataSource;
			// Rows.Find needs a primary key, and the key is set only after Load or Refresh has
			// loaded the table.
			if (t.PrimaryKey.Length == 0)
				return;

			DataTable tableToUpdate = ds.Tables[0];
			// Added rows are looked up by their current key and other rows by their original key,
			// so a renamed row is still found: a row renamed from GOLD to SILVER is found as GOLD
			// and then overwritten with SILVER.
			string memberType = (tableToUpdate.Rows[0].RowState == DataRowState.Added) ? tableToUpdate.Rows[0]["MemberType"].ToString() : tableToUpdate.Rows[0]["MemberType", DataRowVersion.Original].ToString();
			DataRow row2Update = t.Rows.Find(memberType);

			if (action == AsyncDataSetUpdateAction.Update)
			{
				if (row2Update == null)
					row2Update = t.NewRow();
				// Copies only the columns both tables share, matched by name; grid columns missing
				// from the incoming row keep their values.
				foreach (DataColumn column in row2Update.Table.Columns)
				{
					int index = tableToUpdate.Columns.IndexOf(column.ColumnName);
					if (index >= 0)
						row2Update[column] = tableToUpdate.Rows[0][index];
				}
				row2Update.EndEdit();

				// A row made by NewRow is still detached after editing and must be added before it
				// appears in the grid.
				if (row2Update.RowState == DataRowState.Detached)
					t.Rows.Add(row2Update);

				// Moves focus to the first grid row, in view order, whose MemberType equals the
				// lookup key.
				for (int i = 0; i < gridView1.RowCount; i++)
				{
					DataRow row = gridView1.GetDataRow(i);
					if (row != null && row["MemberType"].ToString() == memberType)
					{
						gridView1.FocusedRowHandle = i;
						break;
					}
				}
			}
			else
			{
				// Delete on an unchanged row only marks it; AcceptChanges then removes it from the
				// table, so the grid drops it.
				if (row2Update != null)
					row2Update.Delete();
				t.AcceptChanges();
			}
		}

		/// <summary>
		/// If loading fails, the error is shown and the form closes before the grid setup below
		/// runs.
		/// </summary>
		private void FormMemberTypeMaintenance_Load(object sender, EventArgs e)
		{
			try
			{
				myGridControl.DataSource = myMemberTypeCommand.LoadBrowseTable();
				DataTable browseTable = (DataTable)myGridControl.DataSource;
				browseTable.PrimaryKey = new DataColumn[] { browseTable.Columns["MemberType"] };
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
				this.Close();
				return;
			}
			new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting).SetupGrid(gridView1, "MemberType", false);
			new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gridView1);
		}

		/// <summary>
		/// KeyPreview is set, so these shortcuts fire even while the grid has focus; Insert, Delete
		/// and F2 act only while their button is enabled.
		/// </summary>
		private void FormMemberTypeMaintenance_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Insert && btnAdd.Enabled)
				this.btnAdd.PerformClick();
			else if (e.KeyCode == Keys.Delete && btnDelete.Enabled)
				this.btnDelete.PerformClick();
			else if (e.KeyCode == Keys.F2 && btnEdit.Enabled)
				this.btnEdit.PerformClick();
			else if (e.KeyCode == Keys.F5)
				this.sBtnRefresh.PerformClick();
			else if (e.KeyCode == Keys.Escape)
				this.Close();
		}

		/// <summary>
		/// Opens the dialog on a blank entity; the grid changes only when SaveMemberType broadcasts
		/// the saved row to UpdateDataSet.
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("GM_MEMBERTYPE_NEW", this))
				return;

			MemberTypeEntity entity;

			try
			{
				entity = myMemberTypeCommand.NewMemberType();
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
				return;
			}

			using (DialogMemberTypeMaintenance dialog = new DialogMemberTypeMaintenance(entity))
			{
				dialog.ShowDialog();
			}
		}

		private void btnEdit_Click(object sender, EventArgs e)
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("GM_MEMBERTYPE_EDIT", this))
				return;

			// Works on the focused grid row but reloads the record from the database by its key
			// instead of using the grid values.
			DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
			if (row != null)
			{
				MemberTypeEntity entity;
				try
				{
					entity = myMemberTypeCommand.GetMemberType(row["MemberType"].ToString());
				}
				catch (AppException ex)
				{
					AppMessage.ShowErrorMessage(ex.Message);
					return;
				}

				using (DialogMemberTypeMaintenance dialog = new DialogMemberTypeMaintenance(entity))
				{
					dialog.ShowDialog();
				}
			}
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("GM_MEMBERTYPE_DELETE", this))
				return;

			DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
			if (row != null)
			{
				string memberType = row["MemberType"].ToString();
                if (AppMessage.ShowConfirmMessage(CYDETOR.Localization.Localizer.GetString(CYDETORStringId.GenericDeleteConfirmMessage, myMemberTypeCommand.DisplayName, memberType)))
				{
					try
					{
						// On success the grid row is removed by the Delete broadcast that
						// DeleteMemberType sends, not by this handler.
						myMemberTypeCommand.DeleteMemberType(memberType);
					}
					catch (System.Data.DBConcurrencyException)
					{
                        AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.ErrorRowUpdatedOrDeleted));
					}
					catch (CYDETOR.TelroNex.ContextException.MissingMasterDataException ex)
					{
                        AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.ErrorMsg_DeletionMemberTypeFails, memberType, DataHelper.GetDisplayName(ex.DepentByTableName)));
					}
					catch (AppException ex)
					{
						AppMessage.ShowErrorMessage(ex.Message);
					}
				}
			}
		}

		/// <summary>
		/// Double-click edits only while the Edit button is enabled, matching F2.
		/// </summary>
		private void gridView1_DoubleClick(object sender, EventArgs e)
		{
			if (btnEdit.Enabled)
				this.btnEdit.PerformClick();
		}

		/// <summary>
		/// Replaces the grid table with a fresh load; the key must be set again, or UpdateDataSet
		/// would ignore every change.
		/// </summary>
		private void sBtnRefresh_Click(object sender, EventArgs e)
		{
			myGridControl.DataSource = myMemberTypeCommand.LoadBrowseTable();
			DataTable browseTable = (DataTable)myGridControl.DataSource;
			browseTable.PrimaryKey = new DataColumn[] { browseTable.Columns["MemberType"] };
		}

		/// <summary>
		/// Unregisters from the shared static updater, which would otherwise keep a reference to
		/// this closed form; nulling the field makes a repeat call do nothing.
		/// </summary>
		private void FormMemberTypeMaintenance_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (myUpdateDataSetDelegate != null)
			{
				MemberTypeCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
				myUpdateDataSetDelegate = null;
			}
		}

		#region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMemberTypeMaintenance));
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.sBtnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.myGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colMemberType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.sBtnRefresh);
            this.panel1.Controls.Add(this.btnDelete);
            this.panel1.Controls.Add(this.btnEdit);
            this.panel1.Controls.Add(this.btnAdd);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // sBtnRefresh
            // 
            resources.ApplyResources(this.sBtnRefresh, "sBtnRefresh");
            this.sBtnRefresh.Name = "sBtnRefresh";
            this.sBtnRefresh.Click += new System.EventHandler(this.sBtnRefresh_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("btnDelete.Appearance.ForeColor")));
            this.btnDelete.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.btnDelete, "btnDelete");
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
            this.myGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.myGridControl.MainView = this.gridView1;
            this.myGridControl.Name = "myGridControl";
            this.myGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.myGridControl.UseEmbeddedNavigator = true;
            this.myGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colMemberType,
            this.colDescription,
            this.colLevel});
            this.gridView1.GridControl = this.myGridControl;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // colMemberType
            // 
            resources.ApplyResources(this.colMemberType, "colMemberType");
            this.colMemberType.FieldName = "MemberType";
            this.colMemberType.Name = "colMemberType";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colLevel
            // 
            resources.ApplyResources(this.colLevel, "colLevel");
            this.colLevel.FieldName = "Level";
            this.colLevel.Name = "colLevel";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // FormMemberTypeMaintenance
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.myGridControl);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelHeader1);
            this.KeyPreview = true;
            this.Name = "FormMemberTypeMaintenance";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMemberTypeMaintenance_FormClosed);
            this.Load += new System.EventHandler(this.FormMemberTypeMaintenance_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMemberTypeMaintenance_KeyDown);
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
