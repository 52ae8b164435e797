/*
 * Builds and runs one SQL Server batch that reports stock per item and UOM, optionally split by
 * location and batch. For each row it gives on-hand, consignment, open sales order, open purchase
 * order and assembly order quantities, and the available quantity derived from them.
 * QueryStockStatus sets the shared command and filter strings, then chains the builders. A raw
 * detail query is written into a session temp table, adjusted and pruned, converted to the chosen
 * UOM, and read back as master, detail and optional subdetail result sets. Many small helpers
 * return SQL fragments that are empty unless IsByLocation or IsShowBatch is set, so the same
 * templates serve every combination of options.
 */
using System;

using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Stock.StockStatus {

    /// <summary>
    /// Every builder only returns text; nothing runs until QueryStockStatus executes the joined
    /// batch. Builders can therefore be called in any order once sqlWhere and sqlWhere2 are set.
    /// </summary>
    public class StockStatusSql : StockStatus {
        /// <summary>
        /// Created fresh in each QueryStockStatus call before the filter is built.
        /// GetItemCriteriaWhereSql hands it to SearchCriteria.BuildSQL, and the same command later
        /// executes the whole batch.
        /// </summary>
        private SqlCommand myCmd;
        /// <summary>
        /// Item criteria text from SearchCriteria, empty when no filter applies. Both general
        /// builders call Length on it, so it must be set before they run or a null reference is
        /// thrown.
        /// </summary>
        private string sqlWhere;
        /// <summary>
        /// Active/inactive clause from GetActiveItem on the Item alias; empty when both or neither
        /// print flag is set.
        /// </summary>
        private string sqlWhere2;

        internal StockStatusSql() : base() {
        }

        /// <summary>
        /// Combines item, group and item type filters into one condition, and adds the location
        /// filter only when IsByLocation is set.
        /// </summary>
        private string GetItemCriteriaWhereSql() {
            string reValue = "";
            SearchCriteria filter = new SearchCriteria();
            filter.AddFilter(myItemFilter);
            filter.AddFilter(myGroupFilter);
            filter.AddFilter(myItemTypeFilter);
            if (IsByLocation) filter.AddFilter(myLocationFilter);
            // Receives myCmd, the command that later runs the whole batch, so the command must
            // already exist at this point.
            reValue = filter.BuildSQL((IDbCommand)myCmd);
            return reValue;
        }

        /// <summary>
        /// Both flags set or both clear means no restriction. Example: IsPrintActive true and
        /// IsPrintInactive false with outerTable "Item" gives "Item.IsActive = 'T' ".
        /// </summary>
        private string GetActiveItem(string outerTable) {
            if (IsPrintActive && (!IsPrintInactive)) {
                return outerTable + ".IsActive = 'T' ";
            }
            if ((!IsPrintActive) && (IsPrintInactive)) {
                return outerTable + ".IsActive = 'F' ";
            }
            return String.Empty;
        }

        /// <summary>
        /// Same both-or-neither rule as GetActiveItem, read from the stock control flag fields; the
        /// result is fixed to the Item alias.
        /// </summary>
        private string GetStockControl() {
            string stockControl = "";
            if (myPrintStockControl && !myPrintNonStockControl) {
                stockControl = " Item.StockControl = 'T' ";
            }
            else if (!myPrintStockControl && myPrintNonStockControl) {
                stockControl = " Item.StockControl = 'F' ";
            }
            return stockControl;
        }

        /// <summary>
        /// Location helpers return empty unless IsByLocation, so callers concatenate them
        /// unconditionally. List fragments start with a comma, condition fragments with AND, join
        /// fragments with the join keyword, and each ends in a space.
        /// </summary>
        private string GetLocation(string outerTable) {
            if (IsByLocation) return ", " + outerTable + ".Location ";
            return String.Empty;
        }

        /// <summary>
        /// Used in join ON clauses. GetLocationWhereSql is the same test with its operands swapped,
        /// used inside correlated subqueries.
        /// </summary>
        private string GetLocationAndSql(string outerTable, string innerTable) {
            if (IsByLocation) {
                return "AND " + outerTable + ".Location = " + innerTable + ".Location ";
            }
            return String.Empty;
        }

        /// <summary>
        /// The cross join gives every item/UOM row one copy per location. Locations with no balance
        /// therefore still produce rows for the left joins to fill.
        /// </summary>
        private string GetLocationCrossJoinSql(string outerTable) {
            if (IsByLocation) {
                return "CROSS JOIN Location " + outerTable + " ";
            }
            return String.Empty;
        }

        private string GetLocationWhereSql(string outerTable, string innerTable) {
            if (!IsByLocation) return String.Empty;
            return "AND " + innerTable + ".Location = " + outerTable + ".Location ";
        }

        private string GetLocationDesc(string outerTable) {
            if (IsByLocation) {
                return ", " + outerTable + ".Description AS LocationDesc, " + outerTable + ".Desc2 AS LocationDesc2 ";
            }
            return String.Empty;
        }

        private string GetLocationDescGroupBy(string outerTable) {
            if (IsByLocation) {
                return ", " + outerTable + ".Description, " + outerTable + ".Desc2 ";
            }
            return String.Empty;
        }

        /// <summary>
        /// Joins the Location table for descriptions. It pairs with GetLocationDesc and
        /// GetLocationDescGroupBy; all three must be added together or the GROUP BY no longer
        /// covers the select list.
        /// </summary>
        private string GetLocationDescJoinSql(string innerTable) {
            if (!IsByLocation) return String.Empty;
            return "INNER JOIN Location ON " + innerTable + ".Location = Location.Location ";
        }

        /// <summary>
        /// The null-to-empty form is for the select list, where it also adds the BatchNo alias.
        /// GROUP BY uses the plain column through the one-argument overload.
        /// </summary>
        private string GetBatchNo(string outerTable, bool convertNullToEmptyString) {
            if (IsShowBatch && !convertNullToEmptyString) {
                return ", " + outerTable + ".BatchNo ";
            }
            if (IsShowBatch & convertNullToEmptyString) {
                return ", ISNULL(" + outerTable + ".BatchNo, '') AS BatchNo ";
            }
            return String.Empty;
        }

        private string GetBatchNo(string outerTable) {
            return GetBatchNo(outerTable, false);
        }

        private string GetBatchExpiryDate(string outerTable) {
            if (IsShowBatch) {
                return ", " + outerTable + ".ExpiryDate ";
            }
            return String.Empty;
        }

        private string GetBatchNoAndSql(string outerTable, string innerTable) {
            if (IsShowBatch) {
                return "AND " + outerTable + ".BatchNo = " + innerTable + ".BatchNo ";
            }
            return String.Empty;
        }

        /// <summary>
        /// Builds derived table D with one row per item and UOM (and per location when by location)
        /// for every ItemBatch batch. It adds one row with an empty BatchNo and NULL expiry, and
        /// UNION removes duplicates. The empty-batch row gives each item/UOM a line for quantities
        /// not tied to a batch. The left outer join keeps items that have no match in D.
        /// </summary>
        private string GetItemBatchJoinSql(string itemUOMTable, string locationTable) {
            string reValue = String.Empty;
            if (IsShowBatch) {
                reValue = "LEFT OUTER JOIN (SELECT D1.ItemCode, D1A.UOM " + GetLocation("D1C") + ", D1B.BatchNo, D1B.ExpiryDate FROM Item D1 " +
                          "INNER JOIN ItemUOM D1A ON D1.ItemCode = D1A.ItemCode INNER JOIN ItemBatch D1B ON D1.ItemCode = D1B.ItemCode " + GetLocationCrossJoinSql("D1C") +
                          "UNION SELECT D2.ItemCode, D2A.UOM " + GetLocation("D2B") + ", '' AS BatchNo, NULL AS ExpiryDate FROM Item D2 " +
                          "INNER JOIN ItemUOM D2A ON D2.ItemCode = D2A.ItemCode " + GetLocationCrossJoinSql("D2B") +
                          ") D ON Item.ItemCode = D.ItemCode AND " + itemUOMTable + ".UOM = D.UOM " + GetLocationAndSql(locationTable, "D") + " ";
            }
            return reValue;
        }

        /// <summary>
        /// ISNULL treats a NULL batch in the inner table as the empty batch, so such rows match D's
        /// empty-batch row.
        /// </summary>
        private string GetBatchNoWhereSql(string outerTable, string innerTable) {
            if (!IsShowBatch) return String.Empty;
            return "AND ISNULL(" + innerTable + ".BatchNo, '') = " + outerTable + ".BatchNo ";
        }

        /// <summary>
        /// Returns the tail of a conversion whose opening parenthesis the caller writes, as in
        /// "(A.OnHandQty" plus this result. Smallest UOM multiplies by the row's rate: 3 at rate 12
        /// gives 36. Report UOM also divides by the report rate: 3 at rate 12 with report rate 6
        /// gives 6. Otherwise only ")" is returned and quantities stay in the row's own UOM.
        /// </summary>
        private string GetUomMethod(string outerTable) {
            if (myUOMOption == UOMOptions.ShowSmallestUOM) {
                return "*" + outerTable + ".UOMRate)";
            }
            if (myUOMOption == UOMOptions.ShowDefaultReportUOM) {
                return "*" + outerTable + ".UOMRate/" + outerTable + ".ReportUOMRate) ";
            }
            return ")";
        }

        private string GetUomString(string outerTable) {
            return GetUomString(outerTable, true);
        }

        /// <summary>
        /// Chooses which UOM column labels the converted quantities. withAlias false is for GROUP
        /// BY, which does not accept an AS alias. The default branch needs no alias because the
        /// column is already named UOM.
        /// </summary>
        private string GetUomString(string outerTable, bool withAlias) {
            string reValue = String.Empty;
            if (myUOMOption == UOMOptions.ShowSmallestUOM) {
                reValue = ", " + outerTable + ".BasicUOM ";
                if (withAlias) reValue += "AS UOM ";
            }
            else if (myUOMOption == UOMOptions.ShowDefaultReportUOM) {
                reValue = ", " + outerTable + ".ReportUOM ";
                if (withAlias) reValue += "AS UOM ";
            }
            else {
                reValue = ", " + outerTable + ".UOM ";
            }
            return reValue;
        }

        /// <summary>
        /// Builds the raw query per item, UOM, batch and location: the summed on-hand balance plus
        /// correlated subqueries for consignment, open SO, open PO, assembly output and assembly
        /// component quantities, each in the row's own UOM. A non-empty tempTableName1 turns it
        /// into SELECT INTO; an empty one leaves a plain query for GetTempDetail to wrap.
        /// </summary>
        private string GetGeneralDetailSql(string tempTableName1) {
            string reValue = String.Empty;

            // Four cases: item filter and active clause, active clause only, item filter only, or
            // neither (no WHERE). A is the left-joined ItemBatchBalQty here, so A.Location in the
            // filter text is rewritten to the cross-joined C.Location. The condition then applies
            // to the location dimension rather than to the optional balance row.
            if (sqlWhere.Length != 0 && sqlWhere2.Length > 0) {
                reValue = "WHERE " + sqlWhere.Replace("A.Location", "C.Location") + "AND " + sqlWhere2;
            }
            else if (sqlWhere.Length == 0 && sqlWhere2.Length > 0) {
                reValue = "WHERE " + sqlWhere2;
            }
            else if (sqlWhere.Length != 0) {
                reValue = "WHERE " + sqlWhere.Replace("A.Location", "C.Location");
            }

            // The stock control clause is appended last and opens the WHERE itself when nothing
            // else did.
            if (GetStockControl().Length > 0) {
                if (reValue.Length != 0) {
                    reValue = reValue + "AND " + GetStockControl();
                }
                else {
                    reValue = "WHERE " + GetStockControl();
                }
            }

            string sql = "SELECT B.ItemCode, B.UOM, u.Rate AS UOMRate" + GetBatchNo("D", true) + GetBatchExpiryDate("D") + GetLocation("C") + ", SUM(A.BalQty) AS OnHandQty, Item.ReportUOM, r.Rate AS ReportUOMRate, bs.UOM AS BasicUOM, " +
                       "(SELECT SUM(A2.BalQty) FROM CSGNItemBalQty A2 WHERE A2.ItemCode = B.ItemCode AND A2.UOM = B.UOM " + GetLocationWhereSql("C", "A2") + GetBatchNoWhereSql("D", "A2") + ") AS CSGNBalQty, " +
                       "(SELECT (SUM(COALESCE(B1.SmallestQty, 0)) - SUM(COALESCE(B1.TransferedQty, 0)) + SUM(COALESCE(B1.FOCQty, 0)) - SUM(COALESCE(B1.FOCTransferedQty, 0))) / COALESCE(B1.Rate, 1) " +
                       "From (SELECT B1.SmallestQty, B1.TransferedQty, B1.FOCQty, B1.FOCTransferedQty, B1.Rate FROM SO A1 INNER JOIN SODTL B1 ON A1.DocKey = B1.DocKey WHERE B1.ItemCode = B.ItemCode AND B1.UOM = B.UOM " + GetLocationWhereSql("C", "B1") +
                       "AND (A1.Cancelled = 'F' AND A1.Transferable = 'T' AND A1.ToDocType IS NULL) AND ((B1.SmallestQty - B1.TransferedQty) > 0  OR (B1.FOCQty - COALESCE(B1.FOCTransferedQty, 0)) > 0 ))B1 GROUP BY B1.Rate) AS SOQty, " +
                       "(SELECT (SUM(COALESCE(B3.SmallestQty, 0)) - SUM(COALESCE(B3.TransferedQty, 0)) + SUM(COALESCE(B3.FOCQty, 0)) - SUM(COALESCE(B3.FOCTransferedQty, 0))) / COALESCE(B3.Rate, 1) " +
                       "From (SELECT B3.SmallestQty, B3.TransferedQty, B3.FOCQty, B3.FOCTransferedQty, B3.Rate FROM PO A3 INNER JOIN PODTL B3 ON A3.DocKey = B3.DocKey WHERE B3.ItemCode = B.ItemCode AND B3.UOM = B.UOM " + GetLocationWhereSql("C", "B3") +
                       "AND (A3.Cancelled = 'F' AND A3.Transferable = 'T' AND A3.ToDocType IS NULL) AND ((B3.SmallestQty - B3.TransferedQty) > 0  OR (B3.FOCQty - COALESCE(B3.FOCTransferedQty, 0)) > 0 )) B3 GROUP BY B3.Rate) AS POQty, " +
                       "(SELECT (SUM(COALESCE(A5.Qty, 0)) - SUM(COALESCE(A5.TransferedQty, 0))) FROM ASMOrder A5 INNER JOIN Item ON A5.ItemCode = Item.ItemCode INNER JOIN ItemUOM B5 ON A5.ItemCode = B5.ItemCode AND B5.UOM = Item.BaseUOM WHERE A5.ItemCode = B.ItemCode AND B5.UOM = B.UOM " + GetLocationWhereSql("C", "A5") +
                       "AND A5.Cancelled = 'F' AND (COALESCE(A5.Qty, 0) - COALESCE(A5.TransferedQty, 0)) > 0 GROUP BY B5.Rate ) AS AOQty, " +
                       "(SELECT -(SUM(COALESCE(A7.Qty, 0)) - SUM(COALESCE(A7.TransferedQty, 0))) FROM ASMOrderDtl A7 INNER JOIN Item ON A7.ItemCode = Item.ItemCode INNER JOIN ItemUOM B7 ON A7.ItemCode = B7.ItemCode AND B7.UOM = Item.BaseUOM INNER JOIN ASMOrder C7 ON A7.DocKey = C7.DocKey WHERE A7.ItemCode = B.ItemCode AND B7.UOM = B.UOM AND A7.IsBOMItem = 'F' " + GetLocationWhereSql("C", "A7") +
                       "AND C7.Cancelled = 'F' AND (COALESCE(A7.Qty, 0) - COALESCE(A7.TransferedQty, 0)) > 0 GROUP BY B7.Rate ) AS AODtlQty ";

            // SQL Server expects INTO between the select list and FROM.
            if (tempTableName1.Length > 0) {
                sql = sql + "INTO " + tempTableName1 + " ";
            }

            // B supplies every UOM of each item. The left joins keep item/UOM rows with no
            // balance, whose OnHandQty is then NULL. The GROUP BY must repeat the optional batch,
            // expiry and location columns of the select list.
            sql = sql +
                    "FROM Item INNER JOIN ItemUOM B ON Item.ItemCode = B.ItemCode " + GetLocationCrossJoinSql("C") + GetItemBatchJoinSql("B", "C") +
                    "LEFT OUTER JOIN ItemBatchBalQty A ON Item.ItemCode = A.ItemCode AND B.UOM = A.UOM " + GetLocationAndSql("C", "A") + GetBatchNoAndSql("D", "A") +
                    "LEFT OUTER JOIN ItemUOM u ON B.ItemCode = u.ItemCode AND B.UOM = u.UOM LEFT OUTER JOIN ItemUOM r ON r.ItemCode = Item.ItemCode AND r.UOM = Item.ReportUOM LEFT OUTER JOIN ItemUOM bs ON bs.ItemCode = Item.ItemCode AND bs.UOM = Item.BaseUOM " + reValue +
                    "GROUP BY B.UOM, B.ItemCode" + GetBatchNo("D") + GetBatchExpiryDate("D") + GetLocation("C") + ", u.Rate, Item.ReportUOM, r.Rate, bs.UOM ";

            return sql;
        }


        /// <summary>
        /// Lists the open documents behind the quantities, joined by UNION ALL: PO lines, SO lines,
        /// assembly order headers (DtlKey 0, positive AOQty) and non-BOM assembly order details
        /// (negative AOQty). Each branch fills only its own quantity column, sets the others to
        /// NULL, and Type tells them apart. Customer code and name for assembly orders come from
        /// the linked SO line when FromDocType is 'SO', else NULL.
        /// </summary>
        private string GetGeneralSubdetailSql() {
            string reValue = String.Empty;

            // Same four cases as the detail builder, but each starts with AND because every branch
            // already has its own WHERE. A.Location is not rewritten here because A is the
            // document row itself.
            if (sqlWhere.Length != 0 && sqlWhere2.Length > 0) {
                reValue = "AND " + sqlWhere + "AND " + sqlWhere2;
            }
            else if (sqlWhere.Length == 0 && sqlWhere2.Length > 0) {
                reValue = "AND " + sqlWhere2;
            }
            else if (sqlWhere.Length != 0) {
                reValue = "AND " + sqlWhere;
            }

            string sql = "SELECT A.DocKey, A.DtlKey, A.ItemCode, A.UOM, A.UOMRate " + GetLocation("A") + ", A.DocNo, A.AccNo, A.CompanyName, A.DocDate, A.DeliveryDate, A.EstimatedDeliveryDate, A.Type " +
                    ", A.ReportUOM, A.ReportUOMRate, A.BasicUOM, (SUM(COALESCE(A.SmallestQty, 0)) - SUM(COALESCE(A.TransferedQty, 0)) + SUM(COALESCE(A.FOCQty, 0)) - SUM(COALESCE(A.FOCTransferedQty, 0))) / COALESCE(A.Rate, 1) AS POQty " +
                    ", NULL AS SOQty, NULL AS AOQty FROM( " +
                            "SELECT B.DocKey, A.DtlKey, A.ItemCode, A.UOM, u.Rate AS UOMRate" + GetLocation("A") + ", B.DocNo, B.CreditorCode AS AccNo, B.CreditorName AS CompanyName, B.DocDate, A.DeliveryDate, A.EstimatedDeliveryDate, 'PO' AS Type " +
                                    ", Item.ReportUOM, r.Rate AS ReportUOMRate, bs.UOM AS BasicUOM, A.SmallestQty, A.TransferedQty, A.FOCQty, A.FOCTransferedQty, A.Rate " +
                            "FROM PO B " +
                            "INNER JOIN PODTL A ON A.DocKey = B.DocKey " +
                            "INNER JOIN Item ON A.ItemCode = Item.ItemCode " +
                            "LEFT OUTER JOIN ItemUOM u ON A.ItemCode = u.ItemCode AND A.UOM = u.UOM LEFT OUTER JOIN ItemUOM r ON r.ItemCode = Item.ItemCode AND r.UOM = Item.ReportUOM LEFT OUTER JOIN ItemUOM bs ON bs.ItemCode = Item.ItemCode AND bs.UOM = Item.BaseUOM " +
                            "WHERE (B.Cancelled = 'F' AND B.Transferable = 'T' AND B.ToDocType IS NULL) AND ((A.SmallestQty - A.TransferedQty) > 0  OR (A.FOCQty - COALESCE(A.FOCTransferedQty, 0)) > 0 ) " + reValue +
                            ")A GROUP BY A.DocKey, A.DtlKey, A.ItemCode, A.UOM, A.UOMRate " + GetLocation("A") + ", A.DocNo, A.AccNo, A.CompanyName, A.DocDate, A.DeliveryDate, A.EstimatedDeliveryDate, A.Type, A.ReportUOM, A.ReportUOMRate, A.BasicUOM, A.Rate " +

                    "UNION ALL " +
                    "SELECT A.DocKey, A.DtlKey, A.ItemCode, A.UOM, A.UOMRate " + GetLocation("A") + ", A.DocNo, A.AccNo, A.CompanyName, A.DocDate, A.DeliveryDate, A.EstimatedDeliveryDate, A.Type " +
                    ", A.ReportUOM, A.ReportUOMRate, A.BasicUOM, NULL AS POQty, (SUM(COALESCE(A.SmallestQty, 0)) - SUM(COALESCE(A.TransferedQty, 0)) + SUM(COALESCE(A.FOCQty, 0)) - SUM(COALESCE(A.FOCTransferedQty, 0))) / COALESCE(A.Rate, 1) AS SOQty " +
                    ", NULL AS AOQty FROM( " +
                            "SELECT B.DocKey, A.DtlKey, A.ItemCode, A.UOM, u.Rate AS UOMRate" + GetLocation("A") + ", B.DocNo, B.DebtorCode AS AccNo, B.DebtorName AS CompanyName, B.DocDate, A.DeliveryDate, A.EstimatedDeliveryDate, 'SO' AS Type " +
                                    ", Item.ReportUOM, r.Rate AS ReportUOMRate, bs.UOM AS BasicUOM, A.SmallestQty, A.TransferedQty, A.FOCQty, A.FOCTransferedQty, A.Rate " +
                            "FROM SO B " +
                            "INNER JOIN SODTL A ON A.DocKey = B.DocKey " +
                            "INNER JOIN Item ON A.ItemCode = Item.ItemCode " +
                            "LEFT OUTER JOIN ItemUOM u ON A.ItemCode = u.ItemCode AND A.UOM = u.UOM LEFT OUTER JOIN ItemUOM r ON r.ItemCode = Item.ItemCode AND r.UOM = Item.ReportUOM LEFT OUTER JOIN ItemUOM bs ON bs.ItemCode = Item.ItemCode AND bs.UOM = Item.BaseUOM " +
                            "WHERE (B.Cancelled = 'F' AND B.Transferable = 'T' AND B.ToDocType IS NULL) AND ((A.SmallestQty - A.TransferedQty) > 0  OR (A.FOCQty - COALESCE(A.FOCTransferedQty, 0)) > 0 ) " + reValue +
                            ")A GROUP BY A.DocKey, A.DtlKey, A.ItemCode, A.UOM, A.UOMRate " + GetLocation("A") + ", A.DocNo, A.AccNo, A.CompanyName, A.DocDate, A.DeliveryDate, A.EstimatedDeliveryDate, A.Type, A.ReportUOM, A.ReportUOMRate, A.BasicUOM, A.Rate " +

                    "UNION ALL " +
                    "SELECT A.DocKey, 0 AS DtlKey, A.ItemCode, B.UOM, B.Rate AS UOMRate" + GetLocation("A") + ", A.DocNo, D.DebtorCode AS AccNo, D.DebtorName AS CompanyName, A.DocDate, NULL AS DeliveryDate, A.ExpectedCompletedDate AS EstimatedDeliveryDate, 'AO' AS Type " +
                    ", Item.ReportUOM, r.Rate AS ReportUOMRate, B.UOM AS BasicUOM, NULL AS POQty, NULL AS SOQty, (COALESCE(A.Qty, 0) - COALESCE(A.TransferedQty, 0)) AS AOQty " +
                    "FROM ASMOrder A INNER JOIN Item ON A.ItemCode = Item.ItemCode INNER JOIN ItemUOM B ON A.ItemCode = B.ItemCode AND B.UOM = Item.BaseUOM LEFT OUTER JOIN ItemUOM r ON r.ItemCode = Item.ItemCode AND r.UOM = Item.ReportUOM LEFT OUTER JOIN SODtl C ON C.DtlKey = A.FromDocDtlKey AND A.FromDocType = 'SO' LEFT OUTER JOIN SO D ON D.DocKey = C.DocKey " +
                    "WHERE A.Cancelled = 'F' AND (COALESCE(A.Qty, 0) - COALESCE(A.TransferedQty, 0)) > 0 " + reValue +
                    "GROUP BY A.DocKey, A.ItemCode, B.UOM, B.Rate" + GetLocation("A") + ", A.DocNo, D.DebtorCode, D.DebtorName, A.DocDate, A.Qty, A.TransferedQty, A.ExpectedCompletedDate, Item.ReportUOM, r.Rate " +

                    "UNION ALL " +
                    "SELECT D.DocKey, A.DtlKey, A.ItemCode, B.UOM, B.Rate AS UOMRate" + GetLocation("A") + ", D.DocNo, F.DebtorCode AS AccNo, F.DebtorName AS CompanyName, D.DocDate, NULL AS DeliveryDate, D.ExpectedCompletedDate AS EstimatedDeliveryDate, 'AO' AS Type " +
                    ", Item.ReportUOM, r.Rate AS ReportUOMRate, B.UOM AS BasicUOM, NULL AS POQty, NULL AS SOQty, -(COALESCE(A.Qty, 0) - COALESCE(A.TransferedQty, 0)) AS AOQty " +
                    "FROM ASMOrderDtl A INNER JOIN Item ON A.ItemCode = Item.ItemCode INNER JOIN ItemUOM B ON A.ItemCode = B.ItemCode AND B.UOM = Item.BaseUOM INNER JOIN ASMOrder D ON A.DocKey = D.DocKey LEFT OUTER JOIN ItemUOM r ON r.ItemCode = Item.ItemCode AND r.UOM = Item.ReportUOM LEFT OUTER JOIN SODtl E ON E.DtlKey = D.FromDocDtlKey AND D.FromDocType = 'SO' LEFT OUTER JOIN SO F ON F.DocKey = E.DocKey " +
                    "WHERE D.Cancelled = 'F' AND (COALESCE(A.Qty, 0) - COALESCE(A.TransferedQty, 0)) > 0 " + reValue + " AND A.IsBOMItem = 'F' " +
                    "GROUP BY D.DocKey, A.DtlKey, A.ItemCode, B.UOM, B.Rate" + GetLocation("A") + ", D.DocNo, F.DebtorCode, F.DebtorName, D.DocDate, A.Qty, A.TransferedQty, D.ExpectedCompletedDate, Item.ReportUOM, r.Rate ";

            return sql;
        }

        /// <summary>
        /// In batch mode the SO, PO and assembly subqueries are not matched by batch, so every
        /// batch row of an item/UOM carries the same values. Clearing them on non-empty batches
        /// leaves them only on the empty-batch row, so each is counted once.
        /// </summary>
        private string UpdateTempDetail(string tempTableName1) {
            return "UPDATE " + tempTableName1 + " SET SOQty = NULL, POQty = NULL, AOQty = NULL, AODtlQty = NULL WHERE BatchNo != ''";
        }

        /// <summary>
        /// Removes rows whose every quantity is NULL or zero. includeAODtlQty must match the table
        /// shape: the raw batch table has AODtlQty, while the table GetTempDetail creates folds it
        /// into AOQty and has no such column.
        /// </summary>
        private string DeleteEmptyRecord(string tempTableName1, bool includeAODtlQty) {
            string sql = "DELETE FROM " + tempTableName1 + " WHERE ISNULL(OnHandQty, 0) = 0 AND ISNULL(CSGNBalQty, 0) = 0 AND ISNULL(SOQty, 0) = 0 AND ISNULL(POQty, 0) = 0 AND ISNULL(AOQty, 0) = 0 ";
            if (includeAODtlQty) {
                sql += "AND ISNULL(AODtlQty, 0) = 0 ";
            }
            return sql;
        }

        /// <summary>
        /// Removes rows with no activity at all but keeps zero balances that have transactions.
        /// AOQty is tested with ISNULL because in the converted table it is built from COALESCE and
        /// is never NULL.
        /// </summary>
        private string DeleteNonTransactionRecord(string tempTableName1, bool includeAODtlQty) {
            string sql = "DELETE FROM " + tempTableName1 + " WHERE OnHandQty IS NULL AND CSGNBalQty IS NULL AND SOQty IS NULL AND POQty IS NULL AND ISNULL(AOQty, 0) = 0 ";
            if (includeAODtlQty) {
                sql += "AND AODtlQty IS NULL ";
            }
            return sql;
        }

        private string DropTable(string tempTableName1) {
            return "DROP TABLE " + tempTableName1;
        }

        /// <summary>
        /// Converts each quantity to the chosen UOM and derives availability as OnHand - SO + PO +
        /// AODtl + AO, then subtracts consignment. Example: OnHand 10, SO 4, PO 3, AODtl -1, AO 2
        /// and CSGN 5 give AvailableQty 10 and AvailableQtyAfterCSGN 5. COALESCE counts missing
        /// values as zero in these totals, while the plain quantity columns stay NULL.
        /// </summary>
        private string GetTempDetail(string tempTableName1, string tempTableName2) {
            string sql = "SELECT A.ItemCode" + GetUomString("A") + GetBatchNo("A") + GetBatchExpiryDate("A") + GetLocation("A") + ", (A.OnHandQty" + GetUomMethod("A") + "AS OnHandQty, (A.CSGNBalQty" + GetUomMethod("A") + "AS CSGNBalQty, (A.SOQty" + GetUomMethod("A") + "AS SOQty, (A.POQty" + GetUomMethod("A") + "AS POQty, " +
                         "((COALESCE(A.AOQty, 0)" + GetUomMethod("A") + "+ (COALESCE(A.AODtlQty, 0)" + GetUomMethod("A") + ") AS AOQty, " +
                         "((COALESCE(A.OnHandQty, 0)" + GetUomMethod("A") + "- (COALESCE(A.SOQty, 0)" + GetUomMethod("A") + "+ (COALESCE(A.POQty, 0)" + GetUomMethod("A") + "+ (COALESCE(A.AODtlQty, 0)" + GetUomMethod("A") + "+ (COALESCE(A.AOQty, 0)" + GetUomMethod("A") + ") AS AvailableQty, " +
                         "((COALESCE(A.OnHandQty, 0)" + GetUomMethod("A") + "- (COALESCE(A.SOQty, 0)" + GetUomMethod("A") + "+ (COALESCE(A.POQty, 0)" + GetUomMethod("A") + "+ (COALESCE(A.AODtlQty, 0)" + GetUomMethod("A") + "+ (COALESCE(A.AOQty, 0)" + GetUomMethod("A") + "- (COALESCE(A.CSGNBalQty, 0)" + GetUomMethod("A") + ") AS AvailableQtyAfterCSGN ";

            // With tempTableName2 empty, the raw query is read as a derived table and the
            // converted rows are written into tempTableName1 instead.
            if (tempTableName2.Length != 0) {
                sql = sql + "INTO " + tempTableName2 + " FROM " + tempTableName1 + " A ";
            }
            else {
                sql = sql + "INTO " + tempTableName1 + " FROM (" + GetGeneralDetailSql("") + ") A ";
            }
            return sql;
        }

        /// <summary>
        /// Sums converted rows per item and displayed UOM, so under smallest or report UOM rows
        /// from several original UOMs merge. Example: 2 boxes at rate 12 and 5 units at rate 1
        /// become 29 units. Reorder levels and shelf come from the ItemUOM row of the displayed
        /// UOM.
        /// </summary>
        private string GetDetail(string tempTableName2) {
            string sql = "SELECT A.ItemCode, A.UOM, B.Rate" + GetBatchNo("A") + GetBatchExpiryDate("A") + GetLocation("A") + ", SUM(A.OnHandQty) AS OnHandQty, SUM(A.CSGNBalQty) AS CSGNBalQty, ";
            // With batches and smallest UOM, SO and PO take the largest value in the group instead
            // of the sum, and availability is recomputed from those. AOQty takes MAX unless MAX is
            // 0, then MIN, so values 0 and -3 yield -3.
            if (IsShowBatch && myUOMOption == UOMOptions.ShowSmallestUOM) {
                sql += "MAX(A.SOQty) AS SOQty, MAX(A.POQty) AS POQty, " +
                       "AOQty = CASE MAX(A.AOQty) WHEN 0 THEN MIN(A.AOQty) ELSE MAX(A.AOQty) END, " +
                       "(SUM(COALESCE(A.OnHandQty, 0)) - COALESCE(MAX(A.SOQty), 0) + COALESCE(MAX(A.POQty), 0) + CASE MAX(A.AOQty) WHEN 0 THEN MIN(A.AOQty) ELSE MAX(A.AOQty) END) AS AvailableQty, " +
                       "(SUM(COALESCE(A.OnHandQty, 0)) - COALESCE(MAX(A.SOQty), 0) + COALESCE(MAX(A.POQty), 0) + CASE MAX(A.AOQty) WHEN 0 THEN MIN(A.AOQty) ELSE MAX(A.AOQty) END - SUM(COALESCE(CSGNBalQty, 0))) AS AvailableQtyAfterCSGN, ";
            }
            else {
                // An AOQty total of 0 is shown as NULL; the other columns reuse the sums computed
                // by GetTempDetail.
                sql += "SUM(A.SOQty) AS SOQty, SUM(A.POQty) AS POQty, " +
                       "AOQty = CASE SUM(A.AOQty) WHEN 0 THEN NULL ELSE SUM(A.AOQty) END, " +
                       "SUM(A.AvailableQty) AS AvailableQty, " +
                       "SUM(A.AvailableQtyAfterCSGN) AS AvailableQtyAfterCSGN, ";
            }

            sql = sql + "B.MinQty, B.MaxQty, B.NormalLevel, B.ReOLevel, B.ReOQty, B.Shelf " + GetLocationDesc("Location") + "FROM " + tempTableName2 + " A " +
                        "LEFT OUTER JOIN ItemUOM B ON A.ItemCode = B.ItemCode AND A.UOM = B.UOM " + GetLocationDescJoinSql("A") +
                        "GROUP BY A.ItemCode, A.UOM, B.Rate, B.MinQty, B.MaxQty, B.NormalLevel, B.ReOLevel, B.ReOQty, B.Shelf ";
            // Appended after the fixed GROUP BY columns so the grouping covers the optional select
            // columns.
            sql = sql + GetLocationDescGroupBy("Location") + GetBatchNo("A") + GetBatchExpiryDate("A") + GetLocation("A");

            return sql;
        }

        /// <summary>
        /// One header row per item still in the temp table after pruning.
        /// </summary>
        private string GetMaster(string tempTableName2) {
            return "SELECT DISTINCT B.ItemCode, B.Description, B.Desc2, B.ItemGroup, B.ItemType, B.LeadTime, B.IsActive FROM " + tempTableName2 + " A INNER JOIN Item B ON A.ItemCode = B.ItemCode ";
        }

        /// <summary>
        /// Joins open documents to the temp table on item and UOM (and location), so only item/UOM
        /// pairs present in the report get subdetail rows. The blank BatchNo column mirrors the
        /// empty-batch row that keeps document quantities after UpdateTempDetail.
        /// </summary>
        private string GetSubdetail(string tempTableName2) {
            string sql = "SELECT DISTINCT A.DocKey, A.DtlKey, B.ItemCode, B.UOM " + GetLocation("B") + ", A.Type, A.DocNo, A.AccNo, A.CompanyName, A.DocDate, " +
                         "A.DeliveryDate, A.EstimatedDeliveryDate, A.SOQty, A.POQty, A.AOQty ";
            if (IsShowBatch) {
                sql += ", '' AS BatchNo ";
            }

            sql = sql + "FROM (" + GetGeneralSubdetailSql() + ")A " +
                        "INNER JOIN " + tempTableName2 + " B ON A.ItemCode = B.ItemCode AND A.UOM = B.UOM " + GetLocationWhereSql("A", "B");
            return sql;
        }

        /// <summary>
        /// Like GetSubdetail, but converts each document quantity with GetUomMethod and relabels
        /// the UOM with GetUomString before grouping per document line. The join to the temp table
        /// then matches on the displayed UOM. GROUP BY uses the alias-free form.
        /// </summary>
        private string GetSubDetailWithMultiUOM(string tempTableName2) {
            string sql = "SELECT DISTINCT A.* FROM (SELECT A.DocKey, A.DtlKey, A.ItemCode" + GetUomString("A") + GetLocation("A") + ", A.Type, A.DocNo, A.AccNo, A.CompanyName, A.DocDate, " +
                         "A.DeliveryDate, A.EstimatedDeliveryDate, SUM(A.SOQty" + GetUomMethod("A") + "AS SOQty, SUM(A.POQty" + GetUomMethod("A") + "AS POQty, SUM(A.AOQty" + GetUomMethod("A") + "AS AOQty ";
            if (IsShowBatch) {
                sql += ", '' AS BatchNo ";
            }

            sql += "FROM (" + GetGeneralSubdetailSql() + ") A GROUP BY A.DocKey, A.DtlKey, A.ItemCode" + GetUomString("A", false) + GetLocation("A") + ", " +
                   "A.Type, A.DocNo, A.AccNo, A.CompanyName, A.DocDate, A.DeliveryDate, A.EstimatedDeliveryDate ";

            sql = sql + ") A INNER JOIN " + tempTableName2 + " B ON A.ItemCode = B.ItemCode AND A.UOM = B.UOM " + GetLocationWhereSql("A", "B");
            return sql;
        }

        private string FixedMissingBlankBatchNo(string tempTableName1) {
            if (IsShowBatch) {
                return "INSERT INTO " + tempTableName1 + " SELECT ItemCode, UOM, UOMRate, '' AS BatchNo" + GetLocation(tempTableName1) + ", OnHandQty, ReportUOM, ReportUOMRate, BasicUOM, CSGNBalQty, SOQty, POQty, AOQty, AODtlQty " +
                       "FROM " + tempTableName1 + " WHERE BatchNo != '' AND NOT EXISTS (SELECT B.* FROM " + tempTableName1 + " B WHERE B.ItemCode = " + tempTableName1 + ".ItemCode AND B.UOM = " + tempTableName1 + ".UOM AND BatchNo = '' " + GetLocationWhereSql("B", tempTableName1) + ")";
            }
            return string.Empty;
        }

        /// <summary>
        /// Order matters: myCmd comes first because the filter builder is given it, then sqlWhere
        /// and sqlWhere2, which the builders read.
        /// </summary>
        protected override void QueryStockStatus() {
            myCmd = new SqlCommand();
            sqlWhere = GetItemCriteriaWhereSql();
            sqlWhere2 = GetActiveItem("Item");
            string StockStatusSql = String.Empty;

            // Batch mode uses two temp tables. UpdateTempDetail and pruning run on the raw rows,
            // then GetTempDetail converts them into #TempStockStatus2 and the raw table is
            // dropped. Pruning: without zero balances, delete empty rows; otherwise, without
            // non-transaction items, delete inactive rows; otherwise add only a space.
            if (IsShowBatch) {
                StockStatusSql = GetGeneralDetailSql("#TempStockStatus1") + "\n" +
                                 UpdateTempDetail("#TempStockStatus1") +
                                 (IsIncludeZeroBalance == false ? "\n" + DeleteEmptyRecord("#TempStockStatus1", true) : !this.IsIncludeNonTransactionItem ? "\n" + DeleteNonTransactionRecord("#TempStockStatus1", true) : " ") + "\n" +
                                 GetTempDetail("#TempStockStatus1", "#TempStockStatus2") + "\n" +
                                 DropTable("#TempStockStatus1") + "\n" +
                                 GetMaster("#TempStockStatus2") + "\n" +
                                 GetDetail("#TempStockStatus2") + "\n";
                // Smallest UOM uses GetSubdetail; every other UOM option uses the converting
                // GetSubDetailWithMultiUOM.
                if (WithSubDetail) {
                    if (myUOMOption == UOMOptions.ShowSmallestUOM)
                        StockStatusSql += GetSubdetail("#TempStockStatus2");
                    else
                        StockStatusSql += GetSubDetailWithMultiUOM("#TempStockStatus2");
                }
            }
            else {
                // Without batches the raw query is converted straight into #TempStockStatus1, so
                // pruning passes false because that table has no AODtlQty column.
                StockStatusSql = GetTempDetail("#TempStockStatus1", "") +
                                (IsIncludeZeroBalance == false ? "\n" + DeleteEmptyRecord("#TempStockStatus1", false) : !this.IsIncludeNonTransactionItem ? "\n" + DeleteNonTransactionRecord("#TempStockStatus1", false) : " ") + "\n" +
                                GetMaster("#TempStockStatus1")  + "\n" +
                                GetDetail("#TempStockStatus1") + "\n";
                if (WithSubDetail) {
                    if (myUOMOption == UOMOptions.ShowSmallestUOM)
                        StockStatusSql += GetSubdetail("#TempStockStatus1");
                    else
                        StockStatusSql += GetSubDetailWithMultiUOM("#TempStockStatus1");
                }
            }

            // Temp tables named with # belong to the connection's session, so the whole batch runs
            // as one command on this one open connection.
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            myCmd.Connection = conn;
            // The timeout comes from the general settings for this database rather than the
            // default command timeout.
            myCmd.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

            try {
                conn.Open();
                myCmd.CommandText = StockStatusSql;
                SqlDataAdapter adapter = new SqlDataAdapter(myCmd);
                // Statements that return rows fill MASTERTABLE, then MASTERTABLE1 and MASTERTABLE2
                // in order, so master, detail and subdetail get those names. The INTO, UPDATE,
                // DELETE and DROP statements add no tables.
                adapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException e) {
                // Only SqlException is handled here; any other exception propagates once the
                // finally block has closed the connection.
                CYDETOR.Data.DataError.HandleSqlException(e);
            }
            finally {
                // Runs whether the fill succeeded or failed.
                conn.Close();
                conn.Dispose();
            }
        }
    }
}
