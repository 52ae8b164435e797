/*
 * Posts purchase-return documents, each held in a DataSet with Master, Detail, PackageDetail and
 * SerialNoTrans tables, to stock costing, the AP credit-note ledger, price history and
 * serial-number records, and writes audit and activity logs for them. The static Create factory
 * checks the login and returns the SQL-server implementation. The navigation methods turn a
 * position or number into a key and hand it to the inherited View and Edit. PostToGL builds or
 * updates one credit note per document, with its detail lines, footer and rounding lines and
 * invoice knock-offs; CheckGLTaxTransAudit builds the same credit note in memory without saving
 * it, so the tax changes can be confirmed first. PostToGL and DeleteFromGL record the deleted
 * credit-note number and a GL transaction id in instance fields that PostAuditLog later adds to
 * the audit description.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.ARAP.APCN;
using CYDETOR.TelroNex.Scripting;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn
{
    /// <summary>
    /// Command object for one document type. The virtual data-access members at this level return
    /// null or do nothing, so what they yield depends on the instance Create returns.
    /// </summary>
    public class PurchaseReturnCommand : PurchaseWithStockCommonCommand
    {
        /// <summary>
        /// Selects the master row by key. The next two queries split the detail lines by
        /// ParentDtlKey: top-level lines have it null, package component lines have it set.
        /// </summary>
        protected const string myMasterCommandSQL = " Select * From PR Where DocKey = @DocKey ";
        protected const string myDetailCommandSQL = " Select * From PRDTL Where DocKey = @DocKey AND ParentDtlKey is null";
        public const string myPackageDetailCommandSQL = " Select * From PRDTL Where DocKey = @DocKey AND ParentDtlKey is not null";
        
        
        /// <summary>
        /// Same three loads as above, but selected by DocNo; the detail queries join PRDTL to PR on
        /// DocKey and return lines in Seq order.
        /// </summary>
        protected const string LoadMasterDataSQL = " SELECT * FROM PR WHERE DocNo= @DocNo";
        protected const string LoadDetailDataSQL = " SELECT A.* FROM PRDTL A, PR B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo AND ParentDtlKey is null ORDER BY A.Seq";
        public const string LoadPackageDetailDataSQL = " SELECT A.* FROM PRDTL A, PR B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo AND A.ParentDtlKey is not null ORDER BY A.Seq";
        protected const string LoadAlreadyTransferedPISQL = " SELECT * FROM PI WHERE ToDocKey = @DocKey AND ToDocType = @DocType ";     
        /// <summary>
        /// One shared instance for all commands in the process, created on first read of the
        /// DataSetUpdate property.
        /// </summary>
        private static AsyncDataSetUpdate myDataSetUpdate;

        /// <summary>
        /// Held only so callers can set and read it through the CmdFormStartupSetting property;
        /// nothing else in this class uses it.
        /// </summary>
        private CmdFormStartupSetting myCmdFormStartupSetting;
        /// <summary>
        /// Number of the credit note removed by the last DeleteFromGL call, or an empty string when
        /// none was removed. PostToGL and DeleteFromGL reset it, and PostAuditLog reads it.
        /// </summary>
        private string myDeletedAPCNDocNo = "";
        /// <summary>
        /// GL transaction id recorded when PostToGL creates a new credit note, or read from the
        /// credit note DeleteFromGL is about to delete; DBNull otherwise.
        /// </summary>
        private DBInt64 myGLTrxID = System.DBNull.Value;


        /// <summary>
        /// Passes "PR" to the base as this command's document type. Code outside the assembly
        /// obtains instances through Create.
        /// </summary>
        internal PurchaseReturnCommand(DBSetting dbSetting)
            : base(dbSetting, "PR")
        {
        }


        /// <summary>
        /// Factory for the command. The login check runs before any object is built, and SQL is the
        /// only server type that produces an instance.
        /// </summary>
        public static PurchaseReturnCommand Create(DBSetting dbSetting)
        {
            CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).CheckHasLogined();
            PurchaseReturnCommand myCmd = null;

            if (dbSetting.ServerType == DBServerType.SQL)
            {
                myCmd = new PurchaseReturnCommandSQL(dbSetting);
            }
            else
            {
                // If this call returns instead of throwing, myCmd is still null and null is
                // returned.
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            return myCmd;
        }

        /// <summary>
        /// Creates the shared updater lazily on first access; every later read returns that same
        /// object.
        /// </summary>
        public static AsyncDataSetUpdate DataSetUpdate
        {
            get
            {
                if (myDataSetUpdate == null)
                {
                    myDataSetUpdate = new AsyncDataSetUpdate();
                }

                return myDataSetUpdate;
            }
        }

        public CmdFormStartupSetting CmdFormStartupSetting
        {
            get { return myCmdFormStartupSetting; }
            set { myCmdFormStartupSetting = value; }
        }

        protected override string GetReportOptionFilename()
        {
            return "PurchaseReturnReportOption.setting";
        }

        /// <summary>
        /// Used by the inherited loading code to wrap a loaded DataSet in the document class for
        /// this command.
        /// </summary>
        protected override InvoicingDocument CreateDocument(DataSet newDataSet, Action action)
        {
            return new PurchaseReturn(this, newDataSet, action);
        }

        /// <summary>
        /// Brings a loaded DataSet up to the shape the rest of this class expects. It adds the
        /// FullTransferred table and any missing Master and Detail columns, so later code can index
        /// these columns without checking for them first. Columns are only added when missing, so
        /// the method can run more than once on the same DataSet.
        /// </summary>
        protected override void CheckAndFixDocumentStructure(DataSet ds)
        {
            base.CheckAndFixDocumentStructure(ds);

            if (!ds.Tables.Contains("FullTransferred"))
            {
                // Reads DocKey from the first master row, so the Master table must hold a row at
                // this point. The table lists transfers from this "PR" document to "PI".
                DataTable fullTransferredTable = FullTransferHelper.GetFullTransferredTable(myDBSetting, "PR", CYDETOR.Data.Convert.ToInt64(ds.Tables["Master"].Rows[0]["DocKey"]), "PI");
                fullTransferredTable.TableName = "FullTransferred";
                ds.Tables.Add(fullTransferredTable);
            }

            if (!ds.Tables["Master"].Columns.Contains("DocDate2"))
            {
                ds.Tables["Master"].Columns.Add("DocDate2", typeof(DateTime));
            }
            
            if (!ds.Tables["Master"].Columns.Contains("IsRoundAdj"))
            {
                ds.Tables["Master"].Columns.Add("IsRoundAdj", typeof(string));

                // The 'F' default is written only into a master row that already exists; rows
                // added later get no value from this step.
                if (ds.Tables["Master"].Rows.Count > 0)
                {
                    ds.Tables["Master"].Rows[0]["IsRoundAdj"] = 'F';
                }
            }

            if (!ds.Tables["Master"].Columns.Contains("RoundAdj"))
            {
                ds.Tables["Master"].Columns.Add("RoundAdj", typeof(decimal));
            }

            if (!ds.Tables["Master"].Columns.Contains("FinalTotal"))
            {
                ds.Tables["Master"].Columns.Add("FinalTotal", typeof(decimal));
            }

            if (!ds.Tables["Master"].Columns.Contains("Reason"))
            {
                ds.Tables["Master"].Columns.Add("Reason", typeof(string));
            }

            if (!ds.Tables["Master"].Columns.Contains("SupplierInvoiceNo"))
            {
                ds.Tables["Master"].Columns.Add("SupplierInvoiceNo", typeof(string));
            }

            if (!ds.Tables["Master"].Columns.Contains("TaxDate"))
            {
                ds.Tables["Master"].Columns.Add("TaxDate", typeof(DateTime));
            }

            if (!ds.Tables["Detail"].Columns.Contains("SupplyPurchase"))
            {
                ds.Tables["Detail"].Columns.Add("SupplyPurchase", typeof(string));
            }

            if (!ds.Tables["Detail"].Columns.Contains("TaxPermitNo"))
            {
                ds.Tables["Detail"].Columns.Add("TaxPermitNo", typeof(string));
            }

            // A new TaxableAmt column is seeded from SubTotal on each existing line (SubTotal 100
            // gives TaxableAmt 100). Deleted rows are skipped because ADO.NET throws when a
            // deleted row's current values are read or written.
            if (!ds.Tables["Detail"].Columns.Contains("TaxableAmt"))
            {
                ds.Tables["Detail"].Columns.Add("TaxableAmt", typeof(decimal));

                foreach (DataRow detailRow in ds.Tables["Detail"].Rows)
                {
                    if (detailRow.RowState != DataRowState.Deleted)
                    {
                        detailRow["TaxableAmt"] = detailRow["SubTotal"];
                    }
                }
            }

            if (!ds.Tables["Detail"].Columns.Contains("TaxAdjustment"))
            {
                ds.Tables["Detail"].Columns.Add("TaxAdjustment", typeof(decimal));
            }
        }

        #region LoadAllMasterData

        /// <summary>
        /// Returns null at this level.
        /// </summary>
        public virtual DataTable LoadAllMasterData(string ColumnName, bool isLoadSchema)
        {
            return null;
        }

        #endregion

        /// <summary>
        /// Returns null at this level.
        /// </summary>
        public virtual DataSet LoadUnpostedMasterData(string columnName)
        {
            return null;
        }
 
        /// <summary>
        /// Does nothing at this level; resultDataTable is left unchanged.
        /// </summary>
        public virtual void BasicSearch(PurchaseReturnCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        /// <summary>
        /// Does nothing at this level; resultDataTable is left unchanged.
        /// </summary>
        public virtual void AdvSearch2(PurchaseReturnAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        /// <summary>
        /// Does nothing at this level, so nothing is written through this method.
        /// </summary>
        internal virtual void SaveData(PurchaseReturn purchaseReturn)
        {
        }

        /// <summary>
        /// Returns null at this level.
        /// </summary>
        internal virtual DataTable GetPurchaseInvoiceItemQty(Object FromDocDtlKey)
        {
            return null;
        }

        /// <summary>
        /// Returns null at this level.
        /// </summary>
        internal virtual DataTable GetItemQty(Object FromDocDtlType, string cmdTxtSql)
        {
            return null;
        }

        /// <summary>
        /// Returns null at this level. KnockOffInvoice and ClearKnockOffInvoice read ReferDocKey,
        /// Outstanding, RoundAdj and FinalTotal from the row it returns, and treat null as a number
        /// that cannot be resolved.
        /// </summary>
        internal virtual DataRow GetReferDocKeyBaseDocNo(string DocNo)
        {
            return null;
        }

        /// <summary>
        /// Fills the TransferFrom information in cmdTable for one document. If either column is
        /// missing, nothing is changed. The `?` placeholder in both queries is bound to docKey.
        /// </summary>
        internal void GenerateTransferFromForOneDocument(DataTable cmdTable, long docKey)
        {
            if (!cmdTable.Columns.Contains("TransferFrom") || !cmdTable.Columns.Contains("TransferFromDetail")) { return; }
            DataTable newTransfer = myDBSetting.GetDataTable(@"select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey FROM PI A WHERE A.ToDocType='PR' AND A.ToDocKey=? ORDER BY A.ToDocKey", false, docKey);
            InvoicingCommonCommand.UpdateTransferFrom(cmdTable, newTransfer, "PI");

            // Second source set: PI documents that are not cancelled and whose detail lines are
            // the FromDocDtlKey of this document's lines, limited to lines without a
            // FullTransferOption and with FromDocType 'PI'.
            newTransfer = myDBSetting.GetDataTable(@"select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey FROM PI A, PIDTL B, PRDTL C WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey AND C.FullTransferOption IS NULL AND C.FromDocType='PI' AND C.DocKey=? ORDER BY C.DocKey", false, docKey);
            InvoicingCommonCommand.UpdateTransferFrom(cmdTable, newTransfer, "PI");
        }

        /// <summary>
        /// Builds a blank document. LoadData(-1) supplies the table layout, and the master row
        /// created here is the only row added. The "OnNewDocument" script runs after the row has
        /// been initialized and added, so the script sees those defaults and can change them before
        /// the document is returned.
        /// </summary>
        public PurchaseReturn AddNew()
        {
            DataSet dataSet = LoadData(-1);
            DataRow row = dataSet.Tables["Master"].NewRow();
            InitNewMasterRow(row);
            dataSet.Tables["Master"].Rows.Add(row);
            PurchaseReturn newDocument = new PurchaseReturn(this, dataSet, Action.New);

            PurchaseReturnEventArgs args = new PurchaseReturnEventArgs(newDocument);
            newDocument.ScriptObject.RunMethod("OnNewDocument", new Type[] { args.GetType() }, new object[] { args });
            return newDocument;
        }

        /// <summary>
        /// Kept for callers of the older name; it behaves exactly like AddNew.
        /// </summary>
        [Obsolete("Use AddNew() method.")]
        public PurchaseReturn AddNewMasterRow()
        {
            return AddNew();
        }

        /// <summary>
        /// After the base defaults are applied, the description is filled from the last-saved
        /// registry entry, and PostToStock and PostToGL are filled from the system option policy as
        /// text flags. The BeginEdit and EndEdit calls group these changes into one edit on the
        /// row.
        /// </summary>
        protected override void InitNewMasterRow(DataRow row)
        {
            base.InitNewMasterRow(row);
            row.BeginEdit();

            row["Description"] = myDBReg.GetString(new RegistryID.LastSavedDescriptionID.PurchaseReturnDescriptionID());
            row["PostToStock"] = CYDETOR.Data.Convert.BooleanToText(SystemOptionPolicy.GetOrCreate(myDBSetting).PurchaseReturnSystemOptionPolicy.PostToStock);
            row["PostToGL"] = CYDETOR.Data.Convert.BooleanToText(SystemOptionPolicy.GetOrCreate(myDBSetting).PurchaseReturnSystemOptionPolicy.PostToGL);

            row.EndEdit();
        }

        /// <summary>
        /// Because of the `as` cast, these typed wrappers return null whenever the base call
        /// returns something that is not a PurchaseReturn.
        /// </summary>
        public PurchaseReturn View(long docKey)
        {
            return base.View(docKey) as PurchaseReturn;
        }

        public PurchaseReturn View(string docNo)
        {
            return base.View(docNo) as PurchaseReturn;
        }

        public PurchaseReturn Edit(long docKey)
        {
            return base.Edit(docKey) as PurchaseReturn;
        }

        public PurchaseReturn Edit(string docNo)
        {
            return base.Edit(docNo) as PurchaseReturn;
        }

        /// <summary>
        /// A negative key from LoadFirst means there is no document, so null is returned and no
        /// view is opened. ViewLast, ViewNext and ViewPrev follow the same rule.
        /// </summary>
        public PurchaseReturn ViewFirst()
        {
            long docKey = LoadFirst();

            if (docKey < 0)
            {
                return null;
            }

            return View(docKey);
        }

        public PurchaseReturn ViewLast()
        {
            long docKey = LoadLast();

            if (docKey < 0)
            {
                return null;
            }

            return View(docKey);
        }

        /// <summary>
        /// Opens the document that follows the given DocNo in the order LoadNext uses; it returns
        /// null when there is no next document.
        /// </summary>
        public PurchaseReturn ViewNext(string docNo)
        {
            long docKey = LoadNext(docNo);

            if (docKey < 0)
            {
                return null;
            }

            return View(docKey);
        }

        public PurchaseReturn ViewPrev(string docNo)
        {
            long docKey = LoadPrev(docNo);

            if (docKey < 0)
            {
                return null;
            }

            return View(docKey);
        }

        /// <summary>
        /// Writes one audit-trail entry, and for create, modify or delete an activity entry, for
        /// the document in ds. The column maps give BuildAuditLog a localized caption and a value
        /// type for each tracked column. BuildAuditLog returns the change text and fills desc
        /// through its ref argument. For any event other than Create, facts left in the fields by
        /// an earlier PostToGL or DeleteFromGL call are added to desc, so those calls must run
        /// before this one to be reflected.
        /// </summary>
        protected void PostAuditLog(DataSet ds, DBSetting dbSetting, AuditTrail.EventType eventType)
        {
            // Needs a master row; in the Delete case it may be in Deleted state, which the key
            // lookup below handles.
            DataRow masterRow = ds.Tables["Master"].Rows[0];
            
            AuditColumnMap masterTableMap = new AuditColumnMap(Localizer.GetString(PurchaseReturnColumnStringId.PurchaseReturn), ds.Tables["Master"]);
            
            masterTableMap.AddColumn("DocNo", Localizer.GetString(PurchaseReturnColumnStringId.DocumentNo), DocumentAuditTrail.ColumnType.String, true);
            masterTableMap.AddColumn("DocDate", Localizer.GetString(PurchaseReturnColumnStringId.Date), DocumentAuditTrail.ColumnType.DateTime);
            masterTableMap.AddColumn("DocDate2", Localizer.GetString(PurchaseReturnColumnStringId.Date2), DocumentAuditTrail.ColumnType.DateTime);
            masterTableMap.AddColumn("TaxDate", Localizer.GetString(PurchaseReturnColumnStringId.TaxDate), DocumentAuditTrail.ColumnType.DateTime);
            masterTableMap.AddColumn("CreditorCode", Localizer.GetString(PurchaseReturnColumnStringId.CreditorCode), DocumentAuditTrail.ColumnType.String);
            masterTableMap.AddColumn("CreditorName", Localizer.GetString(PurchaseReturnColumnStringId.CreditorName), DocumentAuditTrail.ColumnType.String);
            masterTableMap.AddColumn("BranchCode", Localizer.GetString(PurchaseReturnColumnStringId.BranchCode), DocumentAuditTrail.ColumnType.String);
            masterTableMap.AddColumn("SupplierCNNo", Localizer.GetString(PurchaseReturnColumnStringId.SupplierCNNo), DocumentAuditTrail.ColumnType.String);
            masterTableMap.AddColumn("DisplayTerm", Localizer.GetString(PurchaseReturnColumnStringId.CreditTerm), DocumentAuditTrail.ColumnType.String);
            masterTableMap.AddColumn("PurchaseAgent", Localizer.GetString(PurchaseReturnColumnStringId.PurchaseAgent), DocumentAuditTrail.ColumnType.String);
            masterTableMap.AddColumn("CurrencyCode", Localizer.GetString(PurchaseReturnColumnStringId.CurrencyCode), DocumentAuditTrail.ColumnType.String);
            masterTableMap.AddColumn("CurrencyRate", Localizer.GetString(PurchaseReturnColumnStringId.CurrencyRate), DocumentAuditTrail.ColumnType.Rate);
            masterTableMap.AddColumn("ToTaxCurrencyRate", Localizer.GetString(PurchaseReturnColumnStringId.ToTaxCurrencyRate), DocumentAuditTrail.ColumnType.Rate);
            masterTableMap.AddColumn("InvAddr1", Localizer.GetString(PurchaseReturnColumnStringId.InvoiceAddress1), DocumentAuditTrail.ColumnType.String);
            masterTableMap.AddColumn("InvAddr2", Localizer.GetString(PurchaseReturnColumnStringId.InvoiceAddress2), DocumentAuditTrail.ColumnType.String);
            masterTableMap.AddColumn("InvAddr3", Localizer.GetString(PurchaseReturnColumnStringId.InvoiceAddress3), DocumentAuditTrail.ColumnType.String);
            masterTableMap.AddColumn("InvAddr4", Localizer.GetString(PurchaseReturnColumnStringId.InvoiceAddress4), DocumentAuditTrail.ColumnType.String);
            masterTableMap.AddColumn("Phone1", Localizer.GetString(PurchaseReturnColumnStringId.Phone1), DocumentAuditTrail.ColumnType.String);
            masterTableMap.AddColumn("Fax1", Localizer.GetString(PurchaseReturnColumnStringId.Fax1), DocumentAuditTrail.ColumnType.String);
            masterTableMap.AddColumn("Attention", Localizer.GetString(PurchaseReturnColumnStringId.Attention), DocumentAuditTrail.ColumnType.String);
            masterTableMap.AddColumn("Footer1TaxType", Localizer.GetString(PurchaseReturnColumnStringId.Footer1TaxType), DocumentAuditTrail.ColumnType.String);
            masterTableMap.AddColumn("Footer1TaxRate", Localizer.GetString(PurchaseReturnColumnStringId.Footer1TaxRate), DocumentAuditTrail.ColumnType.TaxRate);
            masterTableMap.AddColumn("Footer1Param", Localizer.GetString(PurchaseReturnColumnStringId.Footer1Param), DocumentAuditTrail.ColumnType.Amount);
            masterTableMap.AddColumn("Footer2TaxType", Localizer.GetString(PurchaseReturnColumnStringId.Footer2TaxType), DocumentAuditTrail.ColumnType.String);
            masterTableMap.AddColumn("Footer2TaxRate", Localizer.GetString(PurchaseReturnColumnStringId.Footer2TaxRate), DocumentAuditTrail.ColumnType.TaxRate);
            masterTableMap.AddColumn("Footer2Param", Localizer.GetString(PurchaseReturnColumnStringId.Footer2Param), DocumentAuditTrail.ColumnType.Amount);
            masterTableMap.AddColumn("Footer3TaxType", Localizer.GetString(PurchaseReturnColumnStringId.Footer3TaxType), DocumentAuditTrail.ColumnType.String);
            masterTableMap.AddColumn("Footer3TaxRate", Localizer.GetString(PurchaseReturnColumnStringId.Footer3TaxRate), DocumentAuditTrail.ColumnType.TaxRate);
            masterTableMap.AddColumn("Footer3Param", Localizer.GetString(PurchaseReturnColumnStringId.Footer3Param), DocumentAuditTrail.ColumnType.Amount);
            masterTableMap.AddColumn("Description", Localizer.GetString(PurchaseReturnColumnStringId.Description), DocumentAuditTrail.ColumnType.String);
            masterTableMap.AddColumn("Ref", Localizer.GetString(PurchaseReturnColumnStringId.Ref), DocumentAuditTrail.ColumnType.String);
            masterTableMap.AddColumn("RefDocNo", Localizer.GetString(PurchaseReturnColumnStringId.RefDocNo), DocumentAuditTrail.ColumnType.String);
            masterTableMap.AddColumn("PostToStock", Localizer.GetString(PurchaseReturnColumnStringId.PostToStock), DocumentAuditTrail.ColumnType.Boolean);
            masterTableMap.AddColumn("PostToGL", Localizer.GetString(PurchaseReturnColumnStringId.PostToGL), DocumentAuditTrail.ColumnType.Boolean);
            masterTableMap.AddColumn("CalcDiscountOnUnitPrice", Localizer.GetString(PurchaseReturnColumnStringId.CalcDiscountOnUnitPrice), DocumentAuditTrail.ColumnType.Boolean);
            masterTableMap.AddColumn("RoundingMethod", Localizer.GetString(PurchaseReturnColumnStringId.RoundingMethod), DocumentAuditTrail.ColumnType.RoundingMethod);

            // Captions for the four remark columns come from the remark-name setup for "PR" rather
            // than from the localizer, so they follow the names configured there.
            RemarkNameEntity remarkName = RemarkName.Create(dbSetting).GetRemarkName("PR");
            masterTableMap.AddColumn("Remark1", remarkName.GetRemarkName(1), DocumentAuditTrail.ColumnType.String);
            masterTableMap.AddColumn("Remark2", remarkName.GetRemarkName(2), DocumentAuditTrail.ColumnType.String);
            masterTableMap.AddColumn("Remark3", remarkName.GetRemarkName(3), DocumentAuditTrail.ColumnType.String);
            masterTableMap.AddColumn("Remark4", remarkName.GetRemarkName(4), DocumentAuditTrail.ColumnType.String);

            AuditColumnMap detailTableMap = new AuditColumnMap(Localizer.GetString(PurchaseReturnDetailColumnStringId.Detail), ds.Tables["Detail"]);

            detailTableMap.AddColumn("ItemCode", Localizer.GetString(PurchaseReturnDetailColumnStringId.ItemCode), DocumentAuditTrail.ColumnType.String, true);
            detailTableMap.AddColumn("UOM", Localizer.GetString(PurchaseReturnDetailColumnStringId.UOM), DocumentAuditTrail.ColumnType.String, true);
            detailTableMap.AddColumn("Description", Localizer.GetString(PurchaseReturnDetailColumnStringId.Description), DocumentAuditTrail.ColumnType.String);
            detailTableMap.AddColumn("Location", Localizer.GetString(PurchaseReturnDetailColumnStringId.Location), DocumentAuditTrail.ColumnType.String);
            detailTableMap.AddColumn("BatchNo", Localizer.GetString(PurchaseReturnDetailColumnStringId.BatchNo), DocumentAuditTrail.ColumnType.String);
            detailTableMap.AddColumn("ProjNo", Localizer.GetString(PurchaseReturnDetailColumnStringId.ProjectNo), DocumentAuditTrail.ColumnType.String);
            detailTableMap.AddColumn("DeptNo", Localizer.GetString(PurchaseReturnDetailColumnStringId.DepartmentNo), DocumentAuditTrail.ColumnType.String);
            detailTableMap.AddColumn("OurPONo", Localizer.GetString(PurchaseReturnDetailColumnStringId.OurPONo), DocumentAuditTrail.ColumnType.String);
            detailTableMap.AddColumn("OurPODate", Localizer.GetString(PurchaseReturnDetailColumnStringId.OurPODate), DocumentAuditTrail.ColumnType.DateTime);
            detailTableMap.AddColumn("PostToStockDate", Localizer.GetString(PurchaseReturnDetailColumnStringId.PostToStockDate), DocumentAuditTrail.ColumnType.DateTime);
            detailTableMap.AddColumn("Qty", Localizer.GetString(PurchaseReturnDetailColumnStringId.Quantity), DocumentAuditTrail.ColumnType.Quantity);
            detailTableMap.AddColumn("FOCQty", Localizer.GetString(PurchaseReturnDetailColumnStringId.Quantity), DocumentAuditTrail.ColumnType.Quantity);
            detailTableMap.AddColumn("UnitPrice", Localizer.GetString(PurchaseReturnDetailColumnStringId.UnitCost), DocumentAuditTrail.ColumnType.UnitCost);
            detailTableMap.AddColumn("Discount", Localizer.GetString(PurchaseReturnDetailColumnStringId.Discount), DocumentAuditTrail.ColumnType.String);
            detailTableMap.AddColumn("SupplyPurchase", Localizer.GetString(PurchaseReturnDetailColumnStringId.SupplyPurchase), DocumentAuditTrail.ColumnType.String);
            detailTableMap.AddColumn("TaxType", Localizer.GetString(PurchaseReturnDetailColumnStringId.TaxType), DocumentAuditTrail.ColumnType.String);
            detailTableMap.AddColumn("TaxRate", Localizer.GetString(PurchaseReturnDetailColumnStringId.TaxRate), DocumentAuditTrail.ColumnType.TaxRate);
            detailTableMap.AddColumn("SubTotal", Localizer.GetString(PurchaseReturnDetailColumnStringId.SubTotal), DocumentAuditTrail.ColumnType.Amount);
            detailTableMap.AddColumn("PrintOut", Localizer.GetString(PurchaseReturnDetailColumnStringId.Print), DocumentAuditTrail.ColumnType.Boolean);
            detailTableMap.AddColumn("FromDocType", Localizer.GetString(PurchaseReturnDetailColumnStringId.FromDocType), DocumentAuditTrail.ColumnType.String);
            detailTableMap.AddColumn("FromDocNo", Localizer.GetString(PurchaseReturnDetailColumnStringId.FromDocNo), DocumentAuditTrail.ColumnType.String);
            detailTableMap.AddColumn("AccNo", Localizer.GetString(PurchaseReturnDetailColumnStringId.AccountNo), DocumentAuditTrail.ColumnType.String);
            detailTableMap.AddColumn("UserUOM", Localizer.GetString(PurchaseReturnDetailColumnStringId.UserUOM), DocumentAuditTrail.ColumnType.String);
            detailTableMap.AddColumn("SerialNoList", Localizer.GetString(PurchaseReturnDetailColumnStringId.SerialNoList), DocumentAuditTrail.ColumnType.String);

            DocumentAuditTrail auditLog = new DocumentAuditTrail(dbSetting, "PR");
            string desc = "";
            string changes = auditLog.BuildAuditLog(masterTableMap, detailTableMap, eventType, ref desc);

            if (eventType != AuditTrail.EventType.Create)
            {
                // Example: desc "Changed", deleted credit note "CN-9" and GL id 55 give "Changed",
                // a blank line, then the deleted-credit-note caption with CN-9 and the
                // GL-transaction caption with 55, each on its own line.
                if (myDeletedAPCNDocNo != "")
                {
                    desc = string.Format("{0}\r\n\r\n{1}: {2}\r\n{3}: {4}", desc, Localizer.GetString(PurchaseReturnColumnStringId.DeleteAPCN), myDeletedAPCNDocNo, Localizer.GetString(PurchaseReturnColumnStringId.GLTransactionID), myGLTrxID.ToString());
                }
                else if (myGLTrxID != DBNull.Value)
                {
                    desc = string.Format("{0}: {1} to {2}\r\n{3}", Localizer.GetString(PurchaseReturnColumnStringId.GLTransactionID), DBNull.Value, myGLTrxID.ToString(), desc);
                }
            }

            long masterDocKey;

            // A deleted row throws when its current values are read, so the key is taken from its
            // Original version.
            if (masterRow.RowState == DataRowState.Deleted)
            {
                masterDocKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey", DataRowVersion.Original]);
            }
            else
            {
                masterDocKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]);
            }

            AuditTrail.Log(dbSetting, "PR", masterDocKey, eventType, changes, desc);

            // Create and Delete always add an activity entry. Modify adds one only when desc is
            // not empty, so an edit that produced no description is logged in the audit trail
            // alone.
            if (eventType == AuditTrail.EventType.Create)
            {
                changes = Localizer.GetString(PurchaseReturnString.CreateNewPurchaseReturn, myUserAuthentication.LoginUserID, masterRow["DocNo"].ToString());
                Activity.Log(myDBSetting, "PR", masterDocKey, 0, changes, desc);

            }
            else if (eventType == AuditTrail.EventType.Modify)
            {
                if (desc.Length > 0)
                {
                    // The Original DocNo is used, so a document whose number was changed in this
                    // edit is logged under its previous number.
                    changes = Localizer.GetString(PurchaseReturnString.UpdatedPurchaseReturn, myUserAuthentication.LoginUserID, masterRow["DocNo", DataRowVersion.Original].ToString());
                    Activity.Log(myDBSetting, "PR", masterDocKey, 0, changes, desc);
                }
            }
            else if (eventType == AuditTrail.EventType.Delete)
            {
                changes = Localizer.GetString(PurchaseReturnString.DeletedPurchaseReturn, myUserAuthentication.LoginUserID, masterRow["DocNo", DataRowVersion.Original].ToString());
                Activity.Log(myDBSetting, "PR", masterDocKey, 0, changes, desc);
            }
        }

        /// <summary>
        /// Rebuilds the stock-costing entries for the document. Entries are written only when the
        /// document date is on or after ActualDataStartDate, the document is not cancelled and
        /// PostToStock is set; otherwise any existing entries for the document key are removed.
        /// Every quantity is added negated, and all entries are submitted together in one call at
        /// the end.
        /// </summary>
        protected void PostToStockCosting(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detailTable = ds.Tables["Detail"];
            DataTable masterTable = ds.Tables["Master"];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];

            DataRow masterRow = masterTable.Rows[0];

            DateTime docDate = CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]);
            Int64 docKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]);

            bool fiscalYearInRange = docDate >= FiscalYear.ActualDataStartDate;
            bool isCancelled = CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]);
            bool postToStock = CYDETOR.Data.Convert.TextToBoolean(masterRow["PostToStock"]);

            if (fiscalYearInRange && !isCancelled && postToStock)
            {
                bool isEnabledAdvMultiUOM = LicenseControl.ModuleControl.GetOrCreate(newDBSetting).ModuleController.AdvancedMultiUOM.Enable; 
                CYDETOR.TelroNex.Stock.StockCosting myStockCosting = CYDETOR.TelroNex.Stock.StockCosting.Create(newDBSetting);
                CYDETOR.TelroNex.Stock.StockTrans myTrans = new CYDETOR.TelroNex.Stock.StockTrans(newDBSetting, "PR", docKey);
                CYDETOR.TelroNex.Stock.StockHelper stockHelper = CYDETOR.TelroNex.Stock.StockHelper.Create(newDBSetting);

                // Item lines only: the line must have an ItemCode, have GoodsReturn set to 'T',
                // and have a quantity or FOC quantity other than zero. Lines are processed in Seq
                // order.
                foreach (DataRow detailRow in detailTable.Select("ItemCode IS NOT NULL AND GoodsReturn='T' AND (Qty <> 0 OR FocQty <> 0)", "Seq"))
                {
                    DateTime postToStockDate = docDate;

                    // A date on the line overrides the document date for that line's stock entry.
                    if (detailRow["PostToStockDate"] != DBNull.Value)
                    {
                        postToStockDate = CYDETOR.Data.Convert.ToDateTime(detailRow["PostToStockDate"]);
                    }

                    decimal foc = myDecimalSetting.RoundQuantity(detailRow["FOCQty"]);
                    decimal qty = myDecimalSetting.RoundQuantity(detailRow["Qty"]);

                    // The FOC quantity is added to SmallestQty as it stands; for example
                    // SmallestQty 24 and FOCQty 1 give 25.
                    decimal smallestQty = myDecimalSetting.RoundQuantity(detailRow["SmallestQty"]) + foc;
                    decimal Rate = CYDETOR.Data.Convert.ToDecimal(detailRow["Rate"]);

                    Int64 fromDocDtlKey = CYDETOR.Data.Convert.ToInt64(detailRow["FromDocDtlKey"]);
                    // A positive source line key is translated into the matching stock detail key.
                    // A zero or negative key is passed through unchanged.
                    if (fromDocDtlKey > 0)
                    {
                        fromDocDtlKey = myStockCosting.GetStockDTLKeyForDtlKey(fromDocDtlKey);
                    }

                    // Without advanced multi-UOM and with a non-zero Rate, the line becomes one
                    // entry in the item's base UOM for the smallest quantity plus FOC; for example
                    // SmallestQty 24 and FOC 1 post -25.
                    if (!isEnabledAdvMultiUOM && Rate != 0)
                    {
                        string itemCode = detailRow["ItemCode"].ToString();
                        string baseUOM = stockHelper.GetBaseUOM(detailRow["ItemCode"].ToString());

                        myTrans.Add(CYDETOR.Data.Convert.ToInt64(detailRow["DtlKey"]), itemCode, baseUOM, detailRow["Location"].ToString(), detailRow["BatchNo"], detailRow["ProjNo"], detailRow["DeptNo"], postToStockDate, -smallestQty, decimal.Zero, fromDocDtlKey);
                    }
                    else if (foc != 0 && Rate != 1)
                    {
                        string baseUOM = stockHelper.GetBaseUOM(detailRow["ItemCode"].ToString());

                        myTrans.Add(CYDETOR.Data.Convert.ToInt64(detailRow["FOCDtlKey"]), detailRow["ItemCode"].ToString(), baseUOM, detailRow["Location"].ToString(), detailRow["BatchNo"], detailRow["ProjNo"], detailRow["DeptNo"], postToStockDate, -foc, decimal.Zero, fromDocDtlKey);
                        myTrans.Add(CYDETOR.Data.Convert.ToInt64(detailRow["DtlKey"]), detailRow["ItemCode"].ToString(), detailRow["UOM"].ToString(), detailRow["Location"].ToString(), detailRow["BatchNo"], detailRow["ProjNo"], detailRow["DeptNo"], postToStockDate, -qty, decimal.Zero, fromDocDtlKey);
                    }
                    else if (qty + foc != 0)
                    {
                        myTrans.Add(CYDETOR.Data.Convert.ToInt64(detailRow["DtlKey"]), detailRow["ItemCode"].ToString(), detailRow["UOM"].ToString(), detailRow["Location"].ToString(), detailRow["BatchNo"], detailRow["ProjNo"], detailRow["DeptNo"], postToStockDate, -(qty + foc), decimal.Zero, fromDocDtlKey);
                    }
                }

                // Package parent lines have no ItemCode and do have a PackageDocKey; their stock
                // is posted through their component rows in PackageDetail.
                foreach (DataRow pkgMasterRow in detailTable.Select("ItemCode IS NULL AND GoodsReturn='T' AND (Qty <> 0 OR FocQty <> 0) AND PackageDocKey is not null", "Seq"))
                {
                    DateTime postToStockDate = docDate;

                    if (pkgMasterRow["PostToStockDate"] != DBNull.Value)
                    {
                        postToStockDate = CYDETOR.Data.Convert.ToDateTime(pkgMasterRow["PostToStockDate"]);
                    }

                    // Components are matched on ParentDtlKey equal to the parent's DtlKey and must
                    // have an item and a non-zero Qty. FOC is not read for components.
                    foreach (DataRow pkgDetailRow in packageDetailTable.Select(string.Format("ParentDtlKey = {0} AND ItemCode IS NOT NULL AND Qty <> 0", pkgMasterRow["DtlKey"].ToString()), "Seq"))
                    {
                        decimal qty = myDecimalSetting.RoundQuantity(pkgDetailRow["Qty"]);

                        decimal smallestQty = myDecimalSetting.RoundQuantity(pkgDetailRow["SmallestQty"]);
                        decimal Rate = CYDETOR.Data.Convert.ToDecimal(pkgDetailRow["Rate"]);

                        string itemCode = pkgDetailRow["ItemCode"].ToString();
                        string uom = pkgDetailRow["UOM"].ToString();

                        Int64 fromDocDtlKey = CYDETOR.Data.Convert.ToInt64(pkgDetailRow["FromDocDtlKey"]);
                        if (fromDocDtlKey > 0)
                        {
                            fromDocDtlKey = myStockCosting.GetStockDTLKeyForDtlKey(fromDocDtlKey);
                        }

                        // Under the same condition as for item lines, the component is posted in
                        // base UOM using its SmallestQty instead of Qty.
                        if (!isEnabledAdvMultiUOM && Rate != 0)
                        {
                            uom = stockHelper.GetBaseUOM(itemCode);
                            qty = smallestQty;
                        }

                         // ProjNo comes from the package parent row, while DeptNo and the other
                         // dimensions come from the component.
                         myTrans.Add(CYDETOR.Data.Convert.ToInt64(pkgDetailRow["DtlKey"]), itemCode, uom, pkgDetailRow["Location"].ToString(), pkgDetailRow["BatchNo"], pkgMasterRow["ProjNo"], pkgDetailRow["DeptNo"], postToStockDate, -qty, decimal.Zero, fromDocDtlKey);
                    }
                }

                myStockCosting.Add(myTrans);
            }
            else
            {
                DeleteFromStockCosting(docKey, newDBSetting);
            }
        }

        /// <summary>
        /// Removes every stock-costing entry recorded under "PR" for this document key.
        /// </summary>
        protected void DeleteFromStockCosting(Int64 docKey, DBSetting newDBSetting)
        {
            CYDETOR.TelroNex.Stock.StockCosting.Create(newDBSetting).Remove("PR", docKey);
        }

        /// <summary>
        /// Creates, updates, cancels or removes the credit note linked to this document through the
        /// master's ReferDocKey. It requires a date on or after ActualDataStartDate and PostToGL
        /// set; otherwise the linked credit note is deleted. A new credit note's key is written
        /// back into ReferDocKey, so the master row must be saved after this call for the link to
        /// persist.
        /// </summary>
        protected void PostToGL(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detailTable = ds.Tables["Detail"];
            DataTable masterTable = ds.Tables["Master"];
            DataRow masterRow = masterTable.Rows[0];
            
            DateTime docDate = CYDETOR.Data.Convert.ToDateTime(masterTable.Rows[0]["DocDate"]);
            // Here docKey is the linked credit note's key taken from ReferDocKey, not the
            // document's own DocKey; the GL deletion at the end uses it.
            Int64 docKey = CYDETOR.Data.Convert.ToInt64(masterTable.Rows[0]["referdocKey"]);
            DataTable packageDetailTable = ds.Tables["PackageDetail"];
            string creditorCode = masterTable.Rows[0]["CreditorCode"].ToString();

            string userID = masterTable.Rows[0]["LastModifiedUserID"].ToString();

            bool isCreated = false;
            // Cleared before anything else so that PostAuditLog never sees values left over from
            // an earlier posting on this instance.
            myDeletedAPCNDocNo = "";
            myGLTrxID = System.DBNull.Value;

            if (docDate >= FiscalYear.ActualDataStartDate && CYDETOR.Data.Convert.TextToBoolean(masterTable.Rows[0]["PostToGL"]))
            {
                APCNDataAccess apCNDataAccess = APCNDataAccess.Create(newDBSetting);
                APCNEntity apCN = null;

                apCNDataAccess.AllowByPassTaxTransSeverity = true;
                // A key of zero or less means no credit note is linked yet. A key whose record is
                // gone is treated the same way, through the caught exception, and falls through to
                // creating a new one.
                if (docKey > 0)
                {
                    try
                    {
                        apCN = apCNDataAccess.GetAPCN(docKey);
                    }
                    catch (CYDETOR.TelroNex.ARAP.APCN.Exceptions.APCNRecordNotFoundException)
                    {
                        apCN = null;
                    }
                }

                if (apCN == null)
                {
                    apCN = apCNDataAccess.NewAPCN();
                    masterRow["ReferDocKey"] = apCN.DocKey;
                    isCreated = true;
                }
                else
                {
                    bool refCancelled = CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]);

                    bool apCNCanceled = apCN.Cancelled;

                    // When only the cancelled state differs between the document and its credit
                    // note, the credit note is cancelled or uncancelled to match, and the method
                    // returns at once. Its header, lines and knock-offs are left as they were, and
                    // no GL id is recorded.
                    if (refCancelled != apCNCanceled)
                    {
                        Int64 apCNDocKey = CYDETOR.Data.Convert.ToInt64(masterRow["ReferDocKey"]);

                        if (refCancelled)
                        {
                            apCNDataAccess.CancelAPCN(apCNDocKey, userID);
                        }
                        else
                        {
                            apCNDataAccess.UncancelAPCN(apCNDocKey, userID);
                        }
                        return;
                    }
                }

                // The header is copied from the master row on every post, so edits to the document
                // replace the credit note's values.
                apCN.SourceKey = masterRow["DocKey"];
                apCN.SourceType = "PR";
                apCN.DocNo = masterRow["DocNo"].ToString();
                apCN.SupplierCNNo = masterRow["SupplierCNNo"].ToString();
                apCN.DocDate = CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]);
                apCN.DocDate2 = CYDETOR.Data.Convert.ToDBDateTime(masterRow["DocDate2"]);
                apCN.TaxDate = CYDETOR.Data.Convert.ToDBDateTime(masterRow["TaxDate"]);
                apCN.CreditorCode = masterRow["CreditorCode"].ToString();
                apCN.CurrencyCode = masterRow["CurrencyCode"].ToString();
                apCN.CurrencyRate = CYDETOR.Data.Convert.ToDecimal(masterRow["CurrencyRate"]);
                apCN.ToTaxCurrencyRate = CYDETOR.Data.Convert.ToDecimal(masterRow["ToTaxCurrencyRate"]);
                apCN.Description = masterRow["Description"].ToString();
                apCN.Note = masterRow["Note"].ToString();
                string journalType = CYDETOR.Data.DBRegistry.Create(newDBSetting).GetString(new RegistryID.DefaultJournalType.APCNJournalTypeID());
                apCN.JournalType = journalType.ToString();
                apCN.SupplierInvoiceNo = masterRow["SupplierInvoiceNo"].ToString();
                apCN.Reason = masterRow["Reason"].ToString();

                bool inclusiveTax = CYDETOR.Data.Convert.TextToBoolean(masterRow["InclusiveTax"]);
                if (apCN.InclusiveTax.Equals(inclusiveTax) == false)
                {
                    apCN.InclusiveTax = inclusiveTax;
                }

                apCN.RoundingMethod = (DocumentRoundingMethod)masterRow["RoundingMethod"];


                // Copies the master's user-defined fields onto the credit note's header row.
                PostingMasterUDF("PR", "APCN", masterRow, apCN.APCNTable.Rows[0]);

                //regenerate detail table for new added
                if (apCN.APCNDTLTable.Rows.Count > 0)
                {
                    foreach (DataRow apDetail in apCN.APCNDTLTable.Rows)
                    {
                        if (apDetail.RowState != DataRowState.Deleted)
                        {
                            apDetail.Delete();
                        }
                    }
                }

                //refresh cn detail
                DataTable apCNTable = GeneratePostingToARAPHelperTable(detailTable, packageDetailTable, creditorCode);

                #region apdetail
                apCN.ClearDetails();
                // AutoValue stays false while the copied lines are filled in, and is switched back
                // on before the footer and rounding lines are added.
                apCN.AutoValue = false;

                Hashtable maxUDFIndex = new Hashtable();
                Hashtable allowChangeUDF = new Hashtable();
                // These three tables are created once per posting and shared by every
                // PostingDetailUDF call in the loop.
                Hashtable performanceTable = new Hashtable();

                foreach (DataRow apDetail in apCNTable.Rows)
                {
                    APCNDTLEntity cnDetailEntity = apCN.NewDetail();
                     
                    // The line's underlying DataRow is found by its DtlKey so that
                    // PostingDetailUDF can write user-defined fields straight into it.
                    DataRow cnDetailRow = cnDetailEntity.APCNDTLTable.Rows.Find(cnDetailEntity.DtlKey);
 
                    cnDetailEntity.AccNo = apDetail["AccNo"].ToString();
                    cnDetailEntity.Description = apDetail["Description"].ToString();
                    cnDetailEntity.ProjNo = apDetail["ProjNo"];
                    cnDetailEntity.DeptNo = apDetail["DeptNo"];
                    cnDetailEntity.Amount = CYDETOR.Data.Convert.ToDecimal(apDetail["Amount"]);

                    if (apDetail["SupplyPurchase"] != DBNull.Value)
                    {
                        // "S" maps to Supply; any other non-null value maps to Purchase.
                        cnDetailEntity.SupplyPurchase = apDetail["SupplyPurchase"].ToString() == "S" ? TaxSupplyPurchase.Supply : TaxSupplyPurchase.Purchase;
                    }

                    cnDetailEntity.TaxType = apDetail["TaxType"];
                    cnDetailEntity.TaxRate = CYDETOR.Data.Convert.ToDecimal(apDetail["TaxRate"]);
                    cnDetailEntity.TaxableAmt = CYDETOR.Data.Convert.ToDecimal(apDetail["TaxableAmt"]);

                    if (apDetail["TaxPermitNo"] != DBNull.Value)
                    {
                        cnDetailEntity.TaxPermitNo = apDetail["TaxPermitNo"].ToString();
                    }

                    cnDetailEntity.TaxAdjustment = CYDETOR.Data.Convert.ToDecimal(apDetail["TaxAdjustment"]);
                    cnDetailEntity.LocalTaxAdjustment = CYDETOR.Data.Convert.ToDecimal(apDetail["LocalTaxAdjustment"]);
                    cnDetailEntity.SourceDtlKey = apDetail["SourceDtlKey"];
                    cnDetailEntity.SourceDtlType = apDetail["SourceDtlType"];

                    PostingDetailUDF("PRDTL", "APCNDTL", apDetail, cnDetailRow, maxUDFIndex, allowChangeUDF, performanceTable);
                }
                #endregion

                apCN.AutoValue = true;

                // Order matters: footer and rounding lines are added first, then knock-offs are
                // set against the FinalTotal, and only then is the credit note saved.
                PostFooterToGL(apCN, masterTable, detailTable, newDBSetting);

                KnockOffInvoice(apCN, ds, newDBSetting);

                apCNDataAccess.SaveAPCN(apCN, userID);

                // The GL id is recorded only for a newly created credit note; PostAuditLog uses it
                // to report the new transaction.
                if (isCreated)
                {
                    myGLTrxID = apCN.GLTrxID;
                }
            }
            else
            {
                DeleteFromGL(docKey, newDBSetting, userID);
            }
        }

        /// <summary>
        /// Dry run of PostToGL used to confirm tax changes before anything is saved. It builds the
        /// same credit note in memory, or the removal of the existing one, and asks
        /// DoConfirmChangeTaxTransFormEvent about the resulting tax-transaction differences. If the
        /// answer is no, it throws AbortException. Unlike PostToGL, it copies no user-defined
        /// fields, makes no knock-offs and saves nothing.
        /// </summary>
        protected void CheckGLTaxTransAudit(DataSet ds, DBSetting dbSetting)
        {
            TaxTransAudit txAudit = null;

            APCNDataAccess apCNDataAccess = APCNDataAccess.Create(dbSetting);

            #region init
            DataTable detailTable = ds.Tables["Detail"];
            DataTable masterTable = ds.Tables["Master"];
            DataRow masterRow = masterTable.Rows[0];
            DateTime docDate = CYDETOR.Data.Convert.ToDateTime(masterTable.Rows[0]["DocDate"]);
            Int64 docKey = CYDETOR.Data.Convert.ToInt64(masterTable.Rows[0]["referdocKey"]);
            DataTable packageDetailTable = ds.Tables["PackageDetail"];
            string creditorCode = masterTable.Rows[0]["CreditorCode"].ToString();
            #endregion

            if (docDate >= FiscalYear.ActualDataStartDate && CYDETOR.Data.Convert.TextToBoolean(masterTable.Rows[0]["PostToGL"]))
            {
                APCNEntity apCN = null;

                if (docKey > 0)
                {
                    try
                    {
                        apCN = apCNDataAccess.GetAPCN(docKey);
                    }
                    catch (CYDETOR.TelroNex.ARAP.APCN.Exceptions.APCNRecordNotFoundException)
                    {
                        apCN = null;
                    }
                }

                if (apCN == null)
                {
                    apCN = apCNDataAccess.NewAPCN();
                }
                else
                {
                    bool refCancelled = CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]);

                    bool apCNCanceled = apCN.Cancelled;

                    // When only the cancelled state differs, just the Cancelled flag is changed in
                    // memory. The audit is taken from that change, and because txAudit is then
                    // set, the header and line rebuild below is skipped.
                    if (refCancelled != apCNCanceled)
                    {
                        Int64 cnDocKey = CYDETOR.Data.Convert.ToInt64(masterRow["ReferDocKey"]);

                        if (refCancelled)
                        {
                            apCN.APCNTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
                        }
                        else
                        {
                            apCN.APCNTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
                        }

                        txAudit = apCNDataAccess.GetTaxTrans(apCN.Data, dbSetting).GetTaxTransAudit();
                    }
                }

                if (txAudit == null)
                {
                    apCN.SourceKey = masterRow["DocKey"];
                    apCN.SourceType = "PR";
                    apCN.DocNo = masterRow["DocNo"].ToString();
                    apCN.SupplierCNNo = masterRow["SupplierCNNo"].ToString();
                    apCN.DocDate = CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]);
                    apCN.DocDate2 = CYDETOR.Data.Convert.ToDBDateTime(masterRow["DocDate2"]);
                    apCN.TaxDate = CYDETOR.Data.Convert.ToDBDateTime(masterRow["TaxDate"]);
                    apCN.CreditorCode = masterRow["CreditorCode"].ToString();
                    apCN.CurrencyCode = masterRow["CurrencyCode"].ToString();
                    apCN.CurrencyRate = CYDETOR.Data.Convert.ToDecimal(masterRow["CurrencyRate"]);
                    apCN.ToTaxCurrencyRate = CYDETOR.Data.Convert.ToDecimal(masterRow["ToTaxCurrencyRate"]);
                    apCN.Description = masterRow["Description"].ToString();
                    apCN.Note = masterRow["Note"].ToString();
                    string journalType = CYDETOR.Data.DBRegistry.Create(dbSetting).GetString(new RegistryID.DefaultJournalType.APCNJournalTypeID());
                    apCN.JournalType = journalType.ToString();
                    apCN.SupplierInvoiceNo = masterRow["SupplierInvoiceNo"].ToString();
                    apCN.Reason = masterRow["Reason"].ToString();

                    bool inclusiveTax = CYDETOR.Data.Convert.TextToBoolean(masterRow["InclusiveTax"]);
                    if (apCN.InclusiveTax.Equals(inclusiveTax) == false)
                    {
                        apCN.InclusiveTax = inclusiveTax;
                    }

                    apCN.RoundingMethod = (DocumentRoundingMethod)masterRow["RoundingMethod"];

                    //regenerate detail table for new added
                    if (apCN.APCNDTLTable.Rows.Count > 0)
                    {
                        foreach (DataRow apDetail in apCN.APCNDTLTable.Rows)
                        {
                            if (apDetail.RowState != DataRowState.Deleted)
                            {
                                apDetail.Delete();
                            }
                        }
                    }

                    //refresh cn detail
                    DataTable apCNTable = GeneratePostingToARAPHelperTable(detailTable, packageDetailTable, creditorCode);

                    #region apdetail
                    apCN.ClearDetails();
                    apCN.AutoValue = false;

                    foreach (DataRow apDetail in apCNTable.Rows)
                    {
                        APCNDTLEntity cnDetailEntity = apCN.NewDetail();

                        DataRow cnDetailRow = cnDetailEntity.APCNDTLTable.Rows.Find(cnDetailEntity.DtlKey);

                        cnDetailEntity.AccNo = apDetail["AccNo"].ToString();
                        cnDetailEntity.Description = apDetail["Description"].ToString();
                        cnDetailEntity.ProjNo = apDetail["ProjNo"];
                        cnDetailEntity.DeptNo = apDetail["DeptNo"];
                        cnDetailEntity.Amount = CYDETOR.Data.Convert.ToDecimal(apDetail["Amount"]);

                        if (apDetail["SupplyPurchase"] != DBNull.Value)
                        {
                            cnDetailEntity.SupplyPurchase = apDetail["SupplyPurchase"].ToString() == "S" ? TaxSupplyPurchase.Supply : TaxSupplyPurchase.Purchase;
                        }

                        cnDetailEntity.TaxType = apDetail["TaxType"];
                        cnDetailEntity.TaxRate = CYDETOR.Data.Convert.ToDecimal(apDetail["TaxRate"]);
                        cnDetailEntity.TaxableAmt = CYDETOR.Data.Convert.ToDecimal(apDetail["TaxableAmt"]);

                        if (apDetail["TaxPermitNo"] != DBNull.Value)
                        {
                            cnDetailEntity.TaxPermitNo = apDetail["TaxPermitNo"].ToString();
                        }

                        cnDetailEntity.TaxAdjustment = CYDETOR.Data.Convert.ToDecimal(apDetail["TaxAdjustment"]);
                        cnDetailEntity.LocalTaxAdjustment = CYDETOR.Data.Convert.ToDecimal(apDetail["LocalTaxAdjustment"]);
                        cnDetailEntity.SourceDtlKey = apDetail["SourceDtlKey"];
                        cnDetailEntity.SourceDtlType = apDetail["SourceDtlType"];
                    }
                    #endregion

                    apCN.AutoValue = true;

                    PostFooterToGL(apCN, masterTable, detailTable, dbSetting);

                    txAudit = apCNDataAccess.GetTaxTrans(apCN.Data, dbSetting).GetTaxTransAudit();
                }
            }
            else
            {
                // When the document will not post to GL, the audit compares against removing the
                // linked credit note's tax transactions.
                txAudit = apCNDataAccess.GetRemovedTaxTrans(docKey, dbSetting).GetTaxTransAudit();
            }

            DataTable txDtl = txAudit.TaxTransAuditDtlTable;
            TaxTransSeverity severity = txAudit.TaxTransSeverity;

            // The question is asked only when there are audit rows; an empty or missing audit
            // table lets the save continue without asking.
            if (txDtl != null && txDtl.Rows.Count > 0 && !DoConfirmChangeTaxTransFormEvent(txDtl, severity))
            {
                throw new AbortException();
            }
        }

        /// <summary>
        /// Same confirmation as the final step of CheckGLTaxTransAudit, for removing the credit
        /// note with the given key.
        /// </summary>
        protected void CheckRemovedGLTaxTransAudit(Int64 docKey, DBSetting dbSetting)
        {
            APCNDataAccess CNDataAccess = APCNDataAccess.Create(dbSetting);

            TaxTransAudit txAudit = CNDataAccess.GetRemovedTaxTrans(docKey, dbSetting).GetTaxTransAudit();
            DataTable txDtl = txAudit.TaxTransAuditDtlTable;
            TaxTransSeverity severity = txAudit.TaxTransSeverity;

            if (txDtl != null && txDtl.Rows.Count > 0 && !DoConfirmChangeTaxTransFormEvent(txDtl, severity))
            {
                throw new AbortException();
            }
        }


        /// <summary>
        /// Adds one credit-note line for each enabled footer that posts to GL and has a non-zero
        /// amount or tax, plus a rounding line when IsRoundAdj is set. The footer line's Amount is
        /// the footer amount; the footer tax only decides whether a line is added. Project and
        /// department are DBNull unless the registry option takes them from the first detail line.
        /// </summary>
        private void PostFooterToGL(APCNEntity apCN, DataTable masterTable, DataTable detailTable, DBSetting newDBSetting)
        {
            bool projDeptOnFirstDTL = myDBReg.GetBoolean(new RegistryID.Misc.UseFirstDetailProjectDepartmentForFooterPosting());
            object projNo = System.DBNull.Value;
            object deptNo = System.DBNull.Value;

            if (projDeptOnFirstDTL)
            {
                // CurrentRows leaves out deleted lines, and sorting by Seq makes rows[0] the first
                // visible line.
                DataRow[] rows = detailTable.Select(string.Empty, "Seq", DataViewRowState.CurrentRows);

                if (rows.Length > 0)
                {
                    projNo = rows[0]["ProjNo"];
                    deptNo = rows[0]["DeptNo"];
                }
            }

            if (myFooter.PurchaseFooter1.Enable && myFooter.PurchaseFooter1.PostToGL)
            {
                decimal footerAmt = CYDETOR.Data.Convert.ToDecimal(masterTable.Rows[0]["Footer1Amt"]);
                decimal footerTax = CYDETOR.Data.Convert.ToDecimal(masterTable.Rows[0]["Footer1Tax"]);

                if (footerAmt != 0 || footerTax != 0)
                {
                    APCNDTLEntity detail = apCN.NewDetail();
                    detail.AccNo = myFooter.PurchaseFooter1.AccNo;
                    detail.Amount = footerAmt;
                    detail.Description = myFooter.PurchaseFooter1.Caption;
                    detail.TaxType = masterTable.Rows[0]["Footer1TaxType"];
                    detail.TaxRate = CYDETOR.Data.Convert.ToDecimal(masterTable.Rows[0]["Footer1TaxRate"]);
                    detail.ToAccountRate = 1;
                    detail.ProjNo = projNo;
                    detail.DeptNo = deptNo;
                }
            }

            if (myFooter.PurchaseFooter2.Enable && myFooter.PurchaseFooter2.PostToGL)
            {
                decimal footerAmt = CYDETOR.Data.Convert.ToDecimal(masterTable.Rows[0]["Footer2Amt"]);
                decimal footerTax = CYDETOR.Data.Convert.ToDecimal(masterTable.Rows[0]["Footer2Tax"]);

                if (footerAmt != 0 || footerTax != 0)
                {
                    APCNDTLEntity detail = apCN.NewDetail();
                    detail.AccNo = myFooter.PurchaseFooter2.AccNo;
                    detail.Amount = footerAmt;
                    detail.Description = myFooter.PurchaseFooter2.Caption;
                    detail.TaxType = masterTable.Rows[0]["Footer2TaxType"];
                    detail.TaxRate = CYDETOR.Data.Convert.ToDecimal(masterTable.Rows[0]["Footer2TaxRate"]);
                    detail.ToAccountRate = 1;
                    detail.ProjNo = projNo;
                    detail.DeptNo = deptNo;
                }
            }

            if (myFooter.PurchaseFooter3.Enable && myFooter.PurchaseFooter3.PostToGL)
            {
                decimal footerAmt = CYDETOR.Data.Convert.ToDecimal(masterTable.Rows[0]["Footer3Amt"]);
                decimal footerTax = CYDETOR.Data.Convert.ToDecimal(masterTable.Rows[0]["Footer3Tax"]);


                if (footerAmt != 0 || footerTax != 0)
                {
                    APCNDTLEntity detail = apCN.NewDetail();
                    detail.AccNo = myFooter.PurchaseFooter3.AccNo;
                    detail.Amount = footerAmt;
                    detail.Description = myFooter.PurchaseFooter3.Caption;
                    detail.TaxType = masterTable.Rows[0]["Footer3TaxType"];
                    detail.TaxRate = CYDETOR.Data.Convert.ToDecimal(masterTable.Rows[0]["Footer3TaxRate"]);
                    detail.ToAccountRate = 1;
                    detail.ProjNo = projNo;
                    detail.DeptNo = deptNo;
                }
            }

            if (CYDETOR.Data.Convert.TextToBoolean(masterTable.Rows[0]["IsRoundAdj"]))
            {
                string adjustmentAccNo = myDBReg.GetString(new RegistryID.DefaultAccount.RoundingAdjustmentAccountID());
                decimal adjustmentAmt = CYDETOR.Data.Convert.ToDecimal(masterTable.Rows[0]["RoundAdj"]);

                // The rounding account is checked before the amount, so a document with IsRoundAdj
                // set and no account configured throws even when RoundAdj is zero.
                if (adjustmentAccNo == "")
                {
                    throw new ContextException.StandardApplicationException(Localizer.GetString(PurchaseReturnStringId.ErrorMessage_InvalidRoundAdjAccount));
                }

                if (adjustmentAmt != 0)
                {
                    APCNDTLEntity apDetail = apCN.NewDetail();
                    apDetail.AccNo = adjustmentAccNo;
                    apDetail.Amount = adjustmentAmt;
                    apDetail.Description = "Rounding Adjustment";
                    // Documents that must carry a tax type get "OP" at rate 0 on the rounding
                    // line; otherwise the tax type is left null. TaxableAmt is set equal to the
                    // adjustment amount in both cases.
                    if (this.MustSpecifyTaxType)
                    {
                        apDetail.TaxType = "OP";
                        apDetail.TaxRate = 0;
                    }
                    else
                    {
                        apDetail.TaxType = System.DBNull.Value;
                    }

                    apDetail.TaxableAmt = adjustmentAmt;
                    apDetail.ProjNo = projNo;
                    apDetail.DeptNo = deptNo;
                }
            }
        }

        /// <summary>
        /// Deletes the credit note with the given key. A missing record, whether reported directly
        /// or inside a DeleteAPCNException, is treated as already deleted. Any other deletion error
        /// is thrown again. A key of zero or less means nothing is linked, so the method returns
        /// without resetting the fields.
        /// </summary>
        protected void DeleteFromGL(Int64 docKey, DBSetting newDBSetting, string userID)
        {
            if (docKey <= 0)
            {
                return;
            }

            APCNDataAccess apCNDataAccess = APCNDataAccess.Create(newDBSetting);

            myDeletedAPCNDocNo = "";
            myGLTrxID = System.DBNull.Value;

            apCNDataAccess.AllowByPassTaxTransSeverity = true;

            try
            {
                // Reads the number and GL id for the audit description. Any failure here is
                // ignored, so the delete is still attempted and the fields keep their reset
                // values.
                try
                {
                    APCNEntity apCN = apCNDataAccess.GetAPCN(docKey);
                    myDeletedAPCNDocNo = apCN.DocNo;
                    myGLTrxID = apCN.GLTrxID;
                }
                catch { }

                apCNDataAccess.DeleteAPCN(docKey, userID);
            }
            catch (CYDETOR.TelroNex.ARAP.APCN.Exceptions.APCNRecordNotFoundException)
            {
            }
            catch (CYDETOR.TelroNex.ARAP.APCN.Exceptions.DeleteAPCNException deleteError)
            {
                // The exception carries a dictionary of errors; a single not-found entry anywhere
                // in it turns the whole failure into a silent return.
                IDictionaryEnumerator errorEnumerator = deleteError.Error.GetEnumerator();
                bool isNotFoundError = false;
                while (errorEnumerator.MoveNext())
                {
                    if (errorEnumerator.Value is CYDETOR.TelroNex.ARAP.APCN.Exceptions.APCNRecordNotFoundException)
                    {
                        isNotFoundError = true;
                    }
                }

                if (isNotFoundError)
                {
                    return;
                }
                else
                {
                    throw deleteError;
                }
            }
        }

        /// <summary>
        /// Sets how much of the credit note's FinalTotal is applied against each source invoice,
        /// with "PB" as the knock-off document type. It works on a copy of the Detail table, so the
        /// FromDocNo rewrites below never reach the document. Earlier knock-offs are zeroed first.
        /// Then rows without a FullTransferOption are grouped by FromDocNo, and after them the
        /// full-transfer sources are handled. The remaining credit never goes below zero: once a
        /// knock-off would exceed it, the rest is applied and the method stops.
        /// </summary>
        private void KnockOffInvoice(APCNEntity apCreditNote, DataSet dataSet, DBSetting newDBSetting)
        {
            #region init
            DataTable detailTable = dataSet.Tables["Detail"].Copy();
            DataTable masterTable = dataSet.Tables["Master"];

            foreach (DataRow detaiRow in detailTable.Rows)
            {
                if (detaiRow.RowState != DataRowState.Deleted)
                {
                    // For a line with a complete source reference, the source number is replaced
                    // by the DocNo of the IV document that owns the IVDTL line with that
                    // FromDocDtlKey, when such a document is found.
                    if (detaiRow["FromDocType"] != DBNull.Value && detaiRow["FromDocNo"] != DBNull.Value && detaiRow["FromDocDtlKey"] != DBNull.Value)
                    {
                        object newDocNo = newDBSetting.ExecuteScalar("Select DocNo From IV Where DocKey IN (Select DocKey From IVDTL Where DtlKey = ?)", CYDETOR.Data.Convert.ToInt64(detaiRow["FromDocDtlKey"]));
                        if (newDocNo != null)
                        {
                            detaiRow["FromDocNo"] = newDocNo.ToString();
                        }
                    }
                }
            }

            // Sorting by FromDocNo places the lines from one source next to each other, so a
            // change of number in the loop marks the end of a group.
            DataRow[] knockOffList = detailTable.Select("FromDocType is Not Null And FromDocNo is not null and FromDocDtlKey is not null AND FullTransferOption is null", "FromDocNo", DataViewRowState.CurrentRows);
            string docType = "PB";
            decimal creditLeft = CYDETOR.Data.Convert.ToDecimal(masterTable.Rows[0]["FinalTotal"]);
            #endregion

            // Any earlier knock-offs against these sources are set to zero first, so amounts from
            // an earlier save do not add to the new ones.
            ClearKnockOffInvoice(apCreditNote, dataSet, newDBSetting);

            if (knockOffList.Length > 0)
            {
                decimal subTotalInclTax = 0;
                string lastFromDocNo = "";
                Int64 lastRefDocKey = -1;
                decimal lastOutstanding = 0;

                for (int i = 0; i < knockOffList.Length; i++)
                {
                    DataRow topDetailRow = knockOffList[i];

                    // Each line adds SubTotalExTax plus Tax to its group's total.
                    if (topDetailRow["FromDocNo"].ToString() == lastFromDocNo)
                    {
                        subTotalInclTax += CYDETOR.Data.Convert.ToDecimal(topDetailRow["SubTotalExTax"]) + CYDETOR.Data.Convert.ToDecimal(topDetailRow["Tax"]);
                    }
                    else
                    {
                        // When a group ends, the amount applied is the smaller of the group total
                        // and the invoice's outstanding amount, capped by the credit left.
                        // Example: FinalTotal 150, group A total 99 with outstanding 80 applies 80
                        // and leaves 70; group B total 55 with outstanding 100 applies 55 and
                        // leaves 15; a third group then gets 15 and the method returns.
                        if (subTotalInclTax > 0 || lastOutstanding > 0)
                        {
                            if (subTotalInclTax > lastOutstanding)
                            {
                                if (lastOutstanding <= creditLeft)
                                {
                                    apCreditNote.KnockOff(docType, lastRefDocKey, lastOutstanding);
                                    creditLeft -= lastOutstanding;
                                }
                                else
                                {
                                    apCreditNote.KnockOff(docType, lastRefDocKey, creditLeft);
                                    return;
                                }
                            }
                            else
                            {
                                if (subTotalInclTax <= creditLeft)
                                {
                                    apCreditNote.KnockOff(docType, lastRefDocKey, subTotalInclTax);
                                    creditLeft -= subTotalInclTax;
                                }
                                else
                                {
                                    apCreditNote.KnockOff(docType, lastRefDocKey, creditLeft);
                                    return;
                                }
                            }
                        }

                        // If the invoice number cannot be resolved, the pending amounts are
                        // cleared and this row is not counted.
                        DataRow referRow = GetReferDocKeyBaseDocNo(topDetailRow["FromDocNo"].ToString());

                        // lastFromDocNo is updated only for a resolved number, so each later line
                        // with the same unresolved number repeats the lookup.
                        if (referRow != null)
                        {
                            lastFromDocNo = topDetailRow["FromDocNo"].ToString();
                            lastRefDocKey = CYDETOR.Data.Convert.ToInt64(referRow["ReferDocKey"]);
                            lastOutstanding = CYDETOR.Data.Convert.ToDecimal(referRow["Outstanding"]);
                            subTotalInclTax = CYDETOR.Data.Convert.ToDecimal(topDetailRow["SubTotalExTax"]) + CYDETOR.Data.Convert.ToDecimal(topDetailRow["Tax"]);
                        }
                        else
                        {
                            subTotalInclTax = 0;
                            lastOutstanding = 0;
                        }
                    }
                }

                // The last group is not closed inside the loop, so the same rule is applied to it
                // here.
                if (subTotalInclTax > 0 || lastOutstanding > 0)
                {
                    if (subTotalInclTax > lastOutstanding)
                    {
                        if (lastOutstanding <= creditLeft)
                        {
                            apCreditNote.KnockOff(docType, lastRefDocKey, lastOutstanding);
                            creditLeft -= lastOutstanding;
                        }
                        else
                        {
                            apCreditNote.KnockOff(docType, lastRefDocKey, creditLeft);
                            return;
                        }
                    }
                    else
                    {
                        if (subTotalInclTax <= creditLeft)
                        {
                            apCreditNote.KnockOff(docType, lastRefDocKey, subTotalInclTax);
                            creditLeft -= subTotalInclTax;
                        }
                        else
                        {
                            apCreditNote.KnockOff(docType, lastRefDocKey, creditLeft);
                            return;
                        }
                    }
                }
            }

            // Full-transfer lines are handled once per source number. A number that cannot be
            // resolved is not added to checkedList, so it is looked up again for each of its
            // lines.
            DataRow[] fullTransferList = detailTable.Select("FullTransferOption is not null", "", DataViewRowState.CurrentRows);
            ArrayList checkedList = new ArrayList();

            foreach (DataRow fullTransferRow in fullTransferList)
            {
                string fromDocNo = fullTransferRow["FromDocNo"].ToString();

                if (!checkedList.Contains(fromDocNo))
                {
                    DataRow referRow = GetReferDocKeyBaseDocNo(fromDocNo);

                    if (referRow != null)
                    {
                        // The total covers every line in the copy with this FromDocNo, plus the
                        // source's RoundAdj. The number goes through ToSingleQuoteString before
                        // being placed between quotes in the filter.
                        decimal subTotalInclTax = CYDETOR.Data.Convert.ToDecimal(detailTable.Compute("Sum(SubTotalExTax) + sum(Tax)", "FromDocNo = '" + StringHelper.ToSingleQuoteString(fromDocNo) + "'"));
                        decimal outstanding = CYDETOR.Data.Convert.ToDecimal(referRow["Outstanding"]);
                        decimal roundAdj = CYDETOR.Data.Convert.ToDecimal(referRow["RoundAdj"]);
                        decimal finalTotal = CYDETOR.Data.Convert.ToDecimal(referRow["FinalTotal"]);

                        subTotalInclTax += roundAdj;

                        if (subTotalInclTax > outstanding)
                        {
                            if (outstanding <= creditLeft)
                            {
                                apCreditNote.KnockOff(docType, CYDETOR.Data.Convert.ToInt64(referRow["ReferDocKey"]), outstanding);
                                creditLeft -= outstanding;
                            }
                            else
                            {
                                apCreditNote.KnockOff(docType, CYDETOR.Data.Convert.ToInt64(referRow["ReferDocKey"]), creditLeft);
                                break;
                            }
                        }
                        else
                        {
                            if (subTotalInclTax <= creditLeft)
                            {
                                apCreditNote.KnockOff(docType, CYDETOR.Data.Convert.ToInt64(referRow["ReferDocKey"]), subTotalInclTax);
                                creditLeft -= finalTotal;
                            }
                            else
                            {
                                apCreditNote.KnockOff(docType, CYDETOR.Data.Convert.ToInt64(referRow["ReferDocKey"]), creditLeft);
                                break;
                            }
                        }

                        checkedList.Add(fromDocNo);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the knock-off amount to 0 against each resolved source of the lines without a
        /// FullTransferOption, using the same copied table and IV number rewrite as
        /// KnockOffInvoice. Sources referenced only by full-transfer lines are not visited here.
        /// </summary>
        private void ClearKnockOffInvoice(APCNEntity apCreditNote, DataSet dataSet, DBSetting newDBSetting)
        {
            #region init
            DataTable detailTable = dataSet.Tables["Detail"].Copy();
            DataTable masterTable = dataSet.Tables["Master"];

            foreach (DataRow detaiRow in detailTable.Rows)
            {
                if (detaiRow.RowState != DataRowState.Deleted)
                {
                    if (detaiRow["FromDocType"] != DBNull.Value && detaiRow["FromDocNo"] != DBNull.Value && detaiRow["FromDocDtlKey"] != DBNull.Value)
                    {
                        object newDocNo = newDBSetting.ExecuteScalar("Select DocNo From IV Where DocKey IN (Select DocKey From IVDTL Where DtlKey = ?)", CYDETOR.Data.Convert.ToInt64(detaiRow["FromDocDtlKey"]));
                        if (newDocNo != null)
                        {
                            detaiRow["FromDocNo"] = newDocNo.ToString();
                        }
                    }
                }
            }

            DataRow[] knockOffList = detailTable.Select("FromDocType is Not Null And FromDocNo is not null and FromDocDtlKey is not null AND FullTransferOption is null", "FromDocNo", DataViewRowState.CurrentRows);
            string docType = "PB";
            #endregion

            ArrayList checkedList = new ArrayList();

            if (knockOffList.Length > 0)
            {
                for (int i = 0; i < knockOffList.Length; i++)
                {
                    DataRow topDetailRow = knockOffList[i];

                    string fromDocNo = topDetailRow["FromDocNo"].ToString();
                    // Each source number is looked up once, even when it cannot be resolved,
                    // because it is added to checkedList before the lookup.
                    if (!checkedList.Contains(fromDocNo))
                    {
                        checkedList.Add(fromDocNo);
                        DataRow referRow = GetReferDocKeyBaseDocNo(fromDocNo);

                        if (referRow != null)
                        {
                            Int64 refDocKey = CYDETOR.Data.Convert.ToInt64(referRow["ReferDocKey"]);
                            apCreditNote.KnockOff(docType, refDocKey, 0); 
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the price-history entries for the document when its date is on or after
        /// ActualDataStartDate, and removes them otherwise. Cancelled documents are still recorded,
        /// with the cancelled flag passed on each entry. Detail lines pass their PackageDocKey with
        /// no parent key; package components pass their ParentDtlKey instead. The master Guid is
        /// cast directly, so it must hold a Guid value.
        /// </summary>
        protected void PostToIPHIST(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detailTable = ds.Tables["Detail"];
            DataRow masterRow = ds.Tables["Master"].Rows[0];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];

            DateTime docDate = CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]);
            Int64 docKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]);

            if (docDate >= FiscalYear.ActualDataStartDate)
            {
                PriceHistoryTrans myTrans = new PriceHistoryTrans("PR", docKey);

                // CurrentRows leaves deleted lines out of the price history; both loops add rows
                // in Seq order.
                foreach (DataRow detailRow in detailTable.Select(string.Empty, "Seq", DataViewRowState.CurrentRows))
                {
                    Int64 dtlKey = CYDETOR.Data.Convert.ToInt64(detailRow["DtlKey"]);

                    myTrans.Add(dtlKey, masterRow["CreditorCode"], masterRow["DocNo"].ToString(), docDate, masterRow["PurchaseAgent"], detailRow["Description"], detailRow["FurtherDescription"], detailRow["ItemCode"], detailRow["UOM"], detailRow["Location"], detailRow["BatchNo"], detailRow["ProjNo"], detailRow["DeptNo"], detailRow["Qty"], detailRow["Rate"], detailRow["SmallestQty"], detailRow["FOCQty"], detailRow["UnitPrice"], detailRow["Discount"], detailRow["TaxType"], detailRow["SubTotal"], masterRow["BranchCode"], CYDETOR.Data.Convert.ToDecimal(masterRow["CurrencyRate"]), CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]), detailRow["PackageDocKey"], System.DBNull.Value, System.DBNull.Value, (Guid)masterRow["Guid"], detailRow["TaxRate"]);
                }

                foreach (DataRow detailRow in packageDetailTable.Select(string.Empty, "Seq", DataViewRowState.CurrentRows))
                {
                    Int64 dtlKey = CYDETOR.Data.Convert.ToInt64(detailRow["DtlKey"]);

                    myTrans.Add(dtlKey, masterRow["CreditorCode"], masterRow["DocNo"].ToString(), docDate, masterRow["PurchaseAgent"], detailRow["Description"], detailRow["FurtherDescription"], detailRow["ItemCode"], detailRow["UOM"], detailRow["Location"], detailRow["BatchNo"], detailRow["ProjNo"], detailRow["DeptNo"], detailRow["Qty"], detailRow["Rate"], detailRow["SmallestQty"], detailRow["FOCQty"], detailRow["UnitPrice"], detailRow["Discount"], detailRow["TaxType"], detailRow["SubTotal"], masterRow["BranchCode"], CYDETOR.Data.Convert.ToDecimal(masterRow["CurrencyRate"]), CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]), System.DBNull.Value, detailRow["ParentDtlKey"], System.DBNull.Value, (Guid)masterRow["Guid"], detailRow["TaxRate"]);
                }

                PriceHistoryCommand.Create(newDBSetting).Add(myTrans);
            }
            else
            {
                DeleteFromIPHIST(docKey, newDBSetting);
            }
        }

        /// <summary>
        /// Removes every price-history entry recorded under "PR" for this document key.
        /// </summary>
        protected void DeleteFromIPHIST(Int64 dockey, DBSetting newDBSetting)
        {
            PriceHistoryCommand.Create(newDBSetting).Remove("PR", dockey);
        }

        /// <summary>
        /// Saves serial numbers for every Detail and PackageDetail row, whatever its state, through
        /// the serial-number helper. It does nothing when there are no lines or no serial rows, or
        /// when the document is cancelled. When PostToStock is off, it deletes the serial records
        /// instead.
        /// </summary>
        protected void SaveSerialNo(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detailTable = ds.Tables["Detail"];
            DataTable serialNoTransTable = ds.Tables["SerialNoTrans"];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];

            if (detailTable.Rows.Count == 0)
            {
                return;
            }

            if (serialNoTransTable.Rows.Count == 0)
            {
                return;
            }


            DataRow masterRow = ds.Tables["Master"].Rows[0];

            if (!CYDETOR.Data.Convert.TextToBoolean(masterRow["PostToStock"]))
            {
                DeleteSerialNo(ds, newDBSetting);
                return;
            }

            if (CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]))
            {
                return;
            }

            Int64 docKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]);
            CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper serialNumberHelper = new TelroNex.SerialNumber2.SerialNumberHelper(newDBSetting, "PR");

            #region Detail

            foreach (DataRow detailRow in detailTable.Rows)
            {
                serialNumberHelper.SaveSerialNo(masterRow, detailRow, serialNoTransTable);
            }

            #endregion

            #region PackageDetail

            foreach (DataRow pkgDitailRow in packageDetailTable.Rows)
            {
                serialNumberHelper.SaveSerialNo(masterRow, pkgDitailRow, serialNoTransTable);
            }

            #endregion

        }

        /// <summary>
        /// Passes the isCancelled flag to the helper for every Detail and PackageDetail row. It
        /// returns early when either the Detail table or SerialNoTrans is empty, and unlike
        /// SaveSerialNo it does not check the master flags.
        /// </summary>
        protected void CancelUncancelSerialNo(DataSet ds, DBSetting newDBSetting, bool isCancelled)
        {
            DataTable detailTable = ds.Tables["Detail"];
            DataTable serialNoTransTable = ds.Tables["SerialNoTrans"];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];

            if (detailTable.Rows.Count == 0)
            {
                return;
            }

            if (serialNoTransTable.Rows.Count == 0)
            {
                return;
            }

            CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper serialNumberHelper = new TelroNex.SerialNumber2.SerialNumberHelper(newDBSetting, "PR");

            #region Detail

            foreach (DataRow detailRow in detailTable.Rows)
            {
                serialNumberHelper.CancellationSN(detailRow, serialNoTransTable, isCancelled);
            }


            #endregion

            #region PackageDetail
            foreach (DataRow pkgDitailRow in packageDetailTable.Rows)
            {
                serialNumberHelper.CancellationSN(pkgDitailRow, serialNoTransTable, isCancelled);
            }
            #endregion
        }

        /// <summary>
        /// Removes the document's serial-number records through the helper, passing the master's
        /// cancelled state and true for each Detail and PackageDetail row.
        /// </summary>
        protected void DeleteSerialNo(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detailTable = ds.Tables["Detail"];
            DataTable serialNoTransTable = ds.Tables["SerialNoTrans"];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];

            if (detailTable.Rows.Count == 0 || serialNoTransTable.Rows.Count == 0)
            {
                return;
            }

            DataRow masterRow = ds.Tables["Master"].Rows[0];

            // A master row still in Added state is skipped, so a document that has never been
            // saved removes nothing.
            if (masterRow.RowState == DataRowState.Added)
            {
                return;
            }

            bool isCancelled = CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]);
            Int64 docKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]);

            CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper serialNumberHelper = new TelroNex.SerialNumber2.SerialNumberHelper(newDBSetting, "PR");

            #region Detail

            foreach (DataRow detailRow in detailTable.Rows)
            {
                serialNumberHelper.DeleteSN(docKey, detailRow, serialNoTransTable, isCancelled, true);
            }

            #endregion

            #region PackageDetail

            foreach (DataRow pkgDitailRow in packageDetailTable.Rows)
            {
                serialNumberHelper.DeleteSN(docKey, pkgDitailRow, serialNoTransTable, isCancelled, true);
            }

            #endregion
        }
    }
}
