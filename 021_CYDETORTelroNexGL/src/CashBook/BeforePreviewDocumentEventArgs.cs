/*
 * Event arguments given to handlers before a cash book document is previewed. The email and fax
 * info, document key and database setting are set at construction and are read-only after that.
 * Three flags let a handler turn off printing, previewing or exporting.
 */
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GL.CashBook
{
    public class BeforePreviewDocumentEventArgs
    {
        private EmailAndFaxInfo myEmailAndFaxInfo;
        private long myDocKey;
        private DBSetting myDBSetting;
        /// <summary>
        /// All three flags start true, so a handler that changes nothing leaves every action
        /// allowed; this class only stores the flags and never acts on them.
        /// </summary>
        private bool myAllowPrint = true;
        private bool myAllowPreview = true;
        private bool myAllowExport = true;

        /// <summary>
        /// Arguments are stored as given, with no null checks.
        /// </summary>
        public BeforePreviewDocumentEventArgs(EmailAndFaxInfo emailAndFaxInfo, long docKey, DBSetting dbSetting)
        {
            myEmailAndFaxInfo = emailAndFaxInfo;
            myDocKey = docKey;
            myDBSetting = dbSetting;
        }

        public EmailAndFaxInfo EmailAndFaxInfo
        {
            get
            {
                return myEmailAndFaxInfo;
            }
        }

        public long DocKey
        {
            get
            {
                return myDocKey;
            }
        }

        public bool AllowPrint
        {
            get
            {
                return myAllowPrint;
            }
            set
            {
                myAllowPrint = value;
            }
        }

        public bool AllowPreview
        {
            get
            {
                return myAllowPreview;
            }
            set
            {
                myAllowPreview = value;
            }
        }

        public bool AllowExport
        {
            get
            {
                return myAllowExport;
            }
            set
            {
                myAllowExport = value;
            }
        }

        public DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }
    }
}
