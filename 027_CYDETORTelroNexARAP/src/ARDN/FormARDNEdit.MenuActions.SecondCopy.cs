/*
 * Event handlers for this edit form, all working from the form's document myDN and the database
 * setting myDBSetting. Opening the rounding submenu ticks the item that matches the document's
 * rounding method. Buttons and grid double-clicks open related journal entries, credit notes or
 * recovery documents through DocumentDispatcher. Helpers scale 96-DPI coordinates to the form's
 * scale, and disposal unregisters the module listener before releasing components.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.Controller;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.ARAP.ARBadDebt;

namespace CYDETOR.TelroNex.ARAP.ARDN
{
	
	public partial class FormARDNEdit : DevExpress.XtraEditors.XtraForm
	{
#region Control Bindings

		private void barSubItemRoundingMethod_Popup(object sender, System.EventArgs e)
		{
			// Each item compares against a different method, so at most one is ticked; a method
			// outside these six leaves all of them unticked.
			barChkItmOldARAPDocumentRounding.Checked = (myDN.RoundingMethod == CYDETOR.TelroNex.Document.DocumentRoundingMethod.OldARAPDocumentRounding);
			barChkItmWholeDocument_Ver1.Checked = (myDN.RoundingMethod == CYDETOR.TelroNex.Document.DocumentRoundingMethod.WholeDocumentVer1);
            barChkItmWholeDocument_Ver2.Checked = (myDN.RoundingMethod == CYDETOR.TelroNex.Document.DocumentRoundingMethod.WholeDocumentVer2);
            barChkItmWholeDocument_Ver3.Checked = (myDN.RoundingMethod == CYDETOR.TelroNex.Document.DocumentRoundingMethod.WholeDocumentVer3);
            barChkItmLineByLine_Ver1.Checked = (myDN.RoundingMethod == CYDETOR.TelroNex.Document.DocumentRoundingMethod.LineByLine);
            barChkItmLineByLine_Ver2.Checked = (myDN.RoundingMethod == CYDETOR.TelroNex.Document.DocumentRoundingMethod.LineByLineVerNew);
		}

		private void sbtnViewBadDebtJESource_Click(object sender, System.EventArgs e)
		{
            if (myDN == null) return;

            // Opens the journal entry that the bad debt entity records, as document type JE.
            DocumentDispatcher.Open(myDBSetting, "JE", myDN.ARBadDebtEntity.JEDocKey);
		}

        private void sbtnViewBadDebtARCNSource_Click(object sender, System.EventArgs e)
        {
            if (myDN == null) return;

            // Each bad debt type stores its credit note under its own key; a type other than these
            // two opens nothing.
            if (myDN.ARBadDebtEntity.BadDebtType == ARBadDebtType.BD)
            {
                DocumentDispatcher.Open(myDBSetting, "RC", myDN.ARBadDebtEntity.BDCNDocKey);
            }
            else if (myDN.ARBadDebtEntity.BadDebtType == ARBadDebtType.BDWithBDR)
            {
                DocumentDispatcher.Open(myDBSetting, "RC", myDN.ARBadDebtEntity.BDWithBDRCNDocKey);
            }
        }

        private void gvBadDebtRecovery_DoubleClick(object sender, System.EventArgs e)
        {
            // Double-clicks are acted on only when myMouseDownHelper reports the left button, so
            // clicks with other buttons are ignored.
            if (myMouseDownHelper.IsLeftMouseDown == false) return;

            DevExpress.XtraGrid.Views.Grid.GridView gridView = (DevExpress.XtraGrid.Views.Grid.GridView)sender;

            // Double-clicks on headers, empty space or other areas outside a data row are ignored.
            if (GridViewUtils.GetGridHitInfo(gridView).InRow == false)
            {
                return;
            }

            // Users without the drill-down access right get no navigation.
            if (myDN.UserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN") == false)
            {
                return;
            }

            DataRow dataRow = gvBadDebtRecovery.GetDataRow(gvBadDebtRecovery.FocusedRowHandle);
            if (dataRow != null)
            {
                // The recovery number column opens the recovery journal entry; any other column
                // opens the row's source document, with the row's Type as the document type.
                if (gvBadDebtRecovery.FocusedColumn == gridColumnBadDebtRecoveryNo)
                {
                    GoToDocument("JE", CYDETOR.Data.Convert.ToInt64(dataRow["BadDebtRecoveryDocKey"]));
                }
                else
                {
                    GoToDocument(dataRow["Type"].ToString(), CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]));
                }        
            }
        }

        private void GoToDocument(string sourceType, long sourceKey)
        {
            DocumentDispatcher.Open(myDBSetting, sourceType, sourceKey);
        }

        int CalcNewX(int x)
        {
            // Coordinates are designed at 96 DPI; for example, a scale width of 120 turns x = 100
            // into 125.
            return CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width * x / 96f));
        }

        int CalcNewY(int y)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height * y / 96f));
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                // Removing the listener stops the module controller from calling back into the
                // form after it is disposed.
                if (myModuleDelegate != null)
                    ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);

				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

#endregion
	}
}
