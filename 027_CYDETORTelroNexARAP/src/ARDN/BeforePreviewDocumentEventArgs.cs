/*
 * Carries the e-mail and fax details and the key of a document about to be previewed, along with
 * three flags that allow printing, previewing and exporting it.
 */
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.ARAP.ARDN
{
    public class BeforePreviewDocumentEventArgs
    {
        #region Private Members

        private EmailAndFaxInfo myEmailAndFaxInfo;
        
        private long myDocKey;
        
        /// <summary>
        /// All three permission flags start true and change only through their setters, so a caller
        /// that never sets them leaves printing, preview and export allowed.
        /// </summary>
        private bool myAllowPrint = true;
        
        private bool myAllowPreview = true;
        
        private bool myAllowExport = true;

        #endregion Private Members

        #region Constructor

        /// <summary>
        /// Only the info object and the key are taken here; neither can be changed afterward.
        /// </summary>
        public BeforePreviewDocumentEventArgs(EmailAndFaxInfo emailAndFaxInfo, long docKey)
        {
            myEmailAndFaxInfo = emailAndFaxInfo;
            myDocKey = docKey;
        }

        #endregion Constructor

        #region Properties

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

        #endregion Properties
    }
}
