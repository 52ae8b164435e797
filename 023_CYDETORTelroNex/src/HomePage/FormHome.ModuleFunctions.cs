/*
 * Builds the function panels for the customer, supplier, stock, banking and favourite groups,
 * swaps them into the content area, loads paged news and tips from a web service, toggles the four
 * home-point panels and runs the quick account and item search. A module is built in two steps:
 * CreateModule makes a GroupDtl from a FunctionGroup and the saved display settings, then
 * CreateMainFunctionsForm turns its comma lists into a function table on an ActionLink and creates
 * a hidden FormMainFunctions. News and tips each keep a page counter, myNewsCurrentLoop or
 * myTipsCurrentLoop, that every load advances. Panel changes go through Invoke when the caller is
 * off the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using CYDETOR.TelroNex.MainPageOrganizer;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controller;
using System.Web.Services.Protocols;
using ConvertUtil = CYDETOR.Data.Convert;
using CYDETOR.Localization;
using CYDETOR.Utils;

namespace CYDETOR.TelroNex.HomePage
{
    public partial class FormHome : Form
    {
        #region Function

        /// <summary>
        /// Turns the module's comma lists into a table with one row per function: title, "1" if
        /// visible or "0", "D" if default or null, and the original position. Example: all "A,B,C",
        /// visible "B", default "C" gives [A,0,null,0], [B,1,null,1], [C,0,D,2], VisibleIconsNo 1
        /// and AllIconTitle "A,B,C". Membership is tested with Array.IndexOf, so a duplicated title
        /// gets its own row each time. An empty list still splits into one empty title, so one row
        /// exists.
        /// </summary>
        private void CreateMainFunctionsForm(ref GroupDtl moduleDtl)
        {
            // Starts at -1 so the pre-increment below gives the first title row 0.
            int mod = -1;
            int iconCount = 0;
            String[,] tempAllFunc;
            String _AllIconTitle = "";

            String[] allFunc = moduleDtl.strModAllFunctions.Split(',');
            String[] visibleFunc = moduleDtl.strModVisibleFunctions.Split(',');
            String[] defaultFunc = moduleDtl.strModDefaultFunctions.Split(',');
            String[] filteredFunc = moduleDtl.strModFilteredFunctions.Split(',');

            tempAllFunc = new string[allFunc.Length, 4];
            foreach (string title in allFunc)
            {
                tempAllFunc[++mod, 0] = title;
                if (Array.IndexOf(visibleFunc, title) != -1)
                {
                    tempAllFunc[mod, 1] = "1";
                    iconCount++;
                }
                else
                {
                    tempAllFunc[mod, 1] = "0";
                }
                if (Array.IndexOf(defaultFunc, title) != -1)
                {
                    tempAllFunc[mod, 2] = "D";
                }
                tempAllFunc[mod, 3] = mod.ToString();
                // Each title gets a leading comma; the first one is cut off when AllIconTitle is
                // set. Split always returns at least one element, so the string is never empty
                // there.
                _AllIconTitle += "," + title;
            }
            // From here on, the ActionLink carries the table, icon images and the form's own
            // executors and database setting into the new functions form.
            moduleDtl.classActionLink.FunctionsArr = tempAllFunc;

            moduleDtl.classActionLink.FilteredFuncArr = filteredFunc;
            moduleDtl.classActionLink.IconImageArr = moduleDtl.arrFunctionImage;
            moduleDtl.classActionLink.VisibleIconsNo = iconCount;
            moduleDtl.classActionLink.DefaultIcons = moduleDtl.strModDefaultFunctions;
            moduleDtl.classActionLink.ADBSetting = myDBSetting;
            moduleDtl.classActionLink.NewExecute = myNewExecute;
            moduleDtl.classActionLink.ListExecute = myListExecute;
            moduleDtl.classActionLink.AllIconTitle = _AllIconTitle.Substring(1, _AllIconTitle.Length - 1);
            moduleDtl.classActionLink.ReportLinkExecute = myReportLinkExecute;
            moduleDtl.classActionLink.ReportLinkName = moduleDtl.strModReportLinks;
            moduleDtl.classActionLink.VisibleReportLink = moduleDtl.strModVisibleReportLinks;
            moduleDtl.classActionLink.ModuleName = moduleDtl.groupName;

            // Created hidden; ChangeFunction later moves its panWhole into panFunctions to show
            // it.
            moduleDtl.formMainFunctions = new FormMainFunctions(moduleDtl.classActionLink, myHomeFormHelper);
            moduleDtl.formMainFunctions.Hide();
        }

        /// <summary>
        /// Rebuilds the customer module only if its functions form was built before; the rebuild
        /// replaces the whole GroupDtl with a new ActionLink and a new form.
        /// </summary>
        public void RefreshCustomerGroup()
        {
            if (custModule.formMainFunctions != null)
            {
                CreateCustomerModuleNFunctionForm();
            }
        }

        /// <summary>
        /// Same rule as RefreshCustomerGroup, for the supplier module.
        /// </summary>
        public void RefreshSupplierGroup()
        {
            if (supplierModule.formMainFunctions != null)
            {
                CreateSupplierModuleNFunctionForm();
            }
        }

        /// <summary>
        /// Same rule as RefreshCustomerGroup, for the stock module.
        /// </summary>
        public void RefreshStockGroup()
        {
            if (stockModule.formMainFunctions != null)
            {
                CreateStockModuleNFunctionForm();
            }
        }

        /// <summary>
        /// Same rule as RefreshCustomerGroup, for the banking module.
        /// </summary>
        public void RefreshBankingGroup()
        {
            if (bankingGLModule.formMainFunctions != null)
            {
                CreateBankingModuleNFunctionForm();
            }
        }

        /// <summary>
        /// Same rule as RefreshCustomerGroup, for the favourite module.
        /// </summary>
        public void RefreshMyFavoriteGroup()
        {
            if (myFavoriteModule.formMainFunctions != null)
            {
                CreateMyFavoriteModuleNFunctionForm();
            }
        }

        /// <summary>
        /// CreateModule must run first because it assigns the GroupDtl that CreateMainFunctionsForm
        /// then reads and completes. The link and report setting fields go by ref so they can be
        /// rewritten during the check.
        /// </summary>
        private void CreateCustomerModuleNFunctionForm()
        {
            CreateModule(ref this.custModule, myMainPage.CustomerGroup, ref myLinkCustomer, ref myReportCustomer);
            CreateMainFunctionsForm(ref this.custModule);
        }

        private void CreateSupplierModuleNFunctionForm()
        {
            CreateModule(ref this.supplierModule, myMainPage.SupplierGroup, ref myLinkSupplier,
                ref myReportSupplier);
            CreateMainFunctionsForm(ref this.supplierModule);
        }

        private void CreateStockModuleNFunctionForm()
        {
            CreateModule(ref this.stockModule, myMainPage.StockGroup, ref myLinkStock,
                ref myReportStock);
            CreateMainFunctionsForm(ref this.stockModule);
        }

        private void CreateMyFavoriteModuleNFunctionForm()
        {
            CreateModule(ref this.myFavoriteModule, myMainPage.MyFavoriteGroup, ref myLinkMyFavorite,
                ref myReportMyFavorite);
            CreateMainFunctionsForm(ref this.myFavoriteModule);
        }

        private void CreateBankingModuleNFunctionForm()
        {
            CreateModule(ref this.bankingGLModule, myMainPage.BankingGLGroup, ref myLinkBankingGL,
                ref myReportBankingGL);
            CreateMainFunctionsForm(ref this.bankingGLModule);
        }

        /// <summary>
        /// Each of the function and report settings passes through DisplaySettingChecking by ref
        /// against what the group offers, before the GroupDtl is built. The GroupDtl starts with a
        /// fresh ActionLink and a null form; CreateMainFunctionsForm fills in the form.
        /// </summary>
        private void CreateModule(ref GroupDtl myGroupModule, FunctionGroup myGroup, ref string myLink,
            ref string myReport)
        {
            FormMainFunctions formmainfunctions = null;
            ActionLink classactionlink = new ActionLink();
            string funcLink = ((FunctionGroup)myGroup).AllFunctions;
            DisplaySettingChecking(ref myLink, funcLink);
            DisplaySettingChecking(ref myReport, myGroup.AllReports);
            myGroupModule = new GroupDtl(myGroup, funcLink, myLink, myReport, classactionlink,
                formmainfunctions);
        }

        /// <summary>
        /// Shows a module's functions by moving its panWhole into panFunctions and bringing it to
        /// the front, covering any panel shown before. Once the panel has a handle, the move goes
        /// through Invoke; before that Invoke would throw, so the move is done directly. The title
        /// label is set directly in both cases.
        /// </summary>
        private void ChangeFunction(FormMainFunctions formFunctions, string title)
        {
            if (panFunctions.IsHandleCreated && !panFunctions.IsDisposed)
            {
                panFunctions.Invoke(
                    new Action
                    (delegate()
                    {
                        formFunctions.panWhole.Parent = panFunctions;
                        formFunctions.panWhole.BringToFront();
                    }
                    )
                );
            }
            else
            {
                formFunctions.panWhole.Parent = panFunctions;
                formFunctions.panWhole.BringToFront();                
            }
            lblContentTitle.Text = title;
        }

        private void Navigate()
        {
            #region News and Tips

            // News loads before tips; each call fetches the page at its own counter.
            ConstructNewsTips(true);
            ConstructNewsTips(false);

            #endregion
        }

        /// <summary>
        /// Loads one page of five news or tips rows and appends a control for each. It returns at
        /// once when there is no web service. The page count is the row count divided by five,
        /// rounded up: 12 news rows give 12/5 = 2 plus 1 for the remainder, so 3 pages. The offset
        /// is counter times five, so page 0 reads rows from 0 and page 1 from 5.
        /// </summary>
        private void ConstructNewsTips(Boolean isNews)
        {
            if (myWebServices == null)
            {
                return;
            }
            try
            {
                int displayCount = 5;
                int totalCount = ConvertUtil.ToInt32(myWebServices.GetNews2RowCount());
                int totalTipsCount = ConvertUtil.ToInt32(myWebServices.GetTipsTableRowCount());
                int totalLoop = totalCount / displayCount + (totalCount % displayCount > 0 ? 1 : 0);
                if (!isNews)
                {
                    totalLoop = totalTipsCount / displayCount + (totalTipsCount % displayCount > 0 ? 1 : 0);
                }

                DataTable dt = null;
                if (isNews)
                {
                    dt = myWebServices.GetNews2Table(displayCount, myNewsCurrentLoop * displayCount);
                }
                else
                {
                    dt = myWebServices.GetTipsTable(displayCount, myTipsCurrentLoop * displayCount);
                }

                // With zero rows nothing is added and an existing "show more" label stays in
                // place.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];

                    if (isNews)
                    {
                        // The old "show more" label is taken out before items are added; a new one
                        // is added after the loop if more pages remain.
                        if (panelNews.InvokeRequired)
                        {
                            panelNews.Invoke(new Action(() =>
                            {
                                if (panelNews.Controls.Contains(lblNewsLoadMore))
                                {
                                    panelNews.Controls.Remove(lblNewsLoadMore);
                                }
                            }));
                        }
                        else
                        {
                            if (panelNews.Controls.Contains(lblNewsLoadMore))
                            {
                                panelNews.Controls.Remove(lblNewsLoadMore);
                            }
                        }

                        NewsUserControl ucNews = new NewsUserControl();
                        Image img = null;
                        // The image column may be DBNull; the item then has no picture, and
                        // byteArrayToImage gives null for bytes it cannot decode.
                        if (dr["Image"] != System.DBNull.Value)
                        {
                            img = byteArrayToImage((Byte[])dr["Image"]);
                        }
                        ucNews.Initialize(
                            myDBSetting, 
                            ConvertUtil.ToDateTime(dr["Date"]),
                            dr["Title"].ToString(),
                            dr["News"].ToString(),
                            dr["URL"].ToString(),
                            img,
                            myProductID,
                            myEdition);
                        // Docked controls are laid out from the back of the z-order forward.
                        // Putting each new item at child index 0 docks it last, so it sits below
                        // earlier items and rows stay in fetch order across pages.
                        ucNews.Dock = DockStyle.Top;

                        if (panelNews.InvokeRequired)
                        {
                            panelNews.Invoke(new Action(() =>
                            {
                                panelNews.Controls.Add(ucNews);
                                panelNews.Controls.SetChildIndex(ucNews, 0);
                            }));
                        }
                        else
                        {
                            panelNews.Controls.Add(ucNews);
                            panelNews.Controls.SetChildIndex(ucNews, 0);
                        }
                    }
                    else
                    {
                        if (panelTips.InvokeRequired)
                        {
                            panelTips.Invoke(new Action(() =>
                            {
                                if (panelTips.Controls.Contains(lblTipsLoadMore))
                                {
                                    panelTips.Controls.Remove(lblTipsLoadMore);
                                }
                            }));
                        }
                        else
                        {
                            if (panelTips.Controls.Contains(lblTipsLoadMore))
                            {
                                panelTips.Controls.Remove(lblTipsLoadMore);
                            }
                        }

                        // Tips carry no image and no database setting, unlike news items.
                        TipsUserControl ucTips = new TipsUserControl();
                        ucTips.Initialize(
                            ConvertUtil.ToDateTime(dr["Date"]),
                            dr["Title"].ToString(),
                            dr["Tips"].ToString(),
                            dr["URL"].ToString(),
                            myProductID,
                            myEdition);
                        ucTips.Dock = DockStyle.Top;

                        if (panelTips.InvokeRequired)
                        {
                            panelTips.Invoke(new Action(() =>
                            {
                                panelTips.Controls.Add(ucTips);
                                panelTips.Controls.SetChildIndex(ucTips, 0);
                            }));
                        }
                        else
                        {
                            panelTips.Controls.Add(ucTips);
                            panelTips.Controls.SetChildIndex(ucTips, 0);
                        }
                    }
                }

                if (isNews)
                {
                    // The counter advances after every call, even with no rows. With 3 pages,
                    // after the first load it is 1 < 3 and the label appears; after the third it
                    // is 3 and no label is added.
                    myNewsCurrentLoop++;
                    if (!panelNews.Controls.Contains(lblNewsLoadMore) && myNewsCurrentLoop < totalLoop)
                    {
                        // A new label and handler are made each time; the earlier label was
                        // already removed from the panel above.
                        lblNewsLoadMore = new Label();
                        lblNewsLoadMore.Text = Localizer.GetString(MainEntryStringId.Code_ShowMore);
                        lblNewsLoadMore.TextAlign = ContentAlignment.MiddleCenter;
                        lblNewsLoadMore.Dock = DockStyle.Bottom;
                        lblNewsLoadMore.Cursor = Cursors.Hand;
                        lblNewsLoadMore.Click += new EventHandler(LblNewsLoadMore_Click);
                        lblNewsLoadMore.ForeColor = Color.Green;
                        lblNewsLoadMore.Font = new Font("Arial", 8, FontStyle.Bold);

                        if (panelNews.InvokeRequired)
                        {
                            panelNews.Invoke(new Action(() =>
                            {
                                panelNews.Controls.Add(lblNewsLoadMore);
                            }));
                        }
                        else
                        {
                            panelNews.Controls.Add(lblNewsLoadMore);
                        }
                    }
                }
                else
                {
                    myTipsCurrentLoop++;
                    if (!panelTips.Controls.Contains(lblTipsLoadMore) && myTipsCurrentLoop < totalLoop)
                    {
                        // Same as the news label, in orange, and its click loads the next page of
                        // tips.
                        lblTipsLoadMore = new Label();
                        lblTipsLoadMore.Text = Localizer.GetString(MainEntryStringId.Code_ShowMore);
                        lblTipsLoadMore.TextAlign = ContentAlignment.MiddleCenter;
                        lblTipsLoadMore.Dock = DockStyle.Bottom;
                        lblTipsLoadMore.Cursor = Cursors.Hand;
                        lblTipsLoadMore.Click += new EventHandler(LblTipsLoadMore_Click);
                        lblTipsLoadMore.ForeColor = Color.Orange;
                        lblTipsLoadMore.Font = new Font("Arial", 8, FontStyle.Bold);

                        if (panelTips.InvokeRequired)
                        {
                            panelTips.Invoke(new Action(() =>
                            {
                                panelTips.Controls.Add(lblTipsLoadMore);
                            }));
                        }
                        else
                        {
                            panelTips.Controls.Add(lblTipsLoadMore);
                        }
                    }
                }
            }
            catch(System.Net.WebException wex)
            {
                AddNewsTipsErrorControl(panelNews, wex.Message);
                AddNewsTipsErrorControl(panelTips, wex.Message);
            }
            catch(System.Threading.ThreadAbortException)
            {

            }
            catch(System.Exception ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Replaces everything in the panel, loaded items and "show more" label included, with an
        /// error label and a Refresh button below it. Positions pass through CalcNewX and CalcNewY.
        /// </summary>
        private void AddNewsTipsErrorControl(Panel panel, String message)
        {
            Label lblError = new Label();
            {
                lblError.Text = message;
                lblError.AutoSize = true;
            }
            lblError.Location = new Point(CalcNewX(6), CalcNewY(50));
            // A maximum height of 0 leaves height unbounded, so the auto-sized label wraps at the
            // width limit and grows downward.
            lblError.MaximumSize = new Size(CalcNewY(250), 0);
            lblError.Font = new Font("Arial", 10);

            Button btnRefresh = new Button();
            btnRefresh.Text = Localizer.GetString(MainEntryStringId.Code_Refresh);
            btnRefresh.Click += new EventHandler(btnRefresh_Click);

            btnRefresh.Location = new Point(lblError.Location.X, lblError.Location.Y + lblError.Height + CalcNewY(100));

            if (panel.InvokeRequired)
            {
                panel.Invoke(new Action(() =>
                {
                    panel.Controls.Clear();
                    panel.Controls.AddRange(new Control[] { lblError, btnRefresh });
                }));
            }
            else
            {
                panel.Controls.Clear();
                panel.Controls.AddRange(new Control[] { lblError, btnRefresh });
            }
        }

        /// <summary>
        /// RefreshNewsTipsVariables runs before Navigate, so the fetches that follow start from
        /// whatever page counters it leaves.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            RefreshNewsTipsVariables();
            Navigate();
        }

        /// <summary>
        /// Each click loads the next page of news at the current counter.
        /// </summary>
        private void LblNewsLoadMore_Click(object sender, EventArgs e)
        {
            ConstructNewsTips(true);
        }

        /// <summary>
        /// Each click loads the next page of tips at the current counter.
        /// </summary>
        private void LblTipsLoadMore_Click(object sender, EventArgs e)
        {
            ConstructNewsTips(false);
        }

        /// <summary>
        /// Builds an image from raw bytes, giving null when any exception occurs, such as bytes
        /// that are not a known image format. The memory stream is not disposed; GDI+ images
        /// created from a stream need that stream for the image's lifetime.
        /// </summary>
        public System.Drawing.Image byteArrayToImage(byte[] byteArrayIn)
        {
            Image img = null;
            try
            {
                MemoryStream ms = new MemoryStream(byteArrayIn, 0, byteArrayIn.Length);
                ms.Write(byteArrayIn, 0, byteArrayIn.Length);

                img = System.Drawing.Image.FromStream(ms, true);//converting from memory to image
            }
            catch { }
            return img; ;
        }

        /// <summary>
        /// An iconIndex of 1 marks the bank book section as open; any other value closes it. The
        /// content panel, spacer and splitter all follow the same visibility and are re-docked to
        /// the top. The same index picks the header icon from imageCollection1, so 1 both opens the
        /// panel and shows image 1.
        /// </summary>
        private void ResetHeightHomePoint1()
        {
            if (ConvertUtil.ToInt32(myBankBook.iconIndex) == 1)
            {
                myCriteria.HomePoint1PanelISOpen = true;
            }
            else
            {
                myCriteria.HomePoint1PanelISOpen = false;
            }

            this.panHomePointContent1.Visible = myCriteria.HomePoint1PanelISOpen;
            this.panSpace1.Visible = this.panHomePointContent1.Visible;
            this.panSpace1.Dock = DockStyle.Top;
            this.splitterPoint1.Visible = panHomePointContent1.Visible;
            this.splitterPoint1.Dock = DockStyle.Top;

            picBankBookManagerGrid.Image = imageCollection1.Images[myBankBook.iconIndex];
        }

        /// <summary>
        /// Same pattern as ResetHeightHomePoint1, for the overdue AR invoice section and
        /// HomePoint2PanelISOpen.
        /// </summary>
        private void ResetHeightHomePoint2()
        {
            if (ConvertUtil.ToInt32(myOverdueARINV.iconIndex) == 1)
            {
                myCriteria.HomePoint2PanelISOpen = true;
            }
            else
            {
                myCriteria.HomePoint2PanelISOpen = false;
            }

            this.panHomePointContent2.Visible = myCriteria.HomePoint2PanelISOpen;
            this.panSpace2.Visible = this.panHomePointContent2.Visible;
            this.panSpace2.Dock = DockStyle.Top;
            this.splitterPoint2.Visible = panHomePointContent2.Visible;
            this.splitterPoint2.Dock = DockStyle.Top;

            picARInvoiceGrid.Image = imageCollection1.Images[myOverdueARINV.iconIndex];

        }

        /// <summary>
        /// Same pattern as ResetHeightHomePoint1, for the overdue AP invoice section and
        /// HomePoint3PanelISOpen.
        /// </summary>
        private void ResetHeightHomePoint3()
        {
            if (ConvertUtil.ToInt32(myOverdueAPINV.iconIndex) == 1)
            {
                myCriteria.HomePoint3PanelISOpen = true;
            }
            else
            {
                myCriteria.HomePoint3PanelISOpen = false;
            }

            this.panHomePointContent3.Visible = myCriteria.HomePoint3PanelISOpen;
            this.panSpace3.Visible = this.panHomePointContent3.Visible;
            this.panSpace3.Dock = DockStyle.Top;
            this.splitterPoint3.Visible = panHomePointContent3.Visible;
            this.splitterPoint3.Dock = DockStyle.Top;

            picAPInvoiceGrid.Image = imageCollection1.Images[myOverdueAPINV.iconIndex];
        }

        /// <summary>
        /// Same pattern as ResetHeightHomePoint1, for the reorder advice section and
        /// HomePoint4PanelISOpen.
        /// </summary>
        private void ResetHeightHomePoint4()
        {
            if (ConvertUtil.ToInt32(myReorderAdvice.iconIndex) == 1)
            {
                myCriteria.HomePoint4PanelISOpen = true;
            }
            else
            {
                myCriteria.HomePoint4PanelISOpen = false;
            }

            this.panHomePointContent4.Visible = myCriteria.HomePoint4PanelISOpen;
            this.panSpace4.Visible = this.panHomePointContent4.Visible;
            this.panSpace4.Dock = DockStyle.Top;
            this.splitterPoint4.Visible = panHomePointContent4.Visible;
            this.splitterPoint4.Dock = DockStyle.Top;

            picReorderAdviceGrid.Image = imageCollection1.Images[myReorderAdvice.iconIndex];

        }

        /// <summary>
        /// Searches accounts when the combo's index is 0 and items when it is 1, then opens the
        /// single match. Blank or whitespace-only text does nothing.
        /// </summary>
        private void ExecuteSearch()
        {
            DataTable dt = new DataTable("SearchResult");

            if (txtSearch.Text.Trim() == String.Empty)
            {
                return;
            }

            String code = String.Empty;
            // The untrimmed text is wrapped in % wildcards so the query matches it anywhere in a
            // value.
            string value = "%" + txtSearch.Text.ToString() + "%";

            try
            {
                // Any other index leaves dt as the empty table created above, which leads to the
                // item-not-found message.
                switch (comboBoxSearch.SelectedIndex)
                {
                    case 0:
                        dt = myHomeSQL.AccountInquiry(value);
                        break;
                    case 1:
                        dt = myHomeSQL.ItemInquiry(value);
                        break;
                }
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                // On a query error the method returns after the message, without moving focus back
                // to the search box.
                return;
            }

            // Zero rows shows a not-found message, one row takes its first column as the code, and
            // several rows let the user choose in FormSearchResult.
            if (dt.Rows.Count == 0)
            {
                if (comboBoxSearch.SelectedIndex == 0)
                {
                    AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_AccountNotFound));
                }
                else
                {
                    AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_ItemNotFound));
                }
            }
            else if (dt.Rows.Count == 1)
            {
                code = dt.Rows[0][0].ToString();
            }
            else if (dt.Rows.Count > 1)
            {
                using (FormSearchResult dlg = new FormSearchResult(dt))
                {
                    dlg.ShowDialog();
                    code = dlg.Code;
                }
            }

            // An empty code, after no match or an empty choice in the dialog, opens nothing.
            if (code != string.Empty)
            {
                switch (comboBoxSearch.SelectedIndex)
                {
                    case 0:
                        CommandCenter.InquireAccount(code);
                        break;
                    case 1:
                        CommandCenter.InquireStockItem(code);
                        break;
                }
            }

            // Focus goes back to the search box so the user can type the next search.
            txtSearch.Focus();
        }

        #endregion
    }
}
