/*
 * Shows cash sale documents in a read-only DevExpress grid, with an optional tick column for
 * marking several rows. After construction, Initialize must be called once with a DBSetting. It
 * applies number and date formats and user-defined columns, then sets the tax, multi-currency,
 * bonus point and rounding columns from registry and license settings, and registers listeners for
 * later changes. Those listeners move work to the UI thread with BeginInvoke, where column
 * visibility and the footer are set again. Each Layout event rebuilds the group summaries, but
 * only when the set of visible amount columns has changed since the last build.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using CYDETOR.Data;
using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Controller;
using System.Data;
using CYDETOR.TelroNex.UDF;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;


namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    public class CashSaleGrid : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Column positions recorded in Initialize, before SetModuleFeature may hide the columns,
        /// so that turning a module back on can return each column to that position; the value is
        /// -1 if the column was already hidden then.
        /// </summary>
        private int myColLocalNetTotalVisibleIndex;
        private int myColBonusPointAccNoVisibleIndex;
        private int myColBonusPointAccNameVisibleIndex;
        private int myColCurrencyCodeVisibleIndex;
        private int myColCurrencyRateVisibleIndex;
        private int myColLocalTaxVisibleIndex;


        /// <summary>
        /// Created in Initialize only when the control already sits on a form, and null otherwise;
        /// callers of GridLayout must handle null.
        /// </summary>
        private CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout myGridLayout;
        private CYDETOR.TelroNex.XtraUtils.FilterByAgentHelper myFilterByAgentHelper;
        /// <summary>
        /// Key of the group summary set last built by InitGroupSummary; it starts empty so the
        /// first Layout with data always builds the summaries.
        /// </summary>
        private string myGroupSummaryId = "";
        protected DecimalSetting myDecimalSetting;
        protected UserAuthentication myUserAuthentication;
        protected LicenseControl.ModuleControl myModuleControl;
        private System.ComponentModel.IContainer components;

        public CashSaleGrid()
        {
            InitializeComponent();
        }

        private void InvokeAccessRightChanged(DBSetting dbSetting)
        {
            // Listener callbacks can arrive off the UI thread, so the footer change is queued onto
            // the control's thread instead of run directly.
            this.BeginInvoke(new MethodInvoker(delegate(){
                ControlSummaryFooter(dbSetting);
            }));
        }

        private void ControlSummaryFooter(DBSetting dbSetting)
        {
            // Overrides the designer's ShowFooter = true with the cash sale policy read for this
            // database setting.
            this.GridView.OptionsView.ShowFooter = SystemOptionPolicy.GetOrCreate(dbSetting).CashSaleSystemOptionPolicy.ShowSummaryFooter;
        }

        private void InvokeSetModuleFeature(ModuleController controller)
        {
            // Queued through BeginInvoke so the column changes happen on the UI thread.
            this.BeginInvoke(new MethodInvoker(delegate()
            {
                SetModuleFeatureAndSaveGridLayout(controller);
            }));
        }

        private void SetModuleFeatureAndSaveGridLayout(ModuleController controller)
        {
            // The column changes must be in place before the layout is saved, because the saved
            // default layout captures them.
            SetModuleFeature(controller);
            if(this.myGridLayout != null)
            {
                // Skipped when no form was present during Initialize, because no layout object
                // exists then.
                this.myGridLayout.SaveDefaultLayout();
            }
        }

        /// <summary>
        /// Shows or hides module-dependent columns, and setting ShowInCustomizationForm keeps
        /// hidden columns out of the column chooser as well. Restored positions come from the
        /// fields captured in Initialize, so calling this before that capture would restore zeros.
        /// </summary>
        private void SetModuleFeature(ModuleController controller)
        {            
            if (!controller.MultiCurrency.Enable)
            {
                // VisibleIndex -1 hides a DevExpress column.
                this.colLocalNetTotal.VisibleIndex = -1;
                this.colLocalNetTotal.OptionsColumn.ShowInCustomizationForm = false;
                this.colCurrencyCode.VisibleIndex = -1;
                this.colCurrencyCode.OptionsColumn.ShowInCustomizationForm = false;
                this.colCurrencyRate.VisibleIndex = -1;
                this.colCurrencyRate.OptionsColumn.ShowInCustomizationForm = false;
                this.colLocalTax.VisibleIndex = -1;
                this.colLocalTax.OptionsColumn.ShowInCustomizationForm = false;

                // In single-currency mode the footer sums the document-currency amounts; in
                // multi-currency mode those sums are turned off and the Local columns keep their
                // designer summaries.
                this.colNetTotal.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                this.colTotalExTax.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                this.colTax.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            }
            else
            {
                // For example, if Initialize captured 30 for colCurrencyCode, enabling
                // multi-currency later puts it back at position 30.
                this.colCurrencyCode.VisibleIndex = this.myColCurrencyCodeVisibleIndex;
                this.colCurrencyCode.OptionsColumn.ShowInCustomizationForm = true;
                this.colCurrencyRate.VisibleIndex = this.myColCurrencyRateVisibleIndex;
                this.colCurrencyRate.OptionsColumn.ShowInCustomizationForm = true;
                this.colLocalTax.VisibleIndex = this.myColLocalTaxVisibleIndex;
                this.colLocalTax.OptionsColumn.ShowInCustomizationForm = true;
                this.colLocalNetTotal.VisibleIndex = this.myColLocalNetTotalVisibleIndex;
                this.colLocalNetTotal.OptionsColumn.ShowInCustomizationForm = true;

                this.colNetTotal.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                this.colTotalExTax.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                this.colTax.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
            }

            // Bonus point columns bind to MemberNo and Name, see InitializeComponent.
            if (!controller.BonusPoint.Enable)
            {
                this.colBonusPointAccNo.VisibleIndex = -1;
                this.colBonusPointAccName.VisibleIndex = -1;
                this.colBonusPointAccNo.OptionsColumn.ShowInCustomizationForm = false;
                this.colBonusPointAccName.OptionsColumn.ShowInCustomizationForm = false;
            }
            else
            {
                this.colBonusPointAccNo.VisibleIndex = this.myColBonusPointAccNoVisibleIndex;
                this.colBonusPointAccNo.OptionsColumn.ShowInCustomizationForm = true;
                this.colBonusPointAccName.VisibleIndex = this.myColBonusPointAccNameVisibleIndex;
                this.colBonusPointAccName.OptionsColumn.ShowInCustomizationForm = true;
            }
        }

        [Description("The DataSource of the GridControl")]
        [Category("User Control")]
        [DefaultValue(null)]
        public object DataSource
        {
            get
            {
                return myGridControl.DataSource;
            }
            set
            {
                myGridControl.DataSource = value;
            }
        }

        [Description("The Main GridControl")]
        [Category("User Control")]
        public GridControl GridControl
        {
            get
            {
                return myGridControl;
            }
        }

        [Description("The Main GridView")]
        [Category("User Control")]
        public GridView GridView
        {
            get
            {
                return myGridView;
            }
        }

        [Description("Specify the FieldName of the Tick Column, this property will be used if the ShowTickColumn is True.")]
        [Category("User Control")]
        [DefaultValue("Tick")]
        public string TickColumnFieldName
        {
            get
            {
                // The tick column is bound by field name; the data source must contain a column of
                // that name for ticks to be stored.
                return colCheck.FieldName;
            }
            set
            {
                colCheck.FieldName = value;
                // A blank caption keeps the tick column header empty.
                colCheck.Caption = " ";
            }
        }

        [Description("Specify whether the Tick Column will be show or hide, default is hide.")]
        [Category("User Control")]
        [DefaultValue(false)]
        public bool ShowTickColumn
        {
            get
            {
                return colCheck.Visible;
            }
            set
            {
                // Multi-row selection is tied to the tick column because
                // myGridView_SelectionChanged uses the selection to set ticks.
                colCheck.Visible = value;
                myGridView.OptionsSelection.MultiSelect = value;
                if (value)
                {
                    // When shown, the tick column is moved to the leftmost position; hiding it
                    // leaves positions unchanged.
                    colCheck.VisibleIndex = 0;
                }
            }
        }

        [Description("Specify whether the Transfer From Column will be show in the Customization Form, default is true.")]
        [Category("User Control")]
        [DefaultValue(true)]
        public bool ShowTransferColumnsInCustomizationForm
        {
            get
            {
                return colTransferFrom.OptionsColumn.ShowInCustomizationForm;
            }

            set
            {
                this.colTransferFrom.OptionsColumn.ShowInCustomizationForm = value;
            }
        }
        /// <summary>
        /// Null until Initialize has run with a parent form present.
        /// </summary>
        [Description("The CustomizeGridLayout object of the main GridView.")]
        [Category("User Control")]
        [DefaultValue(null)]
        [Browsable(false)]
        public CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout GridLayout
        {
            get
            {
                return this.myGridLayout;
            }
        }

        /// <summary>
        /// Raised from the CustomizeGridLayout callback passed in Initialize.
        /// </summary>
        [Description("Occurs whenever there is a new column appears on the grid.")]
        [Category("User Control")]
        public event EventHandler ReloadAllColumnsEvent;

        [Description("Occurs whenever there is a manually custom draw string on the grid group panel.")]
        [Category("User Control")]
        public event CustomDrawEventHandler DrawGroupPanelEvent;

        /// <summary>
        /// Used by the PostToGL and InclusiveTax columns: the stored value "T" shows as the
        /// localized Yes, and any other non-null value, such as "F" or "", shows as No. A null
        /// value is left as it is.
        /// </summary>
        private void repositoryItemTextEdit_YesNo_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value == null) return;
            if (e.Value.ToString() == "T")
            {
                e.Value = Localizer.GetString(CYDETORStringId.YesString);
            }
            else
            {
                e.Value = Localizer.GetString(CYDETORStringId.NoString);
            }
        }

        /// <summary>
        /// Order matters here: ForceInitialize builds the view before columns are changed,
        /// InitTaxType runs before the positions are captured, and the positions are captured
        /// before SetModuleFeature hides anything. Without a parent form no layout object is
        /// created.
        /// </summary>
        public void Initialize(DBSetting dbSetting)
        {
            myFilterByAgentHelper = new CYDETOR.TelroNex.XtraUtils.FilterByAgentHelper(dbSetting);
            // Makes the GridControl build its view and columns now rather than on first display,
            // so the changes below act on a ready view.
            this.myGridControl.ForceInitialize();
            this.InitTaxType(dbSetting);
            this.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            this.myModuleControl = LicenseControl.ModuleControl.GetOrCreate(dbSetting);

            // Each AddField pairs a field name with a format kind such as Currency, Date or
            // DateTime; InitControls then applies those formats across this control.
            CYDETOR.TelroNex.XtraUtils.FormControlUtil formUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(dbSetting);
            formUtil.AddField("Tax", "Currency");
            formUtil.AddField("LocalTax", "Currency");
            formUtil.AddField("ExTax", "Currency");
            formUtil.AddField("LocalExTax", "Currency");
            formUtil.AddField("LocalNetTotal", "Currency");
            formUtil.AddField("NetTotal", "Currency");
            formUtil.AddField("Outstanding", "Currency");
            formUtil.AddField("Footer1Amt", "Currency");
            formUtil.AddField("Footer2Amt", "Currency");
            formUtil.AddField("Footer3Amt", "Currency");
            formUtil.AddField("Total", "Currency");
            formUtil.AddField("TotalExTax", "Currency");
            formUtil.AddField("CurrencyRate", "CurrencyRate");
            formUtil.AddField("SalesExemptionExpiryDate", "Date");
            formUtil.AddField("DocDate", "Date");
            formUtil.AddField("LastModified", "DateTime");
            formUtil.AddField("CreatedTimeStamp", "DateTime");
            formUtil.AddField("RoundAdj", "Currency");
            formUtil.AddField("FinalTotal", "Currency");

            formUtil.InitControls(this);

            // The grid is set up with the "CS" user-defined columns; the tick column is made
            // editable only afterwards, so it stays editable after this read-only setup.
            new CYDETOR.TelroNex.UDF.UDFUtil(dbSetting).SetupReadOnlyGrid(this.myGridView, "CS", false);

            this.colCheck.OptionsColumn.ReadOnly = false;
            this.colCheck.OptionsColumn.AllowEdit = true;

            if (this.ParentForm != null)
            {
                this.myGridLayout = new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(dbSetting, this.ParentForm.Name, this.myGridView, new EventHandler(this.ReloadAllColumns));
            }

            // If InitTaxType hid colLocalTax (tax type off), the captured index is -1, so enabling
            // multi-currency later still leaves it hidden.
            this.myColLocalNetTotalVisibleIndex = this.colLocalNetTotal.VisibleIndex;
            this.myColBonusPointAccNameVisibleIndex = this.colBonusPointAccName.VisibleIndex;
            this.myColBonusPointAccNoVisibleIndex = this.colBonusPointAccNo.VisibleIndex;
            this.myColCurrencyCodeVisibleIndex = this.colCurrencyCode.VisibleIndex;
            this.myColCurrencyRateVisibleIndex = this.colCurrencyRate.VisibleIndex;
            this.myColLocalTaxVisibleIndex = this.colLocalTax.VisibleIndex;

            // Initial application of module features; the layout is not saved here, unlike the
            // listener path.
            SetModuleFeature(this.myModuleControl.ModuleController);

            // Any non-zero registry value enables rounding; this changes only whether the rounding
            // columns appear in the column chooser, not whether they are visible.
            bool UseRoundingOption = DBRegistry.Create(dbSetting).GetInt32(new RegistryID.Misc.CashSale5CentsRoundingOption()) != 0;
            this.colIsRoundAdj.OptionsColumn.ShowInCustomizationForm = UseRoundingOption;
            this.colRoundAdj.OptionsColumn.ShowInCustomizationForm = UseRoundingOption;
            this.colFinalTotal.OptionsColumn.ShowInCustomizationForm = UseRoundingOption;

            // Later module changes re-run SetModuleFeature and save the default layout, through
            // InvokeSetModuleFeature.
            LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController.AddListener(new ModuleControllerListenerDelegate(this.InvokeSetModuleFeature), this);

            // The dbSetting parameter is captured by the anonymous delegate, so access-right
            // changes re-read the footer policy for the same database.
            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(delegate()
            {
                InvokeAccessRightChanged(dbSetting);
            }), this);
            // Applies the footer policy once at start-up; after that the listener keeps it
            // current.
            ControlSummaryFooter(dbSetting);
        }

        public void EndEdit()
        {
            // Commits any pending edit in the view, such as a tick being changed, to the data
            // source.
            GridViewUtils.UpdateData(myGridView);
        }


        public DataRow GetFocusedDataRow()
        {
            // Returns null when the focused handle has no DataRow, for example when no row is
            // focused.
            return myGridView.GetDataRow(myGridView.FocusedRowHandle);
        }

        public string BuildSQLColumnList(bool includeAllColumns)
        {
            // The SQL column list is built from the grid view's columns by ColumnViewUtils; DocKey
            // is passed in one list, and ToBeUpdate, Tick, Month and Year in another.
            return CYDETOR.TelroNex.XtraUtils.ColumnViewUtils.BuildSQLColumnListFromColumnView(myGridView.Columns.View, "", includeAllColumns, new string[] { "DocKey" }, new string[] { "ToBeUpdate", "Tick", "Month", "Year" });
        }

        /// <summary>
        /// Reads the UseTaxType registry flag once and applies it to the tax columns. The Local tax
        /// columns also require multi-currency, and when a display name is set, the tax captions
        /// are rebuilt from it.
        /// </summary>
        private void InitTaxType(DBSetting dbSetting)
        {   
            DBRegistry reg = DBRegistry.Create(dbSetting);
            bool useTaxType = reg.GetBoolean(new RegistryID.Misc.UseTaxType());
            this.colTax.Visible = useTaxType;
            this.colTax.OptionsColumn.ShowInCustomizationForm = useTaxType;
            this.colTotalExTax.Visible = useTaxType;
            this.colTotalExTax.OptionsColumn.ShowInCustomizationForm = useTaxType;
            this.colInclusive.Visible = useTaxType;
            this.colInclusive.OptionsColumn.ShowInCustomizationForm = useTaxType;

            // Local tax columns need both tax type and multi-currency; for example, tax on with
            // multi-currency off hides colLocalTax and colLocalExTax.
            bool uesLocalTaxType = useTaxType && LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController.MultiCurrency.Enable;
            if (!uesLocalTaxType)
            {
                this.colLocalTax.Visible = false;
                this.colLocalExTax.Visible = false;
            }
            // SetModuleFeature, called later in Initialize, sets colLocalTax's
            // ShowInCustomizationForm again from the multi-currency state.
            this.colLocalTax.OptionsColumn.ShowInCustomizationForm = uesLocalTaxType;
            this.colLocalExTax.OptionsColumn.ShowInCustomizationForm = uesLocalTaxType;

            if (!useTaxType)
            {
                this.colExTax.Visible = false;
            }
            this.colExTax.OptionsColumn.ShowInCustomizationForm = useTaxType;

            if (useTaxType)
            {                
                string taxDisplayName = reg.GetString(new RegistryID.Misc.TaxTypeDisplayName());
                // An empty display name keeps the captions from the designer resources.
                if (taxDisplayName.Length > 0)
                {
                    // The tax display name is inserted into each localized caption template;
                    // colTotalExTax takes no argument.
                    this.colTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxDisplayName, taxDisplayName);
                    this.colLocalTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_LocalTaxDisplayName, taxDisplayName);
                    this.colExTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_ExTaxDisplayName, taxDisplayName);
                    this.colLocalExTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_LocalExTaxDisplayName, taxDisplayName);
                    this.colTotalExTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_TotalExTaxDisplayName);
                }
            }
        }

        /// <summary>
        /// Passed to CustomizeGridLayout as its reload callback and forwarded to
        /// ReloadAllColumnsEvent subscribers.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            if (this.ReloadAllColumnsEvent != null)
                this.ReloadAllColumnsEvent(sender, e);
        }

        /// <summary>
        /// Wired to the view's CustomDrawGroupPanel in InitializeComponent, so owners can draw on
        /// the group panel through DrawGroupPanelEvent.
        /// </summary>
        private void CustomDrawGroupPanel(object sender, CustomDrawEventArgs e)
        {
            if (DrawGroupPanelEvent != null)
                this.DrawGroupPanelEvent(sender, e);
        }

        /// <summary>
        /// Builds a key from the field names that should get a group sum, then rebuilds
        /// GroupSummary only when the key differs from the last one. With multi-currency off and
        /// NetTotal, Tax and TotalExTax visible, the key is "DocNoNetTotalTaxTotalExTax". With
        /// multi-currency on and both Local columns visible, it is "DocNoLocalNetTotalLocalTax".
        /// </summary>
        private void InitGroupSummary()
        {
            StringBuilder s = new StringBuilder(40);
            // DocNo is always part of the key because a document count is always added.
            s.Append("DocNo");            
            if (this.colNetTotal.Visible && !myModuleControl.ModuleController.MultiCurrency.Enable)
                s.Append("NetTotal");
            if (this.colLocalNetTotal.Visible)
                s.Append("LocalNetTotal");
            if (this.colTax.Visible && !myModuleControl.ModuleController.MultiCurrency.Enable)
                s.Append("Tax");
            if (this.colLocalTax.Visible)
                s.Append("LocalTax");
            if (this.colTotalExTax.Visible && !myModuleControl.ModuleController.MultiCurrency.Enable)
                s.Append("TotalExTax");
            
            string groupSummaryId = s.ToString();
            // Layout fires often, so this comparison avoids clearing and re-adding summaries when
            // nothing has changed.
            if (groupSummaryId != this.myGroupSummaryId)
            {
                this.myGroupSummaryId = groupSummaryId;
                
                this.myGridView.GroupSummary.Clear();
                // Counts documents per group; "{0}" is passed into the localized text as the
                // number placeholder.
                this.myGridView.GroupSummary.Add(SummaryItemType.Count, "DocNo", null, Localizer.GetString(GridGroupSummaryItemStringId.NoOfDocs, "{0}"));
                // Each condition must match the one used in building the key above, or the key
                // would stop reflecting the summaries actually added.
                if (this.colNetTotal.Visible && !myModuleControl.ModuleController.MultiCurrency.Enable)
                    this.myGridView.GroupSummary.Add(SummaryItemType.Sum, "NetTotal", null, Localizer.GetString(GridGroupSummaryItemStringId.NetTotal, this.myDecimalSetting.GetCurrencyFormatString(0)));
                if (this.colLocalNetTotal.Visible)
                    this.myGridView.GroupSummary.Add(SummaryItemType.Sum, "LocalNetTotal", null, Localizer.GetString(GridGroupSummaryItemStringId.LocalNetTotal, this.myDecimalSetting.GetCurrencyFormatString(0)));
                if (this.colTax.Visible && !myModuleControl.ModuleController.MultiCurrency.Enable)
                    this.myGridView.GroupSummary.Add(SummaryItemType.Sum, "Tax", null, Localizer.GetString(GridGroupSummaryItemStringId.Tax, this.myDecimalSetting.GetCurrencyFormatString(0)));
                if (this.colLocalTax.Visible)
                    this.myGridView.GroupSummary.Add(SummaryItemType.Sum, "LocalTax", null, Localizer.GetString(GridGroupSummaryItemStringId.LocalTax, this.myDecimalSetting.GetCurrencyFormatString(0)));
                if (this.colTotalExTax.Visible && !myModuleControl.ModuleController.MultiCurrency.Enable)
                    this.myGridView.GroupSummary.Add(SummaryItemType.Sum, "TotalExTax", null, Localizer.GetString(GridGroupSummaryItemStringId.TotalExTax, this.myDecimalSetting.GetCurrencyFormatString(0)));
            }
        }

        private void myGridView_Layout(object sender, EventArgs e)
        {
            // Summaries are built only once data is bound; the first Layout after binding builds
            // them.
            if (this.DataSource != null)
            {
                InitGroupSummary();
            }
        }

        /// <summary>
        /// Turns a multi-row selection into ticks. A click that selects zero or one row changes
        /// nothing, and selecting three rows with Shift sets the tick field to true on all three.
        /// Ticks are only ever set here, never cleared.
        /// </summary>
        private void myGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            if (this.colCheck.Visible)
            {
                GridView view = (GridView)sender;
                int[] selectedRows = view.GetSelectedRows();
                // A single selected row is ignored, so focusing a row with a click does not tick
                // it.
                if (selectedRows == null
                    || selectedRows.Length == 0
                    || selectedRows.Length == 1)
                {
                    return;
                }

                for (int i = 0; i < selectedRows.Length; i++)
                {
                    DataRow dataRow = view.GetDataRow(selectedRows[i]);
                    // Handles that give no DataRow are skipped instead of raising an error.
                    if (dataRow != null)
                    {
                        dataRow[this.colCheck.FieldName] = true;
                    }
                }
            }
        }

        private void myGridView_CustomDrawGroupPanel(object sender, CustomDrawEventArgs e)
        {
            if (myFilterByAgentHelper != null)
                myFilterByAgentHelper.DrawFilterBySalesAgent(sender, e);
        }

        /// <summary>
        /// Used by the Cancelled column: "T" shows the localized cancelled text and any other
        /// non-null value shows blank, so only cancelled documents stand out.
        /// </summary>
        private void repositoryItemTextEdit_cancelled_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value == null) return;
            if (e.Value.ToString() == "T")
            {
                e.Value = Localizer.GetString(CashSaleStringId.Cancelled);
            }
            else
            {
                e.Value = "";
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the reference to the layout object is released here.
            if(this.myGridLayout != null)
            {
                this.myGridLayout = null;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer
        /// <summary>
        /// Builds the columns and editors. Most columns are set to AllowEdit false, the embedded
        /// navigator's edit buttons are disabled and hidden, and rows are sorted by DocDate
        /// descending. The summary types of the amount columns and all captions come from the
        /// resource file. Several columns bind to fields that differ from their names: colAgent to
        /// SalesAgent, colBonusPointAccNo to MemberNo, colBonusPointAccName to Name and gridColumn1
        /// to BranchName.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CashSaleGrid));
            this.myGridControl = new DevExpress.XtraGrid.GridControl();
            this.myGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCheck = new DevExpress.XtraGrid.Columns.GridColumn();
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
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShipVia = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShipInfo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBonusPointAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBonusPointAccName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPostToStock = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colPostToGL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit_YesNo = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colReallocatePurchaseByProject = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMonth = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colYear = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colParentAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOutstanding = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalExTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRoundAdj = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFinalTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransferFrom = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCalcDiscountOnUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInclusive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsRoundAdj = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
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
            this.repositoryItemTextEdit1,
            this.repositoryItemCheckEdit1,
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
            this.colBonusPointAccNo,
            this.colBonusPointAccName,
            this.colPostToStock,
            this.colPostToGL,
            this.colReallocatePurchaseByProject,
            this.colMonth,
            this.colYear,
            this.colSalesLocation,
            this.colAreaCode,
            this.colDebtorType,
            this.colParentAccNo,
            this.colOutstanding,
            this.colLocalExTax,
            this.colExTax,
            this.colLocalTax,
            this.colIsRoundAdj,
            this.colRoundAdj,
            this.colFinalTotal,
            this.colTransferFrom,
            this.colCalcDiscountOnUnitPrice,
            this.gridColumn1,
            this.colInclusive});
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
            this.colCheck.Name = "colCheck";
            this.colCheck.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.colCheck, "colCheck");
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
            this.colCancelled.ColumnEdit = this.repositoryItemTextEdit1;
            this.colCancelled.FieldName = "Cancelled";
            this.colCancelled.Name = "colCancelled";
            this.colCancelled.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit_cancelled_FormatEditValue);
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
            // colBonusPointAccNo
            // 
            resources.ApplyResources(this.colBonusPointAccNo, "colBonusPointAccNo");
            this.colBonusPointAccNo.FieldName = "MemberNo";
            this.colBonusPointAccNo.Name = "colBonusPointAccNo";
            this.colBonusPointAccNo.OptionsColumn.AllowEdit = false;
            // 
            // colBonusPointAccName
            // 
            resources.ApplyResources(this.colBonusPointAccName, "colBonusPointAccName");
            this.colBonusPointAccName.FieldName = "Name";
            this.colBonusPointAccName.Name = "colBonusPointAccName";
            this.colBonusPointAccName.OptionsColumn.AllowEdit = false;
            // 
            // colPostToStock
            // 
            resources.ApplyResources(this.colPostToStock, "colPostToStock");
            this.colPostToStock.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colPostToStock.FieldName = "PostToStock";
            this.colPostToStock.Name = "colPostToStock";
            this.colPostToStock.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // colPostToGL
            // 
            resources.ApplyResources(this.colPostToGL, "colPostToGL");
            this.colPostToGL.ColumnEdit = this.repositoryItemTextEdit_YesNo;
            this.colPostToGL.FieldName = "PostToGL";
            this.colPostToGL.Name = "colPostToGL";
            // 
            // repositoryItemTextEdit_YesNo
            // 
            resources.ApplyResources(this.repositoryItemTextEdit_YesNo, "repositoryItemTextEdit_YesNo");
            this.repositoryItemTextEdit_YesNo.Name = "repositoryItemTextEdit_YesNo";
            this.repositoryItemTextEdit_YesNo.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit_YesNo_FormatEditValue);
            // 
            // colReallocatePurchaseByProject
            // 
            resources.ApplyResources(this.colReallocatePurchaseByProject, "colReallocatePurchaseByProject");
            this.colReallocatePurchaseByProject.FieldName = "ReallocatePurchaseByProject";
            this.colReallocatePurchaseByProject.Name = "colReallocatePurchaseByProject";
            // 
            // colMonth
            // 
            resources.ApplyResources(this.colMonth, "colMonth");
            this.colMonth.FieldName = "Month";
            this.colMonth.Name = "colMonth";
            this.colMonth.OptionsColumn.AllowEdit = false;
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
            // 
            // colAreaCode
            // 
            resources.ApplyResources(this.colAreaCode, "colAreaCode");
            this.colAreaCode.FieldName = "AreaCode";
            this.colAreaCode.Name = "colAreaCode";
            this.colAreaCode.OptionsColumn.AllowEdit = false;
            // 
            // colDebtorType
            // 
            resources.ApplyResources(this.colDebtorType, "colDebtorType");
            this.colDebtorType.FieldName = "DebtorType";
            this.colDebtorType.Name = "colDebtorType";
            this.colDebtorType.OptionsColumn.AllowEdit = false;
            // 
            // colParentAccNo
            // 
            resources.ApplyResources(this.colParentAccNo, "colParentAccNo");
            this.colParentAccNo.FieldName = "ParentAccNo";
            this.colParentAccNo.Name = "colParentAccNo";
            this.colParentAccNo.OptionsColumn.AllowEdit = false;
            // 
            // colOutstanding
            // 
            resources.ApplyResources(this.colOutstanding, "colOutstanding");
            this.colOutstanding.FieldName = "Outstanding";
            this.colOutstanding.Name = "colOutstanding";
            this.colOutstanding.OptionsColumn.AllowEdit = false;
            // 
            // colLocalExTax
            // 
            resources.ApplyResources(this.colLocalExTax, "colLocalExTax");
            this.colLocalExTax.FieldName = "LocalExTax";
            this.colLocalExTax.Name = "colLocalExTax";
            this.colLocalExTax.OptionsColumn.AllowEdit = false;
            // 
            // colExTax
            // 
            resources.ApplyResources(this.colExTax, "colExTax");
            this.colExTax.FieldName = "ExTax";
            this.colExTax.Name = "colExTax";
            this.colExTax.OptionsColumn.AllowEdit = false;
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
            // colTransferFrom
            // 
            resources.ApplyResources(this.colTransferFrom, "colTransferFrom");
            this.colTransferFrom.FieldName = "TransferFrom";
            this.colTransferFrom.Name = "colTransferFrom";
            this.colTransferFrom.OptionsColumn.AllowEdit = false;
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
            // CashSaleGrid
            // 
            this.Controls.Add(this.myGridControl);
            this.Name = "CashSaleGrid";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_YesNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Check editor that stores "T" for checked and "F" for unchecked, and draws null as
        /// unchecked.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_CalcDiscountOnUnitPrice;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        /// <summary>
        /// Shared by the PostToGL and InclusiveTax columns; its FormatEditValue handler converts
        /// "T" into Yes or No text.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit_YesNo;
        /// <summary>
        /// Editor for the Cancelled column, formatted by
        /// repositoryItemTextEdit_cancelled_FormatEditValue.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        #endregion
        private DevExpress.XtraGrid.Columns.GridColumn colAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colAreaCode;
        private DevExpress.XtraGrid.Columns.GridColumn colAttention;
        private DevExpress.XtraGrid.Columns.GridColumn colBonusPointAccName;
        private DevExpress.XtraGrid.Columns.GridColumn colBonusPointAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colBranchCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCalcDiscountOnUnitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colCancelled;
        /// <summary>
        /// Tick column; it has no field name until TickColumnFieldName is set and is made editable
        /// in Initialize.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colCheck;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTimeStamp;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorName;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorType;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr1;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr2;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr3;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr4;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverContact;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverFax1;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverPhone1;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colExTax;
        private DevExpress.XtraGrid.Columns.GridColumn colFax1;
        private DevExpress.XtraGrid.Columns.GridColumn colFinalTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colFooter1Amt;
        private DevExpress.XtraGrid.Columns.GridColumn colFooter2Amt;
        private DevExpress.XtraGrid.Columns.GridColumn colFooter3Amt;
        private DevExpress.XtraGrid.Columns.GridColumn colInvAddr1;
        private DevExpress.XtraGrid.Columns.GridColumn colInvAddr2;
        private DevExpress.XtraGrid.Columns.GridColumn colInvAddr3;
        private DevExpress.XtraGrid.Columns.GridColumn colInvAddr4;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModified;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalExTax;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalNetTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTax;
        private DevExpress.XtraGrid.Columns.GridColumn colMonth;
        private DevExpress.XtraGrid.Columns.GridColumn colNetTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colOutstanding;
        private DevExpress.XtraGrid.Columns.GridColumn colParentAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone1;
        private DevExpress.XtraGrid.Columns.GridColumn colPostToGL;
        private DevExpress.XtraGrid.Columns.GridColumn colPostToStock;
        private DevExpress.XtraGrid.Columns.GridColumn colPrintCount;
        private DevExpress.XtraGrid.Columns.GridColumn colReallocatePurchaseByProject;
        private DevExpress.XtraGrid.Columns.GridColumn colRef;
        private DevExpress.XtraGrid.Columns.GridColumn colRefDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRemark1;
        private DevExpress.XtraGrid.Columns.GridColumn colRemark2;
        private DevExpress.XtraGrid.Columns.GridColumn colRemark3;
        private DevExpress.XtraGrid.Columns.GridColumn colRemark4;
        private DevExpress.XtraGrid.Columns.GridColumn colRoundAdj;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesExemptionExpiryDate;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesExemptionNo;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colShipInfo;
        private DevExpress.XtraGrid.Columns.GridColumn colShipVia;
        private DevExpress.XtraGrid.Columns.GridColumn colTax;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalExTax;
        private DevExpress.XtraGrid.Columns.GridColumn colTransferFrom;
        private DevExpress.XtraGrid.Columns.GridColumn colYear;
        private GridControl myGridControl;
        /// <summary>
        /// The single view of myGridControl, exposed through the GridView property.
        /// </summary>
        private GridView myGridView;
        /// <summary>
        /// Bound to BranchName.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        /// <summary>
        /// Bound to InclusiveTax, shown as Yes or No, and hidden when tax type is off.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colInclusive;
        private DevExpress.XtraGrid.Columns.GridColumn colIsRoundAdj;

    }
}
