/*
 * Moves AccType table rows between the database and XML documents made of AccType elements. On
 * export, WriteXML loads the requested keys through LoadData and writes one element per row. On
 * import, ParseXML builds a schema-only "master" table once and feeds matching XML tables into it,
 * and SaveData then hands that table to the shared save routine. ParseXML and WriteXML store the
 * DBSetting they receive, and the private helpers read it, so it has to be set before either
 * helper runs.
 */
namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.master
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Xml;

    public class XmlDocConverter_AccType : TelmeMexXmlDocumentConverter, IXmlDocumentConverter
    {
        /// <summary>
        /// Columns passed as excluded to the parse and write helpers; the constructor puts only the
        /// key column AccType here.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        private DataSet myParseDs;
        public const string DOCUMENTTYPE = "AccType";
        public const string FIRSTATTRIBUTE = "AccType";
        /// <summary>
        /// Columns treated as boolean when saving and writing, filled in the constructor with
        /// IsBSType and IsSystemType.
        /// </summary>
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Never assigned, so LayerOfMaster reports the int default of zero.
        /// </summary>
        private int myLayerOfMaster;
        /// <summary>
        /// Column names found in the parsed XML, filled by ParseXML and passed on to SaveData;
        /// empty until something has been parsed.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        private CYDETOR.Data.DBSetting myDBSetting;

        public XmlDocConverter_AccType()
        {
            this.myMasterExcludeColumn.AddRange(new string[] { "AccType" });
            this.myMasterBooleanColumn.AddRange(new string[] { "IsBSType", "IsSystemType" });
            this.myParseDs = new DataSet();
        }

        private void CreateParseTables()
        {
            // The top 0 query returns no rows, so the table only carries the AccType column layout
            // for parsing.
            this.myParseDs.Tables.Add(this.myDBSetting.GetDataTable("SELECT top 0 * FROM AccType", false, new object[0]));
            this.myParseDs.Tables[0].TableName = "master";
            XmlDocumentParser.RemoveExcludeColumn(this.myMasterExcludeColumn, this.myParseDs.Tables["master"], "AccType");
        }

        private DataSet LoadData(params string[] keys)
        {
            DataSet set = new DataSet();
            string[] keysArray = keys;
            // All keys become one string bound to the single ? parameter, and List2 turns it into
            // the rows the IN test matches against.
            string list = CYDETOR.Misc.StringHelper.ToList2String(keysArray);
            string xmlmastertype = "SELECT * FROM AccType WHERE AccType IN (SELECT * FROM List2(?))";
            DataTable table = this.myDBSetting.GetDataTable(xmlmastertype, false, new object[] { list });
            if (table != null)
            {
                set.Tables.Add(table);
            }
            set.Tables[0].TableName = "master";
            return set;
        }

        /// <summary>
        /// Adds nothing to masterXmlDocInput, so exporting AccType queues no other documents.
        /// </summary>
        public void LoadRelatedMasterDocument(CYDETOR.Data.DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
        }

        public void ParseXML(CYDETOR.Data.DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            this.myDBSetting = dbSetting;
            // The parse table is built only on the first call, and later calls reuse the same
            // myParseDs.
            if (this.myParseDs.Tables.Count == 0)
            {
                this.CreateParseTables();
            }
            DataSet set = new DataSet();
            set.ReadXml(reader);
            foreach (DataTable table in set.Tables)
            {
                string tableName = table.TableName;
                if (tableName == "AccType")
                {
                    // Records which columns this XML actually carries, so SaveData receives that
                    // list.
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
            string sqlSelectTable = "SELECT * FROM AccType";
            // Only the key column goes into noFurtherUpdateIfUsed, and noFurtherDelIfUsed stays
            // empty.
            noFurtherUpdateIfUsed.Add("AccType");
            string errorMessage = XmlDocumentSaveData.SaveData(dbSetting, sqlSelectTable, "AccType", ds.Tables["master"], noFurtherUpdateIfUsed, noFurtherDelIfUsed, this.myMasterBooleanColumn, this.myMasterXMLProvidedColumns, new List<XmlCustomDataTypeColumnConverter>(), saveProgress, importCriteria);
            // A non-empty message from the save routine goes to the caller's error logger, and an
            // empty string means nothing is logged.
            if (errorMessage != "")
            {
                WriteErrorLog(errorMessage);
            }
        }

        public void WriteXML(CYDETOR.Data.DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            this.myDBSetting = dbSetting;
            DataSet set = this.LoadData(keys);
            if (set.Tables.Contains("master"))
            {
                foreach (DataRow row in set.Tables["master"].Rows)
                {
                    // Each row becomes one AccType element keyed by its AccType value, and
                    // WriteEndElement follows at once, so no child elements are written.
                    XmlDocumentWriter.WriteStartElement(xmlWriter, "AccType", "AccType", xmlAction, row, this.myMasterExcludeColumn, this.myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                    XmlDocumentWriter.WriteEndElement(xmlWriter);
                }
            }
        }

        public string DocumentType
        {
            get
            {
                return "AccType";
            }
        }

        public DataSet DS
        {
            get
            {
                // Exposes the parse set, which holds no tables until the first ParseXML call.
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
