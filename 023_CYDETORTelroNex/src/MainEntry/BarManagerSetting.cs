/*
 * Serializable CustomSetting subclass that holds a large-menu-font flag, a version defaulting to
 * 101 and a menu gap defaulting to 4.
 */
using System;
using System.Windows.Forms;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Invoicing.Sales;
using DevExpress.XtraBars;

namespace CYDETOR.TelroNex.MainEntry
{
    [Serializable]
    public class BarManagerSetting : CustomSetting
    {
        public bool UseLargeMenuFontSize;
        public int Version = 101;
        public int MenuGap= 4;
    }
}
