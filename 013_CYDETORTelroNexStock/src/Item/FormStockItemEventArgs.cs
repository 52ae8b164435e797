/*
 * Standalone event-argument types for the stock item form, marked Obsolete in favour of the
 * classes nested in FormStockItem. Unlike those, they take the header panel and both tab controls
 * as constructor arguments and store them, while the tables, edit mode and database setting are
 * still read from the item entity on each access. The initialize and closed variants only forward
 * their arguments to the base constructor.
 */
using System;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock.Item {
   [Obsolete ("Use FormStockItem.FormEventArgs instead")]
   public class FormEventArgs {
      ItemEntity myItemEntity;
      PanelControl myHeaderPanel;
      XtraTabControl myTabControlMaster, myTabControlDetail;

      /// <summary>
      /// The controls are stored as given, so the panel and tab-control properties return exactly
      /// what was passed, including null.
      /// </summary>
      public FormEventArgs (ItemEntity doc, PanelControl headerPanel, XtraTabControl tabControlMaster, XtraTabControl tabControlDetail) {
         myItemEntity=doc;
         myHeaderPanel=headerPanel;
         myTabControlMaster=tabControlMaster;
         myTabControlDetail=tabControlDetail;
      }

      public PanelControl HeaderPanel {
         get { return myHeaderPanel; }
      }

      public XtraTabControl TabControlMaster {
         get { return myTabControlMaster; }
      }

      public XtraTabControl TabControlDetail {
         get { return myTabControlDetail; }
      }

      public System.Data.DataTable MasterTable {
         get { return myItemEntity.ItemTable; }
      }

      public System.Data.DataTable DetailTable {
         get { return myItemEntity.ItemUomTable ; }
      }

      /// <summary>
      /// Same mapping as the nested version: New and Edit are kept, and every other entry action
      /// yields View.
      /// </summary>
      public CYDETOR.TelroNex.Document.EditWindowMode EditWindowMode {
         get {
            if (myItemEntity.ItemEntryAction==ItemEntryAction.New)
               return CYDETOR.TelroNex.Document.EditWindowMode.New;
            if (myItemEntity.ItemEntryAction==ItemEntryAction.Edit)
               return CYDETOR.TelroNex.Document.EditWindowMode.Edit;

            return CYDETOR.TelroNex.Document.EditWindowMode.View;
         }
      }

      /// <summary>
      /// Read from the entity here, whereas the nested FormStockItem.FormEventArgs takes it from
      /// the form.
      /// </summary>
      public CYDETOR.Data.DBSetting DBSetting {
         get { return myItemEntity.DBSetting; }
      }
   }

   [Obsolete ("Use FormStockItem.FormInitializeEventArgs instead")]
   public class FormInitializeEventArgs : FormEventArgs {
      public FormInitializeEventArgs (ItemEntity doc, PanelControl headerPanel, XtraTabControl tabControlMaster, XtraTabControl tabControlDetail) :
         base (doc, headerPanel, tabControlMaster, tabControlDetail) {
      }
   }

   [Obsolete ("Use FormStockItem.FormClosedEventArgs instead")]
   public class FormClosedEventArgs : FormEventArgs {
      public FormClosedEventArgs (ItemEntity doc, PanelControl headerPanel, XtraTabControl tabControlMaster, XtraTabControl tabControlDetail) :
         base (doc, headerPanel, tabControlMaster, tabControlDetail) {
      }
   }
}
