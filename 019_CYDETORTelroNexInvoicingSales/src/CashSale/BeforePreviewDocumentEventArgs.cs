/*
 * Passes a document key, email and fax info and a database setting to handlers of a document
 * output event. All three are set once by the constructor and are read-only afterward. Three
 * permission flags for print, preview and export can be changed by any handler; the class itself
 * only stores them.
 */
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    /// <summary>
    /// The argument of User Preview/Print Document/Export Document
    /// </summary>
    public class BeforePreviewDocumentEventArgs
    {

        private EmailAndFaxInfo myEmailAndFaxInfo;
        private long myDocKey;
        private DBSetting myDBSetting;
        /// <summary>
        /// Each flag starts true, so an action stays allowed unless a handler sets its flag to
        /// false.
        /// </summary>
        private bool myAllowPrint = true;
        private bool myAllowPreview = true;
        private bool myAllowExport = true;


        /// <summary>
        /// Arguments are stored as given, with no null check.
        /// </summary>
        public BeforePreviewDocumentEventArgs(EmailAndFaxInfo emailAndFaxInfo, long docKey, DBSetting dbSetting)
        {
            this.myEmailAndFaxInfo = emailAndFaxInfo;
            this.myDocKey = docKey;
            this.myDBSetting = dbSetting;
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


        /// <summary>
        /// Get the DBSetting of current business object
        /// </summary>
        public DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }
    }
}
