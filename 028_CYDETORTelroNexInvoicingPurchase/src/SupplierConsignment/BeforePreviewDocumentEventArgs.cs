using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
    /// <summary>
    /// The argument the document's script gets before a document is previewed (BeforePreviewDocument):
    /// the script may clear AllowPreview, AllowPrint or AllowExport; the window keeps it in the
    /// report info's Tag and reads AllowPrint/AllowExport before printing or exporting.
    /// </summary>
    public class BeforePreviewDocumentEventArgs
    {
        private EmailAndFaxInfo myEmailAndFaxInfo;
        private long myDocKey;
        private DBSetting myDBSetting;
        // All three start true; a handler sets one false to block that action.
        private bool myAllowPrint = true;
        private bool myAllowPreview = true;
        private bool myAllowExport = true;

        public BeforePreviewDocumentEventArgs(EmailAndFaxInfo emailAndFaxInfo, long docKey, DBSetting dbSetting)
        {
            myEmailAndFaxInfo = emailAndFaxInfo;
            myDocKey = docKey;
            myDBSetting = dbSetting;
        }

        public EmailAndFaxInfo EmailAndFaxInfo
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

        /// <summary>
        /// The DBSetting of the document's account book.
        /// </summary>
        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }
    }
}
