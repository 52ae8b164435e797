/*
 * Moves cancel-sales-order documents, stored in tables XS and XSDtl, between the database and XML
 * in both directions. WriteXML reads documents by DocKey through LoadData, writes one element per
 * document with nested Detail and PackageDetail elements, and collects the codes they reference
 * into masterXmlDocInput. ParseXML merges each incoming XML fragment into one shared parse DataSet
 * built by CreateParseTables. SaveData then writes a master/detail/packageDetail DataSet to the
 * database through CancelSOCommand. Sales order links travel by GUID: LoadData swaps SO DocKeys
 * for GUIDs on export, and SaveData swaps them back on import. SaveData reads myDBSetting, so
 * WriteXML or ParseXML must have run first on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using System.Threading;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.ItemPackage;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Sales.CancelSO;
using CYDETOR.TelroNex.ImportExport.ImportData;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Sales
{
    /// <summary>
    /// Implements IXmlDocumentConverter for the CancelSalesOrder type. One instance keeps parse
    /// state (myParseDs, myNewDocCount, myMasterXMLProvidedColumns) across successive ParseXML
    /// calls, so the same instance must be used for parsing and saving.
    /// </summary>
    public class XmlDocConverter_CancelSalesOrder : IXmlDocumentConverter
    {
        // Fields
        public const string DOCUMENTTYPE = "CancelSalesOrder";
        /// <summary>
        /// DocNo is the key attribute on each document element. It is also the column used to find
        /// an existing XS row when a document carries no GUID.
        /// </summary>
        public const string FIRSTATTRIBUTE = "DocNo";
        /// <summary>
        /// Accumulates parsed rows from every ParseXML call. Its tables are created once, on the
        /// first call, from the database schema.
        /// </summary>
        private DataSet myParseDs;
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Filled by ParseXML from the columns of the document element. SaveData passes it to
        /// UpdateRow for the master row.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        private List<string> myDetailExcludeColumn = new List<string>();
        private List<string> myDetailBooleanColumn = new List<string>();
        /// <summary>
        /// DtlType is the only detail column with a custom converter, mapped through the helper's
        /// ToXML and FromXML pair.
        /// </summary>
        private List<XmlCustomDataTypeColumnConverter> myDetailCustomColumnConverter = new List<XmlCustomDataTypeColumnConverter>();
        /// <summary>
        /// Assigned only by WriteXML and ParseXML. SaveData still reads it for the login user and
        /// for the sales order link helpers.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Running count handed to ResetNewDocNo, so placeholder numbers for new documents keep
        /// rising across ParseXML calls. It restarts at zero whenever the master parse table is
        /// empty.
        /// </summary>
        private int myNewDocCount;
        // Methods
        public XmlDocConverter_CancelSalesOrder()
        {
            // DocKey and DocNo are left out of the master columns; DocNo is passed separately as
            // FIRSTATTRIBUTE.
            myMasterExcludeColumn.AddRange(new string[] { "DocKey", FIRSTATTRIBUTE });
            myMasterBooleanColumn.AddRange(new string[] { "Cancelled"
                        ,"CanSync"
                        ,"InclusiveTax"
                        });
            // Detail keys that point at other database rows are excluded. The package link travels
            // as PackageCode and the sales order line link as FromDocDtlGUID, both added by
            // LoadData.
            myDetailExcludeColumn.AddRange(new string[] { "DocKey", "PackageDocKey", "FromDocDtlKey" });
            myDetailBooleanColumn.AddRange(new string[] { "MainItem"
                        ,"Transferable"
                        ,"PrintOut"
                        ,"AddToSubTotal"
                        ,"StockReceived"
                        });
            myDetailCustomColumnConverter.AddRange(new List<XmlCustomDataTypeColumnConverter>() { new XmlCustomDataTypeColumnConverter("DtlType", new ToXMLDataTypeDelegate(XmlDocConverterHelper.DtlTypeToXML), new FromXMLDataTypeDelegate(XmlDocConverterHelper.DtlTypeFromXML)) });
            myParseDs = new DataSet();
            myNewDocCount = 0;
        }

        public string DocumentType
        {
            get
            {
                return XmlDocConverter_CancelSalesOrder.DOCUMENTTYPE;
            }
        }
        public DataSet DS
        {
            get
            {
                return myParseDs;
            }
        }
        public List<string> MasterXMLProvidedColumnList
        {
            get
            {
                return myMasterXMLProvidedColumns;
            }
        }
        /// <summary>
        /// keys are XS DocKeys. Nothing is written when LoadData yields no master table.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;
            // The caller's action is restored at the top of each pass. Without this, a Cancel
            // chosen for one cancelled document would carry over to every document after it.
            XmlAction XmlActionChanged = xmlAction;
            DataSet da = LoadData(keys);
            if (!da.Tables.Contains("master")) return;
            DataTable masterTable = da.Tables["master"];
            DataTable detailTable = da.Tables["detail"];
            // Each list gathers distinct referenced codes. Blank values from null columns are
            // included, since DBNull.ToString() is empty. The lists are handed to
            // masterXmlDocInput once all documents are written.
            List<string> debtorList = new List<string>();
            List<string> displayTerm = new List<string>();
            List<string> salesAgentList = new List<string>();
            List<string> taxTypeList = new List<string>();
            List<string> currencyList = new List<string>();
            List<string> users = new List<string>();
            List<string> items = new List<string>();
            List<string> locations = new List<string>();
            List<string> projects = new List<string>();
            List<string> depts = new List<string>();
            List<string> fontStyles = new List<string>();
            List<string> packages = new List<string>();

            foreach (DataRow masterRow in masterTable.Rows)
            {
                XmlActionChanged = xmlAction;
                if (!users.Contains(masterRow["LastModifiedUserID"].ToString()))
                    users.Add(masterRow["LastModifiedUserID"].ToString());
                if (!users.Contains(masterRow["CreatedUserID"].ToString()))
                    users.Add(masterRow["CreatedUserID"].ToString());
                if (!debtorList.Contains(masterRow["DebtorCode"].ToString()))
                    debtorList.Add(masterRow["DebtorCode"].ToString());
                if (!displayTerm.Contains(masterRow["DisplayTerm"].ToString()))
                    displayTerm.Add(masterRow["DisplayTerm"].ToString());
                if (!salesAgentList.Contains(masterRow["SalesAgent"].ToString()))
                    salesAgentList.Add(masterRow["SalesAgent"].ToString());
                if (!taxTypeList.Contains(masterRow["Footer1TaxType"].ToString()))
                    taxTypeList.Add(masterRow["Footer1TaxType"].ToString());
                if (!taxTypeList.Contains(masterRow["Footer2TaxType"].ToString()))
                    taxTypeList.Add(masterRow["Footer2TaxType"].ToString());
                if (!taxTypeList.Contains(masterRow["Footer3TaxType"].ToString()))
                    taxTypeList.Add(masterRow["Footer3TaxType"].ToString());
                if (!currencyList.Contains(masterRow["CurrencyCode"].ToString()))
                    currencyList.Add(masterRow["CurrencyCode"].ToString());
                // A document stored as cancelled is exported with the Cancel action, whatever
                // action the caller asked for.
                if (Convert.TextToBoolean(masterRow["Cancelled"])) XmlActionChanged = XmlAction.Cancel;
                // Opens the document element. Its end element is written only after all its
                // details, so the detail elements nest inside it.
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, XmlActionChanged, masterRow, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                if (detailTable != null)
                {
                    // Lines are matched on the numeric DocKey and written in stored seq order.
                    foreach (DataRow detailRow in detailTable.Select("DocKey=" + masterRow["DocKey"].ToString(), "seq"))
                    {
                        // Only top-level lines are written at this level. A row with both an
                        // ItemCode and a ParentDtlKey is written only as a component under its
                        // parent line. Referenced codes are collected only from these top-level
                        // rows.
                        if (detailRow["ItemCode"].ToString().Trim().Length == 0 || detailRow["ParentDtlKey"].ToString().Trim().Length == 0)
                        {
                            // A line that points at a package gets its components from the same
                            // detail table, where ParentDtlKey equals this line's DtlKey.
                            bool pkg = detailRow["PackageDocKey"].ToString().Trim().Length > 0;
                            if (!items.Contains(detailRow["ItemCode"].ToString()))
                                items.Add(detailRow["ItemCode"].ToString());
                            if (!locations.Contains(detailRow["Location"].ToString()))
                                locations.Add(detailRow["Location"].ToString());
                            if (!projects.Contains(detailRow["projNo"].ToString()))
                                projects.Add(detailRow["projNo"].ToString());
                            if (!depts.Contains(detailRow["deptNo"].ToString()))
                                depts.Add(detailRow["deptNo"].ToString());
                            if (!taxTypeList.Contains(detailRow["TaxType"].ToString()))
                                taxTypeList.Add(detailRow["TaxType"].ToString());
                            if (!fontStyles.Contains(detailRow["fontStyle"].ToString()))
                                fontStyles.Add(detailRow["fontStyle"].ToString());
                            if ((detailRow["PackageDocKey"].ToString().Trim().Length > 0) && !packages.Contains(detailRow["PackageDocKey"].ToString()))
                                packages.Add(detailRow["PackageDocKey"].ToString());

                            XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction, detailRow, myDetailExcludeColumn, myDetailBooleanColumn, myDetailCustomColumnConverter);
                            if (pkg)
                            {
                                // Each component element is opened and closed at once, so it nests
                                // inside the still-open Detail element, in Seq order.
                                foreach (DataRow pkgDtlRow in detailTable.Select("ParentDtlKey=" + detailRow["DtlKey"].ToString(), "Seq"))
                                {
                                    XmlDocumentWriter.WriteStartElement(xmlWriter, "PackageDetail", "", XmlAction.NoAction, pkgDtlRow, myDetailExcludeColumn, myDetailBooleanColumn, myDetailCustomColumnConverter);
                                    XmlDocumentWriter.WriteEndElement(xmlWriter);
                                }
                            }
                            XmlDocumentWriter.WriteEndElement(xmlWriter);
                        }
                    }
                }
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }

            // Each list is registered under its master-data type name, so the caller receives
            // every code these documents refer to, grouped by type.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(debtorList, ref masterXmlDocInput, "Debtor");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(displayTerm, ref masterXmlDocInput, "DisplayTerm");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(salesAgentList, ref masterXmlDocInput, "SalesAgent");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(taxTypeList, ref masterXmlDocInput, "TaxType");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(currencyList, ref masterXmlDocInput, "Currency");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(users, ref masterXmlDocInput, "Users");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(items, ref masterXmlDocInput, "Item");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(locations, ref masterXmlDocInput, "Location");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(projects, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(depts, ref masterXmlDocInput, "Dept");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(fontStyles, ref masterXmlDocInput, "FontStyle");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(packages, ref masterXmlDocInput, "Package");
        }

        /// <summary>
        /// Call once per incoming XML fragment. Rows accumulate in myParseDs, which the DS property
        /// exposes.
        /// </summary>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;
            // The parse tables are built from the database schema on first use. That needs
            // myDBSetting, which is why it is assigned just above.
            if (myParseDs.Tables.Count == 0) CreateParseTables();
            // An empty master table means no parsed documents are pending, so placeholder
            // numbering restarts from zero.
            if (myParseDs.Tables["master"].Rows.Count == 0)
                myNewDocCount = 0;
            DataSet ds = new DataSet();
            // ReadXml infers one table per element name, giving tables named CancelSalesOrder,
            // Detail and PackageDetail.
            ds.ReadXml(reader);
            if (xmlCreator == XmlCreator.ThirdParty)
            {
                // For third-party XML, keys and Seq are reset from an offset equal to the detail
                // plus package rows already parsed. For example, with 5 detail and 2 package rows
                // already held, the offset passed is 7.
                XmlDocConverterHelper.ResetKeyNSeq(ds, myParseDs.Tables["detail"].Rows.Count + myParseDs.Tables["packageDetail"].Rows.Count);
            }
            List<string> splitItems;
            // Replaces new-document numbers in the XML and returns the updated running count.
            // splitItems is passed only to the Detail table parse.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(ds, DOCUMENTTYPE, FIRSTATTRIBUTE, myNewDocCount, out splitItems);
            foreach (DataTable _t in ds.Tables)
            {
                switch (_t.TableName)
                {
                    // Tables with any other name are ignored. Each case merges only if the
                    // matching parse table exists.
                    case DOCUMENTTYPE:
                        // Records which master columns this XML actually supplied, before its rows
                        // are merged into the master parse table.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, _t);
                        if (myParseDs.Tables.Contains("master"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], _t, new List<string>());
                        break;
                    case "Detail":
                        if (myParseDs.Tables.Contains("detail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], _t, splitItems);
                        break;
                    case "PackageDetail":
                        if (myParseDs.Tables.Contains("packageDetail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["packageDetail"], _t, new List<string>());
                        break;
                }
            }
        }

        /// <summary>
        /// Expects ds to hold master, detail and packageDetail tables shaped as in
        /// CreateParseTables. Each master row is saved in its own try block, so an AppException on
        /// one document is logged and the next document still runs.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            List<string> docExcludeColumns = new List<string>();
            List<string> detailExcludeColumns = new List<string>();
            bool showProgress = saveProgress != null;
            string error = "";
            // Totals and the local-currency and tax-derived amounts are not copied from the XML.
            // For existing documents CalcNetTotal recomputes the net total before saving.
            docExcludeColumns.AddRange(new string[] {"ImportAction"
                        ,"Footer1LocalAmt"
                        ,"Footer2LocalAmt"
                        ,"Footer3LocalAmt"
                        ,"Total"
                        ,"NetTotal"
                        ,"LocalNetTotal"
                        ,"AnalysisNetTotal"
                        ,"LocalAnalysisNetTotal"
                        ,"LocalTax"
                        ,"TaxCurrencyTax"
                        ,"LocalTaxableAmt"
                        ,"TaxCurrencyTaxableAmt"
                        ,"LocalExTax"
                        });
            // Keys and derived amounts are dropped from detail rows. Package rows reuse this list
            // without SmallestQty.
            detailExcludeColumns.AddRange(new string[] {"DtlKey", "SmallestQty", "SmallestUnitPrice", "FromDocType", "FromDocDtlKey", "PackageDocKey", "ParentDtlKey", "SubTotalExTax", "LocalTax", "TaxCurrencyTax", "LocalTaxableAmt", "TaxCurrencyTaxableAmt", "LocalSubTotal", "Guid", "foreignKey0"
                                                    , "Seq" });

            if (!ds.Tables.Contains("master")) return;
            DataTable masterTable = ds.Tables["master"];
            DataTable detailTable = null;
            if (ds.Tables.Contains("detail"))
            {
                // Works on a copy of the detail table, so the sales order link rewrites below
                // leave the caller's DataSet untouched.
                detailTable = ds.Tables["detail"].Copy();
                DataTable _masterTable = masterTable.Copy();
                // DocKeyFromDB holds the DocKey of the XS row already in the database for each
                // incoming document. It stays null when the document is not found.
                _masterTable.Columns.Add("DocKeyFromDB", typeof(string));
                foreach (DataRow dr in _masterTable.Rows)
                {
                    string colName;
                    // GUID is used as the lookup key when the column exists and the value is
                    // non-blank; otherwise DocNo is used.
                    if (masterTable.Columns.Contains("GUID") && dr["GUID"].ToString().Length > 0)
                        colName = "GUID";
                    else
                        colName = FIRSTATTRIBUTE;
                    object value = dbSetting.ExecuteScalar(string.Format("SELECT DocKey FROM XS WHERE {0}=?", colName), dr[colName].ToString());
                    if (Convert.ToInt64(value) > 0) dr["DocKeyFromDB"] = value.ToString();
                }
                // Keying the copy by DocNo lets each detail row reach its own document through
                // foreignKey0.
                _masterTable.PrimaryKey = new[] { _masterTable.Columns[FIRSTATTRIBUTE] };
                // Only lines whose full-transfer list starts with SO are resolved. Each entry is
                // SO followed by a sales order GUID, in the form LoadData produces.
                DataRow[] SODetailRows = detailTable.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'SO%'");
                DataTable FromDocTable = new DataTable();
                if (SODetailRows.Length > 0)
                    FromDocTable = XmlDocConverterHelper.GetFromDocTableInfo("SO", SODetailRows, "GUID", myDBSetting);
                foreach (DataRow dr in SODetailRows)
                {
                    string[] subLists = dr["FullTransferFromDocList"].ToString().Split(',');
                    string[] docNoSubLists = dr["FullTransferFromDocNoList"].ToString().Split(',');
                    int ctrOfChangedDocs = 0;
                    for (int i = 0; i < subLists.Length; i++)
                    {
                        // Strips the SO prefix and looks up the remaining GUID in FromDocTable.
                        DataRow tgtDr = FromDocTable.Rows.Find(subLists[i].Replace("SO", ""));
                        if (tgtDr != null)
                        {
                            // HaveTargetDocKeyOrNot is true when this document is not yet in the
                            // database.
                            bool HaveTargetDocKeyOrNot = _masterTable.Rows.Find(dr["foreignKey0"])["DocKeyFromDB"] == DBNull.Value;
                            // An order not yet transferred can be linked freely. Its GUID is
                            // swapped back to the local DocKey, and the entry is counted as kept.
                            if (!Convert.ToBoolean(tgtDr["IsTransfer"]))
                            {
                                subLists[i] = subLists[i].Replace(tgtDr["GUID"].ToString(), tgtDr["DocKey"].ToString());
                                ctrOfChangedDocs++;
                            }
                            else
                            {
                                if (!HaveTargetDocKeyOrNot && _masterTable.Rows.Find(dr["foreignKey0"])["DocKeyFromDB"].ToString() == tgtDr["ToDocKey"].ToString())
                                {
                                    subLists[i] = subLists[i].Replace(tgtDr["GUID"].ToString(), tgtDr["DocKey"].ToString());
                                    ctrOfChangedDocs++;
                                }
                                else
                                {
                                    WriteErrorLog(Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_FailToAssignLinkOfXS_SOTransfered, new object[] { dr["foreignKey0"].ToString(), (i < docNoSubLists.Length ? docNoSubLists[i] : "") }));
                                    subLists[i] = "";
                                }
                            }
                        }
                        else
                        {
                            // An order missing from FromDocTable is logged as cancelled, and its
                            // entry is blanked.
                            WriteErrorLog(Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_FailToAssignLinkOfXS_SOCancelled, new object[] { dr["foreignKey0"].ToString(), (i < docNoSubLists.Length ? docNoSubLists[i] : "") }));
                            subLists[i] = "";
                        }
                    }

                    // Rejoins the entries and trims a single leading or trailing comma left by a
                    // blanked first or last entry. docNoSubLists is read by position only for the
                    // error messages above.
                    string nSubList = StringHelper.IListToCommaString(subLists).Trim();
                    if (nSubList.EndsWith(","))
                        nSubList = nSubList.Substring(0, nSubList.Length - 1);
                    if (nSubList.StartsWith(","))
                        nSubList = nSubList.Substring(1, nSubList.Length - 1);

                    // When no entry is left, every link field on the line is cleared, so it saves
                    // as a plain line.
                    if (nSubList.Trim() == "")
                    {
                        dr["FromDocType"] = DBNull.Value;
                        dr["FromDocNo"] = DBNull.Value;
                        dr["FromDocDtlGUID"] = DBNull.Value;
                        dr["FullTransferOption"] = DBNull.Value;
                        dr["FullTransferFromDocList"] = DBNull.Value;
                    }
                    else
                    {
                        // When some entries were dropped, the single-source fields are cleared but
                        // the remaining list is kept. When every entry survived, only the
                        // rewritten list is stored.
                        if (ctrOfChangedDocs < subLists.Length)
                        {
                            dr["FromDocType"] = DBNull.Value;
                            dr["FromDocNo"] = DBNull.Value;
                            dr["FromDocDtlGUID"] = DBNull.Value;
                            dr["FullTransferFromDocList"] = nSubList;
                        }
                        else
                        {
                            dr["FullTransferFromDocList"] = nSubList;
                        }
                    }
                }
            }
            // Both commands are created once and reused for every document in the loop.
            CancelSOCommand docCmd = CancelSOCommand.Create(dbSetting);
            ItemPackageMaintainanceCommand pkgCmd = ItemPackageMaintainanceCommand.Create(dbSetting);
            foreach (DataRow masterRow in masterTable.Rows)
            {
                error = "";
                try
                {
                    // In this method, progress code 1 marks work on a document, 2 a rejected
                    // import action, and 3 a delete or a status-only change.
                    if (showProgress) saveProgress(Localizer.GetString((Enum)ImportExportStringId.Code_Import, new object[] { DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString() }), 1);
                    string colName;
                    if (masterTable.Columns.Contains("GUID") && masterRow["GUID"].ToString().Length > 0)
                        colName = "GUID";
                    else
                        colName = FIRSTATTRIBUTE;
                    object value = dbSetting.ExecuteScalar(string.Format("SELECT DocKey FROM XS WHERE {0}=?", colName), masterRow[colName].ToString());
                    // isDocKeyExisted is 1 when the lookup returned a non-empty value, and 0
                    // otherwise.
                    int isDocKeyExisted = 0;
                    if (value != null && value.ToString().Length > 0)
                        isDocKeyExisted = 1;
                    // An empty result means the action suits whether the document exists.
                    // Otherwise the result is a message format, except the word Reference, which
                    // skips the document without logging anything.
                    error = XmlDocumentSaveData.ValidateImportAction(isDocKeyExisted, masterRow["ImportAction"].ToString());
                    if (error != "")
                    {
                        if (showProgress) saveProgress(Localizer.GetString((Enum)ImportExportStringId.Code_Import, new object[] { DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString() }), 2);
                        if (string.Compare(error, XmlAction.Reference.ToString(), true) != 0)
                            WriteErrorLog(string.Format(error, FIRSTATTRIBUTE, masterRow[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));
                        continue;
                    }
                    // Saves are attributed to the XML's LastModifiedUserID when present, and
                    // otherwise to the logged-in user.
                    string usr = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
                    if (masterRow["LastModifiedUserID"] != DBNull.Value) usr = masterRow["LastModifiedUserID"].ToString();
                    CancelSO document;
                    if (Convert.ToInt32(isDocKeyExisted) > 0)
                    {
                        document = docCmd.Edit(Convert.ToInt64(value));
                        // Delete removes the existing document and moves on, without reading any
                        // details.
                        if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                            if (showProgress) saveProgress(Localizer.GetString((Enum)ImportExportStringId.Code_Import, new object[] { DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString() }), 3);
                            docCmd.Delete(document.DocKey);
                            continue;
                        }
                        else if (importCriteria.DoNotUpdateSameDoc)
                        {
                            // With DoNotUpdateSameDoc set, an existing document only has its
                            // Cancelled flag changed for Cancel or UnCancel and is saved without
                            // touching lines. Any other action leaves it as it was.
                            if (showProgress) saveProgress(Localizer.GetString((Enum)ImportExportStringId.Code_Import, new object[] { DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString() }), 3);
                            document.DisableCheckInactiveItem();
                            if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            {
                                document.MasterRow["Cancelled"] = Convert.BooleanToText(true);
                                document.Save(usr);
                            }else if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                            {
                                document.MasterRow["Cancelled"] = Convert.BooleanToText(false);
                                document.Save(usr);
                            }
                            continue;
                        }
                        else
                        {
                            // Otherwise Cancel or UnCancel sets the flag, and the document falls
                            // through to the full update below.
                            if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            {
                                document.MasterRow["Cancelled"] = Convert.BooleanToText(true);
                            }
                            else if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                            {
                                document.MasterRow["Cancelled"] = Convert.BooleanToText(false);
                            }
                        }
                    }
                    else
                    {
                        // Delete, Cancel and UnCancel need an existing document, so for a document
                        // not found they are logged and skipped.
                        if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0 ||
                            string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0 ||
                            string.Compare(masterRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                        {
                            WriteErrorLog(string.Format(Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_CannotFindDoc, new object[] {masterRow["ImportAction"].ToString(),DOCUMENTTYPE,masterRow[FIRSTATTRIBUTE].ToString()})));
                            continue;
                        }
                        document = docCmd.AddNew();
                    }

                    // Copies the XML master columns onto the document row, skipping the derived
                    // totals listed above.
                    XmlDocumentSaveData.UpdateRow(document.MasterRow, masterRow, docExcludeColumns, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);
                    DataTable docDtlTable = document.DataTableDetail;
                    // The temporary Found column marks lines matched by GUID. Unmarked lines are
                    // deleted after the loop, so lines absent from the XML are removed from the
                    // document.
                    docDtlTable.Columns.Add(new DataColumn("Found", typeof(bool)));
                    docDtlTable.PrimaryKey = new DataColumn[] { docDtlTable.Columns["GUID"] };
                    DataTable docPkgDtlTable = document.DataTablePackageDetail;
                    docPkgDtlTable.Columns.Add(new DataColumn("Found", typeof(bool)));
                    docPkgDtlTable.PrimaryKey = new DataColumn[] { docPkgDtlTable.Columns["GUID"] };

                    if (detailTable != null)
                    {
                        // Lines are matched to this document by foreignKey0 equal to its DocNo as
                        // it stands now. This is why the placeholder rename comes only after this
                        // loop.
                        foreach (DataRow detailRow in detailTable.Select("foreignKey0='" + StringHelper.ToSingleQuoteString(document.DocNo) + "'", "Seq"))
                        {
                            if (showProgress) saveProgress(Localizer.GetString((Enum)ImportExportStringId.Code_Import, new object[] { DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString() }), 1);
                            // A line whose GUID is already on the document is updated in place.
                            // Otherwise a new line is added, carrying the XML's Guid or a fresh
                            // one.
                            DataRow docDtl = docDtlTable.Rows.Find(detailRow["GUID"]);
                            bool promoType = detailRow["PackageCode"].ToString().Trim().Length > 0;
                            if (docDtl == null)
                            {
                                docDtl = document.AddDetail().DetailRow;
                                if (detailRow["Guid"] != null && detailRow["Guid"] != DBNull.Value)
                                    docDtl["Guid"] = new Guid(detailRow["Guid"].ToString());
                                else
                                    docDtl["Guid"] = Guid.NewGuid();
                            }
                            docDtl["Found"] = true;
                            XmlDocumentSaveData.UpdateRow(docDtl, detailRow, detailExcludeColumns, myDetailBooleanColumn, myDetailCustomColumnConverter);
                            // Resolves the sales order line link. A failure is logged, but the
                            // line is still saved.
                            error = AssginSpecialFields(docDtl, detailRow, dbSetting, document.DocNo);
                            if(error != "") WriteErrorLog(error);
                            if (promoType)
                            {
                                // Package rows keep SmallestQty from the XML, unlike top-level
                                // lines.
                                List<string> excludesColDetailPackage = new List<string>();
                                detailExcludeColumns.ForEach(delegate(string columnName)
                                {
                                    if (columnName != "SmallestQty") excludesColDetailPackage.Add(columnName);
                                });
                                ItemPackageMaintainance pkg = pkgCmd.View(detailRow["PackageCode"].ToString());
                                // An unknown PackageCode is logged and that line's components are
                                // skipped. The line itself stays on the document, already marked
                                // Found.
                                if (pkg == null)
                                {
                                    WriteErrorLog(Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_FailFindPackage,new object[] {detailRow["PackageCode"].ToString(),document.DocNo}));
                                    continue;
                                }
                                docDtl["PackageDocKey"] = pkg.DocKey;
                                // New components attach to dtlKey, the document's own key for this
                                // line. The XML components are found by the XML-side DtlKey of the
                                // source row.
                                long dtlKey = Convert.ToInt64(docDtl["DtlKey"]);
                                foreach (DataRow pkgRow in ds.Tables["packageDetail"].Select("ParentDtlKey=" + detailRow["DtlKey"].ToString(), "Seq"))
                                {
                                    if (showProgress) saveProgress(Localizer.GetString((Enum)ImportExportStringId.Code_Import, new object[] { DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString() }), 1);
                                    DataRow docPkgDtl = docPkgDtlTable.Rows.Find(pkgRow["GUID"]);
                                    if (docPkgDtl == null)
                                    {
                                        docPkgDtl = document.AddPackageDetail(dtlKey).DataRow;
                                        if (pkgRow["Guid"] != null && pkgRow["Guid"] != DBNull.Value)
                                            docPkgDtl["Guid"] = new Guid(pkgRow["Guid"].ToString());
                                        else
                                            docPkgDtl["Guid"] = Guid.NewGuid();
                                    }
                                    docPkgDtl["Found"] = true;
                                    XmlDocumentSaveData.UpdateRow(docPkgDtl, pkgRow, excludesColDetailPackage, myDetailBooleanColumn, myDetailCustomColumnConverter);
                                    error = AssginSpecialFields(docPkgDtl, pkgRow, dbSetting, document.DocNo);
                                    if (error != "") WriteErrorLog(error);
                                }
                            }
                        }
                    }
                    // DataRow.Delete marks rows loaded from the database as deleted rather than
                    // dropping them from the table.
                    foreach (DataRow docDtl in docDtlTable.Select("Found=false OR Found IS NULL"))
                        docDtl.Delete();
                    foreach (DataRow docPkgDtl in docPkgDtlTable.Select("Found=false OR Found IS NULL"))
                        docPkgDtl.Delete();
                    // Found is removed before Save.
                    docDtlTable.Columns.Remove("Found");
                    docPkgDtlTable.Columns.Remove("Found");
                    // Only existing documents have their net total recalculated here.
                    if (Convert.ToInt32(isDocKeyExisted) > 0) document.CalcNetTotal();
                    // Any placeholder DocNo beginning with <<New is reduced to <<New>> just before
                    // saving.
                    if (document.DocNo.ToString().StartsWith("<<New"))
                        document.DocNo = "<<New>>";
                    document.DisableCheckInactiveItem();
                    document.Save(usr);
                    // Unless the action is Cancel, each saved line with a transfer option and a
                    // non-empty source list updates the sales order it came from.
                    if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) != 0)
                    {
                        foreach (DataRow docDtl in document.DataTableDetail.Rows)
                        {
                            if (docDtl["FullTransferOption"] != DBNull.Value && docDtl["FullTransferFromDocList"].ToString().Trim() != "")
                            {
                                string fromDocType = "";
                                if (docDtl["FullTransferFromDocList"].ToString().Contains("SO")) fromDocType = "SO";
                                string toDocType = "XS";
                                long toDocKey = document.DocKey;
                                object toDocDtlKey = DBNull.Value;
                                // An option above 1 also passes this line's DtlKey; otherwise only
                                // the document key is given.
                                if (Convert.ToInt32(docDtl["FullTransferOption"]) > 1)
                                    toDocDtlKey = Convert.ToInt64(docDtl["DtlKey"]);
                                XmlDocConverterHelper.UpdateFromDocTable(fromDocType, docDtl, myDBSetting, toDocType, toDocKey, toDocDtlKey);
                            }
                        }
                    }
                    List<object> arraySet;
                    string strSet;
                    // Created and last-modified values from the XML are written by a direct UPDATE
                    // after Save, so they are the last values stored. Nothing runs when the SET
                    // clause is empty.
                    XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(masterRow, out arraySet, out strSet);
                    {
                        if (strSet != "")
                        {
                            arraySet.Add(document.DocNo.ToString());
                            dbSetting.ExecuteNonQuery("Update XS SET " + strSet + " WHERE DocNo=?", arraySet.ToArray());
                        }
                        // Optional pause between documents.
                        if (importCriteria.SleepTime > 0)
                            Thread.Sleep(importCriteria.SleepTime);
                    }
                }
                catch (AppException appEx)
                {
                    // Only AppException is caught here. The stack trace is added to the log line
                    // only when ShowStackTrack is set.
                    string strStackTrack = "";
                    if (importCriteria.ShowStackTrack)
                        strStackTrack = Localizer.GetString((Enum)ImportExportStringId.Code_StackTrack, new object[] { appEx.StackTrace });
                    WriteErrorLog(Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_FailToSave, new object[] { DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString(), appEx.Message,strStackTrack }));
                }
            }
        }

        /// <summary>
        /// Builds empty tables shaped like XS and XSDtl from top 0 queries. It then adds the
        /// columns that XML carries in place of foreign keys, removes the excluded columns, and
        /// clones detail as packageDetail.
        /// </summary>
        private void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM XS", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM XSDtl", false));
            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";
            myParseDs.Tables["detail"].Columns.Add("PackageCode");
            myParseDs.Tables["detail"].Columns.Add("FromDocDtlGUID");
            myParseDs.Tables["detail"].Columns.Add("FullTransferFromDocNoList");
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");
            // packageDetail is copied before foreignKey0 is added, so only detail carries the link
            // to its document's DocNo.
            DataTable packageDetail = myParseDs.Tables["detail"].Copy();
            packageDetail.TableName = "packageDetail";
            myParseDs.Tables.Add(packageDetail);
            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
        }

        /// <summary>
        /// keys are joined into one comma string and passed as the single List(?) parameter of both
        /// queries.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet dataset = new DataSet();
            string sqlParm = "";
            sqlParm = StringHelper.IListToCommaString(keys);
            string masterSql;
            masterSql = "SELECT * FROM XS WHERE DocKey IN (SELECT * FROM List(?))";
            string detailSql;
            // The detail query adds PackageCode from Package and the GUID of the source SODtl
            // line, so the XML carries codes and GUIDs instead of local keys.
            detailSql = "SELECT s.*, p.PackageCode, (SELECT q.GUID FROM SODtl q WHERE q.DtlKey=s.FromDocDtlKey) AS FromDocDtlGUID FROM XSDtl s LEFT OUTER JOIN Package p ON p.DocKey=s.PackageDocKey WHERE s.DocKey IN (SELECT * FROM List(?))";
            DataTable dtMaster = myDBSetting.GetDataTable(masterSql, false, sqlParm);
            DataTable dtDetail = myDBSetting.GetDataTable(detailSql, false, sqlParm);
            dtMaster.TableName = "master";
            dtDetail.TableName = "detail";
            dtDetail.Columns.Add("FullTransferFromDocNoList");
            // Gathers every SO DocKey named in full-transfer lists, so their DocNo and GUID are
            // fetched in one query.
            DataRow[] SODetailRows = dtDetail.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'SO%'");
            List<string> docKeyList = new List<string>();
            foreach (DataRow dr in SODetailRows)
            {
                foreach (string docKey in dr["FullTransferFromDocList"].ToString().Split(','))
                    docKeyList.Add(docKey.Replace("SO", ""));
            }
            string docKeys = StringHelper.IListToCommaString(docKeyList.ToArray());
            string docSql = "SELECT dockey, docNo, GUID FROM SO WHERE DocKey IN (SELECT * FROM List(?))";
            DataTable dtSO = myDBSetting.GetDataTable(docSql, false, docKeys);
            dtSO.PrimaryKey = new DataColumn[] { dtSO.Columns["DocKey"] };
            // For each linked line, builds a DocNo list with one slot per entry. SaveData reads
            // that list by position when it reports a link it cannot restore.
            foreach (DataRow dr in SODetailRows)
            {
                List<string> docNoList = new List<string>();
                string[] subLists = dr["FullTransferFromDocList"].ToString().Split(',');
                for (int i = 0; i < subLists.Length; i++)
                {
                    DataRow tgtDr = dtSO.Rows.Find(subLists[i].Replace("SO", ""));
                    if (tgtDr != null)
                    {
                        // Only DocKeys that are found are swapped. An order that is missing keeps
                        // its DocKey, and it gets a blank DocNo, so the two lists stay in step.
                        subLists[i] = subLists[i].Replace(tgtDr["DocKey"].ToString(), tgtDr["GUID"].ToString());
                        docNoList.Add(tgtDr[FIRSTATTRIBUTE].ToString());
                    }
                    else
                        docNoList.Add("");
                }

                dr["FullTransferFromDocList"] = StringHelper.IListToCommaString(subLists);
                dr["FullTransferFromDocNoList"] = StringHelper.IListToCommaString(docNoList.ToArray());
            }
            if (dtMaster != null)
                dataset.Tables.Add(dtMaster);
            if (dtDetail != null)
                dataset.Tables.Add(dtDetail);
            return dataset;
        }

        /// <summary>
        /// Looks up the SODtl DtlKey of a sales-order-linked line by its FromDocDtlGUID and writes
        /// it with FromDocType. Returns an error message when the GUID is not found, and an empty
        /// string otherwise, including for lines without an SO link.
        /// </summary>
        private string AssginSpecialFields(DataRow saveRow, DataRow sourceRow, DBSetting dbSetting,string docNo)
        {
            string error = "";
            if (sourceRow["FromDocDtlGUID"] != DBNull.Value && sourceRow["FromDocType"] != DBNull.Value &&
                sourceRow["FromDocType"].ToString() == "SO")
            {
                object value = dbSetting.ExecuteScalar("SELECT DtlKey FROM SODtl WHERE GUID=?", sourceRow["FromDocDtlGUID"].ToString());
                if (value != null)
                {
                    saveRow["FromDocDtlKey"] = Convert.ToInt64(value);
                    saveRow["FromDocType"] = sourceRow["FromDocType"].ToString();
                }
                else
                    error = Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_FailToAssignLinkOfXS_SONotFound, new object[] { docNo, saveRow["ItemCode"].ToString(), sourceRow["FromDocNo"].ToString()});
            }
            return error;
        }
    }
}
