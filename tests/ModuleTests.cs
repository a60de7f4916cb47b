using System;
using System.Runtime.InteropServices;
using System.Text;
using Google.GData.Spreadsheets;
using Xunit;

public unsafe class ModuleTests
{
	/// <summary>
	/// These come from the same C library as Module1's stream bindings, so the tests get FILE
	/// pointers of the kind those calls take.
	/// </summary>
	[DllImport("libc")]
	private static extern _iobuf* tmpfile();

	[DllImport("libc")]
	private static extern void rewind(_iobuf* _File);

	[DllImport("libc")]
	private static extern int fclose(_iobuf* _File);

	[Fact]
	public void WideCharacters()
	{
		var text = "abcdef".ToCharArray();

		fixed (char* chars = text)
		{
			// The moves overlap. wmemmove shifts "abc" one place right, giving "aabcef". MoveChars
			// then copies 4 characters from index 2 to index 0, giving "bcefef", and returns the
			// destination.
			Module1.wmemmove(chars + 1, chars, 3ul);
			Assert.Equal("aabcef", new string(text));
			Assert.True(Module1.MoveChars(chars, chars + 2, 4ul) == chars);
			Assert.Equal("bcefef", new string(text));
			// The 'f' at index 5 goes to index 0, giving "fcefef". Index 0 now matches index 3 but
			// not index 1, which holds 'c'.
			Module1.CopyChar(chars, chars + 5);
			Assert.True(Module1.EqualChars((ushort*)(chars), (ushort*)(chars + 3)));
			Assert.False(Module1.EqualChars((ushort*)(chars), (ushort*)(chars + 1)));
		}

		Assert.Equal(0xFFFF, Module1.GetWideEofValue());
	}

	[Fact]
	public void Bytes()
	{
		var bytes = new sbyte[] { 1, 2, 3, 4 };

		fixed (sbyte* first = bytes)
		{
			// Starting from {1,2,3,4}, three bytes move one place right to give {1,1,2,3}. The
			// first byte is then copied into the last, giving {1,1,2,1}.
			Assert.True(Module1.MoveBytes(first + 1, first, 3ul) == first + 1);
			Module1.CopyByte(first + 3, first);
		}

		Assert.Equal(new sbyte[] { 1, 1, 2, 1 }, bytes);

		int meta = 200, same = 200, eof = -1;
		sbyte ch = -1;

		// The int 200 narrows to the signed byte -56, and the byte -1 widens to 255.
		// NormalizeEofInt maps the end-of-file value -1 to 0 and leaves 200 unchanged.
		Assert.Equal(-56, Module1.ToSignedByte(&meta));
		Assert.Equal(255, Module1.ToUnsignedInt(&ch));
		Assert.True(Module1.EqualInts(&meta, &same));
		Assert.False(Module1.EqualInts(&meta, &eof));
		Assert.Equal(0, Module1.NormalizeEofInt(&eof));
		Assert.Equal(200, Module1.NormalizeEofInt(&meta));
		Assert.Equal(-1, Module1.GetEofValue());
	}

	[Fact]
	public void MovesWithZeroCountReturnTheDestinationUntouched()
	{
		char ch = 'x', other = 'y';
		sbyte b = 1, otherByte = 2;

		Assert.True(Module1.MoveChars(&ch, &other, 0ul) == &ch);
		Assert.True(Module1.MoveBytes(&b, &otherByte, 0ul) == &b);
		Assert.Equal('x', ch);
		Assert.Equal(1, b);
	}

	[Fact]
	public void FileBytes()
	{
		var file = tmpfile();
		sbyte b = 0;

		// -56 stands for the byte 200, and it must come back as the same signed byte after the
		// rewind.
		Assert.True(Module1.WriteByte(65, file));
		Assert.True(Module1.WriteByte(-56, file));
		rewind(file);
		Assert.True(Module1.ReadByte(&b, file));
		Assert.Equal(65, b);
		Assert.True(Module1.ReadByte(&b, file));
		Assert.Equal(-56, b);
		fclose(file);
	}

	[Fact]
	public void FileEndAndUnreadOfEofByte()
	{
		var file = tmpfile();
		sbyte b = 7, stored = -1;

		// A read on an empty file fails and leaves b at 7. The byte -1 can still be pushed back,
		// and the next read returns it as 255 rather than as end of file.
		Assert.False(Module1.ReadByte(&b, file));
		Assert.Equal(7, b);
		Assert.True(Module1.UnreadByte(&stored, file));
		Assert.True(Module1.ReadByte(&b, file));
		Assert.Equal(255, Module1.ToUnsignedInt(&b));
		fclose(file);
	}

	[Fact]
	public void ExceptionPointers()
	{
		// The pair is built by hand, with the object pointer in bytes 0-7 and a shared count
		// starting at 1 in bytes 8-15. Copying raises the count to 2, and self-assignment leaves
		// it at 2. Destroying the copy drops it back to 1.
		var count = (long*)(Module1.Allocate(1ul, 8ul, true));
		var first = new std.exception_ptr();
		var second = new std.exception_ptr();

		*count = 1L;
		((void**)(&first))[0] = Module1.Allocate(1ul, 16ul, true);
		((long**)(&first))[1] = count;
		Module1.AssignExceptionPtr(&second, &first);
		Assert.Equal(2L, *count);
		Assert.True(((void**)(&second))[0] == ((void**)(&first))[0]);
		Module1.AssignExceptionPtr(&second, &second);
		Assert.Equal(2L, *count);
		Module1.DestroyExceptionPtr(&second);
		Assert.Equal(1L, *count);
		Module1.DestroyExceptionPtr(&first);
	}

	[Fact]
	public void NativeCharBuffers()
	{
		var handle = new msclr.interop.details.char_buffer();

		// ReleaseHandle returns the 16-byte block and nulls the handle, so the block stays with
		// the test. It is freed by storing it back and calling FreeHandle again.
		Module1.AllocateHandle(&handle, 16ul);

		var block = Module1.GetHandleValue(&handle);

		Assert.True(block != null);
		Assert.True(Module1.ReleaseHandle(&handle) == block);
		Assert.True(Module1.GetHandleValue(&handle) == null);
		Module1.FreeHandle(&handle);
		*((sbyte**)(&handle)) = block;
		Module1.FreeHandle(&handle);
	}

	[Fact]
	public void WideStrings()
	{
		var text = new std.WideString();
		var tail = new std.WideString();
		var copy = new std.WideString();

		// Ten characters exceed the 7 that fit inline in a wide string, so text is on a heap block
		// before tail is appended.
		foreach (var ch in "abcdefghij")
		{
			Module1.AppendToString(&text, ch);
		}

		Module1.AppendToString(&tail, 'x');
		Module1.AppendToString(&text, &tail);
		Assert.Equal("abcdefghijx", Text(&text));
		// The whole of text goes after tail's "x", giving "xabcdefghijx".
		Module1.AppendWholeString(&tail, &text);
		Assert.Equal("xabcdefghijx", Text(&tail));
		Module1.AssignWideString(&copy, &tail);
		Assert.Equal("xabcdefghijx", Text(&copy));
		// Shrinking to 3 keeps "xab", and growing to 5 pads with NUL characters. Tail stays
		// intact, so the earlier assignment made its own copy.
		Module1.ResizeWideString(&copy, 3ul);
		Assert.Equal("xab", Text(&copy));
		Module1.ResizeWideString(&copy, 5ul);
		Assert.Equal("xab\0\0", Text(&copy));
		Assert.Equal("xabcdefghijx", Text(&tail));
	}

	[Fact]
	public void StringsAtTheInlineLimitAndOnThemselves()
	{
		var text = new std.WideString();
		var half = new std.WideString();
		var narrow = new std.NarrowString();

		foreach (var ch in "abcdefg")
		{
			Module1.AppendToString(&text, ch);
		}

		// Seven wide characters still fit inline, so the first field reads 'a'. The eighth moves
		// the characters to a block, and the first field becomes the block's pointer.
		Assert.True(*((char*)(&text)) == 'a');
		Module1.AppendToString(&text, 'h');
		Assert.True(*((char*)(&text)) != 'a');
		Assert.Equal("abcdefgh", Text(&text));

		foreach (var ch in "abcd")
		{
			Module1.AppendToString(&half, ch);
		}

		// Appending or assigning a string to itself must read the source before it is overwritten:
		// "abcd" doubled gives "abcdabcd".
		Module1.AppendWholeString(&half, &half);
		Assert.Equal("abcdabcd", Text(&half));
		Module1.AssignWideString(&half, &half);
		Assert.Equal("abcdabcd", Text(&half));
		Narrow(&narrow, "abc");
		Module1.AssignNarrowString(&narrow, &narrow);
		Assert.Equal("abc", Text(&narrow));
	}

	[Fact]
	public void NarrowStrings()
	{
		var text = new std.NarrowString();
		var copy = new std.NarrowString();
		var longer = new std.NarrowString();

		Narrow(&text, "abc");
		Module1.ResizeNarrowString(&text, 5ul);
		Assert.Equal("abc\0\0", Text(&text));
		Module1.ResizeNarrowString(&text, 2ul);
		Assert.Equal("ab", Text(&text));
		Narrow(&copy, "zzzz");
		Module1.AssignNarrowString(&copy, &text);
		Assert.Equal("ab", Text(&copy));
		// Resized to 20 bytes, longer needs a heap block because the inline capacity is 15. The
		// copy must therefore grow past its own inline buffer.
		Narrow(&longer, "abc");
		Module1.ResizeNarrowString(&longer, 20ul);
		Module1.AssignNarrowStringCopy(&copy, &longer);
		Assert.Equal("abc" + new string('\0', 17), Text(&copy));

		std.NarrowString ab, abc, b, high;

		Narrow(&ab, "ab");
		Narrow(&abc, "abc");
		Narrow(&b, "b");
		Narrow(&high, "\u00c8");
		Assert.True(Module1.IsLessNarrowString(null, &ab, &abc));
		Assert.False(Module1.IsLessNarrowString(null, &abc, &ab));
		Assert.False(Module1.IsLessNarrowString(null, &b, &abc));
		Assert.True(Module1.IsLessNarrowString(null, &abc, &b));
		Assert.False(Module1.IsLessNarrowString(null, &abc, &abc));
		Assert.True(Module1.IsLessNarrowString(null, &b, &high));
	}

	[Fact]
	public void DongleList()
	{
		var source = new uc.Dongle.DonglePropsList();
		var copy = new uc.Dongle.DonglePropsList();
		var assigned = new uc.Dongle.DonglePropsList();
		var moved = new uc.Dongle.DonglePropsList();
		// Three 48-byte records filled with 1, 2 and 3 form the source list, 144 bytes between
		// first and last.
		var first = Module1.AllocateDongleProperties((std.hm*)(null), 3ul);

		for (var pos = 0; pos < 3; ++pos)
		{
			new Span<byte>(first + pos, 48).Fill((byte)(pos + 1));
		}

		((uc.Dongle.DongleProperties**)(&source))[0] = first;
		((uc.Dongle.DongleProperties**)(&source))[1] = ((uc.Dongle.DongleProperties**)(&source))[2] = first + 3;
		Module1.AssignDonglePropsList(&copy, &source);
		// The copy gets its own block holding the same 144 bytes. Writing 9 into its third record
		// therefore leaves the source's third record at 3.
		Assert.True(*((void**)(&copy)) != first);
		Assert.Equal(Snapshot(first, 144), Snapshot(*((void**)(&copy)), 144));
		*((byte*)(Module1.GetDongleAt((std.DongleVector*)(&copy), 2ul))) = 9;
		Assert.Equal(3, *((byte*)(Module1.GetDongleAt((std.DongleVector*)(&source), 2ul))));

		// Assigned is filled from copy, then from source, then from itself. The walk below finds
		// source's records 1, 2 and 3, not the copy's 9.
		Module1.CopyAssignDonglePropsList(&assigned, &copy);
		Module1.CopyAssignDonglePropsList(&assigned, &source);
		Module1.CopyAssignDonglePropsList(&assigned, &assigned);

		std.DongleIterator it, end;
		var expected = 1;

		Module1.GetDongleBegin((std.DongleVector*)(&assigned), &it);
		// End is built from the last pointer, so the loop visits three records and leaves expected
		// at 4.
		Module1.InitDongleIterator(&end, ((uc.Dongle.DongleProperties**)(&assigned))[1], null);

		for (; Module1.NotEqualDongleIterators(&it, &end); Module1.AdvanceDongleIterator(&it))
		{
			Assert.Equal(expected++, *((byte*)(Module1.GetDongleIteratorValue(&it))));
		}

		Assert.True(Module1.EqualDongleIterators(&it, &end));
		Assert.Equal(4, expected);

		// The move hands copy's block, with its 9, to moved and leaves copy as three null
		// pointers.
		Module1.ReplaceDonglePropsList(&moved, &copy);
		Assert.True(Zero(&copy, 24));
		Assert.Equal(9, *((byte*)(Module1.GetDongleAt((std.DongleVector*)(&moved), 2ul))));
		Module1.ClearDonglePropsList(&moved);
		Module1.ClearDonglePropsList(&assigned);
		Module1.ClearDonglePropsList(&source);
		Assert.True(Zero(&moved, 24));
	}

	[Fact]
	public void StringVector()
	{
		var vector = new std.NarrowStringVector();
		// The second string is resized to 20 bytes, so it needs a heap block. The element pointers
		// returned are 32 bytes apart.
		var first = Module1.AllocateNarrowStrings((std.hk*)(null), 2ul);

		Narrow(first, "short");
		Narrow(first + 1, "x");
		Module1.ResizeNarrowString(first + 1, 20ul);
		((std.NarrowString**)(&vector))[0] = first;
		((std.NarrowString**)(&vector))[1] = ((std.NarrowString**)(&vector))[2] = first + 2;
		Assert.Equal("short", Text(Module1.GetNarrowStringAt(&vector, 0ul)));
		Assert.True(Module1.GetNarrowStringAt(&vector, 1ul) == first + 1);
		Assert.Equal(20, Text(Module1.GetNarrowStringAt(&vector, 1ul)).Length);
		Module1.ClearVectorStorage(&vector);
		Assert.True(Zero(&vector, 24));
	}

	[Fact]
	public void SortedStringMap()
	{
		var map = new std.StringMap();

		// A fresh head links to itself, so an iterator started from its link already equals end.
		Module1.CreateMapHead(&map);

		var head = *((std.StringMapNode**)(&map));
		var nodes = stackalloc std.StringMapNode*[3];
		var count = 0;
		var keys = "";
		std.ba it, end;
		std.NarrowString* last = null;

		Module1.InitMapIterator(&it, *Module1.GetNodeLink(head), null);
		Module1.InitMapIterator(&end, head, null);
		Assert.True(Module1.EqualMapIterators(&it, &end));

		LinkKeys(&map);
		Module1.InitMapIterator(&it, *Module1.GetNodeLink(head), null);

		// The walk starts from the head's link to the leftmost node and visits a, b, c in key
		// order. Each node is recorded so it is freed exactly once after the walk.
		for (; !Module1.EqualMapIterators(&it, &end); Module1.IncrementMapIterator(&it))
		{
			var key = Module1.GetMapKey(null, Module1.GetMapIteratorValue(&it));

			Assert.True(last == null || Module1.IsLessNarrowString(null, last, key));
			keys += Text(key);
			last = key;
			nodes[count++] = *((std.StringMapNode**)(&it));
		}

		Assert.Equal("abc", keys);

		for (var pos = 0; pos < 3; ++pos)
		{
			Module1.FreeMapNode(&map, nodes[pos]);
		}

		Module1.FreeMapHead(&map);
	}

	[Fact]
	public void HashTables()
	{
		var list = new std.hx();
		var table = new std.dr();
		var traits = new std.eo();

		NodeList((sbyte*)(&list));
		// The list is a head and two nodes in a ring. Clearing frees all three and zeroes the head
		// pointer and size.
		Module1.ClearHashTable(&list);
		Assert.True(Zero(&list, 16));
		HashTable((sbyte*)(&table));
		Module1.DisposeNativeRecord(&table);
		Assert.True(Zero(&table, 64));
		*Module1.GetFloatField(&traits) = 1f;
		// The float that GetFloatField points at goes from 1 to 0.
		Module1.InitHashTraits((std.jj*)(&traits), default, default);
		Assert.Equal(0f, *Module1.GetFloatField(&traits));
	}

	[Fact]
	public void NodeVectorsAndTrees()
	{
		var slots = new std.NativeRecordFive();
		var links = new std.NativeRecordSix();
		var trees = stackalloc std.StringMap[5];

		// Each vector holds two 8-byte slots in a block of four. Each tree gets three linked keys
		// and is cleared through a different record type.
		Slots((sbyte**)(&slots));
		Module1.ClearNodeList(&slots);
		Slots((sbyte**)(&links));
		Module1.ClearNodeListOfLinks(&links);

		for (var pos = 0; pos < 5; ++pos)
		{
			Module1.CreateMapHead(trees + pos);
			LinkKeys(trees + pos);
		}

		Module1.ClearMapRoot((std.NativeRecordOne*)(trees));
		Module1.ClearTreeNodes((std.NativeRecordTwo*)(trees + 1));
		Module1.ClearTreeRoot((std.NativeRecordThree*)(trees + 2));
		Module1.ClearMapTree((std.NativeRecordFour*)(trees + 3));
		Module1.ClearMapNodes((std.NativeRecordSeven*)(trees + 4));
		Assert.True(Zero(&slots, 24) && Zero(&links, 24) && Zero(trees, 80));
	}

	[Fact]
	public void BinaryArchives()
	{
		var output = new cereal.BinaryOutputArchive();
		var input = new cereal.BinaryInputArchive();

		// One hash table is laid every 64 bytes, four in the 256-byte output archive and three in
		// the 192-byte input one.
		for (var at = 0; at < 256; at += 64)
		{
			HashTable((sbyte*)(&output) + at);
		}

		for (var at = 0; at < 192; at += 64)
		{
			HashTable((sbyte*)(&input) + at);
		}

		Module1.DisposeBinaryOutputArchive(&output);
		Module1.DisposeBinaryInputArchive(&input);
		Assert.True(Zero(&output, 256));
		Assert.True(Zero(&input, 192));
	}

	[Fact]
	public void Spreadsheets()
	{
		var feed = new SpreadsheetFeed();
		var wsFeed = new WorksheetFeed();

		foreach (var title in new[] { "Budget", "Plan", "Plan" })
		{
			feed.Entries.Add(new SpreadsheetEntry { Title = { Text = title } });
			wsFeed.Entries.Add(new WorksheetEntry { Title = { Text = title } });
		}

		// Two entries are titled "Plan", and each lookup returns the first of them, at index 1.
		Assert.Same(feed.Entries[1], Module1.FindSpreadsheetEntry(feed, "Plan"));
		Assert.Same(wsFeed.Entries[1], Module1.FindWorksheetEntry(wsFeed, "Plan"));
	}

	[Fact]
	public void TitlesMatchExactlyAndNotNull()
	{
		var feed = new SpreadsheetFeed();
		var wsFeed = new WorksheetFeed();

		feed.Entries.Add(new SpreadsheetEntry { Title = { Text = "Plan" } });
		wsFeed.Entries.Add(new WorksheetEntry { Title = { Text = "Plan" } });
		// Titles must match exactly, including case. A prefix or a null title finds nothing.
		Assert.Null(Module1.FindSpreadsheetEntry(feed, "plan"));
		Assert.Null(Module1.FindSpreadsheetEntry(feed, "Pla"));
		Assert.Null(Module1.FindSpreadsheetEntry(feed, null));
		Assert.Null(Module1.FindWorksheetEntry(wsFeed, "PLAN"));
		Assert.Null(Module1.FindWorksheetEntry(wsFeed, null));
	}

	[Fact]
	public void CodeConversion()
	{
		var state = new _Mbstatet();
		var text = stackalloc sbyte[2];
		sbyte* mid = null;

		// A zero state returns 0 and sets mid to the start of text. With the first 16 bits at 1
		// the result is still 0, and at 2 it is 2. With only the next 16 bits at 1 (0x10000) it is
		// 0.
		Assert.Equal(0, Module1.ConvertMultibyteState(null, &state, text, text + 2, &mid));
		Assert.True(mid == text);
		*((ushort*)(&state)) = 1;
		Assert.Equal(0, Module1.ConvertMultibyteState(null, &state, text, text + 2, &mid));
		*((ushort*)(&state)) = 2;
		Assert.Equal(2, Module1.ConvertMultibyteState(null, &state, text, text + 2, &mid));
		*((uint*)(&state)) = 0x10000u;
		Assert.Equal(0, Module1.ConvertMultibyteState(null, &state, text, text + 2, &mid));
		Assert.Equal(0, Module1.GetStateZero(null));
		Assert.Equal(6, Module1.GetStateSix(null));
		Assert.False(Module1.IsStateAlwaysFalse(null));
	}

	[Fact]
	public void ContainerBookkeeping()
	{
		long place = 5L;
		var container = new std._Container_base12();
		var parent = new std._Container_base12();
		var iterator = new std._Iterator_base12();

		Assert.True(Module1.PlacementNew(8ul, &place) == &place);
		*((long*)(&container)) = 7L;
		*((long*)(&parent)) = 9L;
		// The container's pointer becomes 0 rather than the parent's 9, while the iterator does
		// take the parent's 9.
		Module1.AssignContainerBase(&container, &parent);
		Assert.Equal(0L, *((long*)(&container)));
		Module1.CopyIteratorBase(&iterator, &parent);
		Assert.Equal(9L, *((long*)(&iterator)));
		// Each maximum is the largest count whose byte size fits in 64 bits, for elements of 48
		// and 32 bytes.
		Assert.Equal(ulong.MaxValue / 48ul, Module1.GetDongleMaxSize(null));
		Assert.Equal(ulong.MaxValue / 32ul, Module1.GetVectorMaxSize(null));
	}

	[Fact]
	public void CopyIteratorBaseWithNullParent()
	{
		var iterator = new std._Iterator_base12();

		*((long*)(&iterator)) = 3L;
		Module1.CopyIteratorBase(&iterator, null);
		Assert.Equal(3L, *((long*)(&iterator)));
	}

	private static string Text(std.WideString* d)
	{
		var chars = (((ulong*)(d))[3] < 8ul) ? (char*)(d) : *((char**)(d));
		var size = (int)(((ulong*)(d))[2]);

		Assert.Equal('\0', chars[size]);

		return new string(chars, 0, size);
	}

	private static string Text(std.NarrowString* d)
	{
		var bytes = (((ulong*)(d))[3] < 16ul) ? (sbyte*)(d) : *((sbyte**)(d));
		var size = (int)(((ulong*)(d))[2]);

		Assert.Equal(0, bytes[size]);

		return new string(bytes, 0, size, Encoding.Latin1);
	}

	// An inline narrow string, one byte a character.
	private static void Narrow(std.NarrowString* d, string text)
	{
		// All 32 bytes are cleared so no old pointer or size remains. Capacity 15 marks the buffer
		// inline, which limits text to 15 characters.
		new Span<byte>(d, 32).Clear();

		for (var pos = 0; pos < text.Length; ++pos)
		{
			((sbyte*)(d))[pos] = (sbyte)(text[pos]);
		}

		((ulong*)(d))[2] = (ulong)(text.Length);
		((ulong*)(d))[3] = 15ul;
	}

	// Links "a" at the root, "c" on its right and "b" on the left of "c" to the tree's head.
	private static void LinkKeys(std.StringMap* d)
	{
		// The head's left and right links point at the smallest and largest keys, a and c, and its
		// parent link at the root a. The size at 8 is set to 3.
		var head = *((std.StringMapNode**)(d));
		var a = Node(head, head, "a");
		var c = Node(a, head, "c");

		((std.StringMapNode**)(head))[0] = ((std.StringMapNode**)(head))[1] = a;
		((std.StringMapNode**)(head))[2] = ((std.StringMapNode**)(a))[2] = c;
		((std.StringMapNode**)(c))[0] = Node(c, head, "b");
		((ulong*)(d))[1] = 3ul;
	}

	private static std.StringMapNode* Node(std.StringMapNode* parent, std.StringMapNode* head, string key)
	{
		// Missing children point at the head, and the color and is-nil bytes are 0. The key goes
		// at 32 and an empty value string at 64.
		var node = (sbyte*)(Module1.Allocate(1ul, 96ul, true));

		((std.StringMapNode**)(node))[0] = ((std.StringMapNode**)(node))[2] = head;
		((std.StringMapNode**)(node))[1] = parent;
		node[24] = node[25] = 0;
		Narrow((std.NarrowString*)(node + 32), key);
		Narrow((std.NarrowString*)(node + 64), "");

		return (std.StringMapNode*)(node);
	}

	// A head and two nodes in a ring, next at 0 and prev at 8.
	private static void NodeList(sbyte* d)
	{
		// Node 0 is the head. Each next link points one place on and each prev one place back
		// around the ring. The size at 8 is 2, which leaves out the head.
		var nodes = stackalloc sbyte*[3];

		for (var pos = 0; pos < 3; ++pos)
		{
			nodes[pos] = (sbyte*)(Module1.Allocate(1ul, 56ul, true));
		}

		for (var pos = 0; pos < 3; ++pos)
		{
			((sbyte**)(nodes[pos]))[0] = nodes[(pos + 1) % 3];
			((sbyte**)(nodes[pos]))[1] = nodes[(pos + 2) % 3];
		}

		((sbyte**)(d))[0] = nodes[0];
		((ulong*)(d))[1] = 2ul;
	}

	private static void HashTable(sbyte* d)
	{
		*((float*)(d)) = 1f;
		NodeList(d + 8);
		Slots((sbyte**)(d + 24));
		((ulong*)(d))[6] = 1ul;
		((ulong*)(d))[7] = 2ul;
	}

	// A vector of two 8-byte slots with room for four.
	private static void Slots(sbyte** d)
	{
		d[0] = (sbyte*)(Module1.Allocate(4ul, 8ul, true));
		// Last is two slots in, and end is four slots in.
		d[1] = d[0] + 16;
		d[2] = d[0] + 32;
	}

	private static byte[] Snapshot(void* d, int size)
	{
		return new ReadOnlySpan<byte>(d, size).ToArray();
	}

	private static bool Zero(void* d, int size)
	{
		return new ReadOnlySpan<byte>(d, size).IndexOfAnyExcept((byte)(0)) < 0;
	}
}
