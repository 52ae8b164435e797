/*
 * Base class for reading, checking, saving and logging one creditor held in a DataSet. The DataSet
 * has Creditor, Branch, GLMast and Contact tables plus a TaxExemption table that AddConstraints
 * adds and links to the creditor by AccNo. Subclasses do the database work through the abstract
 * members, and Create returns the one subclass for MSSQL servers. The relations from
 * AddConstraints must exist before PreUpdate, CheckIntegrity and PostAuditLog run, because they
 * find child rows by relation name. PostAuditLog and SaveTaxExemption read row states and Original
 * versions, so both must run before the DataSet's changes are accepted.
 */
using System;
using System.Data;
using System.Text;
using CYDETOR.Data;
using CYDETOR.Application;
using Convert = CYDETOR.Data.Convert;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.ARAP.Creditor;
using CYDETOR.TelroNex.RegistryID.CreditorDefault;
using CYDETOR.TelroNex.ARAP.Creditor.Exceptions;
using CYDETOR.TelroNex.ActivityStream;
using AuditColumnMap = CYDETOR.TelroNex.Common.AuditColumnMap;
using AuditColumn = CYDETOR.TelroNex.Common.AuditColumn;
using ColumnType = CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType;
using StatementType = CYDETOR.TelroNex.RegistryID.CreditorDefault.StatementType;

namespace CYDETOR.TelroNex.ARAP.Creditor
{
    /// <summary>
    /// Works on a DataSet whose Creditor table holds one row at index 0, read by PreUpdate,
    /// CheckIntegrity and PostAuditLog. The subclass fills the tables, and this class supplies
    /// defaults, stamping, validation and audit text.
    /// </summary>
    public abstract class CreditorDataAccess
    {
		/// <summary>
		/// Table names used as DataSet keys, and relation names used with GetChildRows. The
		/// relation constants must stay equal to the names given in AddConstraints, or child
		/// lookups fail.
		/// </summary>
		public const string CREDITOR_TABLE="Creditor";
		public const string BRANCH_TABLE="Branch";
		public const string GLMAST_TABLE="GLMast";
		public const string CONTACT_TABLE="Contact";
		public const string CREDITOR_BRANCH_FK="CreditorBranchFK";
		public const string CREDITOR_GLMAST_FK="CreditorGLMastFK";
		public const string CREDITOR_CONTACT_FK="CreditorContactFK";
		// The creditor's tax exemption rows (one per item code). No table of this name is in the
		// tree's SQL: the table is built here from the columns the edit window shows.
		public const string TAXEXEMPTION_TABLE="TaxExemption";
		public const string CREDITOR_TAXEXEMPTION_FK="CreditorTaxExemptionFK";
		/// <summary>
		/// Column names of the Creditor table. The same constants serve as DataRow indexers and as
		/// audit map column names, so renaming one changes both at once.
		/// </summary>
		public const string ACCNO_COL="AccNo";
		public const string COMPANYNAME_COL="CompanyName";
		public const string DESC2_COL="Desc2";
		public const string REGISTERNO_COL="RegisterNo";
		public const string ADDRESS1_COL="Address1";
		public const string ADDRESS2_COL="Address2";
		public const string ADDRESS3_COL="Address3";
		public const string ADDRESS4_COL="Address4";
		public const string POSTCODE_COL="PostCode";
		public const string ATTENTION_COL="Attention";
		public const string PHONE1_COL="Phone1";
		public const string PHONE2_COL="Phone2";
		public const string FAX1_COL="Fax1";
		public const string FAX2_COL="Fax2";
		public const string AREACODE_COL="AreaCode";
		public const string PURCHASEAGENT_COL="PurchaseAgent";
		public const string CREDITORTYPE_COL="CreditorType";
		public const string NATUREOFBUSINESS_COL="NatureOfBusiness";
		public const string WEBURL_COL="WebURL";
		public const string EMAILADDRESS_COL="EmailAddress";
		public const string DISPLAYTERM_COL="DisplayTerm";
		public const string CREDITLIMIT_COL="CreditLimit";
		public const string AGINGON_COL="AgingOn";
		public const string STATEMENTTYPE_COL="StatementType";
		public const string CURRENCYCODE_COL="CurrencyCode";
		public const string ALLOWEXCEEDCREDITLIMIT_COL="AllowExceedCreditLimit";
		public const string NOTE_COL="Note";
		public const string EXEMPTNO_COL="ExemptNo";
		public const string EXPIRYDATE_COL="ExpiryDate";
		public const string PRICECATEGORY_COL="PriceCategory";
		public const string TAXTYPE_COL="TaxType";
		public const string DISCOUNTPERCENT_COL="DiscountPercent";
		public const string DETAILDISCOUNT_COL = "DetailDiscount";
    public const string LASTMODIFIED_COL="LastModified";
		public const string LASTMODIFIEDUSERID_COL="LastModifiedUserID";
		public const string CREATEDTIMESTAMP_COL="CreatedTimeStamp";
		public const string CREATEDUSERID_COL="CreatedUserID";
		public const string OVERDUELIMIT_COL="OverdueLimit";
		public const string POBLOCKSTATUS_COL="POBlockStatus";
		public const string GNBLOCKSTATUS_COL="GNBlockStatus";
		public const string PIBLOCKSTATUS_COL="PIBlockStatus";
		public const string CPBLOCKSTATUS_COL="CPBlockStatus";
		public const string POBLOCKMESSAGE_COL="POBlockMessage";
		public const string GNBLOCKMESSAGE_COL="GNBlockMessage";
		public const string PIBLOCKMESSAGE_COL="PIBlockMessage";
		public const string CPBLOCKMESSAGE_COL="CPBlockMessage";
    public const string EXTERNALLINK_COL = "ExternalLink";
    public const string ISGROUPCOMPANY_COL="IsGroupCompany";
		public const string ISACTIVE_COL="IsActive"; 
		public const string LASTUPDATE_COL="LastUpdate"; 
		public const string CONTACTINFO_COL = "ContactInfo";
		public const string ACCOUNTGROUP_COL = "AccountGroup";
    public const string TAXREGISTERNO_COL = "TaxRegisterNo";
    public const string SELFBILLEDAPPROVALNO_COL = "SelfBilledApprovalNo";
    public const string RECEIPTWITHHOLDINGTAXCODE_COL = "ReceiptWithholdingTaxCode";
    public const string PAYMENTWITHHOLDINGTAXCODE_COL = "PaymentWithholdingTaxCode";
    public const string CALCDISCOUNTONUNITPRICE_COL = "CalcDiscountOnUnitPrice";
    public const string GSTSTATUSVERIFIEDDATE_COL = "GSTStatusVerifiedDate";
    public const string INCLUSIVETAX_COL = "InclusiveTax";
    public const string ROUNDINGMETHOD_COL = "RoundingMethod";

		/// <summary>
		/// The Branch key column shares the name AccNo with the creditor table, and several other
		/// branch columns share names too. This is why AddConstraints and PostAuditLog can use
		/// ACCNO_COL, ADDRESS1_COL and the like on child tables.
		/// </summary>
		public const string BRANCHACCNO_COL="AccNo";
		public const string BRANCHCODE_COL="BranchCode";
		public const string BRANCHNAME_COL="BranchName";
		public const string BRANCHADDRESS1_COL="Address1";
		public const string BRANCHADDRESS2_COL="Address2";
		public const string BRANCHADDRESS3_COL="Address3";
		public const string BRANCHADDRESS4_COL="Address4";
		public const string BRANCHPOSTCODE_COL="PostCode";
		public const string BRANCHCONTACT_COL="Contact";
		public const string BRANCHPHONE1_COL="Phone1";
		public const string BRANCHPHONE2_COL="Phone2";
		public const string BRANCHFAX1_COL="Fax1";
		public const string BRANCHFAX2_COL="Fax2";
		public const string BRANCHLASTUPDATE_COL="LastUpdate";
		public const string BRANCHPURCHASEAGENT_COL="PurchaseAgent";
		public const string BRANCHEMAILADDRESS_COL="EmailAddress"; 
		 
		/// <summary>
		/// The GLMast AccNo also uses the name AccNo. PreUpdate copies the creditor's descriptions
		/// and currency into Description, Desc2 and CurrencyCode, and CheckIntegrity reads
		/// ParentAccNo.
		/// </summary>
		public const string GLMASTACCNO_COL="AccNo";
		public const string PARENTACCNO_COL="ParentAccNo";
		public const string DESCRIPTION_COL="Description";
		public const string GLMASTDESC2_COL="Desc2";
		public const string ACCTYPE_COL="AccType";
		public const string SPECIALACCTYPE_COL="SpecialAccType";
		public const string GLMASTCURRENCYCODE_COL="CurrencyCode";

		/// <summary>
		/// Contact columns. CheckIntegrity requires Name to be non-empty for each contact linked to
		/// the creditor.
		/// </summary>
		public const string CONTACTACCNO_COL="AccNo";
		public const string CONTACTNAME_COL="Name";
		public const string DEPARTMENT_COL="Department";
		public const string TITLE_COL="Title";
		public const string MOBILEPHONE_COL="MobilePhone";
		public const string DIRECTPHONE_COL="DirectPhone";
		public const string DIRECTFAX_COL="DirectFax";
		public const string CONTACTEMAILADDRESS_COL="EmailAddress";
		public const string IMADDRESS_COL="IMAddress";
		public const string CONTACTLASTUPDATE_COL="LastUpdate";
    public const string INCLUDEINCONTACTINFO_COL = "IncludeInContactInfo";
		 
		/// <summary>
		/// Static, so one subscription receives saves from every instance. OnCreditorSaved raises
		/// it with a null sender.
		/// </summary>
		public static event CreditorSavedEventHandler CreditorSaved;

		protected static void OnCreditorSaved(CreditorSavedEventArgs e)
		{ 
			// The null check skips raising the event when nothing has subscribed.
			if (CreditorSaved != null)
				CreditorSaved(null, e);
		}  

		public abstract CreditorEntity NewCreditor();
    public abstract CreditorEntity GetCreditor(string accNo);
    public abstract void SaveCreditor(CreditorEntity aCreditor, string userID);
    public abstract void DeleteCreditor(string accNo);
    public abstract DataTable LoadCreditorData(string[] columns, SearchCriteria criteria);
    /// <summary>
    /// The three ref values come back to the caller. CheckIntegrity sets them to "", false and
    /// DBNull before calling, so those are the values it sees if the subclass leaves them
    /// untouched.
    /// </summary>
    public abstract void GetControlAccountData(string accNo, ref string currencyCode, ref bool isGroupCompany, ref object parent);
    /// <summary>
    /// Supplies the control account table that CheckIntegrity searches with Rows.Find while it
    /// walks ParentAccNo links.
    /// </summary>
    protected abstract DataTable GetParentControlAccount();
    /// <summary>
    /// CheckIntegrity calls this with the creditor's original AccNo to block changing the key,
    /// currency or group flag of an account already in use.
    /// </summary>
    protected abstract bool IsAccountInUse(string accNo);

    public abstract DataTable GetAccNoAndCompanyNames();
		
		public abstract void SetCreditControl(string[] accNo, decimal CreditLimit, decimal OverdueLimit, int POBlockStatus, string POBlockMessage, 
    int GNBlockStatus, string GNBlockMessage, int PIBlockStatus, string PIBlockMessage, int CPBlockStatus, string CPBlockMessage);
		public abstract void ResetAgingDate(string accNo, string agingOn);
		
		/// <summary>
		/// Links each child table to the creditor by AccNo. The last argument creates a unique
		/// constraint on Creditor.AccNo and a foreign key constraint whose update and delete rules
		/// cascade by default. Renaming the creditor therefore rewrites AccNo in every child row,
		/// and deleting it deletes them.
		/// </summary>
		protected void AddConstraints(DataSet ds)
		{ 
			DataColumn pkColumn = ds.Tables[CREDITOR_TABLE].Columns[CreditorDataAccess.ACCNO_COL]; 
			ds.Relations.Add(CREDITOR_BRANCH_FK, pkColumn, ds.Tables[CreditorDataAccess.BRANCH_TABLE].Columns[CreditorDataAccess.ACCNO_COL], true); //cascade update and delete
			ds.Relations.Add(CREDITOR_GLMAST_FK, pkColumn, ds.Tables[CreditorDataAccess.GLMAST_TABLE].Columns[CreditorDataAccess.ACCNO_COL], true); //cascade update and delete
			ds.Relations.Add(CREDITOR_CONTACT_FK, pkColumn, ds.Tables[CONTACT_TABLE].Columns[CreditorDataAccess.ACCNO_COL], true); //cascade update and delete
			// AddTaxExemptionTable is called inline here, so the tax exemption table exists before
			// the relation refers to its AccNo column.
			ds.Relations.Add(CREDITOR_TAXEXEMPTION_FK, pkColumn, AddTaxExemptionTable(ds).Columns[CreditorDataAccess.ACCNO_COL], true); //cascade update and delete
		}

		/// <summary>
		/// The creditor's tax exemption table (AccNo, ItemCode, SalesExemptionNo, TaxType; key AccNo
		/// and ItemCode), added to the data set when it lacks one; returns the data set's table.
		/// </summary>
		internal static DataTable AddTaxExemptionTable(DataSet ds)
		{
			// Returns the existing table when present, so calling this again neither adds a second
			// table nor changes the existing one's columns.
			DataTable table = ds.Tables[TAXEXEMPTION_TABLE];
			if (table != null)
				return table;
			table = ds.Tables.Add(TAXEXEMPTION_TABLE);
			DataColumn accNo = table.Columns.Add(ACCNO_COL, typeof(string));
			DataColumn itemCode = table.Columns.Add("ItemCode", typeof(string));
			table.Columns.Add("SalesExemptionNo", typeof(string));
			table.Columns.Add("TaxType", typeof(string));
			// The two-column key allows each item code once per creditor. Adding a second row with
			// the same AccNo and ItemCode throws a ConstraintException.
			table.PrimaryKey = new DataColumn[] { accNo, itemCode };
			return table;
		}

		/// <summary>
		/// Writes the tax exemption rows added, changed or deleted since the last save, each with
		/// its values as parameters; a changed row is found by its original key.
		/// </summary>
		protected static void SaveTaxExemption(DataSet ds, DBSetting setting)
		{
			// With no tax exemption table in the DataSet there is nothing to write, so the method
			// does nothing.
			DataTable table = ds.Tables[TAXEXEMPTION_TABLE];
			if (table == null)
				return;
			// Walks every row, deleted ones included. Unchanged and detached rows match no branch
			// and send no statement. The method does not accept changes, so a second call before
			// AcceptChanges would send the same statements again.
			foreach (DataRow row in table.Rows)
			{
				// A deleted row can only be read through its Original version, so the key for the
				// DELETE comes from there.
				if (row.RowState == DataRowState.Deleted)
					setting.ExecuteNonQuery("DELETE FROM TaxExemption WHERE AccNo=? AND ItemCode=?",
						row[ACCNO_COL, DataRowVersion.Original], row["ItemCode", DataRowVersion.Original]);
				else if (row.RowState == DataRowState.Added)
					setting.ExecuteNonQuery("INSERT INTO TaxExemption(AccNo, ItemCode, SalesExemptionNo, TaxType) VALUES(?,?,?,?)",
						row[ACCNO_COL], row["ItemCode"], row["SalesExemptionNo"], row["TaxType"]);
				else if (row.RowState == DataRowState.Modified)
					setting.ExecuteNonQuery("UPDATE TaxExemption SET AccNo=?, ItemCode=?, SalesExemptionNo=?, TaxType=? WHERE AccNo=? AND ItemCode=?",
						row[ACCNO_COL], row["ItemCode"], row["SalesExemptionNo"], row["TaxType"],
						row[ACCNO_COL, DataRowVersion.Original], row["ItemCode", DataRowVersion.Original]);
			}
		}

		/// <summary>
		/// Fills a blank creditor row and its GLMast row with registry defaults. Each looked-up
		/// default is kept only if its code still exists in the matching lookup table. For example,
		/// a registry agent no longer in the purchase agent list becomes "", and the PurchaseAgent
		/// column is then left unset.
		/// </summary>
		protected void AddNewRecord(DataSet ds, DBSetting dbSetting)
		{
			DBRegistry reg = DBRegistry.Create(dbSetting);
		
			DataTable table = new PurchaseAgentLookupEditBuilder().BuildDataTable(dbSetting);
			table.PrimaryKey = new DataColumn[]{table.Columns[PURCHASEAGENT_COL]};
			// Rows.Find searches the primary key set on the line above, which is why each lookup
			// table gets a one-column key before its search.
			string agent = reg.GetString(new Agent());
			if (table.Rows.Find(agent) == null)
				agent = "";

			table = new AreaLookupEditBuilder().BuildDataTable(dbSetting);
			table.PrimaryKey = new DataColumn[]{table.Columns[AREACODE_COL]};
			string area = reg.GetString(new AreaCode());
			if (table.Rows.Find(area) == null)
				area = "";

			table = new DisplayTermLookupEditBuilder().BuildDataTable(dbSetting);
			table.PrimaryKey = new DataColumn[]{table.Columns[DISPLAYTERM_COL]};
			string term = reg.GetString(new CreditTerm());
			if (table.Rows.Find(term) == null)
				term = "";
			
			table = new CurrencyLookupEditBuilder().BuildDataTable(dbSetting);
			table.PrimaryKey = new DataColumn[]{table.Columns[CreditorDataAccess.CURRENCYCODE_COL]};
			string currency = reg.GetString(new CurrencyCode());
			// Unlike the other lookups, a missing default currency falls back to the local
			// currency code from GeneralSetting instead of "".
			if (table.Rows.Find(currency) == null)
				currency = GeneralSetting.GetOrCreate(dbSetting).LocalCurrencyCode;

			table = new CreditorTypeLookupEditBuilder().BuildDataTable(dbSetting);
			table.PrimaryKey = new DataColumn[]{table.Columns[CreditorDataAccess.CREDITORTYPE_COL]};
			string creditorType = reg.GetString(new CreditorType());
			if (table.Rows.Find(creditorType) == null)
				creditorType = "";
            
			DataTable creditorTable = ds.Tables[CREDITOR_TABLE];
			DataRow row = creditorTable.NewRow();
      // The key starts as "". The GLMast row below also gets AccNo "", so the two rows are linked
      // through the relation until the user enters a real number, and the cascade then carries the
      // new number to the GLMast row.
      row[ACCNO_COL] = "";
      row[CREDITLIMIT_COL] = reg.GetDecimal(new CreditLimit());
      row[AGINGON_COL] = reg.GetString(new AgingOn());
      row[STATEMENTTYPE_COL] = reg.GetString(new StatementType());
      
      if (agent.Length > 0)
				row[PURCHASEAGENT_COL] = agent;
			if (area.Length > 0)
				row[CreditorDataAccess.AREACODE_COL] = area;
			// The credit term is always assigned, even when it is "". CheckIntegrity then rejects
			// an empty term at save time.
			row[CreditorDataAccess.DISPLAYTERM_COL] = term;
			if (currency.Length > 0)
				row[CreditorDataAccess.CURRENCYCODE_COL] = currency;
			if (creditorType.Length > 0)
				row[CreditorDataAccess.CREDITORTYPE_COL] = creditorType;
			// Boolean columns hold text produced by Convert.BooleanToText, and other code reads
			// them back with TextToBoolean.
			row[ALLOWEXCEEDCREDITLIMIT_COL] = Convert.BooleanToText(true);
			row[DISCOUNTPERCENT_COL] = 0;
            
			row[LASTMODIFIED_COL] = DateTime.Now;
			row[LASTMODIFIEDUSERID_COL] = string.Empty;
			row[CREATEDTIMESTAMP_COL] = DateTime.Now;
			row[CREATEDUSERID_COL] = string.Empty;
			row[OVERDUELIMIT_COL] = reg.GetDecimal(new OverdueLimit());
			row[POBLOCKSTATUS_COL] = 0;
			row[GNBLOCKSTATUS_COL] = 0;
			row[PIBLOCKSTATUS_COL] = 0;
			row[CPBLOCKSTATUS_COL] = 0;
			row[POBLOCKMESSAGE_COL] = string.Empty;
			row[GNBLOCKMESSAGE_COL] = string.Empty;
			row[PIBLOCKMESSAGE_COL] = string.Empty;
			row[CPBLOCKMESSAGE_COL] = string.Empty;
			row[ISGROUPCOMPANY_COL] = Convert.BooleanToText(false);
			row[ISACTIVE_COL] = Convert.BooleanToText(true);
            row[INCLUSIVETAX_COL] = Convert.BooleanToText(false);
      // LastUpdate starts at -1. When a new record is saved, PreUpdate sees an Added row and adds
      // one, so the first stored value is 0.
      row[ROUNDINGMETHOD_COL] = -1;
			row[LASTUPDATE_COL] = -1;
      row[CALCDISCOUNTONUNITPRICE_COL] = Convert.BooleanToText(false);
			creditorTable.Rows.Add(row);
			
			// The creditor row is added first because the foreign key constraint needs the parent
			// AccNo "" to exist before a child row with that AccNo can be added.
			DataTable glMastTable = ds.Tables[GLMAST_TABLE];
			DataRow glMastRow = glMastTable.NewRow();
			glMastRow[CreditorDataAccess.GLMASTACCNO_COL] = "";
			glMastRow[ACCTYPE_COL] = "CL";
			// SCR is the value for a creditor that is not a group company. PreUpdate switches it
			// to SCC when IsGroupCompany is set.
			glMastRow[SPECIALACCTYPE_COL] = "SCR";
			glMastRow[CreditorDataAccess.GLMASTCURRENCYCODE_COL] = "";
			glMastTable.Rows.Add(glMastRow);
		}

		/// <summary>
		/// Must run before the data is written. It bumps LastUpdate counters on changed rows,
		/// stamps the creator and modifier, and copies creditor fields into the GLMast row. The
		/// creditor row's state is read before any of these assignments, since the stamping itself
		/// would mark an unchanged row as Modified.
		/// </summary>
		protected void PreUpdate(DataSet ds, string userID)
		{
			DataRow row = ds.Tables[CREDITOR_TABLE].Rows[0];
			bool isModified = row.RowState != DataRowState.Unchanged;  

			DataRow[] branchRows = row.GetChildRows(CREDITOR_BRANCH_FK);
					
			for (int i=0; i < branchRows.Length; i++)
			{
				// Any non-Unchanged branch row, whether added or modified, gets its LastUpdate
				// raised by one. For example, 3 becomes 4.
				if (branchRows[i].RowState != DataRowState.Unchanged)
				{
					branchRows[i][LASTUPDATE_COL] = Convert.ToInt32(branchRows[i][LASTUPDATE_COL])+1;
				}
			}
			
			DataRow[] contactRows = row.GetChildRows(CREDITOR_CONTACT_FK);
			
			for (int i=0; i < contactRows.Length; i++)
			{
				if (contactRows[i].RowState != DataRowState.Unchanged)
				{
					contactRows[i][LASTUPDATE_COL] = Convert.ToInt32(contactRows[i][LASTUPDATE_COL])+1;
				}
			}
			
			// Checked after the child counters are bumped. If nothing at all changed, no
			// timestamps are written.
			if (!ds.HasChanges())
			{
				return;
			}


			DateTime now = DateTime.Now;
			// Only a newly added creditor gets creator fields. On existing records,
			// CreatedTimeStamp and CreatedUserID keep their stored values.
			if (row.RowState == DataRowState.Added)
			{
				row[CREATEDTIMESTAMP_COL] = now;
				row[CREATEDUSERID_COL] = userID;
			}
			// The modifier is stamped whenever anything in the DataSet changed, including a change
			// to only a branch or contact row.
			row[LASTMODIFIED_COL] = now;
			row[LASTMODIFIEDUSERID_COL] = userID;
			
			// When only child rows changed, the GLMast sync and the creditor's own LastUpdate bump
			// are skipped.
			if (!isModified)
			{
				return;
			}
			
			DataRow[] glRows = row.GetChildRows(CREDITOR_GLMAST_FK);
			if (glRows.Length != 0)
			{
				// The GL account mirrors the creditor's name, second description and currency. If
				// CheckIntegrity later rewrites the currency, this copy reflects that only when
				// CheckIntegrity ran first.
				DataRow glRow = glRows[0];
				glRow[DESCRIPTION_COL] = row[COMPANYNAME_COL];
				glRow[GLMASTDESC2_COL] = row[DESC2_COL];
				glRow[GLMASTCURRENCYCODE_COL] = row[CURRENCYCODE_COL];
				bool isG = Convert.TextToBoolean(row[ISGROUPCOMPANY_COL]);
				glRow[SPECIALACCTYPE_COL] = isG ? "SCC" : "SCR";
			}
		  // The creditor's LastUpdate counter rises by one on each save that changes the creditor
		  // row. For example, 5 becomes 6.
		  row[LASTUPDATE_COL] = Convert.ToInt32(row[LASTUPDATE_COL]) + 1;
		}

		/// <summary>
		/// Validates the creditor before saving and throws AppException at the first failed rule.
		/// It can also rewrite CurrencyCode to match the control account, so the row may be changed
		/// even when no exception is thrown.
		/// </summary>
		protected void CheckIntegrity(DBSetting dbSetting, DataSet ds)
		{
      DataRow row = ds.Tables[CREDITOR_TABLE].Rows[0];
			string accNo = row[CreditorDataAccess.ACCNO_COL].ToString();
			if (accNo.Length == 0)
				throw new AppException(Localizer.GetString(CreditorString.EmptyAccNo));
			
			if (row[COMPANYNAME_COL].ToString().Length == 0)
				throw new AppException(Localizer.GetString(CreditorString.EmptyCompanyName));
			
			if (row[CURRENCYCODE_COL].ToString().Length == 0)
				throw new AppException(Localizer.GetString(CreditorString.EmptyCurrencyCode));
			
			if (row[DISPLAYTERM_COL].ToString().Length == 0)
				throw new AppException(Localizer.GetString(CreditorString.EmptyDisplayTerm));
			
			// The control account is the ParentAccNo of the first linked GLMast row. If there is
			// no GLMast row, parentAccNo stays "" and the next check throws.
			string parentAccNo = "";
			DataRow[] glMastRows = row.GetChildRows(CREDITOR_GLMAST_FK);
			if (glMastRows.Length != 0)
			{
				parentAccNo = glMastRows[0][PARENTACCNO_COL].ToString();
			}
			if (parentAccNo.Length == 0)
				throw new AppException(Localizer.GetString(CreditorString.EmptyParentAccNo));

			DataRow[] branchRows = row.GetChildRows(CREDITOR_BRANCH_FK); 
			foreach (DataRow branchRow in branchRows)
			{
				if (branchRow[CreditorDataAccess.BRANCHCODE_COL].ToString().Length == 0)
					throw new AppException(Localizer.GetString(CreditorString.EmptyBranchCode));
			}

			DataRow[] contactRows = row.GetChildRows(CREDITOR_CONTACT_FK);
			foreach (DataRow contactRow in contactRows)
			{
				if (contactRow[CreditorDataAccess.CONTACTNAME_COL].ToString().Length == 0)
					throw new AppException(Localizer.GetString(CreditorString.EmptyContactName));
			}

			// The tax exemption check runs only when AddConstraints has added that relation.
			if (ds.Relations.Contains(CREDITOR_TAXEXEMPTION_FK))
			{
				foreach (DataRow exemptionRow in row.GetChildRows(CREDITOR_TAXEXEMPTION_FK))
				{
					if (exemptionRow["ItemCode"].ToString().Length == 0)
						throw new AppException("Item code of a tax exemption is empty.");
				}
			}

			string stmtType = row[CreditorDataAccess.STATEMENTTYPE_COL].ToString();
			// Only these single-letter codes pass, and the comparison is case-sensitive, so "o" is
			// rejected.
			if (stmtType != "O" && stmtType != "B" && stmtType != "N")
				throw new AppException(Localizer.GetString(CreditorString.InvalidStatementType, stmtType));

			string agingOn = row[CreditorDataAccess.AGINGON_COL].ToString();
			if (agingOn != "I" && agingOn != "D")
				throw new AppException(Localizer.GetString(CreditorString.InvalidAgingOn, agingOn));

			// Each of the four block statuses must lie in 0 to 9. Convert.ToInt16 is used, so the
			// stored value must fit in a short.
			int blockStatus = Convert.ToInt16(row[POBLOCKSTATUS_COL]);
			if (blockStatus<0 || blockStatus>9)
				throw new AppException(Localizer.GetString(CreditorString.InvalidPOBlockStatusValue));
			blockStatus = Convert.ToInt16(row[GNBLOCKSTATUS_COL]);
			if (blockStatus<0 || blockStatus>9)
				throw new AppException(Localizer.GetString(CreditorString.InvalidGNBlockStatusValue));
			blockStatus = Convert.ToInt16(row[PIBLOCKSTATUS_COL]);
			if (blockStatus<0 || blockStatus>9)
				throw new AppException(Localizer.GetString(CreditorString.InvalidPIBlockStatusValue));
			blockStatus = Convert.ToInt16(row[CPBLOCKSTATUS_COL]);
			if (blockStatus<0 || blockStatus>9)
				throw new AppException(Localizer.GetString(CreditorString.InvalidCPBlockStatusValue));

			string parentCurrencyCode = "";
			object parent = System.DBNull.Value;
			bool parentIsGroupCompany = false;
			this.GetControlAccountData(parentAccNo, ref parentCurrencyCode, ref parentIsGroupCompany, ref parent);
			// Currency is forced to the parent's in two cases: the parent is a group company, or
			// the parent's currency is not local. For example, with local currency A, a non-group
			// parent in A leaves the creditor's own currency alone, while a parent in B sets the
			// creditor to B.
			if (parentIsGroupCompany)
			{
				if (row[CURRENCYCODE_COL].ToString() != parentCurrencyCode)
					row[CURRENCYCODE_COL] = parentCurrencyCode;
			}
			else if (parentCurrencyCode != GeneralSetting.GetOrCreate(dbSetting).LocalCurrencyCode)
			{
				if (row[CURRENCYCODE_COL].ToString() != parentCurrencyCode)
					row[CURRENCYCODE_COL] = parentCurrencyCode;
			}

			// An account cannot be its own control account. The comparison ignores case and uses
			// the pre-edit AccNo for a modified row, so renaming the creditor does not hide the
			// match.
			if (string.Compare(parentAccNo, row[ACCNO_COL, row.RowState == DataRowState.Modified ? DataRowVersion.Original : DataRowVersion.Current].ToString(), true) == 0)
				throw new AppException(Localizer.GetString(CreditorString.UnableSetControlAccountTo, parentAccNo));
			
			// Indexing glMastRows[0] is reached only when that array is non-empty, since an empty
			// array left parentAccNo empty and threw above. A new creditor's GLMast row is Added,
			// so this walk, which reads the creditor's Original AccNo, does not run for it.
			if (glMastRows[0].RowState == DataRowState.Modified && 
				parent != System.DBNull.Value
				&& Convert.TextToBoolean(row[ISGROUPCOMPANY_COL]))
			{
				string originalAccNo = row[ACCNO_COL, DataRowVersion.Original].ToString();
				DataTable controlTable = GetParentControlAccount();
				// Starting from the parent value GetControlAccountData returned, each step
				// replaces it with that account's ParentAccNo from the control table. The walk
				// throws if it reaches the creditor itself. For example, a chain P2 → C (this
				// creditor) throws at C, which blocks a cycle. The walk ends when a ParentAccNo is
				// DBNull.
				while (parent != System.DBNull.Value)
				{
					if (string.Compare(parent.ToString(), originalAccNo, true) == 0)
						throw new AppException(Localizer.GetString(CreditorString.UnableSetControlAccountTo, parentAccNo));
					parent = controlTable.Rows.Find(parent)[PARENTACCNO_COL];
				}
			}

			if (row.RowState == DataRowState.Modified)
			{
                string accNoOriValue = row[ACCNO_COL, DataRowVersion.Original].ToString();
				string curCodeNew = row[CURRENCYCODE_COL].ToString();
				string  curCodeOri = row[CURRENCYCODE_COL, DataRowVersion.Original].ToString();
				bool isGroupCoNew = Convert.TextToBoolean(row[ISGROUPCOMPANY_COL]);
				bool isGroupCoOri = Convert.TextToBoolean(row[ISGROUPCOMPANY_COL, DataRowVersion.Original]);
				// These comparisons are ordinal and case-sensitive, so changing only the letter
				// case of AccNo still counts as a key change.
				if (accNo != accNoOriValue || curCodeNew != curCodeOri || isGroupCoNew != isGroupCoOri)
				{
					// The database is queried only when one of the three guarded values changed.
					// The first matching change, in the order shown, picks the error message.
					if (this.IsAccountInUse(accNoOriValue))
					{
						if (accNo != accNoOriValue)
							throw new AppException(Localizer.GetString(CreditorString.UnableChangeAccNoWhenAccInUse));
						if (curCodeNew != curCodeOri)
							throw new AppException(Localizer.GetString(CreditorString.UnableChangeCurrCodeWhenAccInUse));
						if (isGroupCoNew != isGroupCoOri)
							throw new AppException(Localizer.GetString(CreditorString.UnableToggleIsGroupCompanyWhenAccInUse));
					}
				}
			}
		}

		/// <summary>
		/// Maps a user-defined field type to an audit column type. Any type not listed, including
		/// text types, becomes Text.
		/// </summary>
		private ColumnType GetType(UDFType type)
		{
			if (type == UDFType.UDFBoolean)
			{
				return ColumnType.Boolean;
			}
			else if (type == UDFType.UDFDate)
			{
				return ColumnType.DateTime;
			}
			else if (type == UDFType.UDFDecimal)
			{
				return ColumnType.Currency;
			}
			else if (type == UDFType.UDFInteger)
			{
				return ColumnType.Integer;
			}
			else 
			{
				return ColumnType.Text;
			}
		}

		private string GetColumnValue(DBSetting dbSetting, AuditColumn col, DataRow row)
		{
			return GetColumnValue(dbSetting, col, row, DataRowVersion.Current);
		}

		/// <summary>
		/// Formats one column as "Label: value" followed by a line break for delete and add
		/// entries, or returns "" when the column should be left out. The AccNo column is always
		/// left out because the entry header already shows the account.
		/// </summary>
		private string GetColumnValue(DBSetting dbSetting, AuditColumn col, DataRow row, DataRowVersion version)
		{
			string columnName = col.Name;
			
			if (columnName == CreditorDataAccess.ACCNO_COL || row[columnName, version] == System.DBNull.Value)
				return "";
			
			string displayColumnName = col.DisplayText;
			ColumnType colType = col.ColumnType;
			
			string value;
			if (colType == ColumnType.Boolean)
			{
				// Booleans are written as the literal "True" or "False" text, not localized.
				value = Convert.TextToBoolean(row[columnName, version]) ? "True" : "False";				
			}
			else if (colType == ColumnType.DateTime)
			{
				DateTime d = Convert.ToDateTime(row[columnName, version]);
				value = GeneralSetting.GetOrCreate(dbSetting).FormatDate(d);
			}
			else if (colType == ColumnType.Integer)
			{
				value = Convert.ToInt32(row[columnName, version]).ToString();
			}
			else if (colType == ColumnType.Text)
			{
				value = row[columnName, version].ToString();
				// An empty text value returns "" so the line is skipped. Other types still produce
				// a line once they are non-null.
				if (value.Length == 0)
					return "";
			}
			else
			{
				// All remaining types are decimals formatted with the database's decimal settings.
				// A type not matched below yields a label with an empty value rather than "".
				DecimalSetting ds = DecimalSetting.GetOrCreate(dbSetting);
				decimal d = Convert.ToDecimal(row[columnName, version]);
                if (colType == ColumnType.Cost)
					value = ds.FormatCost(d);
				else if (colType == ColumnType.Currency)
					value = ds.FormatCurrency(d);
				else if (colType == ColumnType.CurrencyRate)
					value = ds.FormatCurrencyRate(d);
				else if (colType == ColumnType.Percent)
					value = ds.FormatPercent(d);
				else if (colType == ColumnType.Price)
					value = ds.FormatSalesPrice(d);
				else if (colType == ColumnType.Quantity)
					value = ds.FormatQuantity(d);
				else
					value = "";
			}
			
			return displayColumnName + ": " + value + System.Environment.NewLine;
		}

		/// <summary>
		/// Returns the AuditTrail helper's text for one column of an edited row. Callers treat a
		/// non-empty result as a change and an empty one as no change.
		/// </summary>
		private string GetEditColumnValue(AuditTrail auditTrail, AuditColumn col, DataRow row)
		{
			string columnName = col.Name;
			string displayColumnName = col.DisplayText;
			ColumnType colType = col.ColumnType;
			
			if (colType == ColumnType.Boolean)
			{
				return auditTrail.GetAuditBoolean(row, columnName, displayColumnName);
			}
			else if (colType == ColumnType.DateTime)
			{
				return auditTrail.GetAuditDate(row, columnName, displayColumnName);
			}
			else if (colType == ColumnType.Integer)
			{
				return auditTrail.GetAuditInt32(row, columnName, displayColumnName);
			}
			else if (colType == ColumnType.Text)
			{
				return auditTrail.GetAuditString(row, columnName, displayColumnName);
			}
			else 
			{
				if (colType == ColumnType.Cost)
					return auditTrail.GetAuditCost(row, columnName, displayColumnName);
				else if (colType == ColumnType.Currency)
					return auditTrail.GetAuditCurrency(row, columnName, displayColumnName);
				else if (colType == ColumnType.CurrencyRate)
					return auditTrail.GetAuditCurrencyRate(row, columnName, displayColumnName);
				else if (colType == ColumnType.Percent)
					return auditTrail.GetAuditPercent(row, columnName, displayColumnName);
				else if (colType == ColumnType.Price)
					return auditTrail.GetAuditPrice(row, columnName, displayColumnName);
				else if (colType == ColumnType.Quantity)
					return auditTrail.GetAuditQuantity(row, columnName, displayColumnName);
				else
					return "";
			}
		}

		/// <summary>
		/// Builds numbered entries for the rows of one child table. Each entry after the first is
		/// preceded by a blank line, and value lines are indented to the width of the "n. " prefix.
		/// For an Add event neither branch runs and the result is "".
		/// </summary>
		public string BuildAuditLogFromAuditColumnMap(DBSetting dbSetting, AuditTrail auditTrail, AuditColumnMap columnMap, AuditTrail.EventType eventType)
		{
			int index = 1;
			string value;
			StringBuilder builder = new StringBuilder();
			if (eventType == AuditTrail.EventType.Delete)
			{
				// For a delete, every row in the table is listed, whatever its state. Rows already
				// marked Deleted can only be read through their Original version.
				foreach (DataRow row in columnMap.Table.Rows)
				{
					string lq_prefix = index.ToString() + ". ";
					if (index>1)
						builder.Append(System.Environment.NewLine);
					builder.Append(lq_prefix + Localizer.GetString(CreditorString.Delete) + columnMap.DisplayName + System.Environment.NewLine);
					lq_prefix = new string(' ', lq_prefix.Length);
					for (int col=0; col<columnMap.Count; col++)
					{
						if (row.RowState == DataRowState.Deleted)
							value = GetColumnValue(dbSetting, columnMap[col], row, DataRowVersion.Original);
						else
							value = GetColumnValue(dbSetting, columnMap[col], row);
						if (value.Length >0)
							builder.Append(lq_prefix + value);
					}
					index++;
				}
			}
			else if (eventType == AuditTrail.EventType.Edit)
			{
				foreach (DataRow row in columnMap.Table.Rows)
				{
					// Unchanged and detached rows produce no entry and use no number.
					if (row.RowState != DataRowState.Unchanged && row.RowState != DataRowState.Detached)
					{
						string lq_prefix = index.ToString() + ". ";
						string lq_value = new string(' ', lq_prefix.Length);
						if (row.RowState == DataRowState.Added)
						{
							if (index>1)
								builder.Append(System.Environment.NewLine);
							builder.Append(lq_prefix + Localizer.GetString(CreditorString.Add) + columnMap.DisplayName + System.Environment.NewLine);
							for (int col=0; col<columnMap.Count; col++)
							{
								value = GetColumnValue(dbSetting, columnMap[col], row);
								if (value.Length >0)
									builder.Append(lq_value + value);
							}
							index++;
						}
						else if (row.RowState == DataRowState.Modified)
						{
							string keys="";
							for (int col=0; col<columnMap.Count; col++)
							{
								if (columnMap[col].IsKeyColumn)
								{
									if (keys.Length > 0)
										keys += ", ";
									string keyValue = GetColumnValue(dbSetting, columnMap[col], row, DataRowVersion.Original);
									// Drops the two-character line ending that GetColumnValue
									// appends on Windows, where Environment.NewLine is CR LF. For
									// example, "Code: HQ" plus CR LF becomes "Code: HQ", so keys
									// join on one line.
									if (keyValue.Length >=2)
										keyValue = keyValue.Substring(0, keyValue.Length-2);
									keys += keyValue;
								}
							}
							string lq_header;
							if (keys.Length > 0)
								lq_header = lq_prefix + Localizer.GetString(CreditorString.Edit) + columnMap.DisplayName + ": " + keys + System.Environment.NewLine;
							else
								lq_header = lq_prefix + Localizer.GetString(CreditorString.Edit) + columnMap.DisplayName + System.Environment.NewLine;
							bool hasChanged = false;
							for (int col=0; col<columnMap.Count; col++)
							{
								value = GetEditColumnValue(auditTrail, columnMap[col], row);
								if (value.Length >0)
								{
									lq_header += lq_value + value;
									hasChanged = true;
								}
							}
							// A modified row with no reported column change is dropped without
							// using a number. For example, rows added, modified with no visible
							// change, then deleted produce entries "1." and "2.".
							if (hasChanged)
							{
								if (index>1)
									builder.Append(System.Environment.NewLine);
								builder.Append(lq_header);
								index++;
							}
						}
						else
						{
							if (index>1)
								builder.Append(System.Environment.NewLine);
							builder.Append(lq_prefix + Localizer.GetString(CreditorString.Delete) + columnMap.DisplayName + System.Environment.NewLine);
							for (int col=0; col<columnMap.Count; col++)
							{
								value = GetColumnValue(dbSetting, columnMap[col], row, DataRowVersion.Original);
								if (value.Length >0)
									builder.Append(lq_value + value);
							}
							index++;
						}
					}
				}
			}
			return builder.ToString();
		}

		/// <summary>
		/// Returns the one-line heading, such as the edit label, the map name and the AccNo, and
		/// passes the detailed lines out through message. For Add, message stays "", and the only
		/// detail map used is detailColMap.
		/// </summary>
		public string BuildAuditLog(DBSetting dbSetting, AuditTrail auditTrail, AuditColumnMap masterColMap, AuditColumnMap detailColMap, AuditTrail.EventType eventType, ref string message)
		{
			DataRow masterRow = masterColMap.Table.Rows[0];
			// A deleted master row can only be read through its Original version, so AccNo and all
			// deleted-master values come from there.
			DataRowVersion dataRowVersion = 
				masterRow.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current;
			string docNo = masterRow[CreditorDataAccess.ACCNO_COL, dataRowVersion].ToString();
			string value;
			string details = "";
			StringBuilder builder = new StringBuilder();
			switch (eventType)
			{
				case AuditTrail.EventType.Add :
					details = Localizer.GetString(CreditorString.New) + masterColMap.DisplayName + ": " + docNo;
					break;
				case AuditTrail.EventType.Delete :
					details = Localizer.GetString(CreditorString.Delete) + masterColMap.DisplayName + ": " + docNo;
					for (int col=0; col<masterColMap.Count; col++)
					{
						value = GetColumnValue(dbSetting, masterColMap[col], masterRow, dataRowVersion);
						if (value.Length >0)
							builder.Append(value);
					}
					builder.Append(this.BuildAuditLogFromAuditColumnMap(dbSetting, auditTrail, detailColMap, eventType));
					break;
				case AuditTrail.EventType.Edit :
					details = Localizer.GetString(CreditorString.Edit) + masterColMap.DisplayName + ": " + docNo;
					bool masterChanged = false;
					for (int col=0; col<masterColMap.Count; col++)
					{
						value = GetEditColumnValue(auditTrail, masterColMap[col], masterRow);
						if (value.Length >0)
						{
							builder.Append(value);
							masterChanged = true;
						}
					}
					// The blank line goes between the master changes and the child entries only if
					// the master itself showed a change.
					if (masterChanged)
						builder.Append(System.Environment.NewLine);
					builder.Append(this.BuildAuditLogFromAuditColumnMap(dbSetting, auditTrail, detailColMap, eventType));
					break;
			}
			message = builder.ToString();
			return details; 
		}


		/// <summary>
		/// Writes the audit trail entry and an activity entry for the pending save or delete. The
		/// event type comes from the creditor row's state, so this must run before changes are
		/// accepted, or an edit would be read with no changes.
		/// </summary>
		protected void PostAuditLog(DataSet ds, DBSetting dbSetting)
		{
			DataRow row = ds.Tables[CREDITOR_TABLE].Rows[0];
			AuditTrail.EventType eventType;
			if (row.RowState == DataRowState.Added)
				eventType = AuditTrail.EventType.Add;
			else if (row.RowState == DataRowState.Deleted)
				eventType = AuditTrail.EventType.Delete;
			else
				eventType = AuditTrail.EventType.Edit;
			
			AuditColumnMap masterColMap = new AuditColumnMap(Localizer.GetString(CreditorString.Creditor), ds.Tables[CREDITOR_TABLE]);				
			masterColMap.AddColumn(ACCNO_COL, Localizer.GetString(CreditorString.AccountNo), ColumnType.Text);
			masterColMap.AddColumn(COMPANYNAME_COL, Localizer.GetString(CreditorString.CompanyName), ColumnType.Text);
			masterColMap.AddColumn(DESC2_COL, Localizer.GetString(CreditorString.SecondDescription), ColumnType.Text);
			masterColMap.AddColumn(REGISTERNO_COL, Localizer.GetString(CreditorString.RegistrationNo), ColumnType.Text);
			masterColMap.AddColumn(ADDRESS1_COL, Localizer.GetString(CreditorString.Address1), ColumnType.Text);
			masterColMap.AddColumn(ADDRESS2_COL, Localizer.GetString(CreditorString.Address2), ColumnType.Text);
			masterColMap.AddColumn(ADDRESS3_COL, Localizer.GetString(CreditorString.Address3), ColumnType.Text);
			masterColMap.AddColumn(ADDRESS4_COL, Localizer.GetString(CreditorString.Address4), ColumnType.Text);
			masterColMap.AddColumn(POSTCODE_COL, Localizer.GetString(CreditorString.PostCode), ColumnType.Text);
			masterColMap.AddColumn(ATTENTION_COL, Localizer.GetString(CreditorString.Attention), ColumnType.Text);
			masterColMap.AddColumn(PHONE1_COL, Localizer.GetString(CreditorString.Phone1), ColumnType.Text);
			masterColMap.AddColumn(PHONE2_COL, Localizer.GetString(CreditorString.Phone2), ColumnType.Text);
			masterColMap.AddColumn(FAX1_COL, Localizer.GetString(CreditorString.Fax1), ColumnType.Text);
			masterColMap.AddColumn(FAX2_COL, Localizer.GetString(CreditorString.Fax2), ColumnType.Text);
			masterColMap.AddColumn(AREACODE_COL, Localizer.GetString(CreditorString.Area), ColumnType.Text);
			masterColMap.AddColumn(PURCHASEAGENT_COL, Localizer.GetString(CreditorString.Agent), ColumnType.Text);
			masterColMap.AddColumn(CREDITORTYPE_COL, Localizer.GetString(CreditorString.CreditorType), ColumnType.Text);
			masterColMap.AddColumn(NATUREOFBUSINESS_COL, Localizer.GetString(CreditorString.BusinessNature), ColumnType.Text);
			masterColMap.AddColumn(WEBURL_COL, Localizer.GetString(CreditorString.Website), ColumnType.Text);
			masterColMap.AddColumn(EMAILADDRESS_COL, Localizer.GetString(CreditorString.EmailAddress), ColumnType.Text);
			masterColMap.AddColumn(DISPLAYTERM_COL, Localizer.GetString(CreditorString.CreditTerm), ColumnType.Text);
			masterColMap.AddColumn(CREDITLIMIT_COL, Localizer.GetString(CreditorString.CreditLimit), ColumnType.Currency);
			masterColMap.AddColumn(AGINGON_COL, Localizer.GetString(CreditorString.AgingOn), ColumnType.Text);
			masterColMap.AddColumn(STATEMENTTYPE_COL, Localizer.GetString(CreditorString.StatementType), ColumnType.Text);
			masterColMap.AddColumn(CURRENCYCODE_COL, Localizer.GetString(CreditorString.Currency), ColumnType.Text);
			masterColMap.AddColumn(ALLOWEXCEEDCREDITLIMIT_COL, Localizer.GetString(CreditorString.AllowExceedCreditLimit), ColumnType.Boolean);
			masterColMap.AddColumn(EXEMPTNO_COL, Localizer.GetString(CreditorString.SalesTaxExemptionNo), ColumnType.Text);
			masterColMap.AddColumn(EXPIRYDATE_COL, Localizer.GetString(CreditorString.ExpiryDate), ColumnType.DateTime);
			masterColMap.AddColumn(PRICECATEGORY_COL, Localizer.GetString(CreditorString.PriceCategory), ColumnType.Text);
      masterColMap.AddColumn(TAXTYPE_COL, Localizer.GetString(CreditorString.TaxType), ColumnType.Text);
			masterColMap.AddColumn(DISCOUNTPERCENT_COL, Localizer.GetString(CreditorString.DiscountPercent), ColumnType.Percent);
			masterColMap.AddColumn(DETAILDISCOUNT_COL, Localizer.GetString(CreditorString.DetailDiscount), ColumnType.Text);
			masterColMap.AddColumn(OVERDUELIMIT_COL, Localizer.GetString(CreditorString.OverdueLimit), ColumnType.Currency);
			masterColMap.AddColumn(ISGROUPCOMPANY_COL, Localizer.GetString(CreditorString.GroupCompany), ColumnType.Boolean);
			masterColMap.AddColumn(ISACTIVE_COL, Localizer.GetString(CreditorString.Active), ColumnType.Boolean);
			masterColMap.AddColumn(TAXREGISTERNO_COL, Localizer.GetString(CreditorString.TaxRegistrationNo), ColumnType.Text);
			masterColMap.AddColumn(SELFBILLEDAPPROVALNO_COL, Localizer.GetString(CreditorString.SelfBilledApprovalNo), ColumnType.Text);
			masterColMap.AddColumn(RECEIPTWITHHOLDINGTAXCODE_COL, Localizer.GetString(CreditorString.ReceiptWithholdingTaxCode), ColumnType.Text);
			masterColMap.AddColumn(PAYMENTWITHHOLDINGTAXCODE_COL, Localizer.GetString(CreditorString.PaymentWithholdingTaxCode), ColumnType.Text);
      masterColMap.AddColumn(CALCDISCOUNTONUNITPRICE_COL, Localizer.GetString(CreditorString.CalcDiscountOnUnitPrice), ColumnType.Boolean);
			masterColMap.AddColumn(GSTSTATUSVERIFIEDDATE_COL, Localizer.GetString(CreditorString.GSTStatusVerifiedDate), ColumnType.DateTime);
			masterColMap.AddColumn(INCLUSIVETAX_COL, Localizer.GetString(CreditorString.InclusiveTax), ColumnType.Boolean);

			// User-defined fields on the creditor are audited too, except attachment, image and
			// long text fields, which are skipped.
			UDFColumn[] udfCols = new UDFUtil(dbSetting).GetUDF(CREDITOR_TABLE);
			for (int i=0; i<udfCols.Length; i++)
			{
				if (udfCols[i].Type != UDFType.UDFAttachment && udfCols[i].Type != UDFType.UDFImage && udfCols[i].Type != UDFType.UDFLongText)
					masterColMap.AddColumn(udfCols[i].FieldName, udfCols[i].Caption, GetType(udfCols[i].Type));
			}
			
			AuditColumnMap branchColMap = new AuditColumnMap(Localizer.GetString(CreditorString.Branch), ds.Tables[BRANCH_TABLE]);
			branchColMap.AddColumn(BRANCHCODE_COL, Localizer.GetString(CreditorString.BranchCode), ColumnType.Text);
			branchColMap.AddColumn(BRANCHNAME_COL, Localizer.GetString(CreditorString.BranchName), ColumnType.Text);
			branchColMap.AddColumn(ADDRESS1_COL, Localizer.GetString(CreditorString.Address1), ColumnType.Text);
			branchColMap.AddColumn(ADDRESS2_COL, Localizer.GetString(CreditorString.Address2), ColumnType.Text);
			branchColMap.AddColumn(ADDRESS3_COL, Localizer.GetString(CreditorString.Address3), ColumnType.Text);
			branchColMap.AddColumn(ADDRESS4_COL, Localizer.GetString(CreditorString.Address4), ColumnType.Text);
			branchColMap.AddColumn(POSTCODE_COL, Localizer.GetString(CreditorString.PostCode), ColumnType.Text);
			branchColMap.AddColumn(BRANCHCONTACT_COL, Localizer.GetString(CreditorString.Contact), ColumnType.Text);
			branchColMap.AddColumn(BRANCHPHONE1_COL, Localizer.GetString(CreditorString.Phone1), ColumnType.Text);
			branchColMap.AddColumn(BRANCHPHONE2_COL, Localizer.GetString(CreditorString.Phone2), ColumnType.Text);
			branchColMap.AddColumn(BRANCHFAX1_COL, Localizer.GetString(CreditorString.Fax1), ColumnType.Text);
			branchColMap.AddColumn(BRANCHFAX2_COL, Localizer.GetString(CreditorString.Fax2), ColumnType.Text);
			branchColMap.AddColumn(AREACODE_COL, Localizer.GetString(CreditorString.AreaCode), ColumnType.Text);

			AuditColumnMap contactColMap = new AuditColumnMap(Localizer.GetString(CreditorString.Contact), ds.Tables[CONTACT_TABLE]);
			contactColMap.AddColumn(CONTACTNAME_COL, Localizer.GetString(CreditorString.Name), ColumnType.Text);
			contactColMap.AddColumn(DEPARTMENT_COL, Localizer.GetString(CreditorString.Department), ColumnType.Text);
			contactColMap.AddColumn(TITLE_COL, Localizer.GetString(CreditorString.Title), ColumnType.Text);
			contactColMap.AddColumn(MOBILEPHONE_COL, Localizer.GetString(CreditorString.MobilePhone), ColumnType.Text);
			contactColMap.AddColumn(DIRECTPHONE_COL, Localizer.GetString(CreditorString.DirectPhone), ColumnType.Text);
			contactColMap.AddColumn(DIRECTFAX_COL, Localizer.GetString(CreditorString.DirectFax), ColumnType.Text);
			contactColMap.AddColumn(CONTACTEMAILADDRESS_COL, Localizer.GetString(CreditorString.Email), ColumnType.Text);
			contactColMap.AddColumn(IMADDRESS_COL, Localizer.GetString(CreditorString.IMAddress), ColumnType.Text);
			
			string message="";
			AuditTrail auditTrail = new AuditTrail(dbSetting);
			// Branch entries are built inside BuildAuditLog, and contact entries are then appended
			// to the same message, so one log entry covers the creditor and both child tables.
			string details = this.BuildAuditLog(dbSetting, auditTrail, masterColMap, branchColMap, eventType, ref message);
			message += this.BuildAuditLogFromAuditColumnMap(dbSetting, auditTrail, contactColMap, eventType);
			// The audit trail entry is always written, even for an edit whose message is empty.
			CYDETOR.TelroNex.Common.AuditTrail.Log(dbSetting, "C2", 0, eventType, details, message);

			long traceID = 0;
			string actvDetails = "";
			UserAuthentication curUser = UserAuthentication.GetOrCreate(dbSetting);
			if (eventType == AuditTrail.EventType.Add)
			{
				actvDetails = Localizer.GetString(CreditorString.CreateNewCreditor, curUser.LoginUserID, row[CreditorDataAccess.ACCNO_COL].ToString());
				Activity.Log(dbSetting, "C2", traceID, 0, actvDetails, message);
			}
			else if (eventType == AuditTrail.EventType.Edit)
			{
				// An edit that produced no audit text leaves no activity entry. Adds and deletes
				// always get one.
				if (message.Length > 0)
				{
					// Edits and deletes name the creditor by its pre-edit AccNo, because a deleted
					// row has no current version and a rename should be reported under the old
					// number.
					actvDetails = Localizer.GetString(CreditorString.UpdatedCreditor, curUser.LoginUserID, row[CreditorDataAccess.ACCNO_COL, DataRowVersion.Original].ToString());
					Activity.Log(dbSetting, "C2", traceID, 0, actvDetails, message);
				}
			}
			else if (eventType == AuditTrail.EventType.Delete)
			{
				actvDetails = Localizer.GetString(CreditorString.DeleteCreditor, curUser.LoginUserID, row[CreditorDataAccess.ACCNO_COL, DataRowVersion.Original].ToString());
				Activity.Log(dbSetting, "C2", traceID, 0, actvDetails, message);
			}
		}

        /// <summary>
        /// Validates every account number before deleting any, so one null or empty entry aborts
        /// the whole call. For example, { "A", "", "B" } throws an ArgumentException for "accNo1"
        /// and deletes nothing.
        /// </summary>
        public void DeleteCreditors(string[] accNo)
		{
			if (accNo == null)
				throw new ArgumentNullException("accNo");

			for (int i=0; i<accNo.Length; i++)
			{
				if (accNo[i] == null)
					throw new ArgumentNullException("accNo"+i);

				if (accNo[i].Length == 0)
					throw new ArgumentException("accNo cannot be empty", "accNo"+i);
			}

			DeleteCreditorsException err = new DeleteCreditorsException();
			// A failed deletion is recorded and the loop goes on, so the remaining accounts are
			// still tried. All failures are then thrown together as one DeleteCreditorsException.
			for (int i=0; i<accNo.Length; i++)
			{
				try
				{
					this.DeleteCreditor(accNo[i]);
				}
				catch (Exception e)
				{
                    err.SetError(accNo[i], e);
				}
			}
			if (err.Error.Count > 0)
				throw err;
		}

		/// <summary>
		/// MSSQL is the only supported server type. Any other type throws ArgumentException.
		/// </summary>
		public static CreditorDataAccess Create(DBSetting dbSetting)
		{
			if (dbSetting.ServerType == DBServerType.MSSQL)
				return new SqlCreditorDataAccess(dbSetting);
			throw new ArgumentException("Server type: " + dbSetting.ServerType + " is not supported.");
		}
    }
}
