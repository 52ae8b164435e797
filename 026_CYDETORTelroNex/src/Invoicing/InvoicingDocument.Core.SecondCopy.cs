/*
 * Binds an invoicing document to a DataSet and wires its table events so that edits to the Master,
 * Detail and optional PackageDetail tables run through the document's change handlers. The
 * constructor keeps the first Master row as the document row and adds a ShadowMaster copy of
 * Master if the set has none. It then hooks column and row events. Master and detail column
 * changes track a nesting level, so grid update and undo are suspended once at the outermost
 * change and resumed when it unwinds. Before the outermost detail change, the row's values are
 * saved so that a failing handler can put them back. Dispose unhooks every handler before it
 * clears and disposes the tables and the set.
 */
#region Imports

using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.SearchFilter;
using System.Collections;
using CYDETOR.TelroNex.RarelyModifyReports;
using CYDETOR.TelroNex.CurrencyUtils;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Common.UI;
using CYDETOR.TelroNex.DocSolution;
using System.Collections.Generic;
using CYDETOR.TelroNex.Document;

#endregion

namespace CYDETOR.TelroNex.Invoicing
{
	public abstract partial class InvoicingDocument : IDisposable, IImportExport
	{
		#region Variables
		/// <summary>
		/// Names looked up in the supplied DataSet: Master and Detail must exist, PackageDetail and
		/// FullTransferred are optional, and ShadowMaster is added by CreateShadowMasterTable when
		/// absent.
		/// </summary>
		protected const string MasterTableName = "Master";
        protected const string ShadowMasterTableName = "ShadowMaster";
        protected const string DetailTableName = "Detail";
        protected const string PackageDetailTableName = "PackageDetail";
        protected const string FullTransferredTableName = "FullTransferred";

		public event GeneralConfirmationEventHandler GeneralConfirmationEvent;
        public event BeginGridUpdateEventHandler GridBeginUpdateEvent;
        public event EndGridUpdateEventHandler GridEndUpdateEvent;
        public event CYDETOR.Application.PauseUndoDelegate PauseUndoEvent;
        public event CYDETOR.Application.ResumeUndo2Delegate ResumeUndoEvent;
        public event ReloadInquiryUserControlEventHandler ReloadInquiryUserControlEvent;

        protected string myDocType;
        protected string myFunctionNameForPeriodLockException;
        public event SetDocNoFormatEventHandler SetDocNoFormatEvent;
        public event ConfirmNotSameAddressEventHandler ConfirmNotSameMainAddressEvent;
        public event ConfirmInactiveItemCodeEventHandler ConfirmInactiveItemCodeEvent;
        public event ShowMessageEventHandler ErrorOccurDuringTransferEvent;
        public event ConfirmApplyDefaultTaxCodeEventHandler ConfirmApplyDefaultTaxCodeEvent;

        protected DBSetting myDBSetting;
		protected DBRegistry myDBReg;					
		protected InvoicingCommonCommand myCommonCommand;   
        private object myUserData;

		private CYDETOR.TelroNex.Data.UDFRecord myUDF;
        private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;

        protected DataSet myDataSet;
		protected Action myAction;

        protected DataTable mydtMaster;
		protected DataTable mydtDetail;
		protected DataView mydvDetail;
        protected DataTable mydtPackageDetail;
        protected DataTable myFullTransferredTable;
		protected DataRow myRow;

        private bool myEnableNoDetailItemChecking = true;
        private bool myEnableZeroNetTotalChecking = true;
        private bool myWarnZeroNetTotal = true;
        private string myDocNoFormatName = "";
		protected CYDETOR.TelroNex.Evaluator.FooterEvaluator myFooterEvaluator;
        protected CYDETOR.TelroNex.Tax.TaxType myTaxType;

        protected CYDETOR.TelroNex.GeneralMaint.PostingAccountGroup.PostingAccountGroupEntity myPostingAccountGroupEntity;
        protected CYDETOR.TelroNex.Common.AuditTrail myAuditTrail;
        protected bool myAutoConvertDiscountToPercentage;
        protected bool myCalculateUnitPriceFromSubTotal;
        protected bool myAutoConvertPriceBasedOnCurrencyRate;

        private bool mySetSubTotalToNullWhenAllNull = true;
        private bool myEnableAutoLoadItemDetail;
        private bool myEnableAutoPrice;
        private bool myIsInvoiceAddressEditedManually;
        protected bool myKeepLastModifiedInfo;
        private bool myInCalcSubTotalAndUnitPrice;
        private int myDisableColumnChangedCounter;
        private int myDisableCalcNetTotalCounter;
        private int myDisableCalcItemPackageMasterUnitPriceCounter;
        private int myDisableCalcItemPackageMasterTaxableAmtCounter;
        private int myDisableShowSerialNumberEntryFormCounter;
        private int myDisableCreditControlCounter;
        private int myDisableCheckInactiveItemCounter;
        private int mySuspendGridUpdateAndUndoCounter;
        protected int myPartialTransferCounter;
        protected int myFullTransferCounter;
        /// <summary>
        /// Nesting depths of the master, detail and package detail column-changed handlers; a
        /// handler that sets another column of the same table re-enters at a higher level.
        /// </summary>
        private int myMasterColumnChangedLevel;
        private int myDetailColumnChangedLevel;
        private int myPackageDetailColumnChangedLevel;
        protected bool myIsClearTaxType;
        protected bool myIsGSTZeroRateCrossDate;

        /// <summary>
        /// Static, so one set of each is shared by every document instance; field names are stored
        /// as keys with null values, which makes each table act as a name set.
        /// </summary>
        private static Hashtable myNotCopyMasterFieldsHashtable;
        private static Hashtable myNotCopyDetailFieldsHashtable;
        private static Hashtable myNotCopyPackageDetailFieldsHashtable;
        /// <summary>
        /// Values of a detail row saved by the ColumnChanging handler before the outermost change;
        /// the detail ColumnChanged handler writes them back if the change throws.
        /// </summary>
        private object[] myPriorColumnValues;

        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        protected CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        
        private long myDeletedParentDtlKey;
        /// <summary>
        /// Cleared at the start and end of each outermost detail column change; any keys still
        /// present when it ends are each passed to ShowSerialNumberEntryForm.
        /// </summary>
        protected List<long> myDtlKeyListForShowSerialNumberEntryForm = new List<long>();
        protected List<long> myPackageDtlKeyListForShowSerialNumberEntryForm = new List<long>();

        /// <summary>
        /// Start as DBNull wrapped in DBString rather than as an empty string.
        /// </summary>
        protected DBString myMasterAccountDiscount = (DBString)DBNull.Value;
        protected DBString myMasterAccountTaxType = (DBString)DBNull.Value;

        #endregion

        #region Abstract Methods

        public abstract string GetMasterAccountColumnName();
        public abstract DBString GetMasterAccountNo();
        public abstract DBString GetMasterAccountCompanyName();
        public abstract string GetMasterAgentColumnName();
        public abstract DBString GetMasterAgent();
        public abstract string GetMasterLocationColumnName();
        public abstract DBString GetMasterLocation();
        protected abstract decimal RoundPrice(decimal price);
        protected abstract void UOMChanged_Detail(DataRow row);
        protected abstract void UOMChanged_SubDetail(DataRow row);
        public abstract void ItemCodeChanged_Detail(string itemCode, DataRow row);
        public abstract void ItemCodeChanged_SubDetail(string itemCode, DataRow row);
        protected abstract void MasterAccountNoChanged(string masterAccountNo);
        protected abstract void ApplyAutoPrice(DataRow row, bool mustTrigger);
        protected abstract void SetCurrencyRate();
        protected abstract void ApplyBranch(DataRow row);

        #endregion

        #region Constructors/Destructors

        /// <summary>
        /// Runs once per type before first use. Hashtable.Add throws on a duplicate key, so each
        /// name list below must hold distinct names or the type fails to initialize.
        /// </summary>
        static InvoicingDocument()
        {
            myNotCopyMasterFieldsHashtable = new Hashtable();
            myNotCopyDetailFieldsHashtable = new Hashtable();
            myNotCopyPackageDetailFieldsHashtable = new Hashtable();

            AddNotCopyFields(myNotCopyMasterFieldsHashtable,
                "DocKey", "DocNo", "Cancelled", "LastModified", "LastModifiedUserID",
                "CreatedTimeStamp", "CreatedUserID", "LastUpdate", "PrintCount", "DocDate",
                "DocDate2", "Footer1LocalAmt", "Footer2LocalAmt", "Footer3LocalAmt", "CurrencyCode",
                "CurrencyRate", "ToTaxCurrencyRate", "Total", "NetTotal", "LocalNetTotal",
                "Tax", "LocalTax", "TaxCurrencyTax", "Transferable", "ToDocType",
                "ToDocKey", "ReferDocKey", "CSGNDocKey", "ReferPaymentDocKey", "CanSync",
                "SalesExemptionNo", "SalesExemptionExpiryDate", "Guid", "ApprovalUserID", "PaymentMode",
                "TransferedAmt", "TaxDocNo", "LocalTaxableAmt", "TaxCurrencyTaxableAmt", "TaxDate",
                "GSTJEDocKey");

            AddNotCopyFields(myNotCopyDetailFieldsHashtable,
                "DtlKey", "FOCDtlKey", "DocKey", "Seq", "MainItem",
                "Rate", "SmallestQty", "TransferedQty", "TransferedPOQty", "TransferedAOQty",
                "FOCTransferedQty", "FOCTransferedPOQty", "FromDocType", "FromDocNo", "FromDocDtlKey",
                "FullTransferOption", "ParentDtlKey", "SerialNoList", "Guid", "StockReceived",
                "TotalPurchaseRequestQty", "TotalDeliveryRequestQty", "TotalAssemblyOrderRequestQty", "PurchaseStatus", "DeliveryStatus",
                "AssemblyOrderStatus", "LastOPModified", "LastOPModifiedUserID", "LastDRPModified", "LastDRPModifiedUserID",
                "LastAORPModified", "LastAORPModifiedUserID", "TaxRate");

            AddNotCopyFields(myNotCopyPackageDetailFieldsHashtable,
                "DtlKey", "FOCDtlKey", "DocKey", "Seq", "MainItem",
                "TransferedQty", "TransferedPOQty", "TransferedAOQty", "FOCTransferedQty", "FOCTransferedPOQty",
                "FromDocType", "FromDocNo", "FromDocDtlKey", "FullTransferOption", "PackageDocKey",
                "ParentDtlKey", "SerialNoList", "Qty", "Guid", "StockReceived",
                "TotalPurchaseRequestQty", "TotalDeliveryRequestQty", "TotalAssemblyOrderRequestQty", "PurchaseStatus", "DeliveryStatus",
                "AssemblyOrderStatus", "LastOPModified", "LastOPModifiedUserID", "LastDRPModified", "LastDRPModifiedUserID",
                "LastAORPModified", "LastAORPModifiedUserID");
        }

        /// <summary>
        /// Takes any number of names through params and adds each with a null value.
        /// </summary>
        private static void AddNotCopyFields(Hashtable table, params string[] fieldNames)
        {
            foreach (string fieldName in fieldNames)
            {
                table.Add(fieldName, null);
            }
        }

        /// <summary>
        /// Order matters: ShadowMaster is added before the tables are read, and event handlers are
        /// attached last so that none run before every field they read is set. Rows[0] throws if
        /// Master has no rows.
        /// </summary>
        public InvoicingDocument(string docType, InvoicingCommonCommand command, DataSet ds, Action action)
		{
            myDocType = docType;
			myCommonCommand = command;
			myDBSetting = command.DBSetting;		
            myAuditTrail = new AuditTrail(myDBSetting);
			myDBReg = command.DBReg;
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(Command.DBSetting);
            myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(Command.DBSetting);
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(Command.DBSetting);

            myDataSet = ds;
			// Copy() takes both schema and data, so the shadow holds the master values as they are
			// now; a DataSet that already has a ShadowMaster keeps the existing one.
			CreateShadowMasterTable(ds);
			mydtMaster = myDataSet.Tables[MasterTableName];
			mydtDetail = myDataSet.Tables[DetailTableName];
            if (myDataSet.Tables.Contains(PackageDetailTableName))
            {
                mydtPackageDetail = myDataSet.Tables[PackageDetailTableName];
            }
            if (myDataSet.Tables.Contains(FullTransferredTableName))
            {
                myFullTransferredTable = myDataSet.Tables[FullTransferredTableName];
            }
			myRow = mydtMaster.Rows[0];

            myAction = action;
			// Gives the detail rows in Seq order whatever their insertion order in the table.
			mydvDetail = new DataView(mydtDetail);
			mydvDetail.Sort = "Seq";

			myUDF = new CYDETOR.TelroNex.Data.UDFRecord(myRow);

            // Registry options are read once here into fields.
            myAutoConvertPriceBasedOnCurrencyRate = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.AutoPriceID.AutoConvertPriceBasedOnCurrencyRate());
            myAutoConvertDiscountToPercentage = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AutoConvertDiscountToPercentage());
            myCalculateUnitPriceFromSubTotal = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.CalculateUnitPriceFromSubTotal());
            myWarnZeroNetTotal = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.WarnZeroNetTotal());

            // True only when the command uses tax type and IsAllowRunTaxType is false; for
            // example, UseTaxType true and IsAllowRunTaxType false gives true, and any other pair
            // gives false.
            myIsClearTaxType = command.UseTaxType && !IsAllowRunTaxType;
            myTaxType = command.TaxType;

			myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(command.DBSetting, docType);

			mydtMaster.ColumnChanged += new DataColumnChangeEventHandler(mydtMaster_ColumnChanged);
			mydtMaster.ColumnChanging += new DataColumnChangeEventHandler(mydtMaster_ColumnChanging);
            mydtDetail.ColumnChanged += new DataColumnChangeEventHandler(mydtDetail_ColumnChanged);
            mydtDetail.ColumnChanging += new DataColumnChangeEventHandler(mydtDetail_ColumnChanging);
            mydtDetail.RowChanged += new DataRowChangeEventHandler(mydtDetail_RowChanged);
			mydtDetail.RowDeleting += new DataRowChangeEventHandler(mydtDetail_RowDeleting);
			mydtDetail.RowDeleted += new DataRowChangeEventHandler(mydtDetail_RowDeleted);			
			mydtDetail.TableNewRow += new DataTableNewRowEventHandler(mydtDetail_TableNewRow);

            // Package handlers are attached only when the table exists; otherwise
            // mydtPackageDetail stays null.
            if (myDataSet.Tables.Contains(PackageDetailTableName))
            {
                mydtPackageDetail.ColumnChanging += new DataColumnChangeEventHandler(mydtPackageDetail_ColumnChanging);
                mydtPackageDetail.ColumnChanged += new DataColumnChangeEventHandler(mydtPackageDetail_ColumnChanged);
                mydtPackageDetail.TableNewRow += new DataTableNewRowEventHandler(mydtPackageDetail_TableNewRow);
                mydtPackageDetail.RowChanged += new DataRowChangeEventHandler(mydtPackageDetail_RowChanged);
                mydtPackageDetail.RowDeleting += new DataRowChangeEventHandler(mydtPackageDetail_RowDeleting);
                mydtPackageDetail.RowDeleted += new DataRowChangeEventHandler(mydtPackageDetail_RowDeleted);
            }
		}

		/// <summary>
		/// Dispose(false) does nothing in this class, because all the cleanup sits under the
		/// disposing branch; GC.SuppressFinalize in Dispose() skips this after an explicit dispose.
		/// </summary>
		~InvoicingDocument()
		{
			Dispose(false);
		}
		#endregion

		#region Public Methods, Properties and Events

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Handlers are removed before anything else because the later steps set myCommonCommand
		/// and myRow to null, and the detail handlers read both. A new delegate removes the earlier
		/// one because delegates compare equal by target and method.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if(disposing)
			{

				//remove eventhandler to avoid the detail datatable memory leak situation
				mydtMaster.ColumnChanged -= new DataColumnChangeEventHandler(mydtMaster_ColumnChanged);
				mydtMaster.ColumnChanging -= new DataColumnChangeEventHandler(mydtMaster_ColumnChanging);
                mydtDetail.ColumnChanged -= new DataColumnChangeEventHandler(mydtDetail_ColumnChanged);
                mydtDetail.ColumnChanging -= new DataColumnChangeEventHandler(mydtDetail_ColumnChanging);
                mydtDetail.RowChanged -= new DataRowChangeEventHandler(mydtDetail_RowChanged);
                mydtDetail.RowDeleting -= new DataRowChangeEventHandler(mydtDetail_RowDeleting);
                mydtDetail.RowDeleted -= new DataRowChangeEventHandler(mydtDetail_RowDeleted);			
				mydtDetail.TableNewRow -= new DataTableNewRowEventHandler(mydtDetail_TableNewRow);

                if (myDataSet.Tables.Contains(PackageDetailTableName))
                {
                    mydtPackageDetail.ColumnChanging -= new DataColumnChangeEventHandler(mydtPackageDetail_ColumnChanging);
                    mydtPackageDetail.ColumnChanged -= new DataColumnChangeEventHandler(mydtPackageDetail_ColumnChanged);
                    mydtPackageDetail.TableNewRow -= new DataTableNewRowEventHandler(mydtPackageDetail_TableNewRow);
                    mydtPackageDetail.RowChanged -= new DataRowChangeEventHandler(mydtPackageDetail_RowChanged);
                    mydtPackageDetail.RowDeleting -= new DataRowChangeEventHandler(mydtPackageDetail_RowDeleting);
                    mydtPackageDetail.RowDeleted -= new DataRowChangeEventHandler(mydtPackageDetail_RowDeleted);
                }

                myCommonCommand = null;
				myRow = null;
				
                // These tables are the same objects held in myDataSet.Tables, so they are emptied
                // and disposed here, and the set's own collections are cleared after them.
                if (mydtPackageDetail!=null)
                {
                    mydtPackageDetail.Clear();
                    mydtPackageDetail.Dispose();
                    mydtPackageDetail = null;
                }

                if (mydvDetail != null)
                {
                    // Detaching the table first leaves the view holding no link to the detail
                    // table when it is disposed.
                    mydvDetail.Table = null; //release DataView and DataTable link
                    mydvDetail.Dispose();
                    mydvDetail = null;
                }

                if (mydtDetail != null)
				{
					mydtDetail.Clear();
					mydtDetail.Dispose();
					mydtDetail = null;
				}

				if (mydtMaster != null)
				{
					mydtMaster.Clear();
					mydtMaster.Dispose();
					mydtMaster = null;
				}
                
				if (myFullTransferredTable != null)
				{
					myFullTransferredTable.Clear();
					myFullTransferredTable.Dispose();
					myFullTransferredTable = null;
				}

				// The set's relations are cleared, then its tables, and then the set itself is
				// disposed.
				if (myDataSet != null)
				{
					myDataSet.Relations.Clear();
					myDataSet.Tables.Clear();
					myDataSet.Dispose();
					myDataSet = null;
				}
			}
		}

		/// <summary>
		/// Adds a data copy of Master named ShadowMaster only when the set does not have one.
		/// </summary>
		private void CreateShadowMasterTable(DataSet ds)
		{
			//Table Master				
			if (!ds.Tables.Contains(ShadowMasterTableName))
			{
				DataTable dtMasterTemp = ds.Tables[MasterTableName].Copy();				
				dtMasterTemp.TableName = ShadowMasterTableName;
				ds.Tables.Add(dtMasterTemp);											
			}
		}

		#region Master Field Event Handler
		/// <summary>
		/// Skipped while column-changed handling is disabled. Suspend runs only on entry at level 0
		/// and resume only on return to level 0, in finally, so a cascade such as an edit that sets
		/// a second master column (level 1 to 2) suspends and resumes once, even when
		/// MasterColumnChanged throws.
		/// </summary>
		private void mydtMaster_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			if (IsColumnChangedDisable()) return;

            if (myMasterColumnChangedLevel==0)
            {
                SuspendGridUpdateAndUndo(true);
            }
            myMasterColumnChangedLevel++;
            try
            {
                MasterColumnChanged(sender, e);
            }
            finally
            {
                myMasterColumnChangedLevel--;
                if (myMasterColumnChangedLevel==0)
                {
                    ResumeGridUpdateAndUndo(true);
                }
            }
		}

		/// <summary>
		/// The flag is set only when the column name matches DocDate (ignoring case), the old and
		/// new values are both non-null and the command uses tax type; in every other case it keeps
		/// its earlier value.
		/// </summary>
		private void mydtMaster_ColumnChanging(object sender, DataColumnChangeEventArgs e)
		{
			//利用DocDate與ProposedValue進行比較，判斷DocDate是否有進行修改，若有改變，則需做GST對於'ZR'(zero gst rate)檔期的重新判斷
			if(string.Compare(e.Column.ColumnName, "DocDate", true)==0
				&& e.Row["DocDate"]!=null && e.Row["DocDate"] != System.DBNull.Value
				&& e.ProposedValue!=null && e.ProposedValue!=System.DBNull.Value
				&& myCommonCommand.UseTaxType)
			{
				DateTime dtOriginalDocDate = CYDETOR.Data.Convert.ToDateTime(e.Row["DocDate"]);
				DateTime dtNewDocDate = CYDETOR.Data.Convert.ToDateTime(e.ProposedValue);
				myIsGSTZeroRateCrossDate = CYDETOR.TelroNex.GSTHelper.IsGSTZeroRateCrossDate(myDBSetting, dtOriginalDocDate, dtNewDocDate);
			}


		}

		#endregion

		#region Detail Field Event Handler
		/// <summary>
		/// The outermost entry suspends grid update and undo and empties the serial-number key
		/// list, and the nested entries that a handler triggers skip both steps.
		/// </summary>
		private void mydtDetail_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			if(IsColumnChangedDisable()) return;

            if (myDetailColumnChangedLevel==0)
            {
                SuspendGridUpdateAndUndo(true);
                myDtlKeyListForShowSerialNumberEntryForm.Clear();
            }
            myDetailColumnChangedLevel++;
            try
            {
                DetailColumnChanged(sender, e);
            }
            catch
            {
                // The catch runs before finally lowers the level, so level 1 means the outermost
                // change failed. Column events are disabled while each writable column that
                // differs from the snapshot is set back, so the writes do not re-enter this
                // handler. For example, if a change wrote two other columns before throwing, all
                // three get their saved values back, and the exception is then rethrown.
                if (myDetailColumnChangedLevel==1 && myPriorColumnValues!=null)
                {
                    DisableColumnChanged();
                    try
                    {
                        for (int i = 0; i < myPriorColumnValues.Length; i++)
                        {
                            if (!e.Row.Table.Columns[i].ReadOnly && !e.Row[i].Equals(myPriorColumnValues[i]))
                                e.Row[i] = myPriorColumnValues[i];
                        }
                    }
                    finally
                    {
                        EnableColumnChanged();
                    }
                }
                throw;
            }
            finally
            {
                myDetailColumnChangedLevel--;
                // Also runs after a rethrow. The list is emptied when the row has a GoodsReturn
                // column that is false; the PostToStock test on the master row is made only when
                // that first test fails, and an absent or true PostToStock keeps the list.
                if (myDetailColumnChangedLevel==0)
                {
                    ResumeGridUpdateAndUndo(true);
                    if (e.Row.Table.Columns.Contains("GoodsReturn") && !(CYDETOR.Data.Convert.TextToBoolean(e.Row["GoodsReturn"])))
                    {
                        myDtlKeyListForShowSerialNumberEntryForm.Clear();
                    }
                    else if (myRow!=null && myRow.Table.Columns.Contains("PostToStock") && !CYDETOR.Data.Convert.TextToBoolean(myRow["PostToStock"]))
                    {
                        myDtlKeyListForShowSerialNumberEntryForm.Clear();
                    }
                    myDtlKeyListForShowSerialNumberEntryForm.ForEach(ShowSerialNumberEntryForm);
                }
            }
		}

		/// <summary>
		/// The snapshot is taken only before the outermost change and before the proposed value is
		/// applied, so it holds the row as it was. The array is reused when the column count is
		/// unchanged.
		/// </summary>
		private void mydtDetail_ColumnChanging(object sender, DataColumnChangeEventArgs e)
		{
            if (myDetailColumnChangedLevel==0)
            {
                DataTable dt = e.Row.Table;
                if (myPriorColumnValues == null || myPriorColumnValues.Length != dt.Columns.Count)
                {
                    myPriorColumnValues = new object[dt.Columns.Count];
                }
                for (int i = 0; i < myPriorColumnValues.Length; i++)
                {
                    myPriorColumnValues[i] = e.Row[i];
                }
            }

            // For either adjustment column, a non-zero proposal on a row with DBNull TaxType is
            // replaced by DBNull unless the row has valid package detail rows; for example, 5 on
            // such a row with no package rows is stored as DBNull, while 0 passes.
            if (string.Compare(e.Column.ColumnName, "TaxAdjustment", true) == 0 ||
				string.Compare(e.Column.ColumnName, "LocalTaxAdjustment", true) == 0)
            {
                if (e.ProposedValue != null && e.ProposedValue != System.DBNull.Value)
                {
                    if (CYDETOR.Data.Convert.ToDecimal(e.ProposedValue) != decimal.Zero && e.Row["TaxType"] == System.DBNull.Value)
                    {
                        long lngDtlKey = CYDETOR.Data.Convert.ToInt64(e.Row["DtlKey"]);
                        if (GetValidPackageDetailRows(lngDtlKey).Length == 0)
                        {
                            e.ProposedValue = System.DBNull.Value;
                        }
                    }
					// Whenever the document currency equals the tax base currency, any non-null
					// LocalTaxAdjustment proposal becomes DBNull.
					if (string.Compare(e.Column.ColumnName, "LocalTaxAdjustment", true) == 0 &&
						myCommonCommand.TaxBaseCurrencyCode == (string)CurrencyCode)
					{
						e.ProposedValue = System.DBNull.Value;
					}
				}
            }
		}

		/// <summary>
		/// Fires when a row is added to the table, not when NewRow creates it, so RunNewDetailEvent
		/// sees a row that already has the TableNewRow defaults.
		/// </summary>
		private void mydtDetail_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			if(e.Action == DataRowAction.Add)
			{
				RunNewDetailEvent(e.Row);
			}
		}

		/// <summary>
		/// Runs while the row's values are still readable, so its DtlKey can be used to find and
		/// delete its package rows before RunDetailDeletingEvent.
		/// </summary>
		private void mydtDetail_RowDeleting(object sender, DataRowChangeEventArgs e)
		{
			//let package detail individually delete to allow transfer control
			if (mydtPackageDetail != null)
			{
				long lngDtlKey = CYDETOR.Data.Convert.ToInt64(e.Row["DtlKey"]);
				DeletePackageDetailByDtlKey(lngDtlKey);
			}
			RunDetailDeletingEvent(e.Row);
		}

		/// <summary>
		/// The net total is recalculated inside a suspend and resume pair, and finally resumes even
		/// if CalcNetTotal throws; RunDetailDeletedEvent runs only when the recalculation succeeds.
		/// </summary>
		private void mydtDetail_RowDeleted(object sender, DataRowChangeEventArgs e)
		{
            SuspendGridUpdateAndUndo(true);
			try
			{
				CalcNetTotal();
			}
			finally
			{
				ResumeGridUpdateAndUndo(true);
			}
			RunDetailDeletedEvent();
		}

		/// <summary>
		/// Fires on NewRow before the row joins the table. The row gets a new key from the command,
		/// a new Guid when the column exists, and the master's DocKey so it belongs to this
		/// document. The optional flags are set only when their columns exist, but MainItem,
		/// PrintOut, AddToSubTotal, Rate and DtlType are set always, so the Detail table must have
		/// them or the indexer throws.
		/// </summary>
		private void mydtDetail_TableNewRow(object sender, DataTableNewRowEventArgs e)
		{
			DataTable dt = sender as DataTable;
			e.Row["DtlKey"] = myCommonCommand.NewGlobalUniqueKey();
            if (dt.Columns.Contains("Guid"))
            {
                e.Row["Guid"] = System.Guid.NewGuid();
            }
			e.Row["DocKey"] = MasterRow["DocKey"];
            if (dt.Columns.Contains("Transferable"))
			{
				e.Row["Transferable"] = CYDETOR.Data.Convert.BooleanToText(true);
			}
            if (dt.Columns.Contains("Transferable"))
			{
                e.Row["TransferedQty"] = 0;
			}
            if (dt.Columns.Contains("ForConsignment"))
			{
				e.Row["ForConsignment"] = CYDETOR.Data.Convert.BooleanToText(false);
			}
            if (dt.Columns.Contains("IsCalcBonusPoint"))
            {
                e.Row["IsCalcBonusPoint"] = CYDETOR.Data.Convert.BooleanToText(false);
            }
            if (dt.Columns.Contains("StockReceived"))
            {
                e.Row["StockReceived"] = CYDETOR.Data.Convert.BooleanToText(false);
            }
            if (dt.Columns.Contains("GoodsReturn"))
            {
                e.Row["GoodsReturn"] = CYDETOR.Data.Convert.BooleanToText(true);
            }
			// Boolean flags are stored as text through BooleanToText, the same form in which the
			// optional flags above are written.
			e.Row["MainItem"] = CYDETOR.Data.Convert.BooleanToText(true);
			e.Row["PrintOut"] = CYDETOR.Data.Convert.BooleanToText(true);
			e.Row["AddToSubTotal"] = CYDETOR.Data.Convert.BooleanToText(true);
			e.Row["Rate"] = 1;
			e.Row["DtlType"] = "N";
		}
        #endregion
        #endregion
    }
}
