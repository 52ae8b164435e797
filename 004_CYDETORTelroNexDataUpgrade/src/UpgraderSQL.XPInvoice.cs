/*
 * Copies sales invoices from the Paradox tables INV2 (headers) and INVDTL2 (lines) into the target
 * SQL database, creating each one through the invoice command's AddNew and Save. Invoice numbers
 * already in IV before the run are skipped, so a rerun only adds invoices not yet present. An
 * invoice with a quotation, sales order or delivery order source is first rebuilt by full transfer
 * from that document. If the source is missing, the transfer fails under the fallback option, or
 * its total differs from the old amount, the lines are rebuilt from the old detail rows instead.
 * Net total calculation stays off while fields are set and is turned back on before the GST
 * rounding fix, the total check and the save.
 */
using System;
using System.Text;
using DevExpress.XtraEditors;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;

using CYDETOR;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.SearchFilter;
using en = CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using UDF = CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.XtraUtils;
using System.Data.OleDb;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.DataUpgrade
{
    public partial class UpgraderSQL : Upgrader
    {
        #region Upgrade

        /// <summary>
        /// Processes every INV2 header in one pass. An error in one invoice is logged, and the loop
        /// goes on to the next header unless StopWhenDocumentError is set, in which case the error
        /// ends the whole upgrade.
        /// </summary>
        private void UpgradeXPInvoice()
        {
            //Paradox database
            string myUpgradeDocName = UpgradeInvoiceName;
            // Ordering by date and then number creates invoices in issue order; two invoices on
            // the same day are added by ascending InvoiceNo.
            DataTable dtMaster = GetParadoxDocumentTable("SELECT * FROM INV2 ORDER BY InvoiceDate, InvoiceNo");
            // The positional ? parameter is bound again for each header. This command, dtDetail
            // and dtlDA are reused for every invoice, so after each fill dtDetail holds only the
            // current invoice's lines in Seq order.
            OdbcCommand dtlCmd = new OdbcCommand("SELECT * FROM INVDTL2 WHERE InvKey=? ORDER BY Seq", myParadoxConn);
            DataTable dtDetail = new DataTable();
            OdbcDataAdapter dtlDA = new OdbcDataAdapter(dtlCmd);

            //Telronex SQL database
            SqlCommand checkCmd = new SqlCommand("SELECT DocNo FROM IV", myConn);
            DataTable dtCheck = new DataTable();
            SqlDataAdapter checkDA = new SqlDataAdapter(checkCmd);
            checkDA.Fill(dtCheck);
            // Find needs a primary key and throws without one. Keying on DocNo lets each header be
            // checked against the existing numbers.
            dtCheck.PrimaryKey = new DataColumn[] { dtCheck.Columns["DocNo"] };

            // The master and detail UDF column lists are read once and then used to copy those
            // columns from old rows onto new rows, both here and in the transfer branch.
            UDF.UDFColumn[] masterUDFs = myUDFUtil.GetUDF("IV");
            UDF.UDFColumn[] detailUDFs = myUDFUtil.GetUDF("IVDTL");

            //Conversion
            en.InvoiceCommand myCommand = en.InvoiceCommand.Create(myDBSetting);

            // count starts at 1 and is post-incremented, so the first header reports 1 of
            // transTotalRecord.
            int count = 1;
            int transTotalRecord = dtMaster.Rows.Count;
            SetProgressionAction(myUpgradeDocName, ActionUpgrading);
            foreach (DataRow row in dtMaster.Rows)
            {
                string docNo = row["InvoiceNo"].ToString();
                // Progress moves before the existing-number check, so skipped invoices still count
                // toward the total.
                ShowUpgradeProgress(transTotalRecord, count++, myUpgradeDocName + ":" + docNo);
                if (myOption.LogDocumentNo)
                    WriteErrorLog(myUpgradeDocName + ":" + docNo + "\n");
                try
                {
                    DataRow findRow = dtCheck.Rows.Find(docNo);
                    // continue inside the try skips an existing invoice without writing to the
                    // error log.
                    if (findRow != null) continue; //already upgrade
                    try
                    {
                        // Clearing first keeps exactly one InvKey bound. For example, a header
                        // with InvKey 17 fills dtDetail with the INVDTL2 rows whose InvKey is 17.
                        dtlCmd.Parameters.Clear();
                        dtlCmd.Parameters.AddWithValue("InvKey", Convert.ToInt32(row["InvKey"]));
                        // Fill appends rows to a table, so clearing first keeps the previous
                        // invoice's lines out.
                        dtDetail.Clear();
                        dtlDA.Fill(dtDetail);
                    }
                    catch
                    {
                        // If the ODBC fill throws, the same query is retried on a new OLE DB
                        // connection opened just for this invoice. If this attempt also fails, the
                        // outer catch logs the invoice as an error.
                        OleDbConnection paradoxConn = new OleDbConnection(myOleDbConnString);
                        try
                        {
                            paradoxConn.Open();
                            OleDbCommand oleCmd = new OleDbCommand("SELECT * FROM INVDTL2 WHERE InvKey=@InvKey ORDER BY Seq", paradoxConn);
                            oleCmd.Parameters.AddWithValue("@InvKey", Convert.ToInt32(row["InvKey"]));
                            OleDbDataAdapter oleDA = new OleDbDataAdapter(oleCmd);
                            dtDetail.Clear();
                            oleDA.Fill(dtDetail);
                        }
                        finally
                        {
                            // Runs in finally, so the per-invoice connection is closed and
                            // disposed whether or not the fill succeeds.
                            paradoxConn.Close();
                            paradoxConn.Dispose();
                        }
                    }
                    // The header's agent and term values are passed on before the document is
                    // built; both are set on the document further down.
                    AddToSalesAgent(row[UpgradeAgentName].ToString());
                    AddToTerms(row["DisplayTerm"].ToString());

                    // masterRow is the first row of the new document's master table. It is used
                    // below for PrintCount and Cancelled, which are written by column name.
                    en.Invoice myDoc = myCommand.AddNew();
                    myDoc.SetSubTotalToNullWhenAllNull = false;
                    myDoc.IsAllowSuspendedAcc = true;
                    // Credit-limit and overdue-limit events both go to NoCreditControl while these
                    // invoices are saved.
                    myDoc.ViolateCreditLimitEvent += new CYDETOR.TelroNex.Invoicing.Sales.ViolateCreditLimitEventHandler(NoCreditControl);
                    myDoc.ViolateOverdueLimitEvent += new CYDETOR.TelroNex.Invoicing.Sales.ViolateOverdueLimitEventHandler(NoCreditControl);
                    DataRow masterRow = myDoc.DataTableMaster.Rows[0];
                    // Stops net total recalculation while fields and lines are filled. The finally
                    // block turns it back on, and the transfer branch switches it on and off once
                    // to get a fresh NetTotal.
                    myDoc.DisableCalcNetTotal();

                    // Set only when a manually imported line gets a GST tax type. It gates the tax
                    // rounding fix after the finally block.
                    bool foundGST = false;
                    // Converted before the try because Save, outside the try, needs it.
                    string createdUserID = ConvertUserID(row["CreatedUserID"].ToString());
                    try
                    {
                        myDoc.DocNo = Convert.ToDBString(row["InvoiceNo"]);
                        // The invoice name and number are passed as context for
                        // ConvertToValidDBDateTime, which receives the document name, a field
                        // label and the old date.
                        myDoc.DocDate = ConvertToValidDBDateTime(myUpgradeDocName + ":" + docNo, Localizer.GetString(UpgraderString.DocumentDate), Convert.ToDBDateTime(row["InvoiceDate"]));
                        myDoc.DebtorCode = Convert.ToDBString(row["DebtorCode"]);
                        myDoc.DebtorName = Convert.ToDBString(row["DebtorName"]);
                        myDoc.PostToStock = Convert.ToBoolean(row["PostToStock"]);
                        myDoc.PostToGL = Convert.ToBoolean(row["PostToGL"]);
                        myDoc.Phone1 = Convert.ToDBString(row["Phone1"]);
                        myDoc.Fax1 = Convert.ToDBString(row["Fax1"]);
                        myDoc.Attention = Convert.ToDBString(row["Attention"]);
                        myDoc.Ref = Convert.ToDBString(row["Ref"]);
                        myDoc.Description = Convert.ToDBString(row["Description"]);
                        myDoc.DisplayTerm = ConvertToDisplayTerm(row["DisplayTerm"]);
                        // An empty agent leaves the document's Agent as AddNew set it.
                        if (row[UpgradeAgentName].ToString().Length > 0)
                            myDoc.Agent = Convert.ToDBString(row[UpgradeAgentName]);
                        // The branch is looked up from the debtor code together with the old
                        // branch name, not from a stored branch code.
                        myDoc.BranchCode = ConvertToBranchCode(row["DebtorCode"].ToString(), row["BranchName"].ToString());
                        myDoc.InvAddr1 = Convert.ToDBString(row["InvAddr1"]);
                        myDoc.InvAddr2 = Convert.ToDBString(row["InvAddr2"]);
                        myDoc.InvAddr3 = Convert.ToDBString(row["InvAddr3"]);
                        myDoc.InvAddr4 = Convert.ToDBString(row["InvAddr4"]);
                        myDoc.DeliverAddr1 = Convert.ToDBString(row["DeliverAddr1"]);
                        myDoc.DeliverAddr2 = Convert.ToDBString(row["DeliverAddr2"]);
                        myDoc.DeliverAddr3 = Convert.ToDBString(row["DeliverAddr3"]);
                        myDoc.DeliverAddr4 = Convert.ToDBString(row["DeliverAddr4"]);
                        myDoc.DeliverPhone1 = Convert.ToDBString(row["DeliverPhone1"]);
                        myDoc.DeliverFax1 = Convert.ToDBString(row["DeliverFax1"]);
                        myDoc.DeliverContact = Convert.ToDBString(row["DeliverContact"]);

                        myDoc.SalesExemptionNo = Convert.ToDBString(row["ExemptNo"]);
                        myDoc.SalesExemptionExpiryDate = ConvertToValidDBDateTime(myUpgradeDocName + ":" + docNo, Localizer.GetString(UpgraderString.SalesExemptionExpiryDate), Convert.ToDBDateTime(row["ExpiryDate"]));
                        // The old local currency code becomes the new local currency at rate 1.
                        // Any other code keeps its value and gets its old rate rounded to
                        // currency-rate precision.
                        if (row["CurrencyCode"].ToString() == OldLocalCurrency)
                        {
                            myDoc.CurrencyCode = myLocalCurrencyCode;
                            myDoc.CurrencyRate = 1;
                        }
                        else
                        {
                            myDoc.CurrencyCode = Convert.ToDBString(row["CurrencyCode"]);
                            myDoc.CurrencyRate = myDecimalSetting.RoundToCurrencyRateDBDecimal(row["CurrencyRate"]);
                        }
                        myDoc.Note = Convert.ToDBString(row["Note"]);
                        // PrintCount and Cancelled are written straight into the master row;
                        // Cancelled passes through ToBooleanText.
                        masterRow["PrintCount"] = Convert.ToInt16(row["PrintCount"]);
                        masterRow["Cancelled"] = Convert.ToBooleanText(row["Cancelled"]);
                        myDoc.Transferable = true;
                        myDoc.ExternalLinkText = Convert.ToDBString(row["ExternalLink"]);
                        myDoc.RefDocNo = Convert.ToDBString(row["RefDocNo"]);
                        myDoc.CanSync = Convert.ToBoolean(row["CanSync"]);
                        CopyUDFFromDataRow(masterUDFs, row, myDoc.DataTableMaster.Rows[0]);

                        // importManually turns false only after a full transfer whose total
                        // matches. fullTransferred stays true even if the transferred lines are
                        // later discarded, so rebuilt lines still carry the transfer link.
                        bool importManually = true;
                        bool fullTransferred = false;
                        string transType = row["From_DocType"].ToString();
                        // docType starts as "QT" and becomes "SO" or "DO" for types S and D. It is
                        // used only to tag lines in the manual path.
                        string docType = "QT";
                        string fromDocNo = row["From_DocNo"].ToString();
                        // -1 stands for no source document; the transfer below runs only when a
                        // lookup returns a positive key.
                        long transDocKey = -1;
                        // A full transfer is tried only for types D, S or Q with a non-empty
                        // From_DocNo. Any other header goes straight to the manual line import.
                        if (transType == "D" || transType == "S" || transType == "Q")
                        {
                            if (row["From_DocNo"].ToString().Length > 0)
                            {
                                string transDoc = "";
                                if (transType == "Q")
                                {
                                    transDoc = Localizer.GetString(UpgraderString.Quotation_);
                                    transDocKey = GetQuotationDocKey(fromDocNo);
                                    if (transDocKey < 0)
                                        WriteErrorLog(Localizer.GetString(UpgraderString.DocFullTransferredFromQT_NotExistInSystem_ImportAsStandDoc, myUpgradeDocName, docNo, fromDocNo));
                                }
                                else if (transType == "S")
                                {
                                    transDoc = Localizer.GetString(UpgraderString.SalesOrder_);
                                    docType = "SO";
                                    transDocKey = GetSalesOrderDocKey(fromDocNo);
                                    if (transDocKey < 0)
                                        WriteErrorLog(Localizer.GetString(UpgraderString.DocFullTransferredFromSO_NotExistInSystem_ImportAsStandDoc, myUpgradeDocName, docNo, fromDocNo));
                                }
                                else if (transType == "D")
                                {
                                    transDoc = Localizer.GetString(UpgraderString.DeliveryOrder_);
                                    docType = "DO";
                                    transDocKey = GetDeliveryOrderDocKey(fromDocNo);
                                    if (transDocKey < 0)
                                    {
                                        WriteErrorLog(Localizer.GetString(UpgraderString.DocFullTransferredFromDO_NotExistInSystem_ImportAsStandDoc, myUpgradeDocName, docNo, fromDocNo));
                                    }
                                }
                                // When the lookup returned no key, the log entry above has been
                                // written and the invoice falls through to the manual import as a
                                // stand-alone document.
                                if (transDocKey > 0)
                                {
                                    // DeliveryOrder is the default and covers type D; S and Q
                                    // override it below.
                                    CYDETOR.TelroNex.Invoicing.Sales.TransferFrom fullTransferFrom = CYDETOR.TelroNex.Invoicing.Sales.TransferFrom.DeliveryOrder;
                                    if (transType == "S")
                                        fullTransferFrom = CYDETOR.TelroNex.Invoicing.Sales.TransferFrom.SalesOrder;
                                    else if (transType == "Q")
                                        fullTransferFrom = CYDETOR.TelroNex.Invoicing.Sales.TransferFrom.Quotation;

                                    try
                                    {
                                        // A false return is turned into an exception, so the catch
                                        // below treats it the same way as an error thrown inside
                                        // FullTransfer.
                                        if (!myDoc.FullTransfer(new string[] { row["From_DocNo"].ToString() }, fullTransferFrom, CYDETOR.TelroNex.Invoicing.FullTransferOption.All, false))
                                            throw new Exception(string.Format("From_DocNo '{0}' not found", row["From_DocNo"].ToString()));
                                        // Enabling and then disabling once forces NetTotal to be
                                        // recalculated from the transferred lines before it is
                                        // compared.
                                        myDoc.EnableCalcNetTotal();
                                        myDoc.DisableCalcNetTotal();
                                        fullTransferred = true;

                                        //check net total to see whether the document is fully and correctly transferred
                                        decimal invAmt = myDecimalSetting.RoundCurrency(row["InvoiceAmt"]);
                                        // For example, if the transferred lines total 100.00 and
                                        // the old InvoiceAmt is 98.50, the mismatch is logged and
                                        // the lines are cleared. importManually stays true, so the
                                        // old lines are rebuilt with transfer tags.
                                        if ((decimal)myDoc.NetTotal != invAmt)
                                        {
                                            WriteErrorLog(Localizer.GetString(UpgraderString.DocFullTransferredFrom_NetTotalNotSame_ReimportDetails, myUpgradeDocName, docNo,
                                                transDoc, fromDocNo, myDoc.NetTotal.ToString(), myDecimalSetting.FormatCurrency(invAmt)));
                                            myDoc.DataTableDetail.Clear(); //clear the details, so that details will be imported later (next steps)
                                        }
                                        else
                                        {
                                            //copy details UDF value
                                            if (detailUDFs.Length > 0)
                                            {
                                                //if row count not same, nothing can be done
                                                if (myDoc.DataTableDetail.Rows.Count != dtDetail.Rows.Count)
                                                {
                                                    // Lines are paired by position. If counts differ,
                                                    // only the shorter length is copied: 5 new and 4 old
                                                    // lines copy UDFs for rows 0 to 3.
                                                    WriteErrorLog(Localizer.GetString(UpgraderString.DocNewDtlCountAndOldDtlCountNotSame, myUpgradeDocName, docNo, myDoc.DataTableDetail.Rows.Count, dtDetail.Rows.Count));
                                                }
                                                for (int i = 0; i < myDoc.DataTableDetail.Rows.Count && i < dtDetail.Rows.Count; i++)
                                                {
                                                    DataRow newRow = myDoc.DataTableDetail.Rows[i];
                                                    DataRow oldRow = dtDetail.Rows[i];
                                                    CopyUDFFromDataRow(detailUDFs, oldRow, newRow);
                                                }
                                            }
                                            // Every transferred line takes the header's PO number
                                            // and order date, because the transferred lines carry
                                            // no such values from the old invoice.
                                            foreach (DataRow rowOfDetail in myDoc.DataTableDetail.Rows)
                                            {
                                                rowOfDetail["YourPONo"] = row["YourPONo"];
                                                rowOfDetail["YourPODate"] = Convert.ToDBObject(ConvertToValidDBDateTime(myUpgradeDocName + ":" + docNo, Localizer.GetString(UpgraderString.YourPODate), Convert.ToDBDateTime(row["OrderDate"])));
                                            }

                                            importManually = false;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // With the fallback option, a failed transfer is logged
                                        // and the old lines are imported instead. Without it, the
                                        // rethrow reaches the outer catch and this invoice is not
                                        // saved.
                                        if (myOption.ImportAsNormalItemWhenFullTransferFails)
                                        {
                                            WriteErrorLog(Localizer.GetString(UpgraderString.DocFullTransferredFrom_GetException, myUpgradeDocName, docNo, transDoc, fromDocNo, ex.Message));
                                            myDoc.DataTableDetail.Clear(); //clear the details, so that details will be imported later (next steps)
                                        }
                                        else
                                        {
                                            throw;
                                        }
                                    }
                                }
                            }
                        }
                        if (importManually)
                        {
                            // Manual path: one new line per old detail row, in Seq order.
                            foreach (DataRow dtlRow in dtDetail.Rows)
                            {
                                en.InvoiceDetail myDetail = myDoc.AddDetail();
                                myDetail.Numbering = Convert.ToDBString(dtlRow["Numbering"]);
                                myDetail.ItemCode = Convert.ToDBString(dtlRow["ItemCode"]);
                                myDetail.Location = ConvertToLocation(dtlRow["Location"]);
                                myDetail.Description = Convert.ToDBString(dtlRow["Memo"]);
                                myDetail.FurtherDescription = Convert.ToDBString(dtlRow["LongDescription"]);
                                myDetail.YourPONo = Convert.ToDBString(row["YourPONo"]);
                                myDetail.YourPODate = ConvertToValidDBDateTime(Localizer.GetString(UpgraderString.DocAtItemCode, myUpgradeDocName, docNo, dtlRow["ItemCode"].ToString()), Localizer.GetString(UpgraderString.YourPODate), Convert.ToDBDateTime(row["OrderDate"]));
                                myDetail.OurDONo = Convert.ToDBString(row["OurDONo"]);
                                // The project is chosen from the line's project and job, with the
                                // header's project and job also passed in.
                                myDetail.ProjNo = ConvertToProject(dtlRow["ProjNo"], dtlRow["Job"], row["ProjNo"], row["Job"]);

                                // An item code not found in myItemUOMTable is cleared to null, and
                                // the line is kept without an item. A known code takes its UOM
                                // from that table, while UserUOM still comes from the old line.
                                if (myDetail.ItemCode != DBNull.Value)
                                {
                                    DataRow param = myItemUOMTable.Rows.Find(myDetail.ItemCode.ToString());
                                    if (param == null)
                                    {
                                        myDetail.ItemCode = DBNull.Value;
                                    }
                                    else
                                        myDetail.UOM = Convert.ToDBString(param["UOM"]);
                                }
                                myDetail.UserUOM = Convert.ToDBString(dtlRow["UOM"]);
                                myDetail.Qty = myDecimalSetting.RoundToQuantityDBDecimal(dtlRow["Qty"]);
                                myDetail.UnitPrice = myDecimalSetting.RoundToSalesPriceDBDecimal(dtlRow["UnitPrice"]);
                                // The discount is set only when the preprocessed text is
                                // non-empty; otherwise the line keeps its default discount.
                                string discount = PreprocessDiscount(dtlRow["Discount"].ToString());
                                if (discount.Length > 0)
                                    myDetail.Discount = discount;
                                myDetail.DiscountAmt = myDecimalSetting.RoundToCurrencyDBDecimal(dtlRow["ItemDiscount"]);

                                // The GST-derived tax type is used only when the mapping returns a
                                // type and the header GST is above zero. Otherwise the old line's
                                // own TaxType is kept.
                                string gstType = GetGSTTaxType(dtlRow["GSTOption"].ToString(), Convert.ToDecimal(row["GSTRate"]), true);
                                if (gstType.Length > 0 && Convert.ToDecimal(row["GST"]) > 0)
                                {
                                    myDetail.TaxType = gstType;
                                    foundGST = true;
                                }
                                else
                                {
                                    myDetail.TaxType = Convert.ToDBString(dtlRow["TaxType"]);
                                }
                                myDetail.SubTotal = myDecimalSetting.RoundToCurrencyDBDecimal(dtlRow["Extension"]);
                                myDetail.PrintOut = Convert.ToBoolean(dtlRow["PrintOut"]);
                                myDetail.AccNo = Convert.ToDBString(dtlRow["GLCode"]);

                                // When a full transfer ran but its lines were discarded, each
                                // rebuilt line is linked to the source document. For example,
                                // docType SO with transDocKey 42 gives the list entry "SO42".
                                if (fullTransferred)
                                {
                                    myDetail.DetailRow["FullTransferOption"] = '1';
                                    myDetail.DetailRow["FromDocType"] = docType;
                                    myDetail.DetailRow["FromDocNo"] = fromDocNo;
                                    myDetail.DetailRow["FullTransferFromDocList"] = docType + transDocKey.ToString();
                                }

                                CopyUDFFromDataRow(detailUDFs, dtlRow, myDetail.DetailRow);
                            }                            
                        }
                        // Each footer percentage or amount is copied only when the old value is
                        // not null, so null values leave the document's defaults in place.
                        if (myOption.ImportSalesFooter)
                        {
                            if (row["DiscountPercent"] != DBNull.Value)
                                myDoc.Footer1Param = myDecimalSetting.RoundToSalesFooter1ParamDBDecimal(row["DiscountPercent"]);
                            if (row["DiscountAmt"] != DBNull.Value)
                                myDoc.Footer1Amt = myDecimalSetting.RoundToCurrencyDBDecimal(row["DiscountAmt"]);
                            if (row["SalesTaxPercent"] != DBNull.Value)
                                myDoc.Footer2Param = myDecimalSetting.RoundToSalesFooter2ParamDBDecimal(row["SalesTaxPercent"]);
                            if (row["SalesTaxAmt"] != DBNull.Value)
                                myDoc.Footer2Amt = myDecimalSetting.RoundToCurrencyDBDecimal(row["SalesTaxAmt"]);
                            if (row["MiscChargePercent"] != DBNull.Value)
                                myDoc.Footer3Param = myDecimalSetting.RoundToSalesFooter3ParamDBDecimal(row["MiscChargePercent"]);
                            if (row["MiscChargeAmt"] != DBNull.Value)
                                myDoc.Footer3Amt = myDecimalSetting.RoundToCurrencyDBDecimal(row["MiscChargeAmt"]);
                        }
                    }
                    finally
                    {
                        // Runs even when a field assignment throws, so the command is refreshed
                        // and recalculation is restored before the outer catch logs the error.
                        myCommand.Refresh();
                        myDoc.EnableCalcNetTotal();
                    }
                    // This fixes small GST rounding differences. For example, an old GST of 7.00
                    // against a new Tax of 6.97 gives a difference of 0.03, which is under 0.06.
                    // Lines are walked from the last one, and the first line whose Tax plus 0.03
                    // stays between 0 and its SubTotal takes the change. The document Tax is then
                    // set to 7.00. Differences of 0.06 or more are left as they are.
                    if (foundGST)
                    {
                        decimal gst = Convert.ToDecimal(row["GST"]);
                        decimal diffGST = Math.Abs(gst - (decimal)myDoc.Tax);
                        if (diffGST != 0 && diffGST < 0.06m)
                        {
                            for (int i = myDoc.DataTableDetail.Rows.Count - 1; i >= 0; i--)
                            {
                                DataRow docDetailRow = myDoc.DataTableDetail.Rows[i];
                                decimal newTax = Convert.ToDecimal(docDetailRow["Tax"]) + gst - (decimal)myDoc.Tax;
                                if (newTax >= 0 && newTax <= Convert.ToDecimal(docDetailRow["SubTotal"]))
                                {
                                    docDetailRow["Tax"] = newTax;
                                    myDoc.Tax = gst;
                                    break;
                                }
                            }
                        }
                    }

                    //check net total
                    decimal invoiceAmt = myDecimalSetting.RoundCurrency(row["InvoiceAmt"]);
                    // A net total mismatch is only logged; the document is still saved with the
                    // new total.
                    if ((decimal)myDoc.NetTotal != invoiceAmt)
                    {
                        string msg = Localizer.GetString(UpgraderString.NetTotalNotSame_NewNetTotal_OldNetTotal,
                            myUpgradeDocName, docNo, myDoc.NetTotal.ToString(), invoiceAmt.ToString());
                        WriteErrorLog(msg);
                    }                    

                    // Saves under the converted creator ID read before the field assignments.
                    myDoc.Save(createdUserID);
                }
                catch (Exception ex)
                {
                    // The stack trace is included only when ShowStackTrace is on. The rethrow
                    // stops the remaining invoices when StopWhenDocumentError is set.
                    string stackTrace = myOption.ShowStackTrace ? ex.StackTrace + "\n" : "";
                    string errMsg = Localizer.GetString(UpgraderString.ErrorMessage, myUpgradeDocName, docNo, ex.Message, stackTrace);
                    WriteErrorLog(errMsg);
                    if (myOption.StopWhenDocumentError)
                        throw;
                }
            }
            // Completed status is reached only when no error was rethrown out of the loop.
            SetProgressionAction(myUpgradeDocName, ActionCompleted);
        }
        #endregion
    }
}
