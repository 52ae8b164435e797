using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using CYDETOR.Data;
using CYDETOR.TelroNex.ImportExport.Xml;
using CYDETOR.TelroNex.ImportExport.ImportData;

using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Pos
{
    /// <summary>
    /// Converter for point-of-sale price plan records. A plan row is identified by FromDate,
    /// ItemCode, UOM and Location together, so one item can carry several plans.
    /// </summary>
    public class XmlDocConverter_PosPricePlan : TelmeMexXmlDocumentConverter
    {
        public const string DOCUMENTTYPE = "PosPricePlan";
        public const string FIRSTATTRIBUTE = "ItemCode";

        private DataSet myParseDs;
        private DBSetting myDBSetting;
        private int myLayerOfMaster;

        /// <summary>
        /// The path of Document Type at Module: Rpt Template, Root Path: Maintenance
        /// </summary>
        public string DocumentType
        {
            get { return DOCUMENTTYPE; }
        }

        /// <summary>
        /// The DataSet conatining the data get from XmlReader.
        /// </summary>
        public DataSet DS
        {
            get { return myParseDs; }
        }

        public int LayerOfMaster
        {
            get { return myLayerOfMaster; }
        }

        /// <summary>
        /// These lists are filled once in the constructor and shared by every write, parse and save
        /// call on this instance.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        private List<string> myMasterXMLProvidedColumns = new List<string>();

        /// <summary>
        /// The columns contained in a xml document. With this property, you can know whether the columns are
        /// provided in the document from external (not through exporting).
        /// </summary>
        public List<string> MasterXMLProvidedColumnList
        {
            get { return myMasterXMLProvidedColumns; }
        }

        public XmlDocConverter_PosPricePlan()
        {
            // ItemCode is excluded from the general column list because it is passed separately as
            // the first attribute of each element.
            myMasterExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE });
            myMasterBooleanColumn.AddRange(new string[] { "" });
            myParseDs = new DataSet();
            // Price plans refer to items and locations, so they sit at layer 5 among the master
            // documents.
            myLayerOfMaster = 5;
        }

        /// <summary>
        /// Queues the item and location documents that the selected price plans refer to. Each code
        /// is queued once, even when several plans share it.
        /// </summary>
        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
            myDBSetting = dbSetting;
            DataSet dsMaster = LoadData(keys);

            // When nothing is loaded, no related documents are added.
            if (!dsMaster.Tables.Contains("master")) return;

            List<string> ItemCodeList = new List<string>();
            List<string> LocationList = new List<string>();
            foreach (DataRow masterDataRow in dsMaster.Tables["master"].Rows)
            {
                if (!ItemCodeList.Contains(masterDataRow[FIRSTATTRIBUTE].ToString()))
                {
                    ItemCodeList.Add(masterDataRow[FIRSTATTRIBUTE].ToString());
                }
                if (!LocationList.Contains(masterDataRow["Location"].ToString()))
                {
                    LocationList.Add(masterDataRow["Location"].ToString());
                }
            }
            // Item codes are queued under the "Item" document type and locations under "Location".
            XmlDocumentWriter.AddToMasterXmlDocumentInput(ItemCodeList, ref masterXmlDocInput,"Item");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(LocationList, ref masterXmlDocInput, "Location");
        }

        /// <summary>
        /// Write the DataSet returned from LoadData method into a xml file.
        /// </summary>
        /// <remarks>
        /// The xmlAction is to let user specified whether to add/update the xml document or to delete it</remarks>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;
            DataSet dsMaster = LoadData(keys);
            if (!dsMaster.Tables.Contains("master")) return;

            //master

            foreach (DataRow dataRow in dsMaster.Tables["master"].Rows)
            {
                // Each row becomes one PosPricePlan element, and its ItemCode is written as the
                // first attribute.
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, dataRow, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }

        }

        /// <summary>
        /// Write the current XML Element return by xmlReader into the 'DataSet' property (including the DataTable object)
        /// </summary>
        /// <param name="dbSetting">The database connection setting to create the 'DataSet' property</param>
        /// <param name="reader">The XML Element that need to be parsed</param>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;

            //Create parse tables
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();

            DataSet ds = new DataSet();
            ds.ReadXml(reader);
            foreach (DataTable dt in ds.Tables)
            {
                string xmlIdElementName = dt.TableName;
                switch (xmlIdElementName)
                {
                    case DOCUMENTTYPE:
                        // Records which columns the incoming document actually supplied, so that
                        // save can tell supplied columns from ones left out.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);
                        //Make sure this type of xml document exists in the xml file
                        if (myParseDs.Tables.Contains("master"))
                        {
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dt, new List<string>());
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Save the data into database with the 'DS' property (passed by the ds parameter)
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            myDBSetting = dbSetting;
            string selectSql = "SELECT * FROM PosPricePlan";
            List<string> keyFieldList = new List<string>();
            List<string> uniqueFieldList = new List<string>();
            // Rows are matched against existing ones on all four fields together. Changing this
            // list changes which imported rows update a plan and which add a new one.
            uniqueFieldList.AddRange(new string[] { "FromDate", XmlDocConverter_PosPricePlan.FIRSTATTRIBUTE, "UOM", "Location" });

            string result = XmlDocumentSaveData.SaveData(dbSetting, selectSql, XmlDocConverter_PosPricePlan.DOCUMENTTYPE, ds.Tables["master"], uniqueFieldList, keyFieldList,
                myMasterBooleanColumn, myMasterXMLProvidedColumns, new List<XmlCustomDataTypeColumnConverter>(), saveProgress, importCriteria);
            if (result != "")
            {
                WriteErrorLog.Invoke(result);
            }
        }

        /// <summary>
        /// Get the data for writing into the DataSet property or writing into a xml reader
        /// </summary>
        /// <remarks>
        /// The keys parameter is for getting specific records</remarks>
        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();

            //master
            string keyStr = StringHelper.ToList2String(keys);
            // Export selects plans by their Guid, not by item code, so the keys passed in must be
            // plan Guids.
            DataTable master = myDBSetting.GetDataTable("SELECT * FROM PosPricePlan WHERE Guid IN (SELECT * FROM List2(?))" , false ,keyStr);
            master.TableName = "master";
            ds.Tables.Add(master);

            return ds;
        }

        private void CreateParseTables()
        {
            // "top 0" brings back the columns with no rows, which gives the parse table the same
            // shape as the database table.
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM PosPricePlan", false));
            myParseDs.Tables[0].TableName = "master";
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
        }
    }
}
