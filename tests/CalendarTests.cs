/*
 * Checks Calendar text through the CALENDAR script command and through direct calls. The command
 * accepts the date and size words in either order. Trailing arguments give the first weekday, the
 * mark flag, and day–message pairs. The direct helper splits the result on CRLF, so each array
 * index is a row: title, weekday header, then one row per week, shifted down by one when a border
 * row is drawn. The tests cover weekday shift, the mark on the chosen day, and notices.
 */
using System;
using Calrizo.Common.UnicodeIcons;
using Xunit;
using static Calrizo.Tests.Script;

namespace Calrizo.Tests
{
	public class CalendarTests
	{
		private static readonly DateTime Date = new DateTime(2026, 3, 14);

		/// <summary>
		/// Splitting on "\r\n" means index 0 is the first printed row and every later index is one
		/// row lower.
		/// </summary>
		private static string[] Calendar(UnicodeIcons.CalendarSize size, DayOfWeek first, DateTime date, bool mark, params UnicodeIcons.CalendarNotice[] notices)
		{
			return UnicodeIcons.Calendar(size, first, date, mark, notices).Split(new[] { "\r\n" }, StringSplitOptions.None);
		}

		[Fact]
		public void TinyCalendarCommand()
		{
			// TINY draws no border and uses two-letter day names, with no mark on the date.
			Script s = new Script().Run("CALENDAR", "2026-03-14", "TINY");
			Assert.Equal(Printed("     March 2026", "Su Mo Tu We Th Fr Sa", " 1  2  3  4  5  6  7", " 8  9 10 11 12 13 14",
				"15 16 17 18 19 20 21", "22 23 24 25 26 27 28", "29 30 31"), s.Out);
		}

		[Fact]
		public void SmallCalendarCommand()
		{
			Script s = new Script().Run("CALENDAR", "SMALL", "2026-03-14");
			Assert.Equal(Printed(
				"┌─────────────────────────────┐",
				"│         March 2026          │",
				"│ Sun Mon Tue Wed Thu Fri Sat │",
				"│   1   2   3   4   5   6   7 │",
				"│   8   9  10  11  12  13 [14]│",
				"│  15  16  17  18  19  20  21 │",
				"│  22  23  24  25  26  27  28 │",
				"│  29  30  31                 │",
				"└─────────────────────────────┘"), s.Out);
		}

		[Fact]
		public void LargeCalendarCommand()
		{
			// Notices come in day–message pairs. A literal \n in a message starts a continuation
			// line that is indented under the message text. The footer lists notices in argument
			// order, and each notice's day gets a trailing asterisk in the grid.
			Script s = new Script().Run("CALENDAR", "2026-03-14", "LARGE", "MON", "TRUE", "14", "Dentist", "3", @"Pay rent\nand bills");
			Assert.Equal(Printed(
				"╔════════════════════════════════════╗",
				"║             March 2026             ║",
				"║ Mon  Tue  Wed  Thu  Fri  Sat  Sun  ║",
				"║                                 1  ║",
				"║   2    3*   4    5    6    7    8  ║",
				"║   9   10   11   12   13  [14]* 15  ║",
				"║  16   17   18   19   20   21   22  ║",
				"║  23   24   25   26   27   28   29  ║",
				"║  30   31                           ║",
				"╟────────────────────────────────────╢",
				"║ 14: Dentist                        ║",
				"║ 3: Pay rent                        ║",
				"║    and bills                       ║",
				"╚════════════════════════════════════╝"), s.Out);
			// A date that cannot be parsed makes the script exit with code 1.
			s.Run("CALENDAR", "someday");
			Assert.Equal(1, s.Exit);
		}

		[Fact]
		public void FirstDayShiftsTheGrid()
		{
			string[] lines = Calendar(UnicodeIcons.CalendarSize.Small, DayOfWeek.Wednesday, Date, false);
			Assert.Equal("We Th Fr Sa Su Mo Tu", lines[1]);
			// Columns are three characters wide. The first of the month lands in the fifth column
			// when Wednesday comes first, so the row starts with 4 × 3 = 12 spaces, then " 1",
			// giving 13 spaces before the digit.
			Assert.Equal(new string(' ', 13) + "1  2  3", lines[2]);
		}

		[Fact]
		public void MarkOnlyWhenAskedAndNotOnTheBareMonth()
		{
			// Index 4 is the second week row under the border, title and header rows. Without the
			// mark flag, 14 is drawn with plain spaces.
			Assert.Contains("  14 ", Calendar(UnicodeIcons.CalendarSize.Normal, DayOfWeek.Sunday, Date, false)[4]);
			Assert.Contains("[ 5]", Calendar(UnicodeIcons.CalendarSize.Normal, DayOfWeek.Sunday, new DateTime(2026, 3, 5), true)[3]);
			// The Small size never draws brackets, even when the mark flag is true.
			Assert.DoesNotContain("[", string.Join("", Calendar(UnicodeIcons.CalendarSize.Small, DayOfWeek.Sunday, Date, true)));
		}

		[Fact]
		public void NoticesFlagTheirDaysAndAreListedInOrder()
		{
			// Day 40 has no cell in the month, so it flags nothing, yet it is still listed. The
			// notices are not sorted by day.
			UnicodeIcons.CalendarNotice[] notices = {
				new UnicodeIcons.CalendarNotice(40, "Nowhere"),
				new UnicodeIcons.CalendarNotice(14, "b"),
				new UnicodeIcons.CalendarNotice(3, "a") };
			string[] lines = Calendar(UnicodeIcons.CalendarSize.ExtraLarge, DayOfWeek.Sunday, Date, false, notices);
			Assert.Equal("║   1    2    3*   4    5    6    7  ║", lines[3]);
			Assert.Equal("║   8    9   10   11   12   13   14* ║", lines[4]);
			Assert.Equal(new[] { "║ 40: Nowhere                        ║", "║ 14: b                              ║", "║ 3: a                               ║" }, new[] { lines[9], lines[10], lines[11] });
			// At Normal size the same notices add no asterisks to the grid.
			Assert.DoesNotContain("*", string.Join("", Calendar(UnicodeIcons.CalendarSize.Normal, DayOfWeek.Sunday, Date, false, notices)));
		}
	}
}
