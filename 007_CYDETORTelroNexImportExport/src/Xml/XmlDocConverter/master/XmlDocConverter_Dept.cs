/*
 * Moves department rows of the Dept table between the database and XML, keyed on DeptNo. WriteXML
 * loads the requested DeptNo values and writes each row as a Dept element. ParseXML reads Dept
 * elements into a "master" table that has Dept's columns, and records which columns the XML
 * supplied. Before saving, SaveData passes the master table through a tree-rearranging helper,
 * using DeptNo and ParentDeptNo. It then hands the result to the shared saver, which matches rows
 * on DeptNo. Because SaveData uses the column list ParseXML recorded, parsing comes first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.master
{
    public class XmlDocConverter_Dept : TelmeMexXmlDocumentConverter
    {
        /// <summary>
        /// The element name is Dept, but the key column is DeptNo, so the two constants differ
        /// here.
        /// </summary>
        public const string DOCUMENTTYPE = "Dept";
        public string DocumentType { get { return DOCUMENTTYPE; } }

        public const string FIRSTATTRIBUTE = "DeptNo";

        /// <summary>
        /// Created in the constructor. It is filled with a "master" table on the first ParseXML
        /// call and reused after that.
        /// </summary>
        private DataSet myParseDs;
        public DataSet DS { get { return myParseDs; } }

        private DBSetting myDBSetting;

        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();

        /// <summary>
        /// Set by ParseXML and read by SaveData as the list of columns the XML provided.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        public List<string> MasterXMLProvidedColumnList { get { return myMasterXMLProvidedColumns; } }

        /// <summary>
        /// Remains 0; this class never changes it.
        /// </summary>
        private int myLayerOfMaster = 0;
        public int LayerOfMaster { get { return myLayerOfMaster; } }

        public XmlDocConverter_Dept()
        {
            // DeptNo is excluded from the general column list. The writer and the saver receive it
            // separately.
            myMasterExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE });
            // IsActive is the boolean column for writing and saving.
            myMasterBooleanColumn.AddRange(new string[] { "IsActive" });

            myParseDs = new DataSet();
        }

        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
        }

        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            // Saved so LoadData can run its query.
            myDBSetting = dbSetting;

            DataSet ds = LoadData(keys);

            // When there is no "master" table, nothing is written.
            if (!ds.Tables.Contains("master"))
                return;

            foreach (DataRow drMaster in ds.Tables["master"].Rows)
            {
                // Master Attribute
                List<XmlCustomDataTypeColumnConverter> masterColumnConv = new List<XmlCustomDataTypeColumnConverter>();
                // Each department row becomes one element. Custom converters are not used, so
                // every value is written as read.
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, drMaster, myMasterExcludeColumn, myMasterBooleanColumn, masterColumnConv);

                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }

        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;

            // Builds the parse table on the first call only.
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();

            DataSet ds = new DataSet();
            // ReadXml names each inferred table after its element, so Dept elements form a table
            // called Dept.
            ds.ReadXml(reader);

            foreach (DataTable dtTable in ds.Tables)
            {
                string sTableName = dtTable.TableName;

                // The match is on DOCUMENTTYPE ("Dept"), not on the key column name.
                if (sTableName == DOCUMENTTYPE)
                {
                    // Replaces, by reference, the recorded column list with this XML table's
                    // columns.
                    XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dtTable);
                    if (myParseDs.Tables.Contains("master"))
                        XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dtTable, new List<string>());
                }
            }
        }

        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportExport.ImportData.ImportCriteria importCriteria)
        {
            List<string> masterCompareColumn = new List<string>();
            List<string> masterDataLengCheck = new List<string>();

            // Every stored department is read so the saver can compare against it.
            String getSQL = @"SELECT * FROM Dept";

            // Rows are matched on DeptNo.
            masterCompareColumn.Add(FIRSTATTRIBUTE);

            // The helper receives the key and parent column names. The table it returns, not the
            // parsed one, is what gets saved.
            DataTable masterTable = XmlDocConverterHelper.RearrangeTreeLikeTable(ds.Tables["master"], FIRSTATTRIBUTE, "ParentDeptNo");

            String masterReturnString = XmlDocumentSaveData.SaveData(dbSetting, getSQL, DOCUMENTTYPE, masterTable, masterCompareColumn, masterDataLengCheck, myMasterBooleanColumn, myMasterXMLProvidedColumns, new List<XmlCustomDataTypeColumnConverter>(), saveProgress, importCriteria);
            // A non-empty saver result is written to the error log.
            if (masterReturnString != "") WriteErrorLog(masterReturnString);
        }

        private void CreateParseTables()
        {
            // Creating Master Table
            myParseDs.Tables.Add(myDBSetting.GetDataTable(@"SELECT top 0 * FROM Dept", false));
            myParseDs.Tables[0].TableName = "master";
            // Takes DeptNo out of the parse table.
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
        }

        private DataSet LoadData(params string[] keys)
        {
            DataSet dataSource = new DataSet();
            // The keys become one string, passed as the single ? parameter to List2.
            String keysStr = StringHelper.ToList2String(keys);

            // Filters on DeptNo, the key column, not on the table name.
            String masterSQL = @"SELECT * FROM Dept WHERE DeptNo IN (SELECT * FROM List2(?))";
            DataTable masterDataTable = myDBSetting.GetDataTable(masterSQL, false, keysStr);
            if (masterDataTable != null)
            {
                dataSource.Tables.Add(masterDataTable);
                // Named only when GetDataTable returned a table, because Tables[0] is missing otherwise.
                dataSource.Tables[0].TableName = "master";
            }

            return dataSource;
        }
    }
}
