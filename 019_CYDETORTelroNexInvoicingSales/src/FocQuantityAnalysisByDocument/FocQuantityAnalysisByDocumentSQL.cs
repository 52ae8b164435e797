/*
 * Builds a free-of-charge (FOC) quantity and cost listing per document and item from four document
 * kinds: IV, CS, CN and DN. Each kind gets its own SELECT statement. All four use the same column
 * layout and are filled one after another into one dataset table. In each row only that kind's
 * quantity and cost columns hold sums, and the other kinds' columns are 0.00. The base class
 * supplies the filters, the date range and the cancelled-document option, and these are turned
 * into WHERE text for each command. All four commands share one connection, and SQL errors go to a
 * shared handler.
 */
#pragma warning disable 1591

namespace CYDETOR.TelroNex.Invoicing.Sales.FocQuantityAnalysisByDocument
{
    using System;
    using System.Data.SqlClient;

    /// <summary>
    /// Source = SQL Database
    /// </summary> 
    public class FocQuantityAnalysisByDocumentSQL : FocQuantityAnalysisByDocument
    {
        /// <summary>
        /// Holds the command timeout that is applied to all four commands.
        /// </summary>
        protected CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
        
        /// <summary>
        /// The base constructor runs first, so the inherited myDBSetting is available here to look
        /// up the general setting. Being internal, this class can only be created from inside its
        /// own assembly.
        /// </summary>
        internal FocQuantityAnalysisByDocumentSQL(CYDETOR.Data.DBSetting dbSetting) : base(dbSetting)
        {
            this.myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting);
        }

        /// <summary>
        /// Each query sums FocQty and cost per document and item. All four queries read the same
        /// date range and filter set.
        /// </summary>
        protected override void QueryFocQuantityAnalysisByDocument()
        {
            // This one criteria object holds all seven filters. Later, BuildSQL is called once for
            // each command, with that command passed in, rather than sharing one filter string
            // across the four commands.
            CYDETOR.TelroNex.SearchFilter.SearchCriteria sc = new CYDETOR.TelroNex.SearchFilter.SearchCriteria();

            sc.AddFilter(myDebtorFilter);
            sc.AddFilter(mySalesAgentFilter);
            sc.AddFilter(myAreaFilter);
            sc.AddFilter(myDebtorTypeFilter);
            sc.AddFilter(myItemFilter);
            sc.AddFilter(myItemGroupFilter);
            sc.AddFilter(myItemTypeFilter);

            // The four commands share this connection. It is opened inside the try block and
            // closed and disposed in the finally block.
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd_IV = new SqlCommand();
            SqlCommand cmd_CS = new SqlCommand();
            SqlCommand cmd_CN = new SqlCommand();
            SqlCommand cmd_DN = new SqlCommand();
            cmd_IV.Connection = conn;
            cmd_CS.Connection = conn;
            cmd_CN.Connection = conn;
            cmd_DN.Connection = conn;

            // An empty result means no filter applies, and the query keeps only its fixed
            // conditions. Otherwise " AND " is put in front so the text can follow "B.FocQty > 0".
            // For example, filter text F becomes " AND F".
            string sqlStrFilter_IV = sc.BuildSQL(cmd_IV);

            if (sqlStrFilter_IV.Length != 0)
            {
                sqlStrFilter_IV = " AND " + sqlStrFilter_IV;
            }

            string sqlStrFilter_CS = sc.BuildSQL(cmd_CS);

            if (sqlStrFilter_CS.Length != 0)
            {
                sqlStrFilter_CS = " AND " + sqlStrFilter_CS;
            }

            string sqlStrFilter_CN = sc.BuildSQL(cmd_CN);

            if (sqlStrFilter_CN.Length != 0)
            {
                sqlStrFilter_CN = " AND " + sqlStrFilter_CN;
            }

            string sqlStrFilter_DN = sc.BuildSQL(cmd_DN);

            if (sqlStrFilter_DN.Length != 0)
            {
                sqlStrFilter_DN = " AND " + sqlStrFilter_DN;
            }

            // UnCancelled keeps only headers with Cancelled = 'F', and Cancelled keeps only those
            // with 'T'. Any other option value adds nothing, so both kinds are included. In every
            // query, A is the document header table.
            if (this.myCancelledDocumentOption == CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption.UnCancelled)
            {
                sqlStrFilter_IV = sqlStrFilter_IV + " AND A.Cancelled = 'F' ";
                sqlStrFilter_CS = sqlStrFilter_CS + " AND A.Cancelled = 'F' ";
                sqlStrFilter_CN = sqlStrFilter_CN + " AND A.Cancelled = 'F' ";
                sqlStrFilter_DN = sqlStrFilter_DN + " AND A.Cancelled = 'F' ";
            }
            else if (this.myCancelledDocumentOption == CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption.Cancelled)
            {
                sqlStrFilter_IV = sqlStrFilter_IV + " AND A.Cancelled = 'T' ";
                sqlStrFilter_CS = sqlStrFilter_CS + " AND A.Cancelled = 'T' ";
                sqlStrFilter_CN = sqlStrFilter_CN + " AND A.Cancelled = 'T' ";
                sqlStrFilter_DN = sqlStrFilter_DN + " AND A.Cancelled = 'T' ";
            }

            // The "B.FocQty > 0" condition drops detail lines with no FOC quantity. Headers with
            // no detail rows are also dropped, because a NULL quantity fails the test, so the LEFT
            // JOIN to the detail table acts like an inner join. Grouping by DocKey and ItemCode
            // gives one row per item per document. If an item appears on two lines with FocQty 2
            // and 3, the row shows IVFocQty 5.
            string sqlStr_IV = "SELECT DocType = 'IV', A.DocKey, A.DebtorCode, A.DebtorName, A.SalesAgent, " +
                "SalesAgent.Description AS SalesAgentDescription, Debtor.AreaCode, Area.Description AS AreaDescription, " +
                "Debtor.DebtorType, DebtorType.Description AS DebtorTypeDescription, " +
                "B.ItemCode, B.Description AS ItemDescription, Item.ItemType, ItemType.Description AS ItemTypeDescription, Item.ItemGroup, ItemGroup.Description AS ItemGroupDescription, " +
                "A.DocNo, A.DocDate, SUM(B.FocQty) AS IVFocQty, 0.00 AS CSFocQty, 0.00 AS CNFocQty, 0.00 AS DNFocQty, " +
                "SUM(B.LocalFOCTotalCost) AS IVLocalFOCTotalCost, 0.00 AS CSLocalFOCTotalCost, 0.00 AS CNLocalFOCTotalCost, " +
                "0.00 AS DNLocalFOCTotalCost FROM IV A " +
                "LEFT OUTER JOIN IVDTL B ON A.DocKey = B.DocKey " +
                "LEFT OUTER JOIN Debtor ON Debtor.AccNo = A.DebtorCode " +
                "LEFT OUTER JOIN SalesAgent ON SalesAgent.SalesAgent = A.SalesAgent " +
                "LEFT OUTER JOIN Area ON Area.AreaCode = Debtor.AreaCode " +
                "LEFT OUTER JOIN DebtorType ON DebtorType.DebtorType = Debtor.DebtorType " +
                "LEFT OUTER JOIN Item ON Item.ItemCode = B.ItemCode " +
                "LEFT OUTER JOIN ItemGroup ON ItemGroup.ItemGroup = Item.ItemGroup " +
                "LEFT OUTER JOIN ItemType ON ItemType.ItemType = Item.ItemType " +
                "LEFT OUTER JOIN ItemUOM on ItemUOM.ItemCode = B.ItemCode AND ItemUOM.UOM = B.UOM " +
                "WHERE A.DocDate>=@FromDate AND A.DocDate<=@ToDate AND B.FocQty > 0 " + sqlStrFilter_IV +
                "Group By A.DocKey, A.DebtorCode, A.DebtorName, A.SalesAgent, SalesAgent.Description, Debtor.AreaCode, Area.Description, Debtor.DebtorType, DebtorType.Description, B.ItemCode, B.Description, " +
                "Item.ItemType, ItemType.Description, Item.ItemGroup, ItemGroup.Description, A.DocNo, A.DocDate ";

            // Same shape as the IV query, but it reads the CS header and detail tables and puts
            // its sums in the CS columns.
            string sqlStr_CS = "SELECT DocType = 'CS', A.DocKey, A.DebtorCode, A.DebtorName, A.SalesAgent, " +
                "SalesAgent.Description AS SalesAgentDescription, Debtor.AreaCode, Area.Description AS AreaDescription, " +
                "Debtor.DebtorType, DebtorType.Description AS DebtorTypeDescription, " +
                "B.ItemCode, B.Description AS ItemDescription, Item.ItemType, ItemType.Description AS ItemTypeDescription, Item.ItemGroup, ItemGroup.Description AS ItemGroupDescription, " +
                "A.DocNo, A.DocDate, 0.00 AS IVFocQty, SUM(B.FocQty) AS CSFocQty, 0.00 AS CNFocQty, 0.00 AS DNFocQty, " +
                "0.00 AS IVLocalFOCTotalCost, SUM(B.LocalFOCTotalCost) AS CSLocalFOCTotalCost, 0.00 AS CNLocalFOCTotalCost, " +
                "0.00 AS DNLocalFOCTotalCost FROM CS A " +
                "LEFT OUTER JOIN CSDTL B ON A.DocKey = B.DocKey " +
                "LEFT OUTER JOIN Debtor ON Debtor.AccNo = A.DebtorCode " +
                "LEFT OUTER JOIN SalesAgent ON SalesAgent.SalesAgent = A.SalesAgent " +
                "LEFT OUTER JOIN Area ON Area.AreaCode = Debtor.AreaCode " +
                "LEFT OUTER JOIN DebtorType ON DebtorType.DebtorType = Debtor.DebtorType " +
                "LEFT OUTER JOIN Item ON Item.ItemCode = B.ItemCode " +
                "LEFT OUTER JOIN ItemGroup ON ItemGroup.ItemGroup = Item.ItemGroup " +
                "LEFT OUTER JOIN ItemType ON ItemType.ItemType = Item.ItemType " +
                "LEFT OUTER JOIN ItemUOM on ItemUOM.ItemCode = B.ItemCode AND ItemUOM.UOM = B.UOM " +
                "WHERE A.DocDate>=@FromDate AND A.DocDate<=@ToDate AND B.FocQty > 0 " + sqlStrFilter_CS +
                "Group By A.DocKey, A.DebtorCode, A.DebtorName, A.SalesAgent, SalesAgent.Description, Debtor.AreaCode, Area.Description, Debtor.DebtorType, DebtorType.Description, B.ItemCode, B.Description, " +
                "Item.ItemType, ItemType.Description, Item.ItemGroup, ItemGroup.Description, A.DocNo, A.DocDate ";

            // Credit-note rows are negated so that they reduce totals. The cost is computed as
            // FOCUnitCost times FocQty, with NULLs treated as 0, instead of using a stored total.
            // For example, lines with (qty 3, unit cost 5) and (qty 2, unit cost NULL) give
            // CNFocQty -5 and CNLocalFOCTotalCost -(15 + 0) = -15.
            string sqlStr_CN = "SELECT DocType = 'CN', A.DocKey, A.DebtorCode, A.DebtorName, A.SalesAgent, " +
                "SalesAgent.Description AS SalesAgentDescription, Debtor.AreaCode, Area.Description AS AreaDescription, " +
                "Debtor.DebtorType, DebtorType.Description AS DebtorTypeDescription, " +
                "B.ItemCode, B.Description AS ItemDescription, Item.ItemType, ItemType.Description AS ItemTypeDescription, Item.ItemGroup, ItemGroup.Description AS ItemGroupDescription, " +
                "A.DocNo, A.DocDate, 0.00 AS IVFocQty, 0.00 AS CSFocQty, -SUM(B.FocQty) AS CNFocQty, 0.00 AS DNFocQty, " +
                "0.00 AS IVLocalFOCTotalCost, 0.00 AS CSLocalFOCTotalCost, -SUM(COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FocQty, 0)) AS CNLocalFOCTotalCost, " +
                "0.00 AS DNLocalFOCTotalCost FROM CN A " +
                "LEFT OUTER JOIN CNDTL B ON A.DocKey = B.DocKey " +
                "LEFT OUTER JOIN Debtor ON Debtor.AccNo = A.DebtorCode " +
                "LEFT OUTER JOIN SalesAgent ON SalesAgent.SalesAgent = A.SalesAgent " +
                "LEFT OUTER JOIN Area ON Area.AreaCode = Debtor.AreaCode " +
                "LEFT OUTER JOIN DebtorType ON DebtorType.DebtorType = Debtor.DebtorType " +
                "LEFT OUTER JOIN Item ON Item.ItemCode = B.ItemCode " +
                "LEFT OUTER JOIN ItemGroup ON ItemGroup.ItemGroup = Item.ItemGroup " +
                "LEFT OUTER JOIN ItemType ON ItemType.ItemType = Item.ItemType " +
                "LEFT OUTER JOIN ItemUOM on ItemUOM.ItemCode = B.ItemCode AND ItemUOM.UOM = B.UOM " +
                "WHERE A.DocDate>=@FromDate AND A.DocDate<=@ToDate AND B.FocQty > 0 " + sqlStrFilter_CN +
                "Group By A.DocKey, A.DebtorCode, A.DebtorName, A.SalesAgent, SalesAgent.Description, Debtor.AreaCode, Area.Description, Debtor.DebtorType, DebtorType.Description, B.ItemCode, B.Description, " +
                "Item.ItemType, ItemType.Description, Item.ItemGroup, ItemGroup.Description, A.DocNo, A.DocDate ";

            // Same as the IV query, but it reads the DN tables. Its sums stay positive, like IV
            // and CS, and only CN is negated.
            string sqlStr_DN = "SELECT DocType = 'DN', A.DocKey, A.DebtorCode, A.DebtorName, A.SalesAgent, " +
                "SalesAgent.Description AS SalesAgentDescription, Debtor.AreaCode, Area.Description AS AreaDescription, " +
                "Debtor.DebtorType, DebtorType.Description AS DebtorTypeDescription, " +
                "B.ItemCode, B.Description AS ItemDescription, Item.ItemType, ItemType.Description AS ItemTypeDescription, Item.ItemGroup, ItemGroup.Description AS ItemGroupDescription, " +
                "A.DocNo, A.DocDate, 0.00 AS IVFocQty, 0.00 AS CSFocQty, 0.00 AS CNFocQty, SUM(B.FocQty) AS DNFocQty, " +
                "0.00 AS IVLocalFOCTotalCost, 0.00 AS CSLocalFOCTotalCost, 0.00 AS CNLocalFOCTotalCost, " +
                "SUM(B.LocalFOCTotalCost) AS DNLocalFOCTotalCost FROM DN A " +
                "LEFT OUTER JOIN DNDTL B ON A.DocKey = B.DocKey " +
                "LEFT OUTER JOIN Debtor ON Debtor.AccNo = A.DebtorCode " +
                "LEFT OUTER JOIN SalesAgent ON SalesAgent.SalesAgent = A.SalesAgent " +
                "LEFT OUTER JOIN Area ON Area.AreaCode = Debtor.AreaCode " +
                "LEFT OUTER JOIN DebtorType ON DebtorType.DebtorType = Debtor.DebtorType " +
                "LEFT OUTER JOIN Item ON Item.ItemCode = B.ItemCode " +
                "LEFT OUTER JOIN ItemGroup ON ItemGroup.ItemGroup = Item.ItemGroup " +
                "LEFT OUTER JOIN ItemType ON ItemType.ItemType = Item.ItemType " +
                "LEFT OUTER JOIN ItemUOM on ItemUOM.ItemCode = B.ItemCode AND ItemUOM.UOM = B.UOM " +
                "WHERE A.DocDate>=@FromDate AND A.DocDate<=@ToDate AND B.FocQty > 0 " + sqlStrFilter_DN +
                "Group By A.DocKey, A.DebtorCode, A.DebtorName, A.SalesAgent, SalesAgent.Description, Debtor.AreaCode, Area.Description, Debtor.DebtorType, DebtorType.Description, B.ItemCode, B.Description, " +
                "Item.ItemType, ItemType.Description, Item.ItemGroup, ItemGroup.Description, A.DocNo, A.DocDate ";

            cmd_IV.CommandText = sqlStr_IV;
            cmd_CS.CommandText = sqlStr_CS;
            cmd_CN.CommandText = sqlStr_CN;
            cmd_DN.CommandText = sqlStr_DN;

            // The same configured timeout is applied to each command.
            cmd_IV.CommandTimeout = this.myGeneralSetting.CommandTimeout;
            cmd_CS.CommandTimeout = this.myGeneralSetting.CommandTimeout;
            cmd_CN.CommandTimeout = this.myGeneralSetting.CommandTimeout;
            cmd_DN.CommandTimeout = this.myGeneralSetting.CommandTimeout;

            try
            {
                // Each command gets its own @FromDate and @ToDate parameters, because a
                // SqlParameter can belong to only one command's parameter collection. Both ends of
                // the date range are inclusive.
                conn.Open();
                cmd_IV.Parameters.AddWithValue("@FromDate", myFromDate.DateTime);
                cmd_IV.Parameters.AddWithValue("@ToDate", myToDate.DateTime);
                System.Data.SqlClient.SqlDataAdapter daIV = new System.Data.SqlClient.SqlDataAdapter(cmd_IV);
                // Fill creates the named table on the first call and adds rows on each later call.
                // The rows therefore arrive in the order IV, CS, CN, DN. Because the connection is
                // already open, Fill leaves it open for the next adapter.
                daIV.Fill(this.myDsFocQuantityAnalysisByDocument, FOCQUANTITYANALYSISBYDOCUMENTTABLENAME);

                cmd_CS.Parameters.AddWithValue("@FromDate", myFromDate.DateTime);
                cmd_CS.Parameters.AddWithValue("@ToDate", myToDate.DateTime);
                System.Data.SqlClient.SqlDataAdapter daCS = new System.Data.SqlClient.SqlDataAdapter(cmd_CS);
                daCS.Fill(this.myDsFocQuantityAnalysisByDocument, FOCQUANTITYANALYSISBYDOCUMENTTABLENAME);

                cmd_CN.Parameters.AddWithValue("@FromDate", myFromDate.DateTime);
                cmd_CN.Parameters.AddWithValue("@ToDate", myToDate.DateTime);
                System.Data.SqlClient.SqlDataAdapter daCN = new System.Data.SqlClient.SqlDataAdapter(cmd_CN);
                daCN.Fill(this.myDsFocQuantityAnalysisByDocument, FOCQUANTITYANALYSISBYDOCUMENTTABLENAME);

                cmd_DN.Parameters.AddWithValue("@FromDate", myFromDate.DateTime);
                cmd_DN.Parameters.AddWithValue("@ToDate", myToDate.DateTime);
                System.Data.SqlClient.SqlDataAdapter daDN = new System.Data.SqlClient.SqlDataAdapter(cmd_DN);
                daDN.Fill(this.myDsFocQuantityAnalysisByDocument, FOCQUANTITYANALYSISBYDOCUMENTTABLENAME);
                // Returning from inside the try block still runs the finally block, so the
                // connection is closed on success.
                return;
            }
            catch (SqlException sqlExp)
            {
                // Only SqlException is caught here. Any other exception propagates after the
                // finally block has closed the connection.
                CYDETOR.Data.DataError.HandleSqlException(sqlExp);
            }
            finally
            {
                // This runs on success and on failure, so the shared connection is always
                // released.
                conn.Close();
                conn.Dispose();
            }
        }
    }
}

#pragma warning restore 1591
