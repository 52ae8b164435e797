/*
 * Converts stock UOM conversion documents between the UOMConv/UOMConvDtl tables and XML, in both
 * directions. WriteXML loads master and detail rows by DocKey and writes one element per master
 * row with nested Detail elements. It also gathers the users, items, locations, projects and
 * departments those rows reference into the caller's master input list. ParseXML builds up a
 * shared DataSet across calls, with placeholder document numbers counted in myNewDocCount.
 * SaveData then walks that master table and, per row, creates, edits, cancels, uncancels or
 * deletes a document according to its ImportAction and whether its DocNo already exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using CYDETOR.Data;
using CYDETOR.TelroNex.ImportExport.ImportData;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Stock.StockUOMConversion;
using CYDETOR.TelroNex.Authentication;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Stock
{
    public class XmlDocConverter_StockUOMConversion : IXmlDocumentConverter
    {
        /// <summary>
        /// Serves both as the XML element name for each master document and as the table name
        /// ParseXmlToDataset gives the parsed master rows, which ParseXML switches on.
        /// </summary>
        public const string DOCUMENTTYPE = "StockUOMConversion";
        /// <summary>
        /// DocNo is the key: it is written as the master element's first attribute and is the
        /// lookup value for existing documents when saving.
        /// </summary>
        public const string FIRSTATTRIBUTE = "DocNo";

        /// <summary>
        /// Master columns left out of export and removed from the parse table, so internal keys
        /// never travel through XML.
        /// </summary>
        List<String> myMasterExcludeColumn = new List<string>();
        List<String> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Filled by ParseXML with the columns actually present in the XML and read by SaveData's
        /// UpdateRow, so ParseXML must run before SaveData for these columns to be applied.
        /// </summary>
        List<String> myMasterXMLProvidedColumns = new List<string>();

        List<String> myDetailExcludeColumn = new List<string>();
        List<String> myDetailBooleanColumn = new List<string>();

        List<XmlCustomDataTypeColumnConverter> myMasterCustomColumnConverter = new List<XmlCustomDataTypeColumnConverter>();

        public XmlDocConverter_StockUOMConversion()
        {
            myMasterExcludeColumn.AddRange(new String[] { "DocKey", FIRSTATTRIBUTE, "FromDocKey"});
            myMasterBooleanColumn.AddRange(new String[] { "Cancelled", "CanSync"});
            myDetailExcludeColumn.AddRange(new String[] {"DocKey","DtlKey","InDtlKey"});
            myDetailBooleanColumn.AddRange(new String[]{}); 

            // FromDocType is stored as a short code but exchanged in XML as a readable name, using
            // DocTypeToXML on export and DocTypeFromXML on import.
            myMasterCustomColumnConverter.AddRange(new XmlCustomDataTypeColumnConverter[]
                {
                    new XmlCustomDataTypeColumnConverter("FromDocType",new ToXMLDataTypeDelegate(DocTypeToXML),new FromXMLDataTypeDelegate(DocTypeFromXML))
                });

            // The parse tables are not built here, because building them needs the DBSetting that
            // only arrives with the first ParseXML call.
            myParseDs = new DataSet();
            myNewDocCount = 0;
        }

        private DataSet myParseDs;
        private DBSetting myDBSetting;
        /// <summary>
        /// Running count of new document numbers handed out by ResetNewDocNo; it carries over
        /// between ParseXML calls until the master parse table is emptied.
        /// </summary>
        private int myNewDocCount;
        public string DocumentType { get { return DOCUMENTTYPE; } }
        public DataSet DS { get { return myParseDs; } }
        public List<string> MasterXMLProvidedColumnList { get { return myMasterXMLProvidedColumns; } }
        
        public void WriteXML(DBSetting dbSetting, System.Xml.XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            // Must be set before LoadData, which queries through this field.
            myDBSetting = dbSetting;
            XmlAction localXmlAction = xmlAction;

            DataSet ds = this.LoadData(keys);
            if (!ds.Tables.Contains("master"))
                return;
            DataTable dtMaster = ds.Tables["master"];
            DataTable dtDetail = ds.Tables["detail"];

            List<String> sUserIDList = new List<string>();
            List<String> sItemCodeList = new List<string>();
            List<String> sLocationList = new List<string>();
            List<String> sProjectList = new List<string>();
            List<String> sDeptList = new List<string>();

            foreach (DataRow dr in dtMaster.Rows)
            {
                // Restored for every row, because a cancelled row switches xmlAction to Cancel and
                // that must not carry over to later rows.
                xmlAction = localXmlAction;
                // Each reference list is kept free of duplicates, so a user who appears on many
                // documents is listed once.
                if (!sUserIDList.Contains(dr["LastModifiedUserID"].ToString()))
                    sUserIDList.Add(dr["LastModifiedUserID"].ToString());
                if (!sUserIDList.Contains(dr["CreatedUserID"].ToString()))
                    sUserIDList.Add(dr["CreatedUserID"].ToString());

                if (Convert.TextToBoolean(dr["Cancelled"]))
                    xmlAction =  XmlAction.Cancel;
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, dr, myMasterExcludeColumn, myMasterBooleanColumn, myMasterCustomColumnConverter);

                if (dtDetail != null)
                {
                    // DocKey is a number, so the filter needs no quotes. Detail rows are written
                    // in seq order under their master element.
                    foreach (DataRow drDtl in dtDetail.Select("DocKey=" + dr["DocKey"].ToString(), "seq"))
                    {
                        if (!sItemCodeList.Contains(drDtl["ItemCode"].ToString()))
                            sItemCodeList.Add(drDtl["ItemCode"].ToString());
                        if (!sLocationList.Contains(drDtl["Location"].ToString()))
                            sLocationList.Add(drDtl["Location"].ToString());
                        if (!sDeptList.Contains(drDtl["DeptNo"].ToString()))
                            sDeptList.Add(drDtl["DeptNo"].ToString());
                        if (!sProjectList.Contains(drDtl["projNo"].ToString()))
                            sProjectList.Add(drDtl["projNo"].ToString());

                        // Detail elements carry no first attribute and no action; their start and
                        // end are written back to back, so each detail is one self-closed element.
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction, drDtl, myDetailExcludeColumn, myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }

                // Closes the master element only after all its details, which keeps them nested
                // inside it.
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }

            // Passes the collected references back through the ref list, so the caller can export
            // the master data these documents depend on.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(sUserIDList, ref masterXmlDocInput, "Users");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(sItemCodeList, ref masterXmlDocInput, "Item");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(sLocationList, ref masterXmlDocInput, "Location");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(sProjectList, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(sDeptList, ref masterXmlDocInput, "Dept");

        }

        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;

            // Tables are created once and reused, so rows from several XML documents build up in
            // the same DataSet.
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();
            // An empty master table means the caller has cleared earlier rows, so new-document
            // numbering starts again from zero.
            if (myParseDs.Tables["master"].Rows.Count == 0)
                myNewDocCount = 0;

            DataSet parseDs = XmlDocConverterHelper.ParseXmlToDataset(reader, DOCUMENTTYPE);

            // Only third-party XML has its detail Seq values reset.
            if (xmlCreator == XmlCreator.ThirdParty)
            {
                if (parseDs.Tables.Contains("Detail"))
                    XmlDocConverterHelper.ResetSeq(parseDs.Tables["Detail"]);
            }

            List<String> sOldNewDocNoList;
            // Returns the updated count plus an old/new document number list; the detail parse
            // below uses that list to keep detail rows linked to their renumbered masters.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(parseDs, DOCUMENTTYPE, FIRSTATTRIBUTE, myNewDocCount, out sOldNewDocNoList);


            foreach (DataTable t in parseDs.Tables)
            {

                switch (t.TableName)
                {
                    case DOCUMENTTYPE:
                        // Provided columns are recorded even if there is no master table to parse
                        // into.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, t);
                        if (!myParseDs.Tables.Contains("master"))
                            break;
                        XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], t, new List<string>());
                        break;
                    case "Detail":
                        if (myParseDs.Tables.Contains("detail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], t, sOldNewDocNoList);
                        break;
                }
            }
        }

        /// <summary>
        /// Imports each parsed master row in its own try block, so an application error on one
        /// document is logged and the loop moves on to the next.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            List<String> sDtlExcludeColumn = new List<string>();
            List<String> sDefaultNoValidationCreateMasterList = new List<String>();

            bool saveProgressEnable = (saveProgress != null);
            string sValidateImport = "";
            sDefaultNoValidationCreateMasterList.AddRange(new string[] { "ImportAction" });
            sDtlExcludeColumn.AddRange(new String[] { "DtlKey", "Seq", "foreignKey0" });

            if (!ds.Tables.Contains("master"))
                return;

            DataTable dtMaster = ds.Tables["master"];

            StockUOMConversionCommand cmd = StockUOMConversionCommand.Create(dbSetting);
            StockUOMConversion myDoc;

            foreach (DataRow drMaster in dtMaster.Rows)
            {
                // Cleared per document so a previous document's validation result is not reused.
                sValidateImport = "";
                try
                {
                    if (saveProgressEnable)
                        saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, drMaster[FIRSTATTRIBUTE].ToString()), 1);

                    // The number of rows with this DocNo decides between the edit path (more than
                    // zero) and the create path.
                    object dbData = dbSetting.ExecuteScalar("SELECT Count(*) FROM UOMConv WHERE DocNo=?", drMaster[FIRSTATTRIBUTE].ToString());

                    sValidateImport = XmlDocumentSaveData.ValidateImportAction(dbData, drMaster["ImportAction"].ToString());
                    // A non-empty result skips the document. A result equal to "Reference" is
                    // skipped silently, and any other result is a format string filled with the
                    // key name, DocNo and document type, then logged.
                    if (sValidateImport != "")
                    {
                        if (saveProgressEnable)
                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, drMaster[FIRSTATTRIBUTE].ToString()), 2);
                        if (string.Compare(sValidateImport, XmlAction.Reference.ToString(), true) != 0)
                            WriteErrorLog(string.Format(sValidateImport, FIRSTATTRIBUTE, drMaster[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));
                        continue;
                    }


                    // Defaults to the logged-in user; a LastModifiedUserID supplied in the XML
                    // takes precedence.
                    string sLastModifiedUserID = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
                    if (drMaster["LastModifiedUserID"] != DBNull.Value)
                        sLastModifiedUserID = drMaster["LastModifiedUserID"].ToString(); //Important , this is let header and detail SaveProgress event to show the Last Modified by whom.

                    if (Convert.ToInt32(dbData) > 0)
                    {
                        myDoc = cmd.Edit(drMaster[FIRSTATTRIBUTE].ToString());

                        // Delete removes the existing document and skips all further updating.
                        if (string.Compare(drMaster["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                            if (saveProgressEnable)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, drMaster[FIRSTATTRIBUTE].ToString()), 3);
                            cmd.Delete(myDoc.DocKey);
                            continue;
                        }
                        else if (importCriteria.DoNotUpdateSameDoc)
                        {
                            if (saveProgressEnable)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, drMaster[FIRSTATTRIBUTE].ToString()), 3);

                            if (string.Compare(drMaster["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            {
                                myDoc.DataTableMaster.Rows[0]["Cancelled"] = Convert.BooleanToText(true);
                                myDoc.Save(sLastModifiedUserID);
                            }
                            else if (string.Compare(drMaster["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                            {
                                myDoc.DataTableMaster.Rows[0]["Cancelled"] = Convert.BooleanToText(false);
                                myDoc.Save(sLastModifiedUserID);
                            }
                            continue;
                        }
                        else
                        {
                            // Without that option, the cancel state is set here and execution
                            // falls through to the full master and detail update below.
                            if (string.Compare(drMaster["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                                myDoc.DataTableMaster.Rows[0]["Cancelled"] = Convert.BooleanToText(true);
                            else if (string.Compare(drMaster["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                                myDoc.DataTableMaster.Rows[0]["Cancelled"] = Convert.BooleanToText(false);
                        }
                    }
                    else
                    {
                        // Delete, Cancel and UnCancel need an existing document, so on the create
                        // path they are logged as not found instead of creating one.
                        if (string.Compare(drMaster["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0
                            || string.Compare(drMaster["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0
                            || string.Compare(drMaster["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                        {
                            WriteErrorLog(string.Format(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, drMaster["ImportAction"].ToString(), DOCUMENTTYPE, drMaster[FIRSTATTRIBUTE].ToString())));
                            continue;
                        }
                        myDoc = cmd.AddNew();
                    }

                    // Copies the XML master values onto the document row. ImportAction is passed
                    // in its own list, along with the boolean columns, the FromDocType converter
                    // and the columns gathered by ParseXML.
                    XmlDocumentSaveData.UpdateRow(myDoc.DataTableMaster.Rows[0], drMaster, sDefaultNoValidationCreateMasterList, myMasterBooleanColumn, myMasterCustomColumnConverter, myMasterXMLProvidedColumns);

                    // Existing details are cleared and rebuilt entirely from the XML, so any
                    // detail left out of the XML is dropped.
                    myDoc.ClearDetails();
                    if (ds.Tables.Contains("detail"))
                    {
                        // Details are matched on foreignKey0 against the document's DocNo, which
                        // still holds any <<New placeholder at this point. The value is passed
                        // through ToSingleQuoteString before being placed in the quoted filter,
                        // and rows are taken in Seq order.
                        foreach (DataRow drDtl in ds.Tables["detail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString(myDoc.DocNo.ToString()) + "'", "Seq"))
                        {
                            if (saveProgressEnable)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, drMaster[FIRSTATTRIBUTE].ToString()), 1);

                            StockUOMConversionDetail myDtl = myDoc.AddDetail();

                            myDtl.ItemCode = Convert.ToDBString(drDtl["ItemCode"]);
                            myDtl.Location = Convert.ToDBString(drDtl["Location"]);
                            myDtl.BatchNo = Convert.ToDBString(drDtl["BatchNo"]);
                            myDtl.FromQty = Convert.ToDBDecimal(drDtl["FromQty"]);
                            myDtl.ToQty = Convert.ToDBDecimal(drDtl["ToQty"]);
                            myDtl.ProjNo = Convert.ToDBString(drDtl["ProjNo"]);
                            myDtl.DeptNo = Convert.ToDBString(drDtl["DeptNo"]);
                            myDtl.ToQty = Convert.ToDBDecimal(drDtl["ToQty"]);
                            myDtl.FromUOM = Convert.ToDBString(drDtl["FromUOM"]);
                            myDtl.ToUOM = Convert.ToDBString(drDtl["ToUOM"]);

                            // Any user-defined field values in the XML detail row are copied onto
                            // the new detail row.
                            XmlDocumentSaveData.AssignUDF(myDtl.Row, drDtl);
                        }
                    }
                    
                    // The collapse to exactly <<New>> has to come after the detail lookup above,
                    // because that lookup matched on the longer placeholder.
                    if (myDoc.DocNo.ToString().StartsWith("<<New"))
                        myDoc.DocNo = (DBString)"<<New>>";

                    myDoc.Save(sLastModifiedUserID);
                    List<Object> sOwnerSetParameter;
                    string sOwnerString;
                    // Created and last-modified values from the XML are applied by direct SQL
                    // after Save, keyed on the DocNo read once Save has run.
                    XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(drMaster, out sOwnerSetParameter, out sOwnerString);
                    if (sOwnerString != "")
                    {
                        // DocNo is appended last so it lines up with the WHERE placeholder after
                        // the SET parameters.
                        sOwnerSetParameter.Add(myDoc.DocNo.ToString());
                        dbSetting.ExecuteNonQuery("Update UOMConv SET " + sOwnerString + " WHERE DocNo=?",  sOwnerSetParameter.ToArray());
                    }

                    // Optional pause between documents, in milliseconds, as passed to
                    // Thread.Sleep.
                    if (importCriteria.SleepTime > 0)
                        System.Threading.Thread.Sleep(importCriteria.SleepTime);

                }
                catch (CYDETOR.Application.AppException ex)
                {
                    // Only AppException is caught here; any other exception leaves the loop and
                    // ends the whole save.
                    string st = "";
                    if (importCriteria.ShowStackTrack)
                        st = Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);
                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE, drMaster[FIRSTATTRIBUTE].ToString(), ex.Message, st));
                    continue;
                }
            }
        }

        private void CreateParseTables()
        {
            // top 0 returns the table schemas with no rows, giving empty tables shaped like
            // UOMConv and UOMConvDtl.
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM UOMConv", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM UOMConvDtl", false));
            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";

            // DocNo is passed as the first attribute, which RemoveExcludeColumn receives alongside
            // the exclude list; the detail table passes none.
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");

            // Extra detail column that carries the owning master's DocNo, which SaveData filters
            // on to attach details.
            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
        }

        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();
            string strDocKeyList = "";
            // The keys are joined into one comma-separated string and sent as a single parameter
            // to List(?), so one query covers every requested document.
            strDocKeyList = StringHelper.IListToCommaString(keys);
            string stsql = "SELECT * FROM UOMConv WHERE DocKey IN (SELECT * FROM List(?))";
            string stsqldtl = "SELECT * FROM UOMConvDtl WHERE DocKey IN (SELECT * FROM List(?))";

            DataTable dt = myDBSetting.GetDataTable(stsql, false, strDocKeyList);
            DataTable dt1 = myDBSetting.GetDataTable(stsqldtl, false, strDocKeyList);
            // Callers look the tables up by these names, master and detail.
            dt.TableName = "master";
            dt1.TableName = "detail";

            if (dt != null)
                ds.Tables.Add(dt);
            if (dt1 != null)
                ds.Tables.Add(dt1);
            return ds;
        }

        //for special serializeDatatypeColumn
        private string DocTypeToXML(Object obj)
        {
            // Case-sensitive exact match on the stored code; for example "IV" becomes "Invoice",
            // and any other code becomes an empty string.
            string sRtn = "";
            if (obj.ToString() == "DO")//"Delivery Order";
                sRtn = "Delivery Order";
            else if (obj.ToString() == "CS") //"Cash Sales"
                sRtn = "Cash Sale";
            else if (obj.ToString() == "IV") //"Invoice"
                sRtn = "Invoice";
            return sRtn;
        }

        private Object DocTypeFromXML(string str)
        {
            // Reverse of DocTypeToXML, but compared without regard to case, so "cash sale" yields
            // "CS"; unrecognised names give an empty string.
            Object objRtn = "";
            if (string.Compare(str, "Delivery Order", true) == 0)//"DO"
                objRtn = "DO";
            else if (string.Compare(str, "Cash Sale", true) == 0) //"CS"
                objRtn = "CS";
            else if (string.Compare(str, "Invoice", true) == 0) //"IV"
                objRtn = "IV";
            return objRtn;
        }
    }
}
