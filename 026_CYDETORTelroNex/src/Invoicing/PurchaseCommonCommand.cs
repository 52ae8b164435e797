/*
 * Base command classes for purchase documents, layered on the shared invoicing command. The
 * constructor reads the purchase settings from the registry once, after the base constructor has
 * run. The rest of the code uses those settings in several places. It checks the dataset structure
 * for purchase tables and gives new master rows their defaults. It also builds the listing SQL,
 * joining creditor, GL, AP invoice or downstream document tables only when the requested columns
 * need them. Posting account codes are resolved by falling back from the creditor's account group,
 * to the item's group, to the registry default.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.RegistryID.DefaultJournalType;
using CYDETOR.TelroNex.RegistryID.DefaultAccount;
using CYDETOR.TelroNex.RegistryID.ColorIndication;
using CYDETOR.TelroNex.RegistryID.Misc;
using System.Text;
using System.Collections.Generic;

namespace CYDETOR.TelroNex.Invoicing {

    #region PurchaseCommonCommand
    /// <summary>
    /// Holds purchase settings loaded from the registry at construction, so later changes to the
    /// registry are not seen by an existing instance.
    /// </summary>
    public abstract class PurchaseCommonCommand : InvoicingCommonCommand{
        #region Variables
        protected String myAPInvoiceJournalType = "";
        protected bool myAllowOverTransferOfQtyFromPO;
        protected bool myAllowOverTransferOfQtyFromRQ;
        protected String myPurchaseDiscountAccount = "";
		protected String myPurchaseAccount = "";        
		protected bool myIsCopyCreditorNoteToDocumentNote;
        /// <summary>
        /// Kept within 0 to 2 by InitPurchaseRegistry; any other stored value is replaced with 0.
        /// </summary>
        protected int myUpdateCostFromPurchaseDocumentOption;
        /// <summary>
        /// These three are cached on first use by the GetDefault methods; null means the registry
        /// has not been read yet. They are filled separately from myPurchaseAccount and
        /// myPurchaseDiscountAccount, which are loaded in the constructor.
        /// </summary>
        private Object myDefaultPurchaseCode;
        private Object myDefaultPurchaseDiscountCode;
        private Object myDefaultPurchaseReturnCode;
        protected int myNotifySalesOrderOption;
        #endregion        

   		#region Constructor
        public PurchaseCommonCommand(DBSetting dbSetting, string docType)
            : base(dbSetting, docType) {			
            // Runs after the base constructor, so myDBReg is read only once the base class has
            // finished its own setup.
            this.InitPurchaseRegistry(myDBReg);
		}
	    #endregion

        #region InitPurchaseRegistry
        /// <summary>
        /// Copies each purchase-related registry value into a field so other methods can use it
        /// without going back to the registry.
        /// </summary>
        private void InitPurchaseRegistry(DBRegistry reg) {
            myAPInvoiceJournalType = reg.GetString(new APInvoiceJournalTypeID());
            myAllowOverTransferOfQtyFromPO = reg.GetBoolean(new AllowOverTransferOfQtyFromPO());
            myAllowOverTransferOfQtyFromRQ = reg.GetBoolean(new AllowOverTransferOfQtyFromRQ());
            myPurchaseDiscountAccount = reg.GetString(new PurchaseDiscountAccountID());
            myPurchaseAccount = reg.GetString(new PurchaseAccountID());
            myIsCopyCreditorNoteToDocumentNote = reg.GetBoolean(new CopyCreditorNoteToDocumentNote());
            myNotifySalesOrderOption = reg.GetInt32(new NotifySalesOrderOption());
            myUpdateCostFromPurchaseDocumentOption = reg.GetInt32(new UpdateCostFromPurchaseDocument());
            // Clamps the cost-update option: a stored 5 or -1 becomes 0, while 0, 1 and 2 are kept
            // as read.
            if (myUpdateCostFromPurchaseDocumentOption < 0 || myUpdateCostFromPurchaseDocumentOption > 2)
            {
                myUpdateCostFromPurchaseDocumentOption = 0;
            }
            // Sets the price color indication flags declared in the base class from the
            // purchase-price registry keys rather than any other keys.
            myShowAboveMaximumPriceColorIndication = reg.GetBoolean(new ShowAboveMaximumPurchasePriceColorIndication());
            myShowBelowMinimumPriceColorIndication = reg.GetBoolean(new ShowBelowMinimumPurchasePriceColorIndication());
        }
        #endregion        

        #region IsCopyCreditorNoteToDocumentNote
        public bool IsCopyCreditorNoteToDocumentNote {
            get {
                return myIsCopyCreditorNoteToDocumentNote;
            }
        }
        #endregion        
		
		#region CheckAndFixDocumentStructure
	    /// <summary>
	    /// The base structure check runs first, then the purchase-specific tables are ensured
	    /// before columns are checked on the master, detail and package detail tables looked up by
	    /// name.
	    /// </summary>
	    protected override void CheckAndFixDocumentStructure(System.Data.DataSet ds) {
		    base.CheckAndFixDocumentStructure(ds);
            CommonFunction.CheckDocStructureTable(ds, CommonFunction.CurrentToCheckTableStructureInPurchase);
		    CommonFunction.CheckDocStructureColumn(ds.Tables[MasterTableName], CommonFunction.CurrentToCheckColumnStructureInPurchaseMaster);
		    CommonFunction.CheckDocStructureColumn(ds.Tables[DetailTableName], CommonFunction.CurrentToCheckColumnStructureInPurchaseDetail);
            CommonFunction.CheckDocStructureColumn(ds.Tables[PackageDetailTableName], CommonFunction.CurrentToCheckColumnStructureInPurchasePackageDetail);
	    }
	    #endregion		    	    
	    
	    #region GetFooterRecord
	    /// <summary>
	    /// Only indexes 1, 2 and 3 are accepted; for example 0 or 4 throws before the footer object
	    /// is consulted.
	    /// </summary>
	    public override FooterRecord GetFooterRecord(int footerIndex) {
		    if (footerIndex < 1 ||
                footerIndex > 3) {
			    throw new ArgumentException("footerIndex must be 1 or 2 or 3.");
		    }
            return myFooter.GetPurchaseFooter(footerIndex);
        }
        #endregion

		#region InitNewMasterRow
		/// <summary>
		/// Base defaults are applied first, then the purchase fields are set inside
		/// BeginEdit/EndEdit so they are committed as one edit.
		/// </summary>
		protected override void InitNewMasterRow(DataRow row) {
			base.InitNewMasterRow (row);
            row.BeginEdit();
            row["CreditorCode"] = "";
		    row["PurchaseLocation"] = myUserAuthentication.MainLocation;
            row["InclusiveTax"] = CYDETOR.Data.Convert.BooleanToText(false);
            
            // Skipped when the table has no IsRoundAdj column. Otherwise the flag is true only
            // when the document type's own 5-cents rounding option equals 2; every other value,
            // and any document type not listed, leaves it false.
            if (row.Table.Columns.Contains("IsRoundAdj")) {
                bool isRoundAdj = false;
                if ((this.myDocType == "QT") && (myDBReg.GetInt32(new Quotation5CentsRoundingOption()) == 2)) {
                    isRoundAdj = true;
                } else if ((this.myDocType == "SO") && (myDBReg.GetInt32(new SalesOrder5CentsRoundingOption()) == 2)) {
                    isRoundAdj = true;
                } else if ((this.myDocType == "DO") && (myDBReg.GetInt32(new DeliveryOrder5CentsRoundingOption()) == 2)) {
                    isRoundAdj = true;
                } else if ((this.myDocType == "IV") && (myDBReg.GetInt32(new Invoice5CentsRoundingOption()) == 2)) {
                    isRoundAdj = true;
                } else if ((this.myDocType == "CS") && (myDBReg.GetInt32(new CashSale5CentsRoundingOption()) == 2)) {
                    isRoundAdj = true;
                } else if ((this.myDocType == "CN") && (myDBReg.GetInt32(new CreditNote5CentsRoundingOption()) == 2)) {
                    isRoundAdj = true;
                } else if ((this.myDocType == "DN") && (myDBReg.GetInt32(new DebitNote5CentsRoundingOption()) == 2)) {
                    isRoundAdj = true;
                } else if ((this.myDocType == "RQ") && (myDBReg.GetInt32(new RequestQuotation5CentsRoundingOption()) == 2)) {
                    isRoundAdj = true;
                } else if ((this.myDocType == "PO") && (myDBReg.GetInt32(new PurchaseOrder5CentsRoundingOption()) == 2)) {
                    isRoundAdj = true;
                } else if ((this.myDocType == "GR") && (myDBReg.GetInt32(new GoodsReceiveNote5CentsRoundingOption()) == 2)) {
                    isRoundAdj = true;
                } else if ((this.myDocType == "PI") && (myDBReg.GetInt32(new PurchaseInvoice5CentsRoundingOption()) == 2)) {
                    isRoundAdj = true;
                } else if ((this.myDocType == "CP") && (myDBReg.GetInt32(new CashPurchase5CentsRoundingOption()) == 2)) {
                    isRoundAdj = true;
                } else if ((this.myDocType == "PR") && (myDBReg.GetInt32(new PurchaseReturn5CentsRoundingOption()) == 2)) {
                    isRoundAdj = true;
                } 
                row["IsRoundAdj"] = CYDETOR.Data.Convert.BooleanToText(isRoundAdj);                
            }
            row.EndEdit();
        }
		#endregion						

		#region BuildPurchaseSQLFromCommaSeparatedString
        /// <summary>
        /// Turns a comma-separated column list into a SELECT on the document table, adding joins
        /// only for the columns that need them. Example for docType PO and "DocNo, AreaCode,
        /// Total": the result is "Select D.AreaCode,PO.Total,PO.DocKey,PO.DocNo,PO.Cancelled From
        /// PO" followed by a LEFT OUTER JOIN to Creditor D.
        /// </summary>
        public override String BuildPurchaseSQLFromCommaSeparatedString(String columnNames, bool needCreditor) {
            String documentTableName = myDocType;
            // Document type SG reads from the SupplierCSGN table; every other type uses a table
            // named after the document type.
            if (myDocType == "SG") {
                documentTableName = "SupplierCSGN";
            }

            String[] columnNameList = columnNames.Split(',');
            bool needGLMast = false;
            // The creditor join is forced when the caller asks for it, and is also switched on by
            // AreaCode or CreditorType below.
            bool needSelfCheque = needCreditor;
            bool needDNCN = false;        
            bool needTransferTo = false;
            bool needTransferFrom = false;
            StringBuilder columnName = new StringBuilder();
            foreach(String s in columnNameList) {
                String sTrim = s.Trim();
                // DocKey, DocNo and Cancelled are dropped from the list, ignoring case, because
                // the SELECT always appends them itself; the other names below are matched
                // case-sensitively.
                if (String.Compare(sTrim, "DocKey", true) == 0 ||
                    (String.Compare(sTrim, "DocNo", true) == 0) ||
                    (String.Compare(sTrim, "Cancelled", true) == 0)) {
                    continue;    
                }
                // Each column is prefixed with the alias of the table it comes from: D for
                // Creditor, E for GLMast, F for APInvoice, or the document table otherwise.
                if (sTrim == "AreaCode" ||
                    sTrim == "CreditorType") {
                    columnName.Append("D.");
                    needSelfCheque = true;
                } else if (sTrim == "ParentAccNo") {
                    columnName.Append("E.");
                    needGLMast = true;
                } else if (sTrim == "Outstanding") {
                    columnName.Append("F.");
                    needDNCN = true;
                } else if (sTrim == "TransferTo") {
                    needTransferTo = true;
                    continue;    
                } else if (sTrim == "TransferFrom") {
                    needTransferFrom = true;
                    continue;    
                } else {
                    columnName.Append(documentTableName + ".");
                }
                columnName.Append(sTrim);
                columnName.Append(",");
            }

            String tempColumnName = columnName.ToString();
            // Removes the trailing comma left by the loop, which appends one after every column.
            if (tempColumnName.EndsWith(",")) {
                tempColumnName = tempColumnName.Remove(tempColumnName.Length - 1, 1);
            }
            tempColumnName = tempColumnName.Trim();

            String additionalColumns = "";
            if (needTransferFrom) {
                // TransferFrom is always returned as an empty string literal.
                additionalColumns = ", '' AS TransferFrom";
            }

            String sql;
            if (needTransferTo) {
                String tranferToSelectColumnString;
                // The nested ISNULL calls return the first non-null downstream document number in
                // the order given. For an RQ the PO number is used if there is one, then GR, then
                // PI, then CP.
                if (myDocType == "RQ") {
                    tranferToSelectColumnString = "ISNULL(PO.DocNo,ISNULL(GR.DocNo,ISNULL(PI.DocNo,CP.DocNo)))";
                } else if (myDocType == "PO") {
                    tranferToSelectColumnString = "ISNULL(GR.DocNo,ISNULL(PI.DocNo,ISNULL(CP.DocNo,XP.DocNo)))";
                } else if (myDocType == "GR") {
                    tranferToSelectColumnString = "ISNULL(PI.DocNo,ISNULL(CP.DocNo,GT.DocNo))";
                } else if (myDocType == "PI") {
                    tranferToSelectColumnString = "PR.DocNo";
                } else {
                    tranferToSelectColumnString = "";
                }
                sql = String.Format("Select {0},{1}.DocKey,{1}.DocNo,{1}.Cancelled,{1}.ToDocType,{1}.ToDocKey,{2} AS TransferTo{3} From {1} ", tempColumnName, documentTableName, tranferToSelectColumnString, additionalColumns);
            } else {
                sql = String.Format("Select {0},{1}.DocKey,{1}.DocNo,{1}.Cancelled{2} From {1} ", tempColumnName, documentTableName, additionalColumns);
            }
            // Left outer joins keep documents that have no matching creditor or GL row, giving
            // NULL for the joined columns.
            if (needSelfCheque) {
                sql += String.Format(" LEFT OUTER JOIN Creditor D ON {0}.CreditorCode = D.AccNo", documentTableName);
            }

            if (needGLMast) {
                sql += String.Format(" LEFT OUTER JOIN GLMast E ON {0}.CreditorCode=E.AccNo", documentTableName);
            }

            if (needDNCN) {
                // The APInvoice join for Outstanding is added only for CP and PI documents,
                // matched on ReferDocKey.
                if (myDocType == "CP" || myDocType == "PI") {
                    sql += String.Format(" LEFT OUTER JOIN APInvoice F ON {0}.ReferDocKey=F.DocKey", documentTableName);
                }
            }

            if (needTransferTo) {
                if (myDocType == "RQ") {
                    sql += String.Format(" LEFT OUTER JOIN PO ON {0}.ToDocType='PO' AND {0}.ToDocKey=PO.DocKey", documentTableName);
                }
                if (myDocType == "PO") {
                    sql += String.Format(" LEFT OUTER JOIN XP ON {0}.ToDocType='XP' AND {0}.ToDocKey=XP.DocKey", documentTableName);
                }
                if (myDocType == "GR") {
                    sql += String.Format(" LEFT OUTER JOIN GT ON {0}.ToDocType='GT' AND {0}.ToDocKey=GT.DocKey", documentTableName);
                }
                if (myDocType == "RQ" || myDocType == "PO") {
                    sql += String.Format(" LEFT OUTER JOIN GR ON {0}.ToDocType='GR' AND {0}.ToDocKey=GR.DocKey", documentTableName);
                }
                if (myDocType == "RQ" || myDocType == "PO" || myDocType == "GR") {
                    sql += String.Format(" LEFT OUTER JOIN PI ON {0}.ToDocType='PI' AND {0}.ToDocKey=PI.DocKey", documentTableName);
                }
                if (myDocType == "RQ" || myDocType == "PO" || myDocType == "GR") {
                    sql += String.Format(" LEFT OUTER JOIN CP ON {0}.ToDocType='CP' AND {0}.ToDocKey=CP.DocKey", documentTableName);
                }
                if (myDocType == "PI") {
                    sql += String.Format(" LEFT OUTER JOIN PR ON {0}.ToDocType='PR' AND {0}.ToDocKey=PR.DocKey", documentTableName);
                }
            }
            return sql;            
        }
		#endregion
		
		#region Account Related Methods
		/// <summary>
		/// Reads the purchase account from the registry on the first call and returns the cached
		/// value after that.
		/// </summary>
		public String GetDefaultPurchaseCode() {
            if (myDefaultPurchaseCode == null)
            {
                myDefaultPurchaseCode = myDBReg.GetString(new PurchaseAccountID());
            }
            return myDefaultPurchaseCode.ToString();
        }

        /// <summary>
        /// Same lazy caching as GetDefaultPurchaseCode, for the purchase discount account.
        /// </summary>
        public String GetDefaultPurchaseDiscountCode() {
            if (myDefaultPurchaseDiscountCode == null)
            {
                myDefaultPurchaseDiscountCode = myDBReg.GetString(new PurchaseDiscountAccountID());
            }
            return myDefaultPurchaseDiscountCode.ToString();
        }

        /// <summary>
        /// Same lazy caching, for the purchase return account, which the constructor does not load.
        /// </summary>
        public String GetDefaultPurchaseReturnCode() {
            if (myDefaultPurchaseReturnCode == null)
            {
                myDefaultPurchaseReturnCode = myDBReg.GetString(new PurchaseReturnAccountID());
            }
            return myDefaultPurchaseReturnCode.ToString();
        }        

        /// <summary>
        /// Each member's name is also used as a column name in PostingAccountGroup and ItemGroup by
        /// GetPostingAccountCode.
        /// </summary>
        public enum PostingAccount
        {
            PurchaseDiscountCode,
            PurchaseCode,
            PurchaseReturnCode
        }

        /// <summary>
        /// Looks up the account through the creditor's account group first. A missing row, or a
        /// NULL value in the group column, falls through to the item-based overload, so a creditor
        /// group with no code set uses the item group or the registry default.
        /// </summary>
        public String GetPostingAccountCode(String accNo, String itemCode, PostingAccount postingAccount)
        {
            String colName = postingAccount.ToString();
            // The column name comes from the enum, not from caller text; accNo is passed as a
            // query parameter.
            String sql = string.Format("SELECT B.{0} FROM CREDITOR A, PostingAccountGroup B WHERE A.AccountGroup=B.AccountGroup AND A.AccNo = ?", colName);
            Object obj = myDBSetting.ExecuteScalar(sql, accNo);
            if (obj != null && obj != DBNull.Value)
            {
                return obj.ToString();
            }
            return GetPostingAccountCode(itemCode, postingAccount);
        }

        /// <summary>
        /// Uses the item's group for the posting account. If nothing is found, it returns the
        /// registry default for that kind of account, read fresh rather than from the cached
        /// fields.
        /// </summary>
        public String GetPostingAccountCode(String itemCode, PostingAccount postingAccount)
        {
            String colName = postingAccount.ToString();
            String sql = string.Format("SELECT B.{0} FROM Item A, ItemGroup B WHERE A.ItemGroup=B.ItemGroup AND A.ItemCode = ?", colName);
            Object obj = myDBSetting.ExecuteScalar(sql, itemCode);
            if (obj != null && obj != DBNull.Value)
            {
                return obj.ToString();
            }
            if (postingAccount == PostingAccount.PurchaseCode)
            {
                return myDBReg.GetString(new PurchaseAccountID());
            }
            if (postingAccount == PostingAccount.PurchaseReturnCode)
            {
                return myDBReg.GetString(new PurchaseReturnAccountID());
            }
            // Reached only for PurchaseDiscountCode, since the other two enum values return above.
            return myDBReg.GetString(new PurchaseDiscountAccountID());
        }
		

        #endregion        
                
    }
    #endregion
    
    #region PurchaseWithStockCommonCommand
    /// <summary>
    /// Purchase command base for document types that involve stock, adding a serial number helper
    /// to the purchase behaviour.
    /// </summary>
    public abstract class PurchaseWithStockCommonCommand : PurchaseCommonCommand {

        private SerialNumber2.SerialNumberHelper mySerialNumberHelper;

        #region Constructor
        public PurchaseWithStockCommonCommand(DBSetting dbSetting, string docType)
            : base(dbSetting, docType) {            
            // The helper is created with the same database settings and document type that were
            // passed to the base constructors.
            mySerialNumberHelper = new SerialNumber2.SerialNumberHelper(dbSetting, docType);
        }
        #endregion        

    }
    #endregion
}
