/*
 * Holds a serializable set of choices for a tax transaction audit trail report. These are a tax
 * date range, an optional document date range, an account filter, a tax type filter, include flags
 * for tax sides and document types, and a cancelled-document option. The constructor sets both
 * date ranges to run from the first of the current month through today, and builds both filters.
 * GetFilterOptionsText turns the chosen period and any non-empty filter text into readable lines.
 * It reads the date format through the stored DBSetting, which is not serialized, so a
 * deserialized instance has none until one is assigned through the DBSetting property.
 */
using System;
using System.Text;
using System.Collections;
using CYDETOR.TelroNex.SearchFilter;
using System.Data;
using System.Xml.Serialization;
using System.Windows.Forms;
using CYDETOR.Data;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.TaxTransactionAuditTrail
{
    [Serializable]
    public class TaxTransactionAuditTrailCriteria : ReportCriteria
    {
        /// <summary>
        /// Kept out of serialization, so after deserializing, this field stays null until the
        /// DBSetting property is set.
        /// </summary>
        [NonSerialized]
        private DBSetting myDBSetting;
        /// <summary>
        /// Default tax date range used for the period text whenever myFilterDocDate is false.
        /// </summary>
        private DateTime myFromTaxDate;
        private DateTime myToTaxDate;
        /// <summary>
        /// When true, the period text shows FromDate and ToDate instead of the tax dates.
        /// </summary>
        private bool myFilterDocDate = false;
        private DateTime myFromDate;
        private DateTime myToDate;
        private Filter myAccountFilter;
        private Filter myTaxTypeFilter;
        /// <summary>
        /// Every include flag starts as true, so all tax sides, rows with an empty tax code and
        /// each document type are included until a flag is cleared.
        /// </summary>
        private bool myIncludeSupplyTax = true;
        private bool myIncludePurchaseTax = true;
        private bool myIncludeEmptyTaxCode = true;
        private bool myIncludeCashPayment = true;
        private bool myIncludeCashReceipt = true;
        private bool myIncludeJournalEntry = true;
        private bool myIncludeARInvoice = true;
        private bool myIncludeARDN = true;
        private bool myIncludeARCN = true;
        private bool myIncludeARPayment = true;
        private bool myIncludeARRefund = true;
        private bool myIncludeContra = true;
        private bool myIncludeAPInvoice = true;
        private bool myIncludeAPDN = true;
        private bool myIncludeAPCN = true;
        private bool myIncludeAPPayment = true;
        private bool myIncludeAPRefund = true;
        /// <summary>
        /// Cancelled documents are kept unless another option is chosen.
        /// </summary>
        private CancelledDocumentOption myCancelledDocumentOption = CancelledDocumentOption.IncludeCancelled;

        /// <summary>
        /// Seeds both ranges from DateTime.Today, so on the 17th of a month each range runs from
        /// the 1st to the 17th of that month.
        /// </summary>
        public TaxTransactionAuditTrailCriteria(DBSetting dbSetting)
        {
            this.myDBSetting = dbSetting;
            DateTime today = DateTime.Today;
            this.myFromTaxDate = new DateTime(today.Year, today.Month, 1);
            this.myToTaxDate = today;
            this.myFromDate = new DateTime(today.Year, today.Month, 1);
            this.myToDate = today;
            // The account filter works on the AccNo column and the tax type filter on the TaxType
            // column, each with a localized caption and its own combo box control type.
            this.myAccountFilter = new Filter("C", "AccNo", Localizer.GetString((Enum)GLStringId.AccountCombine), FilterControlType.AccountCombinationComboBox);
            this.myTaxTypeFilter = new Filter("B", "TaxType", Localizer.GetString((Enum)CommonStringId.TaxTypeCombine), FilterControlType.TaxTypeCombineComboBox);

            // Stores version 2, the same number InitCurrentVersion gives myCurrentVersion.
            this.myVersion = 2;
        }


        /// <summary>
        /// Sets the current version to 2, matching the myVersion value the constructor stores.
        /// </summary>
        public override void InitCurrentVersion()
        {
            this.myCurrentVersion = 2;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
            set { myDBSetting = value; }
        }

        public DateTime FromTaxDate
        {
            get { return myFromTaxDate; }
            // Only the day is kept, so a value at 14:30 is stored as midnight of the same day; the
            // other date setters do the same.
            set { myFromTaxDate = value.Date; }
        }

        public DateTime ToTaxDate
        {
            get { return myToTaxDate; }
            set { myToTaxDate = value.Date; }
        }

        public bool FilterDocDate
        {
            get { return this.myFilterDocDate; }
            set { this.myFilterDocDate = value; }
        }

        public DateTime FromDate
        {
            get { return this.myFromDate; }
            set { this.myFromDate = value.Date; }
        }

        public DateTime ToDate
        {
            get { return this.myToDate; }
            set { this.myToDate = value.Date; }
        }

        public Filter AccountFilter
        {
            get { return this.myAccountFilter; }
            set { this.myAccountFilter = value; }
        }


        /// <summary>
        /// Has no setter, unlike AccountFilter, so it always returns the instance the constructor
        /// built.
        /// </summary>
        public Filter TaxTypeFilter
        {
            get { return this.myTaxTypeFilter; }
        }

        public bool IncludeSupplyTax
        {
            get { return myIncludeSupplyTax; }
            set { myIncludeSupplyTax = value; }
        }

        public bool IncludePurchaseTax
        {
            get { return myIncludePurchaseTax; }
            set { myIncludePurchaseTax = value; }
        }

        public bool IncludeEmptyTaxCode
        {
            get { return myIncludeEmptyTaxCode; }
            set { myIncludeEmptyTaxCode = value; }
        }

        public bool IncludeCashPayment
        {
            get { return myIncludeCashPayment; }
            set { myIncludeCashPayment = value; }
        }

        public bool IncludeCashReceipt
        {
            get { return myIncludeCashReceipt; }
            set { myIncludeCashReceipt = value; }
        }

        public bool IncludeJournalEntry
        {
            get { return myIncludeJournalEntry; }
            set { myIncludeJournalEntry = value; }
        }

        public bool IncludeARInvoice
        {
            get { return myIncludeARInvoice; }
            set { myIncludeARInvoice = value; }
        }

        public bool IncludeARDN
        {
            get { return myIncludeARDN; }
            set { myIncludeARDN = value; }
        }

        public bool IncludeARCN
        {
            get { return myIncludeARCN; }
            set { myIncludeARCN = value; }
        }

        public bool IncludeARPayment
        {
            get { return myIncludeARPayment; }
            set { myIncludeARPayment = value; }
        }

        public bool IncludeARRefund
        {
            get { return myIncludeARRefund; }
            set { myIncludeARRefund = value; }
        }

        public bool IncludeContra
        {
            get { return myIncludeContra; }
            set { myIncludeContra = value; }
        }

        public bool IncludeAPInvoice
        {
            get { return myIncludeAPInvoice; }
            set { myIncludeAPInvoice = value; }
        }

        public bool IncludeAPDN
        {
            get { return myIncludeAPDN; }
            set { myIncludeAPDN = value; }
        }

        public bool IncludeAPCN
        {
            get { return myIncludeAPCN; }
            set { myIncludeAPCN = value; }
        }

        public bool IncludeAPPayment
        {
            get { return myIncludeAPPayment; }
            set { myIncludeAPPayment = value; }
        }

        public bool IncludeAPRefund
        {
            get { return myIncludeAPRefund; }
            set { myIncludeAPRefund = value; }
        }

        public CancelledDocumentOption CancelledDocumentOption
        {
            get { return myCancelledDocumentOption; }
            set { myCancelledDocumentOption = value; }
        }


        /// <summary>
        /// Returns the period line first, then the account filter text, then the tax type text.
        /// Each filter line is added only when its readable text is not empty, so with neither
        /// filter set, the list holds just the period line.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            // The general setting loaded for myDBSetting supplies the short date format used for
            // both dates in the period line.
            GeneralSetting generalSetting = GeneralSetting.GetOrCreate(myDBSetting);
            ArrayList arrayList = new ArrayList();
            // The period line uses the document date range (FromDate and ToDate) when FilterDocDate
            // is set, and the tax date range otherwise.
            // Dates follow the database's short date format.
            arrayList.Add(Localizer.GetString(GLStringId.ReportForPeriodFromDateToDate, (this.myFilterDocDate ? this.myFromDate : this.myFromTaxDate).ToString(generalSetting.ShortDateFormat), (this.myFilterDocDate ? this.myToDate : this.myToTaxDate).ToString(generalSetting.ShortDateFormat)));
            // An empty string from BuildReadableText(false) means this filter adds no line to the
            // list.
            string text = this.myAccountFilter.BuildReadableText(false);
            if (text.Length > 0)
            {
                arrayList.Add(text);
            }

            text = this.myTaxTypeFilter.BuildReadableText(false);
            if (text.Length > 0)
            {
                arrayList.Add(text);
            }

            return arrayList;
        }
    }
}
