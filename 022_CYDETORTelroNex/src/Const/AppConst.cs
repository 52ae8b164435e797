/*
 * Holds shared constants: the number text for new documents, the default location and login
 * values, and the colours for fully or partly transferred items. It also holds keyboard shortcuts
 * for common screen actions and the date range that a SQL Server datetime column accepts.
 */
#region Imports

using System;
using System.Windows.Forms;
using System.Drawing;

#endregion

namespace CYDETOR.TelroNex.Const {
  public class AppConst {
    public const String NewDocumentNo = "<<New>>";

    public const String DefaultLocation = "HQ";
    public const String DefaultUserName = "sa";
    public const String DefaultPassword = "<default-password>";

    /// <summary>
    /// These colours are static but not readonly, so assigning one changes it for every later
    /// reader.
    /// </summary>
    public static Color FullTransferredItemColor = Color.LightSteelBlue;
    public static Color PartialTransferredItemColor = Color.Khaki;

    #region Keys

    /// <summary>
    /// Several names share one key, for example KeySave and KeyFind are both F3, so a pressed key
    /// on its own cannot tell those actions apart.
    /// </summary>
    public const Keys KeyNew = Keys.Insert;
    public const Keys KeyEdit = Keys.F2;
    public const Keys KeyDelete = Keys.Delete;

    public const Keys KeyFind = Keys.F3;

    public const Keys KeyView = Keys.F12;

    public const Keys KeyRefresh = Keys.F5;
    public const Keys KeyPrint = Keys.F7;
    public const Keys KeyPreview = Keys.F8;

    public const Keys KeyToggleGridSection = Keys.F4;

    public const Keys KeySave = Keys.F3;
    public const Keys KeySaveAndPrint = Keys.F7;
    public const Keys KeySaveAndPreview = Keys.F8;

    public const Keys KeyToggleSelect = Keys.Insert;
    public const Keys KeyInquiry = Keys.F9;

    public const Keys KeyToggleOption = Keys.F6;

    public const Keys KeyBarCodeInput = Keys.F11;
    public const Keys KeyRangeSet = Keys.F12;

    public const Keys KeyItemSearch = Keys.F9;
    public const Keys KeyAccountSearch = Keys.F9;

    public const Keys KeyDebtorSearch = Keys.F9;
    public const Keys KeyCreditorSearch = Keys.F9;

    #endregion

    #region Others

    public const Keys KeyToggleGridEdit = Keys.F6;

    #endregion

    #region SQL Min Max Value

    /// <summary>
    /// SQL Server datetime columns accept dates from 1753-01-01 to 9999-12-31.
    /// </summary>
    public static readonly DateTime MinSqlDateTime = new DateTime(1753, 1, 1);
    /// <summary>
    /// This value is midnight at the start of 31 December, so any later time on that day compares
    /// greater than it.
    /// </summary>
    public static readonly DateTime MaxSqlDateTime = new DateTime(9999, 12, 31);

    #endregion
  }
}
