using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

using CYDETOR.Data;
using CYDETOR.Parser;
using CYDETOR.Settings;
using CYDETOR.Setup;
using CYDETOR.Report;
using CYDETOR.Localization;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Evaluator;
using CYDETOR.TelroNex.Inventory;
using CYDETOR.TelroNex.Stock.ItemPackage;

namespace CYDETOR.TelroNex.Invoicing {
	/// <summary>
	/// Base abstract class for all Invoicing documents
	/// </summary>
	public abstract partial class InvoicingDocument : Document.IImportExport, IDisposable {
		/// <summary>
		/// Run detail deleting event
		/// </summary>
		/// <param name="row">Detail deleting row</param>
		protected virtual void RunDetailDeletingEvent(DataRow row) {
		}

		/// <summary>
		/// Run detail deleted event
		/// </summary>
		protected virtual void RunDetailDeletedEvent() {
		}

		/// <summary>
		/// Run detail package event (New Package will be added automatically and AssignNewItemPackageDetail will be called)
		/// </summary>
		protected virtual void RunNewItemPackageEvent(DataRow row, DataRow[] packageDetailRows) {
		}

		/// <summary>
		/// Run detail package event (Assign package detail recorded to new invoicing package detail)
		/// </summary>
		protected virtual void RunAssignNewItemPackageDetailEvent(DBSetting dbSetting, DataRow packageMasterRow, DataRow packageDetailRow, ItemPackageMaintainanceDetail ipDetail) {
		}

		/// <summary>
		/// Run package detail columnchanged event
		/// </summary>
		/// <param name="e">DataColumnChangeEventArgs</param>
		/// <param name="parentRow">Parent row of package</param>
		protected virtual void RunPackageDetailColumnChangedEvent(DataColumnChangeEventArgs e, DataRow parentRow) {
		}
		
		/// <summary>
		/// Run package detail new row event
		/// </summary>
		/// <param name="row">New detail row</param>
		/// <param name="parentRow">Parent row of package</param>
		protected virtual void RunNewPackageDetailEvent(DataRow row, DataRow parentRow) {
		}

		/// <summary>
		/// Run package detail new row event that allows to cancel
		/// </summary>
		protected virtual bool RunBeforeNewPackageDetailEvent() {
			return true;
		}

		/// <summary>
		/// Run package detail deleting event
		/// </summary>
		/// <param name="row">Detail deleting row</param>
		/// <param name="parentRow">Parent row of package</param>
		protected virtual void RunPackageDetailDeletingEvent(DataRow row, DataRow parentRow) {
		}

		/// <summary>
		/// Run package detail deleted event
		/// </summary>
		protected virtual void RunPackageDetailDeletedEvent() {
		}

		/// <summary>
		/// Run partial transfer event
		/// </summary>
		/// <param name="newRow">New row</param>
		/// <param name="fromDocType">From document type code</param>
		/// <param name="fromDetailRow">From document detail row</param>
		/// <param name="fromMasterRow">From document master row</param>
		protected virtual void RunPartialTransferEvent(DataRow newRow, String fromDocType, DataRow fromDetailRow, DataRow fromMasterRow) {
		}

		/// <summary>
		/// Run full transfer (without consolidate) event
		/// </summary>
		/// <param name="newRow">New row</param>
		/// <param name="fromDocType">From document type code</param>
		/// <param name="fromDetailRow">From document detail row</param>
		/// <param name="fromMasterRow">From document master row</param>
		protected virtual void RunFullTransferOption1Event(DataRow newRow, String fromDocType, DataRow fromDetailRow, DataRow fromMasterRow) {
		}

		/// <summary>
		/// Run full transfer (consolidated) event
		/// </summary>
		/// <param name="newRow">New row</param>
		/// <param name="fromDocType">From document type code</param>
		/// <param name="fromMasterRow">From document master row</param>
		protected virtual void RunFullTransferOption2Event(DataRow newRow, String fromDocType, DataRow fromMasterRow) {
		}

		/// <summary>
		/// Run full transfer (another option) event
		/// </summary>
		/// <param name="newRow">New row</param>
		/// <param name="fromDocType">From document type code</param>
		protected virtual void RunFullTransferOption3Event(DataRow newRow, String fromDocType) {
		}

		/// <summary>
		/// <para>Run subtotal calculation event, return true to allow the row calculation to be aborted, means this method has already handled</para>
		/// <para>Default return false, means no change, system will run default subtotal calculation after this run</para>
		/// </summary> 
		/// <param name="row">Detail row to process</param>
		/// <returns>Return true to allow the row calculation to be aborted.</returns>
		protected virtual bool RunCalcSubTotalEvent(DataRow row) {
			return false;
		}

		/// <summary>
		/// Update detail Account Links (AccNo and SalesAccNo)
		/// </summary>
		private void UpdateAllRowsAccountNo(DataTable detailTable) {
			// Rows are visited in Seq order, including rows the valid-row helpers would skip.
			foreach (DataRow rowr in detailTable.Select("", "Seq")) {
				UpdateDetailAccountNo(rowr);
			}
		}

		/// <summary>
		/// Refresh all Detail and Package Detail AccNos after related data has changed. For example, CreditorAccNo and PurchaseAccNo changed.
		/// </summary>
		protected void InternalRefreshAccountNo() {
			// Package detail rows hold their own account links, so both tables must be refreshed.
			UpdateAllRowsAccountNo(this.mydtDetail);
			UpdateAllRowsAccountNo(this.mydtPackageDetail);
		}
		
		/// <summary>
		/// <para>Update all rows Tax Type based on Document Date.</para>
		/// <para>Please be reminded that if row input tax changed, then the calculation must rerun.</para>
		/// </summary>
		protected void UpdateAllDetailTaxType() {
			UpdateAllDetailTaxType(true);
		}

		/// <summary>
		/// <para>This internal method to update all rows Tax Type based on Document Date.</para>
		/// <para>Please be reminded that if row input tax changed, then the calculation must rerun.</para>
		/// </summary>
		protected void UpdateAllDetailTaxType(bool allowDefault) {
			if (!myCommonCommand.UseTaxType) {
				return;
			}
			if (!IsAllowRunTaxType) {
				return;
			}

			// Grid refresh, undo and net-total recalculation are paused while many rows change.
			// The finally block resumes them in reverse order, even if an exception is thrown.
			this.SuspendGridUpdateAndUndo(true);
			this.DisableCalcNetTotal();
			try {
				// With allowDefault, each line's tax type is worked out again from the master
				// account, the item or the default rule. Without it, only tax types already set
				// are mapped to their equivalent for the document date, and empty ones stay empty.
				if (allowDefault) {
					TaxType taxType = TaxType.Create(myDBSetting);
					String defTax;
					foreach (DataRow detailRow in this.GetValidDetailRows()) {
						TaxSupplyPurchase tsp = this.GetTaxSupplyPurchase(detailRow);
						// Checked before the DtlType filter so it applies to every row read, but
						// it only affects which item row is looked up.
						bool useMasterAccTaxType = tsp == TaxSupplyPurchase.DebtorOnly;

						// Only "N" lines are handled at this level. Package lines are recognised
						// by PackageDocKey, and only their "P" detail rows are updated.
						if (detailRow["DtlType"].ToString() != "N") continue;

						if (detailRow["PackageDocKey"] == DBNull.Value) {
							// A tax type on the master account takes precedence over both the item
							// and the default rule, and it is written even when it is unchanged.
							if (this.myMasterAccountTaxType.HasValue) {
								// DocDate is cast directly to DateTime, so this path requires the
								// document date to be set.
								String taxTypeCode = GSTHelper.GetChangeDefaultTaxType(this.myDBSetting, (DateTime)this.DocDate, (string)myMasterAccountTaxType);
								detailRow["TaxType"] = taxTypeCode;
							} else {
								defTax = taxType.GetDefaultTaxType(tsp);
								defTax = GSTHelper.GetChangeDefaultTaxType(this.myDBSetting, (DateTime)this.DocDate, defTax);
								DataRow itemRow = InvoicingHelper.GetItemRow(this.myDBSetting, detailRow["ItemCode"].ToString(), useMasterAccTaxType);
								// The default tax type is used only when the item has none and the
								// default is not empty. Otherwise the item's tax type, mapped to
								// the document date, takes over.
								if (itemRow == null || itemRow["TaxType"] == DBNull.Value) {
									if (defTax.Length > 0 && !detailRow["TaxType"].Equals(defTax)) {
										detailRow["TaxType"] = defTax;
									}
								} else {
									String itemTaxType = GSTHelper.GetChangeDefaultTaxType(this.myDBSetting, (DateTime)this.DocDate, itemRow["TaxType"].ToString());
									if (!detailRow["TaxType"].Equals(itemTaxType)) {
										detailRow["TaxType"] = itemTaxType;
									}
								}
							}
							detailRow.EndEdit();
						} else if (detailRow["PackageDocKey"] != DBNull.Value) {
							foreach (DataRow packageDetailRow in this.GetValidPackageDetailRows(Data.Convert.ToInt64(detailRow["DtlKey"]))) {
								TaxSupplyPurchase tspp = this.GetTaxSupplyPurchase(packageDetailRow);
								bool useMasterAccTaxTypep = tspp == TaxSupplyPurchase.DebtorOnly;

								if (packageDetailRow["DtlType"].ToString() == "P") {
									if (this.myMasterAccountTaxType.HasValue) {
										String taxTypeCode = GSTHelper.GetChangeDefaultTaxType(this.myDBSetting, (DateTime)this.DocDate, (string)myMasterAccountTaxType);
										packageDetailRow["TaxType"] = taxTypeCode;
									} else {
										defTax = taxType.GetDefaultTaxType(tspp);
										defTax = GSTHelper.GetChangeDefaultTaxType(this.myDBSetting, (DateTime)this.DocDate, defTax);
										DataRow itemRow = InvoicingHelper.GetItemRow(this.myDBSetting, packageDetailRow["ItemCode"].ToString(), useMasterAccTaxTypep);
										if (itemRow == null || itemRow["TaxType"] == DBNull.Value) {
											if (defTax.Length > 0 && !packageDetailRow["TaxType"].Equals(defTax)) {
												packageDetailRow["TaxType"] = defTax;
											}
										} else {
											String itemTaxType = GSTHelper.GetChangeDefaultTaxType(this.myDBSetting, (DateTime)this.DocDate, itemRow["TaxType"].ToString());
											if (!packageDetailRow["TaxType"].Equals(itemTaxType)) {
												packageDetailRow["TaxType"] = itemTaxType;
											}
										}
									}
									packageDetailRow.EndEdit();
								}
							}
						}
					}
				} else {
					foreach (DataRow detailRow in this.GetValidDetailRows()) {
						if (detailRow["DtlType"].ToString() != "N") continue;

						if (detailRow["PackageDocKey"] == DBNull.Value) {
							if (detailRow["TaxType"] != DBNull.Value) {
								String taxTypeCode = GSTHelper.GetChangeDefaultTaxType(this.myDBSetting, (DateTime)this.DocDate, detailRow["TaxType"].ToString());
								if (!taxTypeCode.Equals(detailRow["TaxType"].ToString())) {
									detailRow["TaxType"] = taxTypeCode;
									detailRow.EndEdit();
								}
							}
						} else if (detailRow["PackageDocKey"] != DBNull.Value) {
							foreach (DataRow packageDetailRow in this.GetValidPackageDetailRows(Data.Convert.ToInt64(detailRow["DtlKey"]))) {
								if (packageDetailRow["DtlType"].ToString() == "P" && packageDetailRow["TaxType"] != DBNull.Value) {
									String taxTypeCode = GSTHelper.GetChangeDefaultTaxType(this.myDBSetting, (DateTime)this.DocDate, packageDetailRow["TaxType"].ToString());
									if (!taxTypeCode.Equals(packageDetailRow["TaxType"].ToString())) {
										packageDetailRow["TaxType"] = taxTypeCode;
										packageDetailRow.EndEdit();
									}
								}
							}
						}
					}
				}
			} finally {
				this.EnableCalcNetTotal();
				this.ResumeGridUpdateAndUndo(true);
			}
		}

		/// <summary>
		/// Calculate Footer
		/// </summary>
		/// <param name="footerIndex">Index of FooterRecord</param>
		private void CalculateFooter(int footerIndex) {
			FooterRecord footerRecord = myCommonCommand.GetFooterRecord(footerIndex);
			// Disabled footers keep their stored amount. An enabled footer is recalculated only
			// when its FooterNParam has a value and its formula is not empty.
			if (!footerRecord.Enable) return;
			DataRow masterRow = MasterRow;
			// The invariant culture keeps the index digits stable so the column names match, such
			// as Footer1Param and Footer1Amt.
			String strFooter = footerIndex.ToString(CultureInfo.InvariantCulture);
			String footerParam = String.Format("Footer{0}Param", strFooter);
			if ((masterRow[footerParam] != DBNull.Value) && (footerRecord.Formula.Length > 0)) {
				decimal amt = 0.0M;
				// If evaluation fails, the previous FooterNAmt is kept rather than cleared.
				if (myFooterEvaluator.Evaluate(footerRecord.Formula, ref amt)) {
					amt = myDecimalSetting.RoundCurrency(amt);
					String footerAmtFld = String.Format("Footer{0}Amt", strFooter);
					masterRow[footerAmtFld] = amt;
					masterRow.EndEdit();
				}
			}
		}

		private void CalcSmallestUnitPrice(DataRow row) {
			// Only lines of type "N" or "P" are priced; any other line type is left untouched.
			if (row["DtlType"].ToString() == "N" || row["DtlType"].ToString() == "P") {
				decimal focQty = 0;

				// FOCQty is only read when the table has that column; otherwise the free quantity
				// counts as zero.
				if (row.Table.Columns.Contains("FOCQty")) {
                    focQty = Data.Convert.ToDecimal(row["FOCQty"]);
				}

                decimal smallestQty = Data.Convert.ToDecimal(row["SmallestQty"]);

				// Free-of-charge quantity is added to the divisor, so the smallest-unit price
				// spreads the SubTotal over paid and free units. Example: SubTotal 100,
				// SmallestQty 8, FOCQty 2 gives 10 per unit. When both are zero, UnitPrice is
				// copied to avoid dividing by zero.
				if (focQty + smallestQty != 0) {
                    decimal subTotal = Data.Convert.ToDecimal(row["SubTotal"]);
					row["SmallestUnitPrice"] = RoundPrice(subTotal / (focQty + smallestQty));
				} else {
					row["SmallestUnitPrice"] = row["UnitPrice"];
				}
				row.EndEdit();
			}
		}
		
		/// <summary>
		/// Calculate Unit Price
		/// </summary>
		/// <param name="row">Row</param>
		private void CalcUnitPrice(DataRow row) {
			// CalcUnitPrice and CalcSubTotal share this flag, so whichever starts first blocks the
			// other while its writes raise column events. Without it, writing UnitPrice would
			// recalculate SubTotal and the reverse, looping.
			if (myInCalcSubTotalAndUnitPrice) {
				return;
			}

			myInCalcSubTotalAndUnitPrice = true;
			try {
				if (row["DtlType"].ToString() == "N" || row["DtlType"].ToString() == "P") {
					if (row["Qty"] == DBNull.Value && row["SubTotal"] == DBNull.Value && row["Discount"] == DBNull.Value) {
						row["UnitPrice"] = DBNull.Value;
						row.EndEdit();
						return;
					}
                    decimal qty = Data.Convert.ToDecimal(row["Qty"]);
					// A zero or null quantity leaves UnitPrice and DiscountAmt as they were, which
					// avoids dividing by zero.
					if (qty != 0) {
                        decimal subTotal = Data.Convert.ToDecimal(row["SubTotal"]);
						String discount = row["Discount"].ToString();
						// Works back from the discounted subtotal to the gross amount, so
						// UnitPrice is derived from the gross and DiscountAmt is the gross minus
						// SubTotal. Example: SubTotal 90 with discount "10%" and Qty 3 should give
						// gross 100, UnitPrice 33.33 after price rounding, DiscountAmt 10.
						decimal reversedCalcDiscount = myDecimalSetting.RoundCurrency(MarkupDiscountParser.ReverseCalcDiscount(subTotal, discount));
						row["UnitPrice"] = RoundPrice(reversedCalcDiscount / qty);
						row["DiscountAmt"] = (reversedCalcDiscount - subTotal);
					}
					row.EndEdit();
				}
			} finally {
				myInCalcSubTotalAndUnitPrice = false;
			}
		}

		/// <summary>
		/// Calculate SubTotal
		/// </summary>
		/// <param name="row">Row.</param>
		private void CalcSubTotal(DataRow row) {
			if (myInCalcSubTotalAndUnitPrice) {
				return;
			}
			myInCalcSubTotalAndUnitPrice = true;
			try {
				// Returning true from the override skips the default calculation completely. The
				// finally block still clears the recursion flag.
				if (RunCalcSubTotalEvent(row)) {
					return;
				}
				if (IsCalculatedDetailRow(row)) {
					return;
				}

				// With the flag set, a line with no Qty, UnitPrice or Discount keeps its SubTotal
				// and DiscountAmt null. Without the flag, the null inputs are converted and
				// calculated like any other line.
				if (SetSubTotalToNullWhenAllNull && row["Qty"] == DBNull.Value && row["UnitPrice"] == DBNull.Value && row["Discount"] == DBNull.Value) {
					row["SubTotal"] = DBNull.Value;
					row["DiscountAmt"] = DBNull.Value;
					row.EndEdit();
					return;
				}

                decimal qty = Data.Convert.ToDecimal(row["Qty"]);
                decimal unitPrice = Data.Convert.ToDecimal(row["UnitPrice"]);
                decimal subTotal = qty * unitPrice;
				String discount = row["Discount"].ToString();
				// When discount is on unit price, the discounted price is rounded before it is
				// multiplied by Qty. The SubTotal can then differ from the discount applied to the
				// line total. Either way, DiscountAmt is the rounded gross minus the rounded
				// SubTotal.
				if (!Data.Convert.TextToBoolean(MasterRow["CalcDiscountOnUnitPrice"])) {
					decimal calcDiscount = myDecimalSetting.RoundCurrency(MarkupDiscountParser.CalcDiscount(subTotal, discount));
					row["SubTotal"] = calcDiscount;
					row["DiscountAmt"] = (myDecimalSetting.RoundCurrency(subTotal) - calcDiscount);
				} else {
					decimal priceAfterDiscount = RoundPrice(MarkupDiscountParser.CalcDiscount(unitPrice, discount));
					decimal calcDiscount = myDecimalSetting.RoundCurrency(qty * priceAfterDiscount);

					row["SubTotal"] = calcDiscount;
					row["DiscountAmt"] = (myDecimalSetting.RoundCurrency(subTotal) - calcDiscount);
				}
				row.EndEdit();
			} finally {
				myInCalcSubTotalAndUnitPrice = false;
			}
		}

		/// <summary>
		/// Spreads rounding across a running sum: each call returns how far the rounded total
		/// moved, so the returned parts always add up to the rounded accumulated total. Example at
		/// 2 decimals: 0.333 then 0.333 then 0.334 give 0.33, 0.34, 0.33, summing to 1.00 where
		/// rounding each part alone would give 0.99.
		/// </summary>
		private decimal CalcRoundedValue(ref decimal accValue, ref decimal prevValue, decimal value) {
			accValue = accValue + value;
			decimal curValue = myDecimalSetting.RoundCurrency(accValue);
			decimal result = curValue - prevValue;
			prevValue = curValue;
			return result;
		}
	}
}
