using System;


namespace CYDETOR.TelroNex.Stock.StockTransfer {
    /// <summary>
    /// EventArgs of an event raised before preview document.
    /// </summary>
    public class BeforePreviewDocumentEventArgs {

        private CYDETOR.TelroNex.Report.EmailAndFaxInfo myEmailAndFaxInfo;

        private long myDocKey;
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Print, preview and export are all allowed unless a handler turns them off.
        /// </summary>
        private bool myAllowPrint = true;
        private bool myAllowPreview = true;
        private bool myAllowExport = true;

        /// <summary>
        /// Public, unlike the other event args, so it can be built outside this assembly.
        /// </summary>
        public BeforePreviewDocumentEventArgs(CYDETOR.TelroNex.Report.EmailAndFaxInfo emailAndFaxInfo, long docKey, CYDETOR.Data.DBSetting dbSetting) {
            myEmailAndFaxInfo = emailAndFaxInfo;
            myDocKey = docKey;
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Gets the EmailAndFaxInfo object.
        /// </summary>
        public CYDETOR.TelroNex.Report.EmailAndFaxInfo EmailAndFaxInfo {
            get { return myEmailAndFaxInfo; }
        }

        /// <summary>
        /// Gets the Document DocKey.
        /// </summary>
        public long DocKey {
            get { return myDocKey; }
        }

        /// <summary>
        /// Gets or sets whether to allow print the document.
        /// </summary>
        public bool AllowPrint {
            get { return myAllowPrint; }
            set { myAllowPrint = value; }
        }

        /// <summary>
        /// Gets or sets whether to allow preview the document.
        /// </summary>
        public bool AllowPreview {
            get { return myAllowPreview; }
            set { myAllowPreview = value; }
        }

        /// <summary>
        /// Gets or sets whether to allow export the document.
        /// </summary>
        public bool AllowExport {
            get { return myAllowExport; }
            set { myAllowExport = value; }
        }

        /// <summary>
        /// Gets the DBSetting object.
        /// </summary>
        public CYDETOR.Data.DBSetting DBSetting {
            get { return myDBSetting; }
        }
    }
}
