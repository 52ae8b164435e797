/*
 * Holds serializable form-manager settings; the constructor defaults to ten windows, shown in the
 * taskbar, no data caching and empty language strings.
 */
using System;

namespace CYDETOR.Application
{
    [Serializable()]
	public class FormManagerSetting
	{
		public FormManagerSetting()
		{
            MaximumWindows = 10;
            ShowInTaskBar = true;
            CacheData = false;
            Language = "";
            UILanguage = "";
		}

		public int MaximumWindows;
		public bool ShowInTaskBar;
        public bool CacheData;
        public string Language;
        public string UILanguage;
	}
}
