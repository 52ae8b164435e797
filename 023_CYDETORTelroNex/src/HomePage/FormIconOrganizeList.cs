/*
 * A dialog that lets the user choose which function icons a module shows and in what order. The
 * constructor splits ActionLink.FilteredFuncArr into two lists: an ordered list of shown titles on
 * the right (lsbDisplayItem) and a checked list of hidden ones on the left, using column 1 of
 * FunctionsArr. Arrow buttons move titles between the lists and reorder the right one, and Default
 * rebuilds the lists from column 2. OK writes visibility, default flags and positions back into
 * FunctionsArr and rewrites this module's segment of HomeFormHelper.StringFunctionsSetting. It
 * then saves that setting through HomeSQL, updates the ActionLink and sets isChange before
 * closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Data;
using CYDETOR.Application;


namespace CYDETOR.TelroNex.HomePage
{
    public class FormIconOrganizeList : DevExpress.XtraEditors.XtraForm
    {
        //Data
        private ActionLink myActionLink;
        /// <summary>
        /// Becomes true only in sBtnOK_Click, so the caller can read it after the dialog closes to
        /// learn whether the icon setup was applied.
        /// </summary>
        public Boolean isChange = false;
        private HomeFormHelper myHomeFormHelper;

        #region FormIconOrganizeList
        /// <summary>
        /// FormIconOrganizeList
        /// </summary>
        public FormIconOrganizeList(ActionLink actionLink, HomeFormHelper homeFormHelper)
        {
            // Controls must exist before the lists are filled below.
            InitializeComponent();
            this.AfterInitializeComponent();

            this.Icon = CYDETOR.TelroNex.Application.Icon;
            myActionLink = actionLink;
            myHomeFormHelper = homeFormHelper;

            int iResult;
            DevExpress.XtraEditors.Controls.CheckedListBoxItem items;
            System.Collections.ArrayList aItemList = new System.Collections.ArrayList();

            //Filter and put to different listbox
            iResult = -1;

            // A single null or empty entry means there is nothing to organise. Returning here
            // leaves both lists empty and skips the selection set at the end.
            if (myActionLink.FilteredFuncArr.Length == 1)
            {
                if (myActionLink.FilteredFuncArr[0] == null || myActionLink.FilteredFuncArr[0] == "")
                {
                    return;
                }
            }
            
            // A title's position in AllIconTitle is used as its row in FunctionsArr. For example,
            // "A,B,C" puts B at index 1, so B's visibility is read from FunctionsArr[1, 1].
            String[] strAlliconTitle = myActionLink.AllIconTitle.Split(new Char[] { ',' });

                for (int iCount = 0; iCount < myActionLink.FilteredFuncArr.Length; iCount++)
                {
                    if (myActionLink.FilteredFuncArr[iCount] != null && myActionLink.FilteredFuncArr[iCount] != "")
                    {                    
                        // IndexOf needs an exact match. A title missing from AllIconTitle gives -1
                        // and is treated as hidden.
                        iResult = Array.IndexOf(strAlliconTitle, myActionLink.FilteredFuncArr[iCount].ToString());

                        Boolean bShow;
                        if (iResult >= 0)
                        {
                            // Column 1 is parsed as a short and passed to
                            // CYDETOR.Data.Convert.ToBoolean. A non-numeric value there makes
                            // System.Convert.ToInt16 throw.
                            bShow = CYDETOR.Data.Convert.ToBoolean(System.Convert.ToInt16(myActionLink.FunctionsArr[iResult, 1].ToString()));
                        }
                        else
                        {
                            bShow = false;
                        }

                        // An item is built for every title, but only hidden ones keep it. Shown
                        // titles go to the right list as plain strings, in FilteredFuncArr order.
                        items = new DevExpress.XtraEditors.Controls.CheckedListBoxItem(myActionLink.FilteredFuncArr[iCount].ToString(), bShow);

                        if (bShow)
                        {
                            lsbDisplayItem.Items.Add(myActionLink.FilteredFuncArr[iCount].ToString());
                        }
                        else
                        {
                            aItemList.Add(items);
                        }
                    }

                }
            // The left list is set to ascending sort order, so the order of adding here does not
            // fix the displayed order.
            foreach (CheckedListBoxItem obj in aItemList)
            {
                checkedListBoxControl2.Items.Add(obj);
            }

            checkedListBoxControl2.SelectedIndex = 0;
        }
        #endregion

        #region Move icon position

        private void sBtnUp_Click(object sender, EventArgs e)
        {
            // Nothing happens when no item is selected (-1) or the top item (0) is selected.
            if (lsbDisplayItem.SelectedIndex < 1)
                return;

            // Swaps the selected item with the one above and moves the selection with it. For
            // example, [A,B,C] with C selected becomes [A,C,B] with index 1 selected.
            int iCount = lsbDisplayItem.SelectedIndex;
            object itemObject = lsbDisplayItem.Items[iCount - 1];

            lsbDisplayItem.Items[iCount - 1] = lsbDisplayItem.SelectedItem;
            lsbDisplayItem.Items[iCount] = itemObject;

            lsbDisplayItem.SelectedIndex = iCount - 1;
        }

        private void sBtnDown_Click(object sender, EventArgs e)
        {
            // Nothing happens with no selection or when the last item is selected, since there is
            // no item below to swap with.
            if (lsbDisplayItem.SelectedIndex == -1 || lsbDisplayItem.SelectedIndex >= lsbDisplayItem.Items.Count - 1)
                return;

            int iCount = lsbDisplayItem.SelectedIndex;
            object itemObject = lsbDisplayItem.Items[iCount + 1];

            lsbDisplayItem.Items[iCount + 1] = lsbDisplayItem.SelectedItem;
            lsbDisplayItem.Items[iCount] = itemObject;

            lsbDisplayItem.SelectedIndex = iCount + 1;
        }
        #endregion

        /// <summary>
        /// sBtnDefault_Click
        /// </summary>
        public void sBtnDefault_Click(object sender, EventArgs e)
        {
            //Cursor
            Cursor aOldCursor = System.Windows.Forms.Cursor.Current;
            // The previous cursor is kept in aOldCursor and restored at the end of the method.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            int iResult;

            //get array of all iconTitle
            String[] strAlliconTitle = myActionLink.AllIconTitle.Split(new Char[] { ',' });
            string[,] funcArr = myActionLink.FunctionsArr;

            //clear all items in lsbDisplayItem
            while (lsbDisplayItem.Items.Count != 0)
            {
                // RemoveItem moves only the selected title. Reselecting index 0 each pass empties
                // the right list one title at a time, returning each title to the left as
                // unchecked.
                lsbDisplayItem.SelectedIndex = 0;
                RemoveItem();
            }

            // Checks each left title whose FunctionsArr row has a non-null column 2 and unchecks
            // the rest. Titles not found in AllIconTitle keep whatever check state they had.
            for (int iItems = 0; iItems < checkedListBoxControl2.Items.Count; iItems++)
            {
                //Find Index base on allIconTitle
                iResult = Array.IndexOf(strAlliconTitle, checkedListBoxControl2.GetItemValue(iItems).ToString());
                
                if (iResult >= 0)
                {
                    if (funcArr[iResult, 2] != null)
                    {
                        //move to right
                        checkedListBoxControl2.SetItemChecked(iItems, true);
                    }
                    else
                    {
                        checkedListBoxControl2.SetItemChecked(iItems, false);
                    }                   
                    
                }

            }

            //Call Add Function
            AddItem();
            
            System.Windows.Forms.Cursor.Current = aOldCursor;
        }

        /// <summary>
        /// sBtnOK_Click
        /// </summary>
        public void sBtnOK_Click(object sender, EventArgs e)
        {
            // Sized for every title in both lists. Left titles missing from AllIconTitle are
            // skipped below, so the tail of this array can stay null.
            String[] strAllVisibleIcons = new String[checkedListBoxControl2.Items.Count + lsbDisplayItem.Items.Count];
            
            int iResult;
            String strConnectedItemSetting;
            int iPos;
            int iEnd;
            String mystrFilteredFunc;

            //get array of all iconTitle
            String[] strAlliconTitle = myActionLink.AllIconTitle.Split(new Char[] { ',' });
            string[,] funcArr = myActionLink.FunctionsArr;
            String[] strFunctionnSettingArr;
            int iIndex = 0;
            int iNewPos = 0;

            // The new module segment starts as "Module#" and gets each shown title plus a comma.
            // For example, module M with A and B shown builds "M#A,B," before trimming.
            strConnectedItemSetting = myActionLink.ModuleName + "#";

            //get array of default setting to compare with existing array
            strFunctionnSettingArr = myActionLink.DefaultIcons.Split(new Char[] { ',' });

            //iterate through the list box to find index and set the functionsless the /r/n
            for (int iCount = 0; iCount < lsbDisplayItem.Items.Count; iCount++)
            {
                //Find Index base on allIconTitle
                iResult = Array.IndexOf(strAlliconTitle, lsbDisplayItem.Items[iCount].ToString());
                if (iResult >= 0)
                {
                    funcArr[iResult, 1] = "1";
                    strConnectedItemSetting = strConnectedItemSetting + lsbDisplayItem.Items[iCount].ToString() + ",";

                    if (Array.IndexOf(strFunctionnSettingArr, funcArr[iResult, 0].ToString()) != -1)
                    {
                        funcArr[iResult, 2] = "D";
                    }

                    // Column 3 gets the position of the row's column 0 value in AllIconTitle, not
                    // its place in the right list. The chosen order is kept only in the segment
                    // string and in strAllVisibleIcons.
                    funcArr[iResult, 3] = System.Convert.ToString(Array.IndexOf(strAlliconTitle, funcArr[iResult, 0].ToString()));
                }

                // Shown titles are recorded first, in display order, whether or not they were
                // found in AllIconTitle.
                strAllVisibleIcons[iIndex++] = lsbDisplayItem.Items[iCount].ToString();
            }

            //Get the checked list box, iterate find set function to default or blank
            for (int iItems = 0; iItems < checkedListBoxControl2.Items.Count; iItems++)
            {
                //Find Index base on allIconTitle
                iResult = Array.IndexOf(strAlliconTitle, checkedListBoxControl2.GetItemText(iItems).ToString());
                if (iResult >= 0)
                {
                    // Hidden titles get "0" in column 1 and are appended after the shown ones in
                    // strAllVisibleIcons.
                    funcArr[iResult, 1] = "0";

                    if (Array.IndexOf(strFunctionnSettingArr, funcArr[iResult, 0].ToString()) != -1)
                    {
                        funcArr[iResult, 2] = "D"; 
                    }
                    funcArr[iResult, 3] = System.Convert.ToString(Array.IndexOf(strAlliconTitle, funcArr[iResult, 0].ToString()));

                    strAllVisibleIcons[iIndex++] = checkedListBoxControl2.GetItemText(iItems).ToString();
                }
            }

            // Trims the trailing comma, turning "M#A,B," into "M#A,B". When no title is shown the
            // segment stays "M#".
            if (strConnectedItemSetting != myActionLink.ModuleName + "#")
                strConnectedItemSetting = strConnectedItemSetting.Substring(0, strConnectedItemSetting.Length - 1);
            
            mystrFilteredFunc = "";                                


            //Concatenate stringIconDisplaySetting
            //Find IconDisplaySetting module index
            iPos = myHomeFormHelper.StringFunctionsSetting.IndexOf("@");

            //Found Value
            if (iPos != -1)
            {
                mystrFilteredFunc = myHomeFormHelper.StringFunctionsSetting.Substring(iPos, myHomeFormHelper.StringFunctionsSetting.Length - iPos);
                myHomeFormHelper.StringFunctionsSetting = myHomeFormHelper.StringFunctionsSetting.Substring(0, iPos);
            }

            // Segments are separated by ":". The search takes the segment that starts with the
            // module name followed by "#".
            iNewPos = (":" + myHomeFormHelper.StringFunctionsSetting).IndexOf(":" + myActionLink.ModuleName.ToString() + "#");

            if (iNewPos == -1)
            {
                // A module with no segment yet is appended after a colon. If the setting was
                // empty, the result begins with ":".
                myHomeFormHelper.StringFunctionsSetting = myHomeFormHelper.StringFunctionsSetting + ":" +
                    strConnectedItemSetting;
            }
            else   //module uses before
            {
                // The segment ends at the next colon, or at the end of the string when it is the
                // last segment.
                iEnd = myHomeFormHelper.StringFunctionsSetting.IndexOf(":", iNewPos);

                if (iEnd == -1)
                    iEnd = myHomeFormHelper.StringFunctionsSetting.Length;

                String strDelValue = myHomeFormHelper.StringFunctionsSetting.Substring(iNewPos, iEnd - iNewPos);
                // Only the segment found is swapped for the new one.
                myHomeFormHelper.StringFunctionsSetting = myHomeFormHelper.StringFunctionsSetting.Remove(iNewPos, strDelValue.Length).Insert(iNewPos, strConnectedItemSetting);
            } 

            // Re-attaches the "@" tail removed earlier, so that part of the setting is kept
            // unchanged.
            myHomeFormHelper.StringFunctionsSetting = myHomeFormHelper.StringFunctionsSetting + mystrFilteredFunc;            

            DBSetting aDBSetting;
            aDBSetting = myActionLink.ADBSetting;

            HomeSQL aHomeSQL = new HomeSQL(aDBSetting);
            String dbValue;
            try
            {
                // The edited setting is converted by HomeSQL and then saved. An exception from
                // either call is shown as an error message, and the method still goes on to update
                // the ActionLink and close.
                dbValue = aHomeSQL.ConvertToDisplay(myHomeFormHelper.StringFunctionsSetting, 2);
                aHomeSQL.SaveIconDisplaySetting(dbValue);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }

            // The ActionLink is updated with the edited rows, the count of shown icons, and titles
            // ordered shown-first then hidden.
            myActionLink.FunctionsArr = funcArr;
            myActionLink.VisibleIconsNo = lsbDisplayItem.Items.Count; 
            myActionLink.FilteredFuncArr = strAllVisibleIcons;

            isChange = true;
            this.Close();
        }

        private void sBtnClose_Click(object sender, EventArgs e)
        {
            // Closing here leaves isChange false. The button also carries DialogResult.Cancel from
            // the designer code.
            this.Close();
        }


        private void sBtnUncheckAll_Click(object sender, EventArgs e)
        {
            // Nothing to clear when no title is checked.
            if (checkedListBoxControl2.CheckedItems.Count == 0)
            {
                return;
            }

            for (int iItems = 0; iItems < checkedListBoxControl2.Items.Count; iItems++)
            {
                checkedListBoxControl2.SetItemChecked(iItems, false);
            }
        }

        #region Move item from right to left / right to left
        private void sBtnToRight_Click(object sender, EventArgs e)
        {
            AddItem();
        }

        private void AddItem()
        {
            // Checked items are gathered first and removed in a second loop, because removing them
            // inside the foreach would change the collection being enumerated.
            System.Collections.ArrayList alTemp = new System.Collections.ArrayList();
            foreach (CheckedListBoxItem item in checkedListBoxControl2.Items)
            {
                if (item.CheckState == CheckState.Checked)
                {
                    // Only the title value moves to the right list, not the check-list item
                    // itself.
                    lsbDisplayItem.Items.Add(item.Value);
                    alTemp.Add(item);
                }
            }
            foreach (CheckedListBoxItem item in alTemp)
            {
                item.CheckState = CheckState.Unchecked;
                checkedListBoxControl2.Items.Remove(item);
            }
        }

        private void sBtnToLeft_Click(object sender, EventArgs e)
        {
            RemoveItem();
        }

        private void RemoveItem()
        {
            // Without a selection there is nothing to move. Otherwise the title returns to the
            // left as a new unchecked item and is removed from the right.
            if (lsbDisplayItem.SelectedIndex != -1)
            {
                DevExpress.XtraEditors.Controls.CheckedListBoxItem items;
                items = new DevExpress.XtraEditors.Controls.CheckedListBoxItem(lsbDisplayItem.SelectedValue, false);
                checkedListBoxControl2.Items.Add(items);
                lsbDisplayItem.Items.Remove(lsbDisplayItem.SelectedItem);
            }
        }
        #endregion

        /// <summary>
        /// lSBDisplayItem selected index changed event
        /// </summary>
        private void lsbDisplayItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Up is disabled on the first item and Down on the last. With an empty list both
            // SelectedIndex and Count - 1 are -1, so Down is disabled.
            if (lsbDisplayItem.SelectedIndex == 0)
                sBtnUp.Enabled = false;
            else
                sBtnUp.Enabled = true;



            if (lsbDisplayItem.SelectedIndex == lsbDisplayItem.Items.Count - 1)
            {
                sBtnDown.Enabled = false;
                return;
            }

            sBtnDown.Enabled = true;
        }
        
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIconOrganizeList));
            this.sBtnDown = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnUp = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnDefault = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnUncheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.checkedListBoxControl2 = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.sBtnToLeft = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnToRight = new DevExpress.XtraEditors.SimpleButton();
            this.lsbDisplayItem = new DevExpress.XtraEditors.ListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lsbDisplayItem)).BeginInit();
            this.SuspendLayout();
            // 
            // sBtnDown
            // 
            this.sBtnDown.Image = ((System.Drawing.Image)(resources.GetObject("sBtnDown.Image")));
            this.sBtnDown.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopLeft;
            resources.ApplyResources(this.sBtnDown, "sBtnDown");
            this.sBtnDown.Name = "sBtnDown";
            this.sBtnDown.TabStop = false;
            this.sBtnDown.Click += new System.EventHandler(this.sBtnDown_Click);
            // 
            // sBtnUp
            // 
            this.sBtnUp.Image = ((System.Drawing.Image)(resources.GetObject("sBtnUp.Image")));
            this.sBtnUp.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopLeft;
            resources.ApplyResources(this.sBtnUp, "sBtnUp");
            this.sBtnUp.Name = "sBtnUp";
            this.sBtnUp.TabStop = false;
            this.sBtnUp.Click += new System.EventHandler(this.sBtnUp_Click);
            // 
            // sBtnClose
            // 
            this.sBtnClose.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.sBtnClose, "sBtnClose");
            this.sBtnClose.Name = "sBtnClose";
            this.sBtnClose.Click += new System.EventHandler(this.sBtnClose_Click);
            // 
            // sBtnDefault
            // 
            resources.ApplyResources(this.sBtnDefault, "sBtnDefault");
            this.sBtnDefault.Name = "sBtnDefault";
            this.sBtnDefault.Click += new System.EventHandler(this.sBtnDefault_Click);
            // 
            // sBtnOK
            // 
            resources.ApplyResources(this.sBtnOK, "sBtnOK");
            this.sBtnOK.Name = "sBtnOK";
            this.sBtnOK.Click += new System.EventHandler(this.sBtnOK_Click);
            // 
            // sBtnUncheckAll
            // 
            resources.ApplyResources(this.sBtnUncheckAll, "sBtnUncheckAll");
            this.sBtnUncheckAll.Name = "sBtnUncheckAll";
            this.sBtnUncheckAll.Click += new System.EventHandler(this.sBtnUncheckAll_Click);
            // 
            // checkedListBoxControl2
            // 
            this.checkedListBoxControl2.CheckOnClick = true;
            this.checkedListBoxControl2.ItemHeight = 17;
            resources.ApplyResources(this.checkedListBoxControl2, "checkedListBoxControl2");
            this.checkedListBoxControl2.Name = "checkedListBoxControl2";
            this.checkedListBoxControl2.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            // 
            // sBtnToLeft
            // 
            resources.ApplyResources(this.sBtnToLeft, "sBtnToLeft");
            this.sBtnToLeft.Name = "sBtnToLeft";
            this.sBtnToLeft.TabStop = false;
            this.sBtnToLeft.Click += new System.EventHandler(this.sBtnToLeft_Click);
            // 
            // sBtnToRight
            // 
            resources.ApplyResources(this.sBtnToRight, "sBtnToRight");
            this.sBtnToRight.Name = "sBtnToRight";
            this.sBtnToRight.TabStop = false;
            this.sBtnToRight.Click += new System.EventHandler(this.sBtnToRight_Click);
            // 
            // lsbDisplayItem
            // 
            resources.ApplyResources(this.lsbDisplayItem, "lsbDisplayItem");
            this.lsbDisplayItem.Name = "lsbDisplayItem";
            this.lsbDisplayItem.SelectedIndexChanged += new System.EventHandler(this.lsbDisplayItem_SelectedIndexChanged);
            // 
            // FormIconOrganizeList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lsbDisplayItem);
            this.Controls.Add(this.sBtnToLeft);
            this.Controls.Add(this.sBtnToRight);
            this.Controls.Add(this.checkedListBoxControl2);
            this.Controls.Add(this.sBtnUncheckAll);
            this.Controls.Add(this.sBtnOK);
            this.Controls.Add(this.sBtnDefault);
            this.Controls.Add(this.sBtnClose);
            this.Controls.Add(this.sBtnDown);
            this.Controls.Add(this.sBtnUp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormIconOrganizeList";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lsbDisplayItem)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The left list of hidden titles. Checked entries are the ones AddItem moves right.
        /// </summary>
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControl2;
        /// <summary>
        /// The right list of shown titles. Its order is the order saved by sBtnOK_Click.
        /// </summary>
        private DevExpress.XtraEditors.ListBoxControl lsbDisplayItem;
        private DevExpress.XtraEditors.SimpleButton sBtnClose;
        private DevExpress.XtraEditors.SimpleButton sBtnDefault;
        private DevExpress.XtraEditors.SimpleButton sBtnDown;
        private DevExpress.XtraEditors.SimpleButton sBtnOK;
        private DevExpress.XtraEditors.SimpleButton sBtnToLeft;
        private DevExpress.XtraEditors.SimpleButton sBtnToRight;
        private DevExpress.XtraEditors.SimpleButton sBtnUncheckAll;
        private DevExpress.XtraEditors.SimpleButton sBtnUp;
        #endregion
    }
}
