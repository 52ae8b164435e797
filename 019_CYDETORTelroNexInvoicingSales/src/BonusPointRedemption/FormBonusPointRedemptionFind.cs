namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption
{
    /// <summary>
    /// The bonus point redemption Find window FormXxxCmd opens; the product's own search window is not part of
    /// the project, so this is the plain one (FormSalesDocumentFind): a document number opens the
    /// bonus point redemption read-only through the command's View.
    /// </summary>
    public class FormBonusPointRedemptionFind : FormSalesDocumentFind
    {
        public FormBonusPointRedemptionFind(BonusPointRedemptionCommand cmd)
            : base("Find Bonus Point Redemption", delegate(string docNo)
            {
                BonusPointRedemption doc = cmd.View(docNo);
                if (doc == null)
                    return false;
                FormBonusPointRedemptionCmd.StartEntryForm(doc);
                return true;
            })
        {
        }
    }
}
