/*
 * Declares fixed-size native structs that are only reached by pointer. It also binds memmove and
 * the byte-stream calls fgetc, fputc and ungetc from the C library.
 */
using System.Runtime.InteropServices;

// The C runtime's FILE, only ever handled by pointer.
internal struct _iobuf
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct _Mbstatet
{
}

namespace uc.Dongle
{
	[StructLayout(LayoutKind.Sequential, Size = 48)]
	internal struct DongleProperties
	{
	}

	/// <summary>
	/// Holds three pointers, first, last and end of capacity, over 48-byte DongleProperties
	/// records.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct DonglePropsList
	{
	}
}

internal unsafe partial class Module1
{
	[DllImport("libc")]
	internal static extern void* memmove(void* _Dst, void* _Src, ulong _Size);

	[DllImport("libc")]
	internal static extern int fgetc(_iobuf* _File);

	[DllImport("libc")]
	internal static extern int fputc(int _Ch, _iobuf* _File);

	[DllImport("libc")]
	internal static extern int ungetc(int _Ch, _iobuf* _File);
}
