/*
 * Lets the user pair existing user IDs with replacement IDs in a grid and sends each pair to the
 * change-code object set up in the constructor. On load, the form builds a two-column DataTable,
 * binds it to the grid and fills the lookup editor used for the old ID column. ChangeCodeClick
 * first commits any pending cell edit, then runs ValidateGridview, then UpdateItemCode.
 * UpdateItemCode deletes each row that changed successfully, so only failed pairs stay in the grid
 * for the error report. The table, the grid view and the status memo are shared by all these
 * steps, and the lookup list is refreshed after updates and whenever the form is activated.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Tools.ChangeCode
{
	public class FormChangeUserID : FormChangeCodeBase
	{
		private System.ComponentModel.IContainer components;

		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
		private DevExpress.XtraGrid.Columns.GridColumn colNewUserID;
		private DevExpress.XtraGrid.Columns.GridColumn colUserID;
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		/// <summary>
		/// Bound to gridControl1. After UpdateItemCode, the rows it still holds are exactly the
		/// pairs that failed to change.
		/// </summary>
		private DataTable myUserTable;
		private UserLookupEditBuilder myUserLookupEditBuilder;

		/// <summary>
		/// Used by ValidateGridview to stop the logged-in user's own ID from being changed.
		/// </summary>
		private UserAuthentication myUserAuthentication;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChangeUserID));
			this.colUserID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.colNewUserID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			((System.ComponentModel.ISupportInitialize)(this.chkedtShowStatusLog.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memoedtStatusLog.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).BeginInit();
			this.pnMiddle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// panelHeader
			// 
			resources.ApplyResources(this.panelHeader, "panelHeader");
			this.panelHeader.HelpTopicId = "Change_User_ID.htm";
			// 
			// chkedtShowStatusLog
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
			resources.ApplyResources(this.pnMiddle, "pnMiddle");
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
			// colUserID
			// 
			resources.ApplyResources(this.colUserID, "colUserID");
			this.colUserID.ColumnEdit = this.repositoryItemLookUpEdit1;
			this.colUserID.FieldName = "UserID";
			this.colUserID.Name = "colUserID";
			// 
			// repositoryItemLookUpEdit1
			// 
			resources.ApplyResources(this.repositoryItemLookUpEdit1, "repositoryItemLookUpEdit1");
			this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit1.Buttons"))))});
			this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
			// 
			// colNewUserID
			// 
			resources.ApplyResources(this.colNewUserID, "colNewUserID");
			this.colNewUserID.FieldName = "NewUserID";
			this.colNewUserID.Name = "colNewUserID";
			// 
			// gridControl1
			// 
			resources.ApplyResources(this.gridControl1, "gridControl1");
			this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.UseEmbeddedNavigator = true;
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colUserID,
            this.colNewUserID});
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsCustomization.AllowColumnMoving = false;
			this.gridView1.OptionsCustomization.AllowFilter = false;
			this.gridView1.OptionsCustomization.AllowGroup = false;
			this.gridView1.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridView1_ValidatingEditor);
			// 
			// FormChangeUserID
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "FormChangeUserID";
			this.Activated += new System.EventHandler(this.FormChangeUserID_Activated);
			this.Load += new System.EventHandler(this.FormChangeUserID_Load);
			((System.ComponentModel.ISupportInitialize)(this.chkedtShowStatusLog.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memoedtStatusLog.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).EndInit();
			this.pnMiddle.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Stores the setting and change-code object, and hands gridControl1 and gridView1 to the
		/// inherited myGridControl and myGridView members.
		/// </summary>
		public FormChangeUserID(DBSetting aDBSetting)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			this.Icon = CYDETOR.TelroNex.Application.Icon;

			myDBSetting = aDBSetting;
			myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);
			myChangeCode = ChangeCode.Create(myDBSetting);

			myGridControl = gridControl1;
			myGridView = gridView1;
		}

		private void FormChangeUserID_Load(object sender, EventArgs e)
		{
			this.SetupRemoteChangeCode();
			InitializeDataTable();

			myUserLookupEditBuilder = new UserLookupEditBuilder();
			myUserLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEdit1, myDBSetting);

			sbtnDeleteVisible();

			new XtraUtils.FormControlUtil(myDBSetting).InitControls(this);

			Help.HelpProvider.SetHelpTopic(this.panelHeader, "Change_User_ID.htm");

			Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ToolsStringId.OpenedChangeUserIDWindow,
					UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");
		}

		//创建数据表的结构并绑定到gridControl
		private void InitializeDataTable()
		{
			myUserTable = new System.Data.DataTable();
			myUserTable.Columns.Add("UserID", typeof(System.String));

			System.Data.DataColumn newUserId = new DataColumn("NewUserID", typeof(System.String));
			DataTable schemaTable = myDBSetting.GetSchema("SELECT UserID FROM Users");
			// Caps NewUserID at the length of the Users.UserID column, so the DataTable rejects a
			// new ID longer than the database can hold.
			newUserId.MaxLength = (int)schemaTable.Columns[0].MaxLength;

			myUserTable.Columns.Add(newUserId);

			gridControl1.DataSource = myUserTable;
		}

		//添加新的一行
		private void sbtnAdd_Click(object sender, System.EventArgs e)
		{
			// Both cells start as DBNull. Their ToString() is an empty string, which
			// ValidateGridview reports as a missing ID.
			DataRow row = myUserTable.NewRow();
			row.BeginEdit();
			row["UserID"] = System.DBNull.Value;
			row["NewUserID"] = System.DBNull.Value;
			row.EndEdit();

			myUserTable.Rows.Add(row);

			// Moves focus to the row just appended, which is the last one.
			gridView1.FocusedRowHandle = gridView1.RowCount - 1;
			gridControl1.Focus();

			sbtnDeleteVisible();
		}

		//在这个方法里面, 我们要取得gridview上的数据
		//再根据变更编号的类去变更资料库中的数据
		protected override void ChangeCodeClick()
		{
			var aSavedCursor = System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			try
			{
				// Commits the cell being edited so the validation and update below see its value.
				CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
				SetProgressBar();

				//验证gridView的资料
				if (ValidateGridview())
				{	
					// Step 1 marks that validation passed. UpdateItemCode then advances the bar
					// one step per row.
					UpdateProgress(1);

					memoedtStatusLog.Text = Localizer.GetString(ToolsStringId.Status_InputCorrect);
					memoedtStatusLog.Update();
				}
				else
				{
					// Returning inside try still restores the cursor in finally, but skips the
					// sbtnDeleteVisible call at the end.
					return;
				}

				//更新资料库
				UpdateItemCode();

				//如果gridview上还有未处理的资料时, 显示出错讯息
				if (gridView1.RowCount > 0)
				{
					// Lists each remaining row as "n) old, separator text, new". For example, with
					// three pairs of which only the second failed, this lists a single line
					// numbered 1.
					string temp = Environment.NewLine + Environment.NewLine + Localizer.GetString(ToolsStringId.ErrorMessage_FailedToChangeUserID);
					for (int i = 0; i < gridView1.RowCount; i++)
					{
						temp += Environment.NewLine + (i + 1) + ") " + gridView1.GetRowCellValue(i, colUserID).ToString() +
									Localizer.GetString(ToolsStringId.Code_To) + gridView1.GetRowCellValue(i, colNewUserID).ToString();
					}
					memoedtStatusLog.Text += temp;

					CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_FailedToChangeUserIDInGridToNewUserID));

					if (!chkedtShowStatusLog.Checked)
					{
						chkedtShowStatusLog.Checked = true;
					}
				}
				else
				{
					string message = Localizer.GetString(ToolsStringId.ShowMessage_ChangeUserIDCompleted);
					// A title starting with "Remote" adds a sync notice to the pop-up message
					// only. The status log gets the plain completion text.
					if (this.Text.StartsWith("Remote"))
					{
						message = message + " " + Localizer.GetString(ToolsStringId.ShowMessage_WaitSyncToCompleteAllChangeCode);
					}

					memoedtStatusLog.Text += Environment.NewLine + Environment.NewLine +
							Localizer.GetString(ToolsStringId.ShowMessage_ChangeUserIDCompleted);

					CYDETOR.Application.AppMessage.ShowMessage(this, message);
				}
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = aSavedCursor;
			}

			sbtnDeleteVisible();
		}

		//验证gridControl1的资料正确性
		private bool ValidateGridview()
		{
			//如果gridview沒有资料时, 显示出错讯息
			if (gridView1.RowCount < 1)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this,
					Localizer.GetString(ToolsStringId.ErrorMessage_EnterUserIDToChange));

				sbtnAdd.Focus();
				return false;
			}

			for (int i = 0; i < gridView1.RowCount; i++)
			{
				// Records which column to focus. Later checks overwrite earlier ones, so a row
				// with old ID "admin" and an empty new ID shows two messages and focuses
				// NewUserID.
				DevExpress.XtraGrid.Columns.GridColumn settingField = null;

				string oldId = gridView1.GetRowCellValue(i, colUserID).ToString();
				string newId = gridView1.GetRowCellValue(i, colNewUserID).ToString();

				// The comparison ignores case, so "admin" and "Admin" are blocked as well.
				if (String.Compare(oldId, "ADMIN", true) == 0)
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(this,
						Localizer.GetString(ToolsStringId.ErrorMessage_ADMINNotAllowToChange));

					settingField = colUserID;
				}

				if (String.Compare(oldId, myUserAuthentication.LoginUserID, true) == 0)
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(this,
						Localizer.GetString(ToolsStringId.ErrorMessage_CurrentUserNotAllowToChange));

					settingField = colUserID;
				}

				if (oldId.Length == 0)
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(this,
						Localizer.GetString(ToolsStringId.ErrorMessage_SelectExistingUserID));

					settingField = colUserID;
				}
				else if (newId.Length == 0)
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(this,
						Localizer.GetString(ToolsStringId.ErrorMessage_EnterNewUserID));

					settingField = colNewUserID;
				}
				else if (String.Compare(oldId, newId, true) == 0)
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(this,
						Localizer.GetString(ToolsStringId.ErrorMessage_NewUserIDMustDiffWithOldUserID));

					settingField = colNewUserID;
				}

				if (settingField != null)
				{
					gridView1.ClearSelection();
					gridView1.FocusedRowHandle = i;
					gridView1.SelectRow(i);
					gridView1.FocusedColumn = settingField;
					gridControl1.Focus();
					return false;
				}
			}

			//验证UserID是否重复
			for (int i = 0; i < gridView1.RowCount; i++)
			{
				// Compares every ordered pair of rows and stops at the first match, checking old
				// IDs before new IDs at each pair. Rows 1 "abc" and 3 "ABC" report the pair 1 and
				// 3, because ToUpper makes the match case-insensitive.
				for (int j = 0; j < gridView1.RowCount; j++)
				{
					//比较来源编号
					if (i != j && gridView1.GetRowCellValue(i, colUserID).ToString().ToUpper()
							== gridView1.GetRowCellValue(j, colUserID).ToString().ToUpper())
					{
						CYDETOR.Application.AppMessage.ShowErrorMessage(this,
								Localizer.GetString(ToolsStringId.ErrorMessage_DuplicateUserID, (i + 1).ToString(), (j + 1).ToString()));

						gridView1.ClearSelection();
						gridView1.FocusedRowHandle = i;
						gridView1.SelectRow(i);
						gridView1.FocusedColumn = colUserID;
						gridControl1.Focus();
						return false;
					}

					//比较新编号
					if (i != j && gridView1.GetRowCellValue(i, colNewUserID).ToString().ToUpper()
							== gridView1.GetRowCellValue(j, colNewUserID).ToString().ToUpper())
					{
						CYDETOR.Application.AppMessage.ShowErrorMessage(this,
								Localizer.GetString(ToolsStringId.ErrorMessage_CannotEnterSameUserID, (i + 1).ToString(), (j + 1).ToString()));

						gridView1.ClearSelection();
						gridView1.FocusedRowHandle = i;
						gridView1.SelectRow(i);
						gridView1.FocusedColumn = colNewUserID;
						gridControl1.Focus();
						return false;
					}
				}
			}

			return true;
		}

		//更新资料库
		private void UpdateItemCode()
		{
			// Select() returns an array snapshot, so calling row.Delete() below does not disturb
			// the loop.
			foreach (DataRow row in myUserTable.Select())
			{
				bool isSuccess = false;
				try
				{
					// A PrimaryKeyException, or a SqlException with number 50000 (the number SQL
					// Server gives RAISERROR messages without a message ID), is logged, and the
					// row then also counts as failed. Any other SqlException propagates.
					isSuccess = myChangeCode.ChangeUserID(row["UserID"].ToString(), row["NewUserID"].ToString());
				}
				catch (CYDETOR.Data.PrimaryKeyException)
				{
					memoedtStatusLog.Text += Environment.NewLine + Localizer.GetString(ToolsStringId.Status_UserIDAlreayUsedByOthers, row["NewUserID"].ToString());
					memoedtStatusLog.Update();
				}
				catch (System.Data.SqlClient.SqlException exception)
				{
					if (exception.Number == 50000)
					{
						memoedtStatusLog.Text += Environment.NewLine + exception.Message;
						memoedtStatusLog.Update();
					}
					else
					{
						throw;
					}
				}

				if (isSuccess)
				{
					memoedtStatusLog.Text += Environment.NewLine + Localizer.GetString(ToolsStringId.Status_ChangeUserIDSuccessfully, row["UserID"].ToString(), row["NewUserID"].ToString());
					memoedtStatusLog.Update();
					// Only marks the row as deleted. AcceptChanges after the loop removes it,
					// leaving just the failed rows in the grid.
					row.Delete();

					// The activity entry carries the whole status log accumulated so far as its
					// detail text.
					Activity.Log(myDBSetting, "", 0, 0,
							Localizer.GetString(ToolsStringId.ChangedUserID, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID),
							memoedtStatusLog.Text);
				}
				else
				{
					memoedtStatusLog.Text += Environment.NewLine + Localizer.GetString(ToolsStringId.Status_FailedToChangeUserID, row["UserID"].ToString(), row["NewUserID"].ToString());
					memoedtStatusLog.Update();
				}

				// Advances the progress bar by one for each processed row, whether it succeeded or
				// failed.
				this.UpdateProgress(progressBarControl1.Position + 1);
			}

			myUserTable.AcceptChanges();
			// Reloads the lookup list so the renamed IDs appear in it and the old ones no longer
			// do.
			myUserLookupEditBuilder.Refresh(repositoryItemLookUpEdit1);
		}

		/// <summary>
		/// Runs only for edits in the new ID column. If the typed ID already exists, the user is
		/// asked to confirm, and declining rejects the edit.
		/// </summary>
		private void gridView1_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
		{
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
			if ((sender as DevExpress.XtraGrid.Views.Grid.GridView).FocusedColumn == colNewUserID
				&& myChangeCode.QueryItemCodeExist(e.Value.ToString()))
			{
				if (!CYDETOR.Application.AppMessage.ShowConfirmMessage(this,
					Localizer.GetString(ToolsStringId.ConfirmMessage_UserIDExist)))
				{
					e.Valid = false;
				}
			}
		}

		private void FormChangeUserID_Activated(object sender, EventArgs e)
		{
			// Reloads the lookup each time the form gains focus, so it reflects user changes made
			// in other windows.
			myUserLookupEditBuilder.Refresh(repositoryItemLookUpEdit1);
		}
	}
}
