/*
 * Loads, saves, deletes, searches and reports on capital goods documents in SQL Server, using the
 * connection settings and SQL text inherited from GSTCapitalGoodsCommand. Each document is a
 * master row plus rows in GSTCapitalGoodsDtl. The report and listing queries split those rows into
 * plain detail rows (ParentDtlKey null) and disposal rows (ParentDtlKey set), and load them into
 * separate DataSet tables linked by DtlKey to ParentDtlKey. Saves and deletes run inside a
 * DBSetting transaction and post an audit log first. The search methods fill a caller's DataTable
 * and can keep the user's checked rows across searches.
 */
namespace CYDETOR.TelroNex.GSTProcessor
{
    using CYDETOR.TelroNex;
    using static CYDETOR.TelroNex.Common.AuditTrail;
    using CYDETOR.TelroNex.ContextException;
    using CYDETOR.TelroNex.Data;
    using CYDETOR.TelroNex.LicenseControl;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using DataError = CYDETOR.Data.DataError;

    /// <summary>
    /// Overrides of GSTCapitalGoodsCommand that use myDBSetting, the inherited SQL text and the
    /// inherited table and relation names.
    /// </summary>
    public class GSTCapitalGoodsCommandSql : GSTCapitalGoodsCommand
    {
        public override DataSet LoadData(long docKey)
        {
            DataSet dataSet = DocumentHelper.LoadMasterDetailData(myDBSetting, docKey, myMasterCommandSQL, myDetailCommandSQL);
            // The disposal rows are added to the DataSet that the helper returns, and the same
            // docKey is passed as @DocKey.
            myDBSetting.LoadDataSet(dataSet, DisposalDetailTableName, myDisposalDetailCommandSQL, true, new SqlParameter("@DocKey", docKey));
            // The relation is created with createConstraints false, so disposal rows whose
            // ParentDtlKey matches no loaded DtlKey do not raise a constraint error.
            dataSet.Relations.Add(DisposalDetailRelationName, dataSet.Tables[DetailTableName].Columns["DtlKey"], dataSet.Tables[DisposalDetailTableName].Columns["ParentDtlKey"], false);
            return dataSet;
        }

        public override void LoadAllMasterData(string columnName, DataTable resultDataTable, bool isLoadSchema)
        {
            // Each requested name is trimmed and qualified with the table. For example,
            // "CapitalCode, Description" becomes " GSTCapitalGoods.CapitalCode,
            // GSTCapitalGoods.Description,", and then the outer spaces and the trailing comma are
            // removed.
            string[] strArray = columnName.Split(new char[] { ',' });
            columnName = "";
            foreach (string str in strArray)
            {
                string trimmedName = str.Trim();
                columnName = columnName + " GSTCapitalGoods." + trimmedName + ",";
            }
            columnName = columnName.Trim();
            if (columnName.Trim().EndsWith(","))
            {
                columnName = columnName.Trim().Remove(columnName.Trim().Length - 1, 1);
            }
            // DocKey is always selected as well, so each result row carries its document key.
            string cmdText = "Select " + columnName + ", GSTCapitalGoods.DocKey From GSTCapitalGoods";
            if (isLoadSchema)
            {
                // With 1=0 no rows come back, but Fill still builds the table's columns, which
                // lets callers get the schema alone.
                cmdText = cmdText + " where (1=0) ";
            }
            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                connection.Open();
                // AddWithKey also brings primary key information from the source into
                // resultDataTable.
                SqlDataAdapter adapter = new SqlDataAdapter(new SqlCommand(cmdText, connection)) { MissingSchemaAction = MissingSchemaAction.AddWithKey };
                // Clearing first leaves only this query's rows in the caller's table.
                resultDataTable.Clear();
                adapter.Fill(resultDataTable);
                // Filled rows are marked Unchanged, so the table shows no pending edits.
                resultDataTable.AcceptChanges();
            }
            catch (SqlException exception)
            {
                // The SqlException goes to the shared handler, and this method does not rethrow
                // it.
                DataError.HandleSqlException(exception);
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }

        internal override void SaveData(GSTCapitalGoodsMaintainance GSTCapitalGoods, EventType eventType)
        {
            DataSet empty = null;
            // The transaction counter stays disabled for the whole save and is enabled again in
            // the finally block on every path.
            TransactionControl.DisableTransactionCounter();
            DBSetting dBSetting = this.myDBSetting.StartTransaction();
            try
            {
                // The save works on a copy, so the caller's DataSet keeps its row states until
                // AcceptChanges below. The copy's master table is later sent to other open forms.
                empty = GSTCapitalGoods.GSTCapitalGoodsDataSet.Copy();
                // The audit log is written through the transaction's DBSetting before any rows are
                // saved.
                PostAuditLog(empty, dBSetting, eventType);
                // Master rows are written first, then detail rows, then disposal rows. Both detail
                // passes use the GSTCapitalGoodsDtl select because both kinds of row are stored in
                // that table.
                dBSetting.SimpleSaveDataSet(empty, MasterTableName, SaveMasterDataSQL);
                dBSetting.SimpleSaveDataSet(empty, DetailTableName, " SELECT * FROM GSTCapitalGoodsDTL");
                dBSetting.SimpleSaveDataSet(empty, DisposalDetailTableName, " SELECT * FROM GSTCapitalGoodsDTL");
                dBSetting.Commit();
            }
            catch (PrimaryKeyException)
            {
                // A duplicate key is reported again with a localized message. The finally block
                // still ends the transaction.
                throw new PrimaryKeyException(Localizer.GetString(GSTCapitalGoodsStringId.ErrorDuplicateGSTCapitalGoods, new object[0]));
            }
            catch (SqlException exception)
            {
                DataError.HandleSqlException(exception);
            }
            finally
            {
                TransactionControl.EnableTransactionCounter();
                dBSetting.EndTransaction();
            }
            // The caller's DataSet is marked unchanged, so the next save finds no pending rows.
            GSTCapitalGoods.GSTCapitalGoodsDataSet.AcceptChanges();
            // Other forms' tables are refreshed only when the owner form needs a cross-thread
            // Invoke. When InvokeRequired is false, this block is skipped. Each non-null table
            // gets the saved copy's master table.
            if ((myInvokeFormOwner != null) && myInvokeFormOwner.InvokeRequired)
            {
                if (myAllOtherFormDataTable.dtCancel != null)
                {
                    myInvokeFormOwner.Invoke(new OnUpdateRowOtherDataTablesDelegate(UpdateRowOtherDataTables),new object[] { myAllOtherFormDataTable.dtCancel, empty.Tables[MasterTableName] });
                }
                if (myAllOtherFormDataTable.dtCmd != null)
                {
                    myInvokeFormOwner.Invoke(new OnUpdateRowOtherDataTablesDelegate(UpdateRowOtherDataTables),new object[] { myAllOtherFormDataTable.dtCmd, empty.Tables[MasterTableName] });
                }
                if (myAllOtherFormDataTable.dtDelete != null)
                {
                    myInvokeFormOwner.Invoke(new OnUpdateRowOtherDataTablesDelegate(UpdateRowOtherDataTables),new object[] { myAllOtherFormDataTable.dtDelete, empty.Tables[MasterTableName] });
                }
                if (myAllOtherFormDataTable.dtEditView != null)
                {
                    myInvokeFormOwner.Invoke(new OnUpdateRowOtherDataTablesDelegate(UpdateRowOtherDataTables),new object[] { myAllOtherFormDataTable.dtEditView, empty.Tables[MasterTableName] });
                }
                if (myAllOtherFormDataTable.dtPrint != null)
                {
                    myInvokeFormOwner.Invoke(new OnUpdateRowOtherDataTablesDelegate(UpdateRowOtherDataTables),new object[] { myAllOtherFormDataTable.dtPrint, empty.Tables[MasterTableName] });
                }
            }
        }

        protected override void DeleteData(long docKey)
        {
            // Finds the document key in either the schedule table or the schedule adjustment
            // table. The left join to GSTCapitalGoods only supplies CapitalCode for the error
            // message.
            string cmdText = "Select GSTCapitalGoods.CapitalCode FROM (Select DocKey From GSTCapitalGoodsSchedule UNION Select DocKey From GSTCapitalGoodsScheduleAdj) A Left Outer Join GSTCapitalGoods ON GSTCapitalGoods.DocKey= A.DocKey Where A.DocKey=?";
            DataTable dataTable = this.myDBSetting.GetDataTable(cmdText, false, new object[] { docKey });

            // Any matching row blocks the delete. For example, if document 42 has a schedule row,
            // the exception names that document's CapitalCode and nothing is deleted.
            if (dataTable.Rows.Count > 0)
            {
                throw new StandardApplicationException(Localizer.GetString(GSTCapitalGoodsStringId.ErrorMessage_CannotDeleteGSTCapitalGoods, new object[]{ dataTable.Rows[0]["CapitalCode"].ToString()}));
            }
            // The record is reloaded before deleting. A null result means the row is already gone,
            // and this is reported as a concurrency error.
            GSTCapitalGoodsMaintainance junk = this.View(docKey);
            if (junk == null)
            {
                throw new DBConcurrencyException();
            }
            DBSetting dBSetting = this.myDBSetting.StartTransaction();
            try
            {
                // The audit log uses the reloaded data and is posted inside the same transaction
                // as the deletes.
                this.PostAuditLog(junk.GSTCapitalGoodsDataSet, dBSetting, EventType.Delete);
                // Detail rows are deleted before the master row, and both are bound to the same
                // @DocKey.
                SqlCommand command = dBSetting.CreateCommand(DeleteDetailDataSQL, new object[0]);
                command.Parameters.AddWithValue("@DocKey", docKey);
                command.ExecuteNonQuery();
                SqlCommand command2 = dBSetting.CreateCommand(DeleteMasterDataSQL, new object[0]);
                command2.Parameters.AddWithValue("@DocKey", docKey);
                command2.ExecuteNonQuery();
                dBSetting.Commit();
            }
            catch (SqlException exception)
            {
                DataError.HandleSqlException(exception);
            }
            finally
            {
                dBSetting.EndTransaction();
            }
        }

        public override void BasicSearch(GSTCapitalGoodsCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string[] strArray = columnName.Split(new char[] { ',' });
            columnName = "";
            foreach (string str in strArray)
            {
                // Replacing the whole element with itself qualified turns "CapitalCode" into
                // "GSTCapitalGoods.CapitalCode,", and the last comma is removed below.
                columnName = columnName + str.Replace(str, "GSTCapitalGoods." + str.Trim() + ",");
            }
            if (columnName.EndsWith(","))
            {
                columnName = columnName.Remove(columnName.Length - 1, 1);
            }

            columnName = columnName.Trim();
            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand selectCmd = new SqlCommand();
                selectCmd.Connection = connection;
                // MatchAll is set before BuildSQL runs. BuildSQL receives selectCmd, the same
                // command that later executes the query.
                criteria.MatchAll = false;
                string sql = criteria.BuildSQL(selectCmd);
                string selectText = "";
                // An empty filter becomes (1=1), so every master row is returned.
                if (sql.Length == 0)
                {
                    selectText = string.Format("Select {0}, DocKey From GSTCapitalGoods Where (1=1)",  columnName);
                }
                else
                {
                    selectText = string.Format("Select {0}, DocKey FROM GSTCapitalGoods Where {1}",columnName, sql);
                }
                selectCmd.CommandText = selectText;

                SqlDataAdapter adapter = new SqlDataAdapter(selectCmd);
                long[] checkList = null;
                // When KeepSearchResult is false, old results are discarded. Otherwise the DocKeys
                // of the rows currently checked in checkEditColumnName are saved, so the checks
                // can be put back after the new fill.
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if ((checkEditColumnName.Length > 0) && (resultDataTable.Rows.Count > 0))
                {
                    // For example, a column named "ToBeUpdate" gives the filter "ToBeUpdate =
                    // true".
                    DataRow[] rowArray = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                    checkList = new long[rowArray.Length];
                    for (int i = 0; i < rowArray.Length; i++)
                    {
                        checkList[i] = CYDETOR.Data.Convert.ToInt64(rowArray[i]["DocKey"]);
                    }
                }
                // The connection is opened only after the earlier work on the table is done, and
                // it is closed in the finally block.
                connection.Open();
                // If the table already has rows and a primary key, Fill updates rows with the same
                // DocKey in place instead of adding duplicates.
                adapter.Fill(resultDataTable);
                // DocKey is made the key when the table has none, which Rows.Find below needs.
                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                }
                // Saved DocKeys are checked again. A key with no matching row after the fill is
                // skipped.
                if (checkList != null)
                {
                    foreach (long docKey in checkList)
                    {
                        DataRow row = resultDataTable.Rows.Find(docKey);
                        if (row != null)
                        {
                            row[checkEditColumnName] = true;
                        }
                    }
                }
                // Restoring the checks would otherwise leave rows looking modified.
                resultDataTable.AcceptChanges();
            }
            catch (SqlException exception)
            {
                DataError.HandleSqlException(exception);
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }

        public override void AdvanceSearch(GSTCapitalGoodsAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string[] strArray = columnName.Split(new char[] { ',' });
            columnName = "";
            foreach (string str in strArray)
            {
                string trimmedName = str.Trim();
                
                // The alias Z refers to the outer GSTCapitalGoods table in the queries built
                // below.
                columnName = columnName + " Z." + trimmedName + ",";
            }
            if (columnName.EndsWith(","))
            {
                columnName = columnName.Remove(columnName.Length - 1, 1);
            }
            columnName = columnName.Trim();
            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand selectCmd = new SqlCommand();
                selectCmd.Connection = connection;
                string sql = criteria.BuildSQL(selectCmd);
                string selectText = string.Empty;
         
                // The filter is applied inside a subquery that joins master A to detail B, so
                // criteria may use columns from either table. Because the outer query uses IN, a
                // document appears once even when several of its detail rows match.
                if (sql != string.Empty)
                {
                    selectText = string.Format("Select {0},Z.DocKey From GSTCapitalGoods Z WHERE Z.docKey in (Select A.DocKey From GSTCapitalGoods A , GSTCapitalGoodsDTL B where A.DocKey = B.DocKey and {1} )", columnName, sql);
                }
                else
                {
                    // Without a filter, only documents that have at least one GSTCapitalGoodsDtl
                    // row are returned.
                    selectText = string.Format("Select {0},Z.DocKey From GSTCapitalGoods Z WHERE Z.docKey in (Select A.DocKey From GSTCapitalGoods A , GSTCapitalGoodsDTL B where A.DocKey = B.DocKey )", columnName);
                }
                selectCmd.CommandText = selectText;

                SqlDataAdapter adapter = new SqlDataAdapter(selectCmd);
                long[] checkList = null;
                // Result retention and check restoration work the same way as in BasicSearch.
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if ((checkEditColumnName.Length > 0) && (resultDataTable.Rows.Count > 0))
                {
                    DataRow[] rowArray = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                    checkList = new long[rowArray.Length];
                    for (int i = 0; i < rowArray.Length; i++)
                    {
                        checkList[i] = CYDETOR.Data.Convert.ToInt64(rowArray[i]["DocKey"]);
                    }
                }
                connection.Open();
                adapter.Fill(resultDataTable);
                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                }
                if (checkList != null)
                {
                    foreach (long docKey in checkList)
                    {
                        DataRow row = resultDataTable.Rows.Find(docKey);
                        if (row != null)
                        {
                            row[checkEditColumnName] = true;
                        }
                    }
                }
                resultDataTable.AcceptChanges();
            }
            catch (SqlException exception)
            {
                DataError.HandleSqlException(exception);
                // Unlike the other methods here, the SqlException is rethrown after it is handled.
                throw;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }

        protected override DataSet LoadReportData(long docKey)
        {
            // Each ? placeholder is bound to docKey. No relations are added to this DataSet.
            string commandSQL = "SELECT * FROM GSTCapitalGoods WHERE DocKey= ? ";
            // Detail rows are those with no ParentDtlKey, and disposal rows are those with one.
            // Both are ordered by Seq.
            string detailSQL = " SELECT A.* FROM  GSTCapitalGoodsDtl A INNER JOIN GSTCapitalGoods B  ON A.DocKey = B.DocKey  WHERE (A.DocKey = ? AND A.ParentDtlKey Is Null) ORDER BY A.Seq";
            string disposalDetailSQL = " SELECT A.* FROM  GSTCapitalGoodsDtl A INNER JOIN GSTCapitalGoods B  ON A.DocKey = B.DocKey  WHERE (A.DocKey = ? AND A.ParentDtlKey Is Not Null) ORDER BY A.Seq";
            DataSet dataSet = new DataSet();
            myDBSetting.LoadDataSet(dataSet, MasterTableName, commandSQL, false, new object[] { docKey });
            myDBSetting.LoadDataSet(dataSet, DetailTableName, detailSQL, false, new object[] { docKey });
            myDBSetting.LoadDataSet(dataSet, DisposalDetailTableName, disposalDetailSQL, false, new object[] { docKey });
            return dataSet;
        }

        protected override DataSet LoadDesignReportData()
        {
            // Loads sample data for report design: the first five documents by DocKey, with the
            // detail queries limited to those same five keys.
            string commandSQL = "SELECT TOP 5 * FROM GSTCapitalGoods ORDER BY DOCKEY";
            string detailSQL = " SELECT A.* FROM  GSTCapitalGoodsDtl A INNER JOIN GSTCapitalGoods B  ON A.DocKey = B.DocKey  WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM GSTCapitalGoods ORDER BY DOCKEY) AND A.ParentDtlKey Is Null) ORDER BY A.DocKey, A.Seq";
            string disposalDetailSQL = " SELECT A.* FROM  GSTCapitalGoodsDtl A INNER JOIN GSTCapitalGoods B  ON A.DocKey = B.DocKey  WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM GSTCapitalGoods ORDER BY DOCKEY) AND A.ParentDtlKey Is Not Null) ORDER BY A.DocKey, A.Seq";
            DataSet dataSet = new DataSet();
            myDBSetting.LoadDataSet(dataSet, MasterTableName, commandSQL, false, new object[0]);
            myDBSetting.LoadDataSet(dataSet, DetailTableName, detailSQL, false, new object[0]);
            myDBSetting.LoadDataSet(dataSet, DisposalDetailTableName, disposalDetailSQL, false, new object[0]);
            return dataSet;
        }

        public override DataTable LoadGSTCapitalGoodsListing(GSTCapitalGoodsListingCriteria GSTCapitalGoodsListingCriteria)
        {
            // The shared myGSTCapitalGoodsDataSet field is replaced. The returned master table
            // belongs to it, and its detail tables can be reached through the relations added
            // below.
            myGSTCapitalGoodsDataSet = new DataSet();
            SqlConnection selectConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand selectCommand = new SqlCommand();
            SqlCommand command2 = new SqlCommand();
            SqlCommand command3 = new SqlCommand();
            // Only the capital code filter from the listing criteria is used.
            SearchCriteria criteria = new SearchCriteria();
            criteria.AddFilter(GSTCapitalGoodsListingCriteria.CapitalCodeFilter);
            // BuildSQL is run once for each of the three commands, so each one is prepared. Only
            // the text from the last call is kept.
            string str = criteria.BuildSQL(selectCommand);
            str = criteria.BuildSQL(command2);
            str = criteria.BuildSQL(command3);
            if (str.Length > 0)
            {
                str = " WHERE " + str;
            }
            // Fully disposed assets are left out by requiring a null A.DisposalDate. The condition
            // uses alias A, which all three queries below define.
            if (GSTCapitalGoodsListingCriteria.IncludeFullyDisposeAsset == false)
            {
                if (str.Length > 0)
                {
                    str = str + " AND A.DisposalDate Is Null ";
                }
                else
                {
                    str = str + " WHERE A.DisposalDate Is Null ";
                }
            }

            string detailCondition = "B.ParentDtlKey Is Null";
            string disposalCondition = "B.ParentDtlKey Is Not Null";
            // The row-kind condition is joined with AND after an existing WHERE, or starts its own
            // WHERE. For example, with no code filter and disposed assets included, the detail
            // query ends "... A.DocKey WHERE B.ParentDtlKey Is Null Order By B.Seq".
            if (str.Length > 0)
            {
                detailCondition = " AND " + detailCondition;
                disposalCondition = " AND " + disposalCondition;

            }
            else
            {
                detailCondition = " WHERE " + detailCondition;
                disposalCondition = " WHERE " + disposalCondition;

            }

            string s = "SELECT A.* FROM GSTCapitalGoods A" + str;
            // Detail rows are left-joined to master A, so the master filters in str also restrict
            // which detail rows load.
            string selectText = "SELECT B.* FROM GSTCapitalGoodsDtl B LEFT OUTER JOIN GSTCapitalGoods A ON B.DocKey=A.DocKey " + str + detailCondition + " Order By B.Seq ";
            string disposalSelectText = "SELECT B.* FROM GSTCapitalGoodsDtl B LEFT OUTER JOIN GSTCapitalGoods A ON B.DocKey=A.DocKey " + str + disposalCondition + " Order By B.Seq ";
            try
            {
                selectConnection.Open();
                selectCommand.CommandText = s;
                selectCommand.Connection = selectConnection;
                new SqlDataAdapter(selectCommand).Fill(myGSTCapitalGoodsDataSet, MasterTableName);
                command2.CommandText = selectText;
                command2.Connection = selectConnection;
                new SqlDataAdapter(command2).Fill(myGSTCapitalGoodsDataSet, DetailTableName);
                command3.CommandText = disposalSelectText;
                command3.Connection = selectConnection;
                new SqlDataAdapter(command3).Fill(myGSTCapitalGoodsDataSet, DisposalDetailTableName);
                // These relations use the default createConstraints, unlike LoadData. DocKey links
                // master to detail, and DtlKey links detail to ParentDtlKey on disposal rows.
                myGSTCapitalGoodsDataSet.Relations.Add("MasterDetailRelation", myGSTCapitalGoodsDataSet.Tables[MasterTableName].Columns["DocKey"], myGSTCapitalGoodsDataSet.Tables[DetailTableName].Columns["DocKey"]);
                myGSTCapitalGoodsDataSet.Relations.Add(DisposalDetailRelationName, myGSTCapitalGoodsDataSet.Tables[DetailTableName].Columns["DtlKey"], myGSTCapitalGoodsDataSet.Tables[DisposalDetailTableName].Columns["ParentDtlKey"]);
            }
            catch (SqlException exception)
            {
                // The error is handled without a rethrow. The master table is still returned from
                // the field, possibly only partly filled.
                DataError.HandleSqlException(exception);
            }
            finally
            {
                selectConnection.Close();
                selectConnection.Dispose();
            }
            return myGSTCapitalGoodsDataSet.Tables[MasterTableName];
        }

        public override DataTable GetAllGSTCapitalGoods()
        {
            string cmdText = "Select * from GSTCapitalGoods";
            return this.myDBSetting.GetDataTable(cmdText, false, new object[0]);
        }

        public override object GetCapitalGoodsScheduleMaxDate(long docKey)
        {
            // Returns the latest schedule ToDate for the document, untyped as object, taken from
            // the first row of a descending sort.
            return myDBSetting.ExecuteScalar("Select Top 1 ToDate From GSTCapitalGoodsSchedule Where DocKey = ? Order By ToDate Desc", new object[] { docKey });

        }

        internal override bool IsDuplicateDescription(long docKey, string description)
        {
            // The document itself is excluded, so saving it again with the same description is not
            // counted. Both sides are trimmed before comparing. For example, docKey 7 with "Laptop
            // " against another document stored as "Laptop" gives a count of 1, so the result is
            // true.
            return ((int)myDBSetting.ExecuteScalar("Select Count(*) From GSTCapitalGoods Where DocKey != ? AND LTRIM(RTRIM(Description)) = ?", new object[] { docKey, description.Trim() }) > 0);
        }
    }
}
