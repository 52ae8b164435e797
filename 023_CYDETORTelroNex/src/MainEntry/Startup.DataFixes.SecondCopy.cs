/*
 * Startup steps that repair data and upgrade the schema of a company database, each run as its own
 * self-contained step against the DBSetting passed in. The data fixes open a transaction from that
 * setting, run bulk SQL, commit only if every statement succeeds, and always end the transaction
 * in a finally block. SqlExceptions go to DataError.HandleSqlException, and any other exception
 * propagates. The schema steps each check the database first: a stored version string, or the
 * current size or base type of a user-defined type. They apply an embedded SQL script or stored
 * procedure only when that check says the upgrade is still due, and report failures with
 * AppMessage instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Clients;
using CYDETOR.TelroNex.XtraReports;
using CYDETOR.TelroNex.GST;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.PASync;
using CYDETOR.TelroNex.ManageAccountBook;
using CYDETOR.Misc;
using CYDETOR.Application;
using CYDETOR.TelroNex.Stock;
using System.IO;
using CYDETOR.TelroNex.CurrencyRate;
using CYDETOR.TelroNex.Manufacturing;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.DocumentSetting;

namespace CYDETOR.TelroNex.MainEntry
{
	public partial class Startup 
	{
        /// <summary>
        /// Makes FOCDtlKey unique within each document detail table and moves the matching StockDTL
        /// rows onto the new keys. Within each duplicate group the first row keeps the shared key
        /// and every later row gets a fresh key from the registry. For example, if rows in DocKey 1
        /// and DocKey 2 both hold FOCDtlKey 900, the DocKey 1 row keeps 900. The DocKey 2 row gets
        /// new key N, and its StockDTL row (DocKey 2, DtlKey 900) is changed to DtlKey N.
        /// </summary>
        private void FixFocDtlKeyError(DBSetting dbSetting)
        {
            string[] tableNames = new string[] { "DODTL", "IVDTL", "CSDTL", "CNDTL", "DNDTL", "DRDTL", "GRDTL", "PIDTL", "CPDTL", "PRDTL", "GTDTL" };

            DBRegistry dbRegistry = DBRegistry.Create(dbSetting);

            DBSetting newDBSetting = dbSetting.StartTransaction();
            // Raises the timeout for this transaction, because the updates scan whole detail
            // tables.
            newDBSetting.CommandTimeOut = 1800;

            try
            {
                for (int i = 0; i < tableNames.Length; i++)
                {
                    string tableName = tableNames[i];

                    // A FOC key on a row with no free quantity is cleared first, so that such rows
                    // are not counted as duplicates below.
                    newDBSetting.ExecuteNonQuery(string.Format("UPDATE {0} SET FOCDtlKey=NULL WHERE FocDtlKey IS NOT NULL AND (FocQty=0 OR FocQty IS NULL)", tableName));

                    // Returns only rows whose FocDtlKey occurs more than once, sorted so that rows
                    // sharing a key come out next to each other. The loop below depends on that
                    // ordering.
                    DataTable dataTable = newDBSetting.GetDataTable(string.Format(@"select DtlKey, DocKey, FOCDtlKey FROM {0} where FocDtlKey IN (select FocDtlKey from {0} WHERE FocDtlKey IS NOT NULL GROUP BY FocDtlKey HAVING COUNT(*) > 1) Order By FocDtlKey", tableName), false);
                    if (dataTable.Rows.Count > 0)
                    {
                        // The value -1 acts as "no group yet", so the first row read always starts
                        // a new group.
                        long focDtlKey = -1;

                        for (int j = 0; j < dataTable.Rows.Count; j++)
                        {
                            DataRow row = dataTable.Rows[j];

                            long newFOCDtlKey = CYDETOR.Data.Convert.ToInt64(row["FOCDtlKey"]);
                            // A changed key means this row is the first of a new group, so it
                            // keeps its key. Only the second and later rows of a group reach the
                            // else branch.
                            if (focDtlKey != newFOCDtlKey)
                            {
                                focDtlKey = newFOCDtlKey;
                            }
                            else
                            {
                                long newDtlKey = dbRegistry.IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());

                                newDBSetting.ExecuteNonQuery(string.Format("UPDATE {0} SET FOCDtlKey=? WHERE DtlKey=?", tableName),
                                    newDtlKey,
                                    CYDETOR.Data.Convert.ToInt64(row["DtlKey"]));

                                // StockDTL rows are matched on both DocKey and the old shared key.
                                // This moves only the stock row that belongs to this document and
                                // leaves the group's first row pointing at the old key.
                                newDBSetting.ExecuteNonQuery("UPDATE StockDTL SET DtlKey=? WHERE DocKey=? AND DtlKey=?",
                                    newDtlKey,
                                    CYDETOR.Data.Convert.ToInt64(row["DocKey"]),
                                    focDtlKey);
                            }
                        }
                    }
                }

                // Commit is reached only when every table succeeds. After a SqlException the work
                // is left uncommitted when EndTransaction runs.
                newDBSetting.Commit();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                newDBSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Same duplicate-splitting pass as FixFocDtlKeyError, applied to InDtlKey on the two
        /// tables that carry an inbound detail key. There is no clearing step first, so every
        /// non-null InDtlKey takes part in the duplicate search.
        /// </summary>
        private void FixInDtlKeyError(DBSetting dbSetting)
        {
            string[] tableNames = new string[] { "XFERDTL", "UOMConvDTL" };

            DBRegistry dbRegistry = DBRegistry.Create(dbSetting);

            DBSetting newDBSetting = dbSetting.StartTransaction();
            newDBSetting.CommandTimeOut = 1800;

            try
            {
                for (int i = 0; i < tableNames.Length; i++)
                {
                    string tableName = tableNames[i];

                    // Rows are ordered by InDtlKey so that the first row of each duplicate group
                    // keeps the key and the rows after it are renumbered.
                    DataTable dataTable = newDBSetting.GetDataTable(string.Format(@"select DtlKey, DocKey, InDtlKey FROM {0} where InDtlKey IN (select InDtlKey from {0} WHERE InDtlKey IS NOT NULL GROUP BY InDtlKey HAVING COUNT(*) > 1) Order By InDtlKey", tableName), false);
                    if (dataTable.Rows.Count > 0)
                    {
                        long inDtlKey = -1;

                        for (int j = 0; j < dataTable.Rows.Count; j++)
                        {
                            DataRow row = dataTable.Rows[j];

                            long newInDtlKey = CYDETOR.Data.Convert.ToInt64(row["InDtlKey"]);
                            if (inDtlKey != newInDtlKey)
                            {
                                inDtlKey = newInDtlKey;
                            }
                            else
                            {
                                long newDtlkey = dbRegistry.IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());

                                newDBSetting.ExecuteNonQuery(string.Format("UPDATE {0} SET InDtlKey=? WHERE DtlKey=?", tableName),
                                    newDtlkey,
                                    CYDETOR.Data.Convert.ToInt64(row["DtlKey"]));

                                // The StockDTL row of this row's document that still carries the
                                // shared InDtlKey is moved to the new key.
                                newDBSetting.ExecuteNonQuery("UPDATE StockDTL SET DtlKey=? WHERE DocKey=? AND DtlKey=?",
                                    newDtlkey,
                                    CYDETOR.Data.Convert.ToInt64(row["DocKey"]),
                                    inDtlKey);
                            }
                        }
                    }
                }

                newDBSetting.Commit();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                newDBSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Brings StockDTL.DocKey back in line with the document tables its DtlKey points to, then
        /// removes duplicate StockDTL rows. It matches on FOCDtlKey and InDtlKey, so it gives
        /// correct results only when those keys are unique, which is what the two methods above
        /// enforce.
        /// </summary>
        private void FixStockDTLDocKeyError(DBSetting dbSetting)
        {
            // Position i in docTypes pairs with position i in tableNames. The length checks below
            // stop a mismatched edit before any SQL runs.
            string[] docTypes = new string[] { "DO", "IV", "CS", 
												"CN", "DN", "DR", 
												"GR", 
												"PI", 
                                                "CP", "PR", 
												"GT" };

            string[] tableNames = new string[] { "DODTL", "IVDTL", "CSDTL", "CNDTL", "DNDTL", "DRDTL", "GRDTL", "PIDTL", "CPDTL", "PRDTL", "GTDTL" };

            // Document types whose stock rows link only through DtlKey and have no FOC key to
            // match.
            string[] otherDocTypes = new string[] { "SA", "SI", "SR", "WO", "BR" };

            string[] otherTableNames = new string[] { "ADJDTL", "ISSDTL", "RCVDTL", "WOFFDTL", "BonusPointRedemptionDTL" };

            if (docTypes.Length != tableNames.Length)
            {
                throw new AppException("The length of DocTypes and TableNames is not same in FixStockDTLDocKeyError.");
            }

            if (otherDocTypes.Length != otherTableNames.Length)
            {
                throw new AppException("The length of OtherDocTypes and OtherTableNames is not same in FixStockDTLDocKeyError.");
            }

            DBSetting newDBSetting = dbSetting.StartTransaction();
            newDBSetting.CommandTimeOut = 1800;

            try
            {
                // Stock rows with neither quantity nor cost are removed before the re-linking and
                // duplicate search, so they never count as duplicates.
                newDBSetting.ExecuteNonQuery("DELETE FROM StockDTL WHERE Qty=0 AND Cost=0");

                for (int i = 0; i < docTypes.Length; i++)
                {
                    string docType = docTypes[i];
                    string tiableName = tableNames[i];

                    // ISNULL keeps the current DocKey when no detail row matches, so unmatched
                    // stock rows are left as they are instead of being set to NULL.
                    newDBSetting.ExecuteNonQuery(string.Format("UPDATE StockDTL SET DocKey=ISNULL((SELECT DocKey FROM {0} WHERE DtlKey=StockDTL.DtlKey), DocKey) WHERE DocType='{1}'", tiableName, docType));

                    // A second pass matches StockDTL.DtlKey against FOCDtlKey, because
                    // free-quantity stock rows carry the detail row's FOC key as their DtlKey.
                    newDBSetting.ExecuteNonQuery(string.Format("UPDATE StockDTL SET DocKey=ISNULL((SELECT DocKey FROM {0} WHERE FOCDtlKey=StockDTL.DtlKey), DocKey) WHERE DocType='{1}'", tiableName, docType));
                }

                for (int i = 0; i < otherDocTypes.Length; i++)
                {
                    string docType = otherDocTypes[i];
                    string tiableName = otherTableNames[i];

                    newDBSetting.ExecuteNonQuery(string.Format("UPDATE StockDTL SET DocKey=ISNULL((SELECT DocKey FROM {0} WHERE DtlKey=StockDTL.DtlKey), DocKey) WHERE DocType='{1}'", tiableName, docType));
                }

                // For assembly documents, incoming rows (Qty>0) have DtlKey matched against the
                // ASM header's DocKey, and outgoing rows (Qty<0) against ASMDTL.DtlKey. A row with
                // Qty=0 is matched by neither statement.
                newDBSetting.ExecuteNonQuery(string.Format("UPDATE StockDTL SET DocKey=ISNULL((SELECT DocKey FROM ASM WHERE DocKey=StockDTL.DtlKey), DocKey) WHERE DocType='{0}' AND Qty>0", "AS"));
                newDBSetting.ExecuteNonQuery(string.Format("UPDATE StockDTL SET DocKey=ISNULL((SELECT DocKey FROM ASMDTL WHERE DtlKey=StockDTL.DtlKey), DocKey) WHERE DocType='{0}' AND Qty<0", "AS"));

                // For transfers the outgoing side (Qty<0) uses DtlKey and the incoming side
                // (Qty>0) uses InDtlKey, the key FixInDtlKeyError makes unique. UOM conversions
                // below follow the same split.
                newDBSetting.ExecuteNonQuery(string.Format("UPDATE StockDTL SET DocKey=ISNULL((SELECT DocKey FROM XFERDTL WHERE DtlKey=StockDTL.DtlKey), DocKey) WHERE DocType='{0}' AND Qty<0", "ST"));
                newDBSetting.ExecuteNonQuery(string.Format("UPDATE StockDTL SET DocKey=ISNULL((SELECT DocKey FROM XFERDTL WHERE InDtlKey=StockDTL.DtlKey), DocKey) WHERE DocType='{0}' AND Qty>0", "ST"));

                newDBSetting.ExecuteNonQuery(string.Format("UPDATE StockDTL SET DocKey=ISNULL((SELECT DocKey FROM UOMConvDTL WHERE DtlKey=StockDTL.DtlKey), DocKey) WHERE DocType='{0}' AND Qty<0", "UC"));
                newDBSetting.ExecuteNonQuery(string.Format("UPDATE StockDTL SET DocKey=ISNULL((SELECT DocKey FROM UOMConvDTL WHERE InDtlKey=StockDTL.DtlKey), DocKey) WHERE DocType='{0}' AND Qty>0", "UC"));

                //The POS table may not exist yet, so check for it in SQL
                newDBSetting.ExecuteNonQuery(string.Format("if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[POS]') and OBJECTPROPERTY(id, N'IsUserTable') = 1) UPDATE StockDTL SET DocKey=ISNULL((SELECT DocKey FROM POSDTL WHERE DtlKey=StockDTL.DtlKey), DocKey) WHERE DocType='{0}'", "OS"));


                // Sorting by DtlKey and then StockDtlKey places the lowest StockDtlKey first in
                // each group of duplicates.
                DataTable dataTable = newDBSetting.GetDataTable(@"select StockDtlKey, DtlKey from StockDTL where DtlKey IN (select DtlKey FROM StockDTL GROUP BY DtlKey HAVING COUNT(*) > 1) ORDER BY DtlKey, StockDtlKey", false);

                long dtlKey = -1;
                List<long> stockDtlKeys = new List<long>();
                // Only the first row of each DtlKey group is kept. For example, DtlKey 5 with
                // StockDtlKeys 10, 12 and 15 keeps 10 and queues 12 and 15 for deletion.
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    DataRow row = dataTable.Rows[i];
                    long newDtlKey = CYDETOR.Data.Convert.ToInt64(row["DtlKey"]);
                    if (dtlKey != newDtlKey)
                    {
                        dtlKey = newDtlKey;
                    }
                    else
                    {
                        stockDtlKeys.Add(CYDETOR.Data.Convert.ToInt64(row["StockDtlKey"]));
                    }
                }

                // The delete is skipped when nothing is queued. The keys are sent as one
                // comma-separated parameter that the List function expands in SQL.
                if (stockDtlKeys.Count > 0)
                {
                    newDBSetting.ExecuteNonQuery("DELETE FROM StockDTL WHERE StockDtlKey IN (SELECT * FROM List(?))", StringHelper.IListToCommaString(stockDtlKeys));
                }

                newDBSetting.Commit();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                newDBSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Normalizes discounts and fills missing subtotals on child detail rows (ParentDtlKey set)
        /// across the listed document types. Each entry is a header table name, and "DTL" is
        /// appended for its detail table. The header's CurrencyRate supplies the local amount.
        /// </summary>
        private void FixLocalSubTotalError(DBSetting dbSetting)
        {
            string[] tableNames = new string[] { "QT", "SO", "DO", 
                                                "IV", "CS", "CN", 
                                                "DN", "XS", "DR", 
                                                "RQ", "PO", 
                                                "GR", "PI", "CP", 
                                                "PR", "XP", "GT"
                                            };

            DBSetting newDBSetting = dbSetting.StartTransaction();

            try
            {
                foreach (string tableNameURL in tableNames)
                {
                    // A text Discount is moved into the numeric DiscountAmt when DiscountAmt is
                    // empty. Text that cannot be cast to a decimal raises a SqlException, and then
                    // the whole transaction is left uncommitted.
                    newDBSetting.ExecuteNonQuery(string.Format(@"UPDATE {0}DTL SET DiscountAmt=CAST(Discount AS Decimal(18,4)), Discount=NULL WHERE ParentDtlKey IS NOT NULL AND DiscountAmt IS NULL AND Discount IS NOT NULL AND Discount<>''", tableNameURL));
                    // An empty Discount string becomes a zero DiscountAmt. The next statement then
                    // clears Discount on every child row that still has one.
                    newDBSetting.ExecuteNonQuery(string.Format(@"UPDATE {0}DTL SET DiscountAmt=0, Discount=NULL WHERE ParentDtlKey IS NOT NULL AND DiscountAmt IS NULL AND Discount=''", tableNameURL));
                    newDBSetting.ExecuteNonQuery(string.Format(@"UPDATE {0}DTL SET Discount=NULL WHERE ParentDtlKey IS NOT NULL AND Discount IS NOT NULL", tableNameURL));

                    // SubTotal must be set before LocalSubTotal, because both statements select
                    // rows on LocalSubTotal IS NULL. Reversing them would leave SubTotal unfilled.
                    // For example, Qty 2 at UnitPrice 12.50 with DiscountAmt 5 gives 20.00.
                    newDBSetting.ExecuteNonQuery(string.Format(@"UPDATE {0}DTL SET SubTotal=ROUND(ISNULL(Qty, 0) * ISNULL(UnitPrice, 0) - ISNULL(DiscountAmt, 0), 2) WHERE ParentDtlKey IS NOT NULL AND LocalSubTotal IS NULL AND (Qty IS NOT NULL OR UnitPrice IS NOT NULL)", tableNameURL));
                    // The same net amount is converted at the header's CurrencyRate and rounded to
                    // 2 places. Continuing the example, a rate of 4.2 gives LocalSubTotal 84.00.
                    // Rows with both Qty and UnitPrice NULL are skipped by both statements.
                    newDBSetting.ExecuteNonQuery(string.Format(@"UPDATE {0}DTL SET LocalSubTotal=ROUND((ISNULL(Qty, 0) * ISNULL(UnitPrice, 0) - ISNULL(DiscountAmt, 0)) * (SELECT CurrencyRate FROM {0} WHERE {0}.DocKey={0}DTL.DocKey), 2) WHERE ParentDtlKey IS NOT NULL AND LocalSubTotal IS NULL AND (Qty IS NOT NULL OR UnitPrice IS NOT NULL)", tableNameURL));
                }

                newDBSetting.Commit();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                newDBSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Adds a DocDate column to ItemOpening when it is missing and back-fills it. Because it
        /// first checks syscolumns, running it again does nothing.
        /// </summary>
        private void AddDocDateToItemOpening(DBSetting dbSetting)
        {
            // The fiscal year is read before the transaction starts, because its
            // ActualDataStartDate supplies the back-fill value.
            FiscalYear fiscalYear = FiscalYear.GetOrCreate(dbSetting);

            DBSetting newDBSetting = dbSetting.StartTransaction();
            try
            {
                if ((int)newDBSetting.ExecuteScalar("select count(*) from dbo.syscolumns where id = object_id(N'[dbo].[ItemOpening]') and name = N'DocDate'") == 0)
                {
                    // The NOT NULL column needs a default so that existing rows can be given a
                    // value when the column is added. That placeholder is overwritten on the next
                    // line.
                    newDBSetting.ExecuteNonQuery("ALTER TABLE ItemOpening ADD DocDate datetime NOT NULL DEFAULT GetDate()");
                    // Every existing opening row is dated one day before the actual data start
                    // date, so openings fall before the first real transaction.
                    newDBSetting.ExecuteNonQuery("UPDATE ItemOpening SET DocDate=?", fiscalYear.ActualDataStartDate.AddDays(-1));
                }

                newDBSetting.Commit();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                newDBSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Makes sure tax types used on the purchase side are marked as purchase types. A tax type
        /// used on purchases only is flagged in place with SupplyPurchase='P'. A type used on both
        /// supply and purchase gets a cloned purchase-only copy, and purchase-side references are
        /// moved to that copy.
        /// </summary>
        private void BuildPurchaseTaxType(DBSetting dbSetting)
        {
            // These tax types appear in purchase TaxTrans rows but never in supply rows, so they
            // can simply be re-flagged.
            DataTable notReadyDataTable = dbSetting.GetDataTable("select distinct TaxType from TaxTrans where SupplyPurchase='P' AND TaxType NOT IN (select distinct TaxType from TaxTrans where SupplyPurchase='S')", false);

            if (notReadyDataTable.Rows.Count > 0)
            {
               DBSetting newDBSetting = dbSetting.StartTransaction();
               try
               {
                   for (int i = 0; i < notReadyDataTable.Rows.Count; i++)
                   {
					   newDBSetting.ExecuteNonQuery("UPDATE TaxType SET SupplyPurchase='P' WHERE TaxType=?", notReadyDataTable.Rows[i]["TaxType"].ToString());
                   }

				   newDBSetting.Commit();
               }
               catch (System.Data.SqlClient.SqlException ex)
               {
                   DataError.HandleSqlException(ex);
               }
               finally
               {
                   newDBSetting.EndTransaction();
               }
            }


            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // These types appear on both sides, so re-flagging them would break supply documents.
            // They need a new code instead.
            DataTable errorDataTable = dbSetting.GetDataTable("select distinct TaxType from TaxTrans where SupplyPurchase='P' AND TaxType IN (select distinct TaxType from TaxTrans where SupplyPurchase='S')", false);

            if (errorDataTable.Rows.Count > 0)
            {
                // NewTaxType starts as DBNull for each row. If no free code is found it stays
                // empty, and the later loop skips that row.
                errorDataTable.Columns.Add("NewTaxType", typeof(string));

                DBSetting newDBSetting = dbSetting.StartTransaction();
                try
                {
                    // Rows.Find below needs a primary key on this table, and the table is saved
                    // back in full once all clones are added.
                    DataTable taxTypeTable = newDBSetting.GetDataTable("select * from TaxType", true);

                    for (int i = 0; i < errorDataTable.Rows.Count; i++)
                    {
                        DataRow taxTypeRow = taxTypeTable.Rows.Find(errorDataTable.Rows[i]["TaxType"].ToString());
                        if (taxTypeRow != null)
                        {
                            string taxType = errorDataTable.Rows[i]["TaxType"].ToString();
                            // The base is cut to 7 characters so that the base plus one suffix
                            // character is at most 8 characters.
                            if (taxType.Length > 7)
                            {
                                taxType = taxType.Substring(0, 7);
                            }

                            // The 36 suffixes are tried in order: j 0 to 9 gives the characters
                            // '0' to '9' (codes 48 to 57), and j 10 to 35 gives 'A' to 'Z' (codes
                            // 65 to 90). For example, "ABCDEFGHIJ" becomes base "ABCDEFG", and
                            // "ABCDEFG0" is tried first. If all 36 codes are taken, no clone is
                            // made for that type.
                            for (int j = 0; j < 36; j++)
                            {
                                char newCharacter;
                                if (j < 10)
                                {
                                    newCharacter = System.Convert.ToChar(48 + j);
                                }
                                else
                                {
                                    newCharacter = System.Convert.ToChar((65 + j) - 10);
                                }

                                string newTaxType = taxType + newCharacter.ToString();
                                if (taxTypeTable.Rows.Find(newTaxType) == null)
                                {
                                    //Got new good one


                                    errorDataTable.Rows[i]["NewTaxType"] = newTaxType;


                                    DataRow newTaxTypeRow = taxTypeTable.NewRow();
                                    // The clone copies every column of the source tax type, so
                                    // rates and accounts match it. Only the code and the purchase
                                    // flag are then changed.
                                    foreach (DataColumn keyColumn in taxTypeTable.Columns)
                                    {
                                        newTaxTypeRow[keyColumn] = taxTypeRow[keyColumn];
                                    }

                                    newTaxTypeRow["TaxType"] = newTaxType;
                                    newTaxTypeRow["SupplyPurchase"] = "P";
                                    newTaxTypeRow.EndEdit();
                                    taxTypeTable.Rows.Add(newTaxTypeRow);

                                    break;
                                }
                            }
                        }
                    }

                    // The clones are saved before any references are moved, so the new codes exist
                    // in TaxType when documents point to them.
                    newDBSetting.SimpleSaveDataTable(taxTypeTable, "SELECT * FROM TaxType");

                    for (int i = 0; i < errorDataTable.Rows.Count; i++)
                    {
                        DataRow row = errorDataTable.Rows[i];
                        if (row["NewTaxType"].ToString().Length > 0)
                        {
                            UpdatePurchaseTaxType(newDBSetting, row["TaxType"].ToString(), row["NewTaxType"].ToString());

                            // Each new code is followed by ", ", and the last two characters are
                            // trimmed off before the message is shown.
                            sb.Append(row["NewTaxType"].ToString());
                            sb.Append(", ");
                        }
                    }

                    newDBSetting.Commit();
                }
                catch (System.Data.SqlClient.SqlException ex)
                {
                    DataError.HandleSqlException(ex);
                }
                finally
                {
                    newDBSetting.EndTransaction();
                }
            }

            // The message is shown only when at least one clone was created. A failed transaction
            // still shows the codes that were added to the builder before the failure.
            if (sb.Length >= 2)
            {
                AppMessage.ShowMessage(string.Format("The following new Tax Types {0} were created for Purchase side use, you may need to rename it.", sb.ToString(0, sb.Length - 2)));
            }
        }

        /// <summary>
        /// Moves purchase-side references from oldTaxType to newTaxType inside the caller's open
        /// transaction. Supply-side rows keep the old code. Tables shared by both sides are limited
        /// by document type, SupplyPurchase or footer name.
        /// </summary>
        private void UpdatePurchaseTaxType(DBSetting newDBSetting, string oldTaxType, string newTaxType)
        {
            // Only the item's purchase tax type is changed, for items whose sales TaxType is the
            // old code. The item's TaxType column stays as it is.
            newDBSetting.ExecuteNonQuery("UPDATE Item SET PurchaseTaxType=? WHERE TaxType=?", newTaxType, oldTaxType);
            newDBSetting.ExecuteNonQuery("UPDATE Creditor SET TaxType=? WHERE TaxType=?", newTaxType, oldTaxType);
            
            newDBSetting.ExecuteNonQuery("UPDATE APInvoiceDTL SET TaxType=? WHERE TaxType=?", newTaxType, oldTaxType);
            newDBSetting.ExecuteNonQuery("UPDATE APDNDTL SET TaxType=? WHERE TaxType=?", newTaxType, oldTaxType);
            newDBSetting.ExecuteNonQuery("UPDATE APCNDTL SET TaxType=? WHERE TaxType=?", newTaxType, oldTaxType);

            // Purchase document header names. Each header has three footer tax-type columns, and
            // its DTL table has a line TaxType.
            string[] tableNames = new string[] { "RQ", "PO", 
                                                "GR", "PI", "CP", 
                                                "PR", "XP", "GT"
                                            };
            foreach (string tableNameURL in tableNames)
            {
                newDBSetting.ExecuteNonQuery(string.Format(@"UPDATE {0} SET Footer1TaxType=? WHERE Footer1TaxType=?", tableNameURL), newTaxType, oldTaxType);
                newDBSetting.ExecuteNonQuery(string.Format(@"UPDATE {0} SET Footer2TaxType=? WHERE Footer2TaxType=?", tableNameURL), newTaxType, oldTaxType);
                newDBSetting.ExecuteNonQuery(string.Format(@"UPDATE {0} SET Footer3TaxType=? WHERE Footer3TaxType=?", tableNameURL), newTaxType, oldTaxType);

                newDBSetting.ExecuteNonQuery(string.Format(@"UPDATE {0}DTL SET TaxType=? WHERE TaxType=?", tableNameURL), newTaxType, oldTaxType);
            }

            // Cash book lines are changed only on PV documents, found through the CB header.
            newDBSetting.ExecuteNonQuery("UPDATE CBDTL SET TaxType=? WHERE TaxType=? AND DocKey IN (SELECT DocKey FROM CB WHERE DocType='PV')", newTaxType, oldTaxType);

            newDBSetting.ExecuteNonQuery("UPDATE JEDTL SET TaxType=? WHERE TaxType=? AND SupplyPurchase='P'", newTaxType, oldTaxType);

            newDBSetting.ExecuteNonQuery("UPDATE TaxTrans SET TaxType=? WHERE TaxType=? AND SupplyPurchase='P'", newTaxType, oldTaxType);

            newDBSetting.ExecuteNonQuery("UPDATE IPHIST SET TaxType=? WHERE TaxType=? AND DocType IN ('RQ', 'PO', 'GR', 'PI', 'CP', 'PR', 'XP', 'GT')", newTaxType, oldTaxType);

            newDBSetting.ExecuteNonQuery("UPDATE Footer SET TaxType=? WHERE TaxType=? AND (FooterName='Purchase Footer 1' OR FooterName='Purchase Footer 2' OR FooterName='Purchase Footer 3')", newTaxType, oldTaxType);
        }

        /// <summary>
        /// Rebuilds the database views when the stored view version compares lower than "1.125".
        /// The version is written only after Update succeeds, so a failed update is tried again on
        /// the next start. Errors are shown to the user and not rethrown.
        /// </summary>
        private void CheckUpdateDatabaseView(DBSetting dbSetting)
        {
            DBRegistry registry = DBRegistry.Create(dbSetting);
            if (StringHelper.CompareVersionString(registry.GetString(new CYDETOR.TelroNex.RegistryID.DataViewVersion()), "1.125") < 0)
            {
                CYDETOR.TelroNex.Tools.UpdateDatabaseView updateDatabaseView = CYDETOR.TelroNex.Tools.UpdateDatabaseView.Create(dbSetting);

                try
                {
                    updateDatabaseView.Update(null);

                    CYDETOR.TelroNex.RegistryID.DataViewVersion dataViewVersionRegistryID = new CYDETOR.TelroNex.RegistryID.DataViewVersion();
                    dataViewVersionRegistryID.NewValue = "1.125";
                    registry.SetValue(dataViewVersionRegistryID);
                }
                catch (Exception error)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.UpdateDatabaseViewError));
                    AppMessage.ShowErrorMessage(error.Message);
                }
            }
        }

        /// <summary>
        /// Runs the embedded BSP SQL script when the stored BSP version compares lower than "1.90".
        /// The version is recorded only after the script runs without an exception. A missing
        /// resource is reported and leaves the version unchanged, so the step runs again on the
        /// next start.
        /// </summary>
        private void CheckUpdateBSP(DBSetting dbSetting)
        {
            DBRegistry registry = DBRegistry.Create(dbSetting);
            if (StringHelper.CompareVersionString(registry.GetString(new CYDETOR.TelroNex.RegistryID.BSPVersion()), "1.90") < 0)
            {
                try
                {
                    Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("CYDETOR.TelroNex.MainEntry.A2006BSP.SQL");
                    if (stream == null)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.InstallBSPError));
                        AppMessage.ShowErrorMessage("Unable to get manifest resource CYDETOR.TelroNex.MainEntry.A2006BSP.SQL.");
                    }
                    else
                    {
                        using (StreamReader streamReader = new StreamReader(stream))
                        {
                            string text = streamReader.ReadToEnd();
                            DBUtils.Create(dbSetting).ExecuteDDLText(text);

                            CYDETOR.TelroNex.RegistryID.BSPVersion bspVersionRegistryID = new CYDETOR.TelroNex.RegistryID.BSPVersion();
                            bspVersionRegistryID.NewValue = "1.90";
                            registry.SetValue(bspVersionRegistryID);
                        }
                    }
                }
                catch (Exception error)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.InstallBSPError));
                    AppMessage.ShowErrorMessage(error.Message);
                }
            }
        }

        private void CheckAndExtendTaxTypeLength(DBSetting dbSetting)
        {
            // sys.types reports max_length in bytes, and -1 for max types. The query returns null
            // when the type does not exist, and both of those cases skip the script.
            object udtTaxType = dbSetting.ExecuteScalar("Select max_length from sys.types where name='d_Taxtype'");
            if (udtTaxType != null && CYDETOR.Data.Convert.ToInt64(udtTaxType) > -1 && CYDETOR.Data.Convert.ToInt64(udtTaxType) < 28)
            {
                try
                {
                    // No version is stored for this step. The size check above is what stops the
                    // script from running again once the type has grown.
                    Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("CYDETOR.TelroNex.MainEntry.ExtendTaxTypeTo14.SQL");
                    if (stream == null)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.InstallUDTError));
                        AppMessage.ShowErrorMessage("Unable to get manifest resource CYDETOR.TelroNex.MainEntry.ExtendTaxTypeTo14.SQL.");
                    }
                    else
                    {
                        using (StreamReader streamReader = new StreamReader(stream))
                        {
                            string text = streamReader.ReadToEnd();
                            DBUtils.Create(dbSetting).ExecuteDDLText(text);

                        }
                    }
                }
                catch (Exception error)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.InstallUDTError));
                    AppMessage.ShowErrorMessage(error.Message);
                }
            }
        }

        private void CheckAndExtendAccDescriptionLength(DBSetting dbSetting)
        {
            string udtAccDescription = "d_AccDescription";
            string udtType = "NVarChar";
            long newUDDTSize = 100;
            string masterTable = string.Empty;

            // The threshold of 200 is in bytes. Because udtType is NVarChar at 2 bytes per
            // character, 200 bytes equals the 100-character newUDDTSize, so a type already at that
            // size is skipped.
            object udtCheck = dbSetting.ExecuteScalar(string.Format("Select max_length from sys.types where name='{0}'", udtAccDescription));
            if (udtCheck != null && CYDETOR.Data.Convert.ToInt64(udtCheck) > -1 && CYDETOR.Data.Convert.ToInt64(udtCheck) < 200)
            {


                try
                {

                    // The resize runs through the bsp_ChangeUDDTSize stored procedure in its own
                    // transaction with a longer timeout. The using block disposes that transaction
                    // even when the procedure throws.
                    using (DBSetting newDBSetting = dbSetting.StartTransaction(1800))
                    {
                        System.Data.SqlClient.SqlCommand cmd = newDBSetting.CreateCommand("bsp_ChangeUDDTSize");
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@UDDTName", udtAccDescription.ToString());
                        cmd.Parameters.AddWithValue("@UDDTType", udtType.ToString());
                        cmd.Parameters.AddWithValue("@NewLength", newUDDTSize);
                        cmd.Parameters.AddWithValue("@MasterTable", masterTable);
                        cmd.ExecuteNonQuery();

                        newDBSetting.Commit();
                    }

                    // The CB and JE columns are re-declared with the type in a second transaction,
                    // once the resize has been committed. Each ALTER runs only when its column
                    // exists.
                    using (DBSetting newDBSetting = dbSetting.StartTransaction())
                    {
                        newDBSetting.ExecuteNonQuery("if exists (SELECT * FROM dbo.syscolumns WHERE id = object_id('CB') AND name = 'DealWith') ALTER TABLE [dbo].[CB] ALTER COLUMN [DealWith] [d_AccDescription] NULL");
                        newDBSetting.ExecuteNonQuery("if exists (SELECT * FROM dbo.syscolumns WHERE id = object_id('JE') AND name = 'Description') ALTER TABLE [dbo].[JE] ALTER COLUMN [Description] [d_AccDescription] NULL");

                        newDBSetting.Commit();
                    }
                }
                catch (Exception error)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.InstallUDTError));
                    AppMessage.ShowErrorMessage(error.Message);
                }
            }
        }

        private void CheckAndExtendSerialNoLength(DBSetting dbSetting)
        {
            // Uses the same byte-size check as the tax type step. A d_SerialNo below 80 bytes gets
            // the embedded script, and a missing type or a max type is skipped.
            object udtSerialNo = dbSetting.ExecuteScalar("Select max_length from sys.types where name='d_SerialNo'");
            if (udtSerialNo != null && CYDETOR.Data.Convert.ToInt64(udtSerialNo) > -1 && CYDETOR.Data.Convert.ToInt64(udtSerialNo) < 80)
            {
                try
                {
                    Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("CYDETOR.TelroNex.MainEntry.ExtendSerialNoTo40.SQL");
                    if (stream == null)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.InstallUDTError));
                        AppMessage.ShowErrorMessage("Unable to get manifest resource CYDETOR.TelroNex.MainEntry.ExtendSerialNoTo40.SQL.");
                    }
                    else
                    {
                        using (StreamReader streamReader = new StreamReader(stream))
                        {
                            string text = streamReader.ReadToEnd();
                            DBUtils.Create(dbSetting).ExecuteDDLText(text);

                        }
                    }
                }
                catch (Exception error)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.InstallUDTError));
                    AppMessage.ShowErrorMessage(error.Message);
                }
            }
        }

        private void CheckAndChangePhoneDataType(DBSetting dbSetting)
        {
            // Looks up the name of the system type that d_Phone is based on. Only a varchar base
            // triggers the conversion script, so once the type has been changed this step does
            // nothing.
            object udtPhone = dbSetting.ExecuteScalar("Select name from sys.types where user_type_id in (select system_type_id from sys.types where name='d_Phone')");
            if (udtPhone != null && udtPhone.ToString() == "varchar")
            {
                try
                {
                    Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("CYDETOR.TelroNex.MainEntry.ChangePhoneTo_nvarchar.SQL");
                    if (stream == null)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.InstallUDTError));
                        AppMessage.ShowErrorMessage("Unable to get manifest resource CYDETOR.TelroNex.MainEntry.ChangePhoneTo_nvarchar.SQL.");
                    }
                    else
                    {
                        using (StreamReader streamReader = new StreamReader(stream))
                        {
                            string text = streamReader.ReadToEnd();
                            DBUtils.Create(dbSetting).ExecuteDDLText(text);

                        }
                    }
                }
                catch (Exception error)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.InstallUDTError));
                    AppMessage.ShowErrorMessage(error.Message);
                }
            }
        }

    }
}
