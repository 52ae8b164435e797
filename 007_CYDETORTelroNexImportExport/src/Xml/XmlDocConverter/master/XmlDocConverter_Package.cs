/*
 * Moves packages between the database and XML for import and export, where a package is one
 * Package header row plus its PackageDtl lines. On export, LoadData fetches headers and lines by
 * DocKey. WriteXML then writes each header as an element with its lines nested inside.
 * LoadRelatedMasterDocument queues every distinct item those lines use as an Item document. On
 * import, ParseXML builds empty master and detail templates on its first call and appends each
 * reader's rows into the shared DS. SaveData then handles each master row: it adds, edits, deletes
 * or skips the package, and rebuilds its lines from the detail rows linked by package code. The
 * public methods store the DBSetting that LoadData and CreateParseTables need, so those private
 * helpers only work after a public entry point has run.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;
using System.Xml;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ImportExport.ImportData;
using CYDETOR.TelroNex.Stock.ItemPackage;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.master
{
    public class XmlDocConverter_Package : TelmeMexXmlDocumentConverter
    {
        /// <summary>
        /// DOCUMENTTYPE is both the element name written for each header and the table name ReadXml
        /// produces on import; FIRSTATTRIBUTE is the header's key, passed to the writer separately
        /// and used to look up existing packages when saving.
        /// </summary>
        public const string DOCUMENTTYPE = "Package";
        public const string FIRSTATTRIBUTE = "PackageCode";

        /// <summary>
        /// PackageCode is listed because it already travels as FIRSTATTRIBUTE; the same lists also
        /// decide which columns CreateParseTables strips from the parse templates.
        /// </summary>
        List<string> myMasterExcludeColumn = new List<string>();
        List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Filled by ParseXML from the columns of the incoming Package table, then handed to
        /// UpdateRow in SaveData and exposed through MasterXMLProvidedColumnList, so it reflects
        /// the most recent parse.
        /// </summary>
        List<string> myMasterXMLProvidedColumns = new List<string>();

        List<string> myDetailExcludeColumn = new List<string>();
        List<string> myDetailBooleanColumn = new List<string>();

        /// <summary>
        /// Shared between ParseXML, which fills it, and callers that read it through DS; its tables
        /// exist only after the first ParseXML call.
        /// </summary>
        DataSet myParseDs;
        DBSetting myDBSetting;
        int myLayerOfMaster;

        public XmlDocConverter_Package()
        {
            myMasterExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE, "DocKey" });
            myMasterBooleanColumn.AddRange(new string[] { "IsActive" });

            myDetailExcludeColumn.AddRange(new string[] { "DtlKey", "DocKey" });
            myDetailBooleanColumn.AddRange(new string[] { "PrintOut" });

            myParseDs = new DataSet();
            myLayerOfMaster = 5;
        }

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

        #endregion

        #region TelmeMexXmlDocumentConverter Members

        public int LayerOfMaster
        {
            get { return myLayerOfMaster; }
        }

        /// <summary>
        /// Reads the requested packages and gathers the ItemCode of every detail line, without
        /// repeats, so the items they depend on can be exported too; detail lines with items A, B,
        /// A give the list [A, B].
        /// </summary>
        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
            this.myDBSetting = dbSetting;

            DataSet ds = LoadData(keys);
            if (ds.Tables.Contains("master") == false)
            {
                return;
            }

            DataTable table = ds.Tables["master"];
            DataTable detailtable = ds.Tables["detail"];

            List<string> itemCodes = new List<string>();
            // A linear Contains check keeps the first occurrence of each code and preserves
            // first-seen order.
            foreach (DataRow detailrow in detailtable.Rows)
            {
                if (itemCodes.Contains(detailrow["ItemCode"].ToString()) == false)
                {
                    itemCodes.Add(detailrow["ItemCode"].ToString());
                }
            }

            XmlDocumentWriter.AddToMasterXmlDocumentInput(itemCodes, ref masterXmlDocInput, "Item");
        }

        /// <summary>
        /// Writes one DOCUMENTTYPE element per loaded header, with its lines nested as Detail
        /// children; the caller's xmlAction is applied to headers only.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            this.myDBSetting = dbSetting;

            DataSet ds = LoadData(keys);

            if (ds.Tables.Contains("master") == false)
            {
                return;
            }

            DataTable table = ds.Tables["master"];
            DataTable detailtable = ds.Tables["detail"];

            foreach (DataRow row in table.Rows)
            {
                // The header element is left open here so the Detail elements below become its
                // children; it is closed at the end of the loop body.
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, row, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                if (detailtable != null)
                {
                    // Matches lines to the header by DocKey, written unquoted into the filter; a
                    // header with DocKey 42 gives the filter "DocKey=42".
                    foreach (DataRow rowDtl in detailtable.Select("DocKey=" + row["DocKey"].ToString()))
                    {
                        // Detail elements carry no first attribute and always use NoAction, and
                        // each is closed straight away because lines have no children.
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction, rowDtl, myDetailExcludeColumn, myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }

        /// <summary>
        /// Reads one XML fragment into a temporary DataSet and appends its rows to the persistent
        /// parse tables, so repeated calls accumulate packages in DS.
        /// </summary>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            this.myDBSetting = dbSetting;

            // The templates are built only once, and only after myDBSetting has been assigned
            // above, because CreateParseTables queries the database for the table schemas.
            if (myParseDs.Tables.Count == 0)
            {
                CreateParseTables();
            }

            DataSet readDataSet = new DataSet();
            // ReadXml infers tables from element names, so header elements arrive in a table named
            // after DOCUMENTTYPE and nested lines in a table named "Detail".
            readDataSet.ReadXml(reader);

            //Special Handling for 3rd Party - Reset Seq to have TelroNex Standard
            if (xmlCreator == XmlCreator.ThirdParty && readDataSet.Tables.Contains("Detail"))
            {
                XmlDocConverterHelper.ResetSeq(readDataSet.Tables["Detail"]);
            }

            foreach (DataTable table in readDataSet.Tables)
            {
                List<string> masterFirstAttribute = new List<string>();
                // Only the PackageCode of row 0 of the Package table is taken, and it is passed to
                // the Detail parse as the master key for the lines in this reader.
                masterFirstAttribute.Add(readDataSet.Tables[DOCUMENTTYPE].Rows[0][FIRSTATTRIBUTE].ToString());
                switch ((string)table.TableName)
                {
                    case DOCUMENTTYPE:
                        {
                            // Records which header columns the XML actually supplied before
                            // appending the rows, so SaveData can later tell supplied values from
                            // absent ones.
                            XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, table);
                            if (myParseDs.Tables.Contains("master"))
                            {
                                XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], table, new List<string>());
                            }
                        }
                        break;

                    case "Detail":
                        {
                            if (myParseDs.Tables.Contains("detail"))
                            {
                                XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], table, masterFirstAttribute);
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// For each parsed header, checks the requested ImportAction against whether the code
        /// already exists, then deletes, or edits or creates the package and replaces its lines,
        /// saving one package at a time.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            List<string> excludeColumn = new List<string>();
            List<string> valueOverrideColumn = new List<string>();
            bool withSaveProgress = saveProgress != null;

            string errorMsg = "";
            // ImportAction steers the save but is not a Package column, so it is kept out of the
            // values copied into the record.
            excludeColumn.AddRange(new string[] { "ImportAction" });

            valueOverrideColumn.AddRange(new string[] { "foreignKey0", "Seq" });

            if (ds.Tables.Contains("master") == false)
            {
                return;
            }

            DataTable table = ds.Tables["master"];

            ItemPackageMaintainanceCommand command = ItemPackageMaintainanceCommand.Create(dbSetting);

            foreach (DataRow row in table.Rows)
            {
                errorMsg = "";
                try
                {
                    if (withSaveProgress)
                    {
                        saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, row[FIRSTATTRIBUTE].ToString()), 1);
                    }

                    // Counts existing packages with this code through a parameterised query; the
                    // count is the existence test for both validation and the choice between edit
                    // and add.
                    object dangKey = dbSetting.ExecuteScalar("SELECT Count(*) FROM Package " +
                        "WHERE " + FIRSTATTRIBUTE + "=?", row[FIRSTATTRIBUTE].ToString());

                    // Any non-empty result means this row is not saved; the loop moves on to the
                    // next header.
                    errorMsg = XmlDocumentSaveData.ValidateImportAction(dangKey, row["ImportAction"].ToString());
                    if (errorMsg != "")
                    {
                        if (withSaveProgress)
                        {
                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, row[FIRSTATTRIBUTE].ToString()), 2);
                        }

                        // A result equal to "Reference", compared case-insensitively, skips the
                        // row silently; any other message is a format string filled with the key
                        // name, the code and the document type, then logged.
                        if (string.Compare(errorMsg, XmlAction.Reference.ToString(), true) != 0)
                        {
                            WriteErrorLog(string.Format(errorMsg, FIRSTATTRIBUTE, row[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));
                        }
                        continue;
                    }

                    ItemPackageMaintainance cmd;

                    // A count above zero opens the stored package by code for editing; zero starts
                    // a new master row.
                    if (CYDETOR.Data.Convert.ToInt32(dangKey) > 0)   //already exists, switch to edit mode
                    {
                        cmd = command.Edit(row[FIRSTATTRIBUTE].ToString());
                    }
                    else                                               //new
                    {
                        cmd = command.AddNewMasterRow();
                    }

                    // Delete is checked after the command is opened because the delete call needs
                    // that command's DocKey.
                    if (string.Compare(row["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                    {
                        if (withSaveProgress)
                        {
                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, row[FIRSTATTRIBUTE].ToString()), 2);
                        }
                        command.Delete(new long[] { cmd.DocKey });
                        continue;
                    }

                    // Copies the parsed header values into the command's single master row,
                    // leaving out ImportAction.
                    XmlDocumentSaveData.UpdateRow(cmd.DataTableMaster.Rows[0], row, excludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);

                    // Existing lines are cleared first, so the imported lines replace the
                    // package's lines instead of being added to them.
                    cmd.ClearDetails();
                    if (ds.Tables.Contains("detail"))
                    {

                        // Picks the lines whose foreignKey0 equals this package's code and sorts
                        // them by Seq, so they are added in sequence order; the code goes through
                        // ToSingleQuoteString before it is placed inside quotes.
                        DataRow[] rowsDet = ds.Tables["detail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString((string)cmd.PackageCode) + "'", "Seq");
                        foreach (DataRow rowDet in rowsDet)
                        {
                            if (withSaveProgress)
                            {
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, row[FIRSTATTRIBUTE].ToString()), 1);
                        }
                            ItemPackageMaintainanceDetail cmdDet = cmd.AddDetail();

                            // Each known line field is copied with a DB conversion, and the
                            // boolean PrintOut goes through ToBoolean.
                            cmdDet.ItemCode = CYDETOR.Data.Convert.ToDBString(rowDet["ItemCode"]);
                            cmdDet.Description = CYDETOR.Data.Convert.ToDBString(rowDet["Description"]);
                            cmdDet.FurtherDescription = CYDETOR.Data.Convert.ToDBString(rowDet["FurtherDescription"]);
                            cmdDet.UOM = CYDETOR.Data.Convert.ToDBString(rowDet["UOM"]);
                            cmdDet.Qty = CYDETOR.Data.Convert.ToDBDecimal(rowDet["Qty"]);
                            cmdDet.UnitPrice = CYDETOR.Data.Convert.ToDBDecimal(rowDet["UnitPrice"]);
                            cmdDet.PrintOut = CYDETOR.Data.Convert.ToBoolean(rowDet["PrintOut"]);
                            cmdDet.SubTotal = CYDETOR.Data.Convert.ToDBDecimal(rowDet["SubTotal"]);

                            // Copies any user-defined fields of the parsed line onto the new
                            // detail row.
                            XmlDocumentSaveData.AssignUDF(cmdDet.DetailRow, rowDet);
                        }
                    }
                    
                    cmd.Save();

                    // An optional pause, in milliseconds, after each saved package.
                    if (importCriteria.SleepTime > 0)
                    {
                        System.Threading.Thread.Sleep(importCriteria.SleepTime);
                    }
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    // Only AppException is handled: the failure is logged with the code and
                    // message, plus the stack trace when requested, and the loop carries on; any
                    // other exception type leaves SaveData.
                    string stackTrace = "";
                    if (importCriteria.ShowStackTrack)
                    {
                        stackTrace = Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);
                    }

                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE, row[FIRSTATTRIBUTE].ToString(), ex.Message, stackTrace));
                }
            }
        }

        #endregion

        /// <summary>
        /// "top 0" returns the table's columns but no rows, giving empty templates with the
        /// database schema that parsed rows are appended to.
        /// </summary>
        private void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM Package", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM PackageDtl", false));
            
            // The templates are renamed by index, so this relies on the Package table being added
            // before PackageDtl.
            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";

            //remove unnecessary columns:
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");

            // Adds the link column that SaveData filters on to connect each parsed line to its
            // header's PackageCode.
            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
        }

        /// <summary>
        /// Joins the DocKeys into one comma string passed as a single parameter to the List
        /// function in both IN subqueries, so headers and lines are fetched for the same key set.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet returnData = new DataSet();

            string commaList = "";
            commaList = StringHelper.IListToCommaString(keys);

            string sqlMasterDtl = "SELECT * FROM Package WHERE DocKey IN (SELECT * FROM List(?))";
            string sqlDetailDtl = "SELECT * FROM PackageDtl WHERE DocKey IN(SELECT * FROM List(?))";

            DataTable masterDtl = myDBSetting.GetDataTable(sqlMasterDtl, false, commaList);
            DataTable detailDtl = myDBSetting.GetDataTable(sqlDetailDtl, false, commaList);

            masterDtl.TableName = "master";
            detailDtl.TableName = "detail";

            if (masterDtl != null) returnData.Tables.Add(masterDtl);
            if (detailDtl != null) returnData.Tables.Add(detailDtl);

            return returnData;
        }
    }
}
