// Stand-in for FAXCOMEXLib FAX_RECEIPT_TYPE_ENUM: how the sender is told of delivery (values as the COM library's flags).
namespace FAXCOMEXLib
{
    public enum FAX_RECEIPT_TYPE_ENUM
    {
        frtNONE = 0,
        frtMAIL = 1,
        frtMSGBOX = 4
    }
}
