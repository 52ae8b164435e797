/*
 * Moves credit notes between the CN, CNDtl and SerialNoTrans tables and an XML form in which each
 * credit note element holds nested Detail, PackageDetail and SerialNoTransSubDetail elements.
 * WriteXML loads documents through LoadData, writes them, and adds the distinct master codes they
 * reference to masterXmlDocInput, grouped under master type names. ParseXML reads XML fragments
 * into myParseDs, which is built once and grows with each call. SaveData takes a DataSet shaped
 * like myParseDs and adds, edits, cancels or deletes each credit note, using AssginSpecialFields
 * to turn invoice GUIDs back into local keys. LoadData turns local keys into GUIDs for export, and
 * SaveData turns them back. SaveData also reads myDBSetting, which only WriteXML and ParseXML
 * assign, so one of them must run first on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Data;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Invoicing.Sales.CreditNote;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Stock.ItemPackage;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.ImportExport.ImportData;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Sales
{
    public class XmlDocConverter_CreditNote: IXmlDocumentConverter
    {
        /// <summary>
        /// Name of each credit note element on export, and the table name that DataSet.ReadXml
        /// gives those elements on import, which is why ParseXML switches on it.
        /// </summary>
        public const string DOCUMENTTYPE = "CreditNote";
        /// <summary>
        /// Key column for the document. It is passed to the writer as the first attribute name, and
        /// SaveData falls back to it when a row has no GUID for finding an existing credit note.
        /// </summary>
        public const string FIRSTATTRIBUTE = "DocNo";
        /// <summary>
        /// Tables built from parsed XML. The same DataSet stays in place across ParseXML calls, so
        /// rows from several fragments pile up here until the caller saves them.
        /// </summary>
        private DataSet myParseDs;
        private DBSetting myDBSetting;
        /// <summary>
        /// Running counter handed to ResetNewDocNo and given back by it. ParseXML sets it to zero
        /// whenever the master parse table has no rows.
        /// </summary>
        private int myNewDocCount;

        /// <summary>
        /// Master columns that are neither written to nor parsed from XML.
        /// </summary>
        List<string> myMasterExcludeColumn = new List<string>();
        List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Column names of the last parsed credit note table. ParseXML fills it, and SaveData
        /// passes it to UpdateRow for master rows, so saving depends on an earlier parse.
        /// </summary>
        List<string> myMasterXMLProvidedColumns = new List<string>();
        List<string> myDetailExcludeColumn = new List<string>();
        List<string> myDetailBooleanColumn = new List<string>();
        /// <summary>
        /// Gives DtlType its own to-XML and from-XML conversion, for both detail and package rows.
        /// </summary>
        List<XmlCustomDataTypeColumnConverter> myDetailCustomColumnConverter = new List<XmlCustomDataTypeColumnConverter>();
        List<string> mySerialNoTransSubDetailExcludeColumn = new List<string>();
        List<string> mySerialNoTransSubDetailBooleanColumn = new List<string>();

        public string DocumentType
        {
            get
            {
                return DOCUMENTTYPE;
            }
        }

        public DataSet DS
        {
            get
            {
                return myParseDs;
            }
        }

        public List<string> MasterXMLProvidedColumnList { get { return myMasterXMLProvidedColumns; } }
                
        public XmlDocConverter_CreditNote()
        {
            // DocKey and ReferDocKey are local database keys and stay out of the XML.
            myMasterExcludeColumn.AddRange(new string[] { "DocKey", FIRSTATTRIBUTE, "ReferDocKey" });
            myMasterBooleanColumn.AddRange(new string[] { "PostToStock", "PostToGL", "Cancelled", "CanSync", "InclusiveTax", "IsRoundAdj" });

            // Detail keys that link to other local rows are kept out. FromDocDtlKey is sent as
            // FromDocDtlGUID, and package links are sent as PackageCode.
            myDetailExcludeColumn.AddRange(new string[] { "FOCDtlKey", "DocKey", "FromDocDtlKey", "PackageDocKey" });
            myDetailBooleanColumn.AddRange(new string[] { "MainItem", "PrintOut", "AddToSubTotal", "IsCalcBonusPoint" });
            myDetailCustomColumnConverter.AddRange( new XmlCustomDataTypeColumnConverter[] {
                new XmlCustomDataTypeColumnConverter("DtlType", new ToXMLDataTypeDelegate(XmlDocConverterHelper.DtlTypeToXML), new FromXMLDataTypeDelegate(XmlDocConverterHelper.DtlTypeFromXML))});

            // Serial rows drop their own key and their document key and type, since on import they
            // are tied to whatever credit note is being saved.
            mySerialNoTransSubDetailExcludeColumn.AddRange(new string[] { "TransKey", "DocKey", "DocType" });
            mySerialNoTransSubDetailBooleanColumn.AddRange(new string[] { "Cancelled" });

            // An empty DataSet here is how ParseXML knows the parse tables still have to be
            // created.
            myParseDs = new DataSet();
            myNewDocCount = 0;
        }

        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            // LoadData reads myDBSetting, so it has to be set before LoadData is called.
            myDBSetting = dbSetting;
            XmlAction tempXmlAction = xmlAction;

            DataSet dataSet = LoadData(keys);
            // A master table is missing only when LoadData did not add one, and then nothing is
            // written.
            if (!dataSet.Tables.Contains("master"))
                return;
            DataTable masterTable = dataSet.Tables["master"];
            DataTable detailTable = dataSet.Tables["detail"];
            DataTable serialNoTransSubDetailTable = dataSet.Tables["serialNoTransSubDetail"];

            // Each list below gathers distinct code values from the written documents. After the
            // loop they are handed to AddToMasterXmlDocumentInput under a master type name, so
            // those master records can be exported with the documents.
            List<string> debCode = new List<string>();
            List<string> displayTerm = new List<string>();
            List<string> salesAgent = new List<string>();
            List<string> taxType = new List<string>();
            List<string> currencyCode = new List<string>();
            List<string> userID = new List<string>();
            List<string> memberCode = new List<string>();
            List<string> memberGUID = new List<string>();
            List<string> cnTypes = new List<string>();
            List<string> itemCode = new List<string>();
            List<string> locationCode = new List<string>();
            List<string> projectNo = new List<string>();
            List<string> departmentNo = new List<string>();
            List<string> fontStyleNo = new List<string>();
            List<string> packageCode = new List<string>();

            foreach (DataRow masterRow in masterTable.Rows)
            {
                // Reset for every document, so a Cancel picked for an earlier cancelled row does
                // not carry over to the next row.
                tempXmlAction = xmlAction;

                // Values go through ToString, so a DBNull code becomes an empty string. The
                // Contains check lets that empty string be added only once.
                if (!userID.Contains(masterRow["LastModifiedUserID"].ToString()))
                    userID.Add(masterRow["LastModifiedUserID"].ToString());

                if (!userID.Contains(masterRow["CreatedUserID"].ToString()))
                    userID.Add(masterRow["CreatedUserID"].ToString());

                if (!debCode.Contains(masterRow["DebtorCode"].ToString()))
                    debCode.Add(masterRow["DebtorCode"].ToString());

                if (!locationCode.Contains(masterRow["SalesLocation"].ToString()))
                    locationCode.Add(masterRow["SalesLocation"].ToString());

                if (!displayTerm.Contains(masterRow["DisplayTerm"].ToString()))
                    displayTerm.Add(masterRow["DisplayTerm"].ToString());

                if (!salesAgent.Contains(masterRow["SalesAgent"].ToString()))
                    salesAgent.Add(masterRow["SalesAgent"].ToString());

                if (!cnTypes.Contains(masterRow["CNType"].ToString()))
                    cnTypes.Add(masterRow["CNType"].ToString());

                if (!taxType.Contains(masterRow["Footer1TaxType"].ToString()))
                    taxType.Add(masterRow["Footer1TaxType"].ToString());

                if (!taxType.Contains(masterRow["Footer2TaxType"].ToString()))
                    taxType.Add(masterRow["Footer2TaxType"].ToString());

                if (!taxType.Contains(masterRow["Footer3TaxType"].ToString()))
                    taxType.Add(masterRow["Footer3TaxType"].ToString());

                if (!currencyCode.Contains(masterRow["CurrencyCode"].ToString()))
                    currencyCode.Add(masterRow["CurrencyCode"].ToString());

                if (!memberCode.Contains(masterRow["MemberNo"].ToString()))
                    memberCode.Add(masterRow["MemberNo"].ToString());

                // A cancelled credit note is always written with the Cancel action, whatever
                // action the caller asked for.
                if (Convert.TextToBoolean(masterRow["Cancelled"]))
                    tempXmlAction = XmlAction.Cancel;
                // Opens the document element. It stays open while the detail elements nest inside
                // it and is closed after the detail loop.
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, tempXmlAction, masterRow, myMasterExcludeColumn, 
                    myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                if (detailTable != null)
                {
                    // DocKey is numeric and goes into the filter unquoted. Lines are written in
                    // seq order.
                    foreach (DataRow detailRow in detailTable.Select("DocKey=" + masterRow["DocKey"].ToString(), "seq"))
                    {
                        //check whether it is a parent record
                        if (detailRow["ItemCode"].ToString().Trim().Length==0 || detailRow["ParentDtlKey"].ToString().Trim().Length==0)
                        {
                            bool isPackage = detailRow["PackageDocKey"].ToString().Trim().Length != 0;

                            // Codes are collected only from top-level rows. The item codes,
                            // locations and tax types of package components are not added to these
                            // lists.
                            if (!itemCode.Contains(detailRow["ItemCode"].ToString()))
                                itemCode.Add(detailRow["ItemCode"].ToString());

                            if (!locationCode.Contains(detailRow["Location"].ToString()))
                                locationCode.Add(detailRow["Location"].ToString());

                            if (!departmentNo.Contains(detailRow["DeptNo"].ToString()))
                                departmentNo.Add(detailRow["DeptNo"].ToString());

                            if (!projectNo.Contains(detailRow["projNo"].ToString()))
                                projectNo.Add(detailRow["projNo"].ToString());

                            if (!taxType.Contains(detailRow["TaxType"].ToString()))
                                taxType.Add(detailRow["TaxType"].ToString());
                            
                            if (!fontStyleNo.Contains(detailRow["fontStyle"].ToString()))
                                fontStyleNo.Add(detailRow["fontStyle"].ToString());

                            // The value collected under "Package" is the PackageDocKey, not the
                            // PackageCode text.
                            if (detailRow["PackageDocKey"].ToString().Trim().Length != 0)
                                if (!packageCode.Contains(detailRow["PackageDocKey"].ToString()))
                                    packageCode.Add(detailRow["PackageDocKey"].ToString());

                            // The Detail element is left open so package components and serial
                            // rows can nest inside it. It is closed near the end of this block.
                            XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction, detailRow, myDetailExcludeColumn,
                                myDetailBooleanColumn, myDetailCustomColumnConverter);

                            if (isPackage == true)
                            {
                                // Components are the rows whose ParentDtlKey equals this line's
                                // DtlKey, taken in Seq order. For example, a package line with
                                // DtlKey 10 and two components with ParentDtlKey 10 gives two
                                // PackageDetail elements inside Detail 10.
                                foreach (DataRow detailPackageRow in detailTable.Select("ParentDtlKey=" + detailRow["DtlKey"].ToString(), "Seq"))
                                {
                                    XmlDocumentWriter.WriteStartElement(xmlWriter, "PackageDetail", "", XmlAction.NoAction, detailPackageRow, myDetailExcludeColumn,
                                      myDetailBooleanColumn, myDetailCustomColumnConverter);


                                    if (serialNoTransSubDetailTable != null)
                                    {
                                        // Serial rows that belong to a component go inside that
                                        // component's PackageDetail element, not inside the parent
                                        // Detail.
                                        foreach (DataRow serialNoTransSubDetailRow in serialNoTransSubDetailTable.Select("DtlKey=" + detailPackageRow["DtlKey"].ToString()))
                                        {
                                            XmlDocumentWriter.WriteStartElement(xmlWriter, "SerialNoTransSubDetail", "", XmlAction.NoAction, serialNoTransSubDetailRow, mySerialNoTransSubDetailExcludeColumn,
                                                mySerialNoTransSubDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                                            XmlDocumentWriter.WriteEndElement(xmlWriter);
                                        }
                                    }
                                    XmlDocumentWriter.WriteEndElement(xmlWriter);
                                }
                            }



                            // Serial rows of the top-level line itself, written after any
                            // PackageDetail children but still inside the Detail element.
                            if (serialNoTransSubDetailTable != null)
                            {
                                foreach (DataRow serialNoTransSubDetailRow in serialNoTransSubDetailTable.Select("DtlKey=" + detailRow["DtlKey"].ToString()))
                                {
                                    XmlDocumentWriter.WriteStartElement(xmlWriter, "SerialNoTransSubDetail", "", XmlAction.NoAction, serialNoTransSubDetailRow, mySerialNoTransSubDetailExcludeColumn,
                                        mySerialNoTransSubDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                                    XmlDocumentWriter.WriteEndElement(xmlWriter);
                                }
                            }

                            XmlDocumentWriter.WriteEndElement(xmlWriter);
                        }
                    }
                }

                // Closes the document element opened before the detail loop.
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }

            // Runs only once every document has been written, so each list holds codes from the
            // whole batch.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(debCode, ref masterXmlDocInput, "Debtor" );
            XmlDocumentWriter.AddToMasterXmlDocumentInput(displayTerm, ref masterXmlDocInput, "DisplayTerm" );
            XmlDocumentWriter.AddToMasterXmlDocumentInput(salesAgent, ref masterXmlDocInput, "SalesAgent" );
            XmlDocumentWriter.AddToMasterXmlDocumentInput(taxType, ref masterXmlDocInput, "TaxType" );
            XmlDocumentWriter.AddToMasterXmlDocumentInput(currencyCode, ref masterXmlDocInput, "Currency" );
            XmlDocumentWriter.AddToMasterXmlDocumentInput(userID, ref masterXmlDocInput, "Users" );
            XmlDocumentWriter.AddToMasterXmlDocumentInput(memberCode, ref masterXmlDocInput, "Member" );
            XmlDocumentWriter.AddToMasterXmlDocumentInput(cnTypes, ref masterXmlDocInput, "CNType") ;
            XmlDocumentWriter.AddToMasterXmlDocumentInput(itemCode, ref masterXmlDocInput, "Item") ;
            XmlDocumentWriter.AddToMasterXmlDocumentInput(locationCode, ref masterXmlDocInput, "Location") ;
            XmlDocumentWriter.AddToMasterXmlDocumentInput(projectNo, ref masterXmlDocInput, "Project") ;
            XmlDocumentWriter.AddToMasterXmlDocumentInput(departmentNo, ref masterXmlDocInput, "Dept") ;
            XmlDocumentWriter.AddToMasterXmlDocumentInput(fontStyleNo, ref masterXmlDocInput, "FontStyle");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(packageCode, ref masterXmlDocInput, "Package");
        }

        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            // CreateParseTables needs myDBSetting for its schema queries, so it is assigned first.
            myDBSetting = dbSetting;
            //START CREATE PARSE TABLE
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();

            // When no master rows are waiting, new document numbering starts again from zero.
            if (myParseDs.Tables["master"].Rows.Count == 0)
                myNewDocCount = 0;
            //END CREATE PARSE TABLE

            DataSet tempDs = new DataSet();
            // ReadXml names each inferred table after its element, which gives the table names
            // matched in the switch below.
            tempDs.ReadXml(reader);

            // Only for XML made by a third party. The number of detail and package rows already
            // parsed is passed in, for example 5 + 3 = 8, so the helper can allow for rows left by
            // earlier calls.
            if (xmlCreator == XmlCreator.ThirdParty)
                XmlDocConverterHelper.ResetKeyNSeq(tempDs, myParseDs.Tables["detail"].Rows.Count + myParseDs.Tables["packageDetail"].Rows.Count);

            List<String> companyPaymentReferList = new List<string>();
            // Sets placeholder document numbers and updates the shared counter. The list it
            // returns is passed only when the Detail table is parsed.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(tempDs, DOCUMENTTYPE, FIRSTATTRIBUTE, myNewDocCount, out companyPaymentReferList);

            //START COPY TABLE TO PARSE DATASET
            foreach (DataTable table in tempDs.Tables)
            {                
                // Tables with any other name are ignored. A target table that does not exist is
                // skipped.
                switch (table.TableName)
                {
                    case DOCUMENTTYPE: 
                        // Records which master columns this fragment actually supplied, replacing
                        // the list kept from any earlier fragment.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, table );
                        if (myParseDs.Tables.Contains("master"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], table, new List<string>());
                        break;
                    case "Detail":
                        if (myParseDs.Tables.Contains("detail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], table, companyPaymentReferList);
                        break;
                    case "PackageDetail":
                        if (myParseDs.Tables.Contains("packageDetail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["packageDetail"], table, new List<string>());
                        break;
                    case "SerialNoTransSubDetail":
                        if (myParseDs.Tables.Contains("serialNoTransSubDetail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["serialNoTransSubDetail"], table, new List<string>());
                        break;
                }
            }
            //END COPY TABLE TO PARSE DATASET
        }

        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            List<string> masterExcludesCol = new List<string>();
            List<string> detailExcludesCol = new List<string>();
            // Progress is reported only when a delegate is supplied. WriteErrorLog is called
            // without a null check, so callers have to supply it.
            bool saveLog = (saveProgress != null);
            string error = "";

            // Import-only and total columns are kept out of the copy into the credit note's master
            // row.
            masterExcludesCol.AddRange(new string[] { "ImportAction", "Footer1LocalAmt", "Footer2LocalAmt", "Footer3LocalAmt",
                "Total", "NetTotal", "LocalNetTotal", "AnalysisNetTotal", "LocalAnalysisNetTotal",
                "LocalTax", "TaxCurrencyTax", "LocalTaxableAmt", "TaxCurrencyTaxableAmt", "LocalExTax", "LocalTotalCost" });
            // Keys, sequence and link columns are excluded because later steps fill them:
            // FromDocDtlKey by AssginSpecialFields, PackageDocKey by the package lookup, DtlKey by
            // AddDetail.
            detailExcludesCol.AddRange(new string[] { "DtlKey", "SmallestQty", "SmallestUnitPrice", "FromDocType", 
                "FromDocDtlKey", "PackageDocKey", "ParentDtlKey", "SubTotalExTax", "LocalTax", "TaxCurrencyTax", "LocalTaxableAmt", "TaxCurrencyTaxableAmt", "LocalSubTotal",
                "Guid", "foreignKey0", "Seq"});

            if (!ds.Tables.Contains("master"))
                return;
            DataTable masterTable = ds.Tables["master"];
            DataTable detailTable = null;
            if (ds.Tables.Contains("detail"))
            {
                // The copy means rewriting FullTransferFromDocList below leaves the caller's
                // DataSet unchanged. Package and serial rows are still read from ds.
                detailTable = ds.Tables["detail"].Copy();

                //START SETUP FOR GUID ASSIGNMENT IN fullTransferFromDocList and set DocKey from DB
                DataTable masterTableTemp = masterTable.Copy();
                masterTableTemp.Columns.Add("DocKeyFromDB", typeof(string));
                foreach (DataRow saveRow in masterTableTemp.Rows)
                {
                    string sqlColumn;
                    // Existing documents are found by GUID when the import row has one, and by
                    // DocNo otherwise. SaveData repeats the same rule for every row.
                    if (masterTable.Columns.Contains("GUID") && saveRow["GUID"].ToString().Length > 0)
                        sqlColumn = "GUID";
                    else
                        sqlColumn = FIRSTATTRIBUTE;
                    
                    object docKey = dbSetting.ExecuteScalar(string.Format("SELECT DocKey FROM CN WHERE {0}=?",
                        sqlColumn), saveRow[sqlColumn].ToString());
                    // DocKeyFromDB stays DBNull when no matching credit note exists yet.
                    if (Convert.ToInt64(docKey) > 0)
                        saveRow["DocKeyFromDB"] = docKey.ToString();
                }
                // Keyed on DocNo so detail rows can reach their master through foreignKey0, which
                // holds the parent's DocNo.
                masterTableTemp.PrimaryKey = new DataColumn[] { masterTableTemp.Columns["DocNo"] };
                
                //CreditNote has both FullTransferFromDocList and FromDocList
                DataRow[] detailRows = detailTable.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'IV%'");
                DataTable fromDocTable = new DataTable();
                if (detailRows.Length > 0)
                    fromDocTable = XmlDocConverterHelper.GetFromDocTableInfo("IV", detailRows, "GUID", myDBSetting);
                foreach(DataRow r in detailRows)
                {                    
                    string[] transferCol = r["FullTransferFromDocList"].ToString().Split(',');
                    string[] sourceDocNo = r["FullTransferFromDocNoList"].ToString().Split(',');
                    int transRow = 0;
                    for (int i = 0; i < transferCol.Length; i++)
                    {
                        DataRow fromDocInfoRow = fromDocTable.Rows.Find(transferCol[i].Replace("IV",""));

                        if (fromDocInfoRow != null)
                        {                            
                            // True when the credit note being imported does not exist in the
                            // database yet.
                            bool doNotTransferFlag = (masterTableTemp.Rows.Find(r["foreignKey0"])["DocKeyFromDB"] == DBNull.Value);
                            // An invoice that has not been transferred can be linked: its GUID in
                            // the entry is swapped for the invoice DocKey, and the entry counts as
                            // converted.
                            if (Convert.ToBoolean(fromDocInfoRow["IsTransfer"]) == false)
                            {
                                transferCol[i] = transferCol[i].Replace(fromDocInfoRow["GUID"].ToString(), fromDocInfoRow["DocKey"].ToString());
                                transRow++;
                            }
                            else if (doNotTransferFlag == false && masterTableTemp.Rows.Find(r["foreignKey0"])["DocKeyFromDB"].ToString() == fromDocInfoRow["ToDocKey"].ToString())
                            {
                                transferCol[i] = transferCol[i].Replace(fromDocInfoRow["GUID"].ToString(), fromDocInfoRow["DocKey"].ToString());
                                transRow++;
                            }
                            else
                            {
                                // Any other transferred invoice cannot be linked. The entry is
                                // blanked and logged with its document number, and the index check
                                // covers a number list shorter than the key list.
                                WriteErrorLog.Invoke(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfCN_InvoiceTransfered, r["foreignKey0"].ToString(), (i < sourceDocNo.Length ? sourceDocNo[i] : "")));
                                transferCol[i] = "";
                            }
                        }
                        else
                        {
                            // The invoice GUID was not found at all. The entry is dropped and
                            // logged under the cancelled-invoice message.
                            WriteErrorLog.Invoke(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfCN_InvoiceCancelled, r["foreignKey0"].ToString(), (i < sourceDocNo.Length ? sourceDocNo[i] : "")));
                            transferCol[i] = "";
                        }
                    }
                    // Blanked entries leave empty list items. Only one leading comma and one
                    // trailing comma are removed here.
                    string fullTransferFromDocListString = StringHelper.IListToCommaString(transferCol).Trim();
                    if (fullTransferFromDocListString.EndsWith(","))
                        fullTransferFromDocListString = fullTransferFromDocListString.Substring(0, fullTransferFromDocListString.Length - 1);
                    if (fullTransferFromDocListString.StartsWith(","))
                        fullTransferFromDocListString = fullTransferFromDocListString.Substring(1, fullTransferFromDocListString.Length - 1);
                    // No invoice could be linked, so every transfer and source link field on the
                    // line is cleared.
                    if (fullTransferFromDocListString.Trim() == "")
                    {
                        r["FromDocType"] = DBNull.Value;
                        r["FromDocNo"] = DBNull.Value;
                        r["FromDocDtlGUID"] = DBNull.Value;
                        r["FullTransferOption"] = DBNull.Value;
                        r["FullTransferFromDocList"] = DBNull.Value;
                    }
                    else if (transRow < transferCol.Length)
                    {
                        r["FromDocType"] = DBNull.Value;
                        r["FromDocNo"] = DBNull.Value;
                        r["FromDocDtlGUID"] = DBNull.Value;
                        r["FullTransferFromDocList"] = fullTransferFromDocListString;
                    }
                    else
                        r["FullTransferFromDocList"] = fullTransferFromDocListString;
                }
                //END SETUP FOR GUID ASSIGNMENT IN fullTransferFromDocList
            }

            // The commands are created once and reused for every document in the loop.
            CreditNoteCommand cnCommand = CreditNoteCommand.Create(dbSetting);
            ItemPackageMaintainanceCommand packageCommand = ItemPackageMaintainanceCommand.Create(dbSetting);
            
            //START SAVE WITH DATATABLE
            foreach (DataRow saveRow in masterTable.Rows)
            {
                // Cleared for each document, so an error from the previous document is not
                // reported again.
                error = "";
                try
                {
                    if (saveLog)     
                        saveProgress.Invoke(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, saveRow[FIRSTATTRIBUTE].ToString()), 1);

                    string sqlColumn;
                    if (masterTable.Columns.Contains("GUID") && saveRow["GUID"].ToString().Length > 0)
                        sqlColumn = "GUID";
                    else
                        sqlColumn = FIRSTATTRIBUTE;

                    // Looks the document up again with the same GUID-or-DocNo rule. A null or
                    // empty result means the credit note is new.
                    object docKey = dbSetting.ExecuteScalar(string.Format("SELECT DocKey FROM CN WHERE {0}=?", 
                        sqlColumn), saveRow[sqlColumn].ToString());
                    int alreadyExist = 0;
                    if (docKey != null && docKey.ToString().Length>0)
                        alreadyExist = 1;
                    
                    // An empty result means the import action suits whether the document exists. A
                    // Reference result skips the row without logging. Any other result is a format
                    // string filled with the key name, document number and type.
                    string errorMsg = XmlDocumentSaveData.ValidateImportAction(alreadyExist, saveRow["ImportAction"].ToString());
                    if (errorMsg != "")
                    {
                        if (saveLog)
                            saveProgress.Invoke(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, saveRow[FIRSTATTRIBUTE].ToString()), 3);

                        if (string.Compare(errorMsg, XmlAction.Reference.ToString(), true) != 0)
                        {
                            WriteErrorLog.Invoke(string.Format(errorMsg, FIRSTATTRIBUTE, saveRow[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));
                        }
                        continue;
                    }

                    CreditNote cn;
                    // Saves run under the current login user unless the import row names a last
                    // modifier.
                    string userName = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;

                    if (saveRow["LastModifiedUserID"] != DBNull.Value)
                        userName = saveRow["LastModifiedUserID"].ToString();

                    if (Convert.ToInt32(alreadyExist) > 0)
                    {
                        // The existing credit note is loaded so the steps below change it in
                        // place.
                        cn = cnCommand.Edit(Convert.ToInt64(docKey));
                        // Delete removes the existing credit note and skips the rest of the steps
                        // for this row.
                        if (string.Compare(saveRow["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                            if (saveLog) saveProgress.Invoke(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, saveRow[FIRSTATTRIBUTE].ToString()), 3);

                            cnCommand.Delete(cn.DocKey);
                            continue;
                        }
                        else
                        {
                            // With DoNotUpdateSameDoc set, an existing document's content is left
                            // alone. Only Cancel and UnCancel are applied and saved, and any other
                            // action saves nothing.
                            if (importCriteria.DoNotUpdateSameDoc)
                            {
                                if (saveLog) saveProgress.Invoke(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, saveRow[FIRSTATTRIBUTE].ToString()), 3);
                                cn.DisableCheckInactiveItem();
                                if (string.Compare(saveRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                                {
                                    cn.MasterRow["Cancelled"] = Convert.BooleanToText(true);
                                    cn.Save(userName);
                                }
                                else if (string.Compare(saveRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                                {
                                    cn.MasterRow["Cancelled"] = Convert.BooleanToText(false);
                                    cn.Save(userName);
                                }
                                continue;
                            }
                            // Without that option, the cancel flag is set here and the full update
                            // below continues.
                            if (string.Compare(saveRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            {
                                cn.MasterRow["Cancelled"] = Convert.BooleanToText(true);
                            }
                            else if (string.Compare(saveRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                            {
                                cn.MasterRow["Cancelled"] = Convert.BooleanToText(false);
                            }
                        }
                    }
                    else
                    {
                        // Delete, Cancel and UnCancel need an existing document, so on a new one
                        // they are logged and skipped.
                        if (string.Compare(saveRow["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0 ||
                            string.Compare(saveRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0 ||
                            string.Compare(saveRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                        {
                            WriteErrorLog.Invoke(string.Format(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, saveRow["ImportAction"].ToString(), DOCUMENTTYPE, saveRow[FIRSTATTRIBUTE].ToString())));
                            continue;
                        }
                        cn = cnCommand.AddNew();
                    }

                    //assign masterRow
                    XmlDocumentSaveData.UpdateRow(cn.MasterRow, saveRow, masterExcludesCol,
                        myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);

                    // Found marks which existing lines the import still contains. Rows it matches
                    // or adds are set true, and rows left unmarked are deleted before saving. GUID
                    // as primary key lets Find match import rows to existing rows.
                    DataTable detailTemp = cn.DataTableDetail;
                    detailTemp.Columns.Add(new DataColumn("Found", typeof(bool)));
                    detailTemp.PrimaryKey = new DataColumn[] { detailTemp.Columns["GUID"] };

                    DataTable packageTemp = cn.DataTablePackageDetail;
                    packageTemp.Columns.Add(new DataColumn("Found", typeof(bool)));
                    packageTemp.PrimaryKey = new DataColumn[] { packageTemp.Columns["GUID"] };

                    // This method sets Found only on detail and package rows. Serial rows are
                    // deleted at the end unless something else has marked them Found.
                    cn.DataTableSerialNo.Columns.Add(new DataColumn("Found", typeof(bool)));
                    cn.DataTableSerialNo.PrimaryKey = new DataColumn[] { cn.DataTableSerialNo.Columns["GUID"] };

                    if (detailTable != null)
                    {
                        // Detail rows are tied to their document through foreignKey0, matched
                        // against the DocNo after the master copy and quoted for the filter. They
                        // are processed in Seq order.
                        DataRow[] selectedRows = detailTable.Select("foreignKey0='" + StringHelper.ToSingleQuoteString(cn.DocNo) + "'", "Seq");
                        foreach (DataRow saveDetailRow in selectedRows)
                        {
                            if (saveLog)
                                saveProgress.Invoke(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, saveRow[FIRSTATTRIBUTE].ToString()), 1);

                            DataRow savingDetailRow = detailTemp.Rows.Find(saveDetailRow["GUID"]);

                            // A line counts as a package when it has a PackageCode. PackageDocKey
                            // is excluded from the copy and set from the package lookup below.
                            bool isPackage = (saveDetailRow["PackageCode"].ToString().Trim().Length != 0);
                            if (savingDetailRow == null)
                            {
                                // An import row with no matching existing GUID becomes a new line.
                                // It keeps the imported GUID, or gets a new one if none was given.
                                savingDetailRow = cn.AddDetail().DetailRow;
                                if (saveDetailRow["Guid"] != null && saveDetailRow["Guid"] != DBNull.Value)
                                    savingDetailRow["Guid"] = new Guid(saveDetailRow["Guid"].ToString());
                                else
                                    savingDetailRow["Guid"] = Guid.NewGuid();
                            }
                            savingDetailRow["Found"] = true;

                            XmlDocumentSaveData.UpdateRow(savingDetailRow, saveDetailRow, detailExcludesCol, myDetailBooleanColumn, myDetailCustomColumnConverter, null);

                            // Resolves the invoice line link and the serial rows. Any error is
                            // logged, but the line is still saved.
                            error = AssginSpecialFields(savingDetailRow, saveDetailRow, dbSetting, ds, cn.DocKey, saveProgress, cn.DataTableSerialNo, cn.DocNo);
                            if (error != "")
                                WriteErrorLog.Invoke(error);
                            //END ASSIGN SPECIAL FIELDS

                            if (isPackage == true)
                            {
                                // Component rows use the detail exclusions minus SmallestQty, so
                                // their SmallestQty is copied from the import. That leaves 15 of
                                // the 16 detail exclusions.
                                List<string> excludesColDetailPackage = new List<string>();
                                detailExcludesCol.ForEach(delegate(string colName)
                                {
                                    if (colName != "SmallestQty")
                                        excludesColDetailPackage.Add(colName);
                                }
                                );

                                ItemPackageMaintainance package;
                                package = packageCommand.View(saveDetailRow["PackageCode"].ToString());
                                // When the package code is unknown, its components are skipped.
                                // The line itself stays marked Found and is saved without a
                                // PackageDocKey.
                                if (package == null)
                                {
                                    WriteErrorLog.Invoke(Localizer.GetString(ImportExportStringId.ErrorMessage_FailFindPackage, saveDetailRow["PackageCode"].ToString(), cn.DocNo));
                                    continue;
                                }

                                savingDetailRow["PackageDocKey"] = package.DocKey;

                                // Components are attached to the saved line's DtlKey. They are
                                // selected by the import row's DtlKey, because ParentDtlKey in the
                                // package table still holds import-side keys. The packageDetail
                                // table is read without a Contains check.
                                long parentDocKey = Convert.ToInt64(savingDetailRow["DtlKey"]);
                                DataRow[] saveDetailPackageRowArray = ds.Tables["packageDetail"].Select("ParentDtlKey=" + saveDetailRow["DtlKey"].ToString(), "Seq");
                                foreach (DataRow saveDetailPackageRow in saveDetailPackageRowArray)
                                {
                                    if (saveLog)
                                        saveProgress.Invoke(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, saveRow[FIRSTATTRIBUTE].ToString()), 1);

                                    // Same GUID match-or-add rule as for detail lines, applied to
                                    // the package component table.
                                    DataRow savingPackageDetailRow = packageTemp.Rows.Find(saveDetailPackageRow["GUID"]);
                                    if (savingPackageDetailRow == null)
                                    {
                                        savingPackageDetailRow = cn.AddPackageDetail(parentDocKey).DataRow;
                                        if (saveDetailPackageRow["Guid"] != null && saveDetailPackageRow["Guid"] != DBNull.Value)
                                            savingPackageDetailRow["Guid"] = new Guid(saveDetailPackageRow["Guid"].ToString());
                                        else
                                            savingPackageDetailRow["Guid"] = Guid.NewGuid();
                                    }
                                    savingPackageDetailRow["Found"] = true;

                                    XmlDocumentSaveData.UpdateRow(savingPackageDetailRow, saveDetailPackageRow, excludesColDetailPackage, myDetailBooleanColumn, myDetailCustomColumnConverter, null);

                                    //START ASSIGN SPECIAL FIELDS
                                    error = AssginSpecialFields(savingPackageDetailRow, saveDetailPackageRow, dbSetting, ds, cn.DocKey, saveProgress, cn.DataTableSerialNo, cn.DocNo);
                                    if (error != "")
                                        WriteErrorLog.Invoke(error);
                                    //END ASSIGN SPECIAL FIELDS                                
                                }
                            }
                        }
                    }

                    // Lines, components and serial rows not marked by this import are deleted, so
                    // the saved document holds only what the XML supplied.
                    foreach (DataRow dtlRow in detailTemp.Select("Found=false OR Found IS NULL"))
                        dtlRow.Delete();

                    foreach (DataRow pkgRow in packageTemp.Select("Found=false OR Found IS NULL"))
                        pkgRow.Delete();

                    foreach (DataRow serialNoRow in cn.DataTableSerialNo.Select("Found=false OR Found IS NULL"))
                        serialNoRow.Delete();
                    
                    // The helper columns come off only after the deletes that still filter on
                    // them, and before Save.
                    detailTemp.Columns.Remove("Found");
                    packageTemp.Columns.Remove("Found");
                    cn.DataTableSerialNo.Columns.Remove("Found");
                    
                    // Totals are recalculated only for credit notes that already existed.
                    if (Convert.ToInt64(alreadyExist) > 0)
                        cn.CalcNetTotal();

                    //If doc.docno is a New one then docno will be <<New#####>> then
                    //when coming to save will give error "New Document No cannot be used in edit mode" 
                    //so we do a quick fix as following..
                    if (cn.DocNo.ToString().StartsWith("<<New"))
                        cn.DocNo = "<<New>>";

                    // Inactive-item checking is turned off before saving.
                    cn.DisableCheckInactiveItem();
                    cn.Save(userName);
                    
                    //START ASSIGN CHANGE VALUE TO TRANSFERRED DOCDtl
                    if (string.Compare(saveRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) != 0)
                    {
                        foreach (DataRow r in cn.DataTableDetail.Rows)
                        {
                            if (r["FullTransferOption"] != DBNull.Value)
                            {
                                if (r["FullTransferFromDocList"].ToString().Trim() != "")
                                {
                                    string fromDocType = "";
                                    // Any list containing "IV" is treated as invoice-sourced.
                                    // Otherwise an empty source type is passed.
                                    if (r["FullTransferFromDocList"].ToString().Contains("IV"))
                                        fromDocType = "IV";

                                    string toDocType = "CN";
                                    long toDocKey = cn.DocKey;

                                    object toDocDtlKey = DBNull.Value;
                                    // The target line key is passed only when FullTransferOption
                                    // is above 1. For example, option 1 passes DBNull and option 2
                                    // passes this line's DtlKey.
                                    if (Convert.ToInt32(r["FullTransferOption"]) > 1)
                                        toDocDtlKey = Convert.ToInt64(r["DtlKey"]);
                                    
                                    XmlDocConverterHelper.UpdateFromDocTable(fromDocType, r, myDBSetting, 
                                        toDocType, toDocKey, toDocDtlKey);
                                }
                            }                            
                        }
                    }
                    //END ASSIGN CHANGE VALUE TO TRANSFERRED DOCDtl

                    List<object> parameters;
                    string updatelastModifiedUserAndDateSQLString;

                    // The created and last-modified SET clause comes from the import row. DocNo is
                    // added as the last parameter to match the WHERE placeholder. Because this
                    // runs after Save, it replaces whatever Save stored in those columns.
                    XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(saveRow, out parameters, out updatelastModifiedUserAndDateSQLString);
                    
                    if (updatelastModifiedUserAndDateSQLString != "")
                    {
                        parameters.Add(cn.DocNo.ToString());
                        dbSetting.ExecuteNonQuery("Update CN SET " + updatelastModifiedUserAndDateSQLString +
                            " WHERE DocNo=?", parameters.ToArray());
                    }

                    // Optional pause between documents, in milliseconds, as Thread.Sleep takes it.
                    if (importCriteria.SleepTime > 0)
                        System.Threading.Thread.Sleep(importCriteria.SleepTime);
                    
                }
                catch (AppException exc)
                {
                    // Only AppException is caught, so that document is logged and the loop goes
                    // on. Any other exception type ends the whole save.
                    string stackStrace = "";
                    if (importCriteria.ShowStackTrack)
                        stackStrace = Localizer.GetString(ImportExportStringId.Code_StackTrack, exc.StackTrace);

                    WriteErrorLog.Invoke(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE, saveRow[FIRSTATTRIBUTE].ToString(), exc.Message, stackStrace));
                }
            }
        }

        private void CreateParseTables()
        {
            // "top 0" returns the column layout with no rows. The tables are added in this order
            // so they can be renamed by index.
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM CN", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM CNDtl", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM SerialNoTrans", false));

            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";
            // Extra columns that CNDtl lacks, matching the ones LoadData adds on export, so parsed
            // and exported detail tables have the same shape.
            myParseDs.Tables["detail"].Columns.Add("PackageCode");
            myParseDs.Tables["detail"].Columns.Add("FromDocDtlGUID");
            myParseDs.Tables["detail"].Columns.Add("FullTransferFromDocNoList");
            
            myParseDs.Tables[2].TableName = "serialNoTransSubDetail";

            // The exclusion lists also decide which columns the parse tables lack. The master call
            // gets FIRSTATTRIBUTE and the others get an empty string.
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");
            XmlDocumentParser.RemoveExcludeColumn(mySerialNoTransSubDetailExcludeColumn, myParseDs.Tables["serialNoTransSubDetail"], "");

            //USE detail table's structure to create a package detail table
            DataTable packageDtlTable = myParseDs.Tables["detail"].Copy();
            packageDtlTable.TableName = "packageDetail";
            myParseDs.Tables.Add(packageDtlTable);
            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));            
        }

        private DataSet LoadData(params string[] keys)
        {
            DataSet returnDs = new DataSet();
            string q = "";
            
            // All keys go into one comma-separated string, sent as the single parameter that
            // List(?) expands in each query.
            q = StringHelper.IListToCommaString(keys);

            string sql = "SELECT * FROM CN WHERE DocKey IN (SELECT * FROM List(?))";
            // PackageCode comes from the joined Package row. FromDocDtlGUID is filled only for
            // lines sourced from IV and is NULL otherwise.
            string detailSQL = "SELECT d.*, p.PackageCode, " +
                "FromDocDtlGUID = CASE WHEN d.FromDocType = 'IV' THEN (SELECT q.GUID FROM IVDTL q WHERE q.DtlKey=d.FromDocDtlKey) END "+
                "FROM CNDtl d LEFT OUTER JOIN Package p ON p.DocKey=d.PackageDocKey WHERE d.DocKey IN (SELECT * FROM List(?))";
            string serialNoTransSubDetailSQL = "SELECT * FROM SerialNoTrans WHERE DocKey IN(SELECT * FROM List(?))";
            
            DataTable masterTable = myDBSetting.GetDataTable(sql, false, q);
            DataTable detailTable = myDBSetting.GetDataTable(detailSQL, false, q);
            DataTable serialNoTransSubDetailTable = myDBSetting.GetDataTable(serialNoTransSubDetailSQL, false, q);

            masterTable.TableName = "master";
            detailTable.TableName = "detail";
            serialNoTransSubDetailTable.TableName = "serialNoTransSubDetail";

            // Holds the invoice document numbers in the same order as the transfer list, so import
            // error messages can name each source.
            detailTable.Columns.Add("FullTransferFromDocNoList");
            DataRow[] detailRows = detailTable.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'IV%'");
            DataTable fromDocTable = new DataTable();
            if (detailRows.Length > 0)
                fromDocTable = XmlDocConverterHelper.GetFromDocTableInfo("IV", detailRows, "DocKey", myDBSetting);
            foreach (DataRow r in detailRows)
            {
                List<string> fromDocNo = new List<string>();
                string[] transferCol = r["FullTransferFromDocList"].ToString().Split(',');
                for (int i = 0; i < transferCol.Length; i++)
                {
                    DataRow fromDocInfoRow = fromDocTable.Rows.Find(transferCol[i].Replace("IV",""));
                    if (fromDocInfoRow != null)
                    {
                        transferCol[i] = transferCol[i].Replace(fromDocInfoRow["DocKey"].ToString(), fromDocInfoRow["GUID"].ToString());
                        // An empty number is added for an unknown invoice so the two lists keep
                        // the same positions. SaveData relies on this when it reads sourceDocNo by
                        // index.
                        fromDocNo.Add(fromDocInfoRow[FIRSTATTRIBUTE].ToString());
                    }                    
                    else
                        fromDocNo.Add("");
                }
                r["FullTransferFromDocList"] = StringHelper.IListToCommaString(transferCol);
                r["FullTransferFromDocNoList"] = StringHelper.IListToCommaString(fromDocNo.ToArray());
            }

            // Each table is added only when the query returned one. WriteXML checks that the
            // master table is present.
            if (masterTable != null)
                returnDs.Tables.Add(masterTable);

            if (detailTable != null)
                returnDs.Tables.Add(detailTable);

            if (serialNoTransSubDetailTable != null)
                returnDs.Tables.Add(serialNoTransSubDetailTable);      

            return returnDs;
        }

        //this special fields are fields which need reference from other DocType
        private string AssginSpecialFields(DataRow saveRow, DataRow sourceRow, DBSetting dbSetting, DataSet ds, long docKey, ProgressSaveTableUpdateDelegate saveProgress, DataTable dtblSerialNo, string docNo)
        {
            // Only the invoice-link failure is returned here. The caller logs it, and saving goes
            // on.
            string errorString = "";

            //START ASSIGN SPECIAL FIELDS FromDocNo NEEDS INVOICE DocKey
            if (sourceRow["FromDocDtlGUID"] != DBNull.Value &&
                sourceRow["FromDocType"] != DBNull.Value && sourceRow["FromDocType"].ToString() == "IV")
            {

                // The invoice line is looked up by its GUID. A null result means no line with that
                // GUID exists, and that is reported as an error instead of thrown.
                object fromDocDtlKey = dbSetting.ExecuteScalar("SELECT DtlKey FROM IVDtl WHERE GUID=?",
                    sourceRow["FromDocDtlGUID"].ToString());

                if (fromDocDtlKey != null)
                {
                    saveRow["FromDocDtlKey"] = Convert.ToInt64(fromDocDtlKey);
                    saveRow["FromDocType"] = sourceRow["FromDocType"].ToString();
                }
                else //not found
                {
                    errorString = Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfCN_InvoiceNotFound, docNo, saveRow["ItemCode"].ToString(), sourceRow["FromDocNo"].ToString());
                }
            }
            //END ASSIGN SPECIAL FIELDS FromDocNo NEEDS INVOICE DocKey  

            if (Convert.ToDBInt16(sourceRow["FullTransferOption"]) > (short)0 && sourceRow["FromDocType"] != DBNull.Value)
                saveRow["FromDocType"] = sourceRow["FromDocType"].ToString();
            else if (Convert.ToDBInt16(sourceRow["FullTransferOption"]) <= (short)0 && saveRow["FromDocDtlKey"] == DBNull.Value)
                saveRow["FromDocType"] = DBNull.Value;

            //START SERIALNO TRANSACTION          
            if (ds.Tables.Contains("serialNoTransSubDetail"))
            {
                string processString = Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, docNo);

                // Serial rows are selected by the import line's DtlKey but attached under the
                // saved line's DtlKey and invoice link.
                DataRow[] rList = ds.Tables["serialNoTransSubDetail"].Select("DtlKey=" + sourceRow["DtlKey"].ToString());
                if (rList.Length > 0)
                    XmlDocConverterHelper.AddSerialNoTrans(rList, dtblSerialNo, docKey, Convert.ToInt64(saveRow["DtlKey"]), saveRow["ItemCode"].ToString(), saveRow["FromDocDtlKey"], saveProgress, processString, dbSetting);
            }
            //END SERIALNO TRANSACTION
            return errorString;
        }
    }
}
