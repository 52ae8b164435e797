/*
 * Turns tab-delimited text with a header row into AP payment documents and saves the ones that
 * pass validation. Create chooses the SQL Server subclass and builds a flat import table from
 * fixed columns plus one column per master and detail UDF. ImportFromTabDelimitedText fills that
 * table, calls LoadAPPaymentTable and LoadFKTable to load existing payments and lookup tables, and
 * then calls InsertIntoDataSet. InsertIntoDataSet groups consecutive rows into masters with detail
 * and knock-off rows, and validates each master. SaveDataSet relies on those split tables, so it
 * only works after an import. It creates or updates each master not marked as an error, records
 * the outcome in StatusDesc, drops imported masters and reloads the existing payments.
 */
namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.APPayment
{
    #region Using Directives
    using System;
    using System.Collections.Generic;
    using System.Data;

    using CYDETOR.Data;
    using CYDETOR.Misc;
    using CYDETOR.Application;
    using CYDETOR.Localization;

    using CYDETOR.TelroNex.Document;
    using CYDETOR.TelroNex.Common;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.TelroNex.RegistryID.Misc;

    using CYDETOR.TelroNex.ARAP.APPayment;
    using CYDETOR.TelroNex.UDF;

    using Convert = CYDETOR.Data.Convert;
    #endregion

	/// <summary>
	/// Instances come only from Create, because the constructor is internal. Create returns an
	/// ImportAPPaymentSQL. The two virtual Load methods are empty in this class, so the
	/// existing-payment and lookup datasets hold whatever that subclass, or the DBIphistDataSet
	/// setter, puts in them.
	/// </summary>
	public class ImportAPPayment
	{
		#region Constructor

		/// <summary>
		/// Table names used as keys into myDBAPPaymentDataSet. The APPayment name also keys the
		/// master UDF definitions.
		/// </summary>
		protected const string APPAYMENTTABLENAME = "APPayment";
		protected const string APPAYMENTDETAILTABLENAME = "APPaymentDetail";
		protected const string APPAYMENTKNOCKOFFTABLENAME = "APPaymentKnockOff";

		/// <summary>
		/// Table names used as keys into myFKDataSet. PAYMENTMETHODTABLENAME also serves as the
		/// payment method column name in the import and detail tables.
		/// </summary>
		protected const string CREDITORTABLENAME = "Creditor";
		protected const string PROJECTTABLENAME = "Project";
		protected const string DEPARTMENTTABLENAME = "Department";
		protected const string TAXTYPETABLENAME = "TaxType";
		protected const string CURRENCYTABLENAME = "Currency";
		protected const string APINVOICETABLENAME = "APInvoice";
		protected const string APDEBITNOTETABLENAME = "APDebitNote";
		protected const string PAYMENTMETHODTABLENAME = "PaymentMethod";

		/// <summary>
		/// Connection settings, set by Create. They are passed to every data access, document
		/// numbering, registry and login lookup.
		/// </summary>
		protected DBSetting myDBSetting;
		/// <summary>
		/// Flat table with one row per data line of the text. Fixed columns come first, then UDF_
		/// and UDF_DETAIL_ columns. It is cleared and refilled on each import.
		/// </summary>
		DataTable myImportAPPaymentTable;
		/// <summary>
		/// Master, detail and knock-off tables rebuilt by each SplitTable call and linked by
		/// DocKey. InsertIntoDataSet then moves them into a fresh myImportAPPaymentDataSet.
		/// </summary>
		DataTable myAPPaymentMaster;
		DataTable myAPPaymentDetail;
		DataTable myAPPaymentKnockOff;

		/// <summary>
		/// Existing payments, looked up by DocNo to tell new documents from updates. The knock-off
		/// and lookup tables used by validation live in myFKDataSet.
		/// </summary>
		protected DataSet myDBAPPaymentDataSet;
		protected DataSet myFKDataSet;
		protected DataSet myImportAPPaymentDataSet;

		/// <summary>
		/// Upper-cased, trimmed header names in the order of the text columns. The col...Index
		/// fields below are positions in this array, not in any DataTable.
		/// </summary>
		string[] myTextCols;
		/// <summary>
		/// When this is anything other than the exact text "Update" (null included), a DocNo
		/// already in APPaymentTable marks the master as an error.
		/// </summary>
		string duplicateDocNoAction;
		/// <summary>
		/// UDF definitions for the master and the detail. CreateAPPaymentTable, the split methods,
		/// validation and save all walk these in the same way.
		/// </summary>
		UDFTable myAPPaymentUDFTable;
		UDFTable myAPPaymentDTLUDFTable;
		bool myAllowByPassTaxTransSeverity;

		#region ColIndex
        /// <summary>
        /// Positions of each known header in myTextCols, set by TextColumnIndex. A value of -1
        /// means the text had no such header, and the length checks then skip that column.
        /// </summary>
        int colDocNoIndex;
        int colDocNo2Index;
        int colDocDateIndex;
        int colCreditorCodeIndex ;
        int colDescriptionIndex ;
        int colProjNoIndex;
        int colDeptNoIndex;
        int colCurrencyCodeIndex ;
        int colToHomeRateIndex ;
        int colToCreditorRateIndex ;
        int colNoteIndex ;
        int colDocKeyIndex ;
        int colCancelledIndex;
        int colStatusIndex;
        int colPaymentMethodIndex;
        int colChequeNoIndex;
        int colPaymentAmtIndex;
        int colBankChargeIndex;
        int colPaymentByIndex;
        int colFloatDayIndex;
        int colIsRCHQIndex;
        int colRCHQDateIndex;
        int colBankChargeTaxTypeIndex;
        int colBankChargeTaxRefNoIndex;
        int colBankChargeProjNoIndex;
        int colBankChargeDeptNoIndex;
        int colKnockOffDocTypeIndex;
        int colKnockOffDocNoIndex ;
        int colKnockOffAmtIndex;

		/// <summary>
		/// Date format, held as an int cast to DateTimeUtils.DateFormat, that is passed to
		/// ParseDate for DOCDATE and RCHQDATE cells.
		/// </summary>
		public int DateTimeOption;

		/// <summary>
		/// Read-only views of the header positions. Each is 0 before the first import and -1 after
		/// one when that header was missing.
		/// </summary>
		public int ColDocNoIndex
		{
			get
			{
				return this.colDocNoIndex;
			}
		}
		public int ColDocNo2Index
		{
			get
			{
				return this.colDocNo2Index;
			}
		}

		 public int ColDocDateIndex
		 {
			 get
			 {
				 return this.colDocDateIndex;
			 }
		 }

        public int ColCreditorCodeIndex
        {
            get
            {
                return this.colCreditorCodeIndex;
            }
        }

        public int ColDescriptionIndex
        {
            get
            {
                return this.colDescriptionIndex;
            }
        }

        public int ColProjNoIndex
        {
            get
            {
                return this.colProjNoIndex;
            }
        }
		 
		 public int ColDeptNoIndex 
		 {
			 get 
			 {
				 return this.colDeptNoIndex;
			 }
		 }

		 public int ColCurrencyCodeIndex 
		 {
			 get 
			 {
				 return this.colCurrencyCodeIndex;
			 }
		 }

		 public int ColToHomeRateIndex 
		 {
			 get 
			 {
				 return this.colToHomeRateIndex;
			 }
		 }

		 public int ColToCreditorRateIndex 
		 {
			 get 
			 {
				 return this.colToCreditorRateIndex;
			 }
		 }

		 public int ColNoteIndex 
		 {
			 get 
			 {
				 return this.colNoteIndex;
			 }
		 }

		 public int ColDocKeyIndex
		 {
			 get 
			 {
				 return this.colDocKeyIndex;
			 }
		 }

		 public int ColCancelledIndex 
		 {
			 get 
			 {
				 return this.colCancelledIndex;
			 }
		 }

		 public int ColStatusIndex 
		 {
			 get 
			 {
				 return this.colStatusIndex;
			 }
		 }

		 public int ColPaymentMethodIndex 
		 {
			 get 
			 {
				 return this.colPaymentMethodIndex;
			 }
		 }

		 public int ColChequeNoIndex 
		 {
			 get 
			 {
				 return this.colChequeNoIndex;
			 }
		 }

		 public int ColPaymentAmtIndex 
		 {
			 get 
			 {
				 return this.colPaymentAmtIndex;
			 }
		 }

		 public int ColBankChargeIndex 
		 {
			 get 
			 {
				 return this.colBankChargeIndex;
			 }
		 }

		 public int ColPaymentByIndex 
		 {
			 get 
			 {
				 return this.colPaymentByIndex;
			 }
		 }

		 public int ColFloatDayIndex 
		 {
			 get 
			 {
				 return this.colFloatDayIndex;
			 }
		 }

		 public int ColIsRCHQIndex 
		 {
			 get 
			 {
				 return this.colIsRCHQIndex;
			 }
		 }

		 public int ColRCHQDateIndex 
		 {
			 get 
			 {
				 return this.colRCHQDateIndex;
			 }
		 }

		 public int ColBankChargeTaxTypeIndex 
		 {
			 get 
			 {
				 return this.colBankChargeTaxTypeIndex;
			 }
		 }

		 public int ColBankChargeTaxRefNoIndex 
		 {
			 get 
			 {
				 return this.colBankChargeTaxRefNoIndex;
			 }
		 }

		 public int ColBankChargeProjNoIndex 
		 {
			 get 
			 {
				 return this.colBankChargeProjNoIndex;
			 }
		 }

		 public int ColBankChargeDeptNoIndex 
		 {
			 get 
			 {
				 return this.colBankChargeDeptNoIndex;
			 }
		 }

		 public int ColKnockOffDocTypeIndex 
		 {
			 get 
			 {
				 return this.colKnockOffDocTypeIndex;
			 }
		 }

		 public int ColKnockOffDocNoIndex 
		 {
			 get 
			 {
				 return this.colKnockOffDocNoIndex;
			 }
		 }

		 public int ColKnockOffAmtIndex 
		 {
			 get 
			 {
				 return this.colKnockOffAmtIndex;
			 }
		 }
		#endregion

		/// <summary>
		/// The setter replaces the table outright. The import methods then clear and refill
		/// whatever table is assigned here.
		/// </summary>
		public DataTable ImportAPPaymentTable
		{
			get
			{
				return this.myImportAPPaymentTable;
			}
			set
			{
				this.myImportAPPaymentTable = value;
			}
		}
		/// <summary>
		/// These properties look the table up in myDBAPPaymentDataSet on every call, so they
		/// reflect the dataset the Load method or the setter last provided.
		/// </summary>
		public DataTable APPaymentTable
		{
			get
			{
				return this.myDBAPPaymentDataSet.Tables[APPAYMENTTABLENAME];
			}
		}

		public DataTable APPaymentDetailTable
		{
			get
			{
				return this.myDBAPPaymentDataSet.Tables[APPAYMENTDETAILTABLENAME];
			}
		}

		public DataTable APPaymentKnockOffTable
		{
			get
			{
				return this.myDBAPPaymentDataSet.Tables[APPAYMENTKNOCKOFFTABLENAME];
			}
		}

		/// <summary>
		/// Split tables exposed after an import. The master table also carries RowNo, Successed,
		/// Status, StatusDesc, IsImported and TotalAmount.
		/// </summary>
		public DataTable ImportAPPaymentMasterTable
		{
			get
			{
				return this.myAPPaymentMaster;
			}
		}

		public DataTable ImportAPPaymentDetailTable
		{
			get
			{
				return this.myAPPaymentDetail;
			}
		}

		public DataTable ImportAPPaymentKnockOffTable
		{
			get
			{
				return this.myAPPaymentKnockOff;
			}
		}

		/// <summary>
		/// UpdateDataSet and UpdateDataSetOnKnockOff search these tables with Rows.Find, which
		/// needs a primary key. Creditor, Project, Department, TaxType and PaymentMethod need a
		/// single key. APInvoice and APDebitNote need a two-part key: document number first, then
		/// creditor code.
		/// </summary>
		public DataTable CreditorTable
		{
			get
			{
				return this.myFKDataSet.Tables[CREDITORTABLENAME];
			}
		}

		public DataTable ProjectTable
		{
			get
			{
				return this.myFKDataSet.Tables[PROJECTTABLENAME];
			}
		}

		public DataTable DepartmentTable
		{
			get
			{
				return this.myFKDataSet.Tables[DEPARTMENTTABLENAME];
			}
		}

		public DataTable TaxTypeTable
		{
			get
			{
				return this.myFKDataSet.Tables[TAXTYPETABLENAME];
			}
		}

		public DataTable CurrencyTable
		{
			get
			{
				return this.myFKDataSet.Tables[CURRENCYTABLENAME];
			}
		}

		public DataTable APInvoiceTable
		{
			get
			{
				return this.myFKDataSet.Tables[APINVOICETABLENAME];
			}
		}

		public DataTable APDebitNoteTable
		{
			get
			{
				return this.myFKDataSet.Tables[APDEBITNOTETABLENAME];
			}
		}

		public DataTable PaymentMethodTable
		{
			get
			{
				return this.myFKDataSet.Tables[PAYMENTMETHODTABLENAME];
			}
		}
		/// <summary>
		/// Same dataset that APPaymentTable, APPaymentDetailTable and APPaymentKnockOffTable read
		/// from.
		/// </summary>
		public DataSet DBIphistDataSet
		{
			get
			{
				return this.myDBAPPaymentDataSet;
			}
			set
			{
				this.myDBAPPaymentDataSet = value;
			}
		}
		/// <summary>
		/// Set by each import from the header row. Assigning it by hand changes the column names
		/// that the length checks use.
		/// </summary>
		public string[] TextCols
		{
			get
			{
				return this.myTextCols;
			}
			set
			{
				this.myTextCols = value;
			}
		}

		/// <summary>
		/// Compared with the exact text "Update" in UpdateDataSet.
		/// </summary>
		public string DuplicateDocNoAction
		{
			get
			{
				return this.duplicateDocNoAction;
			}
			set
			{
				this.duplicateDocNoAction = value;
			}
		}
		public CYDETOR.Data.DBSetting DBSetting
		{
			get
			{
				return myDBSetting;
			}
			set
			{
				myDBSetting = value;
			}
		}

		/// <summary>
		/// Cleared at the start of each import. It collects unknown-column messages and cell
		/// conversion messages, one per line. Neither kind stops the import.
		/// </summary>
		string myError;
		public string Error
		{
			get
			{
				return myError;
			}
			set
			{
				myError = value;
			}
		}

		/// <summary>
		/// Font and size passed to Rtf.ToRichText when a RichText UDF cell is turned into rich
		/// text.
		/// </summary>
		public string RichTextFont { get; set; }

		public int RichTextSize { get; set; }

		/// <summary>
		/// Copied onto the APPaymentDataAccess instance that SaveDataSet creates.
		/// </summary>
		public bool AllowByPassTaxTransSeverity
		{
			get
			{
				return myAllowByPassTaxTransSeverity;
			}
			set
			{
				myAllowByPassTaxTransSeverity = value;
			}
		}
		#endregion


		#region Protected Function

		internal ImportAPPayment()
		{

		}

		/// <summary>
		/// Only SQL Server is handled; any other server type goes to
		/// ThrowServerTypeNotSupportedException. The UDF tables must exist before
		/// CreateAPPaymentTable runs, because it adds one import column per UDF. Detail UDF
		/// definitions are loaded under "APPaymentDTL".
		/// </summary>
		public static ImportAPPayment Create(DBSetting dbSetting)
		{
			ImportAPPayment myResult = null;
			if (dbSetting.ServerType == DBServerType.SQLServer)
			{
				myResult = new ImportAPPaymentSQL();
			}
			else
			{
				dbSetting.ThrowServerTypeNotSupportedException();
			}
			myResult.myDBSetting = dbSetting;
			myResult.myAPPaymentUDFTable = new UDFTable(APPAYMENTTABLENAME, dbSetting);
			myResult.myAPPaymentDTLUDFTable = new UDFTable("APPaymentDTL", dbSetting);
			
			myResult.CreateAPPaymentTable();
			return myResult;
		}

		/// <summary>
		/// Returns false when the text has no rows or no DOCNO header. Otherwise it returns true if
		/// at least one data row was read. Unknown headers only add to Error, and their cells are
		/// ignored. After the rows are read, the DocNo and knock-off numbers are collected, the
		/// datasets are loaded, and the rows are split and validated.
		/// </summary>
		public bool ImportFromTabDelimitedText(string tabText)
		{
			myError = "";
			DataTable myTextDataTable = StringHelper.TabDelimittedTextToDataTable(tabText);
			if (myTextDataTable.Rows.Count == 0)
			{
				return false;
			}
			// Row 0 is the header row. Names are upper-cased and trimmed. Lookups by name in a
			// DataColumnCollection fall back to case-insensitive matching, so "DOCNO" still finds
			// the DocNo column.
			this.myTextCols = new string[myTextDataTable.Columns.Count];
			for (int colIndex = 0; colIndex < myTextDataTable.Columns.Count; colIndex++)
			{
				this.myTextCols[colIndex] = myTextDataTable.Rows[0][colIndex].ToString().ToUpperInvariant().Trim();
			}
			// Drops rows from any earlier import before refilling.
			this.myImportAPPaymentTable.Clear();
			bool hasDocNo = false;
			foreach (string colName in myTextCols)
			{
				// Only a DOCNO header lets the import go on. Every other fixed column may be
				// absent and is then left at its default.
				if (colName == "DOCNO")
					hasDocNo = true;
				if (!this.myImportAPPaymentTable.Columns.Contains(colName))
				{
					myError = myError + Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnNameError, colName) + Environment.NewLine;
				}
			}

            // The flat table has already been cleared at this point, and Error may already list
            // bad headers.
            if (!hasDocNo)
                return false;

			// Starts at 1 to skip the header row. RowNo therefore numbers the first data line as
			// 1.
			for (int rowIndex = 1; rowIndex < myTextDataTable.Rows.Count; rowIndex++)
			{
				DataRow dr = myTextDataTable.Rows[rowIndex];
				DataRow newRow = myImportAPPaymentTable.NewRow();
				newRow.BeginEdit();

				for (int colIndex = 0; colIndex < this.myTextCols.Length; colIndex++)
				{
					string colName = this.myTextCols[colIndex];
					int dcIndex = myImportAPPaymentTable.Columns.IndexOf(colName);
					if (dcIndex >= 0)
					{
						// A cell that fails conversion, such as a bad date or number, is left at its
						// column default or null, and a non-blank one is reported in Error. The row
						// is still added.
						try
						{
							// DOCDATE is always parsed, even when blank. A parse failure on a
							// blank cell is caught and not reported.
							if (colName == "DOCDATE")
							{
								DateTimeUtils.DateFormat tmpFormat = (DateTimeUtils.DateFormat)DateTimeOption;
								newRow[colName] = DateTimeUtils.ParseDate(dr[colIndex].ToString(),
																		tmpFormat);
								DateTimeOption = (int)tmpFormat;
							}
							else if (colName == "RCHQDATE")
							{
								DateTimeUtils.DateFormat tmpFormat = (DateTimeUtils.DateFormat)DateTimeOption;
								if (dr[colIndex].ToString().Length > 0)
								{
									newRow[colName] = DateTimeUtils.ParseDate(dr[colIndex].ToString(),
																			tmpFormat);
								}
								DateTimeOption = (int)tmpFormat;
							}
							else
							{
								// UDF_DETAIL_ columns also start with "UDF_", so detail RichText
								// UDFs are converted here too. The UDFType property is set on
								// every UDF column by CreateAPPaymentTable.
								if (colName.StartsWith("UDF_"))
								{
									if (newRow.Table.Columns[dcIndex].ExtendedProperties["UDFType"].ToString() == UDFType.RichText.ToString())
									{
										newRow[dcIndex] = CYDETOR.Misc.Rtf.ToRichText(this.RichTextFont, this.RichTextSize, dr[colIndex].ToString().TrimEnd());
										// Skips the plain string assignment below for a converted
										// rich-text cell.
										continue;
									}
								}
								

								// Other cells are assigned as trimmed text, and the DataRow
								// converts them to the column type. A value that does not convert
								// throws into the catch below.
								newRow[dcIndex] = dr[colIndex].ToString().TrimEnd();
							}
						}
						catch (Exception ex) { if (dr[colIndex].ToString().Trim().Length > 0) myError += ex.Message + Environment.NewLine; }
					}
				}
				newRow["RowNo"] = rowIndex;

				newRow.EndEdit();
				this.myImportAPPaymentTable.Rows.Add(newRow);
			}

			// Every row contributes its DocNo, blanks included. A knock-off number goes to the PB
			// or the PD list only when the type is exactly "PB" or "PD", case-sensitive.
			List<string> docNoList = new List<string>();
			List<string> knockOffPBDocNoList = new List<string>();
			List<string> knockOffPDDocNoList = new List<string>();
			foreach (DataRow dr in myImportAPPaymentTable.Rows)
			{
				docNoList.Add(dr["DocNo"].ToString().Trim());
				if (dr["KnockOffDocType"].ToString().Equals("PB"))
				{
					knockOffPBDocNoList.Add(dr["KnockOffDocNo"].ToString().Trim());
				}
				else if (dr["KnockOffDocType"].ToString().Equals("PD"))
				{
					knockOffPDDocNoList.Add(dr["KnockOffDocNo"].ToString().Trim());
				}
			}

			// Existing payments must be loaded before InsertIntoDataSet, because validation uses
			// APPaymentTable to decide between new and update. The PB and PD lists let the lookup
			// load only the invoices and debit notes that are referenced.
			LoadAPPaymentTable(StringHelper.ToList2String(docNoList.ToArray()));
			LoadFKTable(StringHelper.ToList2String(knockOffPBDocNoList.ToArray()), StringHelper.ToList2String(knockOffPDDocNoList.ToArray()));

			InsertIntoDataSet();
			// Marks the flat rows as unchanged after splitting, so later edits can be told apart
			// from the import itself.
			this.myImportAPPaymentTable.AcceptChanges();
			if (this.myImportAPPaymentTable.Rows.Count > 0)
				return true;
			else
				return false;
		}



		/// <summary>
		/// TextColumnIndex must run first, since the length checks read the header positions.
		/// SplitTable has already validated each master against its header alone. Knock-off
		/// messages are then gathered and passed into the per-detail validation. For example,
		/// details of 100 and 50 on one master give a TotalAmount of 150.
		/// </summary>
		void InsertIntoDataSet()
		{
			TextColumnIndex();
			SplitTable();
			decimal totalPaymentAmt;
			foreach (DataRow rCurrent in myAPPaymentMaster.Rows)
			{
				string statusDesc = "";
				foreach (DataRow rKnockOff in myAPPaymentKnockOff.Select("DocKey = '" + rCurrent["DocKey"].ToString() + "'"))
				{
					statusDesc = statusDesc + UpdateDataSetOnKnockOff(rKnockOff, rCurrent);
				}

				totalPaymentAmt = 0;
				foreach (DataRow rDetail in myAPPaymentDetail.Select("DocKey = '" + rCurrent["DocKey"].ToString() + "'"))
				{
					// Each call resets StatusDesc to the text passed in before adding its own
					// messages. That text is carried on to the next detail row, so an error on any
					// detail row makes the master fail.
					UpdateDataSet(rCurrent, rDetail, statusDesc, true);
					statusDesc = rCurrent["StatusDesc"].ToString();
					totalPaymentAmt = totalPaymentAmt + Convert.ToDecimal(rDetail["PaymentAmt"]);
				}
				// Written after the detail loop, so a master whose detail rows were all skipped
				// gets 0.
				rCurrent["TotalAmount"] = totalPaymentAmt;
			}

			// Both relations are built with constraints off, so detail or knock-off rows without a
			// matching master cause no constraint error. Each SplitTable call makes new tables,
			// which is why they can be added to a new DataSet every time.
			DataColumn myAPPaymentMasterCol = myAPPaymentMaster.Columns["DocKey"];
			DataColumn myAPPaymentDetailCol = myAPPaymentDetail.Columns["DocKey"];
			DataColumn myAPPaymentKnockOffCol = myAPPaymentKnockOff.Columns["DocKey"];

			myImportAPPaymentDataSet = new DataSet();
			myImportAPPaymentDataSet.Tables.Add(myAPPaymentMaster);
			myImportAPPaymentDataSet.Tables.Add(myAPPaymentDetail);
			myImportAPPaymentDataSet.Tables.Add(myAPPaymentKnockOff);
			myImportAPPaymentDataSet.Relations.Add("MasterDetailRelation", myAPPaymentMasterCol, myAPPaymentDetailCol, false);
			myImportAPPaymentDataSet.Relations.Add("MasterKnockOffRelation", myAPPaymentMasterCol, myAPPaymentKnockOffCol, false);
		}

		/// <summary>
		/// Returns true if at least one master was saved. Errors while saving one master go into
		/// its StatusDesc, and the loop moves on to the next master. Masters whose Status equals
		/// the localized Error code are skipped entirely.
		/// </summary>
		public bool SaveDataSet()
		{
			bool successSave = false;

			// Marks any edits made to the flat table since the import as accepted before saving.
			this.myImportAPPaymentTable.AcceptChanges();
			APPaymentDataAccess apPayment = APPaymentDataAccess.Create(this.myDBSetting);
			// This first entity is replaced on every pass: it is either loaded by DocKey or
			// replaced with a new one.
			APPaymentEntity modifyAPPayment = apPayment.NewAPPayment();
			apPayment.AllowByPassTaxTransSeverity = this.myAllowByPassTaxTransSeverity;

			foreach (DataRow mastRow in myAPPaymentMaster.Rows)
			{
				try
				{
					// Status was set by UpdateDataSet, and it is compared as localized text.
					if (mastRow["Status"].ToString() == Localizer.GetString(ImportExportStringId.Code_Error))
						continue;

					try
					{
						// A DocNo found in the loaded payments loads that document for update. A
						// failed lookup or load is treated the same as not found, so the row is
						// then saved as a new document.
						DataRow[] apRow = this.APPaymentTable.Select("DocNo ='" + StringHelper.ToSingleQuoteString(mastRow["DocNo"].ToString().Trim()) + "'");
						if (apRow.Length > 0)
						{
							modifyAPPayment = apPayment.GetAPPayment(Convert.ToInt64(apRow[0]["DocKey"]));
						}
						else
						{
							modifyAPPayment = null;
						}
					}
					catch (Exception)
					{
						modifyAPPayment = null;
					}

					if (modifyAPPayment == null)
					{
						modifyAPPayment = apPayment.NewAPPayment();
						modifyAPPayment.CreditorCode = mastRow["CreditorCode"].ToString();

						// For "<<NEW>>", the number comes from the first payment method's
						// numbering when the registry setting is on and that detail has a method.
						// Otherwise it comes from the "PV" numbering. The DocDate is passed to the
						// number generator in both cases.
						if (mastRow["DocNo"].ToString().Trim().ToUpperInvariant() == "<<NEW>>")
						{
							Document document = Document.CreateDocument(myDBSetting);
							bool followPaymentMethod = DBRegistry.Create(myDBSetting).GetBoolean(new PaymentVoucherNoFollowFirstPaymentMethod());
							bool setPVNo = false;
                            DataRow[] dtlRow = myAPPaymentDetail.Select("DocKey = '" + mastRow["DocKey"].ToString() + "'");
							if (followPaymentMethod && dtlRow.Length > 0)
							{
								string paymentMethodCode = dtlRow[0]["PaymentMethod"].ToString();
								if (paymentMethodCode.Length > 0)
								{

									string pvNo = document.IncreaseNextNumber(paymentMethodCode, true, Convert.ToDateTime(mastRow["DocDate"]));
									// Written back into the master row so that the entity and the
									// result grid show the generated number.
									mastRow["DocNo"] = pvNo;
									setPVNo = true;
								}
							}

							if (!setPVNo)
							{
								string pvNo = document.IncreaseNextNumber("PV", "", Convert.ToDateTime(mastRow["DocDate"]));
								mastRow["DocNo"] = pvNo;
							}
						}

						modifyAPPayment.DocNo = mastRow["DocNo"].ToString();
						modifyAPPayment.DocNo2 = mastRow["DocNo2"].ToString();
						modifyAPPayment.DocDate = Convert.ToDateTime(mastRow["DocDate"]);
						modifyAPPayment.CreditorCode = mastRow["CreditorCode"].ToString();
						modifyAPPayment.Description = mastRow["Description"].ToString();
						// A blank department or project becomes null rather than an empty string.
						// Detail bank charge fields follow the same rule below.
						if (mastRow["DeptNo"].ToString().Trim().Length == 0)
						{
							modifyAPPayment.DeptNo = null;
						}
						else
						{
							modifyAPPayment.DeptNo = mastRow["DeptNo"].ToString();
						}
						if (mastRow["ProjNo"].ToString().Trim().Length == 0)
						{
							modifyAPPayment.ProjNo = null;
						}
						else
						{
							modifyAPPayment.ProjNo = mastRow["ProjNo"].ToString();
						}
						modifyAPPayment.CurrencyCode = mastRow["CurrencyCode"].ToString();
						modifyAPPayment.ToCreditorRate = Convert.ToDecimal(mastRow["ToCreditorRate"]);
						modifyAPPayment.ToHomeRate = Convert.ToDecimal(mastRow["ToHomeRate"].ToString());
						modifyAPPayment.Note = mastRow["Note"].ToString();

						// Only detail rows kept by InsertIntoDetailTable exist here. A master
						// without any therefore saves with no details.
						foreach (DataRow dtlRow in myAPPaymentDetail.Select("DocKey = '" + mastRow["DocKey"].ToString() + "'"))
						{
							APPaymentDTLEntity newDtl = modifyAPPayment.NewDetail();

							newDtl.PaymentMethod = dtlRow[PAYMENTMETHODTABLENAME].ToString();
							newDtl.ChequeNo = dtlRow["ChequeNo"].ToString();
							newDtl.PaymentAmt = Convert.ToDecimal(dtlRow["PaymentAmt"]);
							newDtl.BankCharge = Convert.ToDecimal(dtlRow["BankCharge"]);
							if (dtlRow["BankChargeTaxType"].ToString().Trim().Length == 0)
							{
								newDtl.BankChargeTaxType = DBNull.Value;
							}
							else
							{
								newDtl.BankChargeTaxType = dtlRow["BankChargeTaxType"].ToString();
							}
							newDtl.ToBankRate = Convert.ToDecimal(dtlRow["ToBankRate"]);
							newDtl.PaymentBy = dtlRow["PaymentBy"].ToString();
							newDtl.FloatDay = Convert.ToInt32(dtlRow["FloatDay"]);
							// "T" sets IsRCHQ and then needs a convertible RCHQDate. Any other
							// non-null value sets it false. Null leaves the entity's own value.
							if (dtlRow["IsRCHQ"] != DBNull.Value)
							{
								if (dtlRow["IsRCHQ"].ToString() == "T")
								{
									newDtl.IsRCHQ = true;
									newDtl.RCHQDate = Convert.ToDateTime(dtlRow["RCHQDate"]);
								}
								else
								{
									newDtl.IsRCHQ = false;
								}
							}
							if (dtlRow["BankChargeDeptNo"].ToString().Trim().Length == 0)
							{
								newDtl.BankChargeDeptNo = null;
							}
							else
							{
								newDtl.BankChargeDeptNo = dtlRow["BankChargeDeptNo"].ToString();
							}
							if (dtlRow["BankChargeProjNo"].ToString().Trim().Length == 0)
							{
								newDtl.BankChargeProjNo = null;
							}
							else
							{
								newDtl.BankChargeProjNo = dtlRow["BankChargeProjNo"].ToString();
							}
							if (dtlRow["BankChargeTaxRefNo"].ToString().Trim().Length == 0)
							{
								newDtl.BankChargeTaxRefNo = DBNull.Value;
							}
							else
							{
								newDtl.BankChargeTaxRefNo = dtlRow["BankChargeTaxRefNo"].ToString();
							}
							// The detail table was cloned from the database schema, so its UDF
							// columns are named "UDF_" and not "UDF_DETAIL_".
							// InsertIntoDetailTable renamed them when copying.
							for (int udfIndex = 0; udfIndex < myAPPaymentDTLUDFTable.Count; udfIndex++)
							{
								if (dtlRow["UDF_" + myAPPaymentDTLUDFTable[udfIndex].Name] != DBNull.Value)
								{
									((CYDETOR.TelroNex.Data.BaseRecord)newDtl).UDF[myAPPaymentDTLUDFTable[udfIndex].Name] = dtlRow["UDF_" + myAPPaymentDTLUDFTable[udfIndex].Name];
								}
							}
						}

						for (int udfIndex = 0; udfIndex < myAPPaymentUDFTable.Count; udfIndex++)
						{
							if (mastRow["UDF_" + myAPPaymentUDFTable[udfIndex].Name] != DBNull.Value)
							{
								modifyAPPayment.UDF[myAPPaymentUDFTable[udfIndex].Name] = mastRow["UDF_" + myAPPaymentUDFTable[udfIndex].Name];
							}
						}

                        // Knock-offs are applied after the details, with the type and number
                        // copied as given and the amount converted to decimal.
                        foreach (DataRow dtlRow in myAPPaymentKnockOff.Select("DocKey = '" + mastRow["DocKey"].ToString() + "'"))
                        {
                            modifyAPPayment.KnockOff(dtlRow["KnockOffDocType"].ToString(), dtlRow["KnockOffDocNo"].ToString(), Convert.ToDecimal(dtlRow["KnockOffAmt"]));
                        }
					}
					else
					{//modify
						if (mastRow["DocNo2"] != DBNull.Value && mastRow["DocNo2"].ToString().Trim() != "")
						{
							modifyAPPayment.DocNo2 = mastRow["DocNo2"].ToString();
						}
						if (mastRow["DocDate"] != DBNull.Value)
						{
							modifyAPPayment.DocDate = Convert.ToDateTime(mastRow["DocDate"]);
						}
						if (mastRow["CreditorCode"] != DBNull.Value && mastRow["CreditorCode"].ToString().Trim() != "")
						{
							modifyAPPayment.CreditorCode = mastRow["CreditorCode"].ToString();
							DataRow creditorRow = this.CreditorTable.Rows.Find(mastRow["CreditorCode"]);
							modifyAPPayment.CurrencyCode = creditorRow["CurrencyCode"].ToString();

						}
						if (mastRow["Description"] != DBNull.Value && mastRow["Description"].ToString().Trim() != "")
						{
							modifyAPPayment.Description = mastRow["Description"].ToString();
						}
						if (mastRow["DeptNo"].ToString().Trim().Length == 0)
						{
							modifyAPPayment.DeptNo = null;
						}
						else
						{
							modifyAPPayment.DeptNo = mastRow["DeptNo"].ToString();
						}
						if (mastRow["ProjNo"].ToString().Trim().Length == 0)
						{
							modifyAPPayment.ProjNo = null;
						}
						else
						{
							modifyAPPayment.ProjNo = mastRow["ProjNo"].ToString();
						}
						if (Convert.ToDecimal(mastRow["ToHomeRate"]) != 0 && mastRow["ToHomeRate"] != DBNull.Value && mastRow["ToHomeRate"].ToString().Trim() != "")
						{
							modifyAPPayment.ToHomeRate = Convert.ToDecimal(mastRow["ToHomeRate"]);
						}
						if (Convert.ToDecimal(mastRow["ToCreditorRate"]) != 0 && mastRow["ToCreditorRate"] != DBNull.Value && mastRow["ToCreditorRate"].ToString().Trim() != "")
						{
							modifyAPPayment.ToCreditorRate = Convert.ToDecimal(mastRow["ToCreditorRate"]);
						}
						if (mastRow["Note"] != DBNull.Value && mastRow["Note"].ToString().Trim() != "")
						{
							modifyAPPayment.Note = mastRow["Note"].ToString();
						}
						// Existing knock-offs and details are cleared and replaced wholesale by
						// the imported rows. A document updated from text with no detail lines
						// loses its details.
						modifyAPPayment.ClearKnockOff();
						modifyAPPayment.ClearDetails();
						foreach (DataRow dtlRow in myAPPaymentDetail.Select("DocKey = '" + mastRow["DocKey"].ToString() + "'"))
						{
							APPaymentDTLEntity newDtl = modifyAPPayment.NewDetail();

							newDtl.PaymentMethod = dtlRow[PAYMENTMETHODTABLENAME].ToString();
							newDtl.ChequeNo = dtlRow["ChequeNo"].ToString();
							newDtl.PaymentAmt = Convert.ToDecimal(dtlRow["PaymentAmt"]);
							newDtl.BankCharge = Convert.ToDecimal(dtlRow["BankCharge"]);
							if (dtlRow["BankChargeTaxType"].ToString().Trim().Length == 0)
							{
								newDtl.BankChargeTaxType = DBNull.Value;
							}
							else
							{
								newDtl.BankChargeTaxType = dtlRow["BankChargeTaxType"].ToString();
							}
							newDtl.ToBankRate = Convert.ToDecimal(dtlRow["ToBankRate"]);
							newDtl.PaymentBy = dtlRow["PaymentBy"].ToString();
							newDtl.FloatDay = Convert.ToInt32(dtlRow["FloatDay"]);
							if (dtlRow["IsRCHQ"] != DBNull.Value)
							{
								if (dtlRow["IsRCHQ"].ToString() == "T")
								{
									newDtl.IsRCHQ = true;
									newDtl.RCHQDate = Convert.ToDateTime(dtlRow["RCHQDate"]);
								}
								else
								{
									newDtl.IsRCHQ = false;
								}
							}
							if (dtlRow["BankChargeDeptNo"].ToString().Trim().Length == 0)
							{
								newDtl.BankChargeDeptNo = null;
							}
							else
							{
								newDtl.BankChargeDeptNo = dtlRow["BankChargeDeptNo"].ToString();
							}
							if (dtlRow["BankChargeProjNo"].ToString().Trim().Length == 0)
							{
								newDtl.BankChargeProjNo = null;
							}
							else
							{
								newDtl.BankChargeProjNo = dtlRow["BankChargeProjNo"].ToString();
							}
							if (dtlRow["BankChargeTaxRefNo"].ToString().Trim().Length == 0)
							{
								newDtl.BankChargeTaxRefNo = DBNull.Value;
							}
							else
							{
								newDtl.BankChargeTaxRefNo = dtlRow["BankChargeTaxRefNo"].ToString();
							}
							for (int udfIndex = 0; udfIndex < myAPPaymentDTLUDFTable.Count; udfIndex++)
							{
								if (dtlRow["UDF_" + myAPPaymentDTLUDFTable[udfIndex].Name] != DBNull.Value)
								{
									((CYDETOR.TelroNex.Data.BaseRecord)newDtl).UDF[myAPPaymentDTLUDFTable[udfIndex].Name] = dtlRow["UDF_" + myAPPaymentDTLUDFTable[udfIndex].Name];
								}
							}
						}

						for (int udfIndex = 0; udfIndex < myAPPaymentUDFTable.Count; udfIndex++)
						{
							if (mastRow["UDF_" + myAPPaymentUDFTable[udfIndex].Name] != DBNull.Value)
							{
								modifyAPPayment.UDF[myAPPaymentUDFTable[udfIndex].Name] = mastRow["UDF_" + myAPPaymentUDFTable[udfIndex].Name];
							}
						}

						foreach (DataRow dtlRow in myAPPaymentKnockOff.Select("DocKey = '" + mastRow["DocKey"].ToString() + "'"))
						{
							modifyAPPayment.KnockOff(dtlRow["KnockOffDocType"].ToString(), dtlRow["KnockOffDocNo"].ToString(), Convert.ToDecimal(dtlRow["KnockOffAmt"]));
						}
					}
					// IsImported is set only after a successful save. ClearRowThatImported uses
					// that flag to drop the master.
					apPayment.SaveAPPayment(modifyAPPayment, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);
					successSave = true;
					mastRow["IsImported"] = true;
				}
				catch (AppException e)
				{
					mastRow["StatusDesc"] = e.Message;
				}
				catch (Exception saveEx)
				{
					mastRow["StatusDesc"] = saveEx.Message;
				}

			}

			ClearRowThatImported();
			this.myImportAPPaymentTable.AcceptChanges();
			// The flat table still holds every imported row, so existing payments are reloaded for
			// all of their DocNos. A later validation run can then treat saved documents as
			// existing.
			List<string> docNoList = new List<string>();
			foreach (DataRow dr in myImportAPPaymentTable.Rows)
			{
				docNoList.Add(dr["DocNo"].ToString().Trim());
			}
			LoadAPPaymentTable(StringHelper.ToList2String(docNoList.ToArray()));

			return successSave;
		}
        
        /// <summary>
        /// Selects into an array first, so removing rows does not disturb the loop. Knock-off rows
        /// of removed masters stay in their table. Rows with a null IsImported do not match.
        /// </summary>
        void ClearRowThatImported()
		{
              DataRow[] myAPPaymentMasterRow = myAPPaymentMaster.Select("IsImported = True");
			for (int index = 0; index < myAPPaymentMasterRow.Length; index++)
			{
				foreach (DataRow apPaymentRow in myAPPaymentDetail.Select("DocKey = '" + myAPPaymentMasterRow[index]["DocKey"].ToString() + "'"))
				{
					myAPPaymentDetail.Rows.Remove(apPaymentRow);
				}
				myAPPaymentMaster.Rows.Remove(myAPPaymentMasterRow[index]);
			}
		}

		/// <summary>
		/// Validates one master, optionally with one of its detail rows, and sets Successed and
		/// Status. A blank DocNo or one absent from the loaded payments counts as a new document and
		/// gets the stricter checks: required fields and non-zero rates. Rows with rDetail null are
		/// validated against the header only. statusDesc carries earlier messages, and any
		/// non-empty text makes the row fail.
		/// </summary>
		public void UpdateDataSet(DataRow rCurrent, DataRow rDetail, string statusDesc, bool isFirstRun)
		{
			bool canUpdate = true;
			if (statusDesc.Length > 0)
			{
				canUpdate = false;
			}
			bool newDoc = false;
			// Any messages added below are appended to the text passed in.
			rCurrent["StatusDesc"] = statusDesc;

			// A blank DocNo, or one not in APPaymentTable, means a new document. "<<NEW>>" is
			// never in that table, so it always counts as new.
			if (rCurrent["DocNo"].ToString().Trim().Trim().Length == 0 || this.APPaymentTable.Select("DocNo ='" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'").Length == 0)
				newDoc = true;

			if (newDoc)
			{
				// For a new document with a known creditor and a blank CurrencyCode, the
				// creditor's currency fills it in.
				if (this.CreditorTable.Rows.Contains(rCurrent["CreditorCode"]) & newDoc)
				{
					DataRow creditorRow = this.CreditorTable.Rows.Find(rCurrent["CreditorCode"]);
					if (rCurrent["CurrencyCode"].ToString().Trim().Length == 0)
					{
						rCurrent["CurrencyCode"] = creditorRow["CurrencyCode"];
					}
				}

				if (rCurrent["DocNo"].ToString().Trim().Length == 0)
				{
					canUpdate = false;
					rCurrent.BeginEdit();
					rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_DocNoCannotEmpty) + Environment.NewLine;
					rCurrent.EndEdit();
				}
				// Zero rates are rejected only for new documents. For updates a zero keeps the
				// stored rate (see SaveDataSet).
				if (Convert.ToDecimal(rCurrent["ToHomeRate"]) == 0)
				{
					canUpdate = false;
					rCurrent.BeginEdit();
					rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ToHomeRateMustLargerThan0) + Environment.NewLine;
					rCurrent.EndEdit();
				}
				if (Convert.ToDecimal(rCurrent["ToCreditorRate"]) == 0)
				{
					canUpdate = false;
					rCurrent.BeginEdit();
					rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ToCreditorRateMustLargerThan0) + Environment.NewLine;
					rCurrent.EndEdit();
				}
			}
			// Codes containing a single quote are rejected, since CreditorCode is later placed in
			// quoted Select filters.
			if (rCurrent["CreditorCode"].ToString().Trim().IndexOf("'") >= 0)
			{
				canUpdate = false;
				rCurrent.BeginEdit();
				rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CreditorCodeCannotContainQuote) + Environment.NewLine;
				rCurrent.EndEdit();
			}
			if (rCurrent["CreditorCode"].ToString().Trim().Length > 0)
			{
				// Rows.Find matches case-insensitively unless the table is case-sensitive. Writing
				// the found key back stores the code as the lookup table spells it. Project,
				// department and the bank charge fields below follow the same pattern.
				DataRow creditorRow = this.CreditorTable.Rows.Find(rCurrent["CreditorCode"]);
				if (creditorRow == null)
				{
					canUpdate = false;
					rCurrent.BeginEdit();
					rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CreditorCodeNotExist) + Environment.NewLine;
					rCurrent.EndEdit();
				}
				else
				{
					rCurrent["CreditorCode"] = creditorRow["CreditorCode"];
				}
			}

			// Negative rates fail for every document. For new documents a zero has already failed
			// above.
			if (rCurrent["ToHomeRate"].ToString().Trim().Length > 0 && rCurrent["ToHomeRate"].ToString() != "" && Convert.ToDecimal(rCurrent["ToHomeRate"]) < 0)
			{
				canUpdate = false;
				rCurrent.BeginEdit();
				rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ToHomeRateMustLargerThan0) + Environment.NewLine;
				rCurrent.EndEdit();
			}
			if (rCurrent["ToCreditorRate"].ToString().Trim().Length > 0 && rCurrent["ToCreditorRate"].ToString() != "" && Convert.ToDecimal(rCurrent["ToCreditorRate"]) < 0)
			{
				canUpdate = false;
				rCurrent.BeginEdit();
				rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ToCreditorRateMustLargerThan0) + Environment.NewLine;
				rCurrent.EndEdit();
			}

			if (rCurrent["ProjNo"].ToString().Trim().Length > 0)
			{
				DataRow projRow = this.ProjectTable.Rows.Find(rCurrent["ProjNo"]);
				if (projRow == null)
				{
					canUpdate = false;
					rCurrent.BeginEdit();
					rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ProjectNoNotExist) + Environment.NewLine;
					rCurrent.EndEdit();
				}
				else
				{
					rCurrent["ProjNo"] = projRow["ProjNo"];
				}
			}

			if (rCurrent["DeptNo"].ToString().Trim().Length > 0)
			{
				DataRow deptRow = this.DepartmentTable.Rows.Find(rCurrent["DeptNo"]);
				if (deptRow == null)
				{
					canUpdate = false;
					rCurrent.BeginEdit();
					rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_DepartmentNoNotExist) + Environment.NewLine;
					rCurrent.EndEdit();
				}
				else
				{
					rCurrent["DeptNo"] = deptRow["DeptNo"];
				}
			}

			// Detail checks apply only when a detail row is given. Their messages still go into
			// the master's StatusDesc.
			if (rDetail != null)
			{
				if (rDetail[PAYMENTMETHODTABLENAME].ToString().Trim().Length > 0)
				{
					DataRow paymentMethodRow = this.PaymentMethodTable.Rows.Find(rDetail[PAYMENTMETHODTABLENAME]);
					if (paymentMethodRow == null)
					{
						canUpdate = false;
						rCurrent.BeginEdit();
						rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_PaymentMethodNotExist) + Environment.NewLine;
						rCurrent.EndEdit();
					}
					else
					{
						rDetail[PAYMENTMETHODTABLENAME] = paymentMethodRow[PAYMENTMETHODTABLENAME];
					}
				}

				// 1 January 1753 is the lowest value SQL Server's datetime type accepts.
				if ((rDetail["RCHQDate"] != DBNull.Value) && (Convert.ToDateTime(rDetail["RCHQDate"]) < new DateTime(1753, 1, 1)))
				{
					canUpdate = false;
					rCurrent.BeginEdit();
					rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_RCHQDateNotExist) + Environment.NewLine;
					rCurrent.EndEdit();
				}

				// Unlike the header rates, a zero ToBankRate also fails.
				if (rDetail["ToBankRate"].ToString().Trim().Length > 0 && rDetail["ToBankRate"].ToString() != "" && Convert.ToDecimal(rDetail["ToBankRate"]) <= 0)
				{
					canUpdate = false;
					rCurrent.BeginEdit();
					rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ToBankRateMustLargerThan0) + Environment.NewLine;
					rCurrent.EndEdit();
				}

				if (rDetail["BankChargeTaxType"].ToString().Trim().Length > 0)
				{
					DataRow taxTypeRow = this.TaxTypeTable.Rows.Find(rDetail["BankChargeTaxType"]);
					if (taxTypeRow == null)
					{
						canUpdate = false;
						rCurrent.BeginEdit();
						rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_BankChargeTaxTypeNotExist) + Environment.NewLine;
						rCurrent.EndEdit();
					}
					else
					{
						// Copies the key value from the TaxType table's column of the same name.
						rDetail["BankChargeTaxType"] = taxTypeRow[TAXTYPETABLENAME];
					}
				}

				if (rDetail["BankChargeProjNo"].ToString().Trim().Length > 0)
				{
					DataRow projRow = this.ProjectTable.Rows.Find(rDetail["BankChargeProjNo"]);
					if (projRow == null)
					{
						canUpdate = false;
						rCurrent.BeginEdit();
						rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_BankChargeProjectNoNotExist) + Environment.NewLine;
						rCurrent.EndEdit();
					}
					else
					{
						rDetail["BankChargeProjNo"] = projRow["ProjNo"];
					}
				}
				if (rDetail["BankChargeDeptNo"].ToString().Trim().Length > 0)
				{
					DataRow deptRow = this.DepartmentTable.Rows.Find(rDetail["BankChargeDeptNo"]);
					if (deptRow == null)
					{
						canUpdate = false;
						rCurrent.BeginEdit();
						rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_BankChargeDepartmentNoNotExist) + Environment.NewLine;
						rCurrent.EndEdit();
					}
					else
					{
						rDetail["BankChargeDeptNo"] = deptRow["DeptNo"];
					}
				}
			}

			// Required-column checks apply only to new documents, and each check is skipped if the
			// table lacks that column.
			if (newDoc)
			{
				CheckRequiredColumnforAPPayment("CreditorCode", rCurrent, ref canUpdate);
				CheckRequiredColumnforAPPayment("DocNo", rCurrent, ref canUpdate);
				CheckRequiredColumnforAPPayment("DocDate", rCurrent, ref canUpdate);
				CheckRequiredColumnforAPPayment("ToHomeRate", rCurrent, ref canUpdate);
				CheckRequiredColumnforAPPayment("ToCreditorRate", rCurrent, ref canUpdate);

				if (rDetail != null)
				{
					CheckRequiredColumnforAPPaymentDetail(PAYMENTMETHODTABLENAME, rCurrent, rDetail, ref canUpdate);
					CheckRequiredColumnforAPPaymentDetail("PaymentAmt", rCurrent, rDetail, ref canUpdate);
				}
			}

			// The DocNo2 limit is read from the database schema on every call. The other limits
			// are fixed numbers, with the project size coming from CodeSize.
			int DefaultDocNo2Length = this.myDBSetting.GetSchema("SELECT DocNo2 FROM APPayment").Columns["DocNo2"].MaxLength;

			// For example, a 21-character DocNo exceeds the limit of 20 and adds an "exceeded
			// length" message naming DOCNO and 20.
			CheckStringLength(colDocNoIndex, rCurrent, 20, ref canUpdate);
			CheckStringLength(colDocNo2Index, rCurrent, DefaultDocNo2Length, ref canUpdate);
			CheckStringLength(colCreditorCodeIndex, rCurrent, 12, ref canUpdate);
			CheckStringLength(colDescriptionIndex, rCurrent, 80, ref canUpdate);
			CheckStringLength(colProjNoIndex, rCurrent, CodeSize.GetProjNoSize(this.myDBSetting), ref canUpdate);
			CheckStringLength(colDeptNoIndex, rCurrent, 10, ref canUpdate);
			CheckStringLength(colCurrencyCodeIndex, rCurrent, 5, ref canUpdate);


			if (rDetail != null)
			{
				CheckDetailStringLength(colPaymentMethodIndex, rCurrent, rDetail, 20, ref canUpdate);
				CheckDetailStringLength(colChequeNoIndex, rCurrent, rDetail, 20, ref canUpdate);
				CheckDetailStringLength(colPaymentByIndex, rCurrent, rDetail, 20, ref canUpdate);
				CheckDetailStringLength(colIsRCHQIndex, rCurrent, rDetail, 1, ref canUpdate);
				CheckDetailStringLength(colBankChargeProjNoIndex, rCurrent, rDetail, CodeSize.GetProjNoSize(this.myDBSetting), ref canUpdate);
				CheckDetailStringLength(colBankChargeDeptNoIndex, rCurrent, rDetail, 10, ref canUpdate);
				CheckDetailStringLength(colBankChargeTaxRefNoIndex, rCurrent, rDetail, 30, ref canUpdate);
			}

			// Unless the duplicate action is "Update", a DocNo already in the database sets Status
			// to Error. Otherwise Status becomes New. canUpdate can still flip later.
			if (duplicateDocNoAction != "Update")
			{
				DataRow[] checkExistDocNo2 = this.APPaymentTable.Select("DocNo = '" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'");
				rCurrent.BeginEdit();
				if (checkExistDocNo2.Length > 0)
				{
					rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
					canUpdate = false;
				}
				else
				{
					rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_New);
				}
				rCurrent.EndEdit();
			}

			// Searches masters already in the batch for another with this DocNo and status 'NEW'.
			// A match fails this row unless its own Status already equals the localized New code.
			// "<<NEW>>" rows are excluded, so several can coexist.
			if (canUpdate)
			{
				DataRow[] docExist = this.myAPPaymentMaster.Select("DocNo <> '<<NEW>>' and  DocNo = '" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "' and status = 'NEW'");
				rCurrent.BeginEdit();
				if (docExist.Length > 0 && (rCurrent["Status"].ToString() != Localizer.GetString(ImportExportStringId.Code_New)))
				{
					rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
					canUpdate = false;
				}
				rCurrent.EndEdit();
			}


			// A Text UDF fails when longer than its configured size, or when it is required and
			// null. Other UDF types fail only when required and null.
			for (int udfIndex = 0; udfIndex < this.myAPPaymentUDFTable.Count; udfIndex++)
			{
				Field udf = this.myAPPaymentUDFTable[udfIndex];

				if (udf.Type == UDFType.Text)
				{
					if (rCurrent["UDF_" + udf.Name].ToString().Length > udf.TextProperties.Size)
					{
						canUpdate = false;
						rCurrent.BeginEdit();
						rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_UDFExceedLengthLimit, udf.Name) + Environment.NewLine;
						rCurrent.EndEdit();
					}
					else if (udf.Properties.Required && rCurrent["UDF_" + udf.Name] == DBNull.Value)
					{
						canUpdate = false;
						rCurrent.BeginEdit();
						rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDFMissing, udf.Name) + Environment.NewLine;
						rCurrent.EndEdit();
					}
				}
				else if (udf.Properties.Required && rCurrent["UDF_" + udf.Name] == DBNull.Value)
				{
					canUpdate = false;
					rCurrent.BeginEdit();
					rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDFMissing, udf.Name) + Environment.NewLine;
					rCurrent.EndEdit();

				}
			}


			// Detail UDFs are checked on the detail row's "UDF_" columns, with messages going to
			// the master.
			if (rDetail != null)
			{
				for (int udfIndex = 0; udfIndex < this.myAPPaymentDTLUDFTable.Count; udfIndex++)
				{
					Field udf = this.myAPPaymentDTLUDFTable[udfIndex];

					if (udf.Type == UDFType.Text)
					{
						if (rDetail["UDF_" + udf.Name].ToString().Length > udf.TextProperties.Size)
						{
							canUpdate = false;
							rCurrent.BeginEdit();
							rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_UDF_DETAIL_ExceedLengthLimit, udf.Name) + Environment.NewLine;
							rCurrent.EndEdit();
						}
						else if (udf.Properties.Required && rDetail["UDF_" + udf.Name] == DBNull.Value)
						{
							canUpdate = false;
							rCurrent.BeginEdit();
							rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDF_DETAIL_Missing, udf.Name) + Environment.NewLine;
							rCurrent.EndEdit();
						}
					}
					else if (udf.Properties.Required && rDetail["UDF_" + udf.Name] == DBNull.Value)
					{
						canUpdate = false;
						rCurrent.BeginEdit();
						rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDF_DETAIL_Missing, udf.Name) + Environment.NewLine;
						rCurrent.EndEdit();

					}
				}
			}


			// Status ends as New or Update on success and Error otherwise. Only Error makes
			// SaveDataSet skip the master.
			if (canUpdate)
			{
				if (newDoc)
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
		/// Returns the knock-off messages instead of writing them to a row; InsertIntoDataSet
		/// appends them to the text it passes on to UpdateDataSet. For example, type "PB" with
		/// number "INV1" for creditor "C01", with no such invoice in APInvoiceTable, yields one
		/// not-exist message.
		/// </summary>
		public string UpdateDataSetOnKnockOff(DataRow rKnockOff, DataRow masterRow)
		{
			string statusDesc = "";
			if (rKnockOff != null)
			{
				// The type check is exact and case-sensitive; "pb" is rejected.
				if (rKnockOff["KnockOffDocType"].ToString() != "PB"
                && rKnockOff["KnockOffDocType"].ToString() != "PD")
				{
					statusDesc = statusDesc + Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffDocTypeNotExist) + Environment.NewLine;
				}

				if (rKnockOff["KnockOffDocNo"].ToString().Trim().Length == 0)
				{
					statusDesc = statusDesc + Localizer.GetString(ImportExportStringId.ErrorMessage_EnterKnockOffDocNo) + Environment.NewLine;
				}
				// PB numbers are looked up among invoices and PD numbers among debit notes, each
				// by the pair of number and the master's creditor. An invoice with the right
				// number but another creditor is not found.
				if (rKnockOff["KnockOffDocNo"].ToString().Trim().Length > 0 && rKnockOff["KnockOffDocNo"].ToString() != ""
					&& rKnockOff["KnockOffDocType"].ToString() == "PB" && this.APInvoiceTable.Rows.Find(new object[] { rKnockOff["KnockOffDocNo"], masterRow["CreditorCode"] }) == null)
				{
					statusDesc = statusDesc + Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffDocNoNotExist) + Environment.NewLine;
				}
				if (rKnockOff["KnockOffDocNo"].ToString().Trim().Length > 0 && rKnockOff["KnockOffDocNo"].ToString() != ""
					&& rKnockOff["KnockOffDocType"].ToString() == "PD" && this.APDebitNoteTable.Rows.Find(new object[] { rKnockOff["KnockOffDocNo"], masterRow["CreditorCode"] }) == null)
				{
					statusDesc = statusDesc + Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffDocNoNotExist) + Environment.NewLine;
				}

                statusDesc += CheckKnockOffStringLength(colKnockOffDocTypeIndex, rKnockOff, 2);
                statusDesc += CheckKnockOffStringLength(colKnockOffDocNoIndex, rKnockOff, 20);
            }

			return statusDesc;
		}

		/// <summary>
		/// Acts only on a non-blank DocNo that is not in the loaded payments. The creditor's
		/// currency replaces CurrencyCode only when the row already has one. When that currency is
		/// the local currency, both rates become 1.
		/// </summary>
		public void CreditorChanged(DataRow rCurrent)
		{
			bool newDoc = false;
			if (rCurrent["DocNo"].ToString().Trim().Length > 0 && this.APPaymentTable.Select("DocNo ='" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'").Length == 0)
				newDoc = true;

			if (this.CreditorTable.Rows.Contains(rCurrent["CreditorCode"]) & newDoc)
			{
				DataRow creditorRow = this.CreditorTable.Rows.Find(rCurrent["CreditorCode"]);
				if (rCurrent["CurrencyCode"].ToString().Length > 0)
				{
					rCurrent["CurrencyCode"] = creditorRow["CurrencyCode"];
					if (creditorRow["CurrencyCode"].ToString() == GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode)
					{
						rCurrent["ToHomeRate"] = 1;
						rCurrent["ToCreditorRate"] = 1;
					}
				}
			}
		}

		/// <summary>
		/// The header array supplies the column name, and the check runs only when rCurrent's table
		/// has that column. A missing header (-1) skips it.
		/// </summary>
		void CheckStringLength(int textColIndex, DataRow rCurrent, int length, ref bool canUpdate)
		{
			if (textColIndex == -1) return;
			if (rCurrent.Table.Columns.IndexOf(myTextCols[textColIndex]) >= 0 && rCurrent[myTextCols[textColIndex]].ToString().Length > length)
			{
				canUpdate = false;
				rCurrent.BeginEdit();
				rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ExceededLengthLimit, myTextCols[textColIndex], length.ToString()) + Environment.NewLine;
				rCurrent.EndEdit();
			}

		}

		/// <summary>
		/// Same rule as CheckStringLength, but it measures the detail row and writes the message to
		/// the master.
		/// </summary>
		void CheckDetailStringLength(int textColIndex, DataRow rCurrent, DataRow rDetail, int length, ref bool canUpdate)
		{
			if (textColIndex == -1) return;
			if (rDetail.Table.Columns.IndexOf(myTextCols[textColIndex]) >= 0 && rDetail[myTextCols[textColIndex]].ToString().Length > length)
			{
				canUpdate = false;
				rCurrent.BeginEdit();
				rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ExceededLengthLimit, myTextCols[textColIndex], length.ToString()) + Environment.NewLine;
				rCurrent.EndEdit();
			}

		}

        /// <summary>
        /// Knock-off version. It returns the message, or an empty string, instead of setting
        /// canUpdate.
        /// </summary>
        string CheckKnockOffStringLength(int textColIndex, DataRow rKnockOff, int length)
        {
            if (textColIndex == -1) return "";
            if (rKnockOff.Table.Columns.IndexOf(myTextCols[textColIndex]) >= 0 && rKnockOff[myTextCols[textColIndex]].ToString().Length > length) return Localizer.GetString(ImportExportStringId.ErrorMessage_ExceededLengthLimit, myTextCols[textColIndex], length.ToString()) + Environment.NewLine;
            return "";
        }

		/// <summary>
		/// A missing column passes. A value that is blank after trimming fails with a column-empty
		/// message.
		/// </summary>
		void CheckRequiredColumnforAPPayment(string columnName, DataRow rCurrent, ref bool canUpdate)
		{
			if (!rCurrent.Table.Columns.Contains(columnName))
				return;
			if (rCurrent[columnName].ToString().Trim().Length == 0)
			{
				canUpdate = false;
				rCurrent.BeginEdit();
				rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnEmpty, columnName) + Environment.NewLine;
				rCurrent.EndEdit();
			}
		}

		/// <summary>
		/// Checks the detail row, but records the failure on the master.
		/// </summary>
		void CheckRequiredColumnforAPPaymentDetail(string columnName, DataRow rCurrent, DataRow rDetail, ref bool canUpdate)
		{
			if (!rDetail.Table.Columns.Contains(columnName))
				return;
			if (rDetail[columnName].ToString().Trim().Length == 0)
			{
				canUpdate = false;
				rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnEmpty, columnName) + Environment.NewLine;
				rCurrent.EndEdit();
			}
		}

		/// <summary>
		/// Masters are cloned from the APPayment schema with nulls allowed. Status columns are
		/// added, and DocDate is swapped for a DateTime column. Consecutive rows with the same ten
		/// header fields form one document. A fully blank header row joins the current document
		/// once one has started.
		/// </summary>
		void SplitTable()
		{
			myAPPaymentMaster = this.APPaymentTable.Clone();
			myAPPaymentMaster = this.RemoveDBNullConstrains(myAPPaymentMaster);
			myAPPaymentMaster.Columns.Add(AddColumn("RowNo", System.Type.GetType("System.Int32"), true));
			myAPPaymentMaster.Columns.Add(AddColumn("Successed", System.Type.GetType("System.Boolean"), true));
			myAPPaymentMaster.Columns.Add(AddColumn("Status", System.Type.GetType("System.String"), true));
			myAPPaymentMaster.Columns.Add(AddColumn("StatusDesc", System.Type.GetType("System.String"), true));
			myAPPaymentMaster.Columns.Add(AddColumn("IsImported", System.Type.GetType("System.Boolean"), true));
			myAPPaymentMaster.Columns.Add(AddColumn("TotalAmount", System.Type.GetType("System.Decimal"), true));
			myAPPaymentMaster.Columns.Remove("DocDate");
			myAPPaymentMaster.Columns.Add(AddColumn("DocDate", System.Type.GetType("System.DateTime"), true));

			// Detail rows use the database detail schema, so their UDF columns are "UDF_" names.
			myAPPaymentDetail = this.APPaymentDetailTable.Clone();
			myAPPaymentDetail = this.RemoveDBNullConstrains(myAPPaymentDetail);

			this.CreateAPPaymentKnockOffTable();

			long DocKey = 0;
			string LastDocNo = "";
			DateTime LastDocDate = DateTime.Now;
			string LastCreditor = "";
			string LastDescription = "";
			string LastPrjNo = "";
			string LastDeptNo = "";
			string LastCurrency = "";
			decimal LastToHomeR = 0;
			decimal LastToCreditorR = 0;
			string LastNote = "";

			// One counter feeds master, detail and knock-off keys. For example, rows 1 and 2 of
			// one document take DocKey 0, detail keys 1 and 3, and knock-off keys 2 and 4. A new
			// document on row 3 then gets DocKey 5.
			long rowKey = 0;
			foreach (DataRow dr in myImportAPPaymentTable.Rows)
			{
				// The LastDocNo test keeps blank rows from joining before any document with a
				// DocNo has started.
				if (CheckBlank(dr) && LastDocNo.Length > 0)
				{
					dr["DocKey"] = DocKey;
				}
				else if (dr["DocNo"].ToString() != LastDocNo ||
                Convert.ToDateTime(dr["DocDate"]) != LastDocDate ||
					dr["CreditorCode"].ToString() != LastCreditor ||
					dr["Description"].ToString() != LastDescription ||
					dr["ProjNo"].ToString() != LastPrjNo ||
					dr["DeptNo"].ToString() != LastDeptNo ||
					dr["CurrencyCode"].ToString() != LastCurrency ||
					Convert.ToDecimal(dr["ToHomeRate"]) != LastToHomeR ||
					Convert.ToDecimal(dr["ToCreditorRate"]) != LastToCreditorR ||
					dr["Note"].ToString() != LastNote)
				{
					// Any change in a header field starts a new master. The Last... values then
					// track this row for the next comparison.
					DocKey = rowKey++;

					dr["DocKey"] = DocKey;
					LastDocNo = dr["DocNo"].ToString();
					LastDocDate = Convert.ToDateTime(dr["DocDate"]);
					LastCreditor = dr["CreditorCode"].ToString();
					LastDescription = dr["Description"].ToString();
					LastPrjNo = dr["ProjNo"].ToString();
					LastDeptNo = dr["DeptNo"].ToString();
					LastCurrency = dr["CurrencyCode"].ToString();
					LastToHomeR = Convert.ToDecimal(dr["ToHomeRate"]);
					LastToCreditorR = Convert.ToDecimal(dr["ToCreditorRate"]);
					LastNote = dr["Note"].ToString();

					InsertIntoMasterTable(dr);
				}
				else
				{
					dr["DocKey"] = DocKey;
				}

				// Every row is offered as a detail and as a knock-off. Each method returns early
				// when its own fields are empty.
				InsertIntoDetailTable(dr, rowKey++);
				InsertIntoKnockOffTable(dr, rowKey++);

			}

		}

		/// <summary>
		/// Header fields count as blank when text is empty, rates are 0, and DocDate is null or
		/// equal to today.
		/// </summary>
		bool CheckBlank(DataRow rCurrent)
		{
			if (rCurrent["DocNo"].ToString().Length == 0
				&& rCurrent["DocNo2"].ToString().Length == 0
                && (rCurrent["DocDate"] == DBNull.Value || Convert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today)
                && rCurrent["CreditorCode"].ToString().Length == 0
                && rCurrent["Description"].ToString().Length == 0
                && rCurrent["ProjNo"].ToString().Length == 0
                && rCurrent["DeptNo"].ToString().Length == 0
                && rCurrent["CurrencyCode"].ToString().Length == 0
                && Convert.ToDecimal(rCurrent["ToHomeRate"]) == 0
                && Convert.ToDecimal(rCurrent["ToCreditorRate"]) == 0
                && rCurrent["Note"].ToString().Length == 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Lets the split tables hold incomplete rows, so that errors are reported in StatusDesc
		/// instead of raised by column constraints. Returns the same table, or null for null.
		/// </summary>
		public DataTable RemoveDBNullConstrains(DataTable inputTable)
		{
			if (inputTable == null)
			{
				return null;
			}
			foreach (DataColumn dc in inputTable.Columns)
			{
				dc.AllowDBNull = true;
			}

			return inputTable;
		}

		/// <summary>
		/// Uses the same blank-header test as CheckBlank and adds nothing in that case. Audit
		/// columns take the current time and login user. Boolean UDFs are stored as text through
		/// Convert.BooleanToText.
		/// </summary>
		void InsertIntoMasterTable(DataRow rCurrent)
		{
			if (rCurrent["DocNo"].ToString().Length == 0
				&& rCurrent["DocNo2"].ToString().Length == 0
				&& (rCurrent["DocDate"] == DBNull.Value || Convert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today)
                && rCurrent["CreditorCode"].ToString().Length == 0
                && rCurrent["Description"].ToString().Length == 0
                && rCurrent["ProjNo"].ToString().Length == 0
                && rCurrent["DeptNo"].ToString().Length == 0
                && rCurrent["CurrencyCode"].ToString().Length == 0
                && Convert.ToDecimal(rCurrent["ToHomeRate"]) == 0
                && Convert.ToDecimal(rCurrent["ToCreditorRate"]) == 0
                && rCurrent["Note"].ToString().Length == 0)
			{
				return;
			}
			DataRow newRec = myAPPaymentMaster.NewRow();
			newRec["DocKey"] = rCurrent["DocKey"];
			newRec["DocNo"] = rCurrent["DocNo"];
			newRec["DocNo2"] = rCurrent["DocNo2"];
			newRec["DocDate"] = rCurrent["DocDate"];
			newRec["CreditorCode"] = rCurrent["CreditorCode"];
			newRec["Description"] = rCurrent["Description"];
			newRec["ProjNo"] = rCurrent["ProjNo"];
			newRec["DeptNo"] = rCurrent["DeptNo"];
			newRec["CurrencyCode"] = rCurrent["CurrencyCode"];
			newRec["ToHomeRate"] = rCurrent["ToHomeRate"];
			newRec["ToCreditorRate"] = rCurrent["ToCreditorRate"];
			newRec["Note"] = rCurrent["Note"];
			newRec["Cancelled"] = rCurrent["Cancelled"];
			newRec["LastModified"] = System.DateTime.Now;
			newRec["LastModifiedUserID"] = UserAuthentication.GetOrCreate(this.myDBSetting).LoginUserID;
			newRec["CreatedTimeStamp"] = System.DateTime.Now;
			newRec["CreatedUserID"] = UserAuthentication.GetOrCreate(this.myDBSetting).LoginUserID;
			newRec["RowNo"] = rCurrent["RowNo"];

			for (int udfIndex = 0; udfIndex < this.myAPPaymentUDFTable.Count; udfIndex++)
			{
				if (rCurrent["UDF_" + myAPPaymentUDFTable[udfIndex].Name] != DBNull.Value)
				{
                    if (myAPPaymentUDFTable[udfIndex].Type == UDFType.Boolean)
                    {
                        newRec["UDF_" + myAPPaymentUDFTable[udfIndex].Name] = Convert.BooleanToText(Convert.ToBoolean(rCurrent["UDF_" + myAPPaymentUDFTable[udfIndex].Name]));
                    }
                    else if (myAPPaymentUDFTable[udfIndex].Type == UDFType.RichText)
                    {
                        newRec["UDF_" + myAPPaymentUDFTable[udfIndex].Name] = Misc.Rtf.ToRichText(this.RichTextFont, this.RichTextSize, rCurrent["UDF_" + myAPPaymentUDFTable[udfIndex].Name].ToString().TrimEnd());
                    }
                    else
                    {
                        newRec["UDF_" + myAPPaymentUDFTable[udfIndex].Name] = rCurrent["UDF_" + myAPPaymentUDFTable[udfIndex].Name];
                    }
				}
			}


			// Validates the header before the row is added. The duplicate search in UpdateDataSet
			// therefore does not see this row itself.
			UpdateDataSet(newRec, null, "", false);
			myAPPaymentMaster.Rows.Add(newRec);
		}

		/// <summary>
		/// A row counts as having no detail when ChequeNo and PaymentBy are empty, PaymentAmt,
		/// BankCharge and FloatDay are 0, and ToBankRate is 1, its default. A row with only a
		/// payment method is therefore dropped.
		/// </summary>
		void InsertIntoDetailTable(DataRow rCurrent, long dtlkey)
		{
			if (rCurrent["ChequeNo"].ToString().Length == 0
				&& Convert.ToDecimal(rCurrent["PaymentAmt"]) == 0
				&& Convert.ToDecimal(rCurrent["BankCharge"]) == 0
				&& Convert.ToDecimal(rCurrent["ToBankRate"]) == 1
				&& rCurrent["PaymentBy"].ToString().Length == 0
				&& Convert.ToDecimal(rCurrent["FloatDay"]) == 0)
			{
				return;
			}
			DataRow newRec = myAPPaymentDetail.NewRow();

			newRec["Dtlkey"] = dtlkey;

			newRec["DocKey"] = rCurrent["Dockey"];
			newRec[PAYMENTMETHODTABLENAME] = rCurrent[PAYMENTMETHODTABLENAME];
			newRec["ChequeNo"] = rCurrent["ChequeNo"];
			newRec["PaymentAmt"] = rCurrent["PaymentAmt"];
			newRec["BankCharge"] = rCurrent["BankCharge"];
			newRec["ToBankRate"] = rCurrent["ToBankRate"];
			newRec["BankChargeTaxType"] = rCurrent["BankChargeTaxType"];
			newRec["BankChargeTaxRefNo"] = rCurrent["BankChargeTaxRefNo"];
			newRec["PaymentBy"] = rCurrent["PaymentBy"];
			newRec["FloatDay"] = rCurrent["FloatDay"];
			newRec["IsRCHQ"] = rCurrent["IsRCHQ"];
			newRec["RCHQDate"] = rCurrent["RCHQDate"];
			newRec["BankChargeProjNo"] = rCurrent["BankChargeProjNo"];
			newRec["BankChargeDeptNo"] = rCurrent["BankChargeDeptNo"];
			
			// Reads the import's UDF_DETAIL_ columns and writes them to the detail clone's UDF_
			// columns.
			for (int dtludfIndex = 0; dtludfIndex < this.myAPPaymentDTLUDFTable.Count; dtludfIndex++)
			{
				if (rCurrent["UDF_DETAIL_" + myAPPaymentDTLUDFTable[dtludfIndex].Name] != DBNull.Value)
				{
                    if (myAPPaymentDTLUDFTable[dtludfIndex].Type == UDFType.Boolean)
                    {
                        newRec["UDF_" + myAPPaymentDTLUDFTable[dtludfIndex].Name] = Convert.BooleanToText(Convert.ToBoolean(rCurrent["UDF_DETAIL_" + myAPPaymentDTLUDFTable[dtludfIndex].Name]));
                    }
                    else if (myAPPaymentDTLUDFTable[dtludfIndex].Type == UDFType.RichText)
                    {
                        newRec["UDF_" + myAPPaymentDTLUDFTable[dtludfIndex].Name] = CYDETOR.Misc.Rtf.ToRichText(this.RichTextFont, this.RichTextSize, rCurrent["UDF_DETAIL_" + myAPPaymentDTLUDFTable[dtludfIndex].Name].ToString().TrimEnd());
                    }
                    else
                    {
                        newRec["UDF_" + myAPPaymentDTLUDFTable[dtludfIndex].Name] = rCurrent["UDF_DETAIL_" + myAPPaymentDTLUDFTable[dtludfIndex].Name];
                    }
				}
			}
			myAPPaymentDetail.Rows.Add(newRec);
		}

		/// <summary>
		/// Dropped only when both type and number are blank. A row with only an amount adds no
		/// knock-off.
		/// </summary>
		void InsertIntoKnockOffTable(DataRow rCurrent, long dtlkey)
		{
			if (rCurrent["KnockOffDocType"].ToString().Length == 0
                && rCurrent["KnockOffDocNo"].ToString().Length == 0)
			{
				return;
			}

			DataRow newRec = myAPPaymentKnockOff.NewRow();
			newRec["DocKey"] = rCurrent["Dockey"];
			newRec["KnockOffDocType"] = rCurrent["KnockOffDocType"];
			newRec["KnockOffDocNo"] = rCurrent["KnockOffDocNo"];
			newRec["KnockOffAmt"] = rCurrent["KnockOffAmt"];
			myAPPaymentKnockOff.Rows.Add(newRec);
		}



		/// <summary>
		/// Array.IndexOf matches exactly, so these upper-case names match the upper-cased headers.
		/// A missing header yields -1.
		/// </summary>
		void TextColumnIndex()
		{
			this.colDocNoIndex = Array.IndexOf<string>(myTextCols, "DOCNO");
			this.colDocNo2Index = Array.IndexOf<string>(myTextCols, "DOCNO2");
			this.colDocDateIndex = Array.IndexOf<string>(myTextCols, "DOCDATE");
			this.colCreditorCodeIndex = Array.IndexOf<string>(myTextCols, "CREDITORCODE");
			this.colDescriptionIndex = Array.IndexOf<string>(myTextCols, "DESCRIPTION");
			this.colProjNoIndex = Array.IndexOf<string>(myTextCols, "PROJNO");
			this.colDeptNoIndex = Array.IndexOf<string>(myTextCols, "DEPTNO");
			this.colCurrencyCodeIndex = Array.IndexOf<string>(myTextCols, "CURRENCYCODE");
			this.colToHomeRateIndex = Array.IndexOf<string>(myTextCols, "TOHOMERATE");
			this.colToCreditorRateIndex = Array.IndexOf<string>(myTextCols, "TOCREDITORRATE");
			this.colNoteIndex = Array.IndexOf<string>(myTextCols, "NOTE");
			this.colDocKeyIndex = Array.IndexOf<string>(myTextCols, "DOCKEY");
			this.colCancelledIndex = Array.IndexOf<string>(myTextCols, "CANCELLED");
			this.colStatusIndex = Array.IndexOf<string>(myTextCols, "STATUS");
			this.colPaymentMethodIndex = Array.IndexOf<string>(myTextCols, "PAYMENTMETHOD");
			this.colChequeNoIndex = Array.IndexOf<string>(myTextCols, "CHEQUENO");
			this.colPaymentAmtIndex = Array.IndexOf<string>(myTextCols, "PAYMENTAMT");
			this.colBankChargeIndex = Array.IndexOf<string>(myTextCols, "BANKCHARGE");
			this.colBankChargeTaxTypeIndex = Array.IndexOf<string>(myTextCols, "BANKCHARGETAXTYPE");
			this.colBankChargeTaxRefNoIndex = Array.IndexOf<string>(myTextCols, "BANKCHARGETAXREFNO");
			this.colPaymentByIndex = Array.IndexOf<string>(myTextCols, "PAYMENTBY");
			this.colFloatDayIndex = Array.IndexOf<string>(myTextCols, "FLOATDAY");
			this.colIsRCHQIndex = Array.IndexOf<string>(myTextCols, "ISRCHQ");
			this.colRCHQDateIndex = Array.IndexOf<string>(myTextCols, "RCHQDATE");
			this.colBankChargeProjNoIndex = Array.IndexOf<string>(myTextCols, "BANKCHARGEPROJNO");
			this.colBankChargeDeptNoIndex = Array.IndexOf<string>(myTextCols, "BANKCHARGEDEPTNO");
			this.colKnockOffDocTypeIndex = Array.IndexOf<string>(myTextCols, "KNOCKOFFDOCTYPE");
			this.colKnockOffDocNoIndex = Array.IndexOf<string>(myTextCols, "KNOCKOFFDOCNO");
			this.colKnockOffAmtIndex = Array.IndexOf<string>(myTextCols, "KNOCKOFFAMT");
		}

		/// <summary>
		/// All fixed columns allow null. Cancelled and IsRCHQ default to 'F' and ToBankRate to 1,
		/// so text that lacks them still gets values. UDF types map Boolean to bool, DateTime to
		/// DateTime, Money to decimal and YearMonth to int, with anything else becoming string.
		/// </summary>
		void CreateAPPaymentTable()
		{
			this.myImportAPPaymentTable = new DataTable();
			this.myImportAPPaymentTable.Columns.AddRange(new DataColumn[]{
							AddColumn("DocNo", System.Type.GetType("System.String"), true),
							AddColumn("DocDate", System.Type.GetType("System.DateTime"), true),
							AddColumn("CreditorCode", System.Type.GetType("System.String"), true),
							AddColumn("DocNo2", System.Type.GetType("System.String"), true),
							AddColumn("Description", System.Type.GetType("System.String"), true),
							AddColumn("ProjNo", System.Type.GetType("System.String"), true),
							AddColumn("DeptNo", System.Type.GetType("System.String"), true),
							AddColumn("CurrencyCode", System.Type.GetType("System.String"), true),
							AddColumn("ToHomeRate", System.Type.GetType("System.Decimal"), true),
							AddColumn("ToCreditorRate", System.Type.GetType("System.Decimal"), true),
							AddColumn("Note", System.Type.GetType("System.String"), true),
							AddColumn("DocKey", System.Type.GetType("System.String"), true),
							AddColumn("Cancelled", System.Type.GetType("System.String"), true, 'F'),
							AddColumn(PAYMENTMETHODTABLENAME, System.Type.GetType("System.String"), true),
							AddColumn("ChequeNo", System.Type.GetType("System.String"), true),
							AddColumn("PaymentAmt", System.Type.GetType("System.Decimal"), true),
							AddColumn("BankCharge", System.Type.GetType("System.Decimal"), true),
							AddColumn("ToBankRate", System.Type.GetType("System.Decimal"), true, 1),
							AddColumn("BankChargeTaxType", System.Type.GetType("System.String"), true),
							AddColumn("BankChargeTaxRefNo", System.Type.GetType("System.String"), true),
							AddColumn("PaymentBy", System.Type.GetType("System.String"), true),
							AddColumn("FloatDay", System.Type.GetType("System.Int32"), true),
							AddColumn("IsRCHQ", System.Type.GetType("System.String"), true, 'F'),
							AddColumn("RCHQDate", System.Type.GetType("System.DateTime"), true),
							AddColumn("BankChargeProjNo", System.Type.GetType("System.String"), true),
							AddColumn("BankChargeDeptNo", System.Type.GetType("System.String"), true),
							AddColumn("KnockOffDocType", System.Type.GetType("System.String"), true),
							AddColumn("KnockOffDocNo", System.Type.GetType("System.String"), true),
							AddColumn("KnockOffAmt", System.Type.GetType("System.Decimal"), true),
							AddColumn("RowNo", System.Type.GetType("System.Int32"), true),
							AddColumn("Successed", System.Type.GetType("System.Boolean"), true),
							AddColumn("Status", System.Type.GetType("System.String"), true),
							AddColumn("StatusDesc", System.Type.GetType("System.String"), true)
							});
			for (int udfIndex = 0; udfIndex < this.myAPPaymentUDFTable.Count; udfIndex++)
			{
				Type udfType;
				if (myAPPaymentUDFTable[udfIndex].Type == UDFType.Boolean)
				{
					udfType = typeof(bool);
				}
				else if (myAPPaymentUDFTable[udfIndex].Type == UDFType.DateTime)
				{
					udfType = typeof(DateTime);
				}
				else if (myAPPaymentUDFTable[udfIndex].Type == UDFType.Money)
				{
					udfType = typeof(decimal);
				}
				else if (myAPPaymentUDFTable[udfIndex].Type == UDFType.YearMonth)
				{
					udfType = typeof(int);
				}
				else
				{
					udfType = typeof(string);
				}
                // Each UDF column takes its configured default and records its UDF type. The
                // import uses that type to find RichText columns.
                this.myImportAPPaymentTable.Columns.Add(AddColumn("UDF_" + myAPPaymentUDFTable[udfIndex].Name, udfType, true, myAPPaymentUDFTable[udfIndex].Properties.DefaultValue, myAPPaymentUDFTable[udfIndex].Type.ToString()));
			}

			for (int udfIndex = 0; udfIndex < this.myAPPaymentDTLUDFTable.Count; udfIndex++)
			{
				Type udfType;
				if (myAPPaymentDTLUDFTable[udfIndex].Type == UDFType.Boolean)
				{
					udfType = typeof(bool);
				}
				else if (myAPPaymentDTLUDFTable[udfIndex].Type == UDFType.DateTime)
				{
					udfType = typeof(DateTime);
				}
				else if (myAPPaymentDTLUDFTable[udfIndex].Type == UDFType.Money)
				{
					udfType = typeof(decimal);
				}
				else if (myAPPaymentDTLUDFTable[udfIndex].Type == UDFType.YearMonth)
				{
					udfType = typeof(int);
				}
				else
				{
					udfType = typeof(string);
				}
				// The UDF_DETAIL_ prefix keeps detail UDFs apart from master UDFs that share a
				// name.
				this.myImportAPPaymentTable.Columns.Add(AddColumn("UDF_DETAIL_" + myAPPaymentDTLUDFTable[udfIndex].Name, udfType, true, myAPPaymentDTLUDFTable[udfIndex].Properties.DefaultValue, myAPPaymentDTLUDFTable[udfIndex].Type.ToString()));
			}
		}

		/// <summary>
		/// DocKey is Int64 here, while the flat import table holds DocKey as text.
		/// </summary>
		void CreateAPPaymentKnockOffTable()
		{
			myAPPaymentKnockOff = new DataTable();
			myAPPaymentKnockOff.Columns.AddRange(new DataColumn[]{
							AddColumn("DocKey", System.Type.GetType("System.Int64"), true),
							AddColumn("KnockOffDocType", System.Type.GetType("System.String"), true),
							AddColumn("KnockOffDocNo", System.Type.GetType("System.String"), true),
							AddColumn("KnockOffAmt", System.Type.GetType("System.Decimal"), true)
							});
		}

		/// <summary>
		/// A null default leaves the column's own default. An empty udfType adds no extended
		/// property.
		/// </summary>
		DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull)
		{
			return AddColumn(columnName, columnType, allowDBNull, null, "");
		}

		DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull, object defaultValue)
		{
			return this.AddColumn(columnName, columnType, allowDBNull, defaultValue, "");
		}

		DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull, object defaultValue, string udfType)
		{
			DataColumn myCol = new DataColumn();
			myCol.DataType = columnType;
			myCol.AllowDBNull = allowDBNull;
			if (defaultValue != null)
			{
				myCol.DefaultValue = defaultValue;
			}
			myCol.Caption = columnName;
			myCol.ColumnName = columnName;
			if (udfType.Length > 0)
			{
				myCol.ExtendedProperties.Add("UDFType", udfType);
			}

			return myCol;
		}
		#endregion
		#region Protected Virtual

		/// <summary>
		/// Empty in this class. It receives the imported DocNo values in the form
		/// StringHelper.ToList2String builds, and is called after each import and after each save.
		/// </summary>
		protected virtual void LoadAPPaymentTable(string docNo)
		{

		}

		/// <summary>
		/// Empty in this class. It receives the PB and PD knock-off numbers as separate lists,
		/// which are the numbers the APInvoice and APDebitNote lookups need.
		/// </summary>
		protected virtual void LoadFKTable(string pbDocNo ,string pdDocNo)
		{

		}
        #endregion
	}
}
