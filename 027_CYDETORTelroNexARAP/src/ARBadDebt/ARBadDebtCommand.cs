/*
 * Reads and writes the accounts-receivable bad-debt records kept in ARAPBadDebt and
 * ARAPBadDebtRecovery for invoices (RI) and debit notes (RD), and finds the documents that qualify
 * for them. Create is the entry point: it returns the nested ARBadDebtSQL subclass for SQL Server,
 * then fills in the shared database, registry and user objects and caches the account numbers,
 * document number formats and flag read from GST settings. The public Load, Save and Delete
 * methods on the base class add defaulting and validation, then call protected virtual data
 * methods that only ARBadDebtSQL implements with SQL. Search criteria are loaded from a settings
 * file when the object is built and written back by SaveSetting, and the search methods take their
 * cutoff date and debtor filter from them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Text;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.GL.GSTSetting;
using CYDETOR.TelroNex.GL.JournalEntry;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.LicenseControl;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ARAP.ARBadDebt;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.ARBadDebt
{
	/// <summary>
	/// Base of the command pair. Its own virtual data methods return null or zero or do nothing, so
	/// an instance only does real work as the ARBadDebtSQL that Create builds. The constructor is
	/// internal, so code outside this assembly must go through Create.
	/// </summary>
	public class ARBadDebtCommand
	{
        /// <summary>
        /// Used for all non-transactional queries and as the source from which both
        /// RemoveJEWithARBadDebtRecovery overloads start their transactions; Create assigns it
        /// after the constructor has run.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// Search criteria shared by the search methods: SearchARDocDate is the document and
        /// payment cutoff, IsMoreThanSixMonth moves the document cutoff back, and DebtorFilter
        /// limits the debtors returned.
        /// </summary>
        protected ARBadDebtCriteria myCriteria;
        protected GeneralSetting myGeneralSetting;
        protected DBRegistry myDBReg;
        protected UserAuthentication myUserAuthentication;

        /// <summary>
        /// Kept from Create; ReloadARBadDebtSettings builds its own GSTSettingCommand instead of
        /// reusing this one.
        /// </summary>
        protected GSTSettingCommand myGSTSettingCommand;
        /// <summary>
        /// These GST-setting values are cached by Create and refreshed by ReloadARBadDebtSettings.
        /// They start as empty strings, so a failed read in Create leaves an empty value rather
        /// than null.
        /// </summary>
        protected string myBadDebtAccNo = "";
        protected string myBadDebtReliefAccNo = "";
        protected string myBadDebtRecoveryAccNo = "";
        protected string myBadDebtRecoverySalesAccNo = "";
        protected string myBadDebtReliefDocNoFormat = "";
        protected string myBadDebtRecoveryDocNoFormat = "";
        protected string myBadDebtDocNoFormat = "";
        /// <summary>
        /// Cached from the UseCancelledDocForBadDebt GST setting; it stays false if Create could
        /// not read it.
        /// </summary>
        protected bool myUseCancelledDocForBadDebt;
        /// <summary>
        /// Chooses, in both RemoveJEWithARBadDebtRecovery overloads, whether each linked journal
        /// entry is deleted (true) or cancelled under the login user (false). It defaults to false
        /// and is changed only through IsDeleteGSTDocument.
        /// </summary>
        private bool myIsDeleteGSTDocument;

        /// <summary>
        /// Restores the criteria that SaveSetting wrote under the same file name. Any exception
        /// from loading is swallowed, and both that case and a null result fall back to a new
        /// ARBadDebtCriteria, so Criteria is not null after construction.
        /// </summary>
        internal ARBadDebtCommand()
		{
            try
            {
                myCriteria = (ARBadDebtCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "ARBadDebtCriteria.setting");
            }
            catch (Exception) { }

            if (myCriteria == null)
                myCriteria = new ARBadDebtCriteria();
        }

        /// <summary>
        /// Only DBServerType.SQL yields an instance; for any other server type the work is handed
        /// to ThrowServerTypeNotSupportedException. The shared setting, registry and authentication
        /// objects are assigned before the GST reads, so they are set even when those reads fail.
        /// </summary>
        public static ARBadDebtCommand Create(DBSetting dbSetting)
		{
			ARBadDebtCommand result = null;

            if (dbSetting.ServerType == DBServerType.SQL)
                result = new ARBadDebtSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            result.myDBSetting = dbSetting;
            result.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
			result.myDBReg = DBRegistry.Create(dbSetting);
			result.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            // The GST reads run in order inside one try. If any call throws, the fields assigned
            // before it keep their values, the rest stay at their initial empty string or false,
            // and the exception is dropped so Create still returns the command.
            try
            {
                GSTSettingCommand gstSettingCommand = GSTSettingCommand.Create(dbSetting);
                result.myGSTSettingCommand = gstSettingCommand;
                result.myBadDebtReliefAccNo = gstSettingCommand.GetGSTSettingInString(GSTSettingName.ARBadDebtReliefAccNo);
                result.myBadDebtAccNo = gstSettingCommand.GetGSTSettingInString(GSTSettingName.ARBadDebtAccNo);
                result.myBadDebtRecoveryAccNo = gstSettingCommand.GetGSTSettingInString(GSTSettingName.ARBadDebtRecoveryAccNo);
                result.myBadDebtRecoverySalesAccNo = gstSettingCommand.GetGSTSettingInString(GSTSettingName.ARBadDebtRecoverySalesAccNo);
                result.myBadDebtReliefDocNoFormat = gstSettingCommand.GetGSTSettingInString(GSTSettingName.ARBadDebtReliefDocNoFormat);
                result.myBadDebtRecoveryDocNoFormat = gstSettingCommand.GetGSTSettingInString(GSTSettingName.ARBadDebtRecoveryDocNoFormat);
                result.myBadDebtDocNoFormat = gstSettingCommand.GetGSTSettingInString(GSTSettingName.ARBadDebtDocNoFormat);
                result.myUseCancelledDocForBadDebt = gstSettingCommand.GetGSTSettingInBoolean(GSTSettingName.UseCancelledDocForBadDebt);
            }
            catch (Exception) { }

            return result;
        }


        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        /// <summary>
        /// Replacing the criteria affects the next search at once, but the change is only written
        /// to the settings file when SaveSetting is called.
        /// </summary>
        public ARBadDebtCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }

        /// <summary>
        /// These setters change only the copy cached in this command; ReloadARBadDebtSettings
        /// overwrites all of them from the GST settings again.
        /// </summary>
        public string BadDebtAccNo
        {
            get { return myBadDebtAccNo; }
            set { myBadDebtAccNo = value; }
        }

        public string BadDebtReliefAccNo
        {
            get { return myBadDebtReliefAccNo; }
            set { myBadDebtReliefAccNo = value; }
        }

        public string BadDebtRecoveryAccNo
        {
            get { return myBadDebtRecoveryAccNo; }
            set { myBadDebtRecoveryAccNo = value; }
        }

        public string BadDebtRecoverySalesAccNo
        {
            get { return myBadDebtRecoverySalesAccNo; }
            set { myBadDebtRecoverySalesAccNo = value; }
        }

        public string BadDebtReliefDocNoFormat
        {
            get { return myBadDebtReliefDocNoFormat; }
            set { myBadDebtReliefDocNoFormat = value; }
        }

        public string BadDebtRecoveryDocNoFormat
        {
            get { return myBadDebtRecoveryDocNoFormat; }
            set { myBadDebtRecoveryDocNoFormat = value; }
        }

        public string BadDebtDocNoFormat
        {
            get { return myBadDebtDocNoFormat; }
            set { myBadDebtDocNoFormat = value; }
        }

        public bool UseCancelledDocForBadDebt
        {
            get { return myUseCancelledDocForBadDebt; }
            set { myUseCancelledDocForBadDebt = value; }
        }

        /// <summary>
        /// Shared general settings; both search methods take their command timeout from it.
        /// </summary>
        public GeneralSetting GeneralSetting
		{
			get {return myGeneralSetting;}
		}

		public DBRegistry DBReg
		{
			get {return myDBReg;}
		}

		/// <summary>
		/// Its LoginUserID is recorded when a recovery journal entry is cancelled instead of
		/// deleted.
		/// </summary>
		public UserAuthentication UserAuthentication
		{
			get {return myUserAuthentication;}
		}

        public bool IsDeleteGSTDocument
        {
            get { return myIsDeleteGSTDocument; }
            set { myIsDeleteGSTDocument = value; }
        }

        // The following method is for GST Settings -START-

        public string GSTRateDisplay(DBSetting dbSetting)
        {
            // Reads the GST rate through a registry created for the given dbSetting, not through
            // the cached myDBReg, and formats it with at most two decimals and no trailing zeros:
            // 7.00 gives "7" and 6.50 gives "6.5". Any failure in the read or the format is
            // swallowed and the empty string is returned.
            string result = "";
            decimal gstRate = default(decimal);
            try
            {
                gstRate = DBRegistry.Create(dbSetting).GetDecimal(new GSTRate());
                result = gstRate.ToString("0.##");
            }
            catch
            {
            }

            return result;
        }

        // The following method is for GST Settings -END-




        public ARBadDebtEntity LoadARBadDebt(string docNo, string docType)
        {
            // The document number is resolved first; when GetDocKey finds no row it gives 0, and
            // the load below then builds a blank record for key 0.
            return LoadARBadDebt(GetDocKey(docNo, docType), docType);
        }

        /// <summary>
        /// With ARBadDebtSQL the returned entity's table has at least one row. When ARAPBadDebt
        /// holds no record for the key and type, a new unsaved row is added with every
        /// journal-entry and credit-note link null and BadDebtType None, so the entity can be
        /// filled in and stored through SaveARBadDebt as a new record.
        /// </summary>
        public ARBadDebtEntity LoadARBadDebt(long docKey, string docType)
        {
            DataTable dt = LoadARBadDebtData(docKey, docType);
            if (dt.Rows.Count == 0)
            {
                DataRow newRow = dt.NewRow();
                newRow["DocKey"] = docKey;
                newRow["DocType"] = docType;
                newRow["JEDocKey"] = DBNull.Value;
                newRow["JEDocDate"] = DBNull.Value;
                newRow["BDCNDocKey"] = DBNull.Value;
                newRow["BDCNDocDate"] = DBNull.Value;

                newRow["BDWithBDRCNDocKey"] = DBNull.Value;
                newRow["BDWithBDRCNDocDate"] = DBNull.Value;
                newRow["BadDebtType"] = ARBadDebtType.None;
                dt.Rows.Add(newRow);
            }
            return new ARBadDebtEntity(this, dt);
        }

        /// <summary>
        /// Passes the caller's dbSetting through, so the save runs on whatever connection or
        /// transaction that setting carries.
        /// </summary>
        public void SaveARBadDebt(DataTable dataTable, DBSetting dbSetting)
        {
            SaveARBadDebtData(dataTable, dbSetting);
        }

        /// <summary>
        /// Deletes through myDBSetting, so unlike SaveARBadDebt it does not take part in a
        /// transaction the caller holds.
        /// </summary>
        public void DeleteARBadDebt(long docKey, string docType)
        {
            DeleteARBadDebtData(docKey, docType);
        }

        /// <summary>
        /// The document number is turned into a key first; an unknown number gives key 0, which
        /// then goes through the existence check in the other overload.
        /// </summary>
        public ARBadDebtRecoveryEntity LoadARBadDebtRecovery(string docNo, string docType, long paymentDocKey, string paymentDocType)
        {
            return LoadARBadDebtRecovery(GetDocKey(docNo, docType), docType, paymentDocKey, paymentDocType);
        }

        /// <summary>
        /// Before loading, checks that the parent document exists: "RI" is looked up in ARInvoice
        /// and every other type in ARDN, and a missing document throws ArgumentException with a
        /// localized message. Then, as in LoadARBadDebt, a missing recovery record is replaced by a
        /// new unsaved row keyed on the document and payment, with its journal-entry keys and date
        /// null.
        /// </summary>
        public ARBadDebtRecoveryEntity LoadARBadDebtRecovery(long docKey, string docType, long paymentDocKey, string paymentDocType)
        {
            if (docType == "RI")
            {
                // The scalar is unboxed straight to int, which matches the int type that COUNT(*)
                // returns from SQL Server.
                if ((int)myDBSetting.ExecuteScalar("Select Count(*) From ARInvoice Where DocKey=?", docKey) == 0)
                    throw new ArgumentException(Localizer.GetString(ARBadDebtStringId.ErrorMessage_CannotFindARInvoice));
            }
            else
            {
                if ((int)myDBSetting.ExecuteScalar("Select Count(*) From ARDN Where DocKey=?", docKey) == 0)
                    throw new ArgumentException(Localizer.GetString(ARBadDebtStringId.ErrorMessage_CannotFindARDebitNote));
            }


            DataTable dt = LoadARBadDebtRecoveryData(docKey, docType, paymentDocKey, paymentDocType);
            if (dt.Rows.Count == 0)
            {
                DataRow newRow = dt.NewRow();
                newRow["DocKey"] = docKey;
                newRow["DocType"] = docType;
                newRow["PaymentDocKey"] = paymentDocKey;
                newRow["PaymentDocType"] = paymentDocType;
                newRow["JEDocKey"] = DBNull.Value;
                newRow["JEDRDtlKey"] = DBNull.Value;
                newRow["JECRDtlKey"] = DBNull.Value;
                newRow["JEDocDate"] = DBNull.Value;

                dt.Rows.Add(newRow);
            }
            return new ARBadDebtRecoveryEntity(this, dt);
        }

        /// <summary>
        /// Like SaveARBadDebt, this saves through the DBSetting the caller passes.
        /// </summary>
        public void SaveARBadDebtRecovery(DataTable dataTable, DBSetting dbSetting)
        {
            SaveARBadDebtRecoveryData(dataTable, dbSetting);
        }

        /// <summary>
        /// Removes only the ARAPBadDebtRecovery row for this document and payment pair, through
        /// myDBSetting; the journal entry it points to is left in place and is handled by
        /// RemoveJEWithARBadDebtRecovery.
        /// </summary>
        public void DeleteARBadDebtRecovery(long docKey, string docType, long paymentDocKey, string paymentDocType)
        {
            DeleteARBadDebtRecoveryData(docKey, docType, paymentDocKey, paymentDocType, myDBSetting);

        }

        /// <summary>
        /// Deletes or cancels, depending on IsDeleteGSTDocument, the journal entry of every
        /// recovery record tied to one payment document, all inside one transaction. The recovery
        /// rows themselves are not removed here. They are read through myDBSetting, while the
        /// journal-entry changes go through the transaction's DBSetting.
        /// </summary>
        public void RemoveJEWithARBadDebtRecovery(long paymentDocKey, string paymentDocType)
        {
            // The transaction counter is switched off around the work and switched back on in
            // finally, so it is restored even when the loop or the commit throws.
            TransactionControl.DisableTransactionCounter();
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                DataTable dtARBadDebtRecovery = LoadARBadDebtRecoveryData(paymentDocKey, paymentDocType);
                foreach (DataRow dr in dtARBadDebtRecovery.Rows)
                {
                    // A DBConcurrencyException on one entry is ignored, so the remaining entries
                    // are still processed and the transaction can still commit.
                    try
                    {
                        if (myIsDeleteGSTDocument)
                            JournalEntryCommand.Create(dbSetting).Delete(Convert.ToInt64(dr["JEDocKey"]));
                        else
                            JournalEntryCommand.Create(dbSetting).CancelDocument(Convert.ToInt64(dr["JEDocKey"]), myUserAuthentication.LoginUserID);

                    }
                    catch (DBConcurrencyException) { }
                }
                // Commit runs only after every recovery row has been handled; a SqlException along
                // the way skips it and goes to DataError.HandleSqlException.
                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
                TransactionControl.EnableTransactionCounter();
            }
        }

        /// <summary>
        /// Same steps as the payment-only overload, narrowed to one document and payment pair, so
        /// only the journal entries of that one recovery record are deleted or cancelled.
        /// </summary>
        public void RemoveJEWithARBadDebtRecovery(long docKey, string docType, long paymentDocKey, string paymentDocType)
        {
            TransactionControl.DisableTransactionCounter();
            DBSetting dbSetting = myDBSetting.StartTransaction();

            try
            {
                DataTable dtARBadDebtRecovery = LoadARBadDebtRecoveryData(docKey, docType, paymentDocKey, paymentDocType);
                foreach (DataRow dr in dtARBadDebtRecovery.Rows)
                {
                    try
                    {
                        if (myIsDeleteGSTDocument)
                            JournalEntryCommand.Create(dbSetting).Delete(Convert.ToInt64(dr["JEDocKey"]));
                        else
                            JournalEntryCommand.Create(dbSetting).CancelDocument(Convert.ToInt64(dr["JEDocKey"]), myUserAuthentication.LoginUserID);
                    }
                    catch (DBConcurrencyException) { }
                }
                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
                TransactionControl.EnableTransactionCounter();
            }
        }

        /// <summary>
        /// Writes the current criteria to the same settings file the constructor reads, so the next
        /// command built restores them.
        /// </summary>
        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "ARBadDebtCriteria.setting");
        }

        /// <summary>
        /// Re-reads the cached GST values through a fresh GSTSettingCommand on myDBSetting. Unlike
        /// Create, nothing is caught here: a failed read propagates to the caller and leaves the
        /// fields after it at their old values.
        /// </summary>
        public void ReloadARBadDebtSettings()
        {
            GSTSettingCommand gstSettingCommand = GSTSettingCommand.Create(myDBSetting);
            myBadDebtReliefAccNo = gstSettingCommand.GetGSTSettingInString(GSTSettingName.ARBadDebtReliefAccNo);
            myBadDebtAccNo = gstSettingCommand.GetGSTSettingInString(GSTSettingName.ARBadDebtAccNo);
            myBadDebtRecoveryAccNo = gstSettingCommand.GetGSTSettingInString(GSTSettingName.ARBadDebtRecoveryAccNo);
            myBadDebtRecoverySalesAccNo = gstSettingCommand.GetGSTSettingInString(GSTSettingName.ARBadDebtRecoverySalesAccNo);
            myBadDebtReliefDocNoFormat = gstSettingCommand.GetGSTSettingInString(GSTSettingName.ARBadDebtReliefDocNoFormat);
            myBadDebtRecoveryDocNoFormat = gstSettingCommand.GetGSTSettingInString(GSTSettingName.ARBadDebtRecoveryDocNoFormat);
            myBadDebtDocNoFormat = gstSettingCommand.GetGSTSettingInString(GSTSettingName.ARBadDebtDocNoFormat);
            myUseCancelledDocForBadDebt = gstSettingCommand.GetGSTSettingInBoolean(GSTSettingName.UseCancelledDocForBadDebt);
        }

        /// <summary>
        /// The virtual data methods from here on are base defaults that return null or zero or do
        /// nothing; ARBadDebtSQL overrides every one of them, and a call that reaches a base
        /// version gets these empty results.
        /// </summary>
        public virtual DataSet LoadOutstandingARDocumentWithTax(bool mergeData)
        {
            return null;
        }

        public virtual DataSet LoadOutstandingARBadDebtRecovery(DateTime fromDate, DateTime toDate)
        {
            return null;
        }

        public virtual DataRow LoadARDocumentWithTax(long docKey, string docType, bool isOutstanding, DBSetting dbSetting)
        {
            return null;
        }

        public virtual DataRow LoadDebtorData(string debtorCode, DBSetting dbSetting)
        {
            return null;
        }

        public virtual decimal LoadARDocumentWithTaxAfterTaxableAmount(long docKey, string docType, DBSetting dbSetting)
        {
            return decimal.Zero;
        }

        public virtual DataTable LoadARBadDebtData()
        {
            return null;
        }

        protected virtual DataTable LoadARBadDebtData(long docKey, string docType)
        {
            return null;
        }

        public virtual DataTable LoadARBadDebtRecoveryData()
        {
            return null;
        }

        public virtual DataTable LoadARBadDebtRecoveryData(DateTime fromDate, DateTime toDate)
        {
            return null;
        }

        protected virtual DataTable LoadARBadDebtRecoveryData(long paymentDocKey, string paymentDocType)
        {
            return null;
        }

        protected virtual DataTable LoadARBadDebtRecoveryData(long docKey, string docType, long paymentDocKey, string paymentDocType)
        {
            return null;
        }

        protected virtual void SaveARBadDebtData(DataTable dt, DBSetting dbSetting)
        {

        }

        protected virtual void DeleteARBadDebtData(long docKey, string docType)
        {
        }

        protected virtual void SaveARBadDebtRecoveryData(DataTable dt, DBSetting dbSetting)
        {

        }

        protected virtual void DeleteARBadDebtRecoveryData(long docKey, string docType, long paymentDocKey, string paymentDocType, DBSetting dbSetting)
        {
        }

        /// <summary>
        /// The base default of 0 is the same value the SQL override returns for a document number
        /// it cannot find.
        /// </summary>
        protected virtual long GetDocKey(string docNo, string docType)
        {
            return 0;
        }

        #region ARBadDebtSQL
        /// <summary>
        /// SQL Server implementation of every data method. Being nested, it reads the outer class's
        /// protected fields directly, and Create assigns those only after construction, so its
        /// methods are meant to run after Create returns.
        /// </summary>
        public class ARBadDebtSQL : ARBadDebtCommand
        {
            /// <summary>
            /// Turns the criteria's debtor filter into a WHERE fragment, handing cmd to BuildSQL
            /// along with it. An empty result means no debtor restriction, which the caller checks
            /// before prefixing AND.
            /// </summary>
            private string GetDebtorWhereSql(SqlCommand cmd)
            {
                SearchCriteria searchCriteria = new SearchCriteria();

                searchCriteria.AddFilter(myCriteria.DebtorFilter);
                

                return searchCriteria.BuildSQL(cmd);
            }

            /// <summary>
            /// Joins the list items with a comma and a space: 5, 9 and 12 give "5, 9, 12", one item
            /// gives just that item, and an empty list gives the empty string. Used to build the
            /// key lists for the LIST() parameters.
            /// </summary>
            private string ArrayToString(ArrayList list)
            {
                StringBuilder b = new StringBuilder();

                for (int i = 0; i < list.Count; i++)
                {
                    b.Append(list[i]);
                    if (i != list.Count - 1)
                    {
                        b.Append(", ");
                    }
                }
                return b.ToString();
            }

            /// <summary>
            /// Finds invoices and debit notes for bad-debt handling. With mergeData it fills a
            /// single "Document" table; otherwise it fills four: "None" for qualifying documents
            /// with no bad-debt entry, and "BDR", "BD" and "BDWithBDR" for documents whose
            /// ARAPBadDebt type matches. Each table is keyed on DocKey. A SqlException is handed to
            /// DataError, and the dataset is returned either way.
            /// </summary>
            public override DataSet LoadOutstandingARDocumentWithTax(bool mergeData)
            {
                SqlConnection cnSearchAR = new SqlConnection(myDBSetting.ConnectionString);
                SqlCommand cmdSearchAR = new SqlCommand();
                DataSet dataset = new DataSet();

                cmdSearchAR.Connection = cnSearchAR;

                // Documents are cut off at goBackDate, while payments are counted up to the
                // unchanged SearchARDocDate. With IsMoreThanSixMonth set, goBackDate moves six
                // months earlier.
                DateTime goBackDate = myCriteria.SearchARDocDate;
                if (myCriteria.IsMoreThanSixMonth)
                {
                    // A month-end search date stays at month-end: its next day is the 1st, so the
                    // code steps forward a day, back six months and back a day. For day 30 of a
                    // 30-day month this gives the last day of the month six months earlier, which
                    // may be day 31, where AddMonths(-6) alone would stop at day 30. Any other
                    // date, such as day 15, becomes day 15 six months earlier.
                    DateTime afterMonthDate = goBackDate.AddDays(1);
                    if (afterMonthDate.Day == 1)
                    {
                        afterMonthDate = goBackDate.AddDays(1);
                        afterMonthDate = afterMonthDate.AddMonths(-6);
                        goBackDate = afterMonthDate.AddDays(-1);
                    }
                    else
                    {
                        goBackDate = goBackDate.AddMonths(-6);
                    }
                }

                // Built against cmdSearchAR, the command that runs every query below, so whatever
                // the filter attaches to it applies to all fills.
                string debtorFilter = GetDebtorWhereSql(cmdSearchAR);
                string whereSql = String.Empty;
                if (debtorFilter.Length != 0)
                    debtorFilter = " AND " + debtorFilter;

                // Shared SELECT template: {0} is the Doc union with its payment join and {1} the
                // per-query condition. Outstanding is NetTotal minus knock-offs up to
                // @SearchDate2, Status is the ARAPBadDebt type, and BadDebtRecovery is 'T' when a
                // recovery row matches a payment, credit-note or contra knock-off of the document
                // and its journal entry is not cancelled. Only non-cancelled documents dated on or
                // before @SearchDate are returned.
                string sql = @"Select Doc.*, (Doc.NetTotal - COALESCE(Payment.PaymentAmt, 0)) AS Outstanding, Debtor.CompanyName, (Select BadDebtType from ARAPBadDebt d Where d.DocKey=Doc.DocKey) AS Status, CASE WHEN (select Count(r.DocKey) from ARAPBadDebtRecovery r Inner Join (Select DocKey, KnockOffDocKey From ARPaymentKnockOff Union All Select DocKey, KnockOffDocKey From ARCNKnockOff Union All Select DocKey, KnockOffDocKey From ARContraKnockOff) k On r.PaymentDocKey = k.DocKey AND r.DocKey = k.KnockOffDocKey Inner Join JE On r.JEDocKey = JE.DocKey Where r.DocKey=Doc.DocKey AND JE.Cancelled = 'F')>0 THEN 'T' ELSE 'F' END AS BadDebtRecovery, (Select JEDocKey from ARAPBadDebt d Where d.DocKey=Doc.DocKey) AS JEDocKey From {0} Left Outer Join Debtor ON Doc.DebtorCode=Debtor.AccNo Where DocDate <= @SearchDate AND Cancelled='F' AND ({1})" + debtorFilter;

                // Sums payment, credit-note and contra knock-offs per document, matched on both
                // DocKey and the RI or RD type so an invoice and a debit note with the same key
                // are kept apart. Only knock-offs with GainLossDate up to @SearchDate2 count; a
                // document with none gets no Payment row, and COALESCE treats its paid amount as
                // 0.
                string paymentJoin = string.Format(" Left Outer Join (Select a.DocKey, a.DocType, Sum(COALESCE(b.Amount, 0)) AS PaymentAmt From (Select DocKey, '{0}' AS DocType From ARInvoice UNION ALL Select DocKey,'{1}' AS DocType From ARDN)a Left Outer Join (Select KnockOffDocKey, KnockOffDocType, Amount, GainLossDate From ARPaymentKnockOff UNION ALL Select KnockOffDocKey, KnockOffDocType, Amount, GainLossDate From ARCNKnockOff UNION ALL Select KnockOffDocKey, KnockOffDocType, Amount, GainLossDate From ARContraKnockOff)b On a.DocKey = b.KnockOffDocKey AND a.DocType = b.KnockOffDocType Where GainLossDate <= @SearchDate2 Group By a.DocKey, a.DocType)Payment On Doc.DocKey=Payment.DocKey AND Doc.DocType=Payment.DocType", ("RI"), ("RD"));

                // Tags ARInvoice rows "RI" and ARDN rows "RD" and selects the same columns from
                // both, so one template serves both document types.
                string docUnionSql = string.Format(@"(Select DocKey, '{0}' AS DocType, DocNo, DocDate, DueDate, Description, SalesAgent, CurrencyCode, Total, LocalTotal, Tax, LocalTax, NetTotal, LocalNetTotal, PaymentAmt, LocalPaymentAmt, DebtorCode, Cancelled From ARInvoice UNION ALL Select DocKey, '{1}' AS DocType, DocNo, DocDate, DueDate, Description, SalesAgent, CurrencyCode, Total, LocalTotal, Tax, LocalTax, NetTotal, LocalNetTotal, PaymentAmt, LocalPaymentAmt, DebtorCode, Cancelled From ARDN)Doc{2} ", ("RI"), ("RD"), paymentJoin);

                // Applies to every fill below, since all of them reuse this command.
                cmdSearchAR.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                try
                {
                    // The _Temp indexes are dropped if already present, created fresh for the
                    // queries below, and dropped again in finally. These statements run through
                    // myDBSetting, not the search connection, and change the indexes of the shared
                    // tables for the duration of the search.
                    myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[ARAPBadDebt]') and name = N'IX_ARAPBadDebt_DocKey_Temp') DROP INDEX IX_ARAPBadDebt_DocKey_Temp ON dbo.ARAPBadDebt");
                    myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[ARAPBadDebt]') and name = N'IX_ARAPBadDebt_DocKey_DocType_Temp') DROP INDEX IX_ARAPBadDebt_DocKey_DocType_Temp ON dbo.ARAPBadDebt");
                    myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[Debtor]') and name = N'IX_Debtor_AccNo_IsTaxRegistered_Temp') DROP INDEX IX_Debtor_AccNo_IsTaxRegistered_Temp ON dbo.Debtor");
                    myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[JE]') and name = N'IX_JE_Cancelled_DocKey_Temp') DROP INDEX IX_JE_Cancelled_DocKey_Temp ON dbo.JE");
                    myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[ARDN]') and name = N'IX_ARDN_BadDebtInfo_Temp') DROP INDEX IX_ARDN_BadDebtInfo_Temp ON dbo.ARDN");
                    myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[ARDNDTL]') and name = N'IX_ARDNDTL_DocKey_TaxType_Temp') DROP INDEX IX_ARDNDTL_DocKey_TaxType_Temp ON dbo.ARDNDTL");
                    myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[ARInvoice]') and name = N'IX_ARInvoice_BadDebtInfo_Temp') DROP INDEX IX_ARInvoice_BadDebtInfo_Temp ON dbo.ARInvoice");
                    myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[ARInvoiceDTL]') and name = N'IX_ARInvoiceDTL_DocKey_TaxType_Temp') DROP INDEX IX_ARInvoiceDTL_DocKey_TaxType_Temp ON dbo.ARInvoiceDTL");
                    myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[ARCNKnockOff]') and name = N'IX_ARCNKnockOff_BadDebtInfo_Temp') DROP INDEX IX_ARCNKnockOff_BadDebtInfo_Temp ON dbo.ARCNKnockOff");
                    myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[ARPaymentKnockOff]') and name = N'IX_ARPaymentKnockOff_BadDebtInfo_Temp') DROP INDEX IX_ARPaymentKnockOff_BadDebtInfo_Temp ON dbo.ARPaymentKnockOff");

                    // Each index covers the columns the queries filter and join on, such as DocKey
                    // with BadDebtType for the Status subquery and Cancelled with DocKey for the
                    // journal-entry check.
                    myDBSetting.ExecuteNonQuery("CREATE NONCLUSTERED INDEX [IX_ARAPBadDebt_DocKey_Temp] ON [dbo].[ARAPBadDebt]([DocKey] ASC) INCLUDE ([BadDebtType]) ON [PRIMARY]");
                    myDBSetting.ExecuteNonQuery("CREATE NONCLUSTERED INDEX [IX_ARAPBadDebt_DocKey_DocType_Temp] ON [dbo].[ARAPBadDebt]([DocKey] ASC,[DocType] ASC) INCLUDE ([JEDocKey],[BadDebtType]) ON [PRIMARY]");
                    myDBSetting.ExecuteNonQuery("CREATE NONCLUSTERED INDEX [IX_Debtor_AccNo_IsTaxRegistered_Temp] ON [dbo].[Debtor]([AccNo] ASC,[IsTaxRegistered] ASC) INCLUDE ([CompanyName]) ON [PRIMARY]");
                    myDBSetting.ExecuteNonQuery("CREATE NONCLUSTERED INDEX [IX_JE_Cancelled_DocKey_Temp] ON [dbo].[JE]([Cancelled] ASC,[DocKey] ASC) ON [PRIMARY]");
                    myDBSetting.ExecuteNonQuery("CREATE NONCLUSTERED INDEX [IX_ARDN_BadDebtInfo_Temp] ON [dbo].[ARDN]([Tax] ASC,[DocDate] ASC,[Cancelled] ASC,[DocKey] ASC,[DocNo] ASC,[DueDate] ASC,[SalesAgent] ASC,[CurrencyCode] ASC,[Total] ASC,[LocalTotal] ASC,[LocalTax] ASC,[NetTotal] ASC,[LocalNetTotal] ASC,[PaymentAmt] ASC,[LocalPaymentAmt] ASC)INCLUDE ([DebtorCode],[Description]) ON [PRIMARY]");
                    myDBSetting.ExecuteNonQuery("CREATE NONCLUSTERED INDEX [IX_ARDNDTL_DocKey_TaxType_Temp] ON [dbo].[ARDNDTL]([DocKey] ASC,[TaxType] ASC) ON [PRIMARY]");
                    myDBSetting.ExecuteNonQuery("CREATE NONCLUSTERED INDEX [IX_ARInvoice_BadDebtInfo_Temp] ON [dbo].[ARInvoice]([Tax] ASC,[DocDate] ASC,[Cancelled] ASC,[DocKey] ASC,[DocNo] ASC,[DueDate] ASC,[SalesAgent] ASC,[CurrencyCode] ASC,[Total] ASC,[LocalTotal] ASC,[LocalTax] ASC,[NetTotal] ASC,[LocalNetTotal] ASC,[PaymentAmt] ASC,[LocalPaymentAmt] ASC) INCLUDE ([DebtorCode],[Description]) ON [PRIMARY]");
                    myDBSetting.ExecuteNonQuery("CREATE NONCLUSTERED INDEX [IX_ARInvoiceDTL_DocKey_TaxType_Temp] ON [dbo].[ARInvoiceDTL]([DocKey] ASC,[TaxType] ASC) ON [PRIMARY]");
                    myDBSetting.ExecuteNonQuery("CREATE NONCLUSTERED INDEX [IX_ARCNKnockOff_BadDebtInfo_Temp] ON [dbo].[ARCNKnockOff]([KnockOffDocKey] ASC,[GainLossDate] ASC,[Amount] ASC,[DocKey] ASC) ON [PRIMARY]");
                    myDBSetting.ExecuteNonQuery("CREATE NONCLUSTERED INDEX [IX_ARPaymentKnockOff_BadDebtInfo_Temp] ON [dbo].[ARPaymentKnockOff]([KnockOffDocKey] ASC,[GainLossDate] ASC,[Amount] ASC,[DocKey] ASC) ON [PRIMARY]");

                    // Both dates are bound once; every later fill replaces only CommandText, so
                    // they stay in force for all queries.
                    cnSearchAR.Open();
                    cmdSearchAR.Parameters.AddWithValue("@SearchDate", goBackDate);
                    cmdSearchAR.Parameters.AddWithValue("@SearchDate2", myCriteria.SearchARDocDate);

                    // Merged mode: a document is included if it has any non-zero bad-debt type, or
                    // if it is taxed, still outstanding, has a detail line whose tax type maps to
                    // IRAS code SR, SR-MS or DS, and belongs to a tax-registered debtor.
                    if (mergeData)
                    {
                        whereSql = string.Format("Doc.DocKey IN (Select DocKey From ARAPBadDebt Where DocType IN ('{0}', '{1}') AND Coalesce(BadDebtType, 0) <> 0) OR (Tax != 0 AND (Doc.NetTotal - COALESCE(Payment.PaymentAmt, 0)) != 0 AND Doc.DocKey IN (Select d.DocKey From (Select DocKey, TaxType From ARInvoiceDtl Union All Select DocKey, TaxType FRom ARDNDtl) d Where TaxType IN (Select TaxType From TaxType Where IRASTaxCode IN ('SR', 'SR-MS', 'DS'))) AND Debtor.IsTaxRegistered = 'T')",
                            ("RI"), ("RD"));

                        cmdSearchAR.CommandText = string.Format(sql, docUnionSql, whereSql);

                        SqlDataAdapter TheCmd = new SqlDataAdapter(cmdSearchAR);
                        TheCmd.Fill(dataset, "Document");
                        // Sets DocKey as the table's primary key, so rows can be found by key.
                        DataColumn[] PKey = new DataColumn[1];
                        PKey[0] = dataset.Tables["Document"].Columns["DocKey"];
                        dataset.Tables["Document"].PrimaryKey = PKey;
                    }
                    else
                    {
                        // Available mode: the same eligibility test as merged mode, but only for
                        // documents without a non-zero bad-debt entry; these rows fill "None".
                        whereSql = string.Format("Doc.DocKey NOT IN (Select DocKey From ARAPBadDebt Where DocType IN ('{0}', '{1}') AND Coalesce(BadDebtType, 0) <> 0) AND (Tax != 0 AND (Doc.NetTotal - COALESCE(Payment.PaymentAmt, 0)) != 0 AND Doc.DocKey IN (Select d.DocKey From (Select DocKey, TaxType From ARInvoiceDtl Union All Select DocKey, TaxType FRom ARDNDtl) d Where TaxType IN (Select TaxType From TaxType Where IRASTaxCode IN ('SR', 'SR-MS', 'DS')))) AND Debtor.IsTaxRegistered = 'T'",
                            ("RI"), ("RD"));
                        cmdSearchAR.CommandText = string.Format(sql, docUnionSql, whereSql);

                        SqlDataAdapter TheCmdAvail = new SqlDataAdapter(cmdSearchAR);
                        TheCmdAvail.Fill(dataset, "None");
                        DataColumn[] PKey1 = new DataColumn[1];
                        PKey1[0] = dataset.Tables["None"].Columns["DocKey"];
                        dataset.Tables["None"].PrimaryKey = PKey1;

                        // Bad Debt Relief
                        whereSql = string.Format("Doc.DocKey IN (Select DocKey From ARAPBadDebt Where DocType IN ('{0}', '{1}') AND Coalesce(BadDebtType, 0) = {2})",
                            ("RI"), ("RD"), (int)ARBadDebtType.BDR);
                        // Each of the three bad-debt tables reuses the template with a condition
                        // on one ARAPBadDebtType value. Unlike "None", they skip the tax,
                        // outstanding and tax-registration checks, so settled or untaxed documents
                        // still appear once recorded, subject only to the template's date,
                        // cancellation and debtor filters.
                        cmdSearchAR.CommandText = string.Format(sql, docUnionSql, whereSql);

                        SqlDataAdapter TheCmdBDR = new SqlDataAdapter(cmdSearchAR);
                        TheCmdBDR.Fill(dataset, "BDR");
                        PKey1 = new DataColumn[1];
                        PKey1[0] = dataset.Tables["BDR"].Columns["DocKey"];
                        dataset.Tables["BDR"].PrimaryKey = PKey1;

                        // Bad Debt Credit Note
                        whereSql = string.Format("Doc.DocKey IN (Select DocKey From ARAPBadDebt Where DocType IN ('{0}', '{1}') AND Coalesce(BadDebtType, 0) = {2})",
                            ("RI"), ("RD"), (int)ARBadDebtType.BD);
                        cmdSearchAR.CommandText = string.Format(sql, docUnionSql, whereSql);

                        SqlDataAdapter TheCmdBD = new SqlDataAdapter(cmdSearchAR);
                        TheCmdBD.Fill(dataset, "BD");
                        PKey1 = new DataColumn[1];
                        PKey1[0] = dataset.Tables["BD"].Columns["DocKey"];
                        dataset.Tables["BD"].PrimaryKey = PKey1;

                        // Bad Debt Credit Note With Bad Debt Relief
                        whereSql = string.Format("Doc.DocKey IN (Select DocKey From ARAPBadDebt Where DocType IN ('{0}', '{1}') AND Coalesce(BadDebtType, 0) = {2})",
                            ("RI"), ("RD"), (int)ARBadDebtType.BDWithBDR);
                        cmdSearchAR.CommandText = string.Format(sql, docUnionSql, whereSql);

                        SqlDataAdapter TheCmdBDWithBDR = new SqlDataAdapter(cmdSearchAR);
                        TheCmdBDWithBDR.Fill(dataset, "BDWithBDR");
                        PKey1 = new DataColumn[1];
                        PKey1[0] = dataset.Tables["BDWithBDR"].Columns["DocKey"];
                        dataset.Tables["BDWithBDR"].PrimaryKey = PKey1;
                    }

                }
                catch (SqlException ex)
                {
                    DataError.HandleSqlException(ex);
                }
                finally
                {
                    // Closes the search connection and drops all ten temporary indexes, whether
                    // the search succeeded, hit a SqlException or threw anything else.
                    cnSearchAR.Close();
                    cnSearchAR.Dispose();
                    myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[ARAPBadDebt]') and name = N'IX_ARAPBadDebt_DocKey_Temp') DROP INDEX IX_ARAPBadDebt_DocKey_Temp ON dbo.ARAPBadDebt");
                    myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[ARAPBadDebt]') and name = N'IX_ARAPBadDebt_DocKey_DocType_Temp') DROP INDEX IX_ARAPBadDebt_DocKey_DocType_Temp ON dbo.ARAPBadDebt");
                    myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[Debtor]') and name = N'IX_Debtor_AccNo_IsTaxRegistered_Temp') DROP INDEX IX_Debtor_AccNo_IsTaxRegistered_Temp ON dbo.Debtor");
                    myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[JE]') and name = N'IX_JE_Cancelled_DocKey_Temp') DROP INDEX IX_JE_Cancelled_DocKey_Temp ON dbo.JE");
                    myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[ARDN]') and name = N'IX_ARDN_BadDebtInfo_Temp') DROP INDEX IX_ARDN_BadDebtInfo_Temp ON dbo.ARDN");
                    myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[ARDNDTL]') and name = N'IX_ARDNDTL_DocKey_TaxType_Temp') DROP INDEX IX_ARDNDTL_DocKey_TaxType_Temp ON dbo.ARDNDTL");
                    myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[ARInvoice]') and name = N'IX_ARInvoice_BadDebtInfo_Temp') DROP INDEX IX_ARInvoice_BadDebtInfo_Temp ON dbo.ARInvoice");
                    myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[ARInvoiceDTL]') and name = N'IX_ARInvoiceDTL_DocKey_TaxType_Temp') DROP INDEX IX_ARInvoiceDTL_DocKey_TaxType_Temp ON dbo.ARInvoiceDTL");
                    myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[ARCNKnockOff]') and name = N'IX_ARCNKnockOff_BadDebtInfo_Temp') DROP INDEX IX_ARCNKnockOff_BadDebtInfo_Temp ON dbo.ARCNKnockOff");
                    myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[ARPaymentKnockOff]') and name = N'IX_ARPaymentKnockOff_BadDebtInfo_Temp') DROP INDEX IX_ARPaymentKnockOff_BadDebtInfo_Temp ON dbo.ARPaymentKnockOff");
                }
                return dataset;
            }

            /// <summary>
            /// Lists payments, credit notes and contras that knocked off, with GainLossDate from
            /// fromDate to toDate, an invoice or debit note recorded with bad-debt type BDR.
            /// Returns "ARBadDebtRecoveryMaster" with one row per knock-off document and
            /// "ARBadDebtRecoveryDetail" with one row per knock-off, linked by a relation on
            /// DocType and DocKey.
            /// </summary>
            public override DataSet LoadOutstandingARBadDebtRecovery(DateTime fromDate, DateTime toDate)
            {
                SqlConnection cnSearchAR = new SqlConnection(myDBSetting.ConnectionString);
                SqlCommand cmdSearchAR = new SqlCommand();
                DataSet dataset = new DataSet();

                cmdSearchAR.Connection = cnSearchAR;

                string sql = @"Select '{0}' AS DocType, t.DocKey, DocNo, DocDate, Description, t.DebtorCode, CompanyName, RegisterNo From ARPayment t Left Outer Join Debtor ON t.DebtorCode=Debtor.AccNo Where t.DocKey IN (SELECT * FROM LIST(@RPDocKeyList)) UNION ALL Select '{1}' AS DocType, t.DocKey, DocNo, DocDate, Description, t.DebtorCode, CompanyName, RegisterNo From ARCN t Left Outer Join Debtor ON t.DebtorCode=Debtor.AccNo Where t.DocKey IN (SELECT * FROM LIST(@RCDocKeyList)) UNION ALL Select '{2}' AS DocType, t.DocKey, DocNo, DocDate, Description, t.DebtorCode, CompanyName, RegisterNo From ARAPContra t Left Outer Join Debtor ON t.DebtorCode=Debtor.AccNo Where t.DocKey IN (SELECT * FROM LIST(@CTDocKeyList)) ";

                // Detail template: {0} to {2} tag knock-offs as RP, RC or CT, {3} and {4} tag the
                // knocked-off documents as RI or RD, and {5} is the BDR type value that the inner
                // join to ARAPBadDebt must match. Both date bounds are inclusive.
                string knockOffSql = @"Select A.*, DocNo AS KnockOffDocNo, DocDate, DueDate, Description, NetTotal, CurrencyCode, ToTaxCurrencyRate From (Select '{0}' AS DocType, DocKey, KnockOffDocKey, KnockOffDocType, Amount, GainLossDate From ARPaymentKnockOff UNION ALL Select '{1}' AS DocType, DocKey, KnockOffDocKey, KnockOffDocType, Amount, GainLossDate From ARCNKnockOff UNION ALL Select '{2}' AS DocType, DocKey, KnockOffDocKey, KnockOffDocType, Amount, GainLossDate From ARContraKnockOff) A Inner Join (Select '{3}' AS DocType, DocKey, DocNo, DocDate, DueDate, Description, NetTotal, CurrencyCode, ToTaxCurrencyRate From ARInvoice UNION ALL Select '{4}' AS DocType, DocKey, DocNo, DocDate, DueDate, Description, NetTotal, CurrencyCode, ToTaxCurrencyRate From ARDN)B On A.KnockOffDocKey = B.DocKey AND A.KnockOffDocType = B.DocType Inner Join ARAPBadDebt C On Coalesce(C.BadDebtType, 0) = {5} AND A.KnockOffDocKey = C.DocKey AND A.KnockOffDocType = C.DocType Where GainLossDate>=@FromDate AND GainLossDate<=@ToDate";

                cmdSearchAR.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                try
                {
                    // Two temporary indexes on the knock-off tables are dropped if present,
                    // created, and dropped again in finally, the same pattern as the outstanding
                    // search.
                    myDBSetting.ExecuteNonQuery("if exists (select * from sys.indexes where object_id = object_id(N'[dbo].[ARCNKnockOff]') and name = N'IX_ARCNKnockOff_BadDebtRecoveryInfo_Temp') DROP INDEX IX_ARCNKnockOff_BadDebtRecoveryInfo_Temp ON dbo.ARCNKnockOff");
                    myDBSetting.ExecuteNonQuery("if exists (select * from sys.indexes where object_id = object_id(N'[dbo].[ARPaymentKnockOff]') and name = N'IX_ARPaymentKnockOff_BadDebtRecoveryInfo_Temp') DROP INDEX IX_ARPaymentKnockOff_BadDebtRecoveryInfo_Temp ON dbo.ARPaymentKnockOff");

                    myDBSetting.ExecuteNonQuery("CREATE NONCLUSTERED INDEX [IX_ARCNKnockOff_BadDebtRecoveryInfo_Temp] ON [dbo].[ARCNKnockOff]([GainLossDate] ASC,[DocKey] ASC,[KnockOffDocKey] ASC,[KnockOffDocType] ASC,[Amount] ASC) ON [PRIMARY]");
                    myDBSetting.ExecuteNonQuery("CREATE NONCLUSTERED INDEX [IX_ARPaymentKnockOff_BadDebtRecoveryInfo_Temp] ON [dbo].[ARPaymentKnockOff]([GainLossDate] ASC,[DocKey] ASC,[KnockOffDocKey] ASC,[KnockOffDocType] ASC,[Amount] ASC) ON [PRIMARY]");

                    cnSearchAR.Open();
                    cmdSearchAR.Parameters.AddWithValue("@FromDate", fromDate);
                    cmdSearchAR.Parameters.AddWithValue("@ToDate", toDate);


                    cmdSearchAR.CommandText = string.Format(knockOffSql, "RP", "RC", "CT", "RI", "RD", (int)ARBadDebtType.BDR);

                    SqlDataAdapter TheAdapterDetail = new SqlDataAdapter(cmdSearchAR);
                    TheAdapterDetail.Fill(dataset, "ARBadDebtRecoveryDetail");
                    // A knock-off is identified by its own type and key together with the
                    // knocked-off document's type and key.
                    DataColumn[] PKey = new DataColumn[]{
                                    dataset.Tables["ARBadDebtRecoveryDetail"].Columns["DocType"]
                                    ,dataset.Tables["ARBadDebtRecoveryDetail"].Columns["DocKey"]
                                    ,dataset.Tables["ARBadDebtRecoveryDetail"].Columns["KnockOffDocType"]
                                    ,dataset.Tables["ARBadDebtRecoveryDetail"].Columns["KnockOffDocKey"]
                                };
                    dataset.Tables["ARBadDebtRecoveryDetail"].PrimaryKey = PKey;
                    // ToTable(true, ...) keeps each distinct DocKey and DocType pair once, so a
                    // payment that knocked off several documents appears only once in its list.
                    DataTable docList = dataset.Tables["ARBadDebtRecoveryDetail"].DefaultView.ToTable(true, "DocKey", "DocType");
                    ArrayList rpDocKeyList = new ArrayList();
                    ArrayList rcDocKeyList = new ArrayList();
                    ArrayList ctDocKeyList = new ArrayList();
                    // Keys are split by knock-off type because each type lives in its own table; a
                    // row of any other type is skipped.
                    foreach (DataRow dr in docList.Rows)
                    {
                        if (dr["DocType"].ToString() == "RP")
                        {
                            rpDocKeyList.Add(Convert.ToInt64(dr["DocKey"]));
                        }
                        else if (dr["DocType"].ToString() == "RC")
                        {
                            rcDocKeyList.Add(Convert.ToInt64(dr["DocKey"]));
                        }
                        else if (dr["DocType"].ToString() == "CT")
                        {
                            ctDocKeyList.Add(Convert.ToInt64(dr["DocKey"]));
                        }
                    }

                    // Each list becomes a comma-separated string such as "5, 9, 12", which the
                    // database's LIST function in the master query expands into keys; a type with
                    // no rows gets the empty string.
                    string rpDocKeyListSql = ArrayToString(rpDocKeyList);
                    string rcDocKeyListSql = ArrayToString(rcDocKeyList);
                    string ctDocKeyListSql = ArrayToString(ctDocKeyList);

                    // The date parameters are cleared because the master query uses only the three
                    // list parameters.
                    cmdSearchAR.Parameters.Clear();
                    cmdSearchAR.Parameters.AddWithValue("@RPDocKeyList", rpDocKeyListSql);
                    cmdSearchAR.Parameters.AddWithValue("@RCDocKeyList", rcDocKeyListSql);
                    cmdSearchAR.Parameters.AddWithValue("@CTDocKeyList", ctDocKeyListSql);

                    cmdSearchAR.CommandText = string.Format(sql, "RP", "RC", "CT");

                    SqlDataAdapter TheAdapter = new SqlDataAdapter(cmdSearchAR);
                    TheAdapter.Fill(dataset, "ARBadDebtRecoveryMaster");
                    PKey = new DataColumn[]{
                                    dataset.Tables["ARBadDebtRecoveryMaster"].Columns["DocType"]
                                    ,dataset.Tables["ARBadDebtRecoveryMaster"].Columns["DocKey"]
                                };
                    dataset.Tables["ARBadDebtRecoveryMaster"].PrimaryKey = PKey;

                    // Parent columns are the master's DocType and DocKey and child columns the
                    // detail's DocType and DocKey. Passing false creates no constraints, so the
                    // relation is added without requiring every detail row to have a master row.
                    DataRelation relation = new DataRelation("ARBadDebtRecovery", new DataColumn[] { dataset.Tables["ARBadDebtRecoveryMaster"].Columns["DocType"], dataset.Tables["ARBadDebtRecoveryMaster"].Columns["DocKey"] }, new DataColumn[] { dataset.Tables["ARBadDebtRecoveryDetail"].Columns["DocType"], dataset.Tables["ARBadDebtRecoveryDetail"].Columns["DocKey"] }, false);
                    dataset.Relations.Add(relation);
                }
                catch (SqlException ex)
                {
                    DataError.HandleSqlException(ex);
                }
                finally
                {
                    cnSearchAR.Close();
                    cnSearchAR.Dispose();
                    myDBSetting.ExecuteNonQuery("if exists (select * from sys.indexes where object_id = object_id(N'[dbo].[ARCNKnockOff]') and name = N'IX_ARCNKnockOff_BadDebtRecoveryInfo_Temp') DROP INDEX IX_ARCNKnockOff_BadDebtRecoveryInfo_Temp ON dbo.ARCNKnockOff");
                    myDBSetting.ExecuteNonQuery("if exists (select * from sys.indexes where object_id = object_id(N'[dbo].[ARPaymentKnockOff]') and name = N'IX_ARPaymentKnockOff_BadDebtRecoveryInfo_Temp') DROP INDEX IX_ARPaymentKnockOff_BadDebtRecoveryInfo_Temp ON dbo.ARPaymentKnockOff");
                }
                return dataset;
            }

            // Bad Debt -START-
            // For Bad Debt
            public override DataTable LoadARBadDebtData()
            {
                // Returns every bad-debt record whose document type is RI or RD; rows of other
                // types kept in ARAPBadDebt are excluded.
                string sql = @"Select * From ARAPBadDebt Where DocType IN ('{0}', '{1}')";
                DataTable dt = new DataTable();
                string sqlFormatted = String.Format(sql, "RI", "RD");
                dt = myDBSetting.GetDataTable(sqlFormatted, true);
                return dt;
            }

            protected override DataTable LoadARBadDebtData(long docKey, string docType)
            {
                // LoadARBadDebt relies on an empty result here to decide that a new record must be
                // created.
                string sql = @"Select * From ARAPBadDebt Where DocKey=? AND DocType=?";
                DataTable dt = new DataTable();
                dt = myDBSetting.GetDataTable(sql, true, docKey, docType);
                return dt;
            }
            // Bad Debt -END-

            // Bad Debt Recovery -START-
            // For Bad Debt Recovery
            public override DataTable LoadARBadDebtRecoveryData()
            {
                string sql = @"Select * From ARAPBadDebtRecovery Where DocType IN ('{0}', '{1}')";
                DataTable dt = new DataTable();
                string sqlFormatted = String.Format(sql, "RI", "RD");
                dt = myDBSetting.GetDataTable(sqlFormatted, true);
                return dt;
            }

            public override DataTable LoadARBadDebtRecoveryData(DateTime fromDate, DateTime toDate)
            {
                // Filters recovery records by their journal-entry date, both bounds inclusive;
                // records whose JEDocDate is null never match.
                string sql = @"Select * From ARAPBadDebtRecovery Where DocType IN ('{0}', '{1}') AND JEDocDate>=? AND JEDocDate<=?";
                DataTable dt = new DataTable();
                string sqlFormatted = String.Format(sql, "RI", "RD");
                dt = myDBSetting.GetDataTable(sqlFormatted, true, fromDate, toDate);
                return dt;
            }

            protected override DataTable LoadARBadDebtRecoveryData(long paymentDocKey, string paymentDocType)
            {
                // All recovery records created from one payment document; the payment-only
                // RemoveJEWithARBadDebtRecovery walks this table.
                string sql = @"Select * From ARAPBadDebtRecovery Where PaymentDocKey=? AND PaymentDocType=?";
                DataTable dt = new DataTable();
                dt = myDBSetting.GetDataTable(sql, true, paymentDocKey, paymentDocType);
                return dt;
            }

            protected override DataTable LoadARBadDebtRecoveryData(long docKey, string docType, long paymentDocKey, string paymentDocType)
            {
                // Matches the full four-part key used by LoadARBadDebtRecovery and the
                // four-argument RemoveJEWithARBadDebtRecovery.
                string sql = @"Select * From ARAPBadDebtRecovery Where DocKey=? AND DocType=? AND PaymentDocKey=? AND PaymentDocType=?";
                DataTable dt = new DataTable();
                dt = myDBSetting.GetDataTable(sql, true, docKey, docType, paymentDocKey, paymentDocType);
                return dt;
            }
            // Bad Debt Recovery -END-

            public override DataRow LoadARDocumentWithTax(long docKey, string docType, bool isOutstanding, DBSetting dbSetting)
            {
                // docType "RI" reads ARInvoice and every other value reads ARDN; the detail table
                // name is this name plus DTL.
                string mainTable = string.Empty;
                if (docType == "RI")
                    mainTable = "ARInvoice";
                else
                    mainTable = "ARDN";

                // In this join Payment is matched on DocKey and DocType. The first ?
                // parameter is the payment cutoff date, so the argument order at GetFirstDataRow
                // must stay as the date first and then docKey.
                string paymentJoin = string.Format(" Left Outer Join (Select a.DocKey, a.DocType, Sum(COALESCE(b.Amount, 0)) AS PaymentAmt From (Select DocKey, '{0}' AS DocType From ARInvoice UNION ALL Select DocKey,'{1}' AS DocType From ARDN)a Left Outer Join (Select KnockOffDocKey, KnockOffDocType, Amount, GainLossDate From ARPaymentKnockOff UNION ALL Select KnockOffDocKey, KnockOffDocType, Amount, GainLossDate From ARCNKnockOff UNION ALL Select KnockOffDocKey, KnockOffDocType, Amount, GainLossDate From ARContraKnockOff)b On a.DocKey = b.KnockOffDocKey AND a.DocType = b.KnockOffDocType Where GainLossDate <= ? Group By a.DocKey, a.DocType)Payment On a.DocKey=Payment.DocKey AND Payment.DocType='{2}'", ("RI"), ("RD"), docType == "RI" ? "RI" : "RD");

                // With isOutstanding, a document whose net total is fully covered by knock-offs up
                // to the cutoff is excluded, so no row comes back for it.
                string outstandingWhere = "";
                if (isOutstanding)
                    outstandingWhere = "AND (a.NetTotal - COALESCE(Payment.PaymentAmt, 0)) != 0";

                // Sums only detail lines whose tax type maps to SR, SR-MS or DS; other lines drop
                // out through the WHERE on c.IRASTaxCode. For tax-inclusive documents each line's
                // tax is taken off its TaxableAmt, so 107 with tax 7 gives 100; exclusive lines
                // use TaxableAmt unchanged. FinalOutstanding is the stored Outstanding column,
                // while Outstanding is recomputed from knock-offs up to the cutoff.
                string sql = string.Format("Select a.DocKey, a.DocNo, a.CurrencyCode, a.CurrencyRate, a.ToTaxCurrencyRate, a.DebtorCode, (a.NetTotal - COALESCE(Payment.PaymentAmt, 0)) AS Outstanding, a.Outstanding AS FinalOutstanding, a.NetTotal, Sum(CASE WHEN a.InclusiveTax='T' THEN Coalesce(b.TaxableAmt, 0) - Coalesce(b.Tax, 0) ELSE Coalesce(b.TaxableAmt, 0) END) as TaxableAmt, Sum(Coalesce(b.Tax, 0)) as Tax From {0} a Left Outer Join {0}DTL b On a.DocKey=b.DocKey Left Outer Join TaxType c On b.TaxType = c.TaxType{1} Where a.DocKey = ? AND a.Cancelled='F' AND a.Tax != 0 {2} AND c.IRASTaxCode IN ('SR', 'SR-MS', 'DS') Group By a.DocKey, a.DocNo, a.CurrencyCode, a.CurrencyRate, a.ToTaxCurrencyRate, a.DebtorCode, a.Outstanding, a.NetTotal, Payment.PaymentAmt", mainTable, paymentJoin, outstandingWhere);
                // The cutoff is the criteria's SearchARDocDate, and the query runs on the
                // DBSetting passed in rather than myDBSetting.
                return dbSetting.GetFirstDataRow(sql, myCriteria.SearchARDocDate, docKey);
            }

            public override DataRow LoadDebtorData(string debtorCode, DBSetting dbSetting)
            {
                string sql = @"Select CompanyName, RegisterNo, TaxRegisterNo From Debtor Where AccNo=?";

                // Looks the debtor up by account number through the caller's DBSetting.
                return dbSetting.GetFirstDataRow(sql, debtorCode);
            }

            public override decimal LoadARDocumentWithTaxAfterTaxableAmount(long docKey, string docType, DBSetting dbSetting)
            {
                string mainTable = string.Empty;
                if (docType == "RI")
                    mainTable = "ARInvoice";
                else
                    mainTable = "ARDN";

                // Uses the same line filter as LoadARDocumentWithTax plus b.Tax != 0, and the same
                // tax-inclusive adjustment. COALESCE turns the empty sum into 0 when no line
                // qualifies, so the cast to decimal always receives a number.
                string sql = string.Format("Select Coalesce(Sum(AfterTaxableAmount), 0) From (Select AfterTaxableAmount = (CASE WHEN a.InclusiveTax='T' THEN b.TaxableAmt - b.Tax ELSE b.TaxableAmt END) From {0} a Left Outer Join {0}DTL b On a.DocKey=b.DocKey Left Outer Join TaxType c On b.TaxType = c.TaxType Where a.DocKey=? AND a.Cancelled='F' AND a.Tax != 0 AND b.Tax != 0 AND c.IRASTaxCode IN ('SR', 'SR-MS', 'DS'))Temp", mainTable);
                return (decimal)dbSetting.ExecuteScalar(sql, docKey);
            }

            protected override void SaveARBadDebtData(DataTable dt, DBSetting dbSetting)
            {
                try
                {
                    // SimpleSaveDataTable is given SELECT * FROM ARAPBadDebt as the table to save
                    // into. A DBConcurrencyException is rethrown as DataAccessException with the
                    // localized concurrency message, keeping the original as the inner exception.
                    dbSetting.SimpleSaveDataTable(dt, @"SELECT * FROM ARAPBadDebt");
                }
                catch (DBConcurrencyException ex)
                {
                    throw new DataAccessException(Localizer.GetString(BaseStringId.ConcurrencyError), ex);
                }
            }

            protected override void DeleteARBadDebtData(long docKey, string docType)
            {
                // Arguments go in as docType then docKey to match the order of the placeholders in
                // the SQL.
                const string SQL = @"DELETE FROM ARAPBadDebt WHERE DocType=? AND DocKey=?";
                try
                {
                    myDBSetting.ExecuteNonQuery(SQL, docType, docKey);
                }
                catch (DBConcurrencyException)
                {
                    throw new DataAccessException(Localizer.GetString(BaseStringId.Record_Be_Deleted_By_Other_User));
                }
            }

            protected override void SaveARBadDebtRecoveryData(DataTable dt, DBSetting dbSetting)
            {
                try
                {
                    // Same save pattern as SaveARBadDebtData, aimed at ARAPBadDebtRecovery, with
                    // the same concurrency translation.
                    dbSetting.SimpleSaveDataTable(dt, @"SELECT * FROM ARAPBadDebtRecovery");
                }
                catch (DBConcurrencyException ex)
                {
                    throw new DataAccessException(Localizer.GetString(BaseStringId.ConcurrencyError), ex);
                }
            }

            protected override void DeleteARBadDebtRecoveryData(long docKey, string docType, long paymentDocKey, string paymentDocType, DBSetting dbSetting)
            {
                const string SQL = @"DELETE FROM ARAPBadDebtRecovery WHERE DocType=? AND DocKey=? AND PaymentDocType=? AND PaymentDocKey=?";
                try
                {
                    // Argument order docType, docKey, paymentDocType, paymentDocKey follows the
                    // placeholders in the SQL, and the delete runs on the DBSetting passed in.
                    dbSetting.ExecuteNonQuery(SQL, docType, docKey, paymentDocType, paymentDocKey);
                }
                catch (DBConcurrencyException)
                {
                    throw new DataAccessException(Localizer.GetString(BaseStringId.Record_Be_Deleted_By_Other_User));
                }
            }

            /// <summary>
            /// docType "RI" looks in ARInvoice and any other value in ARDN. A number with no
            /// matching row gives 0; when several rows match, ExecuteScalar takes the first row's
            /// DocKey.
            /// </summary>
            protected override long GetDocKey(string docNo, string docType)
            {
                string mainTable = string.Empty;

                if (docType == "RI")
                    mainTable = "ARInvoice";
                else
                    mainTable = "ARDN";

                object docKeyObj = myDBSetting.ExecuteScalar(string.Format("SELECT DocKey FROM {0} WHERE DocNo=?", mainTable), docNo);
                if (docKeyObj == null)
                    return 0;
                else
                    return Convert.ToInt64(docKeyObj);
            }
        }
        #endregion

    }
}
