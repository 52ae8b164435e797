/*
 * Lists a user's unposted sales documents of one type (invoice, cash sale, credit note or debit
 * note) and posts the ticked ones to the general ledger, letting the user change line account
 * numbers first. The constructor creates a command object for the document type and loads a
 * Master, Detail and PackageDetail DataSet, showing Master in the top grid. Focusing a master row
 * copies its detail and package lines into a separate DataSet for the lower grid, so account edits
 * are written back into the shared myDataSet by the cell handlers. Posting reopens each ticked
 * document, copies any edited account numbers onto its lines, sets PostToGL, and saves it; cash
 * sales also get a payment record built for their payment mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex.Invoicing.Sales.CashSale;
using CYDETOR.TelroNex.Invoicing.Sales.CreditNote;
using CYDETOR.TelroNex.Invoicing.Sales.DebitNote;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Settings;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
	/// <summary>
	/// A maximised form with a master grid of documents, where the ToBeUpdate column is the tick
	/// box, and a detail grid whose package lines hang under each detail line.
	/// </summary>
	public class FormSalesPostToGL : XtraForm
	{
        private Controls.PanelHeader panelHeader1;

        /// <summary>
        /// One of "IV", "CS", "CN" or "DN", compared in each branch to pick which command and
        /// document class are used; any other value matches no branch.
        /// </summary>
        private string myDocType;
        /// <summary>
        /// Holds the Master, Detail and PackageDetail tables returned by the command, plus the
        /// ToBeUpdate column added here; the row states of Detail and PackageDetail are what the
        /// posting code reads to find edited account numbers.
        /// </summary>
        private DataSet myDataSet;

        /// <summary>
        /// Only the command matching myDocType is created, so the other three stay null.
        /// </summary>
        private InvoiceCommand myInvoiceCmd;
        private CashSaleCommand myCashSaleCmd;
        private CreditNoteCommand myCreditNoteCmd;
        private DebitNoteCommand myDebitNoteCmd;

        private DBSetting myDBSetting;

        private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
        private FilterByAgentHelper myFilterByAgentHelper;
        protected DecimalSetting myDecimalSetting;
        protected UserAuthentication myUserAuthentication;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditCancel;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit_AccNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit_YesNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn colAccDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colAccDescription2;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colCancelled;
        private DevExpress.XtraGrid.Columns.GridColumn colCheck;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorName;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription2;
        private DevExpress.XtraGrid.Columns.GridColumn colDiscountAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colDiscountAmt2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colNetTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colQty;
        private DevExpress.XtraGrid.Columns.GridColumn colQty2;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colSubTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colSubTotal2;
        private DevExpress.XtraGrid.Columns.GridColumn colTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colUnitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colUnitPrice2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn12;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn13;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn14;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn15;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn16;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraGrid.GridControl gridDetail;
        private DevExpress.XtraGrid.GridControl gridMaster;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMaster;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPackageDetail;
        private Label label2;
        private Panel panel1;
        private PanelControl panelControl2;
        private SimpleButton sbtnClose;
        private SimpleButton sbtnPost;
        private SimpleButton sbtnRefresh;
        private SplitterControl splitterControl1;
        private IContainer components;
        /// <summary>
        /// Set by Dispose so the lookup edit handlers are unlinked once even if Dispose runs more
        /// than once.
        /// </summary>
        private bool myHasUnlinkLookupEditEventHandlers;

        public FormSalesPostToGL(DBSetting dbSetting, string docType)
        {   
            // The order matters: the command must exist before LoadDataSource calls it, and the
            // account lookup is built before data is bound to the grids that use it.
            InitializeComponent();
            this.AfterInitializeComponent();
            this.Icon = CYDETOR.TelroNex.Application.Icon;

            myDBSetting = dbSetting;
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myFilterByAgentHelper = new FilterByAgentHelper(dbSetting);
            myDocType = docType;
            CreateCommandForm();
            // Binds the search panel to the master view and its ToBeUpdate column, the same column
            // Save filters on.
            ucSearchResult1.Initialize(this.gvMaster, "ToBeUpdate");
            ucSearchResult1.ShowButtons = true;
            SetupLookupEdit();
            LoadDataSource();
            InitFormControls();
        }

        /// <summary>
        /// Creates the command object for myDocType only; an unknown type leaves all four commands
        /// null.
        /// </summary>
        private void CreateCommandForm()
        {
            if (myDocType == "IV")
            {
                myInvoiceCmd = InvoiceCommand.Create(myDBSetting);
            }
            else if (myDocType == "CS")
            {
                myCashSaleCmd = CashSaleCommand.Create(myDBSetting);
            }
            else if (myDocType == "CN")
            {
                myCreditNoteCmd = CreditNoteCommand.Create(myDBSetting);
            }
            else if (myDocType == "DN")
            {
                myDebitNoteCmd = DebitNoteCommand.Create(myDBSetting);
            }
        }

        /// <summary>
        /// Registers field names with a format kind (quantity, price, currency or date) so
        /// FormControlUtil can apply matching formatting to the form's controls.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil formUtil = new FormControlUtil(myDBSetting);
            formUtil.AddField("Qty", "Quantity");
            formUtil.AddField("UnitPrice", "Price");
            formUtil.AddField("DiscountAmt", "Currency");
            formUtil.AddField("SubTotal", "Currency");
            formUtil.AddField("NetTotal", "Currency");
            formUtil.AddField("Total", "Currency");
            formUtil.AddField("DocDate", "Date");
            formUtil.InitControls(this);
        }

        /// <summary>
        /// Reloads the unposted documents and rebinds the master grid; also used by the Refresh
        /// button, which discards any unposted edits and ticks.
        /// </summary>
        private void LoadDataSource()
        {
            try
            {
                // With one command per form, at least three of the four fields are null, so this
                // condition holds and CreateCommandForm runs on every load.
                if ((myInvoiceCmd == null) || (myCashSaleCmd == null) || (myCreditNoteCmd == null) || (myDebitNoteCmd == null))
                {
                    CreateCommandForm();
                }
                
                // Unbinding first keeps the grid from showing the old table while the new data is
                // fetched.
                gridMaster.DataSource = null;

                // Builds the column list for the query from the master view's columns, leaving out
                // ToBeUpdate and Tick, which have no database column behind them.
                string sqlSelectFrom = CYDETOR.TelroNex.Common.CommonFunction.BuildSQLFromGridView("", true, this.gvMaster.Columns.View, new string[] { "ToBeUpdate", "Tick" });
                // The builder can return the list with a leading comma, such as ",DocNo,DocDate",
                // which is trimmed to "DocNo,DocDate" before use.
                if (sqlSelectFrom.StartsWith(",")) sqlSelectFrom = sqlSelectFrom.Remove(0, 1);

                DataSet dataSet = new DataSet();
                if (myDocType == "IV")
                {
                    dataSet = myInvoiceCmd.LoadUnpostedMasterData(sqlSelectFrom);
                }
                else if (myDocType == "CS")
                {
                    dataSet = myCashSaleCmd.LoadUnpostedMasterData(sqlSelectFrom);
                }
                else if (myDocType == "CN")
                {
                    dataSet = myCreditNoteCmd.LoadUnpostedMasterData(sqlSelectFrom);
                }
                else if (myDocType == "DN")
                {
                    dataSet = myDebitNoteCmd.LoadUnpostedMasterData(sqlSelectFrom);
                }

                // The tick column is added only when the loaded data lacks it; it defaults to
                // false so every document starts unticked.
                if (dataSet.Tables["Master"].Columns.IndexOf("ToBeUpdate") < 0)
                {
                    DataColumn newColumn = new DataColumn();
                    newColumn.DataType = typeof(bool);
                    newColumn.AllowDBNull = true;
                    newColumn.Caption = "Check";
                    newColumn.ColumnName = "ToBeUpdate";
                    newColumn.DefaultValue = false;
                    dataSet.Tables["Master"].Columns.Add(newColumn);
                }

                myDataSet = dataSet;
                // Marks every loaded row as unchanged, so later GetChanges calls on Detail and
                // PackageDetail see only the user's own account edits.
                myDataSet.AcceptChanges();
                gridMaster.DataSource = myDataSet.Tables["Master"];
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Returns the DocKey of the focused master row, or -1 when the grid is empty or the
        /// focused handle has no data row behind it, such as a group row.
        /// </summary>
        private long SelectedDocKey
        {
            get
            {
                if (gvMaster.RowCount == 0)
                    return -1;
                int rowHandle = gvMaster.FocusedRowHandle;
                DataRow row = gvMaster.GetDataRow(rowHandle);
                if (row == null)
                    return -1;
                else
                    return Convert.ToInt64(row["DocKey"]);
            }
        }

        /// <summary>
        /// Fills the shared account-number lookup used by both AccNo columns of the detail grid
        /// from the normal account lookup builder; an AppException is shown rather than thrown,
        /// leaving the lookup unbuilt.
        /// </summary>
        private void SetupLookupEdit()
        {
            try
            {
                LookupEditBuilderEx blder = (LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder;
                blder.BuildLookupEdit(repositoryItemLookUpEdit_AccNo, myDBSetting);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Detaches the handlers that the builder linked to the lookup; skipped when no database
        /// setting was ever stored.
        /// </summary>
        private void UnlinkLookupEdit()
        {
            if (myDBSetting == null)
                return;
            LookupEditBuilderEx blder = (LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).
                NormalAccountLookupEditBuilder;
            blder.UnlinkEventHandlers(repositoryItemLookUpEdit_AccNo);
        }

        /// <summary>
        /// Posts each ticked document in turn; the Post button carries DialogResult OK, so setting
        /// DialogResult to None is what keeps the form open after a message.
        /// </summary>
        private void Save()
        {
            DataRow[] rows = myDataSet.Tables["Master"].Select("ToBeUpdate = True");

            // With nothing ticked, a message is shown and the form stays open without touching any
            // document.
            if (rows.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(CommonString.RecordDoesNotSelected));
                this.DialogResult = DialogResult.None;
                return;
            }

            // Each document is saved on its own, so when one fails the loop stops there and the
            // documents before it stay posted.
            foreach (DataRow dr in rows)
            {
                try
                {
                    if (myDocType == "IV")
                    {
                        Invoice.Invoice invoice = myInvoiceCmd.Edit(Convert.ToInt64(dr["DocKey"]));
                        // The handlers are attached only around Save and removed after it, so the
                        // credit and overdue limit checks raised by this save get
                        // NoCreditControl's answer.
                        invoice.ViolateCreditLimitEvent += new ViolateCreditLimitEventHandler(NoCreditControl);
                        invoice.ViolateOverdueLimitEvent += new ViolateOverdueLimitEventHandler(NoCreditControl);

                        invoice.PostToGL = true;
                        // Account edits must be copied onto the reopened document before Save, or
                        // the document is saved with its stored account numbers.
                        UpdateInvoiceAccountNo(invoice, Convert.ToInt64(dr["DocKey"]));
                        invoice.Save();

                        invoice.ViolateCreditLimitEvent -= new ViolateCreditLimitEventHandler(NoCreditControl);
                        invoice.ViolateOverdueLimitEvent -= new ViolateOverdueLimitEventHandler(NoCreditControl);
                    }
                    else if (myDocType == "CS")
                    {
                        CashSale.CashSale cashSale = myCashSaleCmd.Edit(Convert.ToInt64(dr["DocKey"]));
                        cashSale.ViolateCreditLimitEvent += new ViolateCreditLimitEventHandler(NoCreditControl);
                        cashSale.ViolateOverdueLimitEvent += new ViolateOverdueLimitEventHandler(NoCreditControl);

                        cashSale.PostToGL = true;
                        UpdateCashSaleAccountNo(cashSale, Convert.ToInt64(dr["DocKey"]));

                        // A payment mode of Others drops the payment record; any other mode reuses
                        // the payment linked by ReferPaymentDocKey, or creates a new one when none
                        // exists and the current payment has no detail lines.
                        if ((PaymentMode)(short)cashSale.PaymentMode == PaymentMode.Others)
                        {
                            cashSale.CashSalePayment = null;
                        }
                        else
                        {
                            SalesPayment payment = SalesPayment.Get(cashSale.ReferPaymentDocKey, myDBSetting);
                            if ((payment == null) && (cashSale.CashSalePayment.PaymentDTLTable.Rows.Count == 0))
                            {
                                cashSale.CashSalePayment = SalesPayment.Create(cashSale.ReferPaymentDocKey, cashSale.DocKey, "CS", myDBSetting);
                            }
                            else if (payment != null)
                            {
                                cashSale.CashSalePayment = payment;
                            }
                        }

                        // Copies the sale's date, debtor, currency and note onto the payment so
                        // both records agree before the payment lines are rebuilt.
                        if (cashSale.CashSalePayment != null)
                        {
                            cashSale.CashSalePayment.DocDate = (DateTime)cashSale.DocDate;
                            cashSale.CashSalePayment.DebtorCode = (string)cashSale.DebtorCode;
                            cashSale.CashSalePayment.CurrencyCode = (string)cashSale.CurrencyCode;
                            cashSale.CashSalePayment.Note = (string)cashSale.Note;

                            // A cancelled cash sale keeps its payment record but gets no new
                            // payment lines.
                            if (cashSale.Cancelled == false)
                            {
                                if ((PaymentMode)(short)cashSale.PaymentMode == PaymentMode.Cash)
                                {
                                    DoCashPayment(cashSale);
                                }
                                else if ((PaymentMode)(short)cashSale.PaymentMode == PaymentMode.CreditCard)
                                {
                                    DoCreditCardPayment(cashSale);
                                }
                                else if ((PaymentMode)(short)cashSale.PaymentMode == PaymentMode.CreditSales)
                                {
                                    DoCreditSales(cashSale);
                                }
                            }

                            // The sale is linked to the payment only when the payment carries an
                            // amount; a credit sale, which adds no payment lines, is left unlinked
                            // here.
                            if (cashSale.CashSalePayment.PaymentAmt > 0)
                            {
                                cashSale.ReferPaymentDocKey = cashSale.CashSalePayment.DocKey;
                            }
                        }

                        cashSale.Save();

                        cashSale.ViolateCreditLimitEvent -= new ViolateCreditLimitEventHandler(NoCreditControl);
                        cashSale.ViolateOverdueLimitEvent -= new ViolateOverdueLimitEventHandler(NoCreditControl);
                    }
                    else if (myDocType == "CN")
                    {
                        // Credit notes are saved without the credit and overdue limit handlers
                        // that the other three types attach.
                        CreditNote.CreditNote creditNote = myCreditNoteCmd.Edit(Convert.ToInt64(dr["DocKey"]));
                        creditNote.PostToGL = true;
                        UpdateCreditNoteAccountNo(creditNote, Convert.ToInt64(dr["DocKey"]));
                        creditNote.Save();
                    }
                    else if (myDocType == "DN")
                    {
                        DebitNote.DebitNote debitNote = myDebitNoteCmd.Edit(Convert.ToInt64(dr["DocKey"]));
                        debitNote.ViolateCreditLimitEvent += new ViolateCreditLimitEventHandler(NoCreditControl);
                        debitNote.ViolateOverdueLimitEvent += new ViolateOverdueLimitEventHandler(NoCreditControl);

                        debitNote.PostToGL = true;
                        UpdateDebitNoteAccountNo(debitNote, Convert.ToInt64(dr["DocKey"]));
                        debitNote.Save();

                        debitNote.ViolateCreditLimitEvent -= new ViolateCreditLimitEventHandler(NoCreditControl);
                        debitNote.ViolateOverdueLimitEvent -= new ViolateOverdueLimitEventHandler(NoCreditControl);
                    }
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }
            // Reached only when every ticked document saved, this clears the pending Detail and
            // PackageDetail edits so the closing prompt does not ask to post them again.
            myDataSet.AcceptChanges();
        }

        /// <summary>
        /// Answers every credit limit and overdue limit event raised during posting with true,
        /// whatever the document or limit.
        /// </summary>
        private bool NoCreditControl(CreditControl creditControl, InvoicingDocument doc)
        {
            return true;
        }

        /// <summary>
        /// Rebuilds the cash sale's payment as one cash line against the first cash account, capped
        /// at the amount owed.
        /// </summary>
        private void DoCashPayment(CashSale.CashSale myCashSale)
        {
            string cashAccNo = CommonFunction.GetFirstCashAccount(myDBSetting);

            myCashSale.PaymentMode = (DBInt16)(short)PaymentMode.Cash;
            myCashSale.CCApprovalCode = (DBString)DBNull.Value;
            myCashSale.CashSalePayment.ARPayment.ClearDetails();
            CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentDTLEntity paymentDetail = myCashSale.CashSalePayment.ARPayment.NewDetail();
            paymentDetail.PaymentMethod = cashAccNo;

            // Fills a missing rounding adjustment with 0 first, because the FinalTotal fallback
            // below adds it.
            if (myCashSale.RoundAdj == DBNull.Value)
            {
                myCashSale.DataTableMaster.Rows[0]["RoundAdj"] = 0;
            }
            if (myCashSale.FinalTotal == DBNull.Value)
            {
                // For example NetTotal 99.98 with RoundAdj 0.02 gives FinalTotal 100.00.
                myCashSale.DataTableMaster.Rows[0]["FinalTotal"] = (decimal)myCashSale.NetTotal + (decimal)myCashSale.RoundAdj;
            }

            // The line takes the smaller of FinalTotal and CashPayment: FinalTotal 100 with
            // CashPayment 120 records 100, while CashPayment 80 records 80.
            if ((decimal)myCashSale.FinalTotal < (decimal)myCashSale.CashPayment)
            {
                paymentDetail.PaymentAmt = (decimal)myCashSale.FinalTotal;
            }
            else
            {
                paymentDetail.PaymentAmt = (decimal)myCashSale.CashPayment;
            }
        }

        /// <summary>
        /// Rebuilds the cash sale's payment as one credit card line for NetTotal plus RoundAdj,
        /// with a bank charge taken from the payment method's percentage.
        /// </summary>
        private void DoCreditCardPayment(CashSale.CashSale myCashSale)
        {
            decimal total = Convert.ToDecimal((decimal)myCashSale.NetTotal + (decimal)myCashSale.RoundAdj);
            string ccAccNo = "";
            // The card account comes from the saved "CashSaleCashPayment" setting when it has a
            // Device value; otherwise the first payment method of type Credit Card is used, and if
            // there is none the account stays an empty string.
            CreditAccountSetting setting = (CreditAccountSetting)PersistenceUtil.LoadCriteriaData(myDBSetting, "CashSaleCashPayment");

            if ((setting != null) && (setting.Device != null))
            {
                ccAccNo = setting.Device.ToString();
            }
            else
            {
                //  If credit account setting is workstation base, it may return null, get the first credit card in paymentmethod for default
                string sqlCC = "Select Top 1 PaymentMethod From PaymentMethod WHERE PaymentType = 'Credit Card'";
                object objCCAccNo = myDBSetting.ExecuteScalar(sqlCC);
                if (objCCAccNo != null)
                {
                    ccAccNo = objCCAccNo.ToString();
                }
            }

            myCashSale.PaymentMode = (DBInt16)(short)PaymentMode.CreditCard;
            // Card sales carry no cash amount, so CashPayment is zeroed.
            myCashSale.CashPayment = (DBDecimal)0;
            myCashSale.CashSalePayment.ARPayment.ClearDetails();
            CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentDTLEntity paymentDetail = myCashSale.CashSalePayment.ARPayment.NewDetail();
            paymentDetail.PaymentMethod = ccAccNo;
            paymentDetail.ChequeNo = "";
            paymentDetail.PaymentAmt = total;
            PaymentMethodEntity pm = GLHelper.Create(myDBSetting).GetPaymentMethodEntity(paymentDetail.PaymentMethod);
            if (pm != null)
            {
                // For example a total of 200.00 with a 2.5 percent bank charge gives 5.00, rounded
                // by the currency decimal setting.
                decimal bankCharge = myDecimalSetting.RoundCurrency(total * pm.BankChargePercent / 100);
                paymentDetail.BankCharge = bankCharge;
            }
        }

        /// <summary>
        /// Sets the sale to credit mode with no cash amount and no card approval code; no payment
        /// lines are added, so the payment amount is not raised above zero by this step.
        /// </summary>
        private void DoCreditSales(CashSale.CashSale myCashSale)
        {
            //  don't create payment
            myCashSale.PaymentMode = (DBInt16)(short)PaymentMode.CreditSales;
            myCashSale.CashPayment = (DBDecimal)0;
            myCashSale.CCApprovalCode = (DBString)DBNull.Value;
        }

        /// <summary>
        /// Copies account numbers from edited Detail and PackageDetail rows of this document onto
        /// the matching lines of the reopened invoice, matched by DtlKey.
        /// </summary>
        private void UpdateInvoiceAccountNo(Invoice.Invoice invoice, long docKey)
        {
            // GetChanges returns null when the table has no edits since the last AcceptChanges, so
            // untouched tables are skipped.
            if (myDataSet.Tables["Detail"].GetChanges() != null)
            {
                foreach (DataRow drDetail in myDataSet.Tables["Detail"].Select("DocKey=" + docKey))
                {
                    DataRow row = invoice.DataTableDetail.Rows.Find(drDetail["DtlKey"]);
                    // Only rows the user changed are copied, and a line that no longer exists in
                    // the reopened document is skipped.
                    if (drDetail.RowState == DataRowState.Modified && row != null)
                    {
                        row["AccNo"] = drDetail["AccNo"];
                    }
                }
            }

            if (myDataSet.Tables["PackageDetail"].GetChanges() != null)
            {
                foreach (DataRow drDetail in myDataSet.Tables["PackageDetail"].Select("DocKey=" + docKey))
                {
                    DataRow row = invoice.DataTablePackageDetail.Rows.Find(drDetail["DtlKey"]);
                    if (drDetail.RowState == DataRowState.Modified && row != null)
                    {
                        row["AccNo"] = drDetail["AccNo"];
                    }
                }
            }
        }

        /// <summary>
        /// Same copy as for invoices, applied to a cash sale's detail and package lines.
        /// </summary>
        private void UpdateCashSaleAccountNo(CashSale.CashSale cashSale, long docKey)
        {
            if (myDataSet.Tables["Detail"].GetChanges() != null)
            {
                foreach (DataRow drDetail in myDataSet.Tables["Detail"].Select("DocKey=" + docKey))
                {
                    DataRow row = cashSale.DataTableDetail.Rows.Find(drDetail["DtlKey"]);
                    if (drDetail.RowState == DataRowState.Modified && row != null)
                    {
                        row["AccNo"] = drDetail["AccNo"];
                    }
                }
            }

            if (myDataSet.Tables["PackageDetail"].GetChanges() != null)
            {
                foreach (DataRow drDetail in myDataSet.Tables["PackageDetail"].Select("DocKey=" + docKey))
                {
                    DataRow row = cashSale.DataTablePackageDetail.Rows.Find(drDetail["DtlKey"]);
                    if (drDetail.RowState == DataRowState.Modified && row != null)
                    {
                        row["AccNo"] = drDetail["AccNo"];
                    }
                }
            }
        }

        /// <summary>
        /// Same copy as for invoices, applied to a credit note's detail and package lines.
        /// </summary>
        private void UpdateCreditNoteAccountNo(CreditNote.CreditNote creditNote, long docKey)
        {
            if (myDataSet.Tables["Detail"].GetChanges() != null)
            {
                foreach (DataRow drDetail in myDataSet.Tables["Detail"].Select("DocKey=" + docKey))
                {
                    DataRow row = creditNote.DataTableDetail.Rows.Find(drDetail["DtlKey"]);
                    if (drDetail.RowState == DataRowState.Modified && row != null)
                    {
                        row["AccNo"] = drDetail["AccNo"];
                    }
                }
            }

            if (myDataSet.Tables["PackageDetail"].GetChanges() != null)
            {
                foreach (DataRow drDetail in myDataSet.Tables["PackageDetail"].Select("DocKey=" + docKey))
                {
                    DataRow row = creditNote.DataTablePackageDetail.Rows.Find(drDetail["DtlKey"]);
                    if (drDetail.RowState == DataRowState.Modified && row != null)
                    {
                        row["AccNo"] = drDetail["AccNo"];
                    }
                }
            }
        }

        /// <summary>
        /// Same copy as for invoices, applied to a debit note's detail and package lines.
        /// </summary>
        private void UpdateDebitNoteAccountNo(DebitNote.DebitNote debitNote, long docKey)
        {
            if (myDataSet.Tables["Detail"].GetChanges() != null)
            {
                foreach (DataRow drDetail in myDataSet.Tables["Detail"].Select("DocKey=" + docKey))
                {
                    DataRow row = debitNote.DataTableDetail.Rows.Find(drDetail["DtlKey"]);
                    if (drDetail.RowState == DataRowState.Modified && row != null)
                    {
                        row["AccNo"] = drDetail["AccNo"];
                    }
                }
            }

            if (myDataSet.Tables["PackageDetail"].GetChanges() != null)
            {
                foreach (DataRow drDetail in myDataSet.Tables["PackageDetail"].Select("DocKey=" + docKey))
                {
                    DataRow row = debitNote.DataTablePackageDetail.Rows.Find(drDetail["DtlKey"]);
                    if (drDetail.RowState == DataRowState.Modified && row != null)
                    {
                        row["AccNo"] = drDetail["AccNo"];
                    }
                }
            }
        }

        #region event handlers
        /// <summary>
        /// Rebuilds the lower grid for the focused document, or clears it when SelectedDocKey gives
        /// -1.
        /// </summary>
        private void gvMaster_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            long selectedKey = SelectedDocKey;
            if (selectedKey == -1)
            {
                gridDetail.DataSource = null;
                return;
            }

            try
            {
                DataSet dataSet = new DataSet();
                // Picks this document's lines by DocKey from the shared tables.
                DataRow[] detailRows = myDataSet.Tables["Detail"].Select("DocKey IN (" + selectedKey + ")");
                DataRow[] packageRows = myDataSet.Tables["PackageDetail"].Select("DocKey IN (" + selectedKey + ")");
                // Clone copies the table structure without rows; the selected rows are added as
                // new copies, so edits in the lower grid change these copies and not myDataSet.
                DataTable filteredDetail = myDataSet.Tables["Detail"].Clone();
                DataTable filteredPackage = myDataSet.Tables["PackageDetail"].Clone();
                foreach (DataRow row in detailRows)
                    filteredDetail.Rows.Add(row.ItemArray);
                foreach (DataRow row in packageRows)
                    filteredPackage.Rows.Add(row.ItemArray);

                dataSet.Tables.Add(filteredDetail);
                dataSet.Tables.Add(filteredPackage);
                // The relation name must match the grid level node set up in InitializeComponent,
                // so that package lines appear under the detail line whose DtlKey equals their
                // ParentDtlKey.
                dataSet.Relations.Add("PackageDetailRelation", filteredDetail.Columns["DtlKey"], filteredPackage.Columns["ParentDtlKey"]);

                gridDetail.DataSource = dataSet.Tables["Detail"];
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this.ParentForm, ex.Message);
            }
        }

        private void sbtnRefresh_Click(object sender, EventArgs e)
        {
            LoadDataSource();
        }

        private void sbtnPost_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Runs while an AccNo cell of a detail line is being changed; e.Value is the new account
        /// number.
        /// </summary>
        private void gvDetail_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.Name == "colAccNo")
            {
                DataRow row = gvDetail.GetDataRow(e.RowHandle);

                if (row != null)
                {
                    // Looks up the account description in Glmast by the new account number; the
                    // grid row's description changes only when a description is found.
                    object result = myDBSetting.ExecuteScalar("SELECT Description FROM Glmast WHERE AccNo=?", e.Value);

                    if (result != null)
                        row["AccDescription"] = result;

                    // Writes the account onto the matching row of the shared Detail table, marking
                    // it modified so posting or the closing prompt picks it up; Rows.Find needs
                    // DtlKey as that table's primary key.
                    DataRow dsRow = myDataSet.Tables["Detail"].Rows.Find(row["DtlKey"]);

                    if (dsRow != null)
                    {
                        dsRow["AccNo"] = e.Value;
                        dsRow["AccDescription"] = result;
                    }
                }
            }
        }

        /// <summary>
        /// Does the same as the detail handler for package lines, which sit in the child view of
        /// the focused detail row.
        /// </summary>
        private void gvPackageDetail_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.Name == "colAccNo2")
            {
                // Level 0 is the only child level, the package-detail relation.
                GridView gridView = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
                DataRow row = gridView.GetDataRow(gridView.FocusedRowHandle);

                if (row != null)
                {
                    object result = myDBSetting.ExecuteScalar("SELECT Description FROM Glmast WHERE AccNo=?", e.Value);

                    if (result != null)
                        row["AccDescription"] = result;

                    // The edit is written back to the shared PackageDetail table so
                    // UpdateInvoiceAccountNo and the similar methods can copy it when posting.
                    DataRow dsRow = myDataSet.Tables["PackageDetail"].Rows.Find(row["DtlKey"]);

                    if (dsRow != null)
                    {
                        dsRow["AccNo"] = e.Value;
                        dsRow["AccDescription"] = result;
                    }
                }
            }
        }

        private void FormPostToGL_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees Ctrl+R and Ctrl+P before the focused control.
            if (e.Control && e.KeyCode == Keys.R)
            {
                sbtnRefresh.PerformClick();
            }
            else if (e.Control && e.KeyCode == Keys.P)
            {
                sbtnPost.PerformClick();
            }
        }

        /// <summary>
        /// When documents are loaded and account edits are still pending, asks whether to post
        /// before closing and runs Save if the user agrees.
        /// </summary>
        private void FormPostToGL_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (myDataSet.Tables[0].Rows.Count > 0)
            {
                if ((myDataSet.Tables["Detail"].GetChanges() != null) || (myDataSet.Tables["PackageDetail"].GetChanges() != null))
                {
                    if (AppMessage.ShowConfirmMessage(Localizer.GetString(CommonString.PostToGLConfirmation)) == true)
                    {
                        Save();
                    }
                }
            }
        }

        /// <summary>
        /// Lets the agent filter helper draw the master grid's group panel.
        /// </summary>
        private void gvMaster_CustomDrawGroupPanel(object sender, CustomDrawEventArgs e)
        {
            myFilterByAgentHelper.DrawFilterBySalesAgent(sender, e);
        }
        #endregion event handlers
        
        /// <summary>
        /// Unlinks the account lookup handlers before the components are released, using the flag
        /// so this is done once.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!myHasUnlinkLookupEditEventHandlers)
            {
                UnlinkLookupEdit();
                myHasUnlinkLookupEditEventHandlers = true;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: the master grid shows gvMaster with the ToBeUpdate tick column, the
        /// detail grid shows gvDetail with gvPackageDetail as a child level on the relation
        /// "PackageDetailRelation", both AccNo columns edit through repositoryItemLookUpEdit_AccNo,
        /// Post carries DialogResult OK, Close cancels, and KeyPreview lets the form handle the
        /// Ctrl+R and Ctrl+P shortcuts.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSalesPostToGL));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvPackageDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItemCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnitPrice2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDiscountAmt2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubTotal2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit_AccNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colAccDescription2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridDetail = new DevExpress.XtraGrid.GridControl();
            this.gvDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDiscountAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit_YesNo = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnPost = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.gridMaster = new DevExpress.XtraGrid.GridControl();
            this.gvMaster = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCheck = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditCancel = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn14 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn15 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn16 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gvPackageDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_AccNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_YesNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // gvPackageDetail
            // 
            resources.ApplyResources(this.gvPackageDetail, "gvPackageDetail");
            this.gvPackageDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemCode2,
            this.colDescription2,
            this.colQty2,
            this.colUnitPrice2,
            this.colDiscountAmt2,
            this.colSubTotal2,
            this.colAccNo2,
            this.colAccDescription2});
            this.gvPackageDetail.GridControl = this.gridDetail;
            this.gvPackageDetail.Name = "gvPackageDetail";
            this.gvPackageDetail.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvPackageDetail_CellValueChanging);
            // 
            // colItemCode2
            // 
            resources.ApplyResources(this.colItemCode2, "colItemCode2");
            this.colItemCode2.FieldName = "ItemCode";
            this.colItemCode2.Name = "colItemCode2";
            this.colItemCode2.OptionsColumn.AllowEdit = false;
            // 
            // colDescription2
            // 
            resources.ApplyResources(this.colDescription2, "colDescription2");
            this.colDescription2.FieldName = "Description";
            this.colDescription2.Name = "colDescription2";
            this.colDescription2.OptionsColumn.AllowEdit = false;
            // 
            // colQty2
            // 
            resources.ApplyResources(this.colQty2, "colQty2");
            this.colQty2.FieldName = "Qty";
            this.colQty2.Name = "colQty2";
            this.colQty2.OptionsColumn.AllowEdit = false;
            // 
            // colUnitPrice2
            // 
            resources.ApplyResources(this.colUnitPrice2, "colUnitPrice2");
            this.colUnitPrice2.FieldName = "UnitPrice";
            this.colUnitPrice2.Name = "colUnitPrice2";
            this.colUnitPrice2.OptionsColumn.AllowEdit = false;
            // 
            // colDiscountAmt2
            // 
            resources.ApplyResources(this.colDiscountAmt2, "colDiscountAmt2");
            this.colDiscountAmt2.FieldName = "DiscountAmt";
            this.colDiscountAmt2.Name = "colDiscountAmt2";
            this.colDiscountAmt2.OptionsColumn.AllowEdit = false;
            // 
            // colSubTotal2
            // 
            resources.ApplyResources(this.colSubTotal2, "colSubTotal2");
            this.colSubTotal2.FieldName = "SubTotal";
            this.colSubTotal2.Name = "colSubTotal2";
            this.colSubTotal2.OptionsColumn.AllowEdit = false;
            // 
            // colAccNo2
            // 
            resources.ApplyResources(this.colAccNo2, "colAccNo2");
            this.colAccNo2.ColumnEdit = this.repositoryItemLookUpEdit_AccNo;
            this.colAccNo2.FieldName = "AccNo";
            this.colAccNo2.Name = "colAccNo2";
            // 
            // repositoryItemLookUpEdit_AccNo
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit_AccNo, "repositoryItemLookUpEdit_AccNo");
            this.repositoryItemLookUpEdit_AccNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit_AccNo.Buttons"))))});
            this.repositoryItemLookUpEdit_AccNo.Name = "repositoryItemLookUpEdit_AccNo";
            // 
            // colAccDescription2
            // 
            resources.ApplyResources(this.colAccDescription2, "colAccDescription2");
            this.colAccDescription2.FieldName = "AccDescription";
            this.colAccDescription2.Name = "colAccDescription2";
            this.colAccDescription2.OptionsColumn.AllowEdit = false;
            // 
            // gridDetail
            // 
            resources.ApplyResources(this.gridDetail, "gridDetail");
            this.gridDetail.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridDetail.EmbeddedNavigator.AccessibleDescription");
            this.gridDetail.EmbeddedNavigator.AccessibleName = resources.GetString("gridDetail.EmbeddedNavigator.AccessibleName");
            this.gridDetail.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridDetail.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridDetail.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridDetail.EmbeddedNavigator.Anchor")));
            this.gridDetail.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridDetail.EmbeddedNavigator.BackgroundImage")));
            this.gridDetail.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridDetail.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridDetail.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.gridDetail.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("gridDetail.EmbeddedNavigator.Buttons.Append.Hint");
            this.gridDetail.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridDetail.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridDetail.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("gridDetail.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.gridDetail.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridDetail.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.gridDetail.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("gridDetail.EmbeddedNavigator.Buttons.Edit.Hint");
            this.gridDetail.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridDetail.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.gridDetail.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("gridDetail.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.gridDetail.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridDetail.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.gridDetail.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("gridDetail.EmbeddedNavigator.Buttons.Remove.Hint");
            this.gridDetail.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridDetail.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridDetail.EmbeddedNavigator.ImeMode")));
            this.gridDetail.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridDetail.EmbeddedNavigator.MaximumSize")));
            this.gridDetail.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridDetail.EmbeddedNavigator.TextLocation")));
            this.gridDetail.EmbeddedNavigator.ToolTip = resources.GetString("gridDetail.EmbeddedNavigator.ToolTip");
            this.gridDetail.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridDetail.EmbeddedNavigator.ToolTipIconType")));
            this.gridDetail.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridDetail.EmbeddedNavigator.ToolTipTitle");
            gridLevelNode1.LevelTemplate = this.gvPackageDetail;
            gridLevelNode1.RelationName = "PackageDetailRelation";
            this.gridDetail.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridDetail.MainView = this.gvDetail;
            this.gridDetail.Name = "gridDetail";
            this.gridDetail.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit_AccNo,
            this.repositoryItemTextEdit_YesNo});
            this.gridDetail.UseEmbeddedNavigator = true;
            this.gridDetail.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDetail,
            this.gvPackageDetail});
            // 
            // gvDetail
            // 
            resources.ApplyResources(this.gvDetail, "gvDetail");
            this.gvDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemCode,
            this.colDescription,
            this.colQty,
            this.colUnitPrice,
            this.colDiscountAmt,
            this.colSubTotal,
            this.colAccNo,
            this.colAccDescription});
            this.gvDetail.GridControl = this.gridDetail;
            this.gvDetail.Name = "gvDetail";
            this.gvDetail.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetail.OptionsSelection.MultiSelect = true;
            this.gvDetail.OptionsView.ShowGroupPanel = false;
            this.gvDetail.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvDetail_CellValueChanging);
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            this.colItemCode.OptionsColumn.AllowEdit = false;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            // 
            // colQty
            // 
            resources.ApplyResources(this.colQty, "colQty");
            this.colQty.FieldName = "Qty";
            this.colQty.Name = "colQty";
            this.colQty.OptionsColumn.AllowEdit = false;
            // 
            // colUnitPrice
            // 
            resources.ApplyResources(this.colUnitPrice, "colUnitPrice");
            this.colUnitPrice.FieldName = "UnitPrice";
            this.colUnitPrice.Name = "colUnitPrice";
            this.colUnitPrice.OptionsColumn.AllowEdit = false;
            // 
            // colDiscountAmt
            // 
            resources.ApplyResources(this.colDiscountAmt, "colDiscountAmt");
            this.colDiscountAmt.FieldName = "DiscountAmt";
            this.colDiscountAmt.Name = "colDiscountAmt";
            this.colDiscountAmt.OptionsColumn.AllowEdit = false;
            // 
            // colSubTotal
            // 
            resources.ApplyResources(this.colSubTotal, "colSubTotal");
            this.colSubTotal.FieldName = "SubTotal";
            this.colSubTotal.Name = "colSubTotal";
            this.colSubTotal.OptionsColumn.AllowEdit = false;
            // 
            // colAccNo
            // 
            resources.ApplyResources(this.colAccNo, "colAccNo");
            this.colAccNo.ColumnEdit = this.repositoryItemLookUpEdit_AccNo;
            this.colAccNo.FieldName = "AccNo";
            this.colAccNo.Name = "colAccNo";
            // 
            // colAccDescription
            // 
            resources.ApplyResources(this.colAccDescription, "colAccDescription");
            this.colAccDescription.FieldName = "AccDescription";
            this.colAccDescription.Name = "colAccDescription";
            this.colAccDescription.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemTextEdit_YesNo
            // 
            resources.ApplyResources(this.repositoryItemTextEdit_YesNo, "repositoryItemTextEdit_YesNo");
            this.repositoryItemTextEdit_YesNo.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemTextEdit_YesNo.Mask.AutoComplete")));
            this.repositoryItemTextEdit_YesNo.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemTextEdit_YesNo.Mask.BeepOnError")));
            this.repositoryItemTextEdit_YesNo.Mask.EditMask = resources.GetString("repositoryItemTextEdit_YesNo.Mask.EditMask");
            this.repositoryItemTextEdit_YesNo.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEdit_YesNo.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEdit_YesNo.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEdit_YesNo.Mask.MaskType")));
            this.repositoryItemTextEdit_YesNo.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTextEdit_YesNo.Mask.PlaceHolder")));
            this.repositoryItemTextEdit_YesNo.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEdit_YesNo.Mask.SaveLiteral")));
            this.repositoryItemTextEdit_YesNo.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEdit_YesNo.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEdit_YesNo.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEdit_YesNo.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTextEdit_YesNo.Name = "repositoryItemTextEdit_YesNo";
            // 
            // ucSearchResult1
            // 
            resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
            this.ucSearchResult1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
            this.ucSearchResult1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
            this.ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
            this.ucSearchResult1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucSearchResult1.Appearance.Image")));
            this.ucSearchResult1.Appearance.Options.UseBackColor = true;
            this.ucSearchResult1.KeepSearchResultVisible = false;
            this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucSearchResult1.Name = "ucSearchResult1";
            // 
            // panelControl2
            // 
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.sbtnRefresh);
            this.panelControl2.Controls.Add(this.sbtnPost);
            this.panelControl2.Controls.Add(this.sbtnClose);
            this.panelControl2.Name = "panelControl2";
            // 
            // sbtnRefresh
            // 
            resources.ApplyResources(this.sbtnRefresh, "sbtnRefresh");
            this.sbtnRefresh.Name = "sbtnRefresh";
            this.sbtnRefresh.Click += new System.EventHandler(this.sbtnRefresh_Click);
            // 
            // sbtnPost
            // 
            resources.ApplyResources(this.sbtnPost, "sbtnPost");
            this.sbtnPost.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnPost.Name = "sbtnPost";
            this.sbtnPost.Click += new System.EventHandler(this.sbtnPost_Click);
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            // 
            // splitterControl1
            // 
            resources.ApplyResources(this.splitterControl1, "splitterControl1");
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label2.Name = "label2";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.gridDetail);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Name = "panel1";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Invoice.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // gridMaster
            // 
            resources.ApplyResources(this.gridMaster, "gridMaster");
            this.gridMaster.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridMaster.EmbeddedNavigator.AccessibleDescription");
            this.gridMaster.EmbeddedNavigator.AccessibleName = resources.GetString("gridMaster.EmbeddedNavigator.AccessibleName");
            this.gridMaster.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridMaster.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridMaster.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridMaster.EmbeddedNavigator.Anchor")));
            this.gridMaster.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridMaster.EmbeddedNavigator.BackgroundImage")));
            this.gridMaster.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridMaster.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridMaster.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.gridMaster.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("gridMaster.EmbeddedNavigator.Buttons.Append.Hint");
            this.gridMaster.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridMaster.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridMaster.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("gridMaster.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.gridMaster.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridMaster.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.gridMaster.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("gridMaster.EmbeddedNavigator.Buttons.Edit.Hint");
            this.gridMaster.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridMaster.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.gridMaster.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("gridMaster.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.gridMaster.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridMaster.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.gridMaster.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("gridMaster.EmbeddedNavigator.Buttons.Remove.Hint");
            this.gridMaster.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridMaster.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridMaster.EmbeddedNavigator.ImeMode")));
            this.gridMaster.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridMaster.EmbeddedNavigator.MaximumSize")));
            this.gridMaster.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridMaster.EmbeddedNavigator.TextLocation")));
            this.gridMaster.EmbeddedNavigator.ToolTip = resources.GetString("gridMaster.EmbeddedNavigator.ToolTip");
            this.gridMaster.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridMaster.EmbeddedNavigator.ToolTipIconType")));
            this.gridMaster.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridMaster.EmbeddedNavigator.ToolTipTitle");
            this.gridMaster.MainView = this.gvMaster;
            this.gridMaster.Name = "gridMaster";
            this.gridMaster.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit1,
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEdit2,
            this.repositoryItemCheckEditCancel});
            this.gridMaster.UseEmbeddedNavigator = true;
            this.gridMaster.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMaster,
            this.gridView2});
            // 
            // gvMaster
            // 
            resources.ApplyResources(this.gvMaster, "gvMaster");
            this.gvMaster.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCheck,
            this.colDocNo,
            this.colDocDate,
            this.colDebtorCode,
            this.colDebtorName,
            this.colSalesAgent,
            this.colTotal,
            this.colNetTotal,
            this.colCancelled});
            this.gvMaster.GridControl = this.gridMaster;
            this.gvMaster.Name = "gvMaster";
            this.gvMaster.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMaster.OptionsSelection.MultiSelect = true;
            this.gvMaster.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDocDate, DevExpress.Data.ColumnSortOrder.Descending)});
            this.gvMaster.CustomDrawGroupPanel += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gvMaster_CustomDrawGroupPanel);
            this.gvMaster.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvMaster_FocusedRowChanged);
            // 
            // colCheck
            // 
            resources.ApplyResources(this.colCheck, "colCheck");
            this.colCheck.ColumnEdit = this.repositoryItemCheckEditCancel;
            this.colCheck.FieldName = "ToBeUpdate";
            this.colCheck.Name = "colCheck";
            this.colCheck.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repositoryItemCheckEditCancel
            // 
            resources.ApplyResources(this.repositoryItemCheckEditCancel, "repositoryItemCheckEditCancel");
            this.repositoryItemCheckEditCancel.Name = "repositoryItemCheckEditCancel";
            this.repositoryItemCheckEditCancel.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            this.colDocNo.OptionsColumn.AllowEdit = false;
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
            // colSalesAgent
            // 
            resources.ApplyResources(this.colSalesAgent, "colSalesAgent");
            this.colSalesAgent.FieldName = "SalesAgent";
            this.colSalesAgent.Name = "colSalesAgent";
            this.colSalesAgent.OptionsColumn.AllowEdit = false;
            // 
            // colTotal
            // 
            resources.ApplyResources(this.colTotal, "colTotal");
            this.colTotal.FieldName = "Total";
            this.colTotal.Name = "colTotal";
            this.colTotal.OptionsColumn.AllowEdit = false;
            // 
            // colNetTotal
            // 
            resources.ApplyResources(this.colNetTotal, "colNetTotal");
            this.colNetTotal.FieldName = "NetTotal";
            this.colNetTotal.Name = "colNetTotal";
            this.colNetTotal.OptionsColumn.AllowEdit = false;
            // 
            // colCancelled
            // 
            resources.ApplyResources(this.colCancelled, "colCancelled");
            this.colCancelled.ColumnEdit = this.repositoryItemCheckEditCancel;
            this.colCancelled.FieldName = "Cancelled";
            this.colCancelled.Name = "colCancelled";
            this.colCancelled.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemLookUpEdit1
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit1, "repositoryItemLookUpEdit1");
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit1.Buttons"))))});
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemTextEdit1.Mask.AutoComplete")));
            this.repositoryItemTextEdit1.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.BeepOnError")));
            this.repositoryItemTextEdit1.Mask.EditMask = resources.GetString("repositoryItemTextEdit1.Mask.EditMask");
            this.repositoryItemTextEdit1.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEdit1.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEdit1.Mask.MaskType")));
            this.repositoryItemTextEdit1.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTextEdit1.Mask.PlaceHolder")));
            this.repositoryItemTextEdit1.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.SaveLiteral")));
            this.repositoryItemTextEdit1.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEdit1.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemTextEdit2
            // 
            resources.ApplyResources(this.repositoryItemTextEdit2, "repositoryItemTextEdit2");
            this.repositoryItemTextEdit2.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemTextEdit2.Mask.AutoComplete")));
            this.repositoryItemTextEdit2.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemTextEdit2.Mask.BeepOnError")));
            this.repositoryItemTextEdit2.Mask.EditMask = resources.GetString("repositoryItemTextEdit2.Mask.EditMask");
            this.repositoryItemTextEdit2.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEdit2.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEdit2.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEdit2.Mask.MaskType")));
            this.repositoryItemTextEdit2.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTextEdit2.Mask.PlaceHolder")));
            this.repositoryItemTextEdit2.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEdit2.Mask.SaveLiteral")));
            this.repositoryItemTextEdit2.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEdit2.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEdit2.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEdit2.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // gridView2
            // 
            resources.ApplyResources(this.gridView2, "gridView2");
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn9,
            this.gridColumn10,
            this.gridColumn11,
            this.gridColumn12,
            this.gridColumn13,
            this.gridColumn14,
            this.gridColumn15,
            this.gridColumn16});
            this.gridView2.GridControl = this.gridMaster;
            this.gridView2.Name = "gridView2";
            // 
            // gridColumn9
            // 
            resources.ApplyResources(this.gridColumn9, "gridColumn9");
            this.gridColumn9.FieldName = "ItemCode";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn10
            // 
            resources.ApplyResources(this.gridColumn10, "gridColumn10");
            this.gridColumn10.FieldName = "Description";
            this.gridColumn10.Name = "gridColumn10";
            this.gridColumn10.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn11
            // 
            resources.ApplyResources(this.gridColumn11, "gridColumn11");
            this.gridColumn11.FieldName = "Qty";
            this.gridColumn11.Name = "gridColumn11";
            this.gridColumn11.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn12
            // 
            resources.ApplyResources(this.gridColumn12, "gridColumn12");
            this.gridColumn12.FieldName = "UnitPrice";
            this.gridColumn12.Name = "gridColumn12";
            this.gridColumn12.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn13
            // 
            resources.ApplyResources(this.gridColumn13, "gridColumn13");
            this.gridColumn13.FieldName = "DiscountAmt";
            this.gridColumn13.Name = "gridColumn13";
            this.gridColumn13.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn14
            // 
            resources.ApplyResources(this.gridColumn14, "gridColumn14");
            this.gridColumn14.FieldName = "SubTotal";
            this.gridColumn14.Name = "gridColumn14";
            this.gridColumn14.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn15
            // 
            resources.ApplyResources(this.gridColumn15, "gridColumn15");
            this.gridColumn15.ColumnEdit = this.repositoryItemLookUpEdit1;
            this.gridColumn15.FieldName = "AccNo";
            this.gridColumn15.Name = "gridColumn15";
            // 
            // gridColumn16
            // 
            resources.ApplyResources(this.gridColumn16, "gridColumn16");
            this.gridColumn16.FieldName = "AccDescription";
            this.gridColumn16.Name = "gridColumn16";
            this.gridColumn16.OptionsColumn.AllowEdit = false;
            // 
            // FormSalesPostToGL
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.gridMaster);
            this.Controls.Add(this.ucSearchResult1);
            this.Controls.Add(this.panelHeader1);
            this.KeyPreview = true;
            this.Name = "FormSalesPostToGL";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPostToGL_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormPostToGL_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gvPackageDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_AccNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_YesNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion
    }
}
