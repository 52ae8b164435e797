/*
 * Builds an About dialog whose labels are filled at construction from the given database
 * connection. They show the licensed country, the product version, the process bitness, and the
 * SQL Server version with edition and service pack.
 */
#region Using Directives

using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Tools;
using CYDETOR.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using CYDETOR.Localization;

#endregion

namespace CYDETOR.TelroNex.MainEntry
{
  public partial class FormAbout : DevExpress.XtraEditors.XtraForm
  {
    public FormAbout(DBSetting dbSetting)
    {
      InitializeComponent();
      System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
      base.Icon = Application.Icon;
      string countryName = Localizer.GetString(ModuleControl.GetOrCreate(dbSetting).ModuleController.Country);
      // A ForAcademic file in the startup folder shows the academic-use label and adds "e" to the
      // version text.
      bool forAcademic = System.IO.File.Exists(PathHelper.GetStartupFile("ForAcademic"));
      labelForAcademicUseOnly.Visible = forAcademic;
      lblCountryOption.Text = Localizer.GetString(MainEntryStringId.ForCountryUseOnly, countryName);
      lblVersion.Text = CYDETOR.Application.ProductVersion.GetCompleteProductVersion(forAcademic ? "e" : "");
      // IntPtr.Size is 8 in a 64-bit process, so "64" is shown there; otherwise "32" is shown.
      lblAppMode.Text = Localizer.GetString(MainEntryStringId.AppMode, IntPtr.Size == 8 ? "64" : "32");
      SQLVersionInfo sqlVersion = new SQLVersionInfo(dbSetting);
      lblSQLVersion.Text = Localizer.GetString(MainEntryStringId.SQLServerVersion, sqlVersion.VersionWithEditionAndServicePack);
    }
  }

}
