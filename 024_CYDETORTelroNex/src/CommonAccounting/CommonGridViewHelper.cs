/*
 * Custom-draw handlers for a DevExpress grid's group panel that replace its default content with a
 * right-aligned, vertically centred caption naming the row filters in force for the logged-in
 * user. Each method reads that user's filter flags from the Users table with one parameterised
 * query keyed by the login user ID, and builds a localized caption from them. It then paints the
 * panel background through the view's non-public Painter property, obtained by reflection, and
 * draws the caption over it. If no Users row is found or sender is null, it returns with e.Handled
 * still false, so the grid draws the panel itself. The GL variant also needs the account-filter
 * module to be enabled.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.Data;
using System.Data;
using CYDETOR.Localization;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Drawing;

namespace CYDETOR.TelroNex.CommonAccounting {
    public class CommonGridViewHelper {
        public static void DrawGroupPanelString(object sender, CustomDrawEventArgs e, DBSetting dbSetting) {
            // A null row means no Users record matches the login user ID, and the method returns
            // before drawing anything.
            DataRow dr = dbSetting.GetFirstDataRow("Select FilteredByCreatedUserID, FilteredByLastModifiedUserID From Users Where UserID=?", CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
            if (dr == null) return;
            bool filteredByCreateUser = CYDETOR.Data.Convert.TextToBoolean(dr["FilteredByCreatedUserID"]),
                filteredByLastModifiedUser = CYDETOR.Data.Convert.TextToBoolean(dr["FilteredByLastModifiedUserID"]);

            string text = "";
            // Both flags are already evaluated, so the non-short-circuit | gives the same result
            // as ||. When neither flag is set the caption stays empty, but the panel is still
            // painted and marked handled, which blanks it.
            if (filteredByCreateUser | filteredByLastModifiedUser)
                text = Localizer.GetString(CommonGridViewHelperString.FilteredByCurrentUser);
            if (sender == null)
                return;

            GridView view = sender as GridView;
            // DeclaredOnly limits the lookup to members declared on the view's runtime type
            // itself, so an inherited Painter property is not found this way.
            GridPainter painter = view.GetType().GetProperty("Painter",
            System.Reflection.BindingFlags.Instance |
            System.Reflection.BindingFlags.NonPublic |
            System.Reflection.BindingFlags.DeclaredOnly)
            .GetValue(view, null) as GridPainter;
            // The background is drawn first in the Normal state with the event's cache, bounds and
            // appearance, so the caption that follows lands on top of it.
            DevExpress.Utils.Drawing.StyleObjectInfoArgs arg = new DevExpress.Utils.Drawing.StyleObjectInfoArgs(e.Cache, e.Bounds, e.Appearance, DevExpress.Utils.Drawing.ObjectState.Normal);
            painter.ElementsPainter.GroupPanel.DrawObject(arg);

            System.Drawing.StringFormat format = new System.Drawing.StringFormat();
            // Far alignment puts the caption at the right-hand edge of the group panel bounds.
            format.Alignment = System.Drawing.StringAlignment.Far;
            format.LineAlignment = System.Drawing.StringAlignment.Center;
            e.Graphics.DrawString(text, e.Appearance.GetFont(), e.Appearance.GetForeBrush(e.Cache), e.Bounds, format);
            format.Dispose();
            // Marking the event handled stops the grid from drawing its default group panel over
            // this output.
            e.Handled = true;
        }

        public static void DrawGroupPanelString(object sender, CustomDrawEventArgs e, DBSetting dbSetting, bool isFilterByAgent) {
            DataRow dr = dbSetting.GetFirstDataRow("Select FilteredByCreatedUserID, FilteredByLastModifiedUserID From Users Where UserID=?", CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
            if (dr == null) return;

            // The same authentication object is fetched again here so its FilterAgent sales and
            // purchase switches can be read.
            CYDETOR.TelroNex.Authentication.UserAuthentication user = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            bool filteredByCreateUser = CYDETOR.Data.Convert.TextToBoolean(dr["FilteredByCreatedUserID"]),
                filteredByLastModifiedUser = CYDETOR.Data.Convert.TextToBoolean(dr["FilteredByLastModifiedUserID"]);

            string text = "";
            // The prefix and a trailing space are added once if any filter applies. With the agent
            // filter and the created-user flag both on, the caption becomes "<FilteredBy>
            // <Agent>,<CurrentUser>".
            if ((user.FilterAgent.EnableSalesFilter || user.FilterAgent.EnablePurchaseFilter) | filteredByCreateUser | filteredByLastModifiedUser)
                text = Localizer.GetString(CommonGridViewHelperString.FilteredBy) + " ";

            if(user.FilterAgent.EnableSalesFilter || user.FilterAgent.EnablePurchaseFilter)
                text = text + Localizer.GetString(CommonGridViewHelperString.Agent) + ",";

            if(filteredByCreateUser | filteredByLastModifiedUser)
                text += Localizer.GetString(CommonGridViewHelperString.CurrentUser);

            // With only the agent filter on, the text ends "<Agent>,", and this strips that final
            // comma.
            if (text.EndsWith(","))
                text = text.Remove(text.Length - 1, 1);

            if (sender == null)
                return;

            GridView view = sender as GridView;
            GridPainter painter = view.GetType().GetProperty("Painter",
            System.Reflection.BindingFlags.Instance |
            System.Reflection.BindingFlags.NonPublic |
            System.Reflection.BindingFlags.DeclaredOnly)
            .GetValue(view, null) as GridPainter;
            DevExpress.Utils.Drawing.StyleObjectInfoArgs arg = new DevExpress.Utils.Drawing.StyleObjectInfoArgs(e.Cache, e.Bounds, e.Appearance, DevExpress.Utils.Drawing.ObjectState.Normal);
            painter.ElementsPainter.GroupPanel.DrawObject(arg);

            System.Drawing.StringFormat format = new System.Drawing.StringFormat();
            format.Alignment = System.Drawing.StringAlignment.Far;
            format.LineAlignment = System.Drawing.StringAlignment.Center;
            e.Graphics.DrawString(text, e.Appearance.GetFont(), e.Appearance.GetForeBrush(e.Cache), e.Bounds, format);
            format.Dispose();
            e.Handled = true;
        }

        public static void DrawGLGroupPanelString(object sender, CustomDrawEventArgs e, DBSetting dbSetting, bool isFilteredByCurrentUser) {
            CYDETOR.TelroNex.Controller.ModuleController modController = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController;
            DataRow dr = dbSetting.GetFirstDataRow("Select FilteredByCreatedUserID, FilteredByLastModifiedUserID, FilterByAccNo From Users Where UserID=?", CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
            // The module check comes first, so while account filtering is disabled nothing is
            // drawn here, even if the user has filter flags.
            if (!modController.FilterByAccount.Enable || dr == null) return;

            bool filteredByCreateUser = CYDETOR.Data.Convert.TextToBoolean(dr["FilteredByCreatedUserID"]),
                 filteredByLastModifiedUser = CYDETOR.Data.Convert.TextToBoolean(dr["FilteredByLastModifiedUserID"]),
                 isFilterByAccNo = CYDETOR.Data.Convert.TextToBoolean(dr["FilterByAccNo"]);

            string text = "";
            // The current-user part appears only when the caller passes true and at least one user
            // flag is set.
            if (isFilteredByCurrentUser && (filteredByCreateUser | filteredByLastModifiedUser))
                text = Localizer.GetString(CommonGridViewHelperString.FilteredByCurrentUser) + ",";

            if(isFilterByAccNo)
                text += Localizer.GetString(CommonGridViewHelperString.FilterByAccNo);

            // When only the user part applies, its trailing comma is removed; when both apply they
            // stay joined as "<FilteredByCurrentUser>,<FilterByAccNo>".
            if (text.EndsWith(","))
                text = text.Remove(text.Length - 1, 1);

            if (sender == null)
                return;

            GridView view = sender as GridView;
            GridPainter painter = view.GetType().GetProperty("Painter",
            System.Reflection.BindingFlags.Instance |
            System.Reflection.BindingFlags.NonPublic |
            System.Reflection.BindingFlags.DeclaredOnly)
            .GetValue(view, null) as GridPainter;
            DevExpress.Utils.Drawing.StyleObjectInfoArgs arg = new DevExpress.Utils.Drawing.StyleObjectInfoArgs(e.Cache, e.Bounds, e.Appearance, DevExpress.Utils.Drawing.ObjectState.Normal);
            painter.ElementsPainter.GroupPanel.DrawObject(arg);

            System.Drawing.StringFormat format = new System.Drawing.StringFormat();
            format.Alignment = System.Drawing.StringAlignment.Far;
            format.LineAlignment = System.Drawing.StringAlignment.Center;
            e.Graphics.DrawString(text, e.Appearance.GetFont(), e.Appearance.GetForeBrush(e.Cache), e.Bounds, format);
            format.Dispose();

            e.Handled = true;
        }
    }
}
