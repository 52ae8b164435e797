/*
 * Moves PosPromoter records between the database and XML, in both directions. For export, LoadData
 * fetches the rows whose PromoterID is among the given keys into a table named "master". WriteXML
 * turns each of those rows into one element, and LoadRelatedMasterDocument queues the distinct
 * commission and outlet values those rows point at, so their own documents can be exported too.
 * For import, ParseXML builds an empty "master" table shaped like PosPromoter on first use and
 * merges every PosPromoter table read from the XML into it; SaveData then writes that table back.
 * The export and parse methods first store the DBSetting they receive, and LoadData and
 * CreateParseTables then use it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Xml;
using CYDETOR.TelroNex.ImportExport.ImportData;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Pos
{
    public class XmlDocConverter_PosPromoter : TelmeMexXmlDocumentConverter
    {
        #region Private global variables
        /// <summary>
        /// Parse target, built once by CreateParseTables and filled across ParseXML calls; it is
        /// exposed through DS.
        /// </summary>
        private DataSet myParseDs;
        /// <summary>
        /// Columns left out of exported elements and removed from the parse table. It holds only
        /// PromoterID, which is also passed to the writer as the first attribute.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        /// <summary>
        /// Columns handed to both the writer and the saver as boolean columns.
        /// </summary>
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Filled by ParseXML with the columns the XML actually supplied, then passed to the save
        /// call in SaveData.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        
        /// <summary>
        /// Set by each export and parse call and read by LoadData and CreateParseTables, so one of
        /// those calls must come first.
        /// </summary>
        private DBSetting myDBSetting;
        private int myLayerOfMaster;

        #endregion 
        #region Public global variables
        #region Xml document identifier
        public const string DOCUMENTTYPE = "PosPromoter";
        public const string FIRSTATTRIBUTE = "PromoterID";
        #endregion 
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
            get { return myLayerOfMaster; }
        }

        #endregion

        #region Constructor
         public XmlDocConverter_PosPromoter()
        {
            #region Identify master exclude column that not required export
            myMasterExcludeColumn.AddRange(new string[]{
                FIRSTATTRIBUTE
            });
            #endregion

            #region Identify master boolean column
            myMasterBooleanColumn.AddRange(new string[]
            { "IsActive" });

            #endregion

            myParseDs = new DataSet();
            myLayerOfMaster = 6;
        }
        #endregion
        #region Public member function
        #region Export
        /// <summary>
        /// Collects the CommissionID and Outlet values of the promoters named by keys, without
        /// duplicates, and adds them to masterXmlDocInput as PosCommission and Location inputs. For
        /// example, rows with CommissionID A, A, B give the list A, B. Nothing is added when
        /// LoadData produced no master table.
        /// </summary>
        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
            myDBSetting = dbSetting;
            DataSet ds = LoadData(keys);

            if (!ds.Tables.Contains("master")) return;

            DataTable dtSource = ds.Tables["master"];

            List<string> commissionIdList = new List<string>();
            List<string> LocationList = new List<string>();

            foreach (DataRow row in dtSource.Rows)
            {
                // The Contains check keeps each value once, in the order it was first seen.
                if(!commissionIdList.Contains(row["CommissionID"].ToString()))
                    commissionIdList.Add(row["CommissionID"].ToString());
                if (!LocationList.Contains(row["Outlet"].ToString()))
                    LocationList.Add(row["Outlet"].ToString());
            }

            XmlDocumentWriter.AddToMasterXmlDocumentInput(commissionIdList, ref masterXmlDocInput, "PosCommission");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(LocationList, ref masterXmlDocInput, "Location");
        }

        /// <summary>
        /// Writes one PosPromoter element per loaded row and passes xmlAction through. PromoterID
        /// goes to the writer both as the first attribute and in the exclude list.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;
            DataSet ds = LoadData(keys);

            if (!ds.Tables.Contains("master")) return;

            DataTable dtMaster = ds.Tables["master"]; 

            foreach (DataRow masterRow in dtMaster.Rows)
            {
                XmlDocumentWriter.WriteStartElement(
                    xmlWriter, DocumentType, FIRSTATTRIBUTE, xmlAction, masterRow,
                    myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }
        #endregion
        #region Import
        /// <summary>
        /// Reads one XML fragment into a scratch DataSet and merges only its PosPromoter table into
        /// master, after recording which columns that table carried. The parse table is built only
        /// while DS is still empty, so repeated calls keep adding to the same table.
        /// </summary>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;

            if (myParseDs.Tables.Count == 0)
            {
                CreateParseTables();
            }

            DataSet tempDS = new DataSet();
            tempDS.ReadXml(reader);

            foreach (DataTable dt in tempDS.Tables)
            {
                string tableName = dt.TableName;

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

        /// <summary>
        /// Saves the parsed master table to PosPromoter, keeping PromoterID out of inserts. Any
        /// error text returned is passed to WriteErrorLog; an empty string means success.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            //Master Data Section
            List<string> skipInsert = new List<string>(), skipUpdate = new List<string>();
            string masterSQL = "SELECT * FROM PosPromoter";
            skipInsert.Add(FIRSTATTRIBUTE);

            string saveDataError = XmlDocumentSaveData.SaveData(
                dbSetting, masterSQL, DocumentType, ds.Tables["master"], skipInsert, skipUpdate, myMasterBooleanColumn,
                myMasterXMLProvidedColumns, new List<XmlCustomDataTypeColumnConverter>(), saveProgress, importCriteria);

            if (saveDataError != "") WriteErrorLog(saveDataError);

        }
        #endregion
        #endregion

        #region Private member function

        /// <summary>
        /// TOP 0 returns the PosPromoter columns with no rows, giving an empty table of the right
        /// shape. It is renamed master so ParseXML and SaveData can find it, and PromoterID is then
        /// dropped from it.
        /// </summary>
        private void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM PosPromoter", false));
            myParseDs.Tables[0].TableName = "master";

            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
        }

        /// <summary>
        /// Joins the keys into one string for the List2 table function and selects the matching
        /// promoters by PromoterID.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet loadDS = new DataSet();
            string keysString = StringHelper.ToList2String(keys);

            string masterSQL = "SELECT * FROM PosPromoter WHERE PromoterID IN (SELECT * FROM List2(?))";

            DataTable masterDT = myDBSetting.GetDataTable(masterSQL, false, new object[] { keysString });

            if (masterDT != null)
            {
                loadDS.Tables.Add(masterDT);
                loadDS.Tables[0].TableName = "master";
            }
            // When the query returns null no table is added, so the caller's check for "master"
            // finds nothing.


            return loadDS;
        }

        #endregion

    }
}
