using System;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.ItemOpening
{
    /// <summary>
    /// ImportItemOpeningSetting : store settings of 'Import Item Opening'
    /// </summary>
    [Serializable]
    public class ImportItemOpeningSetting
    {
        /// <summary>
        /// When true, locations missing from the Location table are created without asking the
        /// user.
        /// </summary>
        public bool AutoCreateLocation = false;

    }
}
