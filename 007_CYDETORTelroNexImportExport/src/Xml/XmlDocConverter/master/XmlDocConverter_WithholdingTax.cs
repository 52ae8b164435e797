/*
 * Converts withholding tax codes between the database and XML. LoadData selects the requested
 * codes, and WriteXML writes one flat WithholdingTax element per row with no child elements.
 * LoadRelatedMasterDocument reports each distinct WithholdingTaxAccNo as a GLMast record to export
 * alongside. On import, ParseXML builds a schema-only master table on first use and appends each
 * fragment's WithholdingTax rows to it. SaveData then hands the master table to the shared save
 * routine keyed on WithholdingTaxCode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.ImportExport.ImportData;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.master
{
    public class XmlDocConverter_WithholdingTax : TelmeMexXmlDocumentConverter
    {
        #region Private Variables
        private DataSet myParseDs;
        /// <summary>
        /// Set by ParseXML, WriteXML and LoadRelatedMasterDocument; LoadData and CreateParseTables
        /// read it.
        /// </summary>
        private DBSetting myDBSetting;
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Filled by ParseXML with the columns the XML supplied and passed to the save routine.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();

 
        
        private int myLayerOfMaster;
        #endregion
        #region Constant
        public const string DOCUMENTTYPE = "WithholdingTax";
        public const string FIRSTATTRIBUTE = "WithholdingTaxCode";
        #endregion
        #region Constructor
        public XmlDocConverter_WithholdingTax()
        {
            myMasterExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE });
            myMasterBooleanColumn.AddRange(new string[] { "IsActive","IsDefault" });
           
            myParseDs = new DataSet();

            // Exposed as LayerOfMaster. The Users converter reports 1 for the same property.
            myLayerOfMaster = 3;
        }
        #endregion

        #region TelmeMexXmlDocumentConverter Members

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
            get { return (myMasterXMLProvidedColumns); }
        }

        public int LayerOfMaster
        {
            get
            {
                return (myLayerOfMaster);
            }
        }
        #endregion
        #region TelmeMexXmlDocumentConverter Members


        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
            this.myDBSetting = dbSetting;

            DataSet ds = LoadData(keys);
            if (!ds.Tables.Contains("master")) { return; }
            DataTable dt = ds.Tables["master"];
            List<string> glMaster = new List<string>();
            foreach (DataRow dr in dt.Rows)
            {
                // Each account number is kept once, so several tax codes sharing one account add a
                // single GLMast entry.
                if (!glMaster.Contains(dr["WithholdingTaxAccNo"].ToString()))
                {
                    glMaster.Add(dr["WithholdingTaxAccNo"].ToString());
                }
            }
            XmlDocumentWriter.AddToMasterXmlDocumentInput(glMaster, ref masterXmlDocInput, "GLMast");
            
        }

        /// <summary>
        /// Each row becomes one WithholdingTax element keyed on WithholdingTaxCode, with the
        /// boolean list applied and nothing nested inside.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            this.myDBSetting = dbSetting;

            DataSet ds = LoadData(keys);
            if (!ds.Tables.Contains("master")) { return; }
            foreach (DataRow dr in ds.Tables["master"].Rows)
            {
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, dr, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

            
                XmlDocumentWriter.WriteEndElement(xmlWriter);

            }
        }

        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            this.myDBSetting = dbSetting;

            // The parse table is built only on the first call, so later fragments append to the
            // same master table.
            if (myParseDs.Tables.Count == 0)
            {
                CreateParseTables();
            }

            DataSet parsedDs = new DataSet();
            parsedDs.ReadXml(reader);

            foreach (DataTable dt in parsedDs.Tables)
            {
                string tableName = dt.TableName;  

                // Only tables named WithholdingTax are used; any other table in the fragment falls
                // through the switch and is ignored.
                switch (tableName)
                {
                    case DOCUMENTTYPE:
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);
                        if (myParseDs.Tables.Contains("master"))
                        {
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dt, new List<string>());
                        }
                        break;
               
                }

            }
       
        }


        /// <summary>
        /// There are no pre-checks or detail tables here. A non-empty message from the save routine
        /// is logged, and the method returns normally.
        /// </summary>
        public void SaveData(CYDETOR.Data.DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportData.ImportCriteria importCriteria)
        {


            List<string> additionalDocKeyColumn = new List<string>();
            List<string> excludeColumnList = new List<string>();

            string sql = "SELECT * FROM WithholdingTax";
            additionalDocKeyColumn.Add(FIRSTATTRIBUTE);

            string resultMessage = XmlDocumentSaveData.SaveData(dbSetting, sql, DOCUMENTTYPE,
          ds.Tables["master"], additionalDocKeyColumn, excludeColumnList, myMasterBooleanColumn, myMasterXMLProvidedColumns, new List<XmlCustomDataTypeColumnConverter>(), saveProgress, importCriteria
          );

            if (resultMessage != "") { WriteErrorLog(resultMessage); }
        }
        #endregion
        #region Private Method
        private void CreateParseTables()
        {
            // The zero-row query gives the parse table the database column layout without loading
            // any data.
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM WithholdingTax", false));
            myParseDs.Tables[0].TableName = "master";
            // The key column is passed as the first attribute along with the exclude list.
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
        }
        private DataSet LoadData(params string[] keys)
        {
            DataSet result = new DataSet();

            // The keys are joined into the single parameter the query expands through List2.
            string ids = StringHelper.ToList2String(keys);

            string sql = "SELECT * FROM WithholdingTax WHERE WithholdingTaxCode IN (SELECT * FROM List2(?))";

            DataTable dt = myDBSetting.GetDataTable(sql, false, ids);


            if (dt != null) { result.Tables.Add(dt); }

            // Renamed to master, the name the callers check for.
            result.Tables[0].TableName = "master";
          

            return result;
        }
        #endregion
    }
}
