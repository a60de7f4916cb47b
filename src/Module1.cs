/*
 * Provides low-level pointer helpers that let managed code work with native container memory:
 * strings, vectors, tree maps, hash tables, character traits, stdio byte I/O, cereal archive
 * teardown, and spreadsheet lookups by title. Most methods reinterpret a container pointer at a
 * fixed byte offset, such as 32-byte narrow strings, 48-byte dongle entries or 96-byte map nodes,
 * and read or write the pointer stored there. Sizes must agree between the allocate, index,
 * advance and deallocate helpers for the same element type, or memory is freed with the wrong
 * size. Many members are empty or return their argument so that callers can chain, and some ignore
 * parameters that only select an overload.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using std;

internal unsafe partial class Module1
{
	/// <summary>
	/// Takes a count of 16-bit characters, not bytes. For example, _N = 5 moves 10 bytes. memmove
	/// copes with overlapping ranges, and unlike MoveChars there is no shortcut for a zero count.
	/// </summary>
	internal static char* wmemmove(char* _S1, char* _S2, ulong _N)
	{
		return (char*)memmove(_S1, _S2, _N * 2ul);
	}

	/// <summary>
	/// Hands the native exception pointer to the runtime routine that releases it. No other cleanup
	/// is done here.
	/// </summary>
	internal static void DestroyExceptionPtr(std.exception_ptr* d)
	{
		__ExceptionPtrDestroy(d);
	}

	/// <summary>
	/// Copies _Rhs into d through the runtime routine and returns d, so the call can be chained
	/// like an assignment expression.
	/// </summary>
	[SpecialName]
	internal static std.exception_ptr* AssignExceptionPtr(std.exception_ptr* d, std.exception_ptr* _Rhs)
	{
		__ExceptionPtrCopy(d, _Rhs);

		return d;
	}

	/// <summary>
	/// Allocates nothing. It returns the caller's storage unchanged and ignores _Size, so _Where
	/// must already point at enough memory.
	/// </summary>
	internal static void* PlacementNew(ulong _Size, void* _Where)
	{
		return _Where;
	}

	/// <summary>
	/// Has an empty body to pair with PlacementNew, because placement storage is owned by the
	/// caller and nothing is freed here.
	/// </summary>
	internal static void PlacementDelete(void* _Block, void* _Where)
	{
	}

	/// <summary>
	/// When _Count is zero, returns _First1 without calling memmove. Otherwise it moves _Count * 2
	/// bytes, for example 3 characters become 6 bytes.
	/// </summary>
	internal static char* MoveChars(char* _First1, char* _First2, ulong _Count)
	{
		return (_Count == 0ul)
			? _First1
			: (char*)memmove(_First1, _First2, _Count * 2ul);
	}

	internal static void CopyChar(char* _Left, char* _Right)
	{
		*_Left = *_Right;
	}

	/// <summary>
	/// Compares one 16-bit code unit from each pointer. It does not compare whole strings.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EqualChars(ushort* _Left, ushort* _Right)
	{
		return (*_Left == *_Right);
	}

	/// <summary>
	/// The wide end-of-file marker is 65535 (ushort.MaxValue), which is the 16-bit counterpart of
	/// GetEofValue's -1.
	/// </summary>
	internal static ushort GetWideEofValue()
	{
		return ushort.MaxValue;
	}

	/// <summary>
	/// Works like MoveChars but uses a one-byte element size, so _Count is passed to memmove
	/// unchanged.
	/// </summary>
	internal static sbyte* MoveBytes(sbyte* _First1, sbyte* _First2, ulong _Count)
	{
		return (_Count == 0ul)
			? _First1
			: (sbyte*)memmove(_First1, _First2, _Count);
	}

	internal static void CopyByte(sbyte* _Left, sbyte* _Right)
	{
		*_Left = *_Right;
	}

	/// <summary>
	/// Keeps only the low 8 bits of the int. For example, 200 becomes -56.
	/// </summary>
	internal static sbyte ToSignedByte(int* _Meta)
	{
		return (sbyte)(*_Meta);
	}

	/// <summary>
	/// The byte cast makes the result fall in 0..255, so a stored -56 comes back as 200 and a real
	/// character can never equal the -1 from GetEofValue.
	/// </summary>
	internal static int ToUnsignedInt(sbyte* _Ch)
	{
		return ((byte)(*_Ch));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EqualInts(int* _Left, int* _Right)
	{
		return (*_Left == *_Right);
	}

	/// <summary>
	/// Maps the end-of-file value -1 to 0 and passes every other value through. This keeps a result
	/// from being mistaken for end of file.
	/// </summary>
	internal static int NormalizeEofInt(int* _Meta)
	{
		return (*_Meta == -1) ? 0 : *_Meta;
	}

	internal static int GetEofValue()
	{
		return -1;
	}

	/// <summary>
	/// This helper and the two after it are empty, so nothing is tracked or swapped for containers
	/// and iterators of this base type.
	/// </summary>
	internal static void OrphanAllIterators(std._Container_base0* d)
	{
	}

	internal static void SwapAllIterators(std._Container_base0* d, std._Container_base0* _Right)
	{
	}

	internal static void AdoptContainer(std._Iterator_base0* d, void* _Parent)
	{
	}

	/// <summary>
	/// Ignores _Right and clears the first 8 bytes of d. After the assignment, d holds a zero in
	/// that slot rather than a copy of _Right's value.
	/// </summary>
	[SpecialName]
	internal static std._Container_base12* AssignContainerBase(std._Container_base12* d, std._Container_base12* _Right)
	{
		*(long*)(d) = 0L;

		return d;
	}

	/// <summary>
	/// Copies the parent's first 8-byte slot into the iterator. A null _Parent leaves d untouched.
	/// </summary>
	internal static void CopyIteratorBase(std._Iterator_base12* d, std._Container_base12* _Parent)
	{
		if (_Parent != null)
		{
			*(long*)(d) = (*(long*) (_Parent));
		}
	}

	/// <summary>
	/// Copies nothing: both overloads only return d, which lets assignment syntax compile for these
	/// records.
	/// </summary>
	[SpecialName]
	internal static std.dc* AssignTrivialRecord(std.dc* d, std.dc* _Right)
	{
		return d;
	}

	[SpecialName]
	internal static std.dn* AssignTrivialRecord(std.dn* d, std.dn* _Right)
	{
		return d;
	}

	/// <summary>
	/// These four archive-base teardown helpers are empty, so releasing or destroying the base
	/// parts does no work of its own.
	/// </summary>
	internal static void ReleaseOutputArchiveBase(cereal.detail.OutputArchiveBase* d)
	{
	}

	internal static void DestroyOutputArchiveBase(cereal.detail.OutputArchiveBase* d)
	{
	}

	internal static void ReleaseInputArchiveBase(cereal.detail.InputArchiveBase* d)
	{
	}

	internal static void DestroyInputArchiveBase(cereal.detail.InputArchiveBase* d)
	{
	}

	/// <summary>
	/// Each disposal helper in this group casts the pointer to a related record type so that the
	/// matching Destroy overload is chosen. The cast decides which cleanup runs.
	/// </summary>
	internal static void DisposeBinaryOutputArchive(cereal.BinaryOutputArchive* d)
	{
		Destroy((cereal.OutputArchive*)(d));
	}

	internal static void DisposeNativeRecord(std.dr* d)
	{
		Destroy((std.et*)(d));
	}

	internal static void DisposeNativeRecord(std.ds* d)
	{
		Destroy((std.es*)(d));
	}

	internal static void DisposeNativeRecord(std.dt* d)
	{
		Destroy((std.er*)(d));
	}

	internal static void DisposeNativeRecord(std.du* d)
	{
		Destroy((std.eq*)(d));
	}

	internal static void DisposeBinaryInputArchive(cereal.BinaryInputArchive* d)
	{
		Destroy((cereal.InputArchive*)(d));
	}

	internal static void DisposeNativeRecord(std.dx* d)
	{
		Destroy((std.ep*)(d));
	}

	internal static void DisposeNativeRecord(std.dy* d)
	{
		Destroy((std.eo*)(d));
	}

	internal static void DisposeNativeRecord(std.dz* d)
	{
		Destroy((std.ev*)(d));
	}

	/// <summary>
	/// fgetc returns an int so that -1 can mean end of file or error, separate from any byte value.
	/// A byte 255 is read as 255, stored as sbyte -1, and still returns true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ReadByte(sbyte* _Byte, _iobuf* _File)
	{
		var _Ch = fgetc(_File);

		if (_Ch == -1)
		{
			return false;
		}
		else
		{
			(*_Byte) = (sbyte)(_Ch);

			return true;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool WriteByte(sbyte _Byte, _iobuf* _File)
	{
		// fputc reports failure as -1, so any other result counts as success.
		return (fputc(_Byte, _File) != -1);
	}

	/// <summary>
	/// The cast to byte sends 0xFF as 255 rather than -1. Passing -1 would be taken by ungetc as
	/// end of file and nothing would be pushed back.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool UnreadByte(sbyte* _Byte, _iobuf* _File)
	{
		return (ungetc((byte)(*_Byte), _File) != -1);
	}

	/// <summary>
	/// The dongle list shares its layout with the dongle vector, so every list helper here casts
	/// and forwards to the vector routine.
	/// </summary>
	internal static void ClearDonglePropsList(uc.Dongle.DonglePropsList* d)
	{
		Tidy((std.DongleVector*)(d));
	}

	/// <summary>
	/// Forwards to CopyConstruct, not CopyAssign, so d is built from _Right in place.
	/// CopyAssignDonglePropsList is the variant that goes through CopyAssign.
	/// </summary>
	internal static uc.Dongle.DonglePropsList* AssignDonglePropsList(uc.Dongle.DonglePropsList* d, uc.Dongle.DonglePropsList* _Right)
	{
		CopyConstruct((std.DongleVector*)(d), (std.DongleVector*)(_Right));

		return d;
	}

	/// <summary>
	/// Forwards to MoveConstruct and returns d. What is left in _Right afterwards depends on that
	/// routine.
	/// </summary>
	internal static uc.Dongle.DonglePropsList* ReplaceDonglePropsList(uc.Dongle.DonglePropsList* d, uc.Dongle.DonglePropsList* _Right)
	{
		MoveConstruct((std.DongleVector*)(d), (std.DongleVector*)(_Right));

		return d;
	}

	/// <summary>
	/// Does a linear scan of the feed and returns the first entry whose title equals the name
	/// exactly. string.Equals(string) is ordinal and case-sensitive. Returns null if nothing
	/// matches, and a null name matches no entry.
	/// </summary>
	internal static Google.GData.Spreadsheets.SpreadsheetEntry FindSpreadsheetEntry(
		Google.GData.Spreadsheets.SpreadsheetFeed feed, 
		string spread_sheet_name)
	{ 
		foreach (Google.GData.Spreadsheets.SpreadsheetEntry s in feed.Entries)
		{
			if (s.Title.Text.Equals(spread_sheet_name))
			{
				return s;
			}
		}

		return null;
	}

	/// <summary>
	/// Uses the same first-match, case-sensitive scan as FindSpreadsheetEntry, but over a worksheet
	/// feed. Returns null when no title matches.
	/// </summary>
	internal static Google.GData.Spreadsheets.WorksheetEntry FindWorksheetEntry(
		Google.GData.Spreadsheets.WorksheetFeed wsFeed, 
		string work_sheet_name)
	{
		foreach (Google.GData.Spreadsheets.WorksheetEntry s in wsFeed.Entries)
		{
			if (s.Title.Text.Equals(work_sheet_name))
			{
				return s;
			}
		}

		return null;
	}

	[SpecialName]
	internal static uc.Dongle.DonglePropsList* CopyAssignDonglePropsList(uc.Dongle.DonglePropsList* d, uc.Dongle.DonglePropsList* _Right)
	{
		CopyAssign((std.DongleVector*)(d), (std.DongleVector*)(_Right));

		return d;
	}

	/// <summary>
	/// These three converter queries return constants (0, 6 and false) and never read d.
	/// </summary>
	internal static int GetStateZero(std.codecvt* d)
	{
		return 0;
	}

	internal static int GetStateSix(std.codecvt* d)
	{
		return 6;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsStateAlwaysFalse(std.codecvt* d)
	{
		return false;
	}

	/// <summary>
	/// Consumes no input: *_Mid2 is set to _First2. The result depends only on the first 16-bit
	/// word of the state. For example, 0 or 1 gives 0, and 5 gives 2.
	/// </summary>
	internal static int ConvertMultibyteState(
		std.codecvt* d, 
		_Mbstatet* _State, 
		sbyte* _First2, 
		sbyte* _Last2, 
		sbyte** _Mid2)
	{
		*_Mid2 = _First2;

		return (((*(ushort*)(_State)) <= (1u)) 
			? 0 
			: 2);
	}

	/// <summary>
	/// Reads the data pointer from the vector's first slot and steps 32 bytes per string. For
	/// example, _Pos = 3 lands at byte offset 96. No bounds check is made, so _Pos must be below
	/// the element count.
	/// </summary>
	internal static std.NarrowString* GetNarrowStringAt(
		std.NarrowStringVector* d, 
		ulong _Pos)
	{
		return ((std.NarrowString*)((*((sbyte**)(d))) + _Pos * 32ul));
	}

	internal static void ClearVectorStorage(std.NarrowStringVector* d)
	{
		Tidy(d);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NotEqualDongleIterators(std.DongleIterator* d, std.DongleIterator* _Right)
	{
		return (*((long*)(d)) != *((long*)(_Right)));
	}

	/// <summary>
	/// Uses the same indexing as GetNarrowStringAt but with a 48-byte stride, which matches
	/// AdvanceDongleIterator. For example, _Pos = 2 is byte offset 96.
	/// </summary>
	internal static uc.Dongle.DongleProperties* GetDongleAt(
		std.DongleVector* d, 
		ulong _Pos)
	{
		return ((uc.Dongle.DongleProperties*)((*((sbyte**)(d))) + _Pos * 48ul));
	}

	internal static void ClearDongleList(std.DongleVector* d)
	{
		Tidy(d);
	}

	/// <summary>
	/// Forwards to the shared node iterator's Increment, which works on the same node pointer, and
	/// returns d for chaining.
	/// </summary>
	internal static std.em* IncrementMapIterator(std.em* d)
	{
		Increment((std.hc*)(d));

		return d;
	}

	/// <summary>
	/// The key and value pair sits 32 bytes into each 96-byte node, after the link fields at
	/// offsets 0, 8 and 16 (see GetNodeLink and GetNodeSecondField).
	/// </summary>
	internal static std.StringPair* GetMapIteratorValue(std.em* d)
	{
		return ((std.StringPair*)((*((sbyte**)(d))) + 32));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NotEqualMapIterators(std.ba* d, std.ba* _Right)
	{
		return (*((long*)(d)) != *((long*)(_Right)));
	}

	/// <summary>
	/// Copies in the opposite direction from the other helpers: the node pointer goes from d into
	/// s, and s is returned.
	/// </summary>
	internal static std.em* CopyMapIterator(std.bb* d, std.em* s)
	{
		*((long*)(s)) = *((long*)(d));

		return s;
	}

	/// <summary>
	/// Appends exactly one copy of _Ch, by passing a count of 1 to Append.
	/// </summary>
	internal static std.WideString* AppendToString(
		std.WideString* d, 
		[MarshalAs(UnmanagedType.U2)] char _Ch)
	{
		return Append(d, 1ul, _Ch);
	}

	/// <summary>
	/// The self-check is needed because Tidy empties d before Assign reads _Right. Without it,
	/// assigning a string to itself would read storage that had just been cleared.
	/// </summary>
	internal static std.WideString* AssignWideString(std.WideString* d, std.WideString* _Right)
	{
		if (d != _Right)
		{
			Tidy(d, true, 0ul);
			Assign(d, _Right);
		}

		return d;
	}

	/// <summary>
	/// Any characters added when growing are zero bytes. Shrinking drops characters from the end.
	/// </summary>
	internal static void ResizeNarrowString(std.NarrowString* d, ulong _Newsize)
	{
		Resize(d, _Newsize, (sbyte)0);
	}

	/// <summary>
	/// Passes start 0 and the largest possible count, the usual way of asking for the whole of
	/// _Right.
	/// </summary>
	internal static std.NarrowString* AssignNarrowString(std.NarrowString* d, std.NarrowString* _Right)
	{
		return (Assign(d, _Right, 0ul, ulong.MaxValue));
	}

	/// <summary>
	/// Transfers ownership to the caller. The slot is set to null, so a later FreeHandle on d sees
	/// null rather than the returned buffer.
	/// </summary>
	internal static sbyte* ReleaseHandle(msclr.interop.details.char_buffer* d)
	{
		var _Result = (*((sbyte**)(d)));

		(*(sbyte**)(d)) = null;

		return (_Result);
	}

	internal static sbyte* GetHandleValue(msclr.interop.details.char_buffer* d)
	{
		return (*(sbyte**)(d));
	}

	/// <summary>
	/// Frees the buffer in the first slot with the array delete routine. This pairs with
	/// AllocateHandle, which fills that slot through NewArray.
	/// </summary>
	internal static void FreeHandle(msclr.interop.details.char_buffer* d)
	{
		DeleteArray(*((sbyte**)(d)));
	}

	/// <summary>
	/// Overwrites the slot without freeing what was there before, so any earlier buffer must
	/// already be released or taken with ReleaseHandle.
	/// </summary>
	internal static msclr.interop.details.char_buffer* AllocateHandle(msclr.interop.details.char_buffer* d, ulong _size)
	{
		*((sbyte**)(d)) = (sbyte*)NewArray(_size);

		return d;
	}

	/// <summary>
	/// The string base and layout release helpers in this group are empty because these parts own
	/// no separate storage.
	/// </summary>
	internal static void ReleaseStringBase(std.gr* d)
	{
	}

	internal static void ReleaseNarrowStringBase(std.gs* d)
	{
	}

	internal static void ReleaseWideStringBase(std.gv* d)
	{
	}

	internal static void ReleaseNarrowStringAlloc(std.gw* d)
	{
	}

	internal static void ReleaseStringLayout(std.WideStringLayout* d)
	{
	}

	internal static void ReleaseNarrowLayout(std.NarrowStringLayout* d)
	{
	}

	/// <summary>
	/// The iterator's only field is the current node pointer, at offset 0.
	/// </summary>
	internal static std.StringMapNode* GetIteratorNode(std.hc* d)
	{
		return (*((std.StringMapNode**)(d)));
	}

	/// <summary>
	/// The pointer slot, allocator and proxy accessors all return the same address cast to another
	/// type. Those parts all begin at offset 0 of the storage.
	/// </summary>
	internal static std.NarrowString** GetNarrowStringSlot(std.hj* d)
	{
		return (std.NarrowString**)(d);
	}

	internal static std.NarrowString** GetNarrowStringSlotConst(std.hj* d)
	{
		return (std.NarrowString**)(d);
	}

	internal static std.hk* GetNarrowStringAllocator(std.hj* d)
	{
		return (std.hk*)(d);
	}

	/// <summary>
	/// Range checks for this vector are empty, so invalid ranges are not caught here.
	/// </summary>
	internal static void VerifyNarrowStringRange(std.NarrowStringVector* d, 
		std.NarrowString* _First, 
		std.NarrowString* _Last)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EqualDongleIterators(std.DongleIterator* d, std.DongleIterator* _Right)
	{
		return (*((long*)(d)) == *((long*)(_Right)));
	}

	/// <summary>
	/// Moves forward by one DongleProperties element (48 bytes), the same stride GetDongleAt and
	/// AllocateDongleProperties use.
	/// </summary>
	internal static std.DongleIterator* AdvanceDongleIterator(std.DongleIterator* d)
	{
		(*(sbyte**)(d)) += 48;

		return d;
	}

	internal static uc.Dongle.DongleProperties* GetDongleIteratorValue(std.DongleIterator* d)
	{
		return (*((uc.Dongle.DongleProperties**)(d)));
	}

	/// <summary>
	/// Always picks s, the second allocator, and ignores d.
	/// </summary>
	internal static std.hm* SelectDongleAllocator(std.hm* d, std.hm* s, std._Nil _Tag)
	{
		return s;
	}

	internal static uc.Dongle.DongleProperties** GetDongleSlot(std.ho* d)
	{
		return (uc.Dongle.DongleProperties**)(d);
	}

	internal static uc.Dongle.DongleProperties** GetDongleSlotConst(std.ho* d)
	{
		return (uc.Dongle.DongleProperties**)(d);
	}

	internal static std.hp* GetDongleValueHolder(std.ho* d)
	{
		return (std.hp*)(d);
	}

	internal static std.hm* GetDongleAllocator(std.ho* d)
	{
		return (std.hm*)(d);
	}

	internal static std.hm* GetDongleAllocatorConst(std.ho* d)
	{
		return (std.hm*)(d);
	}

	/// <summary>
	/// Initialising the storage with an allocator does nothing, because the allocator holds no
	/// state.
	/// </summary>
	internal static void InitDongleStorage(std.ho* d, std.hm* _Al)
	{
	}

	internal static void VerifyDongleRange(std.DongleVector* d, 
		uc.Dongle.DongleProperties* _First, 
		uc.Dongle.DongleProperties* _Last)
	{
	}

	/// <summary>
	/// Copies the vector's first slot, the start of its data, into s. This makes s point at element
	/// 0.
	/// </summary>
	internal static std.DongleIterator* GetDongleBegin(std.DongleVector* d, std.DongleIterator* s)
	{
		*((long*)(s)) = *((long*)(d));

		return s;
	}

	/// <summary>
	/// Stores the node and ignores _Plist. Each map iterator is just one node pointer.
	/// </summary>
	internal static std.em* InitMapIterator(std.em* d, std.StringMapNode* _Pnode, std.hq* _Plist)
	{
		*((std.StringMapNode**)(d)) = _Pnode;

		return d;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EqualMapIterators(std.ba* d, std.ba* _Right)
	{
		return (*((long*)(d)) == *((long*)(_Right)));
	}

	internal static std.ba* IncrementMapIterator(std.ba* d)
	{
		Increment((std.hc*)(d));

		return d;
	}

	internal static std.StringPair* GetMapIteratorValue(std.ba* d)
	{
		return ((std.StringPair*)((*((sbyte**)(d))) + 32));
	}

	internal static std.hr* SelectMapAllocator(std.hr* d, std.hr* s, std._Nil _Tag)
	{
		return s;
	}

	internal static std.StringMapNode** GetMapHeadSlot(std.StringMap* d)
	{
		return (std.StringMapNode**)(d);
	}

	internal static std.hq* GetMapProxy(std.StringMap* d)
	{
		return (std.hq*)(d);
	}

	internal static std.hr* GetMapNodeAllocator(std.StringMap* d)
	{
		return (std.hr*)(d);
	}

	internal static std.StringLess* GetMapComparer(std.StringMap* d)
	{
		return (std.StringLess*)(d);
	}

	/// <summary>
	/// Releases the head node that CreateMapHead stored in the map's first slot.
	/// </summary>
	internal static void FreeMapHead(std.StringMap* d)
	{
		// Map nodes are freed as one 96-byte block. FreeMapNode and DeallocateMapNodes use the
		// same size, and all three must agree.
		Deallocate(*((void**) (d)), 1ul, 96ul);
	}

	/// <summary>
	/// Reads the first slot of d and treats it as the address of a node pointer rather than as a
	/// node.
	/// </summary>
	internal static std.StringMapNode** GetMapHeadNode(std.bb* d)
	{
		return (*((std.StringMapNode***)(d)));
	}

	/// <summary>
	/// Gives a strict ordering: equal strings return false both ways, so the map treats them as the
	/// same key.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLessNarrowString(std.StringLess* d, 
		std.NarrowString* _Left, 
		std.NarrowString* _Right)
	{
		return (Compare(_Left, _Right) < 0);
	}

	/// <summary>
	/// The seven Clear helpers only forward to Tidy or Destroy on their record type.
	/// </summary>
	internal static void ClearNodeList(std.NativeRecordFive* d)
	{
		Tidy(d);
	}

	internal static void ClearNodeListOfLinks(std.NativeRecordSix* d)
	{
		Tidy(d);
	}

	internal static void ClearTreeNodes(std.NativeRecordTwo* d)
	{
		Destroy(d);
	}

	internal static void ClearTreeRoot(std.NativeRecordThree* d)
	{
		Destroy(d);
	}

	internal static void ClearMapNodes(std.NativeRecordSeven* d)
	{
		Destroy(d);
	}

	internal static void ClearMapRoot(std.NativeRecordOne* d)
	{
		Destroy(d);
	}

	internal static void ClearMapTree(std.NativeRecordFour* d)
	{
		Destroy(d);
	}

	internal static void ReleaseWideBuffer(std.WideStringLayout._Bxty* d)
	{
	}

	/// <summary>
	/// The string iterator's only field is the character pointer, so the buffer address is read
	/// straight from offset 0.
	/// </summary>
	internal static char* GetStringBuffer(std.WideStringIterator* d)
	{
		return (*((char**)(d)));
	}

	/// <summary>
	/// As with the other Select helpers, this always returns s.
	/// </summary>
	internal static std.ik* SelectCharAllocator(std.ik* d, 
		std.ik* s, 
		std._Nil _Tag)
	{
		return s;
	}

	internal static std.ik* GetCharAllocator(std.gr* d)
	{
		return (std.ik*)(d);
	}

	internal static std.ik* GetCharAllocatorConst(std.gr* d)
	{
		return (std.ik*)(d);
	}

	internal static void InitCharStorage(std.gr* d, 
		std.ik* _Al)
	{
	}

	internal static void ReleaseNarrowBuffer(std.NarrowStringLayout._Bxty* d)
	{
	}

	internal static sbyte* GetByteBuffer(std.NarrowStringIterator* d)
	{
		return (*((sbyte**)(d)));
	}

	internal static std.im* SelectByteAllocator(std.im* d,
		std.im* s, 
		std._Nil _Tag)
	{
		return s;
	}

	internal static std.im* GetByteAllocator(std.gs* d)
	{
		return (std.im*)(d);
	}

	internal static std.im* GetByteAllocatorConst(std.gs* d)
	{
		return (std.im*)(d);
	}

	/// <summary>
	/// Pads with '\0' when the string grows, matching ResizeNarrowString's zero bytes.
	/// </summary>
	internal static void ResizeWideString(std.WideString* d, ulong _Newsize)
	{
		Resize(d, _Newsize, '\0');
	}

	/// <summary>
	/// AppendToString and AppendWholeString both append from start 0 with the largest count, which
	/// means all of _Right.
	/// </summary>
	internal static std.WideString* AppendToString(std.WideString* d, std.WideString* _Right)
	{
		return (Append(d, _Right, 0ul, ulong.MaxValue));
	}

	internal static std.NarrowString* AssignNarrowStringCopy(std.NarrowString* d, std.NarrowString* _Right)
	{
		return (Assign(d, _Right, 0ul, ulong.MaxValue));
	}

	/// <summary>
	/// Each ReleaseNode frees the pointer in the first slot as one block of the given size: 56, 40,
	/// 24 or 32 bytes. That size must equal the size used when the node was allocated.
	/// </summary>
	internal static void ReleaseNode(std.ip* d)
	{
		Deallocate(*((void**) (d)), 1ul, 56ul);
	}

	internal static void ReleaseNode(std.iq* d)
	{
		Deallocate(*((void**) (d)), 1ul, 40ul);
	}

	internal static void ReleaseNode(std.ir* d)
	{
		Deallocate(*((void**) (d)), 1ul, 24ul);
	}

	internal static void ReleaseNode(std.it* d)
	{
		Deallocate(*((void**) (d)), 1ul, 32ul);
	}

	internal static void ReleaseNode(std.iu* d)
	{
		Deallocate(*((void**) (d)), 1ul, 32ul);
	}

	internal static void ReleaseNode(std.iv* d)
	{
		Deallocate(*((void**) (d)), 1ul, 40ul);
	}

	internal static void ReleaseNode(std.iw* d)
	{
		Deallocate(*((void**) (d)), 1ul, 32ul);
	}

	internal static std.hk* GetNarrowStringAllocator(std.iz* d)
	{
		return (std.hk*)(d);
	}

	/// <summary>
	/// Frees _Count elements of 32 bytes each, the same size GetNarrowStringAt and
	/// AllocateNarrowStrings assume.
	/// </summary>
	internal static void DeallocateNarrowStrings(std.hk* d, 
		std.NarrowString* _Ptr, 
		ulong _Count)
	{
		Deallocate(_Ptr, _Count, 32ul);
	}

	internal static std.ja* GetNarrowStringProxy(std.hj* d)
	{
		return (std.ja*)(d);
	}

	internal static std.ja* GetNarrowStringProxyConst(std.hj* d)
	{
		return (std.ja*)(d);
	}

	/// <summary>
	/// Copying or releasing this storage does nothing, because it has no allocator state to carry
	/// over.
	/// </summary>
	internal static void CopyNarrowStringStorage(std.hj* d, 
		std.hj* _Right)
	{
	}

	internal static void ReleaseNarrowStringStorage(std.hj* d)
	{
	}

	/// <summary>
	/// 576460752303423487 is 2^59 - 1, the largest count whose size at 32 bytes each still fits in
	/// a ulong. 2^59 - 1 times 32 equals 2^64 - 32.
	/// </summary>
	internal static ulong GetVectorMaxSize(std.NarrowStringVector* d)
	{
		return 576460752303423487ul;
	}

	internal static std.hp* GetDongleValueHolder(std.jb* d)
	{
		return (std.hp*)(d);
	}

	internal static std.hm* GetDongleAllocator(std.jb* d)
	{
		return (std.hm*)(d);
	}

	internal static std.hm* GetDongleAllocatorConst(std.jb* d)
	{
		return (std.hm*)(d);
	}

	internal static void VerifyDongleIterator(std.DongleIterator* d, 
		std.DongleIterator* _Right)
	{
	}

	/// <summary>
	/// Stores only the element pointer. _Pvector is not recorded, so the iterator does not know
	/// which vector it belongs to.
	/// </summary>
	internal static std.DongleIterator* InitDongleIterator(std.DongleIterator* d, 
		uc.Dongle.DongleProperties* _Parg, 
		std._Container_base0* _Pvector)
	{
		*((uc.Dongle.DongleProperties**)(d)) = _Parg;

		return d;
	}

	/// <summary>
	/// The allocator copy and assign helpers return d and copy nothing, because the allocators hold
	/// no state.
	/// </summary>
	internal static std.jd* CopyDongleAllocator(std.jd* d, std.jd* _Al)
	{
		return d;
	}

	/// <summary>
	/// Despite its name, this only deallocates: it frees _Count blocks of 48 bytes and runs no
	/// element destructor here.
	/// </summary>
	internal static void DestroyDongleProperties(std.hm* d, 
		uc.Dongle.DongleProperties* _Ptr, 
		ulong _Count)
	{
		Deallocate(_Ptr, _Count, 48ul);
	}

	internal static uc.Dongle.DongleProperties* AllocateDongleProperties(std.hm* d, 
		ulong _Count)
	{
		// Requests _Count elements of 48 bytes each, which GetDongleMaxCount limits so the byte
		// total cannot overflow.
		return ((uc.Dongle.DongleProperties*)(Allocate(_Count, 48ul, true)));
	}

	internal static std.hp* GetDongleValueHolderConst(std.ho* d)
	{
		return (std.hp*)(d);
	}

	internal static void CopyDongleStorage(std.ho* d, 
		std.ho* _Right)
	{
	}

	internal static void ReleaseDongleStorage(std.ho* d)
	{
	}

	/// <summary>
	/// 384307168202282325 is ulong.MaxValue divided by 48, rounded down. Multiplied by 48 it gives
	/// 18446744073709551600, which still fits.
	/// </summary>
	internal static ulong GetDongleMaxSize(std.DongleVector* d)
	{
		return 384307168202282325ul;
	}

	internal static std.jf* GetMapStorage(std.je* d)
	{
		return (std.jf*)(d);
	}

	internal static std.jf* GetMapStorageConst(std.je* d)
	{
		return (std.jf*)(d);
	}

	internal static std.StringLess* GetMapComparer(std.je* d)
	{
		return (std.StringLess*)(d);
	}

	internal static std.hq* GetMapProxy(std.jf* d)
	{
		return (std.hq*)(d);
	}

	internal static std.hr* GetMapNodeAllocator(std.jf* d)
	{
		return (std.hr*)(d);
	}

	/// <summary>
	/// Same as the other InitMapIterator overloads: only the node pointer is stored.
	/// </summary>
	internal static std.ba* InitMapIterator(std.ba* d, std.StringMapNode* _Pnode, std.hq* _Plist)
	{
		*((std.StringMapNode**)(d)) = _Pnode;

		return d;
	}

	internal static std.jh* CopyMapAllocator(std.jh* d, std.jh* _Al)
	{
		return d;
	}

	internal static std.StringMapNode** GetMapHeadSlotConst(std.StringMap* d)
	{
		return (std.StringMapNode**)(d);
	}

	internal static std.hq* GetMapProxyConst(std.StringMap* d)
	{
		return (std.hq*)(d);
	}

	internal static std.hr* GetMapNodeAllocatorConst(std.StringMap* d)
	{
		return (std.hr*)(d);
	}

	internal static std.StringLess* GetMapComparerConst(std.StringMap* d)
	{
		return (std.StringLess*)(d);
	}

	/// <summary>
	/// Must keep the 96-byte size shared with FreeMapHead and DeallocateMapNodes, and uses a count
	/// of one node.
	/// </summary>
	internal static void FreeMapNode(std.StringMap* d, 
		std.StringMapNode* _Pnode)
	{
		Deallocate(_Pnode, 1ul, 96ul);
	}

	/// <summary>
	/// The first link of a node is at offset 0. GetNodeSecondField and GetNodeThirdField read the
	/// links at offsets 8 and 16.
	/// </summary>
	internal static std.StringMapNode** GetNodeLink(std.StringMapNode* _Pnode)
	{
		return ((std.StringMapNode**)(_Pnode));
	}

	/// <summary>
	/// The key is the first member of the pair, so the pair's address is also the key's address.
	/// </summary>
	internal static std.NarrowString* GetMapKey(std.bb* d, 
		std.StringPair* _Val)
	{
		return ((std.NarrowString*)(_Val));
	}

	internal static void ReleaseNode(std.ji* d)
	{
		Deallocate(*((void**) (d)), 1ul, 56ul);
	}

	internal static void ClearHashTable(std.hv* d)
	{
		Destroy(d);
	}

	internal static std.jk* GetHashAllocator(std.jk* d)
	{
		return d;
	}

	internal static void ReleaseNode(std.jl* d)
	{
		Deallocate(*((void**) (d)), 1ul, 40ul);
	}

	internal static void ClearHashTable(std.hx* d)
	{
		Destroy(d);
	}

	/// <summary>
	/// Each InitHashTraits writes 0 into the first float of d and ignores the hash and key-equality
	/// arguments.
	/// </summary>
	internal static std.jj* InitHashTraits(std.jj* d, 
		std.be _Hasharg, 
		std.bc _Keyeqarg)
	{
		*((float*)(d)) = 0f;

		return d;
	}

	internal static std.jm* GetHashAllocator(std.jm* d)
	{
		return d;
	}

	internal static void ReleaseNode(std.jn* d)
	{
		Deallocate(*((void**) (d)), 1ul, 24ul);
	}

	internal static void ClearHashTable(std.hz* d)
	{
		Destroy(d);
	}

	internal static std.jp* GetHashAllocator(std.jp* d)
	{
		return d;
	}

	internal static void ReleaseNode(std.jq* d)
	{
		Deallocate(*((void**) (d)), 1ul, 32ul);
	}

	internal static void ClearHashTable(std.ib* d)
	{
		Destroy(d);
	}

	internal static std.jr* InitHashTraits(std.jr* d, 
		std.bi _Hasharg, 
		std.bh _Keyeqarg)
	{
		*((float*)(d)) = 0f;

		return d;
	}

	internal static std.js* GetHashAllocator(std.js* d)
	{
		return d;
	}

	internal static void ReleaseNode(std.jt* d)
	{
		Deallocate(*((void**) (d)), 1ul, 32ul);
	}

	internal static void ClearHashTable(std.ie* d)
	{
		Destroy(d);
	}

	internal static std.ju* InitHashTraits(std.ju* d, 
		std.bk _Hasharg, 
		std.bj _Keyeqarg)
	{
		*((float*)(d)) = 0f;

		return d;
	}

	internal static std.jv* GetHashAllocator(std.jv* d)
	{
		return d;
	}

	internal static void ReleaseNode(std.jw* d)
	{
		Deallocate(*((void**) (d)), 1ul, 40ul);
	}

	internal static void ClearHashTable(std.ih* d)
	{
		Destroy(d);
	}

	internal static std.jx* InitHashTraits(std.jx* d,
		cereal.traits.detail.base_class_id_hash _Hasharg, 
		std.bl _Keyeqarg)
	{
		*((float*)(d)) = 0f;

		return d;
	}

	internal static std.jy* GetHashAllocator(std.jy* d)
	{
		return d;
	}

	internal static void ReleaseNode(std.jz* d)
	{
		Deallocate(*((void**) (d)), 1ul, 32ul);
	}

	internal static void ClearHashTable(std.ij* d)
	{
		Destroy(d);
	}

	internal static std.jo* InitHashTraits(std.jo* d, 
		std.bg _Hasharg, 
		std.bf _Keyeqarg)
	{
		*((float*)(d)) = 0f;

		return d;
	}

	internal static std.ka* GetHashAllocator(std.ka* d)
	{
		return d;
	}

	internal static std.ik* GetCharAllocator(std.gv* d)
	{
		return (std.ik*)(d);
	}

	internal static std.ik* GetCharAllocatorConst(std.gv* d)
	{
		return (std.ik*)(d);
	}

	internal static char* GetConstStringBuffer(std.WideStringConstIterator* d)
	{
		return (*((char**)(d)));
	}

	/// <summary>
	/// Sets the iterator's character pointer and ignores _Pstring, in the same way as
	/// InitByteIterator.
	/// </summary>
	internal static std.WideStringIterator* InitStringIterator(std.WideStringIterator* d,
		char* _Parg, 
		std._Container_base0* _Pstring)
	{
		*((char**)(d)) = _Parg;

		return d;
	}

	internal static std.kg* CopyCharAllocator(std.kg* d, std.kg* _Al)
	{
		return d;
	}

	/// <summary>
	/// Frees _Count characters at 2 bytes each. DeallocateBytes uses 1 byte each.
	/// </summary>
	internal static void DeallocateChars(std.ik* d,
		char* _Ptr,
		ulong _Count)
	{
		Deallocate(_Ptr, _Count, 2ul);
	}

	/// <summary>
	/// Returns the pointer unchanged. The ToRawPointer overloads below behave the same way.
	/// </summary>
	internal static char* AddressOfChar(std.ik* d, 
		char* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// The buffer union, the layout and the base all start at the same address, so each of these
	/// views is a plain cast.
	/// </summary>
	internal static std.WideStringLayout._Bxty* GetWideBuffer(std.gr* d)
	{
		return (std.WideStringLayout._Bxty*)(d);
	}

	internal static std.WideStringLayout* GetStringLayout(std.gr* d)
	{
		return (std.WideStringLayout*)(d);
	}

	internal static std.WideStringLayout* GetStringLayoutConst(std.gr* d)
	{
		return (std.WideStringLayout*)(d);
	}

	internal static std.im* GetByteAllocator(std.gw* d)
	{
		return (std.im*)(d);
	}

	internal static std.im* GetByteAllocatorConst(std.gw* d)
	{
		return (std.im*)(d);
	}

	internal static sbyte* GetNarrowStringBuffer(std.NarrowStringConstIterator* d)
	{
		return (*((sbyte**)(d)));
	}

	internal static std.NarrowStringIterator* InitByteIterator(std.NarrowStringIterator* d, 
		sbyte* _Parg,
		std._Container_base0* _Pstring)
	{
		*((sbyte**)(d)) = _Parg;

		return d;
	}

	internal static std.ki* CopyByteAllocator(std.ki* d, std.ki* _Al)
	{
		return d;
	}

	internal static void DeallocateBytes(std.im* d,
		sbyte* _Ptr,
		ulong _Count)
	{
		Deallocate(_Ptr, _Count, 1ul);
	}

	internal static sbyte* AddressOfByte(std.im* d, 
		sbyte* _Val)
	{
		return _Val;
	}

	internal static std.NarrowStringLayout._Bxty* GetNarrowBuffer(std.gs* d)
	{
		return (std.NarrowStringLayout._Bxty*)(d);
	}

	internal static std.NarrowStringLayout* GetNarrowLayout(std.gs* d)
	{
		return (std.NarrowStringLayout*)(d);
	}

	internal static std.NarrowStringLayout* GetNarrowLayoutConst(std.gs* d)
	{
		return (std.NarrowStringLayout*)(d);
	}

	internal static std.WideString* AppendWholeString(std.WideString* d, std.WideString* _Right)
	{
		return (Append(d, _Right, 0ul, ulong.MaxValue));
	}

	internal static sbyte* ToRawPointer(sbyte* _Val)
	{
		return _Val;
	}

	internal static char* ToRawPointer(char* _Val)
	{
		return _Val;
	}

	internal static std.hc* InitMapIterator(std.hc* d, std.StringMapNode* _Pnode, std.hq* _Plist)
	{
		*((std.StringMapNode**)(d)) = _Pnode;

		return d;
	}

	internal static std.ja* GetNarrowStringProxy(std.iz* d)
	{
		return (std.ja*)(d);
	}

	internal static std.ja* GetNarrowStringProxyConst(std.iz* d)
	{
		return (std.ja*)(d);
	}

	/// <summary>
	/// Uses the same limit as GetVectorMaxSize, 2^59 - 1 strings of 32 bytes.
	/// </summary>
	internal static ulong GetNarrowStringMaxCount(std.hk* d, std._Nil _Tag)
	{
		return 576460752303423487ul;
	}

	/// <summary>
	/// Allocation uses the same 32-byte element size that DeallocateNarrowStrings later releases.
	/// </summary>
	internal static std.NarrowString* AllocateNarrowStrings(std.hk* d,
		ulong _Count)
	{
		return ((std.NarrowString*)(Allocate(_Count, 32ul, true)));
	}

	internal static std.hk* GetNarrowStringAllocatorConst(std.hj* d)
	{
		return (std.hk*)(d);
	}

	internal static void DeallocateNarrowStrings(std.ko* d,
		std.NarrowString* _Ptr,
		ulong _Count)
	{
		Deallocate(_Ptr, _Count, 32ul);
	}

	internal static std.hp* GetDongleValueHolderConst(std.jb* d)
	{
		return (std.hp*)(d);
	}

	internal static ulong GetDongleMaxCount(std.hm* d, std._Nil _Tag)
	{
		return 384307168202282325ul;
	}

	internal static uc.Dongle.DongleProperties* AllocateDongleProperties(std.jd* d,
		ulong _Count)
	{
		return ((uc.Dongle.DongleProperties*)(Allocate(_Count, 48ul, true)));
	}

	internal static void DestroyDongleProperties(std.jd* d,
		uc.Dongle.DongleProperties* _Ptr,
		ulong _Count)
	{
		Deallocate(_Ptr, _Count, 48ul);
	}

	[SpecialName]
	internal static std.jd* AssignDongleAllocator(std.jd* d, std.jd* _Right)
	{
		return d;
	}

	internal static std.StringLess* GetMapComparerConst(std.je* d)
	{
		return (std.StringLess*)(d);
	}

	internal static std.hq* GetMapProxyConst(std.jf* d)
	{
		return (std.hq*)(d);
	}

	internal static std.hr* GetMapNodeAllocatorConst(std.jf* d)
	{
		return (std.hr*)(d);
	}

	internal static std.StringMapNode** GetNodeLinkConst(std.StringMapNode* _Pnode)
	{
		return ((std.StringMapNode**)(_Pnode));
	}

	/// <summary>
	/// Frees _Count nodes of 96 bytes, the node size used by FreeMapNode and FreeMapHead.
	/// </summary>
	internal static void DeallocateMapNodes(std.hr* d,
		std.StringMapNode* _Ptr,
		ulong _Count)
	{
		Deallocate(_Ptr, _Count, 96ul);
	}

	[SpecialName]
	internal static std.jh* AssignMapAllocator(std.jh* d, std.jh* _Right)
	{
		return d;
	}

	/// <summary>
	/// The head node is stored in the first pointer slot of d. FreeMapHead later releases that
	/// slot as a 96-byte block.
	/// </summary>
	internal static void CreateMapHead(std.StringMap* d)
	{
		*((void**)(d)) = NewHeadNode(d);
	}

	internal static std.StringMapNode** GetNodeSecondField(std.bb* d)
	{
		return (std.StringMapNode**)((*((sbyte**)(d))) + 8);
	}

	internal static std.StringMapNode** GetNodeThirdField(std.bb* d)
	{
		return (std.StringMapNode**)((*((sbyte**)(d))) + 16);
	}

	/// <summary>
	/// Frees an array of 8-byte pointers, _Count entries long.
	/// </summary>
	internal static void DeallocatePointers(std.kp* d,
		std.kr* _Ptr,
		ulong _Count)
	{
		Deallocate(_Ptr, _Count, 8ul);
	}

	internal static std.kr** GetPointerSlot(std.ks* d)
	{
		return ((std.kr**)(d));
	}

	internal static std.kp* GetPointerAllocator(std.ks* d)
	{
		return ((std.kp*)(d));
	}

	internal static void ReleasePointerStorage(std.ks* d)
	{
	}

	internal static void VerifyPointerRange(std.NativeRecordFive* d,
		std.kr* _First,
		std.kr* _Last)
	{
	}

	internal static std.kv** GetTreeNodeSlot(std.ji* d)
	{
		return (std.kv**)(d);
	}

	/// <summary>
	/// Uses 56 bytes, which must match ReleaseNode for the same holder type.
	/// </summary>
	internal static void FreeTreeNode(std.ji* d, std.kv* _Pnode)
	{
		Deallocate(_Pnode, 1ul, 56ul);
	}

	/// <summary>
	/// Reads the float at offset 0, the same position InitHashTraits sets to 0 in the trait
	/// records.
	/// </summary>
	internal static float* GetFloatField(std.eo* d)
	{
		return ((float*)(d));
	}

	internal static void DeallocatePointers(std.kx* d,
		std.kz* _Ptr,
		ulong _Count)
	{
		Deallocate(_Ptr, _Count, 8ul);
	}

	internal static std.kz** GetPointerSlot(std.la* d)
	{
		return ((std.kz**)(d));
	}

	internal static std.kx* GetPointerAllocator(std.la* d)
	{
		return ((std.kx*)(d));
	}

	internal static void ReleasePointerStorage(std.la* d)
	{
	}

	internal static void VerifyPointerRange(std.NativeRecordSix* d,
		std.kz* _First,
		std.kz* _Last)
	{
	}

	/// <summary>
	/// Returns the holder's first slot as a node pointer. ReleaseNode for this holder frees that
	/// node as 40 bytes.
	/// </summary>
	internal static std.ld** GetTreeNodeSlot(std.jl* d)
	{
		return ((std.ld**)(d));
	}
}
