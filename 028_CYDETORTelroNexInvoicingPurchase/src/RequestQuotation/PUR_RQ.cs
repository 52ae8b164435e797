/*
 * Implements the request-for-quotation purchase document and the typed record views that scripts
 * and callers use to read and edit it. RequestQuotation inherits editing from PurchaseDocument and
 * overrides the save step: it validates the detail rows, normalises currency and tax rates, stamps
 * audit columns on the master row and then hands itself to RequestQuotationCommand.SaveData. Each
 * detail-adding method delegates to a base Internal* helper and wraps the resulting DataRow in a
 * RequestQuotationDetail. Event hooks build a typed args object and call the script method of that
 * name; the BeforeEdit, BeforeNewDetail and BeforeNewPackageDetail hooks let the script veto
 * through Cancel. The record classes are property views over DataRows that store booleans as text,
 * and RequestQuotationRecord keeps a cached array of valid detail rows that it refreshes after its
 * own adds and deletes.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Xml.Schema;
using System.Windows.Forms;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Stock.ItemPackage;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation
{
    /// <summary>
    /// Passes "RQ" as the document type code to the base document. Reads and writes of master
    /// fields go through myRow, which the base class owns.
    /// </summary>
    public class RequestQuotation : PurchaseDocument, CYDETOR.TelroNex.Document.IImportExport
	{
		/// <summary>
		/// Typed reference to the command, so SaveData and DBSetting can be reached without a cast.
		/// It is cleared on dispose, so it must not be used after that.
		/// </summary>
		private RequestQuotationCommand myCommand;
        
		#region Constructor
        /// <summary>
        /// Stores the name "RequestQuotation" in the base field named for period-lock exceptions,
        /// alongside the command, dataset and starting action.
        /// </summary>
        internal RequestQuotation (RequestQuotationCommand command, DataSet ds, Action aAction): base("RQ", command, ds, aAction)
		{
			myCommand = command;
			myFunctionNameForPeriodLockException = "RequestQuotation";
		}
		#endregion
    
        /// <summary>
        /// Drops only the command reference, and only on an explicit dispose, before the base
        /// releases its own resources.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (disposing)
            {
				myCommand = null;
            }            
            base.Dispose (disposing);
        }
    
 		public RequestQuotationCommand RequestQuotationCommand
		{
			get { return myCommand; }
		}
	
		/// <summary>
		/// Asks DocumentTransferHelper on every read, using the current DocKey. Nothing is cached,
		/// so each access costs a lookup.
		/// </summary>
		public override bool IsTransfered
		{
			get 
			{			
				return DocumentTransferHelper.IsRQTransfered(RequestQuotationCommand.DBSetting, DocKey);
			}
		}
	
		/// <summary>
		/// Order matters. Base checks run first, then package, quantity, currency and detail
		/// checks, and only then is the master row stamped and saved. A throw from any check leaves
		/// the row unstamped and myAction unchanged. If SaveData throws, the row keeps its new
		/// stamps and LastUpdate, and myAction is still not set to Saved.
		/// </summary>
		protected override void InternalSave ()
		{
			base.InternalSave ();
            // The cast assumes DocDate holds a value, because the package dates are validated
            // against it.
            ItemPackageHelper.ValidateItemPackage(RequestQuotationCommand.DBSetting, DataTableDetail, DataTablePackageDetail, (DateTime) DocDate, false, false);
			
			CommonFunction.CheckIsQtyLessThanTransfered(mydtDetail, "RQ", RequestQuotationCommand.DBSetting);
			
	    	// A document in the local currency is saved with rate 1. For example, a local-currency
	    	// document entered with rate 4.2 is saved with rate 1.
	    	if ((string) CurrencyCode == myGeneralSetting.LocalCurrencyCode && (decimal) CurrencyRate != 1)
			{
				CurrencyRate = (DBDecimal) 1m;
			}
			
            // When no tax base currency is set, or it is the local currency, the tax conversion
            // rate is pulled into line with CurrencyRate. The registry setting
            // AllowDifferentGSTCurrencyRate lets the two rates differ.
            if (myCommonCommand.TaxBaseCurrencyCode.Length == 0 || myCommonCommand.TaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
            {
                if ((decimal) ToTaxCurrencyRate != (decimal) CurrencyRate && ! myDBReg.GetBoolean(new RegistryID.Misc.AllowDifferentGSTCurrencyRate()))
                {
                    ToTaxCurrencyRate = CurrencyRate;
                }
            }
            // Runs after the block above and overrides it. When the document's own currency is the
            // tax currency, the tax rate must be 1. For example, with the tax base set to a
            // foreign currency X and a document in X at rate 4.2, the first block is skipped and
            // this block sets ToTaxCurrencyRate to 1.
            if ((myCommonCommand.TaxBaseCurrencyCode.Length == 0 && (string) CurrencyCode == myGeneralSetting.LocalCurrencyCode) || myCommonCommand.TaxBaseCurrencyCode == (string) CurrencyCode)
            {
                if ((decimal) ToTaxCurrencyRate != 1)
                {
                    ToTaxCurrencyRate = (DBDecimal) 1m; 
                }
            }
            
            // Only rows returned by GetValidDetailRows are checked. A negative quantity is
            // rejected, and a row that has an ItemCode must also have a Location. Rows with no
            // ItemCode are exempt from the location rule.
            foreach (DataRow rowDetail in GetValidDetailRows())
			{
                if (Convert.ToDecimal(rowDetail["Qty"]) < 0)
				    throw new CYDETOR.TelroNex.ContextException.NotAllowNegativeQuantityException();
				if (rowDetail["ItemCode"] != DBNull.Value && rowDetail["Location"] == DBNull.Value)
				{
					throw new LocationNotAllowDBNullException();
				}
			}
						
			// Applies only to an existing row that was edited and has already been transferred; a
			// new document skips this check. Both versions are compared through ToString, so
			// DBNull and an empty code count as equal.
			if (myRow.RowState == DataRowState.Modified && DocumentTransferHelper.IsRQTransfered(RequestQuotationCommand.DBSetting, DocKey) && myRow["CreditorCode"].ToString() != myRow["CreditorCode", DataRowVersion.Original].ToString())
			{
				throw new TransferedDocNotAllowToChangeCreditorException();
			}
			
			// Checks value-discount tax types across both the detail table and the package detail
			// table.
			if (! InvoicingHelper.CheckIsValueDiscountTaxType(mydtDetail, mydtPackageDetail))
			{
				throw new TaxTypeNotConsistentBug();
			}
			
			DataRow rowDocumentInternal = MasterRow;
			
			rowDocumentInternal.BeginEdit();
			
			// Audit stamps use the server clock and the login user. When myKeepLastModifiedInfo is
			// set, they are kept on edits but still written for a new document.
			if (! myKeepLastModifiedInfo || myAction == Action.New)
			{
				rowDocumentInternal["LastModifiedUserID"] = myUserAuthentication.LoginUserID;
				rowDocumentInternal["LastModified"] = myDBSetting.GetServerTime();
			}

			// CreatedTimeStamp copies LastModified. If the previous stamp was kept, the creation
			// time becomes that older value.
			if (Convert.ToDateTime(rowDocumentInternal["CreatedTimeStamp"]) == DateTime.MinValue)
			{
				rowDocumentInternal["CreatedTimeStamp"] = rowDocumentInternal["LastModified"];	
			}
			
			// An empty CreatedUserID copies LastModifiedUserID, which is filled in the same way as
			// the timestamp above.
			if (rowDocumentInternal["CreatedUserID"].ToString().Length == 0)
			{
				rowDocumentInternal["CreatedUserID"] = rowDocumentInternal["LastModifiedUserID"];	
			}
						
			// Counts saves of this document. For example, a row at 3 is written with 4 on this
			// save.
			rowDocumentInternal["LastUpdate"] = Convert.ToInt32(rowDocumentInternal["LastUpdate"]) + 1;
			
			rowDocumentInternal.EndEdit();

			// The command persists the stamped rows. myAction becomes Saved only after SaveData
			// returns.
			myCommand.SaveData(this);
			
			myAction = Action.Saved;
		}

		#region Detail Methods

		/// <summary>
		/// Each detail method passes null through when the base helper returns no record, so
		/// callers must check the result. Otherwise the new row is wrapped in a
		/// RequestQuotationDetail bound to myDBSetting.
		/// </summary>
		public RequestQuotationDetail AddDetail()
		{
            InvoicingCommonDetailRecord record = InternalAddNormalDetail();

			if (record == null)
				return null;

			return new RequestQuotationDetail(myDBSetting, record.DataRow);
		}

		/// <summary>
		/// The new normal line goes before the given position in the detail list.
		/// </summary>
		public RequestQuotationDetail InsertDetailBefore(int index)
		{
            InvoicingCommonDetailRecord record = InternalInsertNormalDetailBefore(index);

			if (record == null)
				return null;
			
			return new RequestQuotationDetail(myDBSetting, record.DataRow);
		}
		
        /// <summary>
        /// Despite the name, this inserts the subtotal line before the given index instead of
        /// appending it.
        /// </summary>
        public RequestQuotationDetail AddSubTotalDetail(int index)
		{
            InvoicingCommonDetailRecord record = InternalInsertSubTotalDetailBefore(index);

			if (record == null)
				return null;
			
			return new RequestQuotationDetail(myDBSetting, record.DataRow);
		}

        /// <summary>
        /// Adds a percentage discount line with its own tax type. InternalSave later checks that
        /// tax type for consistency.
        /// </summary>
        public RequestQuotationDetail AddDiscountDetail(string description, decimal discountPercentage, string taxType, int index)
		{
            InvoicingCommonDetailRecord record = InternalInsertDiscountByPercentDetailBefore(index, description, discountPercentage, taxType); ;

			if (record == null)
				return null;
			
			return new RequestQuotationDetail(myDBSetting, record.DataRow);
		}
		
        /// <summary>
        /// Same as the percentage variant, but the discount is a fixed amount.
        /// </summary>
        public RequestQuotationDetail AddValueDiscountDetail(string description, decimal discountValue, string taxType, int index)
		{
            InvoicingCommonDetailRecord record = InternalInsertDiscountByValueDetailBefore(index, description, discountValue, taxType);

			if (record == null)
				return null;
			
			return new RequestQuotationDetail(myDBSetting, record.DataRow);
		}
		
		/// <summary>
		/// Looks the line up by DtlKey rather than by position.
		/// </summary>
		public RequestQuotationDetail EditDetail(long dtlKey)
		{
			InvoicingCommonDetailRecord record = InternalEditDetail(dtlKey);
			if (record == null)
				return null;
			
			return new RequestQuotationDetail(myDBSetting, record.DataRow);
		}
		
		/// <summary>
		/// Expands a package given by its document key.
		/// </summary>
		public RequestQuotationDetail AddPackage(long packageDocKey)
		{
			InvoicingCommonDetailRecord record = InternalAddPackage(packageDocKey);
			if (record == null)
				return null;
			
			return new RequestQuotationDetail(myDBSetting, record.DataRow);
		}
		
		/// <summary>
		/// Expands a package given by its package code.
		/// </summary>
		public RequestQuotationDetail AddPackage(string itemPackageCode)
		{
			InvoicingCommonDetailRecord record = InternalAddPackage(itemPackageCode);
			
			if (record == null)
				return null;
			
			return new RequestQuotationDetail(myDBSetting, record.DataRow);
		}
		
		/// <summary>
		/// Returns the base package record unwrapped, unlike the detail methods.
		/// </summary>
		public InvoicingPackageDetailRecord AddPackageDetail(long dtlKey)
		{
			return InternalAddPackageDetail(dtlKey);
		}
		
		public InvoicingPackageDetailRecord InsertPackageDetailBefore(long dtlKey, int index)
		{
			return InternalInsertPackageDetailBefore(dtlKey, index);
		}

		#endregion

		# region Event methods
		
		
		/// <summary>
		/// The script may set Cancel, and editing proceeds only when it has not.
		/// </summary>
		protected internal override bool RunBeforeEditEvent ()
		{
			RequestQuotationBeforeEditEventArgs args = new RequestQuotationBeforeEditEventArgs(this);
			
			base.ScriptObject.RunMethod("BeforeEdit", new Type[]{args.GetType()}, new object[]{args});
			
			return ! args.Cancel;
		}
		
		
        /// <summary>
        /// Gives the script the changed column's name and the detail row that raised the change.
        /// </summary>
        protected override void RunDetailColumnChangedEvent (DataColumnChangeEventArgs e)
		{
			RequestQuotationDetailColumnChangedEventArgs args = new RequestQuotationDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
			
			base.ScriptObject.RunMethod("OnDetailColumnChanged", new Type[]{args.GetType()}, new object[]{args});
		}

		/// <summary>
		/// The master variant carries only the column name; the script reads values through
		/// MasterRecord.
		/// </summary>
		protected override void RunMasterColumnChangedEvent(DataColumnChangeEventArgs e)
		{
			RequestQuotationMasterColumnChangedEventArgs args = new RequestQuotationMasterColumnChangedEventArgs(e.Column.ColumnName, this);
			base.ScriptObject.RunMethod("OnMasterColumnChanged", new Type[]{args.GetType()}, new object[]{args});
		}

        protected override void RunNewDetailEvent(DataRow row)
        {
            RequestQuotationNewDetailEventArgs args = new RequestQuotationNewDetailEventArgs(this, row);
            base.ScriptObject.RunMethod("OnNewDetail", new Type[] { args.GetType() }, new object[] { args });
        }
        
        /// <summary>
        /// Fired with the row before removal. The Deleted hook below carries no row, because the
        /// row is gone by then.
        /// </summary>
        protected override void RunDetailDeletingEvent(DataRow row)
        {
            RequestQuotationDetailDeletingEventArgs e = new RequestQuotationDetailDeletingEventArgs(this, row);
            base.ScriptObject.RunMethod("OnDetailDeleting", new Type[] { e.GetType() }, new object[] { e });
        }
        
        protected override void RunDetailDeletedEvent()
        {
            RequestQuotationDetailDeletedEventArgs e = new RequestQuotationDetailDeletedEventArgs(this);
            base.ScriptObject.RunMethod("OnDetailDeleted", new Type[] { e.GetType() }, new object[] { e });
        }
        
        /// <summary>
        /// Passes the new package line together with the detail rows it produced.
        /// </summary>
        protected override void RunNewItemPackageEvent(DataRow row, DataRow[] packageDetailRows)
        {
            RequestQuotationNewItemPackageEventArgs args = new RequestQuotationNewItemPackageEventArgs(this, row, packageDetailRows);
            base.ScriptObject.RunMethod("OnNewItemPackage", new Type[] { args.GetType() }, new object[] { args });
        }
        
        /// <summary>
        /// Wraps the package detail row using the dbSetting passed in, not myDBSetting.
        /// </summary>
        protected override void RunAssignNewItemPackageDetailEvent(DBSetting dbSetting, DataRow packageMasterRow, DataRow packageDetailRow, ItemPackageMaintainanceDetail ipDetail)
        {
            RequestQuotationAssignNewItemPackageDetailEventArgs e = new RequestQuotationAssignNewItemPackageDetailEventArgs(this, packageMasterRow, new RequestQuotationPackageDetailRecord(dbSetting, packageDetailRow), ipDetail);
            base.ScriptObject.RunMethod("OnAssignNewItemPackageDetail", new Type[] { e.GetType() }, new object[] { e });
        }
        
        /// <summary>
        /// Package detail changes also carry the parent package row.
        /// </summary>
        protected override void RunPackageDetailColumnChangedEvent(DataColumnChangeEventArgs e, DataRow parentRow)
        {
            RequestQuotationPackageDetailColumnChangedEventArgs args = new RequestQuotationPackageDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row, parentRow);
            base.ScriptObject.RunMethod("OnPackageDetailColumnChanged", new Type[] { args.GetType() }, new object[] { args });
        }
        
        /// <summary>
        /// A script can block a new detail by setting Cancel, which makes this return false.
        /// </summary>
        protected override bool RunBeforeNewDetailEvent()
        {
            RequestQuotationBeforeNewDetailEventArgs e = new RequestQuotationBeforeNewDetailEventArgs(this);
            base.ScriptObject.RunMethod("BeforeNewDetail", new Type[] { e.GetType() }, new object[] { e });
            return !e.Cancel;
        }
        
        /// <summary>
        /// Same veto, for package detail lines.
        /// </summary>
        protected override bool RunBeforeNewPackageDetailEvent()
        {
            RequestQuotationBeforeNewPackageDetailEventArgs e = new RequestQuotationBeforeNewPackageDetailEventArgs(this);
            base.ScriptObject.RunMethod("BeforeNewPackageDetail", new Type[] { e.GetType() }, new object[] { e });
            return !e.Cancel;
        }
        
        protected override void RunNewPackageDetailEvent(DataRow row, DataRow parentRow)
        {
            RequestQuotationNewPackageDetailEventArgs e = new RequestQuotationNewPackageDetailEventArgs(this, row, parentRow);
            base.ScriptObject.RunMethod("OnNewPackageDetail", new Type[] { e.GetType() }, new object[] { e });
        }
        
        protected override void RunPackageDetailDeletingEvent(DataRow row, DataRow parentRow)
        {
            RequestQuotationPackageDetailDeletingEventArgs e = new RequestQuotationPackageDetailDeletingEventArgs(this, row, parentRow);
            base.ScriptObject.RunMethod("OnPackageDetailDeleting", new Type[] { e.GetType() }, new object[] { e });
        }
        
        protected override void RunPackageDetailDeletedEvent()
        {
            RequestQuotationPackageDetailDeletedEventArgs e = new RequestQuotationPackageDetailDeletedEventArgs(this);
            base.ScriptObject.RunMethod("OnPackageDetailDeleted", new Type[] { e.GetType() }, new object[] { e });
        }
        
        /// <summary>
        /// Returns the script's Handled flag to the subtotal calculation instead of a cancel flag.
        /// </summary>
        protected override bool RunCalcSubTotalEvent(DataRow row)
        {
            RequestQuotationCalcSubTotalEventArgs args = new RequestQuotationCalcSubTotalEventArgs(this, row);
            base.ScriptObject.RunMethod("CalcSubTotal", new Type[] { args.GetType() }, new object[] { args });
            return args.Handled;
        }

		#endregion

		#region Public methods / properties
		
		public CYDETOR.Data.DBString ToDocType
		{
			get { return Convert.ToDBString(myRow["ToDocType"]); }
		}
		
		/// <summary>
		/// Stored as text in the row and converted through TextToBoolean and BooleanToText in both
		/// directions.
		/// </summary>
		public bool Transferable
		{
			get { return Convert.TextToBoolean(myRow["Transferable"]); } 
			set { myRow["Transferable"] = Convert.BooleanToText(value); }
		}
		
		public CYDETOR.Data.DBString DeliverAddr1
		{
			get { return Convert.ToDBString(myRow["DeliverAddr1"]); } 
			set { myRow["DeliverAddr1"] = Convert.ToDBObject(value); }
		}
		
		public CYDETOR.Data.DBString DeliverAddr2
		{
			get { return Convert.ToDBString(myRow["DeliverAddr2"]); } 
			set { myRow["DeliverAddr2"] = Convert.ToDBObject(value); }
		}
		
		public CYDETOR.Data.DBString DeliverAddr3
		{
			get { return Convert.ToDBString(myRow["DeliverAddr3"]); } 
			set { myRow["DeliverAddr3"] = Convert.ToDBObject(value); }
		}
		
		public CYDETOR.Data.DBString DeliverAddr4
		{
			get { return Convert.ToDBString(myRow["DeliverAddr4"]); }
			set { myRow["DeliverAddr4"] = Convert.ToDBObject(value); }
		}
		
		public CYDETOR.Data.DBString DeliverPhone1
		{
			get { return Convert.ToDBString(myRow["DeliverPhone1"]); }
			set { myRow["DeliverPhone1"] = Convert.ToDBObject(value); }
		}
		
		public CYDETOR.Data.DBString DeliverFax1
		{
			get { return Convert.ToDBString(myRow["DeliverFax1"]); }
			set { myRow["DeliverFax1"] = Convert.ToDBObject(value); }
		}
		
		public CYDETOR.Data.DBString DeliverContact
		{
			get { return Convert.ToDBString(myRow["DeliverContact"]); }
			set { myRow["DeliverContact"] = Convert.ToDBObject(value); }
		}
		
		/// <summary>
		/// Text-stored flag, handled the same way as Transferable.
		/// </summary>
		public bool CalcDiscountOnUnitPrice
		{
			get { return Convert.TextToBoolean(myRow["CalcDiscountOnUnitPrice"]); }
			set { myRow["CalcDiscountOnUnitPrice"] = Convert.BooleanToText(value); }
		}
		
		#endregion
	}
	
	/// <summary>
	/// Exposes the raw detail row so RequestQuotationRecord.NewDetail can build its own record over
	/// it.
	/// </summary>
	public class RequestQuotationDetail : RequestQuotationDetailRecord
	{
		internal RequestQuotationDetail(DBSetting dbSetting, DataRow row): base(dbSetting, row)
		{
		}
		
		public DataRow DetailRow
		{
			get { return myRow; }
		}
	}

	/// <summary>
	/// Gives a bare master row the same request-for-quotation fields that RequestQuotation exposes,
	/// without needing a document object.
	/// </summary>
	public class RequestQuotationCommonMasterRecord : PurchaseCommonMasterRecord
	{
		internal RequestQuotationCommonMasterRecord(DBSetting dbSetting, DataRow row): base(dbSetting, row)
		{
		}
		
		public bool Transferable
		{
			get { return Convert.TextToBoolean(myRow["Transferable"]); } 
			set { myRow["Transferable"] = Convert.BooleanToText(value); }
		}
		
		public CYDETOR.Data.DBString DeliverAddr1
		{
			get { return Convert.ToDBString(myRow["DeliverAddr1"]); } 
			set { myRow["DeliverAddr1"] = Convert.ToDBObject(value); }
		}
		
		public CYDETOR.Data.DBString DeliverAddr2
		{
			get { return Convert.ToDBString(myRow["DeliverAddr2"]); } 
			set { myRow["DeliverAddr2"] = Convert.ToDBObject(value); }
		}
		
		public CYDETOR.Data.DBString DeliverAddr3
		{
			get { return Convert.ToDBString(myRow["DeliverAddr3"]); } 
			set { myRow["DeliverAddr3"] = Convert.ToDBObject(value); }
		}
		
		public CYDETOR.Data.DBString DeliverAddr4
		{
			get { return Convert.ToDBString(myRow["DeliverAddr4"]); }
			set { myRow["DeliverAddr4"] = Convert.ToDBObject(value); }
		}
		
		public CYDETOR.Data.DBString DeliverPhone1
		{
			get { return Convert.ToDBString(myRow["DeliverPhone1"]); }
			set { myRow["DeliverPhone1"] = Convert.ToDBObject(value); }
		}
		
		public CYDETOR.Data.DBString DeliverFax1
		{
			get { return Convert.ToDBString(myRow["DeliverFax1"]); }
			set { myRow["DeliverFax1"] = Convert.ToDBObject(value); }
		}
		
		public CYDETOR.Data.DBString DeliverContact
		{
			get { return Convert.ToDBString(myRow["DeliverContact"]); }
			set { myRow["DeliverContact"] = Convert.ToDBObject(value); }
		}
		
		public bool CalcDiscountOnUnitPrice
		{
			get { return Convert.TextToBoolean(myRow["CalcDiscountOnUnitPrice"]); }
			set { myRow["CalcDiscountOnUnitPrice"] = Convert.BooleanToText(value); }
		}
	}
	
	/// <summary>
	/// Script-facing view of a whole document. Detail indexes refer to the row array cached here,
	/// which is refreshed only by this object's NewDetail and delete calls.
	/// </summary>
	public class RequestQuotationRecord : RequestQuotationCommonMasterRecord
	{
		private RequestQuotation myRequestQuotation;
		/// <summary>
		/// Snapshot from GetValidDetailRows. Rows added or removed on the document directly are not
		/// seen until a refresh.
		/// </summary>
		protected DataRow[] myDetailRows;

		internal RequestQuotationRecord (RequestQuotation doc): base(doc.Command.DBSetting, doc.MasterRow)
		{
			this.myRequestQuotation = doc;
			this.myDetailRows = doc.GetValidDetailRows() ;
		}
		
		/// <summary>
		/// Writes the format name onto the document rather than onto the row.
		/// </summary>
		public void SetDocNoFormatName (string formatName)
		{
			myRequestQuotation.DocNoFormatName = formatName;
		}
		
		/// <summary>
		/// Has no range check of its own, so a bad index throws from the array access.
		/// </summary>
		public RequestQuotationDetailRecord GetDetailRecord(int index)
		{
			return new RequestQuotationDetailRecord(DBSetting, myDetailRows[index]);
		}
		
		/// <summary>
		/// Adds through the document, which can veto and return null, then refreshes the cache so
		/// the new row has an index.
		/// </summary>
		public RequestQuotationDetailRecord NewDetail()
		{
			RequestQuotationDetail detail = this.myRequestQuotation.AddDetail();
			if (detail == null)
				return null;
			myDetailRows = myRequestQuotation.GetValidDetailRows();
			return new RequestQuotationDetailRecord(DBSetting, detail.DetailRow);
		}
		
		/// <summary>
		/// The index is checked against the cached array, then turned into a DtlKey. The cache is
		/// refreshed only when the delete succeeds, so later indexes shift down by one.
		/// </summary>
		public bool DeleteDetailRecord(int index)
		{
			if (index <0 || index >= myDetailRows.Length)
			{
				throw new System.ArgumentException("index not in valid range.");
			}
			
			long dtlKey = Convert.ToInt64(myDetailRows[index]["DtlKey"]);
			
			if (myRequestQuotation.DeleteDetail(dtlKey))
			{
				myDetailRows = myRequestQuotation.GetValidDetailRows();
				return true;
			}
			else
			{
				return false;
			}
		}
		
		/// <summary>
		/// The same as DeleteDetailRecord, but without the index lookup.
		/// </summary>
		public bool DeleteDetailRecordByDtlKey (long dtlKey)
		{
			if (myRequestQuotation.DeleteDetail(dtlKey))
			{
				myDetailRows = myRequestQuotation.GetValidDetailRows();
				return true;
			}
			else
			{
				return false;
			}
		}
		
		/// <summary>
		/// Counts the cached rows, not the live table.
		/// </summary>
		public int DetailCount
		{
			get { return myDetailRows.Length; }
		}
		
		/// <summary>
		/// Passes straight through to the document, so every record built over it shares the value.
		/// </summary>
		public object UserData
		{
			get 
			{ 
				return myRequestQuotation.UserData; 
			}
			set
			{
				myRequestQuotation.UserData = value;
			}
		}
	}
	
	/// <summary>
	/// Typed view of one detail row with the request-for-quotation columns.
	/// </summary>
	public class RequestQuotationDetailRecord : PurchaseCommonDetailRecord
	{
		internal RequestQuotationDetailRecord(DBSetting dbSetting, DataRow row): base(dbSetting, row)
		{
		}

		/// <summary>
		/// The setter keeps only the date part. For example, a value at 14:30 is stored as 00:00 of
		/// the same day, and a value with no date writes DBNull.
		/// </summary>
		public DBDateTime DeliveryDate
		{
			get { return Convert.ToDBDateTime(myRow["DeliveryDate"]); }
			set {
			    if (value.HasValue)
			    {
				    myRow["DeliveryDate"] = Convert.ToDBObject((DBDateTime) value.Value.Date);
				}
				else
				{
				    myRow["DeliveryDate"] = DBNull.Value;
				}
			}
		}
		
		
		public DBString EstimatedDeliveryDate
		{
			get { return Convert.ToDBString(myRow["EstimatedDeliveryDate"]); }
			set { myRow["EstimatedDeliveryDate"] = Convert.ToDBObject(value); }
		}
		
		public bool Transferable
		{
			get { return Convert.TextToBoolean(myRow["Transferable"]); } 
			set { myRow["Transferable"] = Convert.BooleanToText(value); }
		}
		
		/// <summary>
		/// Read-only here; this class never writes the quantity.
		/// </summary>
		public DBDecimal TransferedQty
		{
			get { return Convert.ToDBDecimal(myRow["TransferedQty"]); } 
		}
	}
	
	/// <summary>
	/// Same delivery and transfer fields as the detail record, for package master rows.
	/// </summary>
	public class RequestQuotationPackageMasterRecord : InvoicingPackageMasterRecord
	{
		internal RequestQuotationPackageMasterRecord(DBSetting dbSetting, DataRow row): base(dbSetting, row)
		{
		}
		
		public DBDateTime DeliveryDate
		{
			get { return Convert.ToDBDateTime(myRow["DeliveryDate"]); }
			set {
			    if (value.HasValue)
			    {
				    myRow["DeliveryDate"] = Convert.ToDBObject((DBDateTime) value.Value.Date);
				}
				else
				{
				    myRow["DeliveryDate"] = DBNull.Value;
				}
			}
		}
		
		public DBString EstimatedDeliveryDate
		{
			get { return Convert.ToDBString(myRow["EstimatedDeliveryDate"]); }
			set { myRow["EstimatedDeliveryDate"] = Convert.ToDBObject(value); }
		}
		
		public bool Transferable
		{
			get { return Convert.TextToBoolean(myRow["Transferable"]); } 
			set { myRow["Transferable"] = Convert.BooleanToText(value); }
		}
		
		public DBDecimal TransferedQty
		{
			get { return Convert.ToDBDecimal(myRow["TransferedQty"]); } 
		}
	}
	
	/// <summary>
	/// The same fields again, for package detail rows; RunAssignNewItemPackageDetailEvent builds
	/// these.
	/// </summary>
	public class RequestQuotationPackageDetailRecord : InvoicingPackageDetailRecord
	{
		internal RequestQuotationPackageDetailRecord(DBSetting dbSetting, DataRow row): base(dbSetting, row)
		{
		}
		
		public DBDateTime DeliveryDate
		{
		    get { return Convert.ToDBDateTime(myRow["DeliveryDate"]); }
			set {
			    if (value.HasValue)
			    {
				    myRow["DeliveryDate"] = Convert.ToDBObject((DBDateTime) value.Value.Date);
				}
				else
				{
				    myRow["DeliveryDate"] = DBNull.Value;
				}
			}
		}
		
		public DBString EstimatedDeliveryDate
		{
			get { return Convert.ToDBString(myRow["EstimatedDeliveryDate"]); }
			set { myRow["EstimatedDeliveryDate"] = Convert.ToDBObject(value); }
		}
		
		public bool Transferable
		{
			get { return Convert.TextToBoolean(myRow["Transferable"]); } 
			set { myRow["Transferable"] = Convert.BooleanToText(value); }
		}
		
		public DBDecimal TransferedQty
		{
			get { return Convert.ToDBDecimal(myRow["TransferedQty"]); } 
		}
	}
	
	#region EventArgs

	/// <summary>
	/// Base for most script event arguments. MasterRecord builds a new RequestQuotationRecord on
	/// every read, so each one takes a fresh detail snapshot.
	/// </summary>
	[Serializable]
	public class RequestQuotationEventArgs
	{
		private RequestQuotation myRequestQuotation;

		internal RequestQuotationEventArgs(RequestQuotation doc)
		{
			this.myRequestQuotation = doc;
		}
		
		public DBSetting DBSetting
		{
			get { return myRequestQuotation.RequestQuotationCommand.DBSetting; }
		}

		public RequestQuotationRecord MasterRecord
		{
			get { return new RequestQuotationRecord(myRequestQuotation); }
		}
	}

	[Serializable]
	public class RequestQuotationBeforeSaveEventArgs : RequestQuotationEventArgs
	{
		/// <summary>
		/// Hides the base DBSetting and returns the setting given to the constructor instead of the
		/// command's.
		/// </summary>
		private DBSetting myDBSetting;
		/// <summary>
		/// Set by AbortSave. Internal, so only the assembly reads it to stop the save.
		/// </summary>
		internal bool myAbort = false;
		/// <summary>
		/// Starts empty, so an abort with no message leaves it as "".
		/// </summary>
		private string myErrorMessage = "";

		internal RequestQuotationBeforeSaveEventArgs (RequestQuotation doc, DBSetting dbSetting): base(doc)
		{
			this.myDBSetting = dbSetting;
		}
		
		public DBSetting DBSetting
		{
			get { return myDBSetting; }
		}
		
		public void AbortSave()
		{
			myAbort = true;
		}
		
		public string ErrorMessage
		{
			get { return myErrorMessage; }
			set { myErrorMessage = value; }
		}
	}

	[Serializable]
	public class RequestQuotationOnSaveEventArgs : RequestQuotationEventArgs
	{
		private DBSetting myDBSetting;

		internal RequestQuotationOnSaveEventArgs (RequestQuotation doc, DBSetting dbSetting): base(doc)
		{
			this.myDBSetting = dbSetting;
		}

		public DBSetting DBSetting
		{
			get { return myDBSetting; }
		}
	}

	/// <summary>
	/// Args for the BeforeEdit hook; RunBeforeEditEvent reads Cancel to decide whether editing may
	/// start.
	/// </summary>
	[Serializable]
	public class RequestQuotationBeforeEditEventArgs : RequestQuotationEventArgs
	{
		internal bool myCancel = false;

		internal RequestQuotationBeforeEditEventArgs (RequestQuotation doc): base(doc)
		{
		}
		
		public bool Cancel
		{
			get { return myCancel; }
			set { myCancel = value; }
		}
	}

	/// <summary>
	/// Mirrors the before-save args, with AbortDelete setting myAbort.
	/// </summary>
	[Serializable]
	public class RequestQuotationBeforeDeleteEventArgs : RequestQuotationEventArgs
	{
		private DBSetting myDBSetting;
		internal bool myAbort = false;
		private string myErrorMessage = "";

		internal RequestQuotationBeforeDeleteEventArgs (RequestQuotation doc, DBSetting dbSetting): base(doc)
		{
			this.myDBSetting = dbSetting;
		}
		
		public DBSetting DBSetting
		{
			get { return myDBSetting; }
		}
		
		public void AbortDelete()
		{
			myAbort = true;
		}
		
		public string ErrorMessage
		{
			get { return myErrorMessage; }
			set { myErrorMessage = value; }
		}
	}

	/// <summary>
	/// Carries only the explicitly given DBSetting, hiding the command's one.
	/// </summary>
	[Serializable]
	public class RequestQuotationOnDeleteEventArgs : RequestQuotationEventArgs
	{
		private DBSetting myDBSetting;

		internal RequestQuotationOnDeleteEventArgs (RequestQuotation doc, DBSetting dbSetting): base(doc)
		{
			this.myDBSetting = dbSetting;
		}

		public DBSetting DBSetting
		{
			get { return myDBSetting; }
		}
	}

	/// <summary>
	/// Not derived from RequestQuotationEventArgs. It reads DBSetting through Command instead of
	/// RequestQuotationCommand.
	/// </summary>
	[Serializable]
	public class RequestQuotationMasterColumnChangedEventArgs
	{
		private RequestQuotation myRequestQuotation;
		private string myColumnName;

		internal RequestQuotationMasterColumnChangedEventArgs(string columnName, RequestQuotation doc )
		{
			this.myColumnName = columnName;
			this.myRequestQuotation = doc;
		}

		public string ChangedColumnName
		{
			get { return myColumnName; }
		}
		
		public RequestQuotationRecord MasterRecord
		{
			get { return new RequestQuotationRecord(myRequestQuotation); }
		}

		public DBSetting DBSetting
		{
			get { return myRequestQuotation.Command.DBSetting;}
		}
	}
	
	/// <summary>
	/// Standalone args whose Cancel flag RunBeforeNewDetailEvent turns into its return value.
	/// </summary>
	[Serializable]
	public class RequestQuotationBeforeNewDetailEventArgs
	{
		private RequestQuotation myRequestQuotation;
		bool myCancel = false;

		internal RequestQuotationBeforeNewDetailEventArgs(RequestQuotation doc)
		{
			this.myRequestQuotation = doc;
		}
		
		public DBSetting DBSetting
		{
			get { return myRequestQuotation.RequestQuotationCommand.DBSetting; }
		}

		public RequestQuotationRecord MasterRecord
		{
			get { return new RequestQuotationRecord(myRequestQuotation); }
		}

		public bool Cancel
		{
			get { return myCancel; }
			set { myCancel = value; }
		}
	}
	
	#endregion
}
