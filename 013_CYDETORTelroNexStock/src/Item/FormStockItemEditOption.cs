/*
 * Holds edit-window options for the stock item form; ShowProceedNewStockItem starts as true until
 * a caller sets it otherwise.
 */
using System;
using CYDETOR;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.Stock.Item {
   public class FormStockItemEditOption {
      public Boolean ShowProceedNewStockItem { get; set; }

      public FormStockItemEditOption() {
         ShowProceedNewStockItem = true;
      }
   }
}
