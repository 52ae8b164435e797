/*
 * Groups a keep-after-save flag, a height and a maximize flag as public fields of a serializable
 * class.
 */
#pragma warning disable 1591

namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote {
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Report;
    using CYDETOR.TelroNex.Document;

    [System.Serializable()]
	public class CreditNoteSetting
    {
        public bool CheckKeepAfterSave;
        public int InstantInfoHeight;
        public bool MaximizeWindow;
    }
}
