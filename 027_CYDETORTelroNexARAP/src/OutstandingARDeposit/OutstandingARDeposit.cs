/*
 * Builds the data set for the outstanding AR deposit report: a master table of deposits and a
 * detail table of payments made against them, linked by the deposit DocKey. Create returns the SQL
 * Server subclass, which fills the tables through the three virtual query methods. For a non-empty
 * debtor list, Inquire runs the master query and feeds the master DocKeys to the detail query. It
 * then computes each deposit's outstanding balance, drops deposits with nothing left and can add
 * home-currency columns. An empty debtor list goes to a separate query hook instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Report;
using CYDETOR.Localization;

using DevExpress.XtraReports.UI;

using Convert = CYDETOR.Data.Convert;


namespace CYDETOR.TelroNex.ARAP.OutstandingARDeposit
{
    public class OutstandingARDeposit
    {
        #region Protected Variables

        /// <summary>
        /// Connection settings assigned by Create; InLocalCurrency reads them to get the decimal
        /// setting, and the query overrides can read them too.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// Replaced by a new DataSet on every Inquire call, so the results of an earlier call are
        /// discarded, not merged.
        /// </summary>
        protected DataSet myOutstandingARDeposit;
        /// <summary>
        /// Name of both the data set and its master table; the master rows need DocKey and
        /// PaymentAmt, and for local currency also CurrencyCode, ToHomeRate, RefundAmt,
        /// TransferedAmt and ForfeitedAmt.
        /// </summary>
        public const string DEBTORTABLENAME = "OutstandingARDeposit";
        /// <summary>
        /// Detail table name; its rows need DepositDocKey for the relation and PaymentAmt for the
        /// outstanding balance.
        /// </summary>
        public const string DEBTORDETAILTABLENAME = "OutstandingARDepositDetail";
        /// <summary>
        /// Assigned only when Inquire receives a non-empty list.
        /// </summary>
        protected ArrayList myDebtorCode;
        protected DateTime myFromDate;
        protected DateTime myEndDate;

        /// <summary>
        /// Copied from Inquire's arguments so the query overrides can read them.
        /// </summary>
        protected Filter myDebtorFilter;
        protected Filter mySalesAgentFilter;
        protected Filter myAreaFilter;
        protected Filter myCurrencyFilter;
        protected Filter myDebtorTypeFilter;
        protected Filter myProjectFilter;
        #endregion
        #region Properties

        public DataSet DsOutstandingARDeposit
        {
            get { return myOutstandingARDeposit; }
        }

        #endregion

        #region Constructor

        protected OutstandingARDeposit() { }

        /// <summary>
        /// Only MSSQL is supported; any other server type throws ArgumentException. The connection
        /// is assigned after construction because the constructor takes no arguments.
        /// </summary>
        public static OutstandingARDeposit Create(DBSetting aDBSetting)
        {
            OutstandingARDeposit d;
            if (aDBSetting.ServerType == DBServerType.MSSQL)
            {
                d = new OutstandingARDepositSql();
            }
            else
            {
                throw new ArgumentException("Server type: " + aDBSetting.ServerType + " not supported.");
            }

            d.myDBSetting = aDBSetting;

            return d;
        }

        #endregion

        /// <summary>
        /// Both paths must leave a master table with DocKey and a detail table with DepositDocKey,
        /// because the relation at the end looks them up by name. Local-currency conversion runs
        /// only on the non-empty debtor path, since it reads the Outstanding column computed there.
        /// </summary>
        public void Inquire(ArrayList debtorCode, DateTime endDate, bool IsInLocalCurrency,
            Filter debtorFilter, Filter salesagentFilter, Filter areaFilter, Filter currencyFilter, Filter debtortypeFilter, Filter projectFilter)
        {
            myOutstandingARDeposit = new DataSet(OutstandingARDeposit.DEBTORTABLENAME);
            myEndDate = endDate;
            myDebtorFilter = debtorFilter;
            mySalesAgentFilter = salesagentFilter;
            myAreaFilter = areaFilter;
            myCurrencyFilter = currencyFilter;
            myDebtorTypeFilter = debtortypeFilter;
            myProjectFilter = projectFilter;

            // With no debtor codes, the zero-code hook fills the tables on its own, and no
            // outstanding calculation or removal of fully used deposits takes place.
            if (debtorCode.Count > 0)
            {
                myDebtorCode = debtorCode;
                GetDebtor();
                if (IsInLocalCurrency)
                    InLocalCurrency();
            }
            else
                QueryZeroDebtorCodeProvided();

            DataColumn parentColumn = myOutstandingARDeposit.Tables[OutstandingARDeposit.DEBTORTABLENAME].Columns["DocKey"];
            DataColumn childColumn = myOutstandingARDeposit.Tables[OutstandingARDeposit.DEBTORDETAILTABLENAME].Columns["DepositDocKey"];
            // createConstraints is false, so detail rows whose master deposit was removed for
            // having nothing outstanding stay valid without a matching parent.
            myOutstandingARDeposit.Relations.Add("MasterDetailRelation", parentColumn, childColumn, false);
        }

      

        /// <summary>
        /// The steps run in this order because the detail query needs the DocKeys of the loaded
        /// masters, and the balance needs both tables.
        /// </summary>
        public void GetDebtor()
        {
            QueryOutstandingARDeposit();
            string dockey = BuildDocKeyString();
            QueryOutstandingARDepositDetail(dockey);
            CalculateOutstanding();       
        }

        /// <summary>
        /// Outstanding is the deposit's PaymentAmt minus the PaymentAmt of every detail row
        /// carrying its DocKey. Example: a deposit of 1000 with details of 300 and 700 gives 0 and
        /// the row is removed; with only the 300 detail it keeps 700.
        /// </summary>
        private void CalculateOutstanding()
        {

            // The column is added only if the master query did not already return it.
            if (!(DsOutstandingARDeposit.Tables[DEBTORTABLENAME].Columns.Contains("Outstanding")))
            {
                DsOutstandingARDeposit.Tables[DEBTORTABLENAME].Columns.Add("Outstanding", typeof(Decimal));
            }

            for (int i = 0; i < DsOutstandingARDeposit.Tables[DEBTORTABLENAME].Rows.Count; i++)
            {
                DataRow r = DsOutstandingARDeposit.Tables[DEBTORTABLENAME].Rows[i];

                long depositDocKey = Convert.ToInt64(r["DocKey"]);
                DataRow[] drs = DsOutstandingARDeposit.Tables[DEBTORDETAILTABLENAME].Select(string.Format("DepositDocKey = {0}", depositDocKey));

                decimal outstanding = Convert.ToDecimal(r["PaymentAmt"]);

                foreach (DataRow dr in drs)
                {
                    outstanding = outstanding - Convert.ToDecimal(dr["PaymentAmt"]);
                }

                r["Outstanding"] = outstanding;

                // Delete either removes the row or marks it deleted; AcceptChanges below commits
                // the removal so the row no longer appears in the table.
                if (outstanding == 0)
                    r.Delete();
            }

            DsOutstandingARDeposit.Tables[DEBTORTABLENAME].AcceptChanges();
        }

        /// <summary>
        /// Adds five home-currency columns that default to 0. Each is filled with the foreign
        /// amount times ToHomeRate, rounded by the database's currency decimal setting. Example:
        /// Outstanding 700 at ToHomeRate 4.2 gives 2940 before rounding. Amounts equal to 0 are
        /// skipped and keep the default 0. This must run after CalculateOutstanding, which creates
        /// the Outstanding column.
        /// </summary>
        private void InLocalCurrency()
        {

            DataColumn localpaymentamt = new DataColumn();
            localpaymentamt.DataType = typeof(Decimal);
            localpaymentamt.AllowDBNull = true;
            localpaymentamt.DefaultValue = 0;
            localpaymentamt.Caption = "LocalPaymentAmt";
            localpaymentamt.ColumnName = "LocalPaymentAmt";
            myOutstandingARDeposit.Tables[DEBTORTABLENAME].Columns.Add(localpaymentamt);

            DataColumn outstanding = new DataColumn();
            outstanding.DataType = typeof(Decimal);
            outstanding.AllowDBNull = true;
            outstanding.DefaultValue = 0;
            outstanding.Caption = "LocalOutstanding";
            outstanding.ColumnName = "LocalOutstanding";
            myOutstandingARDeposit.Tables[DEBTORTABLENAME].Columns.Add(outstanding);

            DataColumn refundamt = new DataColumn();
            refundamt.DataType = typeof(Decimal);
            refundamt.AllowDBNull = true;
            refundamt.DefaultValue = 0;
            refundamt.Caption = "LocalRefundAmt";
            refundamt.ColumnName = "LocalRefundAmt";
            myOutstandingARDeposit.Tables[DEBTORTABLENAME].Columns.Add(refundamt);

            DataColumn transferedamt = new DataColumn();
            transferedamt.DataType = typeof(Decimal);
            transferedamt.AllowDBNull = true;
            transferedamt.DefaultValue = 0;
            transferedamt.Caption = "LocalTransferedAmt";
            transferedamt.ColumnName = "LocalTransferedAmt";
            myOutstandingARDeposit.Tables[DEBTORTABLENAME].Columns.Add(transferedamt);

            DataColumn forfeitedamt = new DataColumn();
            forfeitedamt.DataType = typeof(Decimal);
            forfeitedamt.AllowDBNull = true;
            forfeitedamt.DefaultValue = 0;
            forfeitedamt.Caption = "LocalForfeitedAmt";
            forfeitedamt.ColumnName = "LocalForfeitedAmt";
            myOutstandingARDeposit.Tables[DEBTORTABLENAME].Columns.Add(forfeitedamt);

            DecimalSetting myDecSetting = DecimalSetting.GetOrCreate(myDBSetting);

            foreach (System.Data.DataRow row in myOutstandingARDeposit.Tables[DEBTORTABLENAME].Rows)
            {
                // Each master row selects every row sharing its currency code and converts them,
                // so a row is converted once for each row of its currency, and every pass writes
                // the same values.
                foreach (System.Data.DataRow dr in myOutstandingARDeposit.Tables[DEBTORTABLENAME].Select("CurrencyCode = '" + row["CurrencyCode"] + "'"))
                {
                    dr.BeginEdit();                    
                    if (Convert.ToDecimal(dr["Outstanding"]) != 0)
                        dr["LocalOutstanding"] = myDecSetting.RoundCurrency(Convert.ToDecimal(dr["Outstanding"]) * Convert.ToDecimal(dr["ToHomeRate"]));
                    if (Convert.ToDecimal(dr["PaymentAmt"]) != 0)
                        dr["LocalPaymentAmt"] = myDecSetting.RoundCurrency(Convert.ToDecimal(dr["PaymentAmt"]) * Convert.ToDecimal(dr["ToHomeRate"]));
                    if (Convert.ToDecimal(dr["RefundAmt"]) != 0)
                        dr["LocalRefundAmt"] = myDecSetting.RoundCurrency(Convert.ToDecimal(dr["RefundAmt"]) * Convert.ToDecimal(dr["ToHomeRate"]));
                    if (Convert.ToDecimal(dr["TransferedAmt"]) != 0)
                        dr["LocalTransferedAmt"] = myDecSetting.RoundCurrency(Convert.ToDecimal(dr["TransferedAmt"]) * Convert.ToDecimal(dr["ToHomeRate"]));
                    if (Convert.ToDecimal(dr["ForfeitedAmt"]) != 0)
                        dr["LocalForfeitedAmt"] = myDecSetting.RoundCurrency(Convert.ToDecimal(dr["ForfeitedAmt"]) * Convert.ToDecimal(dr["ToHomeRate"]));
                    dr.EndEdit();
                }
            }
        }

        #region Virtual Methods
        /// <summary>
        /// Hook for an empty debtor list; the base version does nothing, so the subclass has to
        /// build both tables here.
        /// </summary>
        protected virtual void QueryZeroDebtorCodeProvided()
        {

        }

        /// <summary>
        /// Hook that has to fill the master table; the base version does nothing.
        /// </summary>
        protected virtual void QueryOutstandingARDeposit()
        {

        }

        /// <summary>
        /// Receives the joined master DocKeys from BuildDocKeyString and has to fill the detail
        /// table.
        /// </summary>
        protected virtual void QueryOutstandingARDepositDetail(string dockey)
        {

        }
        #endregion

        #region Utility
        /// <summary>
        /// Collects every master DocKey as text and joins them with StringHelper.ToList2String for
        /// the detail query; an empty master table gives an empty array.
        /// </summary>
        private string BuildDocKeyString()
        {
            List<string> li = new List<string>();

            foreach (DataRow dr in DsOutstandingARDeposit.Tables[DEBTORTABLENAME].Rows)
            {
                li.Add(dr["DocKey"].ToString());
            }

            return CYDETOR.Misc.StringHelper.ToList2String(li.ToArray());
        }
        #endregion
    }
}
