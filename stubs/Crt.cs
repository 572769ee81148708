// Stand-in for the C runtime calls that Module1 makes. Memory is handed on to NativeMemory; the wide
// strings are 2-byte UTF-16, as the callers pass them.
using System.Runtime.InteropServices;

internal partial class Module1
{
	internal static unsafe void* @new(ulong size)
	{
		return NativeMemory.Alloc((nuint)size);
	}

	internal static unsafe void delete(void* block)
	{
		NativeMemory.Free(block);
	}

	internal static unsafe void memset(void* block, int value, ulong size)
	{
		NativeMemory.Fill(block, (nuint)size, (byte)value);
	}

	internal static unsafe ulong wcslen(char* text)
	{
		return (ulong)MemoryMarshal.CreateReadOnlySpanFromNullTerminated(text).Length;
	}

	internal static unsafe void wcscpy(char* destination, char* source)
	{
		int length = (int)wcslen(source) + 1;
		new ReadOnlySpan<char>(source, length).CopyTo(new Span<char>(destination, length));
	}
}
