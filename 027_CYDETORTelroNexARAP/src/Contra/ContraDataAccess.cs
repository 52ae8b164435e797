/*
 * Stores and posts A/R–A/P contras, where a debtor's invoices and debit notes are set off against
 * the same company's creditor documents. Create builds the SQL Server subclass and fills the
 * shared settings, fiscal periods and user authentication that every helper here reads. The
 * protected helpers work on a DataSet whose ARAPContra table holds the header in row 0, plus one
 * knock-off table and one knock-off detail table per side, and on a second DataSet with the
 * settled invoices and debit notes. Each helper branches on the header's RowState and reads
 * Original values, so they must run before the DataSet's changes are accepted. The helpers check
 * the header, apply knock-offs to the documents, set gain/loss dates, post GL and opening-balance
 * entries, and log the changes.
 */
using System;
using System.Collections;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.ARAP.ARBadDebt;
using CYDETOR.TelroNex.ARAP.APBadDebt;
using CYDETOR.TelroNex.ActivityStream;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.Contra
{
	/// <summary>
	/// Data access for A/R and A/P contras: a debtor's invoices and debit notes are set off against
	/// the same company's creditor invoices and debit notes. Written from its callers
	/// (SqlContraDataAccess, which holds the SQL; the contra forms; the AR/AP documents' rebuilds;
	/// year end) and from the sibling payment data-access classes. The contra posts, under its own
	/// journal type, the debtor's credit and the creditor's debit against the temporary account
	/// (both at the contra's rate, so the temporary account nets to nil), and, per knock-off, the
	/// exchange gain or loss between the knocked-off document's rate and the contra's rate.
	/// </summary>
	public abstract class ContraDataAccess
	{
		/// <summary>
		/// Create copies these from FiscalYear. AddGainLossRows uses both to move early gain/loss
		/// dates forward, and PostOBTrans uses the fiscal-year start's period number.
		/// </summary>
		internal Period FiscalYearStartPeriod;
		internal Period ActualDataStartPeriod;
		/// <summary>
		/// Create fills these only on its SQL branch. Any instance made another way has them null,
		/// and the checks, rounding and audit code below would fail.
		/// </summary>
		internal FiscalYear myFiscalYear;
		internal GeneralSetting myGeneralSetting;
		internal DecimalSetting myDecimalSetting;
		internal UserAuthentication myUserAuthentication;
		/// <summary>
		/// When true, PostGL keeps a deleted contra's postings, PostGLTrxIDTrash writes nothing and
		/// CheckKnockOffDocBadDebt is skipped.
		/// </summary>
		internal bool YearEndClosing;
		internal DateTime YearEndDate;
		/// <summary>
		/// Defaults to true. Clearing it turns off CheckKnockOffDocBadDebt without setting year-end
		/// closing.
		/// </summary>
		internal bool CheckKnockOffBadDebt = true;

		/// <summary>
		/// The one document type used as the GL source type, the numbering series in EndUpdate, the
		/// opening-balance key, the audit-log type and the trash row's DocType.
		/// </summary>
		public const string DocType = "CT";
		/// <summary>
		/// Each side's invoice type is compared with a knock-off's KnockOffDocType to pick the
		/// invoice tables. Any other value, not only the debit-note type, selects the debit-note
		/// tables.
		/// </summary>
		public const string ARInvoiceDocType = "RI";
		public const string ARDNDocType = "RD";
		public const string APInvoiceDocType = "PB";
		public const string APDNDocType = "PD";

		#region Table and column names
		public const string ARAPCONTRA_TABLE = "ARAPContra";
		public const string ARCONTRAKNOCKOFF_TABLE = "ARContraKnockOff";
		public const string ARCONTRAKNOCKOFFDETAIL_TABLE = "ARContraKnockOffDetail";
		public const string APCONTRAKNOCKOFF_TABLE = "APContraKnockOff";
		public const string APCONTRAKNOCKOFFDETAIL_TABLE = "APContraKnockOffDetail";
		public const string ARINVOICE_TABLE = "ARInvoice";
		public const string ARINVOICEDTL_TABLE = "ARInvoiceDTL";
		public const string ARDN_TABLE = "ARDN";
		public const string ARDNDTL_TABLE = "ARDNDTL";
		public const string APINVOICE_TABLE = "APInvoice";
		public const string APINVOICEDTL_TABLE = "APInvoiceDTL";
		public const string APDN_TABLE = "APDN";
		public const string APDNDTL_TABLE = "APDNDTL";

		public const string DOCKEY_COL = "DocKey";
		public const string DOCNO_COL = "DocNo";
		public const string DEBTORCODE_COL = "DebtorCode";
		public const string CREDITORCODE_COL = "CreditorCode";
		public const string TEMPACCNO_COL = "TempAccNo";
		public const string JOURNALTYPE_COL = "JournalType";
		public const string DOCDATE_COL = "DocDate";
		public const string DESCRIPTION_COL = "Description";
		public const string PROJNO_COL = "ProjNo";
		public const string DEPTNO_COL = "DeptNo";
		public const string CURRENCYCODE_COL = "CurrencyCode";
		public const string CURRENCYRATE_COL = "CurrencyRate";
		public const string NETTOTAL_COL = "NetTotal";
		public const string ARLOCALNETTOTAL_COL = "ARLocalNetTotal";
		public const string APLOCALNETTOTAL_COL = "APLocalNetTotal";
		public const string ARKNOCKOFFAMT_COL = "ARKnockoffAmt";
		public const string APKNOCKOFFAMT_COL = "APKnockoffAmt";
		public const string CANCELLED_COL = "Cancelled";
		public const string GLTRXID_COL = "GLTrxID";
		public const string LASTMODIFIED_COL = "LastModified";
		public const string LASTMODIFIEDUSERID_COL = "LastModifiedUserID";
		public const string CREATEDTIMESTAMP_COL = "CreatedTimeStamp";
		public const string CREATEDUSERID_COL = "CreatedUserID";
		public const string SOURCETYPE_COL = "SourceType";
		public const string SOURCEKEY_COL = "SourceKey";

		public const string KNOCKOFFKEY_COL = "KnockOffKey";
		public const string KNOCKOFFDOCTYPE_COL = "KnockOffDocType";
		public const string KNOCKOFFDOCKEY_COL = "KnockOffDocKey";
		public const string KNOCKOFFDOCNO_COL = "KnockOffDocNo";
		public const string KOAMOUNT_COL = "Amount";
		public const string GAINLOSSDATE_COL = "GainLossDate";
		public const string KNOCKOFFDTLKEY_COL = "KnockOffDtlKey";
		public const string LOCALINVOICEAMT_COL = "LocalInvoiceAmt";

		/// <summary>
		/// The X columns are looked up in the settled documents' tables in the documents DataSet,
		/// not in the contra's own tables.
		/// </summary>
		public const string XDOCNO_COL = "DocNo";
		public const string XDOCDATE_COL = "DocDate";
		public const string XDUEDATE_COL = "DueDate";
		public const string XCURRENCYRATE_COL = "CurrencyRate";
		public const string XNETTOTAL_COL = "NetTotal";
		public const string XPAYMENTAMT_COL = "PaymentAmt";
		public const string XOUTSTANDING_COL = "Outstanding";
		public const string XDTLKEY_COL = "DtlKey";
		public const string XSEQ_COL = "Seq";
		public const string XDTLNETAMOUNT_COL = "NetAmount";
		public const string XDTLKNOCKOFFAMOUNT_COL = "KnockOffAmount";
		#endregion

		#region Abstract members (SqlContraDataAccess)
		/// <summary>
		/// SqlContraDataAccess, the only class Create returns, implements these; loading, saving
		/// and the SQL belong there.
		/// </summary>
		public abstract ContraEntity NewContra();
		public abstract ContraEntity GetContra(long docKey);
		public abstract ContraEntity GetContra(string docNo);
		internal abstract void YearEndPostOBTrans(ContraEntity aContra, DateTime endDate);
		public abstract void SaveContra(ContraEntity aContra, string userID);
		public abstract void DeleteContra(long docKey, string userID);
		public abstract void DeleteContra(string docNo, string userID);
		public abstract DataTable LoadContraData(string[] columns, SearchCriteria criteria);
		public abstract DataTable LoadPaidDocuments(long docKey);
		public abstract ContraData GetDebtorData(string accNo, DateTime docDate);
		public abstract ContraData GetCreditorData(string accNo, DateTime docDate);
		public abstract string GetProjDesc(string projNo);
		public abstract string GetDeptDesc(string deptNo);
		public abstract GLTrans GetGLTrans(ContraEntity contra);
		protected abstract long GetDocKey(string docNo);
		protected abstract string GetAccountCurrencyCode(string accNo);
		protected abstract DataTable GetPartialPaymentKnockOffDetail(DataSet ds, DataSet documents, DBSetting dbSetting);
		protected abstract void GetGainLossAccData(string accNo, ref string gainAccount, ref string lossAccount, ref string gainLossJournalType);
		#endregion

		/// <summary>
		/// Raised before saving when knock-offs may carry an exchange gain or loss, so the user can
		/// set each knock-off's gain/loss date.
		/// </summary>
		public event ContraGetGainLossEventHandler GetGainLossDate;

		/// <summary>
		/// With no subscriber the args are left as constructed, so SetGainLossDate goes on with the
		/// dates it proposed.
		/// </summary>
		protected virtual void OnGetGainLossDate(ContraGetGainLossEventArgs e)
		{
			if (GetGainLossDate != null)
				GetGainLossDate(this, e);
		}

		/// <summary>
		/// Only the SQL Server type is accepted; any other server type throws ArgumentException
		/// before a half-filled object can be returned.
		/// </summary>
		public static ContraDataAccess Create(DBSetting dbSetting)
		{
			if (dbSetting.ServerType == DBServerType.SQL)
			{
				SqlContraDataAccess access = new SqlContraDataAccess(dbSetting);
				access.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
				access.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
				access.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
				access.myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
				access.FiscalYearStartPeriod = access.myFiscalYear.FiscalYearStartPeriod;
				access.ActualDataStartPeriod = access.myFiscalYear.ActualDataStartPeriod;
				return access;
			}
			throw new ArgumentException("Server type: " + dbSetting.ServerType + " is not supported.");
		}

		#region New record and stamps
		/// <summary>
		/// Adds the blank header: number &lt;&lt;New&gt;&gt; until EndUpdate, local currency at rate 1,
		/// nothing knocked off.
		/// </summary>
		protected void AddNewRecord(DataSet ds, DBSetting dbSetting)
		{
			// DocKey comes from the registry's global unique key the moment the blank row is made,
			// so it is already fixed before the first save.
			DataTable table = ds.Tables[ARAPCONTRA_TABLE];
			DataRow row = table.NewRow();
			DBRegistry reg = DBRegistry.Create(dbSetting);
			row[DOCKEY_COL] = reg.IncOne(new GlobalUniqueKey());
			row[DOCNO_COL] = "<<New>>";
			row[DEBTORCODE_COL] = "";
			row[CREDITORCODE_COL] = "";
			// With that registry option set, DateTime.MaxValue fills the date so the user must
			// enter one; otherwise the application's system date is used.
			if (reg.GetBoolean(new EmptyDateInGRPNewDocument()))
				row[DOCDATE_COL] = DateTime.MaxValue;
			else
				row[DOCDATE_COL] = CYDETOR.TelroNex.Application.SystemDate;
			row[CURRENCYCODE_COL] = myGeneralSetting.LocalCurrencyCode;
			row[CURRENCYRATE_COL] = 1;
			// These columns are written only if the table has them, so a header table without the
			// local-total or knock-off columns still gets a valid row.
			SetIfColumn(row, NETTOTAL_COL, 0m);
			SetIfColumn(row, ARLOCALNETTOTAL_COL, 0m);
			SetIfColumn(row, APLOCALNETTOTAL_COL, 0m);
			SetIfColumn(row, ARKNOCKOFFAMT_COL, 0m);
			SetIfColumn(row, APKNOCKOFFAMT_COL, 0m);
			// Cancelled is stored as text and read back with TextToBoolean everywhere below.
			row[CANCELLED_COL] = Convert.BooleanToText(false);
			// These stamps are placeholders; EndUpdate replaces them with the server time and the
			// saving user.
			row[LASTMODIFIED_COL] = DateTime.Now;
			row[LASTMODIFIEDUSERID_COL] = "";
			row[CREATEDTIMESTAMP_COL] = DateTime.Now;
			row[CREATEDUSERID_COL] = "";
			// The new contra starts with the logged-in user's default project, if the table has a
			// ProjNo column.
			SetIfColumn(row, PROJNO_COL, myUserAuthentication.DefaultProject);
			table.Rows.Add(row);
		}

		/// <summary>
		/// Does nothing when the column is absent. A null value is stored as DBNull.
		/// </summary>
		private static void SetIfColumn(DataRow row, string column, object value)
		{
			if (row.Table.Columns.Contains(column))
				row[column] = value == null ? DBNull.Value : value;
		}

		/// <summary>
		/// Stamps creator and modifier with the server time and numbers a new contra from the "CT"
		/// series. bUseLastModified keeps the LastModified already in the row (internal rebuilds).
		/// </summary>
		protected void EndUpdate(DataSet ds, string userID, string docNoFormat, DBSetting dbSetting, bool bUseLastModified)
		{
			// An unchanged DataSet returns early, so opening and re-saving without edits keeps the
			// old stamps and number.
			DataRow row = ds.Tables[ARAPCONTRA_TABLE].Rows[0];
			if (!ds.HasChanges())
				return;
			DateTime serverTime = dbSetting.GetServerTime();
			// Only an Added header gets creator stamps, so editing never rewrites who created the
			// contra.
			if (row.RowState == DataRowState.Added)
			{
				row[CREATEDTIMESTAMP_COL] = serverTime;
				row[CREATEDUSERID_COL] = userID;
			}
			// The number is compared without case, and is drawn from the "CT" series for the
			// contra's date only while it is still the placeholder. A number the user typed is
			// kept.
			if (string.Compare(row[DOCNO_COL].ToString(), "<<New>>", true) == 0)
			{
				CYDETOR.TelroNex.Document.Document doc = CYDETOR.TelroNex.Document.Document.CreateDocument(dbSetting);
				row[DOCNO_COL] = doc.IncreaseNextNumber(DocType, docNoFormat, System.Convert.ToDateTime(row[DOCDATE_COL]));
			}
			// Internal rebuilds pass true to keep the stored LastModified, but the modifying user
			// is always overwritten.
			if (!bUseLastModified)
				row[LASTMODIFIED_COL] = serverTime;
			row[LASTMODIFIEDUSERID_COL] = userID;
		}
		#endregion

		#region Checks
		/// <summary>The rate must be above zero, and exactly 1 for the local currency.</summary>
		protected void CheckCurrencyRate(ContraEntity aContra, DBSetting dbSetting)
		{
			// The empty last argument means the error text carries no contra number suffix, unlike
			// the call in CheckIntegrity.
			ContraKnockOff.CheckCurrencyRate(aContra.CurrencyCode, aContra.CurrencyRate, myGeneralSetting.LocalCurrencyCode, "");
		}


		/// <summary>
		/// The header's codes, the currencies, the knock-off totals (each side's knock-offs add up to
		/// its knock-off amount, which may not exceed the contra amount; a cancelled contra has
		/// none), the knock-off details and the documents' owners.
		/// </summary>
		protected void CheckIntegrity(DataSet ds, DataSet documents, DBSetting dbSetting)
		{
			// A deleted header skips every check, so removing a contra with incomplete data is
			// never blocked.
			DataRow main = ds.Tables[ARAPCONTRA_TABLE].Rows[0];
			if (main.RowState == DataRowState.Deleted)
				return;
			// This suffix names the contra by its number and is appended to every message below.
			string where = " (" + Localizer.GetString(ContraString.ARAPContra, main[DOCNO_COL].ToString()) + ")";

			if (main[DOCNO_COL].ToString().Length == 0)
				throw new AppException(Localizer.GetString(ContraString.EmptyDocNo, where));
			string debtor = main[DEBTORCODE_COL].ToString();
			string creditor = main[CREDITORCODE_COL].ToString();
			if (debtor.Length == 0)
				throw new AppException(Localizer.GetString(ContraString.EmptyDebtorCode, where));
			if (creditor.Length == 0)
				throw new AppException(Localizer.GetString(ContraString.EmptyCreditorCode, where));
			string tempAccNo = main[TEMPACCNO_COL].ToString();
			if (tempAccNo.Length == 0)
				throw new AppException(Localizer.GetString(ContraString.EmptyTempAccNo, where));
			if (main[JOURNALTYPE_COL].ToString().Length == 0)
				throw new AppException(Localizer.GetString(ContraString.EmptyJournalType, where));
			string currency = main[CURRENCYCODE_COL].ToString();
			if (currency.Length == 0)
				throw new AppException(Localizer.GetString(ContraString.EmptyCurrencyCode, where));

			// All three codes must agree without case. Example: debtor USD, creditor USD, contra
			// USD and temporary account in the local currency passes; a SGD creditor fails on the
			// first test.
			string debtorCurrency = GetAccountCurrencyCode(debtor);
			string creditorCurrency = GetAccountCurrencyCode(creditor);
			if (string.Compare(debtorCurrency, creditorCurrency, true) != 0)
				throw new AppException(Localizer.GetString(ContraString.DebtorAndCreditorMustSameCurrency, where));
			if (string.Compare(currency, debtorCurrency, true) != 0)
				throw new AppException(Localizer.GetString(ContraString.CurrencyCodeMustFollowDebtorCreditorCurrency, where));
			// The temporary account is booked at the contra's rate into local currency, so its own
			// currency must be the local one.
			if (string.Compare(GetAccountCurrencyCode(tempAccNo), myGeneralSetting.LocalCurrencyCode, true) != 0)
				throw new AppException(Localizer.GetString(ContraString.TempAccCurrencyMustBeLocal, where));
			ContraKnockOff.CheckCurrencyRate(currency, Convert.ToDecimal(main[CURRENCYRATE_COL]), myGeneralSetting.LocalCurrencyCode, where);

			bool cancelled = Convert.TextToBoolean(main[CANCELLED_COL]);
			decimal netTotal = Convert.ToDecimal(main[NETTOTAL_COL]);
			// CheckKnockOffs validates each side's rows and details and returns the side's total;
			// the last argument is true for the A/R side.
			decimal arTotal = ContraKnockOff.CheckKnockOffs(ds.Tables[ARCONTRAKNOCKOFF_TABLE], ds.Tables[ARCONTRAKNOCKOFFDETAIL_TABLE], cancelled, where, true);
			decimal apTotal = ContraKnockOff.CheckKnockOffs(ds.Tables[APCONTRAKNOCKOFF_TABLE], ds.Tables[APCONTRAKNOCKOFFDETAIL_TABLE], cancelled, where, false);
			// The header's A/R knock-off amount must equal the rows' total. Both totals are capped
			// by NetTotal: with NetTotal 1,000, A/R knock-offs of 600 and 500 make 1,100 and are
			// rejected.
			if (Convert.ToDecimal(main[ARKNOCKOFFAMT_COL]) != arTotal)
				throw new AppException(Localizer.GetString(ContraString.ARKOAmtShouldBeCorrect, arTotal, where));
			if (arTotal > netTotal)
				throw new AppException(Localizer.GetString(ContraString.ARKOAmtLargerThanNetTotal, where));
			if (apTotal > netTotal)
				throw new AppException(Localizer.GetString(ContraString.APKOAmtLargerThanNetTotal, where));

			// Without the documents DataSet the owner check is skipped and only the contra's own
			// data is validated.
			if (documents == null)
				return;
			CheckOwner(documents.Tables[ARINVOICE_TABLE], DEBTORCODE_COL, debtor, ContraString.ARIVBelongsDifferentDebtor, where);
			CheckOwner(documents.Tables[ARDN_TABLE], DEBTORCODE_COL, debtor, ContraString.ARDNBelongsDifferentDebtor, where);
			CheckOwner(documents.Tables[APINVOICE_TABLE], CREDITORCODE_COL, creditor, ContraString.APIVBelongsDifferentCreditor, where);
			CheckOwner(documents.Tables[APDN_TABLE], CREDITORCODE_COL, creditor, ContraString.APDNBelongsDifferentCreditor, where);
		}


		/// <summary>
		/// A missing table, or one without the owner column, is skipped. Deleted rows are ignored,
		/// and codes are compared without case, so "d-001" matches "D-001".
		/// </summary>
		private static void CheckOwner(DataTable table, string column, string accNo, ContraString message, string where)
		{
			if (table == null || !table.Columns.Contains(column))
				return;
			foreach (DataRow r in table.Rows)
			{
				if (r.RowState != DataRowState.Deleted && string.Compare(r[column].ToString(), accNo, true) != 0)
					throw new AppException(Localizer.GetString(message, r[XDOCNO_COL].ToString(), where));
			}
		}
		#endregion

		#region Knock-off
		/// <summary>
		/// Applies the changed knock-offs of both sides to the documents they settle: the paid and
		/// outstanding amounts of each invoice/debit note and, line by line in Seq order, the
		/// knocked-off amount of its details (with one knock-off detail row per line touched).
		/// </summary>
		protected void UpdateKnockOff(DataSet ds, DataSet documents, string userID, DBSetting dbSetting, bool bUseLastModified)
		{
			// The server time is read once so both sides' documents get the same modification
			// stamp.
			DateTime now = dbSetting.GetServerTime();
			UpdateSide(ds.Tables[ARCONTRAKNOCKOFF_TABLE], ds.Tables[ARCONTRAKNOCKOFFDETAIL_TABLE], documents, ARInvoiceDocType, ARINVOICE_TABLE, ARINVOICEDTL_TABLE, ARDN_TABLE, ARDNDTL_TABLE, userID, now, bUseLastModified, dbSetting);
			UpdateSide(ds.Tables[APCONTRAKNOCKOFF_TABLE], ds.Tables[APCONTRAKNOCKOFFDETAIL_TABLE], documents, APInvoiceDocType, APINVOICE_TABLE, APINVOICEDTL_TABLE, APDN_TABLE, APDNDTL_TABLE, userID, now, bUseLastModified, dbSetting);
		}

		private void UpdateSide(DataTable knockOff, DataTable knockOffDetail, DataSet documents, string invoiceDocType,
			string invoiceTable, string invoiceDtlTable, string dnTable, string dnDtlTable, string userID, DateTime now, bool bUseLastModified, DBSetting dbSetting)
		{
			// Unchanged knock-offs are skipped. A deleted row's Current version cannot be read, so
			// its type and keys come from Original.
			foreach (DataRow ko in knockOff.Rows)
			{
				if (ko.RowState == DataRowState.Unchanged)
					continue;
				DataRowVersion v = ko.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current;
				bool isInvoice = ko[KNOCKOFFDOCTYPE_COL, v].ToString() == invoiceDocType;
				DataTable master = documents.Tables[isInvoice ? invoiceTable : dnTable];
				DataTable detail = documents.Tables[isInvoice ? invoiceDtlTable : dnDtlTable];
				long koKey = Convert.ToInt64(ko[KNOCKOFFKEY_COL, v]);
				// Find needs a primary key on the master table. A knock-off whose document is not
				// in the documents DataSet changes nothing.
				DataRow docRow = master.Rows.Find(Convert.ToInt64(ko[KNOCKOFFDOCKEY_COL, v]));
				if (docRow == null)
					continue;

				// The document moves by the difference between the new and old amounts. Example:
				// outstanding 300 and old amount 200 allow up to 500; a new amount of 450 adds 250
				// to the paid amount, while 600 throws PaymentOverflowException.
				decimal orgAmt = ko.RowState == DataRowState.Added ? 0 : Convert.ToDecimal(ko[KOAMOUNT_COL, DataRowVersion.Original]);
				decimal newAmt = ko.RowState == DataRowState.Deleted ? 0 : Convert.ToDecimal(ko[KOAMOUNT_COL]);
				decimal outstanding = Convert.ToDecimal(docRow[XOUTSTANDING_COL]);
				if (newAmt > outstanding + orgAmt)
					throw new CYDETOR.TelroNex.ARAP.Exceptions.PaymentOverflowException(docRow[XDOCNO_COL].ToString());

				// The document takes the difference, but the lines are re-spread from the full new
				// amount using the document's rate; a deleted knock-off spreads zero.
				ContraKnockOff.ApplyToDocument(docRow, newAmt - orgAmt, userID, now, bUseLastModified);
				ContraKnockOff.SpreadOverDetails(koKey, newAmt, knockOffDetail, detail, Convert.ToInt64(docRow[DOCKEY_COL]), Convert.ToDecimal(docRow[XCURRENCYRATE_COL]), myDecimalSetting, dbSetting);
			}
		}


		#endregion

		#region Gain/loss date
		/// <summary>
		/// Gives every live knock-off without a gain/loss date the later of the contra's date and
		/// the document's date. When the contra is in a foreign currency, the handler of
		/// GetGainLossDate sees the rows first; cancelling it returns false (nothing is saved).
		/// </summary>
		protected bool SetGainLossDate(DataSet ds, DataSet documents, DBSetting dbSetting)
		{
			// A deleted contra needs no dates and counts as success.
			DataRow main = ds.Tables[ARAPCONTRA_TABLE].Rows[0];
			if (main.RowState == DataRowState.Deleted)
				return true;
			DateTime contraDate = System.Convert.ToDateTime(main[DOCDATE_COL]);
			// The column order here must match the values added in AddGainLossRows.
			DataTable t = new DataTable("GainLoss");
			t.Columns.Add("Type", typeof(string));
			t.Columns.Add("KnockOffKey", typeof(long));
			t.Columns.Add("DocNo", typeof(string));
			t.Columns.Add("DocDate", typeof(DateTime));
			t.Columns.Add("Amount", typeof(decimal));
			t.Columns.Add(GAINLOSSDATE_COL, typeof(DateTime));
			// The nth row of t belongs to the nth knock-off in rows, so a handler may edit dates
			// but must keep t's rows in the same order and count.
			var rows = new ArrayList();
			AddGainLossRows(t, rows, ds.Tables[ARCONTRAKNOCKOFF_TABLE], documents, ARInvoiceDocType, ARINVOICE_TABLE, ARDN_TABLE, contraDate);
			AddGainLossRows(t, rows, ds.Tables[APCONTRAKNOCKOFF_TABLE], documents, APInvoiceDocType, APINVOICE_TABLE, APDN_TABLE, contraDate);
			// With no live knock-offs the event is not raised and saving goes on.
			if (t.Rows.Count == 0)
				return true;
			// Only a foreign-currency contra can carry exchange differences, so only then is the
			// user asked. A local-currency contra takes the proposed dates directly.
			if (string.Compare(main[CURRENCYCODE_COL].ToString(), myGeneralSetting.LocalCurrencyCode, true) != 0)
			{
				ContraGetGainLossEventArgs e = new ContraGetGainLossEventArgs(t);
				OnGetGainLossDate(e);
				if (e.Cancel)
					return false;
			}
			// Every row's date is written back as its date part only; a date the handler cleared
			// to DBNull leaves the knock-off unchanged.
			for (int i = 0; i < t.Rows.Count; i++)
			{
				DataRow ko = (DataRow)rows[i];
				if (t.Rows[i][GAINLOSSDATE_COL] != DBNull.Value)
					ko[GAINLOSSDATE_COL] = ((DateTime)t.Rows[i][GAINLOSSDATE_COL]).Date;
			}
			return true;
		}

		/// <summary>
		/// Each live knock-off is proposed the later of its document's date and the contra's date.
		/// Example: contra 15 March and invoice 20 March give 20 March. A document that is not
		/// found falls back to the contra's date.
		/// </summary>
		private void AddGainLossRows(DataTable t, ArrayList rows, DataTable knockOff, DataSet documents, string invoiceDocType, string invoiceTable, string dnTable, DateTime contraDate)
		{
			foreach (DataRow ko in knockOff.Rows)
			{
				if (ko.RowState == DataRowState.Deleted)
					continue;
				string type = ko[KNOCKOFFDOCTYPE_COL].ToString();
				DataTable master = documents == null ? null : documents.Tables[type == invoiceDocType ? invoiceTable : dnTable];
				DataRow doc = master == null ? null : master.Rows.Find(Convert.ToInt64(ko[KNOCKOFFDOCKEY_COL]));
				DateTime docDate = doc == null ? contraDate : System.Convert.ToDateTime(doc[XDOCDATE_COL]);
				DateTime koDate = docDate > contraDate ? docDate : contraDate;
				// A date inside the current fiscal year but before the actual data start is moved
				// to the actual data start. Example: fiscal year from 1 January, actual data from
				// 1 April, proposed 10 February becomes 1 April.
				if (ActualDataStartPeriod != null && koDate < ActualDataStartPeriod.Date && FiscalYearStartPeriod != null && koDate >= FiscalYearStartPeriod.Date)
					koDate = ActualDataStartPeriod.Date;
				// A knock-off that already has a gain/loss date shows that date, not a recomputed
				// one.
				object current = ko[GAINLOSSDATE_COL];
				t.Rows.Add(type, Convert.ToInt64(ko[KNOCKOFFKEY_COL]), doc == null ? ko[KNOCKOFFDOCNO_COL].ToString() : doc[XDOCNO_COL].ToString(), docDate,
					Convert.ToDecimal(ko[KOAMOUNT_COL]), current == DBNull.Value ? (object)koDate : current);
				rows.Add(ko);
			}
		}
		#endregion

		#region GL

		/// <summary>
		/// Returns 0 for a deleted contra. Otherwise it takes one id from the registry the first
		/// time and reuses the stored id on later saves.
		/// </summary>
		protected long GenerateGLTrxID(DataSet ds, DBSetting dbSetting)
		{
			DataRow dr = ds.Tables[ARAPCONTRA_TABLE].Rows[0];
			if (dr.RowState == DataRowState.Deleted)
				return 0;
			if (dr[GLTRXID_COL] == DBNull.Value)
				dr[GLTRXID_COL] = DBRegistry.Create(dbSetting).IncOne(new GLTrxID());
			return Convert.ToInt64(dr[GLTRXID_COL]);
		}

		/// <summary>
		/// Posts (post = true) or only builds the contra's GL transaction. A deleted or newly
		/// cancelled contra removes its postings and returns null.
		/// </summary>
		protected GLTrans PostGL(DataSet ds, DataSet documents, string userID, DBSetting dbSetting, bool post)
		{
			DataRow main = ds.Tables[ARAPCONTRA_TABLE].Rows[0];
			GLTransCommand command = GLTransCommand.Create(dbSetting);
			if (main.RowState == DataRowState.Deleted)
			{
				// A cancelled contra has no postings to remove. At year end a deleted contra's
				// postings are left alone.
				if (post && !Convert.TextToBoolean(main[CANCELLED_COL, DataRowVersion.Original]) && !YearEndClosing)
					command.Remove(DocType, Convert.ToInt64(main[DOCKEY_COL, DataRowVersion.Original]));
				return null;
			}
			if (Convert.TextToBoolean(main[CANCELLED_COL]))
			{
				// Postings are removed only when this save turns cancellation on; an added contra
				// that starts out cancelled never posted anything.
				if (post && main.RowState == DataRowState.Modified && !Convert.TextToBoolean(main[CANCELLED_COL, DataRowVersion.Original]))
					command.Remove(DocType, Convert.ToInt64(main[DOCKEY_COL]));
				return null;
			}

			// Zero means no id yet; one is assigned below only when posting with at least one
			// entry.
			long glTrxID = main[GLTRXID_COL] == DBNull.Value ? 0 : Convert.ToInt64(main[GLTRXID_COL]);
			GLTrans gl = new GLTrans(DocType, Convert.ToInt64(main[DOCKEY_COL]), glTrxID, dbSetting);
			string debtor = main[DEBTORCODE_COL].ToString();
			string creditor = main[CREDITORCODE_COL].ToString();
			string tempAcc = main[TEMPACCNO_COL].ToString();
			string journalType = main[JOURNALTYPE_COL].ToString();
			string currency = main[CURRENCYCODE_COL].ToString();
			decimal rate = Convert.ToDecimal(main[CURRENCYRATE_COL]);
			DateTime docDate = System.Convert.ToDateTime(main[DOCDATE_COL]);
			string docNo = main[DOCNO_COL].ToString();
			string description = main[DESCRIPTION_COL].ToString();
			object projNo = main[PROJNO_COL];
			object deptNo = main[DEPTNO_COL];
			decimal arAmount = Convert.ToDecimal(main[ARKNOCKOFFAMT_COL]);
			decimal apAmount = Convert.ToDecimal(main[APKNOCKOFFAMT_COL]);
			// Local amounts are rounded and stored back on the header. Example: A/R 1,000 at rate
			// 4.2 gives 4,200.
			decimal arLocal = myDecimalSetting.RoundCurrency(arAmount * rate);
			decimal apLocal = myDecimalSetting.RoundCurrency(apAmount * rate);
			if (main.Table.Columns.Contains(ARLOCALNETTOTAL_COL)) main[ARLOCALNETTOTAL_COL] = arLocal;
			if (main.Table.Columns.Contains(APLOCALNETTOTAL_COL)) main[APLOCALNETTOTAL_COL] = apLocal;

			// deKey starts one below the key NewDEKey returns, so the first increment lands on it;
			// each debit/credit pair shares one key.
			long firstKey = gl.NewDEKey();
			long deKey = firstKey - 1;
			// Debtor credited and creditor debited, each against the temporary account: amounts in
			// the contra's currency, which is the debtor's and creditor's own (rate 1 to them) and
			// converts at the contra's rate to the temporary account's local currency.
			deKey++;
			// Example with A/R and A/P both 1,000 at 4.2: the temporary account gets +4,200 here
			// and −4,200 in the creditor pair, so it nets to nil; the debtor gets −1,000 and the
			// creditor +1,000 in their own currency.
			gl.AddSingleEntry(deKey, tempAcc, debtor, journalType, projNo, deptNo, currency, rate, rate, arAmount, arLocal, docDate, description, docNo, "", null, 0);
			gl.AddSingleEntry(deKey, debtor, tempAcc, journalType, projNo, deptNo, currency, 1, rate, -arAmount, -arLocal, docDate, description, docNo, "", null, 0);
			deKey++;
			gl.AddSingleEntry(deKey, creditor, tempAcc, journalType, projNo, deptNo, currency, 1, rate, apAmount, apLocal, docDate, description, docNo, "", null, 0);
			gl.AddSingleEntry(deKey, tempAcc, creditor, journalType, projNo, deptNo, currency, rate, rate, -apAmount, -apLocal, docDate, description, docNo, "", null, 0);

			// The gain/loss accounts are looked up once, from the debtor, and both sides use them.
			// A blank gain/loss journal type falls back to the contra's own.
			if (string.Compare(currency, myGeneralSetting.LocalCurrencyCode, true) != 0 && documents != null)
			{
				string gainAcc = "", lossAcc = "", gainLossJournal = "";
				GetGainLossAccData(debtor, ref gainAcc, ref lossAcc, ref gainLossJournal);
				if (gainLossJournal.Length == 0) gainLossJournal = journalType;
				PostGainLoss(gl, ref deKey, ds.Tables[ARCONTRAKNOCKOFF_TABLE], documents, ARInvoiceDocType, ARINVOICE_TABLE, ARDN_TABLE, debtor, true, rate, gainAcc, lossAcc, gainLossJournal, projNo, deptNo, docNo);
				PostGainLoss(gl, ref deKey, ds.Tables[APCONTRAKNOCKOFF_TABLE], documents, APInvoiceDocType, APINVOICE_TABLE, APDN_TABLE, creditor, false, rate, gainAcc, lossAcc, gainLossJournal, projNo, deptNo, docNo);
			}

			if (post)
			{
				// A GL transaction id is taken only when there are entries to post and none is
				// stored yet.
				if (gl.Count > 0 && gl.GLTrxId == 0)
					gl.GLTrxId = GenerateGLTrxID(ds, dbSetting);
				command.AddReplace(gl, userID);
			}
			// When more than one pair was added, the extra keys used are passed to NewDEKey.
			// Example: two pairs leave deKey at firstKey + 1, so 1 is passed.
			if (deKey > firstKey)
				gl.NewDEKey((uint)(deKey - firstKey));
			return gl;
		}

		/// <summary>
		/// Skips deleted knock-offs, knock-offs whose document is not loaded, and knock-offs where
		/// ExchangeDifference on the amount, the contra's rate and the document's rate gives zero.
		/// </summary>
		private void PostGainLoss(GLTrans gl, ref long deKey, DataTable knockOff, DataSet documents, string invoiceDocType, string invoiceTable, string dnTable,
			string accNo, bool arSide, decimal rate, string gainAcc, string lossAcc, string journalType, object projNo, object deptNo, string docNo)
		{
			foreach (DataRow ko in knockOff.Rows)
			{
				if (ko.RowState == DataRowState.Deleted)
					continue;
				DataTable master = documents.Tables[ko[KNOCKOFFDOCTYPE_COL].ToString() == invoiceDocType ? invoiceTable : dnTable];
				DataRow doc = master == null ? null : master.Rows.Find(Convert.ToInt64(ko[KNOCKOFFDOCKEY_COL]));
				if (doc == null)
					continue;
				decimal diff = ContraKnockOff.ExchangeDifference(Convert.ToDecimal(ko[KOAMOUNT_COL]), rate, Convert.ToDecimal(doc[XCURRENCYRATE_COL]), myDecimalSetting);
				if (diff == 0)
					continue;
				// A/R: a positive difference leaves the debtor with a credit balance: debit it
				// against gain. A/P: a positive difference leaves the creditor with a debit balance:
				// credit it against loss.
				decimal toAccount = arSide ? diff : -diff;
				string other = (arSide ? diff > 0 : diff < 0) ? gainAcc : lossAcc;
				// The knock-off's gain/loss date dates the entry, falling back to the document's
				// date when none is set.
				DateTime date = ko[GAINLOSSDATE_COL] == DBNull.Value ? System.Convert.ToDateTime(doc[XDOCDATE_COL]) : System.Convert.ToDateTime(ko[GAINLOSSDATE_COL]);
				string desc = Localizer.GetString(toAccount > 0 == arSide ? ContraString.ForeignCurrencyGain : ContraString.ForeignCurrencyLoss);
				deKey++;
				// Exchange entries are in local currency only, so each pair carries just the local
				// amount.
				gl.AddSingleEntry(deKey, accNo, other, journalType, projNo, deptNo, myGeneralSetting.LocalCurrencyCode, 0, 1, toAccount, date, desc, docNo, "", null, 0);
				gl.AddSingleEntry(deKey, other, accNo, journalType, projNo, deptNo, myGeneralSetting.LocalCurrencyCode, 1, 1, -toAccount, date, desc, docNo, "", null, 0);
			}
		}

		/// <summary>
		/// The contra posts its ledger entries itself (PostGL, under its journal type); there is no
		/// separate journal document, so nothing is left here but to clear a stale journal link.
		/// </summary>
		protected void PostJournal(DataSet ds, DataSet documents, string userID, DBSetting dbSetting)
		{
			// Clears the JEKey link only when the column exists and the contra is cancelled; a
			// deleted header is left alone.
			DataRow main = ds.Tables[ARAPCONTRA_TABLE].Rows[0];
			if (main.RowState != DataRowState.Deleted && main.Table.Columns.Contains("JEKey") && Convert.TextToBoolean(main[CANCELLED_COL]))
				main["JEKey"] = DBNull.Value;
		}

		/// <summary>
		/// Year end: rebuilds the contra's opening-balance entries for the debtor's and creditor's
		/// remaining knock-offs dated after endDate.
		/// </summary>
		protected void PostOBTrans(DataSet ds, DataSet documents, DBSetting dbSetting, DateTime endDate)
		{
			// Existing opening-balance entries for this contra are removed first, so a deleted,
			// cancelled or later-dated contra ends up with none.
			DataRow main = ds.Tables[ARAPCONTRA_TABLE].Rows[0];
			OBTransCommand command = OBTransCommand.Create(dbSetting, FiscalYearStartPeriod.PeriodNo);
			long docKey = Convert.ToInt64(main[DOCKEY_COL, main.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current]);
			command.Remove(DocType, docKey);
			if (main.RowState == DataRowState.Deleted || Convert.TextToBoolean(main[CANCELLED_COL]))
				return;
			// A contra dated after endDate adds no opening balance.
			if (System.Convert.ToDateTime(main[DOCDATE_COL]) > endDate)
				return;
			OBTrans ob = new OBTrans(DocType, docKey);
			decimal rate = Convert.ToDecimal(main[CURRENCYRATE_COL]);
			decimal ar = Convert.ToDecimal(main[ARKNOCKOFFAMT_COL]);
			decimal ap = Convert.ToDecimal(main[APKNOCKOFFAMT_COL]);
			// The debtor is credited and the creditor debited by their knock-off amounts, with the
			// local amounts rounded at the contra's rate.
			ob.Add(main[DEBTORCODE_COL].ToString(), main[PROJNO_COL], main[DEPTNO_COL], -ar, -myDecimalSetting.RoundCurrency(ar * rate));
			ob.Add(main[CREDITORCODE_COL].ToString(), main[PROJNO_COL], main[DEPTNO_COL], ap, myDecimalSetting.RoundCurrency(ap * rate));
			command.AddReplace(ob);
		}

		/// <summary>Keeps the deleted contra's data with its GL transaction id; failures are only logged.</summary>
		protected void PostGLTrxIDTrash(DataSet ds, DBSetting dbSetting)
		{
			// Nothing is kept at year end, and only a contra that has a GL transaction id is
			// written.
			if (YearEndClosing)
				return;
			DataRow dr = ds.Tables[ARAPCONTRA_TABLE].Rows[0];
			DataRowVersion v = dr.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current;
			try
			{
				if (dr[GLTRXID_COL, v] != DBNull.Value)
				{
					System.IO.StringWriter w = new System.IO.StringWriter();
					// The whole DataSet, schema included, is stored as uncompressed UTF-8 XML,
					// with "F" recorded in the Compressed column.
					ds.WriteXml(w, XmlWriteMode.WriteSchema);
					dbSetting.ExecuteNonQuery("INSERT INTO [GLTrxIDTrash] (GLTrxID, UserID, DocType, DocKey, SourceData, Compressed) VALUES (?, ?, ?, ?, ?, ?)",
						Convert.ToInt64(dr[GLTRXID_COL, v]), myUserAuthentication.LoginUserID, DocType, Convert.ToInt64(dr[DOCKEY_COL, v]), System.Text.Encoding.UTF8.GetBytes(w.ToString()), "F");
				}
			}
			catch (Exception ex)
			{
				// A failure is only logged, so deleting the contra is never stopped by the trash
				// insert.
				ErrorLog.WriteMessage(ex.Message + Environment.NewLine + ex.StackTrace);
			}
		}
		#endregion

		#region Audit and bad debt
		protected void PostAuditLog(DataSet ds, DBSetting dbSetting)
		{
			DataRow main = ds.Tables[ARAPCONTRA_TABLE].Rows[0];
			DataRowVersion v = main.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current;
			// Rows with a SourceType value are not logged here.
			if (main.Table.Columns.Contains(SOURCETYPE_COL) && main[SOURCETYPE_COL, v] != DBNull.Value)
				return;
			string subject;
			long docKey = Convert.ToInt64(main[DOCKEY_COL, v]);
			// The first matching state wins: created, deleted, cancellation toggled, then any
			// other change. A DataSet with no changes logs nothing.
			if (main.RowState == DataRowState.Added)
				subject = Localizer.GetString(ContraString.CreateNewARAPContra, myUserAuthentication.LoginUserID, main[DOCNO_COL].ToString());
			else if (main.RowState == DataRowState.Deleted)
				subject = Localizer.GetString(ContraString.DeleteARAPContra, myUserAuthentication.LoginUserID, main[DOCNO_COL, v].ToString());
			else if (main.RowState == DataRowState.Modified && Convert.TextToBoolean(main[CANCELLED_COL]) != Convert.TextToBoolean(main[CANCELLED_COL, DataRowVersion.Original]))
				subject = Localizer.GetString(Convert.TextToBoolean(main[CANCELLED_COL]) ? ContraString.CancelARAPContra : ContraString.UncancelARAPContra, myUserAuthentication.LoginUserID, main[DOCNO_COL].ToString());
			else if (ds.HasChanges())
				subject = Localizer.GetString(ContraString.UpdatedARAPContra, myUserAuthentication.LoginUserID, main[DOCNO_COL].ToString());
			else
				return;
			Activity.Log(dbSetting, DocType, docKey, 0, subject, "");
		}

		/// <summary>
		/// A knock-off whose date changes (added, removed, or amount/date edited) may not touch an
		/// A/R document that has claimed bad debt relief or an A/P document that has paid it back.
		/// </summary>
		protected void CheckKnockOffDocBadDebt(DataSet ds, DBSetting dbSetting)
		{
			// The check only runs when GST processing has a date range: the earliest FromDate to
			// the latest ToDate in GSTProcessor.
			if (YearEndClosing || !CheckKnockOffBadDebt)
				return;
			object minDate = dbSetting.ExecuteScalar("SELECT MIN(FromDate) FROM GSTProcessor");
			object maxDate = dbSetting.ExecuteScalar("SELECT MAX(ToDate) FROM GSTProcessor");
			if (minDate == null || maxDate == null || minDate == DBNull.Value || maxDate == DBNull.Value)
				return;
			DateTime min = System.Convert.ToDateTime(minDate), max = System.Convert.ToDateTime(maxDate);
			ARBadDebtCommand arCommand = null;
			APBadDebtCommand apCommand = null;
			// KnockOffsToCheck picks the knock-offs to test from that date range. Each side's
			// bad-debt command is created only when a row needs it.
			foreach (DataRow dr in ContraKnockOff.KnockOffsToCheck(ds.Tables[ARCONTRAKNOCKOFF_TABLE], min, max))
			{
				if (arCommand == null) arCommand = ARBadDebtCommand.Create(dbSetting);
				DataRowVersion v = dr.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current;
				string type = dr[KNOCKOFFDOCTYPE_COL, v].ToString();
				ARBadDebtEntity entity = arCommand.LoadARBadDebt(Convert.ToInt64(dr[KNOCKOFFDOCKEY_COL, v]), type);
				// A BDR bad-debt record on the document blocks the save; the message gives the
				// document kind, its number and the knock-off's gain/loss date as dd/MM/yyyy.
				if (entity != null && entity.BadDebtType == ARBadDebtType.BDR)
					throw new AppException(Localizer.GetString(ContraString.UnableUpdateKnockOffARInvoiceOrARDN, type == ARInvoiceDocType ? "A/R Invoice" : "A/R Debit Note", dr[KNOCKOFFDOCNO_COL, v].ToString(), System.Convert.ToDateTime(dr[GAINLOSSDATE_COL, v]).ToString("dd/MM/yyyy")));
			}
			foreach (DataRow dr in ContraKnockOff.KnockOffsToCheck(ds.Tables[APCONTRAKNOCKOFF_TABLE], min, max))
			{
				if (apCommand == null) apCommand = APBadDebtCommand.Create(dbSetting);
				DataRowVersion v = dr.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current;
				string type = dr[KNOCKOFFDOCTYPE_COL, v].ToString();
				APBadDebtEntity entity = apCommand.LoadAPBadDebt(Convert.ToInt64(dr[KNOCKOFFDOCKEY_COL, v]), type);
				// The A/P side applies the same rule through the A/P bad-debt record.
				if (entity != null && entity.BadDebtType == APBadDebtType.BDR)
					throw new AppException(Localizer.GetString(ContraString.UnableUpdateKnockOffAPInvoiceOrAPDN, type == APInvoiceDocType ? "A/P Invoice" : "A/P Debit Note", dr[KNOCKOFFDOCNO_COL, v].ToString(), System.Convert.ToDateTime(dr[GAINLOSSDATE_COL, v]).ToString("dd/MM/yyyy")));
			}
		}

		#endregion
	}
}
