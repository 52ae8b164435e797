/*
 * Reports how quotations close over a date range. SalesCloseCycleCriteria holds the range and two
 * switches, and is saved and reloaded under "SalesCloseCycle.setting". Create returns the SQL
 * subclass, whose Inquire runs up to two queries on one connection. The first fills ResultTable
 * with invoice lines converted from quotation lines, each showing the days between the two
 * documents. The second fills ResultQTTable with quotation lines split into transferred, remaining
 * and cancelled amounts. Callers adjust Criteria, call Inquire, then read the tables.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using CYDETOR.Data;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Settings;






    /// <summary>
    /// Marked serializable; this is the object SaveSetting stores and the SalesCloseCycle
    /// constructor reloads.
    /// </summary>
    [Serializable]
    
    
    public class SalesCloseCycleCriteria : CustomSetting {
        
        private DateTime myFromDate;
        
        private DateTime myToDate;
        
        private bool myShowCloseSales;
        
        private bool myShowCloseQT;
        
            // Template Start
        public SalesCloseCycleCriteria()
        {
            // Defaults run from the first of the current month to today with both switches off, so
            // Inquire returns empty tables until a switch is set.
            DateTime today = DateTime.Today;
		    myFromDate = new DateTime(today.Year, today.Month, 1);
            myToDate = today;
            myShowCloseSales = false;
            myShowCloseQT = false;

            myVersion = 1;
        }
        
            // Template End
        public override void InitCurrentVersion()
        {
            myCurrentVersion = 1;
        }
                
                // genRegion:"Properties" Start                
        public DateTime FromDate
        {
            get { return myFromDate; }
            // Both date setters drop the time of day, so dates assigned here reach Inquire's
            // @FromDate and @ToDate as midnight values.
            set { myFromDate = value.Date; }
        }
        
        public DateTime ToDate
        {
            get { return myToDate; }
            set { myToDate = value.Date; }
        }
        
        public bool ShowCloseSales
        {
            get { return myShowCloseSales; }
            set { myShowCloseSales = value; }
        }
        
        public bool ShowCloseQT
        {
            get { return myShowCloseQT; }
            set { myShowCloseQT = value; }
        }
                // genEnd:"Properties"
    }
    
    
    
    /// <summary>
    /// Holds the database setting, the criteria and the two result tables that Inquire fills; the
    /// base Inquire does nothing.
    /// </summary>
    public class SalesCloseCycle {
        
        protected DBSetting myDBSetting;
        
        protected DataTable myResultTable;
        
        protected DataTable myResultQTTable;

        protected SalesCloseCycleCriteria myCriteria;
        
        protected DecimalSetting myDecimalSetting;

        internal SalesCloseCycle (DBSetting dbSetting) {
            myDBSetting = dbSetting;
            myResultTable = new DataTable("CloseSales");
            myResultQTTable = new DataTable("CloseQT");
            // Reloads saved criteria when present and falls back to the defaults on null, so
            // Criteria is not null right after construction.
            myCriteria = (SalesCloseCycleCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "SalesCloseCycle.setting");
            // Supplies RoundCurrency, which the SQL subclass uses to round the split quotation
            // amounts.
            myDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);
            if(myCriteria == null) {
                myCriteria = new SalesCloseCycleCriteria();
            }
            
            
		}
        
        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public void SaveSetting()
        {
            // Persists the criteria under the same name the constructor reads, so the next
            // instance starts with them.
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "SalesCloseCycle.setting");
        }
        
        public SalesCloseCycleCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }
                
                // genRegion:"Properties" Start
        public DataTable ResultTable
        {
            get { return myResultTable; }
        }
        
        public DataTable ResultQTTable
        {
            get { return myResultQTTable; }
        }
                // genEnd:"Properties"

        public static SalesCloseCycle Create(DBSetting dbSetting) {
			// Only SQL Server is handled; other types go to the setting's own exception helper,
			// and result stays null if that call returns.
			SalesCloseCycle result = null;
			if(dbSetting.ServerType == DBServerType.SQL) {
				result = new SalesCloseCycleSQL(dbSetting);
			} else {
				dbSetting.ThrowServerTypeNotSupportedException();
			}
			return result;
		}
        
        public virtual void Inquire() {
        }
    }
    
    
    public class SalesCloseCycleSQL : SalesCloseCycle {

        internal SalesCloseCycleSQL (DBSetting dbSetting) : base(dbSetting) {
            
		}
        
                // Template Start
		public override void Inquire() {
            // Both queries share one connection, command and adapter. Finally closes and disposes
            // the connection whether or not a query fails. SqlExceptions go to
            // DataError.HandleSqlException, and other exceptions propagate.
            SqlConnection dbConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand selectCommand = new SqlCommand();
            selectCommand.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
            selectCommand.Connection = dbConn;
            SqlDataAdapter myCommand = new SqlDataAdapter(selectCommand);
            try {
                dbConn.Open();
                // Fresh unnamed tables are made on each run, so earlier results are dropped even
                // for a report whose switch is now off.
                myResultTable = new DataTable();
                myResultQTTable = new DataTable();

                if (myCriteria.ShowCloseSales)
                {
                    // Picks invoice lines sourced from quotation lines, with neither document
                    // cancelled. It leaves out package lines, lines of type S, V or D, and
                    // percent-calculated lines. Amounts subtract the extra discount, converted by
                    // the invoice's currency rate for LocalSubTotal.
                    string sql = "Select a.DocKey, a.DocNo, a.DocDate, a.SalesAgent, b.DtlKey, b.ItemCode, b.UOM, b.Location, b.BatchNo, b.SubTotalExTax-ISNULL(b.ExtraDiscountAmt,0) AS SubTotal, b.LocalSubTotalExTax-(ISNULL(b.ExtraDiscountAmt,0)*a.CurrencyRate) AS LocalSubTotal, d.DocKey AS FromDocKey, d.DocNo AS FromDocNo, d.DocDate AS FromDocDate, c.DtlKey AS FromDtlKey " + 
                        "From IV a Inner Join IVDTL b On a.DocKey=b.DocKey Inner Join QTDTL c on b.FromDocDtlKey = c.DtlKey Inner Join QT d on c.DocKey = d.DocKey " +
                        "Where a.Cancelled = 'F' AND d.Cancelled = 'F' AND b.FromDocType = 'QT' AND(b.PackageDocKey IS NULL) AND(b.DtlType NOT IN('S', 'V', 'D')) AND (b.CalcByPercent IS NULL)";

                    // Clearing keeps parameters from piling up on the command shared by both
                    // queries.
                    selectCommand.Parameters.Clear();
                    // Both bounds are inclusive and apply to the invoice date.
                    string criteria = " AND a.DocDate>=@FromDate AND a.DocDate<=@ToDate ";
                    selectCommand.Parameters.AddWithValue("@FromDate", myCriteria.FromDate);
                    selectCommand.Parameters.AddWithValue("@ToDate", myCriteria.ToDate);

                    sql = String.Format("{0}{1}", sql, criteria);
                    selectCommand.CommandText = sql;
                    myCommand.Fill(myResultTable);

                    myResultTable.Columns.Add("ClosingDay", typeof(int));
                    foreach (DataRow row in myResultTable.Rows)
                    {
                        DateTime CloseDate = CYDETOR.Data.Convert.ToDateTime(row["DocDate"]);
                        DateTime OpenDate = CYDETOR.Data.Convert.ToDateTime(row["FromDocDate"]);
                        // TimeSpan.Days counts whole days, so a quotation seven days older than
                        // its invoice gives 7 and a same-day one gives 0.
                        row["ClosingDay"] = CloseDate.Subtract(OpenDate).Days;
                    }
                }

                if (myCriteria.ShowCloseQT)
                {
                    string sqlQT = "Select a.DocKey, a.DocNo, a.DocDate, a.SalesAgent, a.Cancelled, b.DtlKey, b.ItemCode, b.UOM, b.Location, b.SubTotalExTax-ISNULL(b.ExtraDiscountAmt,0) AS SubTotal, b.LocalSubTotalExTax-(ISNULL(b.ExtraDiscountAmt,0)*a.CurrencyRate) AS LocalSubTotal, COALESCE(SmallestQty, 0) AS SmallestQty, CASE WHEN a.ToDocType IS NULL THEN COALESCE(TransferedQty, 0) ELSE COALESCE(SmallestQty, 0) END AS TransferedQty " +
                        "From QT a Inner Join QTDTL b On a.DocKey = b.DocKey " +
                        "Where(b.PackageDocKey IS NULL) " +
                        "AND(b.DtlType NOT IN('S', 'V', 'D')) " +
                        "AND(b.CalcByPercent IS NULL)";

                    selectCommand.Parameters.Clear();
                    // Here the range filters on the quotation date.
                    string criteriaQT = " AND a.DocDate>=@FromDate AND a.DocDate<=@ToDate ";
                    selectCommand.Parameters.AddWithValue("@FromDate", myCriteria.FromDate);
                    selectCommand.Parameters.AddWithValue("@ToDate", myCriteria.ToDate);

                    sqlQT = String.Format("{0}{1}", sqlQT, criteriaQT);
                    selectCommand.CommandText = sqlQT;
                    myCommand.Fill(myResultQTTable);

                    myResultQTTable.Columns.Add("SubTotalTransferred", typeof(decimal));
                    myResultQTTable.Columns.Add("LocalSubTotalTransferred", typeof(decimal));
                    myResultQTTable.Columns.Add("SubTotalRemaining", typeof(decimal));
                    myResultQTTable.Columns.Add("LocalSubTotalRemaining", typeof(decimal));
                    myResultQTTable.Columns.Add("SubTotalCancelled", typeof(decimal));
                    myResultQTTable.Columns.Add("LocalSubTotalCancelled", typeof(decimal));
                    foreach (DataRow row in myResultQTTable.Rows)
                    {
                        Boolean iscancel = CYDETOR.Data.Convert.TextToBoolean(row["Cancelled"]);
                        decimal subTotal = CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]);
                        decimal localSubTotal = CYDETOR.Data.Convert.ToDecimal(row["LocalSubTotal"]);
                        decimal smallestQty = CYDETOR.Data.Convert.ToDecimal(row["SmallestQty"]);
                        decimal transferedQty = CYDETOR.Data.Convert.ToDecimal(row["TransferedQty"]);

                        decimal subTotalTransferred = 0;
                        decimal localSubTotalTransferred = 0;
                        decimal subTotalRemaining = 0;
                        decimal localSubTotalRemaining = 0;
                        decimal subTotalCancelled = 0;
                        decimal localSubTotalCancelled = 0;

                        // Caps the transferred quantity at SmallestQty, so SmallestQty 4 with
                        // TransferedQty 6 counts as fully transferred with nothing remaining.
                        if (transferedQty > smallestQty)
                            transferedQty = smallestQty;

                        // A cancelled quotation puts its whole subtotal in the cancelled columns
                        // and leaves transferred and remaining at 0. A line with SmallestQty 0
                        // keeps all six amounts at 0, which also avoids division by zero.
                        if (iscancel)
                        {
                            subTotalCancelled = subTotal;
                            localSubTotalCancelled = localSubTotal;
                        }
                        else if (smallestQty != 0)
                        {
                            // Splits amounts in proportion to quantity: SubTotal 100 with
                            // SmallestQty 4 and TransferedQty 1 gives 25 transferred and 75
                            // remaining. Local amounts split the same way.
                            subTotalTransferred = (subTotal * (transferedQty / smallestQty));
                            localSubTotalTransferred = (localSubTotal * (transferedQty / smallestQty));
                            subTotalRemaining = (subTotal * ((smallestQty - transferedQty) / smallestQty));
                            localSubTotalRemaining = (localSubTotal * ((smallestQty - transferedQty) / smallestQty));
                        }

                        // Each amount is rounded separately with DecimalSetting's currency
                        // rounding.
                        row["SubTotalTransferred"] = myDecimalSetting.RoundCurrency(subTotalTransferred);
                        row["LocalSubTotalTransferred"] = myDecimalSetting.RoundCurrency(localSubTotalTransferred);
                        row["SubTotalRemaining"] = myDecimalSetting.RoundCurrency(subTotalRemaining);
                        row["LocalSubTotalRemaining"] = myDecimalSetting.RoundCurrency(localSubTotalRemaining);
                        row["SubTotalCancelled"] = myDecimalSetting.RoundCurrency(subTotalCancelled);
                        row["LocalSubTotalCancelled"] = myDecimalSetting.RoundCurrency(localSubTotalCancelled);
                    }
                }
            } catch (SqlException ex) {
				DataError.HandleSqlException(ex);
            } finally {
                dbConn.Close();
                dbConn.Dispose();
            }
        }
    }
}
