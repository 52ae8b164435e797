/*
 * Runs an accounts-payable analysis for a chosen date range and creditor filters, shows it in a
 * master-detail grid, and sends it to preview, print or the report designer. Every handler shares
 * one criteria object, myFormHelper.Criteria; GetGroupSortCriteria copies the visible panel's
 * group, sort and date controls into it before any inquiry or report call. Two criteria panels
 * exist, advanced (panelCriteria) and basic (pnCriteriaBasic), and Criteria.AdvancedOptions
 * decides which one is shown and read. The call order is constructor, then Load (module layout and
 * the script's OnFormInitialize hook), then inquiry, which binds the helper's table and calls the
 * script's OnFormInquiry hook. The multi-currency module switch decides whether local-currency
 * columns and the currency filter exist at all, and it is re-applied whenever the module
 * controller reports a change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ActivityStream;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using GridViewUtils = CYDETOR.TelroNex.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.ARAP.APAnalysisByDocument
{
    /// <summary>
    /// A single criteria object drives this form. Controls suffixed 2 belong to the basic panel,
    /// and the same controls without the suffix belong to the advanced panel. Only the active
    /// panel's values are written into the criteria.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormAPAnalysisByDocument : DevExpress.XtraEditors.XtraForm
    {
        #region FormEventArgs Classes...
        /// <summary>
        /// Bundles the criteria panel, button panel, tab control and grid so that a script method
        /// can rearrange the form. The four references are fixed at construction and exposed
        /// read-only.
        /// </summary>
        public class FormEventArgs
        {
            DevExpress.XtraEditors.PanelControl myPanelCriteria;
            DevExpress.XtraEditors.PanelControl myPanelButtons;
            DevExpress.XtraTab.XtraTabControl myTabControl;
            DevExpress.XtraGrid.GridControl myGridControl;

            /// <summary>
            /// Stores the references exactly as given, with no null checks, so a script must allow
            /// for whatever the form passes in.
            /// </summary>
            public FormEventArgs(
                DevExpress.XtraEditors.PanelControl pnlCriteria,
                DevExpress.XtraEditors.PanelControl pnlButtons,
                DevExpress.XtraTab.XtraTabControl tabControl,
                DevExpress.XtraGrid.GridControl gridControl)
            {
                myPanelCriteria = pnlCriteria;
                myPanelButtons = pnlButtons;
                myTabControl = tabControl;
                myGridControl = gridControl;
            }

            public DevExpress.XtraEditors.PanelControl PanelCriteria
            {
                get { return myPanelCriteria; }
            }

            public DevExpress.XtraEditors.PanelControl PanelButtons
            {
                get { return myPanelButtons; }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get { return myTabControl; }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get { return myGridControl; }
            }
        }

        /// <summary>
        /// Passed to the script's OnFormInitialize method from FormInitialize. It adds nothing to
        /// the base arguments because no data exists yet at that point.
        /// </summary>
        public class FormInitializeEventArgs : FormAPAnalysisByDocument.FormEventArgs
        {
            public FormInitializeEventArgs(
                DevExpress.XtraEditors.PanelControl pnlCriteria,
                DevExpress.XtraEditors.PanelControl pnlButtons,
                DevExpress.XtraTab.XtraTabControl tabControl,
                DevExpress.XtraGrid.GridControl gridControl)
                : base(pnlCriteria, pnlButtons, tabControl, gridControl)
            {
            }
        }

        /// <summary>
        /// Passed to OnFormInquiry after each inquiry. On top of the controls it carries the table
        /// that has just been bound to the grid.
        /// </summary>
        public class FormInquiryEventArgs : FormAPAnalysisByDocument.FormEventArgs
        {
            DataTable myResultTable;

            public FormInquiryEventArgs(
                DevExpress.XtraEditors.PanelControl pnlCriteria,
                DevExpress.XtraEditors.PanelControl pnlButtons,
                DevExpress.XtraTab.XtraTabControl tabControl,
                DevExpress.XtraGrid.GridControl gridControl,
                DataTable resultTable)
                : base(pnlCriteria, pnlButtons, tabControl, gridControl)
            {
                myResultTable = resultTable;
            }

            /// <summary>
            /// This is the same DataTable instance the grid is bound to, so changes a script makes
            /// here show up in the grid.
            /// </summary>
            public DataTable ResultTable
            {
                get { return myResultTable; }
            }
        }
        #endregion

        /// <summary>
        /// Database setting handed to the helper, every filter selector, the script manager, the
        /// activity log and the report tool.
        /// </summary>
        DBSetting myDBSetting;
        /// <summary>
        /// Owns the criteria and the inquiry result table. It is set to null once settings are
        /// saved in FormClosed.
        /// </summary>
        APAnalysisByDocumentFormHelper myFormHelper;
        /// <summary>
        /// Created for the "APAnalysisByDocument" script name. Only OnFormInitialize and
        /// OnFormInquiry are invoked on it.
        /// </summary>
        ScriptObject myScriptObject;
        /// <summary>
        /// Points at the active panel's From editor; myToDateEdit does the same for the To editor.
        /// Date validation in sbtnInquiry_Click reads the panel through these two fields, so every
        /// panel switch must reassign both.
        /// </summary>
        DevExpress.XtraEditors.DateEdit myFromDateEdit;
        DevExpress.XtraEditors.DateEdit myToDateEdit;
        /// <summary>
        /// Supplies the access-right checks for preview, print and Design Report, and the login ID
        /// written to the activity log.
        /// </summary>
        UserAuthentication myUserAuthentication;
        /// <summary>
        /// Its MultiCurrency.Enable flag decides which columns, filters and layout sizes the form
        /// uses.
        /// </summary>
        ModuleControl myModuleControl;

        /// <summary>
        /// Container passed to barManager1 in InitializeComponent; Dispose releases it.
        /// </summary>
        System.ComponentModel.IContainer components;
        CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
        CYDETOR.TelroNex.Controls.PrintButton printButton1;
        CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
        CYDETOR.TelroNex.FilterUI.UCCreditorSelector ucCreditorSelector1;
        /// <summary>
        /// Creditor selector on the basic panel. ucCreditorSelector1 is the one on the advanced
        /// panel, and both are bound to the same Criteria.CreditorFilter.
        /// </summary>
        CYDETOR.TelroNex.FilterUI.UCCreditorSelector ucCreditorSelector2;
        CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector ucCreditorTypeSelector1;
        CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
        CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector ucPurchaseAgentSelector1;
        DevExpress.XtraBars.Bar bar1;
        DevExpress.XtraBars.BarButtonItem barbtnAdvancedFilter;
        DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        DevExpress.XtraBars.BarButtonItem barBtnViewSourceDocument;
        DevExpress.XtraBars.BarButtonItem barReportOptions;
        DevExpress.XtraBars.BarDockControl barDockControlBottom;
        DevExpress.XtraBars.BarDockControl barDockControlLeft;
        DevExpress.XtraBars.BarDockControl barDockControlRight;
        DevExpress.XtraBars.BarDockControl barDockControlTop;
        DevExpress.XtraBars.BarListItem barListItem1;
        DevExpress.XtraBars.BarManager barManager1;
        DevExpress.XtraBars.BarSubItem barSubItem1;
        DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
        DevExpress.XtraEditors.CheckEdit chkedtShowCriteria2;
        DevExpress.XtraEditors.CheckEdit chkedtShowGroupCompany;
        DevExpress.XtraEditors.CheckEdit chkedtShowLocalCurrency;
        DevExpress.XtraEditors.CheckEdit chkedtShowSubCompany;
        DevExpress.XtraEditors.CheckEdit chkedtZeroBalance;
        /// <summary>
        /// Group-by and sort-by combo pairs. The plain ones sit on the advanced panel and the ones
        /// suffixed 2 on the basic panel, and selection indexes are copied between each pair when
        /// panels switch.
        /// </summary>
        DevExpress.XtraEditors.ComboBoxEdit colEditGroupBy;
        DevExpress.XtraEditors.ComboBoxEdit colEditGroupBy2;
        DevExpress.XtraEditors.ComboBoxEdit colEditSortBy;
        DevExpress.XtraEditors.ComboBoxEdit colEditSortBy2;
        DevExpress.XtraEditors.DateEdit dateEditFrom;
        DevExpress.XtraEditors.DateEdit dateEditFrom2;
        DevExpress.XtraEditors.DateEdit dateEditTo;
        DevExpress.XtraEditors.DateEdit dateEditTo2;
        DevExpress.XtraEditors.GroupControl gbFilter;
        DevExpress.XtraEditors.GroupControl gbOther;
        DevExpress.XtraEditors.GroupControl gbReport;
        DevExpress.XtraEditors.GroupControl groupControl1;
        DevExpress.XtraEditors.GroupControl groupControl2;
        DevExpress.XtraEditors.MemoEdit memoEditCriteria;
        DevExpress.XtraEditors.PanelControl panelBottom;
        DevExpress.XtraEditors.PanelControl panelCriteria;
        DevExpress.XtraEditors.PanelControl panelGrid;
        DevExpress.XtraEditors.PanelControl pnCriteriaBasic;
        DevExpress.XtraEditors.PanelControl pnOtherBottom;
        DevExpress.XtraEditors.SimpleButton sbtnAdvOptions;
        DevExpress.XtraEditors.SimpleButton sbtnClose;
        DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        /// <summary>
        /// Its main view is gvSummary, and gvBalance is the detail level shown under each summary
        /// row.
        /// </summary>
        DevExpress.XtraGrid.GridControl gctrReport;
        DevExpress.XtraGrid.Views.Grid.GridView gvBalance;
        DevExpress.XtraGrid.Views.Grid.GridView gvSummary;
        DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        System.Windows.Forms.GroupBox groupBox3;
        System.Windows.Forms.Label label1;
        System.Windows.Forms.Label label10;
        System.Windows.Forms.Label label11;
        System.Windows.Forms.Label label12;
        System.Windows.Forms.Label label13;
        System.Windows.Forms.Label label14;
        System.Windows.Forms.Label label15;
        System.Windows.Forms.Label label2;
        System.Windows.Forms.Label label3;
        System.Windows.Forms.Label label4;
        System.Windows.Forms.Label label5;
        System.Windows.Forms.Label label6;
        System.Windows.Forms.Label label8;
        System.Windows.Forms.Label lblCurrency;

        /// <summary>
        /// Columns ending in 1 belong to gvBalance and the others to gvSummary. The Local* amount
        /// columns are created in InitializeComponent but left out of both views' column lists
        /// there.
        /// </summary>
        DevExpress.XtraGrid.Columns.GridColumn colArea;
        DevExpress.XtraGrid.Columns.GridColumn colBalanceBF;
        DevExpress.XtraGrid.Columns.GridColumn colBalanceBF1;
        DevExpress.XtraGrid.Columns.GridColumn colBalanceCF;
        DevExpress.XtraGrid.Columns.GridColumn colBalanceCF1;
        DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        DevExpress.XtraGrid.Columns.GridColumn colCompanyName1;
        DevExpress.XtraGrid.Columns.GridColumn colContra;
        DevExpress.XtraGrid.Columns.GridColumn colContra1;
        DevExpress.XtraGrid.Columns.GridColumn colCreditNote;
        DevExpress.XtraGrid.Columns.GridColumn colCreditNote1;
        DevExpress.XtraGrid.Columns.GridColumn colCreditorCode;
        DevExpress.XtraGrid.Columns.GridColumn colCreditorCode1;
        DevExpress.XtraGrid.Columns.GridColumn colCreditorType;
        DevExpress.XtraGrid.Columns.GridColumn colCreditorType1;
        DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode1;
        DevExpress.XtraGrid.Columns.GridColumn colCurrencySymbol;
        DevExpress.XtraGrid.Columns.GridColumn colCurrentBalance;
        DevExpress.XtraGrid.Columns.GridColumn colCurrentBalance1;
        DevExpress.XtraGrid.Columns.GridColumn colDebitNote;
        DevExpress.XtraGrid.Columns.GridColumn colDebitNote1;
        DevExpress.XtraGrid.Columns.GridColumn colInvoice;
        DevExpress.XtraGrid.Columns.GridColumn colInvoice1;
        DevExpress.XtraGrid.Columns.GridColumn colLocalBalanceBF;
        DevExpress.XtraGrid.Columns.GridColumn colLocalBalanceBF1;
        DevExpress.XtraGrid.Columns.GridColumn colLocalBalanceCF;
        DevExpress.XtraGrid.Columns.GridColumn colLocalBalanceCF1;
        DevExpress.XtraGrid.Columns.GridColumn colLocalContra;
        DevExpress.XtraGrid.Columns.GridColumn colLocalContra1;
        DevExpress.XtraGrid.Columns.GridColumn colLocalCreditNote;
        DevExpress.XtraGrid.Columns.GridColumn colLocalCreditNote1;
        DevExpress.XtraGrid.Columns.GridColumn colLocalCurrentBalance;
        DevExpress.XtraGrid.Columns.GridColumn colLocalCurrentBalance1;
        DevExpress.XtraGrid.Columns.GridColumn colLocalDebitNote;
        DevExpress.XtraGrid.Columns.GridColumn colLocalDebitNote1;
        DevExpress.XtraGrid.Columns.GridColumn colLocalGainLoss;
        DevExpress.XtraGrid.Columns.GridColumn colLocalGainLoss1;
        DevExpress.XtraGrid.Columns.GridColumn colLocalInvoice;
        DevExpress.XtraGrid.Columns.GridColumn colLocalInvoice1;
        DevExpress.XtraGrid.Columns.GridColumn colLocalPayment;
        DevExpress.XtraGrid.Columns.GridColumn colLocalPayment1;
        DevExpress.XtraGrid.Columns.GridColumn colLocalRefund;
        DevExpress.XtraGrid.Columns.GridColumn colLocalRefund1;
        DevExpress.XtraGrid.Columns.GridColumn colPayment;
        DevExpress.XtraGrid.Columns.GridColumn colPayment1;
        DevExpress.XtraGrid.Columns.GridColumn colPhone1;
        DevExpress.XtraGrid.Columns.GridColumn colPhone11;
        DevExpress.XtraGrid.Columns.GridColumn colCreditorAgent;
        DevExpress.XtraGrid.Columns.GridColumn colPurchaseAgent1;
        DevExpress.XtraGrid.Columns.GridColumn colRefund;
        DevExpress.XtraGrid.Columns.GridColumn colRefund1;

        /// <summary>
        /// Builds the form for one database setting. The steps run in a fixed order: designer
        /// controls, combo contents, optional columns, helper and buttons, default dates, then
        /// criteria-driven setup that reads those dates.
        /// </summary>
        public FormAPAnalysisByDocument(DBSetting dbSetting)
        {
            // Must come first, because every later line touches designer-created controls.
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myModuleControl = ModuleControl.GetOrCreate(dbSetting);
            // Combo items are localized enum strings. GetGroupSortCriteria casts the selected
            // index straight back to the enum, so list position is what maps a choice to a value.
            // PurchaseAgent is removed from the group-by lists only.
            colEditGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorGroupByOption2)));
            colEditGroupBy.Properties.Items.Remove(Localizer.GetString(CreditorGroupByOption2.PurchaseAgent));
            colEditGroupBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorGroupByOption2)));
            // The sort-by combos keep every CreditorSortByOption2 value, so their index lines up
            // with the enum and with the column array in SortByOption.
            colEditGroupBy2.Properties.Items.Remove(Localizer.GetString(CreditorGroupByOption2.PurchaseAgent));            colEditSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorSortByOption2)));            colEditSortBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorSortByOption2)));
            // The local-currency columns join the two views only when multi-currency is enabled.
            // Otherwise they stay outside both views for the form's lifetime.
            if (myModuleControl.ModuleController.MultiCurrency.Enable)
            {
                gvSummary.Columns.AddRange(new GridColumn[] {
                this.colLocalBalanceBF, this.colLocalInvoice, this.colLocalPayment, this.colLocalRefund,
                this.colLocalContra, this.colLocalCreditNote, this.colLocalDebitNote, this.colLocalCurrentBalance,
                this.colLocalBalanceCF});
                gvBalance.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                this.colLocalBalanceBF1, this.colLocalInvoice1, this.colLocalPayment1, this.colLocalRefund1,
                this.colLocalContra1, this.colLocalCreditNote1, this.colLocalDebitNote1, this.colLocalCurrentBalance1,
                this.colLocalBalanceCF1});
            }            
            this.myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            // The helper is created after myDBSetting is assigned, and the Initialize calls below
            // depend on its Criteria.
            this.myFormHelper = APAnalysisByDocumentFormHelper.Create(myDBSetting);
            // The preview and print buttons get the same report-type string that the Preview and
            // Print handlers pass to ReportTool.
            this.previewButton1.ReportType = "A/P Analysis By Document";
            this.previewButton1.SetDBSetting(myDBSetting);
            this.printButton1.ReportType = "A/P Analysis By Document";
            this.printButton1.SetDBSetting(myDBSetting);
            // Makes the sub-company box's enabled state match the group-company box before
            // settings are loaded.
            EnablingOthersGroup();
            // The default range runs from the first of the current month to today; day 14 of a
            // month gives day 1 through day 14. Both panels get it.
            DateTime today = DateTime.Today;
            DateTime firstDay = new DateTime(today.Year, today.Month, 1);
            this.myScriptObject = ScriptManager.CreateObject(myDBSetting, "APAnalysisByDocument");
            this.dateEditFrom.DateTime = firstDay;
            this.dateEditTo.DateTime = today;
            this.dateEditFrom2.DateTime = firstDay;
            this.dateEditTo2.DateTime = today;
            // Stays disabled until the first successful inquiry re-enables it.
            barBtnDesignReport.Enabled = false;
            // InitializeUserControls picks the panel and binds the selectors. InitializeSettings
            // then fills both panels and calls GetGroupSortCriteria, which writes the default
            // dates set above into Criteria, so the dates must be assigned before these calls.
            InitializeUserControls();
            InitializeSettings();
            InitializeFormControl();
            // Each grid view gets its own layout customization, keyed by the form name.
            new CustomizeGridLayout(this.myDBSetting, this.Name, gvSummary); 
            new CustomizeGridLayout(this.myDBSetting, this.Name, gvBalance); 
            GridViewUtils.SetEvenOddRowAppearance(this.gvSummary);
            GridViewUtils.SetEvenOddRowAppearanceForDetailView(this.gvBalance);
            // Applies the Design Report visibility now. The listener then re-applies it whenever
            // access rights change, for as long as this form exists.
            this.RefreshDesignReport();
            myUserAuthentication.AccessRight.AddListener(RefreshDesignReport, this);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "A_P_Analysis_By_Document_Repor.htm");
            // Records that the window was opened, using the current login ID.
            Activity.Log(this.myDBSetting, "", 0L, 0L,
                Localizer.GetString(ARAPStringId.OpenedAPAnalysisByDocumentWindow, myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Shows the panel named by Criteria.AdvancedOptions, loads that panel's controls and
        /// selectors from Criteria, and points myFromDateEdit and myToDateEdit at that panel's date
        /// editors. The other panel's selectors are not initialized here.
        /// </summary>
        private void InitializeUserControls()
        {
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                barbtnAdvancedFilter.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToBasicOptions);
                panelCriteria.Visible = true;
                pnCriteriaBasic.Visible = false;

                colEditGroupBy.SelectedIndex = (int)myFormHelper.Criteria.GroupBy;
                colEditSortBy.SelectedIndex = (int)myFormHelper.Criteria.SortBy;
                chkedtShowLocalCurrency.Checked = myFormHelper.Criteria.ShowInLocalCurrency;
                // The currency selector is hidden when multi-currency is off, so its filter type
                // is cleared here rather than left at a saved value.
                if (!myModuleControl.ModuleController.MultiCurrency.Enable)
                    myFormHelper.Criteria.CurrencyFilter.Type = FilterType.None;

                // Each selector is given the Criteria filter object itself, so picks in the
                // selector are made on the criteria the inquiry uses.
                ucCreditorSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CreditorFilter, true, false);
                ucPurchaseAgentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.PurchaseAgentFilter);
                ucAreaSelector1.Initialize(myDBSetting, myFormHelper.Criteria.AreaFilter);
                ucCurrencySelector1.Initialize(myDBSetting, myFormHelper.Criteria.CurrencyFilter);
                ucCreditorTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CreditorTypeFilter);

                this.myFromDateEdit = this.dateEditFrom;
                this.myToDateEdit = this.dateEditTo;
            }
            else
            {
                barbtnAdvancedFilter.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToAdvancedOptions);
                panelCriteria.Visible = false;
                pnCriteriaBasic.Visible = true;

                colEditGroupBy2.SelectedIndex = (int)myFormHelper.Criteria.GroupBy;
                colEditSortBy2.SelectedIndex = (int)myFormHelper.Criteria.SortBy;

                // The basic panel offers only a creditor filter. The other Criteria filters keep
                // their saved values.
                ucCreditorSelector2.Initialize(myDBSetting, myFormHelper.Criteria.CreditorFilter);

                this.myFromDateEdit = this.dateEditFrom2;
                this.myToDateEdit = this.dateEditTo2;
            }
        }

        /// <summary>
        /// Copies the saved criteria into the controls of both panels so either panel shows the
        /// same choices. It then reads the active panel back into Criteria through
        /// GetGroupSortCriteria.
        /// </summary>
        private void InitializeSettings()
        {
            colEditGroupBy.SelectedIndex = (int)myFormHelper.Criteria.GroupBy;
            colEditGroupBy2.SelectedIndex = (int)myFormHelper.Criteria.GroupBy;
            // Setting SelectedIndex raises colEditSortBy_SelectedIndexChanged, which also applies
            // the sort to gvSummary's columns.
            colEditSortBy.SelectedIndex = (int)myFormHelper.Criteria.SortBy;
            colEditSortBy2.SelectedIndex = (int)myFormHelper.Criteria.SortBy;
            chkedtZeroBalance.Checked = myFormHelper.Criteria.IncludeZeroBalance;
            chkedtShowGroupCompany.Checked = myFormHelper.Criteria.ShowGroupCompany;
            chkedtShowSubCompany.Checked = myFormHelper.Criteria.ShowSubCompany;
            chkedtShowLocalCurrency.Checked = myFormHelper.Criteria.ShowInLocalCurrency;
            GetGroupSortCriteria();
            // The local-currency option is only offered when multi-currency is on.
            if (myModuleControl.ModuleController.MultiCurrency.Enable)
                chkedtShowLocalCurrency.Visible = true;
            else
                chkedtShowLocalCurrency.Visible = false;

            if (!myModuleControl.ModuleController.MultiCurrency.Enable)
                myFormHelper.Criteria.CurrencyFilter.Type = FilterType.None;
        }

        /// <summary>
        /// Pairs each amount field name, covering document, local and GainLoss amounts, with the
        /// "Currency" type. It then lets FormControlUtil apply those settings across the form's
        /// controls.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil util = new FormControlUtil(myDBSetting, false);
            util.AddField("BalanceBF", "Currency");
            util.AddField("BalanceCF", "Currency");
            util.AddField("CurrentBalance", "Currency");
            util.AddField("Invoice", "Currency");
            util.AddField("Payment", "Currency");
            util.AddField("Refund", "Currency");
            util.AddField("Contra", "Currency");
            util.AddField("CreditNote", "Currency");
            util.AddField("DebitNote", "Currency");

            util.AddField("LocalBalanceBF", "Currency");
            util.AddField("LocalBalanceCF", "Currency");
            util.AddField("LocalCurrentBalance", "Currency");
            util.AddField("LocalInvoice", "Currency");
            util.AddField("LocalPayment", "Currency");
            util.AddField("LocalRefund", "Currency");
            util.AddField("LocalContra", "Currency");
            util.AddField("LocalCreditNote", "Currency");
            util.AddField("LocalDebitNote", "Currency");

            util.AddField("GainLoss", "Currency");

            util.InitControls(this);
        }

        /// <summary>
        /// Hides or shows only the panel that matches the current mode. The button caption reflects
        /// the state after the flip.
        /// </summary>
        private void sbtnToggleOption_Click(object sender, EventArgs e)
        {
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                panelCriteria.Visible = !panelCriteria.Visible;
                if (panelCriteria.Visible)
                {
                    sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_HideOptions);
                }
                else
                {
                    sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_ShowOptions);
                }
            }
            else
            {
                pnCriteriaBasic.Visible = !pnCriteriaBasic.Visible;
                if (pnCriteriaBasic.Visible)
                {
                    sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_HideOptions);
                }
                else
                {
                    sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_ShowOptions);
                }
            }
        }

        /// <summary>
        /// Runs on gvSummary's Layout event, so the toggle button is re-evaluated whenever the
        /// view's layout changes.
        /// </summary>
        private void gvReport_Layout(object sender, EventArgs e)
        {
            ToggleGridButtons();
        }

        private void ToggleGridButtons()
        {
            // Enabled only when the group panel is shown and a result is bound. Before the first
            // inquiry DataSource is null, so this yields false.
            sbtnToggleOptions.Enabled = gvSummary.OptionsView.ShowGroupPanel && gctrReport.DataSource != null;
        }

        private void chkedtShowGroupCompany_CheckedChanged(object sender, EventArgs e)
        {
            EnablingOthersGroup();
        }

        /// <summary>
        /// The sub-company box can only be changed while the group-company box is checked.
        /// Disabling it does not clear its Checked value, and inquiry copies that value into
        /// Criteria either way.
        /// </summary>
        private void EnablingOthersGroup()
        {
            if (chkedtShowGroupCompany.Checked)
            {
                chkedtShowSubCompany.Enabled = true;
            }
            else
            {
                chkedtShowSubCompany.Enabled = false;
            }
        }

        /// <summary>
        /// Changing the local-currency box does not move any columns here. The local columns are
        /// shown or hidden at the next inquiry or module-feature refresh.
        /// </summary>
        private void chkedtShowLocalCurrency_CheckedChanged(object sender, EventArgs e)
        {
            EnablingOthersGroup();
        }

        /// <summary>
        /// Checks the date range, copies every option into Criteria, asks the helper for data,
        /// binds it as master-detail, runs the script hook, sets the local-column visibility and
        /// enables the output buttons.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            Cursor previousCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // A From date earlier than the fiscal year's actual data start is rejected. The editor
            // is reset to that start date, and the user must run the inquiry again.
            DateTime fdate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
            if (myFromDateEdit.DateTime < fdate)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(
                    ARAPStringId.ErrorMsg_DateRangeIncorrectly_FromDateIsLargerThanToDate_Parameter, fdate.ToLongDateString()));
                myFromDateEdit.DateTime = fdate;
                myFromDateEdit.Focus();
                return;
            }
            
            // A From date later than the To date is rejected, and the editors are left as they
            // are.
            if (myFromDateEdit.DateTime > myToDateEdit.DateTime)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_DataRangeIncorrectly_FromDateIsLargerThanToDate));
                myFromDateEdit.Focus();
                return;
            }

            // The check boxes go into Criteria before GetGroupSortCriteria and ReportOptions, so
            // the helper sees a complete set of criteria.
            myFormHelper.Criteria.IncludeZeroBalance = chkedtZeroBalance.Checked;
            myFormHelper.Criteria.ShowGroupCompany = chkedtShowGroupCompany.Checked;
            myFormHelper.Criteria.ShowSubCompany = chkedtShowSubCompany.Checked;
            myFormHelper.Criteria.ShowInLocalCurrency = chkedtShowLocalCurrency.Checked;
            GetGroupSortCriteria();
            myFormHelper.ReportOptions();

            // The active panel's dates go straight to Inquire; they match the dates
            // GetGroupSortCriteria just stored.
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                myFormHelper.Inquire(dateEditFrom.DateTime, dateEditTo.DateTime);
            }
            else
            {
                myFormHelper.Inquire(this.dateEditFrom2.DateTime, this.dateEditTo2.DateTime);
            }

            // After this the grid's DataSource is non-null, which the preview and print handlers
            // check before deciding whether to inquire first.
            gctrReport.DataSource = myFormHelper.dtblAPAnalysisByDocument;

            // The grid is initialized before the level is added. The level's name has to match the
            // relation name in the bound data for gvBalance to show detail rows.
            gctrReport.ForceInitialize();
            gctrReport.LevelTree.Nodes.Add("MasterDetailRelation", gvBalance);

            // Built after binding so the script receives the table now in the grid. The script
            // runs before the visibility block below, so any change it makes to Local* column
            // positions is overwritten.
            FormInquiryEventArgs e1 = new FormInquiryEventArgs(panelCriteria, panelBottom, xtraTabControl1,
                gctrReport, (DataTable)gctrReport.DataSource);

            myScriptObject.RunMethod("OnFormInquiry", new Type[] { typeof(object), e1.GetType() }, this, e1);

            // Indexes 17 to 25 follow the 17 columns the designer adds to each view, which fill
            // positions 0 to 16 when all are shown. The same order is used in gvSummary and
            // gvBalance.
            if (chkedtShowLocalCurrency.Checked)
            {
                this.colLocalBalanceBF.VisibleIndex = 17;
                this.colLocalInvoice.VisibleIndex = 18;
                this.colLocalPayment.VisibleIndex = 19;
                this.colLocalRefund.VisibleIndex = 20;
                this.colLocalContra.VisibleIndex = 21;
                this.colLocalCreditNote.VisibleIndex = 22;
                this.colLocalDebitNote.VisibleIndex = 23;
                this.colLocalCurrentBalance.VisibleIndex = 24;
                this.colLocalBalanceCF.VisibleIndex = 25;
                this.colLocalBalanceBF1.VisibleIndex = 17;
                this.colLocalInvoice1.VisibleIndex = 18;
                this.colLocalPayment1.VisibleIndex = 19;
                this.colLocalRefund1.VisibleIndex = 20;
                this.colLocalContra1.VisibleIndex = 21;
                this.colLocalCreditNote1.VisibleIndex = 22;
                this.colLocalDebitNote1.VisibleIndex = 23;
                this.colLocalCurrentBalance1.VisibleIndex = 24;
                this.colLocalBalanceCF1.VisibleIndex = 25;
            }
            else
            {
                // A VisibleIndex of -1 hides a column without removing it from the view.
                this.colLocalInvoice.VisibleIndex = -1;
                this.colLocalContra.VisibleIndex = -1;
                this.colLocalPayment.VisibleIndex = -1;
                this.colLocalRefund.VisibleIndex = -1;
                this.colLocalCreditNote.VisibleIndex = -1;
                this.colLocalDebitNote.VisibleIndex = -1;
                this.colLocalBalanceBF.VisibleIndex = -1;
                this.colLocalBalanceCF.VisibleIndex = -1;
                this.colLocalCurrentBalance.VisibleIndex = -1;
                this.colLocalInvoice1.VisibleIndex = -1;
                this.colLocalContra1.VisibleIndex = -1;
                this.colLocalPayment1.VisibleIndex = -1;
                this.colLocalRefund1.VisibleIndex = -1;
                this.colLocalCreditNote1.VisibleIndex = -1;
                this.colLocalDebitNote1.VisibleIndex = -1;
                this.colLocalBalanceBF1.VisibleIndex = -1;
                this.colLocalBalanceCF1.VisibleIndex = -1;
                this.colLocalCurrentBalance1.VisibleIndex = -1;
            }

            // Preview, print, design and the toggle button are all enabled only after a result
            // exists.
            printButton1.Enabled = true;
            barBtnDesignReport.Enabled = true;
            previewButton1.Enabled = true;
            sbtnToggleOptions.Enabled = true;

            // The second tab lists the criteria as readable text, one array element per memo line.
            this.memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;

            // The log entry carries the readable criteria text as its detail.
            Activity.Log(this.myDBSetting, "", 0L, 0L,
                Localizer.GetString(ARAPStringId.InquiredAPAnalysisByDocument, myUserAuthentication.LoginUserID), myFormHelper.Criteria.ReadableText);
            
            Cursor.Current = previousCursor;
            
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close(); 
        }

        /// <summary>
        /// Writes the active panel's group, sort, show-criteria and dates into Criteria. The Date
        /// property drops the time part, so a To date of 5 pm becomes midnight of the same day.
        /// </summary>
        private void GetGroupSortCriteria()
        {
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                myFormHelper.Criteria.GroupBy = (CreditorGroupByOption2)colEditGroupBy.SelectedIndex;
                myFormHelper.Criteria.SortBy = (CreditorSortByOption2)colEditSortBy.SelectedIndex;
                myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;
                 myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
                myFormHelper.Criteria.ToDate = dateEditTo.DateTime.Date;
            }
            else
            {
                myFormHelper.Criteria.GroupBy = (CreditorGroupByOption2)colEditGroupBy2.SelectedIndex;
                myFormHelper.Criteria.SortBy = (CreditorSortByOption2)colEditSortBy2.SelectedIndex;
                myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria2.Checked;
                myFormHelper.Criteria.FromDate = dateEditFrom2.DateTime.Date;
                myFormHelper.Criteria.ToDate = dateEditTo2.DateTime.Date;
            }
        }

        /// <summary>
        /// Toggle On for selected sort by column name, and off other sorting option.
        /// </summary>
        private void SortByOption(CreditorSortByOption2 sortByOption)
        {
            // Array position must equal the enum value: index i gets Ascending when i equals the
            // option, and every other column gets None. With option value 2, the column bound to
            // "PurchaseAgent" sorts ascending and the other four are unsorted. Only gvSummary is
            // affected.
            string[] s = new string[] { "CreditorCode", "CompanyName", "PurchaseAgent", "AreaCode", "CreditorType" };
            int i = 0;
            foreach (string s1 in s)
            {
                gvSummary.Columns[s1].SortOrder = (i == (int)sortByOption) ? DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.None;
                i++;
            }
        }

        /// <summary>
        /// Fires both on user selection and when code sets SelectedIndex. Either way the criteria
        /// and the summary grid's sort change immediately, without a new inquiry.
        /// </summary>
        private void colEditSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.SortBy = (CreditorSortByOption2)colEditSortBy.SelectedIndex;
            CreditorSortByOption2 selectedSortByOption = (CreditorSortByOption2)colEditSortBy.SelectedIndex;
            this.SortByOption(selectedSortByOption);
        }

        /// <summary>
        /// KeyPreview is on, so these shortcuts reach the form first. F9 inquires, F8 previews, F7
        /// prints and F6 toggles options, and each key acts only while its button is enabled.
        /// </summary>
        private void FormAPAnalysisByDocument_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (sbtnInquiry.Enabled)
                    sbtnInquiry.PerformClick();
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (previewButton1.Enabled)
                    previewButton1.PerformClick();
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (printButton1.Enabled)
                    printButton1.PerformClick();
            }
            else if (e.KeyCode == Keys.F6)
            {
                if (sbtnToggleOptions.Enabled)
                    sbtnToggleOptions.PerformClick();
            }
        }

        /// <summary>
        /// Refreshes group, sort and dates from the active panel so the designer works on current
        /// criteria.
        /// </summary>
        private void barDesignReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            GetGroupSortCriteria();
            myFormHelper.DesignReport();
        }

        /// <summary>
        /// The helper's report option object is edited in the dialog and saved once the dialog
        /// returns.
        /// </summary>
        private void barReportOptions_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
            myFormHelper.SaveReportOption();
        }
                
        /// <summary>
        /// The layout for the module settings is applied before the script's initialize hook, so
        /// the script sees the final control sizes. Later module changes come back through
        /// InvokeModuleFeature.
        /// </summary>
        private void FormAPAnalysisByDocument_Load(object sender, EventArgs e)
        {
            SetModuleFeature();
            this.myModuleControl.ModuleController.AddListener(InvokeModuleFeature, this);
            FormInitialize();
        }

        private void FormInitialize()
        {
            FormInitializeEventArgs e = new FormInitializeEventArgs(panelCriteria, panelBottom, xtraTabControl1,
                gctrReport);
            // The argument types are given explicitly so RunMethod can resolve the script method's
            // signature (object, FormInitializeEventArgs).
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), e.GetType() }, this, e);                        
        }

        /// <summary>
        /// With multi-currency off it hides the local columns, the currency selector and the
        /// local-currency panel, and shrinks the criteria layout by 24 design units (group box 166
        /// to 142, panel 239 to 215, grid top 284 to 260). With it on, column visibility follows
        /// the local-currency box and the taller layout is restored.
        /// </summary>
        private void SetModuleFeature()
        {
            if (!myModuleControl.ModuleController.MultiCurrency.Enable)
            {
                this.colLocalInvoice.VisibleIndex = -1;
                this.colLocalContra.VisibleIndex = -1;
                this.colLocalPayment.VisibleIndex = -1;
                this.colLocalRefund.VisibleIndex = -1;
                this.colLocalCreditNote.VisibleIndex = -1;
                this.colLocalDebitNote.VisibleIndex = -1;
                this.colLocalBalanceBF.VisibleIndex = -1;
                this.colLocalBalanceCF.VisibleIndex = -1;
                this.colLocalCurrentBalance.VisibleIndex = -1;
                this.colLocalInvoice1.VisibleIndex = -1;
                this.colLocalContra1.VisibleIndex = -1;
                this.colLocalPayment1.VisibleIndex = -1;
                this.colLocalRefund1.VisibleIndex = -1;
                this.colLocalCreditNote1.VisibleIndex = -1;
                this.colLocalDebitNote1.VisibleIndex = -1;
                this.colLocalBalanceBF1.VisibleIndex = -1;
                this.colLocalBalanceCF1.VisibleIndex = -1;
                this.colLocalCurrentBalance1.VisibleIndex = -1;
                this.pnOtherBottom.Visible = false;
                this.lblCurrency.Visible = false;
                this.ucCurrencySelector1.Visible = false;
                // Design-unit sizes go through CalcNewX/CalcNewY so they match the form's DPI
                // scaling.
                this.gbFilter.Size = new System.Drawing.Size(CalcNewX(468), CalcNewY(142));
                this.gbOther.Size = new System.Drawing.Size(CalcNewX(256), CalcNewY(96));
                this.gbReport.Location = new System.Drawing.Point(CalcNewX(478), CalcNewY(104));
                this.panelCriteria.Size = new System.Drawing.Size(CalcNewX(742), CalcNewY(215));
                this.panelBottom.Location = new System.Drawing.Point(CalcNewX(0), CalcNewY(237));
                this.panelGrid.Location = new System.Drawing.Point(CalcNewX(0), CalcNewY(260));
            }
            else
            {
                if (chkedtShowLocalCurrency.Checked)
                {
                    this.colLocalBalanceBF.VisibleIndex = 17;
                    this.colLocalInvoice.VisibleIndex = 18;
                    this.colLocalPayment.VisibleIndex = 19;
                    this.colLocalRefund.VisibleIndex = 20;
                    this.colLocalContra.VisibleIndex = 21;
                    this.colLocalCreditNote.VisibleIndex = 22;
                    this.colLocalDebitNote.VisibleIndex = 23;
                    this.colLocalCurrentBalance.VisibleIndex = 24;
                    this.colLocalBalanceCF.VisibleIndex = 25;
                    this.colLocalBalanceBF1.VisibleIndex = 17;
                    this.colLocalInvoice1.VisibleIndex = 18;
                    this.colLocalPayment1.VisibleIndex = 19;
                    this.colLocalRefund1.VisibleIndex = 20;
                    this.colLocalContra1.VisibleIndex = 21;
                    this.colLocalCreditNote1.VisibleIndex = 22;
                    this.colLocalDebitNote1.VisibleIndex = 23;
                    this.colLocalCurrentBalance1.VisibleIndex = 24;
                    this.colLocalBalanceCF1.VisibleIndex = 25;
                }
                else
                {
                    this.colLocalInvoice.VisibleIndex = -1;
                    this.colLocalContra.VisibleIndex = -1;
                    this.colLocalPayment.VisibleIndex = -1;
                    this.colLocalRefund.VisibleIndex = -1;
                    this.colLocalCreditNote.VisibleIndex = -1;
                    this.colLocalDebitNote.VisibleIndex = -1;
                    this.colLocalBalanceBF.VisibleIndex = -1;
                    this.colLocalBalanceCF.VisibleIndex = -1;
                    this.colLocalCurrentBalance.VisibleIndex = -1;
                    this.colLocalInvoice1.VisibleIndex = -1;
                    this.colLocalContra1.VisibleIndex = -1;
                    this.colLocalPayment1.VisibleIndex = -1;
                    this.colLocalRefund1.VisibleIndex = -1;
                    this.colLocalCreditNote1.VisibleIndex = -1;
                    this.colLocalDebitNote1.VisibleIndex = -1;
                    this.colLocalBalanceBF1.VisibleIndex = -1;
                    this.colLocalBalanceCF1.VisibleIndex = -1;
                    this.colLocalCurrentBalance1.VisibleIndex = -1;
                }
                this.pnOtherBottom.Visible = true;
                this.lblCurrency.Visible = true;
                this.ucCurrencySelector1.Visible = true;
                this.gbFilter.Size = new System.Drawing.Size(CalcNewX(468), CalcNewY(166));
                this.gbOther.Size = new System.Drawing.Size(CalcNewX(256), CalcNewY(120));
                this.gbReport.Location = new System.Drawing.Point(CalcNewX(476), CalcNewY(128));
                this.panelCriteria.Size = new System.Drawing.Size(CalcNewX(742), CalcNewY(239));
                this.panelBottom.Location = new System.Drawing.Point(CalcNewX(0), CalcNewY(261));
                this.panelGrid.Location = new System.Drawing.Point(CalcNewX(0), CalcNewY(284));
            }
        }

        /// <summary>
        /// BeginInvoke queues SetModuleFeature on the form's own thread, so the controller's
        /// notification never touches controls directly from whichever thread raised it.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        /// <summary>
        /// Each time the form becomes active, only the visible panel's selectors have their lookup
        /// editors rebuilt.
        /// </summary>
        private void FormAPAnalysisByDocument_Activated(object sender, EventArgs e)
        {
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                ucAreaSelector1.RefreshLookupEditBuilder();
                ucCurrencySelector1.RefreshLookupEditBuilder();
                ucCreditorSelector1.RefreshLookupEditBuilder();
                ucCreditorTypeSelector1.RefreshLookupEditBuilder();
                ucPurchaseAgentSelector1.RefreshLookupEditBuilder();
            }
            else
            {
                ucCreditorSelector2.RefreshLookupEditBuilder();
            }
        }

        /// <summary>
        /// Switches between the basic and advanced panels. It flips Criteria.AdvancedOptions,
        /// copies group, sort, show-criteria and dates from the panel being left to the one being
        /// shown, and repoints myFromDateEdit and myToDateEdit.
        /// </summary>
        private void barbtnAdvancedFilter_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                barbtnAdvancedFilter.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToAdvancedOptions);
                pnCriteriaBasic.Visible = true;
                panelCriteria.Visible = false;

                myFormHelper.Criteria.AdvancedOptions = false;

                // The advanced dates are saved into Criteria before the basic editors copy them.
                // The advanced-only filters stay in Criteria untouched.
                myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
                myFormHelper.Criteria.ToDate = dateEditTo.DateTime.Date;
                ucCreditorSelector2.Initialize(myDBSetting, myFormHelper.Criteria.CreditorFilter);

                // Setting the basic sort index raises colEditSortBy2_SelectedIndexChanged, which
                // re-applies the grid sort.
                colEditGroupBy2.SelectedIndex = colEditGroupBy.SelectedIndex;
                colEditSortBy2.SelectedIndex = colEditSortBy.SelectedIndex;
                chkedtShowCriteria2.Checked = chkedtShowCriteria.Checked;
                dateEditFrom2.DateTime = dateEditFrom.DateTime;
                dateEditTo2.DateTime = dateEditTo.DateTime;
                myFromDateEdit = dateEditFrom2;
                myToDateEdit = dateEditTo2;
            }
            else
            {
                barbtnAdvancedFilter.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToBasicOptions);
                pnCriteriaBasic.Visible = false;
                panelCriteria.Visible = true;

                myFormHelper.Criteria.AdvancedOptions = true;
                // The advanced panel's layout depends on the multi-currency setting, so that
                // layout is applied again before the panel is used.
                SetModuleFeature();

                //update panel
                ucCreditorSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CreditorFilter);
                // All five advanced selectors are rebound to the Criteria filters, including any
                // values that stayed there while the basic panel was shown.
                ucPurchaseAgentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.PurchaseAgentFilter);
                ucAreaSelector1.Initialize(myDBSetting, myFormHelper.Criteria.AreaFilter);
                ucCreditorTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CreditorTypeFilter);
                ucCurrencySelector1.Initialize(myDBSetting, myFormHelper.Criteria.CurrencyFilter);

                colEditGroupBy.SelectedIndex = colEditGroupBy2.SelectedIndex;
                colEditSortBy.SelectedIndex = colEditSortBy2.SelectedIndex;
                chkedtShowCriteria.Checked = chkedtShowCriteria2.Checked;
                dateEditFrom.DateTime = dateEditFrom2.DateTime;
                dateEditTo.DateTime = dateEditTo2.DateTime;
                myFromDateEdit = dateEditFrom;
                myToDateEdit = dateEditTo;
            }
        }

        /// <summary>
        /// Opens the advanced-options dialog with the shared helper. On OK only the four check
        /// boxes are updated; they reach Criteria at the next inquiry.
        /// </summary>
        private void sbtnAdvOptions_Click(object sender, EventArgs e)
        {
            using (FormAdvOptions frm = new FormAdvOptions(myDBSetting, myFormHelper))
            {
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    chkedtZeroBalance.Checked = frm.IncludeZeroBalance;
                    chkedtShowGroupCompany.Checked = frm.ShowGroupCompany;
                    chkedtShowSubCompany.Checked = frm.ShowSubCompany;
                    chkedtShowLocalCurrency.Checked = frm.ShowInLocalCurrency;
                }
            }
        }

        /// <summary>
        /// Basic-panel counterpart of colEditSortBy_SelectedIndexChanged, with the same immediate
        /// sort of gvSummary.
        /// </summary>
        private void colEditSortBy2_SelectedIndexChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.SortBy = (CreditorSortByOption2)colEditSortBy2.SelectedIndex;
            CreditorSortByOption2 selectedSortByOption = (CreditorSortByOption2)colEditSortBy2.SelectedIndex;
            this.SortByOption(selectedSortByOption);
        }

        /// <summary>
        /// Runs an inquiry first if nothing has been loaded. Next it checks the preview right, then
        /// refreshes group, sort and dates and previews the helper's report data source.
        /// </summary>
        private void previewButton1_Preview(object sender, PrintEventArgs e)
        {
            if (gctrReport.DataSource == null)
                sbtnInquiry.PerformClick();
            if (!myUserAuthentication.AccessRight.IsAccessible("AP_REPORT_ANALYSIS_DOC_PREVIEW", this))
                return;
            GetGroupSortCriteria();
            
            Cursor previousCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            // The finally block restores the cursor even if the report tool throws.
            try
            {
                // The report info carries the title, the print and export right codes, and the
                // readable criteria text.
                ReportInfo reportInfo = new ReportInfo(
                    Localizer.GetString(ARAPStringId.APAnalysisByDocumentReport),
                    "AP_REPORT_ANALYSIS_DOC_PRINT", "AP_REPORT_ANALYSIS_DOC_EXPORT", myFormHelper.Criteria.ReadableText);

                ReportTool.PreviewReport("A/P Analysis By Document",
                myFormHelper.GetReportDesignerDataSource(), this.myDBSetting, e.DefaultReport, false, myFormHelper.ReportOption, reportInfo);
            }
            finally
            {
                Cursor.Current = previousCursor;
            }
        }

        /// <summary>
        /// Same flow as preview, but checks the print right and sends the report straight to
        /// printing.
        /// </summary>
        private void printButton1_Print(object sender, PrintEventArgs e)
        {
            if (gctrReport.DataSource == null)
                sbtnInquiry.PerformClick();
            if (!myUserAuthentication.AccessRight.IsAccessible("AP_REPORT_ANALYSIS_DOC_PRINT", this))
                return;
            GetGroupSortCriteria();
            
            Cursor previousCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                ReportInfo reportInfo = new ReportInfo(
                    Localizer.GetString(ARAPStringId.APAnalysisByDocumentReport),
                    "AP_REPORT_ANALYSIS_DOC_PRINT", "AP_REPORT_ANALYSIS_DOC_EXPORT", myFormHelper.Criteria.ReadableText);

                ReportTool.PrintReport("A/P Analysis By Document",
                    myFormHelper.GetReportDesignerDataSource(), this.myDBSetting, e.DefaultReport, myFormHelper.ReportOption, reportInfo);
            }
            finally
            {
                Cursor.Current = previousCursor;
            }
        }

        /// <summary>
        /// Visibility follows the TOOLS_RPT_SHOW right. This is separate from Enabled, which stays
        /// false until the first inquiry.
        /// </summary>
        private void RefreshDesignReport()
        {
            bool isAccessible = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignReport.Visibility = isAccessible ? BarItemVisibility.Always : BarItemVisibility.Never;
        }


        /// <summary>
        /// Saves the helper's settings when the form closes. Any save failure is swallowed so
        /// closing always completes, and the helper is nulled so a second call does nothing.
        /// </summary>
        private void FormAPAnalysisByDocument_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (myFormHelper != null)
            {
                try
                {
                    myFormHelper.SaveSetting();
                }
                catch
                {
                }
                myFormHelper = null;
            }
        }

        /// <summary>
        /// Scales a 96-DPI design coordinate by the form's AutoScaleDimensions. At 144 DPI, 468
        /// becomes 144 × 468 / 96 = 702.
        /// </summary>
        private int CalcNewX(int x)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width * x / 96));
        }

        /// <summary>
        /// Same scaling for heights: at 144 DPI, 166 becomes 249.
        /// </summary>
        private int CalcNewY(int y)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height * y / 96));
        }

        /// <summary>
        /// Releases the designer's component container, which includes barManager1, before the base
        /// form disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer setup. It loads text and layout from resources and sets gvSummary as the main
        /// view with gvBalance as the "Level1" detail level. It wires every event handler this form
        /// uses and leaves the Local* amount columns out of both views.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAPAnalysisByDocument));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvBalance = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCreditorCode1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencySymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseAgent1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorType1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBalanceBF1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvoice1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPayment1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefund1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colContra1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditNote1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebitNote1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrentBalance1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBalanceCF1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalGainLoss1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvSummary = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCreditorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colArea = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBalanceBF = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvoice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPayment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefund = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colContra = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebitNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrentBalance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBalanceCF = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalGainLoss = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.gbReport = new DevExpress.XtraEditors.GroupControl();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.colEditSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.colEditGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.gbOther = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowGroupCompany = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowSubCompany = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtZeroBalance = new DevExpress.XtraEditors.CheckEdit();
            this.pnOtherBottom = new DevExpress.XtraEditors.PanelControl();
            this.chkedtShowLocalCurrency = new DevExpress.XtraEditors.CheckEdit();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.ucCreditorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector();
            this.ucPurchaseAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector();
            this.ucCreditorSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorSelector();
            this.dateEditTo = new DevExpress.XtraEditors.DateEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            this.chkedtShowCriteria2 = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            this.colLocalBalanceBF1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalInvoice1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalPayment1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalRefund1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalContra1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalCreditNote1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalDebitNote1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalBalanceCF1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalBalanceBF = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalInvoice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalPayment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalRefund = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalContra = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalCreditNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalDebitNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalBalanceCF = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barReportOptions = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnAdvancedFilter = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barListItem1 = new DevExpress.XtraBars.BarListItem();
            this.barBtnViewSourceDocument = new DevExpress.XtraBars.BarButtonItem();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.pnCriteriaBasic = new DevExpress.XtraEditors.PanelControl();
            this.sbtnAdvOptions = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.colEditSortBy2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.colEditGroupBy2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.ucCreditorSelector2 = new CYDETOR.TelroNex.FilterUI.UCCreditorSelector();
            this.label10 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.dateEditFrom2 = new DevExpress.XtraEditors.DateEdit();
            this.dateEditTo2 = new DevExpress.XtraEditors.DateEdit();
            this.label11 = new System.Windows.Forms.Label();
            this.colLocalCurrentBalance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalCurrentBalance1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.gvBalance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).BeginInit();
            this.gbReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colEditSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colEditGroupBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).BeginInit();
            this.gbOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtZeroBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnOtherBottom)).BeginInit();
            this.pnOtherBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnCriteriaBasic)).BeginInit();
            this.pnCriteriaBasic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colEditSortBy2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colEditGroupBy2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom2.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo2.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gvBalance
            // 
            this.gvBalance.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCreditorCode1,
            this.colCompanyName1,
            this.colCurrencyCode1,
            this.colCurrencySymbol,
            this.colPurchaseAgent1,
            this.colCreditorType1,
            this.colPhone11,
            this.colBalanceBF1,
            this.colInvoice1,
            this.colPayment1,
            this.colRefund1,
            this.colContra1,
            this.colCreditNote1,
            this.colDebitNote1,
            this.colCurrentBalance1,
            this.colBalanceCF1,
            this.colLocalGainLoss1});
            this.gvBalance.GridControl = this.gctrReport;
            this.gvBalance.Name = "gvBalance";
            this.gvBalance.OptionsBehavior.Editable = false;
            this.gvBalance.OptionsDetail.AllowZoomDetail = false;
            this.gvBalance.OptionsPrint.ExpandAllDetails = true;
            this.gvBalance.OptionsPrint.PrintDetails = true;
            this.gvBalance.OptionsView.ShowGroupPanel = false;
            // 
            // colCreditorCode1
            // 
            resources.ApplyResources(this.colCreditorCode1, "colCreditorCode1");
            this.colCreditorCode1.FieldName = "CreditorCode";
            this.colCreditorCode1.Name = "colCreditorCode1";
            // 
            // colCompanyName1
            // 
            resources.ApplyResources(this.colCompanyName1, "colCompanyName1");
            this.colCompanyName1.FieldName = "CompanyName";
            this.colCompanyName1.Name = "colCompanyName1";
            // 
            // colCurrencyCode1
            // 
            resources.ApplyResources(this.colCurrencyCode1, "colCurrencyCode1");
            this.colCurrencyCode1.FieldName = "CurrencyCode";
            this.colCurrencyCode1.Name = "colCurrencyCode1";
            // 
            // colCurrencySymbol
            // 
            resources.ApplyResources(this.colCurrencySymbol, "colCurrencySymbol");
            this.colCurrencySymbol.FieldName = "CurrencySymbol";
            this.colCurrencySymbol.Name = "colCurrencySymbol";
            // 
            // colPurchaseAgent1
            // 
            resources.ApplyResources(this.colPurchaseAgent1, "colPurchaseAgent1");
            this.colPurchaseAgent1.FieldName = "PurchaseAgent";
            this.colPurchaseAgent1.Name = "colPurchaseAgent1";
            // 
            // colCreditorType1
            // 
            resources.ApplyResources(this.colCreditorType1, "colCreditorType1");
            this.colCreditorType1.FieldName = "CreditorType";
            this.colCreditorType1.Name = "colCreditorType1";
            // 
            // colPhone11
            // 
            resources.ApplyResources(this.colPhone11, "colPhone11");
            this.colPhone11.FieldName = "Phone1";
            this.colPhone11.Name = "colPhone11";
            // 
            // colBalanceBF1
            // 
            resources.ApplyResources(this.colBalanceBF1, "colBalanceBF1");
            this.colBalanceBF1.FieldName = "BalanceBF";
            this.colBalanceBF1.Name = "colBalanceBF1";
            // 
            // colInvoice1
            // 
            resources.ApplyResources(this.colInvoice1, "colInvoice1");
            this.colInvoice1.FieldName = "Invoice";
            this.colInvoice1.Name = "colInvoice1";
            // 
            // colPayment1
            // 
            resources.ApplyResources(this.colPayment1, "colPayment1");
            this.colPayment1.FieldName = "Payment";
            this.colPayment1.Name = "colPayment1";
            // 
            // colRefund1
            // 
            resources.ApplyResources(this.colRefund1, "colRefund1");
            this.colRefund1.FieldName = "Refund";
            this.colRefund1.Name = "colRefund1";
            // 
            // colContra1
            // 
            resources.ApplyResources(this.colContra1, "colContra1");
            this.colContra1.FieldName = "Contra";
            this.colContra1.Name = "colContra1";
            // 
            // colCreditNote1
            // 
            resources.ApplyResources(this.colCreditNote1, "colCreditNote1");
            this.colCreditNote1.FieldName = "CreditNote";
            this.colCreditNote1.Name = "colCreditNote1";
            // 
            // colDebitNote1
            // 
            resources.ApplyResources(this.colDebitNote1, "colDebitNote1");
            this.colDebitNote1.FieldName = "DebitNote";
            this.colDebitNote1.Name = "colDebitNote1";
            // 
            // colCurrentBalance1
            // 
            resources.ApplyResources(this.colCurrentBalance1, "colCurrentBalance1");
            this.colCurrentBalance1.FieldName = "CurrentBalance";
            this.colCurrentBalance1.Name = "colCurrentBalance1";
            // 
            // colBalanceCF1
            // 
            resources.ApplyResources(this.colBalanceCF1, "colBalanceCF1");
            this.colBalanceCF1.FieldName = "BalanceCF";
            this.colBalanceCF1.Name = "colBalanceCF1";
            // 
            // colLocalGainLoss1
            // 
            resources.ApplyResources(this.colLocalGainLoss1, "colLocalGainLoss1");
            this.colLocalGainLoss1.FieldName = "GainLoss";
            this.colLocalGainLoss1.Name = "colLocalGainLoss1";
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode1.LevelTemplate = this.gvBalance;
            gridLevelNode1.RelationName = "Level1";
            this.gctrReport.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gctrReport.MainView = this.gvSummary;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSummary,
            this.gvBalance});
            // 
            // gvSummary
            // 
            this.gvSummary.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCreditorCode,
            this.colCompanyName,
            this.colCurrencyCode,
            this.colCreditorAgent,
            this.colCreditorType,
            this.colArea,
            this.colPhone1,
            this.colBalanceBF,
            this.colInvoice,
            this.colPayment,
            this.colRefund,
            this.colContra,
            this.colCreditNote,
            this.colDebitNote,
            this.colCurrentBalance,
            this.colBalanceCF,
            this.colLocalGainLoss});
            this.gvSummary.GridControl = this.gctrReport;
            this.gvSummary.Name = "gvSummary";
            this.gvSummary.OptionsBehavior.Editable = false;
            this.gvSummary.OptionsDetail.AllowZoomDetail = false;
            this.gvSummary.OptionsPrint.ExpandAllDetails = true;
            this.gvSummary.OptionsPrint.PrintDetails = true;
            this.gvSummary.OptionsView.ColumnAutoWidth = false;
            this.gvSummary.OptionsView.ShowFooter = true;
            this.gvSummary.Layout += new System.EventHandler(this.gvReport_Layout);
            // 
            // colCreditorCode
            // 
            resources.ApplyResources(this.colCreditorCode, "colCreditorCode");
            this.colCreditorCode.FieldName = "CreditorCode";
            this.colCreditorCode.Name = "colCreditorCode";
            // 
            // colCompanyName
            // 
            resources.ApplyResources(this.colCompanyName, "colCompanyName");
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            // 
            // colCreditorAgent
            // 
            resources.ApplyResources(this.colCreditorAgent, "colCreditorAgent");
            this.colCreditorAgent.FieldName = "PurchaseAgent";
            this.colCreditorAgent.Name = "colCreditorAgent";
            // 
            // colCreditorType
            // 
            resources.ApplyResources(this.colCreditorType, "colCreditorType");
            this.colCreditorType.FieldName = "CreditorType";
            this.colCreditorType.Name = "colCreditorType";
            // 
            // colArea
            // 
            resources.ApplyResources(this.colArea, "colArea");
            this.colArea.FieldName = "AreaCode";
            this.colArea.Name = "colArea";
            // 
            // colPhone1
            // 
            resources.ApplyResources(this.colPhone1, "colPhone1");
            this.colPhone1.FieldName = "Phone1";
            this.colPhone1.Name = "colPhone1";
            // 
            // colBalanceBF
            // 
            resources.ApplyResources(this.colBalanceBF, "colBalanceBF");
            this.colBalanceBF.FieldName = "BalanceBF";
            this.colBalanceBF.Name = "colBalanceBF";
            // 
            // colInvoice
            // 
            resources.ApplyResources(this.colInvoice, "colInvoice");
            this.colInvoice.FieldName = "Invoice";
            this.colInvoice.Name = "colInvoice";
            // 
            // colPayment
            // 
            resources.ApplyResources(this.colPayment, "colPayment");
            this.colPayment.FieldName = "Payment";
            this.colPayment.Name = "colPayment";
            // 
            // colRefund
            // 
            resources.ApplyResources(this.colRefund, "colRefund");
            this.colRefund.FieldName = "Refund";
            this.colRefund.Name = "colRefund";
            // 
            // colContra
            // 
            resources.ApplyResources(this.colContra, "colContra");
            this.colContra.FieldName = "Contra";
            this.colContra.Name = "colContra";
            // 
            // colCreditNote
            // 
            resources.ApplyResources(this.colCreditNote, "colCreditNote");
            this.colCreditNote.FieldName = "CreditNote";
            this.colCreditNote.Name = "colCreditNote";
            // 
            // colDebitNote
            // 
            resources.ApplyResources(this.colDebitNote, "colDebitNote");
            this.colDebitNote.FieldName = "DebitNote";
            this.colDebitNote.Name = "colDebitNote";
            // 
            // colCurrentBalance
            // 
            resources.ApplyResources(this.colCurrentBalance, "colCurrentBalance");
            this.colCurrentBalance.FieldName = "CurrentBalance";
            this.colCurrentBalance.Name = "colCurrentBalance";
            // 
            // colBalanceCF
            // 
            resources.ApplyResources(this.colBalanceCF, "colBalanceCF");
            this.colBalanceCF.FieldName = "BalanceCF";
            this.colBalanceCF.Name = "colBalanceCF";
            // 
            // colLocalGainLoss
            // 
            resources.ApplyResources(this.colLocalGainLoss, "colLocalGainLoss");
            this.colLocalGainLoss.FieldName = "GainLoss";
            this.colLocalGainLoss.Name = "colLocalGainLoss";
            // 
            // panelCriteria
            // 
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.gbReport);
            this.panelCriteria.Controls.Add(this.gbOther);
            this.panelCriteria.Controls.Add(this.gbFilter);
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.Name = "panelCriteria";
            // 
            // gbReport
            // 
            this.gbReport.Controls.Add(this.label15);
            this.gbReport.Controls.Add(this.label14);
            this.gbReport.Controls.Add(this.chkedtShowCriteria);
            this.gbReport.Controls.Add(this.colEditSortBy);
            this.gbReport.Controls.Add(this.colEditGroupBy);
            resources.ApplyResources(this.gbReport, "gbReport");
            this.gbReport.Name = "gbReport";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // chkedtShowCriteria
            // 
            resources.ApplyResources(this.chkedtShowCriteria, "chkedtShowCriteria");
            this.chkedtShowCriteria.Name = "chkedtShowCriteria";
            this.chkedtShowCriteria.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkedtShowCriteria.Properties.Appearance.BackColor")));
            this.chkedtShowCriteria.Properties.Appearance.Options.UseBackColor = true;
            this.chkedtShowCriteria.Properties.Caption = resources.GetString("chkedtShowCriteria.Properties.Caption");
            // 
            // colEditSortBy
            // 
            resources.ApplyResources(this.colEditSortBy, "colEditSortBy");
            this.colEditSortBy.Name = "colEditSortBy";
            this.colEditSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("colEditSortBy.Properties.Buttons"))))});
            this.colEditSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.colEditSortBy.SelectedIndexChanged += new System.EventHandler(this.colEditSortBy_SelectedIndexChanged);
            // 
            // colEditGroupBy
            // 
            resources.ApplyResources(this.colEditGroupBy, "colEditGroupBy");
            this.colEditGroupBy.Name = "colEditGroupBy";
            this.colEditGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("colEditGroupBy.Properties.Buttons"))))});
            this.colEditGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // gbOther
            // 
            this.gbOther.Controls.Add(this.chkedtShowGroupCompany);
            this.gbOther.Controls.Add(this.chkedtShowSubCompany);
            this.gbOther.Controls.Add(this.chkedtZeroBalance);
            this.gbOther.Controls.Add(this.pnOtherBottom);
            resources.ApplyResources(this.gbOther, "gbOther");
            this.gbOther.Name = "gbOther";
            // 
            // chkedtShowGroupCompany
            // 
            resources.ApplyResources(this.chkedtShowGroupCompany, "chkedtShowGroupCompany");
            this.chkedtShowGroupCompany.Name = "chkedtShowGroupCompany";
            this.chkedtShowGroupCompany.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkedtShowGroupCompany.Properties.Appearance.BackColor")));
            this.chkedtShowGroupCompany.Properties.Appearance.Options.UseBackColor = true;
            this.chkedtShowGroupCompany.Properties.Caption = resources.GetString("chkedtShowGroupCompany.Properties.Caption");
            this.chkedtShowGroupCompany.CheckedChanged += new System.EventHandler(this.chkedtShowGroupCompany_CheckedChanged);
            // 
            // chkedtShowSubCompany
            // 
            resources.ApplyResources(this.chkedtShowSubCompany, "chkedtShowSubCompany");
            this.chkedtShowSubCompany.Name = "chkedtShowSubCompany";
            this.chkedtShowSubCompany.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkedtShowSubCompany.Properties.Appearance.BackColor")));
            this.chkedtShowSubCompany.Properties.Appearance.Options.UseBackColor = true;
            this.chkedtShowSubCompany.Properties.Caption = resources.GetString("chkedtShowSubCompany.Properties.Caption");
            // 
            // chkedtZeroBalance
            // 
            resources.ApplyResources(this.chkedtZeroBalance, "chkedtZeroBalance");
            this.chkedtZeroBalance.Name = "chkedtZeroBalance";
            this.chkedtZeroBalance.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkedtZeroBalance.Properties.Appearance.BackColor")));
            this.chkedtZeroBalance.Properties.Appearance.Options.UseBackColor = true;
            this.chkedtZeroBalance.Properties.Caption = resources.GetString("chkedtZeroBalance.Properties.Caption");
            // 
            // pnOtherBottom
            // 
            this.pnOtherBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnOtherBottom.Controls.Add(this.chkedtShowLocalCurrency);
            resources.ApplyResources(this.pnOtherBottom, "pnOtherBottom");
            this.pnOtherBottom.Name = "pnOtherBottom";
            // 
            // chkedtShowLocalCurrency
            // 
            resources.ApplyResources(this.chkedtShowLocalCurrency, "chkedtShowLocalCurrency");
            this.chkedtShowLocalCurrency.Name = "chkedtShowLocalCurrency";
            this.chkedtShowLocalCurrency.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkedtShowLocalCurrency.Properties.Appearance.BackColor")));
            this.chkedtShowLocalCurrency.Properties.Appearance.Options.UseBackColor = true;
            this.chkedtShowLocalCurrency.Properties.Caption = resources.GetString("chkedtShowLocalCurrency.Properties.Caption");
            this.chkedtShowLocalCurrency.CheckedChanged += new System.EventHandler(this.chkedtShowLocalCurrency_CheckedChanged);
            // 
            // gbFilter
            // 
            this.gbFilter.Controls.Add(this.ucCreditorTypeSelector1);
            this.gbFilter.Controls.Add(this.ucPurchaseAgentSelector1);
            this.gbFilter.Controls.Add(this.ucCreditorSelector1);
            this.gbFilter.Controls.Add(this.dateEditTo);
            this.gbFilter.Controls.Add(this.label8);
            this.gbFilter.Controls.Add(this.label1);
            this.gbFilter.Controls.Add(this.label4);
            this.gbFilter.Controls.Add(this.label6);
            this.gbFilter.Controls.Add(this.label2);
            this.gbFilter.Controls.Add(this.label3);
            this.gbFilter.Controls.Add(this.dateEditFrom);
            this.gbFilter.Controls.Add(this.ucAreaSelector1);
            this.gbFilter.Controls.Add(this.lblCurrency);
            this.gbFilter.Controls.Add(this.ucCurrencySelector1);
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Name = "gbFilter";
            // 
            // ucCreditorTypeSelector1
            // 
            resources.ApplyResources(this.ucCreditorTypeSelector1, "ucCreditorTypeSelector1");
            this.ucCreditorTypeSelector1.Name = "ucCreditorTypeSelector1";
            // 
            // ucPurchaseAgentSelector1
            // 
            resources.ApplyResources(this.ucPurchaseAgentSelector1, "ucPurchaseAgentSelector1");
            this.ucPurchaseAgentSelector1.Name = "ucPurchaseAgentSelector1";
            // 
            // ucCreditorSelector1
            // 
            resources.ApplyResources(this.ucCreditorSelector1, "ucCreditorSelector1");
            this.ucCreditorSelector1.Name = "ucCreditorSelector1";
            // 
            // dateEditTo
            // 
            resources.ApplyResources(this.dateEditTo, "dateEditTo");
            this.dateEditTo.Name = "dateEditTo";
            this.dateEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.Buttons"))))});
            this.dateEditTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // dateEditFrom
            // 
            resources.ApplyResources(this.dateEditFrom, "dateEditFrom");
            this.dateEditFrom.Name = "dateEditFrom";
            this.dateEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.Buttons"))))});
            this.dateEditFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // ucAreaSelector1
            // 
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Name = "ucAreaSelector1";
            // 
            // lblCurrency
            // 
            resources.ApplyResources(this.lblCurrency, "lblCurrency");
            this.lblCurrency.Name = "lblCurrency";
            // 
            // ucCurrencySelector1
            // 
            resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
            // 
            // chkedtShowCriteria2
            // 
            resources.ApplyResources(this.chkedtShowCriteria2, "chkedtShowCriteria2");
            this.chkedtShowCriteria2.Name = "chkedtShowCriteria2";
            this.chkedtShowCriteria2.Properties.Caption = resources.GetString("chkedtShowCriteria2.Properties.Caption");
            // 
            // sbtnInquiry
            // 
            this.sbtnInquiry.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("sbtnInquiry.Appearance.BackColor")));
            this.sbtnInquiry.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
            // 
            // sbtnClose
            // 
            this.sbtnClose.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("sbtnClose.Appearance.BackColor")));
            this.sbtnClose.Appearance.Options.UseBackColor = true;
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // sbtnToggleOptions
            // 
            this.sbtnToggleOptions.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("sbtnToggleOptions.Appearance.BackColor")));
            this.sbtnToggleOptions.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOption_Click);
            // 
            // memoEditCriteria
            // 
            resources.ApplyResources(this.memoEditCriteria, "memoEditCriteria");
            this.memoEditCriteria.Name = "memoEditCriteria";
            this.memoEditCriteria.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEditCriteria.Properties.Appearance.Font")));
            this.memoEditCriteria.Properties.Appearance.Options.UseFont = true;
            this.memoEditCriteria.Properties.ReadOnly = true;
            this.memoEditCriteria.UseOptimizedRendering = true;
            // 
            // colLocalBalanceBF1
            // 
            resources.ApplyResources(this.colLocalBalanceBF1, "colLocalBalanceBF1");
            this.colLocalBalanceBF1.FieldName = "LocalBalanceBF";
            this.colLocalBalanceBF1.Name = "colLocalBalanceBF1";
            this.colLocalBalanceBF1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalBalanceBF1.Summary"))))});
            // 
            // colLocalInvoice1
            // 
            resources.ApplyResources(this.colLocalInvoice1, "colLocalInvoice1");
            this.colLocalInvoice1.FieldName = "LocalInvoice";
            this.colLocalInvoice1.Name = "colLocalInvoice1";
            this.colLocalInvoice1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalInvoice1.Summary"))))});
            // 
            // colLocalPayment1
            // 
            resources.ApplyResources(this.colLocalPayment1, "colLocalPayment1");
            this.colLocalPayment1.FieldName = "LocalPayment";
            this.colLocalPayment1.Name = "colLocalPayment1";
            this.colLocalPayment1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalPayment1.Summary"))))});
            // 
            // colLocalRefund1
            // 
            resources.ApplyResources(this.colLocalRefund1, "colLocalRefund1");
            this.colLocalRefund1.FieldName = "LocalRefund";
            this.colLocalRefund1.Name = "colLocalRefund1";
            this.colLocalRefund1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalRefund1.Summary"))))});
            // 
            // colLocalContra1
            // 
            resources.ApplyResources(this.colLocalContra1, "colLocalContra1");
            this.colLocalContra1.FieldName = "LocalContra";
            this.colLocalContra1.Name = "colLocalContra1";
            this.colLocalContra1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalContra1.Summary"))))});
            // 
            // colLocalCreditNote1
            // 
            resources.ApplyResources(this.colLocalCreditNote1, "colLocalCreditNote1");
            this.colLocalCreditNote1.FieldName = "LocalCreditNote";
            this.colLocalCreditNote1.Name = "colLocalCreditNote1";
            this.colLocalCreditNote1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalCreditNote1.Summary"))))});
            // 
            // colLocalDebitNote1
            // 
            resources.ApplyResources(this.colLocalDebitNote1, "colLocalDebitNote1");
            this.colLocalDebitNote1.FieldName = "LocalDebitNote";
            this.colLocalDebitNote1.Name = "colLocalDebitNote1";
            this.colLocalDebitNote1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalDebitNote1.Summary"))))});
            // 
            // colLocalBalanceCF1
            // 
            resources.ApplyResources(this.colLocalBalanceCF1, "colLocalBalanceCF1");
            this.colLocalBalanceCF1.FieldName = "LocalBalanceCF";
            this.colLocalBalanceCF1.Name = "colLocalBalanceCF1";
            this.colLocalBalanceCF1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalBalanceCF1.Summary"))))});
            // 
            // colLocalBalanceBF
            // 
            resources.ApplyResources(this.colLocalBalanceBF, "colLocalBalanceBF");
            this.colLocalBalanceBF.FieldName = "LocalBalanceBF";
            this.colLocalBalanceBF.Name = "colLocalBalanceBF";
            this.colLocalBalanceBF.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalBalanceBF.Summary"))))});
            // 
            // colLocalInvoice
            // 
            resources.ApplyResources(this.colLocalInvoice, "colLocalInvoice");
            this.colLocalInvoice.FieldName = "LocalInvoice";
            this.colLocalInvoice.Name = "colLocalInvoice";
            this.colLocalInvoice.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalInvoice.Summary"))))});
            // 
            // colLocalPayment
            // 
            resources.ApplyResources(this.colLocalPayment, "colLocalPayment");
            this.colLocalPayment.FieldName = "LocalPayment";
            this.colLocalPayment.Name = "colLocalPayment";
            this.colLocalPayment.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalPayment.Summary"))))});
            // 
            // colLocalRefund
            // 
            resources.ApplyResources(this.colLocalRefund, "colLocalRefund");
            this.colLocalRefund.FieldName = "LocalRefund";
            this.colLocalRefund.Name = "colLocalRefund";
            this.colLocalRefund.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalRefund.Summary"))))});
            // 
            // colLocalContra
            // 
            resources.ApplyResources(this.colLocalContra, "colLocalContra");
            this.colLocalContra.FieldName = "LocalContra";
            this.colLocalContra.Name = "colLocalContra";
            this.colLocalContra.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalContra.Summary"))))});
            // 
            // colLocalCreditNote
            // 
            resources.ApplyResources(this.colLocalCreditNote, "colLocalCreditNote");
            this.colLocalCreditNote.FieldName = "LocalCreditNote";
            this.colLocalCreditNote.Name = "colLocalCreditNote";
            this.colLocalCreditNote.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalCreditNote.Summary"))))});
            // 
            // colLocalDebitNote
            // 
            resources.ApplyResources(this.colLocalDebitNote, "colLocalDebitNote");
            this.colLocalDebitNote.FieldName = "LocalDebitNote";
            this.colLocalDebitNote.Name = "colLocalDebitNote";
            this.colLocalDebitNote.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalDebitNote.Summary"))))});
            // 
            // colLocalBalanceCF
            // 
            resources.ApplyResources(this.colLocalBalanceCF, "colLocalBalanceCF");
            this.colLocalBalanceCF.FieldName = "LocalBalanceCF";
            this.colLocalBalanceCF.Name = "colLocalBalanceCF";
            this.colLocalBalanceCF.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalBalanceCF.Summary"))))});
            // 
            // panelBottom
            // 
            this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBottom.Controls.Add(this.printButton1);
            this.panelBottom.Controls.Add(this.previewButton1);
            this.panelBottom.Controls.Add(this.sbtnClose);
            this.panelBottom.Controls.Add(this.sbtnToggleOptions);
            this.panelBottom.Controls.Add(this.sbtnInquiry);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // printButton1
            // 
            resources.ApplyResources(this.printButton1, "printButton1");
            this.printButton1.Name = "printButton1";
            this.printButton1.ReportType = "";
            this.printButton1.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton1_Print);
            // 
            // previewButton1
            // 
            resources.ApplyResources(this.previewButton1, "previewButton1");
            this.previewButton1.Name = "previewButton1";
            this.previewButton1.ReportType = "";
            this.previewButton1.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton1_Preview);
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barBtnDesignReport,
            this.barReportOptions,
            this.barListItem1,
            this.barBtnViewSourceDocument,
            this.barbtnAdvancedFilter});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 11;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 5;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barReportOptions, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnAdvancedFilter, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Id = 6;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barDesignReport_ItemClick);
            // 
            // barReportOptions
            // 
            resources.ApplyResources(this.barReportOptions, "barReportOptions");
            this.barReportOptions.Id = 7;
            this.barReportOptions.Name = "barReportOptions";
            this.barReportOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barReportOptions_ItemClick);
            // 
            // barbtnAdvancedFilter
            // 
            resources.ApplyResources(this.barbtnAdvancedFilter, "barbtnAdvancedFilter");
            this.barbtnAdvancedFilter.Id = 10;
            this.barbtnAdvancedFilter.Name = "barbtnAdvancedFilter";
            this.barbtnAdvancedFilter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnAdvancedFilter_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // barListItem1
            // 
            resources.ApplyResources(this.barListItem1, "barListItem1");
            this.barListItem1.Id = 8;
            this.barListItem1.Name = "barListItem1";
            // 
            // barBtnViewSourceDocument
            // 
            resources.ApplyResources(this.barBtnViewSourceDocument, "barBtnViewSourceDocument");
            this.barBtnViewSourceDocument.Id = 9;
            this.barBtnViewSourceDocument.Name = "barBtnViewSourceDocument";
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // panelGrid
            // 
            this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.xtraTabControl1);
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.Name = "panelGrid";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.gctrReport);
            this.xtraTabPage1.Name = "xtraTabPage1";
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.memoEditCriteria);
            this.xtraTabPage2.Name = "xtraTabPage2";
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            // 
            // pnCriteriaBasic
            // 
            this.pnCriteriaBasic.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnCriteriaBasic.Controls.Add(this.sbtnAdvOptions);
            this.pnCriteriaBasic.Controls.Add(this.groupControl2);
            this.pnCriteriaBasic.Controls.Add(this.groupControl1);
            resources.ApplyResources(this.pnCriteriaBasic, "pnCriteriaBasic");
            this.pnCriteriaBasic.Name = "pnCriteriaBasic";
            // 
            // sbtnAdvOptions
            // 
            resources.ApplyResources(this.sbtnAdvOptions, "sbtnAdvOptions");
            this.sbtnAdvOptions.Name = "sbtnAdvOptions";
            this.sbtnAdvOptions.Click += new System.EventHandler(this.sbtnAdvOptions_Click);
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.label12);
            this.groupControl2.Controls.Add(this.label13);
            this.groupControl2.Controls.Add(this.colEditSortBy2);
            this.groupControl2.Controls.Add(this.colEditGroupBy2);
            this.groupControl2.Controls.Add(this.chkedtShowCriteria2);
            resources.ApplyResources(this.groupControl2, "groupControl2");
            this.groupControl2.Name = "groupControl2";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // colEditSortBy2
            // 
            resources.ApplyResources(this.colEditSortBy2, "colEditSortBy2");
            this.colEditSortBy2.Name = "colEditSortBy2";
            this.colEditSortBy2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("colEditSortBy2.Properties.Buttons"))))});
            this.colEditSortBy2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.colEditSortBy2.SelectedIndexChanged += new System.EventHandler(this.colEditSortBy2_SelectedIndexChanged);
            // 
            // colEditGroupBy2
            // 
            resources.ApplyResources(this.colEditGroupBy2, "colEditGroupBy2");
            this.colEditGroupBy2.Name = "colEditGroupBy2";
            this.colEditGroupBy2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("colEditGroupBy2.Properties.Buttons"))))});
            this.colEditGroupBy2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.ucCreditorSelector2);
            this.groupControl1.Controls.Add(this.label10);
            this.groupControl1.Controls.Add(this.label5);
            this.groupControl1.Controls.Add(this.dateEditFrom2);
            this.groupControl1.Controls.Add(this.dateEditTo2);
            this.groupControl1.Controls.Add(this.label11);
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Name = "groupControl1";
            // 
            // ucCreditorSelector2
            // 
            resources.ApplyResources(this.ucCreditorSelector2, "ucCreditorSelector2");
            this.ucCreditorSelector2.Name = "ucCreditorSelector2";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // dateEditFrom2
            // 
            resources.ApplyResources(this.dateEditFrom2, "dateEditFrom2");
            this.dateEditFrom2.Name = "dateEditFrom2";
            this.dateEditFrom2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom2.Properties.Buttons"))))});
            this.dateEditFrom2.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // dateEditTo2
            // 
            resources.ApplyResources(this.dateEditTo2, "dateEditTo2");
            this.dateEditTo2.Name = "dateEditTo2";
            this.dateEditTo2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo2.Properties.Buttons"))))});
            this.dateEditTo2.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo2.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // colLocalCurrentBalance
            // 
            resources.ApplyResources(this.colLocalCurrentBalance, "colLocalCurrentBalance");
            this.colLocalCurrentBalance.FieldName = "LocalCurrentBalance";
            this.colLocalCurrentBalance.Name = "colLocalCurrentBalance";
            this.colLocalCurrentBalance.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalCurrentBalance.Summary"))))});
            // 
            // colLocalCurrentBalance1
            // 
            resources.ApplyResources(this.colLocalCurrentBalance1, "colLocalCurrentBalance1");
            this.colLocalCurrentBalance1.FieldName = "LocalCurrentBalance";
            this.colLocalCurrentBalance1.Name = "colLocalCurrentBalance1";
            this.colLocalCurrentBalance1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalCurrentBalance1.Summary"))))});
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.HelpTopicId = "A_P_Analysis_By_Document_Repor.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormAPAnalysisByDocument
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelGrid);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.pnCriteriaBasic);
            this.Controls.Add(this.panelCriteria);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormAPAnalysisByDocument";
            this.Activated += new System.EventHandler(this.FormAPAnalysisByDocument_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormAPAnalysisByDocument_FormClosed);
            this.Load += new System.EventHandler(this.FormAPAnalysisByDocument_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormAPAnalysisByDocument_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gvBalance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).EndInit();
            this.gbReport.ResumeLayout(false);
            this.gbReport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colEditSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colEditGroupBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).EndInit();
            this.gbOther.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtZeroBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnOtherBottom)).EndInit();
            this.pnOtherBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            this.gbFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnCriteriaBasic)).EndInit();
            this.pnCriteriaBasic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colEditSortBy2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colEditGroupBy2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom2.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo2.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo2.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

    }
}
