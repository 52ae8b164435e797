/*
 * Provides a quick debtor search in which a few write-only string properties spread one typed
 * value across many column searches. The constructor creates a SimpleSearch for each fixed column,
 * keeps it in a field and registers it with the base through AddSearch. It then asks UDFUtil for
 * the user-defined fields of "Debtor" and registers a SimpleSearch for each text-type one, also
 * collecting those in myUDFSearch. The setters write SearchData into these same registered
 * objects, so they only take effect after construction.
 */
using System;
using System.Collections;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.Debtor
{
    public class DebtorSearchCriteria : SearchCriteria
    {
        /// <summary>
        /// These fields hold the same instances that were passed to AddSearch, so a setter can
        /// change a registered search directly without looking it up.
        /// </summary>
        private SimpleSearch myCompanyName;
        private SimpleSearch myCompanyName2;
        private SimpleSearch myAccNo;
        private SimpleSearch myAttention;
        private SimpleSearch myBusinessNature;
        private SimpleSearch myPhone1;
        private SimpleSearch myPhone2;
        private SimpleSearch myFax1;
        private SimpleSearch myFax2;
        private SimpleSearch myEmailAddress;
        private SimpleSearch myNote;
        private SimpleSearch myAddress1;
        private SimpleSearch myAddress2;
        private SimpleSearch myAddress3;
        private SimpleSearch myAddress4;
        /// <summary>
        /// Holds only the UDF searches whose type passed the text-type check in the constructor. It
        /// is empty when "Debtor" has no such fields.
        /// </summary>
        private ArrayList myUDFSearch;


        public string CompanyName
        {
            // One value goes into two searches, CompanyName and Desc2, so both company-name
            // columns are searched with the same text.
            set
            {
                myCompanyName.SearchData = value;
                myCompanyName2.SearchData = value;
            }
        }

        public string AccNo
        {
            set
            {
                myAccNo.SearchData = value;
            }
        }

        public string Attention
        {
            set
            {
                myAttention.SearchData = value;
            }
        }

        public string BusinessNature
        {
            set
            {
                myBusinessNature.SearchData = value;
            }
        }

        public string PhoneFax
        {
            // For example, setting "555" gives SearchData "555" on Phone1, Phone2, Fax1 and Fax2
            // together.
            set
            {
                myPhone1.SearchData = value;
                myPhone2.SearchData = value;
                myFax1.SearchData = value;
                myFax2.SearchData = value;
            }
        }

        public string EmailAddress
        {
            set
            {
                myEmailAddress.SearchData = value;
            }
        }

        public string Note
        {
            set
            {
                myNote.SearchData = value;
            }
        }

        public string Address1
        {
            set
            {
                myAddress1.SearchData = value;
            }
        }

        public string Address2
        {
            set
            {
                myAddress2.SearchData = value;
            }
        }

        public string Address3
        {
            set
            {
                myAddress3.SearchData = value;
            }
        }

        public string Address4
        {
            set
            {
                myAddress4.SearchData = value;
            }
        }

        public string UDF
        {
            set
            {
                // With no text-type UDFs the loop runs zero times and the value is simply dropped.
                // The cast always holds, because the constructor adds only SimpleSearch objects to
                // the list.
                for (int i = 0;i < myUDFSearch.Count; i++)
                {
                    ((SimpleSearch)myUDFSearch[i]).SearchData = value;
                }
            }
        }

        /// <summary>
        /// dbSetting is used only for the UDF lookup. The fixed column searches do not depend on
        /// it.
        /// </summary>
        public DebtorSearchCriteria(DBSetting dbSetting)
        {
            myUDFSearch = new ArrayList();
            this.AddSearch(myCompanyName = new SimpleSearch("a", "CompanyName"));
            this.AddSearch(myCompanyName2 = new SimpleSearch("a", "Desc2"));
            this.AddSearch(myAccNo = new SimpleSearch("a", "AccNo"));
            this.AddSearch(myAttention = new SimpleSearch("a", "Attention"));
            this.AddSearch(myBusinessNature = new SimpleSearch("a", "NatureOfBusiness"));
            this.AddSearch(myPhone1 = new SimpleSearch("a", "Phone1"));
            this.AddSearch(myPhone2 = new SimpleSearch("a", "Phone2"));
            this.AddSearch(myFax1 = new SimpleSearch("a", "Fax1"));
            this.AddSearch(myFax2 = new SimpleSearch("a", "Fax2"));
            this.AddSearch(myEmailAddress = new SimpleSearch("a", "EmailAddress"));
            this.AddSearch(myAddress1 = new SimpleSearch("a", "Address1"));
            this.AddSearch(myAddress2 = new SimpleSearch("a", "Address2"));
            this.AddSearch(myAddress3 = new SimpleSearch("a", "Address3"));
            this.AddSearch(myAddress4 = new SimpleSearch("a", "Address4"));
            this.AddSearch(myNote = new SimpleSearch("a", "Note"));
            // The UDF set is read once, here. Fields added to "Debtor" later are not included
            // until a new instance is built.
            UDFColumn[] udfs = new UDFUtil(dbSetting).GetUDF("Debtor");
            for (int i = 0; i < udfs.Length; i++)
            {
                // The non-short-circuit | evaluates all four comparisons, but the outcome is the
                // same as ||. Only the PlainText, PlainText_List, PlainText_ReadOnly and String
                // types are admitted.
                if (udfs[i].Type == UDFType.PlainText | udfs[i].Type == UDFType.PlainText_List | udfs[i].Type == UDFType.PlainText_ReadOnly | udfs[i].Type == UDFType.String)
                {
                    SimpleSearch search;
                    // The search is stored in myUDFSearch and also registered with the base. The
                    // list is what lets the UDF setter reach these dynamically created searches.
                    myUDFSearch.Add(search = new SimpleSearch("a", udfs[i].FieldName));
                    this.AddSearch(search);
                }
            }
            // MatchAll is set to false only after every fixed and UDF search has been registered.
            this.MatchAll = false;
        }   
    }
}
