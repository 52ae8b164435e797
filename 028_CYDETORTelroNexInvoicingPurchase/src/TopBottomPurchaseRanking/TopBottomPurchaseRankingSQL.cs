/*
 * Builds and runs SQL Server queries that rank purchase totals and loads the rows into the shared
 * ranking dataset. The totals come from the CP, PI and PR tables and can be grouped by creditor,
 * purchase agent, area, creditor type, item group, item type or item code. Each ranking method
 * calls GetDate, which adds date parameters to the command, and wraps a UNION ALL of the enabled
 * sources in an outer grouped query. It then appends an ORDER BY and fills TOP {0} from
 * myNoOfRanking. PR amounts enter negated, so returns lower totals. The detail methods list
 * document or document-item rows from one source each.
 */
using System;
using System.Data.SqlClient;
using DevExpress;

namespace CYDETOR.TelroNex.Invoicing.Purchase.TopBottomPurchaseRanking
{
    /// <summary>
    /// Supplies the query bodies for the protected ranking hooks declared by
    /// TopBottomPurchaseRanking. Every input comes from inherited fields: the date editors, the
    /// include flags, mySequence, myItem, myNoOfRanking and myDBSetting. Every result is written
    /// into the inherited dataset.
    /// </summary>
    public class TopBottomPurchaseRankingSQL : TopBottomPurchaseRanking
    {
        /// <summary>
        /// Internal, so instances can be created only within the same assembly; the constructor
        /// sets no state of its own.
        /// </summary>
        internal TopBottomPurchaseRankingSQL()
        {
        }

        #region SQL
        private string GetDate(SqlCommand myCmd1)
        {
            string sSQL = "";

            // An editor whose EditValue is null counts as no bound. Only the date part is sent, so
            // a from date of the 5th at 14:30 becomes the 5th at midnight, and both comparisons
            // are inclusive.
            if (myFromDate.EditValue != null)
            {
                sSQL += "A.DocDate >= @FromDate ";

                // AddWithValue infers the parameter type from the DateTime value, so the bound
                // reaches the server as a date-time.
                myCmd1.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
            }

            // With both bounds set, the result is 'A.DocDate >= @FromDate  AND A.DocDate <=
            // @ToDate '. With only the to date set, the result is the second comparison alone,
            // without a leading AND.
            if (myToDate.EditValue != null)
            {
                if (sSQL.Length > 0)
                {
                    sSQL += " AND ";
                }

                sSQL += "A.DocDate <= @ToDate ";

                // Parameters are added to the command rather than returned, so GetDate is meant to
                // run once per command; a second call would add the same names again.
                myCmd1.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
            }

            // The text ends with a space, which the callers rely on when they append GROUP BY or
            // AND directly after it.
            return sSQL;
        }

        /// <summary>
        /// Builds the inner rowset for the creditor ranking: one row per document with Cancelled =
        /// 'F' from each enabled table, with the columns CreditorCode, CreditorName, Desc2,
        /// TotalPurchase and DocDate. Branches are joined by UNION ALL, so every branch must keep
        /// the same column count and order, and the first enabled branch names the columns. Returns
        /// an empty string when none of the three include flags is true.
        /// </summary>
        private string GetCPPIPRByCreditor()
        {
            string sSQL = "";

            // The first enabled branch finds sSQL empty and gets no separator; each later branch
            // gets 'UNION ALL ' in front. With CP off and PI and PR on, the result is the PI
            // select, then UNION ALL, then the PR select.
            if (myIncludeCP == true)
            {
                if (sSQL != "")
                { sSQL += "UNION ALL "; }
                // The LEFT OUTER JOIN keeps a document whose creditor code has no vCreditor row;
                // that row's Desc2 is null.
                sSQL += " SELECT CP.CreditorCode, CP.CreditorName, vCreditor.CreditorDesc2 AS Desc2, CP.LocalAnalysisNetTotal AS TotalPurchase, CP.DocDate " +
                        "FROM CP LEFT OUTER JOIN vCreditor ON CP.CreditorCode = vCreditor.CreditorCode " +
                        "WHERE CP.Cancelled = 'F' ";
            }

            // The PI branch has the same columns as the CP branch and differs only in its source
            // table.
            if (myIncludePI == true)
            {
                if (sSQL != "")
                { sSQL += "UNION ALL "; }
                sSQL += " SELECT PI.CreditorCode, PI.CreditorName, vCreditor.CreditorDesc2 AS Desc2, PI.LocalAnalysisNetTotal AS TotalPurchase, PI.DocDate " +
                        "FROM PI LEFT OUTER JOIN vCreditor ON PI.CreditorCode = vCreditor.CreditorCode " +
                        "WHERE PI.Cancelled = 'F' ";
            }

            if (myIncludePR == true)
            {
                if (sSQL != "")
                { sSQL += "UNION ALL "; }
                // The PR net total is negated, so a creditor with a PI of 1,200 and a PR of 500 is
                // summed by the outer query to 700.
                sSQL += " SELECT PR.CreditorCode, PR.CreditorName, vCreditor.CreditorDesc2 AS Desc2, -(PR.LocalAnalysisNetTotal) AS TotalPurchase, PR.DocDate " +
                        "FROM PR LEFT OUTER JOIN vCreditor ON PR.CreditorCode = vCreditor.CreditorCode " +
                       "WHERE PR.Cancelled = 'F' ";
            }

            return sSQL;
        }

        /// <summary>
        /// Same shape as the creditor union but keyed on the document's own PurchaseAgent, with the
        /// description and Desc2 taken from vPurchaseAgent. A document with no agent still appears,
        /// carrying a null agent.
        /// </summary>
        private string GetCPPIPRByPurchaseAgent()
        {
            string sSQL = "";

            if (myIncludeCP == true)
            {
                if (sSQL != "")
                { sSQL += "UNION ALL "; }
                // The first column keeps the name PurchaseAgent, which the outer query reads as
                // A.PurchaseAgent; whichever branch comes first supplies that name.
                sSQL += " SELECT CP.PurchaseAgent, vPurchaseAgent.PurchaseAgentDescription, vPurchaseAgent.PurchaseAgentDesc2 AS Desc2, CP.LocalAnalysisNetTotal AS TotalPurchase, CP.DocDate " +
                        "FROM CP LEFT OUTER JOIN vPurchaseAgent ON CP.PurchaseAgent = vPurchaseAgent.PurchaseAgent " +
                        "WHERE CP.Cancelled = 'F' ";
            }

            if (myIncludePI == true)
            {
                if (sSQL != "")
                { sSQL += "UNION ALL "; }
                sSQL += " SELECT PI.PurchaseAgent, vPurchaseAgent.PurchaseAgentDescription, vPurchaseAgent.PurchaseAgentDesc2 AS Desc2, PI.LocalAnalysisNetTotal AS TotalPurchase, PI.DocDate " +
                        "FROM PI LEFT OUTER JOIN vPurchaseAgent ON PI.PurchaseAgent = vPurchaseAgent.PurchaseAgent " +
                        "WHERE PI.Cancelled = 'F' ";
            }

            if (myIncludePR == true)
            {
                if (sSQL != "")
                { sSQL += "UNION ALL "; }
                // PR totals count negatively here as well, so returns lower an agent's total.
                sSQL += " SELECT PR.PurchaseAgent, vPurchaseAgent.PurchaseAgentDescription, vPurchaseAgent.PurchaseAgentDesc2 AS Desc2, -(PR.LocalAnalysisNetTotal) AS TotalPurchase, PR.DocDate " +
                        "FROM PR LEFT OUTER JOIN vPurchaseAgent ON PR.PurchaseAgent = vPurchaseAgent.PurchaseAgent " +
                       "WHERE PR.Cancelled = 'F' ";
            }
            return sSQL;
        }

        /// <summary>
        /// The area and creditor-type unions take their grouping key from vCreditor rather than
        /// from the document. A document whose creditor has no vCreditor row therefore lands in a
        /// null group, which the outer query shows with an empty Name.
        /// </summary>
        private string GetCPPIPRByArea()
        {
            string sSQL = "";

            if (myIncludeCP == true)
            {
                if (sSQL != "")
                { sSQL += "UNION ALL "; }
                // vCreditor is matched on the document's creditor code, and the area columns are
                // read from that match. CreditorAreaDescription keeps its own name because the
                // outer query selects it by that name.
                sSQL += " SELECT vCreditor.CreditorAreaCode, vCreditor.CreditorAreaDescription, vCreditor.CreditorAreaDesc2 AS Desc2, CP.LocalAnalysisNetTotal AS TotalPurchase, CP.DocDate " +
                        "FROM CP LEFT OUTER JOIN vCreditor ON CP.CreditorCode = vCreditor.CreditorCode " +
                        "WHERE CP.Cancelled = 'F' ";
            }

            if (myIncludePI == true)
            {
                if (sSQL != "")
                { sSQL += "UNION ALL "; }
                sSQL += " SELECT vCreditor.CreditorAreaCode, vCreditor.CreditorAreaDescription, vCreditor.CreditorAreaDesc2 AS Desc2, PI.LocalAnalysisNetTotal AS TotalPurchase, PI.DocDate " +
                        "FROM PI LEFT OUTER JOIN vCreditor ON PI.CreditorCode = vCreditor.CreditorCode " +
                        "WHERE PI.Cancelled = 'F' ";
            }

            if (myIncludePR == true)
            {
                if (sSQL != "")
                { sSQL += "UNION ALL "; }
                sSQL += " SELECT vCreditor.CreditorAreaCode, vCreditor.CreditorAreaDescription, vCreditor.CreditorAreaDesc2 AS Desc2, -(PR.LocalAnalysisNetTotal) AS TotalPurchase, PR.DocDate " +
                        "FROM PR LEFT OUTER JOIN vCreditor ON PR.CreditorCode = vCreditor.CreditorCode " +
                       "WHERE PR.Cancelled = 'F' ";
            }
            return sSQL;
        }

        /// <summary>
        /// Mirrors GetCPPIPRByArea using the CreditorType columns of vCreditor; the three branches
        /// differ only in source table and the PR sign.
        /// </summary>
        private string GetCPPIPRByCreditorType()
        {
            string sSQL = "";

            if (myIncludeCP == true)
            {
                if (sSQL != "")
                { sSQL += "UNION ALL "; }
                sSQL += " SELECT vCreditor.CreditorType, vCreditor.CreditorTypeDescription, vCreditor.CreditorTypeDesc2 AS Desc2, CP.LocalAnalysisNetTotal AS TotalPurchase, CP.DocDate " +
                        "FROM CP LEFT OUTER JOIN vCreditor ON CP.CreditorCode = vCreditor.CreditorCode " +
                        "WHERE CP.Cancelled = 'F' ";
            }

            if (myIncludePI == true)
            {
                if (sSQL != "")
                { sSQL += "UNION ALL "; }
                sSQL += " SELECT vCreditor.CreditorType, vCreditor.CreditorTypeDescription, vCreditor.CreditorTypeDesc2 AS Desc2, PI.LocalAnalysisNetTotal AS TotalPurchase, PI.DocDate " +
                        "FROM PI LEFT OUTER JOIN vCreditor ON PI.CreditorCode = vCreditor.CreditorCode " +
                        "WHERE PI.Cancelled = 'F' ";
            }

            if (myIncludePR == true)
            {
                if (sSQL != "")
                { sSQL += "UNION ALL "; }
                sSQL += " SELECT vCreditor.CreditorType, vCreditor.CreditorTypeDescription, vCreditor.CreditorTypeDesc2 AS Desc2, -(PR.LocalAnalysisNetTotal) AS TotalPurchase, PR.DocDate " +
                        "FROM PR LEFT OUTER JOIN vCreditor ON PR.CreditorCode = vCreditor.CreditorCode " +
                        "WHERE PR.Cancelled = 'F' ";
            }

            return sSQL;
        }

        /// <summary>
        /// Works on detail lines instead of document totals, so each branch adds a sixth column,
        /// Qty, and groups by item group and DocDate inside the branch. DocDate stays in the output
        /// so the outer A.DocDate filter can still apply. Only lines whose PackageDocKey is null
        /// and whose DtlType is neither 'V' nor 'D' are counted.
        /// </summary>
        private string GetCPPIPRByItemGroup()
        {
            string sSQL = "";

            if (myIncludeCP == true)
            {
                if (sSQL != "")
                { sSQL += "UNION ALL "; }
                // Line amount is LocalSubTotalExTax minus ExtraDiscountAmt (null taken as 0) times
                // the header CurrencyRate. A subtotal of 1,000 with a discount of 20 at rate 4
                // gives 1,000 - 80 = 920. Qty is scaled by ItemUOM.Rate, so 3 units of a UOM with
                // rate 12 count as 36. When no ItemUOM row matches, the product is null and SUM
                // skips it.
                sSQL += " SELECT vItem.ItemGroup, vItem.ItemGroupDescription, vItemGroup.ItemGroupDesc2 AS Desc2, SUM(CPDTL.LocalSubTotalExTax - (ISNULL(CPDTL.ExtraDiscountAmt,0)*CP.CurrencyRate)) AS TotalPurchase, CP.DocDate, SUM(CPDTL.Qty * ItemUOM.Rate) AS Qty " +
                        "FROM CP INNER JOIN CPDTL ON CP.DocKey = CPDTL.DocKey " +
                        "LEFT OUTER JOIN vItem ON vItem.ItemCode = CPDTL.ItemCode " +
                        "LEFT OUTER JOIN ItemUOM ON ItemUOM.ItemCode = CPDTL.ItemCode AND ItemUOM.UOM = CPDTL.UOM " +
                        "LEFT OUTER JOIN vItemGroup ON vItemGroup.ItemGroup = vItem.ItemGroup  " +
                        "WHERE CP.Cancelled = 'F' AND CPDTL.PackageDocKey IS NULL AND CPDTL.DtlType NOT IN('V','D') " +
                        "GROUP BY vItem.ItemGroup, vItem.ItemGroupDescription, vItemGroup.ItemGroupDesc2, CP.DocDate ";
            }

            if (myIncludePI == true)
            {
                if (sSQL != "")
                { sSQL += "UNION ALL "; }
                // PI lines use the same formula as CP lines, with PI.CurrencyRate taken from each
                // line's own document header.
                sSQL += " SELECT vItem.ItemGroup, vItem.ItemGroupDescription, vItemGroup.ItemGroupDesc2 AS Desc2, SUM(PIDTL.LocalSubTotalExTax - (ISNULL(PIDTL.ExtraDiscountAmt,0)*PI.CurrencyRate)) AS TotalPurchase, PI.DocDate, SUM(PIDTL.Qty * ItemUOM.Rate) AS Qty " +
                        "FROM PI INNER JOIN PIDTL ON PI.DocKey = PIDTL.DocKey " +
                        "LEFT OUTER JOIN vItem ON vItem.ItemCode = PIDTL.ItemCode " +
                        "LEFT OUTER JOIN ItemUOM ON ItemUOM.ItemCode = PIDTL.ItemCode AND ItemUOM.UOM = PIDTL.UOM " +
                        "LEFT OUTER JOIN vItemGroup ON vItemGroup.ItemGroup = vItem.ItemGroup  " +
                        "WHERE PI.Cancelled = 'F' AND PIDTL.PackageDocKey IS NULL AND PIDTL.DtlType NOT IN('V','D') " +
                        "GROUP BY vItem.ItemGroup, vItem.ItemGroupDescription, vItemGroup.ItemGroupDesc2, PI.DocDate ";
            }

            if (myIncludePR == true)
            {
                if (sSQL != "")
                { sSQL += "UNION ALL "; }
                // In the PR branch both measures turn negative. The amount is negated through
                // -SUM. Qty counts only lines with GoodsReturn = 'T', so a returned line of 2 at
                // rate 12 adds -24. Any other PR line adds 0 to Qty but still lowers the amount.
                sSQL += " SELECT vItem.ItemGroup, vItem.ItemGroupDescription, vItemGroup.ItemGroupDesc2 AS Desc2, -SUM(PRDTL.LocalSubTotalExTax - (ISNULL(PRDTL.ExtraDiscountAmt,0)*PR.CurrencyRate)) AS TotalPurchase, PR.DocDate, SUM(CASE WHEN PRDTL.GoodsReturn='T' THEN -(PRDTL.Qty) ELSE 0 END * ItemUOM.Rate) AS Qty " +
                        "FROM PR INNER JOIN PRDTL ON PR.DocKey = PRDTL.DocKey " +
                        "LEFT OUTER JOIN vItem ON vItem.ItemCode = PRDTL.ItemCode " +
                        "LEFT OUTER JOIN ItemUOM ON ItemUOM.ItemCode = PRDTL.ItemCode AND ItemUOM.UOM = PRDTL.UOM " +
                        "LEFT OUTER JOIN vItemGroup ON vItemGroup.ItemGroup = vItem.ItemGroup  " +
                        "WHERE PR.Cancelled = 'F' AND PRDTL.PackageDocKey IS NULL AND PRDTL.DtlType NOT IN('V','D') " +
                       "GROUP BY vItem.ItemGroup, vItem.ItemGroupDescription, vItemGroup.ItemGroupDesc2, PR.DocDate ";
            }

            return sSQL;
        }

        /// <summary>
        /// Same as GetCPPIPRByItemGroup but with item type columns from vItem and Desc2 from
        /// vItemType; the line filters and the amount and quantity formulas are identical.
        /// </summary>
        private string GetCPPIPRByItemType()
        {
            string sSQL = "";

            if (myIncludeCP == true)
            {
                if (sSQL != "")
                { sSQL += "UNION ALL "; }
                sSQL += " SELECT vItem.ItemType, vItem.ItemTypeDescription, vItemType.ItemTypeDesc2 AS Desc2, SUM(CPDTL.LocalSubTotalExTax - (ISNULL(CPDTL.ExtraDiscountAmt,0)*CP.CurrencyRate)) AS TotalPurchase, CP.DocDate, SUM(CPDTL.Qty * ItemUOM.Rate) AS Qty " +
                        "FROM CP INNER JOIN CPDTL ON CP.DocKey = CPDTL.DocKey " +
                        "LEFT OUTER JOIN vItem ON vItem.ItemCode = CPDTL.ItemCode " +
                        "LEFT OUTER JOIN ItemUOM ON ItemUOM.ItemCode = CPDTL.ItemCode AND ItemUOM.UOM = CPDTL.UOM " +
                        "LEFT OUTER JOIN vItemType ON vItemType.ItemType = vItem.ItemType  " +
                        "WHERE CP.Cancelled = 'F' AND CPDTL.PackageDocKey IS NULL AND CPDTL.DtlType NOT IN('V','D') " +
                        "GROUP BY vItem.ItemType, vItem.ItemTypeDescription, vItemType.ItemTypeDesc2, CP.DocDate ";
            }

            if (myIncludePI == true)
            {
                if (sSQL != "")
                { sSQL += "UNION ALL "; }
                sSQL += " SELECT vItem.ItemType, vItem.ItemTypeDescription, vItemType.ItemTypeDesc2 AS Desc2, SUM(PIDTL.LocalSubTotalExTax - (ISNULL(PIDTL.ExtraDiscountAmt,0)*PI.CurrencyRate)) AS TotalPurchase, PI.DocDate, SUM(PIDTL.Qty * ItemUOM.Rate) AS Qty " +
                        "FROM PI INNER JOIN PIDTL ON PI.DocKey = PIDTL.DocKey " +
                        "LEFT OUTER JOIN vItem ON vItem.ItemCode = PIDTL.ItemCode " +
                        "LEFT OUTER JOIN ItemUOM ON ItemUOM.ItemCode = PIDTL.ItemCode AND ItemUOM.UOM = PIDTL.UOM " +
                        "LEFT OUTER JOIN vItemType ON vItemType.ItemType = vItem.ItemType  " +
                        "WHERE PI.Cancelled = 'F' AND PIDTL.PackageDocKey IS NULL AND PIDTL.DtlType NOT IN('V','D') " +
                        "GROUP BY vItem.ItemType, vItem.ItemTypeDescription, vItemType.ItemTypeDesc2, PI.DocDate ";
            }

            if (myIncludePR == true)
            {
                if (sSQL != "")
                { sSQL += "UNION ALL "; }
                sSQL += " SELECT vItem.ItemType, vItem.ItemTypeDescription, vItemType.ItemTypeDesc2 AS Desc2, -SUM(PRDTL.LocalSubTotalExTax - (ISNULL(PRDTL.ExtraDiscountAmt,0)*PR.CurrencyRate)) AS TotalPurchase, PR.DocDate, SUM(CASE WHEN PRDTL.GoodsReturn='T' THEN -(PRDTL.Qty) ELSE 0 END * ItemUOM.Rate) AS Qty " +
                        "FROM PR INNER JOIN PRDTL ON PR.DocKey = PRDTL.DocKey " +
                        "LEFT OUTER JOIN vItem ON vItem.ItemCode = PRDTL.ItemCode " +
                        "LEFT OUTER JOIN ItemUOM ON ItemUOM.ItemCode = PRDTL.ItemCode AND ItemUOM.UOM = PRDTL.UOM " +
                        "LEFT OUTER JOIN vItemType ON vItemType.ItemType = vItem.ItemType  " +
                       "WHERE PR.Cancelled = 'F' AND PRDTL.PackageDocKey IS NULL AND PRDTL.DtlType NOT IN('V','D') " +
                       "GROUP BY vItem.ItemType, vItem.ItemTypeDescription, vItemType.ItemTypeDesc2, PR.DocDate ";
            }

            return sSQL;
        }

        /// <summary>
        /// Groups by the detail line's own ItemCode and Description rather than by vItem. One item
        /// code entered under two different line descriptions therefore yields two rows, and the
        /// outer query keeps them apart because it also groups by that description.
        /// </summary>
        private string GetCPPIPRByItemCode()
        {
            string sSQL = "";

            if (myIncludeCP == true)
            {
                if (sSQL != "")
                { sSQL += "UNION ALL "; }
                sSQL += " SELECT CPDTL.ItemCode, CPDTL.Description AS ItemCodeDescription, vItem.ItemDesc2 AS Desc2, SUM(CPDTL.LocalSubTotalExTax - (ISNULL(CPDTL.ExtraDiscountAmt,0)*CP.CurrencyRate)) AS TotalPurchase, CP.DocDate, SUM(CPDTL.Qty * ItemUOM.Rate) AS Qty " +
                        "FROM CP INNER JOIN CPDTL ON CP.DocKey = CPDTL.DocKey " +
                        "LEFT OUTER JOIN vItem ON vItem.ItemCode = CPDTL.ItemCode " +
                        "LEFT OUTER JOIN ItemUOM ON ItemUOM.ItemCode = CPDTL.ItemCode AND ItemUOM.UOM = CPDTL.UOM " +
                        "WHERE CP.Cancelled = 'F' AND CPDTL.PackageDocKey IS NULL AND CPDTL.DtlType NOT IN('V','D') " +
                        "GROUP BY CPDTL.ItemCode, CPDTL.Description, vItem.ItemDesc2, CP.DocDate ";
            }

            if (myIncludePI == true)
            {
                if (sSQL != "")
                { sSQL += "UNION ALL "; }
                sSQL += " SELECT PIDTL.ItemCode, PIDTL.Description AS ItemCodeDescription, vItem.ItemDesc2 AS Desc2, SUM(PIDTL.LocalSubTotalExTax - (ISNULL(PIDTL.ExtraDiscountAmt,0)*PI.CurrencyRate)) AS TotalPurchase, PI.DocDate, SUM(PIDTL.Qty * ItemUOM.Rate) AS Qty " +
                        "FROM PI INNER JOIN PIDTL ON PI.DocKey = PIDTL.DocKey " +
                        "LEFT OUTER JOIN vItem ON vItem.ItemCode = PIDTL.ItemCode " +
                        "LEFT OUTER JOIN ItemUOM ON ItemUOM.ItemCode = PIDTL.ItemCode AND ItemUOM.UOM = PIDTL.UOM " +
                        "WHERE PI.Cancelled = 'F' AND PIDTL.PackageDocKey IS NULL AND PIDTL.DtlType NOT IN('V','D') " +
                        "GROUP BY PIDTL.ItemCode, PIDTL.Description, vItem.ItemDesc2, PI.DocDate ";
            }

            if (myIncludePR == true)
            {
                if (sSQL != "")
                { sSQL += "UNION ALL "; }
                sSQL += " SELECT PRDTL.ItemCode, PRDTL.Description AS ItemCodeDescription, vItem.ItemDesc2 AS Desc2, -SUM(PRDTL.LocalSubTotalExTax - (ISNULL(PRDTL.ExtraDiscountAmt,0)*PR.CurrencyRate)) AS TotalPurchase, PR.DocDate, SUM(CASE WHEN PRDTL.GoodsReturn='T' THEN -(PRDTL.Qty) ELSE 0 END * ItemUOM.Rate) AS Qty " +
                        "FROM PR INNER JOIN PRDTL ON PR.DocKey = PRDTL.DocKey " +
                        "LEFT OUTER JOIN vItem ON vItem.ItemCode = PRDTL.ItemCode " +
                        "LEFT OUTER JOIN ItemUOM ON ItemUOM.ItemCode = PRDTL.ItemCode AND ItemUOM.UOM = PRDTL.UOM " +
                       "WHERE PR.Cancelled = 'F' AND PRDTL.PackageDocKey IS NULL AND PRDTL.DtlType NOT IN('V','D') " +
                       "GROUP BY PRDTL.ItemCode, PRDTL.Description, vItem.ItemDesc2, PR.DocDate ";
            }

            return sSQL;
        }

        /// <summary>
        /// Top sorts TotalPurchase descending, so the largest totals come first and TOP keeps them;
        /// Bottom sorts ascending. Any other mySequence value yields an empty string, which adds no
        /// ORDER BY and leaves row order to the server.
        /// </summary>
        private string GetSequence()
        {
            string sSQL = "";

            if (mySequence == ListingSequenceOption.Top)
            { sSQL = " ORDER BY TotalPurchase DESC "; }
            else if (mySequence == ListingSequenceOption.Bottom)
            { sSQL = " ORDER BY TotalPurchase ASC "; }

            return sSQL;
        }

        /// <summary>
        /// Item rankings can be ordered by amount or by quantity. ItemOption.ByAmount sorts on
        /// TotalPurchase, and every other myItem value sorts on Qty. The direction follows
        /// mySequence as in GetSequence, and no ORDER BY is added for any other sequence value.
        /// </summary>
        private string GetSequenceItem()
        {
            string sSQL = "";

            if (mySequence == ListingSequenceOption.Top)
            {
                if (myItem == ItemOption.ByAmount)
                { sSQL = " ORDER BY TotalPurchase DESC "; }
                else
                { sSQL = " ORDER BY Qty DESC "; }
            }
            else if (mySequence == ListingSequenceOption.Bottom)
            {
                if (myItem == ItemOption.ByAmount)
                { sSQL = " ORDER BY TotalPurchase ASC "; }
                else
                { sSQL = " ORDER BY Qty ASC "; }
            }

            return sSQL;
        }

        /// <summary>
        /// Ranks creditors by summing the union rows per creditor code and loads the result into
        /// the master table. Description and Desc2 come from the Creditor table matched on AccNo,
        /// so the union's CreditorName and Desc2 columns are not read here. A code with no Creditor
        /// row still appears, with a null description.
        /// </summary>
        protected override void QueryTopBottomPurchaseRankingByCreditor()
        {
            // The connection is created here but opened only inside the try. The finally block
            // closes and disposes it on every path, including a failed Open.
            SqlConnection myCon = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd1 = new SqlCommand();
            myCmd1.Connection = myCon;

            // GetDate attaches @FromDate and @ToDate to myCmd1 before the text exists. The text
            // built below refers to those names, so it must run on this same command object.
            string myDate = GetDate(myCmd1);

            // The filter sits on the outer query after the union, so rows are limited by the
            // DocDate each branch carried through.
            if (myDate.Length > 0)
            { myDate = "WHERE " + myDate; }

            // '' AS Qty gives the result a Qty column even though document totals carry no
            // quantity. The text keeps the {0} placeholder for string.Format below and contains no
            // other braces, so any brace later added to it would have to be doubled.
            string sSQL =
                    "SELECT Top {0} A.CreditorCode AS Name, Creditor.CompanyName AS Description, Creditor.Desc2, SUM(TotalPurchase) AS TotalPurchase, '' AS Qty " +
                    "FROM ( " + GetCPPIPRByCreditor() + ") A " +
                    "LEFT OUTER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                    myDate +
                    "GROUP BY A.CreditorCode, Creditor.CompanyName, Creditor.Desc2 " +
                    GetSequence();

            // The count is written into TOP only when it is positive. With myNoOfRanking set to
            // 10, the text starts 'SELECT Top 10'; with 0 or less, the placeholder is replaced by
            // an empty string.
            string noOfRanking = "";

            if (myNoOfRanking > 0)
            { noOfRanking = myNoOfRanking.ToString(); }


            // Formatting runs after GetDate has added parameters; the parameter names use @, not
            // braces, so string.Format leaves them untouched.
            sSQL = string.Format(sSQL, noOfRanking);

            try
            {
                // The connection is opened before Fill, so the adapter uses it as it is and leaves
                // it open for the finally block to close.
                myCon.Open();

                myCmd1.CommandText = sSQL;
                // This assigns the same connection object already set when the command was
                // created.
                myCmd1.Connection = myCon;
                // The timeout is read from the general settings for this database each time the
                // query runs.
                myCmd1.CommandTimeout = TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                SqlDataAdapter adapter = new SqlDataAdapter(myCmd1);
                // Fill adds the result rows to the master table of the shared dataset, creating
                // the table if it is absent; it does not clear rows already there.
                adapter.Fill(myDSTopBottomPurchaseRanking, TOPBOTTOMPURCHASERANKINGMASTERTABLENAME);

            }
            catch (SqlException e1)
            {
                // Only SqlException is caught: HandleSqlException receives it first and it is then
                // thrown again to the caller. Other exceptions pass straight through, and the
                // finally block runs in both cases.
                CYDETOR.Data.DataError.HandleSqlException(e1);
                throw e1;
            }
            finally
            {
                myCon.Close();
                myCon.Dispose();
            }
        }

        /// <summary>
        /// Unlike the creditor ranking, Description and Desc2 come from the union's vPurchaseAgent
        /// columns with no further join. Grouping uses the raw A.PurchaseAgent, so all documents
        /// without an agent form one group whose Name is an empty string.
        /// </summary>
        protected override void QueryTopBottomPurchaseRankingByPurchaseAgent()
        {
            SqlConnection myCon = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd1 = new SqlCommand();
            myCmd1.Connection = myCon;

            string myDate = GetDate(myCmd1);

            // An empty condition leaves the outer query with no WHERE clause, so documents of
            // every date are included.
            if (myDate.Length > 0)
            { myDate = "WHERE " + myDate; }

            string sSQL =
                    "SELECT Top {0} CASE WHEN (A.PurchaseAgent IS NULL) Then '' Else A.PurchaseAgent End AS Name, A.PurchaseAgentDescription AS Description, A.Desc2, SUM(TotalPurchase) AS TotalPurchase, '' AS Qty " +
                    "FROM ( " + GetCPPIPRByPurchaseAgent() + ") A " +
                    myDate +
                    "GROUP BY A.PurchaseAgent, A.PurchaseAgentDescription, A.Desc2 " +
                    GetSequence();

            string noOfRanking = "";

            if (myNoOfRanking > 0)
            { noOfRanking = myNoOfRanking.ToString(); }


            sSQL = string.Format(sSQL, noOfRanking);

            try
            {
                myCon.Open();

                myCmd1.CommandText = sSQL;
                myCmd1.Connection = myCon;
                myCmd1.CommandTimeout = TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                SqlDataAdapter adapter = new SqlDataAdapter(myCmd1);
                adapter.Fill(myDSTopBottomPurchaseRanking, TOPBOTTOMPURCHASERANKINGMASTERTABLENAME);

            }
            catch (SqlException e1)
            {
                CYDETOR.Data.DataError.HandleSqlException(e1);
                throw e1;
            }
            finally
            {
                myCon.Close();
                myCon.Dispose();
            }
        }

        /// <summary>
        /// Ranks creditor areas, grouping on the area code, its description and Desc2. Null areas
        /// are collected into one group shown with an empty Name. Ordering comes from GetSequence,
        /// so amount is the only sort key.
        /// </summary>
        protected override void QueryTopBottomPurchaseRankingByArea()
        {
            SqlConnection myCon = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd1 = new SqlCommand();
            myCmd1.Connection = myCon;

            string myDate = GetDate(myCmd1);

            if (myDate.Length > 0)
            { myDate = "WHERE " + myDate; }

            string sSQL =
                    "SELECT Top {0} CASE WHEN (A.CreditorAreaCode IS NULL) Then '' Else A.CreditorAreaCode End AS Name, A.CreditorAreaDescription AS Description, A.Desc2, SUM(TotalPurchase) AS TotalPurchase, '' AS Qty " +
                    "FROM ( " + GetCPPIPRByArea() + ") A " +
                    myDate +
                    "GROUP BY A.CreditorAreaCode, A.CreditorAreaDescription, A.Desc2 " +
                    GetSequence();

            string noOfRanking = "";

            if (myNoOfRanking > 0)
            { noOfRanking = myNoOfRanking.ToString(); }


            sSQL = string.Format(sSQL, noOfRanking);

            try
            {
                myCon.Open();

                myCmd1.CommandText = sSQL;
                myCmd1.Connection = myCon;
                myCmd1.CommandTimeout = TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                SqlDataAdapter adapter = new SqlDataAdapter(myCmd1);
                // Every ranking writes into the same master table name, so the grouping that ran
                // decides what Name and Description mean in those rows.
                adapter.Fill(myDSTopBottomPurchaseRanking, TOPBOTTOMPURCHASERANKINGMASTERTABLENAME);

            }
            catch (SqlException e1)
            {
                CYDETOR.Data.DataError.HandleSqlException(e1);
                throw e1;
            }
            finally
            {
                myCon.Close();
                myCon.Dispose();
            }
        }

        /// <summary>
        /// Same as the area ranking but using the creditor type columns; the clause written as
        /// 'Group By' is accepted because SQL keywords are not case-sensitive.
        /// </summary>
        protected override void QueryTopBottomPurchaseRankingByCreditorType()
        {
            SqlConnection myCon = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd1 = new SqlCommand();
            myCmd1.Connection = myCon;

            string myDate = GetDate(myCmd1);

            if (myDate.Length > 0)
            { myDate = "WHERE " + myDate; }

            string sSQL =
                    "SELECT Top {0} CASE WHEN (A.CreditorType IS NULL) Then '' Else A.CreditorType End AS Name, A.CreditorTypeDescription AS Description, A.Desc2, SUM(TotalPurchase) AS TotalPurchase, '' AS Qty " +
                    "FROM ( " + GetCPPIPRByCreditorType() + ") A " +
                    myDate +
                    "Group By A.CreditorType, A.CreditorTypeDescription, A.Desc2 " +
                    GetSequence();

            string noOfRanking = "";

            if (myNoOfRanking > 0)
            { noOfRanking = myNoOfRanking.ToString(); }


            sSQL = string.Format(sSQL, noOfRanking);

            try
            {
                myCon.Open();

                myCmd1.CommandText = sSQL;
                myCmd1.Connection = myCon;
                myCmd1.CommandTimeout = TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                SqlDataAdapter adapter = new SqlDataAdapter(myCmd1);
                adapter.Fill(myDSTopBottomPurchaseRanking, TOPBOTTOMPURCHASERANKINGMASTERTABLENAME);

            }
            catch (SqlException e1)
            {
                CYDETOR.Data.DataError.HandleSqlException(e1);
                throw e1;
            }
            finally
            {
                myCon.Close();
                myCon.Dispose();
            }
        }

        /// <summary>
        /// Ranks item groups. The union already holds one row per group, per DocDate, per source,
        /// and the outer query sums both TotalPurchase and Qty across those rows. Ordering uses
        /// GetSequenceItem, so myItem decides whether amount or quantity sets the rank.
        /// </summary>
        protected override void QueryTopBottomPurchaseRankingByItemGroup()
        {
            SqlConnection myCon = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd1 = new SqlCommand();
            myCmd1.Connection = myCon;

            string myDate = GetDate(myCmd1);

            if (myDate.Length > 0)
            { myDate = "WHERE " + myDate; }

            // For example, a group with one PI day of 920 (36 units) and one PR day of -100 (-24
            // units) sums to 820 and 12.
            string sSQL =
                    "SELECT Top {0} CASE WHEN (A.ItemGroup IS NULL) Then '' Else A.ItemGroup End AS Name, A.ItemGroupDescription AS Description, A.Desc2, SUM(TotalPurchase) AS TotalPurchase, SUM(Qty) AS Qty " +
                    "FROM ( " + GetCPPIPRByItemGroup() + ") A " +
                    myDate +
                    "Group By A.ItemGroup, A.ItemGroupDescription, A.Desc2 " +
                    GetSequenceItem();

            string noOfRanking = "";

            if (myNoOfRanking > 0)
            { noOfRanking = myNoOfRanking.ToString(); }


            sSQL = string.Format(sSQL, noOfRanking);

            try
            {
                myCon.Open();

                myCmd1.CommandText = sSQL;
                myCmd1.Connection = myCon;
                myCmd1.CommandTimeout = TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                SqlDataAdapter adapter = new SqlDataAdapter(myCmd1);
                adapter.Fill(myDSTopBottomPurchaseRanking, TOPBOTTOMPURCHASERANKINGMASTERTABLENAME);

            }
            catch (SqlException e1)
            {
                CYDETOR.Data.DataError.HandleSqlException(e1);
                throw e1;
            }
            finally
            {
                myCon.Close();
                myCon.Dispose();
            }
        }

        /// <summary>
        /// Ranks item types the same way as item groups, with GetSequenceItem choosing amount or
        /// quantity order.
        /// </summary>
        protected override void QueryTopBottomPurchaseRankingByItemType()
        {
            SqlConnection myCon = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd1 = new SqlCommand();
            myCmd1.Connection = myCon;

            string myDate = GetDate(myCmd1);

            if (myDate.Length > 0)
            { myDate = "WHERE " + myDate; }

            // No space follows the opening parenthesis here, but each union branch begins with a
            // space, so the text still reads '( SELECT'.
            string sSQL =
                    "SELECT Top {0} CASE WHEN (A.ItemType IS NULL) Then '' Else A.ItemType End AS Name, A.ItemTypeDescription AS Description, A.Desc2, SUM(TotalPurchase) AS TotalPurchase, SUM(Qty) AS Qty " +
                    "FROM (" + GetCPPIPRByItemType() + ") A " +
                    myDate +
                    "Group By A.ItemType, A.ItemTypeDescription, A.Desc2 " +
                    GetSequenceItem();

            string noOfRanking = "";

            if (myNoOfRanking > 0)
            { noOfRanking = myNoOfRanking.ToString(); }


            sSQL = string.Format(sSQL, noOfRanking);

            try
            {
                myCon.Open();

                myCmd1.CommandText = sSQL;
                myCmd1.Connection = myCon;
                myCmd1.CommandTimeout = TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                SqlDataAdapter adapter = new SqlDataAdapter(myCmd1);
                adapter.Fill(myDSTopBottomPurchaseRanking, TOPBOTTOMPURCHASERANKINGMASTERTABLENAME);

            }
            catch (SqlException e1)
            {
                CYDETOR.Data.DataError.HandleSqlException(e1);
                throw e1;
            }
            finally
            {
                myCon.Close();
                myCon.Dispose();
            }
        }

        /// <summary>
        /// Ranks individual item codes, one row per code, line description and Desc2; a null
        /// ItemCode becomes an empty Name.
        /// </summary>
        protected override void QueryTopBottomPurchaseRankingByItemCode()
        {
            SqlConnection myCon = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd1 = new SqlCommand();
            myCmd1.Connection = myCon;

            string myDate = GetDate(myCmd1);

            if (myDate.Length > 0)
            { myDate = "WHERE " + myDate; }

            // SUM(Qty) adds CP and PI quantities and subtracts PR returned quantities, all in
            // units already multiplied by ItemUOM.Rate inside each branch.
            string sSQL =
                    "SELECT Top {0} CASE WHEN (A.ItemCode IS NULL) Then '' Else A.ItemCode End AS Name, A.ItemCodeDescription AS Description, A.Desc2, SUM(TotalPurchase) AS TotalPurchase, SUM(Qty) AS Qty " +
                    "FROM (" + GetCPPIPRByItemCode() + ") A " +
                    myDate +
                    "Group By A.ItemCode, A.ItemCodeDescription, A.Desc2 " +
                    GetSequenceItem();

            string noOfRanking = "";

            if (myNoOfRanking > 0)
            { noOfRanking = myNoOfRanking.ToString(); }


            sSQL = string.Format(sSQL, noOfRanking);

            try
            {
                myCon.Open();

                myCmd1.CommandText = sSQL;
                myCmd1.Connection = myCon;
                myCmd1.CommandTimeout = TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                SqlDataAdapter adapter = new SqlDataAdapter(myCmd1);
                adapter.Fill(myDSTopBottomPurchaseRanking, TOPBOTTOMPURCHASERANKINGMASTERTABLENAME);

            }
            catch (SqlException e1)
            {
                CYDETOR.Data.DataError.HandleSqlException(e1);
                throw e1;
            }
            finally
            {
                myCon.Close();
                myCon.Dispose();
            }
        }

        /// <summary>
        /// Loads one row per CP document with Cancelled = 'F' into the detail table, carrying
        /// creditor, agent, area and type keys and descriptions plus the document total. Qty and
        /// the item columns are empty strings, which gives these rows the same column names as the
        /// item detail queries that fill the same table. No TOP or ORDER BY is applied.
        /// </summary>
        protected override void QueryTopBottomPurchaseRankingCPDetail()
        {

            SqlConnection myCon = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd1 = new SqlCommand();
            myCmd1.Connection = myCon;

            // Here A is the document header itself, so the A.DocDate condition from GetDate
            // filters documents directly rather than a union.
            string myDate = GetDate(myCmd1);

            // With no date bound the clause becomes 'WHERE 1=1 ', so the fixed 'AND A.Cancelled'
            // appended after it is always valid.
            if (myDate.Length > 0)
            { myDate = "WHERE " + myDate; }
            else
            { myDate = "WHERE 1=1 "; }


            // The inner join with CPDTL drops documents that have no detail lines. Grouping by
            // every header column folds the one row per line back into one row per document.
            // LocalAnalysisNetTotal is in the GROUP BY, so it is the header value, not a sum over
            // lines.
            string sSQL =
                    "SELECT A.DocKey, A.DocNo, A.DocDate, A.CreditorCode, A.CreditorName, A.Description, CASE WHEN (A.PurchaseAgent IS NULL) Then '' Else A.PurchaseAgent End AS PurchaseAgent, vPurchaseAgent.PurchaseAgentDescription, CASE WHEN (vCreditor.CreditorType IS NULL) Then '' Else vCreditor.CreditorType End AS CreditorType, vCreditor.CreditorTypeDescription, CASE WHEN (vCreditor.CreditorAreaCode IS NULL) Then '' Else vCreditor.CreditorAreaCode End AS CreditorAreaCode, vCreditor.CreditorAreaDescription, A.Cancelled, A.LocalAnalysisNetTotal AS TotalPurchase, '' AS Qty, '' AS ItemGroup, '' AS ItemType, '' AS ItemCode, '' AS ItemGroupDescription, '' AS ItemTypeDescription, '' AS ItemCodeDescription " +
                    "FROM CP A INNER JOIN CPDTL B ON A.Dockey = B.Dockey " +
                    "LEFT OUTER JOIN vCreditor ON A.CreditorCode = vCreditor.CreditorCode " +
                    "LEFT OUTER JOIN vPurchaseAgent ON A.PurchaseAgent = vPurchaseAgent.PurchaseAgent " +
                    myDate +
                    "AND A.Cancelled = 'F' " +
                    "GROUP BY A.DocKey, A.DocNo, A.DocDate, A.CreditorCode, A.CreditorName, A.Description, A.PurchaseAgent, vPurchaseAgent.PurchaseAgentDescription, vCreditor.CreditorType, vCreditor.CreditorTypeDescription, vCreditor.CreditorAreaCode, vCreditor.CreditorAreaDescription, A.Cancelled, A.LocalAnalysisNetTotal ";

            try
            {
                myCon.Open();

                myCmd1.CommandText = sSQL;
                myCmd1.Connection = myCon;
                myCmd1.CommandTimeout = TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                SqlDataAdapter adapter = new SqlDataAdapter(myCmd1);
                // Rows go into the detail table name, not the master table used by the rankings.
                adapter.Fill(myDSTopBottomPurchaseRanking, TOPBOTTOMPURCHASERANKINGDETAILTABLENAME);
            }
            catch (SqlException e1)
            {
                CYDETOR.Data.DataError.HandleSqlException(e1);
                throw e1;
            }
            finally
            {
                myCon.Close();
                myCon.Dispose();
            }
        }

        /// <summary>
        /// Same as the CP detail query but reading PI and PIDTL.
        /// </summary>
        protected override void QueryTopBottomPurchaseRankingPIDetail()
        {

            SqlConnection myCon = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd1 = new SqlCommand();
            myCmd1.Connection = myCon;

            string myDate = GetDate(myCmd1);

            if (myDate.Length > 0)
            { myDate = "WHERE " + myDate; }
            else
            { myDate = "WHERE 1=1 "; }


            string sSQL =
                    "SELECT A.DocKey, A.DocNo, A.DocDate, A.CreditorCode, A.CreditorName, A.Description, CASE WHEN (A.PurchaseAgent IS NULL) Then '' Else A.PurchaseAgent End AS PurchaseAgent, vPurchaseAgent.PurchaseAgentDescription, CASE WHEN (vCreditor.CreditorType IS NULL) Then '' Else vCreditor.CreditorType End AS CreditorType, vCreditor.CreditorTypeDescription, CASE WHEN (vCreditor.CreditorAreaCode IS NULL) Then '' Else vCreditor.CreditorAreaCode End AS CreditorAreaCode, vCreditor.CreditorAreaDescription, A.Cancelled, A.LocalAnalysisNetTotal AS TotalPurchase, '' AS Qty, '' AS ItemGroup, '' AS ItemType, '' AS ItemCode, '' AS ItemGroupDescription, '' AS ItemTypeDescription, '' AS ItemCodeDescription " +
                    "FROM PI A INNER JOIN PIDTL B ON A.Dockey = B.Dockey " +
                    "LEFT OUTER JOIN vCreditor ON A.CreditorCode = vCreditor.CreditorCode " +
                    "LEFT OUTER JOIN vPurchaseAgent ON A.PurchaseAgent = vPurchaseAgent.PurchaseAgent " +
                    myDate +
                    "AND A.Cancelled = 'F' " +
                    "GROUP BY A.DocKey, A.DocNo, A.DocDate, A.CreditorCode, A.CreditorName, A.Description, A.PurchaseAgent, vPurchaseAgent.PurchaseAgentDescription, vCreditor.CreditorType, vCreditor.CreditorTypeDescription, vCreditor.CreditorAreaCode, vCreditor.CreditorAreaDescription, A.Cancelled, A.LocalAnalysisNetTotal ";

            try
            {
                myCon.Open();

                myCmd1.CommandText = sSQL;
                myCmd1.Connection = myCon;
                myCmd1.CommandTimeout = TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                SqlDataAdapter adapter = new SqlDataAdapter(myCmd1);
                adapter.Fill(myDSTopBottomPurchaseRanking, TOPBOTTOMPURCHASERANKINGDETAILTABLENAME);
            }
            catch (SqlException e1)
            {
                CYDETOR.Data.DataError.HandleSqlException(e1);
                throw e1;
            }
            finally
            {
                myCon.Close();
                myCon.Dispose();
            }
        }

        /// <summary>
        /// Same as the CP detail query on PR and PRDTL, except TotalPurchase is the negated header
        /// total. A return of 500 therefore appears as -500, matching the sign the rankings use.
        /// </summary>
        protected override void QueryTopBottomPurchaseRankingPRDetail()
        {

            SqlConnection myCon = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd1 = new SqlCommand();
            myCmd1.Connection = myCon;

            string myDate = GetDate(myCmd1);

            if (myDate.Length > 0)
            { myDate = "WHERE " + myDate; }
            else
            { myDate = "WHERE 1=1 "; }


            string sSQL =
                    "SELECT A.DocKey, A.DocNo, A.DocDate, A.CreditorCode, A.CreditorName, A.Description, CASE WHEN (A.PurchaseAgent IS NULL) Then '' Else A.PurchaseAgent End AS PurchaseAgent, vPurchaseAgent.PurchaseAgentDescription, CASE WHEN (vCreditor.CreditorType IS NULL) Then '' Else vCreditor.CreditorType End AS CreditorType, vCreditor.CreditorTypeDescription, CASE WHEN (vCreditor.CreditorAreaCode IS NULL) Then '' Else vCreditor.CreditorAreaCode End AS CreditorAreaCode, vCreditor.CreditorAreaDescription, A.Cancelled, -A.LocalAnalysisNetTotal AS TotalPurchase, '' AS Qty, '' AS ItemGroup, '' AS ItemType, '' AS ItemCode, '' AS ItemGroupDescription, '' AS ItemTypeDescription, '' AS ItemCodeDescription " +
                    "FROM PR A INNER JOIN PRDTL B ON A.Dockey = B.Dockey " +
                    "LEFT OUTER JOIN vCreditor ON A.CreditorCode = vCreditor.CreditorCode " +
                    "LEFT OUTER JOIN vPurchaseAgent ON A.PurchaseAgent = vPurchaseAgent.PurchaseAgent " +
                    myDate +
                    "AND A.Cancelled = 'F' " +
                    "GROUP BY A.DocKey, A.DocNo, A.DocDate, A.CreditorCode, A.CreditorName, A.Description, A.PurchaseAgent, vPurchaseAgent.PurchaseAgentDescription, vCreditor.CreditorType, vCreditor.CreditorTypeDescription, vCreditor.CreditorAreaCode, vCreditor.CreditorAreaDescription, A.Cancelled, A.LocalAnalysisNetTotal ";

            try
            {
                myCon.Open();

                myCmd1.CommandText = sSQL;
                myCmd1.Connection = myCon;
                myCmd1.CommandTimeout = TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                SqlDataAdapter adapter = new SqlDataAdapter(myCmd1);
                adapter.Fill(myDSTopBottomPurchaseRanking, TOPBOTTOMPURCHASERANKINGDETAILTABLENAME);
            }
            catch (SqlException e1)
            {
                CYDETOR.Data.DataError.HandleSqlException(e1);
                throw e1;
            }
            finally
            {
                myCon.Close();
                myCon.Dispose();
            }
        }

        /// <summary>
        /// Loads CP rows into the detail table with lines grouped by document, item group, item
        /// type, item code and line description. TotalPurchase and Qty are summed with the same
        /// formulas and line filters as the item rankings. Two lines with the same item and the
        /// same description on one document become one row.
        /// </summary>
        protected override void QueryTopBottomPurchaseRankingCPItemDetail()
        {

            SqlConnection myCon = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd1 = new SqlCommand();
            myCmd1.Connection = myCon;

            string myDate = GetDate(myCmd1);

            if (myDate.Length > 0)
            { myDate = "WHERE " + myDate; }
            else
            { myDate = "WHERE 1=1 "; }


            // vItem (alias C) supplies the item group and type, so a line whose item code is not
            // in vItem gets empty ItemGroup and ItemType. ItemUOM (alias D) gives the rate that
            // converts Qty.
            string sSQL =
                    "SELECT A.DocKey, A.DocNo, A.DocDate, A.CreditorCode, A.CreditorName, A.Description, CASE WHEN (A.PurchaseAgent IS NULL) Then '' Else A.PurchaseAgent End AS PurchaseAgent, E.PurchaseAgentDescription, CASE WHEN (vCreditor.CreditorType IS NULL) Then '' Else vCreditor.CreditorType End AS CreditorType, vCreditor.CreditorTypeDescription, CASE WHEN (vCreditor.CreditorAreaCode IS NULL) Then '' Else vCreditor.CreditorAreaCode End AS CreditorAreaCode, vCreditor.CreditorAreaDescription, CASE WHEN (C.ItemGroup IS NULL) Then '' Else C.ItemGroup End AS ItemGroup, C.ItemGroupDescription, CASE WHEN (C.ItemType IS NULL) Then '' Else C.ItemType End AS ItemType, C.ItemTypeDescription, CASE WHEN (B.ItemCode IS NULL) Then '' Else B.ItemCode End AS ItemCode, B.Description AS ItemCodeDescription, A.Cancelled, SUM(B.LocalSubTotalExTax - (ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate)) AS TotalPurchase, SUM(B.Qty * D.Rate) AS Qty " +
                    "FROM CP A INNER JOIN CPDTL B ON A.Dockey = B.Dockey " +
                    "LEFT OUTER JOIN vCreditor ON A.CreditorCode = vCreditor.CreditorCode " +
                    "LEFT OUTER JOIN vItem C ON C.ItemCode = B.ItemCode " +
                    "LEFT OUTER JOIN ItemUOM D ON D.ItemCode = B.ItemCode AND D.UOM = B.UOM " +
                    "LEFT OUTER JOIN vPurchaseAgent E on A.PurchaseAgent = E.PurchaseAgent " +
                    myDate +
                    "AND A.Cancelled = 'F' " +
                    "AND B.PackageDocKey IS NULL AND B.DtlType NOT IN('V','D') " +
                    "GROUP BY A.DocKey, A.DocNo, A.DocDate, A.CreditorCode, A.CreditorName, A.Description, A.PurchaseAgent, E.PurchaseAgentDescription, vCreditor.CreditorType, vCreditor.CreditorTypeDescription, vCreditor.CreditorAreaCode, vCreditor.CreditorAreaDescription, C.ItemGroup, C.ItemGroupDescription, C.ItemType, C.ItemTypeDescription, B.ItemCode, B.Description, A.Cancelled";

            try
            {
                myCon.Open();

                myCmd1.CommandText = sSQL;
                myCmd1.Connection = myCon;
                myCmd1.CommandTimeout = TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                SqlDataAdapter adapter = new SqlDataAdapter(myCmd1);
                adapter.Fill(myDSTopBottomPurchaseRanking, TOPBOTTOMPURCHASERANKINGDETAILTABLENAME);
            }
            catch (SqlException e1)
            {
                CYDETOR.Data.DataError.HandleSqlException(e1);
                throw e1;
            }
            finally
            {
                myCon.Close();
                myCon.Dispose();
            }
        }

        /// <summary>
        /// Same as the CP item detail query but reading PI and PIDTL.
        /// </summary>
        protected override void QueryTopBottomPurchaseRankingPIItemDetail()
        {

            SqlConnection myCon = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd1 = new SqlCommand();
            myCmd1.Connection = myCon;

            string myDate = GetDate(myCmd1);

            if (myDate.Length > 0)
            { myDate = "WHERE " + myDate; }
            else
            { myDate = "WHERE 1=1 "; }


            string sSQL =
                    "SELECT A.DocKey, A.DocNo, A.DocDate, A.CreditorCode, A.CreditorName, A.Description, CASE WHEN (A.PurchaseAgent IS NULL) Then '' Else A.PurchaseAgent End AS PurchaseAgent, E.PurchaseAgentDescription, CASE WHEN (vCreditor.CreditorType IS NULL) Then '' Else vCreditor.CreditorType End AS CreditorType, vCreditor.CreditorTypeDescription, CASE WHEN (vCreditor.CreditorAreaCode IS NULL) Then '' Else vCreditor.CreditorAreaCode End AS CreditorAreaCode, vCreditor.CreditorAreaDescription, CASE WHEN (C.ItemGroup IS NULL) Then '' Else C.ItemGroup End AS ItemGroup, C.ItemGroupDescription, CASE WHEN (C.ItemType IS NULL) Then '' Else C.ItemType End AS ItemType, C.ItemTypeDescription, CASE WHEN (B.ItemCode IS NULL) Then '' Else B.ItemCode End AS ItemCode, B.Description AS ItemCodeDescription, A.Cancelled, SUM(B.LocalSubTotalExTax - (ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate)) AS TotalPurchase, SUM(B.Qty * D.Rate) AS Qty " +
                    "FROM PI A INNER JOIN PIDTL B ON A.Dockey = B.Dockey " +
                    "LEFT OUTER JOIN vCreditor ON A.CreditorCode = vCreditor.CreditorCode " +
                    "LEFT OUTER JOIN vItem C ON C.ItemCode = B.ItemCode " +
                    "LEFT OUTER JOIN ItemUOM D ON D.ItemCode = B.ItemCode AND D.UOM = B.UOM " +
                    "LEFT OUTER JOIN vPurchaseAgent E on A.PurchaseAgent = E.PurchaseAgent " +
                    myDate +
                    "AND A.Cancelled = 'F' " +
                    "AND B.PackageDocKey IS NULL AND B.DtlType NOT IN('V','D') " +
                    "GROUP BY A.DocKey, A.DocNo, A.DocDate, A.CreditorCode, A.CreditorName, A.Description, A.PurchaseAgent, E.PurchaseAgentDescription, vCreditor.CreditorType, vCreditor.CreditorTypeDescription, vCreditor.CreditorAreaCode, vCreditor.CreditorAreaDescription, C.ItemGroup, C.ItemGroupDescription, C.ItemType, C.ItemTypeDescription, B.ItemCode, B.Description, A.Cancelled";

            try
            {
                myCon.Open();

                myCmd1.CommandText = sSQL;
                myCmd1.Connection = myCon;
                myCmd1.CommandTimeout = TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                SqlDataAdapter adapter = new SqlDataAdapter(myCmd1);
                adapter.Fill(myDSTopBottomPurchaseRanking, TOPBOTTOMPURCHASERANKINGDETAILTABLENAME);
            }
            catch (SqlException e1)
            {
                CYDETOR.Data.DataError.HandleSqlException(e1);
                throw e1;
            }
            finally
            {
                myCon.Close();
                myCon.Dispose();
            }
        }

        /// <summary>
        /// Same grouping as the CP item detail query on PR and PRDTL. The amount is negated by
        /// -SUM, and Qty counts only lines with GoodsReturn = 'T', negated, as in the PR branches
        /// of the ranking unions.
        /// </summary>
        protected override void QueryTopBottomPurchaseRankingPRItemDetail()
        {

            SqlConnection myCon = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd1 = new SqlCommand();
            myCmd1.Connection = myCon;

            string myDate = GetDate(myCmd1);

            if (myDate.Length > 0)
            { myDate = "WHERE " + myDate; }
            else
            { myDate = "WHERE 1=1 "; }


            // The CASE yields -(B.Qty) only for returned goods and 0 otherwise. Its result is
            // multiplied by D.Rate, so a line with no matching ItemUOM row adds null, which SUM
            // ignores.
            string sSQL =
                    "SELECT A.DocKey, A.DocNo, A.DocDate, A.CreditorCode, A.CreditorName, A.Description, CASE WHEN (A.PurchaseAgent IS NULL) Then '' Else A.PurchaseAgent End AS PurchaseAgent, E.PurchaseAgentDescription, CASE WHEN (vCreditor.CreditorType IS NULL) Then '' Else vCreditor.CreditorType End AS CreditorType, vCreditor.CreditorTypeDescription, CASE WHEN (vCreditor.CreditorAreaCode IS NULL) Then '' Else vCreditor.CreditorAreaCode End AS CreditorAreaCode, vCreditor.CreditorAreaDescription, CASE WHEN (C.ItemGroup IS NULL) Then '' Else C.ItemGroup End AS ItemGroup, C.ItemGroupDescription, CASE WHEN (C.ItemType IS NULL) Then '' Else C.ItemType End AS ItemType, C.ItemTypeDescription, CASE WHEN (B.ItemCode IS NULL) Then '' Else B.ItemCode End AS ItemCode, B.Description AS ItemCodeDescription, A.Cancelled, -SUM(B.LocalSubTotalExTax - (ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate)) AS TotalPurchase, SUM(CASE WHEN B.GoodsReturn='T' THEN -(B.Qty) ELSE 0 END * D.Rate) AS Qty " +
                    "FROM PR A INNER JOIN PRDTL B ON A.Dockey = B.Dockey " +
                    "LEFT OUTER JOIN vCreditor ON A.CreditorCode = vCreditor.CreditorCode " +
                    "LEFT OUTER JOIN vItem C ON C.ItemCode = B.ItemCode " +
                    "LEFT OUTER JOIN ItemUOM D ON D.ItemCode = B.ItemCode AND D.UOM = B.UOM " +
                    "LEFT OUTER JOIN vPurchaseAgent E on A.PurchaseAgent = E.PurchaseAgent " +
                    myDate +
                    "AND A.Cancelled = 'F' " +
                    "AND B.PackageDocKey IS NULL AND B.DtlType NOT IN('V','D') " +
                    "GROUP BY A.DocKey, A.DocNo, A.DocDate, A.CreditorCode, A.CreditorName, A.Description, A.PurchaseAgent, E.PurchaseAgentDescription, vCreditor.CreditorType, vCreditor.CreditorTypeDescription, vCreditor.CreditorAreaCode, vCreditor.CreditorAreaDescription, C.ItemGroup, C.ItemGroupDescription, C.ItemType, C.ItemTypeDescription, B.ItemCode, B.Description, A.Cancelled";

            try
            {
                myCon.Open();

                myCmd1.CommandText = sSQL;
                myCmd1.Connection = myCon;
                myCmd1.CommandTimeout = TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                SqlDataAdapter adapter = new SqlDataAdapter(myCmd1);
                adapter.Fill(myDSTopBottomPurchaseRanking, TOPBOTTOMPURCHASERANKINGDETAILTABLENAME);
            }
            catch (SqlException e1)
            {
                CYDETOR.Data.DataError.HandleSqlException(e1);
                throw e1;
            }
            finally
            {
                myCon.Close();
                myCon.Dispose();
            }
        }
        #endregion
    }


}
