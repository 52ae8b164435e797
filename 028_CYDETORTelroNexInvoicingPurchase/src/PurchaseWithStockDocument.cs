/*
 * Keeps a purchase document's serial-number rows in step with its detail lines as lines are
 * deleted, re-itemed, flagged as goods returns or filled by transfer from earlier documents.
 * Serial rows live in the dataset's serial table and are tied to detail lines only by DtlKey; each
 * handler selects rows by that key and deletes, copies or counts them. The memo column
 * SerialNoList on a detail row is rebuilt from the serial table after each transfer. Prompts for
 * serial entry and quantity-mismatch confirmation reach the user only through the two events, so
 * without subscribers nothing is shown or confirmed.
 */
using System;
using System.Data;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.SerialNumber2;

namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    public abstract class PurchaseWithStockDocument : PurchaseDocument
    {
        #region Constructor, Destructor

        /// <summary>
        /// Hooks detail-row deletion first, so deleting a line also removes its serials; the serial
        /// table must already be in the dataset under SerialNoTableName.
        /// </summary>
        public PurchaseWithStockDocument(string docType, PurchaseWithStockCommonCommand command, System.Data.DataSet ds, Action action)
            : base(docType, command, ds, action)
        {
            this.mydtDetail.RowDeleting += new DataRowChangeEventHandler(mydtDetail_RowDeleting);
            this.mydtSerialNo = this.myDataSet.Tables[SerialNoTableName];
            this.myAllowDuplicateSupplierDocumentNumber = command.DBReg.GetBoolean(new RegistryID.Misc.AllowDuplicateSupplierDocumentNumber());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A new delegate to the same method and target compares equal, so this removes the
                // handler added in the constructor.
                this.mydtDetail.RowDeleting -= new DataRowChangeEventHandler(mydtDetail_RowDeleting);
                if (this.mydtSerialNo != null)
                {
                    this.mydtSerialNo.Dispose();
                    this.mydtSerialNo = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        
        #region Events

        public event ConfirmSerialNumberQuantityNotMatchEventHandler ConfirmSerialNumberQuantityNotMatchEvent;
        public event ShowSerialNumberEntryFormEventHandler ShowSerialNumberEntryFormEvent;
        #endregion

        #region Properties
        protected const string SerialNoTableName="SerialNoTrans";
        protected System.Data.DataTable mydtSerialNo;
        protected bool myAllowDuplicateSupplierDocumentNumber=false;
        public DataTable DataTableSerialNo { get { return this.mydtSerialNo; } }
        #endregion

        #region Serial Number
        protected override bool IsSerialNumberSupported()
        {
            return true;
        }
        public override long GetSerialNumberCount(long dtlKey)
        {
            long qty = 0;
            // Sums the Count column of every serial row for the line; with rows of Count 3 and 2
            // it returns 5, and with no rows it returns 0.
            Array.ForEach<DataRow>(this.mydtSerialNo.Select(string.Format("DtlKey = {0}", dtlKey)), delegate(DataRow serialNoRow) { qty += CYDETOR.Data.Convert.ToInt64(serialNoRow["Count"]); });
            return qty;
        }
        protected override void ShowSerialNumberEntryForm(long dtlKey)
        {
            // Nothing happens when no one listens or the form is disabled.
            if (this.ShowSerialNumberEntryFormEvent != null && !this.IsShowSerialNumberEntryFormDisable())
            {
                this.ShowSerialNumberEntryFormEvent(dtlKey);
            }
        }
        /// <summary>
        /// Called before saving: the helper yields a table of lines whose serial totals disagree
        /// with their quantities, or null when all match.
        /// </summary>
        protected void CheckSerialNumberQuantityNotMatch()
        {
            DataTable dtSerialNot = SerialNumberHelper.GetSerialNumberNotMatchTable(this.myDBSetting, this.mydtDetail, this.mydtPackageDetail, this.mydtSerialNo);
            // The save goes on when there is no subscriber; it stops with AbortException only if a
            // subscriber answers false.
            if (dtSerialNot != null && this.ConfirmSerialNumberQuantityNotMatchEvent !=null && ! this.ConfirmSerialNumberQuantityNotMatchEvent(this.myDBSetting, dtSerialNot)) throw new ContextException.AbortException(); 
        }
        #endregion

        #region Event Handlers
        void mydtDetail_RowDeleting(object sender, DataRowChangeEventArgs e)
        {

            // Serial rows carry no link to the detail row besides DtlKey, so they would be left
            // without a line if not removed here.
            Array.ForEach<DataRow>(this.mydtSerialNo.Select(string.Format("DtlKey = {0}", e.Row["DtlKey"].ToString())), delegate(DataRow r) { r.Delete(); });
        }
        #endregion

        #region ItemCodeChanged
        public override void ItemCodeChanged_Detail(string itemCode, System.Data.DataRow row)
        {

            // Serials belong to the old item, so they are dropped before the base class applies
            // the new one.
            Array.ForEach<DataRow>(this.mydtSerialNo.Select(string.Format("DtlKey = {0}", row["DtlKey"].ToString())), delegate(DataRow r) { r.Delete(); });
            // The memo is cleared when the serial table holds no rows at all or the new item does
            // not track serials.
            if (this.mydtSerialNo.Rows.Count == 0 || !InvoicingHelper.HasSerialNo(this.myDBSetting, itemCode)) row["SerialNoList"] = System.DBNull.Value;

            base.ItemCodeChanged_Detail(itemCode, row);
        }
        public override void GoodsReturnChanged_Detail(DataRow row)
        {
            // A return of a serial-tracked item needs one serial per smallest unit.
            if (CYDETOR.Data.Convert.TextToBoolean(row["GoodsReturn"]))
            {
                if (this.IsSerialNumberSupported() && InvoicingHelper.HasSerialNo(this.myDBSetting, row["ItemCode"].ToString()))
                {
                    // With SmallestQty 10 and 8 serials the counts differ, so the line is queued;
                    // the list holds each DtlKey once and is used later to open the entry form.
                    if (this.GetSerialNumberCount(CYDETOR.Data.Convert.ToInt64(row["DtlKey"])) != CYDETOR.Data.Convert.ToDecimal(row["SmallestQty"]))
                    {
                        long dtlKey = CYDETOR.Data.Convert.ToInt64(row["DtlKey"]);
                        if (!this.myDtlKeyListForShowSerialNumberEntryForm.Contains(dtlKey)) this.myDtlKeyListForShowSerialNumberEntryForm.Add(dtlKey);
                    }
                }
            }
            else
            {

                // Unticking the return drops every serial entered for the line.
                Array.ForEach<DataRow>(this.mydtSerialNo.Select(string.Format("DtlKey = {0}", row["DtlKey"].ToString())), delegate(DataRow r) { r.Delete(); });
                if (this.mydtSerialNo.Rows.Count == 0) row["SerialNoList"] = System.DBNull.Value;
            }
        }
        public override void ItemCodeChanged_SubDetail(string itemCode, System.Data.DataRow row)
        {

            // Unlike the detail version, this leaves SerialNoList untouched.
            Array.ForEach<DataRow>(this.mydtSerialNo.Select(string.Format("DtlKey = {0}", row["DtlKey"].ToString())), delegate(DataRow r) { r.Delete(); });

            base.ItemCodeChanged_SubDetail(itemCode, row);
        }
        #endregion

        #region Transfer
        protected override void TransferItemPackageDetail(TransferFrom transferFrom, long fromDtlKey, long currentDtlKey, bool isfullQtyTransfered, DataRow fromPackageDetailRow, InvoicingPackageDetailRecord detail)
        {
            // Serials are copied only when the source is a goods receive note and its whole
            // quantity came over; partial package moves carry no serials.
            if(this.IsSerialNumberSupported() && ( transferFrom == TransferFrom.GoodsReceiveNote) && isfullQtyTransfered)
            {
                SerialNumberHelper helper = new SerialNumberHelper(this.myDBSetting, this.myDocType);
                // Serials are read by the source package line's DtlKey and written under the new
                // line's keys.
                helper.TransferSN(detail.DocKey, detail.DtlKey, this.myDocType, CYDETOR.Data.Convert.ToInt64(fromPackageDetailRow["DtlKey"]), this.mydtSerialNo);
                detail.DataRow["SerialNoList"] = SerialNumberHelper.GenerateSNMemoString(this.mydtSerialNo, detail.DtlKey);
            }
        }
        protected override void PartialTransferDetail(TransferFrom transferFrom, DataRow fromRow, DataRow newRow)
        {

            if (this.IsSerialNumberSupported() && InvoicingHelper.HasSerialNo(this.myDBSetting, newRow["ItemCode"].ToString()))
            {
                // Only goods receive notes and purchase invoices hand on serials in a partial
                // transfer.
                if (transferFrom == TransferFrom.GoodsReceiveNote || transferFrom == TransferFrom.PurchaseInvoice)
                {
                    // newQty is not used below. Serials are counted in smallest units, so
                    // SmallestQty, not Qty, gives how many are taken.
                    decimal newQty = CYDETOR.Data.Convert.ToInt32(newRow["Qty"]);
                    long toQty = CYDETOR.Data.Convert.ToInt64(newRow["SmallestQty"]);
                    SerialNumberHelper helper = new SerialNumberHelper(this.myDBSetting, this.myDocType);
                    // toQty limits how many of the source line's serials move to the new line.
                    helper.PartialTransferSN(CYDETOR.Data.Convert.ToInt64(newRow["DocKey"]), CYDETOR.Data.Convert.ToInt64(newRow["DtlKey"]), this.myDocType, this.mydtSerialNo, CYDETOR.Data.Convert.ToInt64(fromRow["DtlKey"]), toQty);
                    newRow["SerialNoList"] = SerialNumberHelper.GenerateSNMemoString(this.mydtSerialNo, CYDETOR.Data.Convert.ToInt64(newRow["DtlKey"]));
                }
            }
        }
        protected override void FullTransferOption1TransferSerialNo(DataRow fromRow, DataRow newRow)
        {

            // Unlike the package path, a full transfer copies serials whatever the source document
            // type.
            if (this.IsSerialNumberSupported() && InvoicingHelper.HasSerialNo(this.myDBSetting, newRow["ItemCode"].ToString()))
            {
                SerialNumberHelper helper = new SerialNumberHelper(this.myDBSetting, this.myDocType);
                helper.TransferSN(CYDETOR.Data.Convert.ToInt64(newRow["DocKey"]), CYDETOR.Data.Convert.ToInt64(newRow["DtlKey"]), this.myDocType, CYDETOR.Data.Convert.ToInt64(fromRow["DtlKey"]), this.mydtSerialNo);
                newRow["SerialNoList"] = SerialNumberHelper.GenerateSNMemoString(this.mydtSerialNo, CYDETOR.Data.Convert.ToInt64(newRow["DtlKey"]));
            }
        }
        #endregion
    }
}
