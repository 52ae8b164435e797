/*
 * Shows the exchange rates of one currency in a read-only grid and sends add, edit and delete
 * through a CurrRateCommand and a DialogCurrencyRateMaintenance dialog. The caller sets
 * CurrRateCommand and CurrencyCode after construction and before the form loads, because Load
 * reads both. None of the button handlers touch the grid after saving or deleting. Instead,
 * UpdateDataSet is registered with CurrRateCommand.DataSetUpdate for this DBSetting in the
 * constructor, applies each reported change to the grid's table, and is unregistered on
 * FormClosed. Rows are matched by the composite key CurrencyCode, FromDate, ToDate that Load sets
 * on the table.
 */
using System;

using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;

using System.Windows.Forms;
using System.Data;

using DevExpress.XtraEditors;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Localization;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.GeneralMaint.Currency {
    public partial class DialogCurrencyRate : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Does the loading, fetching, creating and deleting; supplied through the CurrRateCommand
        /// property.
        /// </summary>
        private CurrRateCommand myCurrRateCommand;
        private string myCurrencyKey;
        private string myCurrencyCode;

        /// <summary>
        /// Held in a field so FormClosed can remove this exact delegate instance from the
        /// DataSetUpdate registry.
        /// </summary>
        private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
        private DBSetting myDBSetting;

        protected UserAuthentication myUserAuthentication;

        /// <summary>
        /// Applies the Date and CurrencyRate formats to the four grid fields, builds the header
        /// panel, registers the update callback and logs that the window was opened.
        /// </summary>
        public DialogCurrencyRate(DBSetting dbSetting) {
            InitializeComponent();
            this.AfterInitializeComponent();
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            base.Icon = Application.Icon;

            FormControlUtil ultil = new FormControlUtil(myDBSetting);
            ultil.AddField("FromDate", "Date");
            ultil.AddField("ToDate", "Date");
            ultil.AddField("BankBuyRate", "CurrencyRate");
            ultil.AddField("BankSellRate", "CurrencyRate");
            ultil.InitControls(this);

            string header = Localizer.GetString(GeneralMaintStringId.CurrencyMaint_PanelRateHeader);
            string subHeader = Localizer.GetString(GeneralMaintStringId.CurrencyMaint_PanelRateHeaderHint, myCurrencyCode);
            PanelHeader panelHeader = new PanelHeader(this, header, subHeader);

            // The removal in DialogCurrencyRate_FormClosed uses this same DBSetting and delegate
            // instance.
            CurrRateCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(this.UpdateDataSet));
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader, "Currency_Maintenance.htm#gm027");
            Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.OpenedCurrencyRateMaintenanceWindow, myUserAuthentication.LoginUserID), "");
        }
            
        /// <summary>
        /// These setters are write-only and must be used before the form loads.
        /// </summary>
        public string CurrencyKey { set { myCurrencyKey = value; } }
        public string CurrencyCode { set { myCurrencyCode = value; } }
        public CurrRateCommand CurrRateCommand { set { myCurrRateCommand = value; } }

        private void UpdateViewData() {
            myCurrateGridControl.MainView.CloseEditor();
            myCurrateGridControl.MainView.UpdateCurrentRow();
        }

        /// <summary>
        /// Called with a DataSet whose first table's first row is the changed rate. For an Update
        /// action, it finds or creates the matching grid row, copies the values into it and focuses
        /// it. For any other action, it removes the matching row.
        /// </summary>
        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action) {
            DataTable dt = (DataTable)myCurrateGridControl.DataSource;
            // The key is set only in Load. If Load failed or has not run, Rows.Find below would
            // throw, so nothing is done.
            if (dt.PrimaryKey.Length == 0) {
                //not able to update dataset
                return;
            }
            DataTable table = ds.Tables[0];
            // Added rows have no Original version, so their current values are used. For other
            // rows, the Original version is the key the grid row still holds. Example: a rate
            // edited from FromDate 1 Jan to 5 Jan is still found under 1 Jan.
            string currencyCode = (table.Rows[0].RowState == DataRowState.Added) ? table.Rows[0]["CurrencyCode"].ToString() : table.Rows[0]["CurrencyCode", DataRowVersion.Original].ToString();
            DateTime fromDate = (table.Rows[0].RowState == DataRowState.Added) ? CYDETOR.Data.Convert.ToDateTime(table.Rows[0]["FromDate"]) : CYDETOR.Data.Convert.ToDateTime(table.Rows[0]["FromDate", DataRowVersion.Original]);
            DateTime toDate = (table.Rows[0].RowState == DataRowState.Added) ? CYDETOR.Data.Convert.ToDateTime(table.Rows[0]["ToDate"]) : CYDETOR.Data.Convert.ToDateTime(table.Rows[0]["ToDate", DataRowVersion.Original]);

            DataRow row = dt.Rows.Find(new object[] { currencyCode, fromDate, toDate });
            if (action == AsyncDataSetUpdateAction.Update) {
                if (row == null) {
                    row = dt.NewRow();
                }
                // Copies only the columns whose names exist in both tables. Grid columns that are
                // missing from the incoming table keep their old values.
                foreach (DataColumn c in row.Table.Columns) {
                    int i = table.Columns.IndexOf(c.ColumnName);
                    if (i >= 0)
                        row[c] = table.Rows[0][i];
                }
                row.EndEdit();
                // A row made by NewRow stays Detached until it is added, so this check separates
                // new rows from found rows.
                if (row.RowState == DataRowState.Detached)
                    dt.Rows.Add(row);
                //focus the updated row
                for (int i = 0; i < gridView1.RowCount; i++) {
                    DataRow tableRow = gridView1.GetDataRow(i);
                    // Compares the view's rows with the key taken from the incoming row, so the
                    // focus follows that key.
                    if (tableRow != null && tableRow["CurrencyCode"].ToString() == currencyCode && CYDETOR.Data.Convert.ToDateTime(tableRow["FromDate"]) == fromDate && CYDETOR.Data.Convert.ToDateTime(tableRow["ToDate"]) == toDate) {
                        gridView1.FocusedRowHandle = i;
                        break;
                    }
                }
            } else {
                // AcceptChanges takes the deleted row out of the table at once, rather than
                // leaving it in the Deleted state.
                if (row != null)
                    row.Delete();
                dt.AcceptChanges();
            }

        }

        /// <summary>
        /// If loading throws AppException, the error is shown, the form closes, and the UDF and
        /// layout setup is skipped.
        /// </summary>
        private void DialogCurrencyRate_Load(object sender, EventArgs e) {
            try {
                myCurrateGridControl.DataSource = myCurrRateCommand.LoadBrowseTable(myCurrencyCode);
                DataTable browseTable = (DataTable)myCurrateGridControl.DataSource;
                // This composite key is what UpdateDataSet relies on for Rows.Find.
                browseTable.PrimaryKey = new DataColumn[] { browseTable.Columns["CurrencyCode"], browseTable.Columns["FromDate"], browseTable.Columns["ToDate"] };
            } catch (AppException ex) {
                AppMessage.ShowErrorMessage(ex.Message);
                Close();
                return;
            }

            // Adds user-defined CurrRate columns to the view and applies the saved layout for this
            // form's Name.
            UDFUtil udfUtil = new UDFUtil(myCurrRateCommand.DBSetting);
            udfUtil.SetupGrid(gridView1, "CurrRate", false);
            new CustomizeGridLayout(myCurrRateCommand.DBSetting, Name, gridView1);
        }

        /// <summary>
        /// KeyPreview is set, so these keys reach the form before the grid. Insert, Delete and F2
        /// act only while their buttons are enabled, and Escape always closes.
        /// </summary>
        private void DialogCurrencyRate_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Insert && btnAdd.Enabled) {
                btnAdd.PerformClick();
                return;
            } else if (e.KeyCode == Keys.Delete && btnDelete.Enabled) {
                btnDelete.PerformClick();
                return;
            } else if (e.KeyCode == Keys.F2 && btnEdit.Enabled) {
                btnEdit.PerformClick();
                return;
            }
            if (e.KeyCode == Keys.Escape) {
                this.Close();
            }
        }          

        /// <summary>
        /// After the access check, it creates a new entity preset to this dialog's currency and
        /// opens the maintenance dialog with both dates set to today. The new row appears through
        /// UpdateDataSet.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.GM_ExchangeRate_New.ToString(), this))
                return;
            CurrRateEntity entity = null;
            try {
                entity = myCurrRateCommand.NewCurrRate();
                entity.CurrencyCode = myCurrencyCode;
            } catch (AppException ex) {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }
            using (DialogCurrencyRateMaintenance dialog = new DialogCurrencyRateMaintenance(entity)) {
                dialog.FromDate = DateTime.Today.Date;
                dialog.ToDate = DateTime.Today.Date;
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Reloads the full entity by its key through the command instead of editing the grid row.
        /// A null focused row, for example when the grid is empty, does nothing.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.GM_ExchangeRate_Edit.ToString(), this))
                return;
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (row != null) {
                string currencyCode = row["CurrencyCode"].ToString();
                DateTime fromDate = CYDETOR.Data.Convert.ToDateTime(row["FromDate"]);
                DateTime toDate = CYDETOR.Data.Convert.ToDateTime(row["ToDate"]);
                CurrRateEntity entity = null;
                try {
                    entity = myCurrRateCommand.GetCurrRate(currencyCode, fromDate, toDate);
                } catch (AppException ex) {
                    AppMessage.ShowErrorMessage(ex.Message);
                    return;
                }
                using (DialogCurrencyRateMaintenance dialog = new DialogCurrencyRateMaintenance(entity)) {
                    dialog.ShowDialog();
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.GM_ExchangeRate_Delete.ToString(), this))
                return;
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (row != null) {
                // This local Name hides the form's Name property inside this block. It holds the
                // formatted date range used in the confirmation text.
                string Name = Localizer.GetString(GeneralMaintStringId.Code_FromDate_ToDate, myCurrRateCommand.GeneralSetting.FormatDate(CYDETOR.Data.Convert.ToDateTime(row["FromDate"])), myCurrRateCommand.GeneralSetting.FormatDate(CYDETOR.Data.Convert.ToDateTime(row["ToDate"])));
                string currencyCode = row["CurrencyCode"].ToString();
                DateTime fromDate = CYDETOR.Data.Convert.ToDateTime(row["FromDate"]);
                DateTime toDate = CYDETOR.Data.Convert.ToDateTime(row["ToDate"]);

                // Only DataAccessException is caught here. The grid row is removed through
                // UpdateDataSet, not by this handler.
                if (AppMessage.ShowConfirmMessage(Localizer.GetString(CYDETORStringId.MsgConfirmDelete, myCurrRateCommand.DisplayName, Name))) {
                    try {
                        myCurrRateCommand.DeleteCurrRate(currencyCode, fromDate, toDate);
                    } catch (DataAccessException ex) {
                        AppMessage.ShowErrorMessage(ex.Message);
                    }
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Going through the Edit button keeps the same Enabled check and access-right check as the
        /// button and the F2 key.
        /// </summary>
        private void myCurrateGridControl_DoubleClick(object sender, EventArgs e) {
            if (btnEdit.Enabled)
                btnEdit.PerformClick();
        }                  

        /// <summary>
        /// Setting the field to null after removal means a second close event cannot try to remove
        /// the delegate again.
        /// </summary>
        private void DialogCurrencyRate_FormClosed(object sender, FormClosedEventArgs e) {
            if (myUpdateDataSetDelegate != null) {
                CurrRateCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }
        }
    }
}
