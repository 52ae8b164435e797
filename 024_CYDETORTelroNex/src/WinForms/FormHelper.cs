/*
 * Checks required user-defined fields on a document's master and detail tables and steers the user
 * to the first missing value, and also builds a window caption distinct from other open forms. The
 * two validation methods differ only in whether the detail message quotes the row's ItemCode or
 * AccNo column. Each checks the master table first and returns false at the first problem, so
 * detail rows are checked only when the master passes.
 */
using System;
using System.Windows.Forms;
using System.Data;

using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Data;

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

namespace CYDETOR.TelroNex.WinForms
{
   public class FormHelper
   {
      public FormHelper()
      {
      }

      /// <summary>
      /// Returns true when neither table has a row missing a required UDF value. A master failure
      /// selects the first tab whose name starts with UDF_ and focuses the control whose EditValue
      /// binding is on the failing field; a detail failure selects the grid row by its Seq value
      /// and reports the row's 1-based position in validDetailRows.
      /// </summary>
      public static bool ValidateUDFRequiredPropertyForItemCodeBase(DBSetting dbSetting, DataTable masterTable, DataTable detailTable, string masterTableName, string detailTableName, XtraTabControl tabControl1, DataRow[] validDetailRows, GridView gv)
      {
         string displayCap, fieldName;

         UDFUtil udfUtil = new UDFUtil(dbSetting);

         DataRow drWithRequiredNullValue = null;
         udfUtil.ValidateRequiredColumns(masterTableName, masterTable, out drWithRequiredNullValue, out displayCap, out fieldName);
         if (drWithRequiredNullValue != null)
         {
            foreach (XtraTabPage tp in tabControl1.TabPages)
            {
               if (tp.Name.StartsWith("UDF_"))
               {
                  if (!tabControl1.SelectedTabPage.Equals(tp))
                     tabControl1.SelectedTabPage = tp;

                  foreach (System.Windows.Forms.Control control in tp.Controls)
                  {
                     Binding b = control.DataBindings["EditValue"];
                     if (b != null)
                     {
                        System.Windows.Forms.BindingMemberInfo info = b.BindingMemberInfo;
                        if (info.BindingField == fieldName)
                        {
                           control.Focus();
                           break;
                        }
                     }
                  }
                  // Only the first UDF_ tab is searched, whether or not a matching control was
                  // found on it.
                  break;
               }
            }

            AppMessage.ShowInformationMessage(Localizer.GetString(CommonAccountingStringId.EnterValue, displayCap));
            return false;
         }

         udfUtil.ValidateRequiredColumns(detailTableName, detailTable, out drWithRequiredNullValue, out displayCap, out fieldName);
         if (drWithRequiredNullValue != null)
         {
            // Counts the rows before the failing one: if it is third in validDetailRows, iRow ends
            // at 2 and the message shows row 3. If it is not in the array, iRow ends at the
            // array's length.
            int iRow = 0;
            foreach (DataRow dr in validDetailRows)
            {
               if (dr.Equals(drWithRequiredNullValue))
                  break;
               iRow++;
            }
            GridViewUtils.SelectRowBySeq(gv, CYDETOR.Data.Convert.ToInt32(drWithRequiredNullValue["Seq"]));

            AppMessage.ShowInformationMessage(Localizer.GetString(CommonAccountingStringId.EnterValueOfItemCode, displayCap, (iRow + 1), drWithRequiredNullValue["ItemCode"].ToString()));

            return false;
         }

         return true;
      }


      /// <summary>
      /// Same steps as the ItemCode version, but the detail message quotes the failing row's AccNo.
      /// </summary>
      public static bool ValidateUDFRequiredPropertyForAccountNoBase(DBSetting dbSetting, DataTable masterTable, DataTable detailTable, string masterTableName, string detailTableName, XtraTabControl tabControl1, DataRow[] validDetailRows, GridView gv)
      {
         string displayCap, fieldName;

         UDFUtil udfUtil = new UDFUtil(dbSetting);
         DataRow drWithRequiredNullValue = null;
         udfUtil.ValidateRequiredColumns(masterTableName, masterTable, out drWithRequiredNullValue, out displayCap, out fieldName);
         if (drWithRequiredNullValue != null)
         {
            foreach (XtraTabPage tp in tabControl1.TabPages)
            {
               if (tp.Name.StartsWith("UDF_"))
               {
                  if (!tabControl1.SelectedTabPage.Equals(tp))
                     tabControl1.SelectedTabPage = tp;

                  foreach (System.Windows.Forms.Control control in tp.Controls)
                  {
                     Binding b = control.DataBindings["EditValue"];
                     if (b != null)
                     {
                        System.Windows.Forms.BindingMemberInfo info = b.BindingMemberInfo;
                        if (info.BindingField == fieldName)
                        {
                           control.Focus();
                           break;
                        }
                     }
                  }
                  break;
               }
            }

            AppMessage.ShowInformationMessage(Localizer.GetString(CommonAccountingStringId.EnterValue, displayCap));
            return false;
         }

         udfUtil.ValidateRequiredColumns(detailTableName, detailTable, out drWithRequiredNullValue, out displayCap, out fieldName);
         if (drWithRequiredNullValue != null)
         {
            int iRow = 0;
            foreach (DataRow dr in validDetailRows)
            {
               if (dr.Equals(drWithRequiredNullValue))
                  break;
               iRow++;
            }
            GridViewUtils.SelectRowBySeq(gv, CYDETOR.Data.Convert.ToInt32(drWithRequiredNullValue["Seq"]));
            
            AppMessage.ShowInformationMessage(Localizer.GetString(CommonAccountingStringId.EnterValueOfAccNo, displayCap, (iRow + 1), drWithRequiredNullValue["AccNo"].ToString()));

            return false;
         }

         return true;
      }

      #region InvokeApp
      /// <summary>
      /// Returns title, or title + "(1)" when another visible, undisposed open form already has
      /// exactly that caption; aForm itself and the form named FormWaitWhileLaunchingThreadForm are
      /// skipped. The loop stops at the first match, so the suffix is always (1): with "Invoice"
      /// open, a second form gets "Invoice(1)".
      /// </summary>
      public static string SetUniqueWindowCaption(string title, Form aForm)
      {
         string retTitle = title;
         int counter = 1;

         try
         {
            FormCollection forms = System.Windows.Forms.Application.OpenForms;
            for (int i = 0; i < forms.Count; i++)
            {
               Form f = forms[i];
               if ((f.Name != "FormWaitWhileLaunchingThreadForm") && ((Object)f != (Object)aForm))
                  if (!f.IsDisposed)
                     if (f.Visible)
                        if (f.Text == retTitle)
                        {
                           retTitle = title + "(" + counter++ + ")";
                           break;
                        }
            }

            return retTitle;
         }
         catch
         {
         }

         // Any exception while scanning the open forms falls back to the unchanged title.
         return title;
      }

      #endregion
   }
}
