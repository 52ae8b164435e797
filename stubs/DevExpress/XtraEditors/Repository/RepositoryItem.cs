// Stand-in for DevExpress RepositoryItem: the settings object behind an editor (standalone Properties or an in-grid editor).
using System;
using System.ComponentModel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        private readonly AppearanceObject myAppearance = new AppearanceObject();
        private readonly AppearanceObject myAppearanceDisabled = new AppearanceObject();
        private readonly AppearanceObject myAppearanceFocused = new AppearanceObject();
        private readonly AppearanceObject myAppearanceReadOnly = new AppearanceObject();
        private bool myReadOnly;
        private int myInitCount;

        public RepositoryItem()
        {
            EventHandler changed = delegate { OnPropertiesChanged(); };
            myAppearance.Changed += changed;
            myAppearanceDisabled.Changed += changed;
            myAppearanceFocused.Changed += changed;
            myAppearanceReadOnly.Changed += changed;
        }

        /// <summary>Raised when a setting that affects the editor's look or behaviour changes.</summary>
        public event EventHandler PropertiesChanged;

        public string Name { get; set; }
        public object Tag { get; set; }

        /// <summary>The standalone editor owning these properties; null for repository (in-grid) items.</summary>
        public BaseEdit OwnerEdit { get; internal set; }

        public AppearanceObject Appearance { get { return myAppearance; } }
        public AppearanceObject AppearanceDisabled { get { return myAppearanceDisabled; } }
        public AppearanceObject AppearanceFocused { get { return myAppearanceFocused; } }
        public AppearanceObject AppearanceReadOnly { get { return myAppearanceReadOnly; } }

        public bool ReadOnly
        {
            get { return myReadOnly; }
            set { if (myReadOnly != value) { myReadOnly = value; OnPropertiesChanged(); } }
        }

        /// <summary>Text shown for an edit value: empty for null/DBNull, otherwise the value's string.</summary>
        public virtual string GetDisplayText(object editValue)
        {
            if (editValue == null || editValue is DBNull) return string.Empty;
            return Convert.ToString(editValue);
        }

        public virtual void BeginInit() { myInitCount++; }

        public virtual void EndInit()
        {
            if (myInitCount > 0 && --myInitCount == 0) OnPropertiesChanged();
        }

        protected bool IsLoading { get { return myInitCount > 0; } }

        protected virtual void OnPropertiesChanged()
        {
            if (myInitCount == 0 && PropertiesChanged != null) PropertiesChanged(this, EventArgs.Empty);
        }

        public bool AutoHeight { get; set; } = true;
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }

        /// <summary>Lets a handler replace the text shown for a value.</summary>
        public event DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler CustomDisplayText;

        /// <summary>The text shown for a value after CustomDisplayText handlers.</summary>
        public string GetCustomDisplayText(object value)
        {
            var e = new DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs(value, GetDisplayText(value));
            if (CustomDisplayText != null) CustomDisplayText(this, e);
            return e.DisplayText;
        }
    }
}
