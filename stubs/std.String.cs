// Stand-in for the C++ standard library's string functions that Module1 calls, for
// std.NarrowString (1-byte characters) and std.WideString (2-byte characters). A string is 32
// bytes: the characters inline at 0 while the capacity at 24 is under 16 bytes' worth, else a
// pointer to a block of capacity + 1 characters; the size is at 16 and a 0 follows the last
// character.
using System;

internal unsafe partial class Module1
{
	internal static std.WideString* Append(std.WideString* d, ulong _Count, char _Ch)
	{
		StringFill((sbyte*)(d), _Count, _Ch, 2ul);

		return d;
	}

	internal static std.WideString* Append(std.WideString* d, std.WideString* _Right, ulong _Roff, ulong _Count)
	{
		return (std.WideString*)(StringCopy((sbyte*)(d), *((ulong*)(d) + 2), (sbyte*)(_Right), _Roff, _Count, 2ul));
	}

	internal static void Tidy(std.WideString* d, bool _Built, ulong _Newsize)
	{
		StringTidy((sbyte*)(d), _Built, _Newsize, 2ul);
	}

	internal static void Assign(std.WideString* d, std.WideString* _Right)
	{
		StringCopy((sbyte*)(d), 0ul, (sbyte*)(_Right), 0ul, ulong.MaxValue, 2ul);
	}

	internal static void Resize(std.WideString* d, ulong _Newsize, char _Ch)
	{
		StringResize((sbyte*)(d), _Newsize, _Ch, 2ul);
	}

	internal static void Resize(std.NarrowString* d, ulong _Newsize, sbyte _Ch)
	{
		StringResize((sbyte*)(d), _Newsize, (char)(byte)(_Ch), 1ul);
	}

	internal static std.NarrowString* Assign(std.NarrowString* d, std.NarrowString* _Right, ulong _Roff, ulong _Count)
	{
		return (std.NarrowString*)(StringCopy((sbyte*)(d), 0ul, (sbyte*)(_Right), _Roff, _Count, 1ul));
	}

	internal static int Compare(std.NarrowString* _Left, std.NarrowString* _Right)
	{
		var _Lspan = new ReadOnlySpan<byte>(StringData((sbyte*)(_Left), 1ul), (int)(*((ulong*)(_Left) + 2)));
		var _Rspan = new ReadOnlySpan<byte>(StringData((sbyte*)(_Right), 1ul), (int)(*((ulong*)(_Right) + 2)));

		return _Lspan.SequenceCompareTo(_Rspan);
	}

	private static sbyte* StringData(sbyte* d, ulong _Sz)
	{
		return (*((ulong*)(d) + 3) < 16ul / _Sz) ? d : *((sbyte**)(d));
	}

	// Makes room for _Newsize characters, moving the string to a larger block when needed.
	private static sbyte* StringReserve(sbyte* d, ulong _Newsize, ulong _Sz)
	{
		var _Cap = Math.Max(*((ulong*)(d) + 3), 16ul / _Sz - 1ul);
		var _Old = StringData(d, _Sz);

		if (_Newsize <= _Cap)
		{
			return _Old;
		}

		var _New = (sbyte*)(Allocate(_Newsize + 1ul, _Sz, true));

		memmove(_New, _Old, (*((ulong*)(d) + 2) + 1ul) * _Sz);

		if (_Old != d)
		{
			Deallocate(_Old, _Cap + 1ul, _Sz);
		}

		*((sbyte**)(d)) = _New;
		*((ulong*)(d) + 3) = _Newsize;

		return _New;
	}

	// Frees the block when _Built, keeping its first _Newsize characters inline.
	private static void StringTidy(sbyte* d, bool _Built, ulong _Newsize, ulong _Sz)
	{
		var _Ptr = StringData(d, _Sz);

		if (_Built && _Ptr != d)
		{
			memmove(d, _Ptr, _Newsize * _Sz);
			Deallocate(_Ptr, *((ulong*)(d) + 3) + 1ul, _Sz);
		}

		*((ulong*)(d) + 3) = 16ul / _Sz - 1ul;
		StringEnd(d, d, _Newsize, _Sz);
	}

	private static void StringEnd(sbyte* d, sbyte* _Ptr, ulong _Newsize, ulong _Sz)
	{
		*((ulong*)(d) + 2) = _Newsize;

		for (var _Idx = 0ul; _Idx < _Sz; ++_Idx)
		{
			_Ptr[_Newsize * _Sz + _Idx] = 0;
		}
	}

	// Writes _Right's characters from _Roff, at most _Count, into d from _At on; d may be _Right.
	private static sbyte* StringCopy(sbyte* d, ulong _At, sbyte* _Right, ulong _Roff, ulong _Count, ulong _Sz)
	{
		_Count = Math.Min(_Count, *((ulong*)(_Right) + 2) - _Roff);

		var _Ptr = StringReserve(d, _At + _Count, _Sz);

		memmove(_Ptr + _At * _Sz, StringData(_Right, _Sz) + _Roff * _Sz, _Count * _Sz);
		StringEnd(d, _Ptr, _At + _Count, _Sz);

		return d;
	}

	private static void StringFill(sbyte* d, ulong _Count, char _Ch, ulong _Sz)
	{
		var _Size = *((ulong*)(d) + 2);
		var _Ptr = StringReserve(d, _Size + _Count, _Sz);

		for (var _Idx = _Size; _Idx < _Size + _Count; ++_Idx)
		{
			if (_Sz == 1ul)
			{
				_Ptr[_Idx] = (sbyte)(_Ch);
			}
			else
			{
				((char*)(_Ptr))[_Idx] = _Ch;
			}
		}

		StringEnd(d, _Ptr, _Size + _Count, _Sz);
	}

	private static void StringResize(sbyte* d, ulong _Newsize, char _Ch, ulong _Sz)
	{
		var _Size = *((ulong*)(d) + 2);

		if (_Newsize <= _Size)
		{
			StringEnd(d, StringData(d, _Sz), _Newsize, _Sz);
		}
		else
		{
			StringFill(d, _Newsize - _Size, _Ch, _Sz);
		}
	}
}
