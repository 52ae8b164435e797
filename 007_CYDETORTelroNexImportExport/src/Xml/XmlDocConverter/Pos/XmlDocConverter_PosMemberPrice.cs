/*
 * Moves member price rows between the MemberPrice table and flat PosMemberPrice XML elements, one
 * element per row. LoadData and CreateParseTables both store their table under the name "master",
 * and all four public methods look up that name. ParseXML adds the rows of PosMemberPrice elements
 * to myParseDs. SaveData passes that table to the shared XmlDocumentSaveData.SaveData, keyed on
 * MemberPriceKey. Each public method sets myDBSetting before the helpers query through it.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Data;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Application;
using CYDETOR.TelroNex.ImportExport.ImportData;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Pos
{
    public class XmlDocConverter_PosMemberPrice : TelmeMexXmlDocumentConverter
    {
        /// <summary>
        /// Holds MemberNo; it is passed to WriteStartElement as the exclude list and to
        /// RemoveExcludeColumn when the parse table is built.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        /// <summary>
        /// UseFixedPrice is handled as a boolean by both the writer and the shared save routine.
        /// </summary>
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Filled by ParseXML from the PosMemberPrice columns and passed on to the save routine.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        private DataSet myParseDs;
        private DBSetting myDBSetting;
        private int myLayerOfMaster;

        public const string DOCUMENTTYPE = "PosMemberPrice";
        public const string FIRSTATTRIBUTE = "MemberNo";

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

        public XmlDocConverter_PosMemberPrice()
        {
            myMasterExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE });
            myMasterBooleanColumn.AddRange(new string[] { "UseFixedPrice" });
            myParseDs = new DataSet();
            // Fixed at 5 by the constructor and exposed unchanged through LayerOfMaster.
            myLayerOfMaster = 5;
        }

        /// <summary>
        /// Collects the distinct ItemCode, MemberNo and MemberType values of the loaded rows and
        /// adds them as Item, Member and MemberType inputs, so those documents can go out with the
        /// prices.
        /// </summary>
        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput,
            params string[] keys)
        {
            myDBSetting = dbSetting;

            DataSet ds = LoadData(keys);

            if (!ds.Tables.Contains("master"))
            {
                return;
            }

            List<String> itemList = new List<string>();
            List<String> memberList = new List<string>();
            List<String> memberTypeList = new List<string>();

            foreach (DataRow dr in ds.Tables["master"].Rows)
            {
                if (!itemList.Contains(dr["ItemCode"].ToString()))
                {
                    itemList.Add(dr["ItemCode"].ToString());
                }
                if (!memberList.Contains(dr[FIRSTATTRIBUTE].ToString()))
                {
                    memberList.Add(dr[FIRSTATTRIBUTE].ToString());
                }
                if (!memberTypeList.Contains(dr["MemberType"].ToString()))
                {
                    memberTypeList.Add(dr["MemberType"].ToString());
                }
            }

            XmlDocumentWriter.AddToMasterXmlDocumentInput(
                itemList, ref masterXmlDocInput,
                "Item");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(
                memberList, ref masterXmlDocInput,
                "Member");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(
                memberTypeList, ref masterXmlDocInput,
                "MemberType");
        }

        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput,
           XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;

            DataSet ds = LoadData(keys);

            if (!ds.Tables.Contains("master"))
            {
                return;
            }

            // Each row becomes one element with no child elements.
            foreach (DataRow dr in ds.Tables["master"].Rows)
            {
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE,
                    xmlAction, dr, myMasterExcludeColumn, myMasterBooleanColumn,
                    new List<XmlCustomDataTypeColumnConverter>());

                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }

        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;

            if (myParseDs.Tables.Count == 0)
            {
                CreateParseTables();
            }

            DataSet ds = new DataSet();
            ds.ReadXml(reader);

            foreach (DataTable dt in ds.Tables)
            {
                string tableName = dt.TableName;

                // The XML element name differs from the database table name, so rows from
                // PosMemberPrice tables are merged into "master"; other tables are ignored.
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

        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress,
            WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            myDBSetting = dbSetting;

            // Query the shared save routine uses to reach the MemberPrice table; MemberPriceKey is
            // the only primary key column, and no foreign key columns are given.
            string strSql = "SELECT * FROM MemberPrice";

            List<string> foreignKeys = new List<string>();

            List<string> pkeys = new List<string>();
            pkeys.AddRange(new string[] { "MemberPriceKey" });

            // Returns an empty string on success; any other text is passed to WriteErrorLog as it
            // is.
            string status = XmlDocumentSaveData.SaveData(dbSetting, strSql, DOCUMENTTYPE, ds.Tables["master"],
                pkeys, foreignKeys, myMasterBooleanColumn,
                myMasterXMLProvidedColumns, new List<XmlCustomDataTypeColumnConverter>(),
                saveProgress, importCriteria);

            if (status != "")
            {
                WriteErrorLog(status);
            }
        }

        #region Privates

        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();

            string keyString = StringHelper.ToList2String(keys);

            // The keys are MemberPriceKey values, joined into the single List2 parameter.
            string strSql = "SELECT * FROM MemberPrice WHERE MemberPriceKey IN (SELECT * FROM List2(?))";

            DataTable masterdt = myDBSetting.GetDataTable(strSql, false, new object[] { keyString });
            masterdt.TableName = "master";
            ds.Tables.Add(masterdt);

            return ds;
        }

        /// <summary>
        /// Builds the schema-only master table on the first ParseXML call, then passes it with the
        /// exclude list and MemberNo to RemoveExcludeColumn.
        /// </summary>
        private void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM MemberPrice", false));
            myParseDs.Tables[0].TableName = "master";
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
        }

        #endregion
    }
}
