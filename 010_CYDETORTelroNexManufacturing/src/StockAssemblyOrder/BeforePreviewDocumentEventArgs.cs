/*
 * Carries the context for a handler that runs before a document preview. The email and fax info,
 * the document key and the database setting are fixed at construction. It also holds three
 * switches, for print, preview and export, that a handler may turn off. Every switch starts true,
 * so a handler that leaves them alone allows all three actions.
 */
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
    public class BeforePreviewDocumentEventArgs
    {
        private EmailAndFaxInfo myEmailAndFaxInfo;
        private long myDocKey;
        private DBSetting myDBSetting;
        /// <summary>
        /// Starts true and changes only when a handler sets AllowPrint; this class never resets it.
        /// </summary>
        private bool myAllowPrint = true;
        private bool myAllowPreview = true;
        private bool myAllowExport = true;

        /// <summary>
        /// The arguments are stored as given, with no null checks.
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
