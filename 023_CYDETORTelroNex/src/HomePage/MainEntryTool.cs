/*
 * Holds the data behind the home page's icon links and its saved layout. LinkedIcon fixes a title,
 * an image and two Execute delegates when it is built. ActionLink is a settable holder for
 * function arrays, icon images, three delegates, report-link strings, a visible icon count, a
 * database setting and a module name. HomeFormHelper carries one settings string. HomeCriteria is
 * a serializable CustomSetting that records the selected module, panel sizes, news and tips
 * counts, and which panels are open. No class here checks or derives values; properties pass
 * straight to their fields, so anything not set stays null, zero or false.
 */
using System;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Utils;

namespace CYDETOR.TelroNex.HomePage
{
    /// <summary>
    /// Read-only once built: every property has only a getter, so a different title, image or
    /// delegate needs a new LinkedIcon.
    /// </summary>
    public class LinkedIcon
    {
        private string myTitle;
        private Image myIconImage;
        /// <summary>
        /// Each icon keeps two separate delegates, one exposed as ExecuteNewDelegate and one as
        /// ExecuteListDelegate. Either may be null, because the constructor does not check.
        /// </summary>
        private Execute myNewExecute;
        private Execute myListExecute;

        /// <summary>
        /// Stores the arguments as given. The Image is a reference type, so the icon shares the
        /// caller's Image object rather than holding its own.
        /// </summary>
        public LinkedIcon(string Title, Image IconImage, Execute NewExecute, Execute ListExecute)
        {
            myTitle = Title;
            myIconImage = IconImage;
            myNewExecute = NewExecute;
            myListExecute = ListExecute;
        }

        #region propulate
        public string Title
        {
            get
            {
                return myTitle;
            }
        }

        public Image IconImage
        {
            get
            {
                return myIconImage;
            }
        }


        public Execute ExecuteNewDelegate
        {
            get
            {
                return myNewExecute;
            }
        }

        public Execute ExecuteListDelegate
        {
            get
            {
                return myListExecute;
            }
        }

        #endregion
    }

    /// <summary>
    /// The constructor is empty, so every array, delegate, string and DBSetting starts null and
    /// VisibleIconsNo starts at 0 until a caller assigns them.
    /// </summary>
    public class ActionLink
    {
        /// <summary>
        /// FunctionsArr is two-dimensional while FilteredFuncArr and IconImageArr are
        /// one-dimensional. Nothing here keeps their lengths matched, so code that indexes them
        /// together must check that itself.
        /// </summary>
        private string[,] myFunctionsArr;
        private string[] myFilteredFuncArr;
        private Image[] myIconImageArr;
        private Execute myNewExecute;
        private Execute myListExecute;
        /// <summary>
        /// A third delegate, separate from the new and list ones, exposed as ReportLinkExecute
        /// alongside ReportLinkName and VisibleReportLink.
        /// </summary>
        private Execute myReportLinkExecute;
        private string myDefaultIcons;
        private string myAllIconTitle;
        private string myReportLinkName;
        private string myVisibleReportLink;
        private string myMainModuleName;
        /// <summary>
        /// A plain int with no range check. A negative count, or one larger than any of the arrays,
        /// is stored unchanged.
        /// </summary>
        private int myVisibleIconsNo;
        private DBSetting myDBSetting;

        public ActionLink()
        {

        }

        #region property
        /// <summary>
        /// The setter keeps the caller's array reference, so later changes to the array's elements
        /// show through this property.
        /// </summary>
        public Image[] IconImageArr
        {
            get
            {
                return myIconImageArr;
            }
            set
            {
                myIconImageArr = value;
            }
        }

        public string[,] FunctionsArr
        {
            get
            {
                return myFunctionsArr;
            }
            set
            {
                myFunctionsArr = value;
            }
        }

        public string[] FilteredFuncArr
        {
            get
            {
                return myFilteredFuncArr;
            }
            set
            {
                myFilteredFuncArr = value;
            }
        }


        public Execute NewExecute
        {
            get
            {
                return myNewExecute;
            }
            set
            {
                myNewExecute = value;
            }
        }

        public Execute ListExecute
        {
            get
            {
                return myListExecute;
            }
            set
            {
                myListExecute = value;
            }
        }

        public Execute ReportLinkExecute
        {
            get
            {
                return myReportLinkExecute;
            }
            set
            {
                myReportLinkExecute = value;
            }
        }

        public string DefaultIcons
        {
            get
            {
                return myDefaultIcons;
            }
            set
            {
                myDefaultIcons = value;
            }
        }

        public string AllIconTitle
        {
            get
            {
                return myAllIconTitle;
            }
            set
            {
                myAllIconTitle = value;
            }
        }

        public string ReportLinkName
        {
            get { return myReportLinkName; }
            set { myReportLinkName = value; }
        }

        public string VisibleReportLink
        {
            get { return myVisibleReportLink; }
            set { myVisibleReportLink = value; }
        }

        public int VisibleIconsNo
        {
            get
            {
                return myVisibleIconsNo;
            }
            set
            {
                myVisibleIconsNo = value;
            }
        }

        /// <summary>
        /// Holds the DBSetting reference as given. Null is accepted and is the starting value.
        /// </summary>
        public DBSetting ADBSetting
        {
            set
            {
                myDBSetting = value;
            }
            get
            {
                return myDBSetting;
            }
        }

        public string ModuleName
        {
            get
            {
                return myMainModuleName;
            }
            set
            {
                myMainModuleName = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Only carries one string, which is null until StringFunctionsSetting is set.
    /// </summary>
    public class HomeFormHelper
    {
        private string myStringFunctionsSetting;
        public HomeFormHelper()
        {

        }

        public string StringFunctionsSetting
        {
            get
            {
                return myStringFunctionsSetting;
            }
            set
            {
                myStringFunctionsSetting = value;
            }
        }
    }

    /// <summary>
    /// Marked Serializable, so the formatter writes private fields by name and type. Renaming or
    /// retyping a field below changes the stored form, and settings saved before the change may not
    /// read back.
    /// </summary>
    [Serializable()]
    public class HomeCriteria : CustomSetting
    {
        /// <summary>
        /// Defaults to MainGroup.Customer in the constructor, not to the enum's zero value.
        /// </summary>
        private MainGroup mySelectedModule;
        /// <summary>
        /// Panel sizes are plain ints with no bounds. A fresh instance holds 0 for every height and
        /// for the news/tips width.
        /// </summary>
        private int myHomePoint1PanelHeight;
        private int myHomePoint2PanelHeight;
        private int myHomePoint3PanelHeight;
        private int myHomePoint4PanelHeight;
        private int myHomeNewsTipsPanelWidth;
        /// <summary>
        /// Counts are long and start at 0. Nothing here increments them; callers set the values
        /// directly.
        /// </summary>
        private long myNewsCount;
        private long myTipsCount;
        /// <summary>
        /// Open flags start false. The constructor sets the four point-panel flags explicitly,
        /// while the news/tips flag keeps the bool default.
        /// </summary>
        private bool myHomePoint1PanelISOpen;
        private bool myHomePoint2PanelISOpen;
        private bool myHomePoint3PanelISOpen;
        private bool myHomePoint4PanelISOpen;
        private bool myHomeNewsTipsPanelISOpen;
        #region properties
        /// <summary>
        /// Sets the inherited myCurrentVersion to 2, the same number the constructor assigns to
        /// myVersion. Changing one without the other leaves the two unequal.
        /// </summary>
        public override void InitCurrentVersion()
        {
            myCurrentVersion = 2;
        }
        public MainGroup SelectedModule
        {
            get
            {
                return mySelectedModule;
            }
            set
            {
                mySelectedModule = value;
            }
        }

        public int HomePoint1PanelHeight
        {
            get
            {
                return myHomePoint1PanelHeight;
            }
            set
            {
                myHomePoint1PanelHeight = value;
            }
        }

        public int HomePoint2PanelHeight
        {
            get
            {
                return myHomePoint2PanelHeight;
            }
            set
            {
                myHomePoint2PanelHeight = value;
            }
        }

        public int  HomePoint3PanelHeight
        {
            get
            {
                return myHomePoint3PanelHeight;
            }
            set
            {
                myHomePoint3PanelHeight = value;
            }
        }

        public int HomePoint4PanelHeight
        {
            get
            {
                return myHomePoint4PanelHeight;
            }
            set
            {
                myHomePoint4PanelHeight = value;
            }
        }

        public int HomeNewsTipsPanelWidth
        {
            get
            {
                return myHomeNewsTipsPanelWidth;
            }
            set
            {
                myHomeNewsTipsPanelWidth = value;
            }
        }

        public long NewsCount
        {
            get
            {
                return myNewsCount;
            }
            set
            {
                myNewsCount = value;
            }
        }

        public long TipsCount
        {
            get
            {
                return myTipsCount;
            }
            set
            {
                myTipsCount = value;
            }
        }

        public bool HomePoint1PanelISOpen
        {
            get
            {
                return myHomePoint1PanelISOpen;
            }
            set
            {
                myHomePoint1PanelISOpen = value;
            }
        }

        public bool HomePoint2PanelISOpen
        {
            get
            {
                return myHomePoint2PanelISOpen;
            }
            set
            {
                myHomePoint2PanelISOpen = value;
            }
        }

        public bool HomePoint3PanelISOpen
        {
            get
            {
                return myHomePoint3PanelISOpen;
            }
            set
            {
                myHomePoint3PanelISOpen = value;
            }
        }

        public bool HomePoint4PanelISOpen
        {
            get
            {
                return myHomePoint4PanelISOpen;
            }
            set
            {
                myHomePoint4PanelISOpen = value;
            }
        }

        public bool HomeNewsTipsPanelISOpen
        {
            get
            {
                return myHomeNewsTipsPanelISOpen;
            }
            set
            {
                myHomeNewsTipsPanelISOpen = value;
            }
        }
        #endregion

        /// <summary>
        /// Builds the default layout: Customer selected, all four point panels closed, sizes and
        /// counts 0, and myVersion 2. The explicit false assignments only repeat the bool default.
        /// </summary>
        public HomeCriteria()
        {
            mySelectedModule = MainGroup.Customer;
            myHomePoint1PanelISOpen = false;
            myHomePoint2PanelISOpen = false;
            myHomePoint3PanelISOpen = false;
            myHomePoint4PanelISOpen = false;
            // myVersion is inherited from CustomSetting, not declared in this class. Here it is
            // given the same value 2 that InitCurrentVersion uses.
            myVersion = 2;
        }


    }
}
