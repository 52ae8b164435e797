namespace CYDETOR.TelroNex.Const
{
    public partial class AccessRightConst
    {
    }
}
