/*
 * Moves item brand rows between the ItemBrand database table and XML documents in both directions.
 * On export, WriteXML loads the rows selected by the given keys and writes one element per row. On
 * import, ParseXML builds a "master" table once from the database schema. It then appends the rows
 * of every XML table named ItemBrand to that table and records which columns the XML carried.
 * SaveData writes a "master" table back to the database keyed on ItemBrand and passes along that
 * recorded column list, so ParseXML has to run first for the list to be filled.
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
    public class XmlDocConverter_ItemBrand : TelmeMexXmlDocumentConverter
    {
        #region Declaration
        public const string DOCUMENTTYPE = "ItemBrand";
        public const string FIRSTATTRIBUTE = "ItemBrand";

        /// <summary>
        /// Passed as the exclude list both to WriteStartElement and to RemoveExcludeColumn; it
        /// holds only "ItemBrand", the same column that is named as the first attribute.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Filled by ParseXML from the columns of the incoming ItemBrand table and handed to
        /// SaveData, so it stays empty until such a table has been parsed.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();

        /// <summary>
        /// Holds the single "master" table that collects parsed rows; it is created on the first
        /// ParseXML call only, so later calls keep adding to the same table.
        /// </summary>
        private DataSet myParseDs;
        private DBSetting myDBSetting;

        /// <summary>
        /// Never assigned in this class, so LayerOfMaster reports the default 0.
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

        public XmlDocConverter_ItemBrand()
        {
            myMasterExcludeColumn.AddRange(new string[] { "ItemBrand" });           
            // No column is flagged as boolean, so both the writer and the save receive an empty
            // list.
            myMasterBooleanColumn.AddRange(new string[] { });         

            myParseDs = new DataSet();
        }

        /// <summary>
        /// The body is empty, so exporting brands adds no related master documents to
        /// masterXmlDocInput.
        /// </summary>
        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        { }

        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            // LoadData runs its query through myDBSetting, so the setting must be stored before
            // the call.
            myDBSetting = dbSetting;

            DataSet ds = LoadData(keys);
            // Without a "master" table nothing is written and the writer is left as it was.
            if (!ds.Tables.Contains("master"))
                return;

            foreach (DataRow masterDr in ds.Tables["master"].Rows)
            {
                // Each row is written as a start element carrying the row, the action and both
                // column lists, with no custom type converters. It is closed at once, so the
                // element gets no children.
                XmlDocumentWriter.WriteStartElement(xmlWriter,DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction,masterDr, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }

        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            // CreateParseTables queries through myDBSetting, so this assignment has to come before
            // it.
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

                // Tables under any other name are read but ignored.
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
            // The key is the single ItemBrand column, and allowEmptyPrimaryKeyList stays empty.
            List<string> primaryColumnList = new List<string>();
            List<string> allowEmptyPrimaryKeyList = new List<string>();
            string sqlSelect;

            sqlSelect = "SELECT * FROM ItemBrand";
            primaryColumnList.Add("ItemBrand");
            // The ds passed in must contain a "master" table. A non-empty result string is treated
            // as error text and handed to WriteErrorLog, while an empty string logs nothing.
            string result = XmlDocumentSaveData.SaveData(dbSetting, sqlSelect, DOCUMENTTYPE, ds.Tables["master"], primaryColumnList, allowEmptyPrimaryKeyList
                                                               , myMasterBooleanColumn, myMasterXMLProvidedColumns, new List<XmlCustomDataTypeColumnConverter>(), saveProgress, importCriteria);
            if (result != "")
                WriteErrorLog(result);
        }

        #region Private
        private void CreateParseTables()
        {
            // "top 0" returns no rows but all the columns, so the parse table starts empty with
            // the database's schema. It is then renamed "master", which is the name the other
            // methods look it up by.
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ItemBrand", false));
            myParseDs.Tables[0].TableName = "master";
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], DOCUMENTTYPE);
        }

        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();
            // The keys are joined into one string that is bound to the single ? placeholder and
            // fed to List2 inside the IN subquery.
            string keyStr = StringHelper.ToList2String(keys);

            string sqlCmd = "SELECT * FROM ItemBrand WHERE ItemBrand IN (SELECT * FROM List2(?))";

            DataTable dt = myDBSetting.GetDataTable(sqlCmd, false, keyStr);
            if (dt != null)
                ds.Tables.Add(dt);
            // The table is renamed "master" so that WriteXML's Contains check finds it.
            ds.Tables[0].TableName = "master";
            return ds;
        } 
        #endregion
    }
}
