// Stand-in for the C++ runtime's heap and exception pointer functions that Module1 calls.
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
	internal static void* Allocate(ulong _Count, ulong _Sz, bool _Try_empty_size)
	{
		return NativeMemory.Alloc((nuint)(_Count * _Sz));
	}

	internal static void Deallocate(void* _Ptr, ulong _Count, ulong _Sz)
	{
		NativeMemory.Free(_Ptr);
	}

	// Bytes 0-7 point at the exception object, bytes 8-15 at its shared use count.
	internal static void __ExceptionPtrCopy(std.exception_ptr* d, std.exception_ptr* _Rhs)
	{
		var _Count = ((long**)(_Rhs))[1];

		if (_Count != null)
		{
			++(*_Count);
		}

		__ExceptionPtrDestroy(d);
		((void**)(d))[0] = ((void**)(_Rhs))[0];
		((long**)(d))[1] = _Count;
	}

	internal static void __ExceptionPtrDestroy(std.exception_ptr* d)
	{
		var _Count = ((long**)(d))[1];

		if (_Count != null && --(*_Count) == 0L)
		{
			Deallocate(((void**)(d))[0], 1ul, 1ul);
			Deallocate(_Count, 1ul, 8ul);
		}
	}
}
