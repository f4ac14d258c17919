/*
 * Checks BarGraph text both through the BARGRAPH script command and by direct calls. The Order
 * helper reduces each graph line to its first character, which turns a sort result into a short
 * string that is easy to compare. Layout tests cover every graph type, and they restore any static
 * setting they change.
 */
using Calrizo.Common.UnicodeIcons;
using Xunit;
using static Calrizo.Tests.Script;

namespace Calrizo.Tests
{
	public class BarGraphTests
	{
		/// <summary>
		/// Two pairs of equal values (b and c at 2, A and D at 1) in mixed case, so the result
		/// shows whether ties keep their input order and how letter case sorts.
		/// </summary>
		private static readonly UnicodeIcons.GraphUnit[] Units = {
			new UnicodeIcons.GraphUnit("b", 2),
			new UnicodeIcons.GraphUnit("A", 1),
			new UnicodeIcons.GraphUnit("c", 2),
			new UnicodeIcons.GraphUnit("D", 1) };

		private static string Order(UnicodeIcons.BarGraphSortingStyle sort)
		{
			string order = "";
			// With an empty caption no caption line is emitted, so each line starts with its
			// category name.
			foreach (string line in UnicodeIcons.BarGraph(UnicodeIcons.GraphType.HorizontalWide, sort, "", Units).Split('\n'))
				order += line[0];
			return order;
		}

		[Fact]
		public void BarGraphCommandWithCaption()
		{
			Script s = new Script().Run("BARGRAPH", "Fruit", "5", "Apples", "3", "Pears");
			Assert.Equal(Printed("Fruit", "Apples █████ 5", "Pears  ███ 3"), s.Out);
		}

		[Fact]
		public void SortingsKeepEqualValuesInOrder()
		{
			Assert.Equal("bAcD", Order(UnicodeIcons.BarGraphSortingStyle.NoSort));
			Assert.Equal("ADbc", Order(UnicodeIcons.BarGraphSortingStyle.AmountAscending));
			Assert.Equal("bcAD", Order(UnicodeIcons.BarGraphSortingStyle.AmountDescending));
			// AbcD rather than ADbc means the alphabetical sort ignores case.
			Assert.Equal("AbcD", Order(UnicodeIcons.BarGraphSortingStyle.Alphabetically));
		}

		[Fact]
		public void LayoutsOfEachType()
		{
			UnicodeIcons.GraphUnit[] units = { new UnicodeIcons.GraphUnit("ab", 2), new UnicodeIcons.GraphUnit("c", 1), new UnicodeIcons.GraphUnit("x", -1) };
			// Bars are not padded to a common width, and the -1 value draws no bar at all: "x "
			// plus a space, an empty bar and a space gives "x   -1".
			Assert.Equal(Lines("ab ██ 2", "c  █ 1", "x   -1"), UnicodeIcons.BarGraph(UnicodeIcons.GraphType.HorizontalWide, UnicodeIcons.BarGraphSortingStyle.NoSort, null, units));
			// Vertical rows run from the tallest value down, one column per label. The 2 fills the
			// top row only under "ab", and rows carry no trailing spaces.
			Assert.Equal(Lines("T", "██", "██ █", "ab c x"), UnicodeIcons.BarGraph(UnicodeIcons.GraphType.Vertical, UnicodeIcons.BarGraphSortingStyle.NoSort, "T", units));
			Assert.Equal("ab ▬▬ 2", UnicodeIcons.BarGraph(UnicodeIcons.GraphType.HorizontalNarrow, UnicodeIcons.BarGraphSortingStyle.NoSort, "", new[] { units[0] }));
			try
			{
				// NarrowGraphCharacter is static, so the finally block puts back the bar character
				// the previous assertion expects before other tests run.
				UnicodeIcons.NarrowGraphCharacter = '#';
				Assert.Equal("ab ## 2", UnicodeIcons.BarGraph(UnicodeIcons.GraphType.HorizontalNarrow, UnicodeIcons.BarGraphSortingStyle.NoSort, "", new[] { units[0] }));
			}
			finally
			{
				UnicodeIcons.NarrowGraphCharacter = '\u25AC';
			}
		}

		[Fact]
		public void EmptyGraphIsTheCaptionAlone()
		{
			// With no units only the caption is returned, with no trailing line break; with no
			// caption either, the result is empty.
			Assert.Equal("Cap", UnicodeIcons.BarGraph(UnicodeIcons.GraphType.Vertical, UnicodeIcons.BarGraphSortingStyle.NoSort, "Cap", new UnicodeIcons.GraphUnit[0]));
			Assert.Equal("", UnicodeIcons.BarGraph(UnicodeIcons.GraphType.HorizontalWide, UnicodeIcons.BarGraphSortingStyle.NoSort, "", new UnicodeIcons.GraphUnit[0]));
		}
	}
}
