/*
 * Carries the data for a step raised before a document preview. The email and fax details, the
 * document key and the database setting are fixed at construction. Three flags stay writable so a
 * receiver can turn printing, preview or export off.
 */
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote
{
    public class BeforePreviewDocumentEventArgs
    {
        EmailAndFaxInfo myEmailAndFaxInfo;
        long myDocKey;
        /// <summary>
        /// All three Allow flags start true, so a receiver that never sets them leaves every action
        /// enabled.
        /// </summary>
        bool myAllowPrint = true;
        bool myAllowPreview = true;
        bool myAllowExport = true;
        DBSetting myDBSetting;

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

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }
    }
}
