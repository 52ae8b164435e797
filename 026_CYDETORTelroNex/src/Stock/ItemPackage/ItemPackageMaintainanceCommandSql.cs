/*
 * Reads and writes item packages in SQL Server: a master row in Package, detail lines in
 * PackageDtl, and the sales and purchase document lines that point at a package through
 * PackageDocKey. Several read paths build a SELECT list from a comma-separated column string and
 * always add OpeningQty, SoldQty and PurchasedQty. After the fill they compute a BalQty column in
 * memory as opening plus purchased minus sold. Saving and deleting run on the DBSetting returned
 * by myDBSetting.StartTransaction, with script hooks before the writes, inside the transaction and
 * after it ends. A successful save also pushes the saved master rows into other open form tables.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.SearchFilter;
using DataError = CYDETOR.Data.DataError;



namespace CYDETOR.TelroNex.Stock.ItemPackage
{
    /// <summary>
    /// Concrete data layer for the item package command. Besides Package and PackageDtl, it reads
    /// ItemUOM, Item and ItemSubCode for barcode checks, and the sales and purchase document tables
    /// for usage and transaction lookups.
    /// </summary>
    public class ItemPackageMaintainanceCommandSql : ItemPackageMaintainanceCommand
    {
        #region LoadData

        /// <summary>
        /// Looks a package up by its code, not its key. The detail query reaches PackageCode
        /// through the join to Package. If no package matches, both tables are still returned, just
        /// empty.
        /// </summary>
        public override DataSet LoadData(string docNo)
        {
            DataSet resultDataSet = new DataSet();

            string sqlCommand = "SELECT * FROM Package WHERE PackageCode=?";
            DataTable dtMaster = myDBSetting.GetDataTable(sqlCommand, false, docNo);
            // Callers find the tables by these names, so both tables are renamed before they are
            // added to the set.
            dtMaster.TableName = MasterTableName;

            sqlCommand = "SELECT A.* FROM PackageDtl A, Package B WHERE A.DocKey=B.DocKey AND B.PackageCode=? ORDER BY Seq";
            DataTable dtDetail = myDBSetting.GetDataTable(sqlCommand, false, docNo);
            dtDetail.TableName = DetailTableName;

            resultDataSet.Tables.Add(dtMaster);
            resultDataSet.Tables.Add(dtDetail);

            return resultDataSet;
        }

        /// <summary>
        /// Leaves the work to DocumentHelper, using the master and detail SQL held in
        /// myMasterCommandSQL and myDetailCommandSQL.
        /// </summary>
        public override DataSet LoadData(long docKey)
        {
            return DocumentHelper.LoadMasterDetailData(myDBSetting, docKey, myMasterCommandSQL, myDetailCommandSQL);
        }

        /// <summary>
        /// Rewrites the requested columns into SQL and fills resultDataTable with every package.
        /// IsExpired and IsActive become CASE expressions, BalQty is dropped because it is computed
        /// after the fill, and any other name gets a Package. prefix. Example: "PackageCode,
        /// IsActive, BalQty" becomes "Package.PackageCode, case ... As
        /// IsActive,Package.OpeningQty,Package.SoldQty,Package.PurchasedQty, Package.DocKey".
        /// </summary>
        public override void LoadAllMasterData(string columnName, DataTable resultDataTable, bool isLoadSchema)
        {
            string[] tempColumnNames = columnName.Split(',');
            columnName = "";

            foreach (string column in tempColumnNames)
            {
                string _column = column.Trim();
                // The true argument makes these name tests case-insensitive, so "isexpired" is
                // matched as well.
                if (String.Compare(_column, "IsExpired", true) == 0)
                {
                    // Yields 'T' only when expiryDate is earlier than one day before the server's
                    // current time. A null expiryDate never satisfies the comparison, so it yields
                    // 'F'.
                    columnName += " case when(expiryDate < (GetDate()-1)) then 'T' else 'F' end AS IsExpired,";
                }
                else
                    if (String.Compare(_column, "IsActive", true) == 0)
                    {
                        // A null isActive is reported as 'F', so the column holds only 'T' or 'F'.
                        columnName += " case when isActive is null or isActive='F' then 'F' else 'T' end As IsActive,";
                    }
                    else
                    {
                        if (String.Compare(_column, "BalQty", true) != 0)
                        {
                            columnName += " Package." + _column + ",";
                        }
                    }
            }
            columnName = columnName.Trim();

            // Each fragment above ends with a comma, so one trailing comma is always left to
            // strip.
            if (columnName.Trim().EndsWith(","))
            {
                columnName = columnName.Trim().Remove(columnName.Trim().Length - 1, 1);
            }

            // BalQty needs these three quantities, so they are added when missing. The test is a
            // substring match on the whole built list, not an exact column-name match.
            if (!columnName.Contains("OpeningQty"))
            {
                columnName += ",Package.OpeningQty";
            }

            if (!columnName.Contains("SoldQty"))
            {
                columnName += ",Package.SoldQty";
            }

            if (!columnName.Contains("PurchasedQty"))
            {
                columnName += ",Package.PurchasedQty";
            }

            // DocKey is always appended last, so every result carries the package key.
            string sql = "Select " + columnName + ", Package.DocKey From Package";
            if (isLoadSchema == true)
            {
                // With (1=0) no rows come back, but the adapter still creates the columns. The
                // caller gets only the schema plus BalQty, and the loop below runs zero times.
                sql += " where (1=0) ";
            }

            // Uses its own connection built from the connection string rather than the DBSetting
            // helpers. The finally block closes and disposes it.
            SqlConnection sqlConn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                sqlConn.Open();
                SqlDataAdapter sqlDataAdaptar = new SqlDataAdapter(new SqlCommand(sql, sqlConn));
                // Clear drops existing rows but keeps the columns, so Fill reuses matching columns
                // and adds any new ones.
                resultDataTable.Clear();
                sqlDataAdaptar.Fill(resultDataTable);

                if (!resultDataTable.Columns.Contains("BalQty"))
                {
                    // Added only once, so calling again on the same table reuses the existing
                    // decimal column.
                    resultDataTable.Columns.Add("BalQty", typeof(Decimal));
                }

                foreach (DataRow dr in resultDataTable.Rows)
                {
                    // A null PurchasedQty is stored as 0 in the row before the sum. Example:
                    // opening 10, purchased null (written as 0) and sold 4 give BalQty 6.
                    if (dr["PurchasedQty"] == System.DBNull.Value)
                    {
                        dr["PurchasedQty"] = 0;
                    }
                    dr["BalQty"] = CYDETOR.Data.Convert.ToDecimal(dr["OpeningQty"]) + CYDETOR.Data.Convert.ToDecimal(dr["PurchasedQty"]) - CYDETOR.Data.Convert.ToDecimal(dr["SoldQty"]);
                    dr.EndEdit();
                }
                // Accepting the changes keeps the computed BalQty and the zeroed PurchasedQty from
                // appearing as pending edits.
                resultDataTable.AcceptChanges();
            }
            catch (SqlException sqlException)
            {
                // Only SqlException goes to DataError.HandleSqlException. Other exceptions pass
                // through after the finally block closes the connection.
                DataError.HandleSqlException(sqlException);
            }
            finally
            {
                sqlConn.Close();
                sqlConn.Dispose();
            }
        }
        #endregion

        internal override DataRow LoadItemUOMData(string itemCode, string UOM)
        {
            SqlConnection sqlConn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                sqlConn.Open();

                SqlCommand sqlCommand = new SqlCommand(LoadItemUOMDataSQL, sqlConn);
                sqlCommand.Parameters.AddWithValue("@ItemCode", itemCode);
                sqlCommand.Parameters.AddWithValue("@UOM", UOM);

                SqlDataAdapter adapter = new SqlDataAdapter(sqlCommand);
                DataTable dt = new DataTable();
                adapter.Fill(dt);

                if (dt.Rows.Count > 0)
                {
                    return dt.Rows[0];
                }

                return null;
            }
            catch (SqlException sqlException)
            {
                DataError.HandleSqlException(sqlException);
                // If HandleSqlException returns instead of throwing, the caller receives null, the
                // same as "not found".
                return null;
            }
            finally
            {
                sqlConn.Close();
                sqlConn.Dispose();
            }

        }

        /// <summary>
        /// Saves a package in this order: barcode check, then a transaction running BeforeSave, a
        /// copy of the data, OnSave, the audit log, the master and detail writes and the commit.
        /// After that come AcceptChanges on the live data, updates to the other form tables and
        /// AfterSave.
        /// </summary>
        internal override void SaveData(ItemPackageMaintainance itemPackage, CYDETOR.TelroNex.Common.AuditTrail.EventType eventType)
        {
            DataSet backupDataSet = null;

            // Paired with EnableTransactionCounter in the finally block below.
            TransactionControl.DisableTransactionCounter();
            // The barcode is checked only when the registry forbids duplicate barcodes and this
            // package does not allow duplicate item codes. The check runs before the transaction
            // starts, through myDBSetting.
            if (!DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.BarCode.AllowDuplicateBarCode()))
            {
                if (!itemPackage.AllowDuplicateItemCode)
                {
                    ValidateBarCode((string)itemPackage.BarCode, itemPackage.DocKey);
                }
            }

            // From here on, the script hooks, the audit log and the writes all use this
            // transactional dbSetting, not myDBSetting.
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                ItemPackageBeforeSaveEventArgs beforeSaveEvent = new ItemPackageBeforeSaveEventArgs(itemPackage, dbSetting);
                itemPackage.ScriptObject.RunMethod("BeforeSave", new Type[] { beforeSaveEvent.GetType() }, new object[] { beforeSaveEvent });

                // A non-empty ErrorMessage takes precedence over myAbort. Either one throws before
                // anything is written, and the finally block ends the transaction with no Commit.
                if (beforeSaveEvent.ErrorMessage != null && beforeSaveEvent.ErrorMessage.Length > 0)
                {
                    throw new StandardApplicationException(beforeSaveEvent.ErrorMessage);
                }
                else if (beforeSaveEvent.myAbort)
                {
                    throw new AppException();
                }

                // The copy, not the live dataset, is written. The live rows keep their pending
                // state until AcceptChanges further down, after the transaction has ended.
                backupDataSet = itemPackage.ItemPackageDataSet.Copy();

                // OnSave gets a fresh maintenance object wrapping the backup copy, so changes a
                // script makes to that data are the ones written below.
                ItemPackageOnSaveEventArgs onSaveEventArgs = new ItemPackageOnSaveEventArgs(new ItemPackageMaintainance(itemPackage.ItemPackageMaintainanceCommand, backupDataSet, itemPackage.ItemPackageAction), dbSetting);
                itemPackage.ScriptObject.RunMethod("OnSave", new Type[] { onSaveEventArgs.GetType() }, new object[] { onSaveEventArgs });

                // The audit entry goes into the same transaction before the rows change, so it
                // commits or rolls back with them.
                this.PostAuditLog(backupDataSet, dbSetting, eventType);

                // The master is saved before the detail, using SaveMasterDataSQL and
                // SaveDetailDataSQL against the backup copy.
                dbSetting.SimpleSaveDataSet(backupDataSet, MasterTableName, SaveMasterDataSQL);
                dbSetting.SimpleSaveDataSet(backupDataSet, DetailTableName, SaveDetailDataSQL);
                dbSetting.Commit();
            }
            catch (CYDETOR.Data.PrimaryKeyException)
            {
                // Replaces the key violation with one carrying the localized duplicate-package
                // message.
                throw new CYDETOR.Data.PrimaryKeyException(Localizer.GetString(ItemPackageStringId.ErrorDuplicateItemPackage));
            }
            catch (SqlException sqlException)
            {
                DataError.HandleSqlException(sqlException);
            }
            finally
            {
                TransactionControl.EnableTransactionCounter();
                dbSetting.EndTransaction();
            }

            // Reached only when no exception escaped the try block. It marks the live rows as
            // saved, so a second save does not resend the same changes.
            itemPackage.ItemPackageDataSet.AcceptChanges();

            // Runs only when the caller is on a thread other than myInvokeFormOwner's. Each
            // non-null table among cancel, command, delete, edit view and print gets the saved
            // master table through UpdateRowOtherDataTables on the owner's thread. When no invoke
            // is required, none of these updates happen here.
            if (myInvokeFormOwner != null && myInvokeFormOwner.InvokeRequired)
            {
                if (myAllOtherFormDataTable.dtCancel != null)
                    myInvokeFormOwner.Invoke(new OnUpdateRowOtherDataTablesDelegate(UpdateRowOtherDataTables), new object[] { myAllOtherFormDataTable.dtCancel, backupDataSet.Tables[MasterTableName] });
                if (myAllOtherFormDataTable.dtCmd != null)
                    myInvokeFormOwner.Invoke(new OnUpdateRowOtherDataTablesDelegate(UpdateRowOtherDataTables), new object[] { myAllOtherFormDataTable.dtCmd, backupDataSet.Tables[MasterTableName] });
                if (myAllOtherFormDataTable.dtDelete != null)
                    myInvokeFormOwner.Invoke(new OnUpdateRowOtherDataTablesDelegate(UpdateRowOtherDataTables), new object[] { myAllOtherFormDataTable.dtDelete, backupDataSet.Tables[MasterTableName] });
                if (myAllOtherFormDataTable.dtEditView != null)
                    myInvokeFormOwner.Invoke(new OnUpdateRowOtherDataTablesDelegate(UpdateRowOtherDataTables), new object[] { myAllOtherFormDataTable.dtEditView, backupDataSet.Tables[MasterTableName] });
                if (myAllOtherFormDataTable.dtPrint != null)
                    myInvokeFormOwner.Invoke(new OnUpdateRowOtherDataTablesDelegate(UpdateRowOtherDataTables), new object[] { myAllOtherFormDataTable.dtPrint, backupDataSet.Tables[MasterTableName] });
            }

            ItemPackageEventArgs afterSaveEvent = new ItemPackageEventArgs(itemPackage);
            // AfterSave runs after the transaction has ended and gets the live itemPackage, not
            // the backup copy.
            itemPackage.ScriptObject.RunMethod("AfterSave", new Type[] { afterSaveEvent.GetType() }, new object[] { afterSaveEvent });

        }

        /// <summary>
        /// Deletes a package. It refuses if any document line uses the package, and treats a
        /// missing record as a concurrency conflict. Then, in one transaction, it runs
        /// BeforeDelete, writes the audit log, deletes detail and then master rows, runs OnDelete
        /// and commits. AfterDelete runs at the end.
        /// </summary>
        protected override void DeleteData(long docKey)
        {
            #region Check Stock Package Transaction
            // The UNION collects PackageDocKey from 17 sales and purchase detail tables and drops
            // duplicates. The left join to Package only supplies PackageCode for the error
            // message. The key filter is applied outside the derived table.
            string transactionCodeSql = @"Select A.*, Package.PackageCode FROM (Select PackageDocKey From XSDTL
UNION Select PackageDocKey From CSDTL
UNION Select PackageDocKey From IVDTL
UNION Select PackageDocKey From CNDTL
UNION Select PackageDocKey From DNDTL
UNION Select PackageDocKey From DODTL
UNION Select PackageDocKey From DRDTL
UNION Select PackageDocKey From QTDTL
UNION Select PackageDocKey From SODTL
UNION Select PackageDocKey From XPDTL
UNION Select PackageDocKey From CPDTL
UNION Select PackageDocKey From PIDTL
UNION Select PackageDocKey From GRDTL
UNION Select PackageDocKey From GTDTL
UNION Select PackageDocKey From PODTL
UNION Select PackageDocKey From PRDTL
UNION Select PackageDocKey From RQDTL
) A
Left Outer Join Package ON Package.DocKey= A.PackageDocKey Where A.PackageDocKey=?";

            DataTable dt = myDBSetting.GetDataTable(transactionCodeSql, false, docKey);

            // Any row means at least one document line references this package. The message shows
            // the first row's PackageCode.
            if (dt.Rows.Count > 0)
            {
                throw new StandardApplicationException(Localizer.GetString(ItemPackageStringId.ErrorMessage_CannotDeleteItemPackage, dt.Rows[0]["PackageCode"].ToString()));
            }
            #endregion


            // Reloads the package through View so the hooks and the audit log see current data. A
            // null result is raised as DBConcurrencyException.
            ItemPackageMaintainance itemPackage = View(docKey);
            if (itemPackage == null)
            {
                throw new DBConcurrencyException();
            }

            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                ItemPackageBeforeDeleteEventArgs beforeDeleteEvent = new ItemPackageBeforeDeleteEventArgs(itemPackage, dbSetting);
                itemPackage.ScriptObject.RunMethod("BeforeDelete", new Type[] { beforeDeleteEvent.GetType() }, new object[] { beforeDeleteEvent });
                if (beforeDeleteEvent.ErrorMessage != null && beforeDeleteEvent.ErrorMessage.Length > 0)
                {
                    throw new StandardApplicationException(beforeDeleteEvent.ErrorMessage);
                }
                else if (beforeDeleteEvent.myAbort)
                {
                    // An abort without a message throws StandardApplicationException with empty
                    // text, whereas SaveData throws AppException in the same case.
                    throw new StandardApplicationException("");
                }

                // The audit log is written from the data View loaded, before the rows are removed.
                this.PostAuditLog(itemPackage.ItemPackageDataSet, dbSetting, CYDETOR.TelroNex.Common.AuditTrail.EventType.Delete);

                // Detail lines are deleted before the master, both by @DocKey on commands from the
                // transactional dbSetting.
                SqlCommand command = dbSetting.CreateCommand(DeleteDetailDataSQL);
                command.Parameters.AddWithValue("@DocKey", docKey);
                command.ExecuteNonQuery();

                command = dbSetting.CreateCommand(DeleteMasterDataSQL);
                command.Parameters.AddWithValue("@DocKey", docKey);
                command.ExecuteNonQuery();

                // OnDelete runs after the deletes but before Commit, so its work joins the same
                // transaction. An exception it raises skips the commit.
                ItemPackageOnDeleteEventArgs onDeleteEvent = new ItemPackageOnDeleteEventArgs(itemPackage, dbSetting);
                itemPackage.ScriptObject.RunMethod("OnDelete", new Type[] { onDeleteEvent.GetType() }, new object[] { onDeleteEvent });

                dbSetting.Commit();
            }
            catch (SqlException sqlException)
            {
                DataError.HandleSqlException(sqlException);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            ItemPackageEventArgs afterDeleteEvent = new ItemPackageEventArgs(itemPackage);
            // AfterDelete runs once the transaction has ended.
            itemPackage.ScriptObject.RunMethod("AfterDelete", new Type[] { afterDeleteEvent.GetType() }, new object[] { afterDeleteEvent });
        }

        #region Search

        /// <summary>
        /// Builds a column list like LoadAllMasterData's, with exact, case-sensitive name tests and
        /// no IsActive rewrite. It combines the criteria with expiry and active filters and fills
        /// or merges into resultDataTable. Ticks in checkEditColumnName are restored for rows that
        /// survive a merge.
        /// </summary>
        public override void BasicSearch(ItemPackageCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string[] columnNames = columnName.Split(',');

            columnName = "";

            foreach (string column in columnNames)
            {
                if (column.Trim() == "IsExpired")
                {
                    columnName += "case when(expiryDate < (GetDate()-1)) then 'T' else 'F' end AS IsExpired,";
                }
                else if (column.Trim() != "BalQty")
                {
                    // Replace swaps the whole untrimmed entry for the prefixed, trimmed name.
                    // Example: " Qty" becomes "Package.Qty,".
                    columnName += column.Replace(column, "Package." + column.Trim() + ",");
                }
            }

            if (columnName.EndsWith(","))
            {
                columnName = columnName.Remove(columnName.Length - 1, 1);
            }

            columnName = columnName.Trim();

            if (!columnName.Contains("OpeningQty"))
            {
                columnName += ",Package.OpeningQty";
            }

            if (!columnName.Contains("SoldQty"))
            {
                columnName += ",Package.SoldQty";
            }

            if (!columnName.Contains("PurchasedQty"))
            {
                columnName += ",Package.PurchasedQty";
            }


            SqlConnection sqlConn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand sqlCommand = new SqlCommand();
                sqlCommand.Connection = sqlConn;

                // Sets MatchAll to false on the caller's criteria object before BuildSQL. BuildSQL
                // adds its parameters to sqlCommand.
                criteria.MatchAll = false;
                String whereClause = criteria.BuildSQL(sqlCommand);

                // Unless expired packages are requested, the query keeps only packages expiring
                // today or later, or with no expiry date. Example: a criteria clause X becomes "(
                // X) AND (ExpiryDate >= @Today OR ExpiryDate is null) ".
                if (!criteria.IncludeExpiredPackage)
                {
                    if (whereClause.Trim().Length > 0)
                    {
                        whereClause = "( " + whereClause + ") AND ";
                    }
                    whereClause += "(ExpiryDate >= @Today OR ExpiryDate is null) ";
                    sqlCommand.Parameters.AddWithValue("@Today", DateTime.Today);
                }

                // When an active filter follows an existing condition, the whole clause is wrapped
                // and joined with AND. Example: no criteria, IncludeExpiredPackage false and
                // IncludeActive.Yes give "(( ExpiryDate filter )) AND isActive = 'T' ". No
                // criteria with expired packages included gives just "isActive = 'T' ".
                if (whereClause.Trim().Length > 0 || !criteria.IncludeExpiredPackage)
                {
                    if (criteria.IncludeActivePackage != IncludeActive.All)
                    {
                        whereClause = "(" + whereClause + ") AND ";
                    }
                }

                if (criteria.IncludeActivePackage != IncludeActive.All)
                {
                    if (criteria.IncludeActivePackage == IncludeActive.Yes)
                    {
                        whereClause += "isActive = 'T' ";
                    }
                    else
                    {
                        whereClause += "isActive = 'F' ";
                    }
                }

                String sql = "";
                // With no conditions at all, a (1=1) predicate keeps the statement shape the same.
                if (whereClause.Length == 0)
                {
                    sql = String.Format("Select {0}, DocKey From Package Where (1=1)", columnName);
                }
                else
                {
                    sql = String.Format("Select {0}, DocKey FROM package Where {1}", columnName, whereClause);
                }

                sqlCommand.CommandText = sql;
                SqlDataAdapter sqlDataAdaptar = new SqlDataAdapter(sqlCommand);

                // With KeepSearchResult true the existing rows are kept. The DocKeys of rows
                // ticked in checkEditColumnName are saved first, so the ticks can be reapplied
                // after new results are merged in.
                Nullable<Int64>[] keepCheck = null;

                if (criteria.KeepSearchResult == false)
                {
                    resultDataTable.Clear();
                }
                else
                {
                    if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                    {
                        DataRow[] rows = resultDataTable.Select(String.Format("{0} = true", checkEditColumnName));
                        keepCheck = new Nullable<Int64>[rows.Length];
                        for (int i = 0; i < rows.Length; i++)
                        {
                            keepCheck[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DocKey"]);
                        }
                    }
                }

                sqlConn.Open();
                sqlDataAdaptar.Fill(resultDataTable);

                // A DocKey primary key is set only when the table has none. Rows.Find below
                // depends on it, and Fill uses it to merge rows by key rather than appending
                // duplicates.
                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new System.Data.DataColumn[] { resultDataTable.Columns["DocKey"] };
                }

                if (!resultDataTable.Columns.Contains("BalQty"))
                {
                    resultDataTable.Columns.Add("BalQty", typeof(Decimal));
                }

                foreach (DataRow dr in resultDataTable.Rows)
                {
                    if (dr["PurchasedQty"] == System.DBNull.Value)
                    {
                        dr["PurchasedQty"] = 0;
                    }
                    dr["BalQty"] = CYDETOR.Data.Convert.ToDecimal(dr["OpeningQty"]) + CYDETOR.Data.Convert.ToDecimal(dr["PurchasedQty"]) - CYDETOR.Data.Convert.ToDecimal(dr["SoldQty"]);
                    dr.EndEdit();
                }

                if (keepCheck != null)
                {
                    foreach (Nullable<Int64> packageKey in keepCheck)
                    {
                        // Keys that no longer appear in the results come back as null and are
                        // skipped.
                        DataRow row = resultDataTable.Rows.Find(packageKey);
                        if (row != null)
                        {
                            row[checkEditColumnName] = true;
                        }
                    }
                }
                // The recomputed BalQty and restored ticks are accepted so they do not show as
                // user edits.
                resultDataTable.AcceptChanges();
            }
            catch (SqlException sqlException)
            {
                DataError.HandleSqlException(sqlException);
            }
            finally
            {
                sqlConn.Close();
                sqlConn.Dispose();
            }
        }

        #endregion

        /// <summary>
        /// Throws on the first place the barcode is already used, checked in this order: another
        /// package, an item UOM barcode, an item code, an item subcode. A null or empty barcode
        /// passes. Example: a barcode found on an ItemUOM row fails the second check, and the
        /// message names that ItemCode and UOM.
        /// </summary>
        protected override void ValidateBarCode(string barCode, long packageDocKey)
        {
            if (String.IsNullOrEmpty(barCode))
            {
                return;
            }

            // Excluding this package's own DocKey lets a package be saved again with its current
            // barcode.
            DataRow matchRow = myDBSetting.GetFirstDataRow("SELECT PackageCode FROM Package WHERE BarCode = ? And DocKey !=?", barCode, packageDocKey);
            if (matchRow != null)
            {
                throw new AppException(Localizer.GetString(ItemPackageStringId.ErrorMessage_BarCodeAlreadyExistInPacakge, barCode, matchRow["PackageCode"].ToString()));
            }

            matchRow = myDBSetting.GetFirstDataRow("SELECT ItemCode, UOM FROM ItemUOM WHERE BarCode = ?", barCode);
            if (matchRow != null)
            {
                throw new AppException(Localizer.GetString(ItemPackageStringId.ErrorMessage_BarCodeAlreadyExistInItem, barCode, matchRow["ItemCode"].ToString(), matchRow["UOM"].ToString()));
            }

            matchRow = myDBSetting.GetFirstDataRow("SELECT ItemCode FROM Item WHERE ItemCode = ?", barCode);
            if (matchRow != null)
            {
                throw new AppException(Localizer.GetString(ItemPackageStringId.ErrorMessage_BarCodeAlreadyUsedAsItem, barCode));
            }

            matchRow = myDBSetting.GetFirstDataRow("SELECT SubCode FROM ItemSubCode WHERE SubCode = ?", barCode);
            if (matchRow != null)
            {
                throw new AppException(Localizer.GetString(ItemPackageStringId.ErrorMessage_BarCodeAlreadyUsedAsSubItem, barCode));
            }
        }

        /// <summary>
        /// Searches through the Z alias. The inner query joins Package A with PackageDTL B, so only
        /// packages with at least one detail line are returned, and the criteria may test columns
        /// of either table. BalQty and TotalSoldQty are skipped because they are computed locally.
        /// </summary>
        public override void AdvanceSearch(ItemPackageAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string[] columnNames = columnName.Split(',');

            columnName = "";

            foreach (string column in columnNames)
            {
                string _column = column.Trim();
                if (String.Compare(_column, "IsExpired", true) == 0)
                {
                    columnName += " case when(Z.expiryDate < (GetDate()-1)) then 'T' else 'F' end AS IsExpired,";
                }
                else if (String.Compare(_column, "BalQty", true) != 0 && String.Compare(_column, "TotalSoldQty", true) != 0)
                {
                    columnName += " Z." + _column + ",";
                }
            }

            if (columnName.EndsWith(","))
            {
                columnName = columnName.Remove(columnName.Length - 1, 1);
            }

            columnName = columnName.Trim();

            if (!columnName.Contains("OpeningQty"))
            {
                columnName += ",Z.OpeningQty";
            }

            if (!columnName.Contains("SoldQty"))
            {
                columnName += ",Z.SoldQty";
            }

            if (!columnName.Contains("PurchasedQty"))
            {
                columnName += ",Z.PurchasedQty";
            }

            SqlConnection sqlConn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand sqlCommand = new SqlCommand();
                sqlCommand.Connection = sqlConn;

                // MatchAll is left as the caller set it here, unlike BasicSearch.
                String whereClause = criteria.BuildSQL(sqlCommand);

                string sql = string.Empty;
                if (whereClause != string.Empty)
                {
                    // Using IN on the subquery returns each package once, even when several of its
                    // detail lines match.
                    sql = String.Format(@"Select {0},Z.DocKey From Package Z WHERE Z.docKey in (Select A.DocKey From Package A , PackageDTL B where A.DocKey = B.DocKey and {1} )", columnName, whereClause);
                }
                else
                {
                    sql = String.Format(@"Select {0},Z.DocKey From Package Z WHERE Z.docKey in (Select A.DocKey From Package A , PackageDTL B where A.DocKey = B.DocKey )", columnName);
                }

                sqlCommand.CommandText = sql;
                SqlDataAdapter sqlDataAdaptar = new SqlDataAdapter(sqlCommand);

                Nullable<Int64>[] keepCheck = null;

                if (criteria.KeepSearchResult == false)
                {
                    resultDataTable.Clear();
                }
                else
                {
                    if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                    {
                        DataRow[] rows = resultDataTable.Select(String.Format("{0} = true", checkEditColumnName));
                        keepCheck = new Nullable<Int64>[rows.Length];
                        for (int i = 0; i < rows.Length; i++)
                        {
                            keepCheck[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DocKey"]);
                        }
                    }
                }

                sqlConn.Open();
                sqlDataAdaptar.Fill(resultDataTable);

                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new System.Data.DataColumn[] { resultDataTable.Columns["DocKey"] };
                }

                if (!resultDataTable.Columns.Contains("TotalSoldQty"))
                {
                    // TotalSoldQty is a DataTable expression column the framework keeps in step
                    // with the row. Example: opening 10 and sold 4 give 14.
                    resultDataTable.Columns.Add("TotalSoldQty", typeof(Decimal), "OpeningQty +  SoldQty");
                }

                if (!resultDataTable.Columns.Contains("BalQty"))
                {
                    resultDataTable.Columns.Add("BalQty", typeof(Decimal));
                }


                // Ticks are restored before BalQty is computed here. Both happen before
                // AcceptChanges, so the order does not change the final row state.
                if (keepCheck != null)
                {
                    foreach (Nullable<Int64> packageKey in keepCheck)
                    {
                        DataRow row = resultDataTable.Rows.Find(packageKey);
                        if (row != null)
                        {
                            row[checkEditColumnName] = true;
                        }
                    }
                }

                foreach (DataRow dr in resultDataTable.Rows)
                {
                    if (dr["PurchasedQty"] == System.DBNull.Value)
                    {
                        dr["PurchasedQty"] = 0;
                    }
                    dr["BalQty"] = CYDETOR.Data.Convert.ToDecimal(dr["OpeningQty"]) + CYDETOR.Data.Convert.ToDecimal(dr["PurchasedQty"]) - CYDETOR.Data.Convert.ToDecimal(dr["SoldQty"]);
                    dr.EndEdit();
                }

                resultDataTable.AcceptChanges();
            }
            catch (SqlException sqlException)
            {
                DataError.HandleSqlException(sqlException);
                // Unlike BasicSearch, the SqlException is rethrown after handling, so the caller
                // always sees the failure.
                throw;
            }
            finally
            {
                sqlConn.Close();
                sqlConn.Dispose();
            }
        }

        /// <summary>
        /// Loads one package for printing. Only detail lines flagged PrintOut = 'T' are included,
        /// ordered by Seq.
        /// </summary>
        protected override DataSet LoadReportData(long docKey)
        {
            string sql1 = "SELECT * FROM Package WHERE DocKey= ? ";

            string sql2 = " SELECT A.* FROM  PackageDtl A INNER JOIN Package B  " +
                                            "ON A.DocKey = B.DocKey  WHERE (A.DocKey = ?) And A.PrintOut = 'T' ORDER BY A.Seq";

            DataSet dataSet = new DataSet();

            myDBSetting.LoadDataSet(dataSet, MasterTableName, sql1, false, docKey);
            myDBSetting.LoadDataSet(dataSet, DetailTableName, sql2, false, docKey);

            return dataSet;
        }

        /// <summary>
        /// Loads the five lowest-DocKey packages and their printable lines as a small sample set.
        /// Detail rows are ordered by DocKey and then Seq to group them by package.
        /// </summary>
        protected override DataSet LoadDesignReportData()
        {
            string sql1 = "SELECT TOP 5 * FROM Package ORDER BY DOCKEY";

            string sql2 = " SELECT A.* FROM  PackageDtl A INNER JOIN Package B  " +
                                            "ON A.DocKey = B.DocKey  WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM Package ORDER BY DOCKEY)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";

            DataSet dataSet = new DataSet();

            myDBSetting.LoadDataSet(dataSet, MasterTableName, sql1, false);
            myDBSetting.LoadDataSet(dataSet, DetailTableName, sql2, false);

            return dataSet;
        }

        #region Listing

        /// <summary>
        /// Replaces myItemPackageDataSet on every call and fills master and detail tables filtered
        /// by the package code criteria. It adds BalQty to the master and links the tables with
        /// MasterDetailRelation. Only the master table is returned; the details are reached through
        /// the relation.
        /// </summary>
        public override DataTable LoadItemPackageListing(ItemPackageListingCriteria itempackageListingCriteria)
        {
            myItemPackageDataSet = new DataSet();
            SqlConnection sqlConn = new SqlConnection(myDBSetting.ConnectionString);


            SqlCommand sqlMasterCommand = new SqlCommand();
            SqlCommand sqlDetailCommand = new SqlCommand();

            SearchCriteria criteria = new SearchCriteria();
            criteria.AddFilter(itempackageListingCriteria.PackageCodeFilter);

            String whereClause = "";

            // BuildSQL is called once per command so each command gets its own parameters. The
            // clause text kept is the second call's, and both queries use it with alias A.
            whereClause = criteria.BuildSQL(sqlMasterCommand);
            whereClause = criteria.BuildSQL(sqlDetailCommand);

            if (whereClause.Length != 0)
            {
                whereClause = " WHERE " + whereClause;
            }
            #region SQL Statement
            String masterSql = "SELECT A.* FROM Package A" +
                            whereClause;

            // The detail query joins Package as A so the same A-based clause filters detail lines
            // by their package.
            String detailSql = "SELECT B.* FROM PackageDtl B " +
                              "LEFT OUTER JOIN Package A ON B.DocKey=A.DocKey " +
                              whereClause + " Order By B.Seq ";
            #endregion

            try
            {
                sqlConn.Open();

                sqlMasterCommand.CommandText = masterSql;
                sqlMasterCommand.Connection = sqlConn;
                SqlDataAdapter sqlMasterDataAdapter = new SqlDataAdapter(sqlMasterCommand);
                sqlMasterDataAdapter.Fill(myItemPackageDataSet, MasterTableName);

                sqlDetailCommand.CommandText = detailSql;
                sqlDetailCommand.Connection = sqlConn;
                SqlDataAdapter sqlDetailDataAdapter = new SqlDataAdapter(sqlDetailCommand);
                sqlDetailDataAdapter.Fill(myItemPackageDataSet, DetailTableName);

                if (!myItemPackageDataSet.Tables[MasterTableName].Columns.Contains("BalQty"))
                {
                    myItemPackageDataSet.Tables[MasterTableName].Columns.Add("BalQty", typeof(Decimal));
                }

                foreach (DataRow dr in myItemPackageDataSet.Tables[MasterTableName].Rows)
                {
                    if (dr["PurchasedQty"] == System.DBNull.Value)
                    {
                        dr["PurchasedQty"] = 0;
                    }
                    dr["BalQty"] = CYDETOR.Data.Convert.ToDecimal(dr["OpeningQty"]) + CYDETOR.Data.Convert.ToDecimal(dr["PurchasedQty"]) - CYDETOR.Data.Convert.ToDecimal(dr["SoldQty"]);
                    dr.EndEdit();
                }
                myItemPackageDataSet.Tables[MasterTableName].AcceptChanges();

                // By default Relations.Add creates constraints, so each detail DocKey must have a
                // master row. Filtering both queries with the same clause keeps the two sets
                // aligned.
                myItemPackageDataSet.Relations.Add("MasterDetailRelation", myItemPackageDataSet.Tables[MasterTableName].Columns["DocKey"], myItemPackageDataSet.Tables[DetailTableName].Columns["DocKey"]);

            }
            catch (SqlException sqlException)
            {
                DataError.HandleSqlException(sqlException);
            }
            finally
            {
                sqlConn.Close();
                sqlConn.Dispose();
            }

            return myItemPackageDataSet.Tables[MasterTableName];
        }
        #endregion

        public override DataTable GetAllPackage()
        {
            // Returns every package row with all columns and no filtering.
            string sql = @"Select * from Package";

            return myDBSetting.GetDataTable(sql, false);
        }

        /// <summary>
        /// Gathers every document line that uses a package into one table. The nine sales and eight
        /// purchase prefixes are formatted into the header and DTL table names, and each result
        /// carries its prefix as DocType. Each group runs only when the user holds the matching
        /// access right. With neither right the table is returned empty, with no columns.
        /// </summary>
        public override DataTable GetPackageTransaction(string packageCode, string accNo)
        {
            string[] arrSelDocItemType = { "QT", "SO", "DO", "IV", "CS", "CN", "DN", "DR", "XS" };
            string[] arrPurDocItemType = { "RQ", "PO", "GR", "PI", "CP", "PR", "GT", "XP" };
            DataTable dt = new DataTable();

            // SubTotal is Qty times UnitPrice minus DiscountAmt. Example: 3 at 5 with 2 discount
            // gives 13.
            string selectSql = @"SELECT DISTINCT '{0}' AS DocType, A.DocKey, A.DocNo, A.DocDate, A.DebtorCode AS AccNo, A.DebtorName AS CompanyName, B.Location, B.Qty, B.DiscountAmt, B.UnitPrice, (B.Qty * B.UnitPrice - B.DiscountAmt) AS SubTotal 
                                FROM {0} A, {0}DTL B, Package C 
                                WHERE A.DocKey = B.DocKey AND B.PackageDocKey = C.DocKey ";
            string purchaseSql = @"SELECT DISTINCT '{0}' AS DocType, A.DocKey, A.DocNo, A.DocDate, A.CreditorCode AS AccNo, A.CreditorName AS CompanyName, B.Location, B.Qty, B.DiscountAmt, B.UnitPrice, (B.Qty * B.UnitPrice - B.DiscountAmt) AS SubTotal 
                                FROM {0} A, {0}DTL B, Package C 
                                WHERE A.DocKey = B.DocKey AND B.PackageDocKey = C.DocKey ";

            // An empty string means "no filter". Both parameters are still added to every command,
            // whether used or not.
            if (packageCode != "")
            {
                selectSql += "AND C.PackageCode = @packageCode ";
                purchaseSql += "AND C.PackageCode = @packageCode ";
            }

            if (accNo != "")
            {
                // The account matches DebtorCode on sales and CreditorCode on purchases. Both are
                // aliased AccNo, so every query yields the same columns for the shared table.
                selectSql += "AND A.DebtorCode = @accNo ";
                purchaseSql += "AND A.CreditorCode = @accNo ";
            }

            // One connection is reused for all queries, opened before each fill and closed in that
            // query's finally block.
            SqlConnection sqlConn = new SqlConnection(myDBSetting.ConnectionString);
            if (myUserAuthentication.AccessRight.IsAccessible("INQ_ITEM_PKG_TRANS_SALES_SHOW"))
            {
                foreach (string docItemType in arrSelDocItemType)
                {
                    string sql = String.Format(selectSql, docItemType);

                    try
                    {
                        SqlCommand sqlCommand = new SqlCommand();

                        sqlCommand.Connection = sqlConn;
                        sqlCommand.Parameters.AddWithValue("@packageCode", packageCode);
                        sqlCommand.Parameters.AddWithValue("@accNo", accNo);

                        // The agent filter is built per command because it may add parameters to
                        // that command. Sales documents are filtered on A.SalesAgent.
                        string agentSql = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(sqlCommand, "A.SalesAgent");

                        if (agentSql.Length > 0)
                        {
                            sql += " AND " + agentSql;
                        }

                        sqlCommand.CommandText = sql;
                        SqlDataAdapter sqlDataAdaptar = new SqlDataAdapter(sqlCommand);

                        sqlConn.Open();
                        // The first Fill creates the columns; later fills append their rows under
                        // the same column names.
                        sqlDataAdaptar.Fill(dt);

                    }

                    catch (SqlException sqlException)
                    {
                        DataError.HandleSqlException(sqlException);
                        throw;
                    }
                    finally
                    {
                        sqlConn.Close();
                    }
                }
            }
            if (myUserAuthentication.AccessRight.IsAccessible("INQ_ITEM_PKG_TRANS_PURCHASE_SHOW"))
            {
                foreach (string docItemType in arrPurDocItemType)
                {
                    string sql = String.Format(purchaseSql, docItemType);

                    try
                    {
                        SqlCommand sqlCommand = new SqlCommand();

                        sqlCommand.Connection = sqlConn;
                        sqlCommand.Parameters.AddWithValue("@packageCode", packageCode);
                        sqlCommand.Parameters.AddWithValue("@accNo", accNo);

                        // Purchase documents are filtered on A.PurchaseAgent through the purchase
                        // agent builder.
                        string agentSql = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(sqlCommand, "A.PurchaseAgent");

                        if (agentSql.Length > 0)
                        {
                            sql += " AND " + agentSql;
                        }

                        sqlCommand.CommandText = sql;
                        SqlDataAdapter sqlDataAdaptar = new SqlDataAdapter(sqlCommand);

                        sqlConn.Open();
                        sqlDataAdaptar.Fill(dt);

                    }

                    catch (SqlException sqlException)
                    {
                        DataError.HandleSqlException(sqlException);
                        throw;
                    }
                    finally
                    {
                        sqlConn.Close();
                    }
                }
            }
            return dt;
        }
    }
}
