/*
 * Builds an in-memory report of supplier deposits that still have an unpaid balance as of an end
 * date. Callers get an instance from Create, which picks the SQL-backed subclass, and then call
 * Inquire. Inquire stores the filters in fields so the subclass query hooks can read them. It then
 * fills a master table of deposits and a detail table of amounts applied against them, computes
 * each deposit's remaining balance and can add home-currency columns. Last, it links the two
 * tables by deposit key. The result is read through DsOutstandingAPDeposit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.OutstandingAPDeposit
{
    public class OutstandingAPDeposit
    {
        protected DBSetting myDBSetting;
        protected DataSet myOutstandingAPDeposit;
        protected System.Collections.ArrayList myCreditorCode;
        /// <summary>
        /// The end date and filters live in fields so the query hooks overridden by subclasses can
        /// read them; every Inquire call overwrites them.
        /// </summary>
        protected DateTime myEndDate;
        protected SearchFilter.Filter myCreditorFilter = null;
        protected SearchFilter.Filter myPurchaseAgentFilter = null;
        protected SearchFilter.Filter myAreaFilter = null;
        protected SearchFilter.Filter myCurrencyFilter = null;
        protected SearchFilter.Filter myCreditorTypeFilter = null;
        protected SearchFilter.Filter myProjectFilter = null;

        /// <summary>
        /// Names of the master and detail tables. The subclass queries must create tables with
        /// exactly these names, because Inquire, CalculateOutstanding and InLocalCurrency look the
        /// tables up by name.
        /// </summary>
        public const string CREDITORTABLENAME = "OutstandingAPDeposit";
        public const string CREDITORDETAILTABLENAME = "OutstandingAPDepositDetail";

        public DataSet DsOutstandingAPDeposit
        {
            get
            {
                return myOutstandingAPDeposit;
            }
        }

        /// <summary>
        /// Protected, so instances come only from Create or from subclasses; Create sets
        /// myDBSetting after construction.
        /// </summary>
        protected OutstandingAPDeposit()
        {
        }

        /// <summary>
        /// Only SQL servers are supported; any other ServerType throws ArgumentException before a
        /// setting is stored.
        /// </summary>
        public static OutstandingAPDeposit Create(DBSetting dbSetting)
        {
            OutstandingAPDeposit obj;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                obj = new OutstandingAPDepositSql();
            }
            else
            {
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            }

            obj.myDBSetting = dbSetting;
            return obj;
        }

        /// <summary>
        /// Each inquiry starts with a fresh DataSet, so results from an earlier call are discarded.
        /// A non-empty creditor list runs the full pipeline in GetCreditor. An empty list goes only
        /// to QueryZeroCreditorCodeProvided, which skips the balance calculation and the
        /// local-currency columns. A null list throws on Count.
        /// </summary>
        public void Inquire(System.Collections.ArrayList creditorCode, DateTime endDate, Boolean IsInLocalCurrency, SearchFilter.Filter creditorFilter, SearchFilter.Filter purchaseagentFilter, SearchFilter.Filter areaFilter, SearchFilter.Filter currencyFilter, SearchFilter.Filter creditortypeFilter, SearchFilter.Filter projectFilter)
        {
            myOutstandingAPDeposit = new DataSet(CREDITORTABLENAME);
            myEndDate = endDate;
            myCreditorFilter = creditorFilter;
            myPurchaseAgentFilter = purchaseagentFilter;
            myAreaFilter = areaFilter;
            myCurrencyFilter = currencyFilter;
            myCreditorTypeFilter = creditortypeFilter;
            myProjectFilter = projectFilter;
            if (creditorCode.Count > 0)
            {
                myCreditorCode = creditorCode;
                GetCreditor();
                // Runs after GetCreditor because the local amounts are derived from the
                // Outstanding column that CalculateOutstanding adds.
                if (IsInLocalCurrency)
                {
                    InLocalCurrency();
                }
            }
            else
            {
                QueryZeroCreditorCodeProvided();
            }

            // Both tables must exist by now, whichever branch ran. The relation is added with
            // createConstraints false, so detail rows whose deposit was dropped for a zero balance
            // don't break a foreign-key constraint.
            DataColumn parentCol = myOutstandingAPDeposit.Tables[CREDITORTABLENAME].Columns["DocKey"];
            DataColumn childCol = myOutstandingAPDeposit.Tables[CREDITORDETAILTABLENAME].Columns["DepositDocKey"];
            myOutstandingAPDeposit.Relations.Add("MasterDetailRelation", parentCol, childCol, false);

        }

        /// <summary>
        /// The order matters. The master query must fill the deposit rows before their DocKeys can
        /// be gathered for the detail query, and the balance can only be computed once both tables
        /// are filled.
        /// </summary>
        public void GetCreditor()
        {
            QueryOutstandingAPDeposit();
            string dockeys = BuildDocKeyString();
            QueryOutstandingAPDepositDetail(dockeys);
            CalculateOutstanding();
        }

        /// <summary>
        /// Remaining balance per deposit is the deposit's PaymentAmt minus the PaymentAmt of every
        /// detail row pointing at it. For example, a 1000 deposit with details of 300 and 200 gets
        /// 500. A deposit with no detail rows keeps its full amount.
        /// </summary>
        private void CalculateOutstanding()
        {
            // Guarded so that running the calculation again on the same table doesn't try to add a
            // duplicate column.
            if (!this.DsOutstandingAPDeposit.Tables[CREDITORTABLENAME].Columns.Contains("Outstanding"))
            {
                this.DsOutstandingAPDeposit.Tables[CREDITORTABLENAME].Columns.Add("Outstanding", typeof(decimal));
            }

            for (int i = 0; i < this.DsOutstandingAPDeposit.Tables[CREDITORTABLENAME].Rows.Count; i++)
            {
                DataRow rw = this.DsOutstandingAPDeposit.Tables[CREDITORTABLENAME].Rows[i];
                Int64 dockey = Convert.ToInt64(rw["DocKey"]);
                // The key is formatted straight into the filter expression, for example
                // DepositDocKey = 15.
                DataRow[] rws = this.DsOutstandingAPDeposit.Tables[CREDITORDETAILTABLENAME].Select(
                    string.Format("DepositDocKey = {0}", dockey));
                decimal outstanding = Convert.ToDecimal(rw["PaymentAmt"]);
                foreach (DataRow rwDetail in rws)
                {
                    outstanding -= Convert.ToDecimal(rwDetail["PaymentAmt"]);
                }
                rw["Outstanding"] = outstanding;
                // Fully used deposits are marked deleted and AcceptChanges below removes them.
                // Only deposits with a nonzero balance are left, and that balance is negative if
                // applied amounts exceed the deposit.
                if (outstanding == 0)
                    rw.Delete();
            }

            this.DsOutstandingAPDeposit.Tables[CREDITORTABLENAME].AcceptChanges();
        }

        /// <summary>
        /// Adds five home-currency columns defaulting to 0. Each is filled by multiplying an amount
        /// by the row's ToHomeRate and rounding with the currency decimal setting; for example,
        /// Outstanding 500 at a rate of 4.2 gives 2100 after rounding. Zero amounts are skipped and
        /// keep the default 0.
        /// </summary>
        private void InLocalCurrency()
        {
            //create new column for local currency
            DataColumn col = new DataColumn();
            col.DataType = typeof(Decimal);
            col.AllowDBNull = true;
            col.DefaultValue = 0;
            col.Caption = "LocalPaymentAmt";
            col.ColumnName = "LocalPaymentAmt";
            myOutstandingAPDeposit.Tables[CREDITORTABLENAME].Columns.Add(col);

            col = new DataColumn();
            col.DataType = typeof(Decimal);
            col.AllowDBNull = true;
            col.DefaultValue = 0;
            col.Caption = "LocalOutstanding";
            col.ColumnName = "LocalOutstanding";
            myOutstandingAPDeposit.Tables[CREDITORTABLENAME].Columns.Add(col);

            col = new DataColumn();
            col.DataType = typeof(Decimal);
            col.AllowDBNull = true;
            col.DefaultValue = 0;
            col.Caption = "LocalRefundAmt";
            col.ColumnName = "LocalRefundAmt";
            myOutstandingAPDeposit.Tables[CREDITORTABLENAME].Columns.Add(col);

            col = new DataColumn();
            col.DataType = typeof(Decimal);
            col.AllowDBNull = true;
            col.DefaultValue = 0;
            col.Caption = "LocalTransferedAmt";
            col.ColumnName = "LocalTransferedAmt";
            myOutstandingAPDeposit.Tables[CREDITORTABLENAME].Columns.Add(col);

            col = new DataColumn();
            col.DataType = typeof(Decimal);
            col.AllowDBNull = true;
            col.DefaultValue = 0;
            col.Caption = "LocalForfeitedAmt";
            col.ColumnName = "LocalForfeitedAmt";
            myOutstandingAPDeposit.Tables[CREDITORTABLENAME].Columns.Add(col);

            Settings.DecimalSetting decSetting = Settings.DecimalSetting.GetOrCreate(myDBSetting);
            foreach (DataRow rw in myOutstandingAPDeposit.Tables[CREDITORTABLENAME].Rows)
            {
                // Works on the master rows sharing this row's currency code. Each conversion uses
                // only that row's own amount and ToHomeRate.
                DataRow[] rws = myOutstandingAPDeposit.Tables[CREDITORTABLENAME].Select("CurrencyCode = '" + rw["CurrencyCode"] + "'");
                foreach (DataRow rwDetail in rws)
                {
                    rwDetail.BeginEdit();
                    if (Convert.ToDecimal(rwDetail["Outstanding"]) != 0)
                        rwDetail["LocalOutstanding"] = decSetting.RoundCurrency(Convert.ToDecimal(rwDetail["Outstanding"]) * Convert.ToDecimal(rwDetail["ToHomeRate"]));
                    if (Convert.ToDecimal(rwDetail["PaymentAmt"]) != 0)
                        rwDetail["LocalPaymentAmt"] = decSetting.RoundCurrency(Convert.ToDecimal(rwDetail["PaymentAmt"]) * Convert.ToDecimal(rwDetail["ToHomeRate"]));
                    if (Convert.ToDecimal(rwDetail["RefundAmt"]) != 0)
                        rwDetail["LocalRefundAmt"] = decSetting.RoundCurrency(Convert.ToDecimal(rwDetail["RefundAmt"]) * Convert.ToDecimal(rwDetail["ToHomeRate"]));
                    if (Convert.ToDecimal(rwDetail["TransferedAmt"]) != 0)
                        rwDetail["LocalTransferedAmt"] = decSetting.RoundCurrency(Convert.ToDecimal(rwDetail["TransferedAmt"]) * Convert.ToDecimal(rwDetail["ToHomeRate"]));
                    if (Convert.ToDecimal(rwDetail["ForfeitedAmt"]) != 0)
                        rwDetail["LocalForfeitedAmt"] = decSetting.RoundCurrency(Convert.ToDecimal(rwDetail["ForfeitedAmt"]) * Convert.ToDecimal(rwDetail["ToHomeRate"]));
                    rwDetail.EndEdit();
                }
            }
        }

        /// <summary>
        /// Hooks that a database-specific subclass overrides to fill the tables; the base versions
        /// do nothing.
        /// </summary>
        protected virtual void QueryZeroCreditorCodeProvided()
        {
        }

        protected virtual void QueryOutstandingAPDeposit()
        {
        }

        protected virtual void QueryOutstandingAPDepositDetail(string dockey)
        {
        }

        /// <summary>
        /// Gathers the DocKey of every master row as text and joins them with
        /// StringHelper.ToList2String for the detail query. An empty master table gives an empty
        /// array.
        /// </summary>
        private string BuildDocKeyString()
        {
            List<string> dockey = new List<string>();
            foreach (DataRow rw in this.DsOutstandingAPDeposit.Tables[CREDITORTABLENAME].Rows)
            {
                dockey.Add(rw["DocKey"].ToString());
            }
            return Misc.StringHelper.ToList2String(dockey.ToArray());
        }
    }
}
