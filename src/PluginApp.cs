using System.Runtime.InteropServices;

/// <summary>
/// The plug-in's application; it extends CWinApp, so that record comes first.
/// </summary>
internal struct CPluginApp
{
	internal CWinApp winApp;
}

internal partial class Module1
{
	internal static readonly unsafe char* supportedFormatList = (char*)Marshal.StringToHGlobalUni("*.vmf");
}
