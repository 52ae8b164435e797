/*
 * Runs the upper list of refund documents and the lower list of documents each refund paid, and
 * reloads, filters and formats both grids. Init must run first: it stores the database setting
 * used by every query and captures column positions that module switches later restore. FillGrid
 * and AppendGrid build a query from the columns the user can see and bind the result. The focused
 * row of the upper grid drives what the lower grid loads. Every live instance is kept in a static
 * list, so RecordUpdated and RecordDeleted can push saved or deleted documents into each open
 * grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using CYDETOR.Data;
using CYDETOR.Utils;
using CYDETOR.Application;

using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.SearchFilter;

using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.APRefund
{
    public partial class APRefundGrid : UserControl
    {
        DBSetting myDBSetting;
        /// <summary>
        /// When true, showing a column that was not loaded triggers a reload with every field. When
        /// false, the grid is cleared instead.
        /// </summary>
        private bool myAutoReload = true;
        /// <summary>
        /// DocKey whose paid documents are in the lower grid, or -1 for none. It lets
        /// gridView1_FocusedRowChanged skip reloading the same document.
        /// </summary>
        private long myLastSelectedDocKey = -1;

        private bool myShowDetailField;
        /// <summary>
        /// -1 means no ratio yet; the SplitRatio getter then derives it from the splitter's current
        /// position.
        /// </summary>
        private float mySplitRatio = -1f;

        private SearchCriteria myCriteria;

        ModuleControllerListenerDelegate myModuleDelegate;
        /// <summary>
        /// Positions saved by Init and SetModuleFeature, so columns hidden when a module is
        /// switched off return to their old place when it is switched back on.
        /// </summary>
        int myCurrencyCodeVisibleIndex;
        int myToCreditorRateVisibleIndex;
        int myToHomeRateVisibleIndex;
        int myLocalPaymentAmtVisibleIndex;
        int myProjNoVisibleIndex;
        int myProjDescVisibleIndex;
        int myDeptNoVisibleIndex;
        int myDeptDescVisibleIndex;
        int myToBankRateVisibleIndex;

        /// <summary>
        /// Names the group summary items now in place; SetGroupSummary compares against it so the
        /// summaries are rebuilt only when the set of visible amount columns changes.
        /// </summary>
        private string myGroupSummaryId = "";

        /// <summary>
        /// Registering in the static instance list is what lets RecordUpdated and RecordDeleted
        /// reach this control; Dispose takes it out again.
        /// </summary>
        public APRefundGrid()
        {
            InitializeComponent();

            myInstances.Add(this);
            SetGroupSummary();
        }

        #region public members

        public GridControl GridControl
        {
            get { return gridControl1; }
        }

        public GridView GridView
        {
            get { return gridView1; }
        }

        /// <summary>
        /// DocKey of the focused data row. Returns -1 when the grid is empty or the focus is on a
        /// row with no DataRow behind it, such as a group row.
        /// </summary>
        public long SelectedDocKey
        {
            get
            {
                if (gridView1.RowCount == 0)
                    return -1;

                int pos = gridView1.FocusedRowHandle;

                DataRow row = gridView1.GetDataRow(pos);

                if (row == null)
                    return -1;

                return Convert.ToInt64(row["DocKey"]);
            }
        }

        /// <summary>
        /// DocKeys of all rows whose Select box is ticked, each key once, even when several detail
        /// rows share a document. Returns null when nothing is bound or nothing is ticked. It reads
        /// the Select column, which LoadData adds only in multi-select mode. The key order comes
        /// from the Hashtable, not from the grid.
        /// </summary>
        public long[] AllSelectedDocKey
        {
            get
            {
                if (gridControl1.DataSource == null)
                    return null;

                Hashtable tableKey = new Hashtable();

                object date = null;
                DataTable table = (DataTable)gridControl1.DataSource;
                DataColumn columnSelect = table.Columns["Select"];
                DataColumn columnDocKey = table.Columns["DocKey"];
                foreach (DataRow row in table.Rows)
                {
                    if ((bool)row[columnSelect])
                    {
                        date = row[columnDocKey];

                        if (!tableKey.ContainsKey(date))
                            tableKey.Add(date, null);
                    }
                }

                int itemCount = tableKey.Keys.Count;
                int pos = 0;

                if (itemCount == 0)
                    return null;

                long[] keys = new long[itemCount];

                foreach (object item in tableKey.Keys)
                {
                    keys[pos++] = Convert.ToInt64(item);
                }

                return keys;
            }
        }

        public DataTable DataSource
        {
            get
            {
                return (DataTable)gridControl1.DataSource;
            }
            set
            {
                gridControl1.DataSource = value;
            }
        }

        public bool AutoReload
        {
            get { return myAutoReload; }
            set { myAutoReload = value; }
        }

        /// <summary>
        /// Multi-select is on exactly when the Select check column is shown.
        /// </summary>
        public bool MultiSelect
        {
            get
            {
                return (gridColumnSelect.VisibleIndex != -1);
            }
            set
            {
                // The view must be editable so the Select box can be ticked; Init turns off
                // editing in every other column.
                bool isMulitSelect = value;
                gridView1.OptionsSelection.MultiSelect = isMulitSelect;
                gridView1.OptionsBehavior.Editable = isMulitSelect;
                gridColumnSelect.VisibleIndex = isMulitSelect ? 0 : -1;
            }
        }

        public SearchCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }

        /// <summary>
        /// Detail columns are found by the "gridColumnDetail" part of their name. Turning them on
        /// only offers them in the customization form and does not show them. Turning them off also
        /// hides them. The flag also makes LoadData join the detail table.
        /// </summary>
        public bool ShowDetailField
        {
            get { return myShowDetailField; }
            set
            {
                if (value != myShowDetailField)
                {
                    myShowDetailField = value;

                    foreach (GridColumn column in gridView1.Columns)
                    {
                        if (column.Name.IndexOf("gridColumnDetail") != -1)
                        {
                            if (myShowDetailField) //enable detail field
                                column.OptionsColumn.ShowInCustomizationForm = true;
                            else //disable detail field
                            {
                                column.VisibleIndex = -1;
                                column.OptionsColumn.ShowInCustomizationForm = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Height of the lower panel as a fraction of the control's height, kept so the split stays
        /// proportional when the control resizes. For example, a splitter position of 100 in a
        /// control 400 high gives 0.25.
        /// </summary>
        public float SplitRatio
        {
            get
            {
                if (mySplitRatio == -1)
                    mySplitRatio = (float)splitter1.SplitPosition / (float)this.Height;

                return mySplitRatio;
            }

            set
            {
                // Values outside 0 to 1 are ignored; a new valid value moves the splitter at once.
                if (value < 0 || value > 1)
                    return;

                if (mySplitRatio != value)
                {
                    mySplitRatio = value;
                    SetSplitPosition();
                }
            }
        }

        #endregion

        /// <summary>
        /// Runs on every layout change of the upper grid, such as a column shown, hidden or moved.
        /// It keeps Select first and refreshes the group summaries.
        /// </summary>
        private void gridView1_Layout(object sender, EventArgs e)
        {
            if (this.MultiSelect)
            {
                if (gridColumnSelect.VisibleIndex != 0)
                    gridColumnSelect.VisibleIndex = 0;
            }

            if (gridControl1.DataSource != null)
                SetGroupSummary();

            if (gridControl1.DataSource == null)
                return;

            DataTable dataTable = (DataTable)gridControl1.DataSource;

            // LoadData fetches only visible columns, so a column the user has just shown may have
            // no data. The first visible column not found in the table causes a full reload, or
            // clears the grid when AutoReload is off.
            foreach (GridColumn c in gridView1.Columns)
            {
                if (c.VisibleIndex == -1)
                    continue;

                if (c.FieldName == "Select")
                    continue;

                bool foundColumn = false;

                foreach (DataColumn dataColumn in dataTable.Columns)
                {
                    if (c.FieldName == dataColumn.ColumnName)
                    {
                        foundColumn = true;
                        break;
                    }
                }

                if (!foundColumn)
                {
                    if (!myAutoReload)
                    {
                        gridControl1.DataSource = null;
                        return;
                    }

                    this.FillGrid(true);
                    return;
                }
            }
        }

        /// <summary>
        /// When the user selects more than one row, each selected row gets its Select box ticked. A
        /// single-row selection leaves the ticks as they are, and boxes are never unticked here.
        /// </summary>
        private void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            int[] rows = gridView1.GetSelectedRows();

            if (rows == null || rows.Length == 1)
                return;

            GridColumn gridColumn = gridView1.Columns["Select"];
            gridView1.BeginUpdate();

            for (int i = 0; i < rows.Length; i++)
            {
                gridView1.SetRowCellValue(rows[i], gridColumn, true);
            }

            gridView1.EndUpdate();
        }

        /// <summary>
        /// Colours rows with no selection highlight. A non-empty SourceType gives the Info
        /// background, and a positive UnappliedAmt gives blue text; a row can get both.
        /// </summary>
        private void gridView1_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            bool isSelectedRow = gridView1.IsRowSelected(e.RowHandle);
            if (isSelectedRow)
                return;

            DataRow row = gridView1.GetDataRow(e.RowHandle);

            if (row == null)
                return;

            bool isReversedRow = row["SourceType"].ToString().Length > 0;
            bool hasUnappliedAmt = Convert.ToDecimal(row["UnappliedAmt"]) > 0;

            if (isReversedRow)
            {
                e.Appearance.BackColor = SystemColors.Info; //system entry row is highlighted

                if (hasUnappliedAmt)
                    e.Appearance.ForeColor = Color.Blue;
            }
            else if (hasUnappliedAmt)
                e.Appearance.ForeColor = Color.Blue;
        }

        /// <summary>
        /// Sorting, filtering or row changes in the bound view may change the focused row, so the
        /// lower grid is refreshed.
        /// </summary>
        void view_ListChanged(object sender, ListChangedEventArgs e)
        {
            gridView1_FocusedRowChanged(null, null);
        }

        /// <summary>
        /// Resetting the remembered key forces the lower grid to reload even if the new data
        /// happens to focus the same DocKey.
        /// </summary>
        void gridControl1_DataSourceChanged(object sender, EventArgs e)
        {
            myLastSelectedDocKey = -1;
            gridView1_FocusedRowChanged(null, null);
        }

        /// <summary>
        /// Only an edit to the focused document reloads the lower grid; the reset key makes the
        /// reload happen although the key is unchanged.
        /// </summary>
        void data_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Change
                && Convert.ToInt64(e.Row["DocKey"]) == this.SelectedDocKey)
            {
                myLastSelectedDocKey = -1;
                gridView1_FocusedRowChanged(null, null);
            }
        }

        /// <summary>
        /// Fills the lower grid with the documents paid by the focused refund. It clears the grid
        /// when nothing is focused and queries again only when the DocKey differs from the last
        /// one. It needs myDBSetting, so it depends on Init having run.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            long docKey = this.SelectedDocKey;

            if (docKey == -1)//nothing selected
                gridControl2.DataSource = null;
            else
                if (docKey != myLastSelectedDocKey)
                {
                    // A failed load is shown to the user. The key is still recorded below, so the
                    // same document is not retried until the focus moves.
                    try
                    {
                        APRefundDataAccess data = APRefundDataAccess.Create(myDBSetting);
                        gridControl2.DataSource = data.LoadPaidDocuments(docKey);
                    }
                    catch (Exception exc)
                    {
                        AppMessage.ShowErrorMessage(this.ParentForm, exc.Message);
                    }
                }

            myLastSelectedDocKey = docKey;
        }

        /// <summary>
        /// Set while the code moves the splitter itself, so splitter1_SplitterMoved does not
        /// recompute the ratio from a rounded pixel position.
        /// </summary>
        private bool myIsResizing;

        /// <summary>
        /// Turns the ratio into pixels. For example, height 600 and ratio 0.25 give position 150.
        /// The flag around the move stops the ratio from being recomputed from it.
        /// </summary>
        private void SetSplitPosition()
        {
            int splitpos = (int)(this.Height * this.SplitRatio);
            myIsResizing = true;
            splitter1.SplitPosition = splitpos;
            myIsResizing = false;
        }

        /// <summary>
        /// Keeps the same proportion on every resize rather than a fixed pixel position.
        /// </summary>
        private void APRefundGrid_Resize(object sender, EventArgs e)
        {
            SetSplitPosition();
        }

        /// <summary>
        /// Only a move made by the user updates the stored ratio.
        /// </summary>
        private void splitter1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (myIsResizing)
                return;

            mySplitRatio = (float)splitter1.SplitPosition / (float)this.Height;
        }

        /// <summary>
        /// Must run after the control is on a form, because the layout helpers use ParentForm.Name.
        /// The user-defined-field and saved-layout setup runs before the visible indexes are
        /// captured, so the saved positions reflect the restored layout.
        /// </summary>
        public void Init(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;

            new UDF.UDFUtil(myDBSetting).SetupGrid(gridView1, "APRefund", false);
            new CustomizeGridLayout(dbSetting, this.ParentForm.Name, gridView1);
            new CustomizeGridLayout(dbSetting, this.ParentForm.Name, gridView2);

            myCurrencyCodeVisibleIndex = gridColumnCurrencyCode.VisibleIndex;
            myToCreditorRateVisibleIndex = gridColumnToCreditorRate.VisibleIndex;
            myToHomeRateVisibleIndex = gridColumnToHomeRate.VisibleIndex;
            myLocalPaymentAmtVisibleIndex = gridColumnLocalAmount.VisibleIndex;
            myProjNoVisibleIndex = gridColumnProjNo.VisibleIndex;
            myProjDescVisibleIndex = gridColumnProjDesc.VisibleIndex;
            myDeptNoVisibleIndex = gridColumnDeptNo.VisibleIndex;
            myDeptDescVisibleIndex = gridColumnDeptDesc.VisibleIndex;
            myToBankRateVisibleIndex = gridColumnDetailToBankRate.VisibleIndex;

            // Registers display formats by field name (currency, rate, date, integer) for the
            // columns bound to those fields.
            FormControlUtil fUtil = new FormControlUtil(dbSetting, false);
            fUtil.AddField("PaymentAmt", "Currency");
            fUtil.AddField("LocalPaymentAmt", "Currency");
            fUtil.AddField("KnockOffAmt", "Currency");
            fUtil.AddField("BankCharge", "Currency");
            fUtil.AddField("FloatDay", "Integer");
            fUtil.AddField("PaymentAmt2", "Currency");
            fUtil.AddField("ToCreditorRate", "CurrencyRate");
            fUtil.AddField("ToHomeRate", "CurrencyRate");
            fUtil.AddField("ToBankRate", "CurrencyRate");
            fUtil.AddField("DocDate", "Date");
            fUtil.AddField("CreatedTimeStamp", "DateTime");
            fUtil.AddField("LastModified", "DateTime");
            fUtil.AddField("RCHQDate", "Date");
            fUtil.AddField("Outstanding", "Currency");
            fUtil.AddField("RefundAmt", "Currency");
            fUtil.AddField("UnappliedAmt", "Currency");
            fUtil.AddField("BankCharge2", "Currency");
            fUtil.InitControls(this);

            // Only the Select column stays editable when MultiSelect makes the view editable.
            foreach (GridColumn c in gridView1.Columns)
            {
                if (c.FieldName != "Select")
                    c.OptionsColumn.AllowEdit = false;
            }

            gridControl1.ForceInitialize();

            // Applies the current module switches once, then listens for later changes. Dispose
            // removes the listener.
            SetModuleFeature(ModuleControl.GetOrCreate(myDBSetting).ModuleController);
            myModuleDelegate = new ModuleControllerListenerDelegate(SetModuleFeature);
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);
        }

        /// <summary>
        /// Hides or restores the columns tied to the multi-currency, project and department
        /// modules. When a module is off, the columns are hidden and taken out of the customization
        /// form. When it is on, they go back to their saved positions.
        /// </summary>
        private void SetModuleFeature(ModuleController controller)
        {
            if (!controller.MultiCurrency.Enable)
            {
                // A column still in the customization form was not hidden by an earlier call, so
                // its position is worth saving. A second disable therefore does not overwrite the
                // saved index with -1.
                if (gridColumnCurrencyCode.OptionsColumn.ShowInCustomizationForm)
                {
                    myCurrencyCodeVisibleIndex = gridColumnCurrencyCode.VisibleIndex;
                    myToCreditorRateVisibleIndex = gridColumnToCreditorRate.VisibleIndex;
                    myToHomeRateVisibleIndex = gridColumnToHomeRate.VisibleIndex;
                    myLocalPaymentAmtVisibleIndex = gridColumnLocalAmount.VisibleIndex;
                    myToBankRateVisibleIndex = gridColumnDetailToBankRate.VisibleIndex;
                }

                gridColumnCurrencyCode.VisibleIndex = -1;
                gridColumnCurrencyCode.OptionsColumn.ShowInCustomizationForm = false;
                gridColumnToCreditorRate.VisibleIndex = -1;
                gridColumnToCreditorRate.OptionsColumn.ShowInCustomizationForm = false;
                gridColumnToHomeRate.VisibleIndex = -1;
                gridColumnToHomeRate.OptionsColumn.ShowInCustomizationForm = false;
                gridColumnLocalAmount.VisibleIndex = -1;
                gridColumnLocalAmount.OptionsColumn.ShowInCustomizationForm = false;
                gridColumnDetailToBankRate.VisibleIndex = -1;
                gridColumnDetailToBankRate.OptionsColumn.ShowInCustomizationForm = false;
            }
            else
            {
                gridColumnCurrencyCode.VisibleIndex = myCurrencyCodeVisibleIndex;
                gridColumnToCreditorRate.VisibleIndex = myToCreditorRateVisibleIndex;
                gridColumnToHomeRate.VisibleIndex = myToHomeRateVisibleIndex;
                gridColumnLocalAmount.VisibleIndex = myLocalPaymentAmtVisibleIndex;
                gridColumnDetailToBankRate.VisibleIndex = myToBankRateVisibleIndex;

                gridColumnCurrencyCode.OptionsColumn.ShowInCustomizationForm = true;
                gridColumnToCreditorRate.OptionsColumn.ShowInCustomizationForm = true;
                gridColumnToHomeRate.OptionsColumn.ShowInCustomizationForm = true;
                gridColumnLocalAmount.OptionsColumn.ShowInCustomizationForm = true;
                // The detail bank-rate column is offered again only when detail fields are
                // enabled, matching the rule in ShowDetailField.
                if (this.myShowDetailField)
                    gridColumnDetailToBankRate.OptionsColumn.ShowInCustomizationForm = true;
            }

            if (!controller.Project.Enable)
            {
                if (gridColumnProjNo.OptionsColumn.ShowInCustomizationForm)
                    myProjNoVisibleIndex = gridColumnProjNo.VisibleIndex;
                gridColumnProjNo.VisibleIndex = -1;
                gridColumnProjNo.OptionsColumn.ShowInCustomizationForm = false;

                if (gridColumnProjDesc.OptionsColumn.ShowInCustomizationForm)
                    myProjDescVisibleIndex = gridColumnProjDesc.VisibleIndex;
                gridColumnProjDesc.VisibleIndex = -1;
                gridColumnProjDesc.OptionsColumn.ShowInCustomizationForm = false;
            }
            else
            {
                gridColumnProjNo.VisibleIndex = myProjNoVisibleIndex;
                gridColumnProjNo.OptionsColumn.ShowInCustomizationForm = true;

                gridColumnProjDesc.VisibleIndex = myProjDescVisibleIndex;
                gridColumnProjDesc.OptionsColumn.ShowInCustomizationForm = true;
            }

            if (!controller.Department.Enable)
            {
                if (gridColumnDeptNo.OptionsColumn.ShowInCustomizationForm)
                    myDeptNoVisibleIndex = gridColumnDeptNo.VisibleIndex;
                gridColumnDeptNo.VisibleIndex = -1;
                gridColumnDeptNo.OptionsColumn.ShowInCustomizationForm = false;

                if (gridColumnDeptDesc.OptionsColumn.ShowInCustomizationForm)
                    myDeptDescVisibleIndex = gridColumnDeptDesc.VisibleIndex;
                gridColumnDeptDesc.VisibleIndex = -1;
                gridColumnDeptDesc.OptionsColumn.ShowInCustomizationForm = false;
            }
            else
            {
                gridColumnDeptNo.VisibleIndex = myDeptNoVisibleIndex;
                gridColumnDeptNo.OptionsColumn.ShowInCustomizationForm = true;

                gridColumnDeptDesc.VisibleIndex = myDeptDescVisibleIndex;
                gridColumnDeptDesc.OptionsColumn.ShowInCustomizationForm = true;
            }
        }

        /// <summary>
        /// Loads only visible fields and replaces the data source. Handlers are attached to the new
        /// table and its view, which feed changes into the lower grid. Errors are shown to the user
        /// rather than thrown.
        /// </summary>
        public void FillGrid(bool bLoadAll)
        {
            try
            {
                DataTable table = LoadData(bLoadAll);

                gridControl1.DataSource = table;
                table.RowChanged += new DataRowChangeEventHandler(data_RowChanged);

                // After binding a DataTable, the view's data source is a DataView, which raises
                // ListChanged.
                DataView view = (DataView)gridView1.DataSource;
                view.ListChanged += new ListChangedEventHandler(view_ListChanged);
            }
            catch (Exception exc)
            {
                AppMessage.ShowErrorMessage(this.ParentForm, exc.Message);
            }
        }

        /// <summary>
        /// Builds the field list for the master-plus-detail query, with A as the master alias and B
        /// as the detail alias. It is used only when detail fields are on; otherwise it hands off
        /// to LoadData2.
        /// </summary>
        private DataTable LoadData(bool bLoadAll)
        {
            if (!myShowDetailField)
                return LoadData2(bLoadAll);

            bool showAPRefundDtlFields = false;
            bool showPaymentAmt2 = false;
            bool showKnockOffAmt = false;

            ArrayList fieldNameList = new ArrayList();

            foreach (GridColumn column in this.GridView.Columns)
            {
                // Columns hidden from customization, such as those of disabled modules, are never
                // fetched, even with bLoadAll. UnappliedAmt is skipped because it is computed
                // locally after loading.
                if (!((column.VisibleIndex != -1 || bLoadAll) && column.OptionsColumn.ShowInCustomizationForm) || column.FieldName == "UnappliedAmt") //not visible, skip it...
                    continue;

                // Both tables have a PaymentAmt column, so the master one is qualified with A. The
                // detail one is aliased PaymentAmt2 so both can sit in one row.
                if (column.FieldName == "PaymentAmt")
                {
                    fieldNameList.Add("A.PaymentAmt");
                    showPaymentAmt2 = true;
                }
                else if (column.FieldName == "PaymentAmt2")
                    fieldNameList.Add("B.PaymentAmt AS PaymentAmt2");
                else if (column.FieldName == "YearMonth")
                    fieldNameList.Add("CONVERT(nvarchar(7), DocDate, 102) AS YearMonth");
                else if (!fieldNameList.Contains(column.FieldName))
                    fieldNameList.Add(column.FieldName);

                if (column.FieldName == "KnockOffAmt")
                    showKnockOffAmt = true;

                if (column.Name.IndexOf("gridColumnDetail") != -1)
                    showAPRefundDtlFields = true;
            }

            // PaymentAmt and KnockOffAmt are fetched even when hidden, because the UnappliedAmt
            // expression needs them.
            if (!showPaymentAmt2)
                fieldNameList.Add("A.PaymentAmt");

            if (!showKnockOffAmt)
                fieldNameList.Add("KnockOffAmt");

            // SourceType drives the row colouring and DocKey drives every lookup, so they are
            // always fetched. DtlKey is added only when a detail column is requested.
            fieldNameList.Add("SourceType");
            fieldNameList.Add("SourceKey");

            fieldNameList.Add("A.DocKey");
            if (showAPRefundDtlFields)
                fieldNameList.Add("DtlKey");

            APRefundDataAccess data = APRefundDataAccess.Create(myDBSetting);
            DataTable dataTable = data.LoadAPRefundMasterDetailData((string[])fieldNameList.ToArray(typeof(string)),
                "A", "B", this.Criteria);

            // Setting DefaultValue after adding the column does not fill rows that already exist,
            // so each row is set to false. This lets the (bool) casts on Select work.
            if (this.MultiSelect && dataTable != null && dataTable.Columns["Select"] == null)
            {
                DataColumn column = dataTable.Columns.Add("Select", typeof(bool));
                column.DefaultValue = false;
                foreach (DataRow row in dataTable.Rows)
                    row[column] = false;
            }

            // Computed locally, for example PaymentAmt 1000 minus KnockOffAmt 250 gives 750. It
            // feeds the blue text, the footer and the group summary.
            if (dataTable != null)
            {
                dataTable.Columns.Add("UnappliedAmt", typeof(decimal), "PaymentAmt-KnockoffAmt");
            }

            return dataTable;
        }

        /// <summary>
        /// Single-table version of LoadData. It uses the same visibility rules and required fields,
        /// without table aliases or a detail join.
        /// </summary>
        private DataTable LoadData2(bool bLoadAll)
        {
            ArrayList fieldNameList = new ArrayList();

            bool showPaymentAmt = false;
            bool showKnockOffAmt = false;

            foreach (GridColumn column in this.GridView.Columns)
            {
                if (!((column.VisibleIndex != -1 || bLoadAll) && column.OptionsColumn.ShowInCustomizationForm) || column.FieldName == "UnappliedAmt") //not visible, skip it...
                    continue;

                if (column.FieldName == "YearMonth")
                    fieldNameList.Add("CONVERT(nvarchar(7), DocDate, 102) AS YearMonth");
                else
                {
                    if (column.FieldName == "KnockOffAmt")
                        showKnockOffAmt = true;
                    else if (column.FieldName == "PaymentAmt")
                        showPaymentAmt = true;

                    if (!fieldNameList.Contains(column.FieldName))
                        fieldNameList.Add(column.FieldName);
                }
            }

            if (!showPaymentAmt)
                fieldNameList.Add("PaymentAmt");

            if (!showKnockOffAmt)
                fieldNameList.Add("KnockOffAmt");

            fieldNameList.Add("SourceType");
            fieldNameList.Add("SourceKey");
            fieldNameList.Add("DocKey");

            APRefundDataAccess data = APRefundDataAccess.Create(myDBSetting);
            DataTable dataTable = data.LoadAPRefundData((string[])fieldNameList.ToArray(typeof(string)),
                this.Criteria);

            if (this.MultiSelect && dataTable != null && dataTable.Columns["Select"] == null)
            {
                DataColumn column = dataTable.Columns.Add("Select", typeof(bool));
                column.DefaultValue = false;
                foreach (DataRow row in dataTable.Rows)
                    row[column] = false;
            }

            if (dataTable != null)
            {
                dataTable.Columns.Add("UnappliedAmt", typeof(decimal), "PaymentAmt-KnockoffAmt");
            }

            return dataTable;
        }

        /// <summary>
        /// Adds newly loaded rows to the current data without rebinding, keeping each ticked Select
        /// box.
        /// </summary>
        public void AppendGrid()
        {
            // Ends any pending edit on the focused row first, so a just-ticked Select box is
            // committed before it is read below.
            if (this.GridView.FocusedRowHandle != int.MinValue && this.GridView.RowCount > 0 && this.GridView.GetDataRow(this.GridView.FocusedRowHandle) != null)
                this.GridView.GetDataRow(this.GridView.FocusedRowHandle).EndEdit();

            try
            {
                DataTable table1 = LoadData(false);

                if (table1 != null)
                {
                    DataTable table0 = (DataTable)gridControl1.DataSource;
                    // Rebinds outright when there is nothing to keep or the key columns differ, as
                    // can happen when detail mode changes the row layout. Both tables must have a
                    // primary key.
                    if (table0 == null || table0.Rows.Count == 0 || table0.PrimaryKey[0].ColumnName != table1.PrimaryKey[0].ColumnName)
                    {
                        gridControl1.DataSource = table1;
                        table1.RowChanged += new DataRowChangeEventHandler(data_RowChanged);

                        DataView view = (DataView)gridView1.DataSource;
                        view.ListChanged += new ListChangedEventHandler(view_ListChanged);
                    }
                    else if (table1.Rows.Count > 0)
                    {
                        // The merge overwrites Select with the false values from the fresh table,
                        // so the ticked keys are collected first and re-ticked after the merge.
                        ArrayList docKeyList = null;
                        DataColumn columnSelect = table0.Columns["Select"];
                        if (this.MultiSelect)
                        {
                            docKeyList = new ArrayList();

                            foreach (DataRow row in table0.Rows)
                            {
                                if ((bool)row[columnSelect])
                                    docKeyList.Add(row[table0.PrimaryKey[0]]);
                            }
                        }

                        gridControl1.DataSource = null; // detach because merge will not change this data source
                        // DataSet.Merge matches rows by primary key, so table0 is put in a
                        // temporary set for the merge and taken out again so it can be rebound.
                        DataSet set = new DataSet();
                        set.Tables.Add(table0);
                        set.Merge(table1);
                        
                        if (this.MultiSelect)
                        {
                            for (int i = 0; i < docKeyList.Count; i++)
                                table0.Rows.Find(docKeyList[i])[columnSelect] = true;
                        }

                        // Marks the merged rows as unchanged, so they are not treated as added or
                        // modified.
                        set.AcceptChanges();
                        set.Tables.Remove(table0);
                        gridControl1.DataSource = table0;
                    }
                }
            }
            catch(Exception ex)
            {
                AppMessage.ShowErrorMessage(this.ParentForm, ex.Message);
            }
        }

        /// <summary>
        /// Every live APRefundGrid, added in the constructor and removed in Dispose.
        /// </summary>
        static ArrayList myInstances = new ArrayList();

        /// <summary>
        /// Pushes a saved document into every open grid that has data. It marshals to the control's
        /// thread when called from another thread. Each grid's AutoReload setting decides whether
        /// an unknown document is added as a new row.
        /// </summary>
        public static void RecordUpdated(DataRow row)
        {
            for (int i = 0; i < myInstances.Count; i++)
            {
                APRefundGrid control = (APRefundGrid)myInstances[i];

                DataTable dt = (DataTable)control.GridControl.DataSource;
                if (dt != null)
                {
                    if (control.InvokeRequired)
                        control.Invoke(new OnRecordUpdatedDelegate(OnRecordUpdated), new object[] { row, dt, control.AutoReload, control });
                    else
                        OnRecordUpdated(row, dt, control.AutoReload, control);
                }
            }
        }

        /// <summary>
        /// Removes the given documents from every open grid that has data, marshalling to the UI
        /// thread when needed.
        /// </summary>
        public static void RecordDeleted(long[] docKeys)
        {
            for (int i = 0; i < myInstances.Count; i++)
            {
                APRefundGrid control = (APRefundGrid)myInstances[i];

                DataTable dt = (DataTable)control.GridControl.DataSource;
                if (dt != null)
                {
                    if (control.InvokeRequired)
                        control.Invoke(new OnRecordDeletedDelegate(OnRecordDeleted), new object[] { docKeys, dt });
                    else
                        OnRecordDeleted(docKeys, dt);
                }
            }
        }

        delegate void OnRecordDeletedDelegate(long[] docKeys, DataTable table);
        delegate void OnRecordUpdatedDelegate(DataRow row, DataTable table, bool bAddNew, APRefundGrid grid);

        /// <summary>
        /// Copies each column the two tables share from the saved row into the matching grid rows,
        /// or adds a new row when none matches and bAddNew is true. The last row touched is then
        /// focused.
        /// </summary>
        private static void OnRecordUpdated(DataRow row, DataTable table, bool bAddNew, APRefundGrid grid)
        {
            ArrayList rowList = new ArrayList();

            // When the primary key is not DocKey, several rows can belong to one document, so all
            // rows are matched by scanning. Otherwise a primary-key Find is enough.
            if (table.PrimaryKey[0].ColumnName != "DocKey")
            {
                DataColumn column = table.Columns["DocKey"];
                long docKey = Convert.ToInt64(row["DocKey"]);
                foreach (DataRow dr in table.Rows)
                {
                    if (Convert.ToInt64(dr[column]) == docKey)
                        rowList.Add(dr);
                }
            }
            else
            {
                DataRow dr = table.Rows.Find(row["DocKey"]);
                if (dr != null)
                    rowList.Add(dr);
            }

            if (rowList.Count == 0)
            {
                if (!bAddNew)
                    return;

                DataRow r = table.NewRow();
                r.BeginEdit();

                foreach (DataColumn column in table.Columns)
                {
                    if (row.Table.Columns.Contains(column.ColumnName))
                        r[column.ColumnName] = row[column.ColumnName];
                    // YearMonth is built as "yyyy.MM", the same seven-character form the query's
                    // CONVERT style 102 produces. Read-only is cleared first so the assignment is
                    // allowed even if the column was loaded read-only.
                    if (column.ColumnName == "YearMonth")
                    {
                        table.Columns["YearMonth"].ReadOnly = false;
                        r["YearMonth"] = ((DateTime)row["DocDate"]).ToString("yyyy.MM");
                    }
                }

                r.EndEdit();
                table.Rows.Add(r);

                // Finds the row's position in table.Rows, and GetRowHandle turns that position
                // into the grid's row handle.
                int index = 0;
                foreach (DataRow dr in table.Rows)
                {
                    if (r == dr)
                        break;

                    index++;
                }

                grid.gridView1.FocusedRowHandle = grid.gridView1.GetRowHandle(index);
            }
            else
            {
                for (int k = 0; k < rowList.Count; k++)
                {
                    DataRow r = (DataRow)rowList[k];
                    r.BeginEdit();

                    foreach (DataColumn column in table.Columns)
                    {
                        if (row.Table.Columns.Contains(column.ColumnName))
                            r[column.ColumnName] = row[column.ColumnName];
                        if (column.ColumnName == "YearMonth")
                        {
                            table.Columns["YearMonth"].ReadOnly = false;
                            r["YearMonth"] = ((DateTime)row["DocDate"]).ToString("yyyy.MM");
                        }
                    }

                    r.EndEdit();

                    int index = 0;
                    foreach (DataRow dr in table.Rows)
                    {
                        if (r == dr)
                            break;
                        index++;
                    }

                    grid.gridView1.FocusedRowHandle = grid.gridView1.GetRowHandle(index);
                }
            }

            // Leaves the copied values as unchanged rows, so the grid's table holds no pending
            // edits.
            table.AcceptChanges();
        }

        /// <summary>
        /// Deletes every grid row of the given documents, then accepts the changes so the rows are
        /// removed rather than left marked deleted.
        /// </summary>
        private static void OnRecordDeleted(long[] docKeys, DataTable table)
        {
            if (table.PrimaryKey[0].ColumnName != "DocKey")
            {
                DataColumn column = table.Columns["DocKey"];
                for (int i = 0; i < docKeys.Length; i++)
                {
                    // Rows already marked deleted are skipped, because their current values cannot
                    // be read.
                    foreach (DataRow row in table.Rows)
                    {
                        if (row.RowState != DataRowState.Deleted && Convert.ToInt64(row[column]) == docKeys[i])
                            row.Delete();
                    }
                }
            }
            else
            {
                for (int i = 0; i < docKeys.Length; i++)
                {
                    DataRow row = table.Rows.Find(docKeys[i]);
                    if (row != null)
                        row.Delete();
                }
            }

            table.AcceptChanges();
        }

        #region Event
        [Category("User Control"), Description("Occurs whenever there is a manually custom draw string on the grid group panel.")]
        public event DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler DrawGroupPanelEvent;

        /// <summary>
        /// Forwards the group panel draw to subscribers of DrawGroupPanelEvent, if any.
        /// </summary>
        private void gridView1_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            if (DrawGroupPanelEvent != null)
                DrawGroupPanelEvent(sender, e);
        }
        #endregion

        /// <summary>
        /// Opens the document under the focused row of the lower grid. Nothing happens when the
        /// lower grid is empty or no data row is focused.
        /// </summary>
        private void gridView2_DoubleClick(object sender, EventArgs e)
        {
            if (gridView2.RowCount == 0)
                return;

            DataRow row = gridView2.GetDataRow(gridView2.FocusedRowHandle);
            if (row == null)
                return;

            // Reads the document type from the first column and the key from column position 6 of
            // the paid-documents table. A change in that table's column order changes what is
            // opened.
            string docType = row[0].ToString();
            long docKey = (long)row[6];

            DocumentDispatcher.Open(myDBSetting, docType, docKey);
        }

        /// <summary>
        /// Rebuilds the group summaries: a DocKey count plus a sum for each amount column that is
        /// visible.
        /// </summary>
        void SetGroupSummary()
        {
            StringBuilder sb = new StringBuilder(40);
            sb.Append("DocKey");

            if (gridColumnAmount.Visible)
                sb.Append("PaymentAmt");
            if (gridColumnLocalAmount.Visible)
                sb.Append("LocalPaymentAmt");
            if (gridColumnUnappliedAmount.Visible)
                sb.Append("UnappliedAmt");

            String id = sb.ToString();

            // The id records which sums exist. For example, with the amount and unapplied columns
            // visible it is "DocKeyPaymentAmtUnappliedAmt". If it has not changed, the summaries
            // are left alone.
            if (id != myGroupSummaryId)
            {
                myGroupSummaryId = id;
                gridView1.GroupSummary.Clear();
                gridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "DocKey", null, "Count = {0}"));
                if (gridColumnAmount.Visible)
                {
                    gridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PaymentAmt", null, "Amount = {0}"));
                }
                if (gridColumnLocalAmount.Visible)
                {
                    gridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "LocalPaymentAmt", null, "Local Amount = {0}"));
                }
                if (gridColumnUnappliedAmount.Visible)
                {
                    gridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "UnappliedAmt", null, "Unapplied Amount = {0}"));
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Leaving the static list and the module listener stops broadcasts and module
                // changes from reaching a disposed control.
                myInstances.Remove(this);

                if (this.myModuleDelegate != null)
                    ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(this.myModuleDelegate);

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
