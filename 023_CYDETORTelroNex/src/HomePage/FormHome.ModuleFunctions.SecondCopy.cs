/*
 * Builds the per-group function panels of the home page, swaps them into view, opens or closes the
 * home-point panels and runs the quick search box. Each Refresh method rebuilds its group only
 * when that group's function form already exists, by calling its Create method. Each Create method
 * calls CreateModule to replace the GroupDtl with a fresh ActionLink and a null form, then
 * CreateMainFunctionsForm to fill that link from the group's comma lists and build a hidden
 * FormMainFunctions. ChangeFunction moves a built form's panWhole into panFunctions, and
 * ExecuteSearch turns a typed fragment into one code for an account or stock item inquiry.
 */
using System;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.HomePage;
using CYDETOR.TelroNex.MainPageOrganizer;
using CYDETOR.TelroNex.Common;
using CYDETOR.Utils;

namespace CYDETOR.TelroNex.HomePage
{
    public partial class FormHome : System.Windows.Forms.Form
    {
        #region Private Method

        /// <summary>
        /// Turns the group's comma lists into one row per function. For example, all "A,B,C",
        /// visible "A,C" and default "B" give rows A/"1"/null/"0", B/"0"/"D"/"1" and
        /// C/"1"/null/"2", with VisibleNo 2 and AllIconTitle "A,B,C".
        /// </summary>
        private void CreateMainFunctionsForm(ref GroupDtl moduleDtl)
        {
            // Starts at -1 because the loop pre-increments it, so the first row is 0. The same
            // counter is also stored as the position.
            int t = -1;
            int VisibleNo = 0;
            
            string[,] FunArr;
            string AllIconTitle = "";
            // Split does not trim, so " B" will not match "B" in the other lists. An empty string
            // still yields one empty entry, so the array always has at least one row.
            string[] strFunctions = moduleDtl.strModAllFunctions.Split(new char[] { ',' }); //All Icon Name (with toolTips)
            string[] strLstVisibleFunctions = moduleDtl.strModVisibleFunctions.Split(new char[] { ',' });
            string[] strLstDefaultFunctions = moduleDtl.strModDefaultFunctions.Split(new char[] { ',' });
            string[] strLstFilteredFunctions = moduleDtl.strModFilteredFunctions.Split(new char[] { ',' });
            string[] strLstFunctionImage = moduleDtl.arrFunctionImage;
            
            ActionLink ClassActionLink = moduleDtl.classActionLink;

            // Column 2 stays null for functions that are not defaults. Only "D" is ever written
            // there.
            FunArr = new string[(strFunctions.Length), 4]; //Function name, visible flag, default flag, position
            
            foreach (string functionName in strFunctions)
            {
                FunArr[++t, 0] = functionName;  //Full list of Functions 

                //For Visible and Hide 1 = visible, 0 = hide
                if (Array.IndexOf(strLstVisibleFunctions, functionName) != -1)
                {
                    // VisibleNo counts matches from the full list, so a visible name that is
                    // missing from the full list is not counted.
                    FunArr[t, 1] = "1";
                    VisibleNo++;
                }
                else
                {
                    FunArr[t, 1] = "0";
                }

                //Default functions are marked with "D"
                if (Array.IndexOf(strLstDefaultFunctions, functionName) != -1)
                {
                    FunArr[t, 2] = "D";
                }

                //Position
                FunArr[t, 3] = t.ToString();
                AllIconTitle = AllIconTitle + "," + functionName;
            }

            // ClassActionLink is the object held by moduleDtl, so these assignments fill that
            // group's link before it is handed to the form.
            ClassActionLink.FunctionsArr = (FunArr);
            ClassActionLink.FilteredFuncArr = (strLstFilteredFunctions);
            ClassActionLink.IconImageArr = (strLstFunctionImage);
            ClassActionLink.VisibleIconsNo = (VisibleNo);
            ClassActionLink.DefaultIcons = (moduleDtl.strModDefaultFunctions);
            ClassActionLink.ADBSetting = (myDBSetting);
            ClassActionLink.NewExecute = (myNewExecute);
            ClassActionLink.ListExecute  = (myListExecute);
            // AllIconTitle holds at least "," because strFunctions is never empty, so Substring(1,
            // Length - 1) cannot fail. A lone empty entry gives "".
            ClassActionLink.AllIconTitle = (AllIconTitle.Substring(1, AllIconTitle.Length - 1));
            ClassActionLink.ReportLinkExecute = (myReportLinkExecute);
            ClassActionLink.ReportLinkName = (moduleDtl.strModReportLinks);
            ClassActionLink.VisibleReportLink = (moduleDtl.strModVisibleReportLinks);
            ClassActionLink.ModuleName = (moduleDtl.groupName);

            // The form is built and hidden at once. ChangeFunction later moves its panWhole into
            // panFunctions, while the form itself stays hidden.
            moduleDtl.formMainFunctions = new FormMainFunctions(ClassActionLink, myHomeFormHelper);
            moduleDtl.formMainFunctions.Hide();
        }

        /// <summary>
        /// A group that has never been built is skipped. A built one is rebuilt from the current
        /// main-page group, with a new GroupDtl and a new form.
        /// </summary>
        public void RefreshCustomerGroup()
        {
            if (custModule.formMainFunctions != null)
            {
                CreateCustomerModuleNFunctionForm();
            }
        }

        public void RefreshSupplierGroup()
        {
            if (supplierModule.formMainFunctions != null)
            {
                CreateSupplierModuleNFunctionForm();
            }
        }

        public void RefreshStockGroup()
        {
            if (stockModule.formMainFunctions != null)
            {
                CreateStockModuleNFunctionForm();
            }
        }

        public void RefreshBankingGroup()
        {
            if (bankingGLModule.formMainFunctions != null)
            {
                CreateBankingModuleNFunctionForm();
            }
        }

        public void RefreshMyFavoriteGroup()
        {
            if (myFavoriteModule.formMainFunctions != null)
            {
                CreateMyFavoriteModuleNFunctionForm();
            }
        }

        /// <summary>
        /// The order matters. CreateModule replaces custModule with a record whose form is null,
        /// and CreateMainFunctionsForm then fills its link and creates the form.
        /// </summary>
        private void CreateCustomerModuleNFunctionForm()
        {
            CreateModule(ref custModule, myMainPage.CustomerGroup, ref myLinkCustomer, ref myReportCustomer);
            CreateMainFunctionsForm(ref custModule);
        }

        private void CreateSupplierModuleNFunctionForm()
        {
            CreateModule(ref supplierModule, myMainPage.SupplierGroup, ref myLinkSupplier, ref myReportSupplier);
            CreateMainFunctionsForm(ref supplierModule);
        }

        private void CreateStockModuleNFunctionForm()
        {
            CreateModule(ref stockModule, myMainPage.StockGroup, ref myLinkStock, ref myReportStock);
            CreateMainFunctionsForm(ref stockModule);
        }

        private void CreateMyFavoriteModuleNFunctionForm()
        {
            CreateModule(ref myFavoriteModule, myMainPage.MyFavoriteGroup, ref myLinkMyFavorite, ref myReportMyFavorite);
            CreateMainFunctionsForm(ref myFavoriteModule);
        }

        private void CreateBankingModuleNFunctionForm()
        {
            CreateModule(ref bankingGLModule, myMainPage.BankingGLGroup, ref myLinkBankingGL, ref myReportBankingGL);
            CreateMainFunctionsForm(ref bankingGLModule);
        }

        /// <summary>
        /// All three ref parameters write back to FormHome fields. The group record is replaced,
        /// and the link and report strings keep whatever DisplaySettingChecking leaves in them
        /// after it checks them against the group's full function and report lists.
        /// </summary>
        private void CreateModule(ref GroupDtl myGroupModule, CYDETOR.TelroNex.MainPageOrganizer.FunctionGroup myGroup, ref string myLink, ref string myReport)
        {
            FormMainFunctions myFormMainFunctions = null;
            ActionLink myClassActionLink = new ActionLink();

            //for function shortcut
            string myGroupFunction = myGroup.AllFunctions;
            DisplaySettingChecking(ref myLink, myGroupFunction);

            //for report shortcut
            DisplaySettingChecking(ref myReport, myGroup.AllReports);

            // The form argument is always null here. CreateMainFunctionsForm assigns the real form
            // afterwards.
            myGroupModule = new GroupDtl(myGroup, myGroupFunction, myLink, myReport, myClassActionLink, myFormMainFunctions);
            
        }

        /// <summary>
        /// When panFunctions has a handle, Invoke runs the reparenting on the UI thread. Without a
        /// handle Invoke would throw, so the same two steps run directly.
        /// </summary>
        private void ChangeFunction(FormMainFunctions formFunctions, string title)
        {
            if (panFunctions.IsHandleCreated && !panFunctions.IsDisposed)
            {
                panFunctions.Invoke(new Action(
                    delegate
                    {
                        // Setting Parent moves panWhole out of its hidden form into panFunctions.
                        // BringToFront then puts it on top of any panel moved there earlier.
                        formFunctions.panWhole.Parent = panFunctions;
                        formFunctions.panWhole.BringToFront();
                    }));
            }
            else
            {
                formFunctions.panWhole.Parent = panFunctions;
                formFunctions.panWhole.BringToFront();
            }

            lblContentTitle.Text = title;
        }

        /// <summary>
        /// A malformed URL makes the Uri constructor throw. That is swallowed, so the browser keeps
        /// its current page.
        /// </summary>
        private void Navigate(String url) 
        {
            try
            {
                webContent.Url = new System.Uri(url);
            }
            catch (Exception) 
            {
                return;
            }
        }
        
        /// <summary>
        /// An iconIndex that converts to 1 means open, and any other value means closed. The same
        /// index also picks the arrow image from imageCollection1.
        /// </summary>
        private void ResetHeightHomePoint1()
        {
            if (CYDETOR.Data.Convert.ToInt32(myBankBook.iconIndex) == 1)
            {
                myCriteria.HomePoint1PanelISOpen = true;
            }
            else
            {
                myCriteria.HomePoint1PanelISOpen = false;
            }
            
            panHomePointContent1.Visible = myCriteria.HomePoint1PanelISOpen;

            //Keep the Position .....
            panSpace1.Visible = panHomePointContent1.Visible;
            // The spacer and splitter follow the content panel's visibility, so the three appear
            // and vanish together. Each is re-docked to the top.
            panSpace1.Dock = DockStyle.Top;

            splitterPoint1.Visible = panHomePointContent1.Visible;
            splitterPoint1.Dock = DockStyle.Top;

            picBankBookManagerGrid.Image = this.imageCollection1.Images[myBankBook.iconIndex];
        }

        /// <summary>
        /// Follows the same pattern as ResetHeightHomePoint1, but for the overdue AR invoice panel
        /// and HomePoint2PanelISOpen.
        /// </summary>
        private void ResetHeightHomePoint2()
        {
            if (CYDETOR.Data.Convert.ToInt32(myOverdueARINV.iconIndex) == 1)
            {
                myCriteria.HomePoint2PanelISOpen = true;
            }
            else
            {
                myCriteria.HomePoint2PanelISOpen = false;
            }

            panHomePointContent2.Visible = myCriteria.HomePoint2PanelISOpen;

            //Keep the Position .....
            panSpace2.Visible = panHomePointContent2.Visible;
            panSpace2.Dock = DockStyle.Top;

            splitterPoint2.Visible = panHomePointContent2.Visible;
            splitterPoint2.Dock = DockStyle.Top;

            picARInvoiceGrid.Image = this.imageCollection1.Images[myOverdueARINV.iconIndex];
        }

        /// <summary>
        /// Follows the same pattern for the overdue AP invoice panel and HomePoint3PanelISOpen.
        /// </summary>
        private void ResetHeightHomePoint3()
        {
            if (CYDETOR.Data.Convert.ToInt32(myOverdueAPINV.iconIndex) == 1)
            {
                myCriteria.HomePoint3PanelISOpen = true;
            }
            else
            {
                myCriteria.HomePoint3PanelISOpen = false;
            }

            panHomePointContent3.Visible = myCriteria.HomePoint3PanelISOpen;

            //Keep the Position .....
            panSpace3.Visible = panHomePointContent3.Visible;
            panSpace3.Dock = DockStyle.Top;

            splitterPoint3.Visible = panHomePointContent3.Visible;
            splitterPoint3.Dock = DockStyle.Top;

            picAPInvoiceGrid.Image = this.imageCollection1.Images[myOverdueAPINV.iconIndex];
        }

        /// <summary>
        /// Follows the same pattern for the reorder advice panel and HomePoint4PanelISOpen.
        /// </summary>
        private void ResetHeightHomePoint4()
        {
            if (CYDETOR.Data.Convert.ToInt32(myReorderAdvice.iconIndex) == 1)
            {
                myCriteria.HomePoint4PanelISOpen = true;
            }
            else
            {
                myCriteria.HomePoint4PanelISOpen = false;
            }

            panHomePointContent4.Visible = myCriteria.HomePoint4PanelISOpen;

            //Keep the Position .....
            panSpace4.Visible = panHomePointContent4.Visible;
            panSpace4.Dock = DockStyle.Top;


            splitterPoint4.Visible = panHomePointContent4.Visible;
            splitterPoint4.Dock = DockStyle.Top;

            picReorderAdviceGrid.Image = this.imageCollection1.Images[myReorderAdvice.iconIndex];
        }

        #endregion Private Method

        /// <summary>
        /// Searches by account when the combo index is 0 and by item when it is 1. Blank input
        /// returns at once. A failed query shows its message and returns. No rows gives a not-found
        /// message. One row takes its first column as the code, and several rows let the user
        /// choose one in FormSearchResult. Only a non-empty code starts the inquiry.
        /// </summary>
        private void ExecuteSearch()
        {
            DataTable dtRecord = new DataTable("SearchResult");
            if (txtSearch.Text.Trim() == string.Empty)
                return;

            string strCode = string.Empty;
            // The % signs on both sides form a contains pattern, so "ABC" becomes "%ABC%". The
            // untrimmed text is used, so surrounding spaces stay in the pattern.
            string strSearch = "%" + txtSearch.Text.ToString() + "%";

            try
            {
                switch (comboBoxSearch.SelectedIndex)
                {
                    // Any other combo index leaves the empty table, which leads to the item
                    // not-found message.
                    case 0: dtRecord = myHomeSQL.AccountInquiry(strSearch); break;
                    case 1: dtRecord = myHomeSQL.ItemInquiry(strSearch); break;
                }
            }
            catch(Exception eE)
            {
                AppMessage.ShowErrorMessage(eE.Message);
                return;
            }

            if (dtRecord.Rows.Count == 0)
            {
                if (comboBoxSearch.SelectedIndex == 0)
                    AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_AccountNotFound));
                else
                    AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_ItemNotFound));
            }
            else if (dtRecord.Rows.Count == 1)
            {
                // With one match the user is not asked. The first column of that row is taken as
                // the code.
                strCode = dtRecord.Rows[0][0].ToString();
            }
            else if (dtRecord.Rows.Count > 1)
            {
                using (FormSearchResult form = new FormSearchResult(dtRecord))
                {
                    // If the dialog closes without a choice, Code decides whether anything runs,
                    // because only a non-empty code reaches the inquiry switch.
                    form.ShowDialog();
                    strCode = form.Code;
                }
            }

            if (strCode != string.Empty)
            {
                switch (comboBoxSearch.SelectedIndex)
                {
                    case 0: CYDETOR.TelroNex.Controller.CommandCenter.InquireAccount(strCode); break;
                    case 1: CYDETOR.TelroNex.Controller.CommandCenter.InquireStockItem(strCode); break;
                }
            }
            // Focus returns to the search box on every path that gets past the query, whether or
            // not a code was found.
            txtSearch.Focus();
        }
    }
}
