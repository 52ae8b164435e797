/*
 * Declares system option policy settings in two groups. IDs 139264 to 139271 (0x22000 to 0x22007)
 * are eight int settings that all default to 0. IDs 139519 to 139522 (0x220FF to 0x22102) are four
 * boolean settings.
 */
namespace CYDETOR.TelroNex.RegistryID.SystemOptionPolicy
{
    /// <summary>
    /// First of the eight int settings; each uses (int)0 rather than false, so they hold numbers
    /// even where the name reads like a yes-or-no option.
    /// </summary>
    public class PostToGL : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 139264;
            myDefaultValue = (int)0;
        }
    }

    public class PostToStock : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 139265;
            myDefaultValue = (int)0;
        }
    }

    public class CanEditUnitPrice : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 139266;
            myDefaultValue = (int)0;
        }
    }

    public class CanEditTransferredDocuments : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 139267;
            myDefaultValue = (int)0;
        }
    }

    public class ShowInstantInfo : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 139268;
            myDefaultValue = (int)0;
        }
    }

    public class ShowSummaryFooter : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 139269;
            myDefaultValue = (int)0;
        }
    }

    /// <summary>
    /// A setting separate from PostToGL above, with its own ID; CanEditPostToStock likewise stands
    /// apart from PostToStock.
    /// </summary>
    public class CanEditPostToGL : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 139270;
            myDefaultValue = (int)0;
        }
    }

    public class CanEditPostToStock : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 139271;
            myDefaultValue = (int)0;
        }
    }

    /// <summary>
    /// 139519 is 255 above the start of the block, and no class here takes 139272 to 139518.
    /// </summary>
    public class SetSystemOptionPolicy : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 139519;
            myDefaultValue = false;
        }
    }

    /// <summary>
    /// Of the four booleans, this one and EnableFilterByCurrentUserLocationInDataEntry default to
    /// true, and the other two default to false.
    /// </summary>
    public class EnablePrintedDocumentAccessRight : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 139520;
            myDefaultValue = true;
        }
    }

    public class EnableFilterByCurrentUserLocationAccessRight : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 139521;
            myDefaultValue = false;
        }
    }

    public class EnableFilterByCurrentUserLocationInDataEntry : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 139522;
            myDefaultValue = true;
        }
    }
}
