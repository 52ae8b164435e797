/*
 * Copies cash purchase documents from the Paradox tables CP3 (headers) and CPDTL3 (lines) into the
 * SQL database as new cash purchase documents, skipping any document number already in CP. Each
 * header row is processed on its own: its lines are loaded, header fields are mapped, and each
 * line becomes a subtotal line, a discount line, lines linked to earlier RQ, PO or GR details, or
 * ordinary lines split by unit of measure. The linked-detail pool from GetPartialRows is edited in
 * place as quantities are used. Footer charges, a small GST correction and a net total check
 * follow before the document is saved. A failing document is logged and skipped unless the options
 * require the whole run to stop.
 */
using System;
using System.Data;
using System.Globalization;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Data.OleDb;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.DataUpgrade
{
	public partial class UpgraderSQL : Upgrader 
	{
		/// <summary>
		/// Works through the source headers one at a time with a single CashPurchaseCommand. The
		/// line table, line command and adapter are shared and reset for each document. The
		/// progress action is marked completed only if the loop finishes without an exception being
		/// rethrown.
		/// </summary>
		private void UpgradePremierCashPurchase()
		{
			string upgradeAction = UpgradeCashPurchaseName;
			// Ordering by DocDate then DocNo creates the new documents in date order, and in
			// number order within the same day.
			DataTable tblCP = GetParadoxDocumentTable("SELECT * FROM CP3 ORDER BY DocDate, DocNo");
			// The ODBC command uses a positional "?" placeholder. It is reused for every document,
			// so its parameters are cleared and added again inside the loop.
			OdbcCommand cmdCPDTL = new OdbcCommand("SELECT * FROM CPDTL3 WHERE DocKey=?", myParadoxConn);
			DataTable tblCPDTL = new DataTable();
			OdbcDataAdapter adpCPDTL = new OdbcDataAdapter(cmdCPDTL);
			// Loads the document numbers already in the target CP table so that existing documents
			// can be skipped.
			SqlCommand cmd2 = new SqlCommand("SELECT DocNo FROM CP", myConn);
			DataTable tblCPExist = new DataTable();
			SqlDataAdapter adp2 = new SqlDataAdapter(cmd2);
			adp2.Fill(tblCPExist);
			// Making DocNo the primary key lets Rows.Find do a keyed lookup. ADO.NET throws when
			// the key is set if the column holds duplicate or null values.
			tblCPExist.PrimaryKey = new DataColumn[] { tblCPExist.Columns["DocNo"] };

			// UDF column definitions for the header and line tables. They are used when copying
			// user-defined field values into the new header row and lines.
			UDFColumn[] udfCP = myUDFUtil.GetUDF("CP");
			UDFColumn[] udfCPDTL = myUDFUtil.GetUDF("CPDTL");

			// A single command object creates every new document. It is refreshed in the finally
			// block after each document is filled.
			CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase.CashPurchaseCommand cpCmd = CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase.CashPurchaseCommand.Create(myDBSetting);
			// The counter starts at 1, so progress runs from 1 to count.
			int i = 1;
			int count = tblCP.Rows.Count;
			SetProgressionAction(upgradeAction, ActionUpgrading);
			foreach (DataRow row in tblCP.Rows)
			{
				string DocNo = row["DocNo"].ToString();
				ShowUpgradeProgress(count, i++, upgradeAction + ":" + DocNo);
				if (myOption.LogDocumentNo)
					WriteErrorLog(upgradeAction + ":" + DocNo + "\n");

				try
				{
					// tblCPExist is filled once before the loop and never added to, so only
					// numbers that were in CP before this run are skipped.
					if (tblCPExist.Rows.Find(DocNo) != null)
						continue;
					
					// The parameters are rebuilt and the line table is cleared so that lines from
					// the previous document do not carry over.
					cmdCPDTL.Parameters.Clear();
					cmdCPDTL.Parameters.AddWithValue("DocKey", CYDETOR.Data.Convert.ToInt32(row["DocKey"]));
					tblCPDTL.Clear();
					try
					{
						// If the ODBC fill throws for any reason, the lines are read again through
						// OLE DB, which uses a named @DocKey parameter.
						adpCPDTL.Fill(tblCPDTL);
					}
					catch
					{
						OleDbConnection conn = new OleDbConnection(myOleDbConnString);
						try
						{
							conn.Open();
							OleDbCommand cmdDBF = new OleDbCommand("SELECT * FROM CPDTL3 WHERE DocKey=@DocKey", conn);
							cmdDBF.Parameters.AddWithValue("@DocKey", CYDETOR.Data.Convert.ToInt32(row["DocKey"]));
							OleDbDataAdapter adpDBF = new OleDbDataAdapter(cmdDBF);
							// Cleared again because the failed ODBC fill may already have added
							// some rows.
							tblCPDTL.Clear();
							adpDBF.Fill(tblCPDTL);
						}
						finally
						{
							// The OLE DB connection is opened per fallback and always closed and
							// disposed, even if the fill fails.
							conn.Close();
							conn.Dispose();
						}
					}

					// Agent and term values from the source are passed on before the same values
					// are set on the document.
					AddToPurchaseAgent(row[UpgradeAgentName].ToString());
					AddToTerms(row["DisplayTerm"].ToString());

					CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase.CashPurchase cpDoc = cpCmd.AddNew();
					// Suspended accounts are allowed, and both credit-limit and overdue-limit
					// violations are routed to NoPurchaseCreditControl, so these checks go to that
					// handler for imported data.
					cpDoc.IsAllowSuspendedAcc = true;
					cpDoc.ViolateCreditLimitEvent += NoPurchaseCreditControl;
					cpDoc.ViolateOverdueLimitEvent += NoPurchaseCreditControl;

					// Direct access to the header row is kept for fields that are written without
					// a property, such as PrintCount and Cancelled.
					DataRow drMaster = cpDoc.DataTableMaster.Rows[0];
					// Net total calculation is turned off while header and lines are filled. The
					// finally block turns it back on after cpCmd.Refresh.
					cpDoc.DisableCalcNetTotal();
					string createdUserID = ConvertUserID(row["CreatedUserID"].ToString());
					try
					{
						cpDoc.DocNo = CYDETOR.Data.Convert.ToDBString(row["DocNo"]);
						// The date goes through ConvertToValidDBDateTime, which receives the
						// document label and field name along with the value.
						cpDoc.DocDate = ConvertToValidDBDateTime(upgradeAction + ":" + DocNo, 
							UpgraderString.DocumentDate.GetString(), CYDETOR.Data.Convert.ToDBDateTime(row["DocDate"]));
						cpDoc.CreditorCode = CYDETOR.Data.Convert.ToDBString(row["CreditorCode"]);
						cpDoc.CreditorName = CYDETOR.Data.Convert.ToDBString(row["CreditorName"]);
						cpDoc.PostToStock = CYDETOR.Data.Convert.ToBoolean(row["PostToStock"]);
						cpDoc.PostToGL = CYDETOR.Data.Convert.ToBoolean(row["PostToGL"]);
						cpDoc.Phone1 = CYDETOR.Data.Convert.ToDBString(row["Phone1"]);
						cpDoc.Fax1 = CYDETOR.Data.Convert.ToDBString(row["Fax1"]);
						cpDoc.Attention = CYDETOR.Data.Convert.ToDBString(row["Attention"]);
						cpDoc.Ref = CYDETOR.Data.Convert.ToDBString(row["Ref"]);
						cpDoc.Description = CYDETOR.Data.Convert.ToDBString(row["Description"]);
						cpDoc.DisplayTerm = ConvertToDisplayTerm(row["DisplayTerm"]);
						// The agent is set only when the source value is non-empty. Otherwise the
						// document keeps whatever agent it already had.
						if (row[UpgradeAgentName.ToString()].ToString().Length > 0)
							cpDoc.Agent = CYDETOR.Data.Convert.ToDBString(row[UpgradeAgentName.ToString()]);
						cpDoc.BranchCode = ConvertToBranchCode(row["CreditorCode"].ToString(), row["BranchName"].ToString());
						cpDoc.InvAddr1 = CYDETOR.Data.Convert.ToDBString(row["InvAddr1"]);
						cpDoc.InvAddr2 = CYDETOR.Data.Convert.ToDBString(row["InvAddr2"]);
						cpDoc.InvAddr3 = CYDETOR.Data.Convert.ToDBString(row["InvAddr3"]);
						cpDoc.InvAddr4 = CYDETOR.Data.Convert.ToDBString(row["InvAddr4"]);
						// A document in the old local currency is moved to the current local
						// currency code with a fixed rate of 1. Any other currency keeps its code
						// and its rate rounded to the currency-rate precision.
						if (row["CurrencyCode"].ToString() == OldLocalCurrency)
						{
							cpDoc.CurrencyCode = myLocalCurrencyCode;
							cpDoc.CurrencyRate = CYDETOR.Data.Convert.ToDecimal(1);
						}
						else
						{
							cpDoc.CurrencyCode = CYDETOR.Data.Convert.ToDBString(row["CurrencyCode"]);
							cpDoc.CurrencyRate = myDecimalSetting.RoundToCurrencyRateDBDecimal(row["CurrencyRate"]);
						}
						cpDoc.Note = CYDETOR.Data.Convert.ToDBString(row["Note"]);
						cpDoc.Remark1 = CYDETOR.Data.Convert.ToDBString(row["Remark1"]);
						cpDoc.Remark2 = CYDETOR.Data.Convert.ToDBString(row["Remark2"]);
						cpDoc.Remark3 = CYDETOR.Data.Convert.ToDBString(row["Remark3"]);
						cpDoc.Remark4 = CYDETOR.Data.Convert.ToDBString(row["Remark4"]);
						drMaster["PrintCount"] = CYDETOR.Data.Convert.ToInt16(row["PrintCount"]);
						drMaster["Cancelled"] = CYDETOR.Data.Convert.ToBooleanText(row["Cancelled"]);
						cpDoc.ExternalLinkText = CYDETOR.Data.Convert.ToDBString(row["ExternalLink"]);
						cpDoc.RefDocNo = CYDETOR.Data.Convert.ToDBString(row["RefDocNo"]);
						cpDoc.CanSync = CYDETOR.Data.Convert.ToBoolean(row["CanSync"]);
						cpDoc.SupplierDONo = CYDETOR.Data.Convert.ToDBString(row["DONo"]);
						cpDoc.SupplierInvoiceNo = CYDETOR.Data.Convert.ToDBString(row["BillNo"]);
						cpDoc.ForeignCharges = myDecimalSetting.RoundToCurrencyDBDecimal(row["ForeignCharges"]);
						cpDoc.LocalCharges = myDecimalSetting.RoundToCurrencyDBDecimal(row["LocalCharges"]);
						CopyUDFFromDataRow(udfCP, row, cpDoc.DataTableMaster.Rows[0]);

						#region Upgrade detail records
						// For a cancelled document, each linked-detail pass transfers the whole
						// line quantity in one step without reducing the linked detail's remaining
						// quantity.
						bool isCancelled = CYDETOR.Data.Convert.TextToBoolean(row["Cancelled"]);
						foreach (DataRow r in tblCPDTL.Rows)
						{
							decimal discountPercent = myDecimalSetting.RoundPercent(r["CalcByPercent"]);
							bool isAddToSubTotal = CYDETOR.Data.Convert.ToBoolean(r["AddToSubTotal"]);
							string fromDocType = r["FromDocType"].ToString();
							int fromDocDtlKey = CYDETOR.Data.Convert.ToInt32(r["FromDocDtlKey"]);
							string partialErrorPrefix = upgradeAction + ":" + DocNo + " at Item Code " + r["ItemCode"].ToString();
							// A 100% line that is not added to the subtotal becomes a subtotal
							// line. A negative percentage that is added to the subtotal becomes a
							// discount line with the sign flipped; for example, -5 becomes a 5%
							// discount. Every other line is treated as an item line.
							if (discountPercent == 100 && !isAddToSubTotal)
								cpDoc.AddSubTotalDetail(9999);
							else if (discountPercent < 0 && isAddToSubTotal)
							{
								cpDoc.AddDiscountDetail(r["Description"].ToString(), -discountPercent, "", -1);
							}
							else
							{
								// Stays false unless at least one linked detail is created. If it
								// is still false after the try block, the line is written as
								// ordinary lines instead.
								bool success = false;
								#region Upgrade partial transfer
								try
								{
									// Source types U, P and R map to the RQ, PO and GR document
									// types. Lines with any other source type skip linking and go
									// straight to the ordinary-line path.
									if (fromDocType == "U" || fromDocType == "P" || fromDocType == "R")
									{
										string docType;
										if (fromDocType == "U")
											docType = "RQ";
										else if (fromDocType == "P")
											docType = "PO";
										else
											docType = "GR";

										DataRow[] partialRows = GetPartialRows(docType, fromDocDtlKey);									
										if (partialRows.Length > 0)
										{
											// Checks each linked detail's item code against this
											// line's item code, ignoring case. On the first
											// mismatch it writes a GRN-specific or RQ/PO warning
											// and stops linking, so the line falls back to
											// ordinary lines.
											bool hasUpdated = true;
											for (int j = 0; j < partialRows.Length; j++)
											{
												object oItemCode = myDBSetting.ExecuteScalar(string.Format("SELECT ItemCode FROM {0}DTL WHERE DtlKey=?", docType),
													CYDETOR.Data.Convert.ToInt64(partialRows[j]["NewDtlKey"]));
												if (oItemCode != null && string.Compare(oItemCode.ToString(), r["ItemCode"].ToString(), true, CultureInfo.InvariantCulture) != 0)
												{
													if (docType == "GR")
														WriteWarning(UpgraderString.ItemTransferredFromGRN_ChangeToNormalItem_CheckGRN.GetString(upgradeAction, DocNo, r["ItemCode"].ToString(), oItemCode.ToString()));
													else
													{
														string docTypeName = docType == "RQ" ? UpgraderString.RequestQuotation.GetString() : UpgraderString.PurchaseOrder.GetString();
														WriteWarning(UpgraderString.ItemTransferredFrom_ChangeToNormalItem.GetString(upgradeAction, DocNo, r["ItemCode"].ToString(), oItemCode.ToString(), docTypeName));
													}
													hasUpdated = false;
													break;
												}
											}

											if (hasUpdated)
											{
												decimal qty = myDecimalSetting.RoundQuantity(r["Qty"]);
												decimal qty1 = myDecimalSetting.RoundQuantity(r["Qty1"]);
												decimal qty2 = myDecimalSetting.RoundQuantity(r["Qty2"]);
												decimal rate1 = CYDETOR.Data.Convert.ToDecimal(r["Rate1"]);
												decimal rate2 = CYDETOR.Data.Convert.ToDecimal(r["Rate2"]);
												// Second-UOM pass. totalQty2 is the line quantity in
												// smallest units, compared against each linked
												// detail's Qty. For example, qty2 3 at rate 12 gives
												// 36. Against a detail with Qty 50, it transfers 3
												// and leaves 14. Against a detail with Qty 24, it
												// transfers 2, leaves 0 and carries 12 to the next
												// detail.
												if (qty2 > 0 && rate2 > 0)
												{
													decimal totalQty2 = myDecimalSetting.RoundQuantity(qty2 * rate2);												
													// Fetched again here and before each later pass so
													// that each pass sees the quantities and deletions
													// left by the passes before it.
													partialRows = GetPartialRows(docType, fromDocDtlKey);
													int k = 0;
													while (k < partialRows.Length && totalQty2 > 0)
													{
														DataRow rowPartial = partialRows[k++];
														decimal remainQty = myDecimalSetting.RoundQuantity(rowPartial["Qty"]);

														decimal qtyTransferToNew;
														if (isCancelled)
														{
															qtyTransferToNew = qty2;
															totalQty2 = 0;
														}
														else if (totalQty2 <= remainQty)
														{
															qtyTransferToNew = qty2;
															remainQty -= totalQty2;	
															totalQty2 = 0;
														}
														else
														{
															qtyTransferToNew = myDecimalSetting.RoundQuantity(remainQty / rate2);
															remainQty -= myDecimalSetting.RoundQuantity(qtyTransferToNew * rate2);
															totalQty2 -= myDecimalSetting.RoundQuantity(qtyTransferToNew * rate2);
														}

														CashPurchasePartialTransferDetail purDtl = cpDoc.AddPartialTransferDetail(docType,
															CYDETOR.Data.Convert.ToInt64(rowPartial["NewDtlKey"]), false);
														SetCommonPremierCashPurchaseTransferDetailFields(purDtl, r, row, udfCPDTL, partialErrorPrefix);
														if (purDtl.ItemCode != DBNull.Value)
														{
															// Uses the item's level-2 UOM, or the base UOM
															// (level 0) when the item has none.
															CYDETOR.Data.DBString uom = GetUOM(r["ItemCode"].ToString(), 2);
															if (! uom.HasValue)
																uom = GetUOM(r["ItemCode"].ToString(), 0);
															purDtl.UOM = uom;
														}
														purDtl.QtyWantToTransfer = qtyTransferToNew;
														// A positive UnitPrice2 is used as is. Otherwise the
														// base unit price is scaled by the rate; for
														// example, 1.50 at rate 12 gives 18.00 before
														// purchase-price rounding.
														if (CYDETOR.Data.Convert.ToDecimal(r["UnitPrice2"]) > 0)
															purDtl.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(r["UnitPrice2"]);
														else
														{
															decimal unitPrice = myDecimalSetting.RoundPurchasePrice(CYDETOR.Data.Convert.ToDecimal(r["UnitPrice"]) * rate2);
															purDtl.UnitPrice = unitPrice;
														}													
														// The computed subtotal is replaced by the source
														// Extension when the option demands it or when the
														// two differ by more than 0 and less than 0.02. For
														// example, 10.01 against 10.00 differs by 0.01, so
														// 10.00 is used.
														decimal excessSubTotal = purDtl.SubTotal - myDecimalSetting.RoundCurrency(r["Extension"]);
														excessSubTotal = Math.Abs(excessSubTotal);
														if (Option.AlwaysUseOldSubTotal || excessSubTotal > 0 && excessSubTotal < 0.02m)
														{
															purDtl.SubTotal = myDecimalSetting.RoundCurrency(r["Extension"]);
														}
														// Tax is overwritten with the source item tax only
														// when the detail has a tax type.
														if (purDtl.TaxType.HasValue)
														{
															purDtl.Tax = CYDETOR.Data.Convert.ToDecimal(r["ItemTax"]);
														}
														// Records the source line key, the new detail key
														// and the transferred quantity in smallest units, so
														// later documents can link to this line.
														AddToPartialMapTable("CP", CYDETOR.Data.Convert.ToInt32(r["DtlKey"])
															, purDtl.DtlKey, myDecimalSetting.RoundQuantity(qtyTransferToNew * rate2));

														// A used-up detail is deleted and its table accepts
														// the change so the row is removed. Otherwise its
														// remaining Qty is written back.
														if (remainQty == 0)
														{
															rowPartial.Delete();
															rowPartial.Table.AcceptChanges();
														}
														else
														{
															rowPartial["Qty"] = remainQty;
															rowPartial.EndEdit();
														}
														success = true;
													}
												}

												// First-UOM pass. It follows the same steps as the
												// second-UOM pass, using qty1, rate1, UnitPrice1 and
												// the level-1 UOM.
												if (qty1 > 0 && rate1 > 0)
												{
													decimal totalQty = myDecimalSetting.RoundQuantity(qty1 * rate1);
													partialRows = GetPartialRows(docType, fromDocDtlKey);
													int k = 0;
													while (k < partialRows.Length && totalQty > 0)
													{
														DataRow rowPartial = partialRows[k++];
														decimal remainQty = myDecimalSetting.RoundQuantity(rowPartial["Qty"]);

														decimal qtyTransferToNew;
														if (isCancelled)
														{
															qtyTransferToNew = qty1;
															totalQty = 0;
														}
														else if (totalQty <= remainQty)
														{
															qtyTransferToNew = qty1;	
															remainQty -= totalQty;	
															totalQty = 0;
														}
														else
														{
															qtyTransferToNew = myDecimalSetting.RoundQuantity(remainQty / rate1);													
															remainQty -= myDecimalSetting.RoundQuantity(qtyTransferToNew * rate1);
															totalQty -= myDecimalSetting.RoundQuantity(qtyTransferToNew * rate1);	
														}

														CashPurchasePartialTransferDetail purDtl = cpDoc.AddPartialTransferDetail(docType,
															CYDETOR.Data.Convert.ToInt64(rowPartial["NewDtlKey"]), false);
														SetCommonPremierCashPurchaseTransferDetailFields(purDtl, r, row, udfCPDTL, partialErrorPrefix);
														if (purDtl.ItemCode != DBNull.Value)
														{
															CYDETOR.Data.DBString uom = GetUOM(r["ItemCode"].ToString(), 1);
															if (!uom.HasValue)
																uom = GetUOM(r["ItemCode"].ToString(), 0);
															purDtl.UOM = uom;
														}
														purDtl.QtyWantToTransfer = qtyTransferToNew;
														if (CYDETOR.Data.Convert.ToDecimal(r["UnitPrice1"]) > 0)
															purDtl.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(r["UnitPrice1"]);
														else
														{
															decimal unitPrice = myDecimalSetting.RoundPurchasePrice(CYDETOR.Data.Convert.ToDecimal(r["UnitPrice"]) * rate1);
															purDtl.UnitPrice = unitPrice;
														}
														decimal excessSubTotal = purDtl.SubTotal - myDecimalSetting.RoundCurrency(r["Extension"]);
														excessSubTotal = Math.Abs(excessSubTotal);
														if (Option.AlwaysUseOldSubTotal || excessSubTotal > 0 && excessSubTotal < 0.02m)
														{
															purDtl.SubTotal = myDecimalSetting.RoundCurrency(r["Extension"]);
														}
														if (purDtl.TaxType.HasValue)
														{
															purDtl.Tax = CYDETOR.Data.Convert.ToDecimal(r["ItemTax"]);
														}
														AddToPartialMapTable("CP", CYDETOR.Data.Convert.ToInt32(r["DtlKey"])
															, purDtl.DtlKey, myDecimalSetting.RoundQuantity(qtyTransferToNew * rate1));

														if (remainQty == 0)
														{
															rowPartial.Delete();
															rowPartial.Table.AcceptChanges();
														}
														else
														{
															rowPartial["Qty"] = remainQty;
															rowPartial.EndEdit();
														}
														success = true;
													}
												}

												// Base-UOM pass. Quantities are compared directly
												// with no rate conversion, and the mapped quantity
												// is the transferred quantity itself.
												if (qty > 0)
												{
													decimal remainQty = qty;
													partialRows = GetPartialRows(docType, fromDocDtlKey);
													int k = 0;
													while (k < partialRows.Length && remainQty > 0)
													{
														DataRow rowPartial = partialRows[k++];
														decimal remainDocQty = myDecimalSetting.RoundQuantity(rowPartial["Qty"]);

														decimal qtyTransferToNew;
														if (isCancelled)
														{
															qtyTransferToNew = qty;
															remainQty = 0;
														}
														else if (remainQty <= remainDocQty)
														{
															qtyTransferToNew = qty;
															remainDocQty -= remainQty;
															remainQty = 0;
														}
														else
														{
															qtyTransferToNew = remainDocQty;
															remainDocQty -= qtyTransferToNew;
															remainQty -= qtyTransferToNew;
														}

														CashPurchasePartialTransferDetail purDtl = cpDoc.AddPartialTransferDetail(docType,
															CYDETOR.Data.Convert.ToInt64(rowPartial["NewDtlKey"]), false);
														SetCommonPremierCashPurchaseTransferDetailFields(purDtl, r, row, udfCPDTL, partialErrorPrefix);
														if (purDtl.ItemCode != DBNull.Value)
														{
															// Base-UOM lines take the item's UOM from
															// myItemUOMTable. They are left unchanged when the
															// item is not found there.
															DataRow rowItemUOM = myItemUOMTable.Rows.Find(purDtl.ItemCode.ToString());
															if (rowItemUOM != null)
																purDtl.UOM = CYDETOR.Data.Convert.ToDBString(rowItemUOM["UOM"]);
														}
														purDtl.QtyWantToTransfer = qtyTransferToNew;
														purDtl.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(r["UnitPrice"]);
														decimal excessSubTotal = purDtl.SubTotal - myDecimalSetting.RoundCurrency(r["Extension"]);
														excessSubTotal = Math.Abs(excessSubTotal);
														if (Option.AlwaysUseOldSubTotal || excessSubTotal > 0 && excessSubTotal < 0.02m)
														{
															purDtl.SubTotal = myDecimalSetting.RoundCurrency(r["Extension"]);
														}
														if (purDtl.TaxType.HasValue)
														{
															purDtl.Tax = CYDETOR.Data.Convert.ToDecimal(r["ItemTax"]);
														}
														AddToPartialMapTable("CP", CYDETOR.Data.Convert.ToInt32(r["DtlKey"])
															, purDtl.DtlKey, qtyTransferToNew);

														if (remainDocQty == 0)
														{
															rowPartial.Delete();
															rowPartial.Table.AcceptChanges();
														}
														else
														{
															rowPartial["Qty"] = remainDocQty;
															rowPartial.EndEdit();
														}
														success = true;
													}
												}
											}
										}
									}
								}
								catch (Exception ex)
								{
									// Any failure while linking is logged, and the line is rebuilt
									// as ordinary lines. Linked details already added before the
									// failure remain on the document.
									WriteErrorLog(UpgraderString.ItemPartialTransferFails_ErrMsg_ChangeToStandItem.GetString(upgradeAction, DocNo, 
										r["ItemCode"].ToString(), ex.Message));
									success = false;
								}
								#endregion

								#region add normal records
								if (!success)
								{
									// The source line's Extension and discount are shared across
									// up to three new lines, one per UOM level. The running sums
									// let the last line absorb rounding so that the parts add up
									// to the source totals.
									decimal subTotal = myDecimalSetting.RoundCurrency(r["Extension"]);
									decimal subTotalSum = 0;
									// The source item discount is negated before it is stored on
									// the lines.
									decimal discountAmt = -myDecimalSetting.RoundCurrency(r["ItemDiscount"]);
									decimal discountAmtSum = 0;

									decimal qty = myDecimalSetting.RoundQuantity(r["Qty"]);
									decimal qty1 = myDecimalSetting.RoundQuantity(r["Qty1"]);
									decimal qty2 = myDecimalSetting.RoundQuantity(r["Qty2"]);
									decimal rate1 = CYDETOR.Data.Convert.ToDecimal(r["Rate1"]);
									bool emptyQty = qty == 0 && qty1 == 0 && qty2 == 0;

									decimal smallestQty;
									// Under myIsUpgradeValnoLix, the smallest quantity is rebuilt
									// from qty plus qty1 times rate1. For example, 6 + 2 × 12
									// gives 30. Otherwise the stored SmallestQty is used.
									if (myIsUpgradeValnoLix)
									{
										smallestQty = qty + myDecimalSetting.RoundQuantity(qty1 * rate1);
									}
									else
									{
										smallestQty = myDecimalSetting.RoundQuantity(r["SmallestQty"]);
									}
									bool foc2Upgraded = false;

									// A base line is also created when all three quantities are
									// zero, so a line with no quantity is still carried over.
									if (qty > 0 || emptyQty)
									{
										CashPurchaseDetail purDtl = cpDoc.AddDetail();
										SetCommonPremierCPDetailFields(purDtl, r, row, udfCPDTL, partialErrorPrefix);
										if (purDtl.ItemCode != DBNull.Value)
										{
											// An item code not found in myItemUOMTable is cleared,
											// making the line free text with the source UOM as
											// UserUOM.
											DataRow rowItemUOM = myItemUOMTable.Rows.Find(purDtl.ItemCode.ToString());
											if (rowItemUOM == null)
												purDtl.ItemCode = DBNull.Value;
											else
												purDtl.UOM = CYDETOR.Data.Convert.ToDBString(rowItemUOM["UOM"]);
										}
										if (purDtl.ItemCode == DBNull.Value)
											purDtl.UserUOM = CYDETOR.Data.Convert.ToDBString(r["UOM"]);


										purDtl.Qty = qty;
										purDtl.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(r["UnitPrice"]);
										// The subtotal and discount are apportioned only when item
										// tax is not added to the subtotal. For example, qty 6 of
										// a smallest quantity of 30 with a subtotal of 300 gives
										// 60.
										if (! myAddItemTaxToSubTotal)
										{
											if (smallestQty > 0)
											{
												purDtl.SubTotal = qty / smallestQty * subTotal;
												purDtl.DiscountAmt = qty / smallestQty * discountAmt;
											}
											else
											{
												purDtl.SubTotal = subTotal;
												purDtl.DiscountAmt = discountAmt;
											}
										}
										// The source Extension is copied whole only when the line
										// has no second or third level to share it with.
										if (Option.AlwaysUseOldSubTotal && qty1 == 0 && qty2 == 0)
										{
											purDtl.SubTotal = myDecimalSetting.RoundToCurrencyDBDecimal(r["Extension"]);
										}
										subTotalSum += purDtl.SubTotal;
										discountAmtSum += purDtl.DiscountAmt;
										decimal qtyForPartial;
										// When the detail has a rate, the partial map uses its
										// smallest quantity. Otherwise it uses the plain quantity.
										if (purDtl.Rate.HasValue)
											qtyForPartial = purDtl.SmallestQty;
										else
											qtyForPartial = purDtl.Qty;
										AddToPartialMapTable("CP", CYDETOR.Data.Convert.ToInt32(r["DtlKey"]), purDtl.DtlKey, qtyForPartial);
										// Under myIsUpgradeValnoLix, qty2 is stored as the
										// free-of-charge quantity on the first line created rather
										// than as its own line. foc2Upgraded stops it being added
										// twice.
										if (myIsUpgradeValnoLix && qty2 > 0)
										{
											purDtl.FOCQty = qty2;
											foc2Upgraded = true;
										}
									}
									if (qty1 > 0)
									{
										DBString uom;
										// A rate of 0 or 1 is treated as the base UOM. Otherwise
										// the level-1 UOM is looked up with the source UOM1 name.
										if (rate1 == 1 || rate1 == 0)
											uom = GetUOM(r["ItemCode"].ToString(), 0);
										else
											uom = GetUOM(r["ItemCode"].ToString(), 1, r["UOM1"].ToString());


										if (uom.HasValue)
										{
											CashPurchaseDetail purDtl = cpDoc.AddDetail();
											SetCommonPremierCPDetailFields(purDtl, r, row, udfCPDTL, partialErrorPrefix);
											if (purDtl.ItemCode != DBNull.Value)
											{
												purDtl.UOM = uom;
											}
											else
											{
												purDtl.UserUOM = CYDETOR.Data.Convert.ToDBString(r["UOM1"]);
											}
											purDtl.Qty = qty1;
											if (CYDETOR.Data.Convert.ToDecimal(r["UnitPrice1"]) > 0)
												purDtl.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(r["UnitPrice1"]);
											else if (r["UnitPrice"] != DBNull.Value)
											{
												decimal unitPrice = myDecimalSetting.RoundPurchasePrice(CYDETOR.Data.Convert.ToDecimal(r["UnitPrice"]) * rate1);
												purDtl.UnitPrice = unitPrice;
											}
											// When this is the last line for the source line, it
											// takes the rest of the subtotal and discount. For
											// example, 300 minus 60 already assigned gives 240.
											if (myIsUpgradeValnoLix || qty2 == 0)
											{
												purDtl.SubTotal = subTotal - subTotalSum;
												purDtl.DiscountAmt = discountAmt - discountAmtSum;
												subTotalSum += purDtl.SubTotal;
												discountAmtSum += purDtl.DiscountAmt;
											}
											else if (smallestQty > 0)
											{
												purDtl.SubTotal = qty1 * rate1 / smallestQty * subTotal;
												subTotalSum += purDtl.SubTotal;
												purDtl.DiscountAmt = qty1 * rate1 / smallestQty * discountAmt;
												discountAmtSum += purDtl.DiscountAmt;
											}
											decimal qtyForPartial;
											if (purDtl.Rate.HasValue)
												qtyForPartial = purDtl.SmallestQty;
											else
												qtyForPartial = purDtl.Qty;
											AddToPartialMapTable("CP", CYDETOR.Data.Convert.ToInt32(r["DtlKey"]), purDtl.DtlKey, qtyForPartial);
											if (myIsUpgradeValnoLix && qty2 > 0 && !foc2Upgraded)
											{
												purDtl.FOCQty = qty2;
												foc2Upgraded = true;
											}
										}
										else
											WriteErrorLog(UpgraderString.ItemQtyMoreThanZeroButUOMNotMatch.GetString(upgradeAction, DocNo, r["ItemCode"].ToString()));
									}
									// A separate third-level line is created only when
									// myIsUpgradeValnoLix is off. It always takes the remaining
									// subtotal and discount.
									if (!myIsUpgradeValnoLix && qty2 > 0)
									{
										decimal rate2 = CYDETOR.Data.Convert.ToDecimal(r["Rate2"]);
										DBString uom;
										if (rate2 == 1 || rate2 == 0)
											uom = GetUOM(r["ItemCode"].ToString(), 0);
										else
											uom = GetUOM(r["ItemCode"].ToString(), 2, r["UOM2"].ToString());

										if (uom.HasValue)
										{
											CashPurchaseDetail purDtl = cpDoc.AddDetail();
											SetCommonPremierCPDetailFields(purDtl, r, row, udfCPDTL, partialErrorPrefix);
											if (purDtl.ItemCode != DBNull.Value)
											{
												purDtl.UOM = uom;
											}
											else
											{
												purDtl.UserUOM = CYDETOR.Data.Convert.ToDBString(r["UOM2"]);
											}
											purDtl.Qty = qty2;
											if (CYDETOR.Data.Convert.ToDecimal(r["UnitPrice2"]) > 0)
												purDtl.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(r["UnitPrice2"]);
											else if (r["UnitPrice"] != DBNull.Value)
											{
												decimal unitPrice = myDecimalSetting.RoundPurchasePrice(CYDETOR.Data.Convert.ToDecimal(r["UnitPrice"]) * rate2);
												purDtl.UnitPrice = unitPrice;
											}
											purDtl.SubTotal = subTotal - subTotalSum;
											purDtl.DiscountAmt = discountAmt - discountAmtSum;
											decimal qtyForPartial;
											if (purDtl.Rate.HasValue)
												qtyForPartial = purDtl.SmallestQty;
											else
												qtyForPartial = purDtl.Qty;
											AddToPartialMapTable("CP", CYDETOR.Data.Convert.ToInt32(r["DtlKey"]), purDtl.DtlKey, qtyForPartial);
										}
										else
											WriteErrorLog(UpgraderString.ItemQty2MoreThanZeroButUOMNotMatch.GetString(upgradeAction, DocNo, r["ItemCode"].ToString()));
									}
								}
								#endregion
							}
						}
						#endregion

						#region Update Master charges and tax
						// Footer discount, tax and miscellaneous charge fields are imported only
						// when the option is on, and only for source values that are not null.
						if (myOption.ImportPurchaseFooter)
						{
							if (row["DiscountPercent"] != DBNull.Value)
								cpDoc.Footer1Param = myDecimalSetting.RoundToPurchaseFooter1ParamDBDecimal(row["DiscountPercent"]);
							if (row["DiscountAmt"] != DBNull.Value)
								cpDoc.Footer1Amt = myDecimalSetting.RoundToCurrencyDBDecimal(row["DiscountAmt"]);
							if (row["PurchaseTaxPercent"] != DBNull.Value)
								cpDoc.Footer2Param = myDecimalSetting.RoundToPurchaseFooter2ParamDBDecimal(row["PurchaseTaxPercent"]);
							if (row["PurchaseTaxAmt"] != DBNull.Value)
								cpDoc.Footer2Amt = myDecimalSetting.RoundToCurrencyDBDecimal(row["PurchaseTaxAmt"]);
							if (row["MiscChargePercent"] != DBNull.Value)
								cpDoc.Footer3Param = myDecimalSetting.RoundToPurchaseFooter3ParamDBDecimal(row["MiscChargePercent"]);
							if (row["MiscChargeAmt"] != DBNull.Value)
								cpDoc.Footer3Amt = myDecimalSetting.RoundToCurrencyDBDecimal(row["MiscChargeAmt"]);
						}
						#endregion
					}
					finally
					{
						// Runs even when filling the document throws, so recalculation is switched
						// back on before the exception reaches the outer catch.
						cpCmd.Refresh();
						cpDoc.EnableCalcNetTotal();
					}

					#region Correct GST
					if (myHasGST)
					{
						// With GST enabled, the calculated tax is replaced by the source GST only
						// when they differ by more than 0 and at most 0.02. For example, 6.01
						// against 6.00 becomes 6.00.
						decimal tax = CYDETOR.Data.Convert.ToDecimal(row["GST"]) - cpDoc.Tax;
						if (tax != 0 && Math.Abs(tax) <= 0.02m)
						{
							cpDoc.Tax = CYDETOR.Data.Convert.ToDecimal(row["GST"]);
						}
					}
					#endregion

					#region double check the net total
					decimal oldNetTotal = myDecimalSetting.RoundCurrency(row["NetTotal"]);
					// A net total that differs from the source is only logged. The document is
					// still saved.
					if (cpDoc.NetTotal != oldNetTotal)
					{
						string msg = UpgraderString.NetTotalNotSame_NewNetTotal_OldNetTotal.GetString(
							upgradeAction, DocNo, cpDoc.NetTotal.ToString(), oldNetTotal.ToString());
						WriteErrorLog(msg);
					}
					#endregion

					// Saved under the source creator's user ID, converted by ConvertUserID.
					cpDoc.Save(createdUserID);
				}
				catch(Exception ex)
				{
					// The stack trace is added only when the option asks for it. With
					// StopWhenDocumentError on, the exception is rethrown and the rest of the
					// upgrade stops; otherwise the loop moves to the next document.
					string stackTrace = myOption.ShowStackTrace ? ex.StackTrace + "\n" : "";
					string message = UpgraderString.ErrorMessage.GetString(upgradeAction, DocNo, ex.Message, stackTrace);
					WriteErrorLog(message);
					if (myOption.StopWhenDocumentError)
						throw;
				}
			}
			SetProgressionAction(upgradeAction, ActionCompleted);
		}

	}
}
