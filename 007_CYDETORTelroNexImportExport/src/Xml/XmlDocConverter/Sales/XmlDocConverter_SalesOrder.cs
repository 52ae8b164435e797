/*
 * Converts sales orders between database rows and XML for import and export, and saves imported
 * orders back through the sales order business objects. WriteXML loads orders and their detail
 * lines by key, writes each order as an element with nested Detail and PackageDetail elements, and
 * collects the codes the orders refer to into the shared master input list. ParseXML can be called
 * several times, and each call adds rows from one XML reader to the master, detail and
 * packageDetail tables kept in myParseDs. SaveData takes a data set with those table names, maps
 * quotation links back to local keys, then adds, edits, cancels or deletes each order one row at a
 * time. An AppException on one order is logged and the loop moves on to the next order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Xml;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing.Sales.SalesOrder;
using CYDETOR.TelroNex.Stock.ItemPackage;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Authentication;
using System.Threading;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Sales
{
    /// <summary>
    /// Implements IXmlDocumentConverter for the SalesOrder document type. The exclude, boolean and
    /// converter lists filled in the constructor are shared by the write, parse and save paths.
    /// </summary>
    public class XmlDocConverter_SalesOrder : IXmlDocumentConverter
    {
        #region Private data member

        /// <summary>
        /// Holds the tables that ParseXML fills. It is created once in the constructor and grows
        /// across calls, so rows from several XML readers build up here until the caller uses DS.
        /// </summary>
        private DataSet myParseDs;

        /// <summary>
        /// Set by WriteXML and ParseXML. LoadData, CreateParseTables and the quotation lookups in
        /// SaveData read this field instead of a parameter, so one of those two methods must run
        /// first.
        /// </summary>
        private DBSetting myDBSetting;

        /// <summary>
        /// Master columns left out of written XML and removed from the parse schema; DocNo appears
        /// here through FIRSTATTRIBUTE but is also passed separately to RemoveExcludeColumn.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();

        private List<string> myMasterBooleanColumn = new List<string>();

        /// <summary>
        /// Filled from the columns of the imported master XML table. SaveData passes it to
        /// UpdateRow for the master row.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();

        private List<string> myDetailExcludeColumn = new List<string>();

        private List<string> myDetailBooleanColumn = new List<string>();

        /// <summary>
        /// Gives DtlType its own to-XML and from-XML conversion through the helper delegates; it is
        /// used for detail and package detail rows only.
        /// </summary>
        private List<XmlCustomDataTypeColumnConverter> myDetailCustomColumnConverter = new List<XmlCustomDataTypeColumnConverter>();

        /// <summary>
        /// Running count of new documents numbered so far while parsing. ResetNewDocNo takes it and
        /// returns the updated value, and it goes back to zero whenever the master parse table is
        /// empty.
        /// </summary>
        private int myNewDocCount = 0;

        #endregion

        #region Public Property

        /// <summary>
        /// Used as the root element name when writing and as the table name that ParseXML matches
        /// to route rows into the master table.
        /// </summary>
        public const string DOCUMENTTYPE = "SalesOrder";

        /// <summary>
        /// The document number column. It is the XML element's key attribute, the fallback lookup
        /// column in SaveData and the primary key of the comparison table.
        /// </summary>
        public const string FIRSTATTRIBUTE = "DocNo";

        public string DocumentType { get { return DOCUMENTTYPE; } }

        public DataSet DS { get { return myParseDs; } }

        public List<string> MasterXMLProvidedColumnList { get { return myMasterXMLProvidedColumns; } }

        #endregion

        #region Public methods

        public XmlDocConverter_SalesOrder()
        {
            myMasterExcludeColumn.AddRange(new string[] { "DocKey", FIRSTATTRIBUTE, "ToDocType", "ToDocKey", "ToDtlKey", "ReferDepositDocKey" });
            myMasterBooleanColumn.AddRange(new string[] { "Transferable", "Cancelled", "CanSync", "InclusiveTax", "IsRoundAdj" });

            myDetailExcludeColumn.AddRange(new string[] { "DocKey", "PackageDocKey", "FromDocDtlKey" });
            myDetailBooleanColumn.AddRange(new string[] { "MainItem", "Transferable", "PrintOut", "AddToSubTotal", "StockReceived" });

            myDetailCustomColumnConverter.AddRange(new XmlCustomDataTypeColumnConverter[] {
                                                                                            new XmlCustomDataTypeColumnConverter("DtlType",
                                                                                                new ToXMLDataTypeDelegate(XmlDocConverterHelper.DtlTypeToXML),
                                                                                                new FromXMLDataTypeDelegate(XmlDocConverterHelper.DtlTypeFromXML))
                                                                                         });

            myParseDs = new DataSet();
            myNewDocCount = 0;
        }

        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;
            XmlAction originaAction = xmlAction;
            // LoadData turns the keys into a single comma list, so one master query and one detail
            // query cover every requested order.
            DataSet ret = LoadData(keys);
            if (ret.Tables.Contains("master") == false)
                return;

            DataTable masterTable = ret.Tables["master"];
            DataTable detailTable = ret.Tables["detail"];

            #region Reference tables

            // One de-duplicated list per kind of referenced code, shared across all orders in this
            // call. Blank values are added as they come; only the package key is checked for being
            // non-blank.
            List<string> debtor = new List<string>();
            List<string> displayTerm = new List<string>();
            List<string> salesAgent = new List<string>();
            List<string> taxType = new List<string>();
            List<string> currency = new List<string>();
            List<string> user = new List<string>();
            List<string> shippingMethod = new List<string>();
            List<string> item = new List<string>();
            List<string> location = new List<string>();
            List<string> project = new List<string>();
            List<string> dept = new List<string>();
            List<string> fontStyle = new List<string>();
            List<string> package = new List<string>();

            #endregion

            #region Construct XML

            foreach (DataRow master in masterTable.Rows)
            {
                #region Update Reference tables

                // The action is reset for each order because a cancelled order below switches it
                // to Cancel, and that must not carry over to the next order.
                xmlAction = originaAction;

                if (user.Contains(master["LastModifiedUserID"].ToString()) == false)
                    user.Add(master["LastModifiedUserID"].ToString());
                if (user.Contains(master["CreatedUserID"].ToString()) == false)
                    user.Add(master["CreatedUserID"].ToString());

                if (debtor.Contains(master["DebtorCode"].ToString()) == false)
                    debtor.Add(master["DebtorCode"].ToString());
                if (displayTerm.Contains(master["DisplayTerm"].ToString()) == false)
                    displayTerm.Add(master["DisplayTerm"].ToString());
                if (salesAgent.Contains(master["SalesAgent"].ToString()) == false)
                    salesAgent.Add(master["SalesAgent"].ToString());
                if (taxType.Contains(master["Footer1TaxType"].ToString()) == false)
                    taxType.Add(master["Footer1TaxType"].ToString());
                if (taxType.Contains(master["Footer2TaxType"].ToString()) == false)
                    taxType.Add(master["Footer2TaxType"].ToString());
                if (taxType.Contains(master["Footer3TaxType"].ToString()) == false)
                    taxType.Add(master["Footer3TaxType"].ToString());
                if (currency.Contains(master["CurrencyCode"].ToString()) == false)
                    currency.Add(master["CurrencyCode"].ToString());
                if (shippingMethod.Contains(master["ShipVia"].ToString()) == false)
                    shippingMethod.Add(master["ShipVia"].ToString());

                // A cancelled order is written with the Cancel action whatever action the caller
                // asked for.
                if (CYDETOR.Data.Convert.TextToBoolean(master["Cancelled"]))
                    xmlAction = XmlAction.Cancel;

                #endregion

                // The master element stays open until WriteEndElement at the end of this
                // iteration, so the detail elements written in between nest inside it.
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, master, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                if (detailTable != null)
                {
                    // Detail rows are filtered by the order's DocKey and sorted by seq, so lines
                    // come out in document order.
                    foreach (DataRow detail in detailTable.Select("DocKey=" + master["DocKey"].ToString(), "seq"))
                    {
                        // Lines that have both an item code and a parent detail key are package
                        // children. They are skipped here and written only inside their parent's
                        // element. Lines with no item code, or with no parent, are written at this
                        // level.
                        if (detail["ItemCode"].ToString().Trim().Length == 0 ||
                            detail["ParentDtlKey"].ToString().Trim().Length == 0)
                        {
                            // A non-blank PackageDocKey marks a package line, whose child rows are
                            // found below through ParentDtlKey.
                            bool isPackageDetail = detail["PackageDocKey"].ToString().Trim().Length > 0;

                            #region Update reference tables

                            if (item.Contains(detail["ItemCode"].ToString()) == false)
                                item.Add(detail["ItemCode"].ToString());
                            if (location.Contains(detail["Location"].ToString()) == false)
                                location.Add(detail["Location"].ToString());
                            if (dept.Contains(detail["DeptNo"].ToString()) == false)
                                dept.Add(detail["DeptNo"].ToString());
                            if (project.Contains(detail["projNo"].ToString()) == false)
                                project.Add(detail["projNo"].ToString());
                            if (taxType.Contains(detail["TaxType"].ToString()) == false)
                                taxType.Add(detail["TaxType"].ToString());
                            if (fontStyle.Contains(detail["fontStyle"].ToString()) == false)
                                fontStyle.Add(detail["fontStyle"].ToString());

                            if (user.Contains(detail["LastOPModifiedUserID"].ToString()) == false)
                                user.Add(detail["LastOPModifiedUserID"].ToString());
                            if (user.Contains(detail["LastDRPModifiedUserID"].ToString()) == false)
                                user.Add(detail["LastDRPModifiedUserID"].ToString());
                            if (user.Contains(detail["LastAORPModifiedUserID"].ToString()) == false)
                                user.Add(detail["LastAORPModifiedUserID"].ToString());

                            if (detail["PackageDocKey"].ToString().Trim().Length > 0 && package.Contains(detail["PackageDocKey"].ToString()) == false)
                                package.Add(detail["PackageDocKey"].ToString());

                            #endregion

                            // Detail elements get no key attribute and always carry NoAction; the
                            // order's action decides what happens to the lines.
                            XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction, detail, myDetailExcludeColumn, myDetailBooleanColumn, myDetailCustomColumnConverter);

                            if (isPackageDetail)
                            {
                                // Children are the rows whose ParentDtlKey equals this line's
                                // DtlKey, sorted by Seq. Each one is written as an empty-bodied
                                // PackageDetail element inside the open Detail element.
                                foreach (DataRow packageDetail in detailTable.Select("ParentDtlKey=" + detail["DtlKey"].ToString(), "Seq"))
                                {
                                    XmlDocumentWriter.WriteStartElement(xmlWriter, "PackageDetail", "", XmlAction.NoAction, packageDetail, myDetailExcludeColumn, myDetailBooleanColumn, myDetailCustomColumnConverter);
                                    XmlDocumentWriter.WriteEndElement(xmlWriter);
                                }
                            }

                            XmlDocumentWriter.WriteEndElement(xmlWriter);
                        }
                    }
                }

                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }

            #endregion

            #region Add Master XML Document Input

            // The reference lists are handed over only after every order is written, so each code
            // appears once per category even if many orders share it.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(debtor, ref masterXmlDocInput, "Debtor");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(displayTerm, ref masterXmlDocInput, "DisplayTerm");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(salesAgent, ref masterXmlDocInput, "SalesAgent");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(taxType, ref masterXmlDocInput, "TaxType");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(currency, ref masterXmlDocInput, "Currency");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(user, ref masterXmlDocInput, "Users");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(shippingMethod, ref masterXmlDocInput, "ShippingMethod");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(item, ref masterXmlDocInput, "Item");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(location, ref masterXmlDocInput, "Location");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(project, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(dept, ref masterXmlDocInput, "Dept");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(fontStyle, ref masterXmlDocInput, "FontStyle");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(package, ref masterXmlDocInput, "Package");

            #endregion
        }

        /// <summary>
        /// Each call reads one XML reader and appends its rows to myParseDs, so rows from several
        /// readers build up across calls.
        /// </summary>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;

            // The schema is built on first use because CreateParseTables reads the database
            // through myDBSetting, which is set just above.
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();

            // When the master table is empty, the new-document counter starts over.
            if (myParseDs.Tables["master"].Rows.Count == 0)
                myNewDocCount = 0;

            DataSet ds = new DataSet();
            ds.ReadXml(reader);

            #region Third party application does not require to provide key and seq of detail rows, so will need to generate them
            if (xmlCreator == XmlCreator.ThirdParty)
            {
                // The offset is the number of detail and package detail rows already parsed, so
                // generated keys and sequences continue after them. For example, with 5 detail and
                // 2 package rows already held, regenerated values start from an offset of 7.
                XmlDocConverterHelper.ResetKeyNSeq(ds, myParseDs.Tables["detail"].Rows.Count + myParseDs.Tables["packageDetail"].Rows.Count);
            }
            #endregion

            List<string> newDetailDocNo = new List<string>();
            // Renumbers new documents in the read data set and returns the next counter value. The
            // detail document numbers it reports are passed only to the Detail table parse below.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(ds, DOCUMENTTYPE, FIRSTATTRIBUTE, myNewDocCount, out newDetailDocNo);

            foreach (DataTable importTable in ds.Tables)
            {
                switch (importTable.TableName)
                {
                    case DOCUMENTTYPE:
                        // The master's provided-column list is replaced with the columns of this
                        // XML's master table before its rows are merged.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, importTable);
                        if (myParseDs.Tables.Contains("master"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], importTable, new List<string>());
                        break;

                    case "Detail":
                        if (myParseDs.Tables.Contains("detail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], importTable, newDetailDocNo);
                        break;

                    case "PackageDetail":
                        if (myParseDs.Tables.Contains("packageDetail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["packageDetail"], importTable, new List<string>());
                        break;
                }
            }
        }

        /// <summary>
        /// Saves each master row in turn. A row that fails validation, refers to a missing document
        /// or throws an AppException is logged and skipped, and the rows after it are still
        /// processed.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, CYDETOR.TelroNex.ImportExport.ImportData.ImportCriteria importCriteria)
        {
            List<string> bigCurrencyCols = new List<string>();
            List<string> smallCurrencyCols = new List<string>();

            bool useProgress = saveProgress != null;
            string validateMsg = "";

            #region Define currency column info
            // These lists go to UpdateRow in the argument slot that the package detail path fills
            // with a list it names as excluded columns. They also hold non-amount columns such as
            // ImportAction, DtlKey, Guid and Seq.
            bigCurrencyCols.AddRange(new string[] { "ImportAction", "Footer1LocalAmt", "Footer2LocalAmt", "Footer3LocalAmt", "Total", "NetTotal", 
                                                    "LocalNetTotal", "AnalysisNetTotal", "LocalAnalysisNetTotal", "LocalTax", "TaxCurrencyTax",
                                                    "LocalTaxableAmt", "TaxCurrencyTaxableAmt", "LocalExTax"});
            smallCurrencyCols.AddRange(new string[] { "DtlKey", "TransferedQty", "SmallestQty", "FOCTransferedQty", "SmallestUnitPrice", "FromDocType", "FromDocDtlKey", "TransferedPOQty",
                                                      "PackageDocKey", "ParentDtlKey", "TransferedAOQty", "SubTotalExTax", "LocalTax", "TaxCurrencyTax", "LocalTaxableAmt",
                                                      "TaxCurrencyTaxableAmt", "LocalSubTotal", "Guid", "foreignKey0", "Seq"});
            #endregion

            if (ds.Tables.Contains("master") == false)
                return;

            DataTable masterTableToSave = ds.Tables["master"];
            DataTable detailTableToSave = null;

            if (ds.Tables.Contains("detail"))
            {
                // The detail table is copied, so the link rewriting below changes this copy and
                // not the caller's data set.
                detailTableToSave = ds.Tables["detail"].Copy();

                #region Find the existing salesorder and remain the records

                // A copy of the master rows records, in DocKeyFromDB, the DocKey each order
                // already has in the database. The quotation link checks use it to tell whether a
                // quotation was transferred to this same order.
                DataTable masterTableToCompare = masterTableToSave.Copy();
                masterTableToCompare.Columns.Add("DocKeyFromDB", typeof(string));

                foreach (DataRow dr in masterTableToCompare.Rows)
                {
                    string columnToFind = "";

                    // GUID is used to find an existing order when the column exists and has a
                    // value; otherwise DocNo is used.
                    if (masterTableToSave.Columns.Contains("GUID") && dr["GUID"].ToString().Length > 0)
                    {
                        columnToFind = "GUID";
                    }
                    else
                    {
                        columnToFind = FIRSTATTRIBUTE;
                    }

                    object objdockey = dbSetting.ExecuteScalar(
                        string.Format("SELECT DocKey FROM SO WHERE {0}=?", columnToFind), dr[columnToFind].ToString());

                    // Only a positive key counts as found, so DocKeyFromDB stays DBNull for orders
                    // not yet in the database.
                    if (CYDETOR.Data.Convert.ToInt64(objdockey) > 0)
                    {
                        dr["DocKeyFromDB"] = objdockey.ToString();
                    }
                }

                // Keyed by DocNo so a detail row's foreignKey0 can find its order's row directly.
                masterTableToCompare.PrimaryKey = new DataColumn[] { masterTableToCompare.Columns[FIRSTATTRIBUTE] };

                #endregion

                #region Handle the excess of link from doc
                // Only detail rows whose full-transfer list starts with QT are handled. Their
                // entries hold quotation GUIDs that must be mapped back to local quotation
                // DocKeys.
                DataRow[] drs = detailTableToSave.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'QT%'");
                DataTable dtFromDoc = new DataTable();
                if (drs.Length > 0)
                {
                    dtFromDoc = XmlDocConverterHelper.GetFromDocTableInfo("QT", drs, "GUID", myDBSetting);
                }
                foreach (DataRow dr in drs)
                {
                    string[] allDocGuidList = dr["FullTransferFromDocList"].ToString().Split(new char[] { ',' });
                    string[] allDocNolist = dr["FullTransferFromDocNoList"].ToString().Split(new char[] { ',' });
                    int successCount = 0;

                    for (int i = 0; i < allDocGuidList.Length; i++)
                    {
                        string foreingKey = dr["foreignKey0"].ToString();
                        // Each entry has its QT prefix stripped to look up the quotation by GUID.
                        // A lookup miss is logged as a cancelled-quotation link.
                        DataRow salesOrderRow = dtFromDoc.Rows.Find(allDocGuidList[i].Replace("QT", ""));
                        if (salesOrderRow != null)
                        {
                            // True when the order this line belongs to was not found in the
                            // database.
                            bool isDocNoNotInDB = (masterTableToCompare.Rows.Find(dr["foreignKey0"])["DocKeyFromDB"] == DBNull.Value);
                            bool isTransfer = CYDETOR.Data.Convert.ToBoolean(salesOrderRow["IsTransfer"]);
                            if (isTransfer == false)
                            {
                                //Replace the source guid to target key
                                allDocGuidList[i] = allDocGuidList[i].Replace(salesOrderRow["GUID"].ToString(), salesOrderRow["DocKey"].ToString());
                                successCount++;
                            }
                            else if (isDocNoNotInDB == false &&
                                     masterTableToCompare.Rows.Find(dr["foreignKey0"])["DocKeyFromDB"].ToString() == salesOrderRow["ToDocKey"].ToString())
                            {
                                //Replace the source guid to target key
                                allDocGuidList[i] = allDocGuidList[i].Replace(salesOrderRow["GUID"].ToString(), salesOrderRow["DocKey"].ToString());
                                successCount++;
                            }
                            else
                            {
                                WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfSO_QuotationTransfered,
                                                        foreingKey,
                                                        (i < allDocNolist.Length ? allDocNolist[i] : "")));
                                // Blanking keeps the array length, so successCount can be compared
                                // with the total number of entries below.
                                allDocGuidList[i] = "";
                            }
                        }
                        else
                        {
                            WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfSO_QuotationCancelled,
                                                    foreingKey,
                                                    (i < allDocNolist.Length ? allDocNolist[i] : "")));
                            allDocGuidList[i] = "";
                        }

                    }

                    #region Remove duplicated comma From string
                    // Blanked entries can leave a comma at either end. The trims below remove one
                    // leading and one trailing comma.
                    string allGuidLinkStr = CYDETOR.Misc.StringHelper.IListToCommaString(allDocGuidList).Trim();
                    if (allGuidLinkStr.EndsWith(","))
                        allGuidLinkStr = allGuidLinkStr.Substring(0, allGuidLinkStr.Length - 1);
                    if (allGuidLinkStr.StartsWith(","))
                        allGuidLinkStr = allGuidLinkStr.Substring(1, allGuidLinkStr.Length - 1);
                    #endregion

                    // For example, with two entries: both blanked clears every link column and the
                    // line becomes a plain line; one linked and one blanked gives successCount 1 <
                    // 2, which drops the single-document link fields and keeps only the list; both
                    // linked keeps every link field.
                    if (allGuidLinkStr.Trim() == "")
                    {
                        //All link doc of this row remove due to invalid, put it is new item
                        dr["FromDocType"] = DBNull.Value;
                        dr["FromDocNo"] = DBNull.Value;
                        dr["FromDocDtlGUID"] = DBNull.Value;
                        dr["FullTransferOption"] = DBNull.Value;
                        dr["FullTransferFromDocList"] = DBNull.Value;
                    }
                    else if (successCount < allDocGuidList.Length)
                    {
                        //Partially linked some of the link doc, put is as full transfer
                        dr["FromDocType"] = DBNull.Value;
                        dr["FromDocNo"] = DBNull.Value;
                        dr["FromDocDtlGUID"] = DBNull.Value;
                        dr["FullTransferFromDocList"] = allGuidLinkStr;
                    }
                    else
                    {
                        //Full linked success full transfer
                        dr["FullTransferFromDocList"] = allGuidLinkStr;
                    }
                }
                #endregion
            }

            // The command objects are created once and reused for every order in the loop.
            SalesOrder so;
            SalesOrderCommand soCmd = SalesOrderCommand.Create(dbSetting);
            ItemPackageMaintainance package;
            ItemPackageMaintainanceCommand packageCmd = ItemPackageMaintainanceCommand.Create(dbSetting);

            foreach (DataRow masterRow in masterTableToSave.Rows)
            {
                validateMsg = "";

                try
                {
                        #region Update progress
                    if (useProgress)
                        saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 1);
                        #endregion

                    #region Find the existing salesorder and remain the records

                    string columnToFind = "";

                    // The existence check is repeated here against the database. Any non-empty key
                    // counts as existing, while the comparison table above requires a positive
                    // key.
                    if (masterTableToSave.Columns.Contains("GUID") && masterRow["GUID"].ToString().Length>0)
                    {
                        columnToFind = "GUID";
                    }
                    else
                    {
                        columnToFind = FIRSTATTRIBUTE;
                    }
                    
                    object objdockey = dbSetting.ExecuteScalar(
                        string.Format("SELECT DocKey FROM SO WHERE {0}=?", columnToFind), masterRow[columnToFind].ToString());

                    int exists = 0;
                    if (objdockey != null && objdockey.ToString().Length > 0)
                        exists = 1;

                    #endregion

                    #region Check the action is valid

                    // An empty message means the action fits whether the order exists. The special
                    // Reference message skips the row without logging; any other message is
                    // formatted with DocNo, the row's DocNo value and the document type, then
                    // logged.
                    validateMsg = XmlDocumentSaveData.ValidateImportAction(exists, masterRow["ImportAction"].ToString());
                    if (validateMsg != "")
                    {
                        #region Update progress
                        if (useProgress)
                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 2);
                        #endregion

                        if (string.Compare(validateMsg, XmlAction.Reference.ToString(), true) != 0)
                            WriteErrorLog(string.Format(validateMsg, FIRSTATTRIBUTE, masterRow[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));

                        continue;
                    }

                    #endregion

                    // The imported LastModifiedUserID is preferred, and the logged-in user is the
                    // fallback when it is null.
                    string lastModUserID = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
                    if (masterRow["LastModifiedUserID"] != DBNull.Value)
                        lastModUserID = masterRow["LastModifiedUserID"].ToString();

                    #region New Or Edit
                    if (CYDETOR.Data.Convert.ToInt32(exists) > 0)
                    {
                        so = soCmd.Edit(CYDETOR.Data.Convert.ToInt64(objdockey));

                        #region Skip the edit if action="delete"
                        // A Delete on an existing order deletes it and skips all updates.
                        if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                            #region Update progress
                            if (useProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 3);
                            #endregion

                            soCmd.Delete(so.DocKey);
                            continue;
                        }
                        #endregion

                        #region  Do not update editted doc if user express in import criteria
                        // With DoNotUpdateSameDoc set, an existing order keeps its content. Only a
                        // Cancel or UnCancel action changes and saves the cancelled flag; any
                        // other action leaves the order untouched.
                        if (importCriteria.DoNotUpdateSameDoc)
                        {
                            #region Update progress
                            if (useProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 3);
                            #endregion
                            so.DisableCheckInactiveItem();
                            if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            {
                                so.MasterRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
                                so.Save(lastModUserID);
                            }
                            else if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                            {
                                so.MasterRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
                                so.Save(lastModUserID);
                            }

                            continue;
                        }
                        #endregion

                        #region Update cancel status
                        // The cancelled flag is set here and then saved together with the full
                        // update below.
                        if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                        {
                            so.MasterRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
                        }
                        else if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                        {
                            so.MasterRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
                        }
                        #endregion
                    }
                    else
                    {
                        // Delete, Cancel and UnCancel need an existing order, so for a new
                        // document these actions are logged and the row is skipped.
                        if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0 ||
                            string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0 ||
                            string.Compare(masterRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                        {
                            WriteErrorLog(string.Format(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, masterRow["ImportAction"].ToString(), DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString())));
                            continue;
                        }

                        so = soCmd.AddNew();
                    }
                    #endregion

                    // Credit limit and overdue limit violations during save are routed to the
                    // helper handlers.
                    so.ViolateCreditLimitEvent += new ViolateCreditLimitEventHandler(XmlDocConverterHelper.AskSalesCreditLimitControlEvent);
                    so.ViolateOverdueLimitEvent += new ViolateOverdueLimitEventHandler(XmlDocConverterHelper.AskSalesOverdueLimitControlEvent);
                    so.IsAllowSuspendedAcc = true;     // Cancelled documents are saved as non-cancelled first, so the suspended account
                                                        // check must not block them

                    #region Update master
                    XmlDocumentSaveData.UpdateRow(so.MasterRow, masterRow, bigCurrencyCols, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);
                    #endregion

                    #region Update detail
                    DataTable dtblDtl = so.DataTableDetail;
                    // The temporary Found column marks the existing lines that the import matched.
                    // Lines left unmarked are deleted after the import loop, so the imported lines
                    // replace the order's contents. GUID becomes the primary key so Rows.Find can
                    // match by GUID.
                    dtblDtl.Columns.Add(new DataColumn("Found", typeof(bool)));
                    dtblDtl.PrimaryKey = new DataColumn[] { dtblDtl.Columns["GUID"] };

                    DataTable dtblPackageDtl = so.DataTablePackageDetail;
                    dtblPackageDtl.Columns.Add(new DataColumn("Found", typeof(bool)));
                    dtblPackageDtl.PrimaryKey = new DataColumn[] { dtblPackageDtl.Columns["GUID"] };

                    if (detailTableToSave != null)
                    {
                        // Lines belong to this order when foreignKey0 equals so.DocNo, quoted for
                        // the filter and sorted by Seq. This relies on UpdateRow having copied the
                        // imported DocNo into the master row, before the <<New reset further down.
                        foreach (DataRow detailRowToSave in detailTableToSave.Select("foreignKey0='" + CYDETOR.Misc.StringHelper.ToSingleQuoteString((string)so.DocNo) + "'", "Seq"))
                        {
                            #region Update progress
                            if (useProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 1);
                            #endregion

                            // An existing line with the same GUID is updated in place; otherwise a
                            // new line is added and given the imported Guid, or a fresh one when
                            // the import has none.
                            DataRow savedDetailRow = dtblDtl.Rows.Find(detailRowToSave["GUID"]);

                            bool isPackageDetail = detailRowToSave["PackageCode"].ToString().Trim().Length > 0;

                            if (savedDetailRow == null)
                            {
                                savedDetailRow = so.AddDetail().DetailRow;

                                if (detailRowToSave["Guid"] != null && detailRowToSave["Guid"] != DBNull.Value)
                                    savedDetailRow["Guid"] = new Guid(detailRowToSave["Guid"].ToString());
                                else
                                    savedDetailRow["Guid"] = Guid.NewGuid();
                            }

                            savedDetailRow["Found"] = true;

                            XmlDocumentSaveData.UpdateRow(savedDetailRow, detailRowToSave, smallCurrencyCols, myDetailBooleanColumn, myDetailCustomColumnConverter, null);
                            // Runs after UpdateRow so the quotation link fields it resolves are
                            // not overwritten by the plain column copy.
                            validateMsg = AssginSpecialFields(savedDetailRow, detailRowToSave, dbSetting, (string)so.DocNo);
                            if (validateMsg != "")
                                WriteErrorLog(validateMsg);
                            if (isPackageDetail)
                            {
                                #region Update Package detail
                                List<string> excludesColDetailPackage = new List<string>();
                                // Package children use the same exclusions except SmallestQty, so
                                // SmallestQty is copied for them.
                                smallCurrencyCols.ForEach(delegate(string colName) { if (colName != "SmallestQty") excludesColDetailPackage.Add(colName); });

                                package = packageCmd.View(detailRowToSave["PackageCode"].ToString());
                                if (package == null)
                                {
                                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailFindPackage, detailRowToSave["PackageCode"].ToString(), so.DocNo));
                                }
                                else
                                {
                                    savedDetailRow["PackageDocKey"] = package.DocKey;

                                    // New children hang under the saved line's DtlKey. They are
                                    // matched below by the imported line's DtlKey, because
                                    // ParentDtlKey in the import refers to source keys.
                                    long parentDtlKey = CYDETOR.Data.Convert.ToInt64(savedDetailRow["DtlKey"]);

                                    foreach (DataRow packageDetailRowToSave in ds.Tables["packageDetail"].Select("ParentDtlKey=" + detailRowToSave["DtlKey"].ToString(), "Seq"))
                                    {
                                        #region Update progress
                                        if (useProgress)
                                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 1);
                                        #endregion

                                        DataRow savedPackageDetailRow = dtblPackageDtl.Rows.Find(packageDetailRowToSave["GUID"]);

                                        if (savedPackageDetailRow == null)
                                        {
                                            savedPackageDetailRow = so.AddPackageDetail(parentDtlKey).DataRow;

                                            if (packageDetailRowToSave["Guid"] != null && packageDetailRowToSave["Guid"] != DBNull.Value)
                                                savedPackageDetailRow["Guid"] = new Guid(packageDetailRowToSave["Guid"].ToString());
                                            else
                                                savedPackageDetailRow["Guid"] = Guid.NewGuid();
                                        }

                                        savedPackageDetailRow["Found"] = true;

                                        XmlDocumentSaveData.UpdateRow(savedPackageDetailRow, packageDetailRowToSave, excludesColDetailPackage, myDetailBooleanColumn, myDetailCustomColumnConverter, null);
                                        validateMsg = AssginSpecialFields(savedPackageDetailRow, packageDetailRowToSave, dbSetting, (string)so.DocNo);
                                        if (validateMsg != "")
                                            WriteErrorLog(validateMsg);
                                    }
                                }
                                #endregion
                            }
                        }
                    }

                    #region Delete records which is not in import xml file
                    // Existing lines not matched by any imported line are deleted, for both detail
                    // and package detail.
                    foreach (DataRow drd in dtblDtl.Select("Found=false OR Found IS NULL"))
                    {
                        drd.Delete();
                    }

                    foreach (DataRow drd in dtblPackageDtl.Select("Found=false OR Found IS NULL"))
                    {
                        drd.Delete();
                    }
                    #endregion

                    // The helper column is removed again before totals are recalculated and the
                    // order is saved.
                    dtblDtl.Columns.Remove("Found");
                    dtblPackageDtl.Columns.Remove("Found");

                    // Totals are recalculated only for edited orders.
                    if (CYDETOR.Data.Convert.ToInt32(exists) > 0)
                    {
                        so.CalcNetTotal();
                    }
                    #endregion

                    // A renumbered placeholder document number is set back to the plain <<New>>
                    // form before saving.
                    if (so.DocNo.ToString().StartsWith("<<New"))
                        so.DocNo = "<<New>>";

                    so.DisableCheckInactiveItem();
                    so.Save(lastModUserID);

                    #region update source doc item
                    // Except for a Cancel action, each saved line with a full-transfer option and
                    // a non-empty source list updates its quotation. The line's DtlKey is passed
                    // only when the option is above 1; otherwise only the order's DocKey is
                    // recorded.
                    if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) != 0)
                    {
                        foreach (DataRow drem in so.DataTableDetail.Rows)
                        {
                            if (drem["FullTransferOption"] != DBNull.Value && drem["FullTransferFromDocList"].ToString().Trim() != "")
                            {
                                string myOwnDocType = "SO";
                                long myOwnDocKey = so.DocKey;
                                object myOwnDtlKey = DBNull.Value;

                                if (CYDETOR.Data.Convert.ToInt32(drem["FullTransferOption"]) > 1)
                                {
                                    myOwnDtlKey = CYDETOR.Data.Convert.ToInt64(drem["DtlKey"]);
                                }
                                XmlDocConverterHelper.UpdateFromDocTable("QT", drem, myDBSetting,
                                                                        myOwnDocType, myOwnDocKey, myOwnDtlKey);
                            }
                        }
                    }
                    #endregion

                    #region Set modified and created date and userID
                    List<object> values;
                    string setSql;
                    // Builds a SET clause and its values from the imported created and modified
                    // fields. The DocNo is appended last to match the WHERE parameter. This runs
                    // after Save, so the imported values are what the SO row ends up with.
                    XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(masterRow, out values, out setSql);
                    if (setSql != "")
                    {
                        values.Add(so.DocNo.ToString());
                        dbSetting.ExecuteNonQuery(string.Format("Update SO SET {0} WHERE DocNo=?", setSql), values.ToArray());
                    }
                    #endregion

                    // The optional pause runs after each order that gets this far.
                    if (importCriteria.SleepTime > 0)
                        Thread.Sleep(importCriteria.SleepTime);
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    #region Write error log
                    // The stack trace is added to the log message only when ShowStackTrack is set
                    // in the import criteria.
                    string stackTrack = "";
                    if (importCriteria.ShowStackTrack)
                        stackTrack = Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);

                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString(), ex.Message, stackTrack));
                    #endregion
                }
            }
        }

        #endregion

        #region Private helper
        /// <summary>
        /// Builds empty copies of the SO and SODtl schemas with top 0 queries, then adds the extra
        /// link and package columns that the XML carries. The detail table is copied to make
        /// packageDetail before foreignKey0 is added, so only the detail table has foreignKey0.
        /// </summary>
        private void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM SO", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM SODtl", false));
            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";
            myParseDs.Tables["detail"].Columns.Add("PackageCode");
            myParseDs.Tables["detail"].Columns.Add("FromDocDtlGUID");
            myParseDs.Tables["detail"].Columns.Add("FullTransferFromDocNoList");

            // RemoveExcludeColumn gets DocNo for the master table and an empty value for the
            // detail table.
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");

            #region Additional structure
            DataTable detailPackageTableParseDS = myParseDs.Tables["detail"].Copy();
            detailPackageTableParseDS.TableName = "packageDetail";
            myParseDs.Tables.Add(detailPackageTableParseDS);

            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
            #endregion
        }

        /// <summary>
        /// Loads the requested orders and their lines. Local quotation DocKeys in each
        /// full-transfer list become quotation GUIDs, and a matching list of quotation document
        /// numbers is built alongside.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet ret = new DataSet();

            string docKeyCommaString = "";
            docKeyCommaString = CYDETOR.Misc.StringHelper.IListToCommaString(keys);

            string sqlMaster = "SELECT * FROM SO WHERE DocKey IN (SELECT * FROM List(?))";
            // Each line also gets its package code and the GUID of the quotation line it came
            // from, so exported XML carries values another database can resolve.
            string sqlDetail = "SELECT d.*, p.PackageCode, (SELECT q.GUID FROM QTDTL q WHERE q.DtlKey=d.FromDocDtlKey) AS FromDocDtlGUID FROM SODtl d " +
                               "LEFT OUTER JOIN Package p ON p.DocKey=d.PackageDocKey WHERE d.DocKey IN (SELECT * FROM List(?))";

            DataTable masterTable = myDBSetting.GetDataTable(sqlMaster, false, docKeyCommaString);
            DataTable detailTable = myDBSetting.GetDataTable(sqlDetail, false, docKeyCommaString);

            #region Set Table Name

            masterTable.TableName = "master";
            detailTable.TableName = "detail";

            #endregion

            #region Change DocKey link to GUID

            detailTable.Columns.Add("FullTransferFromDocNoList");
            DataRow[] drs = detailTable.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'QT%'");
            DataTable dtFromDoc = new DataTable();
            if (drs.Length > 0)
            {
                dtFromDoc = XmlDocConverterHelper.GetFromDocTableInfo("QT", drs, "DocKey", myDBSetting);
            }
            foreach (DataRow dr in drs)
            {
                List<string> docNoList = new List<string>();
                // For example, with QT12,QT40 where key 12 is found with GUID g and DocNo A, and
                // 40 is not found, the list becomes QTg,QT40 and the DocNo list becomes A and a
                // blank.
                string[] docKeyList = dr["FullTransferFromDocList"].ToString().Split(new char[] { ',' });

                for (int i = 0; i < docKeyList.Length; i++)
                {
                    DataRow quotationRow = dtFromDoc.Rows.Find(docKeyList[i].Replace("QT", ""));
                    // An entry with no matching quotation keeps its DocKey and adds a blank DocNo,
                    // so the two lists keep the same length.
                    if (quotationRow != null)
                    {
                        docKeyList[i] = docKeyList[i].Replace(quotationRow["DocKey"].ToString(), quotationRow["GUID"].ToString());
                        docNoList.Add(quotationRow[FIRSTATTRIBUTE].ToString());
                    }
                    else
                        docNoList.Add("");
                }

                dr["FullTransferFromDocList"] = CYDETOR.Misc.StringHelper.IListToCommaString(docKeyList);
                dr["FullTransferFromDocNoList"] = CYDETOR.Misc.StringHelper.IListToCommaString(docNoList.ToArray());
            }

            #endregion

            if (masterTable != null)
                ret.Tables.Add(masterTable);

            if (detailTable != null)
                ret.Tables.Add(detailTable);

            return ret;
        }

        /// <summary>
        /// Rebuilds FromDocDtlKey and FromDocType on a saved line from the imported line. It
        /// returns a message when the linked quotation line cannot be found, and an empty string
        /// otherwise.
        /// </summary>
        private string AssginSpecialFields(DataRow saveRow, DataRow sourceRow, DBSetting dbSetting, string docNo)
        {
            string errorMessage = "";
            // The link is always cleared first, so a line only keeps a quotation line link when
            // the GUID lookup below succeeds.
            saveRow["FromDocDtlKey"] = DBNull.Value;
            if (sourceRow["FromDocDtlGUID"] != DBNull.Value &&
                sourceRow["FromDocType"] != DBNull.Value &&
                sourceRow["FromDocType"].ToString() == "QT")
            {
                //Update FromDocDtlKey
                object objFromDoc = dbSetting.ExecuteScalar("SELECT DtlKey FROM QTDtl WHERE GUID=?", sourceRow["FromDocDtlGUID"].ToString());
                if (objFromDoc != null)
                {
                    saveRow["FromDocDtlKey"] = CYDETOR.Data.Convert.ToInt64(objFromDoc);
                    saveRow["FromDocType"] = sourceRow["FromDocType"].ToString();
                }
                else
                {
                    errorMessage = Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfSO_QuotationNotFound,
                                                       docNo, saveRow["ItemCode"].ToString(), sourceRow["FromDocNo"].ToString());
                }
            }

            // With a full-transfer option above zero, the imported FromDocType is kept even when
            // there is no single-line link. With no option and no resolved FromDocDtlKey,
            // FromDocType is cleared. For example, an option of 0 and an unknown GUID leave both
            // fields null.
            if (CYDETOR.Data.Convert.ToDBInt16(sourceRow["FullTransferOption"]) > 0 &&
                sourceRow["FromDocType"] != DBNull.Value)
            {
                saveRow["FromDocType"] = sourceRow["FromDocType"].ToString();
            }
            else if (CYDETOR.Data.Convert.ToDBInt16(sourceRow["FullTransferOption"]) <= 0 &&
                saveRow["FromDocDtlKey"] == DBNull.Value)
            {
                saveRow["FromDocType"] = DBNull.Value;
            }

            return errorMessage;
        }

        #endregion
    }
}
