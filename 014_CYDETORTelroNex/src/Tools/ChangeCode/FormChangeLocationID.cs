/*
 * Renames location codes in bulk from a grid of old-code/new-code pairs, with a check box that
 * reverses the rule for whether the new code may already exist. The constructor wires the shared
 * database setting, the change-code service and the grid into the base form, and Load builds the
 * bound DataTable and the lookup editor for the old-code column. The base form calls
 * ChangeCodeClick, which commits grid edits, asks for a confirmation and the user's password when
 * the box is checked, validates every row, then hands off to ChangeLocation. ChangeLocation
 * deletes each row that changes, so any rows left in the grid afterwards are the failures the
 * summary reports.
 */
namespace CYDETOR.TelroNex.Tools.ChangeCode
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Columns;
	using CYDETOR.Application;
	using CYDETOR.Data;
	using CYDETOR.TelroNex;
	using CYDETOR.TelroNex.XtraUtils;
	using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
	using CYDETOR.TelroNex.Authentication;
	using CYDETOR.TelroNex.ActivityStream;
	using CYDETOR.TelroNex.Help;
	using CYDETOR.Localization;

	/// <summary>
	/// Uses myDBSetting, myChangeCode, the status log, progress bar and Add/Delete buttons from
	/// FormChangeCodeBase, since this class does not declare them.
	/// </summary>
	public class FormChangeLocationID : FormChangeCodeBase
	{
		#region Private Members
		/// <summary>
		/// Data source of gridControl1, with one LocationID/NewLocationID pair per row; rows are
		/// removed as their change succeeds.
		/// </summary>
		DataTable myLocationTable;
		/// <summary>
		/// Fills the old-code column's lookup with existing locations; it is refreshed on Activated
		/// and after each run so renamed codes show up.
		/// </summary>
		LocationLookupEditBuilder myLocationLookupEditBuilder;
		#endregion

		#region Construction and Finalization
		public FormChangeLocationID(DBSetting aDBSetting)
		{
			this.InitializeComponent();
			this.AfterInitializeComponent();

			this.Icon = CYDETOR.TelroNex.Application.Icon;

			// myDBSetting must be assigned before ChangeCode.Create uses it, and the grid fields
			// can only be handed to the base after InitializeComponent has created them.
			myDBSetting = aDBSetting;
			myChangeCode = ChangeCode.Create(myDBSetting);	
			myGridControl = gridControl1;
			myGridView = gridView1;
		}
		#endregion

		#region Windows Forms Designer generated code
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.CheckEdit ckEdtChangeOperation;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
		private DevExpress.XtraGrid.Columns.GridColumn colLocationID;
		private DevExpress.XtraGrid.Columns.GridColumn colNewLocationID;
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChangeLocationID));
			this.colLocationID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.colNewLocationID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.ckEdtChangeOperation = new DevExpress.XtraEditors.CheckEdit();
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			((System.ComponentModel.ISupportInitialize)(this.chkedtShowStatusLog.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memoedtStatusLog.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).BeginInit();
			this.pnMiddle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtChangeOperation.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// panelHeader
			// 
			resources.ApplyResources(this.panelHeader, "panelHeader");
			this.panelHeader.HelpTopicId = "Change_Location.htm";
			// 
			// chkedtShowStatusLog.Properties
			// 
			this.chkedtShowStatusLog.Properties.Caption = resources.GetString("chkedtShowStatusLog.Properties.Caption");
			// 
			// memoedtStatusLog
			// 
			resources.ApplyResources(this.memoedtStatusLog, "memoedtStatusLog");
			// 
			// pnMiddle
			// 
			this.pnMiddle.Controls.Add(this.gridControl1);
			this.pnMiddle.Controls.Add(this.ckEdtChangeOperation);
			resources.ApplyResources(this.pnMiddle, "pnMiddle");
			this.pnMiddle.Controls.SetChildIndex(this.ckEdtChangeOperation, 0);
			this.pnMiddle.Controls.SetChildIndex(this.gridControl1, 0);
			this.pnMiddle.Controls.SetChildIndex(this.sbtnAdd, 0);
			this.pnMiddle.Controls.SetChildIndex(this.sbtnDelete, 0);
			// 
			// progressBarControl1
			// 
			resources.ApplyResources(this.progressBarControl1, "progressBarControl1");
			// 
			// sbtnAdd
			// 
			this.sbtnAdd.Click += new System.EventHandler(this.sbtnAdd_Click);
			// 
			// colLocationID
			// 
			resources.ApplyResources(this.colLocationID, "colLocationID");
			this.colLocationID.ColumnEdit = this.repositoryItemLookUpEdit1;
			this.colLocationID.FieldName = "LocationID";
			this.colLocationID.Name = "colLocationID";
			// 
			// repositoryItemLookUpEdit1
			// 
			resources.ApplyResources(this.repositoryItemLookUpEdit1, "repositoryItemLookUpEdit1");
			this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit1.Buttons"))))});
			this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
			// 
			// colNewLocationID
			// 
			resources.ApplyResources(this.colNewLocationID, "colNewLocationID");
			this.colNewLocationID.FieldName = "NewLocationID";
			this.colNewLocationID.Name = "colNewLocationID";
			// 
			// ckEdtChangeOperation
			// 
			resources.ApplyResources(this.ckEdtChangeOperation, "ckEdtChangeOperation");
			this.ckEdtChangeOperation.Name = "ckEdtChangeOperation";
			this.ckEdtChangeOperation.Properties.Caption = resources.GetString("ckEdtChangeOperation.Properties.Caption");
			this.ckEdtChangeOperation.TabStop = false;
			this.ckEdtChangeOperation.CheckedChanged += new System.EventHandler(this.ckEdtChangeOperation_CheckedChanged);
			// 
			// gridControl1
			// 
			resources.ApplyResources(this.gridControl1, "gridControl1");
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.UseEmbeddedNavigator = true;
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colLocationID,
            this.colNewLocationID});
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsCustomization.AllowColumnMoving = false;
			this.gridView1.OptionsCustomization.AllowFilter = false;
			this.gridView1.OptionsCustomization.AllowGroup = false;
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "FormChangeLocationID";
			this.Activated += new System.EventHandler(this.FormChangeLocationID_Activated);
			this.Load += new System.EventHandler(this.FormChangeLocationID_Load);
			((System.ComponentModel.ISupportInitialize)(this.chkedtShowStatusLog.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memoedtStatusLog.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).EndInit();
			this.pnMiddle.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtChangeOperation.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region Event Handlers
	

		private void FormChangeLocationID_Load(object sender, System.EventArgs e)
		{
			this.SetupRemoteChangeCode();

			// Needs myDBSetting for the schema query, so it runs in Load rather than before the
			// constructor has finished.
			InitializeDataTable();

			// Location combo box.
			myLocationLookupEditBuilder = new LocationLookupEditBuilder();
			myLocationLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEdit1, myDBSetting);
			sbtnDeleteVisible();

			FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);	
			formControlUtil.InitControls(this);

			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader, "Change_Location.htm");

            // Log activity
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ToolsStringId.OpenedChangeLocationWindow, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");
		}

		/// <summary>
		/// LocationID gets no length limit because it is chosen from the lookup; NewLocationID is
		/// typed freely, so its MaxLength copies the Location column's width from a schema query,
		/// so the grid cannot accept a code longer than the database holds.
		/// </summary>
		private void InitializeDataTable()
		{
			myLocationTable = new DataTable();
			myLocationTable.Columns.Add("LocationID", typeof(string));

			DataColumn col = new DataColumn("NewLocationID", typeof(string));
			DataTable schema = myDBSetting.GetSchema("SELECT Location FROM Location");
			col.MaxLength = schema.Columns[0].MaxLength;
			myLocationTable.Columns.Add(col);

			gridControl1.DataSource = myLocationTable;
		}

		/// <summary>
		/// Adds an all-null row and focuses it; with two rows already present the new one has
		/// handle RowCount - 1 = 2.
		/// </summary>
		private void sbtnAdd_Click(object sender, System.EventArgs e)
		{
			DataRow aRow = myLocationTable.NewRow();
			aRow.BeginEdit();
			aRow["LocationID"] = DBNull.Value;	
			aRow["NewLocationID"] = DBNull.Value;	
			aRow.EndEdit();
			myLocationTable.Rows.Add(aRow);

			gridView1.FocusedRowHandle = gridView1.RowCount - 1;
			gridControl1.Focus();	
			sbtnDeleteVisible();
		}

		/// <summary>
		/// The finally block restores the cursor on every exit, but each early return skips the
		/// sbtnDeleteVisible call after it.
		/// </summary>
		protected override void ChangeCodeClick()
		{
			Cursor savedCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			try
			{
				// Pushes any cell still being edited into myLocationTable, so validation and the
				// change see the text the user just typed.
				CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
				SetProgressBar();

				if (ckEdtChangeOperation.Checked)
				{
					if (!AppMessage.ShowConfirmMessage(Localizer.GetString(ToolsStringId.ConfirmMessage_CannotSplitBackAfterMerge)))
                        return;

					using (FormGetUserPassword frm = new FormGetUserPassword())
					{
						if (frm.ShowDialog() == DialogResult.OK)
						{
                            // A null result means the password did not authenticate the logged-in
                            // user, so the run stops before anything changes.
                            if (UserAuthentication.Authenticate(myDBSetting, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID, frm.Password) == null)
                            {
                                AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_InvalidPassword2));
                                return;
                            }
						}
						else
							return;
					}
				}

				if (ValidateGridview() == false)
					return;

				// Position 1 marks validation as passed; ChangeLocation then adds one step per
				// row.
				UpdateProgress(1);
				memoedtStatusLog.Text = Localizer.GetString(ToolsStringId.Status_InputCorrect);
				memoedtStatusLog.Update();

				ChangeLocation();

				// Only failed rows remain after ChangeLocation; with three rows where one fails,
				// RowCount is 1 and the log gets a single "1) old to new" entry.
				if (gridView1.RowCount > 0)
				{
					// Some codes were not changed.
					String message = Environment.NewLine + Environment.NewLine + Localizer.GetString(ToolsStringId.ErrorMessage_FailedToChangeLocationCode);
					for (int i = 0; i < gridView1.RowCount; i++)
						message += Environment.NewLine + (i + 1).ToString() + ") "
									   + gridView1.GetRowCellValue(i, colLocationID).ToString()
									   + Localizer.GetString(ToolsStringId.Code_To)
									   + gridView1.GetRowCellValue(i, colNewLocationID).ToString();
					memoedtStatusLog.Text += message;

					AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_FailedToChangeLocationCodeInGridToNewLocationCode));		
					if (!chkedtShowStatusLog.Checked)
						chkedtShowStatusLog.Checked = true;
				}
				else
				{
					String message = Localizer.GetString(ToolsStringId.ShowMessage_ChangeLocationCodeCompleted);
					if (this.Text.StartsWith("Remote"))
						message += " " + Localizer.GetString(ToolsStringId.ShowMessage_WaitSyncToCompleteAllChangeCode);
					memoedtStatusLog.Text += Environment.NewLine + Environment.NewLine + message;
					AppMessage.ShowMessage(message);						
				}
			}
			finally
			{
				Cursor.Current = savedCursor;
			}

			// re-enable/disable the delete button
			sbtnDeleteVisible();

		}

		/// <summary>
		/// Stops at the first problem, shows its message and focuses the offending row and column.
		/// Checks run in this order: blank old code, blank new code, new code equal to the old
		/// ignoring case, then a database existence check that must be true when the box is checked
		/// and false otherwise. A second pass compares every pair of rows case-insensitively for a
		/// repeated old or new code.
		/// </summary>
		private bool ValidateGridview()
		{
			if (gridView1.RowCount < 1)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_EnterLocationCodeToChange));		
				sbtnAdd.Focus();
				return false;
			}

			for (int i = 0; i < gridView1.RowCount; i++)
			{
				// Check for blank and invalid location codes.
				String locationID = gridView1.GetRowCellValue(i, colLocationID).ToString();
				String newLocationID = gridView1.GetRowCellValue(i, colNewLocationID).ToString();

				GridColumn invalidCell = null;
				if (locationID.Length == 0)
				{
					AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_SelectExistingLocationCode));		
					invalidCell = colLocationID;
				}
				else if (newLocationID.Length == 0)
				{
					AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_EnterNewLocationCode));
					invalidCell = colNewLocationID;
				}
				else if (String.Compare(locationID, newLocationID, true) == 0)
				{
					AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_NewLocationCodeMustDiffWithOldLocationCode));
					invalidCell = colNewLocationID;
				}
				else
				{
					// Makes one database query per row, and only for rows that passed the local
					// checks.
					bool newExist = myChangeCode.QueryLocationExist(newLocationID);
					if (ckEdtChangeOperation.Checked && !newExist)
					{
						AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_LocationCodeMustExist));		
						invalidCell = colNewLocationID;
					}
					else if (!ckEdtChangeOperation.Checked && newExist)
					{
						AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_LocationCodeMustNotExist));		
						invalidCell = colNewLocationID;
					}
				}

				if (invalidCell != null)
				{
					gridView1.ClearSelection();
					gridView1.FocusedRowHandle = i;
					gridView1.SelectRow(i);
					gridView1.FocusedColumn = invalidCell;
					gridControl1.Focus();
					return false;
				}
			}

			for (int i = 0; i < gridView1.RowCount; i++)
			{
				for (int j = 0; j < gridView1.RowCount; j++)
				{
					// Reports 1-based row numbers; if rows 1 and 3 share "A"/"a", the first hit is
					// i = 0, j = 2, giving 1 and 3.
					if (i != j && gridView1.GetRowCellValue(i, colLocationID).ToString().ToUpper() == gridView1.GetRowCellValue(j, colLocationID).ToString().ToUpper())
					{
						AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_SpecifyExistingLocationCode, (i+1).ToString(), (j+1).ToString()));
						gridView1.ClearSelection();
						gridView1.FocusedRowHandle = i;
						gridView1.SelectRow(i);
						gridView1.FocusedColumn = colLocationID;
						gridControl1.Focus();
						return false;
					}
					else if (i != j && gridView1.GetRowCellValue(i, colNewLocationID).ToString().ToUpper() == gridView1.GetRowCellValue(j, colNewLocationID).ToString().ToUpper())
					{
						AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_SpecifySameNewLocationCode, (i + 1).ToString(), (j + 1).ToString()));
						gridView1.ClearSelection();
						gridView1.FocusedRowHandle = i;
						gridView1.SelectRow(i);
						gridView1.FocusedColumn = colNewLocationID;
						gridControl1.Focus();
						return false;
					}
				}
			}
			
			return true;
		}

		/// <summary>
		/// Loops over the array returned by Select() rather than Rows, so row.Delete inside the
		/// loop does not disturb the enumeration.
		/// </summary>
		private void ChangeLocation()
		{
			foreach (DataRow row in myLocationTable.Select())
			{
				bool changed = false;
				try
				{
					// Try to simply change the location code.
					changed = myChangeCode.ChangeLocation(row["LocationID"].ToString(), row["NewLocationID"].ToString());
				}
				catch (PrimaryKeyException)
				{
					// On PrimaryKeyException, changed stays false, so this line is followed by the
					// general failure line below.
					memoedtStatusLog.Text += Environment.NewLine + Localizer.GetString(ToolsStringId.Status_LocationCodeAlreayUsedByOthers, row["NewLocationID"].ToString());
					memoedtStatusLog.Update();
				}

				if (changed)
				{
					memoedtStatusLog.Text += Environment.NewLine + Localizer.GetString(ToolsStringId.Status_ChangeLocationCodeSuccessfully, row["LocationID"].ToString(), row["NewLocationID"].ToString());
					memoedtStatusLog.Update();
					row.Delete();
                    // Writes the whole status log so far as the activity detail, not just this
                    // row's line.
                    Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ToolsStringId.ChangedLocation, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), memoedtStatusLog.Text);
				}
				else
				{
					memoedtStatusLog.Text += Environment.NewLine + Localizer.GetString(ToolsStringId.Status_FailedToChangeLocationCode, row["LocationID"].ToString(), row["NewLocationID"].ToString());
					memoedtStatusLog.Update();
				}
				
				// Advances once per row, whether the row changed or not.
				this.UpdateProgress(progressBarControl1.Position + 1);
			}

			// Commits the deletions so the table, and therefore the grid, holds only the rows that
			// failed.
			myLocationTable.AcceptChanges();
			// refresh to get the changed locations.
			myLocationLookupEditBuilder.Refresh(repositoryItemLookUpEdit1);
		}

		/// <summary>
		/// Reloads the location list each time the window regains focus.
		/// </summary>
		private void FormChangeLocationID_Activated(object sender, System.EventArgs e)
		{
			myLocationLookupEditBuilder.Refresh(repositoryItemLookUpEdit1);
		}

		/// <summary>
		/// Only warns when the box becomes checked while IsPosSyncEnable returns true; the box
		/// stays checked either way.
		/// </summary>
		private void ckEdtChangeOperation_CheckedChanged(object sender, System.EventArgs e)
		{
			if (ckEdtChangeOperation.Checked && myChangeCode.IsPosSyncEnable())
				AppMessage.ShowWarningMessage(this, Localizer.GetString(ToolsStringId.Message_LocationCodeMergeSwapWarning));
		}
		#endregion
	}
}
