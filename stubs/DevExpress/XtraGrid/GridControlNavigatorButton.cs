// Stand-in for a button of DevExpress' grid embedded navigator: shown or hidden, enabled, and clicked from code to act on the grid's focused view.
using System;

namespace DevExpress.XtraGrid
{
    public class GridControlNavigatorButton
    {
        private readonly Action myAction;

        public GridControlNavigatorButton(Action action)
        {
            myAction = action;
            Visible = true;
            Enabled = true;
        }

        public bool Visible { get; set; }
        public bool Enabled { get; set; }
        public string Hint { get; set; }

        /// <summary>Does what the button does (when enabled).</summary>
        public void DoClick()
        {
            if (Enabled && myAction != null) myAction();
        }
    }
}
