/*
 * Fills the overdue-letter DataSet from SQL Server for accounts-payable creditors, as the
 * SQL-backed form of APOverdueLetter. The shared state comes from the base class: myWhereSQL,
 * mySubCreditorCode, myFilterPurchaseAgent, the sort expressions, and myCmd, whose parameters
 * (such as @ReportDate and @CreditorList) are copied into every query. Each Query method builds
 * its own SQL text. Most then run it inside a transaction and fill a named table of
 * myAPOverdueLetterDataSet. QueryZeroCreditorCodeProvided instead adds empty tables that carry
 * only the column layout.
 */
namespace CYDETOR.TelroNex.ARAP.APOverdue {

	public class APOverdueLetterSql : APOverdueLetter{
		internal APOverdueLetterSql() {
		}

		protected override void QueryCreditor() {
			// mySortIDSQL is added as an extra select column, so it must be a valid column
			// expression. Rows go to the temporary creditor table rather than the final creditor
			// table.
			string cmdTxt = "SELECT Creditor.AccNo, Creditor.CompanyName, Creditor.Desc2, Creditor.RegisterNo, Creditor.Address1, Creditor.Address2, Creditor.Address3, Creditor.Address4, Creditor.DeliverAddr1, Creditor.DeliverAddr2, Creditor.DeliverAddr3, Creditor.DeliverAddr4, Creditor.Attention, Creditor.Phone1, Creditor.Phone2, Creditor.Fax1, Creditor.Fax2, Creditor.PostCode, Creditor.AreaCode, Creditor.PurchaseAgent, Creditor.CreditorType, Creditor.NatureOfBusiness, Creditor.WebURL, Creditor.EmailAddress, Creditor.DisplayTerm, Creditor.CreditLimit, Creditor.AgingOn, Creditor.StatementType, Creditor.CurrencyCode, Creditor.AllowExceedCreditLimit, Creditor.Note, Creditor.ExemptNo, Creditor.ExpiryDate, Creditor.PriceCategory, Creditor.TaxType, Creditor.DiscountPercent, Creditor.LastModified, Creditor.LastModifiedUserID, Creditor.CreatedTimeStamp, Creditor.CreatedUserID, Creditor.OverdueLimit, Creditor.ExternalLink, Creditor.IsGroupCompany, Creditor.IsActive, " + mySortIDSQL + " FROM Creditor Creditor";

			// The base filter is wrapped in parentheses so that the sub-creditor OR widens only
			// that filter. When the list is non-empty, the final ")" closes both the IN and the
			// outer group.
			if (myWhereSQL != "") {
				cmdTxt += " Where (" + myWhereSQL;
				if (mySubCreditorCode.Count != 0) {
					cmdTxt += " OR Creditor.AccNo IN(SELECT * FROM LIST2(@CreditorList)))";
				} else {
					cmdTxt += ")";
				}
			}

			// The base command's parameters are copied into an array so the new command gets the
			// same values, @CreditorList included.
			System.Data.SqlClient.SqlParameter[] aSQLParaeterPassing = new System.Data.SqlClient.SqlParameter[myCmd.Parameters.Count];

			for (int i = 0; i < myCmd.Parameters.Count; i++) {
				aSQLParaeterPassing[i] = myCmd.Parameters[i];
			}

			CYDETOR.Data.DBSetting dbS = myDBSetting.StartTransaction();

			// If the query fails, Commit is skipped and the SqlException goes to
			// DataError.HandleSqlException. The finally block still ends the transaction.
			try {
				System.Data.SqlClient.SqlCommand myCmd = dbS.CreateCommand(
					cmdTxt, aSQLParaeterPassing
				);
				myCmd.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
				System.Data.SqlClient.SqlDataAdapter dataAdapter = new System.Data.SqlClient.SqlDataAdapter(myCmd);

				dataAdapter.Fill(myAPOverdueLetterDataSet, APOverdueLetter.CREDITORTEMPTABLENAME);

				dbS.Commit();
			} catch (System.Data.SqlClient.SqlException e) {
				CYDETOR.Data.DataError.HandleSqlException(e);
			} finally {
				dbS.EndTransaction();
			}

		}

		/// <summary>
		/// Returns a fresh table of just the account, group flag, name and currency for the
		/// creditors matched by myWhereSQL. Unlike the other queries, its filter is not widened by
		/// the sub-creditor list.
		/// </summary>
		protected override System.Data.DataTable QueryIsParentCreditor() {
            string cmdTxt = "SELECT Creditor.AccNo, Creditor.IsGroupCompany, Creditor.CompanyName, Creditor.CurrencyCode FROM Creditor Creditor";

			if (myWhereSQL != "") {
				cmdTxt += " WHERE " + myWhereSQL;
			}

			System.Data.DataTable myTable = new System.Data.DataTable();

			System.Data.SqlClient.SqlParameter[] aSQLParaeterPassing = new System.Data.SqlClient.SqlParameter[myCmd.Parameters.Count];

			for (int i = 0; i < myCmd.Parameters.Count; i++) {
				aSQLParaeterPassing[i] = myCmd.Parameters[i];
			}

			using (CYDETOR.Data.DBSetting dbSetting = myDBSetting.StartTransaction()) {
				myTable = dbSetting.GetDataTable(cmdTxt, true, aSQLParaeterPassing);
				dbSetting.Commit();
			}

			return myTable;
		}

		protected override void QueryInvoice() {
			// Picks overdue invoices: due before @ReportDate, with an outstanding balance above
			// zero and not cancelled. Age counts days past due, so a due date of 1 March and a
			// report date of 31 March give 30. GroupCreditorCode starts equal to CreditorCode.
			// ReportBuilderString's result sits directly before I.CreditorCode, so it must be
			// empty or end with a comma.
			string cmdTxt = "SELECT "+ ReportBuilderString(APActionType.OverdueLetterTransaction)+"I.CreditorCode, I.DocKey, I.DocNo, I.DocDate, I.DisplayTerm, I.DueDate, I.Description, I.PurchaseAgent, I.CurrencyCode, 'INV' AS Type, I.Outstanding As AmountDue, DATEDIFF(day,I.DueDate,@ReportDate) AS Age, " + myDetailSortIDSQL + ", I.CreditorCode AS GroupCreditorCode FROM APInvoice I INNER JOIN Creditor Creditor ON Creditor.AccNo = I.CreditorCode WHERE Creditor.AccNo = I.CreditorCode AND I.DueDate < @ReportDate AND I.Outstanding > 0 AND I.Cancelled = 'F'";

			if (myWhereSQL != "") {
				cmdTxt += " AND (" + myWhereSQL;
				if (mySubCreditorCode.Count != 0) {
					cmdTxt += " OR Creditor.AccNo IN(SELECT * FROM LIST2(@CreditorList)))";
				} else {
					cmdTxt += ")";
				}
			}

			// The purchase-agent filter is added outside the parenthesized group, so it limits
			// both the base filter and the sub-creditor branch.
			if (myFilterPurchaseAgent != "") {
				cmdTxt += " AND " + myFilterPurchaseAgent;
			}

			ExecuteSQL(cmdTxt, APOverdueLetter.INVOICETABLENAME);
		}

		protected override void QueryDN() {
			// Same shape as QueryInvoice, but reads debit notes from APDN and labels them 'DN'.
			string cmdTxt = "SELECT "+ ReportBuilderString(APActionType.OverdueLetterTransaction)+"I.CreditorCode, I.DocKey, I.DocNo, I.DocDate, I.DisplayTerm, I.DueDate, I.Description, I.PurchaseAgent, I.CurrencyCode, 'DN' AS Type, I.Outstanding AS AmountDue, DATEDIFF(day,I.DueDate,@ReportDate) AS Age, " + myDetailSortIDSQL + ", I.CreditorCode AS GroupCreditorCode FROM APDN I INNER JOIN Creditor Creditor ON Creditor.AccNo = I.CreditorCode WHERE Creditor.AccNo = I.CreditorCode AND I.DueDate < @ReportDate AND I.Outstanding > 0 AND I.Cancelled = 'F'";

			if (myWhereSQL != "") {
				cmdTxt += " AND (" + myWhereSQL;
				if (mySubCreditorCode.Count != 0) {
					cmdTxt += " OR Creditor.AccNo IN(SELECT * FROM LIST2(@CreditorList)))";
				} else {
					cmdTxt += ")";
				}
			}

			if (myFilterPurchaseAgent != "") {
				cmdTxt += " AND " + myFilterPurchaseAgent;
			}

			ExecuteSQL(cmdTxt, APOverdueLetter.DNTABLENAME);
		}

		protected override void QueryPostDatedCHQInvoice() {
			// Picks invoices due before the report date that have a payment knock-off with
			// GainLossDate after it. The amount is the knock-off's Amount, not the outstanding
			// balance, and there is no Outstanding filter. Each such knock-off gives its own row,
			// so an invoice paid by two later payments appears twice.
			string cmdTxt = "SELECT "+ ReportBuilderString(APActionType.OverdueLetterTransaction)+"I.CreditorCode, I.DocKey, I.DocNo, I.DocDate, I.DisplayTerm, I.DueDate, I.Description, I.PurchaseAgent, I.CurrencyCode, 'INV' AS Type, B.Amount, DATEDIFF(day,I.DueDate,@ReportDate) AS Age, I.CreditorCode AS GroupCreditorCode FROM APInvoice I INNER JOIN Creditor Creditor ON Creditor.AccNo = I.CreditorCode INNER JOIN APPaymentKnockOff B ON I.DocKey = B.KnockOffDocKey INNER JOIN APPayment C ON B.DocKey = C.DocKey WHERE I.DueDate < @ReportDate AND B.GainLossDate > @ReportDate AND I.Cancelled = 'F'";

			if (myWhereSQL != "") {
				cmdTxt += " AND (" + myWhereSQL;
				if (mySubCreditorCode.Count != 0) {
					cmdTxt += " OR Creditor.AccNo IN(SELECT * FROM LIST2(@CreditorList)))";
				} else {
					cmdTxt += ")";
				}
			}

			if (myFilterPurchaseAgent != "") {
				cmdTxt += " AND " + myFilterPurchaseAgent;
			}

			ExecuteSQL(cmdTxt, APOverdueLetter.POSTDATEDCHQINVOICETABLENAME);
		}

		protected override void QueryPostDatedCHQDN() {

			// The debit-note counterpart of the post-dated invoice query, with rows labelled 'DN'.
			string cmdTxt = "SELECT "+ ReportBuilderString(APActionType.OverdueLetterTransaction)+"I.CreditorCode, I.DocKey, I.DocNo, I.DocDate, I.DisplayTerm, I.DueDate, I.Description, I.PurchaseAgent, I.CurrencyCode, 'DN' AS Type, B.Amount, DATEDIFF(day,I.DueDate,@ReportDate) AS Age, I.CreditorCode AS GroupCreditorCode FROM APDN I INNER JOIN Creditor Creditor ON Creditor.AccNo = I.CreditorCode INNER JOIN APPaymentKnockOff B ON I.DocKey = B.KnockOffDocKey INNER JOIN APPayment C ON B.DocKey = C.DocKey WHERE I.DueDate < @ReportDate AND B.GainLossDate > @ReportDate AND I.Cancelled = 'F'";

			if (myWhereSQL != "") {
				cmdTxt += " AND (" + myWhereSQL;
				if (mySubCreditorCode.Count != 0) {
					cmdTxt += " OR Creditor.AccNo IN(SELECT * FROM LIST2(@CreditorList)))";
				} else {
					cmdTxt += ")";
				}
			}

			if (myFilterPurchaseAgent != "") {
				cmdTxt += " AND " + myFilterPurchaseAgent;
			}

			ExecuteSQL(cmdTxt, APOverdueLetter.POSTDATEDCHQDNTTABLENAME);
		}

		/// <summary>
		/// Shared runner for the detail queries. It copies the base parameters, applies the
		/// configured search timeout, and fills dataTableName, appending rows if that table already
		/// exists.
		/// </summary>
		private void ExecuteSQL(string cmdTxt, string dataTableName) {
			CYDETOR.Data.DBSetting dbS = myDBSetting.StartTransaction();

			System.Data.SqlClient.SqlParameter[] aSQLParaeterPassing = new System.Data.SqlClient.SqlParameter[myCmd.Parameters.Count];

			for (int i = 0; i < myCmd.Parameters.Count; i++) {
				aSQLParaeterPassing[i] = myCmd.Parameters[i];
			}

			try {
				System.Data.SqlClient.SqlCommand myCmd = dbS.CreateCommand(
					cmdTxt, aSQLParaeterPassing
				);
				myCmd.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
				System.Data.SqlClient.SqlDataAdapter dataAdapter = new System.Data.SqlClient.SqlDataAdapter(myCmd);

				dataAdapter.Fill(myAPOverdueLetterDataSet, dataTableName);
				dbS.Commit();
			} catch (System.Data.SqlClient.SqlException e) {
				CYDETOR.Data.DataError.HandleSqlException(e);
			} finally {
				dbS.EndTransaction();
			}
		}

		/// <summary>
		/// The WHERE 1=0 queries return no rows, so GetSchema yields only the column layout. This
		/// gives the creditor and sub-detail tables their columns without any data. The detail
		/// layout has Age fixed at 0 and Type set to 'DN'.
		/// </summary>
		protected override void QueryZeroCreditorCodeProvided(bool IsShowPostDatedCheque) {
			string CreditorCmdTxt = "SELECT AccNo, CompanyName, Desc2, RegisterNo, Address1, Address2, Address3, Address4, DeliverAddr1, DeliverAddr2, DeliverAddr3, DeliverAddr4, Attention, Phone1, Phone2, Fax1, Fax2, PostCode, AreaCode, PurchaseAgent, CreditorType, NatureOfBusiness, WebURL, EmailAddress, DisplayTerm, CreditLimit, AgingOn, StatementType, CurrencyCode, AllowExceedCreditLimit, Note, ExemptNo, ExpiryDate, PriceCategory, TaxType, DiscountPercent, LastModified, LastModifiedUserID, CreatedTimeStamp, CreatedUserID, OverdueLimit, ExternalLink, IsGroupCompany, IsActive FROM Creditor WHERE 1=0";
			string detailCmdTxt = "SELECT CreditorCode, DocKey, DocNo, DocDate, DisplayTerm, DueDate, Description, PurchaseAgent, CurrencyCode, 'DN' AS Type, Outstanding AS AmountDue, 0 as Age,CreditorCode AS GroupCreditorCode FROM APinvoice WHERE 1=0";

			System.Data.DataTable CreditorSchemaTable = new System.Data.DataTable();
			using (CYDETOR.Data.DBSetting dbS = myDBSetting.StartTransaction()) {
				CreditorSchemaTable = dbS.GetSchema(CreditorCmdTxt); ;
				CreditorSchemaTable.TableName = APOverdueLetter.CREDITORTABLENAME;
				// DataSet.Tables.Add throws if a table of this name is already present. It can
				// only run when the creditor and sub-detail tables have not been created yet.
				myAPOverdueLetterDataSet.Tables.Add(CreditorSchemaTable);
				CreditorSchemaTable = dbS.GetSchema(detailCmdTxt); ;
				CreditorSchemaTable.TableName = APOverdueLetter.SUBDETAILSTABLENAME;
				myAPOverdueLetterDataSet.Tables.Add(CreditorSchemaTable);
				dbS.Commit();
			}
		}
	}
}
