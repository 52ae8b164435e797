/*
 * Event-argument types nested in FormStockItem give handlers access to a live form and its item
 * entity during form lifecycle events. FormEventArgs keeps only these two references and reads
 * every property on demand, so handlers see the form's current header panel, tab controls, item
 * and unit-of-measure tables and database setting. The derived classes add no members; they only
 * tell the initialize, data-binding, show, closed and navigate events apart by type.
 */
using System.Data;
using System.Windows.Forms ;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Runtime.Serialization.Formatters ;
using System.Runtime.Serialization.Formatters.Binary ;
using DevExpress.XtraReports.UserDesigner;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using DevExpress.LookAndFeel ;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Document ;
using CYDETOR.Application;
using CYDETOR.TelroNex.Stock;

namespace CYDETOR.TelroNex.Stock.Item {
    public partial class FormStockItem:XtraForm {
      /// <summary>
      /// Because it is nested, this class can reach form members such as pnHeader, tabCtrDtlItem
      /// and myDBSetting whatever their access level.
      /// </summary>
      public class FormEventArgs {
         FormStockItem myForm;
         ItemEntity myItemEntity;

         public FormEventArgs (FormStockItem form, ItemEntity doc) {
            myForm=form;
            myItemEntity=doc;
         }

         public FormStockItem Form {
            get { return myForm; }
         }

         public PanelControl HeaderPanel {
            get { return myForm.pnHeader ; }
         }

         public XtraTabControl TabControlMaster {
            get { return myForm.tabCtrDtlItem ; }
         }

         public XtraTabControl TabControlDetail {
            get { return myForm.tabctrDetailUom; }
         }

         public System.Data.DataTable MasterTable {
            get { return myItemEntity.ItemTable; }
         }

         public System.Data.DataTable DetailTable {
            get { return myItemEntity.ItemUomTable ; }
         }

         /// <summary>
         /// Maps the entity's entry action to a window mode: New and Edit map to themselves, and
         /// any other action falls back to View.
         /// </summary>
         public CYDETOR.TelroNex.Document.EditWindowMode EditWindowMode {
            get {
               if (myItemEntity.ItemEntryAction==ItemEntryAction.New)
                  return EditWindowMode.New;
               if (myItemEntity.ItemEntryAction==ItemEntryAction.Edit)
                  return EditWindowMode.Edit;

               return EditWindowMode.View;
            }
         }

         /// <summary>
         /// Comes from the form's own setting, not from the item entity.
         /// </summary>
         public CYDETOR.Data.DBSetting DBSetting {
            get { return myForm.myDBSetting; }
         }
      }

      public class FormInitializeEventArgs:FormEventArgs {
         public FormInitializeEventArgs(FormStockItem form, ItemEntity doc):base(form, doc) {}
      }

      public class FormDataBindingEventArgs:FormEventArgs {
         public FormDataBindingEventArgs(FormStockItem form, ItemEntity doc):base(form, doc) {}
      }

      public class FormShowEventArgs:FormEventArgs {
         public FormShowEventArgs (FormStockItem form, ItemEntity doc): base(form, doc) {}
      }

      public class FormClosedEventArgs : FormEventArgs {
         public FormClosedEventArgs(FormStockItem form, ItemEntity doc):base(form, doc ) {}
      }

      public class FormNavigateEventArgs : FormEventArgs {
         public FormNavigateEventArgs(FormStockItem form, ItemEntity doc):base(form, doc ) {}
      }
   }
}
