/*
 * Shows the stock image for one item code in a read-only picture editor, with combo boxes above it
 * that set the picture's size mode and alignment. A caller must call Initialize first, which
 * builds the StockImage query object from the DBSetting; until then IsInitialize is false, and
 * Reload and the double-click handler do nothing. Reload caches the item code, UOM and account
 * number, skips the query when all three match the last request, and otherwise queries the image
 * table and loads the file named in its first row. Double-clicking the picture opens that same
 * file in a modal FormStockImage.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Inquiry.UserControls
{
   /// <summary>
   /// Bundles an image table with its item code, UOM, account number and DBSetting; the internal
   /// constructor fixes the table and DBSetting, while the three filter strings can be reassigned.
   /// </summary>
   [Serializable]
   public class StockImageInfoEventArgs
   {
      private DataTable myImageTable;
      private string myItemCode;
      private string myUOM;
      private string myAccNo;
      private DBSetting myDBSetting;

      internal StockImageInfoEventArgs(DataTable imageTable, string itemCode, string uom, string accNo, DBSetting dbSetting)
      {
         myImageTable = imageTable;
         myItemCode = itemCode;
         myUOM = uom;
         myAccNo = accNo;
         myDBSetting = dbSetting;
      }

      public DBSetting DBSetting
      {
         get
         {
            return myDBSetting;
         }
      }

      public DataTable ImageTable
      {
         get
         {
            return myImageTable;
         }
      }

      public string ItemCode
      {
         get
         {
            return myItemCode;
         }
         set
         {
            myItemCode = value;
         }
      }

      public string UOM
      {
         get
         {
            return myUOM;
         }
         set
         {
            myUOM = value;
         }
      }

      public string AccNo
      {
         get
         {
            return myAccNo;
         }
         set
         {
            myAccNo = value;
         }
      }
   }

   public class UCStockImageFullSize : DevExpress.XtraEditors.XtraUserControl
   {
      /// <summary>
      /// Null until Initialize runs; Reload and the double-click handler return early while it is
      /// null.
      /// </summary>
      private StockImage myStockImage;
      private DBSetting myDBSetting;
      private InquiryType myInquiryType;
      /// <summary>
      /// Last filter requested through Reload; Reload compares all three of these fields with its
      /// arguments to decide whether to query again.
      /// </summary>
      private string myItemCode;
      private string myUOM;
      private string myAccNo;

      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;
      private DevExpress.XtraEditors.ComboBoxEdit cbAlignment;
      private DevExpress.XtraEditors.ComboBoxEdit cbSizeMode;
      private DevExpress.XtraEditors.LabelControl labelControl1;
      private DevExpress.XtraEditors.LabelControl labelControl2;
      private DevExpress.XtraEditors.PanelControl pnTop;
      private DevExpress.XtraEditors.PictureEdit picedtImage;

      public UCStockImageFullSize()
      {
         // This call is required by the Windows Form Designer.
         InitializeComponent();

         // Start empty rather than null so the Length checks in ToolTipInfo and the comparisons in
         // Reload work before any load.
         myItemCode = String.Empty;
         myUOM = String.Empty;
         myAccNo = String.Empty;
      }

      public bool IsInitialize
      {
         get
         {
            return myStockImage != null;
         }
      }

      public void Initialize(DBSetting dbSetting, string itemcode)
      {
         Initialize(dbSetting, itemcode, "", "", InquiryType.Stock);
      }

      /// <summary>
      /// Creates the query object before calling Reload, because Reload returns at once while
      /// myStockImage is null. If itemcode, uom and accNo are all empty, they equal the empty
      /// cached values and no query runs.
      /// </summary>
      public void Initialize(DBSetting dbSetting, string itemcode, string uom, string accNo, InquiryType inquiryType)
      {
         myDBSetting = dbSetting;
         myInquiryType = inquiryType;
         
         myStockImage = StockImage.Create(myDBSetting);
         
         Reload(itemcode, uom, accNo);
      }

      /// <summary>
      /// Clears the cached filter but leaves the picture, so the next Reload with any non-empty
      /// value, including the previous one, queries again.
      /// </summary>
      public void ResetFilterToBlank()
      {
         myItemCode = String.Empty;
         myUOM = String.Empty;
         myAccNo = String.Empty;
      }

      public void Reload(string itemcode)
      {
         Reload(itemcode, "", "");
      }

      public void Reload(string itemcode, string uom, string accNo)
      {
         if (!IsInitialize)
            return;

         // Skips a repeat request: two calls of Reload("X1", "U", "") in a row query only once.
         // Only itemcode reaches the query; uom and accNo affect just this check and ToolTipInfo.
         if (itemcode == myItemCode && uom == myUOM && accNo == myAccNo)
            return;

         myItemCode = itemcode;
         myUOM = uom;
         myAccNo = accNo;
         
         try
         {
            myStockImage.QueryStockImage(myItemCode);

            // Clears the previous image first, so if LoadImage finds no file name or fails, the
            // editor is empty instead of showing the earlier item's picture.
            picedtImage.Image = null;
            LoadImage();
         }
         catch (DataAccessException ex)
         {
            AppMessage.ShowErrorMessage(this.ParentForm, ex.Message);
            // Clearing the cached item code makes a later Reload with the same non-empty item code
            // run the query again instead of being skipped.
            myItemCode = String.Empty;
            return;
         }
      }

      public string ToolTipInfo
      {
         get
         {
            string mesg = Localizer.GetString(UserControlsStringId.ShowMessage_NoAccNo_ItemCode_UOM);
            
            // The filled-in message is used when the item code or the account number is set; a UOM
            // alone still gives the no-filter message.
            if (myItemCode.Length != 0 || myAccNo.Length != 0)
            {
               mesg = Localizer.GetString(UserControlsStringId.ShowMessage_AccNo_ItemCode_UOM, myAccNo, myItemCode, myUOM);
            }

            return mesg;
         }
      }

      private void LoadImage()
      {
         // Only the first row of the image table is used, and only when its ImageFileName is
         // neither DBNull nor an empty string; otherwise the picture is cleared.
         if (myStockImage.ImageTable.Rows.Count > 0
            && myStockImage.ImageTable.Rows[0]["ImageFileName"] != DBNull.Value
            && System.Convert.ToString(myStockImage.ImageTable.Rows[0]["ImageFileName"]).Length != 0)
         {
            try
            {
               Image image = Image.FromFile(myStockImage.ImageTable.Rows[0]["ImageFileName"].ToString());
               picedtImage.Image = image;
               // Through the SelectedIndexChanged handlers below, size index 2 maps to Zoom and
               // alignment index 4 to MiddleCenter, so a newly loaded image is shown zoomed and
               // centred.
               cbSizeMode.SelectedIndex = 2;
               cbAlignment.SelectedIndex = 4;
            }
            catch (System.IO.FileNotFoundException fnex)
            {
               // Load failures are reported in a message box and the picture stays empty, since
               // Reload cleared it before calling here.
               AppMessage.ShowErrorMessage(Localizer.GetString(UserControlsStringId.ErrorMessage_ImageNotFound, fnex.Message));
            }
            catch (BadImageFormatException bfex)
            {
               AppMessage.ShowErrorMessage(Localizer.GetString(UserControlsStringId.ErrorMessage_ImageFormatIncorrect, bfex.Message));
            }
            catch (Exception ex)
            {
               AppMessage.ShowErrorMessage(ex.Message + Localizer.GetString(UserControlsStringId.ErrorMessage_ErrorLoadingImage));
            }
         }
         else
         {
            picedtImage.Image = null;
            return;
         }
      }

      /// <summary>
      /// Maps the combo position to a PictureSizeMode: 0 Clip, 1 Stretch, 2 Zoom, 3
      /// StretchHorizontal, 4 StretchVertical, 5 Squeeze; any other index, such as -1 with nothing
      /// selected, leaves the mode unchanged. Positions follow the order of the six items added in
      /// InitializeComponent.
      /// </summary>
      private void cbSizeMode_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (this.cbSizeMode.SelectedIndex == 0)
         {
            this.picedtImage.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Clip;
         }
         else
         {
            if (this.cbSizeMode.SelectedIndex == 1)
            {
               this.picedtImage.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            }
            else
            {
               if (this.cbSizeMode.SelectedIndex == 2)
               {
                  this.picedtImage.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
               }
               else
               {
                  if (this.cbSizeMode.SelectedIndex == 3)
                  {
                     this.picedtImage.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.StretchHorizontal;
                  }
                  else
                  {
                     if (this.cbSizeMode.SelectedIndex == 4)
                     {
                        this.picedtImage.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.StretchVertical;
                     }
                     else
                     {
                        if (this.cbSizeMode.SelectedIndex == 5)
                        {
                           this.picedtImage.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
                        }
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// Maps the nine positions row by row onto ContentAlignment, top row first and left to right,
      /// so index = row * 3 + column: 4 is row 1, column 1, MiddleCenter, and 8 is BottomRight.
      /// Indexes outside 0 to 8 leave the alignment unchanged.
      /// </summary>
      private void cbAlignment_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (this.cbAlignment.SelectedIndex == 0)
         {
            this.picedtImage.Properties.PictureAlignment = ContentAlignment.TopLeft;
         }
         else
         {
            if (this.cbAlignment.SelectedIndex == 1)
            {
               this.picedtImage.Properties.PictureAlignment = ContentAlignment.TopCenter;
            }
            else
            {
               if (this.cbAlignment.SelectedIndex == 2)
               {
                  this.picedtImage.Properties.PictureAlignment = ContentAlignment.TopRight;
               }
               else
               {
                  if (this.cbAlignment.SelectedIndex == 3)
                  {
                     this.picedtImage.Properties.PictureAlignment = ContentAlignment.MiddleLeft;
                  }
                  else
                  {
                     if (this.cbAlignment.SelectedIndex == 4)
                     {
                        this.picedtImage.Properties.PictureAlignment = ContentAlignment.MiddleCenter;
                     }
                     else
                     {
                        if (this.cbAlignment.SelectedIndex == 5)
                        {
                           this.picedtImage.Properties.PictureAlignment = ContentAlignment.MiddleRight;
                        }
                        else
                        {
                           if (this.cbAlignment.SelectedIndex == 6)
                           {
                              this.picedtImage.Properties.PictureAlignment = ContentAlignment.BottomLeft;
                           }
                           else
                           {
                              if (this.cbAlignment.SelectedIndex == 7)
                              {
                                 this.picedtImage.Properties.PictureAlignment = ContentAlignment.BottomCenter;
                              }
                              else
                              {
                                 if (this.cbAlignment.SelectedIndex == 8)
                                 {
                                    this.picedtImage.Properties.PictureAlignment = ContentAlignment.BottomRight;
                                 }
                              }
                           }
                        }
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// Applies the same first-row ImageFileName test as LoadImage; the using block disposes the
      /// dialog once it closes.
      /// </summary>
      private void picedtImage_DoubleClick(object sender, EventArgs e)
      {
         if (!IsInitialize)
            return;

         if (myStockImage.ImageTable.Rows.Count > 0
            && myStockImage.ImageTable.Rows[0]["ImageFileName"] != DBNull.Value
            && System.Convert.ToString(myStockImage.ImageTable.Rows[0]["ImageFileName"]).Length != 0)
         {
            using (FormStockImage fsi = new FormStockImage())
            {
               fsi.Initialize(myStockImage.ImageTable.Rows[0]["ImageFileName"].ToString());
               fsi.ShowInTaskbar = false;
               fsi.ShowDialog(this);
            }
         }
      }
   
      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code
      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCStockImageFullSize));
         this.pnTop = new DevExpress.XtraEditors.PanelControl();
         this.cbAlignment = new DevExpress.XtraEditors.ComboBoxEdit();
         this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
         this.cbSizeMode = new DevExpress.XtraEditors.ComboBoxEdit();
         this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
         this.picedtImage = new DevExpress.XtraEditors.PictureEdit();
         ((System.ComponentModel.ISupportInitialize)(this.pnTop)).BeginInit();
         this.pnTop.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.cbAlignment.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.cbSizeMode.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.picedtImage.Properties)).BeginInit();
         this.SuspendLayout();
         // 
         // pnTop
         // 
         this.pnTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
         this.pnTop.Controls.Add(this.cbAlignment);
         this.pnTop.Controls.Add(this.labelControl2);
         this.pnTop.Controls.Add(this.cbSizeMode);
         this.pnTop.Controls.Add(this.labelControl1);
         resources.ApplyResources(this.pnTop, "pnTop");
         this.pnTop.Name = "pnTop";
         // 
         // cbAlignment
         // 
         resources.ApplyResources(this.cbAlignment, "cbAlignment");
         this.cbAlignment.Name = "cbAlignment";
         this.cbAlignment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbAlignment.Properties.Buttons"))))});
         this.cbAlignment.Properties.DropDownRows = 10;
         this.cbAlignment.Properties.Items.AddRange(new object[] {
            resources.GetString("cbAlignment.Properties.Items"),
            resources.GetString("cbAlignment.Properties.Items1"),
            resources.GetString("cbAlignment.Properties.Items2"),
            resources.GetString("cbAlignment.Properties.Items3"),
            resources.GetString("cbAlignment.Properties.Items4"),
            resources.GetString("cbAlignment.Properties.Items5"),
            resources.GetString("cbAlignment.Properties.Items6"),
            resources.GetString("cbAlignment.Properties.Items7"),
            resources.GetString("cbAlignment.Properties.Items8")});
         this.cbAlignment.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
         this.cbAlignment.SelectedIndexChanged += new System.EventHandler(this.cbAlignment_SelectedIndexChanged);
         // 
         // labelControl2
         // 
         resources.ApplyResources(this.labelControl2, "labelControl2");
         this.labelControl2.Name = "labelControl2";
         // 
         // cbSizeMode
         // 
         resources.ApplyResources(this.cbSizeMode, "cbSizeMode");
         this.cbSizeMode.Name = "cbSizeMode";
         this.cbSizeMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbSizeMode.Properties.Buttons"))))});
         this.cbSizeMode.Properties.Items.AddRange(new object[] {
            resources.GetString("cbSizeMode.Properties.Items"),
            resources.GetString("cbSizeMode.Properties.Items1"),
            resources.GetString("cbSizeMode.Properties.Items2"),
            resources.GetString("cbSizeMode.Properties.Items3"),
            resources.GetString("cbSizeMode.Properties.Items4"),
            resources.GetString("cbSizeMode.Properties.Items5")});
         this.cbSizeMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
         this.cbSizeMode.SelectedIndexChanged += new System.EventHandler(this.cbSizeMode_SelectedIndexChanged);
         // 
         // labelControl1
         // 
         resources.ApplyResources(this.labelControl1, "labelControl1");
         this.labelControl1.Name = "labelControl1";
         // 
         // picedtImage
         // 
         resources.ApplyResources(this.picedtImage, "picedtImage");
         this.picedtImage.Name = "picedtImage";
         this.picedtImage.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
         this.picedtImage.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
         this.picedtImage.Properties.ReadOnly = true;
         this.picedtImage.DoubleClick += new System.EventHandler(this.picedtImage_DoubleClick);
         // 
         // UCStockImageFullSize
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
         this.Controls.Add(this.picedtImage);
         this.Controls.Add(this.pnTop);
         this.Name = "UCStockImageFullSize";
         ((System.ComponentModel.ISupportInitialize)(this.pnTop)).EndInit();
         this.pnTop.ResumeLayout(false);
         this.pnTop.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.cbAlignment.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.cbSizeMode.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.picedtImage.Properties)).EndInit();
         this.ResumeLayout(false);

      }
      #endregion
   }
}
