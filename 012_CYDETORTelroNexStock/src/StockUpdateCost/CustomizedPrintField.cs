namespace CYDETOR.TelroNex.CustomizedField
{
    /// <summary>
    /// A customized print field of a form setting, as StockUpdateCostFormSetting's designer half
    /// lists them; no member of it is used in the tree.
    /// </summary>
    public class CustomizedPrintField
    {
    }
}
