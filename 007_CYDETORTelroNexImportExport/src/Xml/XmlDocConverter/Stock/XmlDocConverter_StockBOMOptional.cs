/*
 * Converts BOMOptional records, each a master row with its detail lines and link lines, between
 * the database and XML for import and export. WriteXML loads the records for the given keys and
 * writes each master as an element with nested Detail and DetailLink elements. It also collects
 * the item codes those lines use and adds them as Item documents to export. ParseXML reads one
 * document's XML into the shared parse tables and tags every child row with the master code in a
 * foreignKey0 column. SaveData walks the parsed master rows, checks each row's import action, and
 * then deletes, creates or rebuilds each BOMOptional with its lines. WriteXML or ParseXML must set
 * myDBSetting before LoadData or CreateParseTables can use it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Xml;
using System.Threading;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Manufacturing.BOMOptional;
using CYDETOR.TelroNex.ImportExport;
using CYDETOR.TelroNex.ImportExport.ImportData;
using CYDETOR.Application;
using CYDETOR.Misc;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Stock
{
    public class XmlDocConverter_StockBOMOptional : IXmlDocumentConverter
    {
        /// <summary>
        /// Created empty in the constructor and filled with tables on the first ParseXML call; the
        /// tables are then reused, so rows from later documents are appended to rows from earlier
        /// ones.
        /// </summary>
        private DataSet myParseDs;
        /// <summary>
        /// Set on each WriteXML and ParseXML call; LoadData and CreateParseTables read it, so
        /// neither works before one of those calls.
        /// </summary>
        private DBSetting myDBSetting;

        public const string DOCUMENTTYPE = "BOMOptional";
        /// <summary>
        /// Name of the master's code column; it is passed to the writer as the first attribute,
        /// used to look up existing records, and its value becomes foreignKey0 on parsed child
        /// rows.
        /// </summary>
        public const string FIRSTATTRIBUTE = "BOMOptionalCode";

        public string DocumentType { get { return DOCUMENTTYPE; } }
        public DataSet DS { get { return myParseDs; } }

        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        public List<string> MasterXMLProvidedColumnList { get { return myMasterXMLProvidedColumns; } }
        /// <summary>
        /// Filled by ParseXML with the master column names that the XML actually supplied; because
        /// it is a field, it reflects the last parsed document when SaveData passes it to
        /// UpdateRow.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();

        private List<string> myDetailExcludeColumn = new List<string>();
        private List<string> myDetailBooleanColumn = new List<string>();
        private List<string> myDetailLinkExcludeColumn = new List<string>();
        private List<string> myDetailLinkBooleanColumn = new List<string>();

        public XmlDocConverter_StockBOMOptional()
        {
            // The database key and the code are kept out of the ordinary master columns; the code
            // goes to the writer separately as the first attribute.
            this.myMasterExcludeColumn.AddRange(new string[] { "BOMOptionalKey", XmlDocConverter_StockBOMOptional.FIRSTATTRIBUTE });
            this.myMasterBooleanColumn.AddRange(new string[] { "IsActive" });

            // Child rows drop their own key and the parent key, because nesting in the XML links
            // them to the master, and foreignKey0 does the same after parsing.
            this.myDetailExcludeColumn.AddRange(new string[] { "DtlKey", "BOMOptionalKey" });
            this.myDetailBooleanColumn.AddRange(new string[] { "PrintOut" });

            this.myDetailLinkExcludeColumn.AddRange(new string[] { "BOMOptionalLinkKey", "BOMOptionalKey" });
            this.myDetailLinkBooleanColumn.AddRange(new string[] { });

            this.myParseDs = new DataSet();
        }

        /// <summary>
        /// keys are BOMOptionalKey values; masterXmlDocInput gains the item codes that the written
        /// lines reference.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            this.myDBSetting = dbSetting;

            DataSet ds = this.LoadData(keys);
            // If LoadData returned no master table, nothing is written and no item codes are
            // added.
            if (!ds.Tables.Contains("master")) return;
            DataTable masterTable = ds.Tables["master"];
            DataTable detailTable = ds.Tables["detail"];
            DataTable detailLinkTable = ds.Tables["detailLink"];

            // Distinct item codes across all written masters; the Contains checks below keep one
            // entry when, for example, two BOMs use the same SubItemCode.
            List<string> masterXmlDocKeys = new List<string>();

            foreach (DataRow dr in masterTable.Rows)
            {
                //Write parent xml
                XmlDocumentWriter.WriteStartElement(xmlWriter,
                     XmlDocConverter_StockBOMOptional.DOCUMENTTYPE,
                     XmlDocConverter_StockBOMOptional.FIRSTATTRIBUTE, xmlAction, dr, this.myMasterExcludeColumn, this.myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                //Write Detail
                if (detailTable != null)
                {
                    // The numeric key goes into the filter unquoted (key 15 gives
                    // "BOMOptionalKey=15"), and rows are sorted by DtlKey so lines keep their
                    // stored order.
                    foreach (DataRow detailRow in detailTable.Select("BOMOptionalKey=" + dr["BOMOptionalKey"].ToString(), "DtlKey"))
                    {
                        if (!masterXmlDocKeys.Contains(detailRow["SubItemCode"].ToString()))
                            masterXmlDocKeys.Add(detailRow["SubItemCode"].ToString());

                        // Child elements get NoAction and an empty first attribute, so they carry
                        // no action and no code of their own.
                        XmlDocumentWriter.WriteStartElement(xmlWriter,
                             "Detail",
                             "", XmlAction.NoAction, detailRow, this.myDetailExcludeColumn, this.myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }

                //Write Detail Link
                if (detailLinkTable != null)
                {
                    // Link lines are sorted by BOMOptionalLinkKey, and their BOMItemCode is
                    // collected as an item reference too.
                    foreach (DataRow detailLinkRow in detailLinkTable.Select("BOMOptionalKey=" + dr["BOMOptionalKey"].ToString(), "BOMOptionalLinkKey"))
                    {
                        if (!masterXmlDocKeys.Contains(detailLinkRow["BOMItemCode"].ToString()))
                            masterXmlDocKeys.Add(detailLinkRow["BOMItemCode"].ToString());

                        XmlDocumentWriter.WriteStartElement(xmlWriter,
                             "DetailLink",
                             "", XmlAction.NoAction, detailLinkRow, this.myDetailLinkExcludeColumn, this.myDetailLinkBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }

                // Closed only after both child loops, so Detail and DetailLink nest inside the
                // master element.
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }

            // Hands the collected codes on as Item documents, so the items these BOMs use can be
            // exported along with them.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(masterXmlDocKeys, ref masterXmlDocInput, "Item");
         }

        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            this.myDBSetting = dbSetting;

            // Tables are built once on the first call; later calls append to the same tables.
            if (this.myParseDs.Tables.Count == 0)
                this.CreateParseTables();

            DataSet tempDS = new DataSet();
            // ReadXml infers tables from element names: the master element becomes a table named
            // after DOCUMENTTYPE, and child elements become Detail and DetailLink.
            tempDS.ReadXml(reader);

            // parse xml
            foreach (DataTable tempDT in tempDS.Tables)
            {
                List<string> foreignKey0 = new List<string>();
                // Reads the code from the first row of the master table, so each document must
                // contain the BOMOptional element with its code attribute; the value is the same
                // on every pass of the loop.
                foreignKey0.Add(tempDS.Tables[XmlDocConverter_StockBOMOptional.DOCUMENTTYPE].Rows[0][XmlDocConverter_StockBOMOptional.FIRSTATTRIBUTE].ToString());

                switch (tempDT.TableName)
                {
                    case XmlDocConverter_StockBOMOptional.DOCUMENTTYPE: //Document master                                                
                        // Records which master columns the XML supplied, so SaveData overwrites
                        // only those columns on existing records.
                        XMLConverter.ConvertDataColumnToList(ref this.myMasterXMLProvidedColumns, tempDT);
                        if (this.myParseDs.Tables.Contains("master"))
                        {
                            // Master rows get no foreign key values.
                            XmlDocumentParser.ParseXMLTable(this.myParseDs.Tables["master"], tempDT, new List<string>());
                        }
                        break;

                    case "Detail":
                        // Detail rows are skipped if the parse tables have no detail table; any
                        // table name other than the three in this switch is ignored.
                        if (!this.myParseDs.Tables.Contains("detail")) continue;
                        XmlDocumentParser.ParseXMLTable(this.myParseDs.Tables["detail"], tempDT, foreignKey0);
                        break;

                    case "DetailLink":
                        if (this.myParseDs.Tables.Contains("detailLink"))
                        {
                            XmlDocumentParser.ParseXMLTable(this.myParseDs.Tables["detailLink"], tempDT, foreignKey0);
                        }
                        break;
               }
            }
        }

        /// <summary>
        /// Expects a master table whose rows carry ImportAction and the code column, plus optional
        /// detail and detailLink tables whose rows carry foreignKey0.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, 
            ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, CYDETOR.TelroNex.ImportExport.ImportData.ImportCriteria importCriteria)
        {
            List<string> exceptColumns = new List<string>();
            List<string> foreignKey0 = new List<string>();
            List<string> foreignKey1 = new List<string>();

            // The progress callback is optional, but WriteErrorLog is called without a null check.
            bool showProgress = (saveProgress != null);
            string errorMsg = "";

            // ImportAction steers the import and is not copied into the entity's master row.
            exceptColumns.AddRange(new string[] { "ImportAction" });
            foreignKey0.AddRange(new string[] { "foreignKey0" });
            foreignKey1.AddRange(new string[] { "foreignKey0" });

            if (!ds.Tables.Contains("master")) return;
            DataTable masterTable = ds.Tables["master"];

            // One command object serves every master row.
            BOMOptionalCommand command = BOMOptionalCommand.Create(dbSetting);

            foreach (DataRow dr in masterTable.Rows)
            {
                errorMsg = "";

                try
                {
                    if(showProgress)
                        saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_StockBOMOptional.DOCUMENTTYPE, dr[XmlDocConverter_StockBOMOptional.FIRSTATTRIBUTE].ToString()), 1);

                    // Looks the code up in the database; only a key above zero, as converted
                    // below, counts as an existing document.
                    object key = dbSetting.ExecuteScalar("SELECT BOMOptionalKey FROM BOMOptional WHERE BOMOptionalCode=?", dr[XmlDocConverter_StockBOMOptional.FIRSTATTRIBUTE].ToString());

                    //validate whether all data is valid to import
                    errorMsg = XmlDocumentSaveData.ValidateImportAction(key, dr["ImportAction"].ToString());
                    // A non-empty message skips the row. If the message equals "Reference"
                    // (ignoring case), the row is skipped without a log entry; otherwise the
                    // message is a format string filled with the column name, the code and the
                    // document type.
                    if (errorMsg != "")
                    {
                        if (showProgress)
                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_StockBOMOptional.DOCUMENTTYPE, dr[XmlDocConverter_StockBOMOptional.FIRSTATTRIBUTE].ToString()), 2);

                        if (string.Compare(errorMsg, XmlAction.Reference.ToString(), true) != 0)
                            WriteErrorLog(string.Format(errorMsg, XmlDocConverter_StockBOMOptional.FIRSTATTRIBUTE, dr[XmlDocConverter_StockBOMOptional.FIRSTATTRIBUTE].ToString(), XmlDocConverter_StockBOMOptional.DOCUMENTTYPE));

                        continue;
                    }

                    BOMOptionalEntity entity;
                    if (CYDETOR.Data.Convert.ToInt64(key) > 0)   //old document
                    {
                        // The document is loaded for editing before the Delete check; on Delete
                        // this loaded entity is not used.
                        entity = command.ViewEditBOMOptional(CYDETOR.Data.Convert.ToInt64(key), BOMOptionalCommand.Action.Edit);

                        //action = delete
                        if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                            if (showProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_StockBOMOptional.DOCUMENTTYPE, dr[XmlDocConverter_StockBOMOptional.FIRSTATTRIBUTE].ToString()), 3);

                            // A delete removes the document by key and does no further work on the
                            // row.
                            command.DeleteData(new long[] { CYDETOR.Data.Convert.ToInt64(key) });
                            continue;
                        }
                        else
                        {
                            //document is exist, user is not allow to overwrite
                            if (importCriteria.DoNotUpdateSameDoc)
                                continue;
                        }
                    }
                    else
                    {
                        // Delete, Cancel and UnCancel need an existing document, so for an unknown
                        // code they are logged as not found and the row is skipped.
                        if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0 ||
                             string.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0 ||
                              string.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                        {
                            WriteErrorLog(string.Format(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, dr["ImportAction"].ToString(), XmlDocConverter_StockBOMOptional.DOCUMENTTYPE, dr[XmlDocConverter_StockBOMOptional.FIRSTATTRIBUTE].ToString())));
                            continue;
                        }
                        entity = command.NewBOMOptional();
                    }

                    // Copies the XML master values into the entity, leaving out ImportAction and
                    // columns the XML did not supply.
                    XmlDocumentSaveData.UpdateRow(entity.MasterTable.Rows[0], dr,
                                exceptColumns, this.myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), this.myMasterXMLProvidedColumns);

                    // Lines are replaced, not merged: both sets are cleared and rebuilt from the
                    // XML, so a document with no Detail elements ends up with no detail lines.
                    entity.ClearDetail();
                    entity.ClearLinkDetail();

                    if (ds.Tables.Contains("detail"))
                    {
                        // Child rows are matched by foreignKey0 against the entity's code; the
                        // code is passed through StringHelper.ToSingleQuoteString before it goes
                        // inside the quoted filter.
                        foreach (DataRow detailRow in ds.Tables["detail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString(entity.BOMOptionalCode.ToString()) + "'"))
                        {
                            if (showProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_StockBOMOptional.DOCUMENTTYPE, dr[XmlDocConverter_StockBOMOptional.FIRSTATTRIBUTE].ToString()), 1);

                            DetailEntity myDetail = entity.AddDetail();

                            // Only SubItemCode, Qty and OverheadCost are taken from each parsed
                            // detail row; any other columns in it are ignored.
                            myDetail.Row["SubItemCode"] = detailRow["SubItemCode"].ToString();
                            myDetail.Row["Qty"] = CYDETOR.Data.Convert.ToDecimal(detailRow["Qty"]);
                            myDetail.Row["OverheadCost"] = CYDETOR.Data.Convert.ToDecimal(detailRow["OverheadCost"]);
                        }
                    }

                    if (ds.Tables.Contains("detailLink"))
                    {
                        foreach (DataRow detailRow in ds.Tables["detailLink"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString(entity.BOMOptionalCode.ToString()) + "'"))
                        {
                            if (showProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_StockBOMOptional.DOCUMENTTYPE, dr[XmlDocConverter_StockBOMOptional.FIRSTATTRIBUTE].ToString()), 1);

                            LinkDetailEntity myDetail = entity.AddLinkDetail();

                            // Only BOMItemCode and Qty are taken from each parsed link row.
                            myDetail.Row["BOMItemCode"] = detailRow["BOMItemCode"].ToString();
                            myDetail.Row["Qty"] = CYDETOR.Data.Convert.ToDecimal(detailRow["Qty"]);
                        }
                    }

                    // Saved once per master, after the master fields and both line sets are in
                    // place.
                    entity.Save();

                    // An optional pause between saved documents, in milliseconds as Thread.Sleep
                    // takes them.
                    if (importCriteria.SleepTime > 0)
                        Thread.Sleep(importCriteria.SleepTime);
                }
                catch (AppException ex)
                {
                    // Only AppException is caught: it is logged for this document and the loop
                    // moves on, while any other exception ends the whole save.
                    string strStackTrack = "";
                    // The stack trace is added to the log entry only when the import criteria ask
                    // for it.
                    if (importCriteria.ShowStackTrack)
                        strStackTrack = Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);

                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, XmlDocConverter_StockBOMOptional.DOCUMENTTYPE, dr[XmlDocConverter_StockBOMOptional.FIRSTATTRIBUTE].ToString(), ex.Message, strStackTrack));
                }
            }
        }

        /// <summary>
        /// Builds empty tables with the database schemas, since "top 0" returns columns but no
        /// rows. It then renames them to the names used elsewhere and adds the link column that
        /// child rows need.
        /// </summary>
        private void CreateParseTables()
        {
            //Create Tables
            this.myParseDs.Tables.Add(this.myDBSetting.GetDataTable("SELECT top 0 * FROM BOMOptional", false));
            this.myParseDs.Tables.Add(this.myDBSetting.GetDataTable("SELECT top 0 * FROM BOMOptionalDtl", false));
            this.myParseDs.Tables.Add(this.myDBSetting.GetDataTable("SELECT top 0 * FROM BOMOptionalLink", false));

            //Rename Table
            this.myParseDs.Tables[0].TableName = "master";
            // Renaming by index depends on the tables having been added in master, detail, link
            // order.
            this.myParseDs.Tables[1].TableName = "detail";
            this.myParseDs.Tables[2].TableName = "detailLink";

            //Remove unused column
            XmlDocumentParser.RemoveExcludeColumn(this.myMasterExcludeColumn, myParseDs.Tables["master"], XmlDocConverter_StockBOMOptional.FIRSTATTRIBUTE);
            // Key columns are removed so that parsed rows never carry database keys.
            XmlDocumentParser.RemoveExcludeColumn(this.myDetailExcludeColumn, myParseDs.Tables["detail"], "");
            XmlDocumentParser.RemoveExcludeColumn(this.myDetailExcludeColumn, myParseDs.Tables["detailLink"], "");

            //Add foreign key for relationship
            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
            myParseDs.Tables["detailLink"].Columns.Add(new DataColumn("foreignKey0"));
        }

        /// <summary>
        /// Joins the keys into one string with StringHelper.IListToCommaString and passes it as the
        /// single parameter to each List(?) query.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();
            string csvKeys = "";
            csvKeys = StringHelper.IListToCommaString(keys);

            string strSQLmaster = "SELECT * FROM BOMOptional WHERE BOMOptionalKey IN (SELECT * FROM List(?))";
            string strSQLdetail = "SELECT * FROM BOMOptionalDtl WHERE BOMOptionalKey IN (SELECT * FROM List(?))";
            string strSQLdetailLink = "SELECT * FROM BOMOptionalLink WHERE BOMOptionalKey IN (SELECT * FROM List(?))";

            // All three queries use the same key list, so the detail and link tables cover exactly
            // the loaded masters.
            DataTable tempDt = this.myDBSetting.GetDataTable(strSQLmaster, false, csvKeys);
            DataTable detailTable = this.myDBSetting.GetDataTable(strSQLdetail, false, csvKeys);
            DataTable detailLinkTable = this.myDBSetting.GetDataTable(strSQLdetailLink, false, csvKeys);

            tempDt.TableName = "master";
            detailTable.TableName = "detail";
            detailLinkTable.TableName = "detailLink";

            // Each table is added only when it is not null.
            if (tempDt != null)
                ds.Tables.Add(tempDt);
            if (detailTable != null)
                ds.Tables.Add(detailTable);
            if (detailLinkTable != null)
                ds.Tables.Add(detailLinkTable);

            return ds;
        }
    }
}
