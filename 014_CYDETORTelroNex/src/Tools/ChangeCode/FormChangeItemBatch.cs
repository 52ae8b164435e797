/*
 * Lets the user change item batch numbers in bulk, either renaming a batch to a new number or,
 * with the check box set, merging it into a batch that already exists. Each grid row holds an item
 * code, its current batch and the target batch. These rows live in myBatchTable, which is bound to
 * the grid. The constructor creates myChangeCode, Load builds the table and the item lookup, and
 * ChangeCodeClick validates every row before ChangeItemBatch applies them one at a time. Rows that
 * succeed are removed, so whatever stays in the grid afterwards is the list of failures.
 */
using System;
using System.Text;
using System.Data;
using CYDETOR.TelroNex.Tools.ChangeCode;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.XtraUtils;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.Tools.ChangeCode {
	public partial class FormChangeItemBatch : FormChangeCodeBase {
		#region Methods

		/// <summary>
		/// Creates myChangeCode from the given setting and passes the grid and view to the base
		/// fields. Load and every handler below depend on these objects existing.
		/// </summary>
		public FormChangeItemBatch(CYDETOR.Data.DBSetting aDBSetting) {
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            Icon = CYDETOR.TelroNex.Application.Icon;

			myDBSetting = aDBSetting;
			myChangeCode = ChangeCode.Create(myDBSetting);
			myGridControl = gridControl1;
			myGridView = gridView1;

            if (myChangeCode.IsPosSyncEnable()) { // 如果启用POS配置，提示用户
                panelHeader.HintCtrl.Hint += Localizer.GetString(ToolsStringId.Message_ItemBatchMergeSwapNote);
            }
        }

		/// <summary>
		/// InitializeDataTable binds the grid before rows can be added. The item lookup builder is
		/// created here and reused by Activated and ChangeItemBatch to refresh the item list.
		/// </summary>
		private void FormChangeItemBatch_Load(object sender, EventArgs e) {
            SetupRemoteChangeCode();

			InitializeDataTable();
            myItemLookupEditBuilder=CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.ItemLookupEditBuilder.Create();
            myItemLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditItemCode,myDBSetting);

			sbtnDeleteVisible();

			new FormControlUtil(myDBSetting).InitControls(this);
			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader, "Change_Item_Batch.htm");

			Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ToolsStringId.OpenedChangeItemBatchWindow, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");
		}

		/// <summary>
		/// Whenever the BatchNo editor opens, its list is reloaded for that row's item code. This
		/// way each row only offers batches of its own item. Only the open editor instance gets
		/// this data source; the shared repository item keeps none.
		/// </summary>
		private void gridView1_ShownEditor(object sender, EventArgs e) {
			GridView view = sender as GridView;
            if (view.FocusedColumn.FieldName == "BatchNo" && view.ActiveEditor is LookUpEdit) {
				LookUpEdit lookup = (LookUpEdit)view.ActiveEditor;
				DataRow dr = view.GetDataRow(view.FocusedRowHandle);
                DataTable tableItemBatch = myChangeCode.GetItemBatch(dr["ItemCode"].ToString());

                lookup.Properties.DataSource = tableItemBatch.DefaultView;
			}

		}

        /// <summary>
        /// Clearing BatchNo when the item changes stops a batch of the previous item from staying
        /// paired with the new item.
        /// </summary>
        private void repositoryItemLookUpEditItemCode_EditValueChanged(object sender, EventArgs e) {
            GridView view = gridView1;
            view.SetRowCellValue(view.FocusedRowHandle, view.Columns["BatchNo"], DBNull.Value);
        }

		/// <summary>
		/// Appends a row with all three fields null and focuses it. For example, with two rows
		/// RowCount becomes 3 and focus moves to handle 2.
		/// </summary>
		private void sbtnAdd_Click(object sender, EventArgs e) {
			DataRow drNew = myBatchTable.NewRow();
			drNew.BeginEdit();
			drNew["ItemCode"] = DBNull.Value;
			drNew["BatchNo"] = DBNull.Value;
			drNew["NewBatchNo"] = DBNull.Value;
			drNew.EndEdit();
			myBatchTable.Rows.Add(drNew);

			gridView1.FocusedRowHandle = gridView1.RowCount - 1;
			gridControl1.Focus();
			sbtnDeleteVisible();
		}

		/// <summary>
		/// NewBatchNo takes its MaxLength from the BatchNo column of ItemBatch, so grid input
		/// cannot exceed what the table stores. ItemCode and BatchNo get no limit.
		/// </summary>
		private void InitializeDataTable() {
			myBatchTable = new DataTable();
			myBatchTable.Columns.Add("ItemCode", typeof(string));
			myBatchTable.Columns.Add("BatchNo", typeof(string));
			DataColumn dcNewBatchNo = new DataColumn("NewBatchNo", typeof(string));

			DataTable schemaTable = myDBSetting.GetSchema("SELECT BatchNo FROM ItemBatch");      
            dcNewBatchNo.MaxLength = schemaTable.Columns[0].MaxLength;
			myBatchTable.Columns.Add(dcNewBatchNo);

			gridControl1.DataSource = myBatchTable;
		}

		/// <summary>
		/// Shows the stored BatchNo text directly. The lookup's own display depends on a per-row
		/// list loaded only while editing, so cells would otherwise have nothing to match against.
		/// </summary>
		private void gridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
			DataRow dr = gridView1.GetDataRow(e.RowHandle);
			if (dr != null) {
				if (e.Column.FieldName == "BatchNo") {
					e.DisplayText = dr["BatchNo"].ToString();
				}
			}
		}

		/// <summary>
		/// The steps run in this order: commit any pending edit, set up the progress bar, confirm
		/// the merge if chosen, validate, then change. The finally block restores the cursor on
		/// every path. An early return skips the sbtnDeleteVisible call at the end.
		/// </summary>
		protected override void ChangeCodeClick() {
			Cursor currentCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
            try {
			// Commits the cell being edited so that validation and the change read its current
			// value.
			gridView1.UpdateData();
			SetProgressBar();

            // Merge mode needs two things: the user must confirm that a merge cannot be split
            // back, and the login user must re-enter their password. A null result from
            // Authenticate means the password was wrong, and cancelling the dialog aborts as well.
            if (ckEdtChangeOperation.Checked) {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(ToolsStringId.ConfirmMessage_CannotSplitBackAfterMerge))) {
                    return;
                }

                using (FormGetUserPassword dlg = new FormGetUserPassword()) {
                    if (dlg.ShowDialog() == DialogResult.OK) {
                        if (UserAuthentication.Authenticate(myDBSetting, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID, dlg.Password) == null) {
                            AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_InvalidPassword2));
                            return;
                        }
                    } else return;
                }
            }

			if (!ValidateGridview()) {
				return;
			}

			// Progress starts at 1 and ChangeItemBatch adds one per row. With three rows, for
			// example, it ends at 4.
			UpdateProgress(1);
			memoedtStatusLog.Text = Localizer.GetString(ToolsStringId.Status_InputCorrect);
			memoedtStatusLog.Update();

			this.ChangeItemBatch();

			// Succeeded rows have already been deleted and accepted, so every remaining row is a
			// failure. Each one is listed 1-based as "n) item, old batch" followed by the
			// localized "to" text and the new batch.
			if (gridView1.RowCount > 0) {
				string rtnMsg = Environment.NewLine + Environment.NewLine + Localizer.GetString(ToolsStringId.ErrorMessage_FailedToChangeItemBatch);
				for (int i = 0; i < gridView1.RowCount; i++) {
					rtnMsg += Environment.NewLine + (i + 1) + ") " + gridView1.GetRowCellValue(i, colItemCode) + ", " + 
							gridView1.GetRowCellValue(i, colBatchNo) + Localizer.GetString(ToolsStringId.Code_To) + gridView1.GetRowCellValue(i, colNewBatchNo);
				}
				memoedtStatusLog.Text += rtnMsg;
				AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_FailedToChangeItemBatchInGridToNewItemBatch));
				if (!chkedtShowStatusLog.Checked) {
					chkedtShowStatusLog.Checked = true;
				}
			} else {
				string msg = Localizer.GetString(ToolsStringId.ShowMessage_ChangeItemBatchCompleted);
				// A window title starting with "Remote" adds a note to wait for sync.
				if (this.Text.StartsWith("Remote")) msg += " " + Localizer.GetString(ToolsStringId.ShowMessage_WaitSyncToCompleteAllChangeCode);

				memoedtStatusLog.Text += Environment.NewLine + Environment.NewLine + msg;
				CYDETOR.Application.AppMessage.ShowMessage(msg);
			}
                } finally {
                    Cursor.Current = currentCursor;
                }

			sbtnDeleteVisible();
		}

		/// <summary>
		/// Checks each row in turn: item code, old batch and new batch must be non-empty, and old
		/// and new must differ case-insensitively. The new batch must also exist in merge mode and
		/// must not exist otherwise. The first failing row gets focus on the offending column and
		/// the method returns false.
		/// </summary>
		private bool ValidateGridview() {
			if (gridView1.RowCount < 1) {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_EnterItemBatchToChange));
				sbtnAdd.Focus();
				return false;
			}

			for (int i = 0; i < gridView1.RowCount; i++) {
				// An empty cell holds DBNull, whose ToString is an empty string, so the Length
				// checks catch new rows left blank.
				string oldItemCode = gridView1.GetRowCellValue(i, colItemCode).ToString();
				string oldItemBatch = gridView1.GetRowCellValue(i, colBatchNo).ToString();
				string newItemBatch = gridView1.GetRowCellValue(i, colNewBatchNo).ToString();
				GridColumn gridCol = null;

				if (oldItemCode.Length == 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_SelectExistingItemCode));
					gridCol = colItemCode;
				} else if (oldItemBatch.Length == 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_SelectExistingItemBatch));
					gridCol = colBatchNo;
				} else if (newItemBatch.Length == 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_EnterNewItemBatch));
					gridCol = colNewBatchNo;
				} else if (string.Compare(oldItemBatch, newItemBatch, true) == 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_NewItemBatchMustDiffWithOldItemBatch));
					gridCol = colNewBatchNo;
				} else {
					bool newItemBatchexist = myChangeCode.QueryItemBatchExist(oldItemCode, newItemBatch);
					if (this.ckEdtChangeOperation.Checked && newItemBatchexist == false) {
                        AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_ItemBatchMustExist));
						gridCol = colNewBatchNo;
					} else if (this.ckEdtChangeOperation.Checked == false && newItemBatchexist == true) {
                        AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_ItemBatchMustNotExist));
						gridCol = colNewBatchNo;
					}
				}

				if (gridCol != null) {
					gridView1.ClearSelection();
					gridView1.FocusedRowHandle = i;
					gridView1.SelectRow(i);
					gridView1.FocusedColumn = gridCol;
					gridControl1.Focus();
					return false;
				}
			}

			// Compares every ordered pair of rows case-insensitively. Two rows naming the same
			// item and old batch are rejected with both 1-based numbers. For example, rows 1 and 3
			// report "1" and "3", and focus goes to the first of them.
			for (int i = 0; i < gridView1.RowCount; i++) {
				for (int j = 0; j < gridView1.RowCount; j++) {
					if (i != j &&
						gridView1.GetRowCellValue(i, colItemCode).ToString().ToUpper() == gridView1.GetRowCellValue(j, colItemCode).ToString().ToUpper() &&
						gridView1.GetRowCellValue(i, colBatchNo).ToString().ToUpper() == gridView1.GetRowCellValue(j, colBatchNo).ToString().ToUpper()) {
						CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_SpecifyExistingItemBatch, (i + 1).ToString(), (j + 1).ToString()));
						gridView1.ClearSelection();
						gridView1.FocusedRowHandle = i;
						gridView1.SelectRow(i);
						gridView1.FocusedColumn = colItemCode;
						gridControl1.Focus();
						return false;
					} else if (i != j &&
						gridView1.GetRowCellValue(i, colItemCode).ToString().ToUpper() == gridView1.GetRowCellValue(j, colItemCode).ToString().ToUpper() &&
						gridView1.GetRowCellValue(i, colBatchNo).ToString().ToUpper() == gridView1.GetRowCellValue(j, colBatchNo).ToString().ToUpper() &&
						gridView1.GetRowCellValue(i, colNewBatchNo).ToString().ToUpper() == gridView1.GetRowCellValue(j, colNewBatchNo).ToString().ToUpper()) {
						CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_SpecifySameNewItemBatch, (i + 1).ToString(), (j + 1).ToString()));
						gridView1.ClearSelection();
						gridView1.FocusedRowHandle = i;
						gridView1.SelectRow(i);
						gridView1.FocusedColumn = colNewBatchNo;
						gridControl1.Focus();
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Select() returns an array snapshot, so rows can be deleted while looping. A
		/// PrimaryKeyException is logged and leaves success false, so that row also gets a failure
		/// line.
		/// </summary>
		private void ChangeItemBatch() {
			foreach (DataRow dr in myBatchTable.Select()) {
				bool blnChangeCodeSuccess = false;

				try {
					blnChangeCodeSuccess = myChangeCode.ChangeItemBatch(dr["ItemCode"].ToString(), dr["BatchNo"].ToString(), dr["NewBatchNo"].ToString());
				} catch (CYDETOR.Data.PrimaryKeyException) {
                    memoedtStatusLog.Text += Environment.NewLine + Localizer.GetString(ToolsStringId.Status_ItemBatchAlreayUsedByOthers, dr["NewBatchNo"].ToString());
					memoedtStatusLog.Update();
				}

				if (blnChangeCodeSuccess) {
					memoedtStatusLog.Text += Environment.NewLine + Localizer.GetString(ToolsStringId.Status_ChangeItemCodeSuccessfully, dr["ItemCode"].ToString(), dr["BatchNo"].ToString(), dr["NewBatchNo"].ToString());
					memoedtStatusLog.Update();

					// A deleted row's fields can no longer be read, so its values are written to
					// the log before this call. The activity entry that follows uses only the log
					// text.
					dr.Delete();
					Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ToolsStringId.ChangedItemBatch, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), memoedtStatusLog.Text);
				} else {
					memoedtStatusLog.Text += Environment.NewLine + Localizer.GetString(ToolsStringId.Status_FailedToChangeItemCode, dr["ItemCode"].ToString(), dr["BatchNo"].ToString(), dr["NewBatchNo"].ToString());
					memoedtStatusLog.Update();
				}

				UpdateProgress(progressBarControl1.Position + 1);
			}

			// AcceptChanges drops the deleted rows from the table so the grid shows only failures.
			// The item lookup is then refreshed to reflect the changes.
			myBatchTable.AcceptChanges();
			myItemLookupEditBuilder.Refresh(repositoryItemLookUpEditItemCode);
		}

		/// <summary>
		/// Reloads the item list each time the form becomes active again.
		/// </summary>
		private void FormChangeItemBatch_Activated(object sender, EventArgs e) {
            myItemLookupEditBuilder.Refresh(repositoryItemLookUpEditItemCode);
		}

        /// <summary>
        /// Warns only when merge mode is switched on while POS sync is enabled.
        /// </summary>
        private void ckEdtChangeOperation_CheckedChanged(object sender, EventArgs e) {
            if (ckEdtChangeOperation.Checked && myChangeCode.IsPosSyncEnable()) {
                AppMessage.ShowWarningMessage(this, Localizer.GetString(ToolsStringId.Message_ItemBatchMergeSwapWarning));
            }
        }
        #endregion
    }
}
