/*
 * Converts purchase orders between database rows and XML, and saves imported orders back to the
 * database. WriteXML loads PO and PODtl rows by DocKey and writes one element per order, with
 * nested Detail and PackageDetail elements. It also gathers every referenced code (creditor, item,
 * tax type and so on) so the caller can export those records too. ParseXML collects incoming
 * elements into the master, detail and packageDetail tables of myParseDs, and can be called
 * repeatedly to build them up. SaveData matches each imported order to an existing PO by GUID or
 * DocNo, then adds, edits, cancels or deletes it, and relinks request-quotation, sales-order and
 * assembly-order detail keys through their GUIDs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.Stock.ItemPackage;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data;
using CYDETOR.Application;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Purchase
{
    /// <summary>
    /// Stateful converter: myParseDs and myMasterXMLProvidedColumns are filled by ParseXML and read
    /// later, so one instance is meant to carry a whole parse-then-save run.
    /// </summary>
    public class XmlDocConverter_PurchaseOrder : IXmlDocumentConverter
    {
        /// <summary>
        /// Element name for each exported order, and the table name ParseXML looks for when
        /// dispatching incoming tables.
        /// </summary>
        public const string DOCUMENTTYPE = "PurchaseOrder";
        /// <summary>
        /// DocNo identifies an order in the XML. It is the attribute written on the order element,
        /// the key of the conv lookup table in SaveData, and the column named in error and progress
        /// messages.
        /// </summary>
        public const string FIRSTATTRIBUTE = "DocNo";
        /// <summary>
        /// Accumulates parsed rows across ParseXML calls. Its tables are created lazily by
        /// CreateParseTables on the first call.
        /// </summary>
        private DataSet myParseDs;
        /// <summary>
        /// Set by WriteXML and ParseXML. CreateParseTables, LoadData and some lookups in SaveData
        /// read this field instead of a parameter.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Running counter of placeholder document numbers handed out by ResetNewDocNo. ParseXML
        /// sets it back to zero whenever the parsed master table is empty.
        /// </summary>
        private int myNewDocCount = 0;
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Master columns that actually appeared in parsed XML. ParseXML fills it and SaveData
        /// passes it to UpdateRow for the master row.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        private List<string> myDetailExcludeColumn = new List<string>();
        private List<string> myDetailBooleanColumn = new List<string>();
        /// <summary>
        /// Per-column converters for detail rows. Currently only DtlType is converted in both
        /// directions through the helper.
        /// </summary>
        private List<XmlCustomDataTypeColumnConverter> myDetailCustomColumnConverter = new List<XmlCustomDataTypeColumnConverter>();

        public XmlDocConverter_PurchaseOrder()
        {
            // Master columns left out of the written element and removed from the parse schema.
            // DocNo is listed here but is kept in the parse table, because CreateParseTables
            // passes FIRSTATTRIBUTE as a column to preserve.
            myMasterExcludeColumn.AddRange(new string[] { "DocKey", FIRSTATTRIBUTE, "ToDocType", "ToDocKey", "ToDtlKey", "ReferDepositDocKey" });
            myMasterBooleanColumn.AddRange(new string[] { "Transferable", "Cancelled", "CanSync", "InclusiveTax", "IsRoundAdj" });

            // Detail database keys are excluded because they differ between databases. Links are
            // carried as GUID columns instead and resolved again in AssginSpecialFields.
            myDetailExcludeColumn.AddRange(new string[] { "DocKey", "PackageDocKey", "FromDocDtlKey", "FromSODtlKey", "FromAODtlKey" });
            myDetailBooleanColumn.AddRange(new string[] { "MainItem", "Transferable", "PrintOut", "AddToSubTotal" });
            myDetailCustomColumnConverter.AddRange(new XmlCustomDataTypeColumnConverter[] { 
                new XmlCustomDataTypeColumnConverter(
                    "DtlType", 
                    XmlDocConverterHelper.DtlTypeToXML, 
                    XmlDocConverterHelper.DtlTypeFromXML)
            });


            myParseDs = new DataSet();
            myNewDocCount = 0;
        }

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


        /// <summary>
        /// Exposes the same list instance, not a copy, so callers see later additions made by
        /// ParseXML.
        /// </summary>
        public List<string> MasterXMLProvidedColumnList
        {
            get
            {
                return myMasterXMLProvidedColumns;
            }
        }

        #region Serialize

        /// <summary>
        /// Writes each order row as an element; the xmlAction passed in applies to every order
        /// except cancelled ones. Codes referenced by the orders are appended to masterXmlDocInput
        /// by type name, so dependent records can be written alongside.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;
            XmlAction xmlDocAction = xmlAction;
            // LoadData returns DocKey-based link lists already rewritten as GUIDs, and adds the
            // matching doc numbers.
            DataSet loadDs = LoadData(keys);

            // With no master table nothing is written, and masterXmlDocInput is left unchanged.
            if (!loadDs.Tables.Contains("master")) return;

            DataTable tb = loadDs.Tables["master"];
            DataTable detailTable = loadDs.Tables["detail"];

            // One de-duplicated list per referenced record type. Empty strings from blank columns
            // are collected too, if the row has them.
            List<string> creditorList = new List<string>();
            List<string> displayTermList = new List<string>();
            List<string> purchaseAgentList = new List<string>();
            List<string> taxTypeList = new List<string>();
            List<string> currencyList = new List<string>();
            List<string> usersList = new List<string>();
            List<string> shippingMethodList = new List<string>();
            List<string> itemList = new List<string>();
            List<string> locationList = new List<string>();
            List<string> deptList = new List<string>();
            List<string> projectList = new List<string>();
            List<string> fontStyleList = new List<string>();
            List<string> packageList = new List<string>();


            foreach (DataRow dr in tb.Rows)
            {
                // Restores the caller's action for each row, so a Cancel chosen for a previous
                // cancelled order does not carry over to the next one.
                xmlAction = xmlDocAction;

                if (!usersList.Contains(dr["LastModifiedUserID"].ToString())) usersList.Add(dr["LastModifiedUserID"].ToString());
                if (!usersList.Contains(dr["CreatedUserID"].ToString())) usersList.Add(dr["CreatedUserID"].ToString());

                if (!creditorList.Contains(dr["CreditorCode"].ToString())) creditorList.Add(dr["CreditorCode"].ToString());
                if (!displayTermList.Contains(dr["DisplayTerm"].ToString())) displayTermList.Add(dr["DisplayTerm"].ToString());
                if (!purchaseAgentList.Contains(dr["PurchaseAgent"].ToString())) purchaseAgentList.Add(dr["PurchaseAgent"].ToString());
                if (!taxTypeList.Contains(dr["Footer1TaxType"].ToString())) taxTypeList.Add(dr["Footer1TaxType"].ToString());
                if (!taxTypeList.Contains(dr["Footer2TaxType"].ToString())) taxTypeList.Add(dr["Footer2TaxType"].ToString());
                if (!taxTypeList.Contains(dr["Footer3TaxType"].ToString())) taxTypeList.Add(dr["Footer3TaxType"].ToString());
                if (!currencyList.Contains(dr["CurrencyCode"].ToString())) currencyList.Add(dr["CurrencyCode"].ToString());
                if (!shippingMethodList.Contains(dr["ShipVia"].ToString())) shippingMethodList.Add(dr["ShipVia"].ToString());

                // A cancelled order is always exported with the Cancel action, whatever action the
                // caller asked for.
                if (Convert.TextToBoolean(dr["Cancelled"]))
                {
                    xmlAction = XmlAction.Cancel;
                }

                XmlDocumentWriter.WriteStartElement(
                    xmlWriter,
                    DOCUMENTTYPE,
                    FIRSTATTRIBUTE,
                    xmlAction,
                    dr,
                    myMasterExcludeColumn,
                    myMasterBooleanColumn,
                    new List<XmlCustomDataTypeColumnConverter>()
                    );

                if (detailTable != null)
                {
                    // Filters detail rows by the current DocKey, sorted by seq, so line order is
                    // preserved in the XML.
                    DataRow[] drs = detailTable.Select("DocKey=" + dr["DocKey"].ToString(), "seq");
                    foreach (DataRow detailDr in drs)
                    {
                        // Writes only top-level lines: rows with an empty ItemCode or no
                        // ParentDtlKey. Package component rows, which have both, are written later
                        // under their parent.
                        if ((detailDr["ItemCode"].ToString().Trim().Length == 0) || (detailDr["ParentDtlKey"].ToString().Trim().Length == 0))
                        {
                            // A line that references a package gets its component rows (those
                            // whose ParentDtlKey equals this DtlKey) nested as PackageDetail
                            // elements.
                            bool hasPackageInfo = detailDr["PackageDocKey"].ToString().Trim().Length != 0;

                            if (!itemList.Contains(detailDr["ItemCode"].ToString())) itemList.Add(detailDr["ItemCode"].ToString());
                            if (!locationList.Contains(detailDr["Location"].ToString())) locationList.Add(detailDr["Location"].ToString());
                            if (!deptList.Contains(detailDr["DeptNo"].ToString())) deptList.Add(detailDr["DeptNo"].ToString());
                            if (!projectList.Contains(detailDr["projNo"].ToString())) projectList.Add(detailDr["projNo"].ToString());
                            if (!taxTypeList.Contains(detailDr["TaxType"].ToString())) taxTypeList.Add(detailDr["TaxType"].ToString());
                            if (!fontStyleList.Contains(detailDr["fontStyle"].ToString())) fontStyleList.Add(detailDr["fontStyle"].ToString());
                            // PackageDocKey is recorded only when non-blank, so the Package list
                            // holds no empty entry from ordinary lines.
                            if ((detailDr["PackageDocKey"].ToString().Trim().Length != 0) && (!packageList.Contains(detailDr["PackageDocKey"].ToString()))) packageList.Add(detailDr["PackageDocKey"].ToString());

                            XmlDocumentWriter.WriteStartElement(
                                xmlWriter,
                                "Detail",
                                "",
                                XmlAction.NoAction,
                                detailDr,
                                myDetailExcludeColumn,
                                myDetailBooleanColumn,
                                myDetailCustomColumnConverter
                                );


                            if(hasPackageInfo)
                            {
                                // Component rows are nested inside the still-open Detail element
                                // and sorted by Seq. Their own codes are not added to the
                                // reference lists.
                                foreach (DataRow drPackage in detailTable.Select("ParentDtlKey=" + detailDr["DtlKey"].ToString(), "Seq"))
                                {
                                    XmlDocumentWriter.WriteStartElement(
                                        xmlWriter,
                                        "PackageDetail",
                                        "",
                                        XmlAction.NoAction,
                                        drPackage,
                                        myDetailExcludeColumn,
                                        myDetailBooleanColumn,
                                        myDetailCustomColumnConverter
                                        );

                                    XmlDocumentWriter.WriteEndElement(xmlWriter);
                                }

                            }

                            XmlDocumentWriter.WriteEndElement(xmlWriter);
                        }
                    }
                }

                XmlDocumentWriter.WriteEndElement(xmlWriter);

            }

            // Runs once after all orders, so each list holds the union of codes across every
            // exported order.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(creditorList, ref masterXmlDocInput, "Creditor");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(displayTermList, ref masterXmlDocInput, "DisplayTerm");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(purchaseAgentList, ref masterXmlDocInput, "PurchaseAgent");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(taxTypeList, ref masterXmlDocInput, "TaxType");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(currencyList, ref masterXmlDocInput, "Currency");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(usersList, ref masterXmlDocInput, "Users");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(shippingMethodList, ref masterXmlDocInput, "ShippingMethod");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(itemList, ref masterXmlDocInput, "Item");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(locationList, ref masterXmlDocInput, "Location");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(projectList, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(deptList, ref masterXmlDocInput, "Dept");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(fontStyleList, ref masterXmlDocInput, "FontStyle");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(packageList, ref masterXmlDocInput, "Package");

        }

        #endregion
        #region Parser

        /// <summary>
        /// Reads one XML fragment into a temporary DataSet and appends its PurchaseOrder, Detail
        /// and PackageDetail tables to the matching tables in myParseDs. Other table names are
        /// ignored.
        /// </summary>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            // PARAMETER :
            // myNewDocCount  = the no use in the XML for tag <new docno = "<<New#??>>">


            myDBSetting = dbSetting;
            // myDBSetting is assigned just above because CreateParseTables reads the schema
            // through it.
            if (myParseDs.Tables.Count == 0) CreateParseTables();
            // An empty master table marks the start of a fresh parse, so placeholder numbering
            // restarts at zero.
            if (myParseDs.Tables["master"].Rows.Count == 0) myNewDocCount = 0;
            DataSet xmlDs = new DataSet();
            xmlDs.ReadXml(reader);

            // For third-party XML the keys and Seq values are renumbered. The offset is the number
            // of detail plus package rows already parsed, e.g. 5 detail and 2 package rows give an
            // offset of 7, so keys from this fragment do not collide with earlier ones.
            if (xmlCreator == XmlCreator.ThirdParty) XmlDocConverterHelper.ResetKeyNSeq(xmlDs, myParseDs.Tables["detail"].Rows.Count + myParseDs.Tables["packageDetail"].Rows.Count);

            List<string> existDocNoList = new List<string>();
            // Returns the advanced placeholder counter and fills existDocNoList; only the Detail
            // table receives that list when parsed.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(xmlDs, DOCUMENTTYPE, FIRSTATTRIBUTE, myNewDocCount, out existDocNoList);

            foreach (DataTable dt in xmlDs.Tables)
            {
                switch (dt.TableName)
                {
                    case XmlDocConverter_PurchaseOrder.DOCUMENTTYPE:
                        // Records which master columns the XML supplied, for SaveData's master
                        // UpdateRow.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);
                        if (myParseDs.Tables.Contains("master")) XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dt, new List<string>());
                        break;
                    case "Detail":
                        // Each target table is parsed only if it exists in myParseDs, so a missing
                        // table silently drops that part of the input.
                        if (myParseDs.Tables.Contains("detail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], dt, existDocNoList);
                        break;
                    case "PackageDetail":
                        if (myParseDs.Tables.Contains("packageDetail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["packageDetail"], dt, new List<string>());
                        break;
                }

            }
        }

        #endregion
        #region SaveData

        /// <summary>
        /// Saves each master row of ds as one PO. Each order is handled inside its own try, so an
        /// AppException is logged and the loop moves on to the next order. Other exception types
        /// are not caught here. saveProgress is called with a code: 1 while working on an order or
        /// its lines, 2 when its action is rejected, and 3 when it is deleted or handled under
        /// DoNotUpdateSameDoc.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportData.ImportCriteria importCriteria)
        {
            List<string> calculatedFields = new List<string>();
            List<string> identifierFields = new List<string>();

            bool hasSaveProgress = (saveProgress != null);
            string errString = "";

            // Passed to the master UpdateRow alongside the boolean and provided-column lists. It
            // names totals and the import action column, which are not copied from the import row.
            calculatedFields.AddRange(new string[] { "ImportAction", 
                                                     #region "Calculated fields;"
                                                     
                                                     "Footer1LocalAmt", "Footer2LocalAmt", "Footer3LocalAmt", 
                                                     "Total" , "NetTotal", "LocalNetTotal" ,
                                                     "LocalTax", "TaxCurrencyTax" , 
                                                     "LocalTaxableAmt" , "TaxCurrencyTaxableAmt" , 
                                                     "LocalExTax" 
                                                     #endregion 
                                                   });
            identifierFields.AddRange(new string[] {"DtlKey", 
                                                    #region "Identifier"
                                                    "TransferedQty", "SmallestQty" , 
                                                    "FOCTransferedQty", "SmallestUnitPrice",
                                                    "FromDocType", "FromDocDtlKey", 
                                                    "PackageDocKey","ParentDtlKey",
                                                    "SubTotalExTax" , "LocalTax", "TaxCurrencyTax", "LocalTaxableAmt", "TaxCurrencyTaxableAmt", "LocalSubTotal",
                                                    "FromSODtlKey", "FromAODtlKey","Guid","foreignKey0" , "Seq"
                                                    #endregion
                                                    });

            // Without a master table nothing is saved and no error is logged.
            if (!ds.Tables.Contains("master")) return;

            DataTable dtMaster = ds.Tables["master"];
            DataTable detailTable = null;

            #region "create modified Detail Table first"
            if (ds.Tables.Contains("detail"))
            {
                // Works on a copy so the link-list rewriting below leaves the caller's detail
                // table unchanged.
                detailTable = ds.Tables["detail"].Copy();

                // find the foreignKey
                DataTable conv = dtMaster.Copy();
                // conv maps each imported DocNo to the DocKey of an existing PO, if any. The value
                // stays DBNull when the order will be inserted.
                conv.Columns.Add("DocKeyFromDB", typeof(string));
                foreach (DataRow dr in conv.Rows)
                {
                    string columnName;
                    if (dtMaster.Columns.Contains("GUID") && (dr["GUID"].ToString().Length > 0)) columnName = "GUID";
                    else columnName = "DocNo";

                    object docKeyFromDB = dbSetting.ExecuteScalar(string.Format("SELECT DocKey FROM PO WHERE {0}=?", columnName), dr[columnName].ToString());

                    if (Convert.ToInt64(docKeyFromDB) > 0) dr["DocKeyFromDB"] = docKeyFromDB.ToString();
                }
                // Keyed by DocNo so that Find can use a detail row's foreignKey0, which holds the
                // parent's DocNo.
                conv.PrimaryKey = new DataColumn[] { conv.Columns[FIRSTATTRIBUTE] };

                // Only lines whose full-transfer source list starts with RQ are rewritten. Each
                // entry is a prefixed GUID that must be turned back into a local DocKey.
                DataRow[] rws = detailTable.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'RQ%'");
                DataTable dtRefDocs = new DataTable();
                // The lookup table is keyed by GUID; the entry with its RQ prefix removed is
                // searched in it.
                if (rws.Length > 0) dtRefDocs = XmlDocConverterHelper.GetFromDocTableInfo("RQ", rws, "GUID", myDBSetting);

                foreach (DataRow dr in rws)
                {
                    // assignDocNoList runs in parallel with assignDocList; LoadData builds both
                    // with one entry per position. It is used only in error messages, hence the
                    // bounds checks below.
                    string[] assignDocList = dr["FullTransferFromDocList"].ToString().Split(',');
                    string[] assignDocNoList = dr["FullTransferFromDocNoList"].ToString().Split(',');
                    int numConvFailed = 0;
                    for (int j = 0; j < assignDocList.Length; j++)
                    {
                        // A missing source request quotation is logged as cancelled, and its entry
                        // is blanked so it is dropped from the list.
                        DataRow rFound = dtRefDocs.Rows.Find(assignDocList[j].Replace("RQ", ""));
                        if (rFound != null)
                        {
                            // True when this PO is new, i.e. conv found no DocKey for the line's
                            // parent DocNo.
                            bool tobeInserted = conv.Rows.Find(dr["foreignKey0"])["DocKeyFromDB"] == DBNull.Value;
                            // A source not yet transferred is always relinked: its GUID is
                            // replaced by the local DocKey. The counter then counts successfully
                            // relinked entries.
                            if (!Convert.ToBoolean(rFound["IsTransfer"]))
                            {
                                assignDocList[j] = assignDocList[j].Replace(rFound["GUID"].ToString(), rFound["DocKey"].ToString());
                                numConvFailed++;
                            }
                            else
                            {
                                // A source already transferred is relinked only when it was
                                // transferred to this same existing PO. Otherwise the link is
                                // logged and blanked.
                                if (!tobeInserted && conv.Rows.Find(dr["foreignKey0"])["DocKeyFromDB"].ToString() == rFound["ToDocKey"].ToString())
                                {
                                    assignDocList[j] = assignDocList[j].Replace(rFound["GUID"].ToString(), rFound["DocKey"].ToString());
                                    numConvFailed++;
                                }
                                else
                                {
                                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfPO_RequestQuotationTransfered, dr["foreignKey0"].ToString(), (j < assignDocNoList.Length ? assignDocNoList[j] : "")));
                                    assignDocList[j] = "";
                                }
                            }
                        }
                        else
                        {
                            WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfPO_RequestQuotationCancelled, dr["foreignKey0"].ToString(), (j < assignDocNoList.Length ? assignDocNoList[j] : "")));
                            assignDocList[j] = "";
                        }
                    }

                    // Rejoins the entries. One leading and one trailing comma are stripped, e.g.
                    // "RQ12," after the last entry was blanked becomes "RQ12".
                    string tmp = StringHelper.IListToCommaString(assignDocList).Trim();
                    if (tmp.EndsWith(",")) tmp = tmp.Substring(0, tmp.Length - 1);
                    if (tmp.StartsWith(",")) tmp = tmp.Substring(1, tmp.Length - 1);
                    // When every entry was blanked, all transfer-link columns on the line are
                    // cleared.
                    if (tmp.Trim() == "")
                    {
                        dr["FromDocType"] = DBNull.Value;
                        dr["FromDocNo"] = DBNull.Value;
                        dr["FromDocDtlGUID"] = DBNull.Value;
                        dr["FullTransferOption"] = DBNull.Value;
                        dr["FullTransferFromDocList"] = DBNull.Value;
                    }
                    else
                    {
                        // If only some entries were relinked, the single-source fields are cleared
                        // and only the reduced list is kept. With all relinked, e.g. 2 of 2, the
                        // other fields stay as imported.
                        if (numConvFailed < assignDocList.Length)
                        {
                            dr["FromDocType"] = DBNull.Value;
                            dr["FromDocNo"] = DBNull.Value;
                            dr["FromDocDtlGUID"] = DBNull.Value;
                            dr["FullTransferFromDocList"] = tmp;
                        }
                        else
                        {
                            dr["FullTransferFromDocList"] = tmp;
                        }
                    }
                }
            }

            #endregion
            PurchaseOrderCommand cmdPO = PurchaseOrderCommand.Create(dbSetting);
            ItemPackageMaintainanceCommand cmdItemPackage = ItemPackageMaintainanceCommand.Create(dbSetting);

            // Per order: 1 look up the existing PO and validate the action, 2 open or create the
            // PO, 3 copy master fields, 4 merge detail and package rows, 5 update transfer sources
            // and the creation/modification users.
            foreach (DataRow dr in dtMaster.Rows)
            {
                errString = "";

                try
                {
                    if (hasSaveProgress) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);

                    // 1. determine the behaviour
                    string columnName;
                    if (dtMaster.Columns.Contains("GUID") && (dr["GUID"].ToString().Length > 0)) columnName = "GUID";
                    else columnName = "DocNo"; ;

                    // isNewFlag is 1 when a PO with this GUID or DocNo already exists, despite its
                    // name, and 0 when it does not.
                    object docKey = dbSetting.ExecuteScalar(string.Format("SELECT DocKey FROM PO WHERE {0}=?", columnName), dr[columnName].ToString());
                    int isNewFlag = 0;
                    if ((docKey != null) && (docKey.ToString().Length > 0)) isNewFlag = 1;

                    // Returns a non-empty message when the requested action does not fit whether
                    // the document exists.
                    errString = XmlDocumentSaveData.ValidateImportAction(isNewFlag, dr["ImportAction"].ToString());

                    if (errString != "")
                    {
                        if (hasSaveProgress) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 2);
                        // A "Reference" result (compared case-insensitively) skips the order
                        // without logging. Any other message is used as a format string with
                        // DocNo, the number and the document type.
                        if (string.Compare(errString, XmlAction.Reference.ToString(), true) != 0) WriteErrorLog(string.Format(errString, FIRSTATTRIBUTE, dr[FIRSTATTRIBUTE].ToString(), XmlDocConverter_PurchaseOrder.DOCUMENTTYPE));
                        continue;
                    }

                    // The save is attributed to the imported LastModifiedUserID when present,
                    // otherwise to the logged-in user.
                    string lastModifiedUserID = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
                    if (dr["LastModifiedUserID"] != DBNull.Value) lastModifiedUserID = dr["LastModifiedUserID"].ToString();

                    // 2. get the object
                    PurchaseOrder po;

                    if (Convert.ToInt32(isNewFlag) > 0)
                    {
                        // Existing PO: Delete removes it and moves on; other actions update it
                        // below.
                        po = cmdPO.Edit(Convert.ToInt64(docKey));

                        if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                            if (hasSaveProgress) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 3);
                            cmdPO.Delete(po.DocKey);

                            continue;
                        }
                        else
                        {
                            // With DoNotUpdateSameDoc, an existing order only has its Cancelled
                            // flag changed for Cancel or UnCancel and is then saved. Any other
                            // action leaves it untouched and skips the rest.
                            if (importCriteria.DoNotUpdateSameDoc)
                            {
                                if (hasSaveProgress) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 3);

                                po.DisableCheckInactiveItem();

                                if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                                {
                                    po.MasterRow["Cancelled"] = Convert.BooleanToText(true);
                                    po.Save(lastModifiedUserID);
                                }
                                else if (string.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                                {
                                    po.MasterRow["Cancelled"] = Convert.BooleanToText(false);
                                    po.Save(lastModifiedUserID);
                                }

                                continue;
                            }
                            else if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            {
                                po.MasterRow["Cancelled"] = Convert.BooleanToText(true);
                            }
                            else if (string.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                            {
                                po.MasterRow["Cancelled"] = Convert.BooleanToText(false);
                            }
                        }
                    }
                    else
                    {
                        // Delete, Cancel and UnCancel need an existing document, so for a new one
                        // they are logged and skipped. Any other action creates a new PO.
                        if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0
                            || string.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0
                            || string.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0
                            )
                        {
                            WriteErrorLog(string.Format(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, dr["ImportAction"].ToString(), DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString())));
                            continue;
                        }
                        else
                        {
                            po = cmdPO.AddNew();
                        }

                    }

                    // Handlers come from the helper and decide what happens when saving breaks the
                    // credit or overdue limit. After this, the master row is filled from the
                    // import, skipping calculatedFields and columns the XML did not provide.
                    po.ViolateCreditLimitEvent += new ViolateCreditLimitEventHandler(XmlDocConverterHelper.AskPurchaseCreditLimitControlEvent);
                    po.ViolateOverdueLimitEvent += new ViolateOverdueLimitEventHandler(XmlDocConverterHelper.AskPurchaseOverdueLimitControlEvent);
                    po.IsAllowSuspendedAcc = true;

                    // 3. populate the data row to save
                    XmlDocumentSaveData.UpdateRow(po.MasterRow, dr, calculatedFields, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);


                    // 4. process detail

                    DataTable detailPoTable = po.DataTableDetail;
                    // The temporary Found column marks which existing lines the import matched.
                    // GUID is set as the primary key so Rows.Find can match lines by GUID.
                    detailPoTable.Columns.Add(new DataColumn("Found", typeof(bool)));
                    detailPoTable.PrimaryKey = new DataColumn[] { detailPoTable.Columns["GUID"] };
                    DataTable detailPkgTable = po.DataTablePackageDetail;
                    detailPkgTable.Columns.Add(new DataColumn("Found", typeof(bool)));
                    detailPkgTable.PrimaryKey = new DataColumn[] { detailPkgTable.Columns["GUID"] };

                    if (detailTable != null)
                    {

                        // Imported lines belong to this order when foreignKey0 equals the PO's
                        // DocNo. The value is single-quote escaped for the filter, and rows are
                        // processed in Seq order.
                        foreach (DataRow detailDr in detailTable.Select("foreignKey0='" + StringHelper.ToSingleQuoteString((string)po.DocNo) + "'", "Seq"))
                        {
                            if (hasSaveProgress) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);
                            // An existing line with the same GUID is updated in place. Otherwise a
                            // new line is added that keeps the imported GUID, or gets a fresh one
                            // when none was supplied.
                            DataRow drDetail = detailPoTable.Rows.Find(detailDr["GUID"]);
                            bool hasPackageInfo = detailDr["PackageCode"].ToString().Trim().Length != 0;
                            if (drDetail == null)
                            {
                                drDetail = po.AddDetail().DetailRow;
                                if (detailDr["Guid"] != null && detailDr["Guid"] != DBNull.Value) drDetail["Guid"] = new System.Guid(detailDr["Guid"].ToString());
                                else drDetail["Guid"] = System.Guid.NewGuid();

                            }
                            drDetail["Found"] = true;
                            // find the row
                            XmlDocumentSaveData.UpdateRow(drDetail, detailDr, identifierFields, myDetailBooleanColumn, myDetailCustomColumnConverter);
                            // Turns the imported GUID links into local DtlKeys. A failure is
                            // logged, but the line is still saved without that link.
                            errString = AssginSpecialFields(drDetail, detailDr, dbSetting, (string)po.DocNo);
                            if (errString != "") WriteErrorLog(errString);

                            if (hasPackageInfo)
                            {
                                // reassign identifierFields
                                List<string> excludesColDetailPackage = new List<string>();
                                // Package component rows need SmallestQty copied, so it is removed
                                // from their exclusion list.
                                identifierFields.ForEach(delegate(string colName) { if (colName !="SmallestQty") excludesColDetailPackage.Add(colName); }); // need Smallest Qty when package is involve

                                // The package is looked up by code. If it is missing, the error is
                                // logged and none of this line's components are imported.
                                ItemPackageMaintainance packageDoc = cmdItemPackage.View(detailDr["PackageCode"].ToString());

                                if (packageDoc == null)
                                {
                                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailFindPackage, detailDr["PackageCode"].ToString(), po.DocNo));                            
                                }
                                else
                                {
                                    drDetail["PackageDocKey"] = packageDoc.DocKey;
                                    // New component rows are attached to the PO line's own DtlKey,
                                    // not to the key that came from the XML.
                                    Int64 parentdtlkey = Convert.ToInt64(drDetail["DtlKey"]);

                                    // Components are found by the imported line's DtlKey, read
                                    // from the caller's packageDetail table (not the copy), in Seq
                                    // order.
                                    foreach (DataRow drPkgPo in ds.Tables["packageDetail"].Select("ParentDtlKey=" + detailDr["DtlKey"].ToString(), "Seq"))
                                    {
                                        if (hasSaveProgress) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);

                                        // Components are matched by GUID in the same way as lines,
                                        // and marked Found.
                                        DataRow drPackage = detailPkgTable.Rows.Find(drPkgPo["GUID"]);

                                        if (drPackage == null)
                                        {
                                            drPackage = po.AddPackageDetail(parentdtlkey).DataRow;
                                            if (drPkgPo["Guid"] != null && drPkgPo["Guid"] != DBNull.Value) drPackage["Guid"] = new System.Guid(drPkgPo["Guid"].ToString());
                                            else drPackage["Guid"] = System.Guid.NewGuid();
                                        }
                                        drPackage["Found"] = true;
                                        // find the row
                                        XmlDocumentSaveData.UpdateRow(drPackage, drPkgPo, excludesColDetailPackage, myDetailBooleanColumn, myDetailCustomColumnConverter);
                                        errString = AssginSpecialFields(drPackage, drPkgPo, dbSetting, (string)po.DocNo);
                                        if (errString != "") WriteErrorLog(errString);
                                    }

                                }

                            }
                        }
                    }
                    // Lines and components on the existing PO that the import did not mention are
                    // deleted, so the saved PO mirrors the imported one.
                    foreach (DataRow foundDr in detailPoTable.Select("Found=false OR Found IS NULL"))
                    {
                        foundDr.Delete();
                    }
                    foreach (DataRow foundDr in detailPkgTable.Select("Found=false OR Found IS NULL"))
                    {
                        foundDr.Delete();
                    }

                    // The helper column is removed before saving, so it never reaches the save.
                    detailPoTable.Columns.Remove("Found");
                    detailPkgTable.Columns.Remove("Found");

                    // Totals are recalculated only for an existing PO being edited.
                    if (Convert.ToInt32(isNewFlag) > 0)
                    {
                        po.CalcNetTotal();
                    }
                    // Any placeholder number such as "<<New3>>" is reduced to "<<New>>" before
                    // saving.
                    if (((string)po.DocNo).StartsWith("<<New"))
                    {
                        po.DocNo = "<<New>>";
                    }
                    po.DisableCheckInactiveItem();
                    po.Save(lastModifiedUserID);

                    // 5. Update "FromDocTable" information 
                    if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) != 0)
                    {
                        // Except for Cancel, each line with a full-transfer option and a source
                        // list updates the source RQ records to point at this PO.
                        foreach (DataRow drPoDtl in po.DataTableDetail.Rows)
                        {
                            if (drPoDtl["FullTransferOption"] != DBNull.Value && drPoDtl["FullTransferFromDocList"].ToString().Trim() != "")
                            {
                                string toDocType = "PO";
                                Int64 toDocKey = po.DocKey;
                                object toDtlKey = DBNull.Value;
                                // An option above 1 links the source at line level with this
                                // line's DtlKey. Otherwise only the document key is passed.
                                if (Convert.ToInt32(drPoDtl["FullTransferOption"]) > 1) toDtlKey = Convert.ToInt64(drPoDtl["DtlKey"]);

                                XmlDocConverterHelper.UpdateFromDocTable("RQ", drPoDtl, myDBSetting, toDocType, toDocKey, toDtlKey);
                            }
                        }
                    }

                    {
                        #region Update created user, last user modified

                        List<object> paramList;
                        string gridSqlUpdate;

                        // Builds a SET clause for created and last-modified user fields from the
                        // import row. It is empty when there is nothing to set.
                        XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(dr, out paramList, out gridSqlUpdate);

                        if (gridSqlUpdate != "")
                        {
                            paramList.Add(po.DocNo.ToString());
                            // The order's DocNo is appended as the last parameter for the WHERE
                            // clause, after the SET parameters.
                            dbSetting.ExecuteNonQuery("Update PO SET " + gridSqlUpdate + " WHERE DocNo=?", paramList.ToArray());
                        }

                        #endregion

                        // An optional pause between orders, in milliseconds, as passed to
                        // Thread.Sleep.
                        if (importCriteria.SleepTime > 0) System.Threading.Thread.Sleep(importCriteria.SleepTime);
                    }

                }
                catch (AppException ex)
                {
                    string errStackTrack = "";
                    // The stack trace is included in the log only when ShowStackTrack is set.
                    if (importCriteria.ShowStackTrack) errStackTrack = Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);
                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString(), ex.Message, errStackTrack));
                }
            }

        }

        #endregion


        #region private function 

        /// <summary>
        /// Builds empty parse tables from the PO and PODtl schemas ("top 0" returns columns but no
        /// rows). It must run after myDBSetting is set.
        /// </summary>
        private void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM PO", false));

            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM PODtl", false));

            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";

            // Extra detail columns carry the package code, link GUIDs and doc-number list that
            // WriteXML exports in place of the excluded keys.
            myParseDs.Tables["detail"].Columns.Add("PackageCode");
            myParseDs.Tables["detail"].Columns.Add("FromDocDtlGUID");
            myParseDs.Tables["detail"].Columns.Add("FromSODtlGUID");
            myParseDs.Tables["detail"].Columns.Add("FromAODtlGUID");
            myParseDs.Tables["detail"].Columns.Add("FullTransferFromDocNoList");

            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"]);

            // packageDetail is copied before foreignKey0 is added, so only the detail table has
            // that column.
            DataTable dt = myParseDs.Tables["detail"].Copy();
            dt.TableName = "packageDetail";
            myParseDs.Tables.Add(dt);
            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
        }


        /// <summary>
        /// Loads the orders whose DocKeys are in keys, plus their lines, into tables named master
        /// and detail for WriteXML.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();
            string vals = "";

            // The keys are joined into one comma string and bound to the single List(?) parameter
            // in both queries.
            vals = StringHelper.IListToCommaString(keys);

            string sqlMaster = "SELECT * FROM PO WHERE DocKey IN (SELECT * FROM List(?))";
            // A left join keeps lines without a package. The subqueries return the GUIDs of the
            // linked RQ, SO and assembly order lines, or null when there is no link.
            string sqlDetail = "SELECT d.*, p.PackageCode, (SELECT q.GUID FROM RQDTL q WHERE q.DtlKey=d.FromDocDtlKey) AS FromDocDtlGUID, (SELECT so.GUID FROM SODTL so WHERE so.DtlKey=d.FromSODtlKey) AS FromSODtlGUID, (SELECT ao.GUID FROM ASMOrderDtl ao WHERE ao.DtlKey=d.FromAODtlKey) AS FromAODtlGUID FROM PODtl d LEFT OUTER JOIN Package p ON p.DocKey=d.PackageDocKey WHERE d.DocKey IN (SELECT * FROM List(?))";

            DataTable masterTable = myDBSetting.GetDataTable(sqlMaster, false, vals);
            DataTable detailTable = myDBSetting.GetDataTable(sqlDetail, false, vals);
            masterTable.TableName = "master";
            detailTable.TableName = "detail";

            detailTable.Columns.Add("FullTransferFromDocNoList");
            // For RQ full-transfer lists, each DocKey is replaced by its GUID, the reverse of
            // SaveData, and the source doc numbers are collected.
            DataRow[] rws = detailTable.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'RQ%'");
            DataTable dtRefDocs = new DataTable();
            if (rws.Length > 0) dtRefDocs = XmlDocConverterHelper.GetFromDocTableInfo("RQ", rws, "DocKey", myDBSetting);

            foreach (DataRow dr in rws)
            {
                List<string> lsDocNo = new List<string>();
                string[] assignDocList = dr["FullTransferFromDocList"].ToString().Split(',');
                for (int j = 0; j < assignDocList.Length; j++)
                {
                    // An empty doc number is added when a source is not found, so both lists keep
                    // the same positions.
                    DataRow rFound = dtRefDocs.Rows.Find(assignDocList[j].Replace("RQ", ""));
                    if (rFound != null)
                    {
                        assignDocList[j] = assignDocList[j].Replace(rFound["DocKey"].ToString(), rFound["GUID"].ToString());
                        lsDocNo.Add(rFound[FIRSTATTRIBUTE].ToString());
                    }
                    else
                        lsDocNo.Add("");
                }
                dr["FullTransferFromDocList"] = StringHelper.IListToCommaString(assignDocList);
                dr["FullTransferFromDocNoList"] = StringHelper.IListToCommaString(lsDocNo.ToArray());
            }


            if (masterTable != null)
            {
                ds.Tables.Add(masterTable);
            }
            if (detailTable != null)
            {
                ds.Tables.Add(detailTable);
            }

            return ds;
        }

        // common

        private string AssginSpecialFields(DataRow saveRow, DataRow sourceRow, DBSetting dbSetting, string docNo)
        {
            // Only the last failed lookup's message is returned when more than one fails. An empty
            // string means every present link was resolved.
            string errString = "";
            // FromDocType, FromDocDtlKey
            if (sourceRow["FromDocDtlGUID"] != DBNull.Value && sourceRow["FromDocType"] != DBNull.Value && sourceRow["FromDocType"].ToString() == "RQ")
            {
                // The RQ link is resolved only when a GUID is present and FromDocType is "RQ".
                // FromDocType is set only when the lookup finds a row.
                object fromDocDtlKey = dbSetting.ExecuteScalar("SELECT DtlKey FROM RQDTL WHERE GUID=?", sourceRow["FromDocDtlGUID"].ToString());
                if (fromDocDtlKey != null)
                {
                    saveRow["FromDocDtlKey"] = Convert.ToInt64(fromDocDtlKey);
                    saveRow["FromDocType"] = sourceRow["FromDocType"].ToString();
                }
                else errString = Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfPO_RequestQuotationNotFound, docNo, saveRow["ItemCode"].ToString(), sourceRow["FromDocNo"].ToString());
            }
            //FromSODtlKey
            if (sourceRow["FromSODtlGUID"] != DBNull.Value)
            {
                // The SO and assembly order links are resolved independently of FromDocType. Each
                // one is set only when its GUID matches a row.
                object fromSODtlKey = dbSetting.ExecuteScalar("SELECT DtlKey FROM SODTL WHERE GUID=?", sourceRow["FromSODtlGUID"].ToString());
                if (fromSODtlKey != null) saveRow["FromSODtlKey"] = Convert.ToInt64(fromSODtlKey);
                else errString = Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfSO_NotFound, docNo, saveRow["ItemCode"].ToString());
            }
            //FromAODtlKey
            if (sourceRow["FromAODtlGUID"] != DBNull.Value)
            {
                object fromAODtlKey = dbSetting.ExecuteScalar("SELECT DtlKey FROM ASMOrderDtl WHERE GUID=?", sourceRow["FromAODtlGUID"].ToString());
                if (fromAODtlKey != null) saveRow["FromAODtlKey"] = Convert.ToInt64(fromAODtlKey);
                else errString = Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfAsemblyOrder_NotFound, docNo, saveRow["ItemCode"].ToString());
            }

            // With a positive FullTransferOption, the imported FromDocType is kept. With none,
            // FromDocType is cleared unless a request quotation line was linked above.
            if ((short)Convert.ToDBInt16(sourceRow["FullTransferOption"]) > 0 && sourceRow["FromDocType"] != DBNull.Value) saveRow["FromDocType"] = sourceRow["FromDocType"].ToString(); 
            else if ((short)Convert.ToDBInt16(sourceRow["FullTransferOption"]) <= 0 && saveRow["FromDocDtlKey"] == DBNull.Value) saveRow["FromDocType"] = DBNull.Value;

            return errString;
        }

        #endregion


    }
}
