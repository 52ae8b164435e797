/*
 * Loads, creates, saves and deletes creditor accounts in SQL Server. Each creditor spans a GLMast
 * ledger row, a Creditor row, and its Branch, Contact and TaxExemption rows, all keyed by AccNo;
 * the code also serves list queries, control-account lookups and bulk credit-control and aging
 * updates. Methods that change several tables take a transaction from the shared DBSetting, run
 * any script hooks on the entity inside it, and commit or roll back as one unit, while read-only
 * and bulk methods open their own SqlConnection from the same connection string. SqlExceptions are
 * passed to DataError.HandleSqlException, and a method returns null only when that call returns
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP.Creditor.Exceptions;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ARAP.Creditor
{
	/// <summary>
	/// Table and column name constants such as CREDITOR_TABLE and BRANCHCODE_COL are not declared
	/// here, so they come from the CreditorDataAccess base class.
	/// </summary>
	internal class SqlCreditorDataAccess : CreditorDataAccess
	{
		/// <summary>
		/// Base connection settings. Transactional methods call StartTransaction on it and work
		/// through the returned setting, while the other methods build connections from its
		/// ConnectionString. Entities handed back to callers are bound to this setting, not to a
		/// transaction that has already ended.
		/// </summary>
		private DBSetting myDBSetting;

		#region SQL statements

		/// <summary>
		/// The SAVE statements read whole tables without a filter. They are used only by
		/// FillSchema, to get the table layout, and by SqlCommandBuilder, which derives INSERT,
		/// UPDATE and DELETE commands from the selected table and its primary key.
		/// </summary>
		private const string SAVECREDITOR_SQL =
			"SELECT * FROM Creditor";

		private const string SAVEBRANCH_SQL =
			"SELECT * FROM Branch";
			
		private const string SAVEGLMAST_SQL =
			"SELECT * FROM GLMast";

        private const string SAVECONTACT_SQL =
           "SELECT * FROM Contact";

		/// <summary>
		/// Each LOAD statement returns one table's rows for a single account, so a loaded creditor
		/// DataSet holds only that account's rows.
		/// </summary>
		private const string LOADCREDITOR_SQL =
			"SELECT * FROM Creditor WHERE AccNo=@AccNo";

		private const string LOADBRANCH_SQL =
			"SELECT * FROM Branch WHERE AccNo=@AccNo";

		private const string LOADGLMAST_SQL =
			"SELECT * FROM GLMast WHERE AccNo=@AccNo";

        private const string LOADCONTACT_SQL =
          "SELECT * FROM Contact WHERE AccNo=@AccNo";

		private const string DELETECREDITOR_SQL =
			"DELETE FROM Creditor WHERE AccNo=@AccNo";

		private const string DELETEBRANCH_SQL =
			"DELETE FROM Branch WHERE AccNo=@AccNo";

		private const string DELETEGLMAST_SQL =
			"DELETE FROM GLMast WHERE AccNo=@AccNo";

        private const string DELETECONTACT_SQL =
          "DELETE FROM Contact WHERE AccNo=@AccNo";

        private const string LOADTAXEXEMPTION_SQL =
          "SELECT AccNo, ItemCode, SalesExemptionNo, TaxType FROM TaxExemption WHERE AccNo=@AccNo";

        private const string DELETETAXEXEMPTION_SQL =
          "DELETE FROM TaxExemption WHERE AccNo=@AccNo";

		/// <summary>
		/// Read by position in GetControlAccountData: column 0 is the currency code and column 1
		/// the parent account.
		/// </summary>
		private const string GLMASTDATA_SQL =
			"SELECT CurrencyCode, ParentAccNo FROM GLMast WHERE AccNo=@AccNo";

		private const string ISGROUPCOMPANY_SQL =
			"SELECT IsGroupCompany FROM Creditor WHERE AccNo=@AccNo";

		/// <summary>
		/// Returns each GLMast account that is the parent of at least one account whose
		/// SpecialAccType is 'SCC', together with that parent's own ParentAccNo.
		/// </summary>
		private const string PARENTCONTROLACCOUNT_SQL =
			"SELECT AccNo, ParentAccNo FROM GLMast WHERE AccNo IN (" +
			"SELECT DISTINCT ParentAccNo FROM GLMast WHERE SpecialAccType='SCC')";

		/// <summary>
		/// Counts ledger detail rows posted to the account; any nonzero count marks the account as
		/// in use.
		/// </summary>
		private const string GLDTLCOUNT_SQL =
			"SELECT COUNT(*) FROM GLDTL WHERE AccNo=@AccNo";

		/// <summary>
		/// Counts accounts whose parent is the given account. Both IsAccountInUse and
		/// DeleteCreditor use it, and DeleteCreditor refuses deletion when the count is above zero.
		/// </summary>
		private const string CHILDCOUNT_SQL =
			"SELECT COUNT(*) FROM GLMast WHERE ParentAccNo=@AccNo";

		#endregion

		#region SQL helper

		private SqlCommand CreateCommand(string sql, SqlConnection con, string accNo)
		{
			SqlCommand ret = new SqlCommand(sql, con);
			ret.Parameters.AddWithValue("@AccNo", accNo);
			return ret;
		}

		#endregion
		
		#region Constructor

		/// <summary>
		/// A null setting is rejected here, so later methods use myDBSetting without checking it.
		/// </summary>
		public SqlCreditorDataAccess(DBSetting dbSetting)
		{
			if (dbSetting == null)
				throw new ArgumentNullException("setting");
			myDBSetting = dbSetting;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Builds an empty creditor DataSet with the schemas of GLMast, Creditor, Branch and
		/// Contact, applies UDF defaults and constraints, and adds the new record. The
		/// OnNewCreditor script then adjusts it inside a transaction. The script's entity and the
		/// returned entity wrap the same DataSet, so values set by the script appear in the result,
		/// but only the returned entity is bound to myDBSetting.
		/// </summary>
		public override CreditorEntity NewCreditor()
		{
			DBSetting setting = myDBSetting.StartTransaction();
			try
			{
				SqlCommand cmdGLMast = setting.CreateCommand(SAVEGLMAST_SQL);
				SqlCommand cmdCreditor = setting.CreateCommand(SAVECREDITOR_SQL);
				SqlCommand cmdBranch = setting.CreateCommand(SAVEBRANCH_SQL);
                SqlCommand cmdContact = setting.CreateCommand(SAVECONTACT_SQL);
				SqlDataAdapter adpGLMast = new SqlDataAdapter(cmdGLMast);
				SqlDataAdapter adpCreditor = new SqlDataAdapter(cmdCreditor);
				SqlDataAdapter adpBranch = new SqlDataAdapter(cmdBranch);
                SqlDataAdapter adpContact = new SqlDataAdapter(cmdContact);

				DataSet data = new DataSet(CREDITOR_TABLE);
				// FillSchema copies columns, keys and types from the database without reading
				// rows, so the unfiltered SAVE statements fetch no data here.
				adpGLMast.FillSchema(data, SchemaType.Source, GLMAST_TABLE);
				adpCreditor.FillSchema(data, SchemaType.Source, CREDITOR_TABLE);
				adpBranch.FillSchema(data, SchemaType.Source, BRANCH_TABLE);
                adpContact.FillSchema(data, SchemaType.Source, "Contact");
                UDFUtil util = new UDFUtil(setting);
			    // Defaults are applied to the Creditor table before AddConstraints and
			    // AddNewRecord, so the row added afterwards is created against a table that
			    // already has them.
			    util.SetDefaultValue(CREDITOR_TABLE ,data.Tables[CREDITOR_TABLE]);
				AddConstraints(data);
				AddNewRecord(data, setting);

				CreditorEntity newCreditor = new CreditorEntity(data, setting);
				CreditorEventArgs args = new CreditorEventArgs(newCreditor, setting);
				newCreditor.ScriptObject.RunMethod("OnNewCreditor", new Type[] { args.GetType() }, new object[] { args });
				setting.Commit();

				return new CreditorEntity(data, myDBSetting);
			}
			catch (SqlException sqlEx)
			{
				DataError.HandleSqlException(sqlEx);
			}
			finally
			{
				setting.EndTransaction();
			}
			return null;
		}

		/// <summary>
		/// Loads the account's rows from GLMast, Creditor, Branch, Contact and TaxExemption into
		/// one DataSet, reading all of them inside one transaction.
		/// </summary>
		public override CreditorEntity GetCreditor(string accNo)
		{
			if (accNo == null)
				throw new ArgumentNullException("accNo");
			if (accNo.Length == 0)
				throw new ArgumentException("accNo cannot be empty", "accNo");

			DBSetting setting = null;
			try
			{
				setting = myDBSetting.StartTransaction();
				SqlCommand cmdLoadGLMast = setting.CreateCommand(LOADGLMAST_SQL,
					new SqlParameter("@AccNo", accNo));
				SqlCommand cmdLoadCreditor = setting.CreateCommand(LOADCREDITOR_SQL,
					new SqlParameter("@AccNo", accNo));
				SqlCommand cmdLoadBranch = setting.CreateCommand(LOADBRANCH_SQL,
					new SqlParameter("@AccNo", accNo));
                SqlCommand cmdLoadContact = setting.CreateCommand(LOADCONTACT_SQL, new SqlParameter("@AccNo", accNo));
				SqlDataAdapter adpLoadGLMast = new SqlDataAdapter(cmdLoadGLMast);
				SqlDataAdapter adpLoadCreditor = new SqlDataAdapter(cmdLoadCreditor);
				SqlDataAdapter adpLoadBranch = new SqlDataAdapter(cmdLoadBranch);
                SqlDataAdapter adpLoadContact = new SqlDataAdapter(cmdLoadContact);

				// AddWithKey brings each table's primary key in with the rows, so the loaded
				// tables carry keys as the FillSchema-built tables in NewCreditor do.
				adpLoadGLMast.MissingSchemaAction = MissingSchemaAction.AddWithKey;
				adpLoadCreditor.MissingSchemaAction = MissingSchemaAction.AddWithKey;
				adpLoadBranch.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                adpLoadContact.MissingSchemaAction = MissingSchemaAction.AddWithKey;

				DataSet data = new DataSet(CREDITOR_TABLE);
				int cntGLMast = adpLoadGLMast.Fill(data, GLMAST_TABLE);
				int cntCreditor = adpLoadCreditor.Fill(data, CREDITOR_TABLE);
				adpLoadBranch.Fill(data, BRANCH_TABLE);
                adpLoadContact.Fill(data, "Contact");
                // The tax exemption table is built in memory and filled by the creditor's AccNo.
                new SqlDataAdapter(setting.CreateCommand(LOADTAXEXEMPTION_SQL, new SqlParameter("@AccNo", accNo)))
                    .Fill(AddTaxExemptionTable(data));
				// The Creditor check runs first, so when both rows are missing the
				// creditor-not-found message is the one reported. An existing Creditor row without
				// a GLMast row gets its own message.
				if (cntCreditor == 0)
					throw new CreditorRecordNotFoundException(Localizer.GetString(CreditorString.CreditorRecordNotFound, accNo));
				
				if (cntGLMast == 0)
					throw new CreditorRecordNotFoundException(Localizer.GetString(CreditorString.GLMastRecordNotFound, accNo));
				
				AddConstraints(data);
				
				setting.Commit();
				
				// The returned entity is bound to myDBSetting, because the transaction setting
				// used for loading is ended in the finally block.
				return new CreditorEntity(data, myDBSetting);
			}
			catch (Exception exp)
			{
				// Any failure, including the not-found exceptions above, is rolled back before it
				// is passed on; only SqlExceptions go through HandleSqlException.
				if (setting != null)
					setting.Rollback();
				
				if (exp is SqlException)
					DataError.HandleSqlException((SqlException)exp);
				else
					throw exp;
			}
			finally 
			{
				if (setting != null)
					setting.EndTransaction();
			}

			return null;
		}

		/// <summary>
		/// Saves a copy of the entity's DataSet in one transaction. Integrity checks and audit
		/// fields are applied to the copy, and the BeforeSave script may veto the save. GLMast,
		/// Creditor, Branch, Contact and TaxExemption are then written in that order. This method
		/// changes the caller's DataSet only after commit, so a failed save leaves the entity with
		/// its pending changes.
		/// </summary>
		public override void SaveCreditor(CreditorEntity aCreditor, string userID)
		{
			if (aCreditor == null)
				throw new ArgumentNullException("aCreditor");

			// clone the dataset
			DataSet ds = aCreditor.Data.Copy();
			CheckIntegrity(myDBSetting, ds);
			PreUpdate(ds, userID);

			DBSetting setting = myDBSetting.StartTransaction();
			// Holds the name of the table being written when an error occurs. The catch block uses
			// it to turn a primary key violation into a branch, contact or account-number
			// duplicate exception.
			string errorLocation = "";
			try
			{
				CreditorBeforeSaveEventArgs argsBeforeSave = new CreditorBeforeSaveEventArgs(new CreditorEntity(ds, setting), setting);
				aCreditor.ScriptObject.RunMethod("BeforeSave", new Type[] { argsBeforeSave.GetType() }, new object[] { argsBeforeSave });

				// A non-empty ErrorMessage or the abort flag from the script throws, and the catch
				// block rolls back; the abort case throws with an empty message.
				if (argsBeforeSave.ErrorMessage != null && argsBeforeSave.ErrorMessage.Length > 0)
					throw new StandardApplicationException(argsBeforeSave.ErrorMessage);

				if (argsBeforeSave.myAbort)
					throw new StandardApplicationException("");	// abort codes


				// The audit log is posted before any table is written and inside the same
				// transaction, so it is rolled back with them on failure.
				PostAuditLog(ds, setting);

				SqlCommand cmdUpdGLMast = setting.CreateCommand(SAVEGLMAST_SQL);
				SqlCommand cmdUpdCreditor = setting.CreateCommand(SAVECREDITOR_SQL);
				SqlCommand cmdUpdBranch = setting.CreateCommand(SAVEBRANCH_SQL);
			    SqlCommand cmdUpdContact = setting.CreateCommand(SAVECONTACT_SQL);
				SqlDataAdapter adpGLMast = new SqlDataAdapter(cmdUpdGLMast);
				SqlDataAdapter adpCreditor = new SqlDataAdapter(cmdUpdCreditor);
				SqlDataAdapter adpBranch = new SqlDataAdapter(cmdUpdBranch);
                SqlDataAdapter adpContact = new SqlDataAdapter(cmdUpdContact);

				// Each builder attaches itself to its adapter and supplies INSERT, UPDATE and
				// DELETE commands generated from the SAVE select. No variable is needed because
				// the adapter keeps using the builder.
				new SqlCommandBuilder(adpGLMast);
				new SqlCommandBuilder(adpCreditor);
				new SqlCommandBuilder(adpBranch);
                new SqlCommandBuilder(adpContact);

                // The comparison ignores case, so renaming 'abc' to 'ABC' compares as 0 and takes
                // the plain update path. Only a real key change on a Modified row, which has an
                // Original version to compare, takes the rename path.
                if (ds.Tables[CREDITOR_TABLE].Rows[0].RowState == DataRowState.Modified &&
					string.Compare(ds.Tables[CREDITOR_TABLE].Rows[0]["AccNo"].ToString(), ds.Tables[CREDITOR_TABLE].Rows[0]["AccNo", DataRowVersion.Original].ToString(), true) != 0)
				{
					// AccNo changed
					errorLocation = GLMAST_TABLE;

					DataRow row = ds.Tables[GLMAST_TABLE].Rows[0];
					// Inserts a GLMast row under the new AccNo, moves the Creditor row to it with
					// the adapter, and then deletes the GLMast row under the old AccNo. At each
					// step the creditor's AccNo, old or new, has a GLMast row. Each raw statement
					// must affect exactly one row, or the save fails and rolls back.
					if (setting.ExecuteNonQuery("INSERT INTO GLMast(AccNo, ParentAccNo, Description, Desc2, AccType, SpecialAccType, CurrencyCode, CashFlowCategory) VALUES(?,?,?,?,?,?,?,?)",
						row["AccNo"], row[PARENTACCNO_COL], row[DESCRIPTION_COL], row["Desc2"], row[ACCTYPE_COL],
                        row[SPECIALACCTYPE_COL], row["CurrencyCode"], row["CashFlowCategory"]) != 1)
						throw new AppException(Localizer.GetString(CreditorString.ErrorInsertingGLMastRecord));

					errorLocation = CREDITOR_TABLE;
					adpCreditor.Update(ds, CREDITOR_TABLE);

					errorLocation = GLMAST_TABLE;
					if (setting.ExecuteNonQuery("DELETE FROM GLMast WHERE AccNo=?",
						row["AccNo", DataRowVersion.Original]) != 1)
						throw new AppException(Localizer.GetString(CreditorString.ErrorDeletingGLMastRecord));

				}
				else
				{
					errorLocation = GLMAST_TABLE;
					// Without a key change GLMast is written before Creditor, the same order as
					// the rename path, where the ledger row exists first.
					adpGLMast.Update(ds, GLMAST_TABLE);	 
					errorLocation = CREDITOR_TABLE;
					adpCreditor.Update(ds, CREDITOR_TABLE);
				}

				errorLocation = BRANCH_TABLE;
				adpBranch.Update(ds, BRANCH_TABLE);

			    errorLocation = "Contact";
                adpContact.Update(ds, "Contact");

                errorLocation = TAXEXEMPTION_TABLE;
                // Tax exemptions are written by SaveTaxExemption through the transaction setting
                // rather than by an adapter here.
                SaveTaxExemption(ds, setting);

				setting.Commit();

				// copy CurrencyCode, CreatedTimeStamp, CreatedUserID, LastModified, LastModifiedUserID back from DataSet to CreditorEntity
				PreUpdate(aCreditor.Data, userID);
				// PreUpdate has run on the original, and the saved copy's values now overwrite its
				// stamps, so the entity holds what went to the database.
				DataRow rowDest = aCreditor.CreditorTable.Rows[0];
				DataRow rowSrc = ds.Tables[CREDITOR_TABLE].Rows[0];
				rowDest["CurrencyCode"] = rowSrc["CurrencyCode"];
                rowDest[CREATEDTIMESTAMP_COL] = rowSrc[CREATEDTIMESTAMP_COL];
				rowDest[CREATEDUSERID_COL] = rowSrc[CREATEDUSERID_COL];
				rowDest[LASTMODIFIED_COL] = rowSrc[LASTMODIFIED_COL];
				rowDest[LASTMODIFIEDUSERID_COL] = rowSrc[LASTMODIFIEDUSERID_COL];
				// AcceptChanges clears row states, so saving the unchanged entity again finds no
				// pending inserts or updates.
				aCreditor.Data.AcceptChanges();

				// The saved event and the AfterSave script run after the commit and are given
				// myDBSetting rather than the transaction setting.
				OnCreditorSaved(new CreditorSavedEventArgs(myDBSetting, aCreditor.AccNo));

				CreditorEventArgs argsAfterSave = new CreditorEventArgs(aCreditor, myDBSetting);
				aCreditor.ScriptObject.RunMethod("AfterSave", new Type[] { argsAfterSave.GetType() }, new object[] { argsAfterSave });

			}
			catch (Exception exp)
			{
				// Rollback runs first, so the transaction is undone whatever exception is thrown
				// afterwards.
				setting.Rollback();
				
				if (exp is SqlException)
				{
					try
					{
						DataError.HandleSqlException((SqlException) exp);
					}
					catch (Exception ex)
					{
						// On a key violation the adapter marks the row it failed on with an error,
						// so the first Branch or Contact row with HasErrors names the duplicate;
						// any other location is reported as a duplicate AccNo. If no row has
						// errors, the translated exception is rethrown.
						if (ex is PrimaryKeyException)
						{
							if (errorLocation == BRANCH_TABLE)
							{
								foreach (DataRow rowBranch in ds.Tables[BRANCH_TABLE].Rows)
								{
									if (rowBranch.HasErrors)
									{
										throw new DuplicateBranchCodeException(rowBranch[BRANCHCODE_COL].ToString());
									}
								}
							}
                            else if (errorLocation == "Contact")
                            {
                                foreach (DataRow rowContact in ds.Tables["Contact"].Rows)
                                {
                                    if (rowContact.HasErrors)
                                    {
                                        throw new DuplicateContactNameException(rowContact[CONTACTNAME_COL].ToString());
                                    }
                                }
                            }
							else
							{
								throw new DuplicateAccNoException(aCreditor.AccNo);
							}
						}
						throw ex;
					}
				}
				else
					throw exp;
			}
			finally 
			{
				setting.EndTransaction();
			}
		}

		/// <summary>
		/// Deletes a creditor after several checks: use in documents and the ledger, the
		/// BeforeDelete script, child accounts, opening transactions and balances. Rows are then
		/// removed from IPHIST, Contact, TaxExemption, Branch, Creditor and GLMast, in that order.
		/// </summary>
		public override void DeleteCreditor(string accNo)
		{
			if (accNo == null)
				throw new ArgumentNullException("accNo");
			if (accNo.Length == 0)
				throw new ArgumentException("accNo cannot be empty", "accNo");

			// IsAccountInUse and the first GetCreditor run before the transaction starts. A
			// missing account fails at GetCreditor with CreditorRecordNotFoundException.
			if (IsAccountInUse(accNo))
				throw new AppException(Localizer.GetString(CreditorString.AccInUseCantDeleteCreditor));

			CreditorEntity creditor = GetCreditor(accNo);

			DBSetting setting = myDBSetting.StartTransaction();
			try
			{
                CreditorBeforeDeleteEventArgs argsBeforeDelete = new CreditorBeforeDeleteEventArgs(creditor, setting);
                creditor.ScriptObject.RunMethod("BeforeDelete", new Type[] { argsBeforeDelete.GetType() }, new object[] { argsBeforeDelete });
                
                if (argsBeforeDelete.ErrorMessage != null && argsBeforeDelete.ErrorMessage.Length > 0)
                    throw new StandardApplicationException(argsBeforeDelete.ErrorMessage);
                if (argsBeforeDelete.myAbort)
                    throw new AppException();

				// One timeout from the general settings is applied to the child count and to every
				// delete command.
				int commandTimeout = GeneralSetting.GetOrCreate(setting).SearchCommandTimeout;

				// display error if cannot delete child
				SqlCommand cmdCountChild = setting.CreateCommand(CHILDCOUNT_SQL,
					new SqlParameter("@AccNo", accNo));
				cmdCountChild.CommandTimeout = commandTimeout;
				if (CYDETOR.Data.Convert.ToInt32(cmdCountChild.ExecuteScalar()) > 0)
					throw new AppException(Localizer.GetString(CreditorString.HasChildAccount));

                // Opening transactions and nonzero opening or period balances each block deletion
                // with their own message. When all checks pass, the balance rows are removed.
                GL.GLHelper glHelper = GL.GLHelper.Create(myDBSetting);
                if (glHelper.IsAccountHasOpeningTransactions(accNo))
                    throw new AppException(Localizer.GetString(CreditorString.UnableDeleteCreditorCodeContainPastARAPTransaction, accNo));
                
                if (glHelper.HasValueInOBalance(accNo))
                    throw new AppException(Localizer.GetString(CreditorString.UnableDeleteCreditorCodeHasAmtInOpeningBalance, accNo));
                
                if (glHelper.HasValueInPBalance(accNo))
                    throw new AppException(Localizer.GetString(CreditorString.UnableDeleteCreditorCodeHasAmtInYearToDateBalanceOrLastYearBalance, accNo));

                glHelper.RemoveOBalanceAndPBalance(accNo);

                // The creditor is loaded again and its Creditor row marked Deleted so that
                // PostAuditLog has a deletion to record. This entity is not written back through
                // an adapter.
                CreditorEntity newRecord = GetCreditor(accNo);
                newRecord.CreditorTable.Rows[0].Delete();
                PostAuditLog(newRecord.Data, setting);

				// delete ipinfo
				SqlCommand cmdDelIP = setting.CreateCommand(
					"DELETE FROM IPHIST WHERE AccNo=@AccNo AND DocDate<@Date",
					new SqlParameter("@AccNo", accNo));
				// Only IPHIST rows dated before the fiscal year's ActualDataStartDate are deleted;
				// later rows stay.
				cmdDelIP.Parameters.AddWithValue("@Date", FiscalYear.GetOrCreate(setting).ActualDataStartDate);
                

				// delete from Branch
				SqlCommand cmdDeleteBranch = setting.CreateCommand(DELETEBRANCH_SQL,
					new SqlParameter("@AccNo", accNo));

                SqlCommand cmdDeleteContact = setting.CreateCommand(DELETECONTACT_SQL,
                    new SqlParameter("@AccNo", accNo));


				// delete from Creditor
				SqlCommand cmdDeleteCreditor = setting.CreateCommand(DELETECREDITOR_SQL,
					new SqlParameter("@AccNo", accNo));

				// delete from GLMast
				SqlCommand cmdDeleteGLMast = setting.CreateCommand(DELETEGLMAST_SQL,
					new SqlParameter("@AccNo", accNo));

				cmdDelIP.CommandTimeout = commandTimeout;
				cmdDeleteContact.CommandTimeout = commandTimeout;
				cmdDeleteBranch.CommandTimeout = commandTimeout;
				cmdDeleteCreditor.CommandTimeout = commandTimeout;
				cmdDeleteGLMast.CommandTimeout = commandTimeout;

				// Child tables are deleted before Creditor and GLMast goes last. The Creditor
				// delete count is kept so that an account already removed can be reported.
				cmdDelIP.ExecuteNonQuery();
				cmdDeleteContact.ExecuteNonQuery();
				SqlCommand cmdDeleteTaxExemption = setting.CreateCommand(DELETETAXEXEMPTION_SQL,
					new SqlParameter("@AccNo", accNo));
				cmdDeleteTaxExemption.CommandTimeout = commandTimeout;
				cmdDeleteTaxExemption.ExecuteNonQuery();
			    cmdDeleteBranch.ExecuteNonQuery();
                int cnt = cmdDeleteCreditor.ExecuteNonQuery();
				cmdDeleteGLMast.ExecuteNonQuery();

				setting.Commit();

				// A zero count from the Creditor delete raises the not-found exception.
				if (cnt == 0)
					throw new CreditorRecordNotFoundException(Localizer.GetString(CreditorString.CreditorRecordNotFound, accNo));

                // AfterDelete receives the entity loaded before deletion, bound to myDBSetting.
                CreditorEventArgs argsAfterDelete = new CreditorEventArgs(creditor, myDBSetting);
				creditor.ScriptObject.RunMethod("AfterDelete", new Type[] { argsAfterDelete.GetType() }, new object[] { argsAfterDelete });
			}
			catch (Exception exp)
			{
				setting.Rollback();

				if (exp is SqlException)
					DataError.HandleSqlException((SqlException)exp);
				else
					throw exp;		
			}
			finally 
			{
				setting.EndTransaction();
			}
		}

		/// <summary>
		/// Builds a creditor list query from the requested column names, joining Creditor (alias a)
		/// and GLMast (alias b) on AccNo and always adding ParentAccNo. For columns
		/// {"AccNo","CompanyName"} the SQL starts "SELECT a.AccNo, a.CompanyName,ParentAccNo FROM
		/// Creditor a, GLMast b WHERE a.AccNo=b.AccNo". An empty array returns null.
		/// </summary>
		public override DataTable LoadCreditorData(string[] columns, SearchCriteria criteria)
		{
			if (columns.Length == 0)
				return null;

			StringBuilder strbColumns = new StringBuilder();
			bool contentOutstanding = false;
			for (int i=0; i<columns.Length; i++)
			{
				// Outstanding is not a Creditor column, so it is skipped here and computed after
				// the query.
				if (columns[i] == "Outstanding")
				{
					contentOutstanding = true;
					continue;
				}

				strbColumns.Append("a." + columns[i]);
				strbColumns.Append(", ");
			}

			// Drops the trailing ", " left by the last appended column.
			strbColumns.Remove(strbColumns.Length-2, 2);

			string sql = "SELECT " + strbColumns.ToString() + ",ParentAccNo FROM Creditor a, GLMast b " +
				"WHERE a.AccNo=b.AccNo";

			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			
			try
			{
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

				string strWhereClause = "";
				string branchWhereClause = "";

                TextSearchType saveOriginalType = TextSearchType.None;
                TextSearch branchSearch = null;
				if (criteria != null)
				{
					for (int i = 0; i < criteria.Count; i++)
					{
						// A text search with prefix "c" targets the Branch table, which is aliased
						// c in the subquery built below, so its clause is built separately from
						// the main WHERE.
						if (criteria[i] is TextSearch && ((TextSearch)criteria[i]).Prefix == "c")
						{
                            branchSearch = (TextSearch)criteria[i];
							if (branchSearch.Type != SearchFilter.TextSearchType.None)
							{
								branchWhereClause = branchSearch.BuildSQL(cmd);
                                saveOriginalType = branchSearch.Type;
                                // The search is switched to None while the whole criteria list
                                // is built, so it does not add its own clause to the main WHERE;
                                // its original type is restored right after so the caller's
                                // criteria are left as they were.
                                branchSearch.Type = SearchFilter.TextSearchType.None;
							}
						}
					}
				
					// Every other criterion goes into the main WHERE, bracketed after the join
					// condition; parameters are added to cmd as each clause is built.
					strWhereClause = criteria.BuildSQL(cmd);
					if (strWhereClause.Length > 0)
						sql += " AND (" + strWhereClause + ")";

                    if (branchSearch != null)
                        branchSearch.Type = saveOriginalType;
				}

				UserAuthentication ua = UserAuthentication.GetOrCreate(myDBSetting);
				// Limits rows to the purchase agents the current user may see, whenever that
				// filter produces a clause.
				string agentIn = ua.FilterAgent.BuildPurchaseAgentSQL(cmd);
				if (agentIn.Length > 0)
					sql += " AND " + agentIn;

				// A branch filter wraps the whole query as derived table d and keeps creditors
				// that have at least one matching Branch row. Because it uses IN rather than a
				// join, a creditor is listed once however many branches match.
				if (branchWhereClause.Length > 0)
					sql = "SELECT d.* FROM (" + sql + ") d " +
						"WHERE d.AccNo IN (SELECT c.AccNo FROM Branch c WHERE " + branchWhereClause + ")";

                cmd.CommandText = sql;
				SqlDataAdapter adp = new SqlDataAdapter(cmd);
				adp.MissingSchemaAction = MissingSchemaAction.AddWithKey;

				DataTable tableCreditor = new DataTable(CREDITOR_TABLE);
				conn.Open();
				adp.Fill(tableCreditor);
				conn.Close();

				if (contentOutstanding)
				{
					// Outstanding amounts come from a separate table and are matched by AccNo
					// through Rows.Find, so callers asking for Outstanding must also request
					// AccNo. A DBNull amount becomes 0, and a creditor with no match keeps DBNull.
					DataTable outstanding = CreditorOutstanding.GetOutstanding(myDBSetting);
					tableCreditor.Columns.Add("Outstanding", typeof(decimal));

					foreach (DataRow row in tableCreditor.Rows)
					{
						DataRow outstandingRow = outstanding.Rows.Find(row["AccNo"]);
						if (outstandingRow != null)
						{
							row["Outstanding"] = outstandingRow["Outstanding"] == DBNull.Value ? 0M : outstandingRow["Outstanding"];
						}
					}

					// AcceptChanges stops the filled Outstanding values from showing as edits.
					tableCreditor.AcceptChanges();
				}

				return tableCreditor;
			}
			catch (SqlException exp)
			{
				DataError.HandleSqlException(exp);
			}
			finally
			{
				if (conn.State == ConnectionState.Open)
				{
					try
					{
						conn.Close();
					}
					catch (Exception)
					{}
				}
			}
			
			return null;
		}

		/// <summary>
		/// Reads the account's currency code and parent from GLMast and its IsGroupCompany flag
		/// from Creditor within one transaction, returning them through the ref arguments. A
		/// missing GLMast row throws not-found, while a missing Creditor row only sets
		/// isGroupCompany to false.
		/// </summary>
		public override void GetControlAccountData(string accNo, ref string currencyCode,
			ref bool isGroupCompany, ref object parent)
		{
			if (accNo == null)
				throw new ArgumentNullException("accNo");
			if (accNo.Length == 0)
				throw new ArgumentException("accNo cannot be empty", "accNo");

			DBSetting setting = myDBSetting.StartTransaction();
			try
			{
				SqlCommand cmdGLMastData = setting.CreateCommand(GLMASTDATA_SQL, 
					new SqlParameter("@AccNo", accNo));
				SqlDataAdapter adapter = new SqlDataAdapter(cmdGLMastData);
				DataTable tableGLMast = new DataTable();
				if (adapter.Fill(tableGLMast) == 0)
					throw new CreditorRecordNotFoundException("GLMast record not found (AccNo=" + accNo + ").");
				// The parent is kept as an object, so a DBNull parent is passed through unchanged.
				currencyCode = tableGLMast.Rows[0][0].ToString();
				parent = tableGLMast.Rows[0][1];

				object oIsGroupCompany = setting.CreateCommand(ISGROUPCOMPANY_SQL, 
					new SqlParameter("@AccNo", accNo)).ExecuteScalar();
				if (oIsGroupCompany == null)
					isGroupCompany = false;
				else
					isGroupCompany = CYDETOR.Data.Convert.TextToBoolean(oIsGroupCompany);

				setting.Commit();
			}
			catch (SqlException exp)
			{
				DataError.HandleSqlException(exp);
			}
			finally
			{
				setting.EndTransaction();
			}
		}

		/// <summary>
		/// Returns the parents of SCC accounts; AddWithKey gives the result table GLMast's key.
		/// </summary>
		protected override DataTable GetParentControlAccount()
		{
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			DataTable table = new DataTable(GLMAST_TABLE);

			try
			{
				SqlCommand cmd = new SqlCommand(PARENTCONTROLACCOUNT_SQL, conn);
				SqlDataAdapter adp = new SqlDataAdapter(cmd);
				adp.MissingSchemaAction = MissingSchemaAction.AddWithKey;
				conn.Open();
				adp.Fill(table);
				conn.Close();

				return table;
			}
			catch (SqlException exp)
			{
				DataError.HandleSqlException(exp);
			}
			finally
			{
				if (conn.State == ConnectionState.Open)
				{
					try
					{
						conn.Close();
					}
					catch (Exception)
					{}
				}
			}

			return null;
		}

		/// <summary>
		/// Reports the account as in use if it has GL detail rows, child accounts, or any row with
		/// that CreditorCode in one of the 16 listed document tables. The checks stop at the first
		/// hit, and all counts run on one connection opened once.
		/// </summary>
		protected override bool IsAccountInUse(string accNo)
		{
			string[] tables = new string[]
			{
				"APDeposit", "APInvoice", "APDN", "APPayment", "APCN", "APRefund", "ARAPContra", "RQ", "PO", "GR", "PI", "CP", "PR", "XP", "GT", "SupplierCSGN"
			};

			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

			try
			{
				SqlCommand cmdCountGLDtl = CreateCommand(GLDTLCOUNT_SQL, conn, accNo);
				SqlCommand cmdCountChild = CreateCommand(CHILDCOUNT_SQL, conn, accNo);

				conn.Open();

				if (CYDETOR.Data.Convert.ToInt32(cmdCountGLDtl.ExecuteScalar()) > 0)
					return true;

				if (CYDETOR.Data.Convert.ToInt32(cmdCountChild.ExecuteScalar()) > 0)
					return true;

				for (int i=0; i<tables.Length; i++)
				{
					// Table names come from the fixed array above; only AccNo is passed as a
					// parameter.
					if (CYDETOR.Data.Convert.ToInt32(CreateCommand("SELECT COUNT(*) FROM " + tables[i] +
						" WHERE CreditorCode=@AccNo", conn, accNo).ExecuteScalar()) > 0)
						return true;
				}

				conn.Close();
			}
			catch (SqlException exp)
			{
				DataError.HandleSqlException(exp);
			}
			finally
			{
				if (conn.State == ConnectionState.Open)
				{
					try
					{
						conn.Close();
					}
					catch (Exception)
					{
					}
				}
			}

			// Reached when no check finds a row, or when HandleSqlException returns instead of
			// throwing.
			return false;
		}

		/// <summary>
		/// Lists every creditor's AccNo and CompanyName, with no filter or agent restriction.
		/// </summary>
		public override DataTable GetAccNoAndCompanyNames()
		{
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

			try
			{
				SqlCommand cmd = new SqlCommand("SELECT AccNo,CompanyName FROM Creditor", conn);
				SqlDataAdapter adp = new SqlDataAdapter(cmd);
				DataTable table = new DataTable(CREDITOR_TABLE);

				conn.Open();
				adp.Fill(table);
				conn.Close();

				return table;
			}
			catch (SqlException exp)
			{
				DataError.HandleSqlException(exp);
			}
			finally
			{
				if (conn.State == ConnectionState.Open)
				{
					try
					{
						conn.Close();
					}
					catch (Exception)
					{}
				}
			}
			return null;
		}

		/// <summary>
		/// Applies the same credit limit, overdue limit and per-document block status and message
		/// to each account in the array. The block fields come in four pairs: PO, GN, PI and CP.
		/// </summary>
		public override void SetCreditControl(
			string[] accNo, 
			decimal creditLimit, 
			decimal overdueLimit, 
            int POBlockStatus, 
            string POBlockMessage,
            int GNBlockStatus, 
            string GNBlockMessage,
            int PIBlockStatus,
            string PIBlockMessage,
            int CPBlockStatus,
            string CPBlockMessage)
		{
			if (accNo == null)
				throw new ArgumentNullException("accNo");

			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

			try
			{
                string sqlCommand = "UPDATE Creditor"
                              + "   SET CreditLimit = @CreditLimit, "
                              + "       OverdueLimit = @OverdueLimit, "
                              + "       POBlockStatus = @POBlockStatus, "
                              + "       POBlockMessage = @POBlockMessage, "
                              + "       GNBlockStatus = @GNBlockStatus, "
                              + "       GNBlockMessage = @GNBlockMessage, "
                              + "       PIBlockStatus = @PIBlockStatus, "
                              + "       PIBlockMessage = @PIBlockMessage, "
                              + "       CPBlockStatus = @CPBlockStatus, "
                              + "       CPBlockMessage = @CPBlockMessage"
                              + " WHERE AccNo = @AccNo";

				SqlCommand command = new SqlCommand(sqlCommand, conn);
				command.Parameters.AddWithValue("@CreditLimit", creditLimit);
				command.Parameters.AddWithValue("@OverdueLimit", overdueLimit);
                command.Parameters.AddWithValue("@POBlockStatus", POBlockStatus);
                command.Parameters.AddWithValue("@POBlockMessage", POBlockMessage);
                command.Parameters.AddWithValue("@GNBlockStatus", GNBlockStatus);
                command.Parameters.AddWithValue("@GNBlockMessage", GNBlockMessage);
                command.Parameters.AddWithValue("@PIBlockStatus", PIBlockStatus);
                command.Parameters.AddWithValue("@PIBlockMessage", PIBlockMessage);
                command.Parameters.AddWithValue("@CPBlockStatus", CPBlockStatus);
                command.Parameters.AddWithValue("@CPBlockMessage", CPBlockMessage);

				// @AccNo is added once with a fixed NVarChar(12) type, and only its Value changes
				// per account, so one command serves the whole loop. An empty array runs no
				// update.
				SqlParameter paramAccNo = command.Parameters.Add("@AccNo", SqlDbType.NVarChar, 12);

				conn.Open();
				for (int i=0; i<accNo.Length; i++)
				{
					paramAccNo.Value = accNo[i];
					// No transaction is opened, so each UPDATE takes effect on its own, and a
					// failure leaves the accounts before it already updated.
					command.ExecuteNonQuery();
				}
				conn.Close();
			}
			catch (SqlException exp)
			{
				DataError.HandleSqlException(exp);
			}
			finally
			{
				if (conn.State == ConnectionState.Open)
				{
					try
					{
						conn.Close();
					}
					catch (Exception)
					{}
				}
			}
		}

		/// <summary>
		/// Recomputes AgingDate on the account's AP invoices and debit notes. With agingOn "I" it
		/// becomes DocDate2, or DocDate when DocDate2 is null; any other value uses DueDate.
		/// </summary>
		public override void ResetAgingDate(string accNo, string agingOn)
		{
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

			try
			{
				SqlCommand cmdInv = new SqlCommand("UPDATE APInvoice SET AgingDate=" +
					(agingOn == "I" ? "IsNull(DocDate2, DocDate)" : "DueDate") +
					" WHERE CreditorCode=@AccNo", conn);
				SqlCommand cmdDN = new SqlCommand("UPDATE APDN SET AgingDate=" +
					(agingOn == "I" ? "IsNull(DocDate2, DocDate)" : "DueDate") +
					" WHERE CreditorCode=@AccNo", conn);

				cmdInv.Parameters.AddWithValue("@AccNo", accNo);
				cmdDN.Parameters.AddWithValue("@AccNo", accNo);

				conn.Open();
				// Both updates run on one connection without a transaction, invoices first.
				cmdInv.ExecuteNonQuery();
				cmdDN.ExecuteNonQuery();
				conn.Close();
			}
			catch (SqlException exp)
			{
				DataError.HandleSqlException(exp);
			}
			finally
			{
				if (conn.State == ConnectionState.Open)
				{
					try
					{
						conn.Close();
					}
					catch (Exception)
					{}
				}
			}
		}


		#endregion
	}
}
