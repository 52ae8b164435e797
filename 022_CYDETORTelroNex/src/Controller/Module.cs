using System;

namespace CYDETOR.TelroNex.Controller
{
    /// <summary>
    /// One licensed module. Has says the licence grants it; Enable says it is switched on, which
    /// needs both the licence (Has) and the account book's choice (the module mask, see
    /// ModuleController.ModuleMask). Setting Enable records the choice only: a module the licence
    /// does not grant still reads Enable false.
    /// </summary>
    public class Module
    {
        private readonly string myName;
        private readonly ModuleOptions myOption;
        private bool myEnable;
        private readonly bool myUserSelectable;
        private bool myHas;

        /// <param name="name">The name the licence and module setting forms show it by.</param>
        /// <param name="option">The module's single bit in ModuleOptions.</param>
        /// <param name="enable">The account book's initial choice.</param>
        /// <param name="userSelectable">Whether the module setting forms may switch it.</param>
        /// <param name="has">Whether the licence grants it.</param>
        public Module(string name, ModuleOptions option, bool enable, bool userSelectable, bool has)
        {
            myName = name;
            myOption = option;
            myEnable = enable;
            myUserSelectable = userSelectable;
            myHas = has;
        }

        public string Name
        {
            get { return myName; }
        }

        public ModuleOptions Option
        {
            get { return myOption; }
        }

        public bool UserSelectable
        {
            get { return myUserSelectable; }
        }

        public virtual bool Has
        {
            get { return myHas; }
        }

        public virtual bool Enable
        {
            get { return myHas && myEnable; }
            set { myEnable = value; }
        }

        /// <summary>
        /// The account book's choice alone, before the licence is applied; ModuleMask is built
        /// from it.
        /// </summary>
        internal bool Selected
        {
            get { return myEnable; }
        }

        internal void SetHas(bool has)
        {
            myHas = has;
        }

        public override string ToString()
        {
            return myName;
        }
    }

    /// <summary>
    /// A module that is granted and on when any of its parts is, such as Multi-UOM (basic or
    /// advanced). It has no licence bit or choice of its own, so setting Enable does nothing.
    /// </summary>
    internal sealed class CombinedModule : Module
    {
        private readonly Module[] myParts;

        internal CombinedModule(string name, params Module[] parts)
            : base(name, ModuleOptions.None, false, false, false)
        {
            myParts = parts;
        }

        public override bool Has
        {
            get
            {
                foreach (Module part in myParts)
                    if (part.Has)
                        return true;
                return false;
            }
        }

        public override bool Enable
        {
            get
            {
                foreach (Module part in myParts)
                    if (part.Enable)
                        return true;
                return false;
            }
            set { }
        }
    }
}
