using System;
using System.Data;
using System.Xml;
using System.Collections.Generic;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Stock;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.master
{
    /// <summary>
    /// Converts per-location item prices, keyed by item code, UOM and location, to and from XML.
    /// </summary>
    public class XmlDocConverter_ItemLocationPrice : TelmeMexXmlDocumentConverter
    {
        #region Declaration
        public const string DOCUMENTTYPE = "ItemLocationPrice";
        public const string FIRSTATTRIBUTE = "ItemCode";

        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        private List<string> myMasterXMLProvidedColumns = new List<string>();

        private DataSet myParseDs;
        private DBSetting myDBSetting;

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

        public XmlDocConverter_ItemLocationPrice()
        {
            // ItemCode travels as the first attribute rather than inside the element body.
            myMasterExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE });            
            myMasterBooleanColumn.AddRange(new string[] { });           

            myParseDs = new DataSet();
            // Layer 5, the same layer as currency prices, after groups at layer 3.
            myLayerOfMaster = 5;
        }


        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
        }

        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;

            DataSet ds = LoadData(keys);
            if (!ds.Tables.Contains("master"))
                return;

            foreach (DataRow masterDr in ds.Tables["master"].Rows)
            {
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, masterDr, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
             
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }
   
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;

            if (myParseDs.Tables.Count == 0)
                CreateParseTables();

            //Read XML, store all data to a DataSet
            DataSet dsXML = new DataSet();
            dsXML.ReadXml(reader);

            //Loop DataSet's DataTable (all table irrelevant in sequence)
            foreach (DataTable dt in dsXML.Tables)
            {
                string tableName = dt.TableName;

                if (tableName == DOCUMENTTYPE)
                {
                    // Tracks which columns the XML supplied so only those are saved.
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

            sqlSelect = "SELECT * FROM ItemLocationPrice";
            // The key order ItemCode, UOM, Location matches the order of the parts in each
            // LoadData key.
            primaryColumnList.Add(FIRSTATTRIBUTE);
            primaryColumnList.Add("UOM");
            primaryColumnList.Add("Location");
            string result = XmlDocumentSaveData.SaveData(dbSetting, sqlSelect, DOCUMENTTYPE, ds.Tables["master"], primaryColumnList, allowEmptyPrimaryKeyList
                                                                , myMasterBooleanColumn, myMasterXMLProvidedColumns, new List<XmlCustomDataTypeColumnConverter>(), saveProgress, importCriteria);
            if (result!="")
                WriteErrorLog(result);


        }

        #region Private
        private void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ItemLocationPrice", false));
            myParseDs.Tables[0].TableName = "master";
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
        }

        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();
            string sqlWhere = "";
            List<string> keysList = new List<string>();
            List<object> valueList = new List<object>();

            foreach (string key in keys)
            {
                // Keys are deduplicated before the OR clauses are built, which keeps the parameter
                // list as short as possible.
                if (!keysList.Contains(key))
                    keysList.Add(key);
            }

            keys = keysList.ToArray();      
            // Keys are queried in batches so the parameter count of each query stays bounded.
            const int keyBatchSize = 500;
            DataTable masterDt = null;
            for (int start = 0; start < keys.Length; start += keyBatchSize)
            {
                sqlWhere = "";
                valueList.Clear();
                for (int i = start; i < keys.Length && i < start + keyBatchSize; i++)
                {
                    string key = keys[i];
                    // Each key is "ItemCode:UOM:Location", for example "A1:PCS:HQ" gives three values.
                    // The number of parts must be exactly three to keep the parameters aligned with
                    // the placeholders.
                    string[] keySplit = key.Split(':');
                    sqlWhere += "(ItemCode=? AND UOM=? AND Location=?) OR ";
                    valueList.AddRange(keySplit);
                }

                // Drops the final " OR " (4 characters).
                sqlWhere = sqlWhere.Substring(0, sqlWhere.Length - 4);
                string sqlCmd = "SELECT * FROM ItemLocationPrice WHERE " + sqlWhere;
                DataTable dt = myDBSetting.GetDataTable(sqlCmd, false, valueList.ToArray());
                if (dt == null)
                    continue;
                if (masterDt == null)
                    masterDt = dt;
                else
                    masterDt.Merge(dt);
            }

            // No keys means no query runs and an empty DataSet is returned, so nothing is written.
            if (masterDt != null)
            {
                ds.Tables.Add(masterDt);
                ds.Tables[0].TableName = "master";
            }
            return ds;
        }

        #endregion
    }
}
