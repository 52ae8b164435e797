using System.Reflection;
using System.Runtime.InteropServices;

// 一般資訊是由下列這一組屬性集控制。變更組件的相關
// 資訊，請變更這些屬性值。
[assembly: AssemblyTitle("CYDETOR.TelroNex.ARAP.dll")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("CYDETOR.TelroNex.ARAP.dll")]
[assembly: AssemblyCopyright("Copyright 2012")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// 組件的版本資訊是由下列四個值所組成: 
//
//      主要版本 (Major Version)
//      次要版本 (Minor Version) 
//      組建編號 (Build Number)
//      修訂版本 (Revision)
[assembly: AssemblyVersion("1.9.0.0")]
[assembly: AssemblyDelaySign(false)]
[assembly: AssemblyFileVersionAttribute("1.9.0.0")]

[assembly: ComVisible(false)]
