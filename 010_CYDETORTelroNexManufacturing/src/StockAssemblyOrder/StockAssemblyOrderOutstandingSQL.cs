/*
 * Runs the searches and report loads for the outstanding or completed assembly-order listing
 * against SQL Server. BasicSearch picks one of two searches from the print option. Each search
 * fills the dataset's master table from ASMOrder and its detail table from ASMOrderDTL, keeps or
 * clears earlier results, and restores ticked rows afterwards. When the master table has rows,
 * GetPartialTransferredTo_Table then attaches the assembly and purchase lines created from each
 * detail line, linked to the detail table by DtlKey. The two report loaders build the printable
 * master and detail tables from views, with sort and group columns added to the master query.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using CYDETOR;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using System.Data;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder {
    public class StockAssemblyOrderOutstandingSQL : StockAssemblyOrderOutstandingReport {

        public StockAssemblyOrderOutstandingSQL() {
        }

        /// <summary>
        /// Resets the inherited detail-key list, then sends the Outstanding print option to the
        /// outstanding search and every other option to the completed search.
        /// </summary>
        public override void BasicSearch(StockAssemblyOrderOutstandingFormCriteria criteria, String columnNames, DataSet newDS, string chkEditColumnName) {

            oldDtlKeyList = "";

            if ((int)criteria.OutstandingPrintingOption == (int)StockAssemblyOrderOutstandingFormCriteria.PrintOption.Outstanding) {
                OutstandingListingBasicSearch(criteria, columnNames, newDS, chkEditColumnName);
            } else {
                CompletedBasicSearch(criteria, columnNames, newDS, chkEditColumnName);
            }
        }

        /// <summary>
        /// Lists non-cancelled orders that have at least one detail line with quantity left to
        /// transfer and that match the criteria. Only those remaining lines are loaded as detail
        /// rows.
        /// </summary>
        public override void OutstandingListingBasicSearch(StockAssemblyOrderOutstandingFormCriteria criteria, String columnNames, DataSet newDS, string chkEditColumnName)
        {
            #region Parepare
            DataTable masterTable = newDS.Tables[MasterTableName];
            DataTable detailTable = newDS.Tables[DetailTableName];

            // Prefixes each requested column with the table name. For example, "DocNo, DocDate"
            // splits into "DocNo" and " DocDate". After trimming, each becomes "ASMOrder.DocNo,"
            // and "ASMOrder.DocDate,", and the trailing comma is removed.
            string[] columnNameArray = columnNames.Split(',');
            columnNames = "";

            foreach (string columnName in columnNameArray)
            {
                string col = columnName.Trim();
                columnNames += col.Replace(col, "ASMOrder." + col + ",");
            }

            if (columnNames.EndsWith(",")) columnNames = columnNames.Remove(columnNames.Length - 1, 1);
            columnNames = columnNames.Trim();

            // OutStandingFGQty treats a null header TransferedQty as 0, so Qty 10 with
            // TransferedQty NULL gives 10. Item is joined as C for the header item and as D for
            // the detail item, so the inserted where clause can refer to either one.
            string strSQL = @"SELECT {0}, ASMOrder.NetTotal, ASMOrder.DocKey, (ASMOrder.Qty - ISNULL(ASMOrder.TransferedQty, 0)) as OutStandingFGQty
                                FROM ASMOrder
                                WHERE ASMOrder.DocKey IN (SELECT DISTINCT ASMOrder.DocKey
                                                        FROM ASMOrder 
                                                        INNER JOIN ASMOrderDTL ON ASMOrder.DocKey = ASMOrderDTL.DocKey
                                                        LEFT OUTER JOIN Item C ON (ASMOrder.ItemCode = C.ItemCode)
							                            LEFT OUTER JOIN Item D ON (ASMOrderDTL.ItemCode = D.ItemCode)
                                                        WHERE (ASMOrder.Cancelled = 'F') AND (COALESCE(ASMOrderDTL.Qty,0) - COALESCE(ASMOrderDTL.TransferedQty,0)) > 0 AND {1})";

            // Uses the same filter as the master subquery but returns keys only, so it can be
            // nested in the detail query below.
            string outstandingDocKeySql = @"SELECT DISTINCT ASMOrder.DocKey 
                                    FROM ASMOrder
						            INNER JOIN ASMOrderDTL ON ASMOrder.DocKey = ASMOrderDTL.DocKey
						            LEFT OUTER JOIN Item C ON (ASMOrder.ItemCode = C.ItemCode)
                                    LEFT OUTER JOIN Item D ON (ASMOrderDTL.ItemCode = D.ItemCode)
						            WHERE ASMOrder.Cancelled = 'F' AND (COALESCE(ASMOrderDTL.Qty,0) - COALESCE(ASMOrderDTL.TransferedQty,0)) > 0 AND {0}";

            // RemainingQty treats nulls as 0, so Qty 5 with TransferedQty 2 gives 3. Only lines
            // with a positive remainder are returned.
            string detailSql = @"SELECT *, (COALESCE(ASMOrderDTL.Qty,0) - COALESCE(ASMOrderDTL.TransferedQty,0)) AS RemainingQty 
                                    FROM ASMOrderDTL 
                                    WHERE ((COALESCE(ASMOrderDTL.Qty,0) - COALESCE(ASMOrderDTL.TransferedQty,0)) > 0) AND DocKey IN ({0})";
            
            #endregion

            SqlConnection cnn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand myCommand = new SqlCommand();
                SqlCommand myCommand2 = new SqlCommand();
                myCommand.Connection = cnn;
                myCommand2.Connection = cnn;

                // The criteria clause is built against myCommand, which runs the master query.
                string columnWC = GetWhereSQL(criteria, myCommand);

                #region SQL Command
                // An empty clause is replaced by "(1=1)" so the trailing "AND {n}" in each query
                // stays valid SQL.
                if (columnWC == String.Empty)
                {
                    strSQL = String.Format(strSQL, columnNames, "(1=1)");
                    outstandingDocKeySql = String.Format(outstandingDocKeySql, "(1=1)");
                }
                else
                {
                    strSQL = String.Format(strSQL, columnNames, columnWC);
                    // The clause is built again against myCommand2, which runs the detail query,
                    // instead of reusing the text built for myCommand.
                    String detailWhere = GetWhereSQL(criteria, myCommand2);
                    outstandingDocKeySql = String.Format(outstandingDocKeySql, detailWhere);
                }
                // Nests the key query inside the detail query, so the database applies the same
                // filter to the detail lines as to the masters.
                detailSql = String.Format(detailSql, outstandingDocKeySql);

                myCommand.CommandText = strSQL;
                myCommand2.CommandText = detailSql;

                myCommand.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                myCommand2.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                SqlDataAdapter myDA = new SqlDataAdapter(myCommand);
                SqlDataAdapter myDA2 = new SqlDataAdapter(myCommand2);
                #endregion

                long[] previousSelectedDocKeys = null;

                // Without KeepSearchResult, every table in the dataset is cleared, including any
                // partial-transfer table added earlier. With it, the DocKeys of ticked rows are
                // saved before the fill so the ticks can be reapplied afterwards.
                if (!criteria.KeepSearchResult)
                {
                    foreach (System.Data.DataTable table in newDS.Tables)
                    {
                        table.Clear();
                    }
                }
                else
                {
                    // Skipped when no check column is named or the master table is still empty,
                    // which leaves previousSelectedDocKeys null.
                    if (chkEditColumnName.Length > 0 && masterTable.Rows.Count > 0)
                    {
                        DataRow[] selectedRows = masterTable.Select(String.Format("{0} = true", chkEditColumnName));
                        previousSelectedDocKeys = new long[selectedRows.Length];
                        for (int i = 0; i < selectedRows.Length; i++)
                        {
                            previousSelectedDocKeys[i] = CYDETOR.Data.Convert.ToInt64(selectedRows[i]["DocKey"]);
                        }
                    }
                }

                // The connection is opened explicitly, so both fills run on the one open
                // connection, and the finally block closes it.
                cnn.Open();
                myDA.Fill(masterTable);
                myDA2.Fill(detailTable);

                // Partial transfers are looked up only when at least one master row came back.
                if (masterTable.Rows.Count > 0)
                    GetPartialTransferredTo_Table(newDS);
                // Sets DocKey as the key only if none exists, so that Rows.Find below can locate
                // rows by DocKey.
                if (masterTable.PrimaryKey.Length == 0)
                {
                    masterTable.PrimaryKey = new DataColumn[] { masterTable.Columns["DocKey"] };
                }

                // Sorting changes only the default view. The order of rows in the table itself is
                // unchanged.
                if (criteria.SortBy != (int)ReportSortBy.NoSort)
                {
                    if (criteria.SortBy == (int)ReportSortBy.ByNumber)
                    {
                        masterTable.DefaultView.Sort = "DocNo";
                    }
                    else if (criteria.SortBy == (int)ReportSortBy.ByDate)
                    {
                        masterTable.DefaultView.Sort = "DocDate";
                    }
                }

                // Re-ticks saved rows that are still present. Keys that no longer match the search
                // are skipped.
                if (previousSelectedDocKeys != null)
                {
                    foreach (long docKey in previousSelectedDocKeys)
                    {
                        DataRow row = masterTable.Rows.Find(docKey);
                        if (row != null)
                        {
                            row[chkEditColumnName] = true;
                        }
                    }
                }
            }
            catch (SqlException sqlError)
            {
                CYDETOR.Data.DataError.HandleSqlException(sqlError);
                // The error is passed to the shared handler first, then rethrown so the caller
                // still receives it.
                throw;
            }
            finally
            {
                cnn.Close();
                cnn.Dispose();
            }
        }

        /// <summary>
        /// Lists non-cancelled orders that match the criteria and have no detail line still
        /// outstanding, then loads every detail line of the orders found.
        /// </summary>
        public override void CompletedBasicSearch(StockAssemblyOrderOutstandingFormCriteria criteria, String columnNames, DataSet newDS, string chkEditColumnName)
        {
            #region Parepare
            DataTable masterTable = newDS.Tables[MasterTableName];
            DataTable detailTable = newDS.Tables[DetailTableName];

            string[] columnNameArray = columnNames.Split(',');
            columnNames = "";

            foreach (string columnName in columnNameArray)
            {
                string col = columnName.Trim();
                columnNames += col.Replace(col, "ASMOrder." + col + ",");
            }

            if (columnNames.EndsWith(",")) columnNames = columnNames.Remove(columnNames.Length - 1, 1);
            columnNames = columnNames.Trim();

            string strSQL = @"SELECT {0}, ASMOrder.NetTotal, ASMOrder.DocKey, (ASMOrder.Qty - ISNULL(ASMOrder.TransferedQty, 0)) as OutStandingFGQty
                                FROM ASMOrder
                                WHERE ASMOrder.DocKey IN (SELECT DISTINCT ASMOrder.DocKey
                                                        FROM ASMOrder 
                                                        INNER JOIN ASMOrderDTL ON ASMOrder.DocKey = ASMOrderDTL.DocKey
                                                        LEFT OUTER JOIN Item C ON (ASMOrder.ItemCode = C.ItemCode)
							                            LEFT OUTER JOIN Item D ON (ASMOrderDTL.ItemCode = D.ItemCode)
                                                        WHERE (ASMOrder.Cancelled = 'F') AND ASMOrder.DocKey NOT IN ({1}) AND {2})";

            // A line counts as outstanding when Qty minus TransferedQty is above zero or
            // TransferedQty is null. An order whose lines are Qty 5 with 5 transferred and Qty 3
            // with NULL transferred is therefore excluded by the NOT IN below.
            string outstandingDocKeySql = @"SELECT DISTINCT DocKey From ASMOrderDTL WHERE (Qty - TransferedQty) > 0 OR TransferedQty IS NULL";

            string detailSql = @"SELECT *, (COALESCE(ASMOrderDTL.Qty,0) - COALESCE(ASMOrderDTL.TransferedQty,0)) AS RemainingQty FROM ASMOrderDTL WHERE DocKey IN ({0})";
            
            #endregion

            SqlConnection cnn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand myCommand = new SqlCommand();
                SqlCommand myCommand2 = new SqlCommand();
                myCommand.Connection = cnn;
                myCommand2.Connection = cnn;

                string columnWC = GetWhereSQL(criteria, myCommand);

                #region SQL Command
                if (columnWC == String.Empty)
                {
                    // The key subquery is plain text with no placeholders, so only the criteria
                    // clause depends on myCommand.
                    strSQL = String.Format(strSQL, columnNames, outstandingDocKeySql, "(1=1)");
                }
                else
                {
                    strSQL = String.Format(strSQL, columnNames, outstandingDocKeySql, columnWC);
                }

                myCommand.CommandText = strSQL;
                myCommand.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                
                SqlDataAdapter myDA = new SqlDataAdapter(myCommand);
                
                #endregion

                long[] previousSelectedDocKeys = null;

                if (!criteria.KeepSearchResult)
                {
                    foreach (System.Data.DataTable table in newDS.Tables)
                    {
                        table.Clear();
                    }
                }
                else
                {
                    if (chkEditColumnName.Length > 0 && masterTable.Rows.Count > 0)
                    {
                        DataRow[] selectedRows = masterTable.Select(String.Format("{0} = true", chkEditColumnName));
                        previousSelectedDocKeys = new long[selectedRows.Length];
                        for (int i = 0; i < selectedRows.Length; i++)
                        {
                            previousSelectedDocKeys[i] = CYDETOR.Data.Convert.ToInt64(selectedRows[i]["DocKey"]);
                        }
                    }
                }

                cnn.Open();
                myDA.Fill(masterTable);

                //Select DocKeys From Master Table
                string masterDocKey = "";
                foreach (DataRow row in masterTable.Rows)
                {
                    masterDocKey += row["DocKey"].ToString() + ",";
                }
                if (masterDocKey.EndsWith(",")) masterDocKey = masterDocKey.Remove(masterDocKey.Length - 1, 1);
                masterDocKey = masterDocKey.Trim();

                // With no keys the detail query would end in "IN ()", which is invalid SQL. In
                // that case the detail fill and the partial-transfer lookup are both skipped.
                if(masterDocKey.Length > 0)
                {
                    detailSql = String.Format(detailSql, masterDocKey);

                    myCommand2.CommandText = detailSql;
                    myCommand2.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                    SqlDataAdapter myDA2 = new SqlDataAdapter(myCommand2);

                    myDA2.Fill(detailTable);
                    GetPartialTransferredTo_Table(newDS);
                }

                if (masterTable.PrimaryKey.Length == 0)
                {
                    masterTable.PrimaryKey = new DataColumn[] { masterTable.Columns["DocKey"] };
                }

                if (criteria.SortBy != (int)ReportSortBy.NoSort)
                {
                    if (criteria.SortBy == (int)ReportSortBy.ByNumber)
                    {
                        masterTable.DefaultView.Sort = "DocNo";
                    }
                    else if (criteria.SortBy == (int)ReportSortBy.ByDate)
                    {
                        masterTable.DefaultView.Sort = "DocDate";
                    }
                }

                if (previousSelectedDocKeys != null)
                {
                    foreach (long docKey in previousSelectedDocKeys)
                    {
                        DataRow row = masterTable.Rows.Find(docKey);
                        if (row != null)
                        {
                            row[chkEditColumnName] = true;
                        }
                    }
                }
            }
            catch (SqlException sqlError)
            {
                CYDETOR.Data.DataError.HandleSqlException(sqlError);
                throw;
            }
            finally
            {
                cnn.Close();
                cnn.Dispose();
            }
        }

        /// <summary>
        /// Gathers the DtlKey of every detail row and fetches the assembly ("AS") and purchase
        /// order ("PO") lines created from them into one table. It adds a converted quantity, Qty2,
        /// to each fetched line. The first call adds the table and a relation to the dataset; later
        /// calls refresh the existing table's rows.
        /// </summary>
        private void GetPartialTransferredTo_Table(System.Data.DataSet newDS)
        {
            DataTable detailTable = newDS.Tables[DetailTableName];
            DataTable masterTable = newDS.Tables[MasterTableName];
            // The connection is never opened here; each adapter's Fill opens and closes it around
            // its own query.
            SqlConnection cnn = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                // Detail keys 101 and 102, for example, become "101,102". An empty detail table
                // leaves the string empty and the method does nothing.
                String detailDtlKey = "";
                foreach (DataRow row in detailTable.Rows)
                {
                    detailDtlKey += row["DtlKey"].ToString() + ",";
                }
                detailDtlKey = detailDtlKey.Trim();
                if (detailDtlKey.EndsWith(",")) detailDtlKey = detailDtlKey.Remove(detailDtlKey.Length - 1, 1);

                DataTable dt = new DataTable("PartialTransferToTable");

                if (detailDtlKey.Length > 0)
                {
                    // Both queries return the same columns, so both fills append into the same
                    // table, dt.
                    string strSQL = @"SELECT 'AS' AS DocType, B.FromASMOrderDtlKey AS FromDocDtlKey, A.DocNo, A.DocDate, B.Rate, B.Qty 
                                    FROM ASM A, ASMDTL B 
                                    WHERE A.DocKey = B.DocKey AND B.FromASMOrderDtlKey IS NOT NULL AND B.FromASMOrderDtlKey IN ( " + detailDtlKey + ")";

                    string poTransferSql = @"SELECT 'PO' AS DocType, B.FromAODtlKey AS FromDocDtlKey, A.DocNo, A.DocDate, B.Rate, B.Qty 
                                    FROM PO A, PODTL B 
                                    WHERE A.DocKey = B.DocKey AND B.FromAODtlKey IS NOT NULL AND B.FromAODtlKey IN ( " + detailDtlKey + ")";

                    SqlCommand myCommand = new SqlCommand();
                    SqlCommand myCommand2 = new SqlCommand();

                    myCommand.Connection = cnn;
                    myCommand2.Connection = cnn;

                    myCommand.CommandText = strSQL;
                    myCommand2.CommandText = poTransferSql;

                    SqlDataAdapter myDA = new SqlDataAdapter(myCommand);
                    SqlDataAdapter myDA2 = new SqlDataAdapter(myCommand2);

                    myDA.Fill(dt);
                    myDA2.Fill(dt);

                    // Qty2 is added after the fills because neither query returns it.
                    if (!dt.Columns.Contains("Qty2"))
                    {
                        DataColumn myQty2Column = new DataColumn("Qty2", typeof(Decimal));
                        dt.Columns.Add(myQty2Column);
                    }

                    if (dt.Rows.Count > 0)
                    {
                        foreach (DataRow tblRow in dt.Rows)
                        {
                            // The source order line is found by DtlKey. A match always exists,
                            // because the queries return only lines whose FromDocDtlKey is in the
                            // key list taken from detailTable.
                            decimal tblFromDocDtlKey = CYDETOR.Data.Convert.ToDecimal(tblRow["FromDocDtlKey"]);
                            decimal tblRate = CYDETOR.Data.Convert.ToDecimal(detailTable.Select("DtlKey = " + tblFromDocDtlKey.ToString(), "", DataViewRowState.CurrentRows)[0]["Rate"]);
                            decimal tblRate2 = CYDETOR.Data.Convert.ToDecimal(tblRow["Rate"]);
                            decimal tblQty = CYDETOR.Data.Convert.ToDecimal(tblRow["Qty"]);

                            // Qty2 = Qty × fetched Rate ÷ order-line Rate, then rounded. For
                            // example, Qty 2 with Rate 6 against an order Rate of 3 gives 4. An
                            // order Rate of 0 leaves Qty2 null.
                            if (tblRate != 0)
                            {
                                tblRow["Qty2"] = DecimalSetting.GetOrCreate(myDBSetting).RoundQuantity(tblQty * tblRate2 / tblRate);
                            }
                        }
                    }

                    // The relation is created without constraints, so fetched rows need not have a
                    // matching parent. Later calls clear and re-import the rows into the existing
                    // table, which keeps the relation in place.
                    if (!newDS.Tables.Contains("PartialTransferToTable"))
                    {
                        newDS.Tables.Add(dt);
                        DataRelation invRel = new DataRelation("Detail_PartialTransferToTable", newDS.Tables[DetailTableName].Columns["DtlKey"], dt.Columns["FromDocDtlKey"], false);
                        newDS.Relations.Add(invRel);
                    }
                    else
                    {
                        newDS.Tables["PartialTransferToTable"].Clear();

                        foreach (DataRow TransferRow in dt.Rows)
                        {
                            newDS.Tables["PartialTransferToTable"].ImportRow(TransferRow);
                        }
                    }
                }
            }
            catch (SqlException sqlError)
            {
                CYDETOR.Data.DataError.HandleSqlException(sqlError);
                throw;
            }
            finally
            {
                cnn.Close();
                cnn.Dispose();
            }
        }

        protected override DataSet LoadOutstandingListingReportData(String docKeys, StockAssemblyOrderOutstandingFormCriteria criteria)
        {
            #region SQL
            String strSQL = @" SELECT A.* {0} {1}
                        From vStockAssemblyOrder A 
                        WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList))";

            String strSQL1 = @"SELECT *, (COALESCE(vStockAssemblyOrderDetail.Qty,0) - COALESCE(vStockAssemblyOrderDetail.TransferedQty,0)) AS RemainingQty
                                FROM vStockAssemblyOrderDetail
                                WHERE ((vStockAssemblyOrderDetail.Qty - vStockAssemblyOrderDetail.TransferedQty) > 0 OR vStockAssemblyOrderDetail.TransferedQty IS NULL)
                                AND DocKey IN (SELECT * FROM LIST(@DocKeyList)) AND UOM = ItemBaseUOM
                                ORDER BY Seq";
            #endregion


            // Both fragments start with a comma so they append after A.*. With NoSort, no SortID
            // column is produced, and an unmatched GroupBy produces no group columns.
            String sqlOrder = "";
            String sqlGroupBy = "";

            if (criteria.SortBy == (int)ReportSortBy.ByNumber)
            {
                sqlOrder = ",A.DocNo AS SortID";
            }
            else if (criteria.SortBy == (int)ReportSortBy.ByDate)
            {
                // Style 112 gives year, month and day as eight digits, so the text sorts in date
                // order.
                sqlOrder = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
            }

            // Each grouping fills the same four columns: GroupID, a fixed English caption in
            // GroupIDName, GroupIDDisplay and GroupIDDescription. NoGroup fills all four with
            // empty strings.
            if (criteria.GroupBy == (int)ReportGroupBy.NoGroup)
            {
                sqlGroupBy = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
            }
            else if (criteria.GroupBy == (int)ReportGroupBy.ByItem)
            {
                sqlGroupBy = ",A.ItemCode AS GroupID, 'Item Code' AS GroupIDName, A.ItemCode AS GroupIDDisplay, A.ItemDescription AS GroupIDDescription ";
            }
            else if (criteria.GroupBy == (int)ReportGroupBy.ByItemGroup)
            {
                sqlGroupBy = ",A.ItemGroup AS GroupID, 'Item Group' AS GroupIDName, A.ItemGroup AS GroupIDDisplay, A.ItemGroupDescription AS GroupIDDescription ";
            }
            else if (criteria.GroupBy == (int)ReportGroupBy.ByItemType)
            {
                sqlGroupBy = ",A.ItemType AS GroupID, 'Item Type' AS GroupIDName, A.ItemType AS GroupIDDisplay, A.ItemTypeDescription AS GroupIDDescription ";
            }
            else if (criteria.GroupBy == (int)ReportGroupBy.ByLocation)
            {
                sqlGroupBy = ",A.Location AS GroupID, 'Location' AS GroupIDName, A.Location AS GroupIDDisplay, A.LocationDescription AS GroupIDDescription ";
            }
            else if (criteria.GroupBy == (int)ReportGroupBy.ByProject)
            {
                sqlGroupBy = ",A.ProjNo AS GroupID, 'Project No' AS GroupIDName, A.ProjNo AS GroupIDDisplay, A.ProjectDescription AS GroupIDDescription ";
            }
            else if (criteria.GroupBy == (int)ReportGroupBy.ByDepartment)
            {
                sqlGroupBy = ",A.DeptNo AS GroupID, 'Department No' AS GroupIDName, A.DeptNo AS GroupIDDisplay, A.DeptDescription AS GroupIDDescription ";
            }
            else if (criteria.GroupBy == (int)ReportGroupBy.ByDay)
            {
                // GroupID uses style 23 with its dashes replaced by slashes. The display value
                // uses style 103 with its slashes removed.
                sqlGroupBy = ",replace(convert(nvarchar(10),A.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),A.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),A.DocDate,103) As GroupIDDescription ";
            }
            else if (criteria.GroupBy == (int)ReportGroupBy.ByMonth)
            {
                // GroupID keeps the first six characters of style 112, that is year and month. The
                // display text pairs the month name with the four-digit year.
                sqlGroupBy = ",convert(nvarchar(6),A.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDescription ";
            }
            else if (criteria.GroupBy == (int)ReportGroupBy.ByYear)
            {
                sqlGroupBy = ",convert(nvarchar(4),A.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),A.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),A.DocDate,112) AS GroupIDDescription ";
            }

            strSQL = String.Format(strSQL, sqlOrder, sqlGroupBy);

            DataSet newDS = new DataSet();
            myDBSetting.LoadDataSet(newDS, MasterTableName, strSQL, false, new SqlParameter("@DocKeyList", docKeys));
            myDBSetting.LoadDataSet(newDS, DetailTableName, strSQL1, false, new SqlParameter("@DocKeyList", docKeys));
         
            return newDS;
        }

        /// <summary>
        /// Returns sample data for the report designer: eight master rows with a date SortID and
        /// item grouping, plus the detail rows of eight orders taken from the same view.
        /// </summary>
        protected override DataSet LoadOutstandingListingReportDesignerData()
        {
            #region SQL
            String strSQL = @" SELECT TOP 8 A.* {0} {1}
                        FROM vStockAssemblyOrder A ";
            
            String strSQL1 = @"SELECT *, (COALESCE(vStockAssemblyOrderDetail.Qty,0) - COALESCE(vStockAssemblyOrderDetail.TransferedQty,0)) AS RemainingQty
                                FROM vStockAssemblyOrderDetail
                                WHERE DocKey IN (SELECT TOP 8 DocKey FROM vStockAssemblyOrder)
                                ORDER BY DocKey, Seq";
            #endregion


            String sqlOrder = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";  
        
            String sqlGroupBy = ",A.ItemCode AS GroupID, 'Item Code' AS GroupIDName, A.ItemCode AS GroupIDDisplay, A.ItemDescription AS GroupIDDescription ";


            strSQL = String.Format(strSQL, sqlOrder, sqlGroupBy);

            DataSet newDS = new DataSet();
            myDBSetting.LoadDataSet(newDS, MasterTableName, strSQL, false);
            myDBSetting.LoadDataSet(newDS, DetailTableName, strSQL1, false);

            return newDS;
        }
    }
}
