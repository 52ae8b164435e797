namespace CYDETOR.TelroNex.Manufacturing.BOMOptional
{
    public class FormBOMOptionalEditOption
    {
        /// <summary>
        /// Defaults to true, so the offer shows unless switched off.
        /// </summary>
        public bool ShowProceedNewBOMOptional { get; set; } = true;
    }
}
