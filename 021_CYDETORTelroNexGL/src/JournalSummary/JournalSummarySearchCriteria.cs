/*
 * Defines two sets of search criteria over columns of the table aliased A. The simple set
 * registers three SimpleSearch entries when it is built and exposes write-only properties that set
 * their search data. The advanced set is serializable and lists localized filters, text searches
 * and number searches under a section caption.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.GL.JournalSummary
{
    public class JournalSummarySearchCriteria : SearchCriteria
    {
        /// <summary>
        /// Kept as fields so that the write-only setters below update the same objects the
        /// constructor registered.
        /// </summary>
        private SimpleSearch myRefNo1;
        private SimpleSearch myRefNo2;
        private SimpleSearch myDescription;

        public string RefNo1
        {
            set
            {
                myRefNo1.SearchData = value;
            }
        }

        public string RefNo2
        {
            set
            {
                myRefNo2.SearchData = value;
            }
        }

        public string Description
        {
            set
            {
                myDescription.SearchData = value;
            }
        }

        public JournalSummarySearchCriteria() : base()
        {
            // Each field is assigned inside the AddSearch call, so the field and the registered
            // entry are one instance; the setters rely on this.
            AddSearch(myRefNo1 = new SimpleSearch("A", "RefNo1"));
            AddSearch(myRefNo2 = new SimpleSearch("A", "RefNo2"));
            AddSearch(myDescription = new SimpleSearch("A", "Description"));
        }
    }

    [Serializable]
    public class JournalSummaryAdvancedSearchCriteria : SearchCriteria
    {
        public JournalSummaryAdvancedSearchCriteria()
            : base()
        {
            // The empty alias and column make this entry only a localized section caption.
            Add(new SearchDecorator("", "", CYDETOR.Localization.Localizer.GetString(CommonStringId.SearchFields)));
            // JournalType and UserID use Filter with a control type. Description and the reference
            // fields use TextSearch.
            Add(new Filter("A", "JournalType", CYDETOR.Localization.Localizer.GetString(CommonStringId.JournalType), FilterControlType.JournalType));
            Add(new TextSearch("A", "Description", CYDETOR.Localization.Localizer.GetString(CommonStringId.Description)));
            Add(new TextSearch("A", "RefNo1", CYDETOR.Localization.Localizer.GetString(CommonStringId.RefNo1)));
            Add(new TextSearch("A", "RefNo2", CYDETOR.Localization.Localizer.GetString(CommonStringId.RefNo2)));
            // Original and home debit and credit amounts are searched as numbers.
            Add(new NumberSearch("A", "OrgDR", CYDETOR.Localization.Localizer.GetString(CommonStringId.OriginalDebit)));
            Add(new NumberSearch("A", "OrgCR", CYDETOR.Localization.Localizer.GetString(CommonStringId.OriginalCredit)));
            Add(new NumberSearch("A", "HomeDR", CYDETOR.Localization.Localizer.GetString(CommonStringId.HomeDebit)));
            Add(new NumberSearch("A", "HomeCR", CYDETOR.Localization.Localizer.GetString(CommonStringId.HomeCredit)));
            Add(new Filter("A", "UserID", CYDETOR.Localization.Localizer.GetString(CommonStringId.UserID), FilterControlType.TextBox));
        }
    }
}
