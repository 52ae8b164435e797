/*
 * Holds one boolean option that starts true until a caller sets it false.
 */
namespace CYDETOR.TelroNex.Stock.ItemPackage
{
    public class FormItemPackageEditOption
    {
        public bool ShowProceedNewItemPackage { get; set; } = true;
    }
}
