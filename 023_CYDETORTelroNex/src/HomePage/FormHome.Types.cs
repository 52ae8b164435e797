/*
 * Declares two value types nested in FormHome. GroupDtl gathers what one function group needs: its
 * name, its default, all, visible and filtered function strings, its report links and images, and
 * the ActionLink and FormMainFunctions that serve it. Its constructor derives the visible and
 * filtered subsets from a FunctionGroup using the setting and report links it is given. HomeInfo
 * carries an icon index and three flags, all set together by its constructor.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using CYDETOR.Application;
using System.Resources;
using DevExpress.XtraBars;

using CYDETOR.TelroNex.Authentication;
using DevExpress.XtraEditors;
using DevExpress.XtraReports;
using CYDETOR.Data;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.HomePage
{
    public partial class FormHome : Form
    {

        #region Struct Declaration

        public struct GroupDtl //group
        {
            public String groupName;
            public String strModDefaultFunctions;
            public String strModAllFunctions;
            public String strModVisibleFunctions;
            public String strModFilteredFunctions;
            public String strModReportLinks;
            public String strModVisibleReportLinks;
            public ActionLink classActionLink;
            public FormMainFunctions formMainFunctions;
            /// <summary>
            /// GroupDtl is a struct, so copying it copies this array reference and the form
            /// reference. The copies share the same images and form.
            /// </summary>
            public Image[] arrFunctionImage;

            public GroupDtl(CYDETOR.TelroNex.MainPageOrganizer.FunctionGroup groupInfo,
                String allFuncs, String settingLink, String visibleReportLink, ActionLink actionLink, FormMainFunctions mainForm)
            {
                // FilteredFunctions is called once, and its single result fills both the visible
                // and the filtered function fields below.
                CYDETOR.TelroNex.MainPageOrganizer.FunctionTypeString visibleAndFilteredFunctions = groupInfo.FilteredFunctions(settingLink);

                //set the current group link parameter
                groupName = groupInfo.GroupName;
                strModDefaultFunctions = groupInfo.DefaultFunctions;
                strModAllFunctions = allFuncs;
                strModVisibleFunctions = visibleAndFilteredFunctions.strLinkFunc;
                strModFilteredFunctions = visibleAndFilteredFunctions.strFilteredFunc;
                // This field takes every visible report of the group, while the next keeps only
                // those that FilteredReports passes for visibleReportLink.
                strModReportLinks = groupInfo.AllVisibleReports;
                strModVisibleReportLinks = groupInfo.FilteredReports(visibleReportLink);
                classActionLink = actionLink;
                formMainFunctions = mainForm;
                arrFunctionImage = groupInfo.FunctionImage;
            }
        }

        public struct HomeInfo
        {
            public int iconIndex;
            public Boolean hvCalculate;
            public Boolean resetCriteria;
            public Boolean iconEnabled;

            /// <summary>
            /// All four fields are assigned here, as a struct constructor must do before it
            /// returns.
            /// </summary>
            public HomeInfo(int aIconIndex, Boolean aHvCalculate, Boolean aResetCriteria, Boolean aIconEnabled)
            {
                this.iconIndex = aIconIndex;
                this.hvCalculate = aHvCalculate;
                this.resetCriteria = aResetCriteria;
                this.iconEnabled = aIconEnabled;
            }
        }

        #endregion
    }
}
