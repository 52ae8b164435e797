/*
 * Converts sales debit notes between database rows and XML, in both directions. WriteXML loads
 * debit notes by DocKey and writes each one as a DebitNote element with nested Detail,
 * PackageDetail and SerialNoTransSubDetail elements. While writing, it collects the referenced
 * codes so the caller can export those records too. ParseXML can be called repeatedly, and each
 * call adds the rows from one XML reader to the shared myParseDs tables. SaveData then takes such
 * a DataSet and applies each master row through DebitNoteCommand as an add, edit, cancel, uncancel
 * or delete, syncing the detail, package and serial-number rows by GUID.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using CYDETOR.Data;
using CYDETOR.Misc;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Sales
{
	/// <summary>
	/// Holds parse state between calls, so one instance should serve one import run: ParseXML fills
	/// the tables, DS exposes them, and SaveData reads them back.
	/// </summary>
	public class XmlDocConverter_DebitNote : IXmlDocumentConverter
	{
		/// <summary>
		/// Built empty in the constructor and given its tables on the first ParseXML call. It keeps
		/// growing across later ParseXML calls, so DS returns everything parsed so far.
		/// </summary>
		private DataSet myParseDs;
		/// <summary>
		/// Set at the start of WriteXML and ParseXML. CreateParseTables and LoadData use it, so
		/// they must not run before one of those methods has stored it.
		/// </summary>
		private DBSetting myDBSetting;
		/// <summary>
		/// Running count that ResetNewDocNo continues from when it numbers new documents. ParseXML
		/// resets it to 0 whenever the master parse table is empty.
		/// </summary>
		private int myNewDocCount;
        
		/// <summary>
		/// This serves as the XML element name for a master record and as the workDs table name
		/// that ParseXML matches on.
		/// </summary>
		public const string DOCUMENTTYPE = "DebitNote";
		/// <summary>
		/// The key attribute written on each master element. SaveData uses it as the fallback
		/// lookup column when a row has no GUID.
		/// </summary>
		public const string FIRSTATTRIBUTE = "DocNo";

        /// <summary>
        /// Master columns left out of the written XML and removed from the parse table.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Filled by ParseXML with the columns that were present in the incoming master XML.
        /// SaveData passes it to UpdateRow for the master row.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        private List<string> myDetailExcludeColumn = new List<string>();
        private List<string> myDetailBooleanColumn = new List<string>();
        /// <summary>
        /// Pairs the DtlType column with conversion delegates in both directions. The same list is
        /// used when writing detail XML and when updating detail rows on save.
        /// </summary>
        private List<XmlCustomDataTypeColumnConverter> myDetailCustomColumnConverter = new List<XmlCustomDataTypeColumnConverter>();
        private List<string> mySerialNoTransSubDetailExcludeColumn = new List<string>();
        private List<string> mySerialNoTransSubDetailBooleanColumn = new List<string>();
        
		public string DocumentType { get { return DOCUMENTTYPE; } }
		
		public DataSet DS { get { return myParseDs; } }
		public List<string> MasterXMLProvidedColumnList { get { return myMasterXMLProvidedColumns; } }

		/// <summary>
		/// Fills the column rule lists that the write, parse and save paths all read. Because these
		/// lists are instance fields, every call on this object uses the same rules.
		/// </summary>
		public XmlDocConverter_DebitNote()
		{

            myMasterExcludeColumn.AddRange(new string[] { "DocKey", FIRSTATTRIBUTE, "ReferDocKey", "ReferPaymentDocKey", "ReallocatePurchaseByProjectJEDocKey" });
            myMasterBooleanColumn.AddRange(new string[] { "PostToStock", "PostToGL", "Cancelled", "CanSync", "ReallocatePurchaseByProject", "InclusiveTax" });

            myDetailExcludeColumn.AddRange(new string[] { "FOCDtlKey", "DocKey", "PackageDocKey" });
            myDetailBooleanColumn.AddRange(new string[] { "MainItem", "PrintOut", "AddToSubTotal", "IsCalcBonusPoint" });
            myDetailCustomColumnConverter.AddRange(new XmlCustomDataTypeColumnConverter[] { new XmlCustomDataTypeColumnConverter("DtlType", new ToXMLDataTypeDelegate(XmlDocConverterHelper.DtlTypeToXML), new FromXMLDataTypeDelegate(XmlDocConverterHelper.DtlTypeFromXML)) });

            mySerialNoTransSubDetailExcludeColumn.AddRange(new string[] { "TransKey", "DocKey", "DocType" });
            mySerialNoTransSubDetailBooleanColumn.AddRange(new string[] { "Cancelled" });
            
			myParseDs = new DataSet();
			myNewDocCount = 0;
		}

		/// <summary>
		/// Writes one DebitNote element per loaded master row. After the loop it appends the
		/// distinct referenced codes to masterXmlDocInput, grouped under names such as "Debtor",
		/// "Item" and "Package". The XML element tree is nested as master → Detail → PackageDetail
		/// → SerialNoTransSubDetail, and a Detail element can also hold its own
		/// SerialNoTransSubDetail children. If LoadData returns no master table, nothing is written
		/// and masterXmlDocInput is left unchanged.
		/// </summary>
		public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
		{
			myDBSetting = dbSetting;
			// Keeps the caller's action so it can be restored for each document. A cancelled
			// document overwrites xmlAction, and without the restore that Cancel would carry over
			// to every later document.
			XmlAction myinitAction = xmlAction;
			DataSet workds = LoadData(keys);
			if (workds.Tables.Contains("master") == false) return;

			DataTable dtblMaster = workds.Tables["master"];
			DataTable dtblDetail = workds.Tables["detail"];
			DataTable dtblSerialNo = workds.Tables["serialNoTransSubDetail"];

			// Each list collects distinct values across all documents, using Contains before Add.
			// A value that appears in several documents is therefore listed only once.
			List<string> debtorCodeList = new List<string>();
			List<string> displayTermList = new List<string>();
			List<string> salesAgentList = new List<string>();
			List<string> taxTypeList = new List<string>();
			List<string> currencyCodeList = new List<string>();
			List<string> userIDList = new List<string>();
			List<string> memberNoList = new List<string>();
			List<string> itemCodeList = new List<string>();
			List<string> locationCodeList = new List<string>();
			List<string> prjNoList = new List<string>();
			List<string> deptNoList = new List<string>();
			List<string> fontCodeList = new List<string>();
			List<string> packageCodeList = new List<string>();

			foreach (DataRow masterrow in dtblMaster.Rows)
			{
				// Reset here so the Cancel override below applies only to the current row.
				xmlAction = myinitAction;

				if (userIDList.Contains(masterrow["LastModifiedUserID"].ToString()) == false)
					userIDList.Add(masterrow["LastModifiedUserID"].ToString());
				if (userIDList.Contains(masterrow["CreatedUserID"].ToString()) == false)
					userIDList.Add(masterrow["CreatedUserID"].ToString());

				if (debtorCodeList.Contains(masterrow["DebtorCode"].ToString()) == false)
					debtorCodeList.Add(masterrow["DebtorCode"].ToString());
				if (locationCodeList.Contains(masterrow["SalesLocation"].ToString()) == false)
					locationCodeList.Add(masterrow["SalesLocation"].ToString());
				if (displayTermList.Contains(masterrow["DisplayTerm"].ToString()) == false)
					displayTermList.Add(masterrow["DisplayTerm"].ToString());
				if (salesAgentList.Contains(masterrow["SalesAgent"].ToString()) == false)
					salesAgentList.Add(masterrow["SalesAgent"].ToString());
				// All three footer tax types, and later the detail TaxType values, go into the one
				// taxTypeList.
				if (taxTypeList.Contains(masterrow["Footer1TaxType"].ToString()) == false)
					taxTypeList.Add(masterrow["Footer1TaxType"].ToString());
				if (taxTypeList.Contains(masterrow["Footer2TaxType"].ToString()) == false)
					taxTypeList.Add(masterrow["Footer2TaxType"].ToString());
				if (taxTypeList.Contains(masterrow["Footer3TaxType"].ToString()) == false)
					taxTypeList.Add(masterrow["Footer3TaxType"].ToString());
				if (currencyCodeList.Contains(masterrow["CurrencyCode"].ToString()) == false)
					currencyCodeList.Add(masterrow["CurrencyCode"].ToString());
				if (memberNoList.Contains(masterrow["MemberNo"].ToString()) == false)
					memberNoList.Add(masterrow["MemberNo"].ToString());
				if (locationCodeList.Contains(masterrow["SalesLocation"].ToString()) == false)
					locationCodeList.Add(masterrow["SalesLocation"].ToString());


				// A cancelled source document is exported with the Cancel action whatever action
				// the caller passed in.
				if (Convert.TextToBoolean(masterrow["Cancelled"]) == true)
				{
					xmlAction = XmlAction.Cancel;
				}

                // The master element stays open here. Its Detail children are written inside it,
                // and it is closed only at the end of this loop pass.
                XmlDocumentWriter.WriteStartElement(xmlWriter, XmlDocConverter_DebitNote.DOCUMENTTYPE, XmlDocConverter_DebitNote.FIRSTATTRIBUTE, xmlAction, masterrow, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
				
				if (dtblDetail != null)
				{
					// The DocKey value is concatenated unquoted into the filter, so it is compared
					// as a number. Rows come back ordered by seq.
					DataRow[] detailrows = dtblDetail.Select("DocKey=" + masterrow["DocKey"].ToString(), "seq");
					foreach (DataRow detailrow in detailrows)
					{
						// Only rows with an empty ItemCode or an empty ParentDtlKey are written as
						// Detail. Rows that have both an item code and a parent are skipped here
						// and appear only through the PackageDetail loop below. For example, a
						// package header row with ParentDtlKey empty is written, while its child
						// rows with ParentDtlKey set are not written at this level.
						if (detailrow["ItemCode"].ToString().Trim().Length == 0 || detailrow["ParentDtlKey"].ToString().Trim().Length == 0)
						{
							// A non-empty PackageDocKey marks a package header. Its child rows are
							// the detail rows whose ParentDtlKey equals this row's DtlKey.
							bool packageitem = detailrow["PackageDocKey"].ToString().Trim().Length != 0;

							if (itemCodeList.Contains(detailrow["ItemCode"].ToString()) == false)
								itemCodeList.Add(detailrow["ItemCode"].ToString());
							if (locationCodeList.Contains(detailrow["Location"].ToString()) == false)
								locationCodeList.Add(detailrow["Location"].ToString());
                            if (deptNoList.Contains(detailrow["DeptNo"].ToString()) == false)
                                    deptNoList.Add(detailrow["DeptNo"].ToString());
                            if (prjNoList.Contains(detailrow["projNo"].ToString()) == false)
                                    prjNoList.Add(detailrow["projNo"].ToString());
							if (taxTypeList.Contains(detailrow["TaxType"].ToString()) == false)
									taxTypeList.Add(detailrow["TaxType"].ToString());
                            if (fontCodeList.Contains(detailrow["fontStyle"].ToString()) == false)
                                fontCodeList.Add(detailrow["fontStyle"].ToString());
                            // Only non-empty package keys are collected, so detail rows without a
                            // package add no blank entry to the Package list.
                            if (detailrow["PackageDocKey"].ToString().Trim().Length != 0)
                                if (packageCodeList.Contains(detailrow["PackageDocKey"].ToString()) == false)
                                    packageCodeList.Add(detailrow["PackageDocKey"].ToString());
                            

                            // Detail elements carry no key attribute and use NoAction. The
                            // document-level action applies to the whole debit note.
                            XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction, detailrow, myDetailExcludeColumn, myDetailBooleanColumn, myDetailCustomColumnConverter);

							if (packageitem)
							{
								DataRow[] packagerows = dtblDetail.Select("ParentDtlKey=" + detailrow["DtlKey"].ToString(), "Seq");
								foreach (DataRow packagerow in packagerows)
								{
									XmlDocumentWriter.WriteStartElement(xmlWriter, "PackageDetail", "", XmlAction.NoAction, packagerow, myDetailExcludeColumn, myDetailBooleanColumn, myDetailCustomColumnConverter);
									
									// Serial numbers are attached to the package child row by its
									// own DtlKey, and each one is written as an empty element
									// holding only its column values.
									if (dtblSerialNo != null)
									{
										DataRow[] serialrows = dtblSerialNo.Select("DtlKey=" + packagerow["DtlKey"].ToString());
										foreach (DataRow serialrow in serialrows)
										{
											XmlDocumentWriter.WriteStartElement(xmlWriter, "SerialNoTransSubDetail", "", XmlAction.NoAction, serialrow, mySerialNoTransSubDetailExcludeColumn, mySerialNoTransSubDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
											XmlDocumentWriter.WriteEndElement(xmlWriter);
										}
									}

									XmlDocumentWriter.WriteEndElement(xmlWriter);
								}
							}

							// The Detail row's own serial numbers come after any PackageDetail
							// children. The Detail element is closed only once both have been
							// written.
							if (dtblSerialNo != null)
							{
								DataRow[] serialrows = dtblSerialNo.Select("DtlKey=" + detailrow["DtlKey"].ToString());
								foreach (DataRow serialrow in serialrows)
								{
									XmlDocumentWriter.WriteStartElement(xmlWriter, "SerialNoTransSubDetail", "", XmlAction.NoAction, serialrow, mySerialNoTransSubDetailExcludeColumn, mySerialNoTransSubDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
									XmlDocumentWriter.WriteEndElement(xmlWriter);
								}
							}

							XmlDocumentWriter.WriteEndElement(xmlWriter);
						}
					}
				}

				XmlDocumentWriter.WriteEndElement(xmlWriter);
			}
			// These group names are the keys that masterXmlDocInput entries are added under for
			// the caller's dependent-record export.
			XmlDocumentWriter.AddToMasterXmlDocumentInput(debtorCodeList, ref masterXmlDocInput, "Debtor");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(displayTermList, ref masterXmlDocInput, "DisplayTerm");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(salesAgentList, ref masterXmlDocInput, "SalesAgent");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(taxTypeList, ref masterXmlDocInput, "TaxType");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(currencyCodeList, ref masterXmlDocInput, "Currency");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(userIDList, ref masterXmlDocInput, "Users");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(memberNoList, ref masterXmlDocInput, "Member");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(itemCodeList, ref masterXmlDocInput, "Item");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(locationCodeList, ref masterXmlDocInput, "Location");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(prjNoList, ref masterXmlDocInput, "Project");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(deptNoList, ref masterXmlDocInput, "Dept");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(fontCodeList, ref masterXmlDocInput, "FontStyle");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(packageCodeList, ref masterXmlDocInput, "Package");
		}

		/// <summary>
		/// Adds the rows of one XML document to the shared parse tables. The tables are created
		/// only on the first call, so later calls append to them. Each element name in the XML
		/// becomes a DataSet table name through ReadXml, and the switch routes each table to its
		/// matching parse table.
		/// </summary>
		public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
		{
			myDBSetting = dbSetting;
			if (myParseDs.Tables.Count == 0) CreateParseTables();
			// An empty master table means a fresh import, so new-document numbering starts again
			// from zero.
			if (myParseDs.Tables["master"].Rows.Count == 0) myNewDocCount = 0; // reset new doc seq. when new import

            DataSet workDs = new DataSet();
            workDs.ReadXml(reader);

			if (xmlCreator == XmlCreator.ThirdParty)
			{
				// For third-party XML, keys and sequence numbers are rebuilt with an offset equal
				// to the detail and package rows already parsed. For example, with 5 detail rows
				// and 2 package rows already held, the offset passed is 7.
				XmlDocConverterHelper.ResetKeyNSeq(workDs, myParseDs.Tables["detail"].Rows.Count + myParseDs.Tables["packageDetail"].Rows.Count);
			}

            List<String> masterNewDocDocNoList = new List<string>();
            // Renumbers new documents from myNewDocCount and stores the updated count. The
            // returned DocNo list is passed only to the Detail parse.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(workDs, DOCUMENTTYPE, FIRSTATTRIBUTE, myNewDocCount, out masterNewDocDocNoList);

            foreach (DataTable workDt in workDs.Tables)
            {
                switch (workDt.TableName)
                {
                    case DOCUMENTTYPE:     // parse master datatable
                        // The list is passed by ref and filled on every master table seen, so
                        // SaveData later sees the columns this XML supplied.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, workDt);
                        if (myParseDs.Tables.Contains("master") == false) break;

                        XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], workDt, new List<String>());
                        break;
                    case "Detail":     // parse detail datatable
                        if (myParseDs.Tables.Contains("detail") == false) break;

                        XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], workDt, masterNewDocDocNoList);
                        break;
                    case "PackageDetail":     // parse package detail datatable
                        if (myParseDs.Tables.Contains("packageDetail") == false) break;

                        XmlDocumentParser.ParseXMLTable(myParseDs.Tables["packageDetail"], workDt, new List<String>());
                        break;
                    case "SerialNoTransSubDetail":     // parse serialno datatable
                        if (myParseDs.Tables.Contains("serialNoTransSubDetail") == false) break;

                        XmlDocumentParser.ParseXMLTable(myParseDs.Tables["serialNoTransSubDetail"], workDt, new List<String>());
                        break;
                }
            }
        }

		/// <summary>
		/// For each master row, looks up an existing DN by GUID or DocNo. It checks the requested
		/// ImportAction with ValidateImportAction, then deletes, toggles Cancelled, or edits or
		/// adds the document. Detail, package and serial-number rows are matched by GUID through a
		/// temporary Found column. Rows not matched by the import are deleted before Save. An
		/// AppException for one document is logged and the loop moves on to the next, while any
		/// other exception type leaves this method.
		/// </summary>
		public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, CYDETOR.TelroNex.ImportExport.ImportData.ImportCriteria importCriteria)
		{
			#region Save
			List<string> excludesColumns = new List<string>();
			List<string> excludesColumnsDetail = new List<string>();

			bool showprogress = (saveProgress != null);
			string result = "";
            // Local totals and tax amounts are excluded from the master update. The nearby names
            // suggest the document computes them itself, and CalcNetTotal runs on edited documents
            // before save.
            excludesColumns.AddRange(new string[] { "ImportAction", "Footer1LocalAmt", "Footer2LocalAmt", "Footer3LocalAmt", "Total", "NetTotal", "LocalNetTotal", "AnalysisNetTotal", "LocalAnalysisNetTotal", "LocalTax", "TaxCurrencyTax", "LocalTaxableAmt", "TaxCurrencyTaxableAmt", "LocalExTax", "LocalTotalCost" });
            // Detail keys, sequence, the parent and package keys and foreignKey0 are excluded.
            // These are set by the save rows or resolved below rather than copied from the import.
            excludesColumnsDetail.AddRange(new string[] { "DtlKey", "SmallestQty", "SmallestUnitPrice", "PackageDocKey", "ParentDtlKey", "SubTotalExTax", "LocalTax", "TaxCurrencyTax", "LocalTaxableAmt", "TaxCurrencyTaxableAmt", "LocalSubTotal", "Guid", "foreignKey0", "Seq" });

			if (ds.Tables.Contains("master") == false) return;
			DataTable dtblMaster = ds.Tables["master"];
			DataTable dtblDetail = null;
			// The detail table is copied, so the Select calls below work on a snapshot of the
			// caller's detail rows.
			if (ds.Tables.Contains("detail")) dtblDetail = ds.Tables["detail"].Copy();

			CYDETOR.TelroNex.Invoicing.Sales.DebitNote.DebitNoteCommand dbCmd = CYDETOR.TelroNex.Invoicing.Sales.DebitNote.DebitNoteCommand.Create(dbSetting);
			CYDETOR.TelroNex.Invoicing.Sales.DebitNote.DebitNote debitnote;

			CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceCommand itempackageCmd = CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceCommand.Create(dbSetting);
			CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainance itempackage;

			foreach (DataRow masterrow in dtblMaster.Rows)
			{
				result = ""; //handle validation result

				try
				{
					if (showprogress) saveProgress(Localization.Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterrow[FIRSTATTRIBUTE].ToString()), TableUpdateMode.Start);

					string documentid = string.Empty;
					// The GUID match is preferred when the column exists and the value is
					// non-empty. Otherwise the document is matched on DocNo.
					if (dtblMaster.Columns.Contains("GUID") && masterrow["GUID"].ToString().Length > 0)
						documentid = "GUID";
					else
						documentid = XmlDocConverter_DebitNote.FIRSTATTRIBUTE;
					object obj = dbSetting.ExecuteScalar("SELECT DocKey FROM DN WHERE " + documentid + "=?", masterrow[documentid].ToString());
					int recordfound = 0;
					// recordfound is 1 when the lookup returned a non-empty DocKey, and 0
					// otherwise.
					if (obj != null && obj.ToString().Length > 0)
						recordfound = 1;

					// A non-empty result means the action does not suit whether the record exists,
					// and the row is skipped. A "Reference" result is skipped without writing to
					// the error log. Any other result is used as a format string that gets the key
					// name, the key value and the document type.
					result = XmlDocumentSaveData.ValidateImportAction(recordfound, masterrow["ImportAction"].ToString());
					if ( result != "")
					{
						if (showprogress) saveProgress(Localization.Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterrow[XmlDocConverter_DebitNote.FIRSTATTRIBUTE].ToString()), TableUpdateMode.Done);
						if(String.Compare(result, XmlAction.Reference.ToString(), true) != 0)
							WriteErrorLog(string.Format(result, XmlDocConverter_DebitNote.FIRSTATTRIBUTE, masterrow[XmlDocConverter_DebitNote.FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));
						continue;
					}

					// LastModifiedUserID from the import, when present, is used for saving in
					// place of the logged-in user.
					string userId = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
					if (masterrow["LastModifiedUserID"] != DBNull.Value)
						userId = masterrow["LastModifiedUserID"].ToString();

					if (Convert.ToInt32(recordfound)>0)
					{
						debitnote = dbCmd.Edit(Convert.ToInt64(obj));

						if (String.Compare(masterrow["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
						{
							if (showprogress) saveProgress(Localization.Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterrow[XmlDocConverter_DebitNote.FIRSTATTRIBUTE].ToString()), TableUpdateMode.Done);
							dbCmd.Delete(debitnote.DocKey);
							continue;
						}
						else if (importCriteria.DoNotUpdateSameDoc)
						{
							if (showprogress) saveProgress(Localization.Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterrow[XmlDocConverter_DebitNote.FIRSTATTRIBUTE].ToString()), TableUpdateMode.Done);
							debitnote.DisableCheckInactiveItem();
							if (String.Compare(masterrow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
							{
								debitnote.MasterRow["Cancelled"] = Convert.BooleanToText(true);
								debitnote.Save(userId);
							}
							else if (String.Compare(masterrow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
							{
								debitnote.MasterRow["Cancelled"] = Convert.BooleanToText(false);
								debitnote.Save(userId);
							}
							continue;
						}
						else
						{
							if (String.Compare(masterrow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
							{
								debitnote.MasterRow["Cancelled"] = Convert.BooleanToText(true);
							}
							else if (String.Compare(masterrow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
							{
								debitnote.MasterRow["Cancelled"] = Convert.BooleanToText(false);
							}
						}
					}
					else
					{
						// Delete, Cancel and UnCancel need an existing document, so on a missing
						// one the row is logged and skipped instead of being created.
						if (String.Compare(masterrow["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0 ||
							String.Compare(masterrow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0 ||
							String.Compare(masterrow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
						{
							WriteErrorLog(string.Format(Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, masterrow["ImportAction"].ToString(),
								DOCUMENTTYPE, masterrow[XmlDocConverter_DebitNote.FIRSTATTRIBUTE].ToString()), new object[0]));
							continue;
						}
						debitnote = dbCmd.AddNew();
					}

					// These handlers are attached to each loaded or new document before its fields
					// are filled, so credit and overdue checks during Save go through the helper.
					debitnote.ViolateCreditLimitEvent += new CYDETOR.TelroNex.Invoicing.Sales.ViolateCreditLimitEventHandler(XmlDocConverterHelper.AskSalesCreditLimitControlEvent);
					debitnote.ViolateOverdueLimitEvent += new CYDETOR.TelroNex.Invoicing.Sales.ViolateOverdueLimitEventHandler(XmlDocConverterHelper.AskSalesOverdueLimitControlEvent);
                    debitnote.IsAllowSuspendedAcc = true;

					XmlDocumentSaveData.UpdateRow(debitnote.MasterRow, masterrow, excludesColumns, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), this.MasterXMLProvidedColumnList);

					// obtain detail datatable and add GUID primary key constraint and delete record
					DataTable detailDt = debitnote.DataTableDetail;
					// Found marks the save rows that the import touched. GUID becomes the key so
					// Rows.Find can match incoming rows. Both are removed again before Save.
					detailDt.Columns.Add(new DataColumn("Found", typeof(bool)));
					detailDt.PrimaryKey = new DataColumn[] { detailDt.Columns["GUID"] };

					// obtain detail package datatable, add GUID primary key constraint and delete record
					DataTable detailPackageDt = debitnote.DataTablePackageDetail;
					detailPackageDt.Columns.Add(new DataColumn("Found", typeof(bool)));
					detailPackageDt.PrimaryKey = new DataColumn[] { detailPackageDt.Columns["GUID"] };

					// to add serial no
					debitnote.DataTableSerialNo.Columns.Add(new DataColumn("Found", typeof(bool)));
					debitnote.DataTableSerialNo.PrimaryKey = new DataColumn[] { debitnote.DataTableSerialNo.Columns["GUID"] };

					if (dtblDetail != null)
					{
						// Detail rows are tied to their master through foreignKey0, which is
						// compared against debitnote.DocNo. Rows are taken in Seq order.
						foreach (DataRow detailrow in dtblDetail.Select("foreignKey0='" + StringHelper.ToSingleQuoteString((string)debitnote.DocNo) + "'", "Seq"))
						{
							if (showprogress) saveProgress(Localization.Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterrow[XmlDocConverter_DebitNote.FIRSTATTRIBUTE].ToString()), TableUpdateMode.Start);

							// Sync by GUID: a match is updated in place, and a miss adds a new
							// detail row that keeps the incoming GUID or gets a new one. For
							// example, if the existing rows have GUIDs A, B and C and the import
							// has A, C and D, then A and C are updated, D is added, and B is
							// deleted below.
							DataRow thisDetailSaveRow = detailDt.Rows.Find(detailrow["GUID"]);
							bool packageitem = detailrow["PackageCode"].ToString().Trim().Length != 0;

							if (thisDetailSaveRow == null)
							{
								thisDetailSaveRow = debitnote.AddDetail().DetailRow; //new row

								// pass in guid from xml if detailrow has record.
								if (detailrow["Guid"] != null && detailrow["Guid"] != DBNull.Value)
									thisDetailSaveRow["Guid"] = new Guid(detailrow["Guid"].ToString());
								else
									thisDetailSaveRow["Guid"] = Guid.NewGuid();
							}
							
							thisDetailSaveRow["Found"] = true;
							XmlDocumentSaveData.UpdateRow(thisDetailSaveRow, detailrow, excludesColumnsDetail, myDetailBooleanColumn, myDetailCustomColumnConverter);
							// Serial numbers for this detail are added into the document's serial
							// table. Any non-empty result is logged, and the document is still
							// saved.
							result = AssginSpecialFields(thisDetailSaveRow, detailrow, dbSetting, ds, debitnote.DocKey, saveProgress, debitnote.DataTableSerialNo, (string)debitnote.DocNo);
							if (result != "")
								WriteErrorLog(result);
							
							if (packageitem)
							{
								List<string> excludesColDetailPackage = new List<string>();
								// Package child rows use the detail exclusion list without
								// SmallestQty, so that column is copied from the import for them.
								excludesColumnsDetail.ForEach(delegate(string colName)
								{
									if (colName != "SmallestQty") excludesColDetailPackage.Add(colName);
								}
								);

								// The package is resolved by PackageCode. If it cannot be found,
								// the error is logged and its child rows are not imported.
								itempackage = itempackageCmd.View(detailrow["PackageCode"].ToString());
								if ((object)itempackage == null)
								{
									WriteErrorLog(Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_FailFindPackage, detailrow["PackageCode"].ToString(), debitnote.DocNo));
								}
								else
								{
									thisDetailSaveRow["PackageDocKey"] = itempackage.DocKey;

									// New package child rows are linked to the parent's DtlKey in
									// the save table, not to the DtlKey from the import.
									long pkgItemParDtlKey = Convert.ToInt64(thisDetailSaveRow["DtlKey"]);
									// Child rows are found in the packageDetail table by the
									// imported parent's DtlKey, so that table must exist in ds
									// whenever a package item is present.
									foreach (DataRow detailpackagerow in ds.Tables["packageDetail"].Select("ParentDtlKey=" + detailrow["DtlKey"].ToString(), "Seq"))
									{
										if (showprogress) saveProgress(Localization.Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterrow[XmlDocConverter_DebitNote.FIRSTATTRIBUTE].ToString()), TableUpdateMode.Start);

										DataRow thisDetailPackageSaveRow = detailPackageDt.Rows.Find(detailpackagerow["GUID"]);
										if (thisDetailPackageSaveRow == null)
										{
											thisDetailPackageSaveRow = debitnote.AddPackageDetail(pkgItemParDtlKey).DataRow; //new row

											// pass in guid from xml if detailPackageRow has record.
											if (detailpackagerow["Guid"] != null && detailpackagerow["Guid"] != DBNull.Value)
												thisDetailPackageSaveRow["Guid"] = new Guid(detailpackagerow["Guid"].ToString());
											else
												thisDetailPackageSaveRow["Guid"] = Guid.NewGuid();
										}

										thisDetailPackageSaveRow["Found"] = true;
										XmlDocumentSaveData.UpdateRow(thisDetailPackageSaveRow, detailpackagerow, excludesColDetailPackage, myDetailBooleanColumn, myDetailCustomColumnConverter);
										result = AssginSpecialFields(thisDetailPackageSaveRow, detailpackagerow, dbSetting, ds, debitnote.DocKey, saveProgress, debitnote.DataTableSerialNo, (string)debitnote.DocNo);
										if (result != "")
											WriteErrorLog(result);
									}
								}
							}
						}
					}

					// remove records if the record was deleted from dataset
					foreach (DataRow row in detailDt.Select("Found=false OR Found IS NULL"))
					{
						row.Delete();
					}
					foreach (DataRow row in detailPackageDt.Select("Found=false OR Found IS NULL"))
					{
						row.Delete();
					}
					foreach (DataRow serialnotran in debitnote.DataTableSerialNo.Select("Found=false OR Found IS NULL"))
					{
						serialnotran.Delete();
					}

					// delete added columns
					detailDt.Columns.Remove("Found");
					detailPackageDt.Columns.Remove("Found");
					debitnote.DataTableSerialNo.Columns.Remove("Found");

					// Totals are recalculated only for edited documents.
					if (Convert.ToInt32(recordfound) > 0)
						debitnote.CalcNetTotal();

					// A DocNo that starts with "<<New" is reset to "<<New>>" before Save.
					if (debitnote.DocNo.ToString().StartsWith("<<New"))
						debitnote.DocNo = "<<New>>";
					debitnote.DisableCheckInactiveItem();
					debitnote.Save(userId);

					// update created and last modified user id
					List<object> _NewParameterList = new List<object>();
					string _NewparametersStr;
					// Save runs as userId, so created and last-modified values from the import are
					// written afterwards by a direct update on DocNo. The DocNo parameter is
					// appended last to match the WHERE placeholder.
					XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(masterrow, out _NewParameterList, out _NewparametersStr);
					if (_NewparametersStr != "")
					{
						_NewParameterList.Add(debitnote.DocNo.ToString());
						dbSetting.ExecuteNonQuery("Update DN SET " + _NewparametersStr + " WHERE DocNo=?", _NewParameterList.ToArray());
					}

					// An optional pause after each saved document, in milliseconds, as taken by
					// Thread.Sleep.
					if (importCriteria.SleepTime > 0)
						System.Threading.Thread.Sleep(importCriteria.SleepTime);
				}
				catch (CYDETOR.Application.AppException apex)
				{
					string stackTrace = "";
					if (importCriteria.ShowStackTrack)
						stackTrace = Localization.Localizer.GetString(ImportExportStringId.Code_StackTrack, apex.StackTrace);

					WriteErrorLog(Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE, masterrow[XmlDocConverter_DebitNote.FIRSTATTRIBUTE].ToString(), apex.Message, stackTrace));
				}

				#endregion
			}
		}
        
		/// <summary>
		/// Builds empty tables shaped like DN, DNDtl and SerialNoTrans by using "top 0". It then
		/// renames them by the index they were added at and removes the excluded columns.
		/// packageDetail is copied from detail before foreignKey0 is added, so only the detail
		/// table carries foreignKey0.
		/// </summary>
		private void CreateParseTables()
		{
			myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM DN", false));
			myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM DNDtl", false));
			myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM SerialNoTrans", false));
            
			myParseDs.Tables[0].TableName = "master";
			myParseDs.Tables[1].TableName = "detail";
			// Extra detail columns that have no DNDtl counterpart. PackageCode is what SaveData
			// uses to resolve a package.
			myParseDs.Tables["detail"].Columns.Add("PackageCode");
			myParseDs.Tables["detail"].Columns.Add("FromDocDtlGUID");
			myParseDs.Tables["detail"].Columns.Add("FullTransferFromDocNoList");
			myParseDs.Tables[2].TableName = "serialNoTransSubDetail";

            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");
            XmlDocumentParser.RemoveExcludeColumn(mySerialNoTransSubDetailExcludeColumn, myParseDs.Tables["serialNoTransSubDetail"], "");

            DataTable dtble = myParseDs.Tables["detail"].Copy();
            dtble.TableName = "packageDetail";
            myParseDs.Tables.Add(dtble);

			myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
		}
                
		/// <summary>
		/// The keys are joined into one comma string and passed as a single parameter to List(?) in
		/// each query. The detail query left-joins Package so every row carries PackageCode, and
		/// rows without a package get a null there.
		/// </summary>
		private DataSet LoadData(params string[] keys)
		{
			DataSet ds = new DataSet();
			string keysString = "";

			keysString = StringHelper.IListToCommaString(keys);
			
			string sqlString_master = "SELECT * FROM DN WHERE DocKey IN (SELECT * FROM List(?))";
			string sqlString_detail = "SELECT d.*, p.PackageCode FROM DNDtl d LEFT OUTER JOIN Package p ON p.DocKey=d.PackageDocKey WHERE d.DocKey IN (SELECT * FROM List(?))";
			string sqlString_serialNo = "SELECT * FROM SerialNoTrans WHERE DocKey IN(SELECT * FROM List(?))";
			DataTable dtbl_master = myDBSetting.GetDataTable(sqlString_master, false, keysString);
			DataTable dtbl_detail = myDBSetting.GetDataTable(sqlString_detail, false, keysString);
			DataTable dtbl_serialNo = myDBSetting.GetDataTable(sqlString_serialNo, false, keysString);
			
			dtbl_master.TableName = "master";
			dtbl_detail.TableName = "detail";
			dtbl_serialNo.TableName = "serialNoTransSubDetail";

			if (dtbl_master != null)
				ds.Tables.Add(dtbl_master);
			if (dtbl_detail != null)
				ds.Tables.Add(dtbl_detail);
			if (dtbl_serialNo != null)
				ds.Tables.Add(dtbl_serialNo);

			return ds;
		}

		#region assign special fields value from source row to save row

		/// <summary>
		/// Copies the serial-number rows whose DtlKey matches the source row into dtblSerialNo.
		/// They are attached to the save row's DtlKey and item code, and to FromDocDtlKey when that
		/// column exists. The document number is used only to build the label passed to
		/// AddSerialNoTrans.
		/// </summary>
		private string AssginSpecialFields(DataRow saveRow, DataRow sourceRow, DBSetting dbSetting, DataSet ds, long docKey, ProgressSaveTableUpdateDelegate saveProgress, DataTable dtblSerialNo, string docNo)
		{
			string result = "";

			if (ds.Tables.Contains("serialNoTransSubDetail"))
			{
				string docCodeNum = string.Format("Import {0}: {1}", DOCUMENTTYPE, docNo);
				DataRow[] rows = ds.Tables["serialNoTransSubDetail"].Select("DtlKey=" + sourceRow["DtlKey"].ToString());
				// When there are no serial rows for this detail, nothing is added.
				if (rows.Length != 0)
				{
					object fromDocDtlKey = DBNull.Value;
					if (saveRow.Table.Columns.Contains("FromDocDtlKey"))
					{
						fromDocDtlKey = saveRow["FromDocDtlKey"];
					}

					XmlDocConverterHelper.AddSerialNoTrans(rows, dtblSerialNo, docKey, Convert.ToInt64(saveRow["DtlKey"]), saveRow["ItemCode"].ToString(), fromDocDtlKey, saveProgress, docCodeNum, dbSetting);
				}
			}

			return result;
		}

		#endregion
	}
}
