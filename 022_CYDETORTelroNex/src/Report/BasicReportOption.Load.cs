namespace CYDETOR.TelroNex
{
    public partial class BasicReportOption
    {
        /// <summary>
        /// The options saved in the user setting file of that name; a new default option when
        /// there is none or the file cannot be read.
        /// </summary>
        public static BasicReportOption Load(string fileName)
        {
            BasicReportOption option = null;
            try
            {
                option = PersistenceUtil.LoadUserSetting(fileName) as BasicReportOption;
            }
            catch
            {
            }
            return option ?? new BasicReportOption();
        }

        /// <summary>
        /// Keeps the options in the user setting file of that name (read back by Load).
        /// </summary>
        public void Save(string fileName)
        {
            PersistenceUtil.SaveUserSetting(this, fileName);
        }
    }
}
