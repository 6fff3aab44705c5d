/*
 * Drives the built BotReport program inside the test process. Each test puts text on the clipboard
 * and runs the program's own entry point. Once the message loop is idle, the test reads or changes
 * the form, then checks the clipboard, the text boxes and the saved settings. Settings and window
 * bounds are checked by running the program twice in a row. The single-copy behaviour is checked
 * by starting two real processes through a shell script.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Tests run one at a time because they share the clipboard, the settings file and the
	/// Application state of one process.
	/// </summary>
	public class BotReportTests
	{
		/// <summary>
		/// Six PendingQA member links with mids 101 to 106, with a question link and a member link
		/// outside PendingQA mixed in between them.
		/// </summary>
		const string Page = @"<html><body>
<a id=""ctl00_MC_PendingQA_ctl01_memberLink"" href=""/script/Membership/View.aspx?mid=101"">a</a>
<a id=""ctl00_MC_PendingQA_ctl01_questionLink"" href=""/Questions/1/q"">q</a>
<a id=""ctl00_MC_PendingQA_ctl02_memberLink"" href=""/script/Membership/View.aspx?mid=102"">b</a>
<a id=""ctl00_MC_PendingQA_ctl03_memberLink"" href=""/script/Membership/View.aspx?mid=103"">c</a>
<a id=""ctl00_MC_Other_memberLink"" href=""/script/Membership/View.aspx?mid=999"">x</a>
<a id=""ctl00_MC_PendingQA_ctl04_memberLink"" href=""/script/Membership/View.aspx?mid=104"">d</a>
<a id=""ctl00_MC_PendingQA_ctl05_memberLink"" href=""/script/Membership/View.aspx?mid=105"">e</a>
<a id=""ctl00_MC_PendingQA_ctl06_memberLink"" href=""/script/Membership/View.aspx?mid=106"">f</a>
</body></html>";

		//	Runs BotReport's own Main in this domain; the action gets the open form once it is idle,
		//	then the form is closed.
		static void RunBotReport(Action<Form> onShown)
		{
			// Declared as null first so the lambda can unsubscribe itself by name; removing it at
			// once makes the callback run only on the first idle.
			EventHandler idle = null;
			idle = (s, e) =>
			{
				Application.Idle -= idle;
				var form = Application.OpenForms[0];
				// Closing in finally ends the program's message loop even when the callback
				// throws, so ExecuteAssembly returns and the failure reaches the test.
				try { onShown(form); }
				finally { form.Close(); }
			};
			Application.Idle += idle;
			// ExecuteAssembly blocks until the program's Main returns, that is until the idle
			// handler has closed the form.
			AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BotReport.exe"));
		}

		static T Find<T>(Form form, string name) where T : Control
		{
			// Searches nested controls too; Single throws when no control, or more than one, has
			// that name.
			return (T)form.Controls.Find(name, true).Single();
		}

		static string[] Lines(string text)
		{
			// Dropping carriage returns lets the split work on both CRLF and LF text.
			return text.Replace("\r", "").Split('\n');
		}

		[Fact]
		public void StartShowsMemberLinksOfClipboardPage()
		{
			Clipboard.SetText(Page);
			string shown = null, raw = null;
			RunBotReport(form =>
			{
				shown = Find<TextBox>(form, "links").Text;
				raw = Find<TextBox>(form, "rawHTML").Text;
			});

			Assert.Equal(Page, raw);
			var lines = Lines(shown);
			// Eight lines: links for 101 to 105, a blank line, then the link for 106 as the
			// seventh.
			Assert.Equal(8, lines.Length);
			Assert.StartsWith(@"<a href=""https://www.codeproject.com/script/Membership/View.aspx?mid=101"">Member 101 - Professional Profile</a>[", lines[0]);
			// Pulls the mid out of each link: splitting on '=' leaves part two starting with the
			// id, e.g. "101\">Member 101 ...", and cutting at the first quote leaves "101".
			Assert.Equal(new[] { "101", "102", "103", "104", "105" }, lines.Take(5).Select(l => l.Split('=')[2].Split('"')[0]));
			Assert.Equal("", lines[5]);
			Assert.Contains("Member 106 ", lines[6]);
			// The program puts the link list it built back on the clipboard.
			Assert.Equal(shown, Clipboard.GetText());
		}

		[Fact]
		public void DoItAgainReadsTheClipboardAnew()
		{
			Clipboard.SetText("plain text");
			string first = null, again = null, copied = null, none = null;
			RunBotReport(form =>
			{
				first = Find<TextBox>(form, "links").Text;
				Clipboard.SetText(Page);
				Find<Button>(form, "doItAgain").PerformClick();
				again = Find<TextBox>(form, "links").Text;
				copied = Clipboard.GetText();
				// Renaming every member link to a question link leaves nothing to report, so the
				// clipboard then gets the no-links message.
				Clipboard.SetText(Page.Replace("_memberLink", "_questionLink"));
				Find<Button>(form, "doItAgain").PerformClick();
				none = Find<TextBox>(form, "links").Text;
			});

			Assert.Equal("** No links found **", first);
			Assert.Contains("Member 106 ", again);
			Assert.Equal(again, copied);
			Assert.Equal("** No links found **", none);
			Assert.Equal(none, Clipboard.GetText());
		}

		[Fact]
		public void OpenLinksIsKeptForTheNextStart()
		{
			// Both values are tried so that a default value cannot pass the test by chance.
			foreach (bool value in new[] { true, false })
			{
				Clipboard.SetText("plain text");
				RunBotReport(form => Find<CheckBox>(form, "openLinks").Checked = value);
				//	A new start reads the setting from its file, not from this domain's copy.
				var settings = typeof(BotReport.Storage).Assembly.GetType("BotReport.Properties.Settings").GetProperty("Default").GetValue(null);
				((System.Configuration.ApplicationSettingsBase)settings).Reload();
				// Starts as the opposite value so the assert fails if the callback never runs.
				bool next = !value;
				RunBotReport(form => next = Find<CheckBox>(form, "openLinks").Checked);
				Assert.Equal(value, next);
			}
		}

		[Fact]
		public void WindowBoundsAreKeptForTheNextStart()
		{
			Clipboard.SetText("plain text");
			RunBotReport(form =>
			{
				form.Location = new System.Drawing.Point(40, 30);
				form.Size = new System.Drawing.Size(640, 480);
			});
			System.Drawing.Rectangle bounds = default;
			RunBotReport(form => bounds = form.Bounds);

			Assert.Equal(new System.Drawing.Rectangle(40, 30, 640, 480), bounds);
		}

		[Fact]
		public void SecondCopyLeavesTheFirstRunning()
		{
			var script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs", "start-botreport.sh");
			var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BotReport.exe");
			var start = new ProcessStartInfo("bash", "\"" + script + "\" \"" + exe + "\"") { UseShellExecute = false, RedirectStandardError = true };
			using (var first = Process.Start(start))
			{
				try
				{
					// WaitForExit returning false after five seconds means the first copy is still
					// running.
					Assert.False(first.WaitForExit(5000));
					using (var second = Process.Start(start))
					{
						// The second copy must quit on its own, and its standard error must show
						// ShowWindow and SetForegroundWindow calls.
						Assert.True(second.WaitForExit(15000));
						var err = second.StandardError.ReadToEnd();
						Assert.Contains("ShowWindow(0, 9)\n", err);
						Assert.Contains("SetForegroundWindow(0)\n", err);
					}
					Assert.False(first.HasExited);
				}
				finally
				{
					// Killed in every case so the first copy does not outlive the test.
					first.Kill();
				}
			}
		}
	}
}
