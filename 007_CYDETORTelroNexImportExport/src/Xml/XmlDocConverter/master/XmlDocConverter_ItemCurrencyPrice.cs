/*
 * Moves item prices per currency between the ItemCurrencyPrice database table and XML documents.
 * On export, WriteXML fetches rows through a shared helper and writes one element per row, with
 * ItemCode as the first attribute. On import, ParseXML lazily builds a schema-only "master" table
 * and appends every XML table named ItemCurrencyPrice to it, recording the columns the XML
 * supplied. SaveData then writes a "master" table using the composite key ItemCode, UOM and
 * CurrencyCode and reuses that recorded column list, so parsing must precede saving.
 */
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
    public class XmlDocConverter_ItemCurrencyPrice : TelmeMexXmlDocumentConverter
    {
        #region Declaration
        public const string DOCUMENTTYPE = "ItemCurrencyPrice";
        public const string FIRSTATTRIBUTE = "ItemCode";

        /// <summary>
        /// Holds only ItemCode. It is passed to the writer and used to strip that column from the
        /// parse table.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Set by ParseXML from the columns of the incoming table and read by SaveData, so it is
        /// empty if no matching table has been parsed.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();

        /// <summary>
        /// Accumulates parsed rows across ParseXML calls under the table name "master" and is
        /// exposed through DS.
        /// </summary>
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

        public XmlDocConverter_ItemCurrencyPrice()
        {
            myMasterExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE});           
            myMasterBooleanColumn.AddRange(new string[] { }); 
        
            myParseDs = new DataSet();
            // Fixed at 5 and returned by LayerOfMaster.
            myLayerOfMaster = 5;
        }

        /// <summary>
        /// The body is empty, so no related master documents are queued for export.
        /// </summary>
        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
        }

        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            // LoadData reads myDBSetting, so it is assigned before the load.
            myDBSetting = dbSetting;

            DataSet ds = LoadData(keys);
            // If the helper returns no "master" table, the method writes nothing.
            if (!ds.Tables.Contains("master"))
                return;

            foreach (DataRow masterDr in ds.Tables["master"].Rows)
            {
                // One start element per price row, closed right away, with no custom type
                // converters.
                XmlDocumentWriter.WriteStartElement(xmlWriter,DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction,masterDr, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }
   
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            // Stored first because CreateParseTables needs it on the first call.
            myDBSetting = dbSetting;

            // A table count of zero only happens before the first parse, so the schema query runs
            // once per instance.
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();

            //Read XML, store all data to a DataSet
            DataSet dsXML = new DataSet();
            dsXML.ReadXml(reader);

            //Loop DataSet's DataTable (all table irrelevant in sequence)
            foreach (DataTable dt in dsXML.Tables)
            {
                string tableName = dt.TableName;

                // Only tables named ItemCurrencyPrice are merged, and the rest are skipped.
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

            sqlSelect = "SELECT * FROM ItemCurrencyPrice";
            // A row is identified by item, unit of measure and currency together, so the same item
            // may appear once per UOM and currency pair.
            primaryColumnList.Add(FIRSTATTRIBUTE);
            primaryColumnList.Add("UOM");
            primaryColumnList.Add("CurrencyCode");
            // Any non-empty result is error text that goes to WriteErrorLog, and an empty result
            // logs nothing.
            string result = XmlDocumentSaveData.SaveData(dbSetting, sqlSelect, DOCUMENTTYPE, ds.Tables["master"], primaryColumnList, allowEmptyPrimaryKeyList
                                                            , myMasterBooleanColumn, myMasterXMLProvidedColumns, new List<XmlCustomDataTypeColumnConverter>(), saveProgress, importCriteria);
            if (result != "")
                WriteErrorLog(result);
        }

        #region Private
        private void CreateParseTables()
        {
            // The zero-row select yields the table's columns without data, and the table is then
            // renamed "master" for lookup.
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ItemCurrencyPrice", false));
            myParseDs.Tables[0].TableName = "master";
            // Unlike the brand, group and model converters, this passes FIRSTATTRIBUTE rather than
            // DOCUMENTTYPE as the third argument.
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
        }

        private DataSet LoadData(params string[] keys)
        {
            // Delegates to a shared helper, passing the table name and CurrencyCode as the column
            // that tells price rows apart, and returns whatever DataSet it builds.
            return XmlDocConverterHelper.LoadItemPriceRowsByKeys(myDBSetting, "ItemCurrencyPrice", "CurrencyCode", keys);
        }

        #endregion
    }
}
