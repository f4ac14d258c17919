/*
 * Drives the JotPage editor window and its dialogs in the test process, without user input. The
 * tests set private controls and invoke private handlers through Script's reflection helpers, then
 * read the results back from the document box and from the message label. That label shows the
 * icon text the editor builds for each action. The window is created per test and disposed in
 * Dispose, which xUnit calls after each test.
 */
using System;
using System.Windows.Forms;
using Calrizo.Common.UnicodeIcons;
using JotPage;
using Xunit;
using static Calrizo.Tests.Script;

namespace Calrizo.Tests
{
	public class JotPageTests : IDisposable
	{
		private static readonly DateTime Date = new DateTime(2026, 3, 14);
		private readonly EditorWindow window = new EditorWindow();
		/// <summary>
		/// The dialog is looked up from the window on every access, so the test always sees
		/// whatever instance the window currently holds.
		/// </summary>
		private FindReplaceDialog Dialog { get { return Field<FindReplaceDialog>(window, "findReplaceDialog"); } }
		private TextBox Document { get { return Field<TextBox>(window, "textBox_Document"); } }
		private string Message { get { return Field<Label>(window, "label_Message").Text; } }

		public void Dispose()
		{
			window.Dispose();
		}

		/// <summary>
		/// Fills the find and replace boxes before invoking the named dialog handler. The replace
		/// text defaults to empty for plain finds.
		/// </summary>
		private void Press(string button, string find, string replace = "")
		{
			Field<TextBox>(Dialog, "textBox_FindText").Text = find;
			Field<TextBox>(Dialog, "textBox_ReplaceText").Text = replace;
			Click(Dialog, button);
		}

		[Fact]
		public void FindFromTheCursor()
		{
			Document.Text = "Hello world, hello Moon. hello again";
			// A case-specific search starts at the cursor, so "Hello" at 0 is skipped and the
			// first match is at 13. The next find starts after the current selection and reaches
			// 25. A third find reports not found instead of wrapping.
			Press("button_Find_Click", "hello");
			Assert.Equal(13, Document.SelectionStart);
			Assert.Equal(Lines("┌─┐", "│i│ Found \"hello\" at character #13", "└─┘"), Message);
			Press("button_Find_Click", "hello");
			Assert.Equal(25, Document.SelectionStart);
			Press("button_Find_Click", "hello");
			Assert.Contains("Search String Not Found", Message);
			Document.Select(0, 0);
			// With case ignored and the cursor back at 0, "Hello" at 0 now matches first, then 13.
			Field<CheckBox>(Dialog, "checkBox_CaseSpecific").Checked = false;
			Press("button_Find_Click", "hello");
			Assert.Equal(0, Document.SelectionStart);
			Press("button_Find_Click", "hello");
			Assert.Equal(13, Document.SelectionStart);
			Document.Select(Document.Text.Length, 0);
			// An empty search string finds nothing, while an empty document gets its own message
			// before any search is tried.
			Press("button_Find_Click", "");
			Assert.Contains("Search String Not Found", Message);
			Document.Text = "";
			Press("button_Find_Click", "hello");
			Assert.Contains("NOTHING TO SEARCH", Message);
		}

		[Fact]
		public void ReplaceOneAndAll()
		{
			Document.Text = "a cat, a Cat, a cat";
			// Replacing once changes only the first case-matching occurrence from the cursor and
			// leaves "Cat" alone.
			Press("button_Replace_Click", "cat", "dog");
			Assert.Equal("a dog, a Cat, a cat", Document.Text);
			Assert.Contains("Replaced \"cat\" with \"dog\" at character #2", Message);
			Document.Text = "a cat, a Cat, a cat";
			Document.Select(10, 0);
			Field<CheckBox>(Dialog, "checkBox_ReplaceAll").Checked = true;
			// Replace-all changes the occurrence before the cursor at 10 as well. The inserted
			// "cats" is not matched again, so the count stays 2.
			Press("button_Replace_Click", "cat", "cats");
			Assert.Equal("a cats, a Cat, a cats", Document.Text);
			Assert.Contains("Replaced \"cat\" with \"cats\" 2 times.", Message);
			Press("button_Replace_Click", "", "x");
			Assert.Equal("a cats, a Cat, a cats", Document.Text);
			Assert.Contains("0 times.", Message);
		}

		[Fact]
		public void FindLineAndTransparency()
		{
			Document.Text = "one\ntwo\nthree";
			NumericUpDown line = Field<NumericUpDown>(Dialog, "numericUpDown_LineNumber");
			line.Value = 3;
			Click(Dialog, "button_FindLine_Click");
			Assert.Equal("three", Document.SelectedText);
			Assert.Contains("Line #3 begins at character #8", Message);
			line.Value = 4;
			Click(Dialog, "button_FindLine_Click");
			Assert.Contains("That line number does not yet exist", Message);
			// A trackbar value of 30 gives an opacity of 1 − 30/100 = 0.7.
			Field<TrackBar>(Dialog, "trackBar_Transparency").Value = 30;
			Click(Dialog, "trackBar_Transparency_Scroll");
			Assert.Equal(0.7, Dialog.Opacity, 2);
		}

		[Fact]
		public void ClosingFindReplaceHidesItUntilShownAgain()
		{
			Click(window, "menuItem_FindReplace_Click");
			Assert.True(Dialog.Visible);
			Assert.Equal(FormWindowState.Normal, Dialog.WindowState);
			// Closing the dialog hides it without disposing it, so the same instance can be shown
			// again from the menu.
			Dialog.Close();
			Assert.False(Dialog.Visible);
			Assert.False(Dialog.IsDisposed);
			Click(window, "menuItem_FindReplace_Click");
			Assert.True(Dialog.Visible);
		}

		[Fact]
		public void CalendarFromTheMenuFadesInAndGoesIntoTheDocumentAtTheCursor()
		{
			Document.Text = "ab";
			Document.Select(1, 0);
			// The calendar dialog has to be answered from a timer, because the menu handler does
			// not return while the dialog is open. The timer polls the open forms and presses OK
			// once the fade-in reaches 0.8.
			double opacity = 0;
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
					if (form is CalendarDialog && (form.Opacity >= 0.8 || timer.Tag != null))
					{
						timer.Stop();
						opacity = form.Opacity;
						Click(form, "button_OK_Click");
						return;
					}
			};
			timer.Start();
			// After 3 seconds the Tag is set so the timer closes the dialog whatever its opacity.
			// A missed fade then fails the opacity assertion instead of hanging the test.
			new Timer { Interval = 3000, Enabled = true }.Tick += delegate { timer.Tag = "late"; };
			Click(window, "menuItem_Calendar_Click");
			Assert.Equal(0.8, opacity, 2);
			// The rendered calendar is inserted at the cursor, between "a" and "b".
			Assert.StartsWith("a╔", Document.Text);
			Assert.EndsWith("╝b", Document.Text);
		}

		[Fact]
		public void CalendarDialogNoticesAndOk()
		{
			using (CalendarDialog dialog = new CalendarDialog())
			{
				NumericUpDown day = Field<NumericUpDown>(dialog, "numericUpDown_AnnouncementDate");
				TextBox message = Field<TextBox>(dialog, "textBox_Message");
				ListBox list = Field<ListBox>(dialog, "listBox_Announcements");
				MonthCalendar calendar = Field<MonthCalendar>(dialog, "monthCalendar_TargetDate");
				foreach (var notice in new[] { Tuple.Create(14, "Dentist"), Tuple.Create(3, "Rent"), Tuple.Create(20, "Party") })
				{
					day.Value = notice.Item1;
					message.Text = notice.Item2;
					Click(dialog, "button_New_Click");
				}
				// Selecting a list entry loads its message back into the text box, and Change
				// rewrites the selected entry. The Remove that follows drops "Rent", the second
				// entry.
				list.SelectedIndex = 0;
				Assert.Equal("Dentist", message.Text);
				message.Text = "Doctor";
				Click(dialog, "button_Change_Click");
				list.SelectedIndex = 1;
				Click(dialog, "button_Remove_Click");
				day.Value = 31;
				Click(dialog, "button_New_Click");
				calendar.SetDate(new DateTime(2026, 2, 10));
				list.SelectedIndex = 2;
				// The entry for day 31 loads as 28 once February is shown, so the day picker is
				// held to the month's length.
				Assert.Equal(28, day.Value);
				Click(dialog, "button_Remove_Click");
				// Index 1 of the first-day box gives Monday, as the expected calendar shows.
				Field<ComboBox>(dialog, "comboBox_FirstDay").SelectedIndex = 1;
				calendar.SetDate(Date);
				Click(dialog, "button_OK_Click");
				UnicodeIcons.CalendarNotice[] expected = { new UnicodeIcons.CalendarNotice(14, "Doctor"), new UnicodeIcons.CalendarNotice(20, "Party") };
				Assert.Equal(UnicodeIcons.Calendar(UnicodeIcons.CalendarSize.ExtraLarge, DayOfWeek.Monday, Date, true, expected), dialog.RenderedCalendar);
				Assert.Contains("║ 14: Doctor ", dialog.RenderedCalendar);
			}
		}

		[Fact]
		public void BarGraphDialogCategoriesAndOk()
		{
			using (BarGraphDialog dialog = new BarGraphDialog())
			{
				TextBox category = Field<TextBox>(dialog, "textBox_Category");
				NumericUpDown size = Field<NumericUpDown>(dialog, "numericUpDown_Size");
				ListBox list = Field<ListBox>(dialog, "listBox_GraphUnits");
				foreach (var unit in new[] { Tuple.Create("A", 5), Tuple.Create("B", 3), Tuple.Create("C", 8) })
				{
					category.Text = unit.Item1;
					size.Value = unit.Item2;
					Click(dialog, "button_New_Click");
				}
				// Moving C up gives A C B, then moving A down gives C A B. Changing the second
				// entry gives C D B, and removing the third leaves C (8) and D (2).
				list.SelectedIndex = 2;
				Click(dialog, "button_Up_Click");
				list.SelectedIndex = 0;
				Click(dialog, "button_Down_Click");
				list.SelectedIndex = 1;
				category.Text = "D";
				size.Value = 2;
				Click(dialog, "button_Change_Click");
				list.SelectedIndex = 2;
				Click(dialog, "button_Remove_Click");
				Assert.Equal("C (8)|D (2)", string.Join("|", new[] { list.GetItemText(list.Items[0]), list.GetItemText(list.Items[1]) }));
				Field<RadioButton>(dialog, "radioButton_HorzNarrow").Checked = true;
				Field<RadioButton>(dialog, "radioButton_ValueAscending").Checked = true;
				// The title's surrounding spaces are trimmed. Ascending order then puts D's bar of
				// 2 before C's bar of 8.
				Field<TextBox>(dialog, "textBox_GraphTitle").Text = " Title ";
				Click(dialog, "button_OK_Click");
				Assert.Equal(Lines("Title", "D ▬▬ 2", "C ▬▬▬▬▬▬▬▬ 8"), dialog.RenderedBarGraph);
			}
		}
	}
}
