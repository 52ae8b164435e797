using System;
using System.IO;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Controller
{
    /// <summary>
    /// The product edition of this installation and the edition the open account book is
    /// registered for.
    /// Edition is what the user chose (FormChooseEdition) and is kept in the Product Edition File
    /// in the program's folder, a text file holding the edition's name; without it the edition is
    /// Original. A setup that fixes the edition leaves that file read-only, and then the edition
    /// cannot be changed.
    /// RegisteredEdition comes from the licence of the account book loaded last
    /// (LicenseControl.ModuleControl): the highest edition module the licence grants, or Original
    /// when it grants none, as an unregistered book has none.
    /// </summary>
    public static class CurrentApplicationEdition
    {
        private const string EditionFileName = "ProductEdition.txt";
        private static readonly object myLock = new object();
        private static ModuleController myLicensedController;

        private static string EditionFilePath
        {
            get { return CYDETOR.Application.PathHelper.GetStartupFile(EditionFileName); }
        }

        /// <summary>
        /// The edition chosen for this installation; setting it writes the Product Edition File,
        /// which throws UnauthorizedAccessException where the folder (or a fixed edition's
        /// read-only file) does not allow it.
        /// </summary>
        public static ApplicationEdition Edition
        {
            get
            {
                lock (myLock)
                {
                    string path = EditionFilePath;
                    if (!File.Exists(path))
                        return ApplicationEdition.Original;
                    string name = File.ReadAllText(path).Trim();
                    foreach (ApplicationEdition edition in Enum.GetValues(typeof(ApplicationEdition)))
                    {
                        if (string.Compare(edition.ToString(), name, true) == 0)
                            return edition;
                    }
                    return ApplicationEdition.Original;
                }
            }
            set
            {
                lock (myLock)
                    File.WriteAllText(EditionFilePath, value.ToString());
            }
        }

        /// <summary>
        /// False when the setup fixed the edition (its Product Edition File is read-only).
        /// </summary>
        public static bool CanChangeEdition
        {
            get
            {
                string path = EditionFilePath;
                return !File.Exists(path) || (File.GetAttributes(path) & FileAttributes.ReadOnly) == 0;
            }
        }

        /// <summary>
        /// Changes Edition; on failure returns false with the message to show in error.
        /// </summary>
        public static bool SetApplicationEdition(ApplicationEdition edition, out string error)
        {
            error = null;
            try
            {
                Edition = edition;
                return true;
            }
            catch (Exception ex) when (ex is UnauthorizedAccessException || ex is IOException)
            {
                error = Localizer.GetString(CurrentApplicationEditionStringId.CreateDeniedToEdition, Path.GetDirectoryName(EditionFilePath));
                return false;
            }
        }

        /// <summary>
        /// The edition the licence of the account book loaded last grants: its highest edition
        /// module, else Original.
        /// </summary>
        public static ApplicationEdition RegisteredEdition
        {
            get
            {
                ModuleController controller = myLicensedController;
                if (controller == null || !controller.IsRegistered)
                    return ApplicationEdition.Original;
                if (controller.AccountantEdition.Has)
                    return ApplicationEdition.Accountant;
                if (controller.UltimateEdition.Has)
                    return ApplicationEdition.Ultimate;
                if (controller.PremiumEdition.Has)
                    return ApplicationEdition.Premium;
                if (controller.ProEdition.Has)
                    return ApplicationEdition.Pro;
                if (controller.BasicEdition.Has)
                    return ApplicationEdition.Basic;
                if (controller.AccountEdition.Has)
                    return ApplicationEdition.Account;
                if (controller.ExpressEdition.Has)
                    return ApplicationEdition.Express;
                return ApplicationEdition.Original;
            }
        }

        /// <summary>
        /// Called by ModuleControl when it loads a book's licence.
        /// </summary>
        internal static void SetLicensedModuleController(ModuleController controller)
        {
            myLicensedController = controller;
        }
    }
}
