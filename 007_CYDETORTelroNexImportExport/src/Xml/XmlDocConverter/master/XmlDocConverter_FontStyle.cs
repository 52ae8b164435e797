/*
 * Moves FontStyle database rows to and from XML for import and export. WriteXML loads the rows
 * whose FontStyle value is among the given keys and writes each one as a single element. ParseXML
 * reads an XML fragment into a DataSet and hands its FontStyle table to a schema-only "master"
 * table that is built from the database on the first call. SaveData then stores the "master" table
 * of the DataSet it is given, keyed on FontStyle, along with the column list that parsing
 * recorded. The dbSetting from the latest WriteXML or ParseXML call is kept in a field, because
 * LoadData and CreateParseTables read it from there.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYDETOR.Data;
using System.Xml;
using CYDETOR.TelroNex.ImportExport.ImportData;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.master
{
    public class XmlDocConverter_FontStyle : TelmeMexXmlDocumentConverter
    {
        /// <summary>
        /// Holds the key column, which is given to the writer and to RemoveExcludeColumn as the
        /// column to exclude.
        /// </summary>
        private List<String> myMasterExcludeColumn = new List<String>();
        /// <summary>
        /// These columns are passed to the writer and to SaveData as booleans.
        /// </summary>
        private List<String> myMasterBooleanColumn = new List<String>();
        /// <summary>
        /// Filled during ParseXML from the columns of the incoming XML table. SaveData passes it
        /// on, so a save that runs before any parse gets an empty list.
        /// </summary>
        private List<String> myMasterXMLProvidedColumns = new List<string>();

        private DataSet myParseDs = null;
        private DBSetting myDBSetting = null;
        private Int32 myLayerOfMaster = 0;

        #region Public Methods
        public XmlDocConverter_FontStyle()
        {
            this.myMasterExcludeColumn.AddRange(new String[] { "FontStyle" });
            myMasterBooleanColumn.AddRange(new string[] { "Bold", "Italic", "Underline" });

            this.myParseDs = new DataSet();
        }

        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput,
                                              params string[] keys)
        {
        }

        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, 
                             XmlAction xmlAction, params string[] keys)
        {
            this.myDBSetting = dbSetting;

            DataSet ds = LoadData(keys);

            if (!ds.Tables.Contains("master"))
                return;

            foreach (DataRow dr in ds.Tables["master"].Rows)
            {
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, dr, this.myMasterExcludeColumn,
                                                    this.myMasterBooleanColumn, 
                                                    new List<XmlCustomDataTypeColumnConverter>());
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }

        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            this.myDBSetting = dbSetting;

            // The parse table is built only once. Every later call reuses the same "master" table
            // instance rather than querying the schema again.
            if (this.myParseDs.Tables.Count == 0)
            {
                this.CreateParseTables();
            }

            DataSet tbXMLDs = new DataSet();
            // ReadXml makes one DataTable for each repeated element name. Only the table named
            // after DOCUMENTTYPE is used below, and the others are ignored.
            tbXMLDs.ReadXml(reader);

            foreach (DataTable tb in tbXMLDs.Tables)
            {
                String tableName = tb.TableName;

                if (tableName == DOCUMENTTYPE)
                {
                    XMLConverter.ConvertDataColumnToList(ref this.myMasterXMLProvidedColumns, tb);

                    if (this.myParseDs.Tables.Contains("master"))
                    {
                        XmlDocumentParser.ParseXMLTable(this.myParseDs.Tables["master"], tb,
                                                        new List<String>());
                    }
                }
            }
        }
        
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, CYDETOR.TelroNex.ImportExport.ImportData.ImportCriteria importCriteria)
        {
            List<String> primaryColumn = new List<string>();
            List<String> incrementColumn = new List<string>();

            String sql = "SELECT * FROM FontStyle";

            primaryColumn.Add("FontStyle");

            // The key is FontStyle, and the increment-column list is empty.
            String errorMessage = XmlDocumentSaveData.SaveData(dbSetting, sql, "FontStyle", ds.Tables["master"], primaryColumn, incrementColumn,
                this.myMasterBooleanColumn, myMasterXMLProvidedColumns, new List<XmlCustomDataTypeColumnConverter>(), saveProgress, importCriteria);

            // An empty string means the save reported no error. Any other text goes to the
            // caller's log delegate.
            if (errorMessage != "")
                WriteErrorLog(errorMessage);
        }
        #endregion

        #region Properties
        public string DocumentType
        {
            get { return DOCUMENTTYPE; }
        }

        public DataSet DS
        {
            get { return this.myParseDs; }
        }

        public List<string> MasterXMLProvidedColumnList
        {
            get { return this.myMasterXMLProvidedColumns; }
        }

        public int LayerOfMaster
        {
            // This stays 0, because nothing in the class assigns the field.
            get { return this.myLayerOfMaster; }
        }
        #endregion

        #region Private Methods
        private void CreateParseTables()
        {
            // "top 0" returns the table's columns without any rows, so "master" starts as an empty
            // table with the same schema.
            this.myParseDs.Tables.Add(
                    this.myDBSetting.GetDataTable("SELECT top 0 * FROM FontStyle", false)
                    );
            this.myParseDs.Tables[0].TableName = "master";

            XmlDocumentParser.RemoveExcludeColumn(this.myMasterExcludeColumn, this.myParseDs.Tables["master"],
                                                  "FontStyle");
        }

        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();
            String sql;
            DataTable tb;

            // All keys are packed into one string. It is bound to the single "?" parameter and
            // expanded on the server by the List2 table function in the IN clause.
            String strList2 = CYDETOR.Misc.StringHelper.ToList2String(keys);

            sql = "SELECT * " +
                  "FROM FontStyle " +
                  "WHERE FontStyle IN (SELECT * FROM List2(?))";
            tb = this.myDBSetting.GetDataTable(sql, false, new object[] { strList2 });

            if (tb != null)
                ds.Tables.Add(tb);

            // The table is renamed to "master", the name WriteXML and ParseXML look for.
            ds.Tables[0].TableName = "master";

            return ds;
        }
        #endregion

        #region Constant
        /// <summary>
        /// Used as the XML element name on write, and matched against table names read back in
        /// ParseXML.
        /// </summary>
        public const String DOCUMENTTYPE = "FontStyle";
        public const String FIRSTATTRIBUTE = "FontStyle";
        #endregion
    }
}
