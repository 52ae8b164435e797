/*
 * Picks the database-specific routine that re-posts item opening balances into stock costing.
 * Create builds the SQL implementation and stores the connection settings, after which callers set
 * UpdateProgressEvent and call Fix.
 */
using System;
using System.Data.SqlClient;
using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.GST;
using CYDETOR.Application;
using CYDETOR.TelroNex.Tools;

namespace CYDETOR.TelroNex.Tools.FixItemOpening {
    public class FixItemOpening {
        public delegate void UpdateProgressDelegate(int totalCount, int currentCount);

        protected DBSetting myDBSetting;
        /// <summary>
        /// The SQL Fix invokes this once per item with the total and the running count.
        /// </summary>
        protected UpdateProgressDelegate myUpdateProgress;

        public UpdateProgressDelegate UpdateProgressEvent {
            get { return myUpdateProgress; }
            set { myUpdateProgress = value; }
        }


        /// <summary>
        /// Any server type other than SQL throws ArgumentException.
        /// </summary>
        public static FixItemOpening Create(DBSetting dbSetting) {
            FixItemOpening fix;
            if (dbSetting.ServerType == DBServerType.SQL) {
                fix = new FixItemOpeningSql();
            }
            else {
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            }

            fix.myDBSetting = dbSetting;
            return fix;
        }

        public virtual void Fix() {
        }

    } // class
} // namespace
