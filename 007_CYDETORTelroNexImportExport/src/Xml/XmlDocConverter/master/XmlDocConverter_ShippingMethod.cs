/*
 * Moves ShippingMethod table rows between the database and XML, using the ShippingMethod column as
 * the key. WriteXML looks up the rows matching the given keys and writes one element per row.
 * ParseXML reads an XML stream into a temporary DataSet and passes the ShippingMethod elements
 * into a "master" table built from the database schema on the first call. SaveData gives a
 * "master" table and the columns collected during parsing to XmlDocumentSaveData, matching on
 * ShippingMethod. No columns are declared boolean for this document, and the parse results persist
 * on the instance between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.ImportExport.Xml;
using System.Xml;
using CYDETOR.TelroNex.ImportExport.ImportData;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.master
{
    /// <summary>
    /// 交货方式转换器
    /// </summary>
    public class XmlDocConverter_ShippingMethod : TelmeMexXmlDocumentConverter
    {
        /// <summary>
        /// Parsed data lives here after ParseXML adds its "master" table; it is exposed as DS.
        /// </summary>
        private DataSet myParseDs;
        /// <summary>
        /// Provided by WriteXML or ParseXML before the private query methods use it.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Only the ShippingMethod key column is listed, and the list is passed with FIRSTATTRIBUTE
        /// to both writer and parser helpers.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();     // no need to display in table
        /// <summary>
        /// Stays empty because shipping methods have no columns declared as boolean.
        /// </summary>
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Records the ShippingMethod columns present in the XML so the save gets them.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        /// <summary>
        /// Always 0 in this class.
        /// </summary>
        private int myLayerOfMaster = 0;

        /// <summary>
        /// 文档类型
        /// </summary>
        public const string DOCUMENTTYPE = "ShippingMethod";

        /// <summary>
        /// 第一属性
        /// </summary>
        public const string FIRSTATTRIBUTE = "ShippingMethod";

        /// <summary>
        /// 文档类型
        /// </summary>
        public string DocumentType
        {
            get
            {
                // The element name written and the table name accepted on parse.
                return DOCUMENTTYPE;
            }
        }

        /// <summary>
        /// 返回解析后的数据集
        /// </summary>
        public DataSet DS
        {
            get
            {
                // Returns the DataSet ParseXML creates and fills, not a copy.
                return myParseDs;
            }
        }

        /// <summary>
        /// 主单据XML内有提供的列名
        /// </summary>
        public List<string> MasterXMLProvidedColumnList
        {
            get
            {
                // Returns the list ParseXML updates.
                return myMasterXMLProvidedColumns;
            }
        }

        /// <summary>
        /// 主表层数
        /// </summary>
        public int LayerOfMaster
        {
            get
            {
                return myLayerOfMaster;
            }
        }

        // constructor
        public XmlDocConverter_ShippingMethod()
        {
            // The single excluded column is the key.
            this.myMasterExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE });
            this.myMasterBooleanColumn.AddRange(new string[] { });
            // An empty DataSet tells ParseXML to create the schema on its first call.
            myParseDs = new DataSet();
        }

        #region ILoadRelatedMasterDocument Members

        /// <summary>
        ///  加载相关主单据
        /// </summary>
        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
            // Shipping methods add no related master documents, so the list passed in is left as
            // it is.
            return;
        }

        #endregion

        #region ILoadXmlDocument Members

        /// <summary>
        /// 写出XML
        /// </summary>
        /// <param name="dbSetting">数据连接配置</param>
        /// <param name="xmlWriter">已打开的XML写入器</param>
        /// <param name="masterXmlDocInput">相关主单据对象集合</param>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            // Needed by LoadData, so it is set before that call.
            myDBSetting = dbSetting;

            DataSet masterDs = LoadData(keys);

            // No master table means nothing is written.
            if (!masterDs.Tables.Contains("master"))
            {
                return;
            }

            // Writes one element for each matching row.
            foreach (DataRow dr in masterDs.Tables["master"].Rows)
            {
                // No custom converters and no boolean columns apply here.
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, dr, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }

        }

        #endregion

        #region IParseXmlDocument Members

        /// <summary>
        /// 转换XML为DataSet
        /// </summary>
        /// <param name="dbSetting">数据连接配置</param>
        /// <param name="reader">已打开的XML读取器</param>
        /// <param name="xmlCreator">xml创建器</param>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;

            // Tables.Count is 0 only until the first parse, so the schema query runs once per
            // instance.
            if (myParseDs.Tables.Count == 0)
            {
                CreateParseTables();
            }

            DataSet xmlDs = new DataSet();
            // ReadXml infers a separate table for each repeated element type.
            xmlDs.ReadXml(reader);

            foreach (DataTable table in xmlDs.Tables)
            {
                string tableName = table.TableName;

                // Tables not named ShippingMethod are skipped.
                if (tableName == DOCUMENTTYPE)
                {
                    XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, table);

                    if (myParseDs.Tables.Contains("master"))
                    {
                        // Fills the master table from the ShippingMethod element table.
                        XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], table, new List<string>());
                    }
                }
            }
        }

        #endregion

        #region ISaveData Members

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="dbSetting">数据连接配置</param>
        /// <param name="ds">DataSet</param>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            List<string> uniqueColumn = new List<string>();
            List<string> updateExcludeColumn = new List<string>();
            // The whole table is the fill query, matched on ShippingMethod and with no update
            // exclusions.
            string fillTableSelectSql = "SELECT * FROM ShippingMethod";

            uniqueColumn.Add(FIRSTATTRIBUTE);

            // Reads the "master" table from ds, as produced by ParseXML.
            string ret = XmlDocumentSaveData.SaveData(dbSetting, fillTableSelectSql, DOCUMENTTYPE, ds.Tables["master"], uniqueColumn, updateExcludeColumn, myMasterBooleanColumn, myMasterXMLProvidedColumns, new List<XmlCustomDataTypeColumnConverter>(), saveProgress, importCriteria);

            // Error text, if any, is passed to WriteErrorLog.
            if (ret != "")
            {
                WriteErrorLog(ret);
            }
        }

        #endregion

        // 以下为各类方法

        /// <summary>
        /// 创建解析表
        /// </summary>
        private void CreateParseTables()
        {
            // "top 0" brings back the column layout only.
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ShippingMethod", false));
            // This is the first and only table, since the DataSet was empty.
            myParseDs.Tables[0].TableName = "master";

            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
        }

        /// <summary>
        /// 加载主单
        /// </summary>
        /// <param name="keys">主单据编号</param>
        /// <returns></returns>
        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();

            // Combines all keys into one string for the single ? parameter.
            string sKeys = CYDETOR.Misc.StringHelper.ToList2String(keys);

            string sql1 = "SELECT * FROM ShippingMethod WHERE ShippingMethod IN (SELECT * FROM List2(?))";

            DataTable masterDs = myDBSetting.GetDataTable(sql1, false, sKeys);
            if (masterDs != null) ds.Tables.Add(masterDs);
            // Renamed to match the "master" check in WriteXML.
            ds.Tables[0].TableName = "master";

            return ds;
        }
    }
}
