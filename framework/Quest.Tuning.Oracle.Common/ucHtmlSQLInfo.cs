/*
 * Turns a list of information pages into tabs of plain text. UpdateAndGenerateHtml stores the
 * list, drops the cached texts of those page names, then rebuilds the tabs through
 * GenerateHtmlSQLInfo, which always runs on the control's thread. TextOf converts each page once
 * with HtmlToText and caches the result by page name in FGenerated; Clear removes cached names by
 * prefix so the next rebuild converts them again.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Quest.Tuning.Common;

namespace Quest.Tuning.Oracle.Common
{
    /// <summary>
    /// Shows the information pages of a SQL (THtmlPage: HTML, or the XML of the blank page) as tabs,
    /// each page turned into plain text in a read-only text box. Pages without text get no tab.
    /// </summary>
    public class ucHtmlSQLInfo : UserControl
    {
        public enum HtmlPageID
        {
            Page1,
            Page2
        }

        /// <summary>
        /// Docked to fill the control; its tab pages are discarded and rebuilt on every generate.
        /// </summary>
        private readonly TabControl FTabs = new TabControl();
        private List<THtmlPage> FPages = new List<THtmlPage>();
        /// <summary>
        /// Cache of converted text keyed by page name (a null name counts as ""); every access
        /// locks it because updates and clears can come from threads other than the one building
        /// the tabs.
        /// </summary>
        private readonly Dictionary<string, string> FGenerated = new Dictionary<string, string>();

        public ucHtmlSQLInfo()
        {
            FTabs.Dock = DockStyle.Fill;
            Controls.Add(FTabs);
        }

        /// <summary>Takes the pages and shows them (on the control's thread).</summary>
        public void UpdateAndGenerateHtml(string aPrefix, List<THtmlPage> aPages)
        {
            // A null list counts as empty, so the next rebuild leaves no tabs.
            FPages = aPages ?? new List<THtmlPage>();
            // The cache is keyed by name alone, so these pages are converted again; pages sharing
            // one name share one cached text.
            lock (FGenerated)
                foreach (THtmlPage vPage in FPages)
                    FGenerated.Remove(vPage.PageName ?? string.Empty);
            GenerateHtmlSQLInfo();
        }

        /// <summary>Drops the texts generated for the pages whose names start with the prefix; the tabs stay.</summary>
        public void Clear(string aPrefix)
        {
            lock (FGenerated)
                foreach (string vName in new List<string>(FGenerated.Keys))
                    if (vName.StartsWith(aPrefix ?? string.Empty))
                        FGenerated.Remove(vName);
        }

        public void GenerateHtmlSQLInfo()
        {
            // From another thread the rebuild is queued with BeginInvoke and this call returns at
            // once; before the handle exists nothing is queued.
            if (InvokeRequired)
            {
                if (IsHandleCreated)
                    BeginInvoke(new MethodInvoker(GenerateHtmlSQLInfo));
                return;
            }
            // The index is restored only if it still fits, e.g. tab 2 selected and only 2 tabs
            // rebuilt leaves the default selection; skipped empty pages can shift which page an
            // index points at.
            int vSelected = FTabs.SelectedIndex;
            FTabs.SuspendLayout();
            FTabs.TabPages.Clear();
            foreach (THtmlPage vPage in FPages)
            {
                string vText = TextOf(vPage);
                if (vText.Length == 0)
                    continue;
                TextBox vBox = new TextBox();
                vBox.Multiline = true;
                vBox.ReadOnly = true;
                vBox.BackColor = SystemColors.Window;
                vBox.ScrollBars = ScrollBars.Vertical;
                vBox.Dock = DockStyle.Fill;
                vBox.Text = vText;
                // Uses PageName when Title is null or empty.
                TabPage vTab = new TabPage(string.IsNullOrEmpty(vPage.Title) ? vPage.PageName : vPage.Title);
                vTab.Controls.Add(vBox);
                FTabs.TabPages.Add(vTab);
            }
            if (vSelected >= 0 && vSelected < FTabs.TabCount)
                FTabs.SelectedIndex = vSelected;
            FTabs.ResumeLayout();
        }

        private string TextOf(THtmlPage aPage)
        {
            string vName = aPage.PageName ?? string.Empty;
            string vText;
            lock (FGenerated)
            {
                // A name is converted at most once until it is removed from the cache.
                if (!FGenerated.TryGetValue(vName, out vText))
                {
                    vText = HtmlToText(aPage.XmlDoc);
                    FGenerated[vName] = vText;
                }
            }
            return vText;
        }

        /// <summary>The text of an HTML or XML document: CDATA kept, scripts and tags removed, entities decoded.</summary>
        public static string HtmlToText(string aDocument)
        {
            if (string.IsNullOrEmpty(aDocument))
                return string.Empty;
            // CDATA is unwrapped first, so its inner text goes through the same tag removal as the
            // rest.
            string vText = Regex.Replace(aDocument, @"<!\[CDATA\[(.*?)\]\]>", "$1", RegexOptions.Singleline);
            // Script and style blocks go with their content before the generic tag strip; the
            // backreference makes the closing tag match the opening name.
            vText = Regex.Replace(vText, @"<(script|style)\b.*?</\1\s*>", string.Empty, RegexOptions.Singleline | RegexOptions.IgnoreCase);
            // Block-ending tags become line breaks and cell ends become tabs, so
            // "<tr><td>a</td><td>b</td></tr>" ends up as the line "a b".
            vText = Regex.Replace(vText, @"<\s*(br|/p|/tr|/div|/li|/h\d|/table|/title|/caption)\b[^>]*>", "\n", RegexOptions.IgnoreCase);
            vText = Regex.Replace(vText, @"<\s*/t[dh]\s*>", "\t", RegexOptions.IgnoreCase);
            vText = Regex.Replace(vText, @"<[^>]*>", string.Empty);
            // Decoding after tag removal keeps "&lt;b&gt;" as the literal text "<b>" instead of
            // stripping it.
            vText = WebUtility.HtmlDecode(vText);
            StringBuilder vResult = new StringBuilder();
            foreach (string vLine in vText.Replace("\r", string.Empty).Split('\n'))
            {
                // Runs of spaces and tabs collapse to one space and blank lines are dropped; lines
                // are rejoined with CRLF, which a multiline TextBox needs to break lines.
                string vTrimmed = Regex.Replace(vLine, @"[ \t]+", " ").Trim();
                if (vTrimmed.Length > 0)
                    vResult.Append(vTrimmed).Append("\r\n");
            }
            // Removes the CRLF left after the last line.
            return vResult.ToString().TrimEnd();
        }
    }
}
