// Stand-in for DevExpress BaseEdit: base of all editors; holds EditValue, raises EditValueChanged and applies its Properties.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class BaseEdit : Control
    {
        private RepositoryItem myProperties;
        private object myEditValue;

        public BaseEdit()
        {
            myProperties = CreateRepositoryItem();
            myProperties.OwnerEdit = this;
            myProperties.PropertiesChanged += delegate { OnPropertiesChanged(); };
        }

        /// <summary>Creates the settings object of this editor type; editors override it with their own RepositoryItem subclass.</summary>
        protected virtual RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItem();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItem Properties
        {
            get { return myProperties; }
        }

        /// <summary>Raised after EditValue changes; also the change notification for a data binding on "EditValue".</summary>
        public event EventHandler EditValueChanged;

        /// <summary>Raised when validation fails (a Validating handler cancelled or the entered text could not be parsed).</summary>
        public event InvalidValueExceptionEventHandler InvalidValue;

        [Bindable(true)]
        public virtual object EditValue
        {
            get { return myEditValue; }
            set
            {
                if (ValuesEqual(myEditValue, value)) return;
                myEditValue = value;
                OnEditValueChanged();
            }
        }

        /// <summary>The edit value as text, formatted by Properties.</summary>
        public virtual string DisplayText
        {
            get { return myProperties.GetDisplayText(EditValue); }
        }

        public bool IsModified { get; set; }

        protected static bool ValuesEqual(object a, object b)
        {
            if (a == null) return b == null;
            return a.Equals(b);
        }

        protected virtual void OnEditValueChanged()
        {
            IsModified = true;
            if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
        }

        /// <summary>Applies Properties (read-only state, appearance font and colours) to the control.</summary>
        protected virtual void OnPropertiesChanged()
        {
            if (myProperties.Appearance.Font != null) Font = myProperties.Appearance.Font;
            if (!myProperties.Appearance.ForeColor.IsEmpty) ForeColor = myProperties.Appearance.ForeColor;
            if (!myProperties.Appearance.BackColor.IsEmpty) BackColor = myProperties.Appearance.BackColor;
        }

        /// <summary>Turns the text the user typed into EditValue; false when the text is not a valid value.</summary>
        protected virtual bool CommitEditText()
        {
            return true;
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            bool parsed = CommitEditText();
            if (!parsed) e.Cancel = true;
            base.OnValidating(e);
            if (e.Cancel)
            {
                OnInvalidValue(new InvalidValueExceptionEventArgs("Invalid value", EditValue));
            }
        }

        protected virtual void OnInvalidValue(InvalidValueExceptionEventArgs e)
        {
            if (InvalidValue != null) InvalidValue(this, e);
        }

        /// <summary>Validates the editor as leaving it would; true when the value is accepted.</summary>
        public virtual bool DoValidate()
        {
            CancelEventArgs e = new CancelEventArgs();
            OnValidating(e);
            if (!e.Cancel) OnValidated(EventArgs.Empty);
            return !e.Cancel;
        }

        public virtual void Reset()
        {
            EditValue = null;
        }
    }
}
