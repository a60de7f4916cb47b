// Stand-in for the cereal serialization library's binary archives: their sizes, and the
// disposal of the hash tables they hold back to back, 64 bytes apart.
using System.Runtime.InteropServices;

namespace cereal
{
	[StructLayout(LayoutKind.Sequential, Size = 256)]
	internal struct dq
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 192)]
	internal struct dw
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
	internal static void dpk(cereal.dq* d)
	{
		dsa((std.eq*)((sbyte*)(d) + 192));
		dsb((std.er*)((sbyte*)(d) + 128));
		dsc((std.es*)((sbyte*)(d) + 64));
		dsd((std.et*)(d));
	}

	internal static void dpt(cereal.dw* d)
	{
		dse((std.ev*)((sbyte*)(d) + 128));
		dry((std.eo*)((sbyte*)(d) + 64));
		drz((std.ep*)(d));
	}
}
