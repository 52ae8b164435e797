/*
 * Moves item model rows between the ItemModel database table and XML documents. On export,
 * WriteXML selects the rows for the given keys and writes one element per model. On import,
 * ParseXML builds a "master" table from the database schema on its first call and then appends
 * every XML table named ItemModel to it, noting which columns the XML carried. SaveData writes a
 * "master" table keyed on ItemModel and relies on that column list, so it is meant to follow
 * ParseXML.
 */
using System;
using System.Data;
using System.Xml;
using System.Collections.Generic;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Stock;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.master
{
    public class XmlDocConverter_ItemModel : TelmeMexXmlDocumentConverter
    {
        #region Declaration
        public const string DOCUMENTTYPE = "ItemModel";
        public const string FIRSTATTRIBUTE = "ItemModel";

        /// <summary>
        /// Contains only "ItemModel", which is the same column named as the first attribute. It is
        /// used by the writer and to trim the parse table.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Set by ParseXML from the incoming ItemModel table and used by SaveData, so it stays
        /// empty until such a table is parsed.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();

        /// <summary>
        /// Collects parsed rows from every ParseXML call in a single "master" table and is exposed
        /// through DS.
        /// </summary>
        private DataSet myParseDs;
        private DBSetting myDBSetting;

        /// <summary>
        /// Never assigned in this class, so LayerOfMaster returns 0.
        /// </summary>
        private int myLayerOfMaster;        
        #endregion

        #region Public Properties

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

        public int LayerOfMaster
        {
            get { return myLayerOfMaster; }
        }
        #endregion

        public XmlDocConverter_ItemModel()
        {
            myMasterExcludeColumn.AddRange(new string[] { "ItemModel" });           
            // No boolean columns are declared, so an empty list is passed on.
            myMasterBooleanColumn.AddRange(new string[] { });

            myParseDs = new DataSet();
        }


        /// <summary>
        /// The empty body means no related master documents are queued when models are exported.
        /// </summary>
        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
        }

        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            // LoadData queries through myDBSetting, so it is set before the call.
            myDBSetting = dbSetting;

            DataSet ds = LoadData(keys);
            // No "master" table means nothing is written.
            if (!ds.Tables.Contains("master"))
                return;

            foreach (DataRow masterDr in ds.Tables["master"].Rows)
            {
                // Each model row becomes one start element with no custom converters and is closed
                // immediately after.
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, masterDr, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
               
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }
 
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            // Assigned before CreateParseTables, which needs it for its schema query.
            myDBSetting = dbSetting;

            // True only on the first call, so the "master" table is built once and then reused.
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();

            //Read XML, store all data to a DataSet
            DataSet dsXML = new DataSet();
            dsXML.ReadXml(reader);

            //Loop DataSet's DataTable (all table irrelevant in sequence)
            foreach (DataTable dt in dsXML.Tables)
            {
                string tableName = dt.TableName;

                // Only tables named ItemModel are merged, and the others are skipped.
                if (tableName == DOCUMENTTYPE)
                {
                    XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);

                    if (myParseDs.Tables.Contains("master"))
                    {
                        XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dt, new List<string>());
                    }
                }
            }
          
        }

        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportData.ImportCriteria importCriteria)
        {
            List<string> primaryColumnList = new List<string>();
            List<string> allowEmptyPrimaryKeyList = new List<string>();
            string sqlSelect;

            sqlSelect = "SELECT * FROM ItemModel";
            // Single-column key, with an empty allowEmptyPrimaryKeyList.
            primaryColumnList.Add("ItemModel");           
            string result = XmlDocumentSaveData.SaveData(dbSetting, sqlSelect, DOCUMENTTYPE, ds.Tables["master"], primaryColumnList, allowEmptyPrimaryKeyList
                                                               , myMasterBooleanColumn, myMasterXMLProvidedColumns, new List<XmlCustomDataTypeColumnConverter>(), saveProgress, importCriteria);
            // A non-empty result string is passed to WriteErrorLog, and an empty one means nothing
            // is logged.
            if(result!="")
                WriteErrorLog(result);


        }
        #region Private
        private void CreateParseTables()
        {
            // "top 0" yields the columns without rows, and the table is renamed "master" before
            // the excluded column is removed from it.
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ItemModel", false));
            myParseDs.Tables[0].TableName = "master";
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], DOCUMENTTYPE);
        }

        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();
            // The keys are joined into one string for the single ? placeholder that List2 reads in
            // the IN subquery.
            string keyStr = StringHelper.ToList2String(keys);

            string sqlCmd = "SELECT * FROM ItemModel WHERE ItemModel IN (SELECT * FROM List2(?))";

            DataTable dt = myDBSetting.GetDataTable(sqlCmd, false, keyStr);
            if (dt != null)
                ds.Tables.Add(dt);
            // Renamed "master" so that WriteXML's Contains check can find it.
            ds.Tables[0].TableName = "master";
            return ds;
        } 
        #endregion
    }
}
