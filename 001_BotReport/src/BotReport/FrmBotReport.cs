/*
 * Reads HTML from the clipboard, shows it in the left box, pulls out member profile links, and
 * shows the resulting list in the right box and writes it back to the clipboard. This runs when
 * the form is first shown and again on each "Do it again" click. Holding Shift while loading or
 * closing skips restoring and saving the window position, and also skips saving the checkbox
 * setting.
 */
using HtmlAgilityPack;

using System;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;

namespace BotReport
{
    public partial class FrmBotReport : Form
    {
        public FrmBotReport()
        {
            InitializeComponent();
        }

		//	Optionally disable the storage of locations each time we start the form.
		//	Hold the Shift key down while starting the form will ignore storage availability.
		private void FrmBotReport_Load(object sender, EventArgs e)
		{
			if ((Control.ModifierKeys & Keys.Shift) == 0)
				this.LoadLocation();
		}

		//	Optionally disable the storage of locations when we are closing the form.
		//	Hold the Shift key down while closing the form with doing nothing.
		private void FrmBotReport_FormClosing(object sender, FormClosingEventArgs e)
		{
			if ((Control.ModifierKeys & Keys.Shift) == 0)
			{
				this.SaveLocation();
				Properties.Settings.Default.OpenLinks = openLinks.Checked;
				Properties.Settings.Default.Save();
			}
		}

		private void FrmBotReport_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

		private void FrmBotReport_Shown(object sender, EventArgs e)
		{
			// The saved checkbox state is restored before the first extraction, so that run
			// already opens links if they were enabled last time.
			openLinks.Checked = BotReport.Properties.Settings.Default.OpenLinks;
			DoClipboardToClipboard();
		}

		private void DoClipboardToClipboard()
        {
			Clipboard.SetText(ExtractAndDisplay(Clipboard.GetText()));
		}

		private string ExtractAndDisplay(string rawPageHtml)
		{
			rawHTML.Text = rawPageHtml;
			string reportLinks = MakeReportableLinks(rawPageHtml, openLinks.Checked);
			links.Text = reportLinks;

			return reportLinks;
		}

		private static string MakeReportableLinks(string rawPageHtml, bool openLinks = false)
        {
			string member = @"<a href=""https://www.codeproject.com/script/Membership/View.aspx?mid=%ID%"">Member %ID% - Professional Profile</a>[<a href=""https://www.codeproject.com/script/Membership/View.aspx?mid=%ID%"" target=""_blank"" title=""New Window"">^</a>]";
			var htmlDoc = new HtmlAgilityPack.HtmlDocument();
			htmlDoc.LoadHtml( rawPageHtml );

			// SelectNodes returns null rather than an empty collection when nothing matches, hence
			// the check below.
			var nodes = htmlDoc.DocumentNode.SelectNodes(@"//a[contains(@id,'ctl00_MC_PendingQA_ct')]");
			if (nodes == null)
				return "** No links found **";

			var html = new StringBuilder(nodes.Count);
			int lineCount = 0;

			foreach (HtmlNode link in nodes)
            {
				// Other anchors under the same id prefix are skipped.
				if (link.Id.EndsWith("_memberLink"))
				{
					// A blank line goes after every five entries: seven members give five lines, a
					// blank line, then two lines.
					if (lineCount == 5)
					{
						html.AppendLine();
						lineCount = 0;
					}

					string href = link.Attributes["href"].Value; //Hyperlink
					// The id is everything after "?mid=", so an href ending "?mid=42" yields "42".
					string id = href.Substring(href.IndexOf("?mid=") + 5);

					html.AppendLine(member.Replace("%ID%", id));

					if (openLinks)
						Process.Start("https://www.codeproject.com" + href);

					++lineCount;
				}
			}

			// Covers pages with matching anchors but none ending in _memberLink.
			return html.Length == 0 ? "** No links found **" : html.ToString();
		}

		private void DoItAgain_Click(object sender, EventArgs e)
		{
			DoClipboardToClipboard();
		}
	}
}
