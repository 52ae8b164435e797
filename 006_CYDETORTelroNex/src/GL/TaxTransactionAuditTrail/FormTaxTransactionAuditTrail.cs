/*
 * Runs a tax transaction audit inquiry form. The constructor copies the saved criteria of a
 * TaxTransactionAuditTrail object into the filter editors. The Inquiry button checks those
 * editors, writes them back through the same Criteria property, runs the inquiry and binds the
 * result table to the grid. Preview, print and report design all use that same object, and preview
 * and print first run an inquiry if the grid has never been bound. Grid summaries, column
 * visibility and the Design Report menu item are set at construction from decimal, module and
 * access-right settings. Settings are saved when the form closes, and double-clicking a row opens
 * its document.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Application;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.ActivityStream;


namespace CYDETOR.TelroNex.GL.TaxTransactionAuditTrail
{   
    [SingleInstanceThreadForm]
    public partial class FormTaxTransactionAuditTrail : XtraForm
    {        
        /// <summary>
        /// Connection settings passed to every settings, registry, report, activity-log and
        /// document-open call in this form.
        /// </summary>
        private DBSetting myDBSetting;        
        /// <summary>
        /// Holds the criteria, the inquiry result table and the report option for the life of the
        /// form. It is set to null after its settings are saved on close.
        /// </summary>
        private TaxTransactionAuditTrail myTaxTransactionAudit;        
        /// <summary>
        /// Records which mouse button went down on the grid, so a double-click only drills down
        /// when the left button was used.
        /// </summary>
        private MouseDownHelper myMouseDownHelper = null;        
        /// <summary>
        /// Supplies the currency format string used by every grid summary added in SetSummaryItems.
        /// </summary>
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;   
        protected CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;   
        /// <summary>
        /// Supplies the login user ID for activity logs and the access checks for preview, print,
        /// report design and drill-down.
        /// </summary>
        protected UserAuthentication myUserAuthentication;            
        /// <summary>
        /// Fills every filter editor from the persisted criteria, so the filters used last time
        /// reappear when the form opens.
        /// </summary>
        public FormTaxTransactionAuditTrail(DBSetting dbSetting)
        {
            InitializeComponent();
            this.AfterInitializeComponent();   

            // Preview and print are given the same report type name that their handlers later pass
            // to ReportTool.
            this.previewButton.ReportType = "Tax Transaction Audit Trail";
            this.previewButton.SetDBSetting(dbSetting);  

            this.printButton.ReportType = "Tax Transaction Audit Trail";
            this.printButton.SetDBSetting(dbSetting); 

            myDBSetting = dbSetting;
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);            
            myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);                

            // The items must be loaded before SelectedIndex is set below, and in enum order. The
            // selected index is cast directly to CancelledDocumentOption, both here and in the
            // inquiry.
            cbCancelledStatus.Properties.Items.Clear();         
            cbCancelledStatus.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CancelledDocumentOption)));

            // The criteria read here are written back in sbtnInquiry_Click through the same
            // Criteria property, so each inquiry starts from the values of the previous one.
            myTaxTransactionAudit = TaxTransactionAuditTrail.Create(myDBSetting);
            TaxTransactionAuditTrailCriteria cri = myTaxTransactionAudit.Criteria;                            
            
            taxDateEditFrom.DateTime = cri.FromTaxDate;
            taxDateEditTo.DateTime = cri.ToTaxDate;
            // The document-date flag is restored separately from the two date ranges, which are
            // always loaded.
            ckEdtDocDate.Checked = cri.FilterDocDate ;

            dateEditFrom.DateTime = cri.FromDate;
            dateEditTo.DateTime = cri.ToDate;            
            ckEdtSupplyTax.Checked = cri.IncludeSupplyTax;
            ckEdtPurchaseTax.Checked = cri.IncludePurchaseTax;  
            ckEdtEmptyTaxCode.Checked = cri.IncludeEmptyTaxCode;  

            // Set Document Type Filter
            ckEdtCashPayment.Checked = cri.IncludeCashPayment;
            ckEdtCashReceipt.Checked = cri.IncludeCashReceipt;
            ckEdtJournalEntry.Checked = cri.IncludeJournalEntry;
            ckEdtARInvoice.Checked = cri.IncludeARInvoice;
            ckEdtARDN.Checked = cri.IncludeARDN;
            ckEdtARCN.Checked = cri.IncludeARCN;
            ckEdtAPInvoice.Checked = cri.IncludeAPInvoice;
            ckEdtAPDN.Checked = cri.IncludeAPDN;
            ckEdtAPCN.Checked = cri.IncludeAPCN;                                             
            // For example, if the criteria hold the enum value 2, the third combo item is
            // selected.
            cbCancelledStatus.SelectedIndex = (int)cri.CancelledDocumentOption;

            // Design Report stays disabled until an inquiry has run; sbtnInquiry_Click enables it.
            barBtnDesignReport.Enabled = false;             

            // InitializeFormControl registers field display formats, then sets summaries and
            // column visibility from the licensed modules.
            InitializeSettings();
            InitializeFormControl();

            // The form's Name is passed together with the grid view, so the layout customisation
            // is tied to that name.
            new CustomizeGridLayout(myDBSetting, this.Name, gvTaxTransactionAudit);

            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(gvTaxTransactionAudit);
            // Makes a right mouse press also select the row under it.
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvTaxTransactionAudit);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(gvTaxTransactionAudit);

            // Sets the initial visibility of Design Report. The same method is then registered
            // with the access-right object, with this form as owner, so it can be run again later.
            RefreshDesignReport();
            myUserAuthentication.AccessRight.AddListener(RefreshDesignReport, this);
            
            TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "How_does_gst_work.htm");
            
            // Logs that the window was opened, with the current login user ID.
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(FormTaxTransactionAuditStringId.OpenedTaxTransactionAuditWindow, myUserAuthentication.LoginUserID), "");                                        
        }

        private void InitializeUserControls()
        {
            string baseCurrencyCode = "";
            try
            {
                baseCurrencyCode = DBRegistry.Create(myDBSetting).GetString(new TelroNex.RegistryID.Misc.TaxBaseCurrencyCode()).ToUpperInvariant();
            }
            catch { }
            if (baseCurrencyCode.Length == 0)
            {
                baseCurrencyCode = myGeneralSetting.LocalCurrencyCode.ToUpperInvariant();
            }
            bool isBaseCurrencyCodeMYR = baseCurrencyCode.Equals("MYR") || baseCurrencyCode.Equals("SGD");
            this.colIRASTaxCode.Visible = isBaseCurrencyCodeMYR;
            this.colIRASTaxCode.OptionsColumn.ShowInCustomizationForm = isBaseCurrencyCodeMYR;
            if (isBaseCurrencyCodeMYR)
            {
                this.colIRASTaxCode.GroupIndex = 1;
            }
            else
            {
                this.colTaxType.GroupIndex = 1;
            }
        }
 
        /// <summary>
        /// Restores the Show Criteria check box. Its value is copied back into the criteria before
        /// every inquiry, preview, print and design.
        /// </summary>
        private void InitializeSettings()
        {                   
            this.chkedtShowCriteria.Checked = myTaxTransactionAudit.Criteria.IsShowCriteria;
        }

        /// <summary>
        /// Registers a display format for each numeric or date field by field name and applies them
        /// to the form's controls. Only after that are summaries and module-dependent visibility
        /// set.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("TaxableAmt", "Currency");
            formControlUtil.AddField("LocalTaxableAmt", "Currency");
            formControlUtil.AddField("Tax", "Currency");
            formControlUtil.AddField("LocalTax", "Currency");
            formControlUtil.AddField("TaxAdjustment", "Currency");
            formControlUtil.AddField("LocalTaxAdjustment", "Currency");          
            formControlUtil.AddField("Amount", "Currency");            
            formControlUtil.AddField("TaxRate", "Percent");
            formControlUtil.AddField("ToTaxCurrencyRate", "CurrencyRate");
            formControlUtil.InitControls(this);

            // The module controller decides below which local-currency, project and department
            // columns and summaries are offered.
            CYDETOR.TelroNex.Controller.ModuleController moduleCtrl =
                CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            SetSummaryItems(moduleCtrl);
            SetModuleVisibility(moduleCtrl);
        }

        /// <summary>
        /// Adds group-row summaries, per-column group footer summaries and column footer totals.
        /// All of them use the currency format string from the decimal settings.
        /// </summary>
        private void SetSummaryItems(CYDETOR.TelroNex.Controller.ModuleController moduleController)
        {
            string formatString = myDecimalSetting.GetCurrencyFormatString(0);

            // GridGroupSummary        
            gvTaxTransactionAudit.GroupSummary.Add(
               DevExpress.Data.SummaryItemType.Sum, "Amount", null,
               Localizer.GetString(GridGroupSummaryItemStringId.Amount, formatString));

            // Like the Amount summary above, these have no column, so they appear in the group row
            // text under localized captions that carry the format string.
            gvTaxTransactionAudit.GroupSummary.Add(
               DevExpress.Data.SummaryItemType.Sum, "TaxableAmt", null,
               Localizer.GetString(GridGroupSummaryItemStringId.TaxableAmount, formatString));
            gvTaxTransactionAudit.GroupSummary.Add(
               DevExpress.Data.SummaryItemType.Sum, "Tax", null,
               Localizer.GetString(GridGroupSummaryItemStringId.Tax, formatString)); 

            // group summary for modules with currency 
            if (moduleController.MultiCurrency.Enable)
            {
                // Local-currency totals are added to the group row text only when multi-currency
                // is enabled.
                gvTaxTransactionAudit.GroupSummary.Add(
                   DevExpress.Data.SummaryItemType.Sum, "LocalTaxableAmt", null,
                   Localizer.GetString(GridGroupSummaryItemStringId.LocalTaxableAmt, formatString));
                gvTaxTransactionAudit.GroupSummary.Add(
                   DevExpress.Data.SummaryItemType.Sum, "LocalTax", null,
                   Localizer.GetString(GridGroupSummaryItemStringId.LocalTax, formatString));
            }            
            
            // These four summaries are bound to a column, so they show under that column in each
            // group footer. They are added whatever the multi-currency setting.
            gvTaxTransactionAudit.GroupSummary.Add(
               DevExpress.Data.SummaryItemType.Sum, "LocalTaxableAmt", colLocalTaxableAmt,
               formatString);
            gvTaxTransactionAudit.GroupSummary.Add(
               DevExpress.Data.SummaryItemType.Sum, "LocalTax", colLocalTax,
                formatString);

            gvTaxTransactionAudit.GroupSummary.Add(
               DevExpress.Data.SummaryItemType.Sum, "TaxAdjustment", colTaxAdjustment,
               formatString);
            gvTaxTransactionAudit.GroupSummary.Add(
               DevExpress.Data.SummaryItemType.Sum, "LocalTaxAdjustment", colLocalTaxAdjustment,
               formatString);

            // Column footer totals for the whole grid; the designer turns ShowFooter on so they
            // are visible.
            colLocalTaxableAmt.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalTaxableAmt.SummaryItem.FieldName = "LocalTaxableAmt";
            colLocalTaxableAmt.SummaryItem.DisplayFormat = formatString;
            colLocalTax.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalTax.SummaryItem.FieldName = "LocalTax";
            colLocalTax.SummaryItem.DisplayFormat = formatString;

            colTaxAdjustment.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colTaxAdjustment.SummaryItem.FieldName = "TaxAdjustment";
            colTaxAdjustment.SummaryItem.DisplayFormat = formatString;

            colLocalTaxAdjustment.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalTaxAdjustment.SummaryItem.FieldName = "LocalTaxAdjustment";
            colLocalTaxAdjustment.SummaryItem.DisplayFormat = formatString;

            // Without multi-currency, the taxable amount and tax columns also get their own group
            // footer sums and footer totals.
            if (!moduleController.MultiCurrency.Enable)
            {
                gvTaxTransactionAudit.GroupSummary.Add(
                   DevExpress.Data.SummaryItemType.Sum, "TaxableAmt", colTaxableAmt,
                   formatString);
                gvTaxTransactionAudit.GroupSummary.Add(
                   DevExpress.Data.SummaryItemType.Sum, "Tax", colTax,
                   formatString);
                colTaxableAmt.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colTaxableAmt.SummaryItem.FieldName = "TaxableAmt";
                colTaxableAmt.SummaryItem.DisplayFormat = formatString;
                colTax.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colTax.SummaryItem.FieldName = "Tax";
                colTax.SummaryItem.DisplayFormat = formatString;
            }
        }

        /// <summary>
        /// Without multi-currency, the local tax and local taxable amount columns are hidden. The
        /// local tax adjustment, project and department columns only lose their place in the
        /// customization list when their module is off; their designer visibility is kept.
        /// </summary>
        private void SetModuleVisibility(CYDETOR.TelroNex.Controller.ModuleController moduleController)
        {
            colLocalTax.Visible = moduleController.MultiCurrency.Enable;
            colLocalTax.OptionsColumn.ShowInCustomizationForm = moduleController.MultiCurrency.Enable;

            colLocalTaxableAmt.Visible = moduleController.MultiCurrency.Enable;
            colLocalTaxableAmt.OptionsColumn.ShowInCustomizationForm = moduleController.MultiCurrency.Enable;

            colLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = moduleController.MultiCurrency.Enable;


            colProjNo.OptionsColumn.ShowInCustomizationForm = moduleController.Project.Enable;

            colDeptNo.OptionsColumn.ShowInCustomizationForm = moduleController.Department.Enable;
        }
  
        /// <summary>
        /// Checks the editors, copies them into the criteria, runs the inquiry and binds the
        /// result. On any failed check it shows a message, focuses the offending editor and returns
        /// without changing the grid or the criteria.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            Cursor oriCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // Neither the tax date range nor the document date range may start before the fiscal
            // year's actual data start date.
            DateTime dt = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
            // A start that is too early is replaced by the limit date and the message names that
            // date. Clicking Inquiry again then passes this check.
            if (taxDateEditFrom.DateTime < dt)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(FormTaxTransactionAuditStringId.ErrorMessage_TaxDateRangeIncorrect_MustEqualOrLarger, dt.ToLongDateString()));
                taxDateEditFrom.DateTime = dt;
                taxDateEditFrom.Focus();
                return;
            }

            if (taxDateEditFrom.DateTime > taxDateEditTo.DateTime)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(FormTaxTransactionAuditStringId.ErrorMessage_TaxDateRangeIncorrect_MustLarger));
                taxDateEditFrom.Focus();
                return;
            }

            // The document date range is checked even when ckEdtDocDate is unchecked.
            if (dateEditFrom.DateTime < dt)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(FormTaxTransactionAuditStringId.ErrorMessage_DataRangeIncorrect_MustEqualOrLarger, dt.ToLongDateString()));
                dateEditFrom.DateTime = dt;
                dateEditFrom.Focus();
                return;
            }
            if (dateEditFrom.DateTime > dateEditTo.DateTime)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(FormTaxTransactionAuditStringId.ErrorMessage_DataRangeIncorrect_MustLarger));
                dateEditFrom.Focus();
                return;
            }

            // The inquiry is refused unless at least one of supply tax and purchase tax is
            // included.
            if (!ckEdtSupplyTax.Checked && !ckEdtPurchaseTax.Checked)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(FormTaxTransactionAuditStringId.ErrorMessage_NoSupplyTax_NoPurchaseTax));
                ckEdtSupplyTax.Focus();
                return;
            }

            // Inquire takes no arguments, so every editor value must be in the criteria before it
            // is called.
            TaxTransactionAuditTrailCriteria criteria = myTaxTransactionAudit.Criteria;

            criteria.FromTaxDate = taxDateEditFrom.DateTime;
            criteria.ToTaxDate = taxDateEditTo.DateTime;
            criteria.FilterDocDate = ckEdtDocDate.Checked;
            criteria.FromDate = dateEditFrom.DateTime;
            criteria.ToDate = dateEditTo.DateTime;            
            criteria.IncludeSupplyTax = ckEdtSupplyTax.Checked;
            criteria.IncludePurchaseTax = ckEdtPurchaseTax.Checked;
            criteria.IncludeEmptyTaxCode = ckEdtEmptyTaxCode.Checked;

            // Document Type Criteria
            criteria.IncludeCashPayment = ckEdtCashPayment.Checked;
            criteria.IncludeCashReceipt = ckEdtCashReceipt.Checked;
            criteria.IncludeJournalEntry = ckEdtJournalEntry.Checked;
            criteria.IncludeARInvoice = ckEdtARInvoice.Checked;
            criteria.IncludeARDN = ckEdtARDN.Checked;
            criteria.IncludeARCN = ckEdtARCN.Checked;
            criteria.IncludeAPInvoice = ckEdtAPInvoice.Checked;
            criteria.IncludeAPDN = ckEdtAPDN.Checked;
            criteria.IncludeAPCN = ckEdtAPCN.Checked;
            // This cast only works while the combo items stay in the enum order loaded in the
            // constructor.
            criteria.CancelledDocumentOption = (CancelledDocumentOption)cbCancelledStatus.SelectedIndex;

            myTaxTransactionAudit.Criteria.IsShowCriteria = this.chkedtShowCriteria.Checked;

            // ReportOptions is called before Inquire on every inquiry.
            myTaxTransactionAudit.ReportOptions();
            myTaxTransactionAudit.Inquire();
            
            // The result is bound even if it is null; the currency check below is skipped in that
            // case.
            gctrReport.DataSource = myTaxTransactionAudit.TaxTransactionAuditTable;

            if (myTaxTransactionAudit.TaxTransactionAuditTable != null)
            {
                int count = 0;
                // Counts rows whose CurrencyCode differs from the local currency code. A DBNull
                // cell never equals the string, so it counts as a differing row.
                foreach (DataRow row in myTaxTransactionAudit.TaxTransactionAuditTable.Rows)
                {
                    if (!row["CurrencyCode"].Equals(myGeneralSetting.LocalCurrencyCode))
                    {
                        count++;
                    }
                }
                // Any differing row shows both the CurrencyCode and ToTaxCurrencyRate columns;
                // none hides both. For example, 10 local rows and 1 other row give a count of 1,
                // so both columns are shown. The columns are looked up by field name.
                if (count > 0)
                {
                    // Only the CurrencyCode column's visibility is tested, so the rate column is
                    // switched together with it whatever its own state.
                    if (!this.gvTaxTransactionAudit.Columns["CurrencyCode"].Visible)
                    {
                        this.gvTaxTransactionAudit.Columns["CurrencyCode"].Visible = true;
                        this.gvTaxTransactionAudit.Columns["ToTaxCurrencyRate"].Visible = true;
                    }
                }
                else
                {
                    if (this.gvTaxTransactionAudit.Columns["CurrencyCode"].Visible)
                    {
                        this.gvTaxTransactionAudit.Columns["CurrencyCode"].Visible = false;
                        this.gvTaxTransactionAudit.Columns["ToTaxCurrencyRate"].Visible = false;
                    }
                }
            }

            gctrReport.ForceInitialize();         

            // The output and design buttons are enabled only once an inquiry has run.
            printButton.Enabled = true;
            barBtnDesignReport.Enabled = true;
            previewButton.Enabled = true;            
            sbtnToggleOptions.Enabled = true;

            // The criteria tab shows the same readable text that is logged below and passed to the
            // reports.
            memoEditCriteria.Lines = myTaxTransactionAudit.Criteria.ReadableTextArray;

            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(FormTaxTransactionAuditStringId.InquiredTaxTransactionAudit, myUserAuthentication.LoginUserID), myTaxTransactionAudit.Criteria.ReadableText);

            // The original cursor is restored only when the whole inquiry completes.
            Cursor.Current = oriCursor;
        }

        /// <summary>
        /// Shows or hides the criteria panel and sets the button caption to the action the next
        /// click will perform.
        /// </summary>
        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            panelCriteria.Visible = !panelCriteria.Visible;
            if (panelCriteria.Visible)
            {
                sbtnToggleOptions.Text = Localizer.GetString(FormTaxTransactionAuditStringId.Code_HideOptions);                
            }
            else
            {
                sbtnToggleOptions.Text = Localizer.GetString(FormTaxTransactionAuditStringId.Code_ShowOptions);                
            }
        }

        /// <summary>
        /// The designer also makes sbtnClose the form's CancelButton, so pressing Escape closes the
        /// form the same way.
        /// </summary>
        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The selectors receive the filter objects held by the criteria. sbtnInquiry_Click never
        /// reads the selectors, so tax type and account filtering rely on the objects passed here.
        /// </summary>
        private void FormTaxTransactionAuditTrail_Load(object sender, EventArgs e)
        {
            this.ucTaxTypeSelector1.Initialize(myDBSetting, myTaxTransactionAudit.Criteria.TaxTypeFilter);
            this.ucAllAccountSelector1.Initialize(myDBSetting, myTaxTransactionAudit.Criteria.AccountFilter);
        }

        /// <summary>
        /// KeyPreview is on, so these keys work from any control: F9 runs the inquiry, F8 previews,
        /// F7 prints and F6 toggles the options panel. Each key acts only while its button is
        /// enabled.
        /// </summary>
        private void FormTaxTransactionListing_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (sbtnInquiry.Enabled) sbtnInquiry.PerformClick();
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (previewButton.Enabled) previewButton.PerformClick();
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (printButton.Enabled) printButton.PerformClick();
            }
            else if (e.KeyCode == Keys.F6)
            {
                if (sbtnToggleOptions.Enabled) sbtnToggleOptions.PerformClick();
            }
        }        
        
        /// <summary>
        /// Copies Show Criteria into the criteria before opening the designer, as preview and print
        /// also do.
        /// </summary>
        private void barDesignReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myTaxTransactionAudit.Criteria.IsShowCriteria = this.chkedtShowCriteria.Checked;

            myTaxTransactionAudit.DesignReport();
        }

        /// <summary>
        /// Shows the option dialog for the form's ReportOption and then saves it, with no check of
        /// how the dialog was left.
        /// </summary>
        private void barReportOptions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {            
            TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(myTaxTransactionAudit.ReportOption);
            myTaxTransactionAudit.SaveReportOption();
        }

        /// <summary>
        /// Builds signed footer totals. For a total summary (not a group summary), in its Calculate
        /// step, a row's value is added when SupplyPurchase is "Supply" and subtracted otherwise.
        /// For example, a Supply row of 100 and a Purchase row of 30 give 70. The same rule repeats
        /// for each column whose SummaryItem matches e.Item.
        /// </summary>
        private void gvTaxTransactionListing_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {   
            if (e.Item == colTaxableAmt.SummaryItem)
            {   
                if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Calculate && e.IsTotalSummary)
                {          
                    // The match is exact and case-sensitive, so any other text, such as "supply",
                    // counts as a purchase and is subtracted.
                    string supplyPurchase = gvTaxTransactionAudit.GetRowCellValue(e.RowHandle, colSupplyPurchase).ToString();
                    // The running total is carried in e.TotalValue and converted to decimal for
                    // each row.
                    decimal totalValue = CYDETOR.Data.Convert.ToDecimal(e.TotalValue);
                    decimal rowValue = CYDETOR.Data.Convert.ToDecimal(gvTaxTransactionAudit.GetRowCellValue(e.RowHandle, colTaxableAmt));

                    if (supplyPurchase == "Supply")
                    {
                        totalValue += rowValue;
                    }
                    else
                    {
                        totalValue -= rowValue;
                    }
                    
                    e.TotalValue = totalValue;
                }
            }
            // Same signed rule, applied to the local taxable amount.
            if (e.Item == colLocalTaxableAmt.SummaryItem)
            {
                if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Calculate && e.IsTotalSummary)
                {
                    string supplyPurchase = gvTaxTransactionAudit.GetRowCellValue(e.RowHandle, colSupplyPurchase).ToString();
                    decimal totalValue = CYDETOR.Data.Convert.ToDecimal(e.TotalValue);
                    decimal rowValue = CYDETOR.Data.Convert.ToDecimal(gvTaxTransactionAudit.GetRowCellValue(e.RowHandle, colLocalTaxableAmt));

                    if (supplyPurchase == "Supply")
                    {
                        totalValue += rowValue;
                    }
                    else
                    {
                        totalValue -= rowValue;
                    }

                    e.TotalValue = totalValue;
                }
            }
            // Same signed rule, applied to tax.
            if (e.Item == colTax.SummaryItem)
            {
                if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Calculate && e.IsTotalSummary)
                {
                    string supplyPurchase = gvTaxTransactionAudit.GetRowCellValue(e.RowHandle, colSupplyPurchase).ToString();
                    decimal totalValue = CYDETOR.Data.Convert.ToDecimal(e.TotalValue);
                    decimal rowValue = CYDETOR.Data.Convert.ToDecimal(gvTaxTransactionAudit.GetRowCellValue(e.RowHandle, colTax));

                    if (supplyPurchase == "Supply")
                    {
                        totalValue += rowValue;
                    }
                    else
                    {
                        totalValue -= rowValue;
                    }

                    e.TotalValue = totalValue;
                }
            }
            // Same signed rule, applied to local tax.
            if (e.Item == colLocalTax.SummaryItem)
            {
                if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Calculate && e.IsTotalSummary)
                {
                    string supplyPurchase = gvTaxTransactionAudit.GetRowCellValue(e.RowHandle, colSupplyPurchase).ToString();
                    decimal totalValue = CYDETOR.Data.Convert.ToDecimal(e.TotalValue);
                    decimal rowValue = CYDETOR.Data.Convert.ToDecimal(gvTaxTransactionAudit.GetRowCellValue(e.RowHandle, colLocalTax));

                    if (supplyPurchase == "Supply")
                    {
                        totalValue += rowValue;
                    }
                    else
                    {
                        totalValue -= rowValue;
                    }

                    e.TotalValue = totalValue;
                }
            }
            // Same signed rule, applied to the document amount.
            if (e.Item == colAmount.SummaryItem)
            {
                if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Calculate && e.IsTotalSummary)
                {
                    string supplyPurchase = gvTaxTransactionAudit.GetRowCellValue(e.RowHandle, colSupplyPurchase).ToString();
                    decimal totalValue = CYDETOR.Data.Convert.ToDecimal(e.TotalValue);
                    decimal rowValue = CYDETOR.Data.Convert.ToDecimal(gvTaxTransactionAudit.GetRowCellValue(e.RowHandle, colAmount));

                    if (supplyPurchase == "Supply")
                    {
                        totalValue += rowValue;
                    }
                    else
                    {
                        totalValue -= rowValue;
                    }

                    e.TotalValue = totalValue;
                }
            }
            // Same signed rule, applied to the local total.
            if (e.Item == colLocalTotal.SummaryItem)
            {
                if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Calculate && e.IsTotalSummary)
                {
                    string supplyPurchase = gvTaxTransactionAudit.GetRowCellValue(e.RowHandle, colSupplyPurchase).ToString();
                    decimal totalValue = CYDETOR.Data.Convert.ToDecimal(e.TotalValue);
                    decimal rowValue = CYDETOR.Data.Convert.ToDecimal(gvTaxTransactionAudit.GetRowCellValue(e.RowHandle, colLocalTotal));

                    if (supplyPurchase == "Supply")
                    {
                        totalValue += rowValue;
                    }
                    else
                    {
                        totalValue -= rowValue;
                    }

                    e.TotalValue = totalValue;
                }
            }
        }

        /// <summary>
        /// Runs an inquiry first if the grid has never been bound. It then checks the preview
        /// access right and previews the report built from GetReportDesignerDataSource, using the
        /// current ReportOption.
        /// </summary>
        private void previewButton_Preview(object sender, PrintEventArgs e)
        {
            if (gctrReport.DataSource == null)
            {
                sbtnInquiry.PerformClick();
            }

            // The access check comes after the automatic inquiry, so a refused preview may still
            // have filled the grid.
            if (!myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.GSTAuditTrailPreview.ToString(), this))
            {   
                return;
            }
            
            myTaxTransactionAudit.Criteria.IsShowCriteria = this.chkedtShowCriteria.Checked;

            Cursor oriCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;  

            try
            {
                // ReportInfo carries the localized title, the printed and viewed access-right IDs
                // and the readable criteria text.
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(FormTaxTransactionAuditStringId.TaxTransactionAuditReport),
                        AccessRightStringId.GSTAuditTrailReportPrinted.ToString(),
                        AccessRightStringId.GSTAuditTrailReportViewed.ToString(), myTaxTransactionAudit.Criteria.ReadableText);

                ReportTool.PreviewReport("Tax Transaction Audit Trail", myTaxTransactionAudit.GetReportDesignerDataSource(),
                    myDBSetting, e.DefaultReport, false, myTaxTransactionAudit.ReportOption, reportInfo);
            }
            finally
            {
                // The cursor is restored even if building the report throws.
                Cursor.Current = oriCursor;
            }            
        }

        /// <summary>
        /// Follows the same flow as preview, but is guarded by the printed access right and sends
        /// the report to PrintReport.
        /// </summary>
        private void printButton_Print(object sender, PrintEventArgs e)
        {
            if (gctrReport.DataSource == null)
            {
                sbtnInquiry.PerformClick();
            }

            if (!myUserAuthentication.AccessRight.IsAccessible( AccessRightStringId.GSTAuditTrailReportPrinted.ToString(), this))            
                return;

            // The Show Criteria choice is copied in at print time, so it does not depend on the
            // last inquiry.
            myTaxTransactionAudit.Criteria.IsShowCriteria = this.chkedtShowCriteria.Checked;

            Cursor oriCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(FormTaxTransactionAuditStringId.TaxTransactionAuditReport),
                        AccessRightStringId.GSTAuditTrailReportPrinted.ToString(),
                        AccessRightStringId.GSTAuditTrailReportViewed.ToString(), myTaxTransactionAudit.Criteria.ReadableText);

                ReportTool.PrintReport("Tax Transaction Audit Trail", myTaxTransactionAudit.GetReportDesignerDataSource(),
                    myDBSetting, e.DefaultReport, myTaxTransactionAudit.ReportOption, reportInfo);
            }
            finally
            {
                Cursor.Current = oriCursor;
            }
        }

        /// <summary>
        /// Design Report is shown only to users with the TOOLS_RPT_SHOW right. This visibility is
        /// separate from the Enabled flag that an inquiry sets.
        /// </summary>
        private void RefreshDesignReport()
        {
            bool enabled = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            this.barBtnDesignReport.Visibility = XtraBarsUtils.ToBarItemVisibility(enabled);
        }       

        /// <summary>
        /// Saves the settings on close. Any exception from SaveSetting is swallowed so closing
        /// always completes, and the reference is then dropped.
        /// </summary>
        private void FormTaxTransactionListing_FormClosed(object sender, FormClosedEventArgs e)
        {           
            if (myTaxTransactionAudit != null)
            {
                try
                {
                    myTaxTransactionAudit.SaveSetting();
                }
                catch { }
                myTaxTransactionAudit = null;
            }
        }

        /// <summary>
        /// Drill-down requires a left-button press, a hit inside a row and the SYS_BHV_DRILLDOWN
        /// right.
        /// </summary>
        private void gvTaxTransactionAudit_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;

            if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(sender as GridView).InRow
                && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                GoToDocument();
        }

        /// <summary>
        /// Opens the focused row's document from its DocType and DocKey. DocKey is read from the
        /// data row even though no grid column shows it. A focused group row yields no data row, so
        /// nothing opens.
        /// </summary>
        private void GoToDocument()
        {
            DataRow row = this.gvTaxTransactionAudit.GetDataRow(this.gvTaxTransactionAudit.FocusedRowHandle);
            if (row != null)
            {
                string docType = row["DocType"].ToString();
                long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);

                CYDETOR.TelroNex.Controller.
                    DocumentDispatcher.Open(myDBSetting, docType, docKey);
            }
        }       
    }
}
