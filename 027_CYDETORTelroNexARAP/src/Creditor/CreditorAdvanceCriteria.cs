/*
 * Builds the advanced search field set for creditor records. The constructor appends a
 * caption-only heading, then picker filters, free-text searches, a memo search and an active flag,
 * each bound to a Creditor column with a localized caption. It then passes itself to UDFUtil,
 * which appends user-defined Creditor fields after the fixed ones. The dbSetting argument is used
 * only for that last step.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.Creditor
{
    /// <summary>
    /// Advance search criteria
    /// </summary>
    [Serializable]
    public class CreditorAdvanceCriteria : SearchCriteria
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="dbSetting"></param>
        public CreditorAdvanceCriteria(CYDETOR.Data.DBSetting dbSetting)
        {
            // Empty table and column names mean this entry carries only a caption and is bound to
            // no column.
            this.Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.MasterSearchFields)));
            // Each Filter entry takes a FilterControlType that chooses the kind of input control
            // for its column; here it is a creditor code picker.
            this.Add(new Filter("Creditor", "AccNo", Localizer.GetString(ARAPStringId.CreditorCode), FilterControlType.Creditor));
            this.Add(new Filter("Creditor", "DisplayTerm", Localizer.GetString(ARAPStringId.CreditTerm), FilterControlType.DisplayTerm));
            this.Add(new Filter("Creditor", "PurchaseAgent", Localizer.GetString(ARAPStringId.PurchaseAgent), FilterControlType.PurchaseAgent));
            this.Add(new TextSearch("Creditor", "CompanyName", Localizer.GetString(ARAPStringId.CompanyName)));
            this.Add(new TextSearch("Creditor", "Phone1", Localizer.GetString(ARAPStringId.Phone1)));
            this.Add(new TextSearch("Creditor", "Phone2", Localizer.GetString(ARAPStringId.Phone2)));
            this.Add(new TextSearch("Creditor", "Fax1", Localizer.GetString(ARAPStringId.Fax1)));
            this.Add(new TextSearch("Creditor", "Fax2", Localizer.GetString(ARAPStringId.Fax2)));
            this.Add(new TextSearch("Creditor", "Attention", Localizer.GetString(ARAPStringId.Attention)));
            this.Add(new TextSearch("Creditor", "Desc2", Localizer.GetString(ARAPStringId.Desc2)));
            this.Add(new TextSearch("Creditor", "Address1", Localizer.GetString(ARAPStringId.Address1)));
            this.Add(new TextSearch("Creditor", "Address2", Localizer.GetString(ARAPStringId.Address2)));
            this.Add(new TextSearch("Creditor", "Address3", Localizer.GetString(ARAPStringId.Address3)));
            this.Add(new TextSearch("Creditor", "Address4", Localizer.GetString(ARAPStringId.Address4)));
            // Note is the only column searched through a MemoSearch rather than a TextSearch.
            this.Add(new MemoSearch("Creditor", "Note", Localizer.GetString(ARAPStringId.Note)));
            this.Add(new Filter("Creditor", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency));
            // Both user ID columns use the User control type, and the two timestamp columns below
            // use Date.
            this.Add(new Filter("Creditor", "CreatedUserID", Localizer.GetString(ARAPStringId.CreatedUserID), FilterControlType.User));
            this.Add(new Filter("Creditor", "LastModifiedUserID", Localizer.GetString(ARAPStringId.LastModifiedUserID), FilterControlType.User));
            this.Add(new Filter("Creditor", "CreatedTimeStamp", Localizer.GetString(ARAPStringId.CreatedTimestamp), FilterControlType.Date));
            this.Add(new Filter("Creditor", "LastModified", Localizer.GetString(ARAPStringId.LastModified), FilterControlType.Date));
            // IsActive is the last fixed field, so user-defined fields added next come after it.
            this.Add(new BooleanSearch("Creditor", "IsActive", Localizer.GetString(ARAPStringId.IsActive)));
            //----------User Define Field----------------
            new UDF.UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "Creditor", "Creditor");
        }
    }
}
