/*
 * Builds the application's home page and keeps it up to date. The constructor loads saved layout
 * settings and subscribes to license and access-right changes. It then sets up four collapsible
 * summary panels (bank book, overdue receivables, overdue payables, reorder advice), each gated by
 * an access right and the network user type. It starts a background thread that asks a web service
 * for news and tip counts. Events raised elsewhere are passed to the UI thread with BeginInvoke or
 * Invoke before they touch controls. myCriteria holds the shared settings: it is read at startup,
 * changed as panels open, close and resize, and written back by SaveSetting.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using System.Data;
using CYDETOR.TelroNex.MainEntry;
using System.Drawing;
using CYDETOR.TelroNex.MainPageOrganizer;
using CYDETOR.TelroNex.Stock.ReorderAdvice;
using CYDETOR.TelroNex.ARAP.AROverdue;
using CYDETOR.TelroNex.ARAP.APOverdue;
using CYDETOR.TelroNex.GL.BankBookAnalysis2;
using CYDETOR.TelroNex.LicenseControl;
using System.IO;
using System.Threading;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.RegistryID.Misc;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex.MainEntry.LatestNewsService;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace CYDETOR.TelroNex.HomePage
{
	public partial class FormHome : Form
	{
        #region Fields

        /// <summary>
        /// Delegates given by whoever creates the form; the constructor stores them and does
        /// nothing else with them.
        /// </summary>
        private Execute myNewExecute;
        private Execute myListExecute;
        private Execute myReportLinkExecute;
        private string myLinkCustomer;
        private string myLinkSupplier;
        private string myLinkStock;
        private string myLinkBankingGL;
        private string myLinkMyFavorite;
        private string myReportCustomer;
        private string myReportSupplier;
        private string myReportStock;
        private string myReportBankingGL;
        private string myReportMyFavorite;
        /// <summary>
        /// Set to false by EnableShowNewsFlash just before the news panel is shown.
        /// </summary>
        private bool myLeftPanVisible;
        private bool myFirstTimeNavigate;
        /// <summary>
        /// Saved home page settings: panel heights, open flags for each panel and for the news
        /// panel, and the last seen news and tip counts. Loaded from "MainPageCriteria.setting" in
        /// the constructor and written back to the same file by SaveSetting.
        /// </summary>
        private HomeCriteria myCriteria;
        private A2006MainPage myMainPage;
        private HomeSQL myHomeSQL;
        /// <summary>
        /// Client for the news web service; GetLatestNews calls it on a background thread.
        /// </summary>
        private CYDETOR.TelroNex.MainEntry.LatestNewsService.cydetorWebservices myWebServices;
        private Thread myNavigateThread;
        public const int ICONHORIZONTALSPACE = 25;
        public const int ICONVERTICALSPACE = 25;
        public const string LATESTNEWS = "http://news.example/products/accounting/program_content/LatestNews2.aspx";
        private GroupDtl custModule;
        private GroupDtl supplierModule;
        private GroupDtl stockModule;
        private GroupDtl bankingGLModule;
        private GroupDtl myFavoriteModule;
        /// <summary>
        /// Designer height of panHomePointContent2. The constructor uses it in place of any saved
        /// panel height that is zero.
        /// </summary>
        private int myGridHeight;
        /// <summary>
        /// Heights of the four grid areas, copied from myCriteria after zero heights are replaced;
        /// CheckHomeGridStatus adds each one to its header label height.
        /// </summary>
        private int myGridHeight1;
        private int myGridHeight2;
        private int myGridHeight3;
        private int myGridHeight4;
        /// <summary>
        /// State for each summary panel. iconIndex 0 shows the collapsed icon, 1 the expanded icon
        /// and 2 the disabled icon, all from imageCollection1. HomePointInitialize creates these
        /// and ResetAccessRight updates them.
        /// </summary>
        private HomeInfo myBankBook;
        private HomeInfo myOverdueARINV;
        private HomeInfo myOverdueAPINV;
        private HomeInfo myReorderAdvice;
        private DBSetting myDBSetting;
        private HomeFormHelper myHomeFormHelper;
        /// <summary>
        /// Counts returned by the news service, written on the background news thread and compared
        /// there with the counts saved in myCriteria.
        /// </summary>
        private long myLastNewsCount;
        private long myLastTipsCount;
        /// <summary>
        /// Static, so every FormHome instance shares it; each new form overwrites it with image 48
        /// of imageCollection2.
        /// </summary>
        public static Image DefaultIcon;
        private bool myShowNews;
        private Controller.FunctionVisibility.MainFunctionVisibility myFunctionVisibility;
        private UserAuthentication myUserAuthentication;
        private string myProductID;
        private Controller.ApplicationEdition myEdition;
        private Label lblNewsLoadMore;
        private Label lblTipsLoadMore;
        private int myNewsCurrentLoop;
        private int myTipsCurrentLoop;
        private UCOverdueAPInvoice ucOverdueAPInvoice1;
        private UCOverdueARInvoice ucOverdueARInvoice1;
        private UCBankBookManager2 ucBankBookManager21;
        private UCReorderAdvice ucReorderAdvice1;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.Utils.ImageCollection imageCollection2;
        private DevExpress.Utils.ImageCollection imageCollectionEdition;
        private DevExpress.XtraBars.BarButtonItem barDefaultDisplay;
        private DevExpress.XtraBars.BarButtonItem barOrganizeIcons;
        private DevExpress.XtraBars.BarCheckItem barShowNews;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarSubItem barSubItem4;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxSearch;
        private DevExpress.XtraEditors.PanelControl panContent;
        private DevExpress.XtraEditors.PanelControl panFooter;
        private DevExpress.XtraEditors.PanelControl panHeader;
        private DevExpress.XtraEditors.PanelControl panHint;
        private DevExpress.XtraEditors.PanelControl panHorizontal;
        private DevExpress.XtraEditors.PanelControl panMenu;
        private DevExpress.XtraEditors.PanelControl panWholeContent;
        private DevExpress.XtraEditors.PictureEdit picAPInvoiceGrid;
        private DevExpress.XtraEditors.PictureEdit picARInvoiceGrid;
        private DevExpress.XtraEditors.PictureEdit picBankBookManagerGrid;
        private DevExpress.XtraEditors.PictureEdit picReorderAdviceGrid;
        private DevExpress.XtraEditors.PictureEdit picSearch;
        private DevExpress.XtraEditors.PictureEdit pictEdition;
        private DevExpress.XtraEditors.PictureEdit pictEdtAccounting;
        private DevExpress.XtraEditors.PictureEdit pictEdtProductName;
        private DevExpress.XtraEditors.PictureEdit pictureEdit2;
        private DevExpress.XtraEditors.SimpleButton sBtnOverdueAPINVCriteria;
        private DevExpress.XtraEditors.SimpleButton sBtnOverdueARINVCriteria;
        private DevExpress.XtraEditors.SimpleButton sBtnRefresh1;
        private DevExpress.XtraEditors.SimpleButton sBtnRefresh2;
        private DevExpress.XtraEditors.SimpleButton sBtnRefresh3;
        private DevExpress.XtraEditors.SimpleButton sBtnRefresh4;
        private DevExpress.XtraEditors.SimpleButton sBtnReorderAdviceCriteria;
        private DevExpress.XtraEditors.SimpleButton sbtnShowNews;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraEditors.SplitterControl splitterPoint1;
        private DevExpress.XtraEditors.SplitterControl splitterPoint2;
        private DevExpress.XtraEditors.SplitterControl splitterPoint3;
        private DevExpress.XtraEditors.SplitterControl splitterPoint4;
        private DevExpress.XtraEditors.TextEdit txtSearch;
        private ImageList imageCollectionNew1;
        private ImageList imageCollectionNew2;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label lblContentTitle;
        private Label lblDateTime;
        private Label lblSearch;
        private Label lblSQLVersion;
        private Label lblUser;
        private LinkLabel LinkBanking;
        private LinkLabel LinkCustomer;
        private LinkLabel LinkHome;
        private LinkLabel linkMyFavorite;
        private LinkLabel LinkStock;
        private LinkLabel LinkSupplier;
        private Panel panContentTitle;
        private Panel panContentTitleBar;
        private Panel panel3;
        private Panel panel4;
        private Panel panFunctions;
        private Panel panHeaderLeft;
        private Panel panHome;
        private Panel panHomeLeft;
        private Panel panHomePoint1;
        private Panel panHomePoint2;
        private Panel panHomePoint3;
        private Panel panHomePoint4;
        private Panel panHomePointContent1;
        private Panel panHomePointContent2;
        private Panel panHomePointContent3;
        private Panel panHomePointContent4;
        private Panel panMain;
        private Panel panRight;
        private Panel panSpace1;
        private Panel panSpace2;
        private Panel panSpace3;
        private Panel panSpace4;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        public DevExpress.Utils.ImageCollection ImageCollectionNewIcon;
        private Panel panelNews;
        private Panel panelTips;
        private RoundRectangleButton roundRectangleButton2;
        private RoundRectangleButton roundRectangleButton1;

        /// <summary>
        /// Two alternating button colours, filled in the constructor as red and transparent.
        /// </summary>
        private Color[] myButtonColor = new Color[2];
        private ActionLink myActionLinkCustomer = new ActionLink();
        private ActionLink myActionLinkSupplier = new ActionLink();
        private ActionLink myActionLinkStock = new ActionLink();
        private ActionLink myActionLinkBankingGL = new ActionLink();
        private ActionLink myActionLinkMyFavorite = new ActionLink();
        /// <summary>
        /// Navigation links in a fixed order: Home, Customer, Supplier, Stock, Banking, MyFavorite.
        /// </summary>
        private LinkLabel[] myLinkArr = new LinkLabel[6];

        public A2006MainPage MainPage
        {
            get { return myMainPage; }
        }

        public Panel MainPanel
        {
            get { return panMain; }
        }

        #endregion

        #region Construct

        /// <summary>
        /// Steps run in dependency order. Controls exist only after InitializeComponent.
        /// myDBSetting must be set before UpdateApplicationEditionHeader. Saved heights must be
        /// filled in before the panels are sized. Each panel's open flag is corrected by
        /// HomePointInitialize before CheckHomeGridStatus loads data.
        /// </summary>
        public FormHome(DBSetting dbSetting, Execute newExecute, Execute listExecute, Execute reportLinkExecute)
        {
            InitializeComponent();
            this.AfterInitializeComponent();

            comboBoxSearch.SelectedIndex = 0;

            ModuleControl moduleControl = ModuleControl.GetOrCreate(dbSetting);
            // Subscribes first and then applies LastLicenseInfo right away, so the label has text
            // even if no update event ever fires.
            moduleControl.UpdateLicenseInfoEvent += new UpdateLicenseInfoEventHandler(Application_BeginInvokeUpdateLicenseInfo);
            this.Application_UpdateLicenseInfo(moduleControl.LastLicenseInfo);

            this.myFunctionVisibility = new Controller.FunctionVisibility.MainFunctionVisibility(dbSetting);

            this.pictEdtAccounting.Visible = true;
            // Places the edition badge so it starts 12 pixels before the right edge of the
            // accounting picture and overlaps it.
            this.pictEdition.Left = this.pictEdtAccounting.Left + this.pictEdtAccounting.Width - 12;
            myDBSetting = dbSetting;
            // Needs myDBSetting, assigned on the line above, because the method looks up the
            // module controller with it.
            UpdateApplicationEditionHeader();

            myGridHeight = panHomePointContent2.Height;

            myButtonColor[0] = Color.Red;
            myButtonColor[1] = Color.Transparent;

            // Needs imageCollection2 to hold at least 49 images.
            DefaultIcon = imageCollection2.Images[48];
            // Any error while loading the saved settings is ignored. A failed load, like a missing
            // file that yields null, falls through to a new HomeCriteria with default values.
            try
            {
                myCriteria = (HomeCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "MainPageCriteria.setting");
            }
            catch
            {
            }
            if (myCriteria == null)
            {
                myCriteria = new HomeCriteria();
            }

            myWebServices = new CYDETOR.TelroNex.MainEntry.LatestNewsService.cydetorWebservices();
            // Takes the service address from the NewsServiceUrl app setting and falls back to the
            // built-in address only when that key is absent.
            myWebServices.Url = System.Configuration.ConfigurationManager.AppSettings["NewsServiceUrl"] ?? "http://news.example/webservices/NewsWebservices.asmx";

            DBRegistry dbReg = DBRegistry.Create(myDBSetting);
            dbReg.GetString(new CYDETOR.TelroNex.RegistryID.AccountBookControl.RegistrationCode());
            myProductID = dbReg.GetString(new CYDETOR.TelroNex.RegistryID.AccountBookControl.ProductID());
            // Registered installations report the registered edition; others report the current
            // edition.
            if (moduleControl.ModuleController.IsRegistered)
                myEdition = Controller.CurrentApplicationEdition.RegisteredEdition;
            else
                myEdition = Controller.CurrentApplicationEdition.Edition;

            // A saved height of zero counts as never set. For example, a fresh HomeCriteria gets
            // the designer height of panHomePointContent2 for all four panels.
            if (myCriteria.HomePoint1PanelHeight == 0)
            {
                myCriteria.HomePoint1PanelHeight = myGridHeight;
            }
            if (myCriteria.HomePoint2PanelHeight == 0)
            {
                myCriteria.HomePoint2PanelHeight = myGridHeight;
            }
            if (myCriteria.HomePoint3PanelHeight == 0)
            {
                myCriteria.HomePoint3PanelHeight = myGridHeight;
            }
            if (myCriteria.HomePoint4PanelHeight == 0)
            {
                myCriteria.HomePoint4PanelHeight = myGridHeight;
            }

            myGridHeight1 = myCriteria.HomePoint1PanelHeight;
            myGridHeight2 = myCriteria.HomePoint2PanelHeight;
            myGridHeight3 = myCriteria.HomePoint3PanelHeight;
            myGridHeight4 = myCriteria.HomePoint4PanelHeight;

            myNewExecute = newExecute;
            myListExecute = listExecute;
            myReportLinkExecute = reportLinkExecute;
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);

            myLinkArr[0] = LinkHome;
            myLinkArr[1] = LinkCustomer;
            myLinkArr[2] = LinkSupplier;
            myLinkArr[3] = LinkStock;
            myLinkArr[4] = LinkBanking;
            myLinkArr[5] = linkMyFavorite;

            // The listener only calls InvokeModuleFeature, which posts AccessRightListener to this
            // form's message loop rather than running it directly.
            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(InvokeModuleFeature), this);

            comboBoxSearch.Properties.Items.Clear();
            // Replaces the combo items with the localized names of HomePageDefaultSearchType.
            comboBoxSearch.Properties.Items.AddRange(Localization.Localizer.GetEnumStrings(typeof(HomePageDefaultSearchType)));

            // NotApplicable users pass both checks. Standard users pass only the business check,
            // so they can get the first three panels. GL users pass only the ledger check, so they
            // can get only the reorder advice panel.
            bool businessDocAccessible = myUserAuthentication.NetworkUserType == CYDETOR.TelroNex.LicenseControl.NetworkUserType.Standard || myUserAuthentication.NetworkUserType == CYDETOR.TelroNex.LicenseControl.NetworkUserType.NotApplicable;
            bool generalLedgerAccessible = myUserAuthentication.NetworkUserType == CYDETOR.TelroNex.LicenseControl.NetworkUserType.GL || myUserAuthentication.NetworkUserType == CYDETOR.TelroNex.LicenseControl.NetworkUserType.NotApplicable;

            // The saved flag is copied into a local and passed by ref, because HomePointInitialize
            // sets it to false when the panel is disabled. Writing it back means
            // CheckHomeGridStatus never loads data for a disabled panel.
            bool HomePointPanelISOpen = myCriteria.HomePoint1PanelISOpen;
            HomePointInitialize(picBankBookManagerGrid, ref myBankBook, panHomePoint1, panHomePointContent1, splitterPoint1, panSpace1,
                myUserAuthentication.AccessRight.IsAccessible("MP_BANKBOOK_SHOW") && businessDocAccessible, ref HomePointPanelISOpen);
            myCriteria.HomePoint1PanelISOpen = HomePointPanelISOpen;

            HomePointPanelISOpen = myCriteria.HomePoint2PanelISOpen;
            HomePointInitialize(picARInvoiceGrid, ref myOverdueARINV, panHomePoint2, panHomePointContent2, splitterPoint2, panSpace2,
                 myUserAuthentication.AccessRight.IsAccessible("MP_AR_OVERDUE_SHOW") && businessDocAccessible, ref HomePointPanelISOpen);
            myCriteria.HomePoint2PanelISOpen = HomePointPanelISOpen;

            HomePointPanelISOpen = myCriteria.HomePoint3PanelISOpen;
            HomePointInitialize(picAPInvoiceGrid, ref myOverdueAPINV, panHomePoint3, panHomePointContent3, splitterPoint3, panSpace3,
                myUserAuthentication.AccessRight.IsAccessible("MP_AP_OVERDUE_SHOW") && businessDocAccessible, ref HomePointPanelISOpen);
            myCriteria.HomePoint3PanelISOpen = HomePointPanelISOpen;

            HomePointPanelISOpen = myCriteria.HomePoint4PanelISOpen;
            HomePointInitialize(picReorderAdviceGrid, ref myReorderAdvice, panHomePoint4, panHomePointContent4, splitterPoint4, panSpace4,
                myUserAuthentication.AccessRight.IsAccessible("MP_REORDER_ADVICE_SHOW") && generalLedgerAccessible, ref HomePointPanelISOpen);
            myCriteria.HomePoint4PanelISOpen = HomePointPanelISOpen;

            // Loads data only for panels that are still open after the access checks above.
            CheckHomeGridStatus();
            // The news lookup runs on its own STA thread so web service calls do not hold up
            // building the form. Its result reaches the UI only through BeginInvoke inside
            // GetLatestNews.
            Thread t = new Thread(new ThreadStart(GetLatestNews));
            t.SetApartmentState(ApartmentState.STA);
            t.Start();

            myMainPage = new A2006MainPage(myDBSetting, imageCollection2);

            // A registry flag controls whether the news button appears. The news panel opens at
            // startup only when that flag is set and the panel was open when settings were last
            // saved.
            myShowNews = dbReg.GetBoolean(new ShowNews());
            sbtnShowNews.Visible = myShowNews;
            if (myShowNews && myCriteria.HomeNewsTipsPanelISOpen)
            {
                ShowNews();
            }
        }

        #region License Control

        /// <summary>
        /// License events may come from another thread. In that case the update is queued on the UI
        /// thread and this call returns at once; otherwise the label is set directly.
        /// </summary>
        private void Application_BeginInvokeUpdateLicenseInfo(string licenseInfo)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new UpdateLicenseInfoEventHandler(Application_UpdateLicenseInfo), new object[] { licenseInfo });
                return;
            }
            this.Application_UpdateLicenseInfo(licenseInfo);
        }

        private void Application_UpdateLicenseInfo(string licenseInfo)
        {
            this.lblSQLVersion.Text = licenseInfo;
        }

        private void lblSQLVersion_DoubleClick(object sender, EventArgs e)
        {
            // Without the registration right, a double-click does nothing.
            if (!this.myUserAuthentication.AccessRight.IsAccessible("TOOLS_REGISTRATION_OPEN", false))
                return;

            using (FormLicenseControl frm = new FormLicenseControl(this.myDBSetting, true))
                frm.ShowDialog();
        }

        #endregion

        #endregion


        #region HomePage Status
        /// <summary>
        /// For each panel marked open, initializes its control, runs its query, then sizes the
        /// panel to header label height plus saved grid height. For example, a 20-pixel label and a
        /// saved height of 150 give a 170-pixel panel. The bank book panel is loaded for today's
        /// date.
        /// </summary>
        private void CheckHomeGridStatus()
        {
            if (myCriteria.HomePoint1PanelISOpen)
            {
                ucBankBookManager21.Initialize(myDBSetting, DateTime.Today);
                ucBankBookManager21.Reload(DateTime.Today, true);
                panHomePoint1.Height = label1.Height + myGridHeight1;
            }
            if (myCriteria.HomePoint2PanelISOpen)
            {
                ucOverdueARInvoice1.Initialize(myDBSetting);
                ucOverdueARInvoice1.Inquiry(null);
                panHomePoint2.Height = label2.Height + myGridHeight2;
            }
            if (myCriteria.HomePoint3PanelISOpen)
            {
                ucOverdueAPInvoice1.Initialize(myDBSetting);
                ucOverdueAPInvoice1.Inquiry(null);
                panHomePoint3.Height = label3.Height + myGridHeight3;
            }
            if (myCriteria.HomePoint4PanelISOpen)
            {
                ucReorderAdvice1.Initialize(myDBSetting);
                ucReorderAdvice1.DefaultSetting();
                ucReorderAdvice1.Inquiry();
                panHomePoint4.Height = label4.Height + myGridHeight4;
            }
        }

        public void UpdateApplicationEditionHeader()
        {
            Controller.ApplicationEdition edition = Controller.CurrentApplicationEdition.Edition;
            // The CYDETOR edition always keeps its own badge; other editions switch to the
            // registered edition when registered. SmartPOS is kept even if the registered edition
            // is the original edition.
            if (edition != Controller.ApplicationEdition.CYDETOR)
            {
                if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.IsRegistered)
                {
                    edition = Controller.CurrentApplicationEdition.RegisteredEdition;
                    if (Controller.CurrentApplicationEdition.Edition == Controller.ApplicationEdition.SmartPOS && edition == Controller.ApplicationEdition.Original)
                        edition = Controller.ApplicationEdition.SmartPOS;
                }
            }

            // The original edition shows no badge at all.
            if (edition != Controller.ApplicationEdition.Original)
            {
                // Turns the edition value into an image index. Values above 3 subtract 2 and the
                // rest subtract 1, so a value of 5 uses image 3 and a value of 2 uses image 1.
                int editionIconIndex = (int)edition;
                if (editionIconIndex > 3)
                {
                    editionIconIndex -= 2;
                }
                else
                {
                    editionIconIndex--;
                }
                // Scales the image's physical size by AutoScaleDimensions over 96. For example, a
                // 32-pixel-high image with an AutoScaleDimensions height of 120 gives 40.
                int pictHeight = CYDETOR.Data.Convert.ToInt32(Math.Round(imageCollectionEdition.Images[editionIconIndex].PhysicalDimension.Height * this.AutoScaleDimensions.Height / 96.0f));
                int pictWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(imageCollectionEdition.Images[editionIconIndex].PhysicalDimension.Width * this.AutoScaleDimensions.Width / 96.0f));

                // This method is public and may be called after the form is shown. Once the badge
                // has a window handle, Invoke runs the change on its UI thread and waits for it.
                // Before that, as during the constructor, the properties are set directly.
                if (this.pictEdition.IsHandleCreated && !this.pictEdition.IsDisposed)
                {
                    this.pictEdition.Invoke(new Action(() =>
                    {
                        this.pictEdition.Visible = true;
                        this.pictEdition.Image = imageCollectionEdition.Images[editionIconIndex];
                        this.pictEdition.Height = pictHeight;
                        this.pictEdition.Width = pictWidth;
                    }));
                }
                else
                {
                    this.pictEdition.Visible = true;
                    this.pictEdition.Image = imageCollectionEdition.Images[editionIconIndex];
                    this.pictEdition.Height = pictHeight;
                    this.pictEdition.Width = pictWidth;
                }
            }
            else
            {
                if (this.pictEdition.IsHandleCreated && !this.pictEdition.IsDisposed)
                {
                    this.pictEdition.Invoke(new Action(() =>
                    {
                        this.pictEdition.Visible = false;
                    }));
                }
                else
                    this.pictEdition.Visible = false;
            }
        }

        /// <summary>
        /// Runs on the background thread started by the constructor. A null result leaves that
        /// count unchanged. If either count differs from the saved one, the news flash is queued on
        /// the UI thread. Any exception, whether from the service, the conversion or BeginInvoke,
        /// is swallowed and the thread just ends.
        /// </summary>
        private void GetLatestNews()
        {
            try
            {
                object news = myWebServices.LatestNewsCount2();
                if (news != null)
                {
                    myLastNewsCount = CYDETOR.Data.Convert.ToInt64(news);
                }
                object tips = myWebServices.LatestTipsCount();
                if (tips != null)
                {
                    myLastTipsCount = CYDETOR.Data.Convert.ToInt64(tips);
                }

                if (myLastNewsCount != myCriteria.NewsCount || myLastTipsCount != myCriteria.TipsCount)
                {
                    this.BeginInvoke(new MethodInvoker(this.EnableShowNewsFlash));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Copies imageCollection2's images into an array in enumeration order. i starts at -1 so
        /// the first ++i writes slot 0.
        /// </summary>
        private Image[] GetImageCollection2Images()
        {
            System.Collections.IEnumerator imgEnum = imageCollection2.Images.GetEnumerator();
            Image[] imgs = new Image[imageCollection2.Images.Count];
            int i = -1;

            while (imgEnum.MoveNext())
            {
                imgs[++i] = (Image)imgEnum.Current;
            }
            return imgs;
        }

        /// <summary>
        /// Reached through BeginInvoke, so it runs on the UI thread. It starts timer2 and opens the
        /// news panel.
        /// </summary>
        private void EnableShowNewsFlash()
        {
            timer2.Enabled = true;
            myLeftPanVisible = false;
            ShowNews();

        }

        #endregion

        #region AccessRights

        private int myIndex;

        /// <summary>
        /// Always uses BeginInvoke, even on the UI thread, so AccessRightListener runs later from
        /// the message loop and never inside the listener call.
        /// </summary>
        private void InvokeModuleFeature()
        {
            this.BeginInvoke(new MethodInvoker(this.AccessRightListener));
        }

        public void FocusInquiry()
        {
            comboBoxSearch.Focus();
        }

        /// <summary>
        /// aHomePoint is passed by ref so the changes reach the form's own field even if HomeInfo
        /// is a value type. With access, a grid panel over 30 pixels counts as expanded (icon 1)
        /// and anything else as collapsed (icon 0). Without access, the icon becomes 2, the buttons
        /// are disabled and the panel shrinks to 26 pixels. Because 26 is under 30, a later grant
        /// shows that panel as collapsed.
        /// </summary>
        private void ResetAccessRight(bool accessRight, ref HomeInfo aHomePoint, DevExpress.XtraEditors.PictureEdit aPic, DevExpress.XtraEditors.SimpleButton criteriaButton, DevExpress.XtraEditors.SimpleButton refreshButton, Panel gridPanel)
        {
            if (accessRight)
            {
                if (gridPanel.Height > 30)
                {
                    aHomePoint.iconIndex = 1; //展开状态
                }
                else
                {
                    aHomePoint.iconIndex = 0; //收缩状态
                }
                aHomePoint.iconEnabled = true;

                // Callers may pass null for either button; the bank book panel has no criteria
                // button.
                if (criteriaButton != null)
                    criteriaButton.Enabled = true;
                if (refreshButton != null)
                    refreshButton.Enabled = true;

                if (aPic != null)
                {
                    if (gridPanel.Height > 30)
                    {
                        aPic.Image = imageCollection1.Images[1];
                    }
                    else
                    {
                        aPic.Image = imageCollection1.Images[0];
                    }
                    aPic.Cursor = Cursors.Hand;
                }
            }
            else
            {
                aHomePoint.iconIndex = 2;
                aHomePoint.iconEnabled = false;

                if (criteriaButton != null)
                    criteriaButton.Enabled = false;
                if (refreshButton != null)
                    refreshButton.Enabled = false;
                if (aPic != null)
                {
                    aPic.Image = imageCollection1.Images[2];
                    aPic.Cursor = Cursors.Default;
                }
                gridPanel.Height = 26;
            }
        }


        /// <summary>
        /// Checks all four panel rights again and updates their icons and buttons, then runs the
        /// four height resets after the panel heights have been set.
        /// </summary>
        private void AccessRightListener()
        {
            ResetAccessRight(myUserAuthentication.AccessRight.IsAccessible("MP_BANKBOOK_SHOW"), ref myBankBook, picBankBookManagerGrid, null, sBtnRefresh1, panHomePoint1);
            ResetAccessRight(myUserAuthentication.AccessRight.IsAccessible("MP_AR_OVERDUE_SHOW"), ref myOverdueARINV, picARInvoiceGrid, sBtnOverdueARINVCriteria, sBtnRefresh2, panHomePoint2);
            ResetAccessRight(myUserAuthentication.AccessRight.IsAccessible("MP_AP_OVERDUE_SHOW"), ref myOverdueAPINV, picAPInvoiceGrid, sBtnOverdueAPINVCriteria, sBtnRefresh3, panHomePoint3);
            ResetAccessRight(myUserAuthentication.AccessRight.IsAccessible("MP_REORDER_ADVICE_SHOW"), ref myReorderAdvice, picReorderAdviceGrid, sBtnReorderAdviceCriteria, sBtnRefresh4, panHomePoint4);
            ResetHeightHomePoint1();
            ResetHeightHomePoint2();
            ResetHeightHomePoint3();
            ResetHeightHomePoint4();
        }

        /// <summary>
        /// With access, the open flag becomes the icon index: true gives 1 (expanded) and false
        /// gives 0 (collapsed). Without access, the icon is 2 and the flag is forced to false for
        /// the caller. The content panel is visible only for icon 1. A closed panel loses the
        /// height of its content; for example, 200 minus 150 leaves a 50-pixel header. The spacer
        /// and splitter show only when the panel is open.
        /// </summary>
        public void HomePointInitialize(DevExpress.XtraEditors.PictureEdit aPic, ref HomeInfo aHomeInfo, Panel aHomePointPanel, Panel aHomePointContentPanel, DevExpress.XtraEditors.SplitterControl aSplitter, Panel aPanSpace, bool gridEnabled, ref bool HomePointPanelISOpen)
        {
            if (gridEnabled)
            {
                int iconIndex = CYDETOR.Data.Convert.ToInt32(HomePointPanelISOpen);
                aPic.Image = imageCollection1.Images[iconIndex];
                aHomeInfo = new HomeInfo(iconIndex, HomePointPanelISOpen, HomePointPanelISOpen, gridEnabled);
            }
            else
            {
                aPic.Image = imageCollection1.Images[2];
                aHomeInfo = new HomeInfo(2, false, false, gridEnabled);
                HomePointPanelISOpen = false;
            }
            if (aHomeInfo.iconIndex == 1)
            {
                aHomePointContentPanel.Visible = true;
            }
            else
            {
                aHomePointContentPanel.Visible = false;
            }
            if (!HomePointPanelISOpen)
                aHomePointPanel.Size = new Size(aHomePointPanel.Width, aHomePointPanel.Height - aHomePointContentPanel.Height);
            aPanSpace.Visible = HomePointPanelISOpen;
            aSplitter.Visible = HomePointPanelISOpen;
        }

        #endregion

        #region Public Methods

        private void UpdateDateTime()
        {
            // The long date and long time are joined by two spaces, both in the current culture's
            // format.
            lblDateTime.Text = DateTime.Now.ToLongDateString() + "  " + DateTime.Now.ToLongTimeString();
        }



        /// <summary>
        /// The news panel counts as open when splitterControl1 is visible. All of myCriteria is
        /// then saved to the file the constructor reads.
        /// </summary>
        private void SaveSetting()
        {
            myCriteria.HomeNewsTipsPanelISOpen = splitterControl1.Visible;
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "MainPageCriteria.setting");
        }
        #endregion

    }
}
