/*
 * Gives the sales order ("SO") document its data access: the SQL used to load an order and to find
 * quotation ("QT") lines or whole quotations that can be transferred into one, a factory that
 * builds a command for the database server type, navigation and add/view/edit helpers that return
 * typed SalesOrder documents, and the steps that post an order to price history and to the audit
 * and activity logs. A new document is built by loading a data set, filling a fresh master row and
 * then running the OnNewDocument script hook. Two static members are shared by every command in
 * the process: the lazily built AsyncDataSetUpdate and the business-flow start handler. Several
 * search, load and save members here are empty or return null, and the server-specific subclass
 * that Create builds supplies the working versions of those.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using System.Data;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.Application;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;
using ColumnType = CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType;
using EventType = CYDETOR.TelroNex.Common.AuditTrail.EventType;
using LastSavedDescriptionID = CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID;

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesOrder
{
    /// <summary>
    /// Sales-order command built on the shared sales command base, which receives the document type
    /// "SO" from the constructor and supplies LoadData, View, Edit and the
    /// LoadFirst/LoadLast/LoadNext/LoadPrev lookups used below.
    /// </summary>
    public class SalesOrderCommand : SalesCommonCommand
    {
        /// <summary>
        /// Reads the master row of one order plus its branch name; the join matches on both
        /// BranchCode and DebtorCode = AccNo, so a branch code belonging to another debtor gives no
        /// name, and the LEFT OUTER JOIN keeps the order row with a null BranchName when nothing
        /// matches.
        /// </summary>
        public const string myMasterCommandSQL = " Select SO.*, Branch.BranchName From SO LEFT OUTER JOIN Branch ON (SO.BranchCode = Branch.BranchCode) AND (SO.DebtorCode = Branch.AccNo) Where DocKey = @DocKey ";
        /// <summary>
        /// Detail rows and package rows live in the same SODTL table and differ only by
        /// ParentDtlKey: top-level lines have it null, package lines point to a parent line and are
        /// read by the next query.
        /// </summary>
        public const string myDetailCommandSQL = " Select * From SODTL Where DocKey = @DocKey AND ParentDtlKey is null";
        public const string myPackageDetailCommandSQL = " Select * From SODTL Where DocKey = @DocKey AND ParentDtlKey is not null";

        /// <summary>
        /// The same three reads keyed by document number instead of DocKey; the two detail reads
        /// join SO to resolve the DocNo and return lines ordered by Seq.
        /// </summary>
        public const string LoadMasterDataSQL = " SELECT * FROM SO WHERE DocNo= @DocNo";
        public const string LoadDetailDataSQL = " SELECT A.* FROM SODTL A, SO B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo AND ParentDtlKey is null ORDER BY A.Seq";
        public const string LoadPackageDetailDataSQL = " SELECT A.* FROM SODTL A, SO B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo AND A.ParentDtlKey is not null ORDER BY A.Seq";

        protected const string LoadTransferItemSQL = " SELECT A.*, B.DocNo, B.DebtorCode, B.DocDate FROM QTDTL A INNER JOIN QT B ON A.DocKey = B.DocKey WHERE (A.Transferable = 'T') AND B.Transferable = 'T' AND A.Qty > 0 AND (B.ToDocType is  null ) AND (B.ApprovalUserID IS NOT NULL) AND (B.Cancelled = 'F') AND B.DebtorCode = @DebtorCode Order By DocNo DESC, Seq ASC";
        /// <summary>
        /// Same filter as the query above without the debtor restriction, for listing candidates
        /// across all debtors.
        /// </summary>
        protected const string LoadTransferItemSQL1 = " SELECT A.*, B.DocNo, B.DebtorCode, B.DocDate FROM QTDTL A INNER JOIN QT B ON A.DocKey = B.DocKey WHERE (A.Transferable = 'T') AND B.Transferable = 'T' AND A.Qty > 0 AND (B.ToDocType is  null) AND (B.ApprovalUserID IS NOT NULL) AND (B.Cancelled = 'F') Order By DocNo DESC, Seq ASC";

        protected const string LoadFullTransferItemSQL = " SELECT *  FROM  QT" +
                                                         " WHERE (DocKey NOT IN " +
                                                         " (SELECT DISTINCT B.DocKey " +
                                                         " FROM QTDTL A, QT B" +
                                                         " WHERE A.DocKey = B.DocKey" +
                                                         " AND (A.TransferedQty > 0) " +
                                                         "AND ((B.Transferable = 'T') AND (B.Cancelled = 'F')) " +
                                                         "UNION ALL " +
                                                         "SELECT DISTINCT DocKey " +
                                                         "FROM QT " +
                                                         "WHERE (Transferable = 'F') OR (Cancelled = 'T') OR (ApprovalUserID IS NULL) OR (ToDocType IS NOT NULL))) AND DebtorCode = @DebtorCode " +
                                                         "ORDER BY DocNo";

        /// <summary>
        /// Same full-transfer filter without the debtor restriction.
        /// </summary>
        protected const string LoadFullTransferItemSQL1 = " SELECT * FROM  QT" +
                                                         " WHERE (DocKey NOT IN " +
                                                         " (SELECT DISTINCT B.DocKey FROM QTDTL A, QT B" +
                                                         " WHERE A.DocKey = B.DocKey" +
                                                         " AND (A.TransferedQty > 0) " +
                                                         "AND  ((B.Transferable = 'T') AND (B.Cancelled = 'F')) " +
                                                         "UNION ALL " +
                                                         "SELECT DISTINCT DocKey " +
                                                         "FROM QT " +
                                                         "WHERE (Transferable = 'F') OR (Cancelled = 'T') OR (ApprovalUserID IS NULL) OR (ToDocType IS NOT NULL)))  " +
                                                         "ORDER BY DocNo";

        /// <summary>
        /// Created on first read of DataSetUpdate and then shared by all command instances, since
        /// the field is static.
        /// </summary>
        private static AsyncDataSetUpdate myDataSetUpdate = null;
        /// <summary>
        /// Static handler shared by every command; assigned through StartBussinessFlowEvent and
        /// invoked by StartBusinessFlow with this command's DBSetting.
        /// </summary>
        private static StartBusinessFlowEventHandler myStartBussinessFlow = null;

        /// <summary>
        /// Per-instance setting that is only stored and returned here.
        /// </summary>
        private CmdFormStartupSetting myCmdFormStartupSetting = null;

        /// <summary>
        /// Internal so instances come from Create, which picks the class for the server type.
        /// </summary>
        internal SalesOrderCommand(DBSetting dbSetting) : base(dbSetting, "SO") { }

        /// <summary>
        /// Checks that a user is logged in before building anything; only a SQL server type
        /// produces a command, and for any other type ThrowServerTypeNotSupportedException is
        /// called, so if that call were to return, the method would return null.
        /// </summary>
        public static SalesOrderCommand Create(DBSetting dbSetting)
        {
            CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).CheckHasLogined();
            SalesOrderCommand cmd = null;
            switch (dbSetting.ServerType)
            {
                case DBServerType.SQL:
                    cmd = new SalesOrderCommandSQL(dbSetting);
                    break;
                default:
                    dbSetting.ThrowServerTypeNotSupportedException();
                    break;
            }

            return cmd;
        }

        public static StartBusinessFlowEventHandler StartBussinessFlowEvent
        {
            get { return myStartBussinessFlow; }
            set { myStartBussinessFlow = value; }
        }

        /// <summary>
        /// Lazily creates the shared instance on the first read; later reads return that same
        /// object.
        /// </summary>
        public static AsyncDataSetUpdate DataSetUpdate
        {
            get
            {
                if (myDataSetUpdate == null) { myDataSetUpdate = new AsyncDataSetUpdate(); }
                return myDataSetUpdate;
            }
        }

        public CmdFormStartupSetting CmdFormStartupSetting
        {
            get
            {
                return myCmdFormStartupSetting;
            }
            set
            {
                myCmdFormStartupSetting = value;
            }
        }

        /// <summary>
        /// Name of the settings file in which report options for this document type are kept.
        /// </summary>
        protected override string GetReportOptionFilename()
        {
            return "SalesOrderReportOption.setting";
        }

        /// <summary>
        /// Lets the base class build documents of the sales order type whenever it loads a data set
        /// for a given action.
        /// </summary>
        protected override InvoicingDocument CreateDocument(DataSet newDataSet, Action action)
        {
            return new SalesOrder(this, newDataSet, action);
        }

        /// <summary>
        /// Brings a loaded data set up to the shape the sales order code expects by adding any
        /// tables and columns it lacks, after the base class has done its own checks.
        /// </summary>
        protected override void CheckAndFixDocumentStructure(DataSet ds)
        {
            base.CheckAndFixDocumentStructure(ds);
            // The full-transfer table is built from the first master row's DocKey and records QT
            // documents transferred into this SO, so the master table needs a row whenever this
            // table is absent.
            if (!ds.Tables.Contains("FullTransferred"))
            {
                DataTable fullTransferred = FullTransferHelper.GetFullTransferredTable(myDBSetting,
                    "SO",
                    Convert.ToInt64(ds.Tables["Master"].Rows[0]["DocKey"]), "QT");
                fullTransferred.TableName = "FullTransferred";
                ds.Tables.Add(fullTransferred);
            }

            // A newly added IsRoundAdj column gets 'F' on the first master row only when one
            // exists; RoundAdj and FinalTotal below are added without values, so they stay DBNull
            // until set elsewhere.
            if (!ds.Tables["Master"].Columns.Contains("IsRoundAdj"))
            {
                ds.Tables["Master"].Columns.Add("IsRoundAdj", typeof(string));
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
        }

        /// <summary>
        /// The base version returns null; the working query comes from the server-specific
        /// subclass.
        /// </summary>
        public virtual DataTable QueryTransferedSODTL_That_XferToPO(string docKeyList)
        {
            return null;
        }

        /// <summary>
        /// The base version returns null.
        /// </summary>
        public virtual DataTable LoadAllMasterData(string ColumnName, bool isLoadSchema)
        {
            return null;
        }

        /// <summary>
        /// The base search does nothing and leaves resultDataTable unchanged.
        /// </summary>
        public virtual void BasicSearch(SalesOrderCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        /// <summary>
        /// The base advanced search does nothing and leaves resultDataTable unchanged.
        /// </summary>
        public virtual void AdvanceSearch(SalesOrderAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        /// <summary>
        /// The base save does nothing.
        /// </summary>
        internal virtual void SaveData(CYDETOR.TelroNex.Invoicing.Sales.SalesOrder.SalesOrder salesOrder)
        {
        }

        /// <summary>
        /// The base version returns null.
        /// </summary>
        internal virtual DataTable LoadQuotationItemQty(object FromDocDtlKey, bool isLoadSchema)
        {
            return null;
        }

        /// <summary>
        /// Fills the TransferFrom and TransferFromDetail columns of cmdTable for one order and does
        /// nothing unless both columns exist.
        /// </summary>
        internal void GenerateTransferFromForOneDocument(DataTable cmdTable, long docKey)
        {
            if (cmdTable.Columns.Contains("TransferFrom") && cmdTable.Columns.Contains("TransferFromDetail"))
            {
                DataTable headerTable = myDBSetting.GetDataTable(" select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey FROM QT A " +
                    " WHERE A.ToDocType='SO' AND A.ToDocKey=? " +
                    " ORDER BY A.ToDocKey", false, docKey);
                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, headerTable, "QT");

                // Second pass finds quotations linked line by line, through SODTL.FromDocDtlKey
                // matching QTDTL.DtlKey, skipping cancelled quotations and lines that carry a
                // FullTransferOption; both passes feed the same UpdateTransferFrom call with
                // source type "QT".
                headerTable = myDBSetting.GetDataTable(" select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey FROM QT A, QTDTL B, SODTL C " +
                     " WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey AND C.FullTransferOption IS NULL AND C.FromDocType='QT' AND C.DocKey=? " +
                     "ORDER BY C.DocKey", false, docKey);
                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, headerTable, "QT");
            }
        }

        /// <summary>
        /// Does nothing when no handler has been assigned.
        /// </summary>
        public void StartBusinessFlow(long docKey)
        {
            if (myStartBussinessFlow != null)
            {
                myStartBussinessFlow(myDBSetting, docKey);
            }
        }

        /// <summary>
        /// Loads a data set with DocKey -1, adds a master row that has already been filled by
        /// InitNewMasterRow, wraps it as a new SalesOrder and runs the document script's
        /// OnNewDocument method, which is matched by name and by the SalesOrderEventArgs parameter
        /// type.
        /// </summary>
        public SalesOrder AddNew()
        {
            DataSet ds = LoadData(-1);

            DataRow row = ds.Tables["Master"].NewRow();
            InitNewMasterRow(row);

            ds.Tables["Master"].Rows.Add(row);
            SalesOrder doc = new SalesOrder(this, ds, Action.New);
            SalesOrderEventArgs args = new SalesOrderEventArgs(doc);
            doc.ScriptObject.RunMethod("OnNewDocument", new Type[] { args.GetType() }, new object[] { args });
            return doc;
        }

        /// <summary>
        /// used in Add New SalesOrder Document
        /// </summary>
        [Obsolete("Use AddNew() method.")]
        public SalesOrder AddNewMasterRow()
        {
            // Kept only as a wrapper; it returns exactly what AddNew returns.
            return AddNew();
        }

        /// <summary>
        /// After the base defaults, sets the description to the last saved sales order description
        /// read from the registry and marks the order transferable; BeginEdit/EndEdit group both
        /// writes into one edit of the row.
        /// </summary>
        protected override void InitNewMasterRow(DataRow row)
        {
            base.InitNewMasterRow(row);
            row.BeginEdit();
            row["Description"] = myDBReg.GetString(new LastSavedDescriptionID.SalesOrderDescriptionID());
            row["Transferable"] = Convert.BooleanToText(true);
            row.EndEdit();
        }

        /// <summary>
        /// The "as" casts in the View and Edit overloads return null if the base returns a document
        /// of another type.
        /// </summary>
        public SalesOrder View(long docKey)
        {
            return base.View(docKey) as SalesOrder;
        }

        public SalesOrder View(string docNo)
        {
            return base.View(docNo) as SalesOrder;
        }

        public SalesOrder Edit(long docKey)
        {
            return base.Edit(docKey) as SalesOrder;
        }

        public SalesOrder Edit(string docNo)
        {
            return base.Edit(docNo) as SalesOrder;
        }

        /// <summary>
        /// LoadFirst returns a negative key when there is no order, which becomes a null result
        /// instead of a view.
        /// </summary>
        public SalesOrder ViewFirst()
        {
            long docKey = LoadFirst();
            return (docKey < 0 ? null : View(docKey));
        }

        public SalesOrder ViewLast()
        {
            long docKey = LoadLast();
            return (docKey < 0 ? null : View(docKey));
        }

        /// <summary>
        /// Moves from the given document number; a negative key from LoadNext, meaning there is no
        /// next order, gives null, and ViewPrev below works the same way.
        /// </summary>
        public SalesOrder ViewNext(string docNo)
        {
            long docKey = LoadNext(docNo);
            return (docKey < 0 ? null : View(docKey));
        }

        public SalesOrder ViewPrev(string docNo)
        {
            long docKey = LoadPrev(docNo);
            return (docKey < 0 ? null : View(docKey));
        }

        /// <summary>
        /// Writes the order's lines to price history through newDBSetting, or removes its history
        /// when the document date falls before the fiscal year's actual data start date.
        /// </summary>
        protected void PostToIPHIST(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detailTable = ds.Tables["Detail"];
            DataRow masterRow = ds.Tables["Master"].Rows[0];
            DataTable packageTable = ds.Tables["PackageDetail"];

            DateTime docDate = Convert.ToDateTime(masterRow["DocDate"]);
            long docKey = Convert.ToInt64(masterRow["DocKey"]);
            
            // For example, with a data start date of the first of the month, an order dated the
            // previous day takes the else branch and only deletes its existing history rows.
            if (docDate >= this.FiscalYear.ActualDataStartDate)
            {                
                PriceHistoryTrans trans = new PriceHistoryTrans("SO", docKey);
                // CurrentRows leaves out deleted lines, and sorting by Seq adds lines in document
                // order; master Guid is cast directly, so it must hold a Guid value.
                foreach (DataRow detailRow in detailTable.Select("", "Seq", DataViewRowState.CurrentRows))
                {
                    long dtlKey = Convert.ToInt64(detailRow["DtlKey"]);
                    // Top-level lines pass their PackageDocKey and leave the parent-line slot as
                    // DBNull.
                    trans.Add(dtlKey,
                        masterRow["DebtorCode"], masterRow["DocNo"].ToString(), docDate,
                        masterRow["SalesAgent"], detailRow["Description"], detailRow["FurtherDescription"],
                        detailRow["ItemCode"], detailRow["UOM"], detailRow["Location"],
                        DBNull.Value, detailRow["ProjNo"], detailRow["DeptNo"], detailRow["Qty"],
                        detailRow["Rate"], detailRow["SmallestQty"], detailRow["FocQty"],
                        detailRow["UnitPrice"], detailRow["Discount"],
                        detailRow["TaxType"], detailRow["SubTotal"], masterRow["BranchCode"],
                        Convert.ToDecimal(masterRow["CurrencyRate"]),
                        Convert.TextToBoolean(masterRow["Cancelled"]),
                        detailRow["PackageDocKey"], DBNull.Value, DBNull.Value, (Guid)masterRow["Guid"],
                        detailRow["TaxRate"]);
                }
                // Package lines are added to the same transaction, with the package slot left
                // DBNull and their ParentDtlKey passed in the slot after it.
                foreach (DataRow packRow in packageTable.Select("", "Seq", DataViewRowState.CurrentRows))
                {
                    long dtlKey = Convert.ToInt64(packRow["DtlKey"]);
                    trans.Add(dtlKey,
                        masterRow["DebtorCode"], masterRow["DocNo"].ToString(), docDate,
                        masterRow["SalesAgent"], packRow["Description"], packRow["FurtherDescription"],
                        packRow["ItemCode"], packRow["UOM"], packRow["Location"],
                        DBNull.Value, packRow["ProjNo"], packRow["DeptNo"], packRow["Qty"],
                        packRow["Rate"], packRow["SmallestQty"], packRow["FocQty"],
                        packRow["UnitPrice"], packRow["Discount"],
                        packRow["TaxType"], packRow["SubTotal"], masterRow["BranchCode"],
                        Convert.ToDecimal(masterRow["CurrencyRate"]),
                        Convert.TextToBoolean(masterRow["Cancelled"]),
                        DBNull.Value, packRow["ParentDtlKey"], DBNull.Value, (Guid)masterRow["Guid"],
                        packRow["TaxRate"]);
                }

                // All lines of both tables are added in one call once the transaction is complete.
                PriceHistoryCommand.Create(newDBSetting).Add(trans);
            }
            else
            {
                DeleteFromIPHIST(docKey, newDBSetting);
            }
        }

        /// <summary>
        /// Removes every price history entry recorded under type "SO" for this document key.
        /// </summary>
        protected void DeleteFromIPHIST(long dockey, DBSetting newDBSetting)
        {
            PriceHistoryCommand.Create(newDBSetting).Remove("SO", dockey);
        }

        /// <summary>
        /// Describes which master and detail columns the audit trail compares, posts the audit log,
        /// then writes one activity stream entry whose text depends on the event type.
        /// </summary>
        protected void PostAuditLog(DataSet ds, DBSetting dbSetting, EventType eventType)
        {
            DataRow row = null;
            row = ds.Tables["Master"].Rows[0];
            // Each AddColumn pairs a data column with its localized caption and a display type;
            // the trailing true marks a column used to identify the row in the log (DocNo here,
            // ItemCode and UOM for details).
            AuditColumnMap masterTable = new AuditColumnMap(Localizer.GetString(SalesOrderColumnStringId.SalesOrder), ds.Tables["Master"]);
            masterTable.AddColumn("DocNo", Localizer.GetString(SalesOrderColumnStringId.DocumentNo), ColumnType.ChequeNo, true);
            masterTable.AddColumn("DocDate", Localizer.GetString(SalesOrderColumnStringId.Date), ColumnType.Date_Time);
            masterTable.AddColumn("DebtorCode", Localizer.GetString(SalesOrderColumnStringId.DebtorCode), ColumnType.ChequeNo);
            masterTable.AddColumn("DebtorName", Localizer.GetString(SalesOrderColumnStringId.DebtorName), ColumnType.ChequeNo);
            masterTable.AddColumn("BranchCode", Localizer.GetString(SalesOrderColumnStringId.BranchCode), ColumnType.ChequeNo);
            masterTable.AddColumn("DisplayTerm", Localizer.GetString(SalesOrderColumnStringId.CreditTerm), ColumnType.ChequeNo);

            masterTable.AddColumn("SalesAgent", Localizer.GetString(SalesOrderColumnStringId.SalesAgent), ColumnType.ChequeNo);
            masterTable.AddColumn("CurrencyCode", Localizer.GetString(SalesOrderColumnStringId.CurrencyCode), ColumnType.ChequeNo);
            masterTable.AddColumn("CurrencyRate",Localizer.GetString(SalesOrderColumnStringId.CurrencyRate), ColumnType.Rate);
            masterTable.AddColumn("ToTaxCurrencyRate", Localizer.GetString(SalesOrderColumnStringId.ToTaxCurrencyRate), ColumnType.Rate);

            masterTable.AddColumn("InvAddr1", Localizer.GetString(SalesOrderColumnStringId.InvoiceAddress1), ColumnType.ChequeNo);
            masterTable.AddColumn("InvAddr2", Localizer.GetString(SalesOrderColumnStringId.InvoiceAddress2), ColumnType.ChequeNo);
            masterTable.AddColumn("InvAddr3", Localizer.GetString(SalesOrderColumnStringId.InvoiceAddress3), ColumnType.ChequeNo);
            masterTable.AddColumn("InvAddr4", Localizer.GetString(SalesOrderColumnStringId.InvoiceAddress4), ColumnType.ChequeNo);
            masterTable.AddColumn("Phone1", Localizer.GetString(SalesOrderColumnStringId.Phone1), ColumnType.ChequeNo);
            masterTable.AddColumn("Fax1", Localizer.GetString(SalesOrderColumnStringId.Fax1), ColumnType.ChequeNo);
            masterTable.AddColumn("Attention", Localizer.GetString(SalesOrderColumnStringId.Attention), ColumnType.ChequeNo);
            masterTable.AddColumn("DeliverAddr1", Localizer.GetString(SalesOrderColumnStringId.DeliveryAddress1), ColumnType.ChequeNo);
            masterTable.AddColumn("DeliverAddr2", Localizer.GetString(SalesOrderColumnStringId.DeliveryAddress2), ColumnType.ChequeNo);
            masterTable.AddColumn("DeliverAddr3", Localizer.GetString(SalesOrderColumnStringId.DeliveryAddress3), ColumnType.ChequeNo);
            masterTable.AddColumn("DeliverAddr4", Localizer.GetString(SalesOrderColumnStringId.DeliveryAddress4), ColumnType.ChequeNo);
            masterTable.AddColumn("DeliverPhone1", Localizer.GetString(SalesOrderColumnStringId.DeliveryPhone1), ColumnType.ChequeNo);
            masterTable.AddColumn("DeliverFax1", Localizer.GetString(SalesOrderColumnStringId.DeliveryFax1), ColumnType.ChequeNo);
            masterTable.AddColumn("DeliverContact", Localizer.GetString(SalesOrderColumnStringId.DeliveryContact), ColumnType.ChequeNo);

            masterTable.AddColumn("Footer1TaxType", Localizer.GetString(SalesOrderColumnStringId.Footer1TaxType), ColumnType.ChequeNo);
            masterTable.AddColumn("Footer1TaxRate", Localizer.GetString(SalesOrderColumnStringId.Footer1TaxRate), ColumnType.Percentage);
            masterTable.AddColumn("Footer1Param", Localizer.GetString(SalesOrderColumnStringId.Footer1Param), ColumnType.Amount);
            masterTable.AddColumn("Footer2TaxType", Localizer.GetString(SalesOrderColumnStringId.Footer2TaxType), ColumnType.ChequeNo);
            masterTable.AddColumn("Footer2TaxRate", Localizer.GetString(SalesOrderColumnStringId.Footer2TaxRate), ColumnType.Percentage);
            masterTable.AddColumn("Footer2Param", Localizer.GetString(SalesOrderColumnStringId.Footer2Param), ColumnType.Amount);
            masterTable.AddColumn("Footer3TaxType", Localizer.GetString(SalesOrderColumnStringId.Footer3TaxType), ColumnType.ChequeNo);
            masterTable.AddColumn("Footer3TaxRate", Localizer.GetString(SalesOrderColumnStringId.Footer3TaxRate), ColumnType.Percentage);
            masterTable.AddColumn("Footer3Param", Localizer.GetString(SalesOrderColumnStringId.Footer3Param), ColumnType.Amount);
            masterTable.AddColumn("Description", Localizer.GetString(SalesOrderColumnStringId.Description), ColumnType.ChequeNo);
            masterTable.AddColumn("Ref", Localizer.GetString(SalesOrderColumnStringId.Ref), ColumnType.ChequeNo);
            masterTable.AddColumn("RefDocNo", Localizer.GetString(SalesOrderColumnStringId.RefDocNo), ColumnType.ChequeNo);
            masterTable.AddColumn("SalesExemptionNo", Localizer.GetString(SalesOrderColumnStringId.SalesExemptionNo), ColumnType.ChequeNo);
            masterTable.AddColumn("SalesExemptionExpiryDate", Localizer.GetString(SalesOrderColumnStringId.SalesExemptionExpiryDate), ColumnType.Date_Time);
            masterTable.AddColumn("Transferable", Localizer.GetString(SalesOrderColumnStringId.Transferable), ColumnType.YesNo);
            masterTable.AddColumn("CalcDiscountOnUnitPrice", Localizer.GetString(SalesOrderColumnStringId.CalcDiscountOnUnitPrice), ColumnType.YesNo);
            masterTable.AddColumn("RoundingMethod", Localizer.GetString(SalesOrderColumnStringId.RoundingMethod), ColumnType.RoundingMethod);
            // Remark captions come from the remark names configured for "IV", not for "SO".
            RemarkNameEntity remarkName = RemarkName.Create(dbSetting).GetRemarkName("IV");
            masterTable.AddColumn("Remark1", remarkName.GetRemarkName(1), ColumnType.ChequeNo);
            masterTable.AddColumn("Remark2", remarkName.GetRemarkName(2), ColumnType.ChequeNo);
            masterTable.AddColumn("Remark3", remarkName.GetRemarkName(3), ColumnType.ChequeNo);
            masterTable.AddColumn("Remark4", remarkName.GetRemarkName(4), ColumnType.ChequeNo);

            // Detail auditing covers the Detail table only; package lines are not mapped.
            AuditColumnMap detailTable = new AuditColumnMap(Localizer.GetString(SalesOrderDetailColumnStringId.Detail), ds.Tables["Detail"]);
            detailTable.AddColumn("ItemCode", Localizer.GetString(SalesOrderDetailColumnStringId.ItemCode), ColumnType.ChequeNo, true);
            detailTable.AddColumn("UOM", Localizer.GetString(SalesOrderDetailColumnStringId.UOM), ColumnType.ChequeNo, true);
            detailTable.AddColumn("Description", Localizer.GetString(SalesOrderDetailColumnStringId.Description), ColumnType.ChequeNo);
            detailTable.AddColumn("Location", Localizer.GetString(SalesOrderDetailColumnStringId.Location), ColumnType.ChequeNo);
            detailTable.AddColumn("ProjNo", Localizer.GetString(SalesOrderDetailColumnStringId.ProjectNo), ColumnType.ChequeNo);
            detailTable.AddColumn("DeptNo", Localizer.GetString(SalesOrderDetailColumnStringId.DepartmentNo), ColumnType.ChequeNo);
            detailTable.AddColumn("DeliveryDate", Localizer.GetString(SalesOrderDetailColumnStringId.DeliveryDate), ColumnType.Date_Time);
            detailTable.AddColumn("EstimatedDeliveryDate", Localizer.GetString(SalesOrderDetailColumnStringId.EstimatedDeliveryDate), ColumnType.ChequeNo);
            detailTable.AddColumn("Qty", Localizer.GetString(SalesOrderDetailColumnStringId.Quantity), ColumnType.Qty);
            detailTable.AddColumn("FOCQty", Localizer.GetString(SalesOrderDetailColumnStringId.Quantity), ColumnType.Qty);
            detailTable.AddColumn("UnitPrice", Localizer.GetString(SalesOrderDetailColumnStringId.UnitCost), ColumnType.UnitPrice);
            detailTable.AddColumn("Discount", Localizer.GetString(SalesOrderDetailColumnStringId.Discount), ColumnType.ChequeNo);
            detailTable.AddColumn("TaxType", Localizer.GetString(SalesOrderDetailColumnStringId.TaxType), ColumnType.ChequeNo);
            detailTable.AddColumn("TaxRate", Localizer.GetString(SalesOrderDetailColumnStringId.TaxRate), ColumnType.Percentage);
            detailTable.AddColumn("SubTotal", Localizer.GetString(SalesOrderDetailColumnStringId.SubTotal), ColumnType.Amount);

            detailTable.AddColumn("Transferable", Localizer.GetString(SalesOrderDetailColumnStringId.Transferable), ColumnType.YesNo);
            detailTable.AddColumn("PrintOut", Localizer.GetString(SalesOrderDetailColumnStringId.Print), ColumnType.YesNo);

            detailTable.AddColumn("FromDocType", Localizer.GetString(SalesOrderDetailColumnStringId.FromDocType), ColumnType.ChequeNo);
            detailTable.AddColumn("FromDocNo", Localizer.GetString(SalesOrderDetailColumnStringId.FromDocNo), ColumnType.ChequeNo);
            detailTable.AddColumn("UserUOM", Localizer.GetString(SalesOrderDetailColumnStringId.UserUOM), ColumnType.ChequeNo);
            detailTable.AddColumn("SubQty", Localizer.GetString(SalesOrderDetailColumnStringId.PackageUnitQuantity), ColumnType.Qty);

            DocumentAuditTrail docLog = new DocumentAuditTrail(dbSetting, "SO");

            docLog.PostAuditLog(masterTable, detailTable, dbSetting, eventType);

            string auditLogOut = "";
            // Builds the same change description as text into auditLogOut so it can be attached to
            // the activity entry.
            docLog.BuildAuditLog(masterTable, detailTable, eventType, ref auditLogOut);
            long audDocKey;
            // A deleted DataRow throws when its current values are read, so the key of a deleted
            // master row is taken from its Original version.
            if (row.RowState == DataRowState.Deleted)
                audDocKey = Convert.ToInt64(row["DocKey", DataRowVersion.Original]);
            else
                audDocKey = Convert.ToInt64(row["DocKey"]);
            string logDesc = "";
            // New orders are always logged with the current DocNo.
            if (eventType == EventType.AddNew)
            {
                logDesc = Localizer.GetString(SalesOrderString.CreateNewSalesOrder, myUserAuthentication.LoginUserID, row["DocNo"].ToString());
                Activity.Log(myDBSetting, "SO", audDocKey, 0, logDesc, auditLogOut);
            }
            else if (eventType == EventType.Edit)
            {
                // An edit that produced no audit text, i.e. no tracked column changed, writes no
                // activity entry; otherwise the original DocNo is used, so a renumbered order is
                // logged under its old number.
                if (auditLogOut.Length > 0)
                {
                    logDesc = Localizer.GetString(SalesOrderString.UpdatedSalesOrder, myUserAuthentication.LoginUserID, row["DocNo", DataRowVersion.Original].ToString());
                    Activity.Log(myDBSetting, "SO", audDocKey, 0, logDesc, auditLogOut);
                }
            }
            else if (eventType == EventType.Delete)
            {
                // Deletions are always logged, using the original DocNo because the deleted row
                // has no current values.
                logDesc = Localizer.GetString(SalesOrderString.DeletedSalesOrder, myUserAuthentication.LoginUserID, row["DocNo", DataRowVersion.Original].ToString());
                Activity.Log(myDBSetting, "SO", audDocKey, 0, logDesc, auditLogOut);
            }
        }

        /// <summary>
        /// The base outstanding-listing advanced search does nothing.
        /// </summary>
        public virtual void OutStandingDocumentListingAdvanceSearch(SalesOrderAdvanceCriteria criteria, DataTable table, OutStandingPrintingOption outStandingPrintingOption, string checkEditColumnName)
        {
        }

        /// <summary>
        /// The base outstanding-listing basic search does nothing.
        /// </summary>
        public virtual void OutStandingDocumentListingBasicSearch(SalesOrderReportingCriteria criteria, DataTable table, string checkEditColumnName)
        {
        }
    }
}
