/*
 * Picks the database-specific routine that reassigns item document keys. Create chooses the
 * implementation from the server type and gives it the connection settings. Callers then call
 * IsFixNeeded and Fix, and progress is reported through UpdateProgressEvent.
 */
using System;
using CYDETOR.Data;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.Tools.FixItemDocKey {
    public class FixItemDocKey {
        public delegate void UpdateProgressDelegate(int totalCount, int currentCount);

        protected DBSetting myDBSetting;
        protected UpdateProgressDelegate myUpdateProgress;

        public UpdateProgressDelegate UpdateProgressEvent {
            get { return myUpdateProgress; }
            set { myUpdateProgress = value; }
        }

        
        /// <summary>
        /// Only SQL servers are supported; any other ServerType throws ArgumentException before a
        /// fix object exists.
        /// </summary>
        public static FixItemDocKey Create(DBSetting dbSetting) {
            FixItemDocKey fix;
            if (dbSetting.ServerType == DBServerType.SQL) {
                fix = new FixItemDocKeySql();
            }
            else {
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            }

            fix.myDBSetting = dbSetting;
            return fix;
        }

        public virtual void Fix() {
        }

        public virtual bool IsFixNeeded() {
            return false;
        }

    } // class
} // namespace
