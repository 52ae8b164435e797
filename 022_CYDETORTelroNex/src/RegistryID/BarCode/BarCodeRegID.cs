/*
 * Declares seven bar-code settings, each a BaseRegistryID subclass whose Init override assigns
 * only the two inherited fields myID and myDefaultValue. The IDs run 94209 to 94215 with no gaps,
 * one per class, and no ID here is reused by any class in the other registry files.
 */
using CYDETOR.Data;

namespace CYDETOR.TelroNex.RegistryID.BarCode
{
    # region EnableBarCode Class
    public class EnableBarCode : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 94209;
            myDefaultValue = false;
        }
    }
    #endregion

    # region UseBarCodeInItemUOM Class
    public class UseBarCodeInItemUOM : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 94210;
            myDefaultValue = false;
        }
    }
    #endregion

    # region QtySeparator Class
    public class QtySeparator : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 94211;
            // Unlike the flags around it, this default is a one-character string, so it has to be
            // read as text and not as a bool.
            myDefaultValue = "*";
        }
    }
    #endregion

    # region ScanMode Class
    public class ScanMode : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 94212;
            // Integer default, the only numeric one among the bar-code settings; the other six
            // hold a bool or a string.
            myDefaultValue = 0;
        }
    }
    #endregion

    # region AllowPartialMatching Class
    public class AllowPartialMatching : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 94213;
            myDefaultValue = false;
        }
    }
    #endregion

    # region AutomaticMergeSameItemCode Class
    public class AutomaticMergeSameItemCode : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 94214;
            // The only bar-code setting here whose default is true; the other bool defaults in
            // this file are all false.
            myDefaultValue = true;
        }
    }
    #endregion

    # region AllowDuplicateBarCode Class
    public class AllowDuplicateBarCode : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 94215;
            myDefaultValue = false;
        }
    }
    #endregion
}
