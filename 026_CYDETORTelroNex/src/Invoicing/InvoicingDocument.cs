/*
 * Wraps a DataSet that holds a one-row Master table, a Detail table, and optionally PackageDetail
 * and FullTransferred tables, and turns edits to those tables into document logic through ADO.NET
 * table events. The constructor caches settings and registry flags from the command. It adds a
 * ShadowMaster copy of Master, picks out the tables, and attaches handlers last, after the fields
 * those handlers read are set. Master and detail ColumnChanged handlers keep nesting counters, so
 * grid-update and undo suspension starts at the outermost change and resumes only when that change
 * unwinds, even on an exception. Detail ColumnChanging snapshots the row at the outermost level,
 * so a failed detail change can be rolled back before the exception is rethrown. Dispose(true)
 * detaches the same handlers and clears and disposes the tables and the DataSet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.RegistryID.AutoPriceID;
using CYDETOR.TelroNex.GeneralMaint.PostingAccountGroup;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Data;

using Convert = CYDETOR.Data.Convert;


namespace CYDETOR.TelroNex.Invoicing
{
    public abstract partial class InvoicingDocument : IImportExport, IDisposable
    {
        /// <summary>
        /// The constructor looks these names up in the supplied DataSet: Master and Detail are read
        /// directly, while PackageDetail and FullTransferred are optional and are tested with
        /// Tables.Contains first.
        /// </summary>
        protected const string MasterTableName = "Master";
        /// <summary>
        /// CreateShadowMasterTable adds this table only when the DataSet lacks one of this name, so
        /// a DataSet that already carries a ShadowMaster keeps its existing copy.
        /// </summary>
        protected const string ShadowMasterTableName = "ShadowMaster"; // ShadowMasterTable stores a copy of the initial Master table
        protected const string DetailTableName = "Detail";
        protected const string PackageDetailTableName = "PackageDetail";
        protected const string FullTransferredTableName = "FullTransferred";

        protected string myDocType;
        protected string myFunctionNameForPeriodLockException;
        protected DBSetting myDBSetting;
        protected DBRegistry myDBReg;
        /// <summary>
        /// Supplies DBSetting, DBReg, TaxType, UseTaxType, the tax base currency and new detail
        /// keys; Dispose(true) sets it to null.
        /// </summary>
        protected InvoicingCommonCommand myCommonCommand;
        private object myUserData;
        private UDFRecord myUDF;
        private ScriptObject myScriptObject;

        /// <summary>
        /// Owned by this instance: Dispose(true) clears its relations and tables and disposes it.
        /// </summary>
        protected DataSet myDataSet;
        protected Action myAction;

        protected DataTable mydtMaster;
        protected DataTable mydtDetail;
        /// <summary>
        /// Sorted by Seq in the constructor, so it yields detail rows in sequence order whatever
        /// their physical order in mydtDetail.
        /// </summary>
        protected DataView mydvDetail;
        protected DataTable mydtPackageDetail;
        protected DataTable myFullTransferredTable;
        /// <summary>
        /// Always row 0 of Master; the master handlers and the new-detail defaults read it, and
        /// Dispose(true) sets it to null.
        /// </summary>
        protected DataRow myRow;

        protected CYDETOR.TelroNex.Document.FooterEvaluator myFooterEvaluator;

        protected TaxType myTaxType;

        protected PostingAccountGroupEntity myPostingAccountGroupEntity;

        protected AuditTrail myAuditTrail;

        /// <summary>
        /// These registry flags are read once in the constructor, so a registry change made later
        /// is not seen by an existing instance.
        /// </summary>
        protected bool myAutoConvertDiscountToPercentage;
        protected bool myCalculateUnitPriceFromSubTotal;
        protected bool myAutoConvertPriceBasedOnCurrencyRate;

        private bool myEnableAutoLoadItemDetail;

        //For disable item detail auto price function
        private bool myEnableAutoPrice;

        private bool myApplyPackageTaxCode;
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
        private int myPackageDetailColumnChangedLevel;

        /// <summary>
        /// Filled once in the static constructor and used as sets: only the keys carry meaning and
        /// every value is null. Hashtable.Add throws on a duplicate key, so a name repeated in one
        /// set would make type initialization fail.
        /// </summary>
        private static Hashtable myNotCopyMasterFieldsHashtable;
        private static Hashtable myNotCopyDetailFieldsHashtable;
        private static Hashtable myNotCopyPackageDetailFieldsHashtable;

        protected UserAuthentication myUserAuthentication;
        protected GeneralSetting myGeneralSetting;
        protected DecimalSetting myDecimalSetting;

        /// <summary>
        /// Each concrete document supplies which master columns hold its account, agent and
        /// location, and their current values.
        /// </summary>
        public abstract string GetMasterAccountColumnName();
        public abstract DBString GetMasterAccountNo();
        public abstract DBString GetMasterAccountCompanyName();
        public abstract string GetMasterAgentColumnName();
        public abstract DBString GetMasterAgent();
        public abstract string GetMasterLocationColumnName();
        public abstract DBString GetMasterLocation();

        /// <summary>
        /// Each document type supplies its own price rounding.
        /// </summary>
        protected abstract decimal RoundPrice(decimal price);

        /// <summary>
        /// Hooks that each concrete document implements for unit, item code, account, auto price,
        /// currency rate and branch changes, at detail and sub-detail level.
        /// </summary>
        protected abstract void UOMChanged_Detail(DataRow row);
        protected abstract void UOMChanged_SubDetail(DataRow row);

        public abstract void ItemCodeChanged_Detail(string itemCode, DataRow row);
        public abstract void ItemCodeChanged_SubDetail(string itemCode, DataRow row);

        protected abstract void MasterAccountNoChanged(string masterAccountNo);

        protected abstract void ApplyAutoPrice(DataRow row, bool mustTrigger);

        protected abstract void SetCurrencyRate();

        protected abstract void ApplyBranch(DataRow row);

        public event GeneralConfirmationEventHandler GeneralConfirmationEvent;
        public event BeginGridUpdateEventHandler GridBeginUpdateEvent;
        public event EndGridUpdateEventHandler GridEndUpdateEvent;
        public event CYDETOR.Application.PauseUndoDelegate PauseUndoEvent;
        public event CYDETOR.Application.ResumeUndo2Delegate ResumeUndoEvent;
        public event ReloadInquiryUserControlEventHandler ReloadInquiryUserControlEvent;
        public event SetDocNoFormatEventHandler SetDocNoFormatEvent;
        public event ConfirmNotSameAddressEventHandler ConfirmNotSameMainAddressEvent;
        public event ConfirmInactiveItemCodeEventHandler ConfirmInactiveItemCodeEvent;
        public event ShowMessageEventHandler ErrorOccurDuringTransferEvent;
        public event ConfirmApplyDefaultTaxCodeEventHandler ConfirmApplyDefaultTaxCodeEvent;

        #region Constructor

        /// <summary>
        /// Runs once, before the type is first used, so every instance shares the same three
        /// field-name sets.
        /// </summary>
        static InvoicingDocument()
        {
            myNotCopyMasterFieldsHashtable = new Hashtable();
            myNotCopyDetailFieldsHashtable = new Hashtable();
            myNotCopyPackageDetailFieldsHashtable = new Hashtable();

            #region myNotCopyMasterFieldsHashtable

            // The master set covers keys, audit stamps, print count, both dates, currency code and
            // rates, computed totals and tax amounts, transfer and reference links, Guid and
            // approval fields.
            myNotCopyMasterFieldsHashtable.Add("DocKey", null);
            myNotCopyMasterFieldsHashtable.Add("DocNo", null);
            myNotCopyMasterFieldsHashtable.Add("Cancelled", null);
            myNotCopyMasterFieldsHashtable.Add("LastModified", null);
            myNotCopyMasterFieldsHashtable.Add("LastModifiedUserID", null);
            myNotCopyMasterFieldsHashtable.Add("CreatedTimeStamp", null);
            myNotCopyMasterFieldsHashtable.Add("CreatedUserID", null);
            myNotCopyMasterFieldsHashtable.Add("LastUpdate", null);
            myNotCopyMasterFieldsHashtable.Add("PrintCount", null);
            myNotCopyMasterFieldsHashtable.Add("DocDate", null);
            myNotCopyMasterFieldsHashtable.Add("DocDate2", null);
            myNotCopyMasterFieldsHashtable.Add("Footer1LocalAmt", null);
            myNotCopyMasterFieldsHashtable.Add("Footer2LocalAmt", null);
            myNotCopyMasterFieldsHashtable.Add("Footer3LocalAmt", null);
            myNotCopyMasterFieldsHashtable.Add("CurrencyCode", null);
            myNotCopyMasterFieldsHashtable.Add("CurrencyRate", null);
            myNotCopyMasterFieldsHashtable.Add("ToTaxCurrencyRate", null);
            myNotCopyMasterFieldsHashtable.Add("Total", null);
            myNotCopyMasterFieldsHashtable.Add("NetTotal", null);
            myNotCopyMasterFieldsHashtable.Add("LocalNetTotal", null);
            myNotCopyMasterFieldsHashtable.Add("Tax", null);
            myNotCopyMasterFieldsHashtable.Add("LocalTax", null);
            myNotCopyMasterFieldsHashtable.Add("TaxCurrencyTax", null);
            myNotCopyMasterFieldsHashtable.Add("Transferable", null);
            myNotCopyMasterFieldsHashtable.Add("ToDocType", null);
            myNotCopyMasterFieldsHashtable.Add("ToDocKey", null);
            myNotCopyMasterFieldsHashtable.Add("ReferDocKey", null);
            myNotCopyMasterFieldsHashtable.Add("CSGNDocKey", null);
            myNotCopyMasterFieldsHashtable.Add("ReferPaymentDocKey", null);
            myNotCopyMasterFieldsHashtable.Add("CanSync", null);
            myNotCopyMasterFieldsHashtable.Add("SalesExemptionNo", null);
            myNotCopyMasterFieldsHashtable.Add("SalesExemptionExpiryDate", null);
            myNotCopyMasterFieldsHashtable.Add("Guid", null);
            myNotCopyMasterFieldsHashtable.Add("ApprovalUserID", null);
            myNotCopyMasterFieldsHashtable.Add("PaymentMode", null);
            myNotCopyMasterFieldsHashtable.Add("TransferedAmt", null);
            myNotCopyMasterFieldsHashtable.Add("TaxDocNo", null);
            myNotCopyMasterFieldsHashtable.Add("LocalTaxableAmt", null);
            myNotCopyMasterFieldsHashtable.Add("TaxCurrencyTaxableAmt", null);
            myNotCopyMasterFieldsHashtable.Add("TaxDate", null);
            myNotCopyMasterFieldsHashtable.Add("GSTJEDocKey", null);
            #endregion

            #region myNotCopyDetailFieldsHashtable

            // The detail set also holds Rate and TaxRate. The package detail set below lacks both,
            // and holds PackageDocKey and Qty, which this set lacks.
            myNotCopyDetailFieldsHashtable.Add("DtlKey", null);
            myNotCopyDetailFieldsHashtable.Add("FOCDtlKey", null);
            myNotCopyDetailFieldsHashtable.Add("DocKey", null);
            myNotCopyDetailFieldsHashtable.Add("Seq", null);
            myNotCopyDetailFieldsHashtable.Add("MainItem", null);
            myNotCopyDetailFieldsHashtable.Add("Rate", null);
            myNotCopyDetailFieldsHashtable.Add("SmallestQty", null);
            myNotCopyDetailFieldsHashtable.Add("TransferedQty", null);
            myNotCopyDetailFieldsHashtable.Add("TransferedPOQty", null);
            myNotCopyDetailFieldsHashtable.Add("TransferedAOQty", null);
            myNotCopyDetailFieldsHashtable.Add("FOCTransferedQty", null);
            myNotCopyDetailFieldsHashtable.Add("FOCTransferedPOQty", null);
            myNotCopyDetailFieldsHashtable.Add("FromDocType", null);
            myNotCopyDetailFieldsHashtable.Add("FromDocNo", null);
            myNotCopyDetailFieldsHashtable.Add("FromDocDtlKey", null);
            myNotCopyDetailFieldsHashtable.Add("FullTransferOption", null);
            myNotCopyDetailFieldsHashtable.Add("ParentDtlKey", null);
            myNotCopyDetailFieldsHashtable.Add("SerialNoList", null);
            myNotCopyDetailFieldsHashtable.Add("Guid", null);
            myNotCopyDetailFieldsHashtable.Add("StockReceived", null);
            myNotCopyDetailFieldsHashtable.Add("TotalPurchaseRequestQty", null);
            myNotCopyDetailFieldsHashtable.Add("TotalDeliveryRequestQty", null);
            myNotCopyDetailFieldsHashtable.Add("TotalAssemblyOrderRequestQty", null);
            myNotCopyDetailFieldsHashtable.Add("PurchaseStatus", null);
            myNotCopyDetailFieldsHashtable.Add("DeliveryStatus", null);
            myNotCopyDetailFieldsHashtable.Add("AssemblyOrderStatus", null);
            myNotCopyDetailFieldsHashtable.Add("LastOPModified", null);
            myNotCopyDetailFieldsHashtable.Add("LastOPModifiedUserID", null);
            myNotCopyDetailFieldsHashtable.Add("LastDRPModified", null);
            myNotCopyDetailFieldsHashtable.Add("LastDRPModifiedUserID", null);
            myNotCopyDetailFieldsHashtable.Add("LastAORPModified", null);
            myNotCopyDetailFieldsHashtable.Add("LastAORPModifiedUserID", null);
            myNotCopyDetailFieldsHashtable.Add("TaxRate", null);
            myNotCopyDetailFieldsHashtable.Add("SalesExemptionNo", null);
            #endregion

            #region myNotCopyPackageDetailFieldsHashtable

            myNotCopyPackageDetailFieldsHashtable.Add("DtlKey", null);
            myNotCopyPackageDetailFieldsHashtable.Add("FOCDtlKey", null);
            myNotCopyPackageDetailFieldsHashtable.Add("DocKey", null);
            myNotCopyPackageDetailFieldsHashtable.Add("Seq", null);
            myNotCopyPackageDetailFieldsHashtable.Add("MainItem", null);
            myNotCopyPackageDetailFieldsHashtable.Add("TransferedQty", null);
            myNotCopyPackageDetailFieldsHashtable.Add("TransferedPOQty", null);
            myNotCopyPackageDetailFieldsHashtable.Add("TransferedAOQty", null);
            myNotCopyPackageDetailFieldsHashtable.Add("FOCTransferedQty", null);
            myNotCopyPackageDetailFieldsHashtable.Add("FOCTransferedPOQty", null);
            myNotCopyPackageDetailFieldsHashtable.Add("FromDocType", null);
            myNotCopyPackageDetailFieldsHashtable.Add("FromDocNo", null);
            myNotCopyPackageDetailFieldsHashtable.Add("FromDocDtlKey", null);
            myNotCopyPackageDetailFieldsHashtable.Add("FullTransferOption", null);
            myNotCopyPackageDetailFieldsHashtable.Add("PackageDocKey", null);
            myNotCopyPackageDetailFieldsHashtable.Add("ParentDtlKey", null);
            myNotCopyPackageDetailFieldsHashtable.Add("SerialNoList", null);
            myNotCopyPackageDetailFieldsHashtable.Add("Qty", null);
            myNotCopyPackageDetailFieldsHashtable.Add("Guid", null);
            myNotCopyPackageDetailFieldsHashtable.Add("StockReceived", null);
            myNotCopyPackageDetailFieldsHashtable.Add("TotalPurchaseRequestQty", null);
            myNotCopyPackageDetailFieldsHashtable.Add("TotalDeliveryRequestQty", null);
            myNotCopyPackageDetailFieldsHashtable.Add("TotalAssemblyOrderRequestQty", null);
            myNotCopyPackageDetailFieldsHashtable.Add("PurchaseStatus", null);
            myNotCopyPackageDetailFieldsHashtable.Add("DeliveryStatus", null);
            myNotCopyPackageDetailFieldsHashtable.Add("AssemblyOrderStatus", null);
            myNotCopyPackageDetailFieldsHashtable.Add("LastOPModified", null);
            myNotCopyPackageDetailFieldsHashtable.Add("LastOPModifiedUserID", null);
            myNotCopyPackageDetailFieldsHashtable.Add("LastDRPModified", null);
            myNotCopyPackageDetailFieldsHashtable.Add("LastDRPModifiedUserID", null);
            myNotCopyPackageDetailFieldsHashtable.Add("LastAORPModified", null);
            myNotCopyPackageDetailFieldsHashtable.Add("LastAORPModifiedUserID", null);
            myNotCopyPackageDetailFieldsHashtable.Add("SalesExemptionNo", null);
            #endregion
        }

        /// <summary>
        /// Requires a DataSet with Master holding at least one row and a Detail table. Rows[0]
        /// throws IndexOutOfRangeException on an empty Master.
        /// </summary>
        public InvoicingDocument(string docType, InvoicingCommonCommand command, DataSet ds, Action action)
        {
            myDocType = docType;
            myCommonCommand = command;
            myDBSetting = command.DBSetting;
            myAuditTrail = new AuditTrail(myDBSetting);
            myDBReg = command.DBReg;
            // These settings objects come from GetOrCreate keyed by the command's DBSetting rather
            // than being built per document.
            myUserAuthentication = UserAuthentication.GetOrCreate(this.Command.DBSetting);
            myGeneralSetting = GeneralSetting.GetOrCreate(this.Command.DBSetting);
            myDecimalSetting = DecimalSetting.GetOrCreate(this.Command.DBSetting);

            myDataSet = ds;
            // Called before the handlers are attached and before any edit made through this
            // instance, so the shadow copy holds the master values as they were handed in.
            this.CreateShadowMasterTable(ds);
            mydtMaster = myDataSet.Tables[MasterTableName];
            mydtDetail = myDataSet.Tables[DetailTableName];
            // mydtPackageDetail and myFullTransferredTable stay null when their tables are absent,
            // and later code tests for that.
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
            // The view is owned here; Dispose(true) detaches it from its table before disposing
            // it.
            mydvDetail = new DataView(mydtDetail);
            mydvDetail.Sort = "Seq";
            // The UDF record wraps the master row found above, so it must come after myRow is set.
            myUDF = new UDFRecord(myRow);
            myAutoConvertPriceBasedOnCurrencyRate = myDBReg.GetBoolean(new AutoConvertPriceBasedOnCurrencyRate());
            myAutoConvertDiscountToPercentage = myDBReg.GetBoolean(new AutoConvertDiscountToPercentage());
            myCalculateUnitPriceFromSubTotal = myDBReg.GetBoolean(new CalculateUnitPriceFromSubTotal());
            // Overwrites the field initializer's default of true with the registry value.
            myWarnZeroNetTotal = myDBReg.GetBoolean(new WarnZeroNetTotal());
            myApplyPackageTaxCode = myDBReg.GetBoolean(new ApplyPackageTaxCode());


            // The tax type is to be cleared only when the command uses tax types and
            // IsAllowRunTaxType is false; both true gives false, and UseTaxType false gives false.
            myIsClearTaxType = command.UseTaxType && !IsAllowRunTaxType;
            myTaxType = command.TaxType;
            // A script object is created per document type from the same DBSetting.
            myScriptObject = ScriptManager.CreateObject(command.DBSetting, docType);

            // Handlers attach after every field they read is set. Dispose(true) must remove
            // exactly this set; removing a fresh delegate works because delegates compare equal by
            // target and method.
            mydtMaster.ColumnChanged += new DataColumnChangeEventHandler(mydtMaster_ColumnChanged);
            mydtMaster.ColumnChanging += new DataColumnChangeEventHandler(mydtMaster_ColumnChanging);
            mydtDetail.ColumnChanged += new DataColumnChangeEventHandler(mydtDetail_ColumnChanged);
            mydtDetail.ColumnChanging += new DataColumnChangeEventHandler(mydtDetail_ColumnChanging);
            mydtDetail.RowChanged += new DataRowChangeEventHandler(mydtDetail_RowChanged);
            mydtDetail.RowDeleting += new DataRowChangeEventHandler(mydtDetail_RowDeleting);
            mydtDetail.RowDeleted += new DataRowChangeEventHandler(mydtDetail_RowDeleted);
            mydtDetail.TableNewRow += new DataTableNewRowEventHandler(mydtDetail_TableNewRow);
            // Package detail handlers are attached only when that table exists, matching the null
            // check on mydtPackageDetail.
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
        #endregion

        #region Destructor and Dispose method

        /// <summary>
        /// Calls Dispose(false), which does nothing, because all cleanup sits under the disposing
        /// branch and deals only with managed objects.
        /// </summary>
        ~InvoicingDocument()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// GC.SuppressFinalize after Dispose(true) keeps the finalizer from running again for an
        /// already-disposed instance.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Handlers are detached before any table is cleared or disposed, so the clearing below
        /// does not reach the document's handlers.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                mydtMaster.ColumnChanged -= new DataColumnChangeEventHandler(mydtMaster_ColumnChanged);
                mydtMaster.ColumnChanging -= new DataColumnChangeEventHandler(mydtMaster_ColumnChanging);
                mydtDetail.ColumnChanged -= new DataColumnChangeEventHandler(mydtDetail_ColumnChanged);
                mydtDetail.ColumnChanging -= new DataColumnChangeEventHandler(mydtDetail_ColumnChanging);
                mydtDetail.RowChanged -= new DataRowChangeEventHandler(mydtDetail_RowChanged);
                mydtDetail.RowDeleting -= new DataRowChangeEventHandler(mydtDetail_RowDeleting);
                mydtDetail.RowDeleted -= new DataRowChangeEventHandler(mydtDetail_RowDeleted);
                mydtDetail.TableNewRow -= new DataTableNewRowEventHandler(mydtDetail_TableNewRow);
                // This test checks the DataSet for the table by name, mirroring the constructor's
                // test, rather than checking mydtPackageDetail for null.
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
                if (mydtPackageDetail != null)
                {
                    mydtPackageDetail.Clear();
                    mydtPackageDetail.Dispose();
                    mydtPackageDetail = null;
                }

                if (mydvDetail != null)
                {
                    // Setting Table to null unbinds the view from mydtDetail before the table
                    // itself is cleared and disposed.
                    mydvDetail.Table = null;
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

                if (myDataSet != null)
                {
                    // Relations are cleared before the tables they link are removed from the
                    // DataSet.
                    myDataSet.Relations.Clear();
                    myDataSet.Tables.Clear();
                    myDataSet.Dispose();
                    myDataSet = null;
                }
            }
        }
        #endregion

        /// <summary>
        /// DataTable.Copy copies both schema and rows, so the shadow table starts with the same
        /// columns and values as Master. A second call finds the table present and adds nothing.
        /// </summary>
        private void CreateShadowMasterTable(DataSet ds)
        {
            if (!ds.Tables.Contains(ShadowMasterTableName))
            {
                DataTable masterTable = ds.Tables[MasterTableName].Copy();
                masterTable.TableName = ShadowMasterTableName;
                ds.Tables.Add(masterTable);
            }
        }

        /// <summary>
        /// Counts nested master ColumnChanged calls, since MasterColumnChanged may set further
        /// master columns and raise the event again. For example, an outer change moves the level
        /// from 0 to 1 and suspends, a nested change moves it from 1 to 2 without suspending, and
        /// only the return to 0 resumes.
        /// </summary>
        private int myMasterColumnChangedLevel; //Level for SuspendGridUpdate
        private void mydtMaster_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Returns before the counter is touched, so changes made while column-changed handling
            // is disabled neither suspend the grid nor reach MasterColumnChanged.
            if (IsColumnChangedDisable())
            {
                return;
            }

            if (myMasterColumnChangedLevel == 0)
            {
                SuspendGridUpdateAndUndo(true);
            }
            myMasterColumnChangedLevel++;
            try
            {
                this.MasterColumnChanged(sender, e);
            }
            finally
            {
                // The finally block decrements and resumes even when MasterColumnChanged throws,
                // so the suspension cannot stay open after an error.
                myMasterColumnChangedLevel--;
                if (myMasterColumnChangedLevel == 0)
                {
                    this.ResumeGridUpdateAndUndo(true);
                }
            }
        }

        /// <summary>
        /// myIsClearTaxType is set in the constructor; myIsTaxCrossDate is updated only by the
        /// DocDate branch of the master ColumnChanging handler below.
        /// </summary>
        protected bool myIsClearTaxType;
        protected bool myIsTaxCrossDate;
        private void mydtMaster_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            // Support tax cross date
            // Put this code in Event ColumnChanging instead of ColumnChanged
            // As in ColumnChanged, the Row["DocDate"] already has new value the IsTaxCrossDate will always be false
            if (String.Compare(e.Column.ColumnName, "DocDate", true) == 0
                && e.Row["DocDate"] != null && e.Row["DocDate"] != DBNull.Value
                && e.ProposedValue != null && e.ProposedValue != DBNull.Value
                && myCommonCommand.UseTaxType)
            {
                DateTime oldDate = Convert.ToDateTime(e.Row["DocDate"]);
                DateTime newDate = Convert.ToDateTime(e.ProposedValue);
                myIsTaxCrossDate = TelroNex.GSTHelper.IsTaxCrossDate(myDBSetting, oldDate, newDate);
            }
        }

        /// <summary>
        /// Same nesting scheme as the master level, with two additions: a rollback on error at the
        /// outermost call, and collection of detail keys whose serial number entry form is shown
        /// once the outermost change ends.
        /// </summary>
        private int myDetailColumnChangedLevel; //Level for SuspendGridUpdate
        private void mydtDetail_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (IsColumnChangedDisable())
            {
                return;
            }

            if (myDetailColumnChangedLevel == 0)
            {
                this.SuspendGridUpdateAndUndo(true);
                // The serial-number key list is emptied at the start of each outermost change, so
                // it only gathers keys added during this change.
                myDtlKeyListForShowSerialNumberEntryForm.Clear();
            }
            myDetailColumnChangedLevel++;
            try
            {
                this.DetailColumnChanged(sender, e);
            }
            catch
            {
                // The level is still 1 here, because the decrement happens in finally, so only the
                // outermost handler restores the snapshot. Nested failures just rethrow up to it.
                if (myDetailColumnChangedLevel == 1)
                {
                    if (myPriorColumnValues != null)
                    {
                        // Column-changed handling is disabled during the restore, so writing the
                        // old values back does not re-enter DetailColumnChanged. ReadOnly columns
                        // and unchanged values are skipped.
                        this.DisableColumnChanged();
                        try
                        {
                            for (int i = 0; i < myPriorColumnValues.Length; i++)
                            {
                                if (!e.Row.Table.Columns[i].ReadOnly && !e.Row[i].Equals(myPriorColumnValues[i]))
                                {
                                    e.Row[i] = myPriorColumnValues[i];
                                }
                            }
                        }
                        finally
                        {
                            this.EnableColumnChanged();
                        }
                    }
                }
                // The original exception is rethrown after the rollback, so the caller still sees
                // the failure.
                throw;
            }
            finally
            {
                myDetailColumnChangedLevel--;
                if (myDetailColumnChangedLevel == 0)
                {
                    this.ResumeGridUpdateAndUndo(true);
                    // At the end of the outermost change, collected keys are dropped when the row
                    // has a GoodsReturn column that is false. Otherwise they are dropped when the
                    // master's PostToStock is false. Only when neither applies does each key reach
                    // ShowSerialNumberEntryForm.
                    if (e.Row.Table.Columns.Contains("GoodsReturn") && !Convert.TextToBoolean(e.Row["GoodsReturn"]))
                    {
                        myDtlKeyListForShowSerialNumberEntryForm.Clear();
                    }
                    else if (myRow != null && myRow.Table.Columns.Contains("PostToStock") && !Convert.TextToBoolean(myRow["PostToStock"]))
                    {
                        myDtlKeyListForShowSerialNumberEntryForm.Clear();                        
                    }
                    // This runs after ResumeGridUpdateAndUndo, so the forms open with grid updates
                    // already resumed. The list is not emptied here but at the next outermost
                    // change.
                    myDtlKeyListForShowSerialNumberEntryForm.ForEach(ShowSerialNumberEntryForm);
                }
            }
        }

        /// <summary>
        /// One buffer is reused across changes and is reallocated only when the detail column count
        /// differs from its length.
        /// </summary>
        private object[] myPriorColumnValues = null;
        private void mydtDetail_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            #region GetPriorColumnValues

            // A snapshot is taken only when no detail ColumnChanged is running, so nested changes
            // made by DetailColumnChanged do not overwrite it. The rollback therefore restores the
            // row as it was before the outermost edit.
            if (myDetailColumnChangedLevel == 0)
            {
                //only load old values when detail row changes will trigger column changed event, i.e. if the DetailColumnChanged will not trigger, no need to load the old values
                DataTable tbl = e.Row.Table;
                if (myPriorColumnValues == null || myPriorColumnValues.Length != tbl.Columns.Count)
                {
                    myPriorColumnValues = new object[tbl.Columns.Count];
                }
                for (int i = 0; i < myPriorColumnValues.Length; i++)
                {
                    myPriorColumnValues[i] = e.Row[i];
                }
            }

            #endregion

            // For either column, a non-null proposed value is checked. A nonzero value on a row
            // with no TaxType becomes DBNull unless the row has valid package detail rows. For
            // example, 5.00 with TaxType DBNull and no package rows is replaced, while 0 is kept.
            if (String.Compare(e.Column.ColumnName, "TaxAdjustment", true) == 0
                || String.Compare(e.Column.ColumnName, "LocalTaxAdjustment", true) == 0)
            {
                if (e.ProposedValue != null && e.ProposedValue != DBNull.Value)
                {
                    //Tax Adjustment requires "Tax Code", so only package details can have Tax Adjustment value
                    if (Convert.ToDecimal(e.ProposedValue) != 0M && e.Row["TaxType"] == DBNull.Value)
                    {
                        long dtlKey = Convert.ToInt64(e.Row["DtlKey"]);
                        if (GetValidPackageDetailRows(dtlKey).Length == 0)
                        {
                            e.ProposedValue = DBNull.Value;
                        }
                    }

                    // LocalTaxAdjustment is always nulled when the document currency equals the
                    // tax base currency. The comparison is the ordinal, case-sensitive string ==.
                    if (String.Compare(e.Column.ColumnName, "LocalTaxAdjustment", true) == 0 && myCommonCommand.TaxBaseCurrencyCode == (string)CurrencyCode)
                    {
                        e.ProposedValue = DBNull.Value;
                    }
                }
            }
        }

        /// <summary>
        /// RowChanged with Add fires once the new row is actually in the table, after TableNewRow
        /// has filled the defaults.
        /// </summary>
        private void mydtDetail_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Add)
            {
                RunNewDetailEvent(e.Row);
            }
        }

        /// <summary>
        /// Package detail rows are removed while the detail row is still readable, since reading
        /// DtlKey from a row after deletion throws DeletedRowInaccessibleException.
        /// </summary>
        private void mydtDetail_RowDeleting(object sender, DataRowChangeEventArgs e)
        {
            if (mydtPackageDetail != null)
            {
                long dtlKey = Convert.ToInt64(e.Row["DtlKey"]);
                DeletePackageDetailByDtlKey(dtlKey);
            }

            this.RunDetailDeletingEvent(e.Row);
        }

        private void mydtDetail_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            // Net total is recalculated inside a suspend/resume pair, and the finally block
            // resumes even if CalcNetTotal throws. The deleted event runs only after the resume,
            // and is skipped if the recalculation threw.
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
        /// TableNewRow fires when NewRow is called, before the row joins the table. Every new
        /// detail row gets a fresh DtlKey, the master DocKey and default flags. MainItem, PrintOut,
        /// AddToSubTotal, Rate and DtlType are written without a column check, so Detail must have
        /// those columns.
        /// </summary>
        private void mydtDetail_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            DataTable tbl = sender as DataTable;
            e.Row["DtlKey"] = myCommonCommand.NewGlobalUniqueKey();
            if (tbl.Columns.Contains("Guid"))
            {
                e.Row["Guid"] = System.Guid.NewGuid();
            }
            e.Row["DocKey"] = this.MasterRow["DocKey"];
            if (tbl.Columns.Contains("Transferable"))
                e.Row["Transferable"] = Convert.BooleanToText(true);
            if (tbl.Columns.Contains("Transferable"))
                e.Row["TransferedQty"] = 0;
            if (tbl.Columns.Contains("ForConsignment"))
                e.Row["ForConsignment"] = Convert.BooleanToText(false);
            if (tbl.Columns.Contains("IsCalcBonusPoint"))
                e.Row["IsCalcBonusPoint"] = Convert.BooleanToText(false);
            if (tbl.Columns.Contains("StockReceived"))
                e.Row["StockReceived"] = Convert.BooleanToText(false);
            if (tbl.Columns.Contains("GoodsReturn"))
                e.Row["GoodsReturn"] = Convert.BooleanToText(true);
            e.Row["MainItem"] = Convert.BooleanToText(true);
            e.Row["PrintOut"] = Convert.BooleanToText(true);
            e.Row["AddToSubTotal"] = Convert.BooleanToText(true);
            // A new row starts at rate 1 and detail type "N".
            e.Row["Rate"] = 1;
            e.Row["DtlType"] = "N";
        }
        #region GeneralSetting

        private bool myEnableNoDetailItemChecking = true;
        private bool myEnableZeroNetTotalChecking = true;
        /// <summary>
        /// The constructor replaces this default with the WarnZeroNetTotal registry value.
        /// </summary>
        private bool myWarnZeroNetTotal = true;
        private string myDocNoFormatName = "";
        #endregion

        #region Properties

        private long myDeletedParentDtlKey;

        #endregion

        private bool mySetSubTotalToNullWhenAllNull = true;
        /// <summary>
        /// Detail keys collected during an outermost detail column change, and handled by the check
        /// at its end.
        /// </summary>
        protected List<long> myDtlKeyListForShowSerialNumberEntryForm = new List<long>();
        protected List<long> myPackageDtlKeyListForShowSerialNumberEntryForm = new List<long>();

        /// <summary>
        /// The master account discount and tax type start as DBNull, converted through DBString's
        /// explicit cast.
        /// </summary>
        protected DBString myMasterAccountDiscount = (DBString)DBNull.Value;
        protected DBString myMasterAccountTaxType = (DBString)DBNull.Value;
    }
}
