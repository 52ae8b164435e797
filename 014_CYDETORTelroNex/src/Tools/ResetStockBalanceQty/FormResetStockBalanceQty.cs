/*
 * Shows a date, a Load button and a grid bound to the balance table that ResetStockBalanceQty
 * returns, then lets the user post a stock adjustment from the ticked rows. Load fills
 * myCommand.BrowseTable, which both the grid and the create step read, so Create stays disabled
 * until a load finds rows. Creating checks the login, commits pending grid edits, requires a
 * ticked row and a confirmation, then posts the adjustment dated by the picker and reloads.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Fixes;

namespace CYDETOR.TelroNex.Tools.ResetStockBalanceQty
{
	/// <summary>
	/// Management Studio's Reset Stock Balance Qty (LaunchAppForm, DBSetting only): Load lists the
	/// item, UOM, location and batch balances that are negative up to the date
	/// (ResetStockBalanceQty.LoadBrowseTable), every row ticked; the ADMIN user may then post one
	/// stock adjustment dated that day that brings the ticked balances back to zero
	/// (CreateStockAdjustment). Written from FormStudio's call and ResetStockBalanceQty, with the
	/// ADMIN check of its sibling stock fixes (FormFixInconsistentBalanceQuantityProblem).
	/// </summary>
	public class FormResetStockBalanceQty : DevExpress.XtraEditors.XtraForm
	{
		private readonly DBSetting myDBSetting;
		private readonly ResetStockBalanceQty myCommand;
		private readonly DateTimePicker dtpToDate = new DateTimePicker { Format = DateTimePickerFormat.Short };
		private readonly DataGridView gridBalance = new DataGridView();
		private readonly Button btnCreate = new Button { Text = "Create Stock Adjustment" };

		public FormResetStockBalanceQty(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
			myCommand = ResetStockBalanceQty.Create(dbSetting);
			Text = "Reset Stock Balance Qty";
			Icon = CYDETOR.TelroNex.Application.Icon;
			ClientSize = new System.Drawing.Size(680, 420);

			Label lblDate = new Label { Text = "Up to date:", AutoSize = true };
			lblDate.SetBounds(12, 15, 70, 20);
			dtpToDate.SetBounds(88, 12, 120, 20);
			dtpToDate.Value = CYDETOR.TelroNex.Application.SystemDate.Date;
			Button btnLoad = new Button { Text = "Load" };
			btnLoad.SetBounds(214, 10, 75, 24);

			gridBalance.SetBounds(12, 44, 656, 330);
			gridBalance.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			gridBalance.AutoGenerateColumns = false;
			gridBalance.AllowUserToAddRows = gridBalance.AllowUserToDeleteRows = false;
			gridBalance.RowHeadersVisible = false;
			// The check box writes "T" or "F" into the Selected column, the same strings that the
			// Select("Selected='T'") filter in CreateStockAdjustment counts.
			gridBalance.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = "Selected", HeaderText = "Select", TrueValue = "T", FalseValue = "F", Width = 50 });
			string[] columns = { "ItemCode", "Description", "UOM", "Location", "BatchNo", "Qty" };
			string[] captions = { "Item Code", "Description", "UOM", "Location", "Batch No.", "Balance Qty" };
			for (int i = 0; i < columns.Length; i++)
				gridBalance.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = columns[i], HeaderText = captions[i], ReadOnly = true, Width = i == 1 ? 180 : 80 });

			btnCreate.SetBounds(12, 384, 160, 24);
			btnCreate.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			// It is enabled only once LoadBalances finds at least one row.
			btnCreate.Enabled = false;
			Button btnClose = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
			btnClose.SetBounds(593, 384, 75, 24);
			btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

			btnLoad.Click += delegate { LoadBalances(); };
			btnCreate.Click += delegate { CreateStockAdjustment(); };
			btnClose.Click += delegate { Close(); };
			CancelButton = btnClose;
			Controls.AddRange(new Control[] { lblDate, dtpToDate, btnLoad, gridBalance, btnCreate, btnClose });
		}

		private void LoadBalances()
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				// Clearing the grid first leaves it empty if the load throws, instead of showing
				// the balances from the previous load.
				gridBalance.DataSource = null;
				gridBalance.DataSource = myCommand.LoadBrowseTable(dtpToDate.Value.Date);
			}
			catch (Exception ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
			btnCreate.Enabled = myCommand.BrowseTable.Rows.Count > 0;
			// After a failed load the DataSource is still null, so this message appears only when
			// a load succeeded with zero rows.
			if (myCommand.BrowseTable.Rows.Count == 0 && gridBalance.DataSource != null)
				AppMessage.ShowMessage(this, "No negative stock balance found.");
		}

		private void CreateStockAdjustment()
		{
			// The user ID is compared ignoring case, so "admin" also passes.
			if (string.Compare(UserAuthentication.GetOrCreate(myDBSetting).LoginUserID, "ADMIN", true) != 0)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(FixInconsistentBalQtyStringId.ErrorMessage_AdminCanPerformThisFunc));
				return;
			}
			// EndEdit pushes a check box that is still being edited into its row, and
			// EndCurrentEdit commits that row to the table; without both steps, the Select below
			// could miss the last tick.
			gridBalance.EndEdit();
			BindingContext[gridBalance.DataSource].EndCurrentEdit();
			if (myCommand.BrowseTable.Select("Selected='T'").Length == 0)
			{
				AppMessage.ShowMessage(this, "No row is selected.");
				return;
			}
			if (!AppMessage.ShowConfirmMessage(this, "Create a stock adjustment dated " + dtpToDate.Value.ToShortDateString() + " that brings the selected balances to zero?"))
				return;
			object docKey;
			// On success the grid is reloaded for the same date so it reflects the posted
			// adjustment; on failure nothing more is shown here.
			if (myCommand.CreateStockAdjustment(myCommand.BrowseTable, dtpToDate.Value.Date, out docKey))
			{
				AppMessage.ShowMessage(this, "Stock adjustment created.");
				LoadBalances();
			}
		}
	}
}
