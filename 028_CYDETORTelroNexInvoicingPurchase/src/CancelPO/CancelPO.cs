/*
 * Models one purchase-side document (type code "XP") whose master row, detail rows and package
 * rows live in a DataSet. Saving validates the lines, asks the caller about over-transferred
 * quantities, normalizes currency rates, stamps audit fields and then hands the document to the
 * command's SaveData. The add/insert/edit methods turn rows created by the base class into
 * CancelPODetail wrappers, and partial-transfer lines are accepted only from "PO" documents. Each
 * Run* hook builds a typed argument object and calls the script method of the same purpose, and
 * Cancel or Handled flags on those arguments feed back into the base class. Record classes give
 * typed access to DataRows, and CancelPORecord keeps a snapshot of valid detail rows that it
 * refreshes after its own adds and deletes.
 */
#pragma warning disable 1591

using System;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CancelPO
{
    using System.Data;
    using CYDETOR.Data;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Invoicing;
    using CYDETOR.TelroNex.Invoicing.Purchase;
    using CYDETOR.TelroNex.Data;
    using CYDETOR.TelroNex.Stock;
    using CYDETOR.TelroNex.Stock.ItemPackage;
    using Action = CYDETOR.TelroNex.Invoicing.Action;
    using CYDETOR.TelroNex.Document;
    using CYDETOR.Localization;
    using CYDETOR.TelroNex.RegistryID;
    using CYDETOR.TelroNex.RegistryID.Misc;
    using CYDETOR.TelroNex.ContextException;

    /// <summary>
    /// Concrete document passing "XP" as its type to PurchaseDocument; it keeps the creating
    /// command, which persists it at the end of InternalSave.
    /// </summary>
    public class CancelPO : PurchaseDocument, IImportExport
    {
        /// <summary>
        /// Held here as well as in the base so the typed CancelPOCommand property can return it;
        /// Dispose(true) clears it.
        /// </summary>
        private CancelPOCommand myCommand;
        /// <summary>
        /// Handlers decide whether over-transferred quantities may be saved; with no subscriber,
        /// saving goes on (see DoOverTransferedQtyEvent).
        /// </summary>
        public event ConfirmOverTransferedQtyEventHandler ConfirmOverTransferedQtyEvent;

        private DBString myDetailDiscount = new DBString(DBNull.Value);
        /// <summary>
        /// Internal, so callers get instances through the command; the stored function name is kept
        /// in a base-class field for the period-lock exception.
        /// </summary>
        internal CancelPO(CancelPOCommand command, DataSet ds, Action aAction)
            : base("XP", command, ds, aAction)
        {
            myCommand = command;
			myFunctionNameForPeriodLockException = "CancelPO";
        }

        /// <summary>
        /// Only the managed command reference is dropped, and only when disposing; the base class
        /// is disposed in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                myCommand = null;
            }

            base.Dispose (disposing);
        }

        public CancelPOCommand CancelPOCommand
        {
            get { return myCommand; }
        }

		protected override void InternalSave()
		{
			base.InternalSave();

            // Checks package lines against the detail and package-detail tables as of the document
            // date before any rates or audit fields change.
            ItemPackageHelper.ValidateItemPackage(myDBSetting, this.DataTableDetail, this.DataTablePackageDetail,(DateTime)DocDate, false, false);

            // A non-null table holds lines whose quantity is above what remains on the source;
            // null means nothing needs confirming.
            DataTable overTransferTable = PartialTransferHelper.GetOverTransferTable(this.myCommand.DBSetting, this.DataTableDetail, this.MasterRow); 
                
            // askConfirmation is false here; a handler that returns false turns the save into an
            // AbortException.
            if (overTransferTable != null && DoOverTransferedQtyEvent(overTransferTable.DefaultView, false) == false)
                throw new AbortException();

            //(start)new currency rate logic for v1.9
            if (CurrencyCode == myGeneralSetting.LocalCurrencyCode && CurrencyRate != 1)
                CurrencyRate = 1m;
            //(end)new currency rate logic for v1.9

            //(start)new tax currency rate logic for v1.9
            if (myCommonCommand.TaxBaseCurrencyCode.Length == 0 || myCommonCommand.TaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                if (ToTaxCurrencyRate != CurrencyRate && myDBReg.GetBoolean(new AllowDifferentGSTCurrencyRate()) == false)
                    ToTaxCurrencyRate = CurrencyRate;

            // Runs after the block above, so it wins: when the tax base is empty and the document
            // is in local currency, or the tax base equals the document currency, the tax rate is
            // forced to 1 even if the registry allows a different rate. Example: tax base equals
            // document currency with CurrencyRate 3.5 ends with ToTaxCurrencyRate 1, not 3.5.
            if ((myCommonCommand.TaxBaseCurrencyCode.Length == 0 && CurrencyCode == myGeneralSetting.LocalCurrencyCode) || myCommonCommand.TaxBaseCurrencyCode == CurrencyCode)
                if (ToTaxCurrencyRate != 1)
                    ToTaxCurrencyRate = 1m;
            //(end)new tax currency rate logic for v1.9

            //(start)new validation for v1.9
            foreach (DataRow row in this.GetValidDetailRows())
            {
                // Qty and FOCQty are read for every valid line, including lines without an item
                // code.
                decimal qty = Convert.ToDecimal(row["Qty"]);
                decimal focQty = Convert.ToDecimal(row["FOCQty"]);

                // A negative quantity on any line rejects the whole save before audit fields are
                // touched.
                if (qty < 0)
                    throw new NotAllowNegativeQuantityException();
                
                // The free quantity is checked apart from Qty, so zero Qty with negative FOCQty is
                // still rejected here.
                if (focQty < 0)
                    throw new NotAllowNegativeFOCQuantityException();

                if ((qty > 0 && focQty < 0) || (qty < 0 && focQty > 0))
                    throw new QtyAndFOCQtyMustHaveSameSignException();

                // Lines that carry an item must name a location; lines whose ItemCode is DBNull
                // skip this check.
                if ((row["ItemCode"] != DBNull.Value) && (row["Location"] == DBNull.Value))
                    throw new LocationNotAllowDBNullException();
            }
            //(end)new validation for v1.9

            //(start)new tax type validation for v1.9
            if (InvoicingHelper.CheckIsValueDiscountTaxType(this.mydtDetail, this.mydtPackageDetail) == false)
                throw new TaxTypeNotConsistentBug();
            //(end)new tax type validation for v1.9

            DataRow masterRow = MasterRow;

            // Groups the audit-field writes into one edit of the master row, committed together at
            // EndEdit.
            masterRow.BeginEdit();

            // Audit stamps are refreshed on every save unless keep-last-modified is on; a new
            // document gets them in both cases, because creation stamps below copy from them.
            if (myKeepLastModifiedInfo == false || myAction == Action.NewDoc)
            {
                // Taken from the logged-in user, not from any value already on the row.
                masterRow["LastModifiedUserID"] = this.myUserAuthentication.LoginUserID;
                // Server time, not local clock, so stamps from different workstations share one
                // clock.
                masterRow["LastModified"] = myDBSetting.GetServerTime();
            }

            // DateTime.MinValue marks a creation time that was never set; on a first save it
            // copies the LastModified value just written.
            if (Convert.ToDateTime(masterRow["CreatedTimeStamp"]) == DateTime.MinValue)
                masterRow["CreatedTimeStamp"] = masterRow["LastModified"];

            // An empty CreatedUserID is filled from LastModifiedUserID, so the creator of a new
            // document equals its first saver.
            if (masterRow["CreatedUserID"].ToString().Length == 0)
                masterRow["CreatedUserID"] = masterRow["LastModifiedUserID"];

            // Revision counter rises by one per save, e.g. 4 becomes 5.
            masterRow["LastUpdate"] = Convert.ToInt32(masterRow["LastUpdate"]) + 1;

            masterRow.EndEdit();

            // Persisting happens only after every check above has passed and the master row edit
            // is committed.
            myCommand.SaveData(this);

            // Later saves in this session count as edits, so the NewDoc branch above no longer
            // forces audit stamps and AddPartialTransferDetail refuses new transfer lines.
            myAction = Action.Edit;
		}

        /// <summary>
        /// Returns true when no handler is subscribed or when the handler approves the listed rows.
        /// </summary>
        private bool DoOverTransferedQtyEvent(DataView dv, bool askConfirmation)
        {
            // The short-circuit means a missing handler is never invoked; otherwise the handler's
            // bool is the answer.
            if (this.ConfirmOverTransferedQtyEvent == null || this.ConfirmOverTransferedQtyEvent(this.myDBSetting, dv, askConfirmation))
                return true;
            else
                return false; 
        }

        /// <summary>
        /// Appends a normal line; a null from the base passes through as null instead of an empty
        /// wrapper.
        /// </summary>
        public CancelPODetail AddDetail()
        {
            // Base creation runs the before/new-detail hooks below, so the row already holds
            // script defaults.
            InvoicingCommonDetailRecord newDetail = InternalAddNormalDetail();
            if (newDetail == null)
                return null;
            else
                return new CancelPODetail(myDBSetting, newDetail.DataRow);
        }

        /// <summary>
        /// Despite the name, the subtotal line is inserted before the given index rather than
        /// appended.
        /// </summary>
        public CancelPODetail AddSubTotalDetail(int index)
        {
            InvoicingCommonDetailRecord newDetail = InternalInsertSubTotalDetailBefore(index);
            if (newDetail == null)
                return null;
            else
                return new CancelPODetail(myDBSetting, newDetail.DataRow);
        }

        /// <summary>
        /// Inserts a normal line before the given position; a null from the base comes back as
        /// null.
        /// </summary>
        public CancelPODetail InsertDetailBefore(int index)
        {
            InvoicingCommonDetailRecord newDetail = InternalInsertNormalDetailBefore(index);
            if (newDetail == null)
                return null;
            else
                return new CancelPODetail(myDBSetting, newDetail.DataRow);
        }

        /// <summary>
        /// Looks the line up by DtlKey, not by position, and wraps the row the base returns.
        /// </summary>
        public CancelPODetail EditDetail(long dtlKey)
        {
            InvoicingCommonDetailRecord detail = InternalEditDetail(dtlKey);
            if (detail == null)
                return null;
            else
                return new CancelPODetail(myDBSetting, detail.DataRow);
        }

        /// <summary>
        /// Adds a package line from the package's key; the overload below takes its code instead.
        /// </summary>
        public CancelPODetail AddPackage(long packageDocKey)
        {
            InvoicingCommonDetailRecord newDetail = InternalAddPackage(packageDocKey);
            if (newDetail == null)
                return null;
            else
                return new CancelPODetail(myDBSetting, newDetail.DataRow);
        }

		/// <summary>
		/// Same as the key overload, with the package found by its code.
		/// </summary>
		public CancelPODetail AddPackage(string itemPackageCode)
		{
            InvoicingCommonDetailRecord newDetail = InternalAddPackage(itemPackageCode);
            if (newDetail == null)
                return null;
            else
                return new CancelPODetail(myDBSetting, newDetail.DataRow);
		}

		/// <summary>
		/// Returns the base record unwrapped, since package lines have no document-specific wrapper
		/// here.
		/// </summary>
		public InvoicingPackageDetailRecord AddPackageDetail(long dtlKey)
		{
			return InternalAddPackageDetail (dtlKey);
		}

		/// <summary>
		/// Inserts a package line before the given position inside the package line identified by
		/// dtlKey.
		/// </summary>
		public InvoicingPackageDetailRecord InsertPackageDetailBefore(long dtlKey, int index)
		{
			return InternalInsertPackageDetailBefore (dtlKey, index);
		}

        /// <summary>
        /// Append a new detail line for creating partial transfer.
        /// </summary>
        /// <param name="fromDocType">Transfer from which document type?(Currently, only PO is valid for this parameter.)</param>
        /// <param name="fromDocDtlKey">Transfer from which line(specified in the full document)?</param>
        /// <param name="transferMaster">
        /// The lines you want to transfer is master-type module, set this argument to <c>true</c>.<br/>
        /// The lines you want to transfer is detail-type module, set this argument to <c>false</c>.<br/>
        /// </param>
        /// <returns>A new detail lines will be appended. The append line is return for further manipulation.</returns>
        public CancelPOPartialTransferDetail AddPartialTransferDetail(string fromDocType, long fromDocDtlKey, bool transferMaster)
        {
            // Any source type other than "PO" is rejected before the document state is examined.
            if (fromDocType != "PO")
                throw new ArgumentException("fromDocType must be PO.");

            // Partial-transfer lines can be added only while the document is not in Edit mode,
            // i.e. before its first save in this session.
            if (myAction == Action.Edit)
                throw new CYDETOR.Application.AppException(Localizer.GetString((CancelPOStringId.ErrorMessage_UnableAddPartialTransfer))); 

            // The new line is placed after the highest sequence number among valid lines.
            int seq = SeqUtils.GetLastSeq(this.GetValidDetailRows());

            return InternalAddPartialTransferDetail(seq, fromDocType, fromDocDtlKey, transferMaster);
        }

        private CancelPOPartialTransferDetail InternalAddPartialTransferDetail(int seq, string fromDocType, long fromDocDtlKey, bool transferMaster)
        {
            // The base builds and fills the row from the source line at the chosen sequence.
            DataRow newDetailRow = base.InternalAddPartialTransferDetailAt(seq, fromDocType, fromDocDtlKey);

            // The wrapper records whether master-type or detail-type lines are being transferred.
            CancelPOPartialTransferDetail result = CancelPOPartialTransferDetail.Create(mydtMaster, newDetailRow, myCommand.DBSetting, transferMaster); 

            // When the source line is a package, its package lines are copied too, from the source
            // detail key to the new line's key.
            if (newDetailRow["PackageDocKey"] != DBNull.Value)
            {
                TransferFrom transferFrom = TransferHelper.DocumentTypeToTransferFrom(fromDocType); 
                PerformItemPackageTransfer(transferFrom, result.FromDocDtlKey, result.DtlKey, false, true); 
            }

            return result; 
        }

        /// <summary>
        /// Script hooks share one pattern: build the argument, call the script method with that
        /// exact argument type, then read any flag back. Here a script that sets Cancel returns
        /// false and blocks editing.
        /// </summary>
        protected internal override bool RunBeforeEditEvent()
        {
            CancelPOBeforeEditEventArgs arg = new CancelPOBeforeEditEventArgs(this);
            this.ScriptObject.RunMethod("BeforeEdit", new Type[] { arg.GetType() }, new object[] { arg });
            return !arg.Cancel;
        }

        /// <summary>
        /// Passes the changed column's name and row so the script can react to one column at a
        /// time.
        /// </summary>
        protected override void RunDetailColumnChangedEvent(DataColumnChangeEventArgs e)
        {
            CancelPODetailColumnChangedEventArgs arg = new CancelPODetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
            this.ScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { arg.GetType() }, new object[] { arg });
        }

        /// <summary>
        /// Only the column name is passed; the script reads the current master values through
        /// MasterRecord.
        /// </summary>
        protected override void RunMasterColumnChangedEvent(DataColumnChangeEventArgs e)
        {
            CancelPOMasterColumnChangedEventArgs arg = new CancelPOMasterColumnChangedEventArgs(e.Column.ColumnName, this);
            this.ScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { arg.GetType() }, new object[] { arg });
        }

        /// <summary>
        /// Runs after the base has created the row, so the script can fill default values.
        /// </summary>
        protected override void RunNewDetailEvent(DataRow row)
        {
            CancelPONewDetailEventArgs arg = new CancelPONewDetailEventArgs(this, row);
            this.ScriptObject.RunMethod("OnNewDetail", new Type[] { arg.GetType() }, new object[] { arg });
        }

        /// <summary>
        /// Fired before the row goes; CancelPODetailDeletingEventArgs lets the script read the
        /// line.
        /// </summary>
        protected override void RunDetailDeletingEvent(DataRow row)
        {
            CancelPODetailDeletingEventArgs arg = new CancelPODetailDeletingEventArgs(this, row);
            this.ScriptObject.RunMethod("OnDetailDeleting", new Type[] { arg.GetType() }, new object[] { arg });
        }

        protected override void RunDetailDeletedEvent()
        {
            CancelPODetailDeletedEventArgs arg = new CancelPODetailDeletedEventArgs(this);
            this.ScriptObject.RunMethod("OnDetailDeleted", new Type[] { arg.GetType() }, new object[] { arg });
        }

        /// <summary>
        /// Gives the script the package's detail row and its package-detail rows in one call.
        /// </summary>
        protected override void RunNewItemPackageEvent(DataRow row, DataRow[] packageDetailRows)
        {
            CancelPONewItemPackageEventArgs arg = new CancelPONewItemPackageEventArgs(row, packageDetailRows, myDBSetting);
            this.ScriptObject.RunMethod("OnNewItemPackage", new Type[] { arg.GetType() }, new object[] { arg });
        }

        /// <summary>
        /// The package-detail row is wrapped in the document-specific record so scripts see its
        /// extra fields.
        /// </summary>
        protected override void RunAssignNewItemPackageDetailEvent(DBSetting dbSetting, DataRow packageMasterRow, DataRow packageDetailRow, ItemPackageMaintainanceDetail ipDetail)
        {
            CancelPOAssignNewItemPackageDetailEventArgs arg = new CancelPOAssignNewItemPackageDetailEventArgs(packageMasterRow, new CancelPOPackageDetailRecord(dbSetting, packageDetailRow), ipDetail, myDBSetting);
            this.ScriptObject.RunMethod("OnAssignNewItemPackageDetail", new Type[] { arg.GetType() }, new object[] { arg });
        }

        protected override void RunPackageDetailColumnChangedEvent(DataColumnChangeEventArgs e, DataRow parentRow)
        {
            CancelPOPackageDetailColumnChangedEventArgs arg = new CancelPOPackageDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row, parentRow);
            this.ScriptObject.RunMethod("OnPackageDetailColumnChanged", new Type[] { arg.GetType() }, new object[] { arg });
        }

        /// <summary>
        /// A script that sets Cancel makes this return false, so no detail row is added.
        /// </summary>
        protected override bool RunBeforeNewDetailEvent()
        {
            CancelPOBeforeNewDetailEventArgs arg = new CancelPOBeforeNewDetailEventArgs(this);
            this.ScriptObject.RunMethod("BeforeNewDetail", new Type[] { arg.GetType() }, new object[] { arg });
            return !arg.Cancel;
        }

        /// <summary>
        /// Same veto pattern as BeforeNewDetail, for package lines.
        /// </summary>
        protected override bool RunBeforeNewPackageDetailEvent()
        {
            CancelPOBeforeNewPackageDetailEventArgs arg = new CancelPOBeforeNewPackageDetailEventArgs(this);
            this.ScriptObject.RunMethod("BeforeNewPackageDetail", new Type[] { arg.GetType() }, new object[] { arg });
            return !arg.Cancel;
        }

        protected override void RunNewPackageDetailEvent(DataRow row, DataRow parentRow)
        {
            CancelPONewPackageDetailEventArgs arg = new CancelPONewPackageDetailEventArgs(this, row, parentRow);
            this.ScriptObject.RunMethod("OnNewPackageDetail", new Type[] { arg.GetType() }, new object[] { arg });
        }

        protected override void RunPackageDetailDeletingEvent(DataRow row, DataRow parentRow)
        {
            CancelPOPackageDetailDeletingEventArgs arg = new CancelPOPackageDetailDeletingEventArgs(this, row, parentRow);
            this.ScriptObject.RunMethod("OnPackageDetailDeleting", new Type[] { arg.GetType() }, new object[] { arg });
        }

        protected override void RunPackageDetailDeletedEvent()
        {
            CancelPOPackageDetailDeletedEventArgs arg = new CancelPOPackageDetailDeletedEventArgs(this);
            this.ScriptObject.RunMethod("OnPackageDetailDeleted", new Type[] { arg.GetType() }, new object[] { arg });
        }


        /// <summary>
        /// Gets the new row plus its source detail and master rows so the script can copy extra
        /// fields.
        /// </summary>
        protected override void RunPartialTransferEvent(DataRow newRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            CancelPOPartialTransferEventArgs arg = new CancelPOPartialTransferEventArgs(this, newRow, fromDocType, fromDetailRow, fromMasterRow);
            this.ScriptObject.RunMethod("OnPartialTransfer", new Type[] { arg.GetType() }, new object[] { arg });
        }

        /// <summary>
        /// Full-transfer hooks differ in which source rows they pass: option 1 passes detail and
        /// master.
        /// </summary>
        protected override void RunFullTransferOption1Event(DataRow newRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            CancelPOFullTransferOption1EventArgs arg = new CancelPOFullTransferOption1EventArgs(this, newRow, fromDocType, fromDetailRow, fromMasterRow);
            this.ScriptObject.RunMethod("OnFullTransferOption1", new Type[] { arg.GetType() }, new object[] { arg });
        }

        /// <summary>
        /// Option 2 passes only the source master row.
        /// </summary>
        protected override void RunFullTransferOption2Event(DataRow newRow, string fromDocType, DataRow fromMasterRow)
        {
            CancelPOFullTransferOption2EventArgs arg = new CancelPOFullTransferOption2EventArgs(this, newRow, fromDocType, fromMasterRow);
            this.ScriptObject.RunMethod("OnFullTransferOption2", new Type[] { arg.GetType() }, new object[] { arg });
        }

        /// <summary>
        /// Option 3 passes only the new row and the source type.
        /// </summary>
        protected override void RunFullTransferOption3Event(DataRow newRow, string fromDocType)
        {
            CancelPOFullTransferOption3EventArgs arg = new CancelPOFullTransferOption3EventArgs(this, newRow, fromDocType);
            this.ScriptObject.RunMethod("OnFullTransferOption3", new Type[] { arg.GetType() }, new object[] { arg });
        }

        /// <summary>
        /// Returns the script's Handled flag; true means the script worked out the subtotal itself.
        /// </summary>
        protected override bool RunCalcSubTotalEvent(DataRow row)
        {
            CancelPOCalcSubTotalEventArgs arg = new CancelPOCalcSubTotalEventArgs(this, row);
            this.ScriptObject.RunMethod("CalcSubTotal", new Type[] { arg.GetType() }, new object[] { arg });
            return arg.Handled;
        }

        /// <summary>
        /// Stored as text in the row and converted both ways, so reads and writes go through
        /// TextToBoolean and BooleanToText.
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
    }

    /// <summary>
    /// Exposes the underlying row so CancelPORecord.NewDetail can build its own record over it.
    /// </summary>
    public class CancelPODetail : CancelPODetailRecord
    {
        internal CancelPODetail(DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        {
        }

        public DataRow DetailRow
        {
            get
            {
                return this.myRow;
            }
        }
    }

    public class CancelPOCommonMasterRecord : PurchaseCommonMasterRecord
    {
        internal CancelPOCommonMasterRecord(DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        {
        }
    }

    /// <summary>
    /// Script-facing master view that keeps a snapshot of the document's valid detail rows.
    /// </summary>
    public class CancelPORecord : CancelPOCommonMasterRecord
    {
        protected CancelPO myCancelPO;
        protected DataRow[] myDetailRows;

        /// <summary>
        /// The snapshot is taken once here; changes made through the document directly are not seen
        /// until this record refreshes it.
        /// </summary>
        internal CancelPORecord(CancelPO doc)
            : base(doc.Command.DBSetting, doc.MasterRow)
        {
            myCancelPO = doc;
            myDetailRows = doc.GetValidDetailRows();

        }

        /// <summary>
        /// Not range-checked; an index outside 0..DetailCount-1 raises the array's
        /// IndexOutOfRangeException.
        /// </summary>
        public CancelPODetailRecord GetDetailRecord(int index)
        {
            return new CancelPODetailRecord(this.DBSetting, myDetailRows[index]);
        }

        public int DetailCount
        {
            get { return myDetailRows.Length; }
        }

        public CancelPODetailRecord NewDetail()
        {
            // The detail snapshot is refreshed after adding, so DetailCount includes the new line.
            // AddDetail can return null when a script cancels; NewDetail then returns null.
            CancelPODetail detail = myCancelPO.AddDetail();
            if (detail == null)
                return null;
            myDetailRows = myCancelPO.GetValidDetailRows();
            return new CancelPODetailRecord(this.DBSetting, detail.DetailRow);
        }

        /// <summary>
        /// With 3 lines, index 3 or -1 throws ArgumentException; the snapshot is refreshed only
        /// when deletion succeeds.
        /// </summary>
        public bool DeleteDetailRecord(int index)
        {
            if (index < 0 || index >= myDetailRows.Length)
                throw new ArgumentException("index not in valid range.");

            // The position is turned into DtlKey because the document deletes by key.
            long dtlKey = Convert.ToInt64(myDetailRows[index]["DtlKey"]);
            if (myCancelPO.DeleteDetail(dtlKey))
            {
                myDetailRows = myCancelPO.GetValidDetailRows();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Deletes by key with no range check; on failure the snapshot is left as it was.
        /// </summary>
        public bool DeleteDetailRecordByDtlKey(long dtlKey)
        {
            if (myCancelPO.DeleteDetail(dtlKey))
            {
                myDetailRows = myCancelPO.GetValidDetailRows();
                return true;
            }
            else
                return false;

        }

        /// <summary>
        /// Changes the numbering format on the document itself, not on this record.
        /// </summary>
        public void SetDocNoFormatName(string formatName)
        {
            myCancelPO.DocNoFormatName = formatName;
        }

        /// <summary>
        /// Reads and writes go straight to the document's UserData.
        /// </summary>
        public object UserData
        {
            get { return myCancelPO.UserData; }
            set { myCancelPO.UserData = value; }
        }
        
        public bool IsInPartialTransfer()
        {
            return myCancelPO.IsInPartialTransfer();
        }

        public bool IsInFullTransfer()
        {
            return myCancelPO.IsInFullTransfer();
        }
    }

    /// <summary>
    /// Typed view over one detail row with this document's extra columns.
    /// </summary>
    public class CancelPODetailRecord : PurchaseCommonDetailRecord
    {
        internal CancelPODetailRecord(DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        {
        }

        public DBString OurPONo
        {
            get { return Convert.ToDBString(myRow["OurPONo"]); }
            set { myRow["OurPONo"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// A value with a time of day is stored as its date alone (14:30 becomes midnight); no
        /// value stores DBNull.
        /// </summary>
        public DBDateTime OurPODate
        {
            get { return Convert.ToDBDateTime(myRow["OurPODate"]); }
            set {
				if (value.HasValue)
				myRow["OurPODate"] = Convert.ToDBObject((DBDateTime)((DateTime)value).Date);
				else
				myRow["OurPODate"] = DBNull.Value;
			}
		}

        /// <summary>
        /// Same date-only rule as OurPODate.
        /// </summary>
        public DBDateTime DeliveryDate
        {
            get { return Convert.ToDBDateTime(myRow["DeliveryDate"]); }
            set
            {
				if (value.HasValue)
				myRow["DeliveryDate"] = Convert.ToDBObject((DBDateTime)((DateTime)value).Date);
				else
				myRow["DeliveryDate"] = DBNull.Value;
			}
		}

        /// <summary>
        /// Held as a string, not a date, so the date-only rule does not apply.
        /// </summary>
        public DBString EstimatedDeliveryDate
        {
            get { return Convert.ToDBString(myRow["EstimatedDeliveryDate"]); }
            set { myRow["EstimatedDeliveryDate"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// The From* fields are read-only here; they describe the source line of a transfer.
        /// </summary>
        public DBString FromDocType
        {
            get { return Convert.ToDBString(myRow["FromDocType"]); }
        }
        public DBString FromDocNo
        {
            get { return Convert.ToDBString(myRow["FromDocNo"]); }
        }
        /// <summary>
        /// Converted to long on read; the result for a line with no source depends on
        /// Convert.ToInt64.
        /// </summary>
        public long FromDocDtlKey
        {
            get { return Convert.ToInt64(myRow["FromDocDtlKey"]); }
        }
        

    }

    /// <summary>
    /// Package master rows carry the same PO, delivery and source fields as detail rows, with the
    /// same date-only setters.
    /// </summary>
    public class CancelPOPackageMasterRecord : InvoicingPackageMasterRecord
    {
        internal CancelPOPackageMasterRecord(DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        {
        }

        public DBString OurPONo
        {
            get { return Convert.ToDBString(myRow["OurPONo"]); }
            set { myRow["OurPONo"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Date-only storage; no value becomes DBNull.
        /// </summary>
        public DBDateTime OurPODate
        {
            get { return Convert.ToDBDateTime(myRow["OurPODate"]); }
            set {
				if (value.HasValue)
					myRow["OurPODate"] = Convert.ToDBObject((DBDateTime)((DateTime)value).Date);
				else
					myRow["OurPODate"] = DBNull.Value;
			}
		}

        public DBDateTime DeliveryDate
        {
            get { return Convert.ToDBDateTime(myRow["DeliveryDate"]); }
            set
            {
				if (value.HasValue)
				myRow["DeliveryDate"] = Convert.ToDBObject((DBDateTime)((DateTime)value).Date);
				else
				myRow["DeliveryDate"] = DBNull.Value;
			}
		}

        public DBString EstimatedDeliveryDate
        {
            get { return Convert.ToDBString(myRow["EstimatedDeliveryDate"]); }
            set { myRow["EstimatedDeliveryDate"] = Convert.ToDBObject(value); }
        }

        public DBString FromDocType
        {
            get { return Convert.ToDBString(myRow["FromDocType"]); }
        }
        public DBString FromDocNo
        {
            get { return Convert.ToDBString(myRow["FromDocNo"]); }
        }
        public long FromDocDtlKey
        {
            get { return Convert.ToInt64(myRow["FromDocDtlKey"]); }
        }
    }

    /// <summary>
    /// Package detail rows carry the same fields and rules again, so scripts see them at every
    /// level.
    /// </summary>
    public class CancelPOPackageDetailRecord : InvoicingPackageDetailRecord
    {
        internal CancelPOPackageDetailRecord(DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        {
        }

        public DBString OurPONo
        {
            get { return Convert.ToDBString(myRow["OurPONo"]); }
            set { myRow["OurPONo"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Date-only storage; no value becomes DBNull.
        /// </summary>
        public DBDateTime OurPODate
        {
            get { return Convert.ToDBDateTime(myRow["OurPODate"]); }
            set {
				if (value.HasValue)
				myRow["OurPODate"] = Convert.ToDBObject((DBDateTime)((DateTime)value).Date);
				else
				myRow["OurPODate"] = DBNull.Value;
			}
		}

        public DBDateTime DeliveryDate
        {
            get { return Convert.ToDBDateTime(myRow["DeliveryDate"]); }
            set
            {
				if (value.HasValue)
				myRow["DeliveryDate"] = Convert.ToDBObject((DBDateTime)((DateTime)value).Date);
				else
				myRow["DeliveryDate"] = DBNull.Value;
			}
		}

        public DBString EstimatedDeliveryDate
        {
            get { return Convert.ToDBString(myRow["EstimatedDeliveryDate"]); }
            set { myRow["EstimatedDeliveryDate"] = Convert.ToDBObject(value); }
        }

        public DBString FromDocType
        {
            get { return Convert.ToDBString(myRow["FromDocType"]); }
        }
        public DBString FromDocNo
        {
            get { return Convert.ToDBString(myRow["FromDocNo"]); }
        }
        public long FromDocDtlKey
        {
            get { return Convert.ToInt64(myRow["FromDocDtlKey"]); }
        }
    }

    /// <summary>
    /// Base argument for save and delete hooks; MasterRecord builds a new CancelPORecord on each
    /// access, so each read takes a fresh snapshot of detail rows.
    /// </summary>
    [Serializable()]
    public class CancelPOEventArgs
    {
        private CancelPO myCancelPO;

        internal CancelPOEventArgs(CancelPO doc)
        {
            myCancelPO = doc;
        }

        public DBSetting DBSetting
        {
            get { return myCancelPO.CancelPOCommand.DBSetting; }
        }

        public CancelPORecord MasterRecord
        {
            get
            {
                return new CancelPORecord(myCancelPO);
            }
        }
    }

    /// <summary>
    /// ErrorMessage only supplies the text; the save is aborted through AbortSave, which sets the
    /// internal myAbort flag.
    /// </summary>
    [Serializable()]
    public class CancelPOBeforeSaveEventArgs : CancelPOEventArgs
    {
        private DBSetting myDBSetting;
        internal bool myAbort;
        private string myErrorMessage = "";

        internal CancelPOBeforeSaveEventArgs(CancelPO doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Returns the setting passed to the constructor, hiding the base property that reads the
        /// command's setting.
        /// </summary>
        public DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }

        /// <summary>
        /// Show up to end-user if the save is abort.
        /// Note: This event argument does not control to abort the save process.
        ///       You should use the AbortSave method to abort the save process.
        /// </summary>
        public string ErrorMessage
        {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }

        /// <summary>
        /// To abort the save process.
        /// </summary>
        public void AbortSave()
        {
            myAbort = true;
        }
    }

    [Serializable()]
    public class CancelPOOnSaveEventArgs : CancelPOEventArgs
    {
        private DBSetting myDBSetting;

        internal CancelPOOnSaveEventArgs(CancelPO doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }

    }

    /// <summary>
    /// RunBeforeEditEvent reads Cancel; true blocks editing.
    /// </summary>
    [Serializable()]
    public class CancelPOBeforeEditEventArgs : CancelPOEventArgs
    {
        internal bool myCancel;

        internal CancelPOBeforeEditEventArgs(CancelPO doc)
            : base(doc)
        {
        }

        public bool Cancel
        {
            get { return myCancel; }
            set { myCancel = value; }
        }
    }

    /// <summary>
    /// Mirrors the before-save argument: ErrorMessage is text only, and AbortDelete is what sets
    /// myAbort.
    /// </summary>
    [Serializable()]
    public class CancelPOBeforeDeleteEventArgs : CancelPOEventArgs
    {
        private DBSetting myDBSetting;
        internal bool myAbort;
        private string myErrorMessage = "";

        internal CancelPOBeforeDeleteEventArgs(CancelPO doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }

        /// <summary>
        /// Show up to end-user if the delete is abort.
        /// Note: This event argument does not control to abort the delete process.
        ///       You should use the AbortDelete method to abort the delete process.
        /// </summary>
        public string ErrorMessage
        {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }

        /// <summary>
        /// To abort the delete process.
        /// </summary>
        public void AbortDelete()
        {
            myAbort = true;
        }
    }

    /// <summary>
    /// Carries the setting given at construction, like the on-save argument.
    /// </summary>
    [Serializable()]
    public class CancelPOOnDeleteEventArgs : CancelPOEventArgs
    {
        private DBSetting myDBSetting;

        internal CancelPOOnDeleteEventArgs(CancelPO doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }

    }

    /// <summary>
    /// Not derived from CancelPOEventArgs; the setting comes from the document's Command rather
    /// than CancelPOCommand.
    /// </summary>
    [Serializable()]
    public class CancelPOMasterColumnChangedEventArgs
    {
        private CancelPO myCancelPO;
        private string myColumnName;

        internal CancelPOMasterColumnChangedEventArgs(string columnName, CancelPO doc)
        {
            myColumnName = columnName;
            myCancelPO = doc;
        }

        public string ChangedColumnName
        {
            get { return myColumnName; }
        }

        public CancelPORecord MasterRecord
        {
            get
            {
                return new CancelPORecord(myCancelPO);
            }
        }

        public DBSetting DBSetting
        {
            get
            {
                return myCancelPO.Command.DBSetting;
            }
        }
    }
    
    /// <summary>
    /// RunBeforeNewDetailEvent reads Cancel after the script runs.
    /// </summary>
    [Serializable()]
    public class CancelPOBeforeNewDetailEventArgs
    {
        private CancelPO myCancelPO;
        private bool myCancel;

        internal CancelPOBeforeNewDetailEventArgs(CancelPO doc)
        {
            myCancelPO = doc;
        }

        public DBSetting DBSetting
        {
            get { return myCancelPO.CancelPOCommand.DBSetting; }
        }

        public CancelPORecord MasterRecord
        {
            get
            {
                return new CancelPORecord(myCancelPO);
            }
        }

        /// <summary>
        /// Set to true to prevent a new detail from being inserted.
        /// </summary>
        public bool Cancel
        {
            get
            { return myCancel; }
            set { myCancel = value; }
        }

    }

    /// <summary>
    /// Wraps the new row on each read of CurrentDetailRecord using the command's setting.
    /// </summary>
    [Serializable()]
    public class CancelPONewDetailEventArgs
    {
        private CancelPO myCancelPO;
        private DataRow myDetailRow;

        internal CancelPONewDetailEventArgs(CancelPO doc, DataRow detailRow)
        {
            myDetailRow = detailRow;
            myCancelPO = doc;
        }

        public DBSetting DBSetting
        {
            get { return myCancelPO.CancelPOCommand.DBSetting; }
        }

        public CancelPORecord MasterRecord
        {
            get
            {
                return new CancelPORecord(myCancelPO);
            }
        }

        /// <summary>
        /// The new detail which is created just now.
        /// </summary>
        public CancelPODetailRecord CurrentDetailRecord
        {
            get
            {
                return new CancelPODetailRecord(this.DBSetting, myDetailRow);
            }
        }
    }

    /// <summary>
    /// Reuses CurrentDetailRecord to expose the line that is about to be deleted.
    /// </summary>
    [Serializable()]
    public class CancelPODetailDeletingEventArgs : CancelPONewDetailEventArgs
    {
        internal CancelPODetailDeletingEventArgs(CancelPO doc, DataRow detailRow)
            : base(doc, detailRow)
        {
        }
    }
}
#pragma warning restore 1591
