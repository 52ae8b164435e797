/*
 * Defines a private filter option for the entry form that passes two tab page names to
 * SetNoFilterTabPage.
 */
using CYDETOR.Application;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.ARAP.ARDeposit {
    public partial class FormARDepositEntry : XtraForm {
        #region MyFilterOption
        private class MyFilterOption : EnterKeyMessageFilter.FilterOption {
            /// <summary>
            /// Both names are registered at construction.
            /// </summary>
            public MyFilterOption() {
                SetNoFilterTabPage("tabPageExternalLink");
                SetNoFilterTabPage("tabPageNote");
            }
        }
        #endregion
    }
}
