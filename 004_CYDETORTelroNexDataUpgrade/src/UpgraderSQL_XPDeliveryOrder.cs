/*
 * Copies legacy delivery orders (DO2 master rows with their DODTL2 lines) into the current
 * database as DeliveryOrder documents. Master rows are processed in date and number order, and a
 * row is skipped when its number already exists in the target DO table. When a row names an
 * existing source quotation or sales order, the method tries a full transfer and keeps the
 * transferred lines only if the net total matches the legacy amount; otherwise the legacy lines
 * are added directly. Footer amounts, a small tax rounding correction and a net total check run
 * before each document is saved under the converted user ID.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales;
using System.Data.OleDb;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.DataUpgrade
{
    public partial class UpgraderSQL : Upgrader
    {
        /// <summary>
        /// The detail command, detail table and document command are created once and reused for
        /// every master row, so any per-row state in them must be reset at the start of each
        /// iteration.
        /// </summary>
        private void UpgradeXPDeliveryOrder()
        {
            String aaName = UpgradeDeliveryOrderName;
            // Ordering by DODate and then DONo sets the order in which documents are saved,
            // reported in progress and written to the log.
            DataTable aMasterTable = GetParadoxDocumentTable("SELECT * FROM DO2 ORDER BY DODate, DONo");
            // The ODBC "?" placeholder is positional, so the single parameter added per row binds
            // to DOKey whatever name it is given.
            OdbcCommand aDetailCmd = new OdbcCommand("SELECT * FROM DODTL2 WHERE DOKey=? ORDER BY Seq", myParadoxConn);
            DataTable aDetailTable = new DataTable();
            OdbcDataAdapter aDetailAdapter = new OdbcDataAdapter(aDetailCmd);
            // Existing document numbers are read once, before the loop, and the DocNo primary key
            // lets Rows.Find test each legacy number without another query.
            SqlCommand aDocNoCmd = new SqlCommand("SELECT DocNo FROM DO", myConn);
            DataTable aDocNoTable = new DataTable();
            SqlDataAdapter aDocNoAdapter = new SqlDataAdapter(aDocNoCmd);
            aDocNoAdapter.Fill(aDocNoTable);
            aDocNoTable.PrimaryKey = new DataColumn[] { aDocNoTable.Columns["DocNo"] };

            UDFColumn[] aUDF = myUDFUtil.GetUDF("DO");
            UDFColumn[] aDetailUDF = myUDFUtil.GetUDF("DODTL");
            DeliveryOrderCommand aCommand = DeliveryOrderCommand.Create(myDBSetting);
            // The counter starts at 1 and is post-incremented, so the first document reports as 1
            // of aTotal, including documents that are later skipped.
            int aCount = 1;
            int aTotal = aMasterTable.Rows.Count;

            SetProgressionAction(aaName, ActionUpgrading);
            foreach (DataRow aMasterRow in aMasterTable.Rows)
            {
                String aDocNo = aMasterRow["DONo"].ToString();
                ShowUpgradeProgress(aTotal, aCount++, aaName + ":" + aDocNo);                
                // Writing the number first puts it ahead of any error entries logged for the same
                // document.
                if (myOption.LogDocumentNo)
                {
                    WriteErrorLog(aaName + ":" + aDocNo + "\n");
                }
                try
                {
                    if (aDocNoTable.Rows.Find(aDocNo) != null)
                        continue;

                    try
                    {
                        // The parameter list and the detail table are both cleared before filling;
                        // otherwise lines from the previous document would accumulate in the
                        // reused table.
                        aDetailCmd.Parameters.Clear();
                        aDetailCmd.Parameters.AddWithValue("DOKey", Convert.ToInt32(aMasterRow["DOKey"]));
                        aDetailTable.Clear();
                        aDetailAdapter.Fill(aDetailTable);
                    }
                    catch
                    {
                        // If the ODBC fill throws, the same query is retried through a fresh OleDb
                        // connection that uses a named parameter. The finally block closes and
                        // disposes that connection per document. A failure here reaches the outer
                        // catch for this document.
                        OleDbConnection aOleDbConn = new OleDbConnection(myOleDbConnString);
                        try
                        {
                            aOleDbConn.Open();
                            OleDbCommand aOleDbCmd = new OleDbCommand("SELECT * FROM DODTL2 WHERE DOKey=@DOKey ORDER BY Seq", aOleDbConn);
                            aOleDbCmd.Parameters.AddWithValue("@DOKey", Convert.ToInt32(aMasterRow["DOKey"]));
                            OleDbDataAdapter aOleDbAdapter = new OleDbDataAdapter(aOleDbCmd);
                            aDetailTable.Clear();
                            aOleDbAdapter.Fill(aDetailTable);
                        }
                        finally
                        {
                            aOleDbConn.Close();
                            aOleDbConn.Dispose();
                        }
                    }

                    // Both calls run before the agent and term values are assigned to the new
                    // document below.
                    AddToSalesAgent(aMasterRow[UpgradeAgentName].ToString());                    
                    AddToTerms(aMasterRow["DisplayTerm"].ToString());

                    DeliveryOrder aDoc = aCommand.AddNew();
                    // Credit and overdue limit violations are routed to NoCreditControl, and net
                    // total calculation stays disabled while fields and lines are filled in; it is
                    // turned back on just before the tax and total checks.
                    aDoc.SetSubTotalToNullWhenAllNull = false;
                    aDoc.IsAllowSuspendedAcc = true;
                    aDoc.ViolateCreditLimitEvent += NoCreditControl;
                    aDoc.ViolateOverdueLimitEvent += NoCreditControl;
                    DataRow aRow = aDoc.DataTableMaster.Rows[0];
                    aDoc.DisableCalcNetTotal();
                    aDoc.DocNo = Convert.ToDBString(aMasterRow["DONo"]);
                    // The "name:docno" label is passed so that a date replaced during validation
                    // can be reported against this document.
                    aDoc.DocDate = ConvertToValidDBDateTime(aaName + ":" + aDocNo, Localizer.GetString(UpgraderString.DocumentDate), Convert.ToDBDateTime(aMasterRow["DODate"]));
                    aDoc.DebtorCode = Convert.ToDBString(aMasterRow["DebtorCode"]);
                    aDoc.DebtorName = Convert.ToDBString(aMasterRow["DebtorName"]);
                    aDoc.PostToStock = Convert.ToBoolean(aMasterRow["PostToStock"]);

                    aDoc.Phone1 = Convert.ToDBString(aMasterRow["Phone1"]);
                    aDoc.Fax1 = Convert.ToDBString(aMasterRow["Fax1"]);
                    aDoc.Attention = Convert.ToDBString(aMasterRow["Attention"]);
                    aDoc.Ref = Convert.ToDBString(aMasterRow["Ref"]);
                    aDoc.Description = Convert.ToDBString(aMasterRow["Description"]);
                    aDoc.DisplayTerm = ConvertToDisplayTerm(aMasterRow["DisplayTerm"]);
                    // The agent is set only for a non-empty legacy value, so an empty one leaves
                    // whatever agent the new document already has.
                    if (aMasterRow[UpgradeAgentName].ToString().Length > 0)
                    {
                        aDoc.Agent = Convert.ToDBString(aMasterRow[UpgradeAgentName]);
                    }

                    aDoc.BranchCode = ConvertToBranchCode(aMasterRow["DebtorCode"].ToString(), aMasterRow["BranchName"].ToString());
                    aDoc.InvAddr1 = Convert.ToDBString(aMasterRow["InvAddr1"]);
                    aDoc.InvAddr2 = Convert.ToDBString(aMasterRow["InvAddr2"]);
                    aDoc.InvAddr3 = Convert.ToDBString(aMasterRow["InvAddr3"]);
                    aDoc.InvAddr4 = Convert.ToDBString(aMasterRow["InvAddr4"]);
                    aDoc.DeliverAddr1 = Convert.ToDBString(aMasterRow["DeliverAddr1"]);
                    aDoc.DeliverAddr2 = Convert.ToDBString(aMasterRow["DeliverAddr2"]);
                    aDoc.DeliverAddr3 = Convert.ToDBString(aMasterRow["DeliverAddr3"]);
                    aDoc.DeliverAddr4 = Convert.ToDBString(aMasterRow["DeliverAddr4"]);
                    aDoc.DeliverPhone1 = Convert.ToDBString(aMasterRow["DeliverPhone1"]);
                    aDoc.DeliverFax1 = Convert.ToDBString(aMasterRow["DeliverFax1"]);
                    aDoc.DeliverContact = Convert.ToDBString(aMasterRow["DeliverContact"]);
                    aDoc.SalesExemptionNo = Convert.ToDBString(aMasterRow["ExemptNo"]);
                    aDoc.SalesExemptionExpiryDate = ConvertToValidDBDateTime(aaName + ":" + aDocNo, Localizer.GetString(UpgraderString.SalesExemptionExpiryDate), Convert.ToDBDateTime(aMasterRow["ExpiryDate"]));

                    // A document in the legacy local currency is mapped to the current local
                    // currency code with a rate of exactly 1. Any other currency keeps its code
                    // and its stored rate, rounded to the currency-rate precision.
                    if (aMasterRow["CurrencyCode"].ToString() == OldLocalCurrency)
                    {
                        aDoc.CurrencyCode = myLocalCurrencyCode;
                        aDoc.CurrencyRate = Decimal.One;
                    }
                    else
                    {
                        aDoc.CurrencyCode = Convert.ToDBString(aMasterRow["CurrencyCode"]);
                        aDoc.CurrencyRate = myDecimalSetting.RoundToCurrencyRateDBDecimal(aMasterRow["CurrencyRate"]);
                    }

                    aDoc.Note = Convert.ToDBString(aMasterRow["Note"]);
                    // PrintCount and Cancelled are written straight into the master row rather
                    // than through document properties.
                    aRow["PrintCount"] = Convert.ToInt16(aMasterRow["PrintCount"]);
                    aRow["Cancelled"] = Convert.ToBooleanText(aMasterRow["Cancelled"]);
                    aDoc.Transferable = Convert.ToBoolean(aMasterRow["Billable"]);

                    // The converted user ID is only used when the document is saved at the end.
                    String aUserID = ConvertUserID(aMasterRow["CreatedUserID"].ToString());
                    aDoc.ExternalLinkText = Convert.ToDBString(aMasterRow["ExternalLink"]);
                    aDoc.RefDocNo = Convert.ToDBString(aMasterRow["RefDocNo"]);
                    aDoc.CanSync = Convert.ToBoolean(aMasterRow["CanSync"]);

                    CopyUDFFromDataRow(aUDF, aMasterRow, aDoc.DataTableMaster.Rows[0]);

                    // By default the legacy lines are added. The "QT" shortcut changes to "SO" for
                    // sales-order sources, and a key of -1 means no source document was found.
                    bool isAddDetail = true;
                    bool isFullTransfer = false;
                    String aFromDocType_ = aMasterRow["From_DocType"].ToString();
                    String aDetailFullTransferShortCut = "QT";
                    String aFromDocNo = aMasterRow["From_DocNo"].ToString();
                    long aDetailFullTransferFromDocKey = -1;
                    // Only sources marked "S" or "Q" with a non-empty source number are tried; any
                    // other value imports the document as standalone.
                    if ((aFromDocType_ == "S" || aFromDocType_ == "Q") && aFromDocNo.Length > 0)
                    {
                        String aDocTypeName = "";
                        if (aFromDocType_ == "Q")
                        {
                            aDocTypeName = Localizer.GetString(UpgraderString.Quotation_);
                            aDetailFullTransferFromDocKey = GetQuotationDocKey(aFromDocNo);
                            if (aDetailFullTransferFromDocKey < 0)
                            {
                                WriteErrorLog(Localizer.GetString(UpgraderString.DocFullTransferredFromQT_NotExistInSystem_ImportAsStandDoc, aaName, aDocNo, aFromDocNo));
                            }
                        }
                        else if (aFromDocType_ == "S")
                        {
                            aDocTypeName = Localizer.GetString(UpgraderString.SalesOrder_);
                            aDetailFullTransferShortCut = "SO";
                            aDetailFullTransferFromDocKey = GetSalesOrderDocKey(aFromDocNo);
                            if (aDetailFullTransferFromDocKey < 0)
                            {
                                WriteErrorLog(Localizer.GetString(UpgraderString.DocFullTransferredFromSO_NotExistInSystem_ImportAsStandDoc, aaName, aDocNo, aFromDocNo));
                            }
                        }

                        // A transfer is attempted only for a positive key, so a source that was
                        // not found falls through to adding the legacy lines.
                        if (aDetailFullTransferFromDocKey > 0)
                        {
                            TransferFrom aFromDocType = TransferFrom.SalesOrder;
                            if (aFromDocType_ == "Q")
                                aFromDocType = TransferFrom.Quotation;

                            try
                            {
                                // Enabling and then disabling net total calculation lets the
                                // transferred lines be totalled once before NetTotal is compared,
                                // then suspends calculation again for the edits that follow.
                                aDoc.FullTransfer(new String[] { aMasterRow["From_DocNo"].ToString() }, aFromDocType, FullTransferOption.Pending, false);
                                aDoc.EnableCalcNetTotal();
                                aDoc.DisableCalcNetTotal();
                                isFullTransfer = true;

                                decimal aNetTotal = myDecimalSetting.RoundCurrency(aMasterRow["DOAmt"]);
                                // On a mismatch the transferred lines are discarded, but
                                // isAddDetail stays true and isFullTransfer stays true. The legacy
                                // lines are then re-added, each one marked with the full-transfer
                                // source columns.
                                if (aDoc.NetTotal != aNetTotal)
                                {
                                    WriteErrorLog(Localizer.GetString(UpgraderString.DocFullTransferredFrom_NetTotalNotSame_ReimportDetails, aaName, aDocNo, aDocTypeName, aFromDocNo, aDoc.NetTotal.ToString(), myDecimalSetting.FormatCurrency(aNetTotal)));
                                    aDoc.DataTableDetail.Clear();
                                }
                                else
                                {
                                    // Detail UDFs are copied by position: transferred line i takes
                                    // its values from legacy line i. Only min(new count, old
                                    // count) lines are copied, so when the counts differ the extra
                                    // lines get no UDF values.
                                    if (aDetailUDF.Length > 0)
                                    {
                                        if (aDoc.DataTableDetail.Rows.Count != aDetailTable.Rows.Count)
                                        {
                                            WriteErrorLog(Localizer.GetString(UpgraderString.DocNewDetailCountAndOldDetailCountNotSame, aaName, aDocNo));
                                        }

                                        for (int i = 0; i < aDoc.DataTableDetail.Rows.Count && i < aDetailTable.Rows.Count; i++)
                                        {
                                            DataRow aDetailRow = aDoc.DataTableDetail.Rows[i];
                                            DataRow aOldDtlRow = aDetailTable.Rows[i];
                                            CopyUDFFromDataRow(aDetailUDF, aOldDtlRow, aDetailRow);
                                        }
                                    }

                                    // Transferred lines carry no PO data from the legacy line, so
                                    // every line receives the master's YourPONo and the validated
                                    // OrderDate.
                                    foreach (DataRow aDtlRow in aDoc.DataTableDetail.Rows)
                                    {
                                        aDtlRow["YourPONo"] = aMasterRow["YourPONo"];
                                        aDtlRow["YourPODate"] = Convert.ToDBObject(ConvertToValidDBDateTime(aaName + ":" + aDocNo, Localizer.GetString(UpgraderString.YourPODate), Convert.ToDBDateTime(aMasterRow["OrderDate"])));
                                    }

                                    isAddDetail = false;
                                }
                            }
                            catch (Exception ex)
                            {
                                // With the option on, the error is logged and any lines are
                                // cleared, so the legacy lines are imported instead. If
                                // FullTransfer itself threw, isFullTransfer is still false and
                                // those lines are plain. If the exception came later, it is true
                                // and the lines keep their transfer marks. With the option off,
                                // the exception goes to the per-document handler.
                                if (myOption.ImportAsNormalItemWhenFullTransferFails)
                                {
                                    WriteErrorLog(Localizer.GetString(UpgraderString.DocFullTransferredFrom_GetException, aaName, aDocNo, aDocTypeName, aFromDocNo, ex.Message));
                                    aDoc.DataTableDetail.Clear();
                                }
                                else
                                {
                                    throw;
                                }
                            }
                        }
                    }

                    bool hasTaxOnDetailLevel = false;
                    if (isAddDetail)
                    {
                        foreach (DataRow aDetailRow in aDetailTable.Rows)
                        {
                            DeliveryOrderDetail aDetail = aDoc.AddDetail();
                            aDetail.Numbering = Convert.ToDBString(aDetailRow["Numbering"]);
                            aDetail.ItemCode = Convert.ToDBString(aDetailRow["ItemCode"]);
                            aDetail.Location = ConvertToLocation(aDetailRow["Location"]);
                            aDetail.Description = Convert.ToDBString(aDetailRow["Memo"]);
                            aDetail.FurtherDescription = Convert.ToDBString(aDetailRow["LongDescription"]);
                            aDetail.YourPONo = Convert.ToDBString(aMasterRow["YourPONo"]);
                            aDetail.YourPODate = ConvertToValidDBDateTime(Localizer.GetString(UpgraderString.DocAtItemCode, aaName, aDocNo, aDetailRow["ItemCode"].ToString()), Localizer.GetString(UpgraderString.YourPODate), Convert.ToDBDateTime(aMasterRow["OrderDate"]));
                            aDetail.ProjNo = ConvertToProject(aDetailRow["ProjNo"], aDetailRow["Job"], aMasterRow["ProjNo"], aMasterRow["Job"]);
                            // An item code missing from myItemUOMTable is cleared, so the line is
                            // kept as a non-item line with its description. A known code takes its
                            // UOM from that table, while UserUOM keeps the legacy unit.
                            if (aDetail.ItemCode != DBNull.Value)
                            {
                                DataRow aItemRow = myItemUOMTable.Rows.Find(aDetail.ItemCode.ToString());
                                if (aItemRow == null)
                                {
                                    aDetail.ItemCode = DBNull.Value;
                                }
                                else
                                {
                                    aDetail.UOM = Convert.ToDBString(aItemRow["UOM"]);
                                }
                            }
                            aDetail.UserUOM = Convert.ToDBString(aDetailRow["UOM"]);
                            aDetail.Qty = myDecimalSetting.RoundToQuantityDBDecimal(aDetailRow["Qty"]);
                            aDetail.UnitPrice = myDecimalSetting.RoundToSalesPriceDBDecimal(aDetailRow["UnitPrice"]);
                            // The discount is assigned only when preprocessing leaves a non-empty
                            // string, so the line's default discount is otherwise kept.
                            String aDiscount = PreprocessDiscount(aDetailRow["Discount"].ToString());
                            if (aDiscount.Length > 0)
                                aDetail.Discount = aDiscount;

                            aDetail.DiscountAmt = myDecimalSetting.RoundToCurrencyDBDecimal(aDetailRow["ItemDiscount"]);
                            // The GST-derived tax type is used only when it is non-empty and the
                            // master GST amount is above zero. Only that case sets
                            // hasTaxOnDetailLevel, which enables the tax correction after the
                            // totals are recalculated.
                            String aTaxType = GetGSTTaxType(aDetailRow["GSTOption"].ToString(), Convert.ToDecimal(aMasterRow["GSTRate"]), true);
                            if (aTaxType.Length > 0 && Convert.ToDecimal(aMasterRow["GST"]) > 0)
                            {
                                aDetail.TaxType = aTaxType;
                                hasTaxOnDetailLevel = true;
                            }
                            else
                            {
                                aDetail.TaxType = Convert.ToDBString(aDetailRow["TaxType"]);
                            }
                            aDetail.SubTotal = myDecimalSetting.RoundToCurrencyDBDecimal(aDetailRow["Extension"]);
                            aDetail.PrintOut = Convert.ToBoolean(aDetailRow["PrintOut"]);

                            if (isFullTransfer)
                            {
                                // FullTransferFromDocList joins the shortcut and the source key;
                                // for example, a sales order with key 57 gives "SO57".
                                aDetail.DetailRow["FullTransferOption"] = '1';
                                aDetail.DetailRow["FromDocType"] = aDetailFullTransferShortCut;
                                aDetail.DetailRow["FromDocNo"] = aFromDocNo;
                                aDetail.DetailRow["FullTransferFromDocList"] = aDetailFullTransferShortCut + aDetailFullTransferFromDocKey.ToString();
                            }

                            CopyUDFFromDataRow(aDetailUDF, aDetailRow, aDetail.DetailRow);
                        }
                    }
                    if (myOption.ImportSalesFooter)
                    {
                        // Each footer percentage or amount is copied only when its legacy column
                        // is not null, so null columns keep the document's own footer values.
                        if (aMasterRow["DiscountPercent"] != DBNull.Value)
                            aDoc.Footer1Param = myDecimalSetting.RoundToSalesFooter1ParamDBDecimal(aMasterRow["DiscountPercent"]);
                        if (aMasterRow["DiscountAmt"] != DBNull.Value)                        
                            aDoc.Footer1Amt = myDecimalSetting.RoundToCurrencyDBDecimal(aMasterRow["DiscountAmt"]);                        
                        
                        if (aMasterRow["SalesTaxPercent"] != DBNull.Value)
                            aDoc.Footer2Param = myDecimalSetting.RoundToSalesFooter2ParamDBDecimal(aMasterRow["SalesTaxPercent"]);
                        if (aMasterRow["SalesTaxAmt"] != DBNull.Value)
                            aDoc.Footer2Amt = myDecimalSetting.RoundToCurrencyDBDecimal(aMasterRow["SalesTaxAmt"]);

                        if (aMasterRow["MiscChargePercent"] != DBNull.Value)
                            aDoc.Footer3Param = myDecimalSetting.RoundToSalesFooter3ParamDBDecimal(aMasterRow["MiscChargePercent"]);
                        if (aMasterRow["MiscChargeAmt"] != DBNull.Value)
                            aDoc.Footer3Amt = myDecimalSetting.RoundToCurrencyDBDecimal(aMasterRow["MiscChargeAmt"]);                        
                    }

                    // Net total calculation is turned back on only after all lines and footer
                    // values are in place.
                    aCommand.Refresh();
                    aDoc.EnableCalcNetTotal();
                    if (hasTaxOnDetailLevel)
                    {
                        decimal aTax = Convert.ToDecimal(aMasterRow["GST"]);
                        decimal aDiff = Math.Abs(aTax - aDoc.Tax);
                        // A difference of at least 0.06 is left alone and is reported only through
                        // the net total check below. A smaller non-zero gap is treated as rounding
                        // and is moved onto a single line.
                        if (aDiff != 0 && aDiff < 0.06m)
                        {
                            // Lines are scanned from last to first. The difference goes to the
                            // first line whose adjusted tax stays between 0 and its SubTotal. For
                            // example, legacy GST 10.00 against a computed 10.03 turns a last-line
                            // tax of 3.50 into 3.47, and the document Tax is set to 10.00.
                            for (int i = aDoc.DataTableDetail.Rows.Count - 1; i >= 0; i--)
                            {
                                DataRow aTaxRow = aDoc.DataTableDetail.Rows[i];
                                decimal aNewTax = Convert.ToDecimal(aTaxRow["Tax"]) + aTax - aDoc.Tax;
                                if (aNewTax >= 0 && aNewTax <= Convert.ToDecimal(aTaxRow["SubTotal"]))
                                {
                                    aTaxRow["Tax"] = aNewTax;
                                    aDoc.Tax = aTax;
                                    break;
                                }
                            }
                        }
                    }
                    
                    // The comparison is made after the tax correction. A remaining mismatch is
                    // only logged; the document is still saved.
                    decimal aNetTotal2 = myDecimalSetting.RoundCurrency(aMasterRow["DOAmt"]);
                    if (aDoc.NetTotal != aNetTotal2)
                    {
                        String aMsg = Localizer.GetString(UpgraderString.NetTotalNotSame_NewNetTotal_OldNetTotal, aaName, aDocNo, aDoc.NetTotal.ToString(), aNetTotal2.ToString());
                        WriteErrorLog(aMsg);
                    }
                    aDoc.Save(aUserID);
                }
                catch (Exception ex)
                {
                    // The stack trace is added to the logged message only when ShowStackTrace is
                    // set.
                    String aStackLog = myOption.ShowStackTrace ? ex.StackTrace + "\n" : "";
                    String aErrMsg = Localizer.GetString(UpgraderString.ErrorMessage, aaName, aDocNo, ex.Message, aStackLog);
                    WriteErrorLog(aErrMsg);
                    // Rethrowing ends the whole loop, so ActionCompleted is not reported.
                    // Otherwise the failed document is skipped and the next one is processed.
                    if (myOption.StopWhenDocumentError)
                        throw;
                }
            }
            // This is reached only when no document error was rethrown.
            SetProgressionAction(aaName, ActionCompleted);
        }

    }
}
