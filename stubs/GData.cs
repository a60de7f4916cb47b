// Stand-in for the GData spreadsheet client: feeds whose entries their caller fills, each entry
// with a title.
using System.Collections.Generic;

namespace Google.GData.Spreadsheets
{
	internal class SpreadsheetFeed
	{
		internal List<SpreadsheetEntry> Entries = new List<SpreadsheetEntry>();
	}

	internal class WorksheetFeed
	{
		internal List<WorksheetEntry> Entries = new List<WorksheetEntry>();
	}

	internal class SpreadsheetEntry
	{
		internal EntryTitle Title = new EntryTitle();
	}

	internal class WorksheetEntry
	{
		internal EntryTitle Title = new EntryTitle();
	}

	internal class EntryTitle
	{
		internal string Text;
	}
}
