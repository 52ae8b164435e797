/*
 * A Windows Forms dialog shows the rate periods of one currency in a read-only grid and opens a
 * separate maintenance dialog to add or edit a period, or deletes one after the user confirms. The
 * caller must set CurrencyCode and CurrRateCommand before the form loads, because Load and every
 * button handler use them. The constructor registers UpdateDataSet with
 * CurrRateCommand.DataSetUpdate for this database setting, and that handler merges each reported
 * change into the grid's table. FormClosed removes the registration. The Insert, Delete and F2
 * keys and a double-click on the grid all go through the same buttons.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex.GeneralMaint.Currency;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Help;

namespace CYDETOR.TelroNex.GeneralMaint.Currency
{
    public class DialogCurrencyRate : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set only through the CurrRateCommand property; Load and the button handlers dereference
        /// it without a null check.
        /// </summary>
        private CurrRateCommand myCurrRateCommand;
        private string myCurrencyKey;
        /// <summary>
        /// Used to filter the browse table in Load and copied onto each new entity in btnAdd_Click.
        /// </summary>
        private string myCurrencyCode;
        /// <summary>
        /// Holds the exact delegate instance passed to DataSetUpdate.Add, so FormClosed can pass
        /// that same instance to Remove.
        /// </summary>
        private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
        private DBSetting myDBSetting;
        protected UserAuthentication myUserAuthentication;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraGrid.Columns.GridColumn colBankBuyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colBankSellRate;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDate;
        private DevExpress.XtraGrid.Columns.GridColumn colToDate;
        private DevExpress.XtraGrid.GridControl myCurrateGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public DialogCurrencyRate(DBSetting dbSetting)
        {
            InitializeComponent();
            FormUtils.AfterInitializeComponent(this);
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            this.Icon = Application.Icon;

            // Each field name is paired with a display type, and InitControls then applies those
            // types to the controls on this form.
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
            formControlUtil.AddField("FromDate", "Date");
            formControlUtil.AddField("ToDate", "Date");
            formControlUtil.AddField("BankBuyRate", "CurrencyRate");
            formControlUtil.AddField("BankSellRate", "CurrencyRate");
            formControlUtil.InitControls(this);

            string title = Localizer.GetString(GeneralMaintStringId.CurrencyMaint_PanelRateHeader);
            string hint = Localizer.GetString(GeneralMaintStringId.CurrencyMaint_PanelRateHeaderHint, myCurrencyCode);
            PanelHeader header = new PanelHeader(this, title, hint);
            // The registration is keyed on myDBSetting. The delegate is stored in the field in the
            // same expression so that FormClosed can unregister it.
            CurrRateCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(header, "Currency_Maintenance.htm#gm027");

            // Records in the activity stream that the logged-in user opened this window.
            ActivityStream.Activity.Log(dbSetting, "", 0, 0,
                Localizer.GetString(GeneralMaintStringId.OpenedCurrencyRateMaintenanceWindow, myUserAuthentication.LoginUserID), "");
        }

        public string CurrencyKey
        {
            set { myCurrencyKey = value; }
        }

        public string CurrencyCode
        {
            set { myCurrencyCode = value; }
        }

        public CurrRateCommand CurrRateCommand
        {
            set { myCurrRateCommand = value; }
        }
        
        private void UpdateViewData()
        {
            myCurrateGridControl.MainView.CloseEditor();
            myCurrateGridControl.MainView.UpdateCurrentRow();
        }

        /// <summary>
        /// Merges the first row of ds.Tables[0] into the grid's bound table. The key is taken from
        /// the current values of an Added row and from the Original values of any other row. A row
        /// whose key was edited is therefore still found under the key the grid holds. For example,
        /// a period saved with a new FromDate is looked up by its old FromDate.
        /// </summary>
        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
        {
            DataTable ParentTable = (DataTable)myCurrateGridControl.DataSource;

            // The key is set in Load. Rows.Find below throws on a table without a primary key, so
            // a notification that arrives before Load has set the key is ignored.
            if (ParentTable.PrimaryKey.Length == 0)
                return;

            DataTable ChildTable = ds.Tables[0];
            // Reading the current version of a Deleted row throws, which is one reason non-Added
            // rows read DataRowVersion.Original here and in the next two lines.
            string currencyCode = ChildTable.Rows[0].RowState == DataRowState.Added ? ChildTable.Rows[0]["CurrencyCode"].ToString() : ChildTable.Rows[0]["CurrencyCode", DataRowVersion.Original].ToString();
            DateTime fromDate = ChildTable.Rows[0].RowState == DataRowState.Added ? CYDETOR.Data.Convert.ToDateTime(ChildTable.Rows[0]["FromDate"]) : CYDETOR.Data.Convert.ToDateTime(ChildTable.Rows[0]["FromDate", DataRowVersion.Original]);
            DateTime toDate = ChildTable.Rows[0].RowState == DataRowState.Added ? CYDETOR.Data.Convert.ToDateTime(ChildTable.Rows[0]["ToDate"]) : CYDETOR.Data.Convert.ToDateTime(ChildTable.Rows[0]["ToDate", DataRowVersion.Original]);
            DataRow ParentRow = ParentTable.Rows.Find(new object[] { currencyCode, fromDate, toDate });

            if (action == AsyncDataSetUpdateAction.Update)
            {
                // A period not yet in the grid gets a new detached row, which is filled in and
                // then added below.
                if (ParentRow == null)
                    ParentRow = ParentTable.NewRow();

                // Columns are matched by name. A column that exists in only one of the two tables
                // is left unchanged.
                foreach (DataColumn column in ParentRow.Table.Columns)
                {
                    int index = ChildTable.Columns.IndexOf(column.ColumnName);
                    if (index >= 0)
                        ParentRow[column] = ChildTable.Rows[0][index];
                }
                ParentRow.EndEdit();
                // Only a row created just above is still Detached; a row found by Find already
                // belongs to the table.
                if (ParentRow.RowState == DataRowState.Detached)
                    ParentTable.Rows.Add(ParentRow);

                // Scans the grid in view order and focuses the first row whose three key values
                // match the notification, then stops.
                for (int i = 0; i < gridView1.RowCount; i++)
                {
                    DataRow row = gridView1.GetDataRow(i);
                    if (row != null)
                    {
                        if ((row["CurrencyCode"].ToString() == currencyCode) &&
                            (CYDETOR.Data.Convert.ToDateTime(row["FromDate"]) == fromDate) &&
                            (CYDETOR.Data.Convert.ToDateTime(row["ToDate"]) == toDate))
                        {
                            gridView1.FocusedRowHandle = i;
                            return;
                        }
                    }
                }
            }
            else
            {
                // Any action other than Update is treated as a removal. A key that is not in the
                // grid is simply skipped.
                if (ParentRow != null)
                    ParentRow.Delete();

                // Committing turns the Deleted row into a removed one, so it disappears from the
                // grid. This also commits any other pending changes in the table.
                ParentTable.AcceptChanges();
            }
        }

        /// <summary>
        /// If loading fails, the error is shown and the form closes. The early return skips the
        /// grid setup that follows.
        /// </summary>
        private void DialogCurrencyRate_Load(object sender, EventArgs e)
        {
            try
            {
                myCurrateGridControl.DataSource = myCurrRateCommand.LoadBrowseTable(myCurrencyCode);    
                DataTable browseTable = (DataTable)myCurrateGridControl.DataSource;
                // This composite key is what UpdateDataSet relies on for Rows.Find. A rate row is
                // identified by currency plus its date range.
                browseTable.PrimaryKey = new DataColumn[] { browseTable.Columns["CurrencyCode"], browseTable.Columns["FromDate"], browseTable.Columns["ToDate"] };
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                this.Close();
                return;
            }

            // Runs only after the table is bound, so the user-defined field columns and the saved
            // layout apply to the populated view.
            new UDFUtil(myCurrRateCommand.DBSetting).SetupGrid(gridView1, "CurrRate", false);
            new CustomizeGridLayout(myCurrRateCommand.DBSetting, Name, gridView1);         
        }

        /// <summary>
        /// This handler receives these keys before the focused control does because KeyPreview is
        /// set in InitializeComponent. Each shortcut acts only while its button is enabled.
        /// </summary>
        private void DialogCurrencyRate_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Insert) && (btnAdd.Enabled))
            {
                btnAdd.PerformClick();
            }
            else if ((e.KeyCode == Keys.Delete) && (btnDelete.Enabled))
            {
                btnDelete.PerformClick();
            }
            else if (e.KeyCode == Keys.F2 && (btnEdit.Enabled))
            {
                btnEdit.PerformClick();
            }
            else if ((e.KeyCode == Keys.Escape))
            {
                this.Close();
            }
        }

        /// <summary>
        /// Builds a new entity for the current currency with both dates defaulting to today, then
        /// edits it in the maintenance dialog. This handler does not change the grid itself.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            CurrRateEntity newCurrRateEntity;
            try
            {
                newCurrRateEntity = myCurrRateCommand.NewCurrRate();
                newCurrRateEntity.CurrencyCode = myCurrencyCode;                    
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }
            using (DialogCurrencyRateMaintenance frm = new DialogCurrencyRateMaintenance(newCurrRateEntity))
            {
                frm.FromDate = DateTime.Today.Date;
                frm.ToDate = DateTime.Today.Date;
                frm.ShowDialog();
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // With no focused data row, GetDataRow returns null and nothing happens.
            DataRow currentRow = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (currentRow != null)
            {
                string currencyCode = currentRow["CurrencyCode"].ToString();
                DateTime fromDate = CYDETOR.Data.Convert.ToDateTime(currentRow["FromDate"]);
                DateTime toDate = CYDETOR.Data.Convert.ToDateTime(currentRow["ToDate"]);
                CurrRateEntity editCurrRateEntity;
                try
                {
                    // The grid row supplies only the key. The full entity is reloaded through the
                    // command before it is edited.
                    editCurrRateEntity = myCurrRateCommand.GetCurrRate(currencyCode, fromDate, toDate);
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                    return;
                }
                using (DialogCurrencyRateMaintenance frm = new DialogCurrencyRateMaintenance(editCurrRateEntity))
                {
                    frm.ShowDialog();
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            DataRow currentRow = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (currentRow != null)
            {
                // Both dates are formatted with the command's general settings so the confirmation
                // text shows the range the user sees.
                string tmpCode = Localizer.GetString(
                    GeneralMaintStringId.Code_FromDate_ToDate, 
                    myCurrRateCommand.GeneralSetting.FormatDate(CYDETOR.Data.Convert.ToDateTime(currentRow["FromDate"])),
                    myCurrRateCommand.GeneralSetting.FormatDate(CYDETOR.Data.Convert.ToDateTime(currentRow["ToDate"])));
                string currencyCode = currentRow["CurrencyCode"].ToString();
                DateTime fromDate = CYDETOR.Data.Convert.ToDateTime(currentRow["FromDate"]);
                DateTime toDate = CYDETOR.Data.Convert.ToDateTime(currentRow["ToDate"]);

                if (AppMessage.ShowConfirmMessage(
                    Localizer.GetString(CYDETORStringId.ConfirmDeleteItem_1Code_2Type_3Code, myCurrRateCommand.DisplayName, tmpCode)))
                {
                    try
                    {
                        // Only DataAccessException is caught and shown. Any other exception from
                        // the delete is not handled here.
                        myCurrRateCommand.DeleteCurrRate(currencyCode, fromDate, toDate);
                    }
                    catch (CYDETOR.Data.DataAccessException ex)
                    {
                        AppMessage.ShowErrorMessage(ex.Message);
                    }
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void myCurrateGridControl_DoubleClick(object sender, EventArgs e)
        {
            // A double-click behaves like Edit, and only when Edit is enabled.
            if (btnEdit.Enabled)
                btnEdit.PerformClick();
        }

        private void DialogCurrencyRate_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Setting the field to null after removal makes a second close event skip the Remove
            // call.
            if (myUpdateDataSetDelegate != null)
            {
                CurrRateCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The grid view is not editable and the navigator's edit buttons are
        /// hidden, so all changes go through the dialog buttons. btnClose is also the form's
        /// CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogCurrencyRate));
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.myCurrateGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankBuyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankSellRate = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myCurrateGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.btnDelete);
            this.panel1.Controls.Add(this.btnEdit);
            this.panel1.Controls.Add(this.btnAdd);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnDelete
            // 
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
            // myCurrateGridControl
            // 
            resources.ApplyResources(this.myCurrateGridControl, "myCurrateGridControl");
            this.myCurrateGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.myCurrateGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.myCurrateGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.myCurrateGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.myCurrateGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.myCurrateGridControl.MainView = this.gridView1;
            this.myCurrateGridControl.Name = "myCurrateGridControl";
            this.myCurrateGridControl.UseEmbeddedNavigator = true;
            this.myCurrateGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.myCurrateGridControl.DoubleClick += new System.EventHandler(this.myCurrateGridControl_DoubleClick);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCurrencyCode,
            this.colFromDate,
            this.colToDate,
            this.colBankBuyRate,
            this.colBankSellRate});
            this.gridView1.GridControl = this.myCurrateGridControl;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            this.colCurrencyCode.OptionsColumn.AllowEdit = false;
            this.colCurrencyCode.OptionsColumn.ReadOnly = true;
            // 
            // colFromDate
            // 
            resources.ApplyResources(this.colFromDate, "colFromDate");
            this.colFromDate.FieldName = "FromDate";
            this.colFromDate.Name = "colFromDate";
            this.colFromDate.OptionsColumn.AllowEdit = false;
            this.colFromDate.OptionsColumn.ReadOnly = true;
            // 
            // colToDate
            // 
            resources.ApplyResources(this.colToDate, "colToDate");
            this.colToDate.FieldName = "ToDate";
            this.colToDate.Name = "colToDate";
            this.colToDate.OptionsColumn.AllowEdit = false;
            this.colToDate.OptionsColumn.ReadOnly = true;
            // 
            // colBankBuyRate
            // 
            resources.ApplyResources(this.colBankBuyRate, "colBankBuyRate");
            this.colBankBuyRate.FieldName = "BankBuyRate";
            this.colBankBuyRate.Name = "colBankBuyRate";
            this.colBankBuyRate.OptionsColumn.AllowEdit = false;
            this.colBankBuyRate.OptionsColumn.ReadOnly = true;
            // 
            // colBankSellRate
            // 
            resources.ApplyResources(this.colBankSellRate, "colBankSellRate");
            this.colBankSellRate.FieldName = "BankSellRate";
            this.colBankSellRate.Name = "colBankSellRate";
            // 
            // DialogCurrencyRate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.myCurrateGridControl);
            this.Controls.Add(this.panel1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogCurrencyRate";
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DialogCurrencyRate_FormClosed);
            this.Load += new System.EventHandler(this.DialogCurrencyRate_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DialogCurrencyRate_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myCurrateGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
