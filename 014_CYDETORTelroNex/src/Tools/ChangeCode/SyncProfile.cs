using System;
using System.Data;

namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    /// <summary>
    /// One POS sync profile from ChangeCode.GetSyncTable (a Sync row with its HQ SyncDtl row): the
    /// HQ database a change of code runs on, and when all its outlets last synced. Written from
    /// FormChangeCodeBase, FormChangeSerialNumber and FormSwapUOMRate.
    /// </summary>
    public class SyncProfile
    {
        /// <summary>A change of code waits until every outlet has synced within this many days.</summary>
        public const int MaxDaysSinceAllOutletSync = 5;

        public long SyncKey { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        public string Terminal { get; private set; }
        public string ServerName { get; private set; }
        public string LoginUser { get; private set; }
        public bool UseDefaultPwd { get; private set; }
        public string LoginEncryptPassword { get; private set; }
        public string DBName { get; private set; }

        /// <summary>The earliest last finished sync over the profile's outlets; null when one never synced.</summary>
        public DateTime? LastAllOutletSuccessedSync { get; private set; }

        public SyncProfile(DataRow row)
        {
            SyncKey = CYDETOR.Data.Convert.ToInt64(row["SyncKey"]);
            Name = row["Name"].ToString();
            Description = row["Description"].ToString();
            Terminal = row["Terminal"].ToString();
            ServerName = row["ServerName"].ToString();
            LoginUser = row["LoginUser"].ToString();
            UseDefaultPwd = CYDETOR.Data.Convert.TextToBoolean(row["UseDefaultPwd"]);
            LoginEncryptPassword = row["LoginEncryptPassword"].ToString();
            DBName = row["DBName"].ToString();
            if (row["LastAllOutletSuccessedSync"] != DBNull.Value)
                LastAllOutletSuccessedSync = System.Convert.ToDateTime(row["LastAllOutletSuccessedSync"]);
        }

        /// <summary>
        /// True when every outlet has synced successfully within the last five days before now.
        /// </summary>
        public bool IsAllOutletSyncedRecently(DateTime now)
        {
            return LastAllOutletSuccessedSync.HasValue
                && (now - LastAllOutletSuccessedSync.Value).TotalDays <= MaxDaysSinceAllOutletSync;
        }

        public override string ToString()
        {
            return string.Format("{0} - {1} ({2})", Name, Description, Terminal);
        }
    }
}
