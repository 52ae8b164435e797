namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption
{
    /// <summary>
    /// The bonus point redemption entry window FormXxxCmd opens by name; the product's own entry window is not
    /// part of the project, so this is the plain one (FormSalesDocumentEntry) over the document's
    /// master and detail tables, saving through the document.
    /// </summary>
    public class FormBonusPointRedemptionEntry : FormSalesDocumentEntry
    {
        public FormBonusPointRedemptionEntry(BonusPointRedemption doc)
            : base("Bonus Point Redemption " + doc.DocNo.ToString(), doc.DataTableMaster, doc.DataTableDetail, doc.BonusPointRedemptionAction == CYDETOR.TelroNex.Invoicing.Action.View, delegate { doc.Save(CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(doc.BonusPointRedemptionCommand.DBSetting).LoginUserID); })
        {
        }
    }
}
