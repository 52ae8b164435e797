using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex.ImportExport.ImportData;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Invoicing.Purchase.CancelPO;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Stock.ItemPackage;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Purchase {
    /// <summary>
    /// Converts cancelled purchase order documents (table XP, lines in XPDtl) to and from XML.
    /// ParseXML may run several times into the same DataSet before SaveData, so the parse tables
    /// and the new-document counter live on the instance.
    /// </summary>
    public class XmlDocConverter_CancelPurchaseOrder : IXmlDocumentConverter {
        private DataSet myParseDs;
        private DBSetting myDBSetting;
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        private List<string> myMasterXMLProvidedColumns = new List<string>();

        private List<string> myDetailExcludeColumn = new List<string>();
        private List<string> myDetailBooleanColumn = new List<string>();
        private List<XmlCustomDataTypeColumnConverter> myDetailCustomColumnConverter = new List<XmlCustomDataTypeColumnConverter>();

        private int myNewDocCount;
        public const string DOCUMENTTYPE = "CancelPurchaseOrder";
        public const string FIRSTATTRIBUTE = "DocNo";

        public XmlDocConverter_CancelPurchaseOrder() {
            // DocKey is local to one database, so it is never written. DocNo is excluded from the
            // column list because it is written as the element's first attribute.
            myMasterExcludeColumn.AddRange(new string[] { "DocKey", FIRSTATTRIBUTE });
            myMasterBooleanColumn.AddRange(new string[] { 
                "Cancelled", "CanSync", "InclusiveTax"
            });

            // These keys point at rows of the source database only. Links travel as PackageCode
            // and FromDocDtlGUID instead, and are resolved again on import.
            myDetailExcludeColumn.AddRange(new string[] { "DocKey", "PackageDocKey", "FromDocDtlKey" });
            myDetailBooleanColumn.AddRange(new string[] { "MainItem", "PrintOut", "AddToSubTotal" });
            myDetailCustomColumnConverter.AddRange(new XmlCustomDataTypeColumnConverter[]{
                new XmlCustomDataTypeColumnConverter("DtlType", new ToXMLDataTypeDelegate(XmlDocConverterHelper.DtlTypeToXML), new FromXMLDataTypeDelegate(XmlDocConverterHelper.DtlTypeFromXML))
            });


            this.myParseDs = new DataSet();

            this.myNewDocCount = 0;
        }

        public string DocumentType {
            get { return DOCUMENTTYPE; }
        }

        public DataSet DS {
            get { return this.myParseDs; }
        }

        public List<string> MasterXMLProvidedColumnList {
            get { return this.myMasterXMLProvidedColumns; }
        }


        /// <param name="keys">DocKeys</param>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys) {
            this.myDBSetting = dbSetting;
            XmlAction tmpXmlAction = xmlAction;
            DataSet ds;

            ds = LoadData(keys);

            if (!ds.Tables.Contains("master"))
                return;

            DataTable masterTable = ds.Tables["master"];
            DataTable detailTable = ds.Tables["detail"];
            List<string> creditors = new List<string>();
            List<string> displayTerms = new List<string>();
            List<string> purchaseAgents = new List<string>();
            List<string> taxTypes = new List<string>();
            List<string> currencies = new List<string>();
            List<string> users = new List<string>();
            List<string> items = new List<string>();
            List<string> locations = new List<string>();
            List<string> projects = new List<string>();
            List<string> depts = new List<string>();
            List<string> fontStyles = new List<string>();
            List<string> packageCodes = new List<string>();
            foreach (DataRow row in masterTable.Rows) {
                // Reset for every document, because a cancelled document overrides the action for
                // itself only.
                tmpXmlAction = xmlAction;

                if (!users.Contains(row["LastModifiedUserID"].ToString()))
                    users.Add(row["LastModifiedUserID"].ToString());
                if (!users.Contains(row["CreatedUserID"].ToString()))
                    users.Add(row["CreatedUserID"].ToString());
                if (!creditors.Contains(row["CreditorCode"].ToString()))
                    creditors.Add(row["CreditorCode"].ToString());
                if (!displayTerms.Contains(row["DisplayTerm"].ToString()))
                    displayTerms.Add(row["DisplayTerm"].ToString());
                if (!purchaseAgents.Contains(row["PurchaseAgent"].ToString()))
                    purchaseAgents.Add(row["PurchaseAgent"].ToString());
                if (!taxTypes.Contains(row["Footer1TaxType"].ToString()))
                    taxTypes.Add(row["Footer1TaxType"].ToString());
                if (!taxTypes.Contains(row["Footer2TaxType"].ToString()))
                    taxTypes.Add(row["Footer2TaxType"].ToString());
                if (!taxTypes.Contains(row["Footer3TaxType"].ToString()))
                    taxTypes.Add(row["Footer3TaxType"].ToString());
                if (!currencies.Contains(row["CurrencyCode"].ToString()))
                    currencies.Add(row["CurrencyCode"].ToString());

                // A cancelled document is always exported with the Cancel action, whatever action
                // the caller asked for, so the receiver cancels it too.
                if (Convert.TextToBoolean(row["Cancelled"]))
                    tmpXmlAction = XmlAction.Cancel;

                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, tmpXmlAction, row, this.myMasterExcludeColumn, this.myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                if (detailTable != null) {
                    // Lines are written in seq order so the importing side rebuilds them in the
                    // same order.
                    DataRow[] detailRows = detailTable.Select("DocKey=" + row["DocKey"].ToString(), "seq");
                    foreach (DataRow detailRow in detailRows) {

                        // Lines with an item code and a parent key are package children. They are
                        // skipped here and written only as PackageDetail elements nested inside
                        // their package line, so they never appear twice.
                        if (detailRow["ItemCode"].ToString().Trim().Length == 0 ||
                            detailRow["ParentDtlKey"].ToString().Trim().Length == 0) {
                            bool isPackage = detailRow["PackageDocKey"].ToString().Trim().Length != 0;

                            if (!items.Contains(detailRow["ItemCode"].ToString()))
                                items.Add(detailRow["ItemCode"].ToString());
                            if (!locations.Contains(detailRow["Location"].ToString()))
                                locations.Add(detailRow["Location"].ToString());
                            if (!depts.Contains(detailRow["DeptNo"].ToString()))
                                depts.Add(detailRow["DeptNo"].ToString());
                            if (!projects.Contains(detailRow["projNo"].ToString()))
                                projects.Add(detailRow["projNo"].ToString());
                            if (!taxTypes.Contains(detailRow["TaxType"].ToString()))
                                taxTypes.Add(detailRow["TaxType"].ToString());
                            if (!fontStyles.Contains(detailRow["fontStyle"].ToString()))
                                fontStyles.Add(detailRow["fontStyle"].ToString());
                            // An empty PackageDocKey means a plain line, so nothing is collected
                            // for it.
                            if (detailRow["PackageDocKey"].ToString().Trim().Length != 0 && !packageCodes.Contains(detailRow["PackageDocKey"].ToString()))
                                packageCodes.Add(detailRow["PackageDocKey"].ToString());
                    
                            XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction, detailRow, this.myDetailExcludeColumn, this.myDetailBooleanColumn, this.myDetailCustomColumnConverter);
                            if (isPackage) {
                                foreach (DataRow itemPackageDetailRow in detailTable.Select("ParentDtlKey=" + detailRow["DtlKey"].ToString(), "Seq")) {
                                    XmlDocumentWriter.WriteStartElement(xmlWriter, "PackageDetail", "", XmlAction.NoAction, itemPackageDetailRow, this.myDetailExcludeColumn, this.myDetailBooleanColumn, this.myDetailCustomColumnConverter);
                                    XmlDocumentWriter.WriteEndElement(xmlWriter);
                                }
                            }

                            XmlDocumentWriter.WriteEndElement(xmlWriter);
                        }
                    }
                }
                
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }

            // Every referenced code is collected once per call, so the master data can be exported
            // with the documents. Empty values collected from blank fields are passed on as well.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(creditors, ref masterXmlDocInput, "Creditor");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(displayTerms, ref masterXmlDocInput, "DisplayTerm");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(purchaseAgents, ref masterXmlDocInput, "PurchaseAgent");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(taxTypes, ref masterXmlDocInput, "TaxType"); 
            XmlDocumentWriter.AddToMasterXmlDocumentInput(currencies, ref masterXmlDocInput, "Currency");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(users, ref masterXmlDocInput, "Users");

            XmlDocumentWriter.AddToMasterXmlDocumentInput(items, ref masterXmlDocInput, "Item");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(locations, ref masterXmlDocInput, "Location");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(projects, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(depts, ref masterXmlDocInput, "Dept");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(fontStyles, ref masterXmlDocInput, "FontStyle");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(packageCodes, ref masterXmlDocInput, "Package");
         }

        private DataSet LoadData(params string[] keys) {
            DataSet ds = new DataSet();
            string key = "";
            key = StringHelper.IListToCommaString(keys);

            // List(?) expands one comma-separated parameter, so the whole key set needs a single
            // round trip.
            string masterSQL = "SELECT * FROM XP WHERE DocKey IN (SELECT * FROM List(?))";
            // The source PO line's GUID is exported instead of its DtlKey, because DtlKeys differ
            // between databases.
            string detailSQL = "SELECT s.*, p.PackageCode, (SELECT q.GUID FROM PODTL q WHERE q.DtlKey=s.FromDocDtlKey) AS FromDocDtlGUID FROM XPDtl s LEFT OUTER JOIN Package p ON p.DocKey=s.PackageDocKey " + 
                "WHERE s.DocKey IN (SELECT * FROM List(?))";

            DataTable masterTable = myDBSetting.GetDataTable(masterSQL, false, key);
            DataTable detailTable = myDBSetting.GetDataTable(detailSQL, false,key);

            masterTable.TableName = "master";
            detailTable.TableName = "detail";
            // Holds the PO document numbers matching FullTransferFromDocList, so import errors can
            // name a document the user recognises.
            detailTable.Columns.Add("FullTransferFromDocNoList");

            // Do some lookups on the FullTransferFromList
            DataRow[] masterRows = detailTable.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'PO%'");


            List<string> POKeyList = new List<string>();
            foreach (DataRow row in masterRows) {
                string[] fullTranferList = row["FullTransferFromDocList"].ToString().Split(new char[] { ',' });
                foreach (string transferString in fullTranferList) {
                    // All referenced PO keys are gathered first so one query fetches every PO.
                    POKeyList.Add(transferString.Replace("PO", ""));
                }
            }

            string poKeyStr = StringHelper.IListToCommaString(POKeyList.ToArray());
            string poSql = "SELECT dockey, docNo, GUID FROM PO WHERE DocKey IN (SELECT * FROM List(?))";
            DataTable poResult = myDBSetting.GetDataTable(poSql, false, poKeyStr);
            // Rows.Find below needs this primary key.
            poResult.PrimaryKey = new DataColumn[] { poResult.Columns["DocKey"] };

            foreach (DataRow row in masterRows) {
                List<string> poList = new List<string>();
                string[] fullTranferList = row["FullTransferFromDocList"].ToString().Split(new char[] { ',' });
                for (int i = 0; i < fullTranferList.Length; i++) {                    
                    DataRow poLookupResult = poResult.Rows.Find(fullTranferList[i].Replace("PO", ""));

                    if (poLookupResult != null) {
                        // The DocKey inside the entry is replaced by the PO's GUID. For example
                        // "PO12,PO15" becomes "PO<guid of 12>,PO<guid of 15>", and the DocNo list
                        // gets the two PO numbers. Entries whose PO no longer exists keep their
                        // key and add an empty number.
                        fullTranferList[i] = fullTranferList[i].Replace(poLookupResult["DocKey"].ToString(), poLookupResult["GUID"].ToString());
                        poList.Add(poLookupResult["DocNo"].ToString());
                    }
                    else {
                        poList.Add("");
                    }
                }
                row["FullTransferFromDocList"] = StringHelper.IListToCommaString(fullTranferList);
                row["FullTransferFromDocNoList"] = StringHelper.IListToCommaString(poList.ToArray());
            }

            if (masterTable != null)
                ds.Tables.Add(masterTable);
            if (detailTable != null)
                ds.Tables.Add(detailTable);

            return ds;
        }

        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator) {
            this.myDBSetting = dbSetting;

            // The parse tables are built on the first call only. Later calls append to them.
            if (this.myParseDs.Tables.Count == 0) {
                CreateParseTables();
            }
            // The new-document counter starts again only when no documents have been parsed yet,
            // so placeholder numbers from earlier files in the same batch do not repeat.
            if (this.myParseDs.Tables["master"].Rows.Count == 0) {
                this.myNewDocCount = 0;
            }
            DataSet tmpParseDs = XmlDocConverterHelper.ParseXmlToDataset(reader, DOCUMENTTYPE);

            if (xmlCreator == XmlCreator.ThirdParty) {
                // Keys from a third-party file are offset by the number of line rows already
                // parsed, so DtlKey and ParentDtlKey from different files do not collide in the
                // shared tables.
                XmlDocConverterHelper.ResetKeyNSeq(tmpParseDs, this.myParseDs.Tables["detail"].Rows.Count + this.myParseDs.Tables["packageDetail"].Rows.Count);
            }

            List<string> newDocNoList;
            // newDocNoList is handed to the detail parse so lines follow their master when a
            // placeholder DocNo is renumbered.
            this.myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(tmpParseDs, DOCUMENTTYPE, FIRSTATTRIBUTE, this.myNewDocCount, out newDocNoList);

            foreach (DataTable table in tmpParseDs.Tables) {
                if (table.TableName == DOCUMENTTYPE) {
                    XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, table);

                    if (this.myParseDs.Tables.Contains("master")) {
                        XmlDocumentParser.ParseXMLTable(this.myParseDs.Tables["master"], table, new List<string>());
                    }
                }
                else if (table.TableName == "Detail") {
                    if (this.myParseDs.Tables.Contains("detail")) {
                        XmlDocumentParser.ParseXMLTable(this.myParseDs.Tables["detail"], table, newDocNoList);
                    }
                }
                else if (table.TableName == "PackageDetail") {
                    if (this.myParseDs.Tables.Contains("packageDetail")) {
                        XmlDocumentParser.ParseXMLTable(this.myParseDs.Tables["packageDetail"], table, new List<string>());
                    }
                }
            }
        }

        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria) {
            List<string> tmpExcludeFromMasterColList = new List<string>();
            List<string> tmpExcludeFromDetailColList = new List<string>();

            bool showProgress = saveProgress != null;
            string result = "";

            // Totals and local amounts are left out because the document recalculates them.
            // ImportAction is an instruction, not a column to store.
            tmpExcludeFromMasterColList.AddRange(new string[] { "ImportAction", "Footer1LocalAmt", "Footer2LocalAmt", "Footer3LocalAmt", 
            "Total", "NetTotal", "LocalNetTotal", "LocalTax", "TaxCurrencyTax", "LocalTaxableAmt", "TaxCurrencyTaxableAmt", "LocalExTax" });


            // Keys, sequence and derived amounts are left out. Keys and links are set by
            // AssginSpecialFields or by the package handling below.
            tmpExcludeFromDetailColList.AddRange(new string[] { "DtlKey", "SmallestQty", "SmallestUnitPrice", "FromDocType", "FromDocDtlKey", "PackageDocKey", "ParentDtlKey", "SubTotalExTax",
            "LocalTax", "TaxCurrencyTax", "LocalTaxableAmt", "TaxCurrencyTaxableAmt", "LocalSubTotal", "Guid", "foreignKey0", "Seq"});


            if (!ds.Tables.Contains("master"))
                return;

            DataTable masterTable = ds.Tables["master"];
            DataTable detailTable = null;

            if (ds.Tables.Contains("detail")) {
                // Works on a copy, because the link lists are rewritten in place and the caller's
                // DataSet must stay unchanged.
                detailTable = ds.Tables["detail"].Copy();

                // Maps each imported DocNo to the DocKey of the same document already in this
                // database, if there is one. The transfer check below needs this.
                DataTable tmpTable = masterTable.Copy();
                tmpTable.Columns.Add("DocKeyFromDB", typeof(string));

                foreach (DataRow tmpRow in tmpTable.Rows) {
                    string tmpSearchCol;

                    // GUID identifies the document when the file provides one. Otherwise the
                    // document number is used.
                    if (masterTable.Columns.Contains("GUID") && tmpRow["GUID"].ToString().Length > 0)
                        tmpSearchCol = "GUID";
                    else
                        tmpSearchCol = FIRSTATTRIBUTE;

                    object tmpResult = dbSetting.ExecuteScalar(String.Format("SELECT DocKey FROM XP WHERE {0}=?", tmpSearchCol), tmpRow[tmpSearchCol].ToString());
                    if (Convert.ToInt64(tmpResult) > 0) {
                        tmpRow["DocKeyFromDB"] = tmpResult.ToString();
                    }
                }

                // Keyed on DocNo because a line's foreignKey0 holds its master's DocNo.
                tmpTable.PrimaryKey = new DataColumn[]{
                     tmpTable.Columns["DocNo"]
                };

                /* FullTransferOption */
                DataRow[] masterRows = detailTable.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'PO%'");
                DataTable poTable = new DataTable();

                if (masterRows.Length > 0)
                {
                    // Looks up each referenced PO by GUID, together with its local DocKey and
                    // transfer state.
                    poTable = XmlDocConverterHelper.GetFromDocTableInfo("PO", masterRows, "GUID", this.myDBSetting);
                }
                
                foreach (DataRow row in masterRows)
                {
                    string[] fullTranferList = row["FullTransferFromDocList"].ToString().Split(new char[] { ',' });
                    string[] fullTransferDocNoList = row["FullTransferFromDocNoList"].ToString().Split(new char[] { ',' });
                    int foundTransfer = 0;
                    for (int i = 0; i < fullTranferList.Length; i++)
                    {
                        DataRow poRow = poTable.Rows.Find(fullTranferList[i].Replace("PO",""));
                        if (poRow != null)
                        {
                            // True when the document being imported is not yet in this database.
                            bool newTransfer = tmpTable.Rows.Find(row["foreignKey0"])["DocKeyFromDB"] == DBNull.Value;
                            // A PO not yet transferred can be linked, so its GUID is turned back
                            // into the local DocKey.
                            if (!Convert.ToBoolean(poRow["IsTransfer"]))
                            {
                                fullTranferList[i] = fullTranferList[i].Replace(poRow["GUID"].ToString(), poRow["DocKey"].ToString());
                                foundTransfer++;
                            }
                            else if (!newTransfer && tmpTable.Rows.Find(row["foreignKey0"])["DocKeyFromDB"].ToString() == poRow["ToDocKey"].ToString())
                            {
                                fullTranferList[i] = fullTranferList[i].Replace(poRow["GUID"].ToString(), poRow["DocKey"].ToString());
                                foundTransfer++;
                            }
                            else
                            {
                                // Any other transferred PO is dropped from the list and logged.
                                // Its entry is blanked, so fullTransferDocNoList must stay
                                // index-aligned with fullTranferList.
                                WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfXP_POTransfered, row["foreignKey0"].ToString(), i < fullTransferDocNoList.Length ? fullTransferDocNoList[i] : ""));
                                fullTranferList[i] = "";
                            }
                        }
                        else
                        {
                            // A PO missing from this database is also dropped and logged.
                            WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfXP_POCancelled, row["foreignKey0"].ToString(), i < fullTransferDocNoList.Length ? fullTransferDocNoList[i] : ""));
                            fullTranferList[i] = "";
                        }
                    }
                    // Blanked entries leave stray commas. Only the leading and trailing comma are
                    // stripped, so ",PO7," becomes "PO7".
                    string shortText = StringHelper.IListToCommaString(fullTranferList).Trim();
                    if (shortText.EndsWith(","))
                        shortText = shortText.Substring(0, shortText.Length - 1);
                    if (shortText.StartsWith(","))
                        shortText = shortText.Substring(1, shortText.Length - 1);
                    // Nothing left to link, so every source link on the line is cleared.
                    if (shortText.Trim() == "")
                    {
                        row["FromDocType"] = DBNull.Value;
                        row["FromDocNo"] = DBNull.Value;
                        row["FromDocDtlGUID"] = DBNull.Value;
                        row["FullTransferOption"] = DBNull.Value;
                        row["FullTransferFromDocList"] = DBNull.Value;
                    }
                    else if (foundTransfer < fullTranferList.Length)
                    {
                        row["FromDocType"] = DBNull.Value;
                        row["FromDocNo"] = DBNull.Value;
                        row["FromDocDtlGUID"] = DBNull.Value;
                        row["FullTransferFromDocList"] = shortText;
                    }
                    else
                    {
                        row["FullTransferFromDocList"] = shortText;
                    }
                }
            }

            CancelPOCommand commandCancelPO = CancelPOCommand.Create(dbSetting);
            ItemPackageMaintainanceCommand commandPackageMaintenance = ItemPackageMaintainanceCommand.Create(dbSetting);

            foreach (DataRow masterRow in masterTable.Rows) {
                result = "";
                try {
                    if (showProgress) {
                        saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 1);
                    }

                    string tmpSearchCol;
                    if (masterTable.Columns.Contains("GUID") && masterRow["GUID"].ToString().Length > 0)
                        tmpSearchCol = "GUID";
                    else
                        tmpSearchCol = FIRSTATTRIBUTE;

                    object tmpDocKey = dbSetting.ExecuteScalar(String.Format("SELECT DocKey FROM XP WHERE {0}=?", tmpSearchCol), masterRow[tmpSearchCol].ToString());

                    int tmpResult = 0;
                    if (tmpDocKey != null && tmpDocKey.ToString().Length > 0) {
                        tmpResult = 1;
                    }
                    // Checks the requested action against whether the document exists. A non-empty
                    // result stops this document. A Reference result is skipped without logging.
                    result = XmlDocumentSaveData.ValidateImportAction(tmpResult, masterRow["ImportAction"].ToString());
                    if (result != "") {
                        if (showProgress) {
                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 2);
                        }

                        if (String.Compare(result, XmlAction.Reference.ToString(), true) != 0) {
                            WriteErrorLog(string.Format(result, FIRSTATTRIBUTE, masterRow[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));
                        }
                        continue;
                    }

                    // Falls back to the logged-in user when the file names no modifier.
                    string updatedBy = UserAuthentication.GetOrCreate(this.myDBSetting).LoginUserID;
                    if (masterRow["LastModifiedUserID"] != DBNull.Value)
                        updatedBy = masterRow["LastModifiedUserID"].ToString();

                    CancelPO cancelPODoc;
                    if (Convert.ToInt32(tmpResult) > 0) {
                        cancelPODoc = commandCancelPO.Edit(Convert.ToInt64(tmpDocKey));
                        if (String.Compare(masterRow["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0) {
                            if (showProgress) {
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 3);
                            }
                            commandCancelPO.Delete(cancelPODoc.DocKey);
                            continue;
                        }
                        else if (importCriteria.DoNotUpdateSameDoc) {
                            if (showProgress) {
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 3);
                            }
                            cancelPODoc.DisableCheckInactiveItem();
                            if (String.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0) {
                                cancelPODoc.MasterRow["Cancelled"] = Convert.BooleanToText(true);
                                cancelPODoc.Save(updatedBy);
                            }
                            else if (String.Compare(masterRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0) {
                                cancelPODoc.MasterRow["Cancelled"] = Convert.BooleanToText(false);
                                cancelPODoc.Save(updatedBy);
                            }
                            continue;
                        }
                        else {
                            if (String.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0) {
                                cancelPODoc.MasterRow["Cancelled"] = Convert.BooleanToText(true);
                            }
                            else if (String.Compare(masterRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0) {
                                cancelPODoc.MasterRow["Cancelled"] = Convert.BooleanToText(false);
                            }

                        }
                    }
                    else {
                        // These actions need an existing document, so nothing is created for them.
                        if (String.Compare(masterRow["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0 ||
                            String.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0 ||
                            String.Compare(masterRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0) {
                                WriteErrorLog(String.Format(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, masterRow["ImportAction"].ToString(), DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString())));
                                continue;
                        }

                        cancelPODoc = commandCancelPO.AddNew();
                    }
                    // Only columns the XML actually provided overwrite the document, so fields
                    // missing from the file keep their current values.
                    XmlDocumentSaveData.UpdateRow(cancelPODoc.MasterRow, masterRow, tmpExcludeFromMasterColList, this.myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), this.myMasterXMLProvidedColumns);

                    DataTable detailTable2 = cancelPODoc.DataTableDetail;
                    // Found marks lines matched by the import. Lines left unmarked are deleted
                    // after the loop, so the saved document holds exactly the imported lines.
                    detailTable2.Columns.Add(new DataColumn("Found", typeof(bool)));
                    detailTable2.PrimaryKey = new DataColumn[]{ 
                        detailTable2.Columns["GUID"]
                    };

                    DataTable detailTable3 = cancelPODoc.DataTablePackageDetail;
                    detailTable3.Columns.Add(new DataColumn("Found", typeof(bool)));
                    detailTable3.PrimaryKey = new DataColumn[] {
                        detailTable3.Columns["GUID"]
                    };


                    if (detailTable != null) {
                        // foreignKey0 ties a parsed line to its master's DocNo. The value is
                        // quoted for the filter expression.
                        DataRow[] detailRows = detailTable.Select("foreignKey0='" + StringHelper.ToSingleQuoteString((string)cancelPODoc.DocNo) + "'", "Seq");

                        foreach (DataRow detailSaveRow in detailRows) {
                            if (showProgress) {
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 1);
                            }

                            DataRow tmpSDRow = detailTable2.Rows.Find(detailSaveRow["GUID"]);
                            bool isPackage = detailSaveRow["PackageCode"].ToString().Trim().Length != 0;

                            if (tmpSDRow == null) {
                                tmpSDRow = cancelPODoc.AddDetail().DetailRow;
                                // The incoming GUID is reused, so importing the same file again
                                // updates this line instead of adding a new one.
                                if (detailSaveRow["Guid"] != null && detailSaveRow["Guid"] != DBNull.Value) {
                                    tmpSDRow["Guid"] = new Guid(detailSaveRow["Guid"].ToString());
                                }
                                else {
                                    tmpSDRow["Guid"] = Guid.NewGuid();
                                }
                            }

                            tmpSDRow["Found"] = true;
                            XmlDocumentSaveData.UpdateRow(tmpSDRow, detailSaveRow, tmpExcludeFromDetailColList, myDetailBooleanColumn, this.myDetailCustomColumnConverter, null);
                            // Logged and continued, so a broken PO link does not stop the line
                            // from saving.
                            result = AssginSpecialFields(tmpSDRow, detailSaveRow, dbSetting, (string)cancelPODoc.DocNo);
                            if (result != "")
                                WriteErrorLog(result);

                            if (isPackage) {
                                List<string> containsDetailColumns = new List<string>();
                                // Package children use the detail exclusions except SmallestQty,
                                // so their SmallestQty is imported.
                                tmpExcludeFromDetailColList.ForEach(delegate(string colName) {
                                    if (colName != "SmallestQty")
                                        containsDetailColumns.Add(colName);
                                });

                                ItemPackageMaintainance package = commandPackageMaintenance.View(detailSaveRow["PackageCode"].ToString());
                                if (package == null) {
                                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailFindPackage, detailSaveRow["PackageCode"].ToString(), cancelPODoc.DocNo));
                                    // The package line stays in the document without children or
                                    // PackageDocKey. Only its children are skipped.
                                    continue;
                                }
                                tmpSDRow["PackageDocKey"] = package.DocKey;
                                // Children are attached to the package line's key in this
                                // document. The XML DtlKey is used only to find them in the parsed
                                // data.
                                long packageDetailParentDTLKey = Convert.ToInt64(tmpSDRow["DtlKey"]);
                                foreach (DataRow detailPackDetailRow in ds.Tables["packageDetail"].Select("ParentDtlKey=" + detailSaveRow["DtlKey"].ToString(), "Seq")) {
                                    if (showProgress) {
                                        saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 1);
                                    }

                                    tmpSDRow = detailTable3.Rows.Find(detailPackDetailRow["GUID"]);
                                    if (tmpSDRow == null) {
                                        tmpSDRow = cancelPODoc.AddPackageDetail(packageDetailParentDTLKey).DataRow;
                                        if (detailPackDetailRow["Guid"] != null && detailPackDetailRow["Guid"] != DBNull.Value) {
                                            tmpSDRow["Guid"] = new Guid(detailPackDetailRow["Guid"].ToString());
                                        }
                                        else {
                                            tmpSDRow["Guid"] = Guid.NewGuid();

                                        }
                                    }
                                    tmpSDRow["Found"] = true;
                                    XmlDocumentSaveData.UpdateRow(tmpSDRow, detailPackDetailRow, containsDetailColumns, myDetailBooleanColumn, myDetailCustomColumnConverter, null);
                                    result = AssginSpecialFields(tmpSDRow, detailPackDetailRow, dbSetting, (string)cancelPODoc.DocNo);
                                    if (result != "")
                                        WriteErrorLog(result);

                                }
                            }
                        }
                    }
                    // Lines of an existing document that the file no longer contains are removed
                    // here.
                    foreach (DataRow tmpDelRow in detailTable2.Select("Found=false OR Found IS NULL")) {
                        tmpDelRow.Delete();
                    }
                    foreach (DataRow tmpDelRow in detailTable3.Select("Found=false OR Found IS NULL")) {
                        tmpDelRow.Delete();
                    }
                    // The helper column is removed before Save so the command sees only its own
                    // columns.
                    detailTable2.Columns.Remove("Found");
                    detailTable3.Columns.Remove("Found");

                    // Only an existing, edited document has its totals recalculated here.
                    if (Convert.ToInt32(tmpResult) > 0) {
                        cancelPODoc.CalcNetTotal();
                    }

                    // Any placeholder number is turned into the standard new-number marker, so
                    // Save assigns the next real number.
                    if (cancelPODoc.DocNo.ToString().StartsWith("<<New")) {
                        cancelPODoc.DocNo = (DBString)"<<New>>";
                    }
                    cancelPODoc.DisableCheckInactiveItem();
                    cancelPODoc.Save(updatedBy);

                    // Runs after Save because linking the PO needs the saved DocKey and DtlKey. A
                    // document imported as cancelled is not linked.
                    if (String.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) != 0) {
                        foreach (DataRow detailRow in cancelPODoc.DataTableDetail.Rows) {
                            if (detailRow["FullTransferOption"] != DBNull.Value && detailRow["FullTransferFromDocList"].ToString().Trim() != "") {
                                string fromDocType = "";
                                if (detailRow["FullTransferFromDocList"].ToString().Contains("PO"))
                                    fromDocType = "PO";

                                string toDocType = "XP";
                                long toDocKey = cancelPODoc.DocKey;
                                object toDocDtlKey = DBNull.Value;


                                // An option above 1 links down to the line. Otherwise only the
                                // document is linked.
                                if (Convert.ToInt32(detailRow["FullTransferOption"]) > 1)
                                {
                                    toDocDtlKey = Convert.ToInt64(detailRow["DtlKey"]);
                                }

                                XmlDocConverterHelper.UpdateFromDocTable(fromDocType, detailRow, myDBSetting, toDocType, toDocKey, toDocDtlKey);

                            }
                        }
                    }

                    List<object> parameters;
                    string createLastModifiedSQL;
                    {
                        // Runs after Save so the file's created and modified user and time replace
                        // the values Save stamped.
                        XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(masterRow, out parameters, out createLastModifiedSQL);
                        if (createLastModifiedSQL != "") {
                            parameters.Add(cancelPODoc.DocNo.ToString());
                            dbSetting.ExecuteNonQuery("Update XP SET " + createLastModifiedSQL + " WHERE DocNo=?", parameters.ToArray());
                        }

                        // Optional pause between documents to ease load on the database.
                        if (importCriteria.SleepTime > 0) {
                            System.Threading.Thread.Sleep(importCriteria.SleepTime);
                        }
                    }
                }

                catch (CYDETOR.Application.AppException appException) {
                    string stackTrace = "";
                    if (importCriteria.ShowStackTrack) {
                        stackTrace = Localizer.GetString(ImportExportStringId.Code_StackTrack, appException.StackTrace);
                    }

                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString(), appException.Message, stackTrace));
                }
            }
        }

        private void CreateParseTables() {
            // "top 0" returns the column layout only, with no rows.
            this.myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM XP", false));
            this.myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM XPDtl", false));
            this.myParseDs.Tables[0].TableName = "master";
            this.myParseDs.Tables[1].TableName = "detail";
            this.myParseDs.Tables["detail"].Columns.Add("PackageCode");
            this.myParseDs.Tables["detail"].Columns.Add("FromDocDtlGUID");
            this.myParseDs.Tables["detail"].Columns.Add("FullTransferFromDocNoList");


            XmlDocumentParser.RemoveExcludeColumn(this.myMasterExcludeColumn, this.myParseDs.Tables["master"], FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(this.myDetailExcludeColumn, this.myParseDs.Tables["detail"], "");
            // packageDetail is copied before foreignKey0 is added, so only detail rows carry the
            // master link. Package children are found through ParentDtlKey instead.
            DataTable packageDetailTable = this.myParseDs.Tables["detail"].Copy();
            packageDetailTable.TableName = "packageDetail";
            this.myParseDs.Tables.Add(packageDetailTable);
            this.myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
        }

        /// <summary>
        /// Turns the source PO line's GUID into the local PODtl key. Returns a message when the PO
        /// line is missing and returns "" otherwise, leaving the line unlinked.
        /// </summary>
        private string AssginSpecialFields(DataRow saveRow, DataRow sourceRow, DBSetting dbSetting, string docNo) {
            string result = "";
            if (sourceRow["FromDocDtlGUID"] != DBNull.Value && sourceRow["FromDocType"] != DBNull.Value && sourceRow["FromDocType"].ToString() == "PO") {
                object findDtlKey = dbSetting.ExecuteScalar("SELECT DtlKey FROM PODtl WHERE GUID=?", sourceRow["FromDocDtlGUID"].ToString());
                if (findDtlKey != null) {
                    saveRow["FromDocDtlKey"] = Convert.ToInt64(findDtlKey);
                    saveRow["FromDocType"] = sourceRow["FromDocType"].ToString();
                }
                else {
                    result = Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfXP_PONotFound, docNo, saveRow["ItemCode"].ToString(), sourceRow["FromDocNo"].ToString());
                }

            }

            return result;
        }

    }
}
