/*
 * Class-level attribute that carries a window state and a main-menu merge flag for any code that
 * reads it from a class; WindowState is Maximized when the parameterless constructor is used, and
 * MergeMainMenu is true unless the two-argument constructor or the setter changes it.
 */
using System;
using System.Windows.Forms;

namespace CYDETOR.Application 
{
    [AttributeUsage(AttributeTargets.Class)]
    public class SingleInstanceThreadFormAttribute : Attribute
    {
        private FormWindowState myWindowState;
        private bool myMergeMainMenu = true;

        public SingleInstanceThreadFormAttribute()
        {
            myWindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Only the window state is set here; MergeMainMenu keeps its initializer value of true.
        /// </summary>
        public SingleInstanceThreadFormAttribute(FormWindowState windowState)
        {
            myWindowState = windowState;
        }

        public SingleInstanceThreadFormAttribute(FormWindowState windowState, bool mergeMainMenu)
        {
            myWindowState = windowState;
            myMergeMainMenu = mergeMainMenu;
        }

        public FormWindowState WindowState
        {
            get { return myWindowState; }
            set { myWindowState = value; }
        }

        public bool MergeMainMenu
        {
            get { return myMergeMainMenu; }
            set { myMergeMainMenu = value; }
        }

    }
}
