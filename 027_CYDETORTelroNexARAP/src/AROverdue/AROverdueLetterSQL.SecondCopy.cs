/*
 * Fills the inherited dataset myOverdueLetterDataSet with debtor rows and with invoices and debit
 * notes that are overdue at @ReportDate, using SQL Server queries. Each query joins fixed column
 * lists with the inherited fragments myWhereSQL, mySubDebtorCode, myFilterSalesAgent and the sort
 * fragments, and binds the parameters already held on myCmd. Each query then runs inside a
 * transaction started from myDBSetting. The post-dated cheque queries read knock-off amounts
 * instead of outstanding balances. QueryZeroDebtorCodeProvided adds empty, schema-only tables
 * instead of rows.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.ARAP.AROverdue
{
    public class AROverdueLetterSql : AROverdueLetter
    {
        /// <summary>
        /// Internal, so only code in this assembly can create the SQL variant.
        /// </summary>
        internal AROverdueLetterSql() : base() { }

        #region Database

        protected override void QueryDebtor()
        {
            // The query text names @DebtorList and any parameters inside myWhereSQL, so every
            // parameter on myCmd is copied into the array handed to CreateCommand; a parameter
            // missing from myCmd makes SQL Server reject the command.
            SqlParameter[] cmdPara = new SqlParameter[myCmd.Parameters.Count];
            int pCount = 0;
            while (pCount < myCmd.Parameters.Count)
            {
                cmdPara[pCount] = myCmd.Parameters[pCount];
                pCount++;
            }
            // mySortIDSQL is spliced in as the last select item, and the trailing space keeps it
            // apart from the FROM added next.
            string cmdTxt = "SELECT " +
                "Debtor.AccNo, Debtor.CompanyName, Debtor.Desc2, Debtor.RegisterNo, Debtor.Address1, Debtor.Address2, " +
                "Debtor.Address3, Debtor.Address4, Debtor.DeliverAddr1, Debtor.DeliverAddr2, Debtor.DeliverAddr3, " +
                "Debtor.DeliverAddr4, Debtor.PostCode, Debtor.Attention, Debtor.Phone1, Debtor.Phone2, Debtor.Fax1, Debtor.Fax2, " +
                "Debtor.AreaCode, Debtor.SalesAgent, Debtor.DebtorType, Debtor.NatureOfBusiness, Debtor.WebURL, Debtor.EmailAddress, " +
                "Debtor.DisplayTerm, Debtor.CreditLimit, Debtor.AgingOn, Debtor.StatementType, Debtor.CurrencyCode, Debtor.AllowExceedCreditLimit, Debtor.Note, " +
                "Debtor.ExemptNo, Debtor.ExpiryDate, Debtor.PriceCategory, Debtor.TaxType, Debtor.DiscountPercent, Debtor.LastModified, Debtor.LastModifiedUserID, " +
                "Debtor.CreatedTimeStamp, Debtor.CreatedUserID, Debtor.OverdueLimit, " +
                "Debtor.HasBonusPoint, Debtor.OpeningBonusPoint, Debtor.ExternalLink, Debtor.IsGroupCompany, Debtor.IsActive, " + mySortIDSQL + " ";

            cmdTxt += "FROM Debtor Debtor";

            // The sub-debtor OR only applies when myWhereSQL is non-empty; with an empty filter
            // every debtor is read and mySubDebtorCode is ignored. With filter "Debtor.AreaCode =
            // @Area" and sub-debtors, the text ends "Where (Debtor.AreaCode = @Area OR
            // Debtor.AccNo IN(SELECT * FROM LIST2(@DebtorList)))"; the closing parenthesis comes
            // from whichever branch runs.
            if (myWhereSQL != "")
            {
                cmdTxt += " Where (" + myWhereSQL;
                if (mySubDebtorCode.Count > 0)
                {
                    cmdTxt += " OR Debtor.AccNo IN(SELECT * FROM LIST2(@DebtorList)))";
                }
                else
                {
                    cmdTxt += ")";
                }
            }

            // Commit is reached only after Fill succeeds; a SqlException goes to
            // HandleSqlException instead, and EndTransaction runs in every case.
            CYDETOR.Data.DBSetting cmdDBSetting = myDBSetting.StartTransaction();
            try
            {
                SqlCommand Sqlcmd = cmdDBSetting.CreateCommand(cmdTxt, cmdPara);                
                Sqlcmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                SqlDataAdapter sqlDA = new SqlDataAdapter(Sqlcmd);
                // Rows go into the table named DEBTORTEMPTABLENAME; Fill creates that table if the
                // dataset lacks it and otherwise adds rows to it.
                sqlDA.Fill(myOverdueLetterDataSet, DEBTORTEMPTABLENAME);

                cmdDBSetting.Commit();
            }
            catch (SqlException sqlExp)
            {
                CYDETOR.Data.DataError.HandleSqlException(sqlExp);
            }
            finally
            {
                cmdDBSetting.EndTransaction();
            }
        }
        /// <summary>
        /// Returns a new table of account, group flag, name and currency for debtors matching
        /// myWhereSQL; unlike the other queries it adds no sub-debtor OR clause, no parentheses and
        /// no command timeout.
        /// </summary>
        protected override DataTable QueryIsParentDebtor()
        {
            string cmdTxt =
                "SELECT Debtor.AccNo, Debtor.IsGroupCompany, Debtor.CompanyName, Debtor.CurrencyCode FROM Debtor Debtor";

            if (myWhereSQL != "")
            {
                cmdTxt += " WHERE " + myWhereSQL;
            }

            DataTable cmdDataTable = new DataTable();
            SqlParameter[] cmdPara = new SqlParameter[myCmd.Parameters.Count];
            int pCount = 0;
            while (pCount < myCmd.Parameters.Count)
            {
                cmdPara[pCount] = myCmd.Parameters[pCount];
                pCount++;
            }
            // There is no catch here, so any exception leaves the using block without Commit and
            // reaches the caller after the DBSetting is disposed.
            using (CYDETOR.Data.DBSetting dbSet = myDBSetting.StartTransaction())
            {

                cmdDataTable = dbSet.GetDataTable(cmdTxt, true, cmdPara);
                dbSet.Commit();
            }

            return cmdDataTable;
        }

        protected override void QueryInvoice()
        {
            // Age counts days from due date to report date: due 1 March with report date 31 March
            // gives 30. DueDate must be strictly earlier, so a document due on the report date is
            // left out, as are cancelled and fully paid ones.
            string cmdTxt =
                "SELECT " + ReportBuilderString(ActionType.OverdueLetterTransaction) + "I.DebtorCode, I.DocKey, I.DocNo, I.DocDate, I.DisplayTerm, " +
                "I.DueDate, I.Description, I.SalesAgent, I.CurrencyCode, 'INV' AS Type, I.Outstanding As AmountDue, DATEDIFF(day,I.DueDate,@ReportDate) AS Age, " + myDetailSortIDSQL + ", I.DebtorCode AS GroupDebtorCode " +
                "FROM ARInvoice I INNER JOIN Debtor Debtor ON Debtor.AccNo = I.DebtorCode " +
                "WHERE Debtor.AccNo = I.DebtorCode AND I.DueDate < @ReportDate AND I.Outstanding > 0 AND I.Cancelled = 'F'";

            if (myWhereSQL != "")
            {
                // The parentheses keep the sub-debtor OR inside the AND chain; without them "due
                // AND outstanding AND filter OR sub-debtor" would return every sub-debtor invoice
                // regardless of due date or balance.
                cmdTxt += " AND (" + myWhereSQL;
                if (mySubDebtorCode.Count > 0)
                {
                    cmdTxt += " OR Debtor.AccNo IN(SELECT * FROM LIST2(@DebtorList)))";

                }
                else
                {
                    cmdTxt += ")";
                }
            }
            // myFilterSalesAgent is appended as a bare fragment after the parenthesised group, so
            // it also restricts the sub-debtor rows.
            if (myFilterSalesAgent != "")
            {
                cmdTxt += " AND " + myFilterSalesAgent;
            }

            ExecuteSQL(cmdTxt, INVOICETABLENAME);            
        }

        /// <summary>
        /// Same shape as QueryInvoice, reading ARDN, tagging rows 'DN' and filling DNTABLENAME.
        /// </summary>
        protected override void QueryDN()
        {
            string cmdTxt =
                "SELECT " + ReportBuilderString(ActionType.OverdueLetterTransaction) + "I.DebtorCode, I.DocKey, I.DocNo, I.DocDate, I.DisplayTerm, " +
                "I.DueDate, I.Description, I.SalesAgent, I.CurrencyCode, 'DN' AS Type, I.Outstanding AS AmountDue, DATEDIFF(day,I.DueDate,@ReportDate) AS Age, " + myDetailSortIDSQL + ", I.DebtorCode AS GroupDebtorCode " +
                "FROM ARDN I INNER JOIN Debtor Debtor ON Debtor.AccNo = I.DebtorCode " +
                "WHERE Debtor.AccNo = I.DebtorCode AND I.DueDate < @ReportDate AND I.Outstanding > 0 AND I.Cancelled = 'F'";

            if (myWhereSQL != "")
            {
                cmdTxt += " AND (" + myWhereSQL;               
                if (mySubDebtorCode.Count > 0)
                {
                    cmdTxt += " OR Debtor.AccNo IN(SELECT * FROM LIST2(@DebtorList)))";
                }
                else
                {
                    cmdTxt += ")";
                }
            }
            if (myFilterSalesAgent != "")
            {
                cmdTxt += " AND " + myFilterSalesAgent;
            }

            ExecuteSQL(cmdTxt, DNTABLENAME);            
        }

        protected override void QueryPostDatedCHQInvoice()
        {
            // Inner joins keep only invoices with a knock-off row whose payment exists in
            // ARPayment; each matching knock-off yields its own row with B.Amount. There is no
            // Outstanding test, so fully settled invoices still appear while GainLossDate is after
            // @ReportDate, e.g. a payment dated 15 April against a report dated 31 March.
            string cmdTxt =
            "SELECT " + ReportBuilderString(ActionType.OverdueLetterTransaction) + "I.DebtorCode, I.DocKey, I.DocNo, I.DocDate, I.DisplayTerm, " +
            "I.DueDate, I.Description, I.SalesAgent, I.CurrencyCode, 'INV' AS Type, B.Amount, DATEDIFF(day,I.DueDate,@ReportDate) AS Age, I.DebtorCode AS GroupDebtorCode " +
            "FROM ARInvoice I INNER JOIN Debtor Debtor ON Debtor.AccNo = I.DebtorCode " +
            "INNER JOIN ARPaymentKnockOff B ON I.DocKey = B.KnockOffDocKey INNER JOIN ARPayment C ON B.DocKey = C.DocKey " +
            "WHERE I.DueDate < @ReportDate AND B.GainLossDate > @ReportDate AND I.Cancelled = 'F'";

            if (myWhereSQL != "")
            {
                cmdTxt += " AND (" + myWhereSQL;
                if (mySubDebtorCode.Count > 0)
                {
                    cmdTxt += " OR Debtor.AccNo IN(SELECT * FROM LIST2(@DebtorList)))";

                }
                else
                {
                    cmdTxt += ")";
                }
            }
            if (myFilterSalesAgent != "")
            {
                cmdTxt += " AND " + myFilterSalesAgent;
            }

            // Unlike QueryInvoice, no myDetailSortIDSQL column is selected, so this table has no
            // detail sort column.
            ExecuteSQL(cmdTxt, POSTDATEDCHQINVOICETABLENAME);            
        }

        protected override void QueryPostDatedCHQDN()
        {
            // Debit-note counterpart of QueryPostDatedCHQInvoice with the same join and date
            // rules, filling POSTDATEDCHQDNTTABLENAME.
            string cmdTxt =
            "SELECT " + ReportBuilderString(ActionType.OverdueLetterTransaction) + "I.DebtorCode, I.DocKey, I.DocNo, I.DocDate, I.DisplayTerm, " +
            "I.DueDate, I.Description, I.SalesAgent, I.CurrencyCode, 'DN' AS Type, B.Amount, DATEDIFF(day,I.DueDate,@ReportDate) AS Age, I.DebtorCode AS GroupDebtorCode " +
            "FROM ARDN I INNER JOIN Debtor Debtor ON Debtor.AccNo = I.DebtorCode " +
            "INNER JOIN ARPaymentKnockOff B ON I.DocKey = B.KnockOffDocKey INNER JOIN ARPayment C ON B.DocKey = C.DocKey " +
            "WHERE I.DueDate < @ReportDate AND B.GainLossDate > @ReportDate AND I.Cancelled = 'F'";

            if (myWhereSQL != "")
            {
                cmdTxt += " AND (" + myWhereSQL;
                if (mySubDebtorCode.Count > 0)
                {
                    cmdTxt += " OR Debtor.AccNo IN(SELECT * FROM LIST2(@DebtorList)))";
                }
                else
                {
                    cmdTxt += ")";
                }
                
            }
            if (myFilterSalesAgent != "")
            {
                cmdTxt += " AND " + myFilterSalesAgent;
            }

            ExecuteSQL(cmdTxt, POSTDATEDCHQDNTTABLENAME);
        }
               
        /// <summary>
        /// Shared runner for the detail queries: copies myCmd parameters, applies the search
        /// command timeout from GeneralSetting, fills dataTableName and commits, following the same
        /// error and cleanup order as QueryDebtor.
        /// </summary>
        private void ExecuteSQL(string cmdTxt, string dataTableName)
        {            
            CYDETOR.Data.DBSetting cmdDBSetting = myDBSetting.StartTransaction();
            SqlParameter[] cmdPara = new SqlParameter[myCmd.Parameters.Count];
            for (int i = 0; i < myCmd.Parameters.Count; i++)
            {
                cmdPara[i] = myCmd.Parameters[i];
            }
            try
            {                
                SqlCommand Sqlcmd = cmdDBSetting.CreateCommand(cmdTxt, cmdPara);               
                // The timeout setting is read through myDBSetting, not through the transaction's
                // cmdDBSetting.
                Sqlcmd.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                SqlDataAdapter sqlDA = new SqlDataAdapter(Sqlcmd);
                sqlDA.Fill(myOverdueLetterDataSet, dataTableName);
                cmdDBSetting.Commit();
            }
            catch (SqlException sqlExp)
            {
                CYDETOR.Data.DataError.HandleSqlException(sqlExp);
            }
            finally
            {
                cmdDBSetting.EndTransaction();
            }
        }
        
        /// <summary>
        /// Adds the debtor and detail tables with columns but no rows: "WHERE 1=0" matches nothing,
        /// so GetSchema returns only column layout.
        /// </summary>
        protected override void QueryZeroDebtorCodeProvided(bool IsShowPostDatedCheque)
        {
            //CREATE EMPTY TABLE
            string debtorSQL = "SELECT AccNo, CompanyName, Desc2, RegisterNo, Address1, Address2, Address3, Address4, DeliverAddr1, DeliverAddr2, DeliverAddr3, " +
                        "DeliverAddr4, PostCode, Attention, Phone1, Phone2, Fax1, Fax2, AreaCode, SalesAgent, DebtorType, NatureOfBusiness, WebURL, " +
                        "EmailAddress, DisplayTerm, CreditLimit, AgingOn, StatementType, CurrencyCode, AllowExceedCreditLimit, Note, ExemptNo, " +
                        "ExpiryDate, PriceCategory, TaxType, DiscountPercent, LastModified, LastModifiedUserID, CreatedTimeStamp, CreatedUserID, " +
            "OverdueLimit, HasBonusPoint, OpeningBonusPoint, ExternalLink, IsGroupCompany, IsActive FROM Debtor WHERE 1=0"; //For table DEBTORTABLENAME
            // The literal 'DN' and 0 only fix the column types of Type and Age, since no rows are
            // returned.
            string invoiceSQL = "SELECT DebtorCode, DocKey, DocNo, DocDate, DisplayTerm, DueDate, Description, SalesAgent, CurrencyCode, 'DN' AS Type, " +
                            "Outstanding AS AmountDue, 0 as Age,DebtorCode AS GroupDebtorCode FROM ARinvoice WHERE 1=0"; //For table SUBDETAILSTABLENAME
            DataTable schemaTable;
            using (CYDETOR.Data.DBSetting dbSetting = myDBSetting.StartTransaction())
            {
                schemaTable = dbSetting.GetSchema(debtorSQL);
                // The name must be set before Tables.Add; DataSet.Add throws if a table with the
                // same name is already present, so this method cannot run against a dataset that
                // already holds these tables.
                schemaTable.TableName = DEBTORTABLENAME;
                myOverdueLetterDataSet.Tables.Add(schemaTable);

                schemaTable = dbSetting.GetSchema(invoiceSQL);
                schemaTable.TableName = SUBDETAILSTABLENAME;
                myOverdueLetterDataSet.Tables.Add(schemaTable);

                dbSetting.Commit();
            }

        }
        #endregion
    }
}
