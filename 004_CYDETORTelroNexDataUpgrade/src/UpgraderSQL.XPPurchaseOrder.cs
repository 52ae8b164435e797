/*
 * Copies purchase orders from the Paradox PO2 and PODTL2 tables into the SQL PO table, one header
 * at a time in date then number order. Headers whose number already exists in SQL are skipped. For
 * each other header the method loads its detail rows, builds a new PurchaseOrder through one
 * shared PurchaseOrderCommand, may full-transfer it from a request for quotation, then fills
 * details, footers and tax before saving. Net total calculation stays off while fields are set and
 * is switched back on before totals are compared with the old amount. Each document's errors are
 * logged, and an option decides whether one failure stops the run.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.DataUpgrade
{
    public partial class UpgraderSQL: Upgrader
    {
        private void UpgradeXPPurchaseOrder()
        {
            string upgradeName = UpgradePurchaseOrderName;
            DataTable documentTable = GetParadoxDocumentTable("SELECT * FROM PO2 ORDER BY PODate, PONo");
            // detailCmd, da and detailTable are created once and reused for every header; the
            // parameter list and the table are cleared before each fill.
            System.Data.Odbc.OdbcCommand detailCmd = new System.Data.Odbc.OdbcCommand("SELECT * FROM PODTL2 WHERE POKey=? ORDER BY Seq", myParadoxConn);
            DataTable detailTable = new DataTable();
            System.Data.Odbc.OdbcDataAdapter da = new System.Data.Odbc.OdbcDataAdapter(detailCmd);

            System.Data.SqlClient.SqlCommand checkDocNoCmd = new System.Data.SqlClient.SqlCommand("SELECT DocNo FROM PO", myConn);
            DataTable checkDocNoTable = new DataTable();
            System.Data.SqlClient.SqlDataAdapter checkDocNoDa = new System.Data.SqlClient.SqlDataAdapter(checkDocNoCmd);
            // Existing SQL document numbers are read once, before the loop, and the primary key
            // lets Rows.Find look them up by DocNo.
            checkDocNoDa.Fill(checkDocNoTable);
            checkDocNoTable.PrimaryKey = new DataColumn[] { checkDocNoTable.Columns["DocNo"] };
            UDFColumn[] udf = myUDFUtil.GetUDF("PO");
            UDFColumn[] udfDetail = myUDFUtil.GetUDF("PODTL");
            PurchaseOrderCommand cmd = PurchaseOrderCommand.Create(myDBSetting);
            // cur starts at 1 and is incremented after use, so progress runs from 1 to totalCount.
            int cur = 1;
            int totalCount = documentTable.Rows.Count;
            SetProgressionAction(upgradeName, ActionUpgrading);
            foreach (DataRow row in documentTable.Rows)
            {
                string docNo = row["PONo"].ToString();
                ShowUpgradeProgress(totalCount, cur++, upgradeName + ":" + docNo);

                if (myOption.LogDocumentNo)
                {
                    WriteErrorLog(upgradeName + ":" + docNo + "\n");
                }

                try
                {
                    // A number that already exists in SQL skips the row with no log entry;
                    // continue inside the try still moves on to the next header.
                    if (checkDocNoTable.Rows.Find(docNo) != null)
                    {
                        continue;
                    }
                    // The ODBC fill is tried first; if it throws, the details are read again
                    // through a new OleDb connection.
                    try
                    {
                        detailCmd.Parameters.Clear();
                        detailCmd.Parameters.AddWithValue("POKey", Convert.ToInt32(row["POKey"]));
                        detailTable.Clear();
                        da.Fill(detailTable);
                    }
                    catch
                    {
                        System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(myOleDbConnString);
                        try
                        {
                            conn.Open();
                            // This fallback query has no ORDER BY, so the row order is whatever
                            // the provider returns, not Seq order.
                            System.Data.OleDb.OleDbCommand cmd2 = new System.Data.OleDb.OleDbCommand("SELECT * FROM PODTL2 WHERE POKey=@POKey", conn);
                            cmd2.Parameters.AddWithValue("@POKey", Convert.ToInt32(row["POKey"]));
                            System.Data.OleDb.OleDbDataAdapter da2 = new System.Data.OleDb.OleDbDataAdapter(cmd2);
                            detailTable.Clear();
                            da2.Fill(detailTable);                        
                        }
                        finally
                        {
                            // The connection is closed and disposed even when the fill throws;
                            // that exception then reaches the outer catch and is logged as a
                            // document error.
                            conn.Close();
                            conn.Dispose();
                        }
                    }

                    // Runs for every imported header, using the same agent column that is later
                    // copied into doc.Agent.
                    AddToPurchaseAgent(row[UpgradeAgentName].ToString());
                    AddToTerms(row["DisplayTerm"].ToString());

                    PurchaseOrder doc = cmd.AddNew();
                    doc.SetSubTotalToNullWhenAllNull = false;
                    doc.IsAllowSuspendedAcc = true;
                    // Both credit-limit and overdue-limit events go to the same
                    // NoPurchaseCreditControl handler.
                    doc.ViolateCreditLimitEvent += new ViolateCreditLimitEventHandler(NoPurchaseCreditControl);
                    doc.ViolateOverdueLimitEvent += new ViolateOverdueLimitEventHandler(NoPurchaseCreditControl);
                    // drHeader is the master row, used for the columns that have no property on
                    // the document (PrintCount, Cancelled).
                    DataRow drHeader = doc.DataTableMaster.Rows[0];
                    // Calculation stays disabled until after cmd.Refresh below, so the field
                    // assignments do not trigger net total recalculation.
                    doc.DisableCalcNetTotal();
                    doc.DocNo = Convert.ToDBString(row["PONo"]);
                    doc.DocDate = ConvertToValidDBDateTime(upgradeName + ":" + docNo, Localizer.GetString(UpgraderString.DocumentDate), Convert.ToDBDateTime(row["PODate"]));
                    doc.CreditorCode = Convert.ToDBString(row["CreditorCode"]);
                    doc.CreditorName = Convert.ToDBString(row["CreditorName"]);
                    doc.Phone1 = Convert.ToDBString(row["Phone1"]);
                    doc.Fax1 = Convert.ToDBString(row["Fax1"]);
                    doc.Attention = Convert.ToDBString(row["Attention"]);
                    doc.Ref = Convert.ToDBString(row["Ref"]);
                    doc.Description = Convert.ToDBString(row["Description"]);
                    doc.DisplayTerm = ConvertToDisplayTerm(row["DisplayTerm"]);
                    // The agent is set only when the old value is non-empty; otherwise the
                    // document keeps its default.
                    if (row[UpgradeAgentName].ToString().Length > 0)
                    {
                        doc.Agent = Convert.ToDBString(row[UpgradeAgentName]);
                    }
                    doc.InvAddr1 = Convert.ToDBString(row["InvAddr1"]);
                    doc.InvAddr2 = Convert.ToDBString(row["InvAddr2"]);
                    doc.InvAddr3 = Convert.ToDBString(row["InvAddr3"]);
                    doc.InvAddr4 = Convert.ToDBString(row["InvAddr4"]);
                    // The old local currency code maps to the current local code with a rate of
                    // exactly 1; any other code is kept and its rate is rounded.
                    if (row["CurrencyCode"].ToString() == OldLocalCurrency)
                    {
                        doc.CurrencyCode = myLocalCurrencyCode;
                        doc.CurrencyRate = Decimal.One;
                    }
                    else
                    {
                        doc.CurrencyCode = Convert.ToDBString(row["CurrencyCode"]);
                        doc.CurrencyRate = myDecimalSetting.RoundToCurrencyRateDBDecimal(row["CurrencyRate"]);
                    }
                    doc.Note = Convert.ToDBString(row["Note"]);

                    drHeader["PrintCount"] = Convert.ToInt16(row["PrintCount"]);
                    drHeader["Cancelled"] = Convert.ToBooleanText(row["Cancelled"]);
                    doc.Transferable = Convert.ToBoolean(row["Transferable"]);
                    // Computed here but used only at Save, so the document is saved under the
                    // converted creator ID.
                    string createdUserID = ConvertUserID(row["CreatedUserID"].ToString());

                    doc.ExternalLinkText = Convert.ToDBString(row["ExternalLink"]);
                    doc.RefDocNo = Convert.ToDBString(row["RefDocNo"]);
                    doc.CanSync = Convert.ToBoolean(row["CanSync"]);

                    CopyUDFFromDataRow(udf, row, doc.DataTableMaster.Rows[0]);

                    // Details are taken from detailTable unless a full transfer succeeds and its
                    // net total matches the old amount; only that case sets this flag to false.
                    bool isImportingAsItemWithCost = true;
                    bool isFullTransferFrRQSuccess = false;
                    string fromDocType = row["From_DocType"].ToString();
                    string fromDocNo = row["From_DocNo"].ToString();
                    long rndFromDocKey = -1;
                    // A transfer is tried only for source type "U" with a non-empty source number;
                    // otherwise rndFromDocKey stays -1 and the document is imported on its own.
                    if (fromDocType == "U" && fromDocNo.Length > 0)
                    {
                        rndFromDocKey = GetRequestForQuotationDocKey(fromDocNo);
                        // A negative key means the source quotation was not found; this is logged
                        // and the document is imported without a transfer.
                        if (rndFromDocKey < 0)
                        {
                            WriteErrorLog(Localizer.GetString(UpgraderString.DocFullTransferredFromRequestForQT_NotExistInSystem_ImportAsStandDoc, upgradeName, docNo, fromDocNo));
                        }
                        else
                        {
                            TransferFrom transferRule = TransferFrom.RequestForQuotation;
                            try
                            {
                                doc.FullTransfer(new string[] { fromDocNo }, transferRule, FullTransferOption.Disabled, false);
                                // Calculation is switched on and then off again so that the
                                // NetTotal compared below is computed for the transferred details,
                                // while later edits still run with calculation off.
                                doc.EnableCalcNetTotal();
                                doc.DisableCalcNetTotal();
                                isFullTransferFrRQSuccess = true;
                                decimal roundPOAmt = myDecimalSetting.RoundCurrency(row["POAmt"]);
                                // On a mismatch the transferred details are cleared, but both
                                // flags keep their values, so the old details are added again
                                // below with the full-transfer link fields.
                                if ((decimal)doc.NetTotal != roundPOAmt)
                                {
                                    WriteErrorLog(Localizer.GetString(UpgraderString.DocFullTransferredFromRequestForQT_NetTotalNotSame_ReimportDetails, upgradeName, docNo, fromDocNo, doc.NetTotal.ToString(), myDecimalSetting.FormatCurrency(roundPOAmt)));
                                    doc.DataTableDetail.Clear();
                                }
                                else
                                {
                                    // UDFs are copied by row position. A count mismatch is logged,
                                    // but rows are still copied up to the smaller count: 3
                                    // transferred rows against 2 old rows gives UDFs on the first
                                    // two only.
                                    if (udfDetail.Length != 0)
                                    {
                                        if (doc.DataTableDetail.Rows.Count != detailTable.Rows.Count)
                                        {
                                            WriteErrorLog(Localizer.GetString(UpgraderString.DocNewDetailCountAndOldDetailCountNotSame, upgradeName, docNo));
                                        }
                                        for (int i = 0; i < doc.DataTableDetail.Rows.Count && i < detailTable.Rows.Count; i++)
                                        {
                                            DataRow detailDrHeader = doc.DataTableDetail.Rows[i];
                                            DataRow detailRow = detailTable.Rows[i];
                                            CopyUDFFromDataRow(udfDetail, detailRow, detailDrHeader);
                                        }
                                    }
                                    isImportingAsItemWithCost = false;
                                }
                            }
                            catch (Exception exFT)
                            {
                                // With the option on, the failure is logged and any transferred
                                // details are cleared, and the old details are imported below.
                                // Otherwise the rethrow reaches the outer catch as a document
                                // error.
                                if (myOption.ImportAsNormalItemWhenFullTransferFails)
                                {
                                    WriteErrorLog(Localizer.GetString(UpgraderString.DocFullTransferredFromRequestForQTButGetException, upgradeName, docNo, fromDocNo, exFT.Message));
                                    doc.DataTableDetail.Clear();
                                }
                                else
                                {
                                    throw;
                                }
                            }
                        }
                    }

                    bool hasTaxEntity = false;
                    if (isImportingAsItemWithCost)
                    {
                        // Each old detail row becomes one new detail row, in the order detailTable
                        // holds them.
                        foreach (DataRow rowDetail in detailTable.Rows)
                        {
                            PurchaseOrderDetail purchaseOrderDetail = doc.AddDetail();
                            purchaseOrderDetail.Numbering = Convert.ToDBString(rowDetail["Numbering"]);
                            purchaseOrderDetail.ItemCode = Convert.ToDBString(rowDetail["ItemCode"]);
                            purchaseOrderDetail.Location = ConvertToLocation(rowDetail["Location"]);
                            purchaseOrderDetail.Description = Convert.ToDBString(rowDetail["Memo"]);
                            purchaseOrderDetail.FurtherDescription = Convert.ToDBString(rowDetail["LongDescription"]);
                            purchaseOrderDetail.ProjNo = ConvertToProject(rowDetail["ProjNo"], rowDetail["Job"], row["ProjNo"], row["Job"]);
                            // An item code not found in myItemUOMTable is cleared to DBNull. A
                            // code that is found takes its UOM from that table, while UserUOM
                            // keeps the old row's UOM.
                            if (purchaseOrderDetail.ItemCode != DBNull.Value)
                            {
                                DataRow r = myItemUOMTable.Rows.Find(((DBString)purchaseOrderDetail.ItemCode).ToString());
                                if (r == null)
                                {
                                    purchaseOrderDetail.ItemCode = DBNull.Value;
                                }
                                else
                                {
                                    purchaseOrderDetail.UOM = Convert.ToDBString(r["UOM"]);
                                }
                            }
                            purchaseOrderDetail.UserUOM = Convert.ToDBString(rowDetail["UOM"]);
                            purchaseOrderDetail.Qty = myDecimalSetting.RoundToQuantityDBDecimal(rowDetail["Qty"]);
                            purchaseOrderDetail.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(rowDetail["UnitPrice"]);

                            // The discount is assigned only when preprocessing leaves a non-empty
                            // string.
                            string discount = PreprocessDiscount(rowDetail["Discount"].ToString());
                            if (discount.Length > 0)
                            {
                                purchaseOrderDetail.Discount = discount;
                            }
                            purchaseOrderDetail.DiscountAmt = myDecimalSetting.RoundToCurrencyDBDecimal(rowDetail["ItemDiscount"]);
                            // A non-empty GST type comes from the row option and the header rate.
                            // It marks the document for the tax adjustment below; otherwise the
                            // old TaxType is copied as is.
                            string gstOption = GetGSTTaxType(rowDetail["GSTOption"].ToString(), Convert.ToDecimal(row["GSTRate"]), false);
                            if (gstOption.Length > 0)
                            {
                                purchaseOrderDetail.TaxType = gstOption;
                                hasTaxEntity = true;
                            }
                            else
                            {
                                purchaseOrderDetail.TaxType = Convert.ToDBString(rowDetail["TaxType"]);
                            }
                            purchaseOrderDetail.SubTotal = myDecimalSetting.RoundToCurrencyDBDecimal(rowDetail["Extension"]);
                            purchaseOrderDetail.PrintOut = Convert.ToBoolean(rowDetail["PrintOut"]);
                            // Set only when a transfer succeeded but its details were reimported.
                            // For example, source key 57 gives a FullTransferFromDocList of
                            // "RQ57".
                            if (isFullTransferFrRQSuccess)
                            {
                                purchaseOrderDetail.DetailRow["FullTransferOption"] = '1';
                                purchaseOrderDetail.DetailRow["FromDocType"] = "RQ";
                                purchaseOrderDetail.DetailRow["FromDocNo"] = fromDocNo;
                                purchaseOrderDetail.DetailRow["FullTransferFromDocList"] = "RQ" + rndFromDocKey.ToString();
                            }
                            CopyUDFFromDataRow(udfDetail, rowDetail, purchaseOrderDetail.DetailRow);
                        }
                    }
                    // Footers are imported only when the option is on, and each value only when
                    // its source column is not null.
                    if (myOption.ImportPurchaseFooter)
                    {
                        if (row["DiscountPercent"] != DBNull.Value)
                        {
                            doc.Footer1Param = myDecimalSetting.RoundToPurchaseFooter1ParamDBDecimal(row["DiscountPercent"]);
                        }
                        if (row["DiscountAmt"] != DBNull.Value)
                        {
                            doc.Footer1Amt = myDecimalSetting.RoundToCurrencyDBDecimal(row["DiscountAmt"]);
                        }
                        if (row["PTaxPercent"] != DBNull.Value)
                        {
                            doc.Footer2Param = myDecimalSetting.RoundToPurchaseFooter2ParamDBDecimal(row["PTaxPercent"]);
                        }
                        if (row["PTaxAmt"] != DBNull.Value)
                        {
                            doc.Footer2Amt = myDecimalSetting.RoundToCurrencyDBDecimal(row["PTaxAmt"]);
                        }
                        if (row["MiscChargePercent"] != DBNull.Value)
                        {
                            doc.Footer3Param = myDecimalSetting.RoundToPurchaseFooter3ParamDBDecimal(row["MiscChargePercent"]);
                        }
                        if (row["MiscChargeAmt"] != DBNull.Value)
                        {
                            doc.Footer3Amt = myDecimalSetting.RoundToCurrencyDBDecimal(row["MiscChargeAmt"]);
                        }
                    }

                    // The refresh runs first and calculation is switched on after it, so Tax and
                    // NetTotal reflect all details and footers before they are compared below.
                    cmd.Refresh();
                    doc.EnableCalcNetTotal();

                    if (hasTaxEntity)
                    {
                        decimal oldGST = Convert.ToDecimal(row["GST"]);
                        decimal diff = Math.Abs(oldGST - (decimal)doc.Tax);
                        // When the computed tax differs from the old GST by a nonzero amount under
                        // 0.06, the difference is moved into one detail row, scanning from the
                        // last row. The first row whose new tax stays between 0 and its SubTotal
                        // takes it. Example: old GST 10.00, computed 10.03, last row tax 4.00 on
                        // subtotal 50 gives 3.97, and the header tax becomes 10.00. If no row
                        // qualifies, nothing changes.
                        if (diff != Decimal.Zero && diff < 0.06m)
                        {
                            for (int i = doc.DataTableDetail.Rows.Count - 1; i >= 0; i--)
                            {
                                DataRow r = doc.DataTableDetail.Rows[i];
                                Decimal newTax = Convert.ToDecimal(r["Tax"]) + oldGST - (decimal)doc.Tax;
                                if (newTax >= Decimal.Zero && newTax <= Convert.ToDecimal(r["SubTotal"]))
                                {
                                    r["Tax"] = newTax;
                                    doc.Tax = oldGST;
                                    break;
                                }
                            }
                        }
                    }

                    decimal roundPOAmt2 = myDecimalSetting.RoundCurrency(row["POAmt"]);
                    // A net total mismatch is only logged; the document is still saved.
                    if ((decimal)doc.NetTotal != roundPOAmt2)
                    {
                        string errorMsg = Localizer.GetString(UpgraderString.NetTotalNotSame_NewNetTotal_OldNetTotal, upgradeName, docNo, doc.NetTotal.ToString(), roundPOAmt2.ToString());
                        WriteErrorLog(errorMsg);
                    }
                    doc.Save(createdUserID);
                }
                catch (Exception ex)
                {
                    // The stack trace is added to the log only when ShowStackTrace is on.
                    string stackTrace = myOption.ShowStackTrace ? ex.StackTrace + "\n" : "";
                    string error = Localizer.GetString(UpgraderString.ErrorMessage, upgradeName, docNo, ex.Message, stackTrace);
                    WriteErrorLog(error);
                    // Rethrowing leaves the method at once, so the completed progress action below
                    // is not set.
                    if (myOption.StopWhenDocumentError)
                    {
                        throw;
                    }
                }
            }
            // Reached only when every header was processed without a rethrow.
            SetProgressionAction(upgradeName, ActionCompleted);
        }
    }
}
