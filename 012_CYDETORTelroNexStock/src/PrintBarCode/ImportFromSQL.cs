/*
 * Loads item rows with UOM, barcode, batch, quantity, price and cost columns from SQL Server into
 * tables inherited from ImportFrom. Each document method joins one header table to its detail
 * table and then to Item, ItemUOM and ItemBatch, groups by the detail line, and fills
 * myImportFromTable. Every document type has two variants: a filtered one, which takes its WHERE
 * text from SearchCriteria.BuildSQL, and a date one, which binds a DocDate range from
 * ImportFromFormCriteria. getUDFField supplies the user-defined Item and ItemUOM columns that each
 * query adds to its SELECT and, where it groups, to its GROUP BY. A Type literal marks item rows
 * 'I', package rows 'P' and price-change rows 'G', while QuerySerialNo fills
 * myImportFromDetailTable separately from a list of detail keys.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.Stock.PrintBarCode
{
    /// <summary>
    /// Turns import criteria into SQL and puts the results into the inherited myImportFromTable and
    /// myImportFromDetailTable, using the inherited myDBSetting for connections. Fill and ImportRow
    /// add rows rather than replace them, so successive Query calls on one instance accumulate rows
    /// in myImportFromTable. QuerySerialNo, by contrast, replaces myImportFromDetailTable on each
    /// call.
    /// </summary>
    public class ImportFromSQL : ImportFrom
    {
        public ImportFromSQL()
        {
        }
        /// <summary>
        /// Returns the user-defined columns of Item and ItemUOM as one table-qualified,
        /// comma-separated list, or an empty string when neither table has any. Example: Item UDFs
        /// A and B with ItemUOM UDF C give "Item.A, Item.B,ItemUOM.C", and ItemUOM UDFs C and D
        /// alone give "ItemUOM.C, ItemUOM.D". Callers paste the text into SELECT and GROUP BY
        /// unchanged, so the result must not start or end with a comma.
        /// </summary>
        private string getUDFField()
        {
            // A fresh UDFUtil is created from myDBSetting for each table, and the Item list is
            // read first, so Item columns precede ItemUOM columns in the output.
            CYDETOR.TelroNex.UDF.UDFColumn[] aUDFColumn1 = new CYDETOR.TelroNex.UDF.UDFUtil(this.myDBSetting).GetUDF("Item");
            string sUDFField2 = "";
            for (int i = 0; i < aUDFColumn1.Length; i++)
            {
                // Only the last column is written without a trailing separator, so the Item part
                // never ends with ", " by itself.
                if (i != (aUDFColumn1.Length - 1))
                {
                    sUDFField2 += string.Format("Item.{0}, ", aUDFColumn1[i].FieldName);
                }
                else
                {
                    sUDFField2 += "Item." + aUDFColumn1[i].FieldName;
                }
            }
            // This bare comma joins the Item part to whatever ItemUOM adds next; it is skipped
            // when there were no Item UDFs, so the result cannot open with a comma.
            if (sUDFField2.Length != 0)
                sUDFField2 += ",";

            CYDETOR.TelroNex.UDF.UDFColumn[] aUDFColumn2 = new CYDETOR.TelroNex.UDF.UDFUtil(this.myDBSetting).GetUDF("ItemUOM");
            for (int i = 0; i < aUDFColumn2.Length; i++)
            {
                if (i != (aUDFColumn2.Length - 1))
                {
                    sUDFField2 += string.Format("ItemUOM.{0}, ", aUDFColumn2[i].FieldName);
                }
                else
                {
                    sUDFField2 += "ItemUOM." + aUDFColumn2[i].FieldName;
                }
            }
            // When ItemUOM had no UDFs, the joining comma added above is left dangling, as in
            // "Item.A,". Stripping it here prevents a SELECT list that ends in ", Item.A," just
            // before FROM. With both lists empty, the string is still empty and this test is
            // false.
            if (sUDFField2.EndsWith(","))
                sUDFField2 = sUDFField2.Remove(sUDFField2.Length - 1);
            return sUDFField2;
        }

        /// <summary>
        /// Produces the inside of a single-quoted IN list: each code has its single quotes doubled,
        /// and the codes are joined with ','. For ["A1", "O'K"] the result is A1','O''K, so the
        /// caller's IN ('{0}') becomes IN ('A1','O''K'). A null code turns into an empty string. An
        /// empty list gives "", so the caller's clause becomes IN ('') and matches only an empty
        /// item code.
        /// </summary>
        private static string getItemCodeList(List<string> itemCodes)
        {
            return String.Join("','", itemCodes.Select(c => (c ?? "").Replace("'", "''")));
        }

        /// <summary>
        /// Adds one row per DODTL detail line that passes DeliveryOrderFilter, with the item, UOM,
        /// barcode, batch and price columns plus that line's DtlKey and Location. Because DtlKey is
        /// part of the GROUP BY, SUM(Qty) does not merge separate lines. For example, two lines of
        /// one item and UOM with Qty 3 and 5 come back as two rows, 3 and 5, not a single row of 8.
        /// </summary>
        public override void QueryDeliveryOrder(ImportFromFormCriteria myCriteria)
        {
            SqlConnection aConnection1 = new SqlConnection(this.myDBSetting.ConnectionString);
            SearchCriteria aSearchCriteria2 = new SearchCriteria();
            // DeliveryOrderFilter is the only condition this variant takes from the criteria; the
            // ItemCode test in the SQL below is fixed.
            aSearchCriteria2.AddFilter(myCriteria.DeliveryOrderFilter);
            SqlCommand aCmd3 = new SqlCommand();
            aCmd3.Connection = aConnection1;
            string sUDFField4 = getUDFField();
            // BuildSQL receives aCmd3, the same command that later executes the query, so anything
            // it attaches to that command is in place at Fill time. The command object therefore
            // has to stay the same from here to Fill.
            string sWhere5 = aSearchCriteria2.BuildSQL(aCmd3);
            if (sWhere5.Length != 0)
                sWhere5 = " " + sWhere5;

            // Fill maps result columns onto myImportFromTable by name, so aliases such as Qty,
            // Location and Type must be spelled alike in every query that fills the same table,
            // while column order may differ. The 'I' literal tags these as item rows.
            string sSQL6 = "SELECT Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                      "SUM(DODTL.Qty) AS Qty, ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, DODTL.DtlKey, DODTL.Location, 'I' AS Type ";
            if (sUDFField4.Length != 0)
                sSQL6 += ", " + sUDFField4;
            // The LEFT joins keep a line even when its item, UOM or batch row is missing, leaving
            // those columns NULL. The ItemCode IS NOT NULL test then drops headers without detail
            // lines, which the outer join would otherwise return as all-NULL rows.
            sSQL6 += " FROM DO LEFT OUTER JOIN DODTL ON DO.DocKey = DODTL.Dockey LEFT OUTER JOIN Item ON Item.ItemCode = DODTL.ItemCode LEFT OUTER JOIN ItemUOM ON DODTL.ItemCode = ItemUOM.ItemCode AND DODTL.UOM = ItemUOM.UOM LEFT OUTER JOIN ItemBatch ON DODTL.ItemCode = ItemBatch.ItemCode AND DODTL.BatchNo = ItemBatch.BatchNo WHERE DODTL.ItemCode IS NOT NULL ";
               
            // The filter is ANDed behind the fixed test, so it narrows the result rather than
            // replacing the ItemCode condition.
            if (sWhere5.Length > 0)
                sSQL6 += " AND " + sWhere5;
            // SQL Server requires every non-aggregated SELECT column to appear in GROUP BY when
            // SUM is used, which is why the same UDF text is appended here as well as to the
            // SELECT list.
            sSQL6 += "GROUP BY Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " + 
                                                      "ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, DODTL.DtlKey, DODTL.Location ";
            if (sUDFField4.Length != 0)
                sSQL6 += ", " + sUDFField4;

            try
            {
                // The connection is opened inside try, so a failure to open also goes through the
                // catch and the finally block.
                aConnection1.Open();
                aCmd3.CommandText = sSQL6;
                aCmd3.Connection = aConnection1;
                SqlDataAdapter aDapter7 = new SqlDataAdapter(aCmd3);
                // Fill appends the result to the shared myImportFromTable instead of clearing it,
                // so rows from earlier calls remain alongside these.
                aDapter7.Fill(this.myImportFromTable);
            }
            catch (SqlException ex)
            {
                // The SqlException is passed to DataError.HandleSqlException and then thrown
                // again, so callers still see the failure. Exceptions of other types bypass the
                // handler but still pass through the finally block.
                DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                // Close and Dispose run whether Fill succeeded or threw, so the connection does
                // not outlive the call.
                aConnection1.Close();
                aConnection1.Dispose();
            }
        }

        /// <summary>
        /// Uses the same columns, joins and per-line grouping as QueryDeliveryOrder, but chooses
        /// rows by DO.DocDate between myCriteria.DOFromDate and myCriteria.DOToDate rather than by
        /// DeliveryOrderFilter. No SearchCriteria is built, so the date range and the non-null
        /// ItemCode test are the only conditions.
        /// </summary>
        public override void QueryDeliveryOrderWithDate(ImportFromFormCriteria myCriteria, DevExpress.XtraEditors.DateEdit fromDate, DevExpress.XtraEditors.DateEdit endDate)
        {
            SqlConnection aConnection1 = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand aCmd2 = new SqlCommand();
            aCmd2.Connection = aConnection1;
            string sUDFField3 = getUDFField();

            string sSQL4 = "SELECT Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                      "SUM(DODTL.Qty) As Qty, ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, DODTL.DtlKey, DODTL.Location, 'I' AS Type ";
            if (sUDFField3.Length != 0)
                sSQL4 += ", " + sUDFField3;
            // With no BuildSQL text to insert, the WHERE clause is complete in this literal, and
            // GROUP BY is appended directly after it.
            sSQL4 += " FROM DO LEFT OUTER JOIN DODTL ON DO.DocKey = DODTL.Dockey LEFT OUTER JOIN Item ON Item.ItemCode = DODTL.ItemCode LEFT OUTER JOIN ItemUOM ON DODTL.ItemCode = ItemUOM.ItemCode AND DODTL.UOM = ItemUOM.UOM LEFT OUTER JOIN ItemBatch ON DODTL.ItemCode = ItemBatch.ItemCode AND DODTL.BatchNo = ItemBatch.BatchNo WHERE (DO.DocDate >= @StartDate AND DO.DocDate <= @EndDate) AND DODTL.ItemCode IS NOT NULL ";
            sSQL4 += "GROUP BY Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                         "ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, DODTL.DtlKey, DODTL.Location ";
            if (sUDFField3.Length != 0)
                sSQL4 += ", " + sUDFField3;

            try
            {
                aConnection1.Open();
                aCmd2.CommandText = sSQL4;
                aCmd2.Connection = aConnection1;
                // Both bounds are reduced to midnight with .Date and compared inclusively, so a
                // DocDate stored without a time part that equals either bound is included. The
                // parameters must be added before Fill, which runs the command.
                aCmd2.Parameters.AddWithValue("@StartDate", myCriteria.DOFromDate.Date);
                aCmd2.Parameters.AddWithValue("@EndDate", myCriteria.DOToDate.Date);
                SqlDataAdapter aDapter5 = new SqlDataAdapter(aCmd2);
                aDapter5.Fill(this.myImportFromTable);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                aConnection1.Close();
                aConnection1.Dispose();
            }
        }

        /// <summary>
        /// Invoice counterpart of QueryDeliveryOrder, reading IV and IVDTL under InvoiceFilter.
        /// Location is a grouping column taken from each detail line, so the same item invoiced
        /// from two locations yields two rows.
        /// </summary>
        public override void QueryInvoice(ImportFromFormCriteria myCriteria)
        {
            SqlConnection aConnection1 = new SqlConnection(this.myDBSetting.ConnectionString);
            SearchCriteria aSearchCriteria2 = new SearchCriteria();
            aSearchCriteria2.AddFilter(myCriteria.InvoiceFilter);
            SqlCommand aCmd3 = new SqlCommand();
            aCmd3.Connection = aConnection1;
            string sUDFField4 = getUDFField();
            // An empty filter yields an empty string, in which case no AND clause is added and
            // only the ItemCode test applies.
            string sWhere5 = aSearchCriteria2.BuildSQL(aCmd3);
            if (sWhere5.Length != 0)
                sWhere5 = " " + sWhere5;

            string sSQL6 = "SELECT Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                      "SUM(IVDTL.Qty) AS Qty, ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, IVDTL.DtlKey, IVDTL.Location, 'I' AS Type ";
            if (sUDFField4.Length != 0)
                sSQL6 += ", " + sUDFField4;
            // IVDTL is reached through IV.DocKey, so the filter text can refer to IV header
            // columns as well as to IVDTL, Item, ItemUOM and ItemBatch.
            sSQL6 += " FROM IV LEFT OUTER JOIN IVDTL ON IV.DocKey = IVDTL.Dockey LEFT OUTER JOIN Item ON Item.ItemCode = IVDTL.ItemCode LEFT OUTER JOIN ItemUOM ON IVDTL.ItemCode = ItemUOM.ItemCode AND IVDTL.UOM = ItemUOM.UOM LEFT OUTER JOIN ItemBatch ON IVDTL.ItemCode = ItemBatch.ItemCode AND IVDTL.BatchNo = ItemBatch.BatchNo WHERE IVDTL.ItemCode IS NOT NULL ";
            if (sWhere5.Length > 0)
                sSQL6 += " AND " + sWhere5;
            // Each IVDTL line forms its own group through DtlKey, so the invoice's line structure
            // carries through to the output.
            sSQL6 += "GROUP BY Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                      "ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, IVDTL.DtlKey, IVDTL.Location ";
            if (sUDFField4.Length != 0)
                sSQL6 += ", " + sUDFField4;

            try
            {
                aConnection1.Open();
                aCmd3.CommandText = sSQL6;
                aCmd3.Connection = aConnection1;
                SqlDataAdapter aDapter7 = new SqlDataAdapter(aCmd3);
                // No column in this SELECT names the source document; only DtlKey points back to
                // IVDTL once the rows sit in the shared table.
                aDapter7.Fill(this.myImportFromTable);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                aConnection1.Close();
                aConnection1.Dispose();
            }
        }

        /// <summary>
        /// Selects invoice lines by IV.DocDate between myCriteria.IVFromDate and IVToDate;
        /// InvoiceFilter plays no part in this variant.
        /// </summary>
        public override void QueryInvoiceWithDate(ImportFromFormCriteria myCriteria, DevExpress.XtraEditors.DateEdit fromDate, DevExpress.XtraEditors.DateEdit endDate)
        {
            SqlConnection aConnection1 = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand aCmd2 = new SqlCommand();
            aCmd2.Connection = aConnection1;
            string sUDFField3 = getUDFField();

            string sSQL4 = "SELECT Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                      "SUM(IVDTL.Qty) AS Qty, ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, IVDTL.DtlKey, IVDTL.Location, 'I' AS Type ";
            if (sUDFField3.Length != 0)
                sSQL4 += ", " + sUDFField3;
            // The date condition sits on the header IV, so all lines of one document are kept or
            // dropped together.
            sSQL4 += " FROM IV LEFT OUTER JOIN IVDTL ON IV.DocKey = IVDTL.Dockey LEFT OUTER JOIN Item ON Item.ItemCode = IVDTL.ItemCode LEFT OUTER JOIN ItemUOM ON IVDTL.ItemCode = ItemUOM.ItemCode AND IVDTL.UOM = ItemUOM.UOM LEFT OUTER JOIN ItemBatch ON IVDTL.ItemCode = ItemBatch.ItemCode AND IVDTL.BatchNo = ItemBatch.BatchNo WHERE (IV.DocDate >= @StartDate AND IV.DocDate <= @EndDate) AND IVDTL.ItemCode IS NOT NULL ";
            sSQL4 += "GROUP BY Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                         "ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, IVDTL.DtlKey, IVDTL.Location ";
            if (sUDFField3.Length != 0)
                sSQL4 += ", " + sUDFField3;

            try
            {
                aConnection1.Open();
                aCmd2.CommandText = sSQL4;
                aCmd2.Connection = aConnection1;
                // These names bind to @StartDate and @EndDate in the literal above; renaming one
                // side without the other makes the command fail at Fill.
                aCmd2.Parameters.AddWithValue("@StartDate", myCriteria.IVFromDate.Date);
                aCmd2.Parameters.AddWithValue("@EndDate", myCriteria.IVToDate.Date);
                SqlDataAdapter aDapter5 = new SqlDataAdapter(aCmd2);
                aDapter5.Fill(this.myImportFromTable);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                aConnection1.Close();
                aConnection1.Dispose();
            }
        }

        /// <summary>
        /// Cash-sale version over CS and CSDTL, filtered by CashSaleFilter. Rows carry the same
        /// column names as the other document queries, so they can sit in myImportFromTable beside
        /// delivery-order or invoice rows.
        /// </summary>
        public override void QueryCashSale(ImportFromFormCriteria myCriteria)
        {
            SqlConnection aConnection1 = new SqlConnection(this.myDBSetting.ConnectionString);
            SearchCriteria aSearchCriteria2 = new SearchCriteria();
            aSearchCriteria2.AddFilter(myCriteria.CashSaleFilter);
            SqlCommand aCmd3 = new SqlCommand();
            aCmd3.Connection = aConnection1;
            string sUDFField4 = getUDFField();
            string sWhere5 = aSearchCriteria2.BuildSQL(aCmd3);
            if (sWhere5.Length != 0)
                sWhere5 = " " + sWhere5;

            string sSQL6 = "SELECT Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                      "SUM(CSDTL.Qty) AS Qty, ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, CSDTL.DtlKey, CSDTL.Location, 'I' AS Type ";
            if (sUDFField4.Length != 0)
                sSQL6 += ", " + sUDFField4;
            // Joining ItemUOM on both ItemCode and UOM picks the barcode and prices of the unit
            // actually used on the line, not of every unit the item has.
            sSQL6 += " FROM CS LEFT OUTER JOIN CSDTL ON CS.DocKey = CSDTL.Dockey LEFT OUTER JOIN Item ON Item.ItemCode = CSDTL.ItemCode LEFT OUTER JOIN ItemUOM ON CSDTL.ItemCode = ItemUOM.ItemCode AND CSDTL.UOM = ItemUOM.UOM LEFT OUTER JOIN ItemBatch ON CSDTL.ItemCode = ItemBatch.ItemCode AND CSDTL.BatchNo = ItemBatch.BatchNo WHERE CSDTL.ItemCode IS NOT NULL ";
            if (sWhere5.Length > 0)
                sSQL6 += " AND " + sWhere5;
            // CSDTL.Location is grouped along with DtlKey. Both come from the same line, so it
            // adds no further split, but it has to be listed because it is selected.
            sSQL6 += "GROUP BY Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                      "ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, CSDTL.DtlKey, CSDTL.Location ";
            if (sUDFField4.Length != 0)
                sSQL6 += ", " + sUDFField4;

            try
            {
                aConnection1.Open();
                aCmd3.CommandText = sSQL6;
                aCmd3.Connection = aConnection1;
                SqlDataAdapter aDapter7 = new SqlDataAdapter(aCmd3);
                aDapter7.Fill(this.myImportFromTable);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                aConnection1.Close();
                aConnection1.Dispose();
            }
        }

        /// <summary>
        /// Selects cash-sale lines by CS.DocDate within myCriteria.CSFromDate and CSToDate, with
        /// the same columns and grouping as QueryCashSale.
        /// </summary>
        public override void QueryCashSaleWithDate(ImportFromFormCriteria myCriteria, DevExpress.XtraEditors.DateEdit fromDate, DevExpress.XtraEditors.DateEdit endDate)
        {
            SqlConnection aConnection1 = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand aCmd2 = new SqlCommand();
            aCmd2.Connection = aConnection1;
            string sUDFField3 = getUDFField();

            string sSQL4 = "SELECT Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                      "SUM(CSDTL.Qty) AS Qty, ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, CSDTL.DtlKey, CSDTL.Location, 'I' AS Type ";
            if (sUDFField3.Length != 0)
                sSQL4 += ", " + sUDFField3;
            // No user filter is appended after this literal, so a range that matches no CS
            // documents simply leaves myImportFromTable unchanged.
            sSQL4 += " FROM CS LEFT OUTER JOIN CSDTL ON CS.DocKey = CSDTL.Dockey LEFT OUTER JOIN Item ON Item.ItemCode = CSDTL.ItemCode LEFT OUTER JOIN ItemUOM ON CSDTL.ItemCode = ItemUOM.ItemCode AND CSDTL.UOM = ItemUOM.UOM LEFT OUTER JOIN ItemBatch ON CSDTL.ItemCode = ItemBatch.ItemCode AND CSDTL.BatchNo = ItemBatch.BatchNo WHERE (CS.DocDate >= @StartDate AND CS.DocDate <= @EndDate) AND CSDTL.ItemCode IS NOT NULL ";
            sSQL4 += "GROUP BY Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                         "ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, CSDTL.DtlKey, CSDTL.Location ";
            if (sUDFField3.Length != 0)
                sSQL4 += ", " + sUDFField3;

            try
            {
                aConnection1.Open();
                aCmd2.CommandText = sSQL4;
                aCmd2.Connection = aConnection1;
                // CSFromDate and CSToDate are read through .Date, so any time either value holds
                // is discarded before binding.
                aCmd2.Parameters.AddWithValue("@StartDate", myCriteria.CSFromDate.Date);
                aCmd2.Parameters.AddWithValue("@EndDate", myCriteria.CSToDate.Date);
                SqlDataAdapter aDapter5 = new SqlDataAdapter(aCmd2);
                aDapter5.Fill(this.myImportFromTable);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                aConnection1.Close();
                aConnection1.Dispose();
            }
        }

        /// <summary>
        /// Lists items straight from Item with no document behind them: Qty is fixed at 1, and
        /// Location is the current user's main location, bound as a parameter. ItemUOM and
        /// ItemBatch are joined on ItemCode only, so an item with two UOMs and three batches yields
        /// six rows. An item without batches yields one row per UOM with a NULL BatchNo. There is
        /// no GROUP BY and no DtlKey column.
        /// </summary>
        public override void QueryItem(ImportFromFormCriteria myCriteria)
        {
            SqlConnection aConnection1 = new SqlConnection(this.myDBSetting.ConnectionString);
            SearchCriteria aSearchCriteria2 = new SearchCriteria();
            aSearchCriteria2.AddFilter(myCriteria.ItemFilter);
            SqlCommand aCmd3 = new SqlCommand();
            aCmd3.Connection = aConnection1;
            // MainLocation is read once here and used for every returned row.
            UserAuthentication aUserAuth4 = UserAuthentication.GetOrCreate(this.myDBSetting);
            string sLocationField6 = "";
            string theLocation = aUserAuth4.MainLocation;
            // Selecting a parameter as a column puts the same value on every row; this string is
            // assigned just above, so Location is part of this query's SELECT.
            sLocationField6 = "@MainLocation AS Location ";
            string sUDFField7 = getUDFField();
            string sWhere8 = aSearchCriteria2.BuildSQL(aCmd3);
            if (sWhere8.Length != 0)
                sWhere8 = " " + sWhere8;

            // Item is the driving table, so an item without any ItemUOM row still appears once,
            // with NULL UOM, BarCode and prices.
            string sJoin = "LEFT OUTER JOIN ItemUOM ON Item.ItemCode = ItemUOM.ItemCode LEFT OUTER JOIN ItemBatch ON Item.ItemCode = ItemBatch.ItemCode ";
            string sSQL9 = "";
            sSQL9 = "SELECT Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " + "1 AS Qty, ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, 'I' AS Type ";

            if (sLocationField6.Length != 0)
                sSQL9 = sSQL9 + ", " + sLocationField6;
            if (sUDFField7.Length != 0)
                sSQL9 = sSQL9 + ", " + sUDFField7;

            sSQL9 = sSQL9 + " FROM Item " + sJoin;

            // Unlike the document queries, this one has no fixed condition, so without a filter
            // every item is returned. When a filter is present, its text goes straight after
            // WHERE.
            if (sWhere8.Length > 0)
                sSQL9 = sSQL9 + "WHERE " + sWhere8;

            try
            {
                aConnection1.Open();
                aCmd3.CommandText = sSQL9;
                aCmd3.Connection = aConnection1;
                // The null-coalescing keeps the parameter's value non-null, because SqlClient
                // treats a parameter whose value is null as not supplied and rejects the command.
                // With an empty MainLocation, every row's Location is an empty string.
                aCmd3.Parameters.AddWithValue("@MainLocation", theLocation ?? "");
                SqlDataAdapter aDapter10 = new SqlDataAdapter(aCmd3);
                aDapter10.Fill(this.myImportFromTable);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                aConnection1.Close();
                aConnection1.Dispose();
            }
        }


        /// <summary>
        /// Adds one row per package under ItemPackageFilter, marked 'P', with PackageCode as
        /// ItemCode, Package.BarCode, and UnitPrice as Price. Item-only columns are NULL or zero so
        /// the names still line up with item rows. PackageDTL, Item and ItemUOM are joined so the
        /// filter and the UDF columns can refer to the package's items. DISTINCT then folds the
        /// repeated package rows these joins produce back into one.
        /// </summary>
        public override void QueryItemPackage(ImportFromFormCriteria myCriteria)
        {
            SqlConnection aConnection1 = new SqlConnection(this.myDBSetting.ConnectionString);
            SearchCriteria aSearchCriteria2 = new SearchCriteria();
            aSearchCriteria2.AddFilter(myCriteria.ItemPackageFilter);
            SqlCommand aCmd3 = new SqlCommand();
            aCmd3.Connection = aConnection1;
            string sUDFField4 = getUDFField();
            string sWhere5 = aSearchCriteria2.BuildSQL(aCmd3);
            if (sWhere5.Length != 0)
                sWhere5 = " " + sWhere5;

            string sSQL6 = "";
            // UOM is an empty string rather than NULL, while Desc2, ItemType, ItemGroup, BatchNo
            // and Location are NULL; code reading these rows has to allow for both.
            sSQL6 = "SELECT DISTINCT Package.PackageCode AS ItemCode, Package.Description, NULL AS Desc2, NULL AS ItemType, NULL AS ItemGroup, '' AS UOM, " +
                                                   "Package.BarCode, NULL AS BatchNo, 1 AS Qty, Package.UnitPrice AS Price, 0 AS Price2, 0 AS Cost, NULL AS Location, 'P' AS Type";
            // Adding UDF columns reaches into the joined Item and ItemUOM rows, so a package whose
            // items differ in those values is returned once per distinct combination instead of
            // once.
            if (sUDFField4.Length != 0)
                sSQL6 += ", " + sUDFField4;
            sSQL6 += " FROM Package LEFT OUTER JOIN PackageDTL ON Package.DocKey = PackageDTL.DocKey LEFT OUTER JOIN Item on item.ItemCode = PackageDTL.ItemCode LEFT OUTER JOIN ItemUOM ON Item.ItemCode = ItemUOM.ItemCode ";
            // There is no fixed condition, so with an empty filter every package appears; the
            // filter goes straight after WHERE.
            if (sWhere5.Length > 0)
                sSQL6 += "WHERE " + sWhere5;

            try
            {
                aConnection1.Open();
                aCmd3.CommandText = sSQL6;
                aCmd3.Connection = aConnection1;
                SqlDataAdapter aDapter7 = new SqlDataAdapter(aCmd3);
                aDapter7.Fill(this.myImportFromTable);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                aConnection1.Close();
                aConnection1.Dispose();
            }
        }

        /// <summary>
        /// Goods-receive lines from GR and GRDTL under GoodsReceiveNoteFilter, in the same shape as
        /// the other document queries. Price, Price2 and Cost come from ItemUOM, not from the GRDTL
        /// line, so each row shows the unit's stored prices.
        /// </summary>
        public override void QueryGoodsReceiveNote(ImportFromFormCriteria myCriteria)
        {
            SqlConnection aConnection1 = new SqlConnection(this.myDBSetting.ConnectionString);
            SearchCriteria aSearchCriteria2 = new SearchCriteria();
            aSearchCriteria2.AddFilter(myCriteria.GoodsReceiveNoteFilter);
            SqlCommand aCmd3 = new SqlCommand();
            aCmd3.Connection = aConnection1;
            string sUDFField4 = getUDFField();
            string sWhere5 = aSearchCriteria2.BuildSQL(aCmd3);
            if (sWhere5.Length != 0)
                sWhere5 = " " + sWhere5;

            string sSQL6 = "SELECT Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                      "SUM(GRDTL.Qty) AS Qty, ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost," +
                                                      "GRDTL.DtlKey, GRDTL.Location, 'I' AS Type ";
            if (sUDFField4.Length != 0)
                sSQL6 += ", " + sUDFField4;
            // A line whose item code has no Item row still passes, since only GRDTL.ItemCode is
            // tested; its Item columns, ItemCode included, come back NULL.
            sSQL6 += " FROM GR LEFT OUTER JOIN GRDTL ON GR.DocKey = GRDTL.Dockey LEFT OUTER JOIN Item ON Item.ItemCode = GRDTL.ItemCode LEFT OUTER JOIN ItemUOM ON GRDTL.ItemCode = ItemUOM.ItemCode AND GRDTL.UOM = ItemUOM.UOM LEFT OUTER JOIN ItemBatch ON GRDTL.ItemCode = ItemBatch.ItemCode AND GRDTL.BatchNo = ItemBatch.BatchNo WHERE GRDTL.ItemCode IS NOT NULL ";
            if (sWhere5.Length > 0)
                sSQL6 += " AND " + sWhere5;
            // Keep this list in step with the SELECT. Removing DtlKey here would merge lines
            // sharing item, UOM, batch, prices and location into one summed row.
            sSQL6 += "GROUP BY Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                      "ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, GRDTL.DtlKey, GRDTL.Location ";
            if (sUDFField4.Length != 0)
                sSQL6 += ", " + sUDFField4;

            try
            {
                aConnection1.Open();
                aCmd3.CommandText = sSQL6;
                aCmd3.Connection = aConnection1;
                SqlDataAdapter aDapter7 = new SqlDataAdapter(aCmd3);
                aDapter7.Fill(this.myImportFromTable);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                aConnection1.Close();
                aConnection1.Dispose();
            }
        }

        /// <summary>
        /// Selects goods-receive lines by GR.DocDate within myCriteria.GRFromDate and GRToDate; the
        /// output matches QueryGoodsReceiveNote.
        /// </summary>
        public override void QueryGoodsReceiveNoteWithDate(ImportFromFormCriteria myCriteria, DevExpress.XtraEditors.DateEdit fromDate, DevExpress.XtraEditors.DateEdit endDate)
        {
            SqlConnection aConnection1 = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand aCmd2 = new SqlCommand();
            aCmd2.Connection = aConnection1;
            string sUDFField3 = getUDFField();

            string sSQL4 = "SELECT Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                      "SUM(GRDTL.Qty) AS Qty, ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, " +
                                                      "GRDTL.DtlKey, GRDTL.Location, 'I' AS Type ";
            if (sUDFField3.Length != 0)
                sSQL4 += ", " + sUDFField3;
            sSQL4 += " FROM GR LEFT OUTER JOIN GRDTL ON GR.DocKey = GRDTL.Dockey LEFT OUTER JOIN Item ON Item.ItemCode = GRDTL.ItemCode LEFT OUTER JOIN ItemUOM ON GRDTL.ItemCode = ItemUOM.ItemCode AND GRDTL.UOM = ItemUOM.UOM LEFT OUTER JOIN ItemBatch ON GRDTL.ItemCode = ItemBatch.ItemCode AND GRDTL.BatchNo = ItemBatch.BatchNo WHERE (GR.DocDate >= @StartDate AND GR.DocDate <= @EndDate) AND GRDTL.ItemCode IS NOT NULL ";
            sSQL4 += "GROUP BY Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                         "ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, GRDTL.DtlKey, GRDTL.Location ";
            if (sUDFField3.Length != 0)
                sSQL4 += ", " + sUDFField3;

            try
            {
                aConnection1.Open();
                aCmd2.CommandText = sSQL4;
                aCmd2.Connection = aConnection1;
                // A from-date later than the to-date matches no documents and adds no rows; no
                // check rejects such a range before the query runs.
                aCmd2.Parameters.AddWithValue("@StartDate", myCriteria.GRFromDate.Date);
                aCmd2.Parameters.AddWithValue("@EndDate", myCriteria.GRToDate.Date);
                SqlDataAdapter aDapter5 = new SqlDataAdapter(aCmd2);
                aDapter5.Fill(this.myImportFromTable);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                aConnection1.Close();
                aConnection1.Dispose();
            }
        }

        /// <summary>
        /// Purchase-invoice lines from PI and PIDTL under PurchaseInvoiceFilter. Qty is the line's
        /// own quantity summed within its DtlKey group, and Location is that line's location.
        /// </summary>
        public override void QueryPurchaseInvoice(ImportFromFormCriteria myCriteria)
        {
            SqlConnection aConnection1 = new SqlConnection(this.myDBSetting.ConnectionString);
            SearchCriteria aSearchCriteria2 = new SearchCriteria();
            aSearchCriteria2.AddFilter(myCriteria.PurchaseInvoiceFilter);
            SqlCommand aCmd3 = new SqlCommand();
            aCmd3.Connection = aConnection1;
            string sUDFField4 = getUDFField();
            string sWhere5 = aSearchCriteria2.BuildSQL(aCmd3);
            if (sWhere5.Length != 0)
                sWhere5 = " " + sWhere5;

            string sSQL6 = "SELECT Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                      "SUM(PIDTL.Qty) AS Qty, ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, " +
                                                      "PIDTL.DtlKey, PIDTL.Location, 'I' AS Type ";
            if (sUDFField4.Length != 0)
                sSQL6 += ", " + sUDFField4;
            // ItemBatch is joined on ItemCode and BatchNo together, so a line without a batch
            // number finds no batch row, and BatchNo comes back NULL.
            sSQL6 += " FROM PI LEFT OUTER JOIN PIDTL ON PI.DocKey = PIDTL.Dockey LEFT OUTER JOIN Item ON Item.ItemCode = PIDTL.ItemCode LEFT OUTER JOIN ItemUOM ON PIDTL.ItemCode = ItemUOM.ItemCode AND PIDTL.UOM = ItemUOM.UOM LEFT OUTER JOIN ItemBatch ON PIDTL.ItemCode = ItemBatch.ItemCode AND PIDTL.BatchNo = ItemBatch.BatchNo WHERE PIDTL.ItemCode IS NOT NULL ";
            if (sWhere5.Length > 0)
                sSQL6 += " AND " + sWhere5;
            sSQL6 += "GROUP BY Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                      "ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, PIDTL.DtlKey, PIDTL.Location ";
            if (sUDFField4.Length != 0)
                sSQL6 += ", " + sUDFField4;

            try
            {
                aConnection1.Open();
                aCmd3.CommandText = sSQL6;
                aCmd3.Connection = aConnection1;
                SqlDataAdapter aDapter7 = new SqlDataAdapter(aCmd3);
                aDapter7.Fill(this.myImportFromTable);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                aConnection1.Close();
                aConnection1.Dispose();
            }
        }

        /// <summary>
        /// Selects purchase-invoice lines by PI.DocDate within myCriteria.PIFromDate and PIToDate;
        /// PurchaseInvoiceFilter is not applied.
        /// </summary>
        public override void QueryPurchaseInvoiceWithDate(ImportFromFormCriteria myCriteria, DevExpress.XtraEditors.DateEdit fromDate, DevExpress.XtraEditors.DateEdit endDate)
        {
            SqlConnection aConnection1 = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand aCmd2 = new SqlCommand();
            aCmd2.Connection = aConnection1;
            string sUDFField3 = getUDFField();

            string sSQL4 = "SELECT Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                      "SUM(PIDTL.Qty) AS Qty, ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, " +
                                                      "PIDTL.DtlKey, PIDTL.Location, 'I' AS Type ";
            if (sUDFField3.Length != 0)
                sSQL4 += ", " + sUDFField3;
            sSQL4 += " FROM PI LEFT OUTER JOIN PIDTL ON PI.DocKey = PIDTL.Dockey LEFT OUTER JOIN Item ON Item.ItemCode = PIDTL.ItemCode LEFT OUTER JOIN ItemUOM ON PIDTL.ItemCode = ItemUOM.ItemCode AND PIDTL.UOM = ItemUOM.UOM LEFT OUTER JOIN ItemBatch ON PIDTL.ItemCode = ItemBatch.ItemCode AND PIDTL.BatchNo = ItemBatch.BatchNo WHERE (PI.DocDate >= @StartDate AND PI.DocDate <= @EndDate) AND PIDTL.ItemCode IS NOT NULL ";
            sSQL4 += "GROUP BY Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                         "ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, PIDTL.DtlKey, PIDTL.Location ";
            if (sUDFField3.Length != 0)
                sSQL4 += ", " + sUDFField3;

            try
            {
                aConnection1.Open();
                aCmd2.CommandText = sSQL4;
                aCmd2.Connection = aConnection1;
                // Each call builds a new command, so these two parameters never collide with ones
                // from an earlier query.
                aCmd2.Parameters.AddWithValue("@StartDate", myCriteria.PIFromDate.Date);
                aCmd2.Parameters.AddWithValue("@EndDate", myCriteria.PIToDate.Date);
                SqlDataAdapter aDapter5 = new SqlDataAdapter(aCmd2);
                aDapter5.Fill(this.myImportFromTable);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                aConnection1.Close();
                aConnection1.Dispose();
            }
        }

        /// <summary>
        /// Cash-purchase lines from CP and CPDTL under CashPurchaseFilter, shaped and grouped like
        /// the other document queries so the rows can be mixed in myImportFromTable.
        /// </summary>
        public override void QueryCashPurchase(ImportFromFormCriteria myCriteria)
        {
            SqlConnection aConnection1 = new SqlConnection(this.myDBSetting.ConnectionString);
            SearchCriteria aSearchCriteria2 = new SearchCriteria();
            aSearchCriteria2.AddFilter(myCriteria.CashPurchaseFilter);
            SqlCommand aCmd3 = new SqlCommand();
            aCmd3.Connection = aConnection1;
            string sUDFField4 = getUDFField();
            string sWhere5 = aSearchCriteria2.BuildSQL(aCmd3);
            if (sWhere5.Length != 0)
                sWhere5 = " " + sWhere5;

            string sSQL6 = "SELECT Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                      "SUM(CPDTL.Qty) AS Qty, ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, " +
                                                      "CPDTL.DtlKey, CPDTL.Location, 'I' AS Type ";
            if (sUDFField4.Length != 0)
                sSQL6 += ", " + sUDFField4;
            // A CP header reaches the result only through its lines, because the ItemCode test on
            // CPDTL removes headers that have none. The filter can still name header columns,
            // since CP is in the FROM.
            sSQL6 += " FROM CP LEFT OUTER JOIN CPDTL ON CP.DocKey = CPDTL.Dockey LEFT OUTER JOIN Item ON Item.ItemCode = CPDTL.ItemCode LEFT OUTER JOIN ItemUOM ON CPDTL.ItemCode = ItemUOM.ItemCode AND CPDTL.UOM = ItemUOM.UOM LEFT OUTER JOIN ItemBatch ON CPDTL.ItemCode = ItemBatch.ItemCode AND CPDTL.BatchNo = ItemBatch.BatchNo WHERE CPDTL.ItemCode IS NOT NULL ";
            if (sWhere5.Length > 0)
                sSQL6 += " AND " + sWhere5;
            sSQL6 += "GROUP BY Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                      "ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, CPDTL.DtlKey, CPDTL.Location ";
            if (sUDFField4.Length != 0)
                sSQL6 += ", " + sUDFField4;

            try
            {
                aConnection1.Open();
                aCmd3.CommandText = sSQL6;
                aCmd3.Connection = aConnection1;
                SqlDataAdapter aDapter7 = new SqlDataAdapter(aCmd3);
                // If myImportFromTable already has columns from an earlier fill, result columns
                // are matched to them by name, and a UDF column not yet present is added under the
                // default Fill settings.
                aDapter7.Fill(this.myImportFromTable);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                aConnection1.Close();
                aConnection1.Dispose();
            }
        }

        /// <summary>
        /// Selects cash-purchase lines by CP.DocDate within myCriteria.CPFromDate and CPToDate.
        /// </summary>
        public override void QueryCashPurchaseWithDate(ImportFromFormCriteria myCriteria,DevExpress.XtraEditors.DateEdit fromDate, DevExpress.XtraEditors.DateEdit endDate)
        {
            SqlConnection aConnection1 = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand aCmd2 = new SqlCommand();
            aCmd2.Connection = aConnection1;
            string sUDFField3 = getUDFField();

            string sSQL4 = "SELECT Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                      "SUM(CPDTL.Qty) AS Qty, ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, " +
                                                      "CPDTL.DtlKey, CPDTL.Location, 'I' AS Type ";
            if (sUDFField3.Length != 0)
                sSQL4 += ", " + sUDFField3;
            sSQL4 += " FROM CP LEFT OUTER JOIN CPDTL ON CP.DocKey = CPDTL.Dockey LEFT OUTER JOIN Item ON Item.ItemCode = CPDTL.ItemCode LEFT OUTER JOIN ItemUOM ON CPDTL.ItemCode = ItemUOM.ItemCode AND CPDTL.UOM = ItemUOM.UOM LEFT OUTER JOIN ItemBatch ON CPDTL.ItemCode = ItemBatch.ItemCode AND CPDTL.BatchNo = ItemBatch.BatchNo WHERE (CP.DocDate >= @StartDate AND CP.DocDate <= @EndDate) AND CPDTL.ItemCode IS NOT NULL ";
            sSQL4 += "GROUP BY Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                         "ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, CPDTL.DtlKey, CPDTL.Location ";
            if (sUDFField3.Length != 0)
                sSQL4 += ", " + sUDFField3;

            try
            {
                aConnection1.Open();
                aCmd2.CommandText = sSQL4;
                aCmd2.Connection = aConnection1;
                // Only the criteria's date properties feed the range, so changing the range means
                // setting CPFromDate and CPToDate before this call.
                aCmd2.Parameters.AddWithValue("@StartDate", myCriteria.CPFromDate.Date);
                aCmd2.Parameters.AddWithValue("@EndDate", myCriteria.CPToDate.Date);
                SqlDataAdapter aDapter5 = new SqlDataAdapter(aCmd2);
                aDapter5.Fill(this.myImportFromTable);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                aConnection1.Close();
                aConnection1.Dispose();
            }
        }

        /// <summary>
        /// Purchase-order lines from PO and PODTL under PurchaseOrderFilter, one row per detail
        /// line as in the other document queries.
        /// </summary>
        public override void QueryPurchaseOrder(ImportFromFormCriteria myCriteria)
        {
            SqlConnection aConnection1 = new SqlConnection(this.myDBSetting.ConnectionString);
            SearchCriteria aSearchCriteria2 = new SearchCriteria();
            aSearchCriteria2.AddFilter(myCriteria.PurchaseOrderFilter);
            SqlCommand aCmd3 = new SqlCommand();
            aCmd3.Connection = aConnection1;
            string sUDFField4 = getUDFField();
            string sWhere5 = aSearchCriteria2.BuildSQL(aCmd3);
            if (sWhere5.Length != 0)
                sWhere5 = " " + sWhere5;

            string sSQL6 = "SELECT Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                      "SUM(PODTL.Qty) AS Qty, ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, " +
                                                      "PODTL.DtlKey, PODTL.Location, 'I' AS Type ";
            if (sUDFField4.Length != 0)
                sSQL6 += ", " + sUDFField4;
            // Lines are matched to headers through DocKey = Dockey, and every further join hangs
            // off the PODTL line, so header fields do not influence UOM, batch or price.
            sSQL6 += " FROM PO LEFT OUTER JOIN PODTL ON PO.DocKey = PODTL.Dockey LEFT OUTER JOIN Item ON Item.ItemCode = PODTL.ItemCode LEFT OUTER JOIN ItemUOM ON PODTL.ItemCode = ItemUOM.ItemCode AND PODTL.UOM = ItemUOM.UOM LEFT OUTER JOIN ItemBatch ON PODTL.ItemCode = ItemBatch.ItemCode AND PODTL.BatchNo = ItemBatch.BatchNo WHERE PODTL.ItemCode IS NOT NULL ";
            if (sWhere5.Length > 0)
                sSQL6 += " AND " + sWhere5;
            sSQL6 += "GROUP BY Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                      "ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, PODTL.DtlKey, PODTL.Location ";
            if (sUDFField4.Length != 0)
                sSQL6 += ", " + sUDFField4;

            try
            {
                aConnection1.Open();
                aCmd3.CommandText = sSQL6;
                aCmd3.Connection = aConnection1;
                SqlDataAdapter aDapter7 = new SqlDataAdapter(aCmd3);
                aDapter7.Fill(this.myImportFromTable);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                aConnection1.Close();
                aConnection1.Dispose();
            }
        }

        /// <summary>
        /// Selects purchase-order lines by PO.DocDate within myCriteria.POFromDate and POToDate,
        /// with the same output as QueryPurchaseOrder.
        /// </summary>
        public override void QueryPurchaseOrderWithDate(ImportFromFormCriteria myCriteria, DevExpress.XtraEditors.DateEdit fromDate, DevExpress.XtraEditors.DateEdit endDate)
        {
            SqlConnection aConnection1 = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand aCmd2 = new SqlCommand();
            aCmd2.Connection = aConnection1;
            string sUDFField3 = getUDFField();

            string sSQL4 = "SELECT Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                      "SUM(PODTL.Qty) AS Qty, ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, " +
                                                      "PODTL.DtlKey, PODTL.Location, 'I' AS Type ";
            if (sUDFField3.Length != 0)
                sSQL4 += ", " + sUDFField3;
            sSQL4 += " FROM PO LEFT OUTER JOIN PODTL ON PO.DocKey = PODTL.Dockey LEFT OUTER JOIN Item ON Item.ItemCode = PODTL.ItemCode LEFT OUTER JOIN ItemUOM ON PODTL.ItemCode = ItemUOM.ItemCode AND PODTL.UOM = ItemUOM.UOM LEFT OUTER JOIN ItemBatch ON PODTL.ItemCode = ItemBatch.ItemCode AND PODTL.BatchNo = ItemBatch.BatchNo WHERE (PO.DocDate >= @StartDate AND PO.DocDate <= @EndDate) AND PODTL.ItemCode IS NOT NULL ";
            sSQL4 += "GROUP BY Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                         "ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, PODTL.DtlKey, PODTL.Location ";
            if (sUDFField3.Length != 0)
                sSQL4 += ", " + sUDFField3;

            try
            {
                aConnection1.Open();
                aCmd2.CommandText = sSQL4;
                aCmd2.Connection = aConnection1;
                // Values from .Date carry no time part, so DocDate comparisons run against
                // midnight on both bounds.
                aCmd2.Parameters.AddWithValue("@StartDate", myCriteria.POFromDate.Date);
                aCmd2.Parameters.AddWithValue("@EndDate", myCriteria.POToDate.Date);
                SqlDataAdapter aDapter5 = new SqlDataAdapter(aCmd2);
                aDapter5.Fill(this.myImportFromTable);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                aConnection1.Close();
                aConnection1.Dispose();
            }
        }

        /// <summary>
        /// Stock-receive lines from RCV and RCVDTL under StockReceiveFilter. QuerySerialNo reads
        /// UOM, batch and location back from RCVDTL by DtlKey for serial rows of document code
        /// 'SR'.
        /// </summary>
        public override void QueryStockReceive(ImportFromFormCriteria myCriteria)
        {
            SqlConnection aConnection1 = new SqlConnection(this.myDBSetting.ConnectionString);
            SearchCriteria aSearchCriteria2 = new SearchCriteria();
            aSearchCriteria2.AddFilter(myCriteria.StockReceiveFilter);
            SqlCommand aCmd3 = new SqlCommand();
            aCmd3.Connection = aConnection1;
            string sUDFField4 = getUDFField();
            string sWhere5 = aSearchCriteria2.BuildSQL(aCmd3);
            if (sWhere5.Length != 0)
                sWhere5 = " " + sWhere5;

            string sSQL6 = "SELECT Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                      "SUM(RCVDTL.Qty) AS Qty, ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, " +
                                                      "RCVDTL.DtlKey, RCVDTL.Location, 'I' AS Type ";
            if (sUDFField4.Length != 0)
                sSQL6 += ", " + sUDFField4;
            // RCVDTL.Location is the line's own location, unlike the transfer queries, which take
            // location from the header.
            sSQL6 += " FROM RCV LEFT OUTER JOIN RCVDTL ON RCV.DocKey = RCVDTL.Dockey LEFT OUTER JOIN Item ON Item.ItemCode = RCVDTL.ItemCode LEFT OUTER JOIN ItemUOM ON RCVDTL.ItemCode = ItemUOM.ItemCode AND RCVDTL.UOM = ItemUOM.UOM LEFT OUTER JOIN ItemBatch ON RCVDTL.ItemCode = ItemBatch.ItemCode AND RCVDTL.BatchNo = ItemBatch.BatchNo WHERE RCVDTL.ItemCode IS NOT NULL ";
            if (sWhere5.Length > 0)
                sSQL6 += " AND " + sWhere5;
            sSQL6 += "GROUP BY Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                      "ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, RCVDTL.DtlKey, RCVDTL.Location ";
            if (sUDFField4.Length != 0)
                sSQL6 += ", " + sUDFField4;

            try
            {
                aConnection1.Open();
                aCmd3.CommandText = sSQL6;
                aCmd3.Connection = aConnection1;
                SqlDataAdapter aDapter7 = new SqlDataAdapter(aCmd3);
                aDapter7.Fill(this.myImportFromTable);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                aConnection1.Close();
                aConnection1.Dispose();
            }
        }

        /// <summary>
        /// Selects stock-receive lines by RCV.DocDate within myCriteria.SRFromDate and SRToDate;
        /// the criteria properties use the SR prefix while the tables use RCV.
        /// </summary>
        public override void QueryStockReceiveWithDate(ImportFromFormCriteria myCriteria, DevExpress.XtraEditors.DateEdit fromDate, DevExpress.XtraEditors.DateEdit endDate)
        {
            SqlConnection aConnection1 = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand aCmd2 = new SqlCommand();
            aCmd2.Connection = aConnection1;
            string sUDFField3 = getUDFField();

            string sSQL4 = "SELECT Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                      "SUM(RCVDTL.Qty) AS Qty, ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, " +
                                                      "RCVDTL.DtlKey, RCVDTL.Location, 'I' AS Type ";
            if (sUDFField3.Length != 0)
                sSQL4 += ", " + sUDFField3;
            sSQL4 += " FROM RCV LEFT OUTER JOIN RCVDTL ON RCV.DocKey = RCVDTL.Dockey LEFT OUTER JOIN Item ON Item.ItemCode = RCVDTL.ItemCode LEFT OUTER JOIN ItemUOM ON RCVDTL.ItemCode = ItemUOM.ItemCode AND RCVDTL.UOM = ItemUOM.UOM LEFT OUTER JOIN ItemBatch ON RCVDTL.ItemCode = ItemBatch.ItemCode AND RCVDTL.BatchNo = ItemBatch.BatchNo WHERE (RCV.DocDate >= @StartDate AND RCV.DocDate <= @EndDate) AND RCVDTL.ItemCode IS NOT NULL ";
            sSQL4 += "GROUP BY Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                         "ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, RCVDTL.DtlKey, RCVDTL.Location ";
            if (sUDFField3.Length != 0)
                sSQL4 += ", " + sUDFField3;

            try
            {
                aConnection1.Open();
                aCmd2.CommandText = sSQL4;
                aCmd2.Connection = aConnection1;
                // The SR-prefixed criteria dates feed the RCV query, and the parameter names are
                // the same as in every other date variant.
                aCmd2.Parameters.AddWithValue("@StartDate", myCriteria.SRFromDate.Date);
                aCmd2.Parameters.AddWithValue("@EndDate", myCriteria.SRToDate.Date);
                SqlDataAdapter aDapter5 = new SqlDataAdapter(aCmd2);
                aDapter5.Fill(this.myImportFromTable);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                aConnection1.Close();
                aConnection1.Dispose();
            }
        }

        /// <summary>
        /// Stock-transfer lines from XFER and XFERDTL under StockTransferFilter. Unlike the other
        /// document queries, Location is the header's ToLocation, so every line of one transfer
        /// gets the same location.
        /// </summary>
        public override void QueryStockTransfer(ImportFromFormCriteria myCriteria)
        {
            SqlConnection aConnection1 = new SqlConnection(this.myDBSetting.ConnectionString);
            SearchCriteria aSearchCriteria2 = new SearchCriteria();
            aSearchCriteria2.AddFilter(myCriteria.StockTransferFilter);
            SqlCommand aCmd3 = new SqlCommand();
            aCmd3.Connection = aConnection1;
            string sUDFField4 = getUDFField();
            string sWhere5 = aSearchCriteria2.BuildSQL(aCmd3);
            if (sWhere5.Length != 0)
                sWhere5 = " " + sWhere5;

            // Aliasing ToLocation as Location keeps the column name shared with the other queries,
            // so transfer rows fill the same Location column.
            string sSQL6 = "SELECT Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                      "SUM(XFERDTL.Qty) AS Qty, ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, " +
                                                      "XFERDTL.DtlKey, XFER.ToLocation AS Location, 'I' AS Type ";
            if (sUDFField4.Length != 0)
                sSQL6 += ", " + sUDFField4;
            sSQL6 += " FROM XFER LEFT OUTER JOIN XFERDTL ON XFER.DocKey = XFERDTL.Dockey LEFT OUTER JOIN Item ON Item.ItemCode = XFERDTL.ItemCode LEFT OUTER JOIN ItemUOM ON XFERDTL.ItemCode = ItemUOM.ItemCode AND XFERDTL.UOM = ItemUOM.UOM LEFT OUTER JOIN ItemBatch ON XFERDTL.ItemCode = ItemBatch.ItemCode AND XFERDTL.BatchNo = ItemBatch.BatchNo WHERE XFERDTL.ItemCode IS NOT NULL ";
            if (sWhere5.Length > 0)
                sSQL6 += " AND " + sWhere5;
            // GROUP BY names XFER.ToLocation, the expression behind the alias, because SQL Server
            // does not accept SELECT aliases in GROUP BY.
            sSQL6 += "GROUP BY Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                      "ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, XFERDTL.DtlKey, XFER.ToLocation ";
            if (sUDFField4.Length != 0)
                sSQL6 += ", " + sUDFField4;

            try
            {
                aConnection1.Open();
                aCmd3.CommandText = sSQL6;
                aCmd3.Connection = aConnection1;
                SqlDataAdapter aDapter7 = new SqlDataAdapter(aCmd3);
                aDapter7.Fill(this.myImportFromTable);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                aConnection1.Close();
                aConnection1.Dispose();
            }
        }

        /// <summary>
        /// Selects stock-transfer lines by XFER.DocDate within myCriteria.STFromDate and STToDate,
        /// with ToLocation as Location as in QueryStockTransfer.
        /// </summary>
        public override void QueryStockTransferWithDate(ImportFromFormCriteria myCriteria,DevExpress.XtraEditors.DateEdit fromDate, DevExpress.XtraEditors.DateEdit endDate)
        {
            SqlConnection aConnection1 = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand aCmd2 = new SqlCommand();
            aCmd2.Connection = aConnection1;
            string sUDFField3 = getUDFField();

            string sSQL4 = "SELECT Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                      "SUM(XFERDTL.Qty) AS Qty, ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, " +
                                                      "XFERDTL.DtlKey, XFER.ToLocation AS Location, 'I' AS Type ";
            if (sUDFField3.Length != 0)
                sSQL4 += ", " + sUDFField3;
            sSQL4 += " FROM XFER LEFT OUTER JOIN XFERDTL ON XFER.DocKey = XFERDTL.Dockey LEFT OUTER JOIN Item ON Item.ItemCode = XFERDTL.ItemCode LEFT OUTER JOIN ItemUOM ON XFERDTL.ItemCode = ItemUOM.ItemCode AND XFERDTL.UOM = ItemUOM.UOM LEFT OUTER JOIN ItemBatch ON XFERDTL.ItemCode = ItemBatch.ItemCode AND XFERDTL.BatchNo = ItemBatch.BatchNo WHERE (XFER.DocDate >= @StartDate AND XFER.DocDate <= @EndDate) AND XFERDTL.ItemCode IS NOT NULL ";
            sSQL4 += "GROUP BY Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, ItemBatch.BatchNo, " +
                                                         "ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, XFERDTL.DtlKey, XFER.ToLocation ";
            if (sUDFField3.Length != 0)
                sSQL4 += ", " + sUDFField3;

            try
            {
                aConnection1.Open();
                aCmd2.CommandText = sSQL4;
                aCmd2.Connection = aConnection1;
                // The ST-prefixed criteria dates feed the XFER query, matching the 'ST' code that
                // QuerySerialNo uses for XFER.
                aCmd2.Parameters.AddWithValue("@StartDate", myCriteria.STFromDate.Date);
                aCmd2.Parameters.AddWithValue("@EndDate", myCriteria.STToDate.Date);
                SqlDataAdapter aDapter5 = new SqlDataAdapter(aCmd2);
                aDapter5.Fill(this.myImportFromTable);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                aConnection1.Close();
                aConnection1.Dispose();
            }
        }

        /// <summary>
        /// Replaces myImportFromDetailTable with the SerialNoTrans rows whose DtlKey is in
        /// myCriteria. It adds UOM, BatchNo and Location, looked up from the detail or header table
        /// named by each row's DocType. myImportDoc is a comma-separated list of table prefixes
        /// such as DO,IV,RCV; without it, the three extra columns are all NULL.
        /// </summary>
        public override void QuerySerialNo(long[] myCriteria, string myImportDoc)
        {
            // A new DataTable is created on every call, so serial rows from a previous call are
            // discarded rather than merged.
            myImportFromDetailTable = new DataTable();

            string sDoc = "";
            // These defaults leave the columns present but NULL when no document list is given, so
            // the result has the same column names either way.
            string extraUOM = ", NULL AS UOM";
            string extraBatchNo = ", NULL AS BatchNo";
            string extraLoc = ", NULL AS Location";
            if (myImportDoc.Length != 0)
            {
                string[] arrDoc = myImportDoc.Split(new char[] { ',' });
                if (arrDoc.Length != 0)
                {
                    extraUOM = ", CASE A.DocType ";
                    extraBatchNo = ", CASE A.DocType ";
                    extraLoc = ", CASE A.DocType ";
                    // Tokens are compared as written, without trimming, so the list must contain
                    // no spaces for RCV and XFER to be mapped to their codes.
                    foreach (string sTrans in arrDoc)
                    {
                        // The DocType codes matched here equal the table prefix, except that RCV
                        // is matched as 'SR' and XFER as 'ST'. sDoc holds the code placed in WHEN,
                        // and sTrans the table the value is read from.
                        if (sTrans == "RCV")
                            sDoc = "SR";
                        else if (sTrans == "XFER")
                            sDoc = "ST";
                        else
                            sDoc = sTrans;

                        // For DO, this adds WHEN 'DO' THEN (Select UOM From DODTL Where
                        // DtlKey=A.DtlKey), with matching branches for BatchNo and Location. Each
                        // subquery is used as a scalar, so it must return at most one row per
                        // DtlKey.
                        extraUOM = extraUOM + string.Format("WHEN '{0}' THEN (Select UOM From {1}DTL Where DtlKey=A.DtlKey) ", sDoc, sTrans);
                        extraBatchNo = extraBatchNo + string.Format("WHEN '{0}' THEN (Select BatchNo From {1}DTL Where DtlKey=A.DtlKey) ", sDoc, sTrans);
                        // XFER has a location only on its header, so that branch reads ToLocation
                        // from XFER by A.DocKey rather than from XFERDTL by DtlKey, matching the
                        // transfer queries above.
                        if (sTrans == "XFER")
                            extraLoc = extraLoc + string.Format("WHEN '{0}' THEN (Select ToLocation From {1} Where DocKey=A.DocKey) ", sDoc, sTrans);
                        else
                            extraLoc = extraLoc + string.Format("WHEN '{0}' THEN (Select Location From {1}DTL Where DtlKey=A.DtlKey) ", sDoc, sTrans);
                    }
                    // Each CASE is closed and aliased; a DocType not in the list falls through
                    // every WHEN and yields NULL.
                    extraUOM = extraUOM + "END AS UOM";
                    extraBatchNo = extraBatchNo + "END AS BatchNo";
                    extraLoc = extraLoc + "END AS Location";
                }
            }

            // A.* keeps every SerialNoTrans column, the three CASE columns follow it, and the key
            // list goes in through the single ? placeholder.
            string sSQL = string.Format("SELECT A.* {0} {1} {2} FROM SerialNoTrans A WHERE A.DtlKey IN(SELECT * FROM LIST(?))", extraUOM, extraBatchNo, extraLoc);
            // The long array is flattened into one comma-separated string, passed as the only
            // query argument.
            string strDtlKey = StringHelper.IListToCommaString(myCriteria);
            this.myDBSetting.LoadDataTable(this.myImportFromDetailTable, sSQL, false, new object[] { strDtlKey });

        }

        /// <summary>
        /// For each row in aRow, reads the JSON in its Data column as a DataSet of seven update
        /// tables. For every entry flagged ToBeUpdate, it looks up the item and UOM in Item and
        /// ItemUOM, overwrites Price with the new price, and imports the row into myImportFromTable
        /// with Type 'G'. Entries whose item and UOM are not found are skipped. Each update table
        /// must exist in the DataSet and carry ItemCode, UOM and a non-null ToBeUpdate.
        /// </summary>
        public override void QueryGlobalPriceChange(System.Data.DataRow[] aRow)
        {
            string sUDFField1 = getUDFField();

            // Columns mirror the document queries by name, with BatchNo, DtlKey and Location NULL
            // and Qty 1. There is no GROUP BY, so UDF columns are added only to the SELECT.
            string sSQL2 = "SELECT Item.ItemCode, Item.Description, Item.Desc2, Item.ItemType, Item.ItemGroup, ItemUOM.UOM, ItemUOM.BarCode, null aS BatchNo, " +
                                                         "1 AS Qty, ItemUOM.Price, ItemUOM.Price2, ItemUOM.Cost, null AS DtlKey, null AS Location, 'G' AS Type ";
            if (sUDFField1.Length != 0)
                sSQL2 += ", " + sUDFField1;
            // The WHERE clause is appended later for each update table, so this text must end
            // without one.
            sSQL2 += " FROM Item LEFT OUTER JOIN ItemUOM ON Item.ItemCode=ItemUOM.ItemCode ";

            // ImportRow copies values only into columns the target already has. When no earlier
            // Query has shaped myImportFromTable, its schema is therefore loaded from this same
            // SELECT first; an existing schema is kept as is.
            if (this.myImportFromTable.Columns.Count == 0)
            {
                this.myDBSetting.LoadSchema(this.myImportFromTable, sSQL2);
            }
            foreach (DataRow dr in aRow)
            {
                // Data holds a JSON-serialized DataSet that Newtonsoft.Json rebuilds with its
                // table names, and the names used below must match those in the JSON.
                DataSet ds = Newtonsoft.Json.JsonConvert.DeserializeObject<DataSet>(dr["Data"].ToString());
                // Field<bool> throws on a DBNull ToBeUpdate, so every entry must carry true or
                // false; entries set to false are ignored entirely.
                var itemQuery = ds.Tables["UpdateGlobalPriceChangeTable"].AsEnumerable().Where(r => r.Field<bool>("ToBeUpdate"));
                List<string> itemCodes = itemQuery.Select(r => r.Field<string>("ItemCode")).ToList();
                // One round trip fetches all flagged codes at once. The IN list comes from
                // getItemCodeList, which doubles quotes so a code like O'K stays inside its
                // literal. With no flagged entries, the clause becomes IN ('') and the loop below
                // has nothing to do.
                DataTable dtGP = this.myDBSetting.GetDataTable(sSQL2 + string.Format("WHERE Item.ItemCode IN ('{0}') ", getItemCodeList(itemCodes)), false, new object[0]);
                foreach (DataRow drItem in itemQuery)
                {
                    string itemCode = drItem["ItemCode"].ToString();
                    string uom = drItem["UOM"].ToString();
                    // The match needs both ItemCode and UOM because the query returns one row per
                    // UOM of each item; FirstOrDefault takes the first if several ItemUOM rows
                    // share them.
                    DataRow row = dtGP.AsEnumerable().Where(r => r.Field<string>("ItemCode") == itemCode && r.Field<string>("UOM") == uom).FirstOrDefault();
                    if (row != null)
                    {
                        // Price is set on the fetched row before ImportRow copies it, so the
                        // imported row carries the new price. If one item and UOM is flagged
                        // twice, the same fetched row is updated again and imported a second time,
                        // leaving two rows with their respective prices.
                        row["Price"] = drItem["NewPrice"];
                        this.myImportFromTable.ImportRow(row);
                    }
                }

                // Price-category entries follow the same fetch, match and import steps, but the
                // new price depends on UseFixedPrice.
                var itemCatQuery = ds.Tables["UpdatePriceCategoryTable"].AsEnumerable().Where(r => r.Field<bool>("ToBeUpdate"));
                List<string> itemCatCodes = itemCatQuery.Select(r => r.Field<string>("ItemCode")).ToList();
                DataTable dtPC = this.myDBSetting.GetDataTable(sSQL2 + string.Format("WHERE Item.ItemCode IN ('{0}') ", getItemCodeList(itemCatCodes)), false, new object[0]);
                foreach (DataRow drItem in itemCatQuery)
                {
                    string itemCode = drItem["ItemCode"].ToString();
                    string uom = drItem["UOM"].ToString();
                    DataRow row = dtPC.AsEnumerable().Where(r => r.Field<string>("ItemCode") == itemCode && r.Field<string>("UOM") == uom).FirstOrDefault();
                    if (row != null)
                    {
                        // TextToBoolean decides between the two prices: a true flag copies
                        // NewFixedPrice, and anything it reads as false copies NewPrice1.
                        if (CYDETOR.Data.Convert.TextToBoolean(drItem["UseFixedPrice"]))
                        {
                            row["Price"] = drItem["NewFixedPrice"];
                        }
                        else
                        {
                            row["Price"] = drItem["NewPrice1"];
                        }
                        this.myImportFromTable.ImportRow(row);
                    }
                }

                // Debtor entries follow the category pattern, choosing NewFixedPrice or NewPrice1
                // by UseFixedPrice.
                var itemDebQuery = ds.Tables["UpdateDebtorTable"].AsEnumerable().Where(r => r.Field<bool>("ToBeUpdate"));
                List<string> itemDebCodes = itemDebQuery.Select(r => r.Field<string>("ItemCode")).ToList();
                DataTable dtDeb = this.myDBSetting.GetDataTable(sSQL2 + string.Format("WHERE Item.ItemCode IN ('{0}') ", getItemCodeList(itemDebCodes)), false, new object[0]);
                foreach (DataRow drItem in itemDebQuery)
                {
                    string itemCode = drItem["ItemCode"].ToString();
                    string uom = drItem["UOM"].ToString();
                    DataRow row = dtDeb.AsEnumerable().Where(r => r.Field<string>("ItemCode") == itemCode && r.Field<string>("UOM") == uom).FirstOrDefault();
                    if (row != null)
                    {
                        if (CYDETOR.Data.Convert.TextToBoolean(drItem["UseFixedPrice"]))
                        {
                            row["Price"] = drItem["NewFixedPrice"];
                        }
                        else
                        {
                            row["Price"] = drItem["NewPrice1"];
                        }
                        this.myImportFromTable.ImportRow(row);
                    }
                }

                // Creditor entries use the same fixed-or-NewPrice1 choice. Their rows are imported
                // with Type 'G' like all others here, so the output does not record which update
                // table produced them.
                var itemCredQuery = ds.Tables["UpdateCreditorTable"].AsEnumerable().Where(r => r.Field<bool>("ToBeUpdate"));
                List<string> itemCredCodes = itemCredQuery.Select(r => r.Field<string>("ItemCode")).ToList();
                DataTable dtCred = this.myDBSetting.GetDataTable(sSQL2 + string.Format("WHERE Item.ItemCode IN ('{0}') ", getItemCodeList(itemCredCodes)), false, new object[0]);
                foreach (DataRow drItem in itemCredQuery)
                {
                    string itemCode = drItem["ItemCode"].ToString();
                    string uom = drItem["UOM"].ToString();
                    DataRow row = dtCred.AsEnumerable().Where(r => r.Field<string>("ItemCode") == itemCode && r.Field<string>("UOM") == uom).FirstOrDefault();
                    if (row != null)
                    {
                        if (CYDETOR.Data.Convert.TextToBoolean(drItem["UseFixedPrice"]))
                        {
                            row["Price"] = drItem["NewFixedPrice"];
                        }
                        else
                        {
                            row["Price"] = drItem["NewPrice1"];
                        }
                        this.myImportFromTable.ImportRow(row);
                    }
                }

                // Currency entries, like global price changes, take NewPrice directly with no
                // UseFixedPrice test.
                var itemCurQuery = ds.Tables["UpdateCurrencyTable"].AsEnumerable().Where(r => r.Field<bool>("ToBeUpdate"));
                List<string> itemCurCodes = itemCurQuery.Select(r => r.Field<string>("ItemCode")).ToList();
                DataTable dtCur = this.myDBSetting.GetDataTable(sSQL2 + string.Format("WHERE Item.ItemCode IN ('{0}') ", getItemCodeList(itemCurCodes)), false, new object[0]);
                foreach (DataRow drItem in itemCurQuery)
                {
                    string itemCode = drItem["ItemCode"].ToString();
                    string uom = drItem["UOM"].ToString();
                    DataRow row = dtCur.AsEnumerable().Where(r => r.Field<string>("ItemCode") == itemCode && r.Field<string>("UOM") == uom).FirstOrDefault();
                    if (row != null)
                    {
                        row["Price"] = drItem["NewPrice"];
                        this.myImportFromTable.ImportRow(row);
                    }
                }

                // Location entries also take NewPrice directly; the imported row's Location column
                // is still the NULL from the SELECT.
                var itemLocQuery = ds.Tables["UpdateLocationTable"].AsEnumerable().Where(r => r.Field<bool>("ToBeUpdate"));
                List<string> itemLocCodes = itemLocQuery.Select(r => r.Field<string>("ItemCode")).ToList();
                DataTable dtLoc = this.myDBSetting.GetDataTable(sSQL2 + string.Format("WHERE Item.ItemCode IN ('{0}') ", getItemCodeList(itemLocCodes)), false, new object[0]);
                foreach (DataRow drItem in itemLocQuery)
                {
                    string itemCode = drItem["ItemCode"].ToString();
                    string uom = drItem["UOM"].ToString();
                    DataRow row = dtLoc.AsEnumerable().Where(r => r.Field<string>("ItemCode") == itemCode && r.Field<string>("UOM") == uom).FirstOrDefault();
                    if (row != null)
                    {
                        row["Price"] = drItem["NewPrice"];
                        this.myImportFromTable.ImportRow(row);
                    }
                }

                // Member entries return to the UseFixedPrice choice; after this table, the next
                // aRow element starts again with its own DataSet.
                var itemMemQuery = ds.Tables["UpdateMemberTable"].AsEnumerable().Where(r => r.Field<bool>("ToBeUpdate"));
                List<string> itemMemCodes = itemMemQuery.Select(r => r.Field<string>("ItemCode")).ToList();
                DataTable dtMem = this.myDBSetting.GetDataTable(sSQL2 + string.Format("WHERE Item.ItemCode IN ('{0}') ", getItemCodeList(itemMemCodes)), false, new object[0]);
                foreach (DataRow drItem in itemMemQuery)
                {
                    string itemCode = drItem["ItemCode"].ToString();
                    string uom = drItem["UOM"].ToString();
                    DataRow row = dtMem.AsEnumerable().Where(r => r.Field<string>("ItemCode") == itemCode && r.Field<string>("UOM") == uom).FirstOrDefault();
                    if (row != null)
                    {
                        if (CYDETOR.Data.Convert.TextToBoolean(drItem["UseFixedPrice"]))
                        {
                            row["Price"] = drItem["NewFixedPrice"];
                        }
                        else
                        {
                            row["Price"] = drItem["NewPrice1"];
                        }
                        // Rows are imported in table order, so the output for one aRow element
                        // lists global, category, debtor, creditor, currency, location and member
                        // prices in that sequence.
                        this.myImportFromTable.ImportRow(row);
                    }
                }
            }
        }
    }
}
