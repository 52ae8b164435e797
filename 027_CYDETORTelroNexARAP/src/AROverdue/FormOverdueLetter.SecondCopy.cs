/*
 * Runs an overdue-letter inquiry for debtors from a window with two criteria panels, an advanced
 * one and a basic one. Both panels read and write one shared criteria object, which belongs to the
 * helper exposed by the embedded overdue-invoice control. Inquiry fills that control's grid,
 * applies the chosen master and detail sort, and writes the readable criteria into a memo tab.
 * Preview and print reuse the loaded data, running the inquiry first if none exists. Named script
 * methods are called at load and after each inquiry with event-argument objects that expose the
 * form's panels, tab control and grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.CommonForms;
using DevExpress.XtraBars;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.Scripting;
 
namespace CYDETOR.TelroNex.ARAP.AROverdue {
    /// <summary>
    /// Window holding the criteria panels, result tabs and report buttons; all criteria edits go
    /// straight into myFormHelper.Criteria rather than being read back at inquiry time.
    /// </summary>
    [CYDETOR.Application.SingleInstanceThreadForm]
    public class FormOverdueLetter : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Connection settings passed to every selector, lookup, script and report call made by
        /// this form.
        /// </summary>
        private DBSetting myDBSetting = null;
        /// <summary>
        /// Taken from ucOverdueARInvoice1 after it is initialized, so it stays null until
        /// InitializeUserControls runs; its Criteria is the single state shared by both criteria
        /// views.
        /// </summary>
        private AROverdueLetterFormHelper myFormHelper = null;
        /// <summary>
        /// Script object whose OnFormInitialize and OnFormInquiry methods are called with this form
        /// and a FormEventArgs subclass.
        /// </summary>
        private ScriptObject myScriptObject;

        /// <summary>
        /// Supplies access-right checks for preview, print and report design, plus the login user
        /// id written to activity log entries.
        /// </summary>
        private UserAuthentication myUserAuthentication;

        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
        private CYDETOR.TelroNex.Controls.PrintButton printButton1;
        private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
        private CYDETOR.TelroNex.FilterUI.UCDebtorSelector ucDebtorSelector1;
        /// <summary>
        /// Controls ending in Basic sit on panelCriteriaBasic and are bound to the same criteria
        /// filters as their advanced twins.
        /// </summary>
        private CYDETOR.TelroNex.FilterUI.UCDebtorSelector ucDebtorSelector1Basic;
        private CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector ucDebtorTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector ucSalesAgentSelector1;
        private CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector ucSalesAgentSelector1Basic;
        private CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency ucLocalCurrency1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraBars.BarButtonItem barBtnViewSourceDocument;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonSwitch;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteriaBasic;
        private DevExpress.XtraEditors.CheckEdit chkedtShowGroupCompany;
        private DevExpress.XtraEditors.CheckEdit chkedtShowLocalCurrency;
        private DevExpress.XtraEditors.CheckEdit chkedtShowPostDatedCheque;
        private DevExpress.XtraEditors.CheckEdit chkedtShowPostDatedChequeBasic;
        private DevExpress.XtraEditors.CheckEdit chkedtShowSubCompany;
        private DevExpress.XtraEditors.ComboBoxEdit cboDetailSortBy;
        private DevExpress.XtraEditors.ComboBoxEdit cboDetailSortByBasic;
        private DevExpress.XtraEditors.ComboBoxEdit cboSortBy;
        private DevExpress.XtraEditors.ComboBoxEdit cboSortByBasic;
        private DevExpress.XtraEditors.DateEdit dateReportDate;
        private DevExpress.XtraEditors.DateEdit dateReportDateBasic;
        private DevExpress.XtraEditors.GroupControl groupBoxFilterOptions;
        private DevExpress.XtraEditors.GroupControl groupBoxFilterOptionsBasic;
        private DevExpress.XtraEditors.GroupControl groupBoxOtherOptions;
        private DevExpress.XtraEditors.GroupControl groupBoxReportOptions;
        private DevExpress.XtraEditors.GroupControl groupBoxReportOptionsBasic;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
        private DevExpress.XtraEditors.PanelControl panCurrency;
        private DevExpress.XtraEditors.PanelControl panCurrencyCode;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl panel2;
        private DevExpress.XtraEditors.PanelControl panel3;
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.PanelControl panelCriteriaBasic;
        private DevExpress.XtraEditors.PanelControl panWhole;
        private DevExpress.XtraEditors.SimpleButton sBtnAdvancedOption;
        private DevExpress.XtraEditors.SimpleButton sBtnClose;
        private DevExpress.XtraEditors.SimpleButton sBtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Embedded control that owns the result grid, its sortable columns and the form helper.
        /// </summary>
        private UCOverdueARInvoice ucOverdueARInvoice1;
    
        /// <summary>
        /// Order matters: the combo items must exist before settings select an index, and
        /// InitializeUserControls must run before anything reads myFormHelper.
        /// </summary>
        public FormOverdueLetter(DBSetting dbSetting) {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            // Items come from the enum's localized names, so a combo's SelectedIndex is cast
            // straight to the enum value and back throughout the form.
            cboSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(OverdueLetterSortOption)));
            cboSortByBasic.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(OverdueLetterSortOption)));
            cboDetailSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(OverdueLetterDetailSortOption)));
            cboDetailSortByBasic.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(OverdueLetterDetailSortOption)));
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(myDBSetting, "OverdueLetterReport");
        
            // Assigns myFormHelper; InitializeSettings and SetModuleFeatures both dereference it.
            InitializeUserControls();
            // Event handlers are already wired by InitializeComponent, so the values set here also
            // fire their change handlers and write back into the criteria.
            InitializeSettings();
            InitializeFormControl();
            
            SetModuleFeatures();
            // Makes the grid finish its initialization now instead of waiting until it is first
            // displayed.
            ucOverdueARInvoice1.GridControlOvedueLetter.ForceInitialize();
            // Applies the current right once, then the listener below reapplies it whenever access
            // rights change while the window is open.
            RefreshDesignReport();
            myUserAuthentication.AccessRight.AddListener(RefreshDesignReport, this);
            
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Overdue_Letter_Report.htm");
            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString((Enum) ARAPStringId.OpenedOverdueLetterWindow, myUserAuthentication.LoginUserID), "");
          }
        /// <summary>
        /// When multi-currency is off, the currency filter and the local-currency panel are hidden
        /// and the space they took is removed: the filter group shrinks by panCurrencyCode's
        /// height, the report-options group moves up by the same amount, and the other-options
        /// group shrinks by panCurrency's height. For example, a 200-pixel filter group with a
        /// 25-pixel currency panel becomes 175 pixels.
        /// </summary>
        private void SetModuleFeatures() {
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable == false) {
                panCurrencyCode.Visible = false;
                groupBoxFilterOptions.Size = new System.Drawing.Size(groupBoxFilterOptions.Size.Width, groupBoxFilterOptions.Size.Height -
                                                                                                      panCurrencyCode.Size.Height);
                groupBoxReportOptions.Location = new System.Drawing.Point(groupBoxReportOptions.Location.X, groupBoxReportOptions.Location.Y -
                                                                                                          panCurrencyCode.Size.Height);
                panCurrency.Visible = false;
                groupBoxOtherOptions.Size = new System.Drawing.Size(groupBoxOtherOptions.Size.Width, groupBoxOtherOptions.Size.Height -
                                                                                                          panCurrency.Size.Height);
                // The criteria panel is resized to hold the filter and report-option groups plus a
                // DPI-scaled 10-pixel gap.
                panelCriteria.Size = new System.Drawing.Size(panelCriteria.Size.Width, groupBoxFilterOptions.Size.Height + 
                                                                                        groupBoxReportOptions.Size.Height + CalcNewY(10));
                // Tells the criteria whether the currency filter is in use, which affects how the
                // criteria are applied and described.
                myFormHelper.Criteria.CurrencyVisible = false;
            } else {
                myFormHelper.Criteria.CurrencyVisible = true;
            }
        }

        #region Private Method

        /// <summary>
        /// Both debtor selectors share Criteria.DebtorFilter, and both sales-agent selectors share
        /// Criteria.SalesAgentFilter, so a choice made in one view is present in the other.
        /// </summary>
        private void InitializeUserControls() {
            ucOverdueARInvoice1.Initialize(myDBSetting);
            myFormHelper = ucOverdueARInvoice1.FormHelper;
            ucDebtorSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DebtorFilter, true, false);
            ucSalesAgentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.SalesAgentFilter);

            //Basic Information
            ucDebtorSelector1Basic.Initialize(myDBSetting, myFormHelper.Criteria.DebtorFilter, true, false);
            ucSalesAgentSelector1Basic.Initialize(myDBSetting, myFormHelper.Criteria.SalesAgentFilter);
            
            ucAreaSelector1.Initialize(myDBSetting, myFormHelper.Criteria.AreaFilter);
            ucCurrencySelector1.Initialize(myDBSetting, myFormHelper.Criteria.CurrencyFilter);
            ucDebtorTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DebtorTypeFilter);
            ucLocalCurrency1.Initialize(myDBSetting, true);
        }

        /// <summary>
        /// Dates default to today, and the design-report item stays disabled until an inquiry has
        /// run.
        /// </summary>
        private void InitializeSettings() {
            dateReportDate.DateTime = DateTime.Today;
            dateReportDateBasic.DateTime = DateTime.Today;

            chkedtShowSubCompany.Enabled = false;
            barBtnDesignReport.Enabled = false;
            ucLocalCurrency1.Visible = false;
            
            // Advanced controls take their initial values from the stored criteria; the basic
            // controls are filled later by ChangeViewOption.
            cboSortBy.SelectedIndex = (int)myFormHelper.Criteria.SortBy;
            cboDetailSortBy.SelectedIndex = (int)myFormHelper.Criteria.DetailSortBy;
            chkedtShowGroupCompany.Checked = myFormHelper.Criteria.ShowGroupCompany;
            chkedtShowPostDatedCheque.Checked = myFormHelper.Criteria.ShowPostDatedCheque;
            chkedtShowSubCompany.Checked = myFormHelper.Criteria.ShowSubCompany;
            chkedtShowLocalCurrency.Checked =  myFormHelper.Criteria.ShowInLocalCurrency;
            chkedtShowCriteria.Checked = myFormHelper.Criteria.IsShowCriteria;

            // Caption names the view the user would switch to, not the one in use.
            if (myFormHelper.Criteria.BasicView) {
                barButtonSwitch.Caption = Localizer.GetString((Enum) ARAPStringId.Code_SwitchToAdvancedOptions);
            } else {
                barButtonSwitch.Caption = Localizer.GetString((Enum) ARAPStringId.Code_SwitchToBasicOptions);
            }
        }

        /// <summary>
        /// Registers display formats for grid columns by field name: dates for document and due
        /// dates, currency for amounts and balances, applied to the matching controls on this form.
        /// </summary>
        private void InitializeFormControl() {
            XtraUtils.FormControlUtil FC = new XtraUtils.FormControlUtil(myDBSetting, false);
            FC.AddField("DocDate", "Date");
            FC.AddField("AmountDue", "Currency");
            FC.AddField("LocalCurrencyAmountDue", "Currency");
            FC.AddField("LocalTotalAmountDue", "Currency");
            FC.AddField("TotalAmountDue", "Currency");
            FC.AddField("DueDate", "Date");
            FC.AddField("PaymentAmt", "Currency");
            FC.AddField("Balance", "Currency");
            FC.InitControls(this);
        }

        /// <summary>
        /// Gives the script the criteria panel, the button panel, the tab control and the grid so
        /// it can adjust the layout once the form has loaded.
        /// </summary>
        private void FormInitialize() {
            FormInitializeEventArgs e = new FormInitializeEventArgs(panelCriteria, panel3, tabControl1, ucOverdueARInvoice1.GridControlOvedueLetter);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] {typeof (object), e.GetType()}, new object[] {this, e});
        }

        /// <summary>
        /// Sub-company is available only with group company; unchecking group company also clears
        /// sub-company, and that handler writes false into Criteria.ShowSubCompany.
        /// </summary>
        private void chkedtShowGroupCompany_CheckedChanged(object sender, EventArgs e) {
            myFormHelper.Criteria.ShowGroupCompany = chkedtShowGroupCompany.Checked;
            if (chkedtShowGroupCompany.Checked) {
                chkedtShowSubCompany.Enabled = true;
            } else {
                chkedtShowSubCompany.Checked = false;
                chkedtShowSubCompany.Enabled = false;
            }
        }

        /// <summary>
        /// The options toggle is enabled only when the debtor view shows its group panel and the
        /// grid already has a data source.
        /// </summary>
        private void ToggleGridButtons() {
            sbtnToggleOptions.Enabled = ucOverdueARInvoice1.GridViewDebtor.OptionsView.ShowGroupPanel && ucOverdueARInvoice1.GridControlOvedueLetter.DataSource !=
                                         null;
        }

        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e) {
            // Handler for the design-report menu item, which the designer wires to
            // barBtnDesignReport.
            myFormHelper.DesignReport();
        }

        /// <summary>
        /// Edits the report options in a dialog and saves them straight away, whatever the dialog
        /// result.
        /// </summary>
        private void barButtonItem3_ItemClick(object sender, ItemClickEventArgs e) {
            FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
            myFormHelper.SaveReportOption();
        }

        private void sBtnClose_Click(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// An inquiry failure shows its message, and the steps after it still run against whatever
        /// data source the grid holds.
        /// </summary>
        private void sBtnInquiry_Click(object sender, EventArgs e) {
            Cursor oldCursor = System.Windows.Forms.Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try {
                // Local-currency conversion uses the table that
                // chkedtShowLocalCurrency_CheckedChanged copied into the criteria.
                ucOverdueARInvoice1.Inquiry(myFormHelper.Criteria.LocalCurrencyTable);
            } catch (Exception ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }

            // The grid's DataSource is cast to DataTable for the script; the cast gives null when
            // no data source is set and throws if it is another type.
            FormInquiryEventArgs e2 = new FormInquiryEventArgs(panelCriteria, panel3, 
                                                      tabControl1, ucOverdueARInvoice1.GridControlOvedueLetter,
                                                      (DataTable)ucOverdueARInvoice1.GridControlOvedueLetter.DataSource);
            myScriptObject.RunMethod("OnFormInquiry", new Type[] { typeof(object), e2.GetType() }, new object[] { this, e2 });

            // Sort settings are reapplied after every load so new data follows the selected master
            // and detail order.
            SortGridMasterData();
            SortGridChildData();
            
            // Print, preview and report design become available only after the first inquiry
            // attempt.
            printButton1.Enabled = true;
            previewButton1.Enabled = true;
            barBtnDesignReport.Enabled = true;
            
            memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;
            
            ToggleGridButtons();
            // Logs the inquiry together with the readable criteria text.
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString((Enum)ARAPStringId.InquiredOverdueLetter, myUserAuthentication.LoginUserID), myFormHelper.Criteria.ReadableText);
            System.Windows.Forms.Cursor.Current = oldCursor;
        }

        /// <summary>
        /// Master rows are sorted ascending by debtor code for the Code option; every other option
        /// sorts by company name, and the column not in use has its sort removed.
        /// </summary>
        private void SortGridMasterData() {
            if (myFormHelper.Criteria.SortBy == OverdueLetterSortOption.Code) {
                ucOverdueARInvoice1.GridColumnMasterDebtorCode.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                ucOverdueARInvoice1.GridColumnMasterCompanyName.SortOrder = DevExpress.Data.ColumnSortOrder.None;
            } else {
                ucOverdueARInvoice1.GridColumnMasterDebtorCode.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                ucOverdueARInvoice1.GridColumnMasterCompanyName.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }
        }

        /// <summary>
        /// All four detail sorts are cleared first so only one column ever sorts; invoice number,
        /// invoice date and age each map to their column, and any other value sorts by amount due.
        /// </summary>
        private void SortGridChildData() {
            ucOverdueARInvoice1.GridColumnChildDocNo.SortOrder = DevExpress.Data.ColumnSortOrder.None;
            ucOverdueARInvoice1.GridColumnChildDocDate.SortOrder = DevExpress.Data.ColumnSortOrder.None;
            ucOverdueARInvoice1.GridColumnChildAge.SortOrder = DevExpress.Data.ColumnSortOrder.None;
            ucOverdueARInvoice1.GridColumnChildAmountDue.SortOrder = DevExpress.Data.ColumnSortOrder.None;

            if (myFormHelper.Criteria.DetailSortBy == OverdueLetterDetailSortOption.InvoiceNo) {
                ucOverdueARInvoice1.GridColumnChildDocNo.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            } else if (myFormHelper.Criteria.DetailSortBy == OverdueLetterDetailSortOption.InvoiceDate) {
                ucOverdueARInvoice1.GridColumnChildDocDate.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            } else if (myFormHelper.Criteria.DetailSortBy == OverdueLetterDetailSortOption.Age) {
                ucOverdueARInvoice1.GridColumnChildAge.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            } else {
                ucOverdueARInvoice1.GridColumnChildAmountDue.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }
        }

        /// <summary>
        /// Only the panel for the current view is toggled; Inquiry and the view switch follow its
        /// visibility, so neither can be used while the criteria are hidden.
        /// </summary>
        private void sbtnToggleOptions_Click(object sender, EventArgs e) {
            if (!myFormHelper.Criteria.BasicView) {
                panelCriteria.Visible = !panelCriteria.Visible;
                sBtnInquiry.Enabled = panelCriteria.Visible;
                barButtonSwitch.Enabled = panelCriteria.Visible;
            } else {
                panelCriteriaBasic.Visible = !panelCriteriaBasic.Visible;
                sBtnInquiry.Enabled = panelCriteriaBasic.Visible;
                barButtonSwitch.Enabled = panelCriteriaBasic.Visible;
            }
            
            // Either panel being visible counts, so the caption reads Hide whenever some criteria
            // panel is showing.
            if (panelCriteria.Visible || panelCriteriaBasic.Visible) {
                sbtnToggleOptions.Text = Localizer.GetString((Enum) ARAPStringId.Code_HideOptions);
            } else {
                sbtnToggleOptions.Text = Localizer.GetString((Enum) ARAPStringId.Code_ShowOptions);
            }
        }

        /// <summary>
        /// KeyPreview is set on the form, so these keys reach it before the focused control. F9
        /// inquires, F8 previews, F7 prints and F6 toggles options, each only when its button is
        /// enabled.
        /// </summary>
        private void FormOverdueLetter_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.F9) {
                if (sBtnInquiry.Enabled) {
                    sBtnInquiry.PerformClick();
                }
            } else if (e.KeyCode == Keys.F8) {
                if (previewButton1.Enabled) {
                    previewButton1.PerformClick();
                }
            } else if (e.KeyCode == Keys.F7) {
                if (printButton1.Enabled) {
                    printButton1.PerformClick();
                }
            } else if (e.KeyCode == Keys.F6) {
                if (sbtnToggleOptions.Enabled) {
                    sbtnToggleOptions.PerformClick();
                }
            }
        }

        /// <summary>
        /// Writes the sort into the criteria, resorts the loaded grid right away without a new
        /// inquiry, and refreshes the criteria text.
        /// </summary>
        private void cboSortBy_SelectedIndexChanged(object sender, EventArgs e) {
            myFormHelper.Criteria.SortBy = (OverdueLetterSortOption)cboSortBy.SelectedIndex;
            SortGridMasterData();
            memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;
        }

        private void cboDetailSortBy_SelectedIndexChanged(object sender, EventArgs e) {
            myFormHelper.Criteria.DetailSortBy = (OverdueLetterDetailSortOption)cboDetailSortBy.SelectedIndex;
            SortGridChildData();
            memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;
        }

        private void chkedtShowCriteria_CheckedChanged(object sender, EventArgs e) {
            myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;
        }

        /// <summary>
        /// Besides the flag, the local-currency control's readable text and currency table are
        /// copied into the criteria; the table is what the next inquiry receives.
        /// </summary>
        private void chkedtShowLocalCurrency_CheckedChanged(object sender, EventArgs e) {
            if ( chkedtShowLocalCurrency.Checked ) {
                ucLocalCurrency1.Visible = true;
            } else {
                ucLocalCurrency1.Visible = false;
            }
            myFormHelper.Criteria.ShowInLocalCurrency = chkedtShowLocalCurrency.Checked;
            myFormHelper.Criteria.localCurrencyInfo = ucLocalCurrency1.ReadableText;
            myFormHelper.Criteria.LocalCurrencyTable = ucLocalCurrency1.dtblCurrency;
        }

        /// <summary>
        /// Runs on every activation so the selectors' lookups and the local-currency list pick up
        /// records changed while another window had focus.
        /// </summary>
        private void FormOverdueLetter_Activated(object sender, EventArgs e) {
            ucAreaSelector1.RefreshLookupEditBuilder();
            ucCurrencySelector1.RefreshLookupEditBuilder();
            ucDebtorSelector1.RefreshLookupEditBuilder();
            ucDebtorSelector1Basic.RefreshLookupEditBuilder();
            ucDebtorTypeSelector1.RefreshLookupEditBuilder();
            ucLocalCurrency1.RefreshUC();
            ucSalesAgentSelector1.RefreshLookupEditBuilder();
            ucSalesAgentSelector1Basic.RefreshLookupEditBuilder();
        }

        /// <summary>
        /// The controller argument is not used; BeginInvoke queues SetModuleFeatures on the form's
        /// UI thread instead of running it inside the listener call.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller) {
            this.BeginInvoke(new MethodInvoker(SetModuleFeatures));
        }

        private void FormOverdueLetter_Load(object sender, System.EventArgs e) {
            // Scales an 800x600 design size by the form's AutoScaleDimensions before the window is
            // laid out.
            this.Size = new System.Drawing.Size(CalcNewX(800), CalcNewY(600));
            myFormHelper.Criteria.LocalCurrencyUC = ucLocalCurrency1;
            // Shows the panel for the stored view and fills its controls from the criteria.
            ChangeOption(); //Perform Check when Load
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(InvokeModuleFeature, this);
            printButton1.ReportType = "Overdue Letter";
            printButton1.SetDBSetting(myDBSetting);
            previewButton1.ReportType = "Overdue Letter";
            previewButton1.SetDBSetting(myDBSetting);

            // Runs last so the script sees the final layout and report buttons.
            FormInitialize();

        }

        #endregion

        /// <summary>
        /// Flips between the basic and advanced views; ChangeOption then swaps the panels and
        /// refreshes the newly shown controls.
        /// </summary>
        private void barButtonSwitch_ItemClick(object sender, ItemClickEventArgs e) {
            if (myFormHelper.Criteria.BasicView) {
                myFormHelper.Criteria.BasicView = false;
            } else {
                myFormHelper.Criteria.BasicView = true;
            }
            ChangeOption();
        }

        /// <summary>
        /// Exactly one criteria panel is left visible, and the caption names the other view.
        /// </summary>
        private void ChangeOption() {
            if (!myFormHelper.Criteria.BasicView) {
                barButtonSwitch.Caption = Localizer.GetString((Enum) ARAPStringId.Code_SwitchToBasicOptions);
                panelCriteria.Visible = true;
                panelCriteriaBasic.Visible = false;
            } else {
                myFormHelper.Criteria.LocalCurrencyUC = ucLocalCurrency1;
                barButtonSwitch.Caption = Localizer.GetString((Enum) ARAPStringId.Code_SwitchToAdvancedOptions);
                panelCriteriaBasic.Visible = true;
                panelCriteria.Visible = false;
            }
            ChangeViewOption();
        }

        /// <summary>
        /// Pushes the shared criteria into the controls of the view being shown, so edits made in
        /// the other view carry over. The basic view has only date, debtor, sales agent, sort,
        /// show-criteria and post-dated-cheque controls; area, debtor type, currency, company and
        /// local-currency settings stay in the criteria untouched.
        /// </summary>
        private void ChangeViewOption() {
            if (!myFormHelper.Criteria.BasicView) {
                dateReportDate.DateTime = myFormHelper.Criteria.ReportDate;
                ucDebtorSelector1.ApplyFilter(myFormHelper.Criteria.DebtorFilter);
                ucSalesAgentSelector1.ApplyFilter(myFormHelper.Criteria.SalesAgentFilter);
                ucAreaSelector1.ApplyFilter(myFormHelper.Criteria.AreaFilter);
                ucDebtorTypeSelector1.ApplyFilter(myFormHelper.Criteria.DebtorTypeFilter);
                ucCurrencySelector1.ApplyFilter(myFormHelper.Criteria.CurrencyFilter);

                cboSortBy.SelectedIndex = (int) myFormHelper.Criteria.SortBy;
                cboDetailSortBy.SelectedIndex = (int) myFormHelper.Criteria.DetailSortBy;
                chkedtShowCriteria.Checked = myFormHelper.Criteria.IsShowCriteria;
                chkedtShowGroupCompany.Checked = myFormHelper.Criteria.ShowGroupCompany;
                chkedtShowSubCompany.Checked = myFormHelper.Criteria.ShowSubCompany;
                chkedtShowPostDatedCheque.Checked = myFormHelper.Criteria.ShowPostDatedCheque;
                chkedtShowLocalCurrency.Checked = myFormHelper.Criteria.ShowInLocalCurrency;

                // Reloads the local-currency control from the control stored in the criteria.
                ucLocalCurrency1.ResetDataSource(myFormHelper.Criteria.LocalCurrencyUC);
            } else {
                dateReportDateBasic.DateTime = myFormHelper.Criteria.ReportDate;
                ucDebtorSelector1Basic.ApplyFilter(myFormHelper.Criteria.DebtorFilter);
                ucSalesAgentSelector1Basic.ApplyFilter(myFormHelper.Criteria.SalesAgentFilter);

                cboSortByBasic.SelectedIndex = (int) myFormHelper.Criteria.SortBy;
                cboDetailSortByBasic.SelectedIndex = (int) myFormHelper.Criteria.DetailSortBy;
                chkedtShowCriteriaBasic.Checked = myFormHelper.Criteria.IsShowCriteria;
                chkedtShowPostDatedChequeBasic.Checked = myFormHelper.Criteria.ShowPostDatedCheque;
            }
        }

        /// <summary>
        /// Both date editors write the same Criteria.ReportDate, so the last one edited wins.
        /// </summary>
        private void dateReportDate_EditValueChanged(object sender, EventArgs e) {
            myFormHelper.Criteria.ReportDate = dateReportDate.DateTime;
        }

        private void dateReportDateBasic_EditValueChanged(object sender, EventArgs e) {
            myFormHelper.Criteria.ReportDate = dateReportDateBasic.DateTime;
        }

        /// <summary>
        /// Same behaviour as the advanced sort combo, also refreshing the shared criteria memo.
        /// </summary>
        private void cboSortByBasic_SelectedIndexChanged(object sender, EventArgs e) {
            myFormHelper.Criteria.SortBy = (OverdueLetterSortOption)cboSortByBasic.SelectedIndex;
            SortGridMasterData();
            memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;
        }

        private void cboDetailSortByBasic_SelectedIndexChanged(object sender, EventArgs e) {
            myFormHelper.Criteria.DetailSortBy = (OverdueLetterDetailSortOption)cboDetailSortByBasic.SelectedIndex;
            SortGridChildData();
            memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;
        }

        private void chkedtShowCriteriaBasic_CheckedChanged(object sender, EventArgs e) {
            myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteriaBasic.Checked;
        }

        private void chkedtShowPostDatedCheque_CheckedChanged(object sender, EventArgs e) {
            myFormHelper.Criteria.ShowPostDatedCheque = chkedtShowPostDatedCheque.Checked;
        }

        private void chkedtShowPostDatedChequeBasic_CheckedChanged(object sender, EventArgs e) {
            myFormHelper.Criteria.ShowPostDatedCheque = chkedtShowPostDatedChequeBasic.Checked;
        }

        /// <summary>
        /// Opens the advanced-options dialog modally with the same helper, so its changes act on
        /// the shared criteria; the using block disposes the dialog afterwards.
        /// </summary>
        private void sBtnAdvancedOption_Click(object sender, EventArgs e) {
            using (FormAdvancedOptions fao = new FormAdvancedOptions(myDBSetting, myFormHelper)) {
                fao.ShowDialog();
            }
        }

        private void chkedtShowSubCompany_CheckedChanged(object sender, EventArgs e) {
            myFormHelper.Criteria.ShowSubCompany = chkedtShowSubCompany.Checked;
        }

        /// <summary>
        /// Requires the preview right; with no data yet it runs the inquiry first, passing nulls
        /// because sBtnInquiry_Click does not use its arguments.
        /// </summary>
        private void previewButton1_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e) {
            if (myUserAuthentication.AccessRight.IsAccessible("AR_REPORT_OVERDUE_PREVIEW", this)) {
                Cursor oldCursor = System.Windows.Forms.Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                
                if (ucOverdueARInvoice1.GridControlOvedueLetter.DataSource == null) {
                    sBtnInquiry_Click(null, null);
                }

                try {
                    // The report carries its localized title, the print and export right codes and
                    // the readable criteria.
                    ReportInfo rptInfo = new ReportInfo(Localizer.GetString((Enum)ARAPStringId.OverdueLetterReport),
                                        "AR_REPORT_OVERDUE_PRINT", "AR_REPORT_OVERDUE_EXPORT",
                                        myFormHelper.Criteria.ReadableText);
                    ReportTool.PreviewReport("Overdue Letter", myFormHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport, false,
                        myFormHelper.ReportOption, rptInfo);
                } finally {
                    // Restores the cursor even when building or showing the report throws.
                    Cursor.Current = oldCursor;
                }
            }
        }

        /// <summary>
        /// Same flow as preview but gated by the print right and sent to ReportTool.PrintReport.
        /// </summary>
        private void printButton1_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e) {
            if (myUserAuthentication.AccessRight.IsAccessible("AR_REPORT_OVERDUE_PRINT", this)) {
                Cursor oldCursor = System.Windows.Forms.Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                
                if (ucOverdueARInvoice1.GridControlOvedueLetter.DataSource == null) {
                    sBtnInquiry_Click(null, null);
                }

                try {
                    ReportInfo rptInfo = new ReportInfo(Localizer.GetString((Enum)ARAPStringId.OverdueLetterReport),
                                        "AR_REPORT_OVERDUE_PRINT", "AR_REPORT_OVERDUE_EXPORT",
                                        myFormHelper.Criteria.ReadableText);
                    ReportTool.PrintReport("Overdue Letter", myFormHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport,
                        myFormHelper.ReportOption, rptInfo);
                } finally {
                    Cursor.Current = oldCursor;
                }
            }
        }

        /// <summary>
        /// Hides or shows the design-report item according to TOOLS_RPT_SHOW; whether it is enabled
        /// is handled separately by the inquiry.
        /// </summary>
        private void RefreshDesignReport() {
            bool r = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(r);
        }

        /// <summary>
        /// Saves the criteria settings when the window closes; any exception from saving is
        /// swallowed so closing always completes, and the helper is cleared so a second call skips
        /// the save.
        /// </summary>
        private void FormOverdueLetter_FormClosed(object sender, FormClosedEventArgs e) {
            if (myFormHelper != null) {
                try {
                    myFormHelper.SaveSetting();
                }
                catch {
                }
                myFormHelper = null;
            }
        }

        /// <summary>
        /// Scales a 96-based pixel value by the form's AutoScaleDimensions width and rounds it;
        /// with a width of 120, CalcNewX(800) gives 120 * 800 / 96 = 1000.
        /// </summary>
        private int CalcNewX(int x) {
            return CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width * x / 96));
        }

        /// <summary>
        /// Height counterpart of CalcNewX; with a height of 96, CalcNewY(10) stays 10.
        /// </summary>
        private int CalcNewY(int y) {
            return CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height * y / 96));
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: sizes, captions and positions come from the resource file through
        /// ApplyResources, while event handlers, KeyPreview, Esc mapped to the close button and the
        /// maximized start state are set in code.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOverdueLetter));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonSwitch = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barBtnViewSourceDocument = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.groupBoxReportOptions = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.cboDetailSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBoxOtherOptions = new DevExpress.XtraEditors.GroupControl();
            this.panCurrency = new DevExpress.XtraEditors.PanelControl();
            this.ucLocalCurrency1 = new CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency();
            this.chkedtShowLocalCurrency = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowPostDatedCheque = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowGroupCompany = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowSubCompany = new DevExpress.XtraEditors.CheckEdit();
            this.groupBoxFilterOptions = new DevExpress.XtraEditors.GroupControl();
            this.panCurrencyCode = new DevExpress.XtraEditors.PanelControl();
            this.label5 = new System.Windows.Forms.Label();
            this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            this.ucDebtorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ucDebtorSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorSelector();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ucSalesAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector();
            this.label3 = new System.Windows.Forms.Label();
            this.dateReportDate = new DevExpress.XtraEditors.DateEdit();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.ucOverdueARInvoice1 = new UCOverdueARInvoice();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            this.panel3 = new DevExpress.XtraEditors.PanelControl();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.panWhole = new DevExpress.XtraEditors.PanelControl();
            this.panelCriteriaBasic = new DevExpress.XtraEditors.PanelControl();
            this.sBtnAdvancedOption = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowPostDatedChequeBasic = new DevExpress.XtraEditors.CheckEdit();
            this.groupBoxReportOptionsBasic = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowCriteriaBasic = new DevExpress.XtraEditors.CheckEdit();
            this.cboDetailSortByBasic = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboSortByBasic = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBoxFilterOptionsBasic = new DevExpress.XtraEditors.GroupControl();
            this.ucDebtorSelector1Basic = new CYDETOR.TelroNex.FilterUI.UCDebtorSelector();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.ucSalesAgentSelector1Basic = new CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector();
            this.label14 = new System.Windows.Forms.Label();
            this.dateReportDateBasic = new DevExpress.XtraEditors.DateEdit();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxReportOptions)).BeginInit();
            this.groupBoxReportOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDetailSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxOtherOptions)).BeginInit();
            this.groupBoxOtherOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panCurrency)).BeginInit();
            this.panCurrency.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowPostDatedCheque.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptions)).BeginInit();
            this.groupBoxFilterOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panCurrencyCode)).BeginInit();
            this.panCurrencyCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateReportDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateReportDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panWhole)).BeginInit();
            this.panWhole.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteriaBasic)).BeginInit();
            this.panelCriteriaBasic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowPostDatedChequeBasic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxReportOptionsBasic)).BeginInit();
            this.groupBoxReportOptionsBasic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteriaBasic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDetailSortByBasic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSortByBasic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptionsBasic)).BeginInit();
            this.groupBoxFilterOptionsBasic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateReportDateBasic.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateReportDateBasic.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem2,
            this.barBtnDesignReport,
            this.barButtonItem3,
            this.barBtnViewSourceDocument,
            this.barButtonSwitch});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 13;
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 1";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2, true)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // barSubItem2
            // 
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Id = 5;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonSwitch)});
            this.barSubItem2.MergeOrder = 1;
            this.barSubItem2.Name = "barSubItem2";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Id = 8;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // barButtonItem3
            // 
            resources.ApplyResources(this.barButtonItem3, "barButtonItem3");
            this.barButtonItem3.Id = 9;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
            // 
            // barButtonSwitch
            // 
            resources.ApplyResources(this.barButtonSwitch, "barButtonSwitch");
            this.barButtonSwitch.Id = 12;
            this.barButtonSwitch.Name = "barButtonSwitch";
            this.barButtonSwitch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSwitch_ItemClick);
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
            // barBtnViewSourceDocument
            // 
            resources.ApplyResources(this.barBtnViewSourceDocument, "barBtnViewSourceDocument");
            this.barBtnViewSourceDocument.Id = 11;
            this.barBtnViewSourceDocument.Name = "barBtnViewSourceDocument";
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnViewSourceDocument)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // panelCriteria
            // 
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.groupBoxReportOptions);
            this.panelCriteria.Controls.Add(this.groupBoxOtherOptions);
            this.panelCriteria.Controls.Add(this.groupBoxFilterOptions);
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.Name = "panelCriteria";
            // 
            // groupBoxReportOptions
            // 
            this.groupBoxReportOptions.Controls.Add(this.chkedtShowCriteria);
            this.groupBoxReportOptions.Controls.Add(this.cboDetailSortBy);
            this.groupBoxReportOptions.Controls.Add(this.cboSortBy);
            this.groupBoxReportOptions.Controls.Add(this.label8);
            this.groupBoxReportOptions.Controls.Add(this.label7);
            resources.ApplyResources(this.groupBoxReportOptions, "groupBoxReportOptions");
            this.groupBoxReportOptions.Name = "groupBoxReportOptions";
            // 
            // chkedtShowCriteria
            // 
            resources.ApplyResources(this.chkedtShowCriteria, "chkedtShowCriteria");
            this.chkedtShowCriteria.Name = "chkedtShowCriteria";
            this.chkedtShowCriteria.Properties.Caption = resources.GetString("chkedtShowCriteria.Properties.Caption");
            this.chkedtShowCriteria.CheckedChanged += new System.EventHandler(this.chkedtShowCriteria_CheckedChanged);
            // 
            // cboDetailSortBy
            // 
            resources.ApplyResources(this.cboDetailSortBy, "cboDetailSortBy");
            this.cboDetailSortBy.Name = "cboDetailSortBy";
            this.cboDetailSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboDetailSortBy.Properties.Buttons"))))});
            this.cboDetailSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboDetailSortBy.SelectedIndexChanged += new System.EventHandler(this.cboDetailSortBy_SelectedIndexChanged);
            // 
            // cboSortBy
            // 
            resources.ApplyResources(this.cboSortBy, "cboSortBy");
            this.cboSortBy.Name = "cboSortBy";
            this.cboSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboSortBy.Properties.Buttons"))))});
            this.cboSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboSortBy.SelectedIndexChanged += new System.EventHandler(this.cboSortBy_SelectedIndexChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // groupBoxOtherOptions
            // 
            this.groupBoxOtherOptions.Controls.Add(this.panCurrency);
            this.groupBoxOtherOptions.Controls.Add(this.chkedtShowPostDatedCheque);
            this.groupBoxOtherOptions.Controls.Add(this.chkedtShowGroupCompany);
            this.groupBoxOtherOptions.Controls.Add(this.chkedtShowSubCompany);
            resources.ApplyResources(this.groupBoxOtherOptions, "groupBoxOtherOptions");
            this.groupBoxOtherOptions.Name = "groupBoxOtherOptions";
            // 
            // panCurrency
            // 
            this.panCurrency.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panCurrency.Controls.Add(this.ucLocalCurrency1);
            this.panCurrency.Controls.Add(this.chkedtShowLocalCurrency);
            resources.ApplyResources(this.panCurrency, "panCurrency");
            this.panCurrency.Name = "panCurrency";
            // 
            // ucLocalCurrency1
            // 
            this.ucLocalCurrency1.IsSaveSetting = true;
            resources.ApplyResources(this.ucLocalCurrency1, "ucLocalCurrency1");
            this.ucLocalCurrency1.Name = "ucLocalCurrency1";
            // 
            // chkedtShowLocalCurrency
            // 
            resources.ApplyResources(this.chkedtShowLocalCurrency, "chkedtShowLocalCurrency");
            this.chkedtShowLocalCurrency.Name = "chkedtShowLocalCurrency";
            this.chkedtShowLocalCurrency.Properties.Caption = resources.GetString("chkedtShowLocalCurrency.Properties.Caption");
            this.chkedtShowLocalCurrency.CheckedChanged += new System.EventHandler(this.chkedtShowLocalCurrency_CheckedChanged);
            // 
            // chkedtShowPostDatedCheque
            // 
            resources.ApplyResources(this.chkedtShowPostDatedCheque, "chkedtShowPostDatedCheque");
            this.chkedtShowPostDatedCheque.Name = "chkedtShowPostDatedCheque";
            this.chkedtShowPostDatedCheque.Properties.Caption = resources.GetString("chkedtShowPostDatedCheque.Properties.Caption");
            this.chkedtShowPostDatedCheque.CheckedChanged += new System.EventHandler(this.chkedtShowPostDatedCheque_CheckedChanged);
            // 
            // chkedtShowGroupCompany
            // 
            resources.ApplyResources(this.chkedtShowGroupCompany, "chkedtShowGroupCompany");
            this.chkedtShowGroupCompany.Name = "chkedtShowGroupCompany";
            this.chkedtShowGroupCompany.Properties.Caption = resources.GetString("chkedtShowGroupCompany.Properties.Caption");
            this.chkedtShowGroupCompany.CheckedChanged += new System.EventHandler(this.chkedtShowGroupCompany_CheckedChanged);
            // 
            // chkedtShowSubCompany
            // 
            resources.ApplyResources(this.chkedtShowSubCompany, "chkedtShowSubCompany");
            this.chkedtShowSubCompany.Name = "chkedtShowSubCompany";
            this.chkedtShowSubCompany.Properties.Caption = resources.GetString("chkedtShowSubCompany.Properties.Caption");
            this.chkedtShowSubCompany.CheckedChanged += new System.EventHandler(this.chkedtShowSubCompany_CheckedChanged);
            // 
            // groupBoxFilterOptions
            // 
            this.groupBoxFilterOptions.Controls.Add(this.panCurrencyCode);
            this.groupBoxFilterOptions.Controls.Add(this.ucDebtorTypeSelector1);
            this.groupBoxFilterOptions.Controls.Add(this.label1);
            this.groupBoxFilterOptions.Controls.Add(this.label4);
            this.groupBoxFilterOptions.Controls.Add(this.ucDebtorSelector1);
            this.groupBoxFilterOptions.Controls.Add(this.label6);
            this.groupBoxFilterOptions.Controls.Add(this.label2);
            this.groupBoxFilterOptions.Controls.Add(this.ucSalesAgentSelector1);
            this.groupBoxFilterOptions.Controls.Add(this.label3);
            this.groupBoxFilterOptions.Controls.Add(this.dateReportDate);
            this.groupBoxFilterOptions.Controls.Add(this.ucAreaSelector1);
            resources.ApplyResources(this.groupBoxFilterOptions, "groupBoxFilterOptions");
            this.groupBoxFilterOptions.Name = "groupBoxFilterOptions";
            // 
            // panCurrencyCode
            // 
            this.panCurrencyCode.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panCurrencyCode.Controls.Add(this.label5);
            this.panCurrencyCode.Controls.Add(this.ucCurrencySelector1);
            resources.ApplyResources(this.panCurrencyCode, "panCurrencyCode");
            this.panCurrencyCode.Name = "panCurrencyCode";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // ucCurrencySelector1
            // 
            this.ucCurrencySelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucCurrencySelector1.Appearance.BackColor")));
            this.ucCurrencySelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
            // 
            // ucDebtorTypeSelector1
            // 
            this.ucDebtorTypeSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucDebtorTypeSelector1.Appearance.BackColor")));
            this.ucDebtorTypeSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucDebtorTypeSelector1, "ucDebtorTypeSelector1");
            this.ucDebtorTypeSelector1.Name = "ucDebtorTypeSelector1";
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
            // ucDebtorSelector1
            // 
            this.ucDebtorSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucDebtorSelector1.Appearance.BackColor")));
            this.ucDebtorSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucDebtorSelector1, "ucDebtorSelector1");
            this.ucDebtorSelector1.Name = "ucDebtorSelector1";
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
            // ucSalesAgentSelector1
            // 
            this.ucSalesAgentSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSalesAgentSelector1.Appearance.BackColor")));
            this.ucSalesAgentSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucSalesAgentSelector1, "ucSalesAgentSelector1");
            this.ucSalesAgentSelector1.Name = "ucSalesAgentSelector1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // dateReportDate
            // 
            resources.ApplyResources(this.dateReportDate, "dateReportDate");
            this.dateReportDate.Name = "dateReportDate";
            this.dateReportDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateReportDate.Properties.Buttons"))))});
            this.dateReportDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateReportDate.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateReportDate.EditValueChanged += new System.EventHandler(this.dateReportDate_EditValueChanged);
            // 
            // ucAreaSelector1
            // 
            this.ucAreaSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAreaSelector1.Appearance.BackColor")));
            this.ucAreaSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Name = "ucAreaSelector1";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.panel3);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.tabControl1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("tabControl1.Appearance.BackColor")));
            this.tabControl1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.xtraTabPage1;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.ucOverdueARInvoice1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            // 
            // ucOverdueARInvoice1
            // 
            this.ucOverdueARInvoice1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucOverdueARInvoice1.Appearance.BackColor")));
            this.ucOverdueARInvoice1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucOverdueARInvoice1, "ucOverdueARInvoice1");
            this.ucOverdueARInvoice1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucOverdueARInvoice1.Name = "ucOverdueARInvoice1";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.memoEditCriteria);
            this.xtraTabPage2.Name = "xtraTabPage2";
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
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
            // panel3
            // 
            this.panel3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel3.Controls.Add(this.printButton1);
            this.panel3.Controls.Add(this.previewButton1);
            this.panel3.Controls.Add(this.sbtnToggleOptions);
            this.panel3.Controls.Add(this.sBtnInquiry);
            this.panel3.Controls.Add(this.sBtnClose);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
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
            // sbtnToggleOptions
            // 
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);
            // 
            // sBtnInquiry
            // 
            resources.ApplyResources(this.sBtnInquiry, "sBtnInquiry");
            this.sBtnInquiry.Name = "sBtnInquiry";
            this.sBtnInquiry.Click += new System.EventHandler(this.sBtnInquiry_Click);
            // 
            // sBtnClose
            // 
            this.sBtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sBtnClose, "sBtnClose");
            this.sBtnClose.Name = "sBtnClose";
            this.sBtnClose.Click += new System.EventHandler(this.sBtnClose_Click);
            // 
            // panWhole
            // 
            this.panWhole.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panWhole.Controls.Add(this.panel2);
            this.panWhole.Controls.Add(this.panelCriteriaBasic);
            this.panWhole.Controls.Add(this.panelCriteria);
            resources.ApplyResources(this.panWhole, "panWhole");
            this.panWhole.Name = "panWhole";
            // 
            // panelCriteriaBasic
            // 
            this.panelCriteriaBasic.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteriaBasic.Controls.Add(this.sBtnAdvancedOption);
            this.panelCriteriaBasic.Controls.Add(this.groupControl1);
            this.panelCriteriaBasic.Controls.Add(this.groupBoxReportOptionsBasic);
            this.panelCriteriaBasic.Controls.Add(this.groupBoxFilterOptionsBasic);
            resources.ApplyResources(this.panelCriteriaBasic, "panelCriteriaBasic");
            this.panelCriteriaBasic.Name = "panelCriteriaBasic";
            // 
            // sBtnAdvancedOption
            // 
            resources.ApplyResources(this.sBtnAdvancedOption, "sBtnAdvancedOption");
            this.sBtnAdvancedOption.Name = "sBtnAdvancedOption";
            this.sBtnAdvancedOption.Click += new System.EventHandler(this.sBtnAdvancedOption_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.chkedtShowPostDatedChequeBasic);
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Name = "groupControl1";
            // 
            // chkedtShowPostDatedChequeBasic
            // 
            resources.ApplyResources(this.chkedtShowPostDatedChequeBasic, "chkedtShowPostDatedChequeBasic");
            this.chkedtShowPostDatedChequeBasic.Name = "chkedtShowPostDatedChequeBasic";
            this.chkedtShowPostDatedChequeBasic.Properties.Caption = resources.GetString("chkedtShowPostDatedChequeBasic.Properties.Caption");
            this.chkedtShowPostDatedChequeBasic.CheckedChanged += new System.EventHandler(this.chkedtShowPostDatedChequeBasic_CheckedChanged);
            // 
            // groupBoxReportOptionsBasic
            // 
            this.groupBoxReportOptionsBasic.Controls.Add(this.chkedtShowCriteriaBasic);
            this.groupBoxReportOptionsBasic.Controls.Add(this.cboDetailSortByBasic);
            this.groupBoxReportOptionsBasic.Controls.Add(this.cboSortByBasic);
            this.groupBoxReportOptionsBasic.Controls.Add(this.label9);
            this.groupBoxReportOptionsBasic.Controls.Add(this.label10);
            resources.ApplyResources(this.groupBoxReportOptionsBasic, "groupBoxReportOptionsBasic");
            this.groupBoxReportOptionsBasic.Name = "groupBoxReportOptionsBasic";
            // 
            // chkedtShowCriteriaBasic
            // 
            resources.ApplyResources(this.chkedtShowCriteriaBasic, "chkedtShowCriteriaBasic");
            this.chkedtShowCriteriaBasic.Name = "chkedtShowCriteriaBasic";
            this.chkedtShowCriteriaBasic.Properties.Caption = resources.GetString("chkedtShowCriteriaBasic.Properties.Caption");
            this.chkedtShowCriteriaBasic.CheckedChanged += new System.EventHandler(this.chkedtShowCriteriaBasic_CheckedChanged);
            // 
            // cboDetailSortByBasic
            // 
            resources.ApplyResources(this.cboDetailSortByBasic, "cboDetailSortByBasic");
            this.cboDetailSortByBasic.Name = "cboDetailSortByBasic";
            this.cboDetailSortByBasic.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboDetailSortByBasic.Properties.Buttons"))))});
            this.cboDetailSortByBasic.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboDetailSortByBasic.SelectedIndexChanged += new System.EventHandler(this.cboDetailSortByBasic_SelectedIndexChanged);
            // 
            // cboSortByBasic
            // 
            resources.ApplyResources(this.cboSortByBasic, "cboSortByBasic");
            this.cboSortByBasic.Name = "cboSortByBasic";
            this.cboSortByBasic.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboSortByBasic.Properties.Buttons"))))});
            this.cboSortByBasic.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboSortByBasic.SelectedIndexChanged += new System.EventHandler(this.cboSortByBasic_SelectedIndexChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // groupBoxFilterOptionsBasic
            // 
            this.groupBoxFilterOptionsBasic.Controls.Add(this.ucDebtorSelector1Basic);
            this.groupBoxFilterOptionsBasic.Controls.Add(this.label12);
            this.groupBoxFilterOptionsBasic.Controls.Add(this.label13);
            this.groupBoxFilterOptionsBasic.Controls.Add(this.ucSalesAgentSelector1Basic);
            this.groupBoxFilterOptionsBasic.Controls.Add(this.label14);
            this.groupBoxFilterOptionsBasic.Controls.Add(this.dateReportDateBasic);
            resources.ApplyResources(this.groupBoxFilterOptionsBasic, "groupBoxFilterOptionsBasic");
            this.groupBoxFilterOptionsBasic.Name = "groupBoxFilterOptionsBasic";
            // 
            // ucDebtorSelector1Basic
            // 
            this.ucDebtorSelector1Basic.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucDebtorSelector1Basic.Appearance.BackColor")));
            this.ucDebtorSelector1Basic.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucDebtorSelector1Basic, "ucDebtorSelector1Basic");
            this.ucDebtorSelector1Basic.Name = "ucDebtorSelector1Basic";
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
            // ucSalesAgentSelector1Basic
            // 
            this.ucSalesAgentSelector1Basic.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSalesAgentSelector1Basic.Appearance.BackColor")));
            this.ucSalesAgentSelector1Basic.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucSalesAgentSelector1Basic, "ucSalesAgentSelector1Basic");
            this.ucSalesAgentSelector1Basic.Name = "ucSalesAgentSelector1Basic";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // dateReportDateBasic
            // 
            resources.ApplyResources(this.dateReportDateBasic, "dateReportDateBasic");
            this.dateReportDateBasic.Name = "dateReportDateBasic";
            this.dateReportDateBasic.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateReportDateBasic.Properties.Buttons"))))});
            this.dateReportDateBasic.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateReportDateBasic.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateReportDateBasic.EditValueChanged += new System.EventHandler(this.dateReportDateBasic_EditValueChanged);
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.HelpTopicId = "Overdue_Letter_Report.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormOverdueLetter
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sBtnClose;
            this.Controls.Add(this.panWhole);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormOverdueLetter";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.FormOverdueLetter_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormOverdueLetter_FormClosed);
            this.Load += new System.EventHandler(this.FormOverdueLetter_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormOverdueLetter_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxReportOptions)).EndInit();
            this.groupBoxReportOptions.ResumeLayout(false);
            this.groupBoxReportOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDetailSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxOtherOptions)).EndInit();
            this.groupBoxOtherOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panCurrency)).EndInit();
            this.panCurrency.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowPostDatedCheque.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptions)).EndInit();
            this.groupBoxFilterOptions.ResumeLayout(false);
            this.groupBoxFilterOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panCurrencyCode)).EndInit();
            this.panCurrencyCode.ResumeLayout(false);
            this.panCurrencyCode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateReportDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateReportDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panWhole)).EndInit();
            this.panWhole.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteriaBasic)).EndInit();
            this.panelCriteriaBasic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowPostDatedChequeBasic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxReportOptionsBasic)).EndInit();
            this.groupBoxReportOptionsBasic.ResumeLayout(false);
            this.groupBoxReportOptionsBasic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteriaBasic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDetailSortByBasic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSortByBasic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptionsBasic)).EndInit();
            this.groupBoxFilterOptionsBasic.ResumeLayout(false);
            this.groupBoxFilterOptionsBasic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateReportDateBasic.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateReportDateBasic.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Base argument type handed to the script methods, exposing the criteria panel, the button
        /// panel, the result tab control and the grid; the references are set once in the
        /// constructor and exposed read-only.
        /// </summary>
        public class FormEventArgs {
            private DevExpress.XtraEditors.PanelControl myPanelCriteria;
            private DevExpress.XtraEditors.PanelControl myPanelButtons;
            private DevExpress.XtraTab.XtraTabControl myTabControl;
            private DevExpress.XtraGrid.GridControl myGridControl;

            public FormEventArgs(DevExpress.XtraEditors.PanelControl pnlCriteria, DevExpress.XtraEditors.PanelControl pnlButtons,
                                 DevExpress.XtraTab.XtraTabControl tabControl, DevExpress.XtraGrid.GridControl gridControl) {
                myPanelCriteria = pnlCriteria;
                myPanelButtons = pnlButtons;
                myTabControl = tabControl;
                myGridControl = gridControl;
            }

            public DevExpress.XtraEditors.PanelControl PanelCriteria {
                get { return myPanelCriteria; }
            }

            public DevExpress.XtraEditors.PanelControl PanelButtons {
                get { return myPanelButtons; }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl {
                get { return myTabControl; }
            }

            public DevExpress.XtraGrid.GridControl GridControl {
                get { return myGridControl; }
            }
        }

        /// <summary>
        /// Adds nothing to its base; RunMethod's type list is built from e.GetType(), so this
        /// concrete class is the one named for OnFormInitialize.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs {
            public FormInitializeEventArgs(DevExpress.XtraEditors.PanelControl pnlCriteria, DevExpress.XtraEditors.PanelControl pnlButtons,
                                           DevExpress.XtraTab.XtraTabControl tabControl, DevExpress.XtraGrid.GridControl gridControl)
                : base(pnlCriteria, pnlButtons, tabControl, gridControl) {
            }
        }

        /// <summary>
        /// Adds the table the grid held when the inquiry finished, or null when no data source was
        /// set.
        /// </summary>
        public class FormInquiryEventArgs : FormEventArgs {
            private DataTable myResultTable;

            public FormInquiryEventArgs(DevExpress.XtraEditors.PanelControl pnlCriteria, DevExpress.XtraEditors.PanelControl pnlButtons,
                                        DevExpress.XtraTab.XtraTabControl tabControl, DevExpress.XtraGrid.GridControl gridControl, DataTable resultTable)
                : base(pnlCriteria, pnlButtons, tabControl, gridControl) {
                myResultTable = resultTable;
            }

            public DataTable ResultTable {
                get { return myResultTable; }
            }
        }
    }
}
