using System;
using System.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Stock.ItemPackage;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
	/// <summary>
	/// Represents a quotation document in TelroNex Accounting.
	/// </summary>
	public class Quotation:SalesDocument, IImportExport
	{
		private QuotationCommand myCommand;

		///<summary>
		///Represents the method that will handle the OnCreateDocumentEvent event.
		///</summary>
		public static event OnCreateDocumentEventHandler OnCreateDocumentEvent;
		///<summary>
		///Represents the method that will handle the OnNewDocumentEvent event.
		///</summary>
		public event NewDocumentEventHandler OnNewDocument;
		///<summary>
		///Represents the method that will handle the OnDetailColumnChangedEvent event.
		///</summary>
		public event DetailColumnChangedEventHandler OnDetailColumnChanged;
		///<summary>
		///Represents the method that will handle the OnMasterColumnChangedEvent event.
		///</summary>
		public event MasterColumnChangedEventHandler OnMasterColumnChanged;
		///<summary>
		///Represents the method that will handle the BeforeNewDetailEvent event.
		///</summary>
		public event BeforeNewDetailEventHandler BeforeNewDetail;
		///<summary>
		///Represents the method that will handle the OnNewDetailEvent event.
		///</summary>
		public event NewDetailEventHandler OnNewDetail;
		///<summary>
		///Represents the method that will handle the OnNewItemPackageEvent event.
		///</summary>
		public event NewItemPackageEventHandler OnNewItemPackage;
		///<summary>
		///Represents the method that will handle the OnPackageDetailColumnChangedEvent event.
		///</summary>
		public event PackageDetailColumnChangedEventHandler OnPackageDetailColumnChanged;
		///<summary>
		///Represents the method that will handle the BeforeSaveEvent event.
		///</summary>
		public event BeforeSaveEventHandler BeforeSave;
		///<summary>
		///Represents the method that will handle the OnGetNewDocumentNo event.
		///</summary>
		public event GetNewDocumentNoEventHandler OnGetNewDocumentNo;
		///<summary>
		///Represents the method that will handle the OnSaveEvent event.
		///</summary>
		public event OnSaveEventHandler OnSave;
		///<summary>
		///Represents the method that will handle the AfterSaveEvent event.
		///</summary>
		public event AfterSaveEventHandler AfterSave;
		///<summary>
		///Represents the method that will handle the BeforeDeleteEvent event.
		///</summary>
		public event BeforeDeleteEventHandler BeforeDelete;
		///<summary>
		///Represents the method that will handle the AfterDeleteEvent event.
		///</summary>
		public event AfterDeleteEventHandler AfterDelete;

        /// <summary>
        /// Represents the method that will handle the CalcSubTotal event.
        /// </summary>
        public event CalcSubTotalEventHandler CalcSubTotal;


        internal Quotation(QuotationCommand command, DataSet ds,Action action)
			:base("QT",command,ds,action)
		{
			myCommand = command;
			// This name is the one used when a period-lock exception is raised for this document.
			myFunctionNameForPeriodLockException = "Quotation";
			// This event is static, so one subscription fires for every quotation created in the
			// process. The action passed in tells the handler whether the document is new, being
			// edited, or being viewed.
			if (OnCreateDocumentEvent != null)
			{
				OnCreateDocumentEvent(this, action);
			}
		}

		/// <summary>
		/// Release this object.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Only the reference is dropped. The command object itself is not disposed here.
				myCommand = null;
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Clone all OnSave event delegate from this document to the specified document. Used internally.
        /// </summary>
        public void CloneOnSaveEvent(Quotation cloneQuotation)
        {
            // With no OnSave subscribers, the clone gets nothing.
            if (OnSave != null)
            {
                foreach (Delegate handler in OnSave.GetInvocationList())
                {
                    System.Reflection.MethodInfo method = handler.Method;
                    // Each handler is rebuilt from its own target and method, so the clone calls
                    // the same objects in the same order. The handlers are added to any the clone
                    // already has, and a second call adds them again.
                    Delegate newHandler = Delegate.CreateDelegate(typeof(OnSaveEventHandler), handler.Target, method);
                    cloneQuotation.OnSave += (OnSaveEventHandler)newHandler;
                }
            }
        }

		/// <summary>
		/// Gets the <see cref="QuotationCommand"/> object for this quotation.
		/// </summary>
		public QuotationCommand QuotationCommand { get { return myCommand; } }

		/// <summary>
		/// Gets the Action of this quotation (read-only).
		/// </summary>
		[Obsolete("Use Action property instead.")]
		public Action QuotationAction { get { return myAction; } }
		/// <summary>
		/// Gets the DataSet that holds the records of this quotation for update purpose (read-only).
		/// </summary>
		[Obsolete("Use DataSet property instead.")]
		public DataSet QuotationDataSet { get { return myDataSet; } }

		/// <summary>
		/// Gets whether this document is transferred to other document.
		/// </summary>
		public override bool IsTransfered { get { return DocumentTransferHelper.IsQTTransfered(myCommand.DBSetting, DocKey); } }

		/// <summary>
		/// Save the changes of this document and related records. Used internally.
		/// </summary>
		/// <exception cref="CommandException"><see cref="CommandException"/></exception>
		protected override void InternalSave()
		{
			base.InternalSave();
			ItemPackageHelper.ValidateItemPackage(myCommand.DBSetting, mydtDetail, mydtPackageDetail, DocDate, false,true);

			// A document in the local currency always saves with a rate of 1, whatever was typed.
			// This runs before the tax-rate steps below, so they copy or compare against the
			// corrected rate. For example, a rate of 4.2 on a local-currency quote becomes 1, and
			// the tax rate then follows it to 1.
			if ((CurrencyCode == myGeneralSetting.LocalCurrencyCode) && (CurrencyRate != 1))
			{
				CurrencyRate = 1;
			}

			// With no tax base currency set, or with the tax base equal to the local currency, the
			// tax rate is kept equal to the document rate. The AllowDifferentGSTCurrencyRate
			// registry switch turns this off, and then a different tax rate entered by the user is
			// kept.
			if (myCommonCommand.TaxBaseCurrencyCode.Length == 0 || myCommonCommand.TaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
			{
				if ((ToTaxCurrencyRate != CurrencyRate) && !myDBReg.GetBoolean(new AllowDifferentGSTCurrencyRate()))
				{
					ToTaxCurrencyRate = CurrencyRate;
				}
			}

			// This runs after the step above, so it wins. When the tax base currency is the
			// document currency, or none is set and the document is in local currency, no
			// conversion is needed and the tax rate is forced to 1. For example, a USD quote with
			// a USD tax base saves a tax rate of 1 even if the document rate is 3.9.
			if ((myCommonCommand.TaxBaseCurrencyCode.Length == 0 && CurrencyCode == myGeneralSetting.LocalCurrencyCode) ||
				 myCommonCommand.TaxBaseCurrencyCode == CurrencyCode)
			{
				if (ToTaxCurrencyRate != 1)
				{
					ToTaxCurrencyRate = 1;
				}
			}

			// Each valid detail row is checked in turn, and the first failing row stops the save
			// before anything is written. A negative quantity is rejected. Zero passes this check.
			foreach (DataRow row in GetValidDetailRows())
			{
				if (Convert.ToDecimal(row["Qty"]) < 0)
				{
					throw new NotAllowNegativeQuantityException();
				}
				// A row with an item code must name a location. Rows without an item, such as
				// description, subtotal or discount lines, may leave it empty.
				if (row["ItemCode"] != DBNull.Value && row["Location"] == DBNull.Value)
				{
					throw new LocationNotAllowDBNullException();
				}
                // The discount text is checked row by row, and the item code is passed along with
                // it. A bad format stops the save here.
                CommonFunction.CheckDiscountFormat(row["Discount"].ToString(), row["ItemCode"].ToString());
			}

			// Unless over-transfer is allowed in the registry, no detail quantity may fall below
			// the quantity already transferred from it to later documents.
			if (!myCommand.DBReg.GetBoolean(new AllowOverTransferOfQtyFromQT()))
			{
				PartialTransferHelper.CheckIfQtyLessThanTransferedQty(mydtDetail);
			}

			// Once this quote has been transferred, the debtor is compared with the value loaded
			// from the database (the Original row version). Changing the customer at that point is
			// refused.
			if(DocumentTransferHelper.IsQTTransfered(myCommand.DBSetting,DocKey) && myRow["DebtorCode"].ToString()!=myRow["DebtorCode",DataRowVersion.Original].ToString())
			{
				throw new TransferedDocNotAllowToChangeDebtorException();
			}

			// The credit check runs only when a debtor code is present. A quote with an empty
			// debtor skips it.
			if (DebtorCode.ToString().Length > 0 )
			{
				CheckCreditControl();
			}

			// Value-discount lines must have a tax type consistent with the lines they apply to,
			// across both the detail and the package detail tables.
			if (!InvoicingHelper.CheckIsValueDiscountTaxType(mydtDetail, mydtPackageDetail))
			{
				throw new TaxTypeNotConsistentBug();
			}

			DataRow masterRow=MasterRow;
			

			// The audit fields are written inside one BeginEdit/EndEdit block, so column-changed
			// handlers see a single edit rather than one per field.
			masterRow.BeginEdit();
			// When the keep-last-modified option is on, an edit keeps the stored user and time. A
			// new document is always stamped, because it has no stored values to keep.
			if (!myKeepLastModifiedInfo || myAction == Action.New)
			{
				masterRow["LastModifiedUserID"] = myUserAuthentication.LoginUserID;
				masterRow["LastModified"] = myDBSetting.GetServerTime();
			}
			// A missing creation time takes the LastModified value just set. On a new document
			// both fields therefore get the same server time. With the keep option on, an edit
			// copies the existing LastModified instead.
			if (Convert.ToDateTime(masterRow["CreatedTimeStamp"]) == DateTime.MinValue)
			{
				masterRow["CreatedTimeStamp"] = masterRow["LastModified"];
			}
			// An empty creator is filled from LastModifiedUserID in the same way.
			if (masterRow["CreatedUserID"].ToString().Length == 0)
			{
				masterRow["CreatedUserID"] = masterRow["LastModifiedUserID"];
			}
            // LastUpdate goes up by one on every save, for example from 7 to 8. It assumes the
            // column is never null, since Convert.ToInt32 is called on it directly.
            masterRow["LastUpdate"] = Convert.ToInt32(masterRow["LastUpdate"]) + 1;
			masterRow.EndEdit();

            // Users with the auto-approve right approve their own quote on save. This is set after
            // EndEdit, outside the audit edit block, and before SaveData, so it is written in the
            // same save.
            if (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_AUTO_APPROVE"))
            {
                masterRow["ApprovalUserID"] = myUserAuthentication.LoginUserID;
            }

			// Validation is complete at this point. Only now is the data written.
			myCommand.SaveData(this);
			// After a successful save the document counts as existing, so a later save follows the
			// edit rules for the audit fields. If SaveData throws, the action is left unchanged.
			myAction = Action.Edit;
		}

		///<summary>
		///Approve the specified quotation.
		///</summary>
		///<param name="userID">Login User ID of the person who approve this quotation</param>
		public void Approve(string userID)
		{
			// The master table must already hold a row here. Approval always stamps the given user
			// as the last modifier, with no keep-last-modified option, and it stores only the
			// approval through SaveApprove.
			DataRow masterRow = mydtMaster.Rows[0];
			masterRow.BeginEdit();
            masterRow["LastModifiedUserID"] = userID;
            masterRow["LastModified"] = myDBSetting.GetServerTime();
			masterRow["ApprovalUserID"] = userID;
            // The same update counter that a full save increments.
            masterRow["LastUpdate"] = Convert.ToInt32(masterRow["LastUpdate"]) + 1;
			masterRow.EndEdit();

			myCommand.SaveApprove(myDataSet);			
		}

        /// <summary>
        /// Adds a new detail record.
        /// </summary>
        /// <returns><see cref="QuotationDetail"/> object representing the new detail record.</returns>
        public QuotationDetail AddDetail()
        {
            InvoicingCommonDetailRecord record = base.InternalAddNormalDetail();
            if (record == null)
                return null;
            return new QuotationDetail(myDBSetting, record.DataRow);
        }

		///<summary>
		///Insert a new detail record before the detail record specified by the specified index.
		///</summary>
		///<param name="index">The 0-based index of of the detail record before which the new detail record is inserted.</param>
        public QuotationDetail InsertDetailBefore(int index)
        {
            InvoicingCommonDetailRecord record = base.InternalInsertNormalDetailBefore(index);
            if (record == null)
                return null;
            return new QuotationDetail(myDBSetting, record.DataRow);
        }



        /// <summary>
        /// Insert a new detail record before the detail record specified by the specified index.
        /// </summary>
        /// <param name="index">The 0-based index of of the detail record before which the new detail record is inserted.</param>
        public QuotationDetail AddSubTotalDetail(int index)
        {
            InvoicingCommonDetailRecord record = base.InternalInsertSubTotalDetailBefore(index);
            if (record == null)
                return null;
            return new QuotationDetail(myDBSetting, record.DataRow);
        }


        /// <summary>
        /// Insert a new detail record before the detail record specified by the specified index.
        /// </summary>
        /// <param name="description">New discount description</param>
        /// <param name="discountPercentage">Discount percentage</param>
        /// <param name="taxType">Tax type of discount detail</param>
        /// <param name="index">The 0-based index of of the detail record before which the new detail record is inserted.</param>
        public QuotationDetail AddDiscountDetail(string description, decimal discountPercentage, string taxType, int index)
        {
            InvoicingCommonDetailRecord record = base.InternalInsertDiscountByPercentDetailBefore(index, description, discountPercentage, taxType);
            if (record == null)
                return null;
            return new QuotationDetail(myDBSetting, record.DataRow);
        }

        /// <summary>
        /// Insert a new detail record before the detail record specified by the specified index.
        /// </summary>
        /// <param name="description">Discont description</param>
        /// <param name="discountValue">Discount value</param>
        /// <param name="taxType">Tax type of discount detail</param>
        /// <param name="index">The 0-based index of of the detail record before which the new detail record is inserted.</param>
        public QuotationDetail AddValueDiscountDetail(string description, decimal discountValue, string taxType, int index)
        {
            InvoicingCommonDetailRecord record = base.InternalInsertDiscountByValueDetailBefore(index, description, discountValue, taxType);
            if (record == null)
                return null;
            return new QuotationDetail(myDBSetting, record.DataRow);
        }

		///<summary>
		///Edit the specified detail.
		///</summary>
		///<param name="dtlKey">DtlKey of the detail</param>
		///<returns>null if detail is not found</returns>
		public QuotationDetail EditDetail(long dtlKey)
		{			
			InvoicingCommonDetailRecord record=base.InternalEditDetail(dtlKey);
			if(record==null) return null;
			return new QuotationDetail (myDBSetting,record.DataRow);
		}
		///<summary>
		///Add package to the document.
		///</summary>
		///<param name="packageDocKey">DocKey of the package sales invoice.</param>
		///<returns>null if package sales invoice is not found</returns>
		public QuotationDetail AddPackage(long packageDocKey)
		{			
			InvoicingCommonDetailRecord record=base.InternalAddPackage(packageDocKey);
			if(record==null) return null;
			return new QuotationDetail (myDBSetting,record.DataRow);
		}

		///<summary>
		///Add package to the document.
		///</summary>
		///<param name="itemPackageCode">Item package code</param>
		///<returns>null if package sales invoice is not found</returns>
		public QuotationDetail AddPackage(string itemPackageCode)
		{			
			InvoicingCommonDetailRecord record=base.InternalAddPackage(itemPackageCode);
			if(record==null) return null;
			return new QuotationDetail (myDBSetting,record.DataRow);
		}
		///<summary>
		///Add a new package detail.
		///</summary>
		///<param name="dtlKey">DtlKey of a said package</param>
		public InvoicingPackageDetailRecord AddPackageDetail(long dtlKey)
		{			
			return base.InternalAddPackageDetail(dtlKey);			
		}
		///<summary>
		///Insert a new package detail before the package detail record specified by the specified index.
		///</summary>
		///<param name="dtlKey">DtlKey of a said package</param>
		///<param name="index">The 0-based index of of the package detail record before which the new detail record is inserted.</param>
		public InvoicingPackageDetailRecord InsertPackageDetailBefore(long dtlKey,int index)
		{			
			return base.InternalInsertPackageDetailBefore(dtlKey,index);			
		}

		protected internal override bool RunBeforeEditEvent()
		{
 			QuotationBeforeEditEventArgs e=new QuotationBeforeEditEventArgs(this);
			// Only the script can cancel an edit. There is no .NET event for BeforeEdit.
			ScriptObject.RunMethod("BeforeEdit",new Type[]{e.GetType()}, new object[]{e});
			return (!e.Cancel);
		}

		internal void RunNewDocumentEvent()
		{
			QuotationEventArgs e=new QuotationEventArgs(this);
			if(OnNewDocument!=null)
			{
				OnNewDocument(e);
			}
			ScriptObject.RunMethod("OnNewDocument",new Type[]{e.GetType()},new object[]{e});		
		}

		/// <summary>
		/// .NET handlers run first and the script runs second, with both using the same args. An
		/// error message or an abort from either one stops the save by throwing. An abort with no
		/// message throws with an empty text.
		/// </summary>
		internal void RunBeforeSaveEvent(DBSetting newDBSetting)
		{
			QuotationBeforeSaveEventArgs e=new QuotationBeforeSaveEventArgs(this,newDBSetting);

			if (BeforeSave != null)
			{
				BeforeSave(e);
				// The message is checked right after the handlers, so the script is skipped once a
				// handler has refused.
				if (e.ErrorMessage != null && e.ErrorMessage.Length > 0)
				{
					throw new StandardApplicationException(e.ErrorMessage);
				}
				if (e.myAbort)
				{
					throw new StandardApplicationException("");
				}
			}
			// Unlike the other hooks, this call passes false as an extra argument to RunMethod.
			ScriptObject.RunMethod("BeforeSave",false,new Type[]{e.GetType()},new object[]{e});		
			// This check is repeated after the script, so it also catches a refusal set by the
			// script alone.
			if (e.ErrorMessage != null && e.ErrorMessage.Length > 0)
			{
				throw new StandardApplicationException(e.ErrorMessage);
			}
			if (e.myAbort)
			{
				throw new StandardApplicationException("");
			}
		}

		/// <summary>
		/// The args are built from the document passed in, which may differ from this one.
		/// </summary>
		internal void RunOnGetNewDocumentNoEvent(Quotation doc4)
		{
			QuotationEventArgs e=new QuotationEventArgs(doc4);
			if(OnGetNewDocumentNo!=null)
			{
				OnGetNewDocumentNo(e);
			}
			ScriptObject.RunMethod("OnGetNewDocumentNo",new Type[]{e.GetType()},new object[]{e});		
		}

		internal void RunOnSaveEvent(DBSetting newDBSetting)
		{
			QuotationOnSaveEventArgs e=new QuotationOnSaveEventArgs(this,newDBSetting);
			if(OnSave!=null)
			{
				OnSave(e);
			}
			ScriptObject.RunMethod("OnSave",new Type[]{e.GetType()},new object[]{e});		
		}
		internal void RunAfterSaveEvent()
		{
			QuotationEventArgs e=new QuotationEventArgs(this);
			if(AfterSave!=null)
			{
				AfterSave(e);
			}
			ScriptObject.RunMethod("AfterSave",new Type[]{e.GetType()},new object[]{e});		
		}
		/// <summary>
		/// Same two-stage pattern as BeforeSave: .NET handlers, then the script, with a check after
		/// each.
		/// </summary>
		internal void RunBeforeDeleteEvent(DBSetting newDBSetting)
		{
			QuotationBeforeDeleteEventArgs e=new QuotationBeforeDeleteEventArgs(this,newDBSetting);
			if(BeforeDelete!=null)
			{
				BeforeDelete(e);
				if (e.ErrorMessage != null && e.ErrorMessage.Length > 0)
				{
					throw new StandardApplicationException(e.ErrorMessage);
				}
				if (e.myAbort)
				{
					throw new StandardApplicationException("");
				}
			}
			ScriptObject.RunMethod("BeforeDelete",new Type[]{e.GetType()},new object[]{e});		
			if (e.ErrorMessage != null && e.ErrorMessage.Length > 0)
			{
				throw new StandardApplicationException(e.ErrorMessage);
			}
			if (e.myAbort)
			{
				throw new StandardApplicationException("");
			}
		}
		internal void RunAfterDeleteEvent()
		{
			QuotationEventArgs e=new QuotationEventArgs(this);
			if(AfterDelete!=null)
			{
				AfterDelete(e);
			}
			ScriptObject.RunMethod("AfterDelete",new Type[]{e.GetType()},new object[]{e});		
		}		

		protected override void RunDetailColumnChangedEvent(DataColumnChangeEventArgs e)
		{
			// The column name is passed separately from the row, so one handler can switch on
			// which field changed.
			QuotationDetailColumnChangedEventArgs detailEvent = new QuotationDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
			if(OnDetailColumnChanged!=null)
			{
				OnDetailColumnChanged(detailEvent);
			}
			ScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { detailEvent.GetType() }, new object[] { detailEvent });		
		}

		protected override void RunMasterColumnChangedEvent(DataColumnChangeEventArgs e)
		{
			QuotationMasterColumnChangedEventArgs masterEvent=new QuotationMasterColumnChangedEventArgs (e.Column.ColumnName, this);
			if(OnMasterColumnChanged!=null)
			{
				OnMasterColumnChanged(masterEvent);
			}
			ScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { masterEvent.GetType() }, new object[] {masterEvent });		
		}

		protected override void RunNewDetailEvent(DataRow row)
		{
			QuotationNewDetailEventArgs e=new QuotationNewDetailEventArgs(this,row);
			if (OnNewDetail != null)
			{
				OnNewDetail(e);
			}
			ScriptObject.RunMethod("OnNewDetail",new Type[]{e.GetType()},new object[]{e});		
		}
        /// <summary>
        /// The deleting and deleted hooks, and the package detail hooks below, reach only the
        /// script. No .NET event is raised for them.
        /// </summary>
        protected override void RunDetailDeletingEvent(DataRow row)
		{
			QuotationDetailDeletingEventArgs e=new QuotationDetailDeletingEventArgs(this,row);
			ScriptObject.RunMethod("OnDetailDeleting",new Type[]{e.GetType()},new object[]{e});		
		}
		protected override void RunDetailDeletedEvent()
		{
			QuotationDetailDeletedEventArgs e=new QuotationDetailDeletedEventArgs(this);
			ScriptObject.RunMethod("OnDetailDeleted",new Type[]{e.GetType()},new object[]{e});		
		}
		
		protected override void RunNewItemPackageEvent(DataRow row, DataRow[] packageDetailRows)
		{
			QuotationNewItemPackageEventArgs e=new QuotationNewItemPackageEventArgs(this,row,packageDetailRows);
			if (OnNewItemPackage != null)
			{
				OnNewItemPackage(e);
			}
			ScriptObject.RunMethod("OnNewItemPackage",new Type[]{e.GetType()},new object[]{e});		
		}

		protected override void RunAssignNewItemPackageDetailEvent(DBSetting dbSetting,DataRow packageMasterRow,DataRow packageDetailRow,ItemPackageMaintainanceDetail ipDetail)
		{
			QuotationAssignNewItemPackageDetailEventArgs e=new QuotationAssignNewItemPackageDetailEventArgs(this,packageMasterRow,new QuotationPackageDetailRecord(dbSetting,packageDetailRow),ipDetail);
			ScriptObject.RunMethod("OnAssignNewItemPackageDetail",new Type[]{e.GetType()},new object[]{e});		
		}

		protected override void RunPackageDetailColumnChangedEvent(DataColumnChangeEventArgs e, DataRow parentRow)
		{
			QuotationPackageDetailColumnChangedEventArgs packageEvent=new QuotationPackageDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row,parentRow);
			if(OnPackageDetailColumnChanged!=null)
			{
				OnPackageDetailColumnChanged(packageEvent);
			}
			ScriptObject.RunMethod("OnPackageDetailColumnChanged", new Type[] { packageEvent.GetType() }, new object[] { packageEvent });		
		}

		/// <summary>
		/// A .NET handler that cancels returns at once, so the script is not asked. If the handler
		/// does not cancel, the script sees the same args and can still cancel.
		/// </summary>
		protected override bool RunBeforeNewDetailEvent()
		{
			QuotationBeforeNewDetailEventArgs e=new QuotationBeforeNewDetailEventArgs(this);
			if(BeforeNewDetail!=null)
			{
				BeforeNewDetail(e);
				if(e.Cancel) return false;
			}
			ScriptObject.RunMethod("BeforeNewDetail",new Type[]{e.GetType()},new object[]{e});		
			return (!e.Cancel);
		}

		protected override bool RunBeforeNewPackageDetailEvent()
		{
			QuotationBeforeNewPackageDetailEventArgs e=new QuotationBeforeNewPackageDetailEventArgs(this);
			ScriptObject.RunMethod("BeforeNewPackageDetail",new Type[]{e.GetType()},new object[]{e});		
			return (!e.Cancel);
		}

		protected override void RunNewPackageDetailEvent(DataRow row, DataRow parentRow)
		{
			QuotationNewPackageDetailEventArgs e=new QuotationNewPackageDetailEventArgs(this,row,parentRow);
			ScriptObject.RunMethod("OnNewPackageDetail",new Type[]{e.GetType()},new object[]{e});		
		}

		protected override void RunPackageDetailDeletingEvent(DataRow row, DataRow parentRow)
		{
			QuotationPackageDetailDeletingEventArgs e=new QuotationPackageDetailDeletingEventArgs(this,row,parentRow);
			ScriptObject.RunMethod("OnPackageDetailDeleting",new Type[]{e.GetType()},new object[]{e});		
		}

		protected override void RunPackageDetailDeletedEvent()
		{
			QuotationPackageDetailDeletedEventArgs e=new QuotationPackageDetailDeletedEventArgs(this);
			ScriptObject.RunMethod("OnPackageDetailDeleted",new Type[]{e.GetType()},new object[]{e});		
		}

        /// <summary>
        /// Runs the CalcSubTotal event.
        /// </summary>
        /// <param name="row">The detail row.</param>
        /// <returns>True if the event is handled internally</returns>
        protected override bool RunCalcSubTotalEvent(DataRow row)
        {
            // A handler that marks the row as handled skips the script. The return value tells the
            // caller whether the built-in subtotal calculation should be left out.
            QuotationCalcSubTotalEventArgs e = new QuotationCalcSubTotalEventArgs(this, row);
            if (CalcSubTotal != null)
            {
                CalcSubTotal(e);
                if (e.Handled)
                    return true;
            }
            ScriptObject.RunMethod("CalcSubTotal", new Type[] { e.GetType() }, new object[] { e });
            return e.Handled;
        }

		///<summary>
		///Gets To DocType Code (read-only).
		///</summary>
		public DBString ToDocType { get { return Convert.ToDBString(myRow["ToDocType"]); } }
		///<summary>
		///Gets whether this quotation had been approved (read-only).
		///</summary>
		public bool IsApproved { get { return ApprovalUserID.HasValue; } }

		///<summary>
		///Could this quotation be transfered? 
		///</summary>
		public bool Transferable
		{
			// Stored as text in the row and converted to and from bool on every access.
			get { return Convert.TextToBoolean(myRow["Transferable"]); }
			set { myRow["Transferable"] = Convert.BooleanToText(value); }
		}
		///<summary>
		///Validity perod of the quotation.
		///</summary>
		///<exception cref="DBInvalidArgumentException"><see cref="DBInvalidArgumentException"/></exception>
		public DBString Validity
		{
			get { return Convert.ToDBString(myRow["Validity"]); }
			set { myRow["Validity"] = Convert.ToDBObject(value); }
		}
		///<summary>
		///Delivery term of the quotation.
		///</summary>
		///<exception cref="DBInvalidArgumentException"><see cref="DBInvalidArgumentException"/></exception>
		public DBString DeliveryTerm
		{
			get { return Convert.ToDBString(myRow["DeliveryTerm"]); }
			set { myRow["DeliveryTerm"] = Convert.ToDBObject(value); }
		}
		///<summary>
		///Payment term of the quotation.
		///</summary>
		///<exception cref="DBInvalidArgumentException"><see cref="DBInvalidArgumentException"/></exception>
		public DBString PaymentTerm
		{
			get { return Convert.ToDBString(myRow["PaymentTerm"]); }
			set { myRow["PaymentTerm"] = Convert.ToDBObject(value); }
		}

		///<summary>
		///Your reference of the quotation.
		///</summary>
		public DBString YourRef
		{
			get { return Convert.ToDBString(myRow["YourRef"]); }
			set { myRow["YourRef"] = Convert.ToDBObject(value); }
		}

		/// <summary>
		/// CC list of the quotation.
		/// </summary>
		public DBString CC
		{
			get { return Convert.ToDBString(myRow["CC"]); }
			set { myRow["CC"] = Convert.ToDBObject(value); }
		}
		///<summary>
		///Approval user id of the quotation.
		///</summary>
		///<exception cref="DBInvalidArgumentException"><see cref="DBInvalidArgumentException"/></exception>
		public DBString ApprovalUserID
		{
			get { return Convert.ToDBString(myRow["ApprovalUserID"]); }
			set { myRow["ApprovalUserID"] = Convert.ToDBObject(value); }
		}
		///<summary>
		///Calculate discount based on detail unit price. For more details, refer to table <b>QT</b> field <b>CalcDiscountOnUnitPrice</b> in database schema reference.
		///</summary>
		public bool CalcDiscountOnUnitPrice
		{
			get { return Convert.TextToBoolean(myRow["CalcDiscountOnUnitPrice"]); }
			set { myRow["CalcDiscountOnUnitPrice"] = Convert.BooleanToText(value); }
		}
	}

	/// <summary>
	/// Represents a quotation detail record.
	/// </summary>
	public class QuotationDetail:QuotationDetailRecord
	{
		internal QuotationDetail(DBSetting dbSetting,DataRow row)
			:base(dbSetting,row)
		{		
		}
		///<summary>
		///Gets the DataRow of this detail (read-only).
		///</summary>
		public DataRow DetailRow { get { return myRow; } }
	}

	/// <summary>
	/// Represents a quotation master record.
	/// </summary>
	public class QuotationCommonMasterRecord:SalesCommonMasterRecord
	{
		internal QuotationCommonMasterRecord(DBSetting dbSetting,DataRow row)
			:base(dbSetting,row)
		{		
		}
		///<summary>
		///Gets To DocType Code (read-only).
		///</summary>
		public DBString ToDocType { get { return Convert.ToDBString(myRow["ToDocType"]); } }
		///<summary>
		///Gets whether this quotation had been approved (read-only).
		///</summary>
		public bool IsApproved { get { return ApprovalUserID.HasValue; } }

		///<summary>
		///Could this quotation be transfered? 
		///</summary>
		public bool Transferable
		{
			get { return Convert.TextToBoolean(myRow["Transferable"]); }
			set { myRow["Transferable"] = Convert.BooleanToText(value); }
		}
		///<summary>
		///Validity perod of the quotation.
		///</summary>
		///<exception cref="DBInvalidArgumentException"><see cref="DBInvalidArgumentException"/></exception>
		public DBString Validity
		{
			get { return Convert.ToDBString(myRow["Validity"]); }
			set { myRow["Validity"] = Convert.ToDBObject(value); }
		}
		///<summary>
		///Delivery term of the quotation.
		///</summary>
		///<exception cref="DBInvalidArgumentException"><see cref="DBInvalidArgumentException"/></exception>
		public DBString DeliveryTerm
		{
			get { return Convert.ToDBString(myRow["DeliveryTerm"]); }
			set { myRow["DeliveryTerm"] = Convert.ToDBObject(value); }
		}
		///<summary>
		///Payment term of the quotation.
		///</summary>
		///<exception cref="DBInvalidArgumentException"><see cref="DBInvalidArgumentException"/></exception>
		public DBString PaymentTerm
		{
			get { return Convert.ToDBString(myRow["PaymentTerm"]); }
			set { myRow["PaymentTerm"] = Convert.ToDBObject(value); }
		}

		///<summary>
		///Your reference of the quotation.
		///</summary>
		public DBString YourRef
		{
			get { return Convert.ToDBString(myRow["YourRef"]); }
			set { myRow["YourRef"] = Convert.ToDBObject(value); }
		}

		/// <summary>
		/// CC list of the quotation.
		/// </summary>
		public DBString CC
		{
			get { return Convert.ToDBString(myRow["CC"]); }
			set { myRow["CC"] = Convert.ToDBObject(value); }
		}
		///<summary>
		///Approval user id of the quotation.
		///</summary>
		///<exception cref="DBInvalidArgumentException"><see cref="DBInvalidArgumentException"/></exception>
		public DBString ApprovalUserID
		{
			get { return Convert.ToDBString(myRow["ApprovalUserID"]); }
			set { myRow["ApprovalUserID"] = Convert.ToDBObject(value); }
		}
		///<summary>
		///Calculate discount based on detail unit price. For more details, refer to table <b>QT</b> field <b>CalcDiscountOnUnitPrice</b> in database schema reference.
		///</summary>
		public bool CalcDiscountOnUnitPrice
		{
			get { return Convert.TextToBoolean(myRow["CalcDiscountOnUnitPrice"]); }
			set { myRow["CalcDiscountOnUnitPrice"] = Convert.BooleanToText(value); }
		}
	}

	/// <summary>
	/// Represents a quotation record.
	/// </summary>
	public class QuotationRecord:QuotationCommonMasterRecord
	{
		/// <summary>
		/// Holds the live document, so new and deleted details go through the quotation and its
		/// events.
		/// </summary>
		Quotation myQuotation;
		/// <summary>
		/// This is a snapshot of the valid detail rows taken at construction. Only the add and
		/// delete methods here refresh it. Changes made to the document by other paths are not seen
		/// until a new record is made.
		/// </summary>
		protected DataRow[] myDetailRows;

		internal QuotationRecord(Quotation doc)
			:base(doc.Command.DBSetting,doc.MasterRow)
		{	
			myQuotation=doc;
			// Indexes used by the methods below refer to this snapshot, not to the raw detail
			// table.
			myDetailRows = doc.GetValidDetailRows();
		}	

		///<summary>
		///Gets the <see cref="QuotationDetailRecord"/> object of the quotation detail item specified by the specified index.
		///</summary>
		///<param name="index">The 0-based index of the quotation detail to get.</param>
		///<returns>The <see cref="QuotationDetailRecord"/> object that has the specified index.</returns>
		public QuotationDetailRecord GetDetailRecord(int index)
		{						
			// No range check is made here. An index outside 0..DetailCount-1 throws from the array
			// access.
			return new QuotationDetailRecord(DBSetting,myDetailRows[index]);
		}

		///<summary>
		///Gets the <see cref="QuotationDetailRecord"/> new detail item.
		///</summary>
		///<returns>The <see cref="QuotationDetailRecord"/> object of the new detail item added.</returns>
		public QuotationDetailRecord NewDetail()
		{		
			// Adding goes through the document, so BeforeNewDetail and OnNewDetail hooks still
			// run.
			QuotationDetail detail=myQuotation.AddDetail();
			if(detail==null) return null;
			
			//refresh the detail rows
			myDetailRows = myQuotation.GetValidDetailRows();

			return new QuotationDetailRecord(DBSetting,detail.DetailRow);
		}

		///<summary>
		///Delete detail record specified by the index.
		///</summary>
		///<param name="index">The 0-based index of the detail record which will be deleted.</param>
		///<returns>true if delete successfully, false otherwise</returns>
		public bool DeleteDetailRecord(int index)
		{						
			// Valid range is 0 to DetailCount-1. For example, with 3 rows an index of 3 throws.
			if(index<0 || index>=myDetailRows.Length)
				throw new ArgumentException("index not in valid range.");
			// The index is turned into a DtlKey first, because the document deletes by key.
			long dtlKey=Convert.ToInt64(myDetailRows[index]["DtlKey"]);
			
			// A refused delete leaves the snapshot as it was and returns false.
			if(myQuotation.DeleteDetail(dtlKey))
			{
				//refresh the detail rows
				myDetailRows = myQuotation.GetValidDetailRows();
				return true;
			}
			else
				return false;
		}

		///<summary>
		///Delete detail record by using its <b>DtlKey</b>
		///</summary>
		///<param name="dtlKey">DtlKey of the detail record</param>
		///<returns>true if delete successfully, false otherwise</returns>

		public bool DeleteDetailRecordByDtlKey(long dtlKey)
		{						
			// Deleting by key needs no index, so a key that is missing from the snapshot is left
			// to the document to handle.
			if(myQuotation.DeleteDetail(dtlKey))
			{
				//refresh the detail rows
				myDetailRows = myQuotation.GetValidDetailRows();
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Set new doc no format based on specified xla formula
		/// </summary>
		/// <param name="formatName">XLA formula name</param>
		public void SetDocNoFormatName(string formatName)
		{
			// The name is stored on the document only. It takes effect when the document number is
			// generated.
			myQuotation.DocNoFormatName = formatName;
		}

		///<summary>
		///Gets the number of detail records.
		///</summary>
		public int DetailCount	{ get { return myDetailRows.Length; } }

		/// <summary>
		/// Passes through to the document, so every record built on the same quotation shares one
		/// value.
		/// </summary>
		public object UserData
		{
			get { return myQuotation.UserData; }
			set { myQuotation.UserData = value; }
		}
	}

	/// <summary>
	/// Represents an quotation detail record.
	/// </summary>
	public class QuotationDetailRecord:SalesCommonDetailRecord
	{
		internal QuotationDetailRecord(DBSetting dbSetting, DataRow row)
			:base(dbSetting, row)
		{
		}

		///<summary>
		///Could this detail be transfered?
		///</summary>
		public bool Transferable
		{
			get { return Convert.TextToBoolean(myRow["Transferable"]); }
			set { myRow["Transferable"] = Convert.BooleanToText(value); }
		}
	}

	/// <summary>
	/// Represents an quotation package master record.
	/// </summary>
	public class QuotationPackageMasterRecord:InvoicingPackageMasterRecord
	{
		internal QuotationPackageMasterRecord(DBSetting dbSetting, DataRow row)
			:base(dbSetting, row)
		{
		}

		///<summary>
		///Could this package be transfered?
		///</summary>
		public bool Transferable
		{
			get { return Convert.TextToBoolean(myRow["Transferable"]); }
			set { myRow["Transferable"] = Convert.BooleanToText(value); }
		}
	}

	/// <summary>
	/// Represents an quotation package detail record.
	/// </summary>
	public class QuotationPackageDetailRecord:InvoicingPackageDetailRecord
	{
		internal QuotationPackageDetailRecord(DBSetting dbSetting, DataRow row)
			:base(dbSetting, row)
		{
		}
	}

	///<summary>
	///Represents a quotation event.
	///</summary>
	[Serializable]
	public class QuotationEventArgs
	{
		private Quotation myQuotation;
		
		/// <summary>
		/// Holds the document, not a copy, so reads through these args reflect its current state.
		/// </summary>
		internal QuotationEventArgs(Quotation doc)
		{
			myQuotation=doc;
		}
		///<summary>
		///Gets <see cref="CYDETOR.Data.DBSetting"/> object.
		///</summary>
		public DBSetting DBSetting { get { return myQuotation.QuotationCommand.DBSetting; } }
		///<summary>
		///Gets <see cref="QuotationRecord"/> object which contains all the information about this quotation document (read-only).
		///</summary>
		public QuotationRecord MasterRecord { get { return new QuotationRecord(myQuotation); } }
	}

	///<summary>
	///Represents a quotation before-save event.
	///</summary>
	[Serializable]
	public class QuotationBeforeSaveEventArgs:QuotationEventArgs
	{
		private DBSetting myDBSetting;
		/// <summary>
		/// Internal, so only AbortSave can set it. RunBeforeSaveEvent reads it directly.
		/// </summary>
		internal bool myAbort;
		/// <summary>
		/// Starts empty, not null. Only a non-empty message counts as a refusal.
		/// </summary>
		private string myErrorMessage = "";

		internal QuotationBeforeSaveEventArgs(Quotation doc, DBSetting dbSetting) : base(doc)
		{
			// This may differ from the document's own setting. It is the connection the save is
			// being done on.
			myDBSetting = dbSetting;
		}
		///<summary>
		///Gets <see cref="CYDETOR.Data.DBSetting"/> object for the saving operation (read-only). Mostly used in script for "before-save" event.
		///</summary>
		public DBSetting DBSetting { get { return myDBSetting; } }
		///<summary>
		///Error message. Set a non-empty message to abort the save operation.
		///</summary>
		public string ErrorMessage { get { return myErrorMessage; } set { myErrorMessage = value; } }
		///<summary>
		///Abort the save operation.
		///</summary>
		public void AbortSave() { myAbort = true; }
	}
	///<summary>
	///Represents a quotation on-save event.
	///</summary>
	[Serializable]
	public class QuotationOnSaveEventArgs:QuotationEventArgs
	{
		private DBSetting myDBSetting;

		internal QuotationOnSaveEventArgs(Quotation doc, DBSetting dbSetting) : base(doc)
		{
			myDBSetting = dbSetting;
		}
		///<summary>
		///Gets <see cref="CYDETOR.Data.DBSetting"/> object for the saving operation (read-only). Mostly used in script for "on-save" event.
		///</summary>
		public DBSetting DBSetting { get { return myDBSetting; } }
	}

	///<summary>
	///Represents a quotation before-edit event.
	///</summary>
	[Serializable]
	public class QuotationBeforeEditEventArgs:QuotationEventArgs
	{
		/// <summary>
		/// Read through Cancel, and RunBeforeEditEvent returns its inverse.
		/// </summary>
		internal bool myCancel;
		
		internal QuotationBeforeEditEventArgs (Quotation doc):base (doc)
		{
		}
		///<summary>
		///Gets or sets whether to cancel the editing operation.
		///</summary>
		public bool Cancel { get { return myCancel; } set { myCancel = value; } }
	}

	///<summary>
	///Represents a quotation before-delete event.
	///</summary>
	[Serializable]
	public class QuotationBeforeDeleteEventArgs:QuotationEventArgs
	{
		private DBSetting myDBSetting;
		/// <summary>
		/// Set only through AbortDelete. It is checked after both the handlers and the script.
		/// </summary>
		internal bool myAbort;
		private string myErrorMessage = "";

		internal QuotationBeforeDeleteEventArgs(Quotation doc, DBSetting dbSetting) : base(doc)
		{
			myDBSetting = dbSetting;
		}
		///<summary>
		///Abort the deletion operation.
		///</summary>
		public void AbortDelete() { myAbort = true; }
		///<summary>
		///Gets <see cref="CYDETOR.Data.DBSetting"/> object for the deletion operation (read-only). Mostly used in script for "before-delete" event.
		///</summary>
		public DBSetting DBSetting { get { return myDBSetting; } }
		///<summary>
		///Error message. Set a non-empty message to abort the deletion operation.
		///</summary>
		public string ErrorMessage { get { return myErrorMessage; } set { myErrorMessage = value; } }
	}
	///<summary>
	///Represents a quotation on-delete event.
	///</summary>
	[Serializable]
	public class QuotationOnDeleteEventArgs:QuotationEventArgs
	{
		private DBSetting myDBSetting;

		internal QuotationOnDeleteEventArgs(Quotation doc, DBSetting dbSetting) : base(doc)
		{
			myDBSetting = dbSetting;
		}
		///<summary>
		///Gets <see cref="CYDETOR.Data.DBSetting"/> object for the deletion operation (read-only). Mostly used in script for "on-delete" event.
		///</summary>
		public DBSetting DBSetting { get { return myDBSetting; } }
	}
}
