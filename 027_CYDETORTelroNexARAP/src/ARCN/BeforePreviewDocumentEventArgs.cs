/*
 * Carries the email and fax details and the document key to handlers that run before a credit note
 * document is previewed. Print, preview and export each start allowed. A handler can clear any of
 * the three flags independently of the others, and the result is read back through the same
 * properties.
 */
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.ARAP.ARCN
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
            myEmailAndFaxInfo = emailAndFaxInfo;
            myDocKey = docKey;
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
    }
}
