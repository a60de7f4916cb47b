/*
 * Runs Module1 on hand-built native data. It looks up worksheet titles in a small feed, grows a
 * native wide string past its inline buffer and frees its block, then copies a two-element dongle
 * list laid out by hand and frees both lists.
 */
using System;
using Google.GData.Spreadsheets;

internal static unsafe class Example
{
	private static void Main()
	{
		var wsFeed = new WorksheetFeed();

		foreach (var title in new[] { "Summary", "Sales", "sales" })
		{
			var entry = new WorksheetEntry();

			entry.Title.Text = title;
			wsFeed.Entries.Add(entry);
		}

		Console.WriteLine("worksheet \"sales\": " + (Module1.FindWorksheetEntry(wsFeed, "sales")?.Title.Text ?? "none"));
		Console.WriteLine("worksheet \"Totals\": " + (Module1.FindWorksheetEntry(wsFeed, "Totals")?.Title.Text ?? "none"));

		// 32 zero bytes are an empty string.
		var text = new std.WideString();

		foreach (var ch in "dongle list")
		{
			Module1.AppendToString(&text, ch);
		}

		// Past 7 characters the string lives in a block whose pointer is its first field.
		var chars = Module1.GetStringBuffer((std.WideStringIterator*)(&text));

		// Index 2 of the string holds the size, 11 here. Index 3 holds the capacity, and the block
		// has room for capacity + 1 characters, so the free passes that count.
		Console.WriteLine("wide string: " + new string(chars, 0, (int)(((ulong*)(&text))[2])));
		Module1.DeallocateChars(null, chars, ((ulong*)(&text))[3] + 1ul);

		var source = new uc.Dongle.DonglePropsList();
		// These are two 48-byte records. The ids go at byte 0 and byte 48 (long index 6), and both
		// the last and end pointers sit 96 bytes in.
		var first = Module1.AllocateDongleProperties((std.hm*)(null), 2ul);

		((long*)(first))[0] = 1001L;
		((long*)(first))[6] = 1002L;
		((sbyte**)(&source))[0] = (sbyte*)(first);
		((sbyte**)(&source))[1] = ((sbyte**)(&source))[2] = (sbyte*)(first) + 96;

		var copy = new uc.Dongle.DonglePropsList();

		Module1.AssignDonglePropsList(&copy, &source);

		for (var pos = 0ul; pos < 2ul; ++pos)
		{
			Console.WriteLine($"dongle {pos} of the copy: id {*(long*)(Module1.GetDongleAt((std.DongleVector*)(&copy), pos))}");
		}

		Module1.ClearDonglePropsList(&copy);
		Module1.ClearDonglePropsList(&source);
	}
}
