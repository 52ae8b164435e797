/*
 * Moves point-of-sale menus between the database and XML, together with their sub-menus and
 * sub-menu items. On export, LoadData reads the three tables for the given menu keys. WriteXML
 * then writes each menu element with its sub-menu and item elements nested inside, through
 * WriteDetailXml and WriteDetailItemXml. On import, ParseXML adds the incoming rows to myParseDs,
 * and SaveData matches each menu by Description. SaveData then updates or creates rows in all
 * three tables and saves them in one transaction per menu. Every public method sets myDBSetting
 * first, because the private helpers query through it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Data;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.ImportExport.ImportData;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Pos
{
    public class XmlDocConverter_PosFastSelectionMenu : TelmeMexXmlDocumentConverter
    {
        /// <summary>
        /// Exclude list passed to XmlDocumentWriter.WriteStartElement for menu rows; the
        /// constructor fills it with the Description column.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        /// <summary>
        /// Menu columns that hold booleans; SaveData runs their incoming values through ToBoolean
        /// and then BooleanToText before storing them.
        /// </summary>
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// ParseXML fills this from the columns of each parsed PosMenu table; it is exposed through
        /// MasterXMLProvidedColumnList.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        /// <summary>
        /// Parsed rows build up here across ParseXML calls; its three tables are created on the
        /// first call.
        /// </summary>
        private DataSet myParseDs;
        /// <summary>
        /// Set at the start of each public method; LoadData and CreateParseTables read it, so they
        /// only work after such a call.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Fixed at 6 by the constructor and exposed unchanged through LayerOfMaster.
        /// </summary>
        private int myLayerOfMaster;

        public const string DOCUMENTTYPE = "PosMenu";
        public const string DETAILTYPE = "PosSubMenu";
        public const string DETAILTYPE2 = "PosSubMenuItem";
        public const string FIRSTATTRIBUTE = "Description";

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

        public XmlDocConverter_PosFastSelectionMenu()
        {
            myMasterExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE });
            myMasterBooleanColumn.AddRange(new string[] { "IsDefault" });
            myParseDs = new DataSet();
            myLayerOfMaster = 6;
        }

        /// <summary>
        /// Collects the distinct ItemCode and PackageKey values of the loaded sub-menu items and
        /// adds them to masterXmlDocInput as Item and Package inputs. Duplicates are dropped with
        /// List.Contains, so items with ItemCode A, A, B give the list [A, B].
        /// </summary>
        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput,
            params string[] keys)
        {
            myDBSetting = dbSetting;

            DataSet ds = LoadData(keys);

            // LoadData leaves out a table only when its query returned null; in that case nothing
            // is added.
            if (!ds.Tables.Contains(DOCUMENTTYPE))
            {
                return;
            }

            List<String> itemList = new List<string>();
            List<String> posPkgLi = new List<string>();

            foreach (DataRow dr in ds.Tables[DETAILTYPE2].Rows)
            {
                if (!itemList.Contains(dr["ItemCode"].ToString()))
                {
                    itemList.Add(dr["ItemCode"].ToString());
                }
                if (!posPkgLi.Contains(dr["PackageKey"].ToString()))
                {
                    posPkgLi.Add(dr["PackageKey"].ToString());
                }
            }

            XmlDocumentWriter.AddToMasterXmlDocumentInput(
                itemList, ref masterXmlDocInput,
                "Item");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(
                posPkgLi, ref masterXmlDocInput,
                "Package");
        }

        /// <summary>
        /// Writes one PosMenu element per loaded menu, with the given action, and nests its
        /// sub-menus and items inside it.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput,
           XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;

            DataSet ds = LoadData(keys);

            if (!ds.Tables.Contains(DOCUMENTTYPE))
            {
                return;
            }

            foreach (DataRow dr in ds.Tables[DOCUMENTTYPE].Rows)
            {
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, dr,
                    myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                // The detail elements must be written between the start and end calls so that they
                // nest under the menu element.
                WriteDetailXml(xmlWriter, ds, DETAILTYPE, dr);

                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }

        /// <summary>
        /// Reads one XML fragment into a temporary DataSet and merges the tables whose names match
        /// the parse tables into myParseDs. Tables with any other name are ignored.
        /// </summary>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;

            // The schema is built only on the first call; later calls reuse it, so rows from
            // several fragments build up in the same tables.
            if (myParseDs.Tables.Count == 0)
            {
                CreateParseTables();
            }

            DataSet ds = new DataSet();
            // ReadXml names the inferred tables after the element names, which is why the parse
            // tables are renamed to PosMenu, PosSubMenu and PosSubMenuItem.
            ds.ReadXml(reader);

            foreach (DataTable dt in ds.Tables)
            {
                if (myParseDs.Tables.Contains(dt.TableName))
                {
                    if (dt.TableName == DOCUMENTTYPE)
                    {
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);
                    }

                    XmlDocumentParser.ParseXMLTable(myParseDs.Tables[dt.TableName], dt, new List<string>());
                }
            }
        }

        /// <summary>
        /// For each incoming menu, checks the requested import action against whether a menu with
        /// the same Description exists. It then either merges into the stored rows or inserts new
        /// ones, and saves the three tables in one transaction. A failure on one menu is logged,
        /// and the loop goes on to the next.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress,
            WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            myDBSetting = dbSetting;

            // Empty clones with the incoming schema; each branch below replaces them before they
            // are saved.
            DataTable masterdt = ds.Tables[DOCUMENTTYPE].Clone();
            DataTable detaildt = ds.Tables[DETAILTYPE].Clone();
            DataTable detaildt2 = ds.Tables[DETAILTYPE2].Clone();

            string importActionStatus = "";

            bool isSaveProgress = (saveProgress != null);

            foreach (DataRow drMaster in ds.Tables[DOCUMENTTYPE].Rows)
            {
                // Counts the master row as 1, and each sub-menu and each item adds 1 more. A menu
                // with 2 sub-menus of 3 items each reports 1 + 2 + 6 = 9 to saveProgress.
                int counter = 1;

                // Description is the match key between the incoming data and the stored menus.
                object recordCountObject = dbSetting.ExecuteScalar("SELECT COUNT(*) FROM PosMenu WHERE Description=?",
                    new object[] { drMaster[FIRSTATTRIBUTE].ToString() });

                // An empty result means the action may go ahead. A result equal to Reference skips
                // the menu without a log entry. Any other result is used as a format string,
                // filled with the column name, its value and the document type.
                importActionStatus = XmlDocumentSaveData.ValidateImportAction(recordCountObject, drMaster["ImportAction"].ToString());

                if (importActionStatus != "")
                {
                    if (string.Compare(importActionStatus, XmlAction.Reference.ToString(), true) != 0)
                    {
                        WriteErrorLog(string.Format(importActionStatus, FIRSTATTRIBUTE, drMaster[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));
                    }
                }
                else
                {
                    if (CYDETOR.Data.Convert.ToInt32(recordCountObject) > 0)
                    {
                        // Reloads the stored menu and all of its sub-menus and items so that they
                        // can be changed in place.
                        masterdt = dbSetting.GetDataTable("SELECT * FROM PosMenu WHERE Description=?", true,
                            new object[] { drMaster[FIRSTATTRIBUTE].ToString() });

                        detaildt = dbSetting.GetDataTable("SELECT * FROM PosSubMenu WHERE MenuKey = ?", true,
                            new object[] { masterdt.Rows[0]["MenuKey"].ToString() });
                        detaildt2 = dbSetting.GetDataTable("SELECT * FROM PosSubMenuItem WHERE SubMenuKey IN (SELECT SubMenuKey " +
                            "FROM PosSubMenu WHERE MenuKey = ?)", true,
                            new object[] { masterdt.Rows[0]["MenuKey"].ToString() });

                        // Only the first menu with that Description is updated.
                        DataRow drNew = masterdt.Rows[0];

                        // Copies only the columns that the stored table also has. A value is
                        // assigned only when it differs, so unchanged rows stay Unchanged.
                        foreach (DataColumn col in drMaster.Table.Columns)
                        {
                            if (masterdt.Columns.Contains(col.ColumnName))
                            {
                                if (myMasterBooleanColumn.Contains(col.ColumnName))
                                {
                                    if (!drNew[col.ColumnName].Equals(CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.ToBoolean(drMaster[col.ColumnName]))))
                                    {
                                        drNew[col.ColumnName] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.ToBoolean(drMaster[col.ColumnName]));
                                    }
                                }
                                else
                                {
                                    if (!drNew[col.ColumnName].Equals(drMaster[col.ColumnName]))
                                    {
                                        drNew[col.ColumnName] = drMaster[col.ColumnName];
                                    }
                                }
                            }
                        }

                        // Incoming sub-menus are matched by the MenuKey carried in the incoming
                        // data.
                        foreach (DataRow dr in ds.Tables[DETAILTYPE].Select("MenuKey = " + drMaster["MenuKey"]))
                        {
                            counter++;

                            // Rows.Find looks up the primary key of detaildt, so the loaded table
                            // must have one. A null result means the sub-menu is new.
                            DataRow dr2 = detaildt.Rows.Find(CYDETOR.Data.Convert.ToInt64(dr["SubMenuKey"]));

                            if (dr2 == null)
                            {
                                dr2 = detaildt.NewRow();
                            }

                            foreach (DataColumn col in dr.Table.Columns)
                            {
                                if (!dr2[col.ColumnName].Equals(dr[col.ColumnName]))
                                {
                                    dr2[col.ColumnName] = dr[col.ColumnName];
                                }
                            }

                            // New rows are appended, and changed rows get LastUpdate raised by one
                            // (4 becomes 5). Unchanged rows are left as they are.
                            if (dr2.RowState == DataRowState.Detached)
                            {
                                detaildt.Rows.Add(dr2);
                            }
                            else if (dr2.RowState == DataRowState.Modified)
                            {
                                dr2["LastUpdate"] = CYDETOR.Data.Convert.ToInt32(dr2["LastUpdate"]) + 1;
                            }

                            // Items of this sub-menu get the same find, copy, add or bump
                            // treatment, keyed by SubMenuItemKey.
                            foreach (DataRow dr3 in ds.Tables[DETAILTYPE2].Select("SubMenuKey = " + dr["SubMenuKey"]))
                            {
                                counter++;

                                DataRow dr4 = detaildt2.Rows.Find(CYDETOR.Data.Convert.ToInt64(dr3["SubMenuItemKey"]));

                                if (dr4 == null)
                                {
                                    dr4 = detaildt2.NewRow();
                                }

                                foreach (DataColumn col in dr3.Table.Columns)
                                {
                                    if (!dr4[col.ColumnName].Equals(dr3[col.ColumnName]))
                                    {
                                        dr4[col.ColumnName] = dr3[col.ColumnName];
                                    }
                                }

                                if (dr4.RowState == DataRowState.Detached)
                                {
                                    detaildt2.Rows.Add(dr4);
                                }
                                else if (dr4.RowState == DataRowState.Modified)
                                {
                                    dr4["LastUpdate"] = CYDETOR.Data.Convert.ToInt32(dr4["LastUpdate"]) + 1;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Fresh clones keep rows from the previous menu out of this menu's save.
                        masterdt = ds.Tables[DOCUMENTTYPE].Clone();
                        detaildt = ds.Tables[DETAILTYPE].Clone();
                        detaildt2 = ds.Tables[DETAILTYPE2].Clone();

                        // In the new-menu path, every incoming sub-menu and item becomes a new row
                        // that keeps its incoming keys.
                        DataRow drNew = masterdt.NewRow();

                        foreach (DataColumn col in drMaster.Table.Columns)
                        {
                            if (masterdt.Columns.Contains(col.ColumnName))
                            {
                                if (myMasterBooleanColumn.Contains(col.ColumnName))
                                {
                                    drNew[col.ColumnName] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.ToBoolean(drMaster[col.ColumnName]));
                                }
                                else
                                {
                                    drNew[col.ColumnName] = drMaster[col.ColumnName];
                                }
                            }
                        }

                        foreach (DataRow dr in ds.Tables[DETAILTYPE].Select("MenuKey = " + drMaster["MenuKey"]))
                        {
                            counter++;

                            DataRow detail = detaildt.NewRow();

                            foreach (DataColumn col in dr.Table.Columns)
                            {
                                detail[col.ColumnName] = dr[col.ColumnName];
                            }

                            foreach (DataRow dr2 in ds.Tables[DETAILTYPE2].Select("SubMenuKey = " + dr["SubMenuKey"]))
                            {
                                counter++;

                                DataRow detail2 = detaildt2.NewRow();

                                foreach (DataColumn col2 in dr2.Table.Columns)
                                {
                                    detail2[col2.ColumnName] = dr2[col2.ColumnName];
                                }

                                // Items are added to their own table, so adding them before the
                                // parent sub-menu row does not change what is saved.
                                detaildt2.Rows.Add(detail2);
                            }

                            detaildt.Rows.Add(detail);
                        }

                        masterdt.Rows.Add(drNew);
                    }

                    // The menu table is saved first, then sub-menus, then items; Commit runs only
                    // after all three saves succeed.
                    using (DBSetting dbSettingTransact = dbSetting.StartTransaction())
                    {
                        try
                        {
                            dbSettingTransact.SimpleSaveDataTable(masterdt, "SELECT * FROM PosMenu");
                            dbSettingTransact.SimpleSaveDataTable(detaildt, "SELECT * FROM PosSubMenu");
                            dbSettingTransact.SimpleSaveDataTable(detaildt2, "SELECT * FROM PosSubMenuItem");
                            dbSettingTransact.Commit();

                            // Progress is reported only after a successful commit.
                            if (isSaveProgress)
                            {
                                saveProgress(Localization.Localizer.GetString(ImportExportStringId.Code_Import, 
                                    new string[] { DOCUMENTTYPE, drMaster[FIRSTATTRIBUTE].ToString() }), counter);
                            }
                        }
                        catch (CYDETOR.Application.AppException e)
                        {
                            // Only AppException is caught here; the stack trace is added to the
                            // log message only when importCriteria asks for it.
                            string stackTrace = "";

                            if (importCriteria.ShowStackTrack)
                            {
                                stackTrace = Localization.Localizer.GetString(ImportExportStringId.Code_StackTrack, 
                                    new string[] { e.StackTrace });
                            }

                            WriteErrorLog(
                                CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave,
                                new string[] { DOCUMENTTYPE, drMaster[FIRSTATTRIBUTE].ToString(), e.Message, stackTrace }));
                        }
                    }
                }
            }
        }

        #region Privates

        /// <summary>
        /// TOP 0 returns the column schema with no rows. The tables are renamed to the XML element
        /// names so that ParseXML can match them by name.
        /// </summary>
        private void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT TOP 0 * FROM PosMenu", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT TOP 0 * FROM PosSubMenu", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT TOP 0 * FROM PosSubMenuItem", false));
            myParseDs.Tables[0].TableName = DOCUMENTTYPE;
            myParseDs.Tables[1].TableName = DETAILTYPE;
            myParseDs.Tables[2].TableName = DETAILTYPE2;
        }

        /// <summary>
        /// Joins the keys into one string with ToList2String and passes it as the single parameter
        /// of each List2 query. Sub-menu items are reached through their sub-menu's MenuKey.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();

            string keyString = StringHelper.ToList2String(keys);

            string strSql = "SELECT * FROM PosMenu " +
                "WHERE MenuKey IN (SELECT * FROM List2(?))";

            string strSql2 = "SELECT * FROM PosSubMenu " +
                "WHERE MenuKey IN (SELECT * FROM List2(?))";

            // The WHERE on B.MenuKey drops items whose SubMenuKey has no matching sub-menu, so
            // only items under the selected menus are returned.
            string strSql3 = "SELECT A.* FROM PosSubMenuItem A " +
                "LEFT OUTER JOIN PosSubMenu B ON A.SubMenuKey = B.SubMenuKey " +
                "WHERE B.MenuKey IN (SELECT * FROM List2(?))";

            DataTable masterdt = myDBSetting.GetDataTable(strSql, false,
                new object[] { keyString });
            DataTable detaildt = myDBSetting.GetDataTable(strSql2, false,
                new object[] { keyString });
            DataTable detaildt2 = myDBSetting.GetDataTable(strSql3, false,
                new object[] { keyString });

            if (masterdt != null)
            {
                ds.Tables.Add(masterdt);
                masterdt.TableName = DOCUMENTTYPE;
            }

            if (detaildt != null)
            {
                ds.Tables.Add(detaildt);
                detaildt.TableName = DETAILTYPE;
            }

            if (detaildt2 != null)
            {
                ds.Tables.Add(detaildt2);
                detaildt2.TableName = DETAILTYPE2;
            }

            return ds;
        }

        /// <summary>
        /// Writes each sub-menu of sourceRow as a node element with NoAction, no first attribute
        /// and no excluded or boolean columns, and nests its items inside it.
        /// </summary>
        private void WriteDetailXml(XmlWriter xmlWriter, DataSet ds, string node, DataRow sourceRow)
        {
            DataTable detailTable = ds.Tables[DETAILTYPE];

            // DataSet.Tables returns null for a missing name, so this covers LoadData having
            // skipped a null table.
            if (detailTable == null)
            {
                return;
            }

            foreach (DataRow dr in detailTable.Select("MenuKey = " + sourceRow["MenuKey"]))
            {
                XmlDocumentWriter.WriteStartElement(xmlWriter, node, "", XmlAction.NoAction, dr,
                        new List<string>(), new List<string>(), new List<XmlCustomDataTypeColumnConverter>());

                WriteDetailItemXml(xmlWriter, ds.Tables[DETAILTYPE2], DETAILTYPE2, dr);

                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }

        /// <summary>
        /// Writes each item whose SubMenuKey matches sourceRow as an empty node element with
        /// NoAction.
        /// </summary>
        private void WriteDetailItemXml(XmlWriter xmlWriter, DataTable detailTable, string node, DataRow sourceRow)
        {
            if (detailTable == null)
            {
                return;
            }

            foreach (DataRow dr in detailTable.Select("SubMenuKey = " + sourceRow["SubMenuKey"]))
            {
                XmlDocumentWriter.WriteStartElement(xmlWriter, node, "", XmlAction.NoAction, dr,
                        new List<string>(), new List<string>(), new List<XmlCustomDataTypeColumnConverter>());

                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }

        #endregion
    }
}
