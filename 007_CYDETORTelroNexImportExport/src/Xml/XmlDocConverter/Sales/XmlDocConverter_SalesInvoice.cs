/*
 * Converts sales invoices between the IV, IVDtl and SerialNoTrans tables and XML, in both
 * directions. WriteXML loads the chosen invoices through LoadData, nests each invoice's lines,
 * package components and serial rows, and passes the codes they reference into the caller's
 * related-data list. ParseXML adds XML inputs to the myParseDs tables that CreateParseTables
 * shapes from the database schema. SaveData writes such a data set through the invoice command,
 * matching lines by GUID and deleting lines the XML lacks. Quotation, sales order and delivery
 * order links travel as GUIDs and document numbers, and SaveData turns them back into keys.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Sales
{
    /// <summary>
    /// Converter for the "SalesInvoice" document type. Parse state (myParseDs, myNewDocCount, the
    /// provided-column list and myDBSetting) lives in the instance between calls, so a second
    /// ParseXML on the same instance adds to rows already held.
    /// </summary>
    public class XmlDocConverter_SalesInvoice : IXmlDocumentConverter
    {
        #region Private and Public Variables
        /// <summary>
        /// Parse tables exposed as DS. ParseXML creates them on its first call and never replaces
        /// them, so rows from several parsed XML inputs collect here.
        /// </summary>
        private DataSet myParseDs;
        /// <summary>
        /// Connection settings from the last WriteXML or ParseXML call. LoadData, CreateParseTables
        /// and several SaveData steps read this field rather than a dbSetting argument, so SaveData
        /// depends on one of those calls having run first.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Running count of new documents, passed to ResetNewDocNo and replaced by its result. It
        /// carries across ParseXML calls and goes back to 0 only when the master parse table is
        /// empty.
        /// </summary>
        private int myNewDocCount;

        /// <summary>
        /// Element name written for each invoice. ReadXml names the parsed master table after it,
        /// which is why ParseXML switches on this value.
        /// </summary>
        public const string DOCUMENTTYPE = "SalesInvoice";
        /// <summary>
        /// The DocNo column, which identifies an invoice in the XML, in log messages and in lookups
        /// by document number.
        /// </summary>
        public const string FIRSTATTRIBUTE = "DocNo";

        public string DocumentType { get { return DOCUMENTTYPE; } }
        public System.Data.DataSet DS { get { return myParseDs; } }

        /// <summary>
        /// Master columns never written to XML: database keys and links to other documents. DocNo
        /// is in the list because it is handed to the writer as a separate argument, and
        /// CreateParseTables keeps it when it removes these columns.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        /// <summary>
        /// Master columns that the writer and the save step treat as boolean values rather than as
        /// plain text.
        /// </summary>
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Filled by ParseXML from the parsed SalesInvoice table. SaveData passes it to the master
        /// UpdateRow, so it stays empty on an instance that never parsed.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        public List<string> MasterXMLProvidedColumnList { get { return myMasterXMLProvidedColumns; } }

        /// <summary>
        /// Detail columns left out of the XML. PackageDocKey and FromDocDtlKey travel instead as
        /// PackageCode and FromDocDtlGUID, which LoadData adds and SaveData resolves back into
        /// keys.
        /// </summary>
        private List<string> myDetailExcludeColumn = new List<string>();
        private List<string> myDetailBooleanColumn = new List<string>();
        /// <summary>
        /// DtlType is written and read through the helper converters rather than copied as a plain
        /// value.
        /// </summary>
        private List<XmlCustomDataTypeColumnConverter> myDetailCustomColumnConverter = new List<XmlCustomDataTypeColumnConverter>();

        /// <summary>
        /// Serial rows leave out their own key, the invoice key and type, and the source line key.
        /// DtlKey stays in, because WriteXML and AssginSpecialFields match serial rows to their
        /// line through it.
        /// </summary>
        private List<string> mySerialNoTransSubDetailExcludeColumn = new List<string>();
        private List<string> mySerialNoTransSubDetailBooleanColumn = new List<string>();
        #endregion

        #region Constructor
        /// <summary>
        /// Fills the column rule lists once. CreateParseTables, WriteXML and SaveData all read
        /// these lists, so a change here affects export, parsing and saving together.
        /// </summary>
        public XmlDocConverter_SalesInvoice()
        {
            myMasterExcludeColumn.AddRange(new string[] { "DocKey", FIRSTATTRIBUTE, "ReferDocKey", "ToDocType", "ReferPaymentDocKey", "ToDocKey", "CSGNDocKey", "ToDtlKey", "ReallocatePurchaseByProjectJEDocKey" });
            myMasterBooleanColumn.AddRange(new string[] { "PostToStock", "PostToGL", "Transferable", "Cancelled", "CanSync", "ReallocatePurchaseByProject", "InclusiveTax", "IsRoundAdj" });

            myDetailExcludeColumn.AddRange(new string[] { "FOCDtlKey", "DocKey", "FromDocDtlKey", "ValueXferSODocKey", "PackageDocKey" });
            myDetailBooleanColumn.AddRange(new string[] { "MainItem", "Transferable", "PrintOut", "AddToSubTotal", "ForConsignment", "IsCalcBonusPoint" });
            // A single custom converter, for DtlType. The same list is used for lines and for
            // package components.
            myDetailCustomColumnConverter.AddRange(new XmlCustomDataTypeColumnConverter[] { new XmlCustomDataTypeColumnConverter("DtlType", new ToXMLDataTypeDelegate(XmlDocConverterHelper.DtlTypeToXML), new FromXMLDataTypeDelegate(XmlDocConverterHelper.DtlTypeFromXML)) });

            mySerialNoTransSubDetailExcludeColumn.AddRange(new string[] { "TransKey", "DocKey", "DocType", "FromDocDtlKey" });
            mySerialNoTransSubDetailBooleanColumn.AddRange(new string[] { "Cancelled" });

            // myParseDs starts with no tables. ParseXML builds them on first use, because the
            // schema query needs the database setting that only arrives with that call.
            myParseDs = new DataSet();
            myNewDocCount = 0;
        }
        #endregion

        /// <summary>
        /// Writes one SalesInvoice element for each invoice whose DocKey is in keys, using the
        /// caller's xmlAction unless the invoice is cancelled. It then adds the referenced codes to
        /// masterXmlDocInput under names such as Debtor, Item and GLMast. It writes nothing when
        /// LoadData returns no master table.
        /// </summary>
        public void WriteXML(CYDETOR.Data.DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;
            // Holds the caller's action so the loop can restore it for each invoice.
            XmlAction transferredXmlAction = xmlAction;

            // LoadData has already rewritten the full-transfer lists from DocKeys to GUIDs and
            // added the matching document-number lists.
            DataSet ds = LoadData(keys);

            if (!ds.Tables.Contains("master")) return;
            DataTable masterTable = ds.Tables["master"];
            // The detail and serial tables may be null, and each nested section checks for that
            // before selecting from them.
            DataTable detailTable = ds.Tables["detail"];
            DataTable serialNoTable = ds.Tables["serialNoTransSubDetail"];

            // Each list gathers distinct values referenced by the exported invoices: a Contains
            // check before each Add keeps duplicates out. A null column becomes an empty string
            // through ToString, so an empty entry can appear in a list.
            List<string> debtorCodeList = new List<string>();
            List<string> displayTermList = new List<string>();
            List<string> salesAgentList = new List<string>();
            List<string> taxTypeList = new List<string>();
            List<string> currencyCodeList = new List<string>();
            List<string> createUserList = new List<string>();
            List<string> shipViaList = new List<string>();
            List<string> memberList = new List<string>();
            List<string> itemCodeList = new List<string>();
            List<string> locationList = new List<string>();
            List<string> projNoList = new List<string>();
            List<string> deptNoList = new List<string>();
            List<string> fontStyleList = new List<string>();
            List<string> packageList = new List<string>();
            List<string> accNoList = new List<string>();

            foreach (DataRow masterRow in masterTable.Rows)
            {
                // Without this reset, one cancelled invoice would make every later invoice in the
                // batch be written with Cancel.
                xmlAction = transferredXmlAction;

                if (!createUserList.Contains(masterRow["LastModifiedUserID"].ToString())) createUserList.Add(masterRow["LastModifiedUserID"].ToString());
                if (!createUserList.Contains(masterRow["CreatedUserID"].ToString())) createUserList.Add(masterRow["CreatedUserID"].ToString());
                if (!debtorCodeList.Contains(masterRow["DebtorCode"].ToString())) debtorCodeList.Add(masterRow["DebtorCode"].ToString());
                if (!locationList.Contains(masterRow["SalesLocation"].ToString())) locationList.Add(masterRow["SalesLocation"].ToString());
                if (!displayTermList.Contains(masterRow["DisplayTerm"].ToString())) displayTermList.Add(masterRow["DisplayTerm"].ToString());
                if (!salesAgentList.Contains(masterRow["SalesAgent"].ToString())) salesAgentList.Add(masterRow["SalesAgent"].ToString());
                // The three footer tax types join the same list as the line tax types added below.
                if (!taxTypeList.Contains(masterRow["Footer1TaxType"].ToString())) taxTypeList.Add(masterRow["Footer1TaxType"].ToString());
                if (!taxTypeList.Contains(masterRow["Footer2TaxType"].ToString())) taxTypeList.Add(masterRow["Footer2TaxType"].ToString());
                if (!taxTypeList.Contains(masterRow["Footer3TaxType"].ToString())) taxTypeList.Add(masterRow["Footer3TaxType"].ToString());
                if (!currencyCodeList.Contains(masterRow["CurrencyCode"].ToString())) currencyCodeList.Add(masterRow["CurrencyCode"].ToString());
                if (!shipViaList.Contains(masterRow["ShipVia"].ToString())) shipViaList.Add(masterRow["ShipVia"].ToString());
                if (!memberList.Contains(masterRow["MemberNo"].ToString())) memberList.Add(masterRow["MemberNo"].ToString());
                // A cancelled invoice is written with the Cancel action whatever action the caller
                // asked for.
                if (CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]))
                    xmlAction = XmlAction.Cancel;
                // Opens the invoice element. It stays open until every line, component and serial
                // row below has been written inside it.
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, masterRow, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                if (detailTable != null)
                {
                    // Lines are selected by the invoice's DocKey, which is placed straight into
                    // the filter text, and are written in seq order.
                    DataRow[] detailRows = detailTable.Select("DocKey=" + masterRow["DocKey"].ToString(), "seq");
                    foreach (DataRow detailRow in detailRows)
                    {
                        // A line with both an item code and a parent line key is a package
                        // component. It is skipped here and written inside its parent's element
                        // instead. A line with no item code is written at this level even when it
                        // has a parent key.
                        if (detailRow["ItemCode"].ToString().Trim().Length == 0 || detailRow["ParentDtlKey"].ToString().Trim().Length == 0)
                        {
                            // Package membership is decided by PackageDocKey. The key itself is
                            // excluded from the element, and PackageCode identifies the package in
                            // the XML.
                            bool isPackageItem = detailRow["PackageDocKey"].ToString().Trim().Length > 0;

                            // Only lines written at this level feed the reference lists. Component
                            // lines written further down add nothing to them.
                            if (!itemCodeList.Contains(detailRow["ItemCode"].ToString())) itemCodeList.Add(detailRow["ItemCode"].ToString());
                            if (!locationList.Contains(detailRow["Location"].ToString())) locationList.Add(detailRow["Location"].ToString());
                            if (!deptNoList.Contains(detailRow["DeptNo"].ToString())) deptNoList.Add(detailRow["DeptNo"].ToString());
                            if (!projNoList.Contains(detailRow["projNo"].ToString())) projNoList.Add(detailRow["projNo"].ToString());
                            if (!taxTypeList.Contains(detailRow["TaxType"].ToString())) taxTypeList.Add(detailRow["TaxType"].ToString());
                            if (!fontStyleList.Contains(detailRow["fontStyle"].ToString())) fontStyleList.Add(detailRow["fontStyle"].ToString());
                            if (!accNoList.Contains(detailRow["AccNo"].ToString())) accNoList.Add(detailRow["AccNo"].ToString());
                            // Packages are listed by DocKey, not by package code.
                            if (detailRow["PackageDocKey"].ToString().Trim().Length > 0)
                            {
                                if (!packageList.Contains(detailRow["PackageDocKey"].ToString()))
                                    packageList.Add(detailRow["PackageDocKey"].ToString());
                            }

                            XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction, detailRow, myDetailExcludeColumn, myDetailBooleanColumn, myDetailCustomColumnConverter);

                            if (isPackageItem)
                            {
                                // The components are the rows whose ParentDtlKey equals this
                                // line's DtlKey, taken in Seq order. Each one carries its own
                                // serial rows nested inside it.
                                DataRow[] childRows = detailTable.Select("ParentDtlKey=" + detailRow["DtlKey"].ToString(), "Seq");
                                foreach (DataRow childRow in childRows)
                                {
                                    XmlDocumentWriter.WriteStartElement(xmlWriter, "PackageDetail", "", XmlAction.NoAction, childRow, myDetailExcludeColumn, myDetailBooleanColumn, myDetailCustomColumnConverter);

                                    if (serialNoTable != null)
                                    {
                                        // Serial rows belong to a component through the
                                        // component's DtlKey.
                                        DataRow[] packageSerialNoRows = serialNoTable.Select("DtlKey=" + childRow["DtlKey"].ToString());
                                        foreach (DataRow packageSerialNoRow in packageSerialNoRows)
                                        {
                                            XmlDocumentWriter.WriteStartElement(xmlWriter, "SerialNoTransSubDetail", "",
                                            XmlAction.NoAction, packageSerialNoRow, mySerialNoTransSubDetailExcludeColumn,
                                            mySerialNoTransSubDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                                            XmlDocumentWriter.WriteEndElement(xmlWriter);
                                        }
                                    }

                                    XmlDocumentWriter.WriteEndElement(xmlWriter);
                                }
                            }

                            // The line's own serial rows come after any package components, still
                            // inside the line's Detail element.
                            if (serialNoTable != null)
                            {
                                DataRow[] serialNoRows = serialNoTable.Select("DtlKey=" + detailRow["DtlKey"].ToString());
                                foreach (DataRow serialNoRow in serialNoRows)
                                {
                                    XmlDocumentWriter.WriteStartElement(xmlWriter, "SerialNoTransSubDetail", "",
                                        XmlAction.NoAction, serialNoRow, mySerialNoTransSubDetailExcludeColumn,
                                        mySerialNoTransSubDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                                    XmlDocumentWriter.WriteEndElement(xmlWriter);
                                }
                            }

                            XmlDocumentWriter.WriteEndElement(xmlWriter);

                        }

                    }
                }
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }

            // Each list goes in under its own type name. Location merges the invoice's sales
            // location with the line locations, and Users merges creators with last modifiers.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(debtorCodeList, ref masterXmlDocInput, "Debtor");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(displayTermList, ref masterXmlDocInput, "DisplayTerm");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(salesAgentList, ref masterXmlDocInput, "SalesAgent");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(taxTypeList, ref masterXmlDocInput, "TaxType");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(currencyCodeList, ref masterXmlDocInput, "Currency");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(createUserList, ref masterXmlDocInput, "Users");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(shipViaList, ref masterXmlDocInput, "ShippingMethod");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(memberList, ref masterXmlDocInput, "Member");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(itemCodeList, ref masterXmlDocInput, "Item");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(locationList, ref masterXmlDocInput, "Location");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(projNoList, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(deptNoList, ref masterXmlDocInput, "Dept");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(fontStyleList, ref masterXmlDocInput, "FontStyle");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(packageList, ref masterXmlDocInput, "Package");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(accNoList, ref masterXmlDocInput, "GLMast");
        }

        public void ParseXML(CYDETOR.Data.DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            // Must be set before CreateParseTables, which reads the table schemas through this
            // setting.
            myDBSetting = dbSetting;
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();
            // When no invoices are held yet, numbering of new documents starts again at 0.
            // Otherwise it continues from the earlier inputs.
            if (myParseDs.Tables["master"].Rows.Count == 0)
                myNewDocCount = 0;

            // ReadXml names each table after its element, so the switch below sees SalesInvoice,
            // Detail, PackageDetail and SerialNoTransSubDetail.
            DataSet ds = new DataSet();
            ds.ReadXml(reader);

            //for 3rd Party software, the DtlKey is not passed from them and all zero value. 
            if (xmlCreator == XmlCreator.ThirdParty)
            {
                // The second argument counts the detail and package rows already parsed. For
                // example, it is 7 after an earlier input that had 5 lines and 2 components.
                XmlDocConverterHelper.ResetKeyNSeq(ds, myParseDs.Tables["detail"].Rows.Count + myParseDs.Tables["packageDetail"].Rows.Count);
            }

            List<string> newDtlDocNos = new List<string>();
            // Sets document numbers for new documents and returns the updated count. The output
            // newDtlDocNos is passed only to the Detail table parse below.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(ds, DOCUMENTTYPE, FIRSTATTRIBUTE, myNewDocCount, out newDtlDocNos);

            // Tables with any other name are ignored. Each handled table is added to its parse
            // table only if that table exists.
            foreach (DataTable table in ds.Tables)
            {
                switch (table.TableName)
                {
                    case DOCUMENTTYPE:
                        // Records which columns this input's SalesInvoice table has. SaveData
                        // later hands this list to the master UpdateRow.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, table);
                        if (myParseDs.Tables.Contains("master")) XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], table, new List<string>());
                        break;
                    case "Detail":
                        if (myParseDs.Tables.Contains("detail")) XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], table, newDtlDocNos);
                        break;
                    // Components arrive as separate PackageDetail elements and go to their own
                    // table, which has no foreignKey0 column. They are tied to their line through
                    // ParentDtlKey.
                    case "PackageDetail":
                        if (myParseDs.Tables.Contains("packageDetail")) XmlDocumentParser.ParseXMLTable(myParseDs.Tables["packageDetail"], table, new List<string>());
                        break;
                    case "SerialNoTransSubDetail":
                        if (myParseDs.Tables.Contains("serialNoTransSubDetail")) XmlDocumentParser.ParseXMLTable(myParseDs.Tables["serialNoTransSubDetail"], table, new List<string>());
                        break;
                }
            }
        }

        /// <summary>
        /// Write row to database
        /// </summary>
        public void SaveData(CYDETOR.Data.DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, CYDETOR.TelroNex.ImportExport.ImportData.ImportCriteria importCriteria)
        {
            // Saves each master row in ds as an IV document, each in its own try block so that an
            // AppException skips only that invoice. First it rewrites the full-transfer lists of a
            // copied detail table from GUIDs into DocKeys, checking every source document. After
            // each save it updates the source documents of the full-transfer lines.
            List<string> excludesColMaster = new List<string>();
            List<string> excludesColDetail = new List<string>();
            bool doUpdateProgress = saveProgress != null;
            string errorMsg = "";

            // Master columns that are not copied from the XML: the import action itself and the
            // local, tax and total amount columns.
            excludesColMaster.AddRange(new string[] { "ImportAction", "Footer1LocalAmt", "Footer2LocalAmt", "Footer3LocalAmt", 
                "Total", "NetTotal", "LocalNetTotal", "AnalysisNetTotal", "LocalAnalysisNetTotal", "LocalTax", "TaxCurrencyTax", "LocalTaxableAmt", "TaxCurrencyTaxableAmt", 
                "LocalExTax", "LocalTotalCost"});
            // Detail columns that are not copied. The document keeps its own DtlKey and Seq,
            // package and source-line keys are set through PackageCode and FromDocDtlGUID, and
            // foreignKey0 only links an XML line to its master.
            excludesColDetail.AddRange(new string[] { "DtlKey", "TransferedQty", "SmallestQty", "FOCTransferedQty", "SmallestUnitPrice", "FromDocType", "FromDocDtlKey", "PackageDocKey", "ParentDtlKey", 
                "SubTotalExTax", "LocalTax","TaxCurrencyTax", "LocalTaxableAmt", "TaxCurrencyTaxableAmt", "LocalSubTotal", "Guid", "foreignKey0", "Seq"});

            if (!ds.Tables.Contains("master"))
                return;

            DataTable masterTable = ds.Tables["master"];
            DataTable detailTable = null;

            #region Update fulltransferfromdoclist of detail rows with docgui to dockey
            if (ds.Tables.Contains("detail"))
            {
                // The copy means the key rewriting below changes only this table, and the caller's
                // ds keeps its GUID lists. Package components and serial rows are still read from
                // ds.
                detailTable = ds.Tables["detail"].Copy();
                // masterTable2 gets DocKeyFromDB for invoices already in IV. The transfer checks
                // below use it to tell whether a line belongs to an invoice that is being edited.
                DataTable masterTable2 = masterTable.Copy();
                masterTable2.Columns.Add("DocKeyFromDB", typeof(string));
                foreach (DataRow sourceMasterRow in masterTable2.Rows)
                {
                    string docnofield = "";
                    // An invoice is looked up by GUID when the XML supplies one, and by DocNo
                    // otherwise. The main loop uses the same rule.
                    if (masterTable.Columns.Contains("GUID") && sourceMasterRow["GUID"].ToString().Length > 0)
                        docnofield = "GUID";
                    else
                        docnofield = FIRSTATTRIBUTE;

                    object documentDocKey = dbSetting.ExecuteScalar(string.Format("SELECT DocKey FROM IV WHERE {0}=?", docnofield), new object[] { sourceMasterRow[docnofield].ToString() });
                    // Only a positive key counts as an existing invoice. DocKeyFromDB stays DBNull
                    // for invoices not yet saved.
                    if (CYDETOR.Data.Convert.ToInt64(documentDocKey) > 0 )
                    {
                        sourceMasterRow["DocKeyFromDB"] = documentDocKey.ToString();
                    }
                }

                // Keyed by DocNo so that a detail row can find its master through foreignKey0.
                // DocNo values must be unique and not null across the imported masters, or setting
                // the key throws before any document is saved.
                masterTable2.PrimaryKey = new DataColumn[1] { masterTable2.Columns[FIRSTATTRIBUTE] };

                // The lists of lines transferred from quotations start with QT. Each entry is "QT"
                // followed by a GUID, as written on export. GetFromDocTableInfo looks those
                // quotations up by GUID, and Rows.Find searches the result.
                DataRow[] qtDetailRows = detailTable.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'QT%'");
                DataTable qtTable = new DataTable();
                if (qtDetailRows.Length > 0)
                {
                    qtTable = XmlDocConverterHelper.GetFromDocTableInfo("QT", qtDetailRows, "GUID", this.myDBSetting);
                }

                foreach (DataRow dtlRow in qtDetailRows)
                {
                    // The document-number list has the same positions and is used only to name the
                    // quotation in error messages. An index past its end gives an empty name.
                    string[] qtDocGUIDs = dtlRow["FullTransferFromDocList"].ToString().Split(new Char[] { ',' });
                    string[] qtDocNos = dtlRow["FullTransferFromDocNoList"].ToString().Split(new Char[] { ',' });
                    int validCount = 0;
                    for (int i = 0; i < qtDocGUIDs.Length; i++)
                    {
                        // The QT prefix is stripped before the lookup. A null result means no
                        // quotation with that GUID exists, so the entry is blanked and the
                        // cancelled message is logged.
                        DataRow qtRow = qtTable.Rows.Find(qtDocGUIDs[i].Replace("QT", ""));
                        if (qtRow != null)
                        {
                            // True when the owning invoice is not yet in IV. Every line here needs
                            // a foreignKey0 that matches an imported DocNo, because the result of
                            // Find is indexed directly.
                            bool isNewMasterRowAdded = (masterTable2.Rows.Find(dtlRow["foreignKey0"])["DocKeyFromDB"] == System.DBNull.Value);
                            if (!CYDETOR.Data.Convert.ToBoolean(qtRow["IsTransfer"]))
                            {
                                //fulltransfer
                                qtDocGUIDs[i] = qtDocGUIDs[i].Replace(qtRow["GUID"].ToString(), qtRow["DocKey"].ToString());
                                validCount += 1;
                            }
                            else if (isNewMasterRowAdded == false && masterTable2.Rows.Find(dtlRow["foreignKey0"])["DocKeyFromDB"].ToString() == qtRow["ToDocKey"].ToString())
                            {
                                //fulltransfer and edit existing document
                                qtDocGUIDs[i] = qtDocGUIDs[i].Replace(qtRow["GUID"].ToString(), qtRow["DocKey"].ToString());
                                validCount += 1;
                            }
                            else
                            {
                                WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfIV_QuotationTransfered, dtlRow["foreignKey0"].ToString(), (i < qtDocNos.Length ? qtDocNos[i] : "")));
                                qtDocGUIDs[i] = "";
                            }
                        }
                        else
                        {
                            WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfIV_QuotationCancelled, dtlRow["foreignKey0"].ToString(), (i < qtDocNos.Length ? qtDocNos[i] : "")));
                            qtDocGUIDs[i] = "";
                        }

                    }
                    // The entries are joined, and one leading and one trailing comma left by
                    // blanked entries are removed. For example, entries "QT12" and "" join to
                    // "QT12," and end as "QT12".
                    string validQTDocKeyStr = CYDETOR.Misc.StringHelper.IListToCommaString(qtDocGUIDs).Trim();
                    if (validQTDocKeyStr.EndsWith(","))
                        validQTDocKeyStr = validQTDocKeyStr.Substring(0, validQTDocKeyStr.Length - 1);
                    if (validQTDocKeyStr.StartsWith(","))
                        validQTDocKeyStr = validQTDocKeyStr.Substring(1, validQTDocKeyStr.Length - 1);
                    // If no entry is valid, the line is unlinked, FullTransferOption included. If
                    // some are valid, the single-source fields are cleared but the remaining list
                    // is kept. If all are valid, only the list is stored. For example, two entries
                    // with one valid give validCount 1 < 2, the middle case.
                    if (validQTDocKeyStr.Trim() == "")
                    {
                        dtlRow["FromDocType"] = DBNull.Value;
                        dtlRow["FromDocNo"] = DBNull.Value;
                        dtlRow["FromDocDtlGUID"] = DBNull.Value;
                        dtlRow["FullTransferOption"] = DBNull.Value;
                        dtlRow["FullTransferFromDocList"] = DBNull.Value;
                    }
                    else if (validCount < qtDocGUIDs.Length)
                    {
                        dtlRow["FromDocType"] = DBNull.Value;
                        dtlRow["FromDocNo"] = DBNull.Value;
                        dtlRow["FromDocDtlGUID"] = DBNull.Value;
                        dtlRow["FullTransferFromDocList"] = validQTDocKeyStr;
                    }
                    else
                    {
                        dtlRow["FullTransferFromDocList"] = validQTDocKeyStr;
                    }
                }

                // Sales order lines follow the quotation rules, with SO-prefixed entries and the
                // SO messages. A row goes through only one pass, chosen by the prefix at the start
                // of its list.
                DataRow[] soDetailRows = detailTable.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'SO%'");
                DataTable soTable = new DataTable();
                if (soDetailRows.Length > 0)
                {
                    soTable = XmlDocConverterHelper.GetFromDocTableInfo("SO", soDetailRows, "GUID", this.myDBSetting);
                }

                foreach (DataRow dtlRow in soDetailRows)
                {
                    string[] soDocGUIDs = dtlRow["FullTransferFromDocList"].ToString().Split(new Char[] { ',' });
                    string[] soDocNos = dtlRow["FullTransferFromDocNoList"].ToString().Split(new Char[] { ',' });
                    int validCount = 0;
                    for (int i = 0; i < soDocGUIDs.Length; i++)
                    {
                        DataRow soRow = soTable.Rows.Find(soDocGUIDs[i].Replace("SO", ""));
                        if (soRow != null)
                        {
                            bool isNewMasterRowAdded = (masterTable2.Rows.Find(dtlRow["foreignKey0"])["DocKeyFromDB"] == System.DBNull.Value);
                            if (!CYDETOR.Data.Convert.ToBoolean(soRow["IsTransfer"]))
                            {
                                //fulltransfer
                                soDocGUIDs[i] = soDocGUIDs[i].Replace(soRow["GUID"].ToString(), soRow["DocKey"].ToString());
                                validCount += 1;
                            }
                            else if (isNewMasterRowAdded == false && masterTable2.Rows.Find(dtlRow["foreignKey0"])["DocKeyFromDB"].ToString() == soRow["ToDocKey"].ToString())
                            {
                                //fulltransfer and edit existing document
                                soDocGUIDs[i] = soDocGUIDs[i].Replace(soRow["GUID"].ToString(), soRow["DocKey"].ToString());
                                validCount += 1;
                            }
                            else
                            {
                                WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfIV_SOTransfered, dtlRow["foreignKey0"].ToString(), (i < soDocNos.Length ? soDocNos[i] : "")));
                                soDocGUIDs[i] = "";
                            }
                        }
                        else
                        {
                            WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfIV_SOCancelled, dtlRow["foreignKey0"].ToString(), (i < soDocNos.Length ? soDocNos[i] : "")));
                            soDocGUIDs[i] = "";
                        }

                    }
                    string validSODocKeyStr = CYDETOR.Misc.StringHelper.IListToCommaString(soDocGUIDs).Trim();
                    if (validSODocKeyStr.EndsWith(","))
                        validSODocKeyStr = validSODocKeyStr.Substring(0, validSODocKeyStr.Length - 1);
                    if (validSODocKeyStr.StartsWith(","))
                        validSODocKeyStr = validSODocKeyStr.Substring(1, validSODocKeyStr.Length - 1);
                    if (validSODocKeyStr.Trim() == "")
                    {
                        dtlRow["FromDocType"] = DBNull.Value;
                        dtlRow["FromDocNo"] = DBNull.Value;
                        dtlRow["FromDocDtlGUID"] = DBNull.Value;
                        dtlRow["FullTransferOption"] = DBNull.Value;
                        dtlRow["FullTransferFromDocList"] = DBNull.Value;
                    }
                    else if (validCount < soDocGUIDs.Length)
                    {
                        dtlRow["FromDocType"] = DBNull.Value;
                        dtlRow["FromDocNo"] = DBNull.Value;
                        dtlRow["FromDocDtlGUID"] = DBNull.Value;
                        dtlRow["FullTransferFromDocList"] = validSODocKeyStr;
                    }
                    else
                    {
                        dtlRow["FullTransferFromDocList"] = validSODocKeyStr;
                    }
                }

                // Delivery order lines follow the same rules again, with DO-prefixed entries and
                // the DO messages.
                DataRow[] doDetailRows = detailTable.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'DO%'");
                DataTable doTable = new DataTable();
                if (doDetailRows.Length > 0)
                {
                    doTable = XmlDocConverterHelper.GetFromDocTableInfo("DO", doDetailRows, "GUID", this.myDBSetting);
                }

                foreach (DataRow dtlRow in doDetailRows)
                {
                    string[] doDocGUIDs = dtlRow["FullTransferFromDocList"].ToString().Split(new Char[] { ',' });
                    string[] doDocNos = dtlRow["FullTransferFromDocNoList"].ToString().Split(new Char[] { ',' });
                    int validCount = 0;
                    for (int i = 0; i < doDocGUIDs.Length; i++)
                    {
                        DataRow doRow = doTable.Rows.Find(doDocGUIDs[i].Replace("DO", ""));
                        if (doRow != null)
                        {
                            bool isNewMasterRowAdded = (masterTable2.Rows.Find(dtlRow["foreignKey0"])["DocKeyFromDB"] == System.DBNull.Value);
                            if (!CYDETOR.Data.Convert.ToBoolean(doRow["IsTransfer"]))
                            {
                                //fulltransfer
                                doDocGUIDs[i] = doDocGUIDs[i].Replace(doRow["GUID"].ToString(), doRow["DocKey"].ToString());
                                validCount += 1;
                            }
                            else if (isNewMasterRowAdded == false && masterTable2.Rows.Find(dtlRow["foreignKey0"])["DocKeyFromDB"].ToString() == doRow["ToDocKey"].ToString())
                            {
                                //fulltransfer and edit existing document
                                doDocGUIDs[i] = doDocGUIDs[i].Replace(doRow["GUID"].ToString(), doRow["DocKey"].ToString());
                                validCount += 1;
                            }
                            else
                            {
                                WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfIV_DOTransfered, dtlRow["foreignKey0"].ToString(), (i < doDocNos.Length ? doDocNos[i] : "")));
                                doDocGUIDs[i] = "";
                            }
                        }
                        else
                        {
                            WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfIV_DOCancelled, dtlRow["foreignKey0"].ToString(), (i < doDocNos.Length ? doDocNos[i] : "")));
                            doDocGUIDs[i] = "";
                        }
                    }
                    string validDoDocKeyStr = CYDETOR.Misc.StringHelper.IListToCommaString(doDocGUIDs).Trim();
                    if (validDoDocKeyStr.EndsWith(","))
                        validDoDocKeyStr = validDoDocKeyStr.Substring(0, validDoDocKeyStr.Length - 1);
                    if (validDoDocKeyStr.StartsWith(","))
                        validDoDocKeyStr = validDoDocKeyStr.Substring(1, validDoDocKeyStr.Length - 1);
                    if (validDoDocKeyStr.Trim() == "")
                    {
                        dtlRow["FromDocType"] = DBNull.Value;
                        dtlRow["FromDocNo"] = DBNull.Value;
                        dtlRow["FromDocDtlGUID"] = DBNull.Value;
                        dtlRow["FullTransferOption"] = DBNull.Value;
                        dtlRow["FullTransferFromDocList"] = DBNull.Value;
                    }
                    else if (validCount < doDocGUIDs.Length)
                    {
                        dtlRow["FromDocType"] = DBNull.Value;
                        dtlRow["FromDocNo"] = DBNull.Value;
                        dtlRow["FromDocDtlGUID"] = DBNull.Value;
                        dtlRow["FullTransferFromDocList"] = validDoDocKeyStr;
                    }
                    else
                    {
                        dtlRow["FullTransferFromDocList"] = validDoDocKeyStr;
                    }
                }

            }
            #endregion

            // Both commands are created once and reused for every invoice in the loop.
            CYDETOR.TelroNex.Invoicing.Sales.Invoice.InvoiceCommand iVcommand = CYDETOR.TelroNex.Invoicing.Sales.Invoice.InvoiceCommand.Create(dbSetting);
            CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceCommand packageCommand = CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceCommand.Create(dbSetting); 
            
            foreach (DataRow masterSourceRow in masterTable.Rows)
            {
                errorMsg = "";
                try
                {
                    if (doUpdateProgress)
                        saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterSourceRow[FIRSTATTRIBUTE].ToString()), 1);
                    string docnofield = "";
                    if ( masterTable.Columns.Contains("GUID") && masterSourceRow["GUID"].ToString().Length > 0)
                        docnofield = "GUID";
                    else
                        docnofield = FIRSTATTRIBUTE;

                    // Any non-empty result marks the row as an edit (iOperationType 1). Otherwise
                    // the row becomes a new document (0).
                    object documentDocKey = dbSetting.ExecuteScalar(string.Format("SELECT DocKey FROM IV WHERE {0}=?", docnofield), new object[] { masterSourceRow[docnofield].ToString() });
                    int iOperationType = 0;
                    if (documentDocKey != null)
                    {
                        if (!string.IsNullOrEmpty(documentDocKey.ToString()))
                            iOperationType = 1;
                    }
                    // Checks the row's ImportAction against whether the invoice exists, and
                    // returns "" when that pair is allowed. A result equal to "Reference" skips
                    // the invoice without logging. Any other result is logged as a format string
                    // filled with the field name, the DocNo and the document type.
                    errorMsg = XmlDocumentSaveData.ValidateImportAction((object)iOperationType, masterSourceRow["ImportAction"].ToString());
                    if (errorMsg != "")
                    {
                        if (doUpdateProgress)
                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterSourceRow[FIRSTATTRIBUTE].ToString()), 3);
                        if (string.Compare(errorMsg, XmlAction.Reference.ToString(), ignoreCase: true ) != 0)
                            WriteErrorLog(string.Format(errorMsg, FIRSTATTRIBUTE, masterSourceRow[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));
                        continue;
                    }

                    // The import runs as the logged-in user unless the XML names a last-modifying
                    // user.
                    var userID = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(this.myDBSetting).LoginUserID;
                    if (masterSourceRow["LastModifiedUserID"] != DBNull.Value)
                        userID = masterSourceRow["LastModifiedUserID"].ToString();

                    CYDETOR.TelroNex.Invoicing.Sales.Invoice.Invoice document;
                    if (CYDETOR.Data.Convert.ToInt32(iOperationType) > 0)
                    {
                        // The existing invoice is loaded. For Delete it is loaded only so it can
                        // be deleted by its key, and none of the XML content is applied.
                        document = iVcommand.Edit(CYDETOR.Data.Convert.ToInt64(documentDocKey));

                        if (string.Compare(masterSourceRow["ImportAction"].ToString(), XmlAction.Delete.ToString(), ignoreCase: true) == 0)
                        {
                            if (doUpdateProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterSourceRow[FIRSTATTRIBUTE].ToString()), 3);
                            iVcommand.Delete(document.DocKey);
                            continue;
                        }
                        else if (importCriteria.DoNotUpdateSameDoc)
                        {
                            // With DoNotUpdateSameDoc set, an existing invoice's content is left
                            // as it is. Only Cancel and UnCancel change and save its Cancelled
                            // flag, and any other action skips it.
                            if (doUpdateProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterSourceRow[FIRSTATTRIBUTE].ToString()), 3);
                            document.DisableCheckInactiveItem();
                            if (string.Compare(masterSourceRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), ignoreCase: true) == 0)
                            {
                                document.MasterRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
                                document.Save(userID);
                            }
                            else if (string.Compare(masterSourceRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), ignoreCase: true) == 0)
                            {
                                document.MasterRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
                                document.Save(userID);
                            }
                            continue;
                        }
                        else
                        {
                            // Otherwise Cancel or UnCancel sets the flag, and the invoice then
                            // goes through the full update below with the XML content.
                            if (string.Compare(masterSourceRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), ignoreCase: true) == 0)
                            {
                                document.MasterRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
                            }
                            else if (string.Compare(masterSourceRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), ignoreCase: true) == 0)
                            {
                                document.MasterRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
                            }
                        }
                    }
                    else
                    {
                        // Delete, Cancel and UnCancel need an existing invoice, so for a new one
                        // they are logged and skipped.
                        if (string.Compare(masterSourceRow["ImportAction"].ToString(), XmlAction.Delete.ToString(), ignoreCase: true) == 0 ||
                            string.Compare(masterSourceRow["ImportAction"].ToString(),XmlAction.Cancel.ToString(), ignoreCase: true) == 0 ||
                            string.Compare(masterSourceRow["ImportAction"].ToString(),XmlAction.UnCancel.ToString(), ignoreCase: true) == 0)
                        {
                            WriteErrorLog(string.Format(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc,
                                masterSourceRow["ImportAction"].ToString(), DOCUMENTTYPE, masterSourceRow[FIRSTATTRIBUTE].ToString())));
                            continue;
                        }

                        document = iVcommand.AddNew();
                    }
                    // Credit limit and overdue limit violations raised by the document go to the
                    // helper's handlers, and suspended accounts are allowed for imported invoices.
                    document.ViolateCreditLimitEvent += XmlDocConverterHelper.AskSalesCreditLimitControlEvent;
                    document.ViolateOverdueLimitEvent += XmlDocConverterHelper.AskSalesOverdueLimitControlEvent;
                    document.IsAllowSuspendedAcc = true;

                    // Copies the master columns from the XML, skips the excluded ones, converts
                    // the boolean ones, and passes the list of columns that the XML provided.
                    XmlDocumentSaveData.UpdateRow(document.MasterRow, masterSourceRow, excludesColMaster, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);

                    // A temporary Found column marks each line, component and serial row that the
                    // XML still has, and GUID primary keys let imported rows match existing ones.
                    // Unmarked rows are deleted after the loop, and the Found columns are removed
                    // before Save.
                    DataTable currDetailTable = document.DataTableDetail;
                    currDetailTable.Columns.Add(new DataColumn("Found", typeof(bool)));
                    currDetailTable.PrimaryKey = new DataColumn[] { currDetailTable.Columns["GUID"] };
                    DataTable currPackageTable = document.DataTablePackageDetail;
                    currPackageTable.Columns.Add(new DataColumn("Found", typeof(bool)));
                    currPackageTable.PrimaryKey = new DataColumn[] { currPackageTable.Columns["GUID"] };
                    document.DataTableSerialNo.Columns.Add(new DataColumn("Found", typeof(bool)));
                    document.DataTableSerialNo.PrimaryKey = new DataColumn[] { document.DataTableSerialNo.Columns["GUID"] };

                    if (detailTable != null)
                    {
                        // Lines are matched to this invoice by comparing foreignKey0 with its
                        // DocNo, escaped with ToSingleQuoteString, and are taken in Seq order.
                        // This runs before any "<<New" number is collapsed, so each new invoice
                        // still finds its own lines.
                        DataRow[] newDetailRows = detailTable.Select("foreignKey0='" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(document.DocNo) + "'", "Seq");
                        foreach (DataRow detailSourceRow in newDetailRows)
                        {
                            if (doUpdateProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterSourceRow[FIRSTATTRIBUTE].ToString()), 1);

                            // A line with the same GUID is updated in place. Otherwise a line is
                            // added, keeping the XML's GUID when one is given so that a repeat
                            // import matches it.
                            DataRow detailRow = currDetailTable.Rows.Find(detailSourceRow["GUID"]);
                            bool isPackage = detailSourceRow["PackageCode"].ToString().Trim().Length > 0;

                            if (detailRow == null)
                            {
                                //Create new detail
                                detailRow =  document.AddDetail().DetailRow;
                                if (detailSourceRow["Guid"] != null && detailSourceRow["Guid"] != DBNull.Value)
                                {
                                    detailRow["Guid"] = new Guid(detailSourceRow["Guid"].ToString());
                                }
                                else
                                {
                                    detailRow["Guid"] = System.Guid.NewGuid();
                                }
                            }

                            // The line is marked before it is updated, so it survives the deletion
                            // sweep even when the steps below log errors.
                            detailRow["Found"] = true;
                            XmlDocumentSaveData.UpdateRow(detailRow, detailSourceRow, excludesColDetail, this.myDetailBooleanColumn, this.myDetailCustomColumnConverter, null);

                            // Resolves the line's source link and adds its serial numbers. A
                            // returned message is logged, but the line stays in the invoice.
                            errorMsg = AssginSpecialFields(detailRow, detailSourceRow, dbSetting, ds, document.DocKey, saveProgress, document.DataTableSerialNo, document.DocNo);
                            if (errorMsg != "")
                            {
                                WriteErrorLog(errorMsg);
                            }

                            if (isPackage)
                            {
                                // Components use the line exclusions without SmallestQty, so their
                                // SmallestQty comes from the XML. The list is rebuilt for every
                                // package line.
                                List<string> excludesColDetailPackage = new List<string>();
                                foreach (string item in excludesColDetail)
                                {
                                    if (item == "SmallestQty")
                                        continue;
                                    else
                                        excludesColDetailPackage.Add(item);
                                }

                                // The package is looked up by code. If it is missing, the error is
                                // logged and none of the line's components are added, although the
                                // line itself remains.
                                CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainance packageItem = packageCommand.View(detailSourceRow["PackageCode"].ToString());
                                if (packageItem == null)
                                {
                                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailFindPackage, detailSourceRow["PackageCode"].ToString(), document.DocNo));
                                }
                                else
                                {
                                    detailRow["PackageDocKey"] = packageItem.DocKey;

                                    // The components attach under the document's own key for the
                                    // parent line. They are found in the XML through the line's
                                    // XML DtlKey, because the excluded DtlKey means the two keys
                                    // need not match.
                                    long masterDtlKey = CYDETOR.Data.Convert.ToInt64(detailRow["DtlKey"]);
                                    DataRow[] childRows = ds.Tables["packageDetail"].Select("ParentDtlKey=" + detailSourceRow["DtlKey"].ToString(), "Seq");
                                    foreach (DataRow packageSourceRow in childRows)
                                    {
                                        if (doUpdateProgress)
                                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterSourceRow[FIRSTATTRIBUTE].ToString()), 1);

                                        // Components come from ds, not from the copied detail
                                        // table. Each is matched by GUID, and a new one is added
                                        // under the parent key.
                                        DataRow packageRow = currPackageTable.Rows.Find(packageSourceRow["GUID"]);
                                        if (packageRow == null)
                                        {
                                            //Create new detail
                                            packageRow = document.AddPackageDetail(masterDtlKey).DataRow;
                                            if (packageSourceRow["Guid"] != null && packageSourceRow["Guid"] != DBNull.Value)
                                            {
                                                packageRow["Guid"] = new Guid(packageSourceRow["Guid"].ToString());
                                            }
                                            else
                                            {
                                                packageRow["Guid"] = System.Guid.NewGuid();
                                            }
                                        }

                                        //package transaction dtl
                                        packageRow["Found"] = true;
                                        XmlDocumentSaveData.UpdateRow(packageRow, packageSourceRow, excludesColDetailPackage, this.myDetailBooleanColumn, this.myDetailCustomColumnConverter, null);

                                        errorMsg = AssginSpecialFields(packageRow, packageSourceRow, dbSetting, ds, document.DocKey, saveProgress, document.DataTableSerialNo, document.DocNo);
                                        if (errorMsg != "")
                                        {
                                            WriteErrorLog(errorMsg);
                                        }
                                    }
                                }

                            }


                        }
                    }

                    // Any row still marked false or null was not in the XML. For an edited invoice
                    // these are the lines, components and serial rows that were dropped.
                    foreach (DataRow dr in currDetailTable.Select("Found=false OR Found IS NULL"))
                    {
                        dr.Delete();
                    }
                    foreach (DataRow dr in currPackageTable.Select("Found=false OR Found IS NULL"))
                    {
                        dr.Delete();
                    }
                    foreach (DataRow dr in document.DataTableSerialNo.Select("Found=false OR Found IS NULL"))
                    {
                        dr.Delete();
                    }
                    currDetailTable.Columns.Remove("Found");
                    currPackageTable.Columns.Remove("Found");
                    document.DataTableSerialNo.Columns.Remove("Found");

                    // Net totals are recalculated only for an invoice that already existed.
                    if (CYDETOR.Data.Convert.ToInt32(iOperationType) > 0)
                        document.CalcNetTotal();

                    // Any number starting with "<<New" becomes the single placeholder "<<New>>"
                    // just before the invoice is saved.
                    if (document.DocNo.ToString().StartsWith("<<New"))
                        document.DocNo = "<<New>>";
                    document.DisableCheckInactiveItem();
                    document.Save(userID);

                    // After the save, unless the action was Cancel, each full-transfer line
                    // updates its source documents with this invoice's key.
                    if (string.Compare(masterSourceRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), ignoreCase: true) != 0)
                    {
                        //update fulltransferfromdoclist of detail rows with dockey to guid for those saved
                        foreach (DataRow dtlRow in document.DataTableDetail.Rows)
                        {
                            if (dtlRow["FullTransferOption"] != DBNull.Value && dtlRow["FullTransferFromDocList"].ToString().Trim() != "")
                            {
                                string transType = "";
                                // The source type is the first of QT, SO or DO found in the list,
                                // checked in that order.
                                if (dtlRow["FullTransferFromDocList"].ToString().Contains("QT"))
                                {
                                    transType = "QT";
                                }
                                else if (dtlRow["FullTransferFromDocList"].ToString().Contains("SO"))
                                {
                                    transType = "SO";
                                }
                                else if (dtlRow["FullTransferFromDocList"].ToString().Contains("DO"))
                                {
                                    transType = "DO";
                                }
                                string transDocType = "IV";
                                long transDocKey = document.DocKey;
                                object transDtlKey = System.DBNull.Value;
                                // The line key is passed only when FullTransferOption is above 1.
                                // With option 1, only the invoice type and key are passed.
                                if (CYDETOR.Data.Convert.ToInt32(dtlRow["FullTransferOption"]) > 1)
                                {
                                    transDtlKey = CYDETOR.Data.Convert.ToInt64(dtlRow["DtlKey"]);
                                }
                                XmlDocConverterHelper.UpdateFromDocTable(transType, dtlRow, this.myDBSetting, transDocType, transDocKey, transDtlKey);

                            }
                        }
                    }

                    // Created and last-modified values from the XML are written by a separate
                    // UPDATE after Save. DocNo is appended as the last parameter for the WHERE
                    // clause. The UPDATE is skipped when the builder returns no SET text.
                    XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(masterSourceRow, out List<object> updateSQLValues, out string updateSQL);
                    if (updateSQL != "")
                    {
                        updateSQLValues.Add(document.DocNo.ToString());
                        dbSetting.ExecuteNonQuery("Update IV SET " + updateSQL + " WHERE DocNo=?", updateSQLValues.ToArray() );
                    }

                    // Optional pause between invoices, in milliseconds, which is the unit
                    // Thread.Sleep takes.
                    if ( importCriteria.SleepTime > 0)
                        System.Threading.Thread.Sleep(importCriteria.SleepTime);
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    // Only AppException is caught here. It is logged with the invoice number, and
                    // the loop moves on to the next invoice. Other exception types leave SaveData.
                    string exceptionMsg = ex.Message;

                    // A serial number transfer failure gets an extra hint appended to its message.
                    if (ex is CYDETOR.TelroNex.SerialNumber2.SNNotExistForTransfer)
                        exceptionMsg += "For transfered serial number, you are required to import the stock in document together.";

                    string stackTrackMsg = "";
                    // The stack trace is added to the log text only when ShowStackTrack is set.
                    if (importCriteria.ShowStackTrack)
                        stackTrackMsg = Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);
                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE, masterSourceRow[FIRSTATTRIBUTE].ToString(), exceptionMsg, stackTrackMsg));
                }

            }
        }

        /// <summary>
        /// This function will ensure the existing of DataTable(s) in myParseDs
        /// </summary>
        private void CreateParseTables()
        {
            // "top 0" queries give empty tables with the exact columns of IV, IVDtl and
            // SerialNoTrans. The extra master and detail columns below match the ones LoadData
            // adds on export.
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM IV", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM IVDtl", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM SerialNoTrans", false));

            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";
            myParseDs.Tables["master"].Columns.Add("ARPaymentDocNo");
            myParseDs.Tables["detail"].Columns.Add("PackageCode");
            myParseDs.Tables["detail"].Columns.Add("FromDocDtlGUID");
            myParseDs.Tables["detail"].Columns.Add("FullTransferFromDocNoList");
            myParseDs.Tables[2].TableName = "serialNoTransSubDetail";

            // Excluded columns are removed so that parsed rows have the same columns as exported
            // ones. The master keeps DocNo through the third argument.
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");
            XmlDocumentParser.RemoveExcludeColumn(mySerialNoTransSubDetailExcludeColumn, myParseDs.Tables["serialNoTransSubDetail"], "");

            // packageDetail is copied from the detail table after the removal and before
            // foreignKey0 is added. So components have the line columns but no foreignKey0.
            DataTable tableTemp = myParseDs.Tables["detail"].Copy();
            tableTemp.TableName = "packageDetail";
            myParseDs.Tables.Add(tableTemp);

            // SaveData selects each invoice's lines, and finds each line's master, through this
            // column.
            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
        }

        /// <summary>
        /// Load data from sql database
        /// </summary>
        /// <param name="keys">docKeys to be extract, can be single docKey or multiple docKeys</param>
        /// <returns>Extracted data</returns>
        private DataSet LoadData(params string[] keys)
        {
            DataSet xelDocument = new DataSet();
            string docKeysList = "";
            // The keys are joined into one string and passed as the only parameter of each query's
            // List(?) filter.
            docKeysList = CYDETOR.Misc.StringHelper.IListToCommaString(keys);

            #region sql string
            // ARPaymentDocNo carries the payment's document number, while ReferPaymentDocKey
            // itself is excluded from the XML.
            const string sqlMaster = @"SELECT i.*, p.DocNo AS ARPaymentDocNo FROM IV i
LEFT OUTER JOIN ARPayment p ON p.DocKey = i.ReferPaymentDocKey
WHERE i.DocKey IN (SELECT * FROM List(?))";
            // FromDocDtlGUID is the GUID of the source line in QTDTL, SODTL or DODTL, chosen by
            // FromDocType. Any other type gives NULL. PackageCode comes from Package through
            // PackageDocKey.
            const string sqlDetail = @"SELECT d.*, p.PackageCode, 
FromDocDtlGUID = 
CASE 
	WHEN d.FromDocType = 'QT' THEN (SELECT q.GUID FROM QTDTL q WHERE q.DtlKey=d.FromDocDtlKey)
	WHEN d.FromDocType = 'SO' THEN (SELECT s.GUID FROM SODTL s WHERE s.DtlKey=d.FromDocDtlKey)
	WHEN d.FromDocType = 'DO' THEN (SELECT do.GUID FROM DODTL do WHERE do.DtlKey=d.FromDocDtlKey)
END 
FROM IVDtl d
LEFT OUTER JOIN Package p ON p.DocKey=d.PackageDocKey
WHERE d.DocKey IN (SELECT * FROM List(?))";
            const string sqlSerialNo = "SELECT * FROM SerialNoTrans WHERE DocKey IN(SELECT * FROM List(?))";
            #endregion

            DataTable masterTable = myDBSetting.GetDataTable(sqlMaster, false, docKeysList);
            DataTable detailTable = myDBSetting.GetDataTable(sqlDetail, false, docKeysList);
            DataTable sNoTable = myDBSetting.GetDataTable(sqlSerialNo, false, docKeysList);
            masterTable.TableName = "master";
            detailTable.TableName = "detail";
            sNoTable.TableName = "serialNoTransSubDetail";


            #region update fulltransfer from doc list from doc keys to guids and doc numbers
            // Added to hold document numbers at the same positions as the FullTransferFromDocList
            // entries.
            detailTable.Columns.Add("FullTransferFromDocNoList");

            // On export, the QT entries still hold DocKeys, so this time GetFromDocTableInfo is
            // keyed by DocKey.
            DataRow[] qtDetailRows = detailTable.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'QT%'");
            DataTable qtTable = new DataTable();
            if (qtDetailRows.Length > 0)
            {
                qtTable = XmlDocConverterHelper.GetFromDocTableInfo("QT", qtDetailRows, "DocKey", this.myDBSetting);
            }

            foreach (DataRow dtlRow in qtDetailRows)
            {
                List<string> docNos = new List<string>();
                string[] qtDocKeys = dtlRow["FullTransferFromDocList"].ToString().Split(new Char[] { ',' });
                for (int i = 0; i < qtDocKeys.Length; i++)
                {
                    // For example, "QT12" for quotation 12 becomes "QT" followed by that
                    // quotation's GUID, and its DocNo goes into the same position of the number
                    // list.
                    DataRow qtRow = qtTable.Rows.Find(qtDocKeys[i].Replace("QT", ""));
                    if (qtRow != null)
                    {
                        // An entry whose source document is gone is left with its DocKey
                        // unchanged, and a blank DocNo is added for it. The two lists keep the
                        // same length.
                        qtDocKeys[i] = qtDocKeys[i].Replace(qtRow["DocKey"].ToString(), qtRow["GUID"].ToString());
                        docNos.Add(qtRow[FIRSTATTRIBUTE].ToString());
                    }
                    else
                        docNos.Add("");
                }
                dtlRow["FullTransferFromDocList"] = CYDETOR.Misc.StringHelper.IListToCommaString(qtDocKeys);
                dtlRow["FullTransferFromDocNoList"] = CYDETOR.Misc.StringHelper.IListToCommaString(docNos.ToArray());
            }

            // Sales order lists are converted the same way, with SO-prefixed entries.
            DataRow[] soDetailRows = detailTable.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'SO%'");
            DataTable soTable = new DataTable();
            if (soDetailRows.Length > 0)
            {
                soTable = XmlDocConverterHelper.GetFromDocTableInfo("SO", soDetailRows, "DocKey", this.myDBSetting);
            }

            foreach (DataRow dtlRow in soDetailRows)
            {
                List<string> docNos = new List<string>();
                string[] soDocKeys = dtlRow["FullTransferFromDocList"].ToString().Split(new Char[] { ',' });
                for (int i = 0; i < soDocKeys.Length; i++)
                {
                    DataRow soRow = soTable.Rows.Find(soDocKeys[i].Replace("SO", ""));
                    if (soRow != null)
                    {
                        soDocKeys[i] = soDocKeys[i].Replace(soRow["DocKey"].ToString(), soRow["GUID"].ToString());
                        docNos.Add(soRow[FIRSTATTRIBUTE].ToString());
                    }
                    else
                        docNos.Add("");
                }
                dtlRow["FullTransferFromDocList"] = CYDETOR.Misc.StringHelper.IListToCommaString(soDocKeys);
                dtlRow["FullTransferFromDocNoList"] = CYDETOR.Misc.StringHelper.IListToCommaString(docNos.ToArray());
            }

            // Delivery order lists are converted the same way, with DO-prefixed entries.
            DataRow[] doDetailRows = detailTable.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'DO%'");
            DataTable doTable = new DataTable();
            if (doDetailRows.Length > 0)
            {
                doTable = XmlDocConverterHelper.GetFromDocTableInfo("DO", doDetailRows, "DocKey", this.myDBSetting);
            }

            foreach (DataRow dtlRow in doDetailRows)
            {
                List<string> docNos = new List<string>();
                string[] doDocKeys = dtlRow["FullTransferFromDocList"].ToString().Split(new Char[] { ',' });
                for (int i = 0; i < doDocKeys.Length; i++)
                {
                    DataRow doRow = doTable.Rows.Find(doDocKeys[i].Replace("DO", ""));
                    if (doRow != null)
                    {
                        doDocKeys[i] = doDocKeys[i].Replace(doRow["DocKey"].ToString(), doRow["GUID"].ToString());
                        docNos.Add(doRow[FIRSTATTRIBUTE].ToString());
                    }
                    else
                        docNos.Add("");
                }
                dtlRow["FullTransferFromDocList"] = CYDETOR.Misc.StringHelper.IListToCommaString(doDocKeys);
                dtlRow["FullTransferFromDocNoList"] = CYDETOR.Misc.StringHelper.IListToCommaString(docNos.ToArray());
            }

            #endregion

            // A table that came back null is left out of the returned data set.
            if (masterTable != null)
                xelDocument.Tables.Add(masterTable);
            if (detailTable != null)
                xelDocument.Tables.Add(detailTable);
            if (sNoTable != null)
                xelDocument.Tables.Add(sNoTable);

            return xelDocument;
        }

        /// <summary>
        /// Sets the source-document fields of a saved line or component and adds its serial
        /// numbers. Returns a localized message when the source line cannot be found, and ""
        /// otherwise. At most one message is produced, because only one source type branch runs.
        /// </summary>
        private string AssginSpecialFields(DataRow saveRow, DataRow sourceRow, CYDETOR.Data.DBSetting dbSetting, DataSet ds, long docKey, ProgressSaveTableUpdateDelegate saveProgress, DataTable dtblSerialNo, string docNo)
        {
            string errorMsg = "";

            // The source line's GUID and type must both be present. The GUID is looked up in
            // QTDtl, SODtl or DODtl according to the type, and any other type is left alone.
            if (sourceRow["FromDocDtlGUID"] != DBNull.Value && sourceRow["FromDocType"] != DBNull.Value)
            {
                if (sourceRow["FromDocType"].ToString() == "QT")
                {
                    object fromDocDtlKey = dbSetting.ExecuteScalar("SELECT DtlKey FROM QTDtl WHERE GUID=?", new object[1] { sourceRow["FromDocDtlGUID"].ToString() });
                    if (fromDocDtlKey != null)
                    {
                        saveRow["FromDocDtlKey"] = CYDETOR.Data.Convert.ToInt64(fromDocDtlKey);
                        saveRow["FromDocType"] = sourceRow["FromDocType"].ToString();
                    }
                    else
                    {
                        errorMsg = Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfIV_QuotationNotFound, docNo, saveRow["ItemCode"].ToString(), sourceRow["FromDocNo"].ToString());
                    }
                }
                else if (sourceRow["FromDocType"].ToString() == "SO")
                {
                    object fromDocDtlKey = dbSetting.ExecuteScalar("SELECT DtlKey FROM SODtl WHERE GUID=?", new object[1] { sourceRow["FromDocDtlGUID"].ToString() });
                    if (fromDocDtlKey != null)
                    {
                        saveRow["FromDocDtlKey"] = CYDETOR.Data.Convert.ToInt64(fromDocDtlKey);
                        saveRow["FromDocType"] = sourceRow["FromDocType"].ToString();
                    }
                    else
                    {
                        errorMsg = Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfIV_SONotFound, docNo, saveRow["ItemCode"].ToString(), sourceRow["FromDocNo"].ToString());
                    }
                }
                else if (sourceRow["FromDocType"].ToString() == "DO")
                {
                    object fromDocDtlKey = dbSetting.ExecuteScalar("SELECT DtlKey FROM DODtl WHERE GUID=?", new object[1] { sourceRow["FromDocDtlGUID"].ToString() });
                    if (fromDocDtlKey != null)
                    {
                        saveRow["FromDocDtlKey"] = CYDETOR.Data.Convert.ToInt64(fromDocDtlKey);
                        saveRow["FromDocType"] = sourceRow["FromDocType"].ToString();
                    }
                    else
                    {
                        errorMsg = Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfIV_DONotFound, docNo, saveRow["ItemCode"].ToString(), sourceRow["FromDocNo"].ToString());
                    }
                }
            }

            // A line with FullTransferOption above 0 keeps the XML's FromDocType even without a
            // line key. With option 0 or below and no FromDocDtlKey, the type is cleared. For
            // example, option 0 and a failed GUID lookup leave FromDocDtlKey null, so FromDocType
            // becomes null.
            if ((short)CYDETOR.Data.Convert.ToDBInt16(sourceRow["FullTransferOption"]) > 0 && sourceRow["FromDocType"] != DBNull.Value)
            {
                saveRow["FromDocType"] = sourceRow["FromDocType"].ToString();
            }
            else if ((short)CYDETOR.Data.Convert.ToDBInt16(sourceRow["FullTransferOption"]) <= 0 && saveRow["FromDocDtlKey"] == DBNull.Value)
            {
                saveRow["FromDocType"] = DBNull.Value;
            }

            //sales serial number
            if (ds.Tables.Contains("serialNoTransSubDetail"))
            {
                string title = Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, docNo);
                // Serial rows are matched by the line's DtlKey from the XML.
                DataRow[] rows = ds.Tables["serialNoTransSubDetail"].Select("DtlKey=" + sourceRow["DtlKey"].ToString());
                if (rows.Length > 0)
                {
                    // Receives the document's own DtlKey and the FromDocDtlKey resolved above, so
                    // this step has to run after the link is set.
                    XmlDocConverterHelper.AddSerialNoTrans(rows, dtblSerialNo, docKey, CYDETOR.Data.Convert.ToInt64(saveRow["DtlKey"]), saveRow["ItemCode"].ToString(), saveRow["FromDocDtlKey"], saveProgress, title, dbSetting);
                }
            }
            return errorMsg;
        }

    }
}
