namespace CYDETOR.TelroNex.ARAP.ARDN
{
    /// <summary>
    /// Represent options to customize FormARDNEdit Behaviors
    /// </summary>
    public class FormARDNEditOption
    {
        /// <summary>
        /// true to allow to proceed new DN after saved current DN.
        /// </summary>
        public bool ShowProceedNewDN { get; set; }

        /// <summary>
        /// Create new instance of FormARDNEditOption using default settings
        /// </summary>
        public FormARDNEditOption()
        {
            // Default is on, so the option to start a new note after saving shows unless an add-on
            // turns it off.
            this.ShowProceedNewDN = true;
        }
    }
}
