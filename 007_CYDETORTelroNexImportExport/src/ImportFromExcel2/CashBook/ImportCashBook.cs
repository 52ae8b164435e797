/*
 * Imports cash book documents (payment vouchers and official receipts) from a flat import table
 * into the ledger. Create builds the SQL-specific instance, loads the master and detail UDF
 * definitions and builds the import columns. Process loads the existing cash book data and passes
 * the rows to the base import. SplitTable groups consecutive rows into documents and fills master,
 * detail and payment detail tables linked by DocKey, validating each master row through
 * UpdateDataSet as it is added. Save then either edits the stored cash book whose DocNo matches or
 * adds a new one, copies the lines across, saves it and clears imported rows.
 */
using System;
using System.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.CashBook
{
    /// <summary>
    /// Import base class
    /// </summary>
	public class ImportCashBook: ImportMasterDetail
	{

		#region CashBook Datatable Names
		/// <summary>
		/// Keys into myDBCashBookDataSet. CashBookTable and CashBookDetailTable look tables up by
		/// these names, so the data set must contain tables with exactly these names.
		/// </summary>
		protected const string CASHBOOKTABLENAME = "CashBook";
		protected const string CASHBOOKDETAILTABLENAME = "CashBookDetail";
		protected const string CASHBOOKPAYMENTDETAILTABLENAME = "CashBookPaymentDetail";
		#endregion
		
		#region Instance variables
		/// <summary>
		/// Existing cash book data. SplitTable clones the schemas of its CashBook and
		/// CashBookDetail tables, and UpdateDataSet and Save search its CashBook table by DocNo, so
		/// it must be loaded before any of these run.
		/// </summary>
		protected DataSet myDBCashBookDataSet;		
		#endregion
		
		#region Public Property
        /// <summary>
        /// Master rows built by SplitTable, one per document, holding the validation Status and
        /// StatusDesc.
        /// </summary>
        public DataTable ImportCashBookMasterTable
		{
			get
			{
				return myMasterTable;
			}
		}
		
		/// <summary>
		/// Detail lines built by SplitTable; each carries the DocKey of its document and a Dtlkey
		/// from the shared counter.
		/// </summary>
		public DataTable ImportCashBookDetailTable
		{
			get
			{
				return myDetailTable;
			}
		}
		
		/// <summary>
		/// Payment lines built during SplitTable; Save selects them by DocKey for each master row.
		/// </summary>
		public DataTable ImportPaymentDetailTable
		{
			get
			{
				return myPaymentDetailTable;
			}
		}
		
		/// <summary>
		/// Existing cash book headers. A DocNo found here makes UpdateDataSet treat the row as an
		/// edit and makes Save call Edit instead of AddNew.
		/// </summary>
		public DataTable CashBookTable
		{
			get
			{
				return myDBCashBookDataSet.Tables[CASHBOOKTABLENAME];
			}
		}
		
		/// <summary>
		/// Existing cash book detail rows; SplitTable uses only their schema, through Clone.
		/// </summary>
		public DataTable CashBookDetailTable
		{
			get
			{
				return myDBCashBookDataSet.Tables[CASHBOOKDETAILTABLENAME];
			}
		}
		#endregion
		
		#region UDF
		/// <summary>
		/// UDF definitions for the header ("CB") and for the lines ("CBDTL"). Save reads their
		/// values from import columns named "UDF_" plus the UDF name.
		/// </summary>
		CYDETOR.TelroNex.UDF.UDFTable myCashBookUDFTable;
		CYDETOR.TelroNex.UDF.UDFTable myCashBookDTLUDFTable;
		#endregion
		
		/// <summary>
		/// Factory and the only way to get an instance, because the constructor is internal. Only
		/// DBServerType.SQL is handled; any other server type goes to the setting's
		/// ThrowServerTypeNotSupportedException and no instance is built.
		/// </summary>
		public static ImportCashBook Create(CYDETOR.Data.DBSetting dbSetting)
		{
			ImportCashBook retValue = null;
			if(dbSetting.ServerType == CYDETOR.Data.DBServerType.SQL)
				retValue = new ImportCashBookSQL();
			else
				dbSetting.ThrowServerTypeNotSupportedException();
			
			// These assignments must come before CreateInternalTable, which reads both UDF tables,
			// and before InitializeData.
			retValue.myDBSetting = dbSetting;
			retValue.myFieldMustHave = new string[]{"DOCNO"};
			retValue.myCashBookUDFTable = new TelroNex.UDF.UDFTable("CB", dbSetting);
			retValue.myCashBookDTLUDFTable = new TelroNex.UDF.UDFTable("CBDTL", dbSetting);
			
			// Builds myImportTable from myFields plus UDF fields, so it has to follow the UDF
			// table setup above.
			retValue.CreateInternalTable();
			retValue.InitializeData();
			
			return retValue;						
		}
		
		/// <summary>
		/// Declares every import column in order: header fields, then detail line fields, then
		/// payment fields, then the RowNo/Successed/Status/StatusDesc bookkeeping columns. Almost
		/// all allow null and default to null; the exceptions are Cancelled and IsRCHQ, which
		/// default to false, and ToAccountRate and ToBankRate, which default to 1.
		/// InsertIntoDetailTable depends on that default of 1 to recognise an untouched line.
		/// </summary>
		internal ImportCashBook(): base()
		{			
			ColumnField[] fields = new ColumnField[]{
					new StringField("DocNo", true, null, ""),
					new DateTimeField("DocDate", true, null, ""),
					new DateTimeField("TaxDate", true, null, ""),
					new StringField("DocType", true, null, ""),					
					new StringField("DocNo2", true, null, ""),
					new StringField("DealWith", true, null, ""),
					new StringField("Description", true, null, ""),
					new StringField("CurrencyCode", true, null, ""),					
					new DecimalField("CurrencyRate", true, null, ""),
					new DecimalField("ToTaxCurrencyRate", true, null, ""),
					new BoolField("InclusiveTax", true, null, ""),
					new StringField("Note", true, null, ""),
					new Int64Field("DocKey", true, null, ""),
				    new BoolField("Cancelled", true, false, ""),

                    new StringField("AccNo", true, null, ""),
                    new DecimalField("ToAccountRate", true, (decimal)1, ""),
                    new StringField("ProjNo", true, null, ""),
                    new StringField("DeptNo", true, null, ""),
                    new StringField(TAXTYPETABLENAME, true, null, ""),
                    new StringField("DetailDescription", true, null, ""),
                    new StringField("FurtherDescription", true, null, ""),
                    new StringField(SALESAGENTTABLENAME, true, null, ""),
                    new StringField("TaxBRNo", true, null, ""),
                    new StringField("TaxRegisterNo", true, null, ""),
                    new StringField("TaxBName", true, null, ""),
                    new StringField("TaxRefNo", true, null, ""),
                    new DateTimeField("TaxBillDate", true, null, ""),
                    new StringField("TaxPermitNo", true, null, ""),
                    new StringField("TaxExportCountry", true, null, ""),
                    new DecimalField("Amount", true, null, ""),
                    new DecimalField("TaxableAmt", true, null, ""),
                    new DecimalField("TaxAdjustment", true, null, ""),
                    new DecimalField("Tax", true, null, ""),
                    new DecimalField("RCHQAmount", true, null, ""),

                    new StringField(PAYMENTMETHODTABLENAME, true, null, ""),
                    new StringField("ChequeNo", true, null, ""),
                    new DecimalField("PaymentAmt", true, null, ""),
                    new DecimalField("BankCharge", true, null, ""),
                    new DecimalField("ToBankRate", true, (decimal)1, ""),
                    new StringField("BankChargeTaxType", true, null, ""),
                    new StringField("BankChargeTaxRefNo", true, null, ""),
                    new StringField("BankChargeProjNo", true, null, ""),
                    new StringField("BankChargeDeptNo", true, null, ""),
                    new StringField("PaymentBy", true, null, ""),
                    new Int32Field("FloatDay", true, null, ""),
                    new BoolField("IsRCHQ", true, false, ""),
                    new DateTimeField("RCHQDate", true, null, ""),
                    new Int32Field("RowNo", true, null, ""),
					new BoolField("Successed", true, null, ""),
					new StringField("Status", true, null, ""),
					new StringField("StatusDesc", true, null, "")
				};
			
			// The declared fields come first in myFields; the UDF fields are added only later, in
			// CreateInternalTable.
			myFields.AddRange(fields);
		}
		
		/// <summary>
		/// Create Internal Table
		/// </summary>
		private void CreateInternalTable()
		{			
			// Master UDFs get the "UDF_" prefix and detail UDFs "UDF_DETAIL_". This runs before
			// the loop below, which builds the table columns from myFields.
			AddUDFFields(myCashBookUDFTable, "UDF_");
			AddUDFFields(myCashBookDTLUDFTable, "UDF_DETAIL_");
				
			// Returns null in this class; only an override supplies real column lengths for
			// SetFieldsLength.
			DataSet schemeDataSet = LoadTableScheme();

            // Each ColumnField becomes one column with its type, nullability and default. String
            // columns are additionally sized from the loaded scheme.
            myImportTable = new DataTable();
            foreach (ColumnField field in myFields)
            {
                myImportTable.Columns.Add(AddColumn(field.Name, field.Type, field.AllowNull, field.DefaultValue));
                
                if (field.Type == typeof(string))
                    SetFieldsLength(schemeDataSet, field);
            }
		}

		#region ProcessCashBook
		/// <summary>
		/// Include loop all the row and row data both is the same document
		/// </summary>
		protected override bool Process()
		{			
			//Load CashBook
			LoadCashBookRelatedTables();

			//Insert to a CashBook info table
			InsertIntoDataSet(null, null, "CB");

			// Success simply means the import table has at least one row after InsertIntoDataSet;
			// validation errors are recorded per row instead of being returned here.
			if (myImportTable.Rows.Count > 0)
				return true;
			else
				return false;			
		}
		
		/// <summary>
		/// Order matters: the cash book tables are loaded first, then the foreign key tables. Both
		/// are empty hooks in this class.
		/// </summary>
		private void LoadCashBookRelatedTables()
		{

			LoadCashBookTable();
			
		    LoadFKTable();
		}
		
		/// <summary>
		/// Builds master and detail tables from the stored cash book schemas with null constraints
		/// removed, so partial import rows can be added. Each import row starts a new document when
		/// any header field differs from the last header seen; otherwise it joins the current
		/// document. One counter, index, supplies DocKeys, Dtlkeys and payment keys. Example: rows
		/// A and B share header CB1 and row C has header CB2. A gets DocKey 0, detail 1, payment 2.
		/// B gets DocKey 0, detail 3, payment 4. C gets DocKey 5, detail 6, payment 7.
		/// </summary>
		protected override void SplitTable()
		{
			//Create CashBook Table
			myMasterTable = CashBookTable.Clone();

			//For DataSet, in master table, clean all the DBNull related column
			myMasterTable = RemoveDBNullConstrains(myMasterTable);

			//Add extra info column to the the cloned master table
			AddInfoColumnToMasterTable();

			//Create detail table
			myDetailTable = CashBookDetailTable.Clone();
			
			//For DataSet, in detail table, clean all the DBNull related column
			myDetailTable = RemoveDBNullConstrains(myDetailTable);

            // Create Payment Detail Table
            CreatePaymentDetailTable();

			// Key of the current document, taken from index when its first row is seen.
			long lastDocKey = 0;			
			// Header values of the current document, compared against each row to decide whether a
			// new document starts.
			string drLastDocNo = "";
			DateTime drLastDate = DateTime.Now;
			DateTime drLastTaxDate = DateTime.Now;
			string drLastDocType = "";			
			string drLastDealWith = "";
			string drLastDescription = "";
			string drLastCurrencyCode = "";			
			string drLastNote = "";			
			// InclusiveTax is kept and compared as text, not as a boolean.
			string drLastInclusiveTax = "";	
			// Shared counter; it grows by 3 on a row that starts a document and by 2 on any other
			// row, so no key repeats within one run.
			int index = 0;

            foreach (DataRow dr in myImportTable.Rows)
            {
				// A fully blank header row belongs to the previous document. This applies only
				// once a document with a non-empty DocNo has been seen; before that, blank rows
				// fall through to the comparison below.
				if (CheckBlank(dr) && drLastDocNo.Length > 0)
				{
					// DocKey is written onto the import row before the detail inserts below, which
					// receive this same row.
					dr["DocKey"] = lastDocKey;
				}
				else if (dr["DocNo"].ToString() != drLastDocNo ||
					Convert.ToDateTime(dr["DocDate"]) != drLastDate||
					Convert.ToDateTime(dr["TaxDate"]) != drLastTaxDate||					
					dr["DocType"].ToString() != drLastDocType ||
					dr["DealWith"].ToString() != drLastDealWith ||
					dr["Description"].ToString() != drLastDescription ||
					dr["CurrencyCode"].ToString() != drLastCurrencyCode ||					
					dr["Note"].ToString() != drLastNote || 
					dr["InclusiveTax"].ToString() != drLastInclusiveTax)
				{
					//Last doc key = current row
					lastDocKey = index++;

					//Current DocumentKey
					dr["DocKey"] = lastDocKey;

					//Last DocNo = current row
					drLastDocNo = dr["DocNo"].ToString();
					dr["DocNo2"].ToString();

					//Last DocDate = current row
					drLastDate = Convert.ToDateTime(dr["DocDate"]);

					//Last TaxDate = current row
					drLastTaxDate = Convert.ToDateTime(dr["TaxDate"]);

					//Last DocType = current row
					drLastDocType = dr["DocType"].ToString();

					//Last DealWith= current row
					drLastDealWith = dr["DealWith"].ToString();

					//Last Description = current row
					drLastDescription = dr["Description"].ToString();

					//Last CurrencyCode = current row
					drLastCurrencyCode = dr["CurrencyCode"].ToString();

					//Last Note = current row
					drLastNote = dr["Note"].ToString();

					//Last Inclusive Tax = current row
					drLastInclusiveTax =  dr["InclusiveTax"].ToString();

					// Add row into master table
					InsertIntoMasterTable(dr);
				}
				else
				{
					//Current document key
					dr["DocKey"] = lastDocKey;
				}
												
				//Add detail table
				InsertIntoDetailTable(dr, index++);
                // Every import row is offered to both line tables with its own key.
                // InsertIntoDetailTable skips rows whose detail fields are all empty.
                InsertIntoPaymentDetailTable(dr, index++);
            }
				
		}
		
		/// <summary>
		/// Check Blank return value (T is blank, F is not blank)
		/// </summary>
		/// <param name="rCurrent">Current Data Row</param>
		private bool CheckBlank(DataRow rCurrent)
		{
			//Compare to check Blank row
			if (rCurrent["DocNo"].ToString().Length == 0 && rCurrent["DocNo2"].ToString().Length == 0)
			{
				// A DocDate equal to today's date counts as blank, the same as a null DocDate.
				if (rCurrent["DocDate"] ==  System.DBNull.Value || 
					Convert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today)
				{
					if (rCurrent["TaxDate"] == System.DBNull.Value
						&& rCurrent["DocType"].ToString().Length == 0 &&
						rCurrent["DealWith"].ToString().Length == 0 &&
						rCurrent["Description"].ToString().Length == 0 &&
						rCurrent["CurrencyCode"].ToString().Length == 0 &&						
						rCurrent["Note"].ToString().Length == 0)
					{
						return true;
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Insert into MasterTable
		/// </summary>
		/// <param name="rCurrent">Current data row</param>		
		private void InsertIntoMasterTable(DataRow rCurrent)
		{			
			//Compare to check Blank row
			if (rCurrent["DocNo"].ToString().Length == 0 && rCurrent["DocNo2"].ToString().Length == 0)
			{
				if (rCurrent["DocDate"] ==  System.DBNull.Value
					|| Convert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today)
				{
					if (rCurrent["TaxDate"] == System.DBNull.Value
						&& rCurrent["DocType"].ToString().Length == 0 &&
						rCurrent["DealWith"].ToString().Length == 0 &&
						rCurrent["Description"].ToString().Length == 0 &&
						rCurrent["CurrencyCode"].ToString().Length == 0 &&						
						rCurrent["Note"].ToString().Length == 0 &&
						rCurrent["InclusiveTax"].ToString().Length == 0)
					{
						return;
					}
				}
			}
			
			//Create a new row
			DataRow rNew = myMasterTable.NewRow();
				
			//Loop to cater for all the UDF fields and non UDF Field
			string[] excludeField = new string[] {"DocKey", 
													 "DocNo", 
													 "DocNo2", 
													 "DocDate", 
													 "TaxDate",
													 "DocType", 
													 "DealWith", 
													 "Description", 
													 "CurrencyCode", 
													 "CurrencyRate",
													 "ToTaxCurrencyRate",	
													 "InclusiveTax",
													 "Note",													 
													 "Cancelled",
						                             "RowNo"};			
			
			// Copies values from the import row into the new master row in the master table's
			// types and lengths; the exclusion list is passed along to this call.
			AssignCorrectDataTypeAndColumnLength(rCurrent,rNew, myMasterTable, excludeField);
			
			//Assign correct user login id
			System.DateTime now = System.DateTime.Now;
			// Creation and modification share one timestamp, and both user IDs come from the
			// current login of this database setting.
			rNew["LastModified"] = now;
			rNew["LastModifiedUserID"] = (CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting)).LoginUserID;
			rNew["CreatedTimeStamp"] = now;
			rNew["CreatedUserID"] = (CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting)).LoginUserID;

			// Copies header UDF values with the default prefix; the detail call passes
			// "UDF_DETAIL_" instead.
			SetUDFField(myCashBookUDFTable, rCurrent, rNew);
			
			// Validates the row before it is added. An empty statusDesc means no prior error, so
			// validation starts as passing. The row is added whatever the outcome; Save skips rows
			// whose Status is the Error code.
			UpdateDataSet(rNew, null, "");

			//Add the information to the master table
			myMasterTable.Rows.Add(rNew);


		}
		
		///<summary>
		///Insert into Detail Table Information
		///</summary>
		///<param name="rCurrent">current data row</param>
		///<param name="dtlkey">detail key in the import table</param>		
		private void InsertIntoDetailTable(DataRow rCurrent, long dtlkey)
		{
		
			if (rCurrent["AccNo"].ToString().Length == 0 &&
				Convert.ToDecimal(rCurrent["ToAccountRate"]) == 1 &&
				rCurrent["ProjNo"].ToString().Length == 0 &&
				rCurrent["DeptNo"].ToString().Length == 0 &&
				rCurrent[TAXTYPETABLENAME].ToString().Length == 0 &&
				rCurrent["DetailDescription"].ToString().Length == 0 &&
				rCurrent["FurtherDescription"].ToString().Length == 0 &&
				rCurrent[SALESAGENTTABLENAME].ToString().Length == 0 &&
				Convert.ToDecimal(rCurrent["Amount"]) == 0 &&
				Convert.ToDecimal(rCurrent["TaxableAmt"]) == 0 &&
                Convert.ToDecimal(rCurrent["RCHQAmount"]) == 0)
			{
				return;
			}
        

			//Create a new row
			DataRow rNew = myDetailTable.NewRow();

			// Dtlkey comes from SplitTable's shared counter, so it is unique across all documents
			// in this import.
			rNew["Dtlkey"] = dtlkey;
		    
			string[] excludeField = new string[] {"DocKey",
													 "AccNo", 
													 "ToAccountRate", 
													 "DetailDescription", 
													 "ProjNo", 
													 "DeptNo", 
													 TAXTYPETABLENAME, 
													 "TaxPermitNo",												 
													 "FurtherDescription", 
													 SALESAGENTTABLENAME,													 
													 "TaxBRNo",
													 "TaxRegisterNo",
													 "TaxBName",
													 "TaxRefNo",													 
													 "TaxBillDate",
													 "TaxPermitNo",
													 "TaxExportCountry",
													 "Amount",
													 "TaxableAmt",
													 "TaxAdjustment",
			                                         "Tax",
			                                         "RCHQAmount"
													};			
			
			// Copies the import values into the detail row with the detail table's types and
			// lengths; the list above is passed to this call as its exclusion set.
			AssignCorrectDataTypeAndColumnLength(rCurrent,rNew, myDetailTable, excludeField);
			
			// Detail UDF values are matched on the "UDF_DETAIL_" prefix used when the columns were
			// created.
			SetUDFField(myCashBookDTLUDFTable, rCurrent, rNew, "UDF_DETAIL_");
			
			//Add the information to the master table
			myDetailTable.Rows.Add(rNew);
		}
		
		/// <summary>
		/// Update dataset
		/// </summary>
		/// <param name="rCurrent">master information row</param>
		/// <param name="rDetail">detail information row</param>
		/// <param name="statusDesc">status info</param>
		public override void UpdateDataSet(DataRow rCurrent, DataRow rDetail, string statusDesc)
		{					
			// ret is true until some check fails; a non-empty incoming statusDesc fails the row
			// from the start.
			bool ret = true;
			bool isNewDocument = false;
	   
			if(statusDesc.Length > 0)
			{
				ret = false;
			}
			
			// Overwrites any earlier StatusDesc, so the messages written by later checks are the
			// only ones recorded.
			rCurrent["StatusDesc"] = statusDesc;

			//Check duplicate in the DOCNO column, document must not exit in the database			
			if ((rCurrent["DocNo"].ToString().Trim().Trim().Length == 0) ||
				(CashBookTable.Select("DocNo ='" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'").Length <= 0))
			{
				//New document, or a blank number that the new-document checks report
				isNewDocument = true;
			}

			// DocNo, DocType and CurrencyCode are checked as a new document for the "CB" type.
			if (isNewDocument)
			{
				//Check the columns of a new document
				string[] uniqueColumn = new string[]{"DocNo", "DocType", "CurrencyCode"};
				CheckNewDocument(uniqueColumn, rCurrent, ref ret, false, false, false, "CB");
			}

            CheckMasterColumns(new string[] { "CurrencyCode", "CurrencyRate" }, rCurrent, ref ret, "CB", null);

			// When called from InsertIntoMasterTable, rDetail is null, so every detail check in
			// this method is skipped.
			if (rDetail != null)
			{
				string[] exculdeCheckColumn = {"AccNo", "ToAccountRate", "DocDate", "ProjNo", "DeptNo", 
												  TAXTYPETABLENAME, SALESAGENTTABLENAME};
				CheckDetailColumns(exculdeCheckColumn, rCurrent, rDetail, ref ret);
			}

			//Required fields for a new document
			if (isNewDocument)
			{
				// Required fields only for a new document; an edit may leave them blank and keep
				// the stored values.
				string[] mustHaveColumn = {"DocNo", "DocDate", "DocType","CurrencyCode"};
				CheckRequiredColumn(mustHaveColumn, rCurrent, ref ret);

				if (rDetail != null)
				{
					string[] mustHaveDetailColumn = { PAYMENTMETHODTABLENAME, "AccNo", "Amount" };
					CheckRequiredDetailColumn(mustHaveDetailColumn, rCurrent, rDetail, ref ret);
				}
			}
						
			//Check String length
			string[] importCheckColumn = {"DOCNO",
											"DOCNO2",
											"DOCTYPE",
											"DEALWITH",
											"DESCRIPTION",
											"CURRENCYCODE",
											"INCLUSIVETAX"
											};
			// Column names here are upper-case; the length checks receive them in this form.
			CheckMasterStringLength(importCheckColumn, rCurrent, ref ret);

			if (rDetail != null)
			{
				//Check string length 
				string[] importCheckDetailColumn = {"ACCNO",
													   "DETAILDESCRIPTION",
													   "PROJNO",
													   "DEPTNO",
													   "TAXTYPE",											   
													   "TAXBRNO",
													   "TAXREGISTERNO",
													   "TAXBNAME",
													   "TAXREFNO",
													   "TAXPERMITNO",
													   "TAXEXPORTCOUNTRY"
													   };
				CheckDetailStringLength(importCheckDetailColumn, rCurrent, rDetail, ref ret);
			}
			
			//Check duplicate in the issue table
			CheckDuplicateOption(CashBookTable, rCurrent, ref ret);

			// Runs only when every earlier check passed.
			if (ret)
			{
				//Check if DOCNO exists in the import table ( bypasss <<NEW>>)
				DataRow[] rows = myMasterTable.Select("DocNo <> '<<NEW>>' and  DocNo = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "' and " +
					          "status = 'NEW'");
				
				rCurrent.BeginEdit();					
				// The error is raised only when the current row's Status is not already the
				// localized New code.
				if (rows.Length > 0  && (rCurrent["Status"].ToString() != CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_New)))
				{
					rCurrent["Status"] = CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_Error);
					rCurrent["StatusDesc"] = string.Concat(rCurrent["StatusDesc"], 
								CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_DuplicateDocNoInImportList), System.Environment.NewLine);

					ret = false;
				}

				rCurrent.EndEdit();
			}

			//All UDF Field check
			CheckUDFRequiredField(myCashBookUDFTable, rCurrent, ref ret);
			// Detail UDF requirements are checked against rDetail, which is null when called for a
			// master row.
			CheckUDFDetailRequiredField(myCashBookDTLUDFTable, rCurrent, rDetail, ref ret);

			// Writes the final Status from ret; isNewDocument tells UpdateStatus whether the row
			// is a new document or an edit.
			UpdateStatus(rCurrent, ret, isNewDocument);
			
		}
		#endregion
		
		#region Save
		
		/// <summary>
		/// Writes each master row that is not in error to the ledger. Each document is handled in
		/// its own try block, so one failure records a message in that row's StatusDesc and the
		/// loop moves on to the next row. Returns true if at least one document saved.
		/// </summary>
		protected override bool Save()
		{	
			bool retValue = false;
			// Commits pending changes on the import table before any documents are written.
			myImportTable.AcceptChanges();
										
			// One command object serves every document in this save.
			CYDETOR.TelroNex.GL.CashBook.CashBookCommand command = CYDETOR.TelroNex.GL.CashBook.CashBookCommand.Create(myDBSetting);
			CYDETOR.TelroNex.GL.CashBook.CashBook cb = null;
			
			// set bypass tax trans severity check only if defined to allow bypass
			command.AllowByPassTaxTransSeverity = AllowByPassTaxTransSeverity;			
			
			//Check each master row
			foreach(DataRow rMaster in myMasterTable.Rows)
			{
				try
				{
					// Rows that failed validation are skipped; their Status and StatusDesc stay as
					// they are.
					if (rMaster["Status"].ToString() == CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_Error))
					{
						continue;
					}
						
					//Try to Edit, if not found create new
					try
					{
						//Get Current Client KeyID
						DataRow[] rowMatched = CashBookTable.Select("DocNo ='" + 
							CYDETOR.Misc.StringHelper.ToSingleQuoteString(rMaster["DocNo"].ToString().Trim()) + "'");
						
						// An existing DocNo is opened through Edit using that record's DocKey. A
						// failed lookup or any exception while opening leaves cb null, which makes
						// the code add the row as a new document.
						if (rowMatched.Length > 0)
						{							
							cb = command.Edit(CYDETOR.Data.Convert.ToInt64(rowMatched[0]["DocKey"]));
						}
						else
						{
							cb = null;
						}
					}
					catch (CYDETOR.Application.AppException)
					{
						cb = null;
					}
					catch (Exception)
					{
						cb = null;
					}
						
					// New document: DocType "PV" creates a payment voucher, and any other value,
					// including blank, creates an OR. Net total calculation stays off while fields
					// and lines are filled in and is switched back on at the end.
					if (cb == null)
					{
						//Create New
						if (rMaster["DocType"].ToString() == "PV")
							cb = command.AddNew(CYDETOR.TelroNex.GL.CashBook.CashBookType.PV);
						else
							cb = command.AddNew(CYDETOR.TelroNex.GL.CashBook.CashBookType.OR);

						cb.DisableCalcNetTotal();
						// Generate Document No if DocNo is <<NEW>>
						if (rMaster["DocNo"].ToString().ToUpperInvariant().Trim() == "<<NEW>>")
						{
							// The number is taken from the first payment line's method when the
							// document format follows the payment method and that method is
							// non-empty. Otherwise it falls back to the PV or OR numbering below.
							bool docNoGenerated = false;
							string docType = rMaster["DocType"].ToString();
							bool isPayment = docType == "PV";

							// Document number format may follow the payment method
                            if (cb.IsDocNoFormatFollowPaymentMethod)
                            {
                                // find the 1st paymentmethod in PaymentDetail
                                DataRow[] rPayDetails = myPaymentDetailTable.Select("DocKey = '" + rMaster["DocKey"].ToString() + "'");
                                if (rPayDetails.Length > 0)
                                {
                                    string paymentMethod = rPayDetails[0][PAYMENTMETHODTABLENAME].ToString();
                                    if (paymentMethod.Length > 0)
                                    {
                                        string generatedDocNo = CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting).IncreaseNextNumber(paymentMethod, isPayment, Convert.ToDateTime(rMaster["DocDate"]));
                                        // The generated number is written back to the master row
                                        // and then copied into cb.DocNo below.
                                        rMaster["DocNo"] = generatedDocNo;
                                        docNoGenerated = true;
                                    }
                                }
                            }
							if (!docNoGenerated)
							{
								if (docType == "PV")
								{
									string generatedDocNo = CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting).IncreaseNextNumber("PV", "", Convert.ToDateTime(rMaster["DocDate"]));
									rMaster["DocNo"] = generatedDocNo;
								}
								else
								{
									string generatedDocNo = CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting).IncreaseNextNumber("OR", "", Convert.ToDateTime(rMaster["DocDate"]));
									rMaster["DocNo"] = generatedDocNo;
								}
							}
						}

                        // New document: every header field is copied as is, blank values included.
                        // TaxDate goes through ToDBDateTime rather than ToDateTime.
                        cb.DocNo = rMaster["DocNo"].ToString();
                        cb.DocNo2 = rMaster["DocNo2"].ToString();
                        cb.DocDate = Convert.ToDateTime(rMaster["DocDate"]);
                        cb.TaxDate = Convert.ToDBDateTime(rMaster["TaxDate"]);

                        cb.DealWith = rMaster["DealWith"].ToString();
                        cb.Description = rMaster["Description"].ToString();
                        cb.CurrencyCode = rMaster["CurrencyCode"].ToString();
                        cb.CurrencyRate = Convert.ToDecimal(rMaster["CurrencyRate"]);
                        cb.ToTaxCurrencyRate = Convert.ToDecimal(rMaster["ToTaxCurrencyRate"]);
                        cb.Note = rMaster["Note"].ToString();
                        cb.InclusiveTax = CYDETOR.Data.Convert.TextToBoolean(rMaster["InclusiveTax"]);

                        // Copies each payment line. Blank bank charge tax type, tax reference,
                        // project and department become DBNull instead of empty text.
                        foreach (DataRow rPayment in myPaymentDetailTable.Select("DocKey = '" + rMaster["DocKey"].ToString() + "'"))
                        {
                            CYDETOR.TelroNex.GL.CashBook.CashBookPaymentDetail paymentdetail = cb.AddPaymentDetail();

                            paymentdetail.PaymentMethod = rPayment[PAYMENTMETHODTABLENAME].ToString();
                            paymentdetail.ChequeNo = rPayment["ChequeNo"].ToString();
                            paymentdetail.PaymentAmount = Convert.ToDecimal(rPayment["PaymentAmt"]);
                            paymentdetail.BankCharge = Convert.ToDecimal(rPayment["BankCharge"]);

                            if (rPayment["BankChargeTaxType"].ToString().Trim().Length == 0)
                                paymentdetail.BankChargeTaxType = DBNull.Value;
                            else
                                paymentdetail.BankChargeTaxType = rPayment["BankChargeTaxType"].ToString();

                            if (rPayment["BankChargeTaxRefNo"].ToString().Trim().Length == 0)
                                paymentdetail.BankChargeTaxRefNo = DBNull.Value;
                            else
                                paymentdetail.BankChargeTaxRefNo = rPayment["BankChargeTaxRefNo"].ToString();

                            if (rPayment["BankChargeProjNo"].ToString().Trim().Length == 0)
                                paymentdetail.BankChargeProjNo = DBNull.Value;
                            else
                                paymentdetail.BankChargeProjNo = rPayment["BankChargeProjNo"].ToString();

                            if (rPayment["BankChargeDeptNo"].ToString().Trim().Length == 0)
                                paymentdetail.BankChargeDeptNo = DBNull.Value;
                            else
                                paymentdetail.BankChargeDeptNo = rPayment["BankChargeDeptNo"].ToString();

                            paymentdetail.ToBankRate = Convert.ToDecimal(rPayment["ToBankRate"]);
                            paymentdetail.PaymentBy = rPayment["PaymentBy"].ToString();
                            // FloatDay is narrowed to a 16-bit integer.
                            paymentdetail.FloatDay = Convert.ToInt16(rPayment["FloatDay"]);

                            // Skip returned cheque handling when IsRCHQ is blank
                            if (rPayment["IsRCHQ"] != System.DBNull.Value)
                            {
                                // Only the text "T" marks a returned cheque, and RCHQDate is then
                                // converted from its string form. Any other non-null value clears
                                // the flag, and a null IsRCHQ leaves the line's default untouched.
                                if (rPayment["IsRCHQ"].ToString() == "T")
                                {
                                    paymentdetail.IsReturnedCheque = true;
                                    paymentdetail.ReturnedChequeDate = Convert.ToDateTime(rPayment["RCHQDate"].ToString());
                                }
                                else
                                    paymentdetail.IsReturnedCheque = false;
                            }
                        }

                        // Copies each detail line of this document. Blank optional codes become
                        // DBNull.
                        foreach (DataRow rDetail in myDetailTable.Select("DocKey = '" + rMaster["DocKey"].ToString() + "'"))
                        {
                            CYDETOR.TelroNex.GL.CashBook.CashBookDetail detail = cb.AddDetail();

                            detail.AccNo = rDetail["AccNo"].ToString();
                            detail.ToAccountRate = Convert.ToDecimal(rDetail["ToAccountRate"]);

                            if (rDetail["DeptNo"].ToString().Trim().Length == 0)
                                detail.DeptNo = DBNull.Value;
                            else
                                detail.DeptNo = rDetail["DeptNo"].ToString();

                            if (rDetail["ProjNo"].ToString().Trim().Length == 0)
                                detail.ProjNo = DBNull.Value;
                            else
                                detail.ProjNo = rDetail["ProjNo"].ToString();

                            if (rDetail[TAXTYPETABLENAME].ToString().Trim().Length == 0)
                                detail.TaxType = DBNull.Value;
                            else
                                detail.TaxType = rDetail[TAXTYPETABLENAME].ToString();

                            detail.Description = rDetail["DetailDescription"].ToString();
                            detail.FurtherDescription = rDetail["FurtherDescription"].ToString();

                            if (rDetail[SALESAGENTTABLENAME].ToString().Trim().Length == 0)
                                detail.Row[SALESAGENTTABLENAME] = null;
                            else
                                detail.Row[SALESAGENTTABLENAME] = rDetail[SALESAGENTTABLENAME].ToString();

                            if (rDetail["TaxBRNo"].ToString().Trim().Length == 0)
                                detail.TaxBRNo = DBNull.Value;
                            else
                                detail.TaxBRNo = rDetail["TaxBRNo"].ToString();

                            if (rDetail["TaxRegisterNo"].ToString().Trim().Length == 0)
                                detail.TaxRegisterNo = DBNull.Value;
                            else
                                detail.TaxRegisterNo = rDetail["TaxRegisterNo"].ToString();

                            if (rDetail["TaxBName"].ToString().Trim().Length == 0)
                                detail.TaxBName = DBNull.Value;
                            else
                                detail.TaxBName = rDetail["TaxBName"].ToString();

                            if (rDetail["TaxRefNo"].ToString().Trim().Length == 0)
                                detail.TaxRefNo = DBNull.Value;
                            else
                                detail.TaxRefNo = rDetail["TaxRefNo"].ToString();

                            detail.TaxBillDate = Convert.ToDBDateTime(rDetail["TaxBillDate"]);

                            if (rDetail["TaxPermitNo"].ToString().Trim().Length == 0)
                                detail.TaxPermitNo = DBNull.Value;
                            else
                                detail.TaxPermitNo = rDetail["TaxPermitNo"].ToString();

                            if (rDetail["TaxExportCountry"].ToString().Trim().Length == 0)
                                detail.TaxExportCountry = DBNull.Value;
                            else
                                detail.TaxExportCountry = rDetail["TaxExportCountry"].ToString();

                            // Amount, TaxableAmt, Tax, TaxAdjustment and RCHQAmount are assigned
                            // only when present, so null values keep the line's own defaults.
                            if (!rDetail.IsNull("Amount"))
                            {
                                detail.Amount = Convert.ToDecimal(rDetail["Amount"]);
                            }

                            if (!rDetail.IsNull("TaxableAmt"))
                            {
                                detail.TaxableAmount = Convert.ToDecimal(rDetail["TaxableAmt"]);
                            }

                            if (!rDetail.IsNull("Tax"))
                                detail.Tax = Convert.ToDecimal(rDetail["Tax"]);

                            if (!rDetail.IsNull("TaxAdjustment"))
                                detail.TaxAdjustment = Convert.ToDecimal(rDetail["TaxAdjustment"]);

                            if (!rDetail.IsNull("RCHQAmount"))
                                detail.RCHQAmount = Convert.ToDecimal(rDetail["RCHQAmount"]);

                            //UDF fields
                            for (int i = 0; i < myCashBookDTLUDFTable.Count; i++)
                            {
                                // Only non-null UDF values are assigned, read from columns named
                                // "UDF_" plus the UDF name.
                                if (rDetail["UDF_" + myCashBookDTLUDFTable[i].Name] != DBNull.Value)
                                    detail.UDF[myCashBookDTLUDFTable[i].Name] = rDetail["UDF_" + myCashBookDTLUDFTable[i].Name];
                            }
                        }

                        //UDF fields
                        for (int i = 0; i < myCashBookUDFTable.Count; i++)
                        {
                            if (rMaster["UDF_" + myCashBookUDFTable[i].Name] != DBNull.Value)
                                cb.UDF[myCashBookUDFTable[i].Name] = rMaster["UDF_" + myCashBookUDFTable[i].Name];
                        }

                        // Net total calculation is switched back on only after all lines and UDFs
                        // are in place.
                        cb.EnableCalcNetTotal();
                    }
                    else
                    {
                        // Editing: header fields are overwritten only when the import gives a
                        // non-blank value, so empty cells keep what is stored. DocDate and TaxDate
                        // need only be non-null. The two rates must also be non-zero.
                        cb.DisableCalcNetTotal();

                        //Edit Master row which cb is not null
                        if (rMaster["DocNo2"] != DBNull.Value && rMaster["DocNo2"].ToString().Trim() != "")
                        {
                            //has value
                            cb.DocNo2 = rMaster["DocNo2"].ToString();
                        }

                        if (rMaster["DocDate"] != DBNull.Value)
                        {
                            //has value
                            cb.DocDate = Convert.ToDateTime(rMaster["DocDate"]);
                        }

                        if (rMaster["TaxDate"] != DBNull.Value)
                        {
                            cb.TaxDate = Convert.ToDBDateTime(rMaster["TaxDate"]);
                        }

                        if (rMaster["DealWith"] != DBNull.Value && rMaster["DealWith"].ToString().Trim() != "")
                        {
                            //has value
                            cb.DealWith = rMaster["DealWith"].ToString();
                        }

                        if (rMaster["Description"] != DBNull.Value && rMaster["Description"].ToString().Trim() != ""){
                            //has value
                            cb.Description = rMaster["Description"].ToString();
                        }

                        if (rMaster["CurrencyCode"] != DBNull.Value && rMaster["CurrencyCode"].ToString().Trim() != "")
                        {
                            //has value
                            cb.CurrencyCode = rMaster["CurrencyCode"].ToString();
                        }

		                if (Convert.ToDecimal(rMaster["CurrencyRate"]) != 0 && rMaster["CurrencyRate"] != DBNull.Value && rMaster["CurrencyRate"].ToString().Trim() != "")
		                {
                            //has value
			                cb.CurrencyRate = Convert.ToDecimal(rMaster["CurrencyRate"]);
		                }

                        // Check Blank Or DBNull, Otherwise Will Import Error
                        if (Convert.ToDecimal(rMaster["ToTaxCurrencyRate"]) != 0 && rMaster["ToTaxCurrencyRate"] != System.DBNull.Value && rMaster["ToTaxCurrencyRate"].ToString().Trim() != "")
                        {
                            //has value
                            cb.ToTaxCurrencyRate = Convert.ToDecimal(rMaster["ToTaxCurrencyRate"].ToString());
                         }

                        if (rMaster["Note"] != DBNull.Value && rMaster["Note"].ToString().Trim() != "")
                        {
                            //has value
                            cb.Note = rMaster["Note"].ToString();
                        }

                        // InclusiveTax is always overwritten, even when the import cell is empty.
                        cb.InclusiveTax = CYDETOR.Data.Convert.TextToBoolean(rMaster["InclusiveTax"]);
                        
                        //Replace the previous details and payment details with the imported ones
                        cb.ClearDetails();  // important
                        cb.ClearPaymentDetails(); // important

                        //Add Payment Import Detail Line - Start
                        foreach (DataRow rPayment in myPaymentDetailTable.Select("DocKey = '" + rMaster["DocKey"].ToString() + "'"))
                        {
                            // Payment line mapping, the same as for a new document.
                            CYDETOR.TelroNex.GL.CashBook.CashBookPaymentDetail paymentdetail = cb.AddPaymentDetail();

                            paymentdetail.PaymentMethod = rPayment[PAYMENTMETHODTABLENAME].ToString();
                            paymentdetail.ChequeNo = rPayment["ChequeNo"].ToString();
                            paymentdetail.PaymentAmount = Convert.ToDecimal(rPayment["PaymentAmt"]);
                            paymentdetail.BankCharge = Convert.ToDecimal(rPayment["BankCharge"]);

                            if (rPayment["BankChargeTaxType"].ToString().Trim().Length == 0)
                                paymentdetail.BankChargeTaxType = DBNull.Value;
                            else
                                paymentdetail.BankChargeTaxType = rPayment["BankChargeTaxType"].ToString();

                            if (rPayment["BankChargeTaxRefNo"].ToString().Trim().Length == 0)
                                paymentdetail.BankChargeTaxRefNo = DBNull.Value;
                            else
                                paymentdetail.BankChargeTaxRefNo = rPayment["BankChargeTaxRefNo"].ToString();

                            if (rPayment["BankChargeProjNo"].ToString().Trim().Length == 0)
                                paymentdetail.BankChargeProjNo = DBNull.Value;
                            else
                                paymentdetail.BankChargeProjNo = rPayment["BankChargeProjNo"].ToString();

                            if (rPayment["BankChargeDeptNo"].ToString().Trim().Length == 0)
                                paymentdetail.BankChargeDeptNo = DBNull.Value;
                            else
                                paymentdetail.BankChargeDeptNo = rPayment["BankChargeDeptNo"].ToString();

                            paymentdetail.ToBankRate = Convert.ToDecimal(rPayment["ToBankRate"]);
                            paymentdetail.PaymentBy = rPayment["PaymentBy"].ToString();
                            // FloatDay is narrowed to a 16-bit integer, as in the new-document
                            // path.
                            paymentdetail.FloatDay = Convert.ToInt16(rPayment["FloatDay"]);

                            // Skip returned cheque handling when IsRCHQ is blank
                            if (rPayment["IsRCHQ"] != System.DBNull.Value)
                            {
                                // Only "T" marks a returned cheque, as in the new-document path.
                                if (rPayment["IsRCHQ"].ToString() == "T")
                                {
                                    paymentdetail.IsReturnedCheque = true;
                                    paymentdetail.ReturnedChequeDate = Convert.ToDateTime(rPayment["RCHQDate"].ToString());
                                }
                                else
                                    paymentdetail.IsReturnedCheque = false;
                            }
                        }
                        // Add Payment Import Detail Line - End

                        //Add Import Detail Line - Start
                        foreach (DataRow rDetail in myDetailTable.Select("DocKey = '" + rMaster["DocKey"].ToString() + "'"))
                        {
                            // Detail line mapping, the same as for a new document, except that
                            // SalesAgent is set through its property.
                            CYDETOR.TelroNex.GL.CashBook.CashBookDetail detail = cb.AddDetail();

                            detail.AccNo = rDetail["AccNo"].ToString();
                            detail.ToAccountRate = Convert.ToDecimal(rDetail["ToAccountRate"]);

                            if (rDetail["DeptNo"].ToString().Trim().Length == 0)
                                detail.DeptNo = DBNull.Value;
                            else
                                detail.DeptNo = rDetail["DeptNo"].ToString();

                            if (rDetail["ProjNo"].ToString().Trim().Length == 0)
                                detail.ProjNo = DBNull.Value;
                            else
                                detail.ProjNo = rDetail["ProjNo"].ToString();

                            if (rDetail[TAXTYPETABLENAME].ToString().Trim().Length == 0)
                                detail.TaxType = DBNull.Value;
                            else
                                detail.TaxType = rDetail[TAXTYPETABLENAME].ToString();

                            detail.Description = rDetail["DetailDescription"].ToString();
                            detail.FurtherDescription = rDetail["FurtherDescription"].ToString();

                            if (rDetail[SALESAGENTTABLENAME].ToString().Trim().Length == 0)
                                detail.SalesAgent = DBNull.Value;
                            else
                                detail.SalesAgent = rDetail[SALESAGENTTABLENAME].ToString();

                            if (rDetail["TaxBRNo"].ToString().Trim().Length == 0)
                                detail.TaxBRNo = DBNull.Value;
                            else
                                detail.TaxBRNo = rDetail["TaxBRNo"].ToString();

                            if (rDetail["TaxRegisterNo"].ToString().Trim().Length == 0)
                                detail.TaxRegisterNo = DBNull.Value;
                            else
                                detail.TaxRegisterNo = rDetail["TaxRegisterNo"].ToString();

                            if (rDetail["TaxBName"].ToString().Trim().Length == 0)
                                detail.TaxBName = DBNull.Value;
                            else
                                detail.TaxBName = rDetail["TaxBName"].ToString();

                            if (rDetail["TaxRefNo"].ToString().Trim().Length == 0)
                                detail.TaxRefNo = DBNull.Value;
                            else
                                detail.TaxRefNo = rDetail["TaxRefNo"].ToString();

                            detail.TaxBillDate = Convert.ToDBDateTime(rDetail["TaxBillDate"]);

                            if (rDetail["TaxPermitNo"].ToString().Trim().Length == 0)
                                detail.TaxPermitNo = DBNull.Value;
                            else
                                detail.TaxPermitNo = rDetail["TaxPermitNo"].ToString();

                            if (rDetail["TaxExportCountry"].ToString().Trim().Length == 0)
                                detail.TaxExportCountry = DBNull.Value;
                            else
                                detail.TaxExportCountry = rDetail["TaxExportCountry"].ToString();

                            // As for new documents, null amounts are not assigned and the line
                            // keeps its own values.
                            if (!rDetail.IsNull("Amount"))
                            {
                                detail.Amount = Convert.ToDecimal(rDetail["Amount"]);
                            }

                            if (!rDetail.IsNull("TaxableAmt"))
                            {
                                detail.TaxableAmount = Convert.ToDecimal(rDetail["TaxableAmt"]);
                            }

                            if (!rDetail.IsNull("Tax"))
                                detail.Tax = Convert.ToDecimal(rDetail["Tax"]);

                            if (!rDetail.IsNull("TaxAdjustment"))
                            {
                                detail.TaxAdjustment = Convert.ToDecimal(rDetail["TaxAdjustment"]);
                            }

                            if (!rDetail.IsNull("RCHQAmount"))
                                detail.RCHQAmount = Convert.ToDecimal(rDetail["RCHQAmount"]);

                            //UDF fields
                            for (int i = 0; i < myCashBookDTLUDFTable.Count; i++)
                            {
                                // Detail UDF values are read from columns named "UDF_" plus the
                                // UDF name, as in the new-document path.
                                if (rDetail["UDF_" + myCashBookDTLUDFTable[i].Name] != DBNull.Value)
                                    detail.UDF[myCashBookDTLUDFTable[i].Name] = rDetail["UDF_" + myCashBookDTLUDFTable[i].Name];
                            }
                        }
                        //Add Import Detail - End

                        //UDF fields
                        for (int i = 0; i < myCashBookUDFTable.Count; i++)
                        {
                            // Master UDFs are overwritten only where the import gives a value.
                            if (rMaster["UDF_" + myCashBookUDFTable[i].Name] != DBNull.Value)
                                cb.UDF[myCashBookUDFTable[i].Name] = rMaster["UDF_" + myCashBookUDFTable[i].Name];
                        }

                        // Net total calculation is switched back on only after the lines are
                        // rebuilt.
                        cb.EnableCalcNetTotal();
                    }
					
					//Save
                    cb.Save(CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);
					// Set on the first successful save and never reset, so one success is enough
					// for Save to return true.
					retValue = true;
					
					//Mark as successfully imported
					rMaster["IsImported"] = true;
				}
				catch (CYDETOR.Application.AppException ex)
				{
					// Both exception kinds record their message in StatusDesc, and the loop
					// continues with the next master row.
					rMaster["StatusDesc"] = ex.Message;					
				}
				catch (Exception ex)
				{
					rMaster["StatusDesc"] = ex.Message;
				}
			}
			
			// Runs after every master row has been attempted; removal is driven by the IsImported
			// flags set above.
			ClearRowThatImported(myMasterTable, myDetailTable);

			return retValue;
		}
		#endregion
		
		#region TableField
		/// <summary>
		/// Load Table Scheme , guienotconfigurable is always false
		/// </summary>
		/// <returns></returns>
		protected virtual DataSet LoadTableScheme()
		{
			// Returns null here, so SetFieldsLength gets no scheme unless an override supplies
			// one.
			return null;
		}

		/// <summary>
		/// Empty hook that loads myDBCashBookDataSet; called by LoadCashBookRelatedTables before
		/// LoadFKTable.
		/// </summary>
		protected virtual void LoadCashBookTable()
		{
		}
		
		/// <summary>
		/// Empty hook for foreign key data, called second by LoadCashBookRelatedTables.
		/// </summary>
		protected virtual void LoadFKTable()
		{
		}
		#endregion
	}
	
}
