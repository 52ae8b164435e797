/*
 * Reads every invoice header from the source data file, joined with its payment number and ordered
 * by date and number, and turns each header not already in the IV table into a new invoice that is
 * saved through InvoiceCommand. Each header's detail lines are loaded by DocKey and sorted into
 * subtotal lines, discount lines and item lines. Item lines copied from a quotation, sales order
 * or delivery order are first matched against the pending partial rows for that source line and
 * become partial transfer details. Item lines that are not transferred become ordinary details
 * split by Qty, Qty1 and Qty2. Every item detail records its source detail key, new detail key and
 * quantity through AddToPartialMapTable, and the transfer path also reduces or deletes the partial
 * rows it uses. A failure in one document is logged and the loop moves on, unless
 * StopWhenDocumentError is set.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Utils;
using DevExpress.XtraEditors.Repository;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.DataUpgrade
{
	public partial class UpgraderSQL : Upgrader
	{
		#region Upgrade Premier Invoice
		/// <summary>
		/// Runs as one pass over all source invoices, reporting progress per document and marking
		/// the step completed only when the loop finishes.
		/// </summary>
		private void UpgradePremierInvoice () {
			// Used as the prefix of every progress text, log entry and warning written for this
			// step.
			string UPGRADE_NAME = UpgradeInvoiceName;

			// 先读取数据文件中的所有资料
			DataTable sourceTable = GetParadoxDocumentTable(
				 "SELECT INV3.*, PAYMENT.PaymentNo "
				+"FROM INV3 "
				+ "LEFT OUTER JOIN PAYMENT ON (INV3.PaymentKey=PAYMENT.PaymentKey) "
				+"ORDER BY DocDate, DocNo"
			);
			// The detail command is built once and reused for every header with its parameter
			// replaced; ODBC binds the ? placeholder by position, not by the parameter name.
			OdbcCommand transSourceCmd = new OdbcCommand("SELECT * FROM INVDTL3 WHERE DocKey=?", myParadoxConn);
			// Cleared and refilled for each header, so its rows only ever hold the current
			// invoice's lines.
			DataTable transSourceTable = new DataTable();
			OdbcDataAdapter transSourceAdapter = new OdbcDataAdapter(transSourceCmd);

			// 检查是否已经升级过
			SqlCommand existedCmd = new SqlCommand("SELECT DocNo FROM IV", myConn);
			DataTable existedTable = new DataTable();
			SqlDataAdapter existedAdapter = new SqlDataAdapter(existedCmd);
			existedAdapter.Fill(existedTable);
			// The key on DocNo makes Rows.Find(docNo) below work; the set is loaded once before
			// the loop and is not updated as invoices are saved.
			existedTable.PrimaryKey = new DataColumn[] { existedTable.Columns["DocNo"] };

			// 获取UDF字段
			UDFColumn[] sourceMasterUDFs = myUDFUtil.GetUDF("IV");
			// The master UDF list is copied onto the invoice row, and the detail list is handed to
			// the detail field helpers for every line.
			UDFColumn[] sourceDtlUDFs = myUDFUtil.GetUDF("IVDTL");

			// 准备Objects
			InvoiceCommand cmd = InvoiceCommand.Create(myDBSetting);
			Invoice inv;
			// Post-incremented in the progress call, so the first document is reported as 1 of
			// sourceCount.
			int count = 1;
			int sourceCount = sourceTable.Rows.Count;
			SetProgressionAction(UPGRADE_NAME, ActionUpgrading);
			foreach (DataRow sourceRow in sourceTable.Rows) {
				string docNo = sourceRow["DocNo"].ToString();
				ShowUpgradeProgress(sourceCount, count++, UPGRADE_NAME + ":" + docNo);
				// Written before any work on the document, so the log shows which document was
				// being processed when a later entry appears.
				if (myOption.LogDocumentNo) WriteErrorLog(UPGRADE_NAME + ":" + docNo + "\n");
				// Any exception from here to the save is caught at the end of the loop body,
				// logged with the document number, and only rethrown when StopWhenDocumentError is
				// set.
				try {
					// 已经升级过的略过
					if (existedTable.Rows.Find(docNo) != null) continue;


					// 读取细项
					try {
						// Parameters must be cleared because the same command object carries the
						// previous header's DocKey.
						transSourceCmd.Parameters.Clear();
						transSourceCmd.Parameters.AddWithValue("DocKey", Convert.ToInt32(sourceRow["DocKey"]));
						transSourceTable.Clear();
						transSourceAdapter.Fill(transSourceTable);
					} catch {
						// When the ODBC read fails for any reason, the same query is retried
						// through a new OLE DB connection that is opened and closed for this one
						// document; if that fails too, the exception reaches the outer catch.
						OleDbConnection myOleDbConn = new OleDbConnection(myOleDbConnString);
						try {
							myOleDbConn.Open();
							OleDbCommand transSourceOleDbCmd = new OleDbCommand("SELECT * FROM INVDTL3 WHERE DocKey=@DocKey", myOleDbConn);
							transSourceOleDbCmd.Parameters.AddWithValue("@DocKey", Convert.ToInt32(sourceRow["DocKey"]));
							OleDbDataAdapter transSourceOleDbAdapter = new OleDbDataAdapter(transSourceOleDbCmd);
							// Cleared again so that no rows from the failed ODBC attempt stay in
							// the table.
							transSourceTable.Clear();
							transSourceOleDbAdapter.Fill(transSourceTable);
						} finally {
							myOleDbConn.Close();
							myOleDbConn.Dispose();
						}
					}

					// 如果代理人不存在，自动添加
					AddToSalesAgent(sourceRow[UpgradeAgentName].ToString());

					// Receives the raw term text; ConvertToDisplayTerm turns the same value into
					// the invoice's DisplayTerm below.
					AddToTerms(sourceRow["DisplayTerm"].ToString());

					// 设定发票记录
					inv = cmd.AddNew();
					// Suspended accounts are allowed, and both the credit limit and overdue limit
					// events are routed to NoCreditControl before any field is set.
					inv.IsAllowSuspendedAcc = true;
					inv.ViolateCreditLimitEvent += new ViolateCreditLimitEventHandler(NoCreditControl);
					inv.ViolateOverdueLimitEvent += new ViolateOverdueLimitEventHandler(NoCreditControl);
					// Kept for the columns set without a typed property, PrintCount and Cancelled,
					// and as the target of the UDF copy.
					DataRow master = inv.DataTableMaster.Rows[0];

					// Net total calculation stays off while fields and details are filled; the
					// finally block turns it back on even when a step fails.
					inv.DisableCalcNetTotal();
					// Converted once here and used only for the final Save.
					string userid = ConvertUserID(sourceRow["CreatedUserID"].ToString());
					try {
						inv.DocNo = Convert.ToDBString(sourceRow["DocNo"]);
						inv.DocDate = ConvertToValidDBDateTime(UPGRADE_NAME + ":" + docNo, UpgraderString.DocumentDate.GetString(), Convert.ToDBDateTime(sourceRow["DocDate"]));
						inv.DebtorCode = Convert.ToDBString(sourceRow["DebtorCode"]);
						inv.DebtorName = Convert.ToDBString(sourceRow["DebtorName"]);
						inv.PostToStock = Convert.ToBoolean(sourceRow["PostToStock"]);
						inv.PostToGL = Convert.ToBoolean(sourceRow["PostToGL"]);
						inv.Phone1 = Convert.ToDBString(sourceRow["Phone1"]);
						inv.Fax1 = Convert.ToDBString(sourceRow["Fax1"]);
						inv.Attention = Convert.ToDBString(sourceRow["Attention"]);
						inv.Ref = Convert.ToDBString(sourceRow["Ref"]);
						inv.Description = Convert.ToDBString(sourceRow["Description"]);
						inv.DisplayTerm = ConvertToDisplayTerm(sourceRow["DisplayTerm"]);
						// An empty agent is skipped, so the invoice keeps whatever Agent it had
						// after AddNew.
						if (sourceRow[UpgradeAgentName].ToString().Length > 0) inv.Agent = Convert.ToDBString(sourceRow[UpgradeAgentName]);
						// The branch is found from the debtor code together with the branch name,
						// not from the branch name alone.
						inv.BranchCode = ConvertToBranchCode(sourceRow["DebtorCode"].ToString(), sourceRow["BranchName"].ToString());
						inv.InvAddr1 = Convert.ToDBString(sourceRow["InvAddr1"]);
						inv.InvAddr2 = Convert.ToDBString(sourceRow["InvAddr2"]);
						inv.InvAddr3 = Convert.ToDBString(sourceRow["InvAddr3"]);
						inv.InvAddr4 = Convert.ToDBString(sourceRow["InvAddr4"]);
						inv.DeliverAddr1 = Convert.ToDBString(sourceRow["DeliverAddr1"]);
						inv.DeliverAddr2 = Convert.ToDBString(sourceRow["DeliverAddr2"]);
						inv.DeliverAddr3 = Convert.ToDBString(sourceRow["DeliverAddr3"]);
						inv.DeliverAddr4 = Convert.ToDBString(sourceRow["DeliverAddr4"]);
						inv.DeliverPhone1 = Convert.ToDBString(sourceRow["DeliverPhone1"]);
						inv.DeliverFax1 = Convert.ToDBString(sourceRow["DeliverFax1"]);
						inv.DeliverContact = Convert.ToDBString(sourceRow["DeliverContact"]);
						inv.SalesExemptionNo = Convert.ToDBString(sourceRow["ExemptNo"]);
						inv.SalesExemptionExpiryDate = ConvertToValidDBDateTime(UPGRADE_NAME + ":" + docNo, UpgraderString.SalesExemptionExpiryDate.GetString(), Convert.ToDBDateTime(sourceRow["ExpiryDate"]));

						// The old local currency code is mapped to the current local currency with
						// a rate of exactly 1; any other currency keeps its code and its rounded
						// source rate.
						if (sourceRow["CurrencyCode"].ToString() == OldLocalCurrency) {
							inv.CurrencyCode = myLocalCurrencyCode;
							inv.CurrencyRate = decimal.One;
						} else {
							inv.CurrencyCode = Convert.ToDBString(sourceRow["CurrencyCode"]);
							inv.CurrencyRate = myDecimalSetting.RoundToCurrencyRateDBDecimal(sourceRow["CurrencyRate"]);
						}
						inv.Note = Convert.ToDBString(sourceRow["Note"]);
						inv.Remark1 = Convert.ToDBString(sourceRow["Remark1"]);
						inv.Remark2 = Convert.ToDBString(sourceRow["Remark2"]);
						inv.Remark3 = Convert.ToDBString(sourceRow["Remark3"]);
						inv.Remark4 = Convert.ToDBString(sourceRow["Remark4"]);
						master["PrintCount"] = Convert.ToInt16(sourceRow["PrintCount"]);
						// Stored through ToBooleanText; the same column is read again with
						// TextToBoolean below to decide how transfer quantities are taken.
						master["Cancelled"] = Convert.ToBooleanText(sourceRow["Cancelled"]);
						inv.Transferable = true;
						inv.ExternalLinkText = Convert.ToDBString(sourceRow["ExternalLink"]);
						inv.RefDocNo = Convert.ToDBString(sourceRow["RefDocNo"]);
						inv.CanSync = Convert.ToBoolean(sourceRow["CanSync"]);
						// Runs after every standard field is set, so UDF values are copied onto a
						// fully filled master row.
						CopyUDFFromDataRow(sourceMasterUDFs, sourceRow, inv.DataTableMaster.Rows[0]);

						// 设定是否已被Cancelled
						bool cancelled = Convert.TextToBoolean(sourceRow["Cancelled"]);

						// 设定细项记录
						foreach (DataRow transSourceRow in transSourceTable.Rows) {
							// Each line is sorted by CalcByPercent and AddToSubTotal. Exactly 100
							// without AddToSubTotal becomes a subtotal line. A negative value with
							// AddToSubTotal becomes a discount line with the sign flipped, so -5
							// becomes 5. Anything else is an item line.
							decimal calcByPercent = myDecimalSetting.RoundPercent(transSourceRow["CalcByPercent"]);
							bool addToSubTotal = Convert.ToBoolean(transSourceRow["AddToSubTotal"]);
							string sourceDocType = transSourceRow["FromDocType"].ToString();
							int fromDocDtlKey = Convert.ToInt32(transSourceRow["FromDocDtlKey"]);
							// Passed to the detail field helpers with the document and item code.
							string msgPrefix = UpgraderString.DocAtItemCode.GetString(UPGRADE_NAME, docNo, transSourceRow["ItemCode"].ToString());
							if (calcByPercent == 100 && !addToSubTotal) {
								inv.AddSubTotalDetail(9999);
							} else if (calcByPercent < 0 && addToSubTotal) {
								inv.AddDiscountDetail(transSourceRow["Description"].ToString(), -calcByPercent, "", -1);
							} else {
								bool partialTransferSuccess = false;
								// Rows added from here on belong to this line; a failed link removes them again.
								int detailCount = inv.DataTableDetail.Rows.Count;
								int partialMapCount = myPartialMapTable.Rows.Count;

								// try partial transfer first
								try {
									// Only Q, S and D map to QT, SO and DO; any other FromDocType
									// leaves partialTransferSuccess false, and the line becomes
									// normal details.
									if (sourceDocType == "Q" || sourceDocType == "S" || sourceDocType == "D") {
										string destDocType;
										if (sourceDocType == "Q") destDocType = "QT";
										else if (sourceDocType == "S") destDocType = "SO";
										else destDocType = "DO";

										// An empty result skips the transfer and leaves the line
										// as normal details.
										DataRow[] partialRows = GetPartialRows(destDocType, fromDocDtlKey);
										if (partialRows.Length != 0) {
											bool canTransfer = true;

											// 先检查每一行是不是全部都是同一个物料，
											// 有些Premier Invoice提供的从Quotation或Order Transfer功能很差，一个Item会分开转为"多个"
											// 然后就可以把合起来做partial
											for (int i = 0; i < partialRows.Length; i++) {
												// Reads the item code of each candidate row's new
												// detail from QTDTL, SODTL or DODTL, since
												// destDocType can only be one of those three. The
												// comparison ignores case, and a null result does
												// not block. The first mismatch writes a warning and
												// cancels the whole transfer for this line.
												object code = myDBSetting.ExecuteScalar(string.Format("SELECT ItemCode FROM {0}DTL WHERE DtlKey=?", destDocType), Convert.ToInt64(partialRows[i]["NewDtlKey"]));
												if (code != null && string.Compare(code.ToString(), transSourceRow["ItemCode"].ToString(), true, System.Globalization.CultureInfo.InvariantCulture) != 0) {
													if (destDocType == "DO")
														WriteWarning(UpgraderString.ItemTrasferredFromDO_ChangeToNormalItem_CheckDO.GetString(UPGRADE_NAME, docNo, transSourceRow["ItemCode"].ToString(), code.ToString()));
													else {
														string docType = destDocType == "SO" ? UpgraderString.SalesOrder.GetString() : UpgraderString.Quotation.GetString();
														WriteWarning(
															string.Format(
																"{0}: {1}, " + "ItemCode={2} was transferred from {4} " + "Item Code={3}, now, we change it to normal item."
																, UPGRADE_NAME, docNo, transSourceRow["ItemCode"].ToString(), code.ToString(), docType
															)
														);
													}
													canTransfer = false;
													break;
												}
											}

											// Quantities are taken in the order Qty2, Qty1, then
											// Qty. Each pass reloads the partial rows because an
											// earlier pass may have reduced or deleted them.
											if (canTransfer) {
												decimal transQty = myDecimalSetting.RoundQuantity(transSourceRow["Qty"]);
												decimal transQty1 = myDecimalSetting.RoundQuantity(transSourceRow["Qty1"]);
												decimal transQty2 = myDecimalSetting.RoundQuantity(transSourceRow["Qty2"]);
												decimal transRate1 = Convert.ToDecimal(transSourceRow["Rate1"]);
												decimal transRate2 = Convert.ToDecimal(transSourceRow["Rate2"]);

												if (transQty2 > decimal.Zero && transRate2 > decimal.Zero) {
													// Qty2 is turned into smallest units before the rows
													// are used: for example, Qty2 3 at Rate2 12 gives 36
													// units to take from the rows.
													decimal transQtyLeft = myDecimalSetting.RoundQuantity(transQty2 * transRate2);
													partialRows = GetPartialRows(destDocType, fromDocDtlKey);
													int rowPosition = 0;
													while (rowPosition < partialRows.Length && transQtyLeft > 0) {
														DataRow partialRow = partialRows[rowPosition++];
														decimal partialQty = myDecimalSetting.RoundQuantity(partialRow["Qty"]);
														decimal transQtyUsed;
														if (!cancelled) {
															// When the remaining quantity fits in this row, the
															// rest of Qty2 goes on one partial detail and the row
															// keeps the rest. For example, a row of 50 with 36
															// left leaves 14.
															if (transQtyLeft <= partialQty) {
																transQtyUsed = myDecimalSetting.RoundQuantity(transQtyLeft / transRate2);
																partialQty -= transQtyLeft;
																transQtyLeft = decimal.Zero;
															} else {
																// When a row holds less than what is left, the row's
																// quantity is turned back into Qty2 units and
																// rounded, and only that rounded amount times Rate2
																// is taken. For example, 36 left against a row of 24
																// at Rate2 12 uses 2 units, the row drops to 0 and
																// 12 units remain.
																transQtyUsed = myDecimalSetting.RoundQuantity(partialQty / transRate2);
																partialQty -= myDecimalSetting.RoundQuantity(transQtyUsed * transRate2);
																transQtyLeft -= myDecimalSetting.RoundQuantity(transQtyUsed * transRate2);
															}
														} else {
															// A cancelled invoice puts the whole Qty2 on the
															// first row and ends the loop; partialQty is not
															// reduced, so the row keeps its quantity.
															transQtyUsed = transQty2;
															transQtyLeft = decimal.Zero;
														}

														InvoicePartialTransferDetail detail = inv.AddPartialTransferDetail(destDocType, Convert.ToInt64(partialRow["NewDtlKey"]), false);
														SetCommonPremierInvoiceTransferDetailFields(detail, transSourceRow, sourceRow, sourceDtlUDFs, msgPrefix);
														if (detail.ItemCode != DBNull.Value) {
															// Looks up the item's UOM at level 2 and falls back
															// to level 0 when none is found.
															DBString transUom = GetUOM(transSourceRow["ItemCode"].ToString(), 2);
															if (!transUom.HasValue) transUom = GetUOM(transSourceRow["ItemCode"].ToString(), 0);
															detail.UOM = transUom;
														}
														// Given in Qty2 units, not in smallest units.
														detail.QtyWantToTransfer = transQtyUsed;
														// UnitPrice2 is used when it is positive; otherwise
														// the base UnitPrice times Rate2 is rounded, so 1.50
														// at Rate2 12 gives 18.00.
														if (Convert.ToDecimal(transSourceRow["UnitPrice2"]) > decimal.Zero) {
															detail.UnitPrice = myDecimalSetting.RoundToSalesPriceDBDecimal(transSourceRow["UnitPrice2"]);
														} else {
															decimal price = myDecimalSetting.RoundSalesPrice(Convert.ToDecimal(transSourceRow["UnitPrice"]) * transRate2);
															detail.UnitPrice = price;
														}
														// The source Extension replaces the computed
														// subtotal when AlwaysUseOldSubTotal is set, or when
														// the two differ by more than 0 and less than 0.06.
														// A difference of 0.03 is replaced, but a difference
														// of 0.06 or more keeps the computed value.
														decimal diffBefore = detail.SubTotal - myDecimalSetting.RoundCurrency(transSourceRow["Extension"]);
														diffBefore = Math.Abs(diffBefore);
														if (Option.AlwaysUseOldSubTotal || (diffBefore > decimal.Zero && diffBefore < 0.06m)) {
															detail.SubTotal = myDecimalSetting.RoundCurrency(transSourceRow["Extension"]);
														}
														// Tax is copied only when the detail has a tax type.
														if (detail.TaxType != DBNull.Value) {
															detail.Tax = Convert.ToDecimal(transSourceRow["ItemTax"]);
														}

														// The map quantity is in smallest units, so 2 units
														// at Rate2 12 records 24.
														AddToPartialMapTable("IV", Convert.ToInt32(transSourceRow["DtlKey"]), detail.DtlKey, myDecimalSetting.RoundQuantity(transQtyUsed * transRate2));

														// An emptied row is deleted and the deletion
														// committed, so it disappears from the table.
														// Otherwise the remaining quantity is written back,
														// and later passes and later lines see the reduced
														// amount.
														if (partialQty == decimal.Zero) {
															partialRow.Delete();
															partialRow.Table.AcceptChanges();
														} else {
															partialRow["Qty"] = partialQty;
															partialRow.EndEdit();
														}

														// A single added detail counts as success, so the
														// normal detail path below is skipped for this line
														// even if part of the quantity found no row.
														partialTransferSuccess = true;
													}
												}

												// Works the same way as the Qty2 pass, but uses
												// Rate1, UOM level 1 and UnitPrice1.
												if (transQty1 > decimal.Zero && transRate1 > decimal.Zero) {
													decimal transQtyLeft = myDecimalSetting.RoundQuantity(transQty1 * transRate1);
													partialRows = GetPartialRows(destDocType, fromDocDtlKey);
													int rowPosition = 0;
													while (rowPosition < partialRows.Length && transQtyLeft > 0) {
														DataRow partialRow = partialRows[rowPosition++];
														decimal partialQty = myDecimalSetting.RoundQuantity(partialRow["Qty"]);
														decimal transQtyUsed;
														if (!cancelled) {
															if (transQtyLeft <= partialQty) {
																transQtyUsed = myDecimalSetting.RoundQuantity(transQtyLeft / transRate1);
																partialQty -= transQtyLeft;
																transQtyLeft = decimal.Zero;
															} else {
																transQtyUsed = myDecimalSetting.RoundQuantity(partialQty / transRate1);
																partialQty -= myDecimalSetting.RoundQuantity(transQtyUsed * transRate1);
																transQtyLeft -= myDecimalSetting.RoundQuantity(transQtyUsed * transRate1);
															}
														} else {
															transQtyUsed = transQty1;
															transQtyLeft = 0;
														}

														InvoicePartialTransferDetail detail = inv.AddPartialTransferDetail(destDocType, Convert.ToInt64(partialRow["NewDtlKey"]), false);
														SetCommonPremierInvoiceTransferDetailFields(detail, transSourceRow, sourceRow, sourceDtlUDFs, msgPrefix);
														if (detail.ItemCode != DBNull.Value) {
															DBString transUom = GetUOM(transSourceRow["ItemCode"].ToString(), 1);
															if (!transUom.HasValue) transUom = GetUOM(transSourceRow["ItemCode"].ToString(), 0);
															detail.UOM = transUom;
														}
														detail.QtyWantToTransfer = transQtyUsed;
														if (Convert.ToDecimal(transSourceRow["UnitPrice1"]) > decimal.Zero) {
															detail.UnitPrice = myDecimalSetting.RoundToSalesPriceDBDecimal(transSourceRow["UnitPrice1"]);
														} else {
															decimal price = myDecimalSetting.RoundSalesPrice(Convert.ToDecimal(transSourceRow["UnitPrice"]) * transRate1);
															detail.UnitPrice = price;
														}
														decimal diffBefore = detail.SubTotal - myDecimalSetting.RoundCurrency(transSourceRow["Extension"]);
														diffBefore = Math.Abs(diffBefore);
														if (Option.AlwaysUseOldSubTotal || (diffBefore > decimal.Zero && diffBefore < 0.06m)) {
															detail.SubTotal = myDecimalSetting.RoundCurrency(transSourceRow["Extension"]);
														}
														if (detail.TaxType != DBNull.Value) {
															detail.Tax = Convert.ToDecimal(transSourceRow["ItemTax"]);
														}

														AddToPartialMapTable("IV", Convert.ToInt32(transSourceRow["DtlKey"]), detail.DtlKey, myDecimalSetting.RoundQuantity(transQtyUsed * transRate1));

														if (partialQty == decimal.Zero) {
															partialRow.Delete();
															partialRow.Table.AcceptChanges();
														} else {
															partialRow["Qty"] = partialQty;
															partialRow.EndEdit();
														}

														partialTransferSuccess = true;
													}
												}

												// Base units need no rate, so quantities are taken
												// from the rows exactly; 10 against rows of 6 and 8
												// uses 6, then 4, leaving 4 on the second row.
												if (transQty > decimal.Zero) {
													decimal transQtyLeft = transQty;
													partialRows = GetPartialRows(destDocType, fromDocDtlKey);
													int rowPosition = 0;
													while (rowPosition < partialRows.Length && transQtyLeft > 0) {
														DataRow partialRow = partialRows[rowPosition++];
														decimal partialQty = myDecimalSetting.RoundQuantity(partialRow["Qty"]);
														decimal transQtyUsed;
														if (!cancelled) {
															if (transQtyLeft <= partialQty) {
																transQtyUsed = transQtyLeft;
																partialQty -= transQtyLeft;
																transQtyLeft = decimal.Zero;
															} else {
																transQtyUsed = partialQty;
																partialQty -= transQtyUsed;
																transQtyLeft -= transQtyUsed;
															}
														} else {
															transQtyUsed = transQty;
															transQtyLeft = decimal.Zero;
														}

														InvoicePartialTransferDetail detail = inv.AddPartialTransferDetail(destDocType, Convert.ToInt64(partialRow["NewDtlKey"]), false);
														SetCommonPremierInvoiceTransferDetailFields(detail, transSourceRow, sourceRow, sourceDtlUDFs, msgPrefix);
														if (detail.ItemCode != DBNull.Value) {
															DataRowCollection uomRowCollection = myItemUOMTable.Rows;
															// Rows.Find relies on the primary key of
															// myItemUOMTable and looks up the item code; with no
															// row, the UOM is left as the helper set it.
															var rows = uomRowCollection.Find(detail.ItemCode.ToString());

															if (rows != null) detail.UOM = Convert.ToDBString(rows["UOM"]);
														}
														detail.QtyWantToTransfer = transQtyUsed;

														// The base price is used unchanged, because this
														// pass works in base units.
														detail.UnitPrice = myDecimalSetting.RoundToSalesPriceDBDecimal(transSourceRow["UnitPrice"]);

														decimal diffBefore = detail.SubTotal - myDecimalSetting.RoundCurrency(transSourceRow["Extension"]);
														diffBefore = Math.Abs(diffBefore);
														if (Option.AlwaysUseOldSubTotal || (diffBefore > decimal.Zero && diffBefore < 0.06m)) {
															detail.SubTotal = myDecimalSetting.RoundCurrency(transSourceRow["Extension"]);
														}
														if (detail.TaxType != DBNull.Value) {
															detail.Tax = Convert.ToDecimal(transSourceRow["ItemTax"]);
														}

														// Already in base units, so it is recorded without
														// conversion.
														AddToPartialMapTable("IV", Convert.ToInt32(transSourceRow["DtlKey"]), detail.DtlKey, transQtyUsed);

														if (partialQty == decimal.Zero) {
															partialRow.Delete();
															partialRow.Table.AcceptChanges();
														} else {
															partialRow["Qty"] = partialQty;
															partialRow.EndEdit();
														}

														partialTransferSuccess = true;
													}
												}
											}
										}
									}
								} catch (Exception ex) {
									// Transfer details already added for this line, and their map rows, are removed
									// before the line is added as normal details, so it is not counted twice.
									WriteErrorLog(UpgraderString.ItemPartialTransferFails_ErrMsg_ChangeToStandItem.GetString(UPGRADE_NAME, docNo, transSourceRow["ItemCode"].ToString(), ex.Message));
									while (inv.DataTableDetail.Rows.Count > detailCount) {
										inv.DataTableDetail.Rows.RemoveAt(detailCount);
									}
									while (myPartialMapTable.Rows.Count > partialMapCount) {
										myPartialMapTable.Rows.RemoveAt(partialMapCount);
									}
									partialTransferSuccess = false;
								}

								if (!partialTransferSuccess) {
									// not partial transfer, just add new detail with the remaining
									decimal extension = myDecimalSetting.RoundCurrency(transSourceRow["Extension"]);
									decimal sumExtension = decimal.Zero;
									decimal itemDiscount = -myDecimalSetting.RoundCurrency(transSourceRow["ItemDiscount"]);
									decimal sumItemDiscount = decimal.Zero;
									decimal qty = myDecimalSetting.RoundQuantity(transSourceRow["Qty"]);
									decimal qty1 = myDecimalSetting.RoundQuantity(transSourceRow["Qty1"]);
									decimal qty2 = myDecimalSetting.RoundQuantity(transSourceRow["Qty2"]);
									decimal rate1 = Convert.ToDecimal(transSourceRow["Rate1"]);
									// When all three quantities are zero, the line still produces
									// one base detail below.
									bool qtyIsZero = qty == decimal.Zero && qty1 == decimal.Zero && qty2 == decimal.Zero;
									decimal smallestQty;
									// In ValnoLix mode, Qty1 converted by Rate1 is added into
									// smallestQty. For example, Qty 4 plus Qty1 2 × 12 gives 28.
									if (myIsUpgradeValnoLix) { // valnolix要求将qty1也加入到smallestqty计算
										smallestQty = qty + myDecimalSetting.RoundQuantity(qty1 * rate1);
									} else {
										// Outside ValnoLix mode, the source's own SmallestQty
										// column is used as the denominator.
										smallestQty = myDecimalSetting.RoundQuantity(transSourceRow["SmallestQty"]);
									}
									bool hasValnoLixFOCQty = false;
									// A base detail is added when Qty is non-zero or when the line
									// has no quantity at all.
									if (qty != decimal.Zero || qtyIsZero) {
										InvoiceDetail detail = inv.AddDetail();
										SetCommonPremierInvoiceDetailFields(detail, transSourceRow, sourceRow, sourceDtlUDFs, msgPrefix);
										if (detail.ItemCode != DBNull.Value) {
											DataRowCollection uomRowCollection = myItemUOMTable.Rows;
											var rows = uomRowCollection.Find(detail.ItemCode.ToString());

											// An item code with no row in myItemUOMTable is
											// cleared, so the detail keeps the source UOM text as
											// UserUOM instead.
											if (rows == null) {
												detail.ItemCode = DBNull.Value;
											} else {
												detail.UOM = Convert.ToDBString(rows["UOM"]);
											}
										}
										if (detail.ItemCode == DBNull.Value) detail.UserUOM = Convert.ToDBString(transSourceRow["UOM"]);
										detail.Qty = qty;
										// now, upgrade Premier detail unit price to SQL directly
										detail.UnitPrice = myDecimalSetting.RoundToSalesPriceDBDecimal(transSourceRow["UnitPrice"]);

										// When myAddItemTaxToSubTotal is false, the detail takes
										// the base quantity's share of the totals. For example,
										// Qty 4 with smallestQty 28 and Extension 280 gives 4 / 28
										// × 280 = 40. With smallestQty zero, it takes the whole
										// extension and discount.
										if (!myAddItemTaxToSubTotal) {//我们软件默认情况下 明细项税金（top tax）是包括进行SubTotal
											if (smallestQty > decimal.Zero) {
												detail.SubTotal = qty / smallestQty * extension;
												detail.DiscountAmt = qty / smallestQty * itemDiscount;
											} else {
												detail.SubTotal = extension;
												detail.DiscountAmt = itemDiscount;
											}
										}
										// Only a line with nothing in Qty1 or Qty2 takes the full
										// source Extension under AlwaysUseOldSubTotal.
										if (Option.AlwaysUseOldSubTotal && qty1 == decimal.Zero && qty2 == decimal.Zero) {
											detail.SubTotal = myDecimalSetting.RoundToCurrencyDBDecimal(transSourceRow["Extension"]);
										}
										sumExtension += (decimal)detail.SubTotal;
										sumItemDiscount += (decimal)detail.DiscountAmt;
										decimal smallQty;
                                        // The map quantity is SmallestQty when the detail has a
                                        // Rate, and plain Qty otherwise.
                                        if (detail.Rate != DBNull.Value)
                                        {
	                                        smallQty = detail.SmallestQty;
                                        }
                                        else {
	                                        smallQty = detail.Qty;
                                        }
                                        AddToPartialMapTable("IV", Convert.ToInt32(transSourceRow["DtlKey"]), detail.DtlKey, smallQty);
										// In ValnoLix mode, the source Qty2 is put on this base
										// detail as FOCQty, and the flag stops the Qty1 detail
										// from adding it again.
										if (myIsUpgradeValnoLix) {
											if (Convert.ToDecimal(transSourceRow["Qty2"]) > decimal.Zero) {
												detail.FOCQty = myDecimalSetting.RoundToQuantityDBDecimal(transSourceRow["Qty2"]);
												hasValnoLixFOCQty = true;
											}
										}
									}

									if (qty1 > decimal.Zero) {
										DBString uom;
										// A rate of 1 or 0 means the base UOM; any other rate asks
										// for the level 1 UOM named by UOM1.
										if (rate1 == decimal.One || rate1 == decimal.Zero) {
											uom = GetUOM(transSourceRow["ItemCode"].ToString(), 0);
										} else {
											uom = GetUOM(transSourceRow["ItemCode"].ToString(), 1, transSourceRow["UOM1"].ToString());
										}
										// Without a matching UOM no detail is added for Qty1, and
										// the error log records the item.
										if (uom.HasValue) {
											InvoiceDetail detail = inv.AddDetail();
											SetCommonPremierInvoiceDetailFields(detail, transSourceRow, sourceRow, sourceDtlUDFs, msgPrefix);
											if (detail.ItemCode != DBNull.Value) {
												detail.UOM = uom;
											} else {
												detail.UserUOM = Convert.ToDBString(transSourceRow["UOM1"]);
											}
											detail.Qty = qty1;
											// The price comes from UnitPrice1 when it is positive,
											// otherwise from UnitPrice times Rate1; when both are
											// missing, the price is left unset.
											if (Convert.ToDecimal(transSourceRow["UnitPrice1"]) > decimal.Zero) {
												detail.UnitPrice = myDecimalSetting.RoundToSalesPriceDBDecimal(transSourceRow["UnitPrice1"]);
											} else if (transSourceRow["UnitPrice"] != DBNull.Value) {
												decimal price = myDecimalSetting.RoundSalesPrice(Convert.ToDecimal(transSourceRow["UnitPrice"]) * rate1);
												detail.UnitPrice = price;
											}
											// In ValnoLix mode or when Qty2 is zero, this detail
											// is the last one and takes what is left: Extension
											// 280 after a base share of 40 gives 240. Otherwise it
											// takes Qty1 × Rate1 / smallestQty of the totals.
											if (myIsUpgradeValnoLix || qty2 == decimal.Zero) {
												detail.SubTotal = extension - sumExtension;
												sumExtension += (decimal)detail.SubTotal;
												detail.DiscountAmt = itemDiscount - sumItemDiscount;
												sumItemDiscount += (decimal)detail.DiscountAmt;
											} else {
												if (smallestQty > decimal.Zero) {
													detail.SubTotal = qty1 * rate1 / smallestQty * extension;
													sumExtension += (decimal)detail.SubTotal;
													detail.DiscountAmt = qty1 * rate1 / smallestQty * itemDiscount;
													sumItemDiscount += (decimal)detail.DiscountAmt;
												}
											}
											decimal smallQty;
											if (detail.Rate != DBNull.Value) {
												smallQty = detail.SmallestQty;
											} else {
												smallQty = detail.Qty;
											}
											AddToPartialMapTable("IV", Convert.ToInt32(transSourceRow["DtlKey"]), detail.DtlKey, smallQty);
											if (myIsUpgradeValnoLix) {
												// In ValnoLix mode, Qty2 is carried as a
												// free-of-charge quantity on the first detail only,
												// not as its own detail.
												if (qty2 > decimal.Zero && !hasValnoLixFOCQty) {
													detail.FOCQty = qty2;
													hasValnoLixFOCQty = true;
												}
											}
										} else {
											WriteErrorLog(UpgraderString.ItemQtyMoreThanZeroButUOMNotMatch.GetString(UPGRADE_NAME, docNo, transSourceRow["ItemCode"].ToString()));
										}
									}

									// Qty2 becomes its own detail only outside ValnoLix mode, and
									// it takes the remainder of the extension and discount.
									if (!myIsUpgradeValnoLix && qty2 > decimal.Zero) {
										DBString uom;
										// Chooses Qty2's UOM in the same way as Qty1: rate 1 or 0
										// gives the base UOM, and any other rate gives level 2 by
										// UOM2.
										decimal rate = Convert.ToDecimal(transSourceRow["Rate2"]);
										if (rate == decimal.One || rate == decimal.Zero) {
											uom = GetUOM(transSourceRow["ItemCode"].ToString(), 0);
										} else {
											uom = GetUOM(transSourceRow["ItemCode"].ToString(), 2, transSourceRow["UOM2"].ToString());
										}
										if (uom.HasValue) {
											InvoiceDetail detail = inv.AddDetail();
											SetCommonPremierInvoiceDetailFields(detail, transSourceRow, sourceRow, sourceDtlUDFs, msgPrefix);
											if (detail.ItemCode != DBNull.Value) {
												detail.UOM = uom;
											} else {
												detail.UserUOM = Convert.ToDBString(transSourceRow["UOM2"]);
											}
											detail.Qty = qty2;
											if (Convert.ToDecimal(transSourceRow["UnitPrice2"]) > decimal.Zero) {
												detail.UnitPrice = myDecimalSetting.RoundToSalesPriceDBDecimal(transSourceRow["UnitPrice2"]);
											} else if (transSourceRow["UnitPrice"] != DBNull.Value) {
												decimal price = myDecimalSetting.RoundSalesPrice(Convert.ToDecimal(transSourceRow["UnitPrice"]) * rate);
												detail.UnitPrice = price;
											}
											// Takes the remainder. For example, SmallestQty 100,
											// Extension 500, base Qty 4 and Qty1 2 at Rate1 12
											// leave 500 - 20 - 120 = 360 for Qty2.
											detail.SubTotal = extension - sumExtension;
											detail.DiscountAmt = itemDiscount - sumItemDiscount;

											decimal smallQty;
											if (detail.Rate != DBNull.Value) {
												smallQty = detail.SmallestQty;
											} else {
												smallQty = detail.Qty;
											}
											AddToPartialMapTable("IV", Convert.ToInt32(transSourceRow["DtlKey"]), detail.DtlKey, smallQty);
										} else {
											WriteErrorLog(UpgraderString.ItemQty2MoreThanZeroButUOMNotMatch.GetString(UPGRADE_NAME, docNo, transSourceRow["ItemCode"].ToString()));
										}
									}
								}
							}
						}

						// 设定Footer
						if (myOption.ImportSalesFooter) {
							// Footer values are imported only with ImportSalesFooter, and each is
							// set only when its source column is not null, so missing ones keep
							// the invoice's defaults.
							if (sourceRow["DiscountPercent"] != DBNull.Value) {
								inv.Footer1Param = myDecimalSetting.RoundToSalesFooter1ParamDBDecimal(sourceRow["DiscountPercent"]);
							}

							if (sourceRow["DiscountAmt"] != DBNull.Value) {
								inv.Footer1Amt = myDecimalSetting.RoundToCurrencyDBDecimal(sourceRow["DiscountAmt"]);
							}

							if (sourceRow["SalesTaxPercent"] != DBNull.Value) {
								inv.Footer2Param = myDecimalSetting.RoundToSalesFooter2ParamDBDecimal(sourceRow["SalesTaxPercent"]);
							}

							if (sourceRow["SalesTaxAmt"] != DBNull.Value) {
								inv.Footer2Amt = myDecimalSetting.RoundToCurrencyDBDecimal(sourceRow["SalesTaxAmt"]);
							}

							if (sourceRow["MiscChargePercent"] != DBNull.Value) {
								inv.Footer3Param = myDecimalSetting.RoundToSalesFooter3ParamDBDecimal(sourceRow["MiscChargePercent"]);
							}

							if (sourceRow["MiscChargeAmt"] != DBNull.Value) {
								inv.Footer3Amt = myDecimalSetting.RoundToCurrencyDBDecimal(sourceRow["MiscChargeAmt"]);
							}

						}
					} finally {
						// 刷新暂存区
						cmd.Refresh();
						// Runs after cmd.Refresh, so totals are calculated again on the complete
						// set of details.
						inv.EnableCalcNetTotal();
					}

					// 如果是Gst，由于Gst的百分比系统无法精确控制，所以还原Gst的设定，以达到100%的还原
					if (myHasGST) {
						// When the recalculated tax differs from the source GST by a non-zero
						// amount of at most 0.06, the source value replaces it: 10.03 against
						// 10.00 is replaced, while a difference of 0.07 is kept.
						decimal diff = Convert.ToDecimal(sourceRow["GST"]) - (decimal)inv.Tax;
						if (diff != decimal.Zero && Math.Abs(diff) <= 0.06m) {
							inv.Tax = Convert.ToDecimal(sourceRow["GST"]);
						}
					}

					// 最后回写暂存区
					decimal premierNetTotal = myDecimalSetting.RoundCurrency(sourceRow["NetTotal"]);
					// A net total mismatch is only logged; the invoice is still saved with its
					// recalculated total.
					if ((decimal)inv.NetTotal != premierNetTotal) {
						string log = UpgraderString.NetTotalNotSame_NewNetTotal_OldNetTotal.GetString(UPGRADE_NAME, docNo, inv.NetTotal.ToString(), premierNetTotal.ToString());
						WriteErrorLog(log);
					}

					// A failed save reaches the catch below and is logged like any other document
					// error.
					inv.Save(userid);
				} catch (Exception x) {
					// The stack trace is added to the log only when ShowStackTrace is set.
					string strShowStackTrace = myOption.ShowStackTrace ? (x.StackTrace + "\n") : "";
					string log = UpgraderString.ErrorMessage.GetString(UPGRADE_NAME, docNo, x.Message, strShowStackTrace);
					WriteErrorLog(log);

					// Rethrowing ends the whole step, so the completed progress action below is
					// never reached.
					if (myOption.StopWhenDocumentError) throw;
				}
			}

			// Reached only when every source row has been handled or skipped without a rethrow.
			SetProgressionAction(UPGRADE_NAME, ActionCompleted);
		}
		#endregion
	}
}
