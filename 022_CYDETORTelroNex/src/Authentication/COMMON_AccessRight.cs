/*
 * Decides whether a user may run a command by querying the AccessRight table, both directly and
 * through the user's group memberships in UsersGroup. AccessRightSQL implements the checks of
 * AccessRight against myDBSetting. IsAccessible either hands off to IsAccessibleByUserID or, when
 * myUseCache is set, loads two command-ID tables for myUserID once under myLock and answers from
 * them. AccessRightRecord carries the definition of one command right, identified by an enum or a
 * plain string. AccessRightListener pairs a listener delegate with a component.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Windows.Forms;

#pragma warning disable 1591

using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controller;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.Authentication
{
    /// <summary>
    /// Holds a listener delegate together with the component it belongs to; both fields are set by
    /// the constructor.
    /// </summary>
    internal class AccessRightListener
    {
        internal AccessRightListenerDelegate myListener;
        internal Component myComponent;

        public AccessRightListener(AccessRightListenerDelegate listener, Component component)
        {
            this.myListener = listener;
            this.myComponent = component;
        }
    }

    public class AccessRightSQL : AccessRight
    {
        public override string[] GetAllUserID(string cmdID)
        {
            // Returns the distinct user or group IDs that hold a row for cmdID, sorted by UserID;
            // when none match it returns an empty array, never null.
            DataTable dt = this.myDBSetting.GetDataTable("SELECT DISTINCT UserID FROM AccessRight WHERE CmdID=? ORDER BY UserID", false, cmdID);
            if (dt.Rows.Count > 0)
            {
                string[] tempResult = new string[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    tempResult[i] = dt.Rows[i][0].ToString();
                }
                return tempResult;
            }
            else
            {
                return new string[0];
            }
        }

        public override bool IsAccessibleByUserID(string userID, string cmdID)
        {
            bool result = false;

            // A fixed literal user ID is granted every command, but only when ValidateAOTGClient
            // also succeeds; otherwise the normal table checks below still run.
            if (userID == "!@#AOTG__" && AccessRight.ValidateAOTGClient())
            {
                result = true;
            }

            if (!result)
            {
                try
                {
                    // A direct row for the user is checked first; only when there is none does the
                    // second query look for a row owned by any group the user belongs to in
                    // UsersGroup, so either source grants access.
                    if ((int)this.myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM AccessRight WHERE CmdID=? AND UserID=?", cmdID, userID) == 0)
                    {
                        result = ((int)this.myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM AccessRight A, UsersGroup B WHERE A.CmdID=? AND A.UserID=B.UserGroupID AND B.UserID=?", cmdID, userID) > 0);
                    }
                    else
                    {
                        result = true;
                    }
                }
                catch (AppException ex)
                {
                    // An AppException from either query is shown to the user and counts as no
                    // access; other exception types are not caught here.
                    AppMessage.ShowErrorMessage(ex.Message);
                    result = false;
                }
            }
            return result;
        }

        public override bool IsAccessible(string cmdID)
        {
            // Without caching, every call goes to the database through IsAccessibleByUserID.
            if (!this.myUseCache)
            {
                return this.IsAccessibleByUserID(this.myUserID, cmdID);
            }

            if (myUserID == "!@#AOTG__" && AccessRight.ValidateAOTGClient())
            {
                return true;
            }

            // The lock keeps concurrent callers from reading the cache tables while another thread
            // is filling them.
            lock (this.myLock)
            {
                // Both tables are reloaded if either is missing; they hold command IDs for
                // myUserID only, as they stood when loaded.
                if (this.myCacheUserTable == null || this.myCacheUserGroupTable == null)
                {
                    this.myCacheUserTable = this.myDBSetting.GetDataTable("SELECT DISTINCT CmdID FROM AccessRight WHERE UserID=?", false, this.myUserID);
                    // Rows.Find needs a primary key, so the single CmdID column becomes the key
                    // when the loaded table has none; DISTINCT keeps its values unique.
                    if (this.myCacheUserTable.PrimaryKey.Length == 0)
                    {
                        this.myCacheUserTable.PrimaryKey = new DataColumn[] { this.myCacheUserTable.Columns[0] };
                    }
                    this.myCacheUserGroupTable = this.myDBSetting.GetDataTable("SELECT DISTINCT A.CmdID FROM AccessRight A, UsersGroup B WHERE A.UserID=B.UserGroupID AND B.UserID=?", false, this.myUserID);
                    if (this.myCacheUserGroupTable.PrimaryKey.Length == 0)
                    {
                        this.myCacheUserGroupTable.PrimaryKey = new DataColumn[] { this.myCacheUserGroupTable.Columns[0] };
                    }
                }

                if (this.myCacheUserTable.Rows.Find(cmdID) != null)
                {
                    return true;
                }

                // A command granted only through a group misses the first table and is found here,
                // so the method still returns true.
                if (this.myCacheUserGroupTable.Rows.Find(cmdID) != null)
                {
                    return true;
                }

                return false;
            }
        }
    }

    /// <summary>
    /// Describes one command right: its ID, its parent's ID, and either an enum kept in
    /// myLocalizableEnum or a plain description.
    /// </summary>
    public class AccessRightRecord
    {
        internal string myCmdID;
        internal string myParentCmdID;
        internal string myDescription;
        internal Enum myLocalizableEnum;
        internal string myDefaultUserGroups;
        internal ModuleOptions myModuleOptions;
        internal bool myIsSystem;
        internal bool mySupportExpress;
        
        internal AccessRightRecord(Enum id, Enum parentId, string userGroups, ModuleOptions moduleOptions, bool isSystem, bool supportExpress)
        {
            this.myCmdID = id.ToString();
            // A null parent becomes an empty string, so myParentCmdID is never null on this path.
            if (parentId == null)
            {
                this.myParentCmdID = "";
            }
            else
            {
                this.myParentCmdID = parentId.ToString();
            }
            this.myDescription = null;
            this.myLocalizableEnum = id;
            this.myDefaultUserGroups = userGroups;
            this.myModuleOptions = moduleOptions;
            this.myIsSystem = isSystem;
            this.mySupportExpress = supportExpress;
        }

        public AccessRightRecord(Enum id, Enum parentId, ModuleOptions moduleOptions)
        {
            this.myCmdID = id.ToString();
            if (parentId == null)
            {
                this.myParentCmdID = "";
            }
            else
            {
                this.myParentCmdID = parentId.ToString();
            }
            this.myDescription = null;
            this.myLocalizableEnum = id;
            this.myDefaultUserGroups = "";
            this.myModuleOptions = moduleOptions;
            this.myIsSystem = false;
            this.mySupportExpress = false;
        }

        /// <summary>
        /// Keeps the description and parent as passed, with no enum; mySupportExpress is not set
        /// here and keeps the field default false.
        /// </summary>
        public AccessRightRecord(string cmdID, string parentCmdID, string description, ModuleOptions moduleOptions)
        {
            this.myCmdID = cmdID;
            this.myParentCmdID = parentCmdID;
            this.myDescription = description;
            this.myLocalizableEnum = null;
            this.myDefaultUserGroups = "";
            this.myModuleOptions = moduleOptions;
            this.myIsSystem = false;
        }
    }
}
