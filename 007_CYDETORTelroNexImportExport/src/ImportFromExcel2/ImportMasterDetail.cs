/*
 * Validates imported master-detail documents and assembles them into a DataSet of linked tables. A
 * subclass fills the master, detail and optional knock-off and payment-detail tables through
 * SplitTable. InsertIntoDataSet then walks each master row: it gathers knock-off or payment
 * messages, calls the subclass's UpdateDataSet for every detail row with the same DocKey, and
 * writes totals onto the master. The Check methods look codes up in tables held in myFKDataSet,
 * write the stored spelling back on a match, and on failure append a localized message to the
 * master's StatusDesc and clear a shared canUpdate flag. InitializeData, which loads those tables,
 * must run before any check or lookup property is used.
 */
using System;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.ImportExport.ImportFromExcel;
using CYDETOR.Misc;
using System.Data;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2
{
	/// <summary>
	/// Base for imports in which each document has one master row and any number of detail rows
	/// linked by DocKey; subclasses supply SplitTable to fill the tables and UpdateDataSet to check
	/// one master and detail pair.
	/// </summary>
	public abstract class ImportMasterDetail : Import
    {
		#region Import Table

		/// <summary>
		/// Result of InsertIntoDataSet, which replaces it with a new DataSet on each call; it holds
		/// the master and detail tables and, when they exist, the knock-off and payment-detail
		/// tables, joined by DocKey relations.
		/// </summary>
		protected DataSet myImportDataSet;

		/// <summary>
		/// One row per document; InsertIntoDataSet reads DocKey and writes StatusDesc and the total
		/// columns the docType needs, so SplitTable must leave those columns in place.
		/// </summary>
		protected DataTable myMasterTable;

		/// <summary>
		/// Line rows; each belongs to the master row with the same DocKey value.
		/// </summary>
		protected DataTable myDetailTable;

		/// <summary>
		/// Filled by CreateKnockOffTable and InsertIntoKnockOffTable; it stays null for imports
		/// that never create it and is then left out of myImportDataSet.
		/// </summary>
		protected DataTable myKnockOffTable;

		/// <summary>
		/// Filled by CreatePaymentDetailTable and InsertIntoPaymentDetailTable; like the knock-off
		/// table it is optional and only added to myImportDataSet when not null.
		/// </summary>
		protected DataTable myPaymentDetailTable;

		#endregion

		#region Check Table

		/// <summary>
		/// Name under which LoadFKDataSet stores the rows returned by
		/// LoadJournalTypeJournalEntryTable.
		/// </summary>
		protected const string JOURNALTYPEJOURNALENTRYTABLENAME = "JournalTypeJournalEntry";

		/// <summary>
		/// Creditors keyed by CreditorCode. Like every lookup property here it reads myFKDataSet by
		/// table name, so it is usable only after LoadFKDataSet has run; a name with no loaded
		/// table gives null.
		/// </summary>
		public DataTable CreditorTable 
		{
			get { return myFKDataSet.Tables[CREDITORTABLENAME]; }
		}

		public DataTable DebtorTable
		{
			get { return myFKDataSet.Tables[DEBTORTABLENAME]; }
		}

		/// <summary>
		/// Journal types from the EntryType = 1 query; CheckJournalType tests credit and debit
		/// notes whose IsJournal is T against it.
		/// </summary>
		public DataTable JournalTypeJournalEntryTable
		{
			get { return myFKDataSet.Tables[JOURNALTYPEJOURNALENTRYTABLENAME]; }
		}

        /// <summary>
        /// Table name for the journal types from the EntryType = 3 query, which CheckJournalType
        /// uses for docType APInvoice.
        /// </summary>
        protected const string JOURNALTABLENAME = "Journal";

		/// <summary>
		/// Both journal queries return only JournalType; LoadFKDataSet makes the loaded column a
		/// primary key, which fails if a query returns the same value twice.
		/// </summary>
		protected const string LoadJournalTable = "SELECT JournalType FROM Journal WHERE EntryType = 3";

		protected const string LoadJournalTypeJournalEntryTable = "SELECT JournalType FROM Journal WHERE EntryType = 1";

		public DataTable JournalTable
		{
			get { return myFKDataSet.Tables[JOURNALTABLENAME]; }
		}

		public DataTable CurrencyTable
		{
			get { return myFKDataSet.Tables[CURRENCYTABLENAME]; }
		}
		
		public DataTable AccountTable
		{
			get { return myFKDataSet.Tables[ACCOUNTTABLENAME]; }
		}

		public DataTable ProjectTable
		{
			get { return myFKDataSet.Tables[PROJECTTABLENAME]; }
		}

		public DataTable DepartmentTable
		{
			get { return myFKDataSet.Tables[DEPARTMENTTABLENAME]; }
		}

		public DataTable DisplayTermTable
		{
			get { return myFKDataSet.Tables[DISPLAYTERMTABLENAME]; }
		}

		/// <summary>
		/// Journal types that CheckJournalType uses for JE and ARInvoice documents.
		/// </summary>
		public DataTable JournalTypeTable
		{
			get { return myFKDataSet.Tables[JOURNALTYPETABLENAME]; }
		}

		public DataTable CNTypeTable
		{
			get { return myFKDataSet.Tables[CNTYPETABLENAME]; }
		}

		public DataTable DNTypeTable
		{
			get { return myFKDataSet.Tables[DNTYPETABLENAME]; }
		}

		/// <summary>
		/// Serves both the detail TaxType check and the bank-charge tax type checks on detail and
		/// payment rows.
		/// </summary>
		public DataTable TaxTypeTable
		{
			get { return myFKDataSet.Tables[TAXTYPETABLENAME]; }
		}

		/// <summary>
		/// Read by CheckPaymentMethod for detail rows and by UpdateDataSetOnPaymentDetail for
		/// payment rows.
		/// </summary>
		public DataTable PaymentMethodTable
		{
			get { return myFKDataSet.Tables[PAYMENTMETHODTABLENAME]; }
		}

		public DataTable PurchaseAgentTable
		{
			get { return myFKDataSet.Tables[PURCHASEAGENTTABLENAME]; }
		}
		
		public DataTable SalesAgentTable
		{
			get { return myFKDataSet.Tables[SALESAGENTTABLENAME]; }
		}

		#endregion

		#region Import

		/// <summary>
		/// Runs the per-document pass after SplitTable has filled the tables, then packs them into
		/// myImportDataSet. docType decides how messages are gathered and which column is summed:
		/// CB collects payment-detail messages, JE sums DR and CR, ARPayment and APPayment sum
		/// PaymentAmt, and every other type sums Amount. invoiceTable and debitNoteTable hold
		/// existing documents for the knock-off checks; passing either as null skips those checks.
		/// </summary>
		protected void InsertIntoDataSet(DataTable invoiceTable, DataTable debitNoteTable, string docType)
		{
			// SplitTable must leave myMasterTable and myDetailTable filled, plus
			// myPaymentDetailTable for CB and myKnockOffTable whenever both lookup tables are
			// passed, because the loops below read them.
			SplitTable();
			foreach (DataRow rCurrent in myMasterTable.Rows)
			{
				// Knock-off or payment messages are gathered once per master row. They are then
				// handed to UpdateDataSet for the first detail row, and the messages so far to each
				// later detail row of that document.
				string statusDesc = "";
				if (docType == "CB")
				{
					// The filter compares DocKey as text, so all child rows whose DocKey prints
					// the same as the master's are matched.
					foreach (DataRow paymentDetail in myPaymentDetailTable.Select("DocKey = '" + rCurrent["DocKey"].ToString() + "'"))
					{
						statusDesc += UpdateDataSetOnPaymentDetail(paymentDetail);
					}
				}
				else if (invoiceTable != null && debitNoteTable != null)
				{
					foreach (DataRow rKnockOff in myKnockOffTable.Select("DocKey = '" + rCurrent["DocKey"].ToString() + "'"))
					{
						// APCN and APPayment match knock-offs against PB or PD documents under the
						// master's CreditorCode; every other docType uses RI or RD under
						// DebtorCode.
						if (docType == "APCN" || docType == "APPayment")
							statusDesc += UpdateDataSetOnKnockOff(rKnockOff, rCurrent, invoiceTable, debitNoteTable, "PB", "PD", true);
						else
							statusDesc += UpdateDataSetOnKnockOff(rKnockOff, rCurrent, invoiceTable, debitNoteTable, "RI", "RD", false);
					}
				}

				// Example: detail Amounts of 100 and 50 give TotalAmount 150; a JE with lines DR
				// 200 CR 0 and DR 0 CR 200 gives TotalDR 200 and TotalCR 200.
				decimal totalAmount = 0;
				decimal totalDR = 0;
				decimal totalCR = 0;
				// A master with no matching detail rows skips this loop, so UpdateDataSet never
				// sees it, its totals become zero and the gathered messages are not written to its
				// StatusDesc.
				foreach (DataRow rDetail in myDetailTable.Select("DocKey = '" + rCurrent["DocKey"].ToString() + "'"))
				{
					UpdateDataSet(rCurrent, rDetail, statusDesc);
					// UpdateDataSet resets StatusDesc to the messages passed in, so they are carried
					// into the next call. The master's checks run on each call, so a message already
					// carried is not added again.
					statusDesc = AddNewStatusLines(statusDesc, rCurrent["StatusDesc"].ToString());
					rCurrent["StatusDesc"] = statusDesc;
					if (docType == "JE")
					{
						totalDR += CYDETOR.Data.Convert.ToDecimal(rDetail["DR"]);
						totalCR += CYDETOR.Data.Convert.ToDecimal(rDetail["CR"]);
					}
					else if (docType == "ARPayment" || docType == "APPayment")
						totalAmount += CYDETOR.Data.Convert.ToDecimal(rDetail["PaymentAmt"]);
					else
						totalAmount += CYDETOR.Data.Convert.ToDecimal(rDetail["Amount"]);
				}
				// Only the total columns for this docType are written, so JE masters need TotalDR
				// and TotalCR columns and other masters need TotalAmount.
				if (docType == "JE")
				{
					rCurrent["TotalDR"] = totalDR;
					rCurrent["TotalCR"] = totalCR;
				}
				else
					rCurrent["TotalAmount"] = totalAmount;
			}
			// A DataTable can belong to only one DataSet, so the Tables.Add calls below throw if
			// SplitTable left any of these tables inside another DataSet.
			DataColumn masterColumn = myMasterTable.Columns["DocKey"];
			DataColumn detailColumn = myDetailTable.Columns["DocKey"];
			myImportDataSet = new DataSet();
			myImportDataSet.Tables.Add(myMasterTable);
			myImportDataSet.Tables.Add(myDetailTable);
			// createConstraints is false, so no unique or foreign-key constraint is added:
			// duplicate master DocKeys and detail rows without a master are kept rather than
			// rejected.
			myImportDataSet.Relations.Add("MasterDetailRelation", masterColumn, detailColumn, false);
			// The optional tables and their relations are added only when created, so which
			// relation names exist depends on the import type.
			if (myPaymentDetailTable != null)
			{
				DataColumn paymentColum = myPaymentDetailTable.Columns["DocKey"];
				myImportDataSet.Tables.Add(myPaymentDetailTable);
                myImportDataSet.Relations.Add("MasterPaymentDetailRelation", masterColumn, paymentColum, false);
			}
			if (myKnockOffTable != null)
			{
				DataColumn rknockColumn = myKnockOffTable.Columns["DocKey"];
				myImportDataSet.Tables.Add(myKnockOffTable);
				myImportDataSet.Relations.Add("MasterKnockOffRelation", masterColumn, rknockColumn, false);
			}
		}

		#region Common Method

		/// <summary>
		/// Adds the status, bookkeeping and TotalAmount columns that InsertIntoDataSet and the
		/// Check methods write, and retypes DocDate as DateTime.
		/// </summary>
		protected void AddInfoColumnToMasterTable()
		{
			myMasterTable.Columns.Add(AddColumn("RowNo", typeof(int), true, null));
			myMasterTable.Columns.Add(AddColumn("Successed", typeof(bool), true, null));
			myMasterTable.Columns.Add(AddColumn("Status", typeof(string), true, null));
			myMasterTable.Columns.Add(AddColumn("StatusDesc", typeof(string), true, null));
			myMasterTable.Columns.Add(AddColumn("IsImported", typeof(bool), true, null));
			myMasterTable.Columns.Add(AddColumn("TotalAmount", typeof(decimal), true, null));
			// Removing DocDate discards any values it holds and throws if the column is absent, so
			// this must run on a table that has DocDate but no rows yet; the new DocDate column
			// goes to the end of the column list.
			myMasterTable.Columns.Remove("DocDate");
			myMasterTable.Columns.Add(AddColumn("DocDate", typeof(DateTime), true, null));
		}

		/// <summary>
		/// Starts an empty knock-off table keyed by the master's DocKey; calling it again drops any
		/// rows gathered so far.
		/// </summary>
		protected void CreateKnockOffTable()
		{
			myKnockOffTable = new DataTable();
			myKnockOffTable.Columns.Add(AddColumn("DocKey", typeof(long), true, null));
			myKnockOffTable.Columns.Add(AddColumn("KnockOffDocType", typeof(string), true, null));
			myKnockOffTable.Columns.Add(AddColumn("KnockOffDocNo", typeof(string), true, null));
			myKnockOffTable.Columns.Add(AddColumn("KnockOffAmt", typeof(decimal), true, null));
		}

		/// <summary>
		/// Starts an empty payment-detail table with one row per payment line of a document, joined
		/// to the master by DocKey.
		/// </summary>
		protected void CreatePaymentDetailTable()
		{
			myPaymentDetailTable = new DataTable();
			myPaymentDetailTable.Columns.Add(AddColumn("DocKey", typeof(long), true, null));
			myPaymentDetailTable.Columns.Add(AddColumn(PAYMENTMETHODTABLENAME, typeof(string), true, null));
			myPaymentDetailTable.Columns.Add(AddColumn("ChequeNo", typeof(string), true, null));
			myPaymentDetailTable.Columns.Add(AddColumn("PaymentAmt", typeof(decimal), true, null));
			// InsertIntoPaymentDetailTable treats a ToBankRate of 1 as not entered when deciding
			// whether a source row carries payment data.
			myPaymentDetailTable.Columns.Add(AddColumn("ToBankRate", typeof(decimal), true, 1));
			myPaymentDetailTable.Columns.Add(AddColumn("BankCharge", typeof(decimal), true, null));
			myPaymentDetailTable.Columns.Add(AddColumn("BankChargeTaxType", typeof(string), true, null));
			myPaymentDetailTable.Columns.Add(AddColumn("BankChargeTaxRefNo", typeof(string), true, null));
			myPaymentDetailTable.Columns.Add(AddColumn("BankChargeProjNo", typeof(string), true, null));
			myPaymentDetailTable.Columns.Add(AddColumn("BankChargeDeptNo", typeof(string), true, null));
			myPaymentDetailTable.Columns.Add(AddColumn("PaymentBy", typeof(string), true, null));
			myPaymentDetailTable.Columns.Add(AddColumn("FloatDay", typeof(int), true, null));
			// IsRCHQ is a string column; InsertIntoPaymentDetailTable stores the text that
			// Convert.BooleanToText returns, not a bool.
			myPaymentDetailTable.Columns.Add(AddColumn("IsRCHQ", typeof(string), true, false));
			myPaymentDetailTable.Columns.Add(AddColumn("RCHQDate", typeof(DateTime), true, null));
		}
		#endregion

		#region Abstract Method
		/// <summary>
		/// Subclasses fill myMasterTable, myDetailTable and any knock-off or payment-detail tables
		/// from the imported rows; InsertIntoDataSet calls it before reading them.
		/// </summary>
		protected abstract void SplitTable();

		#endregion

		#region Insert Into DataSet

		/// <summary>
		/// Copies the knock-off fields of one source row into myKnockOffTable. A row with both
		/// KnockOffDocType and KnockOffDocNo empty adds nothing, so a document without knock-offs
		/// has no rows here.
		/// </summary>
		protected void InsertIntoKnockOffTable(DataRow rCurrent, long dtlkey)
		{
			if (rCurrent["KnockOffDocType"].ToString().Length == 0 && rCurrent["KnockOffDocNo"].ToString().Length == 0)
				return;			
			DataRow dr = myKnockOffTable.NewRow();
			// Column lookup on a DataRow falls back to a case-insensitive match, so a source
			// column named DocKey satisfies the name Dockey.
			dr["DocKey"] = rCurrent["Dockey"];
			// Text longer than the length GetColumnLength returns is cut to that length: with a
			// limit of 10, ABCDEFGHIJKL becomes ABCDEFGHIJ. The test uses the trimmed length but
			// cuts the untrimmed text, so a value over the limit only because of surrounding
			// spaces is copied unchanged.
			if (rCurrent["KnockOffDocType"].ToString().Trim().Length > GetColumnLength("KNOCKOFFDOCTYPE"))
				dr["KnockOffDocType"] = rCurrent["KnockOffDocType"].ToString().Substring(0, GetColumnLength("KNOCKOFFDOCTYPE"));
			else
				dr["KnockOffDocType"] = rCurrent["KnockOffDocType"];
			if (rCurrent["KnockOffDocNo"].ToString().Trim().Length > GetColumnLength("KNOCKOFFDOCNO"))
				dr["KnockOffDocNo"] = rCurrent["KnockOffDocNo"].ToString().Substring(0, GetColumnLength("KNOCKOFFDOCNO"));
			else
				dr["KnockOffDocNo"] = rCurrent["KnockOffDocNo"];
			dr["KnockOffAmt"] = rCurrent["KnockOffAmt"];
			myKnockOffTable.Rows.Add(dr);
		}

		/// <summary>
		/// Copies one source row's payment fields into myPaymentDetailTable, cutting each text
		/// field to its GetColumnLength limit in the same way as InsertIntoKnockOffTable.
		/// </summary>
		protected void InsertIntoPaymentDetailTable(DataRow rCurrent, long dtlkey)
		{
			// The row counts as empty, and is skipped, only when ChequeNo and PaymentBy are blank,
			// PaymentAmt, BankCharge and FloatDay are zero and ToBankRate is 1. PaymentMethod, the
			// RCHQ fields and the bank-charge tax, project and department fields are not part of
			// the test, so a row that fills only those is dropped.
			if (rCurrent["ChequeNo"].ToString().Length == 0 && CYDETOR.Data.Convert.ToDecimal(rCurrent["PaymentAmt"]) == 0 && CYDETOR.Data.Convert.ToDecimal(rCurrent["BankCharge"]) == 0 &&
				CYDETOR.Data.Convert.ToDecimal(rCurrent["ToBankRate"]) == 1 && rCurrent["PaymentBy"].ToString().Length == 0 && CYDETOR.Data.Convert.ToDecimal(rCurrent["FloatDay"]) == 0)
				return;
			DataRow dr = myPaymentDetailTable.NewRow();
			dr["DocKey"] = rCurrent["Dockey"];
			if (rCurrent[PAYMENTMETHODTABLENAME].ToString().Trim().Length > GetColumnLength("PAYMENTMETHOD"))
				dr[PAYMENTMETHODTABLENAME] = rCurrent[PAYMENTMETHODTABLENAME].ToString().Substring(0, GetColumnLength("PAYMENTMETHOD"));
			else
				dr[PAYMENTMETHODTABLENAME] = rCurrent[PAYMENTMETHODTABLENAME];
			if (rCurrent["ChequeNo"].ToString().Trim().Length > GetColumnLength("CHEQUENO"))
				dr["ChequeNo"] = rCurrent["ChequeNo"].ToString().Substring(0, GetColumnLength("CHEQUENO"));
			else
				dr["ChequeNo"] = rCurrent["ChequeNo"];
			dr["PaymentAmt"] = rCurrent["PaymentAmt"];
			dr["BankCharge"] = rCurrent["BankCharge"];
			dr["ToBankRate"] = rCurrent["ToBankRate"];
			if (rCurrent["BankChargeTaxType"].ToString().Trim().Length > GetColumnLength("BANKCHARGETAXTYPE"))
				dr["BankChargeTaxType"] = rCurrent["BankChargeTaxType"].ToString().Substring(0, GetColumnLength("BANKCHARGETAXTYPE"));
			else
				dr["BankChargeTaxType"] = rCurrent["BankChargeTaxType"];
			if (rCurrent["BankChargeTaxRefNo"].ToString().Trim().Length > GetColumnLength("BANKCHARGETAXREFNO"))
				dr["BankChargeTaxRefNo"] = rCurrent["BankChargeTaxRefNo"].ToString().Substring(0, GetColumnLength("BANKCHARGETAXREFNO"));
			else
				dr["BankChargeTaxRefNo"] = rCurrent["BankChargeTaxRefNo"];
			if (rCurrent["BankChargeProjNo"].ToString().Trim().Length > GetColumnLength("BANKCHARGEPROJNO"))
				dr["BankChargeProjNo"] = rCurrent["BankChargeProjNo"].ToString().Substring(0, GetColumnLength("BANKCHARGEPROJNO"));
			else
				dr["BankChargeProjNo"] = rCurrent["BankChargeProjNo"];
			if (rCurrent["BankChargeDeptNo"].ToString().Trim().Length > GetColumnLength("BANKCHARGEDEPTNO"))
				dr["BankChargeDeptNo"] = rCurrent["BankChargeDeptNo"].ToString().Substring(0, GetColumnLength("BANKCHARGEDEPTNO"));
			else
				dr["BankChargeDeptNo"] = rCurrent["BankChargeDeptNo"];
			if (rCurrent["PaymentBy"].ToString().Trim().Length > GetColumnLength("PAYMENTBY"))
				dr["PaymentBy"] = rCurrent["PaymentBy"].ToString().Substring(0, GetColumnLength("PAYMENTBY"));
			else
				dr["PaymentBy"] = rCurrent["PaymentBy"];
			dr["FloatDay"] = rCurrent["FloatDay"];
			if (rCurrent["PaymentBy"].ToString().Trim().Length > GetColumnLength("PAYMENTBY"))
				dr["PaymentBy"] = rCurrent["PaymentBy"].ToString().Substring(0, GetColumnLength("PAYMENTBY"));
			else
				dr["PaymentBy"] = rCurrent["PaymentBy"];
			// The value is read as a bool and turned back into text, so whatever form the source
			// used, the string column gets the text BooleanToText gives for that bool.
			dr["IsRCHQ"] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.ToBoolean(rCurrent["IsRCHQ"]));
			dr["RCHQDate"] = rCurrent["RCHQDate"];
			myPaymentDetailTable.Rows.Add(dr);
		}
		#endregion

		#region Update DataSet

		/// <summary>
		/// Checks one knock-off row against existing documents and returns its messages, each
		/// ending with a newline; it changes no row and no canUpdate flag. Example for an AR
		/// document: type RI with a DocNo missing from invoiceTable under the master's DebtorCode
		/// yields the doc-no message, while an unknown type yields only the doc-type message plus
		/// any length messages.
		/// </summary>
		protected string UpdateDataSetOnKnockOff(DataRow rKnockOff, DataRow masterRow, DataTable invoiceTable, DataTable debitNoteTable, string knockOffIVDocType, string knockOffDNDocType, bool isAPDoc)
		{
			string statusDesc = "";
			string columnName = "";
			if (isAPDoc)
				columnName = "CreditorCode";
			else
				columnName = "DebtorCode";
			if (rKnockOff != null)
			{
				#region Check KnockOffDocType
				if (rKnockOff["KnockOffDocType"].ToString() != knockOffIVDocType && rKnockOff["KnockOffDocType"].ToString() != knockOffDNDocType)
					statusDesc += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_KnockOffDocTypeNotExist) + System.Environment.NewLine;
				if (rKnockOff["KnockOffDocNo"].ToString().Trim().Length == 0)
					statusDesc += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_EnterKnockOffDocNo) + System.Environment.NewLine;
				// Rows.Find with two values needs invoiceTable and debitNoteTable to have a
				// two-column primary key whose first column holds the document number and second
				// the creditor or debtor code; with no key or a different key count Find throws.
				if (rKnockOff["KnockOffDocNo"].ToString().Trim().Length != 0 && rKnockOff["KnockOffDocNo"].ToString() != "" 
					&& rKnockOff["KnockOffDocType"].ToString() == knockOffIVDocType && invoiceTable.Rows.Find(new object[] { rKnockOff["KnockOffDocNo"], masterRow[columnName] }) == null)
					statusDesc += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_KnockOffDocNoNotExist) + System.Environment.NewLine;
				if (rKnockOff["KnockOffDocNo"].ToString().Trim().Length != 0 && rKnockOff["KnockOffDocNo"].ToString() != ""
					&& rKnockOff["KnockOffDocType"].ToString() == knockOffDNDocType && debitNoteTable.Rows.Find(new object[] { rKnockOff["KnockOffDocNo"], masterRow[columnName] }) == null)
					statusDesc += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_KnockOffDocNoNotExist) + System.Environment.NewLine;
				#endregion
				// The length messages are appended whether or not the lookups above succeeded.
				statusDesc += CheckStringLength("KNOCKOFFDOCTYPE", rKnockOff);
				statusDesc += CheckStringLength("KNOCKOFFDOCNO", rKnockOff);
			}
			return statusDesc;
		}

		/// <summary>
		/// Validates one payment-detail row and returns its messages; a code found in its lookup
		/// table is overwritten with the spelling stored there. Blank optional fields are skipped
		/// rather than reported, and the row's canUpdate state is left to the caller.
		/// </summary>
		public string UpdateDataSetOnPaymentDetail(DataRow rPaymentDetail)
		{
			string statusDesc = "";
            if (rPaymentDetail != null)
            {
                #region Check PaymentMethod
                if (rPaymentDetail[PAYMENTMETHODTABLENAME].ToString().Trim().Length > 0)
                {
                    DataRow rFind = PaymentMethodTable.Rows.Find(rPaymentDetail[PAYMENTMETHODTABLENAME]);
                    if (rFind == null)
                        statusDesc += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_PaymentMethodNotExist) + System.Environment.NewLine;
                    else
                        rPaymentDetail[PAYMENTMETHODTABLENAME] = rFind[PAYMENTMETHODTABLENAME];
                }
                #endregion
                #region Check RCHQDate
                // A blank RCHQDate is skipped; any date before 1 January 1753 is reported, and
                // that day itself passes.
                if (rPaymentDetail["RCHQDate"].ToString().Length > 0 && CYDETOR.Data.Convert.ToDateTime(rPaymentDetail["RCHQDate"]) < new DateTime(1753, 1, 1))
                    statusDesc += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_RCHQDateNotExist) + System.Environment.NewLine;
                #endregion
                #region Check ToBankRate
                // A blank rate is accepted; zero or a negative rate is reported, so 0.5 passes and
                // 0 fails.
                if (rPaymentDetail["ToBankRate"].ToString().Trim().Length != 0 && rPaymentDetail["ToBankRate"].ToString() != ""
                    && CYDETOR.Data.Convert.ToDecimal(rPaymentDetail["ToBankRate"]) <= 0)
                    statusDesc += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_ToBankRateMustLargerThan0) + System.Environment.NewLine;
                #endregion
                #region Check BankChageTaxType
                if (rPaymentDetail["BankChargeTaxType"].ToString().Trim().Length > 0)
                {
                    DataRow rFind = TaxTypeTable.Rows.Find(rPaymentDetail["BankChargeTaxType"]);
                    if (rFind == null)
                        statusDesc += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_BankChargeTaxTypeNotExist) + System.Environment.NewLine;
                    else
                        rPaymentDetail["BankChargeTaxType"] = rFind[TAXTYPETABLENAME];
                }
                #endregion
                #region Check BankChageProjNo
                if (rPaymentDetail["BankChargeProjNo"].ToString().Trim().Length > 0)
                {
                    DataRow rFind = ProjectTable.Rows.Find(rPaymentDetail["BankChargeProjNo"]);
                    if (rFind == null)
                        statusDesc += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_BankChargeProjectNoNotExist) + System.Environment.NewLine;
                    else
                        rPaymentDetail["BankChargeProjNo"] = rFind["ProjNo"];
                }
                #endregion
                #region Check BankChageDeptNo
                if (rPaymentDetail["BankChargeDeptNo"].ToString().Trim().Length > 0)
                {
                    DataRow rFind = DepartmentTable.Rows.Find(rPaymentDetail["BankChargeDeptNo"]);
                    if (rFind == null)
                        statusDesc += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_BankChargeDepartmentNoNotExist) + System.Environment.NewLine;
                    else
                        rPaymentDetail["BankChargeDeptNo"] = rFind["DeptNo"];
                }
                #endregion
                // These length messages are added after the lookups, so a code that was rewritten
                // above is measured in its stored spelling.
                statusDesc += CheckStringLength("PAYMENTMETHOD", rPaymentDetail);
                statusDesc += CheckStringLength("CHEQUENO", rPaymentDetail);
                statusDesc += CheckStringLength("BANKCHARGETAXREFNO", rPaymentDetail);
                statusDesc += CheckStringLength("PAYMENTAMT", rPaymentDetail);
                statusDesc += CheckStringLength("ISRCHQ", rPaymentDetail);
            }
			return statusDesc;
		}

		/// <summary>
		/// Called by InsertIntoDataSet once for every detail row, with the messages gathered so far
		/// for the master; each import implements its own master and detail checks here.
		/// </summary>
		public abstract void UpdateDataSet(DataRow rCurrent, DataRow rDetail, string statusDesc);
		#endregion

		#endregion

		#region Check Method

		#region Common Method

		/// <summary>
		/// Runs the default-filling and new-document checks named in columnNames, in the order of
		/// the array; names it does not know are ignored. Order matters: listing CreditorCode or
		/// DebtorCode before CurrencyCode lets the currency copied from the creditor or debtor be
		/// used to set CurrencyRate.
		/// </summary>
		protected void CheckNewDocument(string[] columnNames, DataRow rCurrent, ref bool canUpdate, bool hasDisplayTerm, bool hasPurchaseAgent, bool hasSalesAgent, string docType)
		{
            foreach (string columnName in columnNames)
            {
                if (columnName == "CreditorCode")
                    CheckCreditorCodeAndSetup(rCurrent, ref canUpdate, hasDisplayTerm, hasPurchaseAgent, hasSalesAgent);
                else if (columnName == "DebtorCode")
                    CheckDebtorCodeAndSetup(rCurrent, ref canUpdate, hasDisplayTerm, hasPurchaseAgent, hasSalesAgent);
                else if (columnName == "DocNo")
                {
                    CheckDocNo(rCurrent, ref canUpdate);
                }
                else if (columnName == "CurrencyCode")
                    CheckCurrencyCodeAndSetCurrencyRate(rCurrent, ref canUpdate);
                else if (columnName == JOURNALTYPETABLENAME)
                    CheckJournalTypeAndSetJournalType(rCurrent, ref canUpdate, docType);
                else if (columnName == DISPLAYTERMTABLENAME)
                    CheckDsiplayTerm(rCurrent, ref canUpdate);
                else if (columnName == "DocType")
                    CheckDocType(rCurrent, ref canUpdate);
            }
		}

		/// <summary>
		/// Runs the master-row checks named in columnNames. Each failing check clears canUpdate and
		/// appends to StatusDesc, and none sets it back to true, so one failure blocks the
		/// document. docJournalTypeTable is read only for credit and debit notes not marked as
		/// journals and then only when a journal type is entered; it must not be null in that case.
		/// </summary>
		protected void CheckMasterColumns(string[] columnNames, DataRow rCurrent, ref bool canUpdate, string docType, DataTable docJournalTypeTable = null)
		{
            foreach (string columnName in columnNames)
            {
                if (columnName == "CreditorCode")
                    CheckCreditorCode(rCurrent, ref canUpdate);
                else if (columnName == "DebtorCode")
                    CheckDebtorCode(rCurrent, ref canUpdate);
                else if (columnName == "CurrencyCode")
                    CheckCurrencyCode(rCurrent, ref canUpdate);
                else if (columnName == "CurrencyRate")
                    CheckCurrencyRate(rCurrent, ref canUpdate);
                else if (columnName == "ToTaxCurrencyRate")
                    CheckToTaxCurrencyRate(rCurrent, ref canUpdate);
                else if (columnName == JOURNALTYPETABLENAME)
                    CheckJournalType(rCurrent, ref canUpdate, docType, docJournalTypeTable);
                else if (columnName == CNTYPETABLENAME)
                    CheckCNType(rCurrent, ref canUpdate);
                else if (columnName == DNTYPETABLENAME)
                    CheckDNType(rCurrent, ref canUpdate);
                else if (columnName == PURCHASEAGENTTABLENAME)
                    CheckPurchaseAgent(rCurrent, ref canUpdate);
                else if (columnName == SALESAGENTTABLENAME)
                    CheckSalesAgent(rCurrent, ref canUpdate);
                else if (columnName == "ToHomeRate")
                    CheckToHomeRate(rCurrent, ref canUpdate);
                else if (columnName == "ToCreditorRate")
                    CheckToCreditorRate(rCurrent, ref canUpdate);
                else if (columnName == "ToDebtorRate")
                    CheckToDebtorRate(rCurrent, ref canUpdate);
                else if (columnName == "ProjNo")
                    CheckProjNo(rCurrent, ref canUpdate);
                else if (columnName == "DeptNo")
                    CheckDeptNo(rCurrent, ref canUpdate);
            }
		}

		/// <summary>
		/// Runs the detail-line checks named in columnNames against rDetail but writes every
		/// message to the master row rCurrent, so one bad line blocks the whole document; codes
		/// found in a lookup are rewritten on rDetail.
		/// </summary>
		protected void CheckDetailColumns(string[] columnNames, DataRow rCurrent, DataRow rDetail, ref bool canUpdate)
		{
            foreach (string columnName in columnNames)
            {
                if (columnName == "AccNo")
                    CheckAccNo(rCurrent, rDetail, ref canUpdate);
                else if (columnName == "ToAccountRate")
                    CheckToAccountRate(rCurrent, rDetail, ref canUpdate);
                else if (columnName == "DocDate")
                    CheckDocDate(rCurrent, rDetail, ref canUpdate);
                else if (columnName == "JEDocDate")
                    CheckJEDocDate(rCurrent, rDetail, ref canUpdate);
                else if (columnName == "ProjNo")
                    CheckProjNo(rCurrent, rDetail, ref canUpdate);
                else if (columnName == "DeptNo")
                    CheckDeptNo(rCurrent, rDetail, ref canUpdate);
                else if (columnName == TAXTYPETABLENAME)
                    CheckTaxType(rCurrent, rDetail, ref canUpdate);
                else if (columnName == PAYMENTMETHODTABLENAME)
                    CheckPaymentMethod(rCurrent, rDetail, ref canUpdate);
                else if (columnName == "RCHQDate")
                    CheckRCHQDate(rCurrent, rDetail, ref canUpdate);
                else if (columnName == "ToBankRate")
                    CheckToBankRate(rCurrent, rDetail, ref canUpdate);
                else if (columnName == "BankChargeTaxType")
                    CheckBankChargeTaxType(rCurrent, rDetail, ref canUpdate);
                else if (columnName == "BankChargeProjNo")
                    CheckBankChargeProjNo(rCurrent, rDetail, ref canUpdate);
                else if (columnName == "BankChargeDeptNo")
                    CheckBankChargeDeptNo(rCurrent, rDetail, ref canUpdate);
                else if (columnName == SALESAGENTTABLENAME)
                    CheckSalesAgent(rCurrent, rDetail, ref canUpdate);
            }
		}
		#endregion
		
		#region CheckNewDocument
		/// <summary>
		/// Fills a blank CurrencyCode and, when asked, a blank display term or purchase agent from
		/// the creditor's record. An unknown creditor changes nothing here; CheckCreditorCode
		/// reports it.
		/// </summary>
		private void CheckCreditorCodeAndSetup(DataRow rCurrent, ref bool canUpdate, bool hasDisplayTerm, bool hasPurchaseAgent, bool hasSalesAgent)
		{
			if (CreditorTable.Rows.Contains(rCurrent["CreditorCode"]))
			{
				DataRow rFind = CreditorTable.Rows.Find(rCurrent["CreditorCode"]);
				if (rCurrent["CurrencyCode"].ToString().Trim().Length == 0)
					rCurrent["CurrencyCode"] = rFind["CurrencyCode"];
				if (hasDisplayTerm && rCurrent[DISPLAYTERMTABLENAME].ToString().Trim().Length == 0)
					rCurrent[DISPLAYTERMTABLENAME] = rFind[DISPLAYTERMTABLENAME];
				if (hasPurchaseAgent && rCurrent[PURCHASEAGENTTABLENAME].ToString().Trim().Length == 0)
					rCurrent[PURCHASEAGENTTABLENAME] = rFind[PURCHASEAGENTTABLENAME];
			}
		}

		/// <summary>
		/// Debtor counterpart of CheckCreditorCodeAndSetup, filling the sales agent instead of the
		/// purchase agent.
		/// </summary>
		private void CheckDebtorCodeAndSetup(DataRow rCurrent, ref bool canUpdate, bool hasDisplayTerm, bool hasPurchaseAgent, bool hasSalesAgent)
		{
			if (DebtorTable.Rows.Contains(rCurrent["DebtorCode"]))
			{
				DataRow rFind = DebtorTable.Rows.Find(rCurrent["DebtorCode"]);
				if (rCurrent["CurrencyCode"].ToString().Trim().Length == 0)
					rCurrent["CurrencyCode"] = rFind["CurrencyCode"];
				if (hasDisplayTerm && rCurrent[DISPLAYTERMTABLENAME].ToString().Trim().Length == 0)
					rCurrent[DISPLAYTERMTABLENAME] = rFind[DISPLAYTERMTABLENAME];
				if (hasSalesAgent && rCurrent[SALESAGENTTABLENAME].ToString().Trim().Length == 0)
					rCurrent[SALESAGENTTABLENAME] = rFind[SALESAGENTTABLENAME];
			}
		}

		/// <summary>
		/// A blank or all-space DocNo blocks the document.
		/// </summary>
		private void CheckDocNo(DataRow rCurrent, ref bool canUpdate)
		{
			if (rCurrent["DocNo"].ToString().Trim().Length == 0)
			{
				canUpdate = false;
				rCurrent.BeginEdit();
				rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_DocNoCannotEmpty) + System.Environment.NewLine;
				rCurrent.EndEdit();
			}

		}

		/// <summary>
		/// Sets CurrencyRate only when it is zero and a currency code is given. Example: a row in
		/// the local currency gets rate 1, a row in a foreign code takes that code's rate from
		/// CurrencyTable, and a code not found there blocks the document; a non-zero rate from the
		/// source is kept.
		/// </summary>
		private void CheckCurrencyCodeAndSetCurrencyRate(DataRow rCurrent, ref bool canUpdate)
		{
			if (CYDETOR.Data.Convert.ToDecimal(rCurrent["CurrencyRate"]) == 0 && rCurrent["CurrencyCode"].ToString().Trim().Length != 0)
			{
				string currencyCode = rCurrent["CurrencyCode"].ToString();
				if (currencyCode == CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode)
					rCurrent["CurrencyRate"] = 1;
				else
				{
					DataRow rFind = CurrencyTable.Rows.Find(currencyCode);
					if (rFind != null)
						rCurrent["CurrencyRate"] = rFind["CurrencyRate"];
					else
					{
						canUpdate = false;
						rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_UnableFindCurrencyRate) + System.Environment.NewLine;
					}
				}
			}
		}

		/// <summary>
		/// Fills a blank journal type with a registry default chosen by docType: credit and debit
		/// notes with IsJournal T take the journal-entry default, other credit and debit notes take
		/// the default for their own type, and APIV and ARIV take the invoice defaults. An entered
		/// journal type is kept, other docTypes are left alone, and nothing here blocks the
		/// document.
		/// </summary>
		private void CheckJournalTypeAndSetJournalType(DataRow rCurrent, ref bool canUpdate, string docType)
		{
			if (docType == "APCN" || docType == "APDN" || docType == "ARCN" || docType == "ARDN")
			{
                // Only the text T after trimming counts as a journal; any other value, blank
                // included, takes the else branch.
                if (rCurrent["IsJournal"].ToString().Trim() == "T")
                {
                    if (rCurrent[JOURNALTYPETABLENAME].ToString().Trim().Length == 0)
                    {
                        string journalTypeCode = DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.DefaultJournalType.JournalEntryJournalTypeID());
                        rCurrent[JOURNALTYPETABLENAME] = journalTypeCode;
                    }
                }
                else
                {
                    if (rCurrent[JOURNALTYPETABLENAME].ToString().Trim().Length == 0)
                    {
                            DBRegistry registry = DBRegistry.Create(myDBSetting);
                            string journalTypeCode = "";
                            if (docType == "APCN")
                                journalTypeCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.DefaultJournalType.APCNJournalTypeID());
                            else if (docType == "APDN")
                                journalTypeCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.DefaultJournalType.APDNJournalTypeID());
                            else if (docType == "ARCN")
                                journalTypeCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.DefaultJournalType.CNJournalTypeID());
                            else if (docType == "ARDN")
                                journalTypeCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.DefaultJournalType.DNJournalTypeID());
                            rCurrent[JOURNALTYPETABLENAME] = journalTypeCode;
                        }
                    }
			}
			else if (docType == "APIV" || docType == "ARIV")
			{
				if (rCurrent[JOURNALTYPETABLENAME].ToString().Trim().Length == 0)
				{
						DBRegistry registry = DBRegistry.Create(myDBSetting);
						string journalTypeCode = "";
						if (docType == "APIV")
							journalTypeCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.DefaultJournalType.APInvoiceJournalTypeID());
						else if (docType == "ARIV")
							journalTypeCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.DefaultJournalType.InvoiceJournalTypeID());
						rCurrent[JOURNALTYPETABLENAME] = journalTypeCode;
				}
			}
		}

		/// <summary>
		/// An entered display term must exist in DisplayTermTable; a blank one passes.
		/// </summary>
		private void CheckDsiplayTerm(DataRow rCurrent, ref bool canUpdate)
		{
			if (rCurrent[DISPLAYTERMTABLENAME].ToString().Trim().Length != 0 && !DisplayTermTable.Rows.Contains(rCurrent[DISPLAYTERMTABLENAME]))
			{
				canUpdate = false;
				rCurrent.BeginEdit();
				rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_DisplayTermNotExist) + System.Environment.NewLine;
				rCurrent.EndEdit();
			}
		}

		/// <summary>
		/// Only OR and PV pass, compared exactly without trimming, so a blank, spaced or lower-case
		/// DocType blocks the document.
		/// </summary>
		private void CheckDocType(DataRow rCurrent, ref bool canUpdate)
		{
			if (rCurrent["DocType"].ToString() != "OR" && rCurrent["DocType"].ToString() != "PV")
			{
				canUpdate = false;
				rCurrent.BeginEdit();
				rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_DocTypeNotExist) + System.Environment.NewLine;
				rCurrent.EndEdit();
			}
		}
		#endregion

		#region CheckMasterColumns
		/// <summary>
		/// Both checks can fire on one row: a code containing a quote gets the quote message and,
		/// if also not found, the not-exist message. A blank code passes, and a found code is
		/// rewritten with the stored spelling.
		/// </summary>
		private void CheckCreditorCode(DataRow rCurrent, ref bool canUpdate)
		{
			if (rCurrent["CreditorCode"].ToString().Trim().IndexOf("'")>=0)
			{
				canUpdate = false;
				rCurrent.BeginEdit();
				rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_CreditorCodeCannotContainQuote) + System.Environment.NewLine;
				rCurrent.EndEdit();
			}
			if (rCurrent["CreditorCode"].ToString().Trim().Length > 0)
			{
				DataRow rFind = CreditorTable.Rows.Find(rCurrent["CreditorCode"]);
				if (rFind == null)
				{
					canUpdate = false;
					rCurrent.BeginEdit();
					rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_CreditorCodeNotExist) + System.Environment.NewLine;
					rCurrent.EndEdit();
				}
				else
					rCurrent["CreditorCode"] = rFind["CreditorCode"];
			}
		}

		private void CheckDebtorCode(DataRow rCurrent, ref bool canUpdate)
		{
			if (rCurrent["DebtorCode"].ToString().Trim().IndexOf("'")>=0)
			{
				canUpdate = false;
				rCurrent.BeginEdit();
				rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_DebtorCodeCannotContainQuote) + System.Environment.NewLine;
				rCurrent.EndEdit();
			}
			if (rCurrent["DebtorCode"].ToString().Trim().Length > 0)
			{
				DataRow rFind = DebtorTable.Rows.Find(rCurrent["DebtorCode"]);
				if (rFind==null)
				{
					canUpdate = false;
					rCurrent.BeginEdit();
					rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_DebtorCodeNotExist) + System.Environment.NewLine;
					rCurrent.EndEdit();
				}
				else
					rCurrent["DebtorCode"] = rFind["DebtorCode"];
			}
		}

		/// <summary>
		/// A blank CurrencyCode passes here; a found one is rewritten with the stored spelling.
		/// </summary>
		private void CheckCurrencyCode(DataRow rCurrent, ref bool canUpdate)
		{
			if (rCurrent["CurrencyCode"].ToString().Trim().Length > 0)
			{
				DataRow rFind = CurrencyTable.Rows.Find(rCurrent["CurrencyCode"]);
				if (rFind == null)
				{
					canUpdate = false;
					rCurrent.BeginEdit();
					rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_CurrencyCodeNotExist) + System.Environment.NewLine;
					rCurrent.EndEdit();
				}
				else
					rCurrent["CurrencyCode"] = rFind["CurrencyCode"];
			}
		}

		/// <summary>
		/// A blank or DBNull rate is skipped because both render as empty text; 0 and negative
		/// rates block the document. The other rate checks below follow the same rule.
		/// </summary>
		private void CheckCurrencyRate(DataRow rCurrent, ref bool canUpdate)
		{
			if (rCurrent["CurrencyRate"].ToString().Trim().Length != 0 && rCurrent["CurrencyRate"].ToString() != ""
				&& CYDETOR.Data.Convert.ToDecimal(rCurrent["CurrencyRate"]) <= 0)
			{
				canUpdate = false;
				rCurrent.BeginEdit();
				rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_CurrencyRateMustLargerThan0) + System.Environment.NewLine;
				rCurrent.EndEdit();
			}
		}

		private void CheckToTaxCurrencyRate(DataRow rCurrent, ref bool canUpdate)
		{
			if (rCurrent["ToTaxCurrencyRate"].ToString().Trim().Length != 0 && rCurrent["ToTaxCurrencyRate"].ToString() != ""
				&& CYDETOR.Data.Convert.ToDecimal(rCurrent["ToTaxCurrencyRate"]) <= 0)
			{
				canUpdate = false;
				rCurrent.BeginEdit();
				rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_ToTaxCurrencyRateMustLargerThan0) + System.Environment.NewLine;
				rCurrent.EndEdit();
			}
		}

		/// <summary>
		/// Picks the table an entered journal type must be in: JournalTypeJournalEntryTable for
		/// credit and debit notes with IsJournal T, docJournayTypeTable for other credit and debit
		/// notes, JournalTable for APInvoice, and JournalTypeTable for JE and ARInvoice. Other
		/// docTypes and blank journal types are not checked.
		/// </summary>
		private void CheckJournalType(DataRow rCurrent, ref bool canUpdate, string docType, DataTable docJournayTypeTable)
		{
			if (docType == "APCN" || docType == "APDN" || docType == "ARCN" || docType == "ARDN")
			{
				if (rCurrent["IsJournal"].ToString().Trim() == "T")
				{
					// This branch tests the length without trimming, so a value of only spaces is
					// looked up here while the other branches skip it.
					if (rCurrent[JOURNALTYPETABLENAME].ToString().Length != 0 && !JournalTypeJournalEntryTable.Rows.Contains(rCurrent[JOURNALTYPETABLENAME]))
					{
						canUpdate = false;
						rCurrent.BeginEdit();
						rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_JournalTypeNotExist) + System.Environment.NewLine;
						rCurrent.EndEdit();
					}
				}
				else
				{
					if (rCurrent[JOURNALTYPETABLENAME].ToString().Trim().Length != 0 && !docJournayTypeTable.Rows.Contains(rCurrent[JOURNALTYPETABLENAME]))
					{
						canUpdate = false;
						rCurrent.BeginEdit();
						rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_JournalTypeNotExist) + System.Environment.NewLine;
						rCurrent.EndEdit();
					}
				}
			}
			else if (docType == "APInvoice")
			{
				if (rCurrent[JOURNALTYPETABLENAME].ToString().Trim().Length != 0 && !JournalTable.Rows.Contains(rCurrent[JOURNALTYPETABLENAME]))
				{
					canUpdate = false;
					rCurrent.BeginEdit();
					rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_JournalTypeNotExist) + System.Environment.NewLine;
					rCurrent.EndEdit();
				}
			}
			else if (docType == "JE" || docType == "ARInvoice")
			{
				if (rCurrent[JOURNALTYPETABLENAME].ToString().Trim().Length != 0 && !JournalTypeTable.Rows.Contains(rCurrent[JOURNALTYPETABLENAME]))
				{
					canUpdate = false;
					rCurrent.BeginEdit();
					rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_JournalTypeNotExist) + System.Environment.NewLine;
					rCurrent.EndEdit();
				}
			}
		}

		private void CheckCNType(DataRow rCurrent, ref bool canUpdate)
		{
			if (rCurrent[CNTYPETABLENAME].ToString().Trim().Length != 0 && !CNTypeTable.Rows.Contains(rCurrent[CNTYPETABLENAME]))
			{
				canUpdate = false;
				rCurrent.BeginEdit();
				rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_CreditNoteTypeNotExist) + System.Environment.NewLine;
				rCurrent.EndEdit();
			}
		}

		private void CheckDNType(DataRow rCurrent, ref bool canUpdate)
		{
			if (rCurrent[DNTYPETABLENAME].ToString().Trim().Length != 0 && !DNTypeTable.Rows.Contains(rCurrent[DNTYPETABLENAME]))
			{
				canUpdate = false;
				rCurrent.BeginEdit();
				rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_DebitNoteTypeNotExist) + System.Environment.NewLine;
				rCurrent.EndEdit();
			}
		}

		private void CheckPurchaseAgent(DataRow rCurrent, ref bool canUpdate)
		{
			if (rCurrent[PURCHASEAGENTTABLENAME].ToString().Trim().Length != 0 && !PurchaseAgentTable.Rows.Contains(rCurrent[PURCHASEAGENTTABLENAME]))
			{
				canUpdate = false;
				rCurrent.BeginEdit();
				rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_PurchaseAgentNotExist) + System.Environment.NewLine;
				rCurrent.EndEdit();
			}
		}

		private void CheckSalesAgent(DataRow rCurrent, ref bool canUpdate)
		{
			if (rCurrent[SALESAGENTTABLENAME].ToString().Trim().Length != 0 && !SalesAgentTable.Rows.Contains(rCurrent[SALESAGENTTABLENAME]))
			{
				canUpdate = false;
				rCurrent.BeginEdit();
				rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_SalesAgentNotExist) + System.Environment.NewLine;
				rCurrent.EndEdit();
			}
		}

		private void CheckToHomeRate(DataRow rCurrent, ref bool canUpdate)
		{
			if (rCurrent["ToHomeRate"].ToString().Trim().Length != 0 && rCurrent["ToHomeRate"].ToString() != "" && CYDETOR.Data.Convert.ToDecimal(rCurrent["ToHomeRate"]) <= 0)
			{
				canUpdate = false;
				rCurrent.BeginEdit();
				rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_ToHomeRateMustLargerThan0) + System.Environment.NewLine;
				rCurrent.EndEdit();
			}
		}

		private void CheckToCreditorRate(DataRow rCurrent, ref bool canUpdate)
		{
			if (rCurrent["ToCreditorRate"].ToString().Trim().Length != 0 && rCurrent["ToCreditorRate"].ToString() != ""
				&& CYDETOR.Data.Convert.ToDecimal(rCurrent["ToCreditorRate"]) <= 0)
			{
				canUpdate = false;
				rCurrent.BeginEdit();
				rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_ToCreditorRateMustLargerThan0) + System.Environment.NewLine;
				rCurrent.EndEdit();
			}
		}

		private void CheckToDebtorRate(DataRow rCurrent, ref bool canUpdate)
		{
			if (rCurrent["ToDebtorRate"].ToString().Trim().Length != 0 && rCurrent["ToDebtorRate"].ToString() != ""
				&& CYDETOR.Data.Convert.ToDecimal(rCurrent["ToDebtorRate"]) <= 0)
			{
				canUpdate = false;
				rCurrent.BeginEdit();
				rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_ToDebtorRateMustLargerThan0) + System.Environment.NewLine;
				rCurrent.EndEdit();
			}
		}

		/// <summary>
		/// Master-level project check; the overload with a detail row tests rDetail instead and
		/// rewrites the code there.
		/// </summary>
		private void CheckProjNo(DataRow rCurrent, ref bool canUpdate)
		{
			if (rCurrent["ProjNo"].ToString().Trim().Length > 0)
			{
				DataRow rFind = ProjectTable.Rows.Find(rCurrent["ProjNo"]);
				if (rFind == null)
				{
					canUpdate = false;
					rCurrent.BeginEdit();
					rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_ProjectNoNotExist) + System.Environment.NewLine;
					rCurrent.EndEdit();
				}
				else
					rCurrent["ProjNo"] = rFind["ProjNo"];
			}
		}

		private void CheckDeptNo(DataRow rCurrent, ref bool canUpdate)
		{
			if (rCurrent["DeptNo"].ToString().Trim().Length > 0)
			{
				DataRow rFind = DepartmentTable.Rows.Find(rCurrent["DeptNo"]);
				if (rFind == null)
				{
					canUpdate = false;
					rCurrent.BeginEdit();
					rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_DepartmentNoNotExist) + System.Environment.NewLine;
					rCurrent.EndEdit();
				}
				else
					rCurrent["DeptNo"] = rFind["DeptNo"];
			}
		}
		#endregion

		#region CheckDetailColumns
		/// <summary>
		/// Only presence in AccountTable is tested; a blank AccNo passes here and is handled by
		/// CheckDocDate or CheckJEDocDate.
		/// </summary>
		private void CheckAccNo(DataRow rCurrent, DataRow rDetail, ref bool canUpdate)
		{
			if (rDetail["AccNo"].ToString().Trim().Length != 0 && !AccountTable.Rows.Contains(rDetail["AccNo"]))
			{
				canUpdate = false;
				rCurrent.BeginEdit();
				rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_AccountNoNotExist) + System.Environment.NewLine;
				rCurrent.EndEdit();
			}
		}

		/// <summary>
		/// Unlike the other rate checks there is no blank skip: whatever
		/// CYDETOR.Data.Convert.ToDecimal makes of the value must be above zero.
		/// </summary>
		private void CheckToAccountRate(DataRow rCurrent, DataRow rDetail, ref bool canUpdate)
		{
			if (CYDETOR.Data.Convert.ToDecimal(rDetail["ToAccountRate"]) <= 0)
			{
				canUpdate = false;
				rCurrent.BeginEdit();
				rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_ToAccountRateMustLargerThan0) + System.Environment.NewLine;
				rCurrent.EndEdit();
			}
		}

		/// <summary>
		/// Blocks a line with no account and a non-zero Amount when the master's DocDate is on or
		/// after myActualDataStartDate. Example: a document dated the day before that start date
		/// may carry such a line, one dated on the start date may not; a line with an account or a
		/// zero Amount passes this check.
		/// </summary>
		private void CheckDocDate(DataRow rCurrent, DataRow rDetail, ref bool canUpdate)
		{
			if (CYDETOR.Data.Convert.ToDateTime(rCurrent["DocDate"]) >= myActualDataStartDate && rDetail["AccNo"].ToString().Trim().Length == 0
				&& CYDETOR.Data.Convert.ToDecimal(rDetail["Amount"]) != 0)
			{
				canUpdate = false;
				rCurrent.BeginEdit();
				rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_DocDateLargerThanActualStartDate) + System.Environment.NewLine;
				rCurrent.EndEdit();
			}
		}

		/// <summary>
		/// Unlike CheckDocDate this compares no date: any journal line without an AccNo and with a
		/// non-zero DR or CR blocks the document, reported with the same doc-date message.
		/// </summary>
		private void CheckJEDocDate(DataRow rCurrent, DataRow rDetail, ref bool canUpdate)
		{
			if (rDetail["AccNo"].ToString().Trim().Length == 0)
			{
				if (CYDETOR.Data.Convert.ToDecimal(rDetail["DR"]) != 0 || CYDETOR.Data.Convert.ToDecimal(rDetail["CR"]) != 0)
				{
					canUpdate = false;
					rCurrent.BeginEdit();
					rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_DocDateLargerThanActualStartDate) + System.Environment.NewLine;
					rCurrent.EndEdit();
				}
			}
		}

		private void CheckProjNo(DataRow rCurrent, DataRow rDetail, ref bool canUpdate)
		{
			if (rDetail["ProjNo"].ToString().Trim().Length > 0)
			{
				DataRow rFind = ProjectTable.Rows.Find(rDetail["ProjNo"]);
				if (rFind == null)
				{
					canUpdate = false;
					rCurrent.BeginEdit();
					rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_ProjectNoNotExist) + System.Environment.NewLine;
					rCurrent.EndEdit();
				}
				else
					rDetail["ProjNo"] = rFind["ProjNo"];
			}
		}

		private void CheckDeptNo(DataRow rCurrent, DataRow rDetail, ref bool canUpdate)
		{
			if (rDetail["DeptNo"].ToString().Trim().Length > 0)
			{
				DataRow rFind = DepartmentTable.Rows.Find(rDetail["DeptNo"]);
				if (rFind == null)
				{
					canUpdate = false;
					rCurrent.BeginEdit();
					rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_DepartmentNoNotExist) + System.Environment.NewLine;
					rCurrent.EndEdit();
				}
				else
					rDetail["DeptNo"] = rFind["DeptNo"];
			}
		}

		private void CheckTaxType(DataRow rCurrent, DataRow rDetail, ref bool canUpdate)
		{
			if (rDetail[TAXTYPETABLENAME].ToString().Trim().Length > 0)
			{
				DataRow rFind = TaxTypeTable.Rows.Find(rDetail[TAXTYPETABLENAME]);
				if (rFind == null)
				{
					canUpdate = false;
					rCurrent.BeginEdit();
					rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_TaxTypeNotExist) + System.Environment.NewLine;
					rCurrent.EndEdit();
				}
				else
					rDetail[TAXTYPETABLENAME] = rFind[TAXTYPETABLENAME];
			}
		}

		private void CheckPaymentMethod(DataRow rCurrent, DataRow rDetail, ref bool canUpdate)
		{
			if (rDetail[PAYMENTMETHODTABLENAME].ToString().Trim().Length > 0)
			{
				DataRow rFind = PaymentMethodTable.Rows.Find(rDetail[PAYMENTMETHODTABLENAME]);
				if (rFind == null)
				{
					canUpdate = false;
					rCurrent.BeginEdit();
					rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_PaymentMethodNotExist) + System.Environment.NewLine;
					rCurrent.EndEdit();
				}
				else
					rDetail[PAYMENTMETHODTABLENAME] = rFind[PAYMENTMETHODTABLENAME];
			}
		}

		/// <summary>
		/// A DBNull date passes; any other date before 1 January 1753 blocks the document.
		/// </summary>
		private void CheckRCHQDate(DataRow rCurrent, DataRow rDetail, ref bool canUpdate)
		{
			if (rDetail["RCHQDate"] != System.DBNull.Value && CYDETOR.Data.Convert.ToDateTime(rDetail["RCHQDate"]) < new DateTime(1753, 1, 1))
			{
				canUpdate = false;
				rCurrent.BeginEdit();
				rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_RCHQDateNotExist) + System.Environment.NewLine;
				rCurrent.EndEdit();
			}
		}

		/// <summary>
		/// Appends to the carried messages each line of statusDesc they do not hold yet, so a
		/// master checked once per detail line keeps every line's messages without repeats. Used by
		/// the document imports of both Excel import generations.
		/// </summary>
		internal static string AddNewStatusLines(string carried, string statusDesc)
		{
			// Splitting with RemoveEmptyEntries skips blank lines, so an empty statusDesc returns
			// carried unchanged; both arguments must be non-null.
			foreach (string line in statusDesc.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
			{
				// carried is split again on each pass, so a line that appears twice in statusDesc
				// is added once. carried should be empty or end with a newline, or the first added
				// line runs on from its last line. Example: carried holding lines A and B with
				// statusDesc holding B and C gives lines A, B and C.
				if (Array.IndexOf(carried.Split(new string[] { Environment.NewLine }, StringSplitOptions.None), line) < 0)
					carried += line + Environment.NewLine;
			}
			return carried;
		}

		private void CheckToBankRate(DataRow rCurrent, DataRow rDetail, ref bool canUpdate)
		{
			if (rDetail["ToBankRate"].ToString().Trim().Length != 0 && rDetail["ToBankRate"].ToString() != "" && CYDETOR.Data.Convert.ToDecimal(rDetail["ToBankRate"]) <= 0)
			{
				canUpdate = false;
				rCurrent.BeginEdit();
				rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_ToBankRateMustLargerThan0) + System.Environment.NewLine;
				rCurrent.EndEdit();
			}
		}

		/// <summary>
		/// A found bank-charge tax type is rewritten from the tax type table's key column.
		/// </summary>
		private void CheckBankChargeTaxType(DataRow rCurrent, DataRow rDetail, ref bool canUpdate)
		{
			if (rDetail["BankChargeTaxType"].ToString().Trim().Length > 0)
			{
				DataRow rFind = TaxTypeTable.Rows.Find(rDetail["BankChargeTaxType"]);
				if (rFind == null)
				{
					canUpdate = false;
					rCurrent.BeginEdit();
					rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_BankChargeTaxTypeNotExist) + System.Environment.NewLine;
					rCurrent.EndEdit();
				}
				else
					rDetail["BankChargeTaxType"] = rFind[TAXTYPETABLENAME];
			}
		}

		private void CheckBankChargeProjNo(DataRow rCurrent, DataRow rDetail, ref bool canUpdate)
		{
			if (rDetail["BankChargeProjNo"].ToString().Trim().Length > 0)
			{
				DataRow rFind = ProjectTable.Rows.Find(rDetail["BankChargeProjNo"]);
				if (rFind == null)
				{
					canUpdate = false;
					rCurrent.BeginEdit();
					rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_BankChargeProjectNoNotExist) + System.Environment.NewLine;
					rCurrent.EndEdit();
				}
				else
					rDetail["BankChargeProjNo"] = rFind["ProjNo"];
			}
		}

		private void CheckBankChargeDeptNo(DataRow rCurrent, DataRow rDetail, ref bool canUpdate)
		{
			if (rDetail["BankChargeDeptNo"].ToString().Trim().Length > 0)
			{
				DataRow rFind = DepartmentTable.Rows.Find(rDetail["BankChargeDeptNo"]);
				if (rFind == null)
				{
					canUpdate = false;
					rCurrent.BeginEdit();
					rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_BankChargeDepartmentNoNotExist) + System.Environment.NewLine;
					rCurrent.EndEdit();
				}
				else
					rDetail["BankChargeDeptNo"] = rFind["DeptNo"];
			}
		}		

		/// <summary>
		/// Detail-level sales agent check; unlike the master overload, which only tests Contains,
		/// it rewrites a found code with the stored spelling.
		/// </summary>
		private void CheckSalesAgent(DataRow rCurrent, DataRow rDetail, ref bool canUpdate)
		{
			if (rDetail[SALESAGENTTABLENAME].ToString().Trim().Length > 0)
			{
				DataRow rFind = SalesAgentTable.Rows.Find(rDetail[SALESAGENTTABLENAME]);
				if (rFind == null)
				{
					canUpdate = false;
					rCurrent.BeginEdit();
					rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_SalesAgentNotExist) + System.Environment.NewLine;
					rCurrent.EndEdit();
				}
				else
					rDetail[SALESAGENTTABLENAME] = rFind[SALESAGENTTABLENAME];
			}
		}
		#endregion

		/// <summary>
		/// Acts only when DuplicateAction is not Update: a DocNo already in table sets Status to
		/// the error code and blocks the document, otherwise Status becomes the new code. Under
		/// Update, Status and canUpdate are left untouched.
		/// </summary>
		protected void CheckDuplicateOption(DataTable table, DataRow rCurrent, ref bool canUpdate)
		{
            if (DuplicateAction != "Update")
            {
                // DocNo goes through StringHelper.ToSingleQuoteString before being placed inside
                // the quoted filter, and it is matched untrimmed.
                DataRow[] rFindDuplicate = table.Select("DocNo = '" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString()) + "'");
                rCurrent.BeginEdit();
                if (rFindDuplicate.Length > 0)
                {
                    rCurrent["Status"] = Localizer.GetString((Enum)ImportExportStringId.Code_Error);
                    canUpdate = false;
                }
                else
                    rCurrent["Status"] = Localizer.GetString((Enum)ImportExportStringId.Code_New);
                rCurrent.EndEdit();
            }
		}

		/// <summary>
		/// Applies creditor defaults only to a row whose trimmed DocNo is not yet in docTable and
		/// whose creditor exists. CurrencyCode, display term and purchase agent are replaced from
		/// the creditor only when the row already holds a value; blank ones stay blank. Example: a
		/// row holding a currency code, whose creditor uses the local currency, gets that code and,
		/// for payments, ToHomeRate and ToCreditorRate of 1, otherwise CurrencyRate of 1.
		/// </summary>
		protected void CreditorChanged(DataRow rCurrent, DataTable docTable, bool hasDisplayTerm, bool hasPurchaseAgent, bool isPayment)
		{
			bool createNew = false;
			if (rCurrent["DocNo"].ToString().Trim().Length != 0 && docTable.Select("DocNo ='" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'").Length == 0)
				createNew = true;
			if (CreditorTable.Rows.Contains(rCurrent["CreditorCode"]) & createNew)
			{
				DataRow rFind = CreditorTable.Rows.Find(rCurrent["CreditorCode"]);
				if (rCurrent["CurrencyCode"].ToString().Length != 0)
				{
					rCurrent["CurrencyCode"] = rFind["CurrencyCode"];
					if (rCurrent["CurrencyCode"].ToString() == CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode)
					{
						if (isPayment)
						{
							rCurrent["ToHomeRate"] = 1;
							rCurrent["ToCreditorRate"] = 1;
						}
						else
							rCurrent["CurrencyRate"] = 1;
					}
				}
				if (hasDisplayTerm && rCurrent[DISPLAYTERMTABLENAME].ToString().Length != 0)
					rCurrent[DISPLAYTERMTABLENAME] = rFind[DISPLAYTERMTABLENAME];
				if (hasPurchaseAgent && rCurrent[PURCHASEAGENTTABLENAME].ToString().Length != 0)
					rCurrent[PURCHASEAGENTTABLENAME] = rFind[PURCHASEAGENTTABLENAME];
			}
		}

		/// <summary>
		/// Debtor counterpart of CreditorChanged, setting ToDebtorRate for payments and replacing
		/// the sales agent instead of the purchase agent.
		/// </summary>
		protected void DebtorChanged(DataRow rCurrent, DataTable docTable, bool hasDisplayTerm, bool hasSalesAgent, bool isPayment)
		{
			bool createNew = false;
			if (rCurrent["DocNo"].ToString().Trim().Length != 0 && docTable.Select("DocNo ='" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'").Length == 0)
				createNew = true;
			if (DebtorTable.Rows.Contains(rCurrent["DebtorCode"]) & createNew)
			{
				DataRow rFind = DebtorTable.Rows.Find(rCurrent["DebtorCode"]);
				if (rCurrent["CurrencyCode"].ToString().Length != 0)
				{
					rCurrent["CurrencyCode"] = rFind["CurrencyCode"];
					if (rCurrent["CurrencyCode"].ToString() == CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode)
					{
						if (isPayment)
						{
							rCurrent["ToHomeRate"] = 1;
							rCurrent["ToDebtorRate"] = 1;
						}
						else
							rCurrent["CurrencyRate"] = 1;
					}
				}
				if (hasDisplayTerm && rCurrent[DISPLAYTERMTABLENAME].ToString().Length != 0)
					rCurrent[DISPLAYTERMTABLENAME] = rFind[DISPLAYTERMTABLENAME];
				if (hasSalesAgent && rCurrent[SALESAGENTTABLENAME].ToString().Length != 0)
					rCurrent[SALESAGENTTABLENAME] = rFind[SALESAGENTTABLENAME];
			}
		}
		#endregion

		/// <summary>
		/// Must run before any check or lookup property, since those read the tables LoadFKDataSet
		/// fills.
		/// </summary>
		protected void InitializeData()
		{
			GetActualDataStartDate();
			LoadFKDataSet();
		}

		/// <summary>
		/// Reuses one DataSet across calls: Clear empties the rows of every table but keeps the
		/// tables, then each query loads its table and its key column becomes the primary key.
		/// </summary>
		protected void LoadFKDataSet()
		{
			if (myFKDataSet == null)
				myFKDataSet = new DataSet();
			myFKDataSet.Clear();

			myDBSetting.LoadDataSet(myFKDataSet, CREDITORTABLENAME, LoadCreditorTable, false);
            // The primary keys let Rows.Find and Rows.Contains work, since both throw on a table
            // without one; setting a key also fails if a query returns the same value twice.
            myFKDataSet.Tables[CREDITORTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[CREDITORTABLENAME].Columns["CreditorCode"] };
			myDBSetting.LoadDataSet(myFKDataSet, DEBTORTABLENAME, LoadDebtorTable, false);
			myFKDataSet.Tables[DEBTORTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[DEBTORTABLENAME].Columns["DebtorCode"] };
            myDBSetting.LoadDataSet(myFKDataSet, JOURNALTYPEJOURNALENTRYTABLENAME, LoadJournalTypeJournalEntryTable, false);
            myFKDataSet.Tables[JOURNALTYPEJOURNALENTRYTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[JOURNALTYPEJOURNALENTRYTABLENAME].Columns[JOURNALTYPETABLENAME] };
			myDBSetting.LoadDataSet(myFKDataSet, JOURNALTABLENAME, LoadJournalTable, false);
			myFKDataSet.Tables[JOURNALTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[JOURNALTABLENAME].Columns[JOURNALTYPETABLENAME] };
            // The account lookup loads only AccNo, which is all CheckAccNo tests.
            myDBSetting.LoadDataSet(myFKDataSet, ACCOUNTTABLENAME, "SELECT AccNo FROM GLMast", false);
			myFKDataSet.Tables[ACCOUNTTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[ACCOUNTTABLENAME].Columns["AccNo"] };
			myDBSetting.LoadDataSet(myFKDataSet, PROJECTTABLENAME, LoadProjectTable, false);
			myFKDataSet.Tables[PROJECTTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[PROJECTTABLENAME].Columns["ProjNo"] };
			myDBSetting.LoadDataSet(myFKDataSet, DEPARTMENTTABLENAME, LoadDepartmentTable, false);
			myFKDataSet.Tables[DEPARTMENTTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[DEPARTMENTTABLENAME].Columns["DeptNo"] };
			myDBSetting.LoadDataSet(myFKDataSet, DISPLAYTERMTABLENAME, LoadDisplayTermTable, false);
			myFKDataSet.Tables[DISPLAYTERMTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[DISPLAYTERMTABLENAME].Columns[DISPLAYTERMTABLENAME] };
			myDBSetting.LoadDataSet(myFKDataSet, JOURNALTYPETABLENAME, LoadJournalTypeTable, false);
			myFKDataSet.Tables[JOURNALTYPETABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[JOURNALTYPETABLENAME].Columns[JOURNALTYPETABLENAME] };
			myDBSetting.LoadDataSet(myFKDataSet, CNTYPETABLENAME, LoadCNTypeTable, false);
			myFKDataSet.Tables[CNTYPETABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[CNTYPETABLENAME].Columns[CNTYPETABLENAME] };
			myDBSetting.LoadDataSet(myFKDataSet, DNTYPETABLENAME, LoadDNTypeTable, false);
			myFKDataSet.Tables[DNTYPETABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[DNTYPETABLENAME].Columns[DNTYPETABLENAME] };
			myDBSetting.LoadDataSet(myFKDataSet, TAXTYPETABLENAME, LoadTaxTypeTable, false);
			myFKDataSet.Tables[TAXTYPETABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[TAXTYPETABLENAME].Columns[TAXTYPETABLENAME] };
			myDBSetting.LoadDataSet(myFKDataSet, PAYMENTMETHODTABLENAME, LoadPaymentMethodTable, false);
			myFKDataSet.Tables[PAYMENTMETHODTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[PAYMENTMETHODTABLENAME].Columns[PAYMENTMETHODTABLENAME] };
			myDBSetting.LoadDataSet(myFKDataSet, PURCHASEAGENTTABLENAME, LoadPurchaseAgentTable, false);
			myFKDataSet.Tables[PURCHASEAGENTTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[PURCHASEAGENTTABLENAME].Columns[PURCHASEAGENTTABLENAME] };
			myDBSetting.LoadDataSet(myFKDataSet, SALESAGENTTABLENAME, LoadSalesAgentTable, false);
			myFKDataSet.Tables[SALESAGENTTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[SALESAGENTTABLENAME].Columns[SALESAGENTTABLENAME] };
		}
    }
}
