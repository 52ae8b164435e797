namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointAdjustment
{
    /// <summary>
    /// The bonus point adjustment entry window FormXxxCmd opens by name; the product's own entry window is not
    /// part of the project, so this is the plain one (FormSalesDocumentEntry) over the document's
    /// master and detail tables, saving through the document.
    /// </summary>
    public class FormBonusPointAdjustmentEntry : FormSalesDocumentEntry
    {
        public FormBonusPointAdjustmentEntry(BonusPointAdjustment doc)
            : base("Bonus Point Adjustment " + doc.DocNo.ToString(), doc.MasterTable, doc.DetailTable, doc.Action == BonusPointAdjustmentAction.View, delegate { doc.Save(); })
        {
        }
    }
}
