/*
 * Moves POS auto-prompt records, each a PosAutoPrompt master row with its PosAutoPromptDetail
 * rows, between the database and XML. For export, LoadData reads both tables for a key list and
 * renames them PosAutoPrompt and Detail. WriteXML then nests each master's detail rows inside its
 * element, and LoadRelatedMasterDocument queues the details' item codes as Item master documents.
 * Import has two steps: ParseXML gathers rows into the shared DS dataset, whose empty tables are
 * built from the database schema on first use, and SaveData inserts or updates each master with
 * its details in its own transaction. Every public method stores the passed DBSetting in
 * myDBSetting before LoadData or CreateParseTables read it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.ImportExport.ImportData;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Pos
{
    public class XmlDocConverter_PosAutoPrompt : TelmeMexXmlDocumentConverter
    {
        public const String DOCUMENTTYPE = "PosAutoPrompt";
        public const String DETAILTYPE = "Detail";
        public const String FIRSTATTRIBUTE = "AutoPromptID";

        /// <summary>
        /// Parsed rows pile up here across ParseXML calls and are exposed as DS; its tables are
        /// created once, on the first ParseXML, so later calls add to the same tables.
        /// </summary>
        private System.Data.DataSet myParseDs;
        private DBSetting myDBSetting;

        /// <summary>
        /// Holds only AutoPromptID, handed to WriteStartElement together with the key name when
        /// master elements are written.
        /// </summary>
        private List<String> myMasterExcludeColumn = new List<string>();
        /// <summary>
        /// Only IsEnable; on save its values are compared and stored in the text form from
        /// BooleanToText, and on export it is passed as a boolean column.
        /// </summary>
        private List<String> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Filled by ParseXML from the columns present in the incoming master table and exposed
        /// through MasterXMLProvidedColumnList.
        /// </summary>
        private List<String> myMasterXMLProvidedColumns = new List<string>();

        private int myLayerOfMaster;

        public String DocumentType
        {
            get { return XmlDocConverter_PosAutoPrompt.DOCUMENTTYPE; }
        }

        public System.Data.DataSet DS { get { return myParseDs; } }

        public List<String> MasterXMLProvidedColumnList
        {
            get { return myMasterXMLProvidedColumns; }
        }

        public int LayerOfMaster
        {
            get { return myLayerOfMaster; }
        }

        public XmlDocConverter_PosAutoPrompt()
        {
            myMasterExcludeColumn.AddRange(new String[]
            { 
                XmlDocConverter_PosAutoPrompt.FIRSTATTRIBUTE 
            });

            myMasterBooleanColumn.AddRange(new String[]
            {
                "IsEnable"
            });

            myParseDs = new System.Data.DataSet();
            myLayerOfMaster = 5;
        }
        #region IXmlDocumentConverter Members
        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params String[] keys)
        {
            myDBSetting = dbSetting;

            List<String> m_lstItemCode = new List<String>();

            // LoadData also reads master rows, but only the Detail table is scanned; each distinct
            // ItemCode is kept once, so detail codes A, B, A give the list A, B.
            foreach (System.Data.DataRow r in LoadData(keys).Tables[DETAILTYPE].Rows)
            {
                if (!m_lstItemCode.Contains(r["ItemCode"].ToString()))
                {
                    m_lstItemCode.Add(r["ItemCode"].ToString());
                }
            }

            XmlDocumentWriter.AddToMasterXmlDocumentInput(m_lstItemCode, ref masterXmlDocInput, "Item");
        }

        public void WriteXML(DBSetting dbSetting, System.Xml.XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params String[] keys)
        {
            myDBSetting = dbSetting;
            System.Data.DataSet ds = LoadData(keys);

            foreach (System.Data.DataRow dr in ds.Tables[DOCUMENTTYPE].Rows)
            {
                // Each master element is written with XmlAction.AddUpdate, and its detail elements
                // are written between the start and end calls, so they nest inside it.
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, XmlAction.AddUpdate, dr, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                WriteDetailXml(xmlWriter, ds.Tables[DETAILTYPE], DETAILTYPE, dr);
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }

        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;
            // CreateParseTables queries through myDBSetting, so it must run after the assignment
            // above; it runs only while the dataset has no tables.
            if (myParseDs.Tables.Count == 0) { CreateParseTables(); }

            System.Data.DataSet x = new System.Data.DataSet();
            x.ReadXml(reader);

            // Tables in the XML whose names match neither PosAutoPrompt nor Detail are ignored;
            // for the master table the supplied columns are also recorded.
            foreach (System.Data.DataTable dt in x.Tables)
            {
                if (myParseDs.Tables.Contains(dt.TableName))
                {
                    if (dt.TableName == DOCUMENTTYPE)
                    {
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);
                    }
                    XmlDocumentParser.ParseXMLTable(myParseDs.Tables[dt.TableName], dt, new List<string>());
                }
            }
        }

        public void SaveData(DBSetting dbSetting, System.Data.DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            myDBSetting = dbSetting;

            System.Data.DataTable myDrMaster = ds.Tables[DOCUMENTTYPE].Clone();
            System.Data.DataTable myDrDetail = ds.Tables[DETAILTYPE].Clone();

            String m_ImportAction = "";

            Boolean m_SaveProgress;
            // saveProgress may be null, but WriteErrorLog is called without a check whenever a row
            // is skipped or fails.
            m_SaveProgress = saveProgress != null;

            foreach (System.Data.DataRow row in ds.Tables[DOCUMENTTYPE].Rows)
            {
                // Counts the master row plus each of its detail rows for the progress report; a
                // master with three details reports 4.
                Int32 m_RecordCount = 1;

                object num = dbSetting.ExecuteScalar("SELECT COUNT(*) FROM PosAutoPrompt WHERE AutoPromptID='" + StringHelper.ToSingleQuoteString(row[XmlDocConverter_PosAutoPrompt.FIRSTATTRIBUTE].ToString()) + "'");
                // The existing-row count and the row's ImportAction go through
                // ValidateImportAction; a non-empty result means this row is skipped.
                m_ImportAction = XmlDocumentSaveData.ValidateImportAction(num, row["ImportAction"].ToString());
                if (m_ImportAction != "")
                {
                    // A Reference result skips silently; any other result is used as a format
                    // string taking the key column name, the key value and the document type.
                    if (String.Compare(m_ImportAction, XmlAction.Reference.ToString(), true) != 0)
                    {
                        WriteErrorLog(String.Format(m_ImportAction, XmlDocConverter_PosAutoPrompt.FIRSTATTRIBUTE, row[XmlDocConverter_PosAutoPrompt.FIRSTATTRIBUTE].ToString(), XmlDocConverter_PosAutoPrompt.DOCUMENTTYPE));
                    }
                    continue;
                }

                // Update path: the stored master and detail rows are loaded and only values that
                // differ are assigned, so unchanged rows stay unmodified and GetChanges below can
                // return null.
                if (CYDETOR.Data.Convert.ToInt32(num) > 0)
                {
                    myDrMaster = myDBSetting.GetDataTable("SELECT * FROM PosAutoPrompt WHERE AutoPromptID = ?", true, row[XmlDocConverter_PosAutoPrompt.FIRSTATTRIBUTE].ToString());
                    myDrDetail = myDBSetting.GetDataTable("SELECT * FROM PosAutoPromptDetail WHERE AutoPromptID = ?", true, row[XmlDocConverter_PosAutoPrompt.FIRSTATTRIBUTE].ToString());

                    // Rows[0] exists because the count above was greater than zero.
                    System.Data.DataRow myUpdateMasterRow = myDrMaster.Rows[0];

                    foreach (System.Data.DataColumn col in row.Table.Columns)
                    {
                        if (myDrMaster.Columns.Contains(col.ColumnName))
                        {
                            // Boolean columns are compared in their stored text form, so an equal
                            // value does not mark the row modified.
                            if (myMasterBooleanColumn.Contains(col.ColumnName))
                            {
                                if (!myUpdateMasterRow[col.ColumnName].Equals(CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.ToBoolean(row[col.ColumnName]))))
                                {
                                    myUpdateMasterRow[col.ColumnName] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.ToBoolean(row[col.ColumnName]));
                                }
                            }
                            else
                            {
                                // LastUpdate is never copied from the import; it is only
                                // incremented further down.
                                if (!myUpdateMasterRow[col.ColumnName].Equals(row[col.ColumnName]) && col.ColumnName != "LastUpdate") { myUpdateMasterRow[col.ColumnName] = row[col.ColumnName]; }
                            }
                        }
                    }

                    // Stored detail rows that are absent from the import are left as they are,
                    // since this loop only updates or adds rows.
                    foreach (System.Data.DataRow dr1 in ds.Tables[DETAILTYPE].Select("AutoPromptID = '" + row[XmlDocConverter_PosAutoPrompt.FIRSTATTRIBUTE] + "'"))
                    {
                        m_RecordCount++;

                        // Rows.Find looks up the primary key values AutoPromptID, ItemCode and
                        // UOM, so the loaded detail table needs that key; when nothing matches, a
                        // new row is made.
                        System.Data.DataRow dr2 = myDrDetail.Rows.Find(new object[] { dr1[XmlDocConverter_PosAutoPrompt.FIRSTATTRIBUTE].ToString(), dr1["ItemCode"].ToString(), dr1["UOM"].ToString() });
                        if (dr2 == null)
                        {
                            dr2 = myDrDetail.NewRow();
                        }

                        foreach (System.Data.DataColumn dc in dr1.Table.Columns)
                        {
                            if (!dr2[dc.ColumnName].Equals(dr1[dc.ColumnName])) { dr2[dc.ColumnName] = dr1[dc.ColumnName]; }
                        }

                        // A new row stays Detached while its values are set and is added only
                        // afterwards, so it is saved as an insert.
                        if (dr2.RowState == System.Data.DataRowState.Detached)
                        {
                            myDrDetail.Rows.Add(dr2);
                        }
                    }
                    // Only update LastUpdate Column if Record Row Updated
                    if (myDrMaster.GetChanges() != null || myDrDetail.GetChanges() != null)
                    {
                        // Example: a stored LastUpdate of 7 becomes 8 when any master value
                        // changed or any detail row was changed or added.
                        myUpdateMasterRow["LastUpdate"] = CYDETOR.Data.Convert.ToInt32(myUpdateMasterRow["LastUpdate"]) + 1;
                    }
                }
                else
                {
                    // Insert path: fresh clones of the import tables receive a copy of the master
                    // row and of all its detail rows.
                    myDrMaster = ds.Tables[DOCUMENTTYPE].Clone();
                    myDrDetail = ds.Tables[DETAILTYPE].Clone();
                    System.Data.DataRow myMasterRow = myDrMaster.NewRow();
                    foreach (System.Data.DataColumn col in row.Table.Columns)
                    {
                        if (myDrMaster.Columns.Contains(col.ColumnName))
                        {
                            if (myMasterBooleanColumn.Contains(col.ColumnName))
                            {
                                // Boolean values are stored in the text form from BooleanToText,
                                // as in the update path.
                                myMasterRow[col.ColumnName] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.ToBoolean(row[col.ColumnName]));
                            }
                            else
                            {
                                myMasterRow[col.ColumnName] = row[col.ColumnName];
                            }
                        }
                    }

                    foreach (System.Data.DataRow orow in ds.Tables[DETAILTYPE].Select("AutoPromptID = '" + row[XmlDocConverter_PosAutoPrompt.FIRSTATTRIBUTE] + "'"))
                    {
                        m_RecordCount++;
                        System.Data.DataRow nrow = myDrDetail.NewRow();
                        foreach (System.Data.DataColumn col in orow.Table.Columns)
                        {
                            nrow[col.ColumnName] = orow[col.ColumnName];
                        }
                        myDrDetail.Rows.Add(nrow);
                    }

                    myDrMaster.Rows.Add(myMasterRow);
                }

                // Master and details of one row are saved together in a transaction; an
                // AppException is logged and the loop moves on, while any other exception leaves
                // SaveData.
                using (DBSetting m_dbSetting = dbSetting.StartTransaction())
                {
                    try
                    {
                        m_dbSetting.SimpleSaveDataTable(myDrMaster, "SELECT * FROM PosAutoPrompt");
                        m_dbSetting.SimpleSaveDataTable(myDrDetail, "SELECT * FROM PosAutoPromptDetail");
                        m_dbSetting.Commit();

                        if (m_SaveProgress)
                        {
                            // Progress is reported only after Commit has returned.
                            saveProgress(Localization.Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_PosAutoPrompt.DOCUMENTTYPE, row[XmlDocConverter_PosAutoPrompt.FIRSTATTRIBUTE].ToString()), m_RecordCount);
                        }
                    }
                    catch (CYDETOR.Application.AppException ex)
                    {
                        String m_stackTrack = "";
                        // The stack trace is added to the error text only when the import criteria
                        // ask for it.
                        if (importCriteria.ShowStackTrack)
                        {
                            m_stackTrack = Localization.Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);
                        }

                        WriteErrorLog(Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, XmlDocConverter_PosAutoPrompt.DOCUMENTTYPE, row[XmlDocConverter_PosAutoPrompt.FIRSTATTRIBUTE].ToString(), ex.Message, m_stackTrack));
                    }
                }
            }
        }
        #endregion
        private System.Data.DataSet LoadData(String[] keys)
        {
            // The keys are joined into one string, which both queries take as their single
            // parameter.
            String m_LoadKeys = StringHelper.ToList2String(keys);
            System.Data.DataSet myCustomDs = new System.Data.DataSet();

            System.Data.DataTable dtMaster = myDBSetting.GetDataTable("SELECT * FROM PosAutoPrompt WHERE AutoPromptID IN (SELECT * FROM List2(?))", true, m_LoadKeys);
            System.Data.DataTable dtDetail = myDBSetting.GetDataTable("SELECT * FROM PosAutoPromptDetail WHERE AutoPromptID IN (SELECT * FROM List2(?))", true, m_LoadKeys);

            // The renaming lets every caller index the tables by DOCUMENTTYPE and DETAILTYPE.
            dtMaster.TableName = XmlDocConverter_PosAutoPrompt.DOCUMENTTYPE;
            dtDetail.TableName = XmlDocConverter_PosAutoPrompt.DETAILTYPE;

            myCustomDs.Tables.AddRange(new System.Data.DataTable[] { dtMaster, dtDetail });

            return myCustomDs;
        }

        private void WriteDetailXml(System.Xml.XmlWriter xmlWriter, System.Data.DataTable detailTable, String node, System.Data.DataRow sourceRow)
        {
            // A null detail table writes no detail elements.
            if (detailTable == null) { return; }

            foreach (System.Data.DataRow dr in detailTable.Select("AutoPromptID = '" + sourceRow[XmlDocConverter_PosAutoPrompt.FIRSTATTRIBUTE] + "'"))
            {
                // Detail rows use NoAction, an empty key name and no excluded or boolean columns,
                // and each element is closed at once.
                XmlDocumentWriter.WriteStartElement(xmlWriter, node, "", XmlAction.NoAction, dr, new List<string>(), new List<string>(), new List<XmlCustomDataTypeColumnConverter>());
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }

        private void CreateParseTables()
        {
            // TOP 0 returns no rows, only the column schema, so the parse tables start empty with
            // the database's columns.
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT TOP 0 * FROM PosAutoPrompt", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT TOP 0 * FROM PosAutoPromptDetail", false));

            // Indexes 0 and 1 follow the order of the Add calls above.
            myParseDs.Tables[0].TableName = XmlDocConverter_PosAutoPrompt.DOCUMENTTYPE;
            myParseDs.Tables[1].TableName = XmlDocConverter_PosAutoPrompt.DETAILTYPE;
        }
    }
}
