/*
 * Carries the data for a purchase return's before-preview step: the email and fax details, the
 * document key and the database setting are fixed at construction. Three settable flags for print,
 * preview and export let whoever receives the object change what is permitted.
 */
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Report.XtraReport;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn {
    public class BeforePreviewDocumentEventArgs {
        private EmailAndFaxInfo myEmailAndFaxInfo;
        private long myDocKey;
        private DBSetting myDBSetting;
		/// <summary>
		/// All three flags start as true and change only through their setters, so a receiver that
		/// sets none of them leaves every one allowed.
		/// </summary>
		private bool myAllowPrint = true;
        private bool myAllowPreview = true;
        private bool myAllowExport = true;
		
        /// <summary>
        /// Stores the arguments unchecked, nulls included; as read-only values they stay fixed for
        /// the object's lifetime.
        /// </summary>
        public BeforePreviewDocumentEventArgs(EmailAndFaxInfo emailAndFaxInfo, long docKey, DBSetting dbSetting) {
            myEmailAndFaxInfo = emailAndFaxInfo;
            myDocKey = docKey;
            myDBSetting = dbSetting;
        }

        public EmailAndFaxInfo EmailAndFaxInfo {
            get {
                return myEmailAndFaxInfo;
            }
        }

        public long DocKey {
            get {
                return myDocKey;
            }
        }

        public bool AllowPrint {
            get {
                return myAllowPrint;
            }

            set {
                myAllowPrint = value;
            }
        }

        public bool AllowPreview {
            get {
                return myAllowPreview;
            }

            set {
                myAllowPreview = value;
            }
        }

        public bool AllowExport {
            get {
                return myAllowExport;
            }

            set {
                myAllowExport = value;
            }
        }

        public DBSetting DBSetting {
            get {
                return myDBSetting;
            }
        }

    }
}
