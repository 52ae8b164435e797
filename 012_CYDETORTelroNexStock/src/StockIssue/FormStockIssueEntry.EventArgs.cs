/*
 * Defines the argument objects passed to handlers of the stock issue entry form's events. A nested
 * base class wraps the form and its StockIssue document. On each read, it exposes the form's
 * header panel, grid, tab control and database setting, plus the document's master and detail
 * tables. Most per-event subclasses only forward to that base; the copy and serial-number
 * arguments carry extra data. A nested filter option sets up Enter-key handling for the form's
 * grid and decides when a blank detail row may be deleted. Older top-level argument classes,
 * marked obsolete, take the controls directly instead of the form.
 */
using System;
using System.Data;

using DevExpress.XtraTab;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;

using CYDETOR.Data;
using CYDETOR.TelroNex.Document;

namespace CYDETOR.TelroNex.Stock.StockIssue {

   #region FormEventArgs

   public partial class FormStockIssueEntry : DevExpress.XtraEditors.XtraForm {
      /// <summary>
      /// Every property reads straight from the stored form or document each time it is called, so
      /// a handler sees whatever control or table the form or document holds at that moment.
      /// </summary>
      public class FormEventArgs {
         private FormStockIssueEntry myForm;
         private StockIssue myStockIssue;

         public FormEventArgs(FormStockIssueEntry form, StockIssue doc) {
            myForm = form;
            myStockIssue = doc;
         }

         public FormStockIssueEntry Form {
            get { return myForm; }
         }

         public PanelControl HeaderPanel {
            get { return myForm.panelHeader; }
         }

         public GridControl GridControl {
            get { return myForm.myGridControl; }
         }

         public XtraTabControl TabControl {
            get { return myForm.tabControl1; }
         }

         public CYDETOR.TelroNex.Stock.StockIssue.StockIssue StockIssue {
            get { return myStockIssue; }
         }

         public DataTable MasterTable {
            get { return myStockIssue.DataTableMaster; }
         }

         public DataTable DetailTable {
            get { return myStockIssue.DataTableDetail; }
         }

         /// <summary>
         /// New and Edit map to the window modes of the same name; every other action, View
         /// included, falls through to View.
         /// </summary>
         public TelroNex.Document.EditWindowMode EditWindowMode {
            get {
               switch (myStockIssue.Action) {
                  case StockIssueAction.New: return TelroNex.Document.EditWindowMode.New;
                  case StockIssueAction.Edit: return TelroNex.Document.EditWindowMode.Edit;
                  default: return TelroNex.Document.EditWindowMode.View;
               }
            }
         }

         public DBSetting DBSetting {
            get { return myForm.myDBSetting; }
         }
      }

      public class FormInitializeEventArgs : FormEventArgs {
         public FormInitializeEventArgs(FormStockIssueEntry form, StockIssue doc)
            : base(form, doc) {
         }
      }

      public class FormDataBindingEventArgs : FormEventArgs {
         public FormDataBindingEventArgs(FormStockIssueEntry form, StockIssue doc)
            : base(form, doc) {
         }
      }

      public class FormShowEventArgs : FormEventArgs {
         public FormShowEventArgs(FormStockIssueEntry form, StockIssue doc)
            : base(form, doc) {
         }
      }

      public class FormClosedEventArgs : FormEventArgs {
         public FormClosedEventArgs(FormStockIssueEntry form, StockIssue doc)
            : base(form, doc) {
         }
      }

      public class FormBeforeSaveEventArgs : FormEventArgs {
         public FormBeforeSaveEventArgs(FormStockIssueEntry form, StockIssue doc)
            : base(form, doc) {
         }
      }

      /// <summary>
      /// Holds both documents: the new one through the base class and the source one here, so
      /// handlers can read values from the document that was copied.
      /// </summary>
      public class AfterCopyToNewDocumentEventArgs : StockIssueEventArgs {
         private StockIssue myFromStock;

         internal AfterCopyToNewDocumentEventArgs(StockIssue doc, StockIssue fromDoc)
            : base(doc) {
            myFromStock = fromDoc;
         }

         /// <summary>
         /// Each read builds a new StockIssueRecord over the source document, so two reads give two
         /// distinct wrapper objects.
         /// </summary>
         public StockIssueRecord FromMasterRecord {
            get { return new StockIssueRecord(myFromStock); }
         }
      }

      public class AfterCopyFromOtherDocumentEventArgs : StockIssueEventArgs {
         private StockIssue myFromStock;

         internal AfterCopyFromOtherDocumentEventArgs(StockIssue doc, StockIssue fromDoc)
            : base(doc) {
            myFromStock = fromDoc;
         }

         public StockIssueRecord FromMasterRecord {
            get { return new StockIssueRecord(myFromStock); }
         }
      }

      /// <summary>
      /// Raised with the key of the detail row that serial number entry concerns; Handled starts
      /// false and is left to the handler to set.
      /// </summary>
      public class BeforePromptSerialNumberEntryEventArgs : FormEventArgs {
         private bool myHandled;
         /// <summary>
         /// The -1 default never survives construction, since the only constructor overwrites it
         /// with the dtlKey argument.
         /// </summary>
         private long myDtlkey = -1;
         private string myDocType = "SI";

         public BeforePromptSerialNumberEntryEventArgs(FormStockIssueEntry form, StockIssue doc, long dtlKey)
            : base(form, doc) {
            this.myDtlkey = dtlKey;
         }

         public bool Handled {
            get { return myHandled; }
            set { myHandled = value; }
         }

         public long SelectedDetailRowDtlKey {
            get {
               return myDtlkey;
            }
         }
      }

      /// <summary>
      /// Registers the form's grid by its control name and excludes three tab pages from filtering.
      /// Document must be assigned for the View-mode check in CanDelete to take effect.
      /// </summary>
      private class MyFilterOption : CYDETOR.Application.EnterKeyMessageFilter.FilterOption {
         private StockIssue myDocument;

         public StockIssue Document {
            get { return myDocument; }
            set { myDocument = value; }
         }

         public MyFilterOption() {
            this.AddGridControl("myGridControl");
            this.SetNoFilterTabPage("tabPageMoreHeader");
            this.SetNoFilterTabPage("tabPageExternalLink");
            this.SetNoFilterTabPage("tabPageNote");
         }

         /// <summary>
         /// A row may be deleted only when the document is not in View mode and the row is blank:
         /// no item code, an empty description and a subtotal of zero. For example, ItemCode
         /// DBNull, Description "" and SubTotal 0 returns true, while the same row with SubTotal 5
         /// returns false. When Document is null, only the blank-row test applies.
         /// </summary>
         protected override bool CanDelete(DataRow row) {
            if (myDocument != null && myDocument.Action == StockIssueAction.View) {
               return false;
            }
            return row["ItemCode"] == DBNull.Value &&
               row["Description"].ToString().Length == 0 &&
               CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]) == 0;
         }
      }
   }

   public class FormStockIssueEditOption {
      /// <summary>
      /// Defaults to true, so the option stays on unless a caller turns it off.
      /// </summary>
      public bool ShowProceedNewStockIssue { get; set; } = true;
   }

   /// <summary>
   /// Marked Serializable, so its three public fields can be handled by serializers that require
   /// the attribute: the keep-after-save check, an instant-info height and the maximized-window
   /// flag.
   /// </summary>
   [Serializable]
   public class StockIssueKeepAfterSave {
      public bool CheckKeepAfterSave;
      public int InstantInfoHeight;
      public bool MaximizeWindow;
   }

   #endregion

   #region FormEventArgs (obsoleted)

   /// <summary>
   /// Unlike the nested class, the controls are passed in and stored at construction, so they stay
   /// fixed at what the caller supplied and no form reference is kept.
   /// </summary>
   [Obsolete("Use FormStockIssueEntry.FormEventArgs instead")]
   public class FormEventArgs {
      private StockIssue myStockIssue;
      private PanelControl myHeaderPanel;
      private GridControl myGridControl;
      private XtraTabControl myTabControl;

      public FormEventArgs(StockIssue doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl) {
         myStockIssue = doc;
         myHeaderPanel = headerPanel;
         myGridControl = gridControl;
         myTabControl = tabControl;
      }

      public PanelControl HeaderPanel {
         get { return myHeaderPanel; }
      }

      public GridControl GridControl {
         get { return myGridControl; }
      }

      public XtraTabControl TabControl {
         get { return myTabControl; }
      }

      public CYDETOR.TelroNex.Stock.StockIssue.StockIssue StockIssue {
         get { return myStockIssue; }
      }

      public DataTable MasterTable {
         get { return myStockIssue.DataTableMaster; }
      }

      public DataTable DetailTable {
         get { return myStockIssue.DataTableDetail; }
      }

      public TelroNex.Document.EditWindowMode EditWindowMode {
         get {
            switch (myStockIssue.Action) {
               case StockIssueAction.New: return TelroNex.Document.EditWindowMode.New;
               case StockIssueAction.Edit: return TelroNex.Document.EditWindowMode.Edit;
               default: return TelroNex.Document.EditWindowMode.View;
            }
         }
      }

      /// <summary>
      /// The database setting here comes from the document's Command, whereas the nested class
      /// reads it from the form.
      /// </summary>
      public DBSetting DBSetting {
         get { return myStockIssue.Command.myDBSetting; }
      }
   }

   /// <summary>
   /// Deprecated argument for the initialize event; it only forwards the document and the three
   /// controls to the obsolete base.
   /// </summary>
   [Obsolete("Use FormStockIssueEntry.FormInitializeEventArgs instead")]
   public class FormInitializeEventArgs : FormEventArgs {
      public FormInitializeEventArgs(StockIssue doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl)
         : base(doc, headerPanel, gridControl, tabControl) {
      }
   }

   /// <summary>
   /// Deprecated argument for the closed event; like the initialize variant, it adds nothing to the
   /// obsolete base.
   /// </summary>
   [Obsolete("Use FormStockIssueEntry.FormClosedEventArgs instead")]
   public class FormClosedEventArgs : FormEventArgs {
      public FormClosedEventArgs(StockIssue doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl)
         : base(doc, headerPanel, gridControl, tabControl) {
      }
   }
  #endregion
}
