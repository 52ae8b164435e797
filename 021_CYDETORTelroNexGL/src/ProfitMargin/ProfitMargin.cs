/*
 * Builds the profit-margin result table: one row per project or department picked by the criteria,
 * each with income, cost, gross, expenses, net and two percentages over a date range. Create picks
 * the database-specific subclass, whose GetProjectOrDept loads the Master table into myDsResult.
 * Inquiry then creates the account-balance calculator, and FinalizeProfitMargin adds and fills the
 * computed columns. myDsResult and myCriteria are shared state reset on each Inquiry, and DsResult
 * stays null until the first Inquiry.
 */
namespace CYDETOR.TelroNex.GL.ProfitMargin {
    public class ProfitMargin {
        public const string MASTERTABLE = "Master";
        public enum Type {
            Project,
            Department,
        }
        protected CYDETOR.Data.DBSetting myDBSetting;
        protected System.Data.DataSet myDsResult;
        public System.Data.DataSet DsResult { get { return myDsResult; } }

        protected ProfitMarginCriteria myCriteria;
        private AccountBalance myAccBal;

        protected ProfitMargin() { }
        /// <summary>
        /// Only an MSSQL setting yields an instance; any other server type goes to
        /// ThrowServerTypeNotSupportedException.
        /// </summary>
        public static ProfitMargin Create(CYDETOR.Data.DBSetting dbSetting) {
            ProfitMargin retVal = null;

            if (dbSetting.ServerType == CYDETOR.Data.DBServerType.MSSQL) {
                retVal = new ProfitMarginSQL();
            } else {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            retVal.myDBSetting = dbSetting;
            return retVal;
        }

        /// <summary>
        /// Order matters: GetProjectOrDept must fill the Master table before FinalizeProfitMargin
        /// reads it, and the new DataSet created first keeps results from an earlier call from
        /// mixing in.
        /// </summary>
        public void Inquiry(ProfitMarginCriteria criteria) {
            myDsResult = new System.Data.DataSet();
            myCriteria = criteria;

            // Virtual hook; the SQL subclass loads the Master table here.
            this.GetProjectOrDept();

            myAccBal = AccountBalance.Create(myDBSetting);
            FinalizeProfitMargin();
        }



        /// <summary>
        /// Adds the figure columns to the loaded Master table, numbers the rows, may append a row
        /// for entries with no project or department, and then computes each row's figures through
        /// myAccBal.
        /// </summary>
        private void FinalizeProfitMargin() {
            System.Data.DataTable dtMaster = myDsResult.Tables[MASTERTABLE];

            dtMaster.Columns.Add(new System.Data.DataColumn("Income", typeof(decimal)));
            dtMaster.Columns.Add(new System.Data.DataColumn("Cost", typeof(decimal)));
            dtMaster.Columns.Add(new System.Data.DataColumn("Gross", typeof(decimal)));
            dtMaster.Columns.Add(new System.Data.DataColumn("GrossPercent", typeof(decimal)));
            dtMaster.Columns.Add(new System.Data.DataColumn("Expenses", typeof(decimal)));
            dtMaster.Columns.Add(new System.Data.DataColumn("Net", typeof(decimal)));
            dtMaster.Columns.Add(new System.Data.DataColumn("NetPercent", typeof(decimal)));
            dtMaster.Columns.Add(new System.Data.DataColumn("SortIndex", typeof(int)));

            // SortIndex follows load order starting at 1, so the '(null)' row added below with 0
            // sorts ahead of all of them.
            int seq = 1;
            foreach (System.Data.DataRow drow in dtMaster.Rows) {
                drow["SortIndex"] = seq++;
            }

            // isOutsideRange becomes true when the filter can take in items with no project or
            // department: no filter at all, a DBNull among multiple values, or a range with a
            // DBNull bound.
            bool isOutsideRange = false;

            if (myCriteria.ProfitMarginType == ProfitMargin.Type.Project) {
                if (myCriteria.ProjectFilter.Type == CYDETOR.TelroNex.SearchFilter.FilterType.None) {
                    isOutsideRange = true;
                } else if (myCriteria.ProjectFilter.Type == CYDETOR.TelroNex.SearchFilter.FilterType.MultipleValues) {
                    for (int i = 0; i < myCriteria.ProjectFilter.Count; i++) {
                        if (myCriteria.ProjectFilter[i] == System.DBNull.Value) {
                            isOutsideRange = true;
                        }
                    }
                } else if (myCriteria.ProjectFilter.From == System.DBNull.Value || myCriteria.ProjectFilter.To == System.DBNull.Value) {
                    isOutsideRange = true;
                }
            } else {
                if (myCriteria.DepartmentFilter.Type == CYDETOR.TelroNex.SearchFilter.FilterType.None) {
                    isOutsideRange = true;
                } else if (myCriteria.DepartmentFilter.Type == CYDETOR.TelroNex.SearchFilter.FilterType.MultipleValues) {
                    for (int i = 0; i < myCriteria.DepartmentFilter.Count; i++) {
                        if (myCriteria.DepartmentFilter[i] == System.DBNull.Value) {
                            isOutsideRange = true;
                        }
                    }
                } else if (myCriteria.DepartmentFilter.From == System.DBNull.Value || myCriteria.DepartmentFilter.To == System.DBNull.Value) {
                    isOutsideRange = true;
                }
            }

            if (isOutsideRange) {
                System.Data.DataRow drow = dtMaster.NewRow();
                drow["SortIndex"] = 0;
                // '(null)' is a marker key; the loops below turn it back into DBNull.Value before
                // asking for balances.
                drow["ProfitMarginNo"] = "(null)";
                drow["Description"] = "(null)";
                drow["IsActive"] = "F";
                dtMaster.Rows.Add(drow);
            }
            
            // Only the default view is sorted; Rows keeps load order with the '(null)' row last,
            // and the loops below iterate Rows.
            dtMaster.DefaultView.Sort = "SortIndex";

            System.DateTime fromDate = myCriteria.FromDate;
            System.DateTime toDate = myCriteria.ToDate;
            if (myCriteria.ProfitMarginType == ProfitMargin.Type.Project) {
                foreach (System.Data.DataRow drow in dtMaster.Rows) {
                    object profitMarginNo = drow["ProfitMarginNo"];
                    if (profitMarginNo.ToString() == "(null)") {
                        profitMarginNo = System.DBNull.Value;
                    }

                    // A project row passes its key as the first Dimension and an empty Dimension
                    // for the department axis; the department branch below swaps the two.
                    drow["Income"] = myAccBal.CalcIncome(new Dimension(profitMarginNo), new Dimension(), fromDate, toDate).LocalValue;
                    drow["Cost"] = myAccBal.CalcCost(new Dimension(profitMarginNo), new Dimension(), fromDate, toDate).LocalValue;
                    // Gross and Net add Cost and Expenses rather than subtract them, so they are
                    // margins only when those come back negative. For example, Income 1000 and
                    // Cost -600 give Gross 400.
                    drow["Gross"] = CYDETOR.Data.Convert.ToDecimal(drow["Income"]) + CYDETOR.Data.Convert.ToDecimal(drow["Cost"]);
                    drow["Expenses"] = myAccBal.CalcExpenses(new Dimension(profitMarginNo), new Dimension(), fromDate, toDate).LocalValue;
                    drow["Net"] = CYDETOR.Data.Convert.ToDecimal(drow["Gross"]) + CYDETOR.Data.Convert.ToDecimal(drow["Expenses"]);

                    // Percentages are taken of Income: Gross 400 over Income 1000 gives 400 / 1000
                    // * 100 = 40. A zero income skips the division, which would otherwise throw
                    // DivideByZeroException for decimals.
                    if (CYDETOR.Data.Convert.ToDecimal(drow["Income"]) != 0M) {
                        drow["GrossPercent"] = CYDETOR.Data.Convert.ToDecimal(drow["Gross"]) / CYDETOR.Data.Convert.ToDecimal(drow["Income"]) * 100;
                        drow["NetPercent"] = CYDETOR.Data.Convert.ToDecimal(drow["Net"]) / CYDETOR.Data.Convert.ToDecimal(drow["Income"]) * 100;
                    } else {
                        drow["GrossPercent"] = 0;
                        drow["NetPercent"] = 0;
                    }
                }
            } else {
                foreach (System.Data.DataRow drow in dtMaster.Rows) {
                    object profitMarginNo = drow["ProfitMarginNo"];
                    if (profitMarginNo.ToString() == "(null)") {
                        profitMarginNo = System.DBNull.Value;
                    }

                    drow["Income"] = myAccBal.CalcIncome(new Dimension(), new Dimension(profitMarginNo), fromDate, toDate).LocalValue;
                    drow["Cost"] = myAccBal.CalcCost(new Dimension(), new Dimension(profitMarginNo), fromDate, toDate).LocalValue;
                    drow["Gross"] = CYDETOR.Data.Convert.ToDecimal(drow["Income"]) + CYDETOR.Data.Convert.ToDecimal(drow["Cost"]);
                    drow["Expenses"] = myAccBal.CalcExpenses(new Dimension(), new Dimension(profitMarginNo), fromDate, toDate).LocalValue;
                    drow["Net"] = CYDETOR.Data.Convert.ToDecimal(drow["Gross"]) + CYDETOR.Data.Convert.ToDecimal(drow["Expenses"]);

                    if (CYDETOR.Data.Convert.ToDecimal(drow["Income"]) != 0M) {
                        drow["GrossPercent"] = CYDETOR.Data.Convert.ToDecimal(drow["Gross"]) / CYDETOR.Data.Convert.ToDecimal(drow["Income"]) * 100;
                        drow["NetPercent"] = CYDETOR.Data.Convert.ToDecimal(drow["Net"]) / CYDETOR.Data.Convert.ToDecimal(drow["Income"]) * 100;
                    }
                }
            }
        }



        /// <summary>
        /// Overridden per server type to load the Master table into myDsResult with the
        /// ProfitMarginNo, Description and IsActive columns that FinalizeProfitMargin writes to.
        /// </summary>
        protected virtual void GetProjectOrDept() { }
    }
}
