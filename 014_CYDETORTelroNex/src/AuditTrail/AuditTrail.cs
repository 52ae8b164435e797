/*
 * Base for audit-trail queries on one database: Create gives an AuditTrailSQL instance holding the
 * setting, and callers then run BasicSearch or QuerySameDocumentAuditTrail, whose base versions do
 * nothing, and read the results from AuditTrailTable and SameDocumentAuditTrailTable.
 */
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using System.Xml.Serialization;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.AuditTrailInquiry
{
    public class AuditTrail
    {
        protected DBSetting myDBSetting;

        protected DevExpress.XtraEditors.DateEdit myFromDate;
        protected DevExpress.XtraEditors.DateEdit myToDate;
        protected Filter myUserFilter;
        protected DataTable myAuditTrailTable;
        protected AuditTrailFormCriteria myCriteria;
        protected DataTable mySameDocumentAuditTrailTable;

        public DataTable AuditTrailTable
        {
            get { return myAuditTrailTable; }
        }

        public DataTable SameDocumentAuditTrailTable
        {
            get { return mySameDocumentAuditTrailTable; }
        }

        /// <summary>
        /// The setting is only checked for SQL; for any other server type no instance is built and
        /// ThrowServerTypeNotSupportedException is called on the setting instead.
        /// </summary>
        public static AuditTrail Create(DBSetting aDBSetting)
        {
            AuditTrail sortReport = null;
            if (aDBSetting.ServerType == DBServerType.SQL)
            {
                sortReport = new AuditTrailSQL();
            }
            else
            {
                aDBSetting.ThrowServerTypeNotSupportedException();
            }
            // Set here rather than through a constructor, so subclass constructors cannot use
            // myDBSetting yet.
            sortReport.myDBSetting = aDBSetting;
            return sortReport;
        }

        protected virtual void QueryAuditTrail()
        {
        }

        public virtual void QuerySameDocumentAuditTrail(string docType, long docKey)
        {
        }

        public virtual void BasicSearch(AuditTrailFormCriteria criteria)
        { }

    }
}
