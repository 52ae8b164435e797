/*
 * Retrieves the data for accounts-payable overdue letters from SQL Server into the shared dataset
 * myAPOverdueLetterDataSet. It reads creditor rows, overdue invoices and debit notes, and the
 * invoices and debit notes knocked off by payments whose GainLossDate falls after the report date.
 * Every query is filtered by state held in the base class: myWhereSQL, mySubCreditorCode,
 * myFilterPurchaseAgent and the sort fragments. Each command gets a copy of the parameters in
 * myCmd, such as @ReportDate and @CreditorList. Each statement runs in a transaction started from
 * myDBSetting and is committed only after its rows are loaded.
 */
namespace CYDETOR.TelroNex.ARAP.APOverdue
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using CYDETOR.Data;
    using CYDETOR.TelroNex.Settings;


    /// <summary>
    /// Class to query and retrieve the SqlServer Data for Overdue Letter
    /// </summary>
    public class APOverdueLetterSql : APOverdueLetter
    {
        /// <summary>
        /// Internal, so only code in the same assembly can create this reader; it sets nothing
        /// itself, and all filter state comes from the base class.
        /// </summary>
        internal APOverdueLetterSql()
        {

        }

        /// <summary>
        /// To get the Creditor
        /// </summary>
        protected override void QueryCreditor()
        {
            // mySortIDSQL is pasted straight after "IsActive, ", so it must be a column list with
            // no leading comma; if it were empty, the statement would end in a dangling comma
            // before FROM.
            string commandText = @"SELECT
                Creditor.AccNo, Creditor.CompanyName, Creditor.Desc2, Creditor.RegisterNo,
                Creditor.Address1, Creditor.Address2, Creditor.Address3, Creditor.Address4,
                Creditor.DeliverAddr1, Creditor.DeliverAddr2, Creditor.DeliverAddr3, Creditor.DeliverAddr4,
                Creditor.Attention, Creditor.Phone1, Creditor.Phone2,
                Creditor.Fax1, Creditor.Fax2, Creditor.PostCode, Creditor.AreaCode,
                Creditor.PurchaseAgent, Creditor.CreditorType, Creditor.NatureOfBusiness, Creditor.WebURL, 
                Creditor.EmailAddress, Creditor.DisplayTerm, Creditor.CreditLimit,
                Creditor.AgingOn, Creditor.StatementType, Creditor.CurrencyCode, Creditor.AllowExceedCreditLimit,
                Creditor.Note, Creditor.ExemptNo, Creditor.ExpiryDate, Creditor.PriceCategory,
                Creditor.TaxType, Creditor.DiscountPercent, Creditor.LastModified, Creditor.LastModifiedUserID,
                Creditor.CreatedTimeStamp, Creditor.CreatedUserID, Creditor.OverdueLimit, 
                Creditor.ExternalLink, 
                Creditor.IsGroupCompany, Creditor.IsActive, " +
               mySortIDSQL +
                  @" FROM Creditor Creditor";

            if (myWhereSQL != "")
            {
                // The parenthesis groups myWhereSQL with the optional sub-creditor OR. For
                // example, "Creditor.AccNo = @A" with sub codes becomes "Where (Creditor.AccNo =
                // @A OR Creditor.AccNo IN(SELECT * FROM LIST2(@CreditorList)))". With an empty
                // myWhereSQL there is no WHERE at all, even if sub codes exist.
                commandText += " Where (" + myWhereSQL;
                if (mySubCreditorCode.Count != 0)
                {
                    commandText += " OR Creditor.AccNo IN(SELECT * FROM LIST2(@CreditorList)))";

                }
                else
                    commandText += ")";

            }
            // Copies the base-class parameter references into an array so that @ReportDate,
            // @CreditorList and any filter parameters reach the new command.
            SqlParameter[] cmdParam = new SqlParameter[myCmd.Parameters.Count];
            for (int i = 0; i < myCmd.Parameters.Count; i++)
                cmdParam[i] = myCmd.Parameters[i];

            // EndTransaction in the finally block runs on every path, while Commit is reached only
            // after Fill succeeds.
            DBSetting dbSetting = myDBSetting.StartTransaction();

            try
            {
                SqlCommand cmd = dbSetting.CreateCommand(commandText, cmdParam);
                // The timeout comes from the general settings' search timeout, so long report
                // queries follow that configured value rather than the command default.
                cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                SqlDataAdapter myDataAdapter = new SqlDataAdapter(cmd);
                // Fill adds the rows to the CREDITORTEMPTABLENAME table in the dataset and creates
                // that table if it is not there yet.
                myDataAdapter.Fill(myAPOverdueLetterDataSet, CREDITORTEMPTABLENAME);
                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                // Only SqlException is caught here; any other exception still runs the finally
                // block and then propagates.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Retrieve the Data of IsParentCreditor
        /// </summary>
        /// <returns>Datatable consisted data of IsParentCreditor </returns>
        protected override DataTable QueryIsParentCreditor()
        {
            // Reads only the four columns needed to tell group companies and their currency apart.
            string commandText = @"SELECT Creditor.AccNo, Creditor.IsGroupCompany, Creditor.CompanyName, Creditor.CurrencyCode FROM Creditor Creditor";
            if (myWhereSQL != "")
            {
                // Unlike the other queries, this adds no parentheses and no sub-creditor OR, so
                // only the myWhereSQL filter applies.
                commandText += " WHERE " + myWhereSQL;
            }
            DataTable dtMain = new DataTable();
            SqlParameter[] cmdParam = new SqlParameter[myCmd.Parameters.Count];
            for (int i = 0; i < myCmd.Parameters.Count; i++)
                cmdParam[i] = myCmd.Parameters[i];

            // The using block disposes the DBSetting; if GetDataTable throws, Commit is skipped.
            using (DBSetting dbSetting = myDBSetting.StartTransaction())
            {
                dtMain = dbSetting.GetDataTable(commandText, true, cmdParam);
                dbSetting.Commit();
            }
            return dtMain;
        }

        /// <summary>
        /// Retrieve the DN Outstanding
        /// </summary>
        protected override void QueryDN()
        {
            // Selects debit notes that are past due on the report date, still have a positive
            // outstanding amount and are not cancelled. Age counts day boundaries from DueDate to
            // @ReportDate, so a note due on 1 March reported on 31 March has Age 30. Because
            // ReportBuilderString's output sits directly before I.CreditorCode, it must be empty
            // or end with a comma.
            string cmdTxt = @"SELECT " +
                ReportBuilderString(APActionType.OverdueLetterTransaction) +
                @"I.CreditorCode, I.DocKey, I.DocNo, I.DocDate, I.DisplayTerm, I.DueDate, I.Description, I.PurchaseAgent, I.CurrencyCode, 'DN' AS Type, I.Outstanding AS AmountDue, DATEDIFF(day,I.DueDate,@ReportDate) AS Age, " +
                myDetailSortIDSQL + ", I.CreditorCode AS GroupCreditorCode" +
                @" FROM APDN I INNER JOIN Creditor Creditor ON Creditor.AccNo = I.CreditorCode WHERE Creditor.AccNo = I.CreditorCode
                AND I.DueDate < @ReportDate AND I.Outstanding > 0 AND I.Cancelled = 'F'";
            // Wrapping the creditor filter in "AND (...)" keeps its OR from escaping the overdue
            // conditions above.
            if (myWhereSQL != "")
            {
                cmdTxt += " AND (" + myWhereSQL;
                if (mySubCreditorCode.Count != 0)
                {
                    cmdTxt += " OR Creditor.AccNo IN(SELECT * FROM LIST2(@CreditorList)))";
                }
                else
                    cmdTxt += ")";
            }
            // The purchase-agent condition is appended outside the parentheses, so it restricts
            // rows from both own and sub creditors.
            if (myFilterPurchaseAgent != "")
            {
                cmdTxt += " AND " + myFilterPurchaseAgent;
            }
            ExecuteSQL(cmdTxt, DNTABLENAME);
        }

        /// <summary>
        /// Retrieve the invoice outstanding
        /// </summary>
        protected override void QueryInvoice()
        {
            // Same shape as QueryDN but reads APInvoice and tags rows 'INV', so both result tables
            // have matching columns.
            string cmdTxt = @"SELECT " +
                ReportBuilderString(APActionType.OverdueLetterTransaction) +
                @"I.CreditorCode, I.DocKey, I.DocNo, I.DocDate, I.DisplayTerm, I.DueDate, I.Description, I.PurchaseAgent, I.CurrencyCode, 'INV' AS Type, I.Outstanding As AmountDue, DATEDIFF(day,I.DueDate,@ReportDate) AS Age, " +
                myDetailSortIDSQL + @", I.CreditorCode AS GroupCreditorCode FROM APInvoice I INNER JOIN Creditor Creditor ON Creditor.AccNo = I.CreditorCode WHERE Creditor.AccNo = I.CreditorCode
                AND I.DueDate < @ReportDate AND I.Outstanding > 0 AND I.Cancelled = 'F'";
            if (myWhereSQL != "")
            {
                cmdTxt += " AND (" + myWhereSQL;
                if (mySubCreditorCode.Count != 0)
                {
                    cmdTxt += " OR Creditor.AccNo IN(SELECT * FROM LIST2(@CreditorList)))";
                }
                else
                    cmdTxt += ")";
            }
            if (myFilterPurchaseAgent != "")
            {
                cmdTxt += " AND " + myFilterPurchaseAgent;
            }
            ExecuteSQL(cmdTxt, INVOICETABLENAME);
        }

        /// <summary>
        /// Retrieve the Post Dated Cheque DN
        /// </summary>
        protected override void QueryPostDatedCHQDN()
        {
            // Lists debit notes settled by a payment knock-off whose GainLossDate is after the
            // report date. Amount is the knocked-off sum rather than the outstanding balance, and
            // there is no Outstanding > 0 test. The query yields one row per knock-off, so a note
            // cleared by two such payments appears twice. Unlike QueryDN, no detail sort column is
            // selected.
            string cmdTxt = @"SELECT " +
                ReportBuilderString(APActionType.OverdueLetterTransaction) +
                @"I.CreditorCode, I.DocKey, I.DocNo, I.DocDate, I.DisplayTerm, I.DueDate, I.Description, I.PurchaseAgent, I.CurrencyCode, 'DN' AS Type, B.Amount, DATEDIFF(day,I.DueDate,@ReportDate) AS Age, I.CreditorCode AS GroupCreditorCode 
                FROM APDN I INNER JOIN Creditor Creditor ON Creditor.AccNo = I.CreditorCode
                INNER JOIN APPaymentKnockOff B ON I.DocKey = B.KnockOffDocKey INNER JOIN APPayment C ON B.DocKey = C.DocKey WHERE I.DueDate < @ReportDate AND B.GainLossDate > @ReportDate
                AND I.Cancelled = 'F'";

            if (myWhereSQL != "")
            {
                cmdTxt += " AND (" + myWhereSQL;
                if (mySubCreditorCode.Count != 0)
                {
                    cmdTxt += " OR Creditor.AccNo IN(SELECT * FROM LIST2(@CreditorList)))";
                }
                else
                    cmdTxt += ")";
            }
            if (myFilterPurchaseAgent != "")
            {
                cmdTxt += " AND " + myFilterPurchaseAgent;
            }
            ExecuteSQL(cmdTxt, POSTDATEDCHQDNTTABLENAME);
        }

        /// <summary>
        /// Retrieve the Post Dated Cheque Invoice
        /// </summary>
        protected override void QueryPostDatedCHQInvoice()
        {
            // Invoice counterpart of QueryPostDatedCHQDN, with the same knock-off join, the same
            // GainLossDate test and one row per knock-off.
            string cmdTxt = @"SELECT " +
                ReportBuilderString(APActionType.OverdueLetterTransaction) +
                @"I.CreditorCode, I.DocKey, I.DocNo, I.DocDate, I.DisplayTerm, I.DueDate, I.Description, I.PurchaseAgent, I.CurrencyCode, 'INV' AS Type, B.Amount, DATEDIFF(day,I.DueDate,@ReportDate) AS Age, I.CreditorCode AS GroupCreditorCode
                FROM APInvoice I INNER JOIN Creditor Creditor ON Creditor.AccNo = I.CreditorCode
                INNER JOIN APPaymentKnockOff B ON I.DocKey = B.KnockOffDocKey INNER JOIN APPayment C ON B.DocKey = C.DocKey WHERE I.DueDate < @ReportDate AND B.GainLossDate > @ReportDate
                AND I.Cancelled = 'F'";

            if (myWhereSQL != "")
            {
                cmdTxt += " AND (" + myWhereSQL;
                if (mySubCreditorCode.Count != 0)
                {
                    cmdTxt += " OR Creditor.AccNo IN(SELECT * FROM LIST2(@CreditorList)))";
                }
                else
                    cmdTxt += ")";
            }
            if (myFilterPurchaseAgent != "")
            {
                cmdTxt += " AND " + myFilterPurchaseAgent;
            }
            ExecuteSQL(cmdTxt, POSTDATEDCHQINVOICETABLENAME);
        }

        /// <summary>
        /// Shared runner for the four detail queries: it fills dataTableName in the dataset, using
        /// the same transaction, timeout and error handling as QueryCreditor.
        /// </summary>
        private void ExecuteSQL(string cmdTxt, string dataTableName)
        {
            DBSetting dbSetting = myDBSetting.StartTransaction();
            SqlParameter[] cmdParam = new SqlParameter[myCmd.Parameters.Count];
            for (int i = 0; i < myCmd.Parameters.Count; i++)
                cmdParam[i] = myCmd.Parameters[i];
            try
            {
                SqlCommand cmd = dbSetting.CreateCommand(cmdTxt, cmdParam);
                cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                SqlDataAdapter myDataAdapter = new SqlDataAdapter(cmd);
                myDataAdapter.Fill(myAPOverdueLetterDataSet, dataTableName);
                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }

        /// <summary>
        /// To Extend structure if zerocreditorcodeprovided
        /// </summary>
        protected override void QueryZeroCreditorCodeProvided(bool IsShowPostDatedCheque)
        {
            // "WHERE 1=0" returns no rows but still yields the column layout, so the creditor
            // table exists with the right shape even when no creditor codes were given.
            string qryCreditor = "SELECT AccNo, CompanyName, Desc2, RegisterNo, Address1, Address2, Address3, Address4, " +
           "DeliverAddr1, DeliverAddr2, DeliverAddr3, DeliverAddr4, Attention, Phone1, Phone2, " +
           "Fax1, Fax2, PostCode, AreaCode, " +
           "PurchaseAgent, CreditorType, NatureOfBusiness, WebURL, " +
           "EmailAddress, DisplayTerm, CreditLimit, " +
           "AgingOn, StatementType, CurrencyCode, AllowExceedCreditLimit, " +
           "Note, ExemptNo, ExpiryDate, PriceCategory, TaxType, " +
           "DiscountPercent, LastModified, LastModifiedUserID, CreatedTimeStamp, " +
           "CreatedUserID, OverdueLimit, ExternalLink, IsGroupCompany, IsActive FROM Creditor WHERE 1=0";

            // The constant 0 gives Age a numeric column, and Outstanding is aliased to AmountDue
            // to match the detail queries' column names.
            string qryDetail = "SELECT CreditorCode, DocKey, DocNo, DocDate, DisplayTerm, DueDate, Description, PurchaseAgent, " +
            "CurrencyCode, 'DN' AS Type, Outstanding AS AmountDue, 0 as Age,CreditorCode AS GroupCreditorCode FROM APinvoice WHERE 1=0";
            DataTable dataTable = new DataTable();

            using (DBSetting dbSetting = myDBSetting.StartTransaction())
            {
                // GetSchema is given the empty-result query, and the table it returns is renamed
                // before being added to the dataset.
                dataTable = dbSetting.GetSchema(qryCreditor);
                dataTable.TableName = CREDITORTABLENAME;
                // DataSet.Tables.Add throws if a table with the same name is already present, so
                // this assumes neither table was created earlier.
                myAPOverdueLetterDataSet.Tables.Add(dataTable);
                dataTable = dbSetting.GetSchema(qryDetail);
                dataTable.TableName = SUBDETAILSTABLENAME;
                myAPOverdueLetterDataSet.Tables.Add(dataTable);
                dbSetting.Commit();
            }
        }
    }
}
