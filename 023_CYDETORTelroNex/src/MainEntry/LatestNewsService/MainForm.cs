using System;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CYDETOR.TelroNex.MainEntry.LatestNewsService
{
	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void GetPOSV5VersionCompletedEventHandler(object sender, GetPOSV5VersionCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void GetPOSV5SizeCompletedEventHandler(object sender, GetPOSV5SizeCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void GetPOSBackendV5VersionCompletedEventHandler(object sender, GetPOSBackendV5VersionCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void GetPOSBackendV5SizeCompletedEventHandler(object sender, GetPOSBackendV5SizeCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void GetFnBV5VersionCompletedEventHandler(object sender, GetFnBV5VersionCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void GetFnBV5SizeCompletedEventHandler(object sender, GetFnBV5SizeCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void GetPOSVersionNameCompletedEventHandler(object sender, GetPOSVersionNameCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void GetNewPOSVersionNameCompletedEventHandler(object sender, GetNewPOSVersionNameCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void GetPOSVersionDownloadLinkCompletedEventHandler(object sender, GetPOSVersionDownloadLinkCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void LatestNewsCountCompletedEventHandler(object sender, LatestNewsCountCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void LatestNewsCount2CompletedEventHandler(object sender, LatestNewsCount2CompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void GetTipsTableRowCountCompletedEventHandler(object sender, GetTipsTableRowCountCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void GetTipsTableCompletedEventHandler(object sender, GetTipsTableCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3056.0")]
	public delegate void LatestTipsCountCompletedEventHandler(object sender, LatestTipsCountCompletedEventArgs e);
}

namespace HQService
{
    public interface IHQService
    {
        bool RootLogin(string machineName, string userName, string productVersion, string companyName, string remark, out string errorMessage);
        bool RootLogin2(string[] physicalAddresses, string machineName, string userName, string productVersion, string companyName, string remark, out string errorMessage);
    }
}

namespace IWshRuntimeLibrary
{
    [ComImport]
    [DefaultMember("FullName")]
    [TypeIdentifier]
    [Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B")]
    public interface IWshShortcut
    {
        [DispId(0)]
        string FullName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(1000)]
        string Arguments
        {
            [DispId(1000)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1000)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        [DispId(1001)]
        string Description
        {
            [DispId(1001)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1001)]
            [param: In]
            set;
        }

        [DispId(1003)]
        string IconLocation
        {
            [DispId(1003)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1003)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        [DispId(1005)]
        string TargetPath
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1005)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1005)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1007)]
        string WorkingDirectory
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1007)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1007)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2001)]
        void Save();
    }
}
