/*
 * Implements the purchase goods-return document, the record classes that wrap its rows, and the
 * argument types passed to its script events. GoodsReturn builds on a stock-posting purchase
 * document. Callers add, insert, edit or delete detail and package lines through thin wrappers
 * over base-class operations. InternalSave validates the master and detail tables, makes currency
 * rates consistent, stamps audit columns, then passes the whole document to the command's
 * SaveData. The record classes read and write named columns of the shared DataRow, so edits made
 * through them land directly in the document's DataSet. Each Run...Event override builds an
 * argument object and calls a script method by name; the before-events return false when the
 * script sets Cancel.
 */
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Stock.ItemPackage;
using CYDETOR.Data;
using CYDETOR.Localization;
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn
{
	#region GoodsReturn

	/// <summary>
	/// Purchase goods-return document. It is created only inside this assembly, with the document
	/// type code "GT", and it keeps a typed reference to its command next to the one held by the
	/// base class.
	/// </summary>
	public class GoodsReturn : PurchaseWithStockDocument, CYDETOR.TelroNex.Document.IImportExport
	{
        /// <summary>
        /// Typed command used for DBSetting, NewGlobalUniqueKey and SaveData during save and detail
        /// creation. Dispose clears it, so the document must not be saved after disposal.
        /// </summary>
        private GoodsReturnCommand myCommand;

        /// <summary>
        /// The Action argument tells the base class whether this is a new document or an existing
        /// one being edited. InternalSave later switches it to Edit.
        /// </summary>
        internal GoodsReturn(GoodsReturnCommand command, DataSet ds, Action aAction)
            : base("GT", command, ds, aAction)
		{
            this.myCommand = command;
            this.myFunctionNameForPeriodLockException = "GoodsReturn";
		}

        /// <summary>
        /// Managed references are dropped only when disposing is true, and the base class is always
        /// allowed to finish its own cleanup afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.myCommand = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Exposes the command under its concrete type; GoodsReturnEventArgs reaches DBSetting
        /// through this property.
        /// </summary>
        public GoodsReturnCommand GoodsReturnCommand
        {
            get { return this.myCommand; }
        }

        /// <summary>
        /// The order of steps matters. Base validation runs first, then all checks that can throw,
        /// then the master row is stamped, and SaveData runs only after every check has passed. Any
        /// exception before SaveData leaves the data unsaved.
        /// </summary>
        protected override void InternalSave()
        {
            base.InternalSave();

            // Serial-number quantities are checked only when the document posts to stock.
            if (this.PostToStock)
                this.CheckSerialNumberQuantityNotMatch();

            // Package components are validated against the document date. The two trailing flags
            // are passed as false.
            CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageHelper.ValidateItemPackage(
                this.myCommand.DBSetting, this.mydtDetail, this.mydtPackageDetail, (DateTime)this.DocDate, false, false);
            

            // A null result means no detail line exceeds what its source document allows, so the
            // confirmation step is skipped.
            DataTable dtOverTransfered = PartialTransferHelper.GetOverTransferTable(
                this.myCommand.DBSetting, this.mydtDetail, this.MasterRow);
            if (dtOverTransfered != null)
            {
                // The handler is asked without confirmation (askConfirmation is false). Any answer
                // other than acceptance stops the save through AbortException, before the master
                // row is touched.
                if (!this.ShowOverTransferedQty(dtOverTransfered.DefaultView, false))
                    throw new AbortException();
            }

            // A document in the local currency must have a rate of exactly 1. For example, local
            // currency with a rate of 3.5 is reset to 1 before the tax rate logic below copies it.
            if ((string)this.CurrencyCode == this.myGeneralSetting.LocalCurrencyCode &&
                (decimal)this.CurrencyRate != 1m)
                this.CurrencyRate = 1m;

            // When no tax base currency is set, or it is the local currency, the tax conversion
            // rate follows the document rate unless the registry option allows them to differ. For
            // example, CurrencyRate 4.2 with ToTaxCurrencyRate 4.0 becomes 4.2.
            if (myCommonCommand.TaxBaseCurrencyCode.Length == 0 || myCommonCommand.TaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
            {
                if ((decimal)this.ToTaxCurrencyRate != (decimal)this.CurrencyRate
                    && !this.myDBReg.GetBoolean(new RegistryID.Misc.AllowDifferentGSTCurrencyRate()))
                    this.ToTaxCurrencyRate = this.CurrencyRate;
            }

            // Runs after the block above and overrides it. When tax is reckoned in the document's
            // own currency, no conversion applies and the tax rate becomes 1. This happens when
            // the explicit tax base equals the document currency, or when there is no tax base and
            // the document is in local currency.
            if ((myCommonCommand.TaxBaseCurrencyCode.Length == 0 && (string)this.CurrencyCode == myGeneralSetting.LocalCurrencyCode) ||
                myCommonCommand.TaxBaseCurrencyCode == (string)this.CurrencyCode)
            {
                if ((decimal)this.ToTaxCurrencyRate != 1m)
                    this.ToTaxCurrencyRate = 1m;
            }

            // Only the rows returned by GetValidDetailRows are checked and keyed. Any other rows
            // are not checked here.
            foreach (DataRow dr in this.GetValidDetailRows())
            {
                // Values that are null in the row pass through CYDETOR.Data.Convert before the
                // sign checks compare them with zero.
                decimal qty = CYDETOR.Data.Convert.ToDecimal(dr["Qty"]);
                decimal focQty = CYDETOR.Data.Convert.ToDecimal(dr["FOCQty"]);

                if (qty < 0)
                    throw new NotAllowNegativeQuantityException();

                if (focQty < 0)
                    throw new NotAllowNegativeFOCQuantityException();

                if ((qty > 0 && focQty < 0) || (qty < 0 && focQty > 0))
                    throw new QtyAndFOCQtyMustHaveSameSignException();

                // Rows with a null ItemCode are not checked for a location.
                if(dr["ItemCode"] != System.DBNull.Value && dr["Location"] == System.DBNull.Value)
                    throw new LocationNotAllowDBNullException();
                // Each free-of-charge line gets its own global key once. A key that is already
                // present is kept, so saving again does not change it.
                if (focQty != 0 && dr["FOCDtlKey"] == System.DBNull.Value)
                    dr["FOCDtlKey"] = this.myCommand.NewGlobalUniqueKey();
            }

            // Detail and package detail rows must agree on their value-discount tax type; a
            // mismatch is raised as TaxTypeNotConsistentBug.
            if (!InvoicingHelper.CheckIsValueDiscountTaxType(mydtDetail, mydtPackageDetail))
                throw new TaxTypeNotConsistentBug();

            // BeginEdit holds row validation until EndEdit, so the audit columns below are applied
            // as one change to the master row.
            DataRow row = this.MasterRow;
            row.BeginEdit();

            // New documents are always stamped with the login user and server time. Edited
            // documents are stamped unless myKeepLastModifiedInfo is set.
            if (!this.myKeepLastModifiedInfo || this.myAction == Action.New)
            {
                row["LastModifiedUserID"] = this.myUserAuthentication.LoginUserID;
                row["LastModified"] = this.myDBSetting.GetServerTime();
            }
            // A creation time that converts to DateTime.MinValue is filled from LastModified, so
            // on a first save the two are equal. A blank CreatedUserID is filled the same way from
            // LastModifiedUserID.
            if (CYDETOR.Data.Convert.ToDateTime(row["CreatedTimeStamp"]) == DateTime.MinValue)
                row["CreatedTimeStamp"] = row["LastModified"];
            if (row["CreatedUserID"].ToString().Length == 0)
                row["CreatedUserID"] = row["LastModifiedUserID"];

            // Counter raised by one on every save, e.g. 4 becomes 5.
            row["LastUpdate"] = CYDETOR.Data.Convert.ToInt32(row["LastUpdate"]) + 1;
            row.EndEdit();

            // The command receives the whole document, not just the master row.
            this.myCommand.SaveData(this);

            // After a successful save the document counts as existing. Later saves stamp it as an
            // edit, and AddPartialTransferDetail refuses new transfers.
            this.myAction = Action.Edit;
        }

        /// <summary>
        /// With no subscriber the over-transfer is accepted. With a subscriber, only a result equal
        /// to true lets the save continue.
        /// </summary>
        private bool ShowOverTransferedQty(DataView dv, bool askConfirmation)
        {
            if (this.ConfirmOverTransferedQtyEvent != null)
                return this.ConfirmOverTransferedQtyEvent(
                    this.myDBSetting, dv, askConfirmation) == true;
            else
                return true;
        }

        /// <summary>
        /// Raised from InternalSave when detail quantities exceed what the source document allows;
        /// subscribers decide whether the save continues.
        /// </summary>
        public event ConfirmOverTransferedQtyEventHandler ConfirmOverTransferedQtyEvent;


        private DBString myDetailDiscount = new DBString(DBNull.Value);

        /// <summary>
        /// Wraps the row created by the base class. A null from the base operation is passed
        /// through as null instead of being wrapped. The insert, edit and package methods below
        /// follow the same pattern.
        /// </summary>
        public GoodsReturnDetail AddDetail()
        {
            InvoicingCommonDetailRecord rec = this.InternalAddNormalDetail();
            if (rec == null)
                return null;
            return new GoodsReturnDetail(this.myDBSetting, rec.DataRow);
        }

        /// <summary>
        /// Places a subtotal line before the given position.
        /// </summary>
        public GoodsReturnDetail AddSubTotalDetail(int index)
        {
            InvoicingCommonDetailRecord rec = this.InternalInsertSubTotalDetailBefore(index);
            if (rec == null)
                return null;
            return new GoodsReturnDetail(this.myDBSetting, rec.DataRow);
        }

        /// <summary>
        /// Inserts a normal detail line before the given position rather than appending it.
        /// </summary>
        public GoodsReturnDetail InsertDetailBefore(int index)
        {
            InvoicingCommonDetailRecord rec = this.InternalInsertNormalDetailBefore(index);
            if (rec == null)
                return null;
            return new GoodsReturnDetail(this.myDBSetting, rec.DataRow);
        }

        /// <summary>
        /// Looks up an existing line by its DtlKey and wraps it for editing.
        /// </summary>
        public GoodsReturnDetail EditDetail(long dtlKey)
        {
            InvoicingCommonDetailRecord rec = this.InternalEditDetail(dtlKey);
            if (rec == null)
                return null;
            return new GoodsReturnDetail(this.myDBSetting, rec.DataRow);
        }

        /// <summary>
        /// Adds an item package selected by its package document key.
        /// </summary>
        public GoodsReturnDetail AddPackage(long packageDocKey)
        { 
            InvoicingCommonDetailRecord rec = this.InternalAddPackage(packageDocKey);
            if (rec == null)
                return null;

            return new GoodsReturnDetail(this.myDBSetting, rec.DataRow);
        }

        /// <summary>
        /// Adds an item package selected by its package code.
        /// </summary>
        public GoodsReturnDetail AddPackage(string itemPackageCode)
        { 
            InvoicingCommonDetailRecord rec = this.InternalAddPackage(itemPackageCode);
            
	        if (rec == null)
		        return null;

            return new GoodsReturnDetail(this.myDBSetting, rec.DataRow);
        }

        /// <summary>
        /// Package detail additions return the base record type, not a goods-return wrapper.
        /// </summary>
        public InvoicingPackageDetailRecord AddPackageDetail(long dtlKey)
        {
            return this.InternalAddPackageDetail(dtlKey);
        }

        public InvoicingPackageDetailRecord InsertPackageDetailBefore(long dtlKey, int index)
        {
            return this.InternalInsertPackageDetailBefore(dtlKey, index);
        }

        /// <summary>
        /// Only goods-receive ("GR") lines can be transferred in, and only while the document has
        /// not yet been saved. The new line is placed at the sequence value GetLastSeq returns for
        /// the current valid rows.
        /// </summary>
        public GoodsReturnPartialTransferDetail AddPartialTransferDetail(
            string fromDocType, long fromDocDtlKey, bool transferMaster)
        {
            if (fromDocType != "GR")
                throw new ArgumentException("fromDocType must be GR.");
            if (this.myAction == Action.Edit)
                throw new CYDETOR.Application.AppException(
                    CYDETOR.Localization.Localizer.GetString(GoodsReturnStringId.ErrorMessage_UnableAddPartialTransfer));

            int seq = CYDETOR.Data.SeqUtils.GetLastSeq(this.GetValidDetailRows());

            return InternalAddPartialTransferDetail(seq, fromDocType, fromDocDtlKey, transferMaster);
        }

        /// <summary>
        /// Creates the row, wraps it, and, when the source line carries a PackageDocKey, also
        /// transfers that package's component lines into the new detail key.
        /// </summary>
        private GoodsReturnPartialTransferDetail InternalAddPartialTransferDetail(int seq,
            string fromDocType, long fromDocDtlKey, bool transferMaster)
        {
            DataRow dr = this.InternalAddPartialTransferDetailAt(seq, fromDocType, fromDocDtlKey);

            GoodsReturnPartialTransferDetail rec = GoodsReturnPartialTransferDetail.Create(
                this.mydtMaster, dr, this.myCommand.DBSetting, transferMaster);

            if (dr["PackageDocKey"] != System.DBNull.Value)
            {
                // The document type string is mapped to a TransferFrom value before the package
                // transfer.
                TransferFrom transferFrom = TransferHelper.DocumentTypeToTransferFrom(fromDocType);
                this.PerformItemPackageTransfer(transferFrom, rec.FromDocDtlKey, rec.DtlKey,
                    false, true);
            }

            return rec;
        }

        // Script Event
        
        protected internal override bool RunBeforeEditEvent()
        {
            // Each script hook below follows the same pattern: build a typed argument, then call
            // the script method chosen by name and argument type. For this hook, the script can
            // cancel editing by setting Cancel, and the method returns its negation.
            GoodsReturnBeforeEditEventArgs arg = new GoodsReturnBeforeEditEventArgs(this);
            this.ScriptObject.RunMethod("BeforeEdit", new Type[] { arg.GetType() }, new object[] { arg });
            return !arg.Cancel;
        }

        protected override void RunDetailColumnChangedEvent(DataColumnChangeEventArgs e)
        {
            // Passes the changed column name and the affected detail row to OnDetailColumnChanged.
            GoodsReturnDetailColumnChangedEventArgs arg = new GoodsReturnDetailColumnChangedEventArgs(
                e.Column.ColumnName, this, e.Row);
            this.ScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { arg.GetType() }, new object[] { arg });
        }

        protected override void RunMasterColumnChangedEvent(DataColumnChangeEventArgs e)
        {
            // Master-level changes send only the column name; the script reads values through the
            // document.
            GoodsReturnMasterColumnChangedEventArgs arg = new GoodsReturnMasterColumnChangedEventArgs(e.Column.ColumnName, this);
            this.ScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { arg.GetType() }, new object[] { arg });
        }

        protected override void RunNewDetailEvent(DataRow row)
        {
            // Gives the script the newly created detail row so it can set defaults.
            GoodsReturnNewDetailEventArgs arg = new GoodsReturnNewDetailEventArgs(this, row);
            this.ScriptObject.RunMethod("OnNewDetail", new Type[] { arg.GetType() }, new object[] { arg });
        }

        protected override void RunDetailDeletingEvent(DataRow row)
        {
            // Called before a detail row is removed; the row is still present.
            GoodsReturnDetailDeletingEventArgs arg = new GoodsReturnDetailDeletingEventArgs(this, row);
            this.ScriptObject.RunMethod("OnDetailDeleting", new Type[] { arg.GetType() }, new object[] { arg });
        }

        protected override void RunDetailDeletedEvent()
        {
            // Called after removal, so no row is passed.
            GoodsReturnDetailDeletedEventArgs arg = new GoodsReturnDetailDeletedEventArgs(this);
            this.ScriptObject.RunMethod("OnDetailDeleted", new Type[] { arg.GetType() }, new object[] { arg });
        }

        protected override void RunNewItemPackageEvent(DataRow row, DataRow[] packageDetailRows)
        {
            // This argument receives the package row, its component rows and the document's
            // DBSetting, but not the document itself.
            GoodsReturnNewItemPackageEventArgs arg = new GoodsReturnNewItemPackageEventArgs(row, packageDetailRows, this.myDBSetting);
            this.ScriptObject.RunMethod("OnNewItemPackage", new Type[] { arg.GetType() }, new object[] { arg });
        }

        protected override void RunAssignNewItemPackageDetailEvent(
            CYDETOR.Data.DBSetting dbSetting, DataRow packageMasterRow, DataRow packageDetailRow,
            CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail ipDetail)
        {
            // The package detail row is wrapped using the dbSetting parameter, while the argument
            // itself also receives the document's own myDBSetting.
            GoodsReturnAssignNewItemPackageDetailEventArgs arg = new GoodsReturnAssignNewItemPackageDetailEventArgs(
                packageMasterRow, new GoodsReturnPackageDetailRecord(dbSetting, packageDetailRow),
                ipDetail,myDBSetting);
            this.ScriptObject.RunMethod("OnAssignNewItemPackageDetail", new Type[] { arg.GetType() }, new object[] { arg });
        }

        protected override void RunPackageDetailColumnChangedEvent(DataColumnChangeEventArgs e, DataRow parentRow)
        {
            // Package column changes also pass the parent detail row that owns the package.
            GoodsReturnPackageDetailColumnChangedEventArgs arg = new GoodsReturnPackageDetailColumnChangedEventArgs(
                e.Column.ColumnName, this, e.Row, parentRow);
            this.ScriptObject.RunMethod("OnPackageDetailColumnChanged", new Type[] { arg.GetType() }, new object[] { arg });
        }

        protected override bool RunBeforeNewDetailEvent()
        {
            // Lets the script refuse a new detail line; returns false when Cancel is set.
            GoodsReturnBeforeNewDetailEventArgs arg = new GoodsReturnBeforeNewDetailEventArgs(this);
            this.ScriptObject.RunMethod("BeforeNewDetail", new Type[] { arg.GetType() }, new object[] { arg });
            return !arg.Cancel;
        }

        protected override bool RunBeforeNewPackageDetailEvent()
        {
            // Same cancel rule for new package detail lines.
            GoodsReturnBeforeNewPackageDetailEventArgs arg = new GoodsReturnBeforeNewPackageDetailEventArgs(this);
            this.ScriptObject.RunMethod("BeforeNewPackageDetail", new Type[] { arg.GetType() }, new object[] { arg });
            return !arg.Cancel;
        }

        protected override void RunNewPackageDetailEvent(DataRow row, DataRow parentRow)
        {
            // New package detail rows are passed to the script together with their parent detail
            // row.
            GoodsReturnNewPackageDetailEventArgs arg = new GoodsReturnNewPackageDetailEventArgs(this, row, parentRow);
            this.ScriptObject.RunMethod("OnNewPackageDetail", new Type[] { arg.GetType() }, new object[] { arg });
        }

        protected override void RunPackageDetailDeletingEvent(DataRow row, DataRow parentRow)
        {
            // Called before a package detail row is removed, with both the row and its parent.
            GoodsReturnPackageDetailDeletingEventArgs arg = new GoodsReturnPackageDetailDeletingEventArgs(this, row, parentRow);
            this.ScriptObject.RunMethod("OnPackageDetailDeleting", new Type[] { arg.GetType() }, new object[] { arg });
        }

        protected override void RunPackageDetailDeletedEvent()
        {
            // Called after package detail removal; no row is passed.
            GoodsReturnPackageDetailDeletedEventArgs arg = new GoodsReturnPackageDetailDeletedEventArgs(this);
            this.ScriptObject.RunMethod("OnPackageDetailDeleted", new Type[] { arg.GetType() }, new object[] { arg });
        }

        protected override void RunPartialTransferEvent(
            DataRow newRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            // Gives the script the new row together with the source detail row and the source
            // master row.
            GoodsReturnPartialTransferEventArgs arg = new GoodsReturnPartialTransferEventArgs(
                this, newRow, fromDocType, fromDetailRow, fromMasterRow);
            this.ScriptObject.RunMethod("OnPartialTransfer", new Type[] { arg.GetType() }, new object[] { arg });
        }

        protected override void RunFullTransferOption1Event(
            DataRow newRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            // Full transfer option 1 receives the source detail row and the source master row.
            GoodsReturnFullTransferOption1EventArgs arg = new GoodsReturnFullTransferOption1EventArgs(
                this, newRow, fromDocType, fromDetailRow, fromMasterRow);
            this.ScriptObject.RunMethod("OnFullTransferOption1", new Type[] { arg.GetType() }, new object[] { arg });
        }

        protected override void RunFullTransferOption2Event(
            DataRow newRow, string fromDocType, DataRow fromMasterRow)
        {
            // Option 2 receives only the source master row.
            GoodsReturnFullTransferOption2EventArgs arg = new GoodsReturnFullTransferOption2EventArgs(
                this, newRow, fromDocType, fromMasterRow);
            this.ScriptObject.RunMethod("OnFullTransferOption2", new Type[] { arg.GetType() }, new object[] { arg });
        }

        protected override void RunFullTransferOption3Event(
            DataRow newRow, string fromDocType)
        {
            // Option 3 receives only the source document type.
            GoodsReturnFullTransferOption3EventArgs arg = new GoodsReturnFullTransferOption3EventArgs(
                this, newRow, fromDocType);
            this.ScriptObject.RunMethod("OnFullTransferOption3", new Type[] { arg.GetType() }, new object[] { arg });
        }

        protected override bool RunCalcSubTotalEvent(DataRow row)
        {
            // Returns the script's Handled flag, so the caller can tell whether the script
            // computed the subtotal itself.
            GoodsReturnCalcSubTotalEventArgs arg = new GoodsReturnCalcSubTotalEventArgs(
                this, row);
            this.ScriptObject.RunMethod("CalcSubTotal", new Type[] { arg.GetType() }, new object[] { arg });
            return arg.Handled;
        }

        /// <summary>
        /// Stored as text in the master row and converted on each read and write; InternalSave
        /// reads it to decide whether serial numbers are checked.
        /// </summary>
        public bool PostToStock
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(this.myRow["PostToStock"]); }
            set { this.myRow["PostToStock"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

        /// <summary>
        /// Text-backed flag on the master row, converted the same way as PostToStock.
        /// </summary>
        public bool CalcDiscountOnUnitPrice
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(this.myRow["CalcDiscountOnUnitPrice"]); }
            set { this.myRow["CalcDiscountOnUnitPrice"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }
 
	}

	#endregion

    #region GoodsReturnDetail

    /// <summary>
    /// Detail wrapper that exposes its raw DataRow, which GoodsReturnRecord.NewDetail uses to build
    /// a plain detail record.
    /// </summary>
    public class GoodsReturnDetail : GoodsReturnDetailRecord
    {
        internal GoodsReturnDetail(CYDETOR.Data.DBSetting dbSetting,
            DataRow row)
            : base(dbSetting, row)
        {
        }

        public DataRow DetailRow
        {
            get { return this.myRow; }
        }
    }

    #endregion

	#region GoodsReturnRecord

    /// <summary>
    /// Master record with the two text-backed flags shared by goods-return master views.
    /// </summary>
    public class GoodsReturnCommonMasterRecord : PurchaseCommonMasterRecord
	{
        internal GoodsReturnCommonMasterRecord(CYDETOR.Data.DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
		{
		}

        public bool PostToStock
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(this.myRow["PostToStock"]); }
            set { this.myRow["PostToStock"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

        public bool CalcDiscountOnUnitPrice
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(this.myRow["CalcDiscountOnUnitPrice"]); }
            set { this.myRow["CalcDiscountOnUnitPrice"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }
	}

    /// <summary>
    /// Record view of a document for scripts. It holds an array of the valid detail rows taken at
    /// construction. Only NewDetail and the delete methods refresh that array; other changes to the
    /// document are not reflected until a new record is built.
    /// </summary>
    public class GoodsReturnRecord : GoodsReturnCommonMasterRecord
	{
        protected GoodsReturn myGoodsReturn;
        protected DataRow[] myDetailRows;

        internal GoodsReturnRecord(GoodsReturn doc)
            : base(doc.Command.DBSetting, doc.MasterRow)
		{
            this.myGoodsReturn = doc;
            this.myDetailRows = doc.GetValidDetailRows();
		}

        /// <summary>
        /// Indexes the cached array; an index outside it throws from the array access.
        /// </summary>
        public GoodsReturnDetailRecord GetDetailRecord(int index)
        {
            return new GoodsReturnDetailRecord(this.DBSetting, this.myDetailRows[index]);
        }

        public int DetailCount
        {
            get { return this.myDetailRows.Length; }
        }

        public GoodsReturnDetailRecord NewDetail()
        {
            // A null from AddDetail, such as a cancelled detail, is returned as null.
            GoodsReturnDetail rec = this.myGoodsReturn.AddDetail();
            if (rec == null)
                return null;
            // Refreshes the cache so DetailCount and GetDetailRecord include the new line.
            this.myDetailRows = this.myGoodsReturn.GetValidDetailRows();
            return new GoodsReturnDetailRecord(this.DBSetting, rec.DetailRow);
        }

        public bool DeleteDetailRecord(int index)
        {
            // Valid indexes run from 0 to DetailCount - 1; for example, with 3 rows an index of 3
            // throws.
            if (index < 0 || index >= this.myDetailRows.Length)
                throw new ArgumentException("index not in valid range.");

            long dtlKey = CYDETOR.Data.Convert.ToInt64(this.myDetailRows[index]["DtlKey"]);
            // When DeleteDetail returns false, the cache is left unchanged and false is returned.
            if (this.myGoodsReturn.DeleteDetail(dtlKey))
            {
                this.myDetailRows = this.myGoodsReturn.GetValidDetailRows();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Deletes by key without checking the index range; the cache is refreshed only on success.
        /// </summary>
        public bool DeleteDetailRecordByDtlKey(long dtlKey)
        {
            if (this.myGoodsReturn.DeleteDetail(dtlKey))
            {
                this.myDetailRows = this.myGoodsReturn.GetValidDetailRows();
                return true;
            }
            else
                return false;
        }

        public void SetDocNoFormatName(string formatName)
        {
            // Writes through to the document, so it affects how the document is numbered when
            // saved.
            this.myGoodsReturn.DocNoFormatName = formatName;
        }

        public bool IsInPartialTransfer()
        {
            return this.myGoodsReturn.IsInPartialTransfer();
        }

        public bool IsInFullTransfer()
        {
            return this.myGoodsReturn.IsInFullTransfer();
        }


        /// <summary>
        /// Stored on the document rather than the record, so the value is shared by every record
        /// built from the same document.
        /// </summary>
        public object UserData
        {
            get { return this.myGoodsReturn.UserData; }
            set { this.myGoodsReturn.UserData = value; }
        }
	}

	#endregion

	#region GoodsReturnDetailRecord

    /// <summary>
    /// Detail record adding batch, serial, purchase order, delivery and transfer-source columns to
    /// the common purchase detail fields.
    /// </summary>
    public class GoodsReturnDetailRecord : PurchaseCommonDetailRecord
	{
        internal GoodsReturnDetailRecord(CYDETOR.Data.DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
		{
		}

        public DBString BatchNo
        {
            get { return CYDETOR.Data.Convert.ToDBString(this.myRow["BatchNo"]); }
            set { this.myRow["BatchNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public DBString SerialNoList
        {
            get { return CYDETOR.Data.Convert.ToDBString(this.myRow["SerialNoList"]); }
            set { this.myRow["SerialNoList"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public DBString OurPONo
        {
            get { return CYDETOR.Data.Convert.ToDBString(this.myRow["OurPONo"]); }
            set { this.myRow["OurPONo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// The setter keeps only the date part, so a value at 14:30 is stored at midnight; a value
        /// without HasValue stores DBNull.
        /// </summary>
        public DBDateTime OurPODate
        {
            get { return CYDETOR.Data.Convert.ToDBDateTime(this.myRow["OurPODate"]); }
            set 
            {
                if (value.HasValue)
                    this.myRow["OurPODate"] = CYDETOR.Data.Convert.ToDBObject((DateTime)value.Value.Date);
                else
                    this.myRow["OurPODate"] = DBNull.Value;
            }
        }

        /// <summary>
        /// Same date-only storage and DBNull rule as OurPODate.
        /// </summary>
        public DBDateTime DeliveryDate
        {
            get { return CYDETOR.Data.Convert.ToDBDateTime(this.myRow["DeliveryDate"]); }
            set
            {
                if (value.HasValue)
                    this.myRow["DeliveryDate"] = CYDETOR.Data.Convert.ToDBObject((DateTime)value.Value.Date);
                else
                    this.myRow["DeliveryDate"] = DBNull.Value;
            }
        }

        /// <summary>
        /// Held as a string, not a date, so no time stripping applies.
        /// </summary>
        public DBString EstimatedDeliveryDate
        {
            get { return CYDETOR.Data.Convert.ToDBString(this.myRow["EstimatedDeliveryDate"]); }
            set { this.myRow["EstimatedDeliveryDate"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// The transfer-source columns are read-only here.
        /// </summary>
        public DBString FromDocType
        {
            get { return CYDETOR.Data.Convert.ToDBString(this.myRow["FromDocType"]); }
        }

        public DBString FromDocNo
        {
            get { return CYDETOR.Data.Convert.ToDBString(this.myRow["FromDocNo"]); }
        }

        /// <summary>
        /// The source line's key is converted to long on each read.
        /// </summary>
        public long FromDocDtlKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(this.myRow["FromDocDtlKey"]); }
        }
	}

	#endregion

	#region GoodsReturnPackageMasterRecord

    /// <summary>
    /// Package master record with the same purchase order, delivery and read-only transfer-source
    /// columns as the detail record.
    /// </summary>
    public class GoodsReturnPackageMasterRecord : InvoicingPackageMasterRecord
	{
        internal GoodsReturnPackageMasterRecord(CYDETOR.Data.DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
		{
		}

        public DBString OurPONo
        {
            get { return CYDETOR.Data.Convert.ToDBString(this.myRow["OurPONo"]); }
            set { this.myRow["OurPONo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Stores the date part only; a value without HasValue stores DBNull.
        /// </summary>
        public DBDateTime OurPODate
        {
            get { return CYDETOR.Data.Convert.ToDBDateTime(this.myRow["OurPODate"]); }
            set 
            {
                if (value.HasValue) 
                    this.myRow["OurPODate"] = CYDETOR.Data.Convert.ToDBObject((DateTime)value.Value.Date);
                else
                    this.myRow["OurPODate"] = DBNull.Value; 
            }
        }

        public DBDateTime DeliveryDate
        {
            get { return CYDETOR.Data.Convert.ToDBDateTime(this.myRow["DeliveryDate"]); }
            set 
            {
                if (value.HasValue)
                    this.myRow["DeliveryDate"] = CYDETOR.Data.Convert.ToDBObject((DateTime)value.Value.Date);
                else
                    this.myRow["DeliveryDate"] = DBNull.Value;
            }
        }

        public DBString EstimatedDeliveryDate
        {
            get { return CYDETOR.Data.Convert.ToDBString(this.myRow["EstimatedDeliveryDate"]); }
            set { this.myRow["EstimatedDeliveryDate"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }


        public DBString FromDocType
        {
            get { return CYDETOR.Data.Convert.ToDBString(this.myRow["FromDocType"]); }
        }

        public DBString FromDocNo
        {
            get { return CYDETOR.Data.Convert.ToDBString(this.myRow["FromDocNo"]); }
        }

        public long FromDocDtlKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(this.myRow["FromDocDtlKey"]); }
        }
	}

	#endregion

	#region GoodsReturnPackageDetailRecord

    /// <summary>
    /// Package component record mirroring GoodsReturnDetailRecord's extra columns for rows inside
    /// an item package.
    /// </summary>
    public class GoodsReturnPackageDetailRecord : InvoicingPackageDetailRecord
	{
        internal GoodsReturnPackageDetailRecord(CYDETOR.Data.DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
		{
		}

        public DBString BatchNo
        {
            get { return CYDETOR.Data.Convert.ToDBString(this.myRow["BatchNo"]); }
            set { this.myRow["BatchNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public DBString SerialNoList
        {
            get { return CYDETOR.Data.Convert.ToDBString(this.myRow["SerialNoList"]); }
            set { this.myRow["SerialNoList"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public DBString OurPONo
        {
            get { return CYDETOR.Data.Convert.ToDBString(this.myRow["OurPONo"]); }
            set { this.myRow["OurPONo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Date-only storage, with DBNull when there is no value, as in the detail record.
        /// </summary>
        public DBDateTime OurPODate
        {
            get { return CYDETOR.Data.Convert.ToDBDateTime(this.myRow["OurPODate"]); }
            set 
            {
                if (value.HasValue)
                    this.myRow["OurPODate"] = CYDETOR.Data.Convert.ToDBObject((DateTime)value.Value.Date);
                else
                    this.myRow["OurPODate"] = DBNull.Value;
            }
        }

        public DBDateTime DeliveryDate
        {
            get { return CYDETOR.Data.Convert.ToDBDateTime(this.myRow["DeliveryDate"]); }
            set
            {
                if (value.HasValue)
                    this.myRow["DeliveryDate"] = CYDETOR.Data.Convert.ToDBObject((DateTime)value.Value.Date);
                else
                    this.myRow["DeliveryDate"] = DBNull.Value; 
            }
        }

        public DBString EstimatedDeliveryDate
        {
            get { return CYDETOR.Data.Convert.ToDBString(this.myRow["EstimatedDeliveryDate"]); }
            set { this.myRow["EstimatedDeliveryDate"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public DBString FromDocType
        {
            get { return CYDETOR.Data.Convert.ToDBString(this.myRow["FromDocType"]); }
        }

        public DBString FromDocNo
        {
            get { return CYDETOR.Data.Convert.ToDBString(this.myRow["FromDocNo"]); }
        }

        public long FromDocDtlKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(this.myRow["FromDocDtlKey"]); }
        }
	}

	#endregion

	
	#region GoodsReturn Script Event Classes

    /// <summary>
    /// Base argument for the save events. MasterRecord builds a new GoodsReturnRecord on each read,
    /// so each read holds a fresh snapshot of the valid detail rows.
    /// </summary>
    [Serializable]
    public class GoodsReturnEventArgs
    {
        private GoodsReturn myGoodsReturn;

        internal GoodsReturnEventArgs(GoodsReturn doc)
        {
            this.myGoodsReturn = doc;
        }

        public CYDETOR.Data.DBSetting DBSetting
        {
            get { return this.myGoodsReturn.GoodsReturnCommand.DBSetting; }
        }

        public GoodsReturnRecord MasterRecord
        {
            get { return new GoodsReturnRecord(this.myGoodsReturn); }
        }
    }

    /// <summary>
    /// Before-save argument. A script requests cancellation through AbortSave and can supply an
    /// ErrorMessage, which starts empty.
    /// </summary>
    [Serializable]
    public class GoodsReturnBeforeSaveEventArgs : GoodsReturnEventArgs
    {
        private CYDETOR.Data.DBSetting myDBSetting;

        /// <summary>
        /// Internal, so code outside the assembly sets it only through AbortSave.
        /// </summary>
        internal bool myAbort = false;
        private string myErrorMessage = "";

        internal GoodsReturnBeforeSaveEventArgs(GoodsReturn doc, CYDETOR.Data.DBSetting dbSetting)
            : base(doc)
        {
            this.myDBSetting = dbSetting;
        }

        /// <summary>
        /// Returns the setting passed to the constructor, declared again here over the base
        /// property that reads it from the command.
        /// </summary>
        public CYDETOR.Data.DBSetting DBSetting
        {
            get { return this.myDBSetting; }
        }

        public string ErrorMessage
        {
            get { return this.myErrorMessage; }
            set { this.myErrorMessage = value; }
        }

        public void AbortSave()
        {
            this.myAbort = true;
        }
    }

    /// <summary>
    /// On-save argument carrying the document and a DBSetting passed in separately, with no abort
    /// option.
    /// </summary>
    [Serializable]
    public class GoodsReturnOnSaveEventArgs : GoodsReturnEventArgs
    {
        private CYDETOR.Data.DBSetting myDBSetting;

        internal GoodsReturnOnSaveEventArgs(GoodsReturn doc, CYDETOR.Data.DBSetting dbSetting)
            : base(doc)
        {
            this.myDBSetting = dbSetting;
        }

        public CYDETOR.Data.DBSetting DBSetting
        {
            get { return this.myDBSetting; }
        }
    }
	
	#endregion
}
