/*
 * Exports AP payment documents from the database as XML, gathers imported XML into in-memory
 * tables, and saves those tables back as payments. WriteXML reads the payments named by the given
 * keys through LoadData and writes each one with its detail, withholding tax and knock-off rows
 * nested inside. ParseXML may be called once per incoming document: it adds rows to the same
 * myParseDs tables, which CreateParseTables builds on the first call, and links child rows to
 * their parent through a foreignKey0 column. SaveData then goes through the master rows. Each
 * payment is created, updated, deleted, cancelled or uncancelled according to its ImportAction,
 * and invoices or debit notes are knocked off against it.
 */
#region Using Directives
using System;
using System.Xml;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;

using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.APPayment;
using CYDETOR.TelroNex.ARAP.APInvoice;
using CYDETOR.TelroNex.ARAP.APDN;
using CYDETOR.TelroNex.ARAP.APDeposit;
using CYDETOR.TelroNex.ImportExport.ImportData;
using Convert = CYDETOR.Data.Convert;
#endregion

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.ARAP
{
	/// <summary>
	/// Converter for the "APPayment" document type. It keeps state between calls: myDBSetting is
	/// taken from the latest WriteXML or ParseXML call, and the parse tables collect rows until DS
	/// is read.
	/// </summary>
	public class XmlDocConverter_APPayment : IXmlDocumentConverter
	{
		#region "Private Members"
		/// <summary>
		/// Holds the master, detail, withholdingTaxDocDetail and knockOffDetail tables, which keep
		/// growing across ParseXML calls. DS exposes them so they can be passed to SaveData.
		/// </summary>
		private DataSet myParseDs;
		/// <summary>
		/// Set by WriteXML and ParseXML. LoadData, CreateParseTables and the login-user lookup in
		/// SaveData use it, so one of those two methods must have been called first.
		/// </summary>
		private DBSetting myDBSetting;
		/// <summary>
		/// Running count of new document numbers handed out by ResetNewDocNo. It carries over
		/// between ParseXML calls and goes back to zero only while the master parse table is empty.
		/// </summary>
		private int myNewDocCount;

		//master
		List<string> myMasterExcludeColumn = new List<string>();
		/// <summary>
		/// Columns written and read as booleans instead of raw values.
		/// </summary>
		List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Names of the master columns that were actually present in the incoming XML. SaveData
        /// passes this list to UpdateRow.
        /// </summary>
        List<string> myMasterXMLProvidedColumns = new List<string>();

		//detail
		List<string> myDetailExcludeColumn = new List<string>();
		List<string> myDetailBooleanColumn = new List<string>();

		//WithholdingTaxDocDetail
		List<string> myWithholdingTaxDocDetailExcludeColumn = new List<string>();
		List<string> myWithholdingTaxDocDetailBooleanColumn = new List<string>();

		//knockOff
		List<string> myKnockOffDetailExcludeColumn = new List<string>();
		List<string> myKnockOffDetailBooleanColumn = new List<string>();
		/// <summary>
		/// Converts KnockOffDocType between its stored code and its XML text, using DocTypeToXML on
		/// export and DocTypeFromXML on import.
		/// </summary>
		List<XmlCustomDataTypeColumnConverter> myKnockOffCustomColumnConverter = new List<XmlCustomDataTypeColumnConverter>();
		#endregion

		#region "Attributes to be overriden"
		public const string DOCUMENTTYPE = "APPayment";
		public const string FIRSTATTRIBUTE = "DocNo";

		public string DocumentType
		{
			get
			{
				return DOCUMENTTYPE;
			}
		}
		#endregion

		#region "Public Property"
		public DataSet DS
		{
			get
			{
				return myParseDs;
			}
		}
        public List<string> MasterXMLProvidedColumnList
        {
            get
            {
                return myMasterXMLProvidedColumns;
            }
        }
		#endregion

		#region "Constructors"
		/// <summary>
		/// Fills the per-table column lists used by both export and import. These are database keys
		/// and links that are left out of the XML or the parse tables.
		/// </summary>
		public XmlDocConverter_APPayment()
		{
			//master
			myMasterExcludeColumn.AddRange(new string[] { "DocKey", FIRSTATTRIBUTE, "CBKey", "ReferCNDocKey", "ReferCNDocDate", "SourceType", "SourceKey", "ReferISJEDocKey" });
			myMasterBooleanColumn.AddRange(new string[] { "Cancelled" });

			//detail
			myDetailExcludeColumn.AddRange(new string[] { "DocKey", "DepositDocKey", "BankChargeDtlKey" });
			myDetailBooleanColumn.AddRange(new string[] { "IsRCHQ" });

			//WithholdingTaxDocDetail
			myWithholdingTaxDocDetailExcludeColumn.AddRange(new string[] { "TaxDocDtlKey", "DocType", "DocKey" });

			//knockOff
			myKnockOffDetailExcludeColumn.AddRange(new string[] { "DocKey", "Revalue", "KnockOffKey", "KnockOffDocKey" });
			// Only knock-off rows get a custom converter, so every other column is written as it
			// is stored.
			myKnockOffCustomColumnConverter.AddRange(new XmlCustomDataTypeColumnConverter[] {
				new XmlCustomDataTypeColumnConverter("KnockOffDocType", new ToXMLDataTypeDelegate(DocTypeToXML), new FromXMLDataTypeDelegate(DocTypeFromXML))
			});

			// The parse DataSet starts empty. CreateParseTables runs on the first ParseXML call,
			// when the table count is still zero.
			myParseDs = new DataSet();
			myNewDocCount = 0;
		}
		#endregion

		#region "Public Methods"
		/// <summary>
		/// For each master row, writes one element with nested Detail, WithholdingTaxDocDetail and
		/// KnockOffDetail elements. While doing so it collects the distinct codes the payments
		/// refer to and appends them to masterXmlDocInput under their category names.
		/// </summary>
		public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
		{
			// LoadData reads through myDBSetting, so it has to be set before the load.
			myDBSetting = dbSetting;

			// The caller's action is kept because a cancelled row switches xmlAction to Cancel. It
			// is restored at the start of each row so the switch does not carry over to later
			// payments.
			XmlAction origXmlAction = xmlAction;
			DataSet ds = LoadData(keys);
			// Nothing is written and no reference lists are added when the load returned no master
			// table.
			if (!ds.Tables.Contains("master"))
			{
				return;
			}

			DataTable dtResultMaster = ds.Tables["master"];
			// The lookups use names that differ in case from those set in LoadData. DataSet table
			// lookup falls back to a case-insensitive match when there is no exact match.
			DataTable dtResultDetail = ds.Tables["detail"];
			DataTable dtResultWithholdingTaxDocDetail = ds.Tables["WithholdingTaxDocDetail"];
			DataTable dtResultKnockOff = ds.Tables["knockOffDetail"];

			// Each list keeps distinct values in the order first seen. A null database value
			// becomes an empty string through ToString and is collected like any other value.
			List<string> Creditor = new List<string>();
			List<string> Project = new List<string>();
			List<string> Dept = new List<string>();
			List<string> Currency = new List<string>();
			List<string> Users = new List<string>();
			List<string> PaymentMethod = new List<string>();
			List<string> WithholdingTax = new List<string>();

			foreach (DataRow drMaster in dtResultMaster.Rows)
			{
				xmlAction = origXmlAction;

				// Only the creditor, project, department, currency and user codes on each master
				// row are gathered here. Payment method and withholding tax codes are gathered
				// from the child rows further down.
				if (!Creditor.Contains(drMaster["CreditorCode"].ToString()))
				{
					Creditor.Add(drMaster["CreditorCode"].ToString());
				}
				if (!Project.Contains(drMaster["ProjNo"].ToString()))
				{
					Project.Add(drMaster["ProjNo"].ToString());
				}
				if (!Dept.Contains(drMaster["DeptNo"].ToString()))
				{
					Dept.Add(drMaster["DeptNo"].ToString());
				}
				if (!Currency.Contains(drMaster["CurrencyCode"].ToString()))
				{
					Currency.Add(drMaster["CurrencyCode"].ToString());
				}
				// Both the last-modified and the created user go into the one Users list, and the
				// Contains check stops an ID that appears in both from being added twice.
				if (!Users.Contains(drMaster["LastModifiedUserID"].ToString()))
				{
					Users.Add(drMaster["LastModifiedUserID"].ToString());
				}
				if (!Users.Contains(drMaster["CreatedUserID"].ToString()))
				{
					Users.Add(drMaster["CreatedUserID"].ToString());
				}

				// A cancelled payment is written with the Cancel action whatever action the caller
				// asked for.
				if (Convert.TextToBoolean(drMaster["Cancelled"])){
					xmlAction = XmlAction.Cancel;
				}

				// Opens the payment element. The matching WriteEndElement comes after all child
				// elements, so details and knock-offs end up nested inside it.
				XmlDocumentWriter.WriteStartElement(xmlWriter,
					XmlDocConverter_APPayment.DOCUMENTTYPE,
					XmlDocConverter_APPayment.FIRSTATTRIBUTE,
					xmlAction,
					drMaster,
					myMasterExcludeColumn,
					myMasterBooleanColumn,
					new List<XmlCustomDataTypeColumnConverter>()
				);

				//detail
				if (dtResultDetail != null)
				{
					// Detail rows for this payment are matched on the numeric DocKey and written
					// in seq order.
					foreach (DataRow drDetail in dtResultDetail.Select("DocKey=" + drMaster["DocKey"].ToString(), "seq"))
					{
						if (!PaymentMethod.Contains(drDetail["PaymentMethod"].ToString()))
						{
							PaymentMethod.Add(drDetail["PaymentMethod"].ToString());
						}

						XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction, drDetail, myDetailExcludeColumn, myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

						if (dtResultWithholdingTaxDocDetail != null)
						{
							// Withholding tax rows are attached to the detail line they belong to
							// through DtlKey, ordered by TaxDocDtlKey. They are opened and closed
							// inside the still-open Detail element.
							foreach (DataRow draTaxDetail in dtResultWithholdingTaxDocDetail.Select("DtlKey=" + drDetail["DtlKey"].ToString(), "TaxDocDtlKey"))
							{
								if (!WithholdingTax.Contains(draTaxDetail["WithholdingTaxCode"].ToString()))
								{
									WithholdingTax.Add(draTaxDetail["WithholdingTaxCode"].ToString());
								}
								XmlDocumentWriter.WriteStartElement(xmlWriter, "WithholdingTaxDocDetail", "", XmlAction.NoAction, draTaxDetail, myWithholdingTaxDocDetailExcludeColumn, myWithholdingTaxDocDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());																
								XmlDocumentWriter.WriteEndElement(xmlWriter);
							}
						}
						XmlDocumentWriter.WriteEndElement(xmlWriter);
					}
				}

				//knockOff
				if (dtResultKnockOff != null)
				{
					// Knock-off rows for this payment are ordered by KnockOffKey. KnockOffDocType
					// goes through the custom converter so the XML holds the text label instead of
					// the stored code.
					foreach (DataRow drKnockOff in dtResultKnockOff.Select("DocKey=" + drMaster["DocKey"].ToString(), "KnockOffKey"))
					{
						XmlDocumentWriter.WriteStartElement(xmlWriter, "KnockOffDetail", "", XmlAction.NoAction, drKnockOff, myKnockOffDetailExcludeColumn, myKnockOffDetailBooleanColumn, myKnockOffCustomColumnConverter);
						XmlDocumentWriter.WriteEndElement(xmlWriter);
					}
				}

				XmlDocumentWriter.WriteEndElement(xmlWriter);
			}


			// The lists are appended only after every payment has been written, so each code
			// appears once per call even if many payments use it.
			XmlDocumentWriter.AddToMasterXmlDocumentInput(Creditor, ref masterXmlDocInput, "Creditor");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(Currency, ref masterXmlDocInput, "Currency");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(Project, ref masterXmlDocInput, "Project");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(Dept, ref masterXmlDocInput, "Dept");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(Users, ref masterXmlDocInput, "Users");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(PaymentMethod, ref masterXmlDocInput, "PaymentMethod");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(WithholdingTax, ref masterXmlDocInput, "WithholdingTax");
		}

		/// <summary>
		/// Reads one XML fragment into a temporary DataSet. It then copies the payment, detail,
		/// withholding tax and knock-off tables into the matching parse tables, which keep growing
		/// with each call.
		/// </summary>
		public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
		{
			myDBSetting = dbSetting;

			if (myParseDs.Tables.Count == 0)
			{
				CreateParseTables();
			}

			// An empty master table means a new batch, so numbering of new documents starts again
			// from zero.
			if (myParseDs.Tables["master"].Rows.Count == 0)
			{
				myNewDocCount = 0;
			}

			DataSet ds = new DataSet();
			ds.ReadXml(reader);

			// For XML produced by third parties, the detail sequence numbers are renumbered
			// instead of being taken as given.
			if (xmlCreator == XmlCreator.ThirdParty)
			{
				if (ds.Tables.Contains("Detail"))
				{
					XmlDocConverterHelper.ResetSeq(ds.Tables["Detail"]);
				}
			}

			List<string> list;
			// Rewrites new document numbers in the fragment and returns the updated counter. The
			// list it returns is passed only to the detail and knock-off parsing, which are the
			// tables that SaveData later matches through foreignKey0.
			myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(ds, XmlDocConverter_APPayment.DOCUMENTTYPE, XmlDocConverter_APPayment.FIRSTATTRIBUTE, myNewDocCount, out list);

			foreach (DataTable dt in ds.Tables)
			{
				switch (dt.TableName)
				{
					case XmlDocConverter_APPayment.DOCUMENTTYPE:
						// Records which master columns the XML provided, so that a later save only
						// overwrites those columns on an existing document.
						XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);
						if (myParseDs.Tables.Contains("master"))
						{
							XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dt, new List<string>());
						}
						break;
					case "Detail":
						if (myParseDs.Tables.Contains("detail"))
						{
							XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], dt, list);
						}
						break;
					case "WithholdingTaxDocDetail":
						// The XML element name and the parse table name differ only in case.
						// Contains and the indexer match them through DataSet's case-insensitive
						// fallback.
						if (myParseDs.Tables.Contains("withholdingTaxDocDetail"))
						{
							XmlDocumentParser.ParseXMLTable(myParseDs.Tables["withholdingTaxDocDetail"], dt, new List<string>());
						}
						break;
					case "KnockOffDetail":
						if (myParseDs.Tables.Contains("knockOffDetail"))
						{
							XmlDocumentParser.ParseXMLTable(myParseDs.Tables["knockOffDetail"], dt, list);
						}
						break;
				}
			}
		}

		/// <summary>
		/// Saves each parsed payment in its own try block. An AppException is logged and the loop
		/// goes on to the next payment; any other exception type is not caught here and ends the
		/// whole save.
		/// </summary>
		public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
		{
			#region "Setting up excludeActionColumns"
			List<string> excludeActionColumns = new List<string>();
			bool hasSaveProgress = (saveProgress != null);

			// These columns are never copied from the imported master row onto the entity. That
			// covers the action marker itself and the payment and knock-off totals.
			excludeActionColumns.AddRange(new string[] { "ImportAction", "KnockOffAmt", "RefundAmt", "PaymentAmt", "LocalPaymentAmt", "LocalUnappliedAmount" });
			#endregion

			if (!ds.Tables.Contains("master"))
			{
				return;
			}

			DataTable masterTable = ds.Tables["master"];
			APPaymentDataAccess apPaymentDataAccess = APPaymentDataAccess.Create(dbSetting);
			APDepositCommand apDepositCommand = APDepositCommand.Create(dbSetting);
			APInvoiceDataAccess apInvoiceDataAccess = APInvoiceDataAccess.Create(dbSetting); 
			APDNDataAccess apDNDataAccess = APDNDataAccess.Create(dbSetting); 


			string validateImportActionMessage;
		    // The bypass setting is applied once to the shared data access object before the loop,
		    // so it holds for every payment in the batch.
		    apPaymentDataAccess.AllowByPassTaxTransSeverity = importCriteria.AllowByPassTaxTransSeverity;
			foreach (DataRow masterRow in masterTable.Rows)
			{
				validateImportActionMessage = "";

				try
				{
					if (hasSaveProgress)
					{
						saveProgress.Invoke(Localizer.GetString(ImportExportStringId.Code_Import, this.DocumentType, masterRow[XmlDocConverter_APPayment.FIRSTATTRIBUTE].ToString()), 1);
					}

					object drExist;
					// The count of existing payments with the same DocNo does two jobs: it checks
					// whether the ImportAction is allowed, and it decides between loading and
					// creating the entity.
					drExist = dbSetting.ExecuteScalar("SELECT Count(*) FROM APPayment WHERE DocNo=?", masterRow[XmlDocConverter_APPayment.FIRSTATTRIBUTE].ToString());
					validateImportActionMessage = XmlDocumentSaveData.ValidateImportAction(drExist, masterRow["ImportAction"].ToString());
					if (validateImportActionMessage != "")
					{
						if (hasSaveProgress)
						{
							saveProgress.Invoke(Localizer.GetString(ImportExportStringId.Code_Import, this.DocumentType, masterRow[XmlDocConverter_APPayment.FIRSTATTRIBUTE].ToString()), 2);
						}

						// When the validation result is the Reference action, the document is
						// skipped without an error. Any other non-empty result is a format string
						// that gets the key name, the document number and the type.
						if (string.Compare(validateImportActionMessage, XmlAction.Reference.ToString(), true) != 0)
						{
							WriteErrorLog(string.Format(validateImportActionMessage, XmlDocConverter_APPayment.FIRSTATTRIBUTE, masterRow[XmlDocConverter_APPayment.FIRSTATTRIBUTE].ToString(), XmlDocConverter_APPayment.DOCUMENTTYPE));
						}
						continue;
					}

					string loginUserID = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
					// When the imported row has its own last-modified user, that user ID is used
					// for the save, delete and cancel calls instead of the logged-in user.
					if (masterRow["LastModifiedUserID"] != DBNull.Value)
					{
						loginUserID = masterRow["LastModifiedUserID"].ToString();
					}

					APPaymentEntity apPayment;
					if (Convert.ToInt32(drExist) > 0)
					{
						apPayment = apPaymentDataAccess.GetAPPayment(masterRow[XmlDocConverter_APPayment.FIRSTATTRIBUTE].ToString());
						// Deleting an existing payment ends its processing. The imported details
						// and knock-offs are then ignored.
						if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
						{
							if (hasSaveProgress)
							{
								saveProgress.Invoke(Localizer.GetString(ImportExportStringId.Code_Import, this.DocumentType, masterRow[XmlDocConverter_APPayment.FIRSTATTRIBUTE].ToString()), 3);
							}
							apPaymentDataAccess.DeleteAPPayment(apPayment.DocKey, loginUserID);
							continue;

						}
						else
						{
							// With DoNotUpdateSameDoc set, the existing payment's contents are
							// left alone. Only a Cancel or UnCancel action is applied, and any
							// other action does nothing.
							if (importCriteria.DoNotUpdateSameDoc)
							{
								//doNotUpdateSameDoc
								if (hasSaveProgress)
								{
									saveProgress.Invoke(Localizer.GetString(ImportExportStringId.Code_Import, this.DocumentType, masterRow[XmlDocConverter_APPayment.FIRSTATTRIBUTE].ToString()), 3);
								}
								if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
								{
									apPaymentDataAccess.CancelAPPayment(masterRow[XmlDocConverter_APPayment.FIRSTATTRIBUTE].ToString(), loginUserID);
								}
								else if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
								{
									apPaymentDataAccess.UncancelAPPayment(masterRow[XmlDocConverter_APPayment.FIRSTATTRIBUTE].ToString(), loginUserID);
								}
								continue;
							}
						}
					}
					else
					{
						// Delete, Cancel and UnCancel need an existing document. For a DocNo that
						// is not in the database, they are logged as not found and skipped.
						if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0 ||
							string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0 ||
							string.Compare(masterRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
						{
							WriteErrorLog(string.Format(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, 
								masterRow["ImportAction"].ToString(), XmlDocConverter_APPayment.DOCUMENTTYPE, masterRow[XmlDocConverter_APPayment.FIRSTATTRIBUTE].ToString())));
							continue;
						}

						apPayment = apPaymentDataAccess.NewAPPayment();
					}

					#region "master"
					// Copies the imported master values onto the entity's single master row. The
					// existing details and knock-offs are then cleared, so the imported rows
					// replace them instead of being added to them.
					XmlDocumentSaveData.UpdateRow(apPayment.APPaymentTable.Rows[0], masterRow, excludeActionColumns, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);
				    apPayment.ClearDetails();
					apPayment.ClearKnockOff();
					#endregion

					#region "detail"
					if (ds.Tables.Contains("detail"))
					{
						// Detail rows belong to this payment when their foreignKey0 equals its
						// document number. The number is escaped for the quoted filter literal,
						// and rows are added in Seq order.
						foreach (DataRow detailRow in ds.Tables["detail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString(apPayment.DocNo) + "'", "Seq"))
						{
							if (hasSaveProgress)
							{
								saveProgress.Invoke(Localizer.GetString(ImportExportStringId.Code_Import, this.DocumentType, masterRow[XmlDocConverter_APPayment.FIRSTATTRIBUTE].ToString()), 1);
							}

							APPaymentDTLEntity apPaymentDetail = apPayment.NewDetail();

							if (detailRow["PaymentMethod"] != DBNull.Value)
							{
								apPaymentDetail.PaymentMethod = detailRow["PaymentMethod"].ToString();
							}
							apPaymentDetail.ChequeNo = detailRow["ChequeNo"].ToString();
							// The detail payment amount is the imported amount plus its
							// withholding tax. For example, PaymentAmt 900 and WithholdingTax 100
							// give 1000.
							apPaymentDetail.PaymentAmt = Convert.ToDecimal(detailRow["PaymentAmt"]) +Convert.ToDecimal(detailRow["WithholdingTax"]);
							apPaymentDetail.BankCharge = Convert.ToDecimal(detailRow["BankCharge"]);
							// The bank charge tax columns are optional in the parse table. A
							// missing BankChargeTaxType column sets the type to DBNull. A missing
							// or null rate or tax leaves the entity's current value as it is.
							if (detailRow.Table.Columns.Contains("BankChargeTaxType"))
							{
								apPaymentDetail.BankChargeTaxType = detailRow["BankChargeTaxType"];
							}
							else
							{
								apPaymentDetail.BankChargeTaxType = DBNull.Value;
							}
							if (detailRow.Table.Columns.Contains("BankChargeTaxRate"))
							{
								if (detailRow["BankChargeTaxRate"] != DBNull.Value)
								{
									apPaymentDetail.BankChargeTaxRate = Convert.ToDecimal(detailRow["BankChargeTaxRate"]);
								}
							}
							if (detailRow.Table.Columns.Contains("BankChargeTax"))
							{
								if (detailRow["BankChargeTax"] != DBNull.Value)
								{
									apPaymentDetail.BankChargeTax = Convert.ToDecimal(detailRow["BankChargeTax"]);
								}
							}
                            if (detailRow.Table.Columns.Contains("BankChargeTaxRefNo"))
							{
                                apPaymentDetail.BankChargeTaxRefNo = detailRow["BankChargeTaxRefNo"];
							}
							if (detailRow["ToBankRate"] != DBNull.Value)
							{
								apPaymentDetail.ToBankRate = Convert.ToDecimal(detailRow["ToBankRate"]);
							}
							apPaymentDetail.PaymentBy = detailRow["PaymentBy"].ToString();
							apPaymentDetail.FloatDay = Convert.ToInt32(detailRow["FloatDay"]);
							apPaymentDetail.IsRCHQ = Convert.ToBoolean(detailRow["IsRCHQ"]);
							// The return cheque date is set only when the imported text is not
							// empty.
							if (detailRow["RCHQDate"].ToString().Length > 0)
							{
								apPaymentDetail.RCHQDate = Convert.ToDateTime(detailRow["RCHQDate"]);
							}

							#region "assign deposit detail"
							// A deposit is linked only when it exists, is not cancelled, and has
							// the same creditor, currency and payment method as the payment; the
							// comparison ignores case. Any other outcome, including an exception,
							// is logged and the detail is kept without the deposit.
							if (detailRow["DepositDocNo"] != DBNull.Value && detailRow["DepositDocNo"].ToString() != string.Empty)
							{
								try
								{
									APDepositCommonMasterRecord apDepositRecord = apDepositCommand.View(detailRow["DepositDocNo"].ToString());
									if (apDepositRecord == null)
									{
										WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_AssignDepositFail_DepositNotFound,
												"APDeposit",
												detailRow["DepositDocNo"].ToString(),
												XmlDocConverter_APPayment.DOCUMENTTYPE,
												masterRow[XmlDocConverter_APPayment.FIRSTATTRIBUTE].ToString()));
									}
									else if (apDepositRecord.Cancelled)
									{
										WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_AssignDepositFail_CancelledDeposit, 
											"APDeposit",
											detailRow["DepositDocNo"].ToString(),
											XmlDocConverter_APPayment.DOCUMENTTYPE,
											masterRow[XmlDocConverter_APPayment.FIRSTATTRIBUTE].ToString()));
									}
									else if (string.Compare(apPayment.CreditorCode, apDepositRecord.CreditorCode, true) == 0
											&& string.Compare(apPayment.CurrencyCode, apDepositRecord.CurrencyCode, true) == 0
											&& string.Compare(apPaymentDetail.PaymentMethod, apDepositRecord.DepositPaymentMethod, true) == 0)
									{
										apPaymentDetail.DepositDocKey = apDepositRecord.DocKey;
									}
									else
									{
										WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_AssignDepositFail_BothDocNotSame,
												"APDeposit",
												detailRow["DepositDocNo"].ToString(),
												XmlDocConverter_APPayment.DOCUMENTTYPE,
												masterRow[XmlDocConverter_APPayment.FIRSTATTRIBUTE].ToString()));
									}
								}
								catch(Exception ex)
								{
									WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_AssignDepositFail,
											"APDeposit",
											detailRow["DepositDocNo"].ToString(),
											XmlDocConverter_APPayment.DOCUMENTTYPE,
											masterRow[XmlDocConverter_APPayment.FIRSTATTRIBUTE].ToString(),
											ex.Message));
								}
							}
							#endregion

							XmlDocumentSaveData.AssignUDF(apPaymentDetail.APPaymentDTLTable, detailRow);

							#region "WithholdingTaxDocDetail"
							// The parsed DtlKey is the detail's key from the source XML and is
							// used only to find its withholding tax rows. Those rows are then
							// attached to the new detail's own DtlKey.
							if ((detailRow.Table.Columns.Contains("DtlKey")) && (detailRow["DtlKey"] != DBNull.Value))
							{
								if (ds.Tables.Contains("WithholdingTaxDocDetail"))
								{
                                    long apPaymentDetailDtlKey = apPaymentDetail.DtlKey;
									foreach (DataRow drWithholdingTax in ds.Tables["WithholdingTaxDocDetail"].Select( "DtlKey=" + detailRow["DtlKey"].ToString()))
									{
										if (hasSaveProgress)
										{
											saveProgress.Invoke(Localizer.GetString(ImportExportStringId.Code_Import, this.DocumentType, masterRow[XmlDocConverter_APPayment.FIRSTATTRIBUTE].ToString()), 1);
										}

                                        WithholdingTaxDocDTLEntity apPaymentWithholdingTaxDocDetail = apPayment.NewWithholdingTaxDetail(apPaymentDetailDtlKey);
                                        apPaymentWithholdingTaxDocDetail.PaymentAmt = Convert.ToDecimal(drWithholdingTax["PaymentAmt"]);
                                        apPaymentWithholdingTaxDocDetail.WithholdingTaxCode = drWithholdingTax["WithholdingTaxCode"];
                                        apPaymentWithholdingTaxDocDetail.WithholdingTaxRate = Convert.ToDecimal(drWithholdingTax["WithholdingTaxRate"]);
                                        apPaymentWithholdingTaxDocDetail.WithholdingTax = Convert.ToDecimal(drWithholdingTax["WithholdingTax"]);
                                        XmlDocumentSaveData.AssignUDF(apPaymentWithholdingTaxDocDetail.WithholdingTaxDocDTLTable, drWithholdingTax);
									}
								}
							}
							#endregion
						}
					}
					#endregion //detail

					// The number from before the save is kept because the knock-off rows carry it
					// in foreignKey0. A placeholder number beginning with "<<New" is collapsed to
					// "<<New>>" for saving.
					string orgDocNo = apPayment.DocNo;
					if (apPayment.DocNo.ToString().StartsWith("<<New"))
					{
						apPayment.DocNo = "<<New>>";
					}

					// This first save stores the master and details. The knock-offs below are
					// applied afterwards and stored by the second save.
					apPaymentDataAccess.SaveAPPayment(apPayment, loginUserID);

					#region "knockOffDetail"
					if (ds.Tables.Contains("knockOffDetail"))
					{
						foreach (DataRow knockOffRow in ds.Tables["knockOffDetail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString(orgDocNo) + "'"))
						{
							if (hasSaveProgress)
							{
								saveProgress.Invoke(Localizer.GetString(ImportExportStringId.Code_Import, this.DocumentType, masterRow[XmlDocConverter_APPayment.FIRSTATTRIBUTE].ToString()), 1);
							}

							// The XML label is turned back into "PB" or "PD". An unknown label
							// gives an empty string, and that row is logged and skipped.
							string APInvoiceOrDN = DocTypeFromXML(knockOffRow["KnockOffDocType"].ToString()).ToString();

							decimal orgKOAmt = Convert.ToDecimal(knockOffRow["Amount"]);
							decimal koAmt = orgKOAmt;

							if (APInvoiceOrDN == "")
							{
								WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail_InvalidKnockOffDocType,
										XmlDocConverter_APPayment.DOCUMENTTYPE,
										masterRow[XmlDocConverter_APPayment.FIRSTATTRIBUTE].ToString(),
										knockOffRow["KnockOffDocNo"].ToString(),
										knockOffRow["KnockOffDocType"].ToString()));
								continue;
							}
							else if (APInvoiceOrDN == "PB")
							{
								// The lookup is there only to check that the invoice exists. A
								// not-found message gets its own log entry, any other failure is
								// logged with its message, and the knock-off row is then skipped.
								try
								{
									APInvoiceEntity apInvoice = apInvoiceDataAccess.GetAPInvoice(knockOffRow["KnockOffDocNo"].ToString());
								}
								catch (Exception ex)
								{
									if (ex.Message.Contains(Localizer.GetString(ImportExportStringId.ErrorMessage_RecordNotFound)))
									{
										WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail_InvoiceNotFound,
												XmlDocConverter_APPayment.DOCUMENTTYPE,
												masterRow[XmlDocConverter_APPayment.FIRSTATTRIBUTE].ToString(),
												knockOffRow["KnockOffDocNo"].ToString(),
												knockOffRow["KnockOffDocNo"].ToString()));
									}
									else
									{
										WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail,
												XmlDocConverter_APPayment.DOCUMENTTYPE,
												masterRow[XmlDocConverter_APPayment.FIRSTATTRIBUTE].ToString(),
												knockOffRow["KnockOffDocNo"].ToString(),
												ex.Message));
									}
									continue;
								}

								// The knock-off amount is capped at the invoice's outstanding
								// balance. For example, with Amount 500 and outstanding 300, a
								// partial knock-off is logged and 300 is applied. With outstanding
								// 0, a different message is logged and the amount becomes 0.
								decimal outstanding = apInvoiceDataAccess.GetOutstanding(knockOffRow["KnockOffDocNo"].ToString());
								if (koAmt > outstanding)
								{
									if (outstanding > 0)
									{
										WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_OnlyKnockOff_Invoice,
												XmlDocConverter_APPayment.DOCUMENTTYPE,
												orgDocNo,
												orgKOAmt,
												outstanding,
												knockOffRow["KnockOffDocNo"].ToString(),
												outstanding));
									}
									else
									{
										WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOff_Invoice,
												XmlDocConverter_APPayment.DOCUMENTTYPE,
												orgDocNo,
												orgKOAmt,
												outstanding,
												knockOffRow["KnockOffDocNo"].ToString()));
									}

									koAmt = outstanding;
								}
							}
							else if (APInvoiceOrDN == "PD")
							{
								try
								{
									// Same existence check as for invoices, using the debit note
									// data access object and its own not-found message.
									APDNEntity apDN = apDNDataAccess.GetAPDN(knockOffRow["KnockOffDocNo"].ToString());
								}
								catch (Exception ex)
								{
									if (ex.Message.Contains(Localizer.GetString(ImportExportStringId.ErrorMessage_RecordNotFound)))
									{
										WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail_DNNotFound,
												XmlDocConverter_APPayment.DOCUMENTTYPE,
												masterRow[XmlDocConverter_APPayment.FIRSTATTRIBUTE].ToString(),
												knockOffRow["KnockOffDocNo"].ToString(),
												knockOffRow["KnockOffDocNo"].ToString()));
									}
									else
									{
										WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail,
												XmlDocConverter_APPayment.DOCUMENTTYPE,
												masterRow[XmlDocConverter_APPayment.FIRSTATTRIBUTE].ToString(),
												knockOffRow["KnockOffDocNo"].ToString(),
												ex.Message));
									}
									continue;
								}

								// Same cap as for invoices. Amount 500 against outstanding 200 is
								// cut to 200, and both amounts appear in the log message.
								decimal outstanding = apDNDataAccess.GetOutstanding(knockOffRow["KnockOffDocNo"].ToString());
								if (koAmt > outstanding)
								{
									if (outstanding > 0)
									{
										WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_OnlyKnockOff_DN,
												XmlDocConverter_APPayment.DOCUMENTTYPE,
												orgDocNo,
												orgKOAmt,
												outstanding,
												knockOffRow["KnockOffDocNo"].ToString(),
												outstanding));
									}
									else
									{
										WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOff_DN,
												XmlDocConverter_APPayment.DOCUMENTTYPE,
												orgDocNo,
												orgKOAmt,
												outstanding,
												knockOffRow["KnockOffDocNo"].ToString()));
									}

									koAmt = outstanding;
								}
							}

							// A zero or negative amount after the cap skips the knock-off, so no
							// entry is made for a fully paid document.
							if (koAmt > 0)
							{
								apPayment.KnockOff(APInvoiceOrDN, knockOffRow["KnockOffDocNo"].ToString(), koAmt, Convert.ToDBDateTime(knockOffRow["GainLossDate"]));
							}
						}					
					}
					#endregion

					// The second save stores the knock-offs. Cancel and UnCancel run only after
					// it, so the document's contents are complete before its state changes.
					apPaymentDataAccess.SaveAPPayment(apPayment, loginUserID);

					if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
					{
						apPaymentDataAccess.CancelAPPayment(masterRow[XmlDocConverter_APPayment.FIRSTATTRIBUTE].ToString(), loginUserID);
					}
					else if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
					{
						apPaymentDataAccess.UncancelAPPayment(masterRow[XmlDocConverter_APPayment.FIRSTATTRIBUTE].ToString(), loginUserID);
					}

					#region "createdusrid / createdtimestamp, last modification stuffs"
					List<object> sqlparmList;
					string sqlString;
					// The update is built from the imported created and last-modified columns. It
					// runs after every save, so these values are what the row keeps. An empty SQL
					// string means there is nothing to update.
					XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(masterRow, out sqlparmList, out sqlString);

					if (sqlString != "")
					{
						// The document number becomes the last parameter, matching the DocNo
						// placeholder at the end of the WHERE clause.
						sqlparmList.Add(apPayment.DocNo.ToString());
						dbSetting.ExecuteNonQuery("Update APPayment SET " + sqlString + " WHERE DocNo=?", sqlparmList.ToArray());
					}
					#endregion

					// An optional pause between documents, with the length taken from the import
					// criteria.
					if (importCriteria.SleepTime > 0)
					{
						System.Threading.Thread.Sleep(importCriteria.SleepTime);
					}
				}
				catch (AppException ex)
				{
					string stackString = "";
					// The stack trace is added to the log message only when the criteria ask for
					// it. Otherwise an empty string fills its place.
					if (importCriteria.ShowStackTrack)
					{
						stackString = Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);
					}
					WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, this.DocumentType, masterRow[XmlDocConverter_APPayment.FIRSTATTRIBUTE].ToString(), ex.Message, stackString));
				}
			}
		}
		#endregion

		#region "Private Method"
		/// <summary>
		/// Builds empty tables with the database schemas; "top 0" returns columns and no rows. The
		/// order they are added in matters, because they are renamed by position right after.
		/// </summary>
		private void CreateParseTables()
		{
			myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM APPayment", false));
			// Detail and knock-off tables get an extra text column for the deposit number and the
			// knock-off document number. The XML carries document numbers in place of internal
			// keys.
			myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 *, '' AS DepositDocNo FROM APPaymentDtl", false));
			myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM WithholdingTaxDocDtl", false));
			myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 '' AS KnockOffDocNo, * FROM APPaymentKnockOff", false));

			myParseDs.Tables[0].TableName = "master";
			myParseDs.Tables[1].TableName = "detail";
			myParseDs.Tables[2].TableName = "withholdingTaxDocDetail";
			myParseDs.Tables[3].TableName = "knockOffDetail";

			// Removes the excluded key and link columns so incoming XML cannot fill them. The
			// master call also passes the DocNo attribute name.
			XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], XmlDocConverter_APPayment.FIRSTATTRIBUTE);
			XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");
			XmlDocumentParser.RemoveExcludeColumn(myWithholdingTaxDocDetailExcludeColumn, myParseDs.Tables["withholdingTaxDocDetail"], "");
			XmlDocumentParser.RemoveExcludeColumn(myKnockOffDetailExcludeColumn, myParseDs.Tables["knockOffDetail"], "");

			// foreignKey0 links each detail and knock-off row to its parent's document number, and
			// SaveData selects child rows by it.
			myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
			myParseDs.Tables["knockOffDetail"].Columns.Add(new DataColumn("foreignKey0"));
		}

		/// <summary>
		/// Runs one query per table for the given document keys and returns them under the names
		/// WriteXML expects. The keys are joined into one comma-separated string and passed as the
		/// single List parameter.
		/// </summary>
		private DataSet LoadData(params string[] keys)
		{
			DataSet dsResult = new DataSet();
			string strKeys = "";
			strKeys = StringHelper.IListToCommaString(keys);

			string sqlMaster = "SELECT * FROM APPayment WHERE DocKey IN (SELECT * FROM List(?))";
			// The left join adds the deposit's document number next to the detail's deposit key.
			// Details without a deposit get a null number.
			string sqlDetail = "SELECT a.*, d.DocNo AS DepositDocNo FROM APPaymentDtl a LEFT OUTER JOIN APDeposit d ON a.DepositDocKey=d.DocKey WHERE a.DocKey IN (SELECT * FROM List(?))";
			string sqlWithholdingTaxDocDtl = "SELECT * FROM WithholdingTaxDocDtl WHERE DocKey IN (SELECT * FROM List(?)) AND DocType='PP'";
			// Knock-offs against invoices ("PB") and against debit notes ("PD") are joined to
			// their own tables for the document number and then combined. The query therefore has
			// two placeholders.
			string sqlKO = "SELECT i.DocNo AS KnockOffDocNo, p.* FROM APPaymentKnockOff p LEFT OUTER JOIN APInvoice i ON i.DocKey=p.KnockOffDocKey WHERE p.DocKey IN (SELECT * FROM List(?)) AND p.KnockOffDocType='PB'" +
						   "UNION ALL SELECT i.DocNo AS KnockOffDocNo, p.* FROM APPaymentKnockOff p LEFT OUTER JOIN APDN i ON i.DocKey=p.KnockOffDocKey WHERE p.DocKey IN (SELECT * FROM List(?)) AND p.KnockOffDocType='PD'";

			DataTable dtResultMaster = myDBSetting.GetDataTable(sqlMaster, false, strKeys);
			DataTable dtResultDetail = myDBSetting.GetDataTable(sqlDetail, false, strKeys);
			DataTable dtResultWithholdingTaxDocDetail = myDBSetting.GetDataTable(sqlWithholdingTaxDocDtl, false, strKeys);
			// The key string is passed once for each of the two placeholders in the knock-off
			// query.
			DataTable dtResultKnockOff = myDBSetting.GetDataTable(sqlKO, false, strKeys, strKeys);

			dtResultMaster.TableName = "master";
			dtResultDetail.TableName = "detail";
			dtResultWithholdingTaxDocDetail.TableName = "withholdingTaxDocDetail";
			dtResultKnockOff.TableName = "knockOffDetail";

			if (dtResultMaster != null)
			{
				dsResult.Tables.Add(dtResultMaster);
			}
			if (dtResultDetail != null)
			{
				dsResult.Tables.Add(dtResultDetail);
			}
			if (dtResultWithholdingTaxDocDetail != null)
			{
				dsResult.Tables.Add(dtResultWithholdingTaxDocDetail);
			}
			if (dtResultKnockOff != null)
			{
				dsResult.Tables.Add(dtResultKnockOff);
			}

			return dsResult;
		}

		/// <summary>
		/// Used when exporting KnockOffDocType. "PB" becomes "AP Invoice", "PD" becomes "AP Debit
		/// Note", and any other code gives an empty string.
		/// </summary>
		private string DocTypeToXML(object obj)
		{
			string result = "";
			if (obj.ToString() == "PB")
			{
				result = "AP Invoice";
			}
			else if (obj.ToString() == "PD")
			{
				result = "AP Debit Note";
			}
			return result;
		}

		/// <summary>
		/// The reverse of DocTypeToXML. The comparison ignores case, so "ap invoice" also maps to
		/// "PB". Unmatched text gives an empty string, and SaveData treats that as an invalid
		/// knock-off type.
		/// </summary>
		private object DocTypeFromXML(string str)
		{
			object result = "";
			if (string.Compare(str, "AP Invoice", true) == 0)
			{
				result = "PB";
			}
			else if (string.Compare(str, "AP Debit Note", true) == 0)
			{
				result = "PD";
			}
			return result;
		}
		#endregion
	}
}
