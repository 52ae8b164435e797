/*
 * Holds two serializable integer settings, a rich text font and a size, both zero until assigned.
 */
#region Import Namespace

using System;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.Application;

#endregion

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.ARPayment {
    [Serializable]
    public class ImportARPaymentSetting {
        public int RichTextFont = 0;
        public int RichTextSize;

        public ImportARPaymentSetting() { }
    }
}
