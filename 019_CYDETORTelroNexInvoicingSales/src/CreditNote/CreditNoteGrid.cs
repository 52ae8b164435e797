/*
 * Drives a DevExpress grid that lists credit notes, shows or hides columns according to database
 * settings and enabled modules, and passes the result to an owning form. A host calls Initialize
 * once with a DBSetting, after the control sits on its form. Initialize sets field formats, sets
 * up the tax columns, records the starting positions of optional columns, then applies the module
 * features. It also subscribes to module and access-right changes, whose handlers queue their work
 * onto the control's thread with BeginInvoke. Afterwards the grid's Layout event rebuilds the
 * group summaries only when the set of summarised columns changes, and selecting several rows
 * ticks them in the tick column.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.UDF;
using CYDETOR.XtraUtils;

using DevExpress.XtraGrid;   
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote {
    public partial class CreditNoteGrid : UserControl {
        /// <summary>
        /// Signature of the group summary items now installed, built by InitGroupSummary. It starts
        /// empty and every signature begins with "DocNo", so the first Layout with data always
        /// builds the summaries.
        /// </summary>
        private string myGroupSummaryId = "";
        /// <summary>
        /// These six positions are captured once in Initialize, after InitTaxType and before
        /// SetModuleFeature first sets hidden columns to -1. SetModuleFeature puts them back when a
        /// module is switched on again. Before Initialize they are all 0.
        /// </summary>
        private int myColLocalNetTotalVisibleIndex;
        private int myColBonusPointAccNoVisibleIndex;
        private int myColBonusPointAccNameVisibleIndex;
        private int myColCurrencyCodeVisibleIndex;
        private int myColCurrencyRateVisibleIndex;
        private int myColLocalTaxVisibleIndex;
        /// <summary>
        /// Stays null when the control has no parent form at Initialize, and every use checks for
        /// null.
        /// </summary>
        private CustomizeGridLayout myGridLayout;
        private FilterByAgentHelper myFilterByAgentHelper;        
        
        protected DecimalSetting myDecimalSetting;
        protected TelroNex.Authentication.UserAuthentication myUserAuthentication;
        protected ModuleControl myModuleControl;

        public CreditNoteGrid() {
            InitializeComponent();
        }

        /// <summary>
        /// BeginInvoke queues the footer update on the control's thread and returns at once, so the
        /// listener never changes the grid directly. It needs the control's window handle to exist.
        /// </summary>
        private void InvokeAccessRightChanged(DBSetting dbSetting) {
            this.BeginInvoke(new MethodInvoker(() =>
            {
                ControlSummaryFooter(dbSetting);
            }));
        }

        private void ControlSummaryFooter(DBSetting dbSetting) {
            // Overrides the designer's ShowFooter = true with the credit note ShowSummaryFooter
            // option read through the shared policy.
            this.GridView.OptionsView.ShowFooter = SystemOptionPolicy.GetOrCreate(dbSetting).CreditNoteSystemOptionPolicy.ShowSummaryFooter;
        }

        /// <summary>
        /// Queued in the same way as the access-right handler, so column changes run on the
        /// control's thread.
        /// </summary>
        private void InvokeSetModuleFeature(ModuleController controller) {
            this.BeginInvoke(new MethodInvoker(() =>
            {
                SetModuleFeatureAndSaveGridLayout(controller);
            }));
        }

        private void SetModuleFeatureAndSaveGridLayout(ModuleController controller) {
            this.SetModuleFeature(controller);
            if (myGridLayout != null) {
                // Stores the column set just applied as the default layout, so a later reset shows
                // the columns that match the current modules.
                myGridLayout.SaveDefaultLayout();
            }
        }

        /// <summary>
        /// Applies the multi-currency and bonus-point switches. A hidden column gets VisibleIndex
        /// -1 and is dropped from the customization form, so users can't bring it back by hand. A
        /// shown column returns to the index captured in Initialize. colLocalExTax is handled only
        /// by InitTaxType.
        /// </summary>
        private void SetModuleFeature(ModuleController controller) {
            if (!controller.MultiCurrency.Enable) {

                colLocalNetTotal.VisibleIndex = -1;
                colLocalNetTotal.OptionsColumn.ShowInCustomizationForm = false;
                colCurrencyCode.VisibleIndex = -1;
                colCurrencyCode.OptionsColumn.ShowInCustomizationForm = false;
                colCurrencyRate.VisibleIndex = -1;
                colCurrencyRate.OptionsColumn.ShowInCustomizationForm = false;
                colLocalTax.VisibleIndex = -1;
                colLocalTax.OptionsColumn.ShowInCustomizationForm = false;

                #region Enable SummaryType
                // With multi-currency off, NetTotal, TotalExTax and Tax each get a Sum footer.
                colNetTotal.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colTotalExTax.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colTax.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                #endregion

            } else {

                colCurrencyCode.VisibleIndex = this.myColCurrencyCodeVisibleIndex;
                colCurrencyCode.OptionsColumn.ShowInCustomizationForm = true;
                colCurrencyRate.VisibleIndex = this.myColCurrencyRateVisibleIndex;
                colCurrencyRate.OptionsColumn.ShowInCustomizationForm = true;
                colLocalTax.VisibleIndex = this.myColLocalTaxVisibleIndex;
                colLocalTax.OptionsColumn.ShowInCustomizationForm = true;
                colLocalNetTotal.VisibleIndex = this.myColLocalNetTotalVisibleIndex;
                colLocalNetTotal.OptionsColumn.ShowInCustomizationForm = true;

                #region Disable SummaryType
                // With multi-currency on, these three footers are cleared. Only the local-currency
                // columns keep the summaries the designer resources gave them.
                colNetTotal.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colTotalExTax.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colTax.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;                
                #endregion

            }

            // Bonus point on or off controls the member number and member name columns the same
            // way.
            if (!controller.BonusPoint.Enable) {

                colMemberNo.VisibleIndex = -1;
                colMemberName.VisibleIndex = -1;
                colMemberNo.OptionsColumn.ShowInCustomizationForm = false;
                colMemberName.OptionsColumn.ShowInCustomizationForm = false;

            } else {

                colMemberNo.VisibleIndex = this.myColBonusPointAccNoVisibleIndex;
                colMemberNo.OptionsColumn.ShowInCustomizationForm = true;
                colMemberName.VisibleIndex = this.myColBonusPointAccNameVisibleIndex;
                colMemberName.OptionsColumn.ShowInCustomizationForm = true;

            }
        }

        #region Set/Get Property
        [Description("The DataSource of the GridControl")]
        [DefaultValue(null)]
        [Category("User Control")]
        public object DataSource {
            get { return myGridControl.DataSource; }
            set { myGridControl.DataSource = value; }
        }

        [Description("The Main GridControl")]
        [Category("User Control")]
        public GridControl GridControl {
            get { return myGridControl; }
        }

        [Description("The Main GridView")]
        [Category("User Control")]
        public DevExpress.XtraGrid.Views.Grid.GridView GridView {
            get { return myGridView; }
        }

        [Description("Specify the FieldName of the Tick Column, this property will be used if the ShowTickColumn is True.")]
        [Category("User Control")]
        [DefaultValue("Tick")]
        public string TickColumnFieldName {
            get { return colCheck.FieldName; }
            // Changing the bound field also blanks the caption, so the tick column header stays
            // empty whatever field it uses.
            set { colCheck.FieldName = value; colCheck.Caption = " "; }
        }

        [Description("Specify whether the Tick Column will be show or hide, default is hide.")]
        [Category("User Control")]
        [DefaultValue(false)]
        public bool ShowTickColumn {
            get { return colCheck.Visible; }
            // Multi-select follows the tick column: turning it off also turns off multi-row
            // selection, which myGridView_SelectionChanged relies on. When shown, the column moves
            // to the first position.
            set {
                colCheck.Visible = value;
                myGridView.OptionsSelection.MultiSelect = value;
                if (value) colCheck.VisibleIndex = 0;
            }
        }

        [Description("Specify whether the Transfer From Column will be show in the Customization Form, default is true.")]
        [Category("User Control")]
        [DefaultValue(true)]
        public bool ShowTransferColumnsInCustomizationForm {
            get { return colTransferFrom.OptionsColumn.ShowInCustomizationForm; }
            set { colTransferFrom.OptionsColumn.ShowInCustomizationForm = value; }
        }

        [Description("The CustomizeGridLayout object of the main GridView.")]
        [Category("User Control")]
        [DefaultValue(null)]
        [Browsable(false)]
        public CustomizeGridLayout GridLayout {
            get { return myGridLayout; }
        }
        #endregion

        #region On Event
        [Description("Occurs whenever there is a new column appears on the grid.")]
        [Category("User Control")]
        public event EventHandler ReloadAllColumnsEvent;

        [Description("Occurs whenever there is a manually custom draw string on the grid group panel.")]
        [Category("User Control")]
        public event DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler DrawGroupPanelEvent;
        #endregion

        #region Event Handler
        /// <summary>
        /// Formats the PostToGL and InclusiveTax cells: "T" shows the localized Yes, any other
        /// non-null value shows No, and null is left as it is.
        /// </summary>
        private void repositoryItemTextEdit_YesNo_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e) {
            if (e.Value != null) {
                if (e.Value.ToString() == "T")
                    e.Value = Localizer.GetString(CYDETORStringId.Yes);
                else
                    e.Value = Localizer.GetString(CYDETORStringId.No);
            }
        }
        #endregion

        #region Public Method
        /// <summary>
        /// The order matters. InitTaxType runs before the column positions are captured, and the
        /// capture runs before SetModuleFeature, which overwrites VisibleIndex with -1. Calling
        /// Initialize twice registers the listeners again.
        /// </summary>
        public void Initialize(DBSetting dbSetting) {
            myFilterByAgentHelper = new FilterByAgentHelper(dbSetting);
            this.myGridControl.ForceInitialize();
            InitTaxType(dbSetting);
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            myUserAuthentication = TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            myModuleControl = ModuleControl.GetOrCreate(dbSetting);

            // Links each amount, rate and date field to a named format kind. InitControls then
            // applies these formats to the columns of this control.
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
            formControlUtil.AddField("CurrencyRate", "CurrencyRate");
            formControlUtil.AddField("SalesExemptionExpiryDate", "Date");
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("LastModified", "DateTime");
            formControlUtil.AddField("CreatedTimeStamp", "DateTime");

            formControlUtil.InitControls(this);
            new UDFUtil(dbSetting).SetupReadOnlyGrid(myGridView, "CN", false);

            // Set after the UDF and control setup, so these are the last values applied to the
            // tick column and it stays editable in an otherwise read-only grid.
            colCheck.OptionsColumn.ReadOnly = false;
            colCheck.OptionsColumn.AllowEdit = true;

            if (this.ParentForm != null) {
                // The form name is passed as the first identifier, so layouts are kept per host
                // form. ReloadAllColumns is handed over so layout changes can raise
                // ReloadAllColumnsEvent.
                myGridLayout = new CustomizeGridLayout(dbSetting, this.ParentForm.Name, myGridView, new EventHandler(ReloadAllColumns));
            }

            myColLocalNetTotalVisibleIndex = colLocalNetTotal.VisibleIndex;
            myColBonusPointAccNameVisibleIndex = colMemberName.VisibleIndex;
            myColBonusPointAccNoVisibleIndex = colMemberNo.VisibleIndex;
            myColCurrencyCodeVisibleIndex = colCurrencyCode.VisibleIndex;
            myColCurrencyRateVisibleIndex = colCurrencyRate.VisibleIndex;
            myColLocalTaxVisibleIndex = colLocalTax.VisibleIndex;

            this.SetModuleFeature(myModuleControl.ModuleController);

            // A nonzero 5-cent rounding option lets users add the rounding flag, rounding amount
            // and final total columns from the customization form. A zero option keeps them out.
            bool prompt = DBRegistry.Create(dbSetting).GetInt32(new CreditNote5CentsRoundingOption()) != 0;
            this.colIsRoundAdj.OptionsColumn.ShowInCustomizationForm = prompt;
            this.colRoundAdj.OptionsColumn.ShowInCustomizationForm = prompt;
            this.colFinalTotal.OptionsColumn.ShowInCustomizationForm = prompt;
           
            // Both listeners are registered with this control as the second argument. Their
            // handlers only queue work through BeginInvoke.
            ModuleControl.GetOrCreate(dbSetting).ModuleController.AddListener(new ModuleControllerListenerDelegate(InvokeSetModuleFeature), this);
            myUserAuthentication.AccessRight.AddListener(() =>
            {
                InvokeAccessRightChanged(dbSetting);
            }, this);

            // Sets the starting footer state. Later access-right changes run the same method
            // through InvokeAccessRightChanged.
            this.ControlSummaryFooter(dbSetting);
        }

        public void EndEdit() {
            // Writes any pending cell edit, such as a tick, back to the data source before the
            // host reads rows.
            GridViewUtils.UpdateData(myGridView);
        }

        public DataRow GetFocusedDataRow() {
            // Uses the view's focused row handle, so the result follows the current sort and
            // grouping.
            return myGridView.GetDataRow(myGridView.FocusedRowHandle);
        }

        public string BuildSQLColumnList(bool includeAllColumns) {
            // Builds the column list from the view's columns. DocKey and DebtorCode go in one
            // array; the tick field names ToBeUpdate and Tick go in the other, along with Month
            // and Year.
            return ColumnViewUtils.BuildSQLColumnListFromColumnView(myGridView.Columns.View, "", includeAllColumns, new string[] { "DocKey", "DebtorCode" }, new string[] { "ToBeUpdate", "Tick", "Month", "Year" });
        }
        #endregion

        #region Private Method
        /// <summary>
        /// The UseTaxType registry flag shows or hides the tax, total-excluding-tax and inclusive
        /// columns, and decides whether they appear in the customization form.
        /// </summary>
        private void InitTaxType(DBSetting dbSetting) {
            DBRegistry registry = DBRegistry.Create(dbSetting);
            bool useTaxType = registry.GetBoolean(new UseTaxType());
            colTax.Visible = useTaxType;
            colTax.OptionsColumn.ShowInCustomizationForm = useTaxType;
            colTotalExTax.Visible = useTaxType;
            colTotalExTax.OptionsColumn.ShowInCustomizationForm = useTaxType;
            colInclusive.Visible = useTaxType;
            colInclusive.OptionsColumn.ShowInCustomizationForm = useTaxType;

            // Local tax columns need both tax type and multi-currency. For example, tax type on
            // with multi-currency off hides LocalTax and LocalExTax and takes them out of the
            // customization form.
            bool multiCurrencyEnable = useTaxType && ModuleControl.GetOrCreate(dbSetting).ModuleController.MultiCurrency.Enable;

            if (!multiCurrencyEnable) {
                colLocalTax.Visible = false;
                colLocalExTax.Visible = false;
            }
            colLocalTax.OptionsColumn.ShowInCustomizationForm = multiCurrencyEnable;
            colLocalExTax.OptionsColumn.ShowInCustomizationForm = multiCurrencyEnable;

            if (!useTaxType) {
                colExTax.Visible = false;
            }
            colExTax.OptionsColumn.ShowInCustomizationForm = useTaxType;   

            if (useTaxType) {
                colTotalExTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_TotalExTaxDisplayName);
                string taxTypeDisplayName = registry.GetString(new TaxTypeDisplayName());
                // An empty display name keeps the resource captions for the four tax columns. Only
                // the TotalExTax caption is always replaced.
                if (taxTypeDisplayName.Length > 0) {
                    colTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxDisplayName, taxTypeDisplayName);
                    colLocalTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_LocalTaxDisplayName, taxTypeDisplayName);
                    colExTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_ExTaxDisplayName, taxTypeDisplayName);
                    colLocalExTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_LocalExTaxDisplayName, taxTypeDisplayName);
                }
            }
        }

        /// <summary>
        /// Passes the layout's reload notice on to subscribers of ReloadAllColumnsEvent. With no
        /// subscribers nothing happens.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e) {
            if (this.ReloadAllColumnsEvent != null) {
                this.ReloadAllColumnsEvent(sender, e);
            }
        }

        /// <summary>
        /// Wired in the designer to the view's CustomDrawGroupPanel. It only forwards the event to
        /// DrawGroupPanelEvent subscribers.
        /// </summary>
        private void CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e) {
            if (this.DrawGroupPanelEvent != null) {
                this.DrawGroupPanelEvent(sender, e);
            }
        }

        /// <summary>
        /// Builds a signature of the summaries to show and rebuilds only when it changes, since
        /// Layout fires often. Example: multi-currency off with NetTotal, Tax and TotalExTax
        /// visible and LocalNetTotal and LocalTax hidden gives "DocNoNetTotalTaxTotalExTax", which
        /// yields a count plus three sums.
        /// </summary>
        private void InitGroupSummary() {
            const string sumItems = "DocNo";
            StringBuilder sb = new StringBuilder(40);
            sb.Append(sumItems);
            // With multi-currency on, the non-local totals are left out of the group summaries,
            // matching the cleared footers in SetModuleFeature.
            if (colNetTotal.Visible && !myModuleControl.ModuleController.MultiCurrency.Enable) {
                sb.Append("NetTotal");
            }
            if (colLocalNetTotal.Visible) {
                sb.Append("LocalNetTotal");
            }
            if (colTax.Visible && !myModuleControl.ModuleController.MultiCurrency.Enable) {
                sb.Append("Tax");
            }
            if (colLocalTax.Visible) {
                sb.Append("LocalTax");
            }
            if (colTotalExTax.Visible && !myModuleControl.ModuleController.MultiCurrency.Enable) {
                sb.Append("TotalExTax");
            }

            string buildString = sb.ToString();
            if (buildString != myGroupSummaryId) {
                myGroupSummaryId = buildString;
                // Clears the summaries before adding, so rebuilding never leaves duplicate items.
                myGridView.GroupSummary.Clear();
                // The document count uses DocNo, which always has a value, so each group shows how
                // many credit notes it holds.
                myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, sumItems, null, Localizer.GetString(GridGroupSummaryItemStringId.NumberOfDocument, "{0}"));
                if (colNetTotal.Visible && !myModuleControl.ModuleController.MultiCurrency.Enable) {
                    // Currency format 0 from the decimal setting sets the number format of each
                    // summed amount.
                    myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "NetTotal", null, Localizer.GetString(GridGroupSummaryItemStringId.TotalNetAmount, myDecimalSetting.GetCurrencyFormatString(0)));
                }
                if (colLocalNetTotal.Visible) {
                    myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalNetTotal", null, Localizer.GetString(GridGroupSummaryItemStringId.TotalLocalNetAmount, myDecimalSetting.GetCurrencyFormatString(0)));
                }
                if (colTax.Visible && !myModuleControl.ModuleController.MultiCurrency.Enable) {
                    myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "Tax", null, Localizer.GetString(GridGroupSummaryItemStringId.TotalTaxAmount, myDecimalSetting.GetCurrencyFormatString(0)));
                }
                if (colLocalTax.Visible) {
                    myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalTax", null, Localizer.GetString(GridGroupSummaryItemStringId.TotalLocalTaxAmount, myDecimalSetting.GetCurrencyFormatString(0)));
                }
                if (colTotalExTax.Visible && !myModuleControl.ModuleController.MultiCurrency.Enable) {
                    myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "TotalExTax", null, Localizer.GetString(GridGroupSummaryItemStringId.TotalAmountExTaxInclusive, myDecimalSetting.GetCurrencyFormatString(0)));
                }
            }
        }

        private void myGridView_Layout(object sender, EventArgs e) {
            // InitGroupSummary reads myModuleControl and myDecimalSetting, so a data source is
            // taken to mean Initialize has run.
            if (DataSource != null) {
                InitGroupSummary();
            }
        }

        /// <summary>
        /// When the tick column is visible and two or more rows are selected, each selected row's
        /// tick field is set to true. Ticks are never cleared here. A single-row selection does
        /// nothing, so one click doesn't tick a row. For example, shift-selecting three rows ticks
        /// all three.
        /// </summary>
        private void myGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e) {
            if (colCheck.Visible) {
                DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
                int[] selectedRowHandle = view.GetSelectedRows();
                if (selectedRowHandle == null || selectedRowHandle.Length == 0 || selectedRowHandle.Length == 1)
                    return;
                for (int index = 0; index < selectedRowHandle.Length; index++) {
                    DataRow dataRow = view.GetDataRow(selectedRowHandle[index]);
                    if (dataRow != null) {
                        dataRow[colCheck.FieldName] = true;
                    }
                }
            }
        }

        private void myGridView_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e) {
            // The helper exists only after Initialize, hence the null check.
            if (myFilterByAgentHelper != null) {
                myFilterByAgentHelper.DrawFilterBySalesAgent(sender, e);
            }
        }

        /// <summary>
        /// Cells whose value is "T" show the localized Cancelled text. Any other non-null value
        /// shows blank, so only cancelled credit notes stand out.
        /// </summary>
        private void repositoryItemTextEdit_cancelled_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e) {
            if (e.Value != null) {
                if (e.Value.ToString() == "T")
                    e.Value = Localizer.GetString(CreditNoteStringId.Cancelled);
                else
                    e.Value = "";
            }
        }
        #endregion
    }
}
