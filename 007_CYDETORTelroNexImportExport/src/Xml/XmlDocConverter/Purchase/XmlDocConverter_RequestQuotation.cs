/*
 * Converts request-for-quotation documents between database rows and XML in both directions, and
 * imports parsed XML back into the database. WriteXML loads RQ master and RQDtl detail rows for
 * the given keys through LoadData. It writes one document element per master row, with nested
 * Detail and PackageDetail elements, and hands the distinct codes those rows reference to the
 * caller's master-input list. ParseXML can be called repeatedly: each call adds incoming XML to
 * myParseDs, whose master, detail and packageDetail tables are built on the first call, and
 * carries a running new-document counter across calls. SaveData then applies a parsed DataSet one
 * master row at a time, and it uses the master column list that ParseXML recorded on the same
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using System.Xml;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Document;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using System.IO;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Purchase
{
    /// <summary>
    /// Keeps state across calls: the parse DataSet, the last DBSetting given and the new-document
    /// counter all persist between ParseXML calls on one instance.
    /// </summary>
    public class XmlDocConverter_RequestQuotation : IXmlDocumentConverter
    {
        #region Constructor

        /// <summary>
        /// Fills the per-column rules that WriteXML, ParseXML's table setup and SaveData share, so
        /// an instance is ready before any of them runs.
        /// </summary>
        public XmlDocConverter_RequestQuotation()
        {
            #region Master Column Setting
            // Passed to WriteStartElement when writing and to RemoveExcludeColumn when building
            // the parse tables. DocNo is in this list and is also given separately as the
            // first-attribute name in both places.
            myMasterExcludeColumn.AddRange(new string[] { "DocKey", XmlDocConverter_RequestQuotation.FIRSTATTRIBUTE, "ToDocType", "ToDocKey", "ToDtlKey" });
            myMasterBooleanColumn.AddRange(new string[] { "Transferable", "Cancelled", "CanSync", "InclusiveTax" });
            #endregion

            #region Detail Column Setting
            myDetailExcludeColumn.AddRange(new string[] { "DocKey", "PackageDocKey" });
            myDetailBooleanColumn.AddRange(new string[] { "MainItem", "Transferable", "PrintOut", "AddToSubTotal" });
            // DtlType is the only detail column with a custom converter. Its values pass through
            // the helper's to-XML and from-XML functions, and the same list is used for Detail and
            // PackageDetail rows on write and save.
            myDetailCustomColumnConverter.AddRange(new XmlCustomDataTypeColumnConverter[] { new XmlCustomDataTypeColumnConverter("DtlType", XmlDocConverterHelper.DtlTypeToXML, XmlDocConverterHelper.DtlTypeFromXML) });
            #endregion

            // Left without tables here; CreateParseTables adds them on the first ParseXML call,
            // once myDBSetting is known.
            myParseDs = new DataSet();
            myNewDocCount = 0;
        }

        #endregion

        #region Variable Declaration

        /// <summary>
        /// Accumulates rows from every ParseXML call and is exposed unchanged through DS.
        /// </summary>
        DataSet myParseDs;
        /// <summary>
        /// Set by WriteXML and ParseXML before LoadData or CreateParseTables run, because both of
        /// those query through it.
        /// </summary>
        DBSetting myDBSetting;
        /// <summary>
        /// Passed into ResetNewDocNo and replaced by its result, so numbering continues across
        /// ParseXML calls until the master parse table is found empty.
        /// </summary>
        int myNewDocCount;

        List<string> myMasterExcludeColumn = new List<string>();
        List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Filled from the columns of the incoming document table in ParseXML and later passed to
        /// UpdateRow for master rows in SaveData.
        /// </summary>
        List<string> myMasterXMLProvidedColumns = new List<string>();

        List<string> myDetailExcludeColumn = new List<string>();
        List<string> myDetailBooleanColumn = new List<string>();
        List<XmlCustomDataTypeColumnConverter> myDetailCustomColumnConverter = new List<XmlCustomDataTypeColumnConverter>();

        /// <summary>
        /// Used as the element name of each written document, and matched in ParseXML against the
        /// table name that ReadXml infers from that element.
        /// </summary>
        public const string DOCUMENTTYPE = "RequestQuotation";
        public const string FIRSTATTRIBUTE = "DocNo";

        #endregion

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
        /// keys are document keys; LoadData joins them into one comma string for both queries.
        /// xmlAction is the default action for every document, replaced by Cancel for documents
        /// whose Cancelled flag is set.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;
            XmlAction newXmlAction = xmlAction;
            // If LoadData produced no master table, nothing is written and masterXmlDocInput is
            // left untouched.
            DataSet ds = LoadData(keys);
            if (!ds.Tables.Contains("master"))
                return;

            DataTable dtMaster = ds.Tables["master"];
            DataTable dtDetail = ds.Tables["detail"];

            #region Master Input

            // Each list holds distinct values in first-seen order, deduplicated by Contains before
            // Add. A DBNull column becomes an empty string through ToString, so an empty entry can
            // appear.
            List<string> creditorCodeMasterInput = new List<string>();
            List<string> termMasterInput = new List<string>();
            List<string> purchaseAgentMasterInput = new List<string>();
            List<string> userMasterInput = new List<string>();
            List<string> taxTypeMasterInput = new List<string>();
            List<string> currencyCodeMasterInput = new List<string>();

            #endregion

            #region Detail Input

            List<string> itemMasterInput = new List<string>();
            List<string> locationMasterInput = new List<string>();
            List<string> projectMasterInput = new List<string>();
            List<string> departmentMasterInput = new List<string>();
            List<string> packageMastrInput = new List<string>();
            List<string> fontStyleMasterInput = new List<string>();

            #endregion

            foreach (DataRow drMaster in dtMaster.Rows)
            {
                // Reset for every document, so a Cancel chosen for one cancelled document does not
                // carry over to the next.
                newXmlAction = xmlAction;
                #region Collect User List
                // Both the last-modified and the created user IDs go into the same Users list.
                if (!userMasterInput.Contains(drMaster["LastModifiedUserID"].ToString()))
                    userMasterInput.Add(drMaster["LastModifiedUserID"].ToString());
                if (!userMasterInput.Contains(drMaster["CreatedUserID"].ToString()))
                    userMasterInput.Add(drMaster["CreatedUserID"].ToString());
                #endregion

                #region Collect CreditorCode
                if (!creditorCodeMasterInput.Contains(drMaster["CreditorCode"].ToString()))
                    creditorCodeMasterInput.Add(drMaster["CreditorCode"].ToString());
                #endregion

                #region Collect Term
                if (!termMasterInput.Contains(drMaster["DisplayTerm"].ToString()))
                    termMasterInput.Add(drMaster["DisplayTerm"].ToString());
                #endregion

                #region Collect PurchaseAgent
                if (!purchaseAgentMasterInput.Contains(drMaster["PurchaseAgent"].ToString()))
                    purchaseAgentMasterInput.Add(drMaster["PurchaseAgent"].ToString());
                #endregion

                #region Collect TaxType

                // The three footer tax types and every written detail row's TaxType feed one
                // shared TaxType list.
                if (!taxTypeMasterInput.Contains(drMaster["Footer1TaxType"].ToString()))
                    taxTypeMasterInput.Add(drMaster["Footer1TaxType"].ToString());
                if (!taxTypeMasterInput.Contains(drMaster["Footer2TaxType"].ToString()))
                    taxTypeMasterInput.Add(drMaster["Footer2TaxType"].ToString());
                if (!taxTypeMasterInput.Contains(drMaster["Footer3TaxType"].ToString()))
                    taxTypeMasterInput.Add(drMaster["Footer3TaxType"].ToString());

                #endregion

                #region Collect CurrencyCode
                if (!currencyCodeMasterInput.Contains(drMaster["CurrencyCode"].ToString()))
                    currencyCodeMasterInput.Add(drMaster["CurrencyCode"].ToString());
                #endregion

                #region Check Cancelled
                // A cancelled document is written with Cancel whatever action the caller passed;
                // otherwise the caller's action stands.
                if (CYDETOR.Data.Convert.TextToBoolean(drMaster["Cancelled"]))
                    newXmlAction = XmlAction.Cancel;

                #endregion

                // Opens the document element and writes the master row into it. The element stays
                // open while its details are written and is closed at the end of the loop body.
                XmlDocumentWriter.WriteStartElement(xmlWriter, XmlDocConverter_RequestQuotation.DOCUMENTTYPE, XmlDocConverter_RequestQuotation.FIRSTATTRIBUTE,
                    newXmlAction, drMaster, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>()
                    );

                if (dtDetail != null)
                {
                    // Selects only this document's rows, ordered by DtlKey. The key is inserted
                    // unquoted, so the filter compares it as a number.
                    foreach (DataRow drDetail in dtDetail.Select("DocKey=" + drMaster["DocKey"].ToString(), "DtlKey"))
                    {
                        // Writes top-level item lines (non-empty ItemCode, no ParentDtlKey) and
                        // package lines (non-empty PackageDocKey). A row with ItemCode "A" and a
                        // ParentDtlKey of 5 is skipped here and appears only as a PackageDetail
                        // under its parent. A row with an empty ItemCode and no PackageDocKey is
                        // not written at all.
                        if ((drDetail["ItemCode"].ToString().Trim().Length > 0 && drDetail["ParentDtlKey"] == System.DBNull.Value) || drDetail["PackageDocKey"].ToString().Trim().Length > 0)
                        {
                            bool isPackage = drDetail["PackageDocKey"].ToString().Trim().Length > 0;
                            #region Collect Items

                            // Package lines also pass through here, so their ItemCode, empty or
                            // not, is collected as well.
                            if (!itemMasterInput.Contains(drDetail["ItemCode"].ToString()))
                                itemMasterInput.Add(drDetail["ItemCode"].ToString());

                            #endregion

                            #region Collect Locations

                            if (!locationMasterInput.Contains(drDetail["Location"].ToString()))
                                locationMasterInput.Add(drDetail["Location"].ToString());
                            #endregion

                            #region Collect Projects

                            if (!projectMasterInput.Contains(drDetail["projNo"].ToString()))
                                projectMasterInput.Add(drDetail["projNo"].ToString());
                            #endregion

                            #region Collect Departmenst

                            if (!departmentMasterInput.Contains(drDetail["DeptNo"].ToString()))
                                departmentMasterInput.Add(drDetail["DeptNo"].ToString());

                            #endregion

                            #region Collect TaxType
                            if (!taxTypeMasterInput.Contains(drDetail["TaxType"].ToString()))
                                taxTypeMasterInput.Add(drDetail["TaxType"].ToString());
                            #endregion

                            #region Collect FontStyles
                            if (!fontStyleMasterInput.Contains(drDetail["fontStyle"].ToString()))
                                fontStyleMasterInput.Add(drDetail["fontStyle"].ToString());
                            #endregion

                            #region Collect Packages
                            // Package keys are added only when non-empty, unlike the other lists,
                            // which can receive empty strings.
                            if (drDetail["PackageDocKey"].ToString().Trim().Length > 0 && !packageMastrInput.Contains(drDetail["PackageDocKey"].ToString()))
                                packageMastrInput.Add(drDetail["PackageDocKey"].ToString());
                            #endregion

                            // Detail rows are written with NoAction; only the document element
                            // carries the import action.
                            XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction, drDetail, myDetailExcludeColumn, myDetailBooleanColumn, myDetailCustomColumnConverter);
                            if (isPackage)
                            {
                                // Children are rows whose ParentDtlKey equals this line's DtlKey,
                                // in Seq order. Each is opened and closed at once, so it nests
                                // inside the still-open Detail element. Their item, location and
                                // other codes are not added to the master-input lists.
                                foreach (DataRow drDetailPackage in dtDetail.Select("ParentDtlKey=" + drDetail["DtlKey"].ToString(), "Seq"))
                                {
                                    XmlDocumentWriter.WriteStartElement(xmlWriter, "PackageDetail", "", XmlAction.NoAction, drDetailPackage, myDetailExcludeColumn, myDetailBooleanColumn, myDetailCustomColumnConverter);
                                    XmlDocumentWriter.WriteEndElement(xmlWriter);
                                }
                            }
                            // Closing Detail only after the package children keeps them inside it.
                            XmlDocumentWriter.WriteEndElement(xmlWriter);
                        }
                    }
                }
                // Closes the document element opened for this master row.
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }

            #region Add To XmlMasterDocInput

            // Runs once after all documents, so each category is added with its whole distinct
            // list. Each list is tagged with its category name, and masterXmlDocInput is passed by
            // ref.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(creditorCodeMasterInput, ref masterXmlDocInput, "Creditor");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(termMasterInput, ref masterXmlDocInput, "DisplayTerm");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(purchaseAgentMasterInput, ref masterXmlDocInput, "PurchaseAgent");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(taxTypeMasterInput, ref masterXmlDocInput, "TaxType");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(currencyCodeMasterInput, ref masterXmlDocInput, "Currency");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(userMasterInput, ref masterXmlDocInput, "Users");

            XmlDocumentWriter.AddToMasterXmlDocumentInput(itemMasterInput, ref masterXmlDocInput, "Item");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(locationMasterInput, ref masterXmlDocInput, "Location");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(projectMasterInput, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(departmentMasterInput, ref masterXmlDocInput, "Dept");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(fontStyleMasterInput, ref masterXmlDocInput, "FontStyle");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(packageMastrInput, ref masterXmlDocInput, "Package");
            #endregion
        }

        /// <summary>
        /// Reads one XML fragment and merges it into myParseDs. The DBSetting must be stored before
        /// CreateParseTables, which queries through it.
        /// </summary>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;

            // The parse tables are built only once per instance, on the first call.
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();

            // The new-document counter restarts at zero only when no master rows are held yet.
            if (myParseDs.Tables["master"].Rows.Count == 0)
                myNewDocCount = 0;

            DataSet ds = new DataSet();

            // ReadXml infers one table per repeated element, so tables named RequestQuotation,
            // Detail and PackageDetail are expected here.
            ds.ReadXml(reader);

            // For third-party XML, keys and sequences are reset, given the number of detail and
            // package-detail rows already held. After a first file contributed 10 detail rows and
            // 2 package rows, the second call passes 12.
            if (xmlCreator == XmlCreator.ThirdParty)
                XmlDocConverterHelper.ResetKeyNSeq(ds, myParseDs.Tables["detail"].Rows.Count + myParseDs.Tables["packageDetail"].Rows.Count);
            List<string> NewTableCol;
            // Takes the running count and returns the updated one. NewTableCol is passed on only
            // for the Detail table below.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(ds, XmlDocConverter_RequestQuotation.DOCUMENTTYPE,
                XmlDocConverter_RequestQuotation.FIRSTATTRIBUTE, myNewDocCount, out NewTableCol);

            // Tables with any other name are ignored, and a case whose target parse table is
            // missing is skipped.
            foreach (DataTable dt in ds.Tables)
            {
                switch (dt.TableName)
                {
                    case XmlDocConverter_RequestQuotation.DOCUMENTTYPE:
                        // Records which master columns this XML supplied, for SaveData's master
                        // update.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);

                        if (myParseDs.Tables.Contains("master"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dt, new List<string>());
                        break;
                    case "Detail":
                        if (myParseDs.Tables.Contains("detail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], dt, NewTableCol);
                        break;
                    case "PackageDetail":
                        if (myParseDs.Tables.Contains("packageDetail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["packageDetail"], dt, new List<string>());
                        break;
                }
            }
        }

        /// <summary>
        /// Imports every master row of ds. Each row is handled inside its own try, so an
        /// AppException is logged and the loop moves on to the next document; any other exception
        /// leaves the method.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds,
            ProgressSaveTableUpdateDelegate saveProgress,
            WriteErrorLogDelegate WriteErrorLog,
            CYDETOR.TelroNex.ImportExport.ImportData.ImportCriteria importCriteria)
        {
            List<string> excludesColMaster = new List<string>();
            List<string> excludesColDetail = new List<string>();
            bool notifyProgress = saveProgress != null;
            string strValidateImportAction = "";

            // ImportAction and the computed local, tax and total amounts are never copied into the
            // master row.
            excludesColMaster.AddRange(new string[] { "ImportAction", "Footer1LocalAmt", "Footer2LocalAmt", "Footer3LocalAmt",
                "Total", "NetTotal","LocalNetTotal"
                , "AnalysisNetTotal", "LocalAnalysisNetTotal", "LocalTax","TaxCurrencyTax"
                , "LocalTaxableAmt","TaxCurrencyTaxableAmt", "LocalExTax"  });

            // Keys, Seq, foreignKey0 and Guid are excluded; the Guid of a new row is set
            // separately when the row is created.
            excludesColDetail.AddRange(new string[] { "DtlKey", "SmallestQty", "TransferedQty", "SmallestUnitPrice", "LocalSubTotal", 
                "PackageDocKey", "ParentDtlKey", "SubTotalExTax", 
                "LocalTax","TaxCurrencyTax","LocalTaxableAmt","TaxCurrencyTaxableAmt",
                 "Guid", "foreignKey0","Seq"});

            if (!ds.Tables.Contains("master"))
                return;

            DataTable dtMaster = ds.Tables["master"];

            // Created once and reused for every master row.
            TelroNex.Invoicing.Purchase.RequestQuotation.RequestQuotationCommand rqCommand = TelroNex.Invoicing.Purchase.RequestQuotation.RequestQuotationCommand.Create(dbSetting);
            TelroNex.Invoicing.Purchase.RequestQuotation.RequestQuotation rq;

            TelroNex.Stock.ItemPackage.ItemPackageMaintainanceCommand itemPackageMaintCommand = TelroNex.Stock.ItemPackage.ItemPackageMaintainanceCommand.Create(dbSetting);
            TelroNex.Stock.ItemPackage.ItemPackageMaintainance itemPackageMaint;

            foreach (DataRow drMaster in dtMaster.Rows)
            {
                // Reset for each document so a skip reason from the previous row does not carry
                // over.
                strValidateImportAction = "";
                try
                {
                    if (notifyProgress)
                        saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_RequestQuotation.DOCUMENTTYPE, drMaster[XmlDocConverter_RequestQuotation.FIRSTATTRIBUTE].ToString()), 1);

                    string columnName;
                    // Looks up the existing document by GUID when the table has a GUID column and
                    // the row's value is non-empty, and otherwise by DocNo. A row with a blank
                    // GUID is matched by its DocNo.
                    if ((dtMaster.Columns.Contains("GUID")) && (drMaster["GUID"].ToString().Length > 0))
                        columnName = "GUID";
                    else
                        columnName = XmlDocConverter_RequestQuotation.FIRSTATTRIBUTE;

                    // The column name comes only from the two fixed choices above; the value is
                    // passed as a parameter. result holds the DocKey, or null when no match
                    // exists.
                    object result = dbSetting.ExecuteScalar("SELECT DocKey FROM RQ WHERE " + columnName + "=?", drMaster[columnName].ToString());
                    int count = 0;
                    // count is 1 when a document was found and 0 when none was; it decides edit
                    // versus add below.
                    if (result != null && result.ToString().Length > 0)
                        count = 1;

                    // A non-empty result skips the row. It is used as a format string with the
                    // DocNo column name, the row's DocNo and the document type, and is logged
                    // unless it equals Reference, compared case-insensitively; a Reference result
                    // skips silently.
                    strValidateImportAction = XmlDocumentSaveData.ValidateImportAction(count, drMaster["ImportAction"].ToString());
                    if (strValidateImportAction != "")
                    {
                        if (notifyProgress)
                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_RequestQuotation.DOCUMENTTYPE, drMaster[XmlDocConverter_RequestQuotation.FIRSTATTRIBUTE].ToString()), 2);
                        if (String.Compare(strValidateImportAction, XmlAction.Reference.ToString(), true) != 0)
                            WriteErrorLog(string.Format(strValidateImportAction, XmlDocConverter_RequestQuotation.FIRSTATTRIBUTE, drMaster[XmlDocConverter_RequestQuotation.FIRSTATTRIBUTE].ToString(), XmlDocConverter_RequestQuotation.DOCUMENTTYPE));
                        continue;
                    }

                    // Save runs under the XML row's LastModifiedUserID when present, and under the
                    // logged-in user otherwise.
                    string currentLoginUserID = TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;

                    if (drMaster["LastModifiedUserID"] != System.DBNull.Value)
                        currentLoginUserID = drMaster["LastModifiedUserID"].ToString();

                    if (CYDETOR.Data.Convert.ToInt32(count) > 0)
                    {
                        // result is the DocKey found by the lookup above.
                        rq = rqCommand.Edit(CYDETOR.Data.Convert.ToInt64(result));

                        // Delete removes the existing document and skips all other updates for
                        // this row.
                        if (String.Compare(drMaster["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                            if (notifyProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_RequestQuotation.DOCUMENTTYPE, drMaster[XmlDocConverter_RequestQuotation.FIRSTATTRIBUTE].ToString()), 3);
                            rqCommand.Delete(rq.DocKey);
                            continue;
                        }

                        // With DoNotUpdateSameDoc, an existing document's content is left as it
                        // is. Only Cancel and UnCancel are applied and saved, and any other action
                        // changes nothing.
                        if (importCriteria.DoNotUpdateSameDoc)
                        {
                            if (notifyProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_RequestQuotation.DOCUMENTTYPE, drMaster[XmlDocConverter_RequestQuotation.FIRSTATTRIBUTE].ToString()), 3);
                            rq.DisableCheckInactiveItem();

                            if (String.Compare(drMaster["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            {
                                rq.MasterRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
                                rq.Save(currentLoginUserID);
                            }
                            else if (String.Compare(drMaster["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                            {
                                rq.MasterRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
                                rq.Save(currentLoginUserID);
                            }
                            continue;
                        }

                        // Without that option, Cancel or UnCancel sets the flag first and the full
                        // update below still runs.
                        if (String.Compare(drMaster["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            rq.MasterRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
                        else if (String.Compare(drMaster["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                            rq.MasterRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
                    }
                    else
                    {
                        // Delete, Cancel and UnCancel need an existing document, so for a new one
                        // they are logged as not found and the row is skipped.
                        if (String.Compare(drMaster["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0 ||
                            String.Compare(drMaster["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0 ||
                            String.Compare(drMaster["ImportAction"].ToString(),XmlAction.UnCancel.ToString(),true)==0)
                        {
                            WriteErrorLog(string.Format(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, drMaster["ImportAction"].ToString(), XmlDocConverter_RequestQuotation.DOCUMENTTYPE, drMaster[XmlDocConverter_RequestQuotation.FIRSTATTRIBUTE].ToString())));
                            continue;
                        }

                        rq = rqCommand.AddNew();
                    }

                    // Copies the incoming master columns into the document, except the excluded
                    // ones.
                    XmlDocumentSaveData.UpdateRow(rq.MasterRow, drMaster, excludesColMaster,
                        myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns
                        );

                    DataTable dtDetail = rq.DataTableDetail;
                    // A temporary Found column marks the lines matched by the incoming data. The
                    // GUID primary key lets Rows.Find match incoming lines to existing ones.
                    dtDetail.Columns.Add(new DataColumn("Found", Type.GetType("System.Boolean")));
                    dtDetail.PrimaryKey = new DataColumn[] { dtDetail.Columns["GUID"] };

                    DataTable dtDetailPackage = rq.DataTablePackageDetail;
                    dtDetailPackage.Columns.Add(new DataColumn("Found", Type.GetType("System.Boolean")));
                    dtDetailPackage.PrimaryKey = new DataColumn[] { dtDetailPackage.Columns["GUID"] };

                    if (ds.Tables.Contains("detail"))
                    {
                        DataTable dtDetailCollection = ds.Tables["detail"];

                        // Incoming lines are linked through foreignKey0 equal to rq.DocNo as it
                        // stands after the master update, with single quotes escaped, and are
                        // processed in Seq order.
                        foreach (DataRow drDetail in dtDetailCollection.Select("foreignKey0='" + StringHelper.ToSingleQuoteString(rq.DocNo.ToString()) + "'", "Seq"))
                        {
                            if (notifyProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_RequestQuotation.DOCUMENTTYPE, drMaster[XmlDocConverter_RequestQuotation.FIRSTATTRIBUTE].ToString()), 1);

                            // An incoming line whose GUID matches no existing line becomes a new
                            // detail line. It takes the incoming GUID when one is present and a
                            // new GUID otherwise.
                            DataRow drRQDetail = dtDetail.Rows.Find(drDetail["GUID"]);
                            bool isPackage = drDetail["PackageCode"].ToString().Trim().Length > 0;

                            if (drRQDetail == null)
                            {
                                drRQDetail = rq.AddDetail().DetailRow;
                                if (drDetail["Guid"] != null && drDetail["Guid"] != System.DBNull.Value)
                                    drRQDetail["Guid"] = new Guid(drDetail["Guid"].ToString());
                                else
                                    drRQDetail["Guid"] = Guid.NewGuid();
                            }

                            drRQDetail["Found"] = true;

                            // A null is passed as the provided-column list for detail rows, where
                            // the master update passed the recorded list.
                            XmlDocumentSaveData.UpdateRow(drRQDetail, drDetail, excludesColDetail, myDetailBooleanColumn, myDetailCustomColumnConverter, null);

                            if (isPackage)
                            {
                                // Package children use the detail exclusions minus SmallestQty, so
                                // SmallestQty is copied for them but not for ordinary lines.
                                List<string> excludesColDetailPackage = new List<string>();
                                excludesColDetail.ForEach(delegate(string colName)
                                {
                                    if (colName != "SmallestQty")
                                        excludesColDetailPackage.Add(colName);
                                });

                                // An unknown PackageCode is logged. The detail line itself stays,
                                // but none of its package children are imported.
                                itemPackageMaint = itemPackageMaintCommand.View(drDetail["PackageCode"].ToString());
                                if (itemPackageMaint == null)
                                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailFindPackage, drDetail["PackageCode"].ToString(), rq.DocNo));
                                else
                                {
                                    drRQDetail["PackageDocKey"] = itemPackageMaint.DocKey;

                                    // Children are selected by the incoming DtlKey but attached to
                                    // the saved line's DtlKey. Children with ParentDtlKey 7 in the
                                    // XML go under whatever DtlKey the matching RQ line holds.
                                    long parentDtlKey = CYDETOR.Data.Convert.ToInt64(drRQDetail["DtlKey"]);
                                    foreach (DataRow drDetailPackage in ds.Tables["packageDetail"].Select("ParentDtlKey=" + drDetail["DtlKey"].ToString(), "Seq"))
                                    {
                                        if (notifyProgress)
                                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_RequestQuotation.DOCUMENTTYPE, drMaster[XmlDocConverter_RequestQuotation.FIRSTATTRIBUTE].ToString()), 1);

                                        // Package children are matched by GUID in the same way as
                                        // detail lines, and unmatched ones are added under the
                                        // parent key.
                                        DataRow drPackageRow = dtDetailPackage.Rows.Find(drDetailPackage["GUID"]);
                                        if (drPackageRow == null)
                                        {
                                            drPackageRow = rq.AddPackageDetail(parentDtlKey).DataRow;
                                            if (drDetailPackage["Guid"] != null && drDetailPackage["Guid"] != System.DBNull.Value)
                                                drPackageRow["Guid"] = new Guid(drDetailPackage["Guid"].ToString());
                                            else
                                                drPackageRow["Guid"] = Guid.NewGuid();
                                        }
                                        drPackageRow["Found"] = true;

                                        XmlDocumentSaveData.UpdateRow(drPackageRow, drDetailPackage, excludesColDetailPackage, myDetailBooleanColumn, myDetailCustomColumnConverter, null);
                                    }
                                }
                            }
                        }
                    }

                    // Lines not marked Found are deleted, which removes existing lines missing
                    // from the XML. If ds has no detail table, every existing line is deleted.
                    foreach (DataRow dr in dtDetail.Select("Found=false OR Found IS NULL"))
                    {
                        dr.Delete();
                    }

                    foreach (DataRow dr in dtDetailPackage.Select("Found=false OR Found IS NULL"))
                    {
                        dr.Delete();
                    }

                    // The helper column is removed before Save so it never reaches the document
                    // tables.
                    dtDetail.Columns.Remove("Found");
                    dtDetailPackage.Columns.Remove("Found");

                    // Totals are recalculated explicitly only for edited documents.
                    if (CYDETOR.Data.Convert.ToInt32(count) > 0)
                        rq.CalcNetTotal();
                    // Any number starting with "<<New", such as "<<New3>>", is replaced by the
                    // plain "<<New>>" placeholder before saving.
                    if (rq.DocNo.ToString().StartsWith("<<New"))
                        rq.DocNo = "<<New>>";
                    rq.DisableCheckInactiveItem();
                    rq.Save(currentLoginUserID);

                    List<object> param;
                    string updateSQL;

                    // Builds an update of the created and last-modified columns from the XML row.
                    // An empty SQL string means there is nothing to apply.
                    XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(
                        drMaster, out param, out updateSQL);

                    if (updateSQL != "")
                    {
                        // The DocNo is appended last, after Save, so the WHERE clause uses the
                        // number the saved document actually holds.
                        param.Add(rq.DocNo.ToString());
                        dbSetting.ExecuteNonQuery("Update RQ SET " + updateSQL + " WHERE DocNo=?", param.ToArray());
                    }

                    // An optional pause after each saved document, taken from the import criteria.
                    if (importCriteria.SleepTime > 0) System.Threading.Thread.Sleep(importCriteria.SleepTime);
                }
                catch (AppException ex)
                {
                    string stackTrack = "";
                    // The stack trace is included in the log only when ShowStackTrack is set.
                    if (importCriteria.ShowStackTrack)
                        stackTrack = Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);
                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, XmlDocConverter_RequestQuotation.DOCUMENTTYPE, drMaster[XmlDocConverter_RequestQuotation.FIRSTATTRIBUTE].ToString(), ex.Message, stackTrack));
                }
            }
        }

        #endregion

        #region Internal Functions

        /// <summary>
        /// "top 0" returns the RQ and RQDtl schemas without rows. The tables are renamed by
        /// position, so their add order matters.
        /// </summary>
        void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM RQ", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM RQDtl", false));

            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";

            // Detail gets PackageCode before the copy below, so packageDetail has it too.
            myParseDs.Tables["detail"].Columns.Add("PackageCode");
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], XmlDocConverter_RequestQuotation.FIRSTATTRIBUTE);

            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");
            // packageDetail is copied after the detail exclusions are removed, so it shares them.
            // It is copied before foreignKey0 is added, so only the detail table has foreignKey0.
            DataTable tempDt = myParseDs.Tables["detail"].Copy();
            tempDt.TableName = "packageDetail";
            myParseDs.Tables.Add(tempDt);

            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
        }

        /// <summary>
        /// Fetches the masters and their details for the given document keys into master and detail
        /// tables.
        /// </summary>
        DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();

            string key = "";
            // All keys are sent as one comma-separated parameter that List(?) expands inside the
            // IN clause.
            key = StringHelper.IListToCommaString(keys);

            string masterQuery = "SELECT * FROM RQ WHERE DocKey IN (SELECT * FROM List(?))";

            // The left join adds each line's PackageCode and leaves it null for lines without a
            // package, so item lines are still returned.
            string detailQuery = "SELECT d.*, p.PackageCode FROM RQDtl d " +
                " LEFT OUTER JOIN Package p ON p.DocKey=d.PackageDocKey " +
                " WHERE d.DocKey IN (SELECT * FROM List(?))";

            DataTable dtMaster = myDBSetting.GetDataTable(masterQuery, false, key);
            DataTable dtDetail = myDBSetting.GetDataTable(detailQuery, false, key);

            dtMaster.TableName = "master";
            dtDetail.TableName = "detail";

            if (dtMaster != null) ds.Tables.Add(dtMaster);
            if (dtDetail != null) ds.Tables.Add(dtDetail);

            return ds;
        }

        #endregion
    }
}
