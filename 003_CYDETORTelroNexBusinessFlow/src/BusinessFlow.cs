/*
 * Gives read-only editors on a form a shared highlight colour. A single static routine walks a
 * control collection and colours read-only DevExpress editors (except check boxes) and read-only
 * memo controls. It also calls itself on tab controls, tab pages, group controls and panel
 * controls, so editors nested inside those are reached too.
 */
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using CYDETOR.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils.Menu;

namespace CYDETOR.TelroNex.BusinessFlow {
    public class BusinessFlow {
        #region Public Static Properties
        /// <summary>
        /// This is a mutable static field, so changing it affects only later calls; colours already
        /// applied stay as they are.
        /// </summary>
        public static Color ReadOnlyBackColor = Color.LightCyan;
        #endregion


        #region Public Static Functions
        public static void SetReadOnlyControlsBackColor(IEnumerable controls) {
			// The foreach casts each element to Control, so a collection holding anything else
			// throws InvalidCastException.
			foreach (Control aCtrl in controls) {
				if (aCtrl is DevExpress.XtraEditors.BaseEdit && !(aCtrl is DevExpress.XtraEditors.CheckEdit)) {
					DevExpress.XtraEditors.BaseEdit aEdit = (DevExpress.XtraEditors.BaseEdit) aCtrl;
					if (aEdit.Properties.ReadOnly) {
						aEdit.Properties.Appearance.BackColor = ReadOnlyBackColor;
					}
				}
				if (aCtrl is CYDETOR.Controls.MemoEdit) {
                    CYDETOR.Controls.MemoEdit aMemo = (CYDETOR.Controls.MemoEdit)aCtrl;
                    if (aMemo.ReadOnly) {
                        aMemo.BackColor = ReadOnlyBackColor;
                    }
                } else if (aCtrl is DevExpress.XtraTab.XtraTabControl || aCtrl is DevExpress.XtraTab.XtraTabPage || aCtrl is DevExpress.XtraEditors.GroupControl || aCtrl is DevExpress.XtraEditors.PanelControl) {
					// Only these four container kinds are descended into, so editors inside any
					// other container keep their colour.
					SetReadOnlyControlsBackColor(aCtrl.Controls);
				}
			}
		}
        #endregion

    }
}
