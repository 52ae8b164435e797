/*
 * Limits DevExpress date editors to a range starting at 1753-01-01, the lowest value of SQL
 * Server's datetime type. One overload sets Min and Max on a single editor and attaches two
 * handlers. The IEnumerable overload walks a control tree to apply this to every DateEdit it
 * finds. Validating cancels leaving the editor while the date is out of range, and InvalidValue
 * clamps the date to the nearest bound.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using CYDETOR.XtraUtils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace CYDETOR.XtraUtils
{
  public class XtraEditors
  {
    public static void SetValidSqlServerDateRange(DateEdit dateEdit)
    {
      dateEdit.Properties.MinValue = new DateTime(1753, 1, 1);
      dateEdit.Properties.MaxValue = new DateTime(9999, 12, 31, 11, 59, 59, 59);
      dateEdit.Validating += new CancelEventHandler(dateEdit_Validating);
      dateEdit.InvalidValue += new InvalidValueExceptionEventHandler(dateEdit_InvalidValue);
    }

    private static void dateEdit_Validating(object sender, CancelEventArgs e)
    {
      // An empty editor, null or DBNull, is allowed and skips the range checks.
      if (((DateEdit)sender).EditValue == null || ((DateEdit)sender).EditValue == DBNull.Value)
        return;
      if (((DateEdit)sender).DateTime < ((DateEdit)sender).Properties.MinValue)
        e.Cancel = true;

      if (((DateEdit)sender).DateTime > ((DateEdit)sender).Properties.MaxValue)
        e.Cancel = true;
    }

    private static void dateEdit_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
    {
      // Clamping: a date in the year 1700 is replaced by MinValue, 1753-01-01.
      if (((DateEdit)sender).DateTime < ((DateEdit)sender).Properties.MinValue)
        ((DateEdit)sender).DateTime = ((DateEdit)sender).Properties.MinValue;

      if (((DateEdit)sender).DateTime > ((DateEdit)sender).Properties.MaxValue)
        ((DateEdit)sender).DateTime = ((DateEdit)sender).Properties.MaxValue;
    }

    public static void SetValidSqlServerDateRange(IEnumerable controls)
    {
      // Each element is cast to Control, and the method recurses only into controls that are not
      // DateEdits and have children.
      foreach (Control c in controls)
      {
        if (c is DateEdit)
          SetValidSqlServerDateRange((DateEdit)c);
        else if (c.Controls.Count > 0)
          SetValidSqlServerDateRange(c.Controls);
      }
    }
  }
}
