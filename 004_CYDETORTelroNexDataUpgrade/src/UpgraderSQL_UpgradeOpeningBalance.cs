/*
 * Moves opening and prior-year figures from the legacy source tables into the SQL Server tables
 * reached by myConn. Source rows are read through GetParadoxDocumentTable or a direct ODBC/OLE DB
 * query. Each method follows the same pattern: load the source rows and the target table into
 * DataTables, add or merge rows in memory while reporting progress, then let a SqlCommandBuilder
 * generate commands and push every change with one adapter Update. Period numbers and dates are
 * derived from myFiscalYear, and new keys come from DBRegistry. UpgradeBankReconStatus finds
 * BankTrans rows by the same AccNo, DocNo, PaymentAmt and ChequeNo fields that
 * UpgradePastYearBankRecon writes.
 */
#pragma warning disable 1591

using System;
using System.IO;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;

using CYDETOR.TelroNex.Common;

using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Stock.StockAdjustment;
using CYDETOR.TelroNex.Stock.StockTransfer;

namespace CYDETOR.TelroNex.DataUpgrade
{
	public partial class UpgraderSQL : Upgrader
	{
		#region Upgrade Stock Item Opening Balance
		/// <summary>
		/// Builds ItemOpening rows and matching stock costing entries from the source 'OB'
		/// transactions, with one StockTrans per target Item that has source rows. StockCosting
		/// receives each item's transaction inside the loop. ItemOpening gets nothing until the
		/// single adapter Update after the loop.
		/// </summary>
		private void UpgradeStockItemOpening()
		{
            string sql;
            // With costing method 2, quantity and cost come from INVTCOST rows joined on TransNo,
            // so one opening transaction may yield several rows, each with its own Seq. Otherwise
            // each INVTRANS row supplies its own Seq, Qty and Cost. Both queries return the same
            // six columns, so the loop reads either shape.
            if (this.myOldCostingMethod == 2)
            {
                sql = "SELECT A.Location, A.ItemCode, B.Seq, B.Qty, B.Cost, C.UOM FROM INVTRANS A, INVTCOST B, ITEM C WHERE A.TransNo=B.TransNo AND A.ItemCode=C.ItemCode AND A.TransType='OB' ORDER BY A.ItemCode, A.Location, B.Seq";
            }
            else
            {
                sql = "SELECT A.Location, A.ItemCode, A.Seq, A.Qty, A.Cost, C.UOM FROM INVTRANS A, ITEM C WHERE A.ItemCode=C.ItemCode AND A.TransType='OB' ORDER BY A.ItemCode, A.Location, A.Seq";
            }

            DataTable stockTable = this.GetParadoxDocumentTable(sql);

            // Existing rows are loaded too, but the loop only adds new rows, which the adapter
            // later inserts.
            SqlCommand cmd = new SqlCommand("SELECT * FROM ItemOpening", this.myConn);
            DataTable itemOpeningTable = new DataTable();
            SqlDataAdapter itemOpeningAdapter = new SqlDataAdapter(cmd);
            itemOpeningAdapter.Fill(itemOpeningTable);

            // Item is read twice: this snapshot drives the loop and supplies each item's DocKey,
            // while the next one is searched for the base UOM.
            SqlCommand itemCmd = new SqlCommand("SELECT ItemCode, DocKey FROM Item", this.myConn);
            DataTable itemDocKeyTable = new DataTable();
            SqlDataAdapter itemDocKeyAdapter = new SqlDataAdapter(itemCmd);
            itemDocKeyAdapter.Fill(itemDocKeyTable);

            SqlCommand itemCmd2 = new SqlCommand("SELECT ItemCode, BaseUOM FROM Item", this.myConn);
            DataTable itemBaseUOMTable = new DataTable();
            SqlDataAdapter itemBaseUOMAdapter = new SqlDataAdapter(itemCmd2);
            itemBaseUOMAdapter.Fill(itemBaseUOMTable);

            DBRegistry dbRegistry = DBRegistry.Create(this.myDBSetting);
            BaseRegistryID itemOpeningKeyID = new GlobalUniqueKey();
            long itemOpeningKey;
            // Opening entries are dated the day before the fiscal year starts. A year that starts
            // on the 1st of a month gets the last day of the previous month, which places the
            // entries ahead of every transaction in the year.
            DateTime docDate = this.myFiscalYear.FiscalYearStartDate.AddDays(-1);

            // Progress counts target items, not source rows, so items without opening data still
            // advance the bar.
            int count = 1, maxCount = itemDocKeyTable.Rows.Count;
            SetProgressionAction(UpgradeStockItemOpeningName, ActionUpgrading);

            foreach (DataRow row in itemDocKeyTable.Rows)
            {
                this.ShowUpgradeProgress(maxCount, count++, "Stock Item Opening Balance:" + row["ItemCode"].ToString());

                // ToSingleQuoteString escapes the code for the filter expression. Rows come back
                // ordered by Location then Seq, so entries reach the StockTrans in that order.
                DataRow[] drs = stockTable.Select(string.Format("ItemCode = '{0}'", StringHelper.ToSingleQuoteString(row["ItemCode"].ToString())), "Location, Seq");
                if (drs.Length == 0)
                    continue;

                // The transaction is keyed by the item's DocKey and type 'OB'. Every kept opening
                // row of the item is added to it before it is handed to StockCosting.
                StockTrans st = new StockTrans(this.myDBSetting, "OB", CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
                foreach (DataRow dr in drs)
                {
                    decimal qty = ((BaseDecimalSetting)this.myDecimalSetting).RoundQuantity(dr["Qty"]);
                    // Rows whose quantity rounds to zero are left out of both ItemOpening and the
                    // costing transaction. With two quantity decimals, a source 0.004 rounds to 0
                    // and is skipped.
                    if (qty == decimal.Zero)
                        continue;

                    DataRow drNew = itemOpeningTable.NewRow();
                    itemOpeningTable.Rows.Add(drNew);
                    // Each row gets a fresh registry key. The same key is passed to st.Add, which
                    // ties the costing entry to this ItemOpening row.
                    itemOpeningKey = dbRegistry.IncOne(itemOpeningKeyID);
                    drNew["ItemOpeningKey"] = itemOpeningKey;
                    drNew["DocDate"] = docDate;
                    drNew["ItemCode"] = row["ItemCode"].ToString();

                    // The base UOM from the target Item table takes priority. The UOM from the
                    // source ITEM join is used only when the item has no row in that snapshot.
                    DataRow[] itemBaseUOMDrs = itemBaseUOMTable.Select(string.Format("ItemCode = '{0}'", StringHelper.ToSingleQuoteString(dr["ItemCode"].ToString())));
                    if (itemBaseUOMDrs.Length > 0)
                    {
                        drNew["UOM"] = itemBaseUOMDrs[0]["BaseUOM"];
                    }
                    else
                    {
                        drNew["UOM"] = dr["UOM"].ToString();
                    }
                    // Rows recorded under OldLocation are moved to myLocation; every other
                    // location code is carried over unchanged.
                    if (dr["Location"].ToString() == OldLocation)
                        drNew["Location"] = myLocation;
                    else
                        drNew["Location"] = dr["Location"].ToString();
                    drNew["Seq"] = CYDETOR.Data.Convert.ToInt16(dr["Seq"]);

                    // Cost is rounded with the cost setting, separately from the quantity rounding
                    // above.
                    decimal cost = ((BaseDecimalSetting)this.myDecimalSetting).RoundCost(dr["Cost"]);
                    drNew["Qty"] = qty;
                    drNew["Cost"] = cost;
                    drNew["LastUpdate"] = 0;
                    drNew.EndEdit();

                    // The three DBNull arguments and the trailing 0L are the same for every
                    // opening entry. The date, quantity and cost are the values stored in the
                    // ItemOpening row.
                    st.Add(itemOpeningKey, drNew["ItemCode"].ToString(), drNew["UOM"].ToString(), drNew["Location"].ToString(), DBNull.Value,
                        DBNull.Value, DBNull.Value, docDate, qty, cost, 0L);

                }
                // Runs once for each item that has source rows, even if all of them were skipped
                // for zero quantity.
                StockCosting.Create(this.myDBSetting).Add(st);
            }

            // The builder attaches itself to the adapter so Update can generate INSERT commands
            // from the SELECT * schema. Without it, Update cannot save the added rows.
            new SqlCommandBuilder(itemOpeningAdapter);
            itemOpeningAdapter.Update(itemOpeningTable);

            SetProgressionAction(UpgradeStockItemOpeningName, ActionCompleted);
		}
		#endregion

		#region Upgrade Stock Value
        /// <summary>
        /// Converts STOCKSET rows into StockSet account combinations and StockPBalance period
        /// balances. Identical OpenStock, CloseStock and BalanceStock triples share one StockSet
        /// row. Each source row contributes one opening balance plus up to 36 closing balances.
        /// </summary>
        private void UpgradeStockValue()
        {
            // Rows whose project is '<ALL>' are excluded, so only per-project figures are
            // migrated.
            DataTable stockValueTable = this.GetParadoxDocumentTable("SELECT * FROM STOCKSET WHERE ProjNo<>'<ALL>'");

            SqlCommand cmd;

            cmd = new SqlCommand("SELECT * FROM StockSet", this.myConn);
            DataTable stockSetTable = new DataTable();
            SqlDataAdapter stockSetAdapter = new SqlDataAdapter(cmd);
            stockSetAdapter.Fill(stockSetTable);

            cmd = new SqlCommand("SELECT * FROM StockPBalance", this.myConn);
            DataTable stockPBalTable = new DataTable();
            SqlDataAdapter stockPBalAdapter = new SqlDataAdapter(cmd);
            stockPBalAdapter.Fill(stockPBalTable);

            DBRegistry dbReg = DBRegistry.Create(this.myDBSetting);
            GlobalUniqueKey regID = new GlobalUniqueKey();
            // currentPeriod is the number of the fiscal year's first period; every period number
            // below is derived from it.
            int currentPeriod = this.myFiscalYear.FiscalYearStartPeriod.PeriodNo;

            int count = 1, maxCount = stockValueTable.Rows.Count;
            SetProgressionAction(UpgradeStockValueName, ActionUpgrading);

            foreach (DataRow dr in stockValueTable.Rows)
            {
                string openStock = dr["OpenStock"].ToString();
                string closeStock = dr["CloseStock"].ToString();
                string balStock = dr["BalanceStock"].ToString();
                this.ShowUpgradeProgress(maxCount, count++, Localizer.GetString(UpgraderString.OpenStockAccNo_CloseStockAccNo_BalStockAccNo, UpgradeStockValueName, 
                    openStock, closeStock, balStock));

                // The lookup also sees rows added earlier in this loop. A triple repeated across
                // projects therefore reuses the StockSet row created for its first occurrence.
                DataRow[] drExists = stockSetTable.Select(string.Format("OpenStock='{0}' AND CloseStock='{1}' AND BalanceStock='{2}'",
                    StringHelper.ToSingleQuoteString(openStock), StringHelper.ToSingleQuoteString(closeStock), StringHelper.ToSingleQuoteString(balStock)));

                DataRow newStockSetRow;
                if (drExists.Length > 0)
                {
                    newStockSetRow = drExists[0];
                }
                else
                {
                    newStockSetRow = stockSetTable.NewRow();
                    // The key is taken from the registry at once, so balance rows can reference it
                    // before anything is saved.
                    newStockSetRow["StockSetKey"] = dbReg.IncOne(regID);
                    newStockSetRow["OpenStock"] = openStock;
                    newStockSetRow["CloseStock"] = closeStock;
                    newStockSetRow["BalanceStock"] = balStock;
                    stockSetTable.Rows.Add(newStockSetRow);
                }

                long stockSetKey = CYDETOR.Data.Convert.ToInt64(newStockSetRow["StockSetKey"]);
                object projectNo;
                // ConvertToProject maps the old ProjNo and Job pair to a project code. When it has
                // no value, the balance is stored with a null project.
                DBString newProject = this.ConvertToProject(DBNull.Value, DBNull.Value, dr["ProjNo"], dr["Job"]);
                if (newProject.HasValue)
                {
                    projectNo = newProject.ToString();
                }
                else
                {
                    projectNo = DBNull.Value;
                }

                string openStockFieldName = "OpeningStock";

                DataRow newRow = stockPBalTable.NewRow();
                newRow["StockSetKey"] = stockSetKey;
                // Opening stock is placed one period before the fiscal year's first period: start
                // period 13 gives period 12.
                newRow["PeriodNo"] = currentPeriod - 1;
                newRow["ProjNo"] = projectNo;
                newRow["Balance"] = CYDETOR.Data.Convert.ToDecimal(dr[openStockFieldName]);
                stockPBalTable.Rows.Add(newRow);

                // CloseStock1 to CloseStock36 map to consecutive periods from the fiscal start.
                // With start period 13, CloseStock1 goes to period 13 and CloseStock36 to period
                // 48. Columns missing from the source table are skipped, so shorter layouts still
                // convert.
                for (int i = 1; i <= 36; i++)
                {
                    string fieldName = "CloseStock" + i;
                    if (stockValueTable.Columns.IndexOf(fieldName) >= 0)
                    {
                        newRow = stockPBalTable.NewRow();
                        newRow["StockSetKey"] = stockSetKey;
                        newRow["PeriodNo"] = currentPeriod + i - 1;
                        newRow["ProjNo"] = projectNo;
                        newRow["Balance"] = CYDETOR.Data.Convert.ToDecimal(dr[fieldName]);
                        stockPBalTable.Rows.Add(newRow);
                    }
                }
            }

            // StockSet is saved before StockPBalance because the balance rows carry the
            // StockSetKey values created above.
            new SqlCommandBuilder(stockSetAdapter);
            stockSetAdapter.Update(stockSetTable);

            new SqlCommandBuilder(stockPBalAdapter);
            stockPBalAdapter.Update(stockPBalTable);

            this.SetProgressionAction(UpgradeStockValueName, ActionCompleted);
        }
		#endregion

		#region Upgrade PBALANCE
        /// <summary>
        /// Builds first-period OBalance rows from PBALANCE period 0 and from StockSet opening
        /// stock. Every source row for the same account and project is netted into one debit or
        /// credit figure.
        /// </summary>
        private void UpgradeOpeningBalance()
		{
            // Only leaf accounts (ChildCount 0 or null) whose account type has BringForward set
            // are read. Rows for the '<ALL>' project are left out.
            DataTable pBalanceTable = this.GetParadoxDocumentTable("SELECT * FROM PBALANCE WHERE PeriodNo=0 AND ProjNO<>'<ALL>' AND AccNo IN (SELECT AccNo FROM GLMast WHERE (ChildCount=0 OR ChildCount IS NULL) AND AccType IN (SELECT AccType FROM AccType WHERE BringForward=True))");
            // The balance-stock account's opening stock is shaped like a PBALANCE row, with
            // TotalDR set to OpeningStock and TotalCR set to 0, so it counts as a debit.
            DataTable stockBalTable = this.GetParadoxDocumentTable("SELECT BalanceStock AS AccNo, ProjNo, Job, OpeningStock AS TotalDR, 0 AS TotalCR FROM StockSet WHERE ProjNO<>'<ALL>' AND BalanceStock IN (SELECT AccNo FROM GLMast WHERE (ChildCount=0 OR ChildCount IS NULL) AND AccType IN (SELECT AccType FROM AccType WHERE BringForward=True))");
            foreach (DataRow dr in stockBalTable.Rows)
            {
                // ImportRow copies columns by name. Any PBALANCE columns the stock query lacks
                // stay null in the imported rows.
                pBalanceTable.ImportRow(dr);
            }

            SqlCommand cmd = new SqlCommand("SELECT * FROM OBalance", this.myConn);
            DataTable obTable = new DataTable();
            SqlDataAdapter obAdapter = new SqlDataAdapter(cmd);
            obAdapter.Fill(obTable);

            // Debtor and creditor account numbers are appended to the shared myCreDebtorTable, and
            // accounts found there are skipped below.
            SqlDataAdapter adapter = new SqlDataAdapter(new SqlCommand("SELECT AccNo FROM Debtor UNION ALL SELECT AccNo FROM Creditor", this.myConn));
            adapter.Fill(this.myCreDebtorTable);

            // Rows.Find needs a primary key, which is set only when the table has none yet.
            if (this.myCreDebtorTable.PrimaryKey.Length == 0)
            {
                this.myCreDebtorTable.PrimaryKey = new DataColumn[] { this.myCreDebtorTable.Columns["AccNo"] };
            }

            // Opening balances go into the fiscal year's first period itself, whereas
            // StockPBalance's opening goes one period earlier.
            int currentPeriod = this.myFiscalYear.FiscalYearStartPeriod.PeriodNo;
            int count = 1, maxCount = pBalanceTable.Rows.Count;
            this.SetProgressionAction(UpgradeOpeningBalanceName, ActionUpgrading);

            foreach (DataRow dr in pBalanceTable.Rows)
            {
                this.ShowUpgradeProgress(maxCount, count++, Localizer.GetString(UpgraderString.UpgradeOpeningBalName_AccNo_ProjNo_Job, UpgradeOpeningBalanceName, dr["AccNo"].ToString(), dr["ProjNo"].ToString(), dr["Job"].ToString()));

                // Debtor and creditor accounts get no OBalance row from this method.
                if (this.myCreDebtorTable.Rows.Find(dr["AccNo"].ToString()) != null)
                    continue;

                object projectNo;
                DataRow[] newPBalRows;
                DBString newProject = this.ConvertToProject(DBNull.Value, DBNull.Value, dr["ProjNo"], dr["Job"]);
                if (newProject.HasValue)
                {
                    projectNo = newProject.ToString();
                    // An existing OBalance row with the same period, account and project and no
                    // department is reused. Several source rows for one account, such as a
                    // PBALANCE row and a stock balance row, therefore add up in one row.
                    newPBalRows = obTable.Select(string.Format("PeriodNo = {0} AND AccNo = '{1}' AND ProjNo = '{2}' AND DeptNo IS NULL",
                        currentPeriod, StringHelper.ToSingleQuoteString(dr["AccNo"].ToString()), StringHelper.ToSingleQuoteString(newProject.ToString())));
                }
                else
                {
                    projectNo = DBNull.Value;
                    newPBalRows = obTable.Select(string.Format("PeriodNo = {0} AND AccNo = '{1}' AND ProjNo IS NULL AND DeptNo IS NULL",
                        currentPeriod, StringHelper.ToSingleQuoteString(dr["AccNo"].ToString())));
                }

                DataRow newPBalRow;
                if (newPBalRows.Length > 0)
                {
                    newPBalRow = newPBalRows[0];
                }
                else
                {
                    newPBalRow = obTable.NewRow();
                    newPBalRow["PeriodNo"] = currentPeriod;
                    newPBalRow["AccNo"] = dr["AccNo"];
                    newPBalRow["ProjNo"] = projectNo;
                    obTable.Rows.Add(newPBalRow);
                }

                // The new balance is the stored DR minus CR, plus the source TotalDR minus
                // TotalCR. With stored DR 100, source TotalDR 0 and TotalCR 250, the result is
                // -150, which is written as CR 150 with DR cleared.
                decimal bal = ((BaseDecimalSetting)this.myDecimalSetting).RoundCurrency(newPBalRow["DR"]) - ((BaseDecimalSetting)this.myDecimalSetting).RoundCurrency(newPBalRow["CR"]) + ((BaseDecimalSetting)this.myDecimalSetting).RoundCurrency(dr["TotalDR"]) - ((BaseDecimalSetting)this.myDecimalSetting).RoundCurrency(dr["TotalCR"]);
                // Only one side is kept, and the home-currency columns get the same amount. A zero
                // result leaves all four columns null, but the row stays in the table.
                if (bal > decimal.Zero)
                {
                    newPBalRow["DR"] = bal;
                    newPBalRow["HomeDR"] = bal;
                    newPBalRow["CR"] = DBNull.Value;
                    newPBalRow["HomeCR"] = DBNull.Value;
                }
                else if (bal < decimal.Zero)
                {
                    newPBalRow["DR"] = DBNull.Value;
                    newPBalRow["HomeDR"] = DBNull.Value;
                    newPBalRow["CR"] = -bal;
                    newPBalRow["HomeCR"] = -bal;
                }
                else
                {
                    newPBalRow["DR"] = DBNull.Value;
                    newPBalRow["HomeDR"] = DBNull.Value;
                    newPBalRow["CR"] = DBNull.Value;
                    newPBalRow["HomeCR"] = DBNull.Value;
                }
                newPBalRow.EndEdit();
            }

            new SqlCommandBuilder(obAdapter);
            obAdapter.Update(obTable);

            SetProgressionAction(UpgradeOpeningBalanceName, ActionCompleted);
		}
		#endregion

		#region Upgrade Last Year Balance
        /// <summary>
        /// Moves LASTYEAR figures into the year before the fiscal start. P0 becomes an OBalance row
        /// and P1 to P12 become PBalance rows, one per non-zero amount. Each row is newly added,
        /// never merged with existing rows.
        /// </summary>
        private void UpgradeLastYearBalance()
        {
            // Unlike the opening balance, every leaf account is read, whatever its BringForward
            // setting.
            DataTable lastYearTable = this.GetParadoxDocumentTable("SELECT * FROM LASTYEAR WHERE ProjNO<>'<ALL>' AND AccNo IN (SELECT AccNo FROM GLMast WHERE (ChildCount=0 OR ChildCount IS NULL))");
            SqlCommand cmd;
            cmd = new SqlCommand("SELECT * FROM OBalance", this.myConn);
            DataTable obTable = new DataTable();
            SqlDataAdapter obAdapter = new SqlDataAdapter(cmd);
            obAdapter.Fill(obTable);

            cmd = new SqlCommand("SELECT * FROM PBalance", this.myConn);
            DataTable pBalTable = new DataTable();
            SqlDataAdapter pBalAdapter = new SqlDataAdapter(cmd);
            pBalAdapter.Fill(pBalTable);

            // The previous year is taken to begin 12 periods earlier, so start period 13 gives
            // period 1.
            int previousYrPeriodNo = this.myFiscalYear.FiscalYearStartPeriod.PeriodNo - 12;
            int count = 1, maxCount = lastYearTable.Rows.Count;
            this.SetProgressionAction(UpgradeLastYearBalanceName, ActionUpgrading);


            foreach (DataRow dr in lastYearTable.Rows)
            {
                this.ShowUpgradeProgress(maxCount, count++, Localizer.GetString(UpgraderString.UpgradeLastYearBalanceName_AccNo_ProjNo_Job, UpgradeLastYearBalanceName, dr["AccNo"].ToString(), dr["ProjNo"].ToString(), dr["Job"].ToString()));
                DBString newProject = this.ConvertToProject(DBNull.Value, DBNull.Value, dr["ProjNo"], dr["Job"]);

                decimal p0 = ((BaseDecimalSetting)this.myDecimalSetting).RoundCurrency(dr["P0"]);
                // A zero amount produces no row. ProjNo is assigned only when ConvertToProject
                // yields a project; otherwise it is left unassigned.
                if (p0 != decimal.Zero)
                {
                    DataRow newDrForOB = obTable.NewRow();
                    newDrForOB["PeriodNo"] = previousYrPeriodNo;
                    newDrForOB["AccNo"] = dr["AccNo"];
                    if (newProject.HasValue)
                    {
                        newDrForOB["ProjNo"] = newProject.ToString();
                    }
                    obTable.Rows.Add(newDrForOB);

                    // Positive amounts are debits, and negative amounts are stored as positive
                    // credits. The home-currency columns mirror them.
                    if (p0 > decimal.Zero)
                    {
                        newDrForOB["DR"] = p0;
                        newDrForOB["HomeDR"] = p0;
                        newDrForOB["CR"] = DBNull.Value;
                        newDrForOB["HomeCR"] = DBNull.Value;
                    }
                    else if (p0 < decimal.Zero)
                    {
                        newDrForOB["DR"] = DBNull.Value;
                        newDrForOB["HomeDR"] = DBNull.Value;
                        newDrForOB["CR"] = -p0;
                        newDrForOB["HomeCR"] = -p0;
                    }
                    newDrForOB.EndEdit();
                }

                // Pi maps to period previousYrPeriodNo + i - 1. With previousYrPeriodNo 1, P1 goes
                // to period 1 and P12 to period 12.
                for (int i = 1; i <= 12; i++)
                {
                    p0 = ((BaseDecimalSetting)this.myDecimalSetting).RoundCurrency(dr["P" + i.ToString()]);
                    if (p0 != decimal.Zero)
                    {
                        DataRow newDrForB = pBalTable.NewRow();
                        newDrForB["PeriodNo"] = previousYrPeriodNo + i - 1;
                        newDrForB["AccNo"] = dr["AccNo"];
                        if (newProject.HasValue)
                        {
                            newDrForB["ProjNo"] = newProject.ToString();
                        }
                        pBalTable.Rows.Add(newDrForB);

                        if (p0 > decimal.Zero)
                        {
                            newDrForB["DR"] = p0;
                            newDrForB["HomeDR"] = p0;
                            newDrForB["CR"] = DBNull.Value;
                            newDrForB["HomeCR"] = DBNull.Value;
                        }
                        else if (p0 < decimal.Zero)
                        {
                            newDrForB["DR"] = DBNull.Value;
                            newDrForB["HomeDR"] = DBNull.Value;
                            newDrForB["CR"] = -p0;
                            newDrForB["HomeCR"] = -p0;
                        }
                        newDrForB.EndEdit();
                    }
                }
            }

            new SqlCommandBuilder(obAdapter);
            obAdapter.Update(obTable);

            new SqlCommandBuilder(pBalAdapter);
            pBalAdapter.Update(pBalTable);

            SetProgressionAction(UpgradeLastYearBalanceName, ActionCompleted);
        }
        #endregion

		#region Upgrade Past Year Bank Reconciliation
        /// <summary>
        /// Copies CASHBOOK entries dated before the fiscal year's actual data start into BankTrans,
        /// for bank and cash accounts only. The new rows get no BankStatementDate here.
        /// </summary>
        private void UpgradePastYearBankRecon()
        {
            DataTable cashbookTable = new DataTable();

            const string sqlCashbook = "SELECT PaymentNo, PaymentDate, CashAccount, Number, Description, DR, CR FROM CASHBOOK WHERE PaymentDate<";

            // The ODBC connection with a '?' placeholder is tried first. Any exception switches to
            // a separate OLE DB connection, opened here, using a named parameter.
            try
            {
                OdbcCommand cashbookCmd = new OdbcCommand(sqlCashbook + "?", this.myParadoxConn);
                cashbookCmd.Parameters.AddWithValue("PaymentDate", this.myFiscalYear.ActualDataStartDate);
                OdbcDataAdapter cashbookAdapter = new OdbcDataAdapter(cashbookCmd);
                cashbookAdapter.Fill(cashbookTable);
            }
            catch
            {
                OleDbConnection conn = new OleDbConnection(this.myOleDbConnString);
                try
                {
                    string sql = sqlCashbook + "@PaymentDate";
                    conn.Open();

                    OleDbCommand cashbookCmd = new OleDbCommand(sql, conn);
                    cashbookCmd.Parameters.AddWithValue("@PaymentDate", this.myFiscalYear.ActualDataStartDate);
                    OleDbDataAdapter cashbookAdapter = new OleDbDataAdapter(cashbookCmd);
                    cashbookAdapter.Fill(cashbookTable);
                }
                finally
                {
                    // The OLE DB connection is closed and disposed even when the query fails, and
                    // the exception still propagates.
                    conn.Close();
                    conn.Dispose();
                }
            }

            // Only accounts with special type SBK or SCH qualify. The key on AccNo lets each
            // cashbook row be checked with Rows.Find.
            SqlCommand sqlCmd = new SqlCommand("SELECT AccNo FROM GLMAST WHERE SpecialAccType IN ('SBK', 'SCH')", this.myConn);
            DataTable glMastTable = new DataTable();
            SqlDataAdapter glMastAdapter = new SqlDataAdapter(sqlCmd);
            glMastAdapter.Fill(glMastTable);
            glMastTable.PrimaryKey = new DataColumn[] { glMastTable.Columns["AccNo"] };

            // sqlCmd is glMastAdapter's select command. Changing its text makes the same adapter
            // fill, and later update, BankTrans instead of GLMAST, whose data is already loaded.
            sqlCmd.CommandText = "SELECT * FROM BankTrans";
            DataTable bankTransTable = new DataTable();
            glMastAdapter.Fill(bankTransTable);

            int count = 1, maxCount = cashbookTable.Rows.Count;
            this.SetProgressionAction(UpgradePastYearBankReconName, ActionUpgrading);

            foreach (DataRow dr in cashbookTable.Rows)
            {
                this.ShowUpgradeProgress(maxCount, count++, Localizer.GetString(UpgraderString.UpgradePastYearBankReconName_AccNo_ChequeNo, UpgradePastYearBankReconName, 
                    dr["CashAccount"].ToString(), dr["Number"].ToString()));

                if (glMastTable.Rows.Find(dr["CashAccount"].ToString()) == null)
                    continue;

                DataRow newBankTransRow = bankTransTable.NewRow();
                newBankTransRow["DocNo"] = dr["PaymentNo"].ToString();
                newBankTransRow["DocDate"] = dr["PaymentDate"];
                newBankTransRow["AccNo"] = dr["CashAccount"];
                newBankTransRow["ChequeNo"] = dr["Number"];
                newBankTransRow["Description"] = dr["Description"];
                // Stored as DR minus CR, each rounded first: DR 500 and CR 0 give 500, while DR 0
                // and CR 80 give -80.
                newBankTransRow["PaymentAmt"] = ((BaseDecimalSetting)this.myDecimalSetting).RoundCurrency(dr["DR"]) - ((BaseDecimalSetting)this.myDecimalSetting).RoundCurrency(dr["CR"]);
                newBankTransRow.EndEdit();
                bankTransTable.Rows.Add(newBankTransRow);
            }

            // The builder is created after the command text change, so it generates commands for
            // BankTrans.
            new SqlCommandBuilder(glMastAdapter);
            glMastAdapter.Update(bankTransTable);
            this.SetProgressionAction(UpgradePastYearBankReconName, ActionCompleted);
        }
		#endregion

        /// <summary>
        /// Marks cleared cashbook items as reconciled. Each ClearStatus value becomes a bank
        /// statement date, and each account and date gets a BankRecon row if it has none. The
        /// matching BankTrans rows receive that date, and unmatched cashbook entries are written to
        /// the error log.
        /// </summary>
        private void UpgradeBankReconStatus()
        {
            DataTable cashbookRows = this.GetParadoxDocumentTable("SELECT CashAccount, PaymentNo, Number, ClearStatus, DR, CR, SourceType FROM CASHBOOK WHERE ClearStatus > 0 ORDER BY ClearStatus");
            // Each distinct ClearStatus gets one row, keyed for Find, plus an added
            // BankStatementDate column that the loop below fills.
            DataTable statusRows = this.GetParadoxDocumentTable("SELECT DISTINCT ClearStatus FROM CASHBOOK WHERE ClearStatus > 0 ORDER BY ClearStatus");
            statusRows.PrimaryKey = new DataColumn[] { statusRows.Columns["ClearStatus"] };
            statusRows.Columns.Add("BankStatementDate", System.Type.GetType("System.DateTime"));

            // Only SBK accounts take part here, a narrower set than the SBK and SCH accounts used
            // when BankTrans rows were created.
            SqlCommand sqlCmd = new SqlCommand("SELECT AccNo FROM GLMAST WHERE SpecialAccType='SBK'", this.myConn);
            DataTable glMastTable = new DataTable();
            SqlDataAdapter glMastAdapter = new SqlDataAdapter(sqlCmd);
            glMastAdapter.Fill(glMastTable);
            glMastTable.PrimaryKey = new DataColumn[] { glMastTable.Columns["AccNo"] };

            // Retargeting the select command makes glMastAdapter load, and later save, BankRecon.
            // The composite key on AccNo and BankStatementDate supports the lookup of an existing
            // statement.
            sqlCmd.CommandText = "SELECT * FROM BankRecon";
            DataTable bankReconTable = new DataTable();
            glMastAdapter.Fill(bankReconTable);
            bankReconTable.PrimaryKey = new DataColumn[] { bankReconTable.Columns["AccNo"], bankReconTable.Columns["BankStatementDate"] };

            SqlCommand bankTransCmd = new SqlCommand("SELECT * FROM BankTrans", this.myConn);
            DataTable bankTransTable = new DataTable();
            SqlDataAdapter bankTransAdapter = new SqlDataAdapter(bankTransCmd);
            bankTransAdapter.Fill(bankTransTable);
            bankTransTable.DefaultView.Sort = "AccNo, DocNo, PaymentAmt, ChequeNo";

            foreach (DataRow row in statusRows.Rows)
            {
                int clearStatus = CYDETOR.Data.Convert.ToInt32(row["ClearStatus"]);

                // The statement date is the day before the Date of the period that ClearStatus
                // places after the fiscal start. With start period 13 and ClearStatus 2, it is one
                // day before Period(15).Date.
                DateTime periodEndDate = new Period(this.myFiscalYear.FiscalYearStartPeriod.PeriodNo + clearStatus).Date;
                DateTime bankStatementDate = periodEndDate.AddDays(-1);
                row["BankStatementDate"] = bankStatementDate;
                row.EndEdit();
            }

            int count = 1, maxCount = cashbookRows.Rows.Count;
            this.SetProgressionAction(UpgradeBankReconStatusName, ActionUpgrading);

            foreach (DataRow dr in cashbookRows.Rows)
            {
                this.ShowUpgradeProgress(maxCount, count++, Localizer.GetString(UpgraderString.UpgradeBankReconStatusName_VoucherNo_ChequeNo, UpgradeBankReconStatusName, 
                    dr["CashAccount"].ToString(), dr["PaymentNo"].ToString(), dr["Number"].ToString()));

                if (glMastTable.Rows.Find(dr["CashAccount"].ToString()) == null)
                    continue;

                string accNo = StringHelper.ToSingleQuoteString(dr["CashAccount"].ToString());
                string docNo = StringHelper.ToSingleQuoteString(dr["PaymentNo"].ToString());
                decimal paymentAmt = CYDETOR.Data.Convert.ToDecimal(dr["DR"]) - CYDETOR.Data.Convert.ToDecimal(dr["CR"]);
                DataRow[] bankTransRows;
                // Entries with SourceType '7' are matched without a cheque number. Otherwise a
                // blank Number matches a null or empty ChequeNo, and a given Number must match
                // exactly. InvariantCulture keeps the amount's decimal point valid in the filter
                // expression.
                if (dr["SourceType"].ToString() == "7")
                {
                    bankTransRows = bankTransTable.Select(string.Format(System.Globalization.CultureInfo.InvariantCulture, "AccNo = '{0}' AND DocNo = '{1}' AND PaymentAmt = {2}", accNo, docNo, paymentAmt));
                }
                else if (dr["Number"].ToString().Length == 0)
                {
                    bankTransRows = bankTransTable.Select(string.Format(System.Globalization.CultureInfo.InvariantCulture, "AccNo = '{0}' AND DocNo = '{1}' AND PaymentAmt = {2} AND ((ChequeNo IS NULL) OR (ChequeNo = ''))", accNo, docNo, paymentAmt));
                }
                else
                {
                    string chequeNo = StringHelper.ToSingleQuoteString(dr["Number"].ToString());
                    bankTransRows = bankTransTable.Select(string.Format(System.Globalization.CultureInfo.InvariantCulture, "AccNo = '{0}' AND DocNo = '{1}' AND PaymentAmt = {2} AND ChequeNo = '{3}'", accNo, docNo, paymentAmt, chequeNo));
                }

                // A cashbook entry with no matching BankTrans row is logged and otherwise ignored.
                if (bankTransRows.Length == 0)
                {
                    WriteErrorLog(Localizer.GetString(UpgraderString.UpgradeBankReconStatusName_AccNo_VoucherNo_ChequeNo_PaymentAmt, UpgradeBankReconStatusName, 
                        dr["CashAccount"].ToString(), dr["PaymentNo"].ToString(), dr["Number"].ToString(), paymentAmt.ToString()));
                    continue;
                }

                DataRow drStatus = statusRows.Rows.Find(CYDETOR.Data.Convert.ToInt16(dr["ClearStatus"]));
                if (drStatus != null)
                {
                    DateTime bankStatementDate = CYDETOR.Data.Convert.ToDateTime(drStatus["BankStatementDate"]);
                    // At most one BankRecon row is created per account and statement date, however
                    // many entries share it.
                    DataRow existBankReconRow = bankReconTable.Rows.Find(new object[] { accNo, bankStatementDate });
                    if (existBankReconRow == null)
                    {
                        existBankReconRow = bankReconTable.NewRow();
                        existBankReconRow["AccNo"] = accNo;
                        existBankReconRow["BankStatementDate"] = bankStatementDate;
                        bankReconTable.Rows.Add(existBankReconRow);
                    }

                    // Every matching BankTrans row is stamped, so rows that share account,
                    // document, amount and cheque all receive the date.
                    foreach (DataRow row in bankTransRows)
                    {
                        row["BankStatementDate"] = bankStatementDate;
                        row.EndEdit();
                    }

                }

            }
            // BankRecon is saved through the retargeted glMastAdapter before BankTrans is saved.
            new SqlCommandBuilder(glMastAdapter);
            glMastAdapter.Update(bankReconTable);

            new SqlCommandBuilder(bankTransAdapter);
            bankTransAdapter.Update(bankTransTable);
            this.SetProgressionAction(UpgradeBankReconStatusName, ActionCompleted);
        }
	}
}

#pragma warning restore 1591
