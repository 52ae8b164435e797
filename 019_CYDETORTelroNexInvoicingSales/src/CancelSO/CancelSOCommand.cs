/*
 * Handles Cancel Sales Order documents stored in the XS and XSDTL tables, on top of the shared
 * sales command base. Create checks the login and returns the SQL Server subclass, and instances
 * then add, view, edit and page through CancelSO documents built by CreateDocument. Loaded data
 * sets gain a FullTransferred table, and transfer-from details are traced back to SO documents
 * through header and detail links. On save paths, PostAuditLog records field-level audit entries
 * and activity stream summaries. PostToIPHIST writes price history, or removes it when the
 * document date falls before the fiscal year's actual data start date.
 */
using System;
using System.Collections.Generic;

using CYDETOR.Data;
using DBConverter = CYDETOR.Data.Convert;
using System.Data;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.Invoicing.Sales.CancelSO
{
    public class CancelSOCommand : SalesCommonCommand
    {
        #region Constructor & Factory Methods
        /// <summary>
        /// Internal, so code outside the assembly must go through Create; "XS" is passed to the
        /// base as this command's document type.
        /// </summary>
        internal CancelSOCommand(DBSetting dbSetting)
            : base(dbSetting, "XS")
        {
        }

        /// <summary>
        /// Checks that a user is logged in before building anything, then picks the implementation
        /// by server type. Only SQL Server gets an instance. For any other type,
        /// ThrowServerTypeNotSupportedException is called and result stays null, so null is
        /// returned if that call does not throw.
        /// </summary>
        public static CancelSOCommand Create(DBSetting dbSetting)
        {
            Authentication.UserAuthentication.GetOrCreate(dbSetting).CheckHasLogined();
            CancelSOCommand result = null;
            if (dbSetting.ServerType == DBServerType.SQL)
                result = new CancelSOCommandSQL(dbSetting);
            else
                dbSetting.ThrowServerTypeNotSupportedException();
            return result;
        }
        #endregion

        #region CmdTable Specific Constant

        /// <summary>
        /// Master query joins Branch on both BranchCode and DebtorCode = AccNo, so BranchName is
        /// filled only when the branch belongs to this debtor; otherwise the left join leaves it
        /// null.
        /// </summary>
        protected const string myMasterCommandSQL =
            @" Select XS.*, Branch.BranchName From XS LEFT OUTER JOIN Branch ON (XS.BranchCode = Branch.BranchCode) AND (XS.DebtorCode = Branch.AccNo) Where DocKey = @DocKey ";

        /// <summary>
        /// Top-level detail lines only: rows with a ParentDtlKey are package members and are read
        /// separately by myPackageDetailCommandSQL.
        /// </summary>
        protected const string myDetailCommandSQL =
            @" Select * From XSDTL Where DocKey = @DocKey AND ParentDtlKey is null ";

        /// <summary>
        /// Package member lines, the complement of myDetailCommandSQL's filter; together the two
        /// queries return every XSDTL row of the document exactly once.
        /// </summary>
        public const string myPackageDetailCommandSQL =
            @" Select * From XSDTL Where DocKey = @DocKey AND ParentDtlKey is not null";

        #endregion

        #region Load Sales Standard Specific Constant

        /// <summary>
        /// These Load* queries find the document by DocNo rather than DocKey. The detail queries
        /// join XS to resolve the key and sort by Seq to keep line order.
        /// </summary>
        protected const string LoadMasterDataSQL = @"SELECT * FROM XS WHERE DocNo= @DocNo";
        protected const string LoadDetailDataSQL = @"SELECT A.* FROM XSDTL A, XS B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo AND ParentDtlKey is null ORDER BY A.Seq";
        public const string LoadPackageDetailDataSQL = @" SELECT A.* FROM XSDTL A, XS B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo AND A.ParentDtlKey is not null ORDER BY A.Seq";

        protected const string LoadTransferedSOSQL =
        @"SELECT * FROM SO WHERE ToDocKey = @DocKey AND ToDocType = @DocType ";

        #endregion

        public const string FullTransferedSOTableName = "FullTransferedSO";

        #region Document INFO
        /// <summary>
        /// Fixed settings file name used for this document type's report options.
        /// </summary>
        protected override string GetReportOptionFilename()
        {
            return "CancelSOReportOption.setting";
        }
        #endregion
        #region AsyncDataSetUpdate
        /// <summary>
        /// Static, so one AsyncDataSetUpdate is shared by every CancelSOCommand in the process; the
        /// getter creates it on first use.
        /// </summary>
        private static CYDETOR.Application.AsyncDataSetUpdate myDataSetUpdate;
        public static CYDETOR.Application.AsyncDataSetUpdate DataSetUpdate
        {
            get
            {
                if (myDataSetUpdate == null)
                {
                    myDataSetUpdate = new CYDETOR.Application.AsyncDataSetUpdate();
                }
                return CancelSOCommand.myDataSetUpdate;
            }
        }
        #endregion

        private CmdFormStartupSetting myCmdFormStartupSetting;
        /// <summary>
        /// Plain holder; nothing in this class reads or sets it.
        /// </summary>
        public CmdFormStartupSetting CmdFormStartupSetting
        {
            get { return myCmdFormStartupSetting; }
            set { myCmdFormStartupSetting = value; }
        }

        #region Create method
        /// <summary>
        /// Wraps a loaded data set in a CancelSO with the given action. View and Edit below cast
        /// the base result with "as", so they return null if this ever yields another type.
        /// </summary>
        protected override InvoicingDocument CreateDocument(DataSet newDataSet, Action action)
        {
            return new CancelSO(this, newDataSet, action);
        }

        #endregion

        #region CheckAndFixDocumentStructure
        /// <summary>
        /// After the base checks, adds a FullTransferred table if the data set lacks one. It is
        /// built by FullTransferHelper for document type XS, this document's DocKey and source type
        /// SO. Master must hold at least one row, since Rows[0] throws on an empty table.
        /// </summary>
        protected override void CheckAndFixDocumentStructure(System.Data.DataSet ds)
        {
            base.CheckAndFixDocumentStructure(ds);
            if (!ds.Tables.Contains("FullTransferred"))
            {
                DataTable table = FullTransferHelper.GetFullTransferredTable(myDBSetting, "XS", CYDETOR.Data.Convert.ToInt64(ds.Tables["Master"].Rows[0]["DocKey"]), new string[] { "SO" });
                // Renamed so later lookups by the name "FullTransferred" find it, and so the
                // Contains check above skips the rebuild on the next call.
                table.TableName = "FullTransferred";
                ds.Tables.Add(table);
            }
        }
        #endregion

        #region Overriden methods LoadAllMasterData

        /// <summary>
        /// Base version returns null and ignores both arguments; callers through this type get null
        /// unless a derived class overrides it.
        /// </summary>
        public virtual DataTable LoadAllMasterData(string ColumnName, bool isLoadSchema)
        {
            return null;
        }
        #endregion

        /// <summary>
        /// Does nothing here: resultDataTable is left untouched unless a derived class overrides
        /// the search.
        /// </summary>
        public virtual void BasicSearch(CancelSOCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            
        }

        /// <summary>
        /// Same as BasicSearch: an empty body, so the advanced criteria have no effect at this
        /// level.
        /// </summary>
        public virtual void AdvanceSearch(CancelSOAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {

        }

        #region Virtual methods
        /// <summary>
        /// Empty at this level; a CancelSO passed here is not written anywhere unless a derived
        /// class overrides the method.
        /// </summary>
        internal virtual void SaveData(CancelSO cancelSO)
        {
        }

        #endregion

        /// <summary>
        /// Returns null here for any FromDocDtlKey and isLoadSchema value.
        /// </summary>
        internal virtual DataTable LoadSalesOrderItemQty(object FromDocDtlKey, bool isLoadSchema)
        {
            return null;
        }

        /// <summary>
        /// Fills TransferFrom data on cmdTable for one XS document, and only when cmdTable has both
        /// TransferFrom and TransferFromDetail columns; otherwise nothing is queried. Two sources
        /// are read in turn and each result is handed to UpdateTransferFrom as type "SO".
        /// </summary>
        internal void GenerateTransferFromForOneDocument(DataTable cmdTable, long docKey)
        {
            if (cmdTable.Columns.Contains("TransferFrom") && cmdTable.Columns.Contains("TransferFromDetail"))
            {
                DataTable transferFromTable = myDBSetting.GetDataTable(
                    @"select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey FROM SO A " +
                    "WHERE A.ToDocType='XS' AND A.ToDocKey=? " +
                    "ORDER BY A.ToDocKey", false, docKey);
                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, transferFromTable, "SO");
                
                // Detail-level links: an XSDTL line whose FromDocDtlKey equals an SODTL DtlKey
                // leads back to its SO header. Only non-cancelled SOs count, and only lines with
                // FromDocType SO and no FullTransferOption. DISTINCT collapses many lines from one
                // SO into a single row per SO and target.
                transferFromTable = myDBSetting.GetDataTable(
                    "select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey FROM SO A, SODTL B, XSDTL C " +
                                       "WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey AND C.FullTransferOption IS NULL AND C.FromDocType='SO' " +
                                       "AND C.DocKey=? " +
                                       "ORDER BY C.DocKey", false, docKey);
                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, transferFromTable, "SO");
            }
        }

        #region AddNew, View, Edit and Delete

        /// <summary>
        /// Builds a new document in memory: LoadData(-1) supplies the data set, one master row is
        /// initialised and added, and the result is wrapped as Action.New. Nothing is saved here.
        /// </summary>
        public CancelSO AddNew()
        {
            DataSet ds = LoadData(-1);
            DataRow row = ds.Tables["Master"].NewRow();
            InitNewMasterRow(row);
            ds.Tables["Master"].Rows.Add(row);

            CancelSO result = new CancelSO(this, ds, Action.New);
            CancelSOEventArgs args = new CancelSOEventArgs(result);
            // Gives document scripts a chance to adjust the new document. The argument's runtime
            // type is passed as the signature so the script's OnNewDocument is matched by its
            // parameter type.
            result.ScriptObject.RunMethod("OnNewDocument", new Type[] { args.GetType() }, new object[] { args });
            return result;
        }

        [Obsolete("Use AddNew() method.")]
        public CancelSO AddNewMasterRow()
        {
            return AddNew();
        }

        /// <summary>
        /// Runs the base defaults first and then overwrites Description with the last saved Cancel
        /// SO description from the registry, so the registry value wins over any base default.
        /// </summary>
        protected override void InitNewMasterRow(DataRow row)
        {
            base.InitNewMasterRow(row);
            // BeginEdit and EndEdit group the change into one edit on the row.
            row.BeginEdit();
            row["Description"] = myDBReg.GetString(new CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID.CancelSODescriptionID());
            row.EndEdit();

        }

        /// <summary>
        /// These overloads forward to the base by key or by number and downcast with "as"; a base
        /// result that is not a CancelSO becomes null instead of throwing.
        /// </summary>
        public CancelSO View(long docKey)
        {
            return base.View(docKey) as CancelSO;
        }

        public CancelSO View(string docNo)
        {
            return base.View(docNo) as CancelSO;
        }

        public CancelSO Edit(long docKey)
        {
            return base.Edit(docKey) as CancelSO;
        }

        public CancelSO Edit(string docNo)
        {
            return base.Edit(docNo) as CancelSO;
        }        

        /// <summary>
        /// The Load* helpers signal "no document" with a negative key, which is turned into null
        /// here. For example, an empty table makes LoadFirst return below zero, so ViewFirst
        /// returns null.
        /// </summary>
        public CancelSO ViewFirst()
        {
            long docKey = LoadFirst();
            if (docKey < 0)
                return null;
            else
                return this.View(docKey);
        }

        public CancelSO ViewLast()
        {
            long docKey = LoadLast();
            if (docKey < 0)
                return null;
            else
                return this.View(docKey);
        }
        
        /// <summary>
        /// Pages from the given document number. At the last document, LoadNext returns a negative
        /// key and the result is null rather than wrapping around.
        /// </summary>
        public CancelSO ViewNext(string docNo)
        {
            long docKey = LoadNext(docNo);
            if (docKey < 0)
                return null;
            else
                return this.View(docKey);
        }

        /// <summary>
        /// Mirror of ViewNext. Before the first document, a negative key gives null.
        /// </summary>
        public CancelSO ViewPrev(string docNo)
        {
            long docKey = LoadPrev(docNo);
            if (docKey < 0)
                return null;
            else
                return this.View(docKey);
        }
        #endregion

        #region Post Audit Log
        /// <summary>
        /// Describes which master and detail columns to audit, with a localized label and a value
        /// type for each, then posts the audit log and writes an activity stream entry. Master must
        /// have a row at index 0, and the data set must hold Master and Detail tables.
        /// </summary>
        protected void PostAuditLog(DataSet ds, DBSetting dbSetting, CYDETOR.TelroNex.Common.AuditTrail.EventType eventType)
        {
            DataRow masterRow = ds.Tables["Master"].Rows[0];

            CYDETOR.TelroNex.Common.AuditColumnMap masterMap = new CYDETOR.TelroNex.Common.AuditColumnMap(Localizer.GetString(CancelSOColumnStringId.CancelSO), ds.Tables["Master"]);
            // DocNo here, and ItemCode and UOM in the detail map, get true as the extra AddColumn
            // argument; the other columns leave it out.
            masterMap.AddColumn("DocNo", Localizer.GetString(CancelSOColumnStringId.DocumentNo), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String, true);
            masterMap.AddColumn("DocDate", Localizer.GetString(CancelSOColumnStringId.Date), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Date);

            masterMap.AddColumn("DebtorCode", Localizer.GetString(CancelSOColumnStringId.DebtorCode), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("DebtorName", Localizer.GetString(CancelSOColumnStringId.DebtorName), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("BranchCode", Localizer.GetString(CancelSOColumnStringId.BranchCode), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("DisplayTerm", Localizer.GetString(CancelSOColumnStringId.CreditTerm), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("SalesAgent", Localizer.GetString(CancelSOColumnStringId.SalesAgent), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("CurrencyCode", Localizer.GetString(CancelSOColumnStringId.CurrencyCode), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("CurrencyRate", Localizer.GetString(CancelSOColumnStringId.CurrencyRate), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Rate);
            masterMap.AddColumn("ToTaxCurrencyRate", Localizer.GetString(CancelSOColumnStringId.ToTaxCurrencyRate), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Rate);

            masterMap.AddColumn("InvAddr1", Localizer.GetString(CancelSOColumnStringId.InvoiceAddress1), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("InvAddr2", Localizer.GetString(CancelSOColumnStringId.InvoiceAddress2), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("InvAddr3", Localizer.GetString(CancelSOColumnStringId.InvoiceAddress3), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("InvAddr4", Localizer.GetString(CancelSOColumnStringId.InvoiceAddress4), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Phone1", Localizer.GetString(CancelSOColumnStringId.Phone1), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Fax1", Localizer.GetString(CancelSOColumnStringId.Fax1), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Attention", Localizer.GetString(CancelSOColumnStringId.Attention), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);

            masterMap.AddColumn("DeliverAddr1", Localizer.GetString(CancelSOColumnStringId.DeliveryAddress1), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("DeliverAddr2", Localizer.GetString(CancelSOColumnStringId.DeliveryAddress2), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("DeliverAddr3", Localizer.GetString(CancelSOColumnStringId.DeliveryAddress3), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("DeliverAddr4", Localizer.GetString(CancelSOColumnStringId.DeliveryAddress4), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("DeliverPhone1", Localizer.GetString(CancelSOColumnStringId.DeliveryPhone1), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("DeliverFax1", Localizer.GetString(CancelSOColumnStringId.DeliveryFax1), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("DeliverContact", Localizer.GetString(CancelSOColumnStringId.DeliveryContact), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            

            masterMap.AddColumn("Footer1TaxType", Localizer.GetString(CancelSOColumnStringId.Footer1TaxType), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Footer1TaxRate", Localizer.GetString(CancelSOColumnStringId.Footer1TaxRate), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Tax);															  
            masterMap.AddColumn("Footer1Param", Localizer.GetString(CancelSOColumnStringId.Footer1Param), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Amount);
            masterMap.AddColumn("Footer2TaxType", Localizer.GetString(CancelSOColumnStringId.Footer2TaxType), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Footer2TaxRate", Localizer.GetString(CancelSOColumnStringId.Footer2TaxRate), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Tax);															  
            masterMap.AddColumn("Footer2Param", Localizer.GetString(CancelSOColumnStringId.Footer2Param), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Amount);															  
            masterMap.AddColumn("Footer3TaxType", Localizer.GetString(CancelSOColumnStringId.Footer3TaxType), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Footer3TaxRate", Localizer.GetString(CancelSOColumnStringId.Footer3TaxRate), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Tax);															  
            masterMap.AddColumn("Footer3Param", Localizer.GetString(CancelSOColumnStringId.Footer3Param), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Amount);															  

            masterMap.AddColumn("Description", Localizer.GetString(CancelSOColumnStringId.Description), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);															
            masterMap.AddColumn("Ref", Localizer.GetString(CancelSOColumnStringId.Ref), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("RefDocNo", Localizer.GetString(CancelSOColumnStringId.RefDocNo), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("SalesExemptionNo", Localizer.GetString(CancelSOColumnStringId.SalesExemptionNo), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("SalesExemptionExpiryDate", Localizer.GetString(CancelSOColumnStringId.SalesExemptionExpiryDate), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Date);
            masterMap.AddColumn("CalcDiscountOnUnitPrice", Localizer.GetString(CancelSOColumnStringId.CalcDiscountOnUnitPrice), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Boolean);
            masterMap.AddColumn("RoundingMethod", Localizer.GetString(CancelSOColumnStringId.RoundingMethod), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Rounding);

            // Remark column labels come from the user-defined remark names for type "IV" rather
            // than from the localizer, so the log shows whatever names are configured there.
            RemarkNameEntity entity = RemarkName.Create(dbSetting).GetRemarkName("IV");
            masterMap.AddColumn("Remark1", entity.GetRemarkName(1), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Remark2", entity.GetRemarkName(2), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Remark3", entity.GetRemarkName(3), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Remark4", entity.GetRemarkName(4), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);

            CYDETOR.TelroNex.Common.AuditColumnMap detailMap = new CYDETOR.TelroNex.Common.AuditColumnMap(Localizer.GetString(CancelSODetailColumnStringId.Detail), ds.Tables["Detail"]);
            detailMap.AddColumn("ItemCode", Localizer.GetString(CancelSODetailColumnStringId.ItemCode), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String, true);
            detailMap.AddColumn("UOM", Localizer.GetString(CancelSODetailColumnStringId.UOM), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String, true);
            detailMap.AddColumn("Description", Localizer.GetString(CancelSODetailColumnStringId.Description), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("Location", Localizer.GetString(CancelSODetailColumnStringId.Location), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("ProjNo", Localizer.GetString(CancelSODetailColumnStringId.ProjectNo), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("DeptNo", Localizer.GetString(CancelSODetailColumnStringId.DepartmentNo), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("DeliveryDate", Localizer.GetString(CancelSODetailColumnStringId.DeliveryDate), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Date);
            detailMap.AddColumn("EstimatedDeliveryDate", Localizer.GetString(CancelSODetailColumnStringId.EstimatedDeliveryDate), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);

            detailMap.AddColumn("Qty", Localizer.GetString(CancelSODetailColumnStringId.Quantity), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity);
            detailMap.AddColumn("FOCQty", Localizer.GetString(CancelSODetailColumnStringId.Quantity), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity);
            detailMap.AddColumn("UnitPrice", Localizer.GetString(CancelSODetailColumnStringId.UnitCost), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Currency);
            detailMap.AddColumn("Discount", Localizer.GetString(CancelSODetailColumnStringId.Discount), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("TaxType", Localizer.GetString(CancelSODetailColumnStringId.TaxType), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("TaxRate", Localizer.GetString(CancelSODetailColumnStringId.TaxRate), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Tax);
            detailMap.AddColumn("SubTotal", Localizer.GetString(CancelSODetailColumnStringId.SubTotal), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Amount);
            detailMap.AddColumn("PrintOut", Localizer.GetString(CancelSODetailColumnStringId.Print), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Boolean);
            detailMap.AddColumn("FromDocType", Localizer.GetString(CancelSODetailColumnStringId.FromDocType), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("FromDocNo", Localizer.GetString(CancelSODetailColumnStringId.FromDocNo), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);

            detailMap.AddColumn("UserUOM", Localizer.GetString(CancelSODetailColumnStringId.UserUOM), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("SubQty", Localizer.GetString(CancelSODetailColumnStringId.PackageUnitQuantity), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity);

            // PostAuditLog writes through the dbSetting argument, while the activity entries below
            // use myDBSetting; the two may differ if a caller passes another setting.
            CYDETOR.TelroNex.Common.DocumentAuditTrail documentAuditTrail = new CYDETOR.TelroNex.Common.DocumentAuditTrail(dbSetting, "XS");
            documentAuditTrail.PostAuditLog(masterMap, detailMap, dbSetting, eventType);

            string log = "";
            // Builds the same change set again as text into log; for Edit, an empty string means
            // no audited column changed.
            documentAuditTrail.BuildAuditLog(masterMap, detailMap, eventType, ref log);

            long docKey;
            // A deleted DataRow throws when its current values are read, so for deletes the key
            // comes from the Original version.
            if (masterRow.RowState == DataRowState.Deleted)
                docKey = DBConverter.ToInt64(masterRow["DocKey", DataRowVersion.Original]);
            else
                docKey = DBConverter.ToInt64(masterRow["DocKey"]);

            string summary = "";
            // Add uses the current DocNo. Edit and Delete read the Original DocNo, so a renumbered
            // document is logged under its number before the edit, and a deleted row can still be
            // read.
            if (eventType == AuditTrail.EventType.Add)
            {
                summary = Localizer.GetString(
                    CancelSOString.CreateNewCancelSO,
                    myUserAuthentication.LoginUserID,
                    masterRow["DocNo"].ToString());
                ActivityStream.Activity.Log(myDBSetting, "XS", docKey, 0,  summary, log);
            }
            else if (eventType == AuditTrail.EventType.Edit)
            {
                // Edits with no audited change write no activity entry. Add and Delete always
                // write one, even with an empty log.
                if (log.Length > 0)
                {
                    summary = Localizer.GetString(
                        CancelSOString.UpdatedCancelSO,
                        myUserAuthentication.LoginUserID,
                        masterRow["DocNo", DataRowVersion.Original].ToString());
                    ActivityStream.Activity.Log(myDBSetting, "XS", docKey, 0, summary, log);
                }
            }
            else if (eventType == AuditTrail.EventType.Delete)
            {
                summary = Localizer.GetString(
                    CancelSOString.DeletedCancelSO,
                    myUserAuthentication.LoginUserID,
                    masterRow["DocNo", DataRowVersion.Original].ToString());
                ActivityStream.Activity.Log(myDBSetting, "XS", docKey, 0, summary, log);
            }
        }
        #endregion

        /// <summary>
        /// Writes price history for every current detail and package line, provided the document
        /// date is on or after the fiscal year's actual data start date. Otherwise it removes this
        /// document's history. Master needs DocDate, DocKey and a non-null Guid, since the Guid is
        /// cast directly and throws on DBNull.
        /// </summary>
        protected void PostToIPHIST(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detailTable = ds.Tables["Detail"];
            DataRow masterRow = ds.Tables["Master"].Rows[0];
            DataTable packageTable = ds.Tables["PackageDetail"];
            DateTime docDate = DBConverter.ToDateTime(masterRow["DocDate"]);
            long masterDocKey = DBConverter.ToInt64(masterRow["DocKey"]);

            // Example: with a data start date of the first of the month, a document dated the day
            // before takes the else branch and its history is deleted instead of written.
            if (docDate >= base.FiscalYear.ActualDataStartDate)
            {
                PriceHistoryTrans priceHistoryTrans = new PriceHistoryTrans("XS", masterDocKey);
                // CurrentRows skips deleted lines, and sorting by Seq keeps the document's line
                // order in the history.
                foreach (DataRow detailRow in detailTable.Select("", "Seq", DataViewRowState.CurrentRows))
                {
                    long dtlKey = DBConverter.ToInt64(detailRow["DtlKey"]);
                    // Top-level lines pass their PackageDocKey and leave the parent slot as
                    // DBNull; package lines below do the reverse, passing ParentDtlKey and DBNull
                    // for the package key. Master values (debtor, DocNo, agent, branch, rate,
                    // cancelled flag, Guid) repeat on every entry.
                    priceHistoryTrans.Add(
                        dtlKey,
                        masterRow["DebtorCode"],
                        masterRow["DocNo"].ToString(),
                        docDate,
                        masterRow["SalesAgent"],
                        detailRow["Description"],
                        detailRow["FurtherDescription"],
                        detailRow["ItemCode"],
                        detailRow["UOM"],
                        detailRow["Location"],
                        DBNull.Value,
                        detailRow["ProjNo"],
                        detailRow["DeptNo"],
                        detailRow["Qty"],
                        detailRow["Rate"],
                        detailRow["SmallestQty"],
                        detailRow["FocQty"],
                        detailRow["UnitPrice"],
                        detailRow["Discount"],
                        detailRow["TaxType"],
                        detailRow["SubTotal"],
                        masterRow["BranchCode"],
                        CYDETOR.Data.Convert.ToDecimal(masterRow["CurrencyRate"]),
                        CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]),
                        detailRow["PackageDocKey"],
                        DBNull.Value,
                        DBNull.Value,
                        (Guid)masterRow["Guid"],
                        detailRow["TaxRate"]
                        );
                }

                // Package member lines are added after all top-level lines, both into the same
                // PriceHistoryTrans keyed by "XS" and the document key.
                foreach (DataRow packageRow in packageTable.Select("", "Seq", DataViewRowState.CurrentRows))
                {
                    long dtlKey = DBConverter.ToInt64(packageRow["DtlKey"]);
                    priceHistoryTrans.Add(
                        dtlKey,
                        masterRow["DebtorCode"],
                        masterRow["DocNo"].ToString(),
                        docDate,
                        masterRow["SalesAgent"],
                        packageRow["Description"],
                        packageRow["FurtherDescription"],
                        packageRow["ItemCode"],
                        packageRow["UOM"],
                        packageRow["Location"],
                        DBNull.Value,
                        packageRow["ProjNo"],
                        packageRow["DeptNo"],
                        packageRow["Qty"],
                        packageRow["Rate"],
                        packageRow["SmallestQty"],
                        packageRow["FocQty"],
                        packageRow["UnitPrice"],
                        packageRow["Discount"],
                        packageRow["TaxType"],
                        packageRow["SubTotal"],
                        masterRow["BranchCode"],
                        CYDETOR.Data.Convert.ToDecimal(masterRow["CurrencyRate"]),
                        CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]),
                        DBNull.Value,
                        packageRow["ParentDtlKey"],
                        DBNull.Value,
                        (Guid)masterRow["Guid"],
                        packageRow["TaxRate"]
                        );
                }

                // All lines are sent in one Add call through newDBSetting; nothing is written
                // while the loops run.
                PriceHistoryCommand.Create(newDBSetting).Add(priceHistoryTrans);
            }
            else
            {
                DeleteFromIPHIST(masterDocKey, newDBSetting);
            }

        }

        /// <summary>
        /// Removes price history recorded under document type "XS" and the given key, using the
        /// supplied setting rather than myDBSetting.
        /// </summary>
        protected void DeleteFromIPHIST(long dockey, DBSetting newDBSetting)
        {
            PriceHistoryCommand.Create(newDBSetting).Remove("XS", dockey);
        }

    }

}
