/*
 * These helpers paint a grid's group panel with a right-aligned note naming the user-based filters
 * that are active. Each method reads the login user's row from Users, turns its flag columns into
 * booleans and builds a localized label. It then gets the grid view's non-public Painter by
 * reflection, draws the normal group panel background and draws the label over it. Last, it sets
 * Handled so the grid skips its own panel drawing. They are meant to run inside a grid's
 * CustomDrawGroupPanel handler and query the database on every call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using CYDETOR.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CYDETOR.TelroNex.Authentication;
using DevExpress.Utils.Drawing;
using System.Drawing;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using CYDETOR.Localization;
using CYDETOR.TelroNex.LicenseControl;
using System.Reflection;

namespace CYDETOR.TelroNex.CommonAccounting
{
  /// <summary>
  /// Stateless static helpers; every member takes the event sender and arguments from the grid's
  /// draw event.
  /// </summary>
  public class CommonGridViewHelper
  {
    /// <summary>
    /// Shows only the "filtered by current user" label; when neither flag is set it still paints
    /// the panel, with an empty string.
    /// </summary>
    public static void DrawGroupPanelString(object sender, CustomDrawEventArgs e, DBSetting dbSetting)
    {
      DataRow row = dbSetting.GetFirstDataRow("Select FilteredByCreatedUserID, FilteredByLastModifiedUserID From Users Where UserID=?", UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
      // With no user row it returns before Handled is set, so the grid draws its default group
      // panel.
      if (row == null)
        return;
      object _filterCreatedbyUser = row["FilteredByCreatedUserID"];
      object _filterModifiedUser = row["FilteredByLastModifiedUserID"];

      bool filterCreatedbyUser = CYDETOR.Data.Convert.TextToBoolean(_filterCreatedbyUser);
      bool filterModifiedUser = CYDETOR.Data.Convert.TextToBoolean(_filterModifiedUser);

      string filteredByCurrentUser = "";
      if (filterCreatedbyUser || filterModifiedUser)
        filteredByCurrentUser = Localizer.GetString(CommonGridViewHelperString.FilteredByCurrentUser);

      // This check comes after the database lookup, so the query runs even when there is no grid
      // to draw.
      if (sender == null)
        return;

      GridView gv = sender as GridView;
      // sender must be a GridView whose runtime type itself declares a non-public Painter
      // property, because DeclaredOnly leaves out inherited ones.
      GridPainter myPainter = ((object)gv).GetType().GetProperty("Painter", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue((object)gv, null) as GridPainter;

      StyleObjectInfoArgs info = new StyleObjectInfoArgs(e.Cache, e.Bounds, e.Appearance, ObjectState.Normal);
      // The background is drawn by hand because Handled is set below, which stops the grid from
      // painting the panel itself.
      myPainter.ElementsPainter.GroupPanel.DrawObject(info);

      StringFormat format = new StringFormat();
      // Far plus Center puts the text at the right edge of the panel, vertically centred, in
      // left-to-right layouts.
      format.Alignment = StringAlignment.Far;
      format.LineAlignment = StringAlignment.Center;
      e.Graphics.DrawString(filteredByCurrentUser,
          e.Appearance.GetFont(),
          e.Appearance.GetForeBrush(e.Cache),
          e.Bounds, format);
      format.Dispose();
      // Marks the event handled so the default group panel text and background are not drawn over
      // this output.
      e.Handled = true;
    }

    /// <summary>
    /// To display Filter By Agent/Filtered By Current User text on the Top Right of the grid
    /// Usage: within the method CustomDrawGroupPanel of the grid
    /// </summary>
    public static void DrawGroupPanelString(object sender, CustomDrawEventArgs e, DBSetting dbSetting, bool isFilterByAgent)
    {
      // The label is built from the agent filter settings and the current-user flags.
      DataRow row = dbSetting.GetFirstDataRow("Select FilteredByCreatedUserID, FilteredByLastModifiedUserID From Users Where UserID=?", UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
      if (row == null)
        return;

      UserAuthentication userAuthen = UserAuthentication.GetOrCreate(dbSetting);
      bool filterCreatedbyUser = CYDETOR.Data.Convert.TextToBoolean(row["FilteredByCreatedUserID"]);
      bool filterModifiedUser = CYDETOR.Data.Convert.TextToBoolean(row["FilteredByLastModifiedUserID"]);

      // Example: sales filter on and the created-user flag set gives "<FilteredBy>
      // <Agent>,<CurrentUser>"; agent filter alone gives "<FilteredBy> <Agent>," before the
      // trailing comma is trimmed.
      string filteredBy = "";
      if (userAuthen.FilterAgent.EnableSalesFilter || userAuthen.FilterAgent.EnablePurchaseFilter || filterCreatedbyUser || filterModifiedUser)
        filteredBy = Localizer.GetString(CommonGridViewHelperString.FilteredBy) + " ";
      if (userAuthen.FilterAgent.EnableSalesFilter || userAuthen.FilterAgent.EnablePurchaseFilter)
        filteredBy = filteredBy + Localizer.GetString(CommonGridViewHelperString.Agent) + ",";
      if (filterCreatedbyUser || filterModifiedUser)
        filteredBy = filteredBy + Localizer.GetString(CommonGridViewHelperString.CurrentUser);
      // Strips the comma left when the agent part was added but no current-user part followed.
      if (filteredBy.EndsWith(","))
        filteredBy = filteredBy.Remove(filteredBy.Length - 1, 1);

      if (sender == null)
        return;

      GridView gv = sender as GridView;
      GridPainter myPainter = ((object)gv).GetType().GetProperty("Painter", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue((object)gv, null) as GridPainter;

      StyleObjectInfoArgs info = new StyleObjectInfoArgs(e.Cache, e.Bounds, e.Appearance, ObjectState.Normal);
      myPainter.ElementsPainter.GroupPanel.DrawObject(info);

      StringFormat format = new StringFormat();
      format.Alignment = StringAlignment.Far;
      format.LineAlignment = StringAlignment.Center;
      e.Graphics.DrawString(filteredBy,
          e.Appearance.GetFont(),
          e.Appearance.GetForeBrush(e.Cache),
          e.Bounds, format);
      format.Dispose();
      e.Handled = true;
    }

    /// <summary>
    /// To display Filter By AccNo and optional Filtered By Current User text on the Top Right of the grid
    /// Usage: within the method CustomDrawGroupPanel of the grid
    /// </summary>
    public static void DrawGLGroupPanelString(object sender, CustomDrawEventArgs e, DBSetting dbSetting, bool isFilteredByCurrentUser)
    {
      // Nothing is drawn, and default drawing stays, when account filtering is disabled in the
      // module controller or the user row is missing.
      CYDETOR.TelroNex.Controller.ModuleController moduleController = ModuleControl.GetOrCreate(dbSetting).ModuleController;
      DataRow row = dbSetting.GetFirstDataRow("Select FilteredByCreatedUserID, FilteredByLastModifiedUserID, FilterByAccNo From Users Where UserID=?", UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
      if (!moduleController.FilterByAccount.Enable || row == null)
        return;

      bool filterCreatedbyUser = CYDETOR.Data.Convert.TextToBoolean(row["FilteredByCreatedUserID"]);
      bool filterModifiedUser = CYDETOR.Data.Convert.TextToBoolean(row["FilteredByLastModifiedUserID"]);
      bool filterByAccNo = CYDETOR.Data.Convert.TextToBoolean(row["FilterByAccNo"]);

      string filteredBy = "";
      // The caller's isFilteredByCurrentUser flag can hide the current-user part even when the
      // user's flags are set; this part comes first here, unlike the agent overload.
      if (isFilteredByCurrentUser && (filterCreatedbyUser || filterModifiedUser))
        filteredBy = Localizer.GetString(CommonGridViewHelperString.FilteredByCurrentUser) + ",";
      // Example: both parts give "<FilteredByCurrentUser>,<FilterByAccNo>"; only the current-user
      // part gives a trailing comma, which the next step removes.
      if (filterByAccNo)
        filteredBy = filteredBy + Localizer.GetString(CommonGridViewHelperString.FilterByAccNo);
      if (filteredBy.EndsWith(","))
        filteredBy = filteredBy.Remove(filteredBy.Length - 1, 1);

      if (sender == null)
        return;

      GridView gv = sender as GridView;
      GridPainter myPainter = ((object)gv).GetType().GetProperty("Painter", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue((object)gv, null) as GridPainter;

      StyleObjectInfoArgs info = new StyleObjectInfoArgs(e.Cache, e.Bounds, e.Appearance, ObjectState.Normal);
      myPainter.ElementsPainter.GroupPanel.DrawObject(info);

      StringFormat format = new StringFormat();
      format.Alignment = StringAlignment.Far;
      format.LineAlignment = StringAlignment.Center;
      e.Graphics.DrawString(filteredBy,
          e.Appearance.GetFont(),
          e.Appearance.GetForeBrush(e.Cache),
          e.Bounds, format);
      // The StringFormat is disposed after drawing because it holds GDI+ resources.
      format.Dispose();
      e.Handled = true;
    }
  }
}
