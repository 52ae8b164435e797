/*
 * Validates the package lines on a document and keeps the Package table's SoldQty and PurchasedQty
 * in step with document edits. ValidateItemPackage checks each detail row that references a
 * package against its Package record and its sub-detail rows. Both update paths call
 * GetUpdateItemPackageQtyTable, which turns row states into one net quantity per package. They
 * then set the sign from the document type and the reverse flag, and run one UPDATE statement per
 * package with a non-zero net.
 */
using System;
using System.Data;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.ItemPackage
{
    public class ItemPackageHelper
    {

        /// <summary>
        /// Checks run per row in this order: existence, expiry, limited quantity, non-empty
        /// sub-details, then non-negative sub quantities. The first failure throws and stops the
        /// loop. checkExpiryDate and checkLimitedQty can switch off the two middle checks.
        /// </summary>
        public static void ValidateItemPackage(DBSetting newDBSetting, DataTable detailTable, DataTable packageTable, DateTime docDate, bool checkLimitedQty, bool checkExpiryDate)
        {
            // Rows with no PackageDocKey are ordinary item lines and are skipped. Select without a
            // row-state argument also leaves out deleted rows.
            foreach (DataRow detailRow in detailTable.Select("PackageDocKey is not null"))
            {
                // check package exist
                DataRow packageRow = newDBSetting.GetFirstDataRow(@"SELECT ExpiryDate, LimitedQty, COALESCE(SoldQty, 0) + COALESCE(OpeningQty, 0) AS TotalSoldQty FROM Package WHERE DocKey = ?", Convert.ToInt64(detailRow["PackageDocKey"]));
                // The query treats a null SoldQty or OpeningQty as 0 and adds the two together
                // into TotalSoldQty.
                if (packageRow == null)
                {
                    throw new ItemPackageNotFoundException(detailRow["Description"].ToString());
                }

                // check expiry date
                if (checkExpiryDate && packageRow["ExpiryDate"] != DBNull.Value && Convert.ToDateTime(packageRow["ExpiryDate"]) < docDate)
                {
                    // A null ExpiryDate never expires. Because the comparison is a strict "<", an
                    // expiry equal to docDate still passes.
                    throw new ItemPackageExpiredException(detailRow["Description"].ToString());
                }

                // check package limited qty
                if (checkLimitedQty)
                {
                    // A LimitedQty of 0 or less means unlimited, and the check is skipped.
                    decimal LimitedQty = Convert.ToDecimal(packageRow["LimitedQty"]);
                    decimal TotalSoldQty = Convert.ToDecimal(packageRow["TotalSoldQty"]);
                    decimal RemindQty = LimitedQty - TotalSoldQty;
                    // For example, a limit of 100 with 95 sold leaves 5. A line Qty of 6 throws,
                    // while 5 passes. Each row is compared on its own against the stored total.
                    if (LimitedQty > 0 && Convert.ToDecimal(detailRow["Qty"]) > RemindQty)
                    {
                        throw new ItemPackageOverLimitedQtyException(detailRow["Description"].ToString(), LimitedQty, TotalSoldQty);
                    }
                }

                // check package detail not empty
                DataRow[] subDetailRows = packageTable.Select("ParentDtlKey = " + Convert.ToInt64(detailRow["DtlKey"]));
                // Sub-detail rows are matched by this row's DtlKey against ParentDtlKey in
                // packageTable.
                if (subDetailRows.Length == 0)
                {
                    throw new ItemPackageNoDetailsException(detailRow["Description"].ToString());
                }

                // check package sub quantity
                foreach (DataRow subDetailRow in subDetailRows)
                {
                    // Only negative sub quantities are rejected; zero is allowed.
                    if (Convert.ToDecimal(subDetailRow["SubQty"]) < 0)
                    {
                        throw new ItemPackageNotAllowNegativeQuantityException(subDetailRow["ItemCode"].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// This is the forward update. ReverseUpdateItemPackageSoldQty passes true instead, which
        /// uses full row quantities and flips the sign.
        /// </summary>
        public static void UpdateItemPackageSoldQty(DBSetting newDBSetting, DataRow masterRow, DataTable detailTable, string docType)
        {
            InternalUpdateItemPackageSoldQty(newDBSetting, masterRow, detailTable, docType, false);
        }

        public static void ReverseUpdateItemPackageSoldQty(DBSetting newDBSetting, DataRow masterRow, DataTable detailTable, string docType)
        {
            InternalUpdateItemPackageSoldQty(newDBSetting, masterRow, detailTable, docType, true);
        }


        /// <summary>
        /// For DR and CN, a normal update subtracts and a reverse adds. Every other type adds on a
        /// normal update and subtracts on a reverse. For example, a line of 3 on a type other than
        /// DR or CN adds 3, and reversing it subtracts 3.
        /// </summary>
        private static void InternalUpdateItemPackageSoldQty(DBSetting newDBSetting, DataRow masterRow, DataTable detailTable, string docType, bool reverse)
        {
            bool isAddSoldQty = false;
            if (docType == "DR" || docType == "CN")
            {
                isAddSoldQty = reverse;
            }
            else
            {
                isAddSoldQty = !reverse;
            }

            foreach (DataRow row in GetUpdateItemPackageQtyTable(masterRow, detailTable, docType, reverse).Rows)
            {
                decimal qty = Convert.ToDecimal(row["Qty"]);
                // A zero net, such as edits that cancel out, sends no statement for that package.
                if (qty != 0)
                {
                    if (!isAddSoldQty)
                    {
                        qty = -qty;
                    }

                    long packageDocKey = Convert.ToInt64(row["PackageDocKey"]);

                    // Only a negative return throws. An affected count of 0, meaning no Package
                    // with that DocKey, passes silently.
                    if (newDBSetting.ExecuteNonQuery(@"Update Package Set SoldQty = COALESCE(SoldQty,0) + ? where DocKey = ?", qty, packageDocKey) < 0)
                        throw (new DBConcurrencyException());
                }
            }
        }

        public static void UpdateItemPackagePurchasedQty(DBSetting newDBSetting, DataRow masterRow, DataTable detailTable, string docType)
        {
            InternalUpdateItemPackagePurchasedQty(newDBSetting, masterRow, detailTable, docType, false);
        }

        public static void ReverseUpdateItemPackagePurchasedQty(DBSetting newDBSetting, DataRow masterRow, DataTable detailTable, string docType)
        {
            InternalUpdateItemPackagePurchasedQty(newDBSetting, masterRow, detailTable, docType, true);
        }

        private static void InternalUpdateItemPackagePurchasedQty(DBSetting newDBSetting, DataRow masterRow, DataTable detailTable, string docType, bool reverse)
        {
            bool isAddPurchasedQty = false;
            // This follows the same pattern as the sold quantity, with GT and PR as the types that
            // lower PurchasedQty on a normal update.
            if (docType == "GT" || docType == "PR")
            {
                isAddPurchasedQty = reverse;
            }
            else
            {
                isAddPurchasedQty = !reverse;
            }

            foreach (DataRow row in GetUpdateItemPackageQtyTable(masterRow, detailTable, docType, reverse).Rows)
            {
                decimal qty = Convert.ToDecimal(row["Qty"]);
                if (qty != 0)
                {
                    if (!isAddPurchasedQty)
                    {
                        qty = -qty;
                    }

                    long packageDocKey = Convert.ToInt64(row["PackageDocKey"]);

                    if (newDBSetting.ExecuteNonQuery(@"Update Package Set PurchasedQty = COALESCE(PurchasedQty,0) + ? where DocKey = ?", qty, packageDocKey) < 0)
                        throw (new DBConcurrencyException());
                }
            }
        }

        /// <summary>
        /// Builds a table of net quantity change per package from the detail rows' states. Both
        /// update paths read it.
        /// </summary>
        private static DataTable GetUpdateItemPackageQtyTable(DataRow masterRow, DataTable detailTable, string docType, bool reverse)
        {
            DataTable result = new DataTable();
            result.Columns.Add("PackageDocKey", typeof(long));
            result.Columns.Add("Qty", typeof(decimal));
            // The primary key lets Rows.Find merge several detail rows for one package into a
            // single result row.
            result.PrimaryKey = new DataColumn[] { result.Columns["PackageDocKey"] };
            for (int i = 0; i < detailTable.Rows.Count; i++)
            {
                DataRow row = detailTable.Rows[i];
                if (row.RowState != DataRowState.Deleted)
                {
                    // Rows whose FromDocType is DO or GR are skipped unless the current document
                    // is DR, CN, GT or PR. If the table has no FromDocType column, every package
                    // row counts.
                    if (row["PackageDocKey"] != DBNull.Value
                        && (!row.Table.Columns.Contains("FromDocType") || ((row["FromDocType"].ToString() != "DO" && row["FromDocType"].ToString() != "GR") || (docType == "DR" || docType == "CN" || docType == "GT" || docType == "PR"))))
                    {
                        DataRow resultRow = result.Rows.Find(row["PackageDocKey"]);
                        if (resultRow == null)
                        {
                            resultRow = result.NewRow();
                            resultRow["PackageDocKey"] = row["PackageDocKey"];
                            result.Rows.Add(resultRow);
                        }

                        decimal qty = 0;

                        // check for added row or reverse update
                        if ((row.RowState == DataRowState.Added) | reverse)
                        {
                            // Added rows, and every row on a reverse call, contribute their full
                            // current Qty.
                            qty = Convert.ToDecimal(row["Qty"]);
                        }
                        // check if master row status cancelled change
                        else if (masterRow.RowState == DataRowState.Modified && masterRow["Cancelled", DataRowVersion.Original] != masterRow["Cancelled", DataRowVersion.Current])
                        {
                            // if become cancelled, remove qty
                            if (Convert.TextToBoolean(masterRow["Cancelled"]))
                            {
                                // When the master's Cancelled value changes, the full current Qty
                                // is taken out on becoming cancelled and added back on
                                // un-cancelling.
                                qty = (-Convert.ToDecimal(row["Qty"]));
                            }
                            // if become un-cancelled, add qty
                            else
                            {
                                qty = Convert.ToDecimal(row["Qty"]);
                            }
                        }
                        // normal process
                        else if (row.RowState == DataRowState.Modified)
                        {
                            // For example, editing Qty from 5 to 8 gives +3, and from 5 to 2 gives
                            // -3. An unchanged row contributes 0.
                            qty = Convert.ToDecimal(row["Qty"]) -
                                Convert.ToDecimal(row["Qty", DataRowVersion.Original]);
                        }

                        // Contributions from several rows on the same package add up here.
                        resultRow["Qty"] = Convert.ToDecimal(resultRow["Qty"]) + qty;
                    }

                }
                else // row deleted
                {
                    // if master not cancelled, remove all qty
                    if (!Convert.TextToBoolean(masterRow["Cancelled"]) && row["PackageDocKey", DataRowVersion.Original] != DBNull.Value)
                    {
                        // A deleted row's values can only be read through the Original version.
                        // Nothing is subtracted when the master is cancelled. This branch applies
                        // no FromDocType filter and ignores reverse.
                        DataRow resultRow = result.Rows.Find(row["PackageDocKey", DataRowVersion.Original]);
                        if (resultRow == null)
                        {
                            resultRow = result.NewRow();
                            resultRow["PackageDocKey"] = row["PackageDocKey", DataRowVersion.Original];
                            result.Rows.Add(resultRow);
                        }
                        // For example, deleting a line of 4 lowers that package's net by 4.
                        resultRow["Qty"] = Convert.ToDecimal(resultRow["Qty"]) - Convert.ToDecimal(row["Qty", DataRowVersion.Original]);
                    }
                }
            }

            return result;
        }
    }
}
