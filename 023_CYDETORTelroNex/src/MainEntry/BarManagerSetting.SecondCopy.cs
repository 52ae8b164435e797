/*
 * Declares serializable menu-bar display settings, derived from CustomSetting, as public fields
 * whose initializers supply the defaults: large menu font off, version 101 and gap 4.
 */
using System;
using System.Web;
using System.Runtime.Remoting;
using System.Xml.Serialization;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;

using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Utils;

using AppSetting = CYDETOR.TelroNex.XmlSetting.Setting;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.MainEntry
{
    [Serializable]
    public class BarManagerSetting : CustomSetting
    {
        public bool UseLargeMenuFontSize = false;

        public int Version = 101;

        public int MenuGap = 4;
    }
}
