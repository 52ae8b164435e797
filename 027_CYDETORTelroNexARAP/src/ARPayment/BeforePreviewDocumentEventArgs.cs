/*
 * Carries the document key and email and fax details to handlers that run before a payment
 * document is previewed. Handlers can switch off printing, previewing or exporting. All three
 * flags start out true and are plain settable values.
 */
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.ARAP.ARPayment
{
    public class BeforePreviewDocumentEventArgs
    {
        private EmailAndFaxInfo myEmailAndFaxInfo;
        private long myDocKey;
        private bool myAllowPrint = true;
        private bool myAllowPreview = true;
		private bool myAllowExport = true;

        public BeforePreviewDocumentEventArgs(EmailAndFaxInfo emailAndFaxInfo, long docKey)
        {
            this.myEmailAndFaxInfo = emailAndFaxInfo;
            this.myDocKey = docKey;
        }

        public EmailAndFaxInfo EmailAndFaxInfo { get { return this.myEmailAndFaxInfo; } }
        public long DocKey { get { return this.myDocKey; } }
        public bool AllowPrint { get { return this.myAllowPrint; } set { this.myAllowPrint = value; } }
        public bool AllowPreview { get { return this.myAllowPreview; } set { this.myAllowPreview = value; } }
        public bool AllowExport { get { return this.myAllowExport; } set { this.myAllowExport = value; } }
    }
}
