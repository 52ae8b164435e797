/*
 * Models a goods received note as a purchase document with stock, keeping master, detail and
 * package detail data in DataTables over a DataSet. Saving goes through InternalSave: it runs the
 * base save, then a series of checks and adjustments, then stamps audit fields on the master row,
 * and finally hands the document to the command's SaveData and switches to Edit mode. These checks
 * cover supplier DO number duplicates, transferred and over-transferred quantities, the creditor,
 * currency and tax rates, and per-line quantity and location rules. Detail methods delegate to the
 * base class and wrap any row returned in a GoodsReceivedNoteDetail. The Run*Event overrides pass
 * base-class notifications to script methods, by name, with typed event arguments.
 */
using System;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex.Invoicing.Sales.CreditNote;
using CYDETOR.Application;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn;
using CYDETOR.TelroNex.XtraUtils;
using System.Windows.Forms;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder;
using DevExpress.XtraEditors.Repository;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
    /// <summary>
    /// Represents goods received note.
    /// </summary>
    public class GoodsReceivedNote : PurchaseWithStockDocument, IImportExport
    {
        /// <summary>
        /// Set once in the constructor and cleared on dispose. It supplies DBSetting, DBReg, new
        /// detail keys and the final SaveData call, so any member that uses it fails after Dispose.
        /// </summary>
        private GoodsReceivedNoteCommand myCommand;

        /// <summary>
        /// Occur when changing subtotal and marked &apos;Don&apos;t Show This Warning Again&apos; is false. AddOn sets edIsShowWarning.Checked = true to show warning message. Otherwise don&apos;t show warning message if edIsShowWarning.Checked equals to false.
        /// </summary>
        public event ConfirmChangeEventHandler ConfirmChangeEvent;

        /// <summary>
        /// AddOn cancel event by setting handled = false, otherwise set handled = true.
        /// </summary>
        public event ConfirmOverTransferedQtyEventHandler ConfirmOverTransferedQtyEvent;

        /// <summary>
        /// Ask for confirmation of changing subtotal?
        /// </summary>
        private bool myIsShowChangeWarning = true;

        private DBString myDetailDiscount = new DBString(DBNull.Value);

        /// <summary>
        /// "GR" is passed to the base as this document's type code. The same value is the table
        /// name queried in the duplicate DO number check.
        /// </summary>
        internal GoodsReceivedNote(GoodsReceivedNoteCommand command, DataSet ds, Action aAction): base("GR", command, ds, aAction)
        {
            myCommand = command;

            this.myFunctionNameForPeriodLockException = "GoodsReceivedNote";

            // Makes sure the detail table has a decimal DutyRate column whatever DataSet was
            // supplied. The column is added only when missing, so a dataset that already carries
            // it is left as is.
            if (!this.mydtDetail.Columns.Contains("DutyRate"))
            {
                DataColumn column = new DataColumn("DutyRate", Type.GetType("System.Decimal"));
                this.mydtDetail.Columns.Add(column);
            }
        }

        /// <summary>
        /// Only managed cleanup is done: the command reference is dropped before the base disposes
        /// its own state.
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
        /// Returns an instance of <see cref="GoodsReceivedNoteCommand"/>.
        /// </summary>
        public GoodsReceivedNoteCommand GoodsReceivedNoteCommand
        {
            get { return this.myCommand; }
        }

        /// <summary>
        /// Returns <b>true</b> if this document has transfered.
        /// </summary>
        public override bool IsTransfered
        {
            // Asks the database through the transfer helper on every read, keyed by DocKey, so the
            // result reflects transfers made since the document was loaded.
            get { return DocumentTransferHelper.IsGRTransfered(this.myCommand.DBSetting, this.DocKey); }
        }

        /// <summary>
        /// Save current document data.
        /// </summary>
        protected override void InternalSave()
        {
            // The base save runs before any of the checks below, and SaveData is reached only if
            // none of them throws.
            base.InternalSave();

            //check duplicate supplier DO number
            if(!this.myAllowDuplicateSupplierDocumentNumber)
            {
                // An empty supplier DO number skips the duplicate check, so many notes may leave
                // it blank.
                if(this.SupplierDONo.ToString().Length>0)
                {
                    // Excluding the current DocKey stops a re-saved document from matching itself.
                    // The CreditorCode filter means the same DO number is accepted for different
                    // creditors.
                    string sql = "SELECT DocNo FROM GR WHERE DocKey<>? AND SupplierDONo=? AND CreditorCode=?";
                    object result = this.myCommand.DBSetting.ExecuteScalar(sql, new object[] { this.DocKey, this.SupplierDONo.ToString(), this.CreditorCode.ToString() });
                    // ExecuteScalar gives null when no other note matches. Otherwise the error
                    // message names both the DO number and the DocNo of the conflicting note.
                    if(result != null)
                    {
                        throw new AppException(Localizer.GetString(GoodsReceivedNoteStringId.ErrorMessage_UnableSaveRecordDONo, this.SupplierDONo.ToString(), result.ToString()));
                    }

                }
               
            }

            // Checks that detail quantities are not below what has already been transferred out of
            // this note.
            CommonFunction.CheckIsQtyLessThanTransfered(this.mydtDetail);

            // Serial numbers are checked against line quantities only when the note posts to
            // stock.
            if (this.PostToStock)
            {
                CheckSerialNumberQuantityNotMatch();
            }

            // Validates item package lines against the document date. The two trailing flags are
            // passed as given.
            CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageHelper.ValidateItemPackage(this.myCommand.DBSetting, this.DataTableDetail, this.DataTablePackageDetail, (DateTime)this.DocDate, false, true);

            // When the helper returns null, both over-transfer checks are skipped. Otherwise
            // request (RQ) rows are checked before purchase order (PO) rows, each with its own
            // registry flag.
            DataTable overTransferTable = PartialTransferHelper.GetOverTransferTable(this.myCommand.DBSetting, this.DataTableDetail, this.MasterRow);
            if (overTransferTable != null)
            {
                // The RowFilter narrows the same view in place, so the view count covers only RQ
                // rows at this point.
                overTransferTable.DefaultView.RowFilter = string.Format("DocType = '{0}'", "RQ");
                if (overTransferTable.DefaultView.Count > 0)
                {
                    bool allowOverTransfer = this.myCommand.DBReg.GetBoolean(new TelroNex.RegistryID.Misc.AllowOverTransferOfQtyFromRQ());
                    // The registry flag goes to the subscribed handler, which decides whether to
                    // continue. With no subscriber the save goes on whatever the flag says. A
                    // false result aborts the save.
                    if (!this.ShowOverTransferedQty(overTransferTable.DefaultView, allowOverTransfer))
                    {
                        throw new TelroNex.ContextException.AbortException();
                    }
                }

                // The filter is reset to PO rows and is left that way after this block.
                overTransferTable.DefaultView.RowFilter = string.Format("DocType = '{0}'", "PO");
                if (overTransferTable.DefaultView.Count > 0)
                {
                    bool allowOverTransfer = this.myCommand.DBReg.GetBoolean(new TelroNex.RegistryID.Misc.AllowOverTransferOfQtyFromPO());
                    if (!this.ShowOverTransferedQty(overTransferTable.DefaultView, allowOverTransfer))
                    {
                        throw new TelroNex.ContextException.AbortException();
                    }
                }
            }

            PartialTransferHelper.CheckIfQtyLessThanTransferedQty(this.mydtDetail);

            // Applies only to an already stored row that was edited. For example, a transferred
            // note whose creditor changed from its original value is rejected. A new note, or a
            // note that was never transferred, may change creditor freely.
            if (myRow.RowState == DataRowState.Modified && DocumentTransferHelper.IsGRTransfered(this.myCommand.DBSetting, this.DocKey) && myRow["CreditorCode"].ToString()!= myRow["CreditorCode", DataRowVersion.Original].ToString())
            {
                throw new TransferedDocNotAllowToChangeCreditorException();
            }
            
            // A document in local currency must have a rate of 1. A stored rate of 3.5 on a
            // local-currency document is reset to 1 before saving.
            if ((string)this.CurrencyCode == this.myGeneralSetting.LocalCurrencyCode && (decimal)CurrencyRate != 1)
            {
                this.CurrencyRate = 1;
            }

            // When no tax base currency is set, or it is the local currency, the tax rate follows
            // the document rate unless the registry allows them to differ. For example, a
            // CurrencyRate of 4.2 with a ToTaxCurrencyRate of 4.0 becomes 4.2.
            if((myCommonCommand.TaxBaseCurrencyCode.Length == 0 || myCommonCommand.TaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode))
            {
                if((decimal)this.ToTaxCurrencyRate != (decimal)this.CurrencyRate && !myDBReg.GetBoolean(new TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate()))
                {
                    this.ToTaxCurrencyRate = this.CurrencyRate;
                }
            }

            // Grouped as (no tax base currency AND document in local currency) OR (tax base
            // currency equals document currency). In either case the tax rate is forced to 1, even
            // where the registry allowed a different rate above.
            if (myCommonCommand.TaxBaseCurrencyCode.Length == 0 && ((string)this.CurrencyCode == myGeneralSetting.LocalCurrencyCode) || myCommonCommand.TaxBaseCurrencyCode == (string)this.CurrencyCode)
            {
                if ((decimal)this.ToTaxCurrencyRate != 1)
                {
                    this.ToTaxCurrencyRate = 1;
                }
            }

            // Only valid detail rows are checked; rows excluded by GetValidDetailRows skip these
            // rules.
            foreach (DataRow row in GetValidDetailRows())
            {
                decimal qty = CYDETOR.Data.Convert.ToDecimal(row["Qty"]);
                decimal focQty = CYDETOR.Data.Convert.ToDecimal(row["FOCQty"]);

                // Quantity and free quantity must not have opposite signs: Qty 5 with FOCQty -1
                // throws. A zero on either side always passes, for example Qty 0 with FOCQty 3.
                if ((qty > 0 && focQty < 0) || (qty < 0 && focQty > 0))
                {
                    throw new QtyAndFOCQtyMustHaveSameSignException();
                }

                // Any line that names an item must also name a stock location. Lines with no item,
                // such as subtotal or discount lines, need none.
                if (row["ItemCode"] != DBNull.Value && row["Location"] == DBNull.Value)
                    throw new LocationNotAllowDBNullException();

                // A line with free quantity gets its own FOCDtlKey the first time it is saved. A
                // key that already exists is kept on later saves.
                if (focQty != 0 && row["FOCDtlKey"] == DBNull.Value)
                    row["FOCDtlKey"] = this.myCommand.NewGlobalUniqueKey();

            }

            // Rejects a document whose discount lines and tax types are inconsistent across the
            // detail and package detail tables.
            if (!InvoicingHelper.CheckIsValueDiscountTaxType(this.mydtDetail, this.mydtPackageDetail))
            {
                throw new TaxTypeNotConsistentBug();
            }

            // Credit control runs after all line checks and before any audit fields are changed.
            this.CheckCreditControl();

            // The audit fields are written to the first master row, inside BeginEdit/EndEdit, so
            // the changes are applied together.
            DataRow mRow = this.mydtMaster.Rows[0];

            mRow.BeginEdit();

            // Audit fields are refreshed on every save unless the setting to keep them is on. Even
            // then, a new document always gets them. The time comes from the database server, not
            // the client.
            if (!this.myKeepLastModifiedInfo || this.myAction == Action.New)
            {
                mRow["LastModifiedUserID"] = myUserAuthentication.LoginUserID;
                mRow["LastModified"] = myDBSetting.GetServerTime();
            }

            // A missing creation time (converted to DateTime.MinValue) takes LastModified, so on
            // the first save of a new note both are equal.
            if (CYDETOR.Data.Convert.ToDateTime(mRow["CreatedTimeStamp"]) == DateTime.MinValue)
            {
                mRow["CreatedTimeStamp"] = mRow["LastModified"];
            }

            // Likewise, an empty creator takes the last modifying user.
            if (mRow["CreatedUserID"].ToString().Length == 0)
            {
                mRow["CreatedUserID"] = mRow["LastModifiedUserID"];
            }

            // Counts saves. A stored value of 3 becomes 4 here.
            mRow["LastUpdate"] = CYDETOR.Data.Convert.ToInt32(mRow["LastUpdate"]) + 1;

            mRow.EndEdit();

            // The command persists the whole document only after every check above has passed.
            this.myCommand.SaveData(this);

            // From now on the document counts as existing. This also makes
            // AddPartialTransferDetail refuse further partial transfers.
            this.myAction = Action.Edit;
        }

        /// <summary>
        /// Returns true when nothing subscribes, so an over-transfer is accepted by default.
        /// Otherwise the handler's result decides, and it receives the view of offending rows and
        /// the registry flag.
        /// </summary>
        private bool ShowOverTransferedQty(DataView dv, bool askConfirmation)
        {
            if (this.ConfirmOverTransferedQtyEvent != null)
            {
                return this.ConfirmOverTransferedQtyEvent(this.myDBSetting, dv, askConfirmation);
            }
            return true;
        }

        /// <summary>
        /// Add a new <see cref="GoodsReceivedNoteDetail"/> to this document.
        /// </summary>
        public GoodsReceivedNoteDetail AddDetail()
        {
            // The base may return no record. In that case null is passed back instead of a
            // wrapper, so callers must check for null.
            InvoicingCommonDetailRecord detailRecord = base.InternalAddNormalDetail();
            if (detailRecord == null)
                return null;
            else
                return new GoodsReceivedNoteDetail(detailRecord.DataRow, this);
        }

        /// <summary>
        /// Add a new sub total <see cref="GoodsReceivedNoteDetail"/> before the specified index to this document.
        /// </summary>
        /// <param name="index">Insert row before this index.</param>
        public GoodsReceivedNoteDetail AddSubTotalDetail(int index)
        {
            // Same null rule as AddDetail. The subtotal line is placed before the given index.
            InvoicingCommonDetailRecord detailRecord = base.InternalInsertSubTotalDetailBefore(index);
            if (detailRecord == null)
                return null;
            return new GoodsReceivedNoteDetail(detailRecord.DataRow, this);
        }

        /// <summary>
        /// Inserts a new <see cref="GoodsReceivedNoteDetail"/> before the specified index to this document.
        /// </summary>
        /// <param name="index">Insert row before this index.</param>
        public GoodsReceivedNoteDetail InsertDetailBefore(int index)
        {
            // Same null rule. The new normal line is placed before the given index.
            InvoicingCommonDetailRecord detailRecord = base.InternalInsertNormalDetailBefore(index);
            if (detailRecord == null)
                return null;
            return new GoodsReceivedNoteDetail(detailRecord.DataRow, this);
        }

        /// <summary>
        /// Create a discount by percent detail and specific a location to insert this detail.
        /// </summary>
        /// <param name="description">Discount description</param>
        /// <param name="discountPercentage">Discount by percent value</param>
        /// <param name="taxType">Tax type</param>
        /// <param name="index"></param>
        /// <returns>A new instance of <see cref="GoodsReceivedNoteDetail"/></returns>
        public GoodsReceivedNoteDetail AddDiscountDetail(string description, decimal discountPercentage, string taxType, int index)
        {
            // The percentage discount line is built by the base before the given index. Null is
            // passed back unwrapped.
            InvoicingCommonDetailRecord detailRecord = base.InternalInsertDiscountByPercentDetailBefore(index, description, discountPercentage, taxType);
            if (detailRecord == null)
                return null;
            return new GoodsReceivedNoteDetail(detailRecord.DataRow, this);
        }

        /// <summary>
        /// Create a discount by value detail and specific a location to insert this detail.
        /// </summary>
        /// <param name="description">Discount description</param>
        /// <param name="discountValue">Discount by value value</param>
        /// <param name="taxType">Tax type</param>
        /// <param name="index"></param>
        /// <returns>A new instance of <see cref="GoodsReceivedNoteDetail"/></returns>
        public GoodsReceivedNoteDetail AddValueDiscountDetail(string description, decimal discountValue, string taxType, int index)
        {
            // Same as AddDiscountDetail, but the discount is a fixed value rather than a
            // percentage.
            InvoicingCommonDetailRecord detailRecord = base.InternalInsertDiscountByValueDetailBefore(index, description, discountValue, taxType);
            if (detailRecord == null)
                return null;
            return new GoodsReceivedNoteDetail(detailRecord.DataRow, this);
        }

        /// <summary>
        /// Edit a <see cref="GoodsReceivedNoteDetail"/> by specifying document detail key.
        /// </summary>
        /// <param name="dtlKey">Document detail key</param>
        public GoodsReceivedNoteDetail EditDetail(Int64 dtlKey)
        {
            // Looks up an existing line by detail key. A null from the base, when no record is
            // returned, is passed back as null.
            InvoicingCommonDetailRecord detailRecord = base.InternalEditDetail(dtlKey);
            if (detailRecord == null)
                return null;
            return new GoodsReceivedNoteDetail(detailRecord.DataRow, this);
        }

        /// <summary>
        /// Add a package detail to this document excluded the package details.
        /// </summary>
        /// <param name="packageDocKey">Package doc key</param>
        public GoodsReceivedNoteDetail AddPackage(Int64 packageDocKey)
        {
            // Adds a package line by its document key. Its contents are not added here; use
            // AddPackageDetail for child lines.
            InvoicingCommonDetailRecord detailRecord = base.InternalAddPackage(packageDocKey);
            if (detailRecord == null)
                return null;
            return new GoodsReceivedNoteDetail(detailRecord.DataRow, this);
        }

        /// <summary>
        /// Add a package detail to this document excluded the package details.
        /// </summary>
        /// <param name="itemPackageCode">Package code</param>
        public GoodsReceivedNoteDetail AddPackage(string itemPackageCode)
        {
            // Same as the key overload, but the package is found by its code.
            InvoicingCommonDetailRecord detailRecord = base.InternalAddPackage(itemPackageCode);
            if (detailRecord == null)
                return null;
            return new GoodsReceivedNoteDetail(detailRecord.DataRow, this);
        }

        /// <summary>
        /// Add a new <see cref="InvoicingPackageDetailRecord"/> to the specified package detail key.
        /// </summary>
        /// <param name="dtlKey"><see cref="InvoicingPackageDetailRecord"/> so this detail will be added as a child</param>
        public InvoicingPackageDetailRecord AddPackageDetail(Int64 dtlKey)
        {
            // Returns the base record directly; no GR-specific wrapper exists for package detail
            // lines.
            return base.InternalAddPackageDetail(dtlKey);
        }

        /// <summary>
        /// Add a new package detail to this document.
        /// </summary>
        /// <param name="dtlKey">The <see cref="InvoicingPackageDetailRecord"/> so this detail will be added as a child.</param>
        /// <param name="index">Add new package detail to the specified position</param>
        public InvoicingPackageDetailRecord InsertPackageDetailBefore(Int64 dtlKey, int index)
        {
            // Inserts a child line under the given package line, at the given position.
            return base.InternalInsertPackageDetailBefore(dtlKey, index);
        }

        /// <summary>
        /// Create a new <see cref="GoodsReceivedNotePartialTransferDetail"/> by specify master and detail from the specified RQ/PO document.
        /// </summary>
        /// <param name="fromDocType">Transfer from document type, must be either RQ, PO</param>
        /// <param name="fromDocDtlKey">Document detail key</param>
        /// <param name="transferMaster">Comes from hand or transfer</param>
        /// <returns>A new instance of <see cref="GoodsReceivedNotePartialTransferDetail"/></returns>
        public GoodsReceivedNotePartialTransferDetail AddPartialTransferDetail(string fromDocType, Int64 fromDocDtlKey, bool transferMaster)
        {
            // The source type is checked first, so a wrong type throws ArgumentException even for
            // a document in Edit mode.
            if (fromDocType != "RQ" && fromDocType != "PO")
            {
                throw new ArgumentException("fromDocType must be either RQ, PO.");
            }

            // Partial transfer lines can be added only while the document has not been saved.
            // After InternalSave sets Edit mode, this throws.
            if (this.myAction == Action.Edit)
            {
                throw new AppException(Localizer.GetString(GoodsReceivedNoteStringId.ErrorMessage_UnableAddPartialTransfer));
            }

            // The new line is appended after the highest sequence among valid detail rows.
            int lastSeq = SeqUtils.GetLastSeq(this.GetValidDetailRows());
            return InternalAddPartialTransferDetail(lastSeq, fromDocType, fromDocDtlKey, transferMaster);
        }

        private GoodsReceivedNotePartialTransferDetail InternalAddPartialTransferDetail(int seq, string fromDocType, Int64 fromDocDtlKey, bool transferMaster)
        {
            // The base creates and fills the detail row from the source document line at the given
            // sequence.
            DataRow detailRow = base.InternalAddPartialTransferDetailAt(seq, fromDocType, fromDocDtlKey);

            // Wraps the new row with the master table and settings. transferMaster is passed on
            // unchanged.
            GoodsReceivedNotePartialTransferDetail pdRecord = GoodsReceivedNotePartialTransferDetail.Create(this.mydtMaster, detailRow, this.myCommand.DBSetting, transferMaster);

            // If the transferred line is a package, its contents are transferred from the source
            // detail key to the new line's key as well.
            if (detailRow["PackageDocKey"] != DBNull.Value)
            {
                TransferFrom transferFrom = TransferHelper.DocumentTypeToTransferFrom(fromDocType);
                this.PerformItemPackageTransfer(transferFrom, pdRecord.FromDocDtlKey, pdRecord.DtlKey, true, true);
            }
            return pdRecord;
        }

        /// <summary>
        /// Returns true when nothing subscribes. The warning flag is passed by reference, so a
        /// handler can turn off later warnings for this document instance.
        /// </summary>
        private bool ConfirmChange(DataRow detailRow, string columnName)
        {
            if (this.ConfirmChangeEvent == null)
                return true;
            else
                return this.ConfirmChangeEvent(detailRow, ref myIsShowChangeWarning, columnName);
        }

        /// <summary>
        /// Fire before edit event.
        /// </summary>
        protected internal override bool RunBeforeEditEvent()
        {
            // Each Run*Event override below follows this pattern: build typed arguments, then
            // invoke the script method of the given name with a signature of that argument type.
            GoodsReceivedNoteBeforeEditEventArgs aEvent = new GoodsReceivedNoteBeforeEditEventArgs(this);
            base.ScriptObject.RunMethod("BeforeEdit", new Type[] { aEvent.GetType() }, new object[] { aEvent });
            // A script that sets Cancel makes this return false, which tells the base to stop the
            // edit.
            return !aEvent.Cancel;
        }

        /// <summary>
        /// Fire detail column changed event.
        /// </summary>
        protected override void RunDetailColumnChangedEvent(DataColumnChangeEventArgs e)
        {
            // Only the column name and affected row are passed; the old and new values are not
            // included.
            GoodsReceivedNoteDetailColumnChangedEventArgs aEvent = new GoodsReceivedNoteDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
            base.ScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { aEvent.GetType() }, new object[] { aEvent });
        }

        /// <summary>
        /// Fire master column changed event.
        /// </summary>
        protected override void RunMasterColumnChangedEvent(DataColumnChangeEventArgs e)
        {
            GoodsReceivedNoteMasterColumnChangedEventArgs aEvent = new GoodsReceivedNoteMasterColumnChangedEventArgs(e.Column.ColumnName, this);
            base.ScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { aEvent.GetType() }, new object[] { aEvent });
        }

        /// <summary>
        /// Fire new detail event.
        /// </summary>
        protected override void RunNewDetailEvent(DataRow row)
        {
            GoodsReceivedNoteNewDetailEventArgs aEvent = new GoodsReceivedNoteNewDetailEventArgs(this, row);
            base.ScriptObject.RunMethod("OnNewDetail", new Type[] { aEvent.GetType() }, new object[] { aEvent });
        }

        /// <summary>
        /// Called before a detail row is removed. The script gets the row while it still exists.
        /// </summary>
        protected override void RunDetailDeletingEvent(DataRow row)
        {
            GoodsReceivedNoteDetailDeletingEventArgs aEvent = new GoodsReceivedNoteDetailDeletingEventArgs(this, row);
            base.ScriptObject.RunMethod("OnDetailDeleting", new Type[] { aEvent.GetType() }, new object[] { aEvent });
        }

        /// <summary>
        /// Called after removal. The arguments carry only the document, since the row is gone.
        /// </summary>
        protected override void RunDetailDeletedEvent()
        {
            GoodsReceivedNoteDetailDeletedEventArgs aEvent = new GoodsReceivedNoteDetailDeletedEventArgs(this);
            base.ScriptObject.RunMethod("OnDetailDeleted", new Type[] { aEvent.GetType() }, new object[] { aEvent });
        }

        protected override void RunNewItemPackageEvent(DataRow row, DataRow[] packageDetailRows)
        {
            GoodsReceivedNoteNewItemPackageEventArgs aEvent = new GoodsReceivedNoteNewItemPackageEventArgs(this, row, packageDetailRows);
            base.ScriptObject.RunMethod("OnNewItemPackage", new Type[] { aEvent.GetType() }, new object[] { aEvent });
        }

        /// <summary>
        /// The package detail row is wrapped in a record with the given DB setting, so the script
        /// works with typed properties rather than the raw row.
        /// </summary>
        protected override void RunAssignNewItemPackageDetailEvent(DBSetting dbSetting, DataRow packageMasterRow, DataRow packageDetailRow, CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail ipDetail)
        {
            GoodsReceivedNoteAssignNewItemPackageDetailEventArgs aEvent = new GoodsReceivedNoteAssignNewItemPackageDetailEventArgs(this, packageMasterRow
                , new GoodsReceivedNotePackageDetailRecord(dbSetting, packageDetailRow)
                , ipDetail);
            base.ScriptObject.RunMethod("OnAssignNewItemPackageDetail", new Type[] { aEvent.GetType() }, new object[] { aEvent });
        }

        protected override void RunPackageDetailColumnChangedEvent(DataColumnChangeEventArgs e, DataRow parentRow)
        {
            GoodsReceivedNotePackageDetailColumnChangedEventArgs aEvent = new GoodsReceivedNotePackageDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row, parentRow);
            base.ScriptObject.RunMethod("OnPackageDetailColumnChanged", new Type[] { aEvent.GetType() }, new object[] { aEvent });
        }

        /// <summary>
        /// A script that sets Cancel makes this return false, which tells the base not to add the
        /// line.
        /// </summary>
        protected override bool RunBeforeNewDetailEvent()
        {
            GoodsReceivedNoteBeforeNewDetailEventArgs aEvent = new GoodsReceivedNoteBeforeNewDetailEventArgs(this);
            base.ScriptObject.RunMethod("BeforeNewDetail", new Type[] { aEvent.GetType() }, new object[] { aEvent });
            return !aEvent.Cancel;
        }

        /// <summary>
        /// Same cancel rule as BeforeNewDetail, for package child lines.
        /// </summary>
        protected override bool RunBeforeNewPackageDetailEvent()
        {
            GoodsReceivedNoteBeforeNewPackageDetailEventArgs aEvent = new GoodsReceivedNoteBeforeNewPackageDetailEventArgs(this);
            base.ScriptObject.RunMethod("BeforeNewPackageDetail", new Type[] { aEvent.GetType() }, new object[] { aEvent });
            return !aEvent.Cancel;
        }

        protected override void RunNewPackageDetailEvent(DataRow row, DataRow parentRow)
        {
            GoodsReceivedNoteNewPackageDetailEventArgs aEvent = new GoodsReceivedNoteNewPackageDetailEventArgs(this, row, parentRow);
            base.ScriptObject.RunMethod("OnNewPackageDetail", new Type[] { aEvent.GetType() }, new object[] { aEvent });
        }

        protected override void RunPackageDetailDeletingEvent(DataRow row, DataRow parentRow)
        {
            GoodsReceivedNotePackageDetailDeletingEventArgs aEvent = new GoodsReceivedNotePackageDetailDeletingEventArgs(this, row, parentRow);
            base.ScriptObject.RunMethod("OnPackageDetailDeleting", new Type[] { aEvent.GetType() }, new object[] { aEvent });
        }

        protected override void RunPackageDetailDeletedEvent()
        {
            GoodsReceivedNotePackageDetailDeletedEventArgs aEvent = new GoodsReceivedNotePackageDetailDeletedEventArgs(this);
            base.ScriptObject.RunMethod("OnPackageDetailDeleted", new Type[] { aEvent.GetType() }, new object[] { aEvent });
        }

        /// <summary>
        /// Carries the new row together with the source detail and master rows, so the script can
        /// copy further fields.
        /// </summary>
        protected override void RunPartialTransferEvent(DataRow newRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            GoodsReceivedNotePartialTransferEventArgs aEvent = new GoodsReceivedNotePartialTransferEventArgs(this, newRow, fromDocType, fromDetailRow, fromMasterRow);
            base.ScriptObject.RunMethod("OnPartialTransfer", new Type[] { aEvent.GetType() }, new object[] { aEvent });
        }

        /// <summary>
        /// The three full-transfer hooks differ only in which source rows they receive: detail and
        /// master, master only, or just the type.
        /// </summary>
        protected override void RunFullTransferOption1Event(DataRow newRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            GoodsReceivedNoteFullTransferOption1EventArgs aEvent = new GoodsReceivedNoteFullTransferOption1EventArgs(this, newRow, fromDocType, fromDetailRow, fromMasterRow);
            base.ScriptObject.RunMethod("OnFullTransferOption1", new Type[] { aEvent.GetType() }, new object[] { aEvent });
        }

        protected override void RunFullTransferOption2Event(DataRow newRow, string fromDocType, DataRow fromMasterRow)
        {
            GoodsReceivedNoteFullTransferOption2EventArgs aEvent = new GoodsReceivedNoteFullTransferOption2EventArgs(this, newRow, fromDocType, fromMasterRow);
            base.ScriptObject.RunMethod("OnFullTransferOption2", new Type[] { aEvent.GetType() }, new object[] { aEvent });
        }

        protected override void RunFullTransferOption3Event(DataRow newRow, string fromDocType)
        {
            GoodsReceivedNoteFullTransferOption3EventArgs aEvent = new GoodsReceivedNoteFullTransferOption3EventArgs(this, newRow, fromDocType);
            base.ScriptObject.RunMethod("OnFullTransferOption3", new Type[] { aEvent.GetType() }, new object[] { aEvent });
        }

        /// <summary>
        /// Gives the script's Handled flag back to the base, which decides whether its own subtotal
        /// logic still runs.
        /// </summary>
        protected override bool RunCalcSubTotalEvent(DataRow row)
        {
            GoodsReceivedNoteCalcSubTotalEventArgs aEvent = new GoodsReceivedNoteCalcSubTotalEventArgs(this, row);
            base.ScriptObject.RunMethod("CalcSubTotal", new Type[] { aEvent.GetType() }, new object[] { aEvent });
            return aEvent.Handled;
        }

        public new DBString ToDocType
        {
            get { return CYDETOR.Data.Convert.ToDBString(this.myRow["ToDocType"]); }
        }

        /// <summary>
        /// Gets a value indicates auto post to stock or not.
        /// </summary>
        public new bool PostToStock
        {
            // Stored as text in the master row and converted both ways. When true, saving also
            // checks serial numbers.
            get { return CYDETOR.Data.Convert.TextToBoolean(this.myRow["PostToStock"]); }
            set { this.myRow["PostToStock"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

        /// <summary>
        /// Gets a value indicates allow to transfer or not.
        /// </summary>
        public bool Transferable
        {
            // Stored as text in the same way as PostToStock, through the same conversions.
            get { return CYDETOR.Data.Convert.TextToBoolean(this.myRow["Transferable"]); }
            set { this.myRow["Transferable"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

        /// <summary>
        /// Gets or sets the DO Number.
        /// </summary>
        public DBString SupplierDONo
        {
            // Checked on save for duplicates within the same creditor, unless duplicate supplier
            // numbers are allowed.
            get { return CYDETOR.Data.Convert.ToDBString(this.myRow["SupplierDONo"]); }
            set { this.myRow["SupplierDONo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Gets or sets a value indicates whether calc discount on v1.unit price or v2.amount excluded tax
        /// </summary>
        public bool CalcDiscountOnUnitPrice
        {
            // Text-encoded like the other flags. The shown code only stores and reads it; no
            // calculation here uses it.
            get { return CYDETOR.Data.Convert.TextToBoolean(this.myRow["CalcDiscountOnUnitPrice"]); }
            set { this.myRow["CalcDiscountOnUnitPrice"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

    }
}
