/*
 * Keeps serial numbers for sales documents that move stock, in a "SerialNoTrans" table of the
 * document's dataset whose rows link to detail rows through DtlKey. The constructor hooks
 * detail-row deletion so that a detail's serial rows are deleted with it, and item-code and
 * goods-return edits delete them as well. Transfers from delivery orders or invoices move serial
 * numbers with SerialNumberHelper and rebuild the detail's SerialNoList memo from the table.
 * Dispose must unhook the handler that the constructor attached.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ContextException;

using CYDETOR.TelroNex.SerialNumber2;

using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
	public abstract class SalesWithStockDocument : SalesDocument {
		/// <summary>
		/// The handler is attached before the serial table is fetched, and the table is found by
		/// name in the caller's dataset, so that dataset must already hold a table named by
		/// SerialNoTableName.
		/// </summary>
		public SalesWithStockDocument(string docType,SalesWithStockCommonCommand command, DataSet ds, Action action) : base(docType,command, ds, action) {
			mydtDetail.RowDeleting += new DataRowChangeEventHandler(mydtDetail_RowDeleting);

			mydtSerialNo = myDataSet.Tables[SerialNoTableName];
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				// Removing a new delegate built on the same instance and method detaches the
				// handler added in the constructor, because delegate equality compares target and
				// method.
				mydtDetail.RowDeleting -= new DataRowChangeEventHandler(mydtDetail_RowDeleting);

				if (mydtSerialNo != null) {
					mydtSerialNo.Clear();
					mydtSerialNo.Dispose();
					mydtSerialNo = null;
				}
			}
			base.Dispose(disposing);
		}

		protected const string SerialNoTableName = "SerialNoTrans";
		protected DataTable mydtSerialNo;

		public event ConfirmSerialNumberQuantityNotMatchEventHandler ConfirmSerialNumberQuantityNotMatchEvent;
		public event ShowSerialNumberEntryFormEventHandler ShowSerialNumberEntryFormEvent;

		public DataTable DataTableSerialNo {
			get { return mydtSerialNo; }
		}

		protected override bool IsSerialNumberSupported() {
			return true;
		}

		/// <summary>
		/// Sums the Count column over this detail's serial rows; for example, rows with Count 3 and
		/// 2 give 5, and no rows give 0.
		/// </summary>
		public override long GetSerialNumberCount(long dtlKey) {
			long qty = 0;
			Array.ForEach(mydtSerialNo.Select(string.Format("DtlKey = {0}", dtlKey)), delegate(DataRow serialNoRow) {
				qty += Convert.ToInt64(serialNoRow["Count"]);
			});
			return qty;
		}

		protected override void ShowSerialNumberEntryForm(long dtlKey) {
			// Raised only when a subscriber exists and IsShowSerialNumberEntryFormDisable returns
			// false.
			if (ShowSerialNumberEntryFormEvent != null && !IsShowSerialNumberEntryFormDisable())
				ShowSerialNumberEntryFormEvent(dtlKey);
		}

		protected void CheckSerialNumberQuantityNotMatch() {
			DataTable notMatchTable = SerialNumberHelper.GetSerialNumberNotMatchTable(myDBSetting, mydtDetail, mydtPackageDetail, mydtSerialNo);
			// A non-null table from the helper means a mismatch. A subscriber returning false
			// aborts the operation by throwing AbortException, and with no subscriber the mismatch
			// passes.
			if (notMatchTable != null) {
				if (ConfirmSerialNumberQuantityNotMatchEvent != null) {
					if (!ConfirmSerialNumberQuantityNotMatchEvent(myDBSetting, notMatchTable)) {
						throw new AbortException();
					}
				}
			}
		}

		/// <summary>
		/// RowDeleting fires before the detail row is removed, so its DtlKey can still be read
		/// here.
		/// </summary>
		private void mydtDetail_RowDeleting(object sender, DataRowChangeEventArgs e) {
			Array.ForEach(mydtSerialNo.Select("DtlKey = " + e.Row["DtlKey"].ToString()), delegate(DataRow r) {
				r.Delete();
			});
		}

		public override void ItemCodeChanged_Detail(string itemCode, DataRow row) {
			Array.ForEach(mydtSerialNo.Select("DtlKey = " + row["DtlKey"].ToString()), delegate(DataRow r) {
				r.Delete();
			});

			// SerialNoList is cleared when the whole serial table is empty, not just this detail's
			// part, or when the new item has no serial numbers.
			if (mydtSerialNo.Rows.Count == 0 || !InvoicingHelper.HasSerialNo(myDBSetting, itemCode))
				row["SerialNoList"] = DBNull.Value;
			base.ItemCodeChanged_Detail(itemCode, row);
		}

		public override void GoodsReturnChanged_Detail(DataRow row) {
			// With goods return on and a serial-tracked item, a count differing from SmallestQty,
			// for example 2 serial numbers against a quantity of 3, queues the DtlKey once for the
			// entry form.
			if (Convert.TextToBoolean(row["GoodsReturn"])) {
				if (IsSerialNumberSupported() && InvoicingHelper.HasSerialNo(myDBSetting, row["ItemCode"].ToString())) {
					if (GetSerialNumberCount(Convert.ToInt64(row["DtlKey"])) != Convert.ToDecimal(row["SmallestQty"])) {
						long dtlKey = Convert.ToInt64(row["DtlKey"]);
						if (!myDtlKeyListForShowSerialNumberEntryForm.Contains(dtlKey))
							myDtlKeyListForShowSerialNumberEntryForm.Add(dtlKey);
					}
				}
			}
			else {
				// Turning goods return off drops this detail's serial numbers.
				Array.ForEach(mydtSerialNo.Select("DtlKey = " + row["DtlKey"].ToString()), delegate(DataRow r) {
					r.Delete();
				});

				if (mydtSerialNo.Rows.Count == 0)
					row["SerialNoList"] = DBNull.Value;
			}
		}

		/// <summary>
		/// Unlike ItemCodeChanged_Detail, SerialNoList is left unchanged here.
		/// </summary>
		public override void ItemCodeChanged_SubDetail(string itemCode, DataRow row) {
			Array.ForEach(mydtSerialNo.Select("DtlKey = " + row["DtlKey"].ToString()), delegate(DataRow r) {
				r.Delete();
			});
			base.ItemCodeChanged_SubDetail(itemCode, row);
		}

		protected override void TransferItemPackageDetail(TransferFrom transferFrom, long fromDtlKey, long currentDtlKey, bool isfullQtyTransfered, DataRow fromPackageDetailRow, InvoicingPackageDetailRecord detail) {
			if (IsSerialNumberSupported()) {
				// Only full-quantity transfers from a delivery order or invoice carry serial
				// numbers, taken from the source package detail's DtlKey.
				if (isfullQtyTransfered) {
					if (transferFrom == TransferFrom.DeliveryOrder || transferFrom == TransferFrom.Invoice) {
						SerialNumberHelper helper = new SerialNumberHelper(myDBSetting, myDocType);
						helper.TransferSN(detail.DocKey, detail.DtlKey, myDocType, Convert.ToInt64(fromPackageDetailRow["DtlKey"]), mydtSerialNo);
						detail.DataRow["SerialNoList"] = SerialNumberHelper.GenerateSNMemoString(mydtSerialNo, detail.DtlKey);
					}
				} 
			}
		}

		protected override void PartialTransferDetail(TransferFrom transferFrom, DataRow fromRow, DataRow newRow) {
			if (IsSerialNumberSupported()) {
				if (InvoicingHelper.HasSerialNo(myDBSetting, newRow["ItemCode"].ToString())) {
					if (transferFrom == TransferFrom.DeliveryOrder || transferFrom == TransferFrom.Invoice) {
						// SmallestQty of the new row sets how many serial numbers
						// PartialTransferSN moves from the source detail.
						long qty = Convert.ToInt64(newRow["SmallestQty"]);
						SerialNumberHelper helper = new SerialNumberHelper(myDBSetting, myDocType);
						helper.PartialTransferSN(Convert.ToInt64(newRow["DocKey"]), Convert.ToInt64(newRow["DtlKey"]), myDocType, mydtSerialNo, Convert.ToInt64(fromRow["DtlKey"]), qty);
						newRow["SerialNoList"] = SerialNumberHelper.GenerateSNMemoString(mydtSerialNo, Convert.ToInt64(newRow["DtlKey"]));
					}
				}
			}
		}

		/// <summary>
		/// No transfer-source check is made here, unlike PartialTransferDetail.
		/// </summary>
		protected override void FullTransferOption1TransferSerialNo(DataRow fromRow, DataRow newRow) {
			if (IsSerialNumberSupported()) {
				if (InvoicingHelper.HasSerialNo(myDBSetting, newRow["ItemCode"].ToString())) {
					SerialNumberHelper helper = new SerialNumberHelper(myDBSetting, myDocType);
					helper.TransferSN(Convert.ToInt64(newRow["DocKey"]), Convert.ToInt64(newRow["DtlKey"]), myDocType, Convert.ToInt64(fromRow["DtlKey"]), mydtSerialNo);
					newRow["SerialNoList"] = SerialNumberHelper.GenerateSNMemoString(mydtSerialNo, Convert.ToInt64(newRow["DtlKey"]));
				}
			}
		}
	}
}
