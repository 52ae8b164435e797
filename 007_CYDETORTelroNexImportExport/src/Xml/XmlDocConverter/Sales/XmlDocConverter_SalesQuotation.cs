/*
 * Converts sales quotations between database rows and XML for import and export. WriteXML loads
 * the QT and QTDtl rows for the given keys and writes one element per quotation, with Detail and
 * PackageDetail elements nested inside it. It also hands the codes of referenced records, such as
 * debtors, items and tax types, back to the caller. ParseXML reads incoming XML into DS, whose
 * tables are built once from the database schema and kept across calls, so several fragments pile
 * up in them. SaveData then walks the parsed master rows, finds or creates each quotation, applies
 * its import action, merges details by GUID and saves.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Xml;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Authentication;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Sales
{
    public class XmlDocConverter_SalesQuotation : IXmlDocumentConverter
    {
        #region - Private Variables & Contructors -

        /// <summary>
        /// Holds the parsed import tables "master", "detail" and "packageDetail". It is built
        /// lazily by CreateParseTables, filled by ParseXML, exposed through DS and never cleared in
        /// this class.
        /// </summary>
        DataSet myParseDs;
        /// <summary>
        /// Set by WriteXML and ParseXML before their helpers run. LoadData and CreateParseTables
        /// read it, so those two only work after one of these entry points has stored a setting.
        /// </summary>
        DBSetting myDBSetting;

        List<string> myMasterExcludeColumn = new List<string>();
        List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Column names the incoming master XML actually carried, recorded in ParseXML. SaveData
        /// passes them to UpdateRow when it copies the master row.
        /// </summary>
        List<string> myMasterXMLProvidedColumns = new List<string>();

        List<string> myDetailExcludeColumn = new List<string>();
        List<string> myDetailBooleanColumn = new List<string>();
        List<XmlCustomDataTypeColumnConverter> myDetailCustomColumnConverter = new List<XmlCustomDataTypeColumnConverter>();

        public XmlDocConverter_SalesQuotation()
        {
            // Master columns left out of exported elements and, via RemoveExcludeColumn, out of
            // the parse table. FIRSTATTRIBUTE ("DocNo") appears here and is also passed separately
            // to WriteStartElement and RemoveExcludeColumn.
            myMasterExcludeColumn.AddRange(new string[] { "DocKey", FIRSTATTRIBUTE, "ToDocType", "ToDocKey", "ToDtlKey"});
            myMasterBooleanColumn.AddRange(new string[] { "Transferable", "Cancelled", "CanSync", "InclusiveTax", "IsRoundAdj" });

            myDetailExcludeColumn.AddRange(new string[] { "DocKey" , "PackageDocKey" });
            myDetailBooleanColumn.AddRange(new string[] { "MainItem", "Transferable", "PrintOut", "AddToSubTotal" });
            // DtlType is the one detail column with a custom conversion. Both WriteXML and
            // SaveData pass this list, so the same helper pair handles it in both directions.
            myDetailCustomColumnConverter.AddRange(new XmlCustomDataTypeColumnConverter[]
            { 
                new XmlCustomDataTypeColumnConverter("DtlType", new ToXMLDataTypeDelegate(XmlDocConverterHelper.DtlTypeToXML), new FromXMLDataTypeDelegate(XmlDocConverterHelper.DtlTypeFromXML))
            });

            myParseDs = new DataSet();
            // Counter of new document numbers handed out by ResetNewDocNo. ParseXML resets it
            // again whenever the master parse table is empty.
            myNewDocCount = 0;
        }

        #endregion

        #region - Implemented Properties -

        public const string DOCUMENTTYPE = "SalesQuotation";
        public string DocumentType
        {
            get { return DOCUMENTTYPE; }
        }

        public const string FIRSTATTRIBUTE = "DocNo";

        public DataSet DS 
        {
            get { return myParseDs; }
        }

        public List<string> MasterXMLProvidedColumnList
        {
            get { return myMasterXMLProvidedColumns; }
        }

        #endregion

        #region - Implemented Methods -

        /// <summary>
        /// Streams the quotations whose DocKey values are in keys. Each master row becomes a
        /// DOCUMENTTYPE element and each chosen detail row becomes a nested Detail element.
        /// Distinct reference codes are collected along the way and added to masterXmlDocInput at
        /// the end, one call per category. If LoadData returns no "master" table, nothing is
        /// written and masterXmlDocInput is left unchanged.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;
            // The caller's action is kept here because a cancelled row overwrites xmlAction for
            // that row only.
            XmlAction SavedXmlAction = xmlAction;

            DataSet DS = LoadData(keys);
            if (!DS.Tables.Contains("master")) return;
            DataTable tblMaster = DS.Tables["master"];
            DataTable tblDetail = DS.Tables["detail"];

            List<string> listDebtor = new List<string>();
            List<string> listDisplayTerm = new List<string>();
            List<string> listSalesAgent = new List<string>();
            List<string> listTaxType = new List<string>();
            List<string> listCurrencyCode = new List<string>();
            List<string> listUserID = new List<string>();
            List<string> listShippingMethod = new List<string>();
            List<string> listItem = new List<string>();
            List<string> listLocation = new List<string>();
            List<string> listProject = new List<string>();
            List<string> listDepartment = new List<string>();
            List<string> listTextStyle = new List<string>();
            List<string> listPackageCode = new List<string>();

            foreach (DataRow rowMaster in tblMaster.Rows)
            {
                // Restores the caller's action for every row. Without this, one cancelled
                // quotation would make every later row in the loop export as Cancel too.
                xmlAction = SavedXmlAction;

                //fill in masterXmlDocInput list
                if (!listUserID.Contains(rowMaster["LastModifiedUserID"].ToString()))
                    listUserID.Add(rowMaster["LastModifiedUserID"].ToString());
                if (!listUserID.Contains(rowMaster["CreatedUserID"].ToString()))
                    listUserID.Add(rowMaster["CreatedUserID"].ToString());
                if (!listUserID.Contains(rowMaster["ApprovalUserID"].ToString()))
                    listUserID.Add(rowMaster["ApprovalUserID"].ToString());

                if (!listDebtor.Contains(rowMaster["DebtorCode"].ToString()))
                    listDebtor.Add(rowMaster["DebtorCode"].ToString());
                if (!listDisplayTerm.Contains(rowMaster["DisplayTerm"].ToString()))
                    listDisplayTerm.Add(rowMaster["DisplayTerm"].ToString());
                if (!listSalesAgent.Contains(rowMaster["SalesAgent"].ToString()))
                    listSalesAgent.Add(rowMaster["SalesAgent"].ToString());

                if (!listTaxType.Contains(rowMaster["Footer1TaxType"].ToString()))
                    listTaxType.Add(rowMaster["Footer1TaxType"].ToString());
                if (!listTaxType.Contains(rowMaster["Footer2TaxType"].ToString()))
                    listTaxType.Add(rowMaster["Footer2TaxType"].ToString());
                if (!listTaxType.Contains(rowMaster["Footer3TaxType"].ToString()))
                    listTaxType.Add(rowMaster["Footer3TaxType"].ToString());
                if (!listCurrencyCode.Contains(rowMaster["CurrencyCode"].ToString()))
                    listCurrencyCode.Add(rowMaster["CurrencyCode"].ToString());

                if (!listShippingMethod.Contains(rowMaster["ShipVia"].ToString()))
                    listShippingMethod.Add(rowMaster["ShipVia"].ToString());

                // A quotation stored as cancelled is exported with XmlAction.Cancel, whatever
                // action the caller asked for.
                if (Convert.TextToBoolean(rowMaster["Cancelled"]))
                {
                    xmlAction = XmlAction.Cancel;
                }

                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, rowMaster,
                    myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>() );

                if (tblDetail != null)
                {
                    // Detail rows of this quotation are picked by DocKey and ordered by DtlKey.
                    // The key value is put straight into the filter string.
                    foreach (DataRow rowDetail in tblDetail.Select("DocKey=" + rowMaster["DocKey"].ToString(), "DtlKey"))
                    {
                        // Writes a top-level row only if it has an item code and no parent, or if
                        // it carries a package. Rows with ParentDtlKey set and no package are
                        // package children and are written below under their parent. Rows with no
                        // item code and no package are not written at all.
                        if ((rowDetail["ItemCode"].ToString().Trim().Length != 0 && rowDetail["ParentDtlKey"] == DBNull.Value)
                            || (rowDetail["PackageDocKey"].ToString().Trim().Length != 0)
                            )
                        {
                            bool isPackage = (rowDetail["PackageDocKey"].ToString().Trim().Length != 0);
                            // Only top-level rows reach these lists, so the item, location and tax
                            // codes of package child rows are not reported.
                            if (!listItem.Contains(rowDetail["ItemCode"].ToString()))
                                listItem.Add(rowDetail["ItemCode"].ToString());
                            if (!listLocation.Contains(rowDetail["Location"].ToString()))
                                listLocation.Add(rowDetail["Location"].ToString());
                            if (!listDepartment.Contains(rowDetail["DeptNo"].ToString()))
                                listDepartment.Add(rowDetail["DeptNo"].ToString());
                            if (!listProject.Contains(rowDetail["projNo"].ToString()))
                                listProject.Add(rowDetail["projNo"].ToString());
                            if (!listTaxType.Contains(rowDetail["TaxType"].ToString()))
                                listTaxType.Add(rowDetail["TaxType"].ToString());
                            if (!listTextStyle.Contains(rowDetail["fontStyle"].ToString()))
                                listTextStyle.Add(rowDetail["fontStyle"].ToString());

                            if (rowDetail["PackageDocKey"].ToString().Trim().Length != 0)
                            {
                                // The "Package" category receives PackageDocKey values, not the
                                // PackageCode column that LoadData joins in.
                                if (!listPackageCode.Contains(rowDetail["PackageDocKey"].ToString()))
                                    listPackageCode.Add(rowDetail["PackageDocKey"].ToString());
                            }

                            XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction, rowDetail, 
                                myDetailExcludeColumn, myDetailBooleanColumn, myDetailCustomColumnConverter);

                            // The Detail element is still open here, so the PackageDetail elements
                            // come out as its children. The WriteEndElement after this block
                            // closes it.
                            if (isPackage)
                            {
                                // Child rows are found through ParentDtlKey equal to this row's
                                // DtlKey and ordered by Seq. They are written as empty elements
                                // with the detail exclusion and converter lists.
                                foreach (DataRow rowPackageDetail in tblDetail.Select("ParentDtlKey=" + rowDetail["DtlKey"].ToString(), "Seq"))
                                {
                                    XmlDocumentWriter.WriteStartElement(xmlWriter, "PackageDetail", "", XmlAction.NoAction, rowPackageDetail,
                                        myDetailExcludeColumn, myDetailBooleanColumn, myDetailCustomColumnConverter);
                                    XmlDocumentWriter.WriteEndElement(xmlWriter);
                                }
                            }

                            XmlDocumentWriter.WriteEndElement(xmlWriter);
                        }
                    }
                }

                // Closes the quotation element opened at the start of this iteration. It runs even
                // when tblDetail is null.
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }

            XmlDocumentWriter.AddToMasterXmlDocumentInput(listDebtor, ref masterXmlDocInput, "Debtor");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(listDisplayTerm, ref masterXmlDocInput, "DisplayTerm");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(listSalesAgent, ref masterXmlDocInput, "SalesAgent");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(listTaxType, ref masterXmlDocInput, "TaxType");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(listCurrencyCode, ref masterXmlDocInput, "Currency");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(listUserID, ref masterXmlDocInput, "Users");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(listShippingMethod, ref masterXmlDocInput, "ShippingMethod");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(listItem, ref masterXmlDocInput, "Item");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(listLocation, ref masterXmlDocInput, "Location");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(listProject, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(listDepartment, ref masterXmlDocInput, "Dept");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(listTextStyle, ref masterXmlDocInput, "FontStyle");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(listPackageCode, ref masterXmlDocInput, "Package");
        }

        int myNewDocCount;
        /// <summary>
        /// Adds one XML fragment to DS. Master, Detail and PackageDetail tables from the fragment
        /// are parsed into the "master", "detail" and "packageDetail" tables. Other table names in
        /// the fragment are ignored.
        /// </summary>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;
            // The schema tables are created only on the first call. Later calls append to the same
            // tables.
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();
            if (myParseDs.Tables["master"].Rows.Count == 0)
                myNewDocCount = 0;

            DataSet DS = new DataSet();
            DS.ReadXml(reader);

            // For third-party XML, the number of detail and package detail rows already parsed is
            // passed to ResetKeyNSeq as the offset.
            if (xmlCreator == XmlCreator.ThirdParty)
                XmlDocConverterHelper.ResetKeyNSeq(DS, myParseDs.Tables["detail"].Rows.Count + myParseDs.Tables["packageDetail"].Rows.Count);

            List<string> listOldDocNo;
            // Renumbers new document numbers in the fragment, continuing from myNewDocCount and
            // storing the new count. The replaced numbers come back in listOldDocNo, which only
            // the Detail parse receives.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(DS, DOCUMENTTYPE, FIRSTATTRIBUTE, myNewDocCount, out listOldDocNo);

            foreach (DataTable dt in DS.Tables)
            {
                switch (dt.TableName)
                {
                    case DOCUMENTTYPE:
                        // Records the master columns present in the XML before the table check, so
                        // the list is filled even when no "master" table exists.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);
                        if (!myParseDs.Tables.Contains("master")) break;
                        XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dt, new List<string>());
                        break;
                    case "Detail":
                        if (!myParseDs.Tables.Contains("detail")) break;
                        XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], dt, listOldDocNo);
                        break;
                    case "PackageDetail":
                        if (myParseDs.Tables.Contains("packageDetail"))
                        {
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["packageDetail"], dt, new List<string>());
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Imports each master row of ds as a quotation. The document is looked up by GUID, or by
        /// DocNo when there is no GUID. The import action is validated, then the quotation is
        /// deleted, cancelled, uncancelled or fully updated, or a new one is created. Detail and
        /// package detail rows are merged by GUID and rows that were not matched are deleted.
        /// Problems with a single document are logged through WriteErrorLog and the loop moves on.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog,
            ImportData.ImportCriteria importCriteria)
        {
            List<string> excludesColMaster = new List<string>();
            List<string> excludesColDetail = new List<string>();

            // saveProgress may be null and every progress call is guarded by this flag.
            // WriteErrorLog has no such check.
            bool passSaveProgress = (saveProgress != null);
            string importAction = "";

            // Master totals and local or tax-currency amounts are left out of the copy.
            // ImportAction is only an instruction, not a column to store.
            excludesColMaster.AddRange(new string[] {"ImportAction", "Footer1LocalAmt", "Footer2LocalAmt", "Footer3LocalAmt", "Total", "NetTotal", "LocalNetTotal", 
                "AnalysisNetTotal", "LocalAnalysisNetTotal", "LocalTax", "TaxCurrencyTax", "LocalTaxableAmt", "TaxCurrencyTaxableAmt", "LocalExTax"});
            // Key, link and derived quantity and amount columns are never copied onto detail rows.
            // Keys come from the document, and links are set explicitly below.
            excludesColDetail.AddRange(new string[] { "DtlKey", "SmallestQty", "TransferedQty", "SmallestUnitPrice", "LocalSubTotal", "PackageDocKey", "ParentDtlKey", 
                "SubTotalExTax", "LocalTax", "TaxCurrencyTax", "LocalTaxableAmt", "TaxCurrencyTaxableAmt", "Guid", "foreignKey0" , "Seq"});

            if (!ds.Tables.Contains("master")) return;
            DataTable tblMaster = ds.Tables["master"];

            Invoicing.Sales.Quotation.QuotationCommand salesDocCmd = Invoicing.Sales.Quotation.QuotationCommand.Create(dbSetting);
            Invoicing.Sales.Quotation.Quotation salesDoc;

            CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceCommand packageCmd = CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceCommand.Create(dbSetting);
            CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainance package;
            foreach (DataRow rowMaster in tblMaster.Rows)
            {
                importAction = "";

                try
                {
                    if (passSaveProgress)
                        saveProgress(Localization.Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, rowMaster[FIRSTATTRIBUTE].ToString()), 1);

                    object docKey;
                    string colName;

                    //logic to search the existing doc 
                    if (tblMaster.Columns.Contains("GUID") && rowMaster["GUID"].ToString().Length > 0)
                        colName = "GUID";
                    else
                        colName = FIRSTATTRIBUTE;

                    docKey = dbSetting.ExecuteScalar("SELECT DocKey FROM QT WHERE " + colName + "=?", rowMaster[colName].ToString());
                    int updatedDoc = 0;
                    // updatedDoc is 1 when a QT row matched and 0 otherwise. It is the flag for
                    // every edit-or-create decision below.
                    if (docKey != null && docKey.ToString().Length > 0)
                        updatedDoc = 1;

                    // A non-empty result means this row must be skipped. Except for a Reference
                    // result, that string is used as a format pattern with DocNo name, value and
                    // document type, and then logged.
                    importAction = XmlDocumentSaveData.ValidateImportAction(updatedDoc, rowMaster["ImportAction"].ToString());

                    if (importAction != "")
                    {
                        if (passSaveProgress)
                            saveProgress(Localization.Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, rowMaster[FIRSTATTRIBUTE].ToString()), 2);

                        if (string.Compare(importAction, XmlAction.Reference.ToString(), true) != 0)
                            WriteErrorLog(string.Format(importAction, FIRSTATTRIBUTE, rowMaster[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));

                        continue;
                    }

                    // Created and modified IDs from the XML are applied later by SQL. Save itself
                    // runs as the XML's LastModifiedUserID when present, otherwise as the
                    // logged-in user.
                    string userID = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
                    if (rowMaster["LastModifiedUserID"] != DBNull.Value)
                        userID = rowMaster["LastModifiedUserID"].ToString();

                    if (Convert.ToInt32(updatedDoc) > 0)
                    {
                        salesDoc = salesDocCmd.Edit(Convert.ToInt64(docKey));
                        // Delete on an existing document removes it right away. No detail or field
                        // from the XML is applied.
                        if (string.Compare(rowMaster["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                            if (passSaveProgress)
                                saveProgress(Localization.Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, rowMaster[FIRSTATTRIBUTE].ToString()), 3);

                            salesDocCmd.Delete(salesDoc.DocKey);
                            continue;
                        }
                        else if (importCriteria.DoNotUpdateSameDoc)
                        {
                            if (passSaveProgress)
                                saveProgress(Localization.Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, rowMaster[FIRSTATTRIBUTE].ToString()), 3);

                            salesDoc.DisableCheckInactiveItem();
                            if (string.Compare(rowMaster["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            {
                                salesDoc.MasterRow["Cancelled"] = Convert.BooleanToText(true);
                                salesDoc.Save(userID);
                            }
                            else
                            if (string.Compare(rowMaster["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                            {
                                salesDoc.MasterRow["Cancelled"] = Convert.BooleanToText(false);
                                salesDoc.Save(userID);
                            }
                            continue;
                        }

                        // Without DoNotUpdateSameDoc, the cancel flag is set here and the document
                        // then goes through the full field and detail update below.
                        if (string.Compare(rowMaster["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                        {
                            salesDoc.MasterRow["Cancelled"] = Convert.BooleanToText(true);
                        }
                        else
                        if (string.Compare(rowMaster["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                        {
                            salesDoc.MasterRow["Cancelled"] = Convert.BooleanToText(false);
                        }

                    }
                    else
                    {
                        // Delete, Cancel and UnCancel need an existing document. When none
                        // matched, the row is logged as not found and skipped instead of creating
                        // a new quotation.
                        if (string.Compare(rowMaster["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0 ||
                            string.Compare(rowMaster["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0 ||
                            string.Compare(rowMaster["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                        {
                            WriteErrorLog(string.Format(Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, rowMaster["ImportAction"].ToString(), DOCUMENTTYPE, rowMaster[FIRSTATTRIBUTE].ToString())));
                            continue;
                        }

                        salesDoc = salesDocCmd.AddNew();
                    }

                    //设置赊销量与逾期值的事件公事
                    salesDoc.ViolateCreditLimitEvent += new Invoicing.Sales.ViolateCreditLimitEventHandler(XmlDocConverterHelper.AskSalesCreditLimitControlEvent);
                    // Credit limit and overdue limit violations during Save are routed to the
                    // helper's handlers.
                    salesDoc.ViolateOverdueLimitEvent += new Invoicing.Sales.ViolateOverdueLimitEventHandler(XmlDocConverterHelper.AskSalesOverdueLimitControlEvent);
                    salesDoc.IsAllowSuspendedAcc = true;

                    // Master fields are copied before the detail lookup, so salesDoc.DocNo below
                    // already holds the value from the XML.
                    XmlDocumentSaveData.UpdateRow(salesDoc.MasterRow, rowMaster, excludesColMaster, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);

                    DataTable tblDetail = salesDoc.DataTableDetail;
                    // "Found" is a temporary marker for rows matched by the import. With GUID as
                    // primary key, Rows.Find can match incoming rows to existing ones.
                    tblDetail.Columns.Add(new DataColumn("Found", typeof(bool)));
                    tblDetail.PrimaryKey = new DataColumn[] { tblDetail.Columns["GUID"] };

                    DataTable tblPackageDetail = salesDoc.DataTablePackageDetail;
                    tblPackageDetail.Columns.Add(new DataColumn("Found", typeof(bool)));
                    tblPackageDetail.PrimaryKey = new DataColumn[] { tblPackageDetail.Columns["GUID"] };

                    if (ds.Tables.Contains("detail"))
                    {
                        // The document's details are those whose foreignKey0 equals the DocNo,
                        // quoted for the filter, ordered by Seq. Before the "<<New" placeholder is
                        // replaced further down, this DocNo is still the per-document value the
                        // XML rows were keyed by.
                        foreach (DataRow rowDetail in ds.Tables["detail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString((string)salesDoc.DocNo) + "'", "Seq"))
                        {
                            if (passSaveProgress)
                                saveProgress(Localization.Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, rowMaster[FIRSTATTRIBUTE].ToString()), 1);

                            DataRow fndDetailRow = tblDetail.Rows.Find(rowDetail["GUID"]);
                            bool isPackage = (rowDetail["PackageCode"].ToString().Trim().Length != 0);
                            if (fndDetailRow == null)
                            {
                                // When no existing row has this GUID, a new detail row is added.
                                // It takes the incoming GUID, or a fresh one when the XML has
                                // none.
                                fndDetailRow = salesDoc.AddDetail().DetailRow;

                                if (rowDetail["Guid"] != null && rowDetail["Guid"] != DBNull.Value)
                                    fndDetailRow["Guid"] = new Guid(rowDetail["Guid"].ToString());
                                else
                                    fndDetailRow["Guid"] = Guid.NewGuid();
                            }

                            fndDetailRow["Found"] = true;

                            XmlDocumentSaveData.UpdateRow(fndDetailRow, rowDetail, excludesColDetail, myDetailBooleanColumn, myDetailCustomColumnConverter);

                            //package handling
                            if (isPackage)
                            {
                                List<string> excludesColDetailPackage = new List<string>();
                                // Package children use the detail exclusions minus SmallestQty, so
                                // SmallestQty from the XML is copied for them.
                                excludesColDetail.ForEach(delegate(string colName)
                                    {
                                        if (colName != "SmallestQty")
                                            excludesColDetailPackage.Add(colName);
                                    });

                                package = packageCmd.View(rowDetail["PackageCode"].ToString());
                                // When the package code is unknown, the error is logged and the
                                // next detail row is processed. This row stays updated and marked
                                // Found, but without PackageDocKey and without children.
                                if (package == null)
                                {
                                    WriteErrorLog(Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_FailFindPackage, rowDetail["PackageCode"].ToString(), salesDoc.DocNo));
                                    continue;
                                }

                                fndDetailRow["PackageDocKey"] = package.DocKey;
                                // New children are attached under the document's own DtlKey, which
                                // may differ from the XML's DtlKey used to find them below.
                                long dtlKey = Convert.ToInt64(fndDetailRow["DtlKey"]);

                                // Child rows are looked up by ParentDtlKey equal to the DtlKey in
                                // the XML, not the document's key.
                                foreach (DataRow rowPackageDetail in ds.Tables["packageDetail"].Select("ParentDtlKey=" + rowDetail["DtlKey"].ToString(), "Seq"))
                                {
                                    if (passSaveProgress)
                                        saveProgress(Localization.Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, rowMaster[FIRSTATTRIBUTE].ToString()), 1);

                                    DataRow fndPackageDetailRow = tblPackageDetail.Rows.Find(rowPackageDetail["GUID"]);
                                    if (fndPackageDetailRow == null)
                                    {
                                        fndPackageDetailRow = salesDoc.AddPackageDetail(dtlKey).DataRow;

                                        if (rowPackageDetail["Guid"] != null && rowPackageDetail["Guid"] != DBNull.Value)
                                            fndPackageDetailRow["Guid"] = new Guid(rowPackageDetail["Guid"].ToString());
                                        else
                                            fndPackageDetailRow["Guid"] = Guid.NewGuid();
                                    }

                                    fndPackageDetailRow["Found"] = true;

                                    XmlDocumentSaveData.UpdateRow(fndPackageDetailRow, rowPackageDetail, excludesColDetailPackage, myDetailBooleanColumn, myDetailCustomColumnConverter);
                                }
                            }
                        }
                    }

                    // Any detail row the XML did not mention is deleted. An imported quotation's
                    // detail list ends up matching the XML exactly.
                    foreach (DataRow rowDetail in tblDetail.Select("Found=false OR Found IS NULL"))
                    {
                        rowDetail.Delete();
                    }

                    foreach (DataRow rowPackDetail in tblPackageDetail.Select("Found=false OR Found IS NULL"))
                    {
                        rowPackDetail.Delete();
                    }

                    // The marker columns are removed before Save, so they never reach the
                    // document's tables.
                    tblDetail.Columns.Remove("Found");
                    tblPackageDetail.Columns.Remove("Found");

                    // Net total is recalculated only for existing documents. New documents go
                    // straight to Save.
                    if (Convert.ToInt32(updatedDoc) > 0)
                        salesDoc.CalcNetTotal();

                    // Any DocNo starting with "<<New" becomes "<<New>>". This happens only after
                    // the detail lookup, which needed the unchanged placeholder value.
                    if (salesDoc.DocNo.ToString().StartsWith("<<New"))
                        salesDoc.DocNo = "<<New>>";
                    salesDoc.DisableCheckInactiveItem();
                    salesDoc.Save(userID);

                    List<object> parameter;
                    string sqlcommand;
                    // The XML's created and last-modified values are written to QT directly after
                    // Save. DocNo is appended last to match the WHERE placeholder. An empty
                    // command skips the update.
                    XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(rowMaster, out parameter, out sqlcommand);
                    if (sqlcommand != "")
                    {
                        parameter.Add(salesDoc.DocNo.ToString());
                        dbSetting.ExecuteNonQuery("Update QT SET " + sqlcommand + " WHERE DocNo=?", parameter.ToArray());
                    }

                    // An optional pause between documents, taken only after a successful save.
                    if (importCriteria.SleepTime > 0)
                    {
                        System.Threading.Thread.Sleep(importCriteria.SleepTime);
                    }
                }
                catch (CYDETOR.Application.AppException appEx)
                {
                    string stackTrack = "";
                    if (importCriteria.ShowStackTrack)
                        stackTrack = Localization.Localizer.GetString(ImportExportStringId.Code_StackTrack, appEx.StackTrace);

                    WriteErrorLog(Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave,
                        DOCUMENTTYPE, rowMaster[FIRSTATTRIBUTE].ToString(), appEx.Message, stackTrack));
                }
            }
        }

        #endregion

        #region - private methods -

        #region - CreateParseTables() -

        /// <summary>
        /// Builds empty tables from QT and QTDtl ("top 0" returns columns only) and names them
        /// "master" and "detail". The order of steps decides the columns: PackageCode is added and
        /// exclusions removed before the copy, so packageDetail shares them. foreignKey0 is added
        /// after the copy, so only "detail" has it.
        /// </summary>
        private void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM QT", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM QTDtl", false));

            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";

            myParseDs.Tables["detail"].Columns.Add("PackageCode");

            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");

            DataTable tblPackageDetail = myParseDs.Tables["detail"].Copy();  //create packageDetail for usage
            tblPackageDetail.TableName = "packageDetail";
            myParseDs.Tables.Add(tblPackageDetail);

            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
        }

        #endregion

        #region - LoadData() - 

        /// <summary>
        /// Fetches QT rows and their QTDtl rows for the keys, joined in one comma string and passed
        /// to List(?) in both queries. For example, keys "5" and "9" become one string used for
        /// both. The detail query left-joins Package, so PackageCode is empty for non-package rows.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet DS = new DataSet();

            string docKey = "";
            docKey = StringHelper.IListToCommaString(keys);

            string queryMasterCmd = "SELECT * FROM QT WHERE DocKey IN (SELECT * FROM List(?))";
            string queryDetailCmd = "SELECT d.*, p.PackageCode FROM QTDtl d " + 
                                    " LEFT OUTER JOIN Package p ON p.DocKey=d.PackageDocKey " + 
                                    " WHERE d.DocKey IN (SELECT * FROM List(?))";

            DataTable tblMaster = myDBSetting.GetDataTable(queryMasterCmd, false, docKey);
            DataTable tblDetail = myDBSetting.GetDataTable(queryDetailCmd, false, docKey);

            // The names "master" and "detail" are the ones WriteXML looks up.
            tblMaster.TableName = "master";
            tblDetail.TableName = "detail";

            if (tblMaster != null) DS.Tables.Add(tblMaster);
            if (tblDetail != null) DS.Tables.Add(tblDetail);

            return DS;
        }

        #endregion
        #endregion
    }
}
