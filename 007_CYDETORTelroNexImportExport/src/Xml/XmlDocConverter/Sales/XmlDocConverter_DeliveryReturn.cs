/*
 * Converts delivery returns between the database and XML in both directions. WriteXML loads the
 * chosen documents through LoadData and writes each one as a DeliveryReturn element with nested
 * Detail, PackageDetail and SerialNoTransSubDetail elements. It also adds every code the documents
 * refer to into the caller's master input list. ParseXML reads one XML fragment per call into
 * myParseDs; CreateParseTables builds that data set's empty tables on the first call, and the rows
 * keep accumulating across calls. SaveData takes such a data set, turns delivery order links back
 * into database keys, and then adds, edits, cancels or deletes each document, matching its detail,
 * package and serial number rows by GUID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.ImportExport.ImportData;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.ItemPackage;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Sales
{
	/// <summary>
	/// Parse state lives on the instance: the tables, the new document count and the provided
	/// column list all carry over from one ParseXML call to the next, so one import must use the
	/// same instance throughout.
	/// </summary>
	public class XmlDocConverter_DeliveryReturn : IXmlDocumentConverter
	{
		/// <summary>
		/// Created empty in the constructor. It gets its tables on the first ParseXML call and then
		/// collects the rows of every later call.
		/// </summary>
		private DataSet myParseDs;
		/// <summary>
		/// Assigned at the start of WriteXML and ParseXML. LoadData, CreateParseTables and several
		/// steps in SaveData read it.
		/// </summary>
		private DBSetting myDBSetting;

		/// <summary>
		/// DocNo is listed here because it goes to WriteStartElement separately as FIRSTATTRIBUTE.
		/// The same list is removed from the parse master table.
		/// </summary>
		private List<string> myMasterExcludeColumn = new List<string>();
		private List<string> myMasterBooleanColumn = new List<string>();
		/// <summary>
		/// Filled by ParseXML with the master column names present in the XML. SaveData passes it
		/// to UpdateRow.
		/// </summary>
		private List<string> myMasterXMLProvidedColumns = new List<string>();
		private List<string> myDetailExcludeColumn = new List<string>();
		private List<string> myDetailBooleanColumn = new List<string>();
		/// <summary>
		/// DtlType goes through helper delegates in both directions, for writing and for saving.
		/// </summary>
		private List<XmlCustomDataTypeColumnConverter> myDetailCustomColumnConverter = new List<XmlCustomDataTypeColumnConverter>(); 
		private List<string> mySerialNoTransSubDetailExcludeColumn = new List<string>();
		private List<string> mySerialNoTransSubDetailBooleanColumn = new List<string>();
		/// <summary>
		/// Holds the value returned by ResetNewDocNo and is passed into the next ParseXML call. It
		/// goes back to zero whenever the master parse table is empty.
		/// </summary>
		private int myNewDocCount;

		public const string DOCUMENTTYPE = "DeliveryReturn";
		public const string FIRSTATTRIBUTE = "DocNo";

		public string DocumentType { get { return DOCUMENTTYPE; } }

		public DataSet DS { get { return myParseDs; } }

		public List<string> MasterXMLProvidedColumnList { get { return myMasterXMLProvidedColumns; } }

		public XmlDocConverter_DeliveryReturn()
		{
			// master exclude column
            myMasterExcludeColumn.AddRange(new string[] { "DocKey", FIRSTATTRIBUTE });
			// master boolen column
            myMasterBooleanColumn.AddRange(new string[] { "PostToStock", "Cancelled", "CanSync", "InclusiveTax" });
			// Details exclude
			myDetailExcludeColumn.AddRange(new string[] { "FOCDtlKey", "DocKey", "PackageDocKey", "FromDocDtlKey" });
			// Details Boolean
			myDetailBooleanColumn.AddRange(new string[] { "MainItem", "PrintOut", "AddToSubTotal" });
			// Details Custom Column Converter
			myDetailCustomColumnConverter.AddRange(new XmlCustomDataTypeColumnConverter[] { 
				new XmlCustomDataTypeColumnConverter("DtlType", new ToXMLDataTypeDelegate(XmlDocConverterHelper.DtlTypeToXML), new FromXMLDataTypeDelegate(XmlDocConverterHelper.DtlTypeFromXML)) });
			// Serial No exclude column
			mySerialNoTransSubDetailExcludeColumn.AddRange(new string[] { "TransKey", "DocKey", "DocType" });
			// Serial No Boolean
			mySerialNoTransSubDetailBooleanColumn.AddRange(new string[] { "Cancelled" });

			// create a new dataset for parsing the data from xml
			myParseDs = new DataSet();
			myNewDocCount = 0;
		}

		/// <summary>
		/// keys are DR DocKey values. xmlAction applies to every written document except cancelled
		/// ones, which are written with Cancel.
		/// </summary>
		public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction
			, params string[] keys)
		{
			myDBSetting = dbSetting;
			// Each master row starts again from the caller's action. Without this, the first
			// cancelled document would turn every later document into Cancel.
			XmlAction originalXmlAction = xmlAction;
			DataSet dsExport = LoadData(keys);
			if (!dsExport.Tables.Contains("master"))
				return;

			DataTable dtblMaster = dsExport.Tables["master"];
			DataTable dtblDetail = dsExport.Tables["detail"];
			DataTable dtblSerialNoTransSubDetail = dsExport.Tables["serialNoTransSubDetail"];

			// Each list collects distinct values across all documents, blank strings included.
			// After the loop each list is added to masterXmlDocInput under its record type name.
			List<string> lstCustomerCode = new List<string>();
			List<string> lstDescription = new List<string>();
			List<string> lstSalesAgent = new List<string>();
			List<string> lstTaxType = new List<string>();
			List<string> lstCurrency = new List<string>();
			List<string> lstUser = new List<string>();
			List<string> lstItemCode = new List<string>();
			List<string> lstLocation = new List<string>();
			List<string> lstProject = new List<string>();
			List<string> lstDept = new List<string>();
			List<string> lstFontStyle = new List<string>();
			List<string> lstPackageCode = new List<string>();
			foreach (DataRow dr in dtblMaster.Rows)
			{
				xmlAction = originalXmlAction;
				if (!lstUser.Contains(dr["LastModifiedUserID"].ToString()))
					lstUser.Add(dr["LastModifiedUserID"].ToString());
				if (!lstUser.Contains(dr["CreatedUserID"].ToString()))
					lstUser.Add(dr["CreatedUserID"].ToString());
				if (!lstCustomerCode.Contains(dr["DebtorCode"].ToString()))
					lstCustomerCode.Add(dr["DebtorCode"].ToString());
				if (!lstLocation.Contains(dr["SalesLocation"].ToString()))
					lstLocation.Add(dr["SalesLocation"].ToString());
				if (!lstDescription.Contains(dr["DisplayTerm"].ToString()))
					lstDescription.Add(dr["DisplayTerm"].ToString());
				if (!lstSalesAgent.Contains(dr["SalesAgent"].ToString()))
					lstSalesAgent.Add(dr["SalesAgent"].ToString());
				if (!lstTaxType.Contains(dr["Footer1TaxType"].ToString()))
					lstTaxType.Add(dr["Footer1TaxType"].ToString());
				if (!lstTaxType.Contains(dr["Footer2TaxType"].ToString()))
					lstTaxType.Add(dr["Footer2TaxType"].ToString());
				if (!lstTaxType.Contains(dr["Footer3TaxType"].ToString()))
					lstTaxType.Add(dr["Footer3TaxType"].ToString());
				if (!lstCurrency.Contains(dr["CurrencyCode"].ToString()))
					lstCurrency.Add(dr["CurrencyCode"].ToString());
				if (Convert.TextToBoolean(dr["Cancelled"]))
					xmlAction = XmlAction.Cancel;
				XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, dr, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
				if (dtblDetail != null)
				{
					// DocKey is numeric, so it is concatenated into the filter without quotes. The
					// matching rows come back in seq order.
					DataRow[] drs = dtblDetail.Select("DocKey=" + dr["DocKey"].ToString(), "seq");
					foreach (DataRow drDtl in drs)
					{
                        // A row that has both an ItemCode and a ParentDtlKey is skipped here. Such
                        // rows are written only as PackageDetail children of their parent line
                        // further down.
                        if (drDtl["ItemCode"].ToString().Trim().Length == 0 || drDtl["ParentDtlKey"].ToString().Trim().Length == 0)
                        {
                            bool hasPackage = drDtl["PackageDocKey"].ToString().Trim().Length != 0;

                            if (!lstItemCode.Contains(drDtl["ItemCode"].ToString()))
                                lstItemCode.Add(drDtl["ItemCode"].ToString());
                            if (!lstLocation.Contains(drDtl["Location"].ToString()))
                                lstLocation.Add(drDtl["Location"].ToString());
                            if (!lstDept.Contains(drDtl["DeptNo"].ToString()))
                                lstDept.Add(drDtl["DeptNo"].ToString());
                            if (!lstProject.Contains(drDtl["projNo"].ToString()))
                                lstProject.Add(drDtl["projNo"].ToString());
                            if (!lstTaxType.Contains(drDtl["TaxType"].ToString()))
                                lstTaxType.Add(drDtl["TaxType"].ToString());
                            if (!lstFontStyle.Contains(drDtl["fontStyle"].ToString()))
                                lstFontStyle.Add(drDtl["fontStyle"].ToString());

                            // Package keys are collected only when present, so unlike the other
                            // lists this one never holds a blank entry.
                            if (drDtl["PackageDocKey"].ToString().Trim().Length != 0)
                                if (!lstPackageCode.Contains(drDtl["PackageDocKey"].ToString()))
                                    lstPackageCode.Add(drDtl["PackageDocKey"].ToString());

                            XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction, drDtl, myDetailExcludeColumn, myDetailBooleanColumn, myDetailCustomColumnConverter);
                            if (hasPackage)
                            {
                                // The children are the rows whose ParentDtlKey equals this line's
                                // DtlKey. Each child is written with its own serial numbers nested
                                // inside it.
                                foreach (DataRow drPackageDtl in dtblDetail.Select("ParentDtlKey=" + drDtl["DtlKey"].ToString(), "Seq"))
                                {
                                    XmlDocumentWriter.WriteStartElement(xmlWriter, "PackageDetail", "", XmlAction.NoAction, drPackageDtl, myDetailExcludeColumn, myDetailBooleanColumn, myDetailCustomColumnConverter);
                                    if (dtblSerialNoTransSubDetail != null)
                                    {
                                        foreach (DataRow drSerialNo in dtblSerialNoTransSubDetail.Select("DtlKey=" + drPackageDtl["DtlKey"].ToString()))
                                        {
                                            XmlDocumentWriter.WriteStartElement(xmlWriter, "SerialNoTransSubDetail", "", XmlAction.NoAction, drSerialNo, mySerialNoTransSubDetailExcludeColumn, mySerialNoTransSubDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                                            XmlDocumentWriter.WriteEndElement(xmlWriter);
                                        }
                                    }
                                    XmlDocumentWriter.WriteEndElement(xmlWriter);
                                }
                            }
                            // The line's own serial numbers come after its package children, still
                            // inside the Detail element closed just below.
                            if (dtblSerialNoTransSubDetail != null)
                            {
                                foreach (DataRow drSerialNo in dtblSerialNoTransSubDetail.Select("DtlKey=" + drDtl["DtlKey"].ToString()))
                                {
                                    XmlDocumentWriter.WriteStartElement(xmlWriter, "SerialNoTransSubDetail", "", XmlAction.NoAction, drSerialNo, mySerialNoTransSubDetailExcludeColumn, mySerialNoTransSubDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                                    XmlDocumentWriter.WriteEndElement(xmlWriter);
                                }
                            }
                            XmlDocumentWriter.WriteEndElement(xmlWriter);
                        }
					}
				}
				XmlDocumentWriter.WriteEndElement(xmlWriter);
			}

			// update the master xml document input list
			XmlDocumentWriter.AddToMasterXmlDocumentInput(lstCustomerCode, ref masterXmlDocInput, "Debtor");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(lstDescription, ref masterXmlDocInput, "DisplayTerm");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(lstSalesAgent, ref masterXmlDocInput, "SalesAgent");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(lstTaxType, ref masterXmlDocInput, "TaxType");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(lstCurrency, ref masterXmlDocInput, "Currency");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(lstUser, ref masterXmlDocInput, "Users");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(lstItemCode, ref masterXmlDocInput, "Item");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(lstLocation, ref masterXmlDocInput, "Location");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(lstProject, ref masterXmlDocInput, "Project");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(lstDept, ref masterXmlDocInput, "Dept");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(lstFontStyle, ref masterXmlDocInput, "FontStyle");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(lstPackageCode, ref masterXmlDocInput, "Package");
		}

		/// <summary>
		/// Can be called many times for one import. Each call appends its rows to the same parse
		/// tables.
		/// </summary>
		public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
		{
			myDBSetting = dbSetting;

			// Building the tables queries the database through myDBSetting, which is why it is
			// assigned first.
			if (myParseDs.Tables.Count == 0)
			{
				// initial parse dataset from definition
				CreateParseTables();  
			}

			// An empty master table means a fresh import, so new document numbering starts again
			// from zero.
			if (myParseDs.Tables["master"].Rows.Count == 0)
				myNewDocCount = 0;
			
			DataSet dsTemp = new DataSet();
			dsTemp.ReadXml(reader);

			// For third-party XML, the helper receives the number of detail and package rows
			// already parsed. For example, with 5 detail rows and 2 package rows already parsed,
			// it is given 7.
			if (xmlCreator == XmlCreator.ThirdParty)
				XmlDocConverterHelper.ResetKeyNSeq(dsTemp, myParseDs.Tables["detail"].Rows.Count + myParseDs.Tables["packageDetail"].Rows.Count);

			List<string> docNoList;
			// The docNoList produced here is passed only to the Detail table parse. The other
			// tables get an empty list.
			myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(dsTemp, DOCUMENTTYPE, FIRSTATTRIBUTE, myNewDocCount, out docNoList);

			// Each table read by ReadXml is named after its XML element and is routed to the parse
			// table of the same kind. Tables with other names are ignored.
			foreach (DataTable dt in dsTemp.Tables)
			{
				if (dt.TableName == DOCUMENTTYPE)
				{
					// This runs before the master table check, recording which master columns this
					// fragment supplied.
					XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt); 
					if (!myParseDs.Tables.Contains("master"))
						continue;
					XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dt, new List<string>());
				}
				else if (dt.TableName == "Detail")
				{
					if (!myParseDs.Tables.Contains("detail"))
						continue;
					XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], dt, docNoList);
				}
				else if (dt.TableName == "PackageDetail")
				{
					if (!myParseDs.Tables.Contains("packageDetail"))
						continue;
					XmlDocumentParser.ParseXMLTable(myParseDs.Tables["packageDetail"], dt, new List<string>());
				}
				else if (dt.TableName == "SerialNoTransSubDetail")
				{
					if (myParseDs.Tables.Contains("serialNoTransSubDetail"))
					{
						XmlDocumentParser.ParseXMLTable(myParseDs.Tables["serialNoTransSubDetail"], dt, new List<string>());
					}
				}
			}
		}

		/// <summary>
		/// ds is expected in the shape built by CreateParseTables: detail rows point to their
		/// master's DocNo through foreignKey0, package rows point to their parent's DtlKey, and
		/// serial rows are matched by DtlKey. Each master row is processed separately. An
		/// AppException is logged and processing moves on to the next document.
		/// </summary>
		public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
		{
			List<string> notExcludeColMasterXMLProvided = new List<string>();
			List<string> excludesColDetail = new List<string>();

			bool hasSaveProgress = saveProgress != null;
			string errorCode = "";

			notExcludeColMasterXMLProvided.AddRange(new string[] {"ImportAction", "Footer1LocalAmt", "Footer2LocalAmt", "Footer3LocalAmt", "Total", "NetTotal"
					, "LocalNetTotal", "AnalysisNetTotal", "LocalAnalysisNetTotal", "LocalTax", "TaxCurrencyTax", "LocalTaxableAmt", "TaxCurrencyTaxableAmt"
					, "LocalExTax", "LocalTotalCost"}); 
			// Keys, sequence and link columns are not copied from the XML. The saved document
			// keeps its own keys, and AssginSpecialFields and the package lookup set the links.
			excludesColDetail.AddRange(new string[] { "DtlKey", "SmallestQty", "SmallestUnitPrice", "FromDocType", "FromDocDtlKey", "PackageDocKey"
					, "ParentDtlKey", "SubTotalExTax", "LocalTax", "TaxCurrencyTax", "LocalTaxableAmt", "TaxCurrencyTaxableAmt", "LocalSubTotal"
					, "Guid", "foreignKey0", "Seq" });

			if (!ds.Tables.Contains("master"))
				return;

			DataTable dtblMaster = ds.Tables["master"];
			DataTable dtblDetail = null; 
			if (ds.Tables.Contains("detail"))
			{
				// The link rewriting below changes only this copy, not the detail table in the
				// caller's data set.
				dtblDetail = ds.Tables["detail"].Copy();
				// DocKeyFromDB holds the key of the matching DR already in the database, or stays
				// null when the document would be created.
				DataTable dtblMasterCopy = dtblMaster.Copy();
				dtblMasterCopy.Columns.Add("DocKeyFromDB", typeof(string));
				foreach (DataRow drMaster in dtblMasterCopy.Rows)
				{
					string keyColumn;
					// The GUID is used when the column exists and has a value; otherwise the
					// lookup is by DocNo. The same rule is repeated in the main loop.
					if (dtblMaster.Columns.Contains("GUID") && drMaster["GUID"].ToString().Length > 0)
						keyColumn = "GUID";
					else
						keyColumn = FIRSTATTRIBUTE;
					object ret = dbSetting.ExecuteScalar("SELECT DocKey FROM DR WHERE " + keyColumn + "=?", drMaster[keyColumn].ToString());
					if (Convert.ToInt64(ret) > 0)
						drMaster["DocKeyFromDB"] = ret.ToString();
				}
				// Keyed by DocNo so a detail row can reach its master through foreignKey0.
				dtblMasterCopy.PrimaryKey = new DataColumn[]{dtblMasterCopy.Columns[FIRSTATTRIBUTE]};

				// LoadData wrote these lists with GUIDs. Here each entry is turned back into a
				// database DocKey, or dropped if it cannot be linked.
				DataRow[] drsFromDR = dtblDetail.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'DO%'");
				DataTable dtblFromDO = new DataTable();
				if (drsFromDR.Length != 0)
				{
					// The lookup here is by GUID; LoadData looks the orders up by DocKey.
					dtblFromDO = XmlDocConverterHelper.GetFromDocTableInfo("DO", drsFromDR, "GUID", myDBSetting);
				}
				foreach (DataRow drFromDR in drsFromDR)
				{
					string[] fullTransferIdList = drFromDR["FullTransferFromDocList"].ToString().Split(',');
					string[] fullTransferNoList = drFromDR["FullTransferFromDocNoList"].ToString().Split(',');
					// Counts the entries that keep their link, so the code below can tell whether
					// every entry survived.
					int numOfValideFullTransferDO = 0;
					for (int intCount = 0; intCount < fullTransferIdList.Length; intCount++)
					{
						// An entry is found after stripping its DO prefix. If no row is found, it
						// is logged with the DOCancelled message.
						DataRow drFromDO = dtblFromDO.Rows.Find(fullTransferIdList[intCount].Replace("DO", ""));
						if (drFromDO != null)
						{
							// True when the return being imported has no database copy yet.
							bool tempIsImportNew = dtblMasterCopy.Rows.Find(drFromDR["foreignKey0"])["DocKeyFromDB"] == DBNull.Value ? true : false;
							// A delivery order that is not marked as transferred can be linked,
							// and its GUID in the entry is replaced by its DocKey.
							if (!Convert.ToBoolean(drFromDO["IsTransfer"]))
							{
								fullTransferIdList[intCount] = fullTransferIdList[intCount].Replace(drFromDO["GUID"].ToString(), drFromDO["DocKey"].ToString());
								numOfValideFullTransferDO++;
								continue;
							}
							
							if (!tempIsImportNew && dtblMasterCopy.Rows.Find(drFromDR["foreignKey0"])["DocKeyFromDB"].ToString() == drFromDO["ToDocKey"].ToString())
							{
								fullTransferIdList[intCount] = fullTransferIdList[intCount].Replace(drFromDO["GUID"].ToString(), drFromDO["DocKey"].ToString());
								numOfValideFullTransferDO++;
								continue;
							}
							// Any other transferred order is refused. The message uses the DocNo
							// at the same position in the parallel list, or a blank if that list
							// is shorter.
							WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfDR_DOTransfered, drFromDR["foreignKey0"].ToString(), (intCount < fullTransferNoList.Length ? fullTransferNoList[intCount] : "")));
						}
						else
						{
							WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfDR_DOCancelled, drFromDR["foreignKey0"].ToString(), (intCount < fullTransferNoList.Length ? fullTransferNoList[intCount] : "")));
						}
						// Rejected entries become empty strings before the list is joined again.
						fullTransferIdList[intCount] = "";
					}
					// Only one comma is trimmed from each end of the rebuilt list.
					string newFullTransferList = StringHelper.IListToCommaString(fullTransferIdList).Trim();
					if (newFullTransferList.EndsWith(","))
						newFullTransferList = newFullTransferList.Substring(0, newFullTransferList.Length - 1);
					if (newFullTransferList.StartsWith(","))
						newFullTransferList = newFullTransferList.Substring(1, newFullTransferList.Length - 1);
					// No valid entry is left, so the line loses its whole link, FullTransferOption
					// included.
					if (newFullTransferList.Trim() == "")
					{
						drFromDR["FromDocType"] = DBNull.Value;
						drFromDR["FromDocNo"] = DBNull.Value;
						drFromDR["FromDocDtlGUID"] = DBNull.Value;
						drFromDR["FullTransferOption"] = DBNull.Value;
						drFromDR["FullTransferFromDocList"] = DBNull.Value;
					}
					else if (numOfValideFullTransferDO < fullTransferIdList.Length)
					{
						drFromDR["FromDocType"] = DBNull.Value;
						drFromDR["FromDocNo"] = DBNull.Value;
						drFromDR["FromDocDtlGUID"] = DBNull.Value;
						drFromDR["FullTransferFromDocList"] = newFullTransferList;
					}
					else
					{
						drFromDR["FullTransferFromDocList"] = newFullTransferList;
					}
				}
			}

			// Both commands are created once and reused for every document in the loop.
			DeliveryReturnCommand drCommand = DeliveryReturnCommand.Create(dbSetting);
			ItemPackageMaintainanceCommand ipCommand = ItemPackageMaintainanceCommand.Create(dbSetting);
			foreach (DataRow drMaster in dtblMaster.Rows)
			{
				errorCode = "";
				try
				{
					if (hasSaveProgress)
						saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, drMaster[FIRSTATTRIBUTE].ToString()), 1);
					string keyColumn;
					if (dtblMaster.Columns.Contains("GUID") && drMaster["GUID"].ToString().Length > 0)
						keyColumn = "GUID";
					else
						keyColumn = FIRSTATTRIBUTE;
					object retKey = dbSetting.ExecuteScalar("SELECT DocKey FROM DR WHERE " + keyColumn + "=?", drMaster[keyColumn].ToString());
                    int isUpdate = 0;
					if (retKey != null && retKey.ToString().Length > 0)
                        isUpdate = 1;
					// The requested action is checked against whether the document already exists.
					// A non-empty result skips the document, and a result equal to Reference skips
					// it without a log entry.
					errorCode = XmlDocumentSaveData.ValidateImportAction(isUpdate, drMaster["ImportAction"].ToString());
					if (errorCode != "")
					{
						if (hasSaveProgress)
							saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, drMaster[FIRSTATTRIBUTE].ToString()), 3);
						if (string.Compare(errorCode, XmlAction.Reference.ToString(), true) != 0)
							WriteErrorLog(string.Format(errorCode, FIRSTATTRIBUTE, drMaster[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));
						continue;
					}

					// When the XML has no LastModifiedUserID, the logged-in user is used.
					string lastModifiedUserId = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
					if (drMaster["LastModifiedUserID"] != DBNull.Value)
						lastModifiedUserId = drMaster["LastModifiedUserID"].ToString();

					DeliveryReturn currDr;
					if (Convert.ToInt32(isUpdate) > 0)
					{
						currDr = drCommand.Edit(Convert.ToInt64(retKey));
						// Delete removes the existing document and moves to the next one without
						// reading its details.
						if (string.Compare(drMaster["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
						{
							if (hasSaveProgress)
								saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, drMaster[FIRSTATTRIBUTE].ToString()), 3);
							drCommand.Delete(currDr.DocKey);
							continue;
						}
						else if (importCriteria.DoNotUpdateSameDoc)
						{
							if (hasSaveProgress)
								saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, drMaster[FIRSTATTRIBUTE].ToString()), 3);
							currDr.DisableCheckInactiveItem();
							if (string.Compare(drMaster["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
							{
								currDr.MasterRow["Cancelled"] = Convert.BooleanToText(true);
								currDr.Save(lastModifiedUserId);
							}
							else if (string.Compare(drMaster["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
							{
								currDr.MasterRow["Cancelled"] = Convert.BooleanToText(false);
								currDr.Save(lastModifiedUserId);
							}
							continue;
						}
						else if (string.Compare(drMaster["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
							currDr.MasterRow["Cancelled"] = Convert.BooleanToText(true);
						else if (string.Compare(drMaster["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
							currDr.MasterRow["Cancelled"] = Convert.BooleanToText(false);
					}
					else
					{
						// A new document cannot be deleted, cancelled or uncancelled, so these
						// actions are logged as not found.
						if (string.Compare(drMaster["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0
							|| string.Compare(drMaster["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0
							|| string.Compare(drMaster["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
						{
							WriteErrorLog(string.Format(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, drMaster["ImportAction"].ToString(), DOCUMENTTYPE, drMaster[FIRSTATTRIBUTE].ToString())));
							continue;
						}
						currDr = drCommand.AddNew();
					}
					// update the master data
					XmlDocumentSaveData.UpdateRow(currDr.MasterRow, drMaster, notExcludeColMasterXMLProvided, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);

					// The temporary Found column marks each existing detail, package and serial
					// row that the XML still contains. The GUID primary keys let Rows.Find match
					// them. The column is removed again before Save.
					DataTable dtblDrDetail = currDr.DataTableDetail;
					dtblDrDetail.Columns.Add(new DataColumn("Found", typeof(bool)));
					dtblDrDetail.PrimaryKey = new DataColumn[] { dtblDrDetail.Columns["GUID"] };
					DataTable dtblDrPackageDetail = currDr.DataTablePackageDetail;
					dtblDrPackageDetail.Columns.Add(new DataColumn("Found", typeof(bool)));
					dtblDrPackageDetail.PrimaryKey = new DataColumn[] { dtblDrPackageDetail.Columns["GUID"] };
					currDr.DataTableSerialNo.Columns.Add(new DataColumn("Found", typeof(bool)));
					currDr.DataTableSerialNo.PrimaryKey = new DataColumn[] { currDr.DataTableSerialNo.Columns["GUID"] };
					if (dtblDetail != null)
					{
						// Detail rows belong to this document when foreignKey0 equals its DocNo.
						// The DocNo is quote-escaped for the filter, and the rows are taken in Seq
						// order.
						foreach (DataRow drDetail in dtblDetail.Select("foreignKey0='" + StringHelper.ToSingleQuoteString(currDr.DocNo) + "'", "Seq"))
						{
							if (hasSaveProgress)
								saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, drMaster[FIRSTATTRIBUTE].ToString()), 1);

							// A line with the same GUID is updated in place. Otherwise a new line
							// is added, taking the XML GUID when there is one and a new GUID when
							// there is not.
							DataRow currDrDetail = dtblDrDetail.Rows.Find(drDetail["GUID"]);
							bool hasPackage = drDetail["PackageCode"].ToString().Trim().Length != 0;
							if (currDrDetail == null)
							{
								currDrDetail = currDr.AddDetail().DetailRow;
                                if (drDetail["Guid"] != null && drDetail["Guid"] != DBNull.Value)
                                    currDrDetail["Guid"] = new Guid(drDetail["Guid"].ToString());
                                else
                                    currDrDetail["Guid"] = Guid.NewGuid();
							}
							currDrDetail["Found"] = true;
							XmlDocumentSaveData.UpdateRow(currDrDetail, drDetail, excludesColDetail, myDetailBooleanColumn, myDetailCustomColumnConverter, null);
							// An error from the link step is logged, but the line is still kept.
							errorCode = AssginSpecialFields(currDrDetail, drDetail, dbSetting, ds, currDr.DocKey, saveProgress, currDr.DataTableSerialNo, currDr.DocNo);
							if (errorCode != "")
								WriteErrorLog(errorCode);
							if (hasPackage)
							{
								List<string> excludesColDetailPackage = new List<string>(); ;
								// Package components use the same exclusions as detail lines,
								// except that SmallestQty is copied.
								excludesColDetail.ForEach(colName => { if (colName != "SmallestQty") excludesColDetailPackage.Add(colName); });
								ItemPackageMaintainance package = ipCommand.View(drDetail["PackageCode"].ToString());
								// For an unknown package code, the parent line stays as already
								// updated, but all of its components are skipped.
								if (package == null)
								{
									WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailFindPackage, drDetail["PackageCode"].ToString(), currDr.DocNo));
									continue;
								}
								currDrDetail["PackageDocKey"] = package.DocKey;
								long detailKey = Convert.ToInt64(currDrDetail["DtlKey"]);
								// Components are selected by the source line's DtlKey in the
								// parsed data. They are added under the saved line's DtlKey.
								foreach (DataRow drPackageDetail in ds.Tables["packageDetail"].Select("ParentDtlKey=" + drDetail["DtlKey"].ToString(), "Seq"))
								{
									if (hasSaveProgress)
										saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, drMaster[FIRSTATTRIBUTE].ToString()), 1);
									DataRow currDrPackageDetail = dtblDrPackageDetail.Rows.Find(drPackageDetail["GUID"]);
									if (currDrPackageDetail == null)
									{
										currDrPackageDetail = currDr.AddPackageDetail(detailKey).DataRow;
                                        if (drPackageDetail["Guid"] != null && drPackageDetail["Guid"] != DBNull.Value)
                                            currDrPackageDetail["Guid"] = new Guid(drPackageDetail["Guid"].ToString());
                                        else
                                            currDrPackageDetail["Guid"] = Guid.NewGuid();
									}
									currDrPackageDetail["Found"] = true;
									XmlDocumentSaveData.UpdateRow(currDrPackageDetail, drPackageDetail, excludesColDetailPackage, myDetailBooleanColumn, myDetailCustomColumnConverter, null);
									errorCode = AssginSpecialFields(currDrPackageDetail, drPackageDetail, dbSetting, ds, currDr.DocKey
										, saveProgress, currDr.DataTableSerialNo, currDr.DocNo);
									if (errorCode != "")
										WriteErrorLog(errorCode);
								}
							}
						}
					}

					// Rows that this pass never marked Found are deleted from the document.
					foreach (DataRow drDr in dtblDrDetail.Select("Found=false OR Found IS NULL"))
						drDr.Delete();
					foreach (DataRow drPackage in dtblDrPackageDetail.Select("Found=false OR Found IS NULL"))
						drPackage.Delete();
					foreach (DataRow drSerialNo in currDr.DataTableSerialNo.Select("Found=false OR Found IS NULL"))
						drSerialNo.Delete();
					dtblDrDetail.Columns.Remove("Found");
					dtblDrPackageDetail.Columns.Remove("Found");
					currDr.DataTableSerialNo.Columns.Remove("Found");

					// Totals are recalculated only for edited documents.
					if (Convert.ToInt32(isUpdate) > 0)
					{
						currDr.CalcNetTotal();
					}
					
					// Any DocNo that starts with <<New is normalised to exactly <<New>> before
					// saving.
					if (currDr.DocNo.ToString().StartsWith("<<New"))
						currDr.DocNo = "<<New>>";
					currDr.DisableCheckInactiveItem(); 
					currDr.Save(lastModifiedUserId);
					// Delivery order links are written back after Save, using the saved DocKey and
					// DtlKey. This step is skipped when the action is Cancel.
					if (string.Compare(drMaster["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) != 0)
					{
						foreach (DataRow drDetail in currDr.DataTableDetail.Rows)
						{
							if (drDetail["FullTransferOption"] != DBNull.Value && !(drDetail["FullTransferFromDocList"].ToString().Trim() == ""))
							{
								string fromDocType = "";
								// fromDocType stays empty unless the list mentions DO.
								if (drDetail["FullTransferFromDocList"].ToString().Contains("DO"))
									fromDocType = "DO";
								string toDocType = "DR";
								long toDocKey = currDr.DocKey;
								object toDtlKey = DBNull.Value;
								// An option above 1 links to this particular line. At 1 or below,
								// only the document key is passed and the DtlKey stays null.
								if (Convert.ToInt32(drDetail["FullTransferOption"]) > 1)
								{
									toDtlKey = Convert.ToInt64(drDetail["DtlKey"]);
								}
								XmlDocConverterHelper.UpdateFromDocTable(fromDocType, drDetail, myDBSetting, toDocType, toDocKey, toDtlKey);
							}
						}
					}

					List<object> paramList;
					string createdLastModifiedSql;
					// Created and last-modified values from the XML are written straight to DR by
					// SQL, keyed by the DocNo the document has after Save.
					XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(drMaster, out paramList, out createdLastModifiedSql);
					if (createdLastModifiedSql != "")
					{
						paramList.Add(currDr.DocNo.ToString());
						dbSetting.ExecuteNonQuery("Update DR SET " + createdLastModifiedSql + " WHERE DocNo=?", paramList.ToArray());
					}

					// Optional pause between documents, taken from the import criteria.
					if (importCriteria.SleepTime > 0)
						System.Threading.Thread.Sleep(importCriteria.SleepTime);
				}
				catch (AppException appEx)
				{
					string stackTrack = "";
					if (importCriteria.ShowStackTrack)
						stackTrack = Localizer.GetString(ImportExportStringId.Code_StackTrack, appEx.StackTrace);
					WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE, drMaster[FIRSTATTRIBUTE].ToString(), appEx.Message, stackTrack));
					continue;
				}
			}
		}

		/// <summary>
		/// The top 0 queries return the column layout of DR, DRDtl and SerialNoTrans with no rows.
		/// The tables are renamed by position, so the order they are added in matters. The three
		/// extra detail columns hold values that LoadData exports but DRDtl does not have.
		/// </summary>
		private void CreateParseTables()
		{
			myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM DR", false));
			myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM DRDtl", false));
			myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM SerialNoTrans", false));
			myParseDs.Tables[0].TableName = "master";
			myParseDs.Tables[1].TableName = "detail";
			myParseDs.Tables["detail"].Columns.Add("PackageCode");
			myParseDs.Tables["detail"].Columns.Add("FromDocDtlGUID");
			myParseDs.Tables["detail"].Columns.Add("FullTransferFromDocNoList");
			myParseDs.Tables[2].TableName = "serialNoTransSubDetail";

			XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
			XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");
			XmlDocumentParser.RemoveExcludeColumn(mySerialNoTransSubDetailExcludeColumn, myParseDs.Tables["serialNoTransSubDetail"], "");

			// packageDetail is copied after the exclusions are removed but before foreignKey0 is
			// added, so only detail rows carry the link to their master's DocNo.
			DataTable dtblPackageDetail = myParseDs.Tables["detail"].Copy();
			dtblPackageDetail.TableName = "packageDetail";
			myParseDs.Tables.Add(dtblPackageDetail);

			myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
		}

		/// <summary>
		/// The keys are joined into one comma string, which each query passes as the single
		/// parameter of List.
		/// </summary>
		private DataSet LoadData(params string[] keys)
		{
			DataSet ds = new DataSet();
			string idListStr = "";
			idListStr = StringHelper.IListToCommaString(keys);
			string masterSql = "SELECT * FROM DR WHERE DocKey IN (SELECT * FROM List(?))";
			// PackageCode comes from an outer join, so it is null for lines without a package.
			// FromDocDtlGUID is filled only for lines copied from a DO.
			string detailSql = "SELECT d.*, p.PackageCode, FromDocDtlGUID = CASE WHEN d.FromDocType = 'DO' THEN (SELECT q.GUID FROM DODTL q WHERE q.DtlKey=d.FromDocDtlKey) END "
							+ "FROM DRDtl d LEFT OUTER JOIN Package p ON p.DocKey=d.PackageDocKey WHERE d.DocKey IN (SELECT * FROM List(?))";
			string serialNoTransSubDetailSql = "SELECT * FROM SerialNoTrans WHERE DocKey IN(SELECT * FROM List(?))";

			DataTable dtblMaster = myDBSetting.GetDataTable(masterSql, false, idListStr);
			DataTable dtblDetail = myDBSetting.GetDataTable(detailSql, false, idListStr);
			DataTable dtblSerialNoTransSubDetail = myDBSetting.GetDataTable(serialNoTransSubDetailSql, false, idListStr);

			dtblMaster.TableName = "master";
			dtblDetail.TableName = "detail";
			dtblSerialNoTransSubDetail.TableName = "serialNoTransSubDetail";

			// Holds, in the same order as FullTransferFromDocList, the DocNo of each delivery
			// order.
			dtblDetail.Columns.Add("FullTransferFromDocNoList");
			DataRow[] drsFromDR = dtblDetail.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'DO%'");
			DataTable dtblFromDO = new DataTable();
			if (drsFromDR.Length != 0)
			{
				dtblFromDO = XmlDocConverterHelper.GetFromDocTableInfo("DO", drsFromDR, "DocKey", myDBSetting);
			}
			foreach (DataRow drFromDR in drsFromDR)
			{
				List<string> fromDocNoList = new List<string>();
				string[] fullTransferIdList = drFromDR["FullTransferFromDocList"].ToString().Split(',');
				for (int intCount = 0; intCount < fullTransferIdList.Length; intCount++)
				{
					// For example, the entry DO105 is looked up as 105 and becomes DO followed by
					// that order's GUID. SaveData reverses this step.
					DataRow drFromDO = dtblFromDO.Rows.Find(fullTransferIdList[intCount].Replace("DO", ""));
					if (drFromDO != null)
					{
						// Entries whose delivery order is not found keep their DocKey and add a
						// blank DocNo, so the two lists keep the same length.
						fullTransferIdList[intCount] = fullTransferIdList[intCount].Replace(drFromDO["DocKey"].ToString(), drFromDO["GUID"].ToString());
						fromDocNoList.Add(drFromDO["DocNo"].ToString());
					}
					else
						fromDocNoList.Add("");
				}
				drFromDR["FullTransferFromDocList"] = StringHelper.IListToCommaString(fullTransferIdList);
				drFromDR["FullTransferFromDocNoList"] = StringHelper.IListToCommaString(fromDocNoList.ToArray());
			}
			
			if (dtblMaster != null)
			{
				ds.Tables.Add(dtblMaster);
			}
			if (dtblDetail != null)
			{
				ds.Tables.Add(dtblDetail);
			}
			if (dtblSerialNoTransSubDetail != null)
			{
				ds.Tables.Add(dtblSerialNoTransSubDetail);
			}

			return ds;
		}

		/// <summary>
		/// Sets the link columns that UpdateRow skipped and copies the line's serial numbers.
		/// sourceRow is the parsed row and saveRow is the document's row. Returns an error message,
		/// or an empty string when the delivery order link was found or not needed.
		/// </summary>
		private string AssginSpecialFields(DataRow saveRow, DataRow sourceRow, DBSetting dbSetting, DataSet ds, long docKey, ProgressSaveTableUpdateDelegate saveProgress
			, DataTable dtblSerialNo, string docNo)
		{
			string retVal = "";

			if (sourceRow["FromDocDtlGUID"] != DBNull.Value && sourceRow["FromDocType"] != DBNull.Value && sourceRow["FromDocType"].ToString() == "DO")
			{
				// The DO line is located by GUID. If it is missing, the message is returned and
				// FromDocDtlKey keeps its previous value.
				object fromDocDtlKey = dbSetting.ExecuteScalar("SELECT DtlKey FROM DODtl WHERE GUID=?", sourceRow["FromDocDtlGUID"].ToString());
				if (fromDocDtlKey != null)
				{
					saveRow["FromDocDtlKey"] = Convert.ToInt64(fromDocDtlKey);
					saveRow["FromDocType"] = sourceRow["FromDocType"].ToString();
				}
				else
				{
					retVal = Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfDR_DONotFound, docNo, saveRow["ItemCode"].ToString(), sourceRow["FromDocNo"].ToString());
				}
			}
			// FromDocType is kept for full transfers. It is cleared when there is neither a full
			// transfer nor a line link.
			if (Convert.ToDBInt16(sourceRow["FullTransferOption"]) > 0 && sourceRow["FromDocType"] != DBNull.Value)
			{
				saveRow["FromDocType"] = sourceRow["FromDocType"].ToString();
			}
			else if (Convert.ToDBInt16(sourceRow["FullTransferOption"]) <= 0 && saveRow["FromDocDtlKey"] == DBNull.Value)
			{
				saveRow["FromDocType"] = DBNull.Value;
			}

			if (ds.Tables.Contains("serialNoTransSubDetail"))
			{
				string saveProgressStr = Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, docNo);
				// Serial rows are found by the source line's DtlKey. They are added under the
				// saved row's DtlKey, item code and FromDocDtlKey.
				DataRow[] drSerialSubArray = ds.Tables["serialNoTransSubDetail"].Select("DtlKey=" + sourceRow["DtlKey"].ToString());
				if (drSerialSubArray.Length != 0)
				{
					XmlDocConverterHelper.AddSerialNoTrans(drSerialSubArray, dtblSerialNo, docKey
						, Convert.ToInt64(saveRow["DtlKey"]), saveRow["ItemCode"].ToString(), saveRow["FromDocDtlKey"], saveProgress, saveProgressStr, dbSetting);
				}
			}
			
			return retVal;
		}
	}
}
