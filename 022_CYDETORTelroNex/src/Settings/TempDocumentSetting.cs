/*
 * Holds per-user auto-save options for temporary documents, loaded from and saved to the
 * "TempDocument.setting" user setting, with a shared Default instance created on first use.
 */
using System;

namespace CYDETOR.TelroNex.Settings
{
    [Serializable]
    public class TempDocumentSetting
    {
        private static TempDocumentSetting myDefault;

        internal TempDocumentSetting() { }

        public static TempDocumentSetting Default
        {
            get
            {
                // The first access creates and loads the shared instance; later accesses return it
                // without reloading.
                if (myDefault == null)
                {
                    myDefault = new TempDocumentSetting();
                    myDefault.Load();
                }
                return myDefault;
            }
        }

        public bool EnableAutoSave = true;
        public int AutoSaveSeconds = 30;//30 Seconds
        public bool UseCompressionInAutoSave = true;

        public void Load()
        {
            TempDocumentSetting item;
            try
            {
                // A failed read or a null result falls back to a new instance whose field
                // initializers give the defaults: auto-save on, every 30 seconds, with
                // compression.
                item = (TempDocumentSetting)PersistenceUtil.LoadUserSetting("TempDocument.setting");
            }
            catch
            {
                item = null;
            }
            if (item == null)
            {
                // This constructor does not call Load, so no recursion occurs.
                item = new TempDocumentSetting();
            }
            EnableAutoSave = item.EnableAutoSave;
            AutoSaveSeconds = item.AutoSaveSeconds;
            UseCompressionInAutoSave = item.UseCompressionInAutoSave;
        }

        public void Save()
        {
            PersistenceUtil.SaveUserSetting(this, "TempDocument.setting");
        }
    }
}
