/*
 * Defines two value types nested in FormHome that carry home-page state. GroupDtl is built from a
 * FunctionGroup plus caller-supplied link strings: it filters the group's functions and reports
 * against those strings and stores the results with the action link, main functions form and
 * function images. HomeInfo holds the icon index and on/off flags for the Home button.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SqlClient;
using System.Resources;
using CYDETOR.Data;
using CYDETOR.TelroNex.MainPageOrganizer;

namespace CYDETOR.TelroNex.HomePage
{
    public partial class FormHome : Form
    {
        #region struct
        public struct GroupDtl
        {
            public string groupName;
            public string strModDefaultFunctions;
            public string strModAllFunctions;
            public string strModVisibleFunctions;
            public string strModFilteredFunctions;
            public string strModReportLinks;
            public string strModVisibleReportLinks;
            public ActionLink classActionLink;
            public FormMainFunctions formMainFunctions;
            public Image[] arrFunctionImage;

            public GroupDtl(FunctionGroup groupInfo, string allFuncs, string settingLink, string visibleReportLink, ActionLink actionLink, FormMainFunctions mainForm)
            {
                // FilteredFunctions runs once with settingLink, and its single result supplies
                // both strModVisibleFunctions (strLinkFunc) and strModFilteredFunctions
                // (strFilteredFunc).
                FunctionTypeString functionResult = groupInfo.FilteredFunctions(settingLink);
                groupName = groupInfo.GroupName;
                strModDefaultFunctions = groupInfo.DefaultFunctions;
                // strModAllFunctions comes from the allFuncs argument, not from groupInfo.
                strModAllFunctions = allFuncs;
                strModVisibleFunctions = functionResult.strLinkFunc;
                strModFilteredFunctions = functionResult.strFilteredFunc;
                strModReportLinks = groupInfo.AllVisibleReports;
                // strModReportLinks keeps the group's unfiltered AllVisibleReports, while this
                // field holds only what FilteredReports returns for visibleReportLink.
                strModVisibleReportLinks = groupInfo.FilteredReports(visibleReportLink);
                classActionLink = actionLink;
                formMainFunctions = mainForm;
                arrFunctionImage = groupInfo.FunctionImage;
            }

        }
        #endregion

        #region struct
        public struct HomeInfo
        {
            public int iconIndex;           // Icon Index
            public bool hvCalculate;        // Indicate Home Button Need to Refresh
            public bool resetCriteria;      // Indicate Home Button Need to Reset Criteria
            public bool iconEnabled;        // Indicate Home Button is Enable/ Disable

            /// <summary>
            /// Each argument is assigned to the field of the same position, so callers must pass
            /// the four values in field order.
            /// </summary>
            public HomeInfo(int aIconIndex, bool aHvCalculate, bool aResetCriteria, bool aIconEnabled)
            {
                iconIndex = aIconIndex;
                hvCalculate = aHvCalculate;
                resetCriteria = aResetCriteria;
                iconEnabled = aIconEnabled;
            }
        }
        #endregion
    }
}
