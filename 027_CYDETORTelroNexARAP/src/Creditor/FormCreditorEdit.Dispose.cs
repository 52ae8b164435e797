namespace CYDETOR.TelroNex.ARAP.Creditor
{
    public partial class FormCreditorEdit : DevExpress.XtraEditors.XtraForm
    {
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed parts are released only on explicit disposal, never from the finalizer.
            if (disposing)
            {
                if (this.myModuleDelegate != null)
                {
                    // Unregister the listener so licensed-module changes stop reaching this form
                    // once it closes.
                    TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
                }

                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
