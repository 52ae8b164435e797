/*
 * Shows posting account groups in a read-only grid and starts add, edit and delete through a
 * command object tied to one database setting. Load and Refresh fetch the browse table and key it
 * by AccountGroup so rows can later be found by that value. New and Edit open a modal entry form,
 * and Delete only calls the command; none of the three handlers changes the grid itself. Grid rows
 * are instead merged by UpdateDataSet, which is registered with the command's DataSetUpdate list
 * in the constructor and removed in FormClosed. Keyboard shortcuts and double-click go through the
 * buttons, so each is gated by its button's Enabled state.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.Utils;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace CYDETOR.TelroNex.GeneralMaint.PostingAccountGroup
{
	/// <summary>
	/// Posting Account Group Maintenance Form.
	/// </summary>
	[SingleInstanceThreadForm()]
	public partial class FormPostingAccountGroup : XtraForm
	{
        /// <summary>
        /// Create an new instance of <see cref="FormPostingAccountGroup"/> with specified <paramref name="dbSetting"/>.
        /// </summary>
        /// <param name="dbSetting"></param>
		public FormPostingAccountGroup(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myPAGroupCommand = PostingAccountGroupCommand.Create(myDBSetting);
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            this.AfterInitializeComponent();
            
			// The delegate is kept in a field because FormClosed must pass this same instance to
			// Remove.
			PostingAccountGroupCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Posting_Account_Group_Maintena.htm");

            // Records that the window was opened, with a localized message that includes the login
            // user ID.
            ActivityStream.Activity.Log(dbSetting, string.Empty, 0, 0, Localizer.GetString(GeneralMaintStringId.OpenedPostingAccountGroupWindow, myUserAuthentication.LoginUserID), string.Empty);
		}
		#region Private Step

        /// <summary>
        /// Merges the first row of the incoming data set into the browse table. Its key comes from
        /// the current AccountGroup for an added row, but from the Original version otherwise. For
        /// example, if group A1 is edited to A2, the lookup uses A1 and so finds the row the grid
        /// already holds.
        /// </summary>
        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
		{
            DataTable browseTable = (DataTable)gridCtl.DataSource;
			// Rows.Find needs a primary key, and Load and Refresh set one, so nothing is merged
			// into a table that lacks a key.
			if (browseTable.PrimaryKey.Length == 0)
				// No any sequence to identify row... can't handle.
				return;

			DataTable dataSetTable = ds.Tables[0];
            string pId = dataSetTable.Rows[0].RowState == DataRowState.Added ?
                    dataSetTable.Rows[0]["AccountGroup"].ToString() : dataSetTable.Rows[0]["AccountGroup", DataRowVersion.Original].ToString();
			DataRow aRow = browseTable.Rows.Find(pId);
			// Update covers both new and edited records; when no browse row matches the key, the
			// record is treated as new.
			if (action == AsyncDataSetUpdateAction.Update) // Added or Edited
			{
				if (aRow == null)
					// Not Exists.. need add a new one...
					aRow = browseTable.NewRow();

				// Update the browse table's row with all value from dataSetTable
				foreach (DataColumn aCol in aRow.Table.Columns)
				{
					// Only columns present in both tables are copied. Browse columns missing from
					// the source keep their old values, or their defaults on a new row.
					int srcCol = dataSetTable.Columns.IndexOf(aCol.ColumnName);
					if (srcCol >= 0)
						aRow[aCol] = dataSetTable.Rows[0][srcCol];
				}

				// Accept change and add to Browse table if needed.
				aRow.EndEdit();
				// A row from NewRow stays Detached until it is added, while an existing row is
				// already attached; adding only detached rows avoids adding the same row twice.
				if (aRow.RowState == DataRowState.Detached)
					browseTable.Rows.Add(aRow);
				
				// Find the updated row , and focus on it
				int rowCount = gridView1.RowCount;
				// Scans view row handles rather than table rows, because the grid may be sorted or
				// filtered, and focus needs the handle of the row whose AccountGroup equals pId.
				for (int i = 0; i < rowCount; i++)
				{	
					DataRow row = gridView1.GetDataRow(i);
					if (row != null && row["AccountGroup"].ToString() == pId)
					{
						gridView1.FocusedRowHandle = i;
						break;
					}
				}
			}
			else // Deleted
			{
				// Delete the row and accept the change...
				if (aRow != null)
					aRow.Delete();
				// AcceptChanges removes the row marked Deleted from the table, so it leaves the
				// grid; it also commits any other pending changes.
				browseTable.AcceptChanges();
			}

		}

		private void FormPostingAccountGroup_Load(object sender, EventArgs e)
		{
            try
            {
                // If loading fails, the form shows the error and closes, skipping the UDF and
                // layout setup below.
                gridCtl.DataSource = myPAGroupCommand.LoadBrowseTable();
                DataTable browseTable = (DataTable)gridCtl.DataSource;
                // Keying by AccountGroup is what lets UpdateDataSet call Rows.Find.
                browseTable.PrimaryKey = new DataColumn[] { browseTable.Columns["AccountGroup"] };
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                this.Close();
                return;
            }
            // The UDF grid setup and the saved layout are applied only after the data source is
            // bound.
            new UDFUtil(myDBSetting).SetupGrid(gridView1, "PostingAccountGroup", false);
            new CustomizeGridLayout(myDBSetting, this.Name, gridView1);
		}

        private void FormPostingAccountGroup_KeyDown(object sender, KeyEventArgs e)
        {
            // Insert, Delete and F2 act only when the matching button is enabled; Escape always
            // closes. KeyPreview lets the form see these keys before the grid does.
            if (e.KeyCode == Keys.Insert && sBtnNew.Enabled)
                sBtnNew.PerformClick();
            else if (e.KeyCode == Keys.Delete && sBtnDelete.Enabled)
                sBtnDelete.PerformClick();
            else if (e.KeyCode == Keys.F2 && sBtnEdit.Enabled)
                sBtnEdit.PerformClick();
            else if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        #endregion

        #region Button Handler
		private void sBtnNew_Click(object sender, EventArgs e)
		{
            // Returns without doing anything when the user lacks the new right.
            if (!this.myUserAuthentication.AccessRight.IsAccessible("GM_ACCGROUP_NEW", true))
                return;

			// Create a new PostingAccountGroup Record.
			PostingAccountGroupEntity anAccountGroup;
            try
            {
				anAccountGroup = myPAGroupCommand.NewPostingAccountGroup();
			}
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }
			
			// Display Entry Form and wait for user close it...
			using (FormPostingAccountGroupEntry anEntryForm = new FormPostingAccountGroupEntry(anAccountGroup))
				anEntryForm.ShowDialog();
		}

		private void sBtnEdit_Click(object sender, EventArgs e)
		{
            // The edit right is checked before the focused row is read.
            if (!this.myUserAuthentication.AccessRight.IsAccessible("GM_ACCGROUP_EDIT", true))
                return;

			// Load the Posting Account Group with the Focused Row
			DataRow aRow = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (aRow != null)
            {
                PostingAccountGroupEntity aPAGroup;
                try
                {
                    // Load the Posting Account Group.
                    aPAGroup = myPAGroupCommand.GetPostingAccountGroup(aRow["AccountGroup"].ToString());
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                    return;
                }
                // Display Entry Form and wait for user close it...
                using (FormPostingAccountGroupEntry anEntryForm = new FormPostingAccountGroupEntry(aPAGroup))
                    anEntryForm.ShowDialog();
            }
		}

		private void sBtnRefresh_Click(object sender, EventArgs e)
		{
			// A fresh table replaces the old one, so the primary key is set again so UpdateDataSet
			// can still find rows.
			gridCtl.DataSource = myPAGroupCommand.LoadBrowseTable();
			DataTable browseTable = (DataTable)gridCtl.DataSource;
			browseTable.PrimaryKey = new DataColumn[] { browseTable.Columns["AccountGroup"] };
		}

        private void sBtnDelete_Click(object sender, EventArgs e)
        {
            // Unlike New and Edit, the check passes this form rather than true as its second
            // argument.
            if (!this.myUserAuthentication.AccessRight.IsAccessible("GM_ACCGROUP_DELETE", this))
                return;
            // Get the ID from focused Row.
            DataRow aRow = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (aRow != null)
            {
                string pId = aRow["AccountGroup"].ToString();
                // The confirmation text is built from the command's DisplayName and the selected
                // key; declining leaves the record untouched.
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(CYDETORStringId.ConfirmDeleteTemplate, myPAGroupCommand.DisplayName, pId)))
                    return;
                try
                {
                    // Delete Account Group
                    myPAGroupCommand.DeletePostingAccountGroup(pId);
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                }
            }
        }
        #endregion

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            // Double-click edits only while the Edit button is enabled.
            if (sBtnEdit.Enabled)
                sBtnEdit.PerformClick();
        }

        private void FormPostingAccountGroup_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the field after removal keeps a second close from removing the delegate
            // twice.
            if (myUpdateDataSetDelegate != null)
            {
                PostingAccountGroupCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }
        }

		#region Private member
        private DBSetting myDBSetting;
        private PostingAccountGroupCommand myPAGroupCommand;
        private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;

        /// <summary>
        /// User Authentication
        /// </summary>
        protected UserAuthentication myUserAuthentication;
		#endregion
	}
}
