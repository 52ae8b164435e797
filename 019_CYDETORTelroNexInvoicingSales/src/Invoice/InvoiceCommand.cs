/*
 * Drives the invoice document. It creates, opens and steps through invoices and patches older
 * DataSet layouts. On save it pushes the Master, Detail, PackageDetail and SerialNoTrans tables
 * out to stock costing, a linked AR invoice with its GL details, an AR payment knock-off,
 * consignment, bonus points, price history, a reallocation journal and serial numbers. Most
 * posting methods read Master row 0 and post only when DocDate is on or after
 * FiscalYear.ActualDataStartDate and flags such as PostToStock, PostToGL or Cancelled allow it;
 * otherwise they remove what was posted before. PostToGL3 and DeleteFromGL fill two fields that
 * PostAuditLog later writes into the log text, so for those details to appear they must run first.
 * CheckGLTaxTransAudit and CheckRemovedGLTaxTransAudit rebuild the same AR records in memory,
 * without saving, so the user can confirm tax-transaction changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.ARAP.ARInvoice;
using CYDETOR.TelroNex.ARAP.ARInvoice.Exceptions;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.ARAP.ARPayment;
using CYDETOR.TelroNex.ARAP.ARPayment.Exceptions;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.Invoicing.Sales.SalesCommon;
using CYDETOR.Application;
using CYDETOR.TelroNex.Invoicing.Sales.SalesOrder;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.Invoice
{
    #region InvoiceCommand Class
    /// <summary>
    /// 	This the base class for all invoice command.
    /// 	To create a command, please use the Create method.
    /// </summary>
    public class InvoiceCommand : SalesWithStockCommonCommand
    {
        #region Constants

        /// <summary>
        /// The created DataTable's name that holds all data inside the data set retrieved through LoadAllMasterData()
        /// </summary>
        public const string FullTransferSOValueTableName = "FullTransferSOValue";

        /// <summary>
        /// Master command
        /// </summary>
        public const string myMasterCommandSQL = " Select IV.*, B.Outstanding, Branch.BranchName From IV LEFT OUTER JOIN ARInvoice B ON (IV.ReferDocKey=B.DocKey) LEFT OUTER JOIN Branch ON (IV.BranchCode = Branch.BranchCode) AND (IV.DebtorCode = Branch.AccNo) Where IV.DocKey = @DocKey ";

        /// <summary>
        /// Detail command
        /// </summary>
        public const string myDetailCommandSQL = " Select * From IVDTL Where DocKey = @DocKey AND ParentDtlKey is null";

        /// <summary>
        /// PackageDetailClone command
        /// </summary>
        public const string myPackageDetailCommandSQL = " Select * From IVDTL Where DocKey = @DocKey AND ParentDtlKey is not null";

        /// <summary>
        /// Load Master SQL Script
        /// </summary>
        public const string LoadMasterDataSQL = " SELECT IV.*, B.Outstanding FROM IV LEFT OUTER JOIN ARInvoice B ON (IV.ReferDocKey=B.DocKey) WHERE IV.DocNo= @DocNo";

        /// <summary>
        /// Load Detail SQL Script
        /// </summary>
        public const string LoadDetailDataSQL = " SELECT A.* FROM IVDTL A, IV B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo AND A.ParentDtlKey is null ORDER BY A.Seq";

        /// <summary>
        /// Load Detail SQL Script
        /// </summary>
        public const string LoadPackageDetailDataSQL = " SELECT A.* FROM IVDTL A, IV B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo AND A.ParentDtlKey is not null ORDER BY A.Seq";

        #endregion Constants

        #region Local Variable
        /// <summary>
        /// Asynchronous dataset update class, to update up to date data in the background for the current opened command instance.
        /// </summary>
        private static AsyncDataSetUpdate myDataSetUpdate;

        /// <summary>
        /// Held only for the CmdFormStartupSetting property. Nothing in this class reads it, so its
        /// value matters only to whoever sets and reads the property.
        /// </summary>
        private CmdFormStartupSetting myCmdFormStartupSetting;

        /// <summary>
        /// Cleared at the start of PostToGL3 and DeleteFromGL. Only DeleteFromGL fills it, with the
        /// DocNo of the AR invoice it is about to delete. PostAuditLog appends this number to a
        /// non-Add audit description, so the delete must run on the same command instance before
        /// the log is written.
        /// </summary>
        private string myDeletedARInvoiceDocNo = "";

        /// <summary>
        /// Starts as DBNull and is reset to DBNull by PostToGL3 and DeleteFromGL. PostToGL3 sets it
        /// only when it inserts a new AR invoice; DeleteFromGL sets it to the GL transaction of the
        /// invoice it removes. PostAuditLog reads it to add a GL transaction line to the
        /// description.
        /// </summary>
        private DBInt64 myGLTrxID = System.DBNull.Value;
        #endregion Local Variable

        #region Constructor
        /// <summary>
        /// Internal, so code outside the assembly must go through Create. The base constructor
        /// receives "IV" as the document type that this command works on.
        /// </summary>
        internal InvoiceCommand(DBSetting dbSetting)
            : base(dbSetting, "IV")
        {
        }
        #endregion Constructor

        #region Method

        /// <summary>
        /// Create an InvoiceCommand class corresponding to the inputted DBServerType
        /// </summary>
        /// <remarks>
        ///		<para>
        ///			This static method will look for the DBServerType of the dbSetting paramter, return the relevant
        ///			InvoiceCommand class.
        /// 	</para>
        /// </remarks>
        /// <returns>A corresponding InvoiceCommand class will be returned.</returns>
        public static InvoiceCommand Create(DBSetting dbSetting)
        {
            // The login check runs first, before the server type is examined, so it applies to
            // every call to Create.
            UserAuthentication.GetOrCreate(dbSetting).CheckHasLogined();

            InvoiceCommand command = null;
            // Only SQLServer yields a command, an InvoiceCommandSQL. Every other server type goes
            // to ThrowServerTypeNotSupportedException, and on that path the local command stays
            // null.
            if (dbSetting.ServerType == DBServerType.SQLServer)
            {
                command = new InvoiceCommandSQL(dbSetting);
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            return command;
        }

        /// <summary>
        /// An asynchronous dataset update class, to update up to date data in the background for the current opened command instance.
        /// </summary>
        public static AsyncDataSetUpdate DataSetUpdate
        {
            get
            {
                // The field is static, so the first access in the process creates the instance and
                // every InvoiceCommand after that shares the same object.
                if (myDataSetUpdate == null)
                {
                    myDataSetUpdate = new AsyncDataSetUpdate();
                }
                return myDataSetUpdate;
            }
        }

        /// <summary>
        /// Set and Get need to show Start Up Screen or not when clicking on “New” or “View” on this Invoice. 
        /// Normally, each depend form will create CmdFormStartupSetting class with default setting in form referencing variable declaration. 
        /// You can use this property to change the default setting during runtime.
        /// </summary>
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
        /// Names the settings file that the base class uses to store report options for invoices.
        /// </summary>
        protected override string GetReportOptionFilename()
        {
            return "InvoiceReportOption.setting";
        }

        /// <summary>
        /// Hook the base class calls to wrap a loaded or new DataSet in an Invoice document object.
        /// The action tells the document whether it is new, viewed or edited.
        /// </summary>
        protected override InvoicingDocument CreateDocument(DataSet newDataSet, Action action)
        {
            return new Invoice(this, newDataSet, action);
        }

        /// <summary>
        /// Brings a DataSet loaded from an older layout up to the columns and tables the invoice
        /// code reads. The base checks run first. Each step here only adds what is missing, so
        /// calling it again on a repaired set changes nothing.
        /// </summary>
        protected override void CheckAndFixDocumentStructure(DataSet ds)
        {
            base.CheckAndFixDocumentStructure(ds);
            DataTable masterTable = ds.Tables["Master"];
            // The FullTransferred table is built from QT, SO and DO sources for this invoice's
            // DocKey. It reads Master row 0 without checking, so an empty Master table throws
            // here.
            if (!ds.Tables.Contains("FullTransferred"))
            {
                DataTable fullTransferredTable = FullTransferHelper.GetFullTransferredTable(myDBSetting, "IV",
                    Convert.ToInt64(ds.Tables["Master"].Rows[0]["DocKey"]), new string[3] { "QT", "SO", "DO" });
                fullTransferredTable.TableName = "FullTransferred";
                ds.Tables.Add(fullTransferredTable);
            }
            // Migrates the member number. When MemberNo is missing it is added, the old
            // BonusPointAccNo value of row 0 is copied into it, and the old column is dropped.
            // With no rows, MemberNo is added and BonusPointAccNo stays.
            if (!masterTable.Columns.Contains("MemberNo"))
            {
                masterTable.Columns.Add("MemberNo", typeof(string));
                if (masterTable.Columns.Contains("BonusPointAccNo") && masterTable.Rows.Count > 0)
                {
                    masterTable.Rows[0]["MemberNo"] = masterTable.Rows[0]["BonusPointAccNo"];
                    masterTable.Columns.Remove("BonusPointAccNo");
                }
            }
            if (!masterTable.Columns.Contains("TaxDate"))
            {
                masterTable.Columns.Add("TaxDate", typeof(DateTime));
            }
            // Seeds IsRoundAdj only for row 0 and only when the column is new. A stored rounding
            // option of 2 gives "T", and any other value gives "F". PostFooterToGL later reads
            // this flag to decide whether to post RoundAdj.
            if (!masterTable.Columns.Contains("IsRoundAdj"))
            {
                masterTable.Columns.Add("IsRoundAdj", typeof(string));
                if (masterTable.Rows.Count > 0)
                {
                    int invoice5CentsRoundingOption = myDBReg.GetInt32(new TelroNex.RegistryID.Misc.Invoice5CentsRoundingOption());
                    masterTable.Rows[0]["IsRoundAdj"] = (invoice5CentsRoundingOption == 2 ? "T" : "F");
                }
            }

            DataTable detailTable = ds.Tables["Detail"];
            if (!detailTable.Columns.Contains("TaxPermitNo"))
            {
                detailTable.Columns.Add("TaxPermitNo", typeof(string));
            }
            if (!detailTable.Columns.Contains("TaxExportCountry"))
            {
                detailTable.Columns.Add("TaxExportCountry", typeof(string));
            }
            // TaxableAmt is new, so each live row starts with its SubTotal as the taxable amount.
            // Deleted rows are skipped because writing to a deleted DataRow throws.
            if (!detailTable.Columns.Contains("TaxableAmt"))
            {
                detailTable.Columns.Add("TaxableAmt", typeof(decimal));
                foreach (DataRow row in detailTable.Rows)
                {
                    if (row.RowState != DataRowState.Deleted)
                    {
                        row["TaxableAmt"] = row["SubTotal"];
                    }
                }
            }

            // Left DBNull for every existing row. Unlike TaxableAmt, no value is copied in.
            if (!detailTable.Columns.Contains("TaxAdjustment"))
            {
                detailTable.Columns.Add("TaxAdjustment", typeof(decimal));
            }
        }

        /// <summary>
        /// To load all data without filtering the result set. This method is used internally by 
        /// LoadAllMasterData query utility.
        /// Only the Master table schema will be retrieved if <paramref name="isLoadSchema"></paramref> is specified
        /// as true.
        /// </summary>
        /// <returns> All data in rows</returns>
        public virtual DataTable LoadAllMasterData(string ColumnName, bool isLoadSchema)
        {
            // Returns null in this class. The method is virtual, so a command type returned by
            // Create can supply the real query. Callers must handle null when no override is
            // present.
            return null;
        }

        /// <summary>
        /// To load all the Master table data and Master table schema.
        /// This method is used when view unposted Invoice documents.
        /// </summary>
        /// <returns>A DataSet containing Master table</returns>
        public virtual DataSet LoadUnpostedMasterData(string columnName)
        {
            // Returns null here. It is virtual like LoadAllMasterData, and callers get no DataSet
            // unless a derived command overrides it.
            return null;
        }

        /// <summary>
        /// Perform master data basic search
        /// </summary>
        public virtual void BasicSearch(InvoiceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        /// <summary>
        /// Perform master data advanced search
        /// </summary>
        public virtual void AdvancedSearch(InvoiceAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        /// <summary>
        /// To load transfer data from other document.
        /// </summary>
        /// <param name="debtorCode">DebtorCode</param>
        /// <param name="sqlCmdText">Document SQL command</param>
        /// <returns>DataTable</returns>
        internal virtual DataTable LoadTransferDataFromOther(string debtorCode, string sqlCmdText)
        {
            // Returns null here. The debtor code and SQL text are passed for a derived command to
            // build the transfer list from another document.
            return null;
        }

        /// <summary>
        /// Returns null in this class. It is virtual and is meant to be overridden with the query
        /// for value transfers from sales orders.
        /// </summary>
        internal virtual DataTable LoadTransferByValueFromSO(string debtorCode)
        {
            return null;
        }

        /// <summary>
        /// Returns null in this class. The single DataRow for the given docKey comes only from an
        /// override.
        /// </summary>
        internal virtual DataRow LoadYourPONO_YouPODate_DeliveryDate_WhenValueTransfer(long docKey)
        {
            return null;
        }

        /// <summary>
        ///  Save the Invoice.
        /// </summary>
        /// <param name="invoice">The Invoice.</param>
        internal virtual void SaveData(Invoice invoice)
        {
        }

        /// <summary>
        /// Returns null here. The price-history rows for a document key and type come only from an
        /// override.
        /// </summary>
        internal virtual DataTable LoadIpHist(long docKey, string docType)
        {
            return null;
        }

        /// <summary>
        /// Returns null here. A derived command supplies the value-transferred sales order rows for
        /// the given invoice key.
        /// </summary>
        internal virtual DataTable QueryValueTransferedSOToIV(long docKey)
        {
            return null;
        }

        /// <summary>
        /// Fills the TransferFrom and TransferFromDetail columns of cmdTable by running six queries
        /// through UpdateTransferFrom: one document-level and one line-level query for each source
        /// type QT, SO and DO. The method does nothing unless both columns exist. Every query binds
        /// docKey to its single "?" parameter and passes closeConn false.
        /// </summary>
        internal void GenerateTransferFromForOneDocument(DataTable cmdTable, long docKey)
        {
            if (cmdTable.Columns.Contains("TransferFrom") && cmdTable.Columns.Contains("TransferFromDetail"))
            {
                #region QT
                #region All-in QT To IV
                StringBuilder sqlCmd = new StringBuilder();
                sqlCmd.Append("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey ");
                sqlCmd.Append("FROM QT A WHERE A.ToDocType='IV' ");
                sqlCmd.Append("AND A.ToDocKey=? ");
                sqlCmd.Append("ORDER BY A.ToDocKey");
                DataTable transferTable = myDBSetting.GetDataTable(sqlCmd.ToString(), /*closeConn*/false, docKey);
                UpdateTransferFrom(cmdTable, transferTable, "QT");
                #endregion
                #region All-in QT To IVDTL
                // Line-level transfer: QT lines linked to this invoice's IVDTL rows through
                // FromDocDtlKey. Only rows with no FullTransferOption and FromDocType 'QT' count,
                // and the quotation must not be cancelled. DISTINCT reduces many linked lines to
                // one row per source document.
                sqlCmd = new StringBuilder();
                sqlCmd.Append("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey ");
                sqlCmd.Append("FROM QT A, QTDTL B, IVDTL C ");
                sqlCmd.Append("WHERE A.Cancelled='F' ");
                sqlCmd.Append("AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey ");
                sqlCmd.Append("AND C.FullTransferOption IS NULL AND C.FromDocType='QT' ");
                sqlCmd.Append("AND C.DocKey=? ");
                sqlCmd.Append("ORDER BY C.DocKey");
                transferTable = myDBSetting.GetDataTable(sqlCmd.ToString(), /*closeConn*/false, docKey);
                UpdateTransferFrom(cmdTable, transferTable, "QT");
                #endregion
                #endregion
                #region SO
                #region All-in SO To IV
                // Same document-level query as for QT, now against SO headers, tagged "SO" when
                // handed to UpdateTransferFrom.
                sqlCmd = new StringBuilder();
                sqlCmd.Append("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey ");
                sqlCmd.Append("FROM SO A WHERE A.ToDocType='IV' ");
                sqlCmd.Append("AND A.ToDocKey=? ");
                sqlCmd.Append("ORDER BY A.ToDocKey");
                transferTable = myDBSetting.GetDataTable(sqlCmd.ToString(), /*closeConn*/false, docKey);
                UpdateTransferFrom(cmdTable, transferTable, "SO");
                #endregion
                #region All-In SO To IVDTL
                // Same line-level query as for QT, now joining SO, SODTL and IVDTL with
                // FromDocType 'SO'.
                sqlCmd = new StringBuilder();
                sqlCmd.Append("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey ");
                sqlCmd.Append("FROM SO A, SODTL B, IVDTL C ");
                sqlCmd.Append("WHERE A.Cancelled='F' ");
                sqlCmd.Append("AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey ");
                sqlCmd.Append("AND C.FullTransferOption IS NULL AND C.FromDocType='SO' ");
                sqlCmd.Append("AND C.DocKey=? ");
                sqlCmd.Append("ORDER BY C.DocKey");
                transferTable = myDBSetting.GetDataTable(sqlCmd.ToString(), /*closeConn*/false, docKey);
                UpdateTransferFrom(cmdTable, transferTable, "SO");
                #endregion
                #endregion
                #region DO
                #region All-in DO To IV
                // Same document-level query against DO headers, tagged "DO".
                sqlCmd = new StringBuilder();
                sqlCmd.Append("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey ");
                sqlCmd.Append("FROM DO A WHERE A.ToDocType='IV' ");
                sqlCmd.Append("AND A.ToDocKey=? ");
                sqlCmd.Append("ORDER BY A.ToDocKey");
                transferTable = myDBSetting.GetDataTable(sqlCmd.ToString(), /*closeConn*/false, docKey);
                UpdateTransferFrom(cmdTable, transferTable, "DO");
                #endregion
                #region All-In DO To IVDTL
                // Same line-level query joining DO, DODTL and IVDTL with FromDocType 'DO'. This is
                // the last of the six passes.
                sqlCmd = new StringBuilder();
                sqlCmd.Append("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey ");
                sqlCmd.Append("FROM DO A, DODTL B, IVDTL C ");
                sqlCmd.Append("WHERE A.Cancelled='F' ");
                sqlCmd.Append("AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey ");
                sqlCmd.Append("AND C.FullTransferOption IS NULL AND C.FromDocType='DO' ");
                sqlCmd.Append("AND C.DocKey=? ");
                sqlCmd.Append("ORDER BY C.DocKey");
                transferTable = myDBSetting.GetDataTable(sqlCmd.ToString(), /*closeConn*/false, docKey);
                UpdateTransferFrom(cmdTable, transferTable, "DO");
                #endregion
                #endregion
            }
        }

        /// <summary>
        /// Returns true when any CNDTL row names this invoice line's DtlKey as its FromDocDtlKey.
        /// The COUNT is unboxed as an int.
        /// </summary>
        public bool IsPartialTransferToCN(long dtlKey)
        {
            object result = myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM IVDTL WHERE DtlKey = ? AND DtlKey IN (SELECT FromDocDtlKey FROM CNDTL)", dtlKey);
            return (int)result > 0;
        }

        /// <summary>
        /// Check the payment over payment or not.
        /// </summary>
        /// <param name="ds">The dataset.</param>
        /// <param name="arPayment">AR Payment If You Have.</param>
        /// <param name="dbSetting">DB Setting.</param>
        /// <returns>TRUE/FALSE</returns>
        public bool CheckPaymentOverPay(DataSet ds, ARPaymentEntity arPayment, DBSetting dbSetting)
        {
            // The result is true when FinalTotal is below the add-on payment plus the AR invoice's
            // existing PaymentAmt, after the invoice's own sales payment is taken off. Example:
            // FinalTotal 100, AR PaymentAmt 30, own payment 30, so the outstanding value is 0. An
            // add-on of 120 returns true; an add-on of 80 returns false.
            if (ds == null)
            {
                throw new System.ArgumentNullException();
            }
            DataTable detailTable = ds.Tables["Detail"];
            DataRow masterRow = ds.Tables["Master"].Rows[0];
            decimal outstanding = 0;
            decimal paymentAmt = 0;

            // Any failure here leaves outstanding at 0: a DBNull or bad ReferDocKey, or a lookup
            // that throws. The check then goes on with only the add-on amount.
            try
            {
                long referDocKey = Convert.ToInt64(masterRow["ReferDocKey"]);
                ARInvoiceEntity arInvoice = ARInvoiceDataAccess.Create(dbSetting).GetARInvoice(referDocKey);
                if (arInvoice != null)
                {
                    outstanding = arInvoice.PaymentAmt;
                }
            }
            catch (System.Exception)
            {
            }

            if (arPayment != null)
            {
                paymentAmt = arPayment.PaymentAmt; //Add-On Payment Amount
            }

            // Removes the invoice's own sales payment from the amount found on the AR invoice,
            // never going below 0. Example: outstanding 30 and own payment 50 gives 0. Errors are
            // swallowed, as with the lookup above.
            try
            {
                SalesPayment newSalesPayment = SalesPayment.Get(Convert.ToInt64(masterRow["ReferPaymentDocKey"]), dbSetting);
                if (newSalesPayment != null)
                {
                    if (newSalesPayment.PaymentAmt > outstanding)
                    {
                        outstanding = 0;
                    }
                    else
                    {
                        //Get Overpayment of Invoice Only
                        outstanding -= newSalesPayment.PaymentAmt;
                    }
                }
            }
            catch (System.Exception)
            {
            }

            // Using >= means a payment that exactly matches FinalTotal is not counted as an
            // overpayment.
            if (Convert.ToDecimal(masterRow["FinalTotal"]) >= (paymentAmt + outstanding))
                return false;

            return true;
        }

        /// <summary>
        /// To add a new Invoice.
        /// </summary>
        /// <returns>The new Invoice.</returns>
        public Invoice AddNew()
        {
            // The DataSet returned for key -1 serves as the empty shell for a new invoice. A
            // single Master row is initialised and added before the Invoice object wraps the set.
            DataSet ds = LoadData(-1);
            DataRow masterRow = ds.Tables["Master"].NewRow();
            InitNewMasterRow(masterRow);
            ds.Tables["Master"].Rows.Add(masterRow);

            Invoice newInstance = new Invoice(this, ds, Action.New);

            InvoiceEventArgs args = new InvoiceEventArgs(newInstance);
            // The OnNewDocument script hook runs after the master row is in the table and the
            // Invoice exists, so script code sees the defaults from InitNewMasterRow and can
            // change them.
            newInstance.ScriptObject.RunMethod("OnNewDocument", new System.Type[] { args.GetType() }, new object[] { args });

            return newInstance;
        }

        /// <summary>
        /// To add a new Invoice.
        /// </summary>
        /// <returns>The new Invoice.</returns>
        [Obsolete("Use AddNew() method.")]
        public Invoice AddNewMasterRow()
        {
            // Kept for old callers; it does exactly what AddNew does.
            return AddNew();
        }

        /// <summary>
        /// Adds the invoice defaults on top of the base ones, inside one BeginEdit/EndEdit pair.
        /// Description comes from the last-saved registry value. Transferable is always "T".
        /// PostToStock and PostToGL follow the invoice system option policy.
        /// ReallocatePurchaseByProject follows its registry flag.
        /// </summary>
        protected override void InitNewMasterRow(DataRow row)
        {
            base.InitNewMasterRow(row);
            row.BeginEdit();
            row["Description"] = myDBReg.GetString(new TelroNex.RegistryID.LastSavedDescriptionID.InvoiceDescriptionID());
            row["Transferable"] = Convert.BooleanToText(true);
            row["PostToStock"] = Convert.BooleanToText(SystemOptionPolicy.GetOrCreate(myDBSetting).InvoiceSystemOptionPolicy.PostToStock);
            row["PostToGL"] = Convert.BooleanToText(SystemOptionPolicy.GetOrCreate(myDBSetting).InvoiceSystemOptionPolicy.PostToGL);
            row["ReallocatePurchaseByProject"] = Convert.BooleanToText(myDBReg.GetBoolean(new TelroNex.RegistryID.Misc.ReallocatePurchaseByProject()));
            row.EndEdit();
        }

        /// <summary>
        /// To view a Invoice with specified DocKey.
        /// </summary>
        /// <param name="docKey">DocKey.</param>
        /// <returns>The loaded instance.</returns>
        public Invoice View(long docKey)
        {
            // The base returns a general document; the "as" cast turns it into an Invoice, giving
            // null instead of throwing if the type does not match.
            return base.View(docKey) as Invoice;
        }

        /// <summary>
        /// To view a Invoice with specified Doc No.
        /// </summary>
        /// <param name="docNo">Doc No.</param>
        /// <returns>The loaded instance.</returns>
        public Invoice View(string docNo)
        {
            return base.View(docNo) as Invoice;
        }

        /// <summary>
        /// To edit a Invoice with specified DocKey.
        /// </summary>
        /// <param name="docKey">DocKey.</param>
        /// <returns>The loaded instance.</returns>
        public Invoice Edit(long docKey)
        {
            return base.Edit(docKey) as Invoice;
        }

        /// <summary>
        /// To edit a Invoice with specified Doc No.
        /// </summary>
        /// <param name="docNo">Doc No.</param>
        /// <returns>The loaded instance.</returns>
        public Invoice Edit(string docNo)
        {
            return base.Edit(docNo) as Invoice;
        }

        /// <summary>
        /// To view the first instance of the opened user's group.
        /// </summary>
        /// <returns>The first Invoice, null is returned if there is none.</returns>
        public Invoice ViewFirst()
        {
            // LoadFirst returns a negative key when the user's group has no invoices, and that
            // case returns null without calling View. The same pattern holds for ViewLast,
            // ViewNext and ViewPrev.
            long firstDocKey = LoadFirst();
            if (firstDocKey < 0)
            {
                return null;
            }
            return View(firstDocKey);
        }

        /// <summary>
        /// To view the last instance of the opened user's group.
        /// </summary>
        /// <returns>The last Invoice, null is returned if there is none.</returns>
        public Invoice ViewLast()
        {
            long lastDocKey = LoadLast();
            if (lastDocKey < 0)
            {
                return null;
            }
            return View(lastDocKey);
        }

        /// <summary>
        /// To view a document's next instance.
        /// </summary>
        /// <returns>The next Invoice, null is returned if there is none.</returns>
        public Invoice ViewNext(string docNo)
        {
            // LoadNext finds the document after docNo. A negative key means there is no next
            // document.
            long nextDocKey = LoadNext(docNo);
            if (nextDocKey < 0)
            {
                return null;
            }
            return View(nextDocKey);
        }

        /// <summary>
        /// To view a document's previous instance.
        /// </summary>
        /// <returns>The previous Invoice, null is returned if there is none.</returns>
        public Invoice ViewPrev(string docNo)
        {
            // LoadPrev finds the document before docNo. A negative key returns null.
            long prevDocKey = LoadPrev(docNo);
            if (prevDocKey < 0)
            {
                return null;
            }
            return View(prevDocKey);
        }

        /// <summary>
        /// Posts stock-out movements and fills the cost columns. Posting happens only when DocDate
        /// is on or after the data start date, the invoice is not cancelled and PostToStock is "T";
        /// otherwise any earlier costing is removed. Order matters: lines and package children go
        /// into one StockTrans and are submitted, then the costs are read back into LocalTotalCost
        /// and LocalFOCTotalCost. Serial-number costs may override them, and the master total is
        /// summed last.
        /// </summary>
        protected void PostToStockCosting(DataSet ds, DBSetting dbSetting, Invoice invoice)
        {
            DataTable detailTable = ds.Tables["Detail"];
            DataTable masterTable = ds.Tables["Master"];
            DataTable packageTable = ds.Tables["PackageDetail"];
            DataRow masterRow = masterTable.Rows[0];
            DateTime docDate = Convert.ToDateTime(masterRow["DocDate"]);
            long dockey = Convert.ToInt64(masterRow["DocKey"]);
            bool valid = (docDate >= FiscalYear.ActualDataStartDate);
            bool cancelled = (Convert.TextToBoolean(masterRow["Cancelled"]) == true);
            bool postToStock = (Convert.TextToBoolean(masterRow["PostToStock"]) == true);
            if (valid && !cancelled && postToStock)
            {
                // Two posting modes. Without the advanced multi-UOM licence, and with a nonzero
                // Rate, quantities go out in the item's base UOM using SmallestQty plus FOCQty.
                // Otherwise they go out in the line's UOM, with a separate FOC entry in some
                // cases.
                bool enableAdvancedMultiUOMLicense = LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController.AdvancedMultiUOM.Enable;

                StockTrans stockTrans = new StockTrans(dbSetting, "IV", dockey);

                StockHelper helper = StockHelper.Create(dbSetting);
                string doType = "DO";

                // Picks lines that have an item and some quantity, in Seq order. The same array is
                // reused for the cost pass and the total pass below, so all three passes see the
                // same lines.
                DataRow[] detailRows = detailTable.Select("ItemCode IS NOT NULL AND (Qty <> 0 OR FocQty <> 0)", "Seq");
                foreach (DataRow detailRow in detailRows)
                {
                    // For lines transferred from a delivery order, the DO header's PostToStock is
                    // checked through the source line. If it is "T", or no such line is found,
                    // this invoice line adds no stock entry.
                    if (detailRow["FromDocType"].ToString() == doType)
                    {
                        object result = dbSetting.ExecuteScalar("SELECT PostToStock FROM DO A, DODTL B WHERE A.DocKey=B.DocKey AND B.DtlKey=?", Convert.ToInt64(detailRow["FromDocDtlKey"]));
                        if (result == null || Convert.TextToBoolean(result) == true)
                        {
                            //ignore postToStock
                            continue;
                        }
                    }

                    // A line-level PostToStockDate, when present, replaces DocDate as the date of
                    // the stock movement.
                    DateTime postToStockDate = docDate;
                    if (detailRow["PostToStockDate"] != System.DBNull.Value)
                        postToStockDate = Convert.ToDateTime(detailRow["PostToStockDate"]);

                    decimal rate = Convert.ToDecimal(detailRow["Rate"]);
                    if ((!enableAdvancedMultiUOMLicense) && rate != 0)
                    {
                        string itemCode = detailRow["ItemCode"].ToString();
                        string uom = helper.GetBaseUOM(detailRow["ItemCode"].ToString());
                        // Quantity in the base UOM is FOC plus smallest-unit quantity, each
                        // rounded. A unit cost is worked out only for negative quantities.
                        // Example: -2 units with LocalTotalCost 30 and LocalFOCTotalCost 10 gives
                        // unit cost 40 / -2 = -20 and a posted quantity of +2. Positive quantities
                        // are sent with cost 0.
                        decimal baseDocumentQty = myDecimalSetting.RoundQuantity(detailRow["FOCQty"]) + myDecimalSetting.RoundQuantity(detailRow["SmallestQty"]);
                        if (baseDocumentQty != 0)
                        {
                            decimal unitCost = 0;
                            if (baseDocumentQty < 0)
                            {
                                unitCost = (Convert.ToDecimal(detailRow["LocalTotalCost"])
                                        + Convert.ToDecimal(detailRow["LocalFOCTotalCost"])) / baseDocumentQty;
                            }
                            // The entry is keyed by DtlKey and the quantity is negated, so a
                            // positive invoice quantity is recorded as stock going out.
                            stockTrans.Add(
                                 Convert.ToInt64(detailRow["DtlKey"]),
                                 itemCode,
                                 uom,
                                 detailRow["Location"].ToString(),
                                 detailRow["BatchNo"],
                                 detailRow["ProjNo"],
                                 detailRow["DeptNo"],
                                 postToStockDate,
                                 -baseDocumentQty,
                                 unitCost,
                                 0
                             );
                        }
                    }
                    else
                    {
                        decimal focQty = Convert.ToDecimal(detailRow["FOCQty"]);
                        decimal qty = Convert.ToDecimal(detailRow["Qty"]);
                        // With FOC and a Rate other than 1, FOC and sold quantities are posted as
                        // two entries. FOC goes under FOCDtlKey in the base UOM and the sold
                        // quantity goes under DtlKey in the line UOM. The separate FOCDtlKey is
                        // what the cost pass later reads for LocalFOCTotalCost.
                        if (focQty != 0 && rate != 1) //AMU Simple FOC
                        {
                            string baseUOM = helper.GetBaseUOM(detailRow["ItemCode"].ToString());

                            decimal focUnitCost = 0;
                            decimal unitCost = 0;
                            if (focQty < 0)
                            {
                                focUnitCost = Convert.ToDecimal(detailRow["LocalFOCTotalCost"]) / focQty;
                            }
                            if (qty < 0)
                            {
                                unitCost = Convert.ToDecimal(detailRow["LocalTotalCost"]) / qty;
                            }

                            stockTrans.Add(
                                 Convert.ToInt64(detailRow["FOCDtlKey"]),
                                 detailRow["ItemCode"].ToString(),
                                 baseUOM,
                                 detailRow["Location"].ToString(),
                                 detailRow["BatchNo"],
                                 detailRow["ProjNo"],
                                 detailRow["DeptNo"],
                                 postToStockDate,
                                 -focQty,
                                 focUnitCost,
                                 0
                             );

                            stockTrans.Add(
                                 Convert.ToInt64(detailRow["DtlKey"]),
                                 detailRow["ItemCode"].ToString(),
                                 detailRow["UOM"].ToString(),
                                 detailRow["Location"].ToString(),
                                 detailRow["BatchNo"],
                                 detailRow["ProjNo"],
                                 detailRow["DeptNo"],
                                 postToStockDate,
                                 -qty,
                                 unitCost,
                                 0
                             );
                        }
                        else
                        {
                            // Otherwise FOC and sold quantities go out as one entry under DtlKey.
                            // Example: Qty 3 and FOC 1 post -4. Because no FOCDtlKey entry exists,
                            // the cost pass finds no FOC cost and splits the total by proportion.
                            decimal tQty = focQty + qty;
                            if (tQty != 0)
                            {
                                decimal unitCost = 0;
                                if (tQty < 0)
                                {
                                    unitCost = Convert.ToDecimal(detailRow["LocalTotalCost"]) / tQty;
                                }
                                
                                stockTrans.Add(
                                     Convert.ToInt64(detailRow["DtlKey"]),
                                     detailRow["ItemCode"].ToString(),
                                     detailRow["UOM"].ToString(),
                                     detailRow["Location"].ToString(),
                                     detailRow["BatchNo"],
                                     detailRow["ProjNo"],
                                     detailRow["DeptNo"],
                                     postToStockDate,
                                     -tQty,
                                     unitCost,
                                     0
                                 );
                            }
                        }
                    }
                }

                // Package lines have no ItemCode but do have a PackageDocKey. Their stock moves
                // through the child rows in PackageDetail that are linked by ParentDtlKey. The
                // same DO check applies to the parent line.
                DataRow[] packageRows = detailTable.Select("ItemCode IS NULL AND (Qty <> 0 OR FocQty <> 0) AND PackageDocKey is not null", "Seq");
                foreach (DataRow packageRow in packageRows)
                {
                    if (packageRow["FromDocType"].ToString() == doType)
                    {
                        object result = dbSetting.ExecuteScalar("SELECT PostToStock FROM DO A, DODTL B WHERE A.DocKey=B.DocKey AND B.DtlKey=?", Convert.ToInt64(packageRow["FromDocDtlKey"]));
                        if (result == null || Convert.TextToBoolean(result) == true)
                        {
                            //ignore postToStock
                            continue;
                        }
                    }

                    DateTime postToStockDate = docDate;
                    if (packageRow["PostToStockDate"] != System.DBNull.Value)
                        postToStockDate = Convert.ToDateTime(packageRow["PostToStockDate"]);

                    // Children with an item and a nonzero quantity are posted. Location, ProjNo
                    // and DeptNo come from the parent package line, while BatchNo comes from each
                    // child.
                    foreach (DataRow childRow in packageTable.Select(string.Format("ParentDtlKey = {0} AND ItemCode IS NOT NULL AND Qty <> 0", packageRow["DtlKey"].ToString()), "Seq"))
                    {
                        decimal rate = Convert.ToDecimal(childRow["Rate"]);
                        if ((!enableAdvancedMultiUOMLicense) && rate != 0)
                        {
                            decimal smallestQty = myDecimalSetting.RoundQuantity(childRow["SmallestQty"]);
                            decimal unitCost = 0;
                            string itemCode = childRow["ItemCode"].ToString();
                            string uom = helper.GetBaseUOM(itemCode);
                            if (smallestQty < 0)
                            {
                                // For a negative child quantity, the unit cost is the parent
                                // package's total and FOC cost divided by the child's smallest
                                // quantity.
                                unitCost = (Convert.ToDecimal(packageRow["LocalTotalCost"])
                                        + Convert.ToDecimal(packageRow["LocalFOCTotalCost"])) / smallestQty;
                            }
                            stockTrans.Add(
                                 Convert.ToInt64(childRow["DtlKey"]),
                                 itemCode,
                                 uom,
                                 packageRow["Location"].ToString(),
                                 childRow["BatchNo"],
                                 packageRow["ProjNo"],
                                 packageRow["DeptNo"],
                                 postToStockDate,
                                 -smallestQty,
                                 unitCost,
                                 0
                             );
                        }
                        else
                        {
                            decimal qty = myDecimalSetting.RoundQuantity(childRow["Qty"]);
                            decimal unitCost = 0;
                            if (qty < 0)
                            {
                                unitCost = Convert.ToDecimal(packageRow["LocalTotalCost"]) / qty;
                            }
                            stockTrans.Add(
                                    Convert.ToInt64(childRow["DtlKey"]),
                                    childRow["ItemCode"].ToString(),
                                    childRow["UOM"].ToString(),
                                    packageRow["Location"].ToString(),
                                    childRow["BatchNo"],
                                    packageRow["ProjNo"],
                                    packageRow["DeptNo"],
                                    postToStockDate,
                                    -qty,
                                    unitCost,
                                    0
                               );
                        }
                    }

                }

                // All entries gathered above are submitted together. Each GetTotalCost read below
                // depends on this call having run.
                StockCosting.Create(dbSetting).Add(stockTrans);

                // Second pass over the same lines. The DO check is queried again so that lines
                // skipped when posting also get no cost written.
                foreach (DataRow detailRow in detailRows)
                {
                    bool valid1 = true;
                    long detailDockey = Convert.ToInt64(detailRow["DocKey"]);
                    if (detailRow["FromDocType"].ToString() == doType)
                    {
                        object result = dbSetting.ExecuteScalar("SELECT PostToStock FROM DO A, DODTL B WHERE A.DocKey=B.DocKey AND B.DtlKey=?", Convert.ToInt64(detailRow["FromDocDtlKey"]));
                        if (result == null || Convert.TextToBoolean(result) == true)
                        {
                            //ignore postToStock
                            valid1 = false;
                        }
                    }
                    if (valid1)
                    {
                        // Stock-controlled items take their cost from the costing results.
                        // Non-stock items are priced from the item cost instead.
                        if (InvoicingHelper.IsStockControlItem(dbSetting, detailRow["ItemCode"].ToString()))
                        {
                            #region Calculate the costing by stock transaction
                            bool dataNotFound = false;
                            decimal totalLocalTotalCost = 0;
                            decimal totalLocalFOCTotalCost = 0;

                            //Query Focing FromStockTrans, calculate the localFOCTotalCost
                            if (Convert.ToDecimal(detailRow["FOCQty"]) != 0)
                            {
                                // The FOC cost is read under FOCDtlKey and stored negated, because
                                // the entry was posted with a negated quantity. If no entry exists
                                // for that key, dataNotFound triggers the proportional split
                                // below.
                                long docKey1 = Convert.ToInt64(detailRow["FOCDtlKey"]);
                                if (stockTrans.GetTotalCost(docKey1, ref totalLocalFOCTotalCost))
                                {
                                    detailRow["LocalFOCTotalCost"] = -myDecimalSetting.RoundCost(totalLocalFOCTotalCost);
                                }
                                else
                                {
                                    dataNotFound = true;
                                }
                            }

                            //Query Main FromStockTrans, calculate the localTotalCost
                            long dtlKey = Convert.ToInt64(detailRow["DtlKey"]);
                            // The main cost is read under DtlKey and negated. If no entry is
                            // found, both cost columns are left as they were.
                            if (stockTrans.GetTotalCost(dtlKey, ref totalLocalTotalCost))
                            {
                                totalLocalTotalCost = -totalLocalTotalCost;
                                decimal qty = Convert.ToDecimal(detailRow["SmallestQty"]);

                                //If quantity <= 0 & FocQty <> 0 , proportionately get the FOC
                                if (dataNotFound)
                                {
                                    // Splits the combined cost by quantity. Example: SmallestQty
                                    // 3, FocQty 1 and cost 40 give FOC 10 and main 30. If
                                    // SmallestQty is negative, only the FOC share is written and
                                    // LocalTotalCost keeps its old value.
                                    decimal FOCQty = Convert.ToDecimal(detailRow["FocQty"]);
                                    decimal sumQty = qty + FOCQty;
                                    decimal proportionateAmt = 0;
                                    if (sumQty != 0)
                                    {
                                        proportionateAmt = myDecimalSetting.RoundCost((FOCQty / sumQty) * totalLocalTotalCost);
                                    }
                                    detailRow["LocalFOCTotalCost"] = proportionateAmt;
                                    //newQty >= 0, no proportionately, otherwise, the main would be minus
                                    if (qty >= 0)
                                        detailRow["LocalTotalCost"] = totalLocalTotalCost - proportionateAmt;
                                }
                                else if (qty >= 0)
                                {
                                    // With no FOC split and a quantity of 0 or more, the whole
                                    // rounded cost goes to LocalTotalCost. Negative quantities
                                    // keep their old LocalTotalCost.
                                    detailRow["LocalTotalCost"] = myDecimalSetting.RoundCost(totalLocalTotalCost);
                                }
                            }
                            #endregion
                        }
                        else //Recalculate Non-Stock Item local cost.
                        {
                            // Non-stock items use the item cost for the line's UOM. LocalTotalCost
                            // is filled only when it is DBNull, so a value already present is
                            // kept. LocalFOCTotalCost is always recomputed as cost times FOCQty.
                            decimal basicCost = InvoicingHelper.GetItemCost(dbSetting, detailRow["ItemCode"].ToString(), detailRow["Uom"].ToString());
                            if (detailRow["LocalTotalCost"] == System.DBNull.Value)
                            {
                                detailRow["LocalTotalCost"] = myDecimalSetting.RoundCost(basicCost * Convert.ToDecimal(detailRow["Qty"]));
                            }
                            detailRow["LocalFOCTotalCost"] = myDecimalSetting.RoundCost(basicCost * Convert.ToDecimal(detailRow["FOCQty"]));
                        }
                    }
                }

                // Recomputes each package line's LocalTotalCost as the sum of its children.
                // Stock-controlled children use their costing result, non-stock children use item
                // cost times Qty, and rows without an item add their existing LocalTotalCost.
                foreach (DataRow packageRow in packageRows)
                {
                    bool valid1 = true;
                    long packageDetailDockey = Convert.ToInt64(packageRow["DocKey"]);
                    if (packageRow["FromDocType"].ToString() == doType)
                    {
                        object result = dbSetting.ExecuteScalar("SELECT PostToStock FROM DO A, DODTL B WHERE A.DocKey=B.DocKey AND B.DtlKey=?", Convert.ToInt64(packageRow["FromDocDtlKey"]));
                        if (result == null || Convert.TextToBoolean(result) == true)
                        {
                            //ignore postToStock
                            valid1 = false;
                        }
                    }
                    if (valid1)
                    {
                        myDecimalSetting.RoundQuantity(packageRow["Qty"]);
                        DataRow[] packageDetailRows = packageTable.Select("ParentDtlKey = " + packageRow["DtlKey"].ToString());
                        decimal packageLocalTotalCost = 0;
                        foreach (DataRow packageDetailRow in packageDetailRows)
                        {
                            if (packageDetailRow["ItemCode"] != System.DBNull.Value)
                            {
                                if (InvoicingHelper.IsStockControlItem(dbSetting, packageDetailRow["ItemCode"].ToString()))
                                {
                                    decimal msTotalCost = 0;
                                    //Query Main dtlKey
                                    {
                                        long dtlKey = Convert.ToInt64(packageDetailRow["DtlKey"]);
                                        // A child with no costing entry, for example one whose
                                        // quantity was 0 and so was not posted, adds nothing and
                                        // keeps its old LocalTotalCost.
                                        if (stockTrans.GetTotalCost(dtlKey, ref msTotalCost))
                                        {
                                            msTotalCost = -myDecimalSetting.RoundCost(msTotalCost);
                                            packageLocalTotalCost += msTotalCost;
                                            packageDetailRow["LocalTotalCost"] = msTotalCost;
                                        }
                                    }
                                }
                                else
                                {
                                    decimal localCost = InvoicingHelper.GetItemCost(dbSetting, packageDetailRow["ItemCode"].ToString(), packageDetailRow["Uom"].ToString());
                                    localCost = myDecimalSetting.RoundCost(localCost * Convert.ToDecimal(packageDetailRow["Qty"]));
                                    packageDetailRow["LocalTotalCost"] = localCost;
                                    packageLocalTotalCost += localCost;
                                }
                            }
                            else //Calculate from child nodes if it's Agrouping Item.
                            {
                                packageLocalTotalCost += myDecimalSetting.RoundCost(packageDetailRow["LocalTotalCost"]);
                            }
                        }
                        packageRow["LocalTotalCost"] = packageLocalTotalCost;
                    }
                }

                #region UseSerialNumberCostForStockOut
                // Serial-number costs replace the costs above only when the serial number module
                // is enabled and the registry option is on. Running it after the read-back lets
                // its values win.
                if (LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController.SerialNo.Enable)
                {
                    if (myDBReg.GetBoolean(new TelroNex.RegistryID.Misc.UseSerialNumberCostForStockOut()))
                    {
                        CheckCostingBySerialNo(ds, dbSetting);
                    }
                }
                #endregion
                // The master LocalTotalCost adds the package children, then item lines' main and
                // FOC costs. Package parent lines are left out because detailRows holds only lines
                // with an ItemCode, so their cost is counted once, through the children.
                decimal totalCost = 0;
                foreach (DataRow packageRow1 in packageRows)
                {
                    foreach (DataRow childRow in packageTable.Select("ParentDtlKey = " + packageRow1["DtlKey"].ToString()))
                    {
                        totalCost += myDecimalSetting.RoundCost(childRow["LocalTotalCost"]);
                    }
                }
                foreach (DataRow detailRow in detailRows)
                {
                    if (detailRow["ItemCode"] != System.DBNull.Value)
                    {
                        if (detailRow["LocalTotalCost"] != System.DBNull.Value)
                        {
                            totalCost += myDecimalSetting.RoundCost(detailRow["LocalTotalCost"]);
                        }
                        if (detailRow["LocalFOCTotalCost"] != System.DBNull.Value)
                        {
                            totalCost += myDecimalSetting.RoundCost(detailRow["LocalFOCTotalCost"]);
                        }
                    }
                }
                // Lines without an item, of type 'N' and outside any package (current rows only),
                // add their own LocalTotalCost. That value is written back rounded if rounding
                // changed it.
                DataRow[] itemFedRows = detailTable.Select("ItemCode IS NULL AND DtlType = 'N' AND PackageDocKey is null", "Seq", DataViewRowState.CurrentRows);
                if (itemFedRows.Length != 0) //there are detail without itemcode
                {
                    foreach (DataRow itemFedRow in itemFedRows)
                    {
                        decimal localTotalCost = myDecimalSetting.RoundCost(itemFedRow["LocalTotalCost"]);
                        if (Convert.ToDecimal(itemFedRow["LocalTotalCost"]) != localTotalCost)
                            itemFedRow["LocalTotalCost"] = localTotalCost;
                        totalCost += localTotalCost;
                    }
                }
                masterRow["LocalTotalCost"] = totalCost;
            }
            else
            {
                // Reached when DocDate is before the data start date, the invoice is cancelled or
                // PostToStock is off. Any earlier costing entries for this invoice are removed.
                DeleteFromStockCosting(dockey, dbSetting);
            }
        }

        /// <summary>
        /// Removes every stock-costing entry stored under type "IV" for this DocKey.
        /// </summary>
        protected void DeleteFromStockCosting(long docKey, DBSetting newDBSetting)
        {
            StockCosting.Create(newDBSetting).Remove("IV", docKey);
        }

        /// <summary>
        /// Creates or updates the AR invoice named by the master's ReferDocKey. Posting happens
        /// only when DocDate is on or after the data start date and PostToGL is "T"; otherwise
        /// DeleteFromGL runs. A change in cancel status only cancels or uncancels the AR invoice
        /// and returns. In every other case the header is copied and all details are rebuilt from
        /// the posting table and footer rows, then saved.
        /// </summary>
        protected void PostToGL3(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detailTable = ds.Tables["Detail"];
            DataTable masterTable = ds.Tables["Master"];
            DataTable packageTable = ds.Tables["PackageDetail"];
            DataRow masterRow = masterTable.Rows[0];
            DateTime docDate = Convert.ToDateTime(masterRow["DocDate"]);
            long docKey = Convert.ToInt64(masterRow["referdocKey"]);
            long referPaymentDocKey = Convert.ToInt64(masterRow["ReferPaymentDocKey"]); //AR Payment DocKey
            string debtorCode = masterTable.Rows[0]["DebtorCode"].ToString();
            string lastModifiedUserID = masterRow["LastModifiedUserID"].ToString();
            bool isInsert = false;
            // Both shared fields are reset here, so PostAuditLog sees only what this call sets.
            myDeletedARInvoiceDocNo = "";
            myGLTrxID = System.DBNull.Value;
            if (docDate >= FiscalYear.ActualDataStartDate)
            {
                if (Convert.TextToBoolean(masterRow["PostToGL"]) == true)
                {
                    ARInvoiceDataAccess accessARInvoice = ARInvoiceDataAccess.Create(newDBSetting);
                    ARInvoiceEntity arInvoice = null;
                    accessARInvoice.AllowByPassTaxTransSeverity = true;
                    // A key of 0 or less, or a record that is not found, leads to a new AR
                    // invoice.
                    if (docKey > 0)
                    {
                        try
                        {
                            arInvoice = accessARInvoice.GetARInvoice(docKey);
                        }
                        catch (ARInvoiceRecordNotFoundException)
                        {
                            arInvoice = null;
                        }
                    }
                    // A new AR invoice's key is written back into ReferDocKey at once, linking the
                    // invoice to it even before the save. A cancelled invoice creates its AR
                    // invoice already cancelled.
                    if (arInvoice == null)
                    {
                        arInvoice = accessARInvoice.NewARInvoice();
                        masterRow["ReferDocKey"] = arInvoice.DocKey;
                        if (Convert.TextToBoolean(masterRow["Cancelled"]) == true)
                        {
                            arInvoice.ARInvoiceTable.Rows[0]["Cancelled"] = masterRow["Cancelled"];
                        }
                        isInsert = true;
                    }
                    else
                    {
                        bool masterTableCancelled = Convert.TextToBoolean(masterRow["Cancelled"]);
                        bool arInvoiceCancelled = arInvoice.Cancelled;
                        // When only the cancel state differs, the AR invoice is cancelled or
                        // uncancelled and the method returns. Header, details and myGLTrxID are
                        // not touched on this path.
                        if (masterTableCancelled != arInvoiceCancelled)
                        {
                            long arDocKey = Convert.ToInt64(masterRow["ReferDocKey"]);
                            if (masterTableCancelled)
                            {
                                accessARInvoice.CancelARInvoice(arDocKey, lastModifiedUserID);
                                return;
                            }
                            accessARInvoice.UncancelARInvoice(arDocKey, lastModifiedUserID);
                            return;
                        }
                    }
                    arInvoice.DocNo = masterRow["DocNo"].ToString();
                    arInvoice.DocDate = Convert.ToDateTime(masterRow["DocDate"]);
                    arInvoice.TaxDate = Convert.ToDBDateTime(masterRow["TaxDate"]);
                    arInvoice.DebtorCode = masterRow["DebtorCode"].ToString();
                    arInvoice.CurrencyCode = masterRow["CurrencyCode"].ToString();
                    arInvoice.CurrencyRate = Convert.ToDecimal(masterRow["CurrencyRate"]);
                    arInvoice.ToTaxCurrencyRate = Convert.ToDecimal(masterRow["ToTaxCurrencyRate"]);
                    arInvoice.Description = masterRow["Description"].ToString();
                    arInvoice.DisplayTerm = masterRow["DisplayTerm"].ToString();
                    arInvoice.Note = masterRow["Note"].ToString();
                    arInvoice.SalesAgent = masterRow["SalesAgent"];
                    arInvoice.SourceKey = masterRow["DocKey"];
                    arInvoice.SourceType = "IV";
                    string journalType = myDBReg.GetString(new TelroNex.RegistryID.DefaultJournalType.InvoiceJournalTypeID());
                    arInvoice.JournalType = journalType.ToString();
                    arInvoice.TaxDocNo = masterRow["TaxDocNO"].ToString();
                    bool inclusiveTax = Convert.TextToBoolean(masterRow["InclusiveTax"]);
                    if (!arInvoice.InclusiveTax.Equals(inclusiveTax))
                    {
                        arInvoice.InclusiveTax = inclusiveTax;
                    }
                    arInvoice.RoundingMethod = (DocumentRoundingMethod)masterRow["RoundingMethod"];

                    // Copies user-defined master fields from the IV row onto the AR invoice row.
                    // This is done before the details are built.
                    PostingMasterUDF("IV", "ARInvoice", masterRow, arInvoice.ARInvoiceTable.Rows[0]);

                    // The DocNo check receives the AR invoice's own key, so the AR invoice can
                    // keep its number on update.
                    SalesCommonFunction.CheckARInvoiceDocNo(arInvoice.DocNo, arInvoice.DocKey, newDBSetting);
                    // The posting table is built from detail and package lines. PostFooterToGL
                    // then appends footer and rounding rows to the same table, so they become AR
                    // invoice details too.
                    DataTable tempPosting = GeneratePostingToARAPHelperTable(detailTable, packageTable, debtorCode);
                    PostFooterToGL(masterTable, detailTable, tempPosting, newDBSetting);

                    // Every save replaces the full detail set, so AR details always mirror the
                    // current invoice.
                    arInvoice.ClearDetails();

                    // AutoValue stays false for the whole detail loop and is set back to true
                    // before saving.
                    arInvoice.AutoValue = false;
                    // These tables live across the whole loop, so PostingDetailUDF can match
                    // references between detail rows of one posting.
                    Hashtable insertedParentReferences = new Hashtable();
                    Hashtable insertedDuplicatedReferences = new Hashtable();
                    Hashtable originalReferences = new Hashtable();
                    foreach (DataRow tempRow in tempPosting.Rows)
                    {
                        ARInvoiceDTLEntity arInvoiceDTL = arInvoice.NewDetail();
                        // The raw detail row is looked up by its DtlKey so PostingDetailUDF can
                        // write user-defined fields into it directly.
                        DataRow arInvoiceDTLRow = arInvoiceDTL.ARInvoiceDTLTable.Rows.Find(arInvoiceDTL.DtlKey);
                        arInvoiceDTL.AccNo = tempRow["AccNo"].ToString();
                        arInvoiceDTL.Description = tempRow["Description"].ToString();
                        arInvoiceDTL.ProjNo = tempRow["ProjNo"];
                        arInvoiceDTL.DeptNo = tempRow["DeptNo"];
                        arInvoiceDTL.Amount = Convert.ToDecimal(tempRow["Amount"]);
                        arInvoiceDTL.TaxType = tempRow["TaxType"];
                        arInvoiceDTL.TaxRate = Convert.ToDecimal(tempRow["TaxRate"]);
                        arInvoiceDTL.TaxableAmt = Convert.ToDecimal(tempRow["TaxableAmt"]);
                        if (tempRow["TaxExportCountry"] != System.DBNull.Value)
                            arInvoiceDTL.TaxExportCountry = tempRow["TaxExportCountry"].ToString();
                        if (tempRow["TaxPermitNo"] != System.DBNull.Value)
                            arInvoiceDTL.TaxPermitNo = tempRow["TaxPermitNo"].ToString();
                        arInvoiceDTL.TaxAdjustment = Convert.ToDecimal(tempRow["TaxAdjustment"]);
                        arInvoiceDTL.LocalTaxAdjustment = Convert.ToDecimal(tempRow["LocalTaxAdjustment"]);
                        arInvoiceDTL.SourceDtlKey = tempRow["SourceDtlKey"];
                        arInvoiceDTL.SourceDtlType = tempRow["SourceDtlType"];
                        PostingDetailUDF("IVDTL", "ARInvoiceDTL", tempRow, arInvoiceDTLRow, insertedParentReferences, insertedDuplicatedReferences, originalReferences);
                    }
                    arInvoice.AutoValue = true;
                    ARInvoiceDB accessARInvoiceDB = new ARInvoiceDB(newDBSetting);
                    accessARInvoiceDB.AllowByPassTaxTransSeverity = true;
                    accessARInvoiceDB.Save(arInvoice);
                    // The GL transaction ID is kept only for a newly inserted AR invoice.
                    // PostAuditLog reports it as a change from nothing.
                    if (isInsert)
                    {
                        myGLTrxID = arInvoice.GLTrxID;
                    }


                    return;
                }
            }
            // Reached only when DocDate is before the data start date or PostToGL is off. Every
            // posting path above returns before this line.
            DeleteFromGL(docKey, referPaymentDocKey, newDBSetting);
        }

        /// <summary>
        /// Builds the same AR invoice and AR payment that posting would build, in memory only, to
        /// collect their tax-transaction audits. The user then confirms through
        /// DoConfirmChangeTaxTransFormEvent, and a refusal throws AbortException. Unlike PostToGL3
        /// it saves nothing, writes no ReferDocKey and calls no user-defined field copy.
        /// </summary>
        protected void CheckGLTaxTransAudit(DataSet ds, ARPaymentEntity arPayment, DBSetting dbSetting)
        {
            TaxTransAudit arInvoiceTaxTransAudit = null;
            TaxTransAudit arPaymentTaxTransAudit = null;
            ARInvoiceDataAccess arInvoiceDataAccess = ARInvoiceDataAccess.Create(dbSetting);
            ARPaymentDataAccess arPaymentDataAccess = ARPaymentDataAccess.Create(dbSetting);

            DataTable detailTable = ds.Tables["Detail"];
            DataTable masterTable = ds.Tables["Master"];
            DataTable packageTable = ds.Tables["PackageDetail"];
            DataRow masterRow = masterTable.Rows[0];
            DateTime docDate = Convert.ToDateTime(masterRow["DocDate"]);
            long docKey = Convert.ToInt64(masterRow["referdocKey"]);
            long referPaymentDocKey = Convert.ToInt64(masterRow["ReferPaymentDocKey"]); //AR Payment DocKey
            string debtorCode = masterTable.Rows[0]["DebtorCode"].ToString();
            if (docDate >= FiscalYear.ActualDataStartDate)
            {
                if (Convert.TextToBoolean(masterRow["PostToGL"]) == true)
                {
                    ARInvoiceEntity arInvoice = null;
                    if (docKey > 0)
                    {
                        try
                        {
                            arInvoice = arInvoiceDataAccess.GetARInvoice(docKey);
                        }
                        catch (ARInvoiceRecordNotFoundException)
                        {
                            arInvoice = null;
                        }
                    }
                    if (arInvoice == null)
                    {
                        arInvoice = arInvoiceDataAccess.NewARInvoice();
                        // For a new AR invoice only the local docKey takes the new key. The master
                        // row keeps its old ReferDocKey, and the later payment check uses this
                        // local value.
                        docKey = arInvoice.DocKey;
                        if (Convert.TextToBoolean(masterRow["Cancelled"]) == true)
                        {
                            arInvoice.ARInvoiceTable.Rows[0]["Cancelled"] = masterRow["Cancelled"];
                        }
                    }
                    else
                    {
                        bool masterTableCancelled = Convert.TextToBoolean(masterRow["Cancelled"]);
                        bool arInvoiceCancelled = arInvoice.Cancelled;
                        // When the cancel state differs, the flag is set on the in-memory entity
                        // and its audit taken at once. Because the audit is then non-null, the
                        // header and detail rebuild below is skipped.
                        if (masterTableCancelled != arInvoiceCancelled)
                        {
                            long arDocKey = Convert.ToInt64(masterRow["ReferDocKey"]);
                            if (masterTableCancelled)
                            {
                                arInvoice.ARInvoiceTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
                            }
                            else
                            {
                                arInvoice.ARInvoiceTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
                            }
                            arInvoiceTaxTransAudit = arInvoiceDataAccess.GetTaxTrans(arInvoice.Data, dbSetting).GetTaxTransAudit();
                        }
                    }
                    // Mirrors the header copy and detail rebuild in PostToGL3 so the audit
                    // reflects what a real save would write.
                    if (arInvoiceTaxTransAudit == null)
                    {
                        arInvoice.DocNo = masterRow["DocNo"].ToString();
                        arInvoice.DocDate = Convert.ToDateTime(masterRow["DocDate"]);
                        arInvoice.TaxDate = Convert.ToDBDateTime(masterRow["TaxDate"]);
                        arInvoice.DebtorCode = masterRow["DebtorCode"].ToString();
                        arInvoice.CurrencyCode = masterRow["CurrencyCode"].ToString();
                        arInvoice.CurrencyRate = Convert.ToDecimal(masterRow["CurrencyRate"]);
                        arInvoice.ToTaxCurrencyRate = Convert.ToDecimal(masterRow["ToTaxCurrencyRate"]);
                        arInvoice.Description = masterRow["Description"].ToString();
                        arInvoice.DisplayTerm = masterRow["DisplayTerm"].ToString();
                        arInvoice.Note = masterRow["Note"].ToString();
                        arInvoice.SalesAgent = masterRow["SalesAgent"];
                        arInvoice.SourceKey = masterRow["DocKey"];
                        arInvoice.SourceType = "IV";
                        string journalType = myDBReg.GetString(new TelroNex.RegistryID.DefaultJournalType.InvoiceJournalTypeID());
                        arInvoice.JournalType = journalType.ToString();
                        arInvoice.TaxDocNo = masterRow["TaxDocNO"].ToString();
                        bool inclusiveTax = Convert.TextToBoolean(masterRow["InclusiveTax"]);
                        if (!arInvoice.InclusiveTax.Equals(inclusiveTax))
                        {
                            arInvoice.InclusiveTax = inclusiveTax;
                        }
                        arInvoice.RoundingMethod = (DocumentRoundingMethod)masterRow["RoundingMethod"];

                        SalesCommonFunction.CheckARInvoiceDocNo(arInvoice.DocNo, arInvoice.DocKey, dbSetting);
                        DataTable tempPosting = GeneratePostingToARAPHelperTable(detailTable, packageTable, debtorCode);
                        PostFooterToGL(masterTable, detailTable, tempPosting, dbSetting);

                        arInvoice.ClearDetails();

                        arInvoice.AutoValue = false;
                        foreach (DataRow tempRow in tempPosting.Rows)
                        {
                            ARInvoiceDTLEntity arInvoiceDTL = arInvoice.NewDetail();
                            DataRow arInvoiceDTLRow = arInvoiceDTL.ARInvoiceDTLTable.Rows.Find(arInvoiceDTL.DtlKey);
                            arInvoiceDTL.AccNo = tempRow["AccNo"].ToString();
                            arInvoiceDTL.Description = tempRow["Description"].ToString();
                            arInvoiceDTL.ProjNo = tempRow["ProjNo"];
                            arInvoiceDTL.DeptNo = tempRow["DeptNo"];
                            arInvoiceDTL.Amount = Convert.ToDecimal(tempRow["Amount"]);
                            arInvoiceDTL.TaxType = tempRow["TaxType"];
                            arInvoiceDTL.TaxRate = Convert.ToDecimal(tempRow["TaxRate"]);
                            arInvoiceDTL.TaxableAmt = Convert.ToDecimal(tempRow["TaxableAmt"]);
                            if (tempRow["TaxExportCountry"] != System.DBNull.Value)
                                arInvoiceDTL.TaxExportCountry = tempRow["TaxExportCountry"].ToString();
                            if (tempRow["TaxPermitNo"] != System.DBNull.Value)
                                arInvoiceDTL.TaxPermitNo = tempRow["TaxPermitNo"].ToString();
                            arInvoiceDTL.TaxAdjustment = Convert.ToDecimal(tempRow["TaxAdjustment"]);
                            arInvoiceDTL.LocalTaxAdjustment = Convert.ToDecimal(tempRow["LocalTaxAdjustment"]);
                            arInvoiceDTL.SourceDtlKey = tempRow["SourceDtlKey"];
                            arInvoiceDTL.SourceDtlType = tempRow["SourceDtlType"];
                        }
                        arInvoice.AutoValue = true;
                        arInvoiceTaxTransAudit = arInvoiceDataAccess.GetTaxTrans(arInvoice.Data, dbSetting).GetTaxTransAudit();
                    }
                }
                else
                {
                    // With PostToGL off, or before the data start date, the audit describes
                    // removing the existing AR invoice and payment tax transactions. This matches
                    // the DeleteFromGL call that posting would make.
                    arInvoiceTaxTransAudit = arInvoiceDataAccess.GetRemovedTaxTrans(docKey, dbSetting).GetTaxTransAudit();
                    arPaymentTaxTransAudit = arPaymentDataAccess.GetRemovedTaxTrans(referPaymentDocKey, dbSetting).GetTaxTransAudit();
                }
            }
            else
            {
                arInvoiceTaxTransAudit = arInvoiceDataAccess.GetRemovedTaxTrans(docKey, dbSetting).GetTaxTransAudit();
                arPaymentTaxTransAudit = arPaymentDataAccess.GetRemovedTaxTrans(referPaymentDocKey, dbSetting).GetTaxTransAudit();
            }

            // A payment audit is built only when none came from removal, a payment is supplied,
            // docKey is nonzero and ReferPaymentDocKey is set. The SalesPayment is fetched or
            // created, filled from the entered payment, given the invoice description and, by
            // registry option, the invoice DocNo.
            if (arPaymentTaxTransAudit == null)
            {
                if (arPayment != null && docKey != 0)
                {
                    if (masterRow["ReferPaymentDocKey"] != System.DBNull.Value)
                    {
                        SalesCommonFunction.CheckARPaymentDocNo(masterRow["DocNo"].ToString(), arPayment.DocKey, dbSetting);
                        SalesPayment newSalesPayment = SalesPayment.Get(referPaymentDocKey, dbSetting);
                        if (newSalesPayment == null)
                        {
                            newSalesPayment = SalesPayment.Create(referPaymentDocKey, Convert.ToInt64(masterRow["DocKey"]), "IV", dbSetting);
                        }
                        this.CopyARPayment(arPayment, newSalesPayment.ARPayment);

                        newSalesPayment.ARPayment.Description = Localizer.GetString(InvoiceString.PaymentFromInvoice, masterRow["DocNo"].ToString());

                        if (DBRegistry.Create(dbSetting).GetBoolean(new TelroNex.RegistryID.Misc.InvoiceORNoFollowIVNo()))
                        {
                            newSalesPayment.ARPayment.DocNo = masterRow["DocNo"].ToString();
                        }
                        arPaymentTaxTransAudit = arPaymentDataAccess.GetTaxTrans(newSalesPayment.ARPayment.Data, dbSetting).GetTaxTransAudit();
                    }
                }
            }
            TaxTransCommand taxTransCommand = TaxTransCommand.Create(dbSetting);
            // Either audit may be null here; both are handed to the merge as they are.
            TaxTransAudit mergedTaxTransAudit = taxTransCommand.MergeTaxTransAudit(arInvoiceTaxTransAudit, arPaymentTaxTransAudit);
            DataTable auditResultTable = mergedTaxTransAudit.TaxTransAuditDtlTable;
            TaxTransSeverity taxTransSeverity = mergedTaxTransAudit.TaxTransSeverity;
            // The prompt appears only when the merged audit has rows. A refusal aborts through
            // AbortException before any GL data is written.
            if ((auditResultTable != null) && (auditResultTable.Rows.Count > 0))
            {
                if (!DoConfirmChangeTaxTransFormEvent(auditResultTable, taxTransSeverity))
                {
                    throw new CYDETOR.TelroNex.ContextException.AbortException();
                }
            }
        }

        /// <summary>
        /// The delete-time form of the tax audit. It takes the removal audits of the AR invoice and
        /// AR payment, merges them and asks for the same confirmation.
        /// </summary>
        protected void CheckRemovedGLTaxTransAudit(long docKey, long referPaymentDocKey, DBSetting dbSetting)
        {
            ARInvoiceDataAccess arInvoiceDataAccess = ARInvoiceDataAccess.Create(dbSetting);
            ARPaymentDataAccess arPaymentDataAccess = ARPaymentDataAccess.Create(dbSetting);
            TaxTransAudit arInvoiceTaxTransAudit;
            TaxTransAudit arPaymentTaxTransAudit;
            arInvoiceTaxTransAudit = arInvoiceDataAccess.GetRemovedTaxTrans(docKey, dbSetting).GetTaxTransAudit();
            arPaymentTaxTransAudit = arPaymentDataAccess.GetRemovedTaxTrans(referPaymentDocKey, dbSetting).GetTaxTransAudit();
            TaxTransCommand taxTransCommand = TaxTransCommand.Create(dbSetting);
            TaxTransAudit mergedTaxTransAudit = taxTransCommand.MergeTaxTransAudit(arInvoiceTaxTransAudit, arPaymentTaxTransAudit);
            DataTable auditResultTable = mergedTaxTransAudit.TaxTransAuditDtlTable;
            TaxTransSeverity taxTransSeverity = mergedTaxTransAudit.TaxTransSeverity;
            if ((auditResultTable != null) && (auditResultTable.Rows.Count > 0))
            {
                if (!DoConfirmChangeTaxTransFormEvent(auditResultTable, taxTransSeverity))
                {
                    throw new CYDETOR.TelroNex.ContextException.AbortException();
                }
            }
        }

        /// <summary>
        /// Deletes the linked AR payment first, then the AR invoice. Errors that mean "record not
        /// found" are tolerated and all other delete errors propagate. The invoice's DocNo and GL
        /// transaction ID are captured before deletion for PostAuditLog.
        /// </summary>
        protected void DeleteFromGL(long docKey, long referPaymentDocKey, DBSetting newDBSetting)
        {
            // Only negative keys return early. A key of 0 still goes on to the payment and invoice
            // deletes.
            if (docKey < 0) return;
            #region Delete ARInvoice
            ARInvoiceDataAccess accessARInvoice = ARInvoiceDataAccess.Create(newDBSetting);
            myDeletedARInvoiceDocNo = "";
            myGLTrxID = System.DBNull.Value;
            accessARInvoice.AllowByPassTaxTransSeverity = true;
            try
            {
                #region Delete AR Payment
                try
                {
                    // The payment is deleted only when a positive payment key is linked.
                    if (referPaymentDocKey > 0)
                    {
                        ARPaymentDataAccess accessARPayment = ARPaymentDataAccess.Create(newDBSetting);
                        accessARPayment.AllowByPassTaxTransSeverity = true;
                        accessARPayment.DeleteARPayment(referPaymentDocKey, myUserAuthentication.LoginUserID);
                    }
                }
                catch (DeleteARPaymentException ex)
                {
                    // The delete error carries a dictionary of causes, and it is swallowed if any
                    // cause is a not-found error. Example: one not-found cause plus one other
                    // cause is still swallowed.
                    IDictionaryEnumerator enumerator = ex.Error.GetEnumerator();
                    bool hasRecordNotFound = false;
                    while (enumerator.MoveNext())
                    {
                        if (enumerator.Value is ARPaymentRecordNotFoundException)
                        {
                            hasRecordNotFound = true;
                        }
                    }
                    if (!hasRecordNotFound)
                    {
                        throw;
                    }
                }
                catch (ARPaymentRecordNotFoundException)
                {
                    //No Action
                }
                #endregion

                try
                {
                    // If the lookup fails, the DocNo stays "" and the GL ID DBNull. The delete
                    // below is still attempted.
                    ARInvoiceEntity arInvoice = accessARInvoice.GetARInvoice(docKey);
                    myDeletedARInvoiceDocNo = arInvoice.DocNo;
                    myGLTrxID = arInvoice.GLTrxID;
                }
                catch
                {
                }

                accessARInvoice.DeleteARInvoice(docKey);
            }
            catch (DeleteARInvoiceException ex)
            {
                // Same rule for the invoice: the error is rethrown only when no cause in its
                // dictionary is a not-found error.
                IDictionaryEnumerator enumerator = ex.Error.GetEnumerator();
                bool hasRecordNotFound = false;
                while (enumerator.MoveNext())
                {
                    if (enumerator.Value is ARInvoiceRecordNotFoundException)
                    {
                        hasRecordNotFound = true;
                    }
                }
                if (!hasRecordNotFound)
                {
                    throw;
                }
            }
            catch (ARInvoiceRecordNotFoundException) { }
            #endregion
        }

        #region Private Member Method

        /// <summary>
        /// Appends footer charges and the rounding adjustment as extra rows in the AR posting
        /// table. Project and department default to DBNull. When the registry option is on, they
        /// come from the first current detail line by Seq.
        /// </summary>
        private void PostFooterToGL(DataTable masterTable, DataTable detailTable, DataTable tempPosTable, DBSetting newDBSetting)
        {
            DataRow masterRow = masterTable.Rows[0];
            bool useFirstDetailProjectDepartmentForFooterPosting = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseFirstDetailProjectDepartmentForFooterPosting());
            object projno = DBNull.Value;
            object deptno = DBNull.Value;
            if (useFirstDetailProjectDepartmentForFooterPosting)
            {
                DataRow[] detailRows = detailTable.Select("", "Seq", DataViewRowState.CurrentRows);
                if (detailRows.Length != 0)
                {
                    projno = detailRows[0]["ProjNo"];
                    deptno = detailRows[0]["DeptNo"];
                }
            }

            // A footer is posted only when it is enabled and marked to post to GL, and only when
            // its amount or tax is nonzero. TaxableAmt equals the footer amount, and tax type and
            // rate come from the master row.
            if (myFooter.SalesFooter1.Enable && myFooter.SalesFooter1.PostToGL)
            {
                decimal amt = myDecimalSetting.RoundCurrency(masterRow["Footer1Amt"]);
                decimal tax = myDecimalSetting.RoundCurrency(masterRow["Footer1Tax"]);
                if (amt != 0 || tax != 0)
                {
                    DataRow tempRow = tempPosTable.NewRow();
                    tempRow["AccNo"] = myFooter.SalesFooter1.AccNo;
                    tempRow["Amount"] = amt;
                    tempRow["Description"] = myFooter.SalesFooter1.Caption;
                    tempRow["TaxType"] = masterRow["Footer1TaxType"];
                    tempRow["TaxRate"] = masterRow["Footer1TaxRate"];
                    tempRow["TaxableAmt"] = amt;
                    tempRow["ProjNo"] = projno;
                    tempRow["DeptNo"] = deptno;
                    tempPosTable.Rows.Add(tempRow);
                }
            }

            if (myFooter.SalesFooter2.Enable && myFooter.SalesFooter2.PostToGL)
            {
                decimal amt = Convert.ToDecimal(masterRow["Footer2Amt"]);
                decimal tax = myDecimalSetting.RoundCurrency(masterRow["Footer2Tax"]);
                if (amt != 0 || tax != 0)
                {
                    DataRow tempRow = tempPosTable.NewRow();
                    tempRow["AccNo"] = myFooter.SalesFooter2.AccNo;
                    tempRow["Amount"] = amt;
                    tempRow["Description"] = myFooter.SalesFooter2.Caption;
                    tempRow["TaxType"] = masterRow["Footer2TaxType"];
                    tempRow["TaxRate"] = masterRow["Footer2TaxRate"];
                    tempRow["TaxableAmt"] = amt;
                    tempRow["ProjNo"] = projno;
                    tempRow["DeptNo"] = deptno;
                    tempPosTable.Rows.Add(tempRow);
                }
            }

            if (myFooter.SalesFooter3.Enable && myFooter.SalesFooter3.PostToGL)
            {
                decimal amt = Convert.ToDecimal(masterRow["Footer3Amt"]);
                decimal tax = myDecimalSetting.RoundCurrency(masterRow["Footer3Tax"]);
                if (amt != 0 || tax != 0)
                {
                    DataRow tempRow = tempPosTable.NewRow();
                    tempRow["AccNo"] = myFooter.SalesFooter3.AccNo;
                    tempRow["Amount"] = amt;
                    tempRow["Description"] = myFooter.SalesFooter3.Caption;
                    tempRow["TaxType"] = masterRow["Footer3TaxType"];
                    tempRow["TaxRate"] = masterRow["Footer3TaxRate"];
                    tempRow["TaxableAmt"] = amt;
                    tempRow["ProjNo"] = projno;
                    tempRow["DeptNo"] = deptno;
                    tempPosTable.Rows.Add(tempRow);
                }
            }

            // Add for rounding adjustment
            if (Convert.TextToBoolean(masterRow["IsRoundAdj"]) == true)
            {
                // With IsRoundAdj "T", a rounding account must be configured. The empty-account
                // check comes before the zero-amount check, so it throws even when RoundAdj is 0.
                string accNo1 = myDBReg.GetString(new TelroNex.RegistryID.DefaultAccount.RoundingAdjustmentAccountID());
                decimal roundAdj = Convert.ToDecimal(masterTable.Rows[0]["RoundAdj"]);

                //Invalid Rounding Adjustment Account
                if (accNo1 == "")
                {
                    throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(Localizer.GetString(InvoiceStringId.ErrorMessage_InvalidRoundAdjAccount));
                }

                if (roundAdj != 0)
                {
                    DataRow tempRow = tempPosTable.NewRow();
                    tempRow["AccNo"] = accNo1;
                    tempRow["Amount"] = roundAdj;
                    tempRow["Description"] = "Rounding Adjustment";
                    // The tax type and rate are set only when MustSpecifyTaxType is true.
                    // Otherwise both stay DBNull in the posting row.
                    if (MustSpecifyTaxType)
                    {
                        tempRow["TaxType"] = "OS";
                        tempRow["TaxRate"] = 0;
                    }
                    tempRow["TaxableAmt"] = roundAdj;
                    tempRow["ProjNo"] = projno;
                    tempRow["DeptNo"] = deptno;
                    tempPosTable.Rows.Add(tempRow);
                }
            }
        }

        /// <summary>
        /// Builds the audit text from column maps of Master and Detail and writes it to the audit
        /// trail. For Add, for Modify with changes, and for Delete, it also writes an activity
        /// stream entry. Non-Add events include the AR invoice DocNo and GL transaction ID left by
        /// an earlier PostToGL3 or DeleteFromGL.
        /// </summary>
        protected void PostAuditLog(DataSet ds, DBSetting dbSetting, CYDETOR.TelroNex.Common.AuditTrail.EventType eventType)
        {
            DataRow masterRow = ds.Tables["Master"].Rows[0];

            AuditColumnMap columnMapMaster = new AuditColumnMap(Localizer.GetString(InvoiceColumnStringId.Invoice), ds.Tables["Master"]);
            columnMapMaster.AddColumn("DocNo", Localizer.GetString(InvoiceColumnStringId.DocumentNo), DocumentAuditTrail.ColumnType.String, true);
            columnMapMaster.AddColumn("DocDate", Localizer.GetString(InvoiceColumnStringId.Date), DocumentAuditTrail.ColumnType.Date);
            columnMapMaster.AddColumn("TaxDate", Localizer.GetString(InvoiceColumnStringId.TaxDate), DocumentAuditTrail.ColumnType.Date);
            columnMapMaster.AddColumn("DebtorCode", Localizer.GetString(InvoiceColumnStringId.DebtorCode), DocumentAuditTrail.ColumnType.String);
            columnMapMaster.AddColumn("DebtorName", Localizer.GetString(InvoiceColumnStringId.DebtorName), DocumentAuditTrail.ColumnType.String);
            columnMapMaster.AddColumn("BranchCode", Localizer.GetString(InvoiceColumnStringId.BranchCode), DocumentAuditTrail.ColumnType.String);
            columnMapMaster.AddColumn("DisplayTerm", Localizer.GetString(InvoiceColumnStringId.CreditTerm), DocumentAuditTrail.ColumnType.String);
            columnMapMaster.AddColumn("SalesAgent", Localizer.GetString(InvoiceColumnStringId.SalesAgent), DocumentAuditTrail.ColumnType.String);
            columnMapMaster.AddColumn("CurrencyCode", Localizer.GetString(InvoiceColumnStringId.CurrencyCode), DocumentAuditTrail.ColumnType.String);
            columnMapMaster.AddColumn("CurrencyRate", Localizer.GetString(InvoiceColumnStringId.CurrencyRate), DocumentAuditTrail.ColumnType.DecimalAmt);
            columnMapMaster.AddColumn("ToTaxCurrencyRate", Localizer.GetString(InvoiceColumnStringId.ToTaxCurrencyRate), DocumentAuditTrail.ColumnType.DecimalAmt);
            columnMapMaster.AddColumn("InvAddr1", Localizer.GetString(InvoiceColumnStringId.InvoiceAddress1), DocumentAuditTrail.ColumnType.String);
            columnMapMaster.AddColumn("InvAddr2", Localizer.GetString(InvoiceColumnStringId.InvoiceAddress2), DocumentAuditTrail.ColumnType.String);
            columnMapMaster.AddColumn("InvAddr3", Localizer.GetString(InvoiceColumnStringId.InvoiceAddress3), DocumentAuditTrail.ColumnType.String);
            columnMapMaster.AddColumn("InvAddr4", Localizer.GetString(InvoiceColumnStringId.InvoiceAddress4), DocumentAuditTrail.ColumnType.String);
            columnMapMaster.AddColumn("Phone1", Localizer.GetString(InvoiceColumnStringId.Phone1), DocumentAuditTrail.ColumnType.String);
            columnMapMaster.AddColumn("Fax1", Localizer.GetString(InvoiceColumnStringId.Fax1), DocumentAuditTrail.ColumnType.String);
            columnMapMaster.AddColumn("Attention", Localizer.GetString(InvoiceColumnStringId.Attention), DocumentAuditTrail.ColumnType.String);
            columnMapMaster.AddColumn("DeliverAddr1", Localizer.GetString(InvoiceColumnStringId.DeliveryAddress1), DocumentAuditTrail.ColumnType.String);
            columnMapMaster.AddColumn("DeliverAddr2", Localizer.GetString(InvoiceColumnStringId.DeliveryAddress2), DocumentAuditTrail.ColumnType.String);
            columnMapMaster.AddColumn("DeliverAddr3", Localizer.GetString(InvoiceColumnStringId.DeliveryAddress3), DocumentAuditTrail.ColumnType.String);
            columnMapMaster.AddColumn("DeliverAddr4", Localizer.GetString(InvoiceColumnStringId.DeliveryAddress4), DocumentAuditTrail.ColumnType.String);
            columnMapMaster.AddColumn("DeliverPhone1", Localizer.GetString(InvoiceColumnStringId.DeliveryPhone1), DocumentAuditTrail.ColumnType.String);
            columnMapMaster.AddColumn("DeliverFax1", Localizer.GetString(InvoiceColumnStringId.DeliveryFax1), DocumentAuditTrail.ColumnType.String);
            columnMapMaster.AddColumn("DeliverContact", Localizer.GetString(InvoiceColumnStringId.DeliveryContact), DocumentAuditTrail.ColumnType.String);
            columnMapMaster.AddColumn("ShipVia", Localizer.GetString(InvoiceColumnStringId.ShipVia), DocumentAuditTrail.ColumnType.String);
            columnMapMaster.AddColumn("ShipInfo", Localizer.GetString(InvoiceColumnStringId.ShipInfo), DocumentAuditTrail.ColumnType.String);
            columnMapMaster.AddColumn("Footer1TaxType", Localizer.GetString(InvoiceColumnStringId.Footer1TaxType), DocumentAuditTrail.ColumnType.String);
            columnMapMaster.AddColumn("Footer1TaxRate", Localizer.GetString(InvoiceColumnStringId.Footer1TaxRate), DocumentAuditTrail.ColumnType.Percent);
            columnMapMaster.AddColumn("Footer1Param", Localizer.GetString(InvoiceColumnStringId.Footer1Param), DocumentAuditTrail.ColumnType.Genuine);
            columnMapMaster.AddColumn("Footer2TaxType", Localizer.GetString(InvoiceColumnStringId.Footer2TaxType), DocumentAuditTrail.ColumnType.String);
            columnMapMaster.AddColumn("Footer2TaxRate", Localizer.GetString(InvoiceColumnStringId.Footer2TaxRate), DocumentAuditTrail.ColumnType.Percent);
            columnMapMaster.AddColumn("Footer2Param", Localizer.GetString(InvoiceColumnStringId.Footer2Param), DocumentAuditTrail.ColumnType.Genuine);
            columnMapMaster.AddColumn("Footer3TaxType", Localizer.GetString(InvoiceColumnStringId.Footer3TaxType), DocumentAuditTrail.ColumnType.String);
            columnMapMaster.AddColumn("Footer3TaxRate", Localizer.GetString(InvoiceColumnStringId.Footer3TaxRate), DocumentAuditTrail.ColumnType.Percent);
            columnMapMaster.AddColumn("Footer3Param", Localizer.GetString(InvoiceColumnStringId.Footer3Param), DocumentAuditTrail.ColumnType.Genuine);
            columnMapMaster.AddColumn("Description", Localizer.GetString(InvoiceColumnStringId.Description), DocumentAuditTrail.ColumnType.String);
            columnMapMaster.AddColumn("Ref", Localizer.GetString(InvoiceColumnStringId.Ref), DocumentAuditTrail.ColumnType.String);
            columnMapMaster.AddColumn("RefDocNo", Localizer.GetString(InvoiceColumnStringId.RefDocNo), DocumentAuditTrail.ColumnType.String);
            columnMapMaster.AddColumn("SalesExemptionNo", Localizer.GetString(InvoiceColumnStringId.SalesExemptionNo), DocumentAuditTrail.ColumnType.String);
            columnMapMaster.AddColumn("SalesExemptionExpiryDate", Localizer.GetString(InvoiceColumnStringId.SalesExemptionExpiryDate), DocumentAuditTrail.ColumnType.Date);
            columnMapMaster.AddColumn("PostToStock", Localizer.GetString(InvoiceColumnStringId.PostToStock), DocumentAuditTrail.ColumnType.Boolean);
            columnMapMaster.AddColumn("PostToGL", Localizer.GetString(InvoiceColumnStringId.PostToGL), DocumentAuditTrail.ColumnType.Boolean);
            columnMapMaster.AddColumn("Transferable", Localizer.GetString(InvoiceColumnStringId.Transferable), DocumentAuditTrail.ColumnType.Boolean);
            columnMapMaster.AddColumn("MemberNo", Localizer.GetString(InvoiceColumnStringId.MemberNo), DocumentAuditTrail.ColumnType.String);
            columnMapMaster.AddColumn("TotalBonusPoint", Localizer.GetString(InvoiceColumnStringId.TotalBonusPoint), DocumentAuditTrail.ColumnType.Point);
            columnMapMaster.AddColumn("ReallocatePurchaseByProject", Localizer.GetString(InvoiceColumnStringId.ReallocatePurchaseByProject), DocumentAuditTrail.ColumnType.Boolean);
            columnMapMaster.AddColumn("ReallocatePurchaseByProject", Localizer.GetString(InvoiceColumnStringId.ReallocatePurchaseByProjectNo), DocumentAuditTrail.ColumnType.String);
            columnMapMaster.AddColumn("CalcDiscountOnUnitPrice", Localizer.GetString(InvoiceColumnStringId.CalcDiscountOnUnitPrice), DocumentAuditTrail.ColumnType.Boolean);
            columnMapMaster.AddColumn("RoundingMethod", Localizer.GetString(InvoiceColumnStringId.RoundingMethod), DocumentAuditTrail.ColumnType.DocumentRoundingMethod);

            // The four remark columns use the captions configured for "IV" documents instead of
            // fixed localized names.
            RemarkNameEntity remarkName = RemarkName.Create(dbSetting).GetRemarkName("IV");
            columnMapMaster.AddColumn("Remark1", remarkName.GetRemarkName(1), DocumentAuditTrail.ColumnType.String);
            columnMapMaster.AddColumn("Remark2", remarkName.GetRemarkName(2), DocumentAuditTrail.ColumnType.String);
            columnMapMaster.AddColumn("Remark3", remarkName.GetRemarkName(3), DocumentAuditTrail.ColumnType.String);
            columnMapMaster.AddColumn("Remark4", remarkName.GetRemarkName(4), DocumentAuditTrail.ColumnType.String);

            AuditColumnMap columnMapDetail = new AuditColumnMap(Localizer.GetString(InvoiceDetailColumnStringId.Detail), ds.Tables["Detail"]);
            columnMapDetail.AddColumn("ItemCode", Localizer.GetString(InvoiceDetailColumnStringId.ItemCode), DocumentAuditTrail.ColumnType.String, true);
            columnMapDetail.AddColumn("UOM", Localizer.GetString(InvoiceDetailColumnStringId.UOM), DocumentAuditTrail.ColumnType.String, true);
            columnMapDetail.AddColumn("Description", Localizer.GetString(InvoiceDetailColumnStringId.Description), DocumentAuditTrail.ColumnType.String);
            columnMapDetail.AddColumn("Location", Localizer.GetString(InvoiceDetailColumnStringId.Location), DocumentAuditTrail.ColumnType.String);
            columnMapDetail.AddColumn("BatchNo", Localizer.GetString(InvoiceDetailColumnStringId.BatchNo), DocumentAuditTrail.ColumnType.String);
            columnMapDetail.AddColumn("ProjNo", Localizer.GetString(InvoiceDetailColumnStringId.ProjectNo), DocumentAuditTrail.ColumnType.String);
            columnMapDetail.AddColumn("DeptNo", Localizer.GetString(InvoiceDetailColumnStringId.DepartmentNo), DocumentAuditTrail.ColumnType.String);
            columnMapDetail.AddColumn("YourPONo", Localizer.GetString(InvoiceDetailColumnStringId.YourPONo), DocumentAuditTrail.ColumnType.String);
            columnMapDetail.AddColumn("YourPODate", Localizer.GetString(InvoiceDetailColumnStringId.YourPODate), DocumentAuditTrail.ColumnType.Date);
            columnMapDetail.AddColumn("OurDONo", Localizer.GetString(InvoiceDetailColumnStringId.OurDONo), DocumentAuditTrail.ColumnType.String);
            columnMapDetail.AddColumn("OurDODate", Localizer.GetString(InvoiceDetailColumnStringId.OurDODate), DocumentAuditTrail.ColumnType.Date);
            columnMapDetail.AddColumn("DeliveryDate", Localizer.GetString(InvoiceDetailColumnStringId.DeliveryDate), DocumentAuditTrail.ColumnType.Date);
            columnMapDetail.AddColumn("EstimatedDeliveryDate", Localizer.GetString(InvoiceDetailColumnStringId.EstimatedDeliveryDate), DocumentAuditTrail.ColumnType.String);
            columnMapDetail.AddColumn("PostToStockDate", Localizer.GetString(InvoiceDetailColumnStringId.PostToStockDate), DocumentAuditTrail.ColumnType.Date);
            columnMapDetail.AddColumn("Qty", Localizer.GetString(InvoiceDetailColumnStringId.Quantity), DocumentAuditTrail.ColumnType.Quantity);
            columnMapDetail.AddColumn("FOCQty", Localizer.GetString(InvoiceDetailColumnStringId.Quantity), DocumentAuditTrail.ColumnType.Quantity);
            columnMapDetail.AddColumn("UnitPrice", Localizer.GetString(InvoiceDetailColumnStringId.UnitCost), DocumentAuditTrail.ColumnType.MetrialCost);
            columnMapDetail.AddColumn("Discount", Localizer.GetString(InvoiceDetailColumnStringId.Discount), DocumentAuditTrail.ColumnType.String);
            columnMapDetail.AddColumn("TaxType", Localizer.GetString(InvoiceDetailColumnStringId.TaxType), DocumentAuditTrail.ColumnType.String);
            columnMapDetail.AddColumn("TaxRate", Localizer.GetString(InvoiceDetailColumnStringId.TaxRate), DocumentAuditTrail.ColumnType.Percent);
            columnMapDetail.AddColumn("SubTotal", Localizer.GetString(InvoiceDetailColumnStringId.SubTotal), DocumentAuditTrail.ColumnType.Genuine);
            columnMapDetail.AddColumn("BonusPoint", Localizer.GetString(InvoiceDetailColumnStringId.BonusPoint), DocumentAuditTrail.ColumnType.Point);
            columnMapDetail.AddColumn("Transferable", Localizer.GetString(InvoiceDetailColumnStringId.Transferable), DocumentAuditTrail.ColumnType.Boolean);
            columnMapDetail.AddColumn("PrintOut", Localizer.GetString(InvoiceDetailColumnStringId.Print), DocumentAuditTrail.ColumnType.Boolean);
            columnMapDetail.AddColumn("FromDocType", Localizer.GetString(InvoiceDetailColumnStringId.FromDocType), DocumentAuditTrail.ColumnType.String);
            columnMapDetail.AddColumn("FromDocNo", Localizer.GetString(InvoiceDetailColumnStringId.FromDocNo), DocumentAuditTrail.ColumnType.String);
            columnMapDetail.AddColumn("ForConsignment", Localizer.GetString(InvoiceDetailColumnStringId.PostToConsignment), DocumentAuditTrail.ColumnType.Boolean);
            columnMapDetail.AddColumn("AccNo", Localizer.GetString(InvoiceDetailColumnStringId.AccountNo), DocumentAuditTrail.ColumnType.String);
            columnMapDetail.AddColumn("UserUOM", Localizer.GetString(InvoiceDetailColumnStringId.UserUOM), DocumentAuditTrail.ColumnType.String);
            columnMapDetail.AddColumn("SerialNoList", Localizer.GetString(InvoiceDetailColumnStringId.SerialNoList), DocumentAuditTrail.ColumnType.String);
            columnMapDetail.AddColumn("SubQty", Localizer.GetString(InvoiceDetailColumnStringId.PackageUnitQuantity), DocumentAuditTrail.ColumnType.Quantity);

            DocumentAuditTrail auditTrail = new DocumentAuditTrail(dbSetting, "IV");
            string description = "";
            string eventDescription = auditTrail.BuildAuditLog(columnMapMaster, columnMapDetail, eventType, ref description);
            // For non-Add events a deleted AR invoice appends its DocNo and GL ID. Otherwise a
            // newly inserted one puts a line first. DBNull formats as empty text, so that line
            // reads like "GL Transaction ID:  to 123" before the description.
            if (eventType != AuditTrail.EventType.Add)
            {
                if (myDeletedARInvoiceDocNo != "")
                {
                    description = string.Format("{0}\r\n\r\n{1}: {2}\r\n{3}: {4}", description, Localizer.GetString(InvoiceColumnStringId.DeleteARInvoice), myDeletedARInvoiceDocNo, Localizer.GetString(InvoiceColumnStringId.GLTransactionID), myGLTrxID.ToString());
                }
                else if (myGLTrxID != System.DBNull.Value)
                {
                    description = string.Format("{0}: {1} to {2}\r\n{3}", Localizer.GetString(InvoiceColumnStringId.GLTransactionID), System.DBNull.Value, myGLTrxID.ToString(), description);
                }
            }



            long docKey;
            // A deleted row's current values cannot be read, so its DocKey comes from the Original
            // version.
            if (masterRow.RowState == DataRowState.Deleted)
            {
                docKey = Convert.ToInt64(masterRow["DocKey", DataRowVersion.Original]);
            }
            else
            {
                docKey = Convert.ToInt64(masterRow["DocKey"]);
            }
            AuditTrail.Log(dbSetting, "IV", docKey, eventType, eventDescription, description);
            // Add always logs an activity, Modify only when the built description is non-empty,
            // and Delete always. Modify and Delete use the Original DocNo, so a renumbered or
            // deleted invoice is reported under its previous number.
            if (eventType == AuditTrail.EventType.Add)
            {
                eventDescription = Localizer.GetString(InvoiceString.CreateNewInvoice, myUserAuthentication.LoginUserID, masterRow["DocNo"].ToString());
                TelroNex.ActivityStream.Activity.Log(myDBSetting, "IV", docKey, 0, eventDescription, description);
            }
            else if (eventType == AuditTrail.EventType.Modify)
            {
                if (description.Length > 0)
                {
                    eventDescription = Localizer.GetString(InvoiceString.UpdatedInvoice, myUserAuthentication.LoginUserID, masterRow["DocNo", DataRowVersion.Original].ToString());
                    TelroNex.ActivityStream.Activity.Log(myDBSetting, "IV", docKey, 0, eventDescription, description);
                }
            }
            else if (eventType == AuditTrail.EventType.Delete)
            {
                eventDescription = Localizer.GetString(InvoiceString.DeletedInvoice, myUserAuthentication.LoginUserID, masterRow["DocNo", DataRowVersion.Original].ToString());
                TelroNex.ActivityStream.Activity.Log(myDBSetting, "IV", docKey, 0, eventDescription, description);
            }

        }

        /// <summary>
        /// Logs an approval entry under type "CS" listing the description of each audit row. Only
        /// rows whose DtlKey still exists in the detail table are listed; Rows.Find needs the
        /// detail table's primary key to be set. A null or empty audit table logs nothing.
        /// </summary>
        protected void PostChangeUnitPriceApprovalAuditLog(DBSetting newDBSetting, DataTable detailTable, DataTable auditTable, string docNo, long docKey)
        {
            if (auditTable == null || auditTable.Rows.Count == 0) return;
            string eventDescription = Localizer.GetString(InvoiceString.ChangePriceInInvoice, docNo);
            System.Text.StringBuilder description = new System.Text.StringBuilder();
            foreach (DataRow row in auditTable.Rows)
            {
                if (row.RowState == DataRowState.Deleted) continue;
                if (detailTable.Rows.Find(row["DtlKey"]) == null) continue;
                description.AppendLine(row["Description"].ToString());
            }
            AuditTrail.Log(newDBSetting, "CS", docKey, AuditTrail.EventType.Approve, eventDescription, description.ToString());
        }

        /// <summary>
        /// Adds the member's point transaction only when there are points, a member number, a valid
        /// date and no cancellation. In any other case, including a total of 0, the earlier point
        /// transaction for this invoice is removed.
        /// </summary>
        protected void PostToBonusPointTrans(DataSet ds, DBSetting newDBSetting)
        {
            DataRow masterRow = ds.Tables["Master"].Rows[0];
            DateTime docDate = Convert.ToDateTime(masterRow["DocDate"]);
            bool cancelled = Convert.TextToBoolean(masterRow["Cancelled"]);
            string memberNo = masterRow["MemberNo"].ToString();
            decimal totalBonusPoint = Convert.ToDecimal(masterRow["TotalBonusPoint"]);
            bool valid = masterRow["TotalBonusPoint"] != System.DBNull.Value && memberNo.Length > 0 && docDate >= FiscalYear.ActualDataStartDate
                && cancelled == false && totalBonusPoint != 0;
            if (valid)
            {
                BonusPointTransCommand.Create(newDBSetting).AddPointTrans("IV", masterRow);
            }
            else
            {
                DeleteFromMemberPointTrans(masterRow, newDBSetting);
            }
        }

        /// <summary>
        /// Removes the "IV" point transaction tied to this master row.
        /// </summary>
        protected void DeleteFromMemberPointTrans(DataRow row, DBSetting newDBSetting)
        {
            BonusPointTransCommand.Create(newDBSetting).RemovePointTrans("IV", row);
        }

        /// <summary>
        /// Mirrors lines flagged ForConsignment into a linked consignment document. With no such
        /// lines the linked consignment is deleted and CSGNDocKey cleared. With lines, the
        /// consignment is updated or created, rebuilt and saved, and its key stored back. Before
        /// the data start date any link is removed. With no lines and no link, nothing happens.
        /// </summary>
        protected void PostToConsignment(DataSet ds, DBSetting dbSetting)
        {
            DataTable detailTable = ds.Tables["Detail"];
            DataRow masterRow = ds.Tables["Master"].Rows[0];
            if (Convert.ToDateTime(masterRow["DocDate"]) >= this.FiscalYear.ActualDataStartDate)
            {
                DataRow[] csRows = detailTable.Select(" ForConsignment = 'T' ", "Seq", DataViewRowState.CurrentRows);
                if (csRows.Length == 0 && masterRow["CSGNDocKey"] != System.DBNull.Value)
                {
                    DeleteFromConsignment(Convert.ToInt64(masterRow["CSGNDocKey"]), dbSetting);
                    masterRow["CSGNDocKey"] = DBNull.Value;
                    return;
                }
                else if (csRows.Length > 0)
                {
                    CYDETOR.TelroNex.Invoicing.Sales.Consignment.ConsignmentCommand cmd = CYDETOR.TelroNex.Invoicing.Sales.Consignment.ConsignmentCommand.Create(dbSetting);
                    // If no consignment is found for the stored key, a new one is created.
                    CYDETOR.TelroNex.Invoicing.Sales.Consignment.Consignment cgh = cmd.Edit(Convert.ToInt64(masterRow["CSGNDocKey"]));
                    if (cgh == null)
                        cgh = cmd.AddNew();

                    //Avoid from Save & Submit committing the Changes when Referenced Documents is made
                    if (masterRow.RowState == DataRowState.Modified
                        && Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Original])
                        != Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Current]))
                    {
                        // When the invoice's cancel flag changed and the consignment already has
                        // the new state, the method stops here. Example: invoice cancelled,
                        // consignment already cancelled, so nothing else is written.
                        if (cgh.Cancelled == Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Current]))
                            return;
                    }

                    cgh.SourceKey = Convert.ToInt64(masterRow["DocKey"]);
                    cgh.SourceType = "IV";
                    cgh.Attention = masterRow["Attention"].ToString();
                    cgh.DataTableMaster.Rows[0]["Cancelled"] = masterRow["Cancelled"];
                    cgh.DocDate = Convert.ToDBDateTime(masterRow["DocDate"]);
                    cgh.DebtorCode = masterRow["DebtorCode"].ToString();
                    cgh.DebtorName = masterRow["DebtorName"].ToString();
                    cgh.BranchCode = Convert.ToDBString(masterRow["BranchCode"]); ;
                    cgh.DeliverAddr1 = masterRow["DeliverAddr1"].ToString();
                    cgh.DeliverAddr2 = masterRow["DeliverAddr2"].ToString();
                    cgh.DeliverAddr3 = masterRow["DeliverAddr3"].ToString();
                    cgh.DeliverAddr4 = masterRow["DeliverAddr4"].ToString();
                    cgh.DeliverContact = masterRow["DeliverContact"].ToString();
                    cgh.DeliverFax1 = masterRow["DeliverFax1"].ToString();
                    cgh.DeliverPhone1 = masterRow["DeliverPhone1"].ToString();
                    cgh.Description = Localizer.GetString(InvoiceString.PostFromInvoice, masterRow["DocNo"].ToString());
                    cgh.Fax1 = masterRow["Fax1"].ToString();
                    cgh.InvAddr1 = masterRow["InvAddr1"].ToString();
                    cgh.InvAddr2 = masterRow["InvAddr2"].ToString();
                    cgh.InvAddr3 = masterRow["InvAddr3"].ToString();
                    cgh.InvAddr4 = masterRow["InvAddr4"].ToString();
                    cgh.Note = masterRow["Note"].ToString();
                    cgh.Phone1 = masterRow["Phone1"].ToString();
                    cgh.Remark1 = masterRow["Remark1"].ToString();
                    cgh.Remark2 = masterRow["Remark2"].ToString();
                    cgh.Remark3 = masterRow["Remark3"].ToString();
                    cgh.Remark4 = masterRow["Remark4"].ToString();
                    cgh.SalesAgent = masterRow["SalesAgent"];

                    bool docOriCancel = false;
                    bool docCurCancel = false;
                    // The header's cancel flag was copied above. If that assignment changed it,
                    // details and serial numbers are left alone and only the header is saved.
                    if (cgh.DataTableMaster.Rows[0].RowState == DataRowState.Modified)
                    {
                        docOriCancel = Convert.TextToBoolean(cgh.DataTableMaster.Rows[0]["Cancelled", DataRowVersion.Original]);
                        docCurCancel = Convert.TextToBoolean(cgh.DataTableMaster.Rows[0]["Cancelled", DataRowVersion.Current]);
                    }
                    if (docOriCancel == docCurCancel)    //When document is not cancelled, we insert SN.
                    {
                        SerialNumberHelper snHelper = new SerialNumberHelper(dbSetting);

                        // Every existing consignment line is marked deleted and then re-added from
                        // the current invoice lines, so the consignment always mirrors the
                        // invoice.
                        foreach (DataRow detailRow in cgh.DataTableDetail.Rows)
                        {
                            if (detailRow.RowState != DataRowState.Deleted)
                                detailRow.Delete();
                        }
                        DataRow newSerialNoRow = null;
                        foreach (DataRow row in csRows)
                        {
                            CYDETOR.TelroNex.Invoicing.Sales.Consignment.ConsignmentDetail detail = cgh.AddDetail();
                            detail.DeptNo = Convert.ToDBString(row["DeptNo"]);
                            detail.Description = Convert.ToDBString(row["Description"]);
                            detail.FurtherDescription = Convert.ToDBString(row["FurtherDescription"]);
                            detail.ItemCode = Convert.ToDBString(row["ItemCode"]);
                            detail.Location = Convert.ToDBString(row["Location"]);
                            detail.BatchNo = Convert.ToDBString(row["BatchNo"]);
                            detail.ProjNo = Convert.ToDBString(row["ProjNo"]);
                            // The invoice quantity is negated on the consignment line, so 5 sold
                            // becomes -5.
                            detail.Qty = -Convert.ToDecimal(row["Qty"]);
                            detail.UOM = Convert.ToDBString(row["UOM"]);
                            detail.UnitPrice = Convert.ToDBDecimal(row["UnitPrice"]);
                            detail.Discount = Convert.ToDBString(row["Discount"]);

                            DataRow[] serialNums = ds.Tables["SerialNoTrans"].Select("DtlKey = " + row["DtlKey"].ToString());
                            foreach (DataRow serialNoRow in serialNums)
                            {
                                newSerialNoRow = cgh.AddSerialNoDetail(detail.DtlKey);
                                newSerialNoRow["FromSerialNo"] = serialNoRow["FromSerialNo"];
                                newSerialNoRow["ToSerialNo"] = serialNoRow["ToSerialNo"];
                                // A blank ToSerialNo means a single serial number, counted as 1. A
                                // range is counted by SerialNumberHelper.GetCount.
                                if (newSerialNoRow["ToSerialNo"].ToString().Trim().Length == 0)
                                {
                                    newSerialNoRow["count"] = 1;
                                }
                                else
                                {
                                    newSerialNoRow["count"] = SerialNumberHelper.GetCount(serialNoRow["FromSerialNo"].ToString(), serialNoRow["ToSerialNo"].ToString(), true);
                                }
                                newSerialNoRow["ItemCode"] = serialNoRow["ItemCode"];
                                newSerialNoRow["ManufacturedDate"] = serialNoRow["ManufacturedDate"];
                                newSerialNoRow["ExpiryDate"] = serialNoRow["ExpiryDate"];
                                newSerialNoRow["LastSalesDate"] = serialNoRow["LastSalesDate"];
                                newSerialNoRow["Remarks"] = serialNoRow["Remarks"];
                                newSerialNoRow["Cancelled"] = serialNoRow["Cancelled"];
                            }
                        }
                    }

                    // The registry decides the numbering: reuse the invoice DocNo, or let the
                    // consignment number itself with a configured format name.
                    if (myDBReg.GetBoolean(new TelroNex.RegistryID.Misc.UseSalesDocumentNoPostToConsignment()))
                    {
                        cgh.DocNo = masterRow["DocNo"].ToString();
                        cgh.Save();
                    }
                    else
                    {
                        cgh.DocNoFormatName = myDBReg.GetString(new TelroNex.RegistryID.Misc.SalesPostToConsignmentDocNoFormatName());
                        cgh.Save();
                    }
                    masterRow["CSGNDocKey"] = cgh.DocKey;
                    return;
                }
            }
            else
            {
                if (masterRow["CSGNDocKey"] != System.DBNull.Value)
                    DeleteFromConsignment(Convert.ToInt64(masterRow["CSGNDocKey"]), dbSetting);
                masterRow["CSGNDocKey"] = System.DBNull.Value;
            }
        }

        /// <summary>
        /// Only a concurrency failure is ignored. Any other delete error reaches the caller.
        /// </summary>
        protected void DeleteFromConsignment(long docKey, DBSetting dbSetting)
        {
            try
            {
                CYDETOR.TelroNex.Invoicing.Sales.Consignment.ConsignmentCommand.Create(dbSetting).Delete(docKey);
            }
            catch (System.Data.DBConcurrencyException) { }
        }

        /// <summary>
        /// Post the Reallocate Purchase By Project to G/L.
        /// </summary>
        /// <param name="ds">The dataset.</param>
        /// <param name="newDBSetting">DBSetting.</param>
        public void PostToJE(DataSet ds, DBSetting newDBSetting)
        {
            // Posts a reallocation journal when ReallocatePurchaseByProject is "T" and at least
            // one line has a project or department with nonzero LocalTotalCost. Otherwise any
            // earlier journal is deleted and the key cleared. The filter reads LocalTotalCost,
            // which PostToStockCosting writes.
            DataRow masterRow = ds.Tables["Master"].Rows[0];

            if (Convert.TextToBoolean(masterRow["ReallocatePurchaseByProject"]) == true)
            {
                if (ds.Tables["Detail"].Select("(ProjNo IS NOT NULL OR DeptNo IS NOT NULL) AND LocalTotalCost <> 0").Length == 0)
                {
                    this.DeletePostToJE(masterRow["ReallocatePurchaseByProjectJEDocKey"], newDBSetting);
                    masterRow["ReallocatePurchaseByProjectJEDocKey"] = DBNull.Value;
                    return;
                }
                else
                {
                    PostToJEHelper helper = new PostToJEHelper(newDBSetting);
                    masterRow["ReallocatePurchaseByProjectJEDocKey"] = helper.PostToJE(ds, "IV");
                }
            }
            else
            {
                this.DeletePostToJE(masterRow["ReallocatePurchaseByProjectJEDocKey"], newDBSetting);
                masterRow["ReallocatePurchaseByProjectJEDocKey"] = DBNull.Value;
            }
        }

        /// <summary>
        /// Delete the Post to J/E.
        /// </summary>
        /// <param name="dockey">The Doc Key.</param>
        /// <param name="newDBSetting">DB Setting.</param>
        public void DeletePostToJE(object dockey, DBSetting newDBSetting)
        {
            // The stored key is passed as an object as is, so DBNull reaches DeleteJE when no
            // journal was linked.
            PostToJEHelper helper = new PostToJEHelper(newDBSetting);
            helper.DeleteJE(dockey);
        }

        /// <summary>
        /// Writes one price-history row per current detail line and per current package child,
        /// keyed by DtlKey. Detail rows carry PackageDocKey and no parent key; package children
        /// carry ParentDtlKey and no PackageDocKey. Before the data start date the history for this
        /// invoice is removed instead. The master Guid is cast directly, so it must not be DBNull.
        /// </summary>
        protected void PostToIPHIST(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detailTable = ds.Tables["Detail"];
            DataRow masterRow = ds.Tables["Master"].Rows[0];
            DataTable packageTable = ds.Tables["PackageDetail"];
            DateTime docDate = Convert.ToDateTime(masterRow["DocDate"]);
            long docKey = Convert.ToInt64(masterRow["DocKey"]);
            if (docDate >= FiscalYear.ActualDataStartDate)
            {
                PriceHistoryTrans iPHistTrans = new PriceHistoryTrans("IV", docKey);
                DataRow[] detailRows = detailTable.Select("", "Seq", DataViewRowState.CurrentRows);
                foreach (DataRow row in detailRows)
                {
                    long iPHistDocKey = Convert.ToInt64(row["DtlKey"]);
                    iPHistTrans.Add(
                        iPHistDocKey,							// use DtlKey as the row key of the IPHIST
                        masterRow["DebtorCode"],
                        masterRow["DocNo"].ToString(),
                        docDate,
                        masterRow["SalesAgent"],
                        row["Description"],
                        row["FurtherDescription"],
                        row["ItemCode"],
                        row["UOM"],
                        row["Location"],
                        row["BatchNo"],
                        row["ProjNo"],
                        row["DeptNo"],
                        row["Qty"],
                        row["Rate"],
                        row["SmallestQty"],
                        row["FocQty"],
                        row["UnitPrice"],
                        row["Discount"],
                        row["TaxType"],
                        row["SubTotal"],
                        masterRow["BranchCode"],
                        Convert.ToDecimal(masterRow["CurrencyRate"]),
                        Convert.TextToBoolean(masterRow["Cancelled"]),
                        row["PackageDocKey"],
                        DBNull.Value,
                        masterRow["MemberNo"],
                        (System.Guid)masterRow["Guid"],
                        row["TaxRate"]
                    );
                }
                DataRow[] packageRows = packageTable.Select("", "Seq", DataViewRowState.CurrentRows);
                foreach (DataRow row in packageRows)
                {
                    long iPHistDocKey = Convert.ToInt64(row["DtlKey"]);
                    iPHistTrans.Add(
                        iPHistDocKey,							// use DtlKey as the row key of the IPHIST
                        masterRow["DebtorCode"],
                        masterRow["DocNo"].ToString(),
                        docDate,
                        masterRow["SalesAgent"],
                        row["Description"],
                        row["FurtherDescription"],
                        row["ItemCode"],
                        row["UOM"],
                        row["Location"],
                        row["BatchNo"],
                        row["ProjNo"],
                        row["DeptNo"],
                        row["Qty"],
                        row["Rate"],
                        row["SmallestQty"],
                        row["FocQty"],
                        row["UnitPrice"],
                        row["Discount"],
                        row["TaxType"],
                        row["SubTotal"],
                        masterRow["BranchCode"],
                        Convert.ToDecimal(masterRow["CurrencyRate"]),
                        Convert.TextToBoolean(masterRow["Cancelled"]),
                        DBNull.Value,
                        row["ParentDtlKey"],
                        masterRow["MemberNo"],
                        (System.Guid)masterRow["Guid"],
                        row["TaxRate"]
                    );
                }
                // Both sets of rows go to the price history in one call.
                PriceHistoryCommand.Create(newDBSetting).Add(iPHistTrans);
            }
            else
            {
                DeleteFromIPHIST(docKey, newDBSetting);
            }
        }

        protected void DeleteFromIPHIST(long dockey, DBSetting newDBSetting)
        {
            // Removes all "IV" price-history rows for this DocKey.
            PriceHistoryCommand.Create(newDBSetting).Remove("IV", dockey);
        }

        /// <summary>
        /// Sets the knock-off of this invoice's AR invoice to 0 in the given payment and saves the
        /// payment. It does nothing when either reference key is DBNull or no payment is given.
        /// </summary>
        protected void DeleteARInvoiceKnockOff(DataSet ds, ARPaymentEntity arPayment, DBSetting newDBSetting)
        {
            DataRow masterRow = ds.Tables["Master"].Rows[0];
            if (masterRow["ReferDocKey"] == System.DBNull.Value) return;				// no reference DocKey
            if (masterRow["ReferPaymentDocKey"] == System.DBNull.Value) return;			// no reference payment
            if (arPayment == null) return;
            long referDocKey = Convert.ToInt64(masterRow["ReferDocKey"]);				// ARInvoice DocKey
            arPayment.KnockOff("RI", referDocKey, 0);
            ARPaymentDataAccess accessARPayment = ARPaymentDataAccess.Create(newDBSetting);
            accessARPayment.AllowByPassTaxTransSeverity = true;
            accessARPayment.SaveARPayment(arPayment, masterRow["LastModifiedUserID"].ToString());
        }

        /// <summary>
        /// Copies the first source row into the row with the same DocKey in the target, adding a
        /// row if none exists. Only columns present in both tables are copied. If the target has no
        /// primary key, DocKey becomes one. Any error, including an empty source, is swallowed.
        /// </summary>
        protected void UpdateRowOtherDataTables(DataTable datatable, DataTable dataTableSource)
        {
            if (datatable.PrimaryKey.Length == 0)
                datatable.PrimaryKey = new DataColumn[] { datatable.Columns["DocKey"] };
            try
            {
                DataRow targetRow = datatable.Rows.Find(dataTableSource.Rows[0]["DocKey"]);
                if (targetRow == null)
                    targetRow = datatable.NewRow();
                foreach (DataColumn column in targetRow.Table.Columns)
                {
                    int i = dataTableSource.Columns.IndexOf(column.ColumnName);
                    if (i >= 0)
                        targetRow[column] = dataTableSource.Rows[0][i];
                }
                targetRow.EndEdit();
                if (targetRow.RowState == DataRowState.Detached)
                    datatable.Rows.Add(targetRow);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the Amount of the first live knock-off row of type "RI" that points at this
        /// invoice's AR invoice. It returns 0 when a reference key or the payment is missing, or no
        /// row matches.
        /// </summary>
        protected decimal GetARInvoiceKnockOffValue(DataSet ds, ARPaymentEntity aPayment)
        {
            DataRow masterRow = ds.Tables["Master"].Rows[0];
            if (masterRow["ReferDocKey"] == System.DBNull.Value) return 0;				// no reference DocKey
            if (masterRow["ReferPaymentDocKey"] == System.DBNull.Value) return 0;			// no reference payment
            if (aPayment == null) return 0;
            long referDocKey = Convert.ToInt64(masterRow["ReferDocKey"]);				// ARInvoice DocKey

            foreach (DataRow row in aPayment.ARPaymentKnockOffTable.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                if ((Convert.ToInt64(row["KnockOffDocKey"]) == referDocKey)
                    && (row["KnockOffDocType"].ToString() == "RI"))
                {
                    return Convert.ToDecimal(row["Amount"]);
                }
            }
            return 0;
        }

        /// <summary>
        /// Saves the invoice's payment and knocks off the smaller of FinalTotal and the money still
        /// free. The free amount adds back this invoice's previous knock-off so a re-save is not
        /// counted against itself. Example: payment 500, knocked off 200 (150 of it here), so 450
        /// is free. A total of 400 knocks off 400; a total of 600 knocks off 450.
        /// </summary>
        protected void SaveARPayment(DataSet ds, ARPaymentEntity arPayment, DBSetting dbSetting)
        {
            string currentUserID = myUserAuthentication.LoginUserID;
            DataTable detailTable = ds.Tables["Detail"];
            DataRow masterRow = ds.Tables["Master"].Rows[0];
            if (arPayment == null) return;
            if (masterRow["ReferDocKey"] == System.DBNull.Value) return;				// no reference DocKey
            if (masterRow["ReferPaymentDocKey"] == System.DBNull.Value) return;			// no reference payment
            SalesCommonFunction.CheckARPaymentDocNo(masterRow["DocNo"].ToString(), arPayment.DocKey, dbSetting);
            ARPaymentDataAccess accessARPayment = ARPaymentDataAccess.Create(dbSetting);
            accessARPayment.AllowByPassTaxTransSeverity = true;
            long referDocKey = Convert.ToInt64(masterRow["ReferDocKey"]);				// ARInvoice DocKey
            decimal finalTotal = Convert.ToDecimal(masterRow["FinalTotal"]);			// final total
            long referPaymentDocKey = Convert.ToInt64(masterRow["ReferPaymentDocKey"]); //AR Payment DocKey
            SalesPayment newSalesPayment = SalesPayment.Get(referPaymentDocKey, dbSetting);
            if (newSalesPayment == null)
            {
                newSalesPayment = SalesPayment.Create(referPaymentDocKey, Convert.ToInt64(masterRow["DocKey"]), "IV", dbSetting);
            }

            // The entered payment is copied into the stored SalesPayment entity, and the knock-off
            // is set on that copy. The original arPayment object is left unchanged.
            CopyARPayment(arPayment, newSalesPayment.ARPayment);
            decimal outstandingAmt = arPayment.PaymentAmt - arPayment.KnockOffAmt; // AR Payment Outstanding Amount
            outstandingAmt += GetARInvoiceKnockOffValue(ds, arPayment); // AR Payment Outstanding Amount + Last Knock Off Amount
            if (finalTotal > outstandingAmt) // If Final Total > AR Payment Outstanding + Knock Off Value
            {
                newSalesPayment.ARPayment.KnockOff("RI", referDocKey, outstandingAmt); // Assign Outstanding Amount as Knock Off Value
            }
            else
            {
                newSalesPayment.ARPayment.KnockOff("RI", referDocKey, finalTotal); // Else assign the Final Total as Knock Off Value
            }

            newSalesPayment.ARPayment.Description = Localizer.GetString(InvoiceString.PaymentFromInvoice, masterRow["DocNo"].ToString());

            if (DBRegistry.Create(dbSetting).GetBoolean(new TelroNex.RegistryID.Misc.InvoiceORNoFollowIVNo()))
            {
                newSalesPayment.ARPayment.DocNo = masterRow["DocNo"].ToString();
            }
            accessARPayment.SaveARPayment(newSalesPayment.ARPayment, currentUserID);
            // The saved payment's key is written back so the next save fetches this same payment.
            masterRow["ReferPaymentDocKey"] = newSalesPayment.DocKey;
        }

        /// <summary>
        /// Copies header fields and detail lines onto the target payment. Added rows become new
        /// details. Other live rows update the detail with the same DtlKey, so the target must
        /// already hold it. Deleted rows remove it by their original key. Most nullable fields are
        /// copied only when set, so the target keeps its value; BankChargeTaxType and
        /// WithholdingTaxCode are cleared to DBNull when the source is null.
        /// </summary>
        protected ARPaymentEntity CopyARPayment(ARPaymentEntity fromEntity, ARPaymentEntity toEntity)
        {
            toEntity.DebtorCode = fromEntity.DebtorCode;
            toEntity.CurrencyCode = fromEntity.CurrencyCode;
            toEntity.DeptNo = fromEntity.DeptNo;
            toEntity.Description = fromEntity.Description;
            toEntity.DocDate = fromEntity.DocDate;
            toEntity.DocNo = fromEntity.DocNo;
            toEntity.Note = fromEntity.Note;
            toEntity.ProjNo = fromEntity.ProjNo;
            toEntity.SourceKey = fromEntity.SourceKey;
            toEntity.SourceType = fromEntity.SourceType;
            toEntity.ToDebtorRate = fromEntity.ToDebtorRate;
            toEntity.ToHomeRate = fromEntity.ToHomeRate;

            ARPaymentDTLEntity toARPaymentDTLEntity = null;
            WithholdingTaxDocDTLEntity toWithholdingDocEntity = null;
            foreach (DataRow row in fromEntity.ARPaymentDTLTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    if (row.RowState == DataRowState.Added)
                    {
                        toARPaymentDTLEntity = toEntity.NewDetail();
                    }
                    else
                    {
                        toARPaymentDTLEntity = toEntity.GetDetail(Convert.ToInt64(row["DtlKey"]));
                    }

                    if (!System.Convert.IsDBNull(row["PaymentMethod"]))
                    {
                        toARPaymentDTLEntity.PaymentMethod = row["PaymentMethod"].ToString();
                    }
                    if (!System.Convert.IsDBNull(row["ChequeNo"]))
                    {
                        toARPaymentDTLEntity.ChequeNo = row["ChequeNo"].ToString();
                    }
                    if (!System.Convert.IsDBNull(row["PaymentAmt"]))
                    {
                        // The target amount includes the withholding tax. Example: PaymentAmt 95
                        // and WithholdingTax 5 give 100.
                        toARPaymentDTLEntity.PaymentAmt = Convert.ToDecimal(row["PaymentAmt"]) + Convert.ToDecimal(row["WithholdingTax"]);
                    }
                    if (!System.Convert.IsDBNull(row["BankCharge"]))
                    {
                        toARPaymentDTLEntity.BankCharge = Convert.ToDecimal(row["BankCharge"]);
                    }
                    if (!System.Convert.IsDBNull(row["BankChargeTaxType"]))
                    {
                        toARPaymentDTLEntity.BankChargeTaxType = row["BankChargeTaxType"].ToString();
                    }
                    else
                    {
                        toARPaymentDTLEntity.BankChargeTaxType = DBNull.Value;
                    }
                    if (!System.Convert.IsDBNull(row["BankChargeTaxRate"]))
                    {
                        toARPaymentDTLEntity.BankChargeTaxRate = Convert.ToDecimal(row["BankChargeTaxRate"]);
                    }
                    if (!System.Convert.IsDBNull(row["BankChargeTax"]))
                    {
                        toARPaymentDTLEntity.BankChargeTax = Convert.ToDecimal(row["BankChargeTax"]);
                    }
                    if (!System.Convert.IsDBNull(row["BankChargeTaxRefNo"]))
                    {
                        toARPaymentDTLEntity.BankChargeTaxRefNo = row["BankChargeTaxRefNo"].ToString();
                    }
                    if (!System.Convert.IsDBNull(row["PaymentBy"]))
                    {
                        toARPaymentDTLEntity.PaymentBy = row["PaymentBy"].ToString();
                    }
                    if (!System.Convert.IsDBNull(row["FloatDay"]))
                    {
                        toARPaymentDTLEntity.FloatDay = Convert.ToInt32(row["FloatDay"]);
                    }
                    if (!System.Convert.IsDBNull(row["IsRCHQ"]))
                    {
                        toARPaymentDTLEntity.IsRCHQ = Convert.TextToBoolean(row["IsRCHQ"]);
                    }
                    if (!System.Convert.IsDBNull(row["RCHQDate"]))
                    {
                        toARPaymentDTLEntity.RCHQDate = row["RCHQDate"];
                    }
                    if (!System.Convert.IsDBNull(row["ToBankRate"]))
                    {
                        toARPaymentDTLEntity.ToBankRate = Convert.ToDecimal(row["ToBankRate"]);
                    }
                    if (!System.Convert.IsDBNull(row["DepositDocKey"]))
                    {
                        toARPaymentDTLEntity.DepositDocKey = row["DepositDocKey"];
                    }
                    if (!System.Convert.IsDBNull(row["BankChargeProjNo"]))
                    {
                        toARPaymentDTLEntity.BankChargeProjNo = row["BankChargeProjNo"];
                    }
                    if (!System.Convert.IsDBNull(row["BankChargeDeptNo"]))
                    {
                        toARPaymentDTLEntity.BankChargeDeptNo = row["BankChargeDeptNo"];
                    }

                    // Each withholding row for the source DtlKey is added to the target as a new
                    // row, even when the detail line already existed.
                    foreach (DataRow childrenRow in fromEntity.WithholdingTaxDocDTLTable.Select("DtlKey=" + Convert.ToDecimal(row["DtlKey"])))
                    {
                        toWithholdingDocEntity = toEntity.NewWithholdingTaxDetail(toARPaymentDTLEntity.DtlKey);
                        if (!System.Convert.IsDBNull(childrenRow["PaymentAmt"]))
                        {
                            toWithholdingDocEntity.PaymentAmt = Convert.ToDecimal(childrenRow["PaymentAmt"]);
                        }
                        if (!System.Convert.IsDBNull(childrenRow["WithholdingTaxCode"]))
                        {
                            toWithholdingDocEntity.WithholdingTaxCode = childrenRow["WithholdingTaxCode"].ToString();
                        }
                        else
                        {
                            toWithholdingDocEntity.WithholdingTaxCode = DBNull.Value;
                        }
                        if (!System.Convert.IsDBNull(childrenRow["WithholdingTaxRate"]))
                        {
                            toWithholdingDocEntity.WithholdingTaxRate = Convert.ToDecimal(childrenRow["WithholdingTaxRate"]);
                        }
                        if (!System.Convert.IsDBNull(childrenRow["WithholdingTax"]))
                        {
                            toWithholdingDocEntity.WithholdingTax = Convert.ToDecimal(childrenRow["WithholdingTax"]);
                        }
                    }
                }
                else
                {
                    toEntity.DeleteDetail(Convert.ToInt64(row["DtlKey", DataRowVersion.Original]));
                }
            }
            return toEntity;
        }
        #endregion
        #region Serial No

        /// <summary>
        /// Replaces line costs with serial-number costs, then re-adds each package parent's cost
        /// from all its children. It returns early when there are no detail rows or no serial rows.
        /// Deleted lines and items without serial numbers keep their current costs.
        /// </summary>
        protected void CheckCostingBySerialNo(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detailTable = ds.Tables["Detail"];
            DataTable serialNoTrans = ds.Tables["SerialNoTrans"];
            DataTable packageTable = ds.Tables["PackageDetail"];
            if (detailTable.Rows.Count == 0) return;									// no details
            if (serialNoTrans.Rows.Count == 0) return;									// no details

            SerialNumberHelper helper = new SerialNumberHelper(newDBSetting, "DO");

            foreach (DataRow row in detailTable.Rows)
            {
                if (row.RowState == DataRowState.Deleted) continue;
                if (!InvoicingHelper.HasSerialNo(newDBSetting, row["ItemCode"].ToString())) continue;

                helper.GetTotalCostBySN(serialNoTrans, row);
            }

            // Every child's LocalTotalCost is summed, serial-numbered or not. The package line's
            // cost therefore always equals the sum of its children after this step.
            DataRow[] packageRows = detailTable.Select("ItemCode IS NULL AND (Qty <> 0 OR FocQty <> 0) AND PackageDocKey is not null", "Seq");
            foreach (DataRow packageRow in packageRows)
            {
                if (packageRow.RowState == DataRowState.Deleted) continue;
                DataRow[] packageDetailRows = packageTable.Select("ParentDtlKey = " + packageRow["DtlKey"].ToString());
                decimal packageLocalTotalCost = 0;
                foreach (DataRow packageDetailRow in packageDetailRows)
                {
                    if (InvoicingHelper.HasSerialNo(newDBSetting, packageDetailRow["ItemCode"].ToString()))
                    {
                        helper.GetTotalCostBySN(serialNoTrans, packageDetailRow);
                    }
                    packageLocalTotalCost += Convert.ToDecimal(packageDetailRow["LocalTotalCost"]);
                }
                packageRow["LocalTotalCost"] = packageLocalTotalCost;
            }

        }

        /// <summary>
        /// Saves serial numbers for every detail and package row. With PostToStock off, the
        /// invoice's serial numbers are deleted instead. When the cancel flag changed in this edit,
        /// nothing is saved here, and the cancel change is left to CancelUncancelSerialNo. It
        /// returns early when there are no detail rows or no serial rows.
        /// </summary>
        protected void SaveSerialNo(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detailTable = ds.Tables["Detail"];
            DataTable serialNoTrans = ds.Tables["SerialNoTrans"];
            DataTable packageTable = ds.Tables["PackageDetail"];
            if (detailTable.Rows.Count == 0) return;					// no details
            if (serialNoTrans.Rows.Count == 0) return;					// no details

            DataRow masterRow = ds.Tables["Master"].Rows[0];

            long docKey = Convert.ToInt64(masterRow["DocKey"]);

            if (!Convert.TextToBoolean(masterRow["PostToStock"]))
            {
                this.DeleteSerialNo(ds, newDBSetting);
                return;
            }

            if (masterRow.RowState == DataRowState.Modified
                && Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Original])
                != Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Current]))
            {
                //If cancelled property changes, return it first.
                return;
            }

            SerialNumberHelper helper = new SerialNumberHelper(newDBSetting, "IV");

            foreach (DataRow row in detailTable.Rows)
                helper.SaveSerialNo(masterRow, row, serialNoTrans);

            foreach (DataRow row in packageTable.Rows)
                helper.SaveSerialNo(masterRow, row, serialNoTrans);

        }

        /// <summary>
        /// Applies a cancel or uncancel to the serial numbers of every detail and package row. Each
        /// row's ForConsignment flag is passed along. It does nothing when there are no detail rows
        /// or no serial rows.
        /// </summary>
        protected void CancelUncancelSerialNo(DataSet ds, DBSetting newDBSetting, bool isCancelled)
        {
            DataTable detailTable = ds.Tables["Detail"];
            DataTable serialNoTrans = ds.Tables["SerialNoTrans"];
            DataRow masterRow = ds.Tables["Master"].Rows[0];
            DataTable packageTable = ds.Tables["PackageDetail"];

            if (detailTable.Rows.Count == 0) return;					// no details
            if (serialNoTrans.Rows.Count == 0) return;					// no details

            SerialNumberHelper helper = new SerialNumberHelper(newDBSetting, "IV");

            foreach (DataRow row in detailTable.Rows)
                helper.CancellationSN(row, serialNoTrans, isCancelled, Convert.TextToBoolean(row["ForConsignment"]));
            foreach (DataRow row in packageTable.Rows)
                helper.CancellationSN(row, serialNoTrans, isCancelled, Convert.TextToBoolean(row["ForConsignment"]));
        }

        /// <summary>
        /// Removes this invoice's serial numbers row by row, using the master's original Cancelled
        /// and PostToStock values so the helper knows what was posted before the edit.
        /// </summary>
        protected void DeleteSerialNo(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detailTable = ds.Tables["Detail"];
            DataTable serialNoTrans = ds.Tables["SerialNoTrans"];
            DataTable packageTable = ds.Tables["PackageDetail"];
            if (detailTable.Rows.Count == 0) return;				// no details
            if (serialNoTrans.Rows.Count == 0) return;				// no details

            DataRow masterRow = ds.Tables["Master"].Rows[0];

            // A new master row has no Original version, so reading the original flags below would
            // throw. Nothing of a new invoice has been saved to delete.
            if (masterRow.RowState == DataRowState.Added) return;

            long docKey = Convert.ToInt64(masterRow["DocKey"]);
            bool oriCancelled = Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Original]);	// obtain original cancel status
            bool oriPostToStock = Convert.TextToBoolean(masterRow["PostToStock", DataRowVersion.Original]);	// obtain original postToStock status

            SerialNumberHelper helper = new SerialNumberHelper(newDBSetting, "IV");

            foreach (DataRow row in detailTable.Rows)
            {
                helper.DeleteSN(docKey, row, serialNoTrans, oriCancelled, oriPostToStock, Convert.TextToBoolean(row["ForConsignment"]));
            }

            foreach (DataRow row in packageTable.Rows)
            {
                helper.DeleteSN(docKey, row, serialNoTrans, oriCancelled, oriPostToStock, Convert.TextToBoolean(row["ForConsignment"]));
            }
        }
        #endregion
        #endregion
    }
    #endregion
}
