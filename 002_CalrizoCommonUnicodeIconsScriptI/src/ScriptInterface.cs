/*
 * Turns command-line arguments into a text drawing from the UnicodeIcons library and writes it to
 * standard output. Main first loads an activation key and a newline escape sequence from an HKLM
 * registry subkey, storing the default escape there if it is missing. It then dispatches on the
 * upper-cased first argument: licensing and newline commands are handled at once, and any other
 * command goes to a second switch. That switch parses the remaining arguments into the shared
 * static fields, sometimes through the helper methods, then calls the matching UnicodeIcons
 * method. Every exception prints a notice and exits with code 1.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using Calrizo.Common;
using Calrizo.Common.UnicodeIcons;
using Microsoft.Win32;

namespace Calrizo.Common.UnicodeIcons.ScriptInterface
{
	/// <summary>
	/// Every member is static; the fields carry defaults and parsed values from the helpers to the
	/// render calls in Main, so each helper must run before the call that reads its fields.
	/// </summary>
	class ScriptInterface
	{
		/// <summary>
		/// Filled by whichever command ran and printed at the end of Main; commands that draw
		/// nothing leave it empty, so only the line break is printed.
		/// </summary>
		private static string renderedIcon = "";
		/// <summary>
		/// Cleared only by PROGRESSINDICATOR, so that output is printed without a trailing CRLF.
		/// </summary>
		private static bool isNotIndicator = true;
		/// <summary>
		/// Set only by the default branch of Main's first switch; it gates the second switch that
		/// draws icons.
		/// </summary>
		private static bool isNormalArg = false;

		/// <summary>
		/// Subkey under HKEY_LOCAL_MACHINE holding both the activation key and the newline escape
		/// value.
		/// </summary>
		private static string reg_key = @"SOFTWARE\Calrizo\UnicodeIconsScriptInterface";
		private static string reg_value = "ACTIVATIONKEY";
		/// <summary>
		/// Empty until Main reads the registry; DEACTIVATE resets it to empty before storing it.
		/// </summary>
		private static string activationKey = "";
		
		private static string newline_value = "NEWLINE";
		/// <summary>
		/// A verbatim string, so the escape is the two characters backslash and n, not a real
		/// newline.
		/// </summary>
		private const string default_newline = @"\n";
		private static string newline_escape = default_newline;

		// various default settings

		// box characters
		private static int borders = 1;

		// divider characters
		private static int length = 78;
		
		// wordbox characters
		private static string innerWord = "";

		// divider line characters
		private static string lineOne = "";
		/// <summary>
		/// lineOne to lineThree are filled by the argument helpers and default to empty, so unused
		/// lines are passed on as empty strings.
		/// </summary>
		private static string lineTwo = "";
		private static string lineThree = "";

		// vertical justification
		private static UnicodeIcons.VerticalJustification vJust = UnicodeIcons.VerticalJustification.VcentreJusify;
		/// <summary>
		/// Set only by PADVERTICAL when its flag argument starts with T or Y; read by
		/// doPadVertical.
		/// </summary>
		private static bool addHorzSpaces = false;

		/// <summary>
		/// Stores the current activationKey in the registry, reads it back, and applies it through
		/// the ActivationKey setter of a new, discarded UnicodeIcons instance. Read-back failures
		/// are swallowed, so the licensee box is printed either way.
		/// </summary>
		private static void Activate()
		{
			Registry.LocalMachine.CreateSubKey(reg_key).SetValue(reg_value, activationKey);

			try
			{
				RegistryKey rk = Registry.LocalMachine.OpenSubKey(reg_key);

				activationKey = (string) rk.GetValue(reg_value);

				new UnicodeIcons().ActivationKey = activationKey;
			}
			catch
			{
			}

			// Printed directly here, separately from renderedIcon, so callers that also set
			// renderedIcon print this box a second time.
			Console.WriteLine(UnicodeIcons.AnnouncementBox("Unicode Icons Script Interface Licensee", ActivatedObject.Licensee));
		}

		/// <summary>
		/// True whenever Double.Parse accepts the text, and false on null or any parse exception.
		/// "1.5" and "1e3" count as numeric, but callers then use int.Parse, which throws for them
		/// and sends control to Main's catch handler.
		/// </summary>
		private static bool isNumeric(string candidate)
		{
			try
			{
				Double.Parse(candidate);
			}
			catch
			{
				return false;
			}
			return true;
		}

		private static void suggestReadingManual()
		{
			Console.Error.WriteLine(UnicodeIcons.StopSign("You have supplied one or more illegal parameters.", "Please consult the included manual."));
		}

		/// <summary>
		/// Parses the "[borders] text" form used by INFOICON, EXCLAIMICON, QUESTIONICON and
		/// WRAPPERBOX. ["INFOICON","5","Hi"] gives borders 2 and lineOne "Hi"; ["INFOICON","Hi"]
		/// leaves borders at its default 1.
		/// </summary>
		private static void handleSingleCharacterIconArguments(string[] args)
		{
			// Index of the text argument, moved to 2 when args[1] is a border count.
			int thirdArg = 1;

			if ( args.Length > 1 )
			{
				if ( isNumeric(args[1]) )
				{
					thirdArg = 2;

					// The count is clamped to 1..2: 0 becomes 1 and 5 becomes 2.
					borders = int.Parse(args[1]);

					if ( borders > 2 )
						borders = 2;
					if ( borders < 1 )
						borders = 1;
				}

				// The text is the argument after the optional border count: args[1] when no number
				// is given, args[2] otherwise. A lone numeric argument with nothing after it
				// leaves the text empty.
				if ( args.Length > thirdArg )
					lineOne = args[thirdArg];
			}
		}

		/// <summary>
		/// offset is one past the index of the first text argument. One text goes to the middle
		/// line, two go to the top and bottom lines, and three fill all lines in order; any more
		/// are ignored.
		/// </summary>
		private static void handleThreeLineIconArguments(int offset, string[] args)
		{
			// With no text arguments at all, no line is set.
			if ( args.Length == offset )
			{
				// A single text is centred: for FAILNOTICE (offset 2), ["FAILNOTICE","Oops"] sets
				// only lineTwo.
				lineTwo = args[offset-1];
			}
			else if ( args.Length == (offset+1) )
			{
				lineOne = args[offset-1];
				lineThree = args[offset];
			}
			else if ( args.Length > (offset+1) )
			{
				lineOne = args[offset-1];
				lineTwo = args[offset];
				lineThree = args[offset+1];
			}
		}

		/// <summary>
		/// args[offset] is the length and args[offset+1] the text. It uses vJust and addHorzSpaces,
		/// so the caller must set them before calling.
		/// </summary>
		private static void doPadVertical(int offset, string[] args)
		{
			// Stored in the shared length field, not a local.
			length = int.Parse(args[offset]);

			renderedIcon = 
				UnicodeIcons.PadVertical(vJust, addHorzSpaces, length, args[offset+1]);
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			try
			{
				try
				{
					// A missing subkey makes OpenSubKey return null; the resulting exception is
					// swallowed and activationKey keeps its empty default.
					activationKey = (string) Registry.LocalMachine.OpenSubKey(reg_key).GetValue(reg_value);
					new UnicodeIcons().ActivationKey = activationKey;
				}
				catch
				{}

				try
				{
					// A missing value comes back as null and is turned into an exception so the
					// catch below restores the default.
					newline_escape = (string) Registry.LocalMachine.OpenSubKey(reg_key).GetValue(newline_value);

					if ( newline_escape == null )
						throw new Exception();
				}
				catch
				{
					// The default is written back to the registry so later runs find a stored
					// value.
					newline_escape = default_newline;

					RegistryKey rk = Registry.LocalMachine.CreateSubKey(reg_key);
					rk.SetValue(newline_value, newline_escape);
				}

				// features for any parameter, such as activation options
				switch ( args[0].ToUpper() )
				{
					// Commands match case-insensitively, with or without a leading slash. An empty
					// args array makes args[0] throw, and the outer catch reports that.
					case "ACTIVATION":
					case "/ACTIVATION":
						ActivationForm activateForm = new ActivationForm();
						activateForm.SetOwner(ActivatedObject.Licensee);
						activateForm.ShowDialog();		// get the license form to pop up

						// Any ChosenKey other than this exact sentinel text is stored and
						// activated, including an empty one.
						if ( activateForm.ChosenKey != "THE ACTIVATION KEY HAS NOT BEEN SET" )
						{
							// if a key was supplied, update the registry
							activationKey = activateForm.ChosenKey;
							Activate();
						}

						break;
					case "ACTIVATE":
					case "/ACTIVATE":

						try 
						{
							// Without args[1] the catch leaves the key read from the registry, so
							// Activate just rewrites it.
							activationKey = args[1];
						}
						catch {}

						Activate();

						renderedIcon = UnicodeIcons.AnnouncementBox("Unicode Icons Script Interface Licensee", ActivatedObject.Licensee);

						break;
					case "LICENSEE":
					case "/LICENSEE":

						renderedIcon = UnicodeIcons.AnnouncementBox("Unicode Icons Script Interface Licensee", ActivatedObject.Licensee);

						break;
					case "DEACTIVATE":
					case "/DEACTIVATE":
						// Deactivation stores an empty key through the same Activate path.
						activationKey = "";
						Activate();
						renderedIcon = UnicodeIcons.InfoIcon("The Unicode Icons Script Interface has been deactivated.");

						break;
					case "NEWLINE":
					case "/NEWLINE":
					case "SETNEWLINE":
					case "/SETNEWLINE":

						// The new escape also takes effect in this run, since the replacement loop
						// below reads newline_escape. A missing args[1] throws into the outer
						// catch.
						newline_escape = args[1];

						RegistryKey rk = Registry.LocalMachine.CreateSubKey(reg_key);
						rk.SetValue(newline_value, newline_escape);

						break;
					default:
						isNormalArg = true;
						break;
				}

				// figure out any replacements for the newline
				if ( (newline_escape != null) && (newline_escape != "") )
				{
					// handle any escapes
					for ( int i = 0; i < args.Length; i++ )
					{
						// Runs on every argument before the drawing switch. With the default
						// escape, "Line1\nLine2" becomes "Line1" CRLF "Line2".
						args[i] = args[i].Replace(newline_escape, "\r\n");
					}
				}

				if ( isNormalArg )
				{
					int i;

					// proceed to normal processing of unicode icons
					switch ( args[0].ToUpper() )
					{
						case "NEWLINE":
							break;
						case "CHARBOX":
						case "WORDBOX":
							// The inner word is required; without args[1] the outer catch fires.
							innerWord = args[1];

							if ( args.Length > 2 )
							{
								if ( isNumeric(args[2]) )
								{
									borders = int.Parse(args[2]);

									if ( borders > 2 )
										borders = 2;
									if ( borders < 1 )
										borders = 1;

									// Offset 4 because the border count at args[2] takes one slot:
									// ["WORDBOX","X","2","a"] puts "a" on lineTwo.
									handleThreeLineIconArguments(4, args);
								}
								else
								{
									handleThreeLineIconArguments(3, args);
								}
							}

							renderedIcon = UnicodeIcons.WordBox(innerWord, borders, lineOne, 
								lineTwo, lineThree);

							break;
						case "INFOICON":

							handleSingleCharacterIconArguments(args);

							renderedIcon = UnicodeIcons.InfoIcon(borders, lineOne);

							break;
						case "EXCLAIMICON":

							handleSingleCharacterIconArguments(args);
							
							renderedIcon = UnicodeIcons.ExclaimIcon(borders, lineOne);

							break;
						case "QUESTIONICON":

							handleSingleCharacterIconArguments(args);

							renderedIcon = UnicodeIcons.QuestionIcon(borders, lineOne);

							break;
						case "PADSIDES":
							char padChar = ' ';

							// Argument order is text, width, then an optional pad character taken
							// from the first character of args[3].
							length = int.Parse(args[2]);
							lineOne = args[1];

							if ( args.Length > 3 )
							{
								padChar = args[3][0];
							}

							renderedIcon = UnicodeIcons.PadSides(lineOne, length, padChar);

							break;
						case "DIVIDER":

							// A number in args[1] or args[2] sets the length, and the later
							// position wins. Double style is chosen by "DOUBLE" in args[1] in any
							// case, or by args[1] being "2" when a third argument exists.
							// ["DIVIDER","DOUBLE","40"] gives Double, 40; with no number, length
							// keeps its default 78.
							UnicodeIcons.DividerTypes divType = UnicodeIcons.DividerTypes.Single;

							int pos = 0;

							if ( args.Length > 1 )
							{
								if ( isNumeric(args[1]) )
									pos = 1;
								if ( args[1].ToUpper() == "DOUBLE" )
									divType = UnicodeIcons.DividerTypes.Double;
							}
							if ( args.Length > 2 )
							{
								if ( isNumeric(args[2]) )
									pos = 2;
								if ( args[1] == "2" )
									divType = UnicodeIcons.DividerTypes.Double;
							}

							if ( pos > 0 )
								length = int.Parse(args[pos]);

							if ( length < 1 )
								length = 1;

							renderedIcon = UnicodeIcons.Divider(divType, length);

							break;
						case "BULLETLINE":
							// Three forms: count then text; text alone with count 0; or style,
							// count, text. A one-character style is used as the bullet itself.
							int bulletCount = 0;
							char bulletBase = '°'; 

							if ( isNumeric(args[1]) )
							{
								bulletCount = int.Parse(args[1]);
								lineOne = args[2];
							}
							else if ( args.Length < 3 )
							{
								lineOne = args[1];
							}
							else
							{
								bulletCount = int.Parse(args[2]);
								lineOne = args[3];

								if ( args[1].Length == 1 )
								{
									// single character bullet base
									bulletBase = args[1][0];
								}
								else
								{
									// bullet type
									switch ( args[1].ToUpper() )
									{
										case "NORMAL":
										case "DEFAULT":
										case "STANDARD":
											bulletBase = '°';
											break;
										case "ARROW":
											bulletBase = '►';
											break;
										case "ASTERISK":
											bulletBase = '*';
											break;
										case "FILLED_SMILEY":
											bulletBase = '☻';
											break;
										case "DIAMOND":
											bulletBase = '♦';
											break;
										case "DOUBLE_ANGLE":
											bulletBase = '»';
											break;
										case "DOUBLE_NOTE":
											bulletBase = '♫';
											break;
										case "FILLED_SQUARE":
											bulletBase = '■';
											break;
										case "OPEN_SMILEY":
											bulletBase = '☺';
											break;
										case "OPEN_CIRCLE":
											bulletBase = 'o';
											break;
										case "POINTY_BRACKET":
											bulletBase = '>';
											break;
										case "SUNBURST":
											bulletBase = '☼';
											break;
										case "TINY_DOT":
											bulletBase = '·';
											break;
										// Unknown style names fall back to their first character,
										// so "PLUS" gives 'P'.
										default:
											bulletBase = args[1][0];
											break;
									}
								}
							}

							renderedIcon = UnicodeIcons.BulletLine(bulletBase, bulletCount, lineOne);
							break;
						case "ANNOUNCE":
						case "ANNOUNCEMENT":

							lineOne = args[1];
							lineTwo = args[2];

							if ( args.Length > 3 )
							{
								// The optional fourth argument must be an integer or int.Parse
								// throws.
								renderedIcon = UnicodeIcons.Announce(lineOne, lineTwo, int.Parse(args[3]));
							}
							else
							{
								renderedIcon = UnicodeIcons.Announce(lineOne, lineTwo);
							}

							break;
						case "ANNOUNCEMENTBOX":
							
							renderedIcon = UnicodeIcons.AnnouncementBox(args[1], args[2]);

							break;
						case "FAILNOTICE":

							handleThreeLineIconArguments(2, args);

							renderedIcon = UnicodeIcons.FailNotice(lineOne, lineTwo, lineThree);

							break;
						case "PASSNOTICE":
							
							handleThreeLineIconArguments(2, args);

							renderedIcon = UnicodeIcons.PassNotice(lineOne, lineTwo, lineThree);

							break;
						case "WARNNOTICE":
							
							handleThreeLineIconArguments(2, args);

							renderedIcon = UnicodeIcons.WarnNotice(lineOne, lineTwo, lineThree);

							break;
						case "DONENOTICE":
							
							handleThreeLineIconArguments(2, args);

							renderedIcon = UnicodeIcons.DoneNotice(lineOne, lineTwo, lineThree);
							break;
						case "NOTICE":
							
							handleThreeLineIconArguments(2, args);

							renderedIcon = UnicodeIcons.Notice(lineOne, lineTwo, lineThree);

							break;
						case "STOPSIGN":
							
							handleThreeLineIconArguments(2, args);

							renderedIcon = UnicodeIcons.StopSign(lineOne, lineTwo, lineThree);

							break;	
						case "PROGRESSINDICATOR":
							isNotIndicator = false;
							int progress = int.Parse(args[1]);
							int barLength = 75;

							try
							{
								// A missing or non-integer args[2] keeps the width at 75.
								barLength = int.Parse(args[2]);
							}
							catch {}

							renderedIcon = UnicodeIcons.ProgressIndicator(barLength, progress);
							break;
						case "CALENDAR":
							UnicodeIcons.CalendarSize calendarSize = UnicodeIcons.CalendarSize.Normal;
							DayOfWeek dayStart = DayOfWeek.Sunday;
							DateTime showDate = DateTime.Now;
							bool highlightWeekend = true;
							ArrayList notices = new ArrayList();

							// Arguments are read in order and later ones override earlier ones.
							// ["CALENDAR","MON","15","Payday"] starts weeks on Monday and adds
							// notice (15, "Payday") to the current month.
							for ( i = 1; i < args.Length; i++ )
							{
								switch ( args[i].ToUpper() )
								{
									case "TRUE":
									case "YES":
									case "T":
									case "Y":
										highlightWeekend = true;
										break;
									case "FALSE":
									case "NO":
									case "F":
									case "N":
										highlightWeekend = false;
										break;
									case "SUNDAY":
									case "SUN":
										dayStart = DayOfWeek.Sunday;
										break;
									case "MONDAY":
									case "MON":
										dayStart = DayOfWeek.Monday;
										break;
									case "TUESDAY":
									case "TUE":
										dayStart = DayOfWeek.Tuesday;
										break;
									case "WEDNESDAY":
									case "WED":
										dayStart = DayOfWeek.Wednesday;
										break;
									case "THURSDAY":
									case "THU":
										dayStart = DayOfWeek.Thursday;
										break;
									case "FRIDAY":
									case "FRI":
										dayStart = DayOfWeek.Friday;
										break;
									case "SATURDAY":
									case "SAT":
										dayStart = DayOfWeek.Saturday;
										break;
									case "LARGE":
										// The size words map one step down: LARGE to ExtraLarge,
										// SMALL to Normal, TINY to Small.
										calendarSize = UnicodeIcons.CalendarSize.ExtraLarge;
										break;
									case "SMALL":
										calendarSize = UnicodeIcons.CalendarSize.Normal;
										break;
									case "TINY":
										calendarSize = UnicodeIcons.CalendarSize.Small;
										break;
									default:
										if ( isNumeric(args[i]) )
										{
											// args[++i] consumes the next argument as the notice
											// text, so words like "YES" there are not read as
											// options. A trailing number with no text throws
											// IndexOutOfRange.
											notices.Add( new UnicodeIcons.CalendarNotice(
												int.Parse(args[i]),
												args[++i]) );
										}
										else
										{
											// Any other word must parse as a date, or
											// DateTime.Parse throws into the outer catch.
											showDate = DateTime.Parse(args[i]);
										}
										break;
								}
							}

							renderedIcon = UnicodeIcons.Calendar(calendarSize, dayStart, showDate,
								highlightWeekend, (UnicodeIcons.CalendarNotice[]) notices.ToArray(typeof(UnicodeIcons.CalendarNotice)));

							break;
						case "BARGRAPH":
							string caption = "";
							ArrayList graphUnits = new ArrayList();
							UnicodeIcons.GraphType graphType = UnicodeIcons.GraphType.HorizontalWide;
							UnicodeIcons.BarGraphSortingStyle sortType = UnicodeIcons.BarGraphSortingStyle.NoSort;

							// Same scheme as CALENDAR: a number takes the next argument as its
							// label, and any unrecognised word becomes the caption, the last one
							// winning. ["BARGRAPH","V","Sales","10","North"] draws one vertical
							// bar (North, 10) captioned "Sales".
							for ( i = 1; i < args.Length; i++ )
							{
								switch ( args[i].ToUpper() )
								{
									case "HORIZONTALWIDE":
									case "WIDE":
									case "HORZWIDE":
									case "HW":
										graphType = UnicodeIcons.GraphType.HorizontalWide;
										break;
									case "HORIZONTALNARROW":
									case "NARROW":
									case "HORZNARROW":
									case "HORZNAR":
									case "HORZTHIN":
									case "HN":
										graphType = UnicodeIcons.GraphType.HorizontalNarrow;
										break;
									case "VERTICAL":
									case "VERT":
									case "V":
										graphType = UnicodeIcons.GraphType.Vertical;
										break;
									case "AMOUNTASCENDING":
									case "ASCENDING":
										sortType = UnicodeIcons.BarGraphSortingStyle.AmountAscending;
										break;
									case "AMOUNTDESCENDING":
									case "DESCENDING":
										sortType = UnicodeIcons.BarGraphSortingStyle.AmountDescending;
										break;
									case "NAME":
									case "CATEGORY":
										sortType = UnicodeIcons.BarGraphSortingStyle.Alphabetically;
										break;
									case "UNSORTED":
									case "NOTSORTED":
									case "NOSORT":
									case "NO":
									case "NONE":
										sortType = UnicodeIcons.BarGraphSortingStyle.NoSort;
										break;
									default:
										if (isNumeric(args[i]))
										{
											graphUnits.Add(new UnicodeIcons.GraphUnit(args[i+1], int.Parse(args[i])));
											i++;
										}
										else
										{
											caption = args[i];
										}
										break;
								}
							}

							renderedIcon = UnicodeIcons.BarGraph(graphType, sortType, caption, (UnicodeIcons.GraphUnit[]) graphUnits.ToArray(typeof(UnicodeIcons.GraphUnit)));

							break;
						case "BANNER":

							renderedIcon = UnicodeIcons.Banner(args[1]);

							break;
						case "JUSTIFIEDSTRING":

							if ( args.Length > 2 )
							{
								renderedIcon = UnicodeIcons.JustifiedString(int.Parse(args[1]), args[2]);
							}
							else
							{
								renderedIcon = UnicodeIcons.JustifiedString(args[1]);
							}

							break;
						case "WRAPPERBOX":

							handleSingleCharacterIconArguments(args);

							renderedIcon = UnicodeIcons.WrapperBox(borders, lineOne);

							break;
						case "DIVIDERBOX":

							ArrayList announcements = new ArrayList();

							// Layout is an optional width, an optional flag judged by its first
							// letter, then title and text pairs.
							i = 1;
							bool showHeader = false;
							int dividerLength = -1; // implies auto size

							if ( isNumeric(args[1]) )
							{
								dividerLength = int.Parse(args[1]);
								i++;
							}

							// Any argument here starting with T, Y, F or N is taken as the flag,
							// so a first title such as "Name" is consumed as false.
							if ( (args[i].ToUpper()[0] == 'T') || (args[i].ToUpper()[0] == 'Y') )
							{
								showHeader = true;
								i++;
							}
							else if ( (args[i].ToUpper()[0] == 'F') || (args[i].ToUpper()[0] == 'N') )
							{
								showHeader = false;
								i++;
							}

							for ( ; i < args.Length; i++ )
							{
								// args[i] is read before args[++i], so each pair is (title, text);
								// an odd number of remaining arguments throws.
								announcements.Add( new UnicodeIcons.Announcement(args[i],args[++i]) );
							}

							// The -1 marker selects the overload without a width.
							if ( dividerLength < 0 )
							{
								renderedIcon = UnicodeIcons.DividerBox(showHeader, 
									(UnicodeIcons.Announcement[]) announcements.ToArray(typeof(UnicodeIcons.Announcement))
								);
							}
							else
							{
								renderedIcon = UnicodeIcons.DividerBox(dividerLength, showHeader, 
									(UnicodeIcons.Announcement[]) announcements.ToArray(typeof(UnicodeIcons.Announcement))
								);
							}

							break;
						case "MULTILINECOMBO":

							string[] strings;

							int start = 1;

							// look for vertical justification
							switch (args[start].ToUpper())
							{
								case "TOP":
								case "UP":
									vJust = UnicodeIcons.VerticalJustification.TopJustify;
									start = 2;
									break;
								case "CENTER":
								case "MIDDLE":
									start = 2;
									break;
								case "BOTTOM":
								case "DOWN":
									vJust = UnicodeIcons.VerticalJustification.BottomJustify;
									start = 2;
									break;
								default:
									start = 1;
									break;
							}

							// Each remaining argument becomes one string passed to MultiLineCombo.
							strings = new string[args.Length - start];

							for (i = start; i < args.Length; i++ )
							{
								strings[i - start] = args[i];
							}

							renderedIcon = UnicodeIcons.MultiLineCombo(
								vJust, 
								strings
								);

							break;
						case "PADVERTICAL":
							// Accepted forms: length text; justification length text;
							// justification flag length text.
							if ( isNumeric(args[1]) ) // no vertical justification selected
							{
								doPadVertical(1, args);
								break;
							}

							// An unrecognised word still takes this slot and leaves the centred
							// justification.
							switch ( args[1].ToUpper() )
							{
								case "TOP":
								case "UP":
									vJust = UnicodeIcons.VerticalJustification.TopJustify;
									break;
								case "CENTER":
								case "MIDDLE":
									break;
								case "BOTTOM":
								case "DOWN":
									vJust = UnicodeIcons.VerticalJustification.BottomJustify;
									break;
								default:
									// default is center
									break;
							}

							if ( isNumeric(args[2]) )
							{
								doPadVertical(2, args);
								break;
							}

							// add true/false for horizontal spaces
							if ( (args[2].ToUpper()[0] == 'T') || 
								(args[2].ToUpper()[0] == 'Y') )
							{
								addHorzSpaces = true;
							}

							// Any flag not starting with T or Y leaves addHorzSpaces false.
							doPadVertical(3, args);

							break;
						case "PADVERTICALCENTER":

							doPadVertical(1, args);
							break;
						case "PADVERTICALTOP":

							vJust = UnicodeIcons.VerticalJustification.TopJustify;
							doPadVertical(1, args);
							break;
						case "PADVERTICALBOTTOM":

							vJust = UnicodeIcons.VerticalJustification.BottomJustify;
							doPadVertical(1, args);
							break;
						default:
							// Unknown commands print the manual hint to standard error and exit
							// with code 1 before anything is drawn.
							suggestReadingManual();
							Environment.Exit(1);
							break;
					}
				}
			}
			catch (Exception ex)
			{
				// The exception details go to standard output, while the manual hint goes to
				// standard error.
				Console.WriteLine(UnicodeIcons.ExclaimIcon("An exception was thrown!") + "\r\n" + ex);
				suggestReadingManual();
				Environment.Exit(1);
			}

			// newline stuff

			if ( isNotIndicator )
				renderedIcon += "\r\n";

			// Written with Write, so only the optional CRLF above ends the output.
			Console.Write(renderedIcon);
		}
	}
}
