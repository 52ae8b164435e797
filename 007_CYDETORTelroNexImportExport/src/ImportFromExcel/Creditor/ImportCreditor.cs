/*
 * Loads creditor records from tab-delimited text, whose first row holds the column headers, into
 * an in-memory staging table. It then checks each row against the creditors already in the
 * database and against the lookup tables, and saves the rows that pass through the creditor
 * data-access layer. Create builds the instance, loads the UDF definitions and builds the staging
 * table. ImportFromTabDelimitedText fills that table, calls the loader hooks and runs
 * UpdateDataSet on every row; SaveDataSet re-checks rows edited since then, writes each non-error
 * row as a new or updated creditor, and removes the rows it saved. A lookup value that is missing
 * is either created through overridable hooks or confirmed through dialogs, and an "Always" answer
 * is kept in instance fields for later rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.Localization;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex.ARAP.Creditor;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.UDF;

using CYDETOR.TelroNex.ImportExport.ImportFromExcel2;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.Creditor
{
	/// <summary>
	/// Holds the state of one import session: the staging table, the loaded creditor and lookup
	/// data sets, the auto-create choices made during the session, and the header positions of the
	/// last parsed text. The constructor is internal, so callers get instances from Create.
	/// </summary>
	public class ImportCreditor
	{
		/// <summary>
		/// These table names also serve as staging column names for PurchaseAgent, CreditorType,
		/// PriceCategory and TaxType. An expression such as r[PURCHASEAGENTTABLENAME] therefore
		/// reads the staging cell, while PurchaseAgentTable uses the same string as a key into
		/// myFKDataSet.
		/// </summary>
		protected const string CREDITORTABLENAME = "Creditor";
		protected const string PURCHASEAGENTTABLENAME = "PurchaseAgent";
		protected const string AREATABLENAME = "Area";
		protected const string CREDITORTYPETABLENAME = "CreditorType";
		protected const string TERMSTABLENAME = "Terms";
		protected const string CURRENCYTABLENAME = "Currency";
		protected const string PRICECATEGORYTABLENAME = "PriceCategory";
		protected const string TAXTYPETABLENAME = "TaxType";
		protected const string GLMASTTABLENAME = "GLMast";
        /// <summary>
        /// This key is used only through PostingAccountGroupTable. UpdateDataSet checks
        /// AccountGroup values against that table and never creates missing groups.
        /// </summary>
        protected const string POSTINGACCOUNTGROUPTABLENAME = "PostingAccountGroup";

		// Fields...
		protected CYDETOR.Data.DBSetting myDBSetting;
		/// <summary>
		/// This is the staging table. It holds one row per data line of the text, plus the system
		/// columns RowNo, Successed, Status, StatusDesc and IsImported. CreateCreditorTable builds
		/// it, and the ImportCreditorTable setter can replace it.
		/// </summary>
		private DataTable myImportCreditorTable;
		/// <summary>
		/// This data set must contain a "Creditor" table with a primary key on creditor code.
		/// UpdateDataSet calls Rows.Find and Rows.Contains on it, and both need a key. The table is
		/// refreshed through LoadCreditorCodeTable after each import and after each save.
		/// </summary>
		protected DataSet myDBCreditorDataSet;
		/// <summary>
		/// This data set holds the lookup tables named by the constants above. Every Rows.Contains
		/// call on them in UpdateDataSet needs a primary key on the looked-up code.
		/// </summary>
		protected DataSet myFKDataSet;

		/// <summary>
		/// These are the UDF definitions for the Creditor table. They must be loaded before
		/// CreateCreditorTable runs, because that method adds one UDF_ column for each field. The
		/// import also uses them to map YesNo values, and the validation uses them to check size
		/// and required flags.
		/// </summary>
		private CYDETOR.TelroNex.UDF.UDFTable myCreditorUDFTable;

		/// <summary>
		/// These are the header names from the first text row, upper-cased and trimmed. The
		/// position of a name in this array equals the column position in the source text, and
		/// every col*Index field is an index into this array.
		/// </summary>
		private string[] myTextCols;

		/// <summary>
		/// When one of these flags is true, a missing lookup value is created without asking. A Yes
		/// on the confirmation dialog sets the flag to the dialog's IsAlways value. Answering Yes
		/// with "Always" therefore stops the prompts for that kind of value for the rest of the
		/// session.
		/// </summary>
		private bool autoCreateCreditorCode;
		private bool autoCreatePurchaseAgent;
		private bool autoCreateArea;
		private bool autoCreateCreditorType;
		private bool autoCreateDisplayTerm;
		private bool autoCreateCurrencyCode;
		private bool autoCreatePriceCategory;
		private bool autoCreateTaxType;
		/// <summary>
		/// This control account is used for new creditors whose CreditorControlAcc cell is blank.
		/// It is also passed to GetNextCreditorCode whenever the row does not carry a control
		/// account found in the control-account table.
		/// </summary>
		private string creditorControlType;
		/// <summary>
		/// Each isFixed/fixed pair remembers an answer from a missing-column dialog in
		/// UpdateDataSet. Once the isFixed flag is true, the dialog is skipped and the fixed value
		/// is written into every later new row.
		/// </summary>
		private bool isFixedCurrencyCode;
		private string fixedCurrencyCode;
		private bool isFixedDisplayTerm;
		private string fixedDisplayTerm;
		private bool isFixedAgingOn;
		private string fixedAgingOn;
		private bool isFixedStatementType;
		private string fixedStatementType;

		/// <summary>
		/// Each field holds the position of a header in myTextCols, or -1 when the text had no such
		/// header. TextColumnIndex sets them. A value of -1 makes CheckStringLength and
		/// CheckRequiredColumn skip that column. For CurrencyCode, DisplayTerm, AgingOn and
		/// StatementType, -1 also brings up a dialog asking for a value for each new creditor.
		/// </summary>
		private int colDesc2Index;
		private int colRegisterNoIndex;
		private int colAddress1Index;
		private int colAddress2Index;
		private int colAddress3Index;
		private int colAddress4Index;
		private int colPostCodeIndex;
		private int colAttentionIndex;
		private int colPhone1Index;
		private int colPhone2Index;
		private int colFax1Index;
		private int colFax2Index;
		private int colAreaCodeIndex;
		private int colPurchaseAgentIndex;
		private int colCreditorTypeIndex;
		private int colNatureOfBusinessIndex;
		private int colWebURLIndex;
		private int colEmailAddressIndex;
		private int colDisplayTermIndex;
		private int colCreditLimitIndex;
		private int colAgingOnIndex;
		private int colStatementTypeIndex;
		private int colCurrencyCodeIndex;
		private int colNoteIndex;
		/// <summary>
		/// UpdateDataSet sets this to true whenever a row's code is not found in CreditorTable. In
		/// this class it is only ever set to true.
		/// </summary>
		private bool hasNewCreditor;

		private int colExemptNoIndex;
		private int colExpiryDateIndex;
		private int colPriceCategoryIndex;
		private int colTaxTypeIndex;
		private int colGSTStatusVerifiedDateIndex;
		private int colInclusiveTaxIndex;
		private int colDiscountPercentIndex;
		private int colDetailDiscountIndex;
		private int colOverdueLimitIndex;
		private int colHasBonusPointIndex;
		private int colIsActiveIndex;
		private int colIsGroupCompanyIndex;
		private int colBankBuyRateIndex;
		private int colBankSellRateIndex;
		private int colStatusIndex;

		/// <summary>
		/// These positions cover the single contact that each import row can carry. SaveDataSet
		/// writes those cells into the creditor's contact table.
		/// </summary>
		private int colContactIndex;
		private int colDepartmentIndex;
		private int colTitleIndex;
		private int colMobilePhoneIndex;
		private int colDirectPhoneIndex;
		private int colDirectFaxIndex;
		private int colEmailAddressContactIndex;
		private int colIMAddressIndex;
		private int colAccountGroupIndex;
		private int colTaxRegisterNoIndex;
		private int colSelfBilledApprovalNoIndex;
		private int colCreditorControlAccIndex;
		
		/// <summary>
		/// This value is cast to DateTimeUtils.DateFormat when the EXPIRYDATE and
		/// GSTSTATUSVERIFIEDDATE cells are parsed. The caller sets it before calling
		/// ImportFromTabDelimitedText.
		/// </summary>
		public int DateTimeOption;

		/// <summary>
		/// This holds one line for each header that matches no staging column. It is reset at the
		/// start of every import, and such headers do not stop the import.
		/// </summary>
		private string myError;

		// Properties...
        public int ColDesc2Index { get { return colDesc2Index; } }
        public int ColRegisterNoIndex { get { return colRegisterNoIndex; } }
        public int ColAddress1Index { get { return colAddress1Index; } }
        public int ColAddress2Index { get { return colAddress2Index; } }
        public int ColAddress3Index { get { return colAddress3Index; } }
        public int ColAddress4Index { get { return colAddress4Index; } }
        public int ColPostCodeIndex { get { return colPostCodeIndex; } }
        public int ColAttentionIndex { get { return colAttentionIndex; } }
        public int ColPhone1Index { get { return colPhone1Index; } }
        public int ColPhone2Index { get { return colPhone2Index; } }
        public int ColFax1Index { get { return colFax1Index; } }
        public int ColFax2Index { get { return colFax2Index; } }
        public int ColAreaCodeIndex { get { return colAreaCodeIndex; } }
        public int ColPurchaseAgentIndex { get { return colPurchaseAgentIndex; } }
        public int ColCreditorTypeIndex { get { return colCreditorTypeIndex; } }
        public int ColNatureOfBusinessIndex { get { return colNatureOfBusinessIndex; } }
        public int ColWebURLIndex { get { return colWebURLIndex; } }
        public int ColEmailAddressIndex { get { return colEmailAddressIndex; } }
        public int ColDisplayTermIndex { get { return colDisplayTermIndex; } }
        public int ColCreditLimitIndex { get { return colCreditLimitIndex; } }
        public int ColAgingOnIndex { get { return colAgingOnIndex; } }
        public int ColStatementTypeIndex { get { return colStatementTypeIndex; } }
        public int ColCurrencyCodeIndex { get { return colCurrencyCodeIndex; } }
        public int ColNoteIndex { get { return colNoteIndex; } }
        /// <summary>
        /// This tells the caller whether at least one validated row will be inserted as a new
        /// creditor rather than update an existing one.
        /// </summary>
        public bool HasNewCreditor { get { return hasNewCreditor; } }

        /// <summary>
        /// These getters expose the header positions from the most recent import. Each is -1 when
        /// that header was absent, and the values mean nothing before the first import has run.
        /// </summary>
        public int ColExemptNoIndex { get { return colExemptNoIndex; } }
        public int ColExpiryDateIndex { get { return colExpiryDateIndex; } }
        public int ColPriceCategoryIndex { get { return colPriceCategoryIndex; } }
        public int ColTaxTypeIndex { get { return colTaxTypeIndex; } }
        public int ColGSTStatusVerifiedDateIndex { get { return colGSTStatusVerifiedDateIndex; } }
        public int ColInclusiveTaxIndex { get { return colInclusiveTaxIndex; } }
        public int ColDiscountPercentIndex { get { return colDiscountPercentIndex; } }
        public int ColDetailDiscountIndex { get { return colDetailDiscountIndex; } }
        public int ColOverdueLimitIndex { get { return colOverdueLimitIndex; } }
        public int ColHasBonusPointIndex { get { return colHasBonusPointIndex; } }
        public int ColIsActiveIndex { get { return colIsActiveIndex; } }
        public int ColIsGroupCompanyIndex { get { return colIsGroupCompanyIndex; } }
        public int ColBankBuyRateIndex { get { return colBankBuyRateIndex; } }
        public int ColBankSellRateIndex { get { return colBankSellRateIndex; } }
        public int ColStatusIndex { get { return colStatusIndex; } }

        public int ColContactIndex { get { return colContactIndex; } }
        public int ColDepartmentIndex { get { return colDepartmentIndex; } }
        public int ColTitleIndex { get { return colTitleIndex; } }
        public int ColMobilePhoneIndex { get { return colMobilePhoneIndex; } }
        public int ColDirectPhoneIndex { get { return colDirectPhoneIndex; } }
        public int ColDirectFaxIndex { get { return colDirectFaxIndex; } }
        public int ColEmailAddressContactIndex { get { return colEmailAddressContactIndex; } }
        public int ColIMAddressIndex { get { return colIMAddressIndex; } }
        public int ColAccountGroupIndex { get { return colAccountGroupIndex; } }
        public int ColTaxRegisterNoIndex { get { return colTaxRegisterNoIndex; } }
        public int ColSelfBilledApprovalNoIndex { get { return colSelfBilledApprovalNoIndex; } }
        public int ColCreditorControlAccIndex { get { return colCreditorControlAccIndex; } }
        
		/// <summary>
		/// Replacing the table makes later imports and saves work on the new one. It must carry the
		/// staging column names, because every method here reads cells by those names.
		/// </summary>
		public DataTable ImportCreditorTable
		{
            get { return myImportCreditorTable; }
			set { myImportCreditorTable = value; }
		}

		/// <summary>
		/// This is null until a loader has placed a "Creditor" table into DBCreditorDataSet,
		/// because the table-collection indexer returns null for a name it does not hold.
		/// </summary>
		public DataTable CreditorTable
		{
            get { return myDBCreditorDataSet.Tables[CREDITORTABLENAME]; }
		}

		/// <summary>
		/// PurchaseAgent codes are checked against this table. Its rows come from LoadFKTable, and
		/// new codes are added through AutoCreate.
		/// </summary>
		public DataTable PurchaseAgentTable
		{
			get { return myFKDataSet.Tables[PURCHASEAGENTTABLENAME]; }
		}

		/// <summary>
		/// Area codes are checked against this table after trimming. New codes are added through
		/// AutoCreateWithoutIsActive.
		/// </summary>
		public DataTable AreaTable
		{
			get { return myFKDataSet.Tables[AREATABLENAME]; }
		}

		public DataTable CreditorTypeTable
		{
			get { return myFKDataSet.Tables[CREDITORTYPETABLENAME]; }
		}

		public DataTable TermsTable
		{
			get { return myFKDataSet.Tables[TERMSTABLENAME]; }
		}

		public DataTable CurrencyTable
		{
			get { return myFKDataSet.Tables[CURRENCYTABLENAME]; }
		}

		public DataTable PriceCategoryTable
		{
			get { return myFKDataSet.Tables[PRICECATEGORYTABLENAME]; }
		}

		/// <summary>
		/// TaxType codes are checked against this table. Creating one asks for a tax account and
		/// rate through a dialog first.
		/// </summary>
		public DataTable TaxTypeTable
		{
			get { return myFKDataSet.Tables[TAXTYPETABLENAME]; }
		}

		/// <summary>
		/// UpdateDataSet uses this table to reject a code that is not yet a creditor but already
		/// exists in the general ledger master.
		/// </summary>
		public DataTable GLMastTable
		{
			get { return myFKDataSet.Tables[GLMASTTABLENAME]; }
		}

        public DataTable PostingAccountGroupTable
        {
            get { return myFKDataSet.Tables[POSTINGACCOUNTGROUPTABLENAME]; }
        }

		public DataSet DBCreditorDataSet
		{
            get { return myDBCreditorDataSet; }
			set { myDBCreditorDataSet = value; }
		}

		/// <summary>
		/// The setter replaces the header array. The col*Index fields are recomputed only by
		/// TextColumnIndex during an import, so a new array can leave them pointing at other
		/// headers until the next import.
		/// </summary>
		public string[] TextCols
		{
			get { return myTextCols; }
			set { myTextCols = value; }
		}

		public bool AutoCreateCreditorCode
		{
			get { return autoCreateCreditorCode; }
			set { autoCreateCreditorCode = value; }
		}

		public bool AutoCreatePurchaseAgent
		{
			get { return autoCreatePurchaseAgent; }
			set { autoCreatePurchaseAgent = value; }
		}

		public bool AutoCreateArea
		{
			get { return autoCreateArea; }
			set { autoCreateArea = value; }
		}

		public bool AutoCreateCreditorType
		{
			get { return autoCreateCreditorType; }
			set { autoCreateCreditorType = value; }
		}

		public bool AutoCreateDisplayTerm
		{
			get { return autoCreateDisplayTerm; }
			set { autoCreateDisplayTerm = value; }
		}

		public bool AutoCreateCurrencyCode
		{
			get { return autoCreateCurrencyCode; }
			set { autoCreateCurrencyCode = value; }
		}

		public bool AutoCreatePriceCategory
		{
			get { return autoCreatePriceCategory; }
			set { autoCreatePriceCategory = value; }
		}

		public bool AutoCreateTaxType
		{
			get { return autoCreateTaxType; }
			set { autoCreateTaxType = value; }
		}

		/// <summary>
		/// This is the session-wide default control account for new creditors, described at its
		/// field.
		/// </summary>
		public string CreditorControlType
		{
			get { return creditorControlType; }
			set { creditorControlType = value; }
		}

		/// <summary>
		/// Create assigns this before anything else runs, and every dialog, helper and schema query
		/// here uses it.
		/// </summary>
		public DBSetting DBSetting
		{
			get { return myDBSetting; }
			set { myDBSetting = value; }
		}

		/// <summary>
		/// After an import, this lists the unknown headers, one per line.
		/// </summary>
		public string Error
		{
			get { return myError; }
			set { myError = value; }
		}


		// Methods...
		internal ImportCreditor()
		{
		}

		/// <summary>
		/// This factory accepts only SQL Server settings; for any other server type it calls
		/// ThrowServerTypeNotSupportedException. The order of the steps matters: the settings are
		/// stored first, then the UDF table is built from them, and only then does
		/// CreateCreditorTable run, because it reads the UDF table to add the UDF_ columns.
		/// </summary>
		public static ImportCreditor Create(DBSetting dbSetting)
		{
			ImportCreditor import = null;

			if (dbSetting.ServerType == DBServerType.SQLServer)
			{
				import = new ImportCreditorSQL();
			}
			else
			{
				dbSetting.ThrowServerTypeNotSupportedException();
			}

			import.myDBSetting = dbSetting;
            import.myCreditorUDFTable = new CYDETOR.TelroNex.UDF.UDFTable(CREDITORTABLENAME, dbSetting);
			import.CreateCreditorTable();
			return import;
		}
		
		/// <summary>
		/// The method returns false when the text yields no rows, or when neither a COMPANYNAME nor
		/// a CREDITORCODE header exists. Otherwise it parses, loads, validates and accepts every
		/// row, and returns true if the staging table ends with at least one row. Calling it again
		/// discards the rows from the previous import.
		/// </summary>
		public bool ImportFromTabDelimitedText(string tabText)
		{
			myError = "";

			DataTable tempTable = StringHelper.TabDelimittedTextToDataTable(tabText);
			if (tempTable.Rows.Count == 0)
			{
				return false;
			}

			//Extract column names from first row.
			myTextCols = new string[tempTable.Columns.Count];
			for (int i = 0; i < tempTable.Columns.Count; i++)
			{
				// Headers are upper-cased here, while the staging columns use mixed case. Name
				// lookups in a DataColumnCollection fall back to case-insensitive matching, so
				// "CREDITORCODE" still finds the CreditorCode column.
				myTextCols[i] = tempTable.Rows[0][i].ToString().ToUpperInvariant().Trim();
			}

			// Clear removes only rows. The columns, including the UDF_ columns, stay as
			// CreateCreditorTable built them.
			myImportCreditorTable.Clear();

			bool CreditorCodeExist = false;

			foreach (string name in myTextCols)
			{
				// Either header is enough to continue. A file that has only COMPANYNAME relies on
				// the auto-numbering or the confirmation in UpdateDataSet to supply the codes.
				if (name == "COMPANYNAME" || name == "CREDITORCODE")
				{
					CreditorCodeExist = true;
				}

				// An unknown header is only reported in myError. The loop below skips that
				// header's cells because IndexOf returns -1 for it.
				if (myImportCreditorTable.Columns.Contains(name) == false)
				{
					myError = myError + 
						Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnNameError,name) +
						Environment.NewLine;
				}
			}

			if (!CreditorCodeExist)
			{
				return false;
			}

			//Copy all values from second row to end.
			for (int i = 1; i < tempTable.Rows.Count; i++)
			{
				// Data rows start at index 1 because row 0 holds the headers. RowNo records that
				// index, so the first data line gets RowNo 1.
				DataRow sourceRow = tempTable.Rows[i];
				DataRow targetRow = myImportCreditorTable.NewRow();

				targetRow.BeginEdit();
				for (int col = 0; col < myTextCols.Length; col++)
				{
					string currentCol = myTextCols[col];
					int targetIndex = myImportCreditorTable.Columns.IndexOf(currentCol);

					if (targetIndex < 0)
					{
						//Column name not exist.
					}
					else
					{
						// A cell that fails conversion throws when it is assigned, for example
						// "abc" into the decimal CreditLimit column. The empty catch then leaves
						// that cell at its default or null, and the loop moves on to the next
						// cell.
						try
						{
							// The two date columns go through DateTimeUtils.ParseDate with the
							// format chosen by the caller, not through the plain conversion used
							// for other typed cells.
							if(currentCol == "EXPIRYDATE" || currentCol == "GSTSTATUSVERIFIEDDATE")
							{
								DateTimeUtils.DateFormat OptionB = (Misc.DateTimeUtils.DateFormat) DateTimeOption;
                                targetRow[currentCol] = DateTimeUtils.ParseDate(sourceRow[col].ToString(), OptionB);
								DateTimeOption = (int)OptionB;								
							}
							else if (currentCol.StartsWith("UDF_"))
							{
								// Always Arial UDF
								if (targetRow.Table.Columns[targetIndex].ExtendedProperties["UDFType"].ToString() == UDFType.Memo.ToString())
								{
									// The UDFType extended property exists only on columns built
									// by the five-argument AddColumn. Memo UDF text is wrapped as
									// Arial rich text before it is stored.
									targetRow[targetIndex] = Rtf.ToArialRichText(sourceRow[col].ToString().TrimEnd());
								}
								else
								{
									// The "UDF_" prefix is stripped, so "UDF_COLOUR" becomes
									// "COLOUR". The result is compared with each UDF field name
									// upper-cased. If no field matches, the cell stays unset.
									string udfColName = currentCol.Substring(4, currentCol.Length - 4);

									for (int j = 0; j < myCreditorUDFTable.Count; j++)
									{
										Field udfField = myCreditorUDFTable[j];
										if (udfColName == udfField.Name.ToUpperInvariant())
										{
											// Map 'True' & 'False' or 'Yes' & 'No' or 'On'&'Off' for YesOrNo UDF type									
											if (udfField.Type == UDFType.YesNo)
											{										
												// A YesNo UDF is stored as "T" or "F" whatever
												// spelling the source used, because
												// ReturnStringBooleanValue folds the accepted words
												// into those two letters.
												targetRow[targetIndex] = ReturnStringBooleanValue(sourceRow[col].ToString().Trim());
												break;
											}										
											else
											{											
												targetRow[targetIndex] = sourceRow[col].ToString().TrimEnd();
												break;
											}
										}
									}
								}
							}
							else
							{
								// Only trailing blanks are trimmed here, so leading spaces survive
								// into the row. Decimal and other typed columns are converted by
								// the DataRow when the value is assigned.
								targetRow[targetIndex] = sourceRow[col].ToString().TrimEnd();
							}
						}
						catch
						{
						}
					}
				}

				targetRow["RowNo"] = i;
				targetRow.EndEdit();

				myImportCreditorTable.Rows.Add(targetRow);
			}

			// Both loaders must run before InsertIntoDataSet. Validation looks rows up in
			// CreditorTable and in the lookup tables, which these hooks fill.
			LoadCreditorCodeTable();
			LoadFKTable();
			InsertIntoDataSet();

			// AcceptChanges marks every validated row Unchanged. Edits made afterwards, for
			// example in a grid, show up as ModifiedCurrent, and that is the state SaveDataSet
			// selects for re-validation.
			myImportCreditorTable.AcceptChanges();

			if (myImportCreditorTable.Rows.Count > 0)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// The comparison ignores case. "yes", "TRUE", "on", "checked" and "t" give "T", while
		/// "no", "off", "false", "unchecked" and "f" give "F".
		/// </summary>
		private string ReturnStringBooleanValue(string detail)
		{
			if (
				(string.Compare(detail, "T", true) == 0) ||
				(string.Compare(detail, "Yes", true) == 0) ||
				(string.Compare(detail, "True", true) == 0) ||
				(string.Compare(detail, "On", true) == 0) ||
				(string.Compare(detail, "Checked", true) == 0)
				)
			{
				return  "T";
			}
			else if (
				(string.Compare(detail, "F", true) == 0) ||
				(string.Compare(detail, "No", true) == 0) ||
				(string.Compare(detail, "False", true) == 0) ||
				(string.Compare(detail, "Off", true) == 0) ||
				(string.Compare(detail, "Unchecked", true) == 0)
				)
			{
				return ("F");
			}

			// Anything that matches neither list, such as a blank cell or "maybe", is treated as
			// "T".
			return "T";
		}

		/// <summary>
		/// TextColumnIndex must run first so that the length and required checks use the header
		/// positions of the current text. Rows are then validated in table order, and the order
		/// matters: the duplicate check in UpdateDataSet reads the Status values already set on
		/// earlier rows.
		/// </summary>
		private void InsertIntoDataSet()
		{
			TextColumnIndex();

			for (int i = 0; i < myImportCreditorTable.Rows.Count; i++)
			{
				DataRow r = myImportCreditorTable.Rows[i];
				UpdateDataSet(r,true);
			}
		}

		/// <summary>
		/// The method returns true if at least one creditor was saved. Rows whose Status is the
		/// localized Error code are not written and stay in the staging table. Rows that fail
		/// during the save keep the exception message in StatusDesc. Saved rows are removed at the
		/// end.
		/// </summary>
		public bool SaveDataSet()
		{
			bool success = false;

			// Only rows changed since the last AcceptChanges are selected. They are re-validated
			// with isFirstRun false, so the missing-column dialogs do not appear again.
			DataRow[] modified = myImportCreditorTable.Select("", "",DataViewRowState.ModifiedCurrent);
			foreach (DataRow r in modified)
			{
				UpdateDataSet(r,false);
			}
			// Accepting here keeps the changes made during re-validation from counting as user
			// edits on the next save.
			myImportCreditorTable.AcceptChanges();

			CreditorDataAccess da;
			CreditorEntity cr;

			// One data-access object serves every row. The creditor created here is only an
			// initial value, replaced at the start of each row.
			da = CreditorDataAccess.Create(this.myDBSetting);
			cr = da.NewCreditor();

			foreach (DataRow r in myImportCreditorTable.Rows)
			{
                try
                {
					// An exception from GetCreditor is treated the same as a creditor that does
					// not exist, so the row goes down the insert branch.
					try
					{
						cr = da.GetCreditor(r["CreditorCode"].ToString());
					}
					catch (Exception)
					{
						cr=null;
					}

					// This is the insert branch. The row is not marked Error and no stored
					// creditor has this code, so every field is copied, blank cells included,
					// except the lookup fields guarded below.
					if ((r["Status"].ToString()) != Localizer.GetString(ImportExportStringId.Code_Error) && cr == null)
					{
						cr = da.NewCreditor();
						// A per-row control account wins. Otherwise the session default from
						// CreditorControlType is used.
						if (r["CreditorControlAcc"] != DBNull.Value && r["CreditorControlAcc"].ToString().Trim() != "")
						{
							cr.ControlAccount = r["CreditorControlAcc"].ToString();
						}
						else
						{
							cr.ControlAccount = this.creditorControlType;
						}
						cr.AccNo = r["CreditorCode"].ToString();
						cr.CompanyName = r["CompanyName"].ToString();
						cr.Desc2 = r["Desc2"].ToString();
						cr.Address1 = r["Address1"].ToString();
						cr.Address2 = r["Address2"].ToString();
						cr.Address3 = r["Address3"].ToString();
						cr.Address4 = r["Address4"].ToString();
						cr.PostCode = r["PostCode"].ToString();
						cr.EmailAddress = r["EmailAddress"].ToString();
						cr.NatureOfBusiness = r["NatureOfBusiness"].ToString();
						cr.WebURL = r["WebURL"].ToString();
						cr.Phone1 = r["Phone1"].ToString();
						cr.Phone2 = r["Phone2"].ToString();
						cr.Fax1 = r["Fax1"].ToString();
						cr.Fax2 = r["Fax2"].ToString();

						// Each lookup-valued field is assigned only when its trimmed cell is
						// non-blank, so a blank cell leaves the entity's own default in place
						// rather than writing an empty code.
						if (r["AreaCode"] != DBNull.Value)
						{
							string tmp = r["AreaCode"].ToString().Trim();
							if (tmp.Length > 0)
							{
								cr.AreaCode = tmp;
							}
						}

						if (r[CREDITORTYPETABLENAME] != DBNull.Value)
						{
							string tmp = r[CREDITORTYPETABLENAME].ToString().Trim();
							if (tmp.Length > 0)
							{
								cr.CreditorType = tmp;
							}
						}

						if (r[PRICECATEGORYTABLENAME] != DBNull.Value)
						{
							string tmp = r[PRICECATEGORYTABLENAME].ToString().Trim();
							if (tmp.Length > 0)
							{
								cr.PriceCategory = tmp;
							}
						}

						if (r[PURCHASEAGENTTABLENAME] != DBNull.Value)
						{
							string tmp = r[PURCHASEAGENTTABLENAME].ToString().Trim();
							if (tmp.Length > 0)
							{
								cr.PurchaseAgent = tmp;
							}
						}

						if (r[TAXTYPETABLENAME] != DBNull.Value)
						{
							string tmp = r[TAXTYPETABLENAME].ToString().Trim();
							if (tmp.Length > 0)
							{
								cr.TaxType = tmp;
							}
						}

						// AgingOn, StatementType, Attention, CurrencyCode and RegisterNo are
						// copied as they are, blank or not. On a first run they were filled by
						// dialog when their header was missing.
						cr.AgingOn = r["AgingOn"].ToString();

						cr.StatementType = r["StatementType"].ToString();
						cr.Attention = r["Attention"].ToString();
						cr.CurrencyCode = r["CurrencyCode"].ToString();
						cr.RegisterNo = r["RegisterNo"].ToString();

						// A new creditor with no term gets "C.O.D.", so it never lacks a display
						// term.
						if ((r["DisplayTerm"] == DBNull.Value || r["DisplayTerm"].ToString().Trim() == ""))
						{
							cr.DisplayTerm = "C.O.D.";
						}
						else
						{
							cr.DisplayTerm = r["DisplayTerm"].ToString().Trim(); 
						}						
						cr.ExemptNo = r["ExemptNo"].ToString();
						// The date cells are passed as objects, so a DBNull cell reaches the
						// entity as DBNull.
						cr.ExpiryDate = r["ExpiryDate"];
						cr.Note = r["Note"].ToString();
						// The decimal cells may be DBNull here. The conversion helper receives
						// them whatever they hold.
						cr.OverdueLimit = CYDETOR.Data.Convert.ToDecimal(r["OverdueLimit"]);
						cr.CreditLimit = CYDETOR.Data.Convert.ToDecimal(r["CreditLimit"]);
						cr.DiscountPercent = CYDETOR.Data.Convert.ToDecimal(r["DiscountPercent"]);
						cr.GSTStatusVerifiedDate = r["GSTStatusVerifiedDate"];
						// The staging default for InclusiveTax is 'F', so rows without that column
						// arrive here as "F".
						cr.InclusiveTax = CYDETOR.Data.Convert.TextToBoolean(r["InclusiveTax"]);

						if (r["AccountGroup"] != DBNull.Value)
						{
							string tmp = r["AccountGroup"].ToString().Trim();
							if (tmp.Length > 0)
							{
								cr.AccountGroup = tmp;
							}
						}

						// Only an explicit "F" clears IsActive. The staging default is 'T', and
						// any other value leaves the entity's own setting alone.
						if (r["IsActive"].ToString() == "F")
						{
							cr.IsActive = false;
						}

						// Any non-null value other than "T" gives false. The staging default is
						// "F", so a file without the column saves the creditor as not a group
						// company.
						if (r["IsGroupCompany"] != DBNull.Value)
						{
							if (r["IsGroupCompany"].ToString() == "T")
							{
								cr.IsGroupCompany = true;
							}
							else
							{
								cr.IsGroupCompany = false;
							}
						}

						// The contact is matched by Name. ToSingleQuoteString prepares the value
						// for the filter literal. An existing contact row is reused, otherwise a
						// new row is added with the creditor code and LastUpdate set to 1. In both
						// cases the detail fields below overwrite that row.
						if (r["Contact"] != DBNull.Value && r["Contact"].ToString().Trim().Length != 0)
						{
							if (cr.ContactTable != null)
							{
								DataRow newRow;
								DataRow[] rows = cr.ContactTable.Select(string.Format("Name = '{0}'", StringHelper.ToSingleQuoteString(r["Contact"].ToString())));
								if (rows.Length != 0)
								{
									newRow = rows[0];
								}
								else
								{
									newRow = cr.ContactTable.NewRow();
									newRow["Name"] = r["Contact"];
									newRow["AccNo"] = r["CreditorCode"];
									newRow["LastUpdate"] = 1;
									cr.ContactTable.Rows.Add(newRow);
								}
								newRow["Department"] = r["Department"];
								newRow["Title"] = r["Title"];
								newRow["MobilePhone"] = r["MobilePhone"];
								newRow["DirectPhone"] = r["DirectPhone"];
								newRow["DirectFax"] = r["DirectFax"];
								newRow["EmailAddress"] = r["EmailAddressContact"];
								newRow["IMAddress"] = r["IMAddress"];
								newRow.EndEdit();
							}
						}

						if (r["TaxRegisterNo"] != DBNull.Value)
						{
							string tmp = r["TaxRegisterNo"].ToString().Trim();
							if (tmp.Length > 0)
							{
								cr.TaxRegisterNo = tmp;
							}
						}

						if (r["SelfBilledApprovalNo"] != DBNull.Value)
						{
							string tmp = r["SelfBilledApprovalNo"].ToString().Trim();
							if (tmp.Length > 0)
							{
								cr.SelfBilledApprovalNo = tmp;
							}
						}						

						// Only UDF_ columns present in both the entity's table and the staging
						// table are copied, into the entity's first creditor row. A staging UDF
						// cell left unset copies its column default.
						foreach( DataColumn udfColumn in cr.CreditorTable.Columns)
						{
							if ((udfColumn.ColumnName.StartsWith("UDF_") == true) && (myImportCreditorTable.Columns.Contains(udfColumn.ColumnName)))
							{
								cr.CreditorTable.Rows[0][udfColumn.ColumnName] = r[udfColumn.ColumnName];
							}
						}

						// The save is stamped with the logged-in user ID. Marking IsImported is
						// what lets ClearRowThatImported drop the row later. An exception skips
						// both assignments, so the row stays in the table.
						da.SaveCreditor(cr, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);
						r["IsImported"] = true;
						success = true;
					}
					else if (r["Status"].ToString() != Localizer.GetString(ImportExportStringId.Code_Error) && cr != null)
					{
						if (r["CreditorControlAcc"] != DBNull.Value && r["CreditorControlAcc"].ToString().Trim() != "")
						{
							cr.ControlAccount = r["CreditorControlAcc"].ToString();
						}
					
						if (r["CompanyName"] != DBNull.Value && r["CompanyName"].ToString().Trim() != "")
						{
							cr.CompanyName = r["CompanyName"].ToString();
						}

						if (r["Desc2"] != DBNull.Value && r["Desc2"].ToString().Trim() != "")
						{
							cr.Desc2 = r["Desc2"].ToString();
						}

						if (r["Address1"] != DBNull.Value && r["Address1"].ToString().Trim() != "")
						{
							cr.Address1 = r["Address1"].ToString();
						}

						if (r["Address2"] != DBNull.Value && r["Address2"].ToString().Trim() != "")
						{
							cr.Address2 = r["Address2"].ToString();
						}

						if (r["Address3"] != DBNull.Value && r["Address3"].ToString().Trim() != "")
						{
							cr.Address3 = r["Address3"].ToString();
						}

						if (r["Address4"] != DBNull.Value && r["Address4"].ToString().Trim() != "")
						{
							cr.Address4 = r["Address4"].ToString();
						}

						if (r["PostCode"] != DBNull.Value && r["PostCode"].ToString().Trim() != "")
						{
							cr.PostCode = r["PostCode"].ToString();
						}

						if (r["EmailAddress"] != DBNull.Value && r["EmailAddress"].ToString().Trim() != "")
						{
							cr.EmailAddress = r["EmailAddress"].ToString();
						}

						if (r["NatureOfBusiness"] != DBNull.Value && r["NatureOfBusiness"].ToString().Trim() != "")
						{
							cr.NatureOfBusiness = r["NatureOfBusiness"].ToString();
						}

						if (r["WebURL"] != DBNull.Value && r["WebURL"].ToString().Trim() != "")
						{
							cr.WebURL = r["WebURL"].ToString();
						}

						if (r["Phone1"] != DBNull.Value && r["Phone1"].ToString().Trim() != "")
						{
							cr.Phone1 = r["Phone1"].ToString();
						}

						if (r["Phone2"] != DBNull.Value && r["Phone2"].ToString().Trim() != "")
						{
							cr.Phone2 = r["Phone2"].ToString();
						}

						if (r["Fax1"] != DBNull.Value && r["Fax1"].ToString().Trim() != "")
						{
							cr.Fax1 = r["Fax1"].ToString();
						}

						if (r["Fax2"] != DBNull.Value && r["Fax2"].ToString().Trim() != "")
						{
							cr.Fax2 = r["Fax2"].ToString();
						}

						// When present, lookup codes are stored trimmed, just as the insert branch
						// stores them.
						if (r["AreaCode"] != DBNull.Value && r["AreaCode"].ToString().Trim() != "")
						{
							if (r["AreaCode"] == DBNull.Value)
							{
								cr.AreaCode = null;
							}
							else
							{
								cr.AreaCode = r["AreaCode"].ToString().Trim();
							}
						}

						if (r[CREDITORTYPETABLENAME] != DBNull.Value && r[CREDITORTYPETABLENAME].ToString().Trim() != "")
						{
							if (r[CREDITORTYPETABLENAME] == DBNull.Value)
							{
								cr.CreditorType = null;
							}
							else
							{
								cr.CreditorType = r[CREDITORTYPETABLENAME].ToString().Trim();
							}
						}

						if (r[PRICECATEGORYTABLENAME] != DBNull.Value && r[PRICECATEGORYTABLENAME].ToString().Trim() != "")
						{
							if (r[PRICECATEGORYTABLENAME] == DBNull.Value)
							{
								cr.PriceCategory = null;
							}
							else
							{
								cr.PriceCategory = r[PRICECATEGORYTABLENAME].ToString().Trim();
							}
						}

						if (r[PURCHASEAGENTTABLENAME] != DBNull.Value && r[PURCHASEAGENTTABLENAME].ToString().Trim() != "")
						{
							if (r[PURCHASEAGENTTABLENAME] == DBNull.Value)
							{
								cr.PurchaseAgent = null;
							}
							else
							{
								cr.PurchaseAgent = r[PURCHASEAGENTTABLENAME].ToString().Trim();
							}
						}

						if (r[TAXTYPETABLENAME] != DBNull.Value && r[TAXTYPETABLENAME].ToString().Trim() != "")
						{
							if (r[TAXTYPETABLENAME] == DBNull.Value)
							{
								cr.TaxType = null;
							}
							else
							{
								cr.TaxType = r[TAXTYPETABLENAME].ToString().Trim();
							}
						}

						if (r["AgingOn"] != DBNull.Value && r["AgingOn"].ToString().Trim() != "")
						{
							cr.AgingOn = r["AgingOn"].ToString();
						}

						if (r["StatementType"] != DBNull.Value && r["StatementType"].ToString().Trim() != "")
						{
							cr.StatementType = r["StatementType"].ToString();
						}

						if (r["Attention"] != DBNull.Value && r["Attention"].ToString().Trim() != "")
						{
							cr.Attention = r["Attention"].ToString();
						}

						if (r["CurrencyCode"] != DBNull.Value && r["CurrencyCode"].ToString().Trim() != "")
						{
							cr.CurrencyCode = r["CurrencyCode"].ToString();
						}

						if (r["RegisterNo"] != DBNull.Value && r["RegisterNo"].ToString().Trim() != "")
						{
							cr.RegisterNo = r["RegisterNo"].ToString();
						}

						if (r["DisplayTerm"] != DBNull.Value && r["DisplayTerm"].ToString().Trim() != "")
						{
							cr.DisplayTerm = r["DisplayTerm"].ToString();
						}

						if (r["ExemptNo"] != DBNull.Value && r["ExemptNo"].ToString().Trim() != "")
						{
							cr.ExemptNo = r["ExemptNo"].ToString();
						}

						if (r["ExpiryDate"] != DBNull.Value && r["ExpiryDate"].ToString().Trim() != "")
						{
							cr.ExpiryDate = r["ExpiryDate"];
						}

						if (r["GSTStatusVerifiedDate"] != DBNull.Value && r["GSTStatusVerifiedDate"].ToString().Trim() != "")
						{
							cr.GSTStatusVerifiedDate = r["GSTStatusVerifiedDate"];
						}

						// Checking for the header is what keeps stored values. Without it, the
						// staging default 'F' would be non-blank and would overwrite InclusiveTax
						// on every updated creditor.
						if (Array.IndexOf(myTextCols, "INCLUSIVETAX") >= 0 && r["InclusiveTax"].ToString().Trim() != "")
						{
							cr.InclusiveTax = CYDETOR.Data.Convert.TextToBoolean(r["InclusiveTax"]);
						}

						if (r["Note"] != DBNull.Value && r["Note"].ToString().Trim() != "")
						{
							cr.Note = r["Note"].ToString();
						}					

						if (r["OverdueLimit"] != DBNull.Value && r["OverdueLimit"].ToString().Trim() != "")
						{
							cr.OverdueLimit = CYDETOR.Data.Convert.ToDecimal(r["OverdueLimit"]);
						}

						if (r["CreditLimit"] != DBNull.Value && r["CreditLimit"].ToString().Trim() != "")
						{
							cr.CreditLimit = CYDETOR.Data.Convert.ToDecimal(r["CreditLimit"]);
						}

						if (r["DiscountPercent"] != DBNull.Value && r["DiscountPercent"].ToString().Trim() != "")
						{
							cr.DiscountPercent = CYDETOR.Data.Convert.ToDecimal(r["DiscountPercent"]);
						}

						if (r["AccountGroup"] != DBNull.Value && r["AccountGroup"].ToString().Trim() != "")
						{
							if (r["AccountGroup"] == DBNull.Value)
							{
								cr.AccountGroup = null;
							}
							else
							{
								cr.AccountGroup = r["AccountGroup"].ToString().Trim();
							}
						}

						// The match ignores case: "t" or "T" gives true, any other non-blank value
						// gives false, and a blank cell leaves the stored flag as it is.
						if (string.Compare(r["IsActive"].ToString().Trim(), "T", true) == 0)
						{
							cr.IsActive = true;
						}
						else if (r["IsActive"].ToString().Trim() != "")
						{
							cr.IsActive = false;
						}
											
						// False is written only when the ISGROUPCOMPANY header was present.
						// Otherwise the staging default "F" would reset the flag on every update.
						if (r["IsGroupCompany"].ToString() == "T")
						{
							cr.IsGroupCompany = true;
						}
						else if (colIsGroupCompanyIndex >= 0 && r["IsGroupCompany"].ToString().Trim() != "")
						{
							cr.IsGroupCompany = false;
						}

						// Every existing contact row is marked deleted and one new row is built
						// from the import. The creditor's contact table therefore ends up holding
						// only the imported contact as a live row.
						if (r["Contact"] != DBNull.Value && r["Contact"].ToString().Trim().Length > 0)
						{
							if (cr.ContactTable != null)
							{
								foreach (DataRow oldRow in cr.ContactTable.Rows)
								{
									oldRow.Delete();
								}
								DataRow newRow = cr.ContactTable.NewRow();
								newRow["Name"] = r["Contact"];
								newRow["AccNo"] = r["CreditorCode"];
								newRow["LastUpdate"] = 1;
								newRow["Department"] = r["Department"];
								newRow["Title"] = r["Title"];
								newRow["MobilePhone"] = r["MobilePhone"];
								newRow["DirectPhone"] = r["DirectPhone"];
								newRow["DirectFax"] = r["DirectFax"];
								newRow["EmailAddress"] = r["EmailAddressContact"];
								newRow["IMAddress"] = r["IMAddress"];
								cr.ContactTable.Rows.Add(newRow);
							}
						}

						if (r["TaxRegisterNo"] != DBNull.Value && r["TaxRegisterNo"].ToString().Trim() != "")
						{
							cr.TaxRegisterNo = r["TaxRegisterNo"].ToString();
						}

						if (r["SelfBilledApprovalNo"] != DBNull.Value && r["SelfBilledApprovalNo"].ToString().Trim() != "")
						{
							cr.SelfBilledApprovalNo = r["SelfBilledApprovalNo"].ToString();
						}

						// Unlike the insert branch, an update copies a UDF value only when its
						// cell is non-empty, so stored UDF values survive blank cells.
						foreach( DataColumn udfColumn in cr.CreditorTable.Columns)
						{	
							if (((udfColumn.ColumnName.StartsWith("UDF_") == true) && 
								(myImportCreditorTable.Columns.Contains(udfColumn.ColumnName)))&&						   
								r[udfColumn.ColumnName].ToString().Length>0)
							{
								cr.CreditorTable.Rows[0][udfColumn.ColumnName] = r[udfColumn.ColumnName];
							}
						}

						da.SaveCreditor(cr, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);
						r["IsImported"] = true;
						success = true;						
					}	
				}
                catch (AppException err)
                {
                    r["StatusDesc"] = err.Message;
                }
                catch (Exception err)
                {
                    r["StatusDesc"] = err.Message;
                }
			}

			// Codes are reloaded so that later validation treats the creditors just saved as
			// existing, and then the saved rows are removed, leaving only failures for correction.
			LoadCreditorCodeTable();
			ClearRowThatImported();

			myImportCreditorTable.AcceptChanges();
			return success;
		}


		/// <summary>
		/// Select returns an array, so removing rows inside the loop does not change the set being
		/// iterated.
		/// </summary>
		private void ClearRowThatImported()
		{
			foreach (DataRow r in myImportCreditorTable.Select("IsImported = True"))
			{
				myImportCreditorTable.Rows.Remove(r);
			}
		}


		/// <summary>
		/// This is hooked to AccountCodeHelper.IsAccNoExistsEvent. It compares codes without regard
		/// to case against every staging row, so a generated code does not repeat a code already in
		/// the file.
		/// </summary>
		public bool CheckCreditor(string accNo)
		{
			foreach (DataRow r in myImportCreditorTable.Rows)
			{
				if (string.Compare(accNo, r["CreditorCode"].ToString(), true) == 0)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// The method decides whether a row inserts or updates, fills or creates missing lookup
		/// values, and accumulates error lines in StatusDesc. It sets Successed and Status last.
		/// isFirstRun is true from InsertIntoDataSet, which allows the missing-column dialogs, and
		/// false from SaveDataSet.
		/// </summary>
		public void UpdateDataSet(DataRow rCurrent,bool isFirstRun)
		 {
			
			// Find works on CreditorTable's primary key. A null result sends the row down the
			// new-creditor branch.
			DataRow rOriginal =CreditorTable.Rows.Find(rCurrent["CreditorCode"]);
			// The control-account table is loaded again for every row. Its rows are enumerated
			// below when a row gives a control account.
			DataTable tableControlType =LoadCreditorControlAcc();
			bool validCreditor = true;
			bool newCreditor = false;
			bool validCreditorType = false;
			bool isValidCreditorControlType=false;
			// The area-code limit comes from the database column width, read through a schema
			// query on each call, rather than from a fixed number.
			int areaLength = (myDBSetting.GetSchema("SELECT AreaCode FROM Creditor")).Columns["AreaCode"].MaxLength;

			// StatusDesc is cleared so that re-validation rebuilds the messages from scratch.
			// Every failing check below appends one line.
			if (rCurrent["StatusDesc"] != DBNull.Value)
			{
				if (rCurrent["StatusDesc"].ToString().Length != 0)
				{
					rCurrent["StatusDesc"] = DBNull.Value;
				}
			}

			//To Decide insert or update.
			if (rOriginal == null)
			{
				hasNewCreditor = true;
				newCreditor = true;

				//Call Dialog if CurrencyCode is missing
				if (isFirstRun)
				{
					// CurrencyCode is asked for only when the header was absent. Once
					// isFixedCurrencyCode is true, the && short-circuits, so the dialog never
					// shows and the fixed value is written. Cancelling the dialog also writes
					// fixedCurrencyCode, whatever it holds at that point.
					if (colCurrencyCodeIndex == -1)
					{
						using (FormAddCurrencyCode frmCurrencyCode = new FormAddCurrencyCode(Localizer.GetString(ImportExportStringId.ErrorMessage_CurrencyCodeMissing,rCurrent["CreditorCode"].ToString(),rCurrent["CompanyName"].ToString()), myDBSetting))
						{
							if ((!this.isFixedCurrencyCode) && (DialogResult.OK == frmCurrencyCode.ShowDialog()))
							{
								rCurrent.BeginEdit();
								rCurrent["CurrencyCode"] = frmCurrencyCode.NewValue;
								rCurrent.EndEdit();

								if (frmCurrencyCode.IsAlways)
								{
									this.isFixedCurrencyCode = frmCurrencyCode.IsAlways;
									this.fixedCurrencyCode = frmCurrencyCode.NewValue;
								}
							}
							else
							{
								rCurrent.BeginEdit();
								rCurrent["CurrencyCode"] = this.fixedCurrencyCode;
								rCurrent.EndEdit();
							}
						}
					}
				}

				//Call Dialog if DisplayTerm is missing
				if (isFirstRun)
				{
					// DisplayTerm follows the same pattern as CurrencyCode above: it asks per new
					// row until "Always" fixes the value.
					if (colDisplayTermIndex == -1)
					{
						using (FormAddCreditTerm frmDisplayTerm = new FormAddCreditTerm(Localizer.GetString(ImportExportStringId.ErrorMessage_DisplayTermMissing,rCurrent["CreditorCode"].ToString(),rCurrent["CompanyName"].ToString()), myDBSetting))
						{
							if ((!this.isFixedDisplayTerm) && (DialogResult.OK == frmDisplayTerm.ShowDialog()))
							{
								rCurrent.BeginEdit();
								rCurrent["DisplayTerm"] = frmDisplayTerm.NewValue;
								rCurrent.EndEdit();

								if (frmDisplayTerm.IsAlways)
								{
									this.isFixedDisplayTerm = frmDisplayTerm.IsAlways;
									this.fixedDisplayTerm = frmDisplayTerm.NewValue;
								}
							}
							else
							{
								rCurrent.BeginEdit();
								rCurrent["DisplayTerm"] = this.fixedDisplayTerm;
								rCurrent.EndEdit();
							}
						}
					}
				}

				//Call Dialog if AgingOn is missing
				if (isFirstRun)
				{
					// AgingOn follows the same pattern. This dialog is built without the database
					// settings.
					if (colAgingOnIndex == -1)
					{
						using (FormAddAgingOn frmAgingOn = new FormAddAgingOn(Localizer.GetString(ImportExportStringId.ErrorMessage_AgingOnMissing,rCurrent["CreditorCode"].ToString(),rCurrent["CompanyName"].ToString())))
						{
							if ((!this.isFixedAgingOn) && (DialogResult.OK == frmAgingOn.ShowDialog()))
							{
								rCurrent.BeginEdit();
								rCurrent["AgingOn"] = frmAgingOn.NewValue;
								rCurrent.EndEdit();

								if (frmAgingOn.IsAlways)
								{
									this.isFixedAgingOn = frmAgingOn.IsAlways;
									this.fixedAgingOn = frmAgingOn.NewValue;
								}
							}
							else
							{
								rCurrent.BeginEdit();
								rCurrent["AgingOn"] = this.fixedAgingOn;
								rCurrent.EndEdit();
							}
						}
					}
				}

				//Call Dialog if StatementType is missing
				if (isFirstRun)
				{
					// StatementType follows the same pattern as AgingOn.
					if (colStatementTypeIndex == -1)
					{
						using (FormAddStatementType frmStatementType = new FormAddStatementType(Localizer.GetString(ImportExportStringId.ErrorMessage_StatementTypeMissing,rCurrent["CreditorCode"].ToString(),rCurrent["CompanyName"].ToString())))
						{
							if ((!this.isFixedStatementType) && (DialogResult.OK == frmStatementType.ShowDialog()))
							{
								rCurrent.BeginEdit();
								rCurrent["StatementType"] = frmStatementType.NewValue;
								rCurrent.EndEdit();

								if (frmStatementType.IsAlways)
								{
									this.isFixedStatementType = frmStatementType.IsAlways;
									this.fixedStatementType = frmStatementType.NewValue;
								}
							}
							else
							{
								rCurrent.BeginEdit();
								rCurrent["StatementType"] = this.fixedStatementType;
								rCurrent.EndEdit();
							}
						}
					}
				}

				//Validate CreditorControlAcc 
				if (rCurrent["CreditorControlAcc"] != DBNull.Value && rCurrent["CreditorControlAcc"].ToString().Trim() != "")
				{
					// A control account given in the row is limited to 12 characters and must
					// equal an AccNo in the control-account table exactly, with case counted. A
					// match sets validCreditorType, which makes auto-numbering use the row's
					// account instead of the session default.
					CheckStringLength(colCreditorControlAccIndex, rCurrent, 12, ref validCreditor);
					foreach (DataRow tempRow in tableControlType.Rows)
					{
						if (tempRow["AccNo"].ToString().Equals(rCurrent["CreditorControlAcc"].ToString()))
						{						
							isValidCreditorControlType = true;
							validCreditorType = true;
							break;
						}
					}

					if (!isValidCreditorControlType)
					{
						validCreditor = false;
						rCurrent.BeginEdit();

						rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
							Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidCreditorControlAcc,rCurrent["CreditorControlAcc"]) +
							Environment.NewLine;

						rCurrent.EndEdit();
					}
				}			

				//if CreditorCode = "", using auto-numbering
				if (rCurrent["CreditorCode"].ToString().Length == 0)
				{
					// A blank code is generated when auto-numbering is on. The helper consults
					// CheckCreditor so that the new code avoids codes in the staging table.
					if (this.AutoCreateCreditorCode)
					{
						AccountCodeHelper helper = AccountCodeHelper.Create(myDBSetting);
						helper.IsAccNoExistsEvent += new IsAccNoExistsDelegate(CheckCreditor);
						string strTmp;

						if (validCreditorType)
						{
							strTmp = helper.GetNextCreditorCode(rCurrent["CreditorControlAcc"].ToString(), rCurrent["CompanyName"].ToString());
						}
						else
						{
							strTmp = helper.GetNextCreditorCode(creditorControlType, rCurrent["CompanyName"].ToString());
						}

						// An empty result leaves the code blank, and the empty-code check after
						// the branches then marks the row as an error.
						if (strTmp.Length > 0)
						{
							rCurrent["CreditorCode"] = strTmp;
						}
					}
					else
					{
						using (FormYesNoAlways frmYesNoAlways =
								   new FormYesNoAlways(
								   Localizer.GetString(ImportExportStringId.ConfirmMessage_CreditorCodeForCompanyNameNotExist,rCurrent["CreditorCode"].ToString(),rCurrent["CompanyName"].ToString()),
								   Localizer.GetString(ImportExportStringId.Code_CreateCreditorCode)))
						{
							// Yes generates a code and, with "Always", turns auto-numbering on for
							// later rows. No leaves the code blank and records that the creditor
							// code does not exist.
							if (frmYesNoAlways.ShowDialog() == DialogResult.Yes)
							{
								this.autoCreateCreditorCode = frmYesNoAlways.IsAlways;
								if (rCurrent["CreditorCode"].ToString().Trim().Length <= 12)
								{
									AccountCodeHelper helper = AccountCodeHelper.Create(myDBSetting);
									helper.IsAccNoExistsEvent += new IsAccNoExistsDelegate(CheckCreditor);
									string strTmp;

									if (validCreditorType)
									{
										strTmp = helper.GetNextCreditorCode(rCurrent["CreditorControlAcc"].ToString(), rCurrent["CompanyName"].ToString());
									}
									else
									{
										strTmp = helper.GetNextCreditorCode(creditorControlType, rCurrent["CompanyName"].ToString());
									}

									if (strTmp.Length > 0)
										rCurrent["CreditorCode"] = strTmp;
								}
								else
								{
									validCreditor = false;
									rCurrent.BeginEdit();

									rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
										Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateCreditorCode) +
										Environment.NewLine;

									rCurrent.EndEdit();
								}
							}
							else
							{
								validCreditor = false;
								rCurrent.BeginEdit();

								rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
									Localizer.GetString(ImportExportStringId.ErrorMessage_CreditorCodeNotExist) +
									Environment.NewLine;

								rCurrent.EndEdit();
							}
						}
					}
				}

				//if Company name is empty, skipped it.
				if (rCurrent["CompanyName"].ToString().Length == 0)
				{
					// A new creditor must have a company name. The update branch does not run this
					// check.
					validCreditor = false;
					rCurrent.BeginEdit();

					rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
						Localizer.GetString(ImportExportStringId.ErrorMessage_CompanyNameCannotEmpty) +						
						Environment.NewLine;

					rCurrent.EndEdit();
				}

				//Validate PurchaseAgent
				if (rCurrent[PURCHASEAGENTTABLENAME].ToString().Length != 0 && 
					!PurchaseAgentTable.Rows.Contains(rCurrent[PURCHASEAGENTTABLENAME]))
				{
					// Each lookup below follows the same pattern: a non-blank value missing from
					// its table is created at once when the auto flag is on, or else after a Yes
					// on the confirmation. A value longer than the column limit, 12 characters for
					// purchase agents, is refused and reported.
					if (this.autoCreatePurchaseAgent)
					{
						if (rCurrent[PURCHASEAGENTTABLENAME].ToString().Trim().Length <= 12)
						{
							AutoCreate(PURCHASEAGENTTABLENAME, PURCHASEAGENTTABLENAME,
								rCurrent[PURCHASEAGENTTABLENAME].ToString().Trim());
						}
						else
						{
							validCreditor = false;
							rCurrent.BeginEdit();

							rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
								Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreatePurchaseAgent) +
								Environment.NewLine;

							rCurrent.EndEdit();
						}
					}
					else
					{
						using (FormYesNoAlways frmYesNoAlways =
								   new FormYesNoAlways(
								   Localizer.GetString(ImportExportStringId.ConfirmMessage_PurchaseAgentForCreditorAndCompanyNameNotExist,
													   rCurrent[PURCHASEAGENTTABLENAME].ToString(),
													   rCurrent["CreditorCode"].ToString(), rCurrent["CompanyName"].ToString()),
								   Localizer.GetString(ImportExportStringId.Code_CreatePurchaseAgent)))
						{
							if (frmYesNoAlways.ShowDialog() == DialogResult.Yes)
							{
								this.autoCreatePurchaseAgent = frmYesNoAlways.IsAlways;
								if (rCurrent[PURCHASEAGENTTABLENAME].ToString().Trim().Length <= 12)
								{
									AutoCreate(PURCHASEAGENTTABLENAME, PURCHASEAGENTTABLENAME, rCurrent[PURCHASEAGENTTABLENAME].ToString().Trim());
								}
								else
								{
									validCreditor = false;
									rCurrent.BeginEdit();

									rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
										Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreatePurchaseAgent) +
										Environment.NewLine;

									rCurrent.EndEdit();
								}
							}
							else
							{
								validCreditor = false;
								rCurrent.BeginEdit();

								rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
									Localizer.GetString(ImportExportStringId.ErrorMessage_PurchaseAgentNotExist) +
									Environment.NewLine;

								rCurrent.EndEdit();
							}
						}
					}
				}

				//Validate AreaCode
				string trimmedAreaCode = rCurrent["AreaCode"].ToString().Trim();
				// The area code is trimmed before the lookup. Its limit is the database column
				// width measured at the top of this method.
				if (trimmedAreaCode.Length != 0 && 
                    !AreaTable.Rows.Contains(trimmedAreaCode))
				{
					if (this.autoCreateArea)
					{
						if (trimmedAreaCode.Length <= areaLength)
						{
							AutoCreateWithoutIsActive(AREATABLENAME, "AreaCode", trimmedAreaCode);
						}
						else
						{
							validCreditor = false;
							rCurrent.BeginEdit();

							rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
								Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateAreaCode) +
								Environment.NewLine;

							rCurrent.EndEdit();
						}
					}
					else
					{
						using (FormYesNoAlways frmYesNoAlways =
								   new FormYesNoAlways(
								   Localizer.GetString(ImportExportStringId.ConfirmMessage_AreaCodeForCreditorAndCompanyNameNotExist,
													   trimmedAreaCode, rCurrent["CreditorCode"].ToString(), rCurrent["CompanyName"].ToString()),
								   Localizer.GetString(ImportExportStringId.Code_CreateAreaCode)))
						{
							if (frmYesNoAlways.ShowDialog() == DialogResult.Yes)
							{
								this.autoCreateArea = frmYesNoAlways.IsAlways;
								if (rCurrent["AreaCode"].ToString().Trim().Length <= areaLength)
								{
									AutoCreateWithoutIsActive(AREATABLENAME, "AreaCode", 
										rCurrent["AreaCode"].ToString().Trim());
								}
								else
								{
									validCreditor = false;
									rCurrent.BeginEdit();

									rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
										Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateAreaCode) +
										Environment.NewLine;

									rCurrent.EndEdit();
								}
							}
							else
							{
								validCreditor = false;
								rCurrent.BeginEdit();

								rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
									Localizer.GetString(ImportExportStringId.ErrorMessage_AreaCodeNotExist) +
									Environment.NewLine;

								rCurrent.EndEdit();
							}
						}
					}
				}

				//Validate CreditorType
				string trimmedCreditorType = rCurrent[CREDITORTYPETABLENAME].ToString().Trim();
				if (trimmedCreditorType.Length != 0 &&
					!CreditorTypeTable.Rows.Contains(trimmedCreditorType))
				{
					// Creditor types may be up to 20 characters and are created through
					// AutoCreate.
					if (this.autoCreateCreditorType)
					{
						if (rCurrent[CREDITORTYPETABLENAME].ToString().Trim().Length <= 20)
						{
							AutoCreate(CREDITORTYPETABLENAME, CREDITORTYPETABLENAME, trimmedCreditorType);
						}
						else
						{
							validCreditor = false;
							rCurrent.BeginEdit();

							rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
								Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateCreditorType) +
								Environment.NewLine;

							rCurrent.EndEdit();
						}
					}
					else
					{
						using (FormYesNoAlways frmYesNoAlways =
								   new FormYesNoAlways(
								   Localizer.GetString(ImportExportStringId.ConfirmMessage_CreditorTypeForCompanyNameNotExist,
													   trimmedCreditorType, rCurrent["CreditorCode"].ToString(), rCurrent["CompanyName"].ToString()),
								   Localizer.GetString(ImportExportStringId.Code_CreateCreditorType)))
						{
							if (frmYesNoAlways.ShowDialog() == DialogResult.Yes)
							{
								this.autoCreateCreditorType = frmYesNoAlways.IsAlways;
								if (rCurrent[CREDITORTYPETABLENAME].ToString().Trim().Length <= 20)
								{
									AutoCreate(CREDITORTYPETABLENAME, CREDITORTYPETABLENAME, rCurrent[CREDITORTYPETABLENAME].ToString().Trim());
								}
								else
								{
									validCreditor = false;
									rCurrent.BeginEdit();

									rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
										Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateCreditorType) +
										Environment.NewLine;

									rCurrent.EndEdit();
								}
							}
							else
							{
								validCreditor = false;
								rCurrent.BeginEdit();

								rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
									Localizer.GetString(ImportExportStringId.ErrorMessage_CreditorTypeNotExist) +
									Environment.NewLine;

								rCurrent.EndEdit();
							}
						}
					}
				}

				//Validate DisplayTerm
				string trimmedDisplayTerm = rCurrent["DisplayTerm"].ToString().Trim();
				// A display term of up to 30 characters is parsed into a CreditTerm, whose string
				// form is passed to AutoCreateTermInDB along with the display text. A term longer
				// than 30 characters is rejected without being created.
				if (trimmedDisplayTerm.Length != 0)
				{
					CreditTerm pCreditTerm = null;
				
					if (trimmedDisplayTerm.Length <= 30)
					{
						pCreditTerm = new CreditTerm(rCurrent["DisplayTerm"].ToString());

						if (!TermsTable.Rows.Contains(trimmedDisplayTerm))
						{
							if (this.autoCreateDisplayTerm)
							{
								AutoCreateTermInDB(pCreditTerm.ToString(), trimmedDisplayTerm);										
							}
							else
							{
								using (FormYesNoAlways frmYesNoAlways =
										   new FormYesNoAlways(
										   Localizer.GetString(ImportExportStringId.ConfirmMessage_DisplayTermForCreditorAndCompanyNameNotExist,
															   trimmedDisplayTerm, rCurrent["CreditorCode"].ToString(),
															   rCurrent["CompanyName"].ToString()),
										   Localizer.GetString(ImportExportStringId.Code_CreateDisplayTerm)))
								{
									if (frmYesNoAlways.ShowDialog() == DialogResult.Yes)
									{
										this.autoCreateDisplayTerm = frmYesNoAlways.IsAlways;
										DisplayTerm.Create(myDBSetting);
										AutoCreateTermInDB(pCreditTerm.ToString(), rCurrent["DisplayTerm"].ToString());										
									}
									else
									{
										validCreditor = false;
										rCurrent.BeginEdit();

										rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
											Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateDisplayTerm) +
											Environment.NewLine;

										rCurrent.EndEdit();
									}
								}
							}						
						}

						// The cell takes the spelling stored in the Terms table when one matches
						// without regard to case. For example, "c.o.d." becomes "C.O.D." if the
						// table holds that spelling.
						rCurrent["DisplayTerm"] = GetDisplayTermStringInTable(TermsTable,trimmedDisplayTerm);

						rCurrent.EndEdit();
					}
					else
					{
						validCreditor = false;
						rCurrent.BeginEdit();

						rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
							Localizer.GetString(ImportExportStringId.ErrorMessage_DisplayTermLenthLargerThan30) +
							Environment.NewLine;

						rCurrent.EndEdit();
					}
				}

				//Validate CurrencyCode
				string trimmedCurrencyCode = rCurrent["CurrencyCode"].ToString().Trim();
				// Currency codes may be up to 5 characters. Before a currency is created,
				// FormCurrency asks for the bank buy and sell rates. If that form is cancelled,
				// the rates already in the row, possibly blank, are passed on as strings.
				if (trimmedCurrencyCode.Length != 0 && 
					!CurrencyTable.Rows.Contains(trimmedCurrencyCode))
				{
					if (this.autoCreateCurrencyCode)
					{
						if (trimmedCurrencyCode.Length <= 5)
						{
							using (FormCurrency frmCurrency = new FormCurrency(Localizer.GetString(ImportExportStringId.ErrorMessage_EnterBankBuyAndBankSellRate), myDBSetting))
							{
								if (DialogResult.OK == frmCurrency.ShowDialog())
								{
									rCurrent.BeginEdit();
									rCurrent["BankBuyRate"] = frmCurrency.BankBuyRate;
									rCurrent["BankSellRate"] = frmCurrency.BankSellRate;
									rCurrent.EndEdit();
								}
							}

							if (rCurrent["CurrencyCode"].ToString().Trim().Length <= 5)
							{
								string currencyCode = rCurrent["CurrencyCode"].ToString().Trim();
								string bankBuyRate = rCurrent["BankBuyRate"].ToString();
								string bankSellRate = rCurrent["BankSellRate"].ToString();

								AutoCreateCurrencyInDB(currencyCode, bankBuyRate, bankSellRate);
							}
						}
						else
						{
							validCreditor = false;
							rCurrent.BeginEdit();

							rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
								Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateCurrencyCode) +
								Environment.NewLine;

							rCurrent.EndEdit();
						}
					}
					else
					{
						using (FormYesNoAlways frmYesNoAlways =
								   new FormYesNoAlways(
								   Localizer.GetString(ImportExportStringId.ConfirmMessage_CurrencyCodeForCreditorAndCompanyNameNotExist,
													   trimmedCurrencyCode, rCurrent["CreditorCode"].ToString(), rCurrent["CompanyName"].ToString()),
								   Localizer.GetString(ImportExportStringId.Code_CreateCurrencyCode)))
						{
							if (frmYesNoAlways.ShowDialog() == DialogResult.Yes)
							{
								this.autoCreateCurrencyCode = frmYesNoAlways.IsAlways;
								using (FormCurrency frmCurrency = new FormCurrency(Localizer.GetString(ImportExportStringId.ErrorMessage_EnterBankBuyAndBankSellRate), myDBSetting))
								{
									if (DialogResult.OK == frmCurrency.ShowDialog())
									{
										rCurrent.BeginEdit();
										rCurrent["BankBuyRate"] = frmCurrency.BankBuyRate;
										rCurrent["BankSellRate"] = frmCurrency.BankSellRate;
										rCurrent.EndEdit();
									}
								}

								if (rCurrent["CurrencyCode"].ToString().Trim().Length <= 5)
								{
									string currencyCode = rCurrent["CurrencyCode"].ToString();
									string bankBuyRate = rCurrent["BankBuyRate"].ToString();
									string bankSellRate = rCurrent["BankSellRate"].ToString();

									AutoCreateCurrencyInDB(currencyCode, bankBuyRate, bankSellRate);
								}
								else
								{
									validCreditor = false;
									rCurrent.BeginEdit();

									rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
										Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateCurrencyCode) +
										Environment.NewLine;

									rCurrent.EndEdit();
								}
							}
							else
							{
								validCreditor = false;
								rCurrent.BeginEdit();

								rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
									Localizer.GetString(ImportExportStringId.ErrorMessage_CurrencyCodeNotExist) +
									Environment.NewLine;

								rCurrent.EndEdit();
							}
						}
					}
				}

				//Validate PriceCategory
				string trimmedPriceCategory = rCurrent[PRICECATEGORYTABLENAME].ToString().Trim();
				if (trimmedPriceCategory.Length != 0 && 
					!PriceCategoryTable.Rows.Contains(trimmedPriceCategory))
				{
					// Price categories may be up to 12 characters and are created through
					// AutoCreateWithoutIsActive, as areas are.
					if (this.autoCreatePriceCategory)
					{
						if (trimmedPriceCategory.Length <= 12)
						{
							AutoCreateWithoutIsActive(PRICECATEGORYTABLENAME, PRICECATEGORYTABLENAME, trimmedPriceCategory);
						}
						else
						{
							validCreditor = false;
							rCurrent.BeginEdit();

							rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
								Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreatePriceCategory) +
								Environment.NewLine;

							rCurrent.EndEdit();
						}
					}
					else
					{
						using (FormYesNoAlways frmYesNoAlways =
								   new FormYesNoAlways(
								   Localizer.GetString(ImportExportStringId.ConfirmMessage_PriceCategoryForCreditorAndCompanyNameNotExist,
													   trimmedPriceCategory, rCurrent["CreditorCode"].ToString(), rCurrent["CompanyName"].ToString()),
								   Localizer.GetString(ImportExportStringId.Code_CreatePriceCategory)))
						{
							if (frmYesNoAlways.ShowDialog() == DialogResult.Yes)
							{
								this.autoCreatePriceCategory = frmYesNoAlways.IsAlways;
								if (rCurrent[PRICECATEGORYTABLENAME].ToString().Trim().Length <= 12)
								{
									AutoCreateWithoutIsActive(PRICECATEGORYTABLENAME, PRICECATEGORYTABLENAME, 
										rCurrent[PRICECATEGORYTABLENAME].ToString().Trim());
								}
								else
								{
									validCreditor = false;
									rCurrent.BeginEdit();

									rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
										Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreatePriceCategory) +
										Environment.NewLine;

									rCurrent.EndEdit();
								}
							}
							else
							{
								validCreditor = false;
								rCurrent.BeginEdit();

								rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
									Localizer.GetString(ImportExportStringId.ErrorMessage_PriceCategoryNotExist) +
									Environment.NewLine;

								rCurrent.EndEdit();
							}
						}
					}
				}

				//Validate TaxType
				string trimmedTaxType = rCurrent[TAXTYPETABLENAME].ToString().Trim();
				if (trimmedTaxType.Length != 0 && 
					!TaxTypeTable.Rows.Contains(trimmedTaxType))
				{
					// Tax types may be up to 8 characters. FormTaxType collects the tax account
					// and rate into the row's TaxAccNo and TaxRate cells, which are then passed as
					// strings to AutoCreateTaxTypeInDB.
					if (this.autoCreateTaxType)
					{
						if (trimmedTaxType.Length <= 8)
						{
							using (FormTaxType frmTaxType = new FormTaxType(Localizer.GetString(ImportExportStringId.ErrorMessage_EnterTaxAccNoAndTaxPercentage), myDBSetting))
							{
								if (DialogResult.OK == frmTaxType.ShowDialog())
								{
									rCurrent.BeginEdit();
									rCurrent["TaxAccNo"] = frmTaxType.TaxAccNo;
									rCurrent["TaxRate"] = frmTaxType.TaxRate;
									rCurrent.EndEdit();
								}
							}

							if (rCurrent[TAXTYPETABLENAME].ToString().Trim().Length <= 8)
							{
								string taxType = rCurrent[TAXTYPETABLENAME].ToString().Trim();
								string taxAccNo = rCurrent["TaxAccNo"].ToString();
								string taxRate = rCurrent["TaxRate"].ToString();
	
								AutoCreateTaxTypeInDB(taxType, taxRate, taxAccNo);
							}
						}
						else
						{
							validCreditor = false;
							rCurrent.BeginEdit();

							rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
								Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateTaxType) +
								Environment.NewLine;

							rCurrent.EndEdit();
						}
					}
					else
					{
						using (FormYesNoAlways frmYesNoAlways =
								   new FormYesNoAlways(
								   Localizer.GetString(ImportExportStringId.ConfirmMessage_TaxTypeForCreditorAndCompanyNameNotExist,
													   rCurrent[TAXTYPETABLENAME].ToString(), rCurrent["CreditorCode"].ToString(), rCurrent["CompanyName"].ToString()),
								   Localizer.GetString(ImportExportStringId.Code_CreateTaxType)))
						{
							if (frmYesNoAlways.ShowDialog() == DialogResult.Yes)
							{
								this.autoCreateTaxType = frmYesNoAlways.IsAlways;
								using (FormTaxType frmTaxType = new FormTaxType(Localizer.GetString(ImportExportStringId.ErrorMessage_EnterTaxAccNoAndTaxPercentage), myDBSetting))
								{
									if (DialogResult.OK == frmTaxType.ShowDialog())
									{
										rCurrent.BeginEdit();
										rCurrent["TaxRate"] = frmTaxType.TaxRate;
										rCurrent["TaxAccNo"] = frmTaxType.TaxAccNo;
										rCurrent.EndEdit();
									}
								}

								if (rCurrent[TAXTYPETABLENAME].ToString().Trim().Length <= 8)
								{
									string taxType = rCurrent[TAXTYPETABLENAME].ToString().Trim();
									string taxRate = rCurrent["TaxRate"].ToString();
									string taxAccNo = rCurrent["TaxAccNo"].ToString();
									AutoCreateTaxTypeInDB(taxType, taxRate, taxAccNo);
								}
								else
								{
									validCreditor = false;
									rCurrent.BeginEdit();

									rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
										Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateTaxType) +
										Environment.NewLine;

									rCurrent.EndEdit();
								}
							}
							else
							{
								validCreditor = false;
								rCurrent.BeginEdit();

								rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
									Localizer.GetString(ImportExportStringId.ErrorMessage_TaxTypeNotExist) +
									Environment.NewLine;

								rCurrent.EndEdit();
							}
						}
					}
				}

				//Check required columns
				if (isFirstRun || rCurrent["Status"].ToString() == "New")
				{
					// These checks run when the header was present, since an index of -1 skips
					// them, and flag a blank cell. A column absent from the text was filled by the
					// dialogs above instead.
					CheckRequiredColumn(colCurrencyCodeIndex, rCurrent, ref validCreditor);
					CheckRequiredColumn(colStatementTypeIndex, rCurrent, ref validCreditor);
					CheckRequiredColumn(colAgingOnIndex, rCurrent, ref validCreditor);
				}
			}

			//Status exist => Change From NEW To UPDATE
			else
			{
				//if CreditorCode = "", using auto-numbering
				if (rCurrent["CreditorCode"].ToString().Length == 0 && this.AutoCreateCreditorCode)
				{
					// In the update branch, auto-numbering runs only when the flag is already on,
					// and no dialog is shown. validCreditorType is never set on this path, so the
					// session default control account is always used.
					AccountCodeHelper helper = AccountCodeHelper.Create(myDBSetting);
					helper.IsAccNoExistsEvent += new IsAccNoExistsDelegate(CheckCreditor);
					string strTmp;
					
					if (validCreditorType)
					{
						strTmp = helper.GetNextCreditorCode(rCurrent["CreditorControlAcc"].ToString(), rCurrent["CompanyName"].ToString());
					}
					else
					{
						strTmp = helper.GetNextCreditorCode(creditorControlType, rCurrent["CompanyName"].ToString());
					}

					if (strTmp.Length > 0)
					{
						rCurrent["CreditorCode"] = strTmp;
					}
				}

				//Validate PurchaseAgent
				if (string.Compare(rCurrent[PURCHASEAGENTTABLENAME].ToString().Trim(), rOriginal[PURCHASEAGENTTABLENAME].ToString(), true) !=0 && 
					rCurrent[PURCHASEAGENTTABLENAME].ToString().Length != 0 && 
					!PurchaseAgentTable.Rows.Contains(rCurrent[PURCHASEAGENTTABLENAME]))
				{
					// In the update branch, a lookup is checked only when the imported value
					// differs from the stored one, ignoring case and after trimming the imported
					// value. A stored purchase agent "AG01" with an imported "ag01" therefore
					// skips validation.
					if (this.autoCreatePurchaseAgent)
					{
						if (rCurrent[PURCHASEAGENTTABLENAME].ToString().Trim().Length <= 12)
						{
							AutoCreate(PURCHASEAGENTTABLENAME, PURCHASEAGENTTABLENAME, 
								rCurrent[PURCHASEAGENTTABLENAME].ToString().Trim());
						}
						else
						{
							validCreditor = false;
							rCurrent.BeginEdit();

							rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
								Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreatePurchaseAgent) +
								Environment.NewLine;

							rCurrent.EndEdit();
						}
					}
					else
					{
						using (FormYesNoAlways frmYesNoAlways =
								   new FormYesNoAlways(
								   Localizer.GetString(ImportExportStringId.ConfirmMessage_PurchaseAgentForCreditorAndCompanyNameNotExist,
													   rCurrent[PURCHASEAGENTTABLENAME].ToString(),
													   rCurrent["CreditorCode"].ToString(), rCurrent["CompanyName"].ToString()),
								   Localizer.GetString(ImportExportStringId.Code_CreatePurchaseAgent)))
						{
							if (frmYesNoAlways.ShowDialog() == DialogResult.Yes)
							{
								this.autoCreatePurchaseAgent = frmYesNoAlways.IsAlways;
								if (rCurrent[PURCHASEAGENTTABLENAME].ToString().Trim().Length <= 12)
								{
									AutoCreate(PURCHASEAGENTTABLENAME, PURCHASEAGENTTABLENAME, rCurrent[PURCHASEAGENTTABLENAME].ToString().Trim());
								}
								else
								{
									validCreditor = false;
									rCurrent.BeginEdit();

									rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
										Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreatePurchaseAgent) +
										Environment.NewLine;

									rCurrent.EndEdit();
								}
							}
							else
							{
								validCreditor = false;
								rCurrent.BeginEdit();

								rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
									Localizer.GetString(ImportExportStringId.ErrorMessage_PurchaseAgentNotExist) +
									Environment.NewLine;

								rCurrent.EndEdit();
							}
						}
					}
				}

				//Validate AreaCode
				if (string.Compare(rCurrent["AreaCode"].ToString().Trim(), rOriginal["AreaCode"].ToString(), true) != 0&&
					rCurrent["AreaCode"].ToString().Length != 0 && 
					!AreaTable.Rows.Contains(rCurrent["AreaCode"]))
				{
					// Areas in the update branch are created or confirmed in the same way as in
					// the insert branch. The confirmation text here is built directly rather than
					// localized.
					if (this.autoCreateArea)
					{
						if (rCurrent["AreaCode"].ToString().Trim().Length <= areaLength)
						{
							AutoCreateWithoutIsActive(AREATABLENAME, "AreaCode", 
								rCurrent["AreaCode"].ToString().Trim());
						}
						else
						{
							validCreditor = false;
							rCurrent.BeginEdit();

							rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
								Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateAreaCode) +
								Environment.NewLine;

							rCurrent.EndEdit();
						}
					}
					else
					{
						using (FormYesNoAlways frmYesNoAlways =
								   new FormYesNoAlways(
								   string.Format("AreaCode - {0} for CreditorCode - {1} and CompanyName - {2} does not exist. Do you want system create for you?",
								   rCurrent["AreaCode"].ToString(), rCurrent["CreditorCode"].ToString(), rCurrent["CompanyName"].ToString()),
								   Localizer.GetString(ImportExportStringId.Code_CreateAreaCode)))
						{
							if (frmYesNoAlways.ShowDialog() == DialogResult.Yes)
							{
								this.autoCreateArea = frmYesNoAlways.IsAlways;
								if (rCurrent["AreaCode"].ToString().Trim().Length <= areaLength)
								{
									AutoCreateWithoutIsActive(AREATABLENAME, "AreaCode", 
										rCurrent["AreaCode"].ToString().Trim());
								}
								else
								{
									validCreditor = false;
									rCurrent.BeginEdit();

									rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
										Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateAreaCode) +
										Environment.NewLine;

									rCurrent.EndEdit();
								}
							}
							else
							{
								validCreditor = false;
								rCurrent.BeginEdit();

								rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
									Localizer.GetString(ImportExportStringId.ErrorMessage_AreaCodeNotExist) +
									Environment.NewLine;

								rCurrent.EndEdit();
							}
						}
					}
				}

				//Validate CreditorType
				if (string.Compare(rCurrent[CREDITORTYPETABLENAME].ToString().Trim(), rOriginal[CREDITORTYPETABLENAME].ToString(), true) !=0 && 
					rCurrent[CREDITORTYPETABLENAME].ToString().Length != 0 &&
					!CreditorTypeTable.Rows.Contains(rCurrent[CREDITORTYPETABLENAME]))
				{
					// Creditor types in the update branch keep the 20-character limit.
					if (this.autoCreateCreditorType)
					{
						if (rCurrent[CREDITORTYPETABLENAME].ToString().Trim().Length <= 20)
						{
							AutoCreate(CREDITORTYPETABLENAME, CREDITORTYPETABLENAME, 
								rCurrent[CREDITORTYPETABLENAME].ToString().Trim());
						}
						else
						{
							validCreditor = false;
							rCurrent.BeginEdit();

							rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
								Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateCreditorType) +
								Environment.NewLine;

							rCurrent.EndEdit();
						}
					}
					else
					{
						using (FormYesNoAlways frmYesNoAlways =
								   new FormYesNoAlways(
								   Localizer.GetString(ImportExportStringId.ConfirmMessage_CreditorTypeForCompanyNameNotExist,
													   rCurrent[CREDITORTYPETABLENAME].ToString(), rCurrent["CreditorCode"].ToString(), rCurrent["CompanyName"].ToString()),
								   Localizer.GetString(ImportExportStringId.Code_CreateCreditorType)))
						{
							if (frmYesNoAlways.ShowDialog() == DialogResult.Yes)
							{
								this.autoCreateCreditorType = frmYesNoAlways.IsAlways;
								if (rCurrent[CREDITORTYPETABLENAME].ToString().Trim().Length <= 20)
								{
									AutoCreate(CREDITORTYPETABLENAME, CREDITORTYPETABLENAME, rCurrent[CREDITORTYPETABLENAME].ToString().Trim());
								}
								else
								{
									validCreditor = false;
									rCurrent.BeginEdit();

									rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
										Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateCreditorType) +
										Environment.NewLine;

									rCurrent.EndEdit();
								}
							}
							else
							{
								validCreditor = false;
								rCurrent.BeginEdit();

								rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
									Localizer.GetString(ImportExportStringId.ErrorMessage_CreditorTypeNotExist) +
									Environment.NewLine;

								rCurrent.EndEdit();
							}
						}
					}
				}

				//Validate DisplayTerm
				if (string.Compare(rCurrent["DisplayTerm"].ToString().Trim(), rOriginal["DisplayTerm"].ToString(), false) !=0 && 
					rCurrent["DisplayTerm"].ToString().Length != 0)
				{
					// This comparison counts case, unlike the other lookups. A stored "C.O.D."
					// with an imported "c.o.d." is therefore validated again before being
					// normalized below.
					CreditTerm pCreditTerm = null;
				
					if (rCurrent["DisplayTerm"].ToString().Trim().Length <= 30)
					{
						pCreditTerm = new CreditTerm(rCurrent["DisplayTerm"].ToString());
						if (!TermsTable.Rows.Contains(rCurrent["DisplayTerm"].ToString()))
						{
							if (this.autoCreateDisplayTerm)
							{
								AutoCreateTermInDB(pCreditTerm.ToString(), rCurrent["DisplayTerm"].ToString());										
							}
							else
							{
								using (FormYesNoAlways frmYesNoAlways =
										   new FormYesNoAlways(
										   Localizer.GetString(ImportExportStringId.ConfirmMessage_DisplayTermForCreditorAndCompanyNameNotExist,
											   								rCurrent["DisplayTerm"].ToString(), rCurrent["CreditorCode"].ToString(),
											   								rCurrent["CompanyName"].ToString()),
										   Localizer.GetString(ImportExportStringId.Code_CreateDisplayTerm)))
								{
									if (frmYesNoAlways.ShowDialog() == DialogResult.Yes)
									{
										this.autoCreateDisplayTerm = frmYesNoAlways.IsAlways;
										DisplayTerm.Create(myDBSetting);
										AutoCreateTermInDB(pCreditTerm.ToString(), rCurrent["DisplayTerm"].ToString());										
									}
									else
									{
										validCreditor = false;
										rCurrent.BeginEdit();

										rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
											Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateDisplayTerm) +
											Environment.NewLine;

										rCurrent.EndEdit();
									}
								}
							}						
						}
					}
					else
					{
						validCreditor = false;
						rCurrent.BeginEdit();

						rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
							Localizer.GetString(ImportExportStringId.ErrorMessage_DisplayTermLenthLargerThan30) +
							Environment.NewLine;

						rCurrent.EndEdit();
					}
				}
				// Normalization runs whether or not the term changed, so every updated row's
				// DisplayTerm takes the Terms-table spelling whenever a case-insensitive match
				// exists.
				rCurrent["DisplayTerm"] = GetDisplayTermStringInTable(TermsTable,rCurrent["DisplayTerm"].ToString());
				rCurrent.EndEdit();

				
				if (string.Compare(rCurrent["CurrencyCode"].ToString().Trim(), rOriginal["CurrencyCode"].ToString(), true)  != 0 && 
					rCurrent["CurrencyCode"].ToString().Length != 0 &&
					!CurrencyTable.Rows.Contains(rCurrent["CurrencyCode"]))
				{
					// With auto-create on, a currency code longer than 5 characters is neither
					// created nor reported in this block. The length check near the end still
					// flags it when the CURRENCYCODE header was present.
					if (this.autoCreateCurrencyCode)
					{
						using (FormCurrency frmCurrency = new FormCurrency(Localizer.GetString(ImportExportStringId.ErrorMessage_EnterBankBuyAndBankSellRate), myDBSetting))
						{
							if (DialogResult.OK == frmCurrency.ShowDialog())
							{
								rCurrent.BeginEdit();
								rCurrent["BankBuyRate"] = frmCurrency.BankBuyRate;
								rCurrent["BankSellRate"] = frmCurrency.BankSellRate;
								rCurrent.EndEdit();
							}
						}

						if (rCurrent["CurrencyCode"].ToString().Trim().Length <= 5)
						{
							string currencyCode = rCurrent["CurrencyCode"].ToString();
							string bankBuyRate = rCurrent["BankBuyRate"].ToString();
							string bankSellRate = rCurrent["BankSellRate"].ToString();

							AutoCreateCurrencyInDB(currencyCode, bankBuyRate, bankSellRate);
						}
					}
					else
					{
						using (FormYesNoAlways frmYesNoAlways =
								   new FormYesNoAlways(
								   Localizer.GetString(ImportExportStringId.ConfirmMessage_CurrencyCodeForCreditorAndCompanyNameNotExist,
													   rCurrent["CurrencyCode"].ToString(), rCurrent["CreditorCode"].ToString(), rCurrent["CompanyName"].ToString()),
								   Localizer.GetString(ImportExportStringId.Code_CreateCurrencyCode)))
						{
							if (frmYesNoAlways.ShowDialog() == DialogResult.Yes)
							{
								this.autoCreateCurrencyCode = frmYesNoAlways.IsAlways;
								FormCurrency frmCurrency = new FormCurrency(Localizer.GetString(ImportExportStringId.ErrorMessage_EnterBankBuyAndBankSellRate), myDBSetting);
								if (DialogResult.OK == frmCurrency.ShowDialog())
								{
									rCurrent.BeginEdit();
									rCurrent["BankBuyRate"] = frmCurrency.BankBuyRate;
									rCurrent["BankSellRate"] = frmCurrency.BankSellRate;
									rCurrent.EndEdit();
								}

								if (rCurrent["CurrencyCode"].ToString().Trim().Length <= 5)
								{
									string currencyCode = rCurrent["CurrencyCode"].ToString();
									string bankBuyRate = rCurrent["BankBuyRate"].ToString();
									string bankSellRate = rCurrent["BankSellRate"].ToString();

									AutoCreateCurrencyInDB(currencyCode, bankBuyRate, bankSellRate);
								}
								else
								{
									validCreditor = false;
									rCurrent.BeginEdit();

									rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
										Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateCurrencyCode) +
										Environment.NewLine;

									rCurrent.EndEdit();
								}
							}
							else
							{
								validCreditor = false;
								rCurrent.BeginEdit();

								rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
									Localizer.GetString(ImportExportStringId.ErrorMessage_CurrencyCodeNotExist) +
									Environment.NewLine;

								rCurrent.EndEdit();
							}
						}
					}
				}

				//Validate PriceCategory
				if (string.Compare(rCurrent[PRICECATEGORYTABLENAME].ToString().Trim(), rOriginal[PRICECATEGORYTABLENAME].ToString(), true) != 0 && 
					rCurrent[PRICECATEGORYTABLENAME].ToString().Length != 0 && 
					!PriceCategoryTable.Rows.Contains(rCurrent[PRICECATEGORYTABLENAME]))
				{
					// Price categories in the update branch keep the 12-character limit and are
					// created without an IsActive value.
					if (this.autoCreatePriceCategory)
					{
						if (rCurrent[PRICECATEGORYTABLENAME].ToString().Trim().Length <= 12)
						{
							AutoCreateWithoutIsActive(PRICECATEGORYTABLENAME, PRICECATEGORYTABLENAME, 
								rCurrent[PRICECATEGORYTABLENAME].ToString().Trim());
						}
						else
						{
							validCreditor = false;
							rCurrent.BeginEdit();

							rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
								Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreatePriceCategory) +
								Environment.NewLine;

							rCurrent.EndEdit();
						}
					}
					else
					{
						using (FormYesNoAlways frmYesNoAlways =
								   new FormYesNoAlways(
								   Localizer.GetString(ImportExportStringId.ConfirmMessage_PriceCategoryForCreditorAndCompanyNameNotExist,
													   rCurrent[PRICECATEGORYTABLENAME].ToString(), rCurrent["CreditorCode"].ToString(), rCurrent["CompanyName"].ToString()),
								   Localizer.GetString(ImportExportStringId.Code_CreatePriceCategory)))
						{
							if (frmYesNoAlways.ShowDialog() == DialogResult.Yes)
							{
								this.autoCreatePriceCategory = frmYesNoAlways.IsAlways;
								if (rCurrent[PRICECATEGORYTABLENAME].ToString().Trim().Length <= 12)
								{
									AutoCreateWithoutIsActive(PRICECATEGORYTABLENAME, PRICECATEGORYTABLENAME, 
										rCurrent[PRICECATEGORYTABLENAME].ToString().Trim());
								}
								else
								{
									validCreditor = false;
									rCurrent.BeginEdit();

									rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
										Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreatePriceCategory) +
										Environment.NewLine;

									rCurrent.EndEdit();
								}
							}
							else
							{
								validCreditor = false;
								rCurrent.BeginEdit();

								rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
									Localizer.GetString(ImportExportStringId.ErrorMessage_PriceCategoryNotExist) +
									Environment.NewLine;

								rCurrent.EndEdit();
							}
						}
					}
				}

				//Validate TaxType
				if (string.Compare(rCurrent[TAXTYPETABLENAME].ToString().Trim(), rOriginal[TAXTYPETABLENAME].ToString(), true) != 0 && 
					rCurrent[TAXTYPETABLENAME].ToString().Length != 0 && 
					!TaxTypeTable.Rows.Contains(rCurrent[TAXTYPETABLENAME]))
				{
					// Tax types in the update branch keep the 8-character limit and the dialog for
					// account and rate.
					if (this.autoCreateTaxType)
					{
						if (rCurrent[TAXTYPETABLENAME].ToString().Trim().Length <= 8)
						{
							using (FormTaxType frmTaxType = new FormTaxType(Localizer.GetString(ImportExportStringId.ErrorMessage_EnterTaxAccNoAndTaxPercentage), myDBSetting))
							{
								if (DialogResult.OK == frmTaxType.ShowDialog())
								{
									rCurrent.BeginEdit();
									rCurrent["TaxAccNo"] = frmTaxType.TaxAccNo;
									rCurrent["TaxRate"] = frmTaxType.TaxRate;
									rCurrent.EndEdit();
								}
							}

							if (rCurrent[TAXTYPETABLENAME].ToString().Trim().Length <= 8)
							{
								string taxType = rCurrent[TAXTYPETABLENAME].ToString();
								string taxAccNo = rCurrent["TaxAccNo"].ToString();
								string taxRate = rCurrent["TaxRate"].ToString();
	
								AutoCreateTaxTypeInDB(taxType, taxRate, taxAccNo);
							}
						}
						else
						{
							validCreditor = false;
							rCurrent.BeginEdit();

							rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
								Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateTaxType) +
								Environment.NewLine;

							rCurrent.EndEdit();
						}
					}
					else
					{
						using (FormYesNoAlways frmYesNoAlways =
								   new FormYesNoAlways(
								   Localizer.GetString(ImportExportStringId.ConfirmMessage_TaxTypeForCreditorAndCompanyNameNotExist,
													   rCurrent[TAXTYPETABLENAME].ToString(), rCurrent["CreditorCode"].ToString(), rCurrent["CompanyName"].ToString()),
								   Localizer.GetString(ImportExportStringId.Code_CreateTaxType)))
						{
							if (frmYesNoAlways.ShowDialog() == DialogResult.Yes)
							{
								this.autoCreateTaxType = frmYesNoAlways.IsAlways;
								FormTaxType frmTaxType =new FormTaxType(Localizer.GetString(ImportExportStringId.ErrorMessage_EnterTaxAccNoAndTaxPercentage), myDBSetting);
								if (DialogResult.OK == frmTaxType.ShowDialog())
								{
									rCurrent.BeginEdit();
									rCurrent["TaxRate"] = frmTaxType.TaxRate;
									rCurrent["TaxAccNo"] = frmTaxType.TaxAccNo;
									rCurrent.EndEdit();
								}


								if (rCurrent[TAXTYPETABLENAME].ToString().Trim().Length <= 8)
								{
									string taxType = rCurrent[TAXTYPETABLENAME].ToString();
									string taxRate = rCurrent["TaxRate"].ToString();
									string taxAccNo = rCurrent["TaxAccNo"].ToString();
									AutoCreateTaxTypeInDB(taxType, taxRate, taxAccNo);
								}
								else
								{
									validCreditor = false;
									rCurrent.BeginEdit();

									rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
										Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateTaxType) +
										Environment.NewLine;

									rCurrent.EndEdit();
								}
							}
							else
							{
								validCreditor = false;
								rCurrent.BeginEdit();

								rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
									Localizer.GetString(ImportExportStringId.ErrorMessage_TaxTypeNotExist) +
									Environment.NewLine;

								rCurrent.EndEdit();
							}
						}
					}
				}
			}


			//Validate CreditorCode
			if (rCurrent[0].ToString().Length == 0)
			{
				// Index 0 is CreditorCode, because CreateCreditorTable adds that column first.
				// Reordering those columns would change what this check reads.
				validCreditor = false;
				rCurrent.BeginEdit();

				rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
					Localizer.GetString(ImportExportStringId.ErrorMessage_CreditorCodeCannotEmpty) +
					Environment.NewLine;

				rCurrent.EndEdit();
			}

			// A quote in the code is rejected. Because the row becomes invalid, it also never
			// reaches the duplicate-check filter below, where the code is pasted into a quoted
			// literal.
			if (rCurrent["CreditorCode"].ToString().Trim().IndexOf("'") >= 0)
			{
				validCreditor = false;
				rCurrent.BeginEdit();

				rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
					Localizer.GetString(ImportExportStringId.ErrorMessage_CreditorCodeCannotContainQuote) +
					Environment.NewLine;

				rCurrent.EndEdit();
			}

			// A code that is not yet a creditor but already names a general-ledger account is
			// refused, so an import cannot create a creditor over an existing account number.
			if (rCurrent["CreditorCode"].ToString().Trim().Length != 0 &&
				!CreditorTable.Rows.Contains(rCurrent["CreditorCode"]) &&
				GLMastTable.Rows.Contains(rCurrent["CreditorCode"]))
			{
				validCreditor = false;
				rCurrent.BeginEdit();

				rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
					Localizer.GetString(ImportExportStringId.ErrorMessage_CreditorCodeExistInOtherAcc) +
					Environment.NewLine;

				rCurrent.EndEdit();
			}

			//Validate Account Group
			if (rCurrent["AccountGroup"].ToString().Trim().Length != 0 && !PostingAccountGroupTable.Rows.Contains(rCurrent["AccountGroup"]))
			{
				// AccountGroup must already exist in PostingAccountGroupTable, and no auto-create
				// is offered for it.
				validCreditor = false;
				rCurrent.BeginEdit();

				rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
					Localizer.GetString(ImportExportStringId.ErrorMessage_AccountGroupNotExist) +
					Environment.NewLine;

				rCurrent.EndEdit();
			}
			
			//Check string length
			CheckStringLength(0, rCurrent, 80, ref validCreditor);
			// The call above measures whichever header came first in the text, at position 0,
			// against 80. The calls from here on pair each known header with its limit, and
			// CheckStringLength skips any header that is absent.
			CheckStringLength(colDesc2Index, rCurrent, 80, ref validCreditor);
			CheckStringLength(colRegisterNoIndex, rCurrent, 25, ref validCreditor);
			CheckStringLength(colDisplayTermIndex, rCurrent, 30, ref validCreditor);
			CheckStringLength(colTaxTypeIndex, rCurrent, 8, ref validCreditor);
			CheckStringLength(colAddress1Index, rCurrent, 40, ref validCreditor);
			CheckStringLength(colAddress2Index, rCurrent, 40, ref validCreditor);
			CheckStringLength(colAddress3Index, rCurrent, 40, ref validCreditor);
			CheckStringLength(colAddress4Index, rCurrent, 40, ref validCreditor);
			CheckStringLength(colPostCodeIndex, rCurrent, 10, ref validCreditor);
			CheckStringLength(colPhone1Index, rCurrent, 25, ref validCreditor);
			CheckStringLength(colPhone2Index, rCurrent, 25, ref validCreditor);
			CheckStringLength(colFax1Index, rCurrent, 25, ref validCreditor);
			CheckStringLength(colFax2Index, rCurrent, 25, ref validCreditor);
			CheckStringLength(colAttentionIndex, rCurrent, 40, ref validCreditor);
			// The area limit is the database width read at the top, so it follows the schema
			// rather than a constant.
			CheckStringLength(colAreaCodeIndex, rCurrent, areaLength, ref validCreditor);
			CheckStringLength(colPurchaseAgentIndex, rCurrent, 12, ref validCreditor);
			CheckStringLength(colCreditorTypeIndex, rCurrent, 20, ref validCreditor);
			CheckStringLength(colNatureOfBusinessIndex, rCurrent, 40, ref validCreditor);
			CheckStringLength(colWebURLIndex, rCurrent, 80, ref validCreditor);
			CheckStringLength(colEmailAddressIndex, rCurrent, 80, ref validCreditor);
			CheckStringLength(colDisplayTermIndex, rCurrent, 30, ref validCreditor);
			// Decimal cells are measured by their string form. For example, 1234567.5 has 9
			// characters and passes, while 12345678.5 has 10 and fails.
			CheckStringLength(colCreditLimitIndex, rCurrent, 9, ref validCreditor);
			CheckStringLength(colStatementTypeIndex, rCurrent, 1, ref validCreditor);
			CheckStringLength(colAgingOnIndex, rCurrent, 1, ref validCreditor);
			CheckStringLength(colCurrencyCodeIndex, rCurrent, 5, ref validCreditor);

			CheckStringLength(colExemptNoIndex, rCurrent, 60, ref validCreditor);
			CheckStringLength(colPriceCategoryIndex, rCurrent, 12, ref validCreditor);
			CheckStringLength(colDiscountPercentIndex, rCurrent, 9, ref validCreditor);
			CheckStringLength(colDetailDiscountIndex, rCurrent, 12, ref validCreditor);
			CheckStringLength(colOverdueLimitIndex, rCurrent, 9, ref validCreditor);			
			CheckStringLength(colHasBonusPointIndex, rCurrent, 1, ref validCreditor);
			CheckStringLength(colIsActiveIndex, rCurrent, 1, ref validCreditor);
			CheckStringLength(colIsGroupCompanyIndex, rCurrent, 1, ref validCreditor);
			CheckStringLength(colAccountGroupIndex, rCurrent, 12, ref validCreditor);
			CheckStringLength(colTaxRegisterNoIndex, rCurrent, 20, ref validCreditor);
			CheckStringLength(colInclusiveTaxIndex, rCurrent, 1, ref validCreditor);
			CheckStringLength(colSelfBilledApprovalNoIndex, rCurrent, 20, ref validCreditor);

			// UDF uniter field Validation
			for (int i = 0; i < myCreditorUDFTable.Count; i++)
			{
				// A Text UDF longer than its defined size is an error. A required UDF of any type
				// whose cell is DBNull is also an error. The column is looked up as "UDF_" plus
				// the field name, found however its case is written.
				if (myCreditorUDFTable[i].Type == UDFType.Text)
				{
					if (rCurrent["UDF_" + myCreditorUDFTable[i].Name].ToString().Length > myCreditorUDFTable[i].TextProperties.Size)
					{
						validCreditor = false;
						rCurrent.BeginEdit();

						rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
							Localizer.GetString(ImportExportStringId.ErrorMessage_UDFExceedLengthLimit,myCreditorUDFTable[i].Name) +
							Environment.NewLine;

						rCurrent.EndEdit();
					}
					else if (myCreditorUDFTable[i].Properties.Required && rCurrent["UDF_" + myCreditorUDFTable[i].Name] == DBNull.Value)
					{
						validCreditor = false;
						rCurrent.BeginEdit();

						rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
							Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDFMissing,myCreditorUDFTable[i].Name) +
							Environment.NewLine;

						rCurrent.EndEdit();
					}
				}
				else if (myCreditorUDFTable[i].Properties.Required && rCurrent["UDF_" + myCreditorUDFTable[i].Name] == DBNull.Value)
				{
					validCreditor = false;
					rCurrent.BeginEdit();

					rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
						Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDFMissing,myCreditorUDFTable[i].Name) +
						Environment.NewLine;

					rCurrent.EndEdit();
				}
			}


			//Check Duplicate Key
			if (validCreditor)
			{
				// The filter compares the status with NEW without regard to case, since a
				// standalone DataTable is case-insensitive by default. For two rows with code
				// S001, the first finds no match and becomes New. The second finds the first, and
				// becomes Error because its own status is not New.
				DataRow[] duplicateRows = myImportCreditorTable.Select("CreditorCode = '" + rCurrent["CreditorCode"].ToString() + "' and status = 'NEW'");
				rCurrent.BeginEdit();
				if (duplicateRows.Length != 0)
				{
					if (rCurrent["Status"].ToString() != Localizer.GetString(ImportExportStringId.Code_New))
					{
						rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
						validCreditor = false;
					}
				}
				else
				{
					rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_New);
				}
				rCurrent.EndEdit();
			}

			//Decide current row is valid or not.
			if (validCreditor)
			{
				// This sets the final state. A valid row becomes New or Update depending on
				// whether the code was already a creditor, while any failure anywhere above makes
				// it Error with Successed false.
				if (newCreditor)
				{
					rCurrent.BeginEdit();
					rCurrent["Successed"] = true;
					rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_New);
					rCurrent.EndEdit();
				}
				else
				{
					rCurrent.BeginEdit();
					rCurrent["Successed"] = true;
					rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Update);
					rCurrent.EndEdit();
				}
			}
			else
			{
				rCurrent.BeginEdit();
				rCurrent["Successed"] = false;
				rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
				rCurrent.EndEdit();
			}
		}


		/// <summary>
		/// The method returns the Terms-table spelling of a display term matched after trimming and
		/// without regard to case. It returns the input unchanged when the table is null or has no
		/// match.
		/// </summary>
		private string GetDisplayTermStringInTable(System.Data.DataTable dt,string tmp)
		{
			if(dt == null)
			{
				return(tmp);
			}
			else
			{
				foreach (DataRow r in dt.Rows)
				{
					if ( string.Compare(
							r["DisplayTerm"].ToString().ToUpperInvariant().Trim(),
							tmp.ToUpperInvariant().Trim(), true) == 0)
					{
						return(r["DisplayTerm"].ToString());
					}
				}	
			}
			return(tmp);
		}


		/// <summary>
		/// The column is found by the header text at the given position, and the check is skipped
		/// when the position is -1. For example, an ADDRESS1 value of 45 characters against a limit
		/// of 40 clears canUpdate and appends a message naming ADDRESS1 and 40.
		/// </summary>
		private void CheckStringLength(int textColIndex, DataRow rCurrent, int length, ref bool canUpdate)
		{
			if (textColIndex == -1)
			{
				return;
			}
			
			if (rCurrent.Table.Columns.IndexOf(myTextCols[textColIndex]) >= 0 && 
				rCurrent[myTextCols[textColIndex]].ToString().Length > length )
			{
				canUpdate = false;
				rCurrent.BeginEdit();

				rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
					Localizer.GetString(ImportExportStringId.ErrorMessage_ExceededLengthLimit,myTextCols[textColIndex],length.ToString()) +
					Environment.NewLine;

				rCurrent.EndEdit();
			}
		}

		/// <summary>
		/// This flags an empty cell in a column whose header is present. It is skipped when the
		/// index is -1, and it clears canUpdate just as the length check does.
		/// </summary>
		private void CheckRequiredColumn(int textColIndex, DataRow rCurrent, ref bool canUpdate)
		{
			if (textColIndex == -1)
			{
				return;
			}
			
			if (rCurrent.Table.Columns.IndexOf(myTextCols[textColIndex]) >= 0 &&			
				rCurrent[myTextCols[textColIndex]].ToString().Length == 0 )
			{
				canUpdate = false;
				rCurrent.BeginEdit();

				rCurrent["StatusDesc"] = rCurrent["StatusDesc"] +
					Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnEmpty,myTextCols[textColIndex]) +
					Environment.NewLine;

				rCurrent.EndEdit();
			}
		}


		/// <summary>
		/// Each position is found by exact, case-sensitive matching against the upper-cased
		/// headers, and is -1 when the header is absent. This must run after myTextCols has been
		/// filled from the current text.
		/// </summary>
		private void TextColumnIndex()
		{
            colDesc2Index                 = Array.IndexOf(myTextCols, "DESC2");
            colRegisterNoIndex            = Array.IndexOf(myTextCols, "REGISTERNO");
            colAddress1Index              = Array.IndexOf(myTextCols, "ADDRESS1");
            colAddress2Index              = Array.IndexOf(myTextCols, "ADDRESS2");
            colAddress3Index              = Array.IndexOf(myTextCols, "ADDRESS3");
            colAddress4Index              = Array.IndexOf(myTextCols, "ADDRESS4");
            colPostCodeIndex              = Array.IndexOf(myTextCols, "POSTCODE");
            colAttentionIndex             = Array.IndexOf(myTextCols, "ATTENTION");
            colPhone1Index                = Array.IndexOf(myTextCols, "PHONE1");
            colPhone2Index                = Array.IndexOf(myTextCols, "PHONE2");
            colFax1Index                  = Array.IndexOf(myTextCols, "FAX1");
            colFax2Index                  = Array.IndexOf(myTextCols, "FAX2");
            colAreaCodeIndex              = Array.IndexOf(myTextCols, "AREACODE");
            colPurchaseAgentIndex         = Array.IndexOf(myTextCols, "PURCHASEAGENT");
            colCreditorTypeIndex          = Array.IndexOf(myTextCols, "CREDITORTYPE");
            colNatureOfBusinessIndex      = Array.IndexOf(myTextCols, "NATUREOFBUSINESS");
            colWebURLIndex                = Array.IndexOf(myTextCols, "WEBURL");
            colEmailAddressIndex          = Array.IndexOf(myTextCols, "EMAILADDRESS");
            colDisplayTermIndex           = Array.IndexOf(myTextCols, "DISPLAYTERM");
            colCreditLimitIndex           = Array.IndexOf(myTextCols, "CREDITLIMIT");
            colAgingOnIndex               = Array.IndexOf(myTextCols, "AGINGON");
            colStatementTypeIndex         = Array.IndexOf(myTextCols, "STATEMENTTYPE");
            colCurrencyCodeIndex          = Array.IndexOf(myTextCols, "CURRENCYCODE");
            colNoteIndex                  = Array.IndexOf(myTextCols, "NOTE");
            colExemptNoIndex              = Array.IndexOf(myTextCols, "EXEMPTNO");
            colExpiryDateIndex            = Array.IndexOf(myTextCols, "EXPIRYDATE");
            colPriceCategoryIndex         = Array.IndexOf(myTextCols, "PRICECATEGORY");
            colTaxTypeIndex               = Array.IndexOf(myTextCols, "TAXTYPE");
            colGSTStatusVerifiedDateIndex = Array.IndexOf(myTextCols, "GSTSTATUSVERIFIEDDATE");
            colInclusiveTaxIndex          = Array.IndexOf(myTextCols, "InclusiveTax");
            colDiscountPercentIndex       = Array.IndexOf(myTextCols, "DISCOUNTPERCENT");
            colDetailDiscountIndex        = Array.IndexOf(myTextCols, "DETAILDISCOUNT");
            colOverdueLimitIndex          = Array.IndexOf(myTextCols, "OVERDUELIMIT");
            colHasBonusPointIndex         = Array.IndexOf(myTextCols, "HASBONUSPOINT");
            colIsGroupCompanyIndex        = Array.IndexOf(myTextCols, "ISGROUPCOMPANY");
            colIsActiveIndex              = Array.IndexOf(myTextCols, "ISACTIVE");
            colBankBuyRateIndex           = Array.IndexOf(myTextCols, "BANKBUYRATE");
            colBankSellRateIndex          = Array.IndexOf(myTextCols, "BANKSELLRATE");
            colStatusIndex                = Array.IndexOf(myTextCols, "STATUS");

            colContactIndex               = Array.IndexOf(myTextCols, "CONTACT");
            colDepartmentIndex            = Array.IndexOf(myTextCols, "DEPARTMENT");
            colTitleIndex                 = Array.IndexOf(myTextCols, "TITLE");
            colMobilePhoneIndex           = Array.IndexOf(myTextCols, "MOBILEPHONE");
            colDirectPhoneIndex           = Array.IndexOf(myTextCols, "DIRECTPHONE");
            colDirectFaxIndex             = Array.IndexOf(myTextCols, "DIRECTFAX");
            colEmailAddressContactIndex   = Array.IndexOf(myTextCols, "EMAILADDRESS");
            colIMAddressIndex             = Array.IndexOf(myTextCols, "IMADDRESS");
            colAccountGroupIndex          = Array.IndexOf(myTextCols, "ACCOUNTGROUP");
            colTaxRegisterNoIndex         = Array.IndexOf(myTextCols, "TAXREGISTERNO");
            colSelfBilledApprovalNoIndex  = Array.IndexOf(myTextCols, "SELFBILLEDAPPROVALNO");
            colCreditorControlAccIndex    = Array.IndexOf(myTextCols, "CREDITORCONTROLACC");
		}

		/// <summary>
		/// Every column allows nulls. InclusiveTax defaults to F, DiscountPercent to 0,
		/// IsGroupCompany to F and IsActive to T, and several update rules in SaveDataSet depend on
		/// those defaults. CreditorCode must stay the first column because UpdateDataSet reads it
		/// by index 0.
		/// </summary>
		private void CreateCreditorTable()
		{
			myImportCreditorTable = new DataTable();
			myImportCreditorTable.Columns.AddRange(
				new DataColumn[] {
					//Creditor
					AddColumn("CreditorCode", typeof(string), true),
					AddColumn("CompanyName", typeof(string), true),
					AddColumn("Desc2", typeof(string), true),
					AddColumn("RegisterNo", typeof(string), true),
					AddColumn("Address1", typeof(string), true),
					AddColumn("Address2", typeof(string), true),
					AddColumn("Address3", typeof(string), true),
					AddColumn("Address4", typeof(string), true),
					AddColumn("PostCode", typeof(string), true),
					AddColumn("Attention", typeof(string), true),
					AddColumn("Phone1", typeof(string), true),
					AddColumn("Phone2", typeof(string), true),
					AddColumn("Fax1", typeof(string), true),
					AddColumn("Fax2", typeof(string), true),
					AddColumn("AreaCode", typeof(string), true), 
	 				AddColumn(PURCHASEAGENTTABLENAME, typeof(string), true), 
					AddColumn(CREDITORTYPETABLENAME, typeof(string), true),
					AddColumn("NatureOfBusiness", typeof(string), true),
					AddColumn("WebURL", typeof(string), true),
					AddColumn("EmailAddress", typeof(string), true),
					AddColumn("DisplayTerm", typeof(string), true),
					AddColumn("CreditLimit", typeof(decimal), true),
					AddColumn("AgingOn", typeof(string), true),
					AddColumn("StatementType", typeof(string), true),
					AddColumn("CurrencyCode", typeof(string), true), 
					AddColumn("Note", typeof(string), true), 
					AddColumn("ExemptNo", typeof(string), true), 
					AddColumn("ExpiryDate", typeof(DateTime), true), 
					AddColumn(PRICECATEGORYTABLENAME, typeof(string), true), 
					AddColumn(TAXTYPETABLENAME, typeof(string), true), 
					AddColumn("GSTStatusVerifiedDate", typeof(DateTime), true), 
					AddColumn("InclusiveTax", typeof(string), true, 'F'), 
					AddColumn("DiscountPercent", typeof(decimal), true, 0), 
					AddColumn("DetailDiscount", typeof(string), true), 
					AddColumn("OverdueLimit", typeof(decimal), true), 
					AddColumn("IsGroupCompany", typeof(string), true, "F"), 
					AddColumn("IsActive", typeof(string), true, 'T'), 
					AddColumn("BankBuyRate", typeof(decimal), true), 
					AddColumn("BankSellRate", typeof(decimal), true), 
					AddColumn("TaxRate", typeof(decimal), true),
					AddColumn("TaxAccNo", typeof(string), true),

					//Contact
					AddColumn("Contact", typeof(string), true), 
					AddColumn("Department", typeof(string), true), 
					AddColumn("Title", typeof(string), true), 
					AddColumn("MobilePhone", typeof(string), true), 
					AddColumn("DirectPhone", typeof(string), true), 
					AddColumn("DirectFax", typeof(string), true), 
					AddColumn("EmailAddressContact", typeof(string), true), 
					AddColumn("IMAddress", typeof(string), true), 
					AddColumn("AccountGroup", typeof(string), true),
					AddColumn("TaxRegisterNo", typeof(string), true),
					AddColumn("CreditorControlAcc", typeof(string), true),
					AddColumn("SelfBilledApprovalNo", typeof(string), true),

					//System
					AddColumn("RowNo", typeof(int), true), 
					AddColumn("Successed", typeof(bool), true), 
					AddColumn("Status", typeof(string), true), 
					AddColumn("StatusDesc", typeof(string), true),
					AddColumn("IsImported", typeof(bool), true)
				});

			// YesNo UDFs get string columns so they can hold "T" or "F". DateTime, Decimal and
			// Integer UDFs get typed columns, and every other type, Memo included, falls back to
			// string. Each column carries the field's default value and its UDF type name.
			for (int i = 0; i < myCreditorUDFTable.Count; i++)
			{
				Type colType ;
				if( myCreditorUDFTable[i].Type == UDFType.YesNo)
				{
					colType = typeof(string);
				}
				else if ( myCreditorUDFTable[i].Type == UDFType.DateTime)
				{
					colType = typeof(DateTime);
				}
				else if  (myCreditorUDFTable[i].Type == UDFType.Decimal)
				{
					colType = typeof(decimal);
				}
				else if ( myCreditorUDFTable[i].Type == UDFType.Integer)
				{
					colType = typeof(int);
				}
				else
				{
					colType = typeof(string);
				}
				myImportCreditorTable.Columns.Add(
					AddColumn("UDF_" + myCreditorUDFTable[i].Name, colType, true, myCreditorUDFTable[i].Properties.DefaultValue,myCreditorUDFTable[i].Type.ToString())
					);
			}
		}

		/// <summary>
		/// This is the plain column builder without a default value. It passes null, which the next
		/// overload treats as "no default".
		/// </summary>
		private DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull)
		{
			return AddColumn(columnName, columnType, allowDBNull, null);
		}

		/// <summary>
		/// The caption is the column name. DefaultValue is set only for a non-null value, so
		/// columns built without one default to DBNull.
		/// </summary>
		private DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull, object defaultValue)
		{
			DataColumn	col	= new DataColumn();

			col.DataType		=	columnType;
			col.AllowDBNull	=	allowDBNull;
			if (defaultValue != null)
			{
				col.DefaultValue	= defaultValue;
			}
			col.Caption			= columnName;
			col.ColumnName = columnName;
			return col;
		}
		
		public static void AgingOnLookupEditBuilder(RepositoryItemLookUpEdit agingOn)
		{
			agingOn.DisplayMember = "Display";
			agingOn.ValueMember = "ValueMember";
			agingOn.NullText = "";
			DevExpress.XtraEditors.Controls.LookUpColumnInfo	firstColumn;
			firstColumn = new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Display", "Aging On", 100);
			agingOn.Columns.Add(firstColumn);
			DataTable listTable = new DataTable();
			listTable.Columns.Add("Display");
			listTable.Columns.Add("ValueMember");
			DataRow r = listTable.NewRow();
			r["Display"] = "Invoice Date";
			r["ValueMember"] = "I";
			listTable.Rows.Add(r);

			r = listTable.NewRow();
			r["Display"] = "Due Date";
			r["ValueMember"] = "D";
			listTable.Rows.Add(r);		
			agingOn.DataSource = listTable;
		}

		/// <summary>
		/// This works like the aging builder, with three options: Open Item (O), Balance Forward
		/// (B) and No Statement (N).
		/// </summary>
		public static void StatementTypeLookupEditBuilder(RepositoryItemLookUpEdit statementType)
		{
			statementType.DisplayMember = "Display";
			statementType.ValueMember = "ValueMember";
			statementType.NullText = "";
			DevExpress.XtraEditors.Controls.LookUpColumnInfo	firstColumn;
			firstColumn = new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Display", "Statement Type", 100);
			statementType.Columns.Add(firstColumn);

			DataTable listTable = new DataTable();
			listTable.Columns.Add("Display");
			listTable.Columns.Add("ValueMember");
			DataRow r = listTable.NewRow();
			r["Display"] = "Open Item";
			r["ValueMember"] = "O";
			listTable.Rows.Add(r);

			r = listTable.NewRow();
			r["Display"] = "Balance Forward";
			r["ValueMember"] = "B";
			listTable.Rows.Add(r);

			r = listTable.NewRow();
			r["Display"] = "No Statement";
			r["ValueMember"] = "N";
			listTable.Rows.Add(r);		
			statementType.DataSource = listTable;
		}

		/// <summary>
		/// This overload also tags the column with a UDFType extended property when udfType is
		/// non-empty. The import loop reads that tag to spot Memo UDFs.
		/// </summary>
		private DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull, object defaultValue, string udfType)
		{
			DataColumn	col	= new DataColumn();

			col.DataType		=	columnType;
			col.AllowDBNull	=	allowDBNull;
			if (defaultValue != null)
			{
				col.DefaultValue	= defaultValue;
			}
			col.Caption			= columnName;
			col.ColumnName = columnName;

			if (udfType.Length != 0)
			{
				col.ExtendedProperties.Add("UDFType", udfType);
			}

			return col;
		}


		/// <summary>
		/// The base version loads nothing and returns -1. It is called after parsing and again
		/// after saving, to refresh DBCreditorDataSet.
		/// </summary>
		protected virtual int LoadCreditorCodeTable()
		{
			return -1;
		}

		/// <summary>
		/// The base version does nothing. It is called before validation so that the lookup tables
		/// in myFKDataSet are ready for the Rows.Contains checks.
		/// </summary>
		protected virtual void LoadFKTable()
		{
		}

		/// <summary>
		/// The base version returns null. UpdateDataSet enumerates the rows of the result whenever
		/// a row gives a CreditorControlAcc.
		/// </summary>
		protected virtual System.Data.DataTable LoadCreditorControlAcc()
		{
			return null;
		}
		
		/// <summary>
		/// The base version does nothing. UpdateDataSet calls it with the lookup table name, the
		/// key column and the trimmed new code, for purchase agents and creditor types.
		/// </summary>
		protected virtual void AutoCreate(string tableName, string columnName, string createValue)
		{}

        /// <summary>
        /// The base version does nothing. It is used for areas and price categories.
        /// </summary>
        protected virtual void AutoCreateWithoutIsActive(string tableName, string columnName, string createValue)
		{}

		/// <summary>
		/// The base version does nothing. It receives the CreditTerm string form and the display
		/// text of the missing term.
		/// </summary>
		protected virtual void AutoCreateTermInDB(string term, string displayTerm)
		{}

		/// <summary>
		/// The base version does nothing. The rates arrive as strings taken from the row, which may
		/// be blank when the rate form was cancelled.
		/// </summary>
		protected virtual void AutoCreateCurrencyInDB(string currencyCode, string bankBuyRate, string bankSellRate)
		{}

		/// <summary>
		/// The base version does nothing. The rate and account arrive as strings from the row's
		/// TaxRate and TaxAccNo cells.
		/// </summary>
		protected virtual void AutoCreateTaxTypeInDB(string taxType, string taxRate, string taxAccNo)
		{}
	}
}
