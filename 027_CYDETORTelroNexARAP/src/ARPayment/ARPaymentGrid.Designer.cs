namespace CYDETOR.TelroNex.ARAP.ARPayment
{
    using System;
    using System.Windows.Forms;
    using CYDETOR.TelroNex.XtraUtils;
    
    public class ARPaymentGrid : System.Windows.Forms.UserControl
    {
        private static System.Collections.ArrayList myInstances = new System.Collections.ArrayList();
        
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemBoolean;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAmount;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCancelled;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCreatedTimeStamp;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCreatedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDate2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDebtor;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDescription;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailBankCharge;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailChequeNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailFloatDay;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailIsRCHQ;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailPaymentAmt;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailPaymentBy;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailPaymentMethod;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailRCHQDate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailToBankRate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKnockOffAmt;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnLastModified;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnLastModifiedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnLocalAmount;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnOrgAmt;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnORNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnOutstanding;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPaidAmount;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnRefundAmt;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSelect;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnToDebtorRate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnToHomeRate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnUnappliedAmount;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBankCharge;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDocNo2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnYearMonth;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Splitter splitter1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnProjDesc;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDeptDesc;
        
        public ARPaymentGrid()
        {
            InitializeComponent();
            myInstances.Add(this);
            SetGroupSummary();
        }
        
        public DevExpress.XtraGrid.GridControl GridControl
        {
            get { return gridControl1; }
        }
        
        public DevExpress.XtraGrid.Views.Grid.GridView GridView
        {
            get { return gridView1; }
        }
        
        public long SelectedDocKey
        {
            get
            {
                if (gridView1.RowCount == 0)
                    return -1;
                int index = gridView1.FocusedRowHandle;
                System.Data.DataRow row = gridView1.GetDataRow(index);
                if (row == null)
                    return -1;
                return CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
            }
        }
        
        public long[] AllSelectedDocKey
        {
            get
            {
                if (gridControl1.DataSource == null)
                    return null;

                System.Collections.Hashtable keys = new System.Collections.Hashtable();
                object key = null;
                System.Data.DataTable table = (System.Data.DataTable)gridControl1.DataSource;
                System.Data.DataColumn colSelect = table.Columns["Select"];
                System.Data.DataColumn colDocKey = table.Columns["DocKey"];

                foreach (System.Data.DataRow row in table.Rows)
                {
                    if ((bool)row[colSelect])
                    {
                        key = row[colDocKey];
                        if (!keys.ContainsKey(key))
                            keys.Add(key, null);
                    }
                }

                int count = keys.Keys.Count;
                int i = 0;
                if (count == 0)
                    return null;

                long[] result = new long[count];
                foreach (object k in keys.Keys)
                {
                    result[i++] = CYDETOR.Data.Convert.ToInt64(k);
                }
                return result;
            }
        }

        public System.Data.DataTable DataSource
        {
            get { return (System.Data.DataTable)gridControl1.DataSource; }
            set { gridControl1.DataSource = value; }
        }
        
        private bool myAutoReload = true;
        public bool AutoReload 
        { 
            get { return myAutoReload; }
            set { myAutoReload = value; }
        }

        public bool MultiSelect
        { 
            get
            {
                return gridColumnSelect.VisibleIndex != -1;
            }
            set
            {
                bool allowMultiSelect = value;
                gridView1.OptionsSelection.MultiSelect = allowMultiSelect;
                gridView1.OptionsBehavior.Editable = allowMultiSelect;
                gridColumnSelect.VisibleIndex = allowMultiSelect ? 0 : -1;
            }
        }
        
        private CYDETOR.TelroNex.SearchFilter.SearchCriteria myCriteria;
        public CYDETOR.TelroNex.SearchFilter.SearchCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }
        
        private void gridView1_Layout(object sender, EventArgs e)
        {
            if (MultiSelect)
            {
                if (gridColumnSelect.VisibleIndex != 0)
                    gridColumnSelect.VisibleIndex = 0;
            }
            if (gridControl1.DataSource != null)
                SetGroupSummary();
            if (gridControl1.DataSource == null)
                return;

            System.Data.DataTable table = (System.Data.DataTable)gridControl1.DataSource;
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in gridView1.Columns)
            {
                if (col.VisibleIndex == -1)
                    continue;

                if (col.FieldName == "Select")
                    continue;

                bool found = false;
                foreach (System.Data.DataColumn c in table.Columns)
                {
                    if (col.FieldName == c.ColumnName)
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    if (!myAutoReload)
                    {
                        gridControl1.DataSource = null;
                        return;
                    }
                    else
                    {
                        FillGrid(true);
                        break;
                    }
                }
            }
        }
        
        private void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            int[] rows = gridView1.GetSelectedRows();
            if (rows == null || rows.Length == 1)
                return;

            DevExpress.XtraGrid.Columns.GridColumn col = gridView1.Columns["Select"];
            gridView1.BeginUpdate();
            for (int i = 0; i < rows.Length; i++)
                gridView1.SetRowCellValue(rows[i], col, true);
            gridView1.EndUpdate();
        }
        
        private void gridView1_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if(gridView1.IsRowSelected(e.RowHandle))
                return;
            
            System.Data.DataRow row = gridView1.GetDataRow(e.RowHandle);
            if(row == null)
                return;
            bool hasSourceType = row["SourceType"].ToString().Length > 0;
            bool hasUnappliedAmt = CYDETOR.Data.Convert.ToDecimal(row["UnappliedAmt"]) > 0M;
            if (hasSourceType)
            {
                e.Appearance.BackColor = System.Drawing.SystemColors.Info;
                if (hasUnappliedAmt)
                    e.Appearance.ForeColor = System.Drawing.Color.Blue;
            }
            else if (hasUnappliedAmt)
            {
				e.Appearance.ForeColor = System.Drawing.Color.Blue;
            }
        }
        
        private void view_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            gridView1_FocusedRowChanged(null, null);
        }
        
        private void gridControl1_DataSourceChanged(object sender, EventArgs e)
        {
            myLastSelectedDocKey = -1;
            gridView1_FocusedRowChanged(null, null);
        }
        
        private void data_RowChanged(object sender, System.Data.DataRowChangeEventArgs e)
        {
            if (e.Action != System.Data.DataRowAction.Change)
                return;
            if (CYDETOR.Data.Convert.ToInt64(e.Row["DocKey"]) != SelectedDocKey)
                return;
            myLastSelectedDocKey = -1;
            gridView1_FocusedRowChanged(null, null);
        }

        private long myLastSelectedDocKey = -1;
        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            long docKey = SelectedDocKey;
            if (docKey == -1)
                gridControl2.DataSource = null;
            else if (docKey != myLastSelectedDocKey)
            {
                try
                {
                    ARPaymentDataAccess ds = ARPaymentDataAccess.Create(myDBSetting);
                    gridControl2.DataSource = ds.LoadPaidDocuments(docKey);
                }
                catch (Exception ex)
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(this.ParentForm, ex.Message);
                }
            }
            myLastSelectedDocKey = docKey;
        }

        bool myIsResizing = false;
        private float mySplitRatio = -1;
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
                if(value < 0 || value > 1)
                    return;

                if (mySplitRatio != value)
                {
                    mySplitRatio = value;
                    SetSplitPosition();
                }
            }
        }

        private void SetSplitPosition()
        {
            int pos = (int)(this.Height * SplitRatio);
            myIsResizing = true;
            splitter1.SplitPosition = pos;
            myIsResizing = false;
        }

        private void ARPaymentGrid_Resize(object sender, EventArgs e)
        {
            SetSplitPosition();
        }

        private void splitter1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (myIsResizing)
                return;

            mySplitRatio = (float)splitter1.SplitPosition / (float)this.Height;
        }

        CYDETOR.Data.DBSetting myDBSetting;
        int myCurrencyCodeVisibleIndex;
        int myToDebtorRateVisibleIndex;
        int myToHomeRateVisibleIndex;
        int myLocalPaymentAmtVisibleIndex;
        int myProjNoVisibleIndex;
        int myProjDescVisibleIndex;
        int myDeptNoVisibleIndex;
        int myDeptDescVisibleIndex;
        int myToBankRateVisibleIndex;

        public void Init(CYDETOR.Data.DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            CYDETOR.TelroNex.UDF.UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
            udfUtil.SetupGrid(gridView1, "ARPayment", false);

            new CustomizeGridLayout(dbSetting, this.ParentForm.Name, gridView1);
            new CustomizeGridLayout(dbSetting, this.ParentForm.Name, gridView2);

            myCurrencyCodeVisibleIndex = gridColumnCurrencyCode.VisibleIndex;
            myToDebtorRateVisibleIndex = gridColumnToDebtorRate.VisibleIndex;
            myToHomeRateVisibleIndex = gridColumnToHomeRate.VisibleIndex;
            myLocalPaymentAmtVisibleIndex = gridColumnLocalAmount.VisibleIndex;
            myProjNoVisibleIndex = gridColumnProjNo.VisibleIndex;
            myProjDescVisibleIndex = gridColumnProjDesc.VisibleIndex;
            myDeptNoVisibleIndex = gridColumnDeptNo.VisibleIndex;
            myDeptDescVisibleIndex = gridColumnDeptDesc.VisibleIndex;
            myToBankRateVisibleIndex = gridColumnDetailToBankRate.VisibleIndex;

            FormControlUtil frmControlUtil = new FormControlUtil(dbSetting, false);
            frmControlUtil.AddField("PaymentAmt", "Currency");
            frmControlUtil.AddField("LocalPaymentAmt", "Currency");
            frmControlUtil.AddField("KnockOffAmt", "Currency");
            frmControlUtil.AddField("BankCharge", "Currency");
            frmControlUtil.AddField("RefundAmt", "Currency");
            frmControlUtil.AddField("FloatDay", "Integer");
            frmControlUtil.AddField("PaymentAmt2", "Currency");
            frmControlUtil.AddField("ToDebtorRate", "CurrencyRate");
            frmControlUtil.AddField("ToHomeRate", "CurrencyRate");
            frmControlUtil.AddField("ToBankRate", "CurrencyRate");
            frmControlUtil.AddField("DocDate", "Date");
            frmControlUtil.AddField("CreatedTimeStamp", "DateTime");
            frmControlUtil.AddField("LastModified", "DateTime");
            frmControlUtil.AddField("RCHQDate", "Date");
            frmControlUtil.AddField("OrgAmt", "Currency");
            frmControlUtil.AddField("Outstanding", "Currency");
            frmControlUtil.AddField("PaidAmt", "Currency");
            frmControlUtil.AddField("UnappliedAmt", "Currency");
            frmControlUtil.AddField("BankCharge2", "Currency");
            frmControlUtil.InitControls(this);

            foreach (DevExpress.XtraGrid.Columns.GridColumn col in gridView1.Columns)
            {
                if (col.FieldName != "Select")
                    col.OptionsColumn.AllowEdit = false;
            }
            
            gridControl1.ForceInitialize();
            SetModuleFeature(CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController);
            myModuleDelegate = new CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate(SetModuleFeature);
            CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);
        }
        
        private CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate myModuleDelegate = null;
        
        private void SetModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            if (!controller.MultiCurrency.Enable)
            {
                myCurrencyCodeVisibleIndex = gridColumnCurrencyCode.VisibleIndex;
                myToDebtorRateVisibleIndex = gridColumnToDebtorRate.VisibleIndex;
                myToHomeRateVisibleIndex = gridColumnToHomeRate.VisibleIndex;
                myLocalPaymentAmtVisibleIndex = gridColumnLocalAmount.VisibleIndex;
                myToBankRateVisibleIndex = gridColumnDetailToBankRate.VisibleIndex;

                gridColumnCurrencyCode.VisibleIndex = -1;
                gridColumnCurrencyCode.OptionsColumn.ShowInCustomizationForm = false;

                gridColumnToDebtorRate.VisibleIndex = -1;
                gridColumnToDebtorRate.OptionsColumn.ShowInCustomizationForm = false;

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
                gridColumnToDebtorRate.VisibleIndex = myToDebtorRateVisibleIndex;
                gridColumnToHomeRate.VisibleIndex = myToHomeRateVisibleIndex;
                gridColumnLocalAmount.VisibleIndex = myLocalPaymentAmtVisibleIndex;
                gridColumnDetailToBankRate.VisibleIndex = myToBankRateVisibleIndex;

                gridColumnCurrencyCode.OptionsColumn.ShowInCustomizationForm = true;
                gridColumnToDebtorRate.OptionsColumn.ShowInCustomizationForm = true;
                gridColumnToHomeRate.OptionsColumn.ShowInCustomizationForm = true;
                gridColumnLocalAmount.OptionsColumn.ShowInCustomizationForm = true;
                if (myShowDetailField)
                    gridColumnDetailToBankRate.OptionsColumn.ShowInCustomizationForm = true;
            }

            if (!controller.Project.Enable)
            {
                myProjNoVisibleIndex = gridColumnProjNo.VisibleIndex;
                gridColumnProjNo.VisibleIndex = -1;
                gridColumnProjNo.OptionsColumn.ShowInCustomizationForm = false;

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
                myDeptNoVisibleIndex = gridColumnDeptNo.VisibleIndex;
                gridColumnDeptNo.VisibleIndex = -1;
                gridColumnDeptNo.OptionsColumn.ShowInCustomizationForm = false;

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
        
        public void FillGrid(bool bLoadAll)
        {
            try
            {
                System.Data.DataTable table = LoadData(bLoadAll);
                gridControl1.DataSource = table;
                table.RowChanged += new System.Data.DataRowChangeEventHandler(data_RowChanged);
        	    ((System.Data.DataView)gridView1.DataSource).ListChanged += new System.ComponentModel.ListChangedEventHandler(view_ListChanged);	
            }
            catch (Exception ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this.ParentForm, ex.Message);
            }
        }
        
        private bool myShowDetailField = false;
        public bool ShowDetailField
        {
            get { return myShowDetailField; }
            set
            {
                if (value != myShowDetailField)
                {
                    myShowDetailField = value;
                    foreach (DevExpress.XtraGrid.Columns.GridColumn col in gridView1.Columns)
                    {
                        if (col.Name.IndexOf("gridColumnDetail") != -1)
                        {
                            if (myShowDetailField)
                            {
                                col.OptionsColumn.ShowInCustomizationForm = true;
                            }
                            else
                            {
                                col.VisibleIndex = -1;
                                col.OptionsColumn.ShowInCustomizationForm = false;
                            }
                        }
                    }
                }
            }
        }
        
        private System.Data.DataTable LoadData(bool bLoadAll)
        {
            if (!myShowDetailField)
                return LoadData2(bLoadAll);

            bool needLoadDetail = false;
            bool havePaymentAmt = false;
            bool haveKnockOffAmt = false;
            bool haveRefundAmt = false;
            System.Collections.ArrayList colList = new System.Collections.ArrayList();
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in this.GridView.Columns)
            {
                if ((col.VisibleIndex != -1 || bLoadAll) && col.OptionsColumn.ShowInCustomizationForm && (col.FieldName != "UnappliedAmt"))
                {
                    if (col.FieldName == "PaymentAmt")
                    {
                        colList.Add("A.PaymentAmt");
                        havePaymentAmt = true;
                    }
                    else if (col.FieldName == "PaymentAmt2")
                    {
                        colList.Add("B.PaymentAmt AS PaymentAmt2");
                    }
                    else if (col.FieldName == "YearMonth")
                    {
                        colList.Add("CONVERT(nvarchar(7), DocDate, 102) AS YearMonth");
                    }
                    else if (!colList.Contains(col.FieldName))
                        colList.Add(col.FieldName);
                    if (col.FieldName == "KnockOffAmt")
                    {
                        haveKnockOffAmt = true;
                    }
                    else if (col.FieldName == "RefundAmt")
                    {
                        haveRefundAmt = true;
                    }
                    if (col.Name.IndexOf("gridColumnDetail") != -1)
                        needLoadDetail = true;
                }
            }

            if (!havePaymentAmt)
                colList.Add("A.PaymentAmt");
            if (!haveKnockOffAmt)
                colList.Add("KnockOffAmt");
            if (!haveRefundAmt)
                colList.Add("RefundAmt");

            colList.Add("SourceType");
            colList.Add("SourceKey");
            colList.Add("A.DocKey");
            if (needLoadDetail)
                colList.Add("DtlKey");

            ARPaymentDataAccess ds = ARPaymentDataAccess.Create(myDBSetting);
            string[] cols = (string[])colList.ToArray(typeof(string));
            System.Data.DataTable table = ds.LoadARPaymentMasterDetailData(cols, "A", "B", this.Criteria);

            if (MultiSelect && (table != null) && table.Columns["Select"] == null)
            {
                System.Data.DataColumn col = table.Columns.Add("Select", typeof(bool));
                col.DefaultValue = false;
                foreach (System.Data.DataRow row in table.Rows)
                    row[col] = false;
            }

            if (table != null)
            {
                table.Columns.Add("UnappliedAmt", typeof(decimal), "PaymentAmt-KnockoffAmt-RefundAmt");
            }

            return table;
        }
        
        private System.Data.DataTable LoadData2(bool bLoadAll)
        {
            System.Collections.ArrayList colList = new System.Collections.ArrayList();
            bool havePaymentAmt = false;
            bool haveKnockOffAmt = false;
            bool haveRefundAmt = false;
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in this.GridView.Columns)
            {
                if ((col.VisibleIndex != -1 || bLoadAll) && col.OptionsColumn.ShowInCustomizationForm && (col.FieldName != "UnappliedAmt"))
                {
                    if (col.FieldName == "YearMonth")
                    {
                        colList.Add("CONVERT(nvarchar(7), DocDate, 102) AS YearMonth");
                        continue;
                    }
                    if (col.FieldName == "KnockOffAmt")
                    {
                        haveKnockOffAmt = true;
                    }
                    else if (col.FieldName == "PaymentAmt")
                    {
                        havePaymentAmt = true;
                    }
                    else if (col.FieldName == "RefundAmt")
                    {
                        haveRefundAmt = true;
                    }
                    if (!colList.Contains(col.FieldName))
                        colList.Add(col.FieldName);
                }
            }

            if (!havePaymentAmt)
                colList.Add("PaymentAmt");
            if (!haveKnockOffAmt)
                colList.Add("KnockOffAmt");
            if (!haveRefundAmt)
                colList.Add("RefundAmt");

            colList.Add("SourceType");
            colList.Add("SourceKey");
            colList.Add("DocKey");

            ARPaymentDataAccess ds = ARPaymentDataAccess.Create(myDBSetting);
            string[] cols = (string[])colList.ToArray(typeof(string));
            System.Data.DataTable table = ds.LoadARPaymentData(cols, this.Criteria);

            if (MultiSelect && (table != null) && table.Columns["Select"] == null)
            {
                System.Data.DataColumn col = table.Columns.Add("Select", typeof(bool));
                col.DefaultValue = false;
                foreach (System.Data.DataRow row in table.Rows)
                    row[col] = false;
            }

            if (table != null)
            {
                table.Columns.Add("UnappliedAmt", typeof(decimal), "PaymentAmt-KnockoffAmt-RefundAmt");
            }

            return table;
        }
        
        private delegate void OnRecordDeletedDelegate(long[] docKeys, System.Data.DataTable table);

        private delegate void OnRecordUpdatedDelegate(System.Data.DataRow row, System.Data.DataTable table, bool bAddNew, ARPaymentGrid grid);
        
        public void AppendGrid()
        {
            if ((this.GridView.FocusedRowHandle != int.MinValue) && (this.GridView.RowCount > 0))
            {
                System.Data.DataRow focusedRow = this.GridView.GetDataRow(this.GridView.FocusedRowHandle);
                if (focusedRow != null)
                    focusedRow.EndEdit();
            }
            try
            {   
                System.Data.DataTable newTable = this.LoadData(false);
                if (newTable != null)
                {
                    System.Data.DataTable table = (System.Data.DataTable)this.gridControl1.DataSource;
                    if ((table == null) || (table.Rows.Count == 0) || (table.PrimaryKey[0].ColumnName != newTable.PrimaryKey[0].ColumnName))
                    {
                        this.gridControl1.DataSource = newTable;
                        newTable.RowChanged += new System.Data.DataRowChangeEventHandler(this.data_RowChanged);
                        ((System.Data.DataView)this.gridView1.DataSource).ListChanged += new System.ComponentModel.ListChangedEventHandler(this.view_ListChanged);
                    }
                    else if (newTable.Rows.Count > 0)
                    {
                        System.Collections.ArrayList selectedID = null;
                        System.Data.DataColumn colSelect = table.Columns["Select"];
                        if (MultiSelect)
                        {
                            selectedID = new System.Collections.ArrayList();
                            foreach (System.Data.DataRow row in table.Rows)
                            {
                                if ((bool)row[colSelect])
                                    selectedID.Add(row[table.PrimaryKey[0]]);
                            }
                        }
                        this.gridControl1.DataSource = null;
                        System.Data.DataSet ds = new System.Data.DataSet();
                        ds.Tables.Add(table);
                        ds.Merge(newTable);
                        if (MultiSelect)
                        {
                            for (int i = 0; i < selectedID.Count; i++)
                                table.Rows.Find(selectedID[i])[colSelect] = true;
                        }
                        ds.AcceptChanges();
                        ds.Tables.Remove(table);
                        this.gridControl1.DataSource = table;
                    }
                }

            }
            catch (Exception ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this.ParentForm, ex.Message);
            }
        }
        
        public static void RecordUpdated(System.Data.DataRow row)
        {
            for (int i = 0; i < myInstances.Count; i++)
            {
                ARPaymentGrid grid = (ARPaymentGrid)myInstances[i];
                System.Data.DataTable table = (System.Data.DataTable)grid.GridControl.DataSource;
                if (table != null)
                {
                    if (grid.InvokeRequired)
                    {
                        grid.Invoke(new OnRecordUpdatedDelegate(OnRecordUpdated), new object[] { row, table, grid.AutoReload, grid });
                    }
                    else
                    {
                        OnRecordUpdated(row, table, grid.AutoReload, grid);
                    }
                }
            }
        }
        
        public static void RecordDeleted(long[] docKeys)
        {
            for (int i = 0; i < myInstances.Count; i++)
            {
                ARPaymentGrid grid = (ARPaymentGrid)myInstances[i];
                System.Data.DataTable table = (System.Data.DataTable)grid.GridControl.DataSource;
                if (table != null)
                {
                    if (grid.InvokeRequired)
                    {
                        grid.Invoke(new OnRecordDeletedDelegate(OnRecordDeleted), new Object[] { docKeys, table });
                    }
                    else
                    {
                        OnRecordDeleted(docKeys, table);
                    }
                }
            }
        }
        
        private static void OnRecordUpdated(System.Data.DataRow row, System.Data.DataTable table, bool bAddNew, ARPaymentGrid grid)
        {
            System.Collections.ArrayList changedRow = new System.Collections.ArrayList();
            if (table.PrimaryKey[0].ColumnName != "DocKey")
            {
                System.Data.DataColumn col = table.Columns["DocKey"];
                long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                foreach (System.Data.DataRow r in table.Rows)
                {
                    if (CYDETOR.Data.Convert.ToInt64(r[col]) == docKey)
                        changedRow.Add(r);
                }
            }
            else
            {
                System.Data.DataRow r = table.Rows.Find(row["DocKey"]);
                if(r != null)
                    changedRow.Add(r);
            }

            if (changedRow.Count == 0)
            {
                if (!bAddNew)
                    return;

                System.Data.DataRow newRow = table.NewRow();
                newRow.BeginEdit();
                foreach (System.Data.DataColumn col in table.Columns)
                {
                    if (row.Table.Columns.Contains(col.ColumnName))
                        newRow[col.ColumnName] = row[col.ColumnName];
                    if (col.ColumnName == "YearMonth")
                    {
                        table.Columns["YearMonth"].ReadOnly = false;
                        newRow["YearMonth"] = ((System.DateTime)row["DocDate"]).ToString("yyyy.MM");
                    }
                }
                newRow.EndEdit();

                table.Rows.Add(newRow);

                //Set AddNew Row Focus
                {
                    int i = 0;
                    foreach (System.Data.DataRow r in table.Rows)
                    {
                        if (newRow == r)
                            break;
                        i++;
                    }

                    grid.gridView1.FocusedRowHandle = grid.gridView1.GetRowHandle(i);
                }
            }
            else
            {
                for (int i = 0; i < changedRow.Count; i++)
                {
                    System.Data.DataRow r = (System.Data.DataRow)changedRow[i];
                    r.BeginEdit();
                    foreach (System.Data.DataColumn col in table.Columns)
                    {
                        if (row.Table.Columns.Contains(col.ColumnName))
                            r[col.ColumnName] = row[col.ColumnName];
                        if (col.ColumnName == "YearMonth")
                        {
                            table.Columns["YearMonth"].ReadOnly = false;
                            r["YearMonth"] = ((System.DateTime)row["DocDate"]).ToString("yyyy.MM");
                        }
                    }
                    r.EndEdit();

                    {
                        int j = 0;
                        foreach (System.Data.DataRow rChanged in table.Rows)
                        {
                            if (r == rChanged)
                                break;
                            j++;
                        }

                        grid.gridView1.FocusedRowHandle = grid.gridView1.GetRowHandle(j);
                    }
                }
            }

            
            table.AcceptChanges();
        }
        
        private static void OnRecordDeleted(long[] docKeys, System.Data.DataTable table)
        {
            if (table.PrimaryKey[0].ColumnName != "DocKey")
            {
                System.Data.DataColumn col = table.Columns["DocKey"];
                for (int i = 0; i < docKeys.Length; i++)
                {
                    foreach (System.Data.DataRow r in table.Rows)
                    {
                        if (r.RowState == System.Data.DataRowState.Deleted)
                            continue;
                        if (CYDETOR.Data.Convert.ToInt64(r[col]) == docKeys[i])
                            r.Delete();
                    }
                }
            }
            else
            {
                for (int i = 0; i < docKeys.Length; i++)
                {
                    System.Data.DataRow r = table.Rows.Find(docKeys[i]);
                    if (r != null)
                        r.Delete();
                }
            }

            table.AcceptChanges();
        }

        private void gridView2_DoubleClick(object sender, EventArgs e)
        {
            if (this.gridView2.RowCount == 0)
                return;

            System.Data.DataRow row = gridView2.GetDataRow(gridView2.FocusedRowHandle);
            if(row == null)
                return;

            string docType = row[0].ToString();
            long docKey = (long)row[6];

            CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, docType, docKey);
        }

        string myGroupSummaryId = "";
        private void SetGroupSummary()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(40);
            sb.Append("DocKey");
            if (gridColumnAmount.Visible)
                sb.Append("PaymentAmt");
            if (gridColumnLocalAmount.Visible)
                sb.Append("LocalPaymentAmt");
            if (gridColumnUnappliedAmount.Visible)
                sb.Append("UnappliedAmt");
            string id = sb.ToString();

            if (id != myGroupSummaryId)
            {
                myGroupSummaryId = id;
                gridView1.GroupSummary.Clear();
                gridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "DocKey", null,"Count = {0}"));
                if (gridColumnAmount.Visible)
                    gridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PaymentAmt", null, "Amount = {0}"));
                if (gridColumnLocalAmount.Visible)
                    gridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "LocalPaymentAmt", null, "Local Amount = {0}"));
                if (gridColumnUnappliedAmount.Visible)
                    gridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "UnappliedAmt", null, "Unapplied Amount = {0}"));
            }
        }

        [System.ComponentModel.Category("User Control"), System.ComponentModel.Description("Occurs whenever there is a manually custom draw string on the grid group panel.")]
        public event DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler DrawGroupPanelEvent;

        private void gridView1_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            if (DrawGroupPanelEvent != null)
                DrawGroupPanelEvent(sender, e);
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                myInstances.Remove(this);
                if (myModuleDelegate != null)
                    CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
                if (components != null)
                {
                    components.Dispose();
                }
                
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ARPaymentGrid));
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemBoolean = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDebtor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDeptDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnKnockOffAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnLocalAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnORNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnProjDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnRefundAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnToDebtorRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnToHomeRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnUnappliedAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnYearMonth = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnSelect = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnDetailBankCharge = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDetailChequeNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDetailFloatDay = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDetailIsRCHQ = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDetailPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDetailPaymentBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDetailPaymentMethod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDetailRCHQDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDetailToBankRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnBankCharge = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDocNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.gridControl2 = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnOrgAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnOutstanding = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnPaidAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBoolean)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemBoolean,
            this.repositoryItemCheckEdit1});
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControl1.DataSourceChanged += new System.EventHandler(this.gridControl1_DataSourceChanged);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnAmount,
            this.gridColumnCancelled,
            this.gridColumnCompanyName,
            this.gridColumnCreatedTimeStamp,
            this.gridColumnCreatedUserID,
            this.gridColumnCurrencyCode,
            this.gridColumnDate,
            this.gridColumnDebtor,
            this.gridColumnDeptNo,
            this.gridColumnDeptDesc,
            this.gridColumnDescription,
            this.gridColumnKnockOffAmt,
            this.gridColumnLastModified,
            this.gridColumnLastModifiedUserID,
            this.gridColumnLocalAmount,
            this.gridColumnORNo,
            this.gridColumnProjNo,
            this.gridColumnProjDesc,
            this.gridColumnRefundAmt,
            this.gridColumnToDebtorRate,
            this.gridColumnToHomeRate,
            this.gridColumnUnappliedAmount,
            this.gridColumnYearMonth,
            this.gridColumnSelect,
            this.gridColumnDetailBankCharge,
            this.gridColumnDetailChequeNo,
            this.gridColumnDetailFloatDay,
            this.gridColumnDetailIsRCHQ,
            this.gridColumnDetailPaymentAmt,
            this.gridColumnDetailPaymentBy,
            this.gridColumnDetailPaymentMethod,
            this.gridColumnDetailRCHQDate,
            this.gridColumnDetailToBankRate,
            this.gridColumnBankCharge,
            this.gridColumnDocNo2});
            this.gridView1.GridControl = this.gridControl1;
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnDate, DevExpress.Data.ColumnSortOrder.Descending)});
            this.gridView1.CustomDrawGroupPanel += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gridView1_CustomDrawGroupPanel);
            this.gridView1.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView1_RowCellStyle);
            this.gridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView1_SelectionChanged);
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridView1.Layout += new System.EventHandler(this.gridView1_Layout);
            // 
            // gridColumnAmount
            // 
            resources.ApplyResources(this.gridColumnAmount, "gridColumnAmount");
            this.gridColumnAmount.FieldName = "PaymentAmt";
            this.gridColumnAmount.Name = "gridColumnAmount";
            this.gridColumnAmount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnAmount.Summary"))))});
            // 
            // gridColumnCancelled
            // 
            resources.ApplyResources(this.gridColumnCancelled, "gridColumnCancelled");
            this.gridColumnCancelled.ColumnEdit = this.repositoryItemBoolean;
            this.gridColumnCancelled.FieldName = "Cancelled";
            this.gridColumnCancelled.Name = "gridColumnCancelled";
            // 
            // repositoryItemBoolean
            // 
            resources.ApplyResources(this.repositoryItemBoolean, "repositoryItemBoolean");
            this.repositoryItemBoolean.Name = "repositoryItemBoolean";
            this.repositoryItemBoolean.ValueChecked = "T";
            this.repositoryItemBoolean.ValueUnchecked = "F";
            // 
            // gridColumnCompanyName
            // 
            resources.ApplyResources(this.gridColumnCompanyName, "gridColumnCompanyName");
            this.gridColumnCompanyName.FieldName = "CompanyName";
            this.gridColumnCompanyName.Name = "gridColumnCompanyName";
            // 
            // gridColumnCreatedTimeStamp
            // 
            resources.ApplyResources(this.gridColumnCreatedTimeStamp, "gridColumnCreatedTimeStamp");
            this.gridColumnCreatedTimeStamp.FieldName = "CreatedTimeStamp";
            this.gridColumnCreatedTimeStamp.Name = "gridColumnCreatedTimeStamp";
            // 
            // gridColumnCreatedUserID
            // 
            resources.ApplyResources(this.gridColumnCreatedUserID, "gridColumnCreatedUserID");
            this.gridColumnCreatedUserID.FieldName = "CreatedUserID";
            this.gridColumnCreatedUserID.Name = "gridColumnCreatedUserID";
            // 
            // gridColumnCurrencyCode
            // 
            resources.ApplyResources(this.gridColumnCurrencyCode, "gridColumnCurrencyCode");
            this.gridColumnCurrencyCode.FieldName = "CurrencyCode";
            this.gridColumnCurrencyCode.Name = "gridColumnCurrencyCode";
            // 
            // gridColumnDate
            // 
            resources.ApplyResources(this.gridColumnDate, "gridColumnDate");
            this.gridColumnDate.FieldName = "DocDate";
            this.gridColumnDate.Name = "gridColumnDate";
            // 
            // gridColumnDebtor
            // 
            resources.ApplyResources(this.gridColumnDebtor, "gridColumnDebtor");
            this.gridColumnDebtor.FieldName = "DebtorCode";
            this.gridColumnDebtor.Name = "gridColumnDebtor";
            // 
            // gridColumnDeptNo
            // 
            resources.ApplyResources(this.gridColumnDeptNo, "gridColumnDeptNo");
            this.gridColumnDeptNo.FieldName = "DeptNo";
            this.gridColumnDeptNo.Name = "gridColumnDeptNo";
            // 
            // gridColumnDeptDesc
            // 
            resources.ApplyResources(this.gridColumnDeptDesc, "gridColumnDeptDesc");
            this.gridColumnDeptDesc.FieldName = "DeptDesc";
            this.gridColumnDeptDesc.Name = "gridColumnDeptDesc";
            // 
            // gridColumnDescription
            // 
            resources.ApplyResources(this.gridColumnDescription, "gridColumnDescription");
            this.gridColumnDescription.FieldName = "Description";
            this.gridColumnDescription.Name = "gridColumnDescription";
            // 
            // gridColumnKnockOffAmt
            // 
            resources.ApplyResources(this.gridColumnKnockOffAmt, "gridColumnKnockOffAmt");
            this.gridColumnKnockOffAmt.FieldName = "KnockOffAmt";
            this.gridColumnKnockOffAmt.Name = "gridColumnKnockOffAmt";
            this.gridColumnKnockOffAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnKnockOffAmt.Summary"))))});
            // 
            // gridColumnLastModified
            // 
            resources.ApplyResources(this.gridColumnLastModified, "gridColumnLastModified");
            this.gridColumnLastModified.FieldName = "LastModified";
            this.gridColumnLastModified.Name = "gridColumnLastModified";
            // 
            // gridColumnLastModifiedUserID
            // 
            resources.ApplyResources(this.gridColumnLastModifiedUserID, "gridColumnLastModifiedUserID");
            this.gridColumnLastModifiedUserID.FieldName = "LastModifiedUserID";
            this.gridColumnLastModifiedUserID.Name = "gridColumnLastModifiedUserID";
            // 
            // gridColumnLocalAmount
            // 
            resources.ApplyResources(this.gridColumnLocalAmount, "gridColumnLocalAmount");
            this.gridColumnLocalAmount.FieldName = "LocalPaymentAmt";
            this.gridColumnLocalAmount.Name = "gridColumnLocalAmount";
            this.gridColumnLocalAmount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnLocalAmount.Summary"))))});
            // 
            // gridColumnORNo
            // 
            resources.ApplyResources(this.gridColumnORNo, "gridColumnORNo");
            this.gridColumnORNo.FieldName = "DocNo";
            this.gridColumnORNo.Name = "gridColumnORNo";
            // 
            // gridColumnProjNo
            // 
            resources.ApplyResources(this.gridColumnProjNo, "gridColumnProjNo");
            this.gridColumnProjNo.FieldName = "ProjNo";
            this.gridColumnProjNo.Name = "gridColumnProjNo";
            // 
            // gridColumnProjDesc
            // 
            resources.ApplyResources(this.gridColumnProjDesc, "gridColumnProjDesc");
            this.gridColumnProjDesc.FieldName = "ProjDesc";
            this.gridColumnProjDesc.Name = "gridColumnProjDesc";
            // 
            // gridColumnRefundAmt
            // 
            resources.ApplyResources(this.gridColumnRefundAmt, "gridColumnRefundAmt");
            this.gridColumnRefundAmt.FieldName = "RefundAmt";
            this.gridColumnRefundAmt.Name = "gridColumnRefundAmt";
            this.gridColumnRefundAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnRefundAmt.Summary"))))});
            // 
            // gridColumnToDebtorRate
            // 
            resources.ApplyResources(this.gridColumnToDebtorRate, "gridColumnToDebtorRate");
            this.gridColumnToDebtorRate.FieldName = "ToDebtorRate";
            this.gridColumnToDebtorRate.Name = "gridColumnToDebtorRate";
            // 
            // gridColumnToHomeRate
            // 
            resources.ApplyResources(this.gridColumnToHomeRate, "gridColumnToHomeRate");
            this.gridColumnToHomeRate.FieldName = "ToHomeRate";
            this.gridColumnToHomeRate.Name = "gridColumnToHomeRate";
            // 
            // gridColumnUnappliedAmount
            // 
            resources.ApplyResources(this.gridColumnUnappliedAmount, "gridColumnUnappliedAmount");
            this.gridColumnUnappliedAmount.FieldName = "UnappliedAmt";
            this.gridColumnUnappliedAmount.Name = "gridColumnUnappliedAmount";
            this.gridColumnUnappliedAmount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnUnappliedAmount.Summary"))))});
            // 
            // gridColumnYearMonth
            // 
            resources.ApplyResources(this.gridColumnYearMonth, "gridColumnYearMonth");
            this.gridColumnYearMonth.FieldName = "YearMonth";
            this.gridColumnYearMonth.Name = "gridColumnYearMonth";
            // 
            // gridColumnSelect
            // 
            this.gridColumnSelect.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumnSelect.FieldName = "Select";
            this.gridColumnSelect.Name = "gridColumnSelect";
            this.gridColumnSelect.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnSelect.OptionsColumn.AllowMove = false;
            this.gridColumnSelect.OptionsColumn.AllowSize = false;
            this.gridColumnSelect.OptionsColumn.FixedWidth = true;
            this.gridColumnSelect.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumnSelect.OptionsFilter.AllowFilter = false;
            resources.ApplyResources(this.gridColumnSelect, "gridColumnSelect");
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // gridColumnDetailBankCharge
            // 
            resources.ApplyResources(this.gridColumnDetailBankCharge, "gridColumnDetailBankCharge");
            this.gridColumnDetailBankCharge.FieldName = "BankCharge";
            this.gridColumnDetailBankCharge.Name = "gridColumnDetailBankCharge";
            this.gridColumnDetailBankCharge.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumnDetailBankCharge.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnDetailBankCharge.Summary"))))});
            // 
            // gridColumnDetailChequeNo
            // 
            resources.ApplyResources(this.gridColumnDetailChequeNo, "gridColumnDetailChequeNo");
            this.gridColumnDetailChequeNo.FieldName = "ChequeNo";
            this.gridColumnDetailChequeNo.Name = "gridColumnDetailChequeNo";
            this.gridColumnDetailChequeNo.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumnDetailFloatDay
            // 
            resources.ApplyResources(this.gridColumnDetailFloatDay, "gridColumnDetailFloatDay");
            this.gridColumnDetailFloatDay.FieldName = "FloatDay";
            this.gridColumnDetailFloatDay.Name = "gridColumnDetailFloatDay";
            this.gridColumnDetailFloatDay.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumnDetailIsRCHQ
            // 
            resources.ApplyResources(this.gridColumnDetailIsRCHQ, "gridColumnDetailIsRCHQ");
            this.gridColumnDetailIsRCHQ.ColumnEdit = this.repositoryItemBoolean;
            this.gridColumnDetailIsRCHQ.FieldName = "IsRCHQ";
            this.gridColumnDetailIsRCHQ.Name = "gridColumnDetailIsRCHQ";
            this.gridColumnDetailIsRCHQ.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumnDetailPaymentAmt
            // 
            resources.ApplyResources(this.gridColumnDetailPaymentAmt, "gridColumnDetailPaymentAmt");
            this.gridColumnDetailPaymentAmt.FieldName = "PaymentAmt2";
            this.gridColumnDetailPaymentAmt.Name = "gridColumnDetailPaymentAmt";
            this.gridColumnDetailPaymentAmt.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumnDetailPaymentAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnDetailPaymentAmt.Summary"))))});
            // 
            // gridColumnDetailPaymentBy
            // 
            resources.ApplyResources(this.gridColumnDetailPaymentBy, "gridColumnDetailPaymentBy");
            this.gridColumnDetailPaymentBy.FieldName = "PaymentBy";
            this.gridColumnDetailPaymentBy.Name = "gridColumnDetailPaymentBy";
            this.gridColumnDetailPaymentBy.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumnDetailPaymentMethod
            // 
            resources.ApplyResources(this.gridColumnDetailPaymentMethod, "gridColumnDetailPaymentMethod");
            this.gridColumnDetailPaymentMethod.FieldName = "PaymentMethod";
            this.gridColumnDetailPaymentMethod.Name = "gridColumnDetailPaymentMethod";
            this.gridColumnDetailPaymentMethod.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumnDetailRCHQDate
            // 
            resources.ApplyResources(this.gridColumnDetailRCHQDate, "gridColumnDetailRCHQDate");
            this.gridColumnDetailRCHQDate.FieldName = "RCHQDate";
            this.gridColumnDetailRCHQDate.Name = "gridColumnDetailRCHQDate";
            this.gridColumnDetailRCHQDate.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumnDetailToBankRate
            // 
            resources.ApplyResources(this.gridColumnDetailToBankRate, "gridColumnDetailToBankRate");
            this.gridColumnDetailToBankRate.FieldName = "ToBankRate";
            this.gridColumnDetailToBankRate.Name = "gridColumnDetailToBankRate";
            this.gridColumnDetailToBankRate.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumnBankCharge
            // 
            resources.ApplyResources(this.gridColumnBankCharge, "gridColumnBankCharge");
            this.gridColumnBankCharge.FieldName = "BankCharge2";
            this.gridColumnBankCharge.Name = "gridColumnBankCharge";
            // 
            // gridColumnDocNo2
            // 
            resources.ApplyResources(this.gridColumnDocNo2, "gridColumnDocNo2");
            this.gridColumnDocNo2.FieldName = "DocNo2";
            this.gridColumnDocNo2.Name = "gridColumnDocNo2";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.gridControl2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label1.Name = "label1";
            // 
            // gridControl2
            // 
            resources.ApplyResources(this.gridControl2, "gridControl2");
            this.gridControl2.MainView = this.gridView2;
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // gridView2
            // 
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnDate2,
            this.gridColumnNo,
            this.gridColumnOrgAmt,
            this.gridColumnOutstanding,
            this.gridColumnPaidAmount,
            this.gridColumnType});
            this.gridView2.GridControl = this.gridControl2;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.Editable = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.DoubleClick += new System.EventHandler(this.gridView2_DoubleClick);
            // 
            // gridColumnDate2
            // 
            resources.ApplyResources(this.gridColumnDate2, "gridColumnDate2");
            this.gridColumnDate2.FieldName = "DocDate";
            this.gridColumnDate2.Name = "gridColumnDate2";
            // 
            // gridColumnNo
            // 
            resources.ApplyResources(this.gridColumnNo, "gridColumnNo");
            this.gridColumnNo.FieldName = "DocNo";
            this.gridColumnNo.Name = "gridColumnNo";
            // 
            // gridColumnOrgAmt
            // 
            resources.ApplyResources(this.gridColumnOrgAmt, "gridColumnOrgAmt");
            this.gridColumnOrgAmt.FieldName = "OrgAmt";
            this.gridColumnOrgAmt.Name = "gridColumnOrgAmt";
            // 
            // gridColumnOutstanding
            // 
            resources.ApplyResources(this.gridColumnOutstanding, "gridColumnOutstanding");
            this.gridColumnOutstanding.FieldName = "Outstanding";
            this.gridColumnOutstanding.Name = "gridColumnOutstanding";
            // 
            // gridColumnPaidAmount
            // 
            resources.ApplyResources(this.gridColumnPaidAmount, "gridColumnPaidAmount");
            this.gridColumnPaidAmount.FieldName = "PaidAmt";
            this.gridColumnPaidAmount.Name = "gridColumnPaidAmount";
            // 
            // gridColumnType
            // 
            resources.ApplyResources(this.gridColumnType, "gridColumnType");
            this.gridColumnType.FieldName = "Type";
            this.gridColumnType.Name = "gridColumnType";
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.gridControl1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // ARPaymentGrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Name = "ARPaymentGrid";
            this.Resize += new System.EventHandler(this.ARPaymentGrid_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBoolean)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
