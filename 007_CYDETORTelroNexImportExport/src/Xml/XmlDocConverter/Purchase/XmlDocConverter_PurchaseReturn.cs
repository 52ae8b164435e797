/*
 * Converts purchase return documents between database tables and XML for export and import.
 * WriteXML loads the requested documents through LoadData and writes one element per document,
 * with nested Detail, PackageDetail and SerialNoTransSubDetail elements. While writing, it
 * collects the referenced codes so related master data can be exported too. ParseXML reads
 * incoming XML into the DataSet held in myParseDs and exposed as DS. It builds that DataSet's
 * tables once, through CreateParseTables, and lets several XML inputs accumulate in it. SaveData
 * walks a DataSet with the same table names, turns GUID-based links back into local keys, and
 * adds, edits, cancels or deletes each document, with AssginSpecialFields handling links and
 * serial numbers per detail row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Xml;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Misc;
using System.Windows.Forms;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn;
using CYDETOR.TelroNex.Stock.ItemPackage;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ImportExport.ImportData;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using System.Threading;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Purchase
{
    /// <summary>
    /// Implements IXmlDocumentConverter for the PurchaseReturn document type; one instance holds
    /// the column rules built in the constructor and the parse state that carries over between
    /// ParseXML calls.
    /// </summary>
    public class XmlDocConverter_PurchaseReturn: IXmlDocumentConverter
	{
		/// <summary>
		/// Element name of each document in the XML, and also the table name ParseXML treats as the
		/// master table.
		/// </summary>
		public const string DOCUMENTTYPE = "PurchaseReturn";

		/// <summary>
		/// Key column written as the document element's first attribute; it is also the fallback
		/// lookup column when a row has no GUID, and the primary key used to match detail rows to
		/// their master.
		/// </summary>
		public const string FIRSTATTRIBUTE = "DocNo";

		/// <summary>
		/// DocNo appears in this list and is also passed on its own as FIRSTATTRIBUTE to the writer
		/// and to RemoveExcludeColumn.
		/// </summary>
		private List<string> myMasterExcludeColumn = new List<string>();
		private List<string> myMasterBooleanColumn = new List<string>();
		/// <summary>
		/// Filled by ParseXML from the columns of the parsed master table and handed to UpdateRow
		/// in SaveData together with the master values.
		/// </summary>
		private List<string> myMasterXMLProvidedColumns = new List<string>();

		private List<string> myDetailExcludeColumn = new List<string>();
		private List<string> myDetailBooleanColumn = new List<string>();
		/// <summary>
		/// Converts DtlType between its stored form and its XML form, used both when writing and
		/// when saving detail and package rows.
		/// </summary>
		private List<XmlCustomDataTypeColumnConverter> myDetailCustomColumnConverter = new List<XmlCustomDataTypeColumnConverter>();

		/// <summary>
		/// Serial number rows drop their own keys and document type; on save they are attached to
		/// the target document and detail row instead.
		/// </summary>
		private List<string> mySerialNoTransSubDetailExcludeColumn = new List<string>();
		private List<string> mySerialNoTransSubDetailBooleanColumn = new List<string>();


		/// <summary>
		/// Builds the fixed column rule lists and an empty parse DataSet; the DataSet gets its
		/// tables lazily on the first ParseXML call.
		/// </summary>
		public XmlDocConverter_PurchaseReturn()
		{
			myMasterExcludeColumn.AddRange(new string[] 
            {
                "DocKey", FIRSTATTRIBUTE, "ReferDocKey"
            });
			myMasterBooleanColumn.AddRange(new string[]
            {
                "PostToStock", "PostToGL", "Cancelled", "CanSync", "InclusiveTax", "IsRoundAdj"
            });


			myDetailExcludeColumn.AddRange(new string[]
            {
                "FOCDtlKey", "DocKey", "FromDocDtlKey", "PackageDocKey"
            });
			myDetailBooleanColumn.AddRange(new string[]
            {
                "MainItem", "PrintOut", "AddToSubTotal"
            });
			myDetailCustomColumnConverter.AddRange(new XmlCustomDataTypeColumnConverter[]
            {
				new XmlCustomDataTypeColumnConverter("DtlType", XmlDocConverterHelper.DtlTypeToXML, XmlDocConverterHelper.DtlTypeFromXML),
            }
            );

			mySerialNoTransSubDetailExcludeColumn.AddRange(new string[]
            {
                "TransKey", "DocKey", "DocType"
            });
			mySerialNoTransSubDetailBooleanColumn.AddRange(new string[]
            {
                "Cancelled"
            });


			myParseDs = new DataSet();
			myNewDocCount = 0;
		}


		/// <summary>
		/// Accumulates parsed rows across ParseXML calls until its master table is empty again.
		/// </summary>
		private DataSet myParseDs;

		/// <summary>
		/// Set by WriteXML and ParseXML. LoadData, CreateParseTables and several steps of SaveData
		/// read this field instead of a parameter, so they expect an earlier call to have set it.
		/// </summary>
		private DBSetting myDBSetting;

		/// <summary>
		/// Running count of new documents numbered by ResetNewDocNo; it is reset to zero whenever
		/// ParseXML starts with an empty master table, so numbering continues across inputs parsed
		/// into the same DataSet.
		/// </summary>
		private int myNewDocCount;

		#region IXmlDocumentConverter Members

		public string DocumentType
		{
			get { return DOCUMENTTYPE; }
		}

		public DataSet DS
		{
			get { return myParseDs; }
		}

		public List<string> MasterXMLProvidedColumnList
		{
			get { return myMasterXMLProvidedColumns; }
		}

		/// <summary>
		/// Writes every loaded document in master-row order, then appends the collected code lists
		/// to masterXmlDocInput so the caller can export the referenced records too. Nothing is
		/// written when LoadData yields no master table.
		/// </summary>
		public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
		{
			myDBSetting = dbSetting;
			XmlAction mainXmlAction = xmlAction;
			DataSet ds = LoadData(keys);
			if (!ds.Tables.Contains("master"))
				return;
			DataTable dtbl = ds.Tables["master"];
			DataTable dtblDetail = ds.Tables["detail"];
			DataTable dtblSerialNoTransSubDetail = ds.Tables["serialNoTransSubDetail"];

			// Each list gathers distinct codes; the Contains checks keep one entry per value, and
			// a blank field adds an empty string.
			List<string> accountList = new List<string>();
			List<string> displayTermList = new List<string>();
			List<string> salesAgentList = new List<string>();
			List<string> taxTypeList = new List<string>();
			List<string> currencyList = new List<string>();
			List<string> userList = new List<string>();
			List<string> itemList = new List<string>();
			List<string> locatonList = new List<string>();
			List<string> projectList = new List<string>();
			List<string> departmentList = new List<string>();
			List<string> fontStyleList = new List<string>();
			List<string> packageCodeList = new List<string>();


			foreach (DataRow masterRow in dtbl.Rows)
			{
				// Restored for each row because a cancelled document switches xmlAction to Cancel;
				// without the reset, every later document would be written as cancelled too.
				xmlAction = mainXmlAction;

				if (!userList.Contains(masterRow["LastModifiedUserID"].ToString()))
                    userList.Add(masterRow["LastModifiedUserID"].ToString());
				if (!userList.Contains(masterRow["CreatedUserID"].ToString()))
                    userList.Add(masterRow["CreatedUserID"].ToString());
				if (!accountList.Contains(masterRow["CreditorCode"].ToString()))
                    accountList.Add(masterRow["CreditorCode"].ToString());
                if (!locatonList.Contains(masterRow["PurchaseLocation"].ToString()))
                    locatonList.Add(masterRow["PurchaseLocation"].ToString());

				if (!displayTermList.Contains(masterRow["DisplayTerm"].ToString()))
					displayTermList.Add(masterRow["DisplayTerm"].ToString());
				if (!salesAgentList.Contains(masterRow["PurchaseAgent"].ToString()))
					salesAgentList.Add(masterRow["PurchaseAgent"].ToString());
				if (!taxTypeList.Contains(masterRow["Footer1TaxType"].ToString()))
					taxTypeList.Add(masterRow["Footer1TaxType"].ToString());
				if (!taxTypeList.Contains(masterRow["Footer2TaxType"].ToString()))
					taxTypeList.Add(masterRow["Footer2TaxType"].ToString());
				if (!taxTypeList.Contains(masterRow["Footer3TaxType"].ToString()))
					taxTypeList.Add(masterRow["Footer3TaxType"].ToString());
				if (!currencyList.Contains(masterRow["CurrencyCode"].ToString()))
					currencyList.Add(masterRow["CurrencyCode"].ToString());

				if (Convert.TextToBoolean(masterRow["Cancelled"]))
					xmlAction = XmlAction.Cancel;

				XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, masterRow, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
				if (dtblDetail != null)
				{
					// Details of this document in seq order; the filter embeds DocKey as a number.
					foreach (DataRow detailRow in dtblDetail.Select("DocKey=" + masterRow["DocKey"].ToString(), "seq"))
					{
						// Only top-level rows are written here. A row that has both an item code
						// and a parent key is a package component and is written further down as a
						// PackageDetail nested under its parent.
						if (detailRow["ItemCode"].ToString().Trim().Length == 0 || detailRow["ParentDtlKey"].ToString().Trim().Length == 0)
						{
							bool packageExist = detailRow["PackageDocKey"].ToString().Trim().Length != 0;

							if (!itemList.Contains(detailRow["ItemCode"].ToString()))
								itemList.Add(detailRow["ItemCode"].ToString());
							if (!locatonList.Contains(detailRow["Location"].ToString()))
                                locatonList.Add(detailRow["Location"].ToString());
							if (!departmentList.Contains(detailRow["DeptNo"].ToString()))
								departmentList.Add(detailRow["DeptNo"].ToString());
							if (!projectList.Contains(detailRow["projNo"].ToString()))
								projectList.Add(detailRow["projNo"].ToString());
							if (!taxTypeList.Contains(detailRow["TaxType"].ToString()))
								taxTypeList.Add(detailRow["TaxType"].ToString());
							if (!fontStyleList.Contains(detailRow["fontStyle"].ToString()))
								fontStyleList.Add(detailRow["fontStyle"].ToString());
							if (detailRow["PackageDocKey"].ToString().Trim().Length != 0 && !packageCodeList.Contains(detailRow["PackageDocKey"].ToString()))
								packageCodeList.Add(detailRow["PackageDocKey"].ToString());

							XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "",
                                XmlAction.NoAction, detailRow, myDetailExcludeColumn, myDetailBooleanColumn, myDetailCustomColumnConverter);
							if (packageExist)
							{
								// Components of this package line are selected by ParentDtlKey
								// equal to this row's DtlKey; each carries its own serial number
								// elements inside its PackageDetail element.
								foreach (DataRow packageDetailRow in dtblDetail.Select("ParentDtlKey=" + detailRow["DtlKey"].ToString(), "Seq"))
								{
									XmlDocumentWriter.WriteStartElement(xmlWriter, "PackageDetail", "",
                                        XmlAction.NoAction, packageDetailRow, myDetailExcludeColumn, myDetailBooleanColumn, myDetailCustomColumnConverter);

									if (dtblSerialNoTransSubDetail != null)
									{
										foreach (DataRow serialNoTransSubDetailRow in dtblSerialNoTransSubDetail.Select("DtlKey=" + packageDetailRow["DtlKey"].ToString()))
										{
											XmlDocumentWriter.WriteStartElement(xmlWriter,
												"SerialNoTransSubDetail", "",
                                                XmlAction.NoAction, serialNoTransSubDetailRow, mySerialNoTransSubDetailExcludeColumn, mySerialNoTransSubDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
											XmlDocumentWriter.WriteEndElement(xmlWriter);
										}
									}
									XmlDocumentWriter.WriteEndElement(xmlWriter);
								}
							}

							// Serial numbers of the line itself follow its package components,
							// still inside the Detail element, which closes at the next
							// WriteEndElement.
							if (dtblSerialNoTransSubDetail != null)
							{
								foreach (DataRow serialNoTransSubDetailRow in dtblSerialNoTransSubDetail.Select("DtlKey=" + detailRow["DtlKey"].ToString()))
								{
									XmlDocumentWriter.WriteStartElement(xmlWriter,
										"SerialNoTransSubDetail", "",
                                        XmlAction.NoAction, serialNoTransSubDetailRow, mySerialNoTransSubDetailExcludeColumn, mySerialNoTransSubDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
									XmlDocumentWriter.WriteEndElement(xmlWriter);
								}
							}
							XmlDocumentWriter.WriteEndElement(xmlWriter);
						}
					}
				}
				XmlDocumentWriter.WriteEndElement(xmlWriter);
			}

			// Reference lists go to masterXmlDocInput only after all documents are written;
			// purchase agent codes are listed under SalesAgent, and PackageDocKey values under
			// Package.
			XmlDocumentWriter.AddToMasterXmlDocumentInput(accountList, ref masterXmlDocInput, "Creditor");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(displayTermList, ref masterXmlDocInput, "DisplayTerm");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(salesAgentList, ref masterXmlDocInput, "SalesAgent");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(taxTypeList, ref masterXmlDocInput, "TaxType");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(currencyList, ref masterXmlDocInput, "Currency");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(userList, ref masterXmlDocInput, "Users");

			XmlDocumentWriter.AddToMasterXmlDocumentInput(itemList, ref masterXmlDocInput, "Item");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(locatonList, ref masterXmlDocInput, "Location");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(projectList, ref masterXmlDocInput, "Project");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(departmentList, ref masterXmlDocInput, "Dept");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(fontStyleList, ref masterXmlDocInput, "FontStyle");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(packageCodeList, ref masterXmlDocInput, "Package");
		}

		/// <summary>
		/// Reads one XML input into a temporary DataSet and renumbers its keys and new document
		/// numbers so they do not collide with rows already held. It then merges each recognised
		/// table into myParseDs; other table names are ignored.
		/// </summary>
		public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
		{
			myDBSetting = dbSetting;

			// The parse tables are built on the first call and reused afterwards.
			if (myParseDs.Tables.Count == 0)
				CreateParseTables();

			if (myParseDs.Tables["master"].Rows.Count == 0)
				myNewDocCount = 0;

			DataSet dbSetting2 = new DataSet();
            dbSetting2.ReadXml(reader);

			// Third-party XML gets its keys and sequence numbers rebuilt, starting after the rows
			// already parsed. For example, with 5 detail and 2 package rows held, the count passed
			// is 7.
			if (xmlCreator == XmlCreator.ThirdParty)
				XmlDocConverterHelper.ResetKeyNSeq(dbSetting2, myParseDs.Tables["detail"].Rows.Count + myParseDs.Tables["packageDetail"].Rows.Count);

            List<string> newDocList = null;
			// Returns the updated counter, plus newDocList, which is handed only to the Detail
			// table's ParseXMLTable call.
			myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(dbSetting2, DOCUMENTTYPE, FIRSTATTRIBUTE, myNewDocCount, out newDocList);

			foreach (DataTable dtbl in dbSetting2.Tables)
			{
				switch (dtbl.TableName)
				{
					// Each branch merges only when the matching parse table exists.
					case DOCUMENTTYPE: //master
						XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dtbl);
						if (myParseDs.Tables.Contains("master"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dtbl, new List<string>());
						break;
					case "Detail": //detail
						if (myParseDs.Tables.Contains("detail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], dtbl, newDocList);
						break;
					case "PackageDetail": //package detail
						if (myParseDs.Tables.Contains("packageDetail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["packageDetail"], dtbl, new List<string>());
						break;
					case "SerialNoTransSubDetail": //SQ
						if (myParseDs.Tables.Contains("serialNoTransSubDetail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["serialNoTransSubDetail"], dtbl, new List<string>());
						break;
				}
			}
		}

		/// <summary>
		/// Saves each master row as a purchase return, one at a time; per-document failures are
		/// logged through WriteErrorLog and the loop moves on. Detail rows come from a copy of the
		/// detail table whose full-transfer links are first rewritten from GUIDs to local keys.
		/// </summary>
		public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, CYDETOR.TelroNex.ImportExport.ImportData.ImportCriteria importCriteria)
		{
			// Computed amounts and import-only fields are kept out of UpdateRow so the document
			// object keeps its own values; FromDocType and FromDocDtlKey are set only by
			// AssginSpecialFields.
			List<string> excludeColMaster = new List<string>();
			List<string> excludeColDetail = new List<string>();
			bool showProgressBar = (saveProgress != null);
			string this_msg = "";
			excludeColMaster.AddRange(new string[]
            {
                "ImportAction", "Footer1LocalAmt", "Footer2LocalAmt", "Footer3LocalAmt", "Total", "NetTotal", "LocalNetTotal", "LocalTax",
				"TaxCurrencyTax", "LocalTaxableAmt", "TaxCurrencyTaxableAmt", "LocalExTax"
            });
			excludeColDetail.AddRange(new string[]
            {
                "DtlKey", "SmallestQty", "SmallestUnitPrice", "FromDocType", "FromDocDtlKey", "PackageDocKey", "ParentDtlKey",
				"SubTotalExTax", "LocalTax", "TaxCurrencyTax", "LocalTaxableAmt", "TaxCurrencyTaxableAmt", "LocalSubTotal",
				"Guid", "foreignKey0", "Seq"
            });

			if (!ds.Tables.Contains("master"))
				return;

			DataTable dtblMaster = ds.Tables["master"];
			DataTable dtblFullTransferInv1 = null;

			// The full-transfer pre-pass runs only when a detail table exists.
			// dtblFullTransferInv1 is also the table the save loop reads details from, so the
			// links rewritten here are the ones that get saved.
			if (ds.Tables.Contains("detail"))
			{
				dtblFullTransferInv1 = ds.Tables["detail"].Copy();
				// A copy of the master rows records, in DocKeyFromDB, the key of any PR row
				// already in the database, matched by GUID when given and by DocNo otherwise; it
				// stays null for documents that will be created.
				DataTable dtblMaster1 = dtblMaster.Copy();
				dtblMaster1.Columns.Add("DocKeyFromDB", typeof(string));
				foreach (DataRow drMaster in dtblMaster1.Rows)
				{
					string docNoKeyCol;
					if (dtblMaster.Columns.Contains("GUID") && drMaster["GUID"].ToString().Length > 0)
						docNoKeyCol = "GUID";
					else
						docNoKeyCol = FIRSTATTRIBUTE;
					object editDocKey = dbSetting.ExecuteScalar(string.Format("SELECT DocKey FROM PR WHERE {0}=?", docNoKeyCol), drMaster[docNoKeyCol].ToString());
					if (Convert.ToInt64(editDocKey) > 0)
						drMaster["DocKeyFromDB"] = editDocKey.ToString();
				}

				// Keyed by DocNo so that a detail row's foreignKey0, which holds its document's
				// DocNo, finds its master.
				dtblMaster1.PrimaryKey = new DataColumn[] { dtblMaster1.Columns[FIRSTATTRIBUTE] };

				// Only lists starting with PI are resolved. GetFromDocTableInfo is passed GUID
				// here and DocKey in LoadData, matching the form the list entries are in at each
				// stage.
				DataRow[] drFullTransferFromDocDetailList = dtblFullTransferInv1.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'PI%'");
				DataTable dtblFromDocList = new DataTable();
				if (drFullTransferFromDocDetailList.Length > 0)
					dtblFromDocList = XmlDocConverterHelper.GetFromDocTableInfo("PI", drFullTransferFromDocDetailList, "GUID", myDBSetting);

				foreach (DataRow drDetail in drFullTransferFromDocDetailList)
				{
					// The list entries and FullTransferFromDocNoList run in parallel, so index i
					// gives the document number used in error messages; the bounds check covers a
					// shorter number list.
					string[] curFullTransferFromDocListArray = drDetail["FullTransferFromDocList"].ToString().Split(',');
					string[] curFullTransferFromDocNoArray = drDetail["FullTransferFromDocNoList"].ToString().Split(',');
					int currentFullTransferCount = 0;
					for (int i = 0; i < curFullTransferFromDocListArray.Length; i++)
					{
						// An entry of PI plus a GUID is looked up by the GUID alone.
						DataRow drFromDocListRow = dtblFromDocList.Rows.Find(curFullTransferFromDocListArray[i].Replace("PI", ""));
						if (drFromDocListRow != null)
						{
							bool isNewDocument = dtblMaster1.Rows.Find(drDetail["foreignKey0"])["DocKeyFromDB"] == DBNull.Value;
							// A source not yet transferred is linked by swapping its GUID for the
							// local DocKey, for example PI plus that GUID becomes PI15.
							if (Convert.ToBoolean(drFromDocListRow["IsTransfer"]) == false)
							{
							curFullTransferFromDocListArray[i] = curFullTransferFromDocListArray[i].Replace(drFromDocListRow["GUID"].ToString(), drFromDocListRow["DocKey"].ToString());
								currentFullTransferCount++;
							}
							else if (!isNewDocument && dtblMaster1.Rows.Find(drDetail["foreignKey0"])["DocKeyFromDB"].ToString() == drFromDocListRow["ToDocKey"].ToString())
							{
								curFullTransferFromDocListArray[i] = curFullTransferFromDocListArray[i].Replace(drFromDocListRow["GUID"].ToString(), drFromDocListRow["DocKey"].ToString());
								currentFullTransferCount++;
							}
							else
							{
								// Any other transferred source, and below any source that is not
								// found, is logged and its entry emptied so it drops out of the
								// joined list.
								WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfPR_PITransfered, drDetail["foreignKey0"].ToString(), (i < curFullTransferFromDocNoArray.Length ? curFullTransferFromDocNoArray[i] : "")));
							curFullTransferFromDocListArray[i] = "";
						}
						}
						else
						{
							WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfPR_PICancelled, drDetail["foreignKey0"].ToString(), (i < curFullTransferFromDocNoArray.Length ? curFullTransferFromDocNoArray[i] : "")));
							curFullTransferFromDocListArray[i] = "";
						}
					}
					// Emptied entries leave extra commas, and one leading and one trailing comma
					// are stripped. For example, PI15 followed by an emptied entry joins to a
					// string ending in a comma and becomes PI15.
					string assignedFullTransferFromDocList1 = StringHelper.IListToCommaString(curFullTransferFromDocListArray).Trim();
					if (assignedFullTransferFromDocList1.EndsWith(","))
						assignedFullTransferFromDocList1 = assignedFullTransferFromDocList1.Substring(0, assignedFullTransferFromDocList1.Length - 1);
					if (assignedFullTransferFromDocList1.StartsWith(","))
						assignedFullTransferFromDocList1 = assignedFullTransferFromDocList1.Substring(1, assignedFullTransferFromDocList1.Length - 1);
					// With no link left, all transfer fields are cleared. With some links lost,
					// the single-source fields are cleared but the remaining list is kept. With
					// all links resolved, only the rewritten list is stored.
					if (assignedFullTransferFromDocList1.Trim() == "")
					{
						drDetail["FromDocType"] = DBNull.Value;
						drDetail["FromDocNo"] = DBNull.Value;
						drDetail["FromDocDtlGUID"] = DBNull.Value;
						drDetail["FullTransferOption"] = DBNull.Value;
						drDetail["FullTransferFromDocList"] = DBNull.Value;
					}
					else if (currentFullTransferCount < curFullTransferFromDocListArray.Length)
					{
						drDetail["FromDocType"] = DBNull.Value;
						drDetail["FromDocNo"] = DBNull.Value;
						drDetail["FromDocDtlGUID"] = DBNull.Value;
						drDetail["FullTransferFromDocList"] = assignedFullTransferFromDocList1;
					}
					else
						drDetail["FullTransferFromDocList"] = assignedFullTransferFromDocList1;
				}
			}

			CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn.PurchaseReturnCommand firCommand;
			CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn.PurchaseReturn fuPurchaseReturn;
			// The command objects are created once and reused for every master row.
			CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceCommand packageCommand = ItemPackageMaintainanceCommand.Create(dbSetting);
			ItemPackageMaintainance package;
			firCommand = PurchaseReturnCommand.Create(dbSetting);
			foreach (DataRow masterRow in dtblMaster.Rows)
			{
				this_msg = "";
				try
				{
                    if (showProgressBar)
						saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 1);

                    // The existing document is matched as in the pre-pass, by GUID when present
                    // and by DocNo otherwise; any non-empty result counts as existing.
                    string editDocFKeyCol;
					if (dtblMaster.Columns.Contains("GUID") && masterRow["GUID"].ToString().Length > 0)
						editDocFKeyCol = "GUID";
					else
						editDocFKeyCol = FIRSTATTRIBUTE;
					object editDocKey = dbSetting.ExecuteScalar(string.Format("SELECT DocKey FROM PR WHERE {0}=?", editDocFKeyCol), masterRow[editDocFKeyCol].ToString());
					
					int DocExist = 0;
					if (editDocKey != null && editDocKey.ToString().Length > 0)
						DocExist = 1;

					// ValidateImportAction checks the import action against DocExist. A non-empty
					// result skips the row, and the message is logged unless it equals Reference,
					// compared without case.
					this_msg = XmlDocumentSaveData.ValidateImportAction(DocExist, masterRow["ImportAction"].ToString());
					if (this_msg != "")
					{
                        if (showProgressBar)
							saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 3);

						if (string.Compare(this_msg, XmlAction.Reference.ToString(), true) != 0)
							WriteErrorLog(string.Format(this_msg, FIRSTATTRIBUTE, masterRow[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));
						continue;
					}

					// Defaults to the logged-in user and is replaced by the row's own
					// LastModifiedUserID when it has one.
					string lastModifiedUserID = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
					if (masterRow["LastModifiedUserID"] != DBNull.Value)
						lastModifiedUserID = masterRow["LastModifiedUserID"].ToString();

					// For an existing document, Delete removes it and moves on. With
					// DoNotUpdateSameDoc set, only a Cancel or UnCancel flag change is saved and
					// any other action leaves the document untouched. Otherwise the flag is set
					// and the full update below follows.
					if (Convert.ToInt32(DocExist) > 0)
					{
						fuPurchaseReturn = firCommand.Edit(Convert.ToInt64(editDocKey));
						if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
						{
                            if (showProgressBar)
								saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 3);

							firCommand.Delete(fuPurchaseReturn.DocKey);
							continue;
						}

						if (importCriteria.DoNotUpdateSameDoc)
						{
							if (showProgressBar)
								saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 3);

							fuPurchaseReturn.DisableCheckInactiveItem();
							if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
							{
								fuPurchaseReturn.MasterRow["Cancelled"] = Convert.BooleanToText(true);
								fuPurchaseReturn.Save(lastModifiedUserID);
							}
							else if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
							{
								fuPurchaseReturn.MasterRow["Cancelled"] = Convert.BooleanToText(false);
								fuPurchaseReturn.Save(lastModifiedUserID);
							}
							continue;
						}
						else
						{
							if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
								fuPurchaseReturn.MasterRow["Cancelled"] = Convert.BooleanToText(true);
							else if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
								fuPurchaseReturn.MasterRow["Cancelled"] = Convert.BooleanToText(false);
						}
					}
					else
					{
						// Delete, Cancel and UnCancel need an existing document, so for a new one
						// they are logged as not found and skipped.
						if ((string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                            || (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            || (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0))
						{
							WriteErrorLog(string.Format(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, masterRow["ImportAction"].ToString(), DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString())));
							continue;
						}

						fuPurchaseReturn = firCommand.AddNew();
					}

                    // Master values are copied onto the loaded or new document, skipping
                    // excludeColMaster and treating myMasterBooleanColumn as booleans.
                    XmlDocumentSaveData.UpdateRow(fuPurchaseReturn.MasterRow, masterRow, excludeColMaster, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);

					// A temporary Found column and a GUID primary key on each child table let
					// incoming rows be matched to existing ones by GUID. Rows still not marked
					// Found afterwards are deleted, so the saved document holds only rows present
					// in the import.
					DataTable dtblNewDocDetail = fuPurchaseReturn.DataTableDetail;
					dtblNewDocDetail.Columns.Add(new DataColumn("Found", typeof(bool)));
					dtblNewDocDetail.PrimaryKey = new DataColumn[] { dtblNewDocDetail.Columns["GUID"] };

					DataTable dtblNewDocPackageDetail = fuPurchaseReturn.DataTablePackageDetail;
					dtblNewDocPackageDetail.Columns.Add(new DataColumn("Found", typeof(bool)));
					dtblNewDocPackageDetail.PrimaryKey = new DataColumn[] { dtblNewDocPackageDetail.Columns["GUID"] };

					fuPurchaseReturn.DataTableSerialNo.Columns.Add(new DataColumn("Found", typeof(bool)));
					fuPurchaseReturn.DataTableSerialNo.PrimaryKey = new DataColumn[] { fuPurchaseReturn.DataTableSerialNo.Columns["GUID"] };

					List<object> sqlPara;
					string createdLastModifiedUpdateSQL;
					if (dtblFullTransferInv1 != null)
					{
						// Details are picked by foreignKey0 equal to the document's DocNo, which
						// at this point is the value copied from the import row; the DocNo passes
						// through ToSingleQuoteString before it goes inside the quoted filter.
						foreach (DataRow drDetail in dtblFullTransferInv1.Select("foreignKey0='" + StringHelper.ToSingleQuoteString(fuPurchaseReturn.DocNo) + "'", "Seq"))
						{
                            if (showProgressBar)
								saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 1);

							// A matching GUID reuses the existing line; otherwise a new line is
							// added, taking the imported Guid or a fresh one.
							DataRow addDetailRow = dtblNewDocDetail.Rows.Find(drDetail["GUID"]);
							bool packageExist = (drDetail["PackageCode"].ToString().Trim().Length != 0);
							if (addDetailRow == null)
							{
								addDetailRow = fuPurchaseReturn.AddDetail().DetailRow;
								if (drDetail["Guid"] != null && drDetail["Guid"] != DBNull.Value)
									addDetailRow["Guid"] = new Guid(drDetail["Guid"].ToString());
								else
									addDetailRow["Guid"] = Guid.NewGuid();
							}

							// DtlKey is excluded from the copy, so addDetailRow keeps its own key,
							// while drDetail's DtlKey remains the import-side key used to find its
							// package components and serial numbers.
							addDetailRow["Found"] = true;
                            XmlDocumentSaveData.UpdateRow(addDetailRow, drDetail, excludeColDetail, myDetailBooleanColumn, myDetailCustomColumnConverter, null);

							// Resolves the line link and serial numbers; a failure here is only
							// logged, and the document is still saved.
							this_msg = AssginSpecialFields(addDetailRow, drDetail, dbSetting, ds, fuPurchaseReturn.DocKey, saveProgress, fuPurchaseReturn.DataTableSerialNo, fuPurchaseReturn.DocNo);
							if (this_msg != "")
								WriteErrorLog(this_msg);

							if (packageExist)
							{
								// Package components use the detail exclusions minus SmallestQty,
								// so their SmallestQty is taken from the import.
								List<string> excludesColDetailPackage = new List<string>();
								excludeColDetail.ForEach(colName =>
                                {
                                    if (colName != "SmallestQty")
                                        excludesColDetailPackage.Add(colName);
                                }
                                );

								package = packageCommand.View(drDetail["PackageCode"].ToString());
								// An unknown package code is logged and its components are
								// skipped, while the line itself stays.
								if (package == null)
									WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailFindPackage, drDetail["PackageCode"].ToString(), fuPurchaseReturn.DocNo));
								else
								{
									addDetailRow["PackageDocKey"] = package.DocKey;
									// Components are attached to the saved line's own DtlKey, but
									// they are found in the packageDetail table by the import-side
									// ParentDtlKey.
									long detailKey = Convert.ToInt64(addDetailRow["DtlKey"]);

									foreach (DataRow drPackageDetail in ds.Tables["packageDetail"].Select("ParentDtlKey=" + drDetail["DtlKey"].ToString(), "Seq"))
									{
                                        if (showProgressBar)
											saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 1);

										DataRow addDetailPackRow = dtblNewDocPackageDetail.Rows.Find(drPackageDetail["GUID"]);
										if (addDetailPackRow == null)
										{
											addDetailPackRow = fuPurchaseReturn.AddPackageDetail(detailKey).DataRow;
											if (drPackageDetail["Guid"] != null && drPackageDetail["Guid"] != DBNull.Value)
												addDetailPackRow["Guid"] = new Guid(drPackageDetail["Guid"].ToString());
											else
												addDetailPackRow["Guid"] = Guid.NewGuid();
										}

										addDetailPackRow["Found"] = true;
                                        XmlDocumentSaveData.UpdateRow(addDetailPackRow, drPackageDetail, excludesColDetailPackage, myDetailBooleanColumn, myDetailCustomColumnConverter, null);

										this_msg = AssginSpecialFields(addDetailPackRow, drPackageDetail, dbSetting, ds, fuPurchaseReturn.DocKey, saveProgress, fuPurchaseReturn.DataTableSerialNo, fuPurchaseReturn.DocNo);
										if (this_msg != "")
											WriteErrorLog(this_msg);
									}
								}
							}
						}
					}

					// Lines, components and serial rows not marked Found are deleted. The Found
					// columns are then removed so the tables are back to their own columns before
					// Save.
					foreach (DataRow addDetailRow in dtblNewDocDetail.Select("Found=false OR Found IS NULL"))
						addDetailRow.Delete();

					foreach (DataRow addDetailRow in dtblNewDocPackageDetail.Select("Found=false OR Found IS NULL"))
						addDetailRow.Delete();

					foreach (DataRow addDetailRow in fuPurchaseReturn.DataTableSerialNo.Select("Found=false OR Found IS NULL"))
						addDetailRow.Delete();

					dtblNewDocDetail.Columns.Remove("Found");
					dtblNewDocPackageDetail.Columns.Remove("Found");
					fuPurchaseReturn.DataTableSerialNo.Columns.Remove("Found");

					// Totals are recalculated only for edited documents.
					if (Convert.ToInt32(DocExist) > 0)
						fuPurchaseReturn.CalcNetTotal();

					// A DocNo starting with <<New is reduced to exactly <<New>> before saving; it
					// had to keep its imported form until here because it was the value matched
					// against foreignKey0.
					if (fuPurchaseReturn.DocNo.ToString().StartsWith("<<New"))
						fuPurchaseReturn.DocNo = "<<New>>";

					fuPurchaseReturn.DisableCheckInactiveItem();
					fuPurchaseReturn.Save(lastModifiedUserID);

					// After saving, except for a Cancel action, each line with a full-transfer
					// option and a non-empty list updates its source documents. Option values
					// above 1 link at line level through DtlKey; other values pass DBNull as the
					// line key.
					if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) != 0)
					{
						foreach (DataRow detailRow in fuPurchaseReturn.DataTableDetail.Rows)
						{
							if (detailRow["FullTransferOption"] != DBNull.Value
								&& detailRow["FullTransferFromDocList"].ToString().Trim() != "")
							{
								string fromDocType = "";
								// fromDocType stays empty unless the list contains PI.
								if (detailRow["FullTransferFromDocList"].ToString().Contains("PI"))
									fromDocType = "PI";

								string toDocType = "PR";
								long toDocKey = fuPurchaseReturn.DocKey;
								object toDtlKey = DBNull.Value;
								if (Convert.ToInt32(detailRow["FullTransferOption"]) > 1)
									toDtlKey = Convert.ToInt64(detailRow["DtlKey"]);

								XmlDocConverterHelper.UpdateFromDocTable(fromDocType, detailRow, myDBSetting, toDocType, toDocKey, toDtlKey);
							}
						}
					}

					// Created and last-modified fields from the import are written straight to PR
					// after Save; the saved document's DocNo is appended last to fill the WHERE
					// parameter.
					XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(masterRow, out sqlPara, out createdLastModifiedUpdateSQL);
					if (createdLastModifiedUpdateSQL != "")
					{
						sqlPara.Add(fuPurchaseReturn.DocNo.ToString());
						dbSetting.ExecuteNonQuery("Update PR SET " + createdLastModifiedUpdateSQL + " WHERE DocNo=?", sqlPara.ToArray());
					}

                    // Optional pause between documents, in the milliseconds Thread.Sleep takes.
                    if (importCriteria.SleepTime > 0)
                    {
                        Thread.Sleep(importCriteria.SleepTime);
                    }
				}
				catch (AppException ex)
				{
					// Only AppException is caught: it is logged with the document number, plus the
					// stack trace when ShowStackTrack is set, and the loop moves to the next
					// document. Other exceptions leave SaveData.
					string stackTrack = "";
					if (importCriteria.ShowStackTrack)
						stackTrack = Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);
					WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE, 
						masterRow[FIRSTATTRIBUTE].ToString(), ex.Message, stackTrack));
					continue;
				}
			}
		}

		/// <summary>
		/// Builds empty parse tables with the live PR, PRDTL and SerialNoTrans schemas by selecting
		/// zero rows, then renames them to the names used everywhere else here.
		/// </summary>
		private void CreateParseTables()
		{
			myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM PR", false));
			myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM PRDTL", false));
			myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM SerialNoTrans", false));
			myParseDs.Tables[0].TableName = "master";
			myParseDs.Tables[1].TableName = "detail";
			// These extra detail columns match the ones LoadData adds on export, so imported
			// Detail elements can carry them.
			myParseDs.Tables["detail"].Columns.Add("PackageCode");
			myParseDs.Tables["detail"].Columns.Add("FromDocDtlGUID");
			myParseDs.Tables["detail"].Columns.Add("FullTransferFromDocNoList");
			myParseDs.Tables[2].TableName = "serialNoTransSubDetail";

            // Excluded columns are removed so the parsed tables hold only what the XML carries.
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");
            XmlDocumentParser.RemoveExcludeColumn(mySerialNoTransSubDetailExcludeColumn, myParseDs.Tables["serialNoTransSubDetail"], "");

			// packageDetail copies the detail schema after these changes but before foreignKey0 is
			// added, so only detail rows carry foreignKey0, which SaveData reads as the owning
			// document's DocNo.
			DataTable dtblPackageDetail = myParseDs.Tables["detail"].Copy();
			dtblPackageDetail.TableName = "packageDetail";
			myParseDs.Tables.Add(dtblPackageDetail);

			myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
		}

		/// <summary>
		/// Fetches the master, detail and serial number rows of the given DocKeys and rewrites
		/// local keys in the detail links as GUIDs, so the exported XML does not depend on this
		/// database's keys.
		/// </summary>
		private DataSet LoadData(params string[] keys)
		{
			DataSet ds = new DataSet();

			string keysStr = "";
			// All keys travel as one comma string bound to the List(?) parameter of each query.
			keysStr = StringHelper.IListToCommaString(keys);

			string sqlMaster = "SELECT * FROM PR WHERE DocKey IN (SELECT * FROM List(?))";
			// The detail query adds PackageCode from Package and, for lines linked to PI, the GUID
			// of the PIDTL source line as FromDocDtlGUID; for other lines that column is null.
			string sqlDetail = "SELECT d.*, p.PackageCode, FromDocDtlGUID = CASE WHEN d.FromDocType = 'PI' THEN (SELECT q.GUID FROM PIDTL q WHERE q.DtlKey=d.FromDocDtlKey) END FROM PRDTL d LEFT OUTER JOIN Package p ON p.DocKey=d.PackageDocKey WHERE d.DocKey IN (SELECT * FROM List(?))";
			string sqlSQ = "SELECT * FROM SerialNoTrans WHERE DocKey IN(SELECT * FROM List(?))";

			DataTable dtblMaster = myDBSetting.GetDataTable(sqlMaster, false, keysStr);
			DataTable dtblDetail = myDBSetting.GetDataTable(sqlDetail, false, keysStr);
			DataTable dtblSQ = myDBSetting.GetDataTable(sqlSQ, false, keysStr);
			dtblMaster.TableName = "master";
			dtblDetail.TableName = "detail";
			dtblSQ.TableName = "serialNoTransSubDetail";

			dtblDetail.Columns.Add("FullTransferFromDocNoList");
			DataRow[] drFullTransferFromDocDetailList = dtblDetail.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'PI%'");
			DataTable dtblFromDocList = new DataTable();
			if (drFullTransferFromDocDetailList.Length > 0)
				dtblFromDocList = XmlDocConverterHelper.GetFromDocTableInfo("PI", drFullTransferFromDocDetailList, "DocKey", myDBSetting);

			// In each PI entry the DocKey is replaced by the source GUID, so PI15 becomes PI plus
			// that GUID. FullTransferFromDocNoList gets the source DocNo at the same position, or
			// an empty string when the source is not found, keeping both lists aligned for
			// SaveData.
			foreach (DataRow drDetail in drFullTransferFromDocDetailList)
			{
				List<string> fullTransferFromDocNoList = new List<string>();
				string[] curFullTransferFromDocListArray = drDetail["FullTransferFromDocList"].ToString().Split(',');
				for (int i = 0; i < curFullTransferFromDocListArray.Length; i++)
				{
					DataRow drFromDocListRow = dtblFromDocList.Rows.Find(curFullTransferFromDocListArray[i].Replace("PI", ""));
					if (drFromDocListRow != null)
					{
						curFullTransferFromDocListArray[i] = curFullTransferFromDocListArray[i].Replace(drFromDocListRow["DocKey"].ToString(), drFromDocListRow["GUID"].ToString());
						fullTransferFromDocNoList.Add(drFromDocListRow[FIRSTATTRIBUTE].ToString());
					}
					else
						fullTransferFromDocNoList.Add("");
				}
				drDetail["FullTransferFromDocList"] = StringHelper.IListToCommaString(curFullTransferFromDocListArray);
				drDetail["FullTransferFromDocNoList"] = StringHelper.IListToCommaString(fullTransferFromDocNoList.ToArray());
			}
			
			if (dtblMaster != null)
				ds.Tables.Add(dtblMaster);

			if (dtblDetail != null)
				ds.Tables.Add(dtblDetail);

			if (dtblSQ != null)
				ds.Tables.Add(dtblSQ);

			return ds;
		}



		/// <summary>
		/// Sets the fields UpdateRow skips on a saved detail or package row: first the PI line link
		/// and FromDocType, then the serial numbers. Returns an empty string on success, or a
		/// localized message when the linked PI line is not found.
		/// </summary>
		private string AssginSpecialFields(DataRow saveRow, DataRow sourceRow, DBSetting dbSetting, DataSet ds, long docKey, ProgressSaveTableUpdateDelegate saveProgress, DataTable dtblSerialNo, string docNo)
		{
			string resultMsg = "";

			// The link is resolved only when the import row names PI and carries a source line
			// GUID; that GUID is looked up in PIDtl to get the local DtlKey.
			if (sourceRow["FromDocDtlGUID"] != DBNull.Value && sourceRow["FromDocType"] != DBNull.Value && sourceRow["FromDocType"].ToString() == "PI")
			{
				object objFromDocDtlKey = dbSetting.ExecuteScalar("SELECT DtlKey FROM PIDtl WHERE GUID=?", sourceRow["FromDocDtlGUID"].ToString());
				if (objFromDocDtlKey != null)
				{
					saveRow["FromDocDtlKey"] = Convert.ToInt64(objFromDocDtlKey);
					saveRow["FromDocType"] = sourceRow["FromDocType"].ToString();
				}
				else
					resultMsg = Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfPR_PINotFound, docNo, saveRow["ItemCode"].ToString(), sourceRow["FromDocNo"].ToString());
			}
			// FromDocType is kept when a full-transfer option is set; without one, it is cleared
			// whenever no source line key has been set on the row.
			if (Convert.ToDBInt16(sourceRow["FullTransferOption"]) > 0 && sourceRow["FromDocType"] != DBNull.Value)
				saveRow["FromDocType"] = sourceRow["FromDocType"].ToString();
			else if (Convert.ToDBInt16(sourceRow["FullTransferOption"]) <= 0 && saveRow["FromDocDtlKey"] == DBNull.Value)
				saveRow["FromDocType"] = DBNull.Value;

			// Serial rows are found by the import-side DtlKey and added under the saved document's
			// DocKey and the saved row's DtlKey and item code.
			if (ds.Tables.Contains("serialNoTransSubDetail"))
			{
				string progressMsg = string.Format("Import {0}: {1}", DOCUMENTTYPE, docNo);
				DataRow[] sourceSQRows = ds.Tables["serialNoTransSubDetail"].Select("DtlKey=" + sourceRow["DtlKey"].ToString());
				if (sourceSQRows.Length > 0)
					XmlDocConverterHelper.AddSerialNoTrans(sourceSQRows, dtblSerialNo, docKey, Convert.ToInt64(saveRow["DtlKey"]), saveRow["ItemCode"].ToString(), saveRow["FromDocDtlKey"],
						saveProgress, progressMsg, dbSetting);
			}

			return resultMsg;
		}

		#endregion
	}
}
