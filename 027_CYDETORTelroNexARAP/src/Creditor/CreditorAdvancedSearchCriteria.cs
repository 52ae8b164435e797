/*
 * Builds the criteria list for an advanced creditor search by adding one entry per creditor column
 * in a fixed order, each labelled with a localized caption. Columns with coded values, such as
 * account, type, agent, currency, term and dates, are given as Filter objects paired with a
 * FilterControlType. Free-text columns use TextSearch, amounts use NumberSearch, the note uses
 * MemoSearch and flags use BooleanSearch. All setup happens in the constructor.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.Creditor
{
    /// <summary>
    /// Serializable lets an instance with its criteria go through .NET serialization, which also
    /// needs the SearchCriteria base class to be serializable.
    /// </summary>
    [Serializable]
    public class CreditorAdvancedSearchCriteria : SearchCriteria
    {
        /// <summary>
        /// Entries go to the base class in the order written, so moving a line changes where that
        /// criterion sits in the list.
        /// </summary>
        public CreditorAdvancedSearchCriteria()
        {
            // Account code and creditor type are chosen through dedicated Creditor and
            // CreditorType controls rather than typed as free text.
            AddFilter(new Filter("a", "AccNo", Localizer.GetString(ARAPStringId.Code), FilterControlType.Creditor));
            AddFilter(new Filter("a", "CreditorType", Localizer.GetString(ARAPStringId.CreditorType), FilterControlType.CreditorType));
            Add(new TextSearch("a", "CompanyName", Localizer.GetString(ARAPStringId.CompanyName)));
            Add(new TextSearch("a", "Desc2", Localizer.GetString(ARAPStringId.SecondCompanyName)));
            Add(new TextSearch("a", "Address1", Localizer.GetString(ARAPStringId.Address1)));
            Add(new TextSearch("a", "Address2", Localizer.GetString(ARAPStringId.Address2)));
            Add(new TextSearch("a", "Address3", Localizer.GetString(ARAPStringId.Address3)));
            Add(new TextSearch("a", "Address4", Localizer.GetString(ARAPStringId.Address4)));
            Add(new TextSearch("a", "PostCode", Localizer.GetString(ARAPStringId.PostCode)));
            Add(new Filter("a", "AreaCode", Localizer.GetString(ARAPStringId.Area), FilterControlType.Area));
            Add(new TextSearch("a", "Phone1", Localizer.GetString(ARAPStringId.Phone1)));
            Add(new TextSearch("a", "Phone2", Localizer.GetString(ARAPStringId.Phone2)));
            Add(new TextSearch("a", "Fax1", Localizer.GetString(ARAPStringId.Fax1)));
            Add(new TextSearch("a", "Fax2",Localizer.GetString( ARAPStringId.Fax2)));
            Add(new TextSearch("a", "EmailAddress", Localizer.GetString(ARAPStringId.Email)));
            Add(new TextSearch("a", "WebURL",Localizer.GetString(ARAPStringId.Website)));
            Add(new TextSearch("a", "RegisterNo", Localizer.GetString(ARAPStringId.RegistrationNo)));
            Add(new TextSearch("a", "Attention",Localizer.GetString( ARAPStringId.Attention)));
            Add(new TextSearch("a", "NatureOfBusiness",Localizer.GetString( ARAPStringId.BusinessNature)));
            AddFilter(new Filter("a", "PurchaseAgent",Localizer.GetString( ARAPStringId.Agent), FilterControlType.PurchaseAgent));
            AddFilter(new Filter("a", "CurrencyCode",Localizer.GetString( ARAPStringId.Currency), FilterControlType.Currency));
            AddFilter(new Filter("a", "DisplayTerm",Localizer.GetString( ARAPStringId.CreditTerm), FilterControlType.DisplayTerm));
            // CreditLimit and OverdueLimit hold amounts, so they use NumberSearch rather than text
            // matching.
            Add(new NumberSearch("a", "CreditLimit",Localizer.GetString( ARAPStringId.CreditLimit)));
            Add(new NumberSearch("a", "OverdueLimit",Localizer.GetString( ARAPStringId.OverdueLimit)));
            Add(new TextSearch("a", "ExemptNo",Localizer.GetString( ARAPStringId.SalesTaxExemptionNo)));
            // ExpiryDate, and later GSTStatusVerifiedDate, use FilterControlType.Date, so they get
            // a date filter rather than a text field.
            AddFilter(new Filter("a", "ExpiryDate",Localizer.GetString( ARAPStringId.ExpiredDate), FilterControlType.Date));
            Add(new TextSearch("a", "TaxRegisterNo",Localizer.GetString( ARAPStringId.TaxRegisterNo)));
            Add(new TextSearch("a", "SelfBilledApprovalNo", Localizer.GetString(ARAPStringId.SelfBilledApprovalNo)));
            // Note is the only column given MemoSearch.
            Add(new MemoSearch("a", "Note", Localizer.GetString(ARAPStringId.Note)));
            // ParentAccNo is keyed under "b" and BranchCode under "c" rather than "a", so these
            // two criteria name a different source from the creditor columns above.
            Add(new TextSearch("b", "ParentAccNo", Localizer.GetString(ARAPStringId.ControlAccount)));

            Add(new TextSearch("c", "BranchCode", Localizer.GetString(ARAPStringId.BranchCode)));
            // CalcDiscountOnUnitPrice and InclusiveTax are flags, hence BooleanSearch.
            Add(new BooleanSearch("a", "CalcDiscountOnUnitPrice", Localizer.GetString(ARAPStringId.CalcDiscountOnUnitPrice)));
            AddFilter(new Filter("a", "GSTStatusVerifiedDate", Localizer.GetString(ARAPStringId.GSTStatusVerifiedDate), FilterControlType.Date));
            Add(new BooleanSearch("a", "InclusiveTax", Localizer.GetString(ARAPStringId.InclusiveTax)));
		}
    }
}
