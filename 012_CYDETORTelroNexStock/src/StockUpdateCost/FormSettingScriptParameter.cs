namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// A form setting's script parameters, as StockUpdateCostFormSetting's designer half hands
    /// it to its selectors; no member of it is used in the tree.
    /// </summary>
    public class FormSettingScriptParameter
    {
    }
}
