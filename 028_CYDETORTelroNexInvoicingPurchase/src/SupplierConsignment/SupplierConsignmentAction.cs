namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
    /// <summary>
    /// Mode in which a Supplier Consignment form opens. Values follow declaration order: New 0,
    /// View 1, Edit 2.
    /// </summary>
    public enum SupplierConsignmentAction
    {
        New,
        View,
        Edit,
        // Alias: the entry form's serial number path names the new-document mode AddNew.
        AddNew = New
    }
}
