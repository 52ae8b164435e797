/*
 * Carries a document key, email and fax details and a database setting to handlers that run before
 * a purchase return document is previewed, and lets them switch off print, preview or export. The
 * constructor fixes the three context values as read-only; the permission flags are the only state
 * a handler can change.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn
{
    public class BeforePreviewDocumentEventArgs
    {
        private CYDETOR.TelroNex.Report.EmailAndFaxInfo myEmailAndFaxInfo;
        private long myDocKey;
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// All three permission flags start true, so an action stays allowed unless a handler sets
        /// it to false.
        /// </summary>
        private bool myAllowPrint = true;
        private bool myAllowPreview = true;
        private bool myAllowExport = true;

        /// <summary>
        /// The arguments are stored as passed, with no null checks.
        /// </summary>
        public BeforePreviewDocumentEventArgs(CYDETOR.TelroNex.Report.EmailAndFaxInfo emailAndFaxInfo,
                                              long docKey,
                                              CYDETOR.Data.DBSetting dbSetting)
        {
            myEmailAndFaxInfo = emailAndFaxInfo;
            myDocKey = docKey;
            myDBSetting = dbSetting;
        }

        public CYDETOR.TelroNex.Report.EmailAndFaxInfo EmailAndFaxInfo
        {
            get { return myEmailAndFaxInfo; }
        }

        public long DocKey
        {
            get { return myDocKey; }
        }

        public bool AllowPrint
        {
            get { return myAllowPrint; }
            set { myAllowPrint = value; }
        }

        public bool AllowPreview
        {
            get { return myAllowPreview; }
            set { myAllowPreview = value; }
        }

        public bool AllowExport
        {
            get { return myAllowExport; }
            set { myAllowExport = value; }
        }

        public CYDETOR.Data.DBSetting DBSetting
        {
            get { return myDBSetting; }
        }
    }
}
