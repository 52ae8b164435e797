using System.Windows.Forms;

using DevExpress.XtraEditors;


using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ImportExport.Xml;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.GL;



namespace CYDETOR.TelroNex.ImportExport.ImportData
{
    public partial class XtraFormImport : DevExpress.XtraEditors.XtraForm
    {
    }
}
