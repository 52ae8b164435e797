namespace CYDETOR.TelroNex.Stock.OldItem
{
    /// <summary>
    /// Options of the item maintenance entry form, as FormStockItemEditOption is for the stock
    /// item form: the proceed-with-new-item check box shows unless a caller turns it off.
    /// </summary>
    public class FormItemMaintenanceEditOption
    {
        public FormItemMaintenanceEditOption()
        {
            ShowProceedNewItem = true;
        }

        public bool ShowProceedNewItem { get; set; }
    }
}
