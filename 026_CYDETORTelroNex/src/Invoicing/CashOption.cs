/*
 * Holds serializable settings for printing after a save and for opening the cash drawer,
 * defaulting to the LPT1 port and a localized printer name.
 */
using System;
using System.Text;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.Invoicing
{
    [Serializable]
    public class CashOption : CustomSetting
    {
        public PrintOptionAfterSave PrintOption;

        public string Port = "LPT1";

        public string PrinterName = "";

        public bool UseKnownPrinter = true;

        public string KnownPrinter = CYDETOR.Localization.Localizer.GetString(CommonStringId.Code_Printer);

        public string PrinterCommand = "";

        public bool OpenCashDrawerAfterSave;

        public bool OpenCashDrawerBeforeLengthySaveOperation;
    }
}
