// Stand-in for FAXCOMEXLib FAX_PRIORITY_TYPE_ENUM: the priority of an outgoing fax (values as the COM library's).
namespace FAXCOMEXLib
{
    public enum FAX_PRIORITY_TYPE_ENUM
    {
        fptLOW = 0,
        fptNORMAL = 1,
        fptHIGH = 2
    }
}
