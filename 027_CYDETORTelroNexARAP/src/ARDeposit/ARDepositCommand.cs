/*
 * Implements the command layer for A/R deposit documents. It opens, creates, edits, deletes and
 * cancels deposits, and posts them to the cash book, GL, tax and bank ledgers. Create must be used
 * to get an instance: it picks the SQL subclass and fills in the database, GL, fiscal-year,
 * decimal, login and general settings. The load, save, delete and search methods declared here
 * return empty defaults, so the public methods built on them only work when a derived command
 * overrides them. Every document is a DataSet with Master, Detail and Refund tables and a
 * ShadowMaster copy, wrapped in an ARDeposit. The posting, audit, report and email helpers all
 * read the first Master row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GL.CashBook;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Tax;
using CYDETOR.Localization;
using System.Windows.Forms;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Report;
using System.Xml;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.ARDeposit
{
    /// <summary>
    /// Holds shared state for one database connection: the settings objects, a cached table of
    /// master rows, the report option and the last listing criteria. Single documents are handed
    /// out as ARDeposit objects that keep a reference back to this command.
    /// </summary>
    public class ARDepositCommand
    {
        /// <summary>
        /// Public names for the two report styles: a per-document layout and a multi-document
        /// listing.
        /// </summary>
        public const string DocumentStyleReportType = "A/R Deposit Document";
        public const string ListingStyleReportType = "A/R Deposit Listing";

        #region Report Option Setting
        /// <summary>
        /// File name under which the per-user report option is loaded by the constructor and
        /// written back by SaveReportOption.
        /// </summary>
        protected const string ReportOptionSettingFileName = "ARDepositReportOption.setting";
        #endregion

        protected const string LoadMasterDataSQL = "SELECT * FROM ARDeposit WHERE DocKey=@DocKey";
        protected const string LoadDetailDataSQL = "SELECT * FROM ARDepositDTL WHERE DocKey=@DocKey ORDER BY Seq";
        protected const string LoadRefundDataSQL = "SELECT * FROM ARRefundDepositDTL WHERE DocKey=@DocKey ORDER BY Seq";

        /// <summary>
        /// Same three loads keyed by DocNo; the detail and refund queries join back to ARDeposit to
        /// resolve the DocNo to its DocKey.
        /// </summary>
        protected const string LoadMasterDataByDocNoSQL = "SELECT * FROM ARDeposit WHERE DocNo=@DocNo";
        protected const string LoadDetailDataByDocNoSQL = "SELECT A.* FROM ARDepositDTL A, ARDeposit B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo ORDER BY A.Seq";
        protected const string LoadRefundDataByDocNoSQL = "SELECT A.* FROM ARRefundDepositDTL A, ARDeposit B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo ORDER BY A.Seq";

        /// <summary>
        /// Unfiltered SELECTs over each of the three document tables, named for the save path.
        /// </summary>
        protected const string SaveMasterDataSQL = "SELECT * FROM ARDeposit";
        protected const string SaveDetailDataSQL = "SELECT * FROM ARDepositDTL";
        protected const string SaveRefundDataSQL = "SELECT * FROM ARRefundDepositDTL";

        protected const string DeleteMasterDataSQL = "DELETE FROM ARDeposit WHERE DocKey=@DocKey";
        protected const string DeleteDetailDataSQL = "DELETE FROM ARDepositDTL WHERE DocKey=@DocKey";
        protected const string DeleteRefundDataSQL = "DELETE FROM ARRefundDepositDTL WHERE DocKey=@DocKey";

        /// <summary>
        /// Fetches the debtor fields that can be copied onto a deposit header, looked up by the
        /// debtor account number.
        /// </summary>
        protected const string LoadDebtorDetailDataSQL = "SELECT CompanyName, Phone1, Fax1, Address1, Address2, Address3, Address4, Attention, CurrencyCode FROM DEBTOR WHERE AccNo=@AccNo";
        /// <summary>
        /// {0} receives the column list through String.Format. The joined search uses DISTINCT
        /// because joining to ARDepositDTL returns a master row once for every matching detail row.
        /// </summary>
        protected const string LoadAllMasterDataSQL = "SELECT {0} FROM ARDeposit";
        protected const string LoadSearchMasterDataSQL = "SELECT DISTINCT {0} FROM ARDeposit A, ARDepositDTL B WHERE (A.DocKey=B.DocKey)";
        protected const string LoadSearchMasterDataOnlySQL = "SELECT {0} FROM ARDeposit A";
        /// <summary>
        /// The report designer works on a small sample. The detail subquery repeats the same TOP 5
        /// ... ORDER BY DocKey, so the details belong to the same five masters the first query
        /// returns.
        /// </summary>
        protected const string LoadDesignReportMasterDataSQL = "SELECT TOP 5 * FROM vARDeposit ORDER BY DocKey";
        protected const string LoadDesignReportDetailDataSQL = "SELECT * FROM vARDepositDetail WHERE DocKey IN (SELECT TOP 5 DocKey FROM vARDeposit ORDER BY DocKey) ORDER BY DocKey, Seq";
        /// <summary>
        /// Report data for one document is read from the vARDeposit and vARDepositDetail views, not
        /// from the base tables.
        /// </summary>
        protected const string LoadReportMasterDataSQL = "SELECT * FROM vARDeposit WHERE DocKey=@DocKey";
        protected const string LoadReportDetailDataSQL = "SELECT * FROM vARDepositDetail WHERE DocKey=@DocKey ORDER BY Seq";

        /// <summary>
        /// {0} takes a comma-separated list of DocKeys inserted straight into the IN clause; an
        /// empty list gives invalid SQL.
        /// </summary>
        protected const string LoadDocumentListingReportMasterDataSQL = "SELECT * FROM vARDeposit WHERE DocKey IN ({0}) ";
        protected const string LoadDocumentListingReportDetailDataSQL = "SELECT * FROM vARDepositDetail WHERE DocKey IN ({0}) ORDER BY Seq";
        /// <summary>
        /// Designer sample for the listing report: the first 100 documents by DocKey and their
        /// details, picked with the same subquery pattern as the document designer sample.
        /// </summary>
        protected const string LoadDesignDocumentListingReportMasterDataSQL = "SELECT TOP 100 * FROM vARDeposit ORDER BY DocKey";
        protected const string LoadDesignDocumentListingReportDetailDataSQL = "SELECT * FROM vARDepositDetail WHERE DocKey IN (SELECT TOP 100 DocKey FROM vARDeposit ORDER BY DocKey) ORDER BY DocKey, Seq";

        /// <summary>
        /// {0} is the column list and {1} the WHERE condition. The LEFT OUTER JOINs keep deposits
        /// whose debtor or area row is missing.
        /// </summary>
        protected const string DocumentStyleReportingBasicSearchSQL = " SELECT {0} FROM ARDeposit LEFT OUTER JOIN Debtor ON (ARDeposit.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode = Area.AreaCode) WHERE {1}";
        protected const string BasicSearchSQL = " SELECT DISTINCT {0} FROM ARDeposit LEFT OUTER JOIN Debtor ON (ARDeposit.DebtorCode=Debtor.AccNo) WHERE {1}";
        /// <summary>
        /// The four reverse-GST queries return the same seven columns (AppliedDocNo,
        /// AppliedDocDate, PaymentAmt, Status, AppliedDocKey and the JE key and number). Each one
        /// keeps only journal entries whose Cancelled flag is 'F'. This one matches returned-cheque
        /// detail lines through DtlKey.
        /// </summary>
        protected const string LOADREVERSEGSTPAYMENTWITHRCHQ_SQL = "SELECT a.DocNo AS AppliedDocNo, b.RCHQDate AS AppliedDocDate, COALESCE(b.PaymentAmt, 0) AS PaymentAmt, 'ARDeposit Return Cheque' AS Status, a.DocKey AS AppliedDocKey, d.DocKey AS ReverseGSTPaymentDocKey, d.DocNo AS ReverseGSTPaymentDocNo FROM ARDeposit a,ARDepositDTL b, ReverseGSTPayment c, JE d WHERE a.DocKey=b.DocKey AND b.DocKey=c.DocKey AND b.DtlKey=c.AppliedDocKey AND c.JEDocKey=d.DocKey AND d.Cancelled = 'F' AND b.DocKey=@DocKey";
        /// <summary>
        /// For a refund, PaymentAmt is a correlated sum over the refund cash book's payment lines,
        /// adding PaymentAmt and WithholdingTax with COALESCE so that null values count as zero.
        /// </summary>
        protected const string LOADREVERSEGSTPAYMENTWITHREFUND_SQL = "SELECT b.RefundDocNo AS AppliedDocNo, a.DocDate AS AppliedDocDate, (Select SUM(COALESCE(p.PaymentAmt, 0) + COALESCE(p.WithholdingTax, 0)) From CBPaymentDTL p Where a.DocKey=p.DocKey) AS PaymentAmt, 'ARDeposit Refund' AS Status, b.DocKey AS AppliedDocKey, d.DocKey AS ReverseGSTPaymentDocKey, d.DocNo AS ReverseGSTPaymentDocNo FROM CB a, ARDeposit b, ReverseGSTPayment c, JE d WHERE a.DocKey=b.RefundCBKey AND b.DocKey=c.DocKey AND b.RefundCBKey=c.AppliedDocKey AND c.JEDocKey=d.DocKey AND d.Cancelled = 'F' AND b.DocKey=@DocKey";
        /// <summary>
        /// Refund returned cheques are matched per CB payment line, and the amount is negated, so a
        /// 100 payment plus 5 withholding shows as -105.
        /// </summary>
        protected const string LOADREVERSEGSTPAYMENTWITHREFUNDRCHQ_SQL = "SELECT b.RefundDocNo AS AppliedDocNo, e.RCHQDate AS AppliedDocDate, -(COALESCE(e.PaymentAmt, 0) + COALESCE(e.WithholdingTax, 0)) AS PaymentAmt, 'ARDeposit Refund Return Cheque' AS Status, b.DocKey AS AppliedDocKey, d.DocKey AS ReverseGSTPaymentDocKey, d.DocNo AS ReverseGSTPaymentDocNo FROM CB a, ARDeposit b, ReverseGSTPayment c, JE d, CBPaymentDTL e WHERE a.DocKey=b.RefundCBKey AND b.DocKey=c.DocKey AND e.DtlKey=c.AppliedDocKey AND c.JEDocKey=d.DocKey AND a.DocKey=e.DocKey AND d.Cancelled = 'F' AND b.DocKey=@DocKey";
        /// <summary>
        /// The derived table e groups ARPaymentDTL by payment and deposit. A payment that uses the
        /// deposit on several lines therefore yields one summed row instead of one row per line.
        /// </summary>
        protected const string LOADREVERSEGSTPAYMENTWITHPAYMENT_SQL = "SELECT a.DocNo AS AppliedDocNo, a.DocDate AS AppliedDocDate, e.PaymentAmt, 'ARDeposit for ARPayment' AS Status, c.AppliedDocKey, d.DocKey AS ReverseGSTPaymentDocKey, d.DocNo AS ReverseGSTPaymentDocNo FROM ARPayment a,ARDeposit b, ReverseGSTPayment c, JE d, (Select DocKey, DepositDocKey, SUM(COALESCE(PaymentAmt, 0)) AS PaymentAmt From ARPaymentDTL Group By DocKey, DepositDocKey)e WHERE a.DocKey=e.DocKey AND b.DocKey=c.DocKey AND a.DocKey=c.AppliedDocKey AND c.JEDocKey=d.DocKey AND b.DocKey=e.DepositDocKey AND d.Cancelled = 'F' AND b.DocKey=@DocKey";

        /// <summary>
        /// Names of the tables inside a document DataSet. ShadowMaster is a copy of Master that
        /// CreateShadowMasterTable adds after loading.
        /// </summary>
        internal const string MasterTableName = "Master";
        internal const string ShadowMasterTableName = "ShadowMaster";
        internal const string DetailTableName = "Detail";
        internal const string RefundTableName = "Refund";

        /// <summary>
        /// Tables that listing report data must contain. PreparingDocumentListingReportDataSet
        /// links the three GL detail tables to Master through their sourceKey column.
        /// </summary>
        protected const string GLDetailTableName = "GLDetail";
        protected const string RefundGLDetailTableName = "RefundGLDetail";
        protected const string ForfeitedGLDetailTableName = "ForfeitedGLDetail";
        protected const string GLSummaryTableName = "GLSummary";

        /// <summary>
        /// When a handler is attached, DoConfirmChangeTaxTransFormEvent lets it decide whether tax
        /// transaction changes may go ahead.
        /// </summary>
        public event ConfirmChangeTaxTransFormEventHandler ConfirmChangeTaxTransFormEvent;

        /// <summary>
        /// Cache of master rows filled by the search and listing methods. UpdateAllMaster and
        /// DeleteAllMaster keep it in step after saves and deletes, but only once it has a primary
        /// key.
        /// </summary>
        protected DataTable myDataTableAllMaster;

        /// <summary>
        /// Never null after construction: it falls back to a new BasicReportOption when the saved
        /// setting cannot be read.
        /// </summary>
        private CYDETOR.TelroNex.BasicReportOption myReportOption;
        /// <summary>
        /// These settings stay null when only the internal constructor runs; Create assigns all of
        /// them.
        /// </summary>
        protected internal DBSetting myDBSetting;
        internal GLHelper myGLHelper;
        protected internal FiscalYear myFiscalYear;
        protected internal DecimalSetting myDecimalSetting;
        protected internal UserAuthentication myUserAuthentication;
        protected internal GeneralSetting myGeneralSetting;

        protected System.Windows.Forms.Form myFormOwner;
        /// <summary>
        /// Read by DoConfirmChangeTaxTransFormEvent when no handler is attached: false makes tax
        /// changes throw, true lets them through.
        /// </summary>
        protected bool myAllowByPassTaxTransSeverity;

        /// <summary>
        /// Replaced by each call to GetDocumentListingReportDataSource or
        /// GetDocumentListingReportDesignerDataSource.
        /// </summary>
        protected ARDepositReportingCriteria myCriteria = new ARDepositReportingCriteria();

        /// <summary>
        /// Internal, so outside code goes through Create. The constructor sets up only the cache
        /// table and report option; the database-bound fields come later.
        /// </summary>
        internal ARDepositCommand()
        {
            myDataTableAllMaster = new DataTable();
            myFormOwner = null;
            // Load Report Option
            try
            {
                // Any exception while loading, or a stored object of another type (the as-cast
                // yields null), leaves the option null, and the check below replaces it with
                // defaults.
                myReportOption = PersistenceUtil.LoadUserSetting(ReportOptionSettingFileName) as BasicReportOption;
            }
            catch
            {
            }
            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }

        /// <summary>
        /// Factory that checks the login, picks the SQL implementation and wires in the
        /// per-database singletons obtained through the GetOrCreate calls.
        /// </summary>
        public static ARDepositCommand Create(DBSetting dbSetting)
        {
            // Runs the login check before any command object is built.
            UserAuthentication.GetOrCreate(dbSetting).CheckHasLogined();

            ARDepositCommand retObj;
            // The SQL server type is the only one accepted; any other type throws an
            // ArgumentException whose localized message includes the server type.
            if (dbSetting.ServerType == DBServerType.SQL)
                retObj = new ARDepositCommandSQL();
            else
                throw new ArgumentException(Localizer.GetString((Enum)ARAPStringId.ErrorMsg_InvalidServerType, dbSetting.ServerType));

            // The fields are set after construction because the constructor takes no arguments.
            // Every method that touches the database depends on them.
            retObj.myDBSetting = dbSetting;
            retObj.myGLHelper = GLHelper.Create(dbSetting);
            retObj.myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
            retObj.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            retObj.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            retObj.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            return retObj;
        }

        #region Report Setting
        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }
        #endregion


        public DataTable DataTableAllMaster
        { get { return this.myDataTableAllMaster; } }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public Form FormOwner
        {
            get { return myFormOwner; }
            set { myFormOwner = value; }
        }

        public DecimalSetting DecimalSetting
        {
            get { return myDecimalSetting; }
        }

        public UserAuthentication UserAuthentication
        {
            get { return myUserAuthentication; }
        }

        public GeneralSetting GeneralSetting
        {
            get
            {
                return myGeneralSetting;
            }
        }

        public bool AllowByPassTaxTransSeverity
        {
            get
            {
                return this.myAllowByPassTaxTransSeverity;
            }
            set
            {
                this.myAllowByPassTaxTransSeverity = value;
            }
        }

        /// <summary>
        /// Has three outcomes. An attached handler's answer is returned. With no handler, a false
        /// bypass flag throws an AppException with the localized unable-to-update message.
        /// Otherwise the method returns true and the change goes ahead.
        /// </summary>
        internal bool DoConfirmChangeTaxTransFormEvent(DataTable table, TaxTransSeverity taxTransSeverity)
        {
            if (ConfirmChangeTaxTransFormEvent != null)
                return ConfirmChangeTaxTransFormEvent(this.myDBSetting, table, taxTransSeverity);
            else if (!myAllowByPassTaxTransSeverity)
                throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARAPStringId.ErrorMessage_UnableToUpdateTaxTrans));
            return true;
        }

        public bool IsConfirmChangeTaxTransFormEventExist()
        {
            return this.ConfirmChangeTaxTransFormEvent != null;
        }

        /// <summary>
        /// The data-access hooks below return null, -1 or nothing here. AddNew, View and Edit index
        /// into the DataSet from LoadData directly, so they need an overriding implementation.
        /// </summary>
        protected virtual DataSet LoadData(long docKey)
        {
            return null;
        }

        protected virtual DataSet LoadData(string docNo)
        {
            return null;
        }

        /// <summary>
        /// A negative key means no document was found; the ViewFirst, ViewLast, ViewNext and
        /// ViewPrev methods turn it into a null result.
        /// </summary>
        protected virtual long LoadFirst()
        {
            return -1;
        }

        protected virtual long LoadLast()
        {
            return -1;
        }

        protected virtual long LoadNext(string docNo)
        {
            return -1;
        }

        protected virtual long LoadPrev(string docNo)
        {
            return -1;
        }

        /// <summary>
        /// Save hook with no body here. The ARDeposit object calls it through its back-reference to
        /// persist the DataSet.
        /// </summary>
        protected internal virtual void SaveData(ARDeposit deposit, string userID)
        {

        }

        protected virtual void DeleteData(long docKey)
        {

        }

        internal virtual DataRow LoadDebtorDetailData(string accNo)
        {
            return null;
        }

        protected delegate void OnUpdateAllMasterDelegate(DataTable sourceTable);
        protected delegate void OnDeleteAllMasterDelegate(long docKey);

        /// <summary>
        /// Copies the first row of sourceTable into the cached master row with the same DocKey,
        /// matching columns by name and skipping any the source lacks. For example, a source
        /// holding only DocKey, DocNo and Description updates just those three cells and leaves the
        /// other cached columns unchanged.
        /// </summary>
        protected void UpdateAllMaster(DataTable sourceTable)
        {   
            // Rows.Find throws MissingPrimaryKeyException on a table without a primary key, so the
            // cache is left alone until a search has set one up.
            if (this.myDataTableAllMaster.PrimaryKey.Length == 0)
                return;
            DataRow oRow = this.myDataTableAllMaster.Rows.Find(sourceTable.Rows[0]["DocKey"]);
            // If no cached row has this DocKey (a new document), a fresh row is filled and added
            // below.
            if (oRow == null)
                oRow = this.myDataTableAllMaster.NewRow();
            foreach (DataColumn column in oRow.Table.Columns)
            {
                int sourceColumnIndex = sourceTable.Columns.IndexOf(column.ColumnName);
                if (sourceColumnIndex >= 0)
                    oRow[column] = sourceTable.Rows[0][sourceColumnIndex];
            }
            // A row from NewRow stays Detached until Rows.Add, which is how a new row is told
            // apart from an updated one.
            oRow.EndEdit();
            if (oRow.RowState == DataRowState.Detached)
                this.myDataTableAllMaster.Rows.Add(oRow);
        }

        /// <summary>
        /// Marks the cached row as Deleted so bound views drop it; a missing DocKey is ignored.
        /// </summary>
        protected void DeleteAllMaster(long docKey)
        {
            if (this.myDataTableAllMaster.PrimaryKey.Length == 0)
                return;
            DataRow oRow = this.myDataTableAllMaster.Rows.Find(docKey);
            if (oRow != null)
                oRow.Delete();
        }

        /// <summary>
        /// Search hooks with no body here; a derived command fills resultDataTable, and
        /// checkEditColumnName names the column used for multi-select ticks.
        /// </summary>
        public virtual void AdvanceSearch(AdvancedARDepositCriteria criteria, string columnName,
            DataTable resultDataTable, string checkEditColumnName)
        {
        }

        public virtual void DocumentListingBasicSearch(ARDepositReportingCriteria criteria, string columnName,
            DataTable resultDataTable, string checkEditColumnName)
        {
        }

        public virtual void BasicSearch(ARDepositCriteria criteria, string columnName,
            DataTable resultDataTable, string checkEditColumnName)
        {
        }

        public virtual void LoadAllMasterData(string ColumnName, DataTable resultDataTable, bool isLoadSchema)
        {
        }

        /// <summary>
        /// Defaults that report no GST payments and return no reverse-GST table; the four
        /// reverse-GST SQL constants above are the queries for a derived version.
        /// </summary>
        public virtual bool HasGSTPayments(long jeDocKey)
        {
            return false;
        }

        public virtual DataTable LoadReverseGSTPayments(long docKey)
        {
            return null;
        }

        /// <summary>
        /// Adds a ShadowMaster copy of Master (schema and rows) once per DataSet; a second call
        /// finds it by name and does nothing.
        /// </summary>
        private void CreateShadowMasterTable(DataSet ds)
        {
            if (ds.Tables.IndexOf(ShadowMasterTableName) < 0)
            {
                DataTable shadowMasterTable = ds.Tables[MasterTableName].Copy();
                shadowMasterTable.TableName = ShadowMasterTableName;
                ds.Tables.Add(shadowMasterTable);
            }
        }

        /// <summary>
        /// Restores a document saved under the "RS" type code. Returns null when nothing is stored
        /// for the DocKey.
        /// </summary>
        public ARDeposit LoadFromTempDocument(long docKey)
        {
            DataSet ds = TempDocument.Create(myDBSetting).Load("RS", docKey);
            if (ds == null)
                return null;
            // The structure is fixed before the shadow copy is made, so ShadowMaster also gets any
            // columns added here.
            CheckAndFixDocumentStructure(ds);
            CreateShadowMasterTable(ds);
            ARDepositAction action;
            // A master row still in the Added state was never saved to the database, so the
            // document reopens as New; any other state reopens as Edit.
            if (ds.Tables[MasterTableName].Rows[0].RowState == DataRowState.Added)
                action = ARDepositAction.New;
            else
                action = ARDepositAction.Edit;
            return new ARDeposit(this, ds, action);
        }

        /// <summary>
        /// Adds any listed column that the DataSet lacks, with its expected type, so later code
        /// that reads these columns by name finds them. Existing columns and values are untouched.
        /// </summary>
        protected void CheckAndFixDocumentStructure(DataSet ds)
        {
            if (!ds.Tables[MasterTableName].Columns.Contains("GLTrxID"))
                ds.Tables[MasterTableName].Columns.Add("GLTrxID", typeof(Int64));

            if (!ds.Tables[MasterTableName].Columns.Contains("GSTJEDocKey"))
            {
                ds.Tables[MasterTableName].Columns.Add("GSTJEDocKey", typeof(Int64));
            }

            // Only IsSecurityDeposit gets a value when its column is added: "F" on the first
            // master row. The other added columns stay DBNull in every row.
            if (!ds.Tables[MasterTableName].Columns.Contains("IsSecurityDeposit"))
            {
                ds.Tables[MasterTableName].Columns.Add("IsSecurityDeposit", typeof(string));
                if (ds.Tables[MasterTableName].Rows.Count > 0)
                    ds.Tables[MasterTableName].Rows[0]["IsSecurityDeposit"] = "F";
            }

            // The four bank-charge tax columns are needed on both Detail and Refund, because the
            // cash book, tax and bank postings read them from both tables.
            if (!ds.Tables[DetailTableName].Columns.Contains("BankChargeTaxType"))
            {
                ds.Tables[DetailTableName].Columns.Add("BankChargeTaxType", typeof(string));
            }
            if (!ds.Tables[DetailTableName].Columns.Contains("BankChargeTaxRate"))
            {
                ds.Tables[DetailTableName].Columns.Add("BankChargeTaxRate", typeof(decimal));
            }
            if (!ds.Tables[DetailTableName].Columns.Contains("BankChargeTax"))
            {
                ds.Tables[DetailTableName].Columns.Add("BankChargeTax", typeof(decimal));
            }
            if (!ds.Tables[DetailTableName].Columns.Contains("BankChargeTaxRefNo"))
            {
                ds.Tables[DetailTableName].Columns.Add("BankChargeTaxRefNo", typeof(string));
            }

            if (!ds.Tables[RefundTableName].Columns.Contains("BankChargeTaxType"))
            {
                ds.Tables[RefundTableName].Columns.Add("BankChargeTaxType", typeof(string));
            }
            if (!ds.Tables[RefundTableName].Columns.Contains("BankChargeTaxRate"))
            {
                ds.Tables[RefundTableName].Columns.Add("BankChargeTaxRate", typeof(decimal));
            }
            if (!ds.Tables[RefundTableName].Columns.Contains("BankChargeTax"))
            {
                ds.Tables[RefundTableName].Columns.Add("BankChargeTax", typeof(decimal));
            }
            if (!ds.Tables[RefundTableName].Columns.Contains("BankChargeTaxRefNo"))
            {
                ds.Tables[RefundTableName].Columns.Add("BankChargeTaxRefNo", typeof(string));
            }
        }

        /// <summary>
        /// Stores the whole document DataSet under type code "RS", keyed by DocKey, with DocNo, the
        /// reason and the description alongside. LoadFromTempDocument reads it back.
        /// </summary>
        public void SaveToTempDocument(ARDeposit document, string saveReason)
        {
            TempDocument.Create(myDBSetting).Save(document.DocKey, "RS", document.DocNo, saveReason, document.Description, document.myDataSet);
        }

        /// <summary>
        /// Builds a blank document. LoadData(-1) must return the table schemas with no rows, to
        /// which one initialised master row is added. The shadow copy is made after the row is
        /// added so that it holds that row. The OnNewDocument script hook then runs.
        /// </summary>
        public ARDeposit AddNew()
        {
            DataSet ds = LoadData(-1);
            DataRow newRow = ds.Tables[MasterTableName].NewRow();
            InitNewMasterRow(newRow);
            ds.Tables[MasterTableName].Rows.Add(newRow);
            CreateShadowMasterTable(ds);
            ARDeposit newObj = new ARDeposit(this, ds, ARDepositAction.New);
            ARDepositEventArgs e = new ARDepositEventArgs(newObj);

            // The script method is looked up by name and by its parameter type,
            // ARDepositEventArgs.
            newObj.ScriptObject.RunMethod("OnNewDocument", new Type[] { e.GetType() }, new object[] { e });

            return newObj;
        }

        /// <summary>
        /// Fills the defaults of a new master row. Registry reads and the server time are fetched
        /// here, so creating a document needs a live connection.
        /// </summary>
        private void InitNewMasterRow(DataRow row)
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);

            // Each new document takes the next value of the global unique key counter, so keys are
            // not reused even when the document is never saved.
            row["DocKey"] = registry.IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());

            // The last saved description is reused. A MaxLength of -1 means unlimited in ADO.NET,
            // which is why the check tests for >= 0 first. With MaxLength 20 and a 25-character
            // text, the first 20 characters are kept.
            string lastSavedDescription = registry.GetString(new RegistryID.LastSavedDescriptionID.ARDepositDescriptionID());
            int descriptionLength = row.Table.Columns["Description"].MaxLength;
            if (descriptionLength >= 0 && lastSavedDescription.Length > descriptionLength)
                lastSavedDescription = lastSavedDescription.Substring(0, descriptionLength);
            row["Description"] = lastSavedDescription;
            row["PrintCount"] = 0;
            row["Cancelled"] = Convert.BooleanToText(false);
            // Placeholder number shown until the save path assigns a real DocNo.
            row["DocNo"] = "<<New>>";
            // When the registry option is set, DateTime.MaxValue stands in for an empty date so
            // that the user must enter one; otherwise the application system date is used.
            if (registry.GetBoolean(new RegistryID.EmptyDateInGRPNewDocument()))
                row["DocDate"] = DateTime.MaxValue;
            else
                row["DocDate"] = Application.SystemDate;

            row["DepositPaymentMethod"] = "";
            row["CurrencyCode"] = myGeneralSetting.LocalCurrencyCode;
            // Both rates start at 1 with the local currency, meaning no conversion.
            row["ToDepositRate"] = 1;
            row["ToHomeRate"] = 1;
            row["RefundDocNo"] = "";
            // CreatedTimeStamp copies the value just written to LastModified, so a new row starts
            // with both times equal.
            row["LastModified"] = myDBSetting.GetServerTime();
            row["LastModifiedUserID"] = myUserAuthentication.LoginUserID;
            row["CreatedTimeStamp"] = row["LastModified"];
            row["HasRefund"] = Convert.BooleanToText(false);
            row["HasForfeit"] = Convert.BooleanToText(false);
            row["IsSecurityDeposit"] = Convert.BooleanToText(false);
            row["RefundAmt"] = 0;
            row["ForfeitedAmt"] = 0;
            row["TransferedAmt"] = 0;
            row["Outstanding"] = 0;
            // Only filled when still DBNull, so a value already present on the row is kept.
            if (row["CreatedUserID"] == DBNull.Value)
                row["CreatedUserID"] = row["LastModifiedUserID"];
            row.EndEdit();
        }

        /// <summary>
        /// Opens a document read-only. InternalView returns null when no master row was loaded.
        /// </summary>
        public ARDeposit View(long docKey)
        {
            DataSet ds = LoadData(docKey);
            return InternalView(ds);
        }

        public ARDeposit View(string docNo)
        {
            DataSet ds = LoadData(docNo);
            return InternalView(ds);
        }

        /// <summary>
        /// Each navigation helper resolves a DocKey first and returns null when none is found (a
        /// negative key), then reopens that key through View.
        /// </summary>
        public ARDeposit ViewFirst()
        {
            long docKey = LoadFirst();
            if (docKey < 0)
                return null;
            return View(docKey);
        }

        public ARDeposit ViewLast()
        {
            long docKey = LoadLast();
            if (docKey < 0)
                return null;
            return View(docKey);
        }

        public ARDeposit ViewNext(string docNo)
        {
            long docKey = LoadNext(docNo);
            if (docKey < 0)
                return null;
            return View(docKey);
        }

        public ARDeposit ViewPrev(string docNo)
        {
            long docKey = LoadPrev(docNo);
            if (docKey < 0)
                return null;
            return View(docKey);
        }

        /// <summary>
        /// Unlike InternalEdit, viewing does not check the fiscal year, so documents in closed
        /// periods can still be opened for viewing.
        /// </summary>
        private ARDeposit InternalView(DataSet newDataSet)
        {
            if (newDataSet.Tables[MasterTableName].Rows.Count == 0)
                return null;

            CreateShadowMasterTable(newDataSet);

            return new ARDeposit(this, newDataSet, ARDepositAction.View);
        }

        public ARDeposit Edit(long docKey)
        {
            DataSet ds = LoadData(docKey);
            return InternalEdit(ds);
        }

        public ARDeposit Edit(string docNo)
        {
            DataSet ds = LoadData(docNo);
            return InternalEdit(ds);
        }

        /// <summary>
        /// Opening for edit checks the document date against the fiscal year through
        /// CheckTransactionDate under the "ARDeposit" name; the check runs before the shadow copy
        /// and the ARDeposit object are made.
        /// </summary>
        private ARDeposit InternalEdit(DataSet newDataSet)
        {
            if (newDataSet.Tables[MasterTableName].Rows.Count == 0)
                return null;

            DateTime docDate = Convert.ToDateTime(newDataSet.Tables[MasterTableName].Rows[0]["DocDate"]);
            this.myFiscalYear.CheckTransactionDate(docDate, "ARDeposit", this.myDBSetting);

            CreateShadowMasterTable(newDataSet);

            return new ARDeposit(this, newDataSet, ARDepositAction.Edit);
        }

        /// <summary>
        /// Deletes through a full load, so the checks and scripts see the current database state. A
        /// missing document raises DBConcurrencyException, which treats it as already removed by
        /// someone else.
        /// </summary>
        public void Delete(long docKey)
        {
            ARDeposit oARDeposit = View(docKey);
            if (oARDeposit == null)
            {
                throw new DBConcurrencyException();
            }

            // A deposit with any amount already transferred out cannot be deleted; a transferred
            // amount of zero or less passes.
            if (oARDeposit.TransferedAmount > 0m)
                throw new TelroNex.ContextException.DeleteTransferedDepositException(oARDeposit.DocNo);

            // call script
            ARDepositBeforeDeleteEventArgs beforeArgs = new ARDepositBeforeDeleteEventArgs(oARDeposit);
            // The BeforeDelete script can veto the delete by setting ErrorMessage, which becomes
            // the exception text, or by setting the abort flag, which throws with an empty
            // message. Either way DeleteData is never reached.
            oARDeposit.ScriptObject.RunMethod("BeforeDelete", new Type[] { beforeArgs.GetType() }, new object[] { beforeArgs });
            if (beforeArgs.ErrorMessage != null && beforeArgs.ErrorMessage.Length > 0)
                throw new TelroNex.ContextException.StandardApplicationException(beforeArgs.ErrorMessage);
            if (beforeArgs.myAbort)
                throw new TelroNex.ContextException.StandardApplicationException("");

            // AfterDelete runs only when DeleteData returns without throwing.
            DeleteData(docKey);

            // call script
            ARDepositEventArgs args = new ARDepositEventArgs(oARDeposit);
            oARDeposit.ScriptObject.RunMethod("AfterDelete", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Returns false instead of throwing when the DocKey is not found; otherwise the cancel is
        /// handled by the loaded ARDeposit.
        /// </summary>
        public bool CancelDocument(long docKey, string userID)
        {
            ARDeposit oARDeposit = View(docKey);
            if (oARDeposit != null)
            {
                oARDeposit.CancelDocument(userID);
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool CancelDocument(string docNo, string userID)
        {
            ARDeposit oARDeposit = View(docNo);
            if (oARDeposit != null)
            {
                oARDeposit.CancelDocument(userID);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Mirrors CancelDocument: false when nothing is found, otherwise the ARDeposit handles the
        /// uncancel.
        /// </summary>
        public bool UncancelDocument(long docKey, string userID)
        {
            ARDeposit oARDeposit = View(docKey);
            if (oARDeposit != null)
            {
                oARDeposit.UncancelDocument(userID);
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool UncancelDocument(string docNo, string userID)
        {
            ARDeposit oARDeposit = View(docNo);
            if (oARDeposit != null)
            {
                oARDeposit.UncancelDocument(userID);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Defaults return 0 rows and empty descriptions; a derived command supplies the queries.
        /// </summary>
        public virtual int InquireAllMaster(string columnSQL)
        {
            return 0;
        }

        public virtual int SearchMaster(CYDETOR.TelroNex.SearchFilter.SearchCriteria criteria, string columnSQL, DataTable resultTable, string MultiSelectColumnName)
        {
            return 0;
        }


        public virtual string GetProjDesc(string projNo)
        {
            return String.Empty;
        }


        public virtual string GetDeptDesc(string projNo)
        {
            return String.Empty;
        }

        #region Generating and Managing GLTrxID for Float Cheque

        /// <summary>
        /// Gives the document a GL transaction ID on first use and returns the same one afterwards.
        /// A Deleted master row returns 0, because reading current values of a deleted row throws
        /// DeletedRowInaccessibleException.
        /// </summary>
        protected long GenerateGLTrxID(DataSet ds, DBSetting dbSetting)
        {
            DataRow masterRow = ds.Tables[MasterTableName].Rows[0];

            if (masterRow.RowState == DataRowState.Deleted)
                return 0;

            // The registry counter is only advanced when the row has no ID yet, so repeated posts
            // of one document reuse its ID.
            if (masterRow["GLTrxID"] == DBNull.Value)
                masterRow["GLTrxID"] = DBRegistry.Create(dbSetting).IncOne(new RegistryID.PrimaryKeyID.GLTrxID());

            return Convert.ToInt64(masterRow["GLTrxID"]);
        }

        /// <summary>
        /// Records the document's GLTrxID with the user, type code "RS", DocKey and a compressed
        /// snapshot of the whole DataSet. Nothing is written when the master row has no GLTrxID.
        /// </summary>
        protected void PostGLTrxIDTrash(DataSet ds, DBSetting dbSetting)
        {
            DataRow rSysDoc = ds.Tables[MasterTableName].Rows[0];
            try
            {
                if (rSysDoc["GLTrxID"] != DBNull.Value)
                {
                    // The ? placeholders are filled in order by the arguments that follow. The "T"
                    // in the last column matches the zipped form produced by
                    // SerializeGLTrxIDTrashSourceDataViaMemory.
                    dbSetting.ExecuteNonQuery(
                        "INSERT INTO [GLTrxIDTrash] (GLTrxID, UserID, DocType, DocKey, SourceData, Compressed) VALUES (?, ?, ?, ?, ?, ?)",
                        Convert.ToInt64(rSysDoc["GLTrxID"]),
                        myUserAuthentication.LoginUserID,
                        "RS",
                        Convert.ToInt64(rSysDoc["DocKey"]),
                        SerializeGLTrxIDTrashSourceDataViaMemory(ds),
                        "T"
                        );
                }
            }
            catch (Exception x)
            {
                // Failures here are written to the error log and swallowed, so an error in this
                // step does not stop the calling operation.
                CYDETOR.Application.ErrorLog.WriteMessage(Localizer.GetString((Enum)ARAPStringId.ErrorMsg_ExceptionInsertingRecordInGLTrxIDTrash, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff"), rSysDoc["GLTrxID"].ToString(), x.Message, x.StackTrace));
            }
        }

        /// <summary>
        /// Uncompressed form: the DataSet as XML including its schema, so
        /// DeserializeGLTrxIDTrashData can rebuild the column types.
        /// </summary>
        protected byte[] SerializeGLTrxIDTrashData(DataSet ds)
        {
            MemoryStream stream = new MemoryStream();
            ds.WriteXml(stream, XmlWriteMode.WriteSchema);
            return stream.ToArray();
        }

        /// <summary>
        /// Writes the DataSet as XML with schema into memory, then stores those bytes as a single
        /// zip entry named "data". DeserializeGLTrxIDTrashSourceDataViaMemory reads back exactly
        /// that first entry.
        /// </summary>
        protected byte[] SerializeGLTrxIDTrashSourceDataViaMemory(DataSet ds)
        {
            int BUFFER_SIZE = 10240;
            byte[] dataSetArr;

            using (MemoryStream ms = new MemoryStream())
            {
                ds.WriteXml(ms, XmlWriteMode.WriteSchema);
                dataSetArr = ms.ToArray();
                ms.Close();
            }

            MemoryStream zippedStream = new MemoryStream();
            using(MemoryStream memStream = new MemoryStream(dataSetArr))
            using (ZipOutputStream zipStream = new ZipOutputStream(zippedStream))
            {
                ZipEntry entry = new ZipEntry("data");

                // The entry size is set from the full XML length before PutNextEntry, so the zip
                // header carries the uncompressed size.
                entry.Size = memStream.Length;
                zipStream.PutNextEntry(entry);
                
                byte[] buffer = new byte[BUFFER_SIZE];
                // The copy moves at most 10240 bytes at a time: a 25,000-byte XML goes over in
                // reads of 10240, 10240 and 4520, and the loop stops once count reaches the stream
                // length.
                int count = memStream.Read(buffer, 0, buffer.Length);
                zipStream.Write(buffer, 0, count);
                while (count < memStream.Length)
                {
                    int bytesRead = memStream.Read(buffer, 0, buffer.Length);
                    zipStream.Write(buffer, 0, bytesRead);
                    count += bytesRead;
                }
                zipStream.Close();
            }
            return zippedStream.GetBuffer();
        }

        /// <summary>
        /// An empty array gives an empty DataSet. Otherwise the XML is read with DTD processing
        /// prohibited and no resolver, so no external entities or schemas are fetched while
        /// parsing.
        /// </summary>
        protected DataSet DeserializeGLTrxIDTrashData(byte[] data)
        {
            DataSet ds = new DataSet();

            byte[] bytes = data;
            if (bytes.Length != 0)
            {
                MemoryStream stream = new MemoryStream(bytes);
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;

                using (XmlReader reader = XmlReader.Create(stream, settings))
                {
                    ds.ReadXml(reader);
                }
            }

            return ds;
        }

        /// <summary>
        /// Unzips the first entry by reading until Read returns 0, then parses the XML with the
        /// same reader settings as the uncompressed version. An empty array returns an empty
        /// DataSet.
        /// </summary>
        protected DataSet DeserializeGLTrxIDTrashSourceDataViaMemory(byte[] data)
        {
            DataSet ds = new DataSet();
            
            byte[] bytes = data;
            if (bytes.Length != 0)
            {
                byte[] inBytes;

                MemoryStream zippedStream = new MemoryStream(bytes);
                int BUFFER_SIZE = 10240;

                using (ZipInputStream zipStream = new ZipInputStream(zippedStream))
                {
                    zipStream.GetNextEntry();

                    using (MemoryStream ms = new MemoryStream())
                    {
                        //UnZip Content
                        int size = BUFFER_SIZE;
                        byte[] contentByte = new byte[BUFFER_SIZE];

                        while ((size = zipStream.Read(contentByte, 0, contentByte.Length)) > 0)
                        {
                            ms.Write(contentByte, 0, size);
                        }
                        inBytes = ms.ToArray();
                        ms.Close();
                    }

                    using (MemoryStream ms = new MemoryStream(inBytes))
                    {
                        XmlReaderSettings settings = new XmlReaderSettings();
                        settings.DtdProcessing = DtdProcessing.Prohibit;
                        settings.XmlResolver = null;
                        using (XmlReader reader = XmlReader.Create(ms, settings))
                        {
                            ds.ReadXml(reader);
                        }
                        ms.Close();
                    }

                    zipStream.Close();
                }
            }
            return ds;
        }
        #endregion

        #region GLTrans

        /// <summary>
        /// Builds the forfeiture GL entries without posting or removing anything, for use in
        /// previews such as GetGLTrans.
        /// </summary>
        protected GLTrans GetForfeitedTransaction(DataSet ds, DBSetting newDBSetting)
        {
            return PostForfeitedTransaction(ds, newDBSetting, null, false);
        }

        /// <summary>
        /// Builds the forfeiture transaction under type code "RT". Lines are added only for a
        /// deposit that is not cancelled and has HasForfeit set. With post set, the transaction is
        /// written, or, when no forfeiture applies, any earlier "RT" entries for this DocKey are
        /// removed.
        /// </summary>
        protected GLTrans PostForfeitedTransaction(DataSet ds, DBSetting newDBSetting, string userID, bool post)
        {
            DataRow oARDepositDataRowMaster = ds.Tables[MasterTableName].Rows[0];
            bool bCancelled = Convert.TextToBoolean(oARDepositDataRowMaster["Cancelled"]);

            // GLTrx
            GLTrans oGLTrans = new GLTrans("RT", Convert.ToInt64(oARDepositDataRowMaster["DocKey"]), Convert.ToInt64(oARDepositDataRowMaster["GLTrxID"]), newDBSetting);
            if (!bCancelled && Convert.TextToBoolean(oARDepositDataRowMaster["HasForfeit"]))
            {
                // If the deposit payment method is not found, the bank account and journal type
                // stay empty strings.
                DataRow rowPaymentMethod = myGLHelper.GetPaymentMethodRow(oARDepositDataRowMaster["DepositPaymentMethod"].ToString());
                string bankAccount = "";
                string journalType = "";
                if (rowPaymentMethod != null)
                {
                    bankAccount = rowPaymentMethod["BankAccount"].ToString();
                    journalType = rowPaymentMethod["JournalType"].ToString();
                }
                string forfeitedAccNo = oARDepositDataRowMaster["ForfeitedAccNo"].ToString();
                decimal toDepositRate = Convert.ToDecimal(oARDepositDataRowMaster["ToDepositRate"]);
                decimal toHomeRate = Convert.ToDecimal(oARDepositDataRowMaster["ToHomeRate"]);
                decimal forfeitedAmt = Convert.ToDecimal(oARDepositDataRowMaster["ForfeitedAmt"]);
                DateTime forfeitedDate = Convert.ToDateTime(oARDepositDataRowMaster["ForfeitedDate"]);

                // One double entry pairs the payment method's bank account with the forfeited
                // account for ForfeitedAmt, dated ForfeitedDate, with the deposit's currency and
                // rates, and links back to this document through DocKey.
                long deKey = oGLTrans.NewDEKey();

                oGLTrans.AddDoubleEntry(deKey,
                    bankAccount,
                    forfeitedAccNo,
                    journalType,
                    oARDepositDataRowMaster["ProjNo"],
                    oARDepositDataRowMaster["DeptNo"],
                    oARDepositDataRowMaster["CurrencyCode"].ToString(),
                    toDepositRate,
                    toHomeRate,
                    toHomeRate,
                    forfeitedAmt,
                    forfeitedDate,
                    oARDepositDataRowMaster["Description"].ToString(),
                    oARDepositDataRowMaster["DocNo"].ToString(),
                    "",
                    null,
                    Convert.ToInt64(oARDepositDataRowMaster["DocKey"]));

                if (post)
                {
                    GLTransCommand cmd = GLTransCommand.Create(newDBSetting);

                    // A GLTrxID is only generated when there is something to post and the
                    // transaction has none, which also writes it onto the master row.
                    if (oGLTrans.Count > 0 && oGLTrans.GLTrxId == 0)
                        oGLTrans.GLTrxId = GenerateGLTrxID(ds, newDBSetting);
                    cmd.AddReplace(oGLTrans, userID);
                }
            }
            else
            {
                if (post)
                    RemoveForfeitedTransaction(newDBSetting, Convert.ToInt64(oARDepositDataRowMaster["DocKey"]));
            }

            return oGLTrans;
        }

        /// <summary>
        /// Removes every GL entry of type "RT" for the DocKey.
        /// </summary>
        protected void RemoveForfeitedTransaction(DBSetting newDBSetting, long docKey)
        {
            GLTransCommand glTransCmd = GLTransCommand.Create(newDBSetting);
            glTransCmd.Remove("RT", docKey);
        }

        /// <summary>
        /// Rebuilds the GL transaction the deposit would produce, for preview. Nothing is saved
        /// here, but a newly created cash book's key is written into CBKey or RefundCBKey on the
        /// master row. A cancelled deposit gives an empty "RS" transaction.
        /// </summary>
        public GLTrans GetGLTrans(DataSet ds, DBSetting newDBSetting)
        {
            DataRow oARDepositDataRowMaster = ds.Tables[MasterTableName].Rows[0];
            if (Convert.TextToBoolean(oARDepositDataRowMaster["Cancelled"]))
            {
                return new GLTrans("RS",
                                   System.Convert.ToInt64(oARDepositDataRowMaster["DocKey"]),
                                   System.Convert.ToInt64(oARDepositDataRowMaster["GLTrxID"]),
                                   newDBSetting);
            }
            else
            {
                CashBookCommand cashBookCommand = CashBookCommand.Create(newDBSetting);
                // An existing receive cash book is reused through CBKey; a new one is created when
                // Edit finds none.
                CashBook cashBook = cashBookCommand.Edit(Convert.ToInt64(oARDepositDataRowMaster["CBKey"]));
                CashBookDetail cashBookDetail;

                if (cashBook == null)
                {
                    cashBook = cashBookCommand.AddNew(CashBookType.Receive);
                    oARDepositDataRowMaster["CBKey"] = cashBook.DocKey;
                    cashBookDetail = cashBook.AddDetail();
                }
                else
                {
                    // Existing payment lines are cleared and rebuilt from the current Detail rows,
                    // so removed or changed rows leave no stale lines.
                    cashBookDetail = cashBook.EditDetail(0);
                    cashBook.ClearPaymentDetails();
                }
                cashBook.EnableAutoUpdateFirstPaymentAmount = false;
                cashBook.GLTrxID = Convert.ToDBInt64(oARDepositDataRowMaster["GLTrxID"]);
                cashBook.DocNo = System.Convert.ToString(oARDepositDataRowMaster["DocNo"]);
                cashBook.DocDate = System.Convert.ToDateTime(oARDepositDataRowMaster["DocDate"]);
                cashBook.CurrencyCode = System.Convert.ToString(oARDepositDataRowMaster["CurrencyCode"]);
                cashBook.CurrencyRate = Convert.ToDecimal(oARDepositDataRowMaster["ToHomeRate"]);
                cashBook.Note = System.Convert.ToString(oARDepositDataRowMaster["Note"]);
                decimal paymentAmount = 0, rchqAmount = 0;
                // Payment lines are summed for the cash book detail, and returned-cheque lines are
                // also summed on their own: PaymentAmt 300 and 200, with the 200 a returned
                // cheque, give Amount 500 and RCHQAmount 200.
                foreach (DataRow row in ds.Tables[DetailTableName].Rows)
                {
                    if (row.RowState != DataRowState.Deleted)
                    {
                        CashBookPaymentDetail newRow = cashBook.AddPaymentDetail();
                        newRow.PaymentMethod = Convert.ToDBString(row["PaymentMethod"]);
                        newRow.PaymentBy = Convert.ToDBString(row["PaymentBy"]);
                        newRow.ToBankRate = Convert.ToDBDecimal(row["ToBankRate"]);
                        newRow.ChequeNo = Convert.ToDBString(row["ChequeNo"]);
                        newRow.FloatDay = Convert.ToInt16(row["FloatDay"]);
                        newRow.PaymentAmount = Convert.ToDBDecimal(row["PaymentAmt"]);
                        newRow.BankCharge = Convert.ToDBDecimal(row["BankCharge"]);
                        newRow.BankChargeProjNo = Convert.ToDBString(row["BankChargeProjNo"]);
                        newRow.BankChargeDeptNo = Convert.ToDBString(row["BankChargeDeptNo"]);
                        newRow.BankChargeTaxType = Convert.ToDBString(row["BankChargeTaxType"]);
                        newRow.BankChargeTaxRate = Convert.ToDecimal(row["BankChargeTaxRate"]);
                        newRow.BankChargeTax = Convert.ToDecimal(row["BankChargeTax"]);
                        newRow.BankChargeTaxRefNo = Convert.ToDBString(row["BankChargeTaxRefNo"]);
                        newRow.IsReturnedCheque = Convert.TextToBoolean(row["IsRCHQ"]);
                        newRow.ReturnedChequeDate = Convert.ToDBDateTime(row["RCHQDate"]);
                        paymentAmount += newRow.PaymentAmount;
                        if (newRow.IsReturnedCheque)
                            rchqAmount += newRow.PaymentAmount;
                    }
                }
                // The cash book's account is the bank account of the deposit's own payment method;
                // the line keeps its previous account when the method is not found.
                DataRow rowPaymentMethod = myGLHelper.GetPaymentMethodRow(oARDepositDataRowMaster["DepositPaymentMethod"].ToString());
                if (rowPaymentMethod != null)
                    cashBookDetail.AccNo = rowPaymentMethod["BankAccount"].ToString();
                cashBookDetail.Amount = paymentAmount;
                cashBookDetail.RCHQAmount = rchqAmount;
                cashBookDetail.DeptNo = Convert.ToDBString(oARDepositDataRowMaster["DeptNo"]);
                cashBookDetail.Description = Convert.ToDBString(oARDepositDataRowMaster["DebtorName"]);
                cashBookDetail.ProjNo = Convert.ToDBString(oARDepositDataRowMaster["ProjNo"]);
                cashBookDetail.ToAccountRate = Convert.ToDBDecimal(oARDepositDataRowMaster["ToDepositRate"]);
                cashBookDetail.TaxType = System.DBNull.Value;

                cashBook.SourceType = "RS";
                cashBook.DealWith = Convert.ToDBString(oARDepositDataRowMaster["DebtorName"]);
                cashBook.SourceKey = System.Convert.ToInt64(oARDepositDataRowMaster["DocKey"]);
                // The GL lines come from the cash book command's own posting logic applied to the
                // cash book data set, so the deposit preview matches what that command produces
                // for a receive cash book.
                GLTrans oGLTrans = cashBookCommand.GetGLTrans(cashBook.CashBookDataSet, newDBSetting);

                // With a refund, a payment-type cash book tagged "RU" is built the same way from
                // the Refund rows, dated RefundDate and numbered RefundDocNo, and its GL lines are
                // appended.
                if (Convert.TextToBoolean(oARDepositDataRowMaster["HasRefund"]))
                {
                    long refundCBKey = Convert.ToInt64(oARDepositDataRowMaster["RefundCBKey"]);
                    CashBook refundCashBook = cashBookCommand.Edit(refundCBKey);
                    CashBookDetail refundCashBookDetail;
                    if (refundCashBook == null)
                    {
                        refundCashBook = cashBookCommand.AddNew(CashBookType.Payment);
                        oARDepositDataRowMaster["RefundCBKey"] = refundCashBook.DocKey;
                        refundCashBookDetail = refundCashBook.AddDetail();
                    }
                    else
                    {
                        refundCashBookDetail = refundCashBook.EditDetail(0);
                        refundCashBook.ClearPaymentDetails();
                    }
                    refundCashBook.EnableAutoUpdateFirstPaymentAmount = false;
                    refundCashBook.GLTrxID = Convert.ToDBInt64(oARDepositDataRowMaster["GLTrxID"]);
                    refundCashBook.DocNo = System.Convert.ToString(oARDepositDataRowMaster["RefundDocNo"]);
                    refundCashBook.DocDate = System.Convert.ToDateTime(oARDepositDataRowMaster["RefundDate"]);
                    refundCashBook.CurrencyCode = System.Convert.ToString(oARDepositDataRowMaster["CurrencyCode"]);
                    refundCashBook.CurrencyRate = Convert.ToDecimal(oARDepositDataRowMaster["ToHomeRate"]);
                    refundCashBook.Note = System.Convert.ToString(oARDepositDataRowMaster["Note"]);

                    decimal rfndPaymentAmount = 0, rfndRCHQAmount = 0;
                    foreach (DataRow row in ds.Tables[RefundTableName].Rows)
                    {
                        if (row.RowState != DataRowState.Deleted)
                        {
                            CashBookPaymentDetail newRow = refundCashBook.AddPaymentDetail();
                            newRow.PaymentMethod = Convert.ToDBString(row["PaymentMethod"]);
                            newRow.PaymentBy = Convert.ToDBString(row["PaymentBy"]);

                            newRow.ToBankRate = Convert.ToDBDecimal(row["ToBankRate"]);
                            newRow.ChequeNo = Convert.ToDBString(row["ChequeNo"]);
                            newRow.FloatDay = Convert.ToInt16(row["FloatDay"]);
                            newRow.PaymentAmount = Convert.ToDBDecimal(row["PaymentAmt"]);
                            newRow.BankCharge = Convert.ToDBDecimal(row["BankCharge"]);
                            newRow.BankChargeProjNo = Convert.ToDBString(row["BankChargeProjNo"]);
                            newRow.BankChargeDeptNo = Convert.ToDBString(row["BankChargeDeptNo"]);
                            newRow.BankChargeTaxType = Convert.ToDBString(row["BankChargeTaxType"]);
                            newRow.BankChargeTaxRate = Convert.ToDecimal(row["BankChargeTaxRate"]);
                            newRow.BankChargeTax = Convert.ToDecimal(row["BankChargeTax"]);
                            newRow.BankChargeTaxRefNo = Convert.ToDBString(row["BankChargeTaxRefNo"]);
                            newRow.IsReturnedCheque = Convert.TextToBoolean(row["IsRCHQ"]);
                            newRow.ReturnedChequeDate = Convert.ToDBDateTime(row["RCHQDate"]);
                            rfndPaymentAmount += newRow.PaymentAmount;
                            if (newRow.IsReturnedCheque)
                                rfndRCHQAmount += newRow.PaymentAmount;
                        }
                    }
                    DataRow rowPymtMethod = myGLHelper.GetPaymentMethodRow(oARDepositDataRowMaster["DepositPaymentMethod"].ToString());
                    if (rowPymtMethod != null)
                        refundCashBookDetail.AccNo = rowPymtMethod["BankAccount"].ToString();
                    refundCashBookDetail.Amount = rfndPaymentAmount;
                    refundCashBookDetail.RCHQAmount = rfndRCHQAmount;
                    refundCashBookDetail.DeptNo = Convert.ToDBString(oARDepositDataRowMaster["DeptNo"]);
                    refundCashBookDetail.Description = Convert.ToDBString(oARDepositDataRowMaster["DebtorName"]);
                    refundCashBookDetail.ProjNo = Convert.ToDBString(oARDepositDataRowMaster["ProjNo"]);
                    refundCashBookDetail.ToAccountRate = Convert.ToDBDecimal(oARDepositDataRowMaster["ToDepositRate"]);
                    refundCashBookDetail.TaxType = System.DBNull.Value;

                    refundCashBook.SourceType = "RU";
                    refundCashBook.DealWith = System.Convert.ToString(oARDepositDataRowMaster["DebtorName"]);
                    refundCashBook.SourceKey = System.Convert.ToInt64(oARDepositDataRowMaster["DocKey"]);
                    GLTrans refundGLTrans = cashBookCommand.GetGLTrans(refundCashBook.CashBookDataSet, newDBSetting);
                    oGLTrans.Append(refundGLTrans);
                }
                // Forfeiture lines are appended last; for a deposit without a forfeiture this adds
                // an empty transaction.
                GLTrans forfeitedGLTrans = GetForfeitedTransaction(ds, newDBSetting);
                oGLTrans.Append(forfeitedGLTrans);

                return oGLTrans;
            }
        }

        /// <summary>
        /// Saves the deposit's receive cash book and, when there is a refund, its payment cash
        /// book. A change only in the Cancelled flag cancels or uncancels the existing cash books
        /// and returns without rebuilding them.
        /// </summary>
        protected void PostToCashBook(DataSet ds, DBSetting newDBSetting, string userID)
        {
            DataRow masterRow = ds.Tables[MasterTableName].Rows[0];

            CashBookCommand cashBookCommand = CashBookCommand.Create(newDBSetting);
            // Only a Modified row has an Original version to compare; new rows go straight to the
            // full rebuild below.
            if (masterRow.RowState == DataRowState.Modified)
            {
                bool isCancelled = Convert.TextToBoolean(masterRow["Cancelled"]);
                bool isOrigCancelled = Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Original]);
                if (isCancelled != isOrigCancelled)
                {
                    if (isCancelled)
                    {
                        cashBookCommand.CancelDocument(Convert.ToInt64(masterRow["CBKey"]), userID);
                        if (masterRow["RefundCBKey"] != System.DBNull.Value)
                            cashBookCommand.CancelDocument(Convert.ToInt64(masterRow["RefundCBKey"]), userID);
                    }
                    else
                    {
                        cashBookCommand.UncancelDocument(Convert.ToInt64(masterRow["CBKey"]), userID);
                        if (masterRow["RefundCBKey"] != System.DBNull.Value)
                            cashBookCommand.UncancelDocument(Convert.ToInt64(masterRow["RefundCBKey"]), userID);
                    }
                    return;
                }
            }
            // The rest mirrors GetGLTrans but calls Save, and the cash book line description comes
            // from the deposit's Description, not from DebtorName.
            CashBook cashBook = cashBookCommand.Edit(Convert.ToInt64(masterRow["CBKey"]));

            CashBookDetail cashBookDetail;
            if (cashBook == null)
            {
                cashBook = cashBookCommand.AddNew(CashBookType.Receive);
                masterRow["CBKey"] = cashBook.DocKey;
                cashBookDetail = cashBook.AddDetail();
            }
            else
            {
                cashBookDetail = cashBook.EditDetail(0);
                cashBook.ClearPaymentDetails();
            }
            cashBook.EnableAutoUpdateFirstPaymentAmount = false;
            cashBook.GLTrxID = Convert.ToDBInt64(masterRow["GLTrxID"]);
            cashBook.DocNo = Convert.ToDBString(masterRow["DocNo"]);
            cashBook.DocDate = Convert.ToDBDateTime(masterRow["DocDate"]);
            cashBook.CurrencyCode = Convert.ToDBString(masterRow["CurrencyCode"]);
            cashBook.CurrencyRate = Convert.ToDecimal(masterRow["ToHomeRate"]) ;
            cashBook.Note = Convert.ToDBString(masterRow["Note"]);

            decimal paymentAmount = 0, rchqAmount = 0;
            foreach (DataRow row in ds.Tables[DetailTableName].Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    CashBookPaymentDetail newRow = cashBook.AddPaymentDetail();
                    newRow.PaymentMethod = Convert.ToDBString(row["PaymentMethod"]);
                    newRow.PaymentBy = Convert.ToDBString(row["PaymentBy"]);

                    newRow.ToBankRate = Convert.ToDBDecimal(row["ToBankRate"]);

                    newRow.ChequeNo = Convert.ToDBString(row["ChequeNo"]);
                    newRow.FloatDay = Convert.ToInt16(row["FloatDay"]);
                    newRow.PaymentAmount = Convert.ToDBDecimal(row["PaymentAmt"]);
                    newRow.BankCharge = Convert.ToDBDecimal(row["BankCharge"]);

                    newRow.IsReturnedCheque = Convert.TextToBoolean(row["IsRCHQ"]);
                    newRow.ReturnedChequeDate = Convert.ToDBDateTime(row["RCHQDate"]);

                    newRow.BankChargeProjNo = Convert.ToDBString(row["BankChargeProjNo"]);
                    newRow.BankChargeDeptNo = Convert.ToDBString(row["BankChargeDeptNo"]);
                    newRow.BankChargeTaxType = Convert.ToDBString(row["BankChargeTaxType"]);
                    newRow.BankChargeTaxRate = Convert.ToDecimal(row["BankChargeTaxRate"]);
                    newRow.BankChargeTax = Convert.ToDecimal(row["BankChargeTax"]);
                    newRow.BankChargeTaxRefNo = Convert.ToDBString(row["BankChargeTaxRefNo"]);

                    paymentAmount += newRow.PaymentAmount;
                    if (newRow.IsReturnedCheque)
                        rchqAmount += newRow.PaymentAmount;
                }
            }
            DataRow rowPaymentMethod = myGLHelper.GetPaymentMethodRow(masterRow["DepositPaymentMethod"].ToString());
            if (rowPaymentMethod != null)
                cashBookDetail.AccNo = rowPaymentMethod["BankAccount"].ToString();
            cashBookDetail.Amount = paymentAmount;
            cashBookDetail.RCHQAmount = rchqAmount;
            cashBookDetail.DeptNo = Convert.ToDBString(masterRow["DeptNo"]);
            cashBookDetail.Description = Convert.ToDBString(masterRow["Description"]);
            cashBookDetail.ProjNo = Convert.ToDBString(masterRow["ProjNo"]);
            cashBookDetail.ToAccountRate = Convert.ToDBDecimal(masterRow["ToDepositRate"]);
            cashBookDetail.TaxType = System.DBNull.Value;

            cashBook.SourceType = "RS";
            cashBook.DealWith = Convert.ToDBString(masterRow["DebtorName"]);
            cashBook.SourceKey = Convert.ToInt64(masterRow["DocKey"]);
            cashBook.Description = Convert.ToDBString(masterRow["Description"]);
            cashBook.Save();

            // When the deposit has no GLTrxID yet, it adopts the one the saved cash book holds, so
            // the refund cash book below and later postings share that ID.
            if ((Int64)Convert.ToDBInt64(masterRow["GLTrxID"]) == 0)
            {
                if (cashBook.MasterRow["GLTrxID"] != System.DBNull.Value)
                    masterRow["GLTrxID"] = cashBook.MasterRow["GLTrxID"];
            }

            // Without a refund, any leftover refund cash book is deleted. If it is already gone,
            // the DBConcurrencyException is caught and the key and refund number are cleared
            // instead.
            if (Convert.TextToBoolean(masterRow["HasRefund"]))
            {
                long refundCBKey = Convert.ToInt64(masterRow["RefundCBKey"]);
                CashBook refundCashBook = cashBookCommand.Edit(refundCBKey);
                CashBookDetail refundCashBookDetail;
                if (refundCashBook == null)
                {
                    refundCashBook = cashBookCommand.AddNew(CashBookType.Payment);
                    masterRow["RefundCBKey"] = refundCashBook.DocKey;
                    refundCashBookDetail = refundCashBook.AddDetail();
                }
                else
                {
                    refundCashBookDetail = refundCashBook.EditDetail(0);
                    refundCashBook.ClearPaymentDetails();
                }
                refundCashBook.EnableAutoUpdateFirstPaymentAmount = false;
                refundCashBook.GLTrxID = Convert.ToDBInt64(masterRow["GLTrxID"]);
                refundCashBook.DocNo = Convert.ToDBString(masterRow["RefundDocNo"]);
                refundCashBook.DocDate = Convert.ToDBDateTime(masterRow["RefundDate"]);
                refundCashBook.CurrencyCode = Convert.ToDBString(masterRow["CurrencyCode"]);
                refundCashBook.CurrencyRate =Convert.ToDecimal(masterRow["ToHomeRate"]);
                refundCashBook.Note = Convert.ToDBString(masterRow["Note"]);
                refundCashBook.Description = Convert.ToDBString(masterRow["RefundName"]);

                decimal rfndPaymentAmount = 0, rfndRCHQAmount = 0;
                foreach (DataRow row in ds.Tables[RefundTableName].Rows)
                {
                    if (row.RowState != DataRowState.Deleted)
                    {
                        CashBookPaymentDetail newRow = refundCashBook.AddPaymentDetail();
                        newRow.PaymentMethod = Convert.ToDBString(row["PaymentMethod"]);
                        newRow.PaymentBy = Convert.ToDBString(row["PaymentBy"]);

                        newRow.ToBankRate = Convert.ToDBDecimal(row["ToBankRate"]);

                        newRow.ChequeNo = Convert.ToDBString(row["ChequeNo"]);
                        newRow.FloatDay = Convert.ToInt16(row["FloatDay"]);
                        newRow.PaymentAmount = Convert.ToDBDecimal(row["PaymentAmt"]);
                        newRow.BankCharge = Convert.ToDBDecimal(row["BankCharge"]);

                        newRow.IsReturnedCheque = Convert.TextToBoolean(row["IsRCHQ"]);
                        newRow.ReturnedChequeDate = Convert.ToDBDateTime(row["RCHQDate"]);

                        newRow.BankChargeProjNo = Convert.ToDBString(row["BankChargeProjNo"]);
                        newRow.BankChargeDeptNo = Convert.ToDBString(row["BankChargeDeptNo"]);
                        newRow.BankChargeTaxType = Convert.ToDBString(row["BankChargeTaxType"]);
                        newRow.BankChargeTaxRate = Convert.ToDecimal(row["BankChargeTaxRate"]);
                        newRow.BankChargeTax = Convert.ToDecimal(row["BankChargeTax"]);
                        newRow.BankChargeTaxRefNo = Convert.ToDBString(row["BankChargeTaxRefNo"]);

                        rfndPaymentAmount += newRow.PaymentAmount;
                        if (newRow.IsReturnedCheque)
                            rfndRCHQAmount += newRow.PaymentAmount;
                    }
                }
                DataRow rowPymtMethod = myGLHelper.GetPaymentMethodRow(masterRow["DepositPaymentMethod"].ToString());
                if (rowPymtMethod != null)
                    refundCashBookDetail.AccNo = rowPymtMethod["BankAccount"].ToString();
                refundCashBookDetail.Amount = rfndPaymentAmount;
                refundCashBookDetail.RCHQAmount = rfndRCHQAmount;
                refundCashBookDetail.DeptNo = Convert.ToDBString(masterRow["DeptNo"]);
                refundCashBookDetail.Description = Convert.ToDBString(masterRow["RefundName"]);
                refundCashBookDetail.ProjNo = Convert.ToDBString(masterRow["ProjNo"]);
                refundCashBookDetail.ToAccountRate = Convert.ToDBDecimal(masterRow["ToDepositRate"]);
                refundCashBookDetail.TaxType = System.DBNull.Value;
                refundCashBook.SourceType = "RU";
                refundCashBook.DealWith = Convert.ToDBString(masterRow["DebtorName"]);
                refundCashBook.SourceKey = Convert.ToInt64(masterRow["DocKey"]);
                refundCashBook.Save();
                if ((Int64)Convert.ToDBInt64(masterRow["GLTrxID"]) == 0)
                {
                    if (refundCashBook.MasterRow["GLTrxID"] != System.DBNull.Value)
                        masterRow["GLTrxID"] = refundCashBook.MasterRow["GLTrxID"];
                }
            }
            else
            {
                if (masterRow["RefundCBKey"] != System.DBNull.Value)
                {
                    try { cashBookCommand.Delete(Convert.ToInt64(masterRow["RefundCBKey"])); }
                    catch (DBConcurrencyException)
                    {
                        masterRow["RefundCBKey"] = System.DBNull.Value;
                        masterRow["RefundDocNo"] = "";
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the deposit and refund cash books. Keys of zero or less, and keys whose cash
        /// book no longer exists, are skipped.
        /// </summary>
        protected void RemoveFromCashBook(DBSetting newDBSetting, long cbKey, long refundCBKey)
        {
            CashBookCommand cashBookCommand = CashBookCommand.Create(newDBSetting);

            if ((cbKey > 0) && (cashBookCommand.View(cbKey) != null))
                cashBookCommand.Delete(cbKey);

            if ((refundCBKey > 0) && (cashBookCommand.View(refundCBKey) != null))
                cashBookCommand.Delete(refundCBKey);
        }

        /// <summary>
        /// Keeps the bank-charge tax records for the deposit ("RS") and its refund ("RU") in step
        /// with the document, adding or replacing them, or removing them when they no longer apply.
        /// </summary>
        public void PostTaxTrans(DataSet ds, DBSetting dbSetting)
        {
            string depositDocTypeCode = "RS";
            string refundDocTypeCode = "RU";

            DataRow oARDepositDataRowMaster = ds.Tables[MasterTableName].Rows[0];
            TaxTransCommand taxTransCmd = TaxTransCommand.Create(dbSetting);

            // A deleted document removes both records unless it was already cancelled, because
            // cancelling has already removed them (see the Modified branch below).
            if (oARDepositDataRowMaster.RowState == DataRowState.Deleted)
            {
                if (!Convert.TextToBoolean(oARDepositDataRowMaster["Cancelled", DataRowVersion.Original]))
                {
                    taxTransCmd.Remove(depositDocTypeCode, Convert.ToInt64(oARDepositDataRowMaster["DocKey", DataRowVersion.Original]));
                    taxTransCmd.Remove(refundDocTypeCode, Convert.ToInt64(oARDepositDataRowMaster["DocKey", DataRowVersion.Original]));
                }
                return;
            }

            if (oARDepositDataRowMaster.RowState == DataRowState.Modified)
            {
                bool isCancelled = Convert.TextToBoolean(oARDepositDataRowMaster["Cancelled"]);
                bool isOrigCancelled = Convert.TextToBoolean(oARDepositDataRowMaster["Cancelled", DataRowVersion.Original]);
                // Only a change into the cancelled state removes the records here; uncancelling
                // falls through and rebuilds them.
                if (isCancelled != isOrigCancelled && isCancelled)
                {
                    taxTransCmd.Remove(depositDocTypeCode, Convert.ToInt64(oARDepositDataRowMaster["DocKey"]));
                    taxTransCmd.Remove(refundDocTypeCode, Convert.ToInt64(oARDepositDataRowMaster["DocKey"]));
                    return;
                }
            }

            if (Convert.TextToBoolean(oARDepositDataRowMaster["Cancelled"]))
                return;

            DateTime docDate = Convert.ToDateTime(oARDepositDataRowMaster["DocDate"]);
            bool afterActualStartDate = (docDate.CompareTo(this.myFiscalYear.ActualDataStartPeriod.Date) >= 0);
            bool refund = Convert.TextToBoolean(oARDepositDataRowMaster["HasRefund"]);
            string docNo = oARDepositDataRowMaster["DocNo"].ToString();
            decimal toHomeRate = Convert.ToDecimal(oARDepositDataRowMaster["ToHomeRate"]);
            string debtorName = oARDepositDataRowMaster["DebtorName"].ToString();
            TaxType taxType = TaxType.Create(dbSetting);
            // Deposit tax follows DocDate: a date before the actual data start period removes the
            // deposit record; a date on or after it replaces the record with a fresh build.
            if (!afterActualStartDate)
            {
                taxTransCmd.Remove(depositDocTypeCode, Convert.ToInt64(oARDepositDataRowMaster["DocKey"]));
            }
            else
            {
                TaxTrans newTaxTrans = GetDepositTaxTrans(ds, dbSetting);
                taxTransCmd.AddReplace(newTaxTrans);
            }

            // Refund tax is handled separately by RefundDate, so a refund dated before the start
            // period removes only the refund record, while the deposit record stays.
            if (refund)
            {
                if (Convert.ToDateTime(oARDepositDataRowMaster["RefundDate"]).CompareTo(this.myFiscalYear.ActualDataStartPeriod.Date) < 0)
                {
                    taxTransCmd.Remove(refundDocTypeCode, Convert.ToInt64(oARDepositDataRowMaster["DocKey"]));
                    return;
                }
                else
                {
                    TaxTrans refundTaxTrans = GetDepositRefundTaxTrans(ds, dbSetting);
                    taxTransCmd.AddReplace(refundTaxTrans);
                }
            }
            else
            {
                taxTransCmd.Remove(refundDocTypeCode, Convert.ToInt64(oARDepositDataRowMaster["DocKey"]));
            }
        }

        /// <summary>
        /// Builds the bank-charge tax lines for the deposit without saving them. The result is
        /// empty for a deleted or cancelled document, or one dated before the actual data start
        /// period.
        /// </summary>
        public TaxTrans GetDepositTaxTrans(DataSet ds, DBSetting dbSetting)
        {
            string depositDocTypeCode = "RS";

            DataRow oARDepositDataRowMaster = ds.Tables[MasterTableName].Rows[0];

            // A deleted row only has an Original version, so the DocKey is read from that version
            // in that case.
            TaxTrans newTaxTrans = new TaxTrans(dbSetting, depositDocTypeCode, Convert.ToInt64(oARDepositDataRowMaster["DocKey", oARDepositDataRowMaster.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current]));

            if (oARDepositDataRowMaster.RowState == DataRowState.Deleted)
                return newTaxTrans;

            if (oARDepositDataRowMaster.RowState == DataRowState.Modified)
            {
                bool isCancelled = Convert.TextToBoolean(oARDepositDataRowMaster["Cancelled"]);
                bool isOrigCancelled = Convert.TextToBoolean(oARDepositDataRowMaster["Cancelled", DataRowVersion.Original]);
                if (isCancelled != isOrigCancelled && isCancelled)
                    return newTaxTrans;
            }

            if (Convert.TextToBoolean(oARDepositDataRowMaster["Cancelled"]))
                return newTaxTrans;

            DateTime docDate = Convert.ToDateTime(oARDepositDataRowMaster["DocDate"]);
            bool afterActualStartDate = (docDate.CompareTo(this.myFiscalYear.ActualDataStartPeriod.Date) >= 0);
            bool refund = Convert.TextToBoolean(oARDepositDataRowMaster["HasRefund"]);
            string docNo = oARDepositDataRowMaster["DocNo"].ToString();
            decimal toHomeRate = Convert.ToDecimal(oARDepositDataRowMaster["ToHomeRate"]);
            string debtorName = oARDepositDataRowMaster["DebtorName"].ToString();
            TaxType taxType = TaxType.Create(dbSetting);

            if (!afterActualStartDate)
                return newTaxTrans;

            // Only current, non-deleted detail rows are used, in Seq order. A row adds a purchase
            // tax line when it has a tax code and a tax amount of zero or more.
            foreach (DataRow row in ds.Tables[DetailTableName].Select("", "Seq", DataViewRowState.CurrentRows))
            {
                string taxCode = row["BankChargeTaxType"].ToString();
                decimal taxAmt = Convert.ToDecimal(row["BankChargeTax"]);
                decimal toBankRate = Convert.ToDecimal(row["ToBankRate"]);
                // Rate from the payment currency to home currency, rounded as a currency rate:
                // ToHomeRate 4.2 with ToBankRate 1 gives 4.2. A ToBankRate of zero makes the
                // division throw DivideByZeroException.
                decimal paymentRate = myDecimalSetting.RoundCurrencyRate(toHomeRate / toBankRate);
                if ((taxCode.Length > 0) && (taxAmt >= 0))
                {
                    string bankAccount = "";
                    string currencyCode = "";
                    string taxableEntityName = "";
                    string taxableEntityGSTID = "";
                    string taxRegNo = "";
                    // The bank charge account and currency come from the payment method. The name,
                    // registration and tax registration numbers are read from the PaymentMethod
                    // table and stay empty when no row matches.
                    PaymentMethodEntity pmtEnt = myGLHelper.GetPaymentMethodEntity(row["PaymentMethod"].ToString());
                    {
                        bankAccount = pmtEnt.BankChargeAccount;
                        currencyCode = pmtEnt.CurrencyCode;

                        DataRow taxableData = myDBSetting.GetFirstDataRow("Select BankChargeTaxBName, BankChargeTaxBRNo, BankChargeTaxRegisterNo From PaymentMethod Where PaymentMethod = ?", row["PaymentMethod"].ToString());
                        if (taxableData != null)
                        {
                            taxableEntityName = taxableData["BankChargeTaxBName"].ToString();
                            taxableEntityGSTID = taxableData["BankChargeTaxBRNo"].ToString();
                            taxRegNo = taxableData["BankChargeTaxRegisterNo"].ToString();
                        }
                    }

                    // Local amounts are the transaction amounts times the rate, unrounded:
                    // BankCharge 10 and tax 0.6 at 4.2 give 42 and 2.52.
                    decimal tcAmt = Convert.ToDecimal(row["BankCharge"]);
                    decimal lcTCAmt = tcAmt * paymentRate;
                    decimal lcTaxAmt = taxAmt * paymentRate;
                    decimal taxRate = Convert.ToDecimal(row["BankChargeTaxRate"]);
                    string taxAcc = taxType.GetTaxAccount(taxCode);
                    // When the tax code is set to use the transaction account, the bank charge
                    // account replaces the tax code's own account.
                    if (taxType.GetUseTransactionTaxAccount(taxCode))
                        taxAcc = bankAccount;

                    newTaxTrans.Add(taxCode,
                        TaxSupplyPurchase.Purchasing,
                        docNo,
                        docDate,
                        docDate,
                        row["BankChargeProjNo"],
                        row["BankChargeDeptNo"],
                        bankAccount,
                        taxableEntityName,
                        currencyCode,
                        paymentRate,
                        tcAmt,
                        lcTCAmt,
                        taxAmt,
                        lcTaxAmt,
                        Convert.ToInt64(row["DtlKey"]),
                        Convert.ToInt32(row["Seq"]),
                        taxRate,
                        taxAcc,
                        taxableEntityGSTID,
                        taxRegNo,
                        row["BankChargeTaxRefNo"].ToString(),
                        string.Empty,
                        string.Empty, string.Empty,
                        "BANK CHARGES",
                        null,
                        string.Empty);
                }
            }

            return newTaxTrans;
        }

        /// <summary>
        /// Same build as GetDepositTaxTrans but over the Refund rows, dated and numbered with
        /// RefundDate and RefundDocNo. It returns an empty "RU" transaction when there is no refund
        /// or the refund is dated before the start period.
        /// </summary>
        public TaxTrans GetDepositRefundTaxTrans(DataSet ds, DBSetting dbSetting)
        {
            string refundDocTypeCode = "RU";

            DataRow oARDepositDataRowMaster = ds.Tables[MasterTableName].Rows[0];

            TaxTrans newTaxTrans = new TaxTrans(dbSetting, refundDocTypeCode, Convert.ToInt64(oARDepositDataRowMaster["DocKey", oARDepositDataRowMaster.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current]));

            if (oARDepositDataRowMaster.RowState == DataRowState.Deleted)
                return newTaxTrans;

            if (oARDepositDataRowMaster.RowState == DataRowState.Modified)
            {
                bool isCancelled = Convert.TextToBoolean(oARDepositDataRowMaster["Cancelled"]);
                bool isOrigCancelled = Convert.TextToBoolean(oARDepositDataRowMaster["Cancelled", DataRowVersion.Original]);
                if (isCancelled != isOrigCancelled && isCancelled)
                    return newTaxTrans;
            }

            if (Convert.TextToBoolean(oARDepositDataRowMaster["Cancelled"]))
                return newTaxTrans;

            bool refund = Convert.TextToBoolean(oARDepositDataRowMaster["HasRefund"]);
            decimal toHomeRate = Convert.ToDecimal(oARDepositDataRowMaster["ToHomeRate"]);
            TaxType taxType = TaxType.Create(dbSetting);

            if (refund)
            {
                DateTime refundDate = Convert.ToDateTime(oARDepositDataRowMaster["RefundDate"]);

                if (refundDate.CompareTo(this.myFiscalYear.ActualDataStartPeriod.Date) < 0)
                    return newTaxTrans;

                string refundDocNo = oARDepositDataRowMaster["RefundDocNo"].ToString();
                foreach (DataRow row in ds.Tables[RefundTableName].Select("", "Seq", DataViewRowState.CurrentRows))
                {
                    string taxCode = row["BankChargeTaxType"].ToString();
                    decimal taxAmt = Convert.ToDecimal(row["BankChargeTax"]);
                    decimal toBankRate = Convert.ToDecimal(row["ToBankRate"]);
                    decimal paymentRate = myDecimalSetting.RoundCurrencyRate(toHomeRate / toBankRate);
                    if ((taxCode.Length > 0) && (taxAmt >= 0))
                    {
                        string bankAccount = "";
                        string currencyCode = "";
                        string taxableEntityName = "";
                        string taxableEntityGSTID = "";
                        string taxRegNo = "";
                        PaymentMethodEntity pmtEnt = myGLHelper.GetPaymentMethodEntity(row["PaymentMethod"].ToString());
                        {
                            bankAccount = pmtEnt.BankChargeAccount;
                            currencyCode = pmtEnt.CurrencyCode;
                            DataRow taxableData = myDBSetting.GetFirstDataRow("Select BankChargeTaxBName, BankChargeTaxBRNo, BankChargeTaxRegisterNo From PaymentMethod Where PaymentMethod = ?", row["PaymentMethod"].ToString());
                            if (taxableData != null)
                            {
                                taxableEntityName = taxableData["BankChargeTaxBName"].ToString();
                                taxableEntityGSTID = taxableData["BankChargeTaxBRNo"].ToString();
                                taxRegNo = taxableData["BankChargeTaxRegisterNo"].ToString();
                            }
                        }

                        decimal tcAmt = Convert.ToDecimal(row["BankCharge"]);
                        decimal lcTCAmt = tcAmt * paymentRate;
                        decimal lcTaxAmt = taxAmt * paymentRate;
                        decimal taxRate = Convert.ToDecimal(row["BankChargeTaxRate"]);
                        string taxAcc = taxType.GetTaxAccount(taxCode);
                        if (taxType.GetUseTransactionTaxAccount(taxCode))
                            taxAcc = bankAccount;

                        newTaxTrans.Add(taxCode,
                            TaxSupplyPurchase.Purchasing,
                            refundDocNo,
                            refundDate,
                            refundDate,
                            row["BankChargeProjNo"],
                            row["BankChargeDeptNo"],
                            bankAccount,
                            taxableEntityName,
                            currencyCode,
                            paymentRate,
                            tcAmt,
                            lcTCAmt,
                            taxAmt,
                            lcTaxAmt,
                            Convert.ToInt64(row["DtlKey"]),
                            Convert.ToInt32(row["Seq"]),
                            taxRate,
                            taxAcc,
                            taxableEntityGSTID,
                            taxRegNo,
                            row["BankChargeTaxRefNo"].ToString(),
                            string.Empty,
                            string.Empty, string.Empty,
                            "BANK CHARGES",
                            null,
                            string.Empty);
                    }
                }
            }
            else
            {
                return newTaxTrans;
            }

            return newTaxTrans;
        }

        /// <summary>
        /// Removes the deposit and refund tax records for a DocKey, whatever the document's state.
        /// </summary>
        protected void RemoveFromTaxTrans(long docKey, DBSetting dbSetting)
        {
            string depositDocTypeCode = "RS";
            string refundDocTypeCode = "RU";

            TaxTransCommand taxTransCmd = TaxTransCommand.Create(dbSetting);

            taxTransCmd.Remove(depositDocTypeCode, docKey);
            taxTransCmd.Remove(refundDocTypeCode, docKey);
        }

        /// <summary>
        /// These two return empty TaxTrans objects for the DocKey, for callers that need the
        /// removed state as an object without saving anything.
        /// </summary>
        protected TaxTrans GetRemovedDepositTaxTrans(long docKey, DBSetting dbSetting)
        {
            // build a domain object without saving it
            string arDepositDocTypeCode = "RS";

            TaxTrans oTaxTrans = new TaxTrans(dbSetting, arDepositDocTypeCode, docKey);
            return oTaxTrans;
        }

        protected TaxTrans GetRemovedDepositRefundTaxTrans(long docKey, DBSetting dbSetting)
        {
            // build a domain object without saving it
            string refundDocTypeCode = "RU";

            TaxTrans oTaxTrans = new TaxTrans(dbSetting, refundDocTypeCode, docKey);
            return oTaxTrans;
        }

        /// <summary>
        /// Builds the bank lines for the deposit and passes them to BankTransCommand.Add. A
        /// cancelled deposit still reaches Add, with an empty BankTrans.
        /// </summary>
        protected void PostToBankTrans(DataSet ds, DBSetting newDBSetting)
        {
            DataRow oARDepositDataRowMaster = ds.Tables[MasterTableName].Rows[0];

            string arDepositDocTypeCode = "RS";
            long docKey = Convert.ToInt64(oARDepositDataRowMaster["DocKey"]);
            BankTrans oBankTrans = new BankTrans(newDBSetting, arDepositDocTypeCode, docKey);
            if (!Convert.TextToBoolean(oARDepositDataRowMaster["Cancelled"]))
            {
                DataRow[] details = ds.Tables[DetailTableName].Select(
                        "",
                        "Seq",
                        DataViewRowState.CurrentRows
                    );

                DateTime docDate = Convert.ToDateTime(oARDepositDataRowMaster["DocDate"]);

                decimal accValueInHomeCurrency = 0, prevAccValueInHomeCurrency = 0;
                
                foreach (DataRow row in details)
                {
                    PaymentMethodEntity pmtEnt = myGLHelper.GetPaymentMethodEntity(row["PaymentMethod"].ToString());

                    decimal toBankRate = Convert.ToDecimal(row["ToBankRate"]);
                    // Each line's home amount is accumulated and rounded in running order by
                    // CalcRoundedValue, so the rounded lines add up to the rounded total.
                    decimal lcAmt = Convert.ToDecimal(row["PaymentAmt"]) * toBankRate;
                    lcAmt = CalcRoundedValue(ref accValueInHomeCurrency, ref prevAccValueInHomeCurrency, lcAmt); 
                    // The returned-cheque amount is captured before any bank charge is deducted,
                    // so a returned cheque reverses the full payment.
                    decimal lcRCHQAmt = lcAmt;
                    // The rounded bank charge plus its tax (when there is a tax code and a
                    // positive amount) is either netted off the payment line or posted as its own
                    // negative line keyed by BankChargeDtlKey, depending on the payment method's
                    // merge setting.
                    decimal bankCharge = myDecimalSetting.RoundCurrency(row["BankCharge"]);
                    string taxCode = row["BankChargeTaxType"].ToString();
                    decimal taxAmt = Convert.ToDecimal(row["BankChargeTax"]);
                    if ((taxCode.Length > 0) && (taxAmt > 0))
                        bankCharge += taxAmt;
                    if (pmtEnt.MergeBankChargeTrans && bankCharge > 0)
                        lcAmt = lcAmt - bankCharge;

                    // Lines dated before the actual data start date are left out; the
                    // returned-cheque date below is checked on its own.
                    if (docDate >= myFiscalYear.ActualDataStartDate)
                    {
                        oBankTrans.Add(Convert.ToInt64(row["DtlKey"]),
                            oARDepositDataRowMaster["DocNo"].ToString(),
                            docDate,
                            pmtEnt.BankAccount,
                            row["ChequeNo"].ToString(),
                            Convert.ToInt16(row["FloatDay"]),
                            oARDepositDataRowMaster["DebtorName"].ToString(),
                            lcAmt);
                        if (!pmtEnt.MergeBankChargeTrans && bankCharge > 0)
                        {
                            oBankTrans.Add(Convert.ToInt64(row["BankChargeDtlKey"]),
                                oARDepositDataRowMaster["DocNo"].ToString(),
                                docDate,
                                pmtEnt.BankAccount,
                                row["ChequeNo"].ToString(),
                                Convert.ToInt16(row["FloatDay"]),
                                "BANK CHARGES",
                                -bankCharge);
                        }
                    }

                    // A returned cheque adds a reversing line keyed by the negative DtlKey, dated
                    // RCHQDate, with float day 0, so it never clashes with the original line's
                    // key.
                    if (Convert.TextToBoolean(row["IsRCHQ"]))
                    {
                        DateTime rchqDate = Convert.ToDateTime(row["RCHQDate"]);
                        if (rchqDate >= myFiscalYear.ActualDataStartDate)
                        {
                            oBankTrans.Add(-Convert.ToInt64(row["DtlKey"]),
                                oARDepositDataRowMaster["DocNo"].ToString(),
                                rchqDate,
                                pmtEnt.BankAccount,
                                row["ChequeNo"].ToString(),
                                0,
                                oARDepositDataRowMaster["DebtorName"].ToString(),
                                -lcRCHQAmt);
                        }
                    }
                }

                if (Convert.TextToBoolean(oARDepositDataRowMaster["HasRefund"]))
                {
                    DataRow[] refundDetails = ds.Tables[RefundTableName].Select(
                        "",
                        "Seq",
                        DataViewRowState.CurrentRows
                    );

                    DateTime rfndDocDate = Convert.ToDateTime(oARDepositDataRowMaster["RefundDate"]);

                    // The rounding accumulators restart for the refund rows, so refund rounding
                    // does not depend on the deposit lines.
                    accValueInHomeCurrency = 0;
                    prevAccValueInHomeCurrency = 0;

                    foreach (DataRow row in refundDetails)
                    {
                        PaymentMethodEntity pmtEnt = myGLHelper.GetPaymentMethodEntity(row["PaymentMethod"].ToString());

                        decimal toBankRate = Convert.ToDecimal(row["ToBankRate"]);
                        // Refund amounts are negated, so refunds lower the bank balance.
                        decimal lcAmt = -(Convert.ToDecimal(row["PaymentAmt"]) * toBankRate);
                        lcAmt = CalcRoundedValue(ref accValueInHomeCurrency, ref prevAccValueInHomeCurrency, lcAmt); 
                        decimal lcRCHQAmt = lcAmt;
                        decimal bankCharge = myDecimalSetting.RoundCurrency(row["BankCharge"]);
                        string taxCode = row["BankChargeTaxType"].ToString();
                        decimal taxAmt = Convert.ToDecimal(row["BankChargeTax"]);
                        if ((taxCode.Length > 0) && (taxAmt > 0))
                            bankCharge += taxAmt;
                        if (pmtEnt.MergeBankChargeTrans && bankCharge > 0)
                            lcAmt = lcAmt - bankCharge;

                        if (rfndDocDate >= myFiscalYear.ActualDataStartDate)
                        {
                            oBankTrans.Add(Convert.ToInt64(row["DtlKey"]),
                                oARDepositDataRowMaster["DocNo"].ToString(),
                                rfndDocDate,
                                pmtEnt.BankAccount,
                                row["ChequeNo"].ToString(),
                                Convert.ToInt16(row["FloatDay"]),
                                oARDepositDataRowMaster["DebtorName"].ToString(),
                                lcAmt);
                            if (!pmtEnt.MergeBankChargeTrans && bankCharge > 0)
                            {
                                oBankTrans.Add(Convert.ToInt64(row["BankChargeDtlKey"]),
                                    oARDepositDataRowMaster["DocNo"].ToString(),
                                    rfndDocDate,
                                    pmtEnt.BankAccount,
                                    row["ChequeNo"].ToString(),
                                    Convert.ToInt16(row["FloatDay"]),
                                    "BANK CHARGES",
                                    -bankCharge);
                            }
                        }

                        if (Convert.TextToBoolean(row["IsRCHQ"]))
                        {
                            DateTime rchqDate = Convert.ToDateTime(row["RCHQDate"]);
                            if (rchqDate >= myFiscalYear.ActualDataStartDate)
                            {
                                oBankTrans.Add(-Convert.ToInt64(row["DtlKey"]),
                                    oARDepositDataRowMaster["DocNo"].ToString(),
                                    rchqDate,
                                    pmtEnt.BankAccount,
                                    row["ChequeNo"].ToString(),
                                    0,
                                    oARDepositDataRowMaster["DebtorName"].ToString(),
                                    -lcRCHQAmt);
                            }
                        }
                    }
                }
            }

            BankTransCommand.Create(newDBSetting).Add(oBankTrans);
        }

        protected void RemoveFromBankTrans(long docKey, DBSetting newDBSetting)
        {
            BankTransCommand bankTransCmd = BankTransCommand.Create(newDBSetting);
            bankTransCmd.Remove(docKey);
        }

        /// <summary>
        /// Rounds a running total and returns only the increase of the rounded total. With two
        /// decimals, inputs 0.333, 0.333 and 0.334 give totals of 0.33, 0.67 and 1.00 and return
        /// 0.33, 0.34 and 0.33, which add up to exactly 1.00.
        /// </summary>
        private decimal CalcRoundedValue(ref decimal accValue, ref decimal prevValue, decimal value)
        {
            accValue = accValue + value;
            decimal newValue = myDecimalSetting.RoundCurrency(accValue);
            decimal retValue = newValue - prevValue;
            prevValue = newValue;
            return retValue;
        }
        #endregion

        /// <summary>
        /// Writes the document audit trail under type "RS" from master and payment-detail column
        /// maps, then adds an activity-stream entry for documents not created from another source.
        /// </summary>
        protected void PostAuditLog(DataSet ds, DBSetting dbSetting, AuditTrail.EventType eventType)
        {
            DataRow oDataRow = ds.Tables[MasterTableName].Rows[0];
            // A non-empty SourceType skips all auditing. A DBNull SourceType gives an empty string
            // from ToString and is audited.
            if (oDataRow["SourceType"].ToString().Length > 0)
                return;

            AuditColumnMap oMasterColumnMap = new AuditColumnMap("A/R Deposit", ds.Tables[MasterTableName]);
            oMasterColumnMap.AddColumn("GLTrxID", Localizer.GetString((Enum)ARAPStringId.GLTransactionID), DocumentAuditTrail.ColumnType.String);
            oMasterColumnMap.AddColumn("DocNo", Localizer.GetString((Enum)ARAPStringId.DocumentNo), DocumentAuditTrail.ColumnType.String);
            oMasterColumnMap.AddColumn("DocDate", Localizer.GetString((Enum)ARAPStringId.Date), DocumentAuditTrail.ColumnType.Date);
            oMasterColumnMap.AddColumn("DebtorCode", Localizer.GetString((Enum)ARAPStringId.DebtorCode), DocumentAuditTrail.ColumnType.String);
            oMasterColumnMap.AddColumn("DebtorName", Localizer.GetString((Enum)ARAPStringId.DebtorName), DocumentAuditTrail.ColumnType.String);
            oMasterColumnMap.AddColumn("InvAddr1", Localizer.GetString((Enum)ARAPStringId.InvoiceAddress1), DocumentAuditTrail.ColumnType.String);
            oMasterColumnMap.AddColumn("InvAddr2", Localizer.GetString((Enum)ARAPStringId.InvoiceAddress2), DocumentAuditTrail.ColumnType.String);
            oMasterColumnMap.AddColumn("InvAddr3", Localizer.GetString((Enum)ARAPStringId.InvoiceAddress3), DocumentAuditTrail.ColumnType.String);
            oMasterColumnMap.AddColumn("InvAddr4", Localizer.GetString((Enum)ARAPStringId.InvoiceAddress4), DocumentAuditTrail.ColumnType.String);
            oMasterColumnMap.AddColumn("Phone1", Localizer.GetString((Enum)ARAPStringId.Phone1), DocumentAuditTrail.ColumnType.String);
            oMasterColumnMap.AddColumn("Fax1", Localizer.GetString((Enum)ARAPStringId.Fax1), DocumentAuditTrail.ColumnType.String);
            oMasterColumnMap.AddColumn("Attention", Localizer.GetString((Enum)ARAPStringId.Attention), DocumentAuditTrail.ColumnType.String);
            oMasterColumnMap.AddColumn("Description", Localizer.GetString((Enum)ARAPStringId.Description), DocumentAuditTrail.ColumnType.String);
            oMasterColumnMap.AddColumn("ProjNo", Localizer.GetString((Enum)ARAPStringId.ProjectNo), DocumentAuditTrail.ColumnType.String);
            oMasterColumnMap.AddColumn("DeptNo", Localizer.GetString((Enum)ARAPStringId.DepartmentNo), DocumentAuditTrail.ColumnType.String);
            oMasterColumnMap.AddColumn("DepositPaymentMethod", Localizer.GetString((Enum)ARAPStringId.DepositPaymentMethod), DocumentAuditTrail.ColumnType.String);
            oMasterColumnMap.AddColumn("CurrencyCode", Localizer.GetString((Enum)ARAPStringId.CurrencyCode), DocumentAuditTrail.ColumnType.String);
            oMasterColumnMap.AddColumn("ToDepositRate", Localizer.GetString((Enum)ARAPStringId.ToDepositRate), DocumentAuditTrail.ColumnType.Rate);
            oMasterColumnMap.AddColumn("ToHomeRate", Localizer.GetString((Enum)ARAPStringId.ToHomeRate), DocumentAuditTrail.ColumnType.Rate);
            oMasterColumnMap.AddColumn("PaymentAmt", Localizer.GetString((Enum)ARAPStringId.PaymentAmount), DocumentAuditTrail.ColumnType.Currency);
            oMasterColumnMap.AddColumn("TransferedAmt", Localizer.GetString((Enum)ARAPStringId.TransferredAmount), DocumentAuditTrail.ColumnType.Currency);
            oMasterColumnMap.AddColumn("HasForfeit", Localizer.GetString((Enum)ARAPStringId.Forfeited), DocumentAuditTrail.ColumnType.Checkbox);
            oMasterColumnMap.AddColumn("ForfeitedAmt", Localizer.GetString((Enum)ARAPStringId.ForfeitedAmount), DocumentAuditTrail.ColumnType.Currency);
            oMasterColumnMap.AddColumn("ForfeitedAccNo", Localizer.GetString((Enum)ARAPStringId.ForfeitedAccountNo), DocumentAuditTrail.ColumnType.String);
            oMasterColumnMap.AddColumn("HasRefund", Localizer.GetString((Enum)ARAPStringId.Refund), DocumentAuditTrail.ColumnType.Checkbox);
            oMasterColumnMap.AddColumn("RefundDate", Localizer.GetString((Enum)ARAPStringId.RefundDate), DocumentAuditTrail.ColumnType.Date);
            oMasterColumnMap.AddColumn("RefundDocNo", Localizer.GetString((Enum)ARAPStringId.RefundDocNo), DocumentAuditTrail.ColumnType.String);
            oMasterColumnMap.AddColumn("RefundName", Localizer.GetString((Enum)ARAPStringId.RefundName), DocumentAuditTrail.ColumnType.String);
            oMasterColumnMap.AddColumn("RefundAmt", Localizer.GetString((Enum)ARAPStringId.RefundAmount), DocumentAuditTrail.ColumnType.Currency);
            oMasterColumnMap.AddColumn("Outstanding", Localizer.GetString((Enum)ARAPStringId.Outstanding), DocumentAuditTrail.ColumnType.Currency);
            oMasterColumnMap.AddColumn("IsSecurityDeposit", Localizer.GetString((Enum)ARAPStringId.IsSecurityDeposit), DocumentAuditTrail.ColumnType.Checkbox);

            AuditColumnMap oDetailColumnMap = new AuditColumnMap("Payment Detail", ds.Tables[DetailTableName]);
            oDetailColumnMap.AddColumn("PaymentMethod", Localizer.GetString((Enum)ARAPStringId.PaymentMethod), DocumentAuditTrail.ColumnType.String, true);
            oDetailColumnMap.AddColumn("PaymentBy", Localizer.GetString((Enum)ARAPStringId.PaymentBy), DocumentAuditTrail.ColumnType.String);
            oDetailColumnMap.AddColumn("ToBankRate", Localizer.GetString((Enum)ARAPStringId.ToBankRate), DocumentAuditTrail.ColumnType.Rate);
            oDetailColumnMap.AddColumn("ChequeNo", Localizer.GetString((Enum)ARAPStringId.ChequeNo), DocumentAuditTrail.ColumnType.String);
            oDetailColumnMap.AddColumn("FloatDay", Localizer.GetString((Enum)ARAPStringId.FloatDay), DocumentAuditTrail.ColumnType.Integer);
            oDetailColumnMap.AddColumn("BankCharge", Localizer.GetString((Enum)ARAPStringId.BankCharge), DocumentAuditTrail.ColumnType.Currency);
            oDetailColumnMap.AddColumn("BankChargeTaxType", Localizer.GetString((Enum)ARAPStringId.BankChargeTaxCode), DocumentAuditTrail.ColumnType.String);
            oDetailColumnMap.AddColumn("BankChargeTaxRate", Localizer.GetString((Enum)ARAPStringId.BankChargeTaxRate), DocumentAuditTrail.ColumnType.DecimalNumber);
            oDetailColumnMap.AddColumn("BankChargeTax", Localizer.GetString((Enum)ARAPStringId.BankChargeTax), DocumentAuditTrail.ColumnType.Currency);
            oDetailColumnMap.AddColumn("BankChargeTaxRefNo", Localizer.GetString((Enum)ARAPStringId.BankChargeTaxRefNo), DocumentAuditTrail.ColumnType.String);
            oDetailColumnMap.AddColumn("PaymentAmt", Localizer.GetString((Enum)ARAPStringId.PaymentAmount), DocumentAuditTrail.ColumnType.Currency);
            oDetailColumnMap.AddColumn("IsRCHQ", Localizer.GetString((Enum)ARAPStringId.IsReturnedCheque), DocumentAuditTrail.ColumnType.Checkbox);
            oDetailColumnMap.AddColumn("RCHQDate", Localizer.GetString((Enum)ARAPStringId.ReturnChequeDate), DocumentAuditTrail.ColumnType.Date);
            oDetailColumnMap.AddColumn("BankChargeProjNo", Localizer.GetString((Enum)ARAPStringId.BankChargeProjNo), DocumentAuditTrail.ColumnType.String);
            oDetailColumnMap.AddColumn("BankChargeDeptNo", Localizer.GetString((Enum)ARAPStringId.BankChargeDeptNo), DocumentAuditTrail.ColumnType.String);

            DocumentAuditTrail posting = new DocumentAuditTrail(dbSetting, "RS");
            posting.PostAuditLog(oMasterColumnMap, oDetailColumnMap, dbSetting, eventType);

            // The activity stream is only written when SourceType and SourceKey are both DBNull;
            // an empty-string SourceType gets the audit trail above but no activity entry.
            if (oDataRow["SourceType"] == DBNull.Value && oDataRow["SourceKey"] == DBNull.Value)
            {
                string s = "";
                posting.BuildAuditLog(oMasterColumnMap, oDetailColumnMap, eventType, ref s);

                long docKey;
                // A deleted row only exposes its Original version, so its DocKey is read from
                // there.
                if (oDataRow.RowState == DataRowState.Deleted)
                    docKey = Convert.ToInt64(oDataRow["DocKey", DataRowVersion.Original]);
                else
                    docKey = Convert.ToInt64(oDataRow["DocKey"]);

                string activity = "";

                if (eventType == AuditTrail.EventType.Create)
                {
                    activity = Localizer.GetString((Enum)ARDepositString.CreateNewARDeposit, this.myUserAuthentication.LoginUserID, oDataRow["DocNo"].ToString());
                    CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "RS", docKey, 0, activity, s);
                }
                else if (eventType == AuditTrail.EventType.Modify)
                {
                    // A modify is only logged when BuildAuditLog found changes. Modify and delete
                    // messages use the original DocNo.
                    if (s.Length > 0)
                    {
                        activity = Localizer.GetString((Enum)ARDepositString.UpdatedARDeposit, this.myUserAuthentication.LoginUserID, oDataRow["DocNo", DataRowVersion.Original].ToString());
                        CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "RS", docKey, 0, activity, s);
                    }
                }
                else if (eventType == AuditTrail.EventType.Delete)
                {
                    activity = Localizer.GetString((Enum)ARDepositString.DeleteARDeposit, this.myUserAuthentication.LoginUserID, oDataRow["DocNo", DataRowVersion.Original].ToString());
                    CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "RS", docKey, 0, activity, s);
                }
            }
        }

        #region Report Setting
        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, ReportOptionSettingFileName);
        }
        #endregion

        protected virtual DataSet LoadDesignReportData()
        {
            return null;
        }

        protected virtual DataSet LoadReportData(long docKey)
        {
            return null;
        }

        /// <summary>
        /// Copies the first two loaded tables into a report data set, adds number-wording columns
        /// for PaymentAmt, and links detail to master by DocKey. The loaded tables must be named
        /// Master and Detail for the relation lookups to find them.
        /// </summary>
        private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            DocumentReportDataSet reportDataSet = new DocumentReportDataSet(myDBSetting, "A/R Deposit", "Deposit Master", "Deposit Detail");

            reportDataSet.Tables.Add(dsReportData.Tables[0].Copy());
            reportDataSet.Tables.Add(dsReportData.Tables[1].Copy());
            Currency.Create(this.myDBSetting).AddColumnsToFillNumberWording(reportDataSet.Tables[0], "PaymentAmt");

            // createConstraints is false, so detail rows without a matching master row do not make
            // the relation fail.
            DataRelation oDataRelation = new DataRelation("MasterDetailRelation",
                reportDataSet.Tables[MasterTableName].Columns["DocKey"],
                reportDataSet.Tables[DetailTableName].Columns["DocKey"],
                false);

            reportDataSet.Relations.Add(oDataRelation);

            reportDataSet.AddDefaultTables();

            return reportDataSet;
        }

        public object GetReportDesignerDataSource()
        {
            DataSet reportData = LoadDesignReportData();
            return PreparingReportDataSet(reportData);
        }

        public object GetReportDataSource(long docKey)
        {
            DataSet reportData = LoadReportData(docKey);
            return PreparingReportDataSet(reportData);
        }
        /// <summary>
        /// The string overload takes a comma-separated DocKey list and prints several documents in
        /// the single-document layout.
        /// </summary>
        public object GetReportDataSource(string dockeys)
        {
            DataSet reportData = LoadDocumentListingReportData(dockeys);
            return PreparingReportDataSet(reportData);
        }

        /// <summary>
        /// Copies six loaded tables into the listing data set. They must include Master, Detail and
        /// the three GL detail tables, each GL table with a sourceKey column, for the relations at
        /// the end. A one-row Report Option table and group and sort columns are added.
        /// </summary>
        private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, ARDepositReportingCriteria criteria, String dataName)
        {
            DocumentReportDataSet reportDataSet = new DocumentReportDataSet(myDBSetting, dataName, "AR Deposit Master", "AR Deposit Detail");
            reportDataSet.Tables.Add(dsReportData.Tables[0].Copy());
            reportDataSet.Tables.Add(dsReportData.Tables[1].Copy());
            reportDataSet.Tables.Add(dsReportData.Tables[2].Copy());
            reportDataSet.Tables.Add(dsReportData.Tables[3].Copy());
            reportDataSet.Tables.Add(dsReportData.Tables[4].Copy());
            reportDataSet.Tables.Add(dsReportData.Tables[5].Copy());

            // Report Option
            DataTable tableReportOption = new DataTable("Report Option");
            tableReportOption.Columns.Add("Criteria", typeof(string));
            tableReportOption.Columns.Add("ShowCriteria", typeof(string));
            tableReportOption.Columns.Add("GroupBy", typeof(string));
            tableReportOption.Columns.Add("SortBy", typeof(string));
            tableReportOption.Columns.Add("ShowTransactionDescription", typeof(string));
            tableReportOption.Columns.Add("ShowProject", typeof(string));
            tableReportOption.Columns.Add("ShowDepartment", typeof(string));
            tableReportOption.Columns.Add("FromDate", typeof(DateTime));
            tableReportOption.Columns.Add("ToDate", typeof(DateTime));

            // With criteria, the option row reflects the user's choices; without them, it records
            // the fixed defaults that the per-row grouping below also uses.
            if (criteria != null)
            {
                DataRow rowOption = tableReportOption.NewRow();
                String criteriaTextArray = "";
                foreach (String Cri in criteria.ReadableTextArray)
                {
                    // Each readable criterion goes on its own line, with a trailing newline after
                    // the last.
                    criteriaTextArray = criteriaTextArray + Cri + "\n";
                }
                rowOption["Criteria"] = criteriaTextArray;
                rowOption["ShowCriteria"] = (criteria.IsShowCriteria ? "Yes" : "No");
                rowOption["GroupBy"] = criteria.GroupBy;
                rowOption["SortBy"] = criteria.SortBy;
                rowOption["ShowTransactionDescription"] = (criteria.IsShowTransactionDescription ? "Yes" : "No");
                rowOption["ShowProject"] = (criteria.IsShowProject ? "Yes" : "No");
                rowOption["ShowDepartment"] = (criteria.IsShowDepartment ? "Yes" : "No");
                rowOption["FromDate"] = criteria.FromDate;
                rowOption["ToDate"] = criteria.ToDate;
                tableReportOption.Rows.Add(rowOption);
            }
            else
            {
                DataRow rowOption = tableReportOption.NewRow();

                rowOption["Criteria"] = "Default criteria";
                rowOption["ShowCriteria"] = "Yes";
                rowOption["GroupBy"] = "Debtor Code";
                rowOption["SortBy"] = "Date";
                rowOption["ShowTransactionDescription"] = "No";
                rowOption["ShowProject"] = "No";
                rowOption["ShowDepartment"] = "No";
                
                tableReportOption.Rows.Add(rowOption);
            }
            reportDataSet.Tables.Add(tableReportOption);

            reportDataSet.Tables[0].Columns.Add("GroupID", System.Type.GetType("System.String"));
            reportDataSet.Tables[0].Columns.Add("GroupIDDisplay", System.Type.GetType("System.String"));
            reportDataSet.Tables[0].Columns.Add("GroupIDName", System.Type.GetType("System.String"));
            reportDataSet.Tables[0].Columns.Add("GroupIDDescription", System.Type.GetType("System.String"));
            reportDataSet.Tables[0].Columns.Add("SortID", System.Type.GetType("System.String"));
            // Each master row gets a GroupID that the report groups on, display and description
            // texts, and a SortID that orders rows inside a group.
            foreach (DataRow row in reportDataSet.Tables[0].Rows)
            {
                //Set GroupID and Sort ID

                if (criteria != null)
                {
                    // A yyyyMMdd string sorts in date order when compared as text; any other sort
                    // option sorts by DocNo.
                    if (criteria.SortBy == ListingSortByOption.Date)
                    {
                        DateTime testDateTime = Convert.ToDateTime(row["DocDate"]);
                        String tempSortID = testDateTime.ToString("yyyyMMdd");
                        row["SortID"] = tempSortID;
                    }
                    else
                    {
                        row["SortID"] = row["DocNo"].ToString();
                    }
                    
                    // Date groups use yyyy/MM/dd as the key so groups sort in date order, and show
                    // dd/MM/yyyy.
                    if (criteria.GroupBy == ARListingGroupByOption.Date)
                    {
                        DateTime testDateTime = Convert.ToDateTime(row["DocDate"]);
                        row["GroupID"] = Convert.ToDateTime(row["DocDate"]).ToString("yyyy/MM/dd");
                        row["GroupIDDisplay"] = Convert.ToDateTime(row["DocDate"]).ToString("dd/MM/yyyy");
                        row["GroupIDName"] = "Date :";
                        row["GroupIDDescription"] = "Group By " + testDateTime.ToString("dd/MM/yyyy");
                        row.EndEdit();
                    }
                    else if (criteria.GroupBy == ARListingGroupByOption.Month)
                    {
                        DateTime testDateTime = Convert.ToDateTime(row["DocDate"]);
                        String tempGroupID = testDateTime.ToString("yyyyMM");
                        row["GroupID"] = tempGroupID;
                        row["GroupIDDisplay"] = CYDETOR.Misc.Utils.NumberToMonth(testDateTime.Month) + " " + testDateTime.Year.ToString();
                        row["GroupIDName"] = "Month :";
                        row["GroupIDDescription"] = "Group By " + CYDETOR.Misc.Utils.NumberToMonth(testDateTime.Month) + " " + testDateTime.Year.ToString();
                        row.EndEdit();
                    }
                    else if (criteria.GroupBy == ARListingGroupByOption.Year)
                    {
                        DateTime testDateTime = Convert.ToDateTime(row["DocDate"]);
                        row["GroupID"] = testDateTime.Year.ToString();
                        row["GroupIDDisplay"] = row["GroupID"];
                        row["GroupIDName"] = "Year :";
                        row["GroupIDDescription"] = "Group By " + testDateTime.Year.ToString();
                        row.EndEdit();
                    }
                    else if (criteria.GroupBy == ARListingGroupByOption.DebtorCode)
                    {
                        row["GroupID"] = row["DebtorCode"];
                        row["GroupIDName"] = "Debtor Code :";
                        row["GroupIDDescription"] = row["DebtorCompanyName"].ToString();
                        row.EndEdit();
                    }
                    else if (criteria.GroupBy == ARListingGroupByOption.Currency)
                    {
                        row["GroupID"] = row["CurrencyCode"];
                        row["GroupIDName"] = "Currency :";
                        row["GroupIDDescription"] = row["CurrencyWord"].ToString();
                        row.EndEdit();
                    }
                    else if (criteria.GroupBy == ARListingGroupByOption.Agent)
                    {
                        row["GroupID"] = row["DebtorSalesAgent"];
                        row["GroupIDName"] = "Sales Agent :";
                        row["GroupIDDescription"] = row["DebtorSalesAgentDescription"].ToString();
                        row.EndEdit();
                    }
                    else if (criteria.GroupBy == ARListingGroupByOption.DebtorType)
                    {
                        row["GroupID"] = row["DebtorType"];
                        row["GroupIDName"] = "Debtor Type :";
                        row["GroupIDDescription"] = row["DebtorTypeDescription"].ToString();
                        row.EndEdit();
                    }
                    else if (criteria.GroupBy == ARListingGroupByOption.Area)
                    {
                        row["GroupID"] = row["DebtorAreaCode"];
                        row["GroupIDName"] = "Area Code :";
                        row["GroupIDDescription"] = row["DebtorAreaDescription"].ToString();
                        row.EndEdit();
                    }
                }
                else
                {
                    row["GroupID"] = row["DebtorCode"];
                    row["GroupIDName"] = "Debtor Code :";
                    row["GroupIDDescription"] = row["DebtorCompanyName"].ToString();

                    DateTime testDateTime = Convert.ToDateTime(row["DocDate"]);
                    String tempSortID = testDateTime.ToString("yyyyMMdd");
                    row["SortID"] = tempSortID;
                    row.EndEdit();
                }
            }

            // createConstraints is false on every relation, so GL rows without a matching master
            // row do not make the relation fail.
            DataRelation oDataRelation_DocumentMaster = new DataRelation("MasterDetailRelation",
                reportDataSet.Tables[MasterTableName].Columns["DocKey"],
                reportDataSet.Tables[DetailTableName].Columns["DocKey"],
                false);

            reportDataSet.Relations.Add(oDataRelation_DocumentMaster);

            DataRelation relGLDetail = new DataRelation(GLDetailTableName,
                reportDataSet.Tables[MasterTableName].Columns["DocKey"],
                reportDataSet.Tables[GLDetailTableName].Columns["sourceKey"],
                false);

            reportDataSet.Relations.Add(relGLDetail);

            DataRelation relRefundGLDetail = new DataRelation(RefundGLDetailTableName,
                reportDataSet.Tables[MasterTableName].Columns["DocKey"],
                reportDataSet.Tables[RefundGLDetailTableName].Columns["sourceKey"],
                false);

            reportDataSet.Relations.Add(relRefundGLDetail);

            DataRelation relForfeitedGLDetail = new DataRelation(ForfeitedGLDetailTableName,
                reportDataSet.Tables[MasterTableName].Columns["DocKey"],
                reportDataSet.Tables[ForfeitedGLDetailTableName].Columns["sourceKey"],
                false);

            reportDataSet.Relations.Add(relForfeitedGLDetail);

            reportDataSet.AddDefaultTables();

            return reportDataSet;
        }

        /// <summary>
        /// Stores the criteria on the command before loading, then builds the listing data set
        /// under the "AR Deposit Listing" name.
        /// </summary>
        public object GetDocumentListingReportDataSource(String docKeys, ARDepositReportingCriteria criteria)
        {
            myCriteria = criteria;
            DataSet reportData = LoadDocumentListingReportData(docKeys);

            return PreparingDocumentListingReportDataSet(reportData, criteria, "AR Deposit Listing");
        }

        public object GetDocumentListingReportDesignerDataSource(ARDepositReportingCriteria criteria)
        {
            myCriteria = criteria; 
            DataSet reportData = LoadDocumentListingReportDesignerData();
            return PreparingDocumentListingReportDataSet(reportData, criteria, "AR Deposit Listing");
        }

        protected virtual DataSet LoadDocumentListingReportData(String docKeys)
        {
            return null;
        }

        protected virtual DataSet LoadDocumentListingReportDesignerData()
        {
            return null;
        }

        #region Email & Fax Integration
        /// <summary>
        /// Builds email and fax details for one deposit from its debtor. No matching document gives
        /// an empty EmailAndFaxInfo. The subject and PDF file name come in four forms, depending on
        /// whether the debtor name and the description are present.
        /// </summary>
        public static EmailAndFaxInfo GetEmailAndFaxInfo(long docKey, DBSetting dbSetting)
        {
            string sql = "Select A.DebtorName As Name, A.Description, B.Fax1, A.DocNo, A.DocDate, B.EmailAddress From ARDeposit A Left Outer JOIN Debtor B on A.DebtorCode = B.AccNo WHERE A.DocKey = ?";

            DataRow row = dbSetting.GetFirstDataRow(sql, docKey);
            if (row == null)
                return new EmailAndFaxInfo();
            GeneralSetting generalSetting = GeneralSetting.GetOrCreate(dbSetting);
            EmailAndFaxInfo emailInfo = new EmailAndFaxInfo();
            emailInfo.Email = row["EmailAddress"].ToString();
            emailInfo.FaxNumber = row["Fax1"].ToString();
            emailInfo.FaxRecipient = row["Name"].ToString();
            if (row["Name"].ToString().Length > 0)
            {
                if (row["Description"].ToString().Length > 0)
                {
                    // The subject and file name begin with the localized name of document type
                    // "RS"; the date is formatted with the general setting's date format.
                    emailInfo.Subject = String.Format(Document.DocumentType.ToLocalizedString("RS") + " {0}, dated {1}, to {2} for {3}",
                       row["DocNo"].ToString(),
                       generalSetting.FormatDate(Convert.ToDateTime(row["DocDate"])),
                       row["Name"].ToString(),
                       row["Description"].ToString());
                    // ConvertToValidFilename is applied to the built text before it is used as the
                    // attachment file name.
                    emailInfo.AttachmentPdfFilename = StringHelper.ConvertToValidFilename(String.Format(Document.DocumentType.ToLocalizedString("RS") + " {0} from {1} for {2}",
                        row["DocNo"].ToString(),
                        row["Name"].ToString(),
                        row["Description"].ToString()));
                }
                else
                {
                    emailInfo.Subject = String.Format(Document.DocumentType.ToLocalizedString("RS") + " {0}, dated {1}, to {2}",
                        row["DocNo"].ToString(),
                        generalSetting.FormatDate(Convert.ToDateTime(row["DocDate"])),
                        row["Name"].ToString());
                    emailInfo.AttachmentPdfFilename = StringHelper.ConvertToValidFilename(String.Format(Document.DocumentType.ToLocalizedString("RS") + " {0} from {1}",
                        row["DocNo"].ToString(),
                        row["Name"].ToString()));
                }
            }
            else
            {
                if (row["Description"].ToString().Length > 0)
                {
                    emailInfo.Subject = String.Format(Document.DocumentType.ToLocalizedString("RS") + " {0}, dated {1}, for {2}",
                       row["DocNo"].ToString(),
                       generalSetting.FormatDate(Convert.ToDateTime(row["DocDate"])),
                       row["Description"].ToString());
                    emailInfo.AttachmentPdfFilename = StringHelper.ConvertToValidFilename(String.Format(Document.DocumentType.ToLocalizedString("RS") + " {0} for {1}",
                        row["DocNo"].ToString(),
                        row["Description"].ToString()));
                }
                else
                {
                    emailInfo.Subject = String.Format(Document.DocumentType.ToLocalizedString("RS") + " {0}, dated {1}",
                        row["DocNo"].ToString(),
                        generalSetting.FormatDate(Convert.ToDateTime(row["DocDate"])));
                    emailInfo.AttachmentPdfFilename = StringHelper.ConvertToValidFilename(String.Format(Document.DocumentType.ToLocalizedString("RS") + " {0}",
                        row["DocNo"].ToString()));
                }
            }

            return emailInfo;
        }
        #endregion
    }
}
