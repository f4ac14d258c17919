/*
 * Exercises every icon, notice and layout command of the script executable through the Run helper,
 * then calls the matching UnicodeIcons methods directly for the edge cases. Script output is
 * compared with Printed, which gives CRLF-joined lines plus a final CRLF. Direct results are
 * compared with Lines, which has no final line break. One test instead reads exit codes and both
 * streams to check how failures are reported.
 */
using Calrizo.Common.UnicodeIcons;
using Xunit;
using static Calrizo.Tests.Script;

namespace Calrizo.Tests
{
	public class IconsTests
	{
		private readonly Script script = new Script();

		/// <summary>
		/// Fails the test at once on a nonzero exit, so every compared output comes from a
		/// successful run.
		/// </summary>
		private string Run(params string[] args)
		{
			script.Run(args);
			Assert.Equal(0, script.Exit);
			return script.Out;
		}

		[Fact]
		public void WordBoxWithAndWithoutBorderCount()
		{
			// A leading number is taken as the border count (2 and 5 give double lines) and not
			// printed. One text line sits beside the middle row, and three lines fill top, middle
			// and bottom.
			Assert.Equal(Printed("┌──┐ a", "│OK│ b", "└──┘ c"), Run("WORDBOX", "OK", "a", "b", "c"));
			Assert.Equal(Printed("╔══╗", "║Hi║ one", "╚══╝"), Run("WORDBOX", "Hi", "5", "one"));
			Assert.Equal(Printed("╔══╗", "║OK║", "╚══╝"), Run("WORDBOX", "OK", "2"));
			Assert.Equal(Printed("┌─┐ top", "│X│", "└─┘ bottom"), Run("CHARBOX", "X", "top", "bottom"));
		}

		[Fact]
		public void CharacterIcons()
		{
			Assert.Equal(Printed("┌─┐", "│i│ hello", "└─┘"), Run("INFOICON", "hello"));
			Assert.Equal(Printed("╔═╗", "║i║", "╚═╝"), Run("INFOICON", "2"));
			// Two text lines go beside the top and bottom rows, leaving the middle row bare.
			Assert.Equal(Printed("╔═╗ Hey", "║!║", "╚═╝ you"), Run("EXCLAIMICON", "2", @"Hey\nyou"));
			Assert.Equal(Printed("┌─┐ a", "│?│ b", "└─┘ c"), Run("QUESTIONICON", @"a\nb\nc"));
			// The inner width is the longest line plus one space on each side: "world!" is 6
			// characters, so the width is 8.
			Assert.Equal(Printed("╔════════╗", "║ Hello  ║", "║ world! ║", "╚════════╝"), Run("WRAPPERBOX", "2", @"Hello\nworld!"));
		}

		[Fact]
		public void Notices()
		{
			// Without a count, FAIL, WARN and STOP draw double borders, and PASS, DONE and NOTE
			// draw single ones.
			Assert.Equal(Printed("╔════╗ a", "║FAIL║ b", "╚════╝ c"), Run("FAILNOTICE", "a", "b", "c"));
			Assert.Equal(Printed("┌────┐", "│PASS│ a", "└────┘"), Run("PASSNOTICE", "a"));
			Assert.Equal(Printed("╔════╗ a", "║WARN║", "╚════╝ b"), Run("WARNNOTICE", "a", "b"));
			Assert.Equal(Printed("┌────┐", "│DONE│ d", "└────┘"), Run("DONENOTICE", "d"));
			Assert.Equal(Printed("┌────┐", "│NOTE│ n", "└────┘"), Run("NOTICE", "n"));
			Assert.Equal(Printed("╔════╗", "║STOP║ s", "╚════╝"), Run("STOPSIGN", "s"));
		}

		[Fact]
		public void AnnouncementsBannerAndDividers()
		{
			string line = new string('═', 30);
			// Each line is centred in the given width with no right padding: (30 − 5) / 2 = 12
			// spaces before "Title" and (30 − 3) / 2 = 13 before "Sub".
			Assert.Equal(Printed(line, "            Title", "             Sub", line), Run("ANNOUNCE", "Title", "Sub", "30"));
			Assert.StartsWith(new string('═', 78) + "\r\n", Run("ANNOUNCE", "Title", "Sub"));
			// The caption sits in the top border. The inner width of 15 comes from the
			// 13-character message plus one space on each side, and the top rule is filled out to
			// match.
			Assert.Equal(Printed("╔═ Licensee ════╗", "║ Not Activated ║", "╚═══════════════╝"), Run("ANNOUNCEMENTBOX", "Licensee", "Not Activated"));
			// The default total width is 78, so 76 characters sit inside the corners: 37 + 2 + 37
			// centres "Hi".
			Assert.Equal(Printed("╔" + new string('═', 76) + "╗", "║" + new string(' ', 37) + "Hi" + new string(' ', 37) + "║", "╚" + new string('═', 76) + "╝"), Run("BANNER", "Hi"));
			Assert.Equal(Printed(new string('─', 78)), Run("DIVIDER"));
			Assert.Equal(Printed(new string('═', 10)), Run("DIVIDER", "DOUBLE", "10"));
			Assert.Equal(Printed(new string('─', 5)), Run("DIVIDER", "5"));
		}

		[Fact]
		public void DividerBoxAutoAndFixedLength()
		{
			// With TRUE, the first row is a header under a double rule and later rows are split by
			// single rules. A \n inside a cell adds a row line, and each column is as wide as its
			// widest cell plus padding.
			Assert.Equal(Printed(
				"┌────────┬────────┐",
				"│ Name   │ Value  │",
				"╞════════╪════════╡",
				"│ Apples │ Red    │",
				"│        │ Green  │",
				"├────────┼────────┤",
				"│ Pears  │ Yellow │",
				"└────────┴────────┘"), Run("DIVIDERBOX", "TRUE", "Name", "Value", "Apples", @"Red\nGreen", "Pears", "Yellow"));
			// With a leading 20, the box is exactly 20 characters wide. The first column fits "a",
			// and the last column takes the rest: 1 + 3 + 1 + 14 + 1. F means no header row.
			Assert.Equal(Printed(
				"┌───┬──────────────┐",
				"│ a │ b            │",
				"├───┼──────────────┤",
				"│ c │ d            │",
				"└───┴──────────────┘"), Run("DIVIDERBOX", "20", "F", "a", "b", "c", "d"));
		}

		[Fact]
		public void PadSidesAndBulletLine()
		{
			// Padding 3 characters out to 10 leaves 7 to add: the left side gets the smaller half
			// (3) and the right side gets 4. The fill defaults to a space.
			Assert.Equal(Printed("***abc****"), Run("PADSIDES", "abc", "10", "*"));
			Assert.Equal(Printed("   abc    "), Run("PADSIDES", "abc", "10"));
			// Each indent level adds two spaces. Continuation lines line up under the text, not
			// under the bullet.
			Assert.Equal(Printed("  ° Hello", "    there"), Run("BULLETLINE", "1", @"Hello\nthere"));
			Assert.Equal(Printed("° text"), Run("BULLETLINE", "text"));
			Assert.Equal(Printed("    ► arrow"), Run("BULLETLINE", "ARROW", "2", "arrow"));
		}

		[Fact]
		public void JustifiedString()
		{
			// Lines are filled greedily to 20 characters, and the 19-character lines get their one
			// extra space in the leftmost gap. The last line is left unjustified.
			Assert.Equal(Printed("The  quick brown fox", "jumps  over the lazy", "dog"), Run("JUSTIFIEDSTRING", "20", "The quick brown fox jumps over the lazy dog"));
			Assert.Equal(Printed("short text"), Run("JUSTIFIEDSTRING", "short text"));
		}

		[Fact]
		public void PadVerticalForms()
		{
			// T pads every line to the widest width ("c "), then blank rows of that width are
			// added below to reach 4 rows.
			Assert.Equal(Printed("ab", "c ", "  ", "  "), Run("PADVERTICAL", "TOP", "T", "4", @"ab\nc"));
			Assert.Equal(Printed("", "", "x"), Run("PADVERTICALBOTTOM", "3", "x"));
			// Centring one line in 4 rows puts 1 blank row above and 2 below, so the odd row goes
			// under the text.
			Assert.Equal(Printed("", "x", "", ""), Run("PADVERTICALCENTER", "4", "x"));
		}

		[Fact]
		public void MultiLineComboAndProgress()
		{
			// Blocks sit side by side with one space between them, each padded to its own width
			// and aligned at the top. That padding is why the third row ends with trailing spaces.
			Assert.Equal(Printed("a dd e", "b    f", "c     "), Run("MULTILINECOMBO", "TOP", @"a\nb\nc", "dd", @"e\nf"));
			// 42% of 20 cells is 8.4, which becomes 8 filled and 12 empty. The leading carriage
			// return and the missing newline let each update overwrite the same console line.
			Assert.Equal("\r" + new string('█', 8) + new string('░', 12) + "  42%", Run("PROGRESSINDICATOR", "42", "20"));
		}

		[Fact]
		public void UnknownCommandOrBadArgumentStops()
		{
			// An unknown command writes nothing to stdout and a STOP sign to stderr. A bad number
			// instead prints the exception name on stdout. Both exit with code 1.
			script.Run("NOSUCHCOMMAND");
			Assert.Equal(1, script.Exit);
			Assert.Equal("", script.Out);
			Assert.Contains("║STOP║", script.Err);
			script.Run("PADSIDES", "abc", "wide");
			Assert.Equal(1, script.Exit);
			Assert.Contains("FormatException", script.Out);
		}

		[Fact]
		public void LinesSpreadBesideAnIcon()
		{
			// "\r\n" and "\n" both split lines. A fourth line continues below the icon, indented
			// by the icon's width plus one space.
			Assert.Equal(Lines("┌─┐ a", "│i│ b", "└─┘ c", "    d"), UnicodeIcons.InfoIcon("a\r\nb\nc\nd"));
			Assert.Equal(Lines("╔════╗ a", "║STOP║", "╚════╝ b"), UnicodeIcons.StopSign("a", "b"));
			// An empty middle string leaves the row beside the box bare, with no trailing space.
			Assert.Equal(Lines("┌──┐ a", "│OK│", "└──┘ c"), UnicodeIcons.WordBox("OK", 1, "a", "", "c"));
		}

		[Fact]
		public void JustificationWidensLeftmostGapsAndKeepsParagraphs()
		{
			// "a b c dd" is 8 characters, so the 2 spare spaces go one each to the two leftmost
			// gaps.
			Assert.Equal(Lines("a  b  c dd", "ee"), UnicodeIcons.JustifiedString(10, "a b c dd ee"));
			// A word longer than the width is not broken; it stays whole on its own line.
			Assert.Equal(Lines("abcdefgh", "ij"), UnicodeIcons.JustifiedString(5, "abcdefgh ij"));
			// A newline ends a paragraph, and a paragraph's last line is never justified. "cc dd"
			// is 5 characters, so it gains one space to reach 6.
			Assert.Equal(Lines("aa bb", "cc  dd", "ee"), UnicodeIcons.JustifiedString(6, "aa bb\ncc dd ee"));
		}

		[Fact]
		public void VerticalPadding()
		{
			Assert.Equal(Lines("", "x", "", ""), UnicodeIcons.PadVertical(UnicodeIcons.VerticalJustification.VcentreJusify, false, 4, "x"));
			Assert.Equal(Lines("   ", "ab ", "abc"), UnicodeIcons.PadVertical(UnicodeIcons.VerticalJustification.BottomJustify, true, 3, "ab\nabc"));
			// Input that already fills the rows comes back unchanged, keeping its bare "\n" rather
			// than CRLF.
			Assert.Equal("ab\nc", UnicodeIcons.PadVertical(UnicodeIcons.VerticalJustification.TopJustify, true, 2, "ab\nc"));
		}

		[Fact]
		public void DividerBoxHeaderAndGrowth()
		{
			UnicodeIcons.Announcement[] rows = { new UnicodeIcons.Announcement("T", "a long message") };
			// The requested length of 10 is too small for the message, so the box grows to fit the
			// content.
			Assert.Equal(Lines("┌───┬────────────────┐", "│ T │ a long message │", "└───┴────────────────┘"), UnicodeIcons.DividerBox(10, true, rows));
			rows = new UnicodeIcons.Announcement[] { new UnicodeIcons.Announcement("H", "M"), new UnicodeIcons.Announcement("a", "b"), new UnicodeIcons.Announcement("c", "d") };
			// Splitting on '\n' leaves each line's '\r' in place. Index 2 is the header's double
			// rule and index 4 is the single rule between data rows.
			string[] box = UnicodeIcons.DividerBox(true, rows).Split('\n');
			Assert.Equal("╞═══╪═══╡\r", box[2]);
			Assert.Equal("├───┼───┤\r", box[4]);
		}

		[Fact]
		public void PadSidesGivesTheLeftTheSmallerHalf()
		{
			// Each line is padded on its own, and a line longer than the width is left untouched.
			Assert.Equal(Lines("-ab--", "abcdef", "--a--"), UnicodeIcons.PadSides("ab\nabcdef\na", 5, '-'));
		}
	}
}
