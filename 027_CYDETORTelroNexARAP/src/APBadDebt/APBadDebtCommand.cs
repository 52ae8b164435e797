/*
 * Keeps the bad-debt status of supplier purchase invoices ("PB", read from APInvoice) and debit
 * notes ("PD", read from APDN), and the recovery records raised when such documents are later
 * paid, credited or contra-ed. APBadDebtCommand holds the shared state: the database setting, the
 * search criteria and the GST accounts and document-number formats. It also does the load, save
 * and delete round-trips, which it hands to protected virtual data methods. The nested
 * APBadDebtSQL subclass is the only implementation, and Create is the only way to build one. It
 * runs SQL Server queries against ARAPBadDebt, ARAPBadDebtRecovery, the AP document tables and
 * their knock-off tables. Callers load an entity, change it and save it back. The RemoveJE methods
 * delete or cancel the journal entries that recovery rows point to.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GL.GSTSetting;
using CYDETOR.TelroNex.GL.JournalEntry;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.GSTProcessor;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.APBadDebt
{
	#region APBadDebtCommand

	/// <summary>
	/// Base command for AP bad-debt handling. The public methods here check input, fill in default
	/// rows and control transactions, and all real database access goes through the virtual methods
	/// that APBadDebtSQL overrides.
	/// </summary>
	public class APBadDebtCommand
	{
		/// <summary>
		/// Set by Create, not by the constructor. Every query and transaction in this class runs
		/// through this setting.
		/// </summary>
		protected DBSetting myDBSetting;
		protected APBadDebtCriteria myCriteria;
		protected GeneralSetting myGeneralSetting;
		protected DBRegistry myDBReg;
		protected UserAuthentication myUserAuthentication;
		protected GSTSettingCommand myGSTSettingCommand;

		/// <summary>
		/// Account numbers and document-number formats read from GST settings in Create and
		/// ReloadAPBadDebtSettings. They stay "" when those settings cannot be read, and callers
		/// can overwrite them through the matching properties.
		/// </summary>
		protected string myBadDebtAccNo = "";
		protected string myBadDebtReliefAccNo = "";
		protected string myBadDebtReliefSalesAccNo = "";
		protected string myBadDebtRecoveryAccNo = "";
		protected string myBadDebtReliefDocNoFormat = "";
		protected string myBadDebtRecoveryDocNoFormat = "";
		protected string myBadDebtDocNoFormat = "";
        /// <summary>
        /// Read from the GST setting of the same name and exposed through
        /// UseCancelledDocForBadDebt. Nothing else in this class reads it.
        /// </summary>
        protected bool myUseCancelledDocForBadDebt = false;

        /// <summary>
        /// Picks what the RemoveJE methods do with each linked journal entry: true deletes it,
        /// false cancels it under the logged-in user.
        /// </summary>
        private bool myIsDeleteGSTDocument = false;

		#region Constructor
		/// <summary>
		/// Internal, so instances come from Create. The saved criteria file is loaded if possible,
		/// and any exception while reading it is swallowed.
		/// </summary>
		internal APBadDebtCommand()
		{
			try
			{
				myCriteria = (APBadDebtCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "APBadDebtCriteria.setting");
			}
			catch (Exception)
			{
			}
			// Falls back to a fresh criteria object when the file is missing, unreadable or held
			// nothing, so Criteria is never null after construction.
			if (myCriteria == null)
				myCriteria = new APBadDebtCriteria();
		}
		#endregion

		#region Create
		/// <summary>
		/// Only a SQL Server setting yields an instance (APBadDebtSQL). Any other server type goes
		/// to the setting's not-supported exception call.
		/// </summary>
		public static APBadDebtCommand Create(DBSetting dbSetting)
		{
			APBadDebtCommand result = null;
			if (dbSetting.ServerType == DBServerType.SQL)
				result = new APBadDebtSQL();
			else
				dbSetting.ThrowServerTypeNotSupportedException();

			// Shared services are attached after construction, so the instance is usable only once
			// Create returns.
			result.myDBSetting = dbSetting;
			result.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
			result.myDBReg = DBRegistry.Create(dbSetting);
			result.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			// GST settings are read one by one inside a single try. If one read fails, the fields
			// already read keep their values, the rest keep their defaults ("" or false), and the
			// failure is not reported.
			try
			{
				GSTSettingCommand gstSettingCommand = GSTSettingCommand.Create(dbSetting);
				result.myGSTSettingCommand = gstSettingCommand;
				result.myBadDebtReliefAccNo = gstSettingCommand.GetGSTSettingInString(GSTSettingName.APBadDebtReliefAccNo);
				result.myBadDebtReliefSalesAccNo = gstSettingCommand.GetGSTSettingInString(GSTSettingName.APBadDebtReliefSalesAccNo);
				result.myBadDebtAccNo = gstSettingCommand.GetGSTSettingInString(GSTSettingName.APBadDebtAccNo);
				result.myBadDebtRecoveryAccNo = gstSettingCommand.GetGSTSettingInString(GSTSettingName.APBadDebtRecoveryAccNo);
				result.myBadDebtReliefDocNoFormat = gstSettingCommand.GetGSTSettingInString(GSTSettingName.APBadDebtReliefDocNoFormat);
				result.myBadDebtRecoveryDocNoFormat = gstSettingCommand.GetGSTSettingInString(GSTSettingName.APBadDebtRecoveryDocNoFormat);
				result.myBadDebtDocNoFormat = gstSettingCommand.GetGSTSettingInString(GSTSettingName.APBadDebtDocNoFormat);
                result.myUseCancelledDocForBadDebt = gstSettingCommand.GetGSTSettingInBoolean(GSTSettingName.UseCancelledDocForBadDebt);
			}
			catch (Exception)
			{
			}

			return result;
		}
		#endregion

		#region Properties
		public DBSetting DBSetting
		{
			get
			{
				return myDBSetting;
			}
		}

		public APBadDebtCriteria Criteria
		{
			get
			{
				return myCriteria;
			}
			set
			{
				myCriteria = value;
			}
		}

		public string BadDebtAccNo
		{
			get
			{
				return myBadDebtAccNo;
			}
			set
			{
				myBadDebtAccNo = value;
			}
		}

		public string BadDebtReliefAccNo
		{
			get
			{
				return myBadDebtReliefAccNo;
			}
			set
			{
				myBadDebtReliefAccNo = value;
			}
		}

		public string BadDebtReliefSalesAccNo
		{
			get
			{
				return myBadDebtReliefSalesAccNo;
			}
			set
			{
				myBadDebtReliefSalesAccNo = value;
			}
		}

		public string BadDebtRecoveryAccNo
		{
			get
			{
				return myBadDebtRecoveryAccNo;
			}
			set
			{
				myBadDebtRecoveryAccNo = value;
			}
		}

		public string BadDebtReliefDocNoFormat
		{
			get
			{
				return myBadDebtReliefDocNoFormat;
			}
			set
			{
				myBadDebtReliefDocNoFormat = value;
			}
		}

		public string BadDebtRecoveryDocNoFormat
		{
			get
			{
				return myBadDebtRecoveryDocNoFormat;
			}
			set
			{
				myBadDebtRecoveryDocNoFormat = value;
			}
		}

		public string BadDebtDocNoFormat
		{
			get
			{
				return myBadDebtDocNoFormat;
			}
			set
			{
				myBadDebtDocNoFormat = value;
			}
		}

        public bool UseCancelledDocForBadDebt
        {
            get
            {
                return myUseCancelledDocForBadDebt;
            }
            set
            {
                myUseCancelledDocForBadDebt = value;
            }
        }

		public GeneralSetting GeneralSetting
		{
			get
			{
				return myGeneralSetting;
			}
		}

		public DBRegistry DBReg
		{
			get
			{
				return myDBReg;
			}
		}

		public UserAuthentication UserAuthentication
		{
			get
			{
				return myUserAuthentication;
			}
		}

		/// <summary>
		/// Set by the caller before calling either RemoveJE method. It is not saved anywhere.
		/// </summary>
		public bool IsDeleteGSTDocument
		{
			get
			{
				return myIsDeleteGSTDocument;
			}
			set
			{
				myIsDeleteGSTDocument = value;
			}
		}
		#endregion

		#region GSTRateDisplay
		/// <summary>
		/// Reads the GST rate from the registry of the given setting, not from myDBReg. Returns ""
		/// if the read or the formatting throws.
		/// </summary>
		public string GSTRateDisplay(DBSetting dbSetting)
		{
			string gstRateStr = "";
			decimal gstRate = 0;
			try
			{
				DBRegistry dbReg = DBRegistry.Create(dbSetting);
				gstRate = dbReg.GetDecimal(new RegistryID.Misc.GSTRate());

				// "0.##" drops trailing zeros: a rate of 6.00 shows as "6" and 7.50 as "7.5".
				gstRateStr = gstRate.ToString("0.##");
			}
			catch
			{
			}

			return gstRateStr;
		}
		#endregion

		#region LoadAPBadDebt
		/// <summary>
		/// Finds the key from the document number first. An unknown number gives key 0, which then
		/// loads as a document with no bad-debt row.
		/// </summary>
		public APBadDebtEntity LoadAPBadDebt(string docNo, string docType)
		{
			return LoadAPBadDebt(GetDocKey(docNo, docType), docType);
		}

		/// <summary>
		/// Always returns an entity with at least one row. A document that has never been marked
		/// gets a default row instead of an empty table.
		/// </summary>
		public APBadDebtEntity LoadAPBadDebt(long docKey, string docType)
		{

			DataTable table = LoadAPBadDebtData(docKey, docType);
			// The default row has no journal entry or credit-note links and type None. It is added
			// to the table, so it carries RowState Added and a later save inserts it.
			if (table.Rows.Count == 0)
			{
				DataRow newRow = table.NewRow();
				newRow["DocKey"] = docKey;
				newRow["DocType"] = docType;
				newRow["JEDocKey"] = DBNull.Value;
				newRow["JEDocDate"] = DBNull.Value;
				newRow["BDCNDocKey"] = DBNull.Value;
				newRow["BDCNDocDate"] = DBNull.Value;
				newRow["BDWithBDRCNDocKey"] = DBNull.Value;
				newRow["BDWithBDRCNDocDate"] = DBNull.Value;
				newRow["BadDebtType"] = APBadDebtType.None;
				table.Rows.Add(newRow);
			}

			return new APBadDebtEntity(this, table);
		}

		#endregion

		#region SaveAPBadDebt
		/// <summary>
		/// Saves through the given setting, which may be a transaction started by the caller.
		/// </summary>
		public void SaveAPBadDebt(DataTable dataTable, DBSetting dbSetting)
		{
			SaveAPBadDebtData(dataTable, dbSetting);
		}
		#endregion

		#region DeleteAPBadDebt
		public void DeleteAPBadDebt(long docKey, string docType)
		{
			DeleteAPBadDebtData(docKey, docType);
		}
		#endregion

		#region LoadAPBadDebtRecovery

		/// <summary>
		/// As in LoadAPBadDebt, an unknown document number becomes key 0. Unless a document with
		/// key 0 exists, the existence check in the other overload then throws.
		/// </summary>
		public APBadDebtRecoveryEntity LoadAPBadDebtRecovery(string docNo, string docType, long paymentDocKey, string paymentDocType)
		{
			return LoadAPBadDebtRecovery(GetDocKey(docNo, docType), docType, paymentDocKey, paymentDocType);
		}

		/// <summary>
		/// Loads the recovery record for one bad-debt document and one paying document. It first
		/// confirms that the bad-debt document exists.
		/// </summary>
		public APBadDebtRecoveryEntity LoadAPBadDebtRecovery(long docKey, string docType, long paymentDocKey, string paymentDocType)
		{
			// Only "PB" is checked against APInvoice. Any other type is checked against APDN, and
			// a document that is not found throws an ArgumentException with a localized message.
			if (docType == "PB")
			{
				if (Convert.ToInt32(myDBSetting.ExecuteScalar("Select Count(*) From APInvoice Where DocKey=?", docKey)) == 0)
					throw new ArgumentException(Localizer.GetString(APBadDebtStringId.ErrorMessage_CannotFindAPInvoice));
			}
			else
			{
				if (Convert.ToInt32(myDBSetting.ExecuteScalar("Select Count(*) From APDN Where DocKey=?", docKey)) == 0)
					throw new ArgumentException(Localizer.GetString(APBadDebtStringId.ErrorMessage_CannotFindAPDebitNote));
			}

			// With no stored recovery row, a new one is added that carries both key pairs and null
			// journal-entry fields, so saving it inserts a record.
			DataTable table = LoadAPBadDebtRecoveryData(docKey, docType, paymentDocKey, paymentDocType);
			if (table.Rows.Count == 0)
			{
				DataRow newRow = table.NewRow();
				newRow["DocKey"] = docKey;
				newRow["DocType"] = docType;
				newRow["PaymentDocKey"] = paymentDocKey;
				newRow["PaymentDocType"] = paymentDocType;
				newRow["JEDocKey"] = DBNull.Value;
				newRow["JEDRDtlKey"] = DBNull.Value;
				newRow["JECRDtlKey"] = DBNull.Value;
				newRow["JEDocDate"] = DBNull.Value;
				table.Rows.Add(newRow);
			}

			return new APBadDebtRecoveryEntity(this, table);
		}
		#endregion

		#region SaveAPBadDebtRecovery
		public void SaveAPBadDebtRecovery(DataTable dataTable, DBSetting dbSetting)
		{
			SaveAPBadDebtRecoveryData(dataTable, dbSetting);
		}
		#endregion

		#region DeleteAPBadDebtRecovery
		/// <summary>
		/// Deletes outside any caller transaction, because it passes myDBSetting to the data
		/// method.
		/// </summary>
		public void DeleteAPBadDebtRecovery(long docKey, string docType, long paymentDocKey, string paymentDocType)
		{
			DeleteAPBadDebtRecoveryData(docKey, docType, paymentDocKey, paymentDocType, myDBSetting);
		}


		#endregion

		#region Remove JE Methods
		/// <summary>
		/// Removes every journal entry linked to recovery rows for one paying document, inside a
		/// single transaction. The ARAPBadDebtRecovery rows themselves are left in place.
		/// </summary>
		public void RemoveJEWithAPBadDebtRecovery(long paymentDocKey, string paymentDocType)
		{
			// The transaction counter stays off for the whole transaction and is turned back on in
			// the finally block, even if an error occurs.
			TransactionControl.DisableTransactionCounter();
			DBSetting dbSetting = myDBSetting.StartTransaction();
			try
			{
				// Rows are read through myDBSetting, but the journal entries are deleted or
				// cancelled through the transaction setting.
				DataTable dt = LoadAPBadDebtRecoveryData(paymentDocKey, paymentDocType);

				foreach (DataRow dr in dt.Rows)
				{
					// A concurrency failure on one journal entry is ignored so the remaining rows
					// are still processed. The commit then keeps whatever succeeded.
					try
					{
						JournalEntryCommand cmd = JournalEntryCommand.Create(dbSetting);

                        if (myIsDeleteGSTDocument)
                        {
                            cmd.Delete(Convert.ToInt64(dr["JEDocKey"]));
                        }
                        else
                        {
						    cmd.CancelDocument(Convert.ToInt64(dr["JEDocKey"]), myUserAuthentication.LoginUserID);
                        }
					}
					catch (DBConcurrencyException)
					{
					}
				}

				dbSetting.Commit();
			}
			catch (SqlException snlEx)
			{
				// SQL errors go to the shared SQL error handler instead of being rethrown here.
				DataError.HandleSqlException(snlEx);
			}
			catch (Exception ex)
			{
				// Any other exception is rethrown as a plain Exception that carries only the
				// message.
				throw new Exception(ex.Message);
			}
			finally
			{
				// EndTransaction runs on every path. If Commit was not reached, the work is not
				// committed.
				dbSetting.EndTransaction();
				TransactionControl.EnableTransactionCounter();
			}
		}

		/// <summary>
		/// Same as the other overload, but limited to the recovery rows for one bad-debt document
		/// and one paying document. Exceptions that are not SQL errors pass through unchanged.
		/// </summary>
		public void RemoveJEWithAPBadDebtRecovery(long docKey, string docType, long paymentDocKey, string paymentDocType)
		{
			TransactionControl.DisableTransactionCounter();
			DBSetting dbSetting = myDBSetting.StartTransaction();
			try
			{
				DataTable dt = LoadAPBadDebtRecoveryData(docKey, docType, paymentDocKey, paymentDocType);

				foreach (DataRow dr in dt.Rows)
				{
					try
					{
						JournalEntryCommand cmd = JournalEntryCommand.Create(dbSetting);
                        if (myIsDeleteGSTDocument)
                        {
                            cmd.Delete(Convert.ToInt64(dr["JEDocKey"]));
                        }
                        else
                        {
						    cmd.CancelDocument(Convert.ToInt64(dr["JEDocKey"]), myUserAuthentication.LoginUserID);
                        }
					}
					catch (DBConcurrencyException)
					{

					}
				}

				// Commits only after every row has been tried. Rows skipped on a concurrency
				// failure do not stop the commit.
				dbSetting.Commit();
			}
			catch (SqlException snlEx)
			{
				DataError.HandleSqlException(snlEx);
			}
			finally
			{
				dbSetting.EndTransaction();
				TransactionControl.EnableTransactionCounter();
			}
		}
		#endregion

		#region SaveSetting
		/// <summary>
		/// Writes the criteria to the same file name that the constructor reads.
		/// </summary>
		public void SaveSetting()
		{
			PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "APBadDebtCriteria.setting");
		}
		#endregion

		#region ReloadAPBadDebtSettings
		/// <summary>
		/// Reads the same GST settings as Create, but without a try block, so a failed read throws
		/// to the caller. myGSTSettingCommand is not replaced.
		/// </summary>
		public void ReloadAPBadDebtSettings()
		{
			GSTSettingCommand cmd = GSTSettingCommand.Create(myDBSetting);

			myBadDebtReliefAccNo = cmd.GetGSTSettingInString(GSTSettingName.APBadDebtReliefAccNo);
			myBadDebtReliefSalesAccNo = cmd.GetGSTSettingInString(GSTSettingName.APBadDebtReliefSalesAccNo);
			myBadDebtAccNo = cmd.GetGSTSettingInString(GSTSettingName.APBadDebtAccNo);
			myBadDebtRecoveryAccNo = cmd.GetGSTSettingInString(GSTSettingName.APBadDebtRecoveryAccNo);
			myBadDebtReliefDocNoFormat = cmd.GetGSTSettingInString(GSTSettingName.APBadDebtReliefDocNoFormat);
			myBadDebtRecoveryDocNoFormat = cmd.GetGSTSettingInString(GSTSettingName.APBadDebtRecoveryDocNoFormat);
			myBadDebtDocNoFormat = cmd.GetGSTSettingInString(GSTSettingName.APBadDebtDocNoFormat);
            myUseCancelledDocForBadDebt = cmd.GetGSTSettingInBoolean(GSTSettingName.UseCancelledDocForBadDebt);
		}
		#endregion

		#region Member Virtual Methods
		#region LoadOutstandingAPDocumentWithTax
		/// <summary>
		/// The base virtual methods below return null, nothing or 0. The behaviour in use is the
		/// APBadDebtSQL overrides.
		/// </summary>
		public virtual DataSet LoadOutstandingAPDocumentWithTax(bool mergeData)
		{
			return null;
		}
		#endregion

		#region LoadOutstandingAPBadDebtRecovery
		public virtual DataSet LoadOutstandingAPBadDebtRecovery(DateTime fromDate, DateTime toDate)
		{
			return null;
		}
		#endregion

		#region LoadAPDocumentWithTax
		public virtual DataRow LoadAPDocumentWithTax(long docKey, string docType, bool isOutstanding, DBSetting dbSetting)
		{
			return null;
		}
		#endregion

		#region LoadCreditorData
		public virtual DataRow LoadCreditorData(string creditorCode, DBSetting dbSetting)
		{
			return null;
		}
		#endregion

		#region LoadAPBadDebtData
		public virtual DataTable LoadAPBadDebtData()
		{
			return null;
		}

		protected virtual DataTable LoadAPBadDebtData(long docKey, string docType)
		{
			return null;
		}
		#endregion

		#region LoadAPBadDebtRecoveryData
		public virtual DataTable LoadAPBadDebtRecoveryData()
		{
			return null;
		}

		public virtual DataTable LoadAPBadDebtRecoveryData(DateTime fromDate, DateTime toDate)
		{
			return null;
		}

		protected virtual DataTable LoadAPBadDebtRecoveryData(long paymentDocKey, string paymentDocType)
		{
			return null;
		}

		protected virtual DataTable LoadAPBadDebtRecoveryData(long docKey, string docType, long paymentDocKey, string paymentDocType)
		{
			return null;
		}
		#endregion

		#region SaveAPBadDebtData
		protected virtual void SaveAPBadDebtData(DataTable dt, DBSetting dbSetting)
		{
		}
		#endregion

		#region DeleteAPBadDebtData
		protected virtual void DeleteAPBadDebtData(long docKey, string docType)
		{
		}
		#endregion

		#region SaveAPBadDebtRecoveryData
		protected virtual void SaveAPBadDebtRecoveryData(DataTable dt, DBSetting dbSetting)
		{
		}
		#endregion

		#region DeleteAPBadDebtRecoveryData
		protected virtual void DeleteAPBadDebtRecoveryData(long docKey, string docType, long paymentDocKey, string paymentDocType, DBSetting dbSetting)
		{
		}
		#endregion

        #region GetDocKey
        /// <summary>
        /// Base version returns 0, meaning no document found.
        /// </summary>
        protected virtual long GetDocKey(string docNo, string docType)
        {
            return 0;
        }
        #endregion
		#endregion

		#region SQL

		/// <summary>
		/// SQL Server implementation. The AP document types are written into the SQL as the
		/// literals "PB" and "PD", and the knock-off types as "PP" (payment), "PC" (credit note)
		/// and "CT" (contra).
		/// </summary>
		public class APBadDebtSQL : APBadDebtCommand
		{
			#region GetCreditorWhereSql
			/// <summary>
			/// Turns the creditor filter in the criteria into a WHERE fragment built for the given
			/// command. An empty string means no creditor filter.
			/// </summary>
			private string GetCreditorWhereSql(SqlCommand cmd)
			{
				SearchCriteria search = new SearchCriteria();
				search.AddFilter(myCriteria.CreditorFilter);

				return search.BuildSQL(cmd);
			}
			#endregion

			/// <summary>
			/// Joins the items with ", ". For example, keys 12 and 15 give "12, 15", and an empty
			/// list gives "".
			/// </summary>
			private string ArrayToString(ArrayList list)
			{
				StringBuilder sb = new StringBuilder();
				for (int i = 0; i < list.Count; i++)
				{
					sb.Append(list[i]);
					if (i != list.Count - 1)
					{
						sb.Append(", ");
					}
				}
				return sb.ToString();
			}

			#region Member Virtual Methods

			#region LoadOutstandingAPDocumentWithTax
			/// <summary>
			/// Finds AP invoices and debit notes that have GST and are still unpaid as of the
			/// criteria date, or that already have a bad-debt status. With mergeData true it fills
			/// one "Document" table. Otherwise it fills four tables, "None", "BDR", "BD" and
			/// "BDWithBDR", one per bad-debt status. Each table is keyed on DocKey.
			/// </summary>
			public override DataSet LoadOutstandingAPDocumentWithTax(bool mergeData)
			{
				SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
				SqlCommand cmd = new SqlCommand();
				DataSet result = new DataSet();

				cmd.Connection = conn;

				// fromDate becomes @SearchDate and is compared with the tax-relevant date
				// ISNULL(DocDate2, DocDate). The unshifted criteria date becomes @SearchDate2,
				// which limits DocDate and the knock-off GainLossDate.
				DateTime fromDate = myCriteria.SearchAPDocDate;

				// When the more-than-six-months option is set, the cutoff moves back six months,
				// and month ends stay month ends.
				if (myCriteria.IsMoreThanSixMonth)
				{
					DateTime checkDate = fromDate.AddDays(1.00);

					// The next day is the 1st only when fromDate is the last day of its month. For
					// 30 June: 1 July, back six months to 1 January, minus a day gives 31
					// December. A plain AddMonths(-6) would give 30 December.
					if (checkDate.Day == 1)
					{
						checkDate = fromDate.AddDays(1.00);
						checkDate = checkDate.AddMonths(-6);
						fromDate = checkDate.AddDays(-1.00);
					}
					else
					{
						// For dates inside a month, a plain six-month step is used: 15 August
						// becomes 15 February.
						fromDate = fromDate.AddMonths(-6);
					}
				}
				// Built before the date parameters are added, on the same command that every later
				// fill reuses.
				string creditorSql = GetCreditorWhereSql(cmd);
				string badDebtDocKeySql = "";
				// IRAS tax codes that make a document count as taxed. The list is pasted into the
				// IN clause of the filter.
				string taxTypeCodeSql = "'TX', 'TX-CG', 'TX-IES', 'TX-RE', 'IM', 'IM-CG'";

                ModuleControl moduleControl = ModuleControl.GetOrCreate(myDBSetting);

                // TX-ES is added to the list only when the GST partial exemption module is
                // enabled.
                if (moduleControl.ModuleController.GSTPartialExemption.Enable)
				{
					taxTypeCodeSql = "'TX', 'TX-CG', 'TX-IES', 'TX-RE', 'IM', 'IM-CG', 'TX-ES'";
				}

				// A creditor filter is ANDed onto the base WHERE clause, after the bad-debt filter
				// that fills {1}.
				if (creditorSql.Length != 0)
				{
					creditorSql = " AND " + creditorSql;
				}
				// Base query. {0} is the unioned document source and {1} is the bad-debt filter.
				// Outstanding is NetTotal minus the knocked-off amount. Status is the BadDebtType
				// from ARAPBadDebt. BadDebtRecovery is 'T' when a recovery row for the document is
				// tied to an existing knock-off and to a journal entry that is not cancelled.
				string documentSql = "Select Doc.*, ISNULL(DocDate2, DocDate) AS OriginalDocDate, (Doc.NetTotal - COALESCE(Payment.PaymentAmt, 0)) AS Outstanding, Creditor.CompanyName, (Select BadDebtType from ARAPBadDebt d Where d.DocKey=Doc.DocKey) AS Status, CASE WHEN (select Count(r.DocKey) from ARAPBadDebtRecovery r Inner Join (Select DocKey, KnockOffDocKey From APPaymentKnockOff Union All Select DocKey, KnockOffDocKey From APCNKnockOff Union All Select DocKey, KnockOffDocKey From APContraKnockOff) k On r.PaymentDocKey = k.DocKey AND r.DocKey = k.KnockOffDocKey Inner Join JE On r.JEDocKey = JE.DocKey Where r.DocKey=Doc.DocKey AND JE.Cancelled = 'F')>0 THEN 'T' ELSE 'F' END AS BadDebtRecovery, (Select JEDocKey from ARAPBadDebt d Where d.DocKey=Doc.DocKey) AS JEDocKey From {0} Left Outer Join Creditor ON Doc.CreditorCode=Creditor.AccNo Where ISNULL(DocDate2, DocDate) <= @SearchDate AND DocDate <= @SearchDate2 AND Cancelled='F' AND ({1})" + creditorSql;
				// Sums payment, credit-note and contra knock-off amounts per document, counting
				// only knock-offs with GainLossDate up to @SearchDate2. The sum is joined back to
				// each document on key and type.
				string paymentAmtSql = string.Format(" Left Outer Join (Select a.DocKey, a.DocType, Sum(COALESCE(b.Amount, 0)) AS PaymentAmt From (Select DocKey, '{0}' AS DocType From APInvoice UNION ALL Select DocKey,'{1}' AS DocType From APDN)a Left Outer Join (Select KnockOffDocKey, KnockOffDocType, Amount, GainLossDate From APPaymentKnockOff UNION ALL Select KnockOffDocKey, KnockOffDocType, Amount, GainLossDate From APCNKnockOff UNION ALL Select KnockOffDocKey, KnockOffDocType, Amount, GainLossDate From APContraKnockOff)b On a.DocKey = b.KnockOffDocKey AND a.DocType = b.KnockOffDocType Where GainLossDate <= @SearchDate2 Group By a.DocKey, a.DocType)Payment On Doc.DocKey=Payment.DocKey AND Doc.DocType=Payment.DocType", "PB", "PD");

				// Unions APInvoice as "PB" and APDN as "PD" into one derived table named Doc, with
				// the payment join appended after it.
				string apDocSql = string.Format("(Select DocKey, '{0}' AS DocType, DocNo, SupplierInvoiceNo, DocDate2, DocDate, DueDate, Description, PurchaseAgent, CurrencyCode, Total, LocalTotal, Tax, LocalTax, NetTotal, LocalNetTotal, PaymentAmt, LocalPaymentAmt, CreditorCode, Cancelled From APInvoice UNION ALL Select DocKey, '{1}' AS DocType, DocNo, SupplierInvoiceNo, DocDate2, DocDate, DueDate, Description, PurchaseAgent, CurrencyCode, Total, LocalTotal, Tax, LocalTax, NetTotal, LocalNetTotal, PaymentAmt, LocalPaymentAmt, CreditorCode, Cancelled From APDN)Doc{2} ", "PB", "PD", paymentAmtSql);
				// Every fill below inherits this timeout because the same command object is
				// reused.
				cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
				try
				{
					// Any leftover temporary index from an earlier run is dropped first, so the
					// CREATE statements below do not fail on an existing name.
					myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[ARAPBadDebt]') and name = N'IX_ARAPBadDebt_DocKey_Temp') DROP INDEX IX_ARAPBadDebt_DocKey_Temp ON dbo.ARAPBadDebt");
					myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[ARAPBadDebt]') and name = N'IX_ARAPBadDebt_DocKey_DocType_Temp') DROP INDEX IX_ARAPBadDebt_DocKey_DocType_Temp ON dbo.ARAPBadDebt");
					myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[Creditor]') and name = N'IX_Creditor_AccNo_Temp') DROP INDEX IX_Creditor_AccNo_Temp ON dbo.Creditor");
					myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[JE]') and name = N'IX_JE_Cancelled_DocKey_Temp') DROP INDEX IX_JE_Cancelled_DocKey_Temp ON dbo.JE");
					myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[APDN]') and name = N'IX_APDN_BadDebtInfo_Temp') DROP INDEX IX_APDN_BadDebtInfo_Temp ON dbo.APDN");
                    myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[APDNDTL]') and name = N'IX_APDNDTL_DocKey_TaxType_Temp') DROP INDEX IX_APDNDTL_DocKey_TaxType_Temp ON dbo.APDNDTL");
					myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[APInvoice]') and name = N'IX_APInvoice_BadDebtInfo_Temp') DROP INDEX IX_APInvoice_BadDebtInfo_Temp ON dbo.APInvoice");
                    myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[APInvoiceDTL]') and name = N'IX_APInvoiceDTL_DocKey_TaxType_Temp') DROP INDEX IX_APInvoiceDTL_DocKey_TaxType_Temp ON dbo.APInvoiceDTL");
					myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[APCNKnockOff]') and name = N'IX_APCNKnockOff_BadDebtInfo_Temp') DROP INDEX IX_APCNKnockOff_BadDebtInfo_Temp ON dbo.APCNKnockOff");
					myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[APPaymentKnockOff]') and name = N'IX_APPaymentKnockOff_BadDebtInfo_Temp') DROP INDEX IX_APPaymentKnockOff_BadDebtInfo_Temp ON dbo.APPaymentKnockOff");

					// The temporary indexes cover the bad-debt, creditor, journal entry, document,
					// detail and knock-off columns the queries read. They exist only while this
					// method runs and are dropped again in the finally block.
					myDBSetting.ExecuteNonQuery("CREATE NONCLUSTERED INDEX [IX_ARAPBadDebt_DocKey_Temp] ON [dbo].[ARAPBadDebt] ([DocKey] ASC) INCLUDE ([BadDebtType]) ON [PRIMARY]");
					myDBSetting.ExecuteNonQuery("CREATE NONCLUSTERED INDEX [IX_ARAPBadDebt_DocKey_DocType_Temp] ON [dbo].[ARAPBadDebt] ([DocKey] ASC,[DocType] ASC) INCLUDE ([JEDocKey],[BadDebtType]) ON [PRIMARY]");
					myDBSetting.ExecuteNonQuery("CREATE NONCLUSTERED INDEX [IX_Creditor_AccNo_Temp] ON [dbo].[Creditor] ([AccNo] ASC) INCLUDE ([CompanyName]) ON [PRIMARY]");
					myDBSetting.ExecuteNonQuery("CREATE NONCLUSTERED INDEX [IX_JE_Cancelled_DocKey_Temp] ON [dbo].[JE] ([Cancelled] ASC,[DocKey] ASC) ON [PRIMARY]");
					myDBSetting.ExecuteNonQuery("CREATE NONCLUSTERED INDEX [IX_APDN_BadDebtInfo_Temp] ON [dbo].[APDN] ([Tax] ASC,[DocDate] ASC,[Cancelled] ASC,[DocKey] ASC,[DocNo] ASC,[SupplierInvoiceNo] ASC,[DocDate2] ASC,[DueDate] ASC,[PurchaseAgent] ASC,[CurrencyCode] ASC,[Total] ASC,[LocalTotal] ASC,[LocalTax] ASC,[NetTotal] ASC,[LocalNetTotal] ASC)INCLUDE ([CreditorCode],[Description],[PaymentAmt],[LocalPaymentAmt]) ON [PRIMARY]");
                    myDBSetting.ExecuteNonQuery("CREATE NONCLUSTERED INDEX [IX_APDNDTL_DocKey_TaxType_Temp] ON [dbo].[APDNDTL] ([DocKey] ASC,[TaxType] ASC) ON [PRIMARY]");
					myDBSetting.ExecuteNonQuery("CREATE NONCLUSTERED INDEX [IX_APInvoice_BadDebtInfo_Temp] ON [dbo].[APInvoice] ([Tax] ASC,[DocDate] ASC,[Cancelled] ASC,[DocKey] ASC,[DocNo] ASC,[SupplierInvoiceNo] ASC,[DocDate2] ASC,[DueDate] ASC,[PurchaseAgent] ASC,[CurrencyCode] ASC,[Total] ASC,[LocalTotal] ASC,[LocalTax] ASC,[NetTotal] ASC,[LocalNetTotal] ASC) INCLUDE ([CreditorCode],[Description],[PaymentAmt],[LocalPaymentAmt]) ON [PRIMARY]");
                    myDBSetting.ExecuteNonQuery("CREATE NONCLUSTERED INDEX [IX_APInvoiceDTL_DocKey_TaxType_Temp] ON [dbo].[APInvoiceDTL] ([DocKey] ASC,[TaxType] ASC) ON [PRIMARY]");
					myDBSetting.ExecuteNonQuery("CREATE NONCLUSTERED INDEX [IX_APCNKnockOff_BadDebtInfo_Temp] ON [dbo].[APCNKnockOff] ([KnockOffDocKey] ASC,[GainLossDate] ASC,[Amount] ASC,[DocKey] ASC) ON [PRIMARY]");
					myDBSetting.ExecuteNonQuery("CREATE NONCLUSTERED INDEX [IX_APPaymentKnockOff_BadDebtInfo_Temp] ON [dbo].[APPaymentKnockOff] ([KnockOffDocKey] ASC,[GainLossDate] ASC,[Amount] ASC,[DocKey] ASC) ON [PRIMARY]");

					// The connection opens only after the index work, which runs through
					// myDBSetting and not through this connection.
					conn.Open();
					// Both dates are added once and reused by every query text assigned to cmd
					// below.
					cmd.Parameters.AddWithValue("@SearchDate", fromDate);
					cmd.Parameters.AddWithValue("@SearchDate2", myCriteria.SearchAPDocDate);
					// Merged mode: one table holding every marked document plus every taxed,
					// still-outstanding document that has at least one detail line with a listed
					// tax code.
					if (mergeData)
					{
						// The first branch takes any document whose BadDebtType is not 0 (null
						// counts as 0). The second takes documents with non-zero tax, a non-zero
						// outstanding balance, and a qualifying detail line in APInvoiceDtl or
						// APDNDtl.
						badDebtDocKeySql = string.Format("Doc.DocKey IN (Select DocKey From ARAPBadDebt Where DocType IN ('{0}', '{1}') AND Coalesce(BadDebtType, 0) <> 0) OR (Tax != 0 AND (Doc.NetTotal - COALESCE(Payment.PaymentAmt, 0)) != 0 AND Doc.DocKey IN (Select d.DocKey From (Select DocKey, TaxType From APInvoiceDtl Union All Select DocKey, TaxType FRom APDNDtl) d Where TaxType IN (Select TaxType From TaxType Where IRASTaxCode IN ({2}))))", "PB", "PD", taxTypeCodeSql);

						cmd.CommandText = string.Format(documentSql, apDocSql, badDebtDocKeySql);
						SqlDataAdapter da = new SqlDataAdapter(cmd);
						da.Fill(result, "Document");
						// DocKey alone becomes the primary key, so Find and merge on this table go
						// by DocKey.
						DataColumn[] primaryKey = { result.Tables["Document"].Columns["DocKey"] };
						result.Tables["Document"].PrimaryKey = primaryKey;
					}
					else
					{
						// "None" holds the taxed, outstanding documents that have no non-zero
						// bad-debt type yet.
						badDebtDocKeySql = string.Format("Doc.DocKey NOT IN (Select DocKey From ARAPBadDebt Where DocType IN ('{0}', '{1}') AND Coalesce(BadDebtType, 0) <> 0) AND (Tax != 0 AND (Doc.NetTotal - COALESCE(Payment.PaymentAmt, 0)) != 0 AND Doc.DocKey IN (Select d.DocKey From (Select DocKey, TaxType From APInvoiceDtl Union All Select DocKey, TaxType FRom APDNDtl) d Where TaxType IN (Select TaxType From TaxType Where IRASTaxCode IN ({2}))))", "PB", "PD", taxTypeCodeSql);

						cmd.CommandText = string.Format(documentSql, apDocSql, badDebtDocKeySql);

						SqlDataAdapter da = new SqlDataAdapter(cmd);
						da.Fill(result, "None");
						DataColumn[] primaryKey = { result.Tables["None"].Columns["DocKey"] };
						result.Tables["None"].PrimaryKey = primaryKey;

						// Each of the next three queries picks documents by one exact BadDebtType
						// value, written into the SQL as its integer, and fills the table named
						// after that status.
						badDebtDocKeySql = string.Format("Doc.DocKey IN (Select DocKey From ARAPBadDebt Where DocType IN ('{0}', '{1}') AND Coalesce(BadDebtType, 0) = {2})", "PB", "PD", (int)APBadDebtType.BadDebtRelief);

						cmd.CommandText = string.Format(documentSql, apDocSql, badDebtDocKeySql);

						SqlDataAdapter da1 = new SqlDataAdapter(cmd);
						da1.Fill(result, "BDR");
						primaryKey = new DataColumn[] { result.Tables["BDR"].Columns["DocKey"] };
						result.Tables["BDR"].PrimaryKey = primaryKey;

						badDebtDocKeySql = string.Format("Doc.DocKey IN (Select DocKey From ARAPBadDebt Where DocType IN ('{0}', '{1}') AND Coalesce(BadDebtType, 0) = {2})", "PB", "PD", (int)APBadDebtType.BadDebt);

						cmd.CommandText = string.Format(documentSql, apDocSql, badDebtDocKeySql);

						SqlDataAdapter da2 = new SqlDataAdapter(cmd);
						da2.Fill(result, "BD");
						primaryKey = new DataColumn[] { result.Tables["BD"].Columns["DocKey"] };
						result.Tables["BD"].PrimaryKey = primaryKey;

						badDebtDocKeySql = string.Format("Doc.DocKey IN (Select DocKey From ARAPBadDebt Where DocType IN ('{0}', '{1}') AND Coalesce(BadDebtType, 0) = {2})", "PB", "PD", (int)APBadDebtType.BadDebtWithBDR);

						cmd.CommandText = string.Format(documentSql, apDocSql, badDebtDocKeySql);

						SqlDataAdapter da3 = new SqlDataAdapter(cmd);
						da3.Fill(result, "BDWithBDR");
						primaryKey = new DataColumn[] { result.Tables["BDWithBDR"].Columns["DocKey"] };
						result.Tables["BDWithBDR"].PrimaryKey = primaryKey;
					}
				}
				catch (SqlException snlEx)
				{
					// A SQL error goes to the shared handler. Tables filled before the error stay
					// in the returned DataSet.
					DataError.HandleSqlException(snlEx);
				}
				finally
				{
					// Cleanup runs on every path: the connection is closed first, then each
					// temporary index is dropped if it exists.
					conn.Close();
					conn.Dispose();

					myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[ARAPBadDebt]') and name = N'IX_ARAPBadDebt_DocKey_Temp') DROP INDEX IX_ARAPBadDebt_DocKey_Temp ON dbo.ARAPBadDebt");
					myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[ARAPBadDebt]') and name = N'IX_ARAPBadDebt_DocKey_DocType_Temp') DROP INDEX IX_ARAPBadDebt_DocKey_DocType_Temp ON dbo.ARAPBadDebt");
					myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[Creditor]') and name = N'IX_Creditor_AccNo_Temp') DROP INDEX IX_Creditor_AccNo_Temp ON dbo.Creditor");
					myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[JE]') and name = N'IX_JE_Cancelled_DocKey_Temp') DROP INDEX IX_JE_Cancelled_DocKey_Temp ON dbo.JE");
					myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[APDN]') and name = N'IX_APDN_BadDebtInfo_Temp') DROP INDEX IX_APDN_BadDebtInfo_Temp ON dbo.APDN");
                    myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[APDNDTL]') and name = N'IX_APDNDTL_DocKey_TaxType_Temp') DROP INDEX IX_APDNDTL_DocKey_TaxType_Temp ON dbo.APDNDTL");
					myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[APInvoice]') and name = N'IX_APInvoice_BadDebtInfo_Temp') DROP INDEX IX_APInvoice_BadDebtInfo_Temp ON dbo.APInvoice");
                    myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[APInvoiceDTL]') and name = N'IX_APInvoiceDTL_DocKey_TaxType_Temp') DROP INDEX IX_APInvoiceDTL_DocKey_TaxType_Temp ON dbo.APInvoiceDTL");
					myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[APCNKnockOff]') and name = N'IX_APCNKnockOff_BadDebtInfo_Temp') DROP INDEX IX_APCNKnockOff_BadDebtInfo_Temp ON dbo.APCNKnockOff");
					myDBSetting.ExecuteNonQuery("if exists(select * from sys.indexes where object_id = object_id(N'[dbo].[APPaymentKnockOff]') and name = N'IX_APPaymentKnockOff_BadDebtInfo_Temp') DROP INDEX IX_APPaymentKnockOff_BadDebtInfo_Temp ON dbo.APPaymentKnockOff");
				}

				return result;
			}
			#endregion

			#region LoadOutstandingAPBadDebtRecovery
			/// <summary>
			/// Finds knock-offs dated in the range against documents in bad-debt-relief status.
			/// Each knock-off becomes a detail row, and the paying documents become master rows
			/// linked to their details.
			/// </summary>
			public override DataSet LoadOutstandingAPBadDebtRecovery(DateTime fromDate, DateTime toDate)
			{
				SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
				SqlCommand cmd = new SqlCommand();
				DataSet result = new DataSet();

				cmd.Connection = conn;

				#region PPPC
				// Master query for payments ("PP"), credit notes ("PC") and contras ("CT"). Each
				// branch keeps only the keys in its own comma-separated parameter, expanded by the
				// LIST function.
				string ppDocSql = "Select '{0}' AS DocType, t.DocKey, DocNo, DocDate, Description, t.CreditorCode, CompanyName, RegisterNo From APPayment t Left Outer Join Creditor ON t.CreditorCode=Creditor.AccNo Where t.DocKey IN (SELECT * FROM LIST(@PPDocKeyList)) UNION ALL Select '{1}' AS DocType, t.DocKey, DocNo, DocDate, Description, t.CreditorCode, CompanyName, RegisterNo From APCN t Left Outer Join Creditor ON t.CreditorCode=Creditor.AccNo Where t.DocKey IN (SELECT * FROM LIST(@PCDocKeyList)) UNION ALL Select '{2}' AS DocType, t.DocKey, DocNo, DocDate, Description, t.CreditorCode, CompanyName, RegisterNo From ARAPContra t Left Outer Join Creditor ON t.CreditorCode=Creditor.AccNo Where t.DocKey IN (SELECT * FROM LIST(@CTDocKeyList)) ";

				// Detail query. Knock-offs of all three kinds are joined to the invoice or debit
				// note they settle, and to ARAPBadDebt rows whose type is {5}. GainLossDate must
				// fall within @FromDate..@ToDate, and the document date shown is ISNULL(DocDate2,
				// DocDate).
				string badDebtRecoveryDetailSql = "Select A.*, DocNo AS KnockOffDocNo, DocDate, DueDate, Description, NetTotal, CurrencyCode, ToTaxCurrencyRate From (Select '{0}' AS DocType, DocKey, KnockOffDocKey, KnockOffDocType, Amount, GainLossDate From APPaymentKnockOff UNION ALL Select '{1}' AS DocType, DocKey, KnockOffDocKey, KnockOffDocType, Amount, GainLossDate From APCNKnockOff UNION ALL Select '{2}' AS DocType, DocKey, KnockOffDocKey, KnockOffDocType, Amount, GainLossDate From APContraKnockOff) A Inner Join (Select '{3}' AS DocType, DocKey, DocNo, ISNULL(DocDate2, DocDate) AS DocDate, DueDate, Description, NetTotal, CurrencyCode, ToTaxCurrencyRate From APInvoice UNION ALL Select '{4}' AS DocType, DocKey, DocNo, ISNULL(DocDate2, DocDate) AS DocDate, DueDate, Description, NetTotal, CurrencyCode, ToTaxCurrencyRate From APDN)B On A.KnockOffDocKey = B.DocKey AND A.KnockOffDocType = B.DocType Inner Join ARAPBadDebt C On Coalesce(C.BadDebtType, 0) = {5} AND A.KnockOffDocKey = C.DocKey AND A.KnockOffDocType = C.DocType Where GainLossDate>=@FromDate AND GainLossDate<=@ToDate";
				cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
				#endregion
				try
				{
					// Same drop-then-create pattern as in LoadOutstandingAPDocumentWithTax, here
					// for two knock-off indexes led by GainLossDate.
					myDBSetting.ExecuteNonQuery("if exists (select * from sys.indexes where object_id = object_id(N'[dbo].[APCNKnockOff]') and name = N'IX_APCNKnockOff_BadDebtRecoveryInfo_Temp') DROP INDEX IX_APCNKnockOff_BadDebtRecoveryInfo_Temp ON dbo.APCNKnockOff");
					myDBSetting.ExecuteNonQuery("if exists (select * from sys.indexes where object_id = object_id(N'[dbo].[APPaymentKnockOff]') and name = N'IX_APPaymentKnockOff_BadDebtRecoveryInfo_Temp') DROP INDEX IX_APPaymentKnockOff_BadDebtRecoveryInfo_Temp ON dbo.APPaymentKnockOff");

					myDBSetting.ExecuteNonQuery("CREATE NONCLUSTERED INDEX [IX_APCNKnockOff_BadDebtRecoveryInfo_Temp] ON [dbo].[APCNKnockOff] ([GainLossDate] ASC,[DocKey] ASC,[KnockOffDocKey] ASC,[KnockOffDocType] ASC,[Amount] ASC) ON [PRIMARY]");
					myDBSetting.ExecuteNonQuery("CREATE NONCLUSTERED INDEX [IX_APPaymentKnockOff_BadDebtRecoveryInfo_Temp] ON [dbo].[APPaymentKnockOff] ([GainLossDate] ASC,[DocKey] ASC,[KnockOffDocKey] ASC,[KnockOffDocType] ASC,[Amount] ASC) ON [PRIMARY]");

					conn.Open();

					cmd.Parameters.AddWithValue("@FromDate", fromDate);
					cmd.Parameters.AddWithValue("@ToDate", toDate);

					#region APBadDebtRecoveryDetail
					// {5} is given the BadDebtRelief value, so only relief documents produce
					// recovery lines.
					cmd.CommandText = string.Format(badDebtRecoveryDetailSql, "PP", "PC", "CT", "PB", "PD", (int)APBadDebtType.BadDebtRelief);

					SqlDataAdapter da1 = new SqlDataAdapter(cmd);
					da1.Fill(result, "APBadDebtRecoveryDetail");
					// One detail row per pair of knock-off document and settled document, keyed on
					// all four type and key columns.
					DataColumn[] primaryKey = { result.Tables["APBadDebtRecoveryDetail"].Columns["DocType"], result.Tables["APBadDebtRecoveryDetail"].Columns["DocKey"], result.Tables["APBadDebtRecoveryDetail"].Columns["KnockOffDocType"], result.Tables["APBadDebtRecoveryDetail"].Columns["KnockOffDocKey"] };
					result.Tables["APBadDebtRecoveryDetail"].PrimaryKey = primaryKey;

					#endregion

					#region APBadDebtRecoveryMaster
					// Distinct (DocKey, DocType) pairs of the paying documents, so each master key
					// is listed once.
					System.Data.DataTable dtKnockOffDocKey = result.Tables["APBadDebtRecoveryDetail"].DefaultView.ToTable(true, new string[] { "DocKey", "DocType" });

					ArrayList listPPDocKey = new ArrayList();
					ArrayList listPCDocKey = new ArrayList();
					ArrayList listCTDocKey = new ArrayList();

					// Rows are split by paying-document type. Any type other than PP, PC or CT is
					// left out.
					foreach (DataRow dr in dtKnockOffDocKey.Rows)
					{
						if (dr["DocType"].ToString() == "PP")
						{
							listPPDocKey.Add(Convert.ToInt64(dr["DocKey"]));
						}
						else if (dr["DocType"].ToString() == "PC")
						{
							listPCDocKey.Add(Convert.ToInt64(dr["DocKey"]));
						}
						else if (dr["DocType"].ToString() == "CT")
						{
							listCTDocKey.Add(Convert.ToInt64(dr["DocKey"]));
						}
					}

					// A type with no knock-offs gets an empty list string.
					string ppDocKeyList = ArrayToString(listPPDocKey);
					string pcDocKeyList = ArrayToString(listPCDocKey);
					string ctDocKeyList = ArrayToString(listCTDocKey);

					// The date parameters are cleared because the master query uses only the three
					// list parameters.
					cmd.Parameters.Clear();
					cmd.Parameters.AddWithValue("@PPDocKeyList", ppDocKeyList);
					cmd.Parameters.AddWithValue("@PCDocKeyList", pcDocKeyList);
					cmd.Parameters.AddWithValue("@CTDocKeyList", ctDocKeyList);

					// The three type literals are placed to match the parameter each branch reads.
					cmd.CommandText = string.Format(ppDocSql, "PP", "PC", "CT");
					SqlDataAdapter da2 = new SqlDataAdapter(cmd);
					da2.Fill(result, "APBadDebtRecoveryMaster");
					primaryKey = new DataColumn[] { result.Tables["APBadDebtRecoveryMaster"].Columns["DocType"], result.Tables["APBadDebtRecoveryMaster"].Columns["DocKey"] };
					result.Tables["APBadDebtRecoveryMaster"].PrimaryKey = primaryKey;
					#endregion

					// The relation links master (DocType, DocKey) to detail (DocType, DocKey) with
					// createConstraints false, so adding it does not require every detail to have
					// a matching master row.
					DataRelation relOriginalDetail = new DataRelation("APBadDebtRecovery", new DataColumn[] { result.Tables["APBadDebtRecoveryMaster"].Columns["DocType"], result.Tables["APBadDebtRecoveryMaster"].Columns["DocKey"] }, new DataColumn[] { result.Tables["APBadDebtRecoveryDetail"].Columns["DocType"], result.Tables["APBadDebtRecoveryDetail"].Columns["DocKey"] }, false);
					result.Relations.Add(relOriginalDetail);
				}
				catch (SqlException snlEx)
				{
					DataError.HandleSqlException(snlEx);
				}
				finally
				{
					conn.Close();
					conn.Dispose();
					myDBSetting.ExecuteNonQuery("if exists (select * from sys.indexes where object_id = object_id(N'[dbo].[APCNKnockOff]') and name = N'IX_APCNKnockOff_BadDebtRecoveryInfo_Temp') DROP INDEX IX_APCNKnockOff_BadDebtRecoveryInfo_Temp ON dbo.APCNKnockOff");
					myDBSetting.ExecuteNonQuery("if exists (select * from sys.indexes where object_id = object_id(N'[dbo].[APPaymentKnockOff]') and name = N'IX_APPaymentKnockOff_BadDebtRecoveryInfo_Temp') DROP INDEX IX_APPaymentKnockOff_BadDebtRecoveryInfo_Temp ON dbo.APPaymentKnockOff");
				}

				return result;
			}
			#endregion

			#region LoadAPBadDebtData
			/// <summary>
			/// Every bad-debt row of AP type ("PB" or "PD") in the shared ARAPBadDebt table.
			/// </summary>
			public override DataTable LoadAPBadDebtData()
			{
				DataTable result = new DataTable();
				string sql = string.Format("Select * From ARAPBadDebt Where DocType IN ('{0}', '{1}')", "PB", "PD");
				result = myDBSetting.GetDataTable(sql, true);

				return result;
			}

			/// <summary>
			/// At most the single row for this document key and type. An empty table means the
			/// document has not been marked yet.
			/// </summary>
			protected override DataTable LoadAPBadDebtData(long docKey, string docType)
			{
				DataTable result = new DataTable();
				string sql = "Select * From ARAPBadDebt Where DocKey=? AND DocType=?";
				result = myDBSetting.GetDataTable(sql, true, docKey, docType);

				return result;
			}
			#endregion

			#region LoadAPBadDebtRecoveryData
			/// <summary>
			/// Every AP recovery row in the shared ARAPBadDebtRecovery table.
			/// </summary>
			public override DataTable LoadAPBadDebtRecoveryData()
			{
				DataTable result = new DataTable();
				string sql = string.Format("Select * From ARAPBadDebtRecovery Where DocType IN ('{0}', '{1}')", "PB", "PD");
				result = myDBSetting.GetDataTable(sql, true);

				return result;
			}

			/// <summary>
			/// AP recovery rows whose journal-entry date lies in the range, both ends included.
			/// </summary>
			public override DataTable LoadAPBadDebtRecoveryData(DateTime fromDate, DateTime toDate)
			{
				DataTable result = new DataTable();
				string sql = string.Format("Select * From ARAPBadDebtRecovery Where DocType IN ('{0}', '{1}') AND JEDocDate>=? AND JEDocDate<=?", "PB", "PD");
				result = myDBSetting.GetDataTable(sql, true, fromDate, toDate);

				return result;
			}

			/// <summary>
			/// Every recovery row created by one paying document. The RemoveJE overload uses it to
			/// find the journal entries to remove.
			/// </summary>
			protected override DataTable LoadAPBadDebtRecoveryData(long paymentDocKey, string paymentDocType)
			{
				DataTable result = new DataTable();
				string sql = "Select * From ARAPBadDebtRecovery Where PaymentDocKey=? AND PaymentDocType=?";
				result = myDBSetting.GetDataTable(sql, true, paymentDocKey, paymentDocType);

				return result;
			}

			/// <summary>
			/// Recovery rows for one bad-debt document and one paying document.
			/// </summary>
			protected override DataTable LoadAPBadDebtRecoveryData(long docKey, string docType, long paymentDocKey, string paymentDocType)
			{
				DataTable result = new DataTable();
				string sql = "Select * From ARAPBadDebtRecovery Where DocKey=? AND DocType=? AND PaymentDocKey=? AND PaymentDocType=?";
				result = myDBSetting.GetDataTable(sql, true, docKey, docType, paymentDocKey, paymentDocType);

				return result;
			}
			#endregion

			#region LoadAPDocumentWithTax
			/// <summary>
			/// Returns one document row whose TaxableAmt and Tax are totals over its qualifying tax
			/// lines, with partial-exemption rules applied. The outstanding amount is taken as of
			/// the criteria date.
			/// </summary>
			public override DataRow LoadAPDocumentWithTax(long docKey, string docType, bool isOutstanding, DBSetting dbSetting)
			{
				string apDocType = string.Empty;
				string outstandingSql = "";

				// "PB" reads APInvoice. Any other type reads APDN, and the detail table name is
				// formed by appending "DTL".
				if (docType == "PB")
				{
					apDocType = "APInvoice";
				}
				else
				{
					apDocType = "APDN";
				}

				// Same knock-off sum as in the outstanding search, but with a positional date
				// parameter, and the join is pinned to the requested document type.
				string paymentAmtSql = string.Format(" Left Outer Join (Select a.DocKey, a.DocType, Sum(COALESCE(b.Amount, 0)) AS PaymentAmt From (Select DocKey, '{0}' AS DocType From APInvoice UNION ALL Select DocKey,'{1}' AS DocType From APDN)a Left Outer Join (Select KnockOffDocKey, KnockOffDocType, Amount, GainLossDate From APPaymentKnockOff UNION ALL Select KnockOffDocKey, KnockOffDocType, Amount, GainLossDate From APCNKnockOff UNION ALL Select KnockOffDocKey, KnockOffDocType, Amount, GainLossDate From APContraKnockOff)b On a.DocKey = b.KnockOffDocKey AND a.DocType = b.KnockOffDocType Where GainLossDate <= ? Group By a.DocKey, a.DocType)Payment On a.DocKey=Payment.DocKey AND Payment.DocType='{2}'", "PB", "PD", docType == "PB" ? "PB" : "PD");
				// When isOutstanding is set, a document with nothing left to pay gives no rows.
				if (isOutstanding)
				{
					outstandingSql = "AND (a.NetTotal - COALESCE(Payment.PaymentAmt, 0)) != 0";
				}

				// One row per detail line with a listed tax code. For tax-inclusive documents the
				// line tax is taken off TaxableAmt, so 107 with tax 7 gives 100. Header columns
				// repeat on every row, and FinalOutstanding is the stored Outstanding column.
				string documentSql = string.Format("Select a.DocKey, a.DocNo, ISNULL(a.TaxDate, a.DocDate) AS TaxDate, a.CurrencyCode, a.CurrencyRate, a.ToTaxCurrencyRate, a.SupplierInvoiceNo, a.CreditorCode, (a.NetTotal - COALESCE(Payment.PaymentAmt, 0)) AS Outstanding, a.Outstanding AS FinalOutstanding, a.NetTotal, (CASE WHEN a.InclusiveTax='T' THEN Coalesce(b.TaxableAmt, 0) - Coalesce(b.Tax, 0) ELSE Coalesce(b.TaxableAmt, 0) END) as TaxableAmt, Coalesce(b.Tax, 0) as Tax, c.IRASTaxCode From {0} a Left Outer Join {0}DTL b On a.DocKey=b.DocKey Left Outer Join TaxType c On b.TaxType = c.TaxType{1} Where a.DocKey = ? AND a.Cancelled='F' AND a.Tax != 0 {2} AND c.IRASTaxCode IN ('TX', 'TX-CG', 'TX-IES', 'TX-RE', 'IM', 'IM-CG', 'TX-ES') ", apDocType, paymentAmtSql, outstandingSql);

				// The full table is used for per-line summing and tax-code checks. The parameters
				// are given in placeholder order: date, then key.
				DataTable dtblAPInv = dbSetting.GetDataTable(documentSql, false, myCriteria.SearchAPDocDate, docKey);
				// The same query is run again to get a single row to return. Its TaxableAmt and
				// Tax are overwritten with the totals below.
				DataRow apInvRow = dbSetting.GetFirstDataRow(documentSql, myCriteria.SearchAPDocDate, docKey);

				// When nothing matches, the row from GetFirstDataRow is returned without changes.
				if (dtblAPInv.Rows.Count > 0 && apInvRow != null)
				{
					decimal totalTaxable = 0;
					decimal totalTax = 0;
					bool isDeMinimis = false;
					// The default recovery rate of 100 counts TX-RE lines in full when no
					// partial-exemption rate is found.
					decimal irRate = 100;

					// Partial-exemption data is loaded only when a TX-RE or TX-ES line is present.
					if (dtblAPInv.Select("IRASTaxCode IN ('TX-RE', 'TX-ES')").Length != 0)
					{
						GSTPartialExemptionCommand gstPartialExemptionCmd = GSTPartialExemptionCommand.Create(dbSetting);
						// The tax date picks the period. The first exemption record whose
						// FromDate..ToDate periods include it supplies IsDeMinimis and IRRate.
						Period period = new Period(Convert.ToDateTime(apInvRow["TaxDate"]));

						gstPartialExemptionCmd.LoadData(period, period, false);

						foreach (DataRow drow in gstPartialExemptionCmd.DtblGSTPartialExemption.Rows)
						{
							Period fromPeriod = new Period(Convert.ToDateTime(drow["FromDate"]));
							Period toPeriod = new Period(Convert.ToDateTime(drow["ToDate"]));

							if ((period.PeriodNo >= fromPeriod.PeriodNo) && (period.PeriodNo <= toPeriod.PeriodNo))
							{
								if (drow["IsDeMinimis"] != DBNull.Value)
								{
									isDeMinimis = Convert.TextToBoolean(drow["IsDeMinimis"]);
								}

								// A null IRRate stops the search and keeps the rate at 100.
								// IsDeMinimis has already been taken from that record.
								if (drow["IRRate"] == DBNull.Value)
								{
									break;
								}

								irRate = Convert.ToDecimal(drow["IRRate"]);
								break;
							}
						}
					}

					// Totals the lines. TX-RE lines are scaled by the rate, TX-ES lines count only
					// under de minimis, and every other listed code counts in full.
					foreach (DataRow drow in dtblAPInv.Rows)
					{
						// For example, a rate of 60 turns taxable 1000 and tax 70 into 600 and 42.
						if (drow["IRASTaxCode"].ToString() == "TX-RE")
						{
							//partial exemption - apply the IR rate
							totalTaxable += (Convert.ToDecimal(drow["TaxableAmt"]) * irRate) / 100;
							totalTax += (Convert.ToDecimal(drow["Tax"]) * irRate) / 100;
						}
						else if (drow["IRASTaxCode"].ToString() == "TX-ES")
						{
							// Without de minimis, TX-ES lines add nothing to either total.
							if (isDeMinimis)			//De Minimis
							{
								totalTaxable += Convert.ToDecimal(drow["TaxableAmt"]);
								totalTax += Convert.ToDecimal(drow["Tax"]);
							}
						}
						else
						{
							totalTaxable += Convert.ToDecimal(drow["TaxableAmt"]);
							totalTax += Convert.ToDecimal(drow["Tax"]);
						}
					}

					// The tax-code column is removed from the table behind the returned row, so
					// callers do not see a per-line field on a total row.
					if (apInvRow.Table.Columns.Contains("IRASTaxCode"))
					{
						apInvRow.Table.Columns.Remove("IRASTaxCode");
					}

					// The first line's amounts are replaced with the document totals.
					apInvRow["TaxableAmt"] = totalTaxable;
					apInvRow["Tax"] = totalTax;
				}

				return apInvRow;
			}
			#endregion

			#region LoadCreditorData
			/// <summary>
			/// Name and registration numbers of one creditor, read through the given setting.
			/// </summary>
			public override DataRow LoadCreditorData(string creditorCode, DBSetting dbSetting)
			{
				return dbSetting.GetFirstDataRow("Select CompanyName, RegisterNo, TaxRegisterNo From Creditor Where AccNo=?", creditorCode);
			}
			#endregion

			#region SaveAPBadDebtData
			/// <summary>
			/// Writes the inserts, changes and deletes in the table back to ARAPBadDebt through the
			/// given setting. A concurrency conflict becomes a DataAccessException with the
			/// update-failed message, and the original exception is kept as the inner exception.
			/// </summary>
			protected override void SaveAPBadDebtData(DataTable dt, DBSetting dbSetting)
			{
				try
				{
					dbSetting.SimpleSaveDataTable(dt, "SELECT * FROM ARAPBadDebt");
				}
				catch (DBConcurrencyException ex)
				{
					throw new DataAccessException(Localizer.GetString(BaseStringId.ConcurrencyUpdateFail), ex);
				}
			}
			#endregion

			#region DeleteAPBadDebtData
			/// <summary>
			/// Removes the bad-debt row of one document. Arguments are passed in placeholder order:
			/// type, then key.
			/// </summary>
			protected override void DeleteAPBadDebtData(long docKey, string docType)
			{
				try
				{
					// Runs on myDBSetting, so it is not part of any caller transaction.
					myDBSetting.ExecuteNonQuery("DELETE FROM ARAPBadDebt WHERE DocType=? AND DocKey=?", docType, docKey);
				}
				catch (DBConcurrencyException)
				{
					throw new DataAccessException(Localizer.GetString(BaseStringId.ConcurrencyDeleteFail));
				}
			}
			#endregion

			#region SaveAPBadDebtRecoveryData
			/// <summary>
			/// Same save pattern as SaveAPBadDebtData, applied to ARAPBadDebtRecovery.
			/// </summary>
			protected override void SaveAPBadDebtRecoveryData(DataTable dt, DBSetting dbSetting)
			{
				try
				{
					dbSetting.SimpleSaveDataTable(dt, "SELECT * FROM ARAPBadDebtRecovery");
				}
				catch (DBConcurrencyException ex)
				{
					throw new DataAccessException(Localizer.GetString(BaseStringId.ConcurrencyUpdateFail), ex);
				}
			}
			#endregion

			#region DeleteAPBadDebtRecoveryData
			/// <summary>
			/// Deletes the recovery row for one bad-debt document and one paying document through
			/// the given setting. A concurrency conflict becomes a DataAccessException with the
			/// delete-failed message.
			/// </summary>
			protected override void DeleteAPBadDebtRecoveryData(long docKey, string docType, long paymentDocKey, string paymentDocType, DBSetting dbSetting)
			{
				try
				{
					dbSetting.ExecuteNonQuery("DELETE FROM ARAPBadDebtRecovery WHERE DocType=? AND DocKey=? AND PaymentDocType=? AND PaymentDocKey=?", docType, docKey, paymentDocType, paymentDocKey);
				}
				catch (DBConcurrencyException)
				{
					throw new DataAccessException(Localizer.GetString(BaseStringId.ConcurrencyDeleteFail));
				}
			}
			#endregion

			#region GetDocKey
			/// <summary>
			/// Looks up the key of a document by its number, in APInvoice for "PB" and in APDN for
			/// any other type.
			/// </summary>
			protected override long GetDocKey(string docNo, string docType)
			{
				string apDocType = string.Empty;
				if (docType == "PB")
				{
					apDocType = "APInvoice";
				}
				else
				{
					apDocType = "APDN";
				}

				string sql = string.Format("SELECT DocKey FROM {0} WHERE DocNo=?", apDocType);
				object docKey = myDBSetting.ExecuteScalar(sql, docNo);
				// No match returns 0. Otherwise the scalar is converted to a long key.
				if (docKey == null)
					return 0;
				else
					return Convert.ToInt64(docKey);
			}
			#endregion

			#endregion
		}
		#endregion
	}
	#endregion
}
