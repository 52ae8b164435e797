using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using CYDETOR.Application;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.UI;
using DevExpress.XtraTab;
using DevExpress.Utils;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Utils;




namespace CYDETOR.TelroNex.ARAP.DebtorAging
{
    public partial class FormDebtorAging :DevExpress.XtraEditors.XtraForm
    {
        #region ThreadForm

        CYDETOR.Data.DBSetting myDBSetting;
        DebtorAging myDebtorAging;
        DebtorAgingReport myReport;
        InternalDebtorAgingCriteria myCriteria;
        BasicReportOption myReportOption;

        Controller.ModuleControllerListenerDelegate myModuleDelegate;

        MouseDownHelper myMouseDownHelper;

        /// <summary>
        /// Set by LoadReport from the loaded master rows; decides currency grouping and header
        /// visibility when reports are built.
        /// </summary>
        bool diffCurrencyCode = false;
        bool isModified = false;

        CustomizeGridLayout myMasterGridLayout;
        CustomizeGridLayout myDetailGridLayout;
        Scripting.ScriptObject myScriptObject;

        Authentication.UserAuthentication myUserAuthentication;

        /// <summary>
        /// Only stores the settings and the user; loading waits for OnLoad, when the controls
        /// exist.
        /// </summary>
        public FormDebtorAging(CYDETOR.Data.DBSetting dbSetting, UserAuthentication userAuthentication)
        {
            InitializeComponent();

            //For Accessing Non-Thread Objects
            this.myDBSetting = dbSetting;
            this.myUserAuthentication = userAuthentication;
        }


        #endregion


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The mouse-down helper is registered on the form and cascades only inside the MDI
            // parent.
            this.myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper(this.components, new System.Drawing.Point(20, 20));
            this.myMouseDownHelper.MDIParent = this.MdiParent as DevExpress.XtraEditors.XtraForm;
            this.myMouseDownHelper.CascadeFormOnly = true;
            this.myMouseDownHelper.MoveCursor = System.Windows.Forms.Cursors.Default;
            this.myMouseDownHelper.RegisterControl(this);
            this.myUserAuthentication.ResetTimer();
            
            //For Loading Control's Configuration
            progressPanel1.Visible = false;
            

            // Selectors are initialised before the criteria object and the editors are set up.
            this.ucDebtorSelector1.Initialize(this.myDatabaseConnection);
            this.ucAreaSelector1.Initialize(this.myDatabaseConnection);
            this.ucSalesAgentSelector1.Initialize(this.myDatabaseConnection);

            this.ucCurrencySelector1.Initialize(this.myDatabaseConnection);
            this.ucDebtorSelector2.Initialize(this.myDatabaseConnection);
            this.ucLocalCurrency1.Initialize(this.myDatabaseConnection);
            // Selects the first aging-months entry, so the combo needs at least one item.
            this.cbedtAgingMonths.SelectedIndex = 0;

            // LocalCurrencyByDoc is enabled only when the user-define-only box has a value and
            // that value is false; a null EditValue disables it.
            this.chkedtLocalCurrencyByDoc.Enabled = this.chkedtLocalCurrencyByUserDefineOnly.EditValue == null ? false : (bool)this.chkedtLocalCurrencyByUserDefineOnly.EditValue == false;

            // The criteria object must exist before SetupControls reads it.
            this.NewCriteriaObject();

            this.SetupControls();

            this.myReportOption.CheckAndFixDirectory();

            // Flips the toggle once through its click handler.
            this.sbtnToggleOptions_Click(this, EventArgs.Empty);

            // The two panels are then shown regardless of the toggle's new state.
            this.panelMiddle.Visible = true;
            this.panelBottom.Visible = true;
        }

        /// <summary>
        /// Replaces the criteria object, so anything set on the previous one is lost.
        /// </summary>
        private void NewCriteriaObject()
        {
            this.myCriteria = new InternalDebtorAgingCriteria(this.myDBSetting);
        }

        /// <summary>
        /// Runs once the form is visible. SetupScript registers myInvoiceStatement and
        /// myStockBinning as they are now, and both are still null at this point.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.CalculateSummaryValues();
            this.SetupScript();

            // Passing null arguments is accepted because the handler does not read them.
            this.barbtnSwitchOptions_ItemClick(this.barbtnSwitchOptions, null);
        }

        /// <summary>
        /// Each option has two editors, one per criteria layout, and both start from the same
        /// criteria value. The debtor-currency and local-currency pairs use differently named
        /// boxes.
        /// </summary>
        void SetupControls()
        {
            this.cbedtSortBy.SelectedText = this.myCriteria.SortingMethod;
            this.cbedtSortBy2.SelectedText = this.myCriteria.SortingMethod;

            this.cbedtGroupBy.SelectedText = this.myCriteria.SortingBy;
            this.cbedtGroupBy2.SelectedText = this.myCriteria.SortingBy;

            this.cbedtDetailSorting.SelectedText = this.myCriteria.DetailSortingMethod;
            this.cbedtDetailSorting2.SelectedText = this.myCriteria.DetailSortingMethod;

            this.cbedtAlignment.SelectedText = this.myCriteria.ReportAlignment;
            this.cbedtAlignment2.SelectedText = this.myCriteria.ReportAlignment;

            this.chkedtShowGroupCompany.Checked = this.myCriteria.FinOption.ShowGroupCompany;
            this.chkedtShowSubCompany.Checked = this.myCriteria.FinOption.ShowSubCompany;

            this.chkedtWithDetails.Checked = this.myCriteria.IncludeDetail;
            this.chkedtWithDetails2.Checked = this.myCriteria.IncludeDetail;

            this.chkedtWithPDCheques.Checked = this.myCriteria.IncludePDCheque;
            this.chkedtWithPDCheques2.Checked = this.myCriteria.IncludePDCheque;

            this.chkedtShowCriteria.Checked = this.myCriteria.ShowCriteria;
            this.chkedtShowCriteria2.Checked = this.myCriteria.ShowCriteria;

            this.chkedtWithSalesAnalysis.Checked = this.myCriteria.IncludeSalesAnalysis;
            this.chkedtWithSalesAnalysis2.Checked = this.myCriteria.IncludeSalesAnalysis;


            this.dateEditAging.EditValue = this.myCriteria.AgingDate;
            this.dateEditAging2.EditValue = this.myCriteria.AgingDate;

            this.chkedtDebtorCurrency.Checked = this.myCriteria.ShowDebtorCurrency;
            this.chkedtShowDebtorCurrency.Checked = this.myCriteria.ShowDebtorCurrency;

            this.chkedtLocalCurrencyByDoc.Checked = this.myCriteria.ShowLocalCurrencyByDoc;
            this.chkedtShowLocalCurrency.Checked = this.myCriteria.ShowLocalCurrencyByDoc;
        }

        #region Data Processing

        /// <summary>
        /// Builds an order-by fragment from a column for the group-by choice, plus ASC for the
        /// first sort-order entry and DESC for any other. Example: CompanyName with the second
        /// entry gives "CompanyName DESC".
        /// </summary>
        public string GetSortingStr()
        {
            string strOrderBy = "";

            // SelectedIndex is cast straight to SortBy, so the combo entries must stay in enum
            // order. An index with no case, such as -1 with nothing selected, leaves the column
            // empty, and the result is " ASC" or " DESC" alone.
            switch ((InternalDebtorAgingCriteria.SortBy)this.cbedtGroupBy.SelectedIndex)
            {
                case InternalDebtorAgingCriteria.SortBy.AccNo:
                    strOrderBy = "DebtorCode";
                    break;
                case InternalDebtorAgingCriteria.SortBy.CompanyName:
                    strOrderBy = "CompanyName";
                    break;
                case InternalDebtorAgingCriteria.SortBy.Alias:
                    strOrderBy = "Desc2";
                    break;
                case InternalDebtorAgingCriteria.SortBy.RegNo:
                    strOrderBy = "RegisterNo";
                    break;
                case InternalDebtorAgingCriteria.SortBy.Phone:
                    strOrderBy = "Phone1";
                    break;
                case InternalDebtorAgingCriteria.SortBy.Area:
                    strOrderBy = "AreaCode";
                    break;
                case InternalDebtorAgingCriteria.SortBy.DebtorAgent:
                    strOrderBy = "DebtorAgent";
                    break;
                default:
                    break;
            }

            if (this.cbedtSortBy.SelectedIndex == 0)
                strOrderBy = strOrderBy + " ASC";
            else
                strOrderBy = strOrderBy + " DESC";

            // When the debtor sorting method is None, the whole string is dropped, direction
            // included, and an empty string is returned.
            if (this.myCriteria.FinOption.DebtorSorting.SortingMethod == ColumnSortOrder.None)
            {
                strOrderBy = "";
            }

            return strOrderBy;
        }

        /// <summary>
        /// Set in LoadReport; OnAgingModeChanged reads its first row.
        /// </summary>
        DebtorAgingFilter.DebtorAging.OptionsDataTable myOptions;

        /// <summary>
        /// Rebuilds the aging data from myCriteria and binds it to the grid. DebtorAging is given
        /// the criteria object itself, and the settings below are made on it before Scan, so their
        /// order matters.
        /// </summary>
        private void LoadReport()
        {
            this.myDebtorAging = new DebtorAging(this.myDBSetting, this.myCriteria);

            this.isModified = false;

            // These fixed values are written on every run, before the options table is read.
            this.myCriteria.GroupByDetail = 0;
            this.myCriteria.OverdueCriteria = true;
            this.myCriteria.StatementType = -1;
            this.myCriteria.OverdueStatus = -1;
            this.myCriteria.HasOutstanding = -1;
            // The options table is taken before ClearAdvancedCriteria. OnAgingModeChanged reads
            // its first row to decide column visibility.
            this.myOptions = this.myCriteria.GetDebtorAgingOptions();
            this.myCriteria.ClearAdvancedCriteria();

            // The cast requires dateEditAging to hold a DateTime. A null EditValue throws here,
            // before Scan.
            this.myCriteria.AgingDate = (DateTime)this.dateEditAging.EditValue;

            this.myDebtorAging.Scan();

            // The result is kept in diffCurrencyCode. It later decides whether a report shows the
            // DefaultCurrencyCode header and whether it groups or only sorts by that column.
            this.diffCurrencyCode = (this.myDebtorAging.APARDataSet.MasterData as DebtorAgingFilter.DebtorAging.MasterDebtorAgingDataTable).GroupByDefaultCurrencyCode(this.chkedtShowDebtorCurrency.Checked, this.chkedtShowLocalCurrency.Checked);

            this.gctrReport.DataSource = this.myDebtorAging.APARDataSet.MasterData;
            // BestFit runs after binding so widths follow the loaded rows. Each named column must
            // exist in gvMaster, since ColumnByFieldName returns null for an unknown field.
            this.gvMaster.Columns.ColumnByFieldName("DebtorCode").BestFit();
            this.gvMaster.Columns.ColumnByFieldName("CompanyName").BestFit();
            this.gvMaster.Columns.ColumnByFieldName("Desc2").BestFit();
            this.gvMaster.Columns.ColumnByFieldName("RegisterNo").BestFit();
            this.gvMaster.Columns.ColumnByFieldName("Phone1").BestFit();
            this.gvMaster.Columns.ColumnByFieldName("AreaCode").BestFit();
            this.gvMaster.Columns.ColumnByFieldName("DebtorAgent").BestFit();

            this.gvMaster.RefreshData();
            // Grid options and column visibility are reapplied for the new data.
            // OnAgingModeChanged relies on myOptions, which is set above.
            this.OnShowCriteriaChanged();
            this.OnAgingModeChanged();

            // With details off, the master rows give way to per-debtor rows from
            // GetDetailDebtorAging that carry the master totals.
            if (!this.myCriteria.IncludeDetail)
            {
                DebtorAgingFilter.DebtorAging.DetailDebtorAgingDataTable detailTable = this.myCriteria.GetDetailDebtorAging(this.myDebtorAging.APARDataSet.MasterData, this.myDebtorAging.APARDataSet.DetailData);

                // Folds the master totals into the detail table when details are off. Each master
                // row is checked against every detail row on DebtorCode plus CurrencyCode, so the
                // work grows as masters times details. A debtor with two currencies feeds two
                // separate detail rows.
                foreach (DebtorAgingFilter.DebtorAging.MasterDebtorAgingRow masterRow in this.myDebtorAging.APARDataSet.MasterData.Rows)
                {
                    foreach (DebtorAgingFilter.DebtorAging.DetailDebtorAgingRow deatilRow in detailTable.Rows)
                    {

                        // Both keys must match. A detail row with the same debtor but another
                        // currency gets nothing from this master row and keeps the values
                        // GetDetailDebtorAging gave it.
                        if ((deatilRow.DebtorCode == masterRow.DebtorCode) && (deatilRow.CurrencyCode == masterRow.CurrencyCode))
                        {
                            // Amounts are added onto what the detail row already holds. Example: a
                            // detail row with Balance 40 and a matching master row with Balance
                            // 150 ends at 190, and Outstanding is then copied from that 190.
                            deatilRow.Balance += masterRow.Balance;
                            // Outstanding is assigned after the add, not summed, so it always
                            // equals the new Balance. LocalOutstanding follows LocalBalance the
                            // same way below.
                            deatilRow.Outstanding = deatilRow.Balance;
                            deatilRow.Aging1 += masterRow.Aging1;
                            deatilRow.Aging2 += masterRow.Aging2;
                            deatilRow.Aging3 += masterRow.Aging3;
                            deatilRow.Aging4 += masterRow.Aging4;
                            deatilRow.Aging5 += masterRow.Aging5;
                            deatilRow.Aging6 += masterRow.Aging6;
                            deatilRow.Aging7 += masterRow.Aging7;
                            deatilRow.Aging8 += masterRow.Aging8;
                            deatilRow.Aging9 += masterRow.Aging9;
                            deatilRow.Aging10 += masterRow.Aging10;
                            deatilRow.Aging11 += masterRow.Aging11;
                            deatilRow.Aging12 += masterRow.Aging12;
                            deatilRow.Aging13 += masterRow.Aging13;
                            deatilRow.Aging14 += masterRow.Aging14;
                            deatilRow.Aging15 += masterRow.Aging15;
                            deatilRow.Aging16 += masterRow.Aging16;
                            deatilRow.Aging17 += masterRow.Aging17;
                            deatilRow.Aging18 += masterRow.Aging18;
                            deatilRow.Aging19 += masterRow.Aging19;
                            deatilRow.Aging20 += masterRow.Aging20;
                            deatilRow.Aging21 += masterRow.Aging21;
                            deatilRow.Aging22 += masterRow.Aging22;
                            // OverdueAmt is summed like the aging buckets, and so is its local
                            // counterpart further down.
                            deatilRow.OverdueAmt += masterRow.OverdueAmt;
                            deatilRow.LocalBalance += masterRow.LocalBalance;
                            deatilRow.LocalOutstanding = deatilRow.LocalBalance;
                            deatilRow.LocalAging1 += masterRow.LocalAging1;
                            deatilRow.LocalAging2 += masterRow.LocalAging2;
                            deatilRow.LocalAging3 += masterRow.LocalAging3;
                            deatilRow.LocalAging4 += masterRow.LocalAging4;
                            deatilRow.LocalAging5 += masterRow.LocalAging5;
                            deatilRow.LocalAging6 += masterRow.LocalAging6;
                            deatilRow.LocalAging7 += masterRow.LocalAging7;
                            deatilRow.LocalAging8 += masterRow.LocalAging8;
                            deatilRow.LocalAging9 += masterRow.LocalAging9;
                            deatilRow.LocalAging10 += masterRow.LocalAging10;
                            deatilRow.LocalAging11 += masterRow.LocalAging11;
                            deatilRow.LocalAging12 += masterRow.LocalAging12;
                            deatilRow.LocalAging13 += masterRow.LocalAging13;
                            deatilRow.LocalAging14 += masterRow.LocalAging14;
                            deatilRow.LocalAging15 += masterRow.LocalAging15;
                            deatilRow.LocalAging16 += masterRow.LocalAging16;
                            deatilRow.LocalAging17 += masterRow.LocalAging17;
                            deatilRow.LocalAging18 += masterRow.LocalAging18;
                            deatilRow.LocalAging19 += masterRow.LocalAging19;
                            deatilRow.LocalAging20 += masterRow.LocalAging20;
                            deatilRow.LocalAging21 += masterRow.LocalAging21;
                            deatilRow.LocalAging22 += masterRow.LocalAging22;
                            deatilRow.LocalOverdueAmt += masterRow.LocalOverdueAmt;
                            // These fields are overwritten, not summed. If several master rows
                            // match one detail row, the last one in MasterData order wins;
                            // PDCheque 10 and then 25 leaves 25.
                            deatilRow.PDCheque = masterRow.PDCheque;
                            deatilRow.PaymentAmt = masterRow.PaymentAmt;
                            deatilRow.LocalPaymentAmt = masterRow.LocalPaymentAmt;
                            deatilRow.CreditLimit = masterRow.CreditLimit;
                            deatilRow.OverdueLimit = masterRow.OverdueLimit;
                            // Marks the row as level 1, which the row-style handler draws bold on
                            // sky blue.
                            deatilRow.ItemLevel = 1;
                            deatilRow.DebtorDisplayTerm = masterRow.DebtorDisplayTerm;
                        }
                    }
                }
                // From here the grid is bound to the detail table, not to MasterData.
                this.gctrReport.DataSource = detailTable;
                this.gctrReport.RefreshDataSource();
            }
        }

        /// <summary>
        /// Loads post-dated cheques into the grid. It uses a fresh criteria object, so none of the
        /// filters chosen on the form apply; only the aging date is taken from the form.
        /// </summary>
        private void LoadDebtorPDCheckPayment()
        {
            InternalDebtorAgingCriteria criteria = new InternalDebtorAgingCriteria(this.myDBSetting);
            // Ranges run from the empty string to a run of z's, so codes that sort above the upper
            // bound fall outside. Debtor and area bounds have six z's; currency, type and agent
            // bounds have five.
            criteria.DebtorCodeFrom = "";
            criteria.DebtorCodeTo = "zzzzzz";
            criteria.AreaCodeFrom = "";
            criteria.AreaCodeTo = "zzzzzz";
            criteria.CurrencyCodeFrom = "";
            criteria.CurrencyCodeTo = "zzzzz";
            criteria.DebtorTypeFrom = "";
            criteria.DebtorTypeTo = "zzzzz";

            criteria.SalesAgentFrom = "";
            criteria.SalesAgentTo = "zzzzz";

            // Debtors are keyed and sorted by ACC.AccNo as account-character data.
            criteria.FinOption.DebtorSorting.Key = "ACC.AccNo";
            criteria.FinOption.DebtorSorting.Key2 = "ACC.AccNo";
            criteria.FinOption.DebtorSorting.KeyType = DataTypes.AccountChar;
            // Needs dateEditAging to hold a DateTime, as in LoadReport.
            criteria.AgingDate = (DateTime)this.dateEditAging.EditValue;
            

            
            DebtorAging.PDChequeDataTable table = criteria.GetPDCheque(criteria.AgingDate);


            // Replaces whatever the grid showed. The aging rows stay in myDebtorAging but are no
            // longer bound.
            this.gctrReport.DataSource = table;
            this.gvPDCPayment.Columns.ColumnByFieldName("AccNo3").BestFit();
            this.gvPDCPayment.Columns.ColumnByFieldName("DocNo3").BestFit();
            this.gvPDCPayment.Columns.ColumnByFieldName("DocDate3").BestFit();
            this.gvPDCPayment.Columns.ColumnByFieldName("CurrCode3").BestFit();
            this.gvPDCPayment.Columns.ColumnByFieldName("SalesAgent3").BestFit();
            this.gvPDCPayment.Columns.ColumnByFieldName("ChequeNo3").BestFit();
            this.gvPDCPayment.Columns.ColumnByFieldName("PaymentAmt3").BestFit();

            this.OnShowCriteriaChanged();
        }

        void CalculateSummaryValues()
        {
        }

        /// <summary>
        /// Holds the last report built by CreateReport, CreateReportSummary or CreateReportwithPDC.
        /// </summary>
        BasicReport myInvoiceStatement = null;
        StockBinning myStockBinning = null;


        #endregion
        

        #region Scripting

        /// <summary>
        /// Scripts see these objects as "Debtor", "InvoiceStatement" and "ItemBinning". myCriteria
        /// must exist before this runs.
        /// </summary>
        void SetupScript()
        {
            this.myScriptObject.RegisterVariableToScript("Debtor", this.myCriteria.DebtorQuery);
            this.myScriptObject.RegisterVariableToScript("InvoiceStatement", this.myInvoiceStatement);
            this.myScriptObject.RegisterVariableToScript("ItemBinning", this.myStockBinning);
        }

        #endregion

        #region Events

        void ucDebtorQuery1_OnSelectedValueChanged(object sender, EventArgs e)
        {
        }

        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            this.sbtnToggleOptions.Checked = !this.sbtnToggleOptions.Checked;

            this.panelMiddle.Visible = this.sbtnToggleOptions.Checked;
            this.panelBottom.Visible = this.sbtnToggleOptions.Checked;
        }

#if SECOND_COPY // second copy of FormDebtorAging.sbtnClose_Click, built from FormDebtorAging.cs (the fuller one)
        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
#endif

#if SECOND_COPY // second copy of FormDebtorAging.sbtnInquiry_Click, built from FormDebtorAging.Inquiry.cs (the fuller one)
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            this.PerformInquiry(this.tabControl1.SelectedTabPage);
        }
#endif

        /// <summary>
        /// Preview-only setups pass their repeat and count limits on; otherwise printing uses no
        /// repeat and -1 as the count. The last argument is true only on the criteria tab.
        /// </summary>
        private void PrintReport()
        {
            if (this.myReporting.PreviewOnly)
            {
                this.Print(this.myReporting.PreviewSetting.CanRepeatPreview, this.myReporting.PreviewSetting.MaxPreviewCount, this.tabControl1.SelectedTabPage == this.tabCriteria);
            }
            else
            {
                this.Print(false, -1, this.tabControl1.SelectedTabPage == this.tabCriteria);
            }
        }

        /// <summary>
        /// preview takes priority over the other arguments; repeatPreview and maxPreviewCount only
        /// matter under PreviewOnly.
        /// </summary>
        private void PrintReport( bool preview, bool repeatPreview, int maxPreviewCount )
        {
            if (preview)
            {
                this.Preview(maxPreviewCount, this.tabControl1.SelectedTabPage == this.tabCriteria);
                return;
            }

            if (this.myReporting.PreviewOnly)
            {
                this.Print(repeatPreview, maxPreviewCount, this.tabControl1.SelectedTabPage == this.tabCriteria);
                return;
            }

            this.Print(false, -1, this.tabControl1.SelectedTabPage == this.tabCriteria);
        }

        /// <summary>
        /// Inquiry runs first so the report is built from fresh data.
        /// </summary>
        private void Preview(int maxPreviewCount, bool drillDownChanged)
        {
            this.Inquiry(drillDownChanged);
     
            XtraReport report = null ;

            // Details off gives the summary report whatever the PD cheque setting. Details on
            // picks the PD cheque layout only when myCriteria.IncludePDCheque is set.
            if (this.chkedtWithDetails.Checked == false)
            {
                report = this.CreateReportSummary();
            }
            else if (this.myCriteria.IncludePDCheque == false)
            {
                report = this.CreateReport();
            }
            else
            {
                report = this.CreateReportwithPDC();
            }

            // ShowPreview opens the preview without blocking this form.
            DevExpress.XtraReports.UI.ReportPrintTool printToolNew = new DevExpress.XtraReports.UI.ReportPrintTool(report); 
            printToolNew.ShowPreview();
        }

        /// <summary>
        /// Chooses the report the same way as Preview, but sends it to print without showing it.
        /// </summary>
        private void Print(bool repeatPreview, int maxPreview, bool drillDownChanged)
        {
            this.Inquiry(drillDownChanged);
            XtraReport report = null;

            if (this.chkedtWithDetails.Checked == false)
            {
                report = this.CreateReportSummary();
            }
            else if (this.myCriteria.IncludePDCheque == false)
            {
                report = this.CreateReport();
            }
            else
            {
                report = this.CreateReportwithPDC();
            }

            report.Print();
            
        }

        private void NotifyError(string message)
        {
            XtraMessageBox.Show(message);
        }

        /// <summary>
        /// Closing is refused while the progress panel is showing.
        /// </summary>
        private void FormDebtorAging_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.progressPanel1.Visible == true)
                e.Cancel = true;
        }

        private void FormDebtorAging_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        #endregion

#if SECOND_COPY // second copy of FormDebtorAging.chkedtShowGroupCompany_CheckedChanged, built from FormDebtorAging.cs (the fuller one)
        private void chkedtShowGroupCompany_CheckedChanged(object sender, EventArgs e)
        {

        }
#endif

        /// <summary>
        /// Styles rows by level, read from the display text of colDebtorCode. Level 1 is bold on
        /// sky blue, level 2 is italic on light grey when the source has a GroupDebtorCode column,
        /// and level 9 is royal blue on light grey. Any other text keeps the default look.
        /// </summary>
        private void gridView1_RowStyle(object sender, RowStyleEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;

            // Negative handles belong to group and special rows, so only data rows are styled.
            if (e.RowHandle >= 0)
            {
                string itemLevel = view.GetRowCellDisplayText(e.RowHandle, this.colDebtorCode);
                if (itemLevel == "1")
                {
                    e.Appearance.Font = new System.Drawing.Font("SimSun", 8.5f, System.Drawing.FontStyle.Bold);
                    e.Appearance.BackColor = System.Drawing.Color.SkyBlue;
                    e.Appearance.ForeColor = System.Drawing.Color.Black;
                    e.Appearance.FontStyleDelta = FontStyle.Bold;
                }
                else if (itemLevel == "2")
                {
                    // The cast requires the grid's source to be a DebtorAgingDataTable whenever a
                    // level-2 row is styled.
                    if ((((DebtorAging.DebtorAgingDataTable)this.gctrReport.DataSource).Columns).Contains("GroupDebtorCode"))
                    {
                        e.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Italic);
                        e.Appearance.BackColor = System.Drawing.Color.LightGray;
                        e.Appearance.ForeColor = System.Drawing.Color.Black;
                        e.Appearance.FontStyleDelta = FontStyle.Italic | FontStyle.Bold;
                    }
                    
                    return;
                }
                else if (itemLevel == "9")
                {
                    e.Appearance.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Italic);
                    e.Appearance.BackColor = System.Drawing.Color.LightGray;
                    e.Appearance.ForeColor = System.Drawing.Color.RoyalBlue;
                    e.Appearance.FontStyleDelta = FontStyle.Bold;

                    return;
                }
            }

        }

        /// <summary>
        /// Design Report is enabled only when gvMaster has a focused data row; a negative handle
        /// means no row or a group row.
        /// </summary>
        private void popupMenuReport_BeforePopup(object sender, CancelEventArgs e)
        {
            if (this.gvMaster.FocusedRowHandle < 0)
            {
                this.barBtnDesignReport.Enabled = false;
            }
            else
            {
                this.barBtnDesignReport.Enabled = true;
            }
        }
        /// <summary>
        /// Closing from any tab other than criteria is cancelled and handed to CloseForm, so only
        /// the criteria tab lets the form close here.
        /// </summary>
        private void FormDebtorPay_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.tabControl1.SelectedTabPage != this.tabCriteria)
            {
                this.CloseForm();
                e.Cancel = true;
            }
            else
                e.Cancel = false;
        }

        private void chkShowCriteria_CheckedChanged(object sender, EventArgs e)
        {
            this.OnShowCriteriaChanged();
        }

        /// <summary>
        /// The focused view as a LayoutView, or null when the focused view is of another kind.
        /// </summary>
        private LayoutView ActiveView
        {
            get {
                return (this.gctrReport.FocusedView as LayoutView) == null ? null : (this.gctrReport.FocusedView as LayoutView) ;
            }
        }

        /// <summary>
        /// Takes effect on the grid columns at once; the data itself changes only at the next
        /// LoadReport.
        /// </summary>
        private void chkedtWithDetails_CheckedChanged(object sender, EventArgs e)
        {
            this.myCriteria.IncludeDetail = this.chkedtWithDetails.Checked;
            this.OnAgingModeChanged();
        }

        /// <summary>
        /// Sets which balance and aging columns gvMaster shows. With details off every BalanceFrom,
        /// Aging and LocalAging column is hidden; with details on each one follows the matching
        /// flag in the first options row.
        /// </summary>
        private void OnAgingModeChanged()
        {
            if (this.chkedtWithDetails.Checked == false)
            {
                this.gvMaster.Columns.ColumnByFieldName("BalanceFrom").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("LocalBalanceFrom").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("Aging0").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("Aging1").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("Aging2").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("Aging3").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("Aging4").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("Aging5").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("Aging6").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("Aging7").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("Aging8").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("Aging9").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("Aging10").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("Aging11").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("Aging12").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("Aging13").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("Aging14").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("Aging15").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("Aging16").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("Aging17").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("Aging18").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("Aging19").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("Aging20").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("Aging21").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("Aging22").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging0").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging1").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging2").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging3").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging4").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging5").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging6").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging7").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging8").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging9").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging10").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging11").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging12").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging13").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging14").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging15").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging16").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging17").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging18").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging19").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging20").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging21").Visible = false;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging22").Visible = false;

            }
            else
            {
                // Reads myOptions[0], which is only assigned in LoadReport. This branch needs a
                // LoadReport run first and an options table with at least one row.
                this.gvMaster.Columns.ColumnByFieldName("BalanceFrom").Visible = this.myOptions[0].BalanceFrom;
                this.gvMaster.Columns.ColumnByFieldName("LocalBalanceFrom").Visible = this.myOptions[0].LocalBalanceFrom;
                this.gvMaster.Columns.ColumnByFieldName("Aging0").Visible = this.myOptions[0].Aging0;
                this.gvMaster.Columns.ColumnByFieldName("Aging1").Visible = this.myOptions[0].Aging1;
                this.gvMaster.Columns.ColumnByFieldName("Aging2").Visible = this.myOptions[0].Aging2;
                this.gvMaster.Columns.ColumnByFieldName("Aging3").Visible = this.myOptions[0].Aging3;
                this.gvMaster.Columns.ColumnByFieldName("Aging4").Visible = this.myOptions[0].Aging4;
                this.gvMaster.Columns.ColumnByFieldName("Aging5").Visible = this.myOptions[0].Aging5;
                this.gvMaster.Columns.ColumnByFieldName("Aging6").Visible = this.myOptions[0].Aging6;
                this.gvMaster.Columns.ColumnByFieldName("Aging7").Visible = this.myOptions[0].Aging7;
                this.gvMaster.Columns.ColumnByFieldName("Aging8").Visible = this.myOptions[0].Aging8;
                this.gvMaster.Columns.ColumnByFieldName("Aging9").Visible = this.myOptions[0].Aging9;
                this.gvMaster.Columns.ColumnByFieldName("Aging10").Visible = this.myOptions[0].Aging10;
                this.gvMaster.Columns.ColumnByFieldName("Aging11").Visible = this.myOptions[0].Aging11;
                this.gvMaster.Columns.ColumnByFieldName("Aging12").Visible = this.myOptions[0].Aging12;
                this.gvMaster.Columns.ColumnByFieldName("Aging13").Visible = this.myOptions[0].Aging13;
                this.gvMaster.Columns.ColumnByFieldName("Aging14").Visible = this.myOptions[0].Aging14;
                this.gvMaster.Columns.ColumnByFieldName("Aging15").Visible = this.myOptions[0].Aging15;
                this.gvMaster.Columns.ColumnByFieldName("Aging16").Visible = this.myOptions[0].Aging16;
                this.gvMaster.Columns.ColumnByFieldName("Aging17").Visible = this.myOptions[0].Aging17;
                this.gvMaster.Columns.ColumnByFieldName("Aging18").Visible = this.myOptions[0].Aging18;
                this.gvMaster.Columns.ColumnByFieldName("Aging19").Visible = this.myOptions[0].Aging19;
                this.gvMaster.Columns.ColumnByFieldName("Aging20").Visible = this.myOptions[0].Aging20;
                this.gvMaster.Columns.ColumnByFieldName("Aging21").Visible = this.myOptions[0].Aging21;
                this.gvMaster.Columns.ColumnByFieldName("Aging22").Visible = this.myOptions[0].Aging22;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging0").Visible = this.myOptions[0].LocalAging0;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging1").Visible = this.myOptions[0].LocalAging1;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging2").Visible = this.myOptions[0].LocalAging2;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging3").Visible = this.myOptions[0].LocalAging3;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging4").Visible = this.myOptions[0].LocalAging4;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging5").Visible = this.myOptions[0].LocalAging5;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging6").Visible = this.myOptions[0].LocalAging6;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging7").Visible = this.myOptions[0].LocalAging7;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging8").Visible = this.myOptions[0].LocalAging8;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging9").Visible = this.myOptions[0].LocalAging9;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging10").Visible = this.myOptions[0].LocalAging10;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging11").Visible = this.myOptions[0].LocalAging11;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging12").Visible = this.myOptions[0].LocalAging12;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging13").Visible = this.myOptions[0].LocalAging13;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging14").Visible = this.myOptions[0].LocalAging14;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging15").Visible = this.myOptions[0].LocalAging15;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging16").Visible = this.myOptions[0].LocalAging16;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging17").Visible = this.myOptions[0].LocalAging17;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging18").Visible = this.myOptions[0].LocalAging18;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging19").Visible = this.myOptions[0].LocalAging19;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging20").Visible = this.myOptions[0].LocalAging20;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging21").Visible = this.myOptions[0].LocalAging21;
                this.gvMaster.Columns.ColumnByFieldName("LocalAging22").Visible = this.myOptions[0].LocalAging22;
            }


            // The GroupType expression is cleared only when PD cheques are off and the grid holds
            // a DebtorAgingDataTable. With any other DataSource type the as-cast gives null and
            // nothing is touched.
            if (this.chkedtWithPDCheques.Checked == false)
            {
                if ((this.gctrReport.DataSource as DebtorAging.DebtorAgingDataTable) != null)
                {
                    ((DebtorAging.DebtorAgingDataTable)this.gctrReport.DataSource).Columns["GroupType"].ExpressionString = "";
                }
            }

                // In the same way, DetailSortCode loses its expression only when details are off.
                if (this.chkedtWithDetails.Checked == false)
                {
                    if ((this.gctrReport.DataSource as DebtorAging.DebtorAgingDataTable) != null)
                {
                    ((DebtorAging.DebtorAgingDataTable)this.gctrReport.DataSource).Columns["DetailSortCode"].ExpressionString = "";
                }
        
                }
                

            // Each assignment moves the column to the end. After this block the columns sit last
            // in the order written: BalanceFrom, then Aging0 to Aging22, then LocalAging0 to
            // LocalAging22. LocalBalanceFrom is not moved.
            this.gvMaster.Columns.ColumnByFieldName("BalanceFrom").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("Aging0").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("Aging1").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("Aging2").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("Aging3").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("Aging4").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("Aging5").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("Aging6").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("Aging7").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("Aging8").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("Aging9").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("Aging10").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("Aging11").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("Aging12").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("Aging13").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("Aging14").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("Aging15").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("Aging16").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("Aging17").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("Aging18").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("Aging19").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("Aging20").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("Aging21").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("Aging22").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("LocalAging0").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("LocalAging1").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("LocalAging2").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("LocalAging3").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("LocalAging4").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("LocalAging5").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("LocalAging6").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("LocalAging7").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("LocalAging8").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("LocalAging9").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("LocalAging10").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("LocalAging11").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("LocalAging12").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("LocalAging13").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("LocalAging14").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("LocalAging15").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("LocalAging16").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("LocalAging17").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("LocalAging18").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("LocalAging19").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("LocalAging20").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("LocalAging21").VisibleIndex = 1000;
            this.gvMaster.Columns.ColumnByFieldName("LocalAging22").VisibleIndex = 1000;
        }

        private void chkedtShowCriteria_CheckedChanged(object sender, EventArgs e)
        {
            this.OnShowCriteriaChanged();
        }

        private void chkedtShowCriteria2_CheckedChanged(object sender, EventArgs e)
        {
            this.OnShowCriteriaChanged();
        }

        /// <summary>
        /// Applies the show-criteria choice to whichever view matches the current DataSource. The
        /// local flag comes from chkedtShowCriteria, while the criteria object is fed from
        /// chkedtShowCriteria2, so the two boxes drive different things.
        /// </summary>
        private void OnShowCriteriaChanged()
        {
            bool show = this.chkedtShowCriteria.Checked;

            this.myCriteria.ShowCriteria = this.chkedtShowCriteria2.Checked;

            // Before the first inquiry there is no data, and only the criteria flag is stored.
            if (this.gctrReport.DataSource == null)
                return;

            // A PD cheque table is shown through gvPDCPayment; every other source goes through
            // gvMaster.
            if (this.gctrReport.DataSource is DebtorAging.PDChequeDataTable)
            {
                // ColumnAutoWidth ends equal to show; the two assignments before it do not last
                // past this block.
                this.gvPDCPayment.OptionsView.ColumnAutoWidth = true;
                this.gvPDCPayment.OptionsView.ColumnAutoWidth = false;
                this.gvPDCPayment.OptionsView.ShowAutoFilterRow = true;
                this.gvPDCPayment.OptionsView.ShowGroupPanel = show;
                this.gvPDCPayment.OptionsView.ColumnAutoWidth = show;
            }
            else
            {
                this.gvMaster.OptionsView.ColumnAutoWidth = true;
                this.gvMaster.OptionsView.ColumnAutoWidth = false;
                this.gvMaster.OptionsView.ShowAutoFilterRow = true;
                this.gvMaster.OptionsView.ShowGroupPanel = show;
                this.gvMaster.OptionsView.ColumnAutoWidth = show;

                // The debtor columns are hidden while criteria are shown and visible otherwise,
                // the reverse of the group panel.
                this.colDebtorCode.Visible = !show;
                this.colCompanyName.Visible = !show;
                this.colDesc2.Visible = !show;
                this.colRegisterNo.Visible = !show;
                this.colPhone1.Visible = !show;
                this.colAreaCode.Visible = !show;
                this.colDebtorAgent.Visible = !show;
            }
        }

        /// <summary>
        /// IncludePDCheque decides between the two detailed report layouts at the next print or
        /// preview.
        /// </summary>
        private void chkedtWithPDCheques_CheckedChanged(object sender, EventArgs e)
        {
            this.myCriteria.IncludePDCheque = this.chkedtWithPDCheques.Checked;
            this.OnShowCriteriaChanged();
        }

        /// <summary>
        /// Runs the query for the tab the user is on. From the criteria tab, the PD cheque load
        /// runs after LoadReport and replaces the grid's DataSource, so with PD cheques ticked the
        /// grid ends on the cheque table.
        /// </summary>
        private void PerformInquiry(XtraTabPage page)
        {
            if (this.tabCriteria == page)
            {
                this.LoadReport();
                if (this.chkedtWithPDCheques.Checked)
                {
                    LoadDebtorPDCheckPayment();
                }
            }
            else if (this.tabResult == page)
            {
                // The result tab's Tooltip acts as a one-shot flag set by
                // barbtnViewSourceDoc_ItemClick. "PDC" loads cheques once and resets the flag to
                // "Main", so the next inquiry on that tab reloads the aging data.
                if (tabResult.Tooltip == "PDC")
                {
                    LoadDebtorPDCheckPayment();
                    tabResult.Tooltip = "Main";
                }
                else
                {
                    this.LoadReport();
                }
            }
        }

        /// <summary>
        /// Builds the detailed aging report from the current data set. SetReportOption runs before
        /// Init, so parameter values and visibility are in place when the report initialises.
        /// </summary>
        private XtraReport CreateReport()
        {
            this.myCriteria.HTMLIncludeImage = true;
            DebtorAgingReport report = new DebtorAgingReport(this.myDebtorAging.APARDataSet, this.myCriteria, Configuration.GetReportXmlFilePath("rptDebtorAging.xml"));
            this.SetReportOption(report);
            report.Workspace = this.myWorkspace;
            // With debtor currency shown, rows are grouped by DefaultCurrencyCode only when
            // currencies differ and GroupByDetail is 1; otherwise they are only sorted by it. That
            // field's header shows only when currencies differ.
            if (this.chkedtDebtorCurrency.Checked == true)
            {
                if (this.diffCurrencyCode && this.myCriteria.GroupByDetail == 1)
                {
                    report.DetailGroupBy((this.myDebtorAging.APARDataSet.MasterData as DebtorAging.MasterDebtorAgingDataTable).DefaultCurrencyCodeColumn);
                }
                else
                {
                    report.DetailSortBy((this.myDebtorAging.APARDataSet.MasterData as DebtorAging.MasterDebtorAgingDataTable).DefaultCurrencyCodeColumn);
                }
                report.SortSummary.Named("DefaultCurrencyCode").AsHeader().SetVisibility(this.diffCurrencyCode);
            }
            else
            {
                // Without debtor currency, the summary is sorted by DefaultCurrencyCode instead.
                report.SummarySortBy((this.myDebtorAging.APARDataSet.MasterData as DebtorAging.MasterDebtorAgingDataTable).DefaultCurrencyCodeColumn);
            }
            report.Init();
            // The last report built is kept in myInvoiceStatement.
            this.myInvoiceStatement = report;
            return report;
        }

        /// <summary>
        /// The summary report is sorted by DefaultCurrencyCode only when the loaded rows have
        /// different currencies.
        /// </summary>
        private XtraReport CreateReportSummary()
        {
            this.myCriteria.HTMLIncludeImage = true;
            DebtorAgingReportSummary report = new DebtorAgingReportSummary(this.myDebtorAging.APARDataSet, this.myCriteria, Configuration.GetReportXmlFilePath("rptDebtorAging.xml"));
            this.SetReportOption(report);
            report.Workspace = this.myWorkspace;
            if (this.diffCurrencyCode)
            {
                report.SummarySortBy((this.myDebtorAging.APARDataSet.MasterData as DebtorAging.MasterDebtorAgingDataTable).DefaultCurrencyCodeColumn);
            }
            report.Init();
            this.myInvoiceStatement = report;
            return report;
        }

        /// <summary>
        /// Same as CreateReport, using the PD cheque layout.
        /// </summary>
        private XtraReport CreateReportwithPDC()
        {
            this.myCriteria.HTMLIncludeImage = true;
            DebtorAgingReportwithPDC report = new DebtorAgingReportwithPDC(this.myDebtorAging.APARDataSet, this.myCriteria, Configuration.GetReportXmlFilePath("rptDebtorAging.xml"));
            this.SetReportOption(report);
            report.Workspace = this.myWorkspace;
            if (this.chkedtDebtorCurrency.Checked == true)
            {
                if (this.diffCurrencyCode && this.myCriteria.GroupByDetail == 1)
                {
                    report.DetailGroupBy((this.myDebtorAging.APARDataSet.MasterData as DebtorAging.MasterDebtorAgingDataTable).DefaultCurrencyCodeColumn);
                }
                else
                {
                    report.DetailSortBy((this.myDebtorAging.APARDataSet.MasterData as DebtorAging.MasterDebtorAgingDataTable).DefaultCurrencyCodeColumn);
                }
                report.SortSummary.Named("DefaultCurrencyCode").AsHeader().SetVisibility(this.diffCurrencyCode);
            }
            else
            {
                report.SummarySortBy((this.myDebtorAging.APARDataSet.MasterData as DebtorAging.MasterDebtorAgingDataTable).DefaultCurrencyCodeColumn);
            }
            report.Init();
            this.myInvoiceStatement = report;
            return report;
        }

        /// <summary>
        /// Copies saved report options into the report's parameters, locks the non-maintainable
        /// ones, and hides local-currency parameters when local currency is off.
        /// </summary>
        protected void SetReportOption(XtraReport xr)
        {
            // Each option name must match a parameter name in xr.
            for (int i = 0; i < this.myReportOption.Properties.Count; i++)
            {
                xr.Parameters[this.myReportOption.Properties[i].Name].Value = this.myReportOption.Properties[i].Value;
            }
            for (int i = 0; i < this.myReporting.NotMaintainableParams.Count; i++)
            {
                // Hidden entries are left as the report has them. Modifiable ones are made
                // visible; the rest, unless already read-only, are made visible and read-only, so
                // the user sees them but cannot change them.
                if (!this.myReporting.NotMaintainableParams[i].Hidden)
                {
                    if (this.myReporting.NotMaintainableParams[i].AllowModified)
                    {
                        if (xr.Parameters[this.myReporting.NotMaintainableParams[i].Name].Visible == false)
                        {
                            xr.Parameters[this.myReporting.NotMaintainableParams[i].Name].Visible = true;
                        }
                    }
                    else if (xr.Parameters[this.myReporting.NotMaintainableParams[i].Name].ReadOnly == false)
                    {
                        xr.Parameters[this.myReporting.NotMaintainableParams[i].Name].Visible = true;
                        xr.Parameters[this.myReporting.NotMaintainableParams[i].Name].ReadOnly = true;
                    }
                }
            }

            // With local currency off, the local totals for balance, overdue and each month are
            // hidden from the parameter panel.
            if (this.chkedtShowLocalCurrency.Checked == false)
            {
                ((DevExpress.XtraReports.UI.XtraReport)(xr)).Parameters["pIncLocal"].Visible = false;
                ((DevExpress.XtraReports.UI.XtraReport)(xr)).Parameters["pLocalTotBalance"].Visible = false;
                ((DevExpress.XtraReports.UI.XtraReport)(xr)).Parameters["pLocalTotOverdueAmt"].Visible = false;
                ((DevExpress.XtraReports.UI.XtraReport)(xr)).Parameters["pLocalDetailTotBalance"].Visible = false;
                ((DevExpress.XtraReports.UI.XtraReport)(xr)).Parameters["pLocalTotAgingJan"].Visible = false;
                ((DevExpress.XtraReports.UI.XtraReport)(xr)).Parameters["pLocalTotAgingFeb"].Visible = false;
                ((DevExpress.XtraReports.UI.XtraReport)(xr)).Parameters["pLocalTotAgingMar"].Visible = false;
                ((DevExpress.XtraReports.UI.XtraReport)(xr)).Parameters["pLocalTotAgingApr"].Visible = false;
                ((DevExpress.XtraReports.UI.XtraReport)(xr)).Parameters["pLocalTotAgingMay"].Visible = false;
                ((DevExpress.XtraReports.UI.XtraReport)(xr)).Parameters["pLocalTotAgingJun"].Visible = false;
                ((DevExpress.XtraReports.UI.XtraReport)(xr)).Parameters["pLocalTotAgingJul"].Visible = false;
                ((DevExpress.XtraReports.UI.XtraReport)(xr)).Parameters["pLocalTotAgingAug"].Visible = false;
                ((DevExpress.XtraReports.UI.XtraReport)(xr)).Parameters["pLocalTotAgingSep"].Visible = false;
                ((DevExpress.XtraReports.UI.XtraReport)(xr)).Parameters["pLocalTotAgingOct"].Visible = false;
                ((DevExpress.XtraReports.UI.XtraReport)(xr)).Parameters["pLocalTotAgingNov"].Visible = false;
                ((DevExpress.XtraReports.UI.XtraReport)(xr)).Parameters["pLocalTotAgingDec"].Visible = false;
            }
        }

        #region Print/Preview

        /// <summary>
        /// The reverse of SetReportOption: parameter values from the loaded report are stored back
        /// into the report options, so each option name must exist in e.Report.
        /// </summary>
        void myReportingParams_AfterLoadParam(object sender, LoadParamArgs e)
        {
            for (int i = 0; i < this.myReportOption.Properties.Count; i++)
            {
                this.myReportOption.Properties[i].Value = e.Report.Parameters[this.myReportOption.Properties[i].Name].Value;
            }

            if (this.myCriteria != null)
            {
                // The criteria memo is passed only when criteria display is on and the memo has
                // non-blank text; otherwise the report keeps its own text.
                if (this.myCriteria.ShowCriteria == true)
                {
                    if (this.memoEditCriteria.Text.Trim() != "")
                    {
                        e.Report.CriteriaMemoText = this.memoEditCriteria.Text;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Swaps between the filter-search layout and the basic layout. OnShown calls it once, so
        /// the first display already shows the flipped state.
        /// </summary>
#if SECOND_COPY // second copy of FormDebtorAging.barbtnSwitchOptions_ItemClick, built from FormDebtorAging.Options.cs (the fuller one)
        private void barbtnSwitchOptions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // These are read before the flag flips, so they end up visible exactly when
            // FilterSearch turns true. Example: false before the click makes them visible, and
            // then FilterSearch becomes true.
            this.gbFilter.Visible = !this.ucCriteriaAdvance1.OptionsVisibility.FilterSearch;
            this.pnBasicCriteria.Visible = !this.ucCriteriaAdvance1.OptionsVisibility.FilterSearch;

            this.ucCriteriaAdvance1.OptionsVisibility.FilterSearch = !this.ucCriteriaAdvance1.OptionsVisibility.FilterSearch;

            if (this.ucCriteriaAdvance1.OptionsVisibility.FilterSearch)
            {
                this.barbtnSwitchOptions.ItemAppearance.Normal.ForeColor = System.Drawing.Color.White;
                this.barbtnSwitchOptions.ItemAppearance.Normal.BackColor = System.Drawing.Color.FromArgb(255, 55, 55, 55);

                this.barbtnSwitchOptions.Caption = "More Options";

                // The advanced panel follows the new value. With FilterSearch true, the filter
                // group, the basic panel and the advanced panel all show, while the report and
                // other groups hide.
                this.pnAdvancedCriteria.Visible = this.ucCriteriaAdvance1.OptionsVisibility.FilterSearch;

                this.gbReport.Visible = false;
                this.gbOther.Visible = false;
            }
            else
            {
                this.barbtnSwitchOptions.ItemAppearance.Normal.ForeColor = System.Drawing.Color.Black;
                this.barbtnSwitchOptions.ItemAppearance.Normal.BackColor = System.Drawing.Color.WhiteSmoke;

                this.barbtnSwitchOptions.Caption = "Basic Options";

                this.pnAdvancedCriteria.Visible = this.ucCriteriaAdvance1.OptionsVisibility.FilterSearch;

                this.gbReport.Visible = true;
                this.gbOther.Visible = true;
            }
        }
#endif

        /// <summary>
        /// Mirrors chkedtDebtorCurrency into chkedtMultiCurrencyByUserDefine, whichever box raised
        /// the event, then reapplies the column layout.
        /// </summary>
        private void chkedtMultiCurrency_CheckedChanged(object sender, EventArgs e)
        {
            this.chkedtMultiCurrencyByUserDefine.Checked = this.chkedtDebtorCurrency.Checked;
            this.OnAgingModeChanged();
        }

        /// <summary>
        /// Runs the preview button's handler.
        /// </summary>
        private void barBtnDesignReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.sbtnPreview_Click(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Runs the print button's handler with sbtnPrint as sender.
        /// </summary>
        private void barbtnReportOption_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.sbtnPrint_Click(this.sbtnPrint, EventArgs.Empty);
        }


        /// <summary>
        /// Switches to the result tab showing PD cheques and focuses the cheque matching the
        /// document focused in gvMaster.
        /// </summary>
#if SECOND_COPY // second copy of FormDebtorAging.barbtnViewSourceDoc_ItemClick, built from FormDebtorAging.ColumnsAndPrinting.cs (the piece the designer wires)
        private void barbtnViewSourceDoc_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The focused document is read first; ToString requires gvMaster to have a focused
            // row with a DocType value. The PD cheque table is then loaded, so the grid holds a
            // PDChequeDataTable for the cast below.
            string focusedDocType = this.gvMaster.GetFocusedRowCellValue("DocType").ToString();
            string focusedDocNo = Convert.ToString(this.gvMaster.GetFocusedRowCellValue("DocNo"));
            this.LoadDebtorPDCheckPayment();
            this.gctrReport.DataSource = (DebtorAging.PDChequeDataTable)(this.gctrReport.DataSource);
            this.OnShowCriteriaChanged();
            this.gvPDCPayment.Focus();

            this.tabResult.Text = "Pre-Dated Cheque";
            // Sets the one-shot flag that PerformInquiry checks on the result tab.
            this.tabResult.Tooltip = "PDC";
            this.tabControl1.SelectedTabPage = tabResult;

            // Invoices are matched on DocNo3; credit and debit notes are matched on
            // KnockOffDocNo3, which is then shown. Other types leave the cheque focus unchanged.
            switch (focusedDocType)
            {
                case "IV":
                    this.gvPDCPayment.FocusedRowHandle = this.gvPDCPayment.LocateByValue(0, this.colDocNo3, focusedDocNo);
                    this.colKnockOffDocNo3.Visible = false;
                    break;
                case "CN":
                    this.gvPDCPayment.FocusedRowHandle = this.gvPDCPayment.LocateByValue(0, this.colKnockOffDocNo3, focusedDocNo);
                    this.colKnockOffDocNo3.Visible = true;
                    break;
                case "DN":
                    this.gvPDCPayment.FocusedRowHandle = this.gvPDCPayment.LocateByValue(0, this.colKnockOffDocNo3, focusedDocNo);
                    this.colKnockOffDocNo3.Visible = true;
                    break;
            }

        }
#endif

        /// <summary>
        /// Opens the source document of gvMaster's focused row, not of the double-clicked cheque
        /// row.
        /// </summary>
#if SECOND_COPY // second copy of FormDebtorAging.gvPDCPayment_DoubleClick, built from FormDebtorAging.ColumnsAndPrinting.cs (the fuller one)
        private void gvPDCPayment_DoubleClick(object sender, EventArgs e)
        {
            this.OnShowCriteriaChanged();

            // Credit notes open as "Multiple". A DocType of "CreditNote" passes through unchanged,
            // and any other value opens nothing.
            string docType = this.gvMaster.GetFocusedRowCellValue("DocType").ToString();
            if (docType == "IV") docType = "Invoice";
            if (docType == "DN") docType = "DebitNote";
            if (docType == "CN") docType = "Multiple";

            if ((docType == "Invoice") || (docType == "Multiple") || (docType == "DebitNote") || (docType == "CreditNote"))
            {
                // The argument is "1:" followed by the document number.
                MainAppBase.DoProgram(docType, this.myCYDETOR, this.myUserAuthentication, "1:" + this.gvMaster.GetFocusedRowCellValue("DocNo").ToString());
            }
        }
#endif

        /// <summary>
        /// Handles the clear tick on a PD cheque row and passes the row to OnPDChequeChanged for
        /// recalculation.
        /// </summary>
        private void repositoryItemCheckEdit5_CheckedChanged(object sender, EventArgs e)
        {
            // Parsed from the editor's text using the current culture; empty or unparsable text
            // throws FormatException.
            this.myCriteria.AgingDate = Convert.ToDateTime(this.dateEditAging.Text);

            CheckEdit chkEdit = (CheckEdit)sender;
            // Ticking clears the bounce flag, and unticking clears the post-dated flag; the other
            // flag keeps its value.
            if (chkEdit.Checked == true)
            {
                this.gvPDCPayment.SetFocusedRowCellValue("IsClear3", true);
                this.gvPDCPayment.SetFocusedRowCellValue("IsBounce3", false);
            }
            else
            {
                this.gvPDCPayment.SetFocusedRowCellValue("IsClear3", false);
                this.gvPDCPayment.SetFocusedRowCellValue("IsPostDated3", false);
            }
            
            DebtorAging.PDChequeDataTable pdcTable = (DebtorAging.PDChequeDataTable)this.gctrReport.DataSource;
            // DocType3 and Type3 must each hold exactly one character for Convert.ToChar, and the
            // grid's DataSource must be the PD cheque table.
            pdcTable.OnPDChequeChanged(Convert.ToString(this.gvPDCPayment.GetFocusedRowCellValue("AccNo3")), Convert.ToString(this.gvPDCPayment.GetFocusedRowCellValue("DocNo3")),
            Convert.ToString(this.gvPDCPayment.GetFocusedRowCellValue("KnockOffDocNo3")), Convert.ToChar(this.gvPDCPayment.GetFocusedRowCellValue("DocType3")),
            Convert.ToDecimal(this.gvPDCPayment.GetFocusedRowCellValue("PaymentAmt3")), Convert.ToChar(this.gvPDCPayment.GetFocusedRowCellValue("Type3")),
            chkEdit.Checked, this.myCriteria.AgingDate, Convert.ToDecimal(this.gvPDCPayment.GetFocusedRowCellValue("CurrencyRate3")));
        }

        /// <summary>
        /// The field name is compared case-insensitively after trimming. Codes other than IV, CN
        /// and DN, null included, show "Others"; the stored value is unchanged.
        /// </summary>
        private void gvMaster_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName.ToUpper().Trim() == "DOCTYPE")
            {
                switch (Convert.ToString(e.Value))
                {
                    case "IV": e.DisplayText = "Invoice"; break;
                    case "CN": e.DisplayText = "Credit Note"; break;
                    case "DN": e.DisplayText = "Debit Note"; break;
                    default:
                        e.DisplayText = "Others"; break;
                }
            }
        }


        /// <summary>
        /// The button's Visible is flipped, then every filter is resynced from the buttons' Checked
        /// states.
        /// </summary>
        private void gbFilter_CustomButtonClick(object sender, DevExpress.XtraBars.Docking2010.BaseButtonEventArgs e)
        {
            ((DevExpress.XtraBars.Docking2010.WindowsUIButton)e.Button).Visible = !((DevExpress.XtraBars.Docking2010.WindowsUIButton)e.Button).Visible;
            this.SetupFilterVisibility();
        }

        /// <summary>
        /// Header buttons map by position: 0 is debtor (both selectors), 1 agent, 2 area, 3 type, 4
        /// currency. gbFilter needs at least five custom header buttons, and reordering them
        /// changes which filter each one controls.
        /// </summary>
        private void SetupFilterVisibility()
        {
            this.ucDebtorSelector1.Visible = this.gbFilter.CustomHeaderButtons[0].Properties.Checked;
            this.ucDebtorSelector2.Visible = this.gbFilter.CustomHeaderButtons[0].Properties.Checked;
            this.lblDebtorAgent.Visible = this.gbFilter.CustomHeaderButtons[1].Properties.Checked;
            this.ucSalesAgentSelector1.Visible = this.gbFilter.CustomHeaderButtons[1].Properties.Checked;
            this.ucAreaSelector1.Visible = this.gbFilter.CustomHeaderButtons[2].Properties.Checked;
            this.ucDebtorTypeSelector1.Visible = this.gbFilter.CustomHeaderButtons[3].Properties.Checked;
            this.lblCurrency.Visible = this.gbFilter.CustomHeaderButtons[4].Properties.Checked;
            this.ucCurrencySelector1.Visible = this.gbFilter.CustomHeaderButtons[4].Properties.Checked;
        }

        /// <summary>
        /// Flips FilterSearch before reading it, unlike barbtnSwitchOptions_ItemClick. Here the
        /// basic and advanced panels are therefore always in opposite states.
        /// </summary>
#if SECOND_COPY // second copy of FormDebtorAging.sbtnMoreOptions_Click, built from FormDebtorAging.Options.cs (the fuller one)
        private void sbtnMoreOptions_Click(object sender, EventArgs e)
        {
            this.ucCriteriaAdvance1.OptionsVisibility.FilterSearch = !this.ucCriteriaAdvance1.OptionsVisibility.FilterSearch;

            this.pnBasicCriteria.Visible = !this.ucCriteriaAdvance1.OptionsVisibility.FilterSearch;

            if (this.ucCriteriaAdvance1.OptionsVisibility.FilterSearch)
            {
                // The caption names the mode that the next click switches to.
                this.sbtnMoreOptions.Text = "Basic Options";
                this.pnAdvancedCriteria.Visible = this.ucCriteriaAdvance1.OptionsVisibility.FilterSearch;
            }
            else
            {
                this.sbtnMoreOptions.Text = "More Options";
                this.pnAdvancedCriteria.Visible = this.ucCriteriaAdvance1.OptionsVisibility.FilterSearch;
            }
        }
#endif

        /// <summary>
        /// Reads gvMaster's raw DocType value and passes the resulting name to DoProgram without
        /// the name check the double-click handler applies.
        /// </summary>
        private void repositoryItemButtonEdit_ContactInfo_Click(object sender, EventArgs e)
        {
            string docType = this.gvMaster.GetFocusedRowCellValue("DocType").ToString();
            if (docType == "IV") docType = "Invoice";
            if (docType == "DN") docType = "DebitNote";
            if (docType == "CN") docType = "Multiple";

            MainAppBase.DoProgram(docType, this.myCYDETOR, this.myUserAuthentication, "1:" + this.gvMaster.GetFocusedRowCellDisplayText("DocNo").ToString());
        }

        /// <summary>
        /// Closing is also refused while topInfoPanel1 reports Started.
        /// </summary>
        private void FormDebtorAging_FormClosing_1(object sender, FormClosingEventArgs e)
        {
            if ((topInfoPanel1).Started == true)
                e.Cancel = true;
        }

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabResult;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraGrid.GridControl gctrReport;
        private DevExpress.XtraTab.XtraTabPage tabCriteria;
        private CYDETOR.TelroNex.FilterUI.UCDebtorSelector ucDebtorSelector1;
        private CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector ucSalesAgentSelector1;
        private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
        private DevExpress.XtraEditors.CheckEdit chkedtZeroBalance;
        private DevExpress.XtraEditors.CheckEdit chkedtShowGroupCompany;
        private DevExpress.XtraEditors.CheckEdit chkedtLocalCurrencyByUserDefineOnly;
        private DevExpress.XtraEditors.CheckEdit chkedtShowSubCompany;
        private System.Windows.Forms.Label label1;
        private CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector ucDebtorTypeSelector1;
        private CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency ucLocalCurrency1;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.PanelControl panelMiddle;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.ComboBoxEdit cbedtAgingMonths;
        private DevExpress.XtraEditors.ComboBoxEdit cbedtAlignment;
        private DevExpress.XtraEditors.CheckEdit chkedtWithDetails;
        private DevExpress.XtraEditors.CheckEdit chkedtWithPDCheques;
        private DevExpress.XtraEditors.CheckEdit chkedtWithSalesAnalysis;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private DevExpress.XtraEditors.ComboBoxEdit cbedtGroupBy;
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.ComboBoxEdit cbedtDetailSorting;
        private DevExpress.XtraEditors.ComboBoxEdit cbedtSortBy;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
        private DevExpress.XtraEditors.GroupControl gbReport;
        private DevExpress.XtraEditors.GroupControl gbOther;
        private DevExpress.XtraEditors.GroupControl gbFilter;
        private DevExpress.XtraEditors.PanelControl pnOtherBottom;
        private System.Windows.Forms.Label lblCurrency;
        private DevExpress.XtraEditors.GroupControl gbGripOption;
        private DevExpress.XtraEditors.PanelControl pnAdvancedCriteria;
        private DevExpress.XtraEditors.SimpleButton sbtnMoreOptions;
        private System.Windows.Forms.Label lblDebtorAgent;
        private DevExpress.XtraEditors.PanelControl pnBasicCriteria;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private CYDETOR.TelroNex.FilterUI.UCDebtorSelector ucDebtorSelector2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private DevExpress.XtraEditors.DateEdit dateEditAging;
        private DevExpress.XtraEditors.DateEdit dateEditAging2;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria2;
        private DevExpress.XtraEditors.ComboBoxEdit cbedtDetailSorting2;
        private DevExpress.XtraEditors.ComboBoxEdit cbedtSortBy2;
        private DevExpress.XtraEditors.ComboBoxEdit cbedtGroupBy2;
        private DevExpress.XtraEditors.CheckEdit chkedtWithSalesAnalysis2;
        private DevExpress.XtraEditors.CheckEdit chkedtWithPDCheques2;
        private DevExpress.XtraEditors.CheckEdit chkedtWithDetails2;
        private DevExpress.XtraEditors.ComboBoxEdit cbedtAlignment2;
        private DevExpress.XtraEditors.CheckEdit chkedtLocalCurrencyByDoc;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.CheckEdit chkedtDebtorCurrency;
        private CYDETOR.TelroNex.Controls.PrintButton sbtnPrint;
        private CYDETOR.TelroNex.Controls.PreviewButton sbtnPreview;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraEditors.CheckEdit chkedtMultiCurrencyByUserDefine;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMaster;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailBalance;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailBalance;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm;
        private DevExpress.XtraGrid.Columns.GridColumn colGroupDebtorCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colRegisterNo;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone1;
        private DevExpress.XtraGrid.Columns.GridColumn colAreaCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorType;
        private DevExpress.XtraGrid.Columns.GridColumn colNatureOfBusiness;
        private DevExpress.XtraGrid.Columns.GridColumn colWebURL;
        private DevExpress.XtraGrid.Columns.GridColumn colEmailAddress;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm1;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditLimit;
        private DevExpress.XtraGrid.Columns.GridColumn colAgingOn;
        private DevExpress.XtraGrid.Columns.GridColumn colStatementType;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colOverdueLimit;
        private DevExpress.XtraGrid.Columns.GridColumn colIsGroupCompany;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit4;
        private DevExpress.XtraBars.PopupMenu popupMenuReport;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraGrid.Columns.GridColumn colAging0;
        private DevExpress.XtraGrid.Columns.GridColumn colAging1;
        private DevExpress.XtraGrid.Columns.GridColumn colAging2;
        private DevExpress.XtraGrid.Columns.GridColumn colAging3;
        private DevExpress.XtraGrid.Columns.GridColumn colAging4;
        private DevExpress.XtraGrid.Columns.GridColumn colAging5;
        private DevExpress.XtraGrid.Columns.GridColumn colAging6;
        private DevExpress.XtraGrid.Columns.GridColumn colAging7;
        private DevExpress.XtraGrid.Columns.GridColumn colAging8;
        private DevExpress.XtraGrid.Columns.GridColumn colAging9;
        private DevExpress.XtraGrid.Columns.GridColumn colAging10;
        private DevExpress.XtraGrid.Columns.GridColumn colAging11;
        private DevExpress.XtraGrid.Columns.GridColumn colAging12;
        private DevExpress.XtraGrid.Columns.GridColumn colAging13;
        private DevExpress.XtraGrid.Columns.GridColumn colAging14;
        private DevExpress.XtraGrid.Columns.GridColumn colAging15;
        private DevExpress.XtraGrid.Columns.GridColumn colAging16;
        private DevExpress.XtraGrid.Columns.GridColumn colAging17;
        private DevExpress.XtraGrid.Columns.GridColumn colAging18;
        private DevExpress.XtraGrid.Columns.GridColumn colAging19;
        private DevExpress.XtraGrid.Columns.GridColumn colAging20;
        private DevExpress.XtraGrid.Columns.GridColumn colAging21;
        private DevExpress.XtraGrid.Columns.GridColumn colAging22;
        private DevExpress.XtraGrid.Columns.GridColumn colAging1AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging2AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging3AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging4AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging5AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging6AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging7AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging8AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging9AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging10AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging11AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging12AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging13AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging14AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging15AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging16AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging17AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging18AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging19AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging20AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging21AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging22AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging23AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging0;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging1;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging2;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging3;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging4;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging5;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging6;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging7;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging8;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging9;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging10;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging11;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging12;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging13;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging14;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging15;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging16;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging17;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging18;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging19;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging20;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging21;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging22;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging1AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging2AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging3AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging4AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging5AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging6AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging7AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging8AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging9AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging10AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging11AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging12AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging13AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging14AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging15AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging16AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging17AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging18AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging19AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging20AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging21AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging22AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging23AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging0;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging3;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging4;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging5;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging6;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging7;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging8;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging9;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging10;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging11;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging12;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging13;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging14;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging15;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging16;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging17;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging18;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging19;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging20;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging21;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging22;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging1AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging2AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging3AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging4AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging5AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging6AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging7AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging8AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging9AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging10AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging11AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging12AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging13AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging14AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging15AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging16AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging17AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging18AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging19AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging20AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging21AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging22AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAging23AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging0;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging3;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging4;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging5;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging6;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging7;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging8;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging9;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging10;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging11;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging12;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging13;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging14;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging15;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging16;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging17;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging18;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging19;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging20;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging21;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging22;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging1AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging2AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging3AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging4AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging5AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging6AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging7AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging8AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging9AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging10AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging11AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging12AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging13AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging14AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging15AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging16AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging17AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging18AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging19AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging20AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging21AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging22AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging23AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colBalance;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalBalance;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colLastPayLocalAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colLastPayAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colLastPayDate;
        private DevExpress.XtraGrid.Columns.GridColumn colYTDSPA;
        private DevExpress.XtraGrid.Columns.GridColumn colMTDSPA;
        private DevExpress.XtraGrid.Columns.GridColumn colPDCheque;
        private DevExpress.XtraGrid.Columns.GridColumn colMTDPay;
        private DevExpress.XtraGrid.Columns.GridColumn colAgingJan;
        private DevExpress.XtraGrid.Columns.GridColumn colAgingFeb;
        private DevExpress.XtraGrid.Columns.GridColumn colAgingMar;
        private DevExpress.XtraGrid.Columns.GridColumn colAgingApr;
        private DevExpress.XtraGrid.Columns.GridColumn colAgingMay;
        private DevExpress.XtraGrid.Columns.GridColumn colAgingJun;
        private DevExpress.XtraGrid.Columns.GridColumn colAgingJul;
        private DevExpress.XtraGrid.Columns.GridColumn colAgingAug;
        private DevExpress.XtraGrid.Columns.GridColumn colAgingSep;
        private DevExpress.XtraGrid.Columns.GridColumn colAgingOct;
        private DevExpress.XtraGrid.Columns.GridColumn colAgingNov;
        private DevExpress.XtraGrid.Columns.GridColumn colAgingDec;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAgingJan;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAgingFeb;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAgingMar;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAgingApr;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAgingMay;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAgingJun;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAgingJul;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAgingAug;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAgingSep;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAgingOct;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAgingNov;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAgingDec;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencySymbol;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencySymbol;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent2;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraBars.BarButtonItem barbtnReportOption;
        private DevExpress.XtraBars.BarButtonItem barbtnViewSourceDoc;
        private DevExpress.XtraGrid.Columns.GridColumn colDueDate;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPDCPayment;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo3;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo3;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate3;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrCode3;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent3;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrSymbol3;
        private DevExpress.XtraGrid.Columns.GridColumn colChequeNo3;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt3;
        private DevExpress.XtraGrid.Columns.GridColumn colAttention;
        private DevExpress.XtraBars.BarButtonItem barbtnSwitchOptions;
        private DevExpress.XtraGrid.Columns.GridColumn colContactInfo;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit_ContactInfo;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalGainLoss;
        private DevExpress.XtraGrid.Columns.GridColumn colAgingDate;
        private DevExpress.XtraGrid.Columns.GridColumn colIsOverDue;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalOverDue;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTotalOverDue;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit5;
        private DevExpress.XtraGrid.Columns.GridColumn colKnockOffDocNo3;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrCode3;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrSymbol3;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalPaymentAmt3;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailOutstanding;
        private DevExpress.XtraGrid.Views.Grid.GridView gvGainLoss;
        private DevExpress.XtraGrid.Columns.GridColumn colGroupDebtorCode4;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode4;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode4;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate4;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType4;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo4;
        private DevExpress.XtraGrid.Columns.GridColumn colGainLoss4;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription4;
        private DevExpress.XtraGrid.Columns.GridColumn colGLType4;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalBalanceAfterGL;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailOutstanding;
        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraGrid.Columns.GridColumn colRevalueRate;
        private DevExpress.XtraEditors.CheckEdit chkedtShowDebtorCurrency;
        private DevExpress.XtraEditors.CheckEdit chkedtShowLocalCurrency;
        private DevExpress.XtraGrid.Columns.GridColumn colControlAccount;
        private DevExpress.XtraGrid.Columns.GridColumn colControlAccountDesc;
    }
}
