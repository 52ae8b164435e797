/*
 * Static helpers used by the invoicing, purchase and consignment screens read debtor, creditor,
 * item, UOM, batch, tax and posting-account data through DBSetting queries, plus a few that work
 * on in-memory detail tables and grid views. Most methods take the DBSetting as an argument, run
 * one query and shape the result into a DataRow, scalar or small object, so they share no state
 * and can be called in any order. The barcode-merge methods fold a scanned quantity into an
 * existing detail row. CheckIsValueDiscountTaxType checks that each discount or value line covers
 * lines of one tax type. ConsignmentOutstanding gathers balance-quantity changes in a keyed
 * in-memory table for a server-specific subclass to write out.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Stateless collection of static lookups and detail-table utilities; every method receives
    /// what it needs through its parameters.
    /// </summary>
    public class InvoicingHelper
    {
        #region Query related
        protected const string LoadDebtorSQL =
            "Select AccNo, CompanyName, Address1, Address2, Address3, Address4," +
            " DeliverAddr1, DeliverAddr2, DeliverAddr3, DeliverAddr4, Attention," +
            " Phone1, Fax1, SalesAgent, DisplayTerm, CurrencyCode, Note, HasBonusPoint, DiscountPercent," +
            " ExemptNo, ExpiryDate, DebtorType, AreaCode, PriceCategory, TaxType, EmailAddress, " +
            "AccountGroup, CalcDiscountOnUnitPrice, InclusiveTax, SelfBilledApprovalNo" +
            " From Debtor Where AccNo=@AccNo";

        protected const string LoadCreditorSQL =
            "Select AccNo, CompanyName, Address1, Address2, Address3, Address4," +
            " DeliverAddr1, DeliverAddr2, DeliverAddr3, DeliverAddr4, Attention," +
            " Phone1, Fax1, PurchaseAgent, DisplayTerm, CurrencyCode, Note, DiscountPercent," +
            " ExemptNo, ExpiryDate, TaxType, EmailAddress, AccountGroup, CalcDiscountOnUnitPrice, InclusiveTax, " +
            "SelfBilledApprovalNo" +
            " From Creditor Where AccNo=@AccNo";

        /// <summary>
        /// Item row joined to the ItemUOM row of the item's base UOM; the left outer join still
        /// returns the item when that UOM row is absent, with the B.* columns then empty.
        /// </summary>
        protected const string LoadItemSQL =
            "Select A.DutyRate, A.ItemCode, A.ItemGroup, A.Description, A.FurtherDescription, A.SalesUOM, A.PurchaseUOM," +
            " B.UOM, B.Rate, B.ReOQty, A.TaxType, A.HasSerialNo, A.SNFormatName, B.Price, B.Cost, " +
            "ItemType, B.RedeemBonusPoint, A.StockControl, A.IsCalcBonusPoint " +
            "From ITEM A LEFT OUTER JOIN ItemUOM B On (A.ItemCode = B.ItemCode) AND (A.BaseUOM=B.UOM) " +
            "WHERE A.ItemCode=@ItemCode ";

        /// <summary>
        /// Same shape as LoadItemSQL but joined on the item's SalesUOM, so UOM, Rate, Price and
        /// Cost describe the sales unit rather than the base unit.
        /// </summary>
        protected const string LoadSalesSideItemSQL =
            "Select A.DutyRate, A.ItemCode, A.ItemGroup, A.Description, A.FurtherDescription, A.SalesUOM, A.PurchaseUOM," +
            " B.UOM, B.Rate, B.ReOQty, A.TaxType, A.SNFormatName, B.Price, ItemType, B.RedeemBonusPoint, " +
            "B.Cost, A.StockControl, A.IsCalcBonusPoint " +
            " From ITEM A LEFT OUTER JOIN ItemUOM B On (A.ItemCode = B.ItemCode) AND B.UOM = A.SalesUOM " +
            "WHERE A.ItemCode=@ItemCode ";

        /// <summary>
        /// Purchase-side variant joined on PurchaseUOM; PurchaseTaxType is aliased to TaxType so
        /// callers read the same column name whichever side they loaded.
        /// </summary>
        protected const string LoadPurchaseSideItemSQL =
            "Select A.DutyRate, A.ItemCode, A.ItemGroup, A.Description, A.FurtherDescription, A.SalesUOM, A.PurchaseUOM," +
            " B.UOM, B.Rate, B.ReOQty, A.PurchaseTaxType AS TaxType, A.SNFormatName, B.Price, ItemType, B.RedeemBonusPoint," +
            " B.Cost, A.StockControl, A.IsCalcBonusPoint  From ITEM A " +
            "LEFT OUTER JOIN ItemUOM B On (A.ItemCode = B.ItemCode) AND B.UOM = A.PurchaseUOM " +
            "WHERE A.ItemCode=@ItemCode ";

        /// <summary>
        /// Uses positional ? markers, so the item code must be supplied before the UOM.
        /// </summary>
        protected const string LoadBonusPointItemSQL =
           "Select BonusPointQty, BonusPoint From ItemUOM Where ItemCode = ? and UOM = ? ";
        #endregion

        #region GetDebtorRow, GetCreditorRow, GetItemRow
        /// <summary>
        /// Returns the first Debtor row for the account code, with the columns of LoadDebtorSQL.
        /// </summary>
        public static DataRow GetDebtorRow(DBSetting dbSetting, string debtorCode)
        {
            return dbSetting.GetFirstDataRow(
                LoadDebtorSQL,
                new SqlParameter("@AccNo", debtorCode));

        }

        /// <summary>
        /// Finds the member number to use for bonus points: first the member on the debtor's most
        /// recent point transaction, and failing that the first Member row for the debtor. Returns
        /// null when the debtor has no member at all. The method owns its own SqlConnection and
        /// closes it in the finally block on every path, including after a rethrown SqlException.
        /// </summary>
        public static DataRow GetDefaultBonusPointAccNo(DBSetting dbSetting, string debtorCode)
        {
            SqlConnection connection = new SqlConnection(dbSetting.ConnectionString);

            // Top 1 with DocDate descending picks the latest point transaction among all members
            // linked to the debtor; rows without a MemberNo are skipped.
            string getDocPointSql =
                "Select Top 1 PointTrans.Points, PointTrans.MemberNo From PointTrans " +
                "Left Outer Join Member on PointTrans.MemberNo = Member.MemberNo " +
                "Where Member.DebtorCode=@DebtorCode and PointTrans.MemberNo is not null " +
                "Order By PointTrans.DocDate Desc";
            try
            {
                connection.Open();
                SqlCommand getDocPointComm = new SqlCommand(getDocPointSql, connection);
                getDocPointComm.Parameters.AddWithValue("@DebtorCode", debtorCode);
                SqlDataAdapter da = new SqlDataAdapter(getDocPointComm);
                DataTable dt = new DataTable();
                da.Fill(dt);

                // A hit here returns both Points and MemberNo from the latest transaction.
                if (dt.Rows.Count > 0)
                {
                    return dt.Rows[0];
                }
                else
                {
                    // The same command and adapter are reused for the fallback query, so the old
                    // parameter is cleared before the new one is added.
                    getDocPointComm.CommandText = "Select MemberNo From Member Where DebtorCode = @AccNo";
                    getDocPointComm.Parameters.Clear();
                    getDocPointComm.Parameters.AddWithValue("@AccNo", debtorCode);
                    da.SelectCommand = getDocPointComm;
                    // The table still holds the Points and MemberNo columns from the first fill
                    // and no rows, so a row found here carries MemberNo and leaves Points empty.
                    da.Fill(dt);

                    if (dt.Rows.Count == 0)
                    {
                        return null;
                    }
                    else
                    {
                        return dt.Rows[0];
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                // The SqlException is passed to DataError for its handling and then rethrown
                // unchanged to the caller.
                DataError.HandleSqlException(sqlEx);
                throw;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }

        /// <summary>
        /// Creditor counterpart of GetDebtorRow, returning the first row of LoadCreditorSQL for the
        /// account code.
        /// </summary>
        public static DataRow GetCreditorRow(DBSetting dbSetting, string creditorCode)
        {
            return dbSetting.GetFirstDataRow(
                LoadCreditorSQL,
                new SqlParameter("@AccNo", creditorCode));
        }

        /// <summary>
        /// Reads the item's HasSerialNo flag and turns it into a bool through TextToBoolean.
        /// </summary>
        public static bool HasSerialNo(DBSetting dbSetting, string itemCode)
        {
            return CYDETOR.Data.Convert.TextToBoolean(
                dbSetting.ExecuteScalar("SELECT HasSerialNo FROM Item WHERE ItemCode=?", itemCode));
        }

        /// <summary>
        /// Conversion rate of the given UOM for the item, read from ItemUOM and converted to
        /// decimal.
        /// </summary>
        public static decimal GetItemRate(DBSetting dbSetting, string itemCode, string uom)
        {
            return CYDETOR.Data.Convert.ToDecimal(
                dbSetting.ExecuteScalar("SELECT Rate FROM ItemUOM WHERE ItemCode=? AND UOM=?", itemCode, uom));
        }

        /// <summary>
        /// The tax exemption a debtor or creditor (accNo) holds for an item: its row, whose TaxType
        /// replaces the item's own; null when the account has none for the item.
        /// </summary>
        public static DataRow GetTaxExemption(DBSetting dbSetting, string accNo, string itemCode)
        {
            return dbSetting.GetFirstDataRow("SELECT * FROM TaxExemption WHERE AccNo=? AND ItemCode=?", accNo, itemCode);
        }

        /// <summary>
        /// Item row priced in its base UOM; use the overload taking isSale when the sales or
        /// purchase unit and tax type are needed.
        /// </summary>
        public static DataRow GetItemRow(DBSetting dbSetting, string itemCode)
        {
            string sql;
            sql = LoadItemSQL;
            return dbSetting.GetFirstDataRow(sql,
                new SqlParameter("@ItemCode", itemCode));

        }

        /// <summary>
        /// isSale picks the sales-side query (SalesUOM, item TaxType) or the purchase-side one
        /// (PurchaseUOM, PurchaseTaxType as TaxType).
        /// </summary>
        public static DataRow GetItemRow(DBSetting dbSetting, string itemCode, bool isSale)
        {
            string sql;
            if (isSale)
                sql = LoadSalesSideItemSQL;
            else
                sql = LoadPurchaseSideItemSQL;
            return dbSetting.GetFirstDataRow(sql,
                new SqlParameter("@ItemCode", itemCode));
        }

        /// <summary>
        /// Duty rate of the item as a decimal.
        /// </summary>
        public static decimal GetDutyRate(DBSetting dbSetting, string itemCode)
        {
            object o = dbSetting.ExecuteScalar("Select A.DutyRate From ITEM A WHERE A.ItemCode=?", itemCode);
            // A null scalar, as when no item has this code, yields 0 instead of reaching the
            // conversion.
            if (o == null)
                return 0m;
            return CYDETOR.Data.Convert.ToDecimal(o);
        }

        /// <summary>
        /// Price, Cost and Rate of one item/UOM pair, or null when the pair does not exist.
        /// </summary>
        public static DataRow GetItemUOMRow(DBSetting dbSetting, string itemCode, string uom)
        {
            return dbSetting.GetFirstDataRow("SELECT Price, Cost, Rate FROM ItemUOM WHERE ItemCode=? AND UOM=?",
                itemCode, uom);
        }

        /// <summary>
        /// Bonus-point quantity and points for one item/UOM pair.
        /// </summary>
        public static DataRow GetBonusPointQtyFromItem(DBSetting dbSetting, string itemCode, string UOM)
        {
            return dbSetting.GetFirstDataRow(LoadBonusPointItemSQL,
                        itemCode, UOM);
        }
        #endregion

        #region GetAccNo
        /// <summary>
        /// Each constant below reads the one ItemGroup column that holds the GL account for a
        /// document type; GetAccNo chooses among them.
        /// </summary>
        protected const string LoadItemGroupInvoiceSQL =
            "Select SalesCode from ItemGroup where ItemGroup = @ItemGroup";

        protected const string LoadItemGroupCashSaleSQL =
            "Select CashSalesCode from ItemGroup where ItemGroup = @ItemGroup";

        protected const string LoadItemGroupCreditNoteSQL =
            "Select SalesReturnCode from ItemGroup where ItemGroup = @ItemGroup";

        protected const string LoadItemGroupDebitNoteSQL =
            "Select SalesCode from ItemGroup where ItemGroup = @ItemGroup";

        protected const string LoadItemGroupPurchaseInvoiceSQL =
            "Select PurchaseCode from ItemGroup where ItemGroup = @ItemGroup";

        protected const string LoadItemGroupCashPurchaseSQL =
            "Select PurchaseCode from ItemGroup where ItemGroup = @ItemGroup";

        protected const string LoadItemGroupPurchaseReturnSQL =
            "Select PurchaseReturnCode from ItemGroup where ItemGroup = @ItemGroup";

        /// <summary>
        /// Resolves the sales or purchase GL account for an item group and document type. The
        /// group's own column is used when the group row exists; otherwise the matching field of
        /// DefaultAccountSetting is used. Example: a CashSale for an unknown group returns
        /// defSetting.CashSaleAccNo. Debit notes share the invoice columns (SalesCode and
        /// SaleAccNo), and cash purchases share the purchase-invoice ones (PurchaseCode and
        /// PurchaseAccNo).
        /// </summary>
        public static string GetAccNo(DBSetting dbSetting, string itemGroup, CurrentDocType currentDocType)
        {
            string sql = string.Empty;
            // The chain covers seven document types; any other type leaves sql empty.
            if (currentDocType == CurrentDocType.Invoice)
                sql = LoadItemGroupInvoiceSQL;
            else if (currentDocType == CurrentDocType.CashSale)
                sql = LoadItemGroupCashSaleSQL;
            else if (currentDocType == CurrentDocType.CreditNote)
                sql = LoadItemGroupCreditNoteSQL;
            else if (currentDocType == CurrentDocType.DebitNote)
                sql = LoadItemGroupDebitNoteSQL;
            else if (currentDocType == CurrentDocType.PurchaseInvoice)
                sql = LoadItemGroupPurchaseInvoiceSQL;
            else if (currentDocType == CurrentDocType.CashPurchase)
                sql = LoadItemGroupCashPurchaseSQL;
            else if (currentDocType == CurrentDocType.PurchaseReturn)
                sql = LoadItemGroupPurchaseReturnSQL;

            DataRow row = dbSetting.GetFirstDataRow(sql,
                new SqlParameter("@ItemGroup", itemGroup));
            // The default setting is only consulted when the item group row itself is missing.
            if (row == null)
            {
                // return default accNo from default account setting
                DefaultAccountSetting defSetting = DefaultAccountSetting.GetOrCreate(dbSetting);
                if (currentDocType == CurrentDocType.Invoice)
                    return defSetting.SaleAccNo;
                else if (currentDocType == CurrentDocType.CashSale)
                    return defSetting.CashSaleAccNo;
                else if (currentDocType == CurrentDocType.CreditNote)
                    return defSetting.SaleReturnAccNo;
                else if (currentDocType == CurrentDocType.DebitNote)
                    return defSetting.SaleAccNo;
                else if (currentDocType == CurrentDocType.PurchaseInvoice)
                    return defSetting.PurchaseAccNo;
                else if (currentDocType == CurrentDocType.CashPurchase)
                    return defSetting.PurchaseAccNo;
                else if (currentDocType == CurrentDocType.PurchaseReturn)
                    return defSetting.PurchaseReturnAccNo;
                else
                    return "";
            }

            // When the group exists but its column is empty, DBNull.ToString() yields "", so no
            // fallback to the default account happens in that case.
            return row[0].ToString();
        }
        #endregion

        #region IsItemHasBatch
        /// <summary>
        /// Reads the item's HasBatchNo flag; an unknown item (null scalar) counts as having no
        /// batch.
        /// </summary>
        public static bool IsItemHasBatch(DBSetting dbSetting, string itemCode)
        {
            object result = dbSetting.ExecuteScalar("Select HasBatchNo from Item Where ItemCode = ?", itemCode);
            if (result == null)
                return false;
            return CYDETOR.Data.Convert.TextToBoolean(result);
        }

        /// <summary>
        /// True only when an item with this code exists and its StockControl column is 'T';
        /// COUNT(*) returns an int, which the cast relies on.
        /// </summary>
        public static bool IsStockControlItem(DBSetting dbSetting, string itemCode)
        {
            return (int)dbSetting.ExecuteScalar("SELECT COUNT(*) FROM Item WHERE ItemCode = ? AND StockControl = 'T'", itemCode) > 0;
        }
        #endregion

        #region GetSalesDiscountCode, GetPurchaseDiscountCode
        /// <summary>
        /// Sales discount account of the item's group, found by joining Item to ItemGroup; returns
        /// "" when no row comes back.
        /// </summary>
        public static string GetSalesDiscountCode(DBSetting dbSetting, string itemCode)
        {
            object result = dbSetting.ExecuteScalar(
                "Select B.SalesDiscountCode From Item A Left Outer Join ItemGroup B On (A.ItemGroup = B.ItemGroup) " +
                "Where ItemCode = ?", itemCode);

            if (result == null)
                return "";

            return result.ToString();
        }

        /// <summary>
        /// Purchase counterpart of GetSalesDiscountCode, reading PurchaseDiscountCode from the
        /// item's group.
        /// </summary>
        public static string GetPurchaseDiscountCode(DBSetting dbSetting, string itemCode)
        {
            object result = dbSetting.ExecuteScalar(
                "Select B.PurchaseDiscountCode From Item A Left Outer Join ItemGroup B On (A.ItemGroup = B.ItemGroup) " +
                "Where ItemCode = ?", itemCode);

            if (result == null)
                return "";

            return result.ToString();
        }
        #endregion

        #region GetCost
        /// <summary>
        /// Stored cost of the item in the given UOM, or 0 when no ItemUOM row matches.
        /// </summary>
        public static decimal GetItemCost(DBSetting dbSetting, string itemCode, string uom)
        {
            object result = dbSetting.ExecuteScalar("SELECT Cost FROM ItemUOM WHERE ItemCode=? AND UOM=?", itemCode, uom);
            if (result == null)
                return 0m;
            return CYDETOR.Data.Convert.ToDecimal(result);
        }
        #endregion

        #region GetBatchNoInfo
        /// <summary>
        /// Looks up one item batch and returns its manufactured, expiry and last-sale dates through
        /// out parameters.
        /// </summary>
        public static void GetBatchNoInfo(DBSetting dbSetting, string itemCode, string batchNo, out DBDateTime manufacturedDate, out DBDateTime expiryDate, out DBDateTime lastSalesDate)
        {
            string sql = "Select ManufacturedDate, ExpiryDate, LastSaleDate From ItemBatch WHERE itemCode=? AND BatchNo=?";
            // The outs start as null, so a batch that is not found leaves all three dates null.
            manufacturedDate = null;
            expiryDate = null;
            lastSalesDate = null;
            try
            {
                DataTable table = dbSetting.GetDataTable(sql, false, itemCode, batchNo);
                // Only the first matching row is read.
                if (table.Rows.Count > 0)
                {
                    manufacturedDate = CYDETOR.Data.Convert.ToDBDateTime(table.Rows[0]["ManufacturedDate"]);
                    expiryDate = CYDETOR.Data.Convert.ToDBDateTime(table.Rows[0]["ExpiryDate"]);
                    lastSalesDate = CYDETOR.Data.Convert.ToDBDateTime(table.Rows[0]["LastSaleDate"]);
                }
            }
            catch (SqlException ex)
            {
                // Same pattern as elsewhere in this class: DataError handles the exception first,
                // then it propagates.
                DataError.HandleSqlException(ex);
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Builds the e-mail and fax details for a document. docType serves both as the table name
        /// substituted into the query and as the key for its localized display name. Sales
        /// documents take the name and fax from the document and the e-mail from Debtor, purchase
        /// documents from Creditor. When the document is not found, an empty EmailAndFaxInfo is
        /// returned.
        /// </summary>
        public static EmailAndFaxInfo GetEmailAndFaxInfo(long docKey, string docType, bool isSales, DBSetting dbSetting)
        {
            string sql = "";
            if (isSales)
            {
                sql = "Select A.DebtorName As Name, A.Fax1, A.DocNo, A.DocDate, B.EmailAddress" +
                    " From {0} A Left Outer JOIN Debtor B on A.DebtorCode = B.AccNo WHERE A.DocKey = ?";
            }
            else
            {
                sql = "Select A.CreditorName As Name, A.Fax1, A.DocNo, A.DocDate, B.EmailAddress " +
                    "From {0} A Left Outer JOIN Creditor B on A.CreditorCode = B.AccNo WHERE A.DocKey = ?";
            }
            // Fills {0} with docType, so the query runs against the document table of that name.
            sql = string.Format(sql, docType);

            DataRow row = dbSetting.GetFirstDataRow(sql, docKey);
            if (row == null)
                return new EmailAndFaxInfo();
            EmailAndFaxInfo info = new EmailAndFaxInfo();
            info.Email = row["EmailAddress"].ToString();
            info.FaxNumber = row["Fax1"].ToString();
            info.FaxRecipient = row["Name"].ToString();
            // With DocNo X1 and name N, the subject reads as the localized type, then "X1, dated",
            // the date formatted by GeneralSetting, then "for N".
            info.Subject = string.Format("{0} {1}, dated {2}, for {3}",
                DocumentType.ToLocalizedString(docType),
                row["DocNo"].ToString(),
                GeneralSetting.GetOrCreate(dbSetting).FormatDate(CYDETOR.Data.Convert.ToDateTime(row["DocDate"])),
                row["Name"].ToString());
            string filename = string.Format("{0} {1} for {2}",
                DocumentType.ToLocalizedString(docType),
                row["DocNo"].ToString(),
                row["Name"].ToString());
            // The attachment name has the same parts as the subject minus the date, passed through
            // ConvertToValidFilename before use as a file name.
            info.AttachmentPdfFilename = StringHelper.ConvertToValidFilename(filename);

            return info;
        }

        #region GetPostingGroup
        /// <summary>
        /// Loads the PostingAccountGroup row linked through the account's AccountGroup, from
        /// Creditor when isCreditor is true and from Debtor otherwise. The inner join means an
        /// account without a matching group yields no row.
        /// </summary>
        public static PostingGroup GetPostingGroup(string accCode, DBSetting dbSetting, bool isCreditor)
        {
            string sql = "";

            if (isCreditor)
                sql = "select PostingAccountGroup.* FROM Creditor INNER JOIN PostingAccountGroup ON Creditor.AccountGroup = PostingAccountGroup.AccountGroup WHERE Creditor.AccNo = @AccNo";
            else
                sql = "select PostingAccountGroup.* FROM Debtor INNER JOIN PostingAccountGroup ON Debtor.AccountGroup = PostingAccountGroup.AccountGroup WHERE Debtor.AccNo = @AccNo";

            DataTable dt = dbSetting.GetDataTable(sql, false,
                                new SqlParameter("@AccNo", accCode));
            // With no row, a new PostingGroup is returned, whose codes are all "".
            if (dt == null || dt.Rows.Count == 0)
                return new PostingGroup();

            DataRow row = dt.Rows[0];
            PostingGroup postingGroup = new PostingGroup();

            postingGroup.SalesCode = row["SalesCode"].ToString();
            postingGroup.CashSalesCode = row["CashSalesCode"].ToString();
            postingGroup.PurchaseCode = row["PurchaseCode"].ToString();
            postingGroup.PurchaseDiscountCode = row["PurchaseDiscountCode"].ToString();
            postingGroup.PurchaseReturnCode = row["PurchaseReturnCode"].ToString();
            postingGroup.SalesDiscountCode = row["SalesDiscountCode"].ToString();
            postingGroup.SalesReturnCode = row["SalesReturnCode"].ToString();

            return postingGroup;
        }
        #endregion

        #region CheckIsValueDiscountTaxType
        /// <summary>
        /// Checks that each discount ('D') or value ('V') detail line applies to lines sharing one
        /// tax type. For each such line it finds the nearest earlier subtotal ('S') at the same
        /// indent, then gathers the normal ('N') lines after that subtotal and before the discount
        /// whose indent is at least the discount's. A package line contributes the tax types of its
        /// package detail rows instead of its own. Returns false at the first differing tax type,
        /// and true when the table is empty or has no discount or value lines.
        /// </summary>
        public static bool CheckIsValueDiscountTaxType(DataTable table, DataTable packageDetailTable)
        {
            if (table == null || table.Rows.Count == 0)
                return true;

            // Discount and value lines are visited in ascending indent order.
            DataRow[] discOrValueRows = table.Select("DtlType = 'D' OR DtlType = 'V'", "Indent ASC");
            if (discOrValueRows.Length == 0)
                return true;

            string lastTaxType = "";
            string taxType = "";
            int indent = 0;
            int seq = 0;
            int lastSeq = 0;

            // Example: normal lines with Seq 1 and 2 of tax SR, a subtotal at Seq 3, a normal line
            // at Seq 4 of tax ZR and a discount at Seq 5, all at indent 0. Only Seq 4 lies between
            // the subtotal and the discount, so the result is true. Without the subtotal, Seq 1, 2
            // and 4 would mix SR and ZR, and the result would be false.
            foreach (DataRow discRow in discOrValueRows)
            {
                // Reset for each discount line, so different discount lines may cover different
                // tax types.
                lastTaxType = "";
                lastSeq = 0;
                indent = CYDETOR.Data.Convert.ToInt32(discRow["Indent"]);
                seq = CYDETOR.Data.Convert.ToInt32(discRow["Seq"]);

                // At indent 0, lines with a null Indent also count as top level.
                string filter = "DtlType = 'S' AND Seq < " + seq;
                if (indent > 0)
                    filter += " AND ( Indent = " + indent + ")";
                else
                    filter += " AND ( Indent = " + indent + " OR Indent is null)";

                // Seq DESC puts the closest preceding subtotal first; when there is none, lastSeq
                // stays 0 and the range starts at the first line.
                DataRow[] sumRows = table.Select(filter, "Seq DESC");
                if (sumRows.Length > 0)
                    lastSeq = CYDETOR.Data.Convert.ToInt32(sumRows[0]["Seq"]);

                // Nested lines (a higher indent) in the range also fall under the discount.
                string filter2 = "DtlType = 'N' AND Seq < " + seq + "AND Seq > " + lastSeq;
                if (indent > 0)
                    filter2 += " AND ( Indent >= " + indent + ")";
                else
                    filter2 += " AND ( Indent >= " + indent + " OR Indent is null)";

                DataRow[] normalRows = table.Select(filter2);

                foreach (DataRow nRow in normalRows)
                {
                    // A line with a PackageDocKey is checked through its child rows in
                    // packageDetailTable, matched on ParentDtlKey = the line's DtlKey.
                    if (nRow["PackageDocKey"] != DBNull.Value)
                    {
                        DataRow[] packageDetailRows = packageDetailTable.Select("ParentDtlKey = " + CYDETOR.Data.Convert.ToInt64(nRow["DtlKey"]));

                        foreach (DataRow r in packageDetailRows)
                        {
                            taxType = r["TaxType"].ToString();
                            // An empty tax type is accepted only until the first non-empty one is
                            // seen; a later empty one then differs and fails the check.
                            if (lastTaxType != taxType)
                            {
                                if (lastTaxType.Length > 0)
                                    return false;
                                else
                                    lastTaxType = taxType;
                            }
                        }
                    }
                    else
                    {
                        taxType = nRow["TaxType"].ToString();
                        if (lastTaxType != taxType)
                        {
                            if (lastTaxType.Length > 0)
                                return false;
                            else
                                lastTaxType = taxType;
                        }
                    }
                }
            }
            return true;
        }
        #endregion

        #region PerformScanBarcodeItemMerge
        /// <summary>
        /// Adds a scanned quantity to an existing detail row for the same item, UOM and batch
        /// instead of adding a new line. Returns true when a row was updated and false when the
        /// caller should add a row. A non-negative scan only merges into a row whose Qty is
        /// positive, a negative scan only into a row whose Qty is negative, and the first such row
        /// wins. Example: a row with Qty 3 and a scan of 2 becomes 5; a row with Qty 0 is never
        /// merged into.
        /// </summary>
        public static bool PerformScanBarcodeItemMerge(BarCodeInputEventArgs e, DataTable detailTable)
        {
            if (detailTable == null || detailTable.Rows.Count == 0)
                return false;

            // A scan that carries a subtotal is never merged.
            if (e.SubTotal.HasValue)
                return false;

            string filterBatchNo = "";

            // The batch condition is added only when the table has a BatchNo column; a scan
            // without a batch then matches only rows whose BatchNo is null.
            if (detailTable.Columns.Contains("BatchNo"))
            {
                if (e.BatchNo.HasValue)
                    filterBatchNo = " AND BatchNo  = '" + StringHelper.ToSingleQuoteString(e.BatchNo.ToString()) + "'";
                else
                    filterBatchNo = " AND BatchNo is null";
            }

            // Each user value goes through ToSingleQuoteString before being placed inside quotes
            // in the filter expression.
            string uom = StringHelper.ToSingleQuoteString(e.UOM);
            string filterUOM = "";
            if (uom.Length > 0)
                filterUOM = " AND UOM = '" + uom + "' ";

            string itemCode = StringHelper.ToSingleQuoteString(e.ItemCode);
            string filter = "ItemCode = '" + itemCode + "' " + filterUOM + filterBatchNo;
            DataRow[] filterRows = detailTable.Select(filter);

            if (filterRows.Length == 0)
                return false;

            // Qty is added as signed, so a negative scan makes a negative row more negative, e.g.
            // -2 plus -1 gives -3.
            if (e.Qty >= 0m)
            {
                foreach (DataRow r in filterRows)
                {
                    decimal lastBalQty = CYDETOR.Data.Convert.ToDecimal(r["Qty"]);
                    if (lastBalQty > 0m)
                    {
                        r["Qty"] = lastBalQty + e.Qty;
                        return true;
                    }
                }
            }
            else
            {
                foreach (DataRow r in filterRows)
                {
                    decimal lastBalQty = CYDETOR.Data.Convert.ToDecimal(r["Qty"]);
                    if (lastBalQty < 0m)
                    {
                        r["Qty"] = lastBalQty + e.Qty;
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region CSGN scan barcode
        /// <summary>
        /// Consignment variant of PerformScanBarcodeItemMerge that works on separate OutQty and
        /// InQty columns instead of a signed Qty. A non-negative scan is added to the first
        /// matching row whose OutQty is positive. A negative scan is turned positive and added to
        /// the first matching row whose InQty is positive. Returns false when no such row exists.
        /// </summary>
        public static bool PerformScanBarcodeItemMergeCSGN(BarCodeInputEventArgs e, DataTable detailTable)
        {
            if (detailTable == null || detailTable.Rows.Count == 0)
                return false;

            if (e.SubTotal.HasValue)
                return false;

            string filterBatchNo = "";

            if (detailTable.Columns.Contains("BatchNo"))
            {
                if (e.BatchNo.HasValue)
                    filterBatchNo = " AND BatchNo  = '" + StringHelper.ToSingleQuoteString(e.BatchNo.ToString()) + "'";
                else
                    filterBatchNo = " AND BatchNo is null";
            }

            string uom = StringHelper.ToSingleQuoteString(e.UOM);
            string filterUOM = "";
            if (uom.Length > 0)
                filterUOM = " AND UOM = '" + uom + "' ";

            string itemCode = StringHelper.ToSingleQuoteString(e.ItemCode);
            string filter = "ItemCode = '" + itemCode + "' " + filterUOM + filterBatchNo;
            DataRow[] filterRows = detailTable.Select(filter);

            if (filterRows.Length == 0)
                return false;

            // Copied to a local so its sign can be flipped for the InQty branch without touching
            // the event args.
            decimal qty = e.Qty;

            if (qty >= 0m)
            {
                foreach (DataRow r in filterRows)
                {
                    decimal lastBalQty = CYDETOR.Data.Convert.ToDecimal(r["OutQty"]);
                    if (lastBalQty > 0m)
                    {
                        r["OutQty"] = lastBalQty + qty;
                        return true;
                    }
                }
            }
            else
            {
                // Example: a scan of -2 against a row with InQty 5 sets InQty to 7.
                qty = -qty;
                foreach (DataRow r in filterRows)
                {
                    decimal lastBalQty = CYDETOR.Data.Convert.ToDecimal(r["InQty"]);
                    if (lastBalQty > 0m)
                    {
                        r["InQty"] = lastBalQty + qty;
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region SetColumnNotReadOnly
        /// <summary>
        /// Overload with no columns to skip.
        /// </summary>
        public static void SetColumnNotReadOnly(DevExpress.XtraGrid.Views.Grid.GridView gv, DevExpress.XtraGrid.Columns.GridColumn firstColumnToCheck)
        {
            SetColumnNotReadOnly(gv, firstColumnToCheck, new String[0]);
        }

        /// <summary>
        /// Clears ReadOnly on every column of the view except those whose FieldName is listed in
        /// columnNameToIgnore. An empty or null view is left alone.
        /// </summary>
        public static void SetColumnNotReadOnly(DevExpress.XtraGrid.Views.Grid.GridView gv, DevExpress.XtraGrid.Columns.GridColumn firstColumnToCheck, string[] columnNameToIgnore)
        {
            if (gv == null || gv.Columns.Count == 0)
                return;

            // firstColumnToCheck acts as a probe: when it is given and already editable, the view
            // is taken as already unlocked and nothing is changed.
            if (firstColumnToCheck != null && !firstColumnToCheck.OptionsColumn.ReadOnly)
                return;

            foreach (DevExpress.XtraGrid.Columns.GridColumn col in gv.Columns)
            {
                if (col != null)
                {
                    bool flag = false;

                    // FieldName comparison is exact and case-sensitive.
                    for (int i = 0; i < columnNameToIgnore.Length; i++)
                    {
                        if (col.FieldName == columnNameToIgnore[i])
                        {
                            flag = true;
                            break;
                        }
                    }

                    if (!flag)
                        col.OptionsColumn.ReadOnly = false;
                }
            }
        }
        #endregion
    }

    #region PostingGroup
    /// <summary>
    /// Holds the seven GL account codes of one posting account group; each starts as "" and is set
    /// by GetPostingGroup.
    /// </summary>
    public class PostingGroup
    {
        #region SalesCode
        private string mySalesCode = "";
        public string SalesCode
        {
            get
            {
                return mySalesCode;
            }
            set
            {
                mySalesCode = value;
            }
        }
        #endregion

        #region CashSalesCode
        private string myCashSalesCode = "";
        public string CashSalesCode
        {
            get
            {
                return myCashSalesCode;
            }
            set
            {
                myCashSalesCode = value;
            }
        }
        #endregion

        #region SalesReturnCode
        private string mySalesReturnCode = "";
        public string SalesReturnCode
        {
            get
            {
                return mySalesReturnCode;
            }
            set
            {
                mySalesReturnCode = value;
            }
        }
        #endregion

        #region SalesDiscountCode
        private string mySalesDiscountCode = "";
        public string SalesDiscountCode
        {
            get
            {
                return mySalesDiscountCode;
            }
            set
            {
                mySalesDiscountCode = value;
            }
        }
        #endregion

        #region PurchaseDiscountCode
        private string myPurchaseDiscountCode = "";
        public string PurchaseDiscountCode
        {
            get
            {
                return myPurchaseDiscountCode;
            }
            set
            {
                myPurchaseDiscountCode = value;
            }
        }
        #endregion

        #region PurchaseCode
        private string myPurchaseCode = "";
        public string PurchaseCode
        {
            get
            {
                return myPurchaseCode;
            }
            set
            {
                myPurchaseCode = value;
            }
        }
        #endregion

        #region PurchaseReturnCode
        private string myPurchaseReturnCode = "";
        public string PurchaseReturnCode
        {
            get
            {
                return myPurchaseReturnCode;
            }
            set
            {
                myPurchaseReturnCode = value;
            }
        }
        #endregion    
    }
    #endregion

    /// <summary>
    /// Small general helper that sits alongside InvoicingHelper.
    /// </summary>
    public class Utils
    {
        /// <summary>
        /// Joins the list items with ", " and puts no separator after the last one, e.g. A, B, C
        /// gives "A, B, C". An empty list gives "".
        /// </summary>
        public static string ArrayToString(System.Collections.ArrayList list)
        {
            System.Text.StringBuilder str = new System.Text.StringBuilder();

            for (int i = 0; i < list.Count; i++)
            {
                str.Append(list[i]);
                if (i != list.Count - 1)
                    str.Append(", ");
            }
            return str.ToString();
        }

    }

    #region Consignment
    /// <summary>
    /// Collects consignment balance-quantity changes in memory, keyed by account, item, UOM,
    /// location, branch, batch, project and department. Instances are made through Create, which
    /// returns the subclass for the configured server type. Changes are added with
    /// AddConsignmentItemBalQty, and Update is the virtual step a subclass provides to persist
    /// them.
    /// </summary>
    public class ConsignmentOutstanding
    {
        /// <summary>
        /// Set by Create after construction, not by the constructor.
        /// </summary>
        protected DBSetting myDBSetting;

        #region ConsignmentItemBalQtyTable
        /// <summary>
        /// One row per distinct key combination, with BalQty holding the running total of the
        /// changes added.
        /// </summary>
        protected DataTable myConsignmentItemBalQtyTable;
        #endregion

        protected const string UpdateItemBalQtySQL =
            "UPDATE CSGNItemBalQty SET BalQty=BalQty+@BalQty WHERE AccNo=@AccNo AND ItemCode=@ItemCode AND UOM=@UOM AND Location=@Location";

        protected const string InsertItemBalQtySQL =
            "INSERT INTO CSGNItemBalQty (AccNo, ItemCode, UOM, Location, BranchCode, BatchNo, ProjNo, DeptNo, BalQty)" +
            " VALUES (@AccNo, @ItemCode, @UOM, @Location, @BranchCode, @BatchNo, @ProjNo, @DeptNo, @BalQty)";


        /// <summary>
        /// Internal, so instances come from Create or a subclass in this assembly; the in-memory
        /// table is built here, before any change can be added.
        /// </summary>
        internal ConsignmentOutstanding()
            : base()
        {
            CreateConsignmentItemBalQtyTable();
        }

        /// <summary>
        /// Factory that picks the implementation from dbSetting.ServerType and stores the DBSetting
        /// on the instance. Only SQL2000 has an implementation here; any other server type goes to
        /// ThrowServerTypeNotSupportedException.
        /// </summary>
        public static ConsignmentOutstanding Create(DBSetting dbSetting)
        {
            ConsignmentOutstanding instance = null;
            if (dbSetting.ServerType == DBServerType.SQL2000)
                instance = new ConsignmentOutstandingSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            instance.myDBSetting = dbSetting;
            return instance;
        }

        /// <summary>
        /// Builds the eight-column composite primary key that AddConsignmentItemBalQty uses with
        /// Rows.Find.
        /// </summary>
        protected void CreateConsignmentItemBalQtyTable()
        {
            DataTable aTable = new DataTable();
            aTable.Columns.Add("AccNo", System.Type.GetType("System.String"));
            aTable.Columns.Add("ItemCode", System.Type.GetType("System.String"));
            aTable.Columns.Add("UOM", System.Type.GetType("System.String"));
            aTable.Columns.Add("Location", System.Type.GetType("System.String"));
            aTable.Columns.Add("BranchCode", System.Type.GetType("System.String"));
            aTable.Columns.Add("BatchNo", System.Type.GetType("System.String"));
            aTable.Columns.Add("ProjNo", System.Type.GetType("System.String"));
            aTable.Columns.Add("DeptNo", System.Type.GetType("System.String"));
            aTable.Columns.Add("BalQty", System.Type.GetType("System.Decimal"));
            // A DataTable primary key does not allow null values, so every key part, including
            // batch, project and department, must be given as a value.
            aTable.PrimaryKey = new DataColumn[] {
                aTable.Columns["AccNo"],
                aTable.Columns["ItemCode"],
                aTable.Columns["UOM"],
                aTable.Columns["Location"],
                aTable.Columns["BranchCode"],
                aTable.Columns["BatchNo"],
                aTable.Columns["ProjNo"],
                aTable.Columns["DeptNo"]
                };
            myConsignmentItemBalQtyTable = aTable;
        }

        /// <summary>
        /// Adds diffQty to the balance of the matching key, creating the row on first use, so
        /// repeated changes for one key merge into a single row.
        /// </summary>
        public void AddConsignmentItemBalQty(
            string accNo,
            string itemCode, string UOM, string location, string branchCode, string batchNo, string projNo, string deptNo,
            decimal diffQty)
        {
            // The key values are given in the same column order as the primary key.
            DataRow row = myConsignmentItemBalQtyTable.Rows.Find(new object[] {
                accNo, itemCode, UOM, location, branchCode, batchNo, projNo, deptNo});
            if (row == null)
            {
                row = myConsignmentItemBalQtyTable.NewRow();
                row["AccNo"] = accNo;
                row["ItemCode"] = itemCode;
                row["UOM"] = UOM;
                row["Location"] = location;
                row["BranchCode"] = branchCode;
                row["BatchNo"] = batchNo;
                row["ProjNo"] = projNo;
                row["DeptNo"] = deptNo;
                myConsignmentItemBalQtyTable.Rows.Add(row);
            }
            // Example: a first call of +5 and a second call of -2 for the same key leave one row,
            // whose BalQty the second call lowers by 2.
            row["BalQty"] = CYDETOR.Data.Convert.ToDecimal(row["BalQty"]) + diffQty;
            row.EndEdit();
        }

        /// <summary>
        /// Empty in this class; a subclass overrides it to write the collected balances.
        /// </summary>
        public virtual void Update()
        {
        }
    }
    #endregion
}
