using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Authentication
{
    /// <summary>
    /// The tree of commands that access rights are granted on: one row a command, CmdID keyed,
    /// under ParentCmdID, with its Description, whether it is a group of commands (IsCmdGroup) and
    /// the user groups that get it by default (UserGroupList, comma separated). It is built from
    /// the records the maps register (Add) and the rows of A2006.acd in the program folder, the
    /// file UserAuthentication reads descriptions from; each plug-in adds the rows of its own
    /// access-right file.
    /// </summary>
    public class AccessRightMap
    {
        private static readonly object myLock = new object();
        private static readonly List<AccessRightRecord> myRecords = new List<AccessRightRecord>();
        private static readonly Dictionary<string, DataTable> myPlugInTables = new Dictionary<string, DataTable>(StringComparer.OrdinalIgnoreCase);
        private static DataTable mySystemTable;
        private static DataTable myMapTable;

        /// <summary>
        /// Builds the system map once; later calls do nothing. DefaultAccessRightMap calls it from
        /// its static constructor.
        /// </summary>
        public static void StaticInitialize()
        {
            lock (myLock)
            {
                if (mySystemTable == null)
                    BuildSystemTable();
            }
        }

        /// <summary>
        /// Registers a command; the map is rebuilt on the next read.
        /// </summary>
        protected static void Add(AccessRightRecord record)
        {
            if (record == null)
                return;
            lock (myLock)
            {
                myRecords.Add(record);
                mySystemTable = null;
                myMapTable = null;
            }
        }

        private static DataTable CreateMapTable()
        {
            DataTable table = new DataTable("AccessRightMap");
            table.Columns.Add("CmdID", typeof(string));
            table.Columns.Add("ParentCmdID", typeof(string));
            table.Columns.Add("Description", typeof(string));
            table.Columns.Add("IsCmdGroup", typeof(bool));
            table.Columns.Add("UserGroupList", typeof(string));
            table.Columns.Add("IsSystem", typeof(bool));
            table.Columns.Add("SupportExpress", typeof(bool));
            table.PrimaryKey = new DataColumn[] { table.Columns["CmdID"] };
            return table;
        }

        private static void BuildSystemTable()
        {
            DataTable table = CreateMapTable();
            foreach (AccessRightRecord record in myRecords)
            {
                DataRow row = table.Rows.Find(record.myCmdID);
                if (row == null)
                {
                    row = table.NewRow();
                    row["CmdID"] = record.myCmdID;
                    table.Rows.Add(row);
                }
                row["ParentCmdID"] = record.myParentCmdID;
                row["Description"] = record.myDescription != null ? record.myDescription :
                    (record.myLocalizableEnum != null ? Localizer.GetString(record.myLocalizableEnum) : record.myCmdID);
                row["UserGroupList"] = record.myDefaultUserGroups ?? "";
                row["IsSystem"] = record.myIsSystem;
                row["SupportExpress"] = record.mySupportExpress;
            }

            string path = CYDETOR.Application.PathHelper.GetStartupFile("A2006.acd");
            if (File.Exists(path))
                MergeFile(table, path);

            MarkGroups(table);
            mySystemTable = table;
            myMapTable = null;
        }

        /// <summary>
        /// Adds the rows of an access-right file (a DataSet written as XML, first table) by column
        /// name; a command already in the map is left as it is.
        /// </summary>
        private static void MergeFile(DataTable table, string path)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(path);
            if (ds.Tables.Count == 0)
                return;
            MergeTable(table, ds.Tables[0]);
        }

        private static void MergeTable(DataTable table, DataTable source)
        {
            if (!source.Columns.Contains("CmdID"))
                return;
            foreach (DataRow sourceRow in source.Rows)
            {
                string cmdID = sourceRow["CmdID"].ToString();
                if (cmdID.Length == 0 || table.Rows.Find(cmdID) != null)
                    continue;
                DataRow row = table.NewRow();
                foreach (DataColumn column in table.Columns)
                {
                    if (source.Columns.Contains(column.ColumnName) && sourceRow[column.ColumnName] != DBNull.Value)
                    {
                        object value = sourceRow[column.ColumnName];
                        if (column.DataType == typeof(bool))
                            value = CYDETOR.Data.Convert.ToBoolean(value);
                        row[column] = value;
                    }
                }
                table.Rows.Add(row);
            }
        }

        /// <summary>
        /// A command that is some other command's parent is a group; a group grants nothing by
        /// itself.
        /// </summary>
        private static void MarkGroups(DataTable table)
        {
            HashSet<string> parents = new HashSet<string>();
            foreach (DataRow row in table.Rows)
                parents.Add(row["ParentCmdID"].ToString());
            foreach (DataRow row in table.Rows)
            {
                if (row["IsCmdGroup"] == DBNull.Value || !(bool)row["IsCmdGroup"])
                    row["IsCmdGroup"] = parents.Contains(row["CmdID"].ToString());
                if (row["ParentCmdID"] == DBNull.Value)
                    row["ParentCmdID"] = "";
                if (row["UserGroupList"] == DBNull.Value)
                    row["UserGroupList"] = "";
            }
        }

        /// <summary>
        /// A copy of the map of the program's own commands, without plug-ins.
        /// </summary>
        public static DataTable GetSystemAccessRightMap()
        {
            lock (myLock)
            {
                if (mySystemTable == null)
                    BuildSystemTable();
                return mySystemTable.Copy();
            }
        }

        /// <summary>
        /// A copy of the whole map, plug-ins included, with an empty UsersGroups column the access
        /// right form fills with the users and groups that hold each command.
        /// </summary>
        public static DataTable GetAccessRightMapTable()
        {
            lock (myLock)
            {
                if (mySystemTable == null)
                    BuildSystemTable();
                if (myMapTable == null)
                {
                    DataTable table = mySystemTable.Copy();
                    foreach (DataTable plugInTable in myPlugInTables.Values)
                        MergeTable(table, plugInTable);
                    MarkGroups(table);
                    myMapTable = table;
                }
                DataTable result = myMapTable.Copy();
                result.Columns.Add("UsersGroups", typeof(string));
                return result;
            }
        }

        /// <summary>
        /// The description of a command, or the command ID itself when the map lacks it.
        /// </summary>
        public static string GetDescription(string cmdID)
        {
            lock (myLock)
            {
                if (mySystemTable == null)
                    BuildSystemTable();
                DataRow row = mySystemTable.Rows.Find(cmdID);
                if (row == null)
                {
                    foreach (DataTable plugInTable in myPlugInTables.Values)
                    {
                        if (!plugInTable.Columns.Contains("CmdID") || !plugInTable.Columns.Contains("Description"))
                            continue;
                        foreach (DataRow plugInRow in plugInTable.Rows)
                            if (plugInRow["CmdID"].ToString() == cmdID)
                                return plugInRow["Description"].ToString();
                    }
                    return cmdID;
                }
                return row["Description"].ToString();
            }
        }

        /// <summary>
        /// Adds a plug-in's commands; a file that cannot be read adds none.
        /// </summary>
        public static void ImportPlugInAccessRightFile(string fileName)
        {
            DataSet ds = new DataSet();
            try
            {
                ds.ReadXml(fileName);
            }
            catch (Exception ex)
            {
                CYDETOR.Application.StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                return;
            }
            if (ds.Tables.Count == 0)
                return;
            lock (myLock)
            {
                myPlugInTables[fileName] = ds.Tables[0];
                myMapTable = null;
            }
        }

        public static void RemovePlugInAccessRightFile(string fileName)
        {
            lock (myLock)
            {
                if (myPlugInTables.Remove(fileName))
                    myMapTable = null;
            }
        }

        /// <summary>
        /// Reads A2006.acd again and rebuilds the map.
        /// </summary>
        public static void RefreshAccessRightMap()
        {
            lock (myLock)
            {
                BuildSystemTable();
            }
        }
    }
}
