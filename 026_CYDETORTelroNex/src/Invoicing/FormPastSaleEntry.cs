/*
 * Shows grouped transaction history for one account from IPHist, one row per item, UOM, price or
 * cost and balance, and lets the user enter quantities, prices and discounts for the rows to take.
 * The constructor loads the table, binds it to the grid and the two read-only text edits, then
 * runs the script hooks OnFormLoadData and later OnFormInitialize; closing runs OnFormClosed.
 * Edits to Qty, UnitPrice or Discount recompute SubTotal through the table's ColumnChanged event.
 * OK gathers rows with Qty above zero into ResultRows for the caller, and moving the grid focus
 * reloads the inquiry control for the focused item.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Inquiry.UserControls;
using CYDETOR.TelroNex;
using System.Windows.Forms;
using DevExpress.XtraGrid;

using DevExpress.XtraGrid.Columns;

using DevExpress.XtraReports;
using DevExpress.XtraPrinting;
using CYDETOR.Parser;
namespace CYDETOR.TelroNex.Invoicing
{
    public partial class FormPastSaleEntry : DevExpress.XtraEditors.XtraForm
    {

        #region "Script Object Related Codes"
        /// <summary>
        /// Argument bundle handed to the script object's hook methods, giving the script the form,
        /// its grid view and its three panels.
        /// </summary>
        public class FormEventArgs
        {
            DevExpress.XtraEditors.PanelControl myPanelTop;
            DevExpress.XtraEditors.PanelControl myPanelMain;
            DevExpress.XtraEditors.PanelControl myPanelBottom;
            DevExpress.XtraGrid.Views.Grid.GridView myGridView;
            FormPastSaleEntry myForm;
            public FormEventArgs(
                DevExpress.XtraEditors.PanelControl pnlTop,
                DevExpress.XtraEditors.PanelControl pnlMain,
                DevExpress.XtraEditors.PanelControl pnlBottom,
                DevExpress.XtraGrid.Views.Grid.GridView gridView,
                FormPastSaleEntry form)
            {
                myPanelTop = pnlTop;
                myPanelMain = pnlMain;
                myPanelBottom = pnlBottom;
                myGridView = gridView;
                myForm = form;
            }

            public DevExpress.XtraEditors.PanelControl PanelTop { get { return myPanelTop; } }
            public DevExpress.XtraEditors.PanelControl PanelMain { get { return myPanelMain; } }
            public DevExpress.XtraEditors.PanelControl PanelBottom { get { return myPanelBottom; } }
            public DevExpress.XtraGrid.Views.Grid.GridView GridView { get { return myGridView; } }
            public FormPastSaleEntry Form { get { return myForm; } }
        }

        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(
                DevExpress.XtraEditors.PanelControl pnlTop,
                DevExpress.XtraEditors.PanelControl pnlMain,
                DevExpress.XtraEditors.PanelControl pnlBottom,
                DevExpress.XtraGrid.Views.Grid.GridView gridView,
                FormPastSaleEntry form)
                : base(pnlTop, pnlMain, pnlBottom, gridView, form)
            {
            }
        }

        /// <summary>
        /// Also carries myTable itself, the same instance bound to the grid, so changes a script
        /// makes to its rows show in the grid.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            DataTable myGridDataTable;
            public FormLoadDataEventArgs(
                DevExpress.XtraEditors.PanelControl pnlTop,
                DevExpress.XtraEditors.PanelControl pnlMain,
                DevExpress.XtraEditors.PanelControl pnlBottom,
                DevExpress.XtraGrid.Views.Grid.GridView gridView,
                FormPastSaleEntry form,
                DataTable gridDataTable)
                : base(pnlTop, pnlMain, pnlBottom, gridView, form)
            {
                myGridDataTable = gridDataTable;
            }

            public DataTable GridDataTable { get { return myGridDataTable; } }
        }

        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(
                DevExpress.XtraEditors.PanelControl pnlTop,
                DevExpress.XtraEditors.PanelControl pnlMain,
                DevExpress.XtraEditors.PanelControl pnlBottom,
                DevExpress.XtraGrid.Views.Grid.GridView gridView,
                FormPastSaleEntry form)
                : base(pnlTop, pnlMain, pnlBottom, gridView, form)
            {
            }
        }
        #endregion

        DBSetting myDBSetting;
        DataTable myTable;
        /// <summary>
        /// Null until OK finds at least one row with Qty above zero; cancelling leaves it null.
        /// </summary>
        DataRow[] myResultRows;
        public DataRow[] ResultRows { get { return myResultRows; } }
        /// <summary>
        /// Reads the checkbox live, so the caller should read it after the dialog closes, before
        /// the form is disposed.
        /// </summary>
        public Boolean ApplyUnitPrice { get { return this.chkUnitPrice.Checked; } }

        /// <summary>
        /// Picks sales or purchase mode: the inquiry type, the date caption, the price or cost
        /// column in the query and its display format.
        /// </summary>
        Boolean myIsSales = true;
        String myAccNo = "";
        String myBranchCode = "";

        #region ScriptObject

        ScriptObject myScriptObject;
        #endregion
        public FormPastSaleEntry(DBSetting dbSetting, Boolean isSales , String accNo , String branchCode)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            // Created first because FormLoadData, FormInitialize and the FormClosed handler all
            // call methods on it.
            this.myScriptObject = ScriptManager.CreateObject(dbSetting, "PastRecordsEditForm");
            this.myDBSetting = dbSetting;
            this.myIsSales = isSales;
            this.myAccNo = accNo;
            this.myBranchCode = branchCode;

            this.Icon = CYDETOR.TelroNex.Application.Icon;

            if (myIsSales)
            {

                this.ucInquiry1.Initialize(this.myDBSetting, "", "", "", "", CYDETOR.TelroNex.Inquiry.InquiryType.Sales);
                this.colLastDate.Caption = "Last Sales Date";
            }
            else
            {
                this.ucInquiry1.Initialize(this.myDBSetting, "", "", "", "", CYDETOR.TelroNex.Inquiry.InquiryType.Purchase);
                this.colLastDate.Caption = "Last Purchase Date";
            }

          
            // The table is loaded and its changes accepted before ColumnChanged is subscribed, so
            // loading never triggers a subtotal calculation.
            this.myTable = LoadData();
            this.myTable.ColumnChanged += myTable_ColumnChanged;

            this.gridControl1.DataSource = this.myTable;

            // Runs after the grid is bound, so the OnFormLoadData script sees the loaded rows and
            // the bound grid.
            FormLoadData();

            // Bindings are cleared before they are added so each text edit ends up with exactly
            // one EditValue binding, showing ItemCode and Description of myTable's current row.
            this.textEdit_ItemCode.DataBindings.Clear();
            this.textEdit_ItemCode.DataBindings.Add("EditValue", myTable, "ItemCode");

            this.textEdit_Description.DataBindings.Clear();
            this.textEdit_Description.DataBindings.Add("EditValue", myTable, "Description");

            this.InitFormControls();

            new CustomizeGridLayout(myDBSetting, this.Name, this.gridView1);
            // Called by hand once so the inquiry control shows the initial focused row, or empty
            // values when the table has no rows, before any focus change happens.
            gridView1_FocusedRowChanged(this, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(this.gridView1.FocusedRowHandle, this.gridView1.FocusedRowHandle));

            if (myIsSales)
            {
                this.Text = Localizer.GetString(InvoicingStringId.DataEntrySalesRecords);
            }
            else
            {
                this.Text = Localizer.GetString(InvoicingStringId.DataEntryPurchaseRecords);
            }

            // Runs last, after the title is set, so the OnFormInitialize script sees the fully
            // set-up form.
            FormInitialize();
           
        }

        private void FormInitialize()
        {
            FormInitializeEventArgs argsFormInit = new FormInitializeEventArgs(this.panelControl2, this.panelControl1, this.panelControl3, this.gridView1, this);
            this.myScriptObject.RunMethod("OnFormInitialize", new Type[] { argsFormInit.GetType() }, new Object[] { argsFormInit });
        }

        #region "InitFormControls"
        private void InitFormControls()
        {
            // Assigns a display format category to each field; UnitPrice uses the Price format in
            // sales mode and Cost otherwise, matching the column chosen in LoadData.
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
            formControlUtil.AddField("Qty", "Quantity");
            formControlUtil.AddField("BalQty", "Quantity");
            formControlUtil.AddField("PastQty", "Quantity");
            if (myIsSales)
            {
                formControlUtil.AddField("UnitPrice", "Price");
            }
            else {
                formControlUtil.AddField("UnitPrice", "Cost");
            }

            formControlUtil.AddField("SubTotal", "Currency");
            formControlUtil.AddField("LastDate", "Date");
            formControlUtil.InitControls(this);

        }
        #endregion

        private void sbtn_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void sbtn_OK_Click(object sender, EventArgs e)
        {
            // Posts any value still in the active cell editor to the row first; without this, a
            // quantity typed but not committed would be missed by the Select below.
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
            // Rows whose Qty is still null fail the filter along with zero and negative values.
            DataRow[]rows = this.myTable.Select("Qty > 0");
            if (rows.Length == 0)
            {
                AppMessage.ShowInformationMessage(Localizer.GetString(InvoicingStringId.InfoMessage_AddAtLeastOneItemIntoList));
                // The button's DialogResult is OK; resetting it to None keeps the dialog open so
                // the user can enter a quantity.
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            myResultRows = rows;
        }

        private DataTable LoadData()
        {

             // Placeholder 0 appears in both the SELECT and the GROUP BY, so each price or cost
             // gets its own group; placeholder 1 is the list of document types. Per group, PastQty
             // sums Qty, PastCount counts history rows and LastDate takes the latest DocDate.
             string sqlCmd = "Select A.ItemCode, B.Description, A.UOM, Sum(A.Qty) AS PastQty, Count(A.ItemCode) AS PastCount, {0} AS UnitPrice, C.BalQty, MAX(A.DocDate) AS LastDate " +
                 " FROM IPHist A INNER JOIN Item B ON A.ItemCode = B.ItemCode " +
                 " INNER JOIN ITEMUOM C On A.ItemCode = C.ItemCode AND C.UOM = A.UOM " +
                 " WHERE DocType IN ({1}) AND AccNo = @AccNo Group by A.ItemCode, B.Description, A.UOM, {0}, C.BalQty ";

             if (myIsSales)
             {
                 // Sales mode, for example, yields C.Price AS UnitPrice and DocType IN
                 // ('IV','CS'); only the account number is passed as a parameter.
                 sqlCmd = string.Format(sqlCmd, "C.Price", "'IV','CS'");
             }
             else {
                 sqlCmd = string.Format(sqlCmd, "C.Cost", "'PI','CP'");
             }
             DataTable table = myDBSetting.GetDataTable(sqlCmd, false , new SqlParameter("@AccNo" , this.myAccNo)); 
            // Entry columns added on the client side; they start null in every row.
            table.Columns.Add("Qty", typeof(decimal));
            table.Columns.Add("Discount", typeof(String));
            table.Columns.Add("SubTotal", typeof(decimal));

            // Marks the loaded values as the Original row version, which gridView1_CustomDrawCell
            // compares against to flag changed prices.
            table.AcceptChanges();
            return table;
        }

        private void FormLoadData()
        {
            FormLoadDataEventArgs argsFormInit = new FormLoadDataEventArgs(this.panelControl2, this.panelControl1, this.panelControl3, this.gridView1, this, this.myTable);
            this.myScriptObject.RunMethod("OnFormLoadData", new Type[] { argsFormInit.GetType() }, new Object[] { argsFormInit });
        }

        #region "GridView Related Events"

        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // GetDataRow returns null when no data row is focused, such as when the history is
            // empty.
            DataRow dr = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (dr != null)
            {
                ucInquiry1.Reload(dr["ItemCode"].ToString(), dr["UOM"].ToString(), myAccNo, myBranchCode, null);
            }
            else
            {
                ucInquiry1.Reload("", "", myAccNo, myBranchCode, null);
            }
        }
        #endregion

        #region "Grid Calculation"

        /// <summary>
        /// Checks only the Discount column: it parses the typed text against a base amount of 0
        /// just to test its syntax, and an AppException marks the cell invalid with that message.
        /// Other exception types are not caught.
        /// </summary>
        private void gridView1_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            if (sender == null) return;
            if (e.Value == null) return;
            if (((sender as GridView).FocusedColumn.FieldName != "Discount")) return;
            try
            {
                MarkupDiscountParser.CalcDiscount(0, e.Value.ToString());
            }catch(AppException ex)
            {
                e.ErrorText = ex.Message;
                e.Valid = false;
            }
        }

        void myTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // SubTotal is not in this list, so writing it in CalculateSubTotal raises
            // ColumnChanged again without recursing.
            if (e.Column.ColumnName == "Qty" || e.Column.ColumnName == "UnitPrice" || e.Column.ColumnName == "Discount")
            {
                CalculateSubTotal(e.Row);
            }
        }
        // calculate subtotal and set to the row
        void CalculateSubTotal(DataRow row)
        {
            // Gross is Qty times UnitPrice, for example 3 at 10.00 gives 30.00, and the discount
            // string is applied to that amount by CalcDiscount.
            if (row == null) return;
            decimal qty = CYDETOR.Data.Convert.ToDecimal(row["Qty"]);
            decimal unitPrice = CYDETOR.Data.Convert.ToDecimal(row["UnitPrice"]);
            string discount = row["Discount"].ToString();
            row["Subtotal"] = MarkupDiscountParser.CalcDiscount(qty * unitPrice, discount);
        }

        private void gridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // Paints the unit price red when its current value differs from the value loaded by
            // LoadData, so the user sees which prices were edited.
            if (e.Column == this.colUnitPrice)
            {
                DataRow row = (sender as GridView).GetDataRow(e.RowHandle);
                if (row != null)
                {
                    if (!row["UnitPrice"].Equals(row["UnitPrice", DataRowVersion.Original]))
                    {
                        e.Appearance.ForeColor = System.Drawing.Color.Red;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Runs the OnFormClosed script hook whether the form was closed by OK, Cancel or the
        /// window's close box.
        /// </summary>
        private void FormPastSaleEntry_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            FormClosedEventArgs argsFormInit = new FormClosedEventArgs(this.panelControl2, this.panelControl1, this.panelControl3, this.gridView1, this);
            this.myScriptObject.RunMethod("OnFormClosed", new Type[] { argsFormInit.GetType() }, new Object[] { argsFormInit });
        }



    }
}
