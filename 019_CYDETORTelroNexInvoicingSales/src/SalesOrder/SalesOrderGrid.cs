/*
 * Shows sales order records in a read-only DevExpress grid, with an optional tick column for
 * marking rows. Initialize(dbSetting) must run after construction. It loads settings and formats,
 * shows or hides the tax, currency and rounding columns, and registers listeners so module and
 * access-right changes are reapplied later. Those listener callbacks are queued onto the control's
 * UI thread with BeginInvoke. The grid's Layout event rebuilds the group summary rows whenever the
 * set of visible total columns changes. SetModuleFeature restores the currency columns to the
 * positions saved in Initialize.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using DevExpress.XtraEditors.Controls;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.UDF;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesOrder
{
    /// <summary>
    /// Represent a UserControl on which to show Sales Order record.
    /// </summary>
    public class SalesOrderGrid : UserControl
    {
        /// <summary>
        /// These four fields hold visible positions captured in Initialize before SetModuleFeature
        /// can hide the columns. They are restored when multi-currency is turned back on. A column
        /// already hidden at capture time is saved as -1 and stays hidden when restored.
        /// </summary>
        int myColLocalNetTotalVisibleIndex;
        int myColCurrencyCodeVisibleIndex;
        int myColCurrencyRateVisibleIndex;
        int myColLocalTaxVisibleIndex;
        /// <summary>
        /// Stays null when Initialize runs while the control has no parent form; callers of
        /// GridLayout must allow for that.
        /// </summary>
        CustomizeGridLayout myGridLayout;
        /// <summary>
        /// Null until Initialize runs; the group panel drawing handler checks for that.
        /// </summary>
        FilterByAgentHelper myFilterByAgentHelper;
        protected DecimalSetting myDecimalSetting;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        protected CYDETOR.TelroNex.LicenseControl.ModuleControl myModuleControl;
        private System.ComponentModel.IContainer components = null;
        private RepositoryItemCheckEdit repositoryItemCheckEdit_CalcDiscountOnUnitPrice;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private RepositoryItemTextEdit repositoryItemTextEdit_Cancelled;
        private RepositoryItemTextEdit repositoryItemTextEdit_YesNo;
        private GridColumn colAgent;
        private GridColumn colAreaCode;
        private GridColumn colAttention;
        private GridColumn colBranchCode;
        private GridColumn colCalcDiscountOnUnitPrice;
        private GridColumn colCancelled;
        private GridColumn colCheck;
        private GridColumn colCreatedTimeStamp;
        private GridColumn colCreatedUserID;
        private GridColumn colCurrencyCode;
        private GridColumn colCurrencyRate;
        private GridColumn colDebtorCode;
        private GridColumn colDebtorName;
        private GridColumn colDebtorType;
        private GridColumn colDeliverAddr1;
        private GridColumn colDeliverAddr2;
        private GridColumn colDeliverAddr3;
        private GridColumn colDeliverAddr4;
        private GridColumn colDeliverContact;
        private GridColumn colDeliverFax1;
        private GridColumn colDeliverPhone1;
        private GridColumn colDescription;
        private GridColumn colDisplayTerm;
        private GridColumn colDocDate;
        private GridColumn colDocNo;
        private GridColumn colExTax;
        private GridColumn colFax1;
        private GridColumn colFooter1Amt;
        private GridColumn colFooter2Amt;
        private GridColumn colFooter3Amt;
        private GridColumn colInvAddr1;
        private GridColumn colInvAddr2;
        private GridColumn colInvAddr3;
        private GridColumn colInvAddr4;
        private GridColumn colLastModified;
        private GridColumn colLastModifiedUserID;
        private GridColumn colLocalExTax;
        private GridColumn colLocalNetTotal;
        private GridColumn colLocalTax;
        private GridColumn colMonth;
        private GridColumn colNetTotal;
        private GridColumn colParentAccNo;
        private GridColumn colPhone1;
        private GridColumn colPrintCount;
        private GridColumn colRef;
        private GridColumn colRefDocNo;
        private GridColumn colRemark1;
        private GridColumn colRemark2;
        private GridColumn colRemark3;
        private GridColumn colRemark4;
        private GridColumn colSalesExemptionExpiryDate;
        private GridColumn colSalesExemptionNo;
        private GridColumn colSalesLocation;
        private GridColumn colShipInfo;
        private GridColumn colShipVia;
        private GridColumn colTax;
        private GridColumn colTotalExTax;
        private GridColumn colTransferable;
        private GridColumn colTransferFrom;
        private GridColumn colTransferTo;
        private GridColumn colYear;
        private GridControl myGridControl;
        private GridView myGridView;
        private GridColumn gridColumn1;
        private GridColumn colInclusive;
        private GridColumn colIsRoundAdj;
        private GridColumn colRoundAdj;
        private GridColumn colFinalTotal;
        /// <summary>
        /// Key of the group summary set last built by InitGroupSummary. It starts empty, and every
        /// key begins with "DocNo", so the first call always builds the summaries.
        /// </summary>
        private string myGroupSummaryId = "";

        /// <summary>
        /// Only builds the designer controls; Initialize(dbSetting) must be called afterwards,
        /// preferably once the control sits on a form.
        /// </summary>
        public SalesOrderGrid()
        {
            InitializeComponent();
        }

        #region Private Method

        /// <summary>
        /// Private void InvokeAccessRightChanged(DBSetting dbSetting)
        /// </summary>
        private void InvokeAccessRightChanged(DBSetting dbSetting)
        {
            // The call is queued with BeginInvoke, so the footer is changed on the control's UI
            // thread after the listener returns, not inside it.
            this.BeginInvoke((System.Windows.Forms.MethodInvoker)delegate()
            {
                ControlSummaryFooter(dbSetting);
            });
        }

        private void ControlSummaryFooter(DBSetting dbSetting)
        {
            // Replaces the ShowFooter = true set by the designer with the sales order system
            // option; it runs at the end of Initialize and again after each access-right change.
            this.GridView.OptionsView.ShowFooter = SystemOptionPolicy.GetOrCreate(dbSetting).SalesOrderSystemOptionPolicy.ShowSummaryFooter;
        }

        /// <summary>
        /// Private void InvokeSetModuleFeature(ModuleController controller)
        /// </summary>
        private void InvokeSetModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            // Queued with BeginInvoke like InvokeAccessRightChanged, so column changes happen on
            // the UI thread.
            this.BeginInvoke((System.Windows.Forms.MethodInvoker)delegate()
            {
                this.SetModuleFeatureAndSaveGridLayout(controller);
            });
        }
        private void SetModuleFeatureAndSaveGridLayout(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            // The column changes are applied first so that the default layout saved next already
            // includes them; without a grid layout nothing is saved.
            this.SetModuleFeature(controller);
            if (this.myGridLayout != null)
                this.myGridLayout.SaveDefaultLayout();
        }

        /// <summary>
        /// Private void SetModuleFeature()
        /// </summary>
        private void SetModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            // With multi-currency off, the four currency columns are hidden and removed from the
            // customization form, and NetTotal, TotalExTax and Tax get footer sums. With it on,
            // the saved positions come back and those three footer sums are turned off.
            if (!controller.MultiCurrency.Enable)
            {
                this.colLocalNetTotal.VisibleIndex = -1;
                this.colLocalNetTotal.OptionsColumn.ShowInCustomizationForm = false;
                this.colCurrencyCode.VisibleIndex = -1;
                this.colCurrencyCode.OptionsColumn.ShowInCustomizationForm = false;
                this.colCurrencyRate.VisibleIndex = -1;
                this.colCurrencyRate.OptionsColumn.ShowInCustomizationForm = false;
                this.colLocalTax.VisibleIndex = -1;
                this.colLocalTax.OptionsColumn.ShowInCustomizationForm = false;
                this.colNetTotal.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                this.colTotalExTax.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                this.colTax.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            }
            else
            {
                // These saved positions are valid only after Initialize has captured them; before
                // that they are all 0.
                this.colCurrencyCode.VisibleIndex = myColCurrencyCodeVisibleIndex;
                this.colCurrencyCode.OptionsColumn.ShowInCustomizationForm = true;
                this.colCurrencyRate.VisibleIndex = myColCurrencyRateVisibleIndex;
                this.colCurrencyRate.OptionsColumn.ShowInCustomizationForm = true;
                this.colLocalTax.VisibleIndex = myColLocalTaxVisibleIndex;
                this.colLocalTax.OptionsColumn.ShowInCustomizationForm = true;
                this.colLocalNetTotal.VisibleIndex = myColLocalNetTotalVisibleIndex;
                this.colLocalNetTotal.OptionsColumn.ShowInCustomizationForm = true;
                this.colNetTotal.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                this.colTotalExTax.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                this.colTax.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
            }
        }

        #endregion

        #region Public Property

        /// <summary>
        /// The DataSource of the GridControl  
        /// </summary>
        [Description("The DataSource of the GridControl")]
        [Category("User Control")]
        [DefaultValue(null)]
        public object DataSource
        {
            // Once a non-null source is set, the next Layout event lets InitGroupSummary build the
            // group summaries.
            get { return this.myGridControl.DataSource; }
            set { this.myGridControl.DataSource = value; }
        }

        /// <summary>
        /// The Main GridControl
        /// </summary>
        [Description("The Main GridControl")]
        [Category("User Control")]
        public GridControl GridControl
        {
            get { return this.myGridControl; }
        }

        /// <summary>
        /// The Main GridView
        /// </summary>
        [Description("The Main GridView")]
        [Category("User Control")]
        public GridView GridView
        {
            get { return this.myGridView; }
        }

        /// <summary>
        /// Specify the FieldName of the Tick Column, this property will be used if the ShowTickColumn is True.
        /// </summary>
        [Description("Specify the FieldName of the Tick Column, this property will be used if the ShowTickColumn is True.")]
        [Category("User Control")]
        [DefaultValue("Tick")]
        public string TickColumnFieldName
        {
            get { return this.colCheck.FieldName; }
            set
            {
                // The caption is set to a single space so the tick column header shows no text.
                this.colCheck.FieldName = value;
                this.colCheck.Caption = " ";
            }
        }

        /// <summary>
        /// Specify whether the Tick Column will be show or hide, default is hide.
        /// </summary>
        [Description("Specify whether the Tick Column will be show or hide, default is hide.")]
        [Category("User Control")]
        [DefaultValue(false)]
        public bool ShowTickColumn
        {
            get { return this.colCheck.Visible; }
            set
            {
                // Multi-row selection is switched on only together with the tick column;
                // myGridView_SelectionChanged relies on that to tick several rows at once.
                this.colCheck.Visible = value;
                this.myGridView.OptionsSelection.MultiSelect = value;
                // Showing the column moves it to the far left; hiding it leaves its index to the
                // grid.
                if (value == true)
                    this.colCheck.VisibleIndex = 0;
            }
        }

        /// <summary>
        /// Specify whether the Transfer From and Transfer To Column will be show in the Customization Form, default is true.
        /// </summary>
        [Description("Specify whether the Transfer From and Transfer To Column will be show in the Customization Form, default is true.")]
        [Category("User Control")]
        [DefaultValue(true)]
        public bool ShowTransferColumnsInCustomizationForm
        {
            // The getter reads only the TransferFrom column; the setter keeps TransferFrom and
            // TransferTo in step.
            get { return this.colTransferFrom.OptionsColumn.ShowInCustomizationForm; }
            set
            {
                this.colTransferFrom.OptionsColumn.ShowInCustomizationForm = value;
                this.colTransferTo.OptionsColumn.ShowInCustomizationForm = value;
            }
        }

        /// <summary>
        /// The CustomizeGridLayout object of the main GridView.
        /// </summary>
        [Description("The CustomizeGridLayout object of the main GridView.")]
        [Category("User Control")]
        [DefaultValue(null)]
        [Browsable(false)]
        public CustomizeGridLayout GridLayout
        {
            get { return this.myGridLayout; }
        }

        #endregion

        #region Public Event

        /// <summary>
        /// Occurs whenever there is a new column appears on the grid.
        /// </summary>
        [Description("Occurs whenever there is a new column appears on the grid.")]
        [Category("User Control")]
        public event EventHandler ReloadAllColumnsEvent;

        /// <summary>
        /// Occurs whenever there is a manually custom draw string on the grid group panel.
        /// </summary>
        [Description("Occurs whenever there is a manually custom draw string on the grid group panel.")]
        [Category("User Control")]
        public event CustomDrawEventHandler DrawGroupPanelEvent;

        #endregion

        #region Event Handle

        /// <summary>
        /// void repositoryItemTextEdit_Transferable_FormatEditValue(object sender, ConvertEditValueEventArgs e)
        /// </summary>
        private void repositoryItemTextEdit_Transferable_FormatEditValue(object sender, ConvertEditValueEventArgs e)
        {
            // A null value is left unchanged, so the editor's own null display applies.
            if (e.Value == null)
                return;

            // Any value other than "T", including "F" or an empty string, is shown as No. This
            // handler serves both Transferable and InclusiveTax, which share
            // repositoryItemTextEdit_YesNo.
            if (e.Value.ToString() == "T")
                e.Value = Localizer.GetString(CYDETORStringId.Yes);
            else
                e.Value = Localizer.GetString(CYDETORStringId.No);
        }

        #endregion

        #region Public Method 

        /// <summary>
        /// Initialize of the SalesOrderGrid
        /// </summary>
        public void Initialize(DBSetting dbSetting)
        {
           // The agent filter helper is created first, so group panel drawing can use it from here
           // on.
           myFilterByAgentHelper = new FilterByAgentHelper(dbSetting);
            // Makes the grid finish its initialization now, before the columns are read and
            // changed below.
            this.myGridControl.ForceInitialize();

            // Tax columns are settled before the saved positions are captured, so a tax column
            // hidden here is saved as -1.
            this.InitTaxType(dbSetting);

            // The decimal, authentication and module objects are kept in fields because
            // InitGroupSummary and the listeners use them after Initialize returns.
            this.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            this.myUserAuthentication = Authentication.UserAuthentication.GetOrCreate(dbSetting);
            this.myModuleControl = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(dbSetting);

            // Pairs each field name with a format kind, then InitControls applies these to this
            // control's columns.
            FormControlUtil formControlUtil = new FormControlUtil(dbSetting);
            formControlUtil.AddField("Tax", "Currency");
            formControlUtil.AddField("LocalTax", "Currency");
            formControlUtil.AddField("ExTax", "Currency");
            formControlUtil.AddField("LocalExTax", "Currency");
            formControlUtil.AddField("LocalNetTotal", "Currency");
            formControlUtil.AddField("NetTotal", "Currency");
            formControlUtil.AddField("Footer1Amt", "Currency");
            formControlUtil.AddField("Footer2Amt", "Currency");
            formControlUtil.AddField("Footer3Amt", "Currency");
            formControlUtil.AddField("Total", "Currency");
            formControlUtil.AddField("TotalExTax", "Currency");
            // CurrencyRate gets its own format kind instead of the Currency format used for the
            // money fields above.
            formControlUtil.AddField("CurrencyRate", "CurrencyRate");
            formControlUtil.AddField("SalesExemptionExpiryDate", "Date");
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("LastModified", "DateTime");
            formControlUtil.AddField("CreatedTimeStamp", "DateTime");
            formControlUtil.InitControls(this);

            // The tick column is made editable again after this call, whatever that call left set
            // on it, so rows can still be ticked.
            new UDFUtil(dbSetting).SetupReadOnlyGrid(this.myGridView, "SO", false);
            this.colCheck.OptionsColumn.ReadOnly = false;
            this.colCheck.OptionsColumn.AllowEdit = true;

            // The layout object needs the form name, so without a parent form no layout is created
            // or saved.
            if (this.ParentForm != null)
                this.myGridLayout = new CustomizeGridLayout(dbSetting, this.ParentForm.Name, this.myGridView, new EventHandler(this.ReloadAllColumns));
            // These positions must be read before SetModuleFeature below, which sets them to -1
            // when multi-currency is off.
            this.myColLocalNetTotalVisibleIndex = this.colLocalNetTotal.VisibleIndex;
            this.myColCurrencyCodeVisibleIndex = this.colCurrencyCode.VisibleIndex;
            this.myColCurrencyRateVisibleIndex = this.colCurrencyRate.VisibleIndex;
            this.myColLocalTaxVisibleIndex = this.colLocalTax.VisibleIndex;

            // Applies the current multi-currency state once now; the listener below handles later
            // changes.
            this.SetModuleFeature(this.myModuleControl.ModuleController);

            // Any non-zero registry value offers the rounding columns in the customization form.
            // With 0 they are taken out of it, but their visibility is left unchanged.
            bool showColumns = DBRegistry.Create(dbSetting).GetInt32(new SalesOrder5CentsRoundingOption()) != 0;
            this.colIsRoundAdj.OptionsColumn.ShowInCustomizationForm = showColumns;
            this.colRoundAdj.OptionsColumn.ShowInCustomizationForm = showColumns;
            this.colFinalTotal.OptionsColumn.ShowInCustomizationForm = showColumns;

            // On each module change the listener reapplies SetModuleFeature and then saves the
            // default grid layout.
            CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController.AddListener(new CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate(InvokeSetModuleFeature), this);  //Listener for SetModuleFeature
            // Like the grid layout, the access-right listener is registered only when a parent
            // form exists; the form is passed as its owner.
            if (this.ParentForm != null)
                this.myUserAuthentication.AccessRight.AddListener(new CYDETOR.TelroNex.Authentication.AccessRightListenerDelegate(() => this.InvokeAccessRightChanged(dbSetting)), this.ParentForm); 
            // Applies the footer option once now; later access-right changes reapply it through
            // the listener.
            this.ControlSummaryFooter(dbSetting);
        }

        /// <summary>
        /// public void EndEdit()
        /// </summary>
        public void EndEdit()
        {
            // Commits any pending cell edit, such as a tick, to the data source before the caller
            // reads the rows.
            GridViewUtils.UpdateData(this.myGridView);
        }

        /// <summary>
        /// public DataRow GetFocusedDataRow()
        /// </summary>
        /// <returns></returns>
        public DataRow GetFocusedDataRow()
        {
            // Returns whatever GetDataRow gives for the focused handle; a group row or an empty
            // grid has no data row behind it.
            return this.myGridView.GetDataRow(this.myGridView.FocusedRowHandle);
        }

        /// <summary>
        /// public string BuildSQLColumnList(bool includeAllColumns);
        /// </summary>
        public string BuildSQLColumnList(bool includeAllColumns)
        {
            // Builds the column list from the view's columns. The first array names DocKey and
            // DebtorCode, and DocKey has no column in this grid. The second names the tick field,
            // Month and Year.
            return ColumnViewUtils.BuildSQLColumnListFromColumnView(
                this.myGridView.Columns.View,
                "",
                includeAllColumns,
                new string[] { "DocKey", "DebtorCode" },
                new string[] { this.TickColumnFieldName, "Month", "Year" });
        }

        #endregion

        #region Private Method

        /// <summary>
        /// private void InitTaxType(DBSetting dbSetting)
        /// </summary>
        private void InitTaxType(DBSetting dbSetting)
        {
            // One registry reader serves both the UseTaxType flag and the tax display name.
            DBRegistry dbReg = DBRegistry.Create(dbSetting);

            bool useTaxType = dbReg.GetBoolean(new UseTaxType());

            // The tax, total-before-tax and inclusive columns follow the flag both ways: shown and
            // offered when it is true, hidden and withheld when it is false.
            this.colTax.Visible = useTaxType;
            this.colTax.OptionsColumn.ShowInCustomizationForm = useTaxType;
            this.colTotalExTax.Visible = useTaxType;
            this.colTotalExTax.OptionsColumn.ShowInCustomizationForm = useTaxType;
            this.colInclusive.Visible = useTaxType;
            this.colInclusive.OptionsColumn.ShowInCustomizationForm = useTaxType;

            // Local tax columns need both tax type and multi-currency. For example, tax type on
            // with multi-currency off hides LocalTax and LocalExTax and withholds them from
            // customization.
            bool useMultiCcy = (useTaxType && CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController.MultiCurrency.Enable);
            // Only hiding is forced here; when both settings are on, the columns keep their
            // designer visibility.
            if (!useMultiCcy)
            {
                this.colLocalTax.Visible = false;
                this.colLocalExTax.Visible = false;
            }
            this.colLocalTax.OptionsColumn.ShowInCustomizationForm = useMultiCcy;
            this.colLocalExTax.OptionsColumn.ShowInCustomizationForm = useMultiCcy;

            // ExTax is hidden only when tax type is off, but its customization-form entry always
            // follows the flag.
            if (!useTaxType)
                this.colExTax.Visible = false;
            this.colExTax.OptionsColumn.ShowInCustomizationForm = useTaxType;

            // The total-before-tax caption is always localized here; the four tax captions change
            // only when a display name is configured.
            if (useTaxType)
            {
                this.colTotalExTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_TotalExTaxDisplayName);
                string taxDisplayName = dbReg.GetString(new TaxTypeDisplayName());
                // With an empty display name these captions keep their resource text.
                if (taxDisplayName.Length > 0)
                {
                    this.colTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxDisplayName, taxDisplayName);
                    this.colLocalTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_LocalTaxDisplayName, taxDisplayName);
                    this.colExTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_ExTaxDisplayName, taxDisplayName);
                    this.colLocalExTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_LocalExTaxDisplayName, taxDisplayName);
                }
            }
        }

        /// <summary>
        /// Passed to CustomizeGridLayout in Initialize; it forwards the notification to
        /// ReloadAllColumnsEvent subscribers, if any.
        /// </summary>
        void ReloadAllColumns(object sender, EventArgs e)
        {
            if (this.ReloadAllColumnsEvent != null)
                this.ReloadAllColumnsEvent(sender, e);
        }

        /// <summary>
        /// Wired to the view's CustomDrawGroupPanel event in InitializeComponent; it passes drawing
        /// to DrawGroupPanelEvent subscribers.
        /// </summary>
        private void CustomDrawGroupPanel(object sender, CustomDrawEventArgs e)
        {
            if (DrawGroupPanelEvent != null)
                DrawGroupPanelEvent(sender, e);
        }

        /// <summary>
        /// Relies on myModuleControl and myDecimalSetting, which Initialize sets.
        /// </summary>
        private void InitGroupSummary()
        {
            // The key joins the names of the summaries that will be built. For example, with
            // multi-currency off, NetTotal and Tax visible and TotalExTax hidden, the key is
            // "DocNoNetTotalTax".
            System.Text.StringBuilder grpIdStr = new System.Text.StringBuilder(40);
            grpIdStr.Append("DocNo");
            // NetTotal, Tax and TotalExTax are summed only when multi-currency is off. The local
            // columns are summed whenever they are visible.
            if (this.colNetTotal.Visible && !this.myModuleControl.ModuleController.MultiCurrency.Enable)
                grpIdStr.Append("NetTotal");
            if (this.colLocalNetTotal.Visible)
                grpIdStr.Append("LocalNetTotal");
            if (this.colTax.Visible && !this.myModuleControl.ModuleController.MultiCurrency.Enable)
                grpIdStr.Append("Tax");
            if (this.colLocalTax.Visible)
                grpIdStr.Append("LocalTax");
            if (this.colTotalExTax.Visible && !this.myModuleControl.ModuleController.MultiCurrency.Enable)
                grpIdStr.Append("TotalExTax");

            string grpId = grpIdStr.ToString();
            // Layout fires often, so the summaries are rebuilt only when the key differs from the
            // last one built.
            if (grpId != myGroupSummaryId)
            {
                myGroupSummaryId = grpId;
                // Clearing first keeps earlier items from piling up beside the new ones.
                this.myGridView.GroupSummary.Clear();

                // The document count is always added. Each sum uses the currency format string
                // from the decimal settings inside its localized text.
                this.myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "DocNo", null, Localizer.GetString(GridGroupSummaryItemStringId.Count, "{0}"));
                if (this.colNetTotal.Visible && !this.myModuleControl.ModuleController.MultiCurrency.Enable)
                    this.myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "NetTotal", null, Localizer.GetString(GridGroupSummaryItemStringId.NetTotalSum, this.myDecimalSetting.GetCurrencyFormatString(0)));
                if (this.colLocalNetTotal.Visible)
                    this.myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalNetTotal", null, Localizer.GetString(GridGroupSummaryItemStringId.LocalNetTotalSum, this.myDecimalSetting.GetCurrencyFormatString(0)));
                if (this.colTax.Visible && !this.myModuleControl.ModuleController.MultiCurrency.Enable)
                    this.myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "Tax", null, Localizer.GetString(GridGroupSummaryItemStringId.TaxSum, this.myDecimalSetting.GetCurrencyFormatString(0)));
                if (this.colLocalTax.Visible)
                    this.myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalTax", null, Localizer.GetString(GridGroupSummaryItemStringId.LocalTaxSum, this.myDecimalSetting.GetCurrencyFormatString(0)));
                if (this.colTotalExTax.Visible && !this.myModuleControl.ModuleController.MultiCurrency.Enable)
                    this.myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "TotalExTax", null, Localizer.GetString(GridGroupSummaryItemStringId.TxeTxBfTaxSum, this.myDecimalSetting.GetCurrencyFormatString(0)));
            }
        }

        private void myGridView_Layout(object sender, EventArgs e)
        {
            // No summaries are built until a data source is set.
            if (this.DataSource != null)
                this.InitGroupSummary();
        }

        /// <summary>
        /// Only acts while the tick column is visible. When two or more rows are selected, each of
        /// them gets ticked.
        /// </summary>
        private void myGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            if (this.colCheck.Visible)
            {
                GridView gridView = (GridView)sender;
                int[] rows = gridView.GetSelectedRows();
                // A single-row selection, as from a plain click, leaves the ticks alone; this
                // handler never clears a tick.
                if (rows == null || rows.Length == 0 || rows.Length == 1)
                    return;

                // Group rows have no data row, so a null DataRow is skipped.
                for (int i = 0; i < rows.Length; i++)
                {
                    DataRow dataRow = gridView.GetDataRow(rows[i]);
                    if (dataRow != null)
                        dataRow[this.colCheck.FieldName] = true;
                }
            }
        }

        /// <summary>
        /// Formats the Cancelled column: "T" becomes the localized cancelled text, and every other
        /// value becomes blank.
        /// </summary>
        private void repositoryItemTextEdit_Cancelled_FormatEditValue(object sender, ConvertEditValueEventArgs e)
        {
            if (e.Value == null)
                return;

            if (e.Value.ToString() == "T")
                e.Value = Localizer.GetString(SalesOrderStringId.Cancelled);
            else
                e.Value = "";
        }

        /// <summary>
        /// private void myGridView_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        /// </summary>
        private void myGridView_CustomDrawGroupPanel(object sender, CustomDrawEventArgs e)
        {
            // Does nothing before Initialize has created the helper.
            if (myFilterByAgentHelper != null)
                myFilterByAgentHelper.DrawFilterBySalesAgent(sender, e);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Drops the reference to the grid layout before the designer components are disposed; the
        /// layout object itself is not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Setting the field to null only clears the reference.
            if (this.myGridLayout != null)
                this.myGridLayout = null;
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built setup. It creates every column with editing turned off and hides the
        /// navigator's editing buttons. It sorts rows by DocDate, newest first, takes column
        /// captions and footer summary types from resources, and hooks the Layout, SelectionChanged
        /// and group panel drawing events.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SalesOrderGrid));
            this.myGridControl = new DevExpress.XtraGrid.GridControl();
            this.myGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCheck = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAttention = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRef = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBranchCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvAddr1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvAddr2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvAddr3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvAddr4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverContact = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesExemptionNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesExemptionExpiryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalExTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFooter1Amt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFooter2Amt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFooter3Amt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemark1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemark2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemark3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemark4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrintCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit_Cancelled = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShipVia = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShipInfo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMonth = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colYear = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colParentAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransferable = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit_YesNo = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colLocalTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalExTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransferFrom = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransferTo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCalcDiscountOnUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInclusive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsRoundAdj = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRoundAdj = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFinalTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_Cancelled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_YesNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice)).BeginInit();
            this.SuspendLayout();
            // 
            // myGridControl
            // 
            resources.ApplyResources(this.myGridControl, "myGridControl");
            this.myGridControl.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.myGridControl.MainView = this.myGridView;
            this.myGridControl.Name = "myGridControl";
            this.myGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemTextEdit_Cancelled,
            this.repositoryItemTextEdit_YesNo,
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice});
            this.myGridControl.UseEmbeddedNavigator = true;
            this.myGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.myGridView});
            // 
            // myGridView
            // 
            this.myGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCheck,
            this.colDocNo,
            this.colDocDate,
            this.colDebtorCode,
            this.colDebtorName,
            this.colPhone1,
            this.colFax1,
            this.colAttention,
            this.colRef,
            this.colDescription,
            this.colDisplayTerm,
            this.colAgent,
            this.colBranchCode,
            this.colInvAddr1,
            this.colInvAddr2,
            this.colInvAddr3,
            this.colInvAddr4,
            this.colDeliverAddr1,
            this.colDeliverAddr2,
            this.colDeliverAddr3,
            this.colDeliverAddr4,
            this.colDeliverPhone1,
            this.colDeliverFax1,
            this.colDeliverContact,
            this.colSalesExemptionNo,
            this.colSalesExemptionExpiryDate,
            this.colTotalExTax,
            this.colFooter1Amt,
            this.colFooter2Amt,
            this.colFooter3Amt,
            this.colCurrencyCode,
            this.colCurrencyRate,
            this.colNetTotal,
            this.colLocalNetTotal,
            this.colTax,
            this.colRemark1,
            this.colRemark2,
            this.colRemark3,
            this.colRemark4,
            this.colPrintCount,
            this.colCancelled,
            this.colLastModified,
            this.colCreatedTimeStamp,
            this.colCreatedUserID,
            this.colLastModifiedUserID,
            this.colRefDocNo,
            this.colShipVia,
            this.colShipInfo,
            this.colMonth,
            this.colYear,
            this.colSalesLocation,
            this.colDebtorType,
            this.colAreaCode,
            this.colParentAccNo,
            this.colTransferable,
            this.colLocalTax,
            this.colExTax,
            this.colLocalExTax,
            this.colTransferFrom,
            this.colTransferTo,
            this.colCalcDiscountOnUnitPrice,
            this.gridColumn1,
            this.colInclusive,
            this.colIsRoundAdj,
            this.colRoundAdj,
            this.colFinalTotal});
            this.myGridView.CustomizationFormBounds = new System.Drawing.Rectangle(551, 544, 208, 156);
            this.myGridView.GridControl = this.myGridControl;
            resources.ApplyResources(this.myGridView, "myGridView");
            this.myGridView.Name = "myGridView";
            this.myGridView.OptionsBehavior.AllowIncrementalSearch = true;
            this.myGridView.OptionsView.ShowFooter = true;
            this.myGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDocDate, DevExpress.Data.ColumnSortOrder.Descending)});
            this.myGridView.CustomDrawGroupPanel += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.CustomDrawGroupPanel);
            this.myGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.myGridView_SelectionChanged);
            this.myGridView.Layout += new System.EventHandler(this.myGridView_Layout);
            // 
            // colCheck
            // 
            this.colCheck.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colCheck.Name = "colCheck";
            this.colCheck.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.colCheck, "colCheck");
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            this.colDocNo.OptionsColumn.AllowEdit = false;
            this.colDocNo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDocNo.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            this.colDocDate.OptionsColumn.AllowEdit = false;
            // 
            // colDebtorCode
            // 
            resources.ApplyResources(this.colDebtorCode, "colDebtorCode");
            this.colDebtorCode.FieldName = "DebtorCode";
            this.colDebtorCode.Name = "colDebtorCode";
            this.colDebtorCode.OptionsColumn.AllowEdit = false;
            // 
            // colDebtorName
            // 
            resources.ApplyResources(this.colDebtorName, "colDebtorName");
            this.colDebtorName.FieldName = "DebtorName";
            this.colDebtorName.Name = "colDebtorName";
            this.colDebtorName.OptionsColumn.AllowEdit = false;
            // 
            // colPhone1
            // 
            resources.ApplyResources(this.colPhone1, "colPhone1");
            this.colPhone1.FieldName = "Phone1";
            this.colPhone1.Name = "colPhone1";
            this.colPhone1.OptionsColumn.AllowEdit = false;
            // 
            // colFax1
            // 
            resources.ApplyResources(this.colFax1, "colFax1");
            this.colFax1.FieldName = "Fax1";
            this.colFax1.Name = "colFax1";
            this.colFax1.OptionsColumn.AllowEdit = false;
            // 
            // colAttention
            // 
            resources.ApplyResources(this.colAttention, "colAttention");
            this.colAttention.FieldName = "Attention";
            this.colAttention.Name = "colAttention";
            this.colAttention.OptionsColumn.AllowEdit = false;
            // 
            // colRef
            // 
            resources.ApplyResources(this.colRef, "colRef");
            this.colRef.FieldName = "Ref";
            this.colRef.Name = "colRef";
            this.colRef.OptionsColumn.AllowEdit = false;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            // 
            // colDisplayTerm
            // 
            resources.ApplyResources(this.colDisplayTerm, "colDisplayTerm");
            this.colDisplayTerm.FieldName = "DisplayTerm";
            this.colDisplayTerm.Name = "colDisplayTerm";
            this.colDisplayTerm.OptionsColumn.AllowEdit = false;
            // 
            // colAgent
            // 
            resources.ApplyResources(this.colAgent, "colAgent");
            this.colAgent.FieldName = "SalesAgent";
            this.colAgent.Name = "colAgent";
            this.colAgent.OptionsColumn.AllowEdit = false;
            // 
            // colBranchCode
            // 
            resources.ApplyResources(this.colBranchCode, "colBranchCode");
            this.colBranchCode.FieldName = "BranchCode";
            this.colBranchCode.Name = "colBranchCode";
            this.colBranchCode.OptionsColumn.AllowEdit = false;
            // 
            // colInvAddr1
            // 
            resources.ApplyResources(this.colInvAddr1, "colInvAddr1");
            this.colInvAddr1.FieldName = "InvAddr1";
            this.colInvAddr1.Name = "colInvAddr1";
            this.colInvAddr1.OptionsColumn.AllowEdit = false;
            // 
            // colInvAddr2
            // 
            resources.ApplyResources(this.colInvAddr2, "colInvAddr2");
            this.colInvAddr2.FieldName = "InvAddr2";
            this.colInvAddr2.Name = "colInvAddr2";
            this.colInvAddr2.OptionsColumn.AllowEdit = false;
            // 
            // colInvAddr3
            // 
            resources.ApplyResources(this.colInvAddr3, "colInvAddr3");
            this.colInvAddr3.FieldName = "InvAddr3";
            this.colInvAddr3.Name = "colInvAddr3";
            this.colInvAddr3.OptionsColumn.AllowEdit = false;
            // 
            // colInvAddr4
            // 
            resources.ApplyResources(this.colInvAddr4, "colInvAddr4");
            this.colInvAddr4.FieldName = "InvAddr4";
            this.colInvAddr4.Name = "colInvAddr4";
            this.colInvAddr4.OptionsColumn.AllowEdit = false;
            // 
            // colDeliverAddr1
            // 
            resources.ApplyResources(this.colDeliverAddr1, "colDeliverAddr1");
            this.colDeliverAddr1.FieldName = "DeliverAddr1";
            this.colDeliverAddr1.Name = "colDeliverAddr1";
            this.colDeliverAddr1.OptionsColumn.AllowEdit = false;
            // 
            // colDeliverAddr2
            // 
            resources.ApplyResources(this.colDeliverAddr2, "colDeliverAddr2");
            this.colDeliverAddr2.FieldName = "DeliverAddr2";
            this.colDeliverAddr2.Name = "colDeliverAddr2";
            this.colDeliverAddr2.OptionsColumn.AllowEdit = false;
            // 
            // colDeliverAddr3
            // 
            resources.ApplyResources(this.colDeliverAddr3, "colDeliverAddr3");
            this.colDeliverAddr3.FieldName = "DeliverAddr3";
            this.colDeliverAddr3.Name = "colDeliverAddr3";
            this.colDeliverAddr3.OptionsColumn.AllowEdit = false;
            // 
            // colDeliverAddr4
            // 
            resources.ApplyResources(this.colDeliverAddr4, "colDeliverAddr4");
            this.colDeliverAddr4.FieldName = "DeliverAddr4";
            this.colDeliverAddr4.Name = "colDeliverAddr4";
            this.colDeliverAddr4.OptionsColumn.AllowEdit = false;
            // 
            // colDeliverPhone1
            // 
            resources.ApplyResources(this.colDeliverPhone1, "colDeliverPhone1");
            this.colDeliverPhone1.FieldName = "DeliverPhone1";
            this.colDeliverPhone1.Name = "colDeliverPhone1";
            this.colDeliverPhone1.OptionsColumn.AllowEdit = false;
            // 
            // colDeliverFax1
            // 
            resources.ApplyResources(this.colDeliverFax1, "colDeliverFax1");
            this.colDeliverFax1.FieldName = "DeliverFax1";
            this.colDeliverFax1.Name = "colDeliverFax1";
            this.colDeliverFax1.OptionsColumn.AllowEdit = false;
            // 
            // colDeliverContact
            // 
            resources.ApplyResources(this.colDeliverContact, "colDeliverContact");
            this.colDeliverContact.FieldName = "DeliverContact";
            this.colDeliverContact.Name = "colDeliverContact";
            this.colDeliverContact.OptionsColumn.AllowEdit = false;
            // 
            // colSalesExemptionNo
            // 
            resources.ApplyResources(this.colSalesExemptionNo, "colSalesExemptionNo");
            this.colSalesExemptionNo.FieldName = "SalesExemptionNo";
            this.colSalesExemptionNo.Name = "colSalesExemptionNo";
            this.colSalesExemptionNo.OptionsColumn.AllowEdit = false;
            // 
            // colSalesExemptionExpiryDate
            // 
            resources.ApplyResources(this.colSalesExemptionExpiryDate, "colSalesExemptionExpiryDate");
            this.colSalesExemptionExpiryDate.FieldName = "SalesExemptionExpiryDate";
            this.colSalesExemptionExpiryDate.Name = "colSalesExemptionExpiryDate";
            this.colSalesExemptionExpiryDate.OptionsColumn.AllowEdit = false;
            // 
            // colTotalExTax
            // 
            resources.ApplyResources(this.colTotalExTax, "colTotalExTax");
            this.colTotalExTax.FieldName = "TotalExTax";
            this.colTotalExTax.Name = "colTotalExTax";
            this.colTotalExTax.OptionsColumn.AllowEdit = false;
            this.colTotalExTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colTotalExTax.Summary"))))});
            // 
            // colFooter1Amt
            // 
            resources.ApplyResources(this.colFooter1Amt, "colFooter1Amt");
            this.colFooter1Amt.FieldName = "Footer1Amt";
            this.colFooter1Amt.Name = "colFooter1Amt";
            this.colFooter1Amt.OptionsColumn.AllowEdit = false;
            this.colFooter1Amt.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colFooter2Amt
            // 
            resources.ApplyResources(this.colFooter2Amt, "colFooter2Amt");
            this.colFooter2Amt.FieldName = "Footer2Amt";
            this.colFooter2Amt.Name = "colFooter2Amt";
            this.colFooter2Amt.OptionsColumn.AllowEdit = false;
            this.colFooter2Amt.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colFooter3Amt
            // 
            resources.ApplyResources(this.colFooter3Amt, "colFooter3Amt");
            this.colFooter3Amt.FieldName = "Footer3Amt";
            this.colFooter3Amt.Name = "colFooter3Amt";
            this.colFooter3Amt.OptionsColumn.AllowEdit = false;
            this.colFooter3Amt.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            this.colCurrencyCode.OptionsColumn.AllowEdit = false;
            // 
            // colCurrencyRate
            // 
            resources.ApplyResources(this.colCurrencyRate, "colCurrencyRate");
            this.colCurrencyRate.FieldName = "CurrencyRate";
            this.colCurrencyRate.Name = "colCurrencyRate";
            this.colCurrencyRate.OptionsColumn.AllowEdit = false;
            // 
            // colNetTotal
            // 
            resources.ApplyResources(this.colNetTotal, "colNetTotal");
            this.colNetTotal.FieldName = "NetTotal";
            this.colNetTotal.Name = "colNetTotal";
            this.colNetTotal.OptionsColumn.AllowEdit = false;
            this.colNetTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colNetTotal.Summary"))))});
            // 
            // colLocalNetTotal
            // 
            resources.ApplyResources(this.colLocalNetTotal, "colLocalNetTotal");
            this.colLocalNetTotal.FieldName = "LocalNetTotal";
            this.colLocalNetTotal.Name = "colLocalNetTotal";
            this.colLocalNetTotal.OptionsColumn.AllowEdit = false;
            this.colLocalNetTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalNetTotal.Summary"))))});
            // 
            // colTax
            // 
            resources.ApplyResources(this.colTax, "colTax");
            this.colTax.FieldName = "Tax";
            this.colTax.Name = "colTax";
            this.colTax.OptionsColumn.AllowEdit = false;
            this.colTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colTax.Summary"))))});
            // 
            // colRemark1
            // 
            resources.ApplyResources(this.colRemark1, "colRemark1");
            this.colRemark1.FieldName = "Remark1";
            this.colRemark1.Name = "colRemark1";
            this.colRemark1.OptionsColumn.AllowEdit = false;
            // 
            // colRemark2
            // 
            resources.ApplyResources(this.colRemark2, "colRemark2");
            this.colRemark2.FieldName = "Remark2";
            this.colRemark2.Name = "colRemark2";
            this.colRemark2.OptionsColumn.AllowEdit = false;
            // 
            // colRemark3
            // 
            resources.ApplyResources(this.colRemark3, "colRemark3");
            this.colRemark3.FieldName = "Remark3";
            this.colRemark3.Name = "colRemark3";
            this.colRemark3.OptionsColumn.AllowEdit = false;
            // 
            // colRemark4
            // 
            resources.ApplyResources(this.colRemark4, "colRemark4");
            this.colRemark4.FieldName = "Remark4";
            this.colRemark4.Name = "colRemark4";
            this.colRemark4.OptionsColumn.AllowEdit = false;
            // 
            // colPrintCount
            // 
            resources.ApplyResources(this.colPrintCount, "colPrintCount");
            this.colPrintCount.FieldName = "PrintCount";
            this.colPrintCount.Name = "colPrintCount";
            this.colPrintCount.OptionsColumn.AllowEdit = false;
            // 
            // colCancelled
            // 
            resources.ApplyResources(this.colCancelled, "colCancelled");
            this.colCancelled.ColumnEdit = this.repositoryItemTextEdit_Cancelled;
            this.colCancelled.FieldName = "Cancelled";
            this.colCancelled.Name = "colCancelled";
            this.colCancelled.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemTextEdit_Cancelled
            // 
            resources.ApplyResources(this.repositoryItemTextEdit_Cancelled, "repositoryItemTextEdit_Cancelled");
            this.repositoryItemTextEdit_Cancelled.Name = "repositoryItemTextEdit_Cancelled";
            this.repositoryItemTextEdit_Cancelled.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit_Cancelled_FormatEditValue);
            // 
            // colLastModified
            // 
            resources.ApplyResources(this.colLastModified, "colLastModified");
            this.colLastModified.FieldName = "LastModified";
            this.colLastModified.Name = "colLastModified";
            this.colLastModified.OptionsColumn.AllowEdit = false;
            // 
            // colCreatedTimeStamp
            // 
            resources.ApplyResources(this.colCreatedTimeStamp, "colCreatedTimeStamp");
            this.colCreatedTimeStamp.FieldName = "CreatedTimeStamp";
            this.colCreatedTimeStamp.Name = "colCreatedTimeStamp";
            this.colCreatedTimeStamp.OptionsColumn.AllowEdit = false;
            // 
            // colCreatedUserID
            // 
            resources.ApplyResources(this.colCreatedUserID, "colCreatedUserID");
            this.colCreatedUserID.FieldName = "CreatedUserID";
            this.colCreatedUserID.Name = "colCreatedUserID";
            this.colCreatedUserID.OptionsColumn.AllowEdit = false;
            // 
            // colLastModifiedUserID
            // 
            resources.ApplyResources(this.colLastModifiedUserID, "colLastModifiedUserID");
            this.colLastModifiedUserID.FieldName = "LastModifiedUserID";
            this.colLastModifiedUserID.Name = "colLastModifiedUserID";
            this.colLastModifiedUserID.OptionsColumn.AllowEdit = false;
            // 
            // colRefDocNo
            // 
            resources.ApplyResources(this.colRefDocNo, "colRefDocNo");
            this.colRefDocNo.FieldName = "RefDocNo";
            this.colRefDocNo.Name = "colRefDocNo";
            this.colRefDocNo.OptionsColumn.AllowEdit = false;
            // 
            // colShipVia
            // 
            resources.ApplyResources(this.colShipVia, "colShipVia");
            this.colShipVia.FieldName = "ShipVia";
            this.colShipVia.Name = "colShipVia";
            this.colShipVia.OptionsColumn.AllowEdit = false;
            // 
            // colShipInfo
            // 
            resources.ApplyResources(this.colShipInfo, "colShipInfo");
            this.colShipInfo.FieldName = "ShipInfo";
            this.colShipInfo.Name = "colShipInfo";
            this.colShipInfo.OptionsColumn.AllowEdit = false;
            // 
            // colMonth
            // 
            resources.ApplyResources(this.colMonth, "colMonth");
            this.colMonth.FieldName = "Month";
            this.colMonth.Name = "colMonth";
            this.colMonth.OptionsColumn.AllowEdit = false;
            this.colMonth.OptionsFilter.AllowAutoFilter = false;
            // 
            // colYear
            // 
            resources.ApplyResources(this.colYear, "colYear");
            this.colYear.FieldName = "Year";
            this.colYear.Name = "colYear";
            this.colYear.OptionsColumn.AllowEdit = false;
            // 
            // colSalesLocation
            // 
            resources.ApplyResources(this.colSalesLocation, "colSalesLocation");
            this.colSalesLocation.FieldName = "SalesLocation";
            this.colSalesLocation.Name = "colSalesLocation";
            this.colSalesLocation.OptionsColumn.AllowEdit = false;
            // 
            // colDebtorType
            // 
            resources.ApplyResources(this.colDebtorType, "colDebtorType");
            this.colDebtorType.FieldName = "DebtorType";
            this.colDebtorType.Name = "colDebtorType";
            this.colDebtorType.OptionsColumn.AllowEdit = false;
            // 
            // colAreaCode
            // 
            resources.ApplyResources(this.colAreaCode, "colAreaCode");
            this.colAreaCode.FieldName = "AreaCode";
            this.colAreaCode.Name = "colAreaCode";
            this.colAreaCode.OptionsColumn.AllowEdit = false;
            // 
            // colParentAccNo
            // 
            resources.ApplyResources(this.colParentAccNo, "colParentAccNo");
            this.colParentAccNo.FieldName = "ParentAccNo";
            this.colParentAccNo.Name = "colParentAccNo";
            this.colParentAccNo.OptionsColumn.AllowEdit = false;
            // 
            // colTransferable
            // 
            resources.ApplyResources(this.colTransferable, "colTransferable");
            this.colTransferable.ColumnEdit = this.repositoryItemTextEdit_YesNo;
            this.colTransferable.FieldName = "Transferable";
            this.colTransferable.Name = "colTransferable";
            this.colTransferable.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemTextEdit_YesNo
            // 
            resources.ApplyResources(this.repositoryItemTextEdit_YesNo, "repositoryItemTextEdit_YesNo");
            this.repositoryItemTextEdit_YesNo.Name = "repositoryItemTextEdit_YesNo";
            this.repositoryItemTextEdit_YesNo.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit_Transferable_FormatEditValue);
            // 
            // colLocalTax
            // 
            resources.ApplyResources(this.colLocalTax, "colLocalTax");
            this.colLocalTax.FieldName = "LocalTax";
            this.colLocalTax.Name = "colLocalTax";
            this.colLocalTax.OptionsColumn.AllowEdit = false;
            this.colLocalTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalTax.Summary"))))});
            // 
            // colExTax
            // 
            resources.ApplyResources(this.colExTax, "colExTax");
            this.colExTax.FieldName = "ExTax";
            this.colExTax.Name = "colExTax";
            this.colExTax.OptionsColumn.AllowEdit = false;
            // 
            // colLocalExTax
            // 
            resources.ApplyResources(this.colLocalExTax, "colLocalExTax");
            this.colLocalExTax.FieldName = "LocalExTax";
            this.colLocalExTax.Name = "colLocalExTax";
            this.colLocalExTax.OptionsColumn.AllowEdit = false;
            // 
            // colTransferFrom
            // 
            resources.ApplyResources(this.colTransferFrom, "colTransferFrom");
            this.colTransferFrom.FieldName = "TransferFrom";
            this.colTransferFrom.Name = "colTransferFrom";
            this.colTransferFrom.OptionsColumn.AllowEdit = false;
            // 
            // colTransferTo
            // 
            resources.ApplyResources(this.colTransferTo, "colTransferTo");
            this.colTransferTo.FieldName = "TransferTo";
            this.colTransferTo.Name = "colTransferTo";
            this.colTransferTo.OptionsColumn.AllowEdit = false;
            // 
            // colCalcDiscountOnUnitPrice
            // 
            resources.ApplyResources(this.colCalcDiscountOnUnitPrice, "colCalcDiscountOnUnitPrice");
            this.colCalcDiscountOnUnitPrice.ColumnEdit = this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice;
            this.colCalcDiscountOnUnitPrice.FieldName = "CalcDiscountOnUnitPrice";
            this.colCalcDiscountOnUnitPrice.Name = "colCalcDiscountOnUnitPrice";
            this.colCalcDiscountOnUnitPrice.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemCheckEdit_CalcDiscountOnUnitPrice
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice, "repositoryItemCheckEdit_CalcDiscountOnUnitPrice");
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice.Name = "repositoryItemCheckEdit_CalcDiscountOnUnitPrice";
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice.ValueChecked = "T";
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice.ValueUnchecked = "F";
            // 
            // gridColumn1
            // 
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.FieldName = "BranchName";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            // 
            // colInclusive
            // 
            resources.ApplyResources(this.colInclusive, "colInclusive");
            this.colInclusive.ColumnEdit = this.repositoryItemTextEdit_YesNo;
            this.colInclusive.FieldName = "InclusiveTax";
            this.colInclusive.Name = "colInclusive";
            this.colInclusive.OptionsColumn.AllowEdit = false;
            // 
            // colIsRoundAdj
            // 
            resources.ApplyResources(this.colIsRoundAdj, "colIsRoundAdj");
            this.colIsRoundAdj.FieldName = "IsRoundAdj";
            this.colIsRoundAdj.Name = "colIsRoundAdj";
            this.colIsRoundAdj.OptionsColumn.AllowEdit = false;
            // 
            // colRoundAdj
            // 
            resources.ApplyResources(this.colRoundAdj, "colRoundAdj");
            this.colRoundAdj.FieldName = "RoundAdj";
            this.colRoundAdj.Name = "colRoundAdj";
            this.colRoundAdj.OptionsColumn.AllowEdit = false;
            // 
            // colFinalTotal
            // 
            resources.ApplyResources(this.colFinalTotal, "colFinalTotal");
            this.colFinalTotal.FieldName = "FinalTotal";
            this.colFinalTotal.Name = "colFinalTotal";
            this.colFinalTotal.OptionsColumn.AllowEdit = false;
            // 
            // SalesOrderGrid
            // 
            this.Controls.Add(this.myGridControl);
            this.Name = "SalesOrderGrid";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_Cancelled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_YesNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
