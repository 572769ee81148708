/*
 * xUnit tests pinning the plug-in's fixed query answers, its init and exit return values, the
 * two-call buffer protocol of GetSupportedFileFormats, and a round trip of every record type
 * through one shared buffer. The round trip checks that serialized sizes add up to the distance
 * the cursor moved and that reading at the same offsets gives equal records.
 */
using Xunit;

public unsafe class Module1Tests
{
	[Fact]
	public void HostQueries()
	{
		// These exact values are what the host receives; any change to them shows up here.
		Assert.Equal(23, Module1.GetPluginApiVersion());
		Assert.Equal(1035, Module1.GetPluginIconResourceId());
		Assert.False(Module1.IsSingleConfig());
		Assert.True(Module1.GenerateSurface() == null);
	}

	[Fact]
	public void Lifecycle()
	{
		CPluginApp app = new CPluginApp();
		// Exit is expected to hand back the exit code stored on winApp, here 7, while init returns
		// 1.
		app.winApp.exitCode = 7;
		Assert.Equal(1, Module1.PluginAppInitInstance(&app));
		Assert.Equal(7, Module1.PluginAppExitInstance(&app));
	}

	[Fact]
	public void SupportedFileFormatsTwoCalls()
	{
		// Six chars hold the five of "*.vmf" plus the terminating zero that new string stops at.
		char* formats = stackalloc char[6];
		int size = 5;
		// With size 5 the call refuses and writes the needed count, 6, into size, so the retry
		// with that size succeeds.
		Assert.False(Module1.GetSupportedFileFormats(&size, formats));
		Assert.Equal(6, size);
		Assert.True(Module1.GetSupportedFileFormats(&size, formats));
		Assert.Equal("*.vmf", new string(formats));
	}

	[Fact]
	public void RecordsSerializeAndReadBack()
	{
		VMFileLib_Info* info = Module1.VMFileLib_AllocInfo();
		// IndexOfAnyExcept returns -1 only when all 56 bytes are zero, so a fresh Info must come
		// back fully cleared.
		Assert.Equal(-1, new ReadOnlySpan<byte>(info, sizeof(VMFileLib_Info)).IndexOfAnyExcept((byte)0));
		Module1.FreeInfo(info);
		VMFileLib_Point point = new VMFileLib_Point { x = 1, y = 2, z = 3 };
		VMFileLib_Point2D point2D = new VMFileLib_Point2D { x = 4, y = 5 };
		VMFileLib_IdxTriangle triangle = new VMFileLib_IdxTriangle { v1 = 6, v2 = 7, v3 = 8 };
		VMFileLib_Color color = new VMFileLib_Color { r = 9, g = 10, b = 11, a = 12 };
		VMFileLib_TexBoard* board = Module1.VMFileLib_AllocTexBoard();
		board->position = point;
		board->width = 13;
		board->height = 14;
		sbyte* buffer = stackalloc sbyte[256];
		sbyte* ptr = buffer;
		ulong pointSize = Module1.VMFileLib_SerializePoint(&point, &ptr);
		ulong point2DSize = Module1.VMFileLib_SerializePoint2D(&point2D, &ptr);
		ulong triangleSize = Module1.VMFileLib_SerializeIdxTriangle(&triangle, &ptr);
		ulong colorSize = Module1.VMFileLib_SerializeColor(&color, &ptr);
		ulong boardSize = Module1.VMFileLib_SerializeTexBoard(board, &ptr);
		// Each serialize call must advance the cursor by exactly the size it returns, or the reads
		// below would start at wrong offsets.
		Assert.Equal(pointSize + point2DSize + triangleSize + colorSize + boardSize, (ulong)(ptr - buffer));
		VMFileLib_Point pointRead;
		VMFileLib_Point2D point2DRead;
		VMFileLib_IdxTriangle triangleRead;
		VMFileLib_Color colorRead;
		VMFileLib_TexBoard boardRead;
		ptr = buffer;
		Assert.True(Module1.VMFileLib_DeserializePoint(ptr, &pointRead));
		// The += moves ptr past the previous record before the call, repeating the write order.
		Assert.True(Module1.VMFileLib_DeserializePoint2D(ptr += pointSize, &point2DRead));
		Assert.True(Module1.VMFileLib_DeserializeIdxTriangle(ptr += point2DSize, &triangleRead));
		Assert.True(Module1.VMFileLib_DeserializeColor(ptr += triangleSize, &colorRead));
		Assert.True(Module1.VMFileLib_DeserializeTexBoard(ptr += colorSize, &boardRead));
		Assert.Equal(point, pointRead);
		Assert.Equal(point2D, point2DRead);
		Assert.Equal(triangle, triangleRead);
		Assert.Equal(color, colorRead);
		// Only the three declared fields are compared, which leaves the rest of the 96-byte record
		// out of the check.
		Assert.Equal((board->position, board->width, board->height), (boardRead.position, boardRead.width, boardRead.height));
		// A null source must be rejected with false rather than read.
		Assert.False(Module1.VMFileLib_DeserializePoint(null, &pointRead));
		Module1.FreeTexBoard(board);
	}
}
