/*
 * Defines blittable record structs and Module1 helpers that free them and copy them to and from a
 * raw byte buffer. Each WriteX hands its record to Write<T>, which copies sizeof(T) bytes to the
 * caller's cursor and advances that cursor, so successive writes pack records end to end with no
 * tags or lengths between them. Each ReadX hands a start pointer to Read<T>, which copies the same
 * count back without moving anything. A reader must therefore know the order the records were
 * written in and step by each size a write returned.
 */
using System.Runtime.InteropServices;

internal struct VMFileLib_Point
{
	internal double x, y, z;
}

internal struct VMFileLib_Point2D
{
	internal double x, y;
}

internal struct VMFileLib_IdxTriangle
{
	internal uint v1, v2, v3;
}

internal struct VMFileLib_Color
{
	internal byte r, g, b, a;
}

/// <summary>
/// Size = 96 makes sizeof(VMFileLib_TexBoard) 96, although the fields take only 40 bytes (24 for
/// position, 8 each for width and height), so Write and Read move all 96 bytes per board, the
/// trailing 56 included.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 96)]
internal struct VMFileLib_TexBoard
{
	internal VMFileLib_Point position;
	internal double width, height;
}

/// <summary>
/// With no fields, Size = 56 still gives this record 56 bytes, and every byte-wise copy or zero
/// check covers all of them.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 56)]
internal struct VMFileLib_Info { }

internal unsafe struct VMFileLib_Attribute
{
	/// <summary>
	/// A byte-wise copy of an Attribute copies only this address, not the memory it points to.
	/// </summary>
	internal void* block;
}

internal struct VMFileLib_TriangleMesh { }

internal struct VMFileLib_Pipe { }

internal struct VMFileLib_Building { }

internal struct VMFileLib_Fence { }

internal struct VMFileLib_Text { }

internal struct VMFileLib_MaterialArea { }

internal struct VMFileLib_ElementArea { }

internal struct VMFileLib_ElementChain { }

internal struct VMFileLib_RoadLine { }

internal struct VMFileLib_Ditch { }

internal struct VMFileLib_Animation { }

internal struct VMFileLib_Material { }

internal struct VMFileLib_Group { }

internal struct VMFileLib_Config { }

internal struct VMFileLib_AttributeType { }

internal partial class Module1
{
	internal static unsafe void VMFileLib_FreeTriangleMesh(VMFileLib_TriangleMesh* record)
	{
		delete(record);
	}

	internal static unsafe void VMFileLib_FreePipe(VMFileLib_Pipe* record)
	{
		delete(record);
	}

	internal static unsafe void VMFileLib_FreeBuilding(VMFileLib_Building* record)
	{
		delete(record);
	}

	internal static unsafe void VMFileLib_FreeFence(VMFileLib_Fence* record)
	{
		delete(record);
	}

	internal static unsafe void VMFileLib_FreeText(VMFileLib_Text* record)
	{
		delete(record);
	}

	internal static unsafe void VMFileLib_FreeMaterialArea(VMFileLib_MaterialArea* record)
	{
		delete(record);
	}

	internal static unsafe void VMFileLib_FreeElementArea(VMFileLib_ElementArea* record)
	{
		delete(record);
	}

	internal static unsafe void VMFileLib_FreeElementChain(VMFileLib_ElementChain* record)
	{
		delete(record);
	}

	internal static unsafe void VMFileLib_FreeRoadLine(VMFileLib_RoadLine* record)
	{
		delete(record);
	}

	internal static unsafe void VMFileLib_FreeDitch(VMFileLib_Ditch* record)
	{
		delete(record);
	}

	internal static unsafe void VMFileLib_FreeAnimation(VMFileLib_Animation* record)
	{
		delete(record);
	}

	internal static unsafe void VMFileLib_FreeMaterial(VMFileLib_Material* record)
	{
		delete(record);
	}

	internal static unsafe void VMFileLib_FreeInfo(VMFileLib_Info* record)
	{
		delete(record);
	}

	internal static unsafe void VMFileLib_FreeGroup(VMFileLib_Group* record)
	{
		delete(record);
	}

	internal static unsafe void VMFileLib_FreeConfig(VMFileLib_Config* record)
	{
		delete(record);
	}

	internal static unsafe void VMFileLib_FreeAttributeType(VMFileLib_AttributeType* record)
	{
		delete(record);
	}

	/// <summary>
	/// Three doubles, so 24 bytes are written and 24 is returned.
	/// </summary>
	internal static unsafe ulong WritePoint(VMFileLib_Point* point, sbyte** ptr)
	{
		return Write(point, ptr);
	}

	internal static unsafe bool ReadPoint(sbyte* ptr, VMFileLib_Point* point)
	{
		return Read(ptr, point);
	}

	/// <summary>
	/// Two doubles: 16 bytes.
	/// </summary>
	internal static unsafe ulong WritePoint2D(VMFileLib_Point2D* point, sbyte** ptr)
	{
		return Write(point, ptr);
	}

	internal static unsafe bool ReadPoint2D(sbyte* ptr, VMFileLib_Point2D* point)
	{
		return Read(ptr, point);
	}

	/// <summary>
	/// Three uints: 12 bytes.
	/// </summary>
	internal static unsafe ulong WriteIdxTriangle(VMFileLib_IdxTriangle* triangle, sbyte** ptr)
	{
		return Write(triangle, ptr);
	}

	internal static unsafe bool ReadIdxTriangle(sbyte* ptr, VMFileLib_IdxTriangle* triangle)
	{
		return Read(ptr, triangle);
	}

	internal static unsafe ulong WriteTexBoard(VMFileLib_TexBoard* texboard, sbyte** ptr)
	{
		return Write(texboard, ptr);
	}

	internal static unsafe bool ReadTexBoard(sbyte* ptr, VMFileLib_TexBoard* texboard)
	{
		return Read(ptr, texboard);
	}

	/// <summary>
	/// Four bytes, one per channel.
	/// </summary>
	internal static unsafe ulong WriteColor(VMFileLib_Color* color, sbyte** ptr)
	{
		return Write(color, ptr);
	}

	internal static unsafe bool ReadColor(sbyte* ptr, VMFileLib_Color* color)
	{
		return Read(ptr, color);
	}

	/// <summary>
	/// The caller must supply at least sizeof(T) writable bytes at *ptr; the raw bytes go over as
	/// they are, padding included, and the count returned equals how far the cursor moved.
	/// </summary>
	internal static unsafe ulong Write<T>(T* record, sbyte** ptr) where T : unmanaged
	{
		Buffer.MemoryCopy(record, *ptr, sizeof(T), sizeof(T));
		*ptr += sizeof(T);
		return (ulong)sizeof(T);
	}

	/// <summary>
	/// Does not advance anything: the caller steps the source pointer by the size the matching
	/// write returned.
	/// </summary>
	internal static unsafe bool Read<T>(sbyte* ptr, T* record) where T : unmanaged
	{
		bool ok;
		// A null source or target gives false and leaves the target untouched; otherwise exactly
		// sizeof(T) bytes are copied and true is returned.
		if (ptr == null || record == null)
		{
			ok = false;
		}
		else
		{
			Buffer.MemoryCopy(ptr, record, sizeof(T), sizeof(T));
			ok = true;
		}
		return ok;
	}
}
