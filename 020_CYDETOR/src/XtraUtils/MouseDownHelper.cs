/*
 * Records which mouse button was last pressed on the registered controls or grid view. Every
 * MouseDown handler overwrites one shared field, which IsLeftMouseDown compares with the left
 * button. SetLeftMouseDown forces the left-button state without any press.
 */
using System.Windows.Forms;
using CYDETOR.Application;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.XtraUtils;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Data;
using DevExpress.XtraEditors.Repository;

namespace CYDETOR.XtraUtils
{
  public class MouseDownHelper
  {
    /// <summary>
    /// Holds MouseButtons.None until the first press or a call to SetLeftMouseDown.
    /// </summary>
    private MouseButtons myLastMouseButton;

    /// <summary>
    /// Because of params, one call can register several controls, and each gets the same handler.
    /// </summary>
    public void Init(params Control[] arrControl)
    {
      foreach( Control c in arrControl )
      {
        c.MouseDown += new MouseEventHandler(ctrl_MouseDown);
      }
    }
    
    public void Init(GridView gridView)
    {
      gridView.MouseDown += new MouseEventHandler(ctrl_MouseDown);
    }

    public bool IsLeftMouseDown
    {
      get
      {
        return myLastMouseButton == MouseButtons.Left;
      }
    }

    public void SetLeftMouseDown()
    {
      myLastMouseButton = MouseButtons.Left; // Dummy, MRUEdit_AddingMRUItem() does not guarantee Button down.
    }

    private void ctrl_MouseDown(object sender, MouseEventArgs e)
    {
      myLastMouseButton = e.Button;
    }
  }
}
