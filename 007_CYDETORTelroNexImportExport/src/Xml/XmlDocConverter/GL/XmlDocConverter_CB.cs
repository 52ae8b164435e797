/*
 * Moves cash book documents between the database and XML: the CB master table, its CBDtl detail
 * lines, its CBPaymentDtl payment lines and the WithholdingTaxDocDtl rows hung under payment
 * lines. WriteXML loads documents by DocKey through LoadData and writes one nested element per
 * document, collecting the codes each document references into masterXmlDocInput. ParseXML builds
 * schema-only copies of the four tables in myParseDs on its first call and appends each parsed XML
 * fragment into them; DS exposes that dataset. SaveData takes a dataset with the same table names
 * and creates, edits, cancels, uncancels or deletes documents through CashBookCommand. The exclude
 * and boolean column lists set in the constructor are shared by the writer, the parser and the
 * saver.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CYDETOR.Data;
using System.Data;
using CYDETOR.TelroNex.GL.CashBook;
using System.Xml;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ImportExport.ImportData;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Application;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.GL {
	/// <summary>
	/// Converter for the CashBook document type. Parse state such as myParseDs, myNewDocCount and
	/// the provided-column list lives on the instance, so one instance must see all ParseXML calls
	/// of an import.
	/// </summary>
	public class XmlDocConverter_CB : IXmlDocumentConverter {

		#region Construct and Properties
		/// <summary>
		/// Master columns left out of the element's ordinary column output and removed from the
		/// parse table. FIRSTATTRIBUTE is in this list and is also passed to the writer and to
		/// RemoveExcludeColumn on its own.
		/// </summary>
		private List<string> myMasterExcludeColumn = new List<string>();
		/// <summary>
		/// Master columns that WriteStartElement and UpdateRow treat as booleans.
		/// </summary>
		private List<string> myMasterBooleanColumn = new List<string>();
		/// <summary>
		/// Filled by ParseXML through ConvertDataColumnToList from each CashBook table it reads.
		/// SaveData passes it to UpdateRow, and MasterXMLProvidedColumnList returns this same list
		/// instance.
		/// </summary>
		private List<string> myMasterXMLProvidedColumns = new List<string>();

		/// <summary>
		/// DocKey and DtlKey are dropped for detail lines. A parsed detail row finds its document
		/// through the foreignKey0 column that CreateParseTables adds.
		/// </summary>
		private List<string> myDetailExcludeColumn = new List<string>();
		private List<string> myDetailBooleanColumn = new List<string>();

		/// <summary>
		/// DtlKey is not in this list. Payment lines therefore keep their DtlKey in the XML and in
		/// the parse table, and both WriteXML and SaveData use it to find the payment line's
		/// withholding tax rows.
		/// </summary>
		private List<string> myPaymentDetailExcludeColumn = new List<string>();
		private List<string> myPaymentDetailBooleanColumn = new List<string>();

		/// <summary>
		/// DtlKey is kept here as well, because it is the only link from a withholding tax row to
		/// its payment line. The matching boolean list below is never filled.
		/// </summary>
		private List<string> myWithholdingTaxDocDetailExcludeColumn = new List<string>();
		private List<string> myWithholdingTaxDocDetailBooleanColumn = new List<string>();

		/// <summary>
		/// Converts the master DocType column in both directions through DocTypeToXML and
		/// DocTypeFromXML.
		/// </summary>
		private List<XmlCustomDataTypeColumnConverter> myMasterCustomColumnConverter = new List<XmlCustomDataTypeColumnConverter>();


		/// <summary>
		/// Stays empty until the first ParseXML call, then collects rows from every later call
		/// until a caller clears it.
		/// </summary>
		private DataSet myParseDs;
		private DBSetting myDBSetting;

        /// <summary>
        /// Counter passed to and returned from ResetNewDocNo, so numbering of new documents
        /// continues across ParseXML calls. It goes back to 0 whenever the master parse table has
        /// no rows.
        /// </summary>
        private int myNewDocCount;

		public XmlDocConverter_CB() {

			#region MasterTable
			myMasterExcludeColumn.AddRange(new string[] {
				"DocKey", FIRSTATTRIBUTE, "SourceType", "SourceKey"
				, "RCHQTaxTransKeymap"
			});
			myMasterBooleanColumn.AddRange(new string[] {
				"Cancelled", "PostDetailDesc", "InclusiveTax"
			});
			#endregion

			#region DetailTable
			myDetailExcludeColumn.AddRange(new string[] {
				"DocKey", "DtlKey"
			});
			myDetailBooleanColumn.AddRange(new string[] {
				"InclusiveTax", "NegativeKOPayment"
			});

			#endregion

			#region Payment Detail Table
			myPaymentDetailExcludeColumn.AddRange(new string[] {
				"DocKey", "BankChargeDtlKey"
			});
			myPaymentDetailBooleanColumn.AddRange(new string[] {
				"IsRCHQ"
			});
			#endregion

            #region Withholding tax doc detail
            myWithholdingTaxDocDetailExcludeColumn.AddRange(new string[] { 
                "TaxDocDtlKey", "DocType", "DocKey"
            });
            #endregion

			myMasterCustomColumnConverter.AddRange(new XmlCustomDataTypeColumnConverter[] {
				new XmlCustomDataTypeColumnConverter("DocType", DocTypeToXML, DocTypeFromXML)
			});
          
			myParseDs = new DataSet();
            myNewDocCount = 0;
		}
		#endregion

		#region IXmlDocumentConverter Members

		/// <summary>
		/// Element name of each master document. ParseXML also uses it to find the master table in
		/// the parsed XML.
		/// </summary>
		public const string DOCUMENTTYPE = "CashBook";
		public string DocumentType {
			get {
				return DOCUMENTTYPE;
			}
		}
		/// <summary>
		/// DocNo serves as the element's first attribute on write and as the key for the existence
		/// check, for matching child rows and for every log message in SaveData.
		/// </summary>
		public const string FIRSTATTRIBUTE = "DocNo";

        /// <summary>
        /// keys are DocKey values. Elements are written document by document in the order of the
        /// master table. After the loop, each distinct referenced code is added to
        /// masterXmlDocInput under its master data type name.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, System.Xml.XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys) {
			// LoadData reads myDBSetting, so the field has to be set before LoadData is called.
			myDBSetting = dbSetting;
			XmlAction tempXmlAction = xmlAction;
			DataSet dsData = LoadData(keys);
			if (!dsData.Tables.Contains("master")) return;

			DataTable dtMaster = dsData.Tables["master"];
			// The DataTableCollection indexer returns null for a missing name, which is why each
			// child table is null-checked before use.
			DataTable dtDetail = dsData.Tables["detail"];
			DataTable dtPaymentDetail = dsData.Tables["paymentDetail"];
			// LoadData names this table "withholdingTaxDocDetail". The indexer still finds it,
			// because DataSet table lookup ignores case when only one table matches.
			DataTable dtWithholdingTaxDocDetail = dsData.Tables["WithholdingTaxDocDetail"];

			// Each list keeps one copy of each value. A DBNull cell becomes an empty string
			// through ToString and is collected like any other value.
			List<string> currencyCodeList = new List<string>();
			List<string> staffIDList = new List<string>();
			List<string> glMastNoList = new List<string>();
			List<string> ProjectNoList = new List<string>();
			List<string> DeptNoList = new List<string>();
			List<string> TaxTypeList = new List<string>();
			List<string> SalesAgentList = new List<string>();
			List<string> PaymentMethodList = new List<string>();
			List<string> withholdingTaxCodeList = new List<string>();


			foreach (DataRow dr in dtMaster.Rows) {
				// The action is reset for each document, so a Cancel chosen for one cancelled
				// document does not carry over to the next one.
				tempXmlAction = xmlAction;
				if (!currencyCodeList.Contains(dr["CurrencyCode"].ToString())) {
					currencyCodeList.Add(dr["CurrencyCode"].ToString());
				}
				if (!staffIDList.Contains(dr["LastModifiedUserID"].ToString())) {
					staffIDList.Add(dr["LastModifiedUserID"].ToString());
				}
				if (!staffIDList.Contains(dr["CreatedUserID"].ToString())) {
					staffIDList.Add(dr["CreatedUserID"].ToString());
				}
                // For example, with xmlAction passed as Update and Cancelled true on this row,
                // this element is written with Cancel while the other documents keep Update.
                if (Convert.TextToBoolean(dr["Cancelled"])) 
                    tempXmlAction = XmlAction.Cancel;

				// Opens the master element. It stays open until all of its Detail and
				// PaymentDetail children are written and is closed at the end of the loop body.
				XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE,
					FIRSTATTRIBUTE, tempXmlAction, dr, myMasterExcludeColumn, myMasterBooleanColumn,
					myMasterCustomColumnConverter);

				if (dtDetail != null) {

					// A numeric DocKey filter such as "DocKey=42" picks this document's lines, and
					// sorting by seq keeps the XML in line order.
					foreach (DataRow drDetail in dtDetail.Select("DocKey=" + dr["DocKey"].ToString(), "seq")) {
						if (!glMastNoList.Contains(drDetail["AccNo"].ToString())) {
							glMastNoList.Add(drDetail["AccNo"].ToString());
						}
						if (!ProjectNoList.Contains(drDetail["ProjNo"].ToString())) {
							ProjectNoList.Add(drDetail["ProjNo"].ToString());
						}
						if (!DeptNoList.Contains(drDetail["DeptNo"].ToString())) {
							DeptNoList.Add(drDetail["DeptNo"].ToString());
						}
						if (!TaxTypeList.Contains(drDetail["TaxType"].ToString())) {
							TaxTypeList.Add(drDetail["TaxType"].ToString());
						}
						if (!SalesAgentList.Contains(drDetail["salesAgent"].ToString())) {
							SalesAgentList.Add(drDetail["salesAgent"].ToString());
						}

						// Detail elements get no first attribute and NoAction. Each one is closed
						// right away, so it holds only what WriteStartElement writes from the row.
						XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction, drDetail, myDetailExcludeColumn, myDetailBooleanColumn,
							new List<XmlCustomDataTypeColumnConverter>());
						XmlDocumentWriter.WriteEndElement(xmlWriter);
					}
				}
				if (dtPaymentDetail != null) {
					// Payment lines are picked the same way: by DocKey and in seq order.
					foreach (DataRow drDetail in dtPaymentDetail.Select("DocKey=" + dr["DocKey"].ToString(), "seq")) {
						if (!PaymentMethodList.Contains(drDetail["PaymentMethod"].ToString())) {
							PaymentMethodList.Add(drDetail["PaymentMethod"].ToString());
						}

						// This element stays open so that the withholding tax rows of this payment
						// line are written inside it before it is closed below.
						XmlDocumentWriter.WriteStartElement(xmlWriter, "PaymentDetail", "", XmlAction.NoAction, drDetail, myPaymentDetailExcludeColumn, myPaymentDetailBooleanColumn,
							new List<XmlCustomDataTypeColumnConverter>());

                        #region Withholding Tax Doc Details
                        if (dtWithholdingTaxDocDetail != null) {
                            // Rows are matched on the payment line's DtlKey, which is not
                            // excluded, and are written in TaxDocDtlKey order.
                            foreach (DataRow drDocDtl in dtWithholdingTaxDocDetail.Select("DtlKey=" + drDetail["DtlKey"].ToString(), "TaxDocDtlKey")) {
                                if (!withholdingTaxCodeList.Contains(drDocDtl["WithholdingTaxCode"].ToString())) 
                                    withholdingTaxCodeList.Add(drDocDtl["WithholdingTaxCode"].ToString());
                                
                                XmlDocumentWriter.WriteStartElement(xmlWriter, "WithholdingTaxDocDetail", "", XmlAction.NoAction, drDocDtl, myWithholdingTaxDocDetailExcludeColumn, myWithholdingTaxDocDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                                XmlDocumentWriter.WriteEndElement(xmlWriter);
                            }
                        }
                        #endregion
						// Closes the PaymentDetail element. End calls must pair with start calls
						// in reverse order, or the XML nesting breaks.
						XmlDocumentWriter.WriteEndElement(xmlWriter);
					}
				}


				XmlDocumentWriter.WriteEndElement(xmlWriter);
			}

			// The lists are registered only after every document is written, so each code appears
			// once for the whole batch.
			XmlDocumentWriter.AddToMasterXmlDocumentInput(currencyCodeList, ref masterXmlDocInput, "Currency");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(glMastNoList, ref masterXmlDocInput, "GLMast");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(ProjectNoList, ref masterXmlDocInput, "Project");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(DeptNoList, ref masterXmlDocInput, "Dept");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(TaxTypeList, ref masterXmlDocInput, "TaxType");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(SalesAgentList, ref masterXmlDocInput, "SalesAgent");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(PaymentMethodList, ref masterXmlDocInput, "PaymentMethod");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(staffIDList, ref masterXmlDocInput, "Users");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(withholdingTaxCodeList, ref masterXmlDocInput, "WithholdingTax");
		}

		public List<string> MasterXMLProvidedColumnList { get { return myMasterXMLProvidedColumns; } }

		/// <summary>
		/// May be called several times, and each call appends into myParseDs. The parse tables are
		/// built on the first call with myDBSetting, which is why the field is set first.
		/// </summary>
		public void ParseXML(DBSetting dbSetting, System.Xml.XmlReader reader, XmlCreator xmlCreator) {
			myDBSetting = dbSetting;
			if (myParseDs.Tables.Count == 0) 
				CreateParseTables();
            // An empty master table, as on the first call, restarts new-document numbering at 0.
            if (myParseDs.Tables["master"].Rows.Count == 0)
                myNewDocCount = 0;

			
			DataSet dsXML = XmlDocConverterHelper.ParseXmlToDataset(reader, DOCUMENTTYPE);
			// Only for XML from a third party, the Detail and PaymentDetail tables go through
			// ResetSeq. WithholdingTaxDocDetail rows are left as parsed.
			if (xmlCreator == XmlCreator.ThirdParty) {
				if (dsXML.Tables.Contains("Detail"))
					XmlDocConverterHelper.ResetSeq(dsXML.Tables["Detail"]);
				if (dsXML.Tables.Contains("PaymentDetail") && dsXML.Tables.Contains("PaymentDetail"))
					XmlDocConverterHelper.ResetSeq(dsXML.Tables["PaymentDetail"]);
			}

            List<string> records;
            // Returns the updated counter and fills records. records is passed to the detail and
            // payment detail parsing, while the master and withholding tax tables get an empty
            // list.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(dsXML, DOCUMENTTYPE, FIRSTATTRIBUTE, myNewDocCount, out records);

			// Parsed table names follow the XML element names and are mapped to the parse table
			// names. Tables with any other name are ignored.
			foreach (DataTable dt in dsXML.Tables) {
				switch (dt.TableName) {
					case "CashBook":
						// Records which master columns this XML supplied before its rows are
						// copied into the master parse table.
						XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);

						if (myParseDs.Tables.Contains("master"))
							XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dt, new List<string>());
						break;
					case "Detail":
						if (myParseDs.Tables.Contains("detail"))
							XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], dt, records);
						break;
					case "PaymentDetail":
						if (myParseDs.Tables.Contains("paymentDetail"))
							XmlDocumentParser.ParseXMLTable(myParseDs.Tables["paymentDetail"], dt, records);
						break;

                    case "WithholdingTaxDocDetail":
                        if (myParseDs.Tables.Contains("withholdingTaxDocDetail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["withholdingTaxDocDetail"], dt, new List<string>());
                        break;
				}
			}
		}

        /// <summary>
        /// Saves each master row on its own. An AppException is logged and the loop moves on to the
        /// next document, while other exception types are not caught here. ds must use the parse
        /// table names: master, detail, paymentDetail and withholdingTaxDocDetail.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria) {
			List<string> exceptList = new List<string>();
			List<string> foreignKey0 = new List<string>();
			List<string> foreignKeyInTelroNex = new List<string>();
			bool hasProgress = saveProgress != null;
			string importAction = "";


			// Master columns UpdateRow must not copy. DocType is fixed by AddNew, the totals and
			// tax amounts are listed here, and ImportAction only steers this method.
			exceptList.AddRange(new string[] {
				"DocType"
				, "TotalPayment", "Total", "LocalTotal", "Tax"
                , "LocalTax", "TaxCurrencyTax", "NetTotal", "LocalNetTotal", "LocalTaxableAmt"
                , "TaxCurrencyTaxableAmt", "ExTax", "LocalExTax"
				, "ImportAction"
			});
			foreignKey0.AddRange(new string[] {
				"foreignKey0"
			});
			foreignKeyInTelroNex.AddRange(new string[] {
				"foreignKey0"
			});

			// Without a master table there is nothing to save, and no child rows are read.
			if (!ds.Tables.Contains("master")) return;
			
			foreach (DataRow dr in ds.Tables["master"].Rows) {
				// Cleared for each row, so a result left over from the previous document is not
				// reused.
				importAction = "";
				#region try Save
				try {
					if (hasProgress)
						saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);

					// Count of existing CB rows with this DocNo. It decides between editing and
					// adding a new document, and ValidateImportAction also receives it.
					object rs = dbSetting.ExecuteScalar("SELECT Count(*) FROM CB WHERE DocNo=?", dr[FIRSTATTRIBUTE].ToString());

					CashBookCommand cmd = CashBookCommand.Create(dbSetting);
					cmd.AllowByPassTaxTransSeverity = importCriteria.AllowByPassTaxTransSeverity;
					
					// A non-empty result means the row is skipped. When the result is not
					// "Reference" (compared ignoring case), it is used as a format string with
					// DocNo, the number and the document type, and then logged.
					importAction = XmlDocumentSaveData.ValidateImportAction(rs, dr["ImportAction"].ToString());

					if (importAction != "") {
						if (hasProgress)
							saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 2);

						if (string.Compare(importAction, XmlAction.Reference.ToString(), true) != 0)
							WriteErrorLog(string.Format(importAction, FIRSTATTRIBUTE, dr[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));

						continue;
					}

					// Defaults to the logged-in user. A LastModifiedUserID in the XML row takes
					// its place for every Save, CancelDocument and UncancelDocument call below.
					string lastUpdatedUserID = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
					if (dr["LastModifiedUserID"] != DBNull.Value) lastUpdatedUserID = dr["LastModifiedUserID"].ToString();

					CashBook doc;
					// Existing document path. Delete removes the document and skips the rest. With
					// DoNotUpdateSameDoc set, only the Cancelled flag may change, and it is saved
					// at once. Otherwise the document is overwritten from the XML below.
					if (Convert.ToInt32(rs) > 0) {
						doc = cmd.Edit(dr[FIRSTATTRIBUTE].ToString());
						if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0) {
							if (hasProgress) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 3);
							cmd.Delete(doc.DocKey);
							continue;
						}
						if (importCriteria.DoNotUpdateSameDoc) {
							if (hasProgress) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 3);
							if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0) {
								doc.MasterRow["Cancelled"] = Convert.BooleanToText(true);
								doc.Save(lastUpdatedUserID);
							} else if (string.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0) {
								doc.MasterRow["Cancelled"] = Convert.BooleanToText(false);
								doc.Save(lastUpdatedUserID);
							}
							continue;
						}
						// Sets the flag before the overwrite. CancelDocument or UncancelDocument
						// is still called after Save further down.
						if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0) {
							doc.MasterRow["Cancelled"] = Convert.BooleanToText(true);
						} else if (string.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0) {
							doc.MasterRow["Cancelled"] = Convert.BooleanToText(false);
						} 
					} else {
						// New document path. Delete, Cancel and UnCancel need an existing
						// document, so they are logged as not found and skipped.
						if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0
							|| string.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0
							|| string.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0) {
							WriteErrorLog(string.Format(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, dr["ImportAction"].ToString(), DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString())));
							continue;
						}

						// An unknown DocType text makes DocTypeFromXML return an empty string,
						// which is not a CashBookType, so the row is logged as failed and skipped.
						object docType = DocTypeFromXML(dr["DocType"].ToString());
						if (!(docType is CashBookType)) {
							WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, new object[] {
								DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString(), "DocType: " + dr["DocType"].ToString(), ""}));
							continue;
						}
						CashBookType type = (CashBookType)docType;
						doc = cmd.AddNew(type);
					}

					// Copies the XML master values onto the document, except the exceptList
					// columns, and passes along the boolean columns, the DocType converter and the
					// provided-column list.
					XmlDocumentSaveData.UpdateRow(
						doc.MasterRow,
						dr,
						exceptList,
						myMasterBooleanColumn,
						myMasterCustomColumnConverter,
						myMasterXMLProvidedColumns);

					// Clearing first means an edited document ends up with exactly the XML's
					// lines, not its old lines plus the new ones.
					doc.ClearDetails();
					doc.ClearPaymentDetails();

					if (ds.Tables.Contains("detail")) {
						// Child rows are matched by foreignKey0 against the document's DocNo, in
						// Seq order. The DocNo text goes through StringHelper.ToSingleQuoteString
						// before it is placed between the filter's quotes.
						foreach (DataRow drDetail in ds.Tables["detail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString(doc.DocNo.ToString()) + "'", "Seq")) {
							if (hasProgress) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);
							CashBookDetail detailRow = doc.AddDetail();
							detailRow.AccNo = Convert.ToDBString(drDetail["AccNo"]);
							// Optional values are guarded by a DBNull or Columns.Contains check,
							// so XML without them leaves the new line's own value alone.
							if (drDetail["ToAccountRate"] != DBNull.Value)
								detailRow.ToAccountRate = Convert.ToDBDecimal(drDetail["ToAccountRate"]);
							detailRow.ProjNo = Convert.ToDBString(drDetail["ProjNo"]);
							detailRow.DeptNo = Convert.ToDBString(drDetail["DeptNo"]);
							detailRow.TaxType = Convert.ToDBString(drDetail["TaxType"]);
							if (drDetail.Table.Columns.Contains("TaxRate") && drDetail["TaxRate"] != DBNull.Value)
								detailRow.TaxRate = Convert.ToDBDecimal(drDetail["TaxRate"]);
							detailRow.Description = Convert.ToDBString(drDetail["Description"]);
							detailRow.FurtherDescription = Convert.ToDBString(drDetail["FurtherDescription"]);
							// Amount, RCHQAmount and TaxableAmt have no guard, so these columns
							// must be present in the detail table.
							detailRow.Amount = Convert.ToDBDecimal(drDetail["Amount"]);
							detailRow.RCHQAmount = Convert.ToDBDecimal(drDetail["RCHQAmount"]);
							detailRow.TaxableAmount = Convert.ToDBDecimal(drDetail["TaxableAmt"]);
							if (drDetail.Table.Columns.Contains("TaxAdjustment"))
								detailRow.TaxAdjustment = Convert.ToDBDecimal(drDetail["TaxAdjustment"]);
							if (drDetail.Table.Columns.Contains("LocalTaxAdjustment"))
                                detailRow.LocalTaxAdjustment = Convert.ToDBDecimal(drDetail["LocalTaxAdjustment"]);
							if (drDetail.Table.Columns.Contains("TaxBName"))
								detailRow.TaxBName = Convert.ToDBString(drDetail["TaxBName"]);
							if (drDetail.Table.Columns.Contains("TaxBRNo"))
								detailRow.TaxBRNo = Convert.ToDBString(drDetail["TaxBRNo"]);
							if (drDetail.Table.Columns.Contains("TaxRegisterNo"))
								detailRow.TaxRegisterNo = Convert.ToDBString(drDetail["TaxRegisterNo"]);
							if (drDetail.Table.Columns.Contains("TaxBillDate"))
								detailRow.TaxBillDate = Convert.ToDBDateTime(drDetail["TaxBillDate"]);
							if (drDetail.Table.Columns.Contains("TaxRefNo"))
								detailRow.TaxRefNo = Convert.ToDBString(drDetail["TaxRefNo"]);
							if (drDetail.Table.Columns.Contains("InclusiveTax") && drDetail["InclusiveTax"]!=DBNull.Value)
								detailRow.InclusiveTax = Convert.ToBoolean(drDetail["InclusiveTax"]);
							if (drDetail.Table.Columns.Contains("NegativeKOPayment") && drDetail["NegativeKOPayment"]!=DBNull.Value)
								detailRow.NegativeKOPayment = Convert.ToBoolean(drDetail["NegativeKOPayment"]);

							// Custom fields and tax adjustments are applied after all standard
							// fields are set.
							XmlDocumentSaveData.AssignUDF(detailRow.Row, drDetail);
							XmlDocumentSaveData.AdjustTaxAmount(detailRow.Row, drDetail);
						}
					}
					if (ds.Tables.Contains("paymentDetail")) {
						foreach (DataRow drDetail in ds.Tables["paymentDetail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString(doc.DocNo.ToString()) + "'", "Seq")) {
							if (hasProgress) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);
							CashBookPaymentDetail detailRow = doc.AddPaymentDetail();
							detailRow.PaymentMethod = Convert.ToDBString(drDetail["PaymentMethod"]);
							detailRow.PaymentBy = Convert.ToDBString(drDetail["PaymentBy"]);
							if (drDetail["ToBankRate"] != DBNull.Value)
								detailRow.ToBankRate = Convert.ToDBDecimal(drDetail["ToBankRate"]);
							detailRow.ChequeNo = Convert.ToDBString(drDetail["ChequeNo"]);
							// The value is unboxed directly, so it must already be a boxed short.
							if (drDetail["FloatDay"] != DBNull.Value)
								detailRow.FloatDay = (short)drDetail["FloatDay"];
							detailRow.BankCharge = Convert.ToDBDecimal(drDetail["BankCharge"]);
							// Unlike the other optional columns, a missing BankChargeTaxType
							// column clears the value to DBNull instead of leaving it alone.
							if (drDetail.Table.Columns.Contains("BankChargeTaxType"))
								detailRow.BankChargeTaxType = Convert.ToDBString(drDetail["BankChargeTaxType"]);
							else
								detailRow.BankChargeTaxType = DBNull.Value;

							if (drDetail.Table.Columns.Contains("BankChargeTaxRate") && drDetail["BankChargeTaxRate"] != DBNull.Value)
								detailRow.BankChargeTaxRate = Convert.ToDBDecimal(drDetail["BankChargeTaxRate"]);
							if (drDetail.Table.Columns.Contains("BankChargeTax") && drDetail["BankChargeTax"] != DBNull.Value)
								detailRow.BankChargeTax = Convert.ToDBDecimal(drDetail["BankChargeTax"]);
							if (drDetail.Table.Columns.Contains("BankChargeTaxRefNo"))
								detailRow.BankChargeTaxRefNo = Convert.ToDBString(drDetail["BankChargeTaxRefNo"]);

							// The stored payment amount includes the withheld tax: PaymentAmt 950
							// plus WithholdingTax 50 gives 1000. Both columns must be present.
							detailRow.PaymentAmount = Convert.ToDBDecimal(drDetail["PaymentAmt"])
								+ Convert.ToDBDecimal(drDetail["WithholdingTax"]);
							detailRow.IsReturnedCheque = Convert.ToBoolean(drDetail["IsRCHQ"]);
							if (drDetail["RCHQDate"] != DBNull.Value)
								detailRow.ReturnedChequeDate = Convert.ToDateTime(drDetail["RCHQDate"]);

                            #region Withholding Tax Doc
                            // The imported DtlKey is used only to find the withholding tax rows.
                            // They are attached to the new payment line's own DtlKey, read from
                            // its Row.
                            if (drDetail.Table.Columns.Contains("DtlKey") && 
                                drDetail["DtlKey"] != DBNull.Value && 
                                ds.Tables.Contains("withholdingTaxDocDetail")) {
                                long dtlKey = Convert.ToInt64(detailRow.Row["DtlKey"]); 
                                foreach (DataRow drDocDtl in ds.Tables["withholdingTaxDocDetail"].Select("DtlKey=" + drDetail["DtlKey"].ToString())) {
                                    if (hasProgress) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);
                                    CashBookWithholdingTaxDocDtl wtDtl = doc.AddWithholdingTaxDocDtl(dtlKey);
                                    wtDtl.PaymentAmt = Convert.ToDBDecimal(drDocDtl["PaymentAmt"]);
                                    wtDtl.WithholdingTaxCode = Convert.ToDBString(drDocDtl["WithholdingTaxCode"]);
                                    wtDtl.WithholdingTaxRate = Convert.ToDBDecimal(drDocDtl["WithholdingTaxRate"]);
                                    wtDtl.WithholdingTax = Convert.ToDBDecimal(drDocDtl["WithholdingTax"]);
                                }
                            }
                            #endregion
                        }
					}

					// Any DocNo that starts with <<New is set to exactly <<New>> before Save.
					if (doc.DocNo.ToString().StartsWith("<<New")) {
						doc.DocNo = "<<New>>";
					}
					doc.Save(lastUpdatedUserID);

					// Cancel and UnCancel are applied through the document's own methods after the
					// content is saved.
					if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0) {
						doc.CancelDocument(lastUpdatedUserID);
					} else if (string.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0) {
						doc.UncancelDocument(lastUpdatedUserID);
					}

					List<object> parameterKeys;
					string updateForeignSQLStr;

					// Builds a SET clause and its parameters for the created and last-modified
					// columns from the XML row. An empty clause means nothing is updated.
					XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(
						dr, out parameterKeys, out updateForeignSQLStr);

					if (updateForeignSQLStr != "") {
						// doc.DocNo, read after Save, is added as the last parameter to fill the
						// WHERE placeholder.
						parameterKeys.Add(doc.DocNo.ToString());
						dbSetting.ExecuteNonQuery("Update CB SET " + updateForeignSQLStr + " WHERE DocNo=?", parameterKeys.ToArray());
					}
                    // Optional pause in milliseconds after each saved document. Zero or less means
                    // no pause.
                    if (importCriteria.SleepTime > 0)
                        System.Threading.Thread.Sleep(importCriteria.SleepTime);
				} catch (AppException AppEx) {
					string strStackTrack = "";
					if (importCriteria.ShowStackTrack)
						strStackTrack = Localizer.GetString(ImportExportStringId.Code_StackTrack, AppEx.StackTrace);
					WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, new object[] {
                        DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString(), AppEx.Message, strStackTrack}));
				}
				#endregion
			}
		}
		#endregion

		


		#region Support Function
		/// <summary>
		/// "top 0" returns column schemas without rows. The renames use table indexes, so they
		/// depend on the order of the four Add calls above.
		/// </summary>
		private void CreateParseTables() {
			myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM CB", false));
			myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM CBDtl", false));
			myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM CBPaymentDtl", false));
			myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM WithholdingTaxDocDtl", false));

			myParseDs.Tables[0].TableName = "master";
			myParseDs.Tables[1].TableName = "detail";
			myParseDs.Tables[2].TableName = "paymentDetail";
			myParseDs.Tables[3].TableName = "withholdingTaxDocDetail";

			// Only the master call passes FIRSTATTRIBUTE to RemoveExcludeColumn, while the other
			// tables pass an empty string.
			XmlDocumentParser.RemoveExcludeColumn(
				myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
			XmlDocumentParser.RemoveExcludeColumn(
				myDetailExcludeColumn, myParseDs.Tables["detail"], "");
			XmlDocumentParser.RemoveExcludeColumn(
				myPaymentDetailExcludeColumn, myParseDs.Tables["paymentDetail"], "");
			XmlDocumentParser.RemoveExcludeColumn(
                myWithholdingTaxDocDetailExcludeColumn, myParseDs.Tables["withholdingTaxDocDetail"], "");
			
			// foreignKey0 links detail and payment rows to their master DocNo in SaveData. The
			// withholding tax table gets no such column, because it is linked through DtlKey
			// instead.
			myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
			myParseDs.Tables["paymentDetail"].Columns.Add(new DataColumn("foreignKey0"));
		}

		/// <summary>
		/// The keys are joined into one comma string and bound as the single parameter of each
		/// List(?) subquery, so all four queries select the same documents.
		/// </summary>
		private DataSet LoadData(params string[] keys) {
			DataSet ds = new DataSet();
			string keyStr = "";
			keyStr = StringHelper.IListToCommaString(keys);
			
			string sql = "SELECT * FROM CB WHERE DocKey IN (SELECT * FROM List(?))";
			string sqlDetail = "SELECT * FROM CBDtl WHERE DocKey IN (SELECT * FROM List(?))";
			string sqlPaymentDetail = "SELECT * FROM CBPaymentDtl WHERE DocKey IN (SELECT * FROM List(?))";
            // Only withholding tax rows whose DocType is OR or PV are loaded, the two codes
            // DocTypeToXML maps.
            string sqlWithholdingTaxDocDetail = "SELECT * FROM WithholdingTaxDocDtl WHERE DocKey IN (SELECT * FROM List(?)) AND DocType IN ('OR', 'PV')";

			DataTable dt = myDBSetting.GetDataTable(sql, false, keyStr);
			DataTable dtDetail = myDBSetting.GetDataTable(sqlDetail, false, keyStr);
			DataTable dtPaymentDetail = myDBSetting.GetDataTable(sqlPaymentDetail, false, keyStr);
            DataTable dtWithholdingTaxDocDetail = myDBSetting.GetDataTable(sqlWithholdingTaxDocDetail, false, keyStr);

			// WriteXML looks the tables up by these names.
			dt.TableName = "master";
			dtDetail.TableName = "detail";
			dtPaymentDetail.TableName = "paymentDetail";
            dtWithholdingTaxDocDetail.TableName = "withholdingTaxDocDetail";

			if (dt != null) {
				ds.Tables.Add(dt);
			}
			if (dtDetail != null) {
				ds.Tables.Add(dtDetail);
			}
			if (dtPaymentDetail != null) {
				ds.Tables.Add(dtPaymentDetail);
			}
            if (dtWithholdingTaxDocDetail != null) {
                ds.Tables.Add(dtWithholdingTaxDocDetail);
            }
			return ds;
		}

		#endregion

		#region Xml Data Type Conversion
		/// <summary>
		/// Exact-case match: "OR" becomes "Cash Receipt", "PV" becomes "Cash Payment", and any
		/// other value becomes an empty string.
		/// </summary>
		private string DocTypeToXML(object obj) {
			string resultStr = "";
			if (obj.ToString() == "OR") resultStr = "Cash Receipt";
			else if (obj.ToString() == "PV") resultStr = "Cash Payment";
			return resultStr;
		}
		/// <summary>
		/// The text is compared case-insensitively. Unknown text returns an empty string instead of
		/// a CashBookType, so the caller logs an error and skips the row.
		/// </summary>
		private object DocTypeFromXML(string str) {
			object resultObj = "";
			if (string.Compare(str, "Cash Receipt", true) == 0) resultObj = CashBookType.Receipt;
			else if (string.Compare(str, "Cash Payment", true) == 0) resultObj = CashBookType.Payment;
			return resultObj;
		}

		/// <summary>
		/// The parse dataset filled by ParseXML, with rows from every call since the tables were
		/// built.
		/// </summary>
		public DataSet DS {
			get { return myParseDs; }
		}
		#endregion
	}
}
