/*
 * Loads, creates, edits, deletes and posts cash-book vouchers held as a DataSet of master, detail,
 * imported-goods detail, payment and withholding-tax tables, with DocType "OR" for receipts and
 * "PV" for payments. Create builds the SQL-server subclass and fills the shared settings, while
 * the virtual load, save and delete members here are empty defaults for that subclass to override.
 * Every load path copies the master and payment tables into shadow tables before wrapping the
 * DataSet in a CashBook with a New, View or Edit action. Posting flattens detail rows into
 * account, tax and payment pairings: GetGLTrans fills per-payment, bank-cash and
 * withholding-taxable tables that PostToBankTrans and PostToWithholdingTaxTrans then read, so
 * PostToGL has to call them in that order. Tax transactions, audit entries and compressed
 * snapshots for the GL transaction-ID trash table are built from the same DataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GL.GSTSetting;
using CYDETOR.TelroNex.GL.CashBook.Exceptions;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.WithholdingTax;
using CYDETOR.Data;
using CYDETOR.Localization;
using ICSharpCode.SharpZipLib.Zip;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GL.CashBook {
    /// <summary>
    /// Outside its assembly, instances come only from Create, because the constructor is internal.
    /// This class holds the shared document flow and all the posting logic; every data-access
    /// member is virtual with an empty or sentinel default.
    /// </summary>
    public class CashBookCommand {
        /// <summary>
        /// Names of the tables inside a cash-book DataSet. Loading, shadow copying and every
        /// posting method index ds.Tables by these strings, so a DataSet built or restored
        /// elsewhere has to use exactly these names.
        /// </summary>
        internal const String MasterTableName = "Master";
        /// <summary>
        /// ShadowMaster and ShadowPayment are copies of Master and Payment taken when a document is
        /// opened, so the values as loaded stay available next to the tables being edited.
        /// </summary>
        internal const String ShadowMasterTableName = "ShadowMaster";
        internal const String DetailTableName = "Detail";
        internal const String ImportedGoodsDetailTableName = "ImportedGoodsDetail";
        internal const String PaymentTableName = "Payment";
        internal const String WithholdingTaxDocDtlTableName = "WithholdingTaxDocDTL";
        internal const String ShadowPaymentTableName = "ShadowPayment";

        /// <summary>
        /// Relation from Detail.DtlKey to ImportedGoodsDetail.CBDtlKey. Where LoadFromTempDocument
        /// adds it, it is created without constraints, so an imported-goods row is not forced to
        /// have a matching detail row.
        /// </summary>
        internal const String ImportedGoodsDetailRelationshipName = "ImportedGoodsDetailRelationship";

        /// <summary>
        /// Per-user report option read from the CashBookReportOption.setting user file in the
        /// constructor and written back by SaveReportOption.
        /// </summary>
        private BasicReportOption myReportOption;
        private String myLocalCurrencyCode;

        /// <summary>
        /// Cache of listing rows for the master inquiry. While it has no columns, UpdateAllMaster
        /// and DeleteAllMaster return at once, so saves and deletes leave it alone until a listing
        /// has been set up.
        /// </summary>
        protected DataTable myDataTableAllMaster;
        protected internal DBSetting myDBSetting;
        protected internal GLHelper myGLHelper;
        protected internal TaxType myTaxTypeHelper;
        protected internal FiscalYear myFiscalYear;

        /// <summary>
        /// Single-document loaders keyed by DocKey; the DocNo variants further down reach the same
        /// rows by joining CB on DocKey.
        /// </summary>
        protected const String LoadMasterDataSQL =
            "SELECT * FROM CB " +
            "WHERE DocKey=@DocKey";

        /// <summary>
        /// The LEFT OUTER JOIN keeps detail rows whose account is not in GLMAST, giving them a null
        /// AccountDesc. Rows come back in Seq order, the same order the posting code uses when it
        /// selects them again.
        /// </summary>
        protected const String LoadDetailDataSQL =
            "SELECT A.*, B.Description AS AccountDesc " +
            "FROM CBDTL A LEFT OUTER JOIN GLMAST B ON (A.AccNo=B.AccNo) " +
            "WHERE DocKey=@DocKey ORDER BY A.Seq";

        /// <summary>
        /// Imported-goods rows pick up their purchase-invoice source: for SourceType 'PB' the
        /// SourceDtlKey is the APINVOICEDTL.DtlKey, while for 'CP' and 'PI' it is matched against
        /// APINVOICEDTL.SourceDtlKey with SourceDtlType compared after turning nulls into empty
        /// strings. Only rows with both CBDtlKey and SourceDtlKey set are loaded.
        /// </summary>
        protected const String LoadImportedGoodsDetailDataSQL =
            "SELECT A.*, D.DocKey AS SourceKey, D.DocNo AS PBDocNo, D.SupplierInvoiceNo AS PBSupplierDocNo, " +
            "E.CompanyName AS PBCompanyName, D.DocDate AS PBDocDate, D.CurrencyCode AS PBCurrencyCode, D.CurrencyRate AS PBCurrencyRate, " +
            "C.AccNo AS PBDtlAccNo, C.Description AS PBDtlDescription, C.SubTotal AS PBDtlSubTotal, C.LocalSubTotal AS PBDtlLocalSubTotal " +
            "FROM CBIGDTL A " +
            "LEFT OUTER JOIN APINVOICEDTL C ON ((A.SourceType = 'PB' AND A.SourceDtlKey=C.DtlKey) OR (A.SourceType IN ('CP', 'PI') AND A.SourceDtlKey=C.SourceDtlKey AND ISNULL(A.SourceDtlType, '')=ISNULL(C.SourceDtlType, ''))) " +
            "LEFT OUTER JOIN APINVOICE D ON (C.DocKey=D.DocKey) " +
            "LEFT OUTER JOIN Creditor E ON D.CreditorCode=E.AccNo " +
            "WHERE A.DocKey=@DocKey AND A.CBDtlKey is not null AND A.SourceDtlKey is not null " +
            "ORDER BY A.Seq";

        protected const String LoadPaymentDataSQL =
            "SELECT * FROM CBPaymentDTL WHERE DocKey=@DocKey ORDER BY Seq";

        /// <summary>
        /// Withholding-tax rows are filtered by DocType 'OR' or 'PV' as well as DocKey in every
        /// query here, the delete included, so rows of other document types that share a DocKey are
        /// not touched.
        /// </summary>
        protected const String LoadWithholdingTaxDocDtlDataSQL =
            "SELECT * FROM WithholdingTaxDocDTL " +
            "WHERE DocType IN ('OR', 'PV') AND DocKey=@DocKey";

        /// <summary>
        /// DocNo-based counterparts of the loaders above; they join CB on DocKey to turn a document
        /// number into the master, detail, imported-goods, payment and withholding rows of that
        /// document.
        /// </summary>
        protected const String LoadMasterDataByDocNoSQL =
            "SELECT * FROM CB " +
            "WHERE DocNo=@DocNo";

        protected const String LoadDetailDataByDocNoSQL =
            "SELECT A.*, C.Description AS AccountDesc " +
            "FROM CBDTL A LEFT OUTER JOIN GLMAST C ON (A.AccNo=C.AccNo), CB B " +
            "WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo ORDER BY A.Seq";

        protected const String LoadImportedGoodsDetailDataByDocNoSQL =
            "SELECT A.*, D.DocKey AS SourceKey, D.DocNo AS PBDocNo, D.SupplierInvoiceNo AS PBSupplierDocNo, " +
            "E.CompanyName AS PBCompanyName, D.DocDate AS PBDocDate, D.CurrencyCode AS PBCurrencyCode, D.CurrencyRate AS PBCurrencyRate, " +
            "C.AccNo AS PBDtlAccNo, C.Description AS PBDtlDescription, C.SubTotal AS PBDtlSubTotal, C.LocalSubTotal AS PBDtlLocalSubTotal " +
            "FROM CBIGDTL A " +
            "LEFT OUTER JOIN APINVOICEDTL C ON ((A.SourceType = 'PB' AND A.SourceDtlKey=C.DtlKey) OR (A.SourceType IN ('CP', 'PI') AND A.SourceDtlKey=C.SourceDtlKey AND ISNULL(A.SourceDtlType, '')=ISNULL(C.SourceDtlType, ''))) " +
            "LEFT OUTER JOIN APINVOICE D ON (C.DocKey=D.DocKey) " +
            "LEFT OUTER JOIN Creditor E ON D.CreditorCode=E.AccNo, CB B " +
            "WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo AND A.CBDtlKey is not null AND A.SourceDtlKey is not null " +
            "ORDER BY A.Seq";

        protected const String LoadPaymentDataByDocNoSQL =
            "SELECT A.* " +
            "FROM CBPaymentDTL A, CB B " +
            "WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo ORDER BY A.Seq";

        protected const String LoadWithholdingTaxDocDtlDataByDocNoSQL =
            "SELECT A.* " +
            "FROM WithholdingTaxDocDTL A, CB B " +
            "WHERE A.DocKey=B.DocKey AND A.DocType IN ('OR', 'PV') AND B.DocNo=@DocNo";

        protected const String SaveMasterDataSQL =
            "SELECT * FROM CB";

        protected const String SaveDetailDataSQL =
            "SELECT * FROM CBDTL";

        protected const String SaveImportedGoodsDetailDataSQL =
            "SELECT * FROM CBIGDTL";

        protected const String SavePaymentDataSQL =
            "SELECT * FROM CBPaymentDTL";

        protected const String SaveWithholdingTaxDocDtlDataSQL =
            "SELECT * FROM WithholdingTaxDocDTL";

        /// <summary>
        /// Deletes run per table by DocKey; the withholding-tax delete repeats the loader's DocType
        /// filter so it removes only 'OR' and 'PV' rows for the key.
        /// </summary>
        protected const String DeleteMasterDataSQL =
            "DELETE FROM CB WHERE DocKey=@DocKey";

        protected const String DeleteDetailDataSQL =
            "DELETE FROM CBDTL WHERE DocKey=@DocKey";

        protected const String DeleteImportedGoodsDetailDataSQL =
            "DELETE FROM CBIGDTL WHERE DocKey=@DocKey";

        protected const String DeletePaymentDataSQL =
            "DELETE FROM CBPaymentDTL WHERE DocKey=@DocKey";

        protected const String DeleteWithholdingTaxDocDtlDataSQL =
            "DELETE FROM WithholdingTaxDocDTL " +
            "WHERE DocType IN ('OR', 'PV') AND DocKey=@DocKey";

        /// <summary>
        /// The {0} placeholder takes a column list. The AC variant joins CBPaymentDTL, so it yields
        /// one row per payment line rather than one per voucher.
        /// </summary>
        protected const String LoadAllMasterDataSQL =
            "SELECT {0} FROM CB A";

        protected const String LoadAllMasterDataACSQL =
            "SELECT {0} FROM CB A, CBPaymentDTL C " +
            "WHERE (A.DocKey=C.DocKey)";

        /// <summary>
        /// These search templates end inside an open subquery after their joins, so whoever formats
        /// them has to append the filter criteria and the closing parenthesis. In the join lists B
        /// stands for CBDTL and C for CBPaymentDTL.
        /// </summary>
        protected const String LoadSearchMasterABDataSQL =
            "SELECT {0} FROM CB A WHERE DocKey IN (Select A.DocKey FROM CB A LEFT OUTER JOIN CBDTL B ON A.DocKey=B.DocKey";

        protected const String LoadSearchMasterACDataSQL =
            "SELECT {0} FROM CB A WHERE DocKey IN (Select A.DocKey FROM CB A LEFT OUTER JOIN CBPaymentDTL C ON A.DocKey=C.DocKey";

        protected const String LoadSearchMasterABCDataSQL =
            "SELECT {0} FROM CB A WHERE DocKey IN (Select A.DocKey FROM CB A LEFT OUTER JOIN " + 
            " CBDTL B ON A.DocKey=B.DocKey LEFT OUTER JOIN CBPaymentDTL C ON A.DocKey=C.DocKey";

        protected const String LoadSearchMasterADataOnlySQL =
            "SELECT {0} FROM CB A";

        /// <summary>
        /// Currency that tax amounts are expressed in. Create reads it from the registry only with
        /// the advanced-currency module on, and falls back to the local currency code whenever that
        /// leaves an empty string.
        /// </summary>
        protected internal String myTaxBaseCurrencyCode;
        protected DecimalSetting myDecimalSetting;
        protected GeneralSetting myGeneralSetting;
        protected UserAuthentication myUserAuthentication;
        /// <summary>
        /// Process-wide AsyncDataSetUpdate, created on the first read of DataSetUpdate and shared
        /// by every command instance.
        /// </summary>
        private static AsyncDataSetUpdate myDataSetUpdate;

        /// <summary>
        /// Consulted only when no ConfirmChangeTaxTransFormEvent handler is attached: true lets
        /// DoConfirmChangeTaxTransFormEvent answer true instead of throwing.
        /// </summary>
        protected bool myAllowByPassTaxTransSeverity;

        public event ConfirmChangeTaxTransFormEventHandler ConfirmChangeTaxTransFormEvent;

        /// <summary>
        /// Both default to true here, but Create overwrites them from registry entries; the public
        /// setters then change them for this instance only.
        /// </summary>
        protected bool myReceiptVoucherNoFollowFirstPaymentMethod = true;
        protected bool myPaymentVoucherNoFollowFirstPaymentMethod = true;

        /// <summary>
        /// Any failure while reading the saved report option is swallowed, and both a null result
        /// and an exception end with a fresh BasicReportOption, so ReportOption is never null after
        /// construction.
        /// </summary>
        internal CashBookCommand() {
            try {
                myReportOption = (BasicReportOption) PersistenceUtil.LoadUserSetting("CashBookReportOption.setting");
            } catch {
            }
            if (myReportOption == null) {
                myReportOption = new BasicReportOption();
            }

            // Starts with no columns, which UpdateAllMaster and DeleteAllMaster treat as no
            // listing loaded.
            myDataTableAllMaster = new DataTable();
        }

        /// <summary>
        /// Checks the login before anything else, then builds the SQL-server subclass; any other
        /// server type is passed to ThrowServerTypeNotSupportedException. The helpers and settings
        /// assigned below are what the loading and posting methods read later, so each instance is
        /// tied to the DBSetting given here.
        /// </summary>
        public static CashBookCommand Create(DBSetting dbSetting) {
            UserAuthentication.GetOrCreate(dbSetting).CheckHasLogined();
            CashBookCommand command = null;
            if (dbSetting.ServerType == DBServerType.SQL) {
                command = new CashBookCommandSQL();
            } else {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            command.myDBSetting = dbSetting;
            command.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            command.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            command.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            command.myGLHelper = GLHelper.Create(dbSetting);
            command.myTaxTypeHelper = TaxType.Create(dbSetting);
            command.myFiscalYear = FiscalYear.GetOrCreate(dbSetting);

            // The local currency and both voucher-number flags are read once at creation; registry
            // changes made afterwards are not seen by this instance.
            DBRegistry registry = DBRegistry.Create(dbSetting);
            command.myLocalCurrencyCode = registry.GetString(new TelroNex.RegistryID.LocalCurrencyCode());
            command.myReceiptVoucherNoFollowFirstPaymentMethod = registry.GetBoolean(new TelroNex.RegistryID.Misc.ReceiptVoucherNoFollowFirstPaymentMethod());
            command.myPaymentVoucherNoFollowFirstPaymentMethod = registry.GetBoolean(new TelroNex.RegistryID.Misc.PaymentVoucherNoFollowFirstPaymentMethod());

            // Example: with the advanced-currency module off, the tax base code is first set to an
            // empty string and then replaced by the local currency code, so LocalCurrencyCode and
            // TaxBaseCurrencyCode compare equal and InitNewMasterRow gives new vouchers a
            // ToTaxCurrencyRate of one.
            if (ModuleControl.GetOrCreate(dbSetting).ModuleController.AdvancedCurrency.Enable) {
                command.myTaxBaseCurrencyCode = registry.GetString(new TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            } else {
                command.myTaxBaseCurrencyCode = "";
            }
            if (command.myTaxBaseCurrencyCode.Length == 0) {
                command.myTaxBaseCurrencyCode = command.myLocalCurrencyCode;
            }

            return command;
        }

        /// <summary>
        /// Creates the shared instance on the first get; every later get returns that same object.
        /// </summary>
        public static AsyncDataSetUpdate DataSetUpdate {
            get {
                if (myDataSetUpdate == null) {
                    myDataSetUpdate = new AsyncDataSetUpdate();
                }
                return myDataSetUpdate;
            }
        }

        public DataTable DataTableAllMaster {
            get {
                return myDataTableAllMaster;
            }
        }

        public DBSetting DBSetting {
            get {
                return myDBSetting;
            }
        }

        public BasicReportOption ReportOption {
            get {
                return myReportOption;
            }
        }

        public String LocalCurrencyCode {
            get {
                return myLocalCurrencyCode;
            }
        }

        public String TaxBaseCurrencyCode {
            get {
                return myTaxBaseCurrencyCode;
            }
        }

        public bool ReceiptVoucherNoFollowFirstPaymentMethod {
            get {
                return myReceiptVoucherNoFollowFirstPaymentMethod;
            }
            set {
                myReceiptVoucherNoFollowFirstPaymentMethod = value;
            }
        }

        public bool PaymentVoucherNoFollowFirstPaymentMethod {
            get {
                return myPaymentVoucherNoFollowFirstPaymentMethod;
            }
            set {
                myPaymentVoucherNoFollowFirstPaymentMethod = value;
            }
        }

        public bool AllowByPassTaxTransSeverity {
            get {
                return myAllowByPassTaxTransSeverity;
            }
            set {
                myAllowByPassTaxTransSeverity = value;
            }
        }

        /// <summary>
        /// An attached handler decides alone and its return value is passed back unchanged. Without
        /// one, the call throws UnableToUpdateTaxTransException unless AllowByPassTaxTransSeverity
        /// is true, in which case it answers true.
        /// </summary>
        internal bool DoConfirmChangeTaxTransFormEvent(DataTable table, TaxTransSeverity taxTransSeverity) {
            if (ConfirmChangeTaxTransFormEvent != null) {
                return ConfirmChangeTaxTransFormEvent(myDBSetting, table, taxTransSeverity);
            } else {
                if (!myAllowByPassTaxTransSeverity) {
                    throw new UnableToUpdateTaxTransException();
                } else {
                    return true;
                }
            }
        }

        /// <summary>
        /// Lets callers tell in advance whether a confirmation handler will be asked or the bypass
        /// flag will decide.
        /// </summary>
        public Boolean IsConfirmChangeTaxTransFormEventExist() {
            return ConfirmChangeTaxTransFormEvent != null;
        }

        /// <summary>
        /// Default data-access hooks: LoadData returns null and the navigation loaders return -1,
        /// which ViewFirst, ViewLast, ViewNext and ViewPrev read as no document found.
        /// </summary>
        protected virtual DataSet LoadData(long docKey) {
            return null;
        }

        protected virtual DataSet LoadData(String docNo) {
            return null;
        }

        protected virtual long LoadFirst() {
            return -1;
        }

        protected virtual long LoadLast() {
            return -1;
        }

        protected virtual long LoadNext(String docNo) {
            return -1;
        }

        protected virtual long LoadPrev(String docNo) {
            return -1;
        }

        /// <summary>
        /// Empty in this class; it is protected internal so other code in the assembly can reach an
        /// override through a command instance.
        /// </summary>
        protected internal virtual void SaveData(CashBook doc) {
        }

        protected virtual void DeleteData(long docKey) {
        }

        /// <summary>
        /// Both lookups return null in this class; an override decides what an account row and an
        /// imported-goods source row contain.
        /// </summary>
        internal virtual DataRow LoadAccountData(String accNo) {
            return null;
        }

        internal virtual DataRow LoadImportedGoodsPBData(long sourceDtlKey, String sourceDtlType) {
            return null;
        }

        /// <summary>
        /// Brings the listing cache in line with one saved voucher. sourceTable is the master
        /// table, whose first row gives DocKey and the shared values; paymentTable supplies
        /// per-line values. Rows already listed for the DocKey are reused, and payment values are
        /// copied after master values, so a column present in both tables ends up with the payment
        /// value.
        /// </summary>
        protected void UpdateAllMaster(DataTable sourceTable, DataTable paymentTable) {
            if (myDataTableAllMaster.Columns.Count == 0) {
                return;
            }
            long docKey = Convert.ToInt64(sourceTable.Rows[0]["DocKey"]);
            DataRow[] rows = myDataTableAllMaster.Select("DocKey = " + docKey.ToString());

            // No listing row yet: if any listing column other than DocKey also exists in the
            // payment table, the listing is taken to be one row per payment line and that many new
            // rows are made; otherwise one new row is made.
            if (rows.Length == 0) {
                bool isByPaymentSummaryDocMaster = false;
                foreach (DataColumn column in myDataTableAllMaster.Columns) {
                    if (String.Compare(column.ColumnName, "DocKey", true) != 0 && paymentTable.Columns.IndexOf(column.ColumnName) >= 0) {
                        isByPaymentSummaryDocMaster = true;
                        break;
                    }
                }

                int count = 1;
                if (isByPaymentSummaryDocMaster) {
                    // Select() with no filter returns only current rows, so payment lines marked
                    // deleted are not counted.
                    count = paymentTable.Select().Length;
                }

                if (count > 0) {
                    rows = new DataRow[count];
                    for (int i = 0; i < count; i++) {
                        rows[i] = myDataTableAllMaster.NewRow();
                    }
                }
            }

            // Listing rows pair with payment lines by position. Example: three listed rows and two
            // current payment lines update rows 0 and 1 and delete row 2. A newly made row stays
            // detached while it is filled and is added to the cache afterwards.
            if (rows.Length > 0) {
                DataRow[] paymentRows = paymentTable.Select();
                for (int i = 0; i < rows.Length; i++) {
                    if (i < paymentRows.Length) {
                        DataRow row = rows[i];
                        foreach (DataColumn column in row.Table.Columns) {
                            int index = sourceTable.Columns.IndexOf(column.ColumnName);
                            if (index >= 0) {
                                row[column] = sourceTable.Rows[0][index];
                            }

                            index = paymentTable.Columns.IndexOf(column.ColumnName);
                            if (index >= 0) {
                                row[column] = paymentRows[i][index];
                            }
                        }

                        row.EndEdit();
                        if (row.RowState == DataRowState.Detached) {
                            myDataTableAllMaster.Rows.Add(row);
                        }
                    } else {
                        rows[i].Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Marks every cached listing row of each given key as deleted; keys with no listing row
        /// are passed over, and nothing happens while the cache has no columns.
        /// </summary>
        protected void DeleteAllMaster(long[] docKeys) {
            if (myDataTableAllMaster.Columns.Count == 0) {
                return;
            }
            foreach (long docKey in docKeys) {
                DataRow[] rows = myDataTableAllMaster.Select("DocKey = " + docKey.ToString());
                foreach (DataRow row in rows) {
                    row.Delete();
                }
            }
        }

        /// <summary>
        /// Each shadow table is copied only when absent, so calling this again keeps the earlier
        /// snapshot. Copy takes schema and data as they stand at that moment, so later edits to
        /// Master and Payment do not reach the shadows.
        /// </summary>
        private void CreateShadowMasterTable(DataSet dataSet) {
            if (dataSet.Tables.IndexOf(ShadowMasterTableName) < 0) {
                DataTable shadowTable = dataSet.Tables[MasterTableName].Copy();
                shadowTable.TableName = ShadowMasterTableName;
                dataSet.Tables.Add(shadowTable);
            }
            if (dataSet.Tables.IndexOf(ShadowPaymentTableName) < 0) {
                DataTable shadowTable = dataSet.Tables[PaymentTableName].Copy();
                shadowTable.TableName = ShadowPaymentTableName;
                dataSet.Tables.Add(shadowTable);
            }
        }

        /// <summary>
        /// Drops both shadow tables first so that CreateShadowMasterTable takes a fresh snapshot of
        /// the current Master and Payment tables.
        /// </summary>
        public void RecreateShadowTable(DataSet ds) {
            if (ds.Tables.IndexOf(ShadowMasterTableName) >= 0) {
                ds.Tables.Remove(ShadowMasterTableName);
            }
            if (ds.Tables.IndexOf(ShadowPaymentTableName) >= 0) {
                ds.Tables.Remove(ShadowPaymentTableName);
            }
            CreateShadowMasterTable(ds);
        }

        /// <summary>
        /// Restores a voucher saved through SaveToTempDocument. The stored DataSet may lack columns
        /// that later code reads, so each missing one is added, with a default value only where set
        /// below; missing imported-goods and withholding-tax tables are loaded from the database
        /// for the same DocKey. Returns null when no temp document exists, and opens the voucher as
        /// New when its master row is still in Added state, otherwise as Edit.
        /// </summary>
        public CashBook LoadFromTempDocument(long docKey) {
            TempDocument tempDocument = TempDocument.Create(myDBSetting);
            DBRegistry registry = DBRegistry.Create(myDBSetting);

            DataSet dataSet = tempDocument.Load(docKey);
            if (dataSet == null) {
                return null;
            }

            // Columns added this way start as DBNull on rows already in the table unless a value
            // is written right after.
            if (!dataSet.Tables[MasterTableName].Columns.Contains("RCHQTaxTransKeymap")) {
                dataSet.Tables[MasterTableName].Columns.Add("RCHQTaxTransKeymap", typeof(byte[]));
            }
            if (!dataSet.Tables[MasterTableName].Columns.Contains("TaxCurrencyTax")) {
                dataSet.Tables[MasterTableName].Columns.Add("TaxCurrencyTax", typeof(decimal));
            }
            if (!dataSet.Tables[MasterTableName].Columns.Contains("LocalTaxableAmt")) {
                dataSet.Tables[MasterTableName].Columns.Add("LocalTaxableAmt", typeof(decimal));
            }
            if (!dataSet.Tables[MasterTableName].Columns.Contains("TaxCurrencyTaxableAmt")) {
                dataSet.Tables[MasterTableName].Columns.Add("TaxCurrencyTaxableAmt", typeof(decimal));
            }
            // Only when the column had to be added is the first master row given 'F', so a
            // restored voucher has a value here and the detail copy below has something to take.
            if (!dataSet.Tables[MasterTableName].Columns.Contains("InclusiveTax")) {
                dataSet.Tables[MasterTableName].Columns.Add("InclusiveTax", typeof(String));
                if (dataSet.Tables[MasterTableName].Rows.Count > 0) {
                    dataSet.Tables[MasterTableName].Rows[0]["InclusiveTax"] = 'F';
                }
            }
            if (!dataSet.Tables[MasterTableName].Columns.Contains("TotalExTax")) {
                dataSet.Tables[MasterTableName].Columns.Add("TotalExTax", typeof(decimal));
            }
            if (!dataSet.Tables[MasterTableName].Columns.Contains("LocalTotalExTax")) {
                dataSet.Tables[MasterTableName].Columns.Add("LocalTotalExTax", typeof(decimal));
            }
            if (!dataSet.Tables[MasterTableName].Columns.Contains("TaxableAmt")) {
                dataSet.Tables[MasterTableName].Columns.Add("TaxableAmt", typeof(decimal));
            }
            if (!dataSet.Tables[MasterTableName].Columns.Contains("GLTrxID")) {
                dataSet.Tables[MasterTableName].Columns.Add("GLTrxID", typeof(long));
            }
            if (!dataSet.Tables[MasterTableName].Columns.Contains("TaxDate")) {
                dataSet.Tables[MasterTableName].Columns.Add("TaxDate", typeof(DateTime));
            }
            // A newly added RoundingMethod column gets the registry default passed through
            // DocumentHelper.GetLatestRoundingMethod, the same value InitNewMasterRow gives new
            // vouchers.
            if (!dataSet.Tables[MasterTableName].Columns.Contains("RoundingMethod")) {
                dataSet.Tables[MasterTableName].Columns.Add("RoundingMethod", typeof(int));
                if (dataSet.Tables[MasterTableName].Rows.Count > 0) {
                    dataSet.Tables[MasterTableName].Rows[0]["RoundingMethod"] = DocumentHelper.GetLatestRoundingMethod(registry.GetInt32(new TelroNex.RegistryID.Misc.DefaultDocumentRoundingMethod()));
                }
            }

            if (!dataSet.Tables[DetailTableName].Columns.Contains("NegativeKOPayment")) {
                dataSet.Tables[DetailTableName].Columns.Add("NegativeKOPayment", typeof(String));
            }

            if (!dataSet.Tables[DetailTableName].Columns.Contains("AmountExTax")) {
                dataSet.Tables[DetailTableName].Columns.Add("AmountExTax", typeof(decimal));
            }
            if (!dataSet.Tables[DetailTableName].Columns.Contains("LocalAmountExTax")) {
                dataSet.Tables[DetailTableName].Columns.Add("LocalAmountExTax", typeof(decimal));
            }
            if (!dataSet.Tables[DetailTableName].Columns.Contains("AmountWithTax")) {
                dataSet.Tables[DetailTableName].Columns.Add("AmountWithTax", typeof(decimal));
            }
            if (!dataSet.Tables[DetailTableName].Columns.Contains("LocalAmountWithTax")) {
                dataSet.Tables[DetailTableName].Columns.Add("LocalAmountWithTax", typeof(decimal));
            }
            // Detail InclusiveTax is copied from the master row, so this depends on the master
            // column having been ensured above; when the master table has no row, the detail
            // column is not added at all.
            if (!dataSet.Tables[DetailTableName].Columns.Contains("InclusiveTax") && dataSet.Tables[MasterTableName].Rows.Count > 0) {
                dataSet.Tables[DetailTableName].Columns.Add("InclusiveTax", typeof(String));
                foreach (DataRow row in dataSet.Tables[DetailTableName].Rows) {
                    row["InclusiveTax"] = dataSet.Tables[MasterTableName].Rows[0]["InclusiveTax"];
                }
            }
            if (!dataSet.Tables[DetailTableName].Columns.Contains("TaxCurrencyTax")) {
                dataSet.Tables[DetailTableName].Columns.Add("TaxCurrencyTax", typeof(decimal));
            }
            if (!dataSet.Tables[DetailTableName].Columns.Contains("LocalTaxableAmt")) {
                dataSet.Tables[DetailTableName].Columns.Add("LocalTaxableAmt", typeof(decimal));
            }
            if (!dataSet.Tables[DetailTableName].Columns.Contains("TaxCurrencyTaxableAmt")) {
                dataSet.Tables[DetailTableName].Columns.Add("TaxCurrencyTaxableAmt", typeof(decimal));
            }
            if (!dataSet.Tables[DetailTableName].Columns.Contains("TaxRegisterNo")) {
                dataSet.Tables[DetailTableName].Columns.Add("TaxRegisterNo", typeof(String));
            }
            if (!dataSet.Tables[DetailTableName].Columns.Contains("TaxBillDate")) {
                dataSet.Tables[DetailTableName].Columns.Add("TaxBillDate", typeof(DateTime));
            }
            if (!dataSet.Tables[DetailTableName].Columns.Contains("TaxBRNo")) {
                dataSet.Tables[DetailTableName].Columns.Add("TaxBRNo", typeof(String));
            }
            if (!dataSet.Tables[DetailTableName].Columns.Contains("TaxBName")) {
                dataSet.Tables[DetailTableName].Columns.Add("TaxBName", typeof(String));
            }
            if (!dataSet.Tables[DetailTableName].Columns.Contains("TaxPermitNo")) {
                dataSet.Tables[DetailTableName].Columns.Add("TaxPermitNo", typeof(String));
            }
            if (!dataSet.Tables[DetailTableName].Columns.Contains("TaxExportCountry")) {
                dataSet.Tables[DetailTableName].Columns.Add("TaxExportCountry", typeof(String));
            }
            if (!dataSet.Tables[DetailTableName].Columns.Contains("TaxRefNo")) {
                dataSet.Tables[DetailTableName].Columns.Add("TaxRefNo", typeof(String));
            }
            if (!dataSet.Tables[DetailTableName].Columns.Contains("TaxAdjustment")) {
                dataSet.Tables[DetailTableName].Columns.Add("TaxAdjustment", typeof(decimal));
            }
            if (!dataSet.Tables[DetailTableName].Columns.Contains("LocalTaxAdjustment")) {
                dataSet.Tables[DetailTableName].Columns.Add("LocalTaxAdjustment", typeof(decimal));
            }
            // TaxRate is rebuilt from each detail row's TaxType through the TaxType helper; a tax
            // type that cannot be found leaves DBNull instead of stopping the restore.
            if (!dataSet.Tables[DetailTableName].Columns.Contains("TaxRate")) {
                dataSet.Tables[DetailTableName].Columns.Add("TaxRate", typeof(decimal));
                TaxType taxType = TaxType.Create(myDBSetting);
                foreach (DataRow row in dataSet.Tables[DetailTableName].Rows) {
                    try {
                        row["TaxRate"] = taxType.GetTaxTypeRate(row["TaxType"].ToString());
                    } catch (TaxTypeNotFoundException) {
                        row["TaxRate"] = DBNull.Value;
                    }
                }
            }

            // Bank-charge tax columns on payment lines start empty when missing; GetGLTrans,
            // PostToBankTrans and GetTaxTrans read them for every payment row.
            if (!dataSet.Tables[PaymentTableName].Columns.Contains("BankChargeTaxType")) {
                dataSet.Tables[PaymentTableName].Columns.Add("BankChargeTaxType", typeof(String));
            }
            if (!dataSet.Tables[PaymentTableName].Columns.Contains("BankChargeTaxRate")) {
                dataSet.Tables[PaymentTableName].Columns.Add("BankChargeTaxRate", typeof(decimal));
            }
            if (!dataSet.Tables[PaymentTableName].Columns.Contains("BankChargeTax")) {
                dataSet.Tables[PaymentTableName].Columns.Add("BankChargeTax", typeof(decimal));
            }
            if (!dataSet.Tables[PaymentTableName].Columns.Contains("BankChargeTaxRefNo")) {
                dataSet.Tables[PaymentTableName].Columns.Add("BankChargeTaxRefNo", typeof(String));
            }

            // When the draft has no imported-goods table, its rows are read from the database for
            // this DocKey. The relation is made without constraints, and DtlKey becomes the
            // primary key when none was loaded, because GetTaxTrans looks these rows up with
            // Rows.Find, which needs a primary key.
            if (!dataSet.Tables.Contains(ImportedGoodsDetailTableName)) {
                myDBSetting.LoadDataSet(
                    dataSet,
                    ImportedGoodsDetailTableName,
                    LoadImportedGoodsDetailDataSQL,
                    true,
                    new SqlParameter("@DocKey", docKey));
                dataSet.Relations.Add(
                    ImportedGoodsDetailRelationshipName,
                    dataSet.Tables[DetailTableName].Columns["DtlKey"],
                    dataSet.Tables[ImportedGoodsDetailTableName].Columns["CBDtlKey"],
                    false);
                if (dataSet.Tables[ImportedGoodsDetailTableName].PrimaryKey.Length == 0) {
                    dataSet.Tables[ImportedGoodsDetailTableName].PrimaryKey = new DataColumn [] { dataSet.Tables[ImportedGoodsDetailTableName].Columns["DtlKey"] };
                }
            }
            // The adjustment columns are ensured after the table exists, whether it came from the
            // draft or from the database.
            if (!dataSet.Tables[ImportedGoodsDetailTableName].Columns.Contains("TaxAdjustment")) {
                dataSet.Tables[ImportedGoodsDetailTableName].Columns.Add("TaxAdjustment", typeof(decimal));
            }
            if (!dataSet.Tables[ImportedGoodsDetailTableName].Columns.Contains("LocalTaxAdjustment")) {
                dataSet.Tables[ImportedGoodsDetailTableName].Columns.Add("LocalTaxAdjustment", typeof(decimal));
            }

            // Withholding-tax rows come from the database only when the draft has no such table of
            // its own.
            if (!dataSet.Tables.Contains(WithholdingTaxDocDtlTableName)) {
                myDBSetting.LoadDataSet(
                    dataSet,
                    WithholdingTaxDocDtlTableName,
                    LoadWithholdingTaxDocDtlDataSQL,
                    true,
                    new SqlParameter("@DocKey", docKey));
            }

            // Shadow tables are taken before the CashBook is built; a snapshot already stored in
            // the draft is kept as it is.
            CreateShadowMasterTable(dataSet);
            CashBookAction action;
            // Reads the first master row, so a restored draft is expected to hold one.
            if (dataSet.Tables[MasterTableName].Rows[0].RowState == DataRowState.Added) {
                action = CashBookAction.New;
            } else {
                action = CashBookAction.Edit;
            }

            return new CashBook(this, dataSet, action);
        }

        /// <summary>
        /// Every type other than CashPayment is stored as 'OR'. The document's whole DataSet is
        /// handed to TempDocument.Save together with its key, number, reason and DealWith text.
        /// </summary>
        public void SaveToTempDocument(CashBook document, String saveReason) {
            TempDocument tempDocument = TempDocument.Create(myDBSetting);

            String docType;
            if (document.DocType == CashBookType.CashPayment) {
                docType = "PV";
            } else {
                docType = "OR";
            }

            tempDocument.Save(document.DocKey, docType, document.DocNo, saveReason, document.DealWith, document.myDataSet);
        }

        /// <summary>
        /// LoadData(-1) is used here for its table structure; the new master row is appended to it.
        /// The shadow copy is taken before the OnNewDocument script runs, so it holds the defaults
        /// from InitNewMasterRow rather than anything the script sets.
        /// </summary>
        public CashBook AddNew(CashBookType aType) {
            DataSet newDataSet = LoadData(-1);
            DataRow newRow = newDataSet.Tables[MasterTableName].NewRow();
            InitNewMasterRow(newRow, aType);
            newDataSet.Tables[MasterTableName].Rows.Add(newRow);
            CreateShadowMasterTable(newDataSet);
            CashBook newDoc = new CashBook(this, newDataSet, CashBookAction.New);
            CashBookEventArgs args = new CashBookEventArgs(newDoc);
            newDoc.ScriptObject.RunMethod("OnNewDocument", new Type[] { args.GetType() }, new Object[] { args });
            return newDoc;
        }

        /// <summary>
        /// Fills the defaults of a new voucher. DocKey is drawn from the global unique-key counter
        /// right away, so a key is used up even if the voucher is never saved, and DocNo holds the
        /// '&lt;&lt;New&gt;&gt;' text at this point.
        /// </summary>
        private void InitNewMasterRow(DataRow row, CashBookType aType) {
            DBRegistry registry = DBRegistry.Create(myDBSetting);

            row["DocKey"] = registry.IncOne(new TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
            row["PrintCount"] = 0;
            row["Cancelled"] = Convert.BooleanToText(false);
            row["PostDetailDesc"] = Convert.BooleanToText(registry.GetBoolean(new RegistryID.Misc.PostDetailDescriptionInCashBookEntry()));

            row["DocNo"] = "<<New>>";
            row["CurrencyCode"] = myLocalCurrencyCode;
            row["CurrencyRate"] = Decimal.One;

            // When the registry asks for an empty date in new documents, DocDate is set to
            // DateTime.MaxValue; the rate lookup below uses whatever DocDate holds.
            if (registry.GetBoolean(new RegistryID.EmptyDateInGRPNewDocument())) {
                row["DocDate"] = DateTime.MaxValue;
            } else {
                row["DocDate"] = Application.SystemDate;
            }

            row["LastUpdate"] = -1;
            if (aType == CashBookType.CashReceipt) {
                row["DocType"] = "OR";
            } else {
                row["DocType"] = "PV";
            }

            row["LastModifiedUserID"] = "";
            row["LastModified"] = DateTime.MinValue;
            row["CreatedUserID"] = "";
            row["CreatedTimeStamp"] = DateTime.MinValue;
            // With equal local and tax base currencies the rate is one. Otherwise a payment takes
            // the bank sell rate and a receipt the bank buy rate, from local to tax base currency
            // on DocDate.
            if (myLocalCurrencyCode == myTaxBaseCurrencyCode) {
                row["ToTaxCurrencyRate"] = Decimal.One;
            } else {
                Currency currency = Currency.Create(myDBSetting);
                if (aType == CashBookType.CashPayment) {
                    row["ToTaxCurrencyRate"] = currency.GetBankSellCurrencyToCurrency(myLocalCurrencyCode, myTaxBaseCurrencyCode, Convert.ToDateTime(row["DocDate"]));
                } else {
                    row["ToTaxCurrencyRate"] = currency.GetBankBuyCurrencyToCurrency(myLocalCurrencyCode, myTaxBaseCurrencyCode, Convert.ToDateTime(row["DocDate"]));
                }
            }

            row["InclusiveTax"] = Convert.BooleanToText(false);
            row["RoundingMethod"] = DocumentHelper.GetLatestRoundingMethod(registry.GetInt32(new RegistryID.Misc.DefaultDocumentRoundingMethod()));
            row.EndEdit();
        }

        public CashBook View(long docKey) {
            DataSet newDataSet = LoadData(docKey);
            return InternalView(newDataSet);
        }

        public CashBook View(String docNo) {
            DataSet newDataSet = LoadData(docNo);
            return InternalView(newDataSet);
        }

        /// <summary>
        /// Each navigation call treats a negative key from its loader as no document and returns
        /// null; otherwise the document is opened through View with the View action.
        /// </summary>
        public CashBook ViewFirst() {
            long docKey = LoadFirst();
            if (docKey < 0) {
                return null;
            }
            return View(docKey);
        }

        public CashBook ViewLast() {
            long docKey = LoadLast();
            if (docKey < 0) {
                return null;
            }
            return View(docKey);
        }

        public CashBook ViewNext(String docNo) {
            long docKey = LoadNext(docNo);
            if (docKey < 0) {
                return null;
            }
            return View(docKey);
        }

        public CashBook ViewPrev(String docNo) {
            long docKey = LoadPrev(docNo);
            if (docKey < 0) {
                return null;
            }
            return View(docKey);
        }

        /// <summary>
        /// An empty master table means the key or number matched nothing, and null is returned
        /// before any shadow tables are made.
        /// </summary>
        private CashBook InternalView(DataSet newDataSet) {
            if (newDataSet.Tables[MasterTableName].Rows.Count == 0) {
                return null;
            }
            CreateShadowMasterTable(newDataSet);
            return new CashBook(this, newDataSet, CashBookAction.View);
        }

        public CashBook Edit(long docKey) {
            DataSet newDataSet = LoadData(docKey);
            return InternalEdit(newDataSet);
        }

        public CashBook Edit(String docNo) {
            DataSet newDataSet = LoadData(docNo);
            return InternalEdit(newDataSet);
        }

        /// <summary>
        /// Before a voucher opens for editing, its DocDate is checked against the fiscal year;
        /// TaxDate is checked too, but only when the tax base currency code is 'MYR' and TaxDate
        /// holds a value. Both checks run before the shadow tables and the CashBook object are
        /// created.
        /// </summary>
        private CashBook InternalEdit(DataSet newDataSet) {
            if (newDataSet.Tables[MasterTableName].Rows.Count == 0) {
                return null;
            }

            // check fiscal year
            DateTime docDate = Convert.ToDateTime(newDataSet.Tables[MasterTableName].Rows[0]["DocDate"]);
            myFiscalYear.CheckTransactionDate(docDate, "CashBook", myDBSetting, false);

            DBDateTime taxDate = Convert.ToDBDateTime(newDataSet.Tables[MasterTableName].Rows[0]["TaxDate"]);
            if (myTaxBaseCurrencyCode == "MYR" && taxDate.HasValue) {
                myFiscalYear.CheckTransactionDate((DateTime) taxDate, "CashBook", myDBSetting, false);
            }
            
            CreateShadowMasterTable(newDataSet);
            return new CashBook(this, newDataSet, CashBookAction.Edit);
        }

        /// <summary>
        /// Reloads the voucher first; null means it no longer exists and is reported as
        /// DBConcurrencyException. The BeforeDelete script can stop the delete by setting
        /// ErrorMessage, which becomes the exception text, or by setting myAbort, which throws with
        /// an empty message. AfterDelete runs only after DeleteData returns.
        /// </summary>
        public void Delete(long docKey) {
            CashBook cashBook = View(docKey);
            // this deletion doc is no more found
            if (cashBook == null) {
                throw new DBConcurrencyException();
            }

            CashBookBeforeDeleteEventArgs beforeDeleteArgs = new CashBookBeforeDeleteEventArgs(cashBook);
            cashBook.ScriptObject.RunMethod("BeforeDelete", new Type[] { beforeDeleteArgs.GetType() }, new Object[] { beforeDeleteArgs });
            if (beforeDeleteArgs.ErrorMessage != null && beforeDeleteArgs.ErrorMessage.Length > 0) {
                throw new StandardApplicationException(beforeDeleteArgs.ErrorMessage);
            }
            if (beforeDeleteArgs.myAbort) {
                throw new StandardApplicationException("");
            }

            DeleteData(docKey);

            CashBookEventArgs afterDeleteArgs = new CashBookEventArgs(cashBook);
            cashBook.ScriptObject.RunMethod("AfterDelete", new Type[] { afterDeleteArgs.GetType() }, new Object[] { afterDeleteArgs });
        }

        /// <summary>
        /// Same flow keyed by DocNo, except that CheckForDelete runs on the loaded voucher before
        /// the BeforeDelete script, and DeleteData receives the DocKey of the loaded voucher.
        /// </summary>
        public void Delete(String docNo) {
            CashBook cashBook = View(docNo);
            // this deletion doc is no more found
            if (cashBook == null) {
                throw new DBConcurrencyException();
            }
            cashBook.CheckForDelete();

            CashBookBeforeDeleteEventArgs beforeDeleteArgs = new CashBookBeforeDeleteEventArgs(cashBook);
            cashBook.ScriptObject.RunMethod("BeforeDelete", new Type[] { beforeDeleteArgs.GetType() }, new Object[] { beforeDeleteArgs });
            if (beforeDeleteArgs.ErrorMessage != null && beforeDeleteArgs.ErrorMessage.Length > 0) {
                throw new StandardApplicationException(beforeDeleteArgs.ErrorMessage);
            }
            if (beforeDeleteArgs.myAbort) {
                throw new StandardApplicationException("");
            }

            DeleteData(cashBook.DocKey);

            CashBookEventArgs afterDeleteArgs = new CashBookEventArgs(cashBook);
            cashBook.ScriptObject.RunMethod("AfterDelete", new Type[] { afterDeleteArgs.GetType() }, new Object[] { afterDeleteArgs });
        }

        /// <summary>
        /// Returns false when the voucher is not found; otherwise the voucher itself carries out
        /// the cancel and true is returned.
        /// </summary>
        public bool CancelDocument(long docKey, String userID) {
            CashBook cashBook = View(docKey);
            if (cashBook != null) {
                cashBook.CancelDocument(userID);
                return true;
            }
            return false;
        }

        public bool CancelDocument(String docNo, String userID) {
            CashBook cashBook = View(docNo);
            if (cashBook != null) {
                cashBook.CancelDocument(userID);
                return true;
            }
            return false;
        }

        public bool UncancelDocument(long docKey, String userID) {
            CashBook cashBook = View(docKey);
            if (cashBook != null) {
                cashBook.UncancelDocument(userID);
                return true;
            }
            return false;
        }

        public bool UncancelDocument(String docNo, String userID) {
            CashBook cashBook = View(docNo);
            if (cashBook != null) {
                cashBook.UncancelDocument(userID);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the current report option to the same per-user file the constructor reads.
        /// </summary>
        public void SaveReportOption() {
            PersistenceUtil.SaveUserSetting(myReportOption, "CashBookReportOption.setting");
        }

        /// <summary>
        /// Search and inquiry hooks that return 0 or null in this class.
        /// </summary>
        public virtual int InquireAllMaster(String columnSQL, bool hasYearMonth) {
            return 0;
        }

        public virtual int SearchMaster(CashBookCriteria criteria, String columnSQL, DataTable resultTable, String MultiSelectColumnName, bool cashTransactionOnly) {
            return 0;
        }

        public virtual int AdvancedSearch(AdvancedCashBookCriteria criteria, String columnSQL, DataTable resultTable, String MultiSelectColumnName) {
            return 0;
        }

        public virtual DataTable LoadAPInvoiceMasterDetailData(String[] columns, String masterPrefix, String detailPrefix, long CBDocKey, SearchCriteria criteria) {
            return null;
        }

        /// <summary>
        /// Turns current detail rows, in Seq order, into posting rows: one net row per account line
        /// plus one row per tax amount of the line and of each of its imported-goods rows. Tax rows
        /// get negative DtlKeys counting down from -1 and keep the original DtlKey in SourceDtlKey,
        /// so every posting row can be traced to its detail line. Example: an inclusive line with
        /// Amount 106 and Tax 6 gives a row of 100 on its own account and a tax row of 6 on the tax
        /// account.
        /// </summary>
        private DataTable ReorganizeDetailTable2(String docType, DataTable detailTable, DataTable importedGoodsTable, DBSetting newDBSetting, decimal currencyRate, decimal toTaxCurrencyRate, String currCode, DateTime docDate) {
            DataRow[] rows = detailTable.Select("", "Seq", DataViewRowState.CurrentRows);
            DataTable tempDetailTable = new DataTable();
            tempDetailTable.Columns.Add("AccNo", typeof(String));
            tempDetailTable.Columns.Add("ProjNo", typeof(String));
            tempDetailTable.Columns.Add("DeptNo", typeof(String));
            tempDetailTable.Columns.Add("Description", typeof(String));
            tempDetailTable.Columns.Add("ToAccountRate", typeof(decimal));
            tempDetailTable.Columns.Add("Amount", typeof(decimal));
            tempDetailTable.Columns.Add("LocalAmount", typeof(decimal));
            tempDetailTable.Columns.Add("DtlKey", typeof(long));
            tempDetailTable.Columns.Add("HomeRate", typeof(decimal));
            tempDetailTable.Columns.Add("IsTaxAccount", typeof(bool));
            tempDetailTable.Columns.Add("TaxType", typeof(String));
            tempDetailTable.Columns.Add("NegativeKOPayment", typeof(bool));
            tempDetailTable.Columns.Add("SourceDtlKey", typeof(long));

            long tempDtlKey = -1;

            DataRow[] importedGoodsRows;

            // For inclusive lines the amounts include tax, so the line's own tax and each
            // imported-goods tax are taken off to leave the net amount; exclusive lines keep their
            // amounts as stored.
            foreach (DataRow row in rows) {
                bool inclusiveTax = Convert.TextToBoolean(row["InclusiveTax"]);
                decimal rowAmount = Convert.ToDecimal(row["Amount"]);
                decimal rowLocalAmount = Convert.ToDecimal(row["LocalAmount"]);
                String taxType = row["TaxType"].ToString();
                decimal tax = Convert.ToDecimal(row["Tax"]);
                decimal localTax = Convert.ToDecimal(row["LocalTax"]);
                if (taxType.Length > 0) {
                    if (inclusiveTax) {
                        rowAmount -= tax;
                        rowLocalAmount -= localTax;
                    }
                }

                importedGoodsRows = importedGoodsTable.Select("CBDtlKey = " + Convert.ToInt64(row["DtlKey"]), "Seq", DataViewRowState.CurrentRows);
                foreach (DataRow igRow in importedGoodsRows) {
                    String subtaxType = igRow["TaxType"].ToString();
                    decimal subtax = Convert.ToDecimal(igRow["Tax"]);
                    decimal sublocalTax = Convert.ToDecimal(igRow["LocalTax"]);
                    if (subtaxType.Length > 0) {
                        if (inclusiveTax) {
                            rowAmount -= subtax;
                            rowLocalAmount -= sublocalTax;
                        }
                    }
                }

                DataRow normalRow = null;
                // A net row is made only when something is left and the line has an account, so a
                // line that is all tax, or has no account, yields only tax rows. The net row is
                // added now, ahead of its tax rows, and its amounts are filled in after them.
                if (rowAmount != decimal.Zero && row["AccNo"].ToString().Length > 0) {
                    normalRow = tempDetailTable.NewRow();
                    normalRow["AccNo"] = row["AccNo"];
                    normalRow["ProjNo"] = row["ProjNo"];
                    normalRow["DeptNo"] = row["DeptNo"];
                    normalRow["Description"] = row["Description"];
                    normalRow["ToAccountRate"] = row["ToAccountRate"];
                    normalRow["DtlKey"] = row["DtlKey"];
                    normalRow["HomeRate"] = currencyRate;
                    normalRow["IsTaxAccount"] = false;
                    normalRow["TaxType"] = row["TaxType"];
                    normalRow["NegativeKOPayment"] = Convert.TextToBoolean(row["NegativeKOPayment"]);
                    normalRow["SourceDtlKey"] = row["DtlKey"];
                    tempDetailTable.Rows.Add(normalRow);
                }

                if (taxType.Length > 0) {
                    // Tax goes to the tax type's account, unless the tax type is set to use the
                    // transaction account, in which case it posts to the line's own account.
                    String taxAccNo = myTaxTypeHelper.GetTaxAccount(taxType);
                    if (myTaxTypeHelper.GetUseTransactionTaxAccount(taxType)) {
                        taxAccNo = row["AccNo"].ToString();
                    }

                    // Tax rows are rated in the tax base currency. Only when that differs from the
                    // local currency does the tax account's currency matter: a local-currency
                    // account uses the document rate, another currency uses the bank sell rate
                    // from the document currency on docDate when that rate is above zero, and
                    // HomeRate then becomes the document rate.
                    decimal tempToAccountRate = toTaxCurrencyRate;
                    decimal tempHomeRate = toTaxCurrencyRate;
                    if (TaxBaseCurrencyCode != myGeneralSetting.LocalCurrencyCode) {
                        String taxAccountCurrencyCode = myTaxTypeHelper.GetTaxAccountCurrencyCode(taxType);
                        if (taxAccountCurrencyCode.Length > 0) {
                            if (taxAccountCurrencyCode == myGeneralSetting.LocalCurrencyCode) {
                                tempToAccountRate = currencyRate;
                            } else if (taxAccountCurrencyCode != TaxBaseCurrencyCode) {
                                decimal bankSellRate = Currency.Create(newDBSetting).GetBankSellCurrencyToCurrencyOnSpecificDate(currCode, taxAccountCurrencyCode, docDate);
                                if (bankSellRate > decimal.Zero) {
                                    tempToAccountRate = bankSellRate;
                                }
                            }
                        }
                        tempHomeRate = currencyRate;
                    }

                    DataRow taxRow = tempDetailTable.NewRow();
                    taxRow["AccNo"] = taxAccNo;
                    taxRow["ProjNo"] = row["ProjNo"];
                    taxRow["DeptNo"] = row["DeptNo"];
                    taxRow["Description"] = row["Description"];
                    taxRow["ToAccountRate"] = tempToAccountRate;
                    taxRow["Amount"] = tax;
                    taxRow["LocalAmount"] = localTax;
                    taxRow["DtlKey"] = tempDtlKey--;
                    taxRow["HomeRate"] = tempHomeRate;
                    taxRow["IsTaxAccount"] = true;
                    taxRow["NegativeKOPayment"] = Convert.TextToBoolean(row["NegativeKOPayment"]);
                    taxRow["SourceDtlKey"] = row["DtlKey"];
                    taxRow.EndEdit();
                    tempDetailTable.Rows.Add(taxRow);
                }

                if (normalRow != null) {
                    normalRow["Amount"] = rowAmount;
                    normalRow["LocalAmount"] = rowLocalAmount;
                    normalRow.EndEdit();
                }

                // Imported-goods taxes follow the same account and rate rules, each giving its own
                // tax row tied to the parent line through SourceDtlKey.
                foreach (DataRow igRow in importedGoodsRows) {
                    String subtaxType = igRow["TaxType"].ToString();
                    decimal subtax = Convert.ToDecimal(igRow["Tax"]);
                    decimal sublocalTax = Convert.ToDecimal(igRow["LocalTax"]);
                    if (subtaxType.Length > 0) {
                        String taxAccNo = myTaxTypeHelper.GetTaxAccount(subtaxType);
                        if (myTaxTypeHelper.GetUseTransactionTaxAccount(subtaxType)) {
                            taxAccNo = row["AccNo"].ToString();
                        }

                        decimal tempToAccountRate = toTaxCurrencyRate;
                        decimal tempHomeRate = toTaxCurrencyRate;
                        if (TaxBaseCurrencyCode != myGeneralSetting.LocalCurrencyCode) {
                            String taxAccountCurrencyCode = myTaxTypeHelper.GetTaxAccountCurrencyCode(subtaxType);
                            if (taxAccountCurrencyCode.Length > 0) {
                                if (taxAccountCurrencyCode == myGeneralSetting.LocalCurrencyCode) {
                                    tempToAccountRate = currencyRate;
                                } else if (taxAccountCurrencyCode != TaxBaseCurrencyCode) {
                                    decimal bankSellRate = Currency.Create(newDBSetting).GetBankSellCurrencyToCurrencyOnSpecificDate(currCode, taxAccountCurrencyCode, docDate);
                                    if (bankSellRate > decimal.Zero) {
                                        tempToAccountRate = bankSellRate;
                                    }
                                }
                            }
                            tempHomeRate = currencyRate;
                        }

                        DataRow taxRow = tempDetailTable.NewRow();
                        taxRow["AccNo"] = taxAccNo;
                        taxRow["ProjNo"] = row["ProjNo"];
                        taxRow["DeptNo"] = row["DeptNo"];
                        taxRow["Description"] = row["Description"];
                        taxRow["ToAccountRate"] = tempToAccountRate;
                        taxRow["Amount"] = subtax;
                        taxRow["LocalAmount"] = sublocalTax;
                        taxRow["DtlKey"] = tempDtlKey--;
                        taxRow["HomeRate"] = tempHomeRate;
                        taxRow["IsTaxAccount"] = true;
                        taxRow["NegativeKOPayment"] = Convert.TextToBoolean(row["NegativeKOPayment"]);
                        taxRow["SourceDtlKey"] = row["DtlKey"];
                        taxRow.EndEdit();
                        tempDetailTable.Rows.Add(taxRow);
                    }
                }
            }
            return tempDetailTable;
        }

        /// <summary>
        /// Builds posting rows for the returned-cheque part of each line from RCHQAmount. Lines are
        /// taken with a non-empty AccNo and sorted by Amount rather than Seq; lines with zero
        /// RCHQAmount are skipped. Tax rows carry TaxDtlKey, the DtlKey of the detail or
        /// imported-goods row the tax came from, which GetTaxTrans uses to find that row again.
        /// </summary>
        private DataTable ReorganizeDetailTableForRCHQ(String docType, DataTable detailTable, DataTable importedGoodsTable, DBSetting newDBSetting, decimal currencyRate, decimal toTaxCurrencyRate, String currCode, DateTime docDate) {
            DataRow[] rows = detailTable.Select("AccNo <> ''", "Amount", DataViewRowState.CurrentRows);
            DataTable tempDetailTable = new DataTable();
            tempDetailTable.Columns.Add("AccNo", typeof(String));
            tempDetailTable.Columns.Add("ProjNo", typeof(String));
            tempDetailTable.Columns.Add("DeptNo", typeof(String));
            tempDetailTable.Columns.Add("Description", typeof(String));
            tempDetailTable.Columns.Add("ToAccountRate", typeof(decimal));
            tempDetailTable.Columns.Add("Amount", typeof(decimal));
            tempDetailTable.Columns.Add("LocalAmount", typeof(decimal));
            tempDetailTable.Columns.Add("DtlKey", typeof(long));
            tempDetailTable.Columns.Add("HomeRate", typeof(decimal));
            tempDetailTable.Columns.Add("IsTaxAccount", typeof(bool));
            tempDetailTable.Columns.Add("TaxDtlKey", typeof(long));
            tempDetailTable.Columns.Add("SourceDtlKey", typeof(long));

            long tempDtlKey = -1;

            DataRow[] importedGoodsRows;

            foreach (DataRow row in rows) {
                bool inclusiveTax = Convert.TextToBoolean(row["InclusiveTax"]);
                decimal rcHQAmount = Convert.ToDecimal(row["RCHQAmount"]);
                decimal tax = Convert.ToDecimal(row["Tax"]);
                if (rcHQAmount == decimal.Zero) {
                    continue;
                }

                importedGoodsRows = importedGoodsTable.Select("CBDtlKey = " + Convert.ToInt64(row["DtlKey"]), "Seq", DataViewRowState.CurrentRows);
                // RCHQAmount is handled as tax inclusive: for exclusive lines the line tax and the
                // imported-goods taxes are taken off here, while inclusive lines have their tax
                // taken off after the tax rows are built. Example: exclusive Amount 100, Tax 6 and
                // RCHQAmount 106 leave 100.
                if (!inclusiveTax) {
                    rcHQAmount -= tax;
                }
                foreach (DataRow igRow in importedGoodsRows) {
                    if (!inclusiveTax) {
                        rcHQAmount -= Convert.ToDecimal(igRow["Tax"]);
                    }
                }

                decimal localRcHQAmount;

                // When the net returned amount equals the line Amount, the stored LocalAmount is
                // reused so the local figure matches the original posting; otherwise it is
                // recalculated as the rounded product of the amount and the document rate.
                if (rcHQAmount == Convert.ToDecimal(row["Amount"])) {
                    localRcHQAmount = Convert.ToDecimal(row["LocalAmount"]);
                } else {
                    localRcHQAmount = myDecimalSetting.RoundCurrency(rcHQAmount * currencyRate);
                }
                decimal accAmount = decimal.Zero;
                decimal accLocalAmount = decimal.Zero;

                // The net row is always added, even if its amount ends up zero, and its amounts
                // are set only after its tax rows.
                DataRow normalRow = tempDetailTable.NewRow();
                normalRow["AccNo"] = row["AccNo"];
                normalRow["ProjNo"] = row["ProjNo"];
                normalRow["DeptNo"] = row["DeptNo"];
                normalRow["Description"] = row["Description"];
                normalRow["ToAccountRate"] = row["ToAccountRate"];
                normalRow["DtlKey"] = row["DtlKey"];
                normalRow["HomeRate"] = currencyRate;
                normalRow["IsTaxAccount"] = false;
                normalRow["SourceDtlKey"] = row["DtlKey"];
                tempDetailTable.Rows.Add(normalRow);

                String taxType = row["TaxType"].ToString();
                if (taxType.Length > 0) {
                    // A failure anywhere in building this tax row is swallowed and the row is left
                    // out.
                    try {
                        decimal localTax = Convert.ToDecimal(row["LocalTax"]);
                        String taxAccNo = myTaxTypeHelper.GetTaxAccount(taxType);

                        if (myTaxTypeHelper.GetUseTransactionTaxAccount(taxType)) {
                            taxAccNo = row["AccNo"].ToString();
                        }

                        decimal tempToAccountRate = toTaxCurrencyRate;
                        decimal tempHomeRate = toTaxCurrencyRate;
                        if (TaxBaseCurrencyCode != myGeneralSetting.LocalCurrencyCode) {
                            String taxAccountCurrencyCode = myTaxTypeHelper.GetTaxAccountCurrencyCode(taxType);
                            if (taxAccountCurrencyCode.Length > 0) {
                                if (taxAccountCurrencyCode == myGeneralSetting.LocalCurrencyCode) {
                                    tempToAccountRate = currencyRate;
                                } else if (taxAccountCurrencyCode != TaxBaseCurrencyCode) {
                                    decimal bankSellRate = Currency.Create(newDBSetting).GetBankSellCurrencyToCurrencyOnSpecificDate(currCode, taxAccountCurrencyCode, docDate);
                                    if (bankSellRate > decimal.Zero) {
                                        tempToAccountRate = bankSellRate;
                                    }
                                }
                            }
                            tempHomeRate = currencyRate;
                        }

                        // For inclusive lines the tax is added up so it can be removed from the
                        // net row afterwards; the local part uses the stored local tax when the
                        // whole line is returned, else the tax times the tax row's HomeRate.
                        if (inclusiveTax) {
                            if (rcHQAmount == Convert.ToDecimal(row["Amount"])) {
                                accLocalAmount += localTax;
                            } else {
                                accLocalAmount += tax * tempHomeRate;
                            }
                            accAmount += tax;
                        }

                        DataRow taxRow = tempDetailTable.NewRow();
                        taxRow["AccNo"] = taxAccNo;
                        taxRow["ProjNo"] = row["ProjNo"];
                        taxRow["DeptNo"] = row["DeptNo"];
                        taxRow["Description"] = row["Description"];
                        taxRow["ToAccountRate"] = tempToAccountRate;
                        taxRow["Amount"] = tax;
                        taxRow["LocalAmount"] = localTax;
                        taxRow["DtlKey"] = tempDtlKey--;
                        taxRow["HomeRate"] = tempHomeRate;
                        taxRow["IsTaxAccount"] = true;
                        taxRow["TaxDtlKey"] = row["DtlKey"];
                        taxRow["SourceDtlKey"] = row["DtlKey"];
                        taxRow.EndEdit();
                        tempDetailTable.Rows.Add(taxRow);
                    } catch {
                    }
                }

                foreach (DataRow igRow in importedGoodsRows) {
                    String subtaxType = igRow["TaxType"].ToString();
                    if (subtaxType.Length > 0) {
                        try {
                            decimal subtax = Convert.ToDecimal(igRow["Tax"]);
                            decimal sublocalTax = Convert.ToDecimal(igRow["LocalTax"]);
                            String taxAccNo = myTaxTypeHelper.GetTaxAccount(subtaxType);
                            if (myTaxTypeHelper.GetUseTransactionTaxAccount(subtaxType)) {
                                taxAccNo = row["AccNo"].ToString();
                            }

                            decimal tempToAccountRate = toTaxCurrencyRate;
                            decimal tempHomeRate = toTaxCurrencyRate;
                            if (TaxBaseCurrencyCode != myGeneralSetting.LocalCurrencyCode) {
                                String taxAccountCurrencyCode = myTaxTypeHelper.GetTaxAccountCurrencyCode(subtaxType);
                                if (taxAccountCurrencyCode.Length > 0) {
                                    if (taxAccountCurrencyCode == myGeneralSetting.LocalCurrencyCode) {
                                        tempToAccountRate = currencyRate;
                                    } else if (taxAccountCurrencyCode != TaxBaseCurrencyCode) {
                                        decimal bankSellRate = Currency.Create(newDBSetting).GetBankSellCurrencyToCurrencyOnSpecificDate(currCode, taxAccountCurrencyCode, docDate);
                                        if (bankSellRate > decimal.Zero) {
                                            tempToAccountRate = bankSellRate;
                                        }
                                    }
                                }
                                tempHomeRate = currencyRate;
                            }

                            if (inclusiveTax) {
                                if (rcHQAmount == Convert.ToDecimal(row["Amount"])) {
                                    accLocalAmount += sublocalTax;
                                } else {
                                    accLocalAmount += subtax * tempHomeRate;
                                }
                                accAmount += subtax;
                            }

                            DataRow taxRow = tempDetailTable.NewRow();
                            taxRow["AccNo"] = taxAccNo;
                            taxRow["ProjNo"] = row["ProjNo"];
                            taxRow["DeptNo"] = row["DeptNo"];
                            taxRow["Description"] = row["Description"];
                            taxRow["ToAccountRate"] = tempToAccountRate;
                            taxRow["Amount"] = subtax;
                            taxRow["LocalAmount"] = sublocalTax;
                            taxRow["DtlKey"] = tempDtlKey--;
                            taxRow["HomeRate"] = tempHomeRate;
                            taxRow["IsTaxAccount"] = true;
                            taxRow["TaxDtlKey"] = igRow["DtlKey"];
                            taxRow["SourceDtlKey"] = row["DtlKey"];
                            taxRow.EndEdit();
                            tempDetailTable.Rows.Add(taxRow);
                        } catch {
                        }
                    }
                }

                // Example: inclusive Amount 106, Tax 6 and RCHQAmount 106 equal the line, so the
                // net row gets 100 and LocalAmount minus the local tax. A partial return is
                // instead recalculated as the returned amount times the document rate less the
                // accumulated local tax, then rounded.
                if (inclusiveTax) {
                    if (accLocalAmount != decimal.Zero) {
                        if (rcHQAmount == Convert.ToDecimal(row["Amount"])) {
                            localRcHQAmount -= accLocalAmount;
                        } else {
                            localRcHQAmount = myDecimalSetting.RoundCurrency(rcHQAmount * currencyRate - accLocalAmount);
                        }
                    }
                    if (accAmount != decimal.Zero) {
                        rcHQAmount -= accAmount;
                    }
                }

                normalRow["Amount"] = rcHQAmount;
                normalRow["LocalAmount"] = localRcHQAmount;
                normalRow.EndEdit();
            }

            return tempDetailTable;
        }

        /// <summary>
        /// Builds GL entries without a bank-cash table; the payment and withholding tables are made
        /// internally and then dropped, so callers get only the entries.
        /// </summary>
        public GLTrans GetGLTrans(DataSet ds, DBSetting newDBSetting) {
            return GetGLTrans(ds, newDBSetting, null, null, null);
        }

        /// <summary>
        /// Builds the GL entries for a voucher and, as side outputs, fills the tables passed in:
        /// local amounts per payment line, local amounts per bank-or-cash detail line, and
        /// withholding-tax amounts per withholding detail key and account. Their columns are
        /// cleared and rebuilt, so any table passed in is reshaped. PostToGL hands the filled
        /// tables on to the bank and withholding-tax posting.
        /// </summary>
        private GLTrans GetGLTrans(DataSet ds, DBSetting newDBSetting, DataTable paymentTable, DataTable bankCashTable, DataTable withholdingTaxableAccTable) {
            DataRow masterRow = ds.Tables[MasterTableName].Rows[0];
            String docType = masterRow["DocType"].ToString();
            String sourceType = masterRow["SourceType"].ToString();
            long sourceKey = Convert.ToInt64(masterRow["SourceKey"]);
            long glTrxId = Convert.ToInt64(masterRow["GLTrxID"]);
            GLTrans trans = new GLTrans(sourceType, sourceKey, glTrxId, newDBSetting);
            // Vouchers with another source type, and cancelled vouchers, get an empty transaction.
            // A voucher with no source type posts under its own DocType and DocKey; RS, PS, RU and
            // PU keep their source type and source key.
            if (sourceType.Length > 0 && sourceType != "RS" && sourceType != "PS" && sourceType != "RU" && sourceType != "PU") {
                return trans;
            }
            if (Convert.TextToBoolean(masterRow["Cancelled"])) {
                return trans;
            }
            if (sourceType.Length == 0) {
                sourceType = masterRow["DocType"].ToString();
                sourceKey = Convert.ToInt64(masterRow["DocKey"]);
            }

            trans = new GLTrans(sourceType, sourceKey, glTrxId, newDBSetting);

            // Every current payment line gets a zero LocalAmount row, so the matching loop can add
            // to it by DtlKey through Rows.Find.
            if (paymentTable == null) {
                paymentTable = new DataTable();
            }
            paymentTable.Columns.Clear();
            paymentTable.Columns.Add("DtlKey", typeof(long));
            paymentTable.Columns.Add("LocalAmount", typeof(decimal));
            paymentTable.PrimaryKey = new DataColumn[] { paymentTable.Columns["DtlKey"] };
            foreach (DataRow row in ds.Tables[PaymentTableName].Select("", "Seq", DataViewRowState.CurrentRows)) {
                DataRow newRow = paymentTable.NewRow();
                newRow["DtlKey"] = row["DtlKey"];
                newRow["LocalAmount"] = decimal.Zero;
                paymentTable.Rows.Add(newRow);
            }

            // Only detail lines whose account GL reports as a bank or cash account are tracked;
            // MatchPositiveRow and the matching loop adjust their local totals.
            if (bankCashTable != null) {
                bankCashTable.Columns.Clear();
                bankCashTable.Columns.Add("DtlKey", typeof(long));
                bankCashTable.Columns.Add("LocalAmount", typeof(decimal));
                bankCashTable.PrimaryKey = new DataColumn[] { bankCashTable.Columns["DtlKey"] };
                GL gl = GL.Create(newDBSetting);
                foreach (DataRow row in ds.Tables[DetailTableName].Select("", "Seq", DataViewRowState.CurrentRows)) {
                    if (gl.IsBankCashAccount(row["AccNo"].ToString())) {
                        DataRow newRow = bankCashTable.NewRow();
                        newRow["DtlKey"] = row["DtlKey"];
                        newRow["LocalAmount"] = decimal.Zero;
                        bankCashTable.Rows.Add(newRow);
                    }
                }
            }

            // Keyed on withholding detail key plus account, so one withholding amount split across
            // several posted accounts keeps a total per account.
            if (withholdingTaxableAccTable == null) {
                withholdingTaxableAccTable = new DataTable();
            }
            withholdingTaxableAccTable.Columns.Clear();
            withholdingTaxableAccTable.Columns.Add("DtlKey", typeof(long));
            withholdingTaxableAccTable.Columns.Add("TaxableAccNo", typeof(String));
            withholdingTaxableAccTable.Columns.Add("WithholdingTaxAmt", typeof(decimal));
            withholdingTaxableAccTable.PrimaryKey = new DataColumn[] { withholdingTaxableAccTable.Columns["DtlKey"], withholdingTaxableAccTable.Columns["TaxableAccNo"] };

            DateTime docDate = Convert.ToDateTime(masterRow["DocDate"]);
            // The tax date differs from DocDate only when the tax base currency code is 'MYR' and
            // TaxDate is set; comparing the two dates decides whether tax goes through the
            // deferred tax account.
            DateTime taxDate = myTaxBaseCurrencyCode == "MYR" && masterRow["TaxDate"] != DBNull.Value ? Convert.ToDateTime(masterRow["TaxDate"]) : Convert.ToDateTime(masterRow["DocDate"]);
            bool postDetailDesc = Convert.TextToBoolean(masterRow["PostDetailDesc"]);
            String dealWith = masterRow["DealWith"].ToString();
            String docNo = masterRow["DocNo"].ToString();

            DataTable withholdingTaxDocDtlTable = ds.Tables[WithholdingTaxDocDtlTableName];
            DataTable deltaWithholdingTaxTable = new DataTable();
            WithholdingTax.WithholdingTax withholdingTax = WithholdingTax.WithholdingTax.Create(newDBSetting);
            deltaWithholdingTaxTable.Columns.Clear();
            deltaWithholdingTaxTable.Columns.Add("DtlKey", typeof(long));
            deltaWithholdingTaxTable.Columns.Add("WithholdingTaxAcc", typeof(String));
            deltaWithholdingTaxTable.Columns.Add("WithholdingTaxAmt", typeof(decimal));
            deltaWithholdingTaxTable.PrimaryKey = new DataColumn[] { deltaWithholdingTaxTable.Columns["DtlKey"] };

            String currCode = masterRow["CurrencyCode"].ToString();
            decimal currencyRate = Convert.ToDecimal(masterRow["CurrencyRate"]);
            decimal toTaxCurrencyRate = Convert.ToDecimal(masterRow["ToTaxCurrencyRate"]);
            // Entry keys start at the value NewDEKey returns: dtlKey sits one below it and is
            // increased before each use. Example: NewDEKey gives 500, so the first entry pair uses
            // 500; after three pairs dtlKey is 502, and the closing call passes 2 to NewDEKey.
            long tempDtlKey = trans.NewDEKey();
            long dtlKey = tempDtlKey - 1;
            bool isDocDateSameWithTaxDate = docDate.CompareTo(taxDate) == 0;

            // Receipts use the deferred output tax account and payments the deferred input tax
            // account.
            String deferredTaxAccNo = String.Empty;
            GSTSettingCommand gstSetting = GSTSettingCommand.Create(newDBSetting);
            if (docType == "OR") {
                deferredTaxAccNo = gstSetting.GetGSTSettingInString(GSTSettingName.DeferredOutputTaxAccNo);
            } else {
                deferredTaxAccNo = gstSetting.GetGSTSettingInString(GSTSettingName.DeferredInputTaxAccNo);
            }

            // Regular postings are built when either date is on or after the actual data start
            // date; each entry below still checks its own date before being added.
            if (docDate >= myFiscalYear.ActualDataStartDate || taxDate >= myFiscalYear.ActualDataStartDate) {
                DataTable tempDetailTable = ReorganizeDetailTable2(docType, ds.Tables[DetailTableName], ds.Tables[ImportedGoodsDetailTableName], newDBSetting, currencyRate, toTaxCurrencyRate, currCode, docDate);

                DataRow[] paymentRows = ds.Tables[PaymentTableName].Select("", "Seq", DataViewRowState.CurrentRows);
                // The first current payment line supplies the payment method used when netting
                // negative lines, so at least one current payment row is expected here.
                PaymentMethodEntity paymentMethodEntity = myGLHelper.GetPaymentMethodEntity(paymentRows[0]["PaymentMethod"].ToString());

                // Negative posting rows are offset against positive rows before payments are
                // matched. The scan starts at the row just above and walks up to row 0, then jumps
                // below the negative row and walks down. Example: for the row at index 2 of five,
                // rows 1, 0, 3 and 4 are tried in turn, stopping once the amount reaches zero. A
                // negative first row starts at index -1, so neither pass runs for it.
                for (int detailIndex = 0; detailIndex < tempDetailTable.Rows.Count; detailIndex++) {
                    DataRow row = tempDetailTable.Rows[detailIndex];
                    decimal amount = Convert.ToDecimal(row["Amount"]);
                    if (amount < decimal.Zero) {
                        for (int prevIndex = detailIndex - 1; prevIndex >= 0 && prevIndex < tempDetailTable.Rows.Count && amount < decimal.Zero; ) {
                            DataRow prevRow = tempDetailTable.Rows[prevIndex];
                            MatchPositiveRow(bankCashTable, docType, trans, ref dtlKey, docDate, taxDate, postDetailDesc, dealWith, docNo, tempDetailTable, currCode, isDocDateSameWithTaxDate, deferredTaxAccNo, paymentMethodEntity, row, prevRow, paymentRows[0], ref amount, false, currencyRate);

                            if (prevIndex == 0) {
                                prevIndex = detailIndex; // swap top with bottom in good order
                            }
                            if (prevIndex < detailIndex) {
                                prevIndex--;
                            } else {
                                prevIndex++;
                            }
                        }

                        //deal with scenario which has more detail entries that its match tax detail entry hasn't been tested 
                        if (amount < decimal.Zero) {
                            // This second pass also lets positive tax rows take the rest, which
                            // the first pass skips.
                            for (int prevIndex = detailIndex - 1; prevIndex >= 0 && prevIndex < tempDetailTable.Rows.Count && amount < decimal.Zero; ) {
                                DataRow prevRow = tempDetailTable.Rows[prevIndex];
                                MatchPositiveRow(bankCashTable, docType, trans, ref dtlKey, docDate, taxDate, postDetailDesc, dealWith, docNo, tempDetailTable, currCode, isDocDateSameWithTaxDate, deferredTaxAccNo, paymentMethodEntity, row, prevRow, paymentRows[0], ref amount, true, currencyRate);

                                if (prevIndex == 0) {
                                    prevIndex = detailIndex; // swap top with bottom in good order
                                }
                                if (prevIndex < detailIndex) {
                                    prevIndex--;
                                } else {
                                    prevIndex++;
                                }
                            }
                        }
                        // Whatever could not be offset stays on the row; rows left at zero are
                        // dropped next.
                        row["Amount"] = amount;
                        row.EndEdit();
                    }
                }

                // Walking backwards keeps indexes valid while rows are deleted, and AcceptChanges
                // removes the deleted rows so the matching loop indexes only live rows.
                for (int detailIndex = tempDetailTable.Rows.Count - 1; detailIndex >= 0; detailIndex--) {
                    DataRow row = tempDetailTable.Rows[detailIndex];
                    if (Convert.ToDecimal(row["Amount"]) == decimal.Zero) {
                        row.Delete();
                    }
                }
                tempDetailTable.AcceptChanges();

                int detailRowIndex = -1;
                int paymentRowIndex = -1;
                decimal detailRowAmt = decimal.Zero;
                decimal paymentRowAmt = decimal.Zero;
                decimal detailRowLocalAmt = decimal.Zero;
                deltaWithholdingTaxTable.Clear();

                // Matches posting rows against payment lines like two queues: each step posts the
                // smaller of the current detail remainder and the current payment remainder.
                // Example: rows of 100 and 50 against payments of 120 and 30 post 100, then 20 and
                // 30 on the second row. Withholding tax attached to a payment line is queued
                // behind its amount and, once that amount is used up, is matched against the
                // withholding-tax account instead of the bank account.
                while (detailRowIndex < tempDetailTable.Rows.Count - 1 || paymentRowIndex < paymentRows.Length - 1 || deltaWithholdingTaxTable.Rows.Count > 0) {
                    // Moves to the next detail row only once the current remainder is zero.
                    while (detailRowAmt == decimal.Zero && detailRowIndex < tempDetailTable.Rows.Count - 1) {
                        detailRowAmt = Convert.ToDecimal(tempDetailTable.Rows[++detailRowIndex]["Amount"]);
                        detailRowLocalAmt = Convert.ToDecimal(tempDetailTable.Rows[detailRowIndex]["LocalAmount"]);
                    }
                    // The next payment line is taken only when the current one is used up and no
                    // withholding tax is still pending, so all tax queued for a line is matched
                    // before moving on. Its non-zero withholding amounts are queued by
                    // TaxDocDtlKey, each key at most once.
                    while (paymentRowAmt == decimal.Zero && deltaWithholdingTaxTable.Rows.Count == 0 && paymentRowIndex < paymentRows.Length - 1) {
                        DataRow paymentRow = paymentRows[++paymentRowIndex];
                        paymentRowAmt = Convert.ToDecimal(paymentRow["PaymentAmt"]);

                        //WHT
                        foreach (DataRow withholdingTaxDocDtlRow in withholdingTaxDocDtlTable.AsEnumerable().Where(x => x.RowState != DataRowState.Deleted && x.Field<long>("DtlKey") == Convert.ToInt64(paymentRow["DtlKey"])).ToList()) {
                            decimal withholdingTaxValue = Convert.ToDecimal(withholdingTaxDocDtlRow["WithholdingTax"]);
                            if (withholdingTaxValue != decimal.Zero) {
                                long taxDocDtlKey = Convert.ToInt64(withholdingTaxDocDtlRow["TaxDocDtlKey"]);
                                String taxCode = withholdingTaxDocDtlRow["WithholdingTaxCode"].ToString();
                                String taxAcc = withholdingTax.GetWithholdingTaxAccount(taxCode);

                                if (deltaWithholdingTaxTable.Rows.Find(taxDocDtlKey) == null) {
                                    DataRow drow = deltaWithholdingTaxTable.NewRow();
                                    drow["DtlKey"] = taxDocDtlKey;
                                    drow["WithholdingTaxAcc"] = taxAcc;
                                    drow["WithholdingTaxAmt"] = withholdingTaxValue;
                                    deltaWithholdingTaxTable.Rows.Add(drow);
                                }
                            }
                        }
                    }

                    if (detailRowIndex >= 0 && detailRowIndex < tempDetailTable.Rows.Count && paymentRowIndex >= 0 && paymentRowIndex < paymentRows.Length) {
                        DataRow detailRow = tempDetailTable.Rows[detailRowIndex];
                        DataRow paymentRow = paymentRows[paymentRowIndex];
                        // matchTab true means the step is paid from the payment amount through the
                        // bank account; false means it is paid from the first pending
                        // withholding-tax row through that row's tax account.
                        bool matchTab = paymentRowAmt != decimal.Zero || (paymentRowAmt == decimal.Zero && deltaWithholdingTaxTable.Rows.Count == 0);
                        decimal amount = decimal.Zero;
                        decimal localAmount = decimal.Zero;
                        paymentMethodEntity = myGLHelper.GetPaymentMethodEntity(paymentRow["PaymentMethod"].ToString());
                        String bankAcc = paymentMethodEntity.BankAccount;

                        long withholdingTaxableDtlKey = 0;

                        if (matchTab) {
                            amount = detailRowAmt <= paymentRowAmt ? detailRowAmt : paymentRowAmt;
                            // When the detail remainder is used up in full, its remaining local
                            // amount is taken, so any rounding difference lands on the last piece.
                            // Example: detail 100 at local 333.33 with rate 3.3333 against a
                            // payment of 60 gives round(60 × 3.3333) = 200.00, leaving 133.33 for
                            // the next piece.
                            localAmount = detailRowAmt <= paymentRowAmt ? detailRowLocalAmt : myDecimalSetting.RoundCurrency(paymentRowAmt * Convert.ToDecimal(detailRow["HomeRate"]));
                        } else {
                            if (deltaWithholdingTaxTable.Rows.Count > 0) {
                                decimal deltaWithHoldingTaxAmt = Convert.ToDecimal(deltaWithholdingTaxTable.Rows[0]["WithholdingTaxAmt"]);
                                amount = detailRowAmt <= deltaWithHoldingTaxAmt ? detailRowAmt : deltaWithHoldingTaxAmt;
                                localAmount = detailRowAmt <= deltaWithHoldingTaxAmt ? detailRowLocalAmt : myDecimalSetting.RoundCurrency(deltaWithHoldingTaxAmt * Convert.ToDecimal(detailRow["HomeRate"]));
                                bankAcc = deltaWithholdingTaxTable.Rows[0]["WithholdingTaxAcc"].ToString();
                                withholdingTaxableDtlKey = Convert.ToInt64(deltaWithholdingTaxTable.Rows[0]["DtlKey"]);
                            }
                        }

                        decimal fAmt = amount;
                        decimal fLocalAmt = localAmount;
                        // Receipts post with the opposite sign to payments in this block.
                        if (docType == "OR") {
                            fAmt = -fAmt;
                            fLocalAmt = -fLocalAmt;
                        }

                        decimal homeRate = Convert.ToDecimal(detailRow["HomeRate"]);
                        bool isTaxAccount = Convert.ToBoolean(detailRow["IsTaxAccount"]);
                        String detailAccNo = detailRow["AccNo"].ToString();
                        // When DocDate and the tax date differ, tax rows post first to the
                        // deferred tax account; the double entry further down moves them to the
                        // real tax account on the tax date.
                        if (!isDocDateSameWithTaxDate) {
                            if (isTaxAccount) {
                                detailAccNo = deferredTaxAccNo;
                            }
                        }

                        // Each step gives two single entries under one key, the detail account
                        // against the bank or withholding-tax account and the reverse, so they
                        // balance; the bank side uses the payment line's ToBankRate and carries no
                        // tax type.
                        if (docDate >= myFiscalYear.ActualDataStartDate) {
                            dtlKey++;
                            trans.AddSingleEntry(dtlKey, detailAccNo, bankAcc, paymentMethodEntity.JournalType, detailRow["ProjNo"], detailRow["DeptNo"], currCode, Convert.ToDecimal(detailRow["ToAccountRate"]), homeRate, fAmt, fLocalAmt, docDate, postDetailDesc ? detailRow["Description"].ToString() : dealWith, docNo, paymentRow["ChequeNo"].ToString(), detailRow["TaxType"].ToString(), Convert.ToInt64(detailRow["SourceDtlKey"]));
                            trans.AddSingleEntry(dtlKey, bankAcc, detailAccNo, paymentMethodEntity.JournalType, detailRow["ProjNo"], detailRow["DeptNo"], currCode, Convert.ToDecimal(paymentRow["ToBankRate"]), homeRate, -fAmt, -fLocalAmt, docDate, dealWith, docNo, paymentRow["ChequeNo"].ToString(), null, Convert.ToInt64(detailRow["SourceDtlKey"]));
                        }

                        // create deferred tax
                        if (!isDocDateSameWithTaxDate) {
                            if (isTaxAccount) {
                                dtlKey++;
                                trans.AddDoubleEntry(dtlKey, detailRow["AccNo"].ToString(), detailAccNo, paymentMethodEntity.JournalType, detailRow["ProjNo"], detailRow["DeptNo"], currCode, Convert.ToDecimal(detailRow["ToAccountRate"]), Convert.ToDecimal(detailRow["ToAccountRate"]), homeRate, fAmt, fLocalAmt, taxDate, postDetailDesc ? detailRow["Description"].ToString() : dealWith, docNo, paymentRow["ChequeNo"].ToString(), null, Convert.ToInt64(detailRow["SourceDtlKey"]));
                            }
                        }

                        // Only bank-paid pieces add to the payment line's local total, the figure
                        // PostToBankTrans uses when the bank rate equals the document rate.
                        DataRow tRow = paymentTable.Rows.Find(Convert.ToInt64(paymentRow["DtlKey"]));
                        if (matchTab && tRow != null) {
                            tRow["LocalAmount"] = Convert.ToDecimal(tRow["LocalAmount"]) + localAmount;
                        }

                        // A bank or cash detail account has its local total lowered by the matched
                        // local amount.
                        if (bankCashTable != null) {
                            tRow = bankCashTable.Rows.Find(Convert.ToInt64(detailRow["DtlKey"]));
                            if (tRow != null) {
                                tRow["LocalAmount"] = Convert.ToDecimal(tRow["LocalAmount"]) - localAmount;
                            }
                        }

                        // Withholding-tax pieces are summed per withholding detail key and posted
                        // account, in document currency, for PostToWithholdingTaxTrans to split
                        // the taxable amount.
                        if (withholdingTaxableDtlKey != 0) {
                            DataRow withholdingTaxableRow = withholdingTaxableAccTable.Rows.Find(new Object [] {withholdingTaxableDtlKey, detailAccNo});
                            if (withholdingTaxableRow == null) {
                                DataRow newRow = withholdingTaxableAccTable.NewRow();
                                newRow["DtlKey"] = withholdingTaxableDtlKey;
                                newRow["TaxableAccNo"] = detailAccNo;
                                newRow["WithholdingTaxAmt"] = amount;
                                withholdingTaxableAccTable.Rows.Add(newRow);
                            } else {
                                withholdingTaxableRow["WithholdingTaxAmt"] = Convert.ToDecimal(withholdingTaxableRow["WithholdingTaxAmt"]) + amount;
                            }
                        }

                        // The matched amount comes off both queues. A withholding-tax row that
                        // reaches zero is deleted; since it was never accepted it leaves the
                        // table, letting the next payment line be read.
                        detailRowAmt -= amount;
                        if (matchTab) {
                            paymentRowAmt -= amount;
                        } else {
                            DataRow deltaWithholdingTaxRow = deltaWithholdingTaxTable.Rows.Find(withholdingTaxableDtlKey);
                            if (deltaWithholdingTaxRow != null) {
                                decimal deltaWithHoldingTaxAmt = Convert.ToDecimal(deltaWithholdingTaxRow["WithholdingTaxAmt"]) - amount;
                                if (deltaWithHoldingTaxAmt != decimal.Zero) {
                                    deltaWithholdingTaxRow["WithholdingTaxAmt"] = deltaWithHoldingTaxAmt;
                                } else {
                                    deltaWithholdingTaxRow.Delete();
                                }
                            }
                        }
                        detailRowLocalAmt -= localAmount;
                    }
                }

                // create charges
                if (docDate >= myFiscalYear.ActualDataStartDate) {
                    foreach (DataRow paymentRow in paymentRows) {
                        decimal charges = myDecimalSetting.RoundCurrency(paymentRow["BankCharge"]);
                        decimal chargesRate = myDecimalSetting.RoundCurrencyRate(currencyRate / Convert.ToDecimal(paymentRow["ToBankRate"]));
                        String taxType = paymentRow["BankChargeTaxType"].ToString();
                        decimal taxRate = decimal.Zero;
                        if (taxType.Length > 0) {
                            taxRate = Convert.ToDecimal(paymentRow["BankChargeTaxRate"]);
                        }

                        paymentMethodEntity = myGLHelper.GetPaymentMethodEntity(paymentRow["PaymentMethod"].ToString());

                        if (charges > decimal.Zero) {
                            dtlKey++;
                            trans.AddSingleEntry(dtlKey, paymentMethodEntity.BankAccount, paymentMethodEntity.BankChargeAccount, paymentMethodEntity.JournalType, paymentRow["BankChargeProjNo"], paymentRow["BankChargeDeptNo"], paymentMethodEntity.CurrencyCode, decimal.One, chargesRate, -charges, docDate, "BANK CHARGES", docNo, paymentRow["ChequeNo"].ToString(), null, Convert.ToInt64(paymentRow["DtlKey"]));
                            trans.AddSingleEntry(dtlKey, paymentMethodEntity.BankChargeAccount, paymentMethodEntity.BankAccount, paymentMethodEntity.JournalType, paymentRow["BankChargeProjNo"], paymentRow["BankChargeDeptNo"], paymentMethodEntity.CurrencyCode, chargesRate, chargesRate, charges, docDate, dealWith, docNo, paymentRow["ChequeNo"].ToString(), taxType, Convert.ToInt64(paymentRow["DtlKey"]));
                        }

                        // Bank-charge tax needs both a tax type and a positive amount. It goes to
                        // the tax account, or to the bank-charge account when the tax type uses
                        // the transaction account, and through the deferred tax account when the
                        // dates differ, with a second entry on the tax date moving it on.
                        decimal taxAmount = Convert.ToDecimal(paymentRow["BankChargeTax"]);
                        if (taxType.Length > 0 && taxAmount > decimal.Zero) {
                            String taxAccount = myTaxTypeHelper.GetTaxAccount(taxType);
                            if (myTaxTypeHelper.GetUseTransactionTaxAccount(taxType)) {
                                taxAccount = paymentMethodEntity.BankChargeAccount;
                            }

                            dtlKey++;
                            trans.AddDoubleEntry(dtlKey, paymentMethodEntity.BankAccount, isDocDateSameWithTaxDate ? taxAccount : deferredTaxAccNo, paymentMethodEntity.JournalType, paymentRow["BankChargeProjNo"], paymentRow["BankChargeDeptNo"], paymentMethodEntity.CurrencyCode, decimal.One, chargesRate, chargesRate, -taxAmount, docDate, "BANK CHARGES TAX", dealWith, docNo, paymentRow["ChequeNo"].ToString(), null, Convert.ToInt64(paymentRow["DtlKey"]));

                            if (!isDocDateSameWithTaxDate) {
                                dtlKey++;
                                trans.AddDoubleEntry(dtlKey, deferredTaxAccNo, taxAccount, paymentMethodEntity.JournalType, paymentRow["BankChargeProjNo"], paymentRow["BankChargeDeptNo"], paymentMethodEntity.CurrencyCode, decimal.One, chargesRate, chargesRate, -taxAmount, taxDate, "BANK CHARGES TAX", dealWith, docNo, paymentRow["ChequeNo"].ToString(), null, Convert.ToInt64(paymentRow["DtlKey"]));
                            }
                        }
                    }
                }
            }

            // Payment lines flagged IsRCHQ 'T' get reversing entries dated RCHQDate, built from
            // the returned-cheque rows with the same queue matching. Signs are flipped for 'PV'
            // rather than 'OR', the reverse of the regular block, and the description comes from
            // the registry.
            DataRow[] rows = ds.Tables[PaymentTableName].Select("IsRCHQ='T'", "Seq", DataViewRowState.CurrentRows);
            deltaWithholdingTaxTable.Clear();
            if (rows.Length > 0) {
                DataTable tempDetailTable = ReorganizeDetailTableForRCHQ(docType, ds.Tables[DetailTableName], ds.Tables[ImportedGoodsDetailTableName], newDBSetting, currencyRate, toTaxCurrencyRate, currCode, docDate);
                int detailRowIndex = -1;
                int paymentRowIndex = -1;
                decimal detailRowAmt = decimal.Zero;
                decimal paymentRowAmt = decimal.Zero;
                decimal detailRowLocalAmt = decimal.Zero;
                String desc = DBRegistry.Create(newDBSetting).GetString(new RegistryID.Misc.RCHQDescriptionID());
                while (detailRowIndex < tempDetailTable.Rows.Count - 1 || paymentRowIndex < rows.Length - 1 || deltaWithholdingTaxTable.Rows.Count > 0) {
                    while (detailRowAmt == decimal.Zero && detailRowIndex < tempDetailTable.Rows.Count - 1) {
                        detailRowAmt = Convert.ToDecimal(tempDetailTable.Rows[++detailRowIndex]["Amount"]);
                        detailRowLocalAmt = Convert.ToDecimal(tempDetailTable.Rows[detailRowIndex]["LocalAmount"]);
                    }
                    while (paymentRowAmt == decimal.Zero && deltaWithholdingTaxTable.Rows.Count == 0 && paymentRowIndex < rows.Length - 1) {
                        DataRow paymentRow = rows[++paymentRowIndex];
                        paymentRowAmt = Convert.ToDecimal(paymentRow["PaymentAmt"]);

                        //WHT
                        foreach (DataRow withholdingTaxDocDtlRow in withholdingTaxDocDtlTable.AsEnumerable().Where(x => x.RowState != DataRowState.Deleted && x.Field<long>("DtlKey") == Convert.ToInt64(paymentRow["DtlKey"])).ToList()) {
                            decimal withholdingTaxValue = Convert.ToDecimal(withholdingTaxDocDtlRow["WithholdingTax"]);
                            if (withholdingTaxValue != decimal.Zero) {
                                long taxDocDtlKey = Convert.ToInt64(withholdingTaxDocDtlRow["TaxDocDtlKey"]);
                                String taxCode = withholdingTaxDocDtlRow["WithholdingTaxCode"].ToString();
                                String taxAcc = withholdingTax.GetWithholdingTaxAccount(taxCode);

                                if (deltaWithholdingTaxTable.Rows.Find(taxDocDtlKey) == null) {
                                    DataRow drow = deltaWithholdingTaxTable.NewRow();
                                    drow["DtlKey"] = taxDocDtlKey;
                                    drow["WithholdingTaxAcc"] = taxAcc;
                                    drow["WithholdingTaxAmt"] = withholdingTaxValue;
                                    deltaWithholdingTaxTable.Rows.Add(drow);
                                }
                            }
                        }
                    }

                    if (detailRowIndex >= 0 && detailRowIndex < tempDetailTable.Rows.Count && paymentRowIndex >= 0 && paymentRowIndex < rows.Length) {
                        DataRow detailRow = tempDetailTable.Rows[detailRowIndex];
                        DataRow paymentRow = rows[paymentRowIndex];
                        bool matchTab = paymentRowAmt != decimal.Zero || (paymentRowAmt == decimal.Zero && deltaWithholdingTaxTable.Rows.Count == 0);
                        decimal amount = decimal.Zero;
                        decimal localAmount = decimal.Zero;
                        PaymentMethodEntity paymentMethodEntity = myGLHelper.GetPaymentMethodEntity(paymentRow["PaymentMethod"].ToString());
                        String bankAcc = paymentMethodEntity.BankAccount;
                        long withholdingTaxableDtlKey = 0;

                        if (matchTab) {
                            amount = detailRowAmt <= paymentRowAmt ? detailRowAmt : paymentRowAmt;
                            localAmount = detailRowAmt <= paymentRowAmt ? detailRowLocalAmt : myDecimalSetting.RoundCurrency(paymentRowAmt * Convert.ToDecimal(detailRow["HomeRate"]));
                        } else {
                            if (deltaWithholdingTaxTable.Rows.Count > 0) {
                                decimal deltaWithHoldingTaxAmt = Convert.ToDecimal(deltaWithholdingTaxTable.Rows[0]["WithholdingTaxAmt"]);
                                amount = detailRowAmt <= deltaWithHoldingTaxAmt ? detailRowAmt : deltaWithHoldingTaxAmt;
                                localAmount = detailRowAmt <= deltaWithHoldingTaxAmt ? detailRowLocalAmt : myDecimalSetting.RoundCurrency(deltaWithHoldingTaxAmt * Convert.ToDecimal(detailRow["HomeRate"]));
                                bankAcc = deltaWithholdingTaxTable.Rows[0]["WithholdingTaxAcc"].ToString();
                                withholdingTaxableDtlKey = Convert.ToInt64(deltaWithholdingTaxTable.Rows[0]["DtlKey"]);
                            }
                        }

                        decimal fAmt = amount;
                        decimal fLocalAmt = localAmount;
                        if (docType == "PV") {
                            fAmt = -fAmt;
                            fLocalAmt = -fLocalAmt;
                        }

                        DateTime rchqDate = Convert.ToDateTime(paymentRow["RCHQDate"]);
                        // Entries are made only for cheque dates on or after the actual data start
                        // date; amounts are consumed from the queues either way.
                        if (rchqDate >= myFiscalYear.ActualDataStartDate) {
                            dtlKey++;

                            decimal homeRate = Convert.ToDecimal(detailRow["HomeRate"]);

                            trans.AddSingleEntry(
                                dtlKey,
                                detailRow["AccNo"].ToString(),
                                bankAcc,
                                paymentMethodEntity.JournalType,
                                detailRow["ProjNo"],
                                detailRow["DeptNo"],
                                currCode,
                                Convert.ToDecimal(detailRow["ToAccountRate"]),
                                homeRate,
                                fAmt,
                                fLocalAmt,
                                rchqDate,
                                desc,
                                docNo,
                                paymentRow["ChequeNo"].ToString(),
                                null,
                                Convert.ToInt64(detailRow["SourceDtlKey"]));
                            trans.AddSingleEntry(
                                dtlKey,
                                bankAcc,
                                detailRow["AccNo"].ToString(),
                                paymentMethodEntity.JournalType,
                                detailRow["ProjNo"],
                                detailRow["DeptNo"],
                                currCode,
                                Convert.ToDecimal(paymentRow["ToBankRate"]),
                                homeRate,
                                -fAmt,
                                -fLocalAmt,
                                rchqDate,
                                desc,
                                docNo,
                                paymentRow["ChequeNo"].ToString(),
                                null,
                                Convert.ToInt64(detailRow["SourceDtlKey"])
                            );
                        }
                        detailRowAmt -= amount;
                        if (matchTab) {
                            paymentRowAmt -= amount;
                        } else {
                            DataRow deltaWithholdingTaxRow = deltaWithholdingTaxTable.Rows.Find(withholdingTaxableDtlKey);
                            if (deltaWithholdingTaxRow != null) {
                                decimal deltaWithHoldingTaxAmt = Convert.ToDecimal(deltaWithholdingTaxRow["WithholdingTaxAmt"]) - amount;
                                if (deltaWithHoldingTaxAmt != decimal.Zero) {
                                    deltaWithholdingTaxRow["WithholdingTaxAmt"] = deltaWithHoldingTaxAmt;
                                } else {
                                    deltaWithholdingTaxRow.Delete();
                                }
                            }
                        }

                        detailRowLocalAmt -= localAmount;
                    }
                }
            }

            // Passes NewDEKey the count of keys used beyond the first one it returned.
            if (dtlKey - tempDtlKey > 0) {
                trans.NewDEKey((uint)(dtlKey - tempDtlKey));
            }

            return trans;
        }

        /// <summary>
        /// Offsets part or all of a negative posting row against one positive row. The matched
        /// amount is the smaller of the positive amount and the negative amount's size; its local
        /// part is prorated from the negative row's Amount and LocalAmount, which the caller writes
        /// back only after both passes. Example: a row of -30 with local -90 against a row of 50
        /// matches 30 with local round(30 ÷ -30 × -90) = 90, leaving 20 on the other row and zero
        /// on the negative one.
        /// </summary>
        private void MatchPositiveRow(DataTable bankCashTable, String docType, GLTrans trans, ref long deKey, DateTime docDate, DateTime taxDate, bool postDetailDesc, String dealWith, String docNo, DataTable tempDetailTable, String currCode, bool isDocDateSameWithTaxDate, String deferredTaxAccNo, PaymentMethodEntity paymentMethodEntity, DataRow row, DataRow prevRow, DataRow paymentRow, ref decimal amount, bool matchTaxAccountRow, decimal currRate) {
            decimal rowAmount = Convert.ToDecimal(row["Amount"]);
            decimal rowLocalAmount = Convert.ToDecimal(row["LocalAmount"]);
            decimal prevAmount = Convert.ToDecimal(prevRow["Amount"]);
            decimal prevLocalAmount = Convert.ToDecimal(prevRow["LocalAmount"]);
            bool prevIsTaxAccount = Convert.ToBoolean(prevRow["IsTaxAccount"]);
            if (prevAmount > decimal.Zero) {
                // Positive tax rows take part only in the second pass; rows that are not positive
                // are never matched.
                if (matchTaxAccountRow || !prevIsTaxAccount) {
                    decimal matchAmount = prevAmount < -amount ? prevAmount : -amount;
                    decimal matchLocalAmount = myDecimalSetting.RoundCurrency(matchAmount / rowAmount * rowLocalAmount);
                    decimal fAmt;
                    decimal fLocalAmt;
                    // Receipts post with reversed sign so both document types build their entries
                    // from one set of calls.
                    if (docType == "OR") {
                        fAmt = -matchAmount;
                        fLocalAmt = -matchLocalAmount;
                    } else {
                        fAmt = matchAmount;
                        fLocalAmt = matchLocalAmount;
                    }

                    decimal prevToAccountRate = Convert.ToDecimal(prevRow["ToAccountRate"]);
                    decimal toAccountRate = Convert.ToDecimal(row["ToAccountRate"]);
                    decimal homeRate = Convert.ToDecimal(prevRow["HomeRate"]);
                    bool isTaxAccount = Convert.ToBoolean(row["IsTaxAccount"]);
                    String prevAccNo = prevRow["AccNo"].ToString();
                    String accNo = row["AccNo"].ToString();
                    bool negativeKOPayment = Convert.TextToBoolean(row["NegativeKOPayment"]);
                    // With differing dates, whichever side is a tax row posts to the deferred tax
                    // account and is moved to its real account by the double entries below.
                    if (!isDocDateSameWithTaxDate) {
                        if (prevIsTaxAccount) {
                            prevAccNo = deferredTaxAccNo;
                        }
                        if (isTaxAccount) {
                            accNo = deferredTaxAccNo;
                        }
                    }

                    if (docDate >= myFiscalYear.ActualDataStartDate) {
                        // Lines flagged NegativeKOPayment are routed through the bank account,
                        // giving two balanced pairs, one per line; other lines are netted
                        // directly, account against account, without a cheque number.
                        if (negativeKOPayment) {
                            deKey++;
                            trans.AddSingleEntry(deKey, prevAccNo, paymentMethodEntity.BankAccount, paymentMethodEntity.JournalType, prevRow["ProjNo"], prevRow["DeptNo"], currCode, prevToAccountRate, homeRate, fAmt, fLocalAmt, docDate, postDetailDesc ? prevRow["Description"].ToString() : dealWith, docNo, paymentRow["ChequeNo"].ToString(), prevRow["TaxType"].ToString(), Convert.ToInt64(prevRow["SourceDtlKey"]));
                            trans.AddSingleEntry(deKey, paymentMethodEntity.BankAccount, prevAccNo, paymentMethodEntity.JournalType, prevRow["ProjNo"], prevRow["DeptNo"], currCode, Convert.ToDecimal(paymentRow["ToBankRate"]), homeRate, -fAmt, -fLocalAmt, docDate, dealWith, docNo, paymentRow["ChequeNo"].ToString(), null, Convert.ToInt64(prevRow["SourceDtlKey"]));

                            deKey++;
                            trans.AddSingleEntry(deKey, accNo, paymentMethodEntity.BankAccount, paymentMethodEntity.JournalType, row["ProjNo"], row["DeptNo"], currCode, toAccountRate, homeRate, -fAmt, -fLocalAmt, docDate, postDetailDesc ? row["Description"].ToString() : dealWith, docNo, paymentRow["ChequeNo"].ToString(), row["TaxType"].ToString(), Convert.ToInt64(row["SourceDtlKey"]));
                            trans.AddSingleEntry(deKey, paymentMethodEntity.BankAccount, accNo, paymentMethodEntity.JournalType, row["ProjNo"], row["DeptNo"], currCode, Convert.ToDecimal(paymentRow["ToBankRate"]), homeRate, fAmt, fLocalAmt, docDate, dealWith, docNo, paymentRow["ChequeNo"].ToString(), null, Convert.ToInt64(row["SourceDtlKey"]));
                        } else {
                            deKey++;
                            trans.AddSingleEntry(deKey, prevAccNo, accNo, paymentMethodEntity.JournalType, prevRow["ProjNo"], prevRow["DeptNo"], currCode, prevToAccountRate, homeRate, fAmt, fLocalAmt, docDate, postDetailDesc ? prevRow["Description"].ToString() : dealWith, docNo, "", prevRow["TaxType"].ToString(), Convert.ToInt64(prevRow["SourceDtlKey"]));
                            trans.AddSingleEntry(deKey, accNo, prevAccNo, paymentMethodEntity.JournalType, row["ProjNo"], row["DeptNo"], currCode, toAccountRate, homeRate, -fAmt, -fLocalAmt, docDate, postDetailDesc ? row["Description"].ToString() : dealWith, docNo, "", row["TaxType"].ToString(), Convert.ToInt64(row["SourceDtlKey"]));
                        }
                    }

                    // create deferred tax
                    if (!isDocDateSameWithTaxDate) {
                        if (prevIsTaxAccount) {
                            deKey++;
                            trans.AddDoubleEntry(deKey, prevRow["AccNo"].ToString(), prevAccNo, paymentMethodEntity.JournalType, prevRow["ProjNo"], prevRow["DeptNo"], currCode, prevToAccountRate, prevToAccountRate, homeRate, fAmt, fLocalAmt, taxDate, postDetailDesc ? prevRow["Description"].ToString() : dealWith, docNo, "", null, Convert.ToInt64(prevRow["SourceDtlKey"]));
                        }
                        if (isTaxAccount) {
                            deKey++;
                            trans.AddDoubleEntry(deKey, row["AccNo"].ToString(), accNo, paymentMethodEntity.JournalType, row["ProjNo"], row["DeptNo"], currCode, toAccountRate, toAccountRate, homeRate, -fAmt, -fLocalAmt, taxDate, postDetailDesc ? row["Description"].ToString() : dealWith, docNo, "", null, Convert.ToInt64(row["SourceDtlKey"]));
                        }
                    }

                    // Bank or cash detail accounts on either side have their local totals moved by
                    // the signed local amount.
                    if (bankCashTable != null) {
                        DataRow tRow = bankCashTable.Rows.Find(Convert.ToInt64(prevRow["DtlKey"]));
                        if (tRow != null) {
                            tRow["LocalAmount"] = Convert.ToDecimal(tRow["LocalAmount"]) + fLocalAmt;
                        }
                        tRow = bankCashTable.Rows.Find(Convert.ToInt64(row["DtlKey"]));
                        if (tRow != null) {
                            tRow["LocalAmount"] = Convert.ToDecimal(tRow["LocalAmount"]) - fLocalAmt;
                        }
                    }

                    // The positive row keeps what is left, while the caller's amount moves toward
                    // zero and is written back by the caller.
                    prevAmount -= matchAmount;
                    amount += matchAmount;
                    prevLocalAmount -= matchLocalAmount;
                    prevRow["Amount"] = prevAmount;
                    prevRow["LocalAmount"] = prevLocalAmount;
                    prevRow.EndEdit();
                }
            }
        }

        /// <summary>
        /// Returns 0 for a deleted master row. Vouchers posting under their own type or RS, PS, RU,
        /// PU get a GLTrxID from the registry counter the first time one is needed; an existing ID
        /// is kept, so reposting reuses it.
        /// </summary>
        protected long GenerateGLTrxID(DataSet ds, DBSetting dbSetting) {
            DataRow masterRow = ds.Tables[MasterTableName].Rows[0];
            if (masterRow.RowState == DataRowState.Deleted) {
                return 0;
            }

            String sourceType = masterRow["SourceType"].ToString();
            if (sourceType.Length == 0 || sourceType == "RS" || sourceType == "PS" || sourceType == "RU" || sourceType == "PU") {
                if (masterRow["GLTrxID"] == DBNull.Value) {
                    masterRow["GLTrxID"] = DBRegistry.Create(dbSetting).IncOne(new RegistryID.PrimaryKeyID.GLTrxID());
                }
            }

            return Convert.ToInt64(masterRow["GLTrxID"]);
        }

        /// <summary>
        /// Applies only to vouchers without a source type. When a GLTrxID exists, a row with the
        /// user, type, key and a zipped XML snapshot of the DataSet is inserted into GLTrxIDTrash,
        /// flagged 'T' in Compressed. Any failure is written to the error log with a timestamp and
        /// not rethrown, so the calling operation carries on.
        /// </summary>
        protected void PostGLTrxIDTrash(DataSet ds, DBSetting dbSetting) {
            DataRow masterRow = ds.Tables[MasterTableName].Rows[0];
            if (masterRow["SourceType"].ToString().Length > 0) {
                return;
            }
            try {
                if (masterRow["GLTrxID"] != DBNull.Value) {
                    dbSetting.ExecuteNonQuery("INSERT INTO [GLTrxIDTrash] (GLTrxID, UserID, DocType, DocKey, SourceData, Compressed) VALUES (?, ?, ?, ?, ?, ?)",
                        Convert.ToInt64(masterRow["GLTrxID"]),
                        myUserAuthentication.LoginUserID,
                        masterRow["DocType"].ToString(),
                        Convert.ToInt64(masterRow["DocKey"]),
                        SerializeGLTrxIDTrashSourceDataViaMemory(ds),
                        "T");
                }
            } catch (Exception ex) {
                ErrorLog.WriteMessage(Localizer.GetString(CashBookStringId.ErrorMsg_ExceptionInsertingRecordInGLTrxIDTrash,
                    DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff"), masterRow["GLTrxID"].ToString(), ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// Binary-formatter form of the DataSet; DeserializeGLTrxIDTrashData reads it back through
        /// the restricting binder.
        /// </summary>
        protected byte[] SerializeGLTrxIDTrashData(DataSet ds) {
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter format = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            format.Serialize(stream, ds);
            return stream.GetBuffer();
        }

        /// <summary>
        /// Writes the DataSet as XML with its schema, then zips it with SharpZipLib as one entry
        /// named 'data', in 10240-byte chunks. Example: 25000 bytes of XML are written as 10240,
        /// 10240 and 4520.
        /// </summary>
        protected byte[] SerializeGLTrxIDTrashSourceDataViaMemory(DataSet ds) {
            int bufferLength = 10240;
            byte[] data;
            using (System.IO.MemoryStream dataStream = new System.IO.MemoryStream()) {
                ds.WriteXml(dataStream, XmlWriteMode.WriteSchema);
                data = dataStream.ToArray();
                dataStream.Close();
            }
            System.IO.MemoryStream stesm = new System.IO.MemoryStream();
            using (System.IO.MemoryStream dataStream = new System.IO.MemoryStream(data)) {
                using (ZipOutputStream zipOutputStream = new ZipOutputStream(stesm)) {
                    ICSharpCode.SharpZipLib.Zip.ZipEntry zipEntry = new ICSharpCode.SharpZipLib.Zip.ZipEntry("data");
                    zipEntry.Size = dataStream.Length;
                    zipOutputStream.PutNextEntry(zipEntry);
                    byte[] buffer = new byte[bufferLength];
                    int numRead = dataStream.Read(buffer, 0, buffer.Length);
                    zipOutputStream.Write(buffer, 0, numRead);

                    while (numRead < dataStream.Length) {
                        int numRead2 = dataStream.Read(buffer, 0, buffer.Length);
                        zipOutputStream.Write(buffer, 0, numRead2);
                        numRead += numRead2;
                    }
                    zipOutputStream.Close();
                }
                dataStream.Close();
            }
            return stesm.GetBuffer();
        }

        /// <summary>
        /// An empty array gives an empty DataSet; otherwise type resolution goes through
        /// DataSerializationBinder.
        /// </summary>
        protected DataSet DeserializeGLTrxIDTrashData(byte[] data) {
            DataSet result = new DataSet();
            if (data.Length > 0) {
                System.IO.MemoryStream stream = new System.IO.MemoryStream(data);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter format = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                format.Binder = new DataSerializationBinder();
                result = (DataSet) format.Deserialize(stream);
            }
            return result;
        }

        /// <summary>
        /// Reverses the zipped XML form: reads the first zip entry to its end, with bufferLength
        /// reused as the count of bytes read, then loads the XML and its schema into a new DataSet.
        /// An empty array returns an empty DataSet.
        /// </summary>
        protected DataSet DeserializeGLTrxIDTrashSourceDataViaMemory(byte[] data) {
            DataSet result = new DataSet();
            if (data.Length > 0) {
                int bufferLength = 10240;
                System.IO.MemoryStream stesm = new System.IO.MemoryStream(data);
                using (ZipInputStream zipInputStream = new ZipInputStream(stesm)) {
                    zipInputStream.GetNextEntry();
                    byte[] data2;
                    using (System.IO.MemoryStream dataStream = new System.IO.MemoryStream()) {
                        byte[] buffer = new Byte[bufferLength];
                        while ((bufferLength = zipInputStream.Read(buffer, 0, buffer.Length)) > 0) {
                            dataStream.Write(buffer, 0, bufferLength);
                        }
                        data2 = dataStream.ToArray();
                        dataStream.Close();
                    }
                    using (System.IO.MemoryStream dataStream = new System.IO.MemoryStream(data2)) {
                        result.ReadXml(dataStream);
                        dataStream.Close();
                    }
                    zipInputStream.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Posts a saved voucher to GL, bank and withholding tax. Other source types are left
        /// alone, and a cancelled voucher has its GL and bank entries removed by its posting key
        /// instead. For RS, PS, RU and PU the entries stored under the voucher's own DocKey are
        /// removed before posting.
        /// </summary>
        protected void PostToGL(DataSet ds, DBSetting newDBSetting) {
            DataRow masterRow = ds.Tables[MasterTableName].Rows[0];
            String sourceType = masterRow["SourceType"].ToString();
            long sourceKey = Convert.ToInt64(masterRow["SourceKey"]);
            if (sourceType.Length > 0 && sourceType != "RS" && sourceType != "PS" && sourceType != "RU" && sourceType != "PU") {
                return;
            }

            if (sourceType.Length == 0) {
                sourceType = masterRow["DocType"].ToString();
                sourceKey = Convert.ToInt64(masterRow["DocKey"]);
            }

            if (Convert.TextToBoolean(masterRow["Cancelled"])) {
                RemoveFromGL(sourceKey, newDBSetting);
                return;
            }

            if (sourceType == "RS" || sourceType == "PS" || sourceType == "RU" || sourceType == "PU") {
                long docKey = Convert.ToInt64(masterRow["DocKey"]);
                RemoveFromGL(docKey, newDBSetting);
            }

            // GetGLTrans fills these three tables, and the bank and withholding-tax posting read
            // them, so GetGLTrans has to run first.
            DataTable paymentTable = new DataTable();
            DataTable bankCashTable = new DataTable();
            DataTable wTaxTable = new DataTable();
            GLTrans trans = GetGLTrans(ds, newDBSetting, paymentTable, bankCashTable, wTaxTable);
            GLTransCommand glTransCommand = GLTransCommand.Create(newDBSetting);
            // A GLTrxID is allocated only when there are entries and none was set; GenerateGLTrxID
            // also writes it into the master row.
            if (trans.Count > 0 && trans.GLTrxId == 0)
                trans.GLTrxId = GenerateGLTrxID(ds, newDBSetting);

            glTransCommand.AddReplace(trans, masterRow["LastModifiedUserID"].ToString());

            PostToBankTrans(ds, newDBSetting, paymentTable, bankCashTable);

            PostToWithholdingTaxTrans(ds, newDBSetting, wTaxTable);
        }

        /// <summary>
        /// Removes the GL entries and then the bank entries stored under the key.
        /// </summary>
        protected void RemoveFromGL(long docKey, DBSetting newDBSetting) {
            GLTransCommand.Create(newDBSetting).Remove(docKey);
            RemoveFromBankTrans(docKey, newDBSetting);
        }

        /// <summary>
        /// Builds bank transactions for a voucher without a source type; with any source type, RS
        /// and the like included, the bank entries under DocKey are removed instead. A cancelled
        /// voucher still has an empty BankTrans passed to BankTransCommand.Add.
        /// </summary>
        protected void PostToBankTrans(DataSet ds, DBSetting newDBSetting, DataTable paymentTable, DataTable bankCashTable) {
            DataRow masterRow = ds.Tables[MasterTableName].Rows[0];
            String sourceType = masterRow["SourceType"].ToString();
            if (sourceType.Length > 0) {
                long docKey = Convert.ToInt64(masterRow["DocKey"]);
                RemoveFromBankTrans(docKey, newDBSetting);
                return;
            }

            String docType = masterRow["DocType"].ToString();
            sourceType = docType;
            long sourceKey = Convert.ToInt64(masterRow["DocKey"]);
            String docNo = masterRow["DocNo"].ToString();

            BankTrans bankTrans = new BankTrans(newDBSetting, sourceType, sourceKey);
            if (!Convert.TextToBoolean(masterRow["Cancelled"])) {
                DateTime docDate = Convert.ToDateTime(masterRow["DocDate"]);
                decimal currencyRate = Convert.ToDecimal(masterRow["CurrencyRate"]);

                DataRow[] paymentRows = ds.Tables[PaymentTableName].Select("", "Seq", DataViewRowState.CurrentRows);
                DataRow[] detailRows = ds.Tables[DetailTableName].Select("", "Seq", DataViewRowState.CurrentRows);
                // Each payment line's bank amount is PaymentAmt times ToBankRate, rounded and
                // negated for 'PV'; for example 100 at 4.2 gives 420.00, or -420.00 for a payment.
                // When ToBankRate equals the document rate and is not one, the local total
                // collected by GetGLTrans is used instead, so bank and GL agree after rounding.
                foreach (DataRow row in paymentRows) {
                    PaymentMethodEntity paymentMethodEntity = myGLHelper.GetPaymentMethodEntity(row["PaymentMethod"].ToString());
                    decimal toBankRate = Convert.ToDecimal(row["ToBankRate"]);
                    decimal amount = decimal.Zero;
                    amount = myDecimalSetting.RoundCurrency(Convert.ToDecimal(row["PaymentAmt"]) * toBankRate);
                    if (docType == "PV") {
                        amount = -amount;
                    }
                    if (toBankRate == currencyRate && toBankRate != decimal.One) {
                        DataRow rw = paymentTable.Rows.Find(Convert.ToInt64(row["DtlKey"]));
                        if (rw != null) {
                            amount = Convert.ToDecimal(rw["LocalAmount"]);
                        }
                        if (docType == "PV") {
                            amount = -amount;
                        }
                    }
                    decimal fAmt = amount;
                    decimal charges = myDecimalSetting.RoundCurrency(row["BankCharge"]);

                    String taxType = row["BankChargeTaxType"].ToString();
                    decimal taxAmount = Convert.ToDecimal(row["BankChargeTax"]);
                    // Bank-charge tax is added to the charge; methods that merge charges take the
                    // total off the payment amount, the others get a separate 'BANK CHARGES' entry
                    // under BankChargeDtlKey.
                    if (taxType.Length > 0 && taxAmount > decimal.Zero) {
                        charges += taxAmount;
                    }

                    if (paymentMethodEntity.MergeBankChargeTrans && charges > decimal.Zero) {
                        amount -= charges;
                    }

                    if (docDate >= myFiscalYear.ActualDataStartDate) {
                        bankTrans.Add(Convert.ToInt64(row["DtlKey"]), docNo, docDate, paymentMethodEntity.BankAccount, row["ChequeNo"].ToString(), Convert.ToInt16(row["FloatDay"]), masterRow["DealWith"].ToString(), amount);
                        if (!paymentMethodEntity.MergeBankChargeTrans && charges > decimal.Zero) {
                            bankTrans.Add(Convert.ToInt64(row["BankChargeDtlKey"]), docNo, docDate, paymentMethodEntity.BankAccount, row["ChequeNo"].ToString(), Convert.ToInt16(row["FloatDay"]), "BANK CHARGES", -charges);
                        }
                    }

                    // A returned cheque adds a reversing entry under the negated DtlKey on
                    // RCHQDate, with no float days, using the amount before charges were taken
                    // off.
                    if (Convert.TextToBoolean(row["IsRCHQ"])) {
                        DateTime rchqDate = Convert.ToDateTime(row["RCHQDate"]);
                        if (rchqDate >= myFiscalYear.ActualDataStartDate) {
                            bankTrans.Add(-Convert.ToInt64(row["DtlKey"]), docNo, rchqDate, paymentMethodEntity.BankAccount, row["ChequeNo"].ToString(), 0, masterRow["DealWith"].ToString(), -fAmt);
                        }
                    }
                }

                // Detail lines on bank or cash accounts also get bank entries, amount times
                // ToAccountRate negated for 'OR', with the same equal-rate rule using the local
                // totals from GetGLTrans. The first payment line supplies the cheque number and,
                // for lines with a positive RCHQAmount, the reversal date.
                if (paymentRows.Length > 0) {
                    DataRow paymentRow = paymentRows[0];
                    GL gl = GL.Create(newDBSetting);
                    foreach (DataRow row in detailRows) {
                        if (gl.IsBankCashAccount(row["AccNo"].ToString())) {
                            decimal currToAccRate = Convert.ToDecimal(row["ToAccountRate"]);
                            decimal amount = myDecimalSetting.RoundCurrency(Convert.ToDecimal(row["Amount"]) * currToAccRate);
                            if (docType == "OR") {
                                amount = -amount;
                            }
                            if (currencyRate == currToAccRate && currToAccRate != decimal.One) {
                                DataRow rw = bankCashTable.Rows.Find(Convert.ToInt64(row["DtlKey"]));
                                if (rw != null) {
                                    amount = Convert.ToDecimal(rw["LocalAmount"]);
                                }
                                if (docType == "PV") {
                                    amount = -amount;
                                }
                            }
                            if (docDate >= myFiscalYear.ActualDataStartDate) {
                                bankTrans.Add(Convert.ToInt64(row["DtlKey"]), docNo, docDate, row["AccNo"].ToString(), paymentRow["ChequeNo"].ToString(), 0, masterRow["DealWith"].ToString(), amount);
                            }
                            if (Convert.ToDecimal(row["RCHQAmount"]) > decimal.Zero) {
                                DateTime rchqDate = Convert.ToDateTime(paymentRow["RCHQDate"]);
                                if (rchqDate >= myFiscalYear.ActualDataStartDate) {
                                    bankTrans.Add(-Convert.ToInt64(row["DtlKey"]), docNo, rchqDate, row["AccNo"].ToString(), paymentRow["ChequeNo"].ToString(), 0, masterRow["DealWith"].ToString(), -amount);
                                }
                            }
                        }
                    }
                }
            }
            BankTransCommand bankTransCommand = BankTransCommand.Create(newDBSetting);
            bankTransCommand.Add(bankTrans);
        }

        protected void RemoveFromBankTrans(long docKey, DBSetting newDBSetting) {
            BankTransCommand.Create(newDBSetting).Remove(docKey);
        }

        /// <summary>
        /// Here only a DBNull SourceType counts as the voucher's own, not an empty string.
        /// Cancelled vouchers have their tax transactions removed; others are rebuilt by
        /// GetTaxTrans and replaced as a whole.
        /// </summary>
        public void PostToTaxTrans(DataSet ds, DBSetting newDBSetting) {
            DataRow masterRow = ds.Tables[MasterTableName].Rows[0];
            if (masterRow["SourceType"] != DBNull.Value) {
                return;
            }

            long docKey = Convert.ToInt64(masterRow["DocKey"]);
            if (Convert.TextToBoolean(masterRow["Cancelled"])) {
                RemoveFromTaxTrans(docKey, newDBSetting);
                return;
            }

            TaxTrans trans = GetTaxTrans(ds, newDBSetting);
            TaxTransCommand.Create(newDBSetting).AddReplace(trans);
        }

        /// <summary>
        /// Builds tax transactions for detail taxes, imported-goods taxes, bank-charge taxes and
        /// returned-cheque reversals. Reversals take keys from a map kept in the master row's
        /// RCHQTaxTransKeymap, so rebuilding the same voucher reuses one key per detail and payment
        /// line pair; the map is written back to the master row before returning.
        /// </summary>
        public TaxTrans GetTaxTrans(DataSet ds, DBSetting newDBSetting) {
            DataRow masterRow = ds.Tables[MasterTableName].Rows[0];
            String docType = masterRow["DocType"].ToString();
            long docKey = Convert.ToInt64(masterRow["DocKey"]);
            TaxTrans trans = new TaxTrans(newDBSetting, docType, docKey);

            if (masterRow["SourceType"] != DBNull.Value) {
                return trans;
            }
            if (Convert.TextToBoolean(masterRow["Cancelled"])) {
                return trans;
            }

            String docNo = masterRow["DocNo"].ToString();
            DateTime docDate = Convert.ToDateTime(masterRow["DocDate"]);
            DateTime taxDate = myTaxBaseCurrencyCode == "MYR" && masterRow["TaxDate"] != DBNull.Value ? Convert.ToDateTime(masterRow["TaxDate"]) : Convert.ToDateTime(masterRow["DocDate"]);
            String currCode = masterRow["CurrencyCode"].ToString();
            decimal currencyRate = Convert.ToDecimal(masterRow["CurrencyRate"]);
            decimal toTaxCurrencyRate = Convert.ToDecimal(masterRow["ToTaxCurrencyRate"]);
            String dealWith = masterRow["DealWith"].ToString();

            DataTable tempDetailTransKeyMap;
            DBRegistry registry = DBRegistry.Create(newDBSetting);

            // Map entries whose detail or imported-goods row, or whose payment line, is gone are
            // dropped and AcceptChanges removes them. Detail, imported-goods and payment rows are
            // searched with Rows.Find, so each of those tables needs a primary key.
            if (masterRow["RCHQTaxTransKeymap"] != DBNull.Value) {
                tempDetailTransKeyMap = DeserializeRCHQTaxTransData((byte[]) masterRow["RCHQTaxTransKeymap"]);

                foreach (DataRow row in tempDetailTransKeyMap.Select("", "", DataViewRowState.CurrentRows)) {
                    long detailDtlKey = Convert.ToInt64(row["DtlKey"]);
                    long dtlKey2 = Convert.ToInt64(row["PaymentDtlKey"]);
                    DataRow detailRow = ds.Tables[DetailTableName].Rows.Find(detailDtlKey);
                    DataRow tmpRow = ds.Tables[ImportedGoodsDetailTableName].Rows.Find(detailDtlKey);
                    DataRow paymentDtlRow = ds.Tables[PaymentTableName].Rows.Find(dtlKey2);
                    if ((detailRow == null && tmpRow == null) || paymentDtlRow == null) {
                        row.Delete();
                    }
                }
                tempDetailTransKeyMap.AcceptChanges();
            } else {
                // A new map is keyed on detail key plus payment line key, with one tax transaction
                // key per pair.
                tempDetailTransKeyMap = new DataTable();
                tempDetailTransKeyMap.Columns.Add("DtlKey", typeof(long));
                tempDetailTransKeyMap.Columns.Add("PaymentDtlKey", typeof(long));
                tempDetailTransKeyMap.Columns.Add("TaxTransKey", typeof(long));
                tempDetailTransKeyMap.PrimaryKey = new DataColumn[] { tempDetailTransKeyMap.Columns["DtlKey"], tempDetailTransKeyMap.Columns["PaymentDtlKey"] };
            }

            TaxSupplyPurchase taxSupplyPurchase;
            // Receipts report as supply and payments as purchase; bank-charge tax further down is
            // always purchase.
            if (docType == "OR") {
                taxSupplyPurchase = TaxSupplyPurchase.Supply;
            } else {
                taxSupplyPurchase = TaxSupplyPurchase.Purchase;
            }
            DataRow[] rows = ds.Tables[DetailTableName].Select("", "Seq", DataViewRowState.CurrentRows);
            TaxType taxType = TaxType.Create(newDBSetting);
            foreach (DataRow row in rows) {
                bool inclusiveTax = Convert.TextToBoolean(row["InclusiveTax"]);
                String taxBName = row["TaxBName"].ToString();
                String taxTypeString = row["TaxType"].ToString();
                decimal taxRate = Convert.ToDecimal(row["TaxRate"]);
                decimal taxableAmt = Convert.ToDecimal(row["TaxableAmt"]);
                decimal tax = Convert.ToDecimal(row["Tax"]);
                decimal taxCurrencyTaxableAmt = Convert.ToDecimal(row["TaxCurrencyTaxableAmt"]);
                decimal taxCurrencyTax = Convert.ToDecimal(row["TaxCurrencyTax"]);
                if (taxTypeString.Length > 0) {
                    String taxAcc = taxType.GetTaxAccount(taxTypeString);
                    if (taxType.GetUseTransactionTaxAccount(taxTypeString)) {
                        taxAcc = row["AccNo"].ToString();
                    }

                    // For inclusive lines tax is taken off the taxable amounts; for example
                    // TaxableAmt 106 with Tax 6 reports 100.
                    if (inclusiveTax) {
                        taxableAmt -= tax;
                        taxCurrencyTaxableAmt -= taxCurrencyTax;
                    }

                    // TaxBillDate falls back to DocDate and the business name to DealWith when
                    // blank; the line's DtlKey keys the transaction row.
                    trans.Add(taxTypeString, taxSupplyPurchase, docNo, row["TaxBillDate"] == DBNull.Value ? docDate : Convert.ToDateTime(row["TaxBillDate"]), taxDate, row["ProjNo"], row["DeptNo"], row["AccNo"].ToString(), taxBName.Length > 0 ? taxBName : dealWith, currCode, toTaxCurrencyRate, taxableAmt, taxCurrencyTaxableAmt, tax, taxCurrencyTax, Convert.ToInt64(row["DtlKey"]), Convert.ToInt32(row["Seq"]), taxRate, taxAcc, row["TaxBRNo"].ToString(), row["TaxRegisterNo"].ToString(), row["TaxRefNo"].ToString(), row["TaxPermitNo"].ToString(), row["TaxExportCountry"].ToString(), row["Description"].ToString());
                }

                // Imported-goods taxes report the purchase-invoice account and supplier details
                // instead of the voucher's, keyed by the imported-goods DtlKey but sharing the
                // parent line's Seq and TaxBillDate.
                foreach (DataRow igRow in ds.Tables[ImportedGoodsDetailTableName].Select("CBDtlKey = " + Convert.ToInt64(row["DtlKey"]), "Seq", DataViewRowState.CurrentRows)) {
                    String subtaxTypeString = igRow["TaxType"].ToString();
                    decimal subtaxRate = Convert.ToDecimal(igRow["TaxRate"]);
                    decimal subtaxableAmt = Convert.ToDecimal(igRow["TaxableAmt"]);
                    decimal subtax = Convert.ToDecimal(igRow["Tax"]);
                    decimal subtaxCurrencyTaxableAmt = Convert.ToDecimal(igRow["TaxCurrencyTaxableAmt"]);
                    decimal subtaxCurrencyTax = Convert.ToDecimal(igRow["TaxCurrencyTax"]);
                    if (subtaxTypeString.Length > 0) {
                        String subtaxAcc = taxType.GetTaxAccount(subtaxTypeString);
                        if (taxType.GetUseTransactionTaxAccount(subtaxTypeString)) {
                            subtaxAcc = row["AccNo"].ToString();
                        }

                        if (inclusiveTax) {
                            subtaxableAmt -= subtax;
                            subtaxCurrencyTaxableAmt -= subtaxCurrencyTax;
                        }

                        String pbDtlAccNo = igRow["PBDtlAccNo"].ToString();
                        String pbCompanyName = String.Empty;
                        String pbRegisterNo = String.Empty;
                        String pbTaxRegisterNo = String.Empty;
                        String pbTaxRefNo = String.Empty;
                        String pbDescription = String.Empty;
                        DataRow pbRow = null;
                        // The lookup mirrors the loader join: 'PB' rows by APInvoiceDTL.DtlKey,
                        // others by SourceDtlKey and SourceDtlType. The reference is the supplier
                        // invoice number when set, else the invoice document number; a missing row
                        // leaves empty strings.
                        if (igRow["SourceType"].ToString() == "PB") {
                            pbRow = newDBSetting.GetFirstDataRow(
                                "Select C.CompanyName, C.RegisterNo, C.TaxRegisterNo, CASE WHEN ISNULL(B.SupplierInvoiceNo, '') != '' THEN B.SupplierInvoiceNo ELSE B.DocNo END AS TaxRefNo, A.Description " +
                                "From APInvoiceDTL A Left Outer Join APInvoice B On A.DocKey=B.DocKey Left Outer Join Creditor C " +
                                "On B.CreditorCode = C.AccNo " +
                                "Where A.DtlKey=?",
                                Convert.ToInt64(igRow["SourceDtlKey"]));
                        } else {
                            pbRow = newDBSetting.GetFirstDataRow(
                                "Select C.CompanyName, C.RegisterNo, C.TaxRegisterNo, CASE WHEN ISNULL(B.SupplierInvoiceNo, '') != '' THEN B.SupplierInvoiceNo ELSE B.DocNo END AS TaxRefNo, A.Description " +
                                "From APInvoiceDTL A Left Outer Join APInvoice B On A.DocKey=B.DocKey Left Outer Join Creditor C " +
                                "On B.CreditorCode = C.AccNo " +
                                "Where A.SourceDtlKey=? AND ISNULL(A.SourceDtlType, '')=?",
                                Convert.ToInt64(igRow["SourceDtlKey"]), igRow["SourceDtlType"].ToString());
                        }
                        if (pbRow != null) {
                            pbCompanyName = pbRow["CompanyName"].ToString();
                            pbRegisterNo = pbRow["RegisterNo"].ToString();
                            pbTaxRegisterNo = pbRow["TaxRegisterNo"].ToString();
                            pbTaxRefNo = pbRow["TaxRefNo"].ToString();
                            pbDescription = pbRow["Description"].ToString();
                        }
                        

                        trans.Add(subtaxTypeString, taxSupplyPurchase, docNo, row["TaxBillDate"] == DBNull.Value ? docDate : Convert.ToDateTime(row["TaxBillDate"]), taxDate, row["ProjNo"], row["DeptNo"], pbDtlAccNo, pbCompanyName, currCode, toTaxCurrencyRate, subtaxableAmt, subtaxCurrencyTaxableAmt, subtax, subtaxCurrencyTax, Convert.ToInt64(igRow["DtlKey"]), Convert.ToInt32(row["Seq"]), subtaxRate, subtaxAcc, pbRegisterNo, pbTaxRegisterNo, pbTaxRefNo, igRow["TaxPermitNo"].ToString(), string.Empty, pbDescription);
                    }
                }
            }

            // Bank-charge tax is reported for every line with a tax type and a tax of zero or
            // more, in the payment method's currency. The rate to the tax base is
            // ToTaxCurrencyRate over ToBankRate, rounded as a rate; for example 4.2 over 4.2 gives
            // 1, so the taxable amount and tax equal BankCharge and BankChargeTax.
            foreach (DataRow row in ds.Tables[PaymentTableName].Select("", "Seq", DataViewRowState.CurrentRows)) {
                String taxTypeString = row["BankChargeTaxType"].ToString();
                decimal tax = Convert.ToDecimal(row["BankChargeTax"]);
                decimal toBankRate = Convert.ToDecimal(row["ToBankRate"]);
                decimal toTaxBaseCurrencyRate = myDecimalSetting.RoundCurrencyRate(toTaxCurrencyRate / toBankRate);
                if (taxTypeString.Length > 0 && tax >= decimal.Zero) {
                    String purchaserAccountCode = "";
                    String purchaserCurrencyCode = "";
                    String purchaserCompanyName = "";
                    String purchaserBRNo = "";
                    String purchaserRegNo = "";
                    PaymentMethodEntity paymentMethodEntity = myGLHelper.GetPaymentMethodEntity(row["PaymentMethod"].ToString());
                    purchaserAccountCode = paymentMethodEntity.BankChargeAccount;
                    purchaserCurrencyCode = paymentMethodEntity.CurrencyCode;
                    // The business name and numbers come from the PaymentMethod row of the line;
                    // when none is found they stay empty.
                    DataRow r = myDBSetting.GetFirstDataRow("Select BankChargeTaxBName, BankChargeTaxBRNo, BankChargeTaxRegisterNo From PaymentMethod " +
                        "Where PaymentMethod = ?", row["PaymentMethod"].ToString());
                    if (r != null) {
                        purchaserCompanyName = r["BankChargeTaxBName"].ToString();
                        purchaserBRNo = r["BankChargeTaxBRNo"].ToString();
                        purchaserRegNo = r["BankChargeTaxRegisterNo"].ToString();
                    }

                    decimal taxRate = Convert.ToDecimal(row["BankChargeTaxRate"]);
                    String taxAcc = taxType.GetTaxAccount(taxTypeString);
                    if (taxType.GetUseTransactionTaxAccount(taxTypeString)) {
                        taxAcc = purchaserAccountCode;
                    }
                    decimal bankCharge = Convert.ToDecimal(row["BankCharge"]);
                    decimal taxableAmount = bankCharge * toTaxBaseCurrencyRate;
                    decimal taxCurrencyTax = tax * toTaxBaseCurrencyRate;
                    trans.Add(taxTypeString, TaxSupplyPurchase.Purchase, docNo, docDate, taxDate, row["BankChargeProjNo"], row["BankChargeDeptNo"], purchaserAccountCode, purchaserCompanyName, purchaserCurrencyCode, toTaxBaseCurrencyRate, bankCharge, taxableAmount, tax, taxCurrencyTax, Convert.ToInt64(row["DtlKey"]), Convert.ToInt32(row["Seq"]), taxRate, taxAcc, purchaserBRNo, purchaserRegNo, row["BankChargeTaxRefNo"].ToString(), string.Empty, string.Empty, "BANK CHARGES");
                }
            }

            // Returned-cheque tax reversals run the same queue matching as GetGLTrans over the
            // returned-cheque rows, but only tax rows produce transactions, each dated RCHQDate
            // and negative.
            DataRow[] paymentRows = ds.Tables[PaymentTableName].Select("IsRCHQ='T'", "Seq", DataViewRowState.CurrentRows);

            DataTable withholdingTaxDocDtlTable = ds.Tables[WithholdingTaxDocDtlTableName];
            DataTable deltaWithholdingTaxTable = new DataTable();
            WithholdingTax.WithholdingTax withholdingTax = WithholdingTax.WithholdingTax.Create(newDBSetting);
            deltaWithholdingTaxTable.Columns.Clear();
            deltaWithholdingTaxTable.Columns.Add("DtlKey", typeof(long));
            deltaWithholdingTaxTable.Columns.Add("WithholdingTaxAcc", typeof(String));
            deltaWithholdingTaxTable.Columns.Add("WithholdingTaxAmt", typeof(decimal));
            deltaWithholdingTaxTable.PrimaryKey = new DataColumn[] { deltaWithholdingTaxTable.Columns["DtlKey"] };

            if (paymentRows.Length > 0) {
                DataTable tempDetailTable = ReorganizeDetailTableForRCHQ(docType, ds.Tables[DetailTableName], ds.Tables[ImportedGoodsDetailTableName], newDBSetting, currencyRate, toTaxCurrencyRate, currCode, docDate);
                int detailRowIndex = -1;
                int paymentRowIndex = -1;
                decimal detailRowAmt = decimal.Zero;
                decimal paymentRowAmt = decimal.Zero;
                decimal detailRowLocalAmt = decimal.Zero;
                String desc = registry.GetString(new RegistryID.Misc.RCHQDescriptionID());
                while (detailRowIndex < tempDetailTable.Rows.Count - 1 || paymentRowIndex < paymentRows.Length - 1 || deltaWithholdingTaxTable.Rows.Count > 0) {
                    // The detail queue stops at the first tax row even when its amount is zero, so
                    // each tax row becomes the current row at least once.
                    while (detailRowAmt == decimal.Zero && detailRowIndex < tempDetailTable.Rows.Count - 1) {
                        detailRowAmt = Convert.ToDecimal(tempDetailTable.Rows[++detailRowIndex]["Amount"]);
                        detailRowLocalAmt = Convert.ToDecimal(tempDetailTable.Rows[detailRowIndex]["LocalAmount"]);
                        if (Convert.ToBoolean(tempDetailTable.Rows[detailRowIndex]["IsTaxAccount"])) {
                            break;
                        }
                    }
                    while (paymentRowAmt == decimal.Zero && deltaWithholdingTaxTable.Rows.Count == 0 && paymentRowIndex < paymentRows.Length - 1) {
                        DataRow paymentRow = paymentRows[++paymentRowIndex];
                        paymentRowAmt = Convert.ToDecimal(paymentRow["PaymentAmt"]);

                        //WHT
                        foreach (DataRow withholdingTaxDocDtlRow in withholdingTaxDocDtlTable.AsEnumerable().Where(x => x.RowState != DataRowState.Deleted && x.Field<long>("DtlKey") == Convert.ToInt64(paymentRow["DtlKey"])).ToList()) {
                            decimal withholdingTaxValue = Convert.ToDecimal(withholdingTaxDocDtlRow["WithholdingTax"]);
                            if (withholdingTaxValue != decimal.Zero) {
                                long taxDocDtlKey = Convert.ToInt64(withholdingTaxDocDtlRow["TaxDocDtlKey"]);
                                String taxCode = withholdingTaxDocDtlRow["WithholdingTaxCode"].ToString();
                                String taxAcc = withholdingTax.GetWithholdingTaxAccount(taxCode);

                                if (deltaWithholdingTaxTable.Rows.Find(taxDocDtlKey) == null) {
                                    DataRow drow = deltaWithholdingTaxTable.NewRow();
                                    drow["DtlKey"] = taxDocDtlKey;
                                    drow["WithholdingTaxAcc"] = taxAcc;
                                    drow["WithholdingTaxAmt"] = withholdingTaxValue;
                                    deltaWithholdingTaxTable.Rows.Add(drow);
                                }
                            }
                        }
                    }

                    if (detailRowIndex >= 0 && detailRowIndex < tempDetailTable.Rows.Count && paymentRowIndex >= 0 && paymentRowIndex < paymentRows.Length) {
                        DataRow detailRow = tempDetailTable.Rows[detailRowIndex];
                        DataRow paymentRow = paymentRows[paymentRowIndex];
                        bool matchTab = paymentRowAmt != decimal.Zero || (paymentRowAmt == decimal.Zero && deltaWithholdingTaxTable.Rows.Count == 0);
                        decimal amount = decimal.Zero;
                        decimal localAmount = decimal.Zero;
                        myGLHelper.GetPaymentMethodEntity(paymentRow["PaymentMethod"].ToString());
                        long withholdingTaxableDtlKey = 0;

                        if (matchTab) {
                            amount = detailRowAmt <= paymentRowAmt ? detailRowAmt : paymentRowAmt;
                            localAmount = detailRowAmt <= paymentRowAmt ? detailRowLocalAmt : myDecimalSetting.RoundCurrency(paymentRowAmt * Convert.ToDecimal(detailRow["HomeRate"]));
                        } else {
                            if (deltaWithholdingTaxTable.Rows.Count > 0) {
                                decimal deltaWithHoldingTaxAmt = Convert.ToDecimal(deltaWithholdingTaxTable.Rows[0]["WithholdingTaxAmt"]);
                                amount = detailRowAmt <= deltaWithHoldingTaxAmt ? detailRowAmt : deltaWithHoldingTaxAmt;
                                localAmount = detailRowAmt <= deltaWithHoldingTaxAmt ? detailRowLocalAmt : myDecimalSetting.RoundCurrency(deltaWithHoldingTaxAmt * Convert.ToDecimal(detailRow["HomeRate"]));
                                withholdingTaxableDtlKey = Convert.ToInt64(deltaWithholdingTaxTable.Rows[0]["DtlKey"]);
                            }
                        }

                        // fAmt is the matched amount negated, for both document types.
                        decimal fAmt = -amount;

                        DateTime rchqDate = Convert.ToDateTime(paymentRow["RCHQDate"]);
                        if (rchqDate >= myFiscalYear.ActualDataStartDate) {
                            // TaxDtlKey points at the source of the tax: a Detail row for line
                            // tax, or an ImportedGoodsDetail row whose CBDtlKey then gives the
                            // parent line.
                            if (Convert.ToBoolean(detailRow["IsTaxAccount"])) {
                                // get first dtlKey
                                long tempDetailKey = Convert.ToInt64(detailRow["TaxDtlKey"]);
                                long tempDtlKey2 = Convert.ToInt64(paymentRow["DtlKey"]);
                                DataRow tempDetailRow = ds.Tables[DetailTableName].Rows.Find(tempDetailKey);
                                if (tempDetailRow != null) {
                                    bool tempIsInclusiveTax = Convert.TextToBoolean(tempDetailRow["InclusiveTax"]);
                                    String tempTaxBName = tempDetailRow["TaxBName"].ToString();
                                    String tempTaxType = tempDetailRow["TaxType"].ToString();
                                    String tempDesc = tempDetailRow["Description"].ToString();
                                    decimal tempTaxRate = Convert.ToDecimal(tempDetailRow["TaxRate"]);
                                    decimal tempTaxableAmt = Convert.ToDecimal(tempDetailRow["TaxableAmt"]);
                                    decimal tempTax = Convert.ToDecimal(tempDetailRow["Tax"]);
                                    decimal tempTaxCurrencyTaxableAmt = Convert.ToDecimal(tempDetailRow["TaxCurrencyTaxableAmt"]);
                                    decimal tempTaxCurrencyTax = Convert.ToDecimal(tempDetailRow["TaxCurrencyTax"]);

                                    // The registry description is appended in brackets, or used
                                    // alone when the line has none, and the result is cut to 100
                                    // characters.
                                    if (tempDesc.Length > 0) {
                                        tempDesc = tempDesc + String.Format(" ({0})", desc);
                                    } else {
                                        tempDesc = desc;
                                    }
                                    if (tempDesc.Length > 100) {
                                        tempDesc = tempDesc.Substring(0, 100);
                                    }

                                    if (tempTaxType.Length > 0) {
                                        // A detail and payment pair found in the map keeps its
                                        // stored key; a new pair draws a key from the global
                                        // unique-key counter and is recorded in the map.
                                        DataRow taxTransKeyRow = tempDetailTransKeyMap.Rows.Find(new object[] { tempDetailKey, tempDtlKey2 });
                                        long realTaxTransKey = -1;
                                        if (taxTransKeyRow == null) {
                                            DataRow newTaxTransKeyRow = tempDetailTransKeyMap.NewRow();
                                            newTaxTransKeyRow["DtlKey"] = tempDetailKey;
                                            newTaxTransKeyRow["PaymentDtlKey"] = tempDtlKey2;
                                            realTaxTransKey = registry.IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());
                                            newTaxTransKeyRow["TaxTransKey"] = realTaxTransKey;
                                            tempDetailTransKeyMap.Rows.Add(newTaxTransKeyRow);
                                        } else {
                                            realTaxTransKey = Convert.ToInt64(taxTransKeyRow["TaxTransKey"]);
                                        }
                                        String tempTaxAcc = taxType.GetTaxAccount(tempTaxType);
                                        if (taxType.GetUseTransactionTaxAccount(tempTaxType)) {
                                            tempTaxAcc = tempDetailRow["AccNo"].ToString();
                                        }

                                        if (tempIsInclusiveTax) {
                                            tempTaxableAmt -= tempTax;
                                            tempTaxCurrencyTaxableAmt -= tempTaxCurrencyTax;
                                        }

                                        // Amounts are scaled by the matched share of the tax.
                                        // Example: tax 6 on taxable 100 with 3 matched gives fAmt
                                        // -3, taxable 100 × -3 ÷ 6 = -50 and tax -3. With zero tax
                                        // everything is simply negated.
                                        if (tempTax != decimal.Zero) {
                                            tempTaxableAmt = tempTaxableAmt * fAmt / tempTax;
                                            tempTaxCurrencyTaxableAmt = tempTaxCurrencyTaxableAmt * fAmt / tempTax;
                                            tempTaxCurrencyTax = tempTaxCurrencyTax * fAmt / tempTax;
                                            tempTax = fAmt;
                                        } else {
                                            tempTaxableAmt = -tempTaxableAmt;
                                            tempTaxCurrencyTaxableAmt = -tempTaxCurrencyTaxableAmt;
                                            tempTaxCurrencyTax = -tempTaxCurrencyTax;
                                            tempTax = -tempTax;
                                        }

                                        trans.Add(tempTaxType, taxSupplyPurchase, docNo, rchqDate, rchqDate, tempDetailRow["ProjNo"], tempDetailRow["DeptNo"], tempDetailRow["AccNo"].ToString(), tempTaxBName.Length > 0 ? tempTaxBName : dealWith, currCode, toTaxCurrencyRate, tempTaxableAmt, tempTaxCurrencyTaxableAmt, tempTax, tempTaxCurrencyTax, realTaxTransKey, Convert.ToInt32(tempDetailRow["Seq"]), tempTaxRate, tempTaxAcc, tempDetailRow["TaxBRNo"].ToString(), tempDetailRow["TaxRegisterNo"].ToString(), tempDetailRow["TaxRefNo"].ToString(), tempDetailRow["TaxPermitNo"].ToString(), tempDetailRow["TaxExportCountry"].ToString(), tempDesc); 
                                    }
                                } else {
                                    // No Detail row has this key, so it is looked for among
                                    // imported-goods rows and reported with supplier details from
                                    // the purchase invoice, as in the regular imported-goods
                                    // branch.
                                    DataRow tempImportedGoodsRow = ds.Tables[ImportedGoodsDetailTableName].Rows.Find(tempDetailKey);
                                    if (tempImportedGoodsRow != null) {
                                        tempDetailRow = ds.Tables[DetailTableName].Rows.Find(Convert.ToInt64(tempImportedGoodsRow["CBDtlKey"]));
                                        if (tempDetailRow != null) {
                                            bool tempIsInclusiveTax = Convert.TextToBoolean(tempDetailRow["InclusiveTax"]);
                                            String tempTaxType = tempImportedGoodsRow["TaxType"].ToString();
                                            decimal tempTaxRate = Convert.ToDecimal(tempImportedGoodsRow["TaxRate"]);
                                            decimal tempTaxableAmt = Convert.ToDecimal(tempImportedGoodsRow["TaxableAmt"]);
                                            decimal tempTax = Convert.ToDecimal(tempImportedGoodsRow["Tax"]);
                                            decimal tempTaxCurrencyTaxableAmt = Convert.ToDecimal(tempImportedGoodsRow["TaxCurrencyTaxableAmt"]);
                                            decimal tempTaxCurrencyTax = Convert.ToDecimal(tempImportedGoodsRow["TaxCurrencyTax"]);

                                            if (tempTaxType.Length > 0) {
                                                DataRow taxTransKeyRow = tempDetailTransKeyMap.Rows.Find(new object[] { tempDetailKey, tempDtlKey2 });
                                                long realTaxTransKey = -1;
                                                if (taxTransKeyRow == null) {
                                                    DataRow newTaxTransKeyRow = tempDetailTransKeyMap.NewRow();
                                                    newTaxTransKeyRow["DtlKey"] = tempDetailKey;
                                                    newTaxTransKeyRow["PaymentDtlKey"] = tempDtlKey2;
                                                    realTaxTransKey = registry.IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());
                                                    newTaxTransKeyRow["TaxTransKey"] = realTaxTransKey;
                                                    tempDetailTransKeyMap.Rows.Add(newTaxTransKeyRow);
                                                } else {
                                                    realTaxTransKey = Convert.ToInt64(taxTransKeyRow["TaxTransKey"]);
                                                }
                                                String tempTaxAcc = taxType.GetTaxAccount(tempTaxType);
                                                if (taxType.GetUseTransactionTaxAccount(tempTaxType)) {
                                                    tempTaxAcc = tempDetailRow["AccNo"].ToString();
                                                }

                                                if (tempIsInclusiveTax) {
                                                    tempTaxableAmt -= tempTax;
                                                    tempTaxCurrencyTaxableAmt -= tempTaxCurrencyTax;
                                                }

                                                String pbDtlAccNo = tempImportedGoodsRow["PBDtlAccNo"].ToString();
                                                String pbCompanyName = String.Empty;
                                                String pbRegisterNo = String.Empty;
                                                String pbTaxRegisterNo = String.Empty;
                                                String pbTaxRefNo = String.Empty;
                                                String pbDescription = String.Empty;
                                                DataRow pbRow = null;
                                                if (tempImportedGoodsRow["SourceType"].ToString() == "PB") {
                                                    pbRow = newDBSetting.GetFirstDataRow(
                                                        "Select C.CompanyName, C.RegisterNo, C.TaxRegisterNo, CASE WHEN ISNULL(B.SupplierInvoiceNo, '') != '' THEN B.SupplierInvoiceNo ELSE B.DocNo END AS TaxRefNo, A.Description " +
                                                        "From APInvoiceDTL A Left Outer Join APInvoice B On A.DocKey=B.DocKey Left Outer Join Creditor C " +
                                                        "On B.CreditorCode = C.AccNo " +
                                                        "Where A.DtlKey=?",
                                                        Convert.ToInt64(tempImportedGoodsRow["SourceDtlKey"]));
                                                } else {
                                                    pbRow = newDBSetting.GetFirstDataRow(
                                                        "Select C.CompanyName, C.RegisterNo, C.TaxRegisterNo, CASE WHEN ISNULL(B.SupplierInvoiceNo, '') != '' THEN B.SupplierInvoiceNo ELSE B.DocNo END AS TaxRefNo, A.Description " +
                                                        "From APInvoiceDTL A Left Outer Join APInvoice B On A.DocKey=B.DocKey Left Outer Join Creditor C " +
                                                        "On B.CreditorCode = C.AccNo " +
                                                        "Where A.SourceDtlKey=? AND ISNULL(A.SourceDtlType, '')=?",
                                                        Convert.ToInt64(tempImportedGoodsRow["SourceDtlKey"]), tempImportedGoodsRow["SourceDtlType"].ToString());
                                                }
                                                if (pbRow != null) {
                                                    pbCompanyName = pbRow["CompanyName"].ToString();
                                                    pbRegisterNo = pbRow["RegisterNo"].ToString();
                                                    pbTaxRegisterNo = pbRow["TaxRegisterNo"].ToString();
                                                    pbTaxRefNo = pbRow["TaxRefNo"].ToString();
                                                    pbDescription = pbRow["Description"].ToString();
                                                }

                                                String tempDesc = pbDescription;
                                                if (tempDesc.Length > 0) {
                                                    tempDesc = tempDesc + String.Format(" ({0})", desc);
                                                } else {
                                                    tempDesc = desc;
                                                }
                                                if (tempDesc.Length > 100) {
                                                    tempDesc = tempDesc.Substring(0, 100);
                                                }

                                                if (tempTax != decimal.Zero) {
                                                    tempTaxableAmt = tempTaxableAmt * fAmt / tempTax;
                                                    tempTaxCurrencyTaxableAmt = tempTaxCurrencyTaxableAmt * fAmt / tempTax;
                                                    tempTaxCurrencyTax = tempTaxCurrencyTax * fAmt / tempTax;
                                                    tempTax = fAmt;
                                                } else {
                                                    tempTaxableAmt = -tempTaxableAmt;
                                                    tempTaxCurrencyTaxableAmt = -tempTaxCurrencyTaxableAmt;
                                                    tempTaxCurrencyTax = -tempTaxCurrencyTax;
                                                    tempTax = -tempTax;
                                                }

                                                trans.Add(tempTaxType, taxSupplyPurchase, docNo, rchqDate, rchqDate, tempDetailRow["ProjNo"], tempDetailRow["DeptNo"], pbDtlAccNo, pbCompanyName, currCode, toTaxCurrencyRate, tempTaxableAmt, tempTaxCurrencyTaxableAmt, tempTax, tempTaxCurrencyTax, realTaxTransKey, Convert.ToInt32(tempDetailRow["Seq"]), tempTaxRate, tempTaxAcc, pbRegisterNo, pbTaxRegisterNo, pbTaxRefNo, tempImportedGoodsRow["TaxPermitNo"].ToString(), String.Empty, tempDesc);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Amounts come off the queues as in GetGLTrans, whether or not a
                        // transaction was added for the row.
                        detailRowAmt -= amount;
                        if (matchTab) {
                            paymentRowAmt -= amount;
                        } else {
                            DataRow deltaWithholdingTaxRow = deltaWithholdingTaxTable.Rows.Find(withholdingTaxableDtlKey);
                            if (deltaWithholdingTaxRow != null) {
                                decimal deltaWithHoldingTaxAmt = Convert.ToDecimal(deltaWithholdingTaxRow["WithholdingTaxAmt"]) - amount;
                                if (deltaWithHoldingTaxAmt != decimal.Zero) {
                                    deltaWithholdingTaxRow["WithholdingTaxAmt"] = deltaWithHoldingTaxAmt;
                                } else {
                                    deltaWithholdingTaxRow.Delete();
                                }
                            }
                        }

                        detailRowLocalAmt -= localAmount;
                    }
                }
            }

            // The map is stored back only when it has entries; otherwise the master column is
            // cleared to DBNull.
            tempDetailTransKeyMap.AcceptChanges();
            if (tempDetailTransKeyMap.Rows.Count > 0) {
                masterRow["RCHQTaxTransKeymap"] = SerializeRCHQTaxTransData(tempDetailTransKeyMap);
            } else {
                masterRow["RCHQTaxTransKeymap"] = DBNull.Value;
            }

            return trans;
        }

        /// <summary>
        /// Running rounding: adds value to the raw total, rounds it, and returns the change in the
        /// rounded total, so the returned pieces add up to the rounded total. Example with
        /// two-decimal rounding: 0.333, 0.333 and 0.334 return 0.33, 0.34 and 0.33, summing to
        /// 1.00.
        /// </summary>
        private decimal CalcRoundedValue(ref decimal accValue, ref decimal prevValue, decimal value) {
            accValue += value;
            decimal newValue = myDecimalSetting.RoundCurrency(accValue);
            decimal returnValue = newValue - prevValue;
            prevValue = newValue;
            return returnValue;
        }

        /// <summary>
        /// Binary-formatter form of the key map stored in RCHQTaxTransKeymap;
        /// DeserializeRCHQTaxTransData reads it back.
        /// </summary>
        protected byte[] SerializeRCHQTaxTransData(DataTable dt) {
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter format = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            format.Serialize(stream, dt);
            return stream.GetBuffer();
        }

        /// <summary>
        /// An empty array gives a new empty table; otherwise DataSerializationBinder limits which
        /// types can be created.
        /// </summary>
        protected DataTable DeserializeRCHQTaxTransData(byte[] data) {
            DataTable result = new DataTable();
            if (data.Length > 0) {
                System.IO.MemoryStream stream = new System.IO.MemoryStream(data);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter format = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                format.Binder = new DataSerializationBinder();
                result = (DataTable) format.Deserialize(stream);
            }
            return result;
        }

        /// <summary>
        /// Removes both 'OR' and 'PV' entries for the key, so the caller need not know the
        /// voucher's type.
        /// </summary>
        protected void RemoveFromTaxTrans(long docKey, DBSetting newDBSetting) {
            TaxTransCommand transCommand = TaxTransCommand.Create(newDBSetting);
            transCommand.Remove("OR", docKey);
            transCommand.Remove("PV", docKey);
        }

        /// <summary>
        /// Reads DocType from CB for the key; when no row is found the transaction is built with an
        /// empty type.
        /// </summary>
        protected TaxTrans GetRemovedTaxTrans(long docKey, DBSetting newDBSetting) {
            String trxType = String.Empty;
            Object result = newDBSetting.ExecuteScalar("Select DocType From CB Where DocKey = ?", docKey);
            if (result != null) {
                trxType = result.ToString();
            }
            return new TaxTrans(newDBSetting, trxType, docKey);
        }

        /// <summary>
        /// Posts withholding tax from the per-account amounts GetGLTrans collected, so it follows
        /// GetGLTrans as in PostToGL. As in PostToTaxTrans, only a DBNull SourceType counts as the
        /// voucher's own, and cancelled vouchers have their entries removed instead.
        /// </summary>
        protected void PostToWithholdingTaxTrans(DataSet ds, DBSetting newDBSetting, DataTable withholdingTaxableAccTable) {
            DataRow masterRow = ds.Tables[MasterTableName].Rows[0];
            if (masterRow["SourceType"] != DBNull.Value) {
                return;
            }

            String docType = masterRow["DocType"].ToString();
            long docKey = Convert.ToInt64(masterRow["DocKey"]);
            if (Convert.TextToBoolean(masterRow["Cancelled"])) {
                RemoveFromWithholdingTaxTrans(docKey, newDBSetting);
                return;
            }

            WithholdingTaxTransCommand command = WithholdingTaxTransCommand.Create(newDBSetting);
            WithholdingTaxReceiptPayment receiptPayment = WithholdingTaxReceiptPayment.Receipt;
            String currCode = masterRow["CurrencyCode"].ToString();
            decimal currencyRate = Convert.ToDecimal(masterRow["CurrencyRate"]);

            if (docType == "PV") {
                receiptPayment = WithholdingTaxReceiptPayment.Payment;
            } else {
                receiptPayment = WithholdingTaxReceiptPayment.Receipt;
            }

            WithholdingTaxTrans trans = new WithholdingTaxTrans(newDBSetting, docType, docKey);
            // Deleted payment lines are skipped; current ones are visited in table order, not Seq.
            foreach (DataRow paymentRow in ds.Tables[PaymentTableName].Rows) {
                if (paymentRow.RowState == DataRowState.Deleted) {
                    continue;
                }

                long paymentDtlKey = Convert.ToInt64(paymentRow["DtlKey"]);
                // Withholding Tax
                foreach (DataRow withholdingTaxDocDtlRow in ds.Tables[WithholdingTaxDocDtlTableName].AsEnumerable().Where(x => x.RowState != DataRowState.Deleted && x.Field<long>("DtlKey") == paymentDtlKey).ToList()){
                    long taxDocDtlKey = Convert.ToInt64(withholdingTaxDocDtlRow["TaxDocDtlKey"]);
                    String taxCode = withholdingTaxDocDtlRow["WithholdingTaxCode"].ToString();
                    decimal taxRate = Convert.ToDecimal(withholdingTaxDocDtlRow["WithholdingTaxRate"]);
                    decimal fTotal = Convert.ToDecimal(withholdingTaxDocDtlRow["PaymentAmt"]);
                    decimal fTax = Convert.ToDecimal(withholdingTaxDocDtlRow["WithholdingTax"]);

                    foreach (DataRow deltaWithholdingTaxRow in withholdingTaxableAccTable.AsEnumerable().Where(x => x.RowState != DataRowState.Deleted && x.Field<long>("DtlKey") == taxDocDtlKey).ToList()) {
                        String taxableAccNo = deltaWithholdingTaxRow["TaxableAccNo"].ToString();
                        Object taxableAccDescObj =
                            newDBSetting.ExecuteScalar(
                                "SELECT Description FROM GLMast WHERE AccNo=?", taxableAccNo);
                        String taxableAccDesc = taxableAccDescObj != null ? taxableAccDescObj.ToString() : String.Empty;

                        // The withholding row's PaymentAmt is split across accounts in proportion
                        // to each account's share of the tax. Example: PaymentAmt 1000 with tax
                        // 50, split 30 and 20, gives taxable amounts of 600 and 400.
                        decimal taxableAmt = (fTotal * Convert.ToDecimal(deltaWithholdingTaxRow["WithholdingTaxAmt"])) / fTax;
                        decimal fWithholdingtaxableAmt = Convert.ToDecimal(deltaWithholdingTaxRow["WithholdingTaxAmt"]);

                        // Local amounts are rounded products with the document rate; the
                        // document-currency amounts are passed unrounded.
                        trans.Add(taxCode, receiptPayment, Convert.ToInt64(withholdingTaxDocDtlRow["TaxDocDtlKey"]), Convert.ToInt32(paymentRow["Seq"]), masterRow["DocNo"].ToString(), (DateTime) masterRow["DocDate"], taxableAccNo, taxableAccDesc, currCode, currencyRate, taxableAmt, myDecimalSetting.RoundCurrency(currencyRate * taxableAmt), fWithholdingtaxableAmt, myDecimalSetting.RoundCurrency(fWithholdingtaxableAmt * currencyRate), taxRate);
                    }
                }
            }

            command.AddReplace(trans);
        }

        protected void RemoveFromWithholdingTaxTrans(long docKey, DBSetting newDBSetting) {
            WithholdingTaxTransCommand withholdingTaxTransCommand = WithholdingTaxTransCommand.Create(newDBSetting);
            withholdingTaxTransCommand.Remove("OR", docKey);
            withholdingTaxTransCommand.Remove("PV", docKey);
        }

        /// <summary>
        /// Writes the audit trail and activity log for a voucher without a source type. Column maps
        /// pair DataSet columns with localized labels and value kinds; the voucher name and the
        /// DealWith label depend on 'PV' versus any other type.
        /// </summary>
        protected void PostAuditLog(DataSet ds, DBSetting dbSetting, AuditTrail.EventType eventType) {
            if (ds.Tables[MasterTableName].Rows.Count == 0) {
                return;
            }
            DataRow masterRow = ds.Tables[MasterTableName].Rows[0];
            if (masterRow["SourceType"].ToString().Length > 0) {
                return;
            }

            String docType = masterRow["DocType"].ToString();
            AuditColumnMap voucherMap;
            if (docType == "PV") {
                voucherMap = new AuditColumnMap(Localizer.GetString(CashBookColumnStringId.PaymentVoucher), ds.Tables[MasterTableName]);
            } else {
                voucherMap = new AuditColumnMap(Localizer.GetString(CashBookColumnStringId.ReceiptVoucher), ds.Tables[MasterTableName]);
            }

            voucherMap.AddColumn("GLTrxID", Localizer.GetString(CashBookColumnStringId.GLTransactionID), DocumentAuditTrail.ColumnType.String);
            voucherMap.AddColumn("DocNo", Localizer.GetString(CashBookColumnStringId.DocumentNo), DocumentAuditTrail.ColumnType.String);
            voucherMap.AddColumn("DocDate", Localizer.GetString(CashBookColumnStringId.Date), DocumentAuditTrail.ColumnType.Date);
            voucherMap.AddColumn("TaxDate", Localizer.GetString(CashBookColumnStringId.TaxDate), DocumentAuditTrail.ColumnType.Date);
            if (docType == "PV") {
                voucherMap.AddColumn("DealWith", Localizer.GetString(CashBookColumnStringId.PayTo), DocumentAuditTrail.ColumnType.String);
            } else {
                voucherMap.AddColumn("DealWith", Localizer.GetString(CashBookColumnStringId.ReceiveFrom), DocumentAuditTrail.ColumnType.String);
            }
            voucherMap.AddColumn("CurrencyCode", Localizer.GetString(CashBookColumnStringId.CurrencyCode), DocumentAuditTrail.ColumnType.String);
            voucherMap.AddColumn("CurrencyRate", Localizer.GetString(CashBookColumnStringId.CurrencyRate), DocumentAuditTrail.ColumnType.Double);
            voucherMap.AddColumn("ToTaxCurrencyRate", Localizer.GetString(CashBookColumnStringId.ToTaxCurrencyRate), DocumentAuditTrail.ColumnType.Double);
            voucherMap.AddColumn("RoundingMethod", Localizer.GetString(CashBookColumnStringId.RoundingMethod), DocumentAuditTrail.ColumnType.Long);


            AuditColumnMap detailMap = new AuditColumnMap(Localizer.GetString(CashBookDetailStringId.Detail), ds.Tables[DetailTableName]);
            detailMap.AddColumn("AccNo", Localizer.GetString(CashBookDetailStringId.AccountNo), DocumentAuditTrail.ColumnType.String, true);
            detailMap.AddColumn("ToAccountRate", Localizer.GetString(CashBookDetailStringId.ToAccountRate), DocumentAuditTrail.ColumnType.Double);
            detailMap.AddColumn("ProjNo", Localizer.GetString(CashBookDetailStringId.ProjectNo), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("DeptNo", Localizer.GetString(CashBookDetailStringId.DepartmentNo), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("TaxType", Localizer.GetString(CashBookDetailStringId.TaxType), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("TaxRate", Localizer.GetString(CashBookDetailStringId.TaxRate), DocumentAuditTrail.ColumnType.Percentage);
            detailMap.AddColumn("TaxableAmt", Localizer.GetString(CashBookDetailStringId.TaxableAmount), DocumentAuditTrail.ColumnType.Amount);
            detailMap.AddColumn("TaxAdjustment", Localizer.GetString(CashBookDetailStringId.TaxAdjustment), DocumentAuditTrail.ColumnType.Amount);
            detailMap.AddColumn("LocalTaxAdjustment", Localizer.GetString(CashBookDetailStringId.LocalTaxAdjustment), DocumentAuditTrail.ColumnType.Amount);
            detailMap.AddColumn("Description", Localizer.GetString(CashBookDetailStringId.Description), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("Amount", Localizer.GetString(CashBookDetailStringId.Amount), DocumentAuditTrail.ColumnType.Amount);
            detailMap.AddColumn("SalesAgent", Localizer.GetString(CashBookDetailStringId.SalesAgent), DocumentAuditTrail.ColumnType.String);

            AuditColumnMap paymentMap = new AuditColumnMap(Localizer.GetString(CashBookPaymentStringId.PaymentDetail), ds.Tables[PaymentTableName]);
            paymentMap.AddColumn("PaymentMethod", Localizer.GetString(CashBookPaymentStringId.PaymentMethod), DocumentAuditTrail.ColumnType.String, true);
            paymentMap.AddColumn("PaymentBy", Localizer.GetString(CashBookPaymentStringId.PaymentBy), DocumentAuditTrail.ColumnType.String);
            paymentMap.AddColumn("ToBankRate", Localizer.GetString(CashBookPaymentStringId.ToBankRate), DocumentAuditTrail.ColumnType.Double);
            paymentMap.AddColumn("ChequeNo", Localizer.GetString(CashBookPaymentStringId.ChequeNo), DocumentAuditTrail.ColumnType.String);
            paymentMap.AddColumn("FloatDay", Localizer.GetString(CashBookPaymentStringId.FloatDay), DocumentAuditTrail.ColumnType.Long);
            paymentMap.AddColumn("BankCharge", Localizer.GetString(CashBookPaymentStringId.BankCharge), DocumentAuditTrail.ColumnType.Amount);
            paymentMap.AddColumn("BankChargeTaxType", Localizer.GetString(CashBookPaymentStringId.BankChargeTaxCode), DocumentAuditTrail.ColumnType.String);
            paymentMap.AddColumn("BankChargeTaxRate", Localizer.GetString(CashBookPaymentStringId.BankChargeTaxRate), DocumentAuditTrail.ColumnType.Percentage);
            paymentMap.AddColumn("BankChargeTax", Localizer.GetString(CashBookPaymentStringId.BankChargeTax), DocumentAuditTrail.ColumnType.Amount);
            paymentMap.AddColumn("BankChargeTaxRefNo", Localizer.GetString(CashBookPaymentStringId.BankChargeTaxRefNo), DocumentAuditTrail.ColumnType.String);
            paymentMap.AddColumn("PaymentAmt", Localizer.GetString(CashBookPaymentStringId.PaymentAmount), DocumentAuditTrail.ColumnType.Amount);
            paymentMap.AddColumn("WithholdingTax", Localizer.GetString(CashBookPaymentStringId.WithholdingTax), DocumentAuditTrail.ColumnType.Amount);
            paymentMap.AddColumn("IsRCHQ", Localizer.GetString(CashBookPaymentStringId.IsReturnedCheque), DocumentAuditTrail.ColumnType.Boolean);
            paymentMap.AddColumn("RCHQDate", Localizer.GetString(CashBookPaymentStringId.ReturnedChequeDate), DocumentAuditTrail.ColumnType.Date);
            paymentMap.AddColumn("BankChargeProjNo", Localizer.GetString(CashBookPaymentStringId.BankChargeProjNo), DocumentAuditTrail.ColumnType.String);
            paymentMap.AddColumn("BankChargeDeptNo", Localizer.GetString(CashBookPaymentStringId.BankChargeDeptNo), DocumentAuditTrail.ColumnType.String);

            DocumentAuditTrail documentAuditTrail = new DocumentAuditTrail(dbSetting, docType);
            documentAuditTrail.PostAuditLog(voucherMap, detailMap, paymentMap, dbSetting, eventType);

            String logSummary = String.Empty;
            // BuildAuditLog fills logSummary, which goes into each activity entry as its detail
            // text.
            documentAuditTrail.BuildAuditLog(voucherMap, detailMap, eventType, ref logSummary);

            long docKey;
            // For a deleted master row DocKey is read from its Original version.
            if (masterRow.RowState == DataRowState.Deleted) {
                docKey = Convert.ToInt64(masterRow["DocKey", DataRowVersion.Original]);
            } else {
                docKey = Convert.ToInt64(masterRow["DocKey"]);
            }

            String summary = String.Empty;
            // Only create, update and delete events add an activity entry; other event types stop
            // after the audit trail.
            if (eventType == AuditTrail.EventType.Create) {
                if (docType == "PV") {
                    summary = Localizer.GetString(CashBookString.CreatedNew, myUserAuthentication.LoginUserID, Localizer.GetString(CashBookString.PaymentVoucher, masterRow["DocNo"].ToString()));
                } else {
                    summary = Localizer.GetString(CashBookString.CreatedNew, myUserAuthentication.LoginUserID, Localizer.GetString(CashBookString.ReceiptVoucher, masterRow["DocNo"].ToString()));
                }
                ActivityStream.Activity.Log(myDBSetting, docType, docKey, 0, summary, logSummary);
            } else if (eventType == AuditTrail.EventType.Update) {
                if (docType == "PV") {
                    summary = Localizer.GetString(CashBookString.Updated, myUserAuthentication.LoginUserID, Localizer.GetString(CashBookString.PaymentVoucher, masterRow["DocNo"].ToString()));
                } else {
                    summary = Localizer.GetString(CashBookString.Updated, myUserAuthentication.LoginUserID, Localizer.GetString(CashBookString.ReceiptVoucher, masterRow["DocNo"].ToString()));
                }
                ActivityStream.Activity.Log(myDBSetting, docType, docKey, 0, summary, logSummary);
            } else if (eventType == AuditTrail.EventType.Delete) {
                if (docType == "PV") {
                    summary = Localizer.GetString(CashBookString.Deleted, myUserAuthentication.LoginUserID, Localizer.GetString(CashBookString.PaymentVoucher, masterRow["DocNo"].ToString()));
                } else {
                    summary = Localizer.GetString(CashBookString.Deleted, myUserAuthentication.LoginUserID, Localizer.GetString(CashBookString.ReceiptVoucher, masterRow["DocNo"].ToString()));
                }
                ActivityStream.Activity.Log(myDBSetting, docType, docKey, 0, summary, logSummary);
            }
        }

        /// <summary>
        /// Limits deserialization to types from the System.Data assembly and System.Version from
        /// mscorlib; any other type, or one that cannot be loaded, raises SerializationException.
        /// </summary>
        private sealed class DataSerializationBinder : System.Runtime.Serialization.SerializationBinder {
            public override Type BindToType(String assemblyName, String typeName) {
                String simpleAssemblyName = new System.Reflection.AssemblyName(assemblyName).Name;
                if (simpleAssemblyName == "System.Data" || (simpleAssemblyName == "mscorlib" && typeName == "System.Version")) {
                    Type type = Type.GetType(typeName + ", " + assemblyName, false);
                    if (type != null) {
                        return type;
                    }
                }
                throw new System.Runtime.Serialization.SerializationException("Unexpected type in serialized data: " + typeName);
            }
        }
    }
}
