/*
 * Implements the delivery return sales document, which holds stock. Its detail rows can be added
 * directly, as packages, or by partial transfer from delivery orders ("DO"). Saving goes through
 * InternalSave. It validates quantities, packages and over-transfers, normalizes currency and tax
 * rates, recomputes the local cost of transferred rows from their source delivery order, and
 * stamps audit fields on the master row. It then hands the document to the command's SaveData.
 * Detail-adding methods wrap the rows made by the base class in DeliveryReturnDetail objects. Each
 * Run...Event override forwards a document event to the script object under a fixed method name
 * with its own event-args type.
 */
using System;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Document;
using CYDETOR.Application;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn 
{
    #region DeliveryReturn
    
    /// <summary>
    /// The held command supplies the database setting, new unique keys, source delivery-order
    /// lookups and the final SaveData call.
    /// </summary>
    public class DeliveryReturn : SalesWithStockDocument, IImportExport
    {
        /// <summary>
        /// Raised during save when over-transferred rows are found. With no handler attached,
        /// ShowOverTransferedQty returns true and the save continues.
        /// </summary>
        public event ConfirmOverTransferedQtyEventHandler ConfirmOverTransferedQtyEvent;

        private DeliveryReturnCommand myCommand;
        private DBString myDetailDiscount = new DBString(DBNull.Value);

        /// <summary>
        /// Besides the base setup, stores "DeliveryReturn" in the base field
        /// myFunctionNameForPeriodLockException.
        /// </summary>
        internal DeliveryReturn(DeliveryReturnCommand command, DataSet ds, Action aAction)
            : base("DR", command, ds, aAction)
        {
            this.myCommand = command;
            myFunctionNameForPeriodLockException = "DeliveryReturn";
        }

        protected override void Dispose(bool disposing)
        {
            // The command reference is dropped only on explicit disposal, before base cleanup
            // runs.
            if (disposing)
            {
                this.myCommand = null;
            }
            base.Dispose(disposing);
        }
        
        public DeliveryReturnCommand DeliveryReturnCommand
        {
            get { return this.myCommand; }
        }
        
        [Obsolete("Use Action property instead.")]
        public Action DeliveryReturnAction
        {
            get { return myAction; }
        }

        [Obsolete("Use DataSet property instead.")]
        public DataSet DeliveryReturnDataSet
        {
            get { return myDataSet; }
        }

        /// <summary>
        /// Validates and normalizes the document, totals detail costs into the master row, then
        /// persists through the command. The order matters: detail costs are recalculated before
        /// they are summed, and audit stamps are set just before SaveData.
        /// </summary>
        protected override void InternalSave()
        {
            // Base save logic runs first; any exception it throws stops the save before the checks
            // below.
            base.InternalSave();

            // Serial-number quantity checks apply only when the return posts to stock.
            if (this.PostToStock)
            {
                CheckSerialNumberQuantityNotMatch();
            }

            // Package rows are validated against the detail rows as of the document date before
            // anything is written.
            TelroNex.Stock.ItemPackage.ItemPackageHelper.ValidateItemPackage(myCommand.DBSetting, DataTableDetail, DataTablePackageDetail, this.DocDate, false, true);

            // A non-null table means over-transferred rows were found. The handler gets them with
            // askConfirmation false, and a false answer aborts the save through AbortException.
            DataTable lastOverTransferTable = PartialTransferHelper.GetOverTransferTable(myCommand.DBSetting, this.DataTableDetail, this.MasterRow);
            if (lastOverTransferTable != null)
            {
                if (!ShowOverTransferedQty(lastOverTransferTable.DefaultView, false))
                    throw new AbortException();
            }

            // A document in the local currency must carry rate 1. For example, a rate of 4.2 left
            // over after switching to the local currency is reset to 1.0.
            if (this.CurrencyCode == myGeneralSetting.LocalCurrencyCode && this.CurrencyRate != 1.0M)
            {
                this.CurrencyRate = 1.0M;
            }

            // When tax is based on the local currency (no tax base code, or the local code), the
            // tax rate follows the document rate. This does not happen when the registry allows a
            // different GST currency rate.
            if ((myCommonCommand.TaxBaseCurrencyCode.Length == 0 || myCommonCommand.TaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode) && this.ToTaxCurrencyRate != this.CurrencyRate && !myDBReg.GetBoolean(new RegistryID.Misc.AllowDifferentGSTCurrencyRate()))
            {
                this.ToTaxCurrencyRate = this.CurrencyRate;
            }
            // Because && binds tighter than ||, this reads: (no tax base and local-currency
            // document) or (document currency equals the tax base). In either case the tax rate is
            // forced to 1. This step runs after the previous one and overrides it.
            if ((myCommonCommand.TaxBaseCurrencyCode.Length == 0 && this.CurrencyCode == myGeneralSetting.LocalCurrencyCode || myCommonCommand.TaxBaseCurrencyCode == this.CurrencyCode) && this.ToTaxCurrencyRate != 1.0M)
            {
                this.ToTaxCurrencyRate = 1.0M;
            }

            DataRow masterRow = this.MasterRow;
            // Running total of rounded local costs, written to the master LocalTotalCost below.
            decimal localTotalCost = 0.0M;
            foreach (DataRow detailRow in GetValidDetailRows())
            {
                decimal focQty = Convert.ToDecimal(detailRow["FOCQty"]);
                decimal qty = Convert.ToDecimal(detailRow["Qty"]);
                // Returned quantities may not be negative.
                if (qty < 0)
                    throw new NotAllowNegativeQuantityException();

                // FOCQty must share the sign of Qty. For example, Qty 5 with FOCQty -1 throws.
                if ((qty > 0 && focQty < 0) ||
                   (qty < 0 && focQty > 0))
                    throw new QtyAndFOCQtyMustHaveSameSignException();

                // Any row that names an item must also name a stock location.
                if (detailRow["ItemCode"] != System.DBNull.Value && detailRow["Location"] == System.DBNull.Value)
                    throw new LocationNotAllowDBNullException();

                CommonFunction.CheckDiscountFormat(detailRow["Discount"].ToString(), detailRow["ItemCode"].ToString());

                // A row with a free-of-charge quantity gets its own FOCDtlKey when none is set
                // yet; an existing key is kept.
                if (focQty != 0 && detailRow["FOCDtlKey"] == DBNull.Value)
                    detailRow["FOCDtlKey"] = myCommand.NewGlobalUniqueKey();

                // Must run before the sum below, because it may overwrite the LocalTotalCost and
                // LocalFOCTotalCost read there.
                CalculateTransferedTotalCost(detailRow);

                // Only "N" rows with a positive SubTotal count. If cost rounds to 2 places,
                // LocalTotalCost 10.004 and LocalFOCTotalCost 2.001 add 10.00 + 2.00 = 12.00 to
                // the total.
                if (detailRow["DtlType"].ToString() == "N" && Convert.ToDecimal(detailRow["SubTotal"]) > 0)
                {
                    decimal localTotalCostRounded = myDecimalSetting.RoundCost(detailRow["LocalTotalCost"]);
                    decimal localFOCTotalCostRounded = myDecimalSetting.RoundCost(detailRow["LocalFOCTotalCost"]);
                    localTotalCost += localFOCTotalCostRounded + localTotalCostRounded;
                }
            }

            // The tax-type consistency check over detail and package rows must pass, otherwise the
            // save stops before the master row is touched.
            if (!InvoicingHelper.CheckIsValueDiscountTaxType(this.mydtDetail, mydtPackageDetail))
            {
                throw new TaxTypeNotConsistentBug();
            }

            // BeginEdit suspends row events until EndEdit, so the audit fields below change as one
            // edit.
            masterRow.BeginEdit();
            {
                masterRow["LocalTotalCost"] = localTotalCost;

                // Last-modified stamps are refreshed for every new document, and for edits unless
                // myKeepLastModifiedInfo is set. The time comes from the database server, not the
                // client clock.
                if (!myKeepLastModifiedInfo || myAction == Action.New)
                {
                    masterRow["LastModifiedUserID"] = myUserAuthentication.LoginUserID;
                    masterRow["LastModified"] = myDBSetting.GetServerTime();
                }
                // On first save the creation time and user copy the last-modified values set just
                // above.
                if (Convert.ToDateTime(masterRow["CreatedTimeStamp"]) == DateTime.MinValue)
                    masterRow["CreatedTimeStamp"] = masterRow["LastModified"];
                if (masterRow["CreatedUserID"].ToString().Length == 0)
                    masterRow["CreatedUserID"] = masterRow["LastModifiedUserID"];

                // Counts saves: a LastUpdate of 3 becomes 4.
                masterRow["LastUpdate"] = Convert.ToInt32(masterRow["LastUpdate"]) + 1;
            }
            masterRow.EndEdit();


            // After SaveData the document is in edit mode, so AddPartialTransferDetail refuses
            // further transfers.
            this.myCommand.SaveData(this);
            myAction = Action.Edit;
        }

        /// <summary>
        /// Returns the handler's answer, or true when nothing is subscribed, so an unobserved
        /// over-transfer never blocks saving.
        /// </summary>
        private bool ShowOverTransferedQty(DataView dv, bool askConfirmation)
        {
            if (ConfirmOverTransferedQtyEvent != null)
            {
                return ConfirmOverTransferedQtyEvent(myDBSetting, dv, askConfirmation);
            }
            return true;
        }

        
        /// <summary>
        /// This and the detail methods below return null when the base call yields no record;
        /// otherwise they wrap the new row in a DeliveryReturnDetail bound to the same row.
        /// </summary>
        public DeliveryReturnDetail AddDetail()
        {
            InvoicingCommonDetailRecord detailRecord = this.InternalAddNormalDetail();
            if (detailRecord == null)
                return null;

            return new DeliveryReturnDetail(myDBSetting, detailRecord.DataRow);
        }

        public DeliveryReturnDetail InsertDetailBefore(int index)
        {
            InvoicingCommonDetailRecord detailRecord = base.InternalInsertNormalDetailBefore(index);
            if (detailRecord == null)
                return null;

            return new DeliveryReturnDetail(myDBSetting, detailRecord.DataRow);
        }

        public DeliveryReturnDetail AddSubTotalDetail(int index)
        {
            InvoicingCommonDetailRecord detailRecord = this.InternalInsertSubTotalDetailBefore(index);
            if (detailRecord == null)
                return null;

            return new DeliveryReturnDetail(myDBSetting, detailRecord.DataRow);
        }

        public DeliveryReturnDetail AddDiscountDetail(string description, decimal discountPercentage, string taxType, int index)
        {
            InvoicingCommonDetailRecord detailRecord = this.InternalInsertDiscountByPercentDetailBefore(index, description, discountPercentage, taxType);
            if (detailRecord == null)
                return null;

            return new DeliveryReturnDetail(myDBSetting, detailRecord.DataRow);
        }

        public DeliveryReturnDetail AddValueDiscountDetail(string description, decimal discountValue, string taxType, int index)
        {
            InvoicingCommonDetailRecord detailRecord = this.InternalInsertDiscountByValueDetailBefore(index, description, discountValue, taxType);
            if (detailRecord == null)
                return null;

            return new DeliveryReturnDetail(myDBSetting, detailRecord.DataRow);
        }

        public DeliveryReturnDetail EditDetail(long dtlKey)
        {
            InvoicingCommonDetailRecord detailRecord = base.InternalEditDetail(dtlKey);
            if (detailRecord == null)
                return null;

            return new DeliveryReturnDetail(myDBSetting, detailRecord.DataRow);
        }

        public DeliveryReturnDetail AddPackage(long packageDocKey)
        {
            InvoicingCommonDetailRecord detailRecord = base.InternalAddPackage(packageDocKey);
            if (detailRecord == null)
                return null;

            return new DeliveryReturnDetail(myDBSetting, detailRecord.DataRow);
        }

        public DeliveryReturnDetail AddPackage(string itemPackageCode)
        {
            InvoicingCommonDetailRecord detailRecord = base.InternalAddPackage(itemPackageCode);
            if (detailRecord == null)
                return null;

            return new DeliveryReturnDetail(myDBSetting, detailRecord.DataRow);
        }

        /// <summary>
        /// Package detail records are returned as the base type, without a delivery-return wrapper.
        /// </summary>
        public InvoicingPackageDetailRecord AddPackageDetail(long dtlKey)
        {
            return base.InternalAddPackageDetail(dtlKey);
        }

        public InvoicingPackageDetailRecord InsertPackageDetailBefore(long dtlKey, int index)
        {
            return base.InternalInsertPackageDetailBefore(dtlKey, index);
        }

        /// <summary>
        /// Only delivery orders may be the source, and only while the document is not in edit mode.
        /// The last sequence number among the valid detail rows is passed as the position of the
        /// new row.
        /// </summary>
        public DeliveryReturnPartialTransferDetail AddPartialTransferDetail(string fromDocType, long fromDocDtlKey, bool transferMaster)
        {
            if (fromDocType != "DO")
                throw new ArgumentException("fromDocType must be DO.");
            if (myAction == Action.Edit)
                throw new AppException(Localizer.GetString(DeliveryReturnStringId.ErrorMessage_UnableAddPartialTransfer));

            int seq = SeqUtils.GetLastSeq(this.GetValidDetailRows());
            return InternalAddPartialTransferDetail(seq, fromDocType, fromDocDtlKey, transferMaster);
        }

        /// <summary>
        /// When the created row carries a PackageDocKey, the source line's package details are
        /// transferred too, from the source detail key to the new detail key.
        /// </summary>
        private DeliveryReturnPartialTransferDetail InternalAddPartialTransferDetail(int seq, string fromDocType, long fromDocDtlKey, bool transferMaster)
        {
            DataRow detailRow = base.InternalAddPartialTransferDetailAt(seq, fromDocType, fromDocDtlKey);
            DeliveryReturnPartialTransferDetail detailRecord = DeliveryReturnPartialTransferDetail.Create(mydtMaster, detailRow, myCommand.DBSetting, transferMaster);

            if (detailRow["PackageDocKey"] != DBNull.Value)
            {
                TransferFrom fromDocFormID = TransferHelper.DocumentTypeToTransferFrom(fromDocType);
                PerformItemPackageTransfer(fromDocFormID, detailRecord.FromDocDtlKey, detailRecord.DtlKey, true);
            }

            return detailRecord;
        }

        /// <summary>
        /// Prorates the source delivery-order line's cost by the share of its smallest-unit
        /// quantity being returned. For example, source SmallestQty 10 with LocalTotalCost 50 and a
        /// return of 4 gives 4 / 10 × 50 = 20. FOC cost is prorated the same way by FOCQty. Rows
        /// not from a DO, rows whose source is not found, and rows whose source quantity or cost is
        /// zero keep their existing costs.
        /// </summary>
        private void CalculateTransferedTotalCost(DataRow detailRow)
        {
            if (detailRow["FromDocType"] != DBNull.Value && detailRow["FromDocDtlKey"] != DBNull.Value)
            {
                DataTable dtbl = null;
                if (detailRow["FromDocType"].ToString() == "DO")
                {
                    dtbl = myCommand.LoadDeliveryOrderItemQty(detailRow["FromDocDtlKey"], false);
                    if (dtbl.Rows.Count > 0)
                    {
                        DataRow fromDocdtlRow = dtbl.Rows[0];
                        decimal fromDocLocalTotalCost = myDecimalSetting.RoundCost(fromDocdtlRow["LocalTotalCost"]);
                        decimal fromDocSmallestQty = myDecimalSetting.RoundQuantity(fromDocdtlRow["SmallestQty"]);
                        decimal toDocSmallestQty = myDecimalSetting.RoundQuantity(detailRow["SmallestQty"]);
                        // The zero checks keep the division defined and leave the row's cost alone
                        // when the source has nothing to prorate.
                        if (fromDocSmallestQty != 0 && fromDocLocalTotalCost != 0)
                        {
                            detailRow["LocalTotalCost"] = myDecimalSetting.RoundCost(((toDocSmallestQty / fromDocSmallestQty) * fromDocLocalTotalCost));
                        }
                        if (detailRow["FOCQty"] != DBNull.Value)
                        {
                            decimal fromDocLocalFOCTotalCost = myDecimalSetting.RoundCost(fromDocdtlRow["LocalFOCTotalCost"]);
                            decimal fromDocLocalFOCQty = myDecimalSetting.RoundQuantity(fromDocdtlRow["FOCQty"]);
                            decimal toDocLocalFOCQty = myDecimalSetting.RoundQuantity(detailRow["FOCQty"]);
                            if (fromDocLocalFOCQty != 0 && fromDocLocalFOCTotalCost != 0)
                            {
                                detailRow["LocalFOCTotalCost"] = myDecimalSetting.RoundCost(((toDocLocalFOCQty / fromDocLocalFOCQty) * fromDocLocalFOCTotalCost));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A script can cancel editing through e.Cancel; returns true when editing may proceed.
        /// </summary>
        protected internal override bool RunBeforeEditEvent()
        {
            DeliveryReturnBeforeEditEventArgs e = new DeliveryReturnBeforeEditEventArgs(this);
            this.ScriptObject.RunMethod("BeforeEdit", new Type[] { e.GetType() }, new object[] { e });
            return (!e.Cancel);
        }

        /// <summary>
        /// Each forwarder builds a typed args object and calls the script method by name with that
        /// exact parameter type, so script handlers must declare the matching args type.
        /// </summary>
        protected override void RunDetailColumnChangedEvent(DataColumnChangeEventArgs e)
        {
            DeliveryReturnDetailColumnChangedEventArgs args = new DeliveryReturnDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
            this.ScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { args.GetType() }, new object[] { args });
        }

        protected override void RunMasterColumnChangedEvent(DataColumnChangeEventArgs e)
        {
            DeliveryReturnMasterColumnChangedEventArgs args = new DeliveryReturnMasterColumnChangedEventArgs(e.Column.ColumnName, this);
            this.ScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { args.GetType() }, new object[] { args });
        }

        protected override void RunNewDetailEvent(DataRow row)
        {
            DeliveryReturnNewDetailEventArgs e = new DeliveryReturnNewDetailEventArgs(this, row);
            this.ScriptObject.RunMethod("OnNewDetail", new Type[] { e.GetType() }, new object[] { e });
        }

        protected override void RunDetailDeletingEvent(DataRow row)
        {
            DeliveryReturnDetailDeletingEventArgs e = new DeliveryReturnDetailDeletingEventArgs(this, row);
            this.ScriptObject.RunMethod("OnDetailDeleting", new Type[] { e.GetType() }, new object[] { e });
        }

        protected override void RunDetailDeletedEvent()
        {
            DeliveryReturnDetailDeletedEventArgs e = new DeliveryReturnDetailDeletedEventArgs(this);
            this.ScriptObject.RunMethod("OnDetailDeleted", new Type[] { e.GetType() }, new object[] { e });
        }

        protected override void RunNewItemPackageEvent(DataRow row, DataRow[] packageDetailRows)
        {
            DeliveryReturnNewItemPackageEventArgs e = new DeliveryReturnNewItemPackageEventArgs(row, packageDetailRows, myDBSetting);
            this.ScriptObject.RunMethod("OnNewItemPackage", new Type[] { e.GetType() }, new object[] { e });
        }

        protected override void RunAssignNewItemPackageDetailEvent(DBSetting dbSetting, DataRow packageMasterRow, DataRow packageDetailRow, TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail ipDetail)
        {
            DeliveryReturnAssignNewItemPackageDetailEventArgs e
                = new DeliveryReturnAssignNewItemPackageDetailEventArgs(packageMasterRow, new DeliveryReturnPackageDetailRecord(dbSetting, packageDetailRow), ipDetail, myDBSetting);
            this.ScriptObject.RunMethod("OnAssignNewItemPackageDetail", new Type[] { e.GetType() }, new object[] { e });
        }

        protected override void RunPackageDetailColumnChangedEvent(DataColumnChangeEventArgs e, DataRow parentRow)
        {
            DeliveryReturnPackageDetailColumnChangedEventArgs args = new DeliveryReturnPackageDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row, parentRow);
            this.ScriptObject.RunMethod("OnPackageDetailColumnChanged", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// A script can refuse a new detail through e.Cancel; returns true when the detail may be
        /// added.
        /// </summary>
        protected override bool RunBeforeNewDetailEvent()
        {
            DeliveryReturnBeforeNewDetailEventArgs e = new DeliveryReturnBeforeNewDetailEventArgs(this);
            this.ScriptObject.RunMethod("BeforeNewDetail", new Type[] { e.GetType() }, new object[] { e });
            return (!e.Cancel);
        }

        /// <summary>
        /// Same contract as BeforeNewDetail, for package detail rows.
        /// </summary>
        protected override bool RunBeforeNewPackageDetailEvent()
        {
            DeliveryReturnBeforeNewPackageDetailEventArgs e = new DeliveryReturnBeforeNewPackageDetailEventArgs(this);
            this.ScriptObject.RunMethod("BeforeNewPackageDetail", new Type[] { e.GetType() }, new object[] { e });
            return (!e.Cancel);
        }

        protected override void RunNewPackageDetailEvent(DataRow row, DataRow parentRow)
        {
            DeliveryReturnNewPackageDetailEventArgs e = new DeliveryReturnNewPackageDetailEventArgs(this, row, parentRow);
            this.ScriptObject.RunMethod("OnNewPackageDetail", new Type[] { e.GetType() }, new object[] { e });
        }

        protected override void RunPackageDetailDeletingEvent(DataRow row, DataRow parentRow)
        {
            DeliveryReturnPackageDetailDeletingEventArgs e = new DeliveryReturnPackageDetailDeletingEventArgs(this, row, parentRow);
            this.ScriptObject.RunMethod("OnPackageDetailDeleting", new Type[] { e.GetType() }, new object[] { e });
        }

        protected override void RunPackageDetailDeletedEvent()
        {
            DeliveryReturnPackageDetailDeletedEventArgs e = new DeliveryReturnPackageDetailDeletedEventArgs(this);
            this.ScriptObject.RunMethod("OnPackageDetailDeleted", new Type[] { e.GetType() }, new object[] { e });
        }

        protected override void RunPartialTransferEvent(DataRow newRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            DeliveryReturnPartialTransferEventArgs e = new DeliveryReturnPartialTransferEventArgs(this, newRow, fromDocType, fromDetailRow, fromMasterRow);
            this.ScriptObject.RunMethod("OnPartialTransfer", new Type[] { e.GetType() }, new object[] { e });
        }

        protected override void RunFullTransferOption1Event(DataRow newRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            DeliveryReturnFullTransferOption1EventArgs e = new DeliveryReturnFullTransferOption1EventArgs(this, newRow, fromDocType, fromDetailRow, fromMasterRow);
            this.ScriptObject.RunMethod("OnFullTransferOption1", new Type[] { e.GetType() }, new object[] { e });
        }

        protected override void RunFullTransferOption2Event(DataRow newRow, string fromDocType, DataRow fromMasterRow)
        {
            DeliveryReturnFullTransferOption2EventArgs e = new DeliveryReturnFullTransferOption2EventArgs(this, newRow, fromDocType, fromMasterRow);
            this.ScriptObject.RunMethod("OnFullTransferOption2", new Type[] { e.GetType() }, new object[] { e });
        }

        protected override void RunFullTransferOption3Event(DataRow newRow, string fromDocType)
        {
            DeliveryReturnFullTransferOption3EventArgs e = new DeliveryReturnFullTransferOption3EventArgs(this, newRow, fromDocType);
            this.ScriptObject.RunMethod("OnFullTransferOption3", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <summary>
        /// Returns the script's Handled flag, which tells whether the script marked the subtotal as
        /// handled.
        /// </summary>
        protected override bool RunCalcSubTotalEvent(DataRow row)
        {
            DeliveryReturnCalcSubTotalEventArgs e = new DeliveryReturnCalcSubTotalEventArgs(this, row);
            this.ScriptObject.RunMethod("CalcSubTotal", new Type[] { e.GetType() }, new object[] { e });
            return e.Handled;
        }

        /// <summary>
        /// Stored as a text flag in the master row and converted both ways. It decides whether
        /// InternalSave checks serial-number quantities.
        /// </summary>
        public bool PostToStock
        {
            get { return Convert.TextToBoolean(myRow["PostToStock"]); }
            set { myRow["PostToStock"] = Convert.BooleanToText(value); }
        }

        public bool CalcDiscountOnUnitPrice
        {
            get { return Convert.TextToBoolean(myRow["CalcDiscountOnUnitPrice"]); }
            set { myRow["CalcDiscountOnUnitPrice"] = Convert.BooleanToText(value); }
        }
    }
    #endregion
}
