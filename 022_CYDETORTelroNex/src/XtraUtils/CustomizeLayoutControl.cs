/*
 * Adds saved, named layouts to a DevExpress LayoutControl, stored through LayoutMaintenance under
 * the form name and control name. The constructor first keeps the control's current layout in
 * memory as a zipped byte array. It then applies any default layout stored in the database and
 * adds Load, Reset, Save and Layout Manager items to the control's context menu. Layouts pass
 * between the control and the database as UTF-8 strings through memory streams. Reset restores the
 * in-memory copy, so it returns to the layout the control had before the database default was
 * applied.
 */
using System;
using DevExpress.XtraLayout;
using DevExpress.Utils.Menu;
using System.IO;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Data;
using System.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.XtraUtils
{
    public class CustomizeLayoutControl
    {
        string myFormName;
        /// <summary>
        /// Captured once at construction; it is the database key for every layout call and is
        /// written back to the control's Name before loading.
        /// </summary>
        string myLayoutControlName;
        LayoutControl myLayoutControl;
        LayoutMaintenance myLayoutMaint;
        UserAuthentication myUserAuthentication;

        public CustomizeLayoutControl(DBSetting dbSetting, string formName, LayoutControl layoutControl)
        {
            if (dbSetting == null)
                throw new ArgumentNullException("dbSetting");
            if (layoutControl == null)
                throw new ArgumentNullException("layoutControl");

            this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            this.myFormName = formName;
            this.myLayoutControl = layoutControl;
            this.myLayoutControlName = layoutControl.Name;
            this.myLayoutMaint = LayoutMaintenance.Create(dbSetting);
            // Order matters: the copy must be taken before LoadDefaultDBLayout replaces the
            // layout, or Reset would restore the database default instead of the control's own
            // layout.
            SaveDefaultLayout();
            LoadDefaultDBLayout();
            this.myLayoutControl.PopupMenuShowing += new PopupMenuShowingEventHandler(myLayoutControl_PopupMenuShowing);
        }

        private void myLayoutControl_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            DXPopupMenu menu = e.Menu;
            // Items are added only when a menu exists and the user holds the customize right;
            // otherwise the menu is shown unchanged.
            if (menu != null && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_CUSTOMIZE_GRID_LAYOUT"))
            {
                DXMenuItem menuItem1 = new DXMenuItem(Localizer.GetString(CustomizeLayoutControlStringId.LoadLayout), LoadLayout_Click);
                DXMenuItem menuItem2 = new DXMenuItem(Localizer.GetString(CustomizeLayoutControlStringId.ResetLayout), ResetLayout_Click);
                DXMenuItem menuItem3 = new DXMenuItem(Localizer.GetString(CustomizeLayoutControlStringId.SaveLayout), SaveLayout_Click);
                DXMenuItem menuItem4 = new DXMenuItem(Localizer.GetString(CustomizeLayoutControlStringId.LayoutManager), LayoutManager_Click);
                menuItem3.Tag = e.Menu;
                menuItem1.Tag = e.Menu;
                menuItem2.Tag = e.Menu;
                menuItem4.Tag = e.Menu;

                // Draws a separator between the control's own items and the four added here.
                menuItem1.BeginGroup = true;

                menu.Items.Add(menuItem1);
                menu.Items.Add(menuItem2);
                menu.Items.Add(menuItem3);
                menu.Items.Add(menuItem4);
            }
        }

        /// <summary>
        /// Becomes true only when LoadDefaultDBLayout finds a non-empty stored default.
        /// </summary>
        bool myHasDefaultLayout = false;

        public bool HasDefaultLayout
        {
            get
            {
                return this.myHasDefaultLayout;
            }
        }

        /// <summary>
        /// Title returned with the default layout; it stays empty if no default was loaded, and
        /// RefreshLastUpdate queries by it.
        /// </summary>
        string myLastLayoutTitle = "";
        /// <summary>
        /// Stays 0 until a default layout is loaded or a layout is saved.
        /// </summary>
        long myLastUpdate = 0;

        public long LastUpdate
        {
            get
            {
                return this.myLastUpdate;
            }
        }

        /// <summary>
        /// Replaces the cached timestamp with the stored one for myLastLayoutTitle and returns it,
        /// so a caller can compare it with an earlier LastUpdate.
        /// </summary>
        public long RefreshLastUpdate()
        {
            this.myLastUpdate = this.myLayoutMaint.LoadLastUpdate(myLastLayoutTitle);
            return this.myLastUpdate;
        }

        private void LoadDefaultDBLayout()
        {
            string template;
            long lastUpdate;
            string lastAutoLayoutTitle;

            try
            {
                template = this.myLayoutMaint.LoadDefaulLayout(this.myFormName, this.myLayoutControlName,
                                                               out lastUpdate, out lastAutoLayoutTitle);
            }
            catch (Exception e)
            {
                // On failure the fields keep their starting values, so HasDefaultLayout stays
                // false and the title stays empty.
                AppMessage.ShowErrorMessage((IWin32Window)null, e.Message);
                return;
            }
            this.myLastUpdate = lastUpdate;
            this.myLastLayoutTitle = lastAutoLayoutTitle;
            // An empty template means no default is stored for this form and control.
            if (template.Length > 0)
            {
                this.myHasDefaultLayout = true;

                RestoreLayoutFromString(template);
            }
            else
                this.myHasDefaultLayout = false;
        }

        private DevExpress.Utils.OptionsLayoutGrid GetDefaultOptionsLayoutGrid()
        {
            DevExpress.Utils.OptionsLayoutGrid options = new DevExpress.Utils.OptionsLayoutGrid();
            options.StoreAllOptions = true;
            options.StoreVisualOptions = true;
            options.StoreDataSettings = true;
            options.Columns.StoreAllOptions = true;
            options.Columns.StoreLayout = true;
            options.Columns.AddNewColumns = true;
            options.Columns.RemoveOldColumns = true;
            return options;
        }

        private void RestoreLayoutFromString(string template)
        {
            // Any exception from encoding or restoring is swallowed, so a bad template shows no
            // message and the caller cannot tell that it failed.
            try
            {
				// UTF-8 matches the encoding SaveLayout_Click uses to turn the layout into a
				// string.
				using (MemoryStream templateStream = new MemoryStream(new UTF8Encoding().GetBytes(template)))
                {
                    myLayoutControl.RestoreLayoutFromStream(templateStream);
                    templateStream.Close();                    
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Zipped copy of the layout; the constructor always fills it, because it rejects a null
        /// control before calling SaveDefaultLayout.
        /// </summary>
        byte[] myDefaultLayoutData = null;

        /// <summary>
        /// Public, so a later call replaces the copy with the current layout, and Reset then
        /// returns to that layout.
        /// </summary>
        public void SaveDefaultLayout()
        {
            if (myLayoutControl != null)
            {
                using (MemoryStream templateStream = new MemoryStream())
                {
                    myLayoutControl.SaveLayoutToStream(templateStream);
                    // Copies the whole serialized layout out of the stream before it is zipped.
                    byte[] data = new byte[templateStream.Length];
                    templateStream.Position = 0;
                    templateStream.Read(data, 0, data.Length);
                    templateStream.Close();

                    using (MemoryStream zippedDataStream = new MemoryStream())
					using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream zipStream = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(zippedDataStream))
                    {
						// Writes a single entry; ResetLayout_Click reads only the first entry
						// back.
						ICSharpCode.SharpZipLib.Zip.ZipEntry zipEntry = new ICSharpCode.SharpZipLib.Zip.ZipEntry("data");
						zipStream.PutNextEntry(zipEntry);
						zipStream.Write(data, 0, data.Length);
						// Finish completes the archive, and the bytes are copied inside the using
						// blocks because disposing the zip stream also closes the memory stream
						// beneath it.
						zipStream.Finish();
						myDefaultLayoutData = new byte[zippedDataStream.Length];
						zippedDataStream.Position = 0;
						zippedDataStream.Read(myDefaultLayoutData, 0, myDefaultLayoutData.Length);                            
                    }
                }
            }
        }

        private void SaveLayout_Click(object sender, EventArgs e)
        {
            DataTable dtLayout;

            try
            {
                dtLayout = this.myLayoutMaint.LoadLayoutList(this.myFormName, this.myLayoutControlName);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage((IWin32Window)null, ex.Message);
                return;
            }

            using (DialogSaveLayout frm = new DialogSaveLayout(dtLayout))
            {
                // Shows the dialog again after a rejected name; Cancel or any result other than OK
                // leaves without saving.
                while (frm.ShowDialog() == DialogResult.OK)
                {
                    // A title already used by a layout of another type is refused and the dialog
                    // reopens; other titles go on to be saved.
                    if (this.myLayoutMaint.GetTitleStatus(myFormName, myLayoutControlName, frm.LayoutName) == TitleStatus.ExistButNotSameType)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(CustomizeLayoutControlStringId.ErrorMessage_LayoutNameExists));
                        continue;
                    }

                    UTF8Encoding utf = new UTF8Encoding();
                    using (MemoryStream templateStream = new MemoryStream())
                    {
                        myLayoutControl.SaveLayoutToStream(templateStream);
                        byte[] template = new byte[templateStream.Length];
                        templateStream.Position = 0;
                        templateStream.Read(template, 0, template.Length);
                        templateStream.Close();
                        string templateString = utf.GetString(template);

                        try
                        {
                            // Save returns the new timestamp, which becomes LastUpdate, while
                            // myLastLayoutTitle keeps the title from the default load.
                            this.myLastUpdate = this.myLayoutMaint.Save(this.myFormName, this.myLayoutControlName, templateString, frm.LayoutName, frm.SaveAsDefault);
                        }
                        catch (AppException ex)
                        {
                            AppMessage.ShowErrorMessage(ex.Message);
                            return;
                        }
                    }
                    // Leaves the loop after a successful save so the dialog is not shown again.
                    break;
                }
            }
        }

        private void LoadLayout_Click(object sender, EventArgs e)
        {
            DataTable dtLayout;

            try
            {
                dtLayout = this.myLayoutMaint.LoadLayoutList(this.myFormName, this.myLayoutControlName);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }

            // Puts back the name captured at construction before a stored layout is applied.
            myLayoutControl.Name = myLayoutControlName;
            // With no saved layouts, an error is shown and the dialog never opens.
            if (dtLayout.Rows.Count == 0)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(CustomizeLayoutControlStringId.ErrorMessage_NoLayoutForThisGridView));
                return;
            }
            using (DialogLoadLayout frm = new DialogLoadLayout(dtLayout))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    string layoutTemplate;

                    try
                    {
                        layoutTemplate = this.myLayoutMaint.LoadLayout(frm.SelectedTitle);
                    }
                    catch (Exception ex)
                    {
                        AppMessage.ShowErrorMessage(ex.Message);
                        return;
                    }
                    // An empty template for a listed title is reported as a damaged layout rather
                    // than restored.
                    if (layoutTemplate.Length == 0)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(CustomizeLayoutControlStringId.ErrorMessage_LayoutDamaged));
                        return;
                    }
                    // Restoring here changes neither LastUpdate nor myLastLayoutTitle.
                    RestoreLayoutFromString(layoutTemplate);
                }
            }
        }

        /// <summary>
        /// Unzips the copy made by SaveDefaultLayout and applies it directly, without touching the
        /// database.
        /// </summary>
        private void ResetLayout_Click(object sender, EventArgs e)
        {            
            using (MemoryStream zippedDataStream = new MemoryStream(this.myDefaultLayoutData))            
			using (ICSharpCode.SharpZipLib.Zip.ZipInputStream zipStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(zippedDataStream))                
            {
				ICSharpCode.SharpZipLib.Zip.ZipEntry zipEntry = zipStream.GetNextEntry();
                if (zipEntry != null)
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        int count;
                        // Reads in 2048-byte chunks until Read returns 0 at the end of the entry,
                        // e.g. a 5000-byte layout takes reads of 2048, 2048 and 904 bytes.
                        byte[] bytes = new byte[2048];
                        while ((count = ((Stream)zipStream).Read(bytes, 0, bytes.Length)) > 0)
                        {
                            ms.Write(bytes, 0, count);
                        }
                        // Rewinds the stream, because the writes leave its position at the end.
                        ms.Position = 0;
                        myLayoutControl.RestoreLayoutFromStream(ms);                        
                    }
                }
            }
        }

        private void LayoutManager_Click(object sender, EventArgs e)
        {
            // The manager dialog shares this instance's LayoutMaintenance and the same form and
            // control keys.
            using (DialogLayoutManager frm = new DialogLayoutManager(this.myLayoutMaint, myFormName, myLayoutControlName))
            {
                frm.ShowDialog();
            }
        }
    }
}
