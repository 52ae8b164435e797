using System;
using System.IO;

namespace CYDETOR.TelroNex
{
    /// <summary>
    /// Application-wide values of the suite (CYDETOR.TelroNex.Application). Only the members the
    /// code compiled so far calls are here; the rest (Icon, DBSetting, SystemDate, ...) are for
    /// whoever joins their callers to add.
    /// </summary>
    public static partial class Application
    {
        /// <summary>
        /// The user's "My TelroNex" folder in Documents, where logs and exported files go; created
        /// when missing. Empty when the user has no Documents folder.
        /// </summary>
        public static string MyTelroNexFolder
        {
            get
            {
                string personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (personal.Length == 0)
                    return "";
                string folder = Path.Combine(personal, "My TelroNex");
                if (!Directory.Exists(folder))
                    Directory.CreateDirectory(folder);
                return folder;
            }
        }
    }
}
