/*
 * Builds the full list of debtor fields offered in an advanced search, each paired with a label
 * fetched from Localizer. The entries come in several kinds: Filter entries tied to a
 * FilterControlType picker, free-text TextSearch, NumberSearch for amounts and points,
 * BooleanSearch for yes/no flags and one MemoSearch for the note. The class keeps no state of its
 * own. Every entry is handed to the SearchCriteria base through Add or AddFilter, all inside the
 * constructor.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.Debtor
{
    /// <summary>
    /// Binary serialization of this type also needs the SearchCriteria base and every added entry
    /// type to be serializable, because all the state lives in them.
    /// </summary>
    [Serializable]
    public class DebtorAdvancedSearchCriteria : SearchCriteria
    {
        /// <summary>
        /// Each entry gets a qualifier string, a column name and a label. Localizer.GetString runs
        /// here at construction, so the labels hold whatever text the lookup returns at the moment
        /// the object is created, not later.
        /// </summary>
        public DebtorAdvancedSearchCriteria()
        {
            // The account code and debtor type are filters with their own picker controls (Debtor,
            // DebtorType) rather than free-text searches.
            this.AddFilter(new Filter("a", "AccNo", Localizer.GetString(ARAPStringId.Code), FilterControlType.Debtor));
            this.AddFilter(new Filter("a", "DebtorType", Localizer.GetString(ARAPStringId.DebtorType), FilterControlType.DebtorType));
            // Desc2 is shown under the SecondCompanyName label. Billing address lines and delivery
            // address lines are separate columns, each with its own text search.
            this.Add(new TextSearch("a", "CompanyName", Localizer.GetString(ARAPStringId.CompanyName)));
            this.Add(new TextSearch("a", "Desc2", Localizer.GetString(ARAPStringId.SecondCompanyName)));
            this.Add(new TextSearch("a", "Address1", Localizer.GetString(ARAPStringId.Address1)));
            this.Add(new TextSearch("a", "Address2", Localizer.GetString(ARAPStringId.Address2)));
            this.Add(new TextSearch("a", "Address3", Localizer.GetString(ARAPStringId.Address3)));
            this.Add(new TextSearch("a", "Address4", Localizer.GetString(ARAPStringId.Address4)));
            this.Add(new TextSearch("a", "PostCode", Localizer.GetString(ARAPStringId.PostCode)));
            this.Add(new TextSearch("a", "DeliverAddr1", Localizer.GetString(ARAPStringId.DeliveryAddress1)));
            this.Add(new TextSearch("a", "DeliverAddr2", Localizer.GetString(ARAPStringId.DeliveryAddress2)));
            this.Add(new TextSearch("a", "DeliverAddr3", Localizer.GetString(ARAPStringId.DeliveryAddress3)));
            this.Add(new TextSearch("a", "DeliverAddr4", Localizer.GetString(ARAPStringId.DeliveryAddress4)));
            this.Add(new TextSearch("a", "DeliverPostCode", Localizer.GetString(ARAPStringId.DeliveryPostCode)));
            this.Add(new Filter("a", "AreaCode", Localizer.GetString(ARAPStringId.Area), FilterControlType.Area));
            this.Add(new TextSearch("a", "Phone1", Localizer.GetString(ARAPStringId.Phone1)));
            this.Add(new TextSearch("a", "Phone2", Localizer.GetString(ARAPStringId.Phone2)));
            this.Add(new TextSearch("a", "Fax1", Localizer.GetString(ARAPStringId.Fax1)));
            this.Add(new TextSearch("a", "Fax2", Localizer.GetString(ARAPStringId.Fax2)));
            this.Add(new TextSearch("a", "EmailAddress", Localizer.GetString(ARAPStringId.Email)));
            this.Add(new TextSearch("a", "WebURL", Localizer.GetString(ARAPStringId.Website)));
            this.Add(new TextSearch("a", "RegisterNo", Localizer.GetString(ARAPStringId.RegistrationNo)));
            this.Add(new TextSearch("a", "Attention", Localizer.GetString(ARAPStringId.Attention)));
            this.Add(new TextSearch("a", "NatureOfBusiness", Localizer.GetString(ARAPStringId.BusinessNature)));
            // Agent, currency and credit term use picker controls in the same way as the account
            // code.
            this.AddFilter(new Filter("a", "SalesAgent", Localizer.GetString(ARAPStringId.Agent), FilterControlType.SalesAgent));
            this.AddFilter(new Filter("a", "CurrencyCode", Localizer.GetString(ARAPStringId.Currency), FilterControlType.Currency));
            Filter m = new Filter("a", "DisplayTerm", Localizer.GetString(ARAPStringId.CreditTerm), FilterControlType.DisplayTerm);
            this.AddFilter(m);
            // CreditLimit and OverdueLimit are registered as numeric searches rather than text.
            Add(new NumberSearch("a", "CreditLimit", Localizer.GetString(ARAPStringId.CreditLimit)));
            Add(new NumberSearch("a", "OverdueLimit", Localizer.GetString(ARAPStringId.OverdueLimit)));
            Add(new TextSearch("a", "ExemptNo", Localizer.GetString(ARAPStringId.SalesTaxExemptionNo)));
            // ExpiryDate uses the Date picker control, as GSTStatusVerifiedDate does further down.
            this.AddFilter(new Filter("a", "ExpiryDate", Localizer.GetString(ARAPStringId.ExpiredDate), FilterControlType.Date));
            // The bonus-point settings pair a yes/no flag (HasBonusPoint) with a numeric opening
            // balance (OpeningBonusPoint).
            Add(new BooleanSearch("a", "HasBonusPoint", Localizer.GetString(ARAPStringId.HasBonusPoint)));
            Add(new NumberSearch("a", "OpeningBonusPoint", Localizer.GetString(ARAPStringId.OpeningBonusPoint)));
            this.Add(new TextSearch("a", "TaxRegisterNo", Localizer.GetString(ARAPStringId.TaxRegisterNo)));
            this.Add(new TextSearch("a", "SelfBilledApprovalNo", Localizer.GetString(ARAPStringId.SelfBilledApprovalNo)));
            // Note is the only entry registered as a MemoSearch.
            this.Add(new MemoSearch("a", "Note", Localizer.GetString(ARAPStringId.Note)));
            // These two entries use different qualifiers from every other entry: ParentAccNo
            // (labelled ControlAccount) uses "b" and BranchCode uses "c", while all the rest use
            // "a".
            Add(new TextSearch("b", "ParentAccNo", Localizer.GetString(ARAPStringId.ControlAccount)));
            Add(new TextSearch("c", "BranchCode", Localizer.GetString(ARAPStringId.BranchCode)));
            // CalcDiscountOnUnitPrice, InclusiveTax and IsTaxRegistered are yes/no flags, each
            // registered as a BooleanSearch.
            Add(new BooleanSearch("a", "CalcDiscountOnUnitPrice", Localizer.GetString(ARAPStringId.CalcDiscountOnUnitPrice)));
            this.AddFilter(new Filter("a", "GSTStatusVerifiedDate", Localizer.GetString(ARAPStringId.GSTStatusVerifiedDate), FilterControlType.Date));
            Add(new BooleanSearch("a", "InclusiveTax", Localizer.GetString(ARAPStringId.InclusiveTax)));
            Add(new BooleanSearch("a", "IsTaxRegistered", Localizer.GetString(ARAPStringId.IsTaxRegistered)));
        }
    }
}
