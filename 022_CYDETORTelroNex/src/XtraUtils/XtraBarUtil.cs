/*
 * Merges a source BarManager's main menu into a form's own menu bar. It reuses the first dock
 * control on the form whose manager has a main menu, or builds a manager with a top menu bar. It
 * then copies the source's menu options, merges the source main menu bar into the form's bar and
 * appends the given caption to the form title. AddWindowMenu hands the form's first bar manager to
 * ThreadForm.AddWindowMenu. Both methods look only at the form's direct child controls.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;
using CYDETOR.Application;
using System.ComponentModel;

namespace CYDETOR.TelroNex.XtraUtils
{
    /// <summary>
    /// Utilities for working with DevExpress' XtraBars.
    /// </summary>
    public class XtraBarUtil
    {
        public static void MergeMainMenu(System.Windows.Forms.Form frm, BarManager myBarManager, string mainFormCaption)
        {
            // Default bar and docking appearances are applied before any manager is found or
            // created.
            CYDETOR.Application.ThreadForm.SetDefaultBarAndDockingControllerAppearances();

            BarManager myManager = null;
            // Search bar manager with menu in the frm
            foreach (System.Windows.Forms.Control ctrl in frm.Controls)
            {
                // Only a dock control whose manager already has a main menu is accepted, so a
                // toolbar-only manager is not reused.
                if (ctrl is BarDockControl && (ctrl as BarDockControl).Manager != null && (ctrl as BarDockControl).Manager.MainMenu != null)
                {
                    myManager = (ctrl as BarDockControl).Manager;
                    break;
                }
            }
            // When no manager is found, one is built with four dock controls and a single bar
            // docked at the top. BeginInit/EndInit and SuspendLayout/ResumeLayout bracket the
            // setup so it takes effect as one change.
            if (myManager == null)
            {
                // Create bar manager
                myManager = new BarManager();
                DevExpress.XtraBars.BarDockControl barDockControlTop = new DevExpress.XtraBars.BarDockControl();
                DevExpress.XtraBars.BarDockControl barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
                DevExpress.XtraBars.BarDockControl barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
                DevExpress.XtraBars.BarDockControl barDockControlRight = new DevExpress.XtraBars.BarDockControl();
                DevExpress.XtraBars.Bar bar1 = new DevExpress.XtraBars.Bar();
                ((System.ComponentModel.ISupportInitialize)(myManager)).BeginInit();
                frm.SuspendLayout();
                //
                // myManager
                //
                myManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
                bar1});
                myManager.DockControls.Add(barDockControlTop);
                myManager.DockControls.Add(barDockControlBottom);
                myManager.DockControls.Add(barDockControlLeft);
                myManager.DockControls.Add(barDockControlRight);
                // Setting Form binds the manager to this form, and MainMenu marks bar1 as the bar
                // that later receives the merge.
                myManager.Form = frm;
                myManager.MainMenu = bar1;
                // 
                // bar1
                // 
                bar1.BarName = "MainMenu";
                bar1.DockCol = 0;
                bar1.DockRow = 0;
                bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
                bar1.FloatLocation = new System.Drawing.Point(15, 270);
                bar1.OptionsBar.MultiLine = true;
                bar1.OptionsBar.UseWholeRow = true;
                bar1.Text = "Main Menu";
                // The dock controls must be in the form's Controls collection for the bars to
                // show, and so that later calls find this manager through the search above.
                frm.Controls.Add(barDockControlLeft);
                frm.Controls.Add(barDockControlRight);
                frm.Controls.Add(barDockControlBottom);
                frm.Controls.Add(barDockControlTop);
                frm.ResumeLayout();
                ((System.ComponentModel.ISupportInitialize)(myManager)).EndInit();
            }

            // These menu options are copied on every call, so the form's menus behave like those
            // of the source manager.
            myManager.ShowFullMenus = myBarManager.ShowFullMenus;
            myManager.ShowFullMenusAfterDelay = myBarManager.ShowFullMenusAfterDelay;
            myManager.MenuAnimationType = myBarManager.MenuAnimationType;
            myManager.LargeIcons = myBarManager.LargeIcons;
            myManager.ShowScreenTipsInToolbars = myBarManager.ShowScreenTipsInToolbars;
            myManager.ShowShortcutInScreenTips = myBarManager.ShowShortcutInScreenTips;
            myManager.AllowCustomization = myBarManager.AllowCustomization;
            myManager.AllowQuickCustomization = myBarManager.AllowQuickCustomization;

            // A newly built manager always has a main menu, so this check only skips the merge
            // when the source has no main menu.
            if (myManager.MainMenu != null && myBarManager.MainMenu != null)
            {
                Bar myBar = myManager.MainMenu;
                // Merge brings the source bar's items into the form's bar. The indents and bar
                // options are then copied so the merged menu is laid out like the source.
                myBar.Merge(myBarManager.MainMenu);
                myBar.BarItemHorzIndent = myBarManager.MainMenu.BarItemHorzIndent;
                myBar.BarItemVertIndent = myBarManager.MainMenu.BarItemVertIndent;
                myBar.OptionsBar.Assign(myBarManager.MainMenu.OptionsBar);
            }
            // The caption is appended on every call, so calling twice on the same form adds it
            // twice.
            frm.Text = frm.Text + " - " + mainFormCaption;
        }

        public static void AddWindowMenu(System.Windows.Forms.Form frm)
        {
            foreach (System.Windows.Forms.Control ctrl in frm.Controls)
            {
                // Unlike MergeMainMenu, this takes the first manager regardless of whether it has
                // a main menu. If no dock control has a manager, nothing happens.
                if (ctrl is BarDockControl && (ctrl as BarDockControl).Manager != null)
                {
                    CYDETOR.Application.ThreadForm.AddWindowMenu((ctrl as BarDockControl).Manager);
                    break;
                }
            }
        }



    }
}
