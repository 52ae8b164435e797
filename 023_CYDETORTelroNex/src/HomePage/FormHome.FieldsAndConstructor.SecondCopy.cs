/*
 * Builds the home dashboard form and keeps its four collapsible home-point panels, licence label
 * and edition badge in step with persisted settings and access rights. The constructor stores the
 * caller's execute delegates, loads the saved HomeCriteria (panel open flags and heights), and
 * initializes each panel through HomePointInitialize, which writes the open state back into the
 * criteria. Access-right changes reach the form through a listener that BeginInvokes
 * AccessRightListener on the UI thread; it calls ResetAccessRight for each panel and then the
 * height resets. A worker thread fetches news and tips counts and posts a flash back to the UI
 * thread when they differ from the saved counts. SaveSetting writes the criteria back under the
 * same setting name that the constructor reads.
 */
namespace CYDETOR.TelroNex.HomePage {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;

	using CYDETOR.Data;
	using CYDETOR.Localization;
	using CYDETOR.TelroNex.Controller;
	using CYDETOR.TelroNex.Authentication;
	using CYDETOR.TelroNex.ARAP.APOverdue;
	using CYDETOR.TelroNex.ARAP.AROverdue;
	using CYDETOR.TelroNex.GL.BankBookAnalysis2;
	using CYDETOR.TelroNex.Stock.ReorderAdvice;
	using CYDETOR.TelroNex.MainPageOrganizer;
	using CYDETOR.TelroNex.LicenseControl;
	using CYDETOR.TelroNex.Controller.FunctionVisibility;

	using DevExpress.XtraBars;
	using DevExpress.XtraEditors;

	public partial class FormHome:System.Windows.Forms.Form
	{
		#region Private Variables

		/// <summary>
		/// Delegates passed in by the creator of the form and kept for the new, list and
		/// report-link actions; the form does not create them.
		/// </summary>
		private Execute myNewExecute;
		private Execute myListExecute;
		private Execute myReportLinkExecute;

		private string myLinkCustomer = "Customer";
		private string myLinkSupplier = "Supplier";
		private string myLinkStock = "Stock";
		private string myLinkBankingGL = "BNK / GL";
		private string myLinkMyFavorite = "My Favorite";

		private string myReportCustomer = "Inquiry";
		private string myReportSupplier = "Inquiry";
		private string myReportStock = "Inquiry";
		private string myReportBankingGL = "Inquiry";
		private string myReportMyFavorite = "Report";

		private bool myLeftPanVisible;
		private bool myFirstTimeNavigate = false;
		/// <summary>
		/// Persisted layout state loaded in the constructor and saved by SaveSetting; the panel
		/// open flags and heights are read from it and written back to it.
		/// </summary>
		private HomeCriteria myCriteria;
		
		private CYDETOR.TelroNex.MainPageOrganizer.A2006MainPage myMainPage;
		
		private HomeSQL myHomeSQL;
        public const int ICONHORIZONTALSPACE = 25;
        public const int ICONVERTICALSPACE = 25;
        public const string LATESTNEWS = "http://news.example/products/accounting/program_content/LatestNews2.aspx";
		#endregion

        /// <summary>
        /// Per-module bundle of action links, button captions, link type and visibility; one
        /// instance exists for each of the five modules below.
        /// </summary>
        class GroupDtl
        {
            public List<ActionLink> myList = new List<ActionLink>();
            public string myNewButtonText = "";
            public string myReportButtonText = "";
            public Type myLinkType;
            public bool myVisible = false;
        }
        #region Data

        public CYDETOR.TelroNex.MainPageOrganizer.A2006MainPage MainPage
        {
            get { return myMainPage; }
        }
        public System.Windows.Forms.Panel MainPanel
        {
            get { return panMain; }
        }
        private GroupDtl custModule = new GroupDtl();
        private GroupDtl supplierModule = new GroupDtl();
        private GroupDtl stockModule = new GroupDtl();
        private GroupDtl bankingGLModule = new GroupDtl();
        private GroupDtl myFavoriteModule = new GroupDtl();
        /// <summary>
        /// Filled in the constructor with red at index 0 and transparent at index 1.
        /// </summary>
        private Color[] myButtonColor = new Color[2];

        /// <summary>
        /// myGridHeight is the designer height of panHomePointContent2 and is the fallback for any
        /// saved height of zero; myGridHeight1 to myGridHeight4 hold the per-panel heights taken
        /// from the criteria.
        /// </summary>
        private int myGridHeight;
        private int myGridHeight1;
        private int myGridHeight2;
        private int myGridHeight3;
        private int myGridHeight4;
        #endregion

        #region Home Points Private Variables

        /// <summary>
        /// Icon and open state of one home-point panel; iconIndex picks an image from
        /// imageCollection1.
        /// </summary>
        class HomeInfo
        {
            /// <summary>
            /// 0 means closed, 1 means open and 2 means disabled, matching the imageCollection1
            /// image that HomePointInitialize and ResetAccessRight show for each state.
            /// </summary>
            public int iconIndex = -1;
            public bool panelOpen = false;
            public bool iconEnabled = false;
            public bool enabled = false;

            public HomeInfo(int aIconIndex, bool aPanelOpen, bool aIconEnabled, bool aEnable)
            {
                iconIndex = aIconIndex;
                panelOpen = aPanelOpen;
                iconEnabled = aIconEnabled;
                enabled = aEnable;
            }
        }

        private HomeInfo myBankBook;
        private HomeInfo myOverdueARINV;
        private HomeInfo myOverdueAPINV;
        private HomeInfo myReorderAdvice;
        #endregion

        private DBSetting myDBSetting;
        private HomeFormHelper myHomeFormHelper;

        private ActionLink myActionLinkCustomer = new ActionLink();
        private ActionLink myActionLinkSupplier = new ActionLink();
        private ActionLink myActionLinkStock = new ActionLink();
        private ActionLink myActionLinkBankingGL = new ActionLink();
        private ActionLink myActionLinkMyFavorite = new ActionLink();
        /// <summary>
        /// Filled in the constructor in the order home, customer, supplier, stock, banking,
        /// favourite.
        /// </summary>
        private LinkLabel[] myLinkArr = new LinkLabel[6];

        /// <summary>
        /// -1 means no count has been fetched yet; GetLatestNews replaces the value only when the
        /// service returns a non-null count.
        /// </summary>
        private long myLastNewsCount = -1;
        private long myLastTipsCount = -1;

        private int myIndex = -1;
        /// <summary>
        /// Static, so every FormHome instance shares it; each constructor run reassigns it from
        /// imageCollection2.
        /// </summary>
        public static Image DefaultIcon;
        private bool myShowNews = false;
        MainFunctionVisibility myFunctionVisibility = null;
        private UserAuthentication myUserAuthentication;

		#region Windows Form Designer Generated Code

        private System.ComponentModel.IContainer components;
        private UCOverdueAPInvoice ucOverdueAPInvoice1;
        private UCOverdueARInvoice ucOverdueARInvoice1;
        private UCBankBookManager2 ucBankBookManager21;
        private UCReorderAdvice ucReorderAdvice1;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.Utils.ImageCollection imageCollection2;
        private DevExpress.Utils.ImageCollection imageCollectionEdition;
        private BarButtonItem barDefaultDisplay;
        private BarButtonItem barOrganizeIcons;
        private BarCheckItem barShowNews;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarDockControl barDockControlTop;
        private BarManager barManager1;
        private BarSubItem barSubItem1;
        private BarSubItem barSubItem2;
        private BarSubItem barSubItem3;
        private BarSubItem barSubItem4;
        private PopupMenu popupMenu1;
        private ComboBoxEdit comboBoxSearch;
        private PanelControl panContent;
        private PanelControl panFooter;
        private PanelControl panHeader;
        private PanelControl panHint;
        private PanelControl panHorizontal;
        private PanelControl panMenu;
        private PanelControl panWholeContent;
        private PictureEdit picAPInvoiceGrid;
        private PictureEdit picARInvoiceGrid;
        private PictureEdit picBankBookManagerGrid;
        private PictureEdit picReorderAdviceGrid;
        private PictureEdit picSearch;
        private PictureEdit pictEdition;
        private PictureEdit pictEdtAccounting;
        private PictureEdit pictEdtProductName;
        private PictureEdit pictureEdit2;
        private SimpleButton sBtnOverdueAPINVCriteria;
        private SimpleButton sBtnOverdueARINVCriteria;
        private SimpleButton sBtnRefresh1;
        private SimpleButton sBtnRefresh2;
        private SimpleButton sBtnRefresh3;
        private SimpleButton sBtnRefresh4;
        private SimpleButton sBtnReorderAdviceCriteria;
        private SimpleButton sbtnShowNews;
        private SplitterControl splitterControl1;
        private SplitterControl splitterPoint1;
        private SplitterControl splitterPoint2;
        private SplitterControl splitterPoint3;
        private SplitterControl splitterPoint4;
        private TextEdit txtSearch;
        private System.Windows.Forms.ImageList imageCollectionNew1;
        private System.Windows.Forms.ImageList imageCollectionNew2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblContentTitle;
        private System.Windows.Forms.Label lblDateTime;
        private System.Windows.Forms.Label lblSearch;
        private System.Windows.Forms.Label lblSQLVersion;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.LinkLabel LinkBanking;
        private System.Windows.Forms.LinkLabel LinkCustomer;
        private System.Windows.Forms.LinkLabel LinkHome;
        private System.Windows.Forms.LinkLabel linkMyFavorite;
        private System.Windows.Forms.LinkLabel LinkStock;
        private System.Windows.Forms.LinkLabel LinkSupplier;
        private System.Windows.Forms.Panel panContentTitle;
        private System.Windows.Forms.Panel panContentTitleBar;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panFunctions;
        private System.Windows.Forms.Panel panHeaderLeft;
        private System.Windows.Forms.Panel panHintTitle;
        private System.Windows.Forms.Panel panHome;
        private System.Windows.Forms.Panel panHomeLeft;
        private System.Windows.Forms.Panel panHomePoint1;
        private System.Windows.Forms.Panel panHomePoint2;
        private System.Windows.Forms.Panel panHomePoint3;
        private System.Windows.Forms.Panel panHomePoint4;
        private System.Windows.Forms.Panel panHomePointContent1;
        private System.Windows.Forms.Panel panHomePointContent2;
        private System.Windows.Forms.Panel panHomePointContent3;
        private System.Windows.Forms.Panel panHomePointContent4;
        private System.Windows.Forms.Panel panMain;
        private System.Windows.Forms.Panel panRight;
        private System.Windows.Forms.Panel panSpace1;
        private System.Windows.Forms.Panel panSpace2;
        private System.Windows.Forms.Panel panSpace3;
        private System.Windows.Forms.Panel panSpace4;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        public DevExpress.Utils.ImageCollection ImageCollectionNewIcon;
        private SimpleButton btnLatestNewsTips;
        private System.Windows.Forms.WebBrowser webContent;

		#endregion

		#region Constructor

        /// <summary>
        /// Sets up the form in a fixed order: licence and edition header, saved criteria,
        /// delegates, access rights, then the home-point panels, which depend on both the criteria
        /// and the access rights.
        /// </summary>
        public FormHome(DBSetting dbSetting, Execute newExecute, Execute listExecute, Execute reportLinkExecute)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Localization
			//
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			comboBoxSearch.SelectedIndex = 0;

            // Subscribes through the marshalling wrapper because the event may be raised off the
            // UI thread; the current licence text is applied at once so the label is filled before
            // the first event arrives.
            ModuleControl moduleControl = ModuleControl.GetOrCreate(dbSetting);
            moduleControl.UpdateLicenseInfoEvent += new UpdateLicenseInfoEventHandler(Application_BeginInvokeUpdateLicenseInfo);
            this.Application_UpdateLicenseInfo(moduleControl.LastLicenseInfo);
            
            myFunctionVisibility = new MainFunctionVisibility(dbSetting);
            
            myDBSetting = dbSetting;

            this.pictEdtAccounting.Visible = true;
            // Places the edition badge so that it overlaps the last 12 pixels of the accounting
            // picture.
            this.pictEdition.Left = this.pictEdtAccounting.Left + this.pictEdtAccounting.Width - 12;
            this.UpdateApplicationEditionHeader();

            // Must be read before the criteria are loaded, because zero heights in the criteria
            // are replaced with this value.
            this.myGridHeight = this.panHomePointContent2.Height;

			myButtonColor[0] = Color.Red;
			myButtonColor[1] = Color.Transparent;
            DefaultIcon = this.imageCollection2.Images[48];

            // Any failure while loading is discarded; the null check below then falls back to a
            // new default criteria object.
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

            // A height of zero, as in freshly created criteria, would collapse the panel, so it
            // becomes the designer height instead.
            if (this.myCriteria.HomePoint1PanelHeight == 0)
            {
                this.myCriteria.HomePoint1PanelHeight = this.myGridHeight;
            }
            if (this.myCriteria.HomePoint2PanelHeight == 0)
            {
                this.myCriteria.HomePoint2PanelHeight = this.myGridHeight;
            }
            if (this.myCriteria.HomePoint3PanelHeight == 0)
            {
                this.myCriteria.HomePoint3PanelHeight = this.myGridHeight;
            }
            if (this.myCriteria.HomePoint4PanelHeight == 0)
            {
                this.myCriteria.HomePoint4PanelHeight = this.myGridHeight;
            }

			myGridHeight1 = myCriteria.HomePoint1PanelHeight;
			myGridHeight2 = myCriteria.HomePoint2PanelHeight;
			myGridHeight3 = myCriteria.HomePoint3PanelHeight;
			myGridHeight4 = myCriteria.HomePoint4PanelHeight;

			myNewExecute = newExecute;
			myListExecute = listExecute;
			myReportLinkExecute = reportLinkExecute;

			// Fetched before the panels are initialized, because each panel's enabled flag comes
			// from its AccessRight.
			myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);
            myLinkArr[0] = this.LinkHome;
			myLinkArr[1] = this.LinkCustomer;
			myLinkArr[2] = this.LinkSupplier;
			myLinkArr[3] = this.LinkStock;
			myLinkArr[4] = this.LinkBanking;
			myLinkArr[5] = this.linkMyFavorite;

            // Registered with this form as the owner; InvokeModuleFeature forwards every change to
            // the UI thread.
            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(InvokeModuleFeature), this);

            comboBoxSearch.Properties.Items.Clear();
            // Localization
            comboBoxSearch.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(HomePageDefaultSearchType)));

            // Isolated Module Begin
            bool enableTask = (myUserAuthentication.NetworkUserType == NetworkUserType.CLIENT || myUserAuthentication.NetworkUserType == NetworkUserType.STAND_ALONE);
            // Client and stand-alone users may see the bank book and the overdue AR and AP panels,
            // while server and stand-alone users may see reorder advice; each flag is ANDed with
            // the matching access right.
            bool enableAPOD = (myUserAuthentication.NetworkUserType == NetworkUserType.SERVER || myUserAuthentication.NetworkUserType == NetworkUserType.STAND_ALONE);

            // A property cannot be passed by ref, so the open flag is copied into a local and
            // written back after HomePointInitialize, which forces it to false when the panel is
            // disabled.
            bool ISOpen = this.myCriteria.HomePoint1PanelISOpen;
            HomePointInitialize(this.picBankBookManagerGrid, ref myBankBook, this.panHomePoint1, this.panHomePointContent1, this.splitterPoint1, this.panSpace1, myUserAuthentication.AccessRight.IsAccessible("MP_BANKBOOK_SHOW") && enableTask, ref ISOpen);
            this.myCriteria.HomePoint1PanelISOpen = ISOpen;

            ISOpen = this.myCriteria.HomePoint2PanelISOpen;
            HomePointInitialize(this.picARInvoiceGrid, ref myOverdueARINV, this.panHomePoint2, this.panHomePointContent2, this.splitterPoint2, this.panSpace2, myUserAuthentication.AccessRight.IsAccessible("MP_AR_OVERDUE_SHOW") && enableTask, ref ISOpen);
            this.myCriteria.HomePoint2PanelISOpen = ISOpen;

            ISOpen = this.myCriteria.HomePoint3PanelISOpen;
            HomePointInitialize(this.picAPInvoiceGrid, ref myOverdueAPINV, this.panHomePoint3, this.panHomePointContent3, this.splitterPoint3, this.panSpace3, myUserAuthentication.AccessRight.IsAccessible("MP_AP_OVERDUE_SHOW") && enableTask, ref ISOpen);
            this.myCriteria.HomePoint3PanelISOpen = ISOpen;

            ISOpen = this.myCriteria.HomePoint4PanelISOpen;
            HomePointInitialize(this.picReorderAdviceGrid, ref myReorderAdvice, this.panHomePoint4, this.panHomePointContent4, this.splitterPoint4, this.panSpace4, myUserAuthentication.AccessRight.IsAccessible("MP_REORDER_ADVICE_SHOW") && enableAPOD, ref ISOpen);
            this.myCriteria.HomePoint4PanelISOpen = ISOpen;
            // Isolated Module End

            this.CheckHomeGridStatus();
            

			// The web-service calls in GetLatestNews run on this separate STA thread so the
			// constructor is not blocked; any UI change is posted back with BeginInvoke.
			System.Threading.Thread myThread = new System.Threading.Thread(new System.Threading.ThreadStart(GetLatestNews));
			myThread.SetApartmentState(System.Threading.ApartmentState.STA);
			myThread.Start();

            this.myMainPage = new A2006MainPage(myDBSetting, this.imageCollection2);

            DBRegistry reg = DBRegistry.Create(dbSetting);
            this.myShowNews = reg.GetBoolean(new TelroNex.RegistryID.Misc.ShowNews());
            this.sbtnShowNews.Visible = this.myShowNews;
            // The news panel opens at start-up only when the registry setting allows news and the
            // panel was open when SaveSetting last ran.
            if (this.myShowNews && this.myCriteria.HomeNewsTipsPanelISOpen)
            {
                this.ShowNews();
            }
		}
        /// <summary>
        /// The licence event can arrive on a non-UI thread; in that case the update is queued onto
        /// the form's thread and this method returns without waiting.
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

        /// <summary>
        /// Returns without opening the licence dialog when the TOOLS_REGISTRATION_OPEN right is not
        /// granted.
        /// </summary>
        private void lblSQLVersion_DoubleClick(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("TOOLS_REGISTRATION_OPEN", false))
            {
                return;
            }
            using (FormLicenseControl dialog = new FormLicenseControl(myDBSetting, true))
            {
                dialog.ShowDialog();
            }
        }
        /// <summary>
        /// Only panels saved as open load their data here; each one is sized to its header label
        /// height plus its saved grid height, for example a label of 26 and a saved height of 150
        /// give 176.
        /// </summary>
        private void CheckHomeGridStatus()
        {
            if (myCriteria.HomePoint1PanelISOpen)
            {
                this.ucBankBookManager21.Initialize(myDBSetting, DateTime.Today);
                this.ucBankBookManager21.Reload(DateTime.Today, true);
                this.panHomePoint1.Height = this.label1.Height + myGridHeight1;
            }
            if (myCriteria.HomePoint2PanelISOpen)
            {
                this.ucOverdueARInvoice1.Initialize(myDBSetting);
                this.ucOverdueARInvoice1.Inquiry(null);
                this.panHomePoint2.Height = this.label2.Height + myGridHeight2;
            }
            if (myCriteria.HomePoint3PanelISOpen)
            {
                this.ucOverdueAPInvoice1.Initialize(myDBSetting);
                this.ucOverdueAPInvoice1.Inquiry(null);                
                this.panHomePoint3.Height = this.label3.Height + myGridHeight3;
            }
            if (myCriteria.HomePoint4PanelISOpen)
            {
                this.ucReorderAdvice1.Initialize(myDBSetting);
                this.ucReorderAdvice1.DefaultSetting();
                this.ucReorderAdvice1.Inquiry();
                this.panHomePoint4.Height = this.label4.Height + myGridHeight4;
            }
        }

        /// <summary>
        /// Works out the edition to display, then either hides the badge or sets its image and its
        /// DPI-scaled size.
        /// </summary>
        public void UpdateApplicationEditionHeader()
        {
            ApplicationEdition edition = CurrentApplicationEdition.Edition;
            // An INDEPENDENT edition is never replaced; for other editions a registered licence
            // substitutes its registered edition, except that under BCEA a FREE_TRIAL registration
            // keeps BCEA.
            if (edition != ApplicationEdition.INDEPENDENT && ModuleControl.GetOrCreate(myDBSetting).ModuleController.IsRegistered)
            {
                edition = CurrentApplicationEdition.RegisteredEdition;
                if (CurrentApplicationEdition.Edition == ApplicationEdition.BCEA)
                {
                    if (edition == ApplicationEdition.FREE_TRIAL)
                    {
                        edition = ApplicationEdition.BCEA;
                    }
                }
            }

            if (edition == ApplicationEdition.FREE_TRIAL)
            {
                // Control.Invoke needs a created handle, so before the handle exists the property
                // is set directly.
                if (this.pictEdition.IsHandleCreated && !this.pictEdition.IsDisposed)
                {
                    this.pictEdition.Invoke(new Action(() =>
                    {
                        this.pictEdition.Visible = false;
                    }));
                }
                else
                {
                    this.pictEdition.Visible = false;
                }
                return;
            }

            // Maps the enum value to an imageCollectionEdition index: values above 3 drop by 2 and
            // the rest drop by 1, so 5 becomes 3 and 2 becomes 1.
            int editionIndex = (int)edition;
            if (editionIndex > 3)
            {
                editionIndex -= 2;
            }
            else
            {
                editionIndex--;
            }
            // Scales the image's physical size by AutoScaleDimensions over 96 and rounds it, so a
            // 48-pixel image with an AutoScaleDimensions height of 120 gives 60.
            int height = Data.Convert.ToInt32(Math.Round((double)(imageCollectionEdition.Images[editionIndex].PhysicalDimension.Height * this.AutoScaleDimensions.Height / 96.0f)));
            int width = Data.Convert.ToInt32(Math.Round((double)(imageCollectionEdition.Images[editionIndex].PhysicalDimension.Width * this.AutoScaleDimensions.Width / 96.0f)));
            if (this.pictEdition.IsHandleCreated && !this.pictEdition.IsDisposed)
            {
                this.pictEdition.Invoke(new Action(() =>
                {
                    this.pictEdition.Visible = true;
                    pictEdition.Image = imageCollectionEdition.Images[editionIndex];
                    pictEdition.Height = height;
                    pictEdition.Width = width;
                }));
            }
            else
            {
                this.pictEdition.Visible = true;
                pictEdition.Image = imageCollectionEdition.Images[editionIndex];
                pictEdition.Height = height;
                pictEdition.Width = width;
            }
        }

        /// <summary>
        /// Runs on the worker thread started by the constructor; any exception is swallowed, which
        /// leaves the counts at -1 or at their last values.
        /// </summary>
        private void GetLatestNews()
        {
            try
            {
                MainEntry.LatestNewsService.cydetorWebservices web = new MainEntry.LatestNewsService.cydetorWebservices();
                // The URL comes from the NewsServiceUrl application setting, with a built-in
                // address when that setting is absent.
                web.Url = System.Configuration.ConfigurationManager.AppSettings["NewsServiceUrl"] ?? "http://news.example/webservices/NewsService.asmx";
                object count = web.LatestNewsCount2();
                if (count != null)
                {
                    this.myLastNewsCount = Data.Convert.ToInt64(count);
                }
                count = web.LatestTipsCount();
                if (count != null)
                {
                    this.myLastTipsCount = Data.Convert.ToInt64(count);
                }
                // A change in either count from the value saved in the criteria triggers the
                // flash; with no successful fetch, the -1 counts differ from any non-negative
                // saved count.
                if (myLastNewsCount != myCriteria.NewsCount || myLastTipsCount != myCriteria.TipsCount)
                {
                    // BeginInvoke is used because this code runs on the worker thread, and the
                    // flash changes controls.
                    this.BeginInvoke(new MethodInvoker(this.EnableShowNewsFlash));
                }
            }
            catch (Exception)
            {
            }
        }

		/// <summary>
		/// Copies the images of imageCollection2 into an array in enumeration order.
		/// </summary>
		Image[] GetImageCollection2Images()
		{
			System.Collections.IEnumerator e = imageCollection2.Images.GetEnumerator();
			Image[] result = new Image[imageCollection2.Images.Count];
			int idx = -1;
			// idx starts at -1 and is pre-incremented, so the first image lands at index 0 and the
			// last at Count - 1.
			while (e.MoveNext())
			{
				result[++idx] = (Image)e.Current; 
			}
			return result;
		}

        /// <summary>
        /// Reached from GetLatestNews through BeginInvoke; it starts timer2, clears
        /// myLeftPanVisible and opens the news panel.
        /// </summary>
        private void EnableShowNewsFlash()
        {
            timer2.Enabled = true;
            myLeftPanVisible = false;
            this.ShowNews();
        }

        /// <summary>
        /// The access-right listener may fire on another thread, so the real work is queued onto
        /// the UI thread.
        /// </summary>
        private void InvokeModuleFeature()
        {
            this.BeginInvoke(new MethodInvoker(this.AccessRightListener));
        }

        #endregion

        #region Access Right

        public void FocusInquiry()
		{
			this.comboBoxSearch.Focus();
		}

		/// <summary>
		/// Applies one access-right result to one panel; the criteria and refresh buttons are
		/// optional, and the bank-book panel passes no criteria button.
		/// </summary>
		private void ResetAccessRight(bool accessRight, ref HomeInfo aHomePoint, PictureEdit aPic, SimpleButton criteriaButton, SimpleButton refreshButton, Panel gridPanel)
		{
			if (accessRight)
			{
                // A panel taller than 30 pixels counts as open (icon 1) and anything else as
                // closed (icon 0); the collapsed height set below is 26, which falls under this
                // threshold.
                if (gridPanel.Height > 30)
                {
                    aHomePoint.iconIndex = 1;
                }
                else
                {
                    aHomePoint.iconIndex = 0;
                }
				aHomePoint.iconEnabled = true;

                if (criteriaButton != null)
                {
                    criteriaButton.Enabled = true;
                }
                if (refreshButton != null)
                {
                    refreshButton.Enabled = true;
                }
                if (aPic != null)
                {
                    if (gridPanel.Height > 30)
                    {
                        aPic.Image = this.imageCollection1.Images[1];
                    }
                    else
                    {
                        aPic.Image = this.imageCollection1.Images[0];
                    }
                    aPic.Cursor = Cursors.Hand;
                }
				
			}
			else
			{
				aHomePoint.iconIndex = 2;
				aHomePoint.iconEnabled = false;

                if (criteriaButton != null)
				{
					criteriaButton.Enabled = false;
				}
                if (refreshButton != null)
                {
				    refreshButton.Enabled = false;
                }
                if (aPic != null)
                {
                    aPic.Image = this.imageCollection1.Images[2];
                    aPic.Cursor = Cursors.Default;
                }
                // A panel that loses its right is collapsed to header height, so no stale grid
                // content stays visible.
                gridPanel.Height = 26;
			}

		}
        /// <summary>
        /// Re-evaluates all four panels against the current access rights.
        /// </summary>
        private void AccessRightListener()
        {
            this.ResetAccessRight(myUserAuthentication.AccessRight.IsAccessible("MP_BANKBOOK_SHOW"), ref myBankBook, this.picBankBookManagerGrid, null, this.sBtnRefresh1, this.panHomePoint1);
            this.ResetAccessRight(myUserAuthentication.AccessRight.IsAccessible("MP_AR_OVERDUE_SHOW"), ref myOverdueARINV, this.picARInvoiceGrid, this.sBtnOverdueARINVCriteria, this.sBtnRefresh2, this.panHomePoint2);
            this.ResetAccessRight(myUserAuthentication.AccessRight.IsAccessible("MP_AP_OVERDUE_SHOW"), ref myOverdueAPINV, this.picAPInvoiceGrid, this.sBtnOverdueAPINVCriteria, this.sBtnRefresh3, this.panHomePoint3);
            this.ResetAccessRight(myUserAuthentication.AccessRight.IsAccessible("MP_REORDER_ADVICE_SHOW"), ref myReorderAdvice, this.picReorderAdviceGrid, this.sBtnReorderAdviceCriteria, this.sBtnRefresh4, this.panHomePoint4);

            // Runs after ResetAccessRight because that method may already have collapsed some
            // panels to 26 pixels.
            this.ResetHeightHomePoint1();
            this.ResetHeightHomePoint2();
            this.ResetHeightHomePoint3();
            this.ResetHeightHomePoint4();
        }

        /// <summary>
        /// Sets a panel's first icon, HomeInfo record and visibility; a disabled panel is forced
        /// closed through the ref flag.
        /// </summary>
        public void HomePointInitialize(PictureEdit aPic, ref HomeInfo aHomeInfo, Panel aHomePointPanel, Panel aHomePointContentPanel, SplitterControl aSplitter, Panel aPanSpace, bool gridEnabled, ref bool HomePointPanelISOpen)
		{
			if (gridEnabled)
			{
				// Converts the open flag to 0 or 1, which is also the imageCollection1 index and
				// the HomeInfo iconIndex, so open shows image 1 and closed shows image 0.
				int panelIsOpen = Data.Convert.ToInt32(HomePointPanelISOpen);
				aPic.Image = this.imageCollection1.Images[panelIsOpen];
				aHomeInfo = new HomeInfo(panelIsOpen, HomePointPanelISOpen, HomePointPanelISOpen, gridEnabled);
			}
			else
			{
				aPic.Image = this.imageCollection1.Images[2];
				aHomeInfo = new HomeInfo(2, false, false, gridEnabled);
				HomePointPanelISOpen = false;
			}

			// Only an open, enabled panel (iconIndex 1) shows its content panel; both closed (0)
			// and disabled (2) hide it.
			if (aHomeInfo.iconIndex == 1)
			{
				aHomePointContentPanel.Visible = true;
			}
			else
			{
				aHomePointContentPanel.Visible = false;
			}

			// Collapses a closed panel by the content height, for example an outer height of 200
			// and a content height of 174 leave 26.
			if (!HomePointPanelISOpen)
			{
				aHomePointPanel.Size = new System.Drawing.Size(aHomePointPanel.Width, aHomePointPanel.Height - aHomePointContentPanel.Height);
			}

			// The spacer and splitter are shown only for an open panel, so a closed panel cannot
			// be resized by dragging.
			aPanSpace.Visible = HomePointPanelISOpen;
			aSplitter.Visible = HomePointPanelISOpen;
        }
        #endregion

		/// <summary>
		/// Shows the current date and time as long strings separated by two spaces.
		/// </summary>
		private void UpdateDateTime()
		{
            this.lblDateTime.Text = DateTime.Now.ToLongDateString() + "  " + DateTime.Now.ToLongTimeString();
		}
		
		/// <summary>
		/// The news panel counts as open when its splitter is visible, and the constructor reads
		/// that flag back to decide whether to show news.
		/// </summary>
		private void SaveSetting()
		{
			myCriteria.HomeNewsTipsPanelISOpen = this.splitterControl1.Visible;
			PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "MainPageCriteria.setting");
		}
	}
}
