/*
 * Assembles the advanced-search field list for debtor records as a sequence of search items added
 * to the base SearchCriteria collection. Each item names the "Debtor" table, a column, and a
 * localized caption. The item type sets how the column is searched: a Filter with a picker kind,
 * free text, memo text or a yes/no flag. User-defined fields for the Debtor table are appended
 * last, using the database setting passed to the constructor.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.Debtor
{
    /// <summary>
    /// Marked serializable so a built criteria object, with all its added items, can be written out
    /// by .NET serialization.
    /// </summary>
    [Serializable()]
    public class DebtorAdvanceCriteria : SearchCriteria
    {
        /// <summary>
        /// The dbSetting argument is used only by the user-defined-field step at the end; the fixed
        /// items need no database access.
        /// </summary>
        public DebtorAdvanceCriteria(DBSetting dbSetting)
        {
            // A decorator with empty table and column names carries only a localized caption, the
            // master-fields heading, not a searchable column.
            this.Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.MasterSearchFields)));
            // Filter items take a FilterControlType that chooses the picker for the value, e.g. a
            // debtor, credit term or sales agent selector.
            this.Add(new Filter("Debtor", "AccNo", Localizer.GetString(ARAPStringId.DebtorCode), FilterControlType.Debtor));
            this.Add(new Filter("Debtor", "DisplayTerm", Localizer.GetString(ARAPStringId.CreditTerm), FilterControlType.DisplayTerm));
            this.Add(new Filter("Debtor", "SalesAgent", Localizer.GetString(ARAPStringId.SalesAgent), FilterControlType.SalesAgent));

            // TextSearch items cover free-text contact and address columns, matched against text
            // the user types.
            this.Add(new TextSearch("Debtor", "CompanyName", Localizer.GetString(ARAPStringId.CompanyName)));
            this.Add(new TextSearch("Debtor", "Phone1", Localizer.GetString(ARAPStringId.Phone1)));
            this.Add(new TextSearch("Debtor", "Phone2", Localizer.GetString(ARAPStringId.Phone2)));
            this.Add(new TextSearch("Debtor", "Fax1", Localizer.GetString(ARAPStringId.Fax1)));
            this.Add(new TextSearch("Debtor", "Fax2", Localizer.GetString(ARAPStringId.Fax2)));
            this.Add(new TextSearch("Debtor", "Attention", Localizer.GetString(ARAPStringId.Attention)));
            this.Add(new TextSearch("Debtor", "Desc2", Localizer.GetString(ARAPStringId.Desc2)));
            this.Add(new TextSearch("Debtor", "Address1", Localizer.GetString(ARAPStringId.Address1)));
            this.Add(new TextSearch("Debtor", "Address2", Localizer.GetString(ARAPStringId.Address2)));
            this.Add(new TextSearch("Debtor", "Address3", Localizer.GetString(ARAPStringId.Address3)));
            this.Add(new TextSearch("Debtor", "Address4", Localizer.GetString(ARAPStringId.Address4)));
            this.Add(new TextSearch("Debtor", "PostCode", Localizer.GetString(ARAPStringId.PostCode)));
            this.Add(new TextSearch("Debtor", "DeliverAddr1", Localizer.GetString(ARAPStringId.DeliveryAddress1)));
            this.Add(new TextSearch("Debtor", "DeliverAddr2", Localizer.GetString(ARAPStringId.DeliveryAddress2)));
            this.Add(new TextSearch("Debtor", "DeliverAddr3", Localizer.GetString(ARAPStringId.DeliveryAddress3)));
            this.Add(new TextSearch("Debtor", "DeliverAddr4", Localizer.GetString(ARAPStringId.DeliveryAddress4)));
            this.Add(new TextSearch("Debtor", "DeliverPostCode", Localizer.GetString(ARAPStringId.DeliveryPostCode)));
            // The Note column uses MemoSearch rather than TextSearch.
            this.Add(new MemoSearch("Debtor", "Note", Localizer.GetString(ARAPStringId.Note)));
            this.Add(new Filter("Debtor", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency));

            // Audit columns: the user IDs use a user picker and the two timestamps a date-time
            // filter.
            this.Add(new Filter("Debtor", "CreatedUserID", Localizer.GetString(ARAPStringId.CreatedUserID), FilterControlType.User));
            this.Add(new Filter("Debtor", "LastModifiedUserID", Localizer.GetString(ARAPStringId.LastModifiedUserID), FilterControlType.User));
            this.Add(new Filter("Debtor", "CreatedTimeStamp", Localizer.GetString(ARAPStringId.CreatedTimestamp), FilterControlType.DateTime));
            this.Add(new Filter("Debtor", "LastModified", Localizer.GetString(ARAPStringId.LastModified), FilterControlType.DateTime));
            // IsActive is searched as a yes/no value through BooleanSearch.
            this.Add(new BooleanSearch("Debtor", "IsActive", Localizer.GetString(ARAPStringId.IsActive)));
            // Adds every user-defined field of the Debtor table to this same criteria object,
            // after the fixed items above.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "Debtor", "Debtor"); 
        }
    }
}
