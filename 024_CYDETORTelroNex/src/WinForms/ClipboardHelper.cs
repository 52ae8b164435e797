/*
 * Copies data to the clipboard, showing an error message instead of throwing when that fails.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using CYDETOR.Application;

namespace CYDETOR.TelroNex.WinForms
{
   public class ClipboardHelper
   {
      public ClipboardHelper()
      {
      }

      public static void SetDataObject(Object data)
      {
         try
         {
            // Keeps data after exit; retries five times, 300 ms apart.
            Clipboard.SetDataObject(data, true, 5, 300);
         }
         catch (ExternalException vex)
         {
            AppMessage.ShowErrorMessage(vex.Message);
         }
      }
   }
}
