/*
 * Converts purchase invoices between database rows and an XML interchange format, in both
 * directions. WriteXML loads the requested invoices through LoadData. It writes each invoice as a
 * nested element holding its detail lines, package components and serial-number rows, and collects
 * every code those rows reference so the matching master records can be exported with them.
 * ParseXML reads incoming XML into the instance's parse DataSet, which CreateParseTables builds
 * empty from the PI, PIDtl and SerialNoTrans schemas on first use; rows from repeated calls
 * accumulate there. SaveData turns the parsed tables into saved invoices through
 * PurchaseInvoiceCommand, relinking transfers from RQ, PO and GR documents and logging
 * per-document failures without stopping the batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ImportExport.ImportData;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Application;
using CYDETOR.TelroNex.Stock.ItemPackage;
using CYDETOR.Localization;
using ViolateCreditLimitEventHandler = CYDETOR.TelroNex.Invoicing.Purchase.ViolateCreditLimitEventHandler;
using ViolateOverdueLimitEventHandler = CYDETOR.TelroNex.Invoicing.Purchase.ViolateOverdueLimitEventHandler;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Purchase
{
    /// <summary>
    /// Converter for the PurchaseInvoice document type. The parse DataSet, the new-document counter
    /// and the list of XML-provided columns live on the instance, so they carry over between
    /// ParseXML calls and into SaveData on the same object.
    /// </summary>
    public class XmlDocConverter_PurchaseInvoice : IXmlDocumentConverter
    {
        /// <summary>
        /// Holds the tables that ParseXML fills and that DS exposes. It is created empty in the
        /// constructor and gets its tables only on the first ParseXML call, because building them
        /// needs a database setting.
        /// </summary>
        DataSet myParseDs;
        
        /// <summary>
        /// Master columns passed as the exclude list when writing and to RemoveExcludeColumn when
        /// building the parse schema. They are row keys and links that belong to one database;
        /// SaveData finds the invoice again by GUID or DocNo instead.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        /// <summary>
        /// Master columns handed to the writer, the parser setup and UpdateRow as boolean columns.
        /// The Cancelled flag, for one, is read with TextToBoolean and written with BooleanToText,
        /// so it is held as text in the row.
        /// </summary>
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Names of the master columns that actually appear in the incoming XML.
        /// ConvertDataColumnToList fills the list in ParseXML, and SaveData passes it to UpdateRow,
        /// so the copy onto the invoice can tell supplied columns from absent ones.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();

        /// <summary>
        /// Detail key columns kept out of the written XML and removed from both the detail and
        /// packageDetail parse tables. SaveData sets PackageDocKey and FromDocDtlKey itself from
        /// PackageCode and FromDocDtlGUID.
        /// </summary>
        private List<string> myDetailExcludeColumn = new List<string>();
        private List<string> myDetailBooleanColumn = new List<string>();
        /// <summary>
        /// DtlType is not written as its raw value: the helper delegates DtlTypeToXML and
        /// DtlTypeFromXML convert it on the way out and on the way in.
        /// </summary>
        private List<XmlCustomDataTypeColumnConverter> myDetailCustomColumnConverter = new List<XmlCustomDataTypeColumnConverter>();

        /// <summary>
        /// Serial-number columns that tie a row to one database's transaction, document and detail
        /// keys. They are dropped on export, and the import attaches rows to the invoice being
        /// saved.
        /// </summary>
        private List<string> mySerialNoTransSubDetailExcludeColumn = new List<string>();
        private List<string> mySerialNoTransSubDetailBooleanColumn = new List<string>();

        /// <summary>
        /// Set at the start of WriteXML and ParseXML. LoadData, CreateParseTables and the
        /// from-document lookups read it, so one of those public calls has to run before them.
        /// </summary>
        CYDETOR.Data.DBSetting myDBSetting;

        /// <summary>
        /// Running count handed to ResetNewDocNo and replaced by its return value. ParseXML resets
        /// it to zero only while the parsed master table is still empty, so numbering continues
        /// across the XML chunks of one batch.
        /// </summary>
        int myNewDocCount;

        /// <summary>
        /// Fills the column lists that all three public methods share. The parse tables are not
        /// built here because that needs a DBSetting, which only arrives with ParseXML.
        /// </summary>
        public XmlDocConverter_PurchaseInvoice()
        {
            myMasterExcludeColumn.AddRange(new string[] {"DocKey", "DocNo", "ReferDocKey", "ToDocType", "ReferPaymentDocKey",
                        "ToDocKey", "CSGNDocKey", "ToDtlKey"});

            myMasterBooleanColumn.AddRange(new string[] { "PostToStock", "PostToGL", "Transferable"
                        , "Cancelled", "CanSync", "InclusiveTax", "IsRoundAdj"});

            myDetailExcludeColumn.AddRange(new string[] { "FOCDtlKey", "DocKey", "FromDocDtlKey",  "PackageDocKey"});
            myDetailBooleanColumn.AddRange(new string[] {"MainItem",  "Transferable",
                                "PrintOut", "AddToSubTotal", "ForConsignment"});
            myDetailCustomColumnConverter.AddRange(new XmlCustomDataTypeColumnConverter[]{new XmlCustomDataTypeColumnConverter("DtlType",
                                new ToXMLDataTypeDelegate(XmlDocConverterHelper.DtlTypeToXML),
                                new FromXMLDataTypeDelegate(XmlDocConverterHelper.DtlTypeFromXML))});

            mySerialNoTransSubDetailExcludeColumn.AddRange(new string[] { "TransKey",  "DocKey", "DocType", "FromDocDtlKey" });
            mySerialNoTransSubDetailBooleanColumn.AddRange(new string[] { "Cancelled" });

            myParseDs = new DataSet();

            myNewDocCount = 0;
         }

        /// <summary>
        /// Element name of each master record in the XML. ParseXML's switch matches the table
        /// ReadXml creates from it, and progress and error messages use it as the document type
        /// label.
        /// </summary>
        public const string DOCUMENTTYPE = "PurchaseInvoice";
        /// <summary>
        /// Column that identifies an invoice in the XML and in messages. SaveData falls back to it
        /// when a row has no GUID, and makes it the primary key of its master copy so detail rows
        /// can find their invoice.
        /// </summary>
        public const string FIRSTATTRIBUTE = "DocNo";
        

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
        /// Exports the invoices whose DocKeys are in keys, writing one master element per invoice
        /// with its lines nested inside. While writing, each referenced code is collected once per
        /// type. At the end every list is added to masterXmlDocInput under a master type name, so
        /// the caller can export those records as well. If LoadData yields no master table, nothing
        /// is written and masterXmlDocInput stays unchanged.
        /// </summary>
        public void WriteXML(CYDETOR.Data.DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput
            , XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;
            XmlAction tmpXMLAction = xmlAction;

            // LoadData turns source-document keys in FullTransferFromDocList into GUIDs and fills
            // FullTransferFromDocNoList, so the written lines carry links that do not depend on
            // this database's keys.
            DataSet queryDs = LoadData(keys);

            if (!queryDs.Tables.Contains("master"))
                return;

            DataTable dtblMaster = queryDs.Tables["master"];
            DataTable dtblDetail = queryDs.Tables["detail"];
            DataTable dtblSerialNoTransSubDetail = queryDs.Tables["serialNoTransSubDetail"];

            // Each list collects distinct values by checking Contains before Add. Blank values and
            // DBNull, whose ToString is an empty string, are collected too, and
            // AddToMasterXmlDocumentInput receives them as they are.
            List<string> creditorCodeList = new List<string>();
            List<string> displayTermList = new List<string>();
            List<string> salesAgentList = new List<string>();
            List<string> taxTypeList = new List<string>();
            List<string> currencyList = new List<string>();
            List<string> userList = new List<string>();
            List<string> shipViaList = new List<string>();
            List<string> itemCodeList = new List<string>();
            List<string> locationList = new List<string>();
            List<string> projectList = new List<string>();
            List<string> deptList = new List<string>();
            List<string> fontStyleList = new List<string>();
            List<string> packageList = new List<string>();
            List<string> acNoList = new List<string>();
            foreach (DataRow masterRow in dtblMaster.Rows)
            {
                // Reset for every invoice, because a cancelled invoice switches the action to
                // Cancel. Without the reset, every invoice written after it would also be marked
                // Cancel.
                tmpXMLAction = xmlAction;
                if (!userList.Contains(masterRow["LastModifiedUserID"].ToString()))
                    userList.Add(masterRow["LastModifiedUserID"].ToString());
                if (!userList.Contains(masterRow["CreatedUserID"].ToString()))
                    userList.Add(masterRow["CreatedUserID"].ToString());

                if (!creditorCodeList.Contains(masterRow["CreditorCode"].ToString()))
                    creditorCodeList.Add(masterRow["CreditorCode"].ToString());
                if (!locationList.Contains(masterRow["PurchaseLocation"].ToString()))
                    locationList.Add(masterRow["PurchaseLocation"].ToString());
                if (!displayTermList.Contains(masterRow["DisplayTerm"].ToString()))
                    displayTermList.Add(masterRow["DisplayTerm"].ToString());
                // The purchase agent goes into the list that is later added under the SalesAgent
                // master type.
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
                if (!shipViaList.Contains(masterRow["ShipVia"].ToString()))
                    shipViaList.Add(masterRow["ShipVia"].ToString());
                // The Cancelled flag is read with TextToBoolean. A cancelled invoice is written
                // with XmlAction.Cancel, which SaveData treats as a request to set the flag on the
                // matching invoice.
                if (CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]))
                    tmpXMLAction = XmlAction.Cancel;

                // The master element stays open until the matching WriteEndElement after the
                // detail loop, so every Detail element is nested inside its invoice.
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE
                    , tmpXMLAction, masterRow, myMasterExcludeColumn
                    , myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                // dtblDetail is null when the loaded DataSet has no detail table; the invoice is
                // then written with no lines.
                if (dtblDetail != null)
                {
                    // Lines of this invoice only, sorted by seq so the XML keeps the document's
                    // line order. The filter compares DocKey as a number taken from the master
                    // row.
                    foreach (DataRow detailRow in dtblDetail.Select("DocKey=" + masterRow["DocKey"].ToString(), "seq"))
                    {
                        // Only top-level lines are written here. A row that has both an item code
                        // and a parent key is a package component and is written later under its
                        // parent line. For example, a line with DtlKey 10 and a package key is
                        // written here, and rows whose ParentDtlKey is 10 go inside its
                        // PackageDetail elements.
                        if (detailRow["ItemCode"].ToString().Trim().Length == 0
                            || detailRow["ParentDtlKey"].ToString().Trim().Length == 0)
                        {
                            // A line counts as a package line when its PackageDocKey is not blank.
                            // Its components are then looked up by its DtlKey below.
                            bool isPackageItem = detailRow["PackageDocKey"].ToString().Trim().Length != 0;
                            if (!itemCodeList.Contains(detailRow["ItemCode"].ToString()))
                                itemCodeList.Add(detailRow["ItemCode"].ToString());
                            if (!locationList.Contains(detailRow["Location"].ToString()))
                                locationList.Add(detailRow["Location"].ToString());
                            if (!deptList.Contains(detailRow["DeptNo"].ToString()))
                                deptList.Add(detailRow["DeptNo"].ToString());
                            if (!projectList.Contains(detailRow["projNo"].ToString()))
                                projectList.Add(detailRow["projNo"].ToString());
                            if (!taxTypeList.Contains(detailRow["TaxType"].ToString()))
                                taxTypeList.Add(detailRow["TaxType"].ToString());
                            if (!fontStyleList.Contains(detailRow["fontStyle"].ToString()))
                                fontStyleList.Add(detailRow["fontStyle"].ToString());
                            // The account number of each line is collected and later exported
                            // under the GLMast master type.
                            if (!acNoList.Contains(detailRow["AccNo"].ToString()))
                                acNoList.Add(detailRow["AccNo"].ToString());
                            // Only non-blank package keys are collected, so lines that are not
                            // packages add nothing to the Package list.
                            if (detailRow["PackageDocKey"].ToString().Trim().Length != 0)
                            {
                                if (!packageList.Contains(detailRow["PackageDocKey"].ToString()))
                                    packageList.Add(detailRow["PackageDocKey"].ToString());
                            }

                            // The Detail element stays open while its package components and its
                            // own serial-number rows are written, so they nest inside it.
                            XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction
                            , detailRow, myDetailExcludeColumn, myDetailBooleanColumn, myDetailCustomColumnConverter);
                            if (isPackageItem)
                            {
                                // Components are taken from the same detail table by ParentDtlKey
                                // in Seq order. Their codes are not added to the item, location or
                                // other lists.
                                foreach (DataRow packageDetailRow in dtblDetail.Select("ParentDtlKey=" + detailRow["DtlKey"].ToString(), "Seq"))
                                {
                                    XmlDocumentWriter.WriteStartElement(xmlWriter, "PackageDetail", "", XmlAction.NoAction
                                    , packageDetailRow, myDetailExcludeColumn, myDetailBooleanColumn, myDetailCustomColumnConverter);
                                    // Serial-number rows of a component are nested inside that
                                    // component's PackageDetail element, matched by the
                                    // component's DtlKey.
                                    if (dtblSerialNoTransSubDetail != null)
                                    {
                                        foreach (DataRow serialNoTransSubDetailRow in dtblSerialNoTransSubDetail.Select("DtlKey=" + packageDetailRow["DtlKey"].ToString()))
                                        {
                                            XmlDocumentWriter.WriteStartElement(xmlWriter, "SerialNoTransSubDetail", "", XmlAction.NoAction
                                                  , serialNoTransSubDetailRow, mySerialNoTransSubDetailExcludeColumn
                                                  , mySerialNoTransSubDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                                            XmlDocumentWriter.WriteEndElement(xmlWriter);
                                        }
                                    }

                                    XmlDocumentWriter.WriteEndElement(xmlWriter);
                                }
                            }
                            // Serial-number rows that belong to the line itself, matched by its
                            // DtlKey, are written after any package components.
                            if (dtblSerialNoTransSubDetail != null)
                            {
                                foreach (DataRow serialNoTransSubDetailRow in dtblSerialNoTransSubDetail.Select("DtlKey=" + detailRow["DtlKey"].ToString()))
                                {
                                    XmlDocumentWriter.WriteStartElement(xmlWriter, "SerialNoTransSubDetail", "", XmlAction.NoAction
                                          , serialNoTransSubDetailRow, mySerialNoTransSubDetailExcludeColumn
                                          , mySerialNoTransSubDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                                    XmlDocumentWriter.WriteEndElement(xmlWriter);
                                }
                            }
                            // Closes the Detail element opened above; it must come after the
                            // nested package and serial elements.
                            XmlDocumentWriter.WriteEndElement(xmlWriter);
                        }
                    }
                }

                // Closes the invoice element; each master row opens and closes exactly one
                // element.
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }

            // The lists are handed over by reference into masterXmlDocInput. Each call pairs one
            // list with the master type it belongs to, for example creditor codes with Creditor.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(creditorCodeList, ref masterXmlDocInput, "Creditor");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(displayTermList, ref masterXmlDocInput, "DisplayTerm");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(salesAgentList, ref masterXmlDocInput, "SalesAgent");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(taxTypeList, ref masterXmlDocInput, "TaxType");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(currencyList, ref masterXmlDocInput, "Currency");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(userList, ref masterXmlDocInput, "Users");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(shipViaList, ref masterXmlDocInput, "ShippingMethod");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(itemCodeList, ref masterXmlDocInput, "Item");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(locationList, ref masterXmlDocInput, "Location");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(projectList, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(deptList, ref masterXmlDocInput, "Dept");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(fontStyleList, ref masterXmlDocInput, "FontStyle");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(packageList, ref masterXmlDocInput, "Package");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(acNoList, ref masterXmlDocInput, "GLMast");
        }

        /// <summary>
        /// Reads one XML chunk and appends its rows to the instance's parse tables. ReadXml builds
        /// a fresh DataSet whose table names come from element names. Each known table is then
        /// copied into the parse table of the same kind, and any other element names are ignored.
        /// Nothing here writes to the database.
        /// </summary>
        public void ParseXML(CYDETOR.Data.DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;
            // The parse tables are created only once, on the first call, so rows from later calls
            // are added to the same tables.
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();
            // The new-document counter restarts only when no master rows have been parsed yet.
            // Once rows are held, numbering continues from the previous call.
            if (myParseDs.Tables["master"].Rows.Count == 0)
                myNewDocCount = 0;

            DataSet newDs = new DataSet();
            newDs.ReadXml(reader);

            // XML from a third party has its keys and sequence renumbered. The call receives the
            // number of detail and package rows already parsed, so it can continue after the rows
            // already held.
            if (xmlCreator == XmlCreator.ThirdParty)
                XmlDocConverterHelper.ResetKeyNSeq(newDs, myParseDs.Tables["detail"].Rows.Count
                    + myParseDs.Tables["packageDetail"].Rows.Count);

            List<string> docNoList = new List<string>();
            // Gives incoming documents new numbers where needed and returns the updated counter.
            // The document numbers it outputs are passed only to the parsing of the Detail table.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(newDs, DOCUMENTTYPE, FIRSTATTRIBUTE, myNewDocCount, out docNoList);


            foreach (DataTable dtbl in newDs.Tables)
            {
                switch (dtbl.TableName)
                {
                    case DOCUMENTTYPE:
                        // The column names of the incoming master table are recorded before its
                        // rows are parsed, so SaveData later knows which master columns the XML
                        // supplied.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dtbl);
                        if (myParseDs.Tables.Contains("master"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dtbl, new List<string>());
                        break;
                    // Table names here are the element names written by WriteXML: PurchaseInvoice,
                    // Detail, PackageDetail and SerialNoTransSubDetail.
                    case "Detail":
                        if (myParseDs.Tables.Contains("detail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], dtbl, docNoList);
                        break;
                    case "PackageDetail":
                        if (myParseDs.Tables.Contains("packageDetail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["packageDetail"], dtbl, new List<string>());
                        break;
                    case "SerialNoTransSubDetail":
                        if (myParseDs.Tables.Contains("serialNoTransSubDetail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["serialNoTransSubDetail"], dtbl, new List<string>());
                        break;
                }
            }
        }

        /// <summary>
        /// Saves every parsed invoice, one master row at a time. It finds any existing invoice by
        /// GUID or DocNo and checks ImportAction. It then deletes, cancels, uncancels or fully
        /// updates or adds the invoice, and merges its lines by GUID. After Save it updates
        /// source-document transfer records and writes the created and modified fields from the
        /// XML. An AppException for one invoice is logged and the loop moves on to the next
        /// invoice.
        /// </summary>
        public void SaveData(CYDETOR.Data.DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, CYDETOR.TelroNex.ImportExport.ImportData.ImportCriteria importCriteria)
        {
            // Master totals and local or tax-currency amounts, as well as ImportAction, are not
            // copied from the XML onto the invoice row.
            List<string> masterExcludeSaveColumn = new List<string>();
            List<string> detailExcludeSaveColumn = new List<string>();
            bool hasSaveProgress = saveProgress != null;
            string errorMessage = "";

            masterExcludeSaveColumn.AddRange(new string[] {"ImportAction", "Footer1LocalAmt", "Footer2LocalAmt", "Footer3LocalAmt"
                        , "Total", "NetTotal", "LocalNetTotal", "LocalTax", "TaxCurrencyTax", "LocalTaxableAmt"
                        , "TaxCurrencyTaxableAmt", "LocalExTax"});
            // Detail keys, quantities and amounts not taken from the XML. PackageDocKey and
            // FromDocDtlKey are set below from PackageCode and FromDocDtlGUID instead.
            detailExcludeSaveColumn.AddRange(new string[] { "DtlKey", "TransferedQty", "SmallestQty", "FOCTransferedQty"
                        , "SmallestUnitPrice", "FromDocType", "FromDocDtlKey", "PackageDocKey", "ParentDtlKey"
                        , "SubTotalExTax", "LocalTax", "TaxCurrencyTax", "LocalTaxableAmt", "TaxCurrencyTaxableAmt"
                        , "LocalSubTotal", "Guid", "foreignKey0", "Seq"});


            // Without a master table there is nothing to save, and no error is logged.
            if (!ds.Tables.Contains("master"))
                return;

            DataTable dtblMaster = ds.Tables["master"];

            #region can also put in table parser
            DataTable dtblDetail = null;
            if (ds.Tables.Contains("detail"))
            {
                // The detail table is copied, so the link rewriting below changes only this copy
                // and leaves the detail table in ds as it was parsed.
                dtblDetail = ds.Tables["detail"].Copy();
                // A master copy gains DocKeyFromDB: the DocKey of the matching invoice already in
                // the database, or DBNull for an invoice that will be new. The transfer checks
                // below use it.
                DataTable dtblMasterCopy = dtblMaster.Copy();
                dtblMasterCopy.Columns.Add("DocKeyFromDB", typeof(string));
                foreach (DataRow masterRowCopy in dtblMasterCopy.Rows)
                {
                    string identifyField = "";
                    // An invoice is found by GUID when the column exists and the value is not
                    // empty; otherwise it is found by DocNo.
                    if (dtblMaster.Columns.Contains("GUID") && masterRowCopy["GUID"].ToString().Length > 0)
                        identifyField = "GUID";
                    else
                        identifyField = FIRSTATTRIBUTE;

                    object doc = dbSetting.ExecuteScalar("SELECT DocKey FROM PI WHERE " + identifyField + "=?"
                        , masterRowCopy[identifyField].ToString());
                    // Only a positive key is recorded. A missing invoice leaves DocKeyFromDB as
                    // DBNull, which later marks it as new.
                    if (CYDETOR.Data.Convert.ToInt64(doc) > 0)
                        masterRowCopy["DocKeyFromDB"] = doc.ToString();
                }
                // Keyed by DocNo because each detail row's foreignKey0 holds its invoice's DocNo.
                // Rows.Find(foreignKey0) then returns the invoice that the line belongs to.
                dtblMasterCopy.PrimaryKey = new DataColumn[] { dtblMasterCopy.Columns[FIRSTATTRIBUTE] };

                #region From doc
                // Lines whose transfer list starts with RQ. GetFromDocTableInfo is called with
                // GUID here, where LoadData used DocKey, because the XML carries the source
                // documents' GUIDs.
                DataRow[] formDocRQDtlRows = dtblDetail.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'RQ%'");
                DataTable dtblFormDocRQ = new DataTable();
                if (formDocRQDtlRows.Length != 0)
                    dtblFormDocRQ = XmlDocConverterHelper.GetFromDocTableInfo("RQ", formDocRQDtlRows, "GUID", myDBSetting);

                foreach (DataRow formDocRQDtlRow in formDocRQDtlRows)
                {
                    // Each list entry is the type prefix followed by a GUID. The document numbers
                    // sit at the same positions in FullTransferFromDocNoList, and that list may be
                    // shorter than the GUID list.
                    string[] docGuid = formDocRQDtlRow["FullTransferFromDocList"].ToString().Split(new char[] { ',' });
                    string[] docNo = formDocRQDtlRow["FullTransferFromDocNoList"].ToString().Split(new char[] { ',' });

                    int fullTransferDtlsCount = 0;
                    for (int i = 0; i < docGuid.Length; i++)
                    {
                        // The prefix is removed to look up the source document. An entry that is
                        // found has its GUID replaced by that document's local DocKey, keeping the
                        // prefix.
                        DataRow formDocRow = dtblFormDocRQ.Rows.Find(docGuid[i].Replace("RQ", ""));
                        if (formDocRow != null)
                        {
                            // True when the invoice being imported does not yet exist in the
                            // database.
                            bool isNewDoc = dtblMasterCopy.Rows.Find(formDocRQDtlRow["foreignKey0"])["DocKeyFromDB"] == DBNull.Value ? true : false;
                            // A source that has not been transferred yet can always be linked.
                            if (!CYDETOR.Data.Convert.ToBoolean(formDocRow["IsTransfer"]))
                            {
                                docGuid[i] = docGuid[i].Replace(formDocRow["GUID"].ToString(), formDocRow["DocKey"].ToString());
                                fullTransferDtlsCount++;
                            }
                            else if (!isNewDoc && dtblMasterCopy.Rows.Find(formDocRQDtlRow["foreignKey0"])["DocKeyFromDB"].ToString() == formDocRow["ToDocKey"].ToString())
                            {
                                docGuid[i] = docGuid[i].Replace(formDocRow["GUID"].ToString(), formDocRow["DocKey"].ToString());
                                fullTransferDtlsCount++;
                            }
                            else
                            {
                                // A source already transferred to another document is logged with
                                // the invoice number and the matching source number, or a blank
                                // number if the list is shorter, and its entry is blanked.
                                WriteErrorLog(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfPI_RequestQuotationTransfered
                                    , formDocRQDtlRow["foreignKey0"].ToString(), (i < docNo.Length ? docNo[i] : "")));
                                docGuid[i] = "";
                            }
                        }
                        else
                        {
                            // A source that could not be found is logged in the same way and its
                            // entry is blanked.
                            WriteErrorLog(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfPI_RequestQuotationCancelled
                                , formDocRQDtlRow["foreignKey0"].ToString(), (i < docNo.Length ? docNo[i] : "")));
                            docGuid[i] = "";
                        }
                    }

                    // A blanked entry can leave a comma at either end of the joined string; one
                    // such comma is trimmed from the end and one from the start.
                    string newDocGuidString = CYDETOR.Misc.StringHelper.IListToCommaString(docGuid).Trim();
                    if (newDocGuidString.EndsWith(","))
                        newDocGuidString = newDocGuidString.Substring(0, newDocGuidString.Length - 1);
                    if (newDocGuidString.StartsWith(","))
                        newDocGuidString = newDocGuidString.Substring(1, newDocGuidString.Length - 1);

                    // Worked case: for "RQa,RQb" where only a can be linked, the list becomes one
                    // entry with a's DocKey, and the count 1 is less than 2. The single-line link
                    // fields are then cleared but the reduced list is kept. When every entry is
                    // blanked, all link fields including FullTransferOption are cleared. When
                    // every entry is linked, only the list is replaced.
                    if (newDocGuidString.Trim() == "")
                    {
                        formDocRQDtlRow["FromDocType"] = DBNull.Value;
                        formDocRQDtlRow["FromDocNo"] = DBNull.Value;
                        formDocRQDtlRow["FromDocDtlGUID"] = DBNull.Value;
                        formDocRQDtlRow["FullTransferOption"] = DBNull.Value;
                        formDocRQDtlRow["FullTransferFromDocList"] = DBNull.Value;
                    }
                    else if (fullTransferDtlsCount < docGuid.Length)
                    {
                        formDocRQDtlRow["FromDocType"] = DBNull.Value;
                        formDocRQDtlRow["FromDocNo"] = DBNull.Value;
                        formDocRQDtlRow["FromDocDtlGUID"] = DBNull.Value;
                        formDocRQDtlRow["FullTransferFromDocList"] = newDocGuidString;
                    }
                    else
                    {
                        formDocRQDtlRow["FullTransferFromDocList"] = newDocGuidString;
                    }
                }

                // The same resolution as the RQ block, for lines whose transfer list starts with
                // PO, using PO source documents and the PO error messages.
                DataRow[] formDocPODtlRows = dtblDetail.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'PO%'");
                DataTable dtblFormDocPO = new DataTable();
                if (formDocPODtlRows.Length != 0)
                    dtblFormDocPO = XmlDocConverterHelper.GetFromDocTableInfo("PO", formDocPODtlRows, "GUID", myDBSetting);

                foreach (DataRow formDocPODtlRow in formDocPODtlRows)
                {
                    string[] docGuid = formDocPODtlRow["FullTransferFromDocList"].ToString().Split(new char[] { ',' });
                    string[] docNo = formDocPODtlRow["FullTransferFromDocNoList"].ToString().Split(new char[] { ',' });

                    int fullTransferDtlsCount = 0;
                    for (int i = 0; i < docGuid.Length; i++)
                    {
                        // The PO prefix is removed to look up the source document by GUID.
                        DataRow formDocRow = dtblFormDocPO.Rows.Find(docGuid[i].Replace("PO", ""));
                        if (formDocRow != null)
                        {
                            // The accept, reject and blanking rules match the RQ block: not
                            // transferred yet, or already transferred to this same existing
                            // invoice.
                            bool isNewDoc = dtblMasterCopy.Rows.Find(formDocPODtlRow["foreignKey0"])["DocKeyFromDB"] == DBNull.Value ? true : false;
                            if (!CYDETOR.Data.Convert.ToBoolean(formDocRow["IsTransfer"]))
                            {
                                docGuid[i] = docGuid[i].Replace(formDocRow["GUID"].ToString(), formDocRow["DocKey"].ToString());
                                fullTransferDtlsCount++;
                            }
                            else if (!isNewDoc && dtblMasterCopy.Rows.Find(formDocPODtlRow["foreignKey0"])["DocKeyFromDB"].ToString() == formDocRow["ToDocKey"].ToString())
                            {
                                docGuid[i] = docGuid[i].Replace(formDocRow["GUID"].ToString(), formDocRow["DocKey"].ToString());
                                fullTransferDtlsCount++;
                            }
                            else
                            {
                                WriteErrorLog(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfPI_POTransfered
                                    , formDocPODtlRow["foreignKey0"].ToString(), (i < docNo.Length ? docNo[i] : "")));
                                docGuid[i] = "";
                            }
                        }
                        else
                        {
                            WriteErrorLog(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfPI_POCancelled
                                , formDocPODtlRow["foreignKey0"].ToString(), (i < docNo.Length ? docNo[i] : "")));
                            docGuid[i] = "";
                        }
                    }
                    // Commas are trimmed and the link fields cleared or kept by the same three
                    // cases as in the RQ block.
                    string newDocGuidString = CYDETOR.Misc.StringHelper.IListToCommaString(docGuid).Trim();
                    if (newDocGuidString.EndsWith(","))
                        newDocGuidString = newDocGuidString.Substring(0, newDocGuidString.Length - 1);
                    if (newDocGuidString.StartsWith(","))
                        newDocGuidString = newDocGuidString.Substring(1, newDocGuidString.Length - 1);

                    if (newDocGuidString.Trim() == "")
                    {
                        formDocPODtlRow["FromDocType"] = DBNull.Value;
                        formDocPODtlRow["FromDocNo"] = DBNull.Value;
                        formDocPODtlRow["FromDocDtlGUID"] = DBNull.Value;
                        formDocPODtlRow["FullTransferOption"] = DBNull.Value;
                        formDocPODtlRow["FullTransferFromDocList"] = DBNull.Value;
                    }
                    else if (fullTransferDtlsCount < docGuid.Length)
                    {
                        formDocPODtlRow["FromDocType"] = DBNull.Value;
                        formDocPODtlRow["FromDocNo"] = DBNull.Value;
                        formDocPODtlRow["FromDocDtlGUID"] = DBNull.Value;
                        formDocPODtlRow["FullTransferFromDocList"] = newDocGuidString;
                    }
                    else
                    {
                        formDocPODtlRow["FullTransferFromDocList"] = newDocGuidString;
                    }
                }

                // The same resolution again for lines whose transfer list starts with GR, using GR
                // source documents and the GR error messages.
                DataRow[] formDocGRDtlRows = dtblDetail.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'GR%'");
                DataTable dtblFormDocGR = new DataTable();
                if (formDocGRDtlRows.Length != 0)
                    dtblFormDocGR = XmlDocConverterHelper.GetFromDocTableInfo("GR", formDocGRDtlRows, "GUID", myDBSetting);

                foreach (DataRow formDocGRDtlRow in formDocGRDtlRows)
                {
                    string[] docGuid = formDocGRDtlRow["FullTransferFromDocList"].ToString().Split(new char[] { ',' });
                    string[] docNo = formDocGRDtlRow["FullTransferFromDocNoList"].ToString().Split(new char[] { ',' });

                    int fullTransferDtlsCount = 0;
                    for (int i = 0; i < docGuid.Length; i++)
                    {
                        // The GR prefix is removed to look up the source document by GUID.
                        DataRow formDocRow = dtblFormDocGR.Rows.Find(docGuid[i].Replace("GR", ""));
                        if (formDocRow != null)
                        {
                            // Same acceptance rules as the RQ and PO blocks.
                            bool isNewDoc = dtblMasterCopy.Rows.Find(formDocGRDtlRow["foreignKey0"])["DocKeyFromDB"] == DBNull.Value ? true : false;
                            if (!CYDETOR.Data.Convert.ToBoolean(formDocRow["IsTransfer"]))
                            {
                                docGuid[i] = docGuid[i].Replace(formDocRow["GUID"].ToString(), formDocRow["DocKey"].ToString());
                                fullTransferDtlsCount++;
                            }
                            else if (!isNewDoc && dtblMasterCopy.Rows.Find(formDocGRDtlRow["foreignKey0"])["DocKeyFromDB"].ToString() == formDocRow["ToDocKey"].ToString())
                            {
                                docGuid[i] = docGuid[i].Replace(formDocRow["GUID"].ToString(), formDocRow["DocKey"].ToString());
                                fullTransferDtlsCount++;
                            }
                            else
                            {
                                WriteErrorLog(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfPI_GoodsReceivedNoteTransfered
                                    , formDocGRDtlRow["foreignKey0"].ToString(), (i < docNo.Length ? docNo[i] : "")));
                                docGuid[i] = "";
                            }
                        }
                        else
                        {
                            WriteErrorLog(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfPI_GoodsReceivedNoteCancelled
                                , formDocGRDtlRow["foreignKey0"].ToString(), (i < docNo.Length ? docNo[i] : "")));
                            docGuid[i] = "";
                        }
                    }

                    // Same comma trimming and the same three outcomes for the link fields.
                    string newDocGuidString = CYDETOR.Misc.StringHelper.IListToCommaString(docGuid).Trim();
                    if (newDocGuidString.EndsWith(","))
                        newDocGuidString = newDocGuidString.Substring(0, newDocGuidString.Length - 1);
                    if (newDocGuidString.StartsWith(","))
                        newDocGuidString = newDocGuidString.Substring(1, newDocGuidString.Length - 1);

                    if (newDocGuidString.Trim() == "")
                    {
                        formDocGRDtlRow["FromDocType"] = DBNull.Value;
                        formDocGRDtlRow["FromDocNo"] = DBNull.Value;
                        formDocGRDtlRow["FromDocDtlGUID"] = DBNull.Value;
                        formDocGRDtlRow["FullTransferOption"] = DBNull.Value;
                        formDocGRDtlRow["FullTransferFromDocList"] = DBNull.Value;
                    }
                    else if (fullTransferDtlsCount < docGuid.Length)
                    {
                        formDocGRDtlRow["FromDocType"] = DBNull.Value;
                        formDocGRDtlRow["FromDocNo"] = DBNull.Value;
                        formDocGRDtlRow["FromDocDtlGUID"] = DBNull.Value;
                        formDocGRDtlRow["FullTransferFromDocList"] = newDocGuidString;
                    }
                    else
                    {
                        formDocGRDtlRow["FullTransferFromDocList"] = newDocGuidString;
                    }
                }

                #endregion
            }
            #endregion

            // Both commands are created once per call and shared by every invoice in the loop.
            PurchaseInvoiceCommand purchaseInvoiceCommand = PurchaseInvoiceCommand.Create(dbSetting);
            ItemPackageMaintainanceCommand itemPackageMntCommand = CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceCommand.Create(dbSetting);

            foreach (DataRow masterRow in dtblMaster.Rows)
            {
                // Cleared for each invoice, so a message left from the previous invoice is not
                // taken as a validation failure.
                errorMessage = "";
                try
                {
                    if (hasSaveProgress == true)
                        saveProgress(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 1);
                    string identifyField = "";
                    if (dtblMaster.Columns.Contains("GUID") && masterRow["GUID"].ToString().Length > 0)
                        identifyField = "GUID";
                    else
                        identifyField = FIRSTATTRIBUTE;

                    // The invoice is looked up again by GUID or DocNo, because the earlier lookup
                    // runs only when a detail table exists and fills only the copy.
                    object doc = dbSetting.ExecuteScalar("SELECT DocKey FROM PI WHERE " + identifyField + "=?"
                        , masterRow[identifyField].ToString());

                    int recordCount = 0;
                    // recordCount is 1 when an invoice was found and 0 otherwise;
                    // ValidateImportAction compares this with the requested action.
                    if (doc != null && doc.ToString().Length > 0)
                        recordCount = 1;

                    // A non-empty result skips the invoice. A result equal to Reference, compared
                    // without regard to case, is skipped silently. Any other result is used as a
                    // format string filled with the identifying column, the document number and
                    // the document type.
                    errorMessage = XmlDocumentSaveData.ValidateImportAction(recordCount, masterRow["ImportAction"].ToString());
                    if (errorMessage != "")
                    {
                        if (hasSaveProgress == true)
                            saveProgress(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 3);

                        if (string.Compare(errorMessage, XmlAction.Reference.ToString(), true) != 0)
                            WriteErrorLog(string.Format(errorMessage, FIRSTATTRIBUTE, masterRow[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));
                        continue;
                    }

                    // The modifying user is the logged-in user unless the XML supplies
                    // LastModifiedUserID.
                    string modifyUserID = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
                    if (masterRow["LastModifiedUserID"] != System.DBNull.Value)
                        modifyUserID = masterRow["LastModifiedUserID"].ToString();

                    PurchaseInvoice pi = null;
                    // An invoice that already exists is opened for edit; the action then decides
                    // whether it is deleted, only flagged, or fully updated.
                    if (CYDETOR.Data.Convert.ToInt32(recordCount) > 0)//Edit
                    {
                        pi = purchaseInvoiceCommand.Edit(CYDETOR.Data.Convert.ToInt64(doc));
                        // A Delete removes the invoice and moves on; no other XML values are
                        // applied.
                        if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                            if (hasSaveProgress == true)
                                saveProgress(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 3);
                            purchaseInvoiceCommand.Delete(pi.DocKey);
                            continue;
                        }
                        else if (importCriteria.DoNotUpdateSameDoc)
                        {
                            if (hasSaveProgress == true)
                                saveProgress(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 3);
                            pi.DisableCheckInactiveItem();
                            if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            {
                                pi.MasterRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
                                pi.Save(modifyUserID);
                            }
                            else if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                            {
                                pi.MasterRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
                                pi.Save(modifyUserID);
                            }
                            continue;
                        }
                        else if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                        {
                            pi.MasterRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
                        }
                        else if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                        {
                            pi.MasterRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
                        }
                    }
                    else
                    {
                        // Delete, Cancel and UnCancel need an existing invoice; when none is found
                        // the request is logged and the invoice skipped. Any other action creates
                        // a new invoice.
                        if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0
                            || string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0
                            || string.Compare(masterRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                        {
                            WriteErrorLog(string.Format(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc
                                , masterRow["ImportAction"].ToString(), DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString())));
                            continue;
                        }
                        pi = purchaseInvoiceCommand.AddNew();
                    }


                    // Handlers for credit-limit and overdue-limit violations are attached before
                    // any values are copied and before Save.
                    pi.ViolateCreditLimitEvent += new ViolateCreditLimitEventHandler(XmlDocConverterHelper.AskPurchaseCreditLimitControlEvent);
                    pi.ViolateOverdueLimitEvent += new ViolateOverdueLimitEventHandler(XmlDocConverterHelper.AskPurchaseOverdueLimitControlEvent);
                    pi.IsAllowSuspendedAcc = true;

                    // The master values are copied onto the invoice, leaving out totals and
                    // ImportAction, with the list of columns the XML actually supplied.
                    XmlDocumentSaveData.UpdateRow(pi.MasterRow, masterRow, masterExcludeSaveColumn, myMasterBooleanColumn
                        , new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);

                    #region TableParser
                    // A temporary Found column and a GUID primary key are added to the line,
                    // package and serial tables. Rows from the XML are matched to existing rows by
                    // GUID and marked, so rows left unmarked can be deleted after the merge.
                    DataTable dtblDoc = pi.DataTableDetail;
                    dtblDoc.Columns.Add(new DataColumn("Found", typeof(bool)));
                    dtblDoc.PrimaryKey = new DataColumn[] { dtblDoc.Columns["GUID"] };

                    DataTable dtblPackageDoc = pi.DataTablePackageDetail;
                    dtblPackageDoc.Columns.Add(new DataColumn("Found", typeof(bool)));
                    dtblPackageDoc.PrimaryKey = new DataColumn[] { dtblPackageDoc.Columns["GUID"] };

                    pi.DataTableSerialNo.Columns.Add(new DataColumn("Found", typeof(bool)));
                    pi.DataTableSerialNo.PrimaryKey = new DataColumn[] { pi.DataTableSerialNo.Columns["GUID"] };

                    #region detail
                    if (dtblDetail != null)
                    {
                        // Lines belong to this invoice when foreignKey0 equals its DocNo, and they
                        // are processed in Seq order.
                        foreach (DataRow detailRow in dtblDetail.Select("foreignKey0='" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(pi.DocNo) + "'", "Seq"))
                        {
                            if (hasSaveProgress == true)
                                saveProgress(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 1);

                            // A line with a known GUID updates the existing row. Otherwise a new
                            // row is added with the XML's GUID, or with a new GUID when the XML
                            // has none.
                            DataRow saveRow = dtblDoc.Rows.Find(detailRow["GUID"]);
                            bool isPackageItem = detailRow["PackageCode"].ToString().Trim().Length != 0;
                            if (saveRow == null)
                            {
                                saveRow = pi.AddDetail().DetailRow;
                                if (detailRow["Guid"] != null && detailRow["Guid"] != System.DBNull.Value)
                                    saveRow["Guid"] = new Guid(detailRow["Guid"].ToString());
                                else
                                    saveRow["Guid"] = System.Guid.NewGuid();
                            }

                            // Marks the row as present in the XML, so the cleanup below keeps it.
                            saveRow["Found"] = true;

                            // Values are copied first; AssginSpecialFields then sets the source
                            // link and serial numbers. Its error is only logged, and the invoice
                            // is still saved.
                            XmlDocumentSaveData.UpdateRow(saveRow, detailRow, detailExcludeSaveColumn, myDetailBooleanColumn, myDetailCustomColumnConverter, null);

                            errorMessage = AssginSpecialFields(saveRow, detailRow, dbSetting, ds, pi.DocKey, saveProgress, pi.DataTableSerialNo
                                    , pi.DocNo);

                            if (errorMessage != "")
                                WriteErrorLog(errorMessage);

                            // Package components use the detail exclude list without SmallestQty,
                            // so a component's SmallestQty is copied from the XML.
                            if (isPackageItem)
                            {
                                List<string> excludesColDetailPackage = new List<string>();
                                detailExcludeSaveColumn.ForEach(colName => { if (colName != "SmallestQty") { excludesColDetailPackage.Add(colName); } });

                                // The package is looked up by code. If it is not found, the error
                                // is logged and the components are skipped, but the line itself
                                // stays.
                                ItemPackageMaintainance itemPackage = itemPackageMntCommand.View(detailRow["PackageCode"].ToString());
                                if (itemPackage == null)
                                    WriteErrorLog(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_FailFindPackage
                                        , detailRow["PackageCode"].ToString(), pi.DocNo.ToString()));
                                else
                                {
                                    saveRow["PackageDocKey"] = itemPackage.DocKey;
                                    // The saved line's DtlKey becomes the parent of new component
                                    // rows. The components themselves are matched by the line's
                                    // DtlKey in the XML.
                                    long DtlKey = CYDETOR.Data.Convert.ToInt64(saveRow["DtlKey"]);

                                    // Components come straight from the packageDetail table of ds,
                                    // matched by ParentDtlKey against the line's DtlKey as parsed.
                                    foreach (DataRow packageDetailRow in ds.Tables["packageDetail"].Select("ParentDtlKey=" + detailRow["DtlKey"].ToString(), "Seq"))
                                    {
                                        if (hasSaveProgress == true)
                                            saveProgress(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 1);

                                        // Components are matched by GUID in the same way as lines;
                                        // new ones are added under the parent line's DtlKey.
                                        DataRow packageSaveRow = dtblPackageDoc.Rows.Find(packageDetailRow["GUID"]);
                                        if (packageSaveRow == null)
                                        {
                                            packageSaveRow = pi.AddPackageDetail(DtlKey).DataRow;
                                            if (packageDetailRow["Guid"] != null && packageDetailRow["Guid"] != System.DBNull.Value)
                                                packageSaveRow["Guid"] = new Guid(packageDetailRow["Guid"].ToString());
                                            else
                                                packageSaveRow["Guid"] = System.Guid.NewGuid();
                                        }

                                        packageSaveRow["Found"] = true;

                                        XmlDocumentSaveData.UpdateRow(packageSaveRow, packageDetailRow, excludesColDetailPackage, myDetailBooleanColumn, myDetailCustomColumnConverter, null);

                                        errorMessage = AssginSpecialFields(packageSaveRow, packageDetailRow, dbSetting, ds, pi.DocKey, saveProgress, pi.DataTableSerialNo
                                          , pi.DocNo);

                                        if (errorMessage != "")
                                            WriteErrorLog(errorMessage);
                                    }
                                }
                            }
                        }

                    }
                    // Rows whose Found mark was not set during this import, in all three tables,
                    // are deleted from the invoice.
                    foreach (DataRow dr in dtblDoc.Select("Found=false OR Found IS NULL"))
                        dr.Delete();

                    foreach (DataRow dr in dtblPackageDoc.Select("Found=false OR Found IS NULL"))
                        dr.Delete();

                    foreach (DataRow dr in pi.DataTableSerialNo.Select("Found=false OR Found IS NULL"))
                        dr.Delete();

                    // The helper columns are removed before Save.
                    dtblDoc.Columns.Remove("Found");
                    dtblPackageDoc.Columns.Remove("Found");
                    pi.DataTableSerialNo.Columns.Remove("Found");

                    // Net totals are recalculated only when an existing invoice was edited, after
                    // its lines have changed.
                    if (CYDETOR.Data.Convert.ToInt32(recordCount) > 0)//Edit
                        pi.CalcNetTotal();
                    #endregion
                    #endregion

                    // A DocNo that begins with <<New is replaced by <<New>> before Save.
                    if (pi.DocNo.ToString().StartsWith("<<New"))
                        pi.DocNo = "<<New>>";
                    // The inactive-item check is turned off before every Save in this method.
                    pi.DisableCheckInactiveItem();
                    pi.Save(modifyUserID);

                    // Except for Cancel imports, each line that has a transfer option and a
                    // non-empty source list updates the source document's transfer record after
                    // the invoice is saved.
                    if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) != 0)
                    {
                        #region update transfer table
                        foreach (DataRow dtlRow in pi.DataTableDetail.Rows)
                        {
                            if (dtlRow["FullTransferOption"] != System.DBNull.Value
                                && dtlRow["FullTransferFromDocList"].ToString().Trim() != "")
                            {
                                string fromDocType = "";
                                // The source type comes from a substring check in the order RQ,
                                // PO, GR, so the first prefix found wins.
                                if (dtlRow["FullTransferFromDocList"].ToString().Contains("RQ"))
                                    fromDocType = "RQ";
                                else if (dtlRow["FullTransferFromDocList"].ToString().Contains("PO"))
                                    fromDocType = "PO";
                                else if (dtlRow["FullTransferFromDocList"].ToString().Contains("GR"))
                                    fromDocType = "GR";

                                string toDocType = "PI";
                                long toDocKey = pi.DocKey;
                                object toDocDtlKey = DBNull.Value;
                                // With a transfer option above 1, the line's DtlKey is passed as
                                // the target detail. With option 1 the target detail stays DBNull
                                // and only the invoice key is passed.
                                if (CYDETOR.Data.Convert.ToInt32(dtlRow["FullTransferOption"]) > 1)
                                    toDocDtlKey = CYDETOR.Data.Convert.ToInt64(dtlRow["DtlKey"]);

                                XmlDocConverterHelper.UpdateFromDocTable(fromDocType, dtlRow, myDBSetting, toDocType, toDocKey, toDocDtlKey);
                            }
                        }
                        #endregion
                    }

                    #region Update Last Modified and Created Date
                    {
                        List<object> dbParam;
                        string updateSQLField;
                        // Created and last-modified values from the XML are written with direct
                        // SQL after Save. The DocNo parameter goes last, after the field
                        // parameters, to match the WHERE clause.
                        XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(masterRow, out dbParam, out updateSQLField);
                        if (updateSQLField != "")
                        {
                            dbParam.Add(pi.DocNo.ToString());
                            dbSetting.ExecuteNonQuery("Update PI SET " + updateSQLField + " WHERE DocNo=?", dbParam.ToArray());
                        }

                        // An optional pause after each invoice.
                        if (importCriteria.SleepTime > 0)
                            System.Threading.Thread.Sleep(importCriteria.SleepTime);
                    }
                    #endregion
                }
                catch (AppException appEx)
                {
                    // Only AppException is caught here. The message names the type, the number and
                    // the error, plus the stack trace when ShowStackTrack is set.
                    string stackTrack = "";
                    if (importCriteria.ShowStackTrack)
                        stackTrack = CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_StackTrack, appEx.StackTrace);

                    WriteErrorLog(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave
                            , DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString(), appEx.Message, stackTrack));
                }
            }
        }
        #endregion

        /// <summary>
        /// Builds empty tables that share the database's PI, PIDtl and SerialNoTrans columns by
        /// selecting top 0 rows. Their positions decide the names master, detail and
        /// serialNoTransSubDetail. Columns that carry portable values in the XML are added, and
        /// excluded key columns are removed.
        /// </summary>
        void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM PI", false, new object[0]));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM PIDtl", false, new object[0]));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM SerialNoTrans", false, new object[0]));

            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";

            // Columns added for values that the XML carries in place of database keys: the payment
            // number, the package code, the source line GUID and the source document numbers.
            myParseDs.Tables["master"].Columns.Add("APPaymentDocNo");
            myParseDs.Tables["detail"].Columns.Add("PackageCode");
            myParseDs.Tables["detail"].Columns.Add("FromDocDtlGUID");
            myParseDs.Tables["detail"].Columns.Add("FullTransferFromDocNoList");

            myParseDs.Tables[2].TableName = "serialNoTransSubDetail";

            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");
            XmlDocumentParser.RemoveExcludeColumn(mySerialNoTransSubDetailExcludeColumn, myParseDs.Tables["serialNoTransSubDetail"], "");

            // packageDetail is a copy of detail taken after the exclude columns are removed and
            // before foreignKey0 is added. Only the detail table therefore has foreignKey0.
            DataTable dtblDetail = myParseDs.Tables["detail"].Copy();
            dtblDetail.TableName = "packageDetail";
            myParseDs.Tables.Add(dtblDetail);
            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
        }

        /// <summary>
        /// Loads the invoices whose DocKeys are given, along with their lines and serial-number
        /// rows. The keys are joined into one comma string and passed through List(?) in each
        /// query. It adds portable values alongside the keys and turns transfer lists from source
        /// DocKeys into GUIDs, with matching document numbers.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet returnDs = new DataSet();
            string keyTxt = "";
            keyTxt = CYDETOR.Misc.StringHelper.IListToCommaString(keys);

            // The payment document's number is joined in as APPaymentDocNo; ReferPaymentDocKey
            // itself is excluded from the XML.
            string masterSQL = "SELECT i.*, p.DocNo AS APPaymentDocNo "
                                + "FROM PI i "
                                + "LEFT OUTER JOIN APPayment p ON p.DocKey = i.ReferPaymentDocKey WHERE i.DocKey IN (SELECT * FROM List(?))";
            // Each line gets its package code and the GUID of its source line, taken from RQDtl,
            // PODtl or GRDtl according to FromDocType. For any other type, FromDocDtlGUID is NULL.
            string detailSQL = "SELECT d.*, p.PackageCode, FromDocDtlGUID = CASE WHEN d.FromDocType = 'RQ' THEN (SELECT q.GUID FROM RQDTL q WHERE q.DtlKey=d.FromDocDtlKey) WHEN d.FromDocType = 'PO' THEN (SELECT s.GUID FROM PODTL s WHERE s.DtlKey=d.FromDocDtlKey) WHEN d.FromDocType = 'GR' THEN (SELECT do.GUID FROM GRDTL do WHERE do.DtlKey=d.FromDocDtlKey) END "
                                + "FROM PIDtl d LEFT OUTER JOIN Package p ON p.DocKey=d.PackageDocKey WHERE d.DocKey IN (SELECT * FROM List(?))";
            string serialNoTransSubDetailSQL = "SELECT * FROM SerialNoTrans WHERE DocKey IN(SELECT * FROM List(?))";

            DataTable masterDtbl = myDBSetting.GetDataTable(masterSQL, false, keyTxt);
            DataTable detailDtbl = myDBSetting.GetDataTable(detailSQL, false, keyTxt);
            DataTable serialNoTransSubDetailDtbl = myDBSetting.GetDataTable(serialNoTransSubDetailSQL, false, keyTxt);

            masterDtbl.TableName = "master";
            detailDtbl.TableName = "detail";
            serialNoTransSubDetailDtbl.TableName = "serialNoTransSubDetail";

            // Filled below with the source document numbers, at the same positions as the entries
            // in FullTransferFromDocList.
            detailDtbl.Columns.Add("FullTransferFromDocNoList");

            #region From doc
            // GetFromDocTableInfo is called with DocKey here because the stored lists hold local
            // keys. SaveData reverses this using GUID.
            DataRow[] formDocRQDtlRows = detailDtbl.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'RQ%'");
            DataTable dtblFormDocRQ = new DataTable();
            if (formDocRQDtlRows.Length != 0)
                dtblFormDocRQ = XmlDocConverterHelper.GetFromDocTableInfo("RQ", formDocRQDtlRows, "DocKey", myDBSetting);

            foreach (DataRow formDocRQDtlRow in formDocRQDtlRows)
            {
                List<string> transferedDocNoList = new List<string>();
                string[] docKey = formDocRQDtlRow["FullTransferFromDocList"].ToString().Split(new char[] { ',' });
                for (int i = 0; i < docKey.Length; i++)
                {
                    // A key whose source document no longer exists is left as its local key, and
                    // its document number is blank in the number list, so positions in the two
                    // lists still match.
                    DataRow formDocRow = dtblFormDocRQ.Rows.Find(docKey[i].Replace("RQ", ""));
                    if (formDocRow != null)
                    {
                        // The local key inside the entry is replaced by the GUID. Worked case:
                        // "RQ15" becomes RQ followed by source 15's GUID, and source 15's DocNo is
                        // added to the number list.
                        docKey[i] = docKey[i].Replace(formDocRow["DocKey"].ToString(), formDocRow["GUID"].ToString());
                        transferedDocNoList.Add(formDocRow["DocNo"].ToString());
                    }
                    else
                        transferedDocNoList.Add("");
                }
                formDocRQDtlRow["FullTransferFromDocList"] = CYDETOR.Misc.StringHelper.IListToCommaString(docKey);
                formDocRQDtlRow["FullTransferFromDocNoList"] = CYDETOR.Misc.StringHelper.IListToCommaString(transferedDocNoList.ToArray());
            }


            // The same conversion for lists that start with PO. An entry whose source is missing
            // keeps its key and gets a blank number.
            DataRow[] formDocPODtlRows = detailDtbl.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'PO%'");
            DataTable dtblFormDocPO = new DataTable();
            if (formDocPODtlRows.Length != 0)
                dtblFormDocPO = XmlDocConverterHelper.GetFromDocTableInfo("PO", formDocPODtlRows, "DocKey", myDBSetting);

            foreach (DataRow formDocPODtlRow in formDocPODtlRows)
            {
                List<string> transferedDocNoList = new List<string>();
                string[] docKey = formDocPODtlRow["FullTransferFromDocList"].ToString().Split(new char[] { ',' });
                for (int i = 0; i < docKey.Length; i++)
                {
                    // The PO prefix is removed to look up the source by DocKey.
                    DataRow formDocRow = dtblFormDocPO.Rows.Find(docKey[i].Replace("PO", ""));
                    if (formDocRow != null)
                    {
                        docKey[i] = docKey[i].Replace(formDocRow["DocKey"].ToString(), formDocRow["GUID"].ToString());
                        transferedDocNoList.Add(formDocRow["DocNo"].ToString());
                    }
                    else
                        transferedDocNoList.Add("");
                }

                formDocPODtlRow["FullTransferFromDocList"] = CYDETOR.Misc.StringHelper.IListToCommaString(docKey);
                formDocPODtlRow["FullTransferFromDocNoList"] = CYDETOR.Misc.StringHelper.IListToCommaString(transferedDocNoList.ToArray());
            }

            // The same conversion for lists that start with GR.
            DataRow[] formDocGRDtlRows = detailDtbl.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'GR%'");
            DataTable dtblFormDocGR = new DataTable();
            if (formDocGRDtlRows.Length != 0)
                dtblFormDocGR = XmlDocConverterHelper.GetFromDocTableInfo("GR", formDocGRDtlRows, "DocKey", myDBSetting);

            foreach (DataRow formDocGRDtlRow in formDocGRDtlRows)
            {
                List<string> transferedDocNoList = new List<string>();
                string[] docKey = formDocGRDtlRow["FullTransferFromDocList"].ToString().Split(new char[] { ',' });
                for (int i = 0; i < docKey.Length; i++)
                {
                    // The GR prefix is removed to look up the source by DocKey.
                    DataRow formDocRow = dtblFormDocGR.Rows.Find(docKey[i].Replace("GR", ""));
                    if (formDocRow != null)
                    {
                        docKey[i] = docKey[i].Replace(formDocRow["DocKey"].ToString(), formDocRow["GUID"].ToString());
                        transferedDocNoList.Add(formDocRow["DocNo"].ToString());
                    }
                    else
                        transferedDocNoList.Add("");
                }
                formDocGRDtlRow["FullTransferFromDocList"] = CYDETOR.Misc.StringHelper.IListToCommaString(docKey);
                formDocGRDtlRow["FullTransferFromDocNoList"] = CYDETOR.Misc.StringHelper.IListToCommaString(transferedDocNoList.ToArray());
            }
            #endregion

            // Each table is added only when the query returned one, so callers check for the table
            // names before using them.
            if (masterDtbl != null)
                returnDs.Tables.Add(masterDtbl);
            if (detailDtbl != null)
                returnDs.Tables.Add(detailDtbl);
            if (serialNoTransSubDetailDtbl != null)
                returnDs.Tables.Add(serialNoTransSubDetailDtbl);

            return returnDs;
        }

        /// <summary>
        /// Applies the fields that cannot be copied directly to one saved line or component. It
        /// resolves the source line GUID to a local DtlKey in RQDtl, PODtl or GRDtl and sets
        /// FromDocDtlKey and FromDocType. It then attaches the serial-number rows. It returns "" on
        /// success or the not-found message for a source line; the caller logs the message, and the
        /// row is kept.
        /// </summary>
        private string AssginSpecialFields(DataRow saveRow, DataRow sourceRow, CYDETOR.Data.DBSetting dbSetting, DataSet ds, long docKey
            , ProgressSaveTableUpdateDelegate saveProgress, DataTable dtblSerialNo, string docNo)
        {
            string message = "";

            #region From Doc
            // The source link is resolved only when both a GUID and a type are present. A type
            // other than RQ, PO or GR is left alone here.
            if (sourceRow["FromDocDtlGUID"] != DBNull.Value && sourceRow["FromDocType"] != DBNull.Value)
            {
                object fromDocDtlKey;
                if (sourceRow["FromDocType"].ToString() == "RQ")
                {
                    fromDocDtlKey = dbSetting.ExecuteScalar("SELECT DtlKey FROM RQDtl WHERE GUID=?"
                        , sourceRow["FromDocDtlGUID"].ToString());
                    // A missing GUID leaves FromDocDtlKey as it was and produces the not-found
                    // message naming the invoice, the item and the source number.
                    if (fromDocDtlKey != null)
                    {
                        saveRow["FromDocDtlKey"] = CYDETOR.Data.Convert.ToInt64(fromDocDtlKey);
                        saveRow["FromDocType"] = sourceRow["FromDocType"].ToString();
                    }
                    else
                        message = CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfPI_RequestQuotationNotFound
                            , docNo, saveRow["ItemCode"].ToString(), sourceRow["FromDocNo"].ToString());
                }
                else if (sourceRow["FromDocType"].ToString() == "PO")
                {
                    fromDocDtlKey = dbSetting.ExecuteScalar("SELECT DtlKey FROM PODtl WHERE GUID=?"
                        , sourceRow["FromDocDtlGUID"].ToString());
                    if (fromDocDtlKey != null)
                    {
                        saveRow["FromDocDtlKey"] = CYDETOR.Data.Convert.ToInt64(fromDocDtlKey);
                        saveRow["FromDocType"] = sourceRow["FromDocType"].ToString();
                    }
                    else
                        message = CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfPI_PONotFound
                            , docNo, saveRow["ItemCode"].ToString(), sourceRow["FromDocNo"].ToString());
                }
                else if (sourceRow["FromDocType"].ToString() == "GR")
                {
                    fromDocDtlKey = dbSetting.ExecuteScalar("SELECT DtlKey FROM GRDtl WHERE GUID=?"
                        , sourceRow["FromDocDtlGUID"].ToString());
                    if (fromDocDtlKey != null)
                    {
                        saveRow["FromDocDtlKey"] = CYDETOR.Data.Convert.ToInt64(fromDocDtlKey);
                        saveRow["FromDocType"] = sourceRow["FromDocType"].ToString();
                    }
                    else
                        message = CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfPI_GoodsReceivedNoteNotFound
                            , docNo, saveRow["ItemCode"].ToString(), sourceRow["FromDocNo"].ToString());
                }
            }
            // A transfer option above zero keeps the XML's FromDocType even when no line link was
            // found. A zero option with no line link clears the type. Worked case: option 0 and a
            // GUID that is not found gives a null FromDocType.
            if ((short)CYDETOR.Data.Convert.ToDBInt16(sourceRow["FullTransferOption"]) > 0
                && sourceRow["FromDocType"] != DBNull.Value)
            {
                saveRow["FromDocType"] = sourceRow["FromDocType"].ToString();
            }
            else if ((short)CYDETOR.Data.Convert.ToDBInt16(sourceRow["FullTransferOption"]) <= 0
                && saveRow["FromDocDtlKey"] == DBNull.Value)
            {
                saveRow["FromDocType"] = DBNull.Value;
            }
            #endregion
            if (ds.Tables.Contains("serialNoTransSubDetail"))
            {
                // The progress text is a fixed English format with the type and document number.
                string progressMessage = string.Format("Import {0}: {1}", DOCUMENTTYPE, docNo);
                // Serial rows are selected by the DtlKey the line had in the XML. New lines are
                // matched this way even though the saved row's own DtlKey is used when the rows
                // are added.
                DataRow[] serialNoTransSubDetailRows = ds.Tables["serialNoTransSubDetail"].Select("DtlKey=" + sourceRow["DtlKey"].ToString());
                // The serial rows are added to the invoice's serial table with the invoice key,
                // the line key, the item code and the source line key.
                if (serialNoTransSubDetailRows.Length != 0)
                    XmlDocConverterHelper.AddSerialNoTrans(serialNoTransSubDetailRows, dtblSerialNo, docKey
                        , CYDETOR.Data.Convert.ToInt64(saveRow["DtlKey"])
                        , saveRow["ItemCode"].ToString(), saveRow["FromDocDtlKey"], saveProgress, progressMessage, dbSetting);
            }
            return message;
        }
    }
}
