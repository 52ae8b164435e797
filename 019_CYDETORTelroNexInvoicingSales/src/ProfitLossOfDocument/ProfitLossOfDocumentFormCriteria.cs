/*
 * Serializable criteria for the profit-and-loss-by-document report. It holds one filter each for
 * debtor, agent, area, currency, debtor type, project, department and location; one
 * document-number filter per document type; include flags; the date range; and the cancelled,
 * sort, group and display options. ProfitLossOfDocument.Inquire reads the filters and flags, and
 * the overridden text builders turn the same state into readable lines. POS support and the module
 * control come from the database setting, given to the constructor or, after deserialization,
 * through the DBSetting setter.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Xml.Serialization;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Misc;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.ProfitLossOfDocument
{
    [Serializable()]
    public class ProfitLossOfDocumentFormCriteria : ReportCriteria
    {
        /// <summary>
        /// Each filter pairs a source name ("Debtor", "A" or "B") with a column, a localized
        /// caption and an editor type. The captions are read from Localizer when the object is
        /// constructed.
        /// </summary>
        protected Filter myDebtorFilter = new Filter("Debtor", "AccNo", Localizer.GetString(CommonString.AccNo), FilterControlType.Debtor);
        protected Filter mySalesAgentFilter = new Filter("A", "SalesAgent", Localizer.GetString(CommonString.SalesAgent), FilterControlType.SalesAgent);
        protected Filter myAreaFilter = new Filter("Debtor", "AreaCode", Localizer.GetString(CommonString.AreaCode), FilterControlType.Area);
        protected Filter myCurrencyFilter = new Filter("Debtor", "CurrencyCode", Localizer.GetString(CommonString.CurrencyCode), FilterControlType.Currency);
        protected Filter myDebtorTypeFilter = new Filter("Debtor", "DebtorType", Localizer.GetString(CommonString.DebtorType), FilterControlType.DebtorType);
        protected Filter myProjectNoFilter = new Filter("B", "ProjNo", Localizer.GetString(CommonString.ProjectNo), FilterControlType.Project);
        protected Filter myDepartmentNoFilter = new Filter("B", "DeptNo", Localizer.GetString(CommonString.DepartmentNo), FilterControlType.Department);
        protected Filter mySalesLocationFilter = new Filter("A", "SalesLocation", Localizer.GetString(CommonString.SalesLocation), FilterControlType.Location );
        /// <summary>
        /// The four document-number filters all target DocNo and differ only in editor type. Each
        /// one counts only while its matching include flag is set.
        /// </summary>
        protected Filter myInvoiceFilter = new Filter("A", "DocNo", Localizer.GetString(CommonString.DocNo), FilterControlType.Invoice);
        protected Filter myCashSaleFilter = new Filter("A", "DocNo", Localizer.GetString(CommonString.DocNo), FilterControlType.CashSale);
        protected Filter myDebitNoteFilter = new Filter("A", "DocNo", Localizer.GetString(CommonString.DocNo), FilterControlType.DebitNote);
        protected Filter myCreditNoteFilter = new Filter("A", "DocNo", Localizer.GetString(CommonString.DocNo), FilterControlType.CreditNote);
        /// <summary>
        /// Built from a source and a column only, with no caption or editor type, unlike the other
        /// filters.
        /// </summary>
        protected Filter myPOSFilter = new Filter("A", "DocNo");
        private DateTime myFromDate;
        private DateTime myEndDate;

        /// <summary>
        /// Include flags start true, so every document type is reported until one is cleared.
        /// IncludeInvoice and the properties below map onto them, and Inquire copies them into the
        /// report.
        /// </summary>
        protected bool myIncludeDocINV = true;
        protected bool myIncludeDocCS = true;
        protected bool myIncludeDocDN = true;
        protected bool myIncludeDocCN = true;
        protected bool myIncludePOS = true;
        protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.UnCancelled;
        protected ProfitLossOfDocumentSortByOption mySortBy;
        protected ProfitLossOfDocumentGroupByOption myGroupBy;
        private bool myShowOriginCurrency;
        private bool myShowDetail;
        private bool myAdvancedOptions;
        /// <summary>
        /// Not serialized, so it is null after deserialization until DBSetting is assigned;
        /// GetFilterOptionsText dereferences it.
        /// </summary>
        [NonSerialized]
        protected ModuleControl myModuleControl;
        private bool myIsPOSTableInstalled;

        /// <summary>
        /// Write-only. It re-reads POS availability and the module control for the given database,
        /// which a deserialized instance needs before its filter text can be built.
        /// </summary>
        public DBSetting DBSetting
        {
            set
            {
                myIsPOSTableInstalled = POSHelper.IsPOSTableInstalledAndEnable(value);
                myModuleControl = ModuleControl.GetOrCreate(value);
            }
        }

        public Filter DebtorFilter
        {
            get { return myDebtorFilter; }
        }

        public Filter SalesAgentFilter
        {
            get { return mySalesAgentFilter; }
        }

        public Filter AreaFilter
        {
            get { return myAreaFilter; }
        }

        public Filter CurrencyFilter
        {
            get { return myCurrencyFilter; }
        }

        public Filter DebtorTypeFilter
        {
            get { return myDebtorTypeFilter; }
        }

        public Filter ProjectNoFilter
        {
            get { return myProjectNoFilter; }
        }

        public Filter DepartmentNoFilter
        {
            get { return myDepartmentNoFilter; }
        }

        public Filter SalesLocationFilter
        {
            get { return mySalesLocationFilter; }
        }

        public Filter InvoiceFilter
        {
            get { return myInvoiceFilter; }
        }

        public Filter CashSaleFilter
        {
            get { return myCashSaleFilter; }
        }

        public Filter DebitNoteFilter
        {
            get { return myDebitNoteFilter; }
        }

        public Filter CreditNoteFilter
        {
            get { return myCreditNoteFilter; }
        }

        public Filter POSFilter
        {
            get { return myPOSFilter; }
        }

        public bool IncludeInvoice
        {
            get { return myIncludeDocINV; }
            set { myIncludeDocINV = value; }
        }

        public bool IncludeCashSale
        {
            get { return myIncludeDocCS; }
            set { myIncludeDocCS = value; }
        }

        public bool IncludeDebitNote
        {
            get { return myIncludeDocDN; }
            set { myIncludeDocDN = value; }
        }

        public bool IncludeCreditNote
        {
            get { return myIncludeDocCN; }
            set { myIncludeDocCN = value; }
        }

        public bool IncludePOS
        {
            get { return myIncludePOS; }
            set { myIncludePOS = value; }
        }

        /// <summary>
        /// The setter drops the time part, so a value at 15:30 is stored as midnight of that day;
        /// the end date likewise keeps only the start of its day.
        /// </summary>
        public DateTime FromDate
        {
            get { return myFromDate; }
            set { myFromDate = value.Date; }
        }

        public DateTime EndDate
        {
            get { return myEndDate; }
            set { myEndDate = value.Date; }
        }

        public CancelledDocumentOption IsPrintCancelled
        {
            get { return myIsPrintCancelled; }
            set { myIsPrintCancelled = value; }
        }

        public ProfitLossOfDocumentSortByOption SortBy
        {
            get { return mySortBy; }
            set { mySortBy = value; }
        }


        public ProfitLossOfDocumentGroupByOption GroupBy
        {
            get { return myGroupBy; }
            set { myGroupBy = value; }
        }

        public bool ShowOriginCurrency
        {
            get { return myShowOriginCurrency; }
            set { myShowOriginCurrency = value; }
        }

        public bool ShowDetail
        {
            get { return myShowDetail; }
            set { myShowDetail = value; }
        }

        public bool ShowCriteria
        {
            get { return myShowCriteria; }
            set { myShowCriteria = value; }
        }

        public bool AdvancedOptions
        {
            get { return myAdvancedOptions; }
            set { myAdvancedOptions = value; }
        }

        /// <summary>
        /// Reads POS availability and the module control from the database at construction and
        /// stamps version 3, the same value InitCurrentVersion reports.
        /// </summary>
        public ProfitLossOfDocumentFormCriteria(DBSetting dbSetting)
            : base()
        {
            myIsPOSTableInstalled = POSHelper.IsPOSTableInstalledAndEnable(dbSetting);
            myModuleControl = ModuleControl.GetOrCreate(dbSetting);
            myVersion = 3;
        }

        public override void InitCurrentVersion()
        {
            myCurrentVersion = 3;
        }

        /// <summary>
        /// Lines follow the base text in this order: the date range, each non-empty customer-side
        /// filter, the cancelled option, the currency option, the document-type list, and then the
        /// document-number filter of each included type.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList readableText = base.GetFilterOptionsText();
            readableText.Add(Localizer.GetString(CommonString.FromDate, myFromDate.ToLongDateString()));
            readableText.Add(Localizer.GetString(CommonString.ToDate, myEndDate.ToLongDateString()));
           
          
            string filterReadableText = myDebtorFilter.BuildReadableText(false);
            if (filterReadableText.Length > 0)
            {
                readableText.Add(filterReadableText);
            }

            filterReadableText = mySalesAgentFilter.BuildReadableText(false);
            if (filterReadableText.Length > 0)
            {
                readableText.Add(filterReadableText);
            }

            filterReadableText = myAreaFilter.BuildReadableText(false);
            if (filterReadableText.Length > 0)
            {
                readableText.Add(filterReadableText);
            }

            filterReadableText = myDebtorTypeFilter.BuildReadableText(false);
            if (filterReadableText.Length > 0)
            {
                readableText.Add(filterReadableText);
            }

            filterReadableText = myCurrencyFilter.BuildReadableText(false);
            if (filterReadableText.Length > 0)
            {
                readableText.Add(filterReadableText);
            }

           

            filterReadableText = myProjectNoFilter.BuildReadableText(false);
            if (filterReadableText.Length > 0)
            {
                readableText.Add(filterReadableText);
            }


            filterReadableText = myDepartmentNoFilter.BuildReadableText(false);
            if (filterReadableText.Length > 0)
            {
                readableText.Add(filterReadableText);
            }

            filterReadableText = mySalesLocationFilter.BuildReadableText(false);
            if (filterReadableText.Length > 0)
            {
                readableText.Add(filterReadableText);
            }
            readableText.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));

            // myModuleControl must already be set here; the currency option line is added only
            // when multi-currency is enabled.
            if (myModuleControl.ModuleController.MultiCurrency.Enable)
            {
                readableText.Add(
                    Misc.Utils.BooleanToReadableText(
                        Localizer.GetString(ReportCriteriaStringId.ReportOptions) + Localizer.GetString(CommonString.ShowLocalCurrency),
                        myShowOriginCurrency
                    )
                );
            }

            // Each included type appends its name plus ", ", and the last two characters are then
            // cut off. Invoice and Credit Note alone give "Invoice, Credit Note". With no type
            // included, the line is just "Document Type:".
            string partileText = "";

            if (myIncludeDocINV)
            {
                partileText += "Invoice, ";
            }
            if (myIncludeDocCS)
            {
                partileText += "Cash Sale, ";
            }
            if (myIncludeDocDN)
            {
                partileText += "Debit Note, ";
            }
            if (myIncludeDocCN)
            {
                partileText += "Credit Note, ";
            }
            // POS appears in the list, and its filter below, only when the POS table is installed
            // and POS is included.
            if (myIsPOSTableInstalled && myIncludePOS)
            {
                partileText += "POS, ";
            }
            
            if( partileText !="")
                partileText = partileText.Substring(0, partileText.Length - 2);
            readableText.Add("Document Type:" + partileText);

            // Filters of excluded types are left out of the text even if they hold values.
            if ( myIncludeDocINV )
            {
                filterReadableText = myInvoiceFilter.BuildReadableText(false);
                if (filterReadableText.Length > 0)
                {
                    readableText.Add(filterReadableText);
                }
            }

            if ( myIncludeDocCS )
            {
                filterReadableText = myCashSaleFilter.BuildReadableText(false);
                if (filterReadableText.Length > 0)
                {
                    readableText.Add(filterReadableText);
                }
            }

            if ( myIncludeDocDN )
            {
                filterReadableText = myDebitNoteFilter.BuildReadableText(false);
                if (filterReadableText.Length > 0)
                {
                    readableText.Add(filterReadableText);
                }

            }

            if ( myIncludeDocCN )
            {
                filterReadableText = myCreditNoteFilter.BuildReadableText(false);
                if (filterReadableText.Length > 0)
                {
                    readableText.Add(filterReadableText);
                }
            }

            if ( myIsPOSTableInstalled && myIncludePOS )
            {
                filterReadableText = myPOSFilter.BuildReadableText(false);
                if (filterReadableText.Length > 0)
                {
                    readableText.Add(filterReadableText);
                }
            }

            if (readableText.Count == 0)
            {
                readableText.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
            }
            return readableText;
        }

        /// <summary>
        /// Appends the localized sort and group choices after the base report options.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList readableText = base.GetReportOptionsText();

            readableText.Add(GetSortByText(Localizer.GetString(mySortBy)));
            readableText.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
            return readableText;
        }
    }
}
