/*
 * Loads pending GST-on-payment rows and reversal rows through a GSTPaymentCommand and shows them
 * in two tabs: a tickable payment grid, and a master-detail reversal grid. myDataTable is the
 * entity's own GSTPayment table, keyed by DocType and DocKey and given an added Select column.
 * GenerateGSTOnPayment reloads fresh data and keeps only rows whose match here is ticked.
 * GetDataSetResult copies the ticked rows and the reversal tables into a caller's DataSet, tagged
 * with an Action value and linked by the ReverseGSTPayment relation. Double-clicks on any grid
 * open the underlying document when the user holds the drill-down right.
 */
using System;
using System.Data;
using System.Windows.Forms;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.XtraUtils;

using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GSTProcessor
{
    [SingleInstanceThreadForm]
    public partial class FormGSTPayment : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        private GSTPaymentCommand myCommand;
        /// <summary>
        /// Loaded once in the constructor; its DataSet supplies the GSTPayment,
        /// ReverseGSTPaymentMaster and ReverseGSTPaymentDetail tables used by name throughout.
        /// </summary>
        private GSTPaymentEntity myEntity;
        /// <summary>
        /// The same object as the entity's GSTPayment table, not a copy, so ticks made in the grid
        /// land in myEntity.DataSet.
        /// </summary>
        private DataTable myDataTable;

        private UserAuthentication myUserAuthentication;
        /// <summary>
        /// Tracks the mouse button so the double-click handlers can ignore anything but a
        /// left-button double-click.
        /// </summary>
        private MouseDownHelper myMouseDownHelper;

        /// <summary>
        /// When mustProcessAdvancedPayment is true the tick controls are hidden, but every row
        /// still starts ticked, so every row is processed.
        /// </summary>
        public FormGSTPayment(DBSetting dbSetting, bool mustProcessAdvancedPayment)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);
            myCommand = GSTPaymentCommand.Create(myDBSetting);
            myEntity = myCommand.LoadGSTPayment();
            myDataTable = myEntity.DataSet.Tables["GSTPayment"];
            // The key lets GenerateGSTOnPayment find rows with Rows.Find; setting it throws if two
            // rows share the same DocType and DocKey.
            myDataTable.PrimaryKey = new DataColumn[] { myDataTable.Columns["DocType"], myDataTable.Columns["DocKey"] };
            // Guarded because adding a column whose name already exists would throw.
            if (!myDataTable.Columns.Contains("Select"))
            {
                myDataTable.Columns.Add("Select", typeof(bool));
            }
            // Default is all rows ticked, so an untouched form processes everything.
            foreach (DataRow row in myDataTable.Rows)
            {
                row["Select"] = true;
            }

            if (mustProcessAdvancedPayment)
            {
                pnTop.Visible = false;
                colSelect.Visible = false;
                colSelect.OptionsColumn.ShowInCustomizationForm = false;
            }


            new CustomizeGridLayout(myDBSetting, Name, gvPayment);
            new CustomizeGridLayout(myDBSetting, Name, gvReversePaymentMaster);
            new CustomizeGridLayout(myDBSetting, Name, gvReversePaymentDetail);

            // Bound to the table itself, so check-box edits write straight into the rows later
            // read by GenerateGSTOnPayment and GetDataSetResult.
            gctrPayment.DataSource = myDataTable;
            // The designer's level node shows detail rows through a relation named
            // ReverseGSTPayment, so details appear only when this data set holds a relation of
            // that name.
            gctrReversePaymentMaster.DataSource = myEntity.DataSet.Tables["ReverseGSTPaymentMaster"];

            InitializeFormControl();
            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(gvPayment);
            myMouseDownHelper.Init(gvReversePaymentMaster);
            myMouseDownHelper.Init(gvReversePaymentDetail);

            GridViewUtils.EnableRightMouseDownAsRowSelect(gvReversePaymentMaster);
            GridViewUtils.EnableRightMouseDownAsRowSelect(gvReversePaymentDetail);
        }

        #region Public Properties

        public DataSet DataSet
        {
            get { return myEntity.DataSet; }
        }

        public DataTable DataTable
        {
            get { return myDataTable; }
        }

        #endregion

        /// <summary>
        /// Does nothing when no entity is loaded; a failure is shown to the user instead of being
        /// rethrown.
        /// </summary>
        public void UndoGSTPayment()
        {
            if (myEntity == null)
                return;
            try
            {
                myEntity.UndoGSTPayment();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this,
                    Localizer.GetString(GSTPaymentStringId.GSTPaymentDesc, ex.Message));
            }
        }

        /// <summary>
        /// Maps each field name to a format kind (date, rate or currency) before InitControls
        /// applies them to the form.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("CurrencyRate", "CurrencyRate");

            formControlUtil.AddField("PaymentAmt", "Currency");
            formControlUtil.AddField("UnappliedAmt", "Currency");

            formControlUtil.AddField("RCHQAmt", "Currency");
            formControlUtil.AddField("KnockOffAmt", "Currency");
            formControlUtil.AddField("RefundAmt", "Currency");
            formControlUtil.AddField("RefundRCHQAmt", "Currency");
            formControlUtil.AddField("TransferedAmt", "Currency");

            formControlUtil.InitControls(this);
        }

        /// <summary>
        /// Returns true without checking accounts only when both grids are empty; otherwise both
        /// configured account numbers must be non-blank and not reported by GetAbnormalAccountRows,
        /// and the first failure shows a message and returns false.
        /// </summary>
        public bool ValidateGSTOnPayment()
        {
            DataTable dtPayment = (DataTable)gctrPayment.DataSource;
            DataTable dtRevPayment = (DataTable)gctrReversePaymentMaster.DataSource;

            // Reloads the settings so the account numbers checked below are current rather than
            // those read when the form opened.
            myCommand.ReloadGSTSetting();

            // Example: no payment rows but two reversal master rows means the inner test fails, so
            // the account checks still run.
            if (dtPayment == null || (dtPayment != null && dtPayment.Rows.Count == 0))
            {
                if (dtRevPayment == null || (dtRevPayment != null && dtRevPayment.Rows.Count == 0))
                {
                    return true;
                }
            }

            if (myCommand.GSTPaymentAccNo.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(GSTPaymentStringId.ErrorMessage_MaintainGSTOnPaymentAccNo));
                return false;
            }

            // GetAbnormalAccountRows takes rows plus a column name, so the single account number
            // is wrapped in a one-row table; Select("") returns that row.
            DataTable dtAcc = new DataTable();
            dtAcc.Columns.Add("AccNo", typeof(string));
            dtAcc.Rows.Add(myCommand.GSTPaymentAccNo);

            GL.GL gl = GL.GL.Create(myDBSetting);
            DataRow[] drs = gl.GetAbnormalAccountRows(dtAcc.Select(""),
                "AccNo");
            if (drs != null && drs.Length > 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(GSTPaymentStringId.ErrorMessage_MaintainGSTOnPaymentAccNo));
                return false;
            }

            if (myCommand.GSTPaymentSalesAccNo.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(GSTPaymentStringId.ErrorMessage_MaintainGSTOnPaymentSaleAccNo));
                return false;
            }

            // A new table is built for the sales account so only that account number is checked.
            dtAcc = new DataTable();
            dtAcc.Columns.Add("AccNo", typeof(string));
            dtAcc.Rows.Add(myCommand.GSTPaymentSalesAccNo);
            drs = gl.GetAbnormalAccountRows(dtAcc.Select(""),
                "AccNo");
            if (drs != null && drs.Length > 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(GSTPaymentStringId.ErrorMessage_MaintainGSTOnPaymentSaleAccNo));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Works on a freshly loaded entity from the given dbSetting rather than myEntity; any
        /// failure is rethrown as one exception whose localized text includes the original message.
        /// </summary>
        public void GenerateGSTOnPayment(DBSetting dbSetting)
        {
            try
            {
                GSTPaymentCommand command = GSTPaymentCommand.Create(dbSetting);
                GSTPaymentEntity entity = command.LoadGSTPayment();

                // Select returns an array, so deleting rows inside the loop does not disturb the
                // iteration.
                foreach (DataRow row in entity.DataSet.Tables["GSTPayment"].Select("", "", DataViewRowState.CurrentRows))
                {
                    // The key values are converted to string and Int64 so they match the DocType
                    // and DocKey primary key set in the constructor; a fresh row with no match
                    // here, or an unticked match, is deleted.
                    DataRow rowData = myDataTable.Rows.Find(new object[] { row["DocType"].ToString(),
                        Convert.ToInt64(row["DocKey"]) });
                    if (rowData == null || !Convert.ToBoolean(rowData["Select"]))
                    {
                        row.Delete();
                    }
                }
                // AcceptChanges removes the deleted rows, so GenerateGSTPayment sees only the
                // ticked rows.
                entity.DataSet.Tables["GSTPayment"].AcceptChanges();

                command.GenerateGSTPayment(entity);
            }
            catch (Exception ex)
            {
                throw new Exception(Localizer.GetString(GSTPaymentStringId.ErrorMessage_GSTOnPayment, ex.Message));
            }
        }

        /// <summary>
        /// Adds three copied tables and a relation to ds; the copies keep their table names, so ds
        /// must not already hold tables or a relation with those names, or the Add calls throw.
        /// </summary>
        public void GetDataSetResult(DataSet ds)
        {
            DataTable table = myDataTable.Copy();
            if (!table.Columns.Contains("Action"))
            {
                table.Columns.Add("Action", typeof(string));
            }
            foreach (DataRow row in table.Select("", "", DataViewRowState.CurrentRows))
            {
                if (!Convert.ToBoolean(row["Select"]))
                {
                    row.Delete();
                }
                else
                {
                    // Example: JEDocNo "<<New>>" gives Action "New"; any other value, such as an
                    // existing journal number, gives "Update".
                    row["Action"] = row["JEDocNo"].ToString() == "<<New>>" ? "New" : "Update";
                }
            }
            // Select is dropped only after the loop above has used it to filter rows.
            if (table.Columns.Contains("Select"))
            {
                table.Columns.Remove("Select");
            }
            // Removes the deleted (unticked) rows and marks the remaining ones unchanged.
            table.AcceptChanges();

            DataTable tableReverseDetail = myEntity.DataSet.Tables["ReverseGSTPaymentDetail"].Copy();
            if (!tableReverseDetail.Columns.Contains("Action"))
            {
                tableReverseDetail.Columns.Add("Action", typeof(string));
            }
            foreach (DataRow row in tableReverseDetail.Select("", "", DataViewRowState.CurrentRows))
            {
                row["Action"] = row["JEDocNo"].ToString() == "<<New>>" ? "New" : "Update";
            }
            tableReverseDetail.AcceptChanges();

            ds.Tables.Add(table);
            ds.Tables.Add(myEntity.DataSet.Tables["ReverseGSTPaymentMaster"].Copy());
            ds.Tables.Add(tableReverseDetail);

            // Links master and detail on DocType plus DocKey; passing false creates no
            // constraints, so a detail row without a matching master does not throw.
            DataRelation rel = new DataRelation("ReverseGSTPayment",
                new DataColumn[] { ds.Tables["ReverseGSTPaymentMaster"].Columns["DocType"],
                    ds.Tables["ReverseGSTPaymentMaster"].Columns["DocKey"]},
                new DataColumn[] { ds.Tables["ReverseGSTPaymentDetail"].Columns["DocType"],
                    ds.Tables["ReverseGSTPaymentDetail"].Columns["DocKey"] },
                false);
            ds.Relations.Add(rel);
        }

        private void GoToDocument(string sourceType, long sourceKey)
        {
            DocumentDispatcher.Open(myDBSetting, sourceType, sourceKey);
        }

        /// <summary>
        /// Clicks on the journal-number or journal-key column open the JE found through
        /// GSTJEDocKey; any other column opens the payment's own document.
        /// </summary>
        private void gvPayment_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;
            if (GridViewUtils.GetGridHitInfo((GridView)sender).InRow)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    DataRow row = gvPayment.GetDataRow(gvPayment.FocusedRowHandle);
                    if (row != null)
                    {
                        if (gvPayment.FocusedColumn == colJEDocNo1 || gvPayment.FocusedColumn == colJEDocKey1)
                        {
                            GoToDocument("JE", Convert.ToInt64(row["GSTJEDocKey"]));
                        }
                        else
                        {
                            GoToDocument(row["DocType"].ToString(), Convert.ToInt64(row["DocKey"]));
                        }
                    }
                }
            }
        }

        private void gvReversePaymentMaster_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;
            if (GridViewUtils.GetGridHitInfo((GridView)sender).InRow)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    // Master and detail views share one grid control, so the row is read from
                    // whichever view has focus.
                    DevExpress.XtraGrid.Views.Base.ColumnView currentView = (DevExpress.XtraGrid.Views.Base.ColumnView)gctrReversePaymentMaster.FocusedView;
                    DataRow row = currentView.GetDataRow(currentView.FocusedRowHandle);
                    if (row != null)
                    {
                        GoToDocument(row["DocType"].ToString(), Convert.ToInt64(row["DocKey"]));
                    }
                }
            }
        }

        private void gvReversePaymentDetail_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;
            if (GridViewUtils.GetGridHitInfo((GridView)sender).InRow)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    // The focused column is compared by name rather than by reference, so the
                    // check does not depend on which view instance owns the column.
                    DevExpress.XtraGrid.Views.Base.ColumnView currentView = (DevExpress.XtraGrid.Views.Base.ColumnView)gctrReversePaymentMaster.FocusedView;
                    DataRow row = currentView.GetDataRow(currentView.FocusedRowHandle);
                    if (row != null)
                    {
                        if (currentView.FocusedColumn.Name == "colJEDocNo2" || currentView.FocusedColumn.Name == "colJEDocKey2")
                        {
                            GoToDocument("JE", Convert.ToInt64(row["JEDocKey"]));
                        }
                        else
                        {
                            // Example: DocType "RS" with AppliedDocType "RF" opens the RS document
                            // by DocKey, while "RP" applied to "RS" falls to the else branch and
                            // opens the applied document.
                            if ((row["DocType"].ToString() == "RP" && row["AppliedDocType"].ToString() == "RP") ||
                                (row["DocType"].ToString() == "RS" && row["AppliedDocType"].ToString() == "RS") ||
                                (row["DocType"].ToString() == "RS" && row["AppliedDocType"].ToString() == "RF"))
                            {
                                GoToDocument(row["DocType"].ToString(), Convert.ToInt64(row["DocKey"]));
                            }
                            else
                            {
                                GoToDocument(row["AppliedDocType"].ToString(), Convert.ToInt64(row["AppliedDocKey"]));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks the table rather than the grid view, so rows hidden by a grid filter are ticked
        /// too.
        /// </summary>
        private void sbtnCheckAll_Click(object sender, EventArgs e)
        {
            foreach (DataRow row in myDataTable.Rows)
            {
                row["Select"] = true;
            }
        }

        /// <summary>
        /// Like the check-all button, this also reaches rows hidden by a grid filter.
        /// </summary>
        private void sbtnUnCheckAll_Click(object sender, EventArgs e)
        {
            foreach (DataRow row in myDataTable.Rows)
            {
                row["Select"] = false;
            }
        }

        private void repositoryItemCheckEdit1_EditValueChanged(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData(gvPayment);
        }
    }
}
