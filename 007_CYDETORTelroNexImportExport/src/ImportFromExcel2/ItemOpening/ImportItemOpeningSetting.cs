/*
 * Holds one serializable flag, AutoCreateLocation, as an import setting.
 */
using System;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ItemOpening
{
    [Serializable]
    public class ImportItemOpeningSetting
    {
        public bool AutoCreateLocation;
    }
}
