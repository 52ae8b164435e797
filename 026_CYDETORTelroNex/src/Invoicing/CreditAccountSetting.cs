/*
 * Holds a serializable, untyped device value as a custom setting, starting as an empty string
 * rather than null.
 */
using System;
using CYDETOR.TelroNex;

#pragma warning disable 1591

namespace CYDETOR.TelroNex.Invoicing
{    
    /// <summary>
    /// Credit Account Setting
    /// </summary>
    [Serializable]
    public class CreditAccountSetting : CustomSetting
    {
        public object Device
        {
            get { return myDevice; }
            set { myDevice = value; }
        }
        private object myDevice = "";
    }
}
