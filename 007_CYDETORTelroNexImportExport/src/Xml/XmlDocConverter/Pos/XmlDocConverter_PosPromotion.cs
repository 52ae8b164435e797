/*
 * Exports and imports promotions as nested XML built from eight related tables: the Promotion
 * master; its plain, item-group and item-type detail rows; mix-match rows with their details; and
 * PWP rows with their details. LoadData reads every table for a set of PromotionKey values.
 * WriteXML nests each child element inside its promotion, with mix-match and PWP details nested
 * one level deeper by MMKey and PWPKey. On import, ParseXML merges each XML table into a matching
 * empty table built from the database schema. SaveData then walks the parsed promotions one by
 * one, gives every row a fresh registry key, relinks children to those keys and saves each
 * promotion's rows as one batch.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using CYDETOR.TelroNex.ImportExport.ImportData;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Pos
{
    public class XmlDocConverter_PosPromotion : IXmlDocumentConverter
    {
        #region Private global variables
        /// <summary>
        /// Eight empty tables named after the XML elements, created on the first ParseXML call and
        /// filled across later calls.
        /// </summary>
        private DataSet myParseDs;
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Columns that the Promotion element of the parsed XML supplied, filled by ParseXML.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        /// <summary>
        /// Boolean columns of PWP rows, converted on save and passed to the writer on export. The
        /// PWP detail list below does the same for PWP detail rows.
        /// </summary>
        private List<string> myPwpBooleanColumn = new List<string>();
        private List<string> myPwpDtlBooleanColumn = new List<string>();
        
        /// <summary>
        /// Set by WriteXML and ParseXML and used by LoadData, CreateParseTables and SaveData.
        /// SaveData does not set it, so one of those calls must come before SaveData on the same
        /// instance.
        /// </summary>
        private DBSetting myDBSetting;

        #endregion 
        #region Public global variables
        #region Xml document identifier
        /// <summary>
        /// Element names. The same strings name the tables in both the loaded and the parsed
        /// DataSets, which is how lookups by name line up.
        /// </summary>
        public const string DOCUMENTTYPE = "Promotion";
        public const string DOCDETAILTYPE = "Detail";
        public const string DOCITEMGROUPDTLTYPE = "ItemGroupDetail";
        public const string DOCITEMTYPEDTLTYPE = "ItemTypeDetail";
        public const string DOCMIXMATCHTYPE = "MixMatch";
        public const string DOCMIXMATCHDTLTYPE = "MixMatchDetail";
        public const string DOCPWPTYPE = "PWP";
        public const string DOCPWPDTLTYPE = "PWPDetail";

        /// <summary>
        /// Master column written as the first attribute and left out of the exported columns. On
        /// import it is used to find an existing promotion.
        /// </summary>
        public const string FIRSTATTRIBUTE = "PromotionCode";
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

        #endregion
        #region Constructor

        public XmlDocConverter_PosPromotion()
        {
            myParseDs = new DataSet();

            #region Identify master exclude column that not required export
            myMasterExcludeColumn.AddRange(new string[]{
                FIRSTATTRIBUTE
            });
            #endregion

            #region Identify master boolean column
            // Flag columns of the master row. On save, each value goes through ToBoolean and then
            // BooleanToText before it is stored.
            myMasterBooleanColumn.AddRange(new string[]
            { "ValidOnWeekDay1","ValidOnWeekDay2","ValidOnWeekDay3","ValidOnWeekDay4",
              "ValidOnWeekDay5","ValidOnWeekDay6","ValidOnWeekDay7","ValidOnBirthday",
              "ValidOnBirthMonth","ValidForAllOutlet","ValidForAllMember","ValidForAllAccount",
              "ValidForNonMember","ValidForNonAccount","IsActive"});

            myPwpBooleanColumn.AddRange(new string[]{ "MatchOnce" });
            myPwpDtlBooleanColumn.AddRange(new string[] { "IsFOC" });

            #endregion
        }
        #endregion
        #region Public member function
        #region Export
        /// <summary>
        /// Writes one Promotion element per loaded master row, always with XmlAction.Add, and nests
        /// its children inside it before closing it. The keys are PromotionKey values, because
        /// LoadData filters on that column.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;
            DataSet ds = LoadData(keys);

            if (!ds.Tables.Contains(DOCUMENTTYPE)) return;

            foreach (DataRow masterRow in ds.Tables[DOCUMENTTYPE].Rows)
            {
                XmlDocumentWriter.WriteStartElement(
                    xmlWriter, DocumentType, FIRSTATTRIBUTE, XmlAction.Add, masterRow,
                    myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                // Children are written between the start and the end of the master element, so the
                // end call must come last. Inside each helper, a missing child table writes
                // nothing.
                WriteDetailXml(xmlWriter, ds.Tables[DOCDETAILTYPE], DOCDETAILTYPE, masterRow);
                WriteDetailXml(xmlWriter, ds.Tables[DOCITEMGROUPDTLTYPE], DOCITEMGROUPDTLTYPE, masterRow);
                WriteDetailXml(xmlWriter, ds.Tables[DOCITEMTYPEDTLTYPE], DOCITEMTYPEDTLTYPE, masterRow);
                WriteMixMatchXml(xmlWriter, ds, DOCMIXMATCHTYPE, masterRow);
                WritePWPXml(xmlWriter, ds, DOCPWPTYPE, masterRow);
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }
        #endregion
        #region Import

        /// <summary>
        /// Merges each table of an XML fragment into the parse table of the same name and ignores
        /// tables with other names. Only the Promotion table updates the list of supplied master
        /// columns.
        /// </summary>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;

            // The tables are built only once, so later calls append to the same tables.
            if (myParseDs.Tables.Count == 0)
            {
                CreateParseTables();
            }

            DataSet tempDS = new DataSet();
            tempDS.ReadXml(reader);

            foreach (DataTable dt in tempDS.Tables)
            {
                if (myParseDs.Tables.Contains(dt.TableName))
                {
                    if (dt.TableName == DOCUMENTTYPE)
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);

                    XmlDocumentParser.ParseXMLTable(myParseDs.Tables[dt.TableName], dt, new List<string>());
                }
            }
        }

        /// <summary>
        /// Saves every parsed promotion on its own, under new keys. For each master row it checks
        /// the requested import action against whether the PromotionCode already exists. It then
        /// copies the row and all its children into the cloned tables, replacing every key with a
        /// new registry value and pointing children at their new parent keys, and finally saves the
        /// eight tables. An AppException is logged for that promotion and the loop moves on to the
        /// next one.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            string saveDataError = "";

            bool toSaveProgress = (saveProgress != null);

            // Clone copies the schema without any rows. The cloned tables gather the rows to
            // insert and are cleared at the start of each promotion, so each save holds only the
            // rows of the current promotion.
            DataTable dtMaster = ds.Tables[DOCUMENTTYPE].Clone();
            DataTable dtDetail = ds.Tables[DOCDETAILTYPE].Clone();
            DataTable dtItemGroupDtl = ds.Tables[DOCITEMGROUPDTLTYPE].Clone();
            DataTable dtItemTypeDtl = ds.Tables[DOCITEMTYPEDTLTYPE].Clone();
            DataTable dtMixMatch = ds.Tables[DOCMIXMATCHTYPE].Clone();
            DataTable dtMixMatchDtl = ds.Tables[DOCMIXMATCHDTLTYPE].Clone();
            DataTable dtPWP = ds.Tables[DOCPWPTYPE].Clone();
            DataTable dtPWPDtl = ds.Tables[DOCPWPDTLTYPE].Clone();

            // ImportAction only drives validation; taking it out of the clone keeps it out of the
            // saved Promotion row.
            if (dtMaster.Columns.Contains("ImportAction"))
                dtMaster.Columns.Remove("ImportAction");

            foreach (DataRow dr in ds.Tables[DOCUMENTTYPE].Rows)
            {
                try
                {
                    // Counts the rows saved for this promotion, for the progress callback: 1 for
                    // the master plus 1 per child row at any level. A promotion with 2 detail rows
                    // and one mix-match row holding 3 details reports 1 + 2 + 1 + 3 = 7.
                    int progressCount = 1;

                    dtMaster.Clear();
                    dtDetail.Clear();
                    dtItemGroupDtl.Clear();
                    dtItemTypeDtl.Clear();
                    dtMixMatch.Clear();
                    dtMixMatchDtl.Clear();
                    dtPWP.Clear();
                    dtPWPDtl.Clear();

                    // Passes the validator the number of promotions that already hold this
                    // PromotionCode, plus the row's requested action. A non-empty result means
                    // this promotion is not saved.
                    saveDataError = XmlDocumentSaveData.ValidateImportAction(dbSetting.ExecuteScalar("SELECT COUNT(*) FROM Promotion WHERE PromotionCode=?", new object[] { dr[FIRSTATTRIBUTE].ToString() }), dr["ImportAction"].ToString());
                    if (saveDataError != "")
                    {
                        // A result equal to Reference, compared without regard to case, skips the
                        // promotion silently. Any other result is used as a format string, filled
                        // with the key column name, its value and the document type, and then
                        // logged.
                        if (string.Compare(saveDataError, XmlAction.Reference.ToString(), true) != 0)
                            WriteErrorLog(String.Format(saveDataError, FIRSTATTRIBUTE, dr[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));
                    }
                    else
                    {
                        // The new promotion key comes from the registry, not from the XML. The
                        // XML's own PromotionKey is still used below to find this promotion's
                        // child rows.
                        long promotionKey = DBRegistry.Create(myDBSetting).IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());
                        DataRow drMaster = dtMaster.NewRow();
                        foreach (DataColumn dc in dr.Table.Columns)
                        {
                            // Columns the clone lacks, such as the removed ImportAction, are
                            // skipped.
                            if (dtMaster.Columns.Contains(dc.ColumnName) && dr.Table.Columns.Contains(dc.ColumnName))
                            {
                                if (myMasterBooleanColumn.Contains(dc.ColumnName))
                                    drMaster[dc.ColumnName] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.ToBoolean(dr[dc.ColumnName]));
                                else
                                    drMaster[dc.ColumnName] = dr[dc.ColumnName];
                            }
                        }

                        #region Promotion Detail
                        // Child rows are found by the promotion key as it appears in the parsed
                        // XML. Each copy then gets the new PromotionKey and its own new DtlKey.
                        DataRow[] drDetailList = ds.Tables[DOCDETAILTYPE].Select("PromotionKey = " + dr["PromotionKey"]);
                        foreach (DataRow drDetail in drDetailList)
                        {
                            progressCount += 1;
                            long dtlKey = DBRegistry.Create(myDBSetting).IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());
                            DataRow drChild = dtDetail.NewRow();
                            foreach (DataColumn dc in drDetail.Table.Columns)
                            {
                                drChild[dc.ColumnName] = drDetail[dc.ColumnName];
                            }
                            drChild["PromotionKey"] = promotionKey;
                            drChild["DtlKey"] = dtlKey;
                            dtDetail.Rows.Add(drChild);
                        }
                        #endregion

                        #region Promotion ItemGroup Detail
                        // Item-group details follow the same pattern: matched by the old
                        // PromotionKey, then given the new PromotionKey and a new DtlKey.
                        DataRow[] drItemGroupDetailList = ds.Tables[DOCITEMGROUPDTLTYPE].Select("PromotionKey = " + dr["PromotionKey"]);
                        foreach (DataRow dicgdetail in drItemGroupDetailList)
                        {
                            progressCount += 1;
                            long itemGroupDtlKey = DBRegistry.Create(myDBSetting).IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());
                            DataRow drItemGroupDtl = dtItemGroupDtl.NewRow();
                            foreach (DataColumn dc in dicgdetail.Table.Columns)
                            {
                                drItemGroupDtl[dc.ColumnName] = dicgdetail[dc.ColumnName];
                            }
                            drItemGroupDtl["PromotionKey"] = promotionKey;
                            drItemGroupDtl["DtlKey"] = itemGroupDtlKey;
                            dtItemGroupDtl.Rows.Add(drItemGroupDtl);
                        }
                        #endregion

                        #region Promotion ItemType Detail
                        // Item-type details are matched and rekeyed the same way as the other
                        // first-level details.
                        DataRow[] ditdetailList = ds.Tables[DOCITEMTYPEDTLTYPE].Select("PromotionKey = " + dr["PromotionKey"]);
                        foreach (DataRow ditdetail in ditdetailList)
                        {
                            progressCount += 1;
                            long itemTypeDtlKey = DBRegistry.Create(myDBSetting).IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());
                            DataRow drItemTypeDtl = dtItemTypeDtl.NewRow();
                            foreach (DataColumn dc in ditdetail.Table.Columns)
                            {
                                drItemTypeDtl[dc.ColumnName] = ditdetail[dc.ColumnName];
                            }
                            drItemTypeDtl["PromotionKey"] = promotionKey;
                            drItemTypeDtl["DtlKey"] = itemTypeDtlKey;
                            dtItemTypeDtl.Rows.Add(drItemTypeDtl);
                        }
                        #endregion

                        #region Promotion Mix Match
                        // Each mix-match row gets a new MMKey. Its details are looked up by the
                        // old MMKey and relinked to the new one.
                        DataRow[] drMixMatchList = ds.Tables[DOCMIXMATCHTYPE].Select("PromotionKey = " + dr["PromotionKey"]);
                        foreach (DataRow drmixmatch in drMixMatchList)
                        {
                            progressCount += 1;
                            long mixMatchKey = DBRegistry.Create(myDBSetting).IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());
                            DataRow drMixMatch = dtMixMatch.NewRow();
                            foreach (DataColumn dc in drmixmatch.Table.Columns)
                            {
                                drMixMatch[dc.ColumnName] = drmixmatch[dc.ColumnName];
                            }

                            #region Promotion Mix Match Detail
                            // The filter reads the MMKey from the source row, not from the copy,
                            // so it matches the details as they appear in the parsed XML.
                            DataRow[] drMixMatchDetailList = ds.Tables[DOCMIXMATCHDTLTYPE].Select("MMKey = " + drmixmatch["MMKey"]);
                            foreach (DataRow drMixMatchDetail in drMixMatchDetailList)
                            {
                                progressCount += 1;
                                long mixMatchDtlKey = DBRegistry.Create(myDBSetting).IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());
                                DataRow drMixMatchDetails = dtMixMatchDtl.NewRow();
                                foreach (DataColumn dc in drMixMatchDetail.Table.Columns)
                                {
                                    drMixMatchDetails[dc.ColumnName] = drMixMatchDetail[dc.ColumnName];
                                }
                                drMixMatchDetails["MMKey"] = mixMatchKey;
                                drMixMatchDetails["MMDtlKey"] = mixMatchDtlKey;
                                dtMixMatchDtl.Rows.Add(drMixMatchDetails);
                            }
                            #endregion
                            // Overwrites the keys copied from the XML row with the new promotion
                            // key and the new mix-match key.
                            drMixMatch["PromotionKey"] = promotionKey;
                            drMixMatch["MMKey"] = mixMatchKey;

                            dtMixMatch.Rows.Add(drMixMatch);
                        }
                        #endregion

                        #region Promotion PWP
                        // PWP rows mirror mix-match rows, with PWPKey as the link, and they
                        // convert their flag columns the same way the master row does.
                        DataRow[] drPWPList = ds.Tables[DOCPWPTYPE].Select("PromotionKey = " + dr["PromotionKey"]);
                        foreach (DataRow drpwp in drPWPList)
                        {
                            progressCount += 1;
                            long pwpKey = DBRegistry.Create(myDBSetting).IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());
                            DataRow drPWP = dtPWP.NewRow();
                            foreach (DataColumn dc in drpwp.Table.Columns)
                            {
                                if (myPwpBooleanColumn.Contains(dc.ColumnName))
                                    drPWP[dc.ColumnName] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.ToBoolean(drpwp[dc.ColumnName]));
                                else
                                    drPWP[dc.ColumnName] = drpwp[dc.ColumnName];
                            }

                            #region Promotion PWP Detail
                            // PWP details are matched by the source row's old PWPKey and relinked
                            // to the new one. Their IsFOC values are converted the same way as the
                            // master flags.
                            DataRow[] drPWPDetailList = ds.Tables[DOCPWPDTLTYPE].Select("PWPKey = " + drpwp["PWPKey"]);
                            foreach (DataRow drPWPDetail in drPWPDetailList)
                            {
                                progressCount += 1;
                                long pwpDtlKey = DBRegistry.Create(myDBSetting).IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());
                                DataRow drPWPDetails = dtPWPDtl.NewRow();
                                foreach (DataColumn dc in drPWPDetail.Table.Columns)
                                {
                                    if (myPwpDtlBooleanColumn.Contains(dc.ColumnName))
                                        drPWPDetails[dc.ColumnName] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.ToBoolean(drPWPDetail[dc.ColumnName]));
                                    else
                                        drPWPDetails[dc.ColumnName] = drPWPDetail[dc.ColumnName];
                                }
                                drPWPDetails["PWPKey"] = pwpKey;
                                drPWPDetails["PWPDtlKey"] = pwpDtlKey;
                                dtPWPDtl.Rows.Add(drPWPDetails);
                            }
                            #endregion
                            drPWP["PromotionKey"] = promotionKey;
                            drPWP["PWPKey"] = pwpKey;

                            dtPWP.Rows.Add(drPWP);
                        }
                        #endregion

                        // The master row is added last, once its new key is set.
                        drMaster["PromotionKey"] = promotionKey;
                        dtMaster.Rows.Add(drMaster);
                        
                        // The master table is saved before its children, and each parent table
                        // before its detail table, so every parent row is written before the rows
                        // that carry its key.
                        myDBSetting.SimpleSaveDataTable(dtMaster, "SELECT * FROM Promotion");
                        myDBSetting.SimpleSaveDataTable(dtDetail, "SELECT * FROM PromotionDtl");
                        myDBSetting.SimpleSaveDataTable(dtItemGroupDtl, "SELECT * FROM PromotionItemGroupDtl");
                        myDBSetting.SimpleSaveDataTable(dtItemTypeDtl, "SELECT * FROM PromotionItemTypeDtl");
                        myDBSetting.SimpleSaveDataTable(dtMixMatch, "SELECT * FROM PromotionMixMatch");
                        myDBSetting.SimpleSaveDataTable(dtMixMatchDtl, "SELECT * FROM PromotionMixMatchDtl");
                        myDBSetting.SimpleSaveDataTable(dtPWP, "SELECT * FROM PromotionPWP");
                        myDBSetting.SimpleSaveDataTable(dtPWPDtl, "SELECT * FROM PromotionPWPDtl");

                        // Progress is reported only after all eight saves for this promotion, with
                        // the row count gathered above.
                        if (toSaveProgress)
                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), progressCount);
                    }
                }
                catch (AppException ex)
                {
                    // Only AppException is caught here. The stack trace is added to the message
                    // only when ShowStackTrack is set.
                    string stacktrace = "";
                    if (importCriteria.ShowStackTrack == true) stacktrace = Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);

                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString(), ex.Message, stacktrace));
                }
            }
        }

        /// <summary>
        /// Writes one element per row of a first-level child table that belongs to the given
        /// promotion, matched by PromotionKey. Each row is written with NoAction and no first
        /// attribute.
        /// </summary>
        private void WriteDetailXml(XmlWriter xmlWriter, DataTable detailTable, string node, DataRow sourceRow)
        {
            // The DataSet indexer returns null for a table name it does not hold, so a missing
            // table writes nothing.
            if (detailTable == null) return;
            
            DataRow[] drDetailList = detailTable.Select("PromotionKey = " + sourceRow["PromotionKey"]);

            foreach (DataRow drDetail in drDetailList)
            {
                XmlDocumentWriter.WriteStartElement(
                    xmlWriter, node, "", XmlAction.NoAction, drDetail, new List<string>(), new List<string>(), new List<XmlCustomDataTypeColumnConverter>());

                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }

        /// <summary>
        /// Writes each mix-match row of the promotion as an element and nests that row's details
        /// inside it before closing it.
        /// </summary>
        private void WriteMixMatchXml(XmlWriter xmlWriter, DataSet ds, string node, DataRow sourceRow)
        {
            if (ds.Tables[DOCMIXMATCHTYPE] == null) return;

            DataRow[] drMixMatchList = ds.Tables[DOCMIXMATCHTYPE].Select("PromotionKey = " + sourceRow["PromotionKey"]);

            foreach (DataRow drMixMatch in drMixMatchList)
            {
                XmlDocumentWriter.WriteStartElement(
                    xmlWriter, node, "", XmlAction.NoAction, drMixMatch, new List<string>(), new List<string>(), new List<XmlCustomDataTypeColumnConverter>());

                WriteMixMatchDetailXml(xmlWriter, ds.Tables[DOCMIXMATCHDTLTYPE], DOCMIXMATCHDTLTYPE, drMixMatch);
                
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }

        /// <summary>
        /// Works like the mix-match writer, but for PWP rows, and passes MatchOnce as a boolean
        /// column.
        /// </summary>
        private void WritePWPXml(XmlWriter xmlWriter, DataSet ds, string node, DataRow sourceRow)
        {
            if (ds.Tables[DOCPWPTYPE] == null) return;

            DataRow[] drPWPList = ds.Tables[DOCPWPTYPE].Select("PromotionKey = " + sourceRow["PromotionKey"]);

            foreach (DataRow drPWP in drPWPList)
            {
                XmlDocumentWriter.WriteStartElement(
                    xmlWriter, node, "", XmlAction.NoAction, drPWP, new List<string>(), myPwpBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                WritePWPDetailXml(xmlWriter, ds.Tables[DOCPWPDTLTYPE], DOCPWPDTLTYPE, drPWP);
                
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }

    
        /// <summary>
        /// Writes the details of one mix-match row, matched by MMKey.
        /// </summary>
        private void WriteMixMatchDetailXml(XmlWriter xmlWriter, DataTable detailTable, string node, DataRow sourceRow)
        {
            if (detailTable == null) return;

            DataRow[] drDetailList = detailTable.Select("MMKey = " + sourceRow["MMKey"]);

            foreach (DataRow drMixMatchDetail in drDetailList)
            {
                XmlDocumentWriter.WriteStartElement(
                    xmlWriter, node, "", XmlAction.NoAction, drMixMatchDetail, new List<string>(), new List<string>(), new List<XmlCustomDataTypeColumnConverter>());

                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }

        /// <summary>
        /// Writes the details of one PWP row, matched by PWPKey, with IsFOC passed as a boolean
        /// column.
        /// </summary>
        private void WritePWPDetailXml(XmlWriter xmlWriter, DataTable detailTable, string node, DataRow sourceRow)
        {
            if (detailTable == null) return;

            DataRow[] drDetailList = detailTable.Select("PWPKey = " + sourceRow["PWPKey"]);

            foreach (DataRow drPWPDetail in drDetailList)
            {
                XmlDocumentWriter.WriteStartElement(
                    xmlWriter, node, "", XmlAction.NoAction, drPWPDetail, new List<string>(), myPwpDtlBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }

        #endregion
        #endregion

        #region Private member function

        /// <summary>
        /// TOP 0 fetches each table's columns with no rows. The tables are renamed by position, so
        /// the order of the adds must match the order of the renames. The new names match the XML
        /// elements, so ParseXML can pair tables by name.
        /// </summary>
        private void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT TOP 0 * FROM Promotion", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT TOP 0 * FROM PromotionDTL", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT TOP 0 * FROM PromotionItemGroupDTL", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT TOP 0 * FROM PromotionItemTypeDTL", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT TOP 0 * FROM PromotionMixMatch", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT TOP 0 * FROM PromotionMixMatchDTL", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT TOP 0 * FROM PromotionPWP", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT TOP 0 * FROM PromotionPWPDtl", false));

            myParseDs.Tables[0].TableName = DOCUMENTTYPE;
            myParseDs.Tables[1].TableName = DOCDETAILTYPE;
            myParseDs.Tables[2].TableName = DOCITEMGROUPDTLTYPE;
            myParseDs.Tables[3].TableName = DOCITEMTYPEDTLTYPE;
            myParseDs.Tables[4].TableName = DOCMIXMATCHTYPE;
            myParseDs.Tables[5].TableName = DOCMIXMATCHDTLTYPE;
            myParseDs.Tables[6].TableName = DOCPWPTYPE;
            myParseDs.Tables[7].TableName = DOCPWPDTLTYPE;
        }

        /// <summary>
        /// Loads all eight tables for the given PromotionKey values, passed as one string to the
        /// List2 table function. The tables are then named by index, which relies on every query
        /// returning a table so the indexes line up.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet loadDS = new DataSet();
            string keysString = StringHelper.ToList2String(keys);

            string masterSQL = "SELECT * FROM Promotion WHERE PromotionKey IN (SELECT * FROM List2(?))";
            string detailSQL = "SELECT * FROM PromotionDTL WHERE PromotionKey IN (SELECT * FROM List2(?))";
            string detailItemGroupSQL = "SELECT * FROM PromotionItemGroupDTL WHERE PromotionKey IN (SELECT * FROM List2(?))";
            string detailItemTypeSQL = "SELECT * FROM PromotionItemTypeDTL WHERE PromotionKey IN (SELECT * FROM List2(?))";
            string mixmatchSQL = "SELECT * FROM PromotionMixMatch WHERE PromotionKey IN (SELECT * FROM List2(?))";
            // Mix-match details are selected through a join to their parent row, so the key filter
            // applies to the parent's PromotionKey. PWP details below are selected the same way.
            string mixmatchDtlSQL = "SELECT A.* FROM PromotionMixMatchDTL A LEFT OUTER JOIN PromotionMixMatch B ON A.MMKey=B.MMKey WHERE B.PromotionKey IN (SELECT * FROM List2(?))";
            string pwpSQL = "SELECT * FROM PromotionPWP WHERE PromotionKey IN (SELECT * FROM List2(?))";
            string pwpDtlSQL = "SELECt A.* FROM PromotionPWPDtl A LEFT OUTER JOIN PromotionPWP B ON A.PWPKey=B.PWPKey WHERE B.PromotionKey IN (SELECT * FROM List2(?))";

            DataTable masterDT = myDBSetting.GetDataTable(masterSQL, false, new object[] { keysString });
            DataTable detailDT = myDBSetting.GetDataTable(detailSQL, false, new object[] { keysString });
            DataTable detailItemGroupDT = myDBSetting.GetDataTable(detailItemGroupSQL, false, new object[] { keysString });
            DataTable detailItemTypeDT = myDBSetting.GetDataTable(detailItemTypeSQL, false, new object[] { keysString });
            DataTable mixmatchDT = myDBSetting.GetDataTable(mixmatchSQL, false, new object[] { keysString });
            DataTable mixmatchDtlDT = myDBSetting.GetDataTable(mixmatchDtlSQL, false, new object[] { keysString });
            DataTable pwpDT = myDBSetting.GetDataTable(pwpSQL, false, new object[] { keysString });
            DataTable pwpDtlDT = myDBSetting.GetDataTable(pwpDtlSQL, false, new object[] { keysString });

            if (masterDT != null) loadDS.Tables.Add(masterDT);
            loadDS.Tables[0].TableName = DOCUMENTTYPE;
            
            if (detailDT != null) loadDS.Tables.Add(detailDT);
            loadDS.Tables[1].TableName = DOCDETAILTYPE;

            if (detailItemGroupDT != null) loadDS.Tables.Add(detailItemGroupDT);
            loadDS.Tables[2].TableName = DOCITEMGROUPDTLTYPE;

            if (detailItemTypeDT != null) loadDS.Tables.Add(detailItemTypeDT);
            loadDS.Tables[3].TableName = DOCITEMTYPEDTLTYPE;

            if (mixmatchDT != null) loadDS.Tables.Add(mixmatchDT);
            loadDS.Tables[4].TableName = DOCMIXMATCHTYPE;

            if (mixmatchDtlDT != null) loadDS.Tables.Add(mixmatchDtlDT);
            loadDS.Tables[5].TableName = DOCMIXMATCHDTLTYPE;

            if (pwpDT != null) loadDS.Tables.Add(pwpDT);
            loadDS.Tables[6].TableName = DOCPWPTYPE;

            if (pwpDtlDT != null) loadDS.Tables.Add(pwpDtlDT);
            loadDS.Tables[7].TableName = DOCPWPDTLTYPE;

            return loadDS;
        }

        #endregion
    }
}
