// Stand-in for the cereal serialization library's binary archives: their sizes, and the
// disposal of the hash tables they hold back to back, 64 bytes apart.
using System.Runtime.InteropServices;

namespace cereal
{
	[StructLayout(LayoutKind.Sequential, Size = 256)]
	internal struct OutputArchive
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 192)]
	internal struct InputArchive
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 256)]
	internal struct BinaryOutputArchive
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 192)]
	internal struct BinaryInputArchive
	{
	}

	namespace detail
	{
		internal struct OutputArchiveBase
		{
		}

		internal struct InputArchiveBase
		{
		}
	}

	namespace traits.detail
	{
		internal struct base_class_id_hash
		{
		}
	}
}

internal unsafe partial class Module1
{
	internal static void Destroy(cereal.OutputArchive* d)
	{
		Destroy((std.eq*)((sbyte*)(d) + 192));
		Destroy((std.er*)((sbyte*)(d) + 128));
		Destroy((std.es*)((sbyte*)(d) + 64));
		Destroy((std.et*)(d));
	}

	internal static void Destroy(cereal.InputArchive* d)
	{
		Destroy((std.ev*)((sbyte*)(d) + 128));
		Destroy((std.eo*)((sbyte*)(d) + 64));
		Destroy((std.ep*)(d));
	}
}
