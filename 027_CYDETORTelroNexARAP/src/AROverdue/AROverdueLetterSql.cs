/*
 * Loads the data for AR overdue letters from SQL Server into the DataSet held by the base class.
 * It fetches debtor master rows, overdue invoices and debit notes, and invoices and debit notes
 * knocked off by payments dated after the report date. Each query method joins a fixed column list
 * to filter fragments kept in inherited fields (myWhereSQL, mySubDebtorCode, myFilterSalesAgent
 * and the sort expressions). It binds a copy of the parameters already placed on myCmd, such as
 * @ReportDate and @DebtorList. Rows are filled into named tables inside a transaction opened from
 * myDBSetting and ended in finally. One method instead adds empty tables that carry only the
 * column schema.
 */
namespace CYDETOR.TelroNex.ARAP.AROverdue
{
    using System;
    using System.Data;
    using CYDETOR.Data;
    using CYDETOR.TelroNex.ARAP;
    using System.Data.SqlClient;
  
    /// <summary>
    /// Common custom AR Overdue Letter for SQL. This cannot used by Application.
    /// </summary>
    public class AROverdueLetterSql:AROverdueLetter
    {
        #region Constructor
        /// <summary>
        /// Internal, so instances can be created only from code in the same assembly; it sets no
        /// state, and every query input comes from inherited fields.
        /// </summary>
        internal AROverdueLetterSql()
        {
        }
        #endregion
       
        #region Protected Methods
        /// <summary>
        /// Fills the debtor temp table with one row per matching Debtor record plus an extra column
        /// from mySortIDSQL, which must be a valid select-list expression over the Debtor alias.
        /// </summary>
        protected override void QueryDebtor()
        { 
            string SQL = ""
                       + "SELECT Debtor.AccNo" + System.Environment.NewLine
                       + ", Debtor.CompanyName" + System.Environment.NewLine
                       + ", Debtor.Desc2" + System.Environment.NewLine
                       + ", Debtor.RegisterNo" + System.Environment.NewLine
                       + ", Debtor.Address1" + System.Environment.NewLine
                       + ", Debtor.Address2" + System.Environment.NewLine
                       + ", Debtor.Address3" + System.Environment.NewLine
                       + ", Debtor.Address4" + System.Environment.NewLine
                       + ", Debtor.DeliverAddr1" + System.Environment.NewLine
                       + ", Debtor.DeliverAddr2" + System.Environment.NewLine
                       + ", Debtor.DeliverAddr3" + System.Environment.NewLine
                       + ", Debtor.DeliverAddr4" + System.Environment.NewLine
                       + ", Debtor.PostCode" + System.Environment.NewLine
                       + ", Debtor.Attention" + System.Environment.NewLine
                       + ", Debtor.Phone1" + System.Environment.NewLine
                       + ", Debtor.Phone2" + System.Environment.NewLine
                       + ", Debtor.Fax1" + System.Environment.NewLine
                       + ", Debtor.Fax2" + System.Environment.NewLine
                       + ", Debtor.AreaCode" + System.Environment.NewLine
                       + ", Debtor.SalesAgent" + System.Environment.NewLine
                       + ", Debtor.DebtorType" + System.Environment.NewLine
                       + ", Debtor.NatureOfBusiness" + System.Environment.NewLine
                       + ", Debtor.WebURL" + System.Environment.NewLine
                       + ", Debtor.EmailAddress" + System.Environment.NewLine
                       + ", Debtor.DisplayTerm" + System.Environment.NewLine
                       + ", Debtor.CreditLimit" + System.Environment.NewLine
                       + ", Debtor.AgingOn" + System.Environment.NewLine
                       + ", Debtor.StatementType" + System.Environment.NewLine
                       + ", Debtor.CurrencyCode" + System.Environment.NewLine
                       + ", Debtor.AllowExceedCreditLimit" + System.Environment.NewLine
                       + ", Debtor.Note" + System.Environment.NewLine
                       + ", Debtor.ExemptNo" + System.Environment.NewLine
                       + ", Debtor.ExpiryDate" + System.Environment.NewLine
                       + ", Debtor.PriceCategory" + System.Environment.NewLine
                       + ", Debtor.TaxType" + System.Environment.NewLine
                       + ", Debtor.DiscountPercent" + System.Environment.NewLine
                       + ", Debtor.LastModified" + System.Environment.NewLine
                       + ", Debtor.LastModifiedUserID" + System.Environment.NewLine
                       + ", Debtor.CreatedTimeStamp" + System.Environment.NewLine
                       + ", Debtor.CreatedUserID" + System.Environment.NewLine
                       + ", Debtor.OverdueLimit" + System.Environment.NewLine
                       + ", Debtor.HasBonusPoint" + System.Environment.NewLine
                       + ", Debtor.OpeningBonusPoint" + System.Environment.NewLine
                       + ", Debtor.ExternalLink" + System.Environment.NewLine
                       + ", Debtor.IsGroupCompany" + System.Environment.NewLine
                       + ", Debtor.IsActive" + System.Environment.NewLine                        
                       + ", " + mySortIDSQL + System.Environment.NewLine
                       + "FROM Debtor Debtor";
            // With an empty myWhereSQL no WHERE clause is added, so every Debtor row is returned
            // and the sub-debtor list is not applied either.
            if (myWhereSQL != "")
            {
                // The opening parenthesis groups the caller's filter with the optional sub-debtor
                // test so the OR cannot bind to only part of myWhereSQL; both branches below close
                // it.
                SQL += " Where (" + myWhereSQL;
                if (mySubDebtorCode.Count != 0)
                {
                    // This literal ends with two closing parentheses, one for IN and one for the
                    // group opened above. For example, myWhereSQL "Debtor.AreaCode = @Area"
                    // becomes Where (Debtor.AreaCode = @Area OR Debtor.AccNo IN(SELECT * FROM
                    // LIST2(@DebtorList))), so a listed sub debtor is included even when it fails
                    // the main filter.
                    SQL += " OR Debtor.AccNo IN(SELECT * FROM LIST2(@DebtorList)))";
                }
                else
                {
                    SQL += ")";
                }
            }

            // Copies the parameters built on myCmd into an array because CreateCommand takes them
            // in that form; every placeholder the text uses, such as @DebtorList, must be among
            // them or SQL Server rejects the statement.
            SqlParameter[] myParameters = new SqlParameter[myCmd.Parameters.Count];
            for (int i = 0; i < myCmd.Parameters.Count; i++)
            {
                myParameters[i] = myCmd.Parameters[i];
            }

            DBSetting _dbSetting = null;
            // The transaction is started before the try, so the finally block only ever ends a
            // transaction that exists.
            _dbSetting = myDBSetting.StartTransaction();
            try
            {
                SqlCommand Cmd = _dbSetting.CreateCommand(SQL, myParameters);
                // The timeout is read from the SearchCommandTimeout general setting through
                // myDBSetting rather than left at the command default.
                Cmd.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                SqlDataAdapter DataAdapter = new SqlDataAdapter(Cmd);
                // Fill creates the DEBTORTEMPTABLENAME table in the DataSet if it is absent,
                // otherwise it adds the fetched rows to the existing table.
                DataAdapter.Fill(myOverdueLetterDataSet, DEBTORTEMPTABLENAME);
                _dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                // SQL errors are passed to DataError.HandleSqlException; Commit is skipped when
                // the failure happens first, and EndTransaction still runs in finally.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                _dbSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Returns the debtors matched by myWhereSQL with their group-company flag, name and
        /// currency. Unlike the other queries it has no sub-debtor OR clause, so it covers only
        /// debtors picked directly by the filter.
        /// </summary>
        protected override DataTable QueryIsParentDebtor()
        {
            string SQL = ""
                       + "SELECT Debtor.AccNo" + System.Environment.NewLine
                       + ", Debtor.IsGroupCompany" + System.Environment.NewLine
                       + ", Debtor.CompanyName" + System.Environment.NewLine
                       + ", Debtor.CurrencyCode" + System.Environment.NewLine
                       + "FROM Debtor Debtor";
            // An empty filter returns every debtor.
            if (myWhereSQL != "")
            {
                SQL += " WHERE " + myWhereSQL;
            }
            DataTable myDataTable = new DataTable();
            SqlParameter[] myParameters = new SqlParameter[myCmd.Parameters.Count];
            for (int i = 0; i < myCmd.Parameters.Count; i++)
            {
                myParameters[i] = myCmd.Parameters[i];
            }
            // The using block disposes the DBSetting; no SqlException is caught here, so if
            // GetDataTable throws, Commit is skipped and the exception leaves this method.
            using (DBSetting _dbSetting = myDBSetting.StartTransaction())
            {
                myDataTable = _dbSetting.GetDataTable(SQL, true, myParameters);
                _dbSetting.Commit();
            }
            return myDataTable;
        }

        
        protected override void QueryInvoice()
        {            
            // ReportBuilderString is placed straight after SELECT with no separator before
            // I.DebtorCode, so its result must be empty or end with a comma. Age counts day
            // boundaries from due date to report date; a due date of 1 March and a report date of
            // 31 March give 30. Because DueDate must be earlier than @ReportDate, Age is never
            // negative. GroupDebtorCode starts as the document's own debtor code.
            string SQL = "SELECT " + ReportBuilderString(ActionType.OverdueLetterTransaction) + System.Environment.NewLine
                       + "I.DebtorCode" + System.Environment.NewLine
                       + ", I.DocKey" + System.Environment.NewLine
                       + ", I.DocNo" + System.Environment.NewLine
                       + ", I.DocDate" + System.Environment.NewLine
                       + ", I.DisplayTerm" + System.Environment.NewLine
                       + ", I.DueDate" + System.Environment.NewLine
                       + ", I.Description" + System.Environment.NewLine
                       + ", I.SalesAgent" + System.Environment.NewLine
                       + ", I.CurrencyCode" + System.Environment.NewLine
                       + ", 'INV' AS Type" + System.Environment.NewLine
                       + ", I.Outstanding As AmountDue" + System.Environment.NewLine
                       + ", DATEDIFF(day,I.DueDate,@ReportDate) AS Age" + System.Environment.NewLine
                       + ", " + myDetailSortIDSQL + System.Environment.NewLine
                       + ", I.DebtorCode AS GroupDebtorCode" + System.Environment.NewLine
                       + "FROM ARInvoice I" + System.Environment.NewLine
                       + "INNER JOIN Debtor Debtor ON Debtor.AccNo = I.DebtorCode" + System.Environment.NewLine
                       + "WHERE Debtor.AccNo = I.DebtorCode" + System.Environment.NewLine
                       + "AND I.DueDate < @ReportDate" + System.Environment.NewLine
                       + "AND I.Outstanding > 0" + System.Environment.NewLine
                       + "AND I.Cancelled = 'F'";
            if (myWhereSQL != "")
            {
                SQL += " AND (" + myWhereSQL;
                // @DebtorList is referenced only when sub-debtor codes exist. The IN test is OR-ed
                // with myWhereSQL inside the parentheses, so the fixed date, amount and cancel
                // conditions still apply to sub debtors.
                if (mySubDebtorCode.Count != 0)
                {
                    SQL += " OR Debtor.AccNo IN(SELECT * FROM LIST2(@DebtorList)))";
                }
                else
                {
                    SQL += ")";
                }
            }
            // myFilterSalesAgent is appended as a raw predicate after the debtor group, so it must
            // be a complete condition, and it restricts sub debtors too.
            if (myFilterSalesAgent != "")
            {
                SQL += " AND " + myFilterSalesAgent;
            }

            ExecuteSQL(SQL, INVOICETABLENAME);
        }

        protected override void QueryDN()
        {            
            string SQL = "SELECT " + ReportBuilderString(ActionType.OverdueLetterTransaction) + System.Environment.NewLine
                       + "I.DebtorCode" + System.Environment.NewLine
                       + ", I.DocKey" + System.Environment.NewLine
                       + ", I.DocNo" + System.Environment.NewLine
                       + ", I.DocDate" + System.Environment.NewLine
                       + ", I.DisplayTerm" + System.Environment.NewLine
                       + ", I.DueDate" + System.Environment.NewLine
                       + ", I.Description" + System.Environment.NewLine
                       + ", I.SalesAgent" + System.Environment.NewLine
                       + ", I.CurrencyCode" + System.Environment.NewLine
                       + ", 'DN' AS Type" + System.Environment.NewLine
                       + ", I.Outstanding AS AmountDue" + System.Environment.NewLine
                       + ", DATEDIFF(day,I.DueDate,@ReportDate) AS Age" + System.Environment.NewLine
                       + ", " + myDetailSortIDSQL + System.Environment.NewLine
                       + ", I.DebtorCode AS GroupDebtorCode" + System.Environment.NewLine
                       + "FROM ARDN I" + System.Environment.NewLine
                       + "INNER JOIN Debtor Debtor ON Debtor.AccNo = I.DebtorCode" + System.Environment.NewLine
                       + "WHERE Debtor.AccNo = I.DebtorCode" + System.Environment.NewLine
                       + "AND I.DueDate < @ReportDate" + System.Environment.NewLine
                       + "AND I.Outstanding > 0" + System.Environment.NewLine
                       + "AND I.Cancelled = 'F'";
            // Filter handling matches QueryInvoice: the sub-debtor list widens only myWhereSQL,
            // never the fixed date, amount and cancel conditions.
            if (myWhereSQL != "")
            {
                SQL += " AND (" + myWhereSQL;
                if (mySubDebtorCode.Count != 0)
                {
                    SQL += " OR Debtor.AccNo IN(SELECT * FROM LIST2(@DebtorList)))";
                }
                else
                {
                    SQL += ")";
                }                
            }
            if (myFilterSalesAgent != "")
            {
                SQL += " AND " + myFilterSalesAgent;
            }
            ExecuteSQL(SQL, DNTABLENAME);
        }

        protected override void QueryPostDatedCHQInvoice()
        {
            // Joining ARPaymentKnockOff yields one row per knock-off: an invoice settled by two
            // such payments gives two rows, each with that knock-off's Amount. The inner join to
            // ARPayment keeps only knock-offs with a matching payment row. Unlike QueryInvoice,
            // the column is named Amount rather than AmountDue, and no detail sort column is
            // selected.
            string SQL = "SELECT " + ReportBuilderString(ActionType.OverdueLetterTransaction) + System.Environment.NewLine
                       + "I.DebtorCode" + System.Environment.NewLine
                       + ", I.DocKey" + System.Environment.NewLine
                       + ", I.DocNo" + System.Environment.NewLine
                       + ", I.DocDate" + System.Environment.NewLine
                       + ", I.DisplayTerm" + System.Environment.NewLine
                       + ", I.DueDate" + System.Environment.NewLine
                       + ", I.Description" + System.Environment.NewLine
                       + ", I.SalesAgent" + System.Environment.NewLine
                       + ", I.CurrencyCode" + System.Environment.NewLine
                       + ", 'INV' AS Type" + System.Environment.NewLine
                       + ", B.Amount" + System.Environment.NewLine
                       + ", DATEDIFF(day,I.DueDate,@ReportDate) AS Age" + System.Environment.NewLine
                       + ", I.DebtorCode AS GroupDebtorCode" + System.Environment.NewLine
                       + "FROM ARInvoice I" + System.Environment.NewLine
                       + "INNER JOIN Debtor Debtor ON Debtor.AccNo = I.DebtorCode" + System.Environment.NewLine
                       + "INNER JOIN ARPaymentKnockOff B ON I.DocKey = B.KnockOffDocKey" + System.Environment.NewLine
                       + "INNER JOIN ARPayment C ON B.DocKey = C.DocKey" + System.Environment.NewLine
                       + "WHERE I.DueDate < @ReportDate" + System.Environment.NewLine
                       + "AND B.GainLossDate > @ReportDate" + System.Environment.NewLine
                       + "AND I.Cancelled = 'F'";
            // Debtor filters are grouped as in QueryInvoice so the OR with @DebtorList cannot
            // bypass the date and cancel conditions.
            if (myWhereSQL != "")
            {
                SQL += " AND (" + myWhereSQL;
                if (mySubDebtorCode.Count != 0)
                {
                    SQL += " OR Debtor.AccNo IN(SELECT * FROM LIST2(@DebtorList)))";
                }
                else
                {
                    SQL += ")";
                }                
            }
            if (myFilterSalesAgent != "")
            {
                SQL += " AND " + myFilterSalesAgent;
            }

            ExecuteSQL(SQL, POSTDATEDCHQINVOICETABLENAME);
        }

        protected override void QueryPostDatedCHQDN()
        {
            string SQL = "SELECT " + ReportBuilderString(ActionType.OverdueLetterTransaction) + System.Environment.NewLine
                       + "I.DebtorCode" + System.Environment.NewLine
                       + ", I.DocKey" + System.Environment.NewLine
                       + ", I.DocNo" + System.Environment.NewLine
                       + ", I.DocDate" + System.Environment.NewLine
                       + ", I.DisplayTerm" + System.Environment.NewLine
                       + ", I.DueDate" + System.Environment.NewLine
                       + ", I.Description" + System.Environment.NewLine
                       + ", I.SalesAgent" + System.Environment.NewLine
                       + ", I.CurrencyCode" + System.Environment.NewLine
                       + ", 'DN' AS Type" + System.Environment.NewLine
                       + ", B.Amount" + System.Environment.NewLine
                       + ", DATEDIFF(day,I.DueDate,@ReportDate) AS Age" + System.Environment.NewLine
                       + ", I.DebtorCode AS GroupDebtorCode" + System.Environment.NewLine
                       + "FROM ARDN I" + System.Environment.NewLine
                       + "INNER JOIN Debtor Debtor ON Debtor.AccNo = I.DebtorCode" + System.Environment.NewLine
                       + "INNER JOIN ARPaymentKnockOff B ON I.DocKey = B.KnockOffDocKey" + System.Environment.NewLine
                       + "INNER JOIN ARPayment C ON B.DocKey = C.DocKey" + System.Environment.NewLine
                       + "WHERE I.DueDate < @ReportDate" + System.Environment.NewLine
                       + "AND B.GainLossDate > @ReportDate" + System.Environment.NewLine
                       + "AND I.Cancelled = 'F'";
            if (myWhereSQL != "")
            {
                SQL += " AND (" + myWhereSQL;
                if (mySubDebtorCode.Count != 0)
                {
                    SQL += " OR Debtor.AccNo IN(SELECT * FROM LIST2(@DebtorList)))";
                }
                else
                {
                    SQL += ")";
                }
               
            }
            if (myFilterSalesAgent != "")
            {
                SQL += " AND " + myFilterSalesAgent;
            }

            ExecuteSQL(SQL, POSTDATEDCHQDNTTABLENAME);
        }

        /// <summary>
        /// Shared runner for the four transaction queries. It binds a copy of myCmd's parameters,
        /// applies the search timeout and fills the rows into the named DataSet table inside its
        /// own transaction. A SqlException goes to DataError.HandleSqlException, so what the caller
        /// sees after a failure depends on that handler.
        /// </summary>
        private void ExecuteSQL(string cmdTxt, string dataTableName)
        {
            DBSetting _dbSetting = null;
            // The transaction starts before the parameter copy and the try; EndTransaction in
            // finally closes it whichever way the try ends.
            _dbSetting = myDBSetting.StartTransaction();
            SqlParameter[] myParameters = new SqlParameter[myCmd.Parameters.Count];
            for (int i = 0; i < myCmd.Parameters.Count; i++)
            {
                myParameters[i] = myCmd.Parameters[i];
            }
            try
            {
                SqlCommand Cmd = _dbSetting.CreateCommand(cmdTxt, myParameters);
                Cmd.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                SqlDataAdapter DataAdapter = new SqlDataAdapter(Cmd);
                DataAdapter.Fill(myOverdueLetterDataSet, dataTableName);
                _dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                _dbSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Adds two empty tables, DEBTORTABLENAME and SUBDETAILSTABLENAME, whose columns match the
        /// debtor and transaction queries. Code that reads these tables then finds the expected
        /// columns but no rows.
        /// </summary>
        protected override void QueryZeroDebtorCodeProvided(bool IsShowPostDatedCheque)
        {
            // WHERE 1=0 returns no rows but still yields the column list and types; unlike
            // QueryDebtor, no sort column is included.
            string DEBTORSQL = ""
                + "SELECT AccNo" + System.Environment.NewLine
                + ", CompanyName" + System.Environment.NewLine
                + ", Desc2" + System.Environment.NewLine
                + ", RegisterNo" + System.Environment.NewLine
                + ", Address1" + System.Environment.NewLine
                + ", Address2" + System.Environment.NewLine
                + ", Address3" + System.Environment.NewLine
                + ", Address4" + System.Environment.NewLine
                + ", DeliverAddr1" + System.Environment.NewLine
                + ", DeliverAddr2" + System.Environment.NewLine
                + ", DeliverAddr3" + System.Environment.NewLine
                + ", DeliverAddr4" + System.Environment.NewLine
                + ", PostCode" + System.Environment.NewLine
                + ", Attention" + System.Environment.NewLine
                + ", Phone1" + System.Environment.NewLine
                + ", Phone2" + System.Environment.NewLine
                + ", Fax1" + System.Environment.NewLine
                + ", Fax2" + System.Environment.NewLine
                + ", AreaCode" + System.Environment.NewLine
                + ", SalesAgent" + System.Environment.NewLine
                + ", DebtorType" + System.Environment.NewLine
                + ", NatureOfBusiness" + System.Environment.NewLine
                + ", WebURL" + System.Environment.NewLine
                + ", EmailAddress" + System.Environment.NewLine
                + ", DisplayTerm" + System.Environment.NewLine
                + ", CreditLimit" + System.Environment.NewLine
                + ", AgingOn" + System.Environment.NewLine
                + ", StatementType" + System.Environment.NewLine
                + ", CurrencyCode" + System.Environment.NewLine
                + ", AllowExceedCreditLimit" + System.Environment.NewLine
                + ", Note" + System.Environment.NewLine
                + ", ExemptNo" + System.Environment.NewLine
                + ", ExpiryDate" + System.Environment.NewLine
                + ", PriceCategory" + System.Environment.NewLine
                + ", TaxType" + System.Environment.NewLine
                + ", DiscountPercent" + System.Environment.NewLine
                + ", LastModified" + System.Environment.NewLine
                + ", LastModifiedUserID" + System.Environment.NewLine
                + ", CreatedTimeStamp" + System.Environment.NewLine
                + ", CreatedUserID" + System.Environment.NewLine
                + ", OverdueLimit" + System.Environment.NewLine
                + ", HasBonusPoint" + System.Environment.NewLine
                + ", OpeningBonusPoint" + System.Environment.NewLine
                + ", ExternalLink" + System.Environment.NewLine
                + ", IsGroupCompany" + System.Environment.NewLine
                + ", IsActive" + System.Environment.NewLine
                + "FROM Debtor" + System.Environment.NewLine
                + "WHERE 1=0";

            // Column types come from ARinvoice, and the aliases match the transaction queries'
            // AmountDue, Age and GroupDebtorCode. The constant 'DN' and 0 only give the Type and
            // Age columns a place in the schema.
            string SubDetailSQL = ""
                + "SELECT DebtorCode" + System.Environment.NewLine
                + ", DocKey" + System.Environment.NewLine
                + ", DocNo" + System.Environment.NewLine
                + ", DocDate" + System.Environment.NewLine
                + ", DisplayTerm" + System.Environment.NewLine
                + ", DueDate" + System.Environment.NewLine
                + ", Description" + System.Environment.NewLine
                + ", SalesAgent" + System.Environment.NewLine
                + ", CurrencyCode" + System.Environment.NewLine
                + ", 'DN' AS Type" + System.Environment.NewLine
                + ", Outstanding AS AmountDue" + System.Environment.NewLine         
                + ", 0 as Age" + System.Environment.NewLine
                + ", DebtorCode AS GroupDebtorCode" + System.Environment.NewLine
                + "FROM ARinvoice" + System.Environment.NewLine
                + "WHERE 1=0";

            DataTable TableDT = new DataTable();
            using (DBSetting _dbSetting = myDBSetting.StartTransaction())
            {
                TableDT = _dbSetting.GetSchema(DEBTORSQL);
                TableDT.TableName = DEBTORTABLENAME;
                // DataTableCollection.Add throws if a table with the same name is already in the
                // DataSet, so this must run before any table of that name exists.
                myOverdueLetterDataSet.Tables.Add(TableDT);

                // TableDT is reassigned to a new schema table; the first one stays reachable
                // through the DataSet.
                TableDT = _dbSetting.GetSchema(SubDetailSQL);
                TableDT.TableName = SUBDETAILSTABLENAME;
                myOverdueLetterDataSet.Tables.Add(TableDT);

                _dbSetting.Commit();
            }
        }
        #endregion        
    }
}
