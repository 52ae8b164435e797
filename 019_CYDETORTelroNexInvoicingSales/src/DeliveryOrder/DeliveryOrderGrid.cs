/*
 * Shows document rows in a read-only DevExpress grid with an optional tick column, turns "T"/other
 * flag values into localized text, and keeps footer and group totals in line with the
 * multi-currency and tax-type settings. Initialize must run once after the designer code has built
 * the columns. It applies the tax-type column rules, the field formats and the group summaries,
 * captures where the currency columns sit, and then applies the module features. It also registers
 * listeners that re-apply those features and the footer setting later, queued onto the control's
 * thread with BeginInvoke. The grid's Layout event rebuilds the group summaries whenever the set
 * of visible total columns has changed.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.IO;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;

using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controller;
using CYDETOR.Controls;

#endregion

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder
{
    public partial class DeliveryOrderGrid : UserControl
    {
        /// <summary>
        /// These four fields record the VisibleIndex of the multi-currency columns as captured by
        /// Initialize. SetModuleFeature uses them to put the columns back when multi-currency is
        /// turned on after having been off. A captured value of -1 means the column was already
        /// hidden, so restoring it keeps it hidden.
        /// </summary>
        private int myColLocalNetTotalVisibleIndex;
        private int myColCurrencyCodeVisibleIndex;
        private int myColCurrencyRateVisibleIndex;
        private int myColLocalTaxVisibleIndex;
        /// <summary>
        /// Set by Initialize only when the control already has a parent form, and stays null
        /// otherwise, so every use of it checks for null first.
        /// </summary>
        private CustomizeGridLayout myGridLayout;

        #region Constructor, Destructor, Overrides

        /// <summary>
        /// Builds only the designer columns; the grid has no formats, summaries or module rules
        /// until Initialize(DBSetting) is called.
        /// </summary>
        public DeliveryOrderGrid()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Drops the layout reference so the layout object is no longer held by this control
            // once it is disposed.
            if (this.myGridLayout != null)
            {
                this.myGridLayout = null;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Queues the footer update with BeginInvoke, so it runs on the thread that owns the
        /// control no matter which thread raised the access-right change.
        /// </summary>
        private void InvokeAccessRightChanged(DBSetting dbSetting)
        {
            this.BeginInvoke(new System.Windows.Forms.MethodInvoker(delegate
            {
                this.ControlSummaryFooter(dbSetting);
            }));
        }

        private void ControlSummaryFooter(DBSetting dbSetting)
        {
            // Overrides the designer's ShowFooter = true with the delivery-order system option,
            // which lets a setting hide the footer totals entirely.
            this.GridView.OptionsView.ShowFooter = SystemOptionPolicy.GetOrCreate(dbSetting).DeliveryOrderSystemOptionPolicy.ShowSummaryFooter;
        }

        private void InvokeSetModuleFeature(ModuleController controller)
        {
            // Same queuing as InvokeAccessRightChanged, used for module controller changes so the
            // column changes happen on the control's thread.
            this.BeginInvoke(new System.Windows.Forms.MethodInvoker(delegate
            {
                this.SetModuleFeatureAndSaveGridLayout(controller);
            }));
        }

        private void SetModuleFeatureAndSaveGridLayout(ModuleController controller)
        {
            // The feature must be applied before the default layout is saved, so that the saved
            // default already reflects which currency columns are now shown or hidden.
            this.SetModuleFeature(controller);

            // Save the default layout after the module feature has been changed.
            if (this.myGridLayout != null)
            {
                this.myGridLayout.SaveDefaultLayout();
            }
        }

        /// <summary>
        /// With multi-currency off, the four currency and local-amount columns are hidden and left
        /// out of the customization form, and NetTotal, TotalExTax and Tax get Sum footers. With it
        /// on, the columns return to their captured positions and those three footers are set to
        /// None, which leaves the local totals as the only summed amounts.
        /// </summary>
        private void SetModuleFeature(ModuleController controller)
        {
            if (!controller.MultiCurrency.Enable)
            {
                // A VisibleIndex of -1 hides the column; clearing ShowInCustomizationForm stops
                // the user from dragging it back in.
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
                // Restores the positions captured in Initialize, which must already have run;
                // before that, every captured index is 0.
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
        }

        #endregion

        #region Public Properties

        [Category("User Control")]
        [DefaultValue(null)]
        [Description("The DataSource of the GridControl")]
        public Object DataSource
        {
            get { return this.myGridControl.DataSource; }
            // Passed straight to the grid control. myGridView_Layout rebuilds the group summaries
            // only while this value is non-null.
            set { this.myGridControl.DataSource = value; }
        }

        [Category("User Control")]
        [Description("The Main GridControl")]
        public GridControl GridControl
        {
            get { return this.myGridControl; }
        }

        [Category("User Control")]
        [Description("The Main GridView")]
        public GridView GridView
        {
            get { return this.myGridView; }
        }

        [Category("User Control")]
        [DefaultValue("Tick")]
        [Description("Specify the FieldName of the Tick Column, this property will be used if the ShowTickColumn is True.")]
        public String TickColumnFieldName
        {
            get { return this.colCheck.FieldName; }
            // The caption is blanked on every assignment, so the tick column header never shows a
            // resource caption.
            set
            {
                this.colCheck.FieldName = value;
                this.colCheck.Caption = " ";
            }
        }

        [Category("User Control")]
        [DefaultValue(false)]
        [Description("Specify whether the Tick Column will be show or hide, default is hide.")]
        public Boolean ShowTickColumn
        {
            get { return this.colCheck.Visible; }
            // Turning the column on also enables multi-select and moves it to the first position.
            // Turning it off disables multi-select, and the column's position is not restored.
            set
            {
                this.colCheck.Visible = value;
                this.myGridView.OptionsSelection.MultiSelect = value;

                if (value)
                    this.colCheck.VisibleIndex = 0;
            }
        }

        [Category("User Control")]
        [DefaultValue(true)]
        [Description("Specify whether the Transfer From and Transfer To Column will be show in the Customization Form, default is true.")]
        public Boolean ShowTransferColumnsInCustomizationForm
        {
            get { return this.colTransferFrom.OptionsColumn.ShowInCustomizationForm; }
            set
            {
                this.colTransferFrom.OptionsColumn.ShowInCustomizationForm = value;
                this.colTransferTo.OptionsColumn.ShowInCustomizationForm = value;
            }
        }

        /// <summary>
        /// Holds the key of the group summary set that was last built. Because it starts empty and
        /// every new key begins with "DocNo", the first InitGroupSummary call always builds the
        /// set.
        /// </summary>
        string myGroupSummaryId = "";

        [Category("User Control")]
        [DefaultValue(null)]
        [Browsable(false)]
        [Description("The CustomizeGridLayout object of the main GridView.")]
        public CustomizeGridLayout GridLayout
        {
            get { return this.myGridLayout; }
        }

        #endregion

        #region Overridable Events

        /// <summary>	
        /// Occurs whenever there is a new column appears on the grid. 
        /// </summary>
        [Category("User Control")]
        [Description("Occurs whenever there is a new column appears on the grid.")]
        public event EventHandler ReloadAllColumnsEvent;

        /// <summary>
        /// Occurs whenever there is a manually custom draw string on the grid group panel.
        /// </summary>
        [Category("User Control")]
        [Description("Occurs whenever there is a manually custom draw string on the grid group panel.")]
        public event CustomDrawEventHandler DrawGroupPanelEvent;

        /// <summary>
        /// Bound through repositoryItemTextEdit_YesNo to the PostToStock, Transferable and
        /// InclusiveTax columns. Only "T" shows the localized Yes. Any other non-null value, such
        /// as "F" or DBNull (whose ToString gives ""), shows No, while null is left unchanged so
        /// the cell stays blank.
        /// </summary>
        private void repositoryItemTextEdit_Transferable_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value == null)
                return;

            if (e.Value.ToString() == "T")
                e.Value = Localizer.GetString(CYDETORStringId.Yes);
            else
                e.Value = Localizer.GetString(CYDETORStringId.No);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Order matters here. The tax-type visibility must be settled before InitGroupSummary
        /// reads column visibility. The visible indexes must then be captured before
        /// SetModuleFeature can set them to -1, and myModuleControl and myDecimalSetting must exist
        /// before InitGroupSummary uses them.
        /// </summary>
        public void Initialize(DBSetting dbSetting)
        {
            this.myFilterByAgentHelper = new FilterByAgentHelper(dbSetting);

            // Makes the grid finish its own initialization, so that the column changes below apply
            // to a fully built view.
            this.myGridControl.ForceInitialize();
            this.InitTaxType(dbSetting);

            this.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            this.myModuleControl = ModuleControl.GetOrCreate(dbSetting);

            // Registers display formats by field name, covering currency amounts, the currency
            // rate, dates and date-times; InitControls then applies them to this control's grid.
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

            this.InitGroupSummary();
            new UDF.UDFUtil(dbSetting).SetupReadOnlyGrid(this.myGridView, "DO", false);

            // These lines come after the read-only grid setup, so the tick column stays editable
            // even though every other column is read-only.
            this.colCheck.OptionsColumn.ReadOnly = false;
            this.colCheck.OptionsColumn.AllowEdit = true;

            if (this.ParentForm != null)
            {
                // The layout is keyed by the parent form's name. Without a parent form, no layout
                // is kept and GridLayout returns null.
                this.myGridLayout = new CustomizeGridLayout(dbSetting, this.ParentForm.Name, this.myGridView, new EventHandler(this.ReloadAllColumns));
            }

            // At this point the columns still hold their designer and tax-type visibility, so the
            // captured indexes are the positions to restore when multi-currency is on.
            this.myColLocalNetTotalVisibleIndex = this.colLocalNetTotal.VisibleIndex;
            this.myColCurrencyCodeVisibleIndex = this.colCurrencyCode.VisibleIndex;
            this.myColCurrencyRateVisibleIndex = this.colCurrencyRate.VisibleIndex;
            this.myColLocalTaxVisibleIndex = this.colLocalTax.VisibleIndex;

            // Applies the current module state once now; the listener registered next re-applies
            // it and saves the default layout whenever the controller changes.
            this.SetModuleFeature(this.myModuleControl.ModuleController);
            
            ModuleControl.GetOrCreate(dbSetting).ModuleController.AddListener(new ModuleControllerListenerDelegate(InvokeSetModuleFeature), this);

            this.myUserAuthentication.AccessRight.AddListener(delegate(){
                this.InvokeAccessRightChanged(dbSetting);
            }, this);

            // Applies the footer setting immediately, because the access-right listener above only
            // reacts to later changes.
            this.ControlSummaryFooter(dbSetting);
        }

        public void EndEdit()
        {
            // Pushes any pending cell edit, such as a tick in progress, into the bound data before
            // the caller reads it.
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.myGridView);
        }

        public DataRow GetFocusedDataRow()
        {
            // Returns null when the focused row has no data row behind it, for example when a
            // group row has the focus.
            return this.myGridView.GetDataRow(this.myGridView.FocusedRowHandle);
        }

        public string BuildSQLColumnList(bool includeAllColumns)
        {
            // Builds the column list from the grid's columns, handing the shared builder two fixed
            // field lists (DocKey, DebtorCode and ToBeUpdate, Tick, Month, Year) and forwarding
            // includeAllColumns unchanged.
            return ColumnViewUtils.BuildSQLColumnListFromColumnView(this.myGridView.Columns.View, "", includeAllColumns, new string[] { "DocKey", "DebtorCode", }, new string[] { "ToBeUpdate", "Tick", "Month", "Year", });
        }

        #endregion

        #region Private Procedures

        private RepositoryItemCheckEdit repositoryItemCheckEdit1;

        protected ModuleControl myModuleControl;

        /// <summary>
        /// For example, with the tax-type flag on and multi-currency off, Tax, TotalExTax and
        /// Inclusive are shown, while LocalTax and LocalExTax are hidden and removed from the
        /// customization form. When the flags allow a column, its Visible setting is not forced to
        /// true and keeps its designer value.
        /// </summary>
        void InitTaxType(DBSetting dbSetting)
        {
            DBRegistry reg = DBRegistry.Create(dbSetting);
            Boolean enableArTaxType = reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            this.colTax.Visible = enableArTaxType;
            this.colTax.OptionsColumn.ShowInCustomizationForm = enableArTaxType;
            this.colTotalExTax.Visible = enableArTaxType;
            this.colTotalExTax.OptionsColumn.ShowInCustomizationForm = enableArTaxType;
            this.colInclusive.Visible = enableArTaxType;
            this.colInclusive.OptionsColumn.ShowInCustomizationForm = enableArTaxType;

            // Local tax columns are allowed only when both the tax-type flag and multi-currency
            // are on.
            Boolean canEnableLocalTaxFields = enableArTaxType && ModuleControl.GetOrCreate(dbSetting).ModuleController.MultiCurrency.Enable;
            if (!canEnableLocalTaxFields)
            {
                this.colLocalTax.Visible = false;
                this.colLocalExTax.Visible = false;
            }
            this.colLocalTax.OptionsColumn.ShowInCustomizationForm = canEnableLocalTaxFields;
            this.colLocalExTax.OptionsColumn.ShowInCustomizationForm = canEnableLocalTaxFields;

            if (!enableArTaxType)
                this.colExTax.Visible = false;
            this.colExTax.OptionsColumn.ShowInCustomizationForm = enableArTaxType;

            if (enableArTaxType)
            {
                this.colTotalExTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_TotalExTaxDisplayName);

                String taxTypeDisplayName = reg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxTypeDisplayName());
                
                // With an empty display name, the tax captions from the resources stay in place,
                // and only the TotalExTax caption is replaced.
                if (taxTypeDisplayName.Length > 0)
                {
                    this.colTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxDisplayName, taxTypeDisplayName);
                    this.colLocalTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_LocalTaxDisplayName, taxTypeDisplayName);
                    this.colExTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_ExTaxDisplayName, taxTypeDisplayName);
                    this.colLocalExTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_LocalExTaxDisplayName, taxTypeDisplayName);
                }
            }
        }

        void ReloadAllColumns(Object sender, EventArgs e)
        {
            // Passed to CustomizeGridLayout as its callback, so layout reloads reach subscribers
            // of ReloadAllColumnsEvent.
            if (this.ReloadAllColumnsEvent != null)
                this.ReloadAllColumnsEvent.Invoke(sender, e);
        }

        void CustomDrawGroupPanel(object sender, CustomDrawEventArgs e)
        {
            // Wired to the view's CustomDrawGroupPanel in the designer, so drawing the group panel
            // is left entirely to DrawGroupPanelEvent subscribers.
            if (this.DrawGroupPanelEvent != null)
                this.DrawGroupPanelEvent.Invoke(sender, e);
        }

        /// <summary>
        /// Builds a key by appending the field names of the summaries that would be added. For
        /// example, with multi-currency off and NetTotal and Tax visible but TotalExTax hidden, the
        /// key is "DocNoNetTotalTax". The list is cleared and rebuilt only when the key changes,
        /// because the Layout event calls this often. The conditions used to build the key must
        /// match the Add conditions below, or a needed rebuild would be skipped.
        /// </summary>
        void InitGroupSummary()
        {
            StringBuilder s = new StringBuilder();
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

            String newGroupSummaryId = s.ToString();

            if (myGroupSummaryId != newGroupSummaryId)
            {
                this.myGridView.GroupSummary.Clear();

                // The document count is always the first group summary, whatever the currency and
                // tax settings are.
                this.myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "DocNo", null, Localizer.GetString(GridGroupSummaryItemStringId.CountDisplayFormat, "{0}"));
                if (this.colNetTotal.Visible && !myModuleControl.ModuleController.MultiCurrency.Enable)
                    this.myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "NetTotal", null, Localizer.GetString(GridGroupSummaryItemStringId.NetTotalDisplayFormat, myDecimalSetting.GetCurrencyFormatString()));

                if (this.colLocalNetTotal.Visible)
                    this.myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalNetTotal", null, Localizer.GetString(GridGroupSummaryItemStringId.LocalNetTotalDisplayFormat, myDecimalSetting.GetCurrencyFormatString()));

                if (this.colTax.Visible && !myModuleControl.ModuleController.MultiCurrency.Enable)
                    this.myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "Tax", null, Localizer.GetString(GridGroupSummaryItemStringId.TaxDisplayFormat, myDecimalSetting.GetCurrencyFormatString()));

                if (this.colLocalTax.Visible)
                    this.myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalTax", null, Localizer.GetString(GridGroupSummaryItemStringId.LocalTaxDisplayFormat, myDecimalSetting.GetCurrencyFormatString()));

                if (this.colTotalExTax.Visible && !myModuleControl.ModuleController.MultiCurrency.Enable)
                    this.myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "TotalExTax", null, Localizer.GetString(GridGroupSummaryItemStringId.TotalExTaxDisplayFormat, myDecimalSetting.GetCurrencyFormatString()));

                this.myGroupSummaryId = newGroupSummaryId;
            }
        }

        private void myGridView_Layout(object sender, EventArgs e)
        {
            // Skipped until data is bound, because the group summaries depend on column visibility
            // and on settings that are loaded by Initialize.
            if (this.DataSource != null)
            {
                this.InitGroupSummary();
            }
        }

        /// <summary>
        /// Acts only while the tick column is visible and two or more rows are selected, and then
        /// sets the tick field to true on each selected data row. A single selection leaves the
        /// ticks alone, and ticks are never cleared here.
        /// </summary>
        private void myGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            if (colCheck.Visible)
            {
                GridView focusedView = (GridView)sender;
                int[] indexes = focusedView.GetSelectedRows();
                if (indexes == null || indexes.Length == 0 || indexes.Length == 1)
                {
                    return;
                }
                else
                {
                    for (int i = 0; i < indexes.Length; i++)
                    {
                        DataRow row = focusedView.GetDataRow(indexes[i]);
                        if (row != null)
                        {
                            row[this.colCheck.FieldName] = true;
                        }
                    }
                }
            }
        }

        FilterByAgentHelper myFilterByAgentHelper;

        private void myGridView_CustomDrawGroupPanel(object sender, CustomDrawEventArgs e)
        {
            // The helper exists only after Initialize, so before that call nothing is drawn here.
            if (this.myFilterByAgentHelper != null)
                this.myFilterByAgentHelper.DrawFilterBySalesAgent(sender, e);
        }

        protected DecimalSetting myDecimalSetting;

        /// <summary>
        /// A value of "T" shows the localized cancelled text, while any other non-null value shows
        /// an empty string, so rows that are not cancelled appear blank.
        /// </summary>
        private void repositoryItemTextEdit_cancelled_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value == null)
                return;

            if (e.Value.ToString() == "T")
                e.Value = Localizer.GetString(DeliveryOrderStringId.Cancelled);
            else
                e.Value = "";
        }



        protected UserAuthentication myUserAuthentication;

        #endregion
        
    }
}
