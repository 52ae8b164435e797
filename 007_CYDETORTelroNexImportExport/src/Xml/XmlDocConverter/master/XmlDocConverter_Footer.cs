/*
 * Moves Footer database rows to and from XML for import and export. WriteXML selects footers by
 * FooterName from the given keys and writes each row as one element. ParseXML reads an XML
 * fragment into a DataSet and hands its Footer table to a schema-only "master" table that is
 * created from the database on the first call. The DBSetting is cached from the latest WriteXML or
 * ParseXML call, because LoadData and CreateParseTables read it from the field instead of taking
 * it as an argument.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYDETOR.Data;
using System.Xml;
using CYDETOR.TelroNex.ImportExport.ImportData;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.master
{
    public class XmlDocConverter_Footer : TelmeMexXmlDocumentConverter
    {
        private List<String> myMasterExcludeColumn = new List<String>();
        private List<String> myMasterBooleanColumn = new List<String>();
        private List<String> myMasterXMLProvidedColumns = new List<string>();

        private DataSet myParseDs = null;
        private DBSetting myDBSetting = null;
        private Int32 myLayerOfMaster = 0;

        #region Public Methods
        public XmlDocConverter_Footer()
        {
            // The key column FooterName is the excluded column here. It differs from the table
            // name Footer.
            this.myMasterExcludeColumn.AddRange(new String[] { FIRSTATTRIBUTE });
            // These seven columns are passed to the writer as booleans.
            myMasterBooleanColumn.AddRange(new string[] { "AddToNetTotal", "AddToAnalysisNetTotal", "PostToGL", "Enable", "ParamVisible", "ParamFromPercent", "IsCalcBonusPoint" });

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

            // Each row is written as a start element followed at once by its end element, so no
            // child elements come out.
            foreach (DataRow dr in ds.Tables["master"].Rows)
            {
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, dr,
                                                    this.myMasterExcludeColumn,
                                                    this.myMasterBooleanColumn, 
                                                    new List<XmlCustomDataTypeColumnConverter>());

                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }

        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            this.myDBSetting = dbSetting;

            // The table is created on the first parse only. Later parses pass their Footer rows to
            // that same "master" table.
            if (this.myParseDs.Tables.Count == 0)
            {
                this.CreateParseTables();
            }

            DataSet tbXMLDs = new DataSet();
            // The reader's elements become DataTables named after the element names. Only "Footer"
            // is handled below.
            tbXMLDs.ReadXml(reader);

            foreach (DataTable tb in tbXMLDs.Tables)
            {
                String tableName = tb.TableName;

                if (tableName == DOCUMENTTYPE)
                {
                    // Records which columns the XML actually supplied, exposed through
                    // MasterXMLProvidedColumnList.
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
            // This stays 0, because nothing in the class assigns it.
            get { return this.myLayerOfMaster; }
        }
        #endregion

        #region Private Methods
        private void CreateParseTables()
        {
            // The "top 0" query gives the Footer schema with no rows.
            this.myParseDs.Tables.Add(
                    this.myDBSetting.GetDataTable("SELECT top 0 * FROM Footer", false)
                    );
            this.myParseDs.Tables[0].TableName = "master";

            // FooterName is passed as the key column along with the exclude list.
            XmlDocumentParser.RemoveExcludeColumn(this.myMasterExcludeColumn, this.myParseDs.Tables["master"],
                                                  FIRSTATTRIBUTE);
        }

        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();
            String sql;
            DataTable tb;

            // The keys are joined into one string for List2, which the query treats as a table of
            // FooterName values.
            String strList2 = CYDETOR.Misc.StringHelper.ToList2String(keys);

            sql = "SELECT * " +
                  "FROM Footer " +
                  "WHERE FooterName IN (SELECT * FROM List2(?))";
            tb = this.myDBSetting.GetDataTable(sql, false, new object[] { strList2 });

            if (tb != null)
                ds.Tables.Add(tb);

            // The table is renamed so WriteXML can find it as "master".
            ds.Tables[0].TableName = "master";

            return ds;
        }
        #endregion

        #region Constant
        public const String DOCUMENTTYPE = "Footer";
        /// <summary>
        /// The key column name, given to the writer alongside the element name for each row.
        /// </summary>
        public const String FIRSTATTRIBUTE = "FooterName";
        #endregion
    }
}
