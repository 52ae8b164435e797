/*
 * Converts creditor type records between the CreditorType table and XML. It works like the
 * creditor converter but has a single master table and no detail rows. LoadData reads the rows for
 * the given codes, and WriteXML writes one childless element per row. ParseXML copies the XML rows
 * into a schema-only parse table, and SaveData hands that table to XmlDocumentSaveData with the
 * column list ParseXML recorded. No related master documents are collected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.Application;
using CYDETOR.TelroNex.XtraUtils;
using System.Xml;
using CYDETOR.Misc;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ImportExport.ImportData;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.master
{
    /// <summary>
    /// myParseDs and myMasterXMLProvidedColumns keep parse state across calls, and myDBSetting is
    /// replaced by each public method that receives a DBSetting.
    /// </summary>
    public class XmlDocConverter_CreditorType : TelmeMexXmlDocumentConverter
    {
        public const string DOCUMENTTYPE = "CreditorType";
        /// <summary>
        /// The key column has the same name as the document type, so the XML element, the table
        /// name ParseXML matches and the key attribute all read "CreditorType".
        /// </summary>
        public const string FIRSTATTRIBUTE = "CreditorType";

        private DataSet myParseDs;
        private DBSetting myDBSetting;
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        private int myLayerOfMaster;

        #region TelmeMexXmlDcoumentConverter Members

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
                return myParseDs;
            }
        }

        public List<string> MasterXMLProvidedColumnList
        {
            get
            {
                return myMasterXMLProvidedColumns;
            }
        }

        public int LayerOfMaster
        {
            get
            {
                return myLayerOfMaster;
            }
        }

        #endregion

        /// <summary>
        /// The key column is excluded from the ordinary columns because it is passed separately as
        /// the first attribute, and IsActive is treated as a boolean column.
        /// </summary>
        public XmlDocConverter_CreditorType()
        {
            myMasterExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE });
            myMasterBooleanColumn.AddRange(new string[] { "IsActive" });
            myParseDs = new DataSet();
        }

        /// <summary>
        /// Creditor types list nothing in masterXmlDocInput, so this method does nothing.
        /// </summary>
        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
        }

        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;
            DataSet ds = LoadData(keys);

            if (!ds.Tables.Contains("master")) return;

            DataTable dtMaster = ds.Tables["master"];

            // Each row becomes an element that is closed right away, since a creditor type has no
            // child elements.
            foreach (DataRow row in dtMaster.Rows)
            {
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, row, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }

        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;

            // The parse table is built on the first call only, so rows from later documents build
            // up in it.
            if (myParseDs.Tables.Count == 0) CreateParseTables();
            DataSet ds = new DataSet();
            ds.ReadXml(reader);

            foreach (DataTable dataTable in ds.Tables)
            {
                // Only the table named CreditorType is handled; any other table read from the XML
                // is ignored.
                switch (dataTable.TableName)
                {
                    case DOCUMENTTYPE:
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dataTable);
                        if (myParseDs.Tables.Contains("master")) 
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dataTable, new List<string>());
                        break;
                }
            }
        }

        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            List<string> masterKeyList = new List<string>();
            List<string> updateColumnExcludeList = new List<string>();

            string sql = @"SELECT * FROM CreditorType";
            masterKeyList.Add(FIRSTATTRIBUTE);

            // No custom column converters apply, so an empty list is passed.
            string errorMsg = XmlDocumentSaveData.SaveData(dbSetting, sql, DOCUMENTTYPE, ds.Tables["master"], masterKeyList,
                                                        updateColumnExcludeList, myMasterBooleanColumn, myMasterXMLProvidedColumns,
                                                        new List<XmlCustomDataTypeColumnConverter>(), saveProgress, importCriteria);

            // An error from the save is written to the log, and nothing else happens afterwards.
            if (errorMsg != "")
            {
                WriteErrorLog(errorMsg);
            }
        }

        // This function is call if the parseDS is empty
        private void CreateParseTables()
        {
            // "top 0" returns only the columns, giving an empty table with the database schema.
            myParseDs.Tables.Add(myDBSetting.GetDataTable(@"SELECT top 0 * FROM CreditorType", false));

            myParseDs.Tables[0].TableName = "master";

            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], XmlDocConverter_CreditorType.FIRSTATTRIBUTE);
        }

        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();
            string filterString = StringHelper.ToList2String(keys);
            string masterSql = "SELECT * FROM CreditorType WHERE CreditorType IN (SELECT * FROM List2(?))";

            DataTable dtMaster = myDBSetting.GetDataTable(masterSql, false, new object[] { filterString });

            if (dtMaster != null) ds.Tables.Add(dtMaster);

            // The table is renamed to "master" by index, so this assumes GetDataTable returned a
            // table and it was added first.
            ds.Tables[0].TableName = "master";

            return ds;
        }
    }
}
