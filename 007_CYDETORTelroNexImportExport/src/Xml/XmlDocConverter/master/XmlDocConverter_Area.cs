/*
 * Moves Area table rows between the database and XML documents made of Area elements, keyed by
 * AreaCode. WriteXML loads the requested codes through LoadData and writes one element per row.
 * ParseXML builds a schema-only "master" table on its first call and merges Area tables from the
 * XML into it, and SaveData hands that table to the shared save routine. There are no boolean or
 * custom-converted columns, and no related documents are queued.
 */
namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.master
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Xml;

    public class XmlDocConverter_Area : TelmeMexXmlDocumentConverter, IXmlDocumentConverter
    {
        /// <summary>
        /// Passed as excluded to the parse and write helpers; it holds only the key column
        /// AreaCode.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        private DataSet myParseDs;
        public const string DOCUMENTTYPE = "Area";
        public const string FIRSTATTRIBUTE = "AreaCode";
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Never assigned, so LayerOfMaster returns zero.
        /// </summary>
        private int myLayerOfMaster;
        /// <summary>
        /// Filled by ParseXML with the column names present in the XML, then passed to SaveData.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        private CYDETOR.Data.DBSetting myDBSetting;

        public XmlDocConverter_Area()
        {
            this.myMasterExcludeColumn.AddRange(new string[] { "AreaCode" });
            this.myMasterBooleanColumn.AddRange(new string[0]);
            this.myParseDs = new DataSet();
        }

        private void CreateParseTables()
        {
            // A top 0 query yields the Area column layout without rows.
            this.myParseDs.Tables.Add(this.myDBSetting.GetDataTable("SELECT top 0 * FROM Area", false, new object[0]));
            this.myParseDs.Tables[0].TableName = "master";
            XmlDocumentParser.RemoveExcludeColumn(this.myMasterExcludeColumn, this.myParseDs.Tables["master"], "AreaCode");
        }

        private DataSet LoadData(params string[] keys)
        {
            DataSet set = new DataSet();
            string[] keysArray = keys;
            // The keys are packed into one string for the single ? parameter, and List2 expands it
            // for the IN test.
            string list = CYDETOR.Misc.StringHelper.ToList2String(keysArray);
            string xmlm = "SELECT * FROM Area WHERE AreaCode IN (SELECT * FROM List2(?))";
            DataTable table = this.myDBSetting.GetDataTable(xmlm, false, new object[] { list });
            if (table != null)
            {
                set.Tables.Add(table);
            }
            set.Tables[0].TableName = "master";
            return set;
        }

        /// <summary>
        /// Queues nothing, since Area exports need no other documents.
        /// </summary>
        public void LoadRelatedMasterDocument(CYDETOR.Data.DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
        }

        public void ParseXML(CYDETOR.Data.DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            this.myDBSetting = dbSetting;
            // myParseDs is kept between calls, so the schema is fetched only once.
            if (this.myParseDs.Tables.Count == 0)
            {
                this.CreateParseTables();
            }
            DataSet set = new DataSet();
            set.ReadXml(reader);
            foreach (DataTable table in set.Tables)
            {
                string tableName = table.TableName;
                // Only XML tables named Area are used; others are skipped.
                if (tableName == "Area")
                {
                    // Stores the XML's column names for SaveData.
                    XMLConverter.ConvertDataColumnToList(ref this.myMasterXMLProvidedColumns, table);
                    if (this.myParseDs.Tables.Contains("master"))
                    {
                        XmlDocumentParser.ParseXMLTable(this.myParseDs.Tables["master"], table, new List<string>());
                    }
                }
            }
        }

        public void SaveData(CYDETOR.Data.DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, CYDETOR.TelroNex.ImportExport.ImportData.ImportCriteria importCriteria)
        {
            List<string> noFurtherUpdateIfUsed = new List<string>();
            List<string> noFurtherDelIfUsed = new List<string>();
            string xmlm = "SELECT * FROM Area";
            // Only AreaCode is marked in noFurtherUpdateIfUsed.
            noFurtherUpdateIfUsed.Add("AreaCode");
            string errorMessage = XmlDocumentSaveData.SaveData(dbSetting, xmlm, "Area", ds.Tables["master"], noFurtherUpdateIfUsed, noFurtherDelIfUsed, this.myMasterBooleanColumn, this.myMasterXMLProvidedColumns, new List<XmlCustomDataTypeColumnConverter>(), saveProgress, importCriteria);
            // An empty message means success, and anything else is handed to the caller's logger.
            if (errorMessage != "")
            {
                WriteErrorLog(errorMessage);
            }
        }

        public void WriteXML(CYDETOR.Data.DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            // Set before LoadData, which queries through myDBSetting.
            this.myDBSetting = dbSetting;
            DataSet set = this.LoadData(keys);
            if (set.Tables.Contains("master"))
            {
                foreach (DataRow row in set.Tables["master"].Rows)
                {
                    // One Area element per row, keyed by AreaCode and closed straight away.
                    XmlDocumentWriter.WriteStartElement(xmlWriter, "Area", "AreaCode", xmlAction, row, this.myMasterExcludeColumn, this.myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                    XmlDocumentWriter.WriteEndElement(xmlWriter);
                }
            }
        }

        public string DocumentType
        {
            get
            {
                return DOCUMENTTYPE;
            }
        }

        public DataSet DS
        {
            get
            {
                // Holds no tables until ParseXML first runs.
                return this.myParseDs;
            }
        }

        public List<string> MasterXMLProvidedColumnList
        {
            get
            {
                return this.myMasterXMLProvidedColumns;
            }
        }

        public int LayerOfMaster
        {
            get
            {
                return this.myLayerOfMaster;
            }
        }
    }
}
