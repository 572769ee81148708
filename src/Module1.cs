using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Fixed values with no inputs, so every call returns the same number.
	/// </summary>
	internal static int GetPluginApiVersion()
	{
		int version = 23;
		return version;
	}

	internal static int GetPluginIconResourceId()
	{
		int resourceId = 1035;
		return resourceId;
	}

	/// <summary>
	/// Always answers false; U1 marshals the bool to the host as a single byte.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSingleConfig()
	{
		bool single = false;
		return single;
	}

	/// <summary>
	/// Reports success with 1 whatever WinAppInitInstance does, since its result is discarded.
	/// </summary>
	internal static unsafe int PluginAppInitInstance(CPluginApp* app)
	{
		WinAppInitInstance((CWinApp*)app);
		return 1;
	}

	/// <summary>
	/// Unlike init, the exit path returns WinAppExitInstance's own result.
	/// </summary>
	internal static unsafe int PluginAppExitInstance(CPluginApp* app)
	{
		return WinAppExitInstance((CWinApp*)app);
	}

	/// <summary>
	/// On entry *bufsize is the caller's capacity in characters. On failure it becomes the size
	/// actually needed.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetSupportedFileFormats(int* bufsize, char* fileFormats)
	{
		bool copied;
		// The test is <= because the copy also needs room for the terminating null. With a
		// 10-character list, a capacity of 10 fails and sets *bufsize to 11 with false. A second
		// call with 11 copies 10 characters plus the terminator.
		if (*bufsize <= (int)wcslen(supportedFormatList))
		{
			*bufsize = (int)wcslen(supportedFormatList) + 1;
			copied = false;
		}
		else
		{
			// On success *bufsize keeps the caller's value and is not shrunk to the list length.
			wcscpy(fileFormats, supportedFormatList);
			copied = true;
		}
		return copied;
	}

	/// <summary>
	/// Every Generate method returns null without allocating, so callers must check for null before
	/// use or passing it to a Free method.
	/// </summary>
	internal static unsafe VMFileLib_TriangleMesh* GenerateSurface()
	{
		VMFileLib_TriangleMesh* mesh = null;
		return mesh;
	}

	internal static unsafe VMFileLib_TriangleMesh* GenerateMesh_Simple()
	{
		VMFileLib_TriangleMesh* mesh = null;
		return mesh;
	}

	internal static unsafe VMFileLib_Pipe* GeneratePipe()
	{
		VMFileLib_Pipe* pipe = null;
		return pipe;
	}

	internal static unsafe VMFileLib_TexBoard* GenerateTexBoard()
	{
		VMFileLib_TexBoard* texboard = null;
		return texboard;
	}

	internal static unsafe VMFileLib_Building* GenerateBuilding()
	{
		VMFileLib_Building* building = null;
		return building;
	}

	internal static unsafe VMFileLib_Fence* GenerateFence()
	{
		VMFileLib_Fence* fence = null;
		return fence;
	}

	internal static unsafe VMFileLib_Text* GenerateText()
	{
		VMFileLib_Text* text = null;
		return text;
	}

	internal static unsafe VMFileLib_MaterialArea* GenerateMaterialArea()
	{
		VMFileLib_MaterialArea* area = null;
		return area;
	}

	internal static unsafe VMFileLib_ElementArea* GenerateElementArea()
	{
		VMFileLib_ElementArea* area = null;
		return area;
	}

	internal static unsafe VMFileLib_ElementChain* GenerateElementChain()
	{
		VMFileLib_ElementChain* chain = null;
		return chain;
	}

	internal static unsafe VMFileLib_RoadLine* GenerateRoadLine()
	{
		VMFileLib_RoadLine* roadLine = null;
		return roadLine;
	}

	internal static unsafe VMFileLib_Ditch* GenerateDitch()
	{
		VMFileLib_Ditch* ditch = null;
		return ditch;
	}

	internal static unsafe VMFileLib_Animation* GenerateAnimation()
	{
		VMFileLib_Animation* animation = null;
		return animation;
	}

	/// <summary>
	/// Each Free method here only forwards to the VMFileLib_Free routine of the same type. Release
	/// an object through the one that matches its type.
	/// </summary>
	internal static unsafe void FreeTriangleMesh(VMFileLib_TriangleMesh* obj)
	{
		VMFileLib_FreeTriangleMesh(obj);
	}

	internal static unsafe void FreePipe(VMFileLib_Pipe* obj)
	{
		VMFileLib_FreePipe(obj);
	}

	internal static unsafe void FreeBuilding(VMFileLib_Building* obj)
	{
		VMFileLib_FreeBuilding(obj);
	}

	internal static unsafe void FreeFence(VMFileLib_Fence* obj)
	{
		VMFileLib_FreeFence(obj);
	}

	internal static unsafe void FreeTexBoard(VMFileLib_TexBoard* obj)
	{
		VMFileLib_FreeTexBoard(obj);
	}

	internal static unsafe void FreeText(VMFileLib_Text* obj)
	{
		VMFileLib_FreeText(obj);
	}

	internal static unsafe void FreeMaterialArea(VMFileLib_MaterialArea* obj)
	{
		VMFileLib_FreeMaterialArea(obj);
	}

	internal static unsafe void FreeElementArea(VMFileLib_ElementArea* obj)
	{
		VMFileLib_FreeElementArea(obj);
	}

	internal static unsafe void FreeElementChain(VMFileLib_ElementChain* obj)
	{
		VMFileLib_FreeElementChain(obj);
	}

	internal static unsafe void FreeRoadLine(VMFileLib_RoadLine* obj)
	{
		VMFileLib_FreeRoadLine(obj);
	}

	internal static unsafe void FreeDitch(VMFileLib_Ditch* obj)
	{
		VMFileLib_FreeDitch(obj);
	}

	internal static unsafe void FreeAnimation(VMFileLib_Animation* obj)
	{
		VMFileLib_FreeAnimation(obj);
	}

	internal static unsafe void FreeMaterial(VMFileLib_Material* obj)
	{
		VMFileLib_FreeMaterial(obj);
	}

	internal static unsafe void FreeInfo(VMFileLib_Info* obj)
	{
		VMFileLib_FreeInfo(obj);
	}

	internal static unsafe void FreeGroup(VMFileLib_Group* obj)
	{
		VMFileLib_FreeGroup(obj);
	}

	internal static unsafe void FreeConfig(VMFileLib_Config* obj)
	{
		VMFileLib_FreeConfig(obj);
	}

	internal static unsafe void FreeAttribute(VMFileLib_Attribute* obj)
	{
		VMFileLib_FreeAttribute(obj);
	}

	internal static unsafe void FreeAttributeType(VMFileLib_AttributeType* obj)
	{
		VMFileLib_FreeAttributeType(obj);
	}

	internal static unsafe VMFileLib_Info* VMFileLib_AllocInfo()
	{
		// Every byte of the 56-byte block is cleared before it is returned, so all fields start at
		// zero.
		VMFileLib_Info* info = (VMFileLib_Info*)@new(56ul);
		memset(info, 0, 56ul);
		return info;
	}

	internal static unsafe VMFileLib_TexBoard* VMFileLib_AllocTexBoard()
	{
		// Unlike AllocInfo, the 96 bytes are not cleared, so every field must be set before it is
		// read.
		VMFileLib_TexBoard* texboard = (VMFileLib_TexBoard*)@new(96ul);
		return texboard;
	}

	internal static unsafe void VMFileLib_FreeTexBoard(VMFileLib_TexBoard* texboard)
	{
		delete(texboard);
	}

	internal static unsafe void VMFileLib_FreeAttribute(VMFileLib_Attribute* attribute)
	{
		// First releases the block whose pointer sits at the attribute's start, then the attribute
		// itself. Reversing the order would read that pointer from freed memory.
		delete(*(void**)attribute);
		delete(attribute);
	}

	internal static unsafe ulong VMFileLib_SerializePoint(VMFileLib_Point* point, sbyte** ptr)
	{
		// The cursor is passed by address, so the writer can move the caller's pointer. The ulong
		// result comes straight from WritePoint.
		return WritePoint(point, ptr);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool VMFileLib_DeserializePoint(sbyte* ptr, VMFileLib_Point* point)
	{
		// The cursor is passed by value, so this call never moves the caller's pointer. The bool
		// reports whether ReadPoint succeeded.
		return ReadPoint(ptr, point);
	}

	internal static unsafe ulong VMFileLib_SerializePoint2D(VMFileLib_Point2D* point, sbyte** ptr)
	{
		return WritePoint2D(point, ptr);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool VMFileLib_DeserializePoint2D(sbyte* ptr, VMFileLib_Point2D* point)
	{
		return ReadPoint2D(ptr, point);
	}

	internal static unsafe ulong VMFileLib_SerializeIdxTriangle(VMFileLib_IdxTriangle* triangle, sbyte** ptr)
	{
		return WriteIdxTriangle(triangle, ptr);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool VMFileLib_DeserializeIdxTriangle(sbyte* ptr, VMFileLib_IdxTriangle* triangle)
	{
		return ReadIdxTriangle(ptr, triangle);
	}

	internal static unsafe ulong VMFileLib_SerializeTexBoard(VMFileLib_TexBoard* texboard, sbyte** ptr)
	{
		return WriteTexBoard(texboard, ptr);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool VMFileLib_DeserializeTexBoard(sbyte* ptr, VMFileLib_TexBoard* texboard)
	{
		return ReadTexBoard(ptr, texboard);
	}

	internal static unsafe ulong VMFileLib_SerializeColor(VMFileLib_Color* color, sbyte** ptr)
	{
		return WriteColor(color, ptr);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool VMFileLib_DeserializeColor(sbyte* ptr, VMFileLib_Color* color)
	{
		return ReadColor(ptr, color);
	}
}
