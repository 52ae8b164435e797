/*
 * Moves goods received notes between XML and the GR, GRDtl and SerialNoTrans tables, in both
 * directions. WriteXML loads notes by DocKey through LoadData and writes each one as a nested
 * element tree, collecting the codes the notes refer to into the caller's master listing. ParseXML
 * reads one XML fragment per call and appends its rows to the shared myParseDs tables, which
 * CreateParseTables builds on the first call. SaveData takes such a DataSet, turns source-document
 * GUIDs back into local keys, and adds, edits, cancels or deletes each note through
 * GoodsReceivedNoteCommand. myDBSetting is set by WriteXML and ParseXML, and SaveData reads it as
 * well.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CYDETOR.Localization;
using System.Xml;
using CYDETOR.Data;
using System.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Application;
using CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Stock.ItemPackage;
using System.Threading;
using CYDETOR.TelroNex.ImportExport.ImportData;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Purchase
{
    /// <summary>
    /// Converter for the GoodsReceivedNote document type. One instance keeps its parse results and
    /// its new-document count between calls, so a new instance starts with an empty import.
    /// </summary>
    public class XmlDocConverter_GoodsReceived : IXmlDocumentConverter
    {
        /// <summary>
        /// Collects parsed rows across ParseXML calls in tables named master, detail, packageDetail
        /// and serialNoTransSubDetail. It is created empty here and gets its tables from
        /// CreateParseTables on the first ParseXML call.
        /// </summary>
        private DataSet myParseDs;
        /// <summary>
        /// Database settings stored by WriteXML and ParseXML. CreateParseTables, LoadData and
        /// several calls inside SaveData read this field instead of a parameter. One of the first
        /// two methods must therefore have run on this instance before those calls.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Running count handed to XmlDocConverterHelper.ResetNewDocNo and replaced by its result
        /// on each ParseXML call. It is set back to 0 whenever the parsed master table is empty.
        /// </summary>
        private int myNewDocCount = 0;
        /// <summary>
        /// Element name of each note in the XML. It is also the table name that DataSet.ReadXml
        /// gives to those elements, which is what ParseXML switches on.
        /// </summary>
        public const string DOCUMENTTYPE = "GoodsReceivedNote";
        /// <summary>
        /// Key column of a note. It is written as the note element's first attribute and is the
        /// fallback column for finding a note in GR. It is also the primary key of the master copy
        /// in SaveData, which detail rows reach through foreignKey0.
        /// </summary>
        public const string FIRSTATTRIBUTE = "DocNo";

        public string DocumentType
        {
            get { return DOCUMENTTYPE; }
        }

        /// <summary>
        /// Result built by ParseXML. SaveData expects a DataSet with these same table names as its
        /// ds argument.
        /// </summary>
        public DataSet DS
        {
            get { return myParseDs; }
        }

        /// <summary>
        /// Names of the master columns found in the parsed XML. ParseXML fills the list, and
        /// SaveData passes it to UpdateRow when it copies a master row.
        /// </summary>
        public List<string> MasterXMLProvidedColumnList
        {
            get { return myMasterXMLProvidedColumns; }
        }

        #region Empty Decaration

        /// <summary>
        /// Column lists filled by the constructor. Exclude lists name the columns left out of the
        /// XML and removed from the parse tables. Boolean lists name the columns that the writer
        /// and UpdateRow handle as booleans.
        /// </summary>
        List<string> myMasterExcludeColumn = new List<string>();
        List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Unlike the other lists, this one starts empty and is filled by ParseXML from the XML
        /// itself.
        /// </summary>
        List<string> myMasterXMLProvidedColumns = new List<string>();

        List<string> myDetailExcludeColumn = new List<string>();
        List<string> myDetailBooleanColumn = new List<string>();
        List<XmlCustomDataTypeColumnConverter> myDetailCustomColumnConverter = new List<XmlCustomDataTypeColumnConverter>();

        List<string> mySerialNoTransSubDetailExcludeColumn = new List<string>();
        List<string> mySerialNoTransSubDetailBooleanColumn = new List<string>();

        #endregion

        /// <summary>
        /// Fills the column lists that WriteXML, CreateParseTables and SaveData share. The master
        /// exclude list holds FIRSTATTRIBUTE, which WriteStartElement also receives separately as
        /// the element's first attribute.
        /// </summary>
        public XmlDocConverter_GoodsReceived()
        {
            myMasterExcludeColumn.AddRange(new string[] {"DocKey", FIRSTATTRIBUTE, "ToDocKey", "ToDtlKey", "ToDocType"});
            myMasterBooleanColumn.AddRange(new string[] { "PostToStock", "Transferable", "Cancelled", "CanSync", "InclusiveTax" });

            // Detail rows lose their own and their parent's keys in the XML. On import they are
            // linked by GUID, by foreignKey0 and by ParentDtlKey instead.
            myDetailExcludeColumn.AddRange(new string[] {"FOCDtlKey", "DocKey", "PackageDocKey", "FromDocDtlKey"});
            myDetailBooleanColumn.AddRange(new string[] { "MainItem", "Transferable", "PrintOut", "AddToSubTotal" });
            // DtlType is the only detail column with a custom converter. It is paired with the
            // helper's DtlTypeToXML and DtlTypeFromXML functions, and the same list is used for
            // lines and for package components.
            myDetailCustomColumnConverter.AddRange(new XmlCustomDataTypeColumnConverter[]{
                new XmlCustomDataTypeColumnConverter("DtlType", XmlDocConverterHelper.DtlTypeToXML, XmlDocConverterHelper.DtlTypeFromXML)});

            // Serial-number rows drop their keys and document type. On import, AddSerialNoTrans
            // attaches them to the saved note and line.
            mySerialNoTransSubDetailExcludeColumn.AddRange(new string[] { "TransKey", "DocKey", "DocType", "FromDocDtlKey" });
            mySerialNoTransSubDetailBooleanColumn.AddRange(new string[] { "Cancelled" });

            myParseDs = new DataSet();
            myNewDocCount = 0;
        }

        /// <summary>
        /// Writes one GoodsReceivedNote element for each master row loaded for keys, with Detail,
        /// PackageDetail and SerialNoTransSubDetail children nested inside. Afterwards it adds each
        /// collected code list to masterXmlDocInput. xmlAction applies to every note except
        /// cancelled ones, which are written with XmlAction.Cancel.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            // LoadData reads myDBSetting, so the field must be set before the call below.
            myDBSetting = dbSetting;
            XmlAction baseXmlAction = xmlAction;

            DataSet ds = LoadData(keys);
            // If no master table came back, nothing is written and masterXmlDocInput is left
            // unchanged.
            if (!ds.Tables.Contains("master")) { return; }
            DataTable tblMaster = ds.Tables["master"];
            DataTable tblDetail = ds.Tables["detail"];
            DataTable tblSerialNo = ds.Tables["serialNoTransSubDetail"];

            #region Create Temp Table for Adding to Xml's masterXmlListing

            // Each list keeps distinct values in first-seen order. Values come from ToString, so a
            // DBNull column adds one empty-string entry.
            List<string> supplierCodeList = new List<string>();
            List<string> termCodeList = new List<string>();
            List<string> agentCodeList = new List<string>();
            List<string> taxTypeCodeList = new List<string>();
            List<string> currencyCodeList = new List<string>();
            List<string> itemCodeList = new List<string>();
            List<string> locationCodeList = new List<string>();
            List<string> projNoCodeList = new List<string>();
            List<string> deptNoCodeList = new List<string>();
            List<string> fontStyleList = new List<string>();
            List<string> userIDList = new List<string>();
            List<string> shipViaList = new List<string>();
            List<string> packageList = new List<string>();

            #endregion

            #region Begin Export

            foreach (DataRow rowMaster in tblMaster.Rows)
            {
                // Restores the caller's action for each note. A cancelled note below overwrites
                // xmlAction, and that change must not carry over to the next row.
                xmlAction = baseXmlAction;

                #region Create Temp Table for Adding to Xml's masterXmlListing

                // Both the creator and the last modifier of a note are collected under Users.
                if(!userIDList.Contains(rowMaster["LastModifiedUserID"].ToString()))
                {
                    userIDList.Add(rowMaster["LastModifiedUserID"].ToString());
                }
                if (!userIDList.Contains(rowMaster["CreatedUserID"].ToString()))
                {
                    userIDList.Add(rowMaster["CreatedUserID"].ToString());
                }

                if (!supplierCodeList.Contains(rowMaster["CreditorCode"].ToString()))
                {
                    supplierCodeList.Add(rowMaster["CreditorCode"].ToString());
                }
                if (!locationCodeList.Contains(rowMaster["PurchaseLocation"].ToString()))
                {
                    locationCodeList.Add(rowMaster["PurchaseLocation"].ToString());
                }
                if (!termCodeList.Contains(rowMaster["DisplayTerm"].ToString()))
                {
                    termCodeList.Add(rowMaster["DisplayTerm"].ToString());
                }
                if (!agentCodeList.Contains(rowMaster["PurchaseAgent"].ToString()))
                {
                    agentCodeList.Add(rowMaster["PurchaseAgent"].ToString());
                }
                // The three footer tax types share taxTypeCodeList with the line TaxType values
                // collected further down.
                if (!taxTypeCodeList.Contains(rowMaster["Footer1TaxType"].ToString()))
                {
                    taxTypeCodeList.Add(rowMaster["Footer1TaxType"].ToString());
                }
                if (!taxTypeCodeList.Contains(rowMaster["Footer2TaxType"].ToString()))
                {
                    taxTypeCodeList.Add(rowMaster["Footer2TaxType"].ToString());
                }
                if (!taxTypeCodeList.Contains(rowMaster["Footer3TaxType"].ToString()))
                {
                    taxTypeCodeList.Add(rowMaster["Footer3TaxType"].ToString());
                }
                if (!currencyCodeList.Contains(rowMaster["CurrencyCode"].ToString()))
                {
                    currencyCodeList.Add(rowMaster["CurrencyCode"].ToString());
                }
                if (!shipViaList.Contains(rowMaster["ShipVia"].ToString()))
                {
                    shipViaList.Add(rowMaster["ShipVia"].ToString());
                }
                
                #endregion

                #region Master

                if (CYDETOR.Data.Convert.TextToBoolean(rowMaster["Cancelled"]))
                {
                    xmlAction = XmlAction.Cancel;
                }
                // Opens the note element. It stays open while the detail elements are nested
                // inside and is closed by the WriteEndElement after the detail block.
                XmlDocumentWriter.WriteStartElement(xmlWriter, XmlDocConverter_GoodsReceived.DOCUMENTTYPE, XmlDocConverter_GoodsReceived.FIRSTATTRIBUTE, xmlAction, rowMaster, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                #endregion

                #region Detail

                if (tblDetail != null)
                {
                    // Only top-level lines are written here, in seq order. A row with both an
                    // ItemCode and a ParentDtlKey is a package component, so it is skipped here
                    // and written under its parent's PackageDetail element instead. For example, a
                    // package line with DtlKey 10 and a component with ParentDtlKey 10 produce one
                    // Detail holding one PackageDetail.
                    foreach (DataRow dataRow in tblDetail.Select("DocKey=" + rowMaster["DocKey"].ToString(), "seq"))
                    {
                        //Nothing to do with GoodsReceivedPackage.
                        if (dataRow["ItemCode"].ToString().Trim().Length == 0 || dataRow["ParentDtlKey"].ToString().Trim().Length == 0)
                        {
                            //assign temp table value to string list for adding into Xml's masterXmlListing
                            bool isPackage = (dataRow["PackageDocKey"].ToString().Trim().Length != 0);

                            #region Create Temp Table for Adding to Xml's masterXmlListing

                            // The item, location, department, project, tax type and font style
                            // codes of each top-level line are collected here. Component lines are
                            // not scanned.
                            if (!itemCodeList.Contains(dataRow["ItemCode"].ToString()))
                            {
                                itemCodeList.Add(dataRow["ItemCode"].ToString());
                            }
                            if (!locationCodeList.Contains(dataRow["Location"].ToString()))
                            {
                                locationCodeList.Add(dataRow["Location"].ToString());
                            }
                            if (!deptNoCodeList.Contains(dataRow["DeptNo"].ToString()))
                            {
                                deptNoCodeList.Add(dataRow["DeptNo"].ToString());
                            }
                            if (!projNoCodeList.Contains(dataRow["projNo"].ToString()))
                            {
                                projNoCodeList.Add(dataRow["projNo"].ToString());
                            }
                            if (!taxTypeCodeList.Contains(dataRow["TaxType"].ToString()))
                            {
                                taxTypeCodeList.Add(dataRow["TaxType"].ToString());
                            }
                            if (!fontStyleList.Contains(dataRow["fontStyle"].ToString()))
                            {
                                fontStyleList.Add(dataRow["fontStyle"].ToString());
                            }
                            // Package keys are listed only for package lines, so ordinary lines
                            // add no empty entry to packageList.
                            if (dataRow["PackageDocKey"].ToString().Trim().Length != 0 && !packageList.Contains(dataRow["PackageDocKey"].ToString()))
                            {
                                packageList.Add(dataRow["PackageDocKey"].ToString());
                            }

                            #endregion

                            // Lines always carry XmlAction.NoAction; only the note element carries
                            // an action.
                            XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction, dataRow, myDetailExcludeColumn, myDetailBooleanColumn, myDetailCustomColumnConverter);

                            #region if (isPackage)

                            if (isPackage)
                            {
                                // Components are the detail rows whose ParentDtlKey equals this
                                // line's DtlKey, taken in Seq order. Each component's serial
                                // numbers are nested inside its own PackageDetail element.
                                foreach (DataRow packageDetailRow in tblDetail.Select("ParentDtlKey=" + dataRow["DtlKey"].ToString(), "Seq"))
                                {
                                    XmlDocumentWriter.WriteStartElement(xmlWriter, "PackageDetail", "", XmlAction.NoAction, packageDetailRow, myDetailExcludeColumn, myDetailBooleanColumn, myDetailCustomColumnConverter);
                                    if (tblSerialNo != null)
                                    {
                                        foreach (DataRow serialNoRow in tblSerialNo.Select("DtlKey=" + packageDetailRow["DtlKey"].ToString()))
                                        {
                                            XmlDocumentWriter.WriteStartElement(xmlWriter, "SerialNoTransSubDetail", "", XmlAction.NoAction, serialNoRow, mySerialNoTransSubDetailExcludeColumn, mySerialNoTransSubDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                                            XmlDocumentWriter.WriteEndElement(xmlWriter);
                                        }
                                    }
                                    XmlDocumentWriter.WriteEndElement(xmlWriter);
                                }
                            }

                            #endregion

                            #region SerialNoTransSubDetail

                            // The line's own serial numbers come after its PackageDetail children,
                            // so a package line can hold both kinds of child element.
                            if (tblSerialNo != null)
                            {
                                foreach (DataRow serialNoRow in tblSerialNo.Select("DtlKey=" + dataRow["DtlKey"].ToString()))
                                {
                                    XmlDocumentWriter.WriteStartElement(xmlWriter, "SerialNoTransSubDetail", "", XmlAction.NoAction, serialNoRow, mySerialNoTransSubDetailExcludeColumn, mySerialNoTransSubDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                                    XmlDocumentWriter.WriteEndElement(xmlWriter);
                                }
                            }

                            #endregion

                            // Closes the Detail element opened for this line.
                            XmlDocumentWriter.WriteEndElement(xmlWriter);

                        }
                    }
                }

                #endregion

                // Closes the note element opened before the detail block.
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }

            #endregion

            #region Update the List with the Temp Table

            // Each call passes one distinct code list with the category it belongs to. The lists
            // cover every note written in this call, not just one note.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(supplierCodeList, ref masterXmlDocInput, "Creditor");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(termCodeList, ref masterXmlDocInput, "DisplayTerm");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(agentCodeList, ref masterXmlDocInput, "PurchaseAgent");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(taxTypeCodeList, ref masterXmlDocInput, "TaxType");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(currencyCodeList, ref masterXmlDocInput, "Currency");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(userIDList, ref masterXmlDocInput, "Users");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(shipViaList, ref masterXmlDocInput, "ShippingMethod");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(itemCodeList, ref masterXmlDocInput, "Item");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(locationCodeList, ref masterXmlDocInput, "Location");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(projNoCodeList, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(deptNoCodeList, ref masterXmlDocInput, "Dept");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(fontStyleList, ref masterXmlDocInput, "FontStyle");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(packageList, ref masterXmlDocInput, "Package");

            #endregion
        }

        /// <summary>
        /// Reads one XML fragment into a temporary DataSet and appends the rows of each table to
        /// the matching table of myParseDs. Repeated calls therefore build one result for SaveData.
        /// ReadXml names each temporary table after its element, and the switch below maps those
        /// names to parse tables.
        /// </summary>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;
            #region Create Table for myParseDs (Result Dataset)

            // On the first call only, the parse tables are created from the database schema, which
            // needs the myDBSetting value stored just above.
            if (myParseDs.Tables.Count == 0)
            {
                CreateParseTables();
            }

            // An empty master table means nothing has been parsed yet, so numbering of new
            // documents starts over.
            if (myParseDs.Tables["master"].Rows.Count == 0)
            {
                myNewDocCount = 0;
            }

            #endregion
            #region Declare Datarows, Datatables and Get tables from reader

            DataSet tempDs = new DataSet();
            tempDs.ReadXml(reader);
            // Only XML from a third party gets its keys and sequence numbers reset. The number
            // passed is how many detail and package detail rows earlier calls have already added.
            if (xmlCreator == XmlCreator.ThirdParty)
            {
                XmlDocConverterHelper.ResetKeyNSeq(tempDs, myParseDs.Tables["detail"].Rows.Count + myParseDs.Tables["packageDetail"].Rows.Count);
            }

            List<string> docNoList;
            // ResetNewDocNo returns the updated count and fills docNoList. docNoList is used only
            // when the Detail table is parsed.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(tempDs, XmlDocConverter_GoodsReceived.DOCUMENTTYPE, XmlDocConverter_GoodsReceived.FIRSTATTRIBUTE, myNewDocCount, out docNoList);

            #endregion
            // A continue inside a case moves on to the next table, just as break does. A missing
            // parse table therefore just skips that element type.
            foreach (DataTable table in tempDs.Tables)
            {
                switch (table.TableName)
                {
                    case XmlDocConverter_GoodsReceived.DOCUMENTTYPE:
                        #region master

                        // The provided master columns are recorded before the existence check, so
                        // they are kept even when no master parse table exists.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, table);

                        if (!myParseDs.Tables.Contains("master"))
                            continue;

                        XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], table, new List<string>());
                        break;

                        #endregion
                    case "Detail":
                        #region detail

                        if (!myParseDs.Tables.Contains("detail"))
                            continue;

                        // Detail is the only table parsed with docNoList; the master, package
                        // detail and serial-number tables get an empty list.
                        XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], table, docNoList);
                        break;

                        #endregion
                    case "PackageDetail":
                        #region packageDetail

                        if (!myParseDs.Tables.Contains("packageDetail"))
                            continue;

                        XmlDocumentParser.ParseXMLTable(myParseDs.Tables["packageDetail"], table, new List<string>());
                        break;

                        #endregion
                    case "SerialNoTransSubDetail":
                        #region SerialNoTransSubDetail

                        if (myParseDs.Tables.Contains("serialNoTransSubDetail"))
                        {
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["serialNoTransSubDetail"], table, new List<string>());
                        }

                        break;

                        #endregion
                }
            }
        }

        /// <summary>
        /// Saves each master row of ds as a goods received note. First it rewrites the RQ and PO
        /// transfer lists on a copy of the detail table. Then, for each note, it checks
        /// ImportAction, chooses add, edit, cancel, uncancel or delete, and merges lines,
        /// components and serial numbers by GUID. It saves the note, updates the source documents
        /// and writes the created and modified values from the XML.
        /// </summary>
        public void SaveData(CYDETOR.Data.DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            #region ColumnsToAddToDBPrefix, ColumnsToAddToDBPostfix

            // The prefix list goes to UpdateRow with each master row and the postfix list with
            // each line. Package components use the postfix list without SmallestQty.
            List<string> ColumnsToAddToDBPrefix = new List<string>();
            List<string> ColumnsToAddToDBPostfix = new List<string>();

            bool hasSaveProgress;
            string status = "";

            ColumnsToAddToDBPrefix.AddRange(new string[]
                                                        {
                                                           "ImportAction", "Footer1LocalAmt", "Footer2LocalAmt", "Footer3LocalAmt", "Total", "NetTotal", "LocalNetTotal", "LocalTax", "TaxCurrencyTax", "LocalTaxableAmt", "TaxCurrencyTaxableAmt", "LocalExTax"
                                                        });
            ColumnsToAddToDBPostfix.AddRange(new string[]
                                                         {
                                                            "DtlKey", "TransferedQty", "SmallestQty", "FOCTransferedQty", "SmallestUnitPrice", "FromDocType", "FromDocDtlKey", "PackageDocKey", "ParentDtlKey", "SubTotalExTax", "LocalTax", "TaxCurrencyTax", "LocalTaxableAmt", "TaxCurrencyTaxableAmt", "LocalSubTotal", "Guid", "foreignKey0", "Seq"
                                                         });

            #endregion

            #region Declare Table and Datatable

            // Without a master table nothing is saved.
            if (!ds.Tables.Contains("master")) { return; }
            DataTable tblMaster = ds.Tables["master"];
            DataTable tblDetail = null;

            #endregion

            #region Update Info From Xml With Actual DkKey

            if (ds.Tables.Contains("detail"))
            {
                // The link rewriting below works on a copy of the detail table, so the rows in ds
                // keep their XML values. Lines are later read from this copy, while package
                // components are read from ds.
                tblDetail = ds.Tables["detail"].Copy();
                // backupMaster mirrors the master rows with an extra DocKeyFromDB column. It holds
                // the DocKey of a note already in GR, or DBNull when the note is new.
                DataTable backupMaster = tblMaster.Copy();
                backupMaster.Columns.Add("DocKeyFromDB", typeof(string));

                foreach (DataRow backupRow in backupMaster.Rows)
                {
                    string columnToFind;
                    // A non-empty GUID is the preferred match; otherwise the note is looked up by
                    // DocNo.
                    if (tblMaster.Columns.Contains("GUID") && backupRow["GUID"].ToString().Length > 0)
                        columnToFind = "GUID";
                    else
                        columnToFind = FIRSTATTRIBUTE;

                    object ObjDocKey = dbSetting.ExecuteScalar(string.Format("SELECT DocKey FROM GR WHERE {0}=?", columnToFind), backupRow[columnToFind].ToString());
                    // Only a key greater than 0 counts as found.
                    if (CYDETOR.Data.Convert.ToInt64(ObjDocKey) > 0)
                    {
                        backupRow["DocKeyFromDB"] = ObjDocKey.ToString();
                    }
                }

                // Keying the copy by DocNo lets a line reach its note through foreignKey0, which
                // holds the note's DocNo.
                backupMaster.PrimaryKey = new DataColumn[] { backupMaster.Columns[FIRSTATTRIBUTE] };

                #region FullTransferFromDocList 'RQ'

                // Selects the lines whose transfer list starts with RQ. LoadData wrote each entry
                // as RQ followed by a source GUID, and this block turns accepted entries back into
                // RQ followed by the local DocKey.
                DataRow[] tblMasterRow = tblDetail.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'RQ%'");

                DataTable effectedTransferedRQ = new DataTable();
                if (tblMasterRow.Length != 0)
                { 
                    effectedTransferedRQ = XmlDocConverterHelper.GetFromDocTableInfo("RQ", tblMasterRow, "GUID", myDBSetting); 
                }
                
                foreach (DataRow item in tblMasterRow)
                { 
                    string[] GUIDList = item["FullTransferFromDocList"].ToString().Split(',');
                    // DocNoList is indexed in step with GUIDList. A shorter DocNo list, which can
                    // happen when a source was missing at export, has no DocNo for the later
                    // entries, and an empty DocNo is logged for them.
                    string[] DocNoList = item["FullTransferFromDocNoList"].ToString().Split(',');
                    // sameDocCount counts the entries turned into local keys, so it can be
                    // compared with the list length afterwards.
                    int sameDocCount = 0;

                    for (int i = 0; i < GUIDList.Length; i++)
                    {
                        // Example: an entry made of RQ and a GUID G is found under key G. If it is
                        // accepted, G inside the entry is replaced by that source's DocKey, say
                        // 15, giving RQ15.
                        DataRow foundTransferRQ = effectedTransferedRQ.Rows.Find(GUIDList[i].Replace("RQ", ""));
                        if (foundTransferRQ != null)
                        {
                            // backupDocKeyNULL is true when this note is not yet in GR. In that
                            // case a source already marked as transferred cannot match it.
                            bool backupDocKeyNULL = (backupMaster.Rows.Find(item["foreignKey0"])["DocKeyFromDB"] == DBNull.Value);
                            // A source not yet transferred is always accepted.
                            if (!CYDETOR.Data.Convert.ToBoolean(foundTransferRQ["IsTransfer"]))
                            {
                                GUIDList[i] = GUIDList[i].Replace(foundTransferRQ["GUID"].ToString(), foundTransferRQ["DocKey"].ToString());
                                sameDocCount++;
                            }
                            else if (!backupDocKeyNULL && backupMaster.Rows.Find(item["foreignKey0"])["DocKeyFromDB"].ToString() == foundTransferRQ["ToDocKey"].ToString())
                            {
                                GUIDList[i] = GUIDList[i].Replace(foundTransferRQ["GUID"].ToString(), foundTransferRQ["DocKey"].ToString());
                                sameDocCount++;
                            }
                            else
                            {
                                // Rejected entries are logged with the line's foreignKey0 and the
                                // entry's DocNo, then blanked so they drop out of the rebuilt
                                // list.
                                WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfGR_RequestQuotationTransfered,
                                             item["foreignKey0"].ToString(),
                                             (i < DocNoList.Length ? DocNoList[i] : "")));
                                GUIDList[i] = "";
                            }
                        }
                        else
                        {
                            // Entries with no matching source row are logged with the cancelled
                            // message and blanked in the same way.
                            WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfGR_RequestQuotationCancelled,
                                    item["foreignKey0"].ToString(),
                                    (i < DocNoList.Length ? DocNoList[i] : "")));
                            GUIDList[i] = "";
                        }
                    }

                    // Blanked entries leave empty slots in the joined string, so one comma is
                    // trimmed from each end below.
                    string ReplacedGUIDList = StringHelper.IListToCommaString(GUIDList).Trim();

                    if (ReplacedGUIDList.EndsWith(",")) { ReplacedGUIDList = ReplacedGUIDList.Substring(0, ReplacedGUIDList.Length - 1); }
                    if (ReplacedGUIDList.StartsWith(",")) { ReplacedGUIDList = ReplacedGUIDList.Substring(1, ReplacedGUIDList.Length - 1); }

                    // There are three outcomes. If no entry was kept, every link field is cleared,
                    // including FullTransferOption. If only some were kept, FromDocType, FromDocNo
                    // and FromDocDtlGUID are cleared but the shorter list stays. If all were kept,
                    // only the list is rewritten. For example, with 3 entries of which 2 are
                    // accepted, sameDocCount is 2, which is below 3, so the middle branch runs.
                    if (ReplacedGUIDList.Trim() == "")
                    {
                       item["FromDocType"] = DBNull.Value;
                       item["FromDocNo"] = DBNull.Value;
                       item["FromDocDtlGUID"] = DBNull.Value;
                       item["FullTransferOption"] = DBNull.Value;
                       item["FullTransferFromDocList"] = DBNull.Value;
                    }
                    else if (sameDocCount < GUIDList.Length)
                    {
                       // Clearing FromDocDtlGUID and FromDocType here means AssginSpecialFields
                       // skips the source-line lookup for this row.
                       item["FromDocType"] = DBNull.Value;
                       item["FromDocNo"] = DBNull.Value;
                       item["FromDocDtlGUID"] = DBNull.Value;
                       item["FullTransferFromDocList"] = ReplacedGUIDList;
                    }
                    else
                    {
                        item["FullTransferFromDocList"] = ReplacedGUIDList;
                    }
                }

                #endregion

                #region FullTransferFromDocList 'PO'

                // Same steps as the RQ block, for lists starting with PO and with the PO messages.
                DataRow[] tblMasterRow2 = tblDetail.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'PO%'");

                DataTable effectedTransferedPO = new DataTable();
                if (tblMasterRow2.Length != 0)
                {
                    effectedTransferedPO = XmlDocConverterHelper.GetFromDocTableInfo("PO", tblMasterRow2, "GUID", myDBSetting);
                }


                foreach (DataRow item in tblMasterRow2)
                {
                    string[] GUIDList = item["FullTransferFromDocList"].ToString().Split(',');
                    string[] DocNoList = item["FullTransferFromDocNoList"].ToString().Split(',');
                    int sameDocCount = 0;

                    for (int i = 0; i < GUIDList.Length; i++)
                    {
                        DataRow foundTransferPO = effectedTransferedPO.Rows.Find(GUIDList[i].Replace("PO", ""));
                        if (foundTransferPO != null)
                        {
                            bool backupDocKeyNULL = (backupMaster.Rows.Find(item["foreignKey0"])["DocKeyFromDB"] == DBNull.Value);
                            if (!CYDETOR.Data.Convert.ToBoolean(foundTransferPO["IsTransfer"]))
                            {
                                GUIDList[i] = GUIDList[i].Replace(foundTransferPO["GUID"].ToString(), foundTransferPO["DocKey"].ToString());
                                sameDocCount++;
                            }
                            else if (!backupDocKeyNULL && backupMaster.Rows.Find(item["foreignKey0"])["DocKeyFromDB"].ToString() == foundTransferPO["ToDocKey"].ToString())
                            {
                                GUIDList[i] = GUIDList[i].Replace(foundTransferPO["GUID"].ToString(), foundTransferPO["DocKey"].ToString());
                                sameDocCount++;
                            }
                            else
                            {
                                WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfGR_POTransfered,
                                             item["foreignKey0"].ToString(),
                                             (i < DocNoList.Length ? DocNoList[i] : "")));
                                GUIDList[i] = "";
                            }
                        }
                        else
                        {
                            WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfGR_POCancelled,
                                   item["foreignKey0"].ToString(),
                                   (i < DocNoList.Length ? DocNoList[i] : "")));
                            GUIDList[i] = "";
                        }
                    }

                    string ReplacedGUIDList = StringHelper.IListToCommaString(GUIDList).Trim();

                    if (ReplacedGUIDList.EndsWith(",")) { ReplacedGUIDList = ReplacedGUIDList.Substring(0, ReplacedGUIDList.Length - 1); }
                    if (ReplacedGUIDList.StartsWith(",")) { ReplacedGUIDList = ReplacedGUIDList.Substring(1, ReplacedGUIDList.Length - 1); }

                    // Same three outcomes as for RQ: all entries dropped, some dropped, or none
                    // dropped.
                    if (ReplacedGUIDList.Trim() == "")
                    {
                        item["FromDocType"] = DBNull.Value;
                        item["FromDocNo"] = DBNull.Value;
                        item["FromDocDtlGUID"] = DBNull.Value;
                        item["FullTransferOption"] = DBNull.Value;
                        item["FullTransferFromDocList"] = DBNull.Value;
                    }
                    else if (sameDocCount < GUIDList.Length)
                    {
                        item["FromDocType"] = DBNull.Value;
                        item["FromDocNo"] = DBNull.Value;
                        item["FromDocDtlGUID"] = DBNull.Value;
                        item["FullTransferFromDocList"] = ReplacedGUIDList;
                    }
                    else
                    {
                        item["FullTransferFromDocList"] = ReplacedGUIDList;
                    }
                }

                #endregion
            }
            #endregion

            #region Save XML into DataBase
            // One command object for notes and one for item packages serve every note in the loop.
            GoodsReceivedNoteCommand saveObject = GoodsReceivedNoteCommand.Create(dbSetting); 
            ItemPackageMaintainanceCommand ipCommand = ItemPackageMaintainanceCommand.Create(dbSetting);

            ItemPackageMaintainance ipObj;

            // Each note is handled inside its own try, so a failure leaves the notes saved before
            // it in place.
            foreach (DataRow dataRow in tblMaster.Rows)
            {
                try
                {
                    status = "";
                    hasSaveProgress = (saveProgress != null);

                    #region saveProgress in Start

                    if (hasSaveProgress)
                    {
                        // Progress is reported with 1 at the start of a note and for each line and
                        // package component. It is reported with 3 on the paths that end a note
                        // early.
                        saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_GoodsReceived.DOCUMENTTYPE, dataRow[XmlDocConverter_GoodsReceived.FIRSTATTRIBUTE].ToString()), 1);
                    }
                    #endregion

                    #region Save to the Save Object

                    string columnToFind;
                    // Same GUID-then-DocNo lookup as for backupMaster, repeated for the current
                    // row.
                    if (tblMaster.Columns.Contains("GUID") && dataRow["GUID"].ToString().Length > 0)
                        columnToFind = "GUID";
                    else
                        columnToFind = FIRSTATTRIBUTE;

                    object objDocKey = dbSetting.ExecuteScalar(string.Format("SELECT DocKey FROM GR WHERE {0}=?", columnToFind), dataRow[columnToFind].ToString());
                    int savedCount = 0;

                    // savedCount is 1 when GR already holds the note and 0 otherwise.
                    // ValidateImportAction checks the row's ImportAction against it.
                    if (objDocKey != null && objDocKey.ToString().Length > 0)
                    { savedCount = 1; }

                    #region Identify if the action can be performed

                    // A non-empty status stops this note. A status equal to Reference, compared
                    // ignoring case, is skipped without a log entry. Any other status is a format
                    // string that is filled with the key column name, the DocNo and the document
                    // type, then logged.
                    status = XmlDocumentSaveData.ValidateImportAction(savedCount, dataRow["ImportAction"].ToString());

                    if (status != "")
                    {
                        if (hasSaveProgress)
                        {
                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_GoodsReceived.DOCUMENTTYPE, dataRow[XmlDocConverter_GoodsReceived.FIRSTATTRIBUTE].ToString()), 3);
                        }
                        if (string.Compare(status, XmlAction.Reference.ToString(), true) != 0)
                        {
                            WriteErrorLog(string.Format(status, XmlDocConverter_GoodsReceived.FIRSTATTRIBUTE, dataRow[XmlDocConverter_GoodsReceived.FIRSTATTRIBUTE].ToString(), XmlDocConverter_GoodsReceived.DOCUMENTTYPE));
                        }
                        continue;
                    }

                    #endregion

                    // The save is stamped with the XML's LastModifiedUserID when one is present,
                    // otherwise with the logged-in user found through myDBSetting.
                    string userID = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID; 
                    if ((dataRow["LastModifiedUserID"] != DBNull.Value)) { userID = dataRow["LastModifiedUserID"].ToString(); }

                    GoodsReceivedNote saveRow;
                    if (CYDETOR.Data.Convert.ToInt32(savedCount) > 0)        // edit
                    {
                        // An existing note is opened for editing first, even for a delete, because
                        // the delete call below needs its DocKey.
                        saveRow = saveObject.Edit(CYDETOR.Data.Convert.ToInt64(objDocKey));

                        if (string.Compare(dataRow["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                            if (hasSaveProgress)
                            {
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_GoodsReceived.DOCUMENTTYPE, dataRow[XmlDocConverter_GoodsReceived.FIRSTATTRIBUTE].ToString()), 3);
                            }
                            // A delete ends this note; no line merging or source update follows.
                            saveObject.Delete(saveRow.DocKey);
                            continue;
                        }
                        else if (importCriteria.DoNotUpdateSameDoc)
                        {
                            // With DoNotUpdateSameDoc set, an existing note keeps its content. A
                            // Cancel or UnCancel action only changes its Cancelled flag and saves
                            // it, and any other action leaves it untouched.
                            if (hasSaveProgress)
                            {
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_GoodsReceived.DOCUMENTTYPE, dataRow[XmlDocConverter_GoodsReceived.FIRSTATTRIBUTE].ToString()), 3);
                            }
                            // Inactive-item checks are turned off before either save here, as they
                            // are on the main save path.
                            saveRow.DisableCheckInactiveItem();
                            if (string.Compare(dataRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            {
                                saveRow.MasterRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
                                saveRow.Save(userID);
                            }
                            else if (string.Compare(dataRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                            {
                                saveRow.MasterRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
                                saveRow.Save(userID);
                            }
                            continue;
                        }
                        else
                        {
                            // Otherwise the Cancelled flag is set from the action and the full
                            // update below still runs.
                            if (string.Compare(dataRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            {
                                saveRow.MasterRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
                            }
                            else if (string.Compare(dataRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                            {
                                saveRow.MasterRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
                            }
                        }
                    }
                    else
                    {
                        // A note missing from GR cannot be deleted, cancelled or uncancelled, so
                        // these actions are logged and skipped. Any other action adds a new note.
                        if (string.Compare(dataRow["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0 ||
                        string.Compare(dataRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0 ||
                        string.Compare(dataRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                        {
                            WriteErrorLog(string.Format(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, dataRow["ImportAction"].ToString(), XmlDocConverter_GoodsReceived.DOCUMENTTYPE, dataRow[XmlDocConverter_GoodsReceived.FIRSTATTRIBUTE].ToString())));
                            //not in DB and not new doc, no need to import.
                            continue;
                        }
                        saveRow = saveObject.AddNew();
                    }

                    #endregion

                    // Credit-limit and overdue-limit violations raised during the save go to the
                    // helper's handlers, and suspended accounts are allowed.
                    saveRow.ViolateCreditLimitEvent += new CYDETOR.TelroNex.Invoicing.Purchase.ViolateCreditLimitEventHandler(XmlDocConverterHelper.AskPurchaseCreditLimitControlEvent);
                    saveRow.ViolateOverdueLimitEvent += new CYDETOR.TelroNex.Invoicing.Purchase.ViolateOverdueLimitEventHandler(XmlDocConverterHelper.AskPurchaseOverdueLimitControlEvent);
                    saveRow.IsAllowSuspendedAcc = true;

                    #region Save Master Row

                    // Master values are copied from the XML row, limited by the provided-column
                    // list that ParseXML filled, with the prefix list passed alongside.
                    XmlDocumentSaveData.UpdateRow(saveRow.MasterRow, dataRow, ColumnsToAddToDBPrefix, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);

                    #region Temp Column for Update Master
                    // The merge uses mark and sweep. The note's line, package and serial-number
                    // tables each get a temporary Found column and a GUID primary key. Rows
                    // present in the XML are found by GUID and marked, and unmarked rows are
                    // deleted once the merge is done.
                    DataColumn detailFound = new DataColumn("Found", typeof(bool));
                    saveRow.DataTableDetail.Columns.Add(detailFound);
                    saveRow.DataTableDetail.PrimaryKey = new DataColumn[] { saveRow.DataTableDetail.Columns["GUID"] };

                    DataColumn packageFound = new DataColumn("Found", typeof(bool));
                    saveRow.DataTablePackageDetail.Columns.Add(packageFound);
                    saveRow.DataTablePackageDetail.PrimaryKey = new DataColumn[] { saveRow.DataTablePackageDetail.Columns["GUID"] };

                    DataColumn snFound = new DataColumn("Found", typeof(bool));
                    saveRow.DataTableSerialNo.Columns.Add(snFound);
                    saveRow.DataTableSerialNo.PrimaryKey = new DataColumn[] { saveRow.DataTableSerialNo.Columns["GUID"] };

                    #endregion

                    #endregion

                    #region IN detail

                    if (tblDetail != null)
                    {
                        // An XML line belongs to this note when its foreignKey0 equals the note's
                        // DocNo. The value is quoted with ToSingleQuoteString for the filter, and
                        // lines are taken in Seq order.
                        foreach (DataRow rowFromXML in tblDetail.Select("foreignKey0='" + StringHelper.ToSingleQuoteString((string)saveRow.DocNo) + "'", "Seq"))
                        {
                            #region saveProgress in Detail

                            if (hasSaveProgress)
                            {
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_GoodsReceived.DOCUMENTTYPE, dataRow[XmlDocConverter_GoodsReceived.FIRSTATTRIBUTE].ToString()), 1);
                            }
                            #endregion

                            // An existing line with the same GUID is updated in place; otherwise a
                            // new line is added.
                            DataRow detailRow = detailFound.Table.Rows.Find(rowFromXML["GUID"]);
                            bool isPackage = (rowFromXML["PackageCode"].ToString().Trim().Length != 0);

                            #region Add in detailRow
                            if (detailRow == null)
                            {
                                detailRow = saveRow.AddDetail().DetailRow;

                                // A new line keeps the XML's GUID when one is given, so a later
                                // import of the same XML finds it by GUID. Otherwise it gets a
                                // fresh GUID.
                                if (rowFromXML["Guid"] != null && rowFromXML["Guid"] != DBNull.Value)
                                { detailRow["Guid"] = new Guid(rowFromXML["Guid"].ToString()); }
                                else
                                { detailRow["Guid"] = Guid.NewGuid(); }
                            }
                            detailRow["Found"] = true;
                            // UpdateRow copies the XML values first, then AssginSpecialFields
                            // resolves the source-line link and the serial numbers. Any message it
                            // returns is logged, and the note carries on.
                            XmlDocumentSaveData.UpdateRow(detailRow, rowFromXML, ColumnsToAddToDBPostfix, myDetailBooleanColumn, myDetailCustomColumnConverter, null);
                            status = AssginSpecialFields(detailRow, rowFromXML, dbSetting, ds, saveRow.DocKey, saveProgress, saveRow.DataTableSerialNo, (string)saveRow.DocNo);

                            if (status != "")
                            { WriteErrorLog(status); }

                            if (isPackage)
                            {
                                #region Add in Package Detail

                                // Package components use the postfix list without SmallestQty.
                                List<string> excludesColDetailPackage = new List<string>();

                                ColumnsToAddToDBPostfix.ForEach(colName =>
                                {
                                    if (colName != "SmallestQty")
                                        excludesColDetailPackage.Add(colName);
                                });

                                // The package is looked up by its code. If none is found, the
                                // error is logged and the line is kept without package components.
                                ipObj = ipCommand.View(rowFromXML["PackageCode"].ToString());
                                if (ipObj == null)
                                { WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailFindPackage, rowFromXML["PackageCode"].ToString(), saveRow.DocNo)); }
                                else
                                {
                                    detailRow["PackageDocKey"] = ipObj.DocKey;

                                    // detailDtlKey is the saved line's key, which new components
                                    // attach to. The XML components are selected by the line's
                                    // DtlKey as written in the XML, which need not be the same
                                    // number.
                                    long detailDtlKey = CYDETOR.Data.Convert.ToInt64(detailRow["DtlKey"]);

                                    foreach (DataRow xmlPackageDetailRow in ds.Tables["packageDetail"].Select("ParentDtlKey=" + rowFromXML["DtlKey"].ToString(), "Seq"))
                                    {
                                        #region saveProgress in Package Detail

                                        if (hasSaveProgress)
                                        {
                                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_GoodsReceived.DOCUMENTTYPE, dataRow[XmlDocConverter_GoodsReceived.FIRSTATTRIBUTE].ToString()), 1);
                                        }
                                        #endregion

                                        #region Update Existence

                                        // Components are matched by GUID and marked Found in the
                                        // same way as lines.
                                        DataRow packageDetailRow = packageFound.Table.Rows.Find(xmlPackageDetailRow["GUID"]);
                                        if (packageDetailRow == null)
                                        {
                                            packageDetailRow = saveRow.AddPackageDetail(detailDtlKey).DataRow;

                                            if (xmlPackageDetailRow["Guid"] != null && xmlPackageDetailRow["Guid"] != DBNull.Value)
                                            { packageDetailRow["Guid"] = new Guid(xmlPackageDetailRow["Guid"].ToString()); }
                                            else
                                            { packageDetailRow["Guid"] = Guid.NewGuid(); }
                                        }
                                        packageDetailRow["Found"] = true;

                                        XmlDocumentSaveData.UpdateRow(packageDetailRow, xmlPackageDetailRow, excludesColDetailPackage, myDetailBooleanColumn, myDetailCustomColumnConverter, null);
                                        // Components go through AssginSpecialFields as well, so
                                        // their serial numbers and source links are handled like a
                                        // line's.
                                        status = AssginSpecialFields(packageDetailRow, xmlPackageDetailRow, dbSetting, ds, saveRow.DocKey, saveProgress, saveRow.DataTableSerialNo, (string)saveRow.DocNo);
                                        if (status != "") { WriteErrorLog(status); }

                                        #endregion
                                    }
                                }
                                #endregion
                            }
                            #endregion
                        }
                    }
                    #endregion

                    #region delete not found rows in detail and packageDetail

                    // Rows not marked in this pass, including existing rows missing from the XML,
                    // are deleted. The Found columns are then removed so they are not on the
                    // tables when the note is saved.
                    foreach (DataRow rowToDelete in detailFound.Table.Select("Found=false OR Found IS NULL"))
                    { rowToDelete.Delete(); }

                    foreach (DataRow rowToDelete in packageFound.Table.Select("Found=false OR Found IS NULL"))
                    { rowToDelete.Delete(); }

                    foreach (DataRow rowToDelete in snFound.Table.Select("Found=false OR Found IS NULL"))
                    { rowToDelete.Delete(); }

                    detailFound.Table.Columns.Remove("Found");
                    packageFound.Table.Columns.Remove("Found");
                    snFound.Table.Columns.Remove("Found");
                    #endregion

                    #region Calculate NetTotal
                    // The net total is recalculated for both new and existing notes, because the
                    // total columns are not copied from the XML.
                    saveRow.CalcNetTotal();
                    #endregion

                    #region Save Row
                    // Any DocNo starting with <<New is stored as exactly <<New>> before saving.
                    if (saveRow.DocNo.ToString().StartsWith("<<New"))
                    {
                        saveRow.DocNo = "<<New>>";
                    }
                    saveRow.DisableCheckInactiveItem();
                    saveRow.Save(userID);
                    #endregion

                    #region update FullTranfer's fromdoc (RQ and PO)
                    // Source documents are updated only when the action is not Cancel. The update
                    // runs after Save, when the note's DocKey and each line's DtlKey are known.
                    if (string.Compare(dataRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) != 0)
                    {
                        foreach (DataRow saveRowDetail in saveRow.DataTableDetail.Rows)
                        {
                            if (saveRowDetail["FullTransferOption"] != DBNull.Value && saveRowDetail["FullTransferFromDocList"].ToString().Trim() != "")
                            {
                                string fromDocType = "";
                                // A list containing RQ is treated as RQ even if it also contains
                                // PO.
                                if (saveRowDetail["FullTransferFromDocList"].ToString().Contains("RQ"))
                                { fromDocType = "RQ"; }
                                else if (saveRowDetail["FullTransferFromDocList"].ToString().Contains("PO"))
                                { fromDocType = "PO"; }
                                string toDocType = "GR";
                                long toDocKey = saveRow.DocKey;
                                object toDtlKey = DBNull.Value;

                                // Options above 1 link to the exact line. With FullTransferOption
                                // 2, the line's DtlKey is passed. With 1, only the note's DocKey
                                // is passed and toDtlKey stays DBNull.
                                if (CYDETOR.Data.Convert.ToInt32(saveRowDetail["FullTransferOption"]) > 1)
                                { toDtlKey = CYDETOR.Data.Convert.ToInt64(saveRowDetail["DtlKey"]); }

                                XmlDocConverterHelper.UpdateFromDocTable(fromDocType, saveRowDetail, myDBSetting, toDocType, toDocKey, toDtlKey);
                            }
                        }
                    }

                    #endregion

                    #region Update Created and Last Modified Info
                    List<object> parms; string cmdSqlText;
                    // ConstructCreatedLastModifiedUpdateSQL builds a SET fragment and its
                    // parameters from the XML row. DocNo is added last to fill the WHERE
                    // placeholder. Because this runs after Save, these values are the last ones
                    // written.
                    XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(dataRow, out parms, out cmdSqlText);
                    if (cmdSqlText != "")
                    {
                        parms.Add(saveRow.DocNo.ToString());
                        dbSetting.ExecuteNonQuery("Update GR SET " + cmdSqlText + " WHERE DocNo=?", parms.ToArray());
                    }
                    // Optional pause between notes; Thread.Sleep takes it in milliseconds.
                    if (importCriteria.SleepTime > 0)
                    {
                        Thread.Sleep(importCriteria.SleepTime);
                    }
                    #endregion
                }
                catch (AppException appEx)
                {
                    // Only AppException is caught. It is logged with the note's DocNo and message,
                    // plus the stack trace when ShowStackTrack is set. Any other exception leaves
                    // the loop and the method.
                    string stackTrace = "";
                    if (importCriteria.ShowStackTrack)
                    {
                        stackTrace = Localizer.GetString(ImportExportStringId.Code_StackTrack, appEx.StackTrace);
                    }
                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, XmlDocConverter_GoodsReceived.DOCUMENTTYPE, dataRow[XmlDocConverter_GoodsReceived.FIRSTATTRIBUTE].ToString(), appEx.Message, stackTrace));
                }
            }
            #endregion

        }

        #region [Method] CreateParseTables
        /// <summary>
        /// Builds empty parse tables from the database's own column layout with top 0 queries. The
        /// renames rely on a fixed order: GR becomes master, GRDtl becomes detail and SerialNoTrans
        /// becomes serialNoTransSubDetail. The detail table gets the three columns that LoadData
        /// adds on export. packageDetail is copied from detail after the excluded columns are
        /// removed and before foreignKey0 is added, so components are linked only by ParentDtlKey.
        /// </summary>
        private void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM GR", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM GRDtl", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM SerialNoTrans", false));

            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";
            myParseDs.Tables["detail"].Columns.Add("PackageCode");
            myParseDs.Tables["detail"].Columns.Add("FromDocDtlGUID");
            myParseDs.Tables["detail"].Columns.Add("FullTransferFromDocNoList");
            myParseDs.Tables[2].TableName = "serialNoTransSubDetail";

            // The master removal also receives FIRSTATTRIBUTE, which is itself in the master
            // exclude list.
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], XmlDocConverter_GoodsReceived.FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");
            XmlDocumentParser.RemoveExcludeColumn(mySerialNoTransSubDetailExcludeColumn, myParseDs.Tables["serialNoTransSubDetail"], "");

            DataTable tempTable = myParseDs.Tables["detail"].Copy();
            tempTable.TableName = "packageDetail";
            myParseDs.Tables.Add(tempTable);

            // foreignKey0 is added to detail only. SaveData uses it to collect a note's lines by
            // DocNo.
            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
        }
        #endregion

        #region [Method] LoadData
        /// <summary>
        /// Loads the notes with the given DocKeys, their lines and their serial numbers. It
        /// rewrites each transfer list so its entries carry source GUIDs instead of local DocKeys,
        /// and adds FullTransferFromDocNoList beside it. SaveData reverses the rewrite on import.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();
            string keytext = "";
            // All keys are sent to each query as one comma-joined parameter read through List.
            keytext = StringHelper.IListToCommaString(keys);

            string masterSQL = "SELECT * FROM GR WHERE DocKey IN (SELECT * FROM List(?))";
            // Each line also gets PackageCode through a left join, which is null for ordinary
            // lines. It also gets its source line's GUID from RQDTL or PODTL, chosen by
            // FromDocType, which is null for other types.
            string detailSQL = "SELECT d.*, p.PackageCode, FromDocDtlGUID = CASE WHEN d.FromDocType = 'RQ' THEN (SELECT q.GUID FROM RQDTL q WHERE q.DtlKey=d.FromDocDtlKey) WHEN d.FromDocType = 'PO' THEN (SELECT s.GUID FROM PODTL s WHERE s.DtlKey=d.FromDocDtlKey) END FROM GRDtl d LEFT OUTER JOIN Package p ON p.DocKey=d.PackageDocKey WHERE d.DocKey IN (SELECT * FROM List(?))";
            string serialNoSQL = "SELECT * FROM SerialNoTrans WHERE DocKey IN(SELECT * FROM List(?))";

            DataTable effectedMaster = myDBSetting.GetDataTable(masterSQL, false, new object[] { keytext });
            DataTable effectedDetail = myDBSetting.GetDataTable(detailSQL, false, new object[] { keytext });
            DataTable effectedSerialNoDetail = myDBSetting.GetDataTable(serialNoSQL, false, new object[] { keytext });

            effectedMaster.TableName = "master";
            effectedDetail.TableName = "detail";
            effectedSerialNoDetail.TableName = "serialNoTransSubDetail";

            effectedDetail.Columns.Add("FullTransferFromDocNoList");


            #region FullTransferFromDocList 'RQ'

            // Example: entry RQ15 is found under key 15 in the table GetFromDocTableInfo returns
            // when keyed by DocKey, and the 15 in the entry is replaced with that source's GUID.
            DataRow[] tblDetailRow = effectedDetail.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'RQ%'");

            DataTable effectedTransferedRQ = new DataTable();
            if (tblDetailRow.Length != 0)
            {
                effectedTransferedRQ = XmlDocConverterHelper.GetFromDocTableInfo("RQ", tblDetailRow, "DocKey", myDBSetting);
            }
            
            foreach (DataRow item in tblDetailRow)
            {
                List<string> guids = new List<string>();
                string[] ptGUIDList = item["FullTransferFromDocList"].ToString().Split(',');
                for (int i = 0; i < ptGUIDList.Length; i++)
                {
                    DataRow foundTransferRQ = effectedTransferedRQ.Rows.Find(ptGUIDList[i].Replace("RQ", ""));
                    if (foundTransferRQ != null)
                    {
                        ptGUIDList[i] = ptGUIDList[i].Replace(foundTransferRQ["DocKey"].ToString(), foundTransferRQ["GUID"].ToString());
                        // FullTransferFromDocNoList collects the DocNo of each matched source; a
                        // source that is not found gets a blank DocNo, so the two lists stay
                        // aligned by index.
                        guids.Add(foundTransferRQ[XmlDocConverter_GoodsReceived.FIRSTATTRIBUTE].ToString());
                    }
                    else
                        guids.Add("");
                }
                item["FullTransferFromDocList"] = StringHelper.IListToCommaString(ptGUIDList);
                item["FullTransferFromDocNoList"] = StringHelper.IListToCommaString(guids.ToArray());
            }

            #endregion

            #region FullTransferFromDocList 'PO'

            // Same rewrite for lists starting with PO.
            DataRow[] tblDetailRow2 = effectedDetail.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'PO%'");

            DataTable effectedTransferedPO = new DataTable();
            if (tblDetailRow2.Length != 0)
            {
                effectedTransferedPO = XmlDocConverterHelper.GetFromDocTableInfo("PO", tblDetailRow2, "DocKey", myDBSetting);
            }
            foreach (DataRow item in tblDetailRow2)
            {
                List<string> guids = new List<string>();
                string[] ptGUIDList = item["FullTransferFromDocList"].ToString().Split(',');
                for (int i = 0; i < ptGUIDList.Length; i++)
                {
                    DataRow foundTransferPO = effectedTransferedPO.Rows.Find(ptGUIDList[i].Replace("PO", ""));
                    if (foundTransferPO != null)
                    {
                        ptGUIDList[i] = ptGUIDList[i].Replace(foundTransferPO["DocKey"].ToString(), foundTransferPO["GUID"].ToString());
                        guids.Add(foundTransferPO[XmlDocConverter_GoodsReceived.FIRSTATTRIBUTE].ToString());
                    }
                    else
                        guids.Add("");
                }
                item["FullTransferFromDocList"] = StringHelper.IListToCommaString(ptGUIDList);
                item["FullTransferFromDocNoList"] = StringHelper.IListToCommaString(guids.ToArray());
            }

            #endregion
            
            // Only non-null tables are added; WriteXML returns early when master is absent.
            if (effectedMaster != null)
            { ds.Tables.Add(effectedMaster); }
            if (effectedDetail != null)
            { ds.Tables.Add(effectedDetail); }
            if (effectedSerialNoDetail != null)
            { ds.Tables.Add(effectedSerialNoDetail); }
            return ds;
        }
        #endregion

        #region [Method] AssginSpecialFields (specialField assigning;parsed error occur in Write/ReadXml
        /// <summary>
        ///This Method is for Assigning Special Field
        ///</summary>
        private string AssginSpecialFields(DataRow saveRow, DataRow sourceRow, DBSetting dbSetting, DataSet ds, long docKey, ProgressSaveTableUpdateDelegate saveProgress, DataTable dtblSerialNo, string docNo)
        {
            // saveRow is the line or component being saved, and sourceRow is its XML row. The
            // method links the row to its source line, settles FromDocType and adds serial
            // numbers. It returns an error message or an empty string, and only the source-line
            // lookup can set a message.
            string messageOutput = "";

            // The lookup needs both FromDocDtlGUID and FromDocType. SaveData clears them when a
            // transfer list lost any entry, so such rows skip this step.
            if (sourceRow["FromDocDtlGUID"] != DBNull.Value && sourceRow["FromDocType"] != DBNull.Value)
            {
                object objPtKey;

                if (sourceRow["FromDocType"].ToString() == "RQ")
                {
                    // The source line is found by GUID. If found, its DtlKey and the type are
                    // stored; otherwise a message naming the note, the item and the source DocNo
                    // is returned.
                    objPtKey = dbSetting.ExecuteScalar("SELECT DtlKey FROM RQDtl WHERE GUID=?", sourceRow["FromDocDtlGUID"].ToString());
                    if (objPtKey != null)
                    {
                        saveRow["FromDocDtlKey"] = CYDETOR.Data.Convert.ToInt64(objPtKey);
                        saveRow["FromDocType"] = sourceRow["FromDocType"].ToString();
                    }
                    else
                    { messageOutput = Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfGR_RequestQuotationNotFound, docNo, saveRow["ItemCode"].ToString(), sourceRow["FromDocNo"].ToString()); }
                }
                else if (sourceRow["FromDocType"].ToString() == "PO")
                {
                    // Same lookup against PODtl for PO sources, with the PO message.
                    objPtKey = dbSetting.ExecuteScalar("SELECT DtlKey FROM PODtl WHERE GUID=?", sourceRow["FromDocDtlGUID"].ToString());
                    if (objPtKey != null)
                    {
                        saveRow["FromDocDtlKey"] = CYDETOR.Data.Convert.ToInt64(objPtKey); 
                        saveRow["FromDocType"] = sourceRow["FromDocType"].ToString();
                    }
                    else
                    { messageOutput = Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfGR_PONotFound, docNo, saveRow["ItemCode"].ToString(),sourceRow["FromDocNo"].ToString()); }
                }
            }

            // FromDocType is kept when FullTransferOption is above 0 and the XML gives a type.
            // When the option is 0 or less, the type is cleared if the row has no FromDocDtlKey.
            if (CYDETOR.Data.Convert.ToDBInt16(sourceRow["FullTransferOption"]) > 0 && sourceRow["FromDocType"] != DBNull.Value)
            {
                saveRow["FromDocType"] = sourceRow["FromDocType"].ToString();
            }
            else if (CYDETOR.Data.Convert.ToDBInt16(sourceRow["FullTransferOption"]) <= 0 && saveRow["FromDocDtlKey"] == DBNull.Value)
            {
                saveRow["FromDocType"] = DBNull.Value;
            }

            if (ds.Tables.Contains("serialNoTransSubDetail"))
            {
                string docTypeImportByDocOfString = Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_GoodsReceived.DOCUMENTTYPE, docNo);

                // Serial numbers are selected by the line's DtlKey in the XML. They are saved
                // against the saved row's own DtlKey, item code and FromDocDtlKey.
                DataRow[] serialNoRows = ds.Tables["serialNoTransSubDetail"].Select("DtlKey=" + sourceRow["DtlKey"].ToString());
                if (serialNoRows.Length != 0)
                {
                    XmlDocConverterHelper.AddSerialNoTrans(serialNoRows, dtblSerialNo, docKey, CYDETOR.Data.Convert.ToInt64(saveRow["DtlKey"]), saveRow["ItemCode"].ToString(), saveRow["FromDocDtlKey"], saveProgress, docTypeImportByDocOfString, dbSetting);
                }
            }

            return messageOutput;
        }
        #endregion
    }
}
