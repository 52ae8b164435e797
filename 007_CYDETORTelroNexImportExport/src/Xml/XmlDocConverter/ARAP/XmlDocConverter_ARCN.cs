/*
 * Converts AR credit notes between database rows and XML for import and export. WriteXML loads the
 * header, detail and knock-off rows for the given document keys and writes each credit note as an
 * element with nested Detail and KnockOffDetail elements. It also gathers the debtor, journal,
 * currency, user, account, project, department and tax codes those documents refer to. ParseXML
 * reads XML into a DataSet held by the instance, whose schema is built from the database tables on
 * first use, and appends to it on later calls. SaveData walks parsed header rows and, per
 * ImportAction, creates, overwrites, deletes, cancels or uncancels each credit note, rebuilding
 * its details and knock-offs.
 */
namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.ARAP
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Text;
	using System.Data;

	using CYDETOR.Data;
	using CYDETOR.Localization;
	using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
	using CYDETOR.TelroNex.Document;
	using CYDETOR.TelroNex.Invoicing;
	using CYDETOR.Application;
	using CYDETOR.Misc;
	using System.Xml;
	using ImportData;
	using CYDETOR.TelroNex.ARAP.ARCN;
	using CYDETOR.TelroNex.ARAP.ARInvoice;
	using CYDETOR.TelroNex.ARAP.ARDN;
	using CYDETOR.TelroNex.Authentication;
	using Convert = CYDETOR.Data.Convert;


	/// <summary>
	/// An instance keeps state between calls: the parse DataSet and the new-document counter
	/// persist across ParseXML calls, and the column lists built in the constructor are shared by
	/// writing, parsing and saving.
	/// </summary>
	public class XmlDocConverter_ARCN : IXmlDocumentConverter
	{
		/// <summary>
		/// Parse target returned by DS. Its master, detail and knockOffDetail tables are created on
		/// the first ParseXML call and then reused, so rows from several files accumulate here.
		/// </summary>
		DataSet myParseDs;

		/// <summary>
		/// Set by WriteXML and ParseXML. LoadData and CreateParseTables depend on it, and SaveData
		/// reads it only to find the fallback login user, so one of those two methods must have run
		/// first.
		/// </summary>
		CYDETOR.Data.DBSetting myDBSetting;


		/// <summary>
		/// Running count of placeholder document numbers. ParseXML passes it into ResetNewDocNo and
		/// stores the returned value, so new documents from successive files keep distinct numbers
		/// until the master table is emptied.
		/// </summary>
		int myNewDocCount;
		public const string DOCUMENTTYPE = "ARCN";
		public const string FIRSTATTRIBUTE = "DocNo";


		public XmlDocConverter_ARCN()
		{
			// DocKey and the journal and source link keys are internal to the database and are
			// left out of the XML. DocNo is listed as well but is passed separately to the writer
			// as the element's first attribute.
			this.myMasterExcludeColumn.AddRange(new string[] { "DocKey", XmlDocConverter_ARCN.FIRSTATTRIBUTE, "JEKey", "SourceType", "SourceKey", "GSTJEDocKey" });
			// These names go to the writer and to UpdateRow so that these header columns are
			// handled as boolean values.
			this.myMasterBooleanColumn.AddRange(new string[] { "Cancelled", "IsJournal", "InclusiveTax" });
			this.myDetailExcludeColumn.AddRange(new string[] { "DocKey", "DtlKey" });
			this.myDetailBooleanColumn.AddRange(new string[] { });

			// Knock-off rows drop their own keys and the internal key of the target document. The
			// target is identified by KnockOffDocNo instead, and KnockOffDocType is swapped
			// between the RI/RD codes and text labels by the two converter methods.
			this.myKnockOffDetailExcludeColumn.AddRange(new string[] { "DocKey", "Revalue", "KnockOffKey", "KnockOffDocKey" });
			this.myKnockOffCustomColumnConverter.AddRange(
					new XmlCustomDataTypeColumnConverter[] {
						new XmlCustomDataTypeColumnConverter("KnockOffDocType", new ToXMLDataTypeDelegate(this.DocTypeToXML), new FromXMLDataTypeDelegate(this.DocTypeFromXML))
					});

			this.myParseDs = new DataSet();

			myNewDocCount = 0;
		}

		public string DocumentType
		{
			get
			{
				return XmlDocConverter_ARCN.DOCUMENTTYPE;
			}
		}

		public DataSet DS
		{
			get
			{
				return this.myParseDs;
			}
		}

		public List<string> MasterXMLProvidedColumnList
		{
			get { return this.myMasterXMLProvidedColumns; }
		}

		List<string> myMasterExcludeColumn = new List<string>();
		List<string> myMasterBooleanColumn = new List<string>();
		/// <summary>
		/// Filled by ParseXML with the column names actually present in the ARCN elements, and
		/// handed to UpdateRow when a header row is copied onto an entity.
		/// </summary>
		List<string> myMasterXMLProvidedColumns = new List<string>();
		List<string> myDetailExcludeColumn = new List<string>();
		List<string> myDetailBooleanColumn = new List<string>();

		List<string> myKnockOffDetailExcludeColumn = new List<string>();
		/// <summary>
		/// Never filled, so knock-off rows get no boolean handling.
		/// </summary>
		List<string> myKnockOffDetailBooleanColumn = new List<string>();
		List<XmlCustomDataTypeColumnConverter> myKnockOffCustomColumnConverter = new List<XmlCustomDataTypeColumnConverter>();

		/// <summary>
		/// keys are DocKey values. xmlAction is the action written for every document except
		/// cancelled ones. The distinct codes referenced by the exported documents are added to
		/// masterXmlDocInput.
		/// </summary>
		public void WriteXML(CYDETOR.Data.DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
		{
			this.myDBSetting = dbSetting;
			// Keeps the caller's action, because the loop replaces xmlAction with Cancel for a
			// cancelled document. The loop restores it at the start of each row so later documents
			// are not marked Cancel too.
			XmlAction xmlActionForCancel = xmlAction;

			DataSet ds = this.LoadData(keys);
			// With no master table nothing is written, and masterXmlDocInput is left unchanged.
			if (!ds.Tables.Contains("master"))
			{
				return;
			}

			DataTable masterTable = ds.Tables["master"];
			DataTable detailTable = ds.Tables["detail"];
			DataTable knockOffDetailTable = ds.Tables["knockOffDetail"];

			// Each list collects distinct codes across all exported documents. Contains is checked
			// before each Add, so a code shared by several documents is listed once.
			List<string> debtorCodeList = new List<string>();
			List<string> journalTypeList = new List<string>();
			List<string> cnTypeList = new List<string>();
			List<string> currencyCodeList = new List<string>();
			List<string> userIdList = new List<string>();
			List<string> detailGLMastCodeList = new List<string>();
			List<string> detailProjCodeList = new List<string>();
			List<string> detailDeptCodeList = new List<string>();
			List<string> detailTaxTypeCodeList = new List<string>();

			foreach (DataRow masterRow in masterTable.Rows)
			{
				xmlAction = xmlActionForCancel;

				if (!debtorCodeList.Contains(masterRow["DebtorCode"].ToString()))
					debtorCodeList.Add(masterRow["DebtorCode"].ToString());
				if (!journalTypeList.Contains(masterRow["JournalType"].ToString()))
					journalTypeList.Add(masterRow["JournalType"].ToString());
				if (!cnTypeList.Contains(masterRow["CNType"].ToString()))
					cnTypeList.Add(masterRow["CNType"].ToString());
				if (!currencyCodeList.Contains(masterRow["CurrencyCode"].ToString()))
					currencyCodeList.Add(masterRow["CurrencyCode"].ToString());
				// Both the last-modified and the created user IDs go into the same list, so one
				// user appearing in either role is listed once.
				if (!userIdList.Contains(masterRow["LastModifiedUserID"].ToString()))
					userIdList.Add(masterRow["LastModifiedUserID"].ToString());
				if (!userIdList.Contains(masterRow["CreatedUserID"].ToString()))
					userIdList.Add(masterRow["CreatedUserID"].ToString());

				// A cancelled credit note is exported with the Cancel action whatever action the
				// caller passed.
				if (Convert.TextToBoolean(masterRow["Cancelled"]))
				{
					xmlAction = XmlAction.Cancel;
				}
				// The element is left open here so the Detail and KnockOffDetail elements below
				// nest inside it; it is closed at the end of this iteration.
				XmlDocumentWriter.WriteStartElement(
					xmlWriter, XmlDocConverter_ARCN.DOCUMENTTYPE, XmlDocConverter_ARCN.FIRSTATTRIBUTE, xmlAction, masterRow, this.myMasterExcludeColumn,
					this.myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

				if (detailTable != null)
				{
					// Detail rows for this document are picked by numeric DocKey and sorted by
					// seq, so lines are written in their stored order.
					foreach (DataRow detailRow in detailTable.Select("DocKey=" + masterRow["DocKey"].ToString(), "seq"))
					{
						if (!detailGLMastCodeList.Contains(detailRow["AccNo"].ToString()))
							detailGLMastCodeList.Add(detailRow["AccNo"].ToString());
						if (!detailProjCodeList.Contains(detailRow["ProjNo"].ToString()))
							detailProjCodeList.Add(detailRow["ProjNo"].ToString());
						if (!detailDeptCodeList.Contains(detailRow["DeptNo"].ToString()))
							detailDeptCodeList.Add(detailRow["DeptNo"].ToString());
						if (!detailTaxTypeCodeList.Contains(detailRow["TaxType"].ToString()))
							detailTaxTypeCodeList.Add(detailRow["TaxType"].ToString());
						XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction, detailRow, myDetailExcludeColumn,
							myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
						XmlDocumentWriter.WriteEndElement(xmlWriter);
					}
				}

				if (knockOffDetailTable != null)
				{
					// Knock-off rows are written in KnockOffKey order. DocTypeToXML writes their
					// KnockOffDocType as a label.
					foreach (DataRow knockOffDetailRow in knockOffDetailTable.Select("DocKey=" + masterRow["DocKey"].ToString(), "KnockOffKey"))
					{
						XmlDocumentWriter.WriteStartElement(xmlWriter, "KnockOffDetail", "", XmlAction.NoAction, knockOffDetailRow, myKnockOffDetailExcludeColumn,
							myKnockOffDetailBooleanColumn, myKnockOffCustomColumnConverter);
						XmlDocumentWriter.WriteEndElement(xmlWriter);
					}
				}

				XmlDocumentWriter.WriteEndElement(xmlWriter);
			}

			// Runs once after all documents, so each category receives the codes gathered from
			// every exported credit note, under the category names given here.
			XmlDocumentWriter.AddToMasterXmlDocumentInput(debtorCodeList, ref masterXmlDocInput, "Debtor");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(journalTypeList, ref masterXmlDocInput, "Journal");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(cnTypeList, ref masterXmlDocInput, "CNType");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(currencyCodeList, ref masterXmlDocInput, "Currency");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(userIdList, ref masterXmlDocInput, "Users");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(detailGLMastCodeList, ref masterXmlDocInput, "GLMast");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(detailProjCodeList, ref masterXmlDocInput, "Project");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(detailDeptCodeList, ref masterXmlDocInput, "Dept");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(detailTaxTypeCodeList, ref masterXmlDocInput, "TaxType");
		}

		/// <summary>
		/// Merges one XML document into the shared parse DataSet. Calling it again appends to the
		/// same tables instead of replacing them.
		/// </summary>
		public void ParseXML(CYDETOR.Data.DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
		{
			this.myDBSetting = dbSetting;
			//create table schema if myParseDs is newly created, else table schema is existed and data is appended.
			if (this.myParseDs.Tables.Count == 0)
			{
				this.CreateParseTables();
			}
			// An empty master table means a new batch, so placeholder numbering starts again from
			// zero.
			if (this.myParseDs.Tables["master"].Rows.Count == 0)
			{
				myNewDocCount = 0;
			}
			DataSet readDs = new DataSet();
			// ReadXml infers one table per element name. ARCN, Detail and KnockOffDetail are the
			// names the switch below looks for.
			readDs.ReadXml(reader);


			// Only XML from a third-party creator has its Detail seq values reset by the helper
			// before merging; XML from this program keeps its own sequence.
			if (xmlCreator == XmlCreator.ThirdParty && readDs.Tables.Contains("Detail"))
			{
				XmlDocConverterHelper.ResetSeq(readDs.Tables["Detail"]);
			}

			List<string> errorDocNoList;
			// Replaces placeholder document numbers and returns the updated counter.
			// errorDocNoList comes back from the helper and is passed when merging Detail and
			// KnockOffDetail rows, but not header rows.
			myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(readDs, XmlDocConverter_ARCN.DOCUMENTTYPE, XmlDocConverter_ARCN.FIRSTATTRIBUTE, myNewDocCount, out errorDocNoList);
			foreach (DataTable dt in readDs.Tables)
			{
				switch (dt.TableName)
				{
					case XmlDocConverter_ARCN.DOCUMENTTYPE:
						// Records which header columns this file supplied. SaveData later passes
						// this list to UpdateRow.
						XMLConverter.ConvertDataColumnToList(ref this.myMasterXMLProvidedColumns, dt);
						if (this.myParseDs.Tables.Contains("master"))
						{
							XmlDocumentParser.ParseXMLTable(this.myParseDs.Tables["master"], dt, new List<string>());
						}
						break;
					case "Detail":
						if (this.myParseDs.Tables.Contains("detail"))
						{
							XmlDocumentParser.ParseXMLTable(this.myParseDs.Tables["detail"], dt, errorDocNoList);
						}
						break;
					case "KnockOffDetail":
						if (this.myParseDs.Tables.Contains("knockOffDetail"))
						{
							XmlDocumentParser.ParseXMLTable(this.myParseDs.Tables["knockOffDetail"], dt, errorDocNoList);
						}
						break;
				}
			}
		}

		public void SaveData(CYDETOR.Data.DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress,
			WriteErrorLogDelegate WriteErrorLog, CYDETOR.TelroNex.ImportExport.ImportData.ImportCriteria importCriteria)
		{
			List<string> detailNoNeedToSetChangeList = new List<string>();
			List<string> masterNoNeedToSetColumnList = new List<string>();
			List<string> knockOffDetailNoNeedToSetColumnList = new List<string>();
			bool hasSaveProgress = saveProgress != null;

			// Calculated totals and ImportAction. This list is what UpdateRow receives at the
			// header copy below.
			detailNoNeedToSetChangeList.AddRange(
				new string[] { "ImportAction", "KnockOffAmt", "RefundAmt", "Total", "LocalTotal", "Tax", "LocalTax", "TaxCurrencyTax", "NetTotal", "LocalNetTotal", "LocalTaxableAmt", "TaxCurrencyTaxableAmt" });
			masterNoNeedToSetColumnList.AddRange(
				new string[] { "foreignKey0", "Seq" });
			knockOffDetailNoNeedToSetColumnList.AddRange(
				new string[] { "foreignKey0" });

			if (!ds.Tables.Contains("master"))
			{
				return;
			}
			DataTable masterTable = ds.Tables["master"];
			string result;
			ARCNDataAccess accDs = ARCNDataAccess.Create(dbSetting);
			ARInvoiceDataAccess arinvDs = ARInvoiceDataAccess.Create(dbSetting);
			ARDNDataAccess ardnDs = ARDNDataAccess.Create(dbSetting);
			// Carries the import option for bypassing tax transaction severity into the credit
			// note data access object used for every save.
			accDs.AllowByPassTaxTransSeverity = importCriteria.AllowByPassTaxTransSeverity;

			// Each document is saved inside its own try block. An AppException is logged and the
			// loop moves on to the next document; any other exception leaves the method.
			foreach (DataRow masterRow in masterTable.Rows)
			{
				result = "";
				try
				{
					if (hasSaveProgress)
						saveProgress(Localizer.GetString((ImportExportStringId.Code_Import), DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 1);
					// The number of existing credit notes with this DocNo drives both the action
					// check and the choice between loading an existing document and creating a new
					// one.
					object c = dbSetting.ExecuteScalar("SELECT Count(*) FROM ARCN WHERE DocNo=?", masterRow[FIRSTATTRIBUTE].ToString());
					// A non-empty result means the document is skipped. A result equal to
					// Reference is skipped silently; any other result is used as a format string
					// with the attribute name, the DocNo and the document type.
					result = XmlDocumentSaveData.ValidateImportAction(c, masterRow["ImportAction"].ToString());
					if (result != "")
					{
						if (hasSaveProgress)
							saveProgress(Localizer.GetString((ImportExportStringId.Code_Import), DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 2);
						if (string.Compare(result, XmlAction.Reference.ToString(), true) != 0)
							WriteErrorLog(String.Format(result, FIRSTATTRIBUTE, masterRow[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));
						continue;
					}
					// The user recorded for saves defaults to the logged-in user and is replaced
					// by the row's LastModifiedUserID when that column has a value.
					string userID = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
					if (masterRow["LastModifiedUserID"] != DBNull.Value)
						userID = masterRow["LastModifiedUserID"].ToString();
					ARCNEntity acc;
					// For an existing document, Delete removes it. With DoNotUpdateSameDoc set,
					// only Cancel or UnCancel is applied and the content is left unchanged.
					// Otherwise execution falls through and overwrites the loaded document.
					if (Convert.ToInt32(c) > 0)
					{
						acc = accDs.GetARCN(masterRow[FIRSTATTRIBUTE].ToString());
						if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
						{
							if (hasSaveProgress)
								saveProgress(Localizer.GetString((ImportExportStringId.Code_Import), DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 3);
							accDs.DeleteARCN(acc.DocKey, userID);
							continue;
						}
						else if (importCriteria.DoNotUpdateSameDoc)
						{
							if (hasSaveProgress)
								saveProgress(Localizer.GetString((ImportExportStringId.Code_Import), DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 3);
							if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
							{
								accDs.CancelARCN(masterRow[FIRSTATTRIBUTE].ToString(), userID);
							}
							else if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
							{
								accDs.UncancelARCN(masterRow[FIRSTATTRIBUTE].ToString(), userID);
							}
							continue;
						}
					}
					else
					{
						// Delete, Cancel and UnCancel need an existing document, so for an unknown
						// DocNo they are logged and skipped.
						if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0 ||
							string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0 ||
							string.Compare(masterRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
						{
							WriteErrorLog(String.Format(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, masterRow["ImportAction"].ToString(), DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString())));
							continue;
						}
						acc = accDs.NewARCN();
					}
					// Copies the imported header values onto the entity's single header row.
					XmlDocumentSaveData.UpdateRow(acc.ARCNTable.Rows[0], masterRow, detailNoNeedToSetChangeList, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);

					//add new detail
					acc.ClearDetails();
					// Knock-offs are cleared along with the details. They are rebuilt only after
					// the first save below.
					acc.ClearKnockOff();
					Hashtable newDetailTable = new Hashtable();
					// AutoValue stays off while detail fields are filled in and is switched back
					// on before AdjustTaxAmount runs.
					acc.AutoValue = false;
					if (ds.Tables.Contains("detail"))
					{
						// Detail rows are linked to the header through foreignKey0, which holds
						// the DocNo. The quotes are escaped for the filter expression, and rows
						// are sorted by Seq.
						foreach (DataRow dtlRow in ds.Tables["detail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString(acc.DocNo) + "'", "Seq"))
						{
							if (hasSaveProgress)
								saveProgress(Localizer.GetString((ImportExportStringId.Code_Import), DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 1);
							ARCNDTLEntity dtlEntity = acc.NewDetail();
							// Null numeric and account values are skipped. DeptNo, ProjNo and
							// TaxType are assigned as raw objects, so a DBNull is passed through
							// as is.
							if (dtlRow["AccNo"] != DBNull.Value)
								dtlEntity.AccNo = dtlRow["AccNo"].ToString();
							if (dtlRow["Amount"] != DBNull.Value)
							{
								dtlEntity.Amount = Convert.ToDecimal(dtlRow["Amount"]);
							}
							dtlEntity.DeptNo = dtlRow["DeptNo"];
							dtlEntity.Description = dtlRow["Description"].ToString();
							dtlEntity.ProjNo = dtlRow["ProjNo"];
							if (dtlRow["TaxableAmt"] != DBNull.Value)
							{
								dtlEntity.TaxableAmt = Convert.ToDecimal(dtlRow["TaxableAmt"]);
							}
							dtlEntity.TaxType = dtlRow["TaxType"];
							// TaxRate and the tax adjustment columns are optional in the parse
							// table and are read only when present.
							if (dtlRow.Table.Columns.Contains("TaxRate") && dtlRow["TaxRate"] != DBNull.Value)
								dtlEntity.TaxRate = Convert.ToDecimal(dtlRow["TaxRate"]);

							if (dtlRow.Table.Columns.Contains("TaxAdjustment"))
							{
								dtlEntity.TaxAdjustment = Convert.ToDecimal(dtlRow["TaxAdjustment"]);
							}
							if (dtlRow.Table.Columns.Contains("LocalTaxAdjustment"))
							{
								dtlEntity.LocalTaxAdjustment = Convert.ToDecimal(dtlRow["LocalTaxAdjustment"]);
							}
							if (dtlRow["ToAccountRate"] != DBNull.Value)
							{
								dtlEntity.ToAccountRate = Convert.ToDecimal(dtlRow["ToAccountRate"]);
							}
							XmlDocumentSaveData.AssignUDF(dtlEntity.ARCNDTLTable, dtlRow);
							// Maps each new detail key to its source row so AdjustTaxAmount can
							// match entity lines to imported values.
							if (!newDetailTable.Contains(dtlEntity.DtlKey))
							{
								newDetailTable.Add(dtlEntity.DtlKey, dtlRow);
							}
						}
					}
					acc.AutoValue = true;
					XmlDocumentSaveData.AdjustTaxAmount(acc.ARCNDTLTable, newDetailTable);

					// The imported local net total replaces the computed one only when the two
					// differ by at most 0.05. For example, computed 100.00 and imported 100.03
					// gives 100.03, while imported 100.10 leaves 100.00.
					if (importCriteria.ImportLocalNetTotal && masterRow.Table.Columns.Contains("LocalNetTotal"))
					{
						decimal nettotal = Convert.ToDecimal(masterRow["LocalNetTotal"]);
						decimal diff = nettotal - acc.LocalNetTotal;
						if (diff >= -0.05M && diff <= 0.05M)
						{
							acc.LocalNetTotal = nettotal;
						}
					}

					// documentNo keeps the DocNo as it was in the parsed data, including
					// placeholders that start with <<New. Knock-off rows are keyed by that value,
					// while acc.DocNo is set to <<New>> before saving and is read again later for
					// the timestamp update.
					string documentNo = acc.DocNo;
					if (acc.DocNo.ToString().StartsWith("<<New"))
						acc.DocNo = "<<New>>";
					// The first save stores the header and details. Knock-offs are then added, and
					// the document is saved a second time.
					accDs.SaveARCN(acc, userID);

					//---------------KnockOff Detail -----------------
					if (ds.Tables.Contains("knockOffDetail"))
					{
						foreach (DataRow knockOffDetailRow in ds.Tables["knockOffDetail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString(documentNo) + "'"))
						{
							if (hasSaveProgress)
								saveProgress(Localizer.GetString((ImportExportStringId.Code_Import), DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 1);
							// An unrecognised label maps to an empty code, which is logged, and
							// that knock-off is skipped.
							string knockOffDocType = DocTypeFromXML(knockOffDetailRow["KnockOffDocType"].ToString()).ToString();
							decimal knockOffAmount = 0;
							// originalKnockOffAmt is kept for the log messages while
							// knockOffAmount may be reduced to the target's outstanding balance.
							decimal originalKnockOffAmt = Convert.ToDecimal(knockOffDetailRow["Amount"]);
							knockOffAmount = originalKnockOffAmt;
							if (knockOffDocType == "")
							{
								WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail_InvalidKnockOffDocType, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString(), knockOffDetailRow["KnockOffDocNo"].ToString(), knockOffDetailRow["KnockOffDocType"].ToString()));
								continue;
							}
							else if (knockOffDocType == "RI")
							{
								// Loading the invoice checks that it exists. When the exception
								// message contains the localized record-not-found text, a
								// not-found message is logged; any other failure is logged with
								// its message. Either way this knock-off is skipped.
								try
								{
									arinvDs.GetARInvoice(knockOffDetailRow["KnockOffDocNo"].ToString());
								}
								catch (Exception exc)
								{
									if (exc.Message.Contains(Localizer.GetString(ImportExportStringId.ErrorMessage_RecordNotFound)))
									{
										WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail_InvoiceNotFound, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString(), knockOffDetailRow["KnockOffDocNo"].ToString(), knockOffDetailRow["KnockOffDocNo"].ToString()));
									}
									else
									{
										WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString(), knockOffDetailRow["KnockOffDocNo"].ToString(), exc.Message));
									}
									continue;
								}

								// The amount is capped at the invoice outstanding. For example,
								// 500 against an outstanding 300 logs a partial message and
								// applies 300; against an outstanding 0 it logs and becomes 0, so
								// it is not applied.
								decimal invoiceOutstanding = arinvDs.GetOutstanding(knockOffDetailRow["KnockOffDocNo"].ToString());
								if (knockOffAmount > invoiceOutstanding)
								{
									if (invoiceOutstanding > 0)
									{
										WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_OnlyKnockOff_Invoice, DOCUMENTTYPE, documentNo, originalKnockOffAmt, invoiceOutstanding, knockOffDetailRow["KnockOffDocNo"].ToString(), invoiceOutstanding));
									}
									else
									{
										WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOff_Invoice, DOCUMENTTYPE, documentNo, originalKnockOffAmt, invoiceOutstanding, knockOffDetailRow["KnockOffDocNo"].ToString()));
									}
									knockOffAmount = invoiceOutstanding;
								}
							}
							else if (knockOffDocType == "RD")
							{
								// Same existence check and capping as for invoices, applied to
								// debit notes.
								try
								{
									ardnDs.GetARDN(knockOffDetailRow["KnockOffDocNo"].ToString());
								}
								catch (Exception exc)
								{
									if (exc.Message.Contains(Localizer.GetString(ImportExportStringId.ErrorMessage_RecordNotFound)))
									{
										WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail_DNNotFound, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString(), knockOffDetailRow["KnockOffDocNo"].ToString(), knockOffDetailRow["KnockOffDocNo"].ToString()));
									}
									else
									{
										WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffFail, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString(), knockOffDetailRow["KnockOffDocNo"].ToString(), exc.Message));
									}
									continue;
								}

								decimal debitNoteOutstanding = ardnDs.GetOutstanding(knockOffDetailRow["KnockOffDocNo"].ToString());
								if (knockOffAmount > debitNoteOutstanding)
								{
									if (debitNoteOutstanding > 0)
									{
										WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_OnlyKnockOff_DN, DOCUMENTTYPE, documentNo, originalKnockOffAmt, debitNoteOutstanding, knockOffDetailRow["KnockOffDocNo"].ToString(), debitNoteOutstanding));
									}
									else
									{
										WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOff_DN, DOCUMENTTYPE, documentNo, originalKnockOffAmt, debitNoteOutstanding, knockOffDetailRow["KnockOffDocNo"].ToString()));
									}
									knockOffAmount = debitNoteOutstanding;
								}
							}
							// Only positive amounts are knocked off, so a zero or negative amount
							// from the XML or from the cap is dropped without a further message.
							if (knockOffAmount > 0)
							{
								acc.KnockOff(knockOffDocType, knockOffDetailRow["KnockOffDocNo"].ToString(), knockOffAmount, Convert.ToDBDateTime(knockOffDetailRow["GainLossDate"]));
							}
						}
					}

					// Second save, which stores the knock-offs added above.
					accDs.SaveARCN(acc, userID);

					// Cancel and UnCancel are applied after the content has been saved, so a new
					// or overwritten document ends in the requested state.
					if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
					{
						accDs.CancelARCN(masterRow[FIRSTATTRIBUTE].ToString(), userID);
					}
					else if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
					{
						accDs.UncancelARCN(masterRow[FIRSTATTRIBUTE].ToString(), userID);
					}
					List<object> paramArrayList;
					string updateCreatedLastModifiedSql;
					// Builds a SET clause for the created and last-modified columns from the
					// imported row. An empty clause means there is nothing to update.
					XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(masterRow, out paramArrayList, out updateCreatedLastModifiedSql);
					if (updateCreatedLastModifiedSql != "")
					{
						// The DocNo is appended last to match the placeholder in the WHERE clause.
						paramArrayList.Add(acc.DocNo.ToString());
						dbSetting.ExecuteNonQuery("Update ARCN SET " + updateCreatedLastModifiedSql + " WHERE DocNo=?", paramArrayList.ToArray());
					}
					// Optional pause after each saved document, as set in the import criteria.
					if (importCriteria.SleepTime > 0)
						System.Threading.Thread.Sleep(importCriteria.SleepTime);
				}
				catch (AppException exc)
				{
					// The stack trace is added to the logged error only when ShowStackTrack is
					// set.
					string stakTrack = "";
					if (importCriteria.ShowStackTrack)
						stakTrack = Localizer.GetString(ImportExportStringId.Code_StackTrack, exc.StackTrace);

					WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, XmlDocConverter_ARCN.DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString(), exc.Message, stakTrack));

				}
			}
		}

		/// <summary>
		/// Builds the parse schema from the live tables. top 0 returns the columns without any
		/// rows.
		/// </summary>
		void CreateParseTables()
		{
			this.myParseDs.Tables.Add(this.myDBSetting.GetDataTable("SELECT top 0 * " + " FROM ARCN", false));
			this.myParseDs.Tables.Add(this.myDBSetting.GetDataTable("SELECT top 0 * " + " FROM ARCNDtl", false));
			// An empty KnockOffDocNo column is added because the knock-off table stores the
			// target's key, while the XML identifies the target by its document number.
			this.myParseDs.Tables.Add(this.myDBSetting.GetDataTable("SELECT top 0 '' AS KnockOffDocNo, * " + " FROM ARCNKnockOff", false));

			// Tables are renamed by position, which depends on the order in which they were added
			// above.
			this.myParseDs.Tables[0].TableName = "master";
			this.myParseDs.Tables[1].TableName = "detail";
			this.myParseDs.Tables[2].TableName = "knockOffDetail";

			XmlDocumentParser.RemoveExcludeColumn(this.myMasterExcludeColumn, this.myParseDs.Tables["master"], XmlDocConverter_ARCN.FIRSTATTRIBUTE);
			XmlDocumentParser.RemoveExcludeColumn(this.myDetailExcludeColumn, this.myParseDs.Tables["detail"], "");
			XmlDocumentParser.RemoveExcludeColumn(this.myKnockOffDetailExcludeColumn, this.myParseDs.Tables["knockOffDetail"], "");

			// SaveData matches detail and knock-off rows to their header through this column, by
			// comparing it with the DocNo.
			this.myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
			this.myParseDs.Tables["knockOffDetail"].Columns.Add(new DataColumn("foreignKey0"));

		}

		/// <summary>
		/// Loads the stored rows for the given DocKey values, one table each for master, detail and
		/// knockOffDetail.
		/// </summary>
		DataSet LoadData(params string[] keys)
		{

			DataSet ds = new DataSet();
			string keysInComma = "";
			// The keys are joined into one comma string and passed as the single parameter of each
			// List(?) lookup.
			keysInComma = StringHelper.IListToCommaString(keys);

			string sqlMaster = "SELECT * FROM ARCN WHERE DocKey IN (SELECT * FROM List(?))";
			string sqlDetail = "SELECT * FROM ARCNDtl WHERE DocKey IN (SELECT * FROM List(?))";
			// Knock-offs against invoices and against debit notes are read separately, each joined
			// to its own table to get the target's DocNo, then combined. The query has two
			// placeholders, so the key string is passed twice.
			string sqlKnockOffDetail =
				"SELECT i.DocNo AS KnockOffDocNo, p.* "
				+ " FROM ARCNKnockOff p "
				+ " LEFT OUTER JOIN ARInvoice i ON i.DocKey=p.KnockOffDocKey "
				+ " WHERE p.DocKey IN (SELECT * FROM List(?)) AND p.KnockOffDocType='RI'"
				+ "UNION ALL "
				+ "SELECT i.DocNo AS KnockOffDocNo, p.* "
				+ " FROM ARCNKnockOff p "
				+ " LEFT OUTER JOIN ARDN i ON i.DocKey=p.KnockOffDocKey "
				+ " WHERE p.DocKey IN (SELECT * FROM List(?)) AND p.KnockOffDocType='RD'";
			DataTable masterTable = this.myDBSetting.GetDataTable(sqlMaster, false, keysInComma);
			DataTable detailTable = this.myDBSetting.GetDataTable(sqlDetail, false, keysInComma);
			DataTable knockOffDetailTable = this.myDBSetting.GetDataTable(sqlKnockOffDetail, false, keysInComma, keysInComma);
			masterTable.TableName = "master";
			detailTable.TableName = "detail";
			knockOffDetailTable.TableName = "knockOffDetail";

			if (masterTable != null)
			{
				ds.Tables.Add(masterTable);
			}
			if (detailTable != null)
			{
				ds.Tables.Add(detailTable);
			}
			if (knockOffDetailTable != null)
			{
				ds.Tables.Add(knockOffDetailTable);
			}

			return ds;
		}

		/// <summary>
		/// Converts a stored knock-off type code to its XML label: RI gives AR Invoice and RD gives
		/// AR Debit Note; any other code gives an empty string.
		/// </summary>
		string DocTypeToXML(object obj)
		{
			string strType = "";
			if (obj.ToString() == "RI")
				strType = "AR Invoice";
			else if (obj.ToString() == "RD")
				strType = "AR Debit Note";

			return strType;
		}
		/// <summary>
		/// Reverses DocTypeToXML, ignoring case in the label. Any other text gives an empty string,
		/// which SaveData treats as an invalid knock-off type.
		/// </summary>
		object DocTypeFromXML(string str)
		{
			string strType = "";
			if (string.Compare(str, "AR Invoice", true) == 0)
				strType = "RI";
			else if (string.Compare(str, "AR Debit Note", true) == 0)
				strType = "RD";
			return strType;
		}
	}
}
