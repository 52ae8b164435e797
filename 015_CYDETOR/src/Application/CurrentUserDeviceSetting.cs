/*
 * Holds one user's language and print settings for this device and reads or writes them as XML
 * with XmlSerializer, whose XML covers the public fields below.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace CYDETOR.Application
{
	/// <summary>
	/// The current user's settings on this device: languages and printing. Saved as XML.
	/// </summary>
	[Serializable]
	public class CurrentUserDeviceSetting
	{
		public string Language = "";
		public string UILanguage = "";
		public bool ShowPrintDialog;
		public bool ResizeLetterToA4;
		public bool AlwaysPrintInBlack;
		public bool ShowReportMarginWarning = true;
		public bool UseReportMargin;
		public int ReportMarginLeft;
		public int ReportMarginRight;
		public int ReportMarginTop;
		public int ReportMarginBottom;
		public bool SetLabelPaddingToZero;

		public void LoadSetting(string fileName)
		{
			CurrentUserDeviceSetting loaded;
			using (FileStream fs = File.OpenRead(fileName))
				loaded = (CurrentUserDeviceSetting)new XmlSerializer(typeof(CurrentUserDeviceSetting)).Deserialize(fs);
			// Deserializing builds a new object, so each public field is copied onto this
			// instance; a field absent from the file takes its initializer value, so
			// ShowReportMarginWarning becomes true.
			foreach (System.Reflection.FieldInfo field in GetType().GetFields())
				field.SetValue(this, field.GetValue(loaded));
		}

		public void SaveSetting(string fileName)
		{
			using (FileStream fs = File.Create(fileName))
				new XmlSerializer(typeof(CurrentUserDeviceSetting)).Serialize(fs, this);
		}
	}
}
