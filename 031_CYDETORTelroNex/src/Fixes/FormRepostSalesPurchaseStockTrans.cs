//#LANG_CHECKED#

using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Common;



namespace CYDETOR.TelroNex.Fixes
{
     public partial class FormRepostSalesPurchaseStockTrans : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Database settings passed to the constructor. Every query in this form, each GetOrCreate
        /// call and each document command's Create receives this same value, so a run touches only
        /// this one database.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Supplies RoundSalesPrice and RoundPurchasePrice, which the sales and purchase repost
        /// methods use to round detail-row unit prices when the subtotal option is ticked.
        /// </summary>
        protected Settings.DecimalSetting myDecimalSetting;
        /// <summary>
        /// Supplies LoginUserID for the administrator check at the start of the repost click
        /// handler.
        /// </summary>
        protected Authentication.UserAuthentication myUserAuthentication;

        /// <summary>
        /// Builds the form for one database. After the designer layout exists, it gets the decimal
        /// and user-authentication objects for that database through GetOrCreate. It then decides
        /// from a registry flag whether the tax-bypass checkbox is shown.
        /// </summary>
        public FormRepostSalesPurchaseStockTrans(DBSetting dbSetting)
        {
            InitializeComponent();
            // Runs after InitializeComponent, so every designer control already exists when this
            // helper is given the form.
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.myDBSetting = dbSetting;
            this.myDecimalSetting = Settings.DecimalSetting.GetOrCreate(dbSetting);
            this.myUserAuthentication = Authentication.UserAuthentication.GetOrCreate(dbSetting);

            this.Icon = Application.Icon;

            // control the show of Checkbox
            bool isTaxMode = DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.Misc.UseTaxType());
            // When the UseTaxType registry value is false, the tax-bypass box is hidden. Hiding it
            // leaves its Checked state alone. The invoice, cash sale, credit note, debit note,
            // purchase invoice, cash purchase and purchase return methods still read that state
            // and copy it to their command.
            this.chkedtAllowByPassTaxTransSeverity.Visible = isTaxMode;
        }

        /// <summary>
        /// Runs when the form loads. Both date editors get the same starting value, so a run with
        /// untouched dates uses today for both bounds of every query.
        /// </summary>
        private void FormRepostSalesPurchaseStockTrans_Load(object sender, EventArgs e)
        {
            // DateTime.Today has a midnight time part, and that full value is what goes into the
            // SQL parameters if the user changes nothing.
            this.edtFromDate.DateTime = DateTime.Today;
            this.edtToDate.DateTime = DateTime.Today;

            // A separate FormControlUtil is made for each editor. Each call configures that
            // editor's properties with the "Date" setup after its value has been assigned.
            new XtraUtils.FormControlUtil(myDBSetting).SetupRepositoryItem(this.edtFromDate.Properties, "Date");
            new XtraUtils.FormControlUtil(myDBSetting).SetupRepositoryItem(this.edtToDate.Properties, "Date");
        }

        /// <summary>
        /// Repost button handler. It refuses anyone but ADMIN and turns fiscal-year transaction
        /// date checking off. It then reposts each ticked document type in a fixed order (sales,
        /// then purchase, then stock), turns date checking back on, and reports success. All work
        /// runs on the UI thread; the screen updates only through the DoEvents calls in the two
        /// progress helpers.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // The compare ignores case, so "admin" and "Admin" pass as well. Any other user gets
            // the localized error and returns before date checking is touched or any document is
            // loaded.
            if (string.Compare(this.myUserAuthentication.LoginUserID, "ADMIN", true) != 0)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString((RepostSalesAndPurchaseTransFormStringId.ErrorMessage_AdminCanPerformThisFunc)));
                return;
            }

            // Date checking is turned off only after the admin check passes. The try/finally below
            // pairs it with EnableTransactionDateChecking, so an exception from any load, rounding
            // or save still turns checking back on before the exception leaves this handler.
            FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
            fiscalYear.DisableTransactionDateChecking();
            try
            {
                // Both dates are read once here and passed unchanged to every repost method. Each
                // query uses both bounds inclusively. If the from date is later than the to date,
                // every query returns no rows and each ticked method only resets the progress
                // display to a count of zero.
                DateTime fromDate = this.edtFromDate.DateTime;
                DateTime toDate = this.edtToDate.DateTime;

                // The order of these checks sets the processing order. Each ticked type is
                // finished completely before the next starts. For example, ticking IV and GR
                // reposts every invoice in the range first, then every goods received note.
                // Unticked types are skipped and never queried.
                if (this.ckEdtQT.Checked)
                    RepostQT(fromDate, toDate);

                if (this.ckEdtSO.Checked)
                    RepostSO(fromDate, toDate);

                if (this.ckEdtDO.Checked)
                    RepostDO(fromDate, toDate);

                if (this.ckEdtIV.Checked)
                    RepostIV(fromDate, toDate);

                if (this.ckEdtCS.Checked)
                    RepostCS(fromDate, toDate);

                if (this.ckEdtCN.Checked)
                    RepostCN(fromDate, toDate);

                if (this.ckEdtDN.Checked)
                    RepostDN(fromDate, toDate);

                if (this.ckEdtXS.Checked)
                    RepostXS(fromDate, toDate);

                if (this.ckEdtDR.Checked)
                    RepostDR(fromDate, toDate); 

                // Purchase document types start here, after all sales types, in the order RQ, PO,
                // GR, PI, CP, PR, XP, GT.
                if (this.ckEdtRQ.Checked)
                    RepostRQ(fromDate, toDate);

                if (this.ckEdtPO.Checked)
                    RepostPO(fromDate, toDate);

                if (this.ckEdtGR.Checked)
                    RepostGR(fromDate, toDate);

                if (this.ckEdtPI.Checked)
                    RepostPI(fromDate, toDate);

                if (this.ckEdtCP.Checked)
                    RepostCP(fromDate, toDate);

                if (this.ckEdtPR.Checked)
                    RepostPR(fromDate, toDate);

                if (this.ckEdtXP.Checked)
                    RepostXP(fromDate, toDate);

                if (this.ckEdtGT.Checked)
                    RepostGT(fromDate, toDate);

                // Stock document types start here and come last. The recalculate, subtotal,
                // account-number and tax-bypass options have no effect on these four types,
                // because their methods never read those checkboxes.
                if (this.ckEdtSA.Checked)
                    RepostSA(fromDate, toDate);

                if (this.ckEdtST.Checked)
                    RepostST(fromDate, toDate);

                if (this.ckEdtSI.Checked)
                    RepostSI(fromDate, toDate);

                if (this.ckEdtSR.Checked)
                    RepostSR(fromDate, toDate);
            }
            finally
            {
                // Runs whether the try block finished or threw. The fiscal year object's date
                // checking is always turned back on once this handler has turned it off.
                fiscalYear.EnableTransactionDateChecking();
            }
            // Reached only when every ticked type was reposted without an exception. It is also
            // shown when no checkbox is ticked, because every if above is skipped. If a save
            // throws, this message is skipped, while documents saved before the failure stay
            // saved, since each one is saved on its own.
            AppMessage.ShowMessage(Localizer.GetString(RepostSalesAndPurchaseTransFormStringId.ShowMessage_SuccessRepostSalesPurchaseStockTrans));
        }

        /// <summary>
        /// Called once at the start of every repost method, after its query. This restarts the bar
        /// at zero for each document type, and lblRecordCount shows the count for the current type
        /// only, not for the whole run.
        /// </summary>
        private void SetRecordCount(int count)
        {
            // The maximum equals the number of documents found, so a type with zero rows gets a
            // maximum of zero and position zero.
            this.progressBarControl1.Properties.Maximum = count;
            this.progressBarControl1.Position = 0;

            this.lblRecordCount.Text = count.ToString();

            // Processes pending window messages so the new label text and bar repaint, even though
            // the long loops that follow keep the UI thread busy.
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Called once per document, before that document is loaded. It shows the localized action
        /// text and moves the bar.
        /// </summary>
        void UpdateProgress(string action, int pos)
        {
            this.lblAction.Text = action;
            // pos comes from a counter that starts at 1 and goes up once per row. With three
            // documents the positions are 1, 2 and 3 against a maximum of 3, so the bar is full
            // while the last document is being processed.
            this.progressBarControl1.Position = pos;

            System.Windows.Forms.Application.DoEvents();
        }

        #region RepostSalesDocument
        /// <summary>
        /// Handler attached to the credit-limit and overdue-limit events of the sales documents. It
        /// ignores both arguments and returns true every time, so every such check raised while
        /// reposting gets the same answer whatever the customer or document.
        /// </summary>
        private bool NoSalesCreditControl(Invoicing.Sales.CreditControl creditControl, Invoicing.InvoicingDocument doc)
        {
            return true;
        }

        /// <summary>
        /// Purchase counterpart of the handler above, typed for the purchase CreditControl. It also
        /// always returns true. PO, GR, PI, CP, XP and GT subscribe to it; RQ and PR do not.
        /// </summary>
        private bool NoPurchaseCreditControl(Invoicing.Purchase.CreditControl creditControl, Invoicing.InvoicingDocument doc)
        {
            return true;
        }

        /// <summary>
        /// Reposts every quotation dated in the range. This sets the pattern most sales and
        /// purchase methods follow: list document keys, load each document through one command
        /// object, relax account and credit checks, optionally round unit prices or recalculate the
        /// net total, then save while keeping the last-modified information.
        /// </summary>
        private void RepostQT(DateTime fromDate, DateTime toDate)
        {
            // Only DocKey and DocNo are selected; the full document is loaded later, one key at a
            // time. Ordering by DocDate and then DocNo saves documents oldest first, and documents
            // with the same date in number order. The dates travel as SqlParameters, not as text
            // inside the SQL.
            DataTable tb = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM QT WHERE DocDate>=@FromDate AND DocDate<=@ToDate ORDER BY DocDate, DocNo", false,
                new SqlParameter("@FromDate", fromDate), new SqlParameter("@ToDate", toDate));

            // Created once per call and reused for every document in the loop. Any setting placed
            // on it applies to all documents this method edits.
            Invoicing.Sales.Quotation.QuotationCommand cmd = Invoicing.Sales.Quotation.QuotationCommand.Create(myDBSetting);
            this.SetRecordCount(tb.Rows.Count);
            // Progress counter. The post-increment in the UpdateProgress call passes the current
            // value and then adds one, giving 1 for the first row.
            int i = 1;

            foreach (DataRow row in tb.Rows)
            {
                // The localized progress text is built from the row's DocNo, so the label names
                // the document being loaded.
                this.UpdateProgress(Localizer.GetString(RepostSalesAndPurchaseTransFormStringId.RepostQuotation, row["DocNo"].ToString()), i++);

                // DocKey is converted with CYDETOR.Data.Convert.ToInt64 and passed to Edit, which
                // returns the full document object that is changed and saved below.
                Invoicing.Sales.Quotation.Quotation doc = cmd.Edit(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));

                // Attached on every loaded document, before any recalculation or save, so credit
                // and overdue checks made during these steps reach NoSalesCreditControl.
                doc.ViolateCreditLimitEvent += NoSalesCreditControl;
                doc.ViolateOverdueLimitEvent += NoSalesCreditControl;
                // IsAllowSuspendedAcc is set to true on each document before any later step runs.
                doc.IsAllowSuspendedAcc = true;
                // Assigns Description its own current value. The text does not change, so any
                // other effect depends only on the property's setter.
                doc.Description = doc.Description;

                // The subtotal and recalculate options are exclusive in effect. When subtotal is
                // ticked, this branch runs and ckEdtRecalculate is never read. CalcNetTotal is
                // called here only when subtotal is unticked and recalculate is ticked. For
                // example, with both ticked the prices are rounded and the explicit CalcNetTotal
                // is skipped.
                if (ckEdtRecalculateSubTotal.Checked)
                {
                    // Every UnitPrice write in the loop below happens while net-total calculation
                    // is disabled. The finally block turns it back on even if a rounding call
                    // throws, so the document is not left with calculation switched off.
                    doc.DisableCalcNetTotal();
                    try
                    {
                        for (int j = 0; j < doc.DataTableDetail.Rows.Count; j++)
                        {
                            DataRow detailRow = doc.DataTableDetail.Rows[j];
                          

                            // Replaces each detail row's UnitPrice with RoundSalesPrice of its
                            // current value, which uses this database's decimal settings. Rows are
                            // visited by index. A document with no detail rows skips the loop and
                            // goes straight to EnableCalcNetTotal.
                            detailRow["UnitPrice"] = myDecimalSetting.RoundSalesPrice(detailRow["UnitPrice"]);

                        }
                    }
                    finally
                    {
                        doc.EnableCalcNetTotal();
                    }
                }
                else
                {

                    // Reached only when the subtotal option is off. If recalculate is also off,
                    // the document is saved without either price or total step.
                    if (ckEdtRecalculate.Checked)
                        doc.CalcNetTotal();
                }


                // Set just before Save on every document in every repost method, so the flag is in
                // effect for that save.
                doc.KeepLastModifiedInfo = true;
                // Each document is saved on its own. An exception here ends this method and the
                // whole run: documents already saved stay saved, and the rest of this type and
                // every later type are not processed.
                doc.Save();
            }
        }

        /// <summary>
        /// Reposts sales orders from the SO table, with the same steps as RepostQT but through
        /// SalesOrderCommand. It has no tax flag, no account-number refresh and no member-point
        /// setting.
        /// </summary>
        private void RepostSO(DateTime fromDate, DateTime toDate)
        {
            DataTable tb = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM SO WHERE DocDate>=@FromDate AND DocDate<=@ToDate ORDER BY DocDate, DocNo", false,
                new SqlParameter("@FromDate", fromDate), new SqlParameter("@ToDate", toDate));

            Invoicing.Sales.SalesOrder.SalesOrderCommand cmd = Invoicing.Sales.SalesOrder.SalesOrderCommand.Create(myDBSetting);
            this.SetRecordCount(tb.Rows.Count);
            int i = 1;
            foreach (DataRow row in tb.Rows)
            {
                this.UpdateProgress(Localizer.GetString(RepostSalesAndPurchaseTransFormStringId.RepostSalesOrder, row["DocNo"].ToString()), i++);

                Invoicing.Sales.SalesOrder.SalesOrder doc = cmd.Edit(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));

                doc.IsAllowSuspendedAcc = true;
                doc.ViolateCreditLimitEvent += NoSalesCreditControl;
                doc.ViolateOverdueLimitEvent += NoSalesCreditControl;
                doc.Description = doc.Description;

                if (ckEdtRecalculateSubTotal.Checked)
                {
                    doc.DisableCalcNetTotal();
                    try
                    {
                        for (int j = 0; j < doc.DataTableDetail.Rows.Count; j++)
                        {
                            DataRow detailRow = doc.DataTableDetail.Rows[j];


                            detailRow["UnitPrice"] = myDecimalSetting.RoundSalesPrice(detailRow["UnitPrice"]);

                        }
                    }
                    finally
                    {
                        doc.EnableCalcNetTotal();
                    }
                }
                else
                {

                    if (ckEdtRecalculate.Checked)
                        doc.CalcNetTotal();
                }


                doc.KeepLastModifiedInfo = true;
                doc.Save();
            }
        }

        /// <summary>
        /// Reposts delivery orders from the DO table through DeliveryOrderCommand, with the same
        /// steps as sales orders.
        /// </summary>
        private void RepostDO(DateTime fromDate, DateTime toDate)
        {
            DataTable tb = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM DO WHERE DocDate>=@FromDate AND DocDate<=@ToDate ORDER BY DocDate, DocNo", false,
                new SqlParameter("@FromDate", fromDate), new SqlParameter("@ToDate", toDate));

            Invoicing.Sales.DeliveryOrder.DeliveryOrderCommand cmd = Invoicing.Sales.DeliveryOrder.DeliveryOrderCommand.Create(myDBSetting);
            this.SetRecordCount(tb.Rows.Count);
            int i = 1;
            foreach (DataRow row in tb.Rows)
            {
                this.UpdateProgress(Localizer.GetString(RepostSalesAndPurchaseTransFormStringId.RepostDO, row["DocNo"].ToString()), i++);

                Invoicing.Sales.DeliveryOrder.DeliveryOrder doc = cmd.Edit(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));

                doc.IsAllowSuspendedAcc = true;
                doc.ViolateCreditLimitEvent += NoSalesCreditControl;
                doc.ViolateOverdueLimitEvent += NoSalesCreditControl;
                doc.Description = doc.Description;

                if (ckEdtRecalculateSubTotal.Checked)
                {
                    doc.DisableCalcNetTotal();
                    try
                    {
                        for (int j = 0; j < doc.DataTableDetail.Rows.Count; j++)
                        {
                            DataRow detailRow = doc.DataTableDetail.Rows[j];


                            detailRow["UnitPrice"] = myDecimalSetting.RoundSalesPrice(detailRow["UnitPrice"]);

                        }
                    }
                    finally
                    {
                        doc.EnableCalcNetTotal();
                    }
                }
                else
                {

                    if (ckEdtRecalculate.Checked)
                        doc.CalcNetTotal();
                }


                doc.KeepLastModifiedInfo = true;
                doc.Save();
            }
        }

        /// <summary>
        /// Reposts invoices from the IV table. Beyond the quotation pattern it adds three steps:
        /// the tax-bypass flag on the command, member-point recalculation turned off on each
        /// document, and an optional account-number refresh.
        /// </summary>
        private void RepostIV(DateTime fromDate, DateTime toDate)
        {
            DataTable tb = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM IV WHERE DocDate>=@FromDate AND DocDate<=@ToDate ORDER BY DocDate, DocNo", false,
                new SqlParameter("@FromDate", fromDate), new SqlParameter("@ToDate", toDate));

            Invoicing.Sales.Invoice.InvoiceCommand cmd = Invoicing.Sales.Invoice.InvoiceCommand.Create(myDBSetting);
            // Set once on the command before the loop, so it covers every invoice loaded through
            // it. The value is read even when the checkbox is hidden because tax mode is off.
            cmd.AllowByPassTaxTransSeverity = chkedtAllowByPassTaxTransSeverity.Checked;
            this.SetRecordCount(tb.Rows.Count);
            int i = 1;
            foreach (DataRow row in tb.Rows)
            {
                this.UpdateProgress(Localizer.GetString(RepostSalesAndPurchaseTransFormStringId.RepostInvoice, row["DocNo"].ToString()), i++);

                Invoicing.Sales.Invoice.Invoice doc = cmd.Edit(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));

                doc.IsAllowSuspendedAcc = true;
                doc.ViolateCreditLimitEvent += NoSalesCreditControl;
                doc.ViolateOverdueLimitEvent += NoSalesCreditControl;
                doc.Description = doc.Description;
                // RecalculateMemberPoint is set to false on each invoice before any recalculation
                // or save.
                doc.RecalculateMemberPoint = false;

                // The refresh runs only when its option is ticked, and before price rounding or
                // net-total recalculation, so those steps work on the refreshed document.
                if (ckEdtReupdateAccNo.Checked)
                    doc.RefreshAccNo();

                if (ckEdtRecalculateSubTotal.Checked)
                {
                    doc.DisableCalcNetTotal();
                    try
                    {
                        for (int j = 0; j < doc.DataTableDetail.Rows.Count; j++)
                        {
                            DataRow detailRow = doc.DataTableDetail.Rows[j];

                            detailRow["UnitPrice"] = myDecimalSetting.RoundSalesPrice(detailRow["UnitPrice"]);

                        }
                    }
                    finally
                    {
                        doc.EnableCalcNetTotal();
                    }
                }
                else
                {
                    if (ckEdtRecalculate.Checked)
                        doc.CalcNetTotal();
                }


                doc.KeepLastModifiedInfo = true;
                doc.Save();
            }
        }

        /// <summary>
        /// Reposts cash sales from the CS table through CashSaleCommand, with the same extra steps
        /// as invoices: tax flag, member points off, optional account-number refresh.
        /// </summary>
        private void RepostCS(DateTime fromDate, DateTime toDate)
        {
            DataTable tb = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM CS WHERE DocDate>=@FromDate AND DocDate<=@ToDate ORDER BY DocDate, DocNo", false,
                new SqlParameter("@FromDate", fromDate), new SqlParameter("@ToDate", toDate));

            Invoicing.Sales.CashSale.CashSaleCommand cmd = Invoicing.Sales.CashSale.CashSaleCommand.Create(myDBSetting);
            cmd.AllowByPassTaxTransSeverity = chkedtAllowByPassTaxTransSeverity.Checked;
            this.SetRecordCount(tb.Rows.Count);
            int i = 1;
            foreach (DataRow row in tb.Rows)
            {
                this.UpdateProgress(Localizer.GetString(RepostSalesAndPurchaseTransFormStringId.RepostCashSale, row["DocNo"].ToString()), i++);

                Invoicing.Sales.CashSale.CashSale doc = cmd.Edit(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));

                doc.IsAllowSuspendedAcc = true;
                doc.ViolateCreditLimitEvent += NoSalesCreditControl;
                doc.ViolateOverdueLimitEvent += NoSalesCreditControl;
                doc.Description = doc.Description;
                doc.RecalculateMemberPoint = false;

                if (ckEdtReupdateAccNo.Checked)
                    doc.RefreshAccNo();

                if (ckEdtRecalculateSubTotal.Checked)
                {
                    doc.DisableCalcNetTotal();
                    try
                    {
                        for (int j = 0; j < doc.DataTableDetail.Rows.Count; j++)
                        {
                            DataRow detailRow = doc.DataTableDetail.Rows[j];

                            detailRow["UnitPrice"] = myDecimalSetting.RoundSalesPrice(detailRow["UnitPrice"]);

                        }
                    }
                    finally
                    {
                        doc.EnableCalcNetTotal();
                    }
                }
                else
                {
                    if (ckEdtRecalculate.Checked)
                        doc.CalcNetTotal();
                }


                doc.KeepLastModifiedInfo = true;
                doc.Save();
            }
        }

        /// <summary>
        /// Reposts credit notes from the CN table. It follows the invoice steps (tax flag, member
        /// points off, optional account-number refresh), except that no credit-limit or overdue
        /// handler is attached.
        /// </summary>
        private void RepostCN(DateTime fromDate, DateTime toDate)
        {
            DataTable tb = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM CN WHERE DocDate>=@FromDate AND DocDate<=@ToDate ORDER BY DocDate, DocNo", false,
                new SqlParameter("@FromDate", fromDate), new SqlParameter("@ToDate", toDate));

            Invoicing.Sales.CreditNote.CreditNoteCommand cmd = Invoicing.Sales.CreditNote.CreditNoteCommand.Create(myDBSetting);
            cmd.AllowByPassTaxTransSeverity = chkedtAllowByPassTaxTransSeverity.Checked;
            this.SetRecordCount(tb.Rows.Count);
            int i = 1;
            foreach (DataRow row in tb.Rows)
            {
                this.UpdateProgress(Localizer.GetString(RepostSalesAndPurchaseTransFormStringId.RepostCreditNote, row["DocNo"].ToString()), i++);

                Invoicing.Sales.CreditNote.CreditNote doc = cmd.Edit(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));

                // Unlike the other sales types here, credit notes subscribe to neither
                // ViolateCreditLimitEvent nor ViolateOverdueLimitEvent.
                doc.IsAllowSuspendedAcc = true;
                doc.Description = doc.Description;
                doc.RecalculateMemberPoint = false;

                if (ckEdtReupdateAccNo.Checked)
                    doc.RefreshAccNo();

                if (ckEdtRecalculateSubTotal.Checked)
                {
                    doc.DisableCalcNetTotal();
                    try
                    {
                        for (int j = 0; j < doc.DataTableDetail.Rows.Count; j++)
                        {
                            DataRow detailRow = doc.DataTableDetail.Rows[j];

                            detailRow["UnitPrice"] = myDecimalSetting.RoundSalesPrice(detailRow["UnitPrice"]);

                        }
                    }
                    finally
                    {
                        doc.EnableCalcNetTotal();
                    }
                }
                else
                {
                    if (ckEdtRecalculate.Checked)
                        doc.CalcNetTotal();
                }

                doc.KeepLastModifiedInfo = true;
                doc.Save();
            }
        }

        /// <summary>
        /// Reposts debit notes from the DN table. It has every invoice step, including both credit
        /// handlers, the tax flag, member points off and the optional account-number refresh.
        /// </summary>
        private void RepostDN(DateTime fromDate, DateTime toDate)
        {
            DataTable tb = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM DN WHERE DocDate>=@FromDate AND DocDate<=@ToDate ORDER BY DocDate, DocNo", false,
                new SqlParameter("@FromDate", fromDate), new SqlParameter("@ToDate", toDate));

            Invoicing.Sales.DebitNote.DebitNoteCommand cmd = Invoicing.Sales.DebitNote.DebitNoteCommand.Create(myDBSetting);
            cmd.AllowByPassTaxTransSeverity = chkedtAllowByPassTaxTransSeverity.Checked;
            this.SetRecordCount(tb.Rows.Count);
            int i = 1;
            foreach (DataRow row in tb.Rows)
            {
                this.UpdateProgress(Localizer.GetString(RepostSalesAndPurchaseTransFormStringId.RepostDebitNote, row["DocNo"].ToString()), i++);

                Invoicing.Sales.DebitNote.DebitNote doc = cmd.Edit(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));

                doc.IsAllowSuspendedAcc = true;
                doc.ViolateCreditLimitEvent += NoSalesCreditControl;
                doc.ViolateOverdueLimitEvent += NoSalesCreditControl;
                doc.Description = doc.Description;
                doc.RecalculateMemberPoint = false;

                if (ckEdtReupdateAccNo.Checked)
                    doc.RefreshAccNo();

                if (ckEdtRecalculateSubTotal.Checked)
                {
                    doc.DisableCalcNetTotal();
                    try
                    {
                        for (int j = 0; j < doc.DataTableDetail.Rows.Count; j++)
                        {
                            DataRow detailRow = doc.DataTableDetail.Rows[j];

                            detailRow["UnitPrice"] = myDecimalSetting.RoundSalesPrice(detailRow["UnitPrice"]);

                        }
                    }
                    finally
                    {
                        doc.EnableCalcNetTotal();
                    }
                }
                else
                {
                    if (ckEdtRecalculate.Checked)
                        doc.CalcNetTotal();
                }

                doc.KeepLastModifiedInfo = true;
                doc.Save();
            }
        }

        /// <summary>
        /// Reposts documents from the XS table through CancelSOCommand. It follows the plain
        /// quotation pattern, with no tax flag, member-point setting or account-number refresh.
        /// </summary>
        private void RepostXS(DateTime fromDate, DateTime toDate)
        {
            DataTable tb = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM XS WHERE DocDate>=@FromDate AND DocDate<=@ToDate ORDER BY DocDate, DocNo", false,
                new SqlParameter("@FromDate", fromDate), new SqlParameter("@ToDate", toDate));

            Invoicing.Sales.CancelSO.CancelSOCommand cmd = Invoicing.Sales.CancelSO.CancelSOCommand.Create(myDBSetting);
            this.SetRecordCount(tb.Rows.Count);
            int i = 1;
            foreach (DataRow row in tb.Rows)
            {
                this.UpdateProgress(Localizer.GetString(RepostSalesAndPurchaseTransFormStringId.RepostCancelSO, row["DocNo"].ToString()), i++);

                Invoicing.Sales.CancelSO.CancelSO doc = cmd.Edit(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));

                doc.IsAllowSuspendedAcc = true;
                doc.ViolateCreditLimitEvent += NoSalesCreditControl;
                doc.ViolateOverdueLimitEvent += NoSalesCreditControl;
                doc.Description = doc.Description;

                if (ckEdtRecalculateSubTotal.Checked)
                {
                    doc.DisableCalcNetTotal();
                    try
                    {
                        for (int j = 0; j < doc.DataTableDetail.Rows.Count; j++)
                        {
                            DataRow detailRow = doc.DataTableDetail.Rows[j];


                            detailRow["UnitPrice"] = myDecimalSetting.RoundSalesPrice(detailRow["UnitPrice"]);

                        }
                    }
                    finally
                    {
                        doc.EnableCalcNetTotal();
                    }
                }
                else
                {

                    if (ckEdtRecalculate.Checked)
                        doc.CalcNetTotal();
                }


                doc.KeepLastModifiedInfo = true;
                doc.Save();
            }
        }

        /// <summary>
        /// Reposts documents from the DR table through DeliveryReturnCommand. It follows the plain
        /// quotation pattern, like XS; this is the last sales type handled.
        /// </summary>
        private void RepostDR(DateTime fromDate, DateTime toDate)
        {
            DataTable tb = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM DR WHERE DocDate>=@FromDate AND DocDate<=@ToDate ORDER BY DocDate, DocNo", false,
                new SqlParameter("@FromDate", fromDate), new SqlParameter("@ToDate", toDate));

            Invoicing.Sales.DeliveryReturn.DeliveryReturnCommand cmd = Invoicing.Sales.DeliveryReturn.DeliveryReturnCommand.Create(myDBSetting);
            this.SetRecordCount(tb.Rows.Count);
            int i = 1;
            foreach (DataRow row in tb.Rows)
            {
                this.UpdateProgress(Localizer.GetString(RepostSalesAndPurchaseTransFormStringId.RepostDeliveryReturn, row["DocNo"].ToString()), i++);

                Invoicing.Sales.DeliveryReturn.DeliveryReturn doc = cmd.Edit(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));

                doc.IsAllowSuspendedAcc = true;
                doc.ViolateCreditLimitEvent += NoSalesCreditControl;
                doc.ViolateOverdueLimitEvent += NoSalesCreditControl;
                doc.Description = doc.Description;

                if (ckEdtRecalculateSubTotal.Checked)
                {
                    doc.DisableCalcNetTotal();
                    try
                    {
                        for (int j = 0; j < doc.DataTableDetail.Rows.Count; j++)
                        {
                            DataRow detailRow = doc.DataTableDetail.Rows[j];

                            detailRow["UnitPrice"] = myDecimalSetting.RoundSalesPrice(detailRow["UnitPrice"]);

                        }
                    }
                    finally
                    {
                        doc.EnableCalcNetTotal();
                    }
                }
                else
                {
                    if (ckEdtRecalculate.Checked)
                        doc.CalcNetTotal();
                }

                doc.KeepLastModifiedInfo = true;
                doc.Save();
            }
        }
        #endregion

        #region RepostPurchaseDocument
        /// <summary>
        /// Reposts documents from the RQ table, the first purchase type. It follows the quotation
        /// pattern with purchase rounding but attaches no credit handlers at all.
        /// </summary>
        private void RepostRQ(DateTime fromDate, DateTime toDate)
        {
            DataTable tb = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM RQ WHERE DocDate>=@FromDate AND DocDate<=@ToDate ORDER BY DocDate, DocNo", false,
                new SqlParameter("@FromDate", fromDate), new SqlParameter("@ToDate", toDate));

            Invoicing.Purchase.RequestQuotation.RequestQuotationCommand cmd = Invoicing.Purchase.RequestQuotation.RequestQuotationCommand.Create(myDBSetting);
            this.SetRecordCount(tb.Rows.Count);
            int i = 1;
            foreach (DataRow row in tb.Rows)
            {
                this.UpdateProgress(Localizer.GetString(RepostSalesAndPurchaseTransFormStringId.RepostRequestQuotation, row["DocNo"].ToString()), i++);

                Invoicing.Purchase.RequestQuotation.RequestQuotation doc = cmd.Edit(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));

                // Only IsAllowSuspendedAcc and the Description reassignment are applied here;
                // RequestQuotation gets no credit event subscriptions.
                doc.IsAllowSuspendedAcc = true;
                doc.Description = doc.Description;

                if (ckEdtRecalculateSubTotal.Checked)
                {
                    doc.DisableCalcNetTotal();
                    try
                    {
                        for (int j = 0; j < doc.DataTableDetail.Rows.Count; j++)
                        {
                            DataRow detailRow = doc.DataTableDetail.Rows[j];

                            // Purchase documents round with RoundPurchasePrice instead of
                            // RoundSalesPrice, so sales and purchase prices follow their own
                            // decimal settings.
                            detailRow["UnitPrice"] = myDecimalSetting.RoundPurchasePrice(detailRow["UnitPrice"]);

                        }
                    }
                    finally
                    {
                        doc.EnableCalcNetTotal();
                    }
                }
                else
                {
                    if (ckEdtRecalculate.Checked)
                        doc.CalcNetTotal();
                }


                doc.KeepLastModifiedInfo = true;
                doc.Save();
            }
        }

        /// <summary>
        /// Reposts purchase orders from the PO table. It follows the quotation pattern, with the
        /// purchase credit handler and purchase rounding.
        /// </summary>
        private void RepostPO(DateTime fromDate, DateTime toDate)
        {
            DataTable tb = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM PO WHERE DocDate>=@FromDate AND DocDate<=@ToDate ORDER BY DocDate, DocNo", false,
                new SqlParameter("@FromDate", fromDate), new SqlParameter("@ToDate", toDate));

            Invoicing.Purchase.PurchaseOrder.PurchaseOrderCommand cmd = Invoicing.Purchase.PurchaseOrder.PurchaseOrderCommand.Create(myDBSetting);
            this.SetRecordCount(tb.Rows.Count);
            int i = 1;
            foreach (DataRow row in tb.Rows)
            {
                this.UpdateProgress(Localizer.GetString(RepostSalesAndPurchaseTransFormStringId.RepostPurchaseOrder, row["DocNo"].ToString()), i++);

                Invoicing.Purchase.PurchaseOrder.PurchaseOrder doc = cmd.Edit(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));

                doc.IsAllowSuspendedAcc = true;
                // Purchase documents subscribe NoPurchaseCreditControl, whose signature takes the
                // purchase CreditControl type instead of the sales one.
                doc.ViolateCreditLimitEvent += NoPurchaseCreditControl;
                doc.ViolateOverdueLimitEvent += NoPurchaseCreditControl;
                doc.Description = doc.Description;

                if (ckEdtRecalculateSubTotal.Checked)
                {
                    doc.DisableCalcNetTotal();
                    try
                    {
                        for (int j = 0; j < doc.DataTableDetail.Rows.Count; j++)
                        {
                            DataRow detailRow = doc.DataTableDetail.Rows[j];

                            detailRow["UnitPrice"] = myDecimalSetting.RoundPurchasePrice(detailRow["UnitPrice"]);

                        }
                    }
                    finally
                    {
                        doc.EnableCalcNetTotal();
                    }
                }
                else
                {
                    if (ckEdtRecalculate.Checked)
                        doc.CalcNetTotal();
                }


                doc.KeepLastModifiedInfo = true;
                doc.Save();
            }
        }

        /// <summary>
        /// Reposts documents from the GR table through GoodsReceivedNoteCommand, with the same
        /// steps as purchase orders.
        /// </summary>
        private void RepostGR(DateTime fromDate, DateTime toDate)
        {
            DataTable tb = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM GR WHERE DocDate>=@FromDate AND DocDate<=@ToDate ORDER BY DocDate, DocNo", false,
                new SqlParameter("@FromDate", fromDate), new SqlParameter("@ToDate", toDate));

            Invoicing.Purchase.GoodsReceivedNote.GoodsReceivedNoteCommand cmd = Invoicing.Purchase.GoodsReceivedNote.GoodsReceivedNoteCommand.Create(myDBSetting);
            this.SetRecordCount(tb.Rows.Count);
            int i = 1;
            foreach (DataRow row in tb.Rows)
            {
                this.UpdateProgress(Localizer.GetString(RepostSalesAndPurchaseTransFormStringId.RepostGoodsReceivedNote, row["DocNo"].ToString()), i++);

                Invoicing.Purchase.GoodsReceivedNote.GoodsReceivedNote doc = cmd.Edit(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));

                doc.IsAllowSuspendedAcc = true;
                doc.ViolateCreditLimitEvent += NoPurchaseCreditControl;
                doc.ViolateOverdueLimitEvent += NoPurchaseCreditControl;
                doc.Description = doc.Description;

                if (ckEdtRecalculateSubTotal.Checked)
                {
                    doc.DisableCalcNetTotal();
                    try
                    {
                        for (int j = 0; j < doc.DataTableDetail.Rows.Count; j++)
                        {
                            DataRow detailRow = doc.DataTableDetail.Rows[j];

                            detailRow["UnitPrice"] = myDecimalSetting.RoundPurchasePrice(detailRow["UnitPrice"]);

                        }
                    }
                    finally
                    {
                        doc.EnableCalcNetTotal();
                    }
                }
                else
                {
                    if (ckEdtRecalculate.Checked)
                        doc.CalcNetTotal();
                }


                doc.KeepLastModifiedInfo = true;
                doc.Save();
            }
        }

        /// <summary>
        /// Reposts purchase invoices from the PI table. It adds the tax-bypass flag and the
        /// optional account-number refresh to the purchase pattern. No member-point setting exists
        /// on the purchase side.
        /// </summary>
        private void RepostPI(DateTime fromDate, DateTime toDate)
        {
            DataTable tb = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM PI WHERE DocDate>=@FromDate AND DocDate<=@ToDate ORDER BY DocDate, DocNo", false,
                new SqlParameter("@FromDate", fromDate), new SqlParameter("@ToDate", toDate));

            Invoicing.Purchase.PurchaseInvoice.PurchaseInvoiceCommand cmd = Invoicing.Purchase.PurchaseInvoice.PurchaseInvoiceCommand.Create(myDBSetting);
            // Copied once from the checkbox to the command, so every purchase invoice in this run
            // shares the same bypass setting.
            cmd.AllowByPassTaxTransSeverity = chkedtAllowByPassTaxTransSeverity.Checked;
            this.SetRecordCount(tb.Rows.Count);
            int i = 1;
            foreach (DataRow row in tb.Rows)
            {
                this.UpdateProgress(Localizer.GetString(RepostSalesAndPurchaseTransFormStringId.RepostPurchaseInvoice, row["DocNo"].ToString()), i++);

                Invoicing.Purchase.PurchaseInvoice.PurchaseInvoice doc = cmd.Edit(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));

                doc.IsAllowSuspendedAcc = true;
                doc.ViolateCreditLimitEvent += NoPurchaseCreditControl;
                doc.ViolateOverdueLimitEvent += NoPurchaseCreditControl;
                doc.Description = doc.Description;

                // Done before rounding or recalculation, in the same position as in the sales
                // invoice method.
                if (ckEdtReupdateAccNo.Checked)
                    doc.RefreshAccNo();

                if (ckEdtRecalculateSubTotal.Checked)
                {
                    doc.DisableCalcNetTotal();
                    try
                    {
                        for (int j = 0; j < doc.DataTableDetail.Rows.Count; j++)
                        {
                            DataRow detailRow = doc.DataTableDetail.Rows[j];

                            detailRow["UnitPrice"] = myDecimalSetting.RoundPurchasePrice(detailRow["UnitPrice"]);

                        }
                    }
                    finally
                    {
                        doc.EnableCalcNetTotal();
                    }
                }
                else
                {
                    if (ckEdtRecalculate.Checked)
                        doc.CalcNetTotal();
                }

                doc.KeepLastModifiedInfo = true;
                doc.Save();
            }
        }

        /// <summary>
        /// Reposts cash purchases from the CP table through CashPurchaseCommand, with the same
        /// steps as purchase invoices.
        /// </summary>
        private void RepostCP(DateTime fromDate, DateTime toDate)
        {
            DataTable tb = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM CP WHERE DocDate>=@FromDate AND DocDate<=@ToDate ORDER BY DocDate, DocNo", false,
                new SqlParameter("@FromDate", fromDate), new SqlParameter("@ToDate", toDate));

            Invoicing.Purchase.CashPurchase.CashPurchaseCommand cmd = Invoicing.Purchase.CashPurchase.CashPurchaseCommand.Create(myDBSetting);
            cmd.AllowByPassTaxTransSeverity = chkedtAllowByPassTaxTransSeverity.Checked;
            this.SetRecordCount(tb.Rows.Count);
            int i = 1;
            foreach (DataRow row in tb.Rows)
            {
                this.UpdateProgress(Localizer.GetString(RepostSalesAndPurchaseTransFormStringId.RepostCashPurchase, row["DocNo"].ToString()), i++);

                Invoicing.Purchase.CashPurchase.CashPurchase doc = cmd.Edit(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));

                doc.IsAllowSuspendedAcc = true;
                doc.ViolateCreditLimitEvent += NoPurchaseCreditControl;
                doc.ViolateOverdueLimitEvent += NoPurchaseCreditControl;
                doc.Description = doc.Description;

                if (ckEdtReupdateAccNo.Checked)
                    doc.RefreshAccNo();

                if (ckEdtRecalculateSubTotal.Checked)
                {
                    doc.DisableCalcNetTotal();
                    try
                    {
                        for (int j = 0; j < doc.DataTableDetail.Rows.Count; j++)
                        {
                            DataRow detailRow = doc.DataTableDetail.Rows[j];

                            detailRow["UnitPrice"] = myDecimalSetting.RoundPurchasePrice(detailRow["UnitPrice"]);

                        }
                    }
                    finally
                    {
                        doc.EnableCalcNetTotal();
                    }
                }
                else
                {
                    if (ckEdtRecalculate.Checked)
                        doc.CalcNetTotal();
                }


                doc.KeepLastModifiedInfo = true;
                doc.Save();
            }
        }

        /// <summary>
        /// Reposts purchase returns from the PR table. It has the tax flag and optional
        /// account-number refresh like purchase invoices, but no credit handlers.
        /// </summary>
        private void RepostPR(DateTime fromDate, DateTime toDate)
        {
            DataTable tb = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM PR WHERE DocDate>=@FromDate AND DocDate<=@ToDate ORDER BY DocDate, DocNo", false,
                new SqlParameter("@FromDate", fromDate), new SqlParameter("@ToDate", toDate));

            Invoicing.Purchase.PurchaseReturn.PurchaseReturnCommand cmd = Invoicing.Purchase.PurchaseReturn.PurchaseReturnCommand.Create(myDBSetting);
            cmd.AllowByPassTaxTransSeverity = chkedtAllowByPassTaxTransSeverity.Checked;
            this.SetRecordCount(tb.Rows.Count);
            int i = 1;
            foreach (DataRow row in tb.Rows)
            {
                this.UpdateProgress(Localizer.GetString(RepostSalesAndPurchaseTransFormStringId.RepostPurchaseReturn, row["DocNo"].ToString()), i++);

                Invoicing.Purchase.PurchaseReturn.PurchaseReturn doc = cmd.Edit(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));

                // As with RQ on the purchase side, only IsAllowSuspendedAcc is relaxed here;
                // neither credit event is subscribed.
                doc.IsAllowSuspendedAcc = true;
                doc.Description = doc.Description;

                if (ckEdtReupdateAccNo.Checked)
                    doc.RefreshAccNo();

                if (ckEdtRecalculateSubTotal.Checked)
                {
                    doc.DisableCalcNetTotal();
                    try
                    {
                        for (int j = 0; j < doc.DataTableDetail.Rows.Count; j++)
                        {
                            DataRow detailRow = doc.DataTableDetail.Rows[j];

                            detailRow["UnitPrice"] = myDecimalSetting.RoundPurchasePrice(detailRow["UnitPrice"]);

                        }
                    }
                    finally
                    {
                        doc.EnableCalcNetTotal();
                    }
                }
                else
                {
                    if (ckEdtRecalculate.Checked)
                        doc.CalcNetTotal();
                }


                doc.KeepLastModifiedInfo = true;
                doc.Save();
            }
        }

        /// <summary>
        /// Reposts documents from the XP table through CancelPOCommand. It follows the purchase
        /// order steps, without the tax flag or account-number refresh.
        /// </summary>
        private void RepostXP(DateTime fromDate, DateTime toDate)
        {
            DataTable tb = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM XP WHERE DocDate>=@FromDate AND DocDate<=@ToDate ORDER BY DocDate, DocNo", false,
                new SqlParameter("@FromDate", fromDate), new SqlParameter("@ToDate", toDate));

            Invoicing.Purchase.CancelPO.CancelPOCommand cmd = Invoicing.Purchase.CancelPO.CancelPOCommand.Create(myDBSetting);
            this.SetRecordCount(tb.Rows.Count);
            int i = 1;
            foreach (DataRow row in tb.Rows)
            {
                this.UpdateProgress(Localizer.GetString(RepostSalesAndPurchaseTransFormStringId.RepostCancelPO, row["DocNo"].ToString()), i++);

                Invoicing.Purchase.CancelPO.CancelPO doc = cmd.Edit(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));

                doc.IsAllowSuspendedAcc = true;
                doc.ViolateCreditLimitEvent += NoPurchaseCreditControl;
                doc.ViolateOverdueLimitEvent += NoPurchaseCreditControl;
                doc.Description = doc.Description;

                if (ckEdtRecalculateSubTotal.Checked)
                {
                    doc.DisableCalcNetTotal();
                    try
                    {
                        for (int j = 0; j < doc.DataTableDetail.Rows.Count; j++)
                        {
                            DataRow detailRow = doc.DataTableDetail.Rows[j];


                            detailRow["UnitPrice"] = myDecimalSetting.RoundPurchasePrice(detailRow["UnitPrice"]);

                        }
                    }
                    finally
                    {
                        doc.EnableCalcNetTotal();
                    }
                }
                else
                {

                    if (ckEdtRecalculate.Checked)
                        doc.CalcNetTotal();
                }


                doc.KeepLastModifiedInfo = true;
                doc.Save();
            }
        }

        /// <summary>
        /// Reposts documents from the GT table through GoodsReturnCommand, with the same steps as
        /// XP. It is the last purchase type before the stock types.
        /// </summary>
        private void RepostGT(DateTime fromDate, DateTime toDate)
        {
            DataTable tb = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM GT WHERE DocDate>=@FromDate AND DocDate<=@ToDate ORDER BY DocDate, DocNo", false,
                new SqlParameter("@FromDate", fromDate), new SqlParameter("@ToDate", toDate));

            Invoicing.Purchase.GoodsReturn.GoodsReturnCommand cmd = Invoicing.Purchase.GoodsReturn.GoodsReturnCommand.Create(myDBSetting);
            this.SetRecordCount(tb.Rows.Count);
            int i = 1;
            foreach (DataRow row in tb.Rows)
            {
                this.UpdateProgress(Localizer.GetString(RepostSalesAndPurchaseTransFormStringId.RepostGoodsReturn, row["DocNo"].ToString()), i++);

                Invoicing.Purchase.GoodsReturn.GoodsReturn doc = cmd.Edit(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));

                doc.IsAllowSuspendedAcc = true;
                doc.ViolateCreditLimitEvent += NoPurchaseCreditControl;
                doc.ViolateOverdueLimitEvent += NoPurchaseCreditControl;
                doc.Description = doc.Description;

                if (ckEdtRecalculateSubTotal.Checked)
                {
                    doc.DisableCalcNetTotal();
                    try
                    {
                        for (int j = 0; j < doc.DataTableDetail.Rows.Count; j++)
                        {
                            DataRow detailRow = doc.DataTableDetail.Rows[j];

                            detailRow["UnitPrice"] = myDecimalSetting.RoundPurchasePrice(detailRow["UnitPrice"]);

                        }
                    }
                    finally
                    {
                        doc.EnableCalcNetTotal();
                    }
                }
                else
                {
                    if (ckEdtRecalculate.Checked)
                        doc.CalcNetTotal();
                }


                doc.KeepLastModifiedInfo = true;
                doc.Save();
            }
        }
        #endregion

        #region RepostStockDocument
        /// <summary>
        /// Reposts stock adjustments. Stock documents use a shorter loop: load, reassign
        /// Description, keep last-modified info, save. They have no price rounding, total
        /// recalculation, account refresh, tax flag, suspended-account setting or credit handlers.
        /// </summary>
        private void RepostSA(DateTime fromDate, DateTime toDate)
        {
            // The query reads the ADJ table, whose name differs from the SA checkbox that selects
            // this method. It still uses the same inclusive date bounds and ordering.
            DataTable tb = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM ADJ WHERE DocDate>=@FromDate AND DocDate<=@ToDate ORDER BY DocDate, DocNo", false,
                new SqlParameter("@FromDate", fromDate), new SqlParameter("@ToDate", toDate));

            Stock.StockAdjustment.StockAdjustmentCommand cmd = Stock.StockAdjustment.StockAdjustmentCommand.Create(myDBSetting);
            this.SetRecordCount(tb.Rows.Count);
            int i = 1;
            foreach (DataRow row in tb.Rows)
            {
                this.UpdateProgress(Localizer.GetString(RepostSalesAndPurchaseTransFormStringId.RepostStockAdjustment, row["DocNo"].ToString()), i++);

                Stock.StockAdjustment.StockAdjustment doc = cmd.Edit(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
                // The same self-assignment of Description used by the other document types,
                // followed directly by the keep-info flag and the save.
                doc.Description = doc.Description;
                doc.KeepLastModifiedInfo = true;
                doc.Save();
            }
        }

        /// <summary>
        /// Reposts stock transfers from the XFER table through StockTransferCommand, with the same
        /// short stock loop as adjustments.
        /// </summary>
        private void RepostST(DateTime fromDate, DateTime toDate)
        {
            // The table name here is XFER, although the checkbox and method use ST.
            DataTable tb = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM XFER WHERE DocDate>=@FromDate AND DocDate<=@ToDate ORDER BY DocDate, DocNo", false,
                new SqlParameter("@FromDate", fromDate), new SqlParameter("@ToDate", toDate));

            Stock.StockTransfer.StockTransferCommand cmd = Stock.StockTransfer.StockTransferCommand.Create(myDBSetting);
            this.SetRecordCount(tb.Rows.Count);
            int i = 1;
            foreach (DataRow row in tb.Rows)
            {
                this.UpdateProgress(Localizer.GetString(RepostSalesAndPurchaseTransFormStringId.RepostStockTransfer, row["DocNo"].ToString()), i++);

                Stock.StockTransfer.StockTransfer doc = cmd.Edit(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
                doc.Description = doc.Description;
                doc.KeepLastModifiedInfo = true;
                doc.Save();
            }
        }

        /// <summary>
        /// Reposts stock issues from the ISS table through StockIssueCommand, with the same short
        /// stock loop.
        /// </summary>
        private void RepostSI(DateTime fromDate, DateTime toDate)
        {
            // The table name here is ISS, although the checkbox and method use SI.
            DataTable tb = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM ISS WHERE DocDate>=@FromDate AND DocDate<=@ToDate ORDER BY DocDate, DocNo", false,
                new SqlParameter("@FromDate", fromDate), new SqlParameter("@ToDate", toDate));

            Stock.StockIssue.StockIssueCommand cmd = Stock.StockIssue.StockIssueCommand.Create(myDBSetting);
            this.SetRecordCount(tb.Rows.Count);
            int i = 1;
            foreach (DataRow row in tb.Rows)
            {
                this.UpdateProgress(Localizer.GetString(RepostSalesAndPurchaseTransFormStringId.RepostStockIssue, row["DocNo"].ToString()), i++);

                Stock.StockIssue.StockIssue doc = cmd.Edit(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
                doc.Description = doc.Description;
                doc.KeepLastModifiedInfo = true;
                doc.Save();
            }
        }

        /// <summary>
        /// Reposts stock receives from the RCV table through StockReceiveCommand. It is the last
        /// type the click handler may call, so its progress count is the one left on screen when
        /// the run ends with this type ticked.
        /// </summary>
        private void RepostSR(DateTime fromDate, DateTime toDate)
        {
            // The table name here is RCV, although the checkbox and method use SR.
            DataTable tb = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM RCV WHERE DocDate>=@FromDate AND DocDate<=@ToDate ORDER BY DocDate, DocNo", false,
                new SqlParameter("@FromDate", fromDate), new SqlParameter("@ToDate", toDate));

            Stock.StockReceive.StockReceiveCommand cmd = Stock.StockReceive.StockReceiveCommand.Create(myDBSetting);
            this.SetRecordCount(tb.Rows.Count);
            int i = 1;
            foreach (DataRow row in tb.Rows)
            {
                this.UpdateProgress(Localizer.GetString(RepostSalesAndPurchaseTransFormStringId.RepostStockReceive, row["DocNo"].ToString()), i++);

                Stock.StockReceive.StockReceive doc = cmd.Edit(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
                doc.Description = doc.Description;
                doc.KeepLastModifiedInfo = true;
                // Once this save returns for the last row, the click handler's finally block turns
                // date checking back on and the success message follows.
                doc.Save();
            }
        }
        #endregion

        
    }
}
