/*
 * Wraps one sales order and its rows held in a DataSet, and adds typed record views over those
 * rows. SalesOrder builds on SalesDocument: InternalSave runs a fixed chain of checks and
 * normalisations, stamps audit fields on the master row, and hands the document to its command's
 * SaveData. The detail and package methods call the base Internal* helpers and wrap each returned
 * DataRow in a record. The Run*Event overrides turn base notifications into script calls by method
 * name, so scripts can cancel edits or new rows. SalesOrderRecord keeps an array of valid detail
 * rows and refreshes it after each add or delete it performs, while the detail record maps columns
 * to typed properties.
 */
using System;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Stock.ItemPackage;
using CYDETOR.TelroNex.CommonAccounting;
using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;
using CYDETOR.Application;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesOrder
{
	/// <summary>
	/// Represents the SalesOrder Document.
	/// </summary>
	/// <remarks>
	/// <para>An instance of this class represents a SalesOrder document, 
	/// which can be used to create a new SalesOrder document or to edit an existing one.</para>
	/// </remarks>
	public class SalesOrder : SalesDocument
	{
		/// <summary>
		/// Typed command kept beside the base reference, used for DBSetting, DBReg and SaveData. It
		/// is set to null by Dispose(true), so IsTransfered, CanCancelDocument and InternalSave
		/// would then throw NullReferenceException.
		/// </summary>
		private SalesOrderCommand myCommand;
        /// <summary>
        /// Raised through ShowOverTransferedQty during InternalSave; a handler that returns false
        /// aborts the save, and with no handler the over-transfer is accepted.
        /// </summary>
        public event ConfirmOverTransferedQtyEventHandler ConfirmOverTransferedQtyEvent;
        /// <summary>
        /// Read only by UpdateProcessingStatus; the handler's bool result is passed back unchanged.
        /// </summary>
        public event UpdateProcessingStatusEventHandler UpdateProcessingStatusEvent;
        #region Constructor, Dispose
        /// <summary>
        /// Creates a new instance of the SalesOrder class.
        /// </summary>
        /// <param name="command">The command that is creating the SalesOrder.</param>
        /// <param name="ds">The data set that will be contained the SalesOrder data.</param>
        /// <param name="aAction">The Action of the SalesOrder document</param>
        /// <exclude/>
        internal SalesOrder(SalesOrderCommand command, DataSet ds, Action aAction)
            : base("SO", command, ds, aAction)
		{
			// The base receives "SO" as the document type code; the command is also stored here
			// under its concrete type so that its registry and save members can be reached without
			// a cast.
			this.myCommand = command;
            this.myFunctionNameForPeriodLockException = "SalesOrder";
		}

        /// <exclude/>
        protected override void Dispose(bool disposing)
        {
            // The command reference is dropped only on an explicit dispose; the base dispose runs
            // in both cases.
            if (disposing)
            {
                this.myCommand = null;
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Public Properties
        /// <summary>
		/// Gets the command that [created] the SalesOrder.
		/// </summary>
		public SalesOrderCommand SalesOrderCommand
		{
			// Returns null once the document has been disposed.
			get { return this.myCommand; }
		}

        /// <summary>
        /// Obsoleted. Use Action property instead.
        /// </summary>
        [Obsolete("Use Action property instead.")]
        public Action SalesOrderAction
        {
            get { return this.myAction; }
        }

        /// <summary>
        /// Obsoleted. Use DataSet property instead.
        /// </summary>
        [Obsolete("Use DataSet property instead.")]
        public DataSet SalesOrderDataSet
        {
            get { return this.myDataSet; }
        }
        public override bool IsTransfered
        {
            // Queries the database on each read using DocKey, so the result is not cached and may
            // change between reads.
            get { return DocumentTransferHelper.IsSOTransfered(this.myCommand.DBSetting, this.DocKey); }
        }
        #endregion


        #region Private/Protected/Internal Methods
        /// <summary>
        /// Lets a subscriber veto or confirm a processing-status update for docNo; with no
        /// subscriber the answer is true.
        /// </summary>
        internal bool UpdateProcessingStatus(object obj, DBSetting dbSetting, string docNo)
        {
            if (this.UpdateProcessingStatusEvent != null)
                return this.UpdateProcessingStatusEvent(obj, dbSetting, docNo);
            else
                return true;
        }


        /// <exclude/>
        private bool ShowOverTransferedQty(DataView dv, bool askConfirmation)
        {
            // Passes the over-transferred rows and the confirmation flag to the subscriber; with
            // no subscriber it returns true, so the save goes on.
            if (this.ConfirmOverTransferedQtyEvent != null)
                return this.ConfirmOverTransferedQtyEvent(this.myDBSetting, dv, askConfirmation);
            else
                return true;
        }
        

        public bool IsBFProcessing(DataRow row)
        {
            // Needs a DtlKey convertible to long and an ItemCode column on the row; the check
            // itself runs against the database.
            return SalesCommonFunction.CheckItemIsTransferedToBF(this.myCommand.DBSetting, Convert.ToInt64(row["DtlKey"]), row["ItemCode"].ToString());
        }       
        #endregion

        #region Save
        /// <summary>
        /// Called before a cancel and throws on the first match, in the order PO (partial),
        /// assembly order (partial), purchase request, delivery request, assembly order request.
        /// Only the first blocking target is reported, through its localized name in the exception.
        /// </summary>
        protected override void CanCancelDocument()
        {
            if (DocumentTransferHelper.IsSOPartialTransferedToPO(this.myCommand.DBSetting, this.DocKey))
            {
                throw new SOTransferedToDocumentNotAllowToCancelException(Localizer.GetString(SalesOrderStringId.Code_PurchaseOrder));
            }

            if (DocumentTransferHelper.IsSOPartialTransferedToAO(this.myCommand.DBSetting, this.DocKey))
            {
                throw new SOTransferedToDocumentNotAllowToCancelException(Localizer.GetString(SalesOrderStringId.Code_StockAssemblyOrder));
            }

            if (DocumentTransferHelper.IsSOTransferedToPurchaseRequest(this.myCommand.DBSetting, this.DocKey))
            {
                throw new SOTransferedToDocumentNotAllowToCancelException(Localizer.GetString(SalesOrderStringId.Code_PurchaseRequest));
            }
            if (DocumentTransferHelper.IsSOTransferedToDeliveryRequest(this.myCommand.DBSetting, this.DocKey))
            {
                throw new SOTransferedToDocumentNotAllowToCancelException(Localizer.GetString(SalesOrderStringId.Code_DeliveryRequest));
            }

            if (DocumentTransferHelper.IsSOTransferedToAssemblyOrderRequest(this.myCommand.DBSetting, this.DocKey))
            {
                throw new SOTransferedToDocumentNotAllowToCancelException(Localizer.GetString(SalesOrderStringId.Code_StockAssemblyOrderRequest));
            }
        }

        /// <summary>
        /// Steps run in order: base save, package validation, over-transfer confirmation,
        /// transferred-quantity check, debtor lock, currency and tax rates, per-row checks, credit
        /// control, tax-type consistency, then audit stamping and SaveData. Any exception before
        /// SaveData leaves the action unchanged.
        /// </summary>
        protected override void InternalSave()
        {
            // The base save runs first, so every check below sees the rows after the base logic
            // has finished with them.
            base.InternalSave();
            DataRow row = this.MasterRow;
            //check package master/detail item code validity
            ItemPackageHelper.ValidateItemPackage(this.myDBSetting, this.DataTableDetail, this.DataTablePackageDetail,
                                                 (DateTime)this.DocDate, true, true);

            // A non-null table lists the rows whose quantity exceeds what can be transferred; null
            // skips the confirmation entirely.
            DataTable dtOver = PartialTransferHelper.GetOverTransferTable(this.myCommand.DBSetting, this.DataTableDetail, row);
            if (dtOver != null)
            {
                // The registry flag goes to the handler as askConfirmation, and the handler
                // decides whether to prompt or only show the rows.
                bool askConfirmation = this.myCommand.DBReg.GetBoolean(new RegistryID.Misc.AllowOverTransferOfQtyFromQT());
                if (!this.ShowOverTransferedQty(dtOver.DefaultView, askConfirmation))
                {
                    // Aborting here stops the save before any audit field is written or SaveData
                    // runs.
                    throw new AbortException();
                }
            }

            //if config "Allow over transfer of quantity" not selected
            if (!myCommand.DBReg.GetBoolean(new RegistryID.Misc.AllowOverTransferOfQtyFromSO()))
            {
                //check validity of qty in detail not less than total transfered qty
                PartialTransferHelper.CheckIfQtyLessThanTransferedQty(this.mydtDetail);
            }

            // RowState is tested first because the Original version exists only on a modified row,
            // and reading it on an added row throws. A new order may therefore pick any debtor,
            // and an existing one may change debtor only while it has no transfers.
            if (myRow.RowState == DataRowState.Modified &&
                DocumentTransferHelper.IsSOTransfered(this.myCommand.DBSetting, this.DocKey) &&
                myRow["DebtorCode"].ToString() != myRow["DebtorCode", DataRowVersion.Original].ToString())
            {
                throw new TransferedDocNotAllowToChangeDebtorException();
            }

            //handle currency code and rate
            if (CurrencyCode == myGeneralSetting.LocalCurrencyCode && CurrencyRate != 1)
            {
                // A document in local currency always carries rate 1; for example, a rate of 4.2
                // left on a local-currency order is reset to 1.
                CurrencyRate = 1;
            }

            // When the tax base is local (or not set), the tax rate follows the document rate
            // unless the registry allows them to differ. For example, CurrencyRate 4.2 and
            // ToTaxCurrencyRate 4.0 become 4.2 and 4.2.
            if (myCommonCommand.TaxBaseCurrencyCode.Length == 0 || myCommonCommand.TaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
            {
                // This test reads the registry through myDBReg, while the other registry reads in
                // this method go through myCommand.DBReg.
                if (this.ToTaxCurrencyRate != this.CurrencyRate && (!this.myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate())))
                {
                    this.ToTaxCurrencyRate = this.CurrencyRate;
                }
            }
            // When the document is already in the tax currency (an empty tax base counts as
            // local), no conversion to tax currency is needed, so the rate is forced to 1. This
            // runs after the block above and overrides it.
            if ((myCommonCommand.TaxBaseCurrencyCode.Length == 0 && CurrencyCode == myGeneralSetting.LocalCurrencyCode) ||
                (myCommonCommand.TaxBaseCurrencyCode == CurrencyCode))
            {
                if (this.ToTaxCurrencyRate != 1)
                {
                    this.ToTaxCurrencyRate = 1;
                }
            }
            //check Qty vs FOCQty
            foreach (DataRow drDtl in GetValidDetailRows())
            {
                // Only valid detail rows are checked, and the first failing row ends the save with
                // its exception.
                decimal qty = Convert.ToDecimal(drDtl["Qty"]);
                decimal focQty = Convert.ToDecimal(drDtl["FOCQty"]);
                // Negative quantity is tested before negative FOC quantity, so a row with both
                // negative reports the quantity error.
                if (qty < 0)
                {
                    throw new NotAllowNegativeQuantityException();
                }
                if (focQty < 0)
                {
                    throw new NotAllowNegativeFOCQuantityException();
                }
                if ((qty > 0 && focQty < 0) || (qty < 0 && focQty > 0))
                {
                    throw new QtyAndFOCQtyMustHaveSameSignException();
                }

                // Rows with no ItemCode may have no location, while every row with an item code
                // must have one.
                if (drDtl["ItemCode"] != DBNull.Value && drDtl["Location"] == DBNull.Value)
                {
                    throw new LocationNotAllowDBNullException();
                }

                // The discount text is checked per row; the item code is passed so that a failure
                // can name the row's item.
                CommonFunction.CheckDiscountFormat(drDtl["Discount"].ToString(), drDtl["ItemCode"].ToString());
            }

            
            // Credit control runs only after every row has passed its checks.
            this.CheckCreditControl();


            // Checks tax types across both the detail and the package detail tables for value
            // discounts.
            if (!InvoicingHelper.CheckIsValueDiscountTaxType(this.mydtDetail, this.mydtPackageDetail))
            {
                throw new TaxTypeNotConsistentBug();
            }

            // The audit writes below are made as one edit of the master row and committed at
            // EndEdit, before SaveData reads the row.
            row.BeginEdit();

            // A new document is always stamped, while an edit keeps the stored values only when
            // myKeepLastModifiedInfo is set. Server time is used so that the client clock does not
            // matter.
            if (!(this.myKeepLastModifiedInfo) || (this.myAction == Action.New))
            {
                row["LastModifiedUserID"] = this.myUserAuthentication.LoginUserID;
                row["LastModified"] = this.myDBSetting.GetServerTime();
            }
            // On a new document these copy the stamps just written above, so CreatedTimeStamp
            // equals LastModified and CreatedUserID equals the login user.
            if (Convert.ToDateTime(row["CreatedTimeStamp"]) == DateTime.MinValue)
            {
                row["CreatedTimeStamp"] = row["LastModified"];
            }
            if (row["CreatedUserID"].ToString().Length == 0)
            {
                row["CreatedUserID"] = row["LastModifiedUserID"];
            }

            // Counts saves; for example, a stored value of 3 becomes 4 on this save.
            row["LastUpdate"] = Convert.ToInt32(row["LastUpdate"]) + 1;

            row.EndEdit();

            // After a successful save the document counts as an edit, so a later InternalSave
            // takes the edit path and AddPartialTransferDetail is refused. If SaveData throws, the
            // action stays as it was.
            this.myCommand.SaveData(this);
            this.myAction = Action.Edit;
        }
        #endregion

        // detail
        public SalesOrderDetail AddDetail()
        {
            // A null from the base helper is passed on to the caller unchanged; otherwise the new
            // row is wrapped in a SalesOrderDetail.
            InvoicingCommonDetailRecord detail = this.InternalAddNormalDetail();
            if (detail == null)
                return null;
            return new SalesOrderDetail(myDBSetting, detail.DataRow);
        }

        /// <summary>
        /// The index is handed to the base helper, which decides where the row goes relative to the
        /// existing rows.
        /// </summary>
        public SalesOrderDetail InsertDetailBefore(int index)
        {
            InvoicingCommonDetailRecord detail = this.InternalInsertNormalDetailBefore(index);
            if (detail == null)
                return null;
            return new SalesOrderDetail(myDBSetting, detail.DataRow);
        }

        /// <summary>
        /// Despite the name, the subtotal row is inserted before index and not appended.
        /// </summary>
        public SalesOrderDetail AddSubTotalDetail(int index)
        {
            InvoicingCommonDetailRecord detail = this.InternalInsertSubTotalDetailBefore(index);
            if (detail == null)
                return null;
            return new SalesOrderDetail(myDBSetting, detail.DataRow);
        }

        /// <summary>
        /// The discount is given as a percentage; AddValueDiscountDetail is the fixed-amount form
        /// with the same parameter order.
        /// </summary>
        public SalesOrderDetail AddDiscountDetail(string description, decimal discountPercentage, string taxType, int index)
        {
            InvoicingCommonDetailRecord detail = this.InternalInsertDiscountByPercentDetailBefore(index, description, discountPercentage, taxType);
            if (detail == null)
                return null;
            return new SalesOrderDetail(myDBSetting, detail.DataRow);
        }

        public SalesOrderDetail AddValueDiscountDetail(string description, decimal discountValue, string taxType, int index)
        {
            InvoicingCommonDetailRecord detail = this.InternalInsertDiscountByValueDetailBefore(index, description, discountValue, taxType);
            if (detail == null)
                return null;
            return new SalesOrderDetail(this.myDBSetting, detail.DataRow);
        }

        public SalesOrderDetail EditDetail(long dtlKey)
        {
            // Looks up the row by DtlKey; null is returned when the base helper finds no editable
            // row.
            InvoicingCommonDetailRecord detail = this.InternalEditDetail(dtlKey);
            if (detail == null)
                return null;
            return new SalesOrderDetail(myDBSetting, detail.DataRow);
        }

        public override bool DeleteDetail(long dtlKey)
        {
            // Once the order has a transferred amount above zero, only rows added since loading
            // can be deleted. A missing or already deleted row returns false, and a stored row
            // throws. For example, with TransferedAmt 150 and an Unchanged row, the call throws;
            // with TransferedAmt 0 the base decides.
            if (this.TransferedAmt.HasValue && TransferedAmt > 0.0m)
            {
                DataRow row = this.mydtDetail.Rows.Find(dtlKey);
                if (row == null || row.RowState == DataRowState.Deleted)
                    return false;
                if (row.RowState != DataRowState.Added)
                {
                    throw new UnableToDeleteValueTransferredItemException("IV");
                }
            }
            return base.DeleteDetail(dtlKey);
        }

        // item package
        public SalesOrderDetail AddPackage(long packageDocKey)
        {
            // Adds a package by its document key; the overload below takes a package code.
            InvoicingCommonDetailRecord detail = this.InternalAddPackage(packageDocKey);
            if (detail == null)
                return null;
            return new SalesOrderDetail(this.myDBSetting, detail.DataRow);
        }

        public SalesOrderDetail AddPackage(string itemPackageCode)
        {
            InvoicingCommonDetailRecord detail = this.InternalAddPackage(itemPackageCode);
            if (detail == null)
                return null;
            return new SalesOrderDetail(this.myDBSetting, detail.DataRow);
        }
        public InvoicingPackageDetailRecord AddPackageDetail(long dtlKey)
        {
            // Returns the base record as it is, without wrapping it in a SalesOrder type.
            return base.InternalAddPackageDetail(dtlKey);
        }

        public InvoicingPackageDetailRecord InsertPackageDetailBefore(long dtlKey, int index)
        {
            return base.InternalInsertPackageDetailBefore(dtlKey, index);
        }

        public override void DeletePackageDetail(long dtlKey)
        {
            // Same rule as DeleteDetail, but a missing or already deleted package row just returns
            // with no result.
            if (this.TransferedAmt.HasValue && TransferedAmt > 0.0m)
            {
                DataRow row = this.mydtPackageDetail.Rows.Find(dtlKey);
                if (row == null || row.RowState == DataRowState.Deleted)
                    return;
                if (row.RowState != DataRowState.Added)
                {
                    throw new UnableToDeleteValueTransferredItemException("IV");
                }
            }
            base.DeletePackageDetail(dtlKey);
        }

        //partial transfer
        public SalesOrderPartialTransferDetail AddPartialTransferDetail(string fromDocType, long fromDocDtlKey, bool transferMaster)
        {
            // Only quotation rows ("QT") can be partly transferred in, and only into a document
            // that has not yet been saved.
            if (fromDocType != "QT")
            {
                throw new ArgumentException("fromDocType must be QT.");
            }
            if (this.myAction == Action.Edit)
            {
                throw new AppException(Localizer.GetString(SalesOrderStringId.ErrorMessage_UnableAddPartialTransfer));
            }
            // The new row is placed after the last valid row's sequence.
            int seq = SeqUtils.GetLastSeq(GetValidDetailRows());
            return this.InternalAddPartialTransferDetail(seq, fromDocType, fromDocDtlKey, transferMaster);
        }

        private SalesOrderPartialTransferDetail InternalAddPartialTransferDetail(int seq, string fromDocType, long fromDocDtlKey, bool transferMaster)
        {
            // The row is created at seq from the source detail, then wrapped together with the
            // master table and the transferMaster flag.
            DataRow row = this.InternalAddPartialTransferDetailAt(seq, fromDocType, fromDocDtlKey);
            SalesOrderPartialTransferDetail result = SalesOrderPartialTransferDetail.Create(this.mydtMaster, row, myCommand.DBSetting, transferMaster);

            // When the new row came from a package, the package detail rows are also copied from
            // the source detail key to the new one.
            if (row["PackageDocKey"] != DBNull.Value)
            {
                TransferFrom transferFrom = TransferHelper.DocumentTypeToTransferFrom(fromDocType);
                this.PerformItemPackageTransfer(transferFrom, result.FromDocDtlKey, result.DtlKey, true);
            }

            return result;
        }

        // events
        /// <exclude/>
        protected internal override bool RunBeforeEditEvent()
        {
            // Scripts are called by method name together with the args' runtime type; a script
            // that sets Cancel makes this return false and blocks the edit.
            SalesOrderBeforeEditEventArgs e = new SalesOrderBeforeEditEventArgs(this);
            this.ScriptObject.RunMethod("BeforeEdit", new Type[] { e.GetType() }, new object[] { e });

            return !e.Cancel;
        }

        /// <exclude/>
        protected override void RunDetailColumnChangedEvent(DataColumnChangeEventArgs e)
        {
            // Passes the changed column's name and row to the script's OnDetailColumnChanged.
            SalesOrderDetailColumnChangedEventArgs args = new SalesOrderDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
            this.ScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <exclude/>
        protected override void RunMasterColumnChangedEvent(DataColumnChangeEventArgs e)
        {
            // Only the column name and the document are passed; the master row is reached through
            // the document.
            SalesOrderMasterColumnChangedEventArgs args = new SalesOrderMasterColumnChangedEventArgs(e.Column.ColumnName, this);
            this.ScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <exclude/>
        protected override void RunNewDetailEvent(DataRow row)
        {
            // Called after a new detail row exists, so the script can fill in its values.
            SalesOrderNewDetailEventArgs e = new SalesOrderNewDetailEventArgs(this, row);
            this.ScriptObject.RunMethod("OnNewDetail", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <exclude/>
        protected override void RunDetailDeletingEvent(DataRow row)
        {
            // Raised before the row is removed, so the script still sees its values.
            SalesOrderDetailDeletingEventArgs e = new SalesOrderDetailDeletingEventArgs(this, row);

            this.ScriptObject.RunMethod("OnDetailDeleting", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <exclude/>
        protected override void RunDetailDeletedEvent()
        {
            // Carries only the document, because by this point the row is gone.
            SalesOrderDetailDeletedEventArgs e = new SalesOrderDetailDeletedEventArgs(this);
            this.ScriptObject.RunMethod("OnDetailDeleted", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <exclude/>
        protected override void RunNewItemPackageEvent(DataRow row, DataRow[] packageDetailRows)
        {
            // The script receives the parent row and the package detail rows created for it.
            SalesOrderNewItemPackageEventArgs e = new SalesOrderNewItemPackageEventArgs(this, row, packageDetailRows);
            this.ScriptObject.RunMethod("OnNewItemPackage", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <exclude/>
        protected override void RunAssignNewItemPackageDetailEvent(DBSetting dbSetting, DataRow packageMasterRow, DataRow packageDetailRow, ItemPackageMaintainanceDetail ipDetail)
        {
            // The package detail row is wrapped in a SalesOrderPackageDetailRecord so the script
            // works with typed fields and the maintenance detail it came from.
            SalesOrderAssignNewItemPackageDetailEventArgs e = new SalesOrderAssignNewItemPackageDetailEventArgs(this, packageMasterRow, 
                new SalesOrderPackageDetailRecord(dbSetting, packageDetailRow), ipDetail);
            this.ScriptObject.RunMethod("OnAssignNewItemPackageDetail", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <exclude/>
        protected override void RunPackageDetailColumnChangedEvent(DataColumnChangeEventArgs e, DataRow parentRow)
        {
            // Also passes the parent detail row, so the script can relate a package line to its
            // package.
            SalesOrderPackageDetailColumnChangedEventArgs args = new SalesOrderPackageDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row, parentRow);
            this.ScriptObject.RunMethod("OnPackageDetailColumnChanged", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <exclude/>
        protected override bool RunBeforeNewDetailEvent()
        {
            // A script that sets Cancel stops the new detail row from being created.
            SalesOrderBeforeNewDetailEventArgs e = new SalesOrderBeforeNewDetailEventArgs(this);
            this.ScriptObject.RunMethod("BeforeNewDetail", new Type[] { e.GetType() }, new object[] { e });
            return !e.Cancel;
        }

        /// <exclude/>
        protected override bool RunBeforeNewPackageDetailEvent()
        {
            // Same as BeforeNewDetail, but for package detail rows.
            SalesOrderBeforeNewPackageDetailEventArgs e = new SalesOrderBeforeNewPackageDetailEventArgs(this);
            this.ScriptObject.RunMethod("BeforeNewPackageDetail", new Type[] { e.GetType() }, new object[] { e });
            return !e.Cancel;
        }

        /// <exclude/>
        protected override void RunNewPackageDetailEvent(DataRow row, DataRow parentRow)
        {
            // Passes the new package row and its parent detail row.
            SalesOrderNewPackageDetailEventArgs e = new SalesOrderNewPackageDetailEventArgs(this, row, parentRow);
            this.ScriptObject.RunMethod("OnNewPackageDetail", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <exclude/>
        protected override void RunPackageDetailDeletingEvent(DataRow row, DataRow parentRow)
        {
            // Raised before the package row is removed, with its parent row.
            SalesOrderPackageDetailDeletingEventArgs e = new SalesOrderPackageDetailDeletingEventArgs(this, row, parentRow);
            this.ScriptObject.RunMethod("OnPackageDetailDeleting", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <exclude/>
        protected override void RunPackageDetailDeletedEvent()
        {
            // Carries only the document, after the package row has been removed.
            SalesOrderPackageDetailDeletedEventArgs e = new SalesOrderPackageDetailDeletedEventArgs(this);
            this.ScriptObject.RunMethod("OnPackageDetailDeleted", new Type[] { e.GetType() }, new object[] { e });
        }

        protected override void RunPartialTransferEvent(DataRow newRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            // Gives the script the new row and both source rows, so it can copy extra fields
            // across.
            SalesOrderPartialTransferEventArgs e = new SalesOrderPartialTransferEventArgs(this, newRow, fromDocType, fromDetailRow, fromMasterRow);
            this.ScriptObject.RunMethod("OnPartialTransfer", new Type[] { e.GetType() }, new object[] { e });
        }

        protected override void RunFullTransferOption1Event(DataRow newRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            // The three full-transfer options pass less and less source context: option 1 the
            // detail and master rows, option 2 only the master row, option 3 only the source type.
            SalesOrderFullTransferOption1EventArgs e = new SalesOrderFullTransferOption1EventArgs(this, newRow, fromDocType, fromDetailRow, fromMasterRow);
            this.ScriptObject.RunMethod("OnFullTransferOption1", new Type[] { e.GetType() }, new object[] { e });
        }

        protected override void RunFullTransferOption2Event(DataRow newRow, string fromDocType, DataRow fromMasterRow)
        {
            SalesOrderFullTransferOption2EventArgs e = new SalesOrderFullTransferOption2EventArgs(this, newRow, fromDocType, fromMasterRow);
            this.ScriptObject.RunMethod("OnFullTransferOption2", new Type[] { e.GetType() }, new object[] { e });
        }

        protected override void RunFullTransferOption3Event(DataRow newRow, string fromDocType)
        {
            SalesOrderFullTransferOption3EventArgs e = new SalesOrderFullTransferOption3EventArgs(this, newRow, fromDocType);
            this.ScriptObject.RunMethod("OnFullTransferOption3", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <exclude/>
        protected override bool RunCalcSubTotalEvent(DataRow row)
        {
            SalesOrderCalcSubTotalEventArgs e = new SalesOrderCalcSubTotalEventArgs(this, row);

            this.ScriptObject.RunMethod("CalcSubTotal", new Type[] { e.GetType() }, new object[] { e });
            // Handled true tells the caller that the script worked out the subtotal itself.
            return e.Handled;
        }

        /// <exclude/>
        public DBString ToDocType
        {
            get { return Convert.ToDBString(this.myRow["ToDocType"]); }
        }

        /// <include file='../InvoicingDocuments.xml' path='Documentation/MasterRecord/Member[@name="CanTransferByValue"]/summary/*'/>
        public bool CanTransferByValue
        {
            // The flag is stored as text in the row and converted with TextToBoolean and
            // BooleanToText in both directions.
            get { return Convert.TextToBoolean(this.myRow["CanTransferByValue"]); }
            set { this.myRow["CanTransferByValue"] = Convert.BooleanToText(value); }
        }

        /// <include file='../InvoicingDocuments.xml' path='Documentation/MasterRecord/Member[@name="Transferable"]/summary/*'/>
        public bool Transferable
        {
            get { return Convert.TextToBoolean(this.myRow["Transferable"]); }
            set { this.myRow["Transferable"] = Convert.BooleanToText(value); }
        }

        /// <include file='../InvoicingDocuments.xml' path='Documentation/MasterRecord/Member[@name="TransferedAmt"]/summary/*'/>
        public DBDecimal TransferedAmt
        {
            // Read-only; DeleteDetail and DeletePackageDetail check HasValue before comparing it
            // to zero.
            get { return Convert.ToDBDecimal(this.myRow["TransferedAmt"]); }
        }

        /// <include file='../InvoicingDocuments.xml' path='Documentation/MasterRecord/Member[@name="CalcDiscountOnUnitPrice"]/summary/*'/>
        public bool CalcDiscountOnUnitPrice
        {
            get { return Convert.TextToBoolean(this.myRow["CalcDiscountOnUnitPrice"]); }
            set { this.myRow["CalcDiscountOnUnitPrice"] = Convert.BooleanToText(value); }
        }
    }

    /// <summary>
    /// Wraps a detail row produced by this document's add methods and exposes the underlying
    /// DataRow.
    /// </summary>
    public class SalesOrderDetail : SalesOrderDetailRecord
    {
        internal SalesOrderDetail(DBSetting dbSetting, DataRow row) : base(dbSetting, row) { }

        /// <summary>
        /// Gets the DataRow object that represents the SalesOrderDetail.
        ///	</summary>
        public DataRow DetailRow
        {
            get { return this.myRow; }
        }
    }

    /// <summary>
    /// Master-row fields shared by the sales order record types, read from and written to the row
    /// given at construction.
    /// </summary>
    public class SalesOrderCommonMasterRecord : SalesCommonMasterRecord
    {
        internal SalesOrderCommonMasterRecord(DBSetting dbSetting, DataRow row) : base(dbSetting, row) { }
        // master
        /// <include file='../InvoicingDocuments.xml' path='Documentation/MasterRecord/Member[@name="Transferable"]/summary/*'/>
        public bool Transferable
        {
            get { return Convert.TextToBoolean(this.myRow["Transferable"]); }
            set { this.myRow["Transferable"] = Convert.BooleanToText(value); }
        }

        /// <include file='../InvoicingDocuments.xml' path='Documentation/MasterRecord/Member[@name="ToDocType"]/summary/*'/>
        public DBString ToDocType
        {
            get { return Convert.ToDBString(this.myRow["ToDocType"]); }
        }

        /// <include file='../InvoicingDocuments.xml' path='Documentation/MasterRecord/Member[@name="CalcDiscountOnUnitPrice"]/summary/*'/>
        public bool CalcDiscountOnUnitPrice
        {
            get { return Convert.TextToBoolean(this.myRow["CalcDiscountOnUnitPrice"]); }
            set { this.myRow["CalcDiscountOnUnitPrice"] = Convert.BooleanToText(value); }
        }
    }

    /// <summary>
    /// Record view over a SalesOrder whose detail list is an array taken at construction.
    /// </summary>
    public class SalesOrderRecord : SalesOrderCommonMasterRecord
    {
        private SalesOrder mySalesOrder;
        protected DataRow[] myDetailRows;

        #region Constructor
        internal SalesOrderRecord(SalesOrder doc)
            : base(doc.Command.DBSetting, doc.MasterRow)
        {
            this.mySalesOrder = doc;
            // Index-based members use this array, which is refreshed only after an add or delete
            // made through this record; rows changed directly on the SalesOrder show up only after
            // such a refresh.
            this.myDetailRows = doc.GetValidDetailRows();
        }
        #endregion

        public SalesOrderDetailRecord GetDetailRecord(int index)
        {
            // No range check here, so an index outside the cached array throws
            // IndexOutOfRangeException.
            return new SalesOrderDetailRecord(this.DBSetting, myDetailRows[index]);
        }

        public SalesOrderDetailRecord NewDetail()
        {
            // Goes through SalesOrder.AddDetail so the base add logic and script events run, then
            // refreshes the cached rows.
            SalesOrderDetail detail = mySalesOrder.AddDetail();
            if (detail == null)
                return null;
            this.myDetailRows = mySalesOrder.GetValidDetailRows();
            return new SalesOrderDetailRecord(this.DBSetting, detail.DetailRow);
        }

        public bool DeleteDetailRecord(int index)
        {
            // For example, with 3 cached rows, index 3 or -1 throws ArgumentException before any
            // delete is tried.
            if (index < 0 || index >= myDetailRows.Length)
            {
                throw new ArgumentException("index not in valid range.");
            }
            long dtlKey = Convert.ToInt64(myDetailRows[index]["DtlKey"]);
            // The cache is refreshed only when the document reports that the row was deleted; on
            // false the array is left unchanged.
            if (mySalesOrder.DeleteDetail(dtlKey))
            {
                myDetailRows = mySalesOrder.GetValidDetailRows();
                return true;
            }
            return false;
        }

        public bool DeleteDetailRecordByDtlKey(long dtlKey)
        {
            // Same as DeleteDetailRecord, but by key, with no range check on the cached array.
            if (mySalesOrder.DeleteDetail(dtlKey))
            {
                this.myDetailRows = mySalesOrder.GetValidDetailRows();
                return true;
            }
            return false;
        }

        public void SetDocNoFormatName(string formatName)
        {
            // Sets the format name used for the document number.
            this.mySalesOrder.DocNoFormatName = formatName;
        }

        public int DetailCount
        {
            // Counts the cached array, not the live rows in the document.
            get { return myDetailRows.Length; }
        }
        public bool IsInPartialTransfer()
        {
            // Delegates to the wrapped document, so this reflects its current state and not the
            // cached rows.
            return this.mySalesOrder.IsInPartialTransfer();
        }
        public bool IsInFullTransfer()
        {
            return this.mySalesOrder.IsInFullTransfer();
        }
        public object UserData
        {
            // Stored on the SalesOrder itself, so every record over the same document shares it.
            get { return mySalesOrder.UserData; }
            set { mySalesOrder.UserData = value; }
        }
    }

    /// <summary>
    /// Typed view over one sales order detail row, adding purchase-order, delivery and transfer
    /// columns.
    /// </summary>
    public class SalesOrderDetailRecord : SalesCommonDetailRecord
    {
        internal SalesOrderDetailRecord(DBSetting dbSetting, DataRow row) : base(dbSetting, row) { }
        //detail
        /// <include file='../InvoicingDocuments.xml' path='Documentation/DetailRecord/Member[@name="YourPONo"]/summary/*'/>
        public DBString YourPONo
        {
            get { return Convert.ToDBString(this.myRow["YourPONo"]); }
            set { this.myRow["YourPONo"] = Convert.ToDBObject(value); }
        }
        /// <include file='../InvoicingDocuments.xml' path='Documentation/DetailRecord/Member[@name="YourPODate"]/summary/*'/>
        public DBDateTime YourPODate
        {
            get { return Convert.ToDBDateTime(this.myRow["YourPODate"]); }
            set
            {
                // Only the date part is stored; for example, 14:30 on a given day is saved as
                // midnight of that day, and no value stores DBNull.
                if (value.HasValue)
                    this.myRow["YourPODate"] = Convert.ToDBObject(((DateTime)value).Date);
                else
                    this.myRow["YourPODate"] = DBNull.Value;
            }
        }
        /// <include file='../InvoicingDocuments.xml' path='Documentation/DetailRecord/Member[@name="DeliveryDate"]/summary/*'/>
        public DBDateTime DeliveryDate
        {
            get { return Convert.ToDBDateTime(this.myRow["DeliveryDate"]); }
            set
            {
                // Same date-only rule as YourPODate.
                if (value.HasValue)
                    this.myRow["DeliveryDate"] = Convert.ToDBObject(((DateTime)value).Date);
                else
                    this.myRow["DeliveryDate"] = DBNull.Value;
            }
        }
        /// <include file='../InvoicingDocuments.xml' path='Documentation/DetailRecord/Member[@name="EstimatedDeliveryDate"]/summary/*'/>
        public DBString EstimatedDeliveryDate
        {
            // Held as free text, not as a date.
            get { return Convert.ToDBString(this.myRow["EstimatedDeliveryDate"]); }
            set { this.myRow["EstimatedDeliveryDate"] = Convert.ToDBObject(value); }
        }

        /// <include file='../InvoicingDocuments.xml' path='Documentation/DetailRecord/Member[@name="Transferable"]/summary/*'/>
        public bool Transferable
        {
            get { return Convert.TextToBoolean(this.myRow["Transferable"]); }
            set { this.myRow["Transferable"] = Convert.BooleanToText(value); }
        }

        /// <include file='../InvoicingDocuments.xml' path='Documentation/DetailRecord/Member[@name="FromDocType"]/summary/*'/>
        public DBString FromDocType
        {
            // FromDocType, FromDocNo and FromDocDtlKey describe the source row of a transfer and
            // can only be read here.
            get { return Convert.ToDBString(this.myRow["FromDocType"]); }
        }
        /// <include file='../InvoicingDocuments.xml' path='Documentation/DetailRecord/Member[@name="FromDocNo"]/summary/*'/>
        public DBString FromDocNo
        {
            get { return Convert.ToDBString(this.myRow["FromDocNo"]); }
        }
        /// <include file='../InvoicingDocuments.xml' path='Documentation/DetailRecord/Member[@name="FromDocDtlKey"]/summary/*'/>
        public long FromDocDtlKey
        {
            get { return Convert.ToInt64(this.myRow["FromDocDtlKey"]); }
        }
        /// <include file='../InvoicingDocuments.xml' path='Documentation/DetailRecord/Member[@name="TransferedQty"]/summary/*'/>
        public DBDecimal TransferedQty
        {
            // TransferedQty, TransferedAOQty and FOCTransferedQty can only be read here; they
            // record how much of this row has already been transferred.
            get { return Convert.ToDBDecimal(this.myRow["TransferedQty"]); }
        }
        /// <include file='../InvoicingDocuments.xml' path='Documentation/DetailRecord/Member[@name="TransferedAOQty"]/summary/*'/>
        public DBDecimal TransferedAOQty
        {
            get { return Convert.ToDBDecimal(this.myRow["TransferedAOQty"]); }
        }
        /// <include file='../InvoicingDocuments.xml' path='Documentation/DetailRecord/Member[@name="FOCTransferedQty"]/summary/*'/>
        public DBDecimal FOCTransferedQty
        {
            get { return Convert.ToDBDecimal(this.myRow["FOCTransferedQty"]); }
        }
    }
}
