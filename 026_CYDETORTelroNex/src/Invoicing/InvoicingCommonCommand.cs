/*
 * Provides the shared base for invoicing document commands. It holds settings read once from the
 * database registry and offers the common load, edit, cancel, delete, GL posting and grid-drawing
 * steps that each document type builds on. The constructor creates shared helpers and then calls
 * InitCommon, which fills the tax, footer and merge flags that the public properties expose.
 * Posting runs GeneratePostingToARAPHelperTable over detail and package rows, which feeds
 * AddPostingRow and, when discounts post separately, AddSeparateDiscountPostingRow into one helper
 * table. View and Edit go through LoadData and CreateDocument, which subclasses supply, and the
 * doc type string picks tables, SQL and tax columns throughout.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;

using CYDETOR;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.GeneralMaint.PostingAccountGroup;

using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Subclasses must supply GetFooterRecord and GetReportOptionFilename. They also need to
    /// override CreateDocument, LoadData and DeleteData, because the base versions return null or
    /// do nothing, and View, Edit, LoadFromKIVFolder and Delete call them directly.
    /// </summary>
    public abstract class InvoicingCommonCommand
    {
        /// <summary>
        /// Table names inside a document DataSet. LoadFromKIVFolder, InternalView, InternalEdit and
        /// CheckAndFixDocumentStructure index the DataSet by these strings, so a subclass's DataSet
        /// must use the same names.
        /// </summary>
        public const string MasterTableName = "Master";
        public const string ShadowMasterTableName = "ShadowMaster";
        public const string DetailTableName = "Detail";
        public const string PackageDetailTableName = "PackageDetail";
        public const string PackageDetailRelationshipName = "PackageDetailRelationship";
        public const string FullTransferredTableName = "FullTransferred";
        public const string ChangeUnitPriceAuditTableName = "ChangeUnitPriceAudit";
        protected internal const string SerialNoTableName = "SerialNoTrans";
        /// <summary>
        /// Fore colours that the public DrawFontStyle applies to the UnitPrice cell when the
        /// converted price is above the item's maximum or below its minimum.
        /// </summary>
        private readonly static Color AboveMaximumPriceColor = Color.SteelBlue;
        private readonly static Color BelowMinimumPriceColor = Color.Red;

        protected DBSetting myDBSetting;
        protected DBRegistry myDBReg;
        protected StockPrice myStockPrice;
        protected FontStyleHelper myFontStyleHelper;
        protected Footer myFooter;
        protected TaxType myTaxType;
        protected UDFUtil myUDFUtil;
        /// <summary>
        /// Two-letter document type code. It picks the table queried by GetDocKeyByDocNo, the UDF
        /// table name built as the code plus "DTL", the purchase versus sales branches in posting,
        /// and the name passed to the fiscal-year date check.
        /// </summary>
        protected string myDocType;
        private FiscalYear myFiscalYear;
        protected bool myUseFontStyleInInvoicing = true;
        protected bool myUseTaxType = false;
        protected bool myMustSpecifyTaxType = false;
        protected bool myUseTransferedDocumentDate = false;
        protected string myTaxTypeDisplayName = "";
        protected bool myIsSeparateDiscountAccNoPosting = false;
        protected bool myIsAutomaticMergeSameItemCode = false;
        /// <summary>
        /// Both flags start false and this class never sets them, so the UnitPrice colour check in
        /// DrawFontStyle runs only when a subclass turns one of them on.
        /// </summary>
        protected bool myShowAboveMaximumPriceColorIndication = false;
        protected bool myShowBelowMinimumPriceColorIndication = false;
        private BasicReportOption myReportOption;
        protected string myTaxBaseCurrencyCode = "";
        protected bool myAllowDuplicateYourPONo = true;
        protected UserAuthentication myUserAuthentication;
        protected GeneralSetting myGeneralSetting;
        protected DecimalSetting myDecimalSetting;
        protected PostingAccountGroupCommand myPostingAccountGroup;
        /// <summary>
        /// Starts false. It is read only when no ConfirmChangeTaxTransFormEvent handler is
        /// attached, and then decides whether DoConfirmChangeTaxTransFormEvent throws or returns
        /// true.
        /// </summary>
        protected bool myAllowByPassTaxTransSeverity;

        /// <summary>
        /// InitNewMasterRow calls this with 1, 2 and 3 to read each footer's enable flag, default
        /// parameter and default tax type.
        /// </summary>
        public abstract FooterRecord GetFooterRecord(int footerIndex);

        /// <summary>
        /// This is called from the base constructor, before the subclass constructor body has run.
        /// An override must therefore not depend on fields that the subclass constructor assigns.
        /// </summary>
        protected abstract string GetReportOptionFilename();

        public InvoicingCommonCommand(DBSetting dbSetting, string docType)
        {
            myDBSetting = dbSetting;
            myDBReg = DBRegistry.Create(dbSetting);
            myStockPrice = StockPrice.Create(dbSetting);            
            myDocType = docType;
            myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);
            myGeneralSetting = GeneralSetting.GetOrCreate(myDBSetting);
            myDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);            
            myPostingAccountGroup = PostingAccountGroupCommand.Create(myDBSetting);
            // InitCommon must run after myGeneralSetting is assigned, because it falls back to
            // GeneralSetting.LocalCurrencyCode when the registry has no tax base currency.
            InitCommon(myDBReg);
            // Any failure while loading or casting the stored report option is swallowed. The null
            // check below then supplies a default BasicReportOption, so ReportOption is never null
            // after construction.
            try
            {
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting(GetReportOptionFilename());
            }
            catch
            {
            }
            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }

        /// <summary>
        /// Copies registry flags into the protected fields that the read-only properties return,
        /// loads every footer, and creates the TaxType and UDFUtil helpers. Values are read once
        /// here; only footers and tax types are reloaded later, by Refresh.
        /// </summary>
        protected void InitCommon(DBRegistry reg)
        {
            myIsSeparateDiscountAccNoPosting = reg.GetBoolean(new RegistryID.Misc.SeparateDiscountAccNoPostingID());
            myUseTaxType = reg.GetBoolean(new RegistryID.Misc.UseTaxType());
            myMustSpecifyTaxType = reg.GetBoolean(new RegistryID.Misc.MustSpecifyTaxType());
            myTaxTypeDisplayName = reg.GetString(new RegistryID.Misc.TaxTypeDisplayName());
            myUseTransferedDocumentDate = reg.GetBoolean(new RegistryID.DocumentTransferControl.UseTransferedDocumentDate());
            myIsAutomaticMergeSameItemCode = reg.GetBoolean(new RegistryID.BarCode.AutomaticMergeSameItemCode());
            myTaxBaseCurrencyCode = reg.GetString(new RegistryID.Misc.TaxBaseCurrencyCode());
            // An empty registry string means no tax base currency was configured, so the local
            // currency code stands in. For example, if the registry holds "" and LocalCurrencyCode
            // is "MYR", TaxBaseCurrencyCode returns "MYR".
            if (myTaxBaseCurrencyCode.Length == 0)
                myTaxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            myUseFontStyleInInvoicing = reg.GetBoolean(new RegistryID.Misc.UseFontStyleInInvoicing());
            myAllowDuplicateYourPONo = reg.GetBoolean(new RegistryID.Misc.AllowDuplicateYourPONo());
            myFooter = Footer.CreateFooter(myDBSetting);
            myFooter.LoadAllFooter();
            myTaxType = TaxType.Create(myDBSetting);
            myUDFUtil = new UDFUtil(myDBSetting);
            
        }

        /// <summary>
        /// Builds the empty table that posting rows go into. The column set depends on the doc
        /// type: purchase types gain TaxPermitNo, and sales types gain TaxExportCountry and
        /// TaxPermitNo. AddPostingRow writes those columns under the same doc type tests, so the
        /// two lists must change together or writes will hit missing columns.
        /// </summary>
        private DataTable CreatePostingToARAPHelperTable()
        {
            DataTable arapHelperTable = new DataTable();
            arapHelperTable.Columns.Add("AccNo", typeof(string));
            arapHelperTable.Columns.Add("ProjNo", typeof(string));
            arapHelperTable.Columns.Add("DeptNo", typeof(string));
            arapHelperTable.Columns.Add("Description", typeof(string));
            arapHelperTable.Columns.Add("Amount", typeof(decimal));
            arapHelperTable.Columns.Add("TaxableAmt", typeof(decimal));
            arapHelperTable.Columns.Add("TaxAdjustment", typeof(decimal));
            arapHelperTable.Columns.Add("LocalTaxAdjustment", typeof(decimal));
            arapHelperTable.Columns.Add("SupplyPurchase", typeof(string));
            arapHelperTable.Columns.Add("TaxType", typeof(string));
            arapHelperTable.Columns.Add("TaxRate", typeof(decimal));
            arapHelperTable.Columns.Add("SourceDtlKey", typeof(long));
            arapHelperTable.Columns.Add("SourceDtlType", typeof(string));
            if (myDocType == "PI" || myDocType == "CP" || myDocType == "PR")
            {
                arapHelperTable.Columns.Add("TaxPermitNo", typeof(string));
            }
            if (myDocType == "IV" || myDocType == "CS" || myDocType == "CN" || myDocType == "DN")
            {
                arapHelperTable.Columns.Add("TaxExportCountry", typeof(string));
                arapHelperTable.Columns.Add("TaxPermitNo", typeof(string));
            }
            // Each detail UDF becomes an extra column. Adding a column by name only gives it the
            // string type, so UDF values are held as text in the helper table.
            UDFColumn[] udfColumns = new UDFUtil(myDBSetting).GetUDF(string.Format("{0}DTL", myDocType));
            foreach (UDFColumn column in udfColumns)
            {
                arapHelperTable.Columns.Add(column.FieldName);
            }
            return arapHelperTable;
        }

        /// <summary>
        /// A per-posting cache of item code to discount code. ItemCode is the primary key so that
        /// Rows.Find can look it up, and AddSeparateDiscountPostingRow adds an item only after Find
        /// fails, which keeps one row per item.
        /// </summary>
        private DataTable CreateDiscountCodeHelperTable()
        {
            DataTable discountCodeHelperTable = new DataTable();
            discountCodeHelperTable.Columns.Add("ItemCode", typeof(string));
            discountCodeHelperTable.Columns.Add("DiscountCode", typeof(string));
            discountCodeHelperTable.PrimaryKey = new DataColumn[] { discountCodeHelperTable.Columns["ItemCode"] };
            return discountCodeHelperTable;
        }

        /// <summary>
        /// Appends one posting line to the helper table. Amount, TaxableAmt and the tax adjustments
        /// come in as already worked-out values, and the source row supplies the fallback
        /// description and any UDF values. Callers pass dtlKey and dtlType so each posting can be
        /// traced back to the detail or package row it came from.
        /// </summary>
        private void AddPostingRow(DataTable arapHelperTable, DataRow row, string accNo, object description, decimal amount, object supplyPurchase, object taxType, object taxRate, decimal taxableAmt, decimal taxAdjustment, decimal localTaxAdjustment, object taxPermitNo, object taxExportCountry, bool postUDF, object projNo, object deptNo, object dtlKey, string dtlType)
        {
            DataRow newRow = arapHelperTable.NewRow();
            newRow["AccNo"] = accNo;
            newRow["ProjNo"] = projNo;
            newRow["DeptNo"] = deptNo;
            // A null description means the source row's own Description is used. The discount row
            // passes "Discount" and package rows pass their own description.
            newRow["Description"] = (description == null) ? row["Description"] : description;
            newRow["Amount"] = amount;
            newRow["TaxableAmt"] = taxableAmt;
            newRow["TaxAdjustment"] = taxAdjustment;
            newRow["LocalTaxAdjustment"] = localTaxAdjustment;
            newRow["SupplyPurchase"] = supplyPurchase;
            newRow["TaxType"] = taxType;
            newRow["TaxRate"] = taxRate;
            newRow["SourceDtlKey"] = dtlKey;
            // An empty dtlType leaves SourceDtlType as DBNull. Only separate discount rows pass
            // "D".
            if (dtlType.Length > 0)
                newRow["SourceDtlType"] = dtlType;
            if (myDocType == "PI" || myDocType == "CP" || myDocType == "PR")
            {
                newRow["TaxPermitNo"] = taxPermitNo;
            }
            if (myDocType == "IV" || myDocType == "CS" || myDocType == "CN" || myDocType == "DN")
            {
                newRow["TaxExportCountry"] = taxExportCountry;
                newRow["TaxPermitNo"] = taxPermitNo;
            }
            // UDF values are copied only for columns that exist in the helper table. They are read
            // by the same field name from the source row, which must therefore carry those
            // columns.
            if (postUDF)
            {
                UDFColumn[] udfColumns = new UDFUtil(myDBSetting).GetUDF(string.Format("{0}DTL", myDocType));
                foreach (UDFColumn column in udfColumns)
                {
                    if (arapHelperTable.Columns.Contains(column.FieldName))
                    {
                        newRow[column.FieldName] = row[column.FieldName];
                    }
                }
            }
            arapHelperTable.Rows.Add(newRow);
        }

        /// <summary>
        /// Adds the negative discount line for one detail or package row. The discount code is
        /// looked up in this order: the debtor or creditor account group's discount code, then the
        /// cached code for the item, then the item's assigned discount code (which is added to the
        /// cache), and finally the registry default discount account. If all of these are empty,
        /// InvalidAccNoWhenPostToGLException is thrown.
        /// </summary>
        private void AddSeparateDiscountPostingRow(DataTable discountCodeTable, DataTable arapHelperTable, DataRow row, decimal discountAmt, object dtlKey, object supplyPurchase, object taxType, object taxRate, object taxPermitNo, object taxExportCountry, PostingAccountGroupEntity postingAccountGroupEntity)
        {
            string discAccNo = "";
            string discountCode = string.Empty;
            if (myDocType == "PI" || myDocType == "CP" || myDocType == "PR")
            {
                discAccNo = myDBReg.GetString(new RegistryID.DefaultAccount.PurchaseDiscountAccountID());
                if (postingAccountGroupEntity != null && postingAccountGroupEntity.PurchaseDiscountCode != System.DBNull.Value)
                {
                    discountCode = postingAccountGroupEntity.PurchaseDiscountCode.ToString();
                }
            }
            else if (myDocType == "IV" || myDocType == "CS" || myDocType == "CN" || myDocType == "DN")
            {
                discAccNo = myDBReg.GetString(new RegistryID.DefaultAccount.DiscountAccountID());
                if (postingAccountGroupEntity != null && postingAccountGroupEntity.SalesDiscountCode != System.DBNull.Value)
                {
                    discountCode = postingAccountGroupEntity.SalesDiscountCode.ToString();
                }
            }
            // An account-group code skips the per-item lookups entirely, so every item of that
            // account posts discount to the same code.
            if (discountCode == string.Empty)
            {
                // Search DiscountCode Table first
                DataRow discountCodeRow = discountCodeTable.Rows.Find(row["ItemCode"]);
                if (discountCodeRow != null)
                    discountCode = discountCodeRow["DiscountCode"].ToString();
                else
                {
                    // get from Discount Code Assignment
                    string discAccNoFromItem = "";
                    if (myDocType == "PI" || myDocType == "CP" || myDocType == "PR")
                        discAccNoFromItem = InvoicingHelper.GetPurchaseDiscountCode(myDBSetting, row["ItemCode"].ToString());
                    else if (myDocType == "IV" || myDocType == "CS" || myDocType == "CN" || myDocType == "DN")
                        discAccNoFromItem = InvoicingHelper.GetSalesDiscountCode(myDBSetting, row["ItemCode"].ToString());
                    if (discAccNoFromItem != "")
                    {
                        discountCode = discAccNoFromItem;
                        // Add into DiscountCode table
                        DataRow newDiscountCodeRow = discountCodeTable.NewRow();
                        newDiscountCodeRow["ItemCode"] = row["ItemCode"];
                        newDiscountCodeRow["DiscountCode"] = discAccNoFromItem;
                        discountCodeTable.Rows.Add(newDiscountCodeRow);
                    }
                    else
                    {
                        // For a doc type outside both groups, discAccNo stays empty and no item
                        // lookup runs. The call then always ends in this exception.
                        if (discAccNo == "")
                            throw new InvalidAccNoWhenPostToGLException();
                        discountCode = discAccNo;
                    }
                }
            }

            // The discount amount the caller passes, already negated, goes in as both Amount and
            // TaxableAmt, with zero tax adjustments. UDFs are not copied, and the project and
            // department come from the parent detail row.
            AddPostingRow(arapHelperTable, row, discountCode, "Discount", discountAmt, supplyPurchase, taxType, taxRate, discountAmt, 0, 0, taxPermitNo, taxExportCountry, false, row["ProjNo"], row["DeptNo"], dtlKey, "D");
        }

        /// <summary>
        /// Turns the document's detail lines into GL posting lines for the AR or AP account given
        /// by accNo. Ordinary lines post whole. Package lines are split over their package detail
        /// rows so the parts still add up to the parent subtotal. When separate discount posting is
        /// on, each line posts gross and a matching negative discount line follows.
        /// </summary>
        protected DataTable GeneratePostingToARAPHelperTable(DataTable detailTable, DataTable packageDetailTable, string accNo)
        {
            PostingAccountGroupEntity postingAccountGroupEntity = null;
            object accountGroup = null;
            // The account group comes from Creditor for purchase types and Debtor for sales types.
            // Its posting group can override the discount account; for other doc types no group is
            // used.
            if (myDocType == "PI" || myDocType == "CP" || myDocType == "PR")
            {
                accountGroup = myDBSetting.ExecuteScalar("SELECT AccountGroup FROM Creditor WHERE AccNo=?", accNo);
            }
            else if (myDocType == "IV" || myDocType == "CS" || myDocType == "CN" || myDocType == "DN")
            {
                accountGroup = myDBSetting.ExecuteScalar("SELECT AccountGroup FROM Debtor WHERE AccNo=?", accNo);
            }
            if (accountGroup != null)
            {
                postingAccountGroupEntity = myPostingAccountGroup.GetPostingAccountGroup(accountGroup.ToString());
            }

            DataTable arapHelperTable = CreatePostingToARAPHelperTable();
            DataTable discountCodeTable = CreateDiscountCodeHelperTable();
            // This reads the registry again rather than using the value InitCommon cached, so the
            // flag in force at posting time is the one used.
            bool separateDiscountAccNoPosting = myDBReg.GetBoolean(new RegistryID.Misc.SeparateDiscountAccNoPostingID());
            // Only rows with DtlType N, D or V that carry some amount, or have tax type IM-GDS,
            // are posted. They are taken in Seq order, and rows marked deleted are left out by
            // CurrentRows.
            foreach (DataRow row in detailTable.Select(" (DtlType = 'N' OR DtlType = 'D' OR DtlType = 'V') AND (SubTotal <> 0 OR TaxableAmt <> 0 OR TaxAdjustment <> 0 OR LocalTaxAdjustment <> 0 OR DiscountAmt <> 0 OR TaxType = 'IM-GDS')", "Seq", DataViewRowState.CurrentRows))
            {
                decimal subTotal = CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]);
                decimal discAmt = CYDETOR.Data.Convert.ToDecimal(row["DiscountAmt"]);
                decimal taxableAmt = CYDETOR.Data.Convert.ToDecimal(row["TaxableAmt"]);
                decimal taxAdjustment = CYDETOR.Data.Convert.ToDecimal(row["TaxAdjustment"]);
                decimal localTaxAdjustment = CYDETOR.Data.Convert.ToDecimal(row["LocalTaxAdjustment"]);
                if (row["PackageDocKey"].ToString().Trim().Length == 0)
                {
                    // With separate discount posting, the discount is added back so the line posts
                    // gross. For example, SubTotal 90 with DiscountAmt 10 posts 100 to the item
                    // account and -10 to the discount account.
                    if (separateDiscountAccNoPosting)
                    {
                        subTotal += discAmt;
                        taxableAmt += discAmt;
                    }
                    AddPostingRow(arapHelperTable, row, row["AccNo"].ToString(), null, subTotal,
                        (row.Table.Columns.Contains("SupplyPurchase")) ? row["SupplyPurchase"] : System.DBNull.Value,
                        row["TaxType"], row["TaxRate"], taxableAmt,
                        taxAdjustment, localTaxAdjustment,
                        (row.Table.Columns.Contains("TaxPermitNo")) ? row["TaxPermitNo"] : System.DBNull.Value,
                        (row.Table.Columns.Contains("TaxExportCountry")) ? row["TaxExportCountry"] : System.DBNull.Value,
                        true, row["ProjNo"], row["DeptNo"], row["DtlKey"], string.Empty);
                    // Because & binds tighter than &&, the discount row is added only when the
                    // discount amount is non-zero, the Discount text is non-empty and separate
                    // posting is on.
                    if (discAmt != 0 && row["Discount"].ToString() != "" & separateDiscountAccNoPosting)
                    {
                        AddSeparateDiscountPostingRow(discountCodeTable, arapHelperTable, row, -discAmt, row["DtlKey"],
                            (row.Table.Columns.Contains("SupplyPurchase")) ? row["SupplyPurchase"] : System.DBNull.Value,
                            row["TaxType"], row["TaxRate"],
                            (row.Table.Columns.Contains("TaxPermitNo")) ? row["TaxPermitNo"] : System.DBNull.Value,
                            (row.Table.Columns.Contains("TaxExportCountry")) ? row["TaxExportCountry"] : System.DBNull.Value,
                            postingAccountGroupEntity);
                    }
                }
                else
                {
                    // This is a package line. Its subtotal is shared out over the package detail
                    // rows, and subTotalTemp tracks what is left to give out.
                    decimal qty = CYDETOR.Data.Convert.ToDecimal(row["Qty"]);
                    decimal subTotalTemp = CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]);
                    if (separateDiscountAccNoPosting)
                        subTotalTemp += CYDETOR.Data.Convert.ToDecimal(row["DiscountAmt"]);
                    // Package rows are posted only when they have a priced quantity, a taxable
                    // amount, a tax adjustment or the IM-GDS tax type. If none match, nothing is
                    // posted for this parent line.
                    DataRow[] packageDetailRows = packageDetailTable.Select(
                        string.Format("ParentDtlKey = {0} AND ((SubQty <> 0 AND UnitPrice <> 0) OR TaxableAmt <> 0 OR TaxAdjustment <> 0 OR LocalTaxAdjustment <> 0 OR TaxType = 'IM-GDS')", row["DtlKey"].ToString()), "Seq");
                    for (int i = 0; i < packageDetailRows.Length; i++)
                    {
                        DataRow packageDetailRow = packageDetailRows[i];
                        decimal discountAmt = CYDETOR.Data.Convert.ToDecimal(packageDetailRow["DiscountAmt"]);
                        decimal subQty = CYDETOR.Data.Convert.ToDecimal(packageDetailRow["SubQty"]);
                        decimal unitPrice = CYDETOR.Data.Convert.ToDecimal(packageDetailRow["UnitPrice"]);
                        // The parent's supply/purchase, tax type and tax rate win when they are
                        // set, and otherwise the package row's values are used. Export country and
                        // permit number follow whether the parent has a tax type, not whether
                        // those fields are set.
                        object supplyPurchase = (row.Table.Columns.Contains("SupplyPurchase")) ? ((row["SupplyPurchase"] != System.DBNull.Value) ? row["SupplyPurchase"] : packageDetailRow["SupplyPurchase"]) : System.DBNull.Value;
                        object taxType = row["TaxType"] != System.DBNull.Value ? row["TaxType"] : packageDetailRow["TaxType"];
                        object taxRate = row["TaxRate"] != System.DBNull.Value ? row["TaxRate"] : packageDetailRow["TaxRate"];
                        object taxExportCountry = (row.Table.Columns.Contains("TaxExportCountry")) ? ((row["TaxType"] != System.DBNull.Value) ? row["TaxExportCountry"] : packageDetailRow["TaxExportCountry"]) : System.DBNull.Value;
                        object taxPermitNo = (row.Table.Columns.Contains("TaxPermitNo")) ? ((row["TaxType"] != System.DBNull.Value) ? row["TaxPermitNo"] : packageDetailRow["TaxPermitNo"]) : System.DBNull.Value;

                        decimal itemTotal;
                        decimal taxableAmtTemp = CYDETOR.Data.Convert.ToDecimal(packageDetailRow["TaxableAmt"]);
                        if (separateDiscountAccNoPosting)
                            taxableAmtTemp += CYDETOR.Data.Convert.ToDecimal(packageDetailRow["DiscountAmt"]);
                        // Every row but the last posts its rounded quantity times price, less its
                        // discount. The last row takes whatever is left, so rounding never changes
                        // the total. For example, with SubTotal 100 and Qty 2, rows of 1 × 20 and
                        // 1 × 15 with a discount of 2 post 40 and 28, and the last row posts 32.
                        if (i == packageDetailRows.Length - 1)
                            itemTotal = subTotalTemp;
                        else
                        {
                            itemTotal = myDecimalSetting.RoundCurrency(qty * subQty * unitPrice) - discountAmt;
                            if (separateDiscountAccNoPosting)
                                itemTotal += CYDETOR.Data.Convert.ToDecimal(packageDetailRow["DiscountAmt"]);
                        }
                        AddPostingRow(arapHelperTable, row, packageDetailRow["AccNo"].ToString(), packageDetailRow["Description"], itemTotal, supplyPurchase,
                            taxType, taxRate, taxableAmtTemp, CYDETOR.Data.Convert.ToDecimal(packageDetailRow["TaxAdjustment"]),
                            CYDETOR.Data.Convert.ToDecimal(packageDetailRow["LocalTaxAdjustment"]),
                            taxPermitNo, taxExportCountry,
                            true, packageDetailRow["ProjNo"], packageDetailRow["DeptNo"], packageDetailRow["DtlKey"], string.Empty);
                        if (discAmt != 0 && row["Discount"].ToString() != "" & separateDiscountAccNoPosting)
                        {
                            AddSeparateDiscountPostingRow(discountCodeTable, arapHelperTable, row, -discountAmt, packageDetailRow["DtlKey"],
                                supplyPurchase,
                                taxType, taxRate, taxPermitNo, taxExportCountry,
                                postingAccountGroupEntity);
                        }
                        // This reduces the amount still left to give out, which becomes the last
                        // row's share.
                        subTotalTemp -= itemTotal;
                    }
                }
            }

            return arapHelperTable;
        }

        /// <summary>
        /// Looks up the target table's UDF field type by its actual field name and casts the stored
        /// number to UDFType.
        /// </summary>
        private UDFType GetARAPUDFType(string tableName, string fieldName)
        {
            object fieldType = myDBSetting.ExecuteScalar("Select FieldType From UDF Where TableName =? AND FieldName=?", tableName, fieldName);
            return (UDFType)CYDETOR.Data.Convert.ToInt32(fieldType);
        }

        /// <summary>
        /// Returns the custom type text for a UDF of the filtered field type: the first line of its
        /// Properties, minus the first 15 characters. It returns "" when there is no matching UDF.
        /// A first line shorter than 15 characters makes Substring throw, which the catch blocks of
        /// both callers absorb, so that field is skipped.
        /// </summary>
        private string GetCustomDataType(string tableName, string fieldName)
        {
            object properties = myDBSetting.ExecuteScalar("Select Properties From UDF Where FieldType=8 AND TableName =? AND FieldName=?", tableName, fieldName);
            if (properties == null)
                return "";
            string firstLine = properties.ToString().Split('\n')[0];
            return firstLine.Substring(15);
        }

        /// <summary>
        /// Copies master-level UDF values from one document row to another, field by field, for
        /// fields present in both. Text into a text field is cut to the target column's MaxLength.
        /// Custom fields are copied only when both sides report the same custom type text. Any
        /// error skips that field silently.
        /// </summary>
        protected void PostingMasterUDF(string fromTableName, string toTableName, DataRow fromRow, DataRow toRow)
        {
            UDFColumn[] udfColumns = new UDFUtil(myDBSetting).GetUDF(fromTableName);
            foreach (UDFColumn column in udfColumns)
            {
                if (!toRow.Table.Columns.Contains(column.FieldName))
                    continue;
                try
                {
                    string fieldName = column.FieldName;
                    int maxLength = toRow.Table.Columns[fieldName].MaxLength;
                    string fromText = fromRow[fieldName].ToString();
                    // The UDF table is queried by ActualFieldName, while the DataRow is indexed by
                    // FieldName. Both names come from the same UDFColumn.
                    if (column.Type == UDFType.Text && column.Type == GetARAPUDFType(toTableName, column.ActualFieldName) && fromText.Length > maxLength)
                    {
                        // cut the text to fit the target column
                        toRow[fieldName] = fromText.Substring(0, maxLength);
                    }
                    else if (GetARAPUDFType(toTableName, column.ActualFieldName) == UDFType.Custom)
                    {
                        string fromCustomType = GetCustomDataType(fromTableName, column.ActualFieldName);
                        string toCustomType = GetCustomDataType(toTableName, column.ActualFieldName);
                        if (fromCustomType == toCustomType)
                            toRow[fieldName] = fromRow[fieldName];
                    }
                    else
                        toRow[fieldName] = fromRow[fieldName];
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Works like PostingMasterUDF for detail rows, but keeps the UDF type lookups in
        /// caller-owned hashtables so that many rows can be posted without querying the UDF table
        /// each time. A caller must keep the same three tables for every row of one source and
        /// target table pair, and must use new ones for another pair.
        /// </summary>
        protected void PostingDetailUDF(string fromTableName, string toTableName, DataRow fromRow, DataRow toRow, Hashtable hashDataType, Hashtable hashFromCustomDataType, Hashtable hashToCustomDataType)
        {
            // columnIndex counts every UDF of the source table, including ones the target lacks,
            // while customIndex counts only custom-type ones that were reached. Both keys assume
            // GetUDF returns the same columns in the same order on each call.
            int columnIndex = 0;
            int customIndex = 0;
            UDFColumn[] udfColumns = new UDFUtil(myDBSetting).GetUDF(fromTableName);
            foreach (UDFColumn column in udfColumns)
            {
                if (toRow.Table.Columns.Contains(column.FieldName))
                {
                    try
                    {
                        // cache the target field types by column position
                        if (!hashDataType.ContainsKey(columnIndex))
                            hashDataType.Add(columnIndex, GetARAPUDFType(toTableName, column.ActualFieldName));
                        string fieldName = column.FieldName;
                        string fromText = fromRow[fieldName].ToString();
                        int maxLength = toRow.Table.Columns[fieldName].MaxLength;
                        if (column.Type == UDFType.Text && column.Type == (UDFType)hashDataType[columnIndex] && fromText.Length > maxLength)
                        {
                            toRow[fieldName] = fromText.Substring(0, maxLength);
                        }
                        else if ((UDFType)hashDataType[columnIndex] == UDFType.Custom)
                        {
                            // The source and target custom type texts are cached under the same
                            // customIndex, and the value is copied only when they match exactly.
                            if (!hashFromCustomDataType.ContainsKey(customIndex))
                                hashFromCustomDataType.Add(customIndex, GetCustomDataType(fromTableName, column.ActualFieldName));
                            if (!hashToCustomDataType.ContainsKey(customIndex))
                                hashToCustomDataType.Add(customIndex, GetCustomDataType(toTableName, column.ActualFieldName));
                            if (hashFromCustomDataType[customIndex].ToString() == hashToCustomDataType[customIndex].ToString())
                                toRow[fieldName] = fromRow[fieldName];
                            customIndex++;
                        }
                        else
                            toRow[fieldName] = fromRow[fieldName];
                    }
                    catch
                    {
                    }
                }
                columnIndex++;
            }
        }

        /// <summary>
        /// Each call increments the registry's global key counter and returns the new value.
        /// InitNewMasterRow uses it for DocKey, so every new master row uses up one key.
        /// </summary>
        public long NewGlobalUniqueKey()
        {
            return myDBReg.IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());
        }

        /// <summary>
        /// Reloads footers and tax types while holding a lock on this instance, so two Refresh
        /// calls on the same command do not overlap.
        /// </summary>
        public virtual void Refresh()
        {
            lock (this)
            {
                myFooter.LoadAllFooter();
                myTaxType.Refresh();
            }
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, GetReportOptionFilename());
        }

        /// <summary>
        /// The doc type code is used as the table name. It returns -1 when no document has that
        /// number.
        /// </summary>
        public virtual long GetDocKeyByDocNo(string docNo)
        {
            object scalar = myDBSetting.ExecuteScalar(string.Format("SELECT DocKey FROM {0} WHERE DocNo=?", myDocType), docNo);
            if (scalar == null)
                return -1;
            else
                return CYDETOR.Data.Convert.ToInt64(scalar);
        }

        /// <summary>
        /// For each transfer record, appends the target document number to TransferTo and a detail
        /// entry to TransferToDetail on the source document's row. Cancelled source documents and
        /// keys not found in cmdTable are skipped. cmdTable needs a primary key on DocKey for
        /// Rows.Find to work.
        /// </summary>
        protected static void UpdateTransferTo(DataTable cmdTable, DataTable table, string docType)
        {
            foreach (DataRow row in table.Rows)
            {
                DataRow updateRow = cmdTable.Rows.Find(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
                if (updateRow != null && !CYDETOR.Data.Convert.TextToBoolean(updateRow["Cancelled"]))
                {
                    string transferTo = updateRow["TransferTo"].ToString();
                    updateRow.BeginEdit();
                    if (transferTo.Length > 0)
                        updateRow["TransferTo"] = transferTo + ", " + row["ToDocNo"].ToString();
                    else
                        updateRow["TransferTo"] = row["ToDocNo"].ToString();
                    updateRow.EndEdit();
                    char delimiter = System.Convert.ToChar(10);

                    string transferToDetail = updateRow["TransferToDetail"].ToString();
                    if (transferToDetail.Length > 0)
                        transferToDetail += delimiter.ToString();
                    updateRow["TransferToDetail"] = transferToDetail + docType + row["ToDocKey"].ToString() + delimiter.ToString() + row["ToDocNo"].ToString();
                }
            }
        }

        protected internal static void UpdateTransferFrom(DataTable cmdTable, DataTable table, string docType)
        {
            foreach (DataRow row in table.Rows)
            {
                DataRow updateRow = cmdTable.Rows.Find(CYDETOR.Data.Convert.ToInt64(row["ToDocKey"]));
                if (updateRow != null)
                {
                    string transferFrom = updateRow["TransferFrom"].ToString();
                    updateRow.BeginEdit();
                    if (transferFrom.Length > 0)
                        updateRow["TransferFrom"] = transferFrom + ", " + row["FromDocNo"].ToString();
                    else
                        updateRow["TransferFrom"] = row["FromDocNo"].ToString();
                    updateRow.EndEdit();
                    char delimiter = System.Convert.ToChar(10);

                    string transferFromDetail = updateRow["TransferFromDetail"].ToString();
                    if (transferFromDetail.Length > 0)
                        transferFromDetail += delimiter.ToString();
                    updateRow["TransferFromDetail"] = transferFromDetail + docType + row["FromDocKey"].ToString() + delimiter.ToString() + row["FromDocNo"].ToString();
                }
            }
        }

        /// <summary>
        /// True when the delivery order's GSTJEDocKey points to at least one journal entry that is
        /// not cancelled.
        /// </summary>
        public bool IsGSTOnDeliveryOrder(long docKey)
        {
            return ((int)myDBSetting.ExecuteScalar("Select Count(*) From JE Where JE.DocKey=(Select DO.GSTJEDocKey From DO Where DO.DocKey = ?) AND JE.Cancelled = 'F'", docKey) > 0);
        }

        /// <summary>
        /// Loads a parked copy of the document. It returns null when none is stored and fixes
        /// missing columns before CreateDocument sees the DataSet. A master row still in the Added
        /// state was never saved, so it opens as New; otherwise it opens as Edit. Totals are
        /// recalculated because parked data may hold stale figures.
        /// </summary>
        public InvoicingDocument LoadFromKIVFolder(long docKey)
        {
            Common.TempDocument tempDocument = Common.TempDocument.Create(myDBSetting);
            System.Data.DataSet ds = tempDocument.Load(myDocType, docKey);
            if (ds == null)
                return null;

            CheckAndFixDocumentStructure(ds);
            InvoicingDocument doc = CreateDocument(ds, ds.Tables[MasterTableName].Rows[0].RowState == System.Data.DataRowState.Added ? Action.New : Action.Edit);
            doc.CalcNetTotal();
            return doc;
        }

        /// <summary>
        /// Parks the document's whole DataSet together with its key, number, reason and account
        /// company name.
        /// </summary>
        public void SaveToKIVFolder(InvoicingDocument document, string saveReason)
        {
            Common.TempDocument td = Common.TempDocument.Create(myDBSetting);
            td.Save(document.DocKey, myDocType, (string)document.DocNo, saveReason, (string)document.GetMasterAccountCompanyName(), document.DataSet);
        }

        protected InvoicingDocument View(long docKey)
        {
            DataSet ds = LoadData(docKey);
            return InternalView(ds);
        }

        protected InvoicingDocument View(string docNo)
        {
            DataSet ds = LoadData(docNo);
            return InternalView(ds);
        }

        /// <summary>
        /// Returns null when LoadData found no master row; otherwise it wraps the DataSet in view
        /// mode. It relies on LoadData returning a DataSet with a Master table.
        /// </summary>
        private InvoicingDocument InternalView(DataSet newDataSet)
        {
            if (newDataSet.Tables[MasterTableName].Rows.Count == 0)
                return null;
            return CreateDocument(newDataSet, Action.View);
        }

        protected InvoicingDocument Edit(long docKey)
        {
            DataSet ds = LoadData(docKey);
            return InternalEdit(ds);
        }

        protected InvoicingDocument Edit(string docNo)
        {
            DataSet ds = LoadData(docNo);
            return InternalEdit(ds);
        }

        /// <summary>
        /// Before editing, the document date must pass the fiscal-year transaction date check for
        /// this document type. After that, the document's before-edit event can still veto the
        /// edit.
        /// </summary>
        private InvoicingDocument InternalEdit(DataSet newDataSet)
        {
            if (newDataSet.Tables[MasterTableName].Rows.Count == 0)
                return null;

            DateTime docDate = CYDETOR.Data.Convert.ToDateTime(newDataSet.Tables[MasterTableName].Rows[0]["DocDate"]);
            string type = "";
            // Maps the doc type code to the name that FiscalYear.CheckTransactionDate expects. A
            // code not listed here passes an empty name.
            if (myDocType == "IV")
                type = "Invoice";
            else if (myDocType == "XS")
                type = "CancelSO";
            else if (myDocType == "CS")
                type = "CashSale";
            else if (myDocType == "CN")
                type = "CreditNote";
            else if (myDocType == "DN")
                type = "DebitNote";
            else if (myDocType == "DO")
                type = "DeliveryOrder";
            else if (myDocType == "DR")
                type = "DeliveryReturn";
            else if (myDocType == "SO")
                type = "SalesOrder";
            else if (myDocType == "QT")
                type = "Quotation";
            else if (myDocType == "XP")
                type = "CancelPO";
            else if (myDocType == "PI")
                type = "PurchaseInvoice";
            else if (myDocType == "CP")
                type = "CashPurchase";
            else if (myDocType == "GR")
                type = "GoodsReceivedNote";
            else if (myDocType == "GT")
                type = "GoodsReturn";
            else if (myDocType == "PO")
                type = "PurchaseOrder";
            else if (myDocType == "PR")
                type = "PurchaseReturn";
            else if (myDocType == "RQ")
                type = "RequestQuotation";
            FiscalYear.CheckTransactionDate(docDate, type, myDBSetting);

            InvoicingDocument doc = CreateDocument(newDataSet, Action.Edit);
            // A veto from the before-edit event surfaces as a StandardApplicationException with an
            // empty message rather than a null return, so callers can tell it apart from a missing
            // document.
            if (!doc.RunBeforeEditEvent())
                throw new ContextException.StandardApplicationException("");
            return doc;
        }

        /// <summary>
        /// These load the document in view mode and let it cancel or uncancel itself. They return
        /// false only when no document matches the key or number.
        /// </summary>
        public bool CancelDocument(long docKey, string userID)
        {
            InvoicingDocument doc = View(docKey);
            if (doc != null)
            {
                doc.CancelDocument(userID);
                return true;
            }
            else
                return false;
        }

        public bool CancelDocument(string docNo, string userID)
        {
            InvoicingDocument doc = View(docNo);
            if (doc != null)
            {
                doc.CancelDocument(userID);
                return true;
            }
            else
                return false;
        }

        public bool UncancelDocument(long docKey, string userID)
        {
            InvoicingDocument doc = View(docKey);
            if (doc != null)
            {
                doc.UncancelDocument(userID);
                return true;
            }
            else
                return false;
        }

        public bool UncancelDocument(string docNo, string userID)
        {
            InvoicingDocument doc = View(docNo);
            if (doc != null)
            {
                doc.UncancelDocument(userID);
                return true;
            }
            else
                return false;
        }

        public void Delete(long docKey)
        {
            DeleteData(docKey);
        }

        /// <summary>
        /// An unknown document number gives -1, which is passed on to DeleteData unchanged.
        /// </summary>
        public void Delete(string docNo)
        {
            long docKey = GetDocKeyByDocNo(docNo);
            DeleteData(docKey);
        }

        /// <summary>
        /// The base does nothing. UndoUpdateToAllTransfer calls it first, so subclasses that keep
        /// full-transfer links override it to remove them.
        /// </summary>
        protected virtual void RemoveLinkFromFullTransfer(DBSetting newDBSetting, long docKey)
        {
        }

        /// <summary>
        /// Applies the pending UpdateAction of each full-transfer row: "set" marks the row
        /// transferred, "unset" deletes it, and other values are left alone. The loop runs
        /// backwards because deleting an Added row removes it from the collection at once, which
        /// would shift the rows still to be visited.
        /// </summary>
        protected void UpdateFullTransferTableStatus(DataSet ds)
        {
            if (ds.Tables[FullTransferredTableName] != null)
            {
                for (int i = ds.Tables[FullTransferredTableName].Rows.Count - 1; i >= 0; i--)
                {
                    DataRow row = ds.Tables[FullTransferredTableName].Rows[i];
                    string cmd = row["UpdateAction"].ToString();
                    if (cmd == "set")
                    {
                        row["Transfer"] = true;
                        row["IsTransfered"] = true;
                    }
                    else if (cmd == "unset")
                    {
                        row.Delete();
                    }
                }
                // Commits the changes so deleted rows drop out and the set rows become Unchanged.
                ds.Tables[FullTransferredTableName].AcceptChanges();
            }
        }


        /// <summary>
        /// Only when a UOM conversion record exists for this document and its stored number differs
        /// is the record's FromDocNo rewritten to the document's current number.
        /// </summary>
        protected void UpdateStockUOMConv(InvoicingDocument doc)
        {
            object docNo = myDBSetting.ExecuteScalar("SELECT FromDocNo FROM UOMConv WHERE FromDocKey = ?", doc.DocKey);
            if (docNo != null && docNo.ToString() != (string)doc.DocNo)
            {
                string cmd = "UPDATE UOMConv SET FromDocNo = ? WHERE FromDocKey = ?";
                myDBSetting.ExecuteNonQuery(cmd, (string)doc.DocNo, doc.DocKey);
            }
        }

        protected virtual void UpdateToAllTransfer(DBSetting newDBSetting, InvoicingDocument doc)
        {
            FullTransferHelper.UpdateFullTransferFrom(newDBSetting, doc.FullTransferredTable, doc.MasterRow);

            PartialTransferHelper.UpdatePartialTransfer(newDBSetting, doc);
        }

        /// <summary>
        /// To undo transfers, full-transfer links are removed and then every detail row is marked
        /// deleted before partial transfers are recalculated. The helper therefore sees a document
        /// with no lines, and the caller's document loses its detail rows in memory.
        /// </summary>
        protected virtual void UndoUpdateToAllTransfer(DBSetting newDBSetting, InvoicingDocument doc)
        {
            RemoveLinkFromFullTransfer(newDBSetting, doc.DocKey);

            foreach (DataRow row in doc.DataTableDetail.Rows)
            {
                row.Delete();
            }

            PartialTransferHelper.UpdatePartialTransfer(newDBSetting, doc);
        }

        public bool UseTaxType
        {
            get { return myUseTaxType; }
        }

        /// <summary>
        /// Specifying a tax type is required only when tax types are in use at all.
        /// </summary>
        public bool MustSpecifyTaxType
        {
            get { return myUseTaxType && myMustSpecifyTaxType; }
        }

        public bool UseTransferedDocumentDate
        {
            get { return myUseTransferedDocumentDate; }
        }

        public string TaxTypeDisplayName
        {
            get { return myTaxTypeDisplayName; }
        }

        public string TaxBaseCurrencyCode
        {
            get { return myTaxBaseCurrencyCode; }
        }

        public bool IsAutomaticMergeSameItemCode
        {
            get { return myIsAutomaticMergeSameItemCode; }
        }

        public bool UseFontStyleInInvoicing
        {
            get { return myUseFontStyleInInvoicing; }
        }

        public Footer Footer
        {
            get { return myFooter; }
        }

        public TaxType TaxType
        {
            get { return myTaxType; }
        }

        public FiscalYear FiscalYear
        {
            get { return myFiscalYear; }
        }

        public bool AllowDuplicateYourPONo
        {
            get { return myAllowDuplicateYourPONo; }
        }

        public DBRegistry DBReg
        {
            get { return myDBReg; }
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public StockPrice StockPrice
        {
            get { return myStockPrice; }
        }

        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        public GeneralSetting GeneralSetting
        {
            get { return myGeneralSetting; }
        }        

        public bool AllowByPassTaxTransSeverity
        {
            get { return myAllowByPassTaxTransSeverity; }
            set { myAllowByPassTaxTransSeverity = value; }
        }

        public event ConfirmChangeTaxTransFormEventHandler ConfirmChangeTaxTransFormEvent;

        /// <summary>
        /// An attached handler decides whether a tax transaction change may go ahead. With no
        /// handler, the change is refused by an UnableToUpdateTaxTransException unless
        /// AllowByPassTaxTransSeverity is set, in which case it is allowed.
        /// </summary>
        protected bool DoConfirmChangeTaxTransFormEvent(DataTable table, TaxTransSeverity taxTransSeverity)
        {
            if (ConfirmChangeTaxTransFormEvent != null)
                return ConfirmChangeTaxTransFormEvent(myDBSetting, table, taxTransSeverity);
            else
            {
                if (!myAllowByPassTaxTransSeverity)
                    throw new UnableToUpdateTaxTransException();
                else
                    return true;
            }
        }

        public bool IsConfirmChangeTaxTransFormEventExist()
        {
            return ConfirmChangeTaxTransFormEvent != null;
        }

        /// <summary>
        /// Prefixes the text with one space per indent level. For example, indent 3 and "Box" give
        /// "   Box"; zero or a negative indent leaves the text unchanged.
        /// </summary>
        private string IndentText(int indent, string text)
        {
            string indentText = "";
            for (int i = 0; i < indent; i++)
                indentText += " ";
            return indentText + text;
        }

        /// <summary>
        /// The font style helper is created on first use and then reused for every later lookup.
        /// </summary>
        public FontStyleObject GetFontStyleObject(string fontStyle)
        {
            if (myFontStyleHelper == null)
                myFontStyleHelper = FontStyleHelper.Create(myDBSetting);
            return myFontStyleHelper.GetFontStyleObject(fontStyle);
        }

        /// <summary>
        /// Custom-draws one grid cell in a named font style. A style name that is not found leaves
        /// the cell alone. With no style, only a Description cell with a positive indent is drawn,
        /// as indented text.
        /// </summary>
        private void DrawFontStyle(string fontStyle, int indent, RowCellCustomDrawEventArgs e)
        {
            if (fontStyle.Length > 0)
            {
                AppearanceObject appearance;
                FontStyleObject obj = GetFontStyleObject(fontStyle);
                if (obj == null)
                    return;
                using (appearance = new AppearanceObject())
                {
                    appearance.ForeColor = obj.ForeColor;
                    appearance.Font = obj.Font;
                    if (e.Column.FieldName == "Qty" || e.Column.FieldName == "Rate" || e.Column.FieldName == "SmallestQty" ||
                        e.Column.FieldName == "TransferedQty" || e.Column.FieldName == "UnitPrice" || e.Column.FieldName == "DiscountAmt" ||
                        e.Column.FieldName == "Tax" || e.Column.FieldName == "SubTotal")
                    {

                        appearance.DrawBackground(e.Cache, e.Bounds);
                        appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
                        appearance.TextOptions.HAlignment = HorzAlignment.Far;
                        appearance.TextOptions.WordWrap = WordWrap.Wrap;
                        e.Handled = true;
                    }
                    else if (e.Column.FieldName == "Description")
                    {
                        appearance.DrawString(e.Cache, IndentText(indent, e.DisplayText), e.Bounds);
                        e.Handled = true;
                    }
                    else
                    {
                        e.Appearance.Font = obj.Font;
                        e.Appearance.ForeColor = obj.ForeColor;
                        e.Handled = false;
                    }
                }
            }
            else if (indent > 0)
            {
                if (e.Column.FieldName == "Description")
                {
                    DrawText(e, IndentText(indent, e.DisplayText));
                    e.Handled = true;
                }
            }
        }

        private void DrawText(RowCellCustomDrawEventArgs e, string text)
        {
            e.Appearance.DrawBackground(e.Cache, e.Bounds);
            e.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            e.Appearance.DrawString(e.Cache, text, e.Bounds);
        }

        /// <summary>
        /// Handles grid cell drawing for a detail row. It applies the row's font style when styles
        /// are enabled, marks UnitPrice by price limits, and indents Description by the row's
        /// Indent. When a style applies, the whole cell is drawn here and marked handled; otherwise
        /// the grid draws it with the changed appearance and text.
        /// </summary>
        public void DrawFontStyle(DataRow row, bool isSales, decimal currRate, RowCellCustomDrawEventArgs e)
        {
            string fontStyle = row["FontStyle"].ToString();
            int rowIndent = CYDETOR.Data.Convert.ToInt32(row["Indent"]);
            FontStyleObject obj = null;
            if (UseFontStyleInInvoicing && fontStyle.Length > 0)
            {
                obj = GetFontStyleObject(fontStyle);
            }

            if (obj != null)
            {
                e.Appearance.ForeColor = obj.ForeColor;
                e.Appearance.Font = obj.Font;
            }

            if (e.Column.FieldName == "UnitPrice")
            {
                if (myShowAboveMaximumPriceColorIndication || myShowBelowMinimumPriceColorIndication)
                {
                    // The stored price is in document currency, so it is multiplied by currRate
                    // and rounded before being compared with the item and UOM price limits. The
                    // limit colour replaces any style colour.
                    decimal unitPrice = myDecimalSetting.RoundSalesPrice(CYDETOR.Data.Convert.ToDecimal(row["UnitPrice"]) * currRate);
                    PriceStatus priceStatus;
                    if (isSales)
                        priceStatus = PriceStatusHelper.GetSalesPriceStatus(myDBSetting, row["ItemCode"].ToString(), row["UOM"].ToString(), unitPrice);
                    else
                        priceStatus = PriceStatusHelper.GetPurchasePriceStatus(myDBSetting, row["ItemCode"].ToString(), row["UOM"].ToString(), unitPrice);

                    if (priceStatus == PriceStatus.AboveMaximum && myShowAboveMaximumPriceColorIndication)
                        e.Appearance.ForeColor = AboveMaximumPriceColor;
                    else if (priceStatus == PriceStatus.BelowMinimum && myShowBelowMinimumPriceColorIndication)
                        e.Appearance.ForeColor = BelowMinimumPriceColor;
                }
            }

            // The indent is added to DisplayText rather than drawn, so it shows whether this
            // method or the grid draws the cell.
            if (e.Column.FieldName == "Description")
            {   //Indent the text
                e.DisplayText = IndentText(rowIndent, e.DisplayText);
            }
            if (obj != null)
            {
                e.Appearance.DrawBackground(e.Cache, e.Bounds);
                e.Appearance.Options.UseTextOptions = true;
                e.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;

                e.Appearance.DrawString(e.Cache, e.DisplayText, e.Bounds);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Fills FOCQty from the debtor's free-quantity rule for the item, UOM and quantity. Tables
        /// without an FOCQty column are ignored.
        /// </summary>
        public void CalculateFOCQty(string debtorCode, DataRow detailRow)
        {
            if (!detailRow.Table.Columns.Contains("FOCQty"))
                return;

            decimal qty = CYDETOR.Data.Convert.ToDecimal(detailRow["Qty"]);
            // Because && binds tighter than ||, the quantity is calculated either for a non-zero
            // quantity that has no source document, source detail or full-transfer option, or
            // whenever the table has no FromDocType column at all, including when the quantity is
            // zero. Any other row has its FOCQty cleared to DBNull.
            if (qty != 0 &&
                detailRow.Table.Columns.Contains("FromDocType") && detailRow["FromDocType"] == System.DBNull.Value &&
                detailRow["FromDocDtlKey"] == System.DBNull.Value &&
                detailRow["FullTransferOption"] == System.DBNull.Value ||
                !detailRow.Table.Columns.Contains("FromDocType"))
            {
                detailRow["FOCQty"] = CYDETOR.Data.Convert.ToDBObject(myStockPrice.GetFOCQty(debtorCode, detailRow["ItemCode"].ToString(), detailRow["UOM"].ToString(), qty));
            }
            else if (detailRow["FOCQty"] != System.DBNull.Value)
                detailRow["FOCQty"] = System.DBNull.Value;
        }

        protected virtual InvoicingDocument CreateDocument(DataSet newDataSet, Action action)
        {
            return null;
        }

        /// <summary>
        /// Adds any column the DataSet lacks, so later calculations can read it; new columns start
        /// as DBNull. There are a few exceptions. InclusiveTax is set to "F" on the first master
        /// row. Footer and detail tax rates are looked up from their tax types, with DBNull when
        /// the type is not found. RoundingMethod takes the registry default. Values in columns that
        /// already exist are never touched.
        /// </summary>
        protected virtual void CheckAndFixDocumentStructure(DataSet ds)
        {
            if (!ds.Tables[MasterTableName].Columns.Contains("TaxCurrencyTax"))
                ds.Tables[MasterTableName].Columns.Add("TaxCurrencyTax", typeof(decimal));
            if (!ds.Tables[MasterTableName].Columns.Contains("LocalTaxableAmt"))
                ds.Tables[MasterTableName].Columns.Add("LocalTaxableAmt", typeof(decimal));
            if (!ds.Tables[MasterTableName].Columns.Contains("TaxCurrencyTaxableAmt"))
                ds.Tables[MasterTableName].Columns.Add("TaxCurrencyTaxableAmt", typeof(decimal));
            if (!ds.Tables[MasterTableName].Columns.Contains("CalcDiscountOnUnitPrice"))
                ds.Tables[MasterTableName].Columns.Add("CalcDiscountOnUnitPrice", typeof(bool));
            if (!ds.Tables[MasterTableName].Columns.Contains("TotalExTax"))
                ds.Tables[MasterTableName].Columns.Add("TotalExTax", typeof(decimal));
            if (!ds.Tables[MasterTableName].Columns.Contains("TaxableAmt"))
                ds.Tables[MasterTableName].Columns.Add("TaxableAmt", typeof(decimal));
            if (!ds.Tables[MasterTableName].Columns.Contains("InclusiveTax"))
            {
                ds.Tables[MasterTableName].Columns.Add("InclusiveTax", typeof(string));
                if (ds.Tables[MasterTableName].Rows.Count > 0)
                    ds.Tables[MasterTableName].Rows[0]["InclusiveTax"] = 'F';
            }
            // The rate lookup runs only when the column is new. An unknown footer tax type gives
            // DBNull, while any other exception from the lookup propagates.
            if (!ds.Tables[MasterTableName].Columns.Contains("Footer1TaxRate"))
            {
                ds.Tables[MasterTableName].Columns.Add("Footer1TaxRate", typeof(decimal));
                TaxType taxType = CYDETOR.TelroNex.Tax.TaxType.Create(myDBSetting);
                foreach (DataRow row in ds.Tables[MasterTableName].Rows)
                {
                    try
                    {
                        row["Footer1TaxRate"] = taxType.GetTaxTypeRate(row["Footer1TaxType"].ToString());
                    }
                    catch (TaxTypeNotFoundException)
                    {
                        row["Footer1TaxRate"] = System.DBNull.Value;
                    }
                }
            }
            if (!ds.Tables[MasterTableName].Columns.Contains("Footer2TaxRate"))
            {
                ds.Tables[MasterTableName].Columns.Add("Footer2TaxRate", typeof(decimal));
                TaxType taxType = CYDETOR.TelroNex.Tax.TaxType.Create(myDBSetting);
                foreach (DataRow row in ds.Tables[MasterTableName].Rows)
                {
                    try
                    {
                        row["Footer2TaxRate"] = taxType.GetTaxTypeRate(row["Footer2TaxType"].ToString());
                    }
                    catch (TaxTypeNotFoundException)
                    {
                        row["Footer2TaxRate"] = System.DBNull.Value;
                    }
                }
            }
            if (!ds.Tables[MasterTableName].Columns.Contains("Footer3TaxRate"))
            {
                ds.Tables[MasterTableName].Columns.Add("Footer3TaxRate", typeof(decimal));
                TaxType taxType = CYDETOR.TelroNex.Tax.TaxType.Create(myDBSetting);
                foreach (DataRow row in ds.Tables[MasterTableName].Rows)
                {
                    try
                    {
                        row["Footer3TaxRate"] = taxType.GetTaxTypeRate(row["Footer3TaxType"].ToString());
                    }
                    catch (TaxTypeNotFoundException)
                    {
                        row["Footer3TaxRate"] = System.DBNull.Value;
                    }
                }
            }
            if (!ds.Tables[MasterTableName].Columns.Contains("RoundingMethod"))
            {
                ds.Tables[MasterTableName].Columns.Add("RoundingMethod", typeof(int));
                if (ds.Tables[MasterTableName].Rows.Count > 0)
                {
                    ds.Tables[MasterTableName].Rows[0]["RoundingMethod"] = DocumentHelper.GetLatestRoundingMethod(myDBReg.GetInt32(new RegistryID.Misc.DefaultDocumentRoundingMethod()));
                }
            }
            //Detail
            if (!ds.Tables[DetailTableName].Columns.Contains("TaxCurrencyTax"))
                ds.Tables[DetailTableName].Columns.Add("TaxCurrencyTax", typeof(decimal));
            if (!ds.Tables[DetailTableName].Columns.Contains("LocalTaxableAmt"))
                ds.Tables[DetailTableName].Columns.Add("LocalTaxableAmt", typeof(decimal));
            if (!ds.Tables[DetailTableName].Columns.Contains("TaxCurrencyTaxableAmt"))
                ds.Tables[DetailTableName].Columns.Add("TaxCurrencyTaxableAmt", typeof(decimal));
            if (!ds.Tables[DetailTableName].Columns.Contains("LocalSubTotalExTax"))
                ds.Tables[DetailTableName].Columns.Add("LocalSubTotalExTax", typeof(decimal));
            if (!ds.Tables[DetailTableName].Columns.Contains("ExtraDiscountAmt"))
                ds.Tables[DetailTableName].Columns.Add("ExtraDiscountAmt", typeof(decimal));
            if (!ds.Tables[DetailTableName].Columns.Contains("TaxRate"))
            {
                ds.Tables[DetailTableName].Columns.Add("TaxRate", typeof(decimal));
                TaxType taxType = CYDETOR.TelroNex.Tax.TaxType.Create(myDBSetting);
                foreach (DataRow row in ds.Tables[DetailTableName].Rows)
                {
                    try
                    {
                        row["TaxRate"] = taxType.GetTaxTypeRate(row["TaxType"].ToString());
                    }
                    catch (TaxTypeNotFoundException)
                    {
                        row["TaxRate"] = System.DBNull.Value;
                    }
                }
            }
            if (!ds.Tables[DetailTableName].Columns.Contains("LocalTaxAdjustment"))
                ds.Tables[DetailTableName].Columns.Add("LocalTaxAdjustment", typeof(decimal));
            //PackageDetail
            if (!ds.Tables[PackageDetailTableName].Columns.Contains("LocalSubTotalExTax"))
                ds.Tables[PackageDetailTableName].Columns.Add("LocalSubTotalExTax", typeof(decimal));
            if (!ds.Tables[PackageDetailTableName].Columns.Contains("TaxRate"))
            {
                ds.Tables[PackageDetailTableName].Columns.Add("TaxRate", typeof(decimal));
                TaxType taxType = CYDETOR.TelroNex.Tax.TaxType.Create(myDBSetting);
                foreach (DataRow row in ds.Tables[PackageDetailTableName].Rows)
                {
                    try
                    {
                        row["TaxRate"] = taxType.GetTaxTypeRate(row["TaxType"].ToString());
                    }
                    catch (TaxTypeNotFoundException)
                    {
                        row["TaxRate"] = System.DBNull.Value;
                    }
                }
            }
            if (!ds.Tables[PackageDetailTableName].Columns.Contains("TaxCurrencyTax"))
                ds.Tables[PackageDetailTableName].Columns.Add("TaxCurrencyTax", typeof(decimal));
            if (!ds.Tables[PackageDetailTableName].Columns.Contains("LocalTaxableAmt"))
                ds.Tables[PackageDetailTableName].Columns.Add("LocalTaxableAmt", typeof(decimal));
            if (!ds.Tables[PackageDetailTableName].Columns.Contains("TaxCurrencyTaxableAmt"))
                ds.Tables[PackageDetailTableName].Columns.Add("TaxCurrencyTaxableAmt", typeof(decimal));
            if (!ds.Tables[PackageDetailTableName].Columns.Contains("LocalTaxAdjustment"))
                ds.Tables[PackageDetailTableName].Columns.Add("LocalTaxAdjustment", typeof(decimal));
        }
        
        public virtual string BuildSalesSQLFromCommaSeparatedString(string columnNames, bool needDebtor)
        {
            return null;
        }

        public virtual string BuildPurchaseSQLFromCommaSeparatedString(string columnNames, bool needCreditor)
        {
            return null;
        }

        /// <summary>
        /// Gives a new master row its defaults. This includes a fresh global DocKey, the
        /// "&lt;&lt;New&gt;&gt;" number placeholder, the local currency with rate 1, and zero
        /// totals. Creating the row uses up one global key even if the document is never saved.
        /// </summary>
        protected virtual void InitNewMasterRow(DataRow row)
        {
            row.BeginEdit();
            if (row.Table.Columns.Contains("Guid"))
            {
                row["Guid"] = Guid.NewGuid();
            }
            row["LastModifiedUserID"] = "";
            row["LastModified"] = DateTime.MinValue;
            row["DocKey"] = NewGlobalUniqueKey();
            row["DocNo"] = "<<New>>";
            row["DocDate"] = CYDETOR.TelroNex.Application.SystemDate;
            row["CurrencyCode"] = myGeneralSetting.LocalCurrencyCode;
            row["CurrencyRate"] = 1.0M;
            row["ToTaxCurrencyRate"] = 1.0M;
            row["PrintCount"] = 0;
            row["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
            row["CreatedTimeStamp"] = DateTime.MinValue;
            row["CreatedUserID"] = myUserAuthentication.LoginUserID;
            row["CanSync"] = CYDETOR.Data.Convert.BooleanToText(false);
            row["LastUpdate"] = -1;
            row["DisplayTerm"] = "";
            row["Total"] = 0M;
            if (row.Table.Columns.Contains("Footer1Amt"))
                row["Footer1Amt"] = 0M;
            if (row.Table.Columns.Contains("Footer2Amt"))
                row["Footer2Amt"] = 0M;
            if (row.Table.Columns.Contains("Footer3Amt"))
                row["Footer3Amt"] = 0M;
            if (row.Table.Columns.Contains("TaxDocNo"))
                row["TaxDocNo"] = "<<New>>";
            row["NetTotal"] = 0M;
            row["LocalNetTotal"] = 0M;
            row["Tax"] = 0M;
            row["RoundingMethod"] = DocumentHelper.GetLatestRoundingMethod(myDBReg.GetInt32(new RegistryID.Misc.DefaultDocumentRoundingMethod()));
            
            // Footer defaults are applied only when all three footer amount columns exist. For
            // each enabled footer, a fixed default parameter is set unless the parameter comes
            // from a percentage, and its default tax type is set with its current rate.
            if (row.Table.Columns.Contains("Footer1Amt") && row.Table.Columns.Contains("Footer2Amt") && row.Table.Columns.Contains("Footer3Amt"))
            {
                for (int i = 1; i <= 3; i++)
                {   // get default tax type for footer tax
                    FooterRecord footer = GetFooterRecord(i);
                    string suffix = i.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    string paramName = string.Format("Footer{0}Param", suffix);
                    string taxTypeName = string.Format("Footer{0}TaxType", suffix);
                    string taxRateName = string.Format("Footer{0}TaxRate", suffix);

                    if (footer.Enable)
                    {
                        if (!footer.ParamFromPercent)
                            row[paramName] = footer.ParamDefaultValue;
                        if (footer.TaxType.Length > 0)
                        {
                            row[taxTypeName] = footer.TaxType;
                            // The rate comes from the shared TaxType. Any exception from this
                            // lookup leaves the method while the row is still in edit mode.
                            row[taxRateName] = myTaxType.GetTaxTypeRate(footer.TaxType);
                        }
                    }
                }
            }
            row.EndEdit();
        }
        
        /// <summary>
        /// The base versions return null or -1. -1 is the same "no document" value that
        /// GetDocKeyByDocNo uses, and subclasses override these for their own tables.
        /// </summary>
        public virtual DataSet LoadData(long docKey)
        {
            return null;
        }

        public virtual DataSet LoadData(string docNo)
        {
            return null;
        }

        protected internal virtual void DeleteData(long docKey)
        {
        }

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

        public virtual DataTable GetDocumentInfoTable(long[] docKeys)
        {
            return null;
        }

        public virtual void SaveDocumentInfoTable(DataTable table)
        {
        }

        /// <summary>
        /// Prepares a document DataSet for printing using the report settings stored for the doc
        /// type, or defaults when none are stored. The purchase doc types listed here count as
        /// purchase documents and any other code as sales, which affects the default settings and
        /// the unit price text.
        /// </summary>
        public static void RunDocumentReportControl(DBSetting dbSetting, DataSet ds, string docType)
        {
            bool isSalesDocument = true;
            if (docType == "RQ" || docType == "PO" || docType == "PI" || docType == "CP" || 
                docType == "XP" || docType == "GR" || docType == "GT" || docType == "PR")
            {
                isSalesDocument = false;
            }
            DocumentReportSetting reportSetting = (DocumentReportSetting)DocumentReportControl.LoadSetting(dbSetting, docType);
            if (reportSetting == null)
                reportSetting = new DocumentReportSetting(dbSetting, isSalesDocument);
            DocumentReportControl drc = new DocumentReportControl(dbSetting, ds);
            // Merging runs only when auto-merge is enabled, and all merge options must be set
            // before AutoMergeDetail. Since numbering follows, line numbers count the merged
            // lines.
            if (reportSetting.IsApplyAutoMergeDetail)
            {
                drc.MergeDescription = reportSetting.IsMergeDescription;
                drc.MergeLocation = reportSetting.IsMergeLocation;
                drc.MergeBatchNo = reportSetting.IsMergeBatchNo;
                drc.MergeProjNo = reportSetting.IsMergeProjNo;
                drc.MergeDeptNo = reportSetting.IsMergeDeptNo;
                drc.MergeUDF = reportSetting.IsMergeUDF;
                drc.MergeOnlyAdjacentLine = reportSetting.IsMergeAdjacentLines;
                drc.AutoMergeDetail();
            }
            drc.AutoNumberingDetail(reportSetting.DetailStyle, reportSetting.DetailFormat, reportSetting.IsShowNumEachLinesDetail);
            drc.AutoNumberingPackageDetail(reportSetting.PackageDetailStyle, reportSetting.PackageDetailFormat, reportSetting.IsShowNumEachLinesPackageDetail);
            drc.SystemGeneratedSubTotal(reportSetting.SubTotalText);
            drc.SystemGeneratedUnitPriceDetail(reportSetting.UnitPriceTextDetail, isSalesDocument);
            drc.SystemGeneratedUnitPricePackageDetail(reportSetting.UnitPriceTextPackageDetail, isSalesDocument);
        }
    }
}
