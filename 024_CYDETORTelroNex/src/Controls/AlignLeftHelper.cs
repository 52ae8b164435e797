/*
 * Keeps a row of controls packed from a fixed left edge: each visible control is placed after the
 * previous visible one plus the gap, and hidden ones leave no hole. Layout runs once in the
 * constructor and again whenever any listed control's visibility changes, and those handlers are
 * unhooked when the given form is disposed.
 */
using System;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Controls
{
    public class AlignLeftHelper
    {
        private Control[] myHorzControls;
        private int myLeft, myGap;

        public AlignLeftHelper(Form form, int left, int gap, params Control[] horzControls)
        {
            // Fewer than two controls throws ArgumentException, and a null array throws on Length
            // before any handler is hooked.
            if (horzControls.Length < 2)
            {
                throw new ArgumentException("horzControls should have at least two controls.");
            }
            myHorzControls = horzControls;
            myLeft = left;
            myGap = gap;

            Array.ForEach<Control>(myHorzControls, delegate(Control ctrl)
            {
                ctrl.VisibleChanged += new EventHandler(ctrl_VisibleChanged);
            });

            form.Disposed += new EventHandler(form_Disposed);

            AlignLeft();
        }

        void form_Disposed(object sender, EventArgs e)
        {
            ((Form)sender).Disposed -= new EventHandler(form_Disposed);

            Array.ForEach<Control>(myHorzControls, delegate(Control ctrl)
            {
                ctrl.VisibleChanged -= new EventHandler(ctrl_VisibleChanged);
            });
        }

        void ctrl_VisibleChanged(object sender, EventArgs e)
        {
            AlignLeft();
        }

        void AlignLeft()
        {
            // Example: left 10, gap 5, widths 50, 30 (hidden) and 40 give Left values 10 and 65,
            // and the hidden control's Left is left unchanged.
            int x = myLeft;
            for (int i = 0; i < myHorzControls.Length; i++)
            {
                Control ctrl = myHorzControls[i];
                if (ctrl.Visible)
                {
                    ctrl.Left = x;
                    x += ctrl.Width + myGap;
                }
            }
        }
    }
}
