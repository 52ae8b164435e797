/*
 * Shows an account's balance as a three-level grid: a summary row, its balance documents, and the
 * knock-off lines under each document. Initialize must run first: it stores the database setting,
 * builds the GL and debtor/creditor balance objects, rebuilds the level tree, and then calls
 * Reload. Reload uses the GL to decide whether the account is a creditor, a debtor or neither, and
 * runs the matching balance inquiry. It then binds that inquiry's summary table on the UI thread.
 * A left double-click on a balance or detail row maps the row's DocType to a document code and
 * passes it, with SourceDocKey, to DocumentDispatcher.Open.
 */
using System;
using System.Text;
using CYDETOR.Data;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using System.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using System.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.SearchFilter;
using DevExpress.XtraBars;
using System.IO;
using AccountInquiry = CYDETOR.TelroNex.GL.AccountInquiry;

namespace CYDETOR.TelroNex.ARAP
{
    public partial class UCBalance : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Assigned by Initialize and used by every later call, so it stays null until Initialize
        /// runs.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Chosen in Reload; it decides column captions in SetColumn and the DocType mapping in
        /// GoToDocument.
        /// </summary>
        private AccountInquiry.AccountType myAccType;
        /// <summary>
        /// Reload returns at once while this is false, so calling Reload before Initialize does
        /// nothing.
        /// </summary>
        private bool myIsInitialize;
        /// <summary>
        /// Account of the last inquiry, which Reload compares against to skip repeats. It is reset
        /// to empty on a data error or by SetFilterToBlank, so the next Reload queries again.
        /// </summary>
        private string myAccNo;
        private DateTime myFromDate;
        private DateTime myToDate;
        /// <summary>
        /// Summary table from the last inquiry; it is null when the account is neither debtor nor
        /// creditor.
        /// </summary>
        private DataTable myResultDataTable;
        private GL.GL myGL;
        private DebtorBalance.DebtorBalance arBalance;
        private CreditorBalance.CreditorBalance apBalance;

        /// <summary>
        /// The double-click handlers read IsLeftMouseDown from this helper, so drill-down ignores
        /// right and middle clicks.
        /// </summary>
        private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;
        private CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        /// <summary>
        /// Gives the no-account message while myAccNo is empty, otherwise the message formatted
        /// with the account number.
        /// </summary>
        public string ToolTipInfo
        {
            get
            {
                string info = Localizer.GetString(UCBalanceStringId.ShowMessage_NoAccNo);
                if (myAccNo.Length > 0)
                {
                    info = Localizer.GetString(UCBalanceStringId.ShowMessage_AccNo, myAccNo);
                }

                return info;
            }
        }

        public UCBalance()
        {
            InitializeComponent();

            // Balance rows are sorted by document number unless a user or a saved layout changes
            // it.
            colDocNo.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;

            myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
            myMouseDownHelper.Init(gvSummary);
            myMouseDownHelper.Init(gvBalance);
            myMouseDownHelper.Init(gvDetail);

            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvSummary);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvBalance);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvDetail);

            // Starts uninitialized with an empty account, so the first Reload after Initialize
            // never matches the skip test on account number.
            myIsInitialize = false;
            myAccNo = string.Empty;
        }

        public void Initialize(CYDETOR.Data.DBSetting dbSetting, string accNo, object fromDate, object toDate, bool isShowGroupCompany, bool isShowSubCompany)
        {
            // Assigned first because InitializeFormControl and every factory call below read it.
            myDBSetting = dbSetting;

            InitializeFormControl();

            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting);

            myGL = GL.GL.Create(myDBSetting);
            arBalance = DebtorBalance.DebtorBalance.Create(myDBSetting);
            apBalance = CreditorBalance.CreditorBalance.Create(myDBSetting);

            // Replaces the designer's Level1/Level2 nodes with nested relation names. The grid
            // matches these names against the data relations of the bound table, so renaming one
            // here or in the balance DataSet hides that level.
            gctrReport.LevelTree.Nodes.Clear();
            gctrReport.LevelTree.Nodes.Add("SummaryBalanceRelation", gvBalance);
            gctrReport.LevelTree.Nodes["SummaryBalanceRelation"].Nodes.Add("BalanceDetailRelation", gvDetail);

            // One layout helper per view, all keyed by this control's Name.
            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gvSummary);
            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gvBalance);
            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gvDetail);
            
            // Set before the first Reload; otherwise Reload would return at its initialization
            // check.
            myIsInitialize = true;

            Reload(accNo, fromDate, toDate, isShowGroupCompany, isShowSubCompany, false);
        }

        public bool IsInitialize
        {
            get { return myIsInitialize; }
        }

        public void SetFilterToBlank()
        {
            myAccNo = string.Empty;
        }

        /// <summary>
        /// Skips the query when account and dates match the last call and forceReInquiry is false.
        /// Times are ignored: a from-date at 10:00 and one at 15:00 on the same day count as equal.
        /// </summary>
        public void Reload(string accNo, object fromDate, object toDate, bool isShowGroupCompany, bool isShowSubCompany,
                            bool forceReInquiry)
        {
            if (!IsInitialize)
                return;

            // Null dates leave every stored value unchanged.
            if (fromDate == null || toDate == null)
                return;

            DateTime fromDateValue = CYDETOR.Data.Convert.ToDateTime(fromDate);
            DateTime toDateValue = CYDETOR.Data.Convert.ToDateTime(toDate);

            if (accNo == myAccNo && myFromDate.Date == fromDateValue.Date && myToDate.Date == toDateValue.Date
                && (forceReInquiry == false))
                return;
            
            // Stored before the inquiry runs, so a later identical call is skipped even if this
            // one throws anything other than DataAccessException.
            myAccNo = accNo;
            myFromDate = fromDateValue;
            myToDate = toDateValue;

            try
            {
                // Creditor is tested first, so an account that both tests accept is treated as a
                // creditor.
                if (myGL.IsCreditorAccNo(accNo))
                    myAccType = AccountInquiry.AccountType.Creditor;
                else if (myGL.IsDebtorAccNo(accNo))
                    myAccType = AccountInquiry.AccountType.Debtor;
                else
                    myAccType = AccountInquiry.AccountType.Others;

                Inquire(accNo, fromDateValue, toDateValue, isShowGroupCompany, isShowSubCompany, myAccType);
            }
            catch(DataAccessException ex)
            {
                // After the message, the account is cleared so the same request is retried next
                // time. The grid keeps its previous data source.
                CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
                myAccNo = string.Empty;
                return;
            }

            // Grid binding must happen on the control's own thread, so calls from other threads
            // are marshalled with Invoke.
            if (this.InvokeRequired == true)
                this.Invoke(new OnDataSourceChangedDelegate(OnDataSourceChanged), myResultDataTable, myAccType);
            else
                OnDataSourceChanged(myResultDataTable, myAccType);
        }

        /// <summary>
        /// Delegate type for the Invoke call in Reload.
        /// </summary>
        private delegate void OnDataSourceChangedDelegate(DataTable table, AccountInquiry.AccountType accountType);
        private void OnDataSourceChanged(DataTable resultDataTable, AccountInquiry.AccountType accountType)
        {
            // Runs before binding so the renamed field names match the new table's columns. For
            // Others it changes nothing, and the DataSource becomes null.
            this.SetColumn(accountType);

            gctrReport.DataSource = resultDataTable;

            // BeginUpdate and EndUpdate in finally hold back repainting during the expand, even if
            // it throws.
            gvBalance.BeginUpdate();
            try
            {
                gvBalance.SetMasterRowExpanded(0, true);
            }
            finally
            {
                gvBalance.EndUpdate();
            }
        }

        /// <summary>
        /// Runs the debtor or creditor balance inquiry for a single account and stores its
        /// MasterTable_Summary table in myResultDataTable.
        /// </summary>
        private void Inquire(string accNo, DateTime fromDate, DateTime toDate, bool showGroupCompany, bool showSubCompany, AccountInquiry.AccountType accountType)
        {
            if (accountType == AccountInquiry.AccountType.Debtor)
            {
                Filter accNoFilter = new Filter("Debtor", "AccNo");
                Filter salesAgentFilter = new Filter("Debtor", "SalesAgent");
                Filter areaCodeFilter = new Filter("Debtor", "AreaCode");
                Filter currencyCodeFilter = new Filter("Debtor", "CurrencyCode");
                Filter debtorTypeFilter = new Filter("Debtor", "DebtorType");

                // Only the account filter gets a value; the other four are given a type but no
                // values.
                accNoFilter.Type = FilterType.InMultipleValueControlField;
                accNoFilter.Add(accNo);
                salesAgentFilter.Type = FilterType.MultipleControlField;
                areaCodeFilter.Type = FilterType.MultipleControlField;
                currencyCodeFilter.Type = FilterType.MultipleControlField;
                debtorTypeFilter.Type = FilterType.MultipleControlField;

                // Amounts are requested in account currency; the remaining positional flags are
                // passed through as literals.
                arBalance.Inquire(fromDate, toDate, null, false, showGroupCompany, showSubCompany, Report.MultiCurrencyMethod.AccountCurrency, false, accNoFilter,
                    salesAgentFilter, areaCodeFilter, currencyCodeFilter, debtorTypeFilter);

                // Child levels are reached through the relations that the level tree names,
                // starting from this table.
                myResultDataTable = arBalance.DsDebtorBalance.Tables["MasterTable_Summary"];
            }
            else if (accountType == AccountInquiry.AccountType.Creditor)
            {
                Filter accNoFilter = new Filter("Creditor", "AccNo");
                Filter purchaseAgentFilter = new Filter("Creditor", "PurchaseAgent");
                Filter areaCodeFilter = new Filter("Creditor", "AreaCode");
                Filter currencyCodeFilter = new Filter("Creditor", "CurrencyCode");
                Filter creditorTypeFilter = new Filter("Creditor", "CreditorType");


                accNoFilter.Type = FilterType.InMultipleValueControlField;
                accNoFilter.Add(accNo);
                purchaseAgentFilter.Type = FilterType.MultipleControlField;
                areaCodeFilter.Type = FilterType.MultipleControlField;
                currencyCodeFilter.Type = FilterType.MultipleControlField;
                creditorTypeFilter.Type = FilterType.MultipleControlField;

                // The creditor call takes one more boolean before the currency method than the
                // debtor call, so the argument order differs from the debtor branch.
                apBalance.Inquire(fromDate, toDate, null, false, showGroupCompany, showSubCompany, false, Report.MultiCurrencyMethod.AccountCurrency, false, 
                    accNoFilter, purchaseAgentFilter, areaCodeFilter, currencyCodeFilter, creditorTypeFilter);

                myResultDataTable = apBalance.DsCreditorBalance.Tables["MasterTable_Summary"];
            }
            else
            {
                // Others clears the result, and OnDataSourceChanged then binds null.
                myResultDataTable = null;
            }
        }

        /// <summary>
        /// The same column objects serve both ledgers. Each branch rewrites caption and field name
        /// together, for example colSalesAgent becomes Purchase Agent bound to PurchaseAgent for a
        /// creditor. Others keeps whatever the previous call set.
        /// </summary>
        private void SetColumn(AccountInquiry.AccountType accType)
        {
            if (accType == AccountInquiry.AccountType.Debtor)
            {
                colDebtorCode.Caption = "Debtor Code";
                colDebtorCode.FieldName = "DebtorCode";

                colDebtorCode1.Caption = "Debtor Code";
                colDebtorCode1.FieldName = "DebtorCode";

                colDebtorCode2.Caption = "Debtor Code";
                colDebtorCode2.FieldName = "DebtorCode";

                colSalesAgent.Caption = "Sales Agent";
                colSalesAgent.FieldName = "SalesAgent";

                colSalesAgent1.Caption = "Sales Agent";
                colSalesAgent1.FieldName = "SalesAgent";

                colDebtorType.Caption = "Debtor Type";
                colDebtorType.FieldName = "DebtorType";

                colGroupDebtorCode.Caption = "GroupDebtorCode";
                colGroupDebtorCode.FieldName = "GroupDebtorCode";
            }
            else if (accType == AccountInquiry.AccountType.Creditor)
            {
                colDebtorCode.Caption = "Creditor Code";
                colDebtorCode.FieldName = "CreditorCode";

                colDebtorCode1.Caption = "Creditor Code";
                colDebtorCode1.FieldName = "CreditorCode";

                colDebtorCode2.Caption = "Creditor Code";
                colDebtorCode2.FieldName = "CreditorCode";

                colSalesAgent.Caption = "Purchase Agent";
                colSalesAgent.FieldName = "PurchaseAgent";

                colSalesAgent1.Caption = "Purchase Agent";
                colSalesAgent1.FieldName = "PurchaseAgent";

                colDebtorType.Caption = "Creditor Type";
                colDebtorType.FieldName = "CreditorType";

                colGroupDebtorCode.Caption = "GroupCreditorCode";
                colGroupDebtorCode.FieldName = "GroupCreditorCode";
            }
        }

        /// <summary>
        /// Registers field-to-format pairs such as BalanceCF as Currency and DocDate2 as Date, then
        /// applies them to this control's grids.
        /// </summary>
        private void InitializeFormControl()
        {
            CYDETOR.TelroNex.XtraUtils.FormControlUtil formControlUtil =
                new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting, false);


            formControlUtil.AddField("BalanceBF", "Currency");
            formControlUtil.AddField("CurrentBalance", "Currency");
            formControlUtil.AddField("BalanceCF", "Currency");
            formControlUtil.AddField("Amount", "Currency");
            formControlUtil.AddField("LocalBalanceBF", "Currency");
            formControlUtil.AddField("LocalCurrentBalance", "Currency");
            formControlUtil.AddField("LocalBalanceCF", "Currency");
            formControlUtil.AddField("LocalAmount", "Currency");
            formControlUtil.AddField("LocalCurrencyRate", "CurrencyRate");
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("DocDate2", "Date");
            formControlUtil.AddField("DueDate", "Date");

            formControlUtil.InitControls(this);
        }

        private void GoToDocument()
        {
            // FocusedView is whichever level last had focus, so the row may come from the balance
            // or the detail view.
            ColumnView view = (ColumnView)gctrReport.FocusedView;
            DataRow dr = view.GetDataRow(view.FocusedRowHandle);

            if ((dr != null) && myAccType == AccountInquiry.AccountType.Debtor)
            {
                // Ledger DocType codes are translated to the codes the dispatcher takes. For
                // example, debtor IN becomes RI and debtor OR or RCHQ become RP.
                string docType = dr["DocType"].ToString();

                if (docType == "IN")
                    docType = "RI";
                else if (docType == "OR" || docType == "RCHQ")
                    docType = "RP";
                else if (docType == "CN")
                    docType = "RC";
                else if (docType == "DN")
                    docType = "RD";
                else if (docType == "CON")
                    docType = "CT";
                else if (docType == "RF" || docType == "RFRQ")
                    docType = "RF";
                else
                {
                    // Unknown codes show an error and open nothing.
                    AppMessage.ShowErrorMessage(Localizer.GetString(UCBalanceStringId.ErrorMessage_InvalidDocType));
                    return;
                }

                // Opens by SourceDocKey, not by the DocKey column shown in the grid.
                long sourceDocKey = CYDETOR.Data.Convert.ToInt64(dr["SourceDocKey"]);

                CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, docType, sourceDocKey);
            }
            else if ((dr != null) && myAccType == AccountInquiry.AccountType.Creditor)
            {
                string docType = dr["DocType"].ToString();

                // Creditor mapping: IN becomes PB, PV or RCHQ become PP, and RF or RFRQ become PF.
                // CON becomes CT in both ledgers.
                if (docType == "IN")
                    docType = "PB";
                else if (docType == "PV" || docType == "RCHQ")
                    docType = "PP";
                else if (docType == "CN")
                    docType = "PC";
                else if (docType == "DN")
                    docType = "PD";
                else if (docType == "CON")
                    docType = "CT";
                else if (docType == "RF" || docType == "RFRQ")
                    docType = "PF";
                else
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(UCBalanceStringId.ErrorMessage_InvalidDocType));
                    return;
                }

                long sourceDocKey = CYDETOR.Data.Convert.ToInt64(dr["SourceDocKey"]);

                CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, docType, sourceDocKey);
            }
            else
            {
                // Reached when no row is focused or the account type is Others.
                AppMessage.ShowErrorMessage(Localizer.GetString(UCBalanceStringId.ErrorMessage_InvalidDocType));
            }
        }

        private void gvDetail_DoubleClick(object sender, EventArgs e)
        {
            // Drill-down needs a left double-click on a data row plus the SYS_BHV_DRILLDOWN access
            // right. Clicks on headers or empty space are ignored.
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;

            if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((GridView)sender).InRow
                && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                GoToDocument();
            }
        }

        private void gvBalance_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;

            if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((GridView)sender).InRow
                && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                GoToDocument();
            }
        }

        /// <summary>
        /// Both document levels share this styling rule.
        /// </summary>
        private void gvBalance_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            ChangeGridDocDate2FontStyle(sender, e);
        }

        private void gvDetail_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            ChangeGridDocDate2FontStyle(sender, e);
        }

        /// <summary>
        /// Bolds the DocDate2 cell when it differs from DocDate in that row. For example, DocDate
        /// 10:00 and DocDate2 at the same day 11:00 differ, because CompareTo includes time. If
        /// either value is not a DateTime, such as DBNull, the cell keeps its default style.
        /// </summary>
        private void ChangeGridDocDate2FontStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            GridView view = (GridView)sender;

            if(e.Column.FieldName == "DocDate2")
            {
                object docDate = view.GetRowCellValue(e.RowHandle, view.Columns["DocDate"]);
                object docDate2 = view.GetRowCellValue(e.RowHandle, view.Columns["DocDate2"]);
                if (docDate is DateTime && docDate2 is DateTime)
                {
                    // A new Font is built for each matching cell each time the cell is styled.
                    if (((DateTime)docDate).CompareTo((DateTime)docDate2) != 0)
                        e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                }
            }
        }
    }
}
