// Stand-in for DevExpress bar state appearances: appearance of a bar element in its normal, hovered, pressed and disabled states.
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public class StateAppearances
    {
        private readonly AppearanceObject myNormal = new AppearanceObject();
        private readonly AppearanceObject myHovered = new AppearanceObject();
        private readonly AppearanceObject myPressed = new AppearanceObject();
        private readonly AppearanceObject myDisabled = new AppearanceObject();

        public AppearanceObject Normal { get { return myNormal; } }
        public AppearanceObject Hovered { get { return myHovered; } }
        public AppearanceObject Pressed { get { return myPressed; } }
        public AppearanceObject Disabled { get { return myDisabled; } }

        /// <summary>Uses one font in every state.</summary>
        public void SetFont(Font font)
        {
            myNormal.Font = font;
            myHovered.Font = font;
            myPressed.Font = font;
            myDisabled.Font = font;
        }
    }
}
