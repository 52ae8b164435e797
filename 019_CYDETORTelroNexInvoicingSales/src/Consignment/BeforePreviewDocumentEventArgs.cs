/*
 * Carries the data for a hook that runs before a consignment document is previewed. The document
 * key, its database setting and its email and fax details are fixed when the object is built. The
 * print, preview and export permissions start enabled, and a handler may switch them off.
 */
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
    public class BeforePreviewDocumentEventArgs
    {
        private EmailAndFaxInfo myEmailAndFaxInfo;
        private long myDocKey;
        private DBSetting myDBSetting;
        /// <summary>
        /// The print, preview and export flags are the only state that can change; the constructor
        /// sets all three to true, so a handler only needs to clear the ones it wants to block.
        /// </summary>
        private bool myAllowPrint;
        private bool myAllowPreview;
        private bool myAllowExport;

        public EmailAndFaxInfo EmailAndFaxInfo
        {
            get { return this.myEmailAndFaxInfo; }
        }

        public long DocKey
        {
            get { return this.myDocKey; }
        }

        public bool AllowPrint
        {
            get { return this.myAllowPrint; }
            set { this.myAllowPrint = value; }
        }

        public bool AllowPreview
        {
            get { return this.myAllowPreview; }
            set { this.myAllowPreview = value; }
        }

        public bool AllowExport
        {
            get { return this.myAllowExport; }
            set { this.myAllowExport = value; }
        }

        public DBSetting DBSetting
        {
            get { return this.myDBSetting; }
        }

        public BeforePreviewDocumentEventArgs(EmailAndFaxInfo emailAndFaxInfo, long docKey, DBSetting dbSetting)
        {
            this.myAllowPrint = true;
            this.myAllowPreview = true;
            this.myAllowExport = true;
            this.myEmailAndFaxInfo = emailAndFaxInfo;
            this.myDocKey = docKey;
            this.myDBSetting = dbSetting;
        }
    }
}
