// Stand-in for the C++ standard library's types that Module1 names: only their sizes, since
// the stand-ins beside this file lay out their bytes by hand.
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct exception_ptr
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct _Container_base12
	{
	}

	/// <summary>
	/// This is sized here as one 8-byte pointer. The C++ library's _Iterator_base12 holds two
	/// pointers, its container proxy and the next iterator, which is 16 bytes on 64-bit.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct _Iterator_base12
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 32)]
	internal struct NarrowString
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 32)]
	internal struct WideString
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct NativeRecordFive
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct NativeRecordSix
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct NarrowStringVector
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct DongleVector
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct StringMap
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct NativeRecordOne
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct NativeRecordTwo
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct NativeRecordThree
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct NativeRecordFour
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct NativeRecordSeven
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 96)]
	internal struct StringMapNode
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 64)]
	internal struct StringPair
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct hv
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct hx
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct hz
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct ib
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct ie
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct ih
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct ij
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 64)]
	internal struct et
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 64)]
	internal struct es
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 64)]
	internal struct er
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 64)]
	internal struct eq
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 64)]
	internal struct ep
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 64)]
	internal struct eo
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 64)]
	internal struct ev
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 64)]
	internal struct dr
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 64)]
	internal struct ds
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 64)]
	internal struct dt
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 64)]
	internal struct du
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 64)]
	internal struct dx
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 64)]
	internal struct dy
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 64)]
	internal struct dz
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct DongleIterator
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct WideStringIterator
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ba
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct bb
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct WideStringConstIterator
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NarrowStringConstIterator
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NarrowStringIterator
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct em
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct hc
	{
	}

	internal struct WideStringLayout
	{
		internal struct _Bxty
		{
		}
	}

	internal struct NarrowStringLayout
	{
		internal struct _Bxty
		{
		}
	}

	internal struct _Container_base0
	{
	}

	internal struct _Iterator_base0
	{
	}

	internal struct _Nil
	{
	}

	internal struct bc
	{
	}

	internal struct be
	{
	}

	internal struct bf
	{
	}

	internal struct bg
	{
	}

	internal struct bh
	{
	}

	internal struct bi
	{
	}

	internal struct bj
	{
	}

	internal struct bk
	{
	}

	internal struct bl
	{
	}

	internal struct dc
	{
	}

	internal struct dn
	{
	}

	internal struct codecvt
	{
	}

	internal struct gr
	{
	}

	internal struct gs
	{
	}

	internal struct gv
	{
	}

	internal struct gw
	{
	}

	internal struct hj
	{
	}

	internal struct hk
	{
	}

	internal struct hm
	{
	}

	internal struct ho
	{
	}

	internal struct hp
	{
	}

	internal struct hq
	{
	}

	internal struct hr
	{
	}

	internal struct StringLess
	{
	}

	internal struct ik
	{
	}

	internal struct im
	{
	}

	internal struct ip
	{
	}

	internal struct iq
	{
	}

	internal struct ir
	{
	}

	internal struct it
	{
	}

	internal struct iu
	{
	}

	internal struct iv
	{
	}

	internal struct iw
	{
	}

	internal struct iz
	{
	}

	internal struct ja
	{
	}

	internal struct jb
	{
	}

	internal struct jd
	{
	}

	internal struct je
	{
	}

	internal struct jf
	{
	}

	internal struct jh
	{
	}

	internal struct ji
	{
	}

	internal struct jj
	{
	}

	internal struct jk
	{
	}

	internal struct jl
	{
	}

	internal struct jm
	{
	}

	internal struct jn
	{
	}

	internal struct jo
	{
	}

	internal struct jp
	{
	}

	internal struct jq
	{
	}

	internal struct jr
	{
	}

	internal struct js
	{
	}

	internal struct jt
	{
	}

	internal struct ju
	{
	}

	internal struct jv
	{
	}

	internal struct jw
	{
	}

	internal struct jx
	{
	}

	internal struct jy
	{
	}

	internal struct jz
	{
	}

	internal struct ka
	{
	}

	internal struct kg
	{
	}

	internal struct ki
	{
	}

	internal struct ko
	{
	}

	internal struct kp
	{
	}

	internal struct kr
	{
	}

	internal struct ks
	{
	}

	internal struct kv
	{
	}

	internal struct kx
	{
	}

	internal struct kz
	{
	}

	internal struct la
	{
	}

	internal struct ld
	{
	}
}
