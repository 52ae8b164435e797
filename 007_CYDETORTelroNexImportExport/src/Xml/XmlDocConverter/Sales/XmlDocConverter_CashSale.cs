/*
 * Converts cash sale documents between database rows and XML for import and export. WriteXML loads
 * master, detail and serial-number rows for the given DocKeys through LoadData, writes them as
 * nested elements, and collects the codes they reference into the master input list so related
 * master data can be exported alongside. ParseXML reads one XML fragment into the shared
 * myParseDs; it creates the empty tables from the database schema on first use, so a DBSetting
 * must be supplied, and it keeps adding rows across calls. SaveData takes such a data set, turns
 * FullTransferFromDocList links back into database keys, then adds, edits, cancels or deletes each
 * cash sale through the command object, matching detail, package and serial rows by GUID.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using CYDETOR.Data;
using System.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Invoicing.Sales.CashSale;
using CYDETOR.TelroNex.Stock.ItemPackage;
using CYDETOR.TelroNex.ImportExport.ImportData;
using CYDETOR.Localization;
using CYDETOR.Utils;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Sales
{
    /// <summary>
    /// Implements IXmlDocumentConverter for the "CashSale" document type. Parse state lives in
    /// myParseDs and myNewDocCount, so one instance that is reused accumulates rows from several
    /// XML fragments until its tables are emptied.
    /// </summary>
    public class XmlDocConverter_CashSale : IXmlDocumentConverter
    {
        /// <summary>
        /// Used as the element name of each master row in WriteXML, as the table name ReadXml
        /// produces and ParseXML matches, and in progress and error text.
        /// </summary>
        public const string DOCUMENTTYPE = "CashSale";
        /// <summary>
        /// The key column of a master row: written as the first attribute of each master element,
        /// used as the primary key of the master copy in SaveData, and used as the lookup column
        /// when a row has no GUID.
        /// </summary>
        public const string FIRSTATTRIBUTE = "DocNo";

        /// <summary>
        /// After CreateParseTables this holds the tables "master", "detail",
        /// "serialNoTransSubDetail" and "packageDetail". DS returns this same instance.
        /// </summary>
        private DataSet myParseDs;
        /// <summary>
        /// Set by WriteXML and ParseXML. LoadData and CreateParseTables read it, so either of those
        /// calls has to come first.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Running count handed to ResetNewDocNo and replaced by its return value. ParseXML resets
        /// it to zero whenever the master parse table has no rows.
        /// </summary>
        private int myNewDocCount = 0;
        /// <summary>
        /// Master columns that are not written to XML and are removed from the master parse table.
        /// FIRSTATTRIBUTE is in this list and is also passed separately as the key column to
        /// WriteStartElement and RemoveExcludeColumn.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        /// <summary>
        /// Master columns passed as boolean columns to the XML writer and, in SaveData, to
        /// UpdateRow.
        /// </summary>
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Filled in ParseXML with the column names found in the XML master table. It is exposed
        /// through MasterXMLProvidedColumnList and passed to UpdateRow for master rows only.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();

        private List<string> myDetailExcludeColumn = new List<string>();
        private List<string> myDetailBooleanColumn = new List<string>();
        /// <summary>
        /// Column converters for detail rows. They are used both for Detail and PackageDetail
        /// elements and for both detail and package rows in SaveData.
        /// </summary>
        private List<XmlCustomDataTypeColumnConverter> myDetailCustomColumnConverter = new List<XmlCustomDataTypeColumnConverter>();

        /// <summary>
        /// Serial-number columns that are not written and are removed from the serial parse table.
        /// </summary>
        private List<string> mySerialNoTransSubDetailExcludeColumn = new List<string>();
        private List<string> mySerialNoTransSubDetailBooleanColumn = new List<string>();

        /// <summary>
        /// Only fills the column lists and creates an empty data set. No database access happens
        /// here, so the parse tables are built later in ParseXML.
        /// </summary>
        public XmlDocConverter_CashSale()
        {
            // These key and link columns are never written to XML, and CreateParseTables removes
            // them from the master parse table, so parsed data never carries them.
            myMasterExcludeColumn.AddRange(new string[]{"DocKey",
                                                            FIRSTATTRIBUTE,
                                                            "ReferDocKey",
                                                            "ReferPaymentDocKey",
                                                            "ToDocType",
                                                            "ToDocKey",
                                                            "CSGNDocKey",
                                                            "ToDtlKey",
                                                            "ReallocatePurchaseByProjectJEDocKey"
                                                       });
            myMasterBooleanColumn.AddRange(new string[]{"PostToStock",
                                                            "PostToGL",
                                                            "Transferable",
                                                            "Cancelled",
                                                            "CanSync",
                                                            "ReallocatePurchaseByProject",
                                                            "InclusiveTax",
                                                            "IsRoundAdj"
                                                       });

            // PackageDocKey is excluded here, so package links travel as PackageCode, which
            // LoadData joins in and SaveData resolves back to a package.
            myDetailExcludeColumn.AddRange(new string[] { "FOCDtlKey", "DocKey", "FromDocDtlKey", "PackageDocKey"});
            myDetailBooleanColumn.AddRange(new string[]{"MainItem",
                                                        "Transferable",
                                                        "PrintOut",
                                                        "AddToSubTotal",
                                                        "ForConsignment",
                                                        "IsCalcBonusPoint"
                                                   });
            // DtlType is converted by helper functions in both directions, with DtlTypeToXML on
            // write and DtlTypeFromXML on parse.
            myDetailCustomColumnConverter.AddRange(new XmlCustomDataTypeColumnConverter[]{
                                                    new XmlCustomDataTypeColumnConverter("DtlType", XmlDocConverterHelper.DtlTypeToXML, XmlDocConverterHelper.DtlTypeFromXML)
                                                });

            mySerialNoTransSubDetailExcludeColumn.AddRange(new string[] { "TransKey", 
                                                                          "DocKey" ,
                                                                          "DocType"
                                                                          });
            mySerialNoTransSubDetailBooleanColumn.AddRange(new string[] { "Cancelled" });

            // The data set starts without tables. ParseXML creates them when the table count is
            // zero.
            myParseDs = new DataSet();
            myNewDocCount = 0;
        }


        #region IXmlDocumentConverter Members

        /// <summary>
        /// Returns the constant "CashSale".
        /// </summary>
        public string DocumentType
        {
            get { return DOCUMENTTYPE; }
        }

        /// <summary>
        /// Exposes the parse data set itself, not a copy, so changes made by the caller are seen by
        /// later ParseXML calls.
        /// </summary>
        public DataSet DS
        {
            get { return myParseDs; }
        }

        /// <summary>
        /// Reflects the master columns of the most recent XML master table, as ParseXML updates it.
        /// </summary>
        public List<string> MasterXMLProvidedColumnList
        {
            get { return myMasterXMLProvidedColumns; }
        }

        /// <summary>
        /// Writes one master element for each cash sale whose DocKey is in keys, with its top-level
        /// detail rows, package child rows and serial rows nested inside. It then appends the
        /// distinct codes those rows reference to masterXmlDocInput under their master type names.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            // LoadData reads the DBSetting from the field, so it has to be stored before the load.
            myDBSetting = dbSetting;
            // Keeps the caller's action, because the loop changes xmlAction for cancelled
            // documents and has to restore it for the next one.
            XmlAction xa = xmlAction;
            DataSet dsSave = LoadData(keys);

            // LoadData adds only the tables it got back. Without a master table there is nothing
            // to write and no master input is added.
            if (!dsSave.Tables.Contains("master"))
                return;

            DataTable tblMaster = dsSave.Tables["master"];
            DataTable tblDetail = dsSave.Tables["detail"];
            DataTable tblSerialNoTransSubDetail = dsSave.Tables["serialNoTransSubDetail"];

            // Each list collects distinct values across all documents written in this call.
            // DBNull.ToString() returns an empty string, so a blank value enters a list once as
            // "".
            List<string> debtorCodeList = new List<string>();
            List<string> displayTermList = new List<string>();
            List<string> salesAgentList = new List<string>();
            List<string> taxCodeList = new List<string>();
            List<string> currencyList = new List<string>();
            List<string> userIDList = new List<string>();
            List<string> shipViaList = new List<string>();
            List<string> memberNoList = new List<string>();
            List<string> itemCodeList = new List<string>();
            List<string> locationList = new List<string>();
            List<string> projectNoList = new List<string>();
            List<string> deptNoList = new List<string>();
            List<string> styleNoList = new List<string>();
            List<string> packageCodeList = new List<string>();
            List<string> GLCodeList = new List<string>();


            foreach (DataRow rowMaster in tblMaster.Rows)
            {
                // Restores the caller's action at the start of each document, so a Cancel set for
                // one cancelled document does not spread to the next.
                xmlAction = xa;

                // Both the modifying user and the creating user are collected into the same users
                // list.
                if (!userIDList.Contains(rowMaster["LastModifiedUserID"].ToString()))
                    userIDList.Add(rowMaster["LastModifiedUserID"].ToString());

                if (!userIDList.Contains(rowMaster["CreatedUserID"].ToString()))
                    userIDList.Add(rowMaster["CreatedUserID"].ToString());

                if (!debtorCodeList.Contains(rowMaster["DebtorCode"].ToString()))
                    debtorCodeList.Add(rowMaster["DebtorCode"].ToString());

                if (!locationList.Contains(rowMaster["SalesLocation"].ToString()))
                    locationList.Add(rowMaster["SalesLocation"].ToString());

                if (!displayTermList.Contains(rowMaster["DisplayTerm"].ToString()))
                    displayTermList.Add(rowMaster["DisplayTerm"].ToString());

                if (!salesAgentList.Contains(rowMaster["SalesAgent"].ToString()))
                    salesAgentList.Add(rowMaster["SalesAgent"].ToString());

                // The three footer tax types and every detail TaxType share one TaxType list, so a
                // code used in several places appears only once.
                if (!taxCodeList.Contains(rowMaster["Footer1TaxType"].ToString()))
                    taxCodeList.Add(rowMaster["Footer1TaxType"].ToString());

                if (!taxCodeList.Contains(rowMaster["Footer2TaxType"].ToString()))
                    taxCodeList.Add(rowMaster["Footer2TaxType"].ToString());

                if (!taxCodeList.Contains(rowMaster["Footer3TaxType"].ToString()))
                    taxCodeList.Add(rowMaster["Footer3TaxType"].ToString());

                if (!currencyList.Contains(rowMaster["CurrencyCode"].ToString()))
                    currencyList.Add(rowMaster["CurrencyCode"].ToString());

                if (!shipViaList.Contains(rowMaster["ShipVia"].ToString()))
                    shipViaList.Add(rowMaster["ShipVia"].ToString());

                if (!memberNoList.Contains(rowMaster["MemberNo"].ToString()))
                    memberNoList.Add(rowMaster["MemberNo"].ToString());

                // A document stored as cancelled is always written with the Cancel action,
                // whatever action the caller passed.
                if (Convert.TextToBoolean(rowMaster["Cancelled"]))
                    xmlAction = XmlAction.Cancel;

                // Opens the master element. It is closed only after all of its detail elements
                // have been written.
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, rowMaster, myMasterExcludeColumn, myMasterBooleanColumn,new List<XmlCustomDataTypeColumnConverter>());

                // detail
                if (tblDetail != null)
                {
                    // Picks only this document's detail rows, in seq order. The same select
                    // returns package child rows as well; the next check filters them out.
                    foreach (DataRow rowDetail in tblDetail.Select("DocKey=" + rowMaster["DocKey"].ToString(), "seq"))
                    {
                        // A row goes to the top level when it has no item code or no parent key. A
                        // row with ItemCode "A" and ParentDtlKey 15 is skipped here and written
                        // instead as a PackageDetail under the row whose DtlKey is 15.
                        if (rowDetail["ItemCode"].ToString().Trim().Length == 0 || rowDetail["ParentDtlKey"].ToString().Trim().Length == 0)
                        {
                            // A row that carries a package key is treated as a package header, and
                            // its children are nested under it.
                            bool isPackageItem = rowDetail["PackageDocKey"].ToString().Trim().Length > 0;

                            // Codes are collected only from top-level rows. Items, locations and
                            // other codes that appear only on package child rows are not added to
                            // these lists.
                            if (!itemCodeList.Contains(rowDetail["ItemCode"].ToString()))
                                itemCodeList.Add(rowDetail["ItemCode"].ToString());

                            if (!locationList.Contains(rowDetail["Location"].ToString()))
                                locationList.Add(rowDetail["Location"].ToString());

                            if (!deptNoList.Contains(rowDetail["DeptNo"].ToString()))
                                deptNoList.Add(rowDetail["DeptNo"].ToString());

                            if (!projectNoList.Contains(rowDetail["projNo"].ToString()))
                                projectNoList.Add(rowDetail["projNo"].ToString());

                            if (!taxCodeList.Contains(rowDetail["TaxType"].ToString()))
                                taxCodeList.Add(rowDetail["TaxType"].ToString());

                            if (!styleNoList.Contains(rowDetail["fontStyle"].ToString()))
                                styleNoList.Add(rowDetail["fontStyle"].ToString());

                            if (!GLCodeList.Contains(rowDetail["AccNo"].ToString()))
                                GLCodeList.Add(rowDetail["AccNo"].ToString());

                            // This list holds PackageDocKey values rather than package codes.
                            // Unlike the other lists, it skips blank values.
                            if (rowDetail["PackageDocKey"].ToString().Trim().Length != 0  && !packageCodeList.Contains(rowDetail["PackageDocKey"].ToString()))
                                packageCodeList.Add(rowDetail["PackageDocKey"].ToString());

                            // Opens the Detail element. Its package children and serial rows are
                            // written inside it before it is closed.
                            XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction, rowDetail, myDetailExcludeColumn, myDetailBooleanColumn,myDetailCustomColumnConverter);

                            if (isPackageItem)
                            {
                                // The children of a package are the rows whose ParentDtlKey equals
                                // this row's DtlKey. They are written in Seq order with the same
                                // detail column rules.
                                foreach (DataRow rowPackageDtl in tblDetail.Select("ParentDtlKey=" + rowDetail["DtlKey"].ToString(), "Seq"))
                                {
                                    XmlDocumentWriter.WriteStartElement(xmlWriter, "PackageDetail", "", XmlAction.NoAction, rowPackageDtl, myDetailExcludeColumn, myDetailBooleanColumn, myDetailCustomColumnConverter);

                                    if (tblSerialNoTransSubDetail != null)
                                    {
                                        // Serial rows that belong to a package child are nested
                                        // inside that child's PackageDetail element, not inside
                                        // the header.
                                        foreach (DataRow rowSerialTransSubDetail in tblSerialNoTransSubDetail.Select("DtlKey=" + rowPackageDtl["DtlKey"].ToString()))
                                        {
                                            XmlDocumentWriter.WriteStartElement(xmlWriter, "SerialNoTransSubDetail", "", XmlAction.NoAction, rowSerialTransSubDetail, mySerialNoTransSubDetailExcludeColumn, mySerialNoTransSubDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                                            // A serial element has only the attributes from its
                                            // row, so it is closed right after it is opened.
                                            XmlDocumentWriter.WriteEndElement(xmlWriter);
                                        }
                                    }
                                    XmlDocumentWriter.WriteEndElement(xmlWriter);
                                }
                            }

                            if (tblSerialNoTransSubDetail != null)
                            {
                                // Serial rows keyed to the top-level detail row itself. They
                                // follow any PackageDetail elements.
                                foreach (DataRow rowSerialTransSubDetail in tblSerialNoTransSubDetail.Select("DtlKey=" + rowDetail["DtlKey"].ToString()))
                                {
                                    XmlDocumentWriter.WriteStartElement(xmlWriter, "SerialNoTransSubDetail", "", XmlAction.NoAction, rowSerialTransSubDetail, mySerialNoTransSubDetailExcludeColumn, mySerialNoTransSubDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                                    XmlDocumentWriter.WriteEndElement(xmlWriter);
                                }
                            }

                            XmlDocumentWriter.WriteEndElement(xmlWriter);
                        }
                    }
                }

                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }


            // Runs once after all documents are written. ref lets the helper add to or replace the
            // caller's list.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(debtorCodeList, ref masterXmlDocInput, "Debtor");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(displayTermList, ref masterXmlDocInput, "DisplayTerm");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(salesAgentList, ref masterXmlDocInput, "SalesAgent");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(taxCodeList, ref masterXmlDocInput, "TaxType");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(currencyList, ref masterXmlDocInput, "Currency");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(userIDList, ref masterXmlDocInput, "Users");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(shipViaList, ref masterXmlDocInput, "ShippingMethod");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(memberNoList, ref masterXmlDocInput, "Member");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(itemCodeList, ref masterXmlDocInput, "Item");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(locationList, ref masterXmlDocInput, "Location");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(projectNoList, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(deptNoList, ref masterXmlDocInput, "Dept");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(styleNoList, ref masterXmlDocInput, "FontStyle");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(packageCodeList, ref masterXmlDocInput, "Package");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(GLCodeList, ref masterXmlDocInput, "GLMast");
        }

        /// <summary>
        /// Adds the rows from one XML fragment to myParseDs. Each element table produced by ReadXml
        /// is routed to the parse table of the same role, and the master columns it supplied are
        /// recorded.
        /// </summary>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;

            // Tables are built on the first call only. This needs myDBSetting, which is why it is
            // assigned above.
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();

            // Numbering of new documents starts again only when no parsed master rows are pending,
            // so several fragments parsed in a row keep counting up.
            if (myParseDs.Tables["master"].Rows.Count == 0)
                myNewDocCount = 0;

            DataSet dsOriginal = new DataSet();
            // ReadXml infers one table per element name, such as "CashSale", "Detail",
            // "PackageDetail" and "SerialNoTransSubDetail", which the switch below matches.
            dsOriginal.ReadXml(reader);

            // Third-party XML has its keys and sequence values reset, offset by the number of
            // detail and package rows already parsed. With 10 detail rows and 3 package rows
            // already present, 13 is passed.
            if (xmlCreator == XmlCreator.ThirdParty)
            {
                int totalDtlCount = myParseDs.Tables["detail"].Rows.Count + myParseDs.Tables["packageDetail"].Rows.Count;
                XmlDocConverterHelper.ResetKeyNSeq(dsOriginal, totalDtlCount);
            }

            List<string> lstGUIDNotExistNewDocNo;
            // Returns the updated document counter and lists the GUIDs that ResetNewDocNo reports.
            // That list is passed only when detail rows are parsed.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(dsOriginal, DOCUMENTTYPE, FIRSTATTRIBUTE, myNewDocCount, out lstGUIDNotExistNewDocNo);

            // Tables with any other name are ignored. Each case also checks that the target parse
            // table exists before parsing into it.
            foreach (DataTable dtblOriginal in dsOriginal.Tables)
            {               
                switch (dtblOriginal.TableName)
                {
                    case DOCUMENTTYPE:
                        // The provided-column list is refreshed before parsing, so it describes
                        // this fragment's master columns.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dtblOriginal);
                        if (myParseDs.Tables.Contains("master"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dtblOriginal, new List<string>());
                        break;
                    case "Detail":
                        if (myParseDs.Tables.Contains("detail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], dtblOriginal, lstGUIDNotExistNewDocNo);
                        break;
                    case "PackageDetail":
                        if (myParseDs.Tables.Contains("packageDetail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["packageDetail"], dtblOriginal, new List<string>());
                        break;
                    case "SerialNoTransSubDetail":
                        if (myParseDs.Tables.Contains("serialNoTransSubDetail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["serialNoTransSubDetail"], dtblOriginal, new List<string>());
                        break;
                  
                }
            }
        }

        /// <summary>
        /// Writes every master row of ds to the database as a cash sale. First it rewrites the
        /// source-document links held in a copy of the detail table. Then, for each document, it
        /// validates the import action and applies delete, cancel or uncancel, or adds or updates
        /// the document. Rows not present in the import are removed before saving. Per-document
        /// AppExceptions are logged and the loop moves on.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            // These lists are local and differ from the class fields. They name the columns that
            // UpdateRow must not copy onto the cash sale rows.
            List<string> masterExcludeColList = new List<string>();
            List<string> detailExcludeColList = new List<string>();

            // Progress is reported with code 1 while a document or row is being processed, and
            // with code 3 when a document is skipped, deleted or only has its cancel flag changed.
            bool hasProgress = (saveProgress != null);

            string errorMsg = "";

            // ImportAction and the total, tax and local-amount columns are not copied onto the
            // cash sale master row.
            masterExcludeColList.AddRange(new string[] {"ImportAction", 
                                                        "Footer1LocalAmt", 
                                                        "Footer2LocalAmt", 
                                                        "Footer3LocalAmt", 
                                                        "Total", 
                                                        "NetTotal", 
                                                        "LocalNetTotal",
                                                        "AnalysisNetTotal",
                                                        "LocalAnalysisNetTotal", 
                                                        "LocalTax",
                                                        "TaxCurrencyTax",
                                                        "LocalTaxableAmt", 
                                                        "TaxCurrencyTaxableAmt",  
                                                        "LocalExTax", 
                                                        "LocalTotalCost"});

            // The keys, sequence, Guid and link columns are not copied by UpdateRow. Guid is set
            // when a row is created, and FromDocType and FromDocDtlKey are handled in
            // AssginSpecialFields.
            detailExcludeColList.AddRange(new string[] {"DtlKey",
                                                                                    "TransferedQty",
                                                                                    "SmallestQty",
                                                                                    "FOCTransferedQty",
                                                                                    "SmallestUnitPrice",
                                        
                                                                                    "FromDocType",
                                                                                    "FromDocDtlKey",
                                                                                    "PackageDocKey",
                                                                                    "ParentDtlKey",

                                                                                    "SubTotalExTax",
                                                                                    "LocalTax",
                                                                                    "TaxCurrencyTax",
                                                                                    "LocalTaxableAmt", 
                                                                                    "TaxCurrencyTaxableAmt",  
                                                                                    "LocalSubTotal",
                                                        
                                                                                    "Guid",
                                                                                    "foreignKey0",
                                                                                    "Seq"});

            // Without a master table nothing is saved.
            if (!ds.Tables.Contains("master"))
                return;

            DataTable tblMaster = ds.Tables["master"];
            DataTable tblDetail = null;

            if (ds.Tables.Contains("detail"))
            {
                // A copy is taken, so rewriting links and clearing From fields below changes only
                // this copy and never the caller's data set.
                tblDetail = ds.Tables["detail"].Copy();
                // A copy of the master rows with an extra DocKeyFromDB column. It holds the DocKey
                // of the matching CS row and stays DBNull for documents that are not yet in the
                // database.
                DataTable tblOriginalMaster = tblMaster.Copy();
                tblOriginalMaster.Columns.Add("DocKeyFromDB", typeof(String));
                foreach (DataRow masterRow in tblOriginalMaster.Rows)
                {
                    string keyField = null;
                    // The GUID is preferred when the column exists and holds a value. Otherwise
                    // DocNo is used.
                    if (tblMaster.Columns.Contains("GUID") && masterRow["GUID"].ToString().Length > 0)
                        keyField = "GUID";
                    else
                        keyField = FIRSTATTRIBUTE;
                    // keyField is always one of two fixed column names. The key value itself goes
                    // in as a parameter.
                    object dbValue = dbSetting.ExecuteScalar("SELECT DocKey FROM CS WHERE " + keyField + "=?",
                        masterRow[keyField].ToString());
                    // Only a positive DocKey is recorded. Any other result leaves the document
                    // counted as new.
                    if (Convert.ToInt64(dbValue) > 0)
                        masterRow["DocKeyFromDB"] = dbValue.ToString();
                }

                // Keyed on DocNo, so a detail row's foreignKey0, which holds its master's DocNo,
                // finds that master with Rows.Find.
                tblOriginalMaster.PrimaryKey = new DataColumn[] { tblOriginalMaster.Columns[FIRSTATTRIBUTE] };

                // Detail rows are chosen by the prefix of the first entry in their list. Entries
                // have the form "QT" followed by a key, and here the key is the GUID that LoadData
                // put in.
                DataRow[] arrDRDtlQT = tblDetail.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'QT%'");

                DataTable tblFromQT = new DataTable();

                // GetFromDocTableInfo is called only when there are candidate rows. Otherwise the
                // empty table is never searched, because the loop below does not run.
                if (arrDRDtlQT.Length > 0)
                    tblFromQT = XmlDocConverterHelper.GetFromDocTableInfo("QT", arrDRDtlQT, "GUID", myDBSetting);

                foreach (DataRow rowCurrDtl in arrDRDtlQT)
                {
                    string[] arrFullTransferFromDocList = rowCurrDtl["FullTransferFromDocList"].ToString().Split(',');
                    string[] arrFullTransferFromDocNoList = rowCurrDtl["FullTransferFromDocNoList"].ToString().Split(',');

                    int transferCount = 0;

                    for (int i = 0; i < arrFullTransferFromDocList.Length; i++)
                    {
                        // The prefix is stripped and the rest is looked up with Rows.Find, so the
                        // returned table is keyed on GUID. A miss means the source document cannot
                        // be linked.
                        DataRow rowFQt = tblFromQT.Rows.Find(arrFullTransferFromDocList[i].Replace("QT", ""));
                        if (rowFQt != null)
                        {
                            // A document counts as new when its master copy found no DocKey in the
                            // database. The lookup assumes the detail row's foreignKey0 matches
                            // some master DocNo.
                            bool IsNewDocument = tblOriginalMaster.Rows.Find(rowCurrDtl["foreignKey0"])
                                            ["DocKeyFromDB"] == DBNull.Value;

                            // A source that is not yet transferred can always be linked. Its GUID
                            // is swapped back to its DocKey and the entry is counted as accepted.
                            if (Convert.ToBoolean(rowFQt["IsTransfer"]) == false)
                            {
                                arrFullTransferFromDocList[i] = arrFullTransferFromDocList[i].Replace(rowFQt["GUID"].ToString(), rowFQt["DocKey"].ToString());
                                transferCount++;
                            }
                            else
                            { //transferred
                                //if new document, can't link
                                // if overwrite same doc (same docno), then can link
                                //if other doc, can't link
                                if ((IsNewDocument == false)
                                    && (tblOriginalMaster.Rows.Find(rowCurrDtl["foreignKey0"])["DocKeyFromDB"].ToString() == rowFQt["ToDocKey"].ToString()))
                                {
                                    arrFullTransferFromDocList[i] = arrFullTransferFromDocList[i].Replace(rowFQt["GUID"].ToString(), rowFQt["DocKey"].ToString());
                                    transferCount++;
                                }
                                else
                                {
                                    // The number list may be shorter than the key list, so the
                                    // index is checked before the document number is used in the
                                    // message.
                                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfCS_QuotationTransfered,
                                                                  rowCurrDtl["foreignKey0"].ToString(), (i < arrFullTransferFromDocNoList.Length ? arrFullTransferFromDocNoList[i] : "")));
                                    arrFullTransferFromDocList[i] = "";
                                }
                            }
                        }
                        else
                        {   //cancelled or not exist in database
                            WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfCS_QuotationCancelled,
                                                                  rowCurrDtl["foreignKey0"].ToString(), (i < arrFullTransferFromDocNoList.Length ? arrFullTransferFromDocNoList[i] : "")));
                            arrFullTransferFromDocList[i] = "";
                        }
                    }

                    // Blanked entries leave empty slots in the joined text. One leading and one
                    // trailing comma are then trimmed off.
                    string FullTransferFromDocList = CYDETOR.Misc.StringHelper.IListToCommaString(arrFullTransferFromDocList).Trim();
                    if (FullTransferFromDocList.EndsWith(","))
                        FullTransferFromDocList = FullTransferFromDocList.Substring(0, FullTransferFromDocList.Length - 1);
                    if (FullTransferFromDocList.StartsWith(","))
                        FullTransferFromDocList = FullTransferFromDocList.Substring(1, FullTransferFromDocList.Length - 1);

                    // Three outcomes. If no entry is left, every link field is cleared. If only
                    // some entries were accepted, the list is kept but the single-source fields
                    // are cleared while FullTransferOption stays. If all were accepted, only the
                    // list is rewritten. With 3 entries and 2 accepted, 2 < 3 gives the partial
                    // case.
                    if (FullTransferFromDocList.Trim() == "")
                    {
                        rowCurrDtl["FromDocType"] = DBNull.Value;
                        rowCurrDtl["FromDocNo"] = DBNull.Value;
                        rowCurrDtl["FromDocDtlGUID"] = DBNull.Value;
                        rowCurrDtl["FullTransferOption"] = DBNull.Value;
                        rowCurrDtl["FullTransferFromDocList"] = DBNull.Value;
                    }
                    else if (transferCount < arrFullTransferFromDocList.Length)
                    {
                        rowCurrDtl["FromDocType"] = DBNull.Value;
                        rowCurrDtl["FromDocNo"] = DBNull.Value;
                        rowCurrDtl["FromDocDtlGUID"] = DBNull.Value;
                        rowCurrDtl["FullTransferFromDocList"] = FullTransferFromDocList;
                    }
                    else
                    {
                        rowCurrDtl["FullTransferFromDocList"] = FullTransferFromDocList;
                    }
                }


                // Same resolution as for QT, for rows whose list starts with "SO". The lookup
                // table comes from the SO source tables and the errors use the SO messages.
                DataRow[] arrDRDtlSO = tblDetail.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'SO%'");

                DataTable tblFromSO = new DataTable();

                if (arrDRDtlSO.Length > 0)
                    tblFromSO = XmlDocConverterHelper.GetFromDocTableInfo("SO", arrDRDtlSO, "GUID", myDBSetting);

                foreach (DataRow rowCurrDtl in arrDRDtlSO)
                {
                    string[] arrFullTransferFromDocList = rowCurrDtl["FullTransferFromDocList"].ToString().Split(',');
                    string[] arrFullTransferFromDocNoList = rowCurrDtl["FullTransferFromDocNoList"].ToString().Split(',');
                    int transferCount = 0;

                    for (int i = 0; i < arrFullTransferFromDocList.Length; i++)
                    {
                        // The "SO" prefix is stripped and the GUID is looked up in tblFromSO, just
                        // as in the QT pass.
                        DataRow rowFSO = tblFromSO.Rows.Find(arrFullTransferFromDocList[i].Replace("SO", ""));
                        if (rowFSO != null)
                        {

                            bool IsNewDocument = tblOriginalMaster.Rows.Find(rowCurrDtl["foreignKey0"])
                                            ["DocKeyFromDB"] == DBNull.Value;

                            // Links to an untransferred SO source are always accepted and switched
                            // to its DocKey.
                            if (Convert.ToBoolean(rowFSO["IsTransfer"]) == false)
                            {
                                arrFullTransferFromDocList[i] = arrFullTransferFromDocList[i].Replace(rowFSO["GUID"].ToString(), rowFSO["DocKey"].ToString());
                                transferCount++;
                            }
                            else
                            { //transferred
                                //if new document, can't link
                                // if overwrite same doc (same docno), then can link
                                //if other doc, can't link
                                if ((IsNewDocument == false)
                                    && (tblOriginalMaster.Rows.Find(rowCurrDtl["foreignKey0"])["DocKeyFromDB"].ToString() == rowFSO["ToDocKey"].ToString()))
                                {
                                    arrFullTransferFromDocList[i] = arrFullTransferFromDocList[i].Replace(rowFSO["GUID"].ToString(), rowFSO["DocKey"].ToString());
                                    transferCount++;
                                }
                                else
                                {
                                    // A transferred SO source that belongs to another document, or
                                    // to a new one, is logged and its slot is blanked.
                                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfCS_SOTransfered, rowCurrDtl["foreignKey0"].ToString(), (i < arrFullTransferFromDocNoList.Length ? arrFullTransferFromDocNoList[i] : "")));
                                    arrFullTransferFromDocList[i] = "";
                                }
                            }
                        }
                        else
                        {   //cancelled or not exist in database
                            WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfCS_SOCancelled, rowCurrDtl["foreignKey0"].ToString(), (i < arrFullTransferFromDocNoList.Length ? arrFullTransferFromDocNoList[i] : "")));
                            arrFullTransferFromDocList[i] = "";
                        }
                    }

                    // The list is rejoined and trimmed the same way as in the QT pass.
                    string FullTransferFromDocList = CYDETOR.Misc.StringHelper.IListToCommaString(arrFullTransferFromDocList).Trim();
                    if (FullTransferFromDocList.EndsWith(","))
                        FullTransferFromDocList = FullTransferFromDocList.Substring(0, FullTransferFromDocList.Length - 1);
                    if (FullTransferFromDocList.StartsWith(","))
                        FullTransferFromDocList = FullTransferFromDocList.Substring(1, FullTransferFromDocList.Length - 1);

                    // Same three outcomes as in the QT pass: clear everything, keep a partial
                    // list, or keep the full list.
                    if (FullTransferFromDocList.Trim() == "")
                    {
                        rowCurrDtl["FromDocType"] = DBNull.Value;
                        rowCurrDtl["FromDocNo"] = DBNull.Value;
                        rowCurrDtl["FromDocDtlGUID"] = DBNull.Value;
                        rowCurrDtl["FullTransferOption"] = DBNull.Value;
                        rowCurrDtl["FullTransferFromDocList"] = DBNull.Value;
                    }
                    else if (transferCount < arrFullTransferFromDocList.Length)
                    {
                        rowCurrDtl["FromDocType"] = DBNull.Value;
                        rowCurrDtl["FromDocNo"] = DBNull.Value;
                        rowCurrDtl["FromDocDtlGUID"] = DBNull.Value;
                        rowCurrDtl["FullTransferFromDocList"] = FullTransferFromDocList;
                    }
                    else
                    {
                        rowCurrDtl["FullTransferFromDocList"] = FullTransferFromDocList;
                    }
                }


                // Same resolution again for lists starting with "DO".
                DataRow[] arrDRDtlDO = tblDetail.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'DO%'");

                DataTable tblFromDO = new DataTable();

                if (arrDRDtlDO.Length > 0)
                    tblFromDO = XmlDocConverterHelper.GetFromDocTableInfo("DO", arrDRDtlDO, "GUID", myDBSetting);


                foreach (DataRow rowCurrDtl in arrDRDtlDO)
                {
                    string[] arrFullTransferFromDocList = rowCurrDtl["FullTransferFromDocList"].ToString().Split(',');
                    string[] arrFullTransferFromDocNoList = rowCurrDtl["FullTransferFromDocNoList"].ToString().Split(',');
                    int transferCount = 0;

                    for (int i = 0; i < arrFullTransferFromDocList.Length; i++)
                    {
                        // The "DO" prefix is stripped and the GUID is looked up in tblFromDO.
                        DataRow rowFDO = tblFromDO.Rows.Find(arrFullTransferFromDocList[i].Replace("DO", ""));
                        if (rowFDO != null)
                        {
                            bool IsNewDocument = tblOriginalMaster.Rows.Find(rowCurrDtl["foreignKey0"])
                                            ["DocKeyFromDB"] == DBNull.Value;

                            // An untransferred DO source is linked by swapping its GUID for its
                            // DocKey.
                            if (Convert.ToBoolean(rowFDO["IsTransfer"]) == false)
                            {
                                arrFullTransferFromDocList[i] = arrFullTransferFromDocList[i].Replace(rowFDO["GUID"].ToString(), rowFDO["DocKey"].ToString());
                                transferCount++;
                            }
                            else
                            { //transferred
                                //if new document, can't link
                                // if overwrite same doc (same docno), then can link
                                //if other doc, can't link
                                if ((IsNewDocument == false)
                                    && (tblOriginalMaster.Rows.Find(rowCurrDtl["foreignKey0"])["DocKeyFromDB"].ToString() == rowFDO["ToDocKey"].ToString()))
                                {
                                    arrFullTransferFromDocList[i] = arrFullTransferFromDocList[i].Replace(rowFDO["GUID"].ToString(), rowFDO["DocKey"].ToString());
                                    transferCount++;
                                }
                                else
                                {
                                    // A transferred DO source that is not bound to this same
                                    // existing document is logged and dropped.
                                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfCS_DOTransfered, rowCurrDtl["foreignKey0"].ToString(), (i < arrFullTransferFromDocNoList.Length ? arrFullTransferFromDocNoList[i] : "")));
                                    arrFullTransferFromDocList[i] = "";
                                }
                            }
                        }
                        else
                        {   //cancelled or not exist in database
                            WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfCS_DOCancelled,
                                                                  rowCurrDtl["foreignKey0"].ToString(), (i < arrFullTransferFromDocNoList.Length ? arrFullTransferFromDocNoList[i] : "")));
                            arrFullTransferFromDocList[i] = "";
                        }
                    }

                    // The list is rejoined and trimmed as in the earlier passes.
                    string FullTransferFromDocList = CYDETOR.Misc.StringHelper.IListToCommaString(arrFullTransferFromDocList).Trim();
                    if (FullTransferFromDocList.EndsWith(","))
                        FullTransferFromDocList = FullTransferFromDocList.Substring(0, FullTransferFromDocList.Length - 1);
                    if (FullTransferFromDocList.StartsWith(","))
                        FullTransferFromDocList = FullTransferFromDocList.Substring(1, FullTransferFromDocList.Length - 1);

                    // Same three outcomes as in the earlier passes.
                    if (FullTransferFromDocList.Trim() == "")
                    {
                        rowCurrDtl["FromDocType"] = DBNull.Value;
                        rowCurrDtl["FromDocNo"] = DBNull.Value;
                        rowCurrDtl["FromDocDtlGUID"] = DBNull.Value;
                        rowCurrDtl["FullTransferOption"] = DBNull.Value;
                        rowCurrDtl["FullTransferFromDocList"] = DBNull.Value;
                    }
                    else if (transferCount < arrFullTransferFromDocList.Length)
                    {
                        rowCurrDtl["FromDocType"] = DBNull.Value;
                        rowCurrDtl["FromDocNo"] = DBNull.Value;
                        rowCurrDtl["FromDocDtlGUID"] = DBNull.Value;
                        rowCurrDtl["FullTransferFromDocList"] = FullTransferFromDocList;
                    }
                    else
                    {
                        rowCurrDtl["FullTransferFromDocList"] = FullTransferFromDocList;
                    }
                }

            }

            // The cash sale and package commands are created once and reused for every master row.
            CashSaleCommand cmd = CashSaleCommand.Create(dbSetting);
            ItemPackageMaintainanceCommand packageCmd = ItemPackageMaintainanceCommand.Create(dbSetting);
            // Each document has its own try block, so an AppException skips only that document.
            // Other exception types are not caught here.
            foreach (DataRow rowMaster in tblMaster.Rows)
            {
                errorMsg = "";
                try
                {
                    if (hasProgress)
                        saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, rowMaster[FIRSTATTRIBUTE].ToString()), 1);

                    // The same GUID-or-DocNo lookup as in the link pass, repeated here to get the
                    // DocKey to edit.
                    string keyField = null;
                    if (tblMaster.Columns.Contains("GUID") && rowMaster["GUID"].ToString().Length > 0)
                        keyField = "GUID";
                    else
                        keyField = FIRSTATTRIBUTE;
                    object dbValue = dbSetting.ExecuteScalar("SELECT DocKey FROM CS WHERE " + keyField + "=?",
                        rowMaster[keyField].ToString());

                    // Any non-empty scalar counts as an existing document.
                    int rowExists = 0;
                    if (dbValue != null && dbValue.ToString().Length > 0)
                        rowExists = 1;

                    // An empty string means the import action is allowed for this existence state.
                    // Otherwise the result is either the word "Reference" or a format string that
                    // takes the key column name, the key value and the document type.
                    errorMsg = XmlDocumentSaveData.ValidateImportAction(rowExists, rowMaster["ImportAction"].ToString());

                    if (errorMsg != "")
                    {
                        if (hasProgress)
                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, rowMaster[FIRSTATTRIBUTE].ToString()), 3);

                        // A "Reference" result skips the document without logging. Any other
                        // message is logged before the skip.
                        if (string.Compare(errorMsg, XmlAction.Reference.ToString(), true) != 0)
                            WriteErrorLog(string.Format(errorMsg,
                                                FIRSTATTRIBUTE,
                                                rowMaster[FIRSTATTRIBUTE].ToString(),
                                                DOCUMENTTYPE));
                        continue;
                    }

                    // The logged-in user is the default. A non-null LastModifiedUserID in the
                    // import overrides it for Save.
                    string userid = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
                    if(rowMaster["LastModifiedUserID"]!=DBNull.Value)
                    userid = rowMaster["LastModifiedUserID"].ToString();
                    CashSale cs;

                    if (Convert.ToInt32(rowExists) > 0)
                    {
                        // The existing document is opened for edit before the action is checked,
                        // because the delete branch needs its DocKey.
                        cs = cmd.Edit(Convert.ToInt64(dbValue));
                        if (string.Compare(rowMaster["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                            if (hasProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, rowMaster[FIRSTATTRIBUTE].ToString()), 3);

                            // Deletion happens immediately, and nothing else from the row is
                            // applied.
                            cmd.Delete(cs.DocKey);
                            continue;
                        }
                        else if (importCriteria.DoNotUpdateSameDoc == true)
                        {
                            if (hasProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, rowMaster[FIRSTATTRIBUTE].ToString()), 3);

                            cs.DisableCheckInactiveItem();
                            if (string.Compare(rowMaster["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            {
                                cs.MasterRow["Cancelled"] = Convert.BooleanToText(true);
                                cs.Save(userid);
                            }
                            else if (string.Compare(rowMaster["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                            {
                                cs.MasterRow["Cancelled"] = Convert.BooleanToText(false);
                                cs.Save(userid);
                            }

                            continue;

                        }
                        else
                        {
                            // For a normal update the cancel flag is set here and saved with the
                            // full update below.
                            if (string.Compare(rowMaster["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            {
                                cs.MasterRow["Cancelled"] = Convert.BooleanToText(true);
                            }
                            else if (string.Compare(rowMaster["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                            {
                                cs.MasterRow["Cancelled"] = Convert.BooleanToText(false);
                            }
                        }
                    }
                    else
                    {
                        // Delete, Cancel and UnCancel need an existing document. For a missing one
                        // they are logged as not found and skipped.
                        if (string.Compare(rowMaster["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0 
                            || string.Compare(rowMaster["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0
                            || string.Compare(rowMaster["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                        {
                            WriteErrorLog(string.Format(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc,
                                                                    rowMaster["ImportAction"].ToString(),
                                                                    DOCUMENTTYPE,
                                                                    rowMaster[FIRSTATTRIBUTE].ToString())));
                            continue;
                        }
                        else
                            cs = cmd.AddNew();
                    }

                    // These handlers answer the credit and overdue limit prompts during save, and
                    // suspended accounts are accepted.
                    cs.ViolateCreditLimitEvent += XmlDocConverterHelper.AskSalesCreditLimitControlEvent;
                    cs.ViolateOverdueLimitEvent += XmlDocConverterHelper.AskSalesOverdueLimitControlEvent;
                    cs.IsAllowSuspendedAcc = true;
                    // The master fields are copied onto the document, leaving out the columns that
                    // must not be copied.
                    XmlDocumentSaveData.UpdateRow(cs.MasterRow, rowMaster, masterExcludeColList, myMasterBooleanColumn,new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);

                    DataTable tblCSDtl = cs.DataTableDetail;
                    // A temporary Found column and a GUID primary key let incoming rows be matched
                    // to existing ones. Rows still unmarked at the end are deleted. The same setup
                    // is applied to the package and serial tables.
                    tblCSDtl.Columns.Add(new DataColumn("Found", typeof(bool)));
                    tblCSDtl.PrimaryKey = new DataColumn[] { tblCSDtl.Columns["GUID"] };
                 
                    DataTable tblCSPackageDtl = cs.DataTablePackageDetail;
                    tblCSPackageDtl.Columns.Add(new DataColumn("Found", typeof(bool)));
                    tblCSPackageDtl.PrimaryKey = new DataColumn[] { tblCSPackageDtl.Columns["GUID"] };
                

                    cs.DataTableSerialNo.Columns.Add(new DataColumn("Found", typeof(bool)));
                    cs.DataTableSerialNo.PrimaryKey = new DataColumn[] { cs.DataTableSerialNo.Columns["GUID"] };

                    if (tblDetail != null)
                    {
                       
                        // Detail rows belong to this document when foreignKey0 equals its DocNo.
                        // ToSingleQuoteString prepares the DocNo for the quoted filter literal,
                        // and the rows are processed in Seq order.
                        foreach (DataRow currDtlRow in tblDetail.Select("foreignKey0='" + CYDETOR.Misc.StringHelper.ToSingleQuoteString((string)cs.DocNo) + "'", "Seq"))
                        {
                           
                            if (hasProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, rowMaster[FIRSTATTRIBUTE].ToString()), 1);

                            // An existing row with the same GUID is updated in place. Otherwise a
                            // new detail row is added with the incoming Guid, or a fresh one when
                            // none is given.
                            DataRow dtlSaveRow = tblCSDtl.Rows.Find(currDtlRow["GUID"]);
                            // Package headers are recognised here by PackageCode, because
                            // PackageDocKey is removed from the parse table and excluded from
                            // copying.
                            bool isPackageItem = currDtlRow["PackageCode"].ToString().Trim().Length != 0;

                            if (dtlSaveRow == null)
                            {
                                dtlSaveRow = cs.AddDetail().DetailRow;
                                if (currDtlRow["Guid"] != null && currDtlRow["Guid"] != DBNull.Value)
                                    dtlSaveRow["Guid"] = new Guid(currDtlRow["Guid"].ToString());
                                else
                                    dtlSaveRow["Guid"] = Guid.NewGuid();
                            }

                            // The row is marked before copying so that it survives the cleanup of
                            // unmatched rows.
                            dtlSaveRow["Found"] = true;
                            XmlDocumentSaveData.UpdateRow(dtlSaveRow, currDtlRow, detailExcludeColList, myDetailBooleanColumn, myDetailCustomColumnConverter, null);
                            // Runs after UpdateRow, so the link fields and serial numbers it sets
                            // are not overwritten. A failure is logged but the row is still kept.
                            errorMsg = AssginSpecialFields(dtlSaveRow, currDtlRow, dbSetting, ds, cs.DocKey, saveProgress, cs.DataTableSerialNo, (string)cs.DocNo);
                            if (errorMsg != "")
                                WriteErrorLog(errorMsg);


                            if (isPackageItem)
                            {
                                // Built for each package header. It is the detail exclusion list
                                // without SmallestQty.
                                List<string> excludesColDetailPackage = new List<string>();
                                detailExcludeColList.ForEach(delegate(string colName)
                                {
                                    if (colName != "SmallestQty") //1 package =1 SmallestQty, not same as detail row, have to copy from source column to dest column
                                        excludesColDetailPackage.Add(colName);
                                });

                                ItemPackageMaintainance package = packageCmd.View(currDtlRow["PackageCode"].ToString());

                                // If the package code is unknown, the error is logged and its
                                // child rows are not imported, while the header row stays.
                                if (package == null)
                                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailFindPackage, currDtlRow["PackageCode"].ToString(), cs.DocNo));
                                else
                                {
                                    dtlSaveRow["PackageDocKey"] = package.DocKey;

                                    // The children are added under the saved row's DtlKey, but
                                    // they are found through the source DtlKey. For example,
                                    // source DtlKey 5 saved as DtlKey 1203 means children with
                                    // ParentDtlKey 5 are added under 1203.
                                    long parentKey = Convert.ToInt64(dtlSaveRow["DtlKey"]);
                                    
                                    foreach (DataRow currpackageDtlRow in ds.Tables["packageDetail"].Select("ParentDtlKey=" + currDtlRow["DtlKey"].ToString(), "Seq"))
                                    {
                                        if (hasProgress)
                                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, rowMaster[FIRSTATTRIBUTE].ToString()), 1);

                                        // Package rows are matched by GUID in the same way as
                                        // detail rows.
                                        DataRow dtlSavePackageRow = tblCSPackageDtl.Rows.Find(currpackageDtlRow["GUID"]);
                                       
                                        if (dtlSavePackageRow == null)
                                        {
                                            // New package rows are attached to the saved header
                                            // through parentKey.
                                            dtlSavePackageRow = cs.AddPackageDetail(parentKey).DataRow;
                                            if (currpackageDtlRow["Guid"] != null && currpackageDtlRow["Guid"] != DBNull.Value)
                                                dtlSavePackageRow["Guid"] = new Guid(currpackageDtlRow["Guid"].ToString());
                                            else
                                                dtlSavePackageRow["Guid"] = Guid.NewGuid();
                                        }

                                        dtlSavePackageRow["Found"] = true;
                                        // Package rows use the reduced exclusion list, so
                                        // SmallestQty is copied from the source.
                                        XmlDocumentSaveData.UpdateRow(dtlSavePackageRow, currpackageDtlRow, excludesColDetailPackage, myDetailBooleanColumn, myDetailCustomColumnConverter, null);
                                        // Package rows get the same link and serial handling as
                                        // detail rows.
                                        errorMsg = AssginSpecialFields(dtlSavePackageRow, currpackageDtlRow, dbSetting, ds, cs.DocKey, saveProgress, cs.DataTableSerialNo, (string)cs.DocNo);
                                        if (errorMsg != "")
                                            WriteErrorLog(errorMsg);
                                    }
                                }
                            }
                        }
                    }

                    #region delete row which are not found
                   
                    // Existing rows that no incoming row matched are deleted. New rows are always
                    // marked, so they are never removed here.
                    foreach (DataRow rowNotFound in tblCSDtl.Select("Found=false OR Found IS NULL"))
                        rowNotFound.Delete();

                    foreach (DataRow rowNotFound in tblCSPackageDtl.Select("Found=false OR Found IS NULL"))
                        rowNotFound.Delete();

                    // Serial rows are deleted the same way. AddSerialNoTrans receives this table
                    // from AssginSpecialFields.
                    foreach (DataRow rowNotFound in cs.DataTableSerialNo.Select("Found=false OR Found IS NULL"))
                        rowNotFound.Delete();

                   
                    // The helper columns are removed before Save, so they never reach the
                    // database.
                    tblCSDtl.Columns.Remove("Found");
                    tblCSPackageDtl.Columns.Remove("Found");

                    cs.DataTableSerialNo.Columns.Remove("Found");

                    #endregion

                    // Net totals are recalculated only for a document that already existed, that
                    // is, when a positive DocKey was found.
                    if (Convert.ToInt32(dbValue) > 0)
                        cs.CalcNetTotal();

                    // Any DocNo that begins with "<<New" is replaced by the literal "<<New>>"
                    // before saving.
                    if (cs.DocNo.ToString().StartsWith("<<New"))
                        cs.DocNo=(CYDETOR.Data.DBString)"<<New>>";

                    cs.DisableCheckInactiveItem();
                    // The document is saved under the user chosen above.
                    cs.Save(userid);

                    // After a save that is not a cancel, each detail row with a full-transfer
                    // option and a non-empty list updates its source document. The source type is
                    // taken from the first of "QT", "SO" or "DO" that the list contains.
                    if (string.Compare(rowMaster["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) != 0)
                    {
                        foreach (DataRow FullTransferDtlRow in cs.DataTableDetail.Rows)
                        {
                            if (FullTransferDtlRow["FullTransferOption"] != DBNull.Value && FullTransferDtlRow["FullTransferFromDocList"].ToString().Trim() != "")
                            {
                                string fromDocType = "";
                                if (FullTransferDtlRow["FullTransferFromDocList"].ToString().Contains("QT"))
                                    fromDocType = "QT";
                                else if (FullTransferDtlRow["FullTransferFromDocList"].ToString().Contains("SO"))
                                    fromDocType = "SO";
                                else if (FullTransferDtlRow["FullTransferFromDocList"].ToString().Contains("DO"))
                                    fromDocType = "DO";

                                string toDocType = "CS";
                                long toDocKey = cs.DocKey;
                                object toDtlKey = DBNull.Value;

                                // An option greater than 1 also passes this detail row's DtlKey.
                                // Option 1 passes only the cash sale DocKey, with DBNull as the
                                // detail key.
                                if (Convert.ToInt32(FullTransferDtlRow["FullTransferOption"]) > 1)
                                    toDtlKey = Convert.ToInt64(FullTransferDtlRow["DtlKey"]);
                                XmlDocConverterHelper.UpdateFromDocTable(fromDocType, FullTransferDtlRow, myDBSetting, toDocType, toDocKey, toDtlKey);
                            }
                        }
                    }

                    List<object> args;
                    string constructCreatedLastModifiedUpdateSQL;

                    // A SET clause for the created and modified fields is built from the import
                    // row. It runs after Save, so these values overwrite what Save wrote, with
                    // DocNo added as the last parameter for the WHERE clause.
                    XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(rowMaster, out args, out constructCreatedLastModifiedUpdateSQL);

                    if (constructCreatedLastModifiedUpdateSQL != "")
                    {
                        args.Add(cs.DocNo.ToString());
                        dbSetting.ExecuteNonQuery("Update CS SET " + constructCreatedLastModifiedUpdateSQL + " WHERE DocNo=?", args.ToArray());
                    }
                    
                    // An optional pause after each saved document.
                    if (importCriteria.SleepTime > 0)
                        System.Threading.Thread.Sleep(importCriteria.SleepTime);
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    string appexErrorMessage = ex.Message;
                    // A missing serial number for a transfer gets extra guidance appended to the
                    // message.
                    if (ex is SerialNumber2.SNNotExistForTransfer)
                        appexErrorMessage += "For transfered serial number, you are required to import the stock in document together.";

                    string stackTrack;
                    // The stack trace is included only when the criteria ask for it.
                    if (importCriteria.ShowStackTrack == true)
                        stackTrack = Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);
                    else
                        stackTrack = "";

                    // The failure is logged and the loop goes on with the next master row.
                    WriteErrorLog(
                            Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave,
                                               DOCUMENTTYPE,
                                               rowMaster[FIRSTATTRIBUTE].ToString(), appexErrorMessage, stackTrack));
                }
            }
        }

        #endregion
        
        /// <summary>
        /// Builds empty parse tables with the column layout of the database tables, renames them,
        /// and adds the extra columns that LoadData's joins produce and that SaveData reads.
        /// </summary>
        private void CreateParseTables()
        {
            // "top 0" returns the schema only, with no rows.
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM CS", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM CSDtl", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM SerialNoTrans", false));

            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";

            // The payment document number joined in by LoadData gets a column, so it survives
            // parsing.
            DataColumn columnARPaymentDocNo = new DataColumn("ARPaymentDocNo");
            myParseDs.Tables["master"].Columns.Add(columnARPaymentDocNo);

            // PackageCode, FromDocDtlGUID and FullTransferFromDocNoList carry the package and
            // source links as codes and GUIDs in place of keys.
            DataColumn columnPackageCode = new DataColumn("PackageCode");
            myParseDs.Tables["detail"].Columns.Add(columnPackageCode);

            DataColumn columnFromDocDtlGUID = new DataColumn("FromDocDtlGUID");
            myParseDs.Tables["detail"].Columns.Add(columnFromDocDtlGUID);

            DataColumn FullTransferFromDocNoList = new DataColumn("FullTransferFromDocNoList");
            myParseDs.Tables["detail"].Columns.Add(FullTransferFromDocNoList);

            myParseDs.Tables[2].TableName = "serialNoTransSubDetail";

            // Exclusion columns are removed so that parsed tables match what WriteXML emits.
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");
            XmlDocumentParser.RemoveExcludeColumn(mySerialNoTransSubDetailExcludeColumn, myParseDs.Tables["serialNoTransSubDetail"], "");

            // The package table copies the detail schema after the exclusions are removed but
            // before foreignKey0 is added, so only detail rows get foreignKey0.
            DataTable packageDtlTable = myParseDs.Tables["detail"].Copy();
            packageDtlTable.TableName = "packageDetail";
            myParseDs.Tables.Add(packageDtlTable);

            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
        }

        /// <summary>
        /// Loads the cash sales for the given DocKeys, with joined payment numbers, package codes
        /// and source detail GUIDs. It then rewrites each FullTransferFromDocList entry from DocKey
        /// to GUID and fills FullTransferFromDocNoList with the matching document numbers, which
        /// SaveData later turns back into keys.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();
            string keysSql = "";

            // All keys are joined into one comma string and passed as a single parameter to
            // List(?) in each query.
            keysSql = CYDETOR.Misc.StringHelper.IListToCommaString(keys);

            string masterSql = "SELECT c.*, p.DocNo AS ARPaymentDocNo FROM CS c LEFT OUTER JOIN ARPayment p ON p.DocKey=c.ReferPaymentDocKey WHERE c.DocKey IN (SELECT * FROM List(?))";
            // FromDocDtlGUID is taken from the detail table of the source type named in
            // FromDocType. It is null for any other type.
            string detailSql = "SELECT d.*, p.PackageCode, FromDocDtlGUID = CASE WHEN d.FromDocType = 'QT' THEN (SELECT q.GUID FROM QTDTL q WHERE q.DtlKey=d.FromDocDtlKey) WHEN d.FromDocType = 'SO' THEN (SELECT s.GUID FROM SODTL s WHERE s.DtlKey=d.FromDocDtlKey) WHEN d.FromDocType = 'DO' THEN (SELECT do.GUID FROM DODTL do WHERE do.DtlKey=d.FromDocDtlKey) END FROM CSDtl d LEFT OUTER JOIN Package p ON p.DocKey=d.PackageDocKey WHERE d.DocKey IN (SELECT * FROM List(?))";
            string serialNoTransSubDetailSql = "SELECT * FROM SerialNoTrans WHERE DocKey IN(SELECT * FROM List(?))";

            DataTable dtblMaster = myDBSetting.GetDataTable(masterSql, false, keysSql);
            DataTable dtblDetail = myDBSetting.GetDataTable(detailSql, false, keysSql);
            DataTable dtblSerialNoTransSubDetail = myDBSetting.GetDataTable(serialNoTransSubDetailSql, false, keysSql);

            dtblMaster.TableName = "master";
            dtblDetail.TableName = "detail";
            dtblSerialNoTransSubDetail.TableName = "serialNoTransSubDetail";

            // A parallel list of source document numbers, with one slot for each entry of
            // FullTransferFromDocList.
            dtblDetail.Columns.Add("FullTransferFromDocNoList");
            // Rows are chosen by the prefix of the first entry, as in SaveData. Here the entries
            // still hold DocKeys.
            DataRow[] arrDRDtlQT = dtblDetail.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'QT%'");
            DataTable tblFromQT=new DataTable();
            
            if (arrDRDtlQT.Length > 0)
                tblFromQT = XmlDocConverterHelper.GetFromDocTableInfo("QT", arrDRDtlQT, "DocKey", myDBSetting);

            foreach (DataRow rowCurrDtl in arrDRDtlQT)
            {
                List<string> arrNos = new List<string>();
                string[] arrFullTransferFromDocList = rowCurrDtl["FullTransferFromDocList"].ToString().Split(',');
                
                for (int i = 0; i < arrFullTransferFromDocList.Length; i++)
                {
                    DataRow rowFQt = tblFromQT.Rows.Find(arrFullTransferFromDocList[i].Replace("QT", ""));
                    if (rowFQt != null)
                    {
                        // The DocKey text inside the entry is replaced by the GUID, so "QT"
                        // followed by the DocKey becomes "QT" followed by that document's GUID.
                        arrFullTransferFromDocList[i] = arrFullTransferFromDocList[i].Replace(rowFQt["DocKey"].ToString(), rowFQt["GUID"].ToString());
                        arrNos.Add(rowFQt[FIRSTATTRIBUTE].ToString());
                    }
                    else
                        arrNos.Add("");
                }
                rowCurrDtl["FullTransferFromDocList"]=CYDETOR.Misc.StringHelper.IListToCommaString(arrFullTransferFromDocList);
                rowCurrDtl["FullTransferFromDocNoList"]=CYDETOR.Misc.StringHelper.IListToCommaString(arrNos.ToArray());

            }

            // The same DocKey-to-GUID rewrite for "SO" lists.
            DataRow[] arrDRDtlSO = dtblDetail.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'SO%'");
            DataTable tblFromSO = new DataTable();
            if (arrDRDtlSO.Length > 0)
                tblFromSO = XmlDocConverterHelper.GetFromDocTableInfo("SO", arrDRDtlSO, "DocKey", myDBSetting);

            foreach (DataRow rowCurrDtl in arrDRDtlSO)
            {
                List<string> arrNos = new List<string>();
                string[] arrFullTransferFromDocList = rowCurrDtl["FullTransferFromDocList"].ToString().Split(',');

                for (int i = 0; i < arrFullTransferFromDocList.Length; i++)
                {
                    DataRow rowFSO = tblFromSO.Rows.Find(arrFullTransferFromDocList[i].Replace("SO", ""));
                    if (rowFSO != null)
                    {
                        // The DocKey is replaced by the GUID, and the document number is recorded
                        // at the same index.
                        arrFullTransferFromDocList[i] = arrFullTransferFromDocList[i].Replace(rowFSO["DocKey"].ToString(), rowFSO["GUID"].ToString());
                        arrNos.Add(rowFSO[FIRSTATTRIBUTE].ToString());
                    }
                    else
                        arrNos.Add("");
                }
                rowCurrDtl["FullTransferFromDocList"] = CYDETOR.Misc.StringHelper.IListToCommaString(arrFullTransferFromDocList);
                rowCurrDtl["FullTransferFromDocNoList"] = CYDETOR.Misc.StringHelper.IListToCommaString(arrNos.ToArray());

            }

            // The same rewrite for "DO" lists.
            DataRow[] arrDRDtlDO = dtblDetail.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'DO%'");
            DataTable tblFromDO = new DataTable();
            if (arrDRDtlDO.Length > 0)
                tblFromDO = XmlDocConverterHelper.GetFromDocTableInfo("DO", arrDRDtlDO, "DocKey", myDBSetting);


            foreach (DataRow rowCurrDtl in arrDRDtlDO)
            {
                List<string> arrNos = new List<string>();
                string[] arrFullTransferFromDocList = rowCurrDtl["FullTransferFromDocList"].ToString().Split(',');

                for (int i = 0; i < arrFullTransferFromDocList.Length; i++)
                {
                    DataRow rowFDO = tblFromDO.Rows.Find(arrFullTransferFromDocList[i].Replace("DO", ""));
                    if (rowFDO != null)
                    {
                        // The DocKey is replaced by the GUID, and the number is added to the
                        // parallel list.
                        arrFullTransferFromDocList[i] = arrFullTransferFromDocList[i].Replace(rowFDO["DocKey"].ToString(), rowFDO["GUID"].ToString());
                        arrNos.Add(rowFDO[FIRSTATTRIBUTE].ToString());
                    }
                    else
                        arrNos.Add("");
                }
                rowCurrDtl["FullTransferFromDocList"] = CYDETOR.Misc.StringHelper.IListToCommaString(arrFullTransferFromDocList);
                rowCurrDtl["FullTransferFromDocNoList"] = CYDETOR.Misc.StringHelper.IListToCommaString(arrNos.ToArray());

            }

            // Only non-null tables are added. WriteXML checks for the master table before writing.
            if (dtblMaster != null)
                ds.Tables.Add(dtblMaster);
            if (dtblDetail != null)
                ds.Tables.Add(dtblDetail);
            if (dtblSerialNoTransSubDetail != null)
                ds.Tables.Add(dtblSerialNoTransSubDetail);

            return ds;
        }

        /// <summary>
        /// Returns an error message, or an empty string when no link failed. It resolves the source
        /// detail GUID to a DtlKey in the source table named by FromDocType, sets or clears
        /// FromDocType, and adds the row's serial numbers to dtblSerialNo. Each branch sets the
        /// message only once, so at most one link error comes back.
        /// </summary>
        private string AssginSpecialFields(DataRow saveRow, DataRow sourceRow, DBSetting dbSetting, DataSet ds, long docKey, ProgressSaveTableUpdateDelegate saveProgress, DataTable dtblSerialNo,string docNo)
        {
            string result = "";
            // Both a GUID and a source type are needed to look up a link. Without them only the
            // FromDocType rules below apply.
            if (sourceRow["FromDocDtlGUID"] != DBNull.Value && sourceRow["FromDocType"] != DBNull.Value)
            {
                object dbValue;
                if (sourceRow["FromDocType"].ToString() == "QT")
                {
                    dbValue = dbSetting.ExecuteScalar("SELECT DtlKey FROM QTDtl WHERE GUID=?", sourceRow["FromDocDtlGUID"].ToString());
                    // A null scalar means no source detail row has this GUID, and the link is
                    // reported as not found.
                    if (dbValue != null)
                    {
                        saveRow["FromDocDtlKey"] = Convert.ToInt64(dbValue);
                        // The type is copied only together with a resolved key.
                        saveRow["FromDocType"] = sourceRow["FromDocType"].ToString();
                    }
                    else
                    {
                        result = Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfCS_QuotationNotFound, docNo, saveRow["ItemCode"].ToString(), sourceRow["FromDocNo"].ToString());
                    }
                }
                else if (sourceRow["FromDocType"].ToString() == "SO")
                {
                    // The same lookup against SODtl.
                    dbValue = dbSetting.ExecuteScalar("SELECT DtlKey FROM SODtl WHERE GUID=?", sourceRow["FromDocDtlGUID"].ToString());
                    if (dbValue != null)
                    {
                        saveRow["FromDocDtlKey"] = Convert.ToInt64(dbValue);
                        saveRow["FromDocType"] = sourceRow["FromDocType"].ToString();
                    }
                    else
                    {
                        result = Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfCS_SONotFound, docNo, saveRow["ItemCode"].ToString(), sourceRow["FromDocNo"].ToString());
                    }
                }
                else if (sourceRow["FromDocType"].ToString() == "DO")
                {
                    // The same lookup against DODtl.
                    dbValue = dbSetting.ExecuteScalar("SELECT DtlKey FROM DODtl WHERE GUID=?", sourceRow["FromDocDtlGUID"].ToString());
                    if (dbValue != null)
                    {
                        saveRow["FromDocDtlKey"] = Convert.ToInt64(dbValue);
                        saveRow["FromDocType"] = sourceRow["FromDocType"].ToString();
                    }
                    else
                    {
                        result = Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfCS_DONotFound, docNo, saveRow["ItemCode"].ToString(), sourceRow["FromDocNo"].ToString());
                    }
                }
            }

            // A full-transfer option above zero keeps the source type even when no detail key was
            // resolved.
            if ((short)Convert.ToDBInt16(sourceRow["FullTransferOption"]) > 0 && sourceRow["FromDocType"] != DBNull.Value )
            {
                saveRow["FromDocType"] = sourceRow["FromDocType"].ToString(); //to update FromDocList in the source document
            }
            else if ((short)Convert.ToDBInt16(sourceRow["FullTransferOption"]) <= 0 && saveRow["FromDocDtlKey"] == DBNull.Value)
            {
                //when not transferred and not assigned to any fromdoc
                saveRow["FromDocType"] = DBNull.Value; //incase of previous field updated from old document
            }
            #region Serial No
            // Serial rows are found through the source row's DtlKey and stored under the saved
            // row's DtlKey, together with its item code and source detail key.
            if (ds.Tables.Contains("serialNoTransSubDetail"))
            {
                // The import progress text for this document is passed to the helper.
                string errorMsg = Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, docNo);
                DataRow[] arrDR = ds.Tables["serialNoTransSubDetail"].Select("DtlKey=" + sourceRow["DtlKey"].ToString());

                if (arrDR.Length > 0)
                {
                    XmlDocConverterHelper.AddSerialNoTrans(arrDR, dtblSerialNo, docKey, Convert.ToInt64(saveRow["DtlKey"]),saveRow["ItemCode"].ToString(),
                        saveRow["FromDocDtlKey"], saveProgress, errorMsg, dbSetting);
                }                

            }
            #endregion
       

            // Serial-number problems are not reflected in this result. Only the link lookup sets
            // it.
            return result;
        }       
    }
}
