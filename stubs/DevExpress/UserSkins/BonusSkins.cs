// Stand-in for DevExpress BonusSkins: registers the extra skin names; nothing is drawn, so it only records the call.
namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        public static bool Registered { get; private set; }

        public static void Register()
        {
            Registered = true;
        }
    }
}
