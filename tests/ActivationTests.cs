/*
 * Tests activation by running the script executable through Script and reading the key it stores
 * in that run's registry folder, then checks the in-process activation types directly. Each test
 * starts with empty stored values because it has its own Script. The form test reaches private
 * controls and the OK handler through reflection.
 */
using System.IO;
using System.Windows.Forms;
using Calrizo.Common;
using Calrizo.Common.UnicodeIcons;
using Xunit;
using static Calrizo.Tests.Script;

namespace Calrizo.Tests
{
	/// <summary>
	/// Every key here is one that the licence check refuses.
	/// </summary>
	public class ActivationTests
	{
		/// <summary>
		/// xUnit makes a new instance for every test, so each test gets its own registry folder and
		/// no stored key carries over.
		/// </summary>
		private readonly Script script = new Script();

		private string StoredValues()
		{
			// Reads the values.xml that Mono's file-backed registry keeps for this key, under the
			// folder Script passes as MONO_REGISTRY_PATH.
			return File.ReadAllText(Path.Combine(script.Registry, "LocalMachine", "software", "calrizo", "unicodeiconsscriptinterface", "values.xml"));
		}

		[Fact]
		public void RefusedKeyIsStoredAndShownInALaterRun()
		{
			script.Run("LICENSEE");
			Assert.Contains("║ Not Activated ", script.Out);
			script.Run("ACTIVATE", "NOT-A-KEY");
			Assert.Contains("║ INVALID ACTIVATION KEY ", script.Out);
			Assert.Contains("NOT-A-KEY", StoredValues());
			script.Run("LICENSEE");
			Assert.Equal(Printed("╔═ Unicode Icons Script Interface Licensee ═╗", "║ INVALID ACTIVATION KEY                    ║", "╚═══════════════════════════════════════════╝"), script.Out);
		}

		[Fact]
		public void DeactivateClearsTheStoredKey()
		{
			script.Run("ACTIVATE", "NOT-A-KEY");
			script.Run("DEACTIVATE");
			Assert.Equal(0, script.Exit);
			Assert.Contains("│i│ The Unicode Icons Script Interface has been deactivated.", script.Out);
			Assert.DoesNotContain("NOT-A-KEY", StoredValues());
		}

		[Fact]
		public void NewlineEscapeIsKeptAcrossRuns()
		{
			script.Run("NEWLINE", "~~");
			script.Run("INFOICON", "a~~b");
			Assert.Equal(Printed("┌─┐ a", "│i│", "└─┘ b"), script.Out);
			script.Run("NEWLINE");
			Assert.Equal(1, script.Exit);
		}

		[Fact]
		public void ActivatedObjectRefusesMalformedKeys()
		{
			foreach (string key in new[] { "", "0123456789", "0123456789ABCDEG" })
			{
				// Setting the key on a new UnicodeIcons updates the static ActivatedObject state,
				// so each key in the loop is checked against that shared state.
				new UnicodeIcons().ActivationKey = key;
				Assert.Equal("INVALID ACTIVATION KEY", ActivatedObject.Licensee);
				Assert.True(ActivatedObject.NotActivated);
			}
		}

		[Fact]
		public void ActivationFormHandsBackTheKeyOnlyOnOk()
		{
			using (ActivationForm form = new ActivationForm())
			{
				form.SetOwner("Not Activated");
				Assert.Equal("Not Activated", Field<Label>(form, "label_Owner").Text);
				Field<TextBox>(form, "textBox_Key").Text = "NOT-A-KEY";
				// Typing into the box leaves ChosenKey at its placeholder until the OK handler
				// copies the text across.
				Assert.Equal("THE ACTIVATION KEY HAS NOT BEEN SET", form.ChosenKey);
				Click(form, "button_OK_Click");
				Assert.Equal("NOT-A-KEY", form.ChosenKey);
			}
		}
	}
}
