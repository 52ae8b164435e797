/*
 * Runs one-off database repairs and schema upgrades against a DBSetting connection, as private
 * members of the partial Startup class. The data repairs each open a transaction with
 * StartTransaction, run their SQL, call Commit only after every statement has succeeded, and
 * always call EndTransaction in finally. SqlExceptions are passed to DataError.HandleSqlException.
 * The key repairs find rows that share a key by sorting on it, keep the first row of each group,
 * and either give the later rows fresh keys from the DBRegistry GlobalUniqueKey counter or delete
 * them. The schema upgrades compare a version stored in DBRegistry or a length or type read from
 * sys.types, run an embedded SQL script through DBUtils, and report failures with AppMessage
 * instead of throwing. BuildPurchaseTaxType calls UpdatePurchaseTaxType inside its own transaction
 * to move purchase-side references to newly created tax types.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using System.IO;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.MainEntry
{
    public partial class Startup
    {
        /// <summary>
        /// Makes each non-null FOCDtlKey unique within each listed table, and repoints the StockDTL
        /// row that used the old key. All tables are handled in one transaction, so Commit is
        /// reached only after every table is done.
        /// </summary>
        private void FixFocDtlKeyError(DBSetting dbSetting)
        {
            string[] tblNames = { "DODTL", "IVDTL", "CSDTL", "CNDTL", "DNDTL", "DRDTL", "GRDTL", "PIDTL", "CPDTL", "PRDTL", "GTDTL" };
            
            DBRegistry reg = DBRegistry.Create(dbSetting);
            DBSetting newDBSetting = dbSetting.StartTransaction();
            newDBSetting.CommandTimeOut = 1800;
            try
            {
                for (int x = 0; x < tblNames.Length; x++)
                {
                    string tblName = tblNames[x];
                    // Rows with no free quantity lose their FOCDtlKey first, so they drop out of
                    // the duplicate search below and are not given new keys.
                    newDBSetting.ExecuteNonQuery(string.Format("UPDATE {0} SET FOCDtlKey=NULL WHERE FocDtlKey IS NOT NULL AND (FocQty=0 OR FocQty IS NULL)", tblName));

                    // Returns every row whose FOCDtlKey occurs more than once, ordered by that key
                    // so equal keys sit next to each other. The loop below depends on this order.
                    DataTable dt = newDBSetting.GetDataTable(string.Format("select DtlKey, DocKey, FOCDtlKey FROM {0} where FocDtlKey IN (select FocDtlKey from {0} WHERE FocDtlKey IS NOT NULL GROUP BY FocDtlKey HAVING COUNT(*) > 1) Order By FocDtlKey", tblName), false);
                    if (dt.Rows.Count > 0)
                    {
                        // Starting at -1 makes the first row open a new group, unless its key is
                        // -1. For keys 7, 7, 7, 9, 9, the first 7 and the first 9 keep their keys,
                        // and the other three rows each get a new one.
                        long lastFocDtlKey = -1;
                        for (int row = 0; row < dt.Rows.Count; row++)
                        {
                            DataRow dr = dt.Rows[row];
                            long focDtlKey = CYDETOR.Data.Convert.ToInt64(dr["FOCDtlKey"]);
                            if (lastFocDtlKey != focDtlKey)
                                lastFocDtlKey = focDtlKey;
                            else
                            {
                                // IncOne advances the registry counter on each call, so every
                                // duplicate row gets its own value.
                                long newFocDtlKey = reg.IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());
                                newDBSetting.ExecuteNonQuery(string.Format("UPDATE {0} SET FOCDtlKey=? WHERE DtlKey=?", tblName), newFocDtlKey, CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]));
                                // The StockDTL row of the same document that still holds the old
                                // key is moved to the new key, so it follows the detail row it
                                // belongs to.
                                newDBSetting.ExecuteNonQuery("UPDATE StockDTL SET DtlKey=? WHERE DocKey=? AND DtlKey=?", newFocDtlKey, CYDETOR.Data.Convert.ToInt64(dr["DocKey"]), focDtlKey);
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
        /// Uses the same sort-and-reassign pass as FixFocDtlKeyError, here for InDtlKey in the two
        /// listed tables. There is no clearing step first, so every duplicate InDtlKey except the
        /// first of its group is renumbered, and StockDTL is updated to match.
        /// </summary>
        private void FixInDtlKeyError(DBSetting dbSetting)
        {
            string[] tblNames = { "XFERDTL", "UOMConvDTL" };

            DBRegistry reg = DBRegistry.Create(dbSetting);
            DBSetting newDBSetting = dbSetting.StartTransaction();
            newDBSetting.CommandTimeOut = 1800;
            try
            {
                for (int x = 0; x < tblNames.Length; x++)
                {
                    string tblName = tblNames[x];

                    DataTable dt = newDBSetting.GetDataTable(string.Format("select DtlKey, DocKey, InDtlKey FROM {0} where InDtlKey IN (select InDtlKey from {0} WHERE InDtlKey IS NOT NULL GROUP BY InDtlKey HAVING COUNT(*) > 1) Order By InDtlKey", tblName), false);
                    if (dt.Rows.Count > 0)
                    {
                        long lastInDtlKey = -1;
                        for (int row = 0; row < dt.Rows.Count; row++)
                        {
                            DataRow dr = dt.Rows[row];
                            long inDtlKey = CYDETOR.Data.Convert.ToInt64(dr["InDtlKey"]);
                            if (lastInDtlKey != inDtlKey)
                                lastInDtlKey = inDtlKey;
                            else
                            {
                                long newInDtlKey = reg.IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());
                                newDBSetting.ExecuteNonQuery(string.Format("UPDATE {0} SET InDtlKey=? WHERE DtlKey=?", tblName), newInDtlKey, CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]));
                                newDBSetting.ExecuteNonQuery("UPDATE StockDTL SET DtlKey=? WHERE DocKey=? AND DtlKey=?", newInDtlKey, CYDETOR.Data.Convert.ToInt64(dr["DocKey"]), inDtlKey);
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
        /// Sets StockDTL.DocKey again from the detail tables that own each stock row, then deletes
        /// extra StockDTL rows that share a DtlKey. Everything runs in a single transaction.
        /// </summary>
        private void FixStockDTLDocKeyError(DBSetting dbSetting)
        {
            // docTypes and tblNames are parallel arrays, and index x pairs a DocType value with
            // its detail table. The length checks below guard this pairing.
            string[] docTypes = { "DO", "IV", "CS", "CN", "DN", "DR", "GR", "PI", "CP", "PR", "GT" };
            string[] tblNames = { "DODTL", "IVDTL", "CSDTL", "CNDTL", "DNDTL", "DRDTL", "GRDTL", "PIDTL", "CPDTL", "PRDTL", "GTDTL" };

            // Same pairing as above for the second group of document types, which is matched on
            // DtlKey only.
            string[] otherDocTypes = { "SA", "SI", "SR", "WO", "BR" };
            string[] otherTblNames = { "ADJDTL", "ISSDTL", "RCVDTL", "WOFFDTL", "BonusPointRedemptionDTL" };
            if (docTypes.Length != tblNames.Length)
                throw new AppException("The length of DocTypes and TableNames is not same in FixStockDTLDocKeyError.");
            if (otherDocTypes.Length != otherTblNames.Length)
                throw new AppException("The length of OtherDocTypes and OtherTableNames is not same in FixStockDTLDocKeyError.");

            DataTable dt;
            DBSetting newDBSetting = dbSetting.StartTransaction();
            newDBSetting.CommandTimeOut = 1800;
            try
            {
                // Rows with both Qty and Cost at zero are deleted before the duplicate pass, so
                // they are not counted there.
                newDBSetting.ExecuteNonQuery("DELETE FROM StockDTL WHERE Qty=0 AND Cost=0");

                for (int x = 0; x < docTypes.Length; x++)
                {
                    string docType = docTypes[x];
                    string tblName = tblNames[x];
                    // ISNULL keeps the current DocKey when no detail row matches, so stock rows
                    // that match nothing are left as they are.
                    newDBSetting.ExecuteNonQuery(string.Format("UPDATE StockDTL SET DocKey=ISNULL((SELECT DocKey FROM {0} WHERE DtlKey=StockDTL.DtlKey), DocKey) WHERE DocType='{1}'", tblName, docType));
                    // A second pass matches on FOCDtlKey, so stock rows keyed by a free-quantity
                    // key take the DocKey of the detail row that holds that key.
                    newDBSetting.ExecuteNonQuery(string.Format("UPDATE StockDTL SET DocKey=ISNULL((SELECT DocKey FROM {0} WHERE FOCDtlKey=StockDTL.DtlKey), DocKey) WHERE DocType='{1}'", tblName, docType));
                }

                for (int x = 0; x < otherDocTypes.Length; x++)
                {
                    string docType = otherDocTypes[x];
                    string tblName = otherTblNames[x];
                    newDBSetting.ExecuteNonQuery(string.Format("UPDATE StockDTL SET DocKey=ISNULL((SELECT DocKey FROM {0} WHERE DtlKey=StockDTL.DtlKey), DocKey) WHERE DocType='{1}'", tblName, docType));
                }
                // For AS, the sign of Qty chooses the source. Rows with Qty>0 match the ASM
                // header's DocKey against StockDTL.DtlKey, and rows with Qty<0 match ASMDTL on
                // DtlKey.
                newDBSetting.ExecuteNonQuery(string.Format("UPDATE StockDTL SET DocKey=ISNULL((SELECT DocKey FROM ASM WHERE DocKey=StockDTL.DtlKey), DocKey) WHERE DocType='{0}' AND Qty>0", "AS"));
                newDBSetting.ExecuteNonQuery(string.Format("UPDATE StockDTL SET DocKey=ISNULL((SELECT DocKey FROM ASMDTL WHERE DtlKey=StockDTL.DtlKey), DocKey) WHERE DocType='{0}' AND Qty<0", "AS"));
                // For ST and UC, rows with negative Qty match the detail table's DtlKey and rows
                // with positive Qty match its InDtlKey, so each side of a two-sided line finds its
                // document.
                newDBSetting.ExecuteNonQuery(string.Format("UPDATE StockDTL SET DocKey=ISNULL((SELECT DocKey FROM XFERDTL WHERE DtlKey=StockDTL.DtlKey), DocKey) WHERE DocType='{0}' AND Qty<0", "ST"));
                newDBSetting.ExecuteNonQuery(string.Format("UPDATE StockDTL SET DocKey=ISNULL((SELECT DocKey FROM XFERDTL WHERE InDtlKey=StockDTL.DtlKey), DocKey) WHERE DocType='{0}' AND Qty>0", "ST"));
                newDBSetting.ExecuteNonQuery(string.Format("UPDATE StockDTL SET DocKey=ISNULL((SELECT DocKey FROM UOMConvDTL WHERE DtlKey=StockDTL.DtlKey), DocKey) WHERE DocType='{0}' AND Qty<0", "UC"));
                newDBSetting.ExecuteNonQuery(string.Format("UPDATE StockDTL SET DocKey=ISNULL((SELECT DocKey FROM UOMConvDTL WHERE InDtlKey=StockDTL.DtlKey), DocKey) WHERE DocType='{0}' AND Qty>0", "UC"));
                // The update runs only when a user table named POS exists. It then reads POSDTL
                // for DocType OS.
                newDBSetting.ExecuteNonQuery(string.Format("if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[POS]') and OBJECTPROPERTY(id, N'IsUserTable') = 1) UPDATE StockDTL SET DocKey=ISNULL((SELECT DocKey FROM POSDTL WHERE DtlKey=StockDTL.DtlKey), DocKey) WHERE DocType='{0}'", "OS"));

                // Lists StockDTL rows whose DtlKey occurs more than once, ordered by DtlKey and
                // then StockDtlKey. The first row of each group therefore has the lowest
                // StockDtlKey and is kept. For DtlKey 5 with StockDtlKeys 10, 12 and 15, rows 12
                // and 15 are deleted.
                dt = newDBSetting.GetDataTable("select StockDtlKey, DtlKey from StockDTL where DtlKey IN (select DtlKey FROM StockDTL GROUP BY DtlKey HAVING COUNT(*) > 1) ORDER BY DtlKey, StockDtlKey", false);
                long lastDtlKey = -1;
                List<long> deleteKeys = new List<long>();
                for (int row = 0; row < dt.Rows.Count; row++)
                {
                    DataRow dr = dt.Rows[row];
                    long dtlKey = CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]);
                    if (lastDtlKey != dtlKey)
                        lastDtlKey = dtlKey;
                    else
                    {
                        deleteKeys.Add(CYDETOR.Data.Convert.ToInt64(dr["StockDtlKey"]));
                    }
                }
                if (deleteKeys.Count > 0)
                    newDBSetting.ExecuteNonQuery("DELETE FROM StockDTL WHERE StockDtlKey IN (SELECT * FROM List(?))", StringHelper.IListToCommaString(deleteKeys));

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
        /// For child rows (those with ParentDtlKey set) in the detail table of each listed prefix,
        /// moves a text Discount into DiscountAmt and fills SubTotal and LocalSubTotal where
        /// LocalSubTotal is null. Each name is a prefix: with DTL appended it names the detail
        /// table, and on its own it names the header table that holds CurrencyRate.
        /// </summary>
        private void FixLocalSubTotalError(DBSetting dbSetting)
        {
            string[] tblNames = { "QT", "SO", "DO", "IV", "CS", "CN", "DN", "XS", "DR", "RQ", "PO", "GR", "PI", "CP", "PR", "XP", "GT" };

            DBSetting newDBSetting = dbSetting.StartTransaction();
            try
            {
                foreach (string tblName in tblNames)
                {
                    // These steps must run in this order. A non-empty Discount is first cast into
                    // DiscountAmt, an empty one becomes 0, and only then is any remaining Discount
                    // cleared. Clearing first would lose the value. A Discount that cannot be cast
                    // raises a SqlException, and nothing is committed.
                    newDBSetting.ExecuteNonQuery(string.Format("UPDATE {0}DTL SET DiscountAmt=CAST(Discount AS Decimal(18,4)), Discount=NULL WHERE ParentDtlKey IS NOT NULL AND DiscountAmt IS NULL AND Discount IS NOT NULL AND Discount<>''", tblName));
                    newDBSetting.ExecuteNonQuery(string.Format("UPDATE {0}DTL SET DiscountAmt=0, Discount=NULL WHERE ParentDtlKey IS NOT NULL AND DiscountAmt IS NULL AND Discount=''", tblName));
                    newDBSetting.ExecuteNonQuery(string.Format("UPDATE {0}DTL SET Discount=NULL WHERE ParentDtlKey IS NOT NULL AND Discount IS NOT NULL", tblName));
                    // SubTotal is Qty times UnitPrice minus DiscountAmt, with nulls counted as 0,
                    // rounded to 2 places. For example, 3 × 2.50 − 0.75 = 6.75. This must run
                    // before the next statement, because both select on LocalSubTotal IS NULL and
                    // the next one fills that column.
                    newDBSetting.ExecuteNonQuery(string.Format("UPDATE {0}DTL SET SubTotal=ROUND(ISNULL(Qty, 0) * ISNULL(UnitPrice, 0) - ISNULL(DiscountAmt, 0), 2) WHERE ParentDtlKey IS NOT NULL AND LocalSubTotal IS NULL AND (Qty IS NOT NULL OR UnitPrice IS NOT NULL)", tblName));
                    // Uses the same amount multiplied by the header's CurrencyRate. With the
                    // example above and a rate of 4, LocalSubTotal is 27.00.
                    newDBSetting.ExecuteNonQuery(string.Format("UPDATE {0}DTL SET LocalSubTotal=ROUND((ISNULL(Qty, 0) * ISNULL(UnitPrice, 0) - ISNULL(DiscountAmt, 0)) * (SELECT CurrencyRate FROM {0} WHERE {0}.DocKey={0}DTL.DocKey), 2) WHERE ParentDtlKey IS NOT NULL AND LocalSubTotal IS NULL AND (Qty IS NOT NULL OR UnitPrice IS NOT NULL)", tblName));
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
        /// Adds a DocDate column to ItemOpening if it is missing. The syscolumns check means later
        /// calls change nothing.
        /// </summary>
        private void AddDocDateToItemOpening(DBSetting dbSetting)
        {
            // The fiscal year is read through the caller's setting before the transaction opens,
            // and it supplies the date written below.
            FiscalYear fy = FiscalYear.GetOrCreate(dbSetting);
            DBSetting newDBSetting = dbSetting.StartTransaction();
            try
            {
                if ((int)newDBSetting.ExecuteScalar("select count(*) from dbo.syscolumns where id = object_id(N'[dbo].[ItemOpening]') and name = N'DocDate'") == 0)
                {
                    newDBSetting.ExecuteNonQuery("ALTER TABLE ItemOpening ADD DocDate datetime NOT NULL DEFAULT GetDate()");
                    // Replaces the GetDate default on every row with the day before
                    // ActualDataStartDate.
                    newDBSetting.ExecuteNonQuery("UPDATE ItemOpening SET DocDate=?", fy.ActualDataStartDate.AddDays(-1));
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
        /// Runs in two separate transactions. First, tax types used in TaxTrans only on the
        /// purchase side are marked SupplyPurchase='P' in TaxType. Second, each tax type used on
        /// both sides gets a purchase copy under a new code, and purchase references are moved to
        /// that copy. At the end the user is told which codes were created.
        /// </summary>
        private void BuildPurchaseTaxType(DBSetting dbSetting)
        {
            DataTable dtPurchTaxTypesNotSalesTaxTypes = dbSetting.GetDataTable("select distinct TaxType from TaxTrans where SupplyPurchase='P' AND TaxType NOT IN (select distinct TaxType from TaxTrans where SupplyPurchase='S')", false);
            if (dtPurchTaxTypesNotSalesTaxTypes.Rows.Count > 0)
            {
                DBSetting newDBSetting = dbSetting.StartTransaction();
                try
                {
                    for (int n = 0; n < dtPurchTaxTypesNotSalesTaxTypes.Rows.Count; n++)
                    {
                        newDBSetting.ExecuteNonQuery("UPDATE TaxType SET SupplyPurchase='P' WHERE TaxType=?", dtPurchTaxTypesNotSalesTaxTypes.Rows[n]["TaxType"].ToString());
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

            StringBuilder sbNewSupplyTaxTypes = new StringBuilder();
            // The same variable now holds the opposite set: purchase tax types that also appear on
            // the supply side.
            dtPurchTaxTypesNotSalesTaxTypes = dbSetting.GetDataTable("select distinct TaxType from TaxTrans where SupplyPurchase='P' AND TaxType IN (select distinct TaxType from TaxTrans where SupplyPurchase='S')", false);
            if (dtPurchTaxTypesNotSalesTaxTypes.Rows.Count > 0)
            {
                // NewTaxType records the generated code for each row. It stays null when no free
                // code is found, and null gives an empty string at the check further down.
                dtPurchTaxTypesNotSalesTaxTypes.Columns.Add("NewTaxType", typeof(string));
                DBSetting newDBSetting = dbSetting.StartTransaction();
                try
                {
                    // Rows.Find needs a primary key on this DataTable, and the lookups by tax type
                    // code rely on that key.
                    DataTable dtTaxTypes = newDBSetting.GetDataTable("select * from TaxType", true);
                    for (int n = 0; n < dtPurchTaxTypesNotSalesTaxTypes.Rows.Count; n++)
                    {
                        DataRow dr = dtTaxTypes.Rows.Find(dtPurchTaxTypesNotSalesTaxTypes.Rows[n]["TaxType"].ToString());
                        if (dr != null)
                        {
                            string copyTaxType = dtPurchTaxTypesNotSalesTaxTypes.Rows[n]["TaxType"].ToString();
                            // Truncating to 7 characters leaves room for the one suffix character.
                            // For example, "PURCHTAX" becomes "PURCHTA", and the first candidate
                            // is "PURCHTA0".
                            if (copyTaxType.Length > 7)
                                copyTaxType = copyTaxType.Substring(0, 7);
                            //First 0-9, then A-Z
                            for (int i = 0; i < 36; i++)
                            {
                                // Character codes 48+i give '0' to '9' for i below 10, and 65+i-10
                                // give 'A' to 'Z'. For example, i=10 gives 'A' and i=35 gives 'Z'.
                                // If all 36 candidates are taken, no copy is made.
                                char c;
                                if (i < 10)
                                    c = System.Convert.ToChar(48 + i);
                                else
                                    c = System.Convert.ToChar(65 + i - 10);

                                string newTaxType = copyTaxType + c.ToString();
                                if (dtTaxTypes.Rows.Find(newTaxType) == null)
                                {
                                    dtPurchTaxTypesNotSalesTaxTypes.Rows[n]["NewTaxType"] = newTaxType;
                                    // The new row copies every column of the source type, then
                                    // overrides TaxType and SupplyPurchase. Adding it to
                                    // dtTaxTypes makes later Find calls treat the code as taken,
                                    // so two source types never get the same new code.
                                    DataRow drCopy = dtTaxTypes.NewRow();
                                    foreach (DataColumn dc in dtTaxTypes.Columns)
                                        drCopy[dc] = dr[dc];
                                    drCopy["TaxType"] = newTaxType;
                                    drCopy["SupplyPurchase"] = "P";
                                    drCopy.EndEdit();
                                    dtTaxTypes.Rows.Add(drCopy);
                                    break;
                                }
                            }
                        }
                    }
                    // The new TaxType rows are saved before any references are moved, so the new
                    // codes already exist when UpdatePurchaseTaxType writes them into other
                    // tables.
                    newDBSetting.SimpleSaveDataTable(dtTaxTypes, "SELECT * FROM TaxType");

                    for (int n = 0; n < dtPurchTaxTypesNotSalesTaxTypes.Rows.Count; n++)
                    {
                        DataRow dr = dtPurchTaxTypesNotSalesTaxTypes.Rows[n];
                        if (dr["NewTaxType"].ToString().Length > 0)
                        {
                            UpdatePurchaseTaxType(newDBSetting, dr["TaxType"].ToString(), dr["NewTaxType"].ToString());
                            // Each code is followed by ", ". The trailing separator is cut off
                            // when the message is built, and a length of at least 2 means at least
                            // one code was added.
                            sbNewSupplyTaxTypes.Append(dr["NewTaxType"].ToString());
                            sbNewSupplyTaxTypes.Append(", ");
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
            if (sbNewSupplyTaxTypes.Length >= 2)
            {
                AppMessage.ShowMessage(string.Format("The following new Tax Types {0} were created for Purchase side use, you may need to rename it.", sbNewSupplyTaxTypes.ToString(0, sbNewSupplyTaxTypes.Length - 2)));
            }
        }

        /// <summary>
        /// Rebuilds the database views when the stored DataViewVersion is below "1.130", then
        /// stores that version. On an exception the version is not stored, so the next call tries
        /// again.
        /// </summary>
        private void CheckUpdateDatabaseView(DBSetting dbSetting)
        {
            DBRegistry reg = DBRegistry.Create(dbSetting);
            if (StringHelper.CompareVersionString(reg.GetString(new DataViewVersion()), "1.130")<0)
            {
                Tools.UpdateDatabaseView udbv = Tools.UpdateDatabaseView.Create(dbSetting);
                try
                {
                    udbv.Update(null);
                    DataViewVersion ver = new DataViewVersion();
                    ver.NewValue = "1.130";
                    reg.SetValue(ver);
                }
                catch (Exception ex)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.UpdateDatabaseViewError));
                    AppMessage.ShowErrorMessage(ex.Message);
                }
            }
        }
		
        /// <summary>
        /// Moves purchase-side uses of oldTaxType to newTaxType inside the caller's transaction, so
        /// these updates are committed or abandoned together with the new TaxType rows. Item rows
        /// keep their TaxType and only get PurchaseTaxType set. Shared tables are narrowed to
        /// purchase rows through SupplyPurchase, DocType or FooterName.
        /// </summary>
        private void UpdatePurchaseTaxType(DBSetting newDBSetting, string oldTaxType, string newTaxType)
        {
            newDBSetting.ExecuteNonQuery("UPDATE Item SET PurchaseTaxType=? WHERE TaxType=?", newTaxType, oldTaxType);
            newDBSetting.ExecuteNonQuery("UPDATE Creditor SET TaxType=? WHERE TaxType=?", newTaxType, oldTaxType);
            newDBSetting.ExecuteNonQuery("UPDATE APInvoiceDTL SET TaxType=? WHERE TaxType=?", newTaxType, oldTaxType);
            newDBSetting.ExecuteNonQuery("UPDATE APDNDTL SET TaxType=? WHERE TaxType=?", newTaxType, oldTaxType);
            newDBSetting.ExecuteNonQuery("UPDATE APCNDTL SET TaxType=? WHERE TaxType=?", newTaxType, oldTaxType);

            string[] purchaseDocTypes = { "RQ", "PO", "GR", "PI", "CP", "PR", "XP", "GT" };
            // For each purchase prefix, the bare name is the header table with three footer tax
            // columns, and the name with DTL appended is its detail table.
            foreach (string docType in purchaseDocTypes)
            {
                newDBSetting.ExecuteNonQuery(string.Format("UPDATE {0} SET Footer1TaxType=? WHERE Footer1TaxType=?", docType), newTaxType, oldTaxType);
                newDBSetting.ExecuteNonQuery(string.Format("UPDATE {0} SET Footer2TaxType=? WHERE Footer2TaxType=?", docType), newTaxType, oldTaxType);
                newDBSetting.ExecuteNonQuery(string.Format("UPDATE {0} SET Footer3TaxType=? WHERE Footer3TaxType=?", docType), newTaxType, oldTaxType);
                
                newDBSetting.ExecuteNonQuery(string.Format("UPDATE {0}DTL SET TaxType=? WHERE TaxType=?", docType), newTaxType, oldTaxType);
            }

            // Only CBDTL rows whose header has DocType PV are changed. Other CB rows keep the old
            // tax type.
            newDBSetting.ExecuteNonQuery("UPDATE CBDTL SET TaxType=? WHERE TaxType=? AND DocKey IN (SELECT DocKey FROM CB WHERE DocType='PV')", newTaxType, oldTaxType);
            newDBSetting.ExecuteNonQuery("UPDATE JEDTL SET TaxType=? WHERE TaxType=? AND SupplyPurchase='P'", newTaxType, oldTaxType);
            newDBSetting.ExecuteNonQuery("UPDATE TaxTrans SET TaxType=? WHERE TaxType=? AND SupplyPurchase='P'", newTaxType, oldTaxType);
            newDBSetting.ExecuteNonQuery("UPDATE IPHIST SET TaxType=? WHERE TaxType=? AND DocType IN ('RQ', 'PO', 'GR', 'PI', 'CP', 'PR', 'XP', 'GT')", newTaxType, oldTaxType);

            newDBSetting.ExecuteNonQuery("UPDATE Footer SET TaxType=? WHERE TaxType=? AND (FooterName='Purchase Footer 1' OR FooterName='Purchase Footer 2' OR FooterName='Purchase Footer 3')", newTaxType, oldTaxType);
        }

        /// <summary>
        /// Installs the embedded SQL script when the stored BSPVersion is below "1.97", then
        /// records "1.97". If the resource is missing or the script fails, the version is not
        /// stored and the next call tries again.
        /// </summary>
        private void CheckUpdateBSP(DBSetting dbSetting)
        {
            DBRegistry reg = DBRegistry.Create(dbSetting);
            if (StringHelper.CompareVersionString(reg.GetString(new BSPVersion()), "1.97") < 0)
            {
                try
                {
                    // The resource name must match the embedded file's full manifest name, or the
                    // stream is null.
                    System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("CYDETOR.TelroNex.MainEntry.A2006BSP.SQL");
                    if (stream == null)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.InstallBSPError));
                        AppMessage.ShowErrorMessage("Unable to get manifest resource CYDETOR.TelroNex.MainEntry.A2006BSP.SQL.");
                    }
                    else
                    {
                        using (StreamReader sr = new StreamReader(stream))
                        {
                            string bsp = sr.ReadToEnd();
                            DBUtils dbUtils = DBUtils.Create(dbSetting);
                            dbUtils.ExecuteDDLText(bsp);
                            BSPVersion ver = new BSPVersion();
                            ver.NewValue = "1.97";
                            reg.SetValue(ver);
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.InstallBSPError));
                    AppMessage.ShowErrorMessage(ex.Message);
                }
            }
        }

        /// <summary>
        /// Runs the embedded script only while d_Taxtype is shorter than 28 bytes. sys.types gives
        /// max_length in bytes, null means the type does not exist, and -1 (used for max types) is
        /// skipped. No version is recorded, so this length check alone decides whether the script
        /// runs again.
        /// </summary>
        private void CheckAndExtendTaxTypeLength(DBSetting dbSetting)
        {
            object len = dbSetting.ExecuteScalar("Select max_length from sys.types where name='d_Taxtype'");
            if (len != null && CYDETOR.Data.Convert.ToInt64(len) > -1 && CYDETOR.Data.Convert.ToInt64(len) < 28)
            {
                //Extend to 14 chars
                try
                {
                    System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("CYDETOR.TelroNex.MainEntry.ExtendTaxTypeTo14.SQL");
                    if (stream == null)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.InstallUDTError));
                        AppMessage.ShowErrorMessage("Unable to get manifest resource CYDETOR.TelroNex.MainEntry.ExtendTaxTypeTo14.SQL.");
                    }
                    else
                    {
                        using (StreamReader sr = new StreamReader(stream))
                        {
                            string bsp = sr.ReadToEnd();
                            DBUtils dbUtils = DBUtils.Create(dbSetting);
                            // The script runs through the caller's setting, not inside a
                            // transaction opened here.
                            dbUtils.ExecuteDDLText(bsp);
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.InstallUDTError));
                    AppMessage.ShowErrorMessage(ex.Message);
                }
            }
        }

        /// <summary>
        /// Widens d_AccDescription to 100 NVarChar characters. Because max_length is in bytes and
        /// NVarChar takes two bytes per character, the threshold is 200. It then rebinds
        /// CB.DealWith and JE.Description to the type, in a second transaction.
        /// </summary>
        private void CheckAndExtendAccDescriptionLength(DBSetting dbSetting)
        {
            string d_accDescription = "d_AccDescription";
            string uddtType = "NVarChar";
            long newLength = 100;
            string masterTable = string.Empty;
            object len = dbSetting.ExecuteScalar(string.Format("Select max_length from sys.types where name='{0}'", d_accDescription));
            if (len != null && CYDETOR.Data.Convert.ToInt64(len) > -1 && CYDETOR.Data.Convert.ToInt64(len) < 200)
            {
                try
                {
                    // The resize runs through the bsp_ChangeUDDTSize stored procedure in its own
                    // transaction, created with a value of 1800 passed to StartTransaction. The
                    // procedure's parameters are built by hand on the command.
                    using (DBSetting newDBSetting = dbSetting.StartTransaction(1800))
                    {
                        System.Data.SqlClient.SqlCommand cmd = newDBSetting.CreateCommand("bsp_ChangeUDDTSize");
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@UDDTName", d_accDescription.ToString());
                        cmd.Parameters.AddWithValue("@UDDTType", uddtType.ToString());
                        cmd.Parameters.AddWithValue("@NewLength", newLength);
                        cmd.Parameters.AddWithValue("@MasterTable", masterTable);
                        cmd.ExecuteNonQuery();
                        newDBSetting.Commit();
                    }

                    // Each column is altered only if it exists, so databases without these columns
                    // still commit.
                    using (DBSetting newDBSetting = dbSetting.StartTransaction())
                    {
                        newDBSetting.ExecuteNonQuery("if exists (SELECT * FROM dbo.syscolumns WHERE id = object_id('CB') AND name = 'DealWith') ALTER TABLE [dbo].[CB] ALTER COLUMN [DealWith] [d_AccDescription] NULL");
                        newDBSetting.ExecuteNonQuery("if exists (SELECT * FROM dbo.syscolumns WHERE id = object_id('JE') AND name = 'Description') ALTER TABLE [dbo].[JE] ALTER COLUMN [Description] [d_AccDescription] NULL");
                        newDBSetting.Commit();
                    }
                }
                catch (Exception ex)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.InstallUDTError));
                    AppMessage.ShowErrorMessage(ex.Message);
                }
            }
        }

        /// <summary>
        /// Runs the embedded script only while d_SerialNo is shorter than 80 bytes, which matches
        /// the 40 characters in the resource name. A null or -1 length is skipped, the same way as
        /// for the tax type check.
        /// </summary>
        private void CheckAndExtendSerialNoLength(DBSetting dbSetting)
        {
            object len = dbSetting.ExecuteScalar("Select max_length from sys.types where name='d_SerialNo'");
            if (len != null && CYDETOR.Data.Convert.ToInt64(len) > -1 && CYDETOR.Data.Convert.ToInt64(len) < 80)
            {
                //Extend to 40 chars
                try
                {
                    System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("CYDETOR.TelroNex.MainEntry.ExtendSerialNoTo40.SQL");
                    if (stream == null)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.InstallUDTError));
                        AppMessage.ShowErrorMessage("Unable to get manifest resource CYDETOR.TelroNex.MainEntry.ExtendSerialNoTo40.SQL.");
                    }
                    else
                    {
                        using (StreamReader sr = new StreamReader(stream))
                        {
                            string bsp = sr.ReadToEnd();
                            DBUtils dbUtils = DBUtils.Create(dbSetting);
                            dbUtils.ExecuteDDLText(bsp);
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.InstallUDTError));
                    AppMessage.ShowErrorMessage(ex.Message);
                }
            }
        }

        /// <summary>
        /// Looks up the base system type of d_Phone by joining its system_type_id back to
        /// sys.types. The script runs only when that name is exactly "varchar", so once the base
        /// type has changed the check no longer matches.
        /// </summary>
        private void CheckAndChangePhoneDataType(DBSetting dbSetting)
        {
            object dataTypeName = dbSetting.ExecuteScalar("Select name from sys.types where user_type_id in (select system_type_id from sys.types where name='d_Phone')");
            if (dataTypeName != null && dataTypeName.ToString() == "varchar")
            {
                //Change d_Phone type from varchar to nvarchar
                try
                {
                    System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("CYDETOR.TelroNex.MainEntry.ChangePhoneTo_nvarchar.SQL");
                    if (stream == null)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.InstallUDTError));
                        AppMessage.ShowErrorMessage("Unable to get manifest resource CYDETOR.TelroNex.MainEntry.ChangePhoneTo_nvarchar.SQL.");
                    }
                    else
                    {
                        using (StreamReader sr = new StreamReader(stream))
                        {
                            string phoneSQL = sr.ReadToEnd();
                            DBUtils dbUtils = DBUtils.Create(dbSetting);
                            dbUtils.ExecuteDDLText(phoneSQL);
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.InstallUDTError));
                    AppMessage.ShowErrorMessage(ex.Message);
                }
            }
        }
    }
}
