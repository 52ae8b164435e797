/*
 * Defines the abstract data-access layer for debtor records, each held as a DataSet of four
 * tables: Debtor, Branch, GLMast and Contact. The three child tables are tied to Debtor by account
 * number. Create returns the concrete subclass for the server type, and the subclass supplies the
 * database work through the abstract members. The shared helpers below prepare and check that
 * DataSet around a save: AddConstraints must run first because the other helpers reach child rows
 * through its relation names. AddNewRecord seeds a blank record, CheckIntegrity validates it and
 * PreUpdate stamps users, times and counters. PostAuditLog turns row states and original values
 * into audit and activity text, so it needs the changes still pending.
 */
using System;
using System.Data;
using System.Text;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Application;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ARAP.Debtor.Exceptions;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.Debtor
{
	/// <summary>
	/// Provides the data access objects and methods for debtor
	/// </summary>
	public abstract class DebtorDataAccess 
	{
		#region Declarations

		/// <summary>
		/// Names of the four DataTables in one debtor DataSet: the Debtor master table and three
		/// child tables that share its account number.
		/// </summary>
		public const string DEBTOR_TABLE = "Debtor";
		public const string BRANCH_TABLE = "Branch";
		public const string GLMAST_TABLE = "GLMast";
		public const string CONTACT_TABLE = "Contact";

		/// <summary>
		/// Relation names created by AddConstraints. PreUpdate and CheckIntegrity fetch child rows
		/// through these names with GetChildRows, which throws if the relation was never added.
		/// </summary>
		public const string DEBTOR_BRANCH_FK = "DebtorBranchFK";
		public const string DEBTOR_GLMAST_FK = "DebtorGLMastFK";
		public const string DEBTOR_CONTACT_FK = "DebtorContactFK";

		/// <summary>
		/// Debtor column names. Several of these strings, such as AccNo, Address1 and CurrencyCode,
		/// equal the branch, GL and contact constants below, so either constant addresses the
		/// same-named column in those tables.
		/// </summary>
		public const string ACCNO_COL = "AccNo";
		public const string COMPANYNAME_COL = "CompanyName";
		public const string DESC2_COL = "Desc2";
		public const string REGISTERNO_COL = "RegisterNo";
		public const string ADDRESS1_COL = "Address1";
		public const string ADDRESS2_COL = "Address2";
		public const string ADDRESS3_COL = "Address3";
		public const string ADDRESS4_COL = "Address4";
		public const string POSTCODE_COL = "PostCode";
		public const string DELIVERADDR1_COL = "DeliverAddr1";
		public const string DELIVERADDR2_COL = "DeliverAddr2";
		public const string DELIVERADDR3_COL = "DeliverAddr3";
		public const string DELIVERADDR4_COL = "DeliverAddr4";
		public const string DELIVERPOSTCODE_COL = "DeliverPostCode";
		public const string ATTENTION_COL = "Attention";
		public const string PHONE1_COL = "Phone1";
		public const string PHONE2_COL = "Phone2";
		public const string FAX1_COL = "Fax1";
		public const string FAX2_COL = "Fax2";
		public const string AREACODE_COL = "AreaCode";
		public const string SALESAGENT_COL = "SalesAgent";
		public const string DEBTORTYPE_COL = "DebtorType";
		public const string NATUREOFBUSINESS_COL = "NatureOfBusiness";
		public const string WEBURL_COL = "WebURL";
		public const string EMAILADDRESS_COL = "EmailAddress";
		public const string DISPLAYTERM_COL = "DisplayTerm";
		public const string CREDITLIMIT_COL = "CreditLimit";
		public const string AGINGON_COL = "AgingOn";
		public const string STATEMENTTYPE_COL = "StatementType";
		public const string CURRENCYCODE_COL = "CurrencyCode";
		public const string ALLOWEXCEEDCREDITLIMIT_COL = "AllowExceedCreditLimit";
		public const string NOTE_COL = "Note";
		public const string EXEMPTNO_COL = "ExemptNo";
		public const string EXPIRYDATE_COL = "ExpiryDate";
		public const string PRICECATEGORY_COL = "PriceCategory";
		public const string TAXTYPE_COL = "TaxType";
		public const string DISCOUNTPERCENT_COL = "DiscountPercent";
		public const string DETAILDISCOUNT_COL = "DetailDiscount";
		public const string LASTMODIFIED_COL = "LastModified";
		public const string LASTMODIFIEDUSERID_COL = "LastModifiedUserID";
		public const string CREATEDTIMESTAMP_COL = "CreatedTimeStamp";
		public const string CREATEDUSERID_COL = "CreatedUserID";
		public const string OVERDUELIMIT_COL = "OverdueLimit";
		public const string HASBONUSPOINT_COL = "HasBonusPoint";
		public const string OPENINGBONUSPOINT_COL = "OpeningBonusPoint";
		public const string QTBLOCKSTATUS_COL = "QTBlockStatus";
		public const string SOBLOCKSTATUS_COL = "SOBlockStatus";
		public const string DOBLOCKSTATUS_COL = "DOBlockStatus";
		public const string IVBLOCKSTATUS_COL = "IVBlockStatus";
		public const string CSBLOCKSTATUS_COL = "CSBlockStatus";
		public const string QTBLOCKMESSAGE_COL = "QTBlockMessage";
		public const string SOBLOCKMESSAGE_COL = "SOBlockMessage";
		public const string DOBLOCKMESSAGE_COL = "DOBlockMessage";
		public const string IVBLOCKMESSAGE_COL = "IVBlockMessage";
		public const string CSBLOCKMESSAGE_COL = "CSBlockMessage";
		public const string EXTERNALLINK_COL = "ExternalLink";
		public const string ISGROUPCOMPANY_COL = "IsGroupCompany";
		public const string ISACTIVE_COL = "IsActive";
		public const string LASTUPDATE_COL = "LastUpdate";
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
		public const string ISTAXREGISTERED_COL = "IsTaxRegistered";

		/// <summary>
		/// Branch column names. Most repeat the debtor strings, which is why AddConstraints and
		/// PostAuditLog can use debtor constants such as ACCNO_COL and ADDRESS1_COL against the
		/// branch table.
		/// </summary>
		public const string BRANCHACCNO_COL = "AccNo";
		public const string BRANCHCODE_COL = "BranchCode";
		public const string BRANCHNAME_COL = "BranchName";
		public const string BRANCHADDRESS1_COL = "Address1";
		public const string BRANCHADDRESS2_COL = "Address2";
		public const string BRANCHADDRESS3_COL = "Address3";
		public const string BRANCHADDRESS4_COL = "Address4";
		public const string BRANCHPOSTCODE_COL = "PostCode";
		public const string BRANCHCONTACT_COL = "Contact";
		public const string BRANCHPHONE1_COL = "Phone1";
		public const string BRANCHPHONE2_COL = "Phone2";
		public const string BRANCHFAX1_COL = "Fax1";
		public const string BRANCHFAX2_COL = "Fax2";
		public const string BRANCHLASTUPDATE_COL = "LastUpdate";
		public const string BRANCHSALESAGENT_COL = "SalesAgent";
		public const string BRANCHEMAILADDRESS_COL = "EmailAddress";

		/// <summary>
		/// GLMast column names. ParentAccNo holds the control account that CheckIntegrity requires
		/// and walks upward when it looks for cycles.
		/// </summary>
		public const string GLMASTACCNO_COL = "AccNo";
		public const string PARENTACCNO_COL = "ParentAccNo";
		public const string DESCRIPTION_COL = "Description";
		public const string GLMASTDESC2_COL = "Desc2";
		public const string ACCTYPE_COL = "AccType";
		public const string SPECIALACCTYPE_COL = "SpecialAccType";
		public const string GLMASTCURRENCYCODE_COL = "CurrencyCode";
		
		/// <summary>
		/// Contact column names. CheckIntegrity rejects any contact row whose Name is empty.
		/// </summary>
		public const string CONTACTACCNO_COL = "AccNo";
		public const string CONTACTNAME_COL = "Name";
		public const string DEPARTMENT_COL = "Department";
		public const string TITLE_COL = "Title";
		public const string MOBILEPHONE_COL = "MobilePhone";
		public const string DIRECTPHONE_COL = "DirectPhone";
		public const string DIRECTFAX_COL = "DirectFax";
		public const string CONTACTEMAILADDRESS_COL = "EmailAddress";
		public const string IMADDRESS_COL = "IMAddress";
		public const string CONTACTLASTUPDATE_COL = "LastUpdate";
		public const string INCLUDEINCONTACTINFO_COL = "IncludeInContactInfo";

		#region DebtorSaved
		/// <summary>
		/// Static, so one subscriber list is shared by every instance and every database setting.
		/// </summary>
		public static event DebtorSavedEventHandler DebtorSaved;

		/// <summary>
		/// Raises DebtorSaved with a null sender, since no instance owns a static event. Nothing
		/// happens when no handler is attached.
		/// </summary>
		protected static void OnDebtorSaved(DebtorSavedEventArgs e)
		{
			if (DebtorSaved != null)
			{
				DebtorSaved(null, e);
			}
		}
		#endregion DebtorSaved

		#endregion Declarations

		#region Methods

		/// <summary>
		/// Create a new Debtor object
		/// </summary>
		/// <returns> A new Debtor object </returns>
		public abstract DebtorEntity NewDebtor();

		/// <summary>
		/// Get a Debtor object from database with specific accNo. Throw an exception if the Debtor object with
		/// such accNo is not in database.
		/// </summary>
		/// <param name="accNo">specifcy the accNo to query</param>
		/// <returns> A Debtor object filled with data from database</returns>
		public abstract DebtorEntity GetDebtor(string accNo);

		/// <summary>
		/// Save the Debtor object into database
		/// </summary>
		/// <param name="aDebtor">The Debtor object to be saved</param>
		/// <param name="userID">specify the current logon userID</param>
		public abstract void SaveDebtor(DebtorEntity aDebtor, string userID);

		/// <summary>
		/// Delete the Debtor object with such accNo from database
		/// </summary>
		/// <param name="accNo">The accNo of Debtor to be deleted</param>
		public abstract void DeleteDebtor(string accNo);

		/// <summary>
		/// Load all the Debtor object statistic data from database
		/// </summary>
		/// <returns>A DataTable containing all the Debtor object statistic data</returns>
		public abstract DataTable LoadDebtorData(string[] columns, SearchCriteria criteria);

		/// <summary>
		/// Load all the Debtor object statistic data from database, where the debtors have unknown tax registration
		/// </summary>
		/// <returns>A DataTable containing all the Debtor object statistic data</returns>
		public abstract DataTable LoadUnknownTaxRegisteredDebtorData(string[] columns, SearchCriteria criteria, DateTime searchBadDebtDate);


		/// <summary>
		/// Links each child table to Debtor.AccNo with constraints enabled. This adds a unique
		/// constraint on the parent column and foreign keys with the default cascade rules, so
		/// renaming or deleting the debtor's AccNo carries through to its branch, GL and contact
		/// rows. Call it once per DataSet, because adding a relation name that already exists
		/// throws.
		/// </summary>
		protected void AddConstraints(DataSet ds)
		{
			DataColumn parentColumn = ds.Tables[DebtorDataAccess.DEBTOR_TABLE].Columns[DebtorDataAccess.ACCNO_COL];
			// ACCNO_COL is used for the child side because the branch, GL and contact AccNo
			// constants hold the same string.
			ds.Relations.Add(DebtorDataAccess.DEBTOR_BRANCH_FK, parentColumn, ds.Tables[DebtorDataAccess.BRANCH_TABLE].Columns[DebtorDataAccess.ACCNO_COL], true);
			ds.Relations.Add(DebtorDataAccess.DEBTOR_GLMAST_FK, parentColumn, ds.Tables[DebtorDataAccess.GLMAST_TABLE].Columns[DebtorDataAccess.ACCNO_COL], true);
			ds.Relations.Add(DebtorDataAccess.DEBTOR_CONTACT_FK, parentColumn, ds.Tables[DebtorDataAccess.CONTACT_TABLE].Columns[DebtorDataAccess.ACCNO_COL], true);
		}

		/// <summary>
		/// Appends one new debtor row and its GL row, filled from registry defaults. Each lookup
		/// default is first checked against its current lookup table, so a default code that no
		/// longer exists is not written. For example, if the registry's default agent has been
		/// removed from the agent list, Find returns null and the agent is left unset.
		/// </summary>
		protected void AddNewRecord(DataSet ds, DBSetting dbSetting)
		{
			DBRegistry reg = DBRegistry.Create(dbSetting);

			CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.SalesAgentLookupEditBuilder salesAgentBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.SalesAgentLookupEditBuilder();
			DataTable agentTable = salesAgentBuilder.BuildDataTable(dbSetting);
			// Rows.Find needs a primary key on the lookup table. Without this assignment, Find
			// would throw instead of returning null.
			agentTable.PrimaryKey = new DataColumn[]{agentTable.Columns[SALESAGENT_COL]};
			string agentCode = reg.GetString(new CYDETOR.TelroNex.RegistryID.DebtorDefault.Agent());
			if (agentTable.Rows.Find(agentCode) == null) agentCode = "";

			CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.AreaLookupEditBuilder areaBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.AreaLookupEditBuilder();
			DataTable areaTable = areaBuilder.BuildDataTable(dbSetting);
			areaTable.PrimaryKey = new DataColumn[]{areaTable.Columns[AREACODE_COL]};
			string areaCode = reg.GetString(new CYDETOR.TelroNex.RegistryID.DebtorDefault.AreaCode());
			if (areaTable.Rows.Find(areaCode) == null) areaCode = "";

			CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.DisplayTermLookupEditBuilder displayTermBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.DisplayTermLookupEditBuilder();
			DataTable displayTermTable = displayTermBuilder.BuildDataTable(dbSetting);
			displayTermTable.PrimaryKey = new DataColumn[]{displayTermTable.Columns[DISPLAYTERM_COL]};
			string creditTerm = reg.GetString(new CYDETOR.TelroNex.RegistryID.DebtorDefault.CreditTerm());
			if (displayTermTable.Rows.Find(creditTerm) == null) creditTerm = "";

			CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.CurrencyLookupEditBuilder currBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.CurrencyLookupEditBuilder();
			DataTable currTable = currBuilder.BuildDataTable(dbSetting);
			currTable.PrimaryKey = new DataColumn[]{currTable.Columns["CurrencyCode"]};
			string currCode = reg.GetString(new CYDETOR.TelroNex.RegistryID.DebtorDefault.CurrencyCode());
			// Currency falls back to the local currency from GeneralSetting rather than to empty,
			// because CheckIntegrity refuses an empty currency code.
			if (currTable.Rows.Find(currCode) == null) currCode = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting).LocalCurrencyCode;

			CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.DebtorTypeLookupEditBuilder debtorTypeBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.DebtorTypeLookupEditBuilder();
			DataTable debtorTypeTable = debtorTypeBuilder.BuildDataTable(dbSetting);
			debtorTypeTable.PrimaryKey = new DataColumn[]{debtorTypeTable.Columns[DEBTORTYPE_COL]};
			string debtorType = reg.GetString(new CYDETOR.TelroNex.RegistryID.DebtorDefault.DebtorType());
			if (debtorTypeTable.Rows.Find(debtorType) == null) debtorType = "";
			
			DataTable table = ds.Tables[DebtorDataAccess.DEBTOR_TABLE];
			DataRow row = table.NewRow();
			// A placeholder account number. The GL row below gets the same empty value, which
			// makes it a child of this row through DebtorGLMastFK. CheckIntegrity refuses an empty
			// AccNo, so the caller must fill it in before saving.
			row[ACCNO_COL] = "";
			row[CREDITLIMIT_COL] = reg.GetDecimal(new CYDETOR.TelroNex.RegistryID.DebtorDefault.CreditLimit());
			row[AGINGON_COL] = reg.GetString(new CYDETOR.TelroNex.RegistryID.DebtorDefault.AgingOn());
			row[STATEMENTTYPE_COL] = reg.GetString(new CYDETOR.TelroNex.RegistryID.DebtorDefault.StatementType());

			// Empty defaults are skipped, so the column keeps the table's own default instead of
			// an empty string.
			if (agentCode.Length > 0) row[SALESAGENT_COL] = agentCode;
			if (areaCode.Length > 0) row[AREACODE_COL] = areaCode;
			// Credit term is written even when empty. A record left like that fails
			// CheckIntegrity's display-term check until a term is chosen.
			row[DISPLAYTERM_COL] = creditTerm;
			if (currCode.Length > 0) row[CURRENCYCODE_COL] = currCode;
			if (debtorType.Length > 0) row[DEBTORTYPE_COL] = debtorType;
			// Booleans are stored as text through the Convert alias from CYDETOR.Data, and
			// TextToBoolean reads them back elsewhere.
			row[ALLOWEXCEEDCREDITLIMIT_COL] = Convert.BooleanToText(true);
			row[DISCOUNTPERCENT_COL] = 0;
			// Provisional stamps. PreUpdate overwrites the created and modified values with the
			// real time and user when the row is saved as Added.
			row[LASTMODIFIED_COL] = DateTime.Now;
			row[LASTMODIFIEDUSERID_COL] = "";
			row[CREATEDTIMESTAMP_COL] = DateTime.Now;
			row[CREATEDUSERID_COL] = "";
			row[OVERDUELIMIT_COL] = reg.GetDecimal(new CYDETOR.TelroNex.RegistryID.DebtorDefault.OverdueLimit());
			// Bonus points start enabled unless the bonus point setting's calculation method is
			// DoNotCalculate.
			row[HASBONUSPOINT_COL] = Convert.BooleanToText(CYDETOR.TelroNex.Settings.BonusPointSetting.GetOrCreate(dbSetting).CalculationMethod != CYDETOR.TelroNex.Settings.BonusPointCalculationMethod.DoNotCalculate);
			row[OPENINGBONUSPOINT_COL] = 0;
			// Block statuses start at 0, inside the 0 to 9 range that CheckIntegrity enforces.
			row[QTBLOCKSTATUS_COL] = 0;
			row[SOBLOCKSTATUS_COL] = 0;
			row[DOBLOCKSTATUS_COL] = 0;
			row[IVBLOCKSTATUS_COL] = 0;
			row[CSBLOCKSTATUS_COL] = 0;
			row[QTBLOCKMESSAGE_COL] = "";
			row[SOBLOCKMESSAGE_COL] = "";
			row[DOBLOCKMESSAGE_COL] = "";
			row[IVBLOCKMESSAGE_COL] = "";
			row[CSBLOCKMESSAGE_COL] = "";
			row[ISGROUPCOMPANY_COL] = Convert.BooleanToText(false);
			row[ISACTIVE_COL] = Convert.BooleanToText(true);
			row[INCLUSIVETAX_COL] = Convert.BooleanToText(false);
			row[ROUNDINGMETHOD_COL] = -1;
			// PreUpdate adds 1 to LastUpdate on every save of a changed debtor row, so a new
			// record starts at -1 and is stored as 0 on its first save.
			row[LASTUPDATE_COL] = -1;
			row[CALCDISCOUNTONUNITPRICE_COL] = Convert.BooleanToText(false);
			row[ISTAXREGISTERED_COL] = Convert.BooleanToText(false);

			table.Rows.Add(row);

			// The GL row has no ParentAccNo yet, and CheckIntegrity rejects the save until a
			// control account is set. Its empty CurrencyCode is replaced from the debtor row by
			// PreUpdate.
			DataTable glTable = ds.Tables[DebtorDataAccess.GLMAST_TABLE];
			DataRow glRow = glTable.NewRow();
			glRow[ACCNO_COL] = "";
			glRow[ACCTYPE_COL] = "CA";
			// Starts as "SDR". PreUpdate switches it between "SDR" and "SDC" from the debtor's
			// IsGroupCompany flag.
			glRow[SPECIALACCTYPE_COL] = "SDR";
			glRow[CURRENCYCODE_COL] = "";
			glTable.Rows.Add(glRow);
		}

		/// <summary>
		/// Stamps the pending changes just before they are written. Each added or modified branch
		/// and contact row gets its LastUpdate counter raised by one, for example from 3 to 4. The
		/// debtor row gets created and modified stamps, and on a debtor change its GL row is
		/// brought in line and its own counter is raised. Only the first Debtor row is handled.
		/// </summary>
		protected void PreUpdate(DataSet ds, string userID)
		{
			DataRow row = ds.Tables[DEBTOR_TABLE].Rows[0];
			// Captured before any stamping. Writing LastModified later marks the row Modified, and
			// without this early reading, a save that changed only branches or contacts would also
			// resync the GL row and raise the debtor counter. Added rows count as edits here too.
			bool isEdit = (row.RowState != DataRowState.Unchanged);
			
			DataRow[] branchRows = row.GetChildRows(DEBTOR_BRANCH_FK);
			for (int i = 0; i < branchRows.Length; i++)
			{
				if (branchRows[i].RowState != DataRowState.Unchanged)
				{
					branchRows[i][BRANCHLASTUPDATE_COL] = Convert.ToInt32(branchRows[i][BRANCHLASTUPDATE_COL]) + 1;
				}
			}

			DataRow[] contactRows = row.GetChildRows(DEBTOR_CONTACT_FK);
			for (int i = 0; i < contactRows.Length; i++)
			{
				if (contactRows[i].RowState != DataRowState.Unchanged)
				{
					contactRows[i][CONTACTLASTUPDATE_COL] = Convert.ToInt32(contactRows[i][CONTACTLASTUPDATE_COL]) + 1;
				}
			}

			// Checked after the child counters are raised. A change in a branch or contact alone
			// still counts here, so the debtor's LastModified fields are stamped in that case as
			// well.
			if (!ds.HasChanges()) return;

			DateTime dtNow = DateTime.Now;
			
			// Created stamps are set only for a new record. Edits keep the creation time and user
			// already stored.
			if (row.RowState == DataRowState.Added) 
			{
				row[CREATEDTIMESTAMP_COL] = dtNow;
				row[CREATEDUSERID_COL] = userID;
			}
			
			row[LASTMODIFIED_COL] = dtNow;
			row[LASTMODIFIEDUSERID_COL] = userID;

			// Stops here when only child rows changed, leaving the GL row and the debtor's
			// LastUpdate untouched.
			if (!isEdit) return;
			
			// Keeps the GL account in step with the debtor: its description, second description
			// and currency are copied across, and its special type follows the group-company flag.
			DataRow[] glMastRows = row.GetChildRows(DEBTOR_GLMAST_FK);
			if (glMastRows.Length > 0)
			{
				DataRow glRow = glMastRows[0];

				glRow[DESCRIPTION_COL] = row[COMPANYNAME_COL];
				glRow[DESC2_COL] = row[DESC2_COL];
				glRow[CURRENCYCODE_COL] = row[CURRENCYCODE_COL];
			
				bool isCompany = Convert.TextToBoolean(row[ISGROUPCOMPANY_COL]);
				glRow[SPECIALACCTYPE_COL] = isCompany ? "SDC" : "SDR";
			}

			// Raises the debtor's change counter by one on every saved debtor change, for example
			// from 0 to 1.
			row[LASTUPDATE_COL] = Convert.ToInt32(row[LASTUPDATE_COL]) + 1;
		}

		/// <summary>
		/// Validates the first Debtor row and its children before saving, and throws an
		/// AppException with a localized message at the first rule broken. The checks run in this
		/// order: required fields, child rows, code ranges, control-account currency,
		/// self-reference and ancestry, and finally changes that are barred once the account is in
		/// use. It is not read-only, because it may overwrite the debtor's CurrencyCode to match
		/// the control account.
		/// </summary>
		protected void CheckIntegrity(DBSetting dbSetting, DataSet ds)
		{
			DataRow debtRow = ds.Tables[DEBTOR_TABLE].Rows[0];
			string accNo = debtRow[ACCNO_COL].ToString();

			if (accNo.Length == 0)
				throw new AppException(CYDETOR.Localization.Localizer.GetString(DebtorString.EmptyAccNo));
			if (debtRow[COMPANYNAME_COL].ToString().Length == 0)
				throw new AppException(CYDETOR.Localization.Localizer.GetString(DebtorString.EmptyCompanyName));
			if (debtRow[CURRENCYCODE_COL].ToString().Length == 0)
				throw new AppException(CYDETOR.Localization.Localizer.GetString(DebtorString.EmptyCurrencyCode));
			if (debtRow[DISPLAYTERM_COL].ToString().Length == 0)
				throw new AppException(CYDETOR.Localization.Localizer.GetString(DebtorString.EmptyDisplayTerm));

			// The control account comes from the first GL child row. With no GL row the value
			// stays empty and the check below throws, which also guarantees that glMastRows[0]
			// exists further down.
			string parentAccNo = "";
			DataRow[] glMastRows = debtRow.GetChildRows(DEBTOR_GLMAST_FK);
			if (glMastRows.Length > 0)
			{
				parentAccNo = glMastRows[0][PARENTACCNO_COL].ToString();
			}

			if (parentAccNo.Length == 0)
				throw new AppException(CYDETOR.Localization.Localizer.GetString(DebtorString.EmptyParentAccNo));

			DataRow[] branchRows = debtRow.GetChildRows(DEBTOR_BRANCH_FK);
			foreach (DataRow branchRow in branchRows)
			{
				if (branchRow[BRANCHCODE_COL].ToString().Length == 0)
					throw new AppException(CYDETOR.Localization.Localizer.GetString(DebtorString.EmptyBranchCode));
			}

			DataRow[] contactRows = debtRow.GetChildRows(DEBTOR_CONTACT_FK);
			foreach (DataRow contactRow in contactRows)
			{
				if (contactRow[CONTACTNAME_COL].ToString().Length == 0)
					throw new AppException(CYDETOR.Localization.Localizer.GetString(DebtorString.EmptyContactName));
			}

			// Only the single-letter codes "O", "B" and "N" are accepted. Any other value,
			// including empty, is rejected and named in the message.
			string statementType = debtRow[STATEMENTTYPE_COL].ToString();
			if (statementType != "O" && statementType != "B" && statementType != "N") 
				throw new AppException(CYDETOR.Localization.Localizer.GetString(DebtorString.InvalidStatementType, statementType));

			// Aging must be "I" or "D". For example, an empty or lowercase value throws.
			string agingOn = debtRow[AGINGON_COL].ToString();
			if (agingOn != "I" && agingOn != "D") 
				throw new AppException(CYDETOR.Localization.Localizer.GetString(DebtorString.InvalidAgingOn, agingOn));


			// Opening bonus points must be zero when bonus points are disabled. For example,
			// HasBonusPoint false with an opening value of 5 throws.
			if (!Convert.TextToBoolean(debtRow[HASBONUSPOINT_COL]) && Convert.ToDecimal(debtRow[OPENINGBONUSPOINT_COL]) != 0)
				throw new AppException(CYDETOR.Localization.Localizer.GetString(DebtorString.OpeningBonusPointShouldBeZero));

			// Each document block status must lie in 0 to 9 inclusive, so 10 or -1 throws. The
			// five checks differ only in column and message.
			int qsBlockStatus = Convert.ToInt16(debtRow[QTBLOCKSTATUS_COL]);
			if (qsBlockStatus < 0 || qsBlockStatus > 9)
				throw new AppException(CYDETOR.Localization.Localizer.GetString(DebtorString.InvalidQTBlockStatusValue));

			int soBlockStatus = Convert.ToInt16(debtRow[SOBLOCKSTATUS_COL]);
			if (soBlockStatus < 0 || soBlockStatus > 9)
				throw new AppException(CYDETOR.Localization.Localizer.GetString(DebtorString.InvalidSOBlockStatusValue));

			int doBlockStatus = Convert.ToInt16(debtRow[DOBLOCKSTATUS_COL]);
			if (doBlockStatus < 0 || doBlockStatus > 9)
				throw new AppException(CYDETOR.Localization.Localizer.GetString(DebtorString.InvalidDOBlockStatusValue));

			int ivBlockStatus = Convert.ToInt16(debtRow[IVBLOCKSTATUS_COL]);
			if (ivBlockStatus < 0 || ivBlockStatus > 9)
				throw new AppException(CYDETOR.Localization.Localizer.GetString(DebtorString.InvalidIVBlockStatusValue));

			int csBlockStatus = Convert.ToInt16(debtRow[CSBLOCKSTATUS_COL]);
			if (csBlockStatus < 0 || csBlockStatus > 9)
				throw new AppException(CYDETOR.Localization.Localizer.GetString(DebtorString.InvalidCSBlockStatusValue));


		    string parentCurrencyCode = "";
			object grandParentAccNo = DBNull.Value;
			bool isGroupCompany = false;
			// The subclass looks up the control account and returns its currency, its
			// group-company flag and its own parent account through the ref arguments.
			GetControlAccountData(parentAccNo, ref parentCurrencyCode, ref isGroupCompany, ref grandParentAccNo);

			// A group-company control account always imposes its currency on the debtor. Otherwise
			// the currency is imposed only when the control account is in a foreign currency. For
			// example, with local currency USD, a EUR control account forces EUR, while a USD
			// control account leaves the debtor's currency free. PreUpdate copies the debtor's
			// currency to the GL row, so a currency forced here reaches the GL row only if
			// PreUpdate runs afterwards.
			if (isGroupCompany)
			{
				if (debtRow[CURRENCYCODE_COL].ToString() != parentCurrencyCode)
					debtRow[CURRENCYCODE_COL] = parentCurrencyCode;
			}
			else
			{
				if (parentCurrencyCode != GeneralSetting.GetOrCreate(dbSetting).LocalCurrencyCode)
				{
					if (debtRow[CURRENCYCODE_COL].ToString() != parentCurrencyCode)
						debtRow[CURRENCYCODE_COL] = parentCurrencyCode;
				}
			}

			// A debtor cannot be its own control account. For a modified row, the stored
			// (original) account number is compared, and the comparison ignores case, so
			// "300-a001" against "300-A001" throws.
			if (String.Compare(parentAccNo, debtRow[ACCNO_COL, (debtRow.RowState == DataRowState.Modified) ? DataRowVersion.Original : DataRowVersion.Current].ToString(), true) == 0)
				throw new AppException(CYDETOR.Localization.Localizer.GetString(DebtorString.UnableSetControlAccountTo, parentAccNo));

			// The ancestry walk runs only when the GL row was edited, the control account has a
			// parent of its own, and the debtor is a group company. It follows ParentAccNo upward
			// until DBNull and throws if the debtor's original account number appears among the
			// ancestors. For example, debtor D with control P, where P's parent is D, throws.
			if (glMastRows[0].RowState == DataRowState.Modified && grandParentAccNo != DBNull.Value && Convert.TextToBoolean(debtRow[ISGROUPCOMPANY_COL]))
			{
				string curAccNo = debtRow[ACCNO_COL, DataRowVersion.Original].ToString();
				DataTable glTable = GetParentControlAccount();
				while (grandParentAccNo != DBNull.Value)
				{
					if (String.Compare(grandParentAccNo.ToString(), curAccNo, true) == 0)
						throw new AppException(CYDETOR.Localization.Localizer.GetString(DebtorString.UnableSetControlAccountTo, parentAccNo));

					// GetParentControlAccount's table must have a primary key on the account
					// number and contain every ancestor for this Find to return a row.
					grandParentAccNo = glTable.Rows.Find(grandParentAccNo)[PARENTACCNO_COL];
				}
			}

			// The remaining rules apply only to edits of an existing debtor and are checked
			// against the stored original account number.
			if (debtRow.RowState == DataRowState.Modified)
			{
				string oldAccNo = debtRow[ACCNO_COL, DataRowVersion.Original].ToString();

				// Despite the names, "old" holds the current, edited value and "new" holds the
				// stored original. The check therefore throws when bonus points are being switched
				// off while bonus point transactions already exist for the account.
				bool oldHasBonusPoint = Convert.TextToBoolean(debtRow[HASBONUSPOINT_COL]);
				bool newHasBonusPoint = Convert.TextToBoolean(debtRow[HASBONUSPOINT_COL, DataRowVersion.Original]);
				if (!oldHasBonusPoint && oldHasBonusPoint != newHasBonusPoint && HasBonusPointTrans(oldAccNo))
					throw new AppException(CYDETOR.Localization.Localizer.GetString(DebtorString.BonusPointTransactionExist));

				// The same naming holds here: oldCurrCode is the edited value and newCurrCode is
				// the original. Only their inequality matters below.
				string oldCurrCode = debtRow[CURRENCYCODE_COL].ToString();
				string newCurrCode = debtRow[CURRENCYCODE_COL, DataRowVersion.Original].ToString();
			
				bool oldIsGroupCompany = Convert.TextToBoolean(debtRow[ISGROUPCOMPANY_COL]);
				bool newIsGroupCompany = Convert.TextToBoolean(debtRow[ISGROUPCOMPANY_COL, DataRowVersion.Original]);
			
			
				// Changing the account number, the currency or the group-company flag is allowed
				// only while IsAccountInUse reports the original account unused. When several
				// change at once, the account-number message takes priority, then currency. The
				// accNo comparison here is case-sensitive, unlike the control-account check.
				if (accNo != oldAccNo || oldCurrCode != newCurrCode || oldIsGroupCompany != newIsGroupCompany)
				{
					if (IsAccountInUse(oldAccNo))
					{
						if (accNo != oldAccNo)
							throw new AppException(CYDETOR.Localization.Localizer.GetString(DebtorString.UnableChangeAccNoWhenAccInUse));
						else if (oldCurrCode != newCurrCode)
							throw new AppException(CYDETOR.Localization.Localizer.GetString(DebtorString.UnableChangeCurrCodeWhenAccInUse));
						else if (oldIsGroupCompany != newIsGroupCompany)
							throw new AppException(CYDETOR.Localization.Localizer.GetString(DebtorString.UnableToggleIsGroupCompanyWhenAccInUse));
					}
				}
			}
		}


		/// <summary>
		/// Maps a user-defined field type to the audit column type used for formatting. Decimal
		/// fields are formatted as currency, and any unlisted type falls back to String.
		/// </summary>
		private DocumentAuditTrail.ColumnType GetType(UDFType type)
		{
			if (type == UDFType.Decimal) return DocumentAuditTrail.ColumnType.Currency;
			if (type == UDFType.CheckBox) return DocumentAuditTrail.ColumnType.Boolean;
			if (type == UDFType.Date) return DocumentAuditTrail.ColumnType.Date;
			if (type == UDFType.Integer) return DocumentAuditTrail.ColumnType.Int32;
			return DocumentAuditTrail.ColumnType.String;
		}

		/// <summary>
		/// Reads the current version. Deleted rows must use the overload with
		/// DataRowVersion.Original, because a deleted row has no current values.
		/// </summary>
		private string GetColumnValue(DBSetting dbSetting, AuditColumn col, DataRow row)
		{
			return GetColumnValue(dbSetting, col, row, DataRowVersion.Current);
		}

		/// <summary>
		/// Produces one audit line, "Caption: value" followed by a newline, from the chosen row
		/// version. It returns empty for the AccNo column, which the headline already shows, for
		/// DBNull and for empty strings, so callers can drop blank fields by checking Length. For
		/// example, a CreditLimit of 1500 mapped as Currency gives the caption, ": ",
		/// DecimalSetting's currency format of 1500, and a newline.
		/// </summary>
		private string GetColumnValue(DBSetting dbSetting, AuditColumn col, DataRow row, DataRowVersion version)
		{
			string columnName = col.Name;
			if (columnName == ACCNO_COL || row[columnName, version] == DBNull.Value) return "";

			string displayText = col.DisplayText;

			string colVal;
			if (col.ColumnType == DocumentAuditTrail.ColumnType.Boolean)
			{
				colVal = Convert.TextToBoolean(row[columnName, version]) ? "True" : "False";
			}
			else if (col.ColumnType == DocumentAuditTrail.ColumnType.Date)
			{
				DateTime date = Convert.ToDateTime(row[columnName, version]);
				colVal = GeneralSetting.GetOrCreate(dbSetting).FormatDate(date);
			}
			else if (col.ColumnType == DocumentAuditTrail.ColumnType.Int32)
			{
				colVal = Convert.ToInt32(row[columnName, version]).ToString();
			}
			else if (col.ColumnType == DocumentAuditTrail.ColumnType.String)
			{
				colVal = row[columnName, version].ToString();
				if (colVal.Length == 0) return "";
			}
			else
			{
				// Every remaining type is treated as a decimal and formatted by DecimalSetting. An
				// unlisted type still yields "Caption: " with no value.
				DecimalSetting setting = DecimalSetting.GetOrCreate(dbSetting);
				decimal dec = Convert.ToDecimal(row[columnName, version]);

				if (col.ColumnType == DocumentAuditTrail.ColumnType.Cost)
					colVal = setting.FormatCost(dec);
				else if (col.ColumnType == DocumentAuditTrail.ColumnType.Currency)
					colVal = setting.FormatCurrency(dec);
				else if (col.ColumnType == DocumentAuditTrail.ColumnType.CurrencyRate)
					colVal = setting.FormatCurrencyRate(dec);
				else if (col.ColumnType == DocumentAuditTrail.ColumnType.Percent)
					colVal = setting.FormatPercent(dec);
				else if (col.ColumnType == DocumentAuditTrail.ColumnType.Price)
					colVal = setting.FormatSalesPrice(dec);
				else if (col.ColumnType == DocumentAuditTrail.ColumnType.Quantity)
					colVal = setting.FormatQuantity(dec);
				else
					colVal = "";
			}

			return displayText + ": " + colVal + Environment.NewLine;
		}

		/// <summary>
		/// Produces the line for an edited column by delegating to the AuditTrail helper for its
		/// type. It returns empty for an unlisted type, which callers read as nothing to report for
		/// that column.
		/// </summary>
		private string GetEditColumnValue(AuditTrail auditTrail, AuditColumn col, DataRow row)
		{
			string columnName = col.Name;
			string displayText = col.DisplayText;

			if (col.ColumnType == DocumentAuditTrail.ColumnType.Boolean) return auditTrail.GetAuditBoolean(row, columnName, displayText);
			if (col.ColumnType == DocumentAuditTrail.ColumnType.Date) return auditTrail.GetAuditDate(row, columnName, displayText);
			if (col.ColumnType == DocumentAuditTrail.ColumnType.Int32) return auditTrail.GetAuditInt32(row, columnName, displayText);
			if (col.ColumnType == DocumentAuditTrail.ColumnType.String) return auditTrail.GetAuditString(row, columnName, displayText);

			if (col.ColumnType == DocumentAuditTrail.ColumnType.Cost) return auditTrail.GetAuditCost(row, columnName, displayText);
			if (col.ColumnType == DocumentAuditTrail.ColumnType.Currency) return auditTrail.GetAuditCurrency(row, columnName, displayText);
			if (col.ColumnType == DocumentAuditTrail.ColumnType.CurrencyRate) return auditTrail.GetAuditCurrencyRate(row, columnName, displayText);
			if (col.ColumnType == DocumentAuditTrail.ColumnType.Percent) return auditTrail.GetAuditPercent(row, columnName, displayText);
			if (col.ColumnType == DocumentAuditTrail.ColumnType.Price) return auditTrail.GetAuditPrice(row, columnName, displayText);
			if (col.ColumnType == DocumentAuditTrail.ColumnType.Quantity) return auditTrail.GetAuditQuantity(row, columnName, displayText);

			return "";
		}

		/// <summary>
		/// Builds a numbered list of row entries for one child table. Entries are separated by a
		/// blank line, and their continuation lines are indented by as many spaces as the "n. "
		/// prefix, three for "1. " and four for "10. ". For a Deleted event every row is listed in
		/// full. For an Edit event, added, modified and deleted rows each get an entry and
		/// unchanged rows are skipped. Any other event type, such as New, returns an empty string.
		/// </summary>
		public string BuildAuditLogFromAuditColumnMap(DBSetting dbSetting, AuditTrail auditTrail, AuditColumnMap columnMap, AuditTrail.EventType eventType)
		{
			int order = 1;
			string orderText;

			string columnValue;
			StringBuilder builder = new StringBuilder();

			if (eventType == AuditTrail.EventType.Deleted)
			{
				#region Deleted
				foreach (DataRow row in columnMap.Table.Rows)
				{
					orderText = order.ToString() + ". ";
					if (order > 1) builder.Append(Environment.NewLine);

					builder.Append(orderText + CYDETOR.Localization.Localizer.GetString(DebtorString.Delete) + columnMap.DisplayName + Environment.NewLine);
					orderText = new string(' ', orderText.Length);

					for (int i = 0; i < columnMap.Count; i++)
					{
						// Rows already marked deleted have no current values, so their original
						// version is read instead.
						if (row.RowState == DataRowState.Deleted)
							columnValue = GetColumnValue(dbSetting, columnMap[i], row, DataRowVersion.Original);
						else
							columnValue = GetColumnValue(dbSetting, columnMap[i], row);

						if (columnValue.Length > 0)
							builder.Append(orderText + columnValue);
					}

					order++;
				}
				#endregion Deleted
			}
			else if (eventType == AuditTrail.EventType.Edit)
			{
				#region Edit
				string uniqueText;
				bool hasColumn;

				foreach (DataRow row in columnMap.Table.Rows)
				{
					// Only rows carrying a pending change produce an entry for an Edit event.
					if (row.RowState == DataRowState.Unchanged || row.RowState == DataRowState.Detached) continue;

					orderText = order.ToString() + ". ";
					string space = new string(' ', orderText.Length);

					if (row.RowState == DataRowState.Added)
					{
						#region Added
						if (order > 1) builder.Append(Environment.NewLine);
						builder.Append(orderText + CYDETOR.Localization.Localizer.GetString(DebtorString.Add) + columnMap.DisplayName + Environment.NewLine);

						for (int i = 0; i < columnMap.Count; i++)
						{
							columnValue = GetColumnValue(dbSetting, columnMap[i], row);
							if (columnValue.Length > 0)
								builder.Append(space + columnValue);
						}

						order++;
						#endregion Added
					}
					else if (row.RowState == DataRowState.Modified)
					{
						#region Edit
						uniqueText = "";
						for (int i = 0; i < columnMap.Count; i++)
						{
							// Builds an identifying label from the original values of the key
							// columns, joined by ", ". Each value loses its trailing two
							// characters, the newline added by GetColumnValue where
							// Environment.NewLine is two characters long, for example "Branch
							// Code: HQ\r\n" becomes "Branch Code: HQ".
							if (columnMap[i].IsKeyColumn)
							{
								if (uniqueText.Length > 0) uniqueText += ", ";

								string colValue = GetColumnValue(dbSetting, columnMap[i], row, DataRowVersion.Original);
								if (colValue.Length >= 2) colValue = colValue.Substring(0, colValue.Length - 2);

								uniqueText += colValue;
							}
						}

						string modifyText;

						if (uniqueText.Length > 0)
							modifyText = orderText + CYDETOR.Localization.Localizer.GetString(DebtorString.Edit) + columnMap.DisplayName + ": " + uniqueText + Environment.NewLine;
						else
							modifyText = orderText + CYDETOR.Localization.Localizer.GetString(DebtorString.Edit) + columnMap.DisplayName + Environment.NewLine;

						
						// A modified row is listed only when at least one column reports a change,
						// so numbering stays continuous across rows whose edits produce no audit
						// text.
						hasColumn = false;

						for (int i = 0; i < columnMap.Count; i++)
						{
							columnValue = GetEditColumnValue(auditTrail, columnMap[i], row);
							if (columnValue.Length > 0)
							{
								modifyText += space + columnValue;
								hasColumn = true;
							}
						}

						if (hasColumn)
						{
							if (order > 1) builder.Append(Environment.NewLine);
							
							builder.Append(modifyText);
							
							order++;
						}

						#endregion Edit
					}
					else
					{
						#region Deleted
						// For rows deleted during an edit, the values are read from the original
						// version, since the current one is unavailable.
						if (order > 1) builder.Append(Environment.NewLine);

						builder.Append(CYDETOR.Localization.Localizer.GetString(DebtorString.Delete) + columnMap.DisplayName + Environment.NewLine);

						for (int i = 0; i < columnMap.Count; i++)
						{
							columnValue = GetColumnValue(dbSetting, columnMap[i], row, DataRowVersion.Original);
							if (columnValue.Length > 0)
								builder.Append(space + columnValue);
						}

						order++;
						#endregion Deleted
					}
				}

				#endregion Edit
			}
			
			return builder.ToString();
		}

		/// <summary>
		/// Returns the audit headline for the master row and passes the detail text back through
		/// message. New records get a headline only, with an empty message. Deletions list every
		/// non-empty master value and then the deleted detail rows. Edits list the changed master
		/// columns, a blank line if there were any, and then the detail changes. The detail map
		/// here covers a single child table, and the caller appends others.
		/// </summary>
		public string BuildAuditLog(DBSetting dbSetting, AuditTrail auditTrail, AuditColumnMap masterColMap, AuditColumnMap detailColMap, AuditTrail.EventType eventType, ref string message)
		{
			DataRow row = masterColMap.Table.Rows[0];

			DataRowVersion version;
			// A deleted master row exposes only its original values, so both the account number
			// and the column values are read from that version.
			if (row.RowState == DataRowState.Deleted)
				version = DataRowVersion.Original;
			else
				version = DataRowVersion.Current;

			string accNo = row[ACCNO_COL, version].ToString();

			string columnValue;
			string eventText = "";
			StringBuilder builder = new StringBuilder();

			switch (eventType)
			{
				case AuditTrail.EventType.New:
					eventText = CYDETOR.Localization.Localizer.GetString(DebtorString.New) + masterColMap.DisplayName + ": " + accNo;
					break;
				case AuditTrail.EventType.Deleted:
					eventText = CYDETOR.Localization.Localizer.GetString(DebtorString.Delete) + masterColMap.DisplayName + ": " + accNo;

					#region Deleted
					for (int i = 0; i < masterColMap.Count; i++)
					{
						columnValue = GetColumnValue(dbSetting, masterColMap[i], row, version);
						if (columnValue.Length > 0)
							builder.Append(columnValue);
					}

					builder.Append(BuildAuditLogFromAuditColumnMap(dbSetting, auditTrail, detailColMap, eventType));
					#endregion Deleted
					break;
				case AuditTrail.EventType.Edit:
					eventText = CYDETOR.Localization.Localizer.GetString(DebtorString.Edit) + masterColMap.DisplayName + ": " + accNo;

					#region Edit
					bool hasColumn = false;
					for (int i = 0; i < masterColMap.Count; i++)
					{
						columnValue = GetEditColumnValue(auditTrail, masterColMap[i], row);
						if (columnValue.Length > 0)
						{
							builder.Append(columnValue);
							hasColumn = true;
						}
					}

					if (hasColumn)
					{
						// Separates the master changes from the detail list that follows.
						builder.Append(Environment.NewLine);
					}

					builder.Append(BuildAuditLogFromAuditColumnMap(dbSetting, auditTrail, detailColMap, eventType));
				#endregion Edit
					break;
			}

			message = builder.ToString();
			return eventText;
		}

		/// <summary>
		/// Writes the audit trail and activity stream entries for the pending change to the first
		/// Debtor row. The event type comes from that row's state, so this must run before the
		/// changes are accepted. It builds column maps for the debtor (plus user-defined fields),
		/// its branches and its contacts, then joins the master and branch text with the contact
		/// text into one message.
		/// </summary>
		protected void PostAuditLog(DataSet ds, DBSetting dbSetting)
		{
			DataRow dataRow = ds.Tables[DEBTOR_TABLE].Rows[0];

			AuditTrail.EventType eventType;
			if (dataRow.RowState == DataRowState.Added) eventType = AuditTrail.EventType.New;
			else if (dataRow.RowState == DataRowState.Deleted) eventType = AuditTrail.EventType.Deleted;
			else eventType = AuditTrail.EventType.Edit;

			AuditColumnMap debtorColMap = new AuditColumnMap(CYDETOR.Localization.Localizer.GetString(DebtorString.Debtor), ds.Tables[DEBTOR_TABLE]);
			debtorColMap.AddColumn(ACCNO_COL,				CYDETOR.Localization.Localizer.GetString(DebtorString.AccountNo),					DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(COMPANYNAME_COL,			CYDETOR.Localization.Localizer.GetString(DebtorString.CompanyName),					DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(DESC2_COL,				CYDETOR.Localization.Localizer.GetString(DebtorString.SecondDescription),			DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(REGISTERNO_COL,			CYDETOR.Localization.Localizer.GetString(DebtorString.RegistrationNo),				DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(ADDRESS1_COL,			CYDETOR.Localization.Localizer.GetString(DebtorString.Address1),					DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(ADDRESS2_COL,			CYDETOR.Localization.Localizer.GetString(DebtorString.Address2),					DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(ADDRESS3_COL,			CYDETOR.Localization.Localizer.GetString(DebtorString.Address3),					DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(ADDRESS4_COL,			CYDETOR.Localization.Localizer.GetString(DebtorString.Address4),					DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(POSTCODE_COL,			CYDETOR.Localization.Localizer.GetString(DebtorString.PostCode),					DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(DELIVERADDR1_COL,		CYDETOR.Localization.Localizer.GetString(DebtorString.DeliveryAddress1),			DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(DELIVERADDR2_COL,		CYDETOR.Localization.Localizer.GetString(DebtorString.DeliveryAddress2),			DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(DELIVERADDR3_COL,		CYDETOR.Localization.Localizer.GetString(DebtorString.DeliveryAddress3),			DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(DELIVERADDR4_COL,		CYDETOR.Localization.Localizer.GetString(DebtorString.DeliveryAddress4),			DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(DELIVERPOSTCODE_COL,		CYDETOR.Localization.Localizer.GetString(DebtorString.DeliveryPostCode),			DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(ATTENTION_COL,			CYDETOR.Localization.Localizer.GetString(DebtorString.Attention),					DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(PHONE1_COL,				CYDETOR.Localization.Localizer.GetString(DebtorString.Phone1),						DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(PHONE2_COL,				CYDETOR.Localization.Localizer.GetString(DebtorString.Phone2),						DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(FAX1_COL,				CYDETOR.Localization.Localizer.GetString(DebtorString.Fax1),						DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(FAX2_COL,				CYDETOR.Localization.Localizer.GetString(DebtorString.Fax2),						DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(AREACODE_COL,			CYDETOR.Localization.Localizer.GetString(DebtorString.Area),						DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(SALESAGENT_COL,			CYDETOR.Localization.Localizer.GetString(DebtorString.Agent),						DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(DEBTORTYPE_COL,			CYDETOR.Localization.Localizer.GetString(DebtorString.DebtorType),					DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(NATUREOFBUSINESS_COL,	CYDETOR.Localization.Localizer.GetString(DebtorString.BusinessNature),				DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(WEBURL_COL,				CYDETOR.Localization.Localizer.GetString(DebtorString.Website),						DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(EMAILADDRESS_COL,		CYDETOR.Localization.Localizer.GetString(DebtorString.EmailAddress),				DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(DISPLAYTERM_COL,			CYDETOR.Localization.Localizer.GetString(DebtorString.CreditTerm),					DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(CREDITLIMIT_COL,			CYDETOR.Localization.Localizer.GetString(DebtorString.CreditLimit),				DocumentAuditTrail.ColumnType.Currency);
			debtorColMap.AddColumn(AGINGON_COL,				CYDETOR.Localization.Localizer.GetString(DebtorString.AgingOn),						DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(STATEMENTTYPE_COL,		CYDETOR.Localization.Localizer.GetString(DebtorString.StatementType),				DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(CURRENCYCODE_COL,		CYDETOR.Localization.Localizer.GetString(DebtorString.Currency),					DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(ALLOWEXCEEDCREDITLIMIT_COL,CYDETOR.Localization.Localizer.GetString(DebtorString.AllowExceedCreditLimit),	DocumentAuditTrail.ColumnType.Boolean);
			debtorColMap.AddColumn(EXEMPTNO_COL,			CYDETOR.Localization.Localizer.GetString(DebtorString.SalesTaxExemptionNo),			DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(EXPIRYDATE_COL,			CYDETOR.Localization.Localizer.GetString(DebtorString.ExpiryDate),					DocumentAuditTrail.ColumnType.Date);
			debtorColMap.AddColumn(PRICECATEGORY_COL,		CYDETOR.Localization.Localizer.GetString(DebtorString.PriceCategory),				DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(TAXTYPE_COL,				CYDETOR.Localization.Localizer.GetString(DebtorString.TaxType),					DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(DISCOUNTPERCENT_COL,		CYDETOR.Localization.Localizer.GetString(DebtorString.DiscountPercent),				DocumentAuditTrail.ColumnType.Percent);
			debtorColMap.AddColumn(DETAILDISCOUNT_COL,		CYDETOR.Localization.Localizer.GetString(DebtorString.DetailDiscount),				DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(OVERDUELIMIT_COL,			CYDETOR.Localization.Localizer.GetString(DebtorString.OverdueLimit),				DocumentAuditTrail.ColumnType.Currency);
			debtorColMap.AddColumn(HASBONUSPOINT_COL,		CYDETOR.Localization.Localizer.GetString(DebtorString.HasBonusPoint),				DocumentAuditTrail.ColumnType.Boolean);
			debtorColMap.AddColumn(OPENINGBONUSPOINT_COL,	CYDETOR.Localization.Localizer.GetString(DebtorString.OpeningBonusPoint),			DocumentAuditTrail.ColumnType.Currency);
			debtorColMap.AddColumn(ISGROUPCOMPANY_COL,		CYDETOR.Localization.Localizer.GetString(DebtorString.GroupCompany),				DocumentAuditTrail.ColumnType.Boolean);
			debtorColMap.AddColumn(ISACTIVE_COL,		CYDETOR.Localization.Localizer.GetString(DebtorString.Active),						DocumentAuditTrail.ColumnType.Boolean);
			debtorColMap.AddColumn(TAXREGISTERNO_COL,		CYDETOR.Localization.Localizer.GetString(DebtorString.TaxRegistrationNo),			DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(SELFBILLEDAPPROVALNO_COL,CYDETOR.Localization.Localizer.GetString(DebtorString.SelfBilledApprovalNo),			DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(RECEIPTWITHHOLDINGTAXCODE_COL,CYDETOR.Localization.Localizer.GetString(DebtorString.ReceiptWithholdingTaxCode),		DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(PAYMENTWITHHOLDINGTAXCODE_COL,CYDETOR.Localization.Localizer.GetString(DebtorString.PaymentWithholdingTaxCode),		DocumentAuditTrail.ColumnType.String);
			debtorColMap.AddColumn(CALCDISCOUNTONUNITPRICE_COL,CYDETOR.Localization.Localizer.GetString(DebtorString.CalcDiscountOnUnitPrice),	DocumentAuditTrail.ColumnType.Boolean);
			debtorColMap.AddColumn(GSTSTATUSVERIFIEDDATE_COL,CYDETOR.Localization.Localizer.GetString(DebtorString.GSTStatusVerifiedDate),		DocumentAuditTrail.ColumnType.Date);
			debtorColMap.AddColumn(INCLUSIVETAX_COL,		CYDETOR.Localization.Localizer.GetString(DebtorString.InclusiveTax),				DocumentAuditTrail.ColumnType.Boolean);
			debtorColMap.AddColumn(ISTAXREGISTERED_COL,		CYDETOR.Localization.Localizer.GetString(DebtorString.IsTaxRegistered),				DocumentAuditTrail.ColumnType.Boolean);

			// User-defined debtor fields are audited too, except ButtonEdit, Image and RichText
			// fields, which GetColumnValue has no format for.
			UDFColumn[] udfCols = new UDFUtil(dbSetting).GetUDF(DebtorDataAccess.DEBTOR_TABLE);
			for (int i = 0; i < udfCols.Length; i++)
			{
				if (udfCols[i].Type != UDFType.ButtonEdit && udfCols[i].Type != UDFType.Image && udfCols[i].Type != UDFType.RichText)
					debtorColMap.AddColumn(udfCols[i].FieldName, udfCols[i].Caption, GetType(udfCols[i].Type));
			}

			AuditColumnMap branchColMap = new AuditColumnMap(CYDETOR.Localization.Localizer.GetString(DebtorString.Branch), ds.Tables[BRANCH_TABLE]);
			branchColMap.AddColumn(BRANCHCODE_COL,		CYDETOR.Localization.Localizer.GetString(DebtorString.BranchCode),	DocumentAuditTrail.ColumnType.String);
			branchColMap.AddColumn(BRANCHNAME_COL,		CYDETOR.Localization.Localizer.GetString(DebtorString.BranchName),	DocumentAuditTrail.ColumnType.String);
			branchColMap.AddColumn(ADDRESS1_COL,	CYDETOR.Localization.Localizer.GetString(DebtorString.Address1),	DocumentAuditTrail.ColumnType.String);
			branchColMap.AddColumn(ADDRESS2_COL,	CYDETOR.Localization.Localizer.GetString(DebtorString.Address2),	DocumentAuditTrail.ColumnType.String);
			branchColMap.AddColumn(ADDRESS3_COL,	CYDETOR.Localization.Localizer.GetString(DebtorString.Address3),	DocumentAuditTrail.ColumnType.String);
			branchColMap.AddColumn(ADDRESS4_COL,	CYDETOR.Localization.Localizer.GetString(DebtorString.Address4),	DocumentAuditTrail.ColumnType.String);
			branchColMap.AddColumn(POSTCODE_COL,	CYDETOR.Localization.Localizer.GetString(DebtorString.PostCode),	DocumentAuditTrail.ColumnType.String);
			// CONTACT_TABLE holds "Contact", the same string as BRANCHCONTACT_COL, so this entry
			// audits the branch's Contact column.
			branchColMap.AddColumn(CONTACT_TABLE,		CYDETOR.Localization.Localizer.GetString(DebtorString.Contact),	DocumentAuditTrail.ColumnType.String);
			branchColMap.AddColumn(PHONE1_COL,		CYDETOR.Localization.Localizer.GetString(DebtorString.Phone1),		DocumentAuditTrail.ColumnType.String);
			branchColMap.AddColumn(PHONE2_COL,		CYDETOR.Localization.Localizer.GetString(DebtorString.Phone2),		DocumentAuditTrail.ColumnType.String);
			branchColMap.AddColumn(FAX1_COL,		CYDETOR.Localization.Localizer.GetString(DebtorString.Fax1),		DocumentAuditTrail.ColumnType.String);
			branchColMap.AddColumn(FAX2_COL,		CYDETOR.Localization.Localizer.GetString(DebtorString.Fax2),		DocumentAuditTrail.ColumnType.String);
			branchColMap.AddColumn(AREACODE_COL,	CYDETOR.Localization.Localizer.GetString(DebtorString.AreaCode),	DocumentAuditTrail.ColumnType.String);

			AuditColumnMap contactColMap = new AuditColumnMap(CYDETOR.Localization.Localizer.GetString(DebtorString.Contact), ds.Tables[CONTACT_TABLE]);
			contactColMap.AddColumn(CONTACTNAME_COL,		CYDETOR.Localization.Localizer.GetString(DebtorString.Name),			DocumentAuditTrail.ColumnType.String);
			contactColMap.AddColumn(DEPARTMENT_COL,			CYDETOR.Localization.Localizer.GetString(DebtorString.Department),		DocumentAuditTrail.ColumnType.String);
			contactColMap.AddColumn(TITLE_COL,				CYDETOR.Localization.Localizer.GetString(DebtorString.Title),			DocumentAuditTrail.ColumnType.String);
			contactColMap.AddColumn(MOBILEPHONE_COL,		CYDETOR.Localization.Localizer.GetString(DebtorString.MobilePhone),		DocumentAuditTrail.ColumnType.String);
			contactColMap.AddColumn(DIRECTPHONE_COL,		CYDETOR.Localization.Localizer.GetString(DebtorString.DirectPhone),		DocumentAuditTrail.ColumnType.String);
			contactColMap.AddColumn(DIRECTFAX_COL,			CYDETOR.Localization.Localizer.GetString(DebtorString.DirectFax),		DocumentAuditTrail.ColumnType.String);
			contactColMap.AddColumn(EMAILADDRESS_COL,		CYDETOR.Localization.Localizer.GetString(DebtorString.Email),			DocumentAuditTrail.ColumnType.String);
			contactColMap.AddColumn(IMADDRESS_COL,			CYDETOR.Localization.Localizer.GetString(DebtorString.IMAddress),		DocumentAuditTrail.ColumnType.String);

			string message = "";

			AuditTrail auditTrail = new AuditTrail(dbSetting);
			string auditEvent = BuildAuditLog(dbSetting, auditTrail, debtorColMap, branchColMap, eventType, ref message);

			// Contact entries follow the branch entries directly, with their own numbering
			// starting at 1 again.
			message += BuildAuditLogFromAuditColumnMap(dbSetting, auditTrail, contactColMap, eventType);


			// The audit entry is always written, even when an edit produced an empty message.
			AuditTrail.Log(dbSetting, "D2", 0, eventType, auditEvent, message);

			long docKey = 0;
			string activityText = "";
			UserAuthentication auth = UserAuthentication.GetOrCreate(dbSetting);
			if(eventType == AuditTrail.EventType.New) 
			{
				activityText = CYDETOR.Localization.Localizer.GetString(DebtorString.CreateNewDebtor, auth.LoginUserID, dataRow[ACCNO_COL].ToString());
				TelroNex.ActivityStream.Activity.Log(dbSetting, "D2", docKey, 0, activityText, message);
			}
			else if(eventType == AuditTrail.EventType.Edit) 
			{
				// An edit adds an activity entry only when some change was reported, so saves with
				// nothing to show leave no activity.
				if(message.Length > 0)
				{
					// The original account number is used, so a renamed debtor is reported under
					// the number it had before the save.
					activityText = CYDETOR.Localization.Localizer.GetString(DebtorString.UpdatedDebtor, auth.LoginUserID, dataRow[ACCNO_COL, DataRowVersion.Original].ToString());
					TelroNex.ActivityStream.Activity.Log(dbSetting, "D2", docKey, 0, activityText, message);
				}
			}
			else if(eventType == AuditTrail.EventType.Deleted) 
			{
				activityText = CYDETOR.Localization.Localizer.GetString(DebtorString.DeleteDebtor, auth.LoginUserID, dataRow[ACCNO_COL, DataRowVersion.Original].ToString());
				TelroNex.ActivityStream.Activity.Log(dbSetting, "D2", docKey, 0, activityText, message);
			}
		}

		/// <summary>
		/// Deletes several debtors one at a time. Every entry is checked first, so a null or empty
		/// account number throws, naming its position as "accNo" plus the index, before anything is
		/// deleted. After that each failure is recorded against its account number and the loop
		/// carries on. For example, with A, B and C where B fails, DeleteDebtor is still called for
		/// A and C, and the exception thrown at the end lists B.
		/// </summary>
		public void DeleteDebtors(string[] accNo)
		{
			if (accNo == null) throw new ArgumentNullException("accNo");
			for (int i = 0; i < accNo.Length; i++)
			{
				if (accNo[i] == null)
					throw new ArgumentNullException("accNo" + i);

				if (accNo[i].Length == 0)
					throw new ArgumentException("accNo cannot be empty", "accNo" + i);
			}

			DeleteDebtorsException delException = new DeleteDebtorsException();
			for (int i = 0; i < accNo.Length; i++)
			{
				try
				{
					DeleteDebtor(accNo[i]);
				}
				catch (Exception ex)
				{
					delException.SetError(accNo[i], ex);
				}
			}

			if (delException.Error.Count > 0) throw delException;
		}

		/// <summary>
		/// Create a concret object of debtor data access
		/// </summary>
		/// <param name="dbSetting"> A database to work with</param>
		/// <returns> A concret object of debtor data access </returns>
		public static DebtorDataAccess Create(DBSetting dbSetting)
		{
			// SQL is the only supported server type. Any other type throws ArgumentException with
			// the type in the message.
			if (dbSetting.ServerType == DBServerType.SQL)
				return new SqlDebtorDataAccess(dbSetting);

			throw new ArgumentException("Server type: " + dbSetting.ServerType + " is not supported.");
		}

		/// <summary>
		/// Protected, so instances come only from subclasses such as the one Create returns.
		/// </summary>
		protected DebtorDataAccess()
		{
		}

		#region DataAccess Helper Methods

		/// <summary>
		/// Database helpers the subclass must supply. CheckIntegrity relies on
		/// GetControlAccountData, GetParentControlAccount, HasBonusPointTrans and IsAccountInUse,
		/// passing the original account number for the in-use checks.
		/// </summary>
		public abstract void GetControlAccountData(string accNo, 
			ref string currencyCode, ref bool isGroupCompany, ref object parent);
		/// <summary>
		/// The returned table must be keyed on the account number so that CheckIntegrity's
		/// Rows.Find can walk the parent chain.
		/// </summary>
		protected abstract DataTable GetParentControlAccount();
		protected abstract bool HasBonusPointTrans(string accNo);
		protected abstract bool IsAccountInUse(string accNo);
		public abstract DataTable GetAccNoAndCompanyNames();

		/// <summary>
		/// Accepts a list of account numbers with one set of limits, block statuses and block
		/// messages for all of them.
		/// </summary>
		public abstract void SetCreditControl(string[] accNo, decimal creditLimit, decimal overdueLimit, int QTBlockStatus, string QTBlockMessage, int SOBlockStatus, string SOBlockMessage, int DOBlockStatus, string DOBlockMessage, int IVBlockStatus, string IVBlockMessage, int CSBlockStatus, string CSBlockMessage);
		public abstract void ResetAgingDate(string accNo, string agingOn);
		public abstract int GetUnknownTaxRegisteredDebtorCount();
		#endregion DataAccess Helper Methods

		#endregion Methods
	}
}
