/*
 * Remembers a tab page index between sessions by storing this serializable object as the user
 * setting "FormTransferable.setting", and both reading and saving swallow any failure.
 */
using System;

namespace CYDETOR.TelroNex.Invoicing
{
    [Serializable()]
    public class FormTransferableSetting
    {
        private int TabPageIndex = 0;

        public static int GetTabPageIndex()
        {
            FormTransferableSetting setting = null;
            try
            {
                setting = (FormTransferableSetting)CYDETOR.TelroNex.PersistenceUtil.LoadUserSetting("FormTransferable.setting");
            }
            catch
            {
            }
            // A missing or unreadable stored setting leaves null here, as does one of the wrong
            // type, because the failed cast is caught above, so the fresh default makes the result
            // 0.
            if (setting == null)
            {
                setting = new FormTransferableSetting();
            }
            return setting.TabPageIndex;
        }

        public static void SaveTabPageIndex(int tabPageIndex)
        {
            try
            {
                // Saving writes a new object that holds only the given index, replacing whatever
                // was stored under that name.
                FormTransferableSetting setting = new FormTransferableSetting();
                setting.TabPageIndex = tabPageIndex;
                CYDETOR.TelroNex.PersistenceUtil.SaveUserSetting(setting, "FormTransferable.setting");
            }
            catch
            {
            }
        }
    }
}
