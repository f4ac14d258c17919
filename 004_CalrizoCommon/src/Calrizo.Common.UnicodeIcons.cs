using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Calrizo.Common.UnicodeIcons
{
	/// <summary>
	/// Renders icons, boxes, lines, calendars and bar graphs as text made of Unicode characters.
	/// Lines of a rendered icon are joined with "\r\n", with no line break at the very end.
	/// </summary>
	public class UnicodeIcons : ActivatedObject
	{
		#region nested types

		/// <summary>
		/// Where a text stands when empty lines are added to it.
		/// </summary>
		public enum VerticalJustification { TopJustify, VcentreJusify, BottomJustify }

		/// <summary>
		/// The line a divider is drawn with.
		/// </summary>
		public enum DividerTypes { Single, Double }

		/// <summary>
		/// Small is the bare month, Normal a boxed month that can mark a date, ExtraLarge adds notices.
		/// </summary>
		public enum CalendarSize { Small, Normal, ExtraLarge }

		/// <summary>
		/// The layout of a bar graph.
		/// </summary>
		public enum GraphType { HorizontalWide, HorizontalNarrow, Vertical }

		/// <summary>
		/// The order in which the units of a bar graph are drawn.
		/// </summary>
		public enum BarGraphSortingStyle { NoSort, AmountAscending, AmountDescending, Alphabetically }

		/// <summary>
		/// One bar of a bar graph: its category and its length in characters.
		/// </summary>
		public class GraphUnit
		{
			private string category;
			private int value;

			/// <summary>
			/// A bar named category, value characters long.
			/// </summary>
			public GraphUnit(string category, int value)
			{
				this.category = category;
				this.value = value;
			}

			/// <summary>
			/// The name of the bar.
			/// </summary>
			public string Category { get { return category; } }

			/// <summary>
			/// The length of the bar in characters.
			/// </summary>
			public int Value { get { return value; } }

			/// <summary>
			/// The text shown for the unit in a list, such as "Apples (12)".
			/// </summary>
			public string GraphUnitProperty { get { return category + " (" + value + ")"; } }
		}

		/// <summary>
		/// A message for one day of a calendar's month.
		/// </summary>
		public class CalendarNotice
		{
			private int target;
			private string message;

			/// <summary>
			/// A message for the day of the month target.
			/// </summary>
			public CalendarNotice(int target, string message)
			{
				this.target = target;
				this.message = message;
			}

			/// <summary>
			/// The day of the month.
			/// </summary>
			public int Target { get { return target; } }

			/// <summary>
			/// The message for that day.
			/// </summary>
			public string Message { get { return message; } }

			/// <summary>
			/// The text shown for the notice in a list and under a calendar, such as "14: Dentist".
			/// </summary>
			public string Notice { get { return target + ": " + message; } }
		}

		/// <summary>
		/// A row of a divider box: a title and its message.
		/// </summary>
		public class Announcement
		{
			private string title;
			private string message;

			/// <summary>
			/// A row with title on the left and message on the right.
			/// </summary>
			public Announcement(string title, string message)
			{
				this.title = title;
				this.message = message;
			}

			/// <summary>
			/// The left column's text.
			/// </summary>
			public string Title { get { return title; } }

			/// <summary>
			/// The right column's text.
			/// </summary>
			public string Message { get { return message; } }
		}

		#endregion

		#region private members

		private const string NEWLINE = "\r\n";
		private const int DEFAULT_LENGTH = 78;
		private static char m_narrowGraphCharacter = '\u25AC';

		// top left, top right, bottom left, bottom right, horizontal, vertical; single then double
		private static readonly string[] BOX = { "┌┐└┘─│", "╔╗╚╝═║" };

		static UnicodeIcons()
		{
			ClassChecksum = 7919;
		}

		private static string[] lines(string text)
		{
			return (text ?? "").Replace("\r\n", "\n").Split('\n');
		}

		private static string join(ArrayList rows)
		{
			return string.Join(NEWLINE, (string[]) rows.ToArray(typeof(string)));
		}

		private static string join(string[] rows)
		{
			return string.Join(NEWLINE, rows);
		}

		private static int widest(string[] rows)
		{
			int max = 0;
			foreach (string row in rows)
				max = Math.Max(max, row.Length);
			return max;
		}

		private static char box(int borders, int part)
		{
			return BOX[borders > 1 ? 1 : 0][part];
		}

		private static string centre(string line, int width, char padChar)
		{
			if (line.Length >= width)
				return line;
			int left = (width - line.Length) / 2;
			return new string(padChar, left) + line + new string(padChar, width - line.Length - left);
		}

		private static string[] spread(string text)
		{
			string[] l = lines(text);
			if (l.Length == 1)
				return new string[] { "", l[0], "" };
			if (l.Length == 2)
				return new string[] { l[0], "", l[1] };
			return new string[] { l[0], l[1], string.Join(NEWLINE, l, 2, l.Length - 2) };
		}

		private static string spreadBox(string innerWord, int borders, string text)
		{
			string[] l = spread(text);
			return WordBox(innerWord, borders, l[0], l[1], l[2]);
		}

		// A box of the given borders around rows, each padded with spaces to the box's inside width.
		private static ArrayList framed(int borders, int inner, string[] rows)
		{
			ArrayList result = new ArrayList();
			result.Add(box(borders, 0) + new string(box(borders, 4), inner) + box(borders, 1));
			foreach (string row in rows)
				result.Add(box(borders, 5) + row.PadRight(inner) + box(borders, 5));
			result.Add(box(borders, 2) + new string(box(borders, 4), inner) + box(borders, 3));
			return result;
		}

		#endregion

		#region icons with text beside them

		/// <summary>
		/// A three-row box around innerWord with lineOne, lineTwo and lineThree one space to the right
		/// of its top, middle and bottom rows. Lines past the third continue below the box, indented by
		/// the box's width plus one; innerWord is one line.
		/// </summary>
		public static string WordBox(string innerWord, int borders, string lineOne, string lineTwo, string lineThree)
		{
			innerWord = innerWord ?? "";
			ArrayList text = new ArrayList();
			text.AddRange(lines(lineOne));
			text.AddRange(lines(lineTwo));
			text.AddRange(lines(lineThree));
			while (text.Count > 3 && (string) text[text.Count - 1] == "")
				text.RemoveAt(text.Count - 1);

			string horizontal = new string(box(borders, 4), innerWord.Length);
			string[] rows = {
				box(borders, 0) + horizontal + box(borders, 1),
				box(borders, 5) + innerWord + box(borders, 5),
				box(borders, 2) + horizontal + box(borders, 3) };
			string indent = new string(' ', innerWord.Length + 3);

			ArrayList result = new ArrayList();
			for (int i = 0; i < text.Count; i++)
			{
				string line = (string) text[i];
				string start = i < 3 ? rows[i] + " " : indent;
				result.Add(line == "" ? start.TrimEnd() : start + line);
			}
			return join(result);
		}

		/// <summary>
		/// An "i" in a box with the text beside it: one line beside the middle row, two beside the top
		/// and bottom rows, three or more from the top row down.
		/// </summary>
		public static string InfoIcon(int borders, string text)
		{
			return spreadBox("i", borders, text);
		}

		/// <summary>
		/// InfoIcon with one border.
		/// </summary>
		public static string InfoIcon(string text)
		{
			return InfoIcon(1, text);
		}

		/// <summary>
		/// A "!" in a box with the text spread beside it as InfoIcon does.
		/// </summary>
		public static string ExclaimIcon(int borders, string text)
		{
			return spreadBox("!", borders, text);
		}

		/// <summary>
		/// ExclaimIcon with one border.
		/// </summary>
		public static string ExclaimIcon(string text)
		{
			return ExclaimIcon(1, text);
		}

		/// <summary>
		/// A "?" in a box with the text spread beside it as InfoIcon does.
		/// </summary>
		public static string QuestionIcon(int borders, string text)
		{
			return spreadBox("?", borders, text);
		}

		/// <summary>
		/// FAIL in a double box with three lines beside it.
		/// </summary>
		public static string FailNotice(string lineOne, string lineTwo, string lineThree)
		{
			return WordBox("FAIL", 2, lineOne, lineTwo, lineThree);
		}

		/// <summary>
		/// PASS in a single box with three lines beside it.
		/// </summary>
		public static string PassNotice(string lineOne, string lineTwo, string lineThree)
		{
			return WordBox("PASS", 1, lineOne, lineTwo, lineThree);
		}

		/// <summary>
		/// WARN in a double box with three lines beside it.
		/// </summary>
		public static string WarnNotice(string lineOne, string lineTwo, string lineThree)
		{
			return WordBox("WARN", 2, lineOne, lineTwo, lineThree);
		}

		/// <summary>
		/// DONE in a single box with three lines beside it.
		/// </summary>
		public static string DoneNotice(string lineOne, string lineTwo, string lineThree)
		{
			return WordBox("DONE", 1, lineOne, lineTwo, lineThree);
		}

		/// <summary>
		/// NOTE in a single box with three lines beside it.
		/// </summary>
		public static string Notice(string lineOne, string lineTwo, string lineThree)
		{
			return WordBox("NOTE", 1, lineOne, lineTwo, lineThree);
		}

		/// <summary>
		/// STOP in a double box with three lines beside it.
		/// </summary>
		public static string StopSign(string lineOne, string lineTwo, string lineThree)
		{
			return WordBox("STOP", 2, lineOne, lineTwo, lineThree);
		}

		/// <summary>
		/// STOP in a double box with the text spread beside it as InfoIcon does.
		/// </summary>
		public static string StopSign(string text)
		{
			return spreadBox("STOP", 2, text);
		}

		/// <summary>
		/// STOP in a double box with the two texts spread beside it as InfoIcon spreads two lines.
		/// </summary>
		public static string StopSign(string lineOne, string lineTwo)
		{
			return StopSign(lineOne + NEWLINE + lineTwo);
		}

		#endregion

		#region boxes and lines

		/// <summary>
		/// A double box with the title set into its top border and the text's lines inside, one space
		/// from each side; the box is as wide as the wider of the title and the text.
		/// </summary>
		public static string AnnouncementBox(string title, string text)
		{
			title = title ?? "";
			string[] rows = lines(text);
			int inner = Math.Max(widest(rows) + 2, title.Length + 4);
			for (int i = 0; i < rows.Length; i++)
				rows[i] = " " + rows[i];
			ArrayList result = framed(2, inner, rows);
			result[0] = "╔═ " + title + " " + new string('═', inner - title.Length - 3) + "╗";
			return join(result);
		}

		/// <summary>
		/// A box fitted around the text's lines, one space from each side.
		/// </summary>
		public static string WrapperBox(int borders, string text)
		{
			string[] rows = lines(text);
			int inner = widest(rows) + 2;
			for (int i = 0; i < rows.Length; i++)
				rows[i] = " " + rows[i];
			return join(framed(borders, inner, rows));
		}

		/// <summary>
		/// A double box 78 characters wide, or wider where a line needs it, with each line centred.
		/// </summary>
		public static string Banner(string text)
		{
			string[] rows = lines(text);
			int inner = Math.Max(DEFAULT_LENGTH - 2, widest(rows) + 2);
			for (int i = 0; i < rows.Length; i++)
				rows[i] = centre(rows[i], inner, ' ');
			return join(framed(2, inner, rows));
		}

		/// <summary>
		/// A line of length single or double horizontal characters.
		/// </summary>
		public static string Divider(DividerTypes type, int length)
		{
			return new string(type == DividerTypes.Double ? '═' : '─', length);
		}

		/// <summary>
		/// The two lines centred between two double dividers 78 characters long.
		/// </summary>
		public static string Announce(string lineOne, string lineTwo)
		{
			return Announce(lineOne, lineTwo, DEFAULT_LENGTH);
		}

		/// <summary>
		/// The two lines centred between two double dividers length characters long.
		/// </summary>
		public static string Announce(string lineOne, string lineTwo, int length)
		{
			ArrayList result = new ArrayList();
			result.Add(Divider(DividerTypes.Double, length));
			foreach (string line in lines(lineOne + NEWLINE + lineTwo))
				result.Add(centre(line, length, ' ').TrimEnd());
			result.Add(Divider(DividerTypes.Double, length));
			return join(result);
		}

		/// <summary>
		/// A table in a single box fitted to its text, titles on the left and messages on the right;
		/// with showHeader the first announcement is the heading row.
		/// </summary>
		public static string DividerBox(bool showHeader, Announcement[] announcements)
		{
			return DividerBox(-1, showHeader, announcements);
		}

		/// <summary>
		/// A table in a single box length characters wide, the message column taking the rest; the
		/// box grows where its text needs more. A negative length fits the box to its text.
		/// </summary>
		public static string DividerBox(int length, bool showHeader, Announcement[] announcements)
		{
			int left = 0;
			int right = 0;
			foreach (Announcement a in announcements)
			{
				left = Math.Max(left, widest(lines(a.Title)));
				right = Math.Max(right, widest(lines(a.Message)));
			}
			left += 2;
			right = Math.Max(right + 2, length - left - 3);

			ArrayList result = new ArrayList();
			// a horizontal line across both columns from its left end, line, column split and right end
			Func<string, string> rule = c => c[0] + new string(c[1], left) + c[2] + new string(c[1], right) + c[3];
			result.Add(rule("┌─┬┐"));
			for (int i = 0; i < announcements.Length; i++)
			{
				if (i == 1 && showHeader)
					result.Add(rule("╞═╪╡"));
				else if (i > 0)
					result.Add(rule("├─┼┤"));
				string[] titles = lines(announcements[i].Title);
				string[] messages = lines(announcements[i].Message);
				for (int j = 0; j < Math.Max(titles.Length, messages.Length); j++)
				{
					string title = j < titles.Length ? titles[j] : "";
					string message = j < messages.Length ? messages[j] : "";
					result.Add("│ " + title.PadRight(left - 1) + "│ " + message.PadRight(right - 1) + "│");
				}
			}
			result.Add(rule("└─┴┘"));
			return join(result);
		}

		#endregion

		#region text layout

		/// <summary>
		/// Each line centred in length columns with padChar on both sides, the left side getting the
		/// smaller half; a line of length characters or more is left as it is.
		/// </summary>
		public static string PadSides(string text, int length, char padChar)
		{
			string[] rows = lines(text);
			for (int i = 0; i < rows.Length; i++)
				rows[i] = centre(rows[i], length, padChar);
			return join(rows);
		}

		/// <summary>
		/// The text after bulletBase and a space, indented two spaces for each bulletCount; further
		/// lines of the text line up under its first character.
		/// </summary>
		public static string BulletLine(char bulletBase, int bulletCount, string text)
		{
			string indent = new string(' ', 2 * Math.Max(bulletCount, 0));
			string[] rows = lines(text);
			rows[0] = indent + bulletBase + " " + rows[0];
			for (int i = 1; i < rows.Length; i++)
				rows[i] = rows[i] == "" ? "" : indent + "  " + rows[i];
			return join(rows);
		}

		/// <summary>
		/// JustifiedString 78 characters wide.
		/// </summary>
		public static string JustifiedString(string text)
		{
			return JustifiedString(DEFAULT_LENGTH, text);
		}

		/// <summary>
		/// The words wrapped to width; every line but the last of each paragraph is stretched to
		/// exactly width by widening its gaps, the leftmost first. A word longer than width stands
		/// alone on its line, and a line of one word is not stretched.
		/// </summary>
		public static string JustifiedString(int width, string text)
		{
			ArrayList result = new ArrayList();
			foreach (string paragraph in lines(text))
			{
				string[] words = paragraph.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				ArrayList line = new ArrayList();
				int used = 0;
				foreach (string word in words)
				{
					if (line.Count > 0 && used + 1 + word.Length > width)
					{
						result.Add(stretch(line, used, width));
						line.Clear();
						used = 0;
					}
					used += (line.Count > 0 ? 1 : 0) + word.Length;
					line.Add(word);
				}
				result.Add(string.Join(" ", (string[]) line.ToArray(typeof(string))));
			}
			return join(result);
		}

		private static string stretch(ArrayList words, int used, int width)
		{
			int gaps = words.Count - 1;
			if (gaps == 0)
				return (string) words[0];
			int extra = width - used;
			StringBuilder sb = new StringBuilder((string) words[0]);
			for (int i = 1; i <= gaps; i++)
			{
				sb.Append(' ', 1 + extra / gaps + (i <= extra % gaps ? 1 : 0));
				sb.Append((string) words[i]);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Empty lines added until the text has length lines: below it for TopJustify, above it for
		/// BottomJustify, split for VcentreJusify with the odd one below. With addHorzSpaces every line
		/// is padded with spaces to the widest line. A text of length lines or more is returned as it is.
		/// </summary>
		public static string PadVertical(VerticalJustification vJust, bool addHorzSpaces, int length, string text)
		{
			string[] rows = lines(text);
			if (rows.Length >= length)
				return text;
			int add = length - rows.Length;
			int above = vJust == VerticalJustification.TopJustify ? 0
				: vJust == VerticalJustification.BottomJustify ? add : add / 2;
			int width = addHorzSpaces ? widest(rows) : 0;
			string blank = new string(' ', width);

			ArrayList result = new ArrayList();
			for (int i = 0; i < length; i++)
			{
				int j = i - above;
				result.Add(j >= 0 && j < rows.Length ? rows[j].PadRight(width) : blank);
			}
			return join(result);
		}

		/// <summary>
		/// The strings set side by side, one space apart, each made a rectangle as tall as the tallest
		/// and justified within that height by vJust.
		/// </summary>
		public static string MultiLineCombo(VerticalJustification vJust, string[] strings)
		{
			int height = 0;
			foreach (string s in strings)
				height = Math.Max(height, lines(s).Length);

			string[] result = new string[height];
			for (int k = 0; k < strings.Length; k++)
			{
				string[] block = lines(PadVertical(vJust, true, height, strings[k]));
				int width = widest(block);
				for (int i = 0; i < height; i++)
					result[i] += (k > 0 ? " " : "") + block[i].PadRight(width);
			}
			return join(result);
		}

		/// <summary>
		/// "\r", then barLength cells, the first barLength * progress / 100 of them full, then the
		/// percentage; progress is held to 0..100. The leading "\r" lets the next call redraw the line.
		/// </summary>
		public static string ProgressIndicator(int barLength, int progress)
		{
			progress = Math.Min(Math.Max(progress, 0), 100);
			int full = barLength * progress / 100;
			return "\r" + new string('█', full) + new string('░', barLength - full) + " " + progress.ToString().PadLeft(3) + "%";
		}

		#endregion

		#region calendar

		/// <summary>
		/// The month of date, its weeks starting on firstDay. Small is the bare month; Normal is boxed,
		/// with the day of date in brackets when markTarget is set; ExtraLarge is Normal in a double box,
		/// with '*' after each day that has a notice and the notices listed under the grid in the order
		/// given. Month and day names are the invariant culture's.
		/// </summary>
		public static string Calendar(CalendarSize size, DayOfWeek firstDay, DateTime date, bool markTarget, CalendarNotice[] notices)
		{
			DateTimeFormatInfo names = DateTimeFormatInfo.InvariantInfo;
			string title = names.GetMonthName(date.Month) + " " + date.Year;
			int days = DateTime.DaysInMonth(date.Year, date.Month);
			int offset = ((int) new DateTime(date.Year, date.Month, 1).DayOfWeek - (int) firstDay + 7) % 7;
			int cell = size == CalendarSize.Small ? 3 : size == CalendarSize.Normal ? 4 : 5;
			bool[] noticed = new bool[days + 1];
			if (size == CalendarSize.ExtraLarge)
				foreach (CalendarNotice n in notices)
					if (n.Target >= 1 && n.Target <= days)
						noticed[n.Target] = true;

			ArrayList rows = new ArrayList();
			StringBuilder row = new StringBuilder();
			for (int i = 0; i < 7; i++)
				row.Append(names.AbbreviatedDayNames[((int) firstDay + i) % 7].Substring(0, cell == 3 ? 2 : 3).PadRight(cell));
			rows.Add(row.ToString());
			row.Length = 0;
			for (int i = 0; i < (offset + days + 6) / 7 * 7; i++)
			{
				int day = i - offset + 1;
				if (day < 1 || day > days)
					row.Append(' ', cell);
				else if (cell == 3)
					row.Append(day.ToString().PadLeft(2) + " ");
				else
				{
					bool mark = markTarget && day == date.Day;
					row.Append(((mark ? "[" : " ") + day.ToString().PadLeft(2) + (mark ? "]" : "") + (noticed[day] ? "*" : "")).PadRight(cell));
				}
				if (i % 7 == 6)
				{
					rows.Add(row.ToString());
					row.Length = 0;
				}
			}

			if (size == CalendarSize.Small)
			{
				ArrayList result = new ArrayList();
				result.Add(centre(title, 7 * cell - 1, ' ').TrimEnd());
				foreach (string r in rows)
					result.Add(r.TrimEnd());
				return join(result);
			}

			int borders = size == CalendarSize.Normal ? 1 : 2;
			ArrayList list = new ArrayList();
			if (size == CalendarSize.ExtraLarge)
				foreach (CalendarNotice n in notices)
				{
					string[] message = lines(n.Message);
					list.Add(" " + n.Target + ": " + message[0]);
					for (int i = 1; i < message.Length; i++)
						list.Add(new string(' ', n.Target.ToString().Length + 3) + message[i]);
				}
			string[] noticeRows = (string[]) list.ToArray(typeof(string));
			int inner = Math.Max(7 * cell + 1, widest(noticeRows) + 1);

			rows.Insert(0, centre(title, inner, ' '));
			for (int i = 1; i < rows.Count; i++)
				rows[i] = " " + rows[i];
			ArrayList boxed = framed(borders, inner, (string[]) rows.ToArray(typeof(string)));
			if (noticeRows.Length > 0)
			{
				ArrayList listed = framed(borders, inner, noticeRows);
				listed[0] = "╟" + new string('─', inner) + "╢";
				boxed.RemoveAt(boxed.Count - 1);
				boxed.AddRange(listed);
			}
			return join(boxed);
		}

		#endregion

		#region bar graph

		/// <summary>
		/// The character that draws the bars of a HorizontalNarrow graph; '▬' until it is set.
		/// </summary>
		public static char NarrowGraphCharacter
		{
			get { return m_narrowGraphCharacter; }
			set { m_narrowGraphCharacter = value; }
		}

		/// <summary>
		/// The caption, when not empty, over the units drawn in the order sort asks for, equal values
		/// keeping their order. A unit's Value is its bar's length in characters; a negative value draws
		/// no bar. Horizontal graphs show a row per unit ending in its value; a Vertical graph shows a
		/// column per unit, as wide as its category, with the categories under the columns.
		/// </summary>
		public static string BarGraph(GraphType type, BarGraphSortingStyle sort, string caption, GraphUnit[] units)
		{
			GraphUnit[] sorted = units;
			if (sort == BarGraphSortingStyle.AmountAscending)
				sorted = units.OrderBy(u => u.Value).ToArray();
			else if (sort == BarGraphSortingStyle.AmountDescending)
				sorted = units.OrderByDescending(u => u.Value).ToArray();
			else if (sort == BarGraphSortingStyle.Alphabetically)
				sorted = units.OrderBy(u => u.Category, StringComparer.OrdinalIgnoreCase).ToArray();

			ArrayList result = new ArrayList();
			if (!string.IsNullOrEmpty(caption))
				result.Add(caption);
			if (sorted.Length == 0)
				return join(result);

			if (type == GraphType.Vertical)
			{
				int height = Math.Max(0, sorted.Max(u => u.Value));
				for (int h = height; h >= 1; h--)
				{
					StringBuilder row = new StringBuilder();
					foreach (GraphUnit u in sorted)
						row.Append(new string(u.Value >= h ? '█' : ' ', Math.Max(1, u.Category.Length)) + " ");
					result.Add(row.ToString().TrimEnd());
				}
				result.Add(string.Join(" ", sorted.Select(u => u.Category.PadRight(1)).ToArray()).TrimEnd());
				return join(result);
			}

			char bar = type == GraphType.HorizontalNarrow ? NarrowGraphCharacter : '█';
			int width = sorted.Max(u => u.Category.Length);
			foreach (GraphUnit u in sorted)
				result.Add(u.Category.PadRight(width) + " " + new string(bar, Math.Max(0, u.Value)) + " " + u.Value);
			return join(result);
		}

		#endregion
	}
}
