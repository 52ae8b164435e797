/*
 * Handles create, load, navigation, audit logging and price-history posting for Cancel P/O
 * documents kept in the XP and XPDTL tables. Create checks the login and returns the SQL-server
 * subclass, the only server type it builds. AddNew, View, Edit and the ViewFirst/Last/Next/Prev
 * methods all hand back a CancelPO that wraps a DataSet whose "Master" table holds the header in
 * row 0, next to "Detail" and "PackageDetail" tables. The search, load-all, save and quantity
 * methods return null or do nothing at this level. PostAuditLog and PostToIPHIST are protected
 * helpers that read that same DataSet shape, and CheckAndFixDocumentStructure adds a
 * "FullTransferred" table keyed on the master DocKey.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using CYDETOR.Data;
using System.Data;
using System.Diagnostics;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CancelPO
{
    /// <summary>
    /// Provide method to perform CRUD operation for Cancel P/O.
    /// </summary>
    public class CancelPOCommand : PurchaseCommonCommand
    {
        /// <summary>
        /// XPDTL rows are split by ParentDtlKey: rows where it is null are the top-level detail
        /// lines, and rows where it is set are child lines loaded as package detail. The master and
        /// detail queries select by the internal DocKey.
        /// </summary>
        protected const string myMasterCommandSQL = " Select * From XP Where DocKey = @DocKey ";
        protected const string myDetailCommandSQL = " Select * From XPDTL Where DocKey = @DocKey AND ParentDtlKey is null  ";
        public const string myPackageDetailCommandSQL = " Select * From XPDTL Where DocKey = @DocKey AND ParentDtlKey is not null";
        /// <summary>
        /// These variants select by the user-facing DocNo instead of DocKey. The detail variants
        /// join XPDTL to XP to resolve DocNo and return lines in Seq order.
        /// </summary>
        protected const string LoadMasterDataSQL = " SELECT * FROM XP WHERE DocNo= @DocNo";
        protected const string LoadDetailDataSQL = " SELECT A.* FROM XPDTL A, XP B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo AND ParentDtlKey is null  ORDER BY A.Seq";
        public const string LoadPackageDetailDataSQL = " SELECT A.* FROM XPDTL A, XP B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo AND A.ParentDtlKey is not null ORDER BY A.Seq";
        protected const string LoadAlreadyTransferedPOSQL = " SELECT * FROM PO WHERE ToDocKey = @DocKey AND ToDocType = @DocType ";
        private CmdFormStartupSetting myCmdFormStartupSetting;
        /// <summary>
        /// Static, so a single instance is shared by every CancelPOCommand in the process. It is
        /// created on first use by the DataSetUpdate property.
        /// </summary>
        private static AsyncDataSetUpdate myDataSetUpdate;

        #region Constructor
        /// <summary>
        /// Passes "XP" to the base as the document table name. Outside code builds instances
        /// through Create, which also runs the login check.
        /// </summary>
        internal CancelPOCommand(DBSetting dbSetting) : base(dbSetting, "XP")
        {
        }

        /// <summary>
        /// Create a CancelPOCommand instance with specific Database Setting.
        /// </summary>
        /// <param name="dbSetting">Database Setting to be used for this query.</param>
        /// <returns>Return a CancelPOCommand instance.</returns>
        public static CancelPOCommand Create(DBSetting dbSetting)
        {
            // The login check runs before any command object is built, so every instance from
            // Create is tied to a checked session.
            CYDETOR.TelroNex.Authentication.UserAuthentication userCheck = TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            userCheck.CheckHasLogined();

            CancelPOCommand cmd = null;

            // Only the SQL server type yields a command. Any other type goes to
            // ThrowServerTypeNotSupportedException instead of building one.
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                cmd = new CancelPOCommandSQL(dbSetting);
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            return cmd;
        }
        #endregion

        #region DataSetUpdate
        /// <summary>
        /// Get a Asynchronize DataSet Update.
        /// </summary>
        public static AsyncDataSetUpdate DataSetUpdate
        {
            get
            {
                // Created on first access and then returned to every later caller.
                if (myDataSetUpdate == null)
                {
                    myDataSetUpdate = new AsyncDataSetUpdate();
                }
                return myDataSetUpdate;
            }
        }
        #endregion

        #region Command State
        /// <summary>
        /// Get / Set CmdFormStartupSetting for this query.
        /// </summary>
        public CmdFormStartupSetting CmdFormStartupSetting
        {
            get { return myCmdFormStartupSetting; }
            set { myCmdFormStartupSetting = value; }
        }
        #endregion

        #region Override Methods
        protected override string GetReportOptionFilename()
        {
            // Name of the settings file the base class uses for this document type's report
            // options.
            return "CancelPOReportOption.setting";
        }

        protected override InvoicingDocument CreateDocument(DataSet newDataSet, CYDETOR.TelroNex.Invoicing.Action action)
        {
            // Factory hook the base load paths call to wrap a freshly loaded DataSet and action in
            // the Cancel P/O document type.
            return new CancelPO(this, newDataSet, action);
        }

        protected override void CheckAndFixDocumentStructure(DataSet ds)
        {
            // The base structure checks run first, then the FullTransferred table is added only
            // when it is missing, so repeated calls do not add it twice.
            base.CheckAndFixDocumentStructure(ds);

            //Added FullTransferred Table
            if (!ds.Tables.Contains("FullTransferred"))
            {
                // Reads DocKey from Master row 0, so the Master table must already hold a row.
                // Only "PO" is given as a source document type.
                DataTable dtFullTransferred = FullTransferHelper.GetFullTransferredTable(myDBSetting, "XP"
                    , Convert.ToInt64(ds.Tables["Master"].Rows[0]["DocKey"]), new string[] { "PO" });

                // Renamed so later lookups by the name "FullTransferred" find the table.
                dtFullTransferred.TableName = "FullTransferred";
                ds.Tables.Add(dtFullTransferred);
            }
        }
        #endregion

        public virtual DataTable LoadAllMasterData(string columnName, bool isLoadSchema)
        {
            // Returns null at this level; no master data is loaded here.
            return null;
        }

        public virtual void BasicSearch(CancelPOCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            // Does nothing at this level and leaves resultDataTable unchanged.
            return;
        }

        public virtual void AdvSearch2(CancelPOAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            // Does nothing at this level and leaves resultDataTable unchanged.
            return;
        }

        internal virtual void SaveData(CancelPO cancelPO)
        {
            // Does nothing at this level, so nothing is written for the given document here.
            return;
        }

        internal virtual DataTable GetPurchaseInvoiceItemQty(object FromDocDtlKey)
        {
            // Returns null at this level for any FromDocDtlKey.
            return null;
        }

        internal virtual DataTable GetItemQty(object FromDocDtlType, string cmdTxtSql)
        {
            // Returns null at this level and ignores both arguments.
            return null;
        }

        /// <summary>
        /// Fills the TransferFrom and TransferFromDetail columns of cmdTable for one XP document.
        /// It does this only when both columns exist; otherwise cmdTable is left untouched.
        /// </summary>
        internal void GenerateTransferFromForOneDocument(DataTable cmdTable, long docKey)
        {
            //Generate TransferFrom and TransferFromDetail columns.
            if (cmdTable.Columns.Contains("TransferFrom") && cmdTable.Columns.Contains("TransferFromDetail"))
            {
                DataTable sumTable;
                //Master level
                string selectSql = "select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey FROM PO A WHERE A.ToDocType='XP' AND A.ToDocKey=? ORDER BY A.ToDocKey";
                sumTable = myDBSetting.GetDataTable(selectSql, false, docKey);
                UpdateTransferFrom(cmdTable, sumTable, "PO");

                //Detail level
                selectSql = "select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey FROM PO A, PODTL B, XPDTL C WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey AND C.FullTransferOption IS NULL AND C.FromDocType='PO' AND C.DocKey=? ORDER BY C.DocKey";
                // Finds PO documents at line level: XPDTL lines of this document that came from PO
                // detail lines through FromDocDtlKey. It keeps only PO documents that are not
                // cancelled and lines with no FullTransferOption. Both result sets go through
                // UpdateTransferFrom with "PO" as the source type.
                sumTable = myDBSetting.GetDataTable(selectSql, false, docKey);
                UpdateTransferFrom(cmdTable, sumTable, "PO");
            }
        }
        #region Command Method
        /// <summary>
        /// Create a new Cancel P/O.
        /// </summary>
        /// <returns>A CancelPO instance with a new Cancel P/O structure.</returns>
        public CancelPO AddNew()
        {
            // Called with key -1, the negative value the navigation methods treat as "no
            // document", to get the DataSet for a document that has not been saved yet.
            DataSet ds = LoadData(-1);

            DataRow masterRow = ds.Tables["Master"].NewRow();

            // Defaults are filled before the row is added to the table, so the new row enters the
            // table already populated.
            InitNewMasterRow(masterRow);

            ds.Tables["Master"].Rows.Add(masterRow);

            // Built directly with Action.Add rather than through CreateDocument, so this path
            // always yields a CancelPO.
            CancelPO cancelPO = new CancelPO(this, ds, Action.Add);

            CancelPOEventArgs e = new CancelPOEventArgs(cancelPO);

            // The script hook OnNewDocument runs only after the master row is in place, so a
            // script sees the complete new document and can change its defaults before it is
            // returned.
            cancelPO.ScriptObject.RunMethod("OnNewDocument", new Type[] { e.GetType() }, new object[] { e });

            return cancelPO;
        }

        /// <summary>
        /// Create a new Cancel P/O.
        /// </summary>
        /// <returns>A CancelPO instance with a new Cancel P/O structure.</returns>
        /// <remarks>This method is obsoleted. Use AddNew() method.</remarks>
        [Obsolete("Use AddNew() method.")]
        public CancelPO AddNewMasterRow()
        {
            // Same result as AddNew, which it simply calls.
            return AddNew();
        }

        protected override void InitNewMasterRow(DataRow row)
        {
            // The base defaults are set first. Description is then overwritten with the last saved
            // Cancel P/O description read from the registry, inside BeginEdit/EndEdit.
            base.InitNewMasterRow(row);
            row.BeginEdit();
            row["Description"] = myDBReg.GetString(new CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID.CancelPODescriptionID());
            row.EndEdit();
        }

        /// <summary>
        /// View a Cancel P/O document with specific key value on specific Database Setting.
        /// </summary>
        /// <param name="docKey">Value of the key of Cancel P/O document to view.</param>
        /// <returns>Return a CancelPO that stored a Cancel P/O document structure.</returns>
        public new CancelPO View(long docKey)
        {
            // The base returns an InvoicingDocument; the "as" cast gives null if the object is not
            // a CancelPO. The same pattern holds for the other View and Edit overloads, which hide
            // the base methods with "new".
            return base.View(docKey) as CancelPO;
        }

        /// <summary>
        /// View a Cancel P/O document with specific document no on specific Database Setting.
        /// </summary>
        /// <param name="docNo">Document No. of the Cancel P/O document to view.</param>
        /// <returns>Return a CancelPO that stored a Cancel P/O document structure.</returns>
        public new CancelPO View(string docNo)
        {
            // Looks the document up by DocNo rather than by key; the result is cast the same way.
            return base.View(docNo) as CancelPO;
        }

        /// <summary>
        /// Edit a Cancel P/O document with specific key value on specific Database Setting.
        /// </summary>
        /// <param name="docKey">Value of the key of Cancel P/O document to view.</param>
        /// <returns>Return a CancelPO that stored a Cancel P/O document structure.</returns>
        public new CancelPO Edit(long docKey)
        {
            // Loads the document for editing by key; the base result is cast to CancelPO, giving
            // null when it is not one.
            return base.Edit(docKey) as CancelPO;
        }

        /// <summary>
        /// Edit a Cancel P/O document with specific document no on specific Database Setting.
        /// </summary>
        /// <param name="docNo">Document No. of the Cancel P/O document to view.</param>
        /// <returns>Return a CancelPO that stored a Cancel P/O document structure.</returns>
        public new CancelPO Edit(string docNo)
        {
            // Loads the document for editing by DocNo; the cast works as in the other overloads.
            return base.Edit(docNo) as CancelPO;
        }

        /// <summary>
        /// View the first Cancel P/O document on specific Database Setting.
        /// </summary>
        /// <returns>Return a CancelPO that stored a Cancel P/O document structure.</returns>
        public CancelPO ViewFirst()
        {
            // A negative key from LoadFirst means there is no document, so null is returned
            // instead of calling View with an invalid key.
            long docKey = LoadFirst();
            if (docKey < 0)
            {
                return null;
            }
            else
            {
                return View(docKey);
            }
        }

        /// <summary>
        /// View the last Cancel P/O document on specific Database Setting.
        /// </summary>
        /// <returns>Return a CancelPO that stored a Cancel P/O document structure.</returns>
        public CancelPO ViewLast()
        {
            // Same rule as ViewFirst: a negative key from LoadLast returns null.
            long docKey = LoadLast();
            if (docKey < 0)
            {
                return null;
            }
            else
            {
                return View(docKey);
            }
        }

        /// <summary>
        /// View a next Cancel P/O document with specific document no on specific Database Setting.
        /// </summary>
        /// <param name="docNo">Document No. of the Cancel P/O document to view.</param>
        /// <returns>Return a CancelPO that stored a Cancel P/O document structure.</returns>
        public CancelPO ViewNext(string docNo)
        {
            // A negative key from LoadNext means there is no document after docNo, and the method
            // returns null.
            long docKey = LoadNext(docNo);
            if (docKey < 0)
            {
                return null;
            }
            else
            {
                return View(docKey);
            }
        }

        /// <summary>
        /// View a previous Cancel P/O document with specific document no on specific Database Setting.
        /// </summary>
        /// <param name="docNo">Document No. of the Cancel P/O document to view.</param>
        /// <returns>Return a CancelPO that stored a Cancel P/O document structure.</returns>
        public CancelPO ViewPrev(string docNo)
        {
            // A negative key from LoadPrev means there is no document before docNo, and the method
            // returns null.
            long docKey = LoadPrev(docNo);
            if (docKey < 0)
            {
                return null;
            }
            else
            {
                return View(docKey);
            }
        }
        #endregion

        #region AuditTrail
        /// <summary>
        /// Builds column maps with localized labels for the master and detail tables, posts the
        /// audit log, and then writes an activity-stream entry. The entry is written for a create,
        /// for a delete, and for an update only when the built details text is not empty. It reads
        /// Master row 0, so the DataSet must hold the header row even when the document is deleted.
        /// </summary>
        protected void PostAuditLog(DataSet ds, DBSetting dbSetting, AuditTrail.EventType eventType)
        {
            DataRow masterRow = ds.Tables["Master"].Rows[0];

            AuditColumnMap masterMap = new AuditColumnMap(Localizer.GetString(CancelPOColumnStringId.CancelPO), ds.Tables["Master"]);
            masterMap.AddColumn("DocNo", Localizer.GetString(CancelPOColumnStringId.DocumentNo), DocumentAuditTrail.ColumnType.String, true);
            masterMap.AddColumn("DocDate", Localizer.GetString(CancelPOColumnStringId.Date), DocumentAuditTrail.ColumnType.Date);
            masterMap.AddColumn("CreditorCode", Localizer.GetString(CancelPOColumnStringId.CreditorCode), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("CreditorName", Localizer.GetString(CancelPOColumnStringId.CreditorName), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("BranchCode", Localizer.GetString(CancelPOColumnStringId.BranchCode), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("DisplayTerm", Localizer.GetString(CancelPOColumnStringId.CreditTerm), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("PurchaseAgent", Localizer.GetString(CancelPOColumnStringId.PurchaseAgent), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("CurrencyCode", Localizer.GetString(CancelPOColumnStringId.CurrencyCode), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("CurrencyRate", Localizer.GetString(CancelPOColumnStringId.CurrencyRate), DocumentAuditTrail.ColumnType.CurrencyRate);
            masterMap.AddColumn("ToTaxCurrencyRate", Localizer.GetString(CancelPOColumnStringId.ToTaxCurrencyRate), DocumentAuditTrail.ColumnType.CurrencyRate);
            masterMap.AddColumn("InvAddr1", Localizer.GetString(CancelPOColumnStringId.InvoiceAddress1), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("InvAddr2", Localizer.GetString(CancelPOColumnStringId.InvoiceAddress2), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("InvAddr3", Localizer.GetString(CancelPOColumnStringId.InvoiceAddress3), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("InvAddr4", Localizer.GetString(CancelPOColumnStringId.InvoiceAddress4), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Phone1", Localizer.GetString(CancelPOColumnStringId.Phone1), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Fax1", Localizer.GetString(CancelPOColumnStringId.Fax1), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Attention", Localizer.GetString(CancelPOColumnStringId.Attention), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Footer1TaxType", Localizer.GetString(CancelPOColumnStringId.Footer1TaxType), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Footer1TaxRate", Localizer.GetString(CancelPOColumnStringId.Footer1TaxRate), DocumentAuditTrail.ColumnType.TaxRate);
            masterMap.AddColumn("Footer1Param", Localizer.GetString(CancelPOColumnStringId.Footer1Param), DocumentAuditTrail.ColumnType.Currency);
            masterMap.AddColumn("Footer2TaxType", Localizer.GetString(CancelPOColumnStringId.Footer2TaxType), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Footer2TaxRate", Localizer.GetString(CancelPOColumnStringId.Footer2TaxRate), DocumentAuditTrail.ColumnType.TaxRate);
            masterMap.AddColumn("Footer2Param", Localizer.GetString(CancelPOColumnStringId.Footer2Param), DocumentAuditTrail.ColumnType.Currency);
            masterMap.AddColumn("Footer3TaxType", Localizer.GetString(CancelPOColumnStringId.Footer3TaxType), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Footer3TaxRate", Localizer.GetString(CancelPOColumnStringId.Footer3TaxRate), DocumentAuditTrail.ColumnType.TaxRate);
            masterMap.AddColumn("Footer3Param", Localizer.GetString(CancelPOColumnStringId.Footer3Param), DocumentAuditTrail.ColumnType.Currency);
            masterMap.AddColumn("Description", Localizer.GetString(CancelPOColumnStringId.Description), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Ref", Localizer.GetString(CancelPOColumnStringId.Ref), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("RefDocNo", Localizer.GetString(CancelPOColumnStringId.RefDocNo), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("CalcDiscountOnUnitPrice", Localizer.GetString(CancelPOColumnStringId.CalcDiscountOnUnitPrice), DocumentAuditTrail.ColumnType.Boolean);
            masterMap.AddColumn("RoundingMethod", Localizer.GetString(CancelPOColumnStringId.RoundingMethod), DocumentAuditTrail.ColumnType.RoundingMethod);

            // Remark labels come from the remark name settings for "XP", so the audit log shows
            // the configured names for Remark1 to Remark4.
            RemarkNameEntity remarkName = RemarkName.Create(dbSetting).GetRemarkName("XP");
            masterMap.AddColumn("Remark1", remarkName.GetRemarkName(1), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Remark2", remarkName.GetRemarkName(2), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Remark3", remarkName.GetRemarkName(3), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Remark4", remarkName.GetRemarkName(4), DocumentAuditTrail.ColumnType.String);

            // The detail map covers the "Detail" table only; PackageDetail rows are not mapped
            // here.
            AuditColumnMap detailMap = new AuditColumnMap(Localizer.GetString(CancelPODetailColumnStringId.Detail), ds.Tables["Detail"]);
            detailMap.AddColumn("ItemCode", Localizer.GetString(CancelPODetailColumnStringId.ItemCode), DocumentAuditTrail.ColumnType.String, true);
            detailMap.AddColumn("UOM", Localizer.GetString(CancelPODetailColumnStringId.UOM), DocumentAuditTrail.ColumnType.String, true);
            detailMap.AddColumn("Description", Localizer.GetString(CancelPODetailColumnStringId.Description), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("Location", Localizer.GetString(CancelPODetailColumnStringId.Location), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("ProjNo", Localizer.GetString(CancelPODetailColumnStringId.ProjectNo), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("DeptNo", Localizer.GetString(CancelPODetailColumnStringId.DepartmentNo), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("Qty", Localizer.GetString(CancelPODetailColumnStringId.Quantity), DocumentAuditTrail.ColumnType.Quantity);
            detailMap.AddColumn("FOCQty", Localizer.GetString(CancelPODetailColumnStringId.Quantity), DocumentAuditTrail.ColumnType.Quantity);
            detailMap.AddColumn("UnitPrice", Localizer.GetString(CancelPODetailColumnStringId.UnitCost), DocumentAuditTrail.ColumnType.Cost);
            detailMap.AddColumn("Discount", Localizer.GetString(CancelPODetailColumnStringId.Discount), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("TaxType", Localizer.GetString(CancelPODetailColumnStringId.TaxType), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("TaxRate", Localizer.GetString(CancelPODetailColumnStringId.TaxRate), DocumentAuditTrail.ColumnType.TaxRate);
            detailMap.AddColumn("SubTotal", Localizer.GetString(CancelPODetailColumnStringId.SubTotal), DocumentAuditTrail.ColumnType.Currency);
            detailMap.AddColumn("PrintOut", Localizer.GetString(CancelPODetailColumnStringId.Print), DocumentAuditTrail.ColumnType.Boolean);
            detailMap.AddColumn("FromDocType", Localizer.GetString(CancelPODetailColumnStringId.FromDocType), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("FromDocNo", Localizer.GetString(CancelPODetailColumnStringId.FromDocNo), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("UserUOM", Localizer.GetString(CancelPODetailColumnStringId.UserUOM), DocumentAuditTrail.ColumnType.String);

            CYDETOR.TelroNex.Common.DocumentAuditTrail documentAudit = new CYDETOR.TelroNex.Common.DocumentAuditTrail(dbSetting, "XP");
            // The log is posted first. BuildAuditLog then fills details, the change text that
            // decides whether an update gets an activity entry.
            documentAudit.PostAuditLog(masterMap, detailMap, dbSetting, eventType);
            String details = "";
            documentAudit.BuildAuditLog(masterMap, detailMap, eventType, ref details);
            long entityKey;
            // A deleted DataRow throws when its current values are read, so DocKey comes from the
            // Original version on that path.
            if (masterRow.RowState == DataRowState.Deleted)
            {
                entityKey = Convert.ToInt64(masterRow["DocKey", DataRowVersion.Original]);
            }
            else
            {
                entityKey = Convert.ToInt64(masterRow["DocKey"]);
            }

            String comments = "";
            // A new document has no original version, so the current DocNo is used. The update and
            // delete branches read the Original DocNo instead.
            if (eventType == AuditTrail.EventType.CreateNew)
            {
                comments = Localizer.GetString(CancelPOString.CreateNewCancelPO, myUserAuthentication.LoginUserID, masterRow["DocNo"].ToString());
                ActivityStream.Activity.Log(myDBSetting, "XP", entityKey, 0, comments, details);
            }
            else if (eventType == AuditTrail.EventType.Updated && details.Length > 0)
            {
                // Only reached when details is non-empty. An update that changed no mapped column
                // writes the audit log but no activity entry.
                comments = Localizer.GetString(CancelPOString.UpdatedCancelPO, myUserAuthentication.LoginUserID, masterRow["DocNo", DataRowVersion.Original].ToString());
                ActivityStream.Activity.Log(myDBSetting, "XP", entityKey, 0, comments, details);
            }
            else if (eventType == AuditTrail.EventType.Deleted)
            {
                // Uses the Original DocNo, because the deleted row's current values cannot be
                // read.
                comments = Localizer.GetString(CancelPOString.DeletedCancelPO, myUserAuthentication.LoginUserID, masterRow["DocNo", DataRowVersion.Original].ToString());
                ActivityStream.Activity.Log(myDBSetting, "XP", entityKey, 0, comments, details);
            }
        }

        #endregion

        #region Integration with Priceh History
        /// <summary>
        /// Syncs this document's lines into price history. If DocDate is on or after
        /// FiscalYear.ActualDataStartDate, every current detail and package line is posted.
        /// Otherwise the document's price history is removed, so a document dated before the start
        /// date leaves no price-history rows.
        /// </summary>
        protected void PostToIPHIST(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detailTable = ds.Tables["Detail"];
            DataRow masterRow = ds.Tables["Master"].Rows[0];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];

            DateTime docDate = Convert.ToDateTime(masterRow["DocDate"]);
            long docKey = Convert.ToInt64(masterRow["DocKey"]);
            // Uses >=, so a document dated exactly on ActualDataStartDate is still posted.
            if (docDate >= FiscalYear.ActualDataStartDate)
            {
                // One transaction collects all lines of the document and is handed to
                // PriceHistoryCommand in a single Add call after both loops.
                PriceHistoryTrans trans = new PriceHistoryTrans("XP", docKey);

                // CurrentRows leaves out deleted rows, and the lines are added in Seq order.
                foreach (DataRow row in detailTable.Select("", "Seq", DataViewRowState.CurrentRows))
                {
                    long dtlKey = Convert.ToInt64(row["DtlKey"]);
                    // Top-level lines pass their PackageDocKey and DBNull for the parent key. The
                    // Cancelled flag is converted from text, and masterRow["Guid"] is cast
                    // directly, so it must hold a Guid and not DBNull.
                    trans.Add(dtlKey, masterRow["CreditorCode"], masterRow["DocNo"].ToString(), docDate, masterRow["PurchaseAgent"], row["Description"]
                      , row["FurtherDescription"], row["ItemCode"], row["UOM"], row["Location"], System.DBNull.Value, row["ProjNo"], row["DeptNo"], row["Qty"], row["Rate"], row["SmallestQty"], row["FOCQty"], row["UnitPrice"], row["Discount"], row["TaxType"], row["SubTotal"], masterRow["BranchCode"]
                      , Convert.ToDecimal(masterRow["CurrencyRate"]), Convert.TextToBoolean(masterRow["Cancelled"]), row["PackageDocKey"], System.DBNull.Value, System.DBNull.Value, (Guid)masterRow["Guid"], row["TaxRate"]);
                }

                // Package child lines are added after all top-level lines, also filtered to
                // current rows and sorted by Seq.
                foreach (DataRow packageRow in packageDetailTable.Select("", "Seq", DataViewRowState.CurrentRows))
                {
                    long dtlKey = Convert.ToInt64(packageRow["DtlKey"]);
                    // For child lines the package key slot gets DBNull and the ParentDtlKey goes
                    // in the parent slot. This is the reverse of the top-level lines and ties each
                    // child to its parent line.
                    trans.Add(dtlKey, masterRow["CreditorCode"], masterRow["DocNo"].ToString(), docDate, masterRow["PurchaseAgent"], packageRow["Description"]
                        , packageRow["FurtherDescription"], packageRow["ItemCode"], packageRow["UOM"], packageRow["Location"], System.DBNull.Value, packageRow["ProjNo"], packageRow["DeptNo"], packageRow["Qty"], packageRow["Rate"], packageRow["SmallestQty"], packageRow["FOCQty"], packageRow["UnitPrice"], packageRow["Discount"], packageRow["TaxType"], packageRow["SubTotal"], masterRow["BranchCode"]
                        , Convert.ToDecimal(masterRow["CurrencyRate"]), Convert.TextToBoolean(masterRow["Cancelled"]), System.DBNull.Value, packageRow["ParentDtlKey"], System.DBNull.Value, (Guid)masterRow["Guid"], packageRow["TaxRate"]);
                }

                PriceHistoryCommand.Create(newDBSetting).Add(trans);
            }
            else
            {
                // Reached when DocDate is earlier than the start date, so any price history
                // already stored for this document is removed.
                DeleteFromIPHIST(docKey, newDBSetting);
            }
        }

        protected void DeleteFromIPHIST(long dockey, DBSetting newDBSetting)
        {
            // Removes price history by document type "XP" and the given key.
            PriceHistoryCommand.Create(newDBSetting).Remove("XP", dockey);
        }
        #endregion
    }
}
