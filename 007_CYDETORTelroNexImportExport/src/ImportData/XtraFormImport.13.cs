using System.Windows.Forms;

using DevExpress.XtraEditors;


using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ImportExport.Xml;
using CYDETOR.TelroNex.ImportExport.ImportExportExceptions;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Attachment;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.UserDefinedFunction;



namespace CYDETOR.TelroNex.ImportExport.ImportData
{
    public partial class XtraFormImport : DevExpress.XtraEditors.XtraForm
    {
    }
}
