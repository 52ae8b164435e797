namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointAdjustment
{
    /// <summary>
    /// The bonus point adjustment Find window FormXxxCmd opens; the product's own search window is not part of
    /// the project, so this is the plain one (FormSalesDocumentFind): a document number opens the
    /// bonus point adjustment read-only through the command's View.
    /// </summary>
    public class FormBonusPointAdjustmentFind : FormSalesDocumentFind
    {
        public FormBonusPointAdjustmentFind(BonusPointAdjustmentCommand cmd)
            : base("Find Bonus Point Adjustment", delegate(string docNo)
            {
                BonusPointAdjustment doc = cmd.View(docNo);
                if (doc == null)
                    return false;
                FormBonusPointAdjustmentCmd.StartEntryForm(doc);
                return true;
            })
        {
        }
    }
}
