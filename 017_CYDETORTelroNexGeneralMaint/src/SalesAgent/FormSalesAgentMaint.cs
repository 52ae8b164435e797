/*
 * Shows sales agents in a read-only grid, with add, edit, delete, commission and print actions.
 * Load fills the grid table and makes SalesAgent its primary key. The constructor registers
 * UpdateDataSet with SalesAgentCommand.DataSetUpdate, and FormClosed removes it. That callback,
 * not the button handlers, changes the grid rows. Add, edit and delete check an access right, then
 * call SalesAgentCommand and open a modal edit form; the keyboard and double-click shortcuts go
 * through the same buttons.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;

using DevExpress.XtraEditors;
namespace CYDETOR.TelroNex.GeneralMaint.SalesAgent
{
    [global::CYDETOR.Application.SingleInstanceThreadForm]
	public partial class FormSalesAgentMaint : DevExpress.XtraEditors.XtraForm
	{
		private CYDETOR.Data.DBSetting myDBSetting;
		private SalesAgentCommand mySalesAgentCommand;		
		/// <summary>
		/// Keeps the exact delegate instance that was registered, so FormClosed can remove that
		/// same instance.
		/// </summary>
		private global::CYDETOR.Application.AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
		protected global::CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

		public FormSalesAgentMaint(CYDETOR.Data.DBSetting dbSetting)
		{
			InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			myDBSetting = dbSetting;
			myUserAuthentication = global::CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);



			mySalesAgentCommand = SalesAgentCommand.Create(dbSetting);

			// controller
			CYDETOR.TelroNex.Controller.ModuleController moduleController = global::CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController;
			// Commission is hidden in the express edition; otherwise it is shown when the POS
			// account is disabled or AR or Sales is enabled.
			btnCommission.Visible = (!moduleController.ExpressEdition.Has
				&& ((moduleController.POSAccount.Enable == false) ||
				moduleController.AR.Enable ||
				moduleController.Sales.Enable));

			// Registration is keyed by this DB setting and must be undone in FormClosed.
			SalesAgentCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new global::CYDETOR.Application.AsyncDataSetUpdateDelegate(UpdateDataSet));
			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Sales_Agent_Maintenance.htm");
		   
			// Activity Log
			CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, global::CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.OpenedSalesAgentMaintenanceWindow, myUserAuthentication.LoginUserID), "");
		}

		#region Private Methods
		/// <summary>
		/// Merges the first row of ds into the grid table. For an added row the key is the current
		/// SalesAgent value; otherwise it is the original value, so an agent whose code changed is
		/// looked up under its old code.
		/// </summary>
		private void UpdateDataSet(DataSet ds, global::CYDETOR.Application.AsyncDataSetUpdateAction action)
		{
			DataTable table = (DataTable)myGridControl.DataSource;

			// Rows.Find needs a primary key, which Load sets; until then the update is skipped.
			if (table.PrimaryKey.Length == 0)
				return;

			DataTable dataTable = ds.Tables[0];

			string salesAgent = (dataTable.Rows[0].RowState == DataRowState.Added) ? dataTable.Rows[0]["SalesAgent"].ToString() : dataTable.Rows[0]["SalesAgent", DataRowVersion.Original].ToString();
			DataRow row = table.Rows.Find(salesAgent);

			if (action == global::CYDETOR.Application.AsyncDataSetUpdateAction.Update)
			{
				if (row == null)
				{
					// An unknown key gets a new detached row, which is filled and then added
					// below.
					row = table.NewRow();
				}

				foreach (DataColumn column in row.Table.Columns)
				{
					// Only columns found by name in both tables are copied; the other columns keep
					// their value, or their default in a new row.
					int index = dataTable.Columns.IndexOf(column.ColumnName);

					if (index >= 0)
						row[column] = dataTable.Rows[0][index];
				}
				row.EndEdit();

				// A row that is still detached is the new one from above and must be added to the
				// table.
				if (row.RowState == DataRowState.Detached)
				{
					table.Rows.Add(row);
				}

				// Go to the record
				for (int index = 0; index < gridView1.RowCount; index++)
				{
					// View indexes follow the grid's sort and filter, so the row's place in the
					// view is found by search rather than taken from the table.
					DataRow dr = gridView1.GetDataRow(index);

					if (dr != null && dr["SalesAgent"].ToString() == salesAgent)
					{
						gridView1.FocusedRowHandle = index;
						break;
					}
				}
			}
			else
			{
				if (row != null)
				{
					// Every action other than Update deletes; AcceptChanges then drops the deleted
					// row from the table instead of leaving it marked Deleted.
					row.Delete();
				}
				table.AcceptChanges();
			}
		}
		#endregion

		private void FormAgentMaint_Load(object sender, EventArgs e)
		{
			try
			{
				myGridControl.DataSource = mySalesAgentCommand.LoadBrowseTable();
				DataTable browseTable = (DataTable)myGridControl.DataSource;
				// UpdateDataSet depends on this key for Rows.Find.
				browseTable.PrimaryKey = new DataColumn[] { browseTable.Columns["SalesAgent"] };
			}
			catch (CYDETOR.Data.DataAccessException error)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(error.Message);
				// A failed load closes the form at once.
				this.Close();
				return;
			}

			CYDETOR.TelroNex.UDF.UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
			udfUtil.SetupGrid(gridView1, "SalesAgent", false);
			CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout layout = new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gridView1);
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			// Each action stops quietly if the user lacks the named access right.
			if (!myUserAuthentication.AccessRight.IsAccessible("GM_SALES_AGENT_NEW", this))
				return;

			SalesAgentEntity salesAgent;
			try
			{
				salesAgent = mySalesAgentCommand.NewSalesAgent();
			}
			catch (CYDETOR.Application.AppException error)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(error.Message);
				return;
			}
			using (FormSalesAgentEdit frmAgentEdit = new FormSalesAgentEdit(salesAgent))
				frmAgentEdit.ShowDialog();
		}

		private void btnEdit_Click(object sender, EventArgs e)
		{

			if (!myUserAuthentication.AccessRight.IsAccessible("GM_SALES_AGENT_EDIT", this))
				return;

			DataRow drData = gridView1.GetDataRow(gridView1.FocusedRowHandle);
			if (drData != null)
			{
				SalesAgentEntity salesAgent;
				try
				{
					salesAgent = mySalesAgentCommand.GetSalesAgent(drData["SalesAgent"].ToString());
				}
				catch (CYDETOR.Application.AppException error)
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(error.Message);
					return;
				}
				using (FormSalesAgentEdit frmAgentEdit = new FormSalesAgentEdit(salesAgent))
					frmAgentEdit.ShowDialog();
			}
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("GM_SALES_AGENT_DELETE", this))
				return;

			DataRow drData = gridView1.GetDataRow(gridView1.FocusedRowHandle);
			if (drData != null)
			{
				string strAgentCode = drData["SalesAgent"].ToString();
				if (!global::CYDETOR.Application.AppMessage.ShowConfirmMessage(global::CYDETOR.Localization.Localizer.GetString(global::CYDETOR.Localization.CYDETORStringId.ConfirmToXYZ, mySalesAgentCommand.DisplayName, strAgentCode)))
					return;

				try
				{
					// The grid row is not removed in this handler.
					mySalesAgentCommand.DeleteSalesAgent(strAgentCode);
				}
				catch (CYDETOR.Application.AppException error)
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(error.Message);
				}
			}
		}

		private void btnCommission_Click(object sender, EventArgs e)
		{
			DataRow drData = gridView1.GetDataRow(gridView1.FocusedRowHandle);
			if (drData != null)
			{
				SalesAgentEntity salesAgent;

				try
				{
					salesAgent = mySalesAgentCommand.GetSalesAgent(drData["SalesAgent"].ToString());
				}
				catch (CYDETOR.Application.AppException error)
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(error.Message);
					return;
				}
				using (FormCommissionMaint frm = new FormCommissionMaint(salesAgent, myDBSetting))
					frm.ShowDialog();
			}
		}

		private void FormAgentMaint_KeyDown(object sender, KeyEventArgs e)
		{
			// Insert, Delete and F2 act only while the matching button is enabled; KeyPreview lets
			// the form see these keys before the grid does.
			if (e.KeyCode == Keys.Insert && btnAdd.Enabled)
				btnAdd.PerformClick();
			else if (e.KeyCode == Keys.Delete && btnDelete.Enabled)
				btnDelete.PerformClick();
			else if (e.KeyCode == Keys.F2 && btnEdit.Enabled)
				btnEdit.PerformClick();
			else if (e.KeyCode == Keys.Escape)
				this.Close();
		}

		private void myGridControl_DoubleClick(object sender, EventArgs e)
		{
			if (btnEdit.Enabled)
				btnEdit.PerformClick();
		}

		private void sbtnPrint_Click(object sender, EventArgs e)
		{
			CYDETOR.TelroNex.Controller.CommandCenter.PrintSalesAgent();
		}

		private void FormSalesAgentMaint_FormClosed(object sender, FormClosedEventArgs e)
		{
			// The null check makes sure the callback is removed only once.
			if (myUpdateDataSetDelegate != null)
			{
				SalesAgentCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
				myUpdateDataSetDelegate = null;
			}

		}
}
}
