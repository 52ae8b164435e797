/*
 * Groups thirteen per-area visibility objects behind one object. The constructor builds all of
 * them at once from the same DBSetting, and read-only properties return those same instances for
 * the object's lifetime. Through it, checks such as File.IsImportFromExcelVisible or
 * GST.IsTaxMenuVisible can be reached from one place.
 */
using CYDETOR.Data;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Authentication;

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
        /// All thirteen objects are created here rather than on first use, so any work their
        /// constructors do happens once, when this object is built.
        /// </summary>
        public MainFunctionVisibility(DBSetting dbSetting)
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

        /// <summary>
        /// Each property returns the stored field without creating a new object. Repeated reads
        /// share one instance, and there are no setters to replace it.
        /// </summary>
        public GL GL
        {
            get { return myGL; }
        }
        
        public AR AR
        {
            get { return myAR; }
        }
        
        public AP AP
        {
            get { return myAP; }
        }

        public Inquiry Inquiry
        {
            get { return myInquiry; }
        }

        public BonusPoint BonusPoint
        {
            get { return myBonusPoint; }
        }
        
        public Sales Sales
        {
            get { return mySales; }
        }
        
        public Purchase Purchase
        {
            get { return myPurchase; }
        }
        
        public Stock Stock
        {
            get { return myStock; }
        }
        
        public BusinessFlow BusinessFlow
        {
            get { return myBusinessFlow; }
        }
        
        public GeneralMaintenance GeneralMaintenance
        {
            get { return myGeneralMaintenance; }
        }

        public Tools Tools
        {
            get { return myTools; }
        }

        /// <summary>
        /// Within this namespace the name File refers to the visibility class, not System.IO.File.
        /// </summary>
        public File File
        {
            get { return myFile; }
        }

        public GST GST
        {
            get { return myGST; }
        }
    }
}
