// Stand-in for msclr's marshalling char buffer: one pointer to a block from the native heap.
using System.Runtime.InteropServices;

namespace msclr.interop.details
{
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct char_buffer
	{
	}
}

internal unsafe partial class Module1
{
	internal static void* NewArray(ulong _Size)
	{
		return NativeMemory.Alloc((nuint)(_Size));
	}

	internal static void DeleteArray(sbyte* _Ptr)
	{
		NativeMemory.Free(_Ptr);
	}
}
