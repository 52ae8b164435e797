/*
 * Imports debtor records from a spreadsheet-shaped table into the accounting database. Create
 * picks the SQL-specific subclass, sets the must-have columns and the debtor UDF definitions,
 * builds the raw import table from the field list and loads foreign-key data. AssignIntoTable then
 * copies each raw row into a master table shaped like the database debtor table. UpdateDataSet
 * validates one master row at a time and marks it New or Error, and Save writes each non-error row
 * through DebtorDataAccess, either creating a debtor or partly updating a stored one. The raw
 * table, master table and UDF definitions are shared fields, so an instance made with new instead
 * of Create has no import table or UDF definitions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.Debtor;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Debtor
{
	/// <summary>
	/// Keeps two tables: the raw import table, whose columns come from myFields, and the master
	/// table exposed as ImportDebtorTable. The master table's columns follow the database debtor
	/// table plus the info columns. Its rows carry Status, StatusDesc and IsImported from
	/// validation through to save.
	/// </summary>
	public class ImportDebtor : ImportMaster
	{
		/// <summary>
		/// Holds the debtor table read from the database. DebtorTable reads DEBTORTABLENAME from it
		/// and AssignIntoTable clones its schema, so it must be filled before the master table is
		/// built.
		/// </summary>
		protected DataSet myDBDebtorDataSet;
		/// <summary>
		/// UDF definitions for the debtor table, set in Create. They add the UDF_-prefixed columns
		/// and drive the UDF checks in UpdateDataSet and the UDF copy loops in Save.
		/// </summary>
		private UDFTable myDebtorUDFTable;

		/// <summary>
		/// Master table of rows being validated and saved. Save iterates it, and UpdateDataSet
		/// searches it for other rows with the same DebtorCode.
		/// </summary>
		public DataTable ImportDebtorTable
		{
			get
			{
				return myMasterTable;
			}
		}

		/// <summary>
		/// Schema source for the master table; AssignIntoTable clones it, so its column types and
		/// lengths decide how raw values are converted.
		/// </summary>
		public DataTable DebtorTable
		{
			get
			{
				return myDBDebtorDataSet.Tables[DEBTORTABLENAME];
			}
		}

		/// <summary>
		/// Factory that is the only path here that runs CreateInternalTable and LoadFKDataSet. The
		/// steps run in a fixed order: setting, must-have list, UDF table, internal table, then
		/// foreign-key data.
		/// </summary>
		public static ImportDebtor Create(DBSetting dbSetting)
		{
			ImportDebtor debtor = null;
			// Only SQL Server settings produce an importer; any other server type is handed to
			// ThrowServerTypeNotSupportedException.
			if (dbSetting.ServerType == DBServerType.SQL)
				debtor = new ImportDebtorSQL();
			else
				dbSetting.ThrowServerTypeNotSupportedException();
			debtor.myDBSetting = dbSetting;
			// Must-have column names, written in upper case like the length-check list in
			// UpdateDataSet.
			debtor.myFieldMustHave =
				  new string[]{"COMPANYNAME", "DEBTORCODE"}
				;
			// The UDF table has to exist before CreateInternalTable, because that method reads it
			// to add the UDF_ columns.
			debtor.myDebtorUDFTable = new UDFTable(DEBTORTABLENAME, dbSetting);
			debtor.CreateInternalTable();
            // Foreign-key data is loaded only after the import table has been built.
            debtor.LoadFKDataSet();
			return debtor;
		}

		/// <summary>
		/// Only declares the column list. The tables themselves are built later by Create.
		/// </summary>
		public ImportDebtor()
		{
			#region Create Field Mapping

			// The order here is the column order of the raw import table. DecimalField,
			// DateTimeField, BoolField and Int32Field give the raw column its type through
			// field.Type. A column reaches the master table only if its name is also in the list
			// in InsertIntoTable, so a new field needs an entry in both places.
			ColumnField[] fields = new ColumnField[] 
            {
                new StringField("DebtorCode"), 
                new StringField("CompanyName"),
                new StringField("Desc2"), 
                new StringField("RegisterNo"),
                new StringField("Address1"), 
                new StringField("Address2"), 
                new StringField("Address3"), 
                new StringField("Address4"), 
                new StringField("PostCode"), 
                new StringField("DeliverAddr1"), 
                new StringField("DeliverAddr2"), 
                new StringField("DeliverAddr3"), 
                new StringField("DeliverAddr4"), 
                new StringField("DeliverPostCode"), 
                new StringField("Attention"), 
                new StringField("Phone1"), 
                new StringField("Phone2"), 
                new StringField("Fax1"), 
                new StringField("Fax2"), 
                new StringField("AreaCode"), 
                new StringField(SALESAGENTTABLENAME), 
                new StringField(DEBTORTYPETABLENAME), 
                new StringField("NatureOfBusiness"), 
                new StringField("WebURL"), 
                new StringField("EmailAddress"), 
                new StringField(DISPLAYTERMTABLENAME), 
                new DecimalField("CreditLimit"), 
                new StringField("AgingOn"), 
                new StringField("StatementType"), 
                new StringField("CurrencyCode"), 
                new StringField("Note"), 
                new StringField("ExemptNo"), 
                new DateTimeField("ExpiryDate"), 
                new StringField(PRICECATEGORYTABLENAME), 
                new StringField(TAXTYPETABLENAME), 
                new DateTimeField("GSTStatusVerifiedDate"), 
                new BoolField("InclusiveTax", true, false), 
                new DecimalField("DiscountPercent", true, 0), 
                new StringField("DetailDiscount"), 
                new DecimalField("OverdueLimit"), 
                new BoolField("HasBonusPoint", true, false), 
                new BoolField("IsGroupCompany", true, false), 
                new BoolField("IsActive", true, true), 
                new DecimalField("BankBuyRate", true, 1), 
                new DecimalField("BankSellRate", true, 1), 
                new DecimalField("TaxRate", true, 0), 
                new StringField("TaxAccNo"),
                new StringField("Contact"),
                new StringField(DEPARTMENTTABLENAME),
                new StringField("Title"),
                new StringField("MobilePhone"),
                new StringField("DirectPhone"),
                new StringField("DirectFax"),
                new StringField("EmailAddressContact"),
                new StringField("IMAddress"),
                new StringField("Terms"),
                new StringField("AccountGroup"),
                new StringField("TaxRegisterNo"),
                new StringField("DebtorControlAcc"),
                new StringField("SelfBilledApprovalNo"),
                new BoolField("IsTaxRegistered", true, false),
                new Int32Field("RowNo")
            };
			myFields.AddRange(fields);

			#endregion
		}


		/// <summary>
		/// Builds the raw import table with one column per entry in myFields, using that field's
		/// type, null rule and default value. String columns also get a length taken from the
		/// schema data.
		/// </summary>
		private void CreateInternalTable()
		{
			// Runs before the column loop, with the UDF_ prefix that SetUDFField and Save use to
			// find UDF values.
			AddUDFFields(myDebtorUDFTable, "UDF_");

			// LoadTableScheme returns null in this class; a derived class can override it to
			// supply the schema used for string lengths.
			DataSet dsSchameInfo = LoadTableScheme();

			myImportTable = new DataTable();
			foreach (ColumnField field in myFields)
			{
				myImportTable.Columns.Add(
					  AddColumn(field.Name, field.Type, field.AllowNull, field.DefaultValue));

				// Only string columns get a length set from the schema.
				if (field.Type == typeof(string))
					SetFieldsLength(dsSchameInfo, field);
			}
		}

		/// <summary>
		/// Fills the code lookup, builds the master table, then tries to key it by DebtorCode.
		/// Returns true when at least one row came through and false for an empty sheet.
		/// </summary>
		protected override bool Process()
		{
			// DebtorCodeTable must hold the existing codes before UpdateDataSet uses it to tell
			// new debtors from existing ones.
			LoadDebtorCodeTable();
			InsertIntoDataSet();
			// The key is set only after InsertIntoDataSet. A spreadsheet with the same DebtorCode
			// on two rows would break the unique key if it were set while the rows were still
			// being added.
			// Repeated or blank codes leave the table without a key, so those rows are still
			// validated and reported instead of aborting the import.
			try
			{
				myMasterTable.PrimaryKey = new DataColumn[] { myMasterTable.Columns["DebtorCode"] };
			}
			catch (ArgumentException)
			{
			}
			catch (DataException)
			{
			}
			// The result depends only on the row count; rows that later fail validation still
			// count here.
			if (myMasterTable.Rows.Count > 0)
				return true;
			return false;
		}

		/// <summary>
		/// Clone copies only the schema, so the master table starts empty but with the database
		/// column types and lengths.
		/// </summary>
		protected override void AssignIntoTable()
		{
			myMasterTable = DebtorTable.Clone();
			// The key taken over from the database table is dropped so rows with the same
			// DebtorCode can be added. Process sets it again afterwards, but only when the codes
			// are unique and not blank.
			myMasterTable.PrimaryKey = new DataColumn[0];

			// Columns are made nullable so blank cells can be stored and then reported by the
			// checks in UpdateDataSet.
			SetColumnAllowNull(myMasterTable);
			AddInfoColumnToMasterTable();
			// One master row is added per raw row, in the same order, so a sheet of ten rows gives
			// ten master rows.
			foreach (DataRow rCurrent in myImportTable.Rows)
				InsertIntoTable(rCurrent);
		}

		/// <summary>
		/// Copies one raw row into a new master row, using the names listed below.
		/// AssignCorrectDataTypeAndColumnLength fits each value to the master column, then
		/// SetUDFField copies the UDF values.
		/// </summary>
		private void InsertIntoTable(DataRow rCurrent)
		{
			DataRow rNew = myMasterTable.NewRow();
			// A raw column left out of this list never reaches the master table, even though the
			// constructor declared it.
			string[] fieldNames = new string[]
		     { 
			      "DebtorCode"
				, "CompanyName"
				, "Desc2"
				, "RegisterNo"
				, "Address1" 
				, "Address2" 
				, "Address3" 
				, "Address4" 
				, "PostCode" 
				, "DeliverAddr1" 
				, "DeliverAddr2" 
				, "DeliverAddr3" 
				, "DeliverAddr4" 
				, "DeliverPostCode" 
				, "Attention" 
				, "Phone1" 
				, "Phone2" 
				, "Fax1" 
				, "Fax2" 
				, "AreaCode" 
				, SALESAGENTTABLENAME 
				, DEBTORTYPETABLENAME 
				, "NatureOfBusiness" 
				, "WebURL" 
				, "EmailAddress" 
				, DISPLAYTERMTABLENAME 
				, "CreditLimit" 
				, "AgingOn" 
				, "StatementType" 
				, "CurrencyCode" 
				, "Note" 
				, "ExemptNo" 
				, "ExpiryDate" 
				, PRICECATEGORYTABLENAME 
				, TAXTYPETABLENAME 
				, "GSTStatusVerifiedDate" 
				, "InclusiveTax" 
				, "DiscountPercent" 
				, "DetailDiscount"
				, "OverdueLimit" 
				, "HasBonusPoint" 
				, "IsGroupCompany" 
				, "IsActive" 
				, "BankBuyRate" 
				, "BankSellRate" 
				, "TaxRate" 
				, "TaxAccNo"  
				, "Contact"
				, DEPARTMENTTABLENAME
				, "Title"
				, "MobilePhone"
				, "DirectPhone"
				, "DirectFax"
				, "EmailAddressContact"
				, "IMAddress"
				, "AccountGroup"
				, "TaxRegisterNo"
				, "DebtorControlAcc"
                , "SelfBilledApprovalNo"
                , "IsTaxRegistered"
                , "RowNo"
		     };
			// The master table is passed so each value is fitted to the cloned database column of
			// the same name.
			AssignCorrectDataTypeAndColumnLength(rCurrent, rNew, myMasterTable, fieldNames);
			SetUDFField(myDebtorUDFTable, rCurrent, rNew);

			myMasterTable.Rows.Add(rNew);
		}

		/// <summary>
		/// Validates one master row and records the result through UpdateStatus. canImport starts
		/// true, and each check can clear it through its ref parameter. newDebtor decides which
		/// checks apply: new debtors have currency, display term, aging and statement type checked,
		/// and add DebtorControlAcc and CompanyName to the foreign-key checks.
		/// </summary>
		public override void UpdateDataSet(DataRow rCurrent)
		{
			bool canImport = true;
			bool newDebtor = false;


			// Called on every validation. It returns null in this class, and the result goes to
			// CheckMasterColumns for the control account check.
			DataTable dtbDebtorControlAcc = LoadDebtorControlAcc();


			// Clears any message left by an earlier pass, so only this pass's findings remain.
			if (rCurrent["StatusDesc"] != System.DBNull.Value && rCurrent["StatusDesc"].ToString().Length != 0)
				rCurrent["StatusDesc"] = System.DBNull.Value;


			// Find searches DebtorCodeTable by its primary key, so that table must be keyed. A
			// code that is not found is treated as a new debtor.
			if (DebtorCodeTable.Rows.Find(rCurrent["DebtorCode"]) == null)
				newDebtor = true;

			// Only new debtors run this check; for a stored debtor, Save's update path keeps the
			// stored values when these cells are blank.
			if (newDebtor)
			{
				string[] fieldsWillCheckNull = new string[] { "CurrencyCode", DISPLAYTERMTABLENAME, "AgingOn", "StatementType" };
				CheckNewDocument(fieldsWillCheckNull, rCurrent, false);
			}

			string[] fieldsForeignKey;
			if (newDebtor)
			{
				// The new-debtor list adds DebtorControlAcc and CompanyName. An update may leave
				// them blank because Save then keeps the stored values.
				fieldsForeignKey = new string[]{"DebtorControlAcc","DebtorCodeForeignKey",
													"SalesAgentForeignKey", "AreaCodeForeignKey",
													"DebtorTypeForeignKey", "DisplayTermForeignKey",
													"CurrencyCodeForeignKey", "PriceCategoryForeignKey",
													"TaxTypeForeignKey", "DebtorCode", "CompanyName", "AccountGroup"};
			}
			else
			{
				fieldsForeignKey = new string[]{"DebtorCodeForeignKey",
													"SalesAgentForeignKey", "AreaCodeForeignKey",
													"DebtorTypeForeignKey", "DisplayTermForeignKey",
													"CurrencyCodeForeignKey", "PriceCategoryForeignKey",
													"TaxTypeForeignKey", "DebtorCode", "AccountGroup"};
			}

			// dtbDebtorControlAcc supplies the control accounts for the DebtorControlAcc check,
			// which only the new-debtor list includes.
			CheckMasterColumns(fieldsForeignKey, rCurrent, ref canImport, dtbDebtorControlAcc, null, ImportDebtorTable, false);


			if (newDebtor)
			{
				// Currency, statement type and aging must be present for a new debtor, because the
				// new branch of Save copies them without a blank check.
				string[] fieldsMustNotNull = new string[] { "CurrencyCode", "StatementType", "AgingOn" };
				CheckRequiredColumn(fieldsMustNotNull, rCurrent, ref canImport);
			}


			// String Length

			string[] StringLengthFields =
					new string[]
			         {
						 "DEBTORCONTROLACC", 
						 "DEBTORCODE", 
						 "DESC2",
						 "REGISTERNO", 
						 "DISPLAYTERM", 
						 "TAXTYPE",
						 "ADDRESS1",
						 "ADDRESS2",
						 "ADDRESS3",
						 "ADDRESS4",
						 "POSTCODE",
						 "DELIVERADDR1",
						 "DELIVERADDR2",
						 "DELIVERADDR3",
						 "DELIVERADDR4",
						 "DELIVERPOSTCODE",
						 "PHONE1",
						 "PHONE2",
						 "FAX1",
						 "FAX2",
						 "ATTENTION",
						 "AREACODE",
						 "SALESAGENT",
						 "DEBTORTYPE",
						 "NATUREOFBUSINESS",
						 "WEBURL",
						 "EMAILADDRESS",
						 "DISPLAYTERM",
						 "CREDITLIMIT", 
						 "STATEMENTTYPE",
						 "AGINGON",
						 "CURRENCYCODE",
						 "EXEMPTNO",
						 "PRICECATEGORY",
						 "DISCOUNTPERCENT",
						 "DETAILDISCOUNT",
						 "OVERDUELIMIT",
						 "HASBONUSPOINT",
						 "ISACTIVE",
						 "ISGROUPCOMPANY",
						 "ACCOUNTGROUP",
						 "TAXREGISTERNO",
                         "INCLUSIVETAX",
                         "SELFBILLEDAPPROVALNO",
                         "ISTAXREGISTERED"
			         };

			// Runs for new and existing debtors alike, over the upper-case names listed above.
			CheckMasterStringLength(StringLengthFields, rCurrent, ref canImport);

			// UDF Field
			CheckUDFRequiredField(myDebtorUDFTable, rCurrent, ref canImport);

            // Duplicate check, run only if every earlier check passed. Example: two rows share
            // code C001. The first one validated finds no match and is set to Code_New. When the
            // second is validated, the filter finds the first, provided Code_New reads as the
            // literal 'NEW' in the filter. The second row's status differs, so it becomes
            // Code_Error and canImport is cleared.
            if (canImport == true)
            {
                // ToSingleQuoteString is applied before the code goes into the filter expression.
                // The column is spelled Debtorcode here, which DataRow matches case-insensitively
                // when no exact name exists.
                DataRow[] aFilterDetail = ImportDebtorTable.Select("DebtorCode = '" + StringHelper.ToSingleQuoteString(rCurrent["Debtorcode"].ToString()) + "' and status = 'NEW'");

                // BeginEdit and EndEdit wrap the status change as one edit of the row.
                rCurrent.BeginEdit();
                if (aFilterDetail.Length > 0)
                {
                    if(rCurrent["Status"].ToString() != Localizer.GetString(ImportExportStringId.Code_New))
                    {
                        rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                        canImport = false;
                    }
                }
                else
                {
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_New);
                }
                rCurrent.EndEdit();
            }
			// Receives the final canImport after every check, together with whether the row is a
			// new debtor.
			UpdateStatus(rCurrent, canImport, newDebtor);
		}

		/// <summary>
		/// Writes the master rows one at a time, so a failing row does not stop the rest. A saved
		/// row gets IsImported set to true, and a failure leaves the exception message in
		/// StatusDesc. Returns true if at least one row was saved.
		/// </summary>
		protected override bool Save()
		{
			bool isSuccess = false;

            DebtorDataAccess debtorDA = DebtorDataAccess.Create(myDBSetting);
			DebtorEntity debtor = debtorDA.NewDebtor();
			foreach (DataRow rCurrent in ImportDebtorTable.Rows)
			{
				try
				{
                    try
                    {
                        // Fetched again for each row. Any exception from GetDebtor is treated as
                        // not found, which sends the row down the new-debtor branch.
                        debtor = debtorDA.GetDebtor(rCurrent["DebtorCode"].ToString());
                    }
                    catch (Exception)
                    {
                        debtor = null;
                    }
                    // There are three cases. A row that is not an error and has no stored debtor
                    // creates one. A row that is not an error and has a stored debtor updates it.
                    // An error row is skipped, leaving IsImported unset.
                    if (rCurrent["Status"].ToString() != Localizer.GetString(ImportExportStringId.Code_Error) && debtor == null)
                    {
                        #region Case New

                        debtor = debtorDA.NewDebtor();

                        // A blank or whitespace control account falls back to myDebtorControlType.
                        if (rCurrent["DebtorControlAcc"] != System.DBNull.Value && rCurrent["DebtorControlAcc"].ToString().Trim() != "")
                        {
                            debtor.ControlAccount = rCurrent["DebtorControlAcc"].ToString();
                        }
                        else
                        {
                            debtor.ControlAccount = myDebtorControlType;
                        }

                        debtor.AccNo = rCurrent["DebtorCode"].ToString();
                        debtor.CompanyName = rCurrent["CompanyName"].ToString();
                        debtor.Desc2 = rCurrent["Desc2"].ToString();
                        debtor.Address1 = rCurrent["Address1"].ToString();
                        debtor.Address2 = rCurrent["Address2"].ToString();
                        debtor.Address3 = rCurrent["Address3"].ToString();
                        debtor.Address4 = rCurrent["Address4"].ToString();
                        debtor.PostCode = rCurrent["PostCode"].ToString();
                        debtor.DeliverAddr1 = rCurrent["DeliverAddr1"].ToString();
                        debtor.DeliverAddr2 = rCurrent["DeliverAddr2"].ToString();
                        debtor.DeliverAddr3 = rCurrent["DeliverAddr3"].ToString();
                        debtor.DeliverAddr4 = rCurrent["DeliverAddr4"].ToString();
                        debtor.DeliverPostCode = rCurrent["DeliverPostCode"].ToString();
                        debtor.EmailAddress = rCurrent["EmailAddress"].ToString();
                        debtor.NatureOfBusiness = rCurrent["NatureOfBusiness"].ToString();
                        debtor.WebURL = rCurrent["WebURL"].ToString();
                        debtor.Phone1 = rCurrent["Phone1"].ToString();
                        debtor.Phone2 = rCurrent["Phone2"].ToString();
                        debtor.Fax1 = rCurrent["Fax1"].ToString();
                        debtor.Fax2 = rCurrent["Fax2"].ToString();
                        // Lookup codes are trimmed and set only when non-blank; otherwise the new
                        // entity keeps its own default.
                        if (rCurrent["AreaCode"] != System.DBNull.Value)
                        {
                            string aStr = rCurrent["AreaCode"].ToString().Trim();
                            if (aStr.Length > 0)
                                debtor.AreaCode = aStr;
                        }
                        if (rCurrent[DEBTORTYPETABLENAME] != System.DBNull.Value)
                        {
                            string aStr = rCurrent[DEBTORTYPETABLENAME].ToString().Trim();
                            if (aStr.Length > 0)
                                debtor.DebtorType = aStr;
                        }
                        if (rCurrent[PRICECATEGORYTABLENAME] != System.DBNull.Value)
                        {
                            string aStr = rCurrent[PRICECATEGORYTABLENAME].ToString().Trim();
                            if (aStr.Length > 0)
                                debtor.PriceCategory = aStr;
                        }
                        if (rCurrent[SALESAGENTTABLENAME] != System.DBNull.Value)
                        {
                            string aStr = rCurrent[SALESAGENTTABLENAME].ToString().Trim();
                            if (aStr.Length > 0)
                                debtor.SalesAgent = aStr;
                        }
                        if (rCurrent[TAXTYPETABLENAME] != System.DBNull.Value)
                        {
                            string aStr = rCurrent[TAXTYPETABLENAME].ToString().Trim();
                            if (aStr.Length > 0)
                                debtor.TaxType = aStr;
                        }
                        debtor.AgingOn = rCurrent["AgingOn"].ToString();
                        debtor.StatementType = rCurrent["StatementType"].ToString();
                        debtor.Attention = rCurrent["Attention"].ToString();
                        debtor.CurrencyCode = rCurrent["CurrencyCode"].ToString();
                        debtor.RegisterNo = rCurrent["RegisterNo"].ToString();
                        // The display term defaults to C.O.D. when the cell is empty or only
                        // whitespace; otherwise it is trimmed.
                        if (rCurrent[DISPLAYTERMTABLENAME] == System.DBNull.Value || rCurrent[DISPLAYTERMTABLENAME].ToString().Trim() == "")
                        {
                            debtor.DisplayTerm = "C.O.D.";
                        }
                        else
                        {
                            debtor.DisplayTerm = rCurrent[DISPLAYTERMTABLENAME].ToString().Trim();
                        }
                        debtor.ExemptNo = rCurrent["ExemptNo"].ToString();
                        debtor.ExpiryDate = rCurrent["ExpiryDate"];
                        debtor.Note = rCurrent["Note"].ToString();
                        // Numeric cells are converted by CYDETOR.Data.Convert.ToDecimal without a
                        // DBNull check in this branch, so blank cells depend on that helper.
                        debtor.OverdueLimit = CYDETOR.Data.Convert.ToDecimal(rCurrent["OverdueLimit"]);
                        debtor.CreditLimit = CYDETOR.Data.Convert.ToDecimal(rCurrent["CreditLimit"]);
                        debtor.DiscountPercent = CYDETOR.Data.Convert.ToDecimal(rCurrent["DiscountPercent"]);
                        debtor.GSTStatusVerifiedDate = rCurrent["GSTStatusVerifiedDate"];
                        debtor.InclusiveTax = CYDETOR.Data.Convert.TextToBoolean(rCurrent["InclusiveTax"]);
                        if (rCurrent["AccountGroup"] != System.DBNull.Value)
                        {
                            string aStr = rCurrent["AccountGroup"].ToString().Trim();
                            if (aStr.Length > 0)
                                debtor.AccountGroup = aStr;
                        }
                        // Flags are set only when the cell has a value; otherwise the new entity's
                        // default stays. InclusiveTax above is converted even when the cell is
                        // empty.
                        if (rCurrent["HasBonusPoint"] != System.DBNull.Value)
                        {
                            debtor.HasBonusPoint = CYDETOR.Data.Convert.TextToBoolean(rCurrent["HasBonusPoint"]);
                        }
                        if (rCurrent["IsActive"] != System.DBNull.Value)
                        {
                            debtor.IsActive = CYDETOR.Data.Convert.TextToBoolean(rCurrent["IsActive"]);
                        }
                        if (rCurrent["IsGroupCompany"] != System.DBNull.Value)
                        {
                            debtor.IsGroupCompany = CYDETOR.Data.Convert.TextToBoolean(rCurrent["IsGroupCompany"]);
                        }
                        // A contact is written only when a contact name is given and the entity
                        // has a contact table. A stored contact with the same name is reused, so
                        // its details are overwritten rather than duplicated. Otherwise a new row
                        // is keyed to the debtor code with LastUpdate set to 1.
                        if (rCurrent["Contact"] != System.DBNull.Value && rCurrent["Contact"].ToString().Trim().Length != 0 && debtor.ContactTable != null)
                        {
                            DataRow rContact;
                            DataRow[] rs = debtor.ContactTable.Select(string.Format("Name = '{0}'", StringHelper.ToSingleQuoteString(rCurrent["Contact"].ToString())));
                            if (rs.Length > 0)
                                rContact = rs[0];
                            else
                            {
                                rContact = debtor.ContactTable.NewRow();
                                rContact["Name"] = rCurrent["Contact"];
                                rContact["AccNo"] = rCurrent["DebtorCode"];
                                rContact["LastUpdate"] = 1;
                                debtor.ContactTable.Rows.Add(rContact);
                            }
                            rContact[DEPARTMENTTABLENAME] = rCurrent[DEPARTMENTTABLENAME];
                            rContact["Title"] = rCurrent["Title"];
                            rContact["MobilePhone"] = rCurrent["MobilePhone"];
                            rContact["DirectPhone"] = rCurrent["DirectPhone"];
                            rContact["DirectFax"] = rCurrent["DirectFax"];
                            // The contact's email comes from EmailAddressContact, which keeps it
                            // apart from the debtor's own EmailAddress column.
                            rContact["EmailAddress"] = rCurrent["EmailAddressContact"];
                            rContact["IMAddress"] = rCurrent["IMAddress"];
                            rContact.EndEdit();
                        }
                        if (rCurrent["TaxRegisterNo"] != System.DBNull.Value)
                        {
                            string aStr = rCurrent["TaxRegisterNo"].ToString().Trim();
                            if (aStr.Length > 0)
                                debtor.TaxRegisterNo = aStr;
                        }
                        if (rCurrent["SelfBilledApprovalNo"] != System.DBNull.Value)
                        {
                            string aStr = rCurrent["SelfBilledApprovalNo"].ToString().Trim();
                            if (aStr.Length > 0)
                                debtor.SelfBilledApprovalNo = aStr;
                        }
                        if (rCurrent["IsTaxRegistered"] != System.DBNull.Value)
                            debtor.IsTaxRegistered = CYDETOR.Data.Convert.TextToBoolean(rCurrent["IsTaxRegistered"]);

                        // UDF values are copied only where the cell is not DBNull. They are read
                        // from the UDF_-prefixed column and written under the bare UDF name.
                        for (int j = 0; j < myDebtorUDFTable.Count; j++)
                        {
                            Field field = myDebtorUDFTable[j];
                            if (rCurrent["UDF_" + field.Name] != System.DBNull.Value)
                                debtor.UDF[field.Name] = rCurrent["UDF_" + field.Name];
                        }
                        #endregion
                    }
                    else if (rCurrent["Status"].ToString() != Localizer.GetString(ImportExportStringId.Code_Error) && debtor != null)
                    {
                        #region Case Update
                        // Update branch: a field is overwritten only when its cell is neither
                        // DBNull nor blank, so empty cells keep the stored value. Example: a row
                        // with only CompanyName and Phone1 filled changes those two fields. It
                        // also changes InclusiveTax, which is always reassigned, and any flag
                        // whose cell is not DBNull.
                        if (rCurrent["DebtorControlAcc"] != System.DBNull.Value && rCurrent["DebtorControlAcc"].ToString().Trim() != "")
                        {
                            debtor.ControlAccount = rCurrent["DebtorControlAcc"].ToString();
                        }

                        if (rCurrent["CompanyName"] != System.DBNull.Value && rCurrent["CompanyName"].ToString().Trim() != "")
                        {
                            debtor.CompanyName = rCurrent["CompanyName"].ToString();
                        }
                        if (rCurrent["Desc2"] != System.DBNull.Value && rCurrent["Desc2"].ToString().Trim() != "")
                        {
                            debtor.Desc2 = rCurrent["Desc2"].ToString();
                        }
                        if (rCurrent["Address1"] != System.DBNull.Value && rCurrent["Address1"].ToString().Trim() != "")
                        {
                            debtor.Address1 = rCurrent["Address1"].ToString();
                        }
                        if (rCurrent["Address2"] != System.DBNull.Value && rCurrent["Address2"].ToString().Trim() != "")
                        {
                            debtor.Address2 = rCurrent["Address2"].ToString();
                        }
                        if (rCurrent["Address3"] != System.DBNull.Value && rCurrent["Address3"].ToString().Trim() != "")
                        {
                            debtor.Address3 = rCurrent["Address3"].ToString();
                        }
                        if (rCurrent["Address4"] != System.DBNull.Value && rCurrent["Address4"].ToString().Trim() != "")
                        {
                            debtor.Address4 = rCurrent["Address4"].ToString();
                        }
                        if (rCurrent["PostCode"] != System.DBNull.Value && rCurrent["PostCode"].ToString().Trim() != "")
                        {
                            debtor.PostCode = rCurrent["PostCode"].ToString();
                        }
                        if (rCurrent["DeliverAddr1"] != System.DBNull.Value && rCurrent["DeliverAddr1"].ToString().Trim() != "")
                        {
                            debtor.DeliverAddr1 = rCurrent["DeliverAddr1"].ToString();
                        }
                        if (rCurrent["DeliverAddr2"] != System.DBNull.Value && rCurrent["DeliverAddr2"].ToString().Trim() != "")
                        {
                            debtor.DeliverAddr2 = rCurrent["DeliverAddr2"].ToString();
                        }
                        if (rCurrent["DeliverAddr3"] != System.DBNull.Value && rCurrent["DeliverAddr3"].ToString().Trim() != "")
                        {
                            debtor.DeliverAddr3 = rCurrent["DeliverAddr3"].ToString();
                        }
                        if (rCurrent["DeliverAddr4"] != System.DBNull.Value && rCurrent["DeliverAddr4"].ToString().Trim() != "")
                        {
                            debtor.DeliverAddr4 = rCurrent["DeliverAddr4"].ToString();
                        }
                        if (rCurrent["DeliverPostCode"] != System.DBNull.Value && rCurrent["DeliverPostCode"].ToString().Trim() != "")
                        {
                            debtor.DeliverPostCode = rCurrent["DeliverPostCode"].ToString();
                        }

                        if (rCurrent["EmailAddress"] != System.DBNull.Value && rCurrent["EmailAddress"].ToString().Trim() != "")
                        {
                            debtor.EmailAddress = rCurrent["EmailAddress"].ToString();
                        }
                        if (rCurrent["NatureOfBusiness"] != System.DBNull.Value && rCurrent["NatureOfBusiness"].ToString().Trim() != "")
                        {
                            debtor.NatureOfBusiness = rCurrent["NatureOfBusiness"].ToString();
                        }
                        if (rCurrent["WebURL"] != System.DBNull.Value && rCurrent["WebURL"].ToString().Trim() != "")
                        {
                            debtor.WebURL = rCurrent["WebURL"].ToString();
                        }
                        if (rCurrent["Phone1"] != System.DBNull.Value && rCurrent["Phone1"].ToString().Trim() != "")
                        {
                            debtor.Phone1 = rCurrent["Phone1"].ToString();
                        }
                        if (rCurrent["Phone2"] != System.DBNull.Value && rCurrent["Phone2"].ToString().Trim() != "")
                        {
                            debtor.Phone2 = rCurrent["Phone2"].ToString();
                        }
                        if (rCurrent["Fax1"] != System.DBNull.Value && rCurrent["Fax1"].ToString().Trim() != "")
                        {
                            debtor.Fax1 = rCurrent["Fax1"].ToString();
                        }
                        if (rCurrent["Fax2"] != System.DBNull.Value && rCurrent["Fax2"].ToString().Trim() != "")
                        {
                            debtor.Fax2 = rCurrent["Fax2"].ToString();
                        }

                        // Lookup codes are trimmed before assignment here, as in the new branch.
                        if (rCurrent["AreaCode"] != System.DBNull.Value && rCurrent["AreaCode"].ToString().Trim() != "")
                        {
                            if (rCurrent["AreaCode"] == System.DBNull.Value)
                            {
                                debtor.AreaCode = null;
                            }
                            else
                            {
                                debtor.AreaCode = rCurrent["AreaCode"].ToString().Trim();
                            }
                        }
                        if (rCurrent[DEBTORTYPETABLENAME] != System.DBNull.Value && rCurrent[DEBTORTYPETABLENAME].ToString().Trim() != "")
                        {
                            if (rCurrent[DEBTORTYPETABLENAME] == System.DBNull.Value)
                            {
                                debtor.DebtorType = null;
                            }
                            else
                            {
                                debtor.DebtorType = rCurrent[DEBTORTYPETABLENAME].ToString().Trim();
                            }
                        }
                        if (rCurrent[PRICECATEGORYTABLENAME] != System.DBNull.Value && rCurrent[PRICECATEGORYTABLENAME].ToString().Trim() != "")
                        {
                            if (rCurrent[PRICECATEGORYTABLENAME] == System.DBNull.Value)
                            {
                                debtor.PriceCategory = null;
                            }
                            else
                            {
                                debtor.PriceCategory = rCurrent[PRICECATEGORYTABLENAME].ToString().Trim();
                            }
                        }
                        if (rCurrent[SALESAGENTTABLENAME] != System.DBNull.Value && rCurrent[SALESAGENTTABLENAME].ToString().Trim() != "")
                        {
                            if (rCurrent[SALESAGENTTABLENAME] == System.DBNull.Value)
                            {
                                debtor.SalesAgent = null;
                            }
                            else
                            {
                                debtor.SalesAgent = rCurrent[SALESAGENTTABLENAME].ToString().Trim();
                            }
                        }
                        if (rCurrent[TAXTYPETABLENAME] != System.DBNull.Value && rCurrent[TAXTYPETABLENAME].ToString().Trim() != "")
                        {
                            if (rCurrent[TAXTYPETABLENAME] == System.DBNull.Value)
                            {
                                debtor.TaxType = null;
                            }
                            else
                            {
                                debtor.TaxType = rCurrent[TAXTYPETABLENAME].ToString().Trim();
                            }
                        }
                        if (rCurrent["AgingOn"] != System.DBNull.Value && rCurrent["AgingOn"].ToString().Trim() != "")
                        {
                            debtor.AgingOn = rCurrent["AgingOn"].ToString();
                        }
                        if (rCurrent["StatementType"] != System.DBNull.Value && rCurrent["StatementType"].ToString().Trim() != "")
                        {
                            debtor.StatementType = rCurrent["StatementType"].ToString();
                        }
                        if (rCurrent["Attention"] != System.DBNull.Value && rCurrent["Attention"].ToString().Trim() != "")
                        {
                            debtor.Attention = rCurrent["Attention"].ToString();
                        }

                        if (rCurrent["CurrencyCode"] != System.DBNull.Value && rCurrent["CurrencyCode"].ToString().Trim() != "")
                        {
                            debtor.CurrencyCode = rCurrent["CurrencyCode"].ToString();
                        }
                        if (rCurrent["RegisterNo"] != System.DBNull.Value && rCurrent["RegisterNo"].ToString().Trim() != "")
                        {
                            debtor.RegisterNo = rCurrent["RegisterNo"].ToString();
                        }
                        if (rCurrent[DISPLAYTERMTABLENAME] != System.DBNull.Value && rCurrent[DISPLAYTERMTABLENAME].ToString().Trim() != "")
                        {
                            debtor.DisplayTerm = rCurrent[DISPLAYTERMTABLENAME].ToString();
                        }
                        if (rCurrent["ExemptNo"] != System.DBNull.Value && rCurrent["ExemptNo"].ToString().Trim() != "")
                        {
                            debtor.ExemptNo = rCurrent["ExemptNo"].ToString();
                        }
                        if (rCurrent["ExpiryDate"] != System.DBNull.Value && rCurrent["ExpiryDate"].ToString().Trim() != "")
                        {
                            debtor.ExpiryDate = rCurrent["ExpiryDate"];
                        }
                        if (rCurrent["GSTStatusVerifiedDate"] != System.DBNull.Value && rCurrent["GSTStatusVerifiedDate"].ToString().Trim() != "")
                        {
                            debtor.GSTStatusVerifiedDate = rCurrent["GSTStatusVerifiedDate"];
                        }
                        // Unlike the fields around it, InclusiveTax is reassigned in both branches
                        // whatever the cell holds.
                        debtor.InclusiveTax = CYDETOR.Data.Convert.TextToBoolean(rCurrent["InclusiveTax"]);

                        if (rCurrent["Note"] != System.DBNull.Value && rCurrent["Note"].ToString().Trim() != "")
                        {
                            debtor.Note = rCurrent["Note"].ToString();
                        }
                        if (rCurrent["OverdueLimit"] != System.DBNull.Value && rCurrent["OverdueLimit"].ToString().Trim() != "")
                        {
                            debtor.OverdueLimit = CYDETOR.Data.Convert.ToDecimal(rCurrent["OverdueLimit"]);
                        }
                        if (rCurrent["CreditLimit"] != System.DBNull.Value && rCurrent["CreditLimit"].ToString().Trim() != "")
                        {
                            debtor.CreditLimit = CYDETOR.Data.Convert.ToDecimal(rCurrent["CreditLimit"]);
                        }
                        if (rCurrent["DiscountPercent"] != System.DBNull.Value && rCurrent["DiscountPercent"].ToString().Trim() != "")
                        {
                            debtor.DiscountPercent = CYDETOR.Data.Convert.ToDecimal(rCurrent["DiscountPercent"]);
                        }
                        if (rCurrent["AccountGroup"] != System.DBNull.Value && rCurrent["AccountGroup"].ToString().Trim() != "")
                        {
                            if (rCurrent["AccountGroup"] == System.DBNull.Value)
                            {
                                debtor.AccountGroup = null;
                            }
                            else
                            {
                                debtor.AccountGroup = rCurrent["AccountGroup"].ToString().Trim();
                            }
                        }
                        // Flags are set whenever the cell is not DBNull, so a cell that converts
                        // to false overwrites a stored true.
                        if (rCurrent["HasBonusPoint"] != System.DBNull.Value)
                        {
                            debtor.HasBonusPoint = CYDETOR.Data.Convert.TextToBoolean(rCurrent["HasBonusPoint"]);
                        }
                        if (rCurrent["IsActive"] != System.DBNull.Value)
                        {
                            debtor.IsActive = CYDETOR.Data.Convert.TextToBoolean(rCurrent["IsActive"]);
                        }
                        if (rCurrent["IsGroupCompany"] != System.DBNull.Value)
                        {
                            debtor.IsGroupCompany = CYDETOR.Data.Convert.TextToBoolean(rCurrent["IsGroupCompany"]);
                        }
                        // Unlike the new branch, an update that gives a contact name deletes every
                        // existing contact row and adds one row built from this sheet row, so the
                        // debtor keeps only that contact.
                        if (rCurrent["Contact"] != System.DBNull.Value && rCurrent["Contact"].ToString().Trim().Length > 0 && debtor.ContactTable != null)
                        {
                            foreach (DataRow rd in debtor.ContactTable.Rows)
                                rd.Delete();
                            DataRow rContact = debtor.ContactTable.NewRow();
                            rContact["Name"] = rCurrent["Contact"];
                            rContact["AccNo"] = rCurrent["DebtorCode"];
                            rContact["LastUpdate"] = 1;
                            rContact[DEPARTMENTTABLENAME] = rCurrent[DEPARTMENTTABLENAME];
                            rContact["Title"] = rCurrent["Title"];
                            rContact["MobilePhone"] = rCurrent["MobilePhone"];
                            rContact["DirectPhone"] = rCurrent["DirectPhone"];
                            rContact["DirectFax"] = rCurrent["DirectFax"];
                            rContact["EmailAddress"] = rCurrent["EmailAddressContact"];
                            rContact["IMAddress"] = rCurrent["IMAddress"];
                            debtor.ContactTable.Rows.Add(rContact);
                        }
                        if (rCurrent["TaxRegisterNo"] != System.DBNull.Value && rCurrent["TaxRegisterNo"].ToString().Trim() != "")
                        {
                            debtor.TaxRegisterNo = rCurrent["TaxRegisterNo"].ToString();
                        }
                        if (rCurrent["SelfBilledApprovalNo"] != System.DBNull.Value && rCurrent["SelfBilledApprovalNo"].ToString().Trim() != "")
                            debtor.SelfBilledApprovalNo = rCurrent["SelfBilledApprovalNo"].ToString();
                        if (rCurrent["IsTaxRegistered"] != System.DBNull.Value)
                            debtor.IsTaxRegistered = CYDETOR.Data.Convert.TextToBoolean(rCurrent["IsTaxRegistered"]);

                        // Same UDF copy as the new branch: a DBNull cell leaves the stored UDF
                        // value alone.
                        for (int j = 0; j < myDebtorUDFTable.Count; j++)
                        {
                            Field field = myDebtorUDFTable[j];
                            if (rCurrent["UDF_" + field.Name] != System.DBNull.Value)
                                debtor.UDF[field.Name] = rCurrent["UDF_" + field.Name];
                        }
                        #endregion
                    }
                    else
                    {
                        continue;
                    }
                    // Saved under the current login user id. An exception here skips the two lines
                    // below, so IsImported stays unset and the message goes to StatusDesc.
                    debtorDA.SaveDebtor(debtor, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);
					rCurrent["IsImported"] = true;
					// isSuccess stays true once any row is saved, even if later rows fail.
					isSuccess = true;
				}
				catch (AppException ae)
				{
					// AppException and other exceptions are handled the same way: the message is
					// stored and the loop moves on to the next row.
					rCurrent["StatusDesc"] = ae.Message;
				}
				catch (Exception ex)
				{
					rCurrent["StatusDesc"] = ex.Message;
				}
			}
			// Called once, after every row has been attempted, on the master table whose
			// IsImported flags were set above.
			CleanSuccessedRow(ImportDebtorTable);
			return isSuccess;
		}

		/// <summary>
		/// Returns null here; CreateInternalTable passes the result to SetFieldsLength.
		/// </summary>
		protected virtual DataSet LoadTableScheme()
		{
			return null;
		}

		/// <summary>
		/// Does nothing here. Process calls it before building the master table, and UpdateDataSet
		/// needs DebtorCodeTable to be filled and keyed.
		/// </summary>
		protected virtual void LoadDebtorCodeTable()
		{

		}

		/// <summary>
		/// Returns null here; UpdateDataSet calls it once per row and passes the result to
		/// CheckMasterColumns.
		/// </summary>
		protected virtual DataTable LoadDebtorControlAcc()
		{
			return null;
		}
	}
}
