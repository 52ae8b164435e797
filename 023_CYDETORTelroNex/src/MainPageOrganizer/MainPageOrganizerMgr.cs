/*
 * Declares a parameterless callback returning bool, so a caller can supply its own visibility
 * test.
 */
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using CYDETOR.Data;
using CYDETOR.Localization;
using System.Xml.Serialization;
using CYDETOR.AccessRight;
using CYDETOR.XmlObjectSerialization;

namespace CYDETOR.TelroNex.MainPageOrganizer {
    public delegate bool DelegateFunctionVisible();
}
