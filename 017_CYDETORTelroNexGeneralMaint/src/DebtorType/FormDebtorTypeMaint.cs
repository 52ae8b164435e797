/*
 * Shows a read-only grid of debtor types loaded through DebtorTypeCommand and lets the user add,
 * edit, delete or print them through buttons, shortcut keys and double-click. Add and Edit open
 * DialogDebtorTypeMaintenance, and Delete calls the command, after an access-right check; none of
 * these three handlers touches the grid table itself. Grid rows are changed only in UpdateDataSet,
 * which the constructor registers with DebtorTypeCommand.DataSetUpdate for this DBSetting and
 * FormClosed removes again. Load must set the DebtorType primary key before UpdateDataSet can find
 * rows.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Scripting;

namespace CYDETOR.TelroNex.GeneralMaint.DebtorType
{
	[SingleInstanceThreadForm]
	public partial class  FormDebtorTypeMaint : XtraForm
	{
	    private DebtorTypeCommand myDebtorTypeCommand;
	    /// <summary>
	    /// Backing store shared by both DebtorTypeKey and DebtorTypeCode, so setting either one
	    /// changes what both return.
	    /// </summary>
	    private string txt;
		private DBSetting myDBSetting;
	    /// <summary>
	    /// Holds the exact delegate instance that was registered, so FormClosed can remove that
	    /// same instance.
	    /// </summary>
	    private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate = null;
		protected UserAuthentication myUserAuthentication;

        public FormDebtorTypeMaint(DBSetting dbSetting)
		{
			InitializeComponent();
            this.AfterInitializeComponent();
			this.myDBSetting = dbSetting;
			this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            this.myDebtorTypeCommand = DebtorTypeCommand.Create(dbSetting);
            Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Debtor_Type_Maintenance.htm");
            DebtorTypeCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = UpdateDataSet);
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.OpenedDebtorTypeMaintenanceWindow, this.myUserAuthentication.LoginUserID), "");
		}
	
        /// <summary>
        /// Merges the first row of the first table of a pushed data set into the grid table. The
        /// lookup key is the current DebtorType for an Added row, otherwise its Original version,
        /// so a renamed row is still found. Example: a type renamed from "A" to "B" is found under
        /// "A", then the column copy sets it to "B".
        /// </summary>
        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
		{
            DataTable dt = (DataTable)this.myGridControl.DataSource;
			// The key is only set in Load, and Rows.Find on a table without a primary key throws,
			// so updates arriving earlier are ignored.
			if (dt.PrimaryKey.Length == 0) {
				return;
			}
            DataTable inDT = ds.Tables[0];
            string code = (inDT.Rows[0].RowState == DataRowState.Added) ? inDT.Rows[0]["DebtorType"].ToString()
                : inDT.Rows[0]["DebtorType", DataRowVersion.Original].ToString();
            DataRow dr = dt.Rows.Find(code);
			if (action == AsyncDataSetUpdateAction.Update)
			{
				if (dr == null) {
					dr = dt.NewRow();
				}
				// Copies only columns whose names exist in both tables; grid columns missing from
				// the incoming table keep their values.
				foreach (DataColumn dc in dr.Table.Columns)
				{
					int index = inDT.Columns.IndexOf(dc.ColumnName);
					if (index >= 0) {
						dr[dc] = inDT.Rows[0][index];
					}
				}
				dr.EndEdit();
				// A row from NewRow stays Detached after EndEdit until it is added, which is how a
				// new code is told apart from an existing one.
				if (dr.RowState == DataRowState.Detached) {
					dt.Rows.Add(dr);
				}
                // Walks the view's row handles to focus the merged row, stopping at the first
                // DebtorType match.
                for (int i = 0; i < this.gridView1.RowCount; i++)
				{
                    DataRow aDataRow = this.gridView1.GetDataRow(i);
                    if (aDataRow != null && aDataRow["DebtorType"].ToString() == code)
					{
                        this.gridView1.FocusedRowHandle = i;
						return;
					}
				}
			}
			else
			{
				// Any action other than Update is handled as a removal; Delete followed by
				// AcceptChanges takes the row out of the table, and AcceptChanges also runs when
				// no row matched.
				if (dr != null) {
					dr.Delete();
				}
                dt.AcceptChanges();
			}
		}

        public string DebtorTypeKey
		{
			set { this.txt = value; }
			get { return this.txt; }
		}
        public string DebtorTypeCode
		{
			set { this.txt = value; }
			get { return this.txt; }
		}

        private void FormDebtorTypeMaint_Load(object sender, EventArgs e)
		{
			try 
			{
                myGridControl.DataSource = myDebtorTypeCommand.LoadBrowseTable();
                DataTable browseTable = (DataTable)myGridControl.DataSource;
                browseTable.PrimaryKey = new DataColumn[] { browseTable.Columns["DebtorType"] };
			}
			catch (AppException ex) 
			{
				// A failed load closes the form, and the return skips UDF and layout setup on a
				// grid with no data.
				AppMessage.ShowErrorMessage (ex.Message);
				this.Close ();
				return;
			}
			new UDFUtil(this.myDBSetting).SetupGrid(this.gridView1, "DebtorType", false);
            new CustomizeGridLayout(this.myDBSetting, this.Name, this.gridView1);
		}

        private void FormDebtorTypeMaint_KeyDown(object sender, KeyEventArgs e)
		{
			// Shortcuts fire only while the matching button is enabled, so they follow the same
			// state as the buttons.
			if ((e.KeyCode == System.Windows.Forms.Keys.Insert) && (this.btnAdd.Enabled))
			{
				this.btnAdd.PerformClick();
			}
			else if ((e.KeyCode == System.Windows.Forms.Keys.Delete) && (this.btnDelete.Enabled))
			{
				this.btnDelete.PerformClick();
			}
			else if ((e.KeyCode == System.Windows.Forms.Keys.F2) && (this.btnEdit.Enabled))
			{
				this.btnEdit.PerformClick();
			}
			else if (e.KeyCode == System.Windows.Forms.Keys.Escape) 
			{
				this.Close();
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Returns without any action when the access check fails.
            if (!this.myUserAuthentication.AccessRight.IsAccessible("GM_DEBTORTYPE_NEW", this))
            {
                return;
            }

            DebtorTypeEntity entity;
            try
            {
                entity = this.myDebtorTypeCommand.NewDebtorType();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }
            using (DialogDebtorTypeMaintenance maint = new DialogDebtorTypeMaintenance(entity))
            {
                maint.ShowDialog();
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (!this.myUserAuthentication.AccessRight.IsAccessible("GM_DEBTORTYPE_EDIT", this))
            {
                return;
            }

            // With no focused data row, GetDataRow yields null and nothing happens.
            DataRow aDataRow = this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);
            if (aDataRow != null)
            {
                DebtorTypeEntity entity;
                try
                {
                    entity = myDebtorTypeCommand.GetDebtorType(aDataRow["DebtorType"].ToString());
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                    return;
                }
                using (DialogDebtorTypeMaintenance maint = new DialogDebtorTypeMaintenance(entity))
                {
                    maint.ShowDialog();
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!this.myUserAuthentication.AccessRight.IsAccessible("GM_DEBTORTYPE_DELETE", this))
            {
                return;
            }

            DataRow aDataRow = this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);
            if (aDataRow != null)
            {
                string debtorType = aDataRow["DebtorType"].ToString();
                // Deletes only after the user confirms; on an AppException the message is shown
                // and the form stays open.
                if (AppMessage.ShowConfirmMessage(Localizer.GetString(GeneralMaintStringId.ConfirmMsg_DeleteDebtorType, debtorType))) {
                    try
                    {
                        myDebtorTypeCommand.DeleteDebtorType(debtorType);
                    }
                    catch (AppException ex)
                    {
                        AppMessage.ShowErrorMessage(ex.Message);
                    }
                }
            }
        }

        private void gridView1_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            DataRow newRow = this.gridView1.GetDataRow(e.RowHandle);
        }

        private void myGridControl_DoubleClick(object sender, EventArgs e)
        {
            // Routes through the button so the same enabled state and access check apply.
            if (this.btnEdit.Enabled)
            {
                this.btnEdit.PerformClick();
            }
        }

        private void sbtnPrint_Click(object sender, EventArgs e)
        {
            CommandCenter.PrintDebtorType();
        }
		
        private void FormDebtorTypeMaint_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The null check and reset make the removal happen at most once.
            if (myUpdateDataSetDelegate != null) {
                DebtorTypeCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }
        }
	}
}
