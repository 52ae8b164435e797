/*
 * Lists AP debit note documents in an upper DevExpress grid and shows, in a lower grid, the
 * payments of the focused document, with a splitter between the two grids. Init must run once the
 * control is on a form; it binds the database setting, column formats, tax captions and
 * module-driven column visibility. FillGrid and AppendGrid then build a field list from the grid's
 * columns and query either master rows or master-detail rows, depending on ShowDetailField. Focus
 * changes pass the focused DocKey to a payment query for the lower grid. Each constructed instance
 * sits in a static list, so the static RecordUpdated and RecordDeleted calls can patch every
 * grid's loaded table in place, switching to the UI thread when needed.
 */
using System;
using System.Collections;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.Data;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.ARAP.APDN
{
    public class APDNGrid : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Holds each live APDNGrid. The constructor adds to it and Dispose removes from it.
        /// RecordUpdated and RecordDeleted walk this list to push saved or deleted documents into
        /// each grid's loaded table.
        /// </summary>
        private static ArrayList myInstances = new ArrayList();

        /// <summary>
        /// Database setting given to Init; data access, registry reads and module control are all
        /// created from it.
        /// </summary>
        private DBSetting myDBSetting;
        private bool myShowDetailField;
        private SearchCriteria myCriteria;
        private ModuleControllerListenerDelegate myModuleDelegate;
        /// <summary>
        /// These fields remember the VisibleIndex of columns that SetModuleFeature hides when a
        /// module is disabled, so a column returns to its old position when the module is enabled
        /// again. Init takes their starting values after the saved layout is applied.
        /// </summary>
        private int myCurrencyCodeVisibleIndex;
        private int myCurrencyRateVisibleIndex;
        private int myLocalTotalVisibleIndex;
        private int myLocalTaxVisibleIndex;
        private int myLocalNetTotalVisibleIndex;
        private int myLocalPaymentVisibleIndex;
        private int myProjNoVisibleIndex;
        private int myDeptNoVisibleIndex;
        private int myToAccountRateVisibleIndex;
        /// <summary>
        /// True only while SetSplitPosition moves the splitter. It stops splitter1_SplitterMoved
        /// from recomputing the ratio from a position the code set itself.
        /// </summary>
        private bool myIsResizing;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemBoolean;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAgent;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAmount2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCancelled;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCreatedTimeStamp;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCreatedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCreditor;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCreditTerm;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCurrencyRate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDate2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDescription;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDescription2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailAmount;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailDebitAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailDescription;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailTax;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailToAccountRate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDNNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDNType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDueDate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnIsJournal;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnJournalType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnLastModified;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnLastModifiedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnLocalNetTotal;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnLocalPaymentAmt;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnLocalTax;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnLocalTotal;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnNetTotal;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnOutstanding;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPaymentAmt;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnRef;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnRefNo2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSelect;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTax;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTotal;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnType;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailTaxPermitNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSupplierDNNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnYearMonth;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Splitter splitter1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailTaxRate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTaxDate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDocDate2;

        public DevExpress.XtraGrid.GridControl GridControl
        {
            get { return this.gridControl1; }
        }

        public DevExpress.XtraGrid.Views.Grid.GridView GridView
        {
            get { return this.gridView1; }
        }

        /// <summary>
        /// Returns the DocKey of the focused row. It returns -1 when the grid has no rows or the
        /// focused handle has no data row behind it, such as a group row.
        /// </summary>
        public long SelectedDocKey
        {
            get
            {
                if (this.gridView1.RowCount == 0)
                    return -1;

                int rowHandle = this.gridView1.FocusedRowHandle;
                DataRow row = this.gridView1.GetDataRow(rowHandle);
                if (row == null)
                    return -1;

                // Every query built by LoadData and LoadData2 requests DocKey, so the column is
                // present whenever data is bound.
                return CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
            }
        }

        /// <summary>
        /// Returns the distinct DocKeys of every row whose Select cell is true, or null when no
        /// table is bound or nothing is ticked. A Hashtable drops duplicates, because in detail
        /// mode one document spans several rows that share a DocKey. The returned order follows the
        /// Hashtable, not the grid. The Select column must exist, and LoadData adds it only while
        /// MultiSelect is on.
        /// </summary>
        public long[] AllSelectedDocKey
        {
            get
            {
                if (this.gridControl1.DataSource == null)
                    return null;

                Hashtable ht = new Hashtable();
                object docKey = null;
                DataTable table = (DataTable)this.gridControl1.DataSource;
                DataColumn selectCol = table.Columns["Select"];
                DataColumn docKeyCol = table.Columns["DocKey"];
                foreach (DataRow row in table.Rows)
                {
                    // The hard bool cast holds because LoadData writes false into every loaded
                    // row's Select cell instead of leaving DBNull.
                    if ((bool)row[selectCol])
                    {
                        docKey = row[docKeyCol];
                        if (!ht.ContainsKey(docKey))
                            ht.Add(docKey, null);
                    }
                }

                int count = ht.Keys.Count;

                int i = 0;

                if (count == 0)
                    return null;

                long[] docKeys = new long[count];
                foreach (object key in ht.Keys)
                {
                    docKeys[i++] = CYDETOR.Data.Convert.ToInt64(key);
                }

                return docKeys;
            }
        }

        public System.Data.DataTable DataSource
        {
            get { return (System.Data.DataTable)this.gridControl1.DataSource; }
            set { this.gridControl1.DataSource = value; }
        }

        private bool myAutoReload = true;
        public bool AutoReload
        {
            get { return myAutoReload; }
            set { myAutoReload = value; }
        }

        /// <summary>
        /// MultiSelect is not stored; it is read back from whether the Select column is visible.
        /// Turning it on makes the view editable, where Init has left only Select editable, and
        /// pins Select as the first column. Turning it off hides Select.
        /// </summary>
        public bool MultiSelect
        {
            get { return !(gridColumnSelect.VisibleIndex == -1); }
            set
            {
                bool multiSelect = value;

                this.gridView1.OptionsSelection.MultiSelect = multiSelect;
                this.gridView1.OptionsBehavior.Editable = multiSelect;
                gridColumnSelect.VisibleIndex = (multiSelect ? 0 : -1);
            }
        }

        public SearchCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }

        /// <summary>
        /// Detail columns are found by a Name containing "gridColumnDetail". Turning the flag on
        /// only offers them in the customization form; the user still has to show them. Turning it
        /// off hides and withdraws them. No data is reloaded here; the next LoadData chooses
        /// master-only or master-detail querying from this flag.
        /// </summary>
        public bool ShowDetailField
        {
            get { return myShowDetailField; }
            set
            {
                if (value != myShowDetailField)
                {
                    myShowDetailField = value;

                    foreach (GridColumn column in this.gridView1.Columns)
                    {
                        if (column.Name.IndexOf("gridColumnDetail") != -1)
                        {
                            if (myShowDetailField)
                            {
                                column.OptionsColumn.ShowInCustomizationForm = true;
                            }
                            else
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
        /// -1 means no ratio is known yet, and the getter then derives one from the current
        /// splitter position.
        /// </summary>
        private float mySplitRatio = -1;
        /// <summary>
        /// Splitter position as a fraction of the control's height. For example, SplitPosition 150
        /// on a height of 600 gives 0.25. The setter ignores values outside 0 to 1 and does not
        /// move the splitter when the value is unchanged.
        /// </summary>
        public float SplitRatio
        {
            get
            {
                if (mySplitRatio == -1)
                {
                    mySplitRatio = (float)splitter1.SplitPosition / (float)Height;
                }

                return mySplitRatio;
            }
            set
            {
                if (value < 0 || value > 1)
                    return;

                if (mySplitRatio != value)
                {
                    mySplitRatio = value;
                    SetSplitPosition();
                }
            }
        }

        /// <summary>
        /// Registration in myInstances lets the static update broadcasts reach this grid.
        /// SetGroupSummary builds the first group summaries from the designer's column visibility.
        /// </summary>
        public APDNGrid()
        {
            InitializeComponent();

            myInstances.Add(this);
            SetGroupSummary();
        }

        /// <summary>
        /// Runs on every layout change, including when the user shows a column from the
        /// customization form. It keeps Select first while MultiSelect is on and refreshes the
        /// group summaries. It then checks that each visible column except Select has a field in
        /// the bound table. At the first missing field it either reloads with every customizable
        /// column through FillGrid(true), or, with AutoReload off, unbinds the data, and then
        /// stops.
        /// </summary>
        private void gridView1_Layout(object sender, System.EventArgs e)
        {
            if (MultiSelect && gridColumnSelect.VisibleIndex != 0)
                gridColumnSelect.VisibleIndex = 0;

            if (this.gridControl1.DataSource != null)
            {
                SetGroupSummary();
            }

            if (this.gridControl1.DataSource == null)
                return;

            DataTable table = (DataTable)this.gridControl1.DataSource;

            foreach (GridColumn column in this.gridView1.Columns)
            {
                if (column.VisibleIndex != -1 &&
                    column.FieldName != "Select")
                {
                    bool bFound = false;

                    foreach (DataColumn dataColumn in table.Columns)
                    {
                        if (column.FieldName == dataColumn.ColumnName)
                        {
                            bFound = true;
                            break;
                        }
                    }

                    if (!bFound)
                    {
                        if (myAutoReload == false)
                        {
                            this.gridControl1.DataSource = null;
                            return;
                        }

                        // Loading all customizable columns means later column changes find their
                        // field already present and need no new query.
                        FillGrid(true);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// When more than one row is selected, for example by shift-click, each selected row gets
        /// its Select cell ticked. A single-row selection changes nothing, so a plain click does
        /// not tick a row. Rows that leave the selection keep their tick. BeginUpdate and EndUpdate
        /// batch the repaints into one.
        /// </summary>
        private void gridView1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int[] selectedRows = this.gridView1.GetSelectedRows();
            if (selectedRows == null || selectedRows.Length == 1)
                return;

            GridColumn gridColumn = gridView1.Columns["Select"];

            gridView1.BeginUpdate();

            for (int i = 0; i < selectedRows.Length; i++)
            {
                gridView1.SetRowCellValue(selectedRows[i], gridColumn, true);
            }

            gridView1.EndUpdate();
        }

        /// <summary>
        /// A row counts as overdue when Outstanding is above zero and DueDate is earlier than now;
        /// overdue rows get red text. Rows with a non-empty SourceType get the Info background.
        /// Selected rows return early and keep the selection colours. DueDate, Outstanding and
        /// SourceType come from fields that LoadData and LoadData2 always request, even when their
        /// columns are hidden.
        /// </summary>
        private void gridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (this.gridView1.IsRowSelected(e.RowHandle))
                return;

            DataRow row = this.gridView1.GetDataRow(e.RowHandle);
            if (row == null)
                return;

            DateTime dtDueDate = System.Convert.ToDateTime(row["DueDate"]);
            bool bIsOverdue = (CYDETOR.Data.Convert.ToDecimal(row["Outstanding"])
                > decimal.Zero && dtDueDate.CompareTo(DateTime.Now) < 0);  //overdue
            if (row["SourceType"].ToString().Length > 0)
            {
                e.Appearance.BackColor = System.Drawing.SystemColors.Info;

                if (bIsOverdue)
                {
                    e.Appearance.ForeColor = System.Drawing.Color.Red;
                }
            }
            else
            {
                if (bIsOverdue)
                {
                    e.Appearance.ForeColor = System.Drawing.Color.Red;
                }
            }
        }

        /// <summary>
        /// Any change in the bound DataView, such as a row added or edited by RecordUpdated,
        /// re-checks the focused document. Payments are reloaded only when the focused DocKey has
        /// changed.
        /// </summary>
        private void view_ListChanged(object sender, ListChangedEventArgs e)
        {
            gridView1_FocusedRowChanged(null, null);
        }

        /// <summary>
        /// DocKey whose payments the lower grid currently shows, or -1 for none.
        /// </summary>
        private long myLastSelectedDocKey = -1;

        private void gridControl1_DataSourceChanged(object sender, System.EventArgs e)
        {
            // The reset makes a newly bound table reload payments even when the same DocKey ends
            // up focused.
            myLastSelectedDocKey = -1;
            gridView1_FocusedRowChanged(null, null);
        }

        /// <summary>
        /// At -1 the lower grid is cleared. A load error is shown to the user. myLastSelectedDocKey
        /// is set after the try either way, so a failed load is not retried until focus moves to a
        /// different document.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            long docKey = this.SelectedDocKey;

            if (docKey == -1)
                this.gridControl2.DataSource = null;
            else if (docKey != myLastSelectedDocKey)
            {
                try
                {
                    APDNDataAccess dataAccess = APDNDataAccess.Create(myDBSetting);
                    this.gridControl2.DataSource = dataAccess.LoadPayments(docKey);
                }
                catch (Exception x)
                {
                    AppMessage.ShowErrorMessage(this.ParentForm, x.Message);
                }
            }

            myLastSelectedDocKey = docKey;
        }

        private void SetSplitPosition()
        {
            // For example, a height of 800 with a ratio of 0.25 places the splitter at 200. If no
            // ratio is stored yet, SplitRatio first derives one from the current position.
            int position = (int)(Height * SplitRatio);

            myIsResizing = true;
            this.splitter1.SplitPosition = position;
            myIsResizing = false;
        }

        /// <summary>
        /// Keeps the proportion rather than the pixel position when the control is resized.
        /// </summary>
        private void APDNGrid_Resize(object sender, System.EventArgs e)
        {
            SetSplitPosition();
        }

        /// <summary>
        /// Only a drag by the user stores a new ratio; moves made by SetSplitPosition are skipped
        /// through myIsResizing.
        /// </summary>
        private void splitter1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {
            if (myIsResizing)
                return;

            mySplitRatio = (float)splitter1.SplitPosition / (float)Height;
        }

        /// <summary>
        /// Occurs whenever there is a manually custom draw string
        /// on the grid group panel.
        /// </summary>
        [Category("User Control"),
        Description("Occurs whenever there is a manually custom draw string on the grid group panel.")]
        public event DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler DrawGroupPanelEvent;

        /// <summary>
        /// Passes the group panel draw event unchanged to any DrawGroupPanelEvent subscriber.
        /// </summary>
        private void gridView1_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            if (DrawGroupPanelEvent != null)
                DrawGroupPanelEvent(sender, e);
        }

        /// <summary>
        /// ParentForm must already be set, because its Name keys the saved layouts of both grids.
        /// User-defined fields and saved layouts are applied before the column positions are
        /// captured, so the captured positions reflect the user's layout.
        /// </summary>
        public void Init(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;

            new UDFUtil(myDBSetting).SetupGrid(gridView1, "APDN", false);

            new CustomizeGridLayout(dbSetting, this.ParentForm.Name, this.gridView1);
            new CustomizeGridLayout(dbSetting, this.ParentForm.Name, this.gridView2);

            // Positions are captured before SetModuleFeature can hide these columns, which would
            // set their index to -1.
            myCurrencyCodeVisibleIndex = this.gridColumnCurrencyCode.VisibleIndex;
            myCurrencyRateVisibleIndex = this.gridColumnCurrencyRate.VisibleIndex;
            myLocalTotalVisibleIndex = this.gridColumnLocalTotal.VisibleIndex;
            myLocalTaxVisibleIndex = this.gridColumnLocalTax.VisibleIndex;
            myLocalNetTotalVisibleIndex = this.gridColumnLocalNetTotal.VisibleIndex;
            myLocalPaymentVisibleIndex = this.gridColumnLocalPaymentAmt.VisibleIndex;
            myProjNoVisibleIndex = this.gridColumnDetailProjNo.VisibleIndex;
            myDeptNoVisibleIndex = this.gridColumnDetailDeptNo.VisibleIndex;
            myToAccountRateVisibleIndex = this.gridColumnDetailToAccountRate.VisibleIndex;

            // Field formats are registered by field name: amounts as Currency, rates as
            // CurrencyRate, DocDate and DueDate as Date, timestamps as DateTime and TaxRate as
            // Percent. InitControls then applies them across this control.
            FormControlUtil ctlUtil = new FormControlUtil(dbSetting, false);

            ctlUtil.AddField("Total2", "Currency");
            ctlUtil.AddField("Tax", "Currency");
            ctlUtil.AddField("NetTotal", "Currency");
            ctlUtil.AddField("PaymentAmt", "Currency");
            ctlUtil.AddField("Outstanding", "Currency");
            ctlUtil.AddField("LocalTotal2", "Currency");
            ctlUtil.AddField("LocalTax", "Currency");
            ctlUtil.AddField("TaxCurrencyTax", "Currency");
            ctlUtil.AddField("LocalNetTotal", "Currency");
            ctlUtil.AddField("LocalPaymentAmt", "Currency");
            ctlUtil.AddField("CurrencyRate", "CurrencyRate");
            ctlUtil.AddField("ToAccountRate", "CurrencyRate");
            ctlUtil.AddField("DocDate", "Date");
            ctlUtil.AddField("DueDate", "Date");
            ctlUtil.AddField("CreatedTimeStamp", "DateTime");
            ctlUtil.AddField("LastModified", "DateTime");
            ctlUtil.AddField("Amount", "Currency");
            ctlUtil.AddField("Tax2", "Currency");
            ctlUtil.AddField("TaxRate", "Percent");

            ctlUtil.InitControls(this);

            // Every column except Select is read-only, so even when MultiSelect makes the view
            // editable, only the tick box can change.
            foreach (GridColumn column in this.gridView1.Columns)
            {
                if (column.FieldName != "Select")
                    column.OptionsColumn.AllowEdit = false;
            }

            this.gridControl1.ForceInitialize();

            // Module features are applied once now and again on each controller notification. The
            // delegate is kept in a field so Dispose can remove the same listener instance.
            SetModuleFeature(ModuleControl.GetOrCreate(myDBSetting).ModuleController);

            myModuleDelegate = new ModuleControllerListenerDelegate(SetModuleFeature);
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

            DBRegistry registry = DBRegistry.Create(dbSetting);
            // The tax caption comes from the registry, and the local, type and rate captions are
            // built from it through the localizer.
            this.gridColumnTax.Caption = registry.GetString(new TaxTypeDisplayName());
            this.gridColumnLocalTax.Caption = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_Local, this.gridColumnTax.Caption);
            this.gridColumnDetailTaxType.Caption = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_Type, this.gridColumnTax.Caption);
            this.gridColumnDetailTaxRate.Caption = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_Rate, this.gridColumnTax.Caption);

            // Tax and LocalTax share one registry flag. When it is off, both columns are hidden
            // and withdrawn from the customization form, so LoadData never queries them.
            this.gridColumnTax.OptionsColumn.ShowInCustomizationForm = this.gridColumnLocalTax.OptionsColumn.ShowInCustomizationForm = registry.GetBoolean(new UseTaxType());
            if (!this.gridColumnTax.OptionsColumn.ShowInCustomizationForm)
                this.gridColumnTax.Visible = false;

            if (!this.gridColumnLocalTax.OptionsColumn.ShowInCustomizationForm)
                this.gridColumnLocalTax.Visible = false;

            // The detail tax columns are handled here only if ShowDetailField is already true when
            // Init runs.
            if (myShowDetailField)
            {
                this.gridColumnDetailTaxType.OptionsColumn.ShowInCustomizationForm = registry.GetBoolean(new UseTaxType());
                if (!this.gridColumnDetailTaxType.OptionsColumn.ShowInCustomizationForm)
                    this.gridColumnDetailTaxType.Visible = false;

                this.gridColumnDetailTaxRate.OptionsColumn.ShowInCustomizationForm = registry.GetBoolean(new UseTaxType());
                if (!this.gridColumnDetailTaxRate.OptionsColumn.ShowInCustomizationForm)
                    this.gridColumnDetailTaxRate.Visible = false;
            }
        }

        /// <summary>
        /// For multi-currency, project and department in turn, a disabled module stores the current
        /// column position, hides the column and withdraws it from customization. An enabled module
        /// restores the stored position. The detail columns ToAccountRate, ProjNo and DeptNo are
        /// offered for customization again only while ShowDetailField is on. Init calls this, and
        /// so does the module controller whenever it notifies listeners.
        /// </summary>
        private void SetModuleFeature(ModuleController controller)
        {
            if (!controller.MultiCurrency.Enable)
            {
                myCurrencyCodeVisibleIndex = this.gridColumnCurrencyCode.VisibleIndex;
                myCurrencyRateVisibleIndex = this.gridColumnCurrencyRate.VisibleIndex;
                myLocalTotalVisibleIndex = this.gridColumnLocalTotal.VisibleIndex;
                myLocalTaxVisibleIndex = this.gridColumnLocalTax.VisibleIndex;
                myLocalNetTotalVisibleIndex = this.gridColumnLocalNetTotal.VisibleIndex;
                myLocalPaymentVisibleIndex = this.gridColumnLocalPaymentAmt.VisibleIndex;
                myToAccountRateVisibleIndex = this.gridColumnDetailToAccountRate.VisibleIndex;

                this.gridColumnCurrencyCode.VisibleIndex = -1;
                this.gridColumnCurrencyCode.OptionsColumn.ShowInCustomizationForm = false;
                this.gridColumnCurrencyRate.VisibleIndex = -1;
                this.gridColumnCurrencyRate.OptionsColumn.ShowInCustomizationForm = false;
                this.gridColumnLocalTotal.VisibleIndex = -1;
                this.gridColumnLocalTotal.OptionsColumn.ShowInCustomizationForm = false;
                this.gridColumnLocalTax.VisibleIndex = -1;
                this.gridColumnLocalTax.OptionsColumn.ShowInCustomizationForm = false;
                this.gridColumnLocalNetTotal.VisibleIndex = -1;
                this.gridColumnLocalNetTotal.OptionsColumn.ShowInCustomizationForm = false;
                this.gridColumnLocalPaymentAmt.VisibleIndex = -1;
                this.gridColumnLocalPaymentAmt.OptionsColumn.ShowInCustomizationForm = false;
                this.gridColumnDetailToAccountRate.VisibleIndex = -1;
                this.gridColumnDetailToAccountRate.OptionsColumn.ShowInCustomizationForm = false;
            }
            else
            {
                this.gridColumnCurrencyCode.VisibleIndex = myCurrencyCodeVisibleIndex;
                this.gridColumnCurrencyRate.VisibleIndex = myCurrencyRateVisibleIndex;
                this.gridColumnLocalTotal.VisibleIndex = myLocalTotalVisibleIndex;
                this.gridColumnLocalTax.VisibleIndex = myLocalTaxVisibleIndex;
                this.gridColumnLocalNetTotal.VisibleIndex = myLocalNetTotalVisibleIndex;
                this.gridColumnLocalPaymentAmt.VisibleIndex = myLocalPaymentVisibleIndex;
                this.gridColumnDetailToAccountRate.VisibleIndex = myToAccountRateVisibleIndex;

                this.gridColumnCurrencyCode.OptionsColumn.ShowInCustomizationForm = true;
                this.gridColumnCurrencyRate.OptionsColumn.ShowInCustomizationForm = true;
                this.gridColumnLocalTotal.OptionsColumn.ShowInCustomizationForm = true;
                this.gridColumnLocalTax.OptionsColumn.ShowInCustomizationForm = true;
                this.gridColumnLocalNetTotal.OptionsColumn.ShowInCustomizationForm = true;
                this.gridColumnLocalPaymentAmt.OptionsColumn.ShowInCustomizationForm = true;
                if (myShowDetailField)
                    this.gridColumnDetailToAccountRate.OptionsColumn.ShowInCustomizationForm = true;
            }

            // Follows the same store-and-hide or restore pattern as the currency columns, for the
            // detail project column.
            if (!controller.Project.Enable)
            {
                myProjNoVisibleIndex = this.gridColumnDetailProjNo.VisibleIndex;
                this.gridColumnDetailProjNo.VisibleIndex = -1;
                this.gridColumnDetailProjNo.OptionsColumn.ShowInCustomizationForm = false;
            }
            else
            {
                this.gridColumnDetailProjNo.VisibleIndex = myProjNoVisibleIndex;
                if (myShowDetailField)
                    this.gridColumnDetailProjNo.OptionsColumn.ShowInCustomizationForm = true;
            }

            // Follows the same pattern again for the detail department column.
            if (!controller.Department.Enable)
            {
                myDeptNoVisibleIndex = this.gridColumnDetailDeptNo.VisibleIndex;
                this.gridColumnDetailDeptNo.VisibleIndex = -1;
                this.gridColumnDetailDeptNo.OptionsColumn.ShowInCustomizationForm = false;
            }
            else
            {
                this.gridColumnDetailDeptNo.VisibleIndex = myDeptNoVisibleIndex;
                if (myShowDetailField)
                    this.gridColumnDetailDeptNo.OptionsColumn.ShowInCustomizationForm = true;
            }
        }

        /// <summary>
        /// With bLoadAll true, every customizable column is queried, hidden or not; with false,
        /// only visible ones. ListChanged is attached to the DataView that the view exposes after
        /// binding. If loading throws, the error is shown and the previous DataSource stays bound.
        /// </summary>
        public void FillGrid(bool bLoadAll)
        {
            try
            {
                this.gridControl1.DataSource = LoadData(bLoadAll);
                ((DataView)this.gridView1.DataSource).ListChanged += new ListChangedEventHandler(view_ListChanged);
            }
            catch (Exception x)
            {
                AppMessage.ShowErrorMessage(this.ParentForm, x.Message);
            }
        }

        /// <summary>
        /// Builds the master-detail field list. A column is queried when it is visible, or when
        /// bLoadAll is set, and only if it is offered in the customization form, which leaves out
        /// columns hidden by module or tax settings.
        /// </summary>
        private DataTable LoadData(bool bLoadAll)
        {
            if (!myShowDetailField)
                return LoadData2(bLoadAll);

            bool bIndexDueDate = false;
            bool bIndexOutstanding = false;
            bool bDtl = false;

            ArrayList fieldList = new ArrayList();
            foreach (GridColumn column in this.GridView.Columns)
            {
                if ((column.VisibleIndex != -1 || bLoadAll) && column.OptionsColumn.ShowInCustomizationForm)
                {
                    // The query joins master alias A with detail alias B. Names that exist on both
                    // sides are qualified; the detail Description and Tax come back renamed as
                    // Description2 and Tax2.
                    if (column.FieldName == "Description")
                        fieldList.Add("A.Description");
                    else if (column.FieldName == "Description2")
                        fieldList.Add("B.Description AS Description2");
                    else if (column.FieldName == "Tax2")
                        fieldList.Add("B.Tax AS Tax2");
                    else if (column.FieldName == "YearMonth")
                        fieldList.Add("CONVERT(nvarchar(7), DocDate, 102) AS YearMonth");
                    else if (column.FieldName == "Tax")
                        fieldList.Add("A.Tax");
                    else if (column.FieldName == "LocalTax")
                        fieldList.Add("A.LocalTax");
                    else if (column.FieldName == "TaxCurrencyTax")
                        fieldList.Add("A.TaxCurrencyTax");
                    else if (!fieldList.Contains(column.FieldName))
                        fieldList.Add(column.FieldName);

                    if (column.FieldName == "DueDate")
                        bIndexDueDate = true;
                    else if (column.FieldName == "Outstanding")
                        bIndexOutstanding = true;

                    if (column.Name.IndexOf("gridColumnDetail") != -1)
                        bDtl = true;
                }
            }

            // RowCellStyle reads DueDate and Outstanding, so they are added when their columns are
            // not being queried.
            if (!bIndexDueDate)
                fieldList.Add("DueDate");
            if (!bIndexOutstanding)
                fieldList.Add("Outstanding");

            // RowCellStyle reads SourceType. DocKey, taken from the master, drives selection,
            // payment loading and record updates.
            fieldList.Add("SourceType");
            fieldList.Add("SourceKey");

            fieldList.Add("A.DocKey");
            // DtlKey is requested only when a detail column is in the field list.
            if (bDtl)
                fieldList.Add("DtlKey");

            APDNDataAccess dataAccess = APDNDataAccess.Create(myDBSetting);
            DataTable table = dataAccess.LoadAPDNMasterDetailData((string[])fieldList.ToArray(typeof(string)), "A", "B", this.Criteria);
            // The Select column is created here only in MultiSelect mode and only if the query did
            // not return one.
            if (MultiSelect)
            {
                if (table != null && table.Columns["Select"] == null)
                {
                    DataColumn autoColumn = table.Columns.Add("Select", typeof(bool));
                    // DefaultValue covers only rows added later, so the loop sets false on rows
                    // already loaded, keeping DBNull out of the bool casts.
                    autoColumn.DefaultValue = false;
                    foreach (Object row in table.Rows)
                    {
                        ((DataRow)row)[autoColumn] = false;
                    }
                }
            }

            return table;
        }

        /// <summary>
        /// Builds the master-only field list with the same column rules as LoadData. It needs no
        /// alias qualification and adds no DtlKey.
        /// </summary>
        private DataTable LoadData2(bool bLoadAll)
        {
            bool bIndexDueDate = false;
            bool bIndexOutstanding = false;

            ArrayList fieldList = new ArrayList();
            foreach (GridColumn column in this.gridView1.Columns)
            {
                if ((column.VisibleIndex != -1 || bLoadAll) && column.OptionsColumn.ShowInCustomizationForm)
                {
                    if (column.FieldName == "YearMonth")
                        fieldList.Add("CONVERT(nvarchar(7), DocDate, 102) AS YearMonth");
                    else
                    {
                        if (column.FieldName == "DueDate")
                            bIndexDueDate = true;
                        else if (column.FieldName == "Outstanding")
                            bIndexOutstanding = true;

                        if (!fieldList.Contains(column.FieldName))
                            fieldList.Add(column.FieldName);
                    }
                }
            }
            if (!bIndexDueDate)
                fieldList.Add("DueDate");
            if (!bIndexOutstanding)
                fieldList.Add("Outstanding");

            fieldList.Add("SourceType");
            fieldList.Add("SourceKey");

            fieldList.Add("DocKey");

            APDNDataAccess dataAccess = APDNDataAccess.Create(myDBSetting);

            DataTable table = dataAccess.LoadAPDNData((string[])fieldList.ToArray(typeof(string)), myCriteria);
            if (MultiSelect)
            {
                if (table != null && table.Columns["Select"] == null)
                {
                    DataColumn autoColumn = table.Columns.Add("Select", typeof(bool));
                    autoColumn.DefaultValue = false;
                    foreach (Object row in table.Rows)
                    {
                        ((DataRow)row)[autoColumn] = false;
                    }
                }
            }

            return table;
        }

        /// <summary>
        /// Merges freshly loaded rows into the bound table instead of replacing it, keeping the
        /// ticked rows. The focused row's pending edit, such as a Select box just clicked, is
        /// committed first so its tick is counted. int.MinValue is the DevExpress invalid row
        /// handle.
        /// </summary>
        public void AppendGrid()
        {
            if (this.GridView.FocusedRowHandle != System.Int32.MinValue && this.GridView.RowCount > 0 && this.GridView.GetDataRow(this.GridView.FocusedRowHandle) != null)
                this.GridView.GetDataRow(this.GridView.FocusedRowHandle).EndEdit();

            try
            {
                // Only the currently visible columns are queried here.
                DataTable table = LoadData(false);
                if (table != null)
                {
                    DataTable gridTable = (DataTable)this.gridControl1.DataSource;

                    // The table is replaced outright when there is nothing to merge into, or when
                    // the primary key column differs, as it does between master-only and
                    // master-detail loads. Both tables need a primary key for this comparison.
                    if (gridTable == null || gridTable.Rows.Count == 0 || gridTable.PrimaryKey[0].ColumnName != table.PrimaryKey[0].ColumnName)
                    {
                        this.gridControl1.DataSource = table;
                        ((DataView)this.gridView1.DataSource).ListChanged += new ListChangedEventHandler(view_ListChanged);
                    }
                    else if (table.Rows.Count > 0)
                    {
                        // Ticked keys are saved because the merge overwrites Select with the false
                        // values of the incoming rows.
                        ArrayList arl = null;
                        DataColumn gridSelectCol = gridTable.Columns["Select"];
                        if (MultiSelect)
                        {
                            arl = new ArrayList();

                            foreach (DataRow row in gridTable.Rows)
                            {
                                if ((bool)row[gridSelectCol])
                                {
                                    arl.Add(row[gridTable.PrimaryKey[0]]);
                                }
                            }
                        }

                        // The grid is unbound while its table is being merged.
                        this.gridControl1.DataSource = null;

                        // DataSet.Merge matches rows by primary key: it updates rows that match,
                        // adds new ones, and keeps rows missing from the new load.
                        DataSet set = new DataSet();
                        set.Tables.Add(gridTable);
                        set.Merge(table);

                        if (MultiSelect)
                        {
                            for (int i = 0; i < arl.Count; i++)
                            {
                                gridTable.Rows.Find(arl[i])[gridSelectCol] = true;
                            }
                        }

                        // Changes are accepted, the table leaves the temporary DataSet, and it is
                        // bound to the grid again.
                        set.AcceptChanges();
                        set.Tables.Remove(gridTable);

                        this.gridControl1.DataSource = gridTable;
                    }
                }
            }
            catch (Exception x)
            {
                AppMessage.ShowErrorMessage(this.ParentForm, x.Message);
            }
        }

        private delegate void OnRecordUpdatedDelegate(DataRow row, DataTable table, bool bAddNew, APDNGrid grid);

        /// <summary>
        /// Pushes a saved document row into every grid that has data, through a synchronous Invoke
        /// when called off the UI thread. The grid's AutoReload value is passed as bAddNew, so a
        /// grid with AutoReload off updates the rows it holds but never adds a new document.
        /// </summary>
        public static void RecordUpdated(DataRow row)
        {
            for (int i = 0; i < myInstances.Count; i++)
            {
                APDNGrid grid = (APDNGrid)myInstances[i];

                DataTable table = (DataTable)grid.GridControl.DataSource;
                if (table == null)
                    continue;

                if (grid.InvokeRequired)
                    grid.Invoke(new OnRecordUpdatedDelegate(OnRecordUpdated), new object[] { row, table, grid.AutoReload, grid });
                else
                    OnRecordUpdated(row, table, grid.AutoReload, grid);
            }
        }

        private delegate void OnRecordDeletedDelegate(long[] docKeys, DataTable table);

        /// <summary>
        /// Removes the given documents from every grid that has data, switching to the UI thread
        /// the same way as RecordUpdated.
        /// </summary>
        public static void RecordDeleted(long[] docKeys)
        {
            for (int i = 0; i < myInstances.Count; i++)
            {
                APDNGrid grid = (APDNGrid)myInstances[i];

                DataTable table = (DataTable)grid.GridControl.DataSource;
                if (table == null)
                    continue;

                if (grid.InvokeRequired)
                    grid.Invoke(new OnRecordDeletedDelegate(OnRecordDeleted), new object[] { docKeys, table });
                else
                    OnRecordDeleted(docKeys, table);
            }
        }

        /// <summary>
        /// Collects the rows for the document. When the primary key is not DocKey, as in detail
        /// mode where one document fills several rows, every row is scanned; otherwise Find uses
        /// the key. Values are copied only for columns present in both tables, and other cells keep
        /// their values.
        /// </summary>
        private static void OnRecordUpdated(DataRow row, DataTable table, bool bAddNew, APDNGrid grid)
        {
            ArrayList arl = new ArrayList();

            if (table.PrimaryKey[0].ColumnName != "DocKey")
            {
                DataColumn col = table.Columns["DocKey"];
                long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                foreach (DataRow r in table.Rows)
                {
                    if (CYDETOR.Data.Convert.ToInt64(r[col]) == docKey)
                        arl.Add(r);
                }
            }
            else
            {
                DataRow r = table.Rows.Find(row["DocKey"]);
                if (r != null)
                    arl.Add(r);
            }

            if (arl.Count == 0)
            {
                // With no matching row and bAddNew false, the update is dropped.
                if (!bAddNew)
                    return;

                DataRow r = table.NewRow();
                r.BeginEdit();
                for (int i = 0; i < table.Columns.Count; i++)
                {
                    if (row.Table.Columns.Contains(table.Columns[i].ColumnName))
                        r[table.Columns[i].ColumnName] = row[table.Columns[i].ColumnName];
                    if (table.Columns[i].ColumnName == "YearMonth")
                    {
                        // YearMonth is computed in the query and may arrive read-only, so the flag
                        // is cleared before the value is rebuilt from DocDate in the same
                        // "yyyy.MM" form the query produces.
                        table.Columns["YearMonth"].ReadOnly = false;
                        r["YearMonth"] = ((DateTime)row["DocDate"]).ToString("yyyy.MM");
                    }
                }
                r.EndEdit();

                table.Rows.Add(r);
                // The row's position in table.Rows is a data-source index, and GetRowHandle turns
                // it into the view's handle under the current sort so the new row can be focused.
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
                // Each matching row is overwritten, and focus ends on the last one updated.
                for (int i = 0; i < arl.Count; i++)
                {
                    DataRow r = (DataRow)arl[i];
                    r.BeginEdit();
                    for (int j = 0; j < table.Columns.Count; j++)
                    {
                        if (row.Table.Columns.Contains(table.Columns[j].ColumnName))
                            r[table.Columns[j].ColumnName] = row[table.Columns[j].ColumnName];
                        if (table.Columns[j].ColumnName == "YearMonth")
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

            // Accepting changes leaves the table with no pending edits, so these updates are not
            // marked as modified.
            table.AcceptChanges();
        }

        /// <summary>
        /// In detail mode, every row is scanned for each key. Rows already marked Deleted are
        /// skipped, because reading a deleted row's values throws. With DocKey as the primary key,
        /// Find locates the row. AcceptChanges then removes the deleted rows from the table.
        /// </summary>
        private static void OnRecordDeleted(long[] docKeys, DataTable table)
        {
            if (table.PrimaryKey[0].ColumnName != "DocKey")
            {
                DataColumn col = table.Columns["DocKey"];

                for (int i = 0; i < docKeys.Length; i++)
                {
                    foreach (DataRow row in table.Rows)
                    {
                        if (row.RowState != DataRowState.Deleted && CYDETOR.Data.Convert.ToInt64(row[col]) == docKeys[i])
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

        /// <summary>
        /// Opens the source document of the double-clicked payment row. The document type is read
        /// from the first column and the key from the sixth, both by position in the table
        /// LoadPayments returns. The direct cast needs that value to be a boxed long.
        /// </summary>
        private void gridView2_DoubleClick(object sender, System.EventArgs e)
        {
            if (this.gridView2.RowCount == 0)
                return;

            DataRow row = this.gridView2.GetDataRow(this.gridView2.FocusedRowHandle);
            if (row == null)
                return;

            string docType = row[0].ToString();
            long docKey = (long)row[5];

            DocumentDispatcher.Open(myDBSetting, docType, docKey);
        }

        /// <summary>
        /// Signature of the summary set built last, used to skip rebuilding it when nothing has
        /// changed.
        /// </summary>
        private string myGroupSummaryId = "";

        /// <summary>
        /// The signature lists which total columns are visible. For example, with NetTotal and
        /// Outstanding visible and LocalNetTotal hidden it reads "DocNoNetTotalOutstanding".
        /// Summaries are rebuilt only when the signature changes, since gridView1_Layout calls this
        /// on every layout event. A document count on DocKey is always included.
        /// </summary>
        private void SetGroupSummary()
        {
            StringBuilder sb = new StringBuilder(40);
            sb.Append("DocNo");
            if (gridColumnNetTotal.Visible)
                sb.Append("NetTotal");
            if (gridColumnLocalNetTotal.Visible)
                sb.Append("LocalNetTotal");
            if (gridColumnOutstanding.Visible)
                sb.Append("Outstanding");

            string id = sb.ToString();
            if (id != myGroupSummaryId)
            {
                myGroupSummaryId = id;

                this.gridView1.GroupSummary.Clear();
                this.gridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "DocKey", null, "Count = {0}"));
                if (gridColumnNetTotal.Visible)
                    this.gridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NetTotal", null, "Net Total = {0}"));
                if (gridColumnLocalNetTotal.Visible)
                    this.gridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "LocalNetTotal", null, "Local Net Total = {0}"));
                if (gridColumnOutstanding.Visible)
                    this.gridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Outstanding", null, "Outstanding = {0}"));
            }
        }

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Leaving myInstances stops the update broadcasts from reaching this disposed
                // control, and the module listener added in Init is removed.
                myInstances.Remove(this);

                if (myModuleDelegate != null)
                    ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: panel2 holds the document grid above the splitter, and panel1 holds a
        /// caption label and the payment grid below it. The Cancelled and IsJournal cells show
        /// check boxes that map "T" and "F". Documents are sorted by DocDate in descending order by
        /// default.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(APDNGrid));
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemBoolean = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCreditTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCreditor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDNNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDNType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDueDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnIsJournal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnJournalType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnLocalNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnLocalPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnLocalTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnLocalTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnOutstanding = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnRef = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnYearMonth = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnSupplierDNNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnSelect = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnDetailAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDetailDebitAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDetailDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDetailDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDetailTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDetailProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDetailTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDetailTaxRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDetailToAccountRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnRefNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDetailTaxPermitNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnTaxDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.gridControl2 = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnAmount2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDescription2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel2 = new System.Windows.Forms.Panel();
            this.gridColumnDocDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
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
            this.gridColumnAgent,
            this.gridColumnCancelled,
            this.gridColumnCompanyName,
            this.gridColumnCreditTerm,
            this.gridColumnCreatedTimeStamp,
            this.gridColumnCreatedUserID,
            this.gridColumnCreditor,
            this.gridColumnCurrencyCode,
            this.gridColumnCurrencyRate,
            this.gridColumnDate,
            this.gridColumnDescription,
            this.gridColumnDNNo,
            this.gridColumnDNType,
            this.gridColumnDueDate,
            this.gridColumnIsJournal,
            this.gridColumnJournalType,
            this.gridColumnLastModified,
            this.gridColumnLastModifiedUserID,
            this.gridColumnLocalNetTotal,
            this.gridColumnLocalPaymentAmt,
            this.gridColumnLocalTax,
            this.gridColumnLocalTotal,
            this.gridColumnNetTotal,
            this.gridColumnOutstanding,
            this.gridColumnPaymentAmt,
            this.gridColumnRef,
            this.gridColumnTax,
            this.gridColumnTotal,
            this.gridColumnYearMonth,
            this.gridColumnSupplierDNNo,
            this.gridColumnSelect,
            this.gridColumnDetailAmount,
            this.gridColumnDetailDebitAccNo,
            this.gridColumnDetailDeptNo,
            this.gridColumnDetailDescription,
            this.gridColumnDetailTax,
            this.gridColumnDetailProjNo,
            this.gridColumnDetailTaxType,
            this.gridColumnDetailTaxRate,
            this.gridColumnDetailToAccountRate,
            this.gridColumnRefNo2,
            this.gridColumnDetailTaxPermitNo,
            this.gridColumnTaxDate,
            this.gridColumnDocDate2});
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
            // gridColumnAgent
            // 
            resources.ApplyResources(this.gridColumnAgent, "gridColumnAgent");
            this.gridColumnAgent.FieldName = "PurchaseAgent";
            this.gridColumnAgent.Name = "gridColumnAgent";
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
            // gridColumnCreditTerm
            // 
            resources.ApplyResources(this.gridColumnCreditTerm, "gridColumnCreditTerm");
            this.gridColumnCreditTerm.FieldName = "DisplayTerm";
            this.gridColumnCreditTerm.Name = "gridColumnCreditTerm";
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
            // gridColumnCreditor
            // 
            resources.ApplyResources(this.gridColumnCreditor, "gridColumnCreditor");
            this.gridColumnCreditor.FieldName = "CreditorCode";
            this.gridColumnCreditor.Name = "gridColumnCreditor";
            // 
            // gridColumnCurrencyCode
            // 
            resources.ApplyResources(this.gridColumnCurrencyCode, "gridColumnCurrencyCode");
            this.gridColumnCurrencyCode.FieldName = "CurrencyCode";
            this.gridColumnCurrencyCode.Name = "gridColumnCurrencyCode";
            // 
            // gridColumnCurrencyRate
            // 
            resources.ApplyResources(this.gridColumnCurrencyRate, "gridColumnCurrencyRate");
            this.gridColumnCurrencyRate.FieldName = "CurrencyRate";
            this.gridColumnCurrencyRate.Name = "gridColumnCurrencyRate";
            // 
            // gridColumnDate
            // 
            resources.ApplyResources(this.gridColumnDate, "gridColumnDate");
            this.gridColumnDate.FieldName = "DocDate";
            this.gridColumnDate.Name = "gridColumnDate";
            // 
            // gridColumnDescription
            // 
            resources.ApplyResources(this.gridColumnDescription, "gridColumnDescription");
            this.gridColumnDescription.FieldName = "Description";
            this.gridColumnDescription.Name = "gridColumnDescription";
            // 
            // gridColumnDNNo
            // 
            resources.ApplyResources(this.gridColumnDNNo, "gridColumnDNNo");
            this.gridColumnDNNo.FieldName = "DocNo";
            this.gridColumnDNNo.Name = "gridColumnDNNo";
            // 
            // gridColumnDNType
            // 
            resources.ApplyResources(this.gridColumnDNType, "gridColumnDNType");
            this.gridColumnDNType.FieldName = "DNType";
            this.gridColumnDNType.Name = "gridColumnDNType";
            // 
            // gridColumnDueDate
            // 
            resources.ApplyResources(this.gridColumnDueDate, "gridColumnDueDate");
            this.gridColumnDueDate.FieldName = "DueDate";
            this.gridColumnDueDate.Name = "gridColumnDueDate";
            // 
            // gridColumnIsJournal
            // 
            resources.ApplyResources(this.gridColumnIsJournal, "gridColumnIsJournal");
            this.gridColumnIsJournal.ColumnEdit = this.repositoryItemBoolean;
            this.gridColumnIsJournal.FieldName = "IsJournal";
            this.gridColumnIsJournal.Name = "gridColumnIsJournal";
            // 
            // gridColumnJournalType
            // 
            resources.ApplyResources(this.gridColumnJournalType, "gridColumnJournalType");
            this.gridColumnJournalType.FieldName = "JournalType";
            this.gridColumnJournalType.Name = "gridColumnJournalType";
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
            // gridColumnLocalNetTotal
            // 
            resources.ApplyResources(this.gridColumnLocalNetTotal, "gridColumnLocalNetTotal");
            this.gridColumnLocalNetTotal.FieldName = "LocalNetTotal";
            this.gridColumnLocalNetTotal.Name = "gridColumnLocalNetTotal";
            this.gridColumnLocalNetTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnLocalNetTotal.Summary"))))});
            // 
            // gridColumnLocalPaymentAmt
            // 
            resources.ApplyResources(this.gridColumnLocalPaymentAmt, "gridColumnLocalPaymentAmt");
            this.gridColumnLocalPaymentAmt.FieldName = "LocalPaymentAmt";
            this.gridColumnLocalPaymentAmt.Name = "gridColumnLocalPaymentAmt";
            this.gridColumnLocalPaymentAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnLocalPaymentAmt.Summary"))))});
            // 
            // gridColumnLocalTax
            // 
            resources.ApplyResources(this.gridColumnLocalTax, "gridColumnLocalTax");
            this.gridColumnLocalTax.FieldName = "LocalTax";
            this.gridColumnLocalTax.Name = "gridColumnLocalTax";
            this.gridColumnLocalTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnLocalTax.Summary"))))});
            // 
            // gridColumnLocalTotal
            // 
            resources.ApplyResources(this.gridColumnLocalTotal, "gridColumnLocalTotal");
            this.gridColumnLocalTotal.FieldName = "LocalTotal2";
            this.gridColumnLocalTotal.Name = "gridColumnLocalTotal";
            this.gridColumnLocalTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnLocalTotal.Summary"))))});
            // 
            // gridColumnNetTotal
            // 
            resources.ApplyResources(this.gridColumnNetTotal, "gridColumnNetTotal");
            this.gridColumnNetTotal.FieldName = "NetTotal";
            this.gridColumnNetTotal.Name = "gridColumnNetTotal";
            this.gridColumnNetTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnNetTotal.Summary"))))});
            // 
            // gridColumnOutstanding
            // 
            resources.ApplyResources(this.gridColumnOutstanding, "gridColumnOutstanding");
            this.gridColumnOutstanding.FieldName = "Outstanding";
            this.gridColumnOutstanding.Name = "gridColumnOutstanding";
            this.gridColumnOutstanding.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnOutstanding.Summary"))))});
            // 
            // gridColumnPaymentAmt
            // 
            resources.ApplyResources(this.gridColumnPaymentAmt, "gridColumnPaymentAmt");
            this.gridColumnPaymentAmt.FieldName = "PaymentAmt";
            this.gridColumnPaymentAmt.Name = "gridColumnPaymentAmt";
            this.gridColumnPaymentAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnPaymentAmt.Summary"))))});
            // 
            // gridColumnRef
            // 
            resources.ApplyResources(this.gridColumnRef, "gridColumnRef");
            this.gridColumnRef.FieldName = "Ref";
            this.gridColumnRef.Name = "gridColumnRef";
            // 
            // gridColumnTax
            // 
            resources.ApplyResources(this.gridColumnTax, "gridColumnTax");
            this.gridColumnTax.FieldName = "Tax";
            this.gridColumnTax.Name = "gridColumnTax";
            this.gridColumnTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnTax.Summary"))))});
            // 
            // gridColumnTotal
            // 
            resources.ApplyResources(this.gridColumnTotal, "gridColumnTotal");
            this.gridColumnTotal.FieldName = "Total2";
            this.gridColumnTotal.Name = "gridColumnTotal";
            this.gridColumnTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnTotal.Summary"))))});
            // 
            // gridColumnYearMonth
            // 
            resources.ApplyResources(this.gridColumnYearMonth, "gridColumnYearMonth");
            this.gridColumnYearMonth.FieldName = "YearMonth";
            this.gridColumnYearMonth.Name = "gridColumnYearMonth";
            // 
            // gridColumnSupplierDNNo
            // 
            resources.ApplyResources(this.gridColumnSupplierDNNo, "gridColumnSupplierDNNo");
            this.gridColumnSupplierDNNo.FieldName = "SupplierDNNo";
            this.gridColumnSupplierDNNo.Name = "gridColumnSupplierDNNo";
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
            // gridColumnDetailAmount
            // 
            resources.ApplyResources(this.gridColumnDetailAmount, "gridColumnDetailAmount");
            this.gridColumnDetailAmount.FieldName = "Amount";
            this.gridColumnDetailAmount.Name = "gridColumnDetailAmount";
            this.gridColumnDetailAmount.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumnDetailAmount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnDetailAmount.Summary"))))});
            // 
            // gridColumnDetailDebitAccNo
            // 
            resources.ApplyResources(this.gridColumnDetailDebitAccNo, "gridColumnDetailDebitAccNo");
            this.gridColumnDetailDebitAccNo.FieldName = "AccNo";
            this.gridColumnDetailDebitAccNo.Name = "gridColumnDetailDebitAccNo";
            this.gridColumnDetailDebitAccNo.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumnDetailDeptNo
            // 
            resources.ApplyResources(this.gridColumnDetailDeptNo, "gridColumnDetailDeptNo");
            this.gridColumnDetailDeptNo.FieldName = "DeptNo";
            this.gridColumnDetailDeptNo.Name = "gridColumnDetailDeptNo";
            this.gridColumnDetailDeptNo.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumnDetailDescription
            // 
            resources.ApplyResources(this.gridColumnDetailDescription, "gridColumnDetailDescription");
            this.gridColumnDetailDescription.FieldName = "Description2";
            this.gridColumnDetailDescription.Name = "gridColumnDetailDescription";
            this.gridColumnDetailDescription.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumnDetailTax
            // 
            resources.ApplyResources(this.gridColumnDetailTax, "gridColumnDetailTax");
            this.gridColumnDetailTax.FieldName = "Tax2";
            this.gridColumnDetailTax.Name = "gridColumnDetailTax";
            this.gridColumnDetailTax.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumnDetailTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnDetailTax.Summary"))))});
            // 
            // gridColumnDetailProjNo
            // 
            resources.ApplyResources(this.gridColumnDetailProjNo, "gridColumnDetailProjNo");
            this.gridColumnDetailProjNo.FieldName = "ProjNo";
            this.gridColumnDetailProjNo.Name = "gridColumnDetailProjNo";
            this.gridColumnDetailProjNo.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumnDetailTaxType
            // 
            resources.ApplyResources(this.gridColumnDetailTaxType, "gridColumnDetailTaxType");
            this.gridColumnDetailTaxType.FieldName = "TaxType";
            this.gridColumnDetailTaxType.Name = "gridColumnDetailTaxType";
            this.gridColumnDetailTaxType.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumnDetailTaxRate
            // 
            resources.ApplyResources(this.gridColumnDetailTaxRate, "gridColumnDetailTaxRate");
            this.gridColumnDetailTaxRate.FieldName = "TaxRate";
            this.gridColumnDetailTaxRate.Name = "gridColumnDetailTaxRate";
            this.gridColumnDetailTaxRate.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumnDetailToAccountRate
            // 
            resources.ApplyResources(this.gridColumnDetailToAccountRate, "gridColumnDetailToAccountRate");
            this.gridColumnDetailToAccountRate.FieldName = "ToAccountRate";
            this.gridColumnDetailToAccountRate.Name = "gridColumnDetailToAccountRate";
            this.gridColumnDetailToAccountRate.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumnRefNo2
            // 
            resources.ApplyResources(this.gridColumnRefNo2, "gridColumnRefNo2");
            this.gridColumnRefNo2.FieldName = "RefNo2";
            this.gridColumnRefNo2.Name = "gridColumnRefNo2";
            // 
            // gridColumnDetailTaxPermitNo
            // 
            resources.ApplyResources(this.gridColumnDetailTaxPermitNo, "gridColumnDetailTaxPermitNo");
            this.gridColumnDetailTaxPermitNo.FieldName = "TaxPermitNo";
            this.gridColumnDetailTaxPermitNo.Name = "gridColumnDetailTaxPermitNo";
            this.gridColumnDetailTaxPermitNo.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumnTaxDate
            // 
            resources.ApplyResources(this.gridColumnTaxDate, "gridColumnTaxDate");
            this.gridColumnTaxDate.FieldName = "TaxDate";
            this.gridColumnTaxDate.Name = "gridColumnTaxDate";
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
            this.gridColumnAmount2,
            this.gridColumnDate2,
            this.gridColumnDescription2,
            this.gridColumnNo,
            this.gridColumnType});
            this.gridView2.GridControl = this.gridControl2;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.Editable = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.DoubleClick += new System.EventHandler(this.gridView2_DoubleClick);
            // 
            // gridColumnAmount2
            // 
            resources.ApplyResources(this.gridColumnAmount2, "gridColumnAmount2");
            this.gridColumnAmount2.FieldName = "Amount";
            this.gridColumnAmount2.Name = "gridColumnAmount2";
            // 
            // gridColumnDate2
            // 
            resources.ApplyResources(this.gridColumnDate2, "gridColumnDate2");
            this.gridColumnDate2.FieldName = "DocDate";
            this.gridColumnDate2.Name = "gridColumnDate2";
            // 
            // gridColumnDescription2
            // 
            resources.ApplyResources(this.gridColumnDescription2, "gridColumnDescription2");
            this.gridColumnDescription2.FieldName = "Description";
            this.gridColumnDescription2.Name = "gridColumnDescription2";
            // 
            // gridColumnNo
            // 
            resources.ApplyResources(this.gridColumnNo, "gridColumnNo");
            this.gridColumnNo.FieldName = "DocNo";
            this.gridColumnNo.Name = "gridColumnNo";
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
            // gridColumnDocDate2
            // 
            resources.ApplyResources(this.gridColumnDocDate2, "gridColumnDocDate2");
            this.gridColumnDocDate2.FieldName = "DocDate2";
            this.gridColumnDocDate2.Name = "gridColumnDocDate2";
            // 
            // APDNGrid
            // 
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Name = "APDNGrid";
            resources.ApplyResources(this, "$this");
            this.Resize += new System.EventHandler(this.APDNGrid_Resize);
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
        #endregion
    }
}
