// The purchase return entry's own fields, which its code behind reads and no piece of the form
// declares: written with the types the sibling purchase entries (invoice, goods received note)
// give the same names. The designer's controls are in FormPurchaseReturnEntry.Layout.cs.
using System.Collections.Generic;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn
{
    public partial class FormPurchaseReturnEntry
    {
        /// <summary>
        /// Every nested FormEventArgs returns this field as its DBSetting, so event handlers get
        /// the form's own setting rather than the one held by the document's command.
        /// </summary>
        private DBSetting myDBSetting;
        private DBRegistry myDBReg;
        private PurchaseReturn myPurchaseReturn;
        private PurchaseReturnCommand myPurchaseReturnCommand;
        private PurchaseReturnListingReport myPurchaseReturnListingReport;
        private ScriptObject myScriptObject;
        /// <summary>
        /// This field and the two after it are protected, unlike the rest, so a form derived from
        /// this one can reach the decimal settings, the general settings and the user
        /// authentication directly.
        /// </summary>
        protected DecimalSetting myDecimalSetting;
        protected GeneralSetting myGeneralSetting = null;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication = null;

        private ItemBatchForReceiveLookupEditBuilder myBatchNoLookupEdit;
        private BranchAddressLookupEditBuilder myBranchAddressLookupEdit;
        private PurchaseCurrencyLookupEditBuilder myPurchaseCurrencyLookupEditBuilder;
        private ItemController myItemController = null;
        private FormFontStylePreview myFontStylePreviewForm = null;
        private CYDETOR.TelroNex.Stock.Item.FormItemSearch myFormItemSearch = null;
        private CYDETOR.TelroNex.Inquiry.UserControls.UCInquiry myUCInquiry = null;
        private CYDETOR.TelroNex.DragDrop.DocumentCarrier myDocCarrier = null;
        private DataSet myLastDragDataSet = null;

        private MRUHelper myMRUHelperDescription = null;
        private MRUHelper myMRUHelperRef = null;
        private MRUHelper myMRUHelperRemark1 = null;
        private MRUHelper myMRUHelperRemark2 = null;
        private MRUHelper myMRUHelperRemark3 = null;
        private MRUHelper myMRUHelperRemark4 = null;

        private CYDETOR.Application.UndoManager myMasterRecordUndo = null;
        private CYDETOR.Application.UndoManager myDetailRecordUndo = null;
        private CYDETOR.Application.UndoManager myPackageDetailRecordUndo = null;
        /// <summary>
        /// Created along with the form, so it starts empty rather than null; the serial number key
        /// list below is set up the same way.
        /// </summary>
        private Stack<GridView> myBeginUpdateGridViewStack = new Stack<GridView>();
        private List<long> mySerialNumDtlKeyList = new List<long>();
        /// <summary>
        /// The filter limits enter-key handling to gridControlDetail and leaves the link and note
        /// tabs out. Its GridView must be set before the filter is asked whether a row can be
        /// deleted, since that check reads it without a null test. While its Document is being
        /// cancelled, the filter refuses to delete any line.
        /// </summary>
        private MyFilterOption myFilterOption = new MyFilterOption();

        private bool myUseLookupEditToInputItemCode;
        private bool myCanDrag = false;
        private bool myFilterByLocation = false;
        private bool myHasClosed;
        private bool myHasDeactivated = false;
        private bool myIsAllowRunTaxType = false;
        private bool myIsBeforeStartDate = false;
        private bool myIsFinishLoadForm = false;
        private bool myIsGetItemData = false;
        private bool myIsInstantInfoShown = false;
        private bool myIsItemPackageEnable;
        private bool myIsSerialNoEnable = false;
        /// <summary>
        /// Starts true, while every other flag here starts false, either set explicitly or by the
        /// type default.
        /// </summary>
        private bool myLastValidationSuccess = true;
        private bool myLockSerialNumFormEvent = false;
        private bool mySaveInKIV = false;
        private bool myAllowDifferentGSTCurrencyRate = false;
        private int myDisableAutoSaveCounter = 0;
        // 0 not in process, 1 in process, 2 finished (the temporary document of auto-save).
        private int myInProcessTempDocument = 0;
        // "S" while the last lines came from a supplier consignment (the entry unlinks it then).
        private string myLastSupplyPurchase = string.Empty;
    }
}
