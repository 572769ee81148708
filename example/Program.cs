// An example host: it loads the plug-in and drives its jobs in the host's order.
internal static class Program
{
	internal static unsafe int Main()
	{
		CPluginApp app = new CPluginApp();
		Console.WriteLine("init: " + Module1.PluginAppInitInstance(&app));
		Console.WriteLine("API version: " + Module1.GetPluginApiVersion());
		Console.WriteLine("icon resource: " + Module1.GetPluginIconResourceId());
		Console.WriteLine("single config: " + Module1.IsSingleConfig());
		// The first call passes no buffer so that size is filled in with the number of chars
		// needed; the second call fills the stack buffer of that length.
		int size = 0;
		Module1.GetSupportedFileFormats(&size, null);
		char* formats = stackalloc char[size];
		Module1.GetSupportedFileFormats(&size, formats);
		Console.WriteLine("formats: " + new string(formats));
		Console.WriteLine("surface: " + (Module1.GenerateSurface() == null ? "none" : "given"));
		VMFileLib_TexBoard* board = Module1.VMFileLib_AllocTexBoard();
		board->position = new VMFileLib_Point { x = 1, y = 2, z = 3 };
		board->width = 4;
		board->height = 5;
		VMFileLib_Point point = new VMFileLib_Point { x = 6, y = 7, z = 8 };
		// Room for exactly one board (96 bytes by its declared layout size) followed by one point
		// (24 bytes).
		sbyte* buffer = stackalloc sbyte[sizeof(VMFileLib_TexBoard) + sizeof(VMFileLib_Point)];
		// ptr is the write cursor that each serialize call advances, while buffer stays at the
		// start for reading back.
		sbyte* ptr = buffer;
		ulong boardSize = Module1.VMFileLib_SerializeTexBoard(board, &ptr);
		Module1.VMFileLib_SerializePoint(&point, &ptr);
		VMFileLib_TexBoard boardRead;
		VMFileLib_Point pointRead;
		Module1.VMFileLib_DeserializeTexBoard(buffer, &boardRead);
		// The point begins boardSize bytes in, directly after the board, because it was written
		// there second.
		Module1.VMFileLib_DeserializePoint(buffer + boardSize, &pointRead);
		Console.WriteLine($"board: at ({boardRead.position.x}, {boardRead.position.y}, {boardRead.position.z}), {boardRead.width} by {boardRead.height}");
		Console.WriteLine($"point: ({pointRead.x}, {pointRead.y}, {pointRead.z})");
		// The board came from AllocTexBoard, so it goes back through FreeTexBoard; the exit call's
		// result becomes the process exit code.
		Module1.FreeTexBoard(board);
		return Module1.PluginAppExitInstance(&app);
	}
}
