/*
 * Defines the shared base for sales document commands, plus a stock-aware subclass of it. The
 * constructor loads sales-related registry options into fields once, and these flags and account
 * codes back the public properties and the rest of the class. New master rows get sales defaults,
 * including a per-document-type rounding flag. A query builder turns a comma-separated column list
 * into a SELECT with the joins each column needs. Posting account lookups try the debtor's account
 * group first, then the item group, then lazily cached registry defaults.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;

using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Localization;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Stock;

namespace CYDETOR.TelroNex.Invoicing
{
    //===============================================================================================================================
    public abstract class SalesCommonCommand:InvoicingCommonCommand
    {
        /// <summary>
        /// Over-transfer permissions for quantities copied from quotations and sales orders, read
        /// once from the registry at construction.
        /// </summary>
        protected bool AllowOverTransferOfQtyFromQT;
        protected bool AllowOverTransferOfQtyFromSO;
        protected bool myIsCopyDebtorNoteToDocumentNote = false;

        protected string mySalesDiscountAccount = "";
        protected string mySalesAccountID = "";
        protected string myCashSaleAccountID = "";

        /// <summary>
        /// Raw registry strings kept exactly as read; nothing in this class parses or checks them.
        /// </summary>
        protected string myInvoiceORNoFollowIVNo = "";
        protected string myCashSaleORNoFollowCSNo = "";
        protected string myInvoiceJournalType = "";

        /// <summary>
        /// Lazy caches for the GetDefault*Code methods. Null means not yet read, so each registry
        /// key is fetched at most once per command instance.
        /// </summary>
        object myDefaultSalesCode = null;
        object myDefaultCashSalesCode = null;
        object myDefaultSalesDiscountCode = null;
        object myDefaultSalesReturnCode = null;

        /// <summary>
        /// Cached default item quantity; filled on the first call to GetDefaultSalesItemQty.
        /// </summary>
        DBDecimal myDefaultSalesItemQty = null;
        /// <summary>
        /// Stored as an int and cast back to BonusPointCalculationMethod by the BonusPointMethod
        /// property.
        /// </summary>
        protected int myBonusPointMethod;

        protected bool myAutoShowTotalCostDialog = false;
        protected bool isTransferDONoToInvoiceNo = false;
        protected bool isReallocatePurchaseByProject = false;
        //------------------------------------------------------------------------------------------
        public SalesCommonCommand(DBSetting dbSetting, string docType) : base(dbSetting, docType)
        {
            // Runs after the base constructor, so myDBReg and myDBSetting from the base class are
            // already available here.
            InitSalesRegistry(myDBReg);
        }
        //------------------------------------------------------------------------------------------
        private void InitSalesRegistry(DBRegistry reg)
        {
            // Every value is read once. Later registry changes are not seen by this instance until
            // a new command is created.
            AllowOverTransferOfQtyFromQT = reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowOverTransferOfQtyFromQT());
            AllowOverTransferOfQtyFromSO = reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowOverTransferOfQtyFromSO());
            mySalesDiscountAccount = reg.GetString(new CYDETOR.TelroNex.RegistryID.DefaultAccount.DiscountAccountID());
            mySalesAccountID = reg.GetString(new CYDETOR.TelroNex.RegistryID.DefaultAccount.SaleAccountID());
            myCashSaleAccountID = reg.GetString(new CYDETOR.TelroNex.RegistryID.DefaultAccount.CashSaleAccountID());
            myIsCopyDebtorNoteToDocumentNote = reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.CopyDebtorNoteToDocumentNote());
            isTransferDONoToInvoiceNo = reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.DocumentTransferControl.TransferDONoToInvoiceNo());
            isReallocatePurchaseByProject = reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.ReallocatePurchaseByProject());
            myInvoiceORNoFollowIVNo = reg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.InvoiceORNoFollowIVNo());
            myCashSaleORNoFollowCSNo = reg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.CashSaleORNoFollowCSNo());
            myInvoiceJournalType = reg.GetString(new CYDETOR.TelroNex.RegistryID.DefaultJournalType.InvoiceJournalTypeID());
            // Reads the method from BonusPointSetting.GetOrCreate rather than from the registry,
            // so a settings record may be created as a side effect.
            myBonusPointMethod = (int)Settings.BonusPointSetting.GetOrCreate(myDBSetting).CalculationMethod;
            myAutoShowTotalCostDialog = reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AutoShowTotalCostDialog());

            // These two colour-indication flags are inherited fields; the sales versions of the
            // registry keys overwrite them here.
            myShowAboveMaximumPriceColorIndication = reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.ColorIndication.ShowAboveMaximumSalePriceColorIndication());
            myShowBelowMinimumPriceColorIndication = reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.ColorIndication.ShowBelowMinimumSalePriceColorIndication());
        }
        //------------------------------------------------------------------------------------------
        public DBDecimal GetDefaultSalesItemQty()
        {
            // On the first call the field has not been assigned, so the registry string is parsed.
            // The result is cached, including the failure case.
            if (myDefaultSalesItemQty == (DBNull)null)
            {
                decimal r;
                // Example: a stored value of "1" caches 1. An empty or non-numeric value caches
                // DBNull.Value, so callers must handle a null quantity.
                if (decimal.TryParse(myDBReg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.DefaultSalesItemQty()), out r))
                    myDefaultSalesItemQty = r;
                else
                    myDefaultSalesItemQty = DBNull.Value;
            }
            return myDefaultSalesItemQty;
        }
        //------------------------------------------------------------------------------------------
        public BonusPointCalculationMethod BonusPointMethod { get { return (BonusPointCalculationMethod)myBonusPointMethod; } }
        /// <summary>
        /// Returns the value captured at construction, not the separately cached result of
        /// GetDefaultSalesCode, although both read the same registry key.
        /// </summary>
        public string SaleAccountID { get { return mySalesAccountID; } }
        //------------------------------------------------------------------------------------------
        public string SalesDiscountAccountID { get { return mySalesDiscountAccount; } }
        //------------------------------------------------------------------------------------------
        public bool IsCopyDebtorNoteToDocumentNote
        {
            get { return myIsCopyDebtorNoteToDocumentNote; }
        }
        //------------------------------------------------------------------------------------------
        public bool AutoShowTotalCostDialog { get { return myAutoShowTotalCostDialog; } }
        /// <summary>
        /// Set by callers through IsApplyBonusPoint. Nothing in this class assigns it, so it starts
        /// as false.
        /// </summary>
        protected bool myIsApplyBonusPoint;
        public bool IsApplyBonusPoint { get { return myIsApplyBonusPoint; } set { myIsApplyBonusPoint = value; } }
        //===========================================================================================================================
        protected override void CheckAndFixDocumentStructure(DataSet ds)
        {
            // The base structure check runs first. The sales-specific tables and columns are then
            // checked against the dataset's master, detail and package-detail tables.
            base.CheckAndFixDocumentStructure(ds);

            CommonFunction.CheckDocStructureTable(ds, CommonFunction.CurrentToCheckTableStructureInSales);
            CommonFunction.CheckDocStructureColumn(ds.Tables[MasterTableName], CommonFunction.CurrentToCheckColumnStructureInSalesMaster);
            CommonFunction.CheckDocStructureColumn(ds.Tables[DetailTableName], CommonFunction.CurrentToCheckColumnStructureInSalesDetail);
            CommonFunction.CheckDocStructureColumn(ds.Tables[PackageDetailTableName], CommonFunction.CurrentToCheckColumnStructureInSalesPackageDetail);
        }
        //==========================================================================================================================
        public override FooterRecord GetFooterRecord(int footerIndex)
        {
            // Only indexes 1, 2 and 3 are accepted. For example, 0 or 4 throws before the footer
            // object is consulted.
            if (footerIndex < 1 || footerIndex > 3)
                throw new ArgumentException("footerIndex must be 1 or 2 or 3.");

            return myFooter.GetSalesFooter(footerIndex);
        }
        //------------------------------------------------------------------------------------------
        protected override void InitNewMasterRow(DataRow row)
        {
            // Base defaults are applied first, so the values set below override any the base
            // assigned to the same columns.
            base.InitNewMasterRow(row);
            row.BeginEdit();
            // An empty string is assigned only when the column rejects nulls; otherwise DebtorCode
            // keeps whatever the base left.
            if (!row.Table.Columns["DebtorCode"].AllowDBNull)
                row["DebtorCode"] = "";
            row["SalesLocation"] = myUserAuthentication.MainLocation;
            // Stored as text through BooleanToText, not as a bool, matching the column's textual
            // flag format.
            row["InclusiveTax"] = CYDETOR.Data.Convert.BooleanToText(myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.InclusiveSalesGST()));
            // Skipped entirely when the table has no IsRoundAdj column.
            if (row.Table.Columns.Contains("IsRoundAdj"))
            {
                bool roundAdjust = false;

                // Picks the 5-cent rounding option key matching myDocType; only a value of 2 turns
                // the flag on. Example: for "IV" with the invoice option set to 2, IsRoundAdj
                // becomes true. With option 1, or with a type not listed, it stays false. Purchase
                // document types are also listed.
                if ((myDocType == "QT" && myDBReg.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.Quotation5CentsRoundingOption()) == 2) ||
                    (myDocType == "SO" && myDBReg.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.SalesOrder5CentsRoundingOption()) == 2) ||
                    (myDocType == "DO" && myDBReg.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.DeliveryOrder5CentsRoundingOption()) == 2) ||
                    (myDocType == "IV" && myDBReg.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.Invoice5CentsRoundingOption()) == 2) ||
                    (myDocType == "CS" && myDBReg.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.CashSale5CentsRoundingOption()) == 2) ||
                    (myDocType == "CN" && myDBReg.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.CreditNote5CentsRoundingOption()) == 2) ||
                    (myDocType == "DN" && myDBReg.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.DebitNote5CentsRoundingOption()) == 2) ||
                    (myDocType == "RQ" && myDBReg.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.RequestQuotation5CentsRoundingOption()) == 2) ||
                    (myDocType == "PO" && myDBReg.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.PurchaseOrder5CentsRoundingOption()) == 2) ||
                    (myDocType == "GR" && myDBReg.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.GoodsReceiveNote5CentsRoundingOption()) == 2) ||
                    (myDocType == "PI" && myDBReg.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.PurchaseInvoice5CentsRoundingOption()) == 2) ||
                    (myDocType == "CP" && myDBReg.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.CashPurchase5CentsRoundingOption()) == 2) ||
                    (myDocType == "PR" && myDBReg.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.PurchaseReturn5CentsRoundingOption()) == 2))
                {
                    roundAdjust = true;
                }

                // The flag is written even when false, so a new row never keeps a rounding value
                // from the base initialisation.
                row["IsRoundAdj"] = CYDETOR.Data.Convert.BooleanToText(roundAdjust);
            }
            row.EndEdit();
        }
        //============================================================================================================================
        #region Misc functions for Sales builders
        public override string BuildSalesSQLFromCommaSeparatedString(string columnNames, bool needDebtor)
        {
            // Builds a SELECT over the table named by the document type, prefixing each requested
            // column with the alias of the table that holds it.
            string docType = myDocType;
            string[] columns = columnNames.Split(new char[] { ',' });
            // A caller can force the Debtor join through needDebtor even when no debtor column is
            // requested.
            bool needDebtorArea = needDebtor;
            bool needDebtorName = false;
            bool needBranchName = false;
            bool needSalesAgent = false;
            bool needOutstanding = false;
            bool needTransferTo = false;
            bool needTransferFrom = false;

            System.Text.StringBuilder sbColumnNames = new StringBuilder();

            foreach (string columnName in columns)
            {
                string col = columnName.Trim();

                // DocKey, DocNo and Cancelled are matched case-insensitively and skipped here
                // because the SELECT always appends them. BonusPointAccNo is also skipped and not
                // added back. All other names below are matched case-sensitively.
                if (string.Compare(col, "DocKey", true) != 0 && string.Compare(col, "DocNo", true) != 0 &&
                    string.Compare(col, "Cancelled", true) != 0 && string.Compare(col, "BonusPointAccNo", true) != 0)
                {
                    // Each special column maps to a joined alias and raises the flag that adds
                    // that join later. Example: "Name" becomes "C.Name" and adds the Member join.
                    if (col == "Name")
                    {
                        sbColumnNames.Append("C.");
                        needDebtorName = true;
                    }
                    else if (col == "ParentAccNo")
                    {
                        sbColumnNames.Append("E.");
                        needSalesAgent = true;
                    }
                    else if (col == "DebtorType" || col == "AreaCode")
                    {
                        sbColumnNames.Append("D.");
                        needDebtorArea = true;
                    }
                    else if (col == "BranchName")
                    {
                        sbColumnNames.Append("Branch.");
                        needBranchName = true;
                    }
                    else if (col == "Outstanding")
                    {
                        sbColumnNames.Append("F.");
                        needOutstanding = true;
                    }
                    else if (col == "TransferTo")
                    {
                        // TransferTo is not a real column. It only raises the flag, and continue
                        // keeps it out of the column list.
                        needTransferTo = true;
                        continue;
                    }
                    else if (col == "TransferFrom")
                    {
                        // TransferFrom is likewise excluded from the list and later emitted as an
                        // empty constant column.
                        needTransferFrom = true;
                        continue;
                    }
                    else
                    {
                        // Any other name is taken as a column of the document table itself, e.g.
                        // "Total" on "QT" becomes "QT.Total".
                        sbColumnNames.Append(docType + ".");
                    }
                    sbColumnNames.Append(col);
                    sbColumnNames.Append(",");
                }
            }

            string columns1 = sbColumnNames.ToString();

            // Only the last trailing comma is removed. Each appended column adds one, so the list
            // ends with exactly one.
            if (columns1.EndsWith(","))
                columns1 = columns1.Remove(columns1.Length - 1, 1);
            columns1 = columns1.Trim();

            string extraSelectColumn;
            if (needTransferFrom)
                extraSelectColumn = ", '' AS TransferFrom";
            else
                extraSelectColumn = "";

            string strsql;

            if (needTransferTo)
            {
                string transferToColumnName;
                // Coalesces the document numbers of the possible target documents in a fixed
                // order. For "QT": a linked SO wins, then DO, IV, and finally CS. Each alias used
                // here is joined further down for the same document type.
                if (myDocType == "QT")
                    transferToColumnName = "ISNULL(SO.DocNo,ISNULL(DO.DocNo,ISNULL(IV.DocNo,CS.DocNo)))";
                else if (myDocType == "SO")
                    transferToColumnName = "ISNULL(DO.DocNo,ISNULL(IV.DocNo,ISNULL(CS.DocNo,XS.DocNo)))";
                else if (myDocType == "DO")
                    transferToColumnName = "ISNULL(IV.DocNo,ISNULL(CS.DocNo,DR.DocNo))";
                else if (myDocType == "IV")
                    transferToColumnName = "CN.DocNo";
                else
                    transferToColumnName = "";

                strsql = string.Format("Select {0},{1}.DocKey,{1}.DocNo,{1}.Cancelled,{1}.ToDocType,{1}.ToDocKey,{2} AS TransferTo{3} From {1} ",
                    columns1, docType, transferToColumnName, extraSelectColumn);
            }
            else
            {
                strsql = string.Format("Select {0},{1}.DocKey,{1}.DocNo,{1}.Cancelled{2} From {1} ",
                    columns1, docType, extraSelectColumn);
            }

            // Every join is LEFT OUTER, so documents without a matching member, debtor, branch or
            // account still appear, with null joined columns.
            if (needDebtorName)
                strsql += string.Format(" LEFT OUTER JOIN Member C ON ({0}.MemberNo = C.MemberNo)", docType);

            if (needDebtorArea)
                strsql += string.Format(" LEFT OUTER JOIN Debtor D ON {0}.DebtorCode = D.AccNo", docType);

            // The branch is matched on both branch code and debtor code, because branch codes are
            // looked up per debtor account.
            if (needBranchName)
                strsql += string.Format(" LEFT OUTER JOIN Branch ON {0}.BranchCode = Branch.BranchCode AND {0}.DebtorCode = Branch.AccNo", docType);

            if (needSalesAgent)
                strsql += string.Format(" LEFT OUTER JOIN GLMast E ON {0}.DebtorCode=E.AccNo", docType);

            // The outstanding-amount table depends on the type: ARInvoice for IV and CS, ARDN for
            // DN, linked through ReferDocKey.
            if (needOutstanding)
            {
                if (myDocType == "IV" || myDocType == "CS")
                    strsql += string.Format(" LEFT OUTER JOIN ARInvoice F ON {0}.ReferDocKey=F.DocKey", docType);
                else if (myDocType == "DN")
                    strsql += string.Format(" LEFT OUTER JOIN ARDN F ON {0}.ReferDocKey=F.DocKey", docType);
            }

            if (needTransferTo)
            {
                if (myDocType == "QT")
                    strsql += string.Format(" LEFT OUTER JOIN SO ON {0}.ToDocType='SO' AND {0}.ToDocKey=SO.DocKey", docType);
                if (myDocType == "SO")
                    strsql += string.Format(" LEFT OUTER JOIN XS ON {0}.ToDocType='XS' AND {0}.ToDocKey=XS.DocKey", docType);
                if (myDocType == "DO")
                    strsql += string.Format(" LEFT OUTER JOIN DR ON {0}.ToDocType='DR' AND {0}.ToDocKey=DR.DocKey", docType);
                if (myDocType == "QT" || myDocType == "SO")
                    strsql += string.Format(" LEFT OUTER JOIN DO ON {0}.ToDocType='DO' AND {0}.ToDocKey=DO.DocKey", docType);
                if (myDocType == "QT" || myDocType == "SO" || myDocType == "DO")
                    strsql += string.Format(" LEFT OUTER JOIN IV ON {0}.ToDocType='IV' AND {0}.ToDocKey=IV.DocKey", docType);
                if (myDocType == "QT" || myDocType == "SO" || myDocType == "DO")
                    strsql += string.Format(" LEFT OUTER JOIN CS ON {0}.ToDocType='CS' AND {0}.ToDocKey=CS.DocKey", docType);
                if (myDocType == "IV")
                    strsql += string.Format(" LEFT OUTER JOIN CN ON {0}.ToDocType='CN' AND {0}.ToDocKey=CN.DocKey", docType);
            }

            // Returns SQL text only; nothing is executed here.
            return strsql;
        }
        #endregion

        //------------------------------------------------------------------------------------------
        public string GetDefaultSalesCode()
        {
            // Reads the same key as mySalesAccountID, but caches it separately on first use.
            if (myDefaultSalesCode == null)
                myDefaultSalesCode = myDBReg.GetString(new CYDETOR.TelroNex.RegistryID.DefaultAccount.SaleAccountID());
            return myDefaultSalesCode.ToString();
        }
        //------------------------------------------------------------------------------------------
        public string GetDefaultCashSalesCode()
        {
            if (myDefaultCashSalesCode == null)
                myDefaultCashSalesCode = myDBReg.GetString(new CYDETOR.TelroNex.RegistryID.DefaultAccount.CashSaleAccountID());
            return myDefaultCashSalesCode.ToString();
        }
        //------------------------------------------------------------------------------------------
        public string GetDefaultSalesDiscountCode()
        {
            if (myDefaultSalesDiscountCode == null)
                myDefaultSalesDiscountCode = myDBReg.GetString(new CYDETOR.TelroNex.RegistryID.DefaultAccount.DiscountAccountID());
            return myDefaultSalesDiscountCode.ToString();
        }
        //------------------------------------------------------------------------------------------
        public string GetDefaultSalesReturnCode()
        {
            if (myDefaultSalesReturnCode == null)
                myDefaultSalesReturnCode = myDBReg.GetString(new CYDETOR.TelroNex.RegistryID.DefaultAccount.SalesReturnAccountID());
            return myDefaultSalesReturnCode.ToString();
        }
        //------------------------------------------------------------------------------------------
        public string GetPostingAccountCode(string accNo, string itemCode, PostingAccount postingAccount)
        {
            // The enum member's name is used as the column name in PostingAccountGroup, so
            // renaming a PostingAccount member changes the SQL column queried.
            string txt = postingAccount.ToString();
            // The account number is passed as a parameter; only the column name is formatted into
            // the text.
            string abc = string.Format("SELECT B.{0} FROM DEBTOR A, PostingAccountGroup B WHERE A.AccountGroup=B.AccountGroup AND A.AccNo = ?", txt);
            object r = myDBSetting.ExecuteScalar(abc, new object[] { accNo });
            // A null or DBNull result means there is no debtor-group override, so the lookup falls
            // through to the item-level rule.
            if (r != null && r != DBNull.Value) return r.ToString();

            return GetPostingAccountCode(itemCode, postingAccount);
        }
        //------------------------------------------------------------------------------------------
        public string GetPostingAccountCode(string itemCode, PostingAccount postingAccount)
        {
            string txt = postingAccount.ToString();
            // Same pattern one level down: the column named after the enum is read from the item's
            // ItemGroup.
            string abc = string.Format("SELECT B.{0} FROM Item A, ItemGroup B WHERE A.ItemGroup=B.ItemGroup AND A.ItemCode = ?", txt);
            object r = myDBSetting.ExecuteScalar(abc, new object[] { itemCode });
            if (r != null && r != DBNull.Value) return r.ToString();
            // Last fallback is the registry default for the requested kind. Example:
            // SalesReturnCode with no debtor-group or item-group value returns
            // GetDefaultSalesReturnCode().
            if (postingAccount == PostingAccount.SalesCode) return GetDefaultSalesCode();
            if (postingAccount == PostingAccount.CashSalesCode) return GetDefaultCashSalesCode();
            if (postingAccount == PostingAccount.SalesReturnCode) return GetDefaultSalesReturnCode();
            // Reached for SalesDiscountCode, and for any value not matched above.
            return GetDefaultSalesDiscountCode();
        }
        //------------------------------------------------------------------------------------------
        public enum PostingAccount
        {
            /// <summary>
            /// Member names must match columns in both PostingAccountGroup and ItemGroup, because
            /// GetPostingAccountCode queries them by name.
            /// </summary>
            SalesCode,
            CashSalesCode,
            SalesReturnCode,
            SalesDiscountCode
        }
    }
    //===============================================================================================================================
    public abstract class SalesWithStockCommonCommand : SalesCommonCommand
    {
        /// <summary>
        /// Built in the constructor from the same database setting and document type as the
        /// command.
        /// </summary>
        private CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper mySerialNumberHelper = null;
        public SalesWithStockCommonCommand(DBSetting dbSetting, string docType)
            : base(dbSetting, docType)
        {
            // Created after the base constructor has loaded the sales registry values.
            mySerialNumberHelper = new CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper(dbSetting, docType);
        }
    }
}
