/*
 * Keeps the AccessRight table in step with the built-in access right map. CheckVersion compares a
 * version stored in the database registry with one fixed in code and, when they differ, reinstalls
 * the default grants and records the new version. Create picks the database-specific subclass and
 * gives it the DBSetting that its load and save overrides use. InstallDefaultAccessRight works on
 * in-memory copies of the tables: it tags each grant the map gives to an existing user group, adds
 * missing ones, deletes the untagged grants of those groups and saves everything in one call.
 */
namespace CYDETOR.TelroNex.Tools
{
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.RegistryID.Misc;
    using CYDETOR.Data;
    using System;
    using System.Data;
    using System.Data.SqlClient;

    internal class AccessRightChecker
    {
        /// <summary>
        /// Set only by Create; the subclass loaders and saver build their connections from it.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// Filled by CheckVersion and read by InstallDefaultAccessRight, so the install depends on
        /// CheckVersion having run first.
        /// </summary>
        protected DataTable myDefaultAccessRightMapTable;

        internal AccessRightChecker()
        {
        }

        /// <summary>
        /// Only DBServerType.SQL yields a checker; any other server type goes to
        /// ThrowServerTypeNotSupportedException.
        /// </summary>
        public static AccessRightChecker Create(DBSetting dbSetting)
        {
            AccessRightChecker checker = null;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                checker = new AccessRightCheckerSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            checker.myDBSetting = dbSetting;
            return checker;
        }

        public void CheckVersion()
        {
            this.myDefaultAccessRightMapTable = AccessRightMap.GetSystemAccessRightMap();
            DBRegistry registry = DBRegistry.Create(this.myDBSetting);
            BaseRegistryID forUpdateAccess = new AccessRightCmdFileVersionID();
            string storedVersion = registry.GetString(forUpdateAccess);
            string defaultsVersion = "1.0.9.0";
            // A reinstall runs whenever the stored string differs, including when nothing is
            // stored yet; the new version is written only after InstallDefaultAccessRight returns.
            if ((defaultsVersion != "") && (storedVersion != defaultsVersion))
            {
                this.InstallDefaultAccessRight();
                forUpdateAccess.NewValue = defaultsVersion;
                registry.SetValue(forUpdateAccess);
            }
        }

        protected virtual void InstallDefaultAccessRight()
        {
            DataTable userGroupTable = this.LoadUserGroupTable();
            DataTable accessRightTable = this.LoadAccessRightTable();
            // Working column that marks the grants the map confirms during this pass.
            accessRightTable.Columns.Add("Tag", Type.GetType("System.Boolean"));
            foreach (DataRow row in this.myDefaultAccessRightMapTable.Rows)
            {
                // Command-group entries are skipped; for example, a UserGroupList of "A,B" yields
                // grants for A and for B, each only if a group of that name exists.
                if (!CYDETOR.Data.Convert.ToBoolean(row["IsCmdGroup"]))
                {
                    string[] userGroups = row["UserGroupList"].ToString().Split(new char[] { ',' });
                    for (int i = 0; i < userGroups.Length; i++)
                    {
                        string strUserGroup = userGroups[i];
                        if (userGroupTable.Rows.Find(strUserGroup) != null)
                        {
                            // Looks up the composite primary key, given as CmdID then group name;
                            // an existing grant is kept and only tagged.
                            DataRow grantRow = accessRightTable.Rows.Find(new object[] { row["CmdID"].ToString(), strUserGroup });
                            if (grantRow == null)
                            {
                                grantRow = accessRightTable.NewRow();
                                grantRow["CmdID"] = row["CmdID"];
                                grantRow["UserID"] = strUserGroup;
                                accessRightTable.Rows.Add(grantRow);
                            }
                            grantRow["Tag"] = true;
                            grantRow.EndEdit();
                        }
                    }
                }
            }
            // Only grants whose UserID is a known user group and that were not tagged are removed;
            // grants for other IDs stay. Loaded rows are only marked Deleted, so the loop can go
            // on, and rows added above carry a tag and are never deleted.
            foreach (DataRow accessRightRow in accessRightTable.Rows)
            {
                if ((userGroupTable.Rows.Find(accessRightRow["UserID"].ToString()) != null) && !CYDETOR.Data.Convert.ToBoolean(accessRightRow["Tag"]))
                {
                    accessRightRow.Delete();
                }
            }
            // Dropped before saving so the table again has only the AccessRight columns.
            accessRightTable.Columns.Remove("Tag");
            this.SaveAccessRightTable(accessRightTable);
        }

        protected virtual DataTable LoadAccessRightTable()
        {
            return null;
        }

        protected virtual DataTable LoadUserGroupTable()
        {
            return null;
        }

        protected virtual void SaveAccessRightTable(DataTable t)
        {
        }
    }
}
