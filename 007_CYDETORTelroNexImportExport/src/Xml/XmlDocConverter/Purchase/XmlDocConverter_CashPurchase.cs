/*
 * Moves cash purchase documents between the database and XML in both directions. WriteXML reads
 * CP, CPDtl and SerialNoTrans rows for the given keys through LoadData and writes one element per
 * document, with nested detail, package detail and serial number elements, while gathering the
 * codes those rows refer to into masterXmlDocInput. ParseXML may be called once per XML fragment
 * and appends what it reads into the shared myParseDs, whose tables CreateParseTables builds from
 * the database schema on first use. SaveData takes a parsed DataSet, turns source-document links
 * from GUIDs back into keys, and adds, edits, cancels or deletes each document through
 * CashPurchaseCommand, merging lines by GUID. myDBSetting is assigned only by WriteXML and
 * ParseXML, yet LoadData, CreateParseTables and parts of SaveData read it, so one of those two
 * calls must come before SaveData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Xml;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Application;
using CYDETOR.Localization;

using Convert = CYDETOR.Data.Convert;
using AppAuthentication = CYDETOR.TelroNex.Authentication;
using AppImportData = CYDETOR.TelroNex.ImportExport.ImportData;
using AppInvoicing = CYDETOR.TelroNex.Invoicing;
using AppInvoicingPurchase = CYDETOR.TelroNex.Invoicing.Purchase;
using AppStock = CYDETOR.TelroNex.Stock;
using AppStockItemPackage = CYDETOR.TelroNex.Stock.ItemPackage;
using System.Threading;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Purchase
{
    /// <summary>
    /// One instance holds the parse tables and the new-document counter between ParseXML calls, so
    /// the rows from every parsed fragment collect in the same DataSet for as long as the instance
    /// lives.
    /// </summary>
    public class XmlDocConverter_CashPurchase : IXmlDocumentConverter
    {
        #region Members
        /// <summary>
        /// Target of ParseXML. Once CreateParseTables has run it holds the tables master, detail,
        /// packageDetail and serialNoTransSubDetail; before that it is empty. DS returns it, and
        /// nothing here clears it, so rows from successive ParseXML calls accumulate.
        /// </summary>
        private DataSet myParseDs;
        /// <summary>
        /// Connection last passed to WriteXML or ParseXML. LoadData, CreateParseTables and
        /// SaveData's link lookups, user lookup and source-document updates read this field rather
        /// than a parameter.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Running count handed to ResetNewDocNo and replaced by its return value on every ParseXML
        /// call. It goes back to zero only when the master parse table holds no rows.
        /// </summary>
        private int myNewDocCount;
        #endregion

        #region IXmlDocumentConverter
        /// <summary>
        /// Used as the element name of each exported document and as the table name ParseXML
        /// matches after ReadXml builds tables from element names. It also appears in progress and
        /// error messages.
        /// </summary>
        public const string DOCUMENTTYPE = "CashPurchase";
        /// <summary>
        /// The DocNo column. It is written as the element's first attribute and kept out of the
        /// ordinary master columns. It is the fallback match key when a row has no GUID, and the
        /// key used to find a detail row's master through foreignKey0.
        /// </summary>
        public const string FIRSTATTRIBUTE = "DocNo";

        #region Properties
        public string DocumentType
        {
            get { return DOCUMENTTYPE; }
        }

        /// <summary>
        /// Exposes the parse DataSet, which has no tables until the first ParseXML call.
        /// </summary>
        public DataSet DS
        {
            get { return myParseDs; }
        }

        /// <summary>
        /// Column names present on the master element of parsed XML. ParseXML fills it, and
        /// SaveData passes it to UpdateRow for each master row.
        /// </summary>
        public List<string> MasterXMLProvidedColumnList
        {
            get { return myMasterXMLProvidedColumns; }
        }
        #endregion

        #region Member Variables
        /// <summary>
        /// Exclude lists name the columns that WriteXML leaves out and that CreateParseTables
        /// removes from the parse tables. Boolean lists name the columns handed to the writer and
        /// to UpdateRow as boolean columns.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        private List<string> myMasterXMLProvidedColumns = new List<string>();

        private List<string> myDetailExcludeColumn = new List<string>();
        private List<string> myDetailBooleanColumn = new List<string>();
        /// <summary>
        /// The only custom converter: DtlType goes through DtlTypeToXML when written and through
        /// DtlTypeFromXML when read back.
        /// </summary>
        private List<XmlCustomDataTypeColumnConverter> myDetailCustomColumnConverter = new List<XmlCustomDataTypeColumnConverter>();

        /// <summary>
        /// The same pair of lists for serial number rows; no custom converters apply to these rows.
        /// </summary>
        private List<string> mySerialNoTransSubDetailExcludeColumn = new List<string>();
        private List<string> mySerialNoTransSubDetailBooleanColumn = new List<string>();
        #endregion

        #region Constructor
        public XmlDocConverter_CashPurchase()
        {
            // DocNo is excluded here because WriteStartElement receives it separately as
            // FIRSTATTRIBUTE.
            myMasterExcludeColumn.AddRange(new string[] { "DocKey", FIRSTATTRIBUTE, "ReferDocKey", "ReferPaymentDocKey", "ToDocType", "ToDocKey", "CSGNDocKey", "ToDtlKey"});
            myMasterBooleanColumn.AddRange(new string[] { "PostToStock", "PostToGL", "Transferable", "Cancelled", "CanSync", "InclusiveTax", "IsRoundAdj" });

            // DocKey and PackageDocKey are left out, but DtlKey and ParentDtlKey are not. Keeping
            // those two is what lets WriteXML and SaveData pair package components with their
            // parent line.
            myDetailExcludeColumn.AddRange(new string[] { "FOCDtlKey", "DocKey", "FromDocDtlKey", "PackageDocKey" });
            myDetailBooleanColumn.AddRange(new string[] { "MainItem", "Transferable", "PrintOut", "AddToSubTotal", "ForConsignment"});

            myDetailCustomColumnConverter.AddRange(new XmlCustomDataTypeColumnConverter[] {
                new XmlCustomDataTypeColumnConverter("DtlType", XmlDocConverterHelper.DtlTypeToXML, XmlDocConverterHelper.DtlTypeFromXML ) });


            // Serial number rows lose TransKey, DocKey and DocType. Their DtlKey remains and is
            // what ties them to a line on both export and import.
            mySerialNoTransSubDetailExcludeColumn.AddRange(new string[] { "TransKey", "DocKey", "DocType" });
            mySerialNoTransSubDetailBooleanColumn.AddRange(new string[] { "Cancelled" });

            // Tables are not created here because myDBSetting is not known yet; ParseXML builds
            // them on its first call.
            myParseDs = new DataSet();
            myNewDocCount = 0;
        }
        #endregion

        #region WriteXML

        /// <summary>
        /// Writes one DOCUMENTTYPE element per master row that LoadData returns for keys, then
        /// hands each category's distinct referenced codes to masterXmlDocInput. The given
        /// xmlAction applies to every document except cancelled ones, which are written with
        /// XmlAction.Cancel.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {

            // Stored before LoadData runs, because LoadData reads the field rather than the
            // parameter.
            myDBSetting = dbSetting;

            // The loop overwrites xmlAction for cancelled documents, so the original is kept here
            // and restored at the top of each pass. Without that reset, one cancelled document
            // would mark every later one as Cancel.
            XmlAction originalXmlAction = xmlAction;
            DataSet ds = LoadData(keys);

            // Without a master table nothing is written and masterXmlDocInput is left untouched.
            if (!ds.Tables.Contains("master"))
                return;

            DataTable tblMaster = ds.Tables["master"];
            // The detail and serial tables may be missing, in which case the indexer gives null;
            // later blocks check for null before using them.
            DataTable tblDetail = ds.Tables["detail"];
            DataTable tblSerialNo = ds.Tables["serialNoTransSubDetail"];


            // Each list collects the distinct values for one kind of referenced record, using
            // Contains to skip duplicates. A DBNull column converts to an empty string, which is
            // added once like any other value. Only the package list skips empty values, and it
            // holds PackageDocKey values rather than codes.
            List<string> creditorCodeList = new List<string>();
            List<string> displayTermList = new List<string>();
            List<string> purchaseAgentList = new List<string>();
            List<string> taxTypeList = new List<string>();
            List<string> currencyCodeList = new List<string>();
            List<string> userList = new List<string>();
            List<string> shipViaList = new List<string>();
            List<string> itemCodeList = new List<string>();
            List<string> locationCodeList = new List<string>();
            List<string> projNoList = new List<string>();
            List<string> deptNoList = new List<string>();
            List<string> fontList = new List<string>();
            List<string> packageCodeList = new List<string>();
            List<string> glAccNoList = new List<string>();


            foreach (DataRow rowMaster in tblMaster.Rows)
            {
                xmlAction = originalXmlAction;

                //Add Key To List
                if (!userList.Contains(rowMaster["LastModifiedUserID"].ToString()))
                    userList.Add(rowMaster["LastModifiedUserID"].ToString());

                if (!userList.Contains(rowMaster["CreatedUserID"].ToString()))
                    userList.Add(rowMaster["CreatedUserID"].ToString());

                if (!creditorCodeList.Contains(rowMaster["CreditorCode"].ToString()))
                    creditorCodeList.Add(rowMaster["CreditorCode"].ToString());

                if (!locationCodeList.Contains(rowMaster["PurchaseLocation"].ToString()))
                    locationCodeList.Add(rowMaster["PurchaseLocation"].ToString());

                if (!displayTermList.Contains(rowMaster["DisplayTerm"].ToString()))
                    displayTermList.Add(rowMaster["DisplayTerm"].ToString());

                if (!purchaseAgentList.Contains(rowMaster["PurchaseAgent"].ToString()))
                    purchaseAgentList.Add(rowMaster["PurchaseAgent"].ToString());

                // The three footer tax types and every written line's TaxType all go into the same
                // taxTypeList.
                if (!taxTypeList.Contains(rowMaster["Footer1TaxType"].ToString()))
                    taxTypeList.Add(rowMaster["Footer1TaxType"].ToString());

                if (!taxTypeList.Contains(rowMaster["Footer2TaxType"].ToString()))
                    taxTypeList.Add(rowMaster["Footer2TaxType"].ToString());

                if (!taxTypeList.Contains(rowMaster["Footer3TaxType"].ToString()))
                    taxTypeList.Add(rowMaster["Footer3TaxType"].ToString());

                if (!currencyCodeList.Contains(rowMaster["CurrencyCode"].ToString()))
                    currencyCodeList.Add(rowMaster["CurrencyCode"].ToString());

                if (!shipViaList.Contains(rowMaster["ShipVia"].ToString()))
                    shipViaList.Add(rowMaster["ShipVia"].ToString());



                // Only this document's element is marked Cancel; the next pass restores
                // originalXmlAction.
                if (Convert.TextToBoolean(rowMaster["Cancelled"]))
                    xmlAction = XmlAction.Cancel;


                //Write to XML
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, rowMaster, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>() );

                // The master element opened just above stays open until the end of this pass, so
                // detail elements nest inside it.
                if (tblDetail != null)
                {
                    // Lines are chosen by the master's DocKey and ordered by seq, so the XML
                    // follows line order.
                    foreach (DataRow rowDtl in tblDetail.Select("DocKey=" + rowMaster["DocKey"].ToString(), "seq"))
                    {
                        if (rowDtl["ItemCode"].ToString().Trim().Length == 0 || rowDtl["ParentDtlKey"].ToString().Trim().Length == 0)
                        {
                            // A line counts as a package line when PackageDocKey is set; its
                            // components follow it as PackageDetail elements.
                            bool isPackageDtl = rowDtl["PackageDocKey"].ToString().Trim().Length != 0;

                            //add key to list
                            if (!itemCodeList.Contains(rowDtl["ItemCode"].ToString()))
                                itemCodeList.Add(rowDtl["ItemCode"].ToString());

                            if (!locationCodeList.Contains(rowDtl["Location"].ToString()))
                                locationCodeList.Add(rowDtl["Location"].ToString());

                            if (!deptNoList.Contains(rowDtl["DeptNo"].ToString()))
                                deptNoList.Add(rowDtl["DeptNo"].ToString());

                            // projNo and fontStyle differ in case from the other column names;
                            // DataRow lookup by name falls back to a case-insensitive match when
                            // there is no exact one.
                            if (!projNoList.Contains(rowDtl["projNo"].ToString()))
                                projNoList.Add(rowDtl["projNo"].ToString());

                            if (!taxTypeList.Contains(rowDtl["TaxType"].ToString()))
                                taxTypeList.Add(rowDtl["TaxType"].ToString());

                            if (!fontList.Contains(rowDtl["fontStyle"].ToString()))
                                fontList.Add(rowDtl["fontStyle"].ToString());

                            if (!glAccNoList.Contains(rowDtl["AccNo"].ToString()))
                                glAccNoList.Add(rowDtl["AccNo"].ToString());

                            //Package Code
                            if (rowDtl["PackageDocKey"].ToString().Trim().Length != 0)
                                if (!packageCodeList.Contains(rowDtl["PackageDocKey"].ToString()))
                                    packageCodeList.Add(rowDtl["PackageDocKey"].ToString());

                            // The Detail element stays open until its WriteEndElement further
                            // down, so package details and serial numbers are nested inside it.
                            XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction, rowDtl, myDetailExcludeColumn, myDetailBooleanColumn, myDetailCustomColumnConverter);

                            // Package
                            if (isPackageDtl)
                            {
                                // Components are the rows whose ParentDtlKey equals this line's
                                // DtlKey, in Seq order; lines and components share the same detail
                                // table.
                                foreach (DataRow rowPackagedDetail in tblDetail.Select("ParentDtlKey=" + rowDtl["DtlKey"].ToString(), "Seq"))
                                {
                                    XmlDocumentWriter.WriteStartElement(xmlWriter, "PackageDetail", "", XmlAction.NoAction, rowPackagedDetail, myDetailExcludeColumn,
                                        myDetailBooleanColumn, myDetailCustomColumnConverter);

                                    // A component's serial numbers are nested inside that
                                    // component's PackageDetail element.
                                    if (tblSerialNo != null)
                                    {
                                        foreach (DataRow rowSubDetail in tblSerialNo.Select("DtlKey=" + rowPackagedDetail["DtlKey"].ToString()))
                                        {
                                            XmlDocumentWriter.WriteStartElement(xmlWriter, "SerialNoTransSubDetail", "", XmlAction.NoAction, rowSubDetail, mySerialNoTransSubDetailExcludeColumn,
                                                mySerialNoTransSubDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>() );
                                            XmlDocumentWriter.WriteEndElement(xmlWriter);
                                        }
                                    }

                                    XmlDocumentWriter.WriteEndElement(xmlWriter);
                                }
                            }

                            // non package
                            if (tblSerialNo != null)
                            {
                                // Serial numbers tied to the line's own DtlKey come after any
                                // package components and are still inside the Detail element.
                                foreach (DataRow rowSubDetail in tblSerialNo.Select("DtlKey=" + rowDtl["DtlKey"].ToString()))
                                {
                                    XmlDocumentWriter.WriteStartElement(xmlWriter, "SerialNoTransSubDetail", "", XmlAction.NoAction, rowSubDetail, mySerialNoTransSubDetailExcludeColumn,
                                        mySerialNoTransSubDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                                    XmlDocumentWriter.WriteEndElement(xmlWriter);
                                }
                            }

                            XmlDocumentWriter.WriteEndElement(xmlWriter);
                        }
                    }
                }

                // Closes the document element opened for this master row.
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }

            // Runs once, after every document has been written, so each category gets a single
            // list covering all exported documents.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(creditorCodeList, ref masterXmlDocInput, "Creditor");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(displayTermList, ref masterXmlDocInput, "DisplayTerm");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(purchaseAgentList, ref masterXmlDocInput, "PurchaseAgent");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(taxTypeList, ref masterXmlDocInput, "TaxType");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(currencyCodeList, ref masterXmlDocInput, "Currency");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(userList, ref masterXmlDocInput, "Users");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(shipViaList, ref masterXmlDocInput, "ShippingMethod");

            XmlDocumentWriter.AddToMasterXmlDocumentInput(itemCodeList, ref masterXmlDocInput, "Item");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(locationCodeList, ref masterXmlDocInput, "Location");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(projNoList, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(deptNoList, ref masterXmlDocInput, "Dept");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(fontList, ref masterXmlDocInput, "FontStyle");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(packageCodeList, ref masterXmlDocInput, "Package");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(glAccNoList, ref masterXmlDocInput, "GLMast");
        }
        #endregion

        #region ParseXML
        /// <summary>
        /// Reads one XML fragment and appends its rows to the parse tables; successive calls add up
        /// until the master table is emptied. Tables other than the four matched below are read but
        /// ignored.
        /// </summary>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            // Set first because CreateParseTables queries through this field.
            myDBSetting = dbSetting;

            if (myParseDs.Tables.Count == 0)
                CreateParseTables();

            //check whether is new process
            if (myParseDs.Tables["master"].Rows.Count == 0)
                myNewDocCount = 0;

            DataSet ds = new DataSet();
            // ReadXml makes one table per element name, so a fragment written by WriteXML yields
            // tables named CashPurchase, Detail, PackageDetail and SerialNoTransSubDetail.
            ds.ReadXml(reader);

            // Only for third-party XML: ResetKeyNSeq receives the number of detail and package
            // rows already held from earlier calls.
            if (xmlCreator == XmlCreator.ThirdParty)
                XmlDocConverterHelper.ResetKeyNSeq(ds, myParseDs.Tables["detail"].Rows.Count + myParseDs.Tables["packageDetail"].Rows.Count);

            List<string> docNoUndergoNoList;
            // ResetNewDocNo returns the updated counter and fills docNoUndergoNoList, which below
            // is passed to the parser for Detail rows only.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(ds, DOCUMENTTYPE, FIRSTATTRIBUTE, myNewDocCount, out docNoUndergoNoList);

            foreach (DataTable table in ds.Tables)
            {
                switch (table.TableName)
                {
                    case DOCUMENTTYPE:
                        // The master columns present in this fragment are recorded for SaveData's
                        // UpdateRow call.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, table);
                        if (myParseDs.Tables.Contains("master"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], table, new List<string>() );
                        break;

                    case "Detail":
                        if (myParseDs.Tables.Contains("detail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], table, docNoUndergoNoList);
                        break;
                    case "PackageDetail":
                        if (myParseDs.Tables.Contains("packageDetail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["packageDetail"], table, new List<string>() );
                        break;

                    case "SerialNoTransSubDetail":
                        if (myParseDs.Tables.Contains("serialNoTransSubDetail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["serialNoTransSubDetail"], table, new List<string>());
                        break;
                }
            }
        }
        #endregion

        #region SaveData
        /// <summary>
        /// Saves every master row of ds as a CP document. If ds has a detail table, a copy of it
        /// first has its RQ, PO and GR link lists turned from GUIDs into keys, with unusable
        /// entries logged and removed. Then each master is checked against its ImportAction and is
        /// either deleted, cancelled or uncancelled, or updated or added with its lines merged by
        /// GUID, saved, and linked back to its source documents. An AppException is logged for its
        /// document and the loop moves on; other exceptions are not caught here.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, AppImportData.ImportCriteria importCriteria)
        {
            List<string> excludeUpdateCol = new List<string>();
            List<string> excludeUpdateColDetail = new List<string>();

            // A null progress delegate means no progress calls. WriteErrorLog is invoked without a
            // null check.
            bool isShowProgress = saveProgress != null;

            string strErrorMessage = "";

            // Totals and local or tax-currency amounts are left out of the master copy, and so is
            // ImportAction, which only steers this method.
            excludeUpdateCol.AddRange(new string[] { "ImportAction", "Footer1LocalAmt", "Footer2LocalAmt", "Footer3LocalAmt", "Total", "NetTotal", "LocalNetTotal", "LocalTax", "TaxCurrencyTax",
                "LocalTaxableAmt", "TaxCurrencyTaxableAmt", "LocalExTax" });

            // Keys, transferred quantities and derived amounts are not copied to lines; package
            // component rows use this list minus SmallestQty.
            excludeUpdateColDetail.AddRange(new string[] { "DtlKey", "TransferedQty", "SmallestQty", "FOCTransferedQty", "SmallestUnitPrice", "FromDocType", "FromDocDtlKey",
                "PackageDocKey", "ParentDtlKey", "SubTotalExTax", "LocalTax", "TaxCurrencyTax", "LocalTaxableAmt", "TaxCurrencyTaxableAmt", "LocalSubTotal", "Guid", "foreignKey0", "Seq"
            });

            if (!ds.Tables.Contains("master"))
                return;

            DataTable tblMaster = ds.Tables["master"];
            DataTable tblDetail = null;

            if (ds.Tables.Contains("detail"))
            {
                // Links are rewritten in a copy, so the detail table in ds keeps its GUID form;
                // the save loop below reads lines from this copy.
                tblDetail = ds.Tables["detail"].Copy();

                // Each master row gets DocKeyFromDB, the key of the CP already in the database,
                // left null when none exists. The link checks below use it to accept a source
                // document that was already transferred to this same CP.
                DataTable tblMasterOriCopy = tblMaster.Copy();
                tblMasterOriCopy.Columns.Add("DocKeyFromDB", typeof (string));

                foreach (DataRow tblMasterOriCopyRow in tblMasterOriCopy.Rows)
                {
                    string colName;
                    // GUID wins when the column exists and is filled; otherwise DocNo is the match
                    // key.
                    if (tblMaster.Columns.Contains("GUID") && tblMasterOriCopyRow["GUID"].ToString().Length > 0)
                        colName = "GUID";
                    else
                        colName = FIRSTATTRIBUTE;
                    
                    object docKeyFromDB = dbSetting.ExecuteScalar(string.Format("SELECT DocKey FROM CP WHERE {0}=?", colName), tblMasterOriCopyRow[colName].ToString());

                    // Only a key above zero is stored; otherwise DocKeyFromDB stays null, which
                    // below counts as a new CP.
                    if (Convert.ToInt64(docKeyFromDB) > 0)
                        tblMasterOriCopyRow["DocKeyFromDB"] = docKeyFromDB.ToString();
                }

                // Keyed on DocNo so that a line's foreignKey0, which holds its master's DocNo,
                // finds the master row. Setting this key requires the DocNo values in the master
                // table to be unique.
                tblMasterOriCopy.PrimaryKey = new DataColumn[] { tblMasterOriCopy.Columns[FIRSTATTRIBUTE] };

                #region Asssign Request Quotation Link
                // Selects lines whose FullTransferFromDocList entries start with RQ followed by a
                // GUID. Source rows are fetched by GUID, and Find below looks each one up by the
                // entry with the RQ prefix removed.
                DataRow[] rowsDtlRQLink = tblDetail.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'RQ%'");
                DataTable tblFromDocRQ = new DataTable();
                if (rowsDtlRQLink.Length > 0)
                    tblFromDocRQ = XmlDocConverterHelper.GetFromDocTableInfo("RQ", rowsDtlRQLink, "GUID", myDBSetting);

                foreach (DataRow rowDtl in rowsDtlRQLink)
                {
                    string[] arrDocDtlGUID = rowDtl["FullTransferFromDocList"].ToString().Split(new char[] { ',' });
                    string[] arrDocNo = rowDtl["FullTransferFromDocNoList"].ToString().Split(new char[] { ',' });

                    int numberOfFullTransferFromDocList = 0;

                    for (int i = 0; i < arrDocDtlGUID.Length; i++)
                    {
                        // A missing row is logged with the request-quotation-cancelled message,
                        // and its entry is blanked.
                        DataRow rowRQ = tblFromDocRQ.Rows.Find(arrDocDtlGUID[i].Replace("RQ", ""));

                        if (rowRQ != null)
                        {
                            // True when DocKeyFromDB is null, meaning this import will add a new
                            // CP rather than edit one.
                            bool isToCreateNewCP = tblMasterOriCopy.Rows.Find(rowDtl["foreignKey0"])["DocKeyFromDB"] == DBNull.Value;

                            if (!Convert.ToBoolean(rowRQ["IsTransfer"])) //from doc is not transferred yet
                            {
                                arrDocDtlGUID[i] = arrDocDtlGUID[i].Replace(rowRQ["GUID"].ToString(), rowRQ["DocKey"].ToString());
                                numberOfFullTransferFromDocList += 1;
                            }
                            else if (!isToCreateNewCP && tblMasterOriCopy.Rows.Find(rowDtl["foreignKey0"])["DocKeyFromDB"].ToString() == rowRQ["ToDocKey"].ToString())
                            {
                                arrDocDtlGUID[i] = arrDocDtlGUID[i].Replace(rowRQ["GUID"].ToString(), rowRQ["DocKey"].ToString());
                                numberOfFullTransferFromDocList += 1;
                            }
                            else
                            {
                                // A rejected entry is logged with its document and, when the lists
                                // line up, the matching DocNo from FullTransferFromDocNoList; the
                                // entry is then blanked.
                                WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfCP_RequestQuotationTransfered, rowDtl["foreignKey0"].ToString(), (i < arrDocNo.Length ? arrDocNo[i] : "")));
                                arrDocDtlGUID[i] = "";
                            }
                        }
                        else
                        {
                            WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfCP_RequestQuotationCancelled, rowDtl["foreignKey0"].ToString(), (i < arrDocNo.Length ? arrDocNo[i] : "")));
                            arrDocDtlGUID[i] = "";
                        }
                    }

                    // Blanked entries leave empty slots, so one leading and one trailing comma are
                    // trimmed from the joined list, while empty slots in the middle stay. Example:
                    // RQ15 plus one rejected entry joins to RQ15 with a trailing comma, which is
                    // trimmed to RQ15, and the count is 1 of 2.
                    string newFullTransferFromDocList = StringHelper.IListToCommaString(arrDocDtlGUID).Trim();

                    if (newFullTransferFromDocList.EndsWith(","))
                        newFullTransferFromDocList = newFullTransferFromDocList.Substring(0, newFullTransferFromDocList.Length - 1);

                    if (newFullTransferFromDocList.StartsWith(","))
                        newFullTransferFromDocList = newFullTransferFromDocList.Substring(1, newFullTransferFromDocList.Length - 1);

                    // When no entry survived, every link column is cleared, FullTransferOption
                    // included, so the line is saved without a source.
                    if (newFullTransferFromDocList.Trim() == "")
                    {
                        rowDtl["FromDocType"] = DBNull.Value;
                        rowDtl["FromDocNo"] = DBNull.Value;
                        rowDtl["FromDocDtlGUID"] = DBNull.Value;
                        rowDtl["FullTransferOption"] = DBNull.Value;
                        rowDtl["FullTransferFromDocList"] = DBNull.Value;
                    }
                    else if (numberOfFullTransferFromDocList < arrDocDtlGUID.Length)
                    {
                        // When only some entries survived, the single-source fields are cleared
                        // while the shortened list and FullTransferOption remain. In the example
                        // above, RQ15 is kept and FromDocType, FromDocNo and FromDocDtlGUID are
                        // set to null.
                        rowDtl["FromDocType"] = DBNull.Value;
                        rowDtl["FromDocNo"] = DBNull.Value ;
                        rowDtl["FromDocDtlGUID"] = DBNull.Value;
                        rowDtl["FullTransferFromDocList"] = newFullTransferFromDocList;
                    }
                    else
                        rowDtl["FullTransferFromDocList"] = newFullTransferFromDocList;
                }
                #endregion

                #region Asssign Purchase Order Link
                // Same handling as the RQ block, for entries prefixed PO and with the purchase
                // order error messages.
                DataRow[] rowsDtlPOLink = tblDetail.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'PO%'");
                DataTable tblFromDocPO = new DataTable();
                if (rowsDtlPOLink.Length > 0)
                    tblFromDocPO = XmlDocConverterHelper.GetFromDocTableInfo("PO", rowsDtlPOLink, "GUID", myDBSetting);

                foreach (DataRow rowDtl in rowsDtlPOLink)
                {
                    string[] arrDocDtlGUID = rowDtl["FullTransferFromDocList"].ToString().Split(new char[] { ',' });
                    string[] arrDocNo = rowDtl["FullTransferFromDocNoList"].ToString().Split(new char[] { ',' });

                    int numberOfFullTransferFromDocList = 0;

                    for (int i = 0; i < arrDocDtlGUID.Length; i++)
                    {
                        DataRow rowPO = tblFromDocPO.Rows.Find(arrDocDtlGUID[i].Replace("PO", ""));

                        if (rowPO != null)
                        {
                            // Same new-versus-existing test as in the RQ block.
                            bool isToCreateNewCP = tblMasterOriCopy.Rows.Find(rowDtl["foreignKey0"])["DocKeyFromDB"] == DBNull.Value;

                            if (!Convert.ToBoolean(rowPO["IsTransfer"])) //from doc is not transferred yet
                            {
                                arrDocDtlGUID[i] = arrDocDtlGUID[i].Replace(rowPO["GUID"].ToString(), rowPO["DocKey"].ToString());
                                numberOfFullTransferFromDocList += 1;
                            }
                            else if (!isToCreateNewCP && tblMasterOriCopy.Rows.Find(rowDtl["foreignKey0"])["DocKeyFromDB"].ToString() == rowPO["ToDocKey"].ToString())
                            {
                                arrDocDtlGUID[i] = arrDocDtlGUID[i].Replace(rowPO["GUID"].ToString(), rowPO["DocKey"].ToString());
                                numberOfFullTransferFromDocList += 1;
                            }
                            else
                            {
                                WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfCP_POTransfered, rowDtl["foreignKey0"].ToString(), (i < arrDocNo.Length ? arrDocNo[i] : "")));
                                arrDocDtlGUID[i] = "";
                            }
                        }
                        else
                        {
                            WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfCP_POCancelled, rowDtl["foreignKey0"].ToString(), (i < arrDocNo.Length ? arrDocNo[i] : "")));
                            arrDocDtlGUID[i] = "";
                        }
                    }

                    string newFullTransferFromDocList = StringHelper.IListToCommaString(arrDocDtlGUID).Trim();

                    if (newFullTransferFromDocList.EndsWith(","))
                        newFullTransferFromDocList = newFullTransferFromDocList.Substring(0, newFullTransferFromDocList.Length - 1);

                    if (newFullTransferFromDocList.StartsWith(","))
                        newFullTransferFromDocList = newFullTransferFromDocList.Substring(1, newFullTransferFromDocList.Length - 1);

                    if (newFullTransferFromDocList.Trim() == "")
                    {
                        rowDtl["FromDocType"] = DBNull.Value;
                        rowDtl["FromDocNo"] = DBNull.Value;
                        rowDtl["FromDocDtlGUID"] = DBNull.Value;
                        rowDtl["FullTransferOption"] = DBNull.Value;
                        rowDtl["FullTransferFromDocList"] = DBNull.Value;
                    }
                    else if (numberOfFullTransferFromDocList < arrDocDtlGUID.Length)
                    {
                        rowDtl["FromDocType"] = DBNull.Value;
                        rowDtl["FromDocNo"] = DBNull.Value;
                        rowDtl["FromDocDtlGUID"] = DBNull.Value;
                        rowDtl["FullTransferFromDocList"] = newFullTransferFromDocList;
                    }
                    else
                        rowDtl["FullTransferFromDocList"] = newFullTransferFromDocList;
                }
                #endregion

                #region Asssign Goods Received Note Link
                // Same handling again, for entries prefixed GR and with the goods received note
                // messages.
                DataRow[] rowsDtlGRLink = tblDetail.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'GR%'");
                DataTable tblFromDocGR = new DataTable();
                if (rowsDtlGRLink.Length > 0)
                    tblFromDocGR = XmlDocConverterHelper.GetFromDocTableInfo("GR", rowsDtlGRLink, "GUID", myDBSetting);

                foreach (DataRow rowDtl in rowsDtlGRLink)
                {
                    string[] arrDocDtlGUID = rowDtl["FullTransferFromDocList"].ToString().Split(new char[] { ',' });
                    string[] arrDocNo = rowDtl["FullTransferFromDocNoList"].ToString().Split(new char[] { ',' });

                    int numberOfFullTransferFromDocList = 0;

                    for (int i = 0; i < arrDocDtlGUID.Length; i++)
                    {
                        DataRow rowGR = tblFromDocGR.Rows.Find(arrDocDtlGUID[i].Replace("GR", ""));

                        if (rowGR != null)
                        {
                            bool isToCreateNewCP = tblMasterOriCopy.Rows.Find(rowDtl["foreignKey0"])["DocKeyFromDB"] == DBNull.Value;

                            if (!Convert.ToBoolean(rowGR["IsTransfer"])) //from doc is not transferred yet
                            {
                                arrDocDtlGUID[i] = arrDocDtlGUID[i].Replace(rowGR["GUID"].ToString(), rowGR["DocKey"].ToString());
                                numberOfFullTransferFromDocList += 1;
                            }
                            else if (!isToCreateNewCP && tblMasterOriCopy.Rows.Find(rowDtl["foreignKey0"])["DocKeyFromDB"].ToString() == rowGR["ToDocKey"].ToString())
                            {
                                arrDocDtlGUID[i] = arrDocDtlGUID[i].Replace(rowGR["GUID"].ToString(), rowGR["DocKey"].ToString());
                                numberOfFullTransferFromDocList += 1;
                            }
                            else
                            {
                                WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfCP_GoodsReceivedNoteTransfered, rowDtl["foreignKey0"].ToString(), (i < arrDocNo.Length ? arrDocNo[i] : "")));
                                arrDocDtlGUID[i] = "";
                            }
                        }
                        else
                        {
                            WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfCP_GoodsReceivedNoteCancelled, rowDtl["foreignKey0"].ToString(), (i < arrDocNo.Length ? arrDocNo[i] : "")));
                            arrDocDtlGUID[i] = "";
                        }
                    }

                    string newFullTransferFromDocList = StringHelper.IListToCommaString(arrDocDtlGUID).Trim();

                    if (newFullTransferFromDocList.EndsWith(","))
                        newFullTransferFromDocList = newFullTransferFromDocList.Substring(0, newFullTransferFromDocList.Length - 1);

                    if (newFullTransferFromDocList.StartsWith(","))
                        newFullTransferFromDocList = newFullTransferFromDocList.Substring(1, newFullTransferFromDocList.Length - 1);

                    if (newFullTransferFromDocList.Trim() == "")
                    {
                        rowDtl["FromDocType"] = DBNull.Value;
                        rowDtl["FromDocNo"] = DBNull.Value;
                        rowDtl["FromDocDtlGUID"] = DBNull.Value;
                        rowDtl["FullTransferOption"] = DBNull.Value;
                        rowDtl["FullTransferFromDocList"] = DBNull.Value;
                    }
                    else if (numberOfFullTransferFromDocList < arrDocDtlGUID.Length)
                    {
                        rowDtl["FromDocType"] = DBNull.Value;
                        rowDtl["FromDocNo"] = DBNull.Value;
                        rowDtl["FromDocDtlGUID"] = DBNull.Value;
                        rowDtl["FullTransferFromDocList"] = newFullTransferFromDocList;
                    }
                    else
                        rowDtl["FullTransferFromDocList"] = newFullTransferFromDocList;
                }
                #endregion
            }

            // Both commands are created once and reused for every master row.
            AppInvoicingPurchase.CashPurchase.CashPurchaseCommand cmd = AppInvoicingPurchase.CashPurchase.CashPurchaseCommand.Create(dbSetting);

            AppStockItemPackage.ItemPackageMaintainanceCommand cmdPackage = AppStockItemPackage.ItemPackageMaintainanceCommand.Create(dbSetting);

            // Each document is handled on its own: when one is skipped or fails, the loop moves on
            // to the next master row.
            foreach (DataRow rowMaster in tblMaster.Rows)
            {
                strErrorMessage = "";

				try
				{
                    // Progress is reported per document and per line, with a status number as the
                    // second argument. The value 3 is passed on the validation-failure, delete and
                    // DoNotUpdateSameDoc paths.
                    if (isShowProgress)
                        saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, rowMaster[FIRSTATTRIBUTE].ToString()), 1);

                    string colName;

                    if (tblMaster.Columns.Contains("GUID") && rowMaster["GUID"].ToString().Length > 0)
                        colName = "GUID";
                    else
                        colName = FIRSTATTRIBUTE;

                    // Looked up again for each row, separately from DocKeyFromDB, because that
                    // copy exists only when ds has a detail table.
                    object docKeyFromDB = dbSetting.ExecuteScalar(string.Format("SELECT DocKey FROM CP WHERE {0}=?", colName), rowMaster[colName].ToString());

                    // Any non-empty scalar counts as an existing document (1); otherwise the value
                    // is 0.
                    int checkExist = 0;

                    if (docKeyFromDB != null)
                        if (docKeyFromDB.ToString().Length > 0)
                            checkExist = 1;                    

                    // A non-empty result stops this document. It is either a format string, filled
                    // with DocNo's column name, its value and the document type, or the Reference
                    // action name, which is skipped without a log entry.
                    strErrorMessage = XmlDocumentSaveData.ValidateImportAction(checkExist, rowMaster["ImportAction"].ToString());

                    if (strErrorMessage != "")
                    {
                        if (isShowProgress)
                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, rowMaster[FIRSTATTRIBUTE].ToString()), 3);

                        // A case-insensitive comparison with the Reference action name decides
                        // whether to log.
                        if (string.Compare(strErrorMessage, XmlAction.Reference.ToString(), true) != 0) //if not persists errorLog only - ref existed
                            WriteErrorLog(string.Format(strErrorMessage, FIRSTATTRIBUTE, rowMaster[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));

                        continue; //no futher action - input xml consists or original doc or non exist code
                    }

                    // The logged-in user is the default; a LastModifiedUserID in the import
                    // overrides it for Save.
                    string userID = AppAuthentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;

                    if (rowMaster["LastModifiedUserID"] != DBNull.Value)
                        userID = rowMaster["LastModifiedUserID"].ToString();

                    AppInvoicingPurchase.CashPurchase.CashPurchase doc;

                    if (Convert.ToInt32(checkExist) > 0)
                    {
                        // An existing document is loaded for editing, even when it is about to be
                        // deleted.
                        doc = cmd.Edit(Convert.ToInt64(docKeyFromDB));

                        if (string.Compare(rowMaster["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                           if (isShowProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, rowMaster[FIRSTATTRIBUTE].ToString()), 3);

                            cmd.Delete(doc.DocKey);
                            continue;
                        }
                        else
                        {
                            // With DoNotUpdateSameDoc set, an existing document only has its
                            // Cancelled flag changed, for Cancel or UnCancel, and is then saved.
                            // Any other action leaves it untouched, and its lines are never
                            // merged.
                            if (importCriteria.DoNotUpdateSameDoc)
                            {
                                if (isShowProgress)
                                    saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, rowMaster[FIRSTATTRIBUTE].ToString()), 3);

                                doc.DisableCheckInactiveItem();

                                if (string.Compare(rowMaster["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                                {
                                    doc.MasterRow["Cancelled"] = Convert.BooleanToText(true);
                                    // Saved with only the flag changed, under the import's user.
                                    doc.Save(userID);
                                }
                                else if (string.Compare(rowMaster["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                                {
                                    doc.MasterRow["Cancelled"] = Convert.BooleanToText(false);
                                    doc.Save(userID);
                                }

                                continue;
                            }

                            // Without DoNotUpdateSameDoc, the cancel state is set here and the
                            // full update below follows.
                            if (string.Compare(rowMaster["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                                doc.MasterRow["Cancelled"] = Convert.BooleanToText(true);
                            else if (string.Compare(rowMaster["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                                doc.MasterRow["Cancelled"] = Convert.BooleanToText(false);
                        }
                    }
                    else
                    {
                        // A document not yet in the database cannot be deleted, cancelled or
                        // uncancelled, so these actions are logged and skipped.
                        if (string.Compare(rowMaster["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0 ||
                            string.Compare(rowMaster["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0 ||
                            string.Compare(rowMaster["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                        {
                            WriteErrorLog(string.Format(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, rowMaster["ImportAction"].ToString(), DOCUMENTTYPE, rowMaster[FIRSTATTRIBUTE].ToString())));
                            continue;
                        }

                        // Any other action on a missing document adds a new one.
                        doc = cmd.AddNew();
                    }

                    // Handlers are attached to each new or edited document, so its credit limit
                    // and overdue limit events go to the helper's methods.
                    doc.ViolateCreditLimitEvent += XmlDocConverterHelper.AskPurchaseCreditLimitControlEvent;
                    doc.ViolateOverdueLimitEvent += XmlDocConverterHelper.AskPurchaseOverdueLimitControlEvent;

                    doc.IsAllowSuspendedAcc = true;

                    // Master fields are copied except for the totals and ImportAction; the columns
                    // found in the parsed XML are passed along.
                    XmlDocumentSaveData.UpdateRow(doc.MasterRow, rowMaster, excludeUpdateCol, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);

                    // Lines are merged by GUID. Every document row gets a Found flag, rows matched
                    // or added from the import set it, and rows still unset afterwards are
                    // deleted. Example: with lines A, B and C on file and A, C and D imported, A
                    // and C are updated, D is added and B is deleted.
                    DataTable detailTable = doc.DataTableDetail;
                    detailTable.Columns.Add(new DataColumn("Found", typeof(bool)));
                    detailTable.PrimaryKey = new DataColumn[] { detailTable.Columns["GUID"] };

					DataTable packageTable = doc.DataTablePackageDetail;
					packageTable.Columns.Add(new DataColumn("Found", typeof(bool)));
					packageTable.PrimaryKey = new DataColumn[] { packageTable.Columns["GUID"] };

                    ((AppInvoicingPurchase.PurchaseWithStockDocument)doc).DataTableSerialNo.Columns.Add(new DataColumn("Found", typeof(bool)));
                    ((AppInvoicingPurchase.PurchaseWithStockDocument)doc).DataTableSerialNo.PrimaryKey = new DataColumn[] { ((AppInvoicingPurchase.PurchaseWithStockDocument)doc).DataTableSerialNo.Columns["GUID"] };

                    // Lines are merged only when ds had a detail table; otherwise no row is
                    // flagged, and every existing line is deleted below.
                    if (tblDetail != null)
                    {
                        // Lines belong to this document when foreignKey0 equals doc.DocNo, which
                        // is read after the master fields were copied in; Seq keeps their order.
                        // ToSingleQuoteString is applied because the DocNo sits inside a quoted
                        // filter literal.
                        foreach (DataRow rowDetail in tblDetail.Select("foreignKey0='" + StringHelper.ToSingleQuoteString(doc.DocNo) + "'", "Seq"))
                        {
                            if (isShowProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, rowMaster[FIRSTATTRIBUTE].ToString()), 1);

                            // The imported GUID finds the existing line. On a miss, a new line is
                            // added with that GUID, or with a fresh GUID when the import has none.
                            DataRow docDetailRow = detailTable.Rows.Find(rowDetail["GUID"]);

							// Package lines are recognised here by PackageCode, which LoadData
							// joined in and the parse table carries, since PackageDocKey is
							// excluded from the XML.
							bool isPackageDtl = rowDetail["PackageCode"].ToString().Trim().Length != 0;

                            if (docDetailRow == null)
                            {
                                docDetailRow = doc.AddDetail().DetailRow;

                                if (rowDetail["Guid"] != null && rowDetail["Guid"] != DBNull.Value)
                                    docDetailRow["Guid"] = new Guid(rowDetail["Guid"].ToString());
                                else
                                    docDetailRow["Guid"] = Guid.NewGuid();

                            }

                            docDetailRow["Found"] = true;

                            // Line keys and derived amounts stay as the document set them.
                            XmlDocumentSaveData.UpdateRow(docDetailRow, rowDetail, excludeUpdateColDetail, myDetailBooleanColumn, myDetailCustomColumnConverter);

                            // Resolves the source-document link and serial numbers for the line. A
                            // non-empty return is an error text, which is logged while the import
                            // continues.
                            strErrorMessage = AssginSpecialFields(docDetailRow, rowDetail, dbSetting, ds, doc.DocKey, saveProgress, ((AppInvoicingPurchase.PurchaseWithStockDocument)doc).DataTableSerialNo, doc.DocNo);

                            if (strErrorMessage != "")
                                WriteErrorLog(strErrorMessage);

							if (isPackageDtl)
							{
								List<string> excludesColDetailPackage = new List<string> ();
								// Built for each package line, so that package components also
								// take SmallestQty from the import.
								excludeUpdateColDetail.ForEach(excludeColName => { if (excludeColName != "SmallestQty") excludesColDetailPackage.Add(excludeColName); });

								// A package code that cannot be viewed is logged. The line stays,
								// but none of its components are added.
								AppStockItemPackage.ItemPackageMaintainance package =  cmdPackage.View(rowDetail["PackageCode"].ToString());

								if (package == null)
								{
									WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailFindPackage, rowDetail["PackageCode"].ToString(), doc.DocNo));
								} 
								else
								{
									docDetailRow["PackageDocKey"] = package.DocKey;

									// The line's key within the document, used to attach
									// components. The components themselves are found in the parse
									// table by the imported DtlKey, which need not equal this key.
									long newDtlKey = Convert.ToInt64(docDetailRow["DtlKey"]);

									// Components are read from ds itself rather than from the
									// copy, since link rewriting above covered only the detail
									// table.
									foreach (DataRow rowPackageDetail in ds.Tables["packageDetail"].Select("ParentDtlKey=" + rowDetail["DtlKey"].ToString(), "Seq"))
									{
										if (isShowProgress)
											saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, rowMaster[FIRSTATTRIBUTE].ToString()), 1);

										// Components are matched by GUID in the same way as lines.
										DataRow packageDtlRow = packageTable.Rows.Find(rowPackageDetail["GUID"]);

										if (packageDtlRow == null)
										{
											packageDtlRow = doc.AddPackageDetail(newDtlKey).DataRow;

											if (rowPackageDetail["Guid"] != null && rowPackageDetail["Guid"] != DBNull.Value)
												packageDtlRow["Guid"] = new Guid(rowPackageDetail["Guid"].ToString());
											else
												packageDtlRow["Guid"] = Guid.NewGuid();
										}

										packageDtlRow["Found"] = true;

										
										XmlDocumentSaveData.UpdateRow(packageDtlRow, rowPackageDetail, excludesColDetailPackage, myDetailBooleanColumn, myDetailCustomColumnConverter);

										strErrorMessage = AssginSpecialFields(packageDtlRow, rowPackageDetail, dbSetting, ds, doc.DocKey, saveProgress, ((AppInvoicingPurchase.PurchaseWithStockDocument)doc).DataTableSerialNo, doc.DocNo);

										if (strErrorMessage != "")
											WriteErrorLog(strErrorMessage);
									}

								}


							}

                        }
                    }

                    // Rows the import did not mention are removed, and serial rows left without
                    // the flag go as well.
                    foreach (DataRow row in detailTable.Select("Found=false OR Found IS NULL"))
                    {
                        row.Delete();
                    }

					foreach (DataRow row in packageTable.Select("Found=false OR Found IS NULL"))
					{
						row.Delete();
					}

                    foreach (DataRow row in ((AppInvoicingPurchase.PurchaseWithStockDocument)doc).DataTableSerialNo.Select("Found=false OR Found IS NULL"))
                    {
                        row.Delete();
                    }

                    // The flag columns are removed again so that Save sees the document's tables
                    // with their own columns.
                    detailTable.Columns.Remove("Found");
					packageTable.Columns.Remove("Found");
                    ((AppInvoicingPurchase.PurchaseWithStockDocument)doc).DataTableSerialNo.Columns.Remove("Found");

                    // Totals are recalculated here only for documents that already existed.
                    if (Convert.ToInt32(checkExist) > 0)
                        doc.CalcNetTotal();

                    // A DocNo beginning with <<New is set to exactly <<New>> before saving.
                    if (doc.DocNo.ToString().StartsWith("<<New"))
                        doc.DocNo = "<<New>>";

                    // Inactive-item checking is turned off for this save.
                    doc.DisableCheckInactiveItem();
                    doc.Save(userID);

                    // After saving, the source documents of each linked line are updated, unless
                    // the import action was Cancel.
                    if (string.Compare(rowMaster["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) != 0)
                    {
                        foreach (DataRow rowDetail in doc.DataTableDetail.Rows)
                        {
                            if (rowDetail["FullTransferOption"] != DBNull.Value)
                            {
                                if (rowDetail["FullTransferFromDocList"].ToString().Trim() == "")
                                    continue;

                                string fromDocType = "";

                                // The source type is taken from the first of RQ, PO or GR found
                                // anywhere in the list, checked in that order; a list containing
                                // none of them passes an empty type.
                                if (rowDetail["FullTransferFromDocList"].ToString().Contains("RQ"))
                                    fromDocType = "RQ";
                                else if (rowDetail["FullTransferFromDocList"].ToString().Contains("PO"))
                                    fromDocType = "PO";
                                else if (rowDetail["FullTransferFromDocList"].ToString().Contains("GR"))
                                    fromDocType = "GR";


                                string docType = "CP";
                                long docKey = doc.DocKey;
                                object replacedDocDtlKey = DBNull.Value;

                                // For a FullTransferOption above 1, the saved line's DtlKey is
                                // passed as the replacing key; for 1 or less, DBNull is passed.
                                if (Convert.ToInt32(rowDetail["FullTransferOption"]) > 1)
                                    replacedDocDtlKey = Convert.ToInt64(rowDetail["DtlKey"]);

                                // The helper receives the saved line, the CP type, this document's
                                // key and the replacing key, for the source type found above.
                                XmlDocConverterHelper.UpdateFromDocTable(fromDocType, rowDetail, myDBSetting, docType, docKey, replacedDocDtlKey);
                            }
                        }
                    }

                    //created Created, Last Modified Update
                    List<object> arrObjUpdateSQLParameters; string updateSQL;
                    // Created and last-modified values from the import are written by a direct
                    // UPDATE after Save, matched on DocNo, so they override what Save stored. An
                    // empty SQL string means there is nothing to write.
                    XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(rowMaster, out arrObjUpdateSQLParameters, out updateSQL);

					if (updateSQL != "")
					{
						arrObjUpdateSQLParameters.Add(doc.DocNo.ToString());
						// DocNo is appended last because the WHERE parameter marker comes after
						// those in updateSQL.
						dbSetting.ExecuteNonQuery("Update CP SET " + updateSQL + " WHERE DocNo=?", arrObjUpdateSQLParameters.ToArray());
					}

                    // An optional pause between documents, in milliseconds as Thread.Sleep takes
                    // it.
                    if (importCriteria.SleepTime > 0)
                        System.Threading.Thread.Sleep(importCriteria.SleepTime);
                }
                catch (AppException ex)
				{
					// The stack trace is added to the log text only when ShowStackTrack is set.
					string stackTrack = "";

					if (importCriteria.ShowStackTrack)
						stackTrack = Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);

                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE, rowMaster[FIRSTATTRIBUTE].ToString(), ex.Message, stackTrack));
				}
			}
        }


        #endregion

        #region Support
        /// <summary>
        /// Builds the parse tables from the database schema: zero-row selects on CP, CPDtl and
        /// SerialNoTrans give empty tables with the real columns. The renames rely on the order in
        /// which tables are added, index 0 to 2. packageDetail is copied from detail after the
        /// exclusions and before foreignKey0 is added, so it has the same columns except
        /// foreignKey0.
        /// </summary>
        private void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM CP", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM CPDtl", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM SerialNoTrans", false));

            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";
            // These extra columns match what LoadData adds through its joins and link rewriting,
            // so exported XML maps onto these tables.
            myParseDs.Tables["master"].Columns.Add("APPaymentDocNo");
            myParseDs.Tables["detail"].Columns.Add("PackageCode");
            myParseDs.Tables["detail"].Columns.Add("FromDocDtlGUID");
            myParseDs.Tables["detail"].Columns.Add("FullTransferFromDocNoList");

            myParseDs.Tables[2].TableName = "serialNoTransSubDetail";

            // FIRSTATTRIBUTE is passed separately for the master table, whose exclusion list
            // contains DocNo.
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"]);
            XmlDocumentParser.RemoveExcludeColumn(mySerialNoTransSubDetailExcludeColumn, myParseDs.Tables["serialNoTransSubDetail"]);

            //Clone for package XML
            DataTable tableCopy = myParseDs.Tables["detail"].Copy();
            tableCopy.TableName = "packageDetail";
            myParseDs.Tables.Add(tableCopy);

            //Add foreignKey for saving to internal DB
			myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0")); 
        }

        /// <summary>
        /// Reads the CP documents whose DocKey is in keys into the master, detail and
        /// serialNoTransSubDetail tables. It then rewrites each line's RQ, PO and GR link lists
        /// from DocKeys to GUIDs and builds a parallel list of DocNos. The keys travel as one comma
        /// string to the SQL List function.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();

            string keyList = "";
            keyList = StringHelper.IListToCommaString(keys);

            // APPaymentDocNo is joined from the payment that ReferPaymentDocKey points to; the
            // left join keeps documents with no payment.
            string sqlMaster = "SELECT c.*, p.DocNo AS APPaymentDocNo FROM CP c LEFT OUTER JOIN APPayment p ON p.DocKey=c.ReferPaymentDocKey WHERE c.DocKey IN (SELECT * FROM List(?))";

            // PackageCode comes from the package joined by PackageDocKey. FromDocDtlGUID is the
            // GUID of the source line in RQDTL, PODTL or GRDTL, chosen by FromDocType; any other
            // type gives NULL.
            string sqlDetail =
            "SELECT d.*, p.PackageCode, FromDocDtlGUID = CASE " +
            "WHEN d.FromDocType = 'RQ' THEN (SELECT q.GUID FROM RQDTL q WHERE q.DtlKey=d.FromDocDtlKey) " +
            "WHEN d.FromDocType = 'PO' THEN (SELECT s.GUID FROM PODTL s WHERE s.DtlKey=d.FromDocDtlKey) " +
            "WHEN d.FromDocType = 'GR' THEN (SELECT do.GUID FROM GRDTL do WHERE do.DtlKey=d.FromDocDtlKey) END " +
            "FROM CPDtl d LEFT OUTER JOIN Package p ON p.DocKey=d.PackageDocKey " +
            "WHERE d.DocKey IN (SELECT * FROM List(?))";

            string sqlSerialNo = "SELECT * FROM SerialNoTrans WHERE DocKey IN(SELECT * FROM List(?))";

            DataTable tableMaster = myDBSetting.GetDataTable(sqlMaster , false, keyList);
            DataTable tableDetail = myDBSetting.GetDataTable(sqlDetail, false, keyList);
            DataTable tableSerialNo = myDBSetting.GetDataTable(sqlSerialNo, false, keyList);

            tableMaster.TableName = "master";
            tableDetail.TableName = "detail";
            tableSerialNo.TableName = "serialNoTransSubDetail";

            // Filled below in step with FullTransferFromDocList; lines without links keep it null.
            tableDetail.Columns.Add("FullTransferFromDocNoList");

            #region Add From Doc List
            //Request Quotation
            DataRow[] rowsFromDtlRQ = tableDetail.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'RQ%'");
            DataTable tblRQFromDoc = new DataTable();

            // Source rows are fetched by DocKey here, and only when at least one line links to a
            // request quotation.
            if (rowsFromDtlRQ.Length > 0)
                tblRQFromDoc = XmlDocConverterHelper.GetFromDocTableInfo("RQ", rowsFromDtlRQ, "DocKey", myDBSetting);

            foreach (DataRow rowDtl in rowsFromDtlRQ)
            {
                List<string> arrDocNo = new List<string>();

                string[] arrDocDtlGUID = rowDtl["FullTransferFromDocList"].ToString().Split(new char[] { ',' });

                for (int i = 0; i < arrDocDtlGUID.Length; i++)
                {
                    // Entries look like RQ followed by a DocKey, so removing the prefix gives the
                    // key Find needs. Example: RQ15 finds DocKey 15 and becomes RQ followed by
                    // that source's GUID.
                    DataRow rowRQ = tblRQFromDoc.Rows.Find(arrDocDtlGUID[i].Replace("RQ", ""));

                    if (rowRQ != null)
                    {
                        // This is the reverse of the swap in SaveData. An entry whose source is
                        // not found keeps its DocKey and adds a blank DocNo, so the two lists keep
                        // the same length.
                        arrDocDtlGUID[i] = arrDocDtlGUID[i].Replace(rowRQ["DocKey"].ToString(), rowRQ["GUID"].ToString());
                        arrDocNo.Add(rowRQ[FIRSTATTRIBUTE].ToString());
                    }
                    else
                        arrDocNo.Add("");
                }

                // Both lists are joined back with commas, and their entries stay in matching
                // positions.
                rowDtl["FullTransferFromDocList"] = StringHelper.IListToCommaString(arrDocDtlGUID);
                rowDtl["FullTransferFromDocNoList"] = StringHelper.IListToCommaString(arrDocNo.ToArray());
            }

            //Purchase Order
            DataRow[] rowsFromDtlPO = tableDetail.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'PO%'");
            DataTable tblPOFromDoc = new DataTable();

            // Same conversion for purchase order links.
            if (rowsFromDtlPO.Length > 0)
                tblPOFromDoc = XmlDocConverterHelper.GetFromDocTableInfo("PO", rowsFromDtlPO, "DocKey", myDBSetting);

            foreach (DataRow rowDtl in rowsFromDtlPO)
            {
                List<string> arrDocNo = new List<string>();

                string[] arrDocDtlGUID = rowDtl["FullTransferFromDocList"].ToString().Split(new char[] { ',' });

                for (int i = 0; i < arrDocDtlGUID.Length; i++)
                {
                    DataRow rowPO = tblPOFromDoc.Rows.Find(arrDocDtlGUID[i].Replace("PO", ""));

                    if (rowPO != null)
                    {
                        arrDocDtlGUID[i] = arrDocDtlGUID[i].Replace(rowPO["DocKey"].ToString(), rowPO["GUID"].ToString());
                        arrDocNo.Add(rowPO[FIRSTATTRIBUTE].ToString());
                    }
                    else
                        arrDocNo.Add("");
                }

                rowDtl["FullTransferFromDocList"] = StringHelper.IListToCommaString(arrDocDtlGUID);
                rowDtl["FullTransferFromDocNoList"] = StringHelper.IListToCommaString(arrDocNo.ToArray());
            }

            //Goods Received Note
            DataRow[] rowsFromDtlGR = tableDetail.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'GR%'");
            DataTable tblGRFromDoc = new DataTable();

            // Same conversion for goods received note links.
            if (rowsFromDtlGR.Length > 0)
                tblGRFromDoc = XmlDocConverterHelper.GetFromDocTableInfo("GR", rowsFromDtlGR, "DocKey", myDBSetting);

            foreach (DataRow rowDtl in rowsFromDtlGR)
            {
                List<string> arrDocNo = new List<string>();

                string[] arrDocDtlGUID = rowDtl["FullTransferFromDocList"].ToString().Split(new char[] { ',' });

                for (int i = 0; i < arrDocDtlGUID.Length; i++)
                {
                    DataRow rowGR = tblGRFromDoc.Rows.Find(arrDocDtlGUID[i].Replace("GR", ""));

                    if (rowGR != null)
                    {
                        arrDocDtlGUID[i] = arrDocDtlGUID[i].Replace(rowGR["DocKey"].ToString(), rowGR["GUID"].ToString());
                        arrDocNo.Add(rowGR[FIRSTATTRIBUTE].ToString());
                    }
                    else
                        arrDocNo.Add("");
                }

                rowDtl["FullTransferFromDocList"] = StringHelper.IListToCommaString(arrDocDtlGUID);
                rowDtl["FullTransferFromDocNoList"] = StringHelper.IListToCommaString(arrDocNo.ToArray());
            }
            #endregion

            //Assign DataTable
            if (tableMaster != null) ds.Tables.Add(tableMaster);
            if (tableDetail != null) ds.Tables.Add(tableDetail);
            if (tableSerialNo != null) ds.Tables.Add(tableSerialNo);

            // A table that came back null is simply absent; WriteXML returns early when master is
            // missing and checks detail and serial for null.
            return ds;
        }

        /// <summary>
        /// Fills a saved line or component row's source link and serial numbers from its imported
        /// row. The source line is found by GUID in RQDTL, PODTL or GRDTL, chosen by FromDocType.
        /// On a miss it returns a localized not-found message; otherwise it returns an empty
        /// string.
        /// </summary>
        private string AssginSpecialFields(DataRow saveRow, DataRow sourceRow, DBSetting dbSetting, DataSet ds, long docKey, ProgressSaveTableUpdateDelegate saveProgress,
            DataTable dtblSerialNo, string docNo)
        {
            string result = "";

            // Both the GUID and the type must be present; otherwise FromDocDtlKey, which UpdateRow
            // does not copy, is left as the document had it.
            if (sourceRow["FromDocDtlGUID"] != DBNull.Value && sourceRow["FromDocType"] != DBNull.Value)
            {
                object tblFromis;

                if (sourceRow["FromDocType"].ToString() == "RQ")
                {
					tblFromis = dbSetting.ExecuteScalar("SELECT DtlKey FROM RQDTL WHERE GUID=?", sourceRow["FromDocDtlGUID"].ToString() );

                    if (tblFromis != null)
                    {
                        saveRow["FromDocDtlKey"] = Convert.ToInt64(tblFromis);
                        saveRow["FromDocType"] = sourceRow["FromDocType"].ToString();
                    }
                    else
                        result = Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfCP_RequestQuotationNotFound, docNo, saveRow["ItemCode"].ToString(), sourceRow["FromDocNo"].ToString());
                }
                // Only one of the three branches can match, since FromDocType holds a single
                // value; any other type sets nothing.
                if (sourceRow["FromDocType"].ToString() == "PO")
                {
                    tblFromis = dbSetting.ExecuteScalar("SELECT DtlKey FROM PODTL WHERE GUID=?", sourceRow["FromDocDtlGUID"].ToString());

                    if (tblFromis != null)
                    {
                        saveRow["FromDocDtlKey"] = Convert.ToInt64(tblFromis);
                        saveRow["FromDocType"] = sourceRow["FromDocType"].ToString();
                    }
                    else
                        result = Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfCP_PONotFound, docNo, saveRow["ItemCode"].ToString(), sourceRow["FromDocNo"].ToString());
                }
                if (sourceRow["FromDocType"].ToString() == "GR")
                {
                    tblFromis = dbSetting.ExecuteScalar("SELECT DtlKey FROM GRDTL WHERE GUID=?", sourceRow["FromDocDtlGUID"].ToString());

                    if (tblFromis != null)
                    {
                        saveRow["FromDocDtlKey"] = Convert.ToInt64(tblFromis);
                        saveRow["FromDocType"] = sourceRow["FromDocType"].ToString();
                    }

                    else
                        result = Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfCP_GoodsReceivedNoteNotFound, docNo, saveRow["ItemCode"].ToString(), sourceRow["FromDocNo"].ToString());
                }
            }


            // FromDocType is kept for full transfers (FullTransferOption above 0) when a type is
            // given, and cleared when there is no full transfer and no resolved source line; in
            // any other case it keeps its current value.
            if (Convert.ToDBInt16(sourceRow["FullTransferOption"]) > 0 && sourceRow["FromDocType"] != DBNull.Value)
                saveRow["FromDocType"] = sourceRow["FromDocType"].ToString();
            else if (Convert.ToDBInt16(sourceRow["FullTransferOption"]) <= 0 && saveRow["FromDocDtlKey"] == DBNull.Value)
                saveRow["FromDocType"] = DBNull.Value;

            // Serial rows are found in ds, then passed on together with the saved row's DtlKey,
            // item code and FromDocDtlKey.
            if (ds.Tables.Contains("serialNoTransSubDetail"))
            {
                string masterRowInfo = Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, docNo);
                // The DtlKey used here is the one from the import, which the serial rows in ds
                // also carry.
                DataRow[] rowsSerialNoTrans = ds.Tables["serialNoTransSubDetail"].Select("DtlKey=" + sourceRow["DtlKey"].ToString() );

                if (rowsSerialNoTrans.Length > 0)
                    XmlDocConverterHelper.AddSerialNoTrans(rowsSerialNoTrans, dtblSerialNo, docKey, Convert.ToInt64(saveRow["DtlKey"]),
                        saveRow["ItemCode"].ToString(), saveRow["FromDocDtlKey"], saveProgress, masterRowInfo, dbSetting);
            }
            return result;
        }
        #endregion
        #endregion
    }
}
