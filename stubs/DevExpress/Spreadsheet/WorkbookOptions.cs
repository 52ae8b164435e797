// Stand-in for DevExpress Spreadsheet WorkbookOptions: the culture numbers and dates are written in.
using System.Globalization;

namespace DevExpress.Spreadsheet
{
    public class WorkbookOptions
    {
        public WorkbookOptions() { Culture = CultureInfo.CurrentCulture; }

        public CultureInfo Culture { get; set; }
    }
}
