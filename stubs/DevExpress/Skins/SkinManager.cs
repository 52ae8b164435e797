// Stand-in for DevExpress SkinManager: skin registration switches; skins are not drawn, so these only record the request.
namespace DevExpress.Skins
{
    public static class SkinManager
    {
        public static bool AllowFormSkins { get; private set; }
        public static bool IsDPIAware { get; private set; }

        public static void EnableFormSkins()
        {
            AllowFormSkins = true;
        }

        public static void DisableFormSkins()
        {
            AllowFormSkins = false;
        }

        public static void SetDPIAware()
        {
            IsDPIAware = true;
        }
    }
}
