/*
 * Holds one serializable preference for the sales transfer screen: whether its window is
 * maximized, false by default.
 */
using System;
using CYDETOR.Data;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.Invoicing.Sales {
    using CYDETOR.Data;
    using CYDETOR.TelroNex;
    using System;
    using System.Xml.Serialization;
    using CYDETOR.Localization;

    [Serializable]
    public class SalesTransferSetting {
        /// <summary>
        /// Maximize/Minimize Screen
        /// </summary>
        public bool MaximizeWindow = false;

        public SalesTransferSetting() {
        }
    }
}
