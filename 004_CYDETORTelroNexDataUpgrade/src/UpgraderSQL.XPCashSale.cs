/*
 * Copies cash sales from the source tables CS2 and CSDTL2 into the target database, one document
 * at a time, through the CashSale business object. Before the loop it loads, once, the existing
 * target DocNo and debtor AccNo values, and these lookups are not refreshed as documents are
 * saved. For each source header it loads the detail lines, makes sure a debtor exists, fills the
 * header, then either full-transfers the lines from a quotation, sales order or delivery order or
 * rebuilds them from the source detail rows. After that it adjusts small tax differences, checks
 * the net total against the stored amount, sets the payment fields and saves. Errors in one
 * document are logged, and the loop carries on unless the options say to stop.
 */
using System;
using System.Text;

using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Data.OleDb;

using DevExpress.XtraEditors;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales.CashSale;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.Debtor;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.Utils;
using System.IO;
using DevExpress.XtraGrid;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex.Invoicing.Sales.Quotation;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder;
using CYDETOR.TelroNex.Invoicing.Sales.CreditNote;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.DataUpgrade
{
    public partial class UpgraderSQL : Upgrader
    {
        #region Private Methods
           
        private void UpgradeXPCashSale()
        {
            string progressionLabel = UpgradeCashSaleName;

            // Headers are read in date and then number order, so cash sales are created in the
            // order they were issued.
            DataTable aDocumentTable = GetParadoxDocumentTable("SELECT * FROM CS2 ORDER BY CSaleDate, CSaleNo");
            // One command is reused for every document, and only its parameter is replaced each
            // time. ODBC binds the "?" placeholder by position, so the parameter name given later
            // does not matter.
            OdbcCommand aCmdDetailTable = new OdbcCommand("SELECT * FROM CSDTL2 WHERE CSaleKey=? ORDER BY Seq", this.myParadoxConn);
            DataTable aDetailTable = new DataTable();
            OdbcDataAdapter aDaDetailTable = new OdbcDataAdapter(aCmdDetailTable);

            // Every DocNo already in CS is loaded once, with DocNo as the primary key, so
            // Rows.Find is a keyed lookup. Documents found here are skipped, which lets an
            // interrupted upgrade be run again without duplicating what was already imported.
            SqlCommand aFindCmdCN = new SqlCommand("SELECT DocNo FROM CS", this.myConn);
            DataTable aDocNoTableCN = new DataTable();
            SqlDataAdapter aFindDaCN = new SqlDataAdapter(aFindCmdCN);
            aFindDaCN.Fill(aDocNoTableCN);
            aDocNoTableCN.PrimaryKey = new DataColumn[] { aDocNoTableCN.Columns["DocNo"] };


            // The same command and adapter are reused with new SQL to build a keyed set of
            // existing debtor account numbers. Like the DocNo set, it holds only what existed
            // before this run.
            aFindCmdCN.CommandText = "SELECT AccNo FROM DEBTOR";
            DataTable aFindDebtorTableCN = new DataTable();
            aFindDaCN.Fill(aFindDebtorTableCN);
            aFindDebtorTableCN.PrimaryKey = new DataColumn[] { aFindDebtorTableCN.Columns["AccNo"] };

            // Header and detail UDF column lists are fetched once and reused by every
            // CopyUDFFromDataRow call in the loop.
            CYDETOR.TelroNex.UDF.UDFColumn[] anUDFs = this.myUDFUtil.GetUDF("CS");
            CYDETOR.TelroNex.UDF.UDFColumn[] anDetailUDFs = this.myUDFUtil.GetUDF("CSDTL");

            // A single command object creates every cash sale. It is refreshed in the finally
            // block after each document is filled.
            CYDETOR.TelroNex.Invoicing.Sales.CashSale.CashSaleCommand aCashSaleCommand = CYDETOR.TelroNex.Invoicing.Sales.CashSale.CashSaleCommand.Create(this.myDBSetting);

            // Account number of the fallback debtor created for unknown debtor codes. An empty
            // value means none has been created yet, so at most one is created in a successful
            // run, and it is then shared by all later documents with unknown codes.
            string oldDebtorAccountNo = "";

            // The counter starts at 1 so the progress display shows the current document as "i of
            // docCount".
            int i = 1;
            int docCount = aDocumentTable.Rows.Count;
            SetProgressionAction(progressionLabel, ActionUpgrading);
            foreach (DataRow odbcRow in aDocumentTable.Rows)
            {                
                string documentNo = odbcRow["CSaleNo"].ToString();
                ShowUpgradeProgress(docCount, i++, progressionLabel + ":" + documentNo);
                if (myOption.LogDocumentNo)
                {
                    WriteErrorLog(progressionLabel + ":" + documentNo + "\n");
                }

                // Any exception thrown inside this try is logged per document in the catch below.
                // The loop then moves on to the next header unless StopWhenDocumentError is set.
                try
                {
                    if (aDocNoTableCN.Rows.Find(documentNo) != null) { continue; }
                    
                    try
                    {
                        // Clearing both the parameters and the table before the fill keeps one
                        // document's lines from leaking into the next one's detail set.
                        aCmdDetailTable.Parameters.Clear();
                        aCmdDetailTable.Parameters.AddWithValue("CSaleKey", Convert.ToInt32(odbcRow["CSaleKey"]));
                        aDetailTable.Clear();
                        aDaDetailTable.Fill(aDetailTable);
                    }
                    catch
                    {
                        // If the ODBC fetch fails for any reason, the lines are read again through
                        // a new OLE DB connection for this document only, using a named parameter.
                        // If this retry also throws, the exception reaches the outer catch and the
                        // document is logged as failed. The finally block still closes the
                        // connection.
                        OleDbConnection aOleDbConn = new OleDbConnection(this.myOleDbConnString);
                        try
                        {
                            aOleDbConn.Open();
                            OleDbCommand aCmdDetailTableOle = new OleDbCommand("SELECT * FROM CSDTL2 WHERE CSaleKey=@CSaleKey ORDER BY Seq", aOleDbConn);
                            aCmdDetailTableOle.Parameters.AddWithValue("@CSaleKey", Convert.ToInt32(odbcRow["CSaleKey"]));
                            OleDbDataAdapter aDaDetailTableOle = new OleDbDataAdapter(aCmdDetailTableOle);
                            aDetailTable.Clear();
                            aDaDetailTableOle.Fill(aDetailTable);
                        }
                        finally
                        {
                            aOleDbConn.Close();
                            aOleDbConn.Dispose();
                        }
                    }

                    #region Check DebtorCode
                    // An empty debtor code, or one not on file, needs the fallback debtor. The
                    // fallback is created the first time such a document is seen, and only if no
                    // fallback exists yet.
                    if (aFindDebtorTableCN.Rows.Find(odbcRow["DebtorCode"].ToString()) == null)
                    {
                        if (oldDebtorAccountNo.Length == 0)
                        {
                            string[] aControlAccounts = CYDETOR.TelroNex.GL.GL.Create(this.myDBSetting).GetDebtorControlAccounts();
                            // The first debtor control account is used. With none defined, the
                            // document cannot be given a debtor and is skipped. oldDebtorAccountNo
                            // then stays empty, so the next document with an unknown code tries
                            // again.
                            string aDebtorControlAccount = aControlAccounts.Length > 0 ? aControlAccounts[0] : "";
                            if (aDebtorControlAccount.Length == 0)
                            {
                                WriteErrorLog(Localizer.GetString(UpgraderString.DocNotUpgradedBecauseNoDebtorCode, progressionLabel, documentNo));
                                continue;
                            }
                            AccountCodeHelper aHelper = AccountCodeHelper.Create(this.myDBSetting);
                            DebtorDataAccess aDebtorDA = DebtorDataAccess.Create( myDBSetting);
                            DebtorEntity aDebtor = aDebtorDA.NewDebtor();
                            aDebtor.ControlAccount = aDebtorControlAccount;
                            aDebtor.CompanyName = "CASH SALE DEBTOR (AUTO-CREATED)";
                            // The new account number is generated from the control account and the
                            // fixed company name. The new debtor is not added to
                            // aFindDebtorTableCN, so later lookups still report the original code
                            // as missing and fall through to oldDebtorAccountNo.
                            aDebtor.AccNo = aHelper.GetNextDebtorCode(aDebtor.ControlAccount, aDebtor.CompanyName);
                            aDebtorDA.SaveDebtor( aDebtor, "ADMIN");
                            oldDebtorAccountNo = aDebtor.AccNo;
                        }
                    }
                    #endregion

                    AddToSalesAgent(odbcRow[UpgradeAgentName].ToString());
                    AddToTerms(odbcRow["DisplayTerm"].ToString());

                    // A new cash sale comes from the shared command. Its master table already
                    // holds the header row that is used directly below.
                    CashSale aCashSale = aCashSaleCommand.AddNew();

                    // With this set to false, the AddNew detail lines can keep subtotals taken
                    // from the source Extension column.
                    aCashSale.SetSubTotalToNullWhenAllNull = false;

                    aCashSale.IsAllowSuspendedAcc = true;  //import even if is suspended, as the old AC4 did not check suspended debtor

                    // Both credit checks are routed to NoCreditControl, so an import that breaches
                    // a debtor's limits still calls the handler instead of stopping at the check.
                    aCashSale.ViolateCreditLimitEvent += new ViolateCreditLimitEventHandler(NoCreditControl);
                    aCashSale.ViolateOverdueLimitEvent += new ViolateOverdueLimitEventHandler(NoCreditControl);

                    DataRow headerRow = aCashSale.DataTableMaster.Rows[0];

                    // The payment window event is handled by MakePayment. The myPayment fields it
                    // can use are assigned just before Save, so they hold this document's values
                    // whenever the event is raised during the save.
                    aCashSale.OpenPaymentWindowEvent += new OpenPaymentWindowEventHandler(MakePayment);
                    aCashSale.PaymentMode = 3;

                    // Net-total calculation stays off while header and detail values are assigned.
                    // It is turned back on in the finally block, whether filling succeeds or
                    // throws.
                    aCashSale.DisableCalcNetTotal();

                    // Set only when a rebuilt detail line gets a GST tax type. It gates the tax
                    // rounding adjustment after the document is filled.
                    bool hasTax = false;

                    // The source creator ID is converted once and used as the user for Save.
                    string userId = ConvertUserID( odbcRow["CreatedUserID"].ToString());

                    try
                    {
                        aCashSale.DocNo = Convert.ToDBString(odbcRow["CSaleNo"]);
                        // ConvertToValidDBDateTime receives a "label:docNo" context and a field
                        // caption along with the date, so any problem it reports can point to this
                        // document and field.
                        aCashSale.DocDate = ConvertToValidDBDateTime(progressionLabel + ":" + documentNo, Localizer.GetString(UpgraderString.DocumentDate), Convert.ToDBDateTime(odbcRow["CSaleDate"]));                        
                        // An empty code, or one that is not on file, uses the fallback debtor.
                        // A code that is on file is kept as it stands.
                        if (aFindDebtorTableCN.Rows.Find(odbcRow["DebtorCode"].ToString()) == null)
                        {
                            // This is never empty here: when no fallback debtor could be created,
                            // the document was already skipped above.
                            aCashSale.DebtorCode = oldDebtorAccountNo;
                        }
                        else
                        {
                            aCashSale.DebtorCode = Convert.ToDBString(odbcRow["DebtorCode"]);
                        }
                        aCashSale.DebtorName = Convert.ToDBString(odbcRow["DebtorName"]);
                        aCashSale.PostToStock = Convert.ToBoolean(odbcRow["PostToStock"]);
                        aCashSale.PostToGL = Convert.ToBoolean(odbcRow["PostToGL"]);
                        aCashSale.Phone1 = Convert.ToDBString(odbcRow["Phone1"]);
                        aCashSale.Fax1 = Convert.ToDBString(odbcRow["Fax1"]);
                        aCashSale.Attention = Convert.ToDBString(odbcRow["Attention"]);
                        aCashSale.Ref = Convert.ToDBString(odbcRow["Ref"]);
                        aCashSale.Description = Convert.ToDBString(odbcRow["Description"]);
                        aCashSale.DisplayTerm = ConvertToDisplayTerm(odbcRow["DisplayTerm"]);

                        if (odbcRow[UpgradeAgentName].ToString().Length > 0)
                        {
                            aCashSale.Agent = Convert.ToDBString(odbcRow[UpgradeAgentName]);
                        }

                        // The branch is looked up with the original source debtor code, even when
                        // the document was assigned the fallback debtor.
                        aCashSale.BranchCode = ConvertToBranchCode(odbcRow["DebtorCode"].ToString(), odbcRow["BranchName"].ToString());

                        aCashSale.InvAddr1 = Convert.ToDBString(odbcRow["InvAddr1"]);
                        aCashSale.InvAddr2 = Convert.ToDBString(odbcRow["InvAddr2"]);
                        aCashSale.InvAddr3 = Convert.ToDBString(odbcRow["InvAddr3"]);
                        aCashSale.InvAddr4 = Convert.ToDBString(odbcRow["InvAddr4"]);
                        aCashSale.DeliverAddr1 = Convert.ToDBString(odbcRow["DeliverAddr1"]);
                        aCashSale.DeliverAddr2 = Convert.ToDBString(odbcRow["DeliverAddr2"]);
                        aCashSale.DeliverAddr3 = Convert.ToDBString(odbcRow["DeliverAddr3"]);
                        aCashSale.DeliverAddr4 = Convert.ToDBString(odbcRow["DeliverAddr4"]);
                        aCashSale.DeliverPhone1 = Convert.ToDBString(odbcRow["DeliverPhone1"]);
                        aCashSale.DeliverFax1 = Convert.ToDBString(odbcRow["DeliverFax1"]);
                        aCashSale.DeliverContact = Convert.ToDBString(odbcRow["DeliverContact"]);
                        aCashSale.SalesExemptionNo = Convert.ToDBString(odbcRow["ExemptNo"]);
                        aCashSale.SalesExemptionExpiryDate = ConvertToValidDBDateTime(progressionLabel + ":" + documentNo, Localizer.GetString(UpgraderString.SalesExemptionExpiryDate), Convert.ToDBDateTime(odbcRow["ExpiryDate"]));
                        // The source's local currency code becomes the target's local currency at
                        // a fixed rate of 1. Any other currency keeps its code and the stored
                        // rate, rounded to the currency-rate precision.
                        if (odbcRow["CurrencyCode"].ToString() == OldLocalCurrency)
                        {
                            aCashSale.CurrencyCode = this.myLocalCurrencyCode;                            
                            aCashSale.CurrencyRate = 1;
                        }
                        else
                        {
                            aCashSale.CurrencyCode = Convert.ToDBString(odbcRow["CurrencyCode"]);
                            aCashSale.CurrencyRate = myDecimalSetting.RoundToCurrencyRateDBDecimal(odbcRow["CurrencyRate"]);                            
                        }
                        aCashSale.Note = Convert.ToDBString(odbcRow["Note"]);
                        // PrintCount and Cancelled are written straight to the header row.
                        // Cancelled is converted to the boolean-text form the column stores.
                        headerRow["PrintCount"] = Convert.ToInt16(odbcRow["PrintCount"]);
                        headerRow["Cancelled"] = Convert.ToBooleanText(odbcRow["Cancelled"]);                        
                        aCashSale.ExternalLinkText = Convert.ToDBString(odbcRow["ExternalLink"]);
                        aCashSale.RefDocNo = Convert.ToDBString(odbcRow["RefDocNo"]);
                        aCashSale.CanSync = Convert.ToBoolean(odbcRow["CanSync"]);
                        CopyUDFFromDataRow(anUDFs, odbcRow, aCashSale.DataTableMaster.Rows[0]);

                        // Full-transfer state: aNeedAddItem stays true unless transferred lines
                        // are kept. isFullTransferHeader marks rebuilt lines as coming from a
                        // transfer. aFullTransferDesc defaults to "QT" and is changed to "SO" or
                        // "DO" below. aDocKey starts at -1, meaning no source document was found.
                        bool aNeedAddItem = true;
                        bool isFullTransferHeader = false;
                        string aFullTransferOption = odbcRow["From_DocType"].ToString();
                        string aFullTransferDesc = "QT";
                        string aFullTransferDocNo = odbcRow["From_DocNo"].ToString();
                        long aDocKey = -1;
                        // Only source types D, S and Q with a non-empty source document number try
                        // a transfer. Any other value imports the document as a stand-alone cash
                        // sale.
                        if (aFullTransferOption == "D" || aFullTransferOption == "S" || aFullTransferOption == "Q")
                        {
                            if (odbcRow["From_DocNo"].ToString().Length > 0)
                            {
                                string aDocType = "";
                                if (aFullTransferOption == "Q")
                                {
                                    aDocType = Localizer.GetString(UpgraderString.Quotation_);
                                    aDocKey = GetQuotationDocKey(aFullTransferDocNo);
                                    // A negative key means the source document is not in the
                                    // target. It is logged, and the cash sale is imported
                                    // stand-alone from its own detail rows.
                                    if (aDocKey < 0)
                                    {
                                        WriteErrorLog(Localizer.GetString(UpgraderString.DocFullTransferredFromQT_NotExistInSystem_ImportAsStandDoc, progressionLabel, documentNo, aFullTransferDocNo));
                                    }
                                }
                                else if (aFullTransferOption == "S")
                                {
                                    aDocType = Localizer.GetString(UpgraderString.SalesOrder_);
                                    aFullTransferDesc = "SO";
                                    aDocKey = GetSalesOrderDocKey(aFullTransferDocNo);
                                    if (aDocKey < 0)
                                    {
                                        WriteErrorLog(Localizer.GetString(UpgraderString.DocFullTransferredFromSO_NotExistInSystem_ImportAsStandDoc, progressionLabel, documentNo, aFullTransferDocNo));
                                    }
                                }
                                else if (aFullTransferOption == "D")
                                {
                                    aDocType = Localizer.GetString(UpgraderString.DeliveryOrder_);
                                    aFullTransferDesc = "DO";
                                    aDocKey = GetDeliveryOrderDocKey(aFullTransferDocNo);
                                    if (aDocKey < 0)
                                    {
                                        WriteErrorLog(Localizer.GetString(UpgraderString.DocFullTransferredFromDO_NotExistInSystem_ImportAsStandDoc, progressionLabel, documentNo, aFullTransferDocNo));
                                    }
                                }
                                // Only a positive key attempts the transfer. A key of 0 neither
                                // logs nor transfers, and the lines come from the source detail
                                // rows.
                                if (aDocKey > 0)
                                {
                                    // The default covers "D", because S and Q are the only cases
                                    // reassigned below.
                                    TransferFrom aTransferType = TransferFrom.DeliveryOrder;
                                    if (aFullTransferOption == "S")
                                    {
                                        aTransferType = TransferFrom.SalesOrder;
                                    }
                                    else if (aFullTransferOption == "Q")
                                    {
                                        aTransferType = TransferFrom.Quotation;
                                    }
                                    try
                                    {
                                        // A false return is turned into an exception so that it
                                        // goes through the same catch, and the same
                                        // ImportAsNormalItemWhenFullTransferFails handling, as a
                                        // thrown error.
                                        if (!aCashSale.FullTransfer(new string[] { odbcRow["From_DocNo"].ToString() }, aTransferType, FullTransferOption.IncludeFOC, false))
                                        {
                                            throw new Exception(string.Format("From_DocNo '{0}' not found", odbcRow["From_DocNo"].ToString()));
                                        }

                                        // Turning calculation on and straight off again brings
                                        // NetTotal up to date with the transferred lines.
                                        // Calculation then stays frozen for the remaining changes.
                                        aCashSale.EnableCalcNetTotal();
                                        aCashSale.DisableCalcNetTotal();

                                        // Set before the total check, so that if the transferred
                                        // lines are discarded, the rebuilt lines below still carry
                                        // the full-transfer markers for this source document.
                                        isFullTransferHeader = true;

                                        decimal aDocumentAmt = this.myDecimalSetting.RoundCurrency(odbcRow["CSaleAmt"]);
                                        // If the transferred lines do not add up to the stored
                                        // amount, they are dropped. aNeedAddItem stays true, so
                                        // the lines are rebuilt from the source detail rows
                                        // instead. For example, a transfer giving 105.00 against a
                                        // stored 100.00 is logged and rebuilt.
                                        if ((decimal)aCashSale.NetTotal != aDocumentAmt)
                                        {
                                            string aMessage = Localizer.GetString(UpgraderString.DocFullTransferredFrom_NetTotalNotSame_ReimportDetails,
                                                progressionLabel,
                                                documentNo,
                                                aDocType,
                                                aFullTransferDocNo,
                                                aCashSale.NetTotal.ToString(),
                                                this.myDecimalSetting.FormatCurrency(aDocumentAmt));
                                            WriteErrorLog(aMessage);
                                            aCashSale.DataTableDetail.Clear();
                                        }
                                        else
                                        {
                                            if (anDetailUDFs.Length > 0)
                                            {
                                                // Detail UDFs are paired by row position,
                                                // transferred row n with source row n. A count
                                                // mismatch is logged, and copying stops at the
                                                // shorter of the two sets.
                                                if (aCashSale.DataTableDetail.Rows.Count != aDetailTable.Rows.Count)
                                                {
                                                    WriteErrorLog(Localizer.GetString(UpgraderString.DocNewDetailCountAndOldDetailCountNotSame, progressionLabel, documentNo));
                                                }
                                                for (int aRowIndex = 0; aRowIndex < aCashSale.DataTableDetail.Rows.Count && aRowIndex < aDetailTable.Rows.Count; aRowIndex++)
                                                {
                                                    DataRow aRow1 = aCashSale.DataTableDetail.Rows[aRowIndex];
                                                    DataRow aRow2 = aDetailTable.Rows[aRowIndex];
                                                    CopyUDFFromDataRow(anDetailUDFs, aRow2, aRow1);
                                                }
                                            }
                                            // The header's PO number and order date are copied
                                            // onto every transferred line. The date is validated
                                            // first and stored as a database object, so an empty
                                            // date can be stored as a database null.
                                            foreach (DataRow dr in aCashSale.DataTableDetail.Rows)
                                            {
                                                dr["YourPONo"] = odbcRow["YourPONo"];
                                                dr["YourPODate"] = Convert.ToDBObject(ConvertToValidDBDateTime(progressionLabel + ":" + documentNo, Localizer.GetString(UpgraderString.YourPODate), Convert.ToDBDateTime(odbcRow["OrderDate"])));
                                            }
                                            aNeedAddItem = false;
                                        }
                                    }
                                    catch (Exception exp)
                                    {
                                        // With the option on, a failed transfer is logged, any
                                        // transferred lines are cleared, and the document is
                                        // rebuilt from source lines. isFullTransferHeader stays
                                        // false if the failure happened before it was set. With
                                        // the option off, the exception reaches the outer catch.
                                        if (this.myOption.ImportAsNormalItemWhenFullTransferFails)
                                        {
                                            WriteErrorLog(Localizer.GetString(UpgraderString.DocFullTransferredFrom_GetException,
                                                progressionLabel,
                                                documentNo,
                                                aDocType,
                                                aFullTransferDocNo,
                                                exp.Message));
                                            aCashSale.DataTableDetail.Clear();
                                        }
                                        else
                                        {
                                            throw;
                                        }
                                    }
                                }
                            }
                        }

                        // Lines are rebuilt from the source detail rows when no transfer was
                        // tried, when the transfer failed, or when its total did not match.
                        if (aNeedAddItem)
                        {
                            foreach (DataRow aDetailRow in aDetailTable.Rows)
                            {
                                CYDETOR.TelroNex.Invoicing.Sales.CashSale.CashSaleDetail detail = aCashSale.AddDetail();

                                detail.Numbering = Convert.ToDBString(aDetailRow["Numbering"]);


                                detail.ItemCode = Convert.ToDBString(aDetailRow["ItemCode"]);
                                detail.Location = ConvertToLocation(aDetailRow["Location"]);

                                detail.Description = Convert.ToDBString(aDetailRow["Memo"]);
                                detail.FurtherDescription = Convert.ToDBString(aDetailRow["LongDescription"]);
                                detail.OurDONo = Convert.ToDBString(odbcRow["OurDONo"]);
                                detail.YourPONo = Convert.ToDBString(odbcRow["YourPONo"]);
                                detail.YourPODate = ConvertToValidDBDateTime(Localizer.GetString(UpgraderString.DocAtItemCode, progressionLabel, documentNo, aDetailRow["ItemCode"].ToString()), Localizer.GetString(UpgraderString.YourPODate), Convert.ToDBDateTime(odbcRow["OrderDate"]));
                                detail.ProjNo = ConvertToProject(aDetailRow["ProjNo"], aDetailRow["Job"], odbcRow["ProjNo"], odbcRow["Job"]);
                                
                                // An item code not found in myItemUOMTable is cleared to DBNull,
                                // so the line is kept as a non-item line. A known item takes its
                                // UOM from that table, and the source UOM goes to UserUOM.
                                if (detail.ItemCode != DBNull.Value)
                                {
                                    DataRow aItemUOMRow = this.myItemUOMTable.Rows.Find(detail.ItemCode.ToString());
                                    if (aItemUOMRow == null)
                                    {
                                        detail.ItemCode = DBNull.Value;
                                    }
                                    else
                                    {
                                        detail.UOM = Convert.ToDBString(aItemUOMRow["UOM"]);
                                    }
                                }
                                detail.UserUOM = Convert.ToDBString(aDetailRow["UOM"]);
                                detail.Qty = this.myDecimalSetting.RoundToQuantityDBDecimal(aDetailRow["Qty"]);                           
                                detail.UnitPrice = this.myDecimalSetting.RoundToSalesPriceDBDecimal(aDetailRow["UnitPrice"]);

                                // A discount is assigned only when PreprocessDiscount returns a
                                // non-empty string. Otherwise the line keeps its default discount.
                                string aDiscount = PreprocessDiscount(aDetailRow["Discount"].ToString());
                                if (aDiscount.Length > 0)
                                {
                                    detail.Discount = aDiscount;
                                }
                                detail.DiscountAmt = this.myDecimalSetting.RoundToCurrencyDBDecimal(aDetailRow["ItemDiscount"]);
                                
                                // A GST tax type is used only when one can be derived from the
                                // line option and header rate, and the header GST amount is
                                // positive. In every other case the line keeps the source TaxType.
                                string aGSTOption = GetGSTTaxType(aDetailRow["GSTOption"].ToString(), Convert.ToDecimal(odbcRow["GSTRate"]), true);
                                if (aGSTOption.Length > 0 && Convert.ToDecimal(odbcRow["GST"]) > 0)
                                {
                                    detail.TaxType = aGSTOption;
                                    hasTax = true;
                                }
                                else
                                {
                                    detail.TaxType = Convert.ToDBString(aDetailRow["TaxType"]);
                                }
                                // The subtotal comes from the source extension column, rounded to
                                // currency precision, rather than from quantity times price.
                                detail.SubTotal = this.myDecimalSetting.RoundToCurrencyDBDecimal(aDetailRow["Extension"]);

                                detail.PrintOut = Convert.ToBoolean(aDetailRow["PrintOut"]);

                                detail.AccNo = Convert.ToDBString(aDetailRow["GLCode"]);

                                // Lines rebuilt after a failed or mismatched transfer still record
                                // their source. For example, sales order key 1234 gives a
                                // FullTransferFromDocList value of "SO1234". The key is always
                                // positive here, because isFullTransferHeader is set only after a
                                // positive key.
                                if (isFullTransferHeader)
                                {
                                    detail.DetailRow["FullTransferOption"] = '1';
                                    detail.DetailRow["FromDocType"] = aFullTransferDesc;
                                    detail.DetailRow["FromDocNo"] = aFullTransferDocNo;
                                    detail.DetailRow["FullTransferFromDocList"] = aFullTransferDesc + aDocKey.ToString();
                                }

                                CopyUDFFromDataRow(anDetailUDFs, aDetailRow, detail.DetailRow);
                            }
                        }                        

                        // Footer discount, sales tax and miscellaneous charge are imported only
                        // when the option is set. Each parameter or amount is assigned only when
                        // the source value is not null.
                        if (this.myOption.ImportSalesFooter)
                        {
                            if (odbcRow["DiscountPercent"] != DBNull.Value)
                            {
                                aCashSale.Footer1Param = myDecimalSetting.RoundToSalesFooter1ParamDBDecimal(odbcRow["DiscountPercent"]);
                            }
                            if (odbcRow["DiscountAmt"] != DBNull.Value)
                            {
                                aCashSale.Footer1Amt = myDecimalSetting.RoundToCurrencyDBDecimal(odbcRow["DiscountAmt"]);
                            }
                            if (odbcRow["SalesTaxPercent"] != DBNull.Value)
                            {
                                aCashSale.Footer2Param = myDecimalSetting.RoundToSalesFooter2ParamDBDecimal(odbcRow["SalesTaxPercent"]);
                            }
                            if (odbcRow["SalesTaxAmt"] != DBNull.Value)
                            {
                                aCashSale.Footer2Amt = myDecimalSetting.RoundToCurrencyDBDecimal(odbcRow["SalesTaxAmt"]);
                            }
                            if (odbcRow["MiscChargePercent"] != DBNull.Value)
                            {
                                aCashSale.Footer3Param = myDecimalSetting.RoundToSalesFooter3ParamDBDecimal(odbcRow["MiscChargePercent"]);
                            }
                            if (odbcRow["MiscChargeAmt"] != DBNull.Value)
                            {
                                aCashSale.Footer3Amt = myDecimalSetting.RoundToCurrencyDBDecimal(odbcRow["MiscChargeAmt"]);
                            }
                        }

                    }
                    finally
                    {
                        // This runs even when filling throws. The command is refreshed and
                        // net-total calculation is turned back on, so Tax and NetTotal below
                        // reflect all lines.
                        aCashSaleCommand.Refresh();
                        aCashSale.EnableCalcNetTotal();
                    }

                    // Only a difference under 0.06 is corrected, by moving it onto one line's tax.
                    // For example, a stored GST of 10.00 against a computed 10.03 takes line tax
                    // 2.50 down to 2.47. Lines are tried from last to first, and the first one
                    // whose new tax stays between 0 and its subtotal is used. Larger differences
                    // are left for the net-total check below.
                    if (hasTax)
                    {
                        decimal aOldTaxAmt = Convert.ToDecimal(odbcRow["GST"]);
                        decimal aDiff = Math.Abs(aOldTaxAmt - (decimal)aCashSale.Tax);
                        if (aDiff != 0)
                        {
                            if (aDiff < 0.06m)
                            {
                                for (int aTaxRowIndex = aCashSale.DataTableDetail.Rows.Count - 1; aTaxRowIndex >= 0; aTaxRowIndex--)
                                {
                                    DataRow aDataRow = aCashSale.DataTableDetail.Rows[aTaxRowIndex];
                                    decimal aTaxAmt = Convert.ToDecimal(aDataRow["Tax"]) + aOldTaxAmt - (decimal)aCashSale.Tax;
                                    if (aTaxAmt >= 0 && aTaxAmt <= Convert.ToDecimal(aDataRow["SubTotal"]))
                                    {
                                        aDataRow["Tax"] = aTaxAmt;
                                        aCashSale.Tax = aOldTaxAmt;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    
                    // A net-total mismatch is only logged. The document is still saved with the
                    // newly computed totals.
                    decimal aOldNetTotal = this.myDecimalSetting.RoundCurrency(odbcRow["CSaleAmt"]);
                    if ((decimal)aCashSale.NetTotal != aOldNetTotal)
                    {
                        string aMessage = Localizer.GetString(UpgraderString.NetTotalNotSame_NewNetTotal_OldNetTotal,
                            progressionLabel,
                            documentNo,
                            aCashSale.NetTotal.ToString(),
                            aOldNetTotal.ToString());
                        WriteErrorLog(aMessage);
                    }

                    // These fields carry this document's payment details to the payment handler.
                    // The amount paid is the stored source total, not the recalculated NetTotal.
                    myPaymentDocNo = odbcRow["CSaleNo"].ToString();
                    myPaymentDate = (DateTime)Convert.ToDBDateTime(odbcRow["CSaleDate"]);
                    myPaymentMethod = odbcRow["PaymentMethod"].ToString();
                    myPaymentChequeNo = odbcRow["Number"].ToString();
                    myPaymentBy = odbcRow["PaymentBy"].ToString();
                    myPaymentAmount = aOldNetTotal;
                    myPaymentBankChargeAmount = Convert.ToDecimal(odbcRow["BankChargeAmt"]);

                    // Saving is the last step. A save error reaches the catch below, and the
                    // document number then appears in the error log.
                    aCashSale.Save(userId);

                    
                }
                catch (Exception ex)
                {
                    // The stack trace is added to the message only when ShowStackTrace is on.
                    string aStackTrace = myOption.ShowStackTrace ? ex.StackTrace + "\n" : "";
                    string aErrorMsg = Localizer.GetString(UpgraderString.ErrorMessage, progressionLabel, documentNo, ex.Message, aStackTrace);
                    WriteErrorLog(aErrorMsg);

                    // Rethrowing ends the whole upgrade at the first failed document. Otherwise
                    // the loop continues with the next header.
                    if (this.myOption.StopWhenDocumentError)
                    {
                        throw;
                    }
                }
            }
            // Reached only when the loop finishes without a rethrow, so the completed state is
            // never shown after a stopping error.
            SetProgressionAction(progressionLabel, ActionCompleted);
        }
        #endregion
    }
}
