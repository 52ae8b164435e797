/*
 * Creates one instance of each function-visibility checker from the same DBSetting and exposes
 * them through read-only properties, giving callers one object from which to query any area. All
 * thirteen checkers are built eagerly in the constructor, and each property returns the stored
 * instance, so repeated access reuses the same object.
 */
namespace CYDETOR.TelroNex.Controller.FunctionVisibility
{
    public class MainFunctionVisibility
    {
        private GL myGL;
        private AR myAR;
        private AP myAP;
        private Inquiry myInquiry;
        private BonusPoint myBonusPoint;
        private Sales mySales;
        private Purchase myPurchase;
        private Stock myStock;
        private BusinessFlow myBusinessFlow;
        private GeneralMaintenance myGeneralMaintenance;
        private Tools myTools;
        private File myFile;
        private GST myGST;

        /// <summary>
        /// Constructs every checker up front; if any constructor throws, creation of this whole
        /// object fails.
        /// </summary>
        public MainFunctionVisibility(CYDETOR.Data.DBSetting dbSetting)
        {
            myGL = new GL(dbSetting);
            myAR = new AR(dbSetting);
            myAP = new AP(dbSetting);
            myInquiry = new Inquiry(dbSetting);
            myBonusPoint = new BonusPoint(dbSetting);
            mySales = new Sales(dbSetting);
            myPurchase = new Purchase(dbSetting);
            myStock = new Stock(dbSetting);
            myBusinessFlow = new BusinessFlow(dbSetting);
            myGeneralMaintenance = new GeneralMaintenance(dbSetting);
            myTools = new Tools(dbSetting);
            myFile = new File(dbSetting);
            myGST = new GST(dbSetting);
        }

        public GL GL { get { return myGL; } }
        public AR AR { get { return myAR; } }
        public AP AP { get { return myAP; } }
        public Inquiry Inquiry { get { return myInquiry; } }
        public BonusPoint BonusPoint { get { return myBonusPoint; } }
        public Sales Sales { get { return mySales; } }
        public Purchase Purchase { get { return myPurchase; } }
        public Stock Stock { get { return myStock; } }
        public BusinessFlow BusinessFlow { get { return myBusinessFlow; } }
        public GeneralMaintenance GeneralMaintenance { get { return myGeneralMaintenance; } }
        public Tools Tools { get { return myTools; } }
        /// <summary>
        /// File resolves to the visibility class in this namespace, since this file has no using
        /// directive for System.IO.
        /// </summary>
        public File File { get { return myFile; } }
        public GST GST { get { return myGST; } }
    }
}
