/*
 * Loads item-level rows for sales, purchase and stock documents dated within a range into the
 * inherited myDocumentItemTransactionTable. Each of the three overrides follows the same path: it
 * gathers the inherited filters plus one document-number filter chosen by docType, lets
 * SearchCriteria turn them into a condition bound to the command, adds a cancelled-status clause,
 * and then joins header, detail and Item tables. The date range, cancelled option and connection
 * setting come from inherited fields. Fill does not clear the table first, so several calls add
 * their rows to one table.
 */
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using System.Data.SqlClient;

namespace CYDETOR.TelroNex.Stock.DocumentItemTransaction
{
   public class DocumentItemTransactionSQL : DocumentItemTransaction
   {
      /// <summary>
      /// Internal, so instances can only be created inside this assembly.
      /// </summary>
      internal DocumentItemTransactionSQL()
         : base()
      { 

      }

      /// <summary>
      /// docType is both the selector for the number filter and the table name: the header table is
      /// {docType} and its lines are {docType}DTL.
      /// </summary>
      protected override void QuerySales(string docType)
      {
         #region ***** Document Filter *****

         SearchCriteria sc = new SearchCriteria();

         sc.AddFilter(myProjectFilter);
         sc.AddFilter(myDeptFilter);
         sc.AddFilter(myItemFilter);
         sc.AddFilter(myItemGroupFilter);
         sc.AddFilter(myItemTypeFilter);
         sc.AddFilter(myLocationFilter);

         // At most one document-number filter is added; any other docType adds none but is still
         // used as the table name.
         if (docType == "DO")
            sc.AddFilter(myDeliveryOrderNoFilter);
         else if (docType == "IV")
            sc.AddFilter(myInvoiceNoFilter);
         else if (docType == "CS")
            sc.AddFilter(myCashSaleNoFilter);
         else if (docType == "CN")
            sc.AddFilter(myCreditNoteNoFilter);
         else if (docType == "DN")
            sc.AddFilter(myDebitNoteNoFilter);
         else if (docType == "DR")
            sc.AddFilter(myDeliveryReturnNoFilter);

         SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
         SqlCommand cmd = new SqlCommand();

         // Passing cmd lets BuildSQL attach its parameters to the same command that later gets
         // @FromDate and @EndDate, so this command must be the one executed.
         string filter = sc.BuildSQL(cmd);
         // The condition is prefixed with AND because it follows the date clause. For example, a
         // built condition X with YesOnly becomes " AND X AND A.Cancelled = 'T' ". Any option
         // other than YesOnly or NoOnly adds no cancelled condition.
         if (filter.Length > 0)
         {
            filter = " AND " + filter;
            if (myIsPrintCancelled == CancelledDocumentOption.YesOnly)
               filter += " AND A.Cancelled = 'T' ";
            else if (myIsPrintCancelled == CancelledDocumentOption.NoOnly)
               filter += " AND A.Cancelled = 'F' ";
         }
         else
         {
            if (myIsPrintCancelled == CancelledDocumentOption.YesOnly)
               filter = " AND A.Cancelled = 'T' ";
            else if (myIsPrintCancelled == CancelledDocumentOption.NoOnly)
               filter = " AND A.Cancelled = 'F' ";
         }

         #endregion

         string sql = "";

         // The credit-note query differs from the other sales query only in also returning
         // B.UnitCost.
         if (docType == "CN") // if docType == "CN"
         {
            // For tax-inclusive lines, UnitPrice is reduced to an ex-tax price. For example, price
            // 106, tax 12 and quantity 2 give 106 - 12/2 = 100. A zero or null quantity subtracts
            // the whole tax instead, which avoids dividing by zero. The LEFT joins keep headers
            // that have no lines, with null detail and item columns.
            sql = string.Format(@"SELECT '{0}' AS DocType, A.DocKey, A.DocDate, A.DocNo, A.DebtorCode As AccNo, A.DebtorName As CompanyName, A.Cancelled, B.ItemCode, B.Description, B.UOM, B.Qty, B.SmallestQty, CASE WHEN InclusiveTax = 'T' AND COALESCE(B.Qty, 0) != 0 THEN B.UnitPrice - (B.Tax/B.Qty) WHEN InclusiveTax = 'T' AND COALESCE(B.Qty, 0) = 0 THEN B.UnitPrice - B.Tax ELSE B.UnitPrice END AS UnitPrice, B.UnitCost, B.Discount, B.ProjNo, B.DeptNo, B.Location, B.BatchNo, B.SerialNoList, B.SubTotalExTax AS SubTotal, I.ItemGroup, I.ItemType FROM {0} A LEFT OUTER JOIN {0}DTL B ON A.DocKey = B.Dockey LEFT OUTER JOIN Item I ON B.ItemCode = I.ItemCode ", docType);
         }
         else
         {
            sql = string.Format(@"SELECT '{0}' AS DocType, A.DocKey, A.DocDate, A.DocNo, A.DebtorCode As AccNo, A.DebtorName As CompanyName, A.Cancelled, B.ItemCode, B.Description, B.UOM, B.Qty, B.SmallestQty, CASE WHEN InclusiveTax = 'T' AND COALESCE(B.Qty, 0) != 0 THEN B.UnitPrice - (B.Tax/B.Qty) WHEN InclusiveTax = 'T' AND COALESCE(B.Qty, 0) = 0 THEN B.UnitPrice - B.Tax ELSE B.UnitPrice END AS UnitPrice, B.Discount, B.ProjNo, B.DeptNo, B.Location, B.BatchNo, B.SerialNoList, B.SubTotalExTax AS SubTotal, I.ItemGroup, I.ItemType FROM {0} A LEFT OUTER JOIN {0}DTL B ON A.DocKey = B.Dockey LEFT OUTER JOIN Item I ON B.ItemCode = I.ItemCode ", docType);
         }

         // Both date bounds are inclusive. The optional filter text is appended after the date
         // range.
         sql += "WHERE A.DocDate >= @FromDate AND A.DocDate <= @EndDate " + filter;

         try
         {
            // The connection is opened here, so Fill leaves it open and the finally block has to
            // close it.
            conn.Open();

            cmd.CommandText = sql;
            cmd.Connection = conn;
            cmd.Parameters.AddWithValue("@FromDate", myFromDate);
            cmd.Parameters.AddWithValue("@EndDate", myEndDate);
            
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            // Rows are added to the shared table. Column names come from the aliases, so AccNo and
            // CompanyName match across the sales and purchase methods.
            da.Fill(myDocumentItemTransactionTable);
         }
         catch (SqlException sqlEx)
         {
            // The error is passed to the shared handler first and then rethrown to the caller, so
            // a failed query never returns normally.
            DataError.HandleSqlException(sqlEx);
            throw sqlEx;
         }
         finally
         {
            // Runs on success and on failure, so the connection is released in both cases.
            conn.Close();
            conn.Dispose();
         }
      }

      /// <summary>
      /// Mirrors QuerySales for purchase documents. Creditor code and name are aliased to AccNo and
      /// CompanyName so they share columns with debtor rows.
      /// </summary>
      protected override void QueryPurchase(string docType)
      {
         #region ***** Document Filter *****

         SearchCriteria sc = new SearchCriteria();

         sc.AddFilter(myProjectFilter);
         sc.AddFilter(myDeptFilter);
         sc.AddFilter(myItemFilter);
         sc.AddFilter(myItemGroupFilter);
         sc.AddFilter(myItemTypeFilter);
         sc.AddFilter(myLocationFilter);

         // Selects the purchase document-number filter. Unlisted types add none.
         if (docType == "GR")
            sc.AddFilter(myGoodsReceivedNoteNoFilter);
         else if (docType == "PI")
            sc.AddFilter(myPurchaseInvoiceNoFilter);
         else if (docType == "CP")
            sc.AddFilter(myCashPurchaseNoFilter);
         else if (docType == "PR")
            sc.AddFilter(myPurchaseReturnNoFilter);
         else if (docType == "GT")
            sc.AddFilter(myGoodsReturnNoFilter);

         SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
         SqlCommand cmd = new SqlCommand();

         string filter = sc.BuildSQL(cmd);
         if (filter.Length > 0)
         {
            filter = " AND " + filter;
            if (myIsPrintCancelled == CancelledDocumentOption.YesOnly)
               filter += " AND A.Cancelled = 'T' ";
            else if (myIsPrintCancelled == CancelledDocumentOption.NoOnly)
               filter += " AND A.Cancelled = 'F' ";
         }
         else
         {
            if (myIsPrintCancelled == CancelledDocumentOption.YesOnly)
               filter = " AND A.Cancelled = 'T' ";
            else if (myIsPrintCancelled == CancelledDocumentOption.NoOnly)
               filter = " AND A.Cancelled = 'F' ";
         }

         #endregion

         // Uses the same ex-tax UnitPrice rule as the sales query. No UnitCost column is returned
         // for any purchase type.
         string sql = string.Format(@"SELECT '{0}' AS DocType, A.DocKey, A.DocDate, A.DocNo, A.CreditorCode As AccNo, A.CreditorName As CompanyName, A.Cancelled, B.ItemCode, B.Description, B.UOM, B.Qty, B.SmallestQty, CASE WHEN InclusiveTax = 'T' AND COALESCE(B.Qty, 0) != 0 THEN B.UnitPrice - (B.Tax/B.Qty) WHEN InclusiveTax = 'T' AND COALESCE(B.Qty, 0) = 0 THEN B.UnitPrice - B.Tax ELSE B.UnitPrice END AS UnitPrice, B.Discount, B.ProjNo, B.DeptNo, B.Location, B.BatchNo, B.SerialNoList, B.SubTotalExTax AS SubTotal, I.ItemGroup, I.ItemType FROM {0} A LEFT OUTER JOIN {0}DTL B ON A.DocKey = B.Dockey LEFT OUTER JOIN Item I ON B.ItemCode = I.ItemCode ", docType);

         sql += "WHERE A.DocDate >= @FromDate AND A.DocDate <= @EndDate " + filter;

         try
         {
            conn.Open();

            cmd.CommandText = sql;
            cmd.Connection = conn;
            cmd.Parameters.AddWithValue("@FromDate", myFromDate);
            cmd.Parameters.AddWithValue("@EndDate", myEndDate);
            
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            da.Fill(myDocumentItemTransactionTable);
         }
         catch (SqlException sqlEx)
         {
            DataError.HandleSqlException(sqlEx);
            throw sqlEx;
         }
         finally
         {
            conn.Close();
            conn.Dispose();
         }
      }

      /// <summary>
      /// Here docType names the tables, while the DocType column holds the two-letter docNoPrefix
      /// chosen below. For example, ADJ rows are tagged SA.
      /// </summary>
      protected override void QueryStock(string docType)
      {
         #region ***** Document Filter *****

         SearchCriteria sc = new SearchCriteria();

         sc.AddFilter(myProjectFilter);
         sc.AddFilter(myDeptFilter);
         sc.AddFilter(myItemFilter);
         sc.AddFilter(myItemGroupFilter);
         sc.AddFilter(myItemTypeFilter);
         // Transfers skip the location filter because their Location column is taken from the
         // header's ToLocation rather than from the detail line.
         if (docType != "XFER")
            sc.AddFilter(myLocationFilter);

         // Stays empty unless docType matches one of the branches below.
         string docNoPrefix = "";

         if (docType == "ADJ")
         {
            sc.AddFilter(myAdjustmentNoFilter);
            docNoPrefix = "SA";
         }
         else if (docType == "ISS")
         {
            sc.AddFilter(myIssueNoFilter);
            docNoPrefix = "SI";
         }
         else if (docType == "RCV")
         {
            sc.AddFilter(myReceiveNoFilter);
            docNoPrefix = "SR";
         }
         else if (docType == "XFER")
         {
            sc.AddFilter(myTransferNoFilter);
            docNoPrefix = "ST";
         }
         else if (docType == "UOMConv")
         {
            sc.AddFilter(myUOMConversionNoFilter);
            docNoPrefix = "UC";
         }
         else if (docType == "WOFF")
         {
            sc.AddFilter(myWriteOffNoFilter);
            docNoPrefix = "WO";
         }
         SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
         SqlCommand cmd = new SqlCommand();

         // Builds the filter text and cancelled clause the same way as the sales and purchase
         // methods.
         string filter = sc.BuildSQL(cmd);
         if (filter.Length > 0)
         {
            filter = " AND " + filter;
            if (myIsPrintCancelled == CancelledDocumentOption.YesOnly)
               filter += " AND A.Cancelled = 'T' ";
            else if (myIsPrintCancelled == CancelledDocumentOption.NoOnly)
               filter += " AND A.Cancelled = 'F' ";
         }
         else
         {
            if (myIsPrintCancelled == CancelledDocumentOption.YesOnly)
               filter = " AND A.Cancelled = 'T' ";
            else if (myIsPrintCancelled == CancelledDocumentOption.NoOnly)
               filter = " AND A.Cancelled = 'F' ";
         }

         #endregion

         string sql = "";

         // These four types return SmallestQty as Qty times the ItemUOM rate for the line's UOM.
         // For example, 3 units at rate 12 give 36. If no ItemUOM row matches, the rate is null
         // and so is SmallestQty.
         if (docType == "ADJ" || docType == "ISS" || docType == "RCV" || docType == "WOFF")
         {
            sql = string.Format(@"SELECT '{0}' AS DocType, A.DocKey, A.DocDate, A.DocNo, A.Cancelled, B.ItemCode, B.Description, B.UOM, B.Qty, B.Qty * U.Rate As SmallestQty, B.UnitCost, B.ProjNo, B.DeptNo, B.Location, B.BatchNo, B.SerialNoList, B.SubTotal, I.ItemGroup, I.ItemType FROM {1} A LEFT OUTER JOIN {1}DTL B ON A.DocKey = B.Dockey LEFT OUTER JOIN Item I ON B.ItemCode = I.ItemCode LEFT OUTER JOIN ItemUOM U On B.ItemCode = U.ItemCode And B.UOM = U.UOM ", docNoPrefix, docType);
         }
         else if (docType == "XFER")
         {
            // Same columns as above, except that Location is the header's destination ToLocation.
            sql = string.Format(@"SELECT '{0}' AS DocType, A.DocKey, A.DocDate, A.DocNo, A.Cancelled, B.ItemCode, B.Description, B.UOM, B.Qty, B.Qty * U.Rate As SmallestQty, B.UnitCost, B.ProjNo, B.DeptNo, A.ToLocation As Location, B.BatchNo, B.SerialNoList, B.SubTotal, I.ItemGroup, I.ItemType FROM {1} A LEFT OUTER JOIN {1}DTL B ON A.DocKey = B.Dockey LEFT OUTER JOIN Item I ON B.ItemCode = I.ItemCode LEFT OUTER JOIN ItemUOM U On B.ItemCode = U.ItemCode And B.UOM = U.UOM ", docNoPrefix, docType);
         }
		 else if (docType == "UOMConv")
         {
            // UOM conversions report the target side: ToUOM, ToQty and the rate of ToUOM.
            // Description comes from Item, and UnitCost, SerialNoList and SubTotal are not
            // selected.
            sql = string.Format(@"SELECT '{0}' AS DocType, A.DocKey, A.DocDate, A.DocNo, A.Cancelled, B.ItemCode, I.Description, B.ToUOM As UOM, B.ToQty As Qty, B.ToQty * U.Rate As SmallestQty, B.ProjNo, B.DeptNo, B.Location, B.BatchNo, I.ItemGroup, I.ItemType FROM {1} A LEFT OUTER JOIN {1}DTL B ON A.DocKey = B.Dockey LEFT OUTER JOIN Item I ON B.ItemCode = I.ItemCode LEFT OUTER JOIN ItemUOM U On B.ItemCode = U.ItemCode And B.ToUOM = U.UOM ", docNoPrefix, docType);
         }

         // Adds the inclusive date range and the filter text, as in the other two methods.
         sql += "WHERE A.DocDate >= @FromDate AND A.DocDate <= @EndDate " + filter;

         try
         {
            conn.Open();

            cmd.CommandText = sql;
            cmd.Connection = conn;
            cmd.Parameters.AddWithValue("@FromDate", myFromDate);
            cmd.Parameters.AddWithValue("@EndDate", myEndDate);
            
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            // Adds stock rows to the same table that the sales and purchase queries fill.
            da.Fill(myDocumentItemTransactionTable);
         }
         catch (SqlException sqlEx)
         {
            DataError.HandleSqlException(sqlEx);
            throw sqlEx;
         }
         finally
         {
            conn.Close();
            conn.Dispose();
         }
      }
   }
}
