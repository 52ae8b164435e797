using System;
using System.Drawing;
using System.IO;
using CYDETOR.Data;

namespace CYDETOR.TelroNex
{
    /// <summary>
    /// Application-wide values of the suite (CYDETOR.TelroNex.Application). Only the members the
    /// code calls are here. The main program's start sets DBSetting and Icon, and the login dialog
    /// sets SystemDate.
    /// </summary>
    public static partial class Application
    {
        private static DateTime mySystemDate = DateTime.MinValue;

        /// <summary>
        /// The account book the program is logged in to. Set by the start-up before the user is
        /// authenticated; null until then.
        /// </summary>
        public static DBSetting DBSetting { get; set; }

        /// <summary>
        /// The icon every form of the suite shows. Set once at start-up; null until then (a form
        /// given null keeps its default icon).
        /// </summary>
        public static Icon Icon { get; set; }

        /// <summary>
        /// The working date new documents take as their document date: the date chosen at login,
        /// without its time. Until a date is chosen it is today's date.
        /// </summary>
        public static DateTime SystemDate
        {
            get
            {
                if (mySystemDate == DateTime.MinValue)
                    return DateTime.Today;
                return mySystemDate;
            }
            set { mySystemDate = value.Date; }
        }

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
