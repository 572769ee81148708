// Stand-in for MFC's CWinApp, which these machines lack: the base application setup succeeds and its
// exit gives the application's exit code.
internal struct CWinApp
{
	internal int exitCode;
}

internal partial class Module1
{
	internal static unsafe int WinAppInitInstance(CWinApp* app)
	{
		return 1;
	}

	internal static unsafe int WinAppExitInstance(CWinApp* app)
	{
		return app->exitCode;
	}
}
