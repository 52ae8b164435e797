/*
 * Declares a text-encoding choice and two callback signatures for reporting a record count and
 * progress.
 */
using System.Text;

namespace CYDETOR.TelroNex.ImportExport.ImportUBS
{
    public enum Encoding
    {
        Unicode,
        GB,
        BIG5
    }
    public delegate void SetRecordCountDelegate(int count);
    public delegate void UpdateProgressDelegate(string action, int pos);

}
