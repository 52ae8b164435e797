using System;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Data;

using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Localization;

using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder
{
    #region SupplierCSGN LookupEditBuilder
    /// <summary>
    /// Represents a Supplier Consignment LookupEdit Service.
    /// </summary>
    /// <remarks>Please customize this source code by inheriting this class and overriding its methods in order to meet your requirement.
    /// You can change the default LookupEditBuilder by programatically calling the following code:
    /// <code>
    /// SupplierConsignmentLookupEditBuilder.SupplierConsignmentLookupEditBuilderType = typeof(CustomSupplierConsignmentLookupEditBuilder);
    /// </code>
    /// </remarks>
    public class SupplierConsignmentLookupEditBuilder : LookupEditBuilderEx
	{
		/// <summary>
		/// Every call to Create builds this type, so assigning it changes the builder for all later
		/// Create calls in the process. It must name a type derived from
		/// SupplierConsignmentLookupEditBuilder that has a parameterless instance constructor.
		/// </summary>
		private static Type mySupplierConsignmentLookupEditBuilderType = typeof(SupplierConsignmentLookupEditBuilder);

		/// <summary>
        /// Gets or sets the default SupplierCSGN LookupEditBuilder.
		/// </summary>
		public static Type SupplierConsignmentLookupEditBuilderType
		{
			get {return mySupplierConsignmentLookupEditBuilderType;}
			set {mySupplierConsignmentLookupEditBuilderType = value;}
		}

		//programatically prevent calling constructor
		/// <summary>
		/// Creates a new SupplierConsignmentLookupEditBuilder instance.
		/// </summary>
        /// <returns>New SupplierConsignmentLookupEditBuilder builder instance based on default SupplierConsignmentLookupEditBuilderType.</returns>
		public static SupplierConsignmentLookupEditBuilder Create()
		{
            // The constructor is found by reflection so a protected or private parameterless
            // constructor of the configured type still works. If that type has no such
            // constructor, GetConstructor returns null and Invoke throws NullReferenceException.
            // If the type is not a SupplierConsignmentLookupEditBuilder, the "as" cast returns
            // null.
            return SupplierConsignmentLookupEditBuilder.mySupplierConsignmentLookupEditBuilderType.GetConstructor(
                BindingFlags.Instance |
                BindingFlags.NonPublic | BindingFlags.Public,
                null,
                new Type[0],
                null).Invoke(new object[0]) as SupplierConsignmentLookupEditBuilder;
		}

		/// <summary>
        /// Creates a new SupplierConsignmentLookupEditBuilder instance.
		/// </summary>
		protected SupplierConsignmentLookupEditBuilder() : base()
		{
            // The cache file name must differ from every other builder's, or two pickers would
            // read and overwrite each other's cached rows.
            myUseCaching = true;
            myCacheFileName = "SupplierConsignment.Data";
            // The column names selected here must match the field names in SetupLookupEdit, and
            // DocNo must stay because it is both the display and value member. ORDER BY DocNo sets
            // the order of rows in the popup.
            myCmdString = "SELECT DocNo, DocDate, CreditorCode, CreditorName FROM SupplierCSGN ORDER BY DocNo";
		}

        /// <summary>
        /// Please override this method to customize LookUpEdit setting.
        /// </summary>
        /// <param name="lookupEdit"></param>
        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            // The base setup runs first so the member, column and width settings below override
            // whatever it sets.
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "DocNo";
            lookupEdit.ValueMember = "DocNo";

            // Clearing first means only the columns below are shown, and running setup again on
            // the same item does not add duplicates.
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
            // The date format is read from the general setting of myDBSetting each time setup
            // runs, so a changed short date format shows on the next setup.
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, DevExpress.Utils.FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, DevExpress.Utils.HorzAlignment.Default));
            lookupEdit.Columns.Add(new LookUpColumnInfo("CreditorCode", Localizer.GetString(GridColumnStringId.CreditorCode), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("CreditorName", Localizer.GetString(GridColumnStringId.CreditorName), 200));

            // 480 is the sum of the column widths: 100 + 80 + 100 + 200.
            lookupEdit.PopupWidth = 480;
        }

        /// <summary>
        /// This methods return the common accounting change count for Supplier Consignment.
        /// </summary>
        /// <returns>Integer number indicating the count.</returns>
        protected override int GetChangeCount()
        {
            // This must count changes to the same table that myCmdString reads from, so the cached
            // list follows edits to supplier consignments.
            return myChangeCount.GetSupplierCSGNChangeCount();
        }
	}
    #endregion

    #region XFER LookupEditBuilder
    /// <summary>
    /// Represents a Stock Transfer LookupEdit Service.
    /// </summary>
    /// <remarks>Please customize this source code by inheriting this class and overriding its methods in order to meet your requirement.
    /// You can change the default LookupEditBuilder by programatically calling the following code:
    /// <code>
    /// StockTransferLookupEditBuilder.StockTransferLookupEditBuilderType = typeof(CustomStockTransferLookupEditBuilder);
    /// </code>
    /// </remarks>
    public class StockTransferLookupEditBuilder : LookupEditBuilderEx
    {
        /// <summary>
        /// Every call to Create builds this type, so assigning it changes the builder for all later
        /// Create calls. It must derive from StockTransferLookupEditBuilder and have a
        /// parameterless instance constructor.
        /// </summary>
        private static Type myStockTransferLookupEditBuilderType = typeof(StockTransferLookupEditBuilder);

        /// <summary>
        /// Gets or sets the default Stock Transfer LookupEditBuilder.
        /// </summary>
        public static Type StockTransferLookupEditBuilderType
        {
            get { return myStockTransferLookupEditBuilderType; }
            set { myStockTransferLookupEditBuilderType = value; }
        }

        //programatically prevent calling constructor
        /// <summary>
        /// Creates a new StockTransferLookupEditBuilder instance.
        /// </summary>
        /// <returns>New StockTransferLookupEditBuilder builder instance based on default StockTransferLookupEditBuilderType.</returns>
        public static StockTransferLookupEditBuilder Create()
        {
            // The constructor is found by reflection so a non-public parameterless constructor
            // still works. A missing constructor makes Invoke throw NullReferenceException, and an
            // unrelated type makes the cast return null.
            return StockTransferLookupEditBuilder.myStockTransferLookupEditBuilderType.GetConstructor(
                BindingFlags.Instance |
                BindingFlags.NonPublic | BindingFlags.Public,
                null,
                new Type[0],
                null).Invoke(new object[0]) as StockTransferLookupEditBuilder;
        }

        /// <summary>
        /// Creates a new StockTransferLookupEditBuilder instance.
        /// </summary>
        protected StockTransferLookupEditBuilder()
            : base()
        {
            myUseCaching = true;
            // The cache file name must be unique among builders so cached rows are not mixed.
            myCacheFileName = "StockTransfer.Data";
            // DocNo, DocDate and Description must match the field names in SetupLookupEdit. Rows
            // appear in DocNo order.
            myCmdString = "SELECT DocNo, DocDate, Description FROM XFER ORDER BY DocNo";
        }

        /// <summary>
        /// Please override this method to customize LookUpEdit setting.
        /// </summary>
        /// <param name="lookupEdit"></param>
        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "DocNo";
            lookupEdit.ValueMember = "DocNo";

            // Clearing first keeps the column list exact when base setup or an earlier call added
            // columns.
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, DevExpress.Utils.FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, DevExpress.Utils.HorzAlignment.Default));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));

            // 380 is the sum of the column widths: 100 + 80 + 200.
            lookupEdit.PopupWidth = 380;
        }

        /// <summary>
        /// This methods return the common accounting change count for Stock Transfer.
        /// </summary>
        /// <returns>Integer number indicating the count.</returns>
        protected override int GetChangeCount()
        {
            // This must count changes to XFER, the table myCmdString reads, so the cached list
            // stays current.
            return myChangeCount.GetXFERChangeCount();
        }
    }
    #endregion

    #region ADJ LookupEditBuilder
    /// <summary>
    /// Represents a StockAdjustment LookupEdit Service.
    /// </summary>
    /// <remarks>Please customize this source code by inheriting this class and overriding its methods in order to meet your requirement.
    /// You can change the default LookupEditBuilder by programatically calling the following code:
    /// <code>
    /// StockAdjustmentLookupEditBuilder.StockAdjustmentLookupEditBuilderType = typeof(CustomStockAdjustmentLookupEditBuilder);
    /// </code>
    /// </remarks>
    public class StockAdjustmentLookupEditBuilder : LookupEditBuilderEx
    {
        /// <summary>
        /// Every call to Create builds this type, so assigning it changes the builder for all later
        /// Create calls. It must derive from StockAdjustmentLookupEditBuilder and have a
        /// parameterless instance constructor.
        /// </summary>
        private static Type myStockAdjustmentLookupEditBuilderType = typeof(StockAdjustmentLookupEditBuilder);

        /// <summary>
        /// Gets or sets the default Stock Adjustment LookupEditBuilder.
        /// </summary>
        public static Type StockAdjustmentLookupEditBuilderType
        {
            get { return myStockAdjustmentLookupEditBuilderType; }
            set { myStockAdjustmentLookupEditBuilderType = value; }
        }

        //programatically prevent calling constructor
        /// <summary>
        /// Creates a new StockAdjustmentLookupEditBuilder instance.
        /// </summary>
        /// <returns>New StockAdjustmentLookupEditBuilder builder instance based on default StockAdjustmentLookupEditBuilderType.</returns>
        public static StockAdjustmentLookupEditBuilder Create()
        {
            // Reflection allows a non-public parameterless constructor. A missing one makes Invoke
            // throw NullReferenceException, and an unrelated type makes the cast return null.
            return StockAdjustmentLookupEditBuilder.myStockAdjustmentLookupEditBuilderType.GetConstructor(
                BindingFlags.Instance |
                BindingFlags.NonPublic | BindingFlags.Public,
                null,
                new Type[0],
                null).Invoke(new object[0]) as StockAdjustmentLookupEditBuilder;
        }

        /// <summary>
        /// Creates a new StockAdjustmentLookupEditBuilder instance.
        /// </summary>
        protected StockAdjustmentLookupEditBuilder()
            : base()
        {
            myUseCaching = true;
            // The cache file name must be unique among builders.
            myCacheFileName = "StockAdjustment.Data";
            // The selected column names must match the field names in SetupLookupEdit. Rows appear
            // in DocNo order.
            myCmdString = "SELECT DocNo, DocDate, Description FROM ADJ ORDER BY DocNo";
        }

        /// <summary>
        /// Please override this method to customize LookUpEdit setting.
        /// </summary>
        /// <param name="lookupEdit"></param>
        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "DocNo";
            lookupEdit.ValueMember = "DocNo";

            // Clearing first keeps the column list exact on repeated setup.
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, DevExpress.Utils.FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, DevExpress.Utils.HorzAlignment.Default));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));

            // 380 is the sum of the column widths: 100 + 80 + 200.
            lookupEdit.PopupWidth = 380;
        }

        /// <summary>
        /// This methods return the common accounting change count for Stock Adjustment.
        /// </summary>
        /// <returns>Integer number indicating the count.</returns>
        protected override int GetChangeCount()
        {
            // This must count changes to ADJ, the table myCmdString reads.
            return myChangeCount.GetADJChangeCount();
        }
    }
    #endregion


    #region ISS LookupEditBuilder
    /// <summary>
    /// Represents a StockIssue LookupEdit Service.
    /// </summary>
    /// <remarks>Please customize this source code by inheriting this class and overriding its methods in order to meet your requirement.
    /// You can change the default LookupEditBuilder by programatically calling the following code:
    /// <code>
    /// StockIssueLookupEditBuilder.StockIssueLookupEditBuilderType = typeof(CustomStockIssueLookupEditBuilder);
    /// </code>
    /// </remarks>
    public class StockIssueLookupEditBuilder : LookupEditBuilderEx
    {
        /// <summary>
        /// Every call to Create builds this type, so assigning it changes the builder for all later
        /// Create calls. It must derive from StockIssueLookupEditBuilder and have a parameterless
        /// instance constructor.
        /// </summary>
        private static Type myStockIssueLookupEditBuilderType = typeof(StockIssueLookupEditBuilder);

        /// <summary>
        /// Gets or sets the default Stock Issue LookupEditBuilder.
        /// </summary>
        public static Type StockIssueLookupEditBuilderType
        {
            get { return myStockIssueLookupEditBuilderType; }
            set { myStockIssueLookupEditBuilderType = value; }
        }

        //programatically prevent calling constructor
        /// <summary>
        /// Creates a new StockIssueLookupEditBuilder instance.
        /// </summary>
        /// <returns>New StockIssueLookupEditBuilder builder instance based on default StockIssueLookupEditBuilderType.</returns>
        public static StockIssueLookupEditBuilder Create()
        {
            // Reflection allows a non-public parameterless constructor. A missing one makes Invoke
            // throw NullReferenceException, and an unrelated type makes the cast return null.
            return StockIssueLookupEditBuilder.myStockIssueLookupEditBuilderType.GetConstructor(
                BindingFlags.Instance |
                BindingFlags.NonPublic | BindingFlags.Public,
                null,
                new Type[0],
                null).Invoke(new object[0]) as StockIssueLookupEditBuilder;
        }

        /// <summary>
        /// Creates a new StockIssueLookupEditBuilder instance.
        /// </summary>
        protected StockIssueLookupEditBuilder()
            : base()
        {
            myUseCaching = true;
            // The cache file name must be unique among builders.
            myCacheFileName = "StockIssue.Data";
            // The selected column names must match the field names in SetupLookupEdit. Rows appear
            // in DocNo order.
            myCmdString = "SELECT DocNo, DocDate, Description FROM ISS ORDER BY DocNo";
        }

        /// <summary>
        /// Please override this method to customize LookUpEdit setting.
        /// </summary>
        /// <param name="lookupEdit"></param>
        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "DocNo";
            lookupEdit.ValueMember = "DocNo";

            // Clearing first keeps the column list exact on repeated setup.
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, DevExpress.Utils.FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, DevExpress.Utils.HorzAlignment.Default));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));

            // 380 is the sum of the column widths: 100 + 80 + 200.
            lookupEdit.PopupWidth = 380;
        }

        /// <summary>
        /// This methods return the common accounting change count for Stock Issue.
        /// </summary>
        /// <returns>Integer number indicating the count.</returns>
        protected override int GetChangeCount()
        {
            // This must count changes to ISS, the table myCmdString reads.
            return myChangeCount.GetISSChangeCount();
        }
    }
    #endregion

    #region RCV LookupEditBuilder
    /// <summary>
    /// Represents a StockReceive LookupEdit Service.
    /// </summary>
    /// <remarks>Please customize this source code by inheriting this class and overriding its methods in order to meet your requirement.
    /// You can change the default LookupEditBuilder by programatically calling the following code:
    /// <code>
    /// StockReceiveLookupEditBuilder.StockReceiveLookupEditBuilderType = typeof(CustomStockReceiveLookupEditBuilder);
    /// </code>
    /// </remarks>
    public class StockReceiveLookupEditBuilder : LookupEditBuilderEx
    {
        /// <summary>
        /// Every call to Create builds this type, so assigning it changes the builder for all later
        /// Create calls. It must derive from StockReceiveLookupEditBuilder and have a parameterless
        /// instance constructor.
        /// </summary>
        private static Type myStockReceiveLookupEditBuilderType = typeof(StockReceiveLookupEditBuilder);

        /// <summary>
        /// Gets or sets the default Stock Receive LookupEditBuilder.
        /// </summary>
        public static Type StockReceiveLookupEditBuilderType
        {
            get { return myStockReceiveLookupEditBuilderType; }
            set { myStockReceiveLookupEditBuilderType = value; }
        }

        //programatically prevent calling constructor
        /// <summary>
        /// Creates a new StockReceiveLookupEditBuilder instance.
        /// </summary>
        /// <returns>New StockReceiveLookupEditBuilder builder instance based on default StockReceiveLookupEditBuilderType.</returns>
        public static StockReceiveLookupEditBuilder Create()
        {
            // Reflection allows a non-public parameterless constructor. A missing one makes Invoke
            // throw NullReferenceException, and an unrelated type makes the cast return null.
            return StockReceiveLookupEditBuilder.myStockReceiveLookupEditBuilderType.GetConstructor(
                BindingFlags.Instance |
                BindingFlags.NonPublic | BindingFlags.Public,
                null,
                new Type[0],
                null).Invoke(new object[0]) as StockReceiveLookupEditBuilder;
        }

        /// <summary>
        /// Creates a new StockReceiveLookupEditBuilder instance.
        /// </summary>
        protected StockReceiveLookupEditBuilder()
            : base()
        {
            myUseCaching = true;
            // The cache file name must be unique among builders.
            myCacheFileName = "StockReceive.Data";
            // The selected column names must match the field names in SetupLookupEdit. Rows appear
            // in DocNo order.
            myCmdString = "SELECT DocNo, DocDate, Description FROM RCV ORDER BY DocNo";
        }

        /// <summary>
        /// Please override this method to customize LookUpEdit setting.
        /// </summary>
        /// <param name="lookupEdit"></param>
        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "DocNo";
            lookupEdit.ValueMember = "DocNo";

            // Clearing first keeps the column list exact on repeated setup.
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, DevExpress.Utils.FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, DevExpress.Utils.HorzAlignment.Default));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));

            // 380 is the sum of the column widths: 100 + 80 + 200.
            lookupEdit.PopupWidth = 380;
        }

        /// <summary>
        /// This methods return the common accounting change count for Stock Receive.
        /// </summary>
        /// <returns>Integer number indicating the count.</returns>
        protected override int GetChangeCount()
        {
            // This must count changes to RCV, the table myCmdString reads.
            return myChangeCount.GetRCVChangeCount();
        }
    }
    #endregion


    #region WOFF LookupEditBuilder
    /// <summary>
    /// Represents a StockWriteOff LookupEdit Service.
    /// </summary>
    /// <remarks>Please customize this source code by inheriting this class and overriding its methods in order to meet your requirement.
    /// You can change the default LookupEditBuilder by programatically calling the following code:
    /// <code>
    /// StockWriteOffLookupEditBuilder.StockWriteOffLookupEditBuilderType = typeof(CustomStockWriteOffLookupEditBuilder);
    /// </code>
    /// </remarks>
    public class StockWriteOffLookupEditBuilder : LookupEditBuilderEx
    {
        /// <summary>
        /// Every call to Create builds this type, so assigning it changes the builder for all later
        /// Create calls. It must derive from StockWriteOffLookupEditBuilder and have a
        /// parameterless instance constructor.
        /// </summary>
        private static Type myStockWriteOffLookupEditBuilderType = typeof(StockWriteOffLookupEditBuilder);

        /// <summary>
        /// Gets or sets the default Stock Write Off LookupEditBuilder.
        /// </summary>
        public static Type StockWriteOffLookupEditBuilderType
        {
            get { return myStockWriteOffLookupEditBuilderType; }
            set { myStockWriteOffLookupEditBuilderType = value; }
        }

        //programatically prevent calling constructor
        /// <summary>
        /// Creates a new StockWriteOffLookupEditBuilder instance.
        /// </summary>
        /// <returns>New StockWriteOffLookupEditBuilder builder instance based on default StockWriteOffLookupEditBuilderType.</returns>
        public static StockWriteOffLookupEditBuilder Create()
        {
            // Reflection allows a non-public parameterless constructor. A missing one makes Invoke
            // throw NullReferenceException, and an unrelated type makes the cast return null.
            return StockWriteOffLookupEditBuilder.myStockWriteOffLookupEditBuilderType.GetConstructor(
                BindingFlags.Instance |
                BindingFlags.NonPublic | BindingFlags.Public,
                null,
                new Type[0],
                null).Invoke(new object[0]) as StockWriteOffLookupEditBuilder;
        }

        /// <summary>
        /// Creates a new StockWriteOffLookupEditBuilder instance.
        /// </summary>
        protected StockWriteOffLookupEditBuilder()
            : base()
        {
            myUseCaching = true;
            // The cache file name must be unique among builders.
            myCacheFileName = "StockWriteOff.Data";
            // The selected column names must match the field names in SetupLookupEdit. Rows appear
            // in DocNo order.
            myCmdString = "SELECT DocNo, DocDate, Description FROM WOFF ORDER BY DocNo";
        }

        /// <summary>
        /// Please override this method to customize LookUpEdit setting.
        /// </summary>
        /// <param name="lookupEdit"></param>
        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "DocNo";
            lookupEdit.ValueMember = "DocNo";

            // Clearing first keeps the column list exact on repeated setup.
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, DevExpress.Utils.FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, DevExpress.Utils.HorzAlignment.Default));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));

            // 380 is the sum of the column widths: 100 + 80 + 200.
            lookupEdit.PopupWidth = 380;
        }

        /// <summary>
        /// This methods return the common accounting change count for Stock Write Off.
        /// </summary>
        /// <returns>Integer number indicating the count.</returns>
        protected override int GetChangeCount()
        {
            // This must count changes to WOFF, the table myCmdString reads.
            return myChangeCount.GetWOFFChangeCount();
        }
    }
    #endregion


    #region UOMConv LookupEditBuilder
    /// <summary>
    /// Represents a StockUOMConversion LookupEdit Service.
    /// </summary>
    /// <remarks>Please customize this source code by inheriting this class and overriding its methods in order to meet your requirement.
    /// You can change the default LookupEditBuilder by programatically calling the following code:
    /// <code>
    /// StockUOMConversionLookupEditBuilder.StockUOMConversionLookupEditBuilderType = typeof(CustomStockUOMConversionLookupEditBuilder);
    /// </code>
    /// </remarks>
    public class StockUOMConversionLookupEditBuilder : LookupEditBuilderEx
    {
        /// <summary>
        /// Every call to Create builds this type, so assigning it changes the builder for all later
        /// Create calls. It must derive from StockUOMConversionLookupEditBuilder and have a
        /// parameterless instance constructor.
        /// </summary>
        private static Type myStockUOMConversionLookupEditBuilderType = typeof(StockUOMConversionLookupEditBuilder);

        /// <summary>
        /// Gets or sets the default Stock UOM Conversion LookupEditBuilder.
        /// </summary>
        public static Type StockUOMConversionLookupEditBuilderType
        {
            get { return myStockUOMConversionLookupEditBuilderType; }
            set { myStockUOMConversionLookupEditBuilderType = value; }
        }

        //programatically prevent calling constructor
        /// <summary>
        /// Creates a new StockUOMConversionLookupEditBuilder instance.
        /// </summary>
        /// <returns>New StockUOMConversionLookupEditBuilder builder instance based on default StockUOMConversionLookupEditBuilderType.</returns>
        public static StockUOMConversionLookupEditBuilder Create()
        {
            // Reflection allows a non-public parameterless constructor. A missing one makes Invoke
            // throw NullReferenceException, and an unrelated type makes the cast return null.
            return StockUOMConversionLookupEditBuilder.myStockUOMConversionLookupEditBuilderType.GetConstructor(
                BindingFlags.Instance |
                BindingFlags.NonPublic | BindingFlags.Public,
                null,
                new Type[0],
                null).Invoke(new object[0]) as StockUOMConversionLookupEditBuilder;
        }

        /// <summary>
        /// Creates a new StockUOMConversionLookupEditBuilder instance.
        /// </summary>
        protected StockUOMConversionLookupEditBuilder()
            : base()
        {
            myUseCaching = true;
            // The cache file name must be unique among builders.
            myCacheFileName = "StockUOMConversion.Data";
            // The selected column names must match the field names in SetupLookupEdit. Rows appear
            // in DocNo order.
            myCmdString = "SELECT DocNo, DocDate, Description FROM UOMConv ORDER BY DocNo";
        }

        /// <summary>
        /// Please override this method to customize LookUpEdit setting.
        /// </summary>
        /// <param name="lookupEdit"></param>
        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "DocNo";
            lookupEdit.ValueMember = "DocNo";

            // Clearing first keeps the column list exact on repeated setup.
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, DevExpress.Utils.FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, DevExpress.Utils.HorzAlignment.Default));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));

            // 380 is the sum of the column widths: 100 + 80 + 200.
            lookupEdit.PopupWidth = 380;
        }

        /// <summary>
        /// This methods return the common accounting change count for Stock UOM Conversion.
        /// </summary>
        /// <returns>Integer number indicating the count.</returns>
        protected override int GetChangeCount()
        {
            // This must count changes to UOMConv, the table myCmdString reads.
            return myChangeCount.GetUOMConvChangeCount();
        }
    }
    #endregion

    #region UpdateCost LookupEditBuilder
    /// <summary>
    /// Represents a StockUpdateCost LookupEdit Service.
    /// </summary>
    /// <remarks>Please customize this source code by inheriting this class and overriding its methods in order to meet your requirement.
    /// You can change the default LookupEditBuilder by programatically calling the following code:
    /// <code>
    /// UpdateStockCostLookupEditBuilder.UpdateStockCostLookupEditBuilderType = typeof(CustomUpdateStockCostLookupEditBuilder);
    /// </code>
    /// </remarks>
    public class UpdateStockCostLookupEditBuilder : LookupEditBuilderEx
    {
        /// <summary>
        /// Every call to Create builds this type, so assigning it changes the builder for all later
        /// Create calls. It must derive from UpdateStockCostLookupEditBuilder and have a
        /// parameterless instance constructor.
        /// </summary>
        private static Type myUpdateStockCostLookupEditBuilderType = typeof(UpdateStockCostLookupEditBuilder);

        /// <summary>
        /// Gets or sets the default Update Stock Cost LookupEditBuilder.
        /// </summary>
        public static Type UpdateStockCostLookupEditBuilderType
        {
            get { return myUpdateStockCostLookupEditBuilderType; }
            set { myUpdateStockCostLookupEditBuilderType = value; }
        }

        //programatically prevent calling constructor
        /// <summary>
        /// Creates a new UpdateStockCostLookupEditBuilder instance.
        /// </summary>
        /// <returns>New UpdateStockCostLookupEditBuilder builder instance based on default UpdateStockCostLookupEditBuilderType.</returns>
        public static UpdateStockCostLookupEditBuilder Create()
        {
            // Reflection allows a non-public parameterless constructor. A missing one makes Invoke
            // throw NullReferenceException, and an unrelated type makes the cast return null.
            return UpdateStockCostLookupEditBuilder.myUpdateStockCostLookupEditBuilderType.GetConstructor(
                BindingFlags.Instance |
                BindingFlags.NonPublic | BindingFlags.Public,
                null,
                new Type[0],
                null).Invoke(new object[0]) as UpdateStockCostLookupEditBuilder;
        }

        /// <summary>
        /// Creates a new UpdateStockCostLookupEditBuilder instance.
        /// </summary>
        protected UpdateStockCostLookupEditBuilder()
            : base()
        {
            myUseCaching = true;
            // The cache file name must be unique among builders.
            myCacheFileName = "StockUpdateCost.Data";
            // The selected column names must match the field names in SetupLookupEdit. Rows appear
            // in DocNo order.
            myCmdString = "SELECT DocNo, DocDate, Description FROM UpdateCost ORDER BY DocNo";
        }

        /// <summary>
        /// Please override this method to customize LookUpEdit setting.
        /// </summary>
        /// <param name="lookupEdit"></param>
        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "DocNo";
            lookupEdit.ValueMember = "DocNo";

            // Clearing first keeps the column list exact on repeated setup.
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, DevExpress.Utils.FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, DevExpress.Utils.HorzAlignment.Default));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));

            // 380 is the sum of the column widths: 100 + 80 + 200.
            lookupEdit.PopupWidth = 380;
        }

        /// <summary>
        /// This methods return the common accounting change count for UpdateStockCost.
        /// </summary>
        /// <returns>Integer number indicating the count.</returns>
        protected override int GetChangeCount()
        {
            // This must count changes to UpdateCost, the table myCmdString reads.
            return myChangeCount.GetUpdateStockCostChangeCount();
        }
    }
    #endregion

    #region ASM LookupEditBuilder
    /// <summary>
    /// Represents a StockAssembly LookupEdit Service.
    /// </summary>
    /// <remarks>Please customize this source code by inheriting this class and overriding its methods in order to meet your requirement.
    /// </remarks>
    public class StockAssemblyLookupEditBuilder : LookupEditBuilderEx
    {
        /// <summary>
        /// Creates a new StockAssemblyLookupEditBuilder instance.
        /// </summary>
        public StockAssemblyLookupEditBuilder()
            : base()
        {
            // This builder has a public constructor and no Create or replaceable type, so a custom
            // version is made by subclassing and constructing it directly.
            myUseCaching = true;
            myCacheFileName = "StockAssembly.Data";
            // The selected column names must match the field names in SetupLookupEdit. Rows appear
            // in DocNo order.
            myCmdString = "SELECT DocNo, DocDate, Description FROM ASM ORDER BY DocNo";
        }

        /// <summary>
        /// Please override this method to customize LookUpEdit setting.
        /// </summary>
        /// <param name="lookupEdit"></param>
        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "DocNo";
            lookupEdit.ValueMember = "DocNo";

            // Clearing first keeps the column list exact on repeated setup.
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, DevExpress.Utils.FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, DevExpress.Utils.HorzAlignment.Default));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));

            // 380 is the sum of the column widths: 100 + 80 + 200.
            lookupEdit.PopupWidth = 380;
        }

        /// <summary>
        /// This methods return the common accounting change count for Assembly.
        /// </summary>
        /// <returns>Integer number indicating the count.</returns>
        protected override int GetChangeCount()
        {
            // This must count changes to ASM, the table myCmdString reads.
            return myChangeCount.GetASMChangeCount();
        }
    }
    #endregion

    #region ASMOrder LookupEditBuilder
    /// <summary>
    /// Represents a StockAssemblyOrder LookupEdit Service.
    /// </summary>
    /// <remarks>Please customize this source code by inheriting this class and overriding its methods in order to meet your requirement.
    /// </remarks>
    public class StockAssemblyOrderLookupEditBuilder : LookupEditBuilderEx
    {
        /// <summary>
        /// Creates a new StockAssemblyOrderLookupEditBuilder instance.
        /// </summary>
        public StockAssemblyOrderLookupEditBuilder()
            : base()
        {
            // This builder is constructed directly, with no replaceable type. Its cache file name
            // must be unique among builders.
            myUseCaching = true;
            myCacheFileName = "StockAssemblyOrder.Data";
            // The selected column names must match the field names in SetupLookupEdit. Rows appear
            // in DocNo order.
            myCmdString = "SELECT DocNo, DocDate, Description FROM ASMOrder ORDER BY DocNo";
        }

        /// <summary>
        /// Please override this method to customize LookUpEdit setting.
        /// </summary>
        /// <param name="lookupEdit"></param>
        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "DocNo";
            lookupEdit.ValueMember = "DocNo";

            // Clearing first keeps the column list exact on repeated setup.
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, DevExpress.Utils.FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, DevExpress.Utils.HorzAlignment.Default));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));

            // 380 is the sum of the column widths: 100 + 80 + 200.
            lookupEdit.PopupWidth = 380;
        }

        /// <summary>
        /// This methods return the common accounting change count for Assembly Order.
        /// </summary>
        /// <returns>Integer number indicating the count.</returns>
        protected override int GetChangeCount()
        {
            // This must count changes to ASMOrder, the table myCmdString reads.
            return myChangeCount.GetASMOrderChangeCount();
        }
    }
    #endregion

    #region ARInvoice LookupEditBuilder
    /// <summary>
    /// Represents a Sales Invoice LookupEdit Service.
    /// </summary>
    /// <remarks>Please customize this source code by inheriting this class and overriding its methods in order to meet your requirement.
    /// </remarks>
    public class ARInvoiceLookupEditBuilder : LookupEditBuilderEx
    {
        /// <summary>
        /// Creates a new ARInvoiceLookupEditBuilder instance.
        /// </summary>
        public ARInvoiceLookupEditBuilder()
            : base()
        {
            // This builder is constructed directly, with no replaceable type. Its cache file name
            // must be unique among builders.
            myUseCaching = true;
            myCacheFileName = "ARInvoice.Data";
            // DebtorCode is selected here because SetupLookupEdit shows it as a column. The
            // selected names must stay in step with the field names there.
            myCmdString = "SELECT DocNo, DocDate, DebtorCode, Description FROM ARInvoice ORDER BY DocNo";
        }

        /// <summary>
        /// Please override this method to customize LookUpEdit setting.
        /// </summary>
        /// <param name="lookupEdit"></param>
        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "DocNo";
            lookupEdit.ValueMember = "DocNo";

            // Clearing first keeps the column list exact on repeated setup.
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, DevExpress.Utils.FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, DevExpress.Utils.HorzAlignment.Default));
            lookupEdit.Columns.Add(new LookUpColumnInfo("DebtorCode", Localizer.GetString(GridColumnStringId.DebtorCode), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));

            // 480 is the sum of the column widths: 100 + 80 + 100 + 200.
            lookupEdit.PopupWidth = 480;
        }

        /// <summary>
        /// This methods return the common accounting change count for ARInvoice.
        /// </summary>
        /// <returns>Integer number indicating the count.</returns>
        protected override int GetChangeCount()
        {
            // This must count changes to ARInvoice, the table myCmdString reads.
            return myChangeCount.GetARInvoiceChangeCount();
        }
    }
    #endregion

    #region ARDN LookupEditBuilder
    /// <summary>
    /// Represents an A/R Debit Note LookupEdit Service.
    /// </summary>
    /// <remarks>Please customize this source code by inheriting this class and overriding its methods in order to meet your requirement.
    /// </remarks>
    public class ARDNLookupEditBuilder : LookupEditBuilderEx
    {
        /// <summary>
        /// Creates a new ARDNLookupEditBuilder instance.
        /// </summary>
        public ARDNLookupEditBuilder()
            : base()
        {
            // This builder is constructed directly, with no replaceable type. Its cache file name
            // must be unique among builders.
            myUseCaching = true;
            myCacheFileName = "ARDN.Data";
            // DebtorCode is selected here because SetupLookupEdit shows it as a column. The
            // selected names must stay in step with the field names there.
            myCmdString = "SELECT DocNo, DocDate, DebtorCode, Description FROM ARDN ORDER BY DocNo";
        }

        /// <summary>
        /// Please override this method to customize LookUpEdit setting.
        /// </summary>
        /// <param name="lookupEdit"></param>
        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "DocNo";
            lookupEdit.ValueMember = "DocNo";

            // Clearing first keeps the column list exact on repeated setup.
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, DevExpress.Utils.FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, DevExpress.Utils.HorzAlignment.Default));
            lookupEdit.Columns.Add(new LookUpColumnInfo("DebtorCode", Localizer.GetString(GridColumnStringId.DebtorCode), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));

            // 480 is the sum of the column widths: 100 + 80 + 100 + 200.
            lookupEdit.PopupWidth = 480;
        }

        /// <summary>
        /// This methods return the common accounting change count for ARDN.
        /// </summary>
        /// <returns>Integer number indicating the count.</returns>
        protected override int GetChangeCount()
        {
            // This must count changes to ARDN, the table myCmdString reads.
            return myChangeCount.GetARDNChangeCount();
        }
    }
    #endregion
}
