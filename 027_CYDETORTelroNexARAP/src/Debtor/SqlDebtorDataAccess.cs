/*
 * Keeps a debtor's records in SQL Server, where each debtor spans rows in the GLMast, Debtor,
 * Branch and Contact tables keyed by AccNo. NewDebtor, GetDebtor, SaveDebtor and DeleteDebtor each
 * open a transaction from myDBSetting, move all four tables through one DataSet, and call the
 * entity's script methods at fixed points: before save, before delete, and after create, save or
 * delete. Lists, counts and credit-control updates instead open a plain SqlConnection, run one or
 * more commands, and close it in a finally block. SQL errors go through
 * DataError.HandleSqlException, and a method returns null, false or zero when that call returns
 * without throwing. DeleteDebtor relies on IsAccountInUse, HasBonusPointTrans and GetDebtor to
 * refuse accounts that are still referenced before it deletes anything.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Application;

using CYDETOR.TelroNex.ARAP.Debtor.Exceptions;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.ARAP.Debtor {
    // Summary:
    //     Debtor data access object
    internal class SqlDebtorDataAccess : DebtorDataAccess {

        /// <summary>
        /// Settings that every method starts from. Transactional methods call StartTransaction on
        /// it to get a separate DBSetting, and returned entities are bound back to this field so
        /// they stay usable after that transaction has ended.
        /// </summary>
        private DBSetting myDBSetting;

        /// <summary>
        /// Whole-table selects for the four tables a debtor spans. NewDebtor uses them for
        /// FillSchema, and SaveDebtor hands them to SqlCommandBuilder to produce insert, update and
        /// delete statements, so only their column layout matters here.
        /// </summary>
        private const string SAVEDEBTOR_SQL = "SELECT * FROM Debtor";
        private const string SAVEBRANCH_SQL = "SELECT * FROM Branch";
        private const string SAVEGLMAST_SQL = "SELECT * FROM GLMast";
        private const string SAVECONTACT_SQL = "SELECT * FROM Contact";

        /// <summary>
        /// Per-account loads used by GetDebtor. Each reads only the rows for one AccNo into its own
        /// table of a shared DataSet.
        /// </summary>
        private const string LOADDEBTOR_SQL = "SELECT * FROM Debtor WHERE AccNo=@AccNo";
        private const string LOADBRANCH_SQL = "SELECT * FROM Branch WHERE AccNo=@AccNo";
        private const string LOADGLMAST_SQL = "SELECT * FROM GLMast WHERE AccNo=@AccNo";
        private const string LOADCONTACT_SQL = "SELECT * FROM Contact WHERE AccNo=@AccNo";

        private const string DELETEDEBTOR_SQL = "DELETE FROM Debtor WHERE AccNo=@AccNo";
        private const string DELETEBRANCH_SQL = "DELETE FROM Branch WHERE AccNo=@AccNo";
        private const string DELETEGLMAST_SQL = "DELETE FROM GLMast WHERE AccNo=@AccNo";
        private const string DELETECONTACT_SQL = "DELETE FROM Contact WHERE AccNo=@AccNo";
        private const string DELETEMEMBER_SQL = "DELETE FROM Member WHERE DebtorCode=@AccNo";

        /// <summary>
        /// GetControlAccountData reads these results by column position (0 then 1), so the column
        /// order in this select must stay as it is.
        /// </summary>
        private const string GLMASTDATA_SQL = "SELECT CurrencyCode, ParentAccNo FROM GLMast WHERE AccNo=@AccNo";
        private const string ISGROUPCOMPANY_SQL = "SELECT IsGroupCompany FROM Debtor WHERE AccNo=@AccNo";

        /// <summary>
        /// Returns the GLMast rows that are the parent of at least one account whose SpecialAccType
        /// is 'SDC', with each parent's own ParentAccNo.
        /// </summary>
        private const string PARENTCONTROLACCOUNT_SQL = "SELECT AccNo, ParentAccNo FROM GLMast WHERE AccNo IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE SpecialAccType='SDC')";
        /// <summary>
        /// Counts point transactions of every member linked to the debtor. HasBonusPointTrans
        /// treats any count above zero as existing transactions.
        /// </summary>
        private const string BONUSPOINTTRANSCOUNT_SQL = "SELECT COUNT(*) FROM PointTrans JOIN Member ON PointTrans.MemberNo=Member.MemberNo WHERE Member.DebtorCode=@DebtorCode";

        /// <summary>
        /// A count above zero in either query marks the account as in use. DeleteDebtor runs the
        /// child count again inside its own transaction.
        /// </summary>
        private const string GLDTLCOUNT_SQL = "SELECT COUNT(*) FROM GLDTL WHERE AccNo=@AccNo";
        private const string CHILDCOUNT_SQL = "SELECT COUNT(*) FROM GLMast WHERE ParentAccNo=@AccNo";

        /// <summary>
        /// Only rows where the flag was never set (NULL) are counted; rows holding any stored
        /// value, true or false, are excluded.
        /// </summary>
        private const string UNKNOWNTAXREGISTEREDDEBTORCOUNT_SQL = @"SELECT COUNT(*) FROM Debtor WHERE IsTaxRegistered IS NULL";

        private SqlCommand CreateCommand(string sql, SqlConnection con, string accNo) {
            SqlCommand cmd = new SqlCommand(sql, con);
            cmd.Parameters.AddWithValue("@AccNo", accNo);
            return cmd;
        }

        /// <summary>
        /// Rejects a null setting up front, because every later method dereferences myDBSetting
        /// without checking it.
        /// </summary>
        public SqlDebtorDataAccess(DBSetting dbSetting) {
            if (dbSetting == null) {
                throw new ArgumentNullException("setting");
            }
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Create a new <see cref="TelroNex.ARAP.Debtor.DebtorEntity"/>.
        /// </summary>
        /// <returns>The new created <see cref="TelroNex.ARAP.Debtor.DebtorEntity"/>.</returns>
        /// <remarks>
        ///This method is same as the
        ///NewDebtorEntity()constructor. 
        ///It is provided in adherence with
        ///the factory method pattern.
        ///</remarks>
        public override DebtorEntity NewDebtor() {
            // The schema reads, UDF defaults, AddNewRecord and the OnNewDebtor script all run on
            // cn, so the script works inside the same transaction. Commit happens only after the
            // script returns.
            DBSetting cn = myDBSetting.StartTransaction();
            try {
                SqlCommand Cmd1 = cn.CreateCommand(SAVEGLMAST_SQL);
                SqlCommand Cmd2 = cn.CreateCommand(SAVEDEBTOR_SQL);
                SqlCommand Cmd3 = cn.CreateCommand(SAVEBRANCH_SQL);
                SqlCommand Cmd4 = cn.CreateCommand(SAVECONTACT_SQL);

                SqlDataAdapter factory1 = new SqlDataAdapter(Cmd1);
                SqlDataAdapter factory2 = new SqlDataAdapter(Cmd2);
                SqlDataAdapter factory3 = new SqlDataAdapter(Cmd3);
                SqlDataAdapter factory4 = new SqlDataAdapter(Cmd4);

                // The four tables get their source schema (columns and keys) but no rows. GLMast
                // is added first and Contact is added under a literal name.
                DataSet ds = new DataSet(DebtorDataAccess.DEBTOR_TABLE);
                factory1.FillSchema(ds, SchemaType.Source, DebtorDataAccess.GLMAST_TABLE);
                factory2.FillSchema(ds, SchemaType.Source, DebtorDataAccess.DEBTOR_TABLE);
                factory3.FillSchema(ds, SchemaType.Source, DebtorDataAccess.BRANCH_TABLE);
                factory4.FillSchema(ds, SchemaType.Source, "Contact");
                // UDF defaults are set on the Debtor table before AddConstraints and AddNewRecord,
                // so they are already in place when the new record is added.
                new UDFUtil(cn).SetDefaultValue(DebtorDataAccess.DEBTOR_TABLE, ds.Tables[DebtorDataAccess.DEBTOR_TABLE]);
                this.AddConstraints(ds);

                base.AddNewRecord(ds, cn);

                // The script receives an entity bound to cn. The entity that is returned wraps the
                // same DataSet but is bound to myDBSetting, because cn ends in the finally block.
                DebtorEntity debtor = new DebtorEntity(ds, cn);
                DebtorEventArgs eventArgs = new DebtorEventArgs(debtor, cn);
                debtor.ScriptObject.RunMethod("OnNewDebtor", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });

                cn.Commit();
                return new DebtorEntity(ds, myDBSetting);
            } catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            }
            finally {
                cn.EndTransaction();
            }
            return null;
        }

        /// <summary>
        /// Retrieves the extisting <see cref="DebtorEntity"/> by given account number.
        /// </summary>
        /// <param name="accNo">An existing <see cref="DebtorEntity"/> account number.</param>
        /// <returns>A <see cref="DebtorEntity"/> can be editable.</returns>
        /// <exception cref="ArgumentException">
        /// The value of the <paramref name="accNo"/> is a zero length string.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="accNo"/> is a null reference.
        /// </exception>
        /// <exception cref="DebtorRecordNotFoundException">
        /// <paramref name="accNo"/> is not exist.
        /// </exception>
        /// <exception cref="StandardApplicationException">
        /// A Microsoft SQL Server error has occurred.
        /// </exception>
        public override DebtorEntity GetDebtor(string accNo) {
            // Null or empty account numbers are rejected before any transaction is opened.
            if (accNo == null) throw new ArgumentNullException("accNo");
            if (accNo.Length == 0) throw new ArgumentException("accNo cannot be empty", "accNo");
            DBSetting cn = null;
            try {
                cn = myDBSetting.StartTransaction();
                SqlCommand Cmd1 = cn.CreateCommand(LOADGLMAST_SQL, new SqlParameter("@AccNo", accNo));
                SqlCommand Cmd2 = cn.CreateCommand(LOADDEBTOR_SQL, new SqlParameter("@AccNo", accNo));
                SqlCommand Cmd3 = cn.CreateCommand(LOADBRANCH_SQL, new SqlParameter("@AccNo", accNo));
                SqlCommand Cmd4 = cn.CreateCommand(LOADCONTACT_SQL, new SqlParameter("@AccNo", accNo));

                SqlDataAdapter factory1 = new SqlDataAdapter(Cmd1);
                SqlDataAdapter factory2 = new SqlDataAdapter(Cmd2);
                SqlDataAdapter factory3 = new SqlDataAdapter(Cmd3);
                SqlDataAdapter factory4 = new SqlDataAdapter(Cmd4);
                // AddWithKey makes each filled table carry the database's primary key, not just
                // its columns.
                factory1.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                factory2.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                factory3.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                factory4.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                DataSet ds = new DataSet(DebtorDataAccess.DEBTOR_TABLE);
                // Both row counts are checked only after all four fills. The Debtor check runs
                // first, so an AccNo with neither row reports the debtor-not-found message rather
                // than the GLMast one.
                int glMastRowCount = factory1.Fill(ds, DebtorDataAccess.GLMAST_TABLE);
                int debtorRowCount = factory2.Fill(ds, DebtorDataAccess.DEBTOR_TABLE);
                factory3.Fill(ds, DebtorDataAccess.BRANCH_TABLE);
                factory4.Fill(ds, "Contact");

                if (debtorRowCount == 0) {
                    throw new DebtorRecordNotFoundException(Localizer.GetString(DebtorString.DebtorRecordNotFound, accNo));
                }

                if (glMastRowCount == 0) {
                    throw new DebtorRecordNotFoundException(Localizer.GetString(DebtorString.GLMastRecordNotFound, accNo));
                }

                this.AddConstraints(ds);
                cn.Commit();
                return new DebtorEntity(ds, myDBSetting);
            } catch (Exception ex) {
                if (cn != null) cn.Rollback();

                if (ex is SqlException) {
                    DataError.HandleSqlException((SqlException)ex);
                } else {
                    throw ex;
                }
            }
            finally {
                if (cn != null) cn.EndTransaction();
            }
            return null;
        }

        /// <summary>
        /// Saves a <see cref="DebtorEntity"/> to persistent storage.
        /// </summary>
        /// <param name="aDebtor">A <see cref="DebtorEntity"/> to save.</param>
        /// <param name="userID">User ID who do the operation.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="aDebtor"/> is a null reference.
        /// </exception>
        /// <exception cref="DuplicateAccNoException">
        /// The <see cref="DebtorEntity.AccNo"/> of <paramref name="aDebtor"/> has already been taken or
        /// duplicate value in Microsoft SQL Server.
        /// </exception>
        /// <exception cref="DuplicateBranchCodeException">
        /// The <see cref="DebtorBranch.BranchCode"/> in <see cref="DebtorEntity.Branches"/>
        /// of <paramref name="aDebtor"/> has already been taken or
        /// duplicate value in Microsoft SQL Server.
        /// </exception>
        /// <exception cref="DuplicateContactNameException">
        /// The <see cref="DebtorContact.ContactName"/> in <see cref="DebtorEntity.Contacts"/>
        /// of <paramref name="aDebtor"/> has already been taken or
        /// duplicate value in Microsoft SQL Server.
        /// </exception>
        /// <exception cref="StandardApplicationException">
        /// A Microsoft SQL Server error has occurred.
        /// </exception>
        public override void SaveDebtor(DebtorEntity aDebtor, string userID) {
            // The save works on a copy of the entity's data, so a failure leaves the caller's rows
            // and row states as they were. The copy keeps the original row versions, so the
            // adapters can still tell inserts, updates and deletes apart.
            if (aDebtor == null) throw new ArgumentNullException("aDebtor");
            DataSet ds = aDebtor.Data.Copy();
            // Integrity checks and PreUpdate run on the copy before the transaction opens.
            base.CheckIntegrity(myDBSetting, ds);
            this.PreUpdate(ds, userID);

            DBSetting cn = myDBSetting.StartTransaction();
            // Holds the name of the table currently being written. The catch block reads it to map
            // a primary key violation to the right duplicate exception.
            string tableone = "";
            try {
                // BeforeSave sees the copy through cn. A non-empty ErrorMessage, or setting
                // myAbort, throws; the abort case throws with an empty message, and either way the
                // catch block rolls back.
                DebtorBeforeSaveEventArgs eventArgs = new DebtorBeforeSaveEventArgs(new DebtorEntity(ds, cn), cn);
                aDebtor.ScriptObject.RunMethod("BeforeSave", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
                if (eventArgs.ErrorMessage != null && eventArgs.ErrorMessage.Length > 0) {
                    throw new StandardApplicationException(eventArgs.ErrorMessage);
                }
                if (eventArgs.myAbort) {
                    throw new StandardApplicationException("");
                }

                // The audit log is posted inside the transaction, before any table is written.
                base.PostAuditLog(ds, cn);

                SqlCommand Cmd1 = cn.CreateCommand(SAVEGLMAST_SQL);
                SqlCommand Cmd2 = cn.CreateCommand(SAVEDEBTOR_SQL);
                SqlCommand Cmd3 = cn.CreateCommand(SAVEBRANCH_SQL);
                SqlCommand Cmd4 = cn.CreateCommand(SAVECONTACT_SQL);

                SqlDataAdapter factory1 = new SqlDataAdapter(Cmd1);
                SqlDataAdapter factory2 = new SqlDataAdapter(Cmd2);
                SqlDataAdapter factory3 = new SqlDataAdapter(Cmd3);
                SqlDataAdapter factory4 = new SqlDataAdapter(Cmd4);

                // Each builder attaches to its adapter and supplies the insert, update and delete
                // commands that Update uses, derived from the whole-table selects.
                SqlCommandBuilder builder1 = new SqlCommandBuilder(factory1);
                SqlCommandBuilder builder2 = new SqlCommandBuilder(factory2);
                SqlCommandBuilder builder3 = new SqlCommandBuilder(factory3);
                SqlCommandBuilder builder4 = new SqlCommandBuilder(factory4);

                // This is the rename path: the existing Debtor row is modified and its AccNo
                // differs from the original, compared without regard to case. For example "ab" to
                // "AC" takes this path, while "ab" to "AB" takes the normal path below.
                if (ds.Tables[DebtorDataAccess.DEBTOR_TABLE].Rows[0].RowState == DataRowState.Modified &&
                    string.Compare(ds.Tables[DebtorDataAccess.DEBTOR_TABLE].Rows[0]["AccNo"].ToString(),
                    ds.Tables[DebtorDataAccess.DEBTOR_TABLE].Rows[0]["AccNo", DataRowVersion.Original].ToString(), true) != 0) {

                    // A new GLMast row is inserted under the new AccNo, then the Debtor row is
                    // updated, then the old GLMast row is deleted. GLMast rows therefore exist for
                    // both the old and new AccNo while the Debtor update runs. The GLMast adapter
                    // is not used on this path, and an insert or delete that affects anything
                    // other than exactly one row throws AppException.
                    tableone = DebtorDataAccess.GLMAST_TABLE;
                    DataRow GLMastRow = ds.Tables[DebtorDataAccess.GLMAST_TABLE].Rows[0];
                    if (cn.ExecuteNonQuery("INSERT INTO GLMast(AccNo, ParentAccNo, Description, Desc2, AccType, SpecialAccType, CurrencyCode, CashFlowCategory) VALUES(?,?,?,?,?,?,?,?)",
                        GLMastRow["AccNo"],
                        GLMastRow[DebtorDataAccess.PARENTACCNO_COL],
                        GLMastRow[DebtorDataAccess.DESCRIPTION_COL],
                        GLMastRow["Desc2"],
                        GLMastRow[DebtorDataAccess.ACCTYPE_COL],
                        GLMastRow[DebtorDataAccess.SPECIALACCTYPE_COL],
                        GLMastRow["CurrencyCode"],
                        GLMastRow["CashFlowCategory"]) != 1) {
                        throw new AppException(Localizer.GetString(DebtorString.ErrorInsertingGLMastRecord));
                    }
                    tableone = DebtorDataAccess.DEBTOR_TABLE;
                    factory2.Update(ds, DebtorDataAccess.DEBTOR_TABLE);
                    tableone = DebtorDataAccess.GLMAST_TABLE;
                    if (cn.ExecuteNonQuery("DELETE FROM GLMast WHERE AccNo=?", GLMastRow["AccNo", DataRowVersion.Original]) != 1) {
                        throw new AppException(Localizer.GetString(DebtorString.ErrorDeletingGLMastRecord));
                    }
                } else {
                    // On the normal path GLMast is written before Debtor, in the same order as the
                    // rename path.
                    tableone = DebtorDataAccess.GLMAST_TABLE;
                    factory1.Update(ds, DebtorDataAccess.GLMAST_TABLE);
                    tableone = DebtorDataAccess.DEBTOR_TABLE;
                    factory2.Update(ds, DebtorDataAccess.DEBTOR_TABLE);
                }

                // Branches and contacts are written after the GLMast and Debtor rows on both
                // paths.
                tableone = DebtorDataAccess.BRANCH_TABLE;
                factory3.Update(ds, DebtorDataAccess.BRANCH_TABLE);
                tableone = "Contact";
                factory4.Update(ds, "Contact");

                // A bonus member is created only for a newly added debtor. The check reads
                // aDebtor's own table, whose row still has the Added state because AcceptChanges
                // on it runs only after commit. MemberNo and DebtorCode both take the AccNo.
                if (aDebtor.DebtorTable.Rows[0].RowState == System.Data.DataRowState.Added && aDebtor.HasBonusPoint) {
                    string sql = "INSERT INTO Member(MemberNo, MemberType, DebtorCode, CompanyName, Individual, " +
                    "Address1, Address2, Address3, Address4, DirectPhone, DirectFax, " +
                    "EmailAddress, OpeningPoints, IsActive, CreatedTime, CreatedUserID, " +
                    "LastModified, LastModifiedUserID) VALUES " +
                    "(@MemberNo, @MemberType, @DebtorCode, @CompanyName, 'T'," +
                    "@Address1, @Address2, @Address3, @Address4, @Phone, @Fax, " +
                    "@Email, @OpeningBonusPoint, 'T', @CreatedTime, @CreatedUserID, " +
                    "@LastModified, @LastModifiedUserID)";

                    SqlCommand objCmd = cn.CreateCommand(sql);
                    objCmd.Parameters.AddWithValue("@MemberNo", aDebtor.AccNo);
                    objCmd.Parameters.AddWithValue("@MemberType", "Default");
                    objCmd.Parameters.AddWithValue("@DebtorCode", aDebtor.AccNo);
                    objCmd.Parameters.AddWithValue("@CompanyName", aDebtor.CompanyName);
                    objCmd.Parameters.AddWithValue("@Address1", aDebtor.Address1);
                    objCmd.Parameters.AddWithValue("@Address2", aDebtor.Address2);
                    objCmd.Parameters.AddWithValue("@Address3", aDebtor.Address3);
                    objCmd.Parameters.AddWithValue("@Address4", aDebtor.Address4);
                    objCmd.Parameters.AddWithValue("@Phone", aDebtor.Phone1);
                    objCmd.Parameters.AddWithValue("@Fax", aDebtor.Fax1);
                    objCmd.Parameters.AddWithValue("@Email", aDebtor.EmailAddress);
                    objCmd.Parameters.AddWithValue("@OpeningBonusPoint", aDebtor.OpeningBonusPoint);
                    // CreatedTime and LastModified each call DateTime.Now separately, so the two
                    // stored values can differ slightly.
                    objCmd.Parameters.AddWithValue("@CreatedTime", System.DateTime.Now);
                    objCmd.Parameters.AddWithValue("@CreatedUserID", userID);
                    objCmd.Parameters.AddWithValue("@LastModified", System.DateTime.Now);
                    objCmd.Parameters.AddWithValue("@LastModifiedUserID", userID);
                    objCmd.ExecuteNonQuery();
                }

                // The caller's entity is updated only after the commit succeeds, so a rollback
                // never leaves it showing unsaved audit values.
                cn.Commit();

                // PreUpdate stamps the caller's data. The currency and the created and modified
                // columns are then copied from the saved copy so the entity matches what was
                // written. AcceptChanges clears row states so that the next save sends only new
                // edits.
                base.PreUpdate(aDebtor.Data, userID);
                DataRow drOld = aDebtor.DebtorTable.Rows[0];

                DataRow dr = ds.Tables[DebtorDataAccess.DEBTOR_TABLE].Rows[0];
                drOld["CurrencyCode"] = dr["CurrencyCode"];
                drOld[DebtorDataAccess.CREATEDTIMESTAMP_COL] = dr[DebtorDataAccess.CREATEDTIMESTAMP_COL];
                drOld[DebtorDataAccess.CREATEDUSERID_COL] = dr[DebtorDataAccess.CREATEDUSERID_COL];
                drOld[DebtorDataAccess.LASTMODIFIED_COL] = dr[DebtorDataAccess.LASTMODIFIED_COL];
                drOld[DebtorDataAccess.LASTMODIFIEDUSERID_COL] = dr[DebtorDataAccess.LASTMODIFIEDUSERID_COL];

                aDebtor.Data.AcceptChanges();

                // The saved event and the AfterSave script run after commit and use myDBSetting
                // rather than cn.
                DebtorDataAccess.OnDebtorSaved(new DebtorSavedEventArgs(myDBSetting, aDebtor.AccNo));
                DebtorEventArgs e = new DebtorEventArgs(aDebtor, myDBSetting);
                aDebtor.ScriptObject.RunMethod("AfterSave", new Type[] { e.GetType() }, new object[] { e });
            } catch (Exception ex) {
                // After rollback, a SqlException is passed to DataError. If that raises
                // PrimaryKeyException, tableone decides the result: Branch reports the first row
                // flagged HasErrors, Contact does the same, and any other table reports the debtor
                // AccNo. When no row is flagged, the original exception is rethrown.
                cn.Rollback();

                if (ex is SqlException) {
                    try {
                        DataError.HandleSqlException((SqlException)ex);
                    } catch (Exception rex) {
                        if (rex is PrimaryKeyException) {
                            if (tableone == DebtorDataAccess.BRANCH_TABLE) {
                                for (int i = 0; i < ds.Tables[DebtorDataAccess.BRANCH_TABLE].Rows.Count; i++) {
                                    if (ds.Tables[DebtorDataAccess.BRANCH_TABLE].Rows[i].HasErrors) {
                                        throw new DuplicateBranchCodeException(ds.Tables[DebtorDataAccess.BRANCH_TABLE].Rows[i][DebtorDataAccess.BRANCHCODE_COL].ToString());
                                    }
                                }
                            } else if (tableone == "Contact") {
                                for (int i = 0; i < ds.Tables["Contact"].Rows.Count; i++) {
                                    if (ds.Tables["Contact"].Rows[i].HasErrors) {
                                        throw new DuplicateContactNameException(ds.Tables["Contact"].Rows[i][DebtorDataAccess.CONTACTNAME_COL].ToString());
                                    }
                                }
                            } else {
                                throw new DuplicateAccNoException(aDebtor.AccNo);
                            }
                        }
                        throw rex;
                    }
                } else {
                    throw ex;
                }
            } finally {
                cn.EndTransaction();
            }
        }

        /// <summary>
        /// Delete an existing <see cref="DebtorEntity"/>.
        /// </summary>
        /// <param name="accNo">An existing <see cref="DebtorEntity"/> account number.</param>
        /// <exception cref="ArgumentException">
        /// The value of the <paramref name="accNo"/> is a zero length string.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="accNo"/> is a null reference.
        /// </exception>
        /// <exception cref="DebtorRecordNotFoundException">
        /// <paramref name="accNo"/> is not exist, so cann't be deleted.
        /// </exception>
        /// <exception cref="StandardApplicationException">
        /// A Microsoft SQL Server error has occurred.
        /// </exception>
        public override void DeleteDebtor(string accNo) {
            // Null or empty account numbers are rejected before any query runs.
            if (accNo == null) throw new ArgumentNullException("accNo");
            if (accNo.Length == 0) throw new ArgumentException("accNo cannot be empty", "accNo");

            // Runs on its own connection before the transaction opens. GL postings, child accounts
            // or rows in any AR or sales document table block the delete.
            if (IsAccountInUse(accNo)) {
                throw new AppException("Account in use, can't delete debtor.");
            }

            // Loads the debtor before the transaction opens, so a missing AccNo fails here with
            // DebtorRecordNotFoundException. This entity is the one the scripts receive.
            DebtorEntity debtor = this.GetDebtor(accNo);

            DBSetting cn = myDBSetting.StartTransaction();
            try {
                // The BeforeDelete script runs inside the transaction. An error message or abort
                // flag throws, and the catch block then rolls back.
                DebtorBeforeDeleteEventArgs eventArgs = new DebtorBeforeDeleteEventArgs(debtor, cn);
                debtor.ScriptObject.RunMethod("BeforeDelete", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
                if (eventArgs.ErrorMessage != null && eventArgs.ErrorMessage.Length > 0) {
                    throw new StandardApplicationException(eventArgs.ErrorMessage);
                }
                if (eventArgs.myAbort) {
                    throw new AppException();
                }

                // The search timeout from general settings applies to the child count and to all
                // six deletes.
                int timeout = GeneralSetting.GetOrCreate(cn).SearchCommandTimeout;

                // The child-account count is repeated here, inside the transaction, after the
                // script has had its turn.
                SqlCommand objCmd = cn.CreateCommand(CHILDCOUNT_SQL, new SqlParameter("@AccNo", accNo));
                objCmd.CommandTimeout = timeout;
                if (CYDETOR.Data.Convert.ToInt32(objCmd.ExecuteScalar()) > 0) {
                    throw new AppException("Has child accounts.");
                }

                // GL checks run in a fixed order: opening transactions, then opening balance, then
                // year-to-date or last-year balance. Each throws a localized message naming the
                // account, and balances are removed only after all three pass.
                GLHelper glHelper = GLHelper.Create(myDBSetting);
                if (glHelper.IsAccountHasOpeningTransactions(accNo)) {
                    throw new AppException(Localizer.GetString(DebtorString.UnableDeleteDebtorCodeContainPastARAPTransactions, accNo));
                }

                if (glHelper.HasValueInOBalance(accNo)) {
                    throw new AppException(Localizer.GetString(DebtorString.UnableDeleteDebtorCodeHasAmtInOB, accNo));
                }

                if (glHelper.HasValueInPBalance(accNo)) {
                    throw new AppException(Localizer.GetString(DebtorString.UnableDeleteDebtorCodeHasAmtInYearToDateBalOrLastYearBal, accNo));
                }

                glHelper.RemoveOBalanceAndPBalance(accNo);

                if (this.HasBonusPointTrans(accNo)) {
                    throw new AppException(Localizer.GetString(DebtorString.UnableDeleteDebtorCodeContainsBonusPointTransaction, accNo));
                }

                // The debtor is loaded a second time and its row is marked Deleted, so
                // PostAuditLog receives a data set that records a deletion.
                DebtorEntity oldDebtor = this.GetDebtor(accNo);
                oldDebtor.DebtorTable.Rows[0].Delete();
                PostAuditLog(oldDebtor.Data, cn);

                // This command gets @Date added after creation. It removes only IPHIST rows dated
                // before the fiscal year's actual data start date.
                SqlCommand Cmd1 = cn.CreateCommand("DELETE FROM IPHIST WHERE AccNo=@AccNo AND DocDate<@Date", new SqlParameter("@AccNo", accNo));
                SqlCommand Cmd2 = cn.CreateCommand(DELETECONTACT_SQL, new SqlParameter("@AccNo", accNo));
                SqlCommand Cmd3 = cn.CreateCommand(DELETEBRANCH_SQL, new SqlParameter("@AccNo", accNo));
                SqlCommand Cmd4 = cn.CreateCommand(DELETEDEBTOR_SQL, new SqlParameter("@AccNo", accNo));
                SqlCommand Cmd5 = cn.CreateCommand(DELETEGLMAST_SQL, new SqlParameter("@AccNo", accNo));
                SqlCommand Cmd6 = cn.CreateCommand(DELETEMEMBER_SQL, new SqlParameter("@AccNo", accNo));

                Cmd1.Parameters.AddWithValue("@Date", FiscalYear.GetOrCreate(cn).ActualDataStartDate);

                Cmd1.CommandTimeout = timeout;
                Cmd2.CommandTimeout = timeout;
                Cmd3.CommandTimeout = timeout;
                Cmd4.CommandTimeout = timeout;
                Cmd5.CommandTimeout = timeout;
                Cmd6.CommandTimeout = timeout;

                // Deletes run in this order: history, contacts, branches, members, debtor, and
                // GLMast last. Only the Debtor delete's row count is kept.
                Cmd1.ExecuteNonQuery();
                Cmd2.ExecuteNonQuery();
                Cmd3.ExecuteNonQuery();
                Cmd6.ExecuteNonQuery();
                int rows = Cmd4.ExecuteNonQuery();
                Cmd5.ExecuteNonQuery();
                cn.Commit();

                // The zero-row check comes after commit, so it reports that the debtor row was
                // already gone when the delete ran.
                if (rows == 0) {
                    throw new DebtorRecordNotFoundException(Localizer.GetString(DebtorString.DebtorRecordNotFound, accNo));
                }

                DebtorEventArgs e = new DebtorEventArgs(debtor, myDBSetting);
                debtor.ScriptObject.RunMethod("AfterDelete", new Type[] { e.GetType() }, new object[] { e });
            } catch (Exception ex) {
                cn.Rollback();

                if (ex is SqlException) {
                    DataError.HandleSqlException((SqlException)ex);
                } else {
                    throw ex;
                }
            } finally {
                cn.EndTransaction();
            }
        }

        /// <summary>
        /// Load whole <see cref="TelroNex.ARAP.Debtor.DebtorEntity"/> table.
        /// </summary>
        /// <returns>A <see cref="System.Data.DataTable"/> 
        /// contain the whole <see cref="TelroNex.ARAP.Debtor.DebtorEntity"/> table.</returns>
        /// <remarks>
        /// Only a few <see cref="TelroNex.ARAP.Debtor.DebtorEntity"/> fields loaded.
        /// </remarks>
        public override DataTable LoadDebtorData(string[] columns, SearchCriteria criteria) {
            // An empty column list returns null without touching the database.
            if (columns.Length == 0) {
                return null;
            }

            StringBuilder cmd = new StringBuilder();
            bool outstandingSelected = false;

            // "Outstanding" is not a table column and is computed afterwards. For example,
            // {"AccNo","CompanyName","Outstanding"} becomes "a.AccNo, a.CompanyName, " with
            // outstandingSelected set to true.
            for (int i = 0; i < columns.Length; i++) {
                if (columns[i] == "Outstanding") {
                    outstandingSelected = true;
                } else {
                    cmd.Append("a." + columns[i]);
                    cmd.Append(", ");
                }
            }
            // Drops the final ", ", leaving "a.AccNo, a.CompanyName" in that example.
            cmd.Remove(cmd.Length - 2, 2);

            // ParentAccNo is always added from GLMast, and the join keeps only debtors that have a
            // GLMast row.
            string sqlstr = "SELECT " + cmd.ToString() + ",ParentAccNo FROM Debtor a, GLMast b WHERE a.AccNo=b.AccNo";

            SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
            try {
                SqlCommand sqlCmd = new SqlCommand();
                sqlCmd.Connection = cn;

                string expr = "";
                string branchExpr = "";
                TextSearchType branchTextSearchType = 0;
                TextSearch addrSearch = null;

                if (criteria != null) {
                    for (int i = 0; i < criteria.Count; i++) {
                        // A TextSearch with prefix "c" and a non-zero Type is built as a filter on
                        // the Branch table instead. Its Type is zeroed while the rest of the
                        // criteria are built and restored afterwards, so the caller's criteria end
                        // unchanged. Only the last such search found is kept.
                        if (criteria[i] is TextSearch && ((TextSearch)criteria[i]).Prefix == "c" && ((TextSearch)criteria[i]).Type != 0) {
                            addrSearch = (TextSearch)criteria[i];
                            branchExpr = addrSearch.BuildSQL(sqlCmd);
                            branchTextSearchType = addrSearch.Type;
                            addrSearch.Type = 0;
                        }
                    }

                    // Criteria parameters are added to sqlCmd, which is why the same command
                    // object later receives the final text.
                    expr = criteria.BuildSQL(sqlCmd);
                    if (expr.Length > 0) {
                        sqlstr = sqlstr + " AND (" + expr + ")";
                    }

                    if (addrSearch != null) {
                        addrSearch.Type = branchTextSearchType;
                    }
                }

                // The current user's sales-agent filter is appended, which limits the list to the
                // agents that user may see.
                string agentWhere = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(sqlCmd);
                if (agentWhere.Length > 0) {
                    sqlstr = sqlstr + " AND " + agentWhere;
                }

                // The finished query becomes the derived table d. Only debtors that have at least
                // one Branch row matching the branch filter are kept.
                if (branchExpr.Length > 0) {
                    sqlstr = "SELECT d.* FROM (" + sqlstr + ") d WHERE d.AccNo IN (SELECT c.AccNo FROM Branch c WHERE " + branchExpr + ")";
                }

                sqlCmd.CommandText = sqlstr;

                SqlDataAdapter factory = new SqlDataAdapter(sqlCmd);
                factory.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                DataTable dt = new DataTable(DEBTOR_TABLE);

                // The connection is opened only for the fill and closed straight away. Outstanding
                // amounts are read after that through DebtorOutstanding.
                cn.Open();
                factory.Fill(dt);
                cn.Close();

                // Rows are matched by AccNo through Rows.Find. A null outstanding becomes 0, and
                // debtors without a match keep DBNull.
                if (outstandingSelected) {
                    DataTable dtOutstanding = DebtorOutstanding.GetOutstanding(myDBSetting);
                    dt.Columns.Add("Outstanding", typeof(decimal));
                    foreach (DataRow row in dt.Rows) {
                        DataRow foundRow = dtOutstanding.Rows.Find(row["AccNo"]);
                        if (foundRow != null) {
                            row["Outstanding"] = foundRow["Outstanding"] == DBNull.Value ? 0m : foundRow["Outstanding"];
                        }
                    }
                    // Marks the filled-in outstanding values as unchanged so the table holds no
                    // pending edits.
                    dt.AcceptChanges();
                }
                return dt;
            } catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            }
            finally {
                // Closes the connection on any exit path that left it open, and ignores errors
                // from Close.
                if (cn.State == ConnectionState.Open) {
                    try {
                        cn.Close();
                    } catch (Exception) {}
                }
            }
            return null;
        }

        /// <summary>
        /// Same column handling, criteria and outstanding merge as LoadDebtorData, but with no
        /// sales-agent filter and with extra conditions on tax registration and invoices.
        /// </summary>
        public override DataTable LoadUnknownTaxRegisteredDebtorData(string[] columns, SearchCriteria criteria, DateTime searchBadDebtDate) {
            if (columns.Length == 0) {
                return null;
            }

            StringBuilder cmd = new StringBuilder();
            bool outstandingSelected = false;

            for (int i = 0; i < columns.Length; i++) {
                if (columns[i] == "Outstanding") {
                    outstandingSelected = true;
                } else {
                    cmd.Append("a." + columns[i]);
                    cmd.Append(", ");
                }
            }
            cmd.Remove(cmd.Length - 2, 2);

            // Keeps debtors whose flag is NULL and who have a non-cancelled ARInvoice that passes
            // all of these tests. Its DocDate is no later than both the latest submitted
            // GSTProcessor ToDate and @SearchBadDebtDate. It is not recorded in ARAPBadDebt with
            // DocType "RI" and a non-zero BadDebtType. It has non-zero tax and outstanding. It has
            // a detail line whose tax type maps to IRAS code SR or DS.
            string sqlstr = "SELECT " + cmd.ToString() + ",ParentAccNo FROM Debtor a, GLMast b WHERE a.AccNo=b.AccNo AND IsTaxRegistered IS NULL";
            sqlstr += string.Format(" AND a.AccNo IN (Select Distinct DebtorCode From ARInvoice Where DocDate<=(Select Top 1 ToDate From GSTProcessor Where Submitted='T' Order By ToDate Desc) AND DocDate <= @SearchBadDebtDate AND Cancelled='F' " +
            "AND (DocKey NOT IN (Select DocKey From ARAPBadDebt Where DocType='{0}' AND Coalesce(BadDebtType, 0) <> 0) AND " +
            "(Tax != 0 AND Outstanding != 0 AND DocKey IN (Select d.DocKey From ARInvoiceDtl d Where TaxType IN (Select TaxType From TaxType Where IRASTaxCode IN ('SR', 'DS'))))))", //SR,DS
            "RI");

            SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
            try {
                SqlCommand sqlCmd = new SqlCommand();
                sqlCmd.Connection = cn;

                string expr = "";
                string branchExpr = "";
                TextSearchType branchTextSearchType = 0;
                TextSearch addrSearch = null;

                // Moves the date back six months. A month-end input stays at month-end: it steps
                // to the next day's month start, goes back six months, then back one day. The last
                // day of a 30-day month therefore gives the last day of a 31-day month, not its
                // 30th. Any other day simply uses AddMonths(-6).
                DateTime date = searchBadDebtDate.AddDays(1);
                if (date.Day == 1) {
                    date = searchBadDebtDate.AddDays(1);
                    date = date.AddMonths(-6);
                    searchBadDebtDate = date.AddDays(-1);
                } else {
                    searchBadDebtDate = searchBadDebtDate.AddMonths(-6);
                }

                // Added before the criteria are built, so it is the first parameter on the
                // command.
                sqlCmd.Parameters.AddWithValue("@SearchBadDebtDate", searchBadDebtDate);


                if (criteria != null) {
                    for (int i = 0; i < criteria.Count; i++) {
                        if (criteria[i] is TextSearch && ((TextSearch)criteria[i]).Prefix == "c" && ((TextSearch)criteria[i]).Type != 0) {
                            addrSearch = (TextSearch)criteria[i];
                            branchExpr = addrSearch.BuildSQL(sqlCmd);
                            branchTextSearchType = addrSearch.Type;
                            addrSearch.Type = 0;
                        }
                    }

                    expr = criteria.BuildSQL(sqlCmd);
                    if (expr.Length > 0) {
                        sqlstr = sqlstr + " AND (" + expr + ")";
                    }

                    if (addrSearch != null) {
                        addrSearch.Type = branchTextSearchType;
                    }
                }

                if (branchExpr.Length > 0) {
                    sqlstr = "SELECT d.* FROM (" + sqlstr + ") d WHERE d.AccNo IN (SELECT c.AccNo FROM Branch c WHERE " + branchExpr + ")";
                }

                sqlCmd.CommandText = sqlstr;

                SqlDataAdapter factory = new SqlDataAdapter(sqlCmd);
                factory.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                DataTable dt = new DataTable(DEBTOR_TABLE);

                cn.Open();
                factory.Fill(dt);
                cn.Close();

                if (outstandingSelected) {
                    DataTable dtOutstanding = DebtorOutstanding.GetOutstanding(myDBSetting);
                    dt.Columns.Add("Outstanding", typeof(decimal));
                    foreach (DataRow row in dt.Rows) {
                        DataRow foundRow = dtOutstanding.Rows.Find(row["AccNo"]);
                        if (foundRow != null) {
                            row["Outstanding"] = foundRow["Outstanding"] == DBNull.Value ? 0m : foundRow["Outstanding"];
                        }
                    }
                    dt.AcceptChanges();
                }
                return dt;
            } catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            } finally {
                if (cn.State == ConnectionState.Open) {
                    try {
                        cn.Close();
                    } catch (Exception) { }
                }
            }
            return null;
        }

        /// <summary>
        /// <para>CurrencyCode, ParentAccNo, IsGroupCompany</para>
        /// </summary>
        /// <exception cref="StandardApplicationException">
        /// A Microsoft SQL Server error has occurred.
        /// </exception>
        public override void GetControlAccountData(string accNo, ref string currencyCode, ref bool isGroupCompany, ref object parent) {
            // Fills the three ref arguments: the currency from GLMast, the raw ParentAccNo value
            // (which may be DBNull), and the group-company flag from Debtor.
            if (accNo == null) throw new ArgumentNullException("accNo");
            if (accNo.Length == 0) throw new ArgumentException("accNo cannot be empty", "accNo");

            DBSetting cn = myDBSetting.StartTransaction();
            try {
                SqlDataAdapter factory = new SqlDataAdapter(cn.CreateCommand(GLMASTDATA_SQL, new SqlParameter("@AccNo", accNo)));
                DataTable dt = new DataTable();
                // No GLMast row raises DebtorRecordNotFoundException. That exception is not a
                // SqlException, so it passes through to the caller.
                if (factory.Fill(dt) == 0) {
                    throw new DebtorRecordNotFoundException(Localizer.GetString(DebtorString.GLMastRecordNotFound, accNo));
                }
                currencyCode = dt.Rows[0][0].ToString();
                parent = dt.Rows[0][1];
                // A missing Debtor row makes ExecuteScalar return null, which is read as not a
                // group company. Otherwise the stored text is converted to a boolean.
                object obj = cn.CreateCommand(ISGROUPCOMPANY_SQL, new SqlParameter("@AccNo", accNo)).ExecuteScalar();
                if (obj == null) {
                    isGroupCompany = false;
                } else {
                    isGroupCompany = CYDETOR.Data.Convert.TextToBoolean(obj);
                }

                cn.Commit();
            } catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            }
            finally {
                cn.EndTransaction();
            }
        }

        /// <summary>
        /// Loads the parent control accounts on a plain connection. If DataError returns without
        /// throwing, the result is null.
        /// </summary>
        protected override DataTable GetParentControlAccount() {
            SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
            DataTable result = new DataTable(DebtorDataAccess.GLMAST_TABLE);
            try {
                SqlCommand objCmd = new SqlCommand(PARENTCONTROLACCOUNT_SQL, cn);
                SqlDataAdapter factory = new SqlDataAdapter(objCmd);
                factory.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                cn.Open();
                factory.Fill(result);
                cn.Close();
                return result;
            } catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            }
            finally {
                if (cn.State == ConnectionState.Open) {
                    try {
                        cn.Close();
                    } catch (Exception) {
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns true when the debtor's members have any point transactions. If a handled
        /// SqlException does not rethrow, the result is false.
        /// </summary>
        protected override bool HasBonusPointTrans(string accNo) {
            SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
            try {
                SqlCommand objCmd = new SqlCommand(BONUSPOINTTRANSCOUNT_SQL, cn);
                objCmd.Parameters.AddWithValue("@DebtorCode", accNo);
                cn.Open();
                int rows = CYDETOR.Data.Convert.ToInt32(objCmd.ExecuteScalar());
                cn.Close();
                return rows > 0;
            } catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            }
            finally {
                if (cn.State == ConnectionState.Open) {
                    try {
                        cn.Close();
                    } catch (Exception) {
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Checks in order: GLDTL postings, child GLMast accounts, then each document table by
        /// DebtorCode. It returns true at the first count above zero, and the finally block closes
        /// the connection on that early return.
        /// </summary>
        protected override bool IsAccountInUse(string accNo) {

            string[] tables = { "ARDeposit", "ARInvoice", "ARDN", "ARPayment", "ARCN", "ARRefund", "ARAPContra", "QT", "SO", "DO", "IV", "CS", "CN", "DN", "XS", "DR", "CSGN" };

            SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);

            try {
                SqlCommand glDtlCountCmd = CreateCommand(GLDTLCOUNT_SQL, cn, accNo);
                SqlCommand childCountCmd = CreateCommand(CHILDCOUNT_SQL, cn, accNo);

                cn.Open();

                if (CYDETOR.Data.Convert.ToInt32(glDtlCountCmd.ExecuteScalar()) > 0) {
                    return true;
                }
                if (CYDETOR.Data.Convert.ToInt32(childCountCmd.ExecuteScalar()) > 0) {
                    return true;
                }

                // The table name is joined into the SQL text from the fixed array above, while
                // AccNo stays a parameter.
                for (int i = 0; i < tables.Length; i++) {
                    if (CYDETOR.Data.Convert.ToInt32(CreateCommand("SELECT COUNT(*) FROM " + tables[i] + " WHERE DebtorCode=@AccNo", cn, accNo).ExecuteScalar()) > 0) {
                        return true;
                    }
                }
                cn.Close();
            } catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            }
            finally {
                if (cn.State == ConnectionState.Open) {
                    try {
                        cn.Close();
                    } catch (Exception) { }
                }
            }
            // False means no reference was found, or a SqlException was handled without rethrow.
            return false;
        }

        /// <summary>
        /// get all code and its company name.
        /// </summary>
        /// <returns>Debtor Table with AccNo and CompanyName</returns>
        public override DataTable GetAccNoAndCompanyNames() {
            // Reads every debtor's code and company name. The table has no key, because
            // MissingSchemaAction is left at its default.
            SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
            try {
                SqlDataAdapter factory = new SqlDataAdapter(new SqlCommand("SELECT AccNo,CompanyName FROM Debtor",cn));
                DataTable result = new DataTable(DebtorDataAccess.DEBTOR_TABLE);
                cn.Open();
                factory.Fill(result);
                cn.Close();
                return result;
            } catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            }
            finally {
                if (cn.State == ConnectionState.Open) {
                    try {
                        cn.Close();
                    } catch (Exception) { }
                }
            }
            return null;
        }

        public override void SetCreditControl(string[] accNo, decimal creditLimit, decimal overdueLimit,
            int QTBlockStatus, string QTBlockMessage, int SOBlockStatus, string SOBlockMessage, int DOBlockStatus, string DOBlockMessage, int IVBlockStatus, string IVBlockMessage, int CSBlockStatus, string CSBlockMessage) {
            // A null array throws. An empty array opens and closes the connection without running
            // any update.
            if (accNo == null) throw new ArgumentNullException("accNo");

            SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
            try {
				SqlCommand objCmd = new SqlCommand("UPDATE Debtor SET CreditLimit=@CreditLimit, OverdueLimit=@OverdueLimit, QTBlockStatus=@QTBlockStatus, QTBlockMessage=@QTBlockMessage, SOBlockStatus=@SOBlockStatus, SOBlockMessage=@SOBlockMessage, DOBlockStatus=@DOBlockStatus, DOBlockMessage=@DOBlockMessage, IVBlockStatus=@IVBlockStatus, IVBlockMessage=@IVBlockMessage, CSBlockStatus=@CSBlockStatus, CSBlockMessage=@CSBlockMessage WHERE AccNo=@AccNo", cn);
                objCmd.Parameters.AddWithValue("@CreditLimit", creditLimit);
                objCmd.Parameters.AddWithValue("@OverdueLimit", overdueLimit);
				objCmd.Parameters.AddWithValue("@QTBlockStatus", QTBlockStatus);
                objCmd.Parameters.AddWithValue("@QTBlockMessage", QTBlockMessage);
                objCmd.Parameters.AddWithValue("@SOBlockStatus", SOBlockStatus);
                objCmd.Parameters.AddWithValue("@SOBlockMessage", SOBlockMessage);
                objCmd.Parameters.AddWithValue("@DOBlockStatus", DOBlockStatus);
                objCmd.Parameters.AddWithValue("@DOBlockMessage", DOBlockMessage);
                objCmd.Parameters.AddWithValue("@IVBlockStatus", IVBlockStatus);
                objCmd.Parameters.AddWithValue("@IVBlockMessage", IVBlockMessage);
                objCmd.Parameters.AddWithValue("@CSBlockStatus", CSBlockStatus);
                objCmd.Parameters.AddWithValue("@CSBlockMessage", CSBlockMessage);
                // @AccNo is created once with a fixed type and size, and its value is swapped for
                // each account so one command serves the whole array.
                objCmd.Parameters.Add("@AccNo", System.Data.SqlDbType.NVarChar, 12);
                cn.Open();
                // Each account is updated separately with no transaction, so a failure partway
                // leaves the earlier accounts already changed.
                for (int i = 0; i < accNo.Length; i++) {
                    objCmd.Parameters["@AccNo"].Value = accNo[i];
                    objCmd.ExecuteNonQuery();
                }
                cn.Close();
            } catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            }
            finally {
                if (cn.State == ConnectionState.Open) {
                    try {
                        cn.Close();
                    } catch (Exception) { }
                }
            }
        }

        public override void ResetAgingDate(string accNo, string agingOn) {
            SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
            try {
                // agingOn "I" resets AgingDate to DocDate and any other value resets it to
                // DueDate, for all of the debtor's invoices and debit notes.
                SqlCommand invoiceAgingCmd = new SqlCommand("UPDATE ARInvoice SET AgingDate=" + (agingOn == "I" ? "DocDate" : "DueDate") + " WHERE DebtorCode=@AccNo", cn);
                SqlCommand debitNoteAgingCmd = new SqlCommand("UPDATE ARDN SET AgingDate=" + (agingOn == "I" ? "DocDate" : "DueDate") + " WHERE DebtorCode=@AccNo", cn);
                invoiceAgingCmd.Parameters.AddWithValue("@AccNo", accNo);
                debitNoteAgingCmd.Parameters.AddWithValue("@AccNo", accNo);
                cn.Open();
                invoiceAgingCmd.ExecuteNonQuery();
                debitNoteAgingCmd.ExecuteNonQuery();
                cn.Close();
            } catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            }
            finally {
                if (cn.State == ConnectionState.Open) {
                    try {
                        cn.Close();
                    } catch (Exception) { }
                }
            }
        }

        /// <summary>
        /// Returns 0 when a SqlException is handled without rethrow, as well as when no debtor
        /// matches.
        /// </summary>
        public override int GetUnknownTaxRegisteredDebtorCount() {
            int result = 0;
            SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
            try {
                SqlCommand cmd = new SqlCommand(UNKNOWNTAXREGISTEREDDEBTORCOUNT_SQL, cn);
                cn.Open();
                result = CYDETOR.Data.Convert.ToInt32(cmd.ExecuteScalar());
                cn.Close();
            } catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            }
            finally {
                if (cn.State == ConnectionState.Open) {
                    try {
                        cn.Close();
                    } catch (Exception) { }
                }
            }
            return result;
        }
    }
}
