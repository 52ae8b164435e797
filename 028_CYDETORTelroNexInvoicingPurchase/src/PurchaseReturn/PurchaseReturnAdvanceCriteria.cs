/*
 * Builds the field list for an advanced search over purchase returns, one entry per searchable
 * column, with captions looked up through Localizer. The constructor adds the entries to the
 * inherited SearchCriteria in a fixed sequence: a master heading, the master columns under alias
 * PR, the master user-defined fields, a detail heading, the detail columns under alias B, then the
 * detail user-defined fields. The database setting passed in is used only to build the UDFUtil
 * instances that add the user-defined fields.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn
{
    [Serializable()]
    public class PurchaseReturnAdvanceCriteria : SearchCriteria
    {
        /// <summary>
        /// The whole list is built here. dbSetting is needed only by the two UDFUtil calls. Every
        /// other entry is fixed and does not depend on the database.
        /// </summary>
        public PurchaseReturnAdvanceCriteria(DBSetting dbSetting)
        {
            //master table fields
            base.Add(new SearchDecorator("", "", Localizer.GetString(PurchaseReturnStringId.Code_MasterSearchFields)));
            // Filter entries take a FilterControlType as a fourth argument, and it matches the
            // column's kind. For example, DocDate gets Date, CreditorCode gets Creditor and the
            // user ID columns further down get User.
            base.Add(new Filter("PR", "DocNo", Localizer.GetString(PurchaseReturnStringId.Code_PurchaseReturnNo), FilterControlType.PurchaseReturn));
            base.Add(new Filter("PR", "DocDate", Localizer.GetString(PurchaseReturnStringId.Code_PurchaseReturnDate), FilterControlType.Date));
            base.Add(new Filter("PR", "CreditorCode", Localizer.GetString(PurchaseReturnStringId.Code_CreditorCode), FilterControlType.Creditor));
            base.Add(new Filter("PR", "DisplayTerm", Localizer.GetString(PurchaseReturnStringId.Code_CreditTerm), FilterControlType.DisplayTerm));
            base.Add(new Filter("PR", "PurchaseAgent", Localizer.GetString(PurchaseReturnStringId.Code_PurchaseAgent), FilterControlType.PurchaseAgent));
            // TextSearch, NumberSearch, MemoSearch and BooleanSearch take only the alias, column
            // and caption. The class used follows the column's data. Totals, amounts and rates use
            // NumberSearch, Note uses MemoSearch and the two flags use BooleanSearch.
            base.Add(new TextSearch("PR", "SupplierCNNo", Localizer.GetString(PurchaseReturnStringId.Code_SupplierCNNo)));
            base.Add(new TextSearch("PR", "CreditorName", Localizer.GetString(PurchaseReturnStringId.Code_CreditorName)));
            base.Add(new TextSearch("PR", "Phone1", Localizer.GetString(PurchaseReturnStringId.Code_Phone)));
            base.Add(new TextSearch("PR", "Fax1", Localizer.GetString(PurchaseReturnStringId.Code_Fax)));
            base.Add(new TextSearch("PR", "Attention", Localizer.GetString(PurchaseReturnStringId.Code_Attention)));
            base.Add(new TextSearch("PR", "Ref", Localizer.GetString(PurchaseReturnStringId.Code_Ref)));
            base.Add(new TextSearch("PR", "Description", Localizer.GetString(PurchaseReturnStringId.Code_Description)));
            base.Add(new TextSearch("PR", "InvAddr1", Localizer.GetString(PurchaseReturnStringId.Code_InvAddr1)));
            base.Add(new TextSearch("PR", "InvAddr2", Localizer.GetString(PurchaseReturnStringId.Code_InvAddr2)));
            base.Add(new TextSearch("PR", "InvAddr3", Localizer.GetString(PurchaseReturnStringId.Code_InvAddr3)));
            base.Add(new TextSearch("PR", "InvAddr4", Localizer.GetString(PurchaseReturnStringId.Code_InvAddr4)));
            base.Add(new NumberSearch("PR", "Total", Localizer.GetString(PurchaseReturnStringId.Code_Total)));
            base.Add(new NumberSearch("PR", "Footer1Amt", Localizer.GetString(PurchaseReturnStringId.Code_Footer1Amount)));
            base.Add(new NumberSearch("PR", "Footer2Amt", Localizer.GetString(PurchaseReturnStringId.Code_Footer2Amount)));
            base.Add(new NumberSearch("PR", "Footer3Amt", Localizer.GetString(PurchaseReturnStringId.Code_Footer3Amount)));
            base.Add(new TextSearch("PR", "CurrencyCode", Localizer.GetString(PurchaseReturnStringId.Code_CurrencyCode)));
            base.Add(new NumberSearch("PR", "CurrencyRate", Localizer.GetString(PurchaseReturnStringId.Code_CurrencyRate)));
            // The caption key here is the ToTaxCurrencyRate member of PurchaseReturnStringId,
            // which is not one of the Code_ members. Changing one of these keys changes only the
            // caption shown, not the column searched.
            base.Add(new NumberSearch("PR", "ToTaxCurrencyRate", Localizer.GetString(PurchaseReturnStringId.ToTaxCurrencyRate)));
            base.Add(new NumberSearch("PR", "NetTotal", Localizer.GetString(PurchaseReturnStringId.Code_NetTotal)));
            base.Add(new NumberSearch("PR", "LocalNetTotal", Localizer.GetString(PurchaseReturnStringId.Code_LocalNetTotal)));
            base.Add(new NumberSearch("PR", "Tax", Localizer.GetString(PurchaseReturnStringId.Code_Tax)));
            base.Add(new MemoSearch("PR", "Note", Localizer.GetString(PurchaseReturnStringId.Code_Note)));
            base.Add(new TextSearch("PR", "Remark1", Localizer.GetString(PurchaseReturnStringId.Code_Remark1)));
            base.Add(new TextSearch("PR", "Remark2", Localizer.GetString(PurchaseReturnStringId.Code_Remark2)));
            base.Add(new TextSearch("PR", "Remark3", Localizer.GetString(PurchaseReturnStringId.Code_Remark3)));
            base.Add(new TextSearch("PR", "Remark4", Localizer.GetString(PurchaseReturnStringId.Code_Remark4)));
            base.Add(new TextSearch("PR", "RefDocNo", Localizer.GetString(PurchaseReturnStringId.Code_RefDocNo)));
            base.Add(new TextSearch("PR", "PurchaseLocation", Localizer.GetString(PurchaseReturnStringId.Code_PurchaseLocation)));
            
            // Each audit column uses a specific control type. The two user columns use the User
            // control. The created and last-modified timestamps use DateTime, not the Date control
            // used for DocDate.
            base.Add(new Filter("PR", "CreatedUserID", Localizer.GetString(PurchaseReturnStringId.Code_CreatedUser), FilterControlType.User));
            base.Add(new Filter("PR", "LastModifiedUserID", Localizer.GetString(PurchaseReturnStringId.Code_LastModifiedUser), FilterControlType.User));
            base.Add(new Filter("PR", "CreatedTimeStamp", Localizer.GetString(PurchaseReturnStringId.Code_CreatedTimestamp), FilterControlType.DateTime));
            base.Add(new Filter("PR", "LastModified", Localizer.GetString(PurchaseReturnStringId.Code_LastModifiedTime), FilterControlType.DateTime));
            base.Add(new BooleanSearch("PR", "Cancelled", Localizer.GetString(PurchaseReturnStringId.Code_CancelledDocument)));
            // This caption comes from PurchaseReturnColumnStringId rather than
            // PurchaseReturnStringId.
            base.Add(new BooleanSearch("PR", "CalcDiscountOnUnitPrice", Localizer.GetString(PurchaseReturnColumnStringId.CalcDiscountOnUnitPrice)));

            // This call comes after the last master column and before the detail heading. That
            // keeps the master user-defined fields in the master group. Moving it below the detail
            // heading would list them after that heading. Both the table key and the alias passed
            // here are PR.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "PR", "PR");

            //detail table fields
            base.Add(new SearchDecorator("", "", Localizer.GetString(PurchaseReturnStringId.Code_DetailSearchFields)));
            // From here on every entry uses alias B, so the detail columns are kept apart from the
            // master columns under PR. Description and Tax appear under both aliases, and the
            // alias is what tells the two apart.
            base.Add(new Filter("B", "ItemCode", Localizer.GetString(PurchaseReturnStringId.Code_ItemCode), FilterControlType.Item));
            base.Add(new TextSearch("B", "Description", Localizer.GetString(PurchaseReturnStringId.Code_ItemDescription)));
            base.Add(new MemoSearch("B", "FurtherDescription", Localizer.GetString(PurchaseReturnStringId.Code_ItemFurtherDescription)));
            base.Add(new Filter("B", "Location", Localizer.GetString(PurchaseReturnStringId.Code_Location), FilterControlType.Location));
            base.Add(new Filter("B", "ProjNo", Localizer.GetString(PurchaseReturnStringId.Code_Project), FilterControlType.Project));
            base.Add(new Filter("B", "DeptNo", Localizer.GetString(PurchaseReturnStringId.Code_Department), FilterControlType.Department));
            base.Add(new TextSearch("B", "UOM", Localizer.GetString(PurchaseReturnStringId.Code_UOM)));
            base.Add(new NumberSearch("B", "Qty", Localizer.GetString(PurchaseReturnStringId.Code_Quantity)));
            base.Add(new NumberSearch("B", "UnitPrice", Localizer.GetString(PurchaseReturnStringId.Code_UnitCost)));
            base.Add(new NumberSearch("B", "SubTotal", Localizer.GetString(PurchaseReturnStringId.Code_SubTotal)));
            base.Add(new TextSearch("B", "TaxType", Localizer.GetString(PurchaseReturnStringId.Code_TaxType)));
            base.Add(new NumberSearch("B", "TaxRate", Localizer.GetString(PurchaseReturnStringId.Code_TaxRate)));
            base.Add(new NumberSearch("B", "Tax", Localizer.GetString(PurchaseReturnStringId.Code_Tax)));
            base.Add(new TextSearch("B", "OurPONo", Localizer.GetString(PurchaseReturnStringId.Code_OurPONo)));
            base.Add(new Filter("B", "OurPODate", Localizer.GetString(PurchaseReturnStringId.Code_OurPODate), FilterControlType.Date));
            base.Add(new TextSearch("B", "BatchNo", Localizer.GetString(PurchaseReturnStringId.Code_BatchNo)));
            base.Add(new TextSearch("B", "Numbering", Localizer.GetString(PurchaseReturnStringId.Code_Numbering)));

            // For the detail user-defined fields, the first argument is PRDTL while the alias is
            // B, unlike the master call. The alias matches the one on the other detail entries
            // above.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "PRDTL", "B");
        }
    }
}
