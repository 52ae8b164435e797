/*
 * Implements the cancel-SO sales document. It wraps a master/detail DataSet, adds and edits its
 * lines, and checks and stamps the master before handing it to the command to save. InternalSave
 * runs in a fixed order: the base save, package and over-transfer checks, currency and tax-rate
 * normalisation, per-line validation, audit stamping, then CancelSOCommand.SaveData. After a
 * successful save the document switches to Edit mode. The Add/Insert/Edit detail methods wrap rows
 * from the base class in CancelSODetail objects and pass on a null result. The Run*Event overrides
 * forward each base-class hook to a named script method, and the Before* hooks read the script's
 * Cancel flag back.
 */
using System;
using System.Data;
using System.Text;

using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Stock.ItemPackage;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.CancelSO
{
    public class CancelSO : SalesDocument, IImportExport
    {
        #region Private Members...
        /// <summary>
        /// The command that created this document; SaveData is called on it at the end of
        /// InternalSave and its DBSetting is used for transfer lookups. It is cleared on Dispose.
        /// </summary>
        private CancelSOCommand myCommand;
        #endregion

        #region Public Events...
        /// <summary>
        /// Raised when saving finds lines whose quantity exceeds what is left to transfer. With no
        /// subscriber the save proceeds; a subscriber that returns false aborts it.
        /// </summary>
        public event ConfirmOverTransferedQtyEventHandler ConfirmOverTransferedQtyEvent;
        #endregion
        
        #region Constructor / Dispose...
        /// <summary>
        /// Passes the "XS" code, command, data and starting action to the base, and keeps the
        /// command typed as CancelSOCommand for the save and transfer calls below.
        /// </summary>
        internal CancelSO(CancelSOCommand command, DataSet ds, Action aAction)
            : base("XS", command, ds, aAction)
        {
            myCommand = command;
            myFunctionNameForPeriodLockException = "CancelSO";
        }

        /// <summary>
        /// When disposing, drops the command reference before the base releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                myCommand = null;
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// The same command given to the constructor, typed as CancelSOCommand; it becomes null
        /// after Dispose.
        /// </summary>
        public CancelSOCommand CancelSOCommand
        {
            get
            {
                return myCommand;
            }
        }

        [Obsolete("Use Action property instead.")]
        public Action CancelSOAction
        {
            get { return myAction; }
        }

        [Obsolete("Use DataSet property instead.")]
        public DataSet CancelSODataSet
        {
            get { return myDataSet; }
        }

        /// <summary>
        /// Validates and stamps the document, then saves it through the command. Any exception
        /// thrown here stops the save before SaveData runs, because every check comes before that
        /// call.
        /// </summary>
        protected override void InternalSave()
        {
            base.InternalSave();

            // Checks the item-package lines against the detail and package-detail tables as of
            // DocDate; DocDate is cast directly to DateTime.
            ItemPackageHelper.ValidateItemPackage(myDBSetting, DataTableDetail, DataTablePackageDetail, (DateTime) DocDate, false, true);

            // A null table means nothing is over-transferred. Otherwise the rows are offered to
            // the confirmation event without asking for confirmation, and a false answer raises
            // AbortException.
            DataTable overTransferTable = PartialTransferHelper.GetOverTransferTable(myCommand.DBSetting, DataTableDetail, MasterRow);
            if (overTransferTable != null && !ShowOverTransferedQty(overTransferTable.DefaultView, false))
            {
                throw new AbortException();
            }            

            // A document in the local currency must have a rate of exactly 1, so any other rate is
            // overwritten.
            if (CurrencyCode == myGeneralSetting.LocalCurrencyCode && CurrencyRate != 1)
            {
                CurrencyRate = 1;
            }
            // With no tax base currency, or a tax base equal to the local currency, the tax rate
            // follows the document rate unless the registry allows a different GST rate. For
            // example, CurrencyRate 4.2 and ToTaxCurrencyRate 4.0 becomes 4.2.
            if (myCommonCommand.TaxBaseCurrencyCode.Length == 0 || myCommonCommand.TaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
            {
                if (ToTaxCurrencyRate != CurrencyRate && !myDBReg.GetBoolean(new RegistryID.Misc.AllowDifferentGSTCurrencyRate()))
                {
                    ToTaxCurrencyRate = CurrencyRate;
                }
            }
            // By operator precedence this reads as (no tax base and local currency) or (tax base
            // equals document currency). In either case no conversion to the tax currency is
            // needed, so its rate is forced to 1. This overrides the previous block.
            if (myCommonCommand.TaxBaseCurrencyCode.Length == 0 && CurrencyCode == myGeneralSetting.LocalCurrencyCode || myCommonCommand.TaxBaseCurrencyCode == CurrencyCode)
            {
                if (ToTaxCurrencyRate != 1)
                {
                    ToTaxCurrencyRate = 1;
                }
            }

            // Every valid detail line must have a non-negative Qty, a Location whenever ItemCode
            // is set, and a Discount string in the accepted format. The first failure throws.
            foreach (DataRow row in GetValidDetailRows())
            {
                if (Convert.ToDecimal(row["Qty"]) < 0)
                {
                    throw new NotAllowNegativeQuantityException();
                }
                if (row["ItemCode"] != DBNull.Value && row["Location"] == DBNull.Value)
                {
                    throw new LocationNotAllowDBNullException();
                }
                CommonFunction.CheckDiscountFormat(row["Discount"].ToString(), row["ItemCode"].ToString());
            }

            // Value-discount lines must have tax types consistent with the detail and
            // package-detail tables, or the save fails.
            if (!InvoicingHelper.CheckIsValueDiscountTaxType(mydtDetail, mydtPackageDetail))
            {
                throw new TaxTypeNotConsistentBug();
            }
            
            DataRow masterRow = MasterRow;

            // The audit fields are changed inside one BeginEdit/EndEdit pair so the row's change
            // notifications are deferred until all of them are set.
            masterRow.BeginEdit();
            // When existing last-modified info is kept on an edit, the current LastModified and
            // LastModifiedUserID stay as they are. A new document is always stamped, with the
            // server's time.
            if (!myKeepLastModifiedInfo || myAction == Action.New)
            {
                masterRow["LastModifiedUserID"] = this.myUserAuthentication.LoginUserID;
                masterRow["LastModified"] = myDBSetting.GetServerTime();
            }
            // A missing creation time or creator is filled from the last-modified values, so on
            // first save both pairs match.
            if (Convert.ToDateTime(masterRow["CreatedTimeStamp"]) == DateTime.MinValue)
            {
                masterRow["CreatedTimeStamp"] = masterRow["LastModified"];
            }
            if (masterRow["CreatedUserID"].ToString().Length == 0)
            {
                masterRow["CreatedUserID"] = masterRow["LastModifiedUserID"];
            }
            // LastUpdate counts saves; for example 4 becomes 5.
            masterRow["LastUpdate"] = Convert.ToInt32(masterRow["LastUpdate"]) + 1;
            masterRow.EndEdit();

            myCommand.SaveData(this);
            // After the first successful save the document is treated as existing, so a later save
            // goes down the edit path.
            myAction = Action.Edit;
        }

        /// <summary>
        /// With no subscriber, true is returned and the save continues.
        /// </summary>
        private bool ShowOverTransferedQty(DataView dv, bool askConfirmation)
        {
            return ConfirmOverTransferedQtyEvent == null || ConfirmOverTransferedQtyEvent(myDBSetting, dv, askConfirmation);
        }

        /// <summary>
        /// Each of the wrappers below returns null when the base declines to add the line, for
        /// example when a BeforeNewDetail script cancels. Otherwise it wraps the new row in a
        /// CancelSODetail.
        /// </summary>
        public CancelSODetail AddDetail()
        {
            var record = base.InternalAddNormalDetail();
            
            if(record == null) return null;
            return new CancelSODetail(myDBSetting, record.DataRow);
        }

        public CancelSODetail InsertDetailBefore(int index)
        {
            var record = base.InternalInsertNormalDetailBefore(index);
            
            if(record == null) return null;
            return new CancelSODetail(myDBSetting, record.DataRow);
        }

        /// <summary>
        /// Despite its name this inserts a subtotal line before index.
        /// </summary>
        public CancelSODetail AddSubTotalDetail(int index)
        {
            var record = base.InternalInsertSubTotalDetailBefore(index);
            
            if(record == null) return null;
            return new CancelSODetail(myDBSetting, record.DataRow);
        }

        /// <summary>
        /// Inserts, before index, a discount line computed as a percentage under the given tax
        /// type.
        /// </summary>
        public CancelSODetail AddDiscountDetail(string description, decimal discountPercentage, string taxType, int index)
        {
            var record = base.InternalInsertDiscountByPercentDetailBefore(index, description, discountPercentage, taxType);
            
            if(record == null) return null;
            return new CancelSODetail(myDBSetting, record.DataRow);
        }

        /// <summary>
        /// Inserts, before index, a discount line for a fixed value under the given tax type.
        /// </summary>
        public CancelSODetail AddValueDiscountDetail(string description, decimal discountValue, string taxType, int index)
        {
            var record = base.InternalInsertDiscountByValueDetailBefore(index, description, discountValue, taxType);
            
            if(record == null) return null;
            return new CancelSODetail(myDBSetting, record.DataRow);
        }

        /// <summary>
        /// Wraps the existing line with this DtlKey, or returns null if the base does not return a
        /// record for it.
        /// </summary>
        public CancelSODetail EditDetail(long dtlKey)
        {
            var record = base.InternalEditDetail(dtlKey);
            
            if(record == null) return null;
            return new CancelSODetail(myDBSetting, record.DataRow);
        }

        /// <summary>
        /// Adds a package line from a package key, or by package code in the overload below.
        /// </summary>
        public CancelSODetail AddPackage(long packageDocKey)
        {
            var record = base.InternalAddPackage(packageDocKey);

            if(record == null) return null;
            return new CancelSODetail(myDBSetting, record.DataRow);
        }

        public CancelSODetail AddPackage(string itemPackageCode) {
            var record = base.InternalAddPackage(itemPackageCode);

            if(record == null) return null;
            return new CancelSODetail(myDBSetting, record.DataRow);
        }

        /// <summary>
        /// Adds a component row under the package line with this DtlKey, returning the base record
        /// without a CancelSO wrapper.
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
        /// Only SO lines can be transferred in, and only while the document is not in Edit mode;
        /// either violation throws.
        /// </summary>
        public CancelSOPartialTransferDetail AddPartialTransferDetail(string fromDocType, long fromDocDtlKey, bool transferMaster)
        {
            if (fromDocType != "SO")
                throw new ArgumentException("fromDocType must be SO.");
            
            if (myAction == Action.Edit)
            {
                throw new CYDETOR.Application.AppException(Localizer.GetString(CancelSOStringId.ErrorMessage_UnableAddPartialTransfer));
            }

            // The transferred line is placed after the current last sequence number of the valid
            // detail rows.
            int seq = SeqUtils.GetLastSeq(GetValidDetailRows());
            return InternalAddPartialTransferDetail(seq, fromDocType, fromDocDtlKey, transferMaster);
        }

        /// <summary>
        /// Creates the transfer row and wraps it. If the source line belongs to a package, its
        /// package components are transferred too, keyed from the source DtlKey to the new DtlKey.
        /// </summary>
        private CancelSOPartialTransferDetail InternalAddPartialTransferDetail(int seq, string fromDocType, long fromDocDtlKey, bool transferMaster)
        {
            var transferRow = base.InternalAddPartialTransferDetailAt(seq, fromDocType, fromDocDtlKey);
            CancelSOPartialTransferDetail detail = CancelSOPartialTransferDetail.Create(mydtMaster, transferRow, myCommand.DBSetting, transferMaster);
            if(transferRow["PackageDocKey"] != DBNull.Value) {
                var transferFrom = TransferHelper.DocumentTypeToTransferFrom(fromDocType);
                this.PerformItemPackageTransfer(transferFrom, detail.FromDocDtlKey, detail.DtlKey, true);
            }
            return detail;
        }

        #region Public Properties...

        /// <summary>
        /// Stored in the master row as text, converted to and from bool.
        /// </summary>
        public bool CalcDiscountOnUnitPrice
        {
            get
            {
                return Convert.TextToBoolean(myRow["CalcDiscountOnUnitPrice"]);
            }
            set
            {
                myRow["CalcDiscountOnUnitPrice"] = Convert.BooleanToText(value);
            }
        }
        #endregion
        
        #region RunEvent
        /// <summary>
        /// Each Run* method below builds its own event-args object and calls the script method
        /// named in the call, passing that object's type so the script method can be matched by
        /// signature. A script that sets Cancel makes this return false.
        /// </summary>
        protected internal override bool RunBeforeEditEvent()
        {
            CancelSOBeforeEditEventArgs arg = new CancelSOBeforeEditEventArgs(this);
            this.ScriptObject.RunMethod("BeforeEdit", new Type[] { arg.GetType() }, new object[] { arg });
            return !arg.Cancel;
        }

        /// <summary>
        /// Passes the changed column's name, the document and the row that changed.
        /// </summary>
        protected override void RunDetailColumnChangedEvent(DataColumnChangeEventArgs e)
        {
            CancelSODetailColumnChangedEventArgs arg = new CancelSODetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
            ScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { arg.GetType() }, new object[] { arg });
        }

        /// <summary>
        /// Passes the changed master column's name and the document.
        /// </summary>
        protected override void RunMasterColumnChangedEvent(DataColumnChangeEventArgs e)
        {
            CancelSOMasterColumnChangedEventArgs arg = new CancelSOMasterColumnChangedEventArgs(e.Column.ColumnName, this);
            ScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { arg.GetType() }, new object[] { arg });
        }

        protected override void RunNewDetailEvent(DataRow row)
        {
            CancelSONewDetailEventArgs arg = new CancelSONewDetailEventArgs(this, row);
            ScriptObject.RunMethod("OnNewDetail", new Type[] { arg.GetType() }, new object[] { arg });
        }

        protected override void RunDetailDeletingEvent(DataRow row)
        {
            CancelSODetailDeletingEventArgs arg = new CancelSODetailDeletingEventArgs(this, row);
            ScriptObject.RunMethod("OnDetailDeleting", new Type[] { arg.GetType() }, new object[] { arg });
        }

        protected override void RunDetailDeletedEvent()
        {
            CancelSODetailDeletedEventArgs arg = new CancelSODetailDeletedEventArgs(this);
            ScriptObject.RunMethod("OnDetailDeleted", new Type[] { arg.GetType() }, new object[] { arg });

        }

        /// <summary>
        /// Passes the new package line and its component rows.
        /// </summary>
        protected override void RunNewItemPackageEvent(DataRow row, DataRow[] packageDetailRows)
        {
            CancelSONewItemPackageEventArgs arg = new CancelSONewItemPackageEventArgs(row, packageDetailRows, myDBSetting);
            ScriptObject.RunMethod("OnNewItemPackage", new Type[] { arg.GetType() }, new object[] { arg });
        }

        /// <summary>
        /// Wraps the package-detail row as a CancelSOPackageDetailRecord, using the dbSetting
        /// passed in, before handing it to the script.
        /// </summary>
        protected override void RunAssignNewItemPackageDetailEvent(DBSetting dbSetting, DataRow packageMasterRow, DataRow packageDetailRow, ItemPackageMaintainanceDetail ipDetail)
        {
            CancelSOAssignNewItemPackageDetailEventArgs arg = new CancelSOAssignNewItemPackageDetailEventArgs(packageMasterRow, new CancelSOPackageDetailRecord(dbSetting, packageDetailRow), ipDetail, myDBSetting);
            ScriptObject.RunMethod("OnAssignNewItemPackageDetail", new Type[] { arg.GetType() }, new object[] { arg });
        }

        protected override void RunPackageDetailColumnChangedEvent(DataColumnChangeEventArgs e, DataRow parentRow)
        {
            CancelSOPackageDetailColumnChangedEventArgs arg = new CancelSOPackageDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row, parentRow);
            ScriptObject.RunMethod("OnPackageDetailColumnChanged", new Type[] { arg.GetType() }, new object[] { arg });
        }

        /// <summary>
        /// A script that sets Cancel stops the new line; the Add/Insert wrappers then return null.
        /// </summary>
        protected override bool RunBeforeNewDetailEvent()
        {
            CancelSOBeforeNewDetailEventArgs arg = new CancelSOBeforeNewDetailEventArgs(this);
            ScriptObject.RunMethod("BeforeNewDetail", new Type[] { arg.GetType() }, new object[] { arg });
            return !arg.Cancel;
        }
        
        /// <summary>
        /// A script that sets Cancel stops the new package component line.
        /// </summary>
        protected override bool RunBeforeNewPackageDetailEvent()
        {
            CancelSOBeforeNewPackageDetailEventArgs arg = new CancelSOBeforeNewPackageDetailEventArgs(this);
            ScriptObject.RunMethod("BeforeNewPackageDetail", new Type[] { arg.GetType() }, new object[] { arg });
            return !arg.Cancel;
        }

        protected override void RunNewPackageDetailEvent(DataRow row, DataRow parentRow)
        {
            CancelSONewPackageDetailEventArgs arg = new CancelSONewPackageDetailEventArgs(this, row, parentRow);
            ScriptObject.RunMethod("OnNewPackageDetail", new Type[] { arg.GetType() }, new object[] { arg });
        }

        protected override void RunPackageDetailDeletingEvent(DataRow row, DataRow parentRow)
        {
            CancelSOPackageDetailDeletingEventArgs arg = new CancelSOPackageDetailDeletingEventArgs(this, row, parentRow);
            ScriptObject.RunMethod("OnPackageDetailDeleting", new Type[] { arg.GetType() }, new object[] { arg });
        }

        protected override void RunPackageDetailDeletedEvent()
        {
            CancelSOPackageDetailDeletedEventArgs arg = new CancelSOPackageDetailDeletedEventArgs(this);
            ScriptObject.RunMethod("OnPackageDetailDeleted", new Type[] { arg.GetType() }, new object[] { arg });
        }

        /// <summary>
        /// Passes the new row together with its source detail and master rows so the script can
        /// copy fields during a line-level transfer.
        /// </summary>
        protected override void RunPartialTransferEvent(DataRow newRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            CancelSOPartialTransferEventArgs arg = new CancelSOPartialTransferEventArgs(this, newRow, fromDocType, fromDetailRow, fromMasterRow);
            ScriptObject.RunMethod("OnPartialTransfer", new Type[] { arg.GetType() }, new object[] { arg });
        }

        /// <summary>
        /// The three full-transfer variants pass less source context in turn: detail and master
        /// rows, then only the master row, then only the document type.
        /// </summary>
        protected override void RunFullTransferOption1Event(DataRow newRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            CancelSOFullTransferOption1EventArgs arg = new CancelSOFullTransferOption1EventArgs(this, newRow, fromDocType, fromDetailRow, fromMasterRow);
            ScriptObject.RunMethod("OnFullTransferOption1", new Type[] { arg.GetType() }, new object[] { arg });
        }

        protected override void RunFullTransferOption2Event(DataRow newRow, string fromDocType, DataRow fromMasterRow)
        {
            CancelSOFullTransferOption2EventArgs arg = new CancelSOFullTransferOption2EventArgs(this, newRow, fromDocType, fromMasterRow);
            ScriptObject.RunMethod("OnFullTransferOption2", new Type[] { arg.GetType() }, new object[] { arg });
        }

        protected override void RunFullTransferOption3Event(DataRow newRow, string fromDocType)
        {
            CancelSOFullTransferOption3EventArgs arg = new CancelSOFullTransferOption3EventArgs(this, newRow, fromDocType);
            ScriptObject.RunMethod("OnFullTransferOption3", new Type[] { arg.GetType() }, new object[] { arg });
        }

        /// <summary>
        /// True means the script computed the subtotal itself; false leaves the calculation to the
        /// caller.
        /// </summary>
        protected override bool RunCalcSubTotalEvent(DataRow row)
        {
            CancelSOCalcSubTotalEventArgs arg = new CancelSOCalcSubTotalEventArgs(this, row);
            ScriptObject.RunMethod("CalcSubTotal", new Type[] { arg.GetType() }, new object[] { arg });
            return arg.Handled;
        }
        #endregion
    }
}
