/*
 * Keeps a grid of credit terms in sync with the database through one TermsMaintenance object. Load
 * fills that object's DataTableTerms and binds it to the grid, so the add, edit and delete
 * handlers change rows the grid is already showing. Each handler first checks its own access
 * right. It then edits the DataRow, saves it, and handles key, concurrency and data-access
 * failures. Keyboard shortcuts and a double-click on the grid route to the same buttons, and only
 * while the buttons are enabled.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using CYDETOR.Localization;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.DBUtils;

namespace CYDETOR.TelroNex.GeneralMaint.Terms
{
	[CYDETOR.Application.SingleInstanceThreadForm]
	public partial class FormTermsMaintenance : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Owns the DataTable that the grid is bound to; Load, Save, CancelChanges and Delete on it
		/// all act on the rows shown.
		/// </summary>
		private TermsMaintenance myTermsMaint;
		private CYDETOR.Data.DBSetting myDBSetting;
		protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
		
		public FormTermsMaintenance(CYDETOR.Data.DBSetting dbSetting)
		{
			InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
			myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
			myTermsMaint = TermsMaintenance.CreateTermsMaint(dbSetting);
		}
		
		private void btnAdd_Click(object sender, EventArgs e)
		{
            if (!myUserAuthentication.AccessRight.IsAccessible("GM_CREDIT_TERM_NEW", this))
                return;

			// The new row stays detached until the first OK, so cancelling the dialog never adds
			// it to the table.
			DataRow dbRow = myTermsMaint.DataTableTerms.NewRow();
			
			using (DialogTermsMaintenance form = new DialogTermsMaintenance(myDBSetting))
			{
				// Defaults the new entry's Terms, then clears the modified flag so this default
				// does not count as a user change.
				form.Terms = "C.O.D.";
				form.ResetIsModified();
				Boolean askAgain = true;
				while (askAgain)
				{
					if (form.ShowDialog() == DialogResult.OK)
					{
						dbRow["DisplayTerm"] = form.DisplayTerm;
						dbRow["Terms"] = form.Terms;
						dbRow["LastUpdate"] = 0;
						// After a failed save the row is already in the table, so this check keeps
						// a retry from adding it a second time.
						if (dbRow.RowState == DataRowState.Detached)
							myTermsMaint.DataTableTerms.Rows.Add(dbRow);
						try
						{
							myTermsMaint.Save();
							askAgain = false;
						}
						catch (CYDETOR.Data.PrimaryKeyException)
						{
							string newValue = form.DisplayTerm;
							CYDETOR.Application.AppMessage.ShowErrorMessage(
								Localizer.GetString(BaseStringId.XXX_YYY_EXISTED, myTermsMaint.DisplayName, newValue));
							myTermsMaint.Load();
						}
                        catch (CYDETOR.Data.DataAccessException ex)
						{
							CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
						}
					}
                    else
                    {
                        // Marks the unsaved row deleted when the user cancels, discarding it.
                        dbRow.Delete();
                        askAgain = false;
                    }
				}
			}
		}
		
		private void FormTermsMaintenance_Load(object sender, EventArgs e)
		{
			try
			{
				myTermsMaint.Load();
			}
            catch(CYDETOR.Application.AppException ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
				// Closes the form when loading fails, and returns before the grid is bound to a
				// table that was not loaded.
				this.Close();
				return;
			}
			myTermGridControl.DataSource = myTermsMaint.DataTableTerms;
		}

		private void btnEdit_Click(object sender, EventArgs e)
		{
            if (!myUserAuthentication.AccessRight.IsAccessible("GM_CREDIT_TERM_EDIT", this))
                return;

			DataRow dbRow = gridView1.GetDataRow(gridView1.FocusedRowHandle);			
			if (dbRow == null) return;

			using (DialogTermsMaintenance form = new DialogTermsMaintenance(myDBSetting))
			{
				// LastUpdate is read once, before the loop, so every retry writes the same value:
				// a row read with 4 is saved as 5 each time, not 6 and then 7.
				int lastUpdate = CYDETOR.Data.Convert.ToInt32(dbRow["LastUpdate"]);
				form.Terms = dbRow["Terms"].ToString();
				form.DisplayTerm = dbRow["DisplayTerm"].ToString();
				form.ResetIsModified();
				Boolean askAgain = true;
				while (askAgain)
				{
					if (form.ShowDialog() == DialogResult.OK)
					{
						dbRow["DisplayTerm"] = form.DisplayTerm;
						dbRow["Terms"] = form.Terms;
						dbRow["LastUpdate"] = lastUpdate + 1;
						try
						{							
							myTermsMaint.Save();
							askAgain = false;
						}
						catch (DBConcurrencyException)
						{
							CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(BaseStringId.The_data_have_already_been_modified_by_another_program_instance_or_user_));
							myTermsMaint.Load();
							askAgain = false;
						}
						catch (CYDETOR.Data.DataAccessException ex)
						{
							CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
						}
					}
					else
					{
						askAgain = false;
						// Reverts the values this loop wrote into the row if an earlier attempt
						// failed.
						myTermsMaint.CancelChanges();
					}
				}
			}
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("GM_CREDIT_TERM_DELETE", this))
                return;
			
			DevExpress.XtraGrid.Views.Grid.GridView gridView = (DevExpress.XtraGrid.Views.Grid.GridView)myTermGridControl.MainView;
			DataRow dbRow = gridView.GetDataRow(gridView.FocusedRowHandle);
			
			if (dbRow != null)
			{
				string key = dbRow["DisplayTerm"].ToString();
				if (CYDETOR.Application.AppMessage.ShowConfirmMessage(Localizer.GetString(CYDETORStringId.XXX0_C0_YY1_will_be_deleted, 
					myTermsMaint.DisplayName,key)))
				{
					try
					{											
						// The row is marked deleted before the database call, and the table's
						// AcceptChanges commits every pending change in it afterwards.
						dbRow.Delete();
						myTermsMaint.Delete(key);
						dbRow.Table.AcceptChanges();
					}
					catch(DBConcurrencyException)
					{
						CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(BaseStringId.The_data_have_already_been_deleted_by_another_program_instance_or_user_));	
					}
					catch (MissingMasterDataException ex)
					{
						// Restores the row when other records still refer to this term, and names
						// the dependent table in the message.
						dbRow.RejectChanges();
						CYDETOR.Application.AppMessage.ShowErrorMessage(
							Localizer.GetString(BaseStringId.XX_0___1_unable_to_be_deleted__2_still_records_been_refered_to_1, 
							myTermsMaint.DisplayName, key, CYDETOR.TelroNex.Data.DataHelper.GetDisplayName(ex.DepentByTableName)));
					}
                    catch (CYDETOR.Data.DataAccessException ex)
					{
						CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
					}
				}
			}
		}

		private void FormTermsMaintenance_KeyDown(object sender, KeyEventArgs e)
		{
			// These keys reach the form first because KeyPreview is set in the designer, and each
			// shortcut respects its button's Enabled state.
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
				this.Close();
			}
		}

		private void myTermGridControl_DoubleClick(object sender, EventArgs e)
		{
			if (btnEdit.Enabled)
				btnEdit.PerformClick();
		}
	}
}
