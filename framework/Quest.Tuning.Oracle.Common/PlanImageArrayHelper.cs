/*
 * Reads a plan's nested Step elements depth-first into indented text lines. It then joins those
 * lines into one string or draws them on white bitmaps in a monospace font, optionally split into
 * fixed-size chunks. It also maps four plan display modes to the texts of the report options combo
 * and back, with unmatched entries falling to the first mode. When PlanXml.Load returns null, the
 * text is empty, there are no lines and no images are drawn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Xml;
using Quest.Tuning.Common;
using Quest.Tuning.Common.DevExpressCtrls;

namespace Quest.Tuning.Oracle.Common
{
    /// <summary>
    /// Turns a plan (engine plan XML: Plan/Step) into text or images for the reports, and lists the
    /// plan display modes the report options offer.
    /// </summary>
    public static class PlanImageArrayHelper
    {
        private const int LinesPerImage = 40;
        private const int StepIndent = 2;

        /// <summary>
        /// Order matters: FillImageModes lists the texts in this order, and the first entry is the
        /// fallback of both lookups.
        /// </summary>
        private static readonly KeyValuePair<TPlanImageMode, string>[] FModes =
        {
            new KeyValuePair<TPlanImageMode, string>(TPlanImageMode.WholePlan, "Plan image"),
            new KeyValuePair<TPlanImageMode, string>(TPlanImageMode.NoStat, "Plan image without statistics"),
            new KeyValuePair<TPlanImageMode, string>(TPlanImageMode.OutLineText, "Plan outline text"),
            new KeyValuePair<TPlanImageMode, string>(TPlanImageMode.LineText, "DBMS_XPLAN text")
        };

        /// <summary>The plan as indented text, one step a line.</summary>
        public static string GetTextPlan(string aPlanXML, Font aFont, int aIndent, string aLanguageName)
        {
            // Lines are joined with Environment.NewLine with no trailing newline, and a plan that
            // does not load gives an empty string.
            return string.Join(Environment.NewLine, PlanLines(aPlanXML, aIndent, true));
        }

        public static bool IsEmptyPlanXml(string aPlanXML)
        {
            XmlElement vPlan = PlanXml.Load(aPlanXML);
            // Counts Step elements at any depth, so a plan element holding no Step at all is
            // reported empty.
            return vPlan == null || vPlan.GetElementsByTagName("Step").Count == 0;
        }

        public static string GetDBMSXPlanText(TPlanImageMode aMode, string aDBMSXPlan, Font aFont, string aLanguageName)
        {
            // CRLF is folded to LF first, so the second Replace does not turn each CRLF into CR
            // plus a new line; null becomes empty.
            return (aDBMSXPlan ?? string.Empty).Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
        }

        /// <summary>
        /// The plan drawn as text images of the given width: one image for the whole plan when
        /// aWholePlan, otherwise one image every 40 steps (keeps report pages short).
        /// </summary>
        public static Image[] GetPlanImageArray(int aWidth, string aPlanXML, bool aWholePlan, string aLanguageName)
        {
            List<string> vLines = PlanLines(aPlanXML, StepIndent, true);
            List<Image> vImages = new List<Image>();
            // Whole-plan mode uses the line count as the chunk size, kept at least 1. With 95
            // steps and aWholePlan false, the images hold 40, 40 and 15 lines, and an empty plan
            // gives an empty array.
            int vChunk = aWholePlan ? Math.Max(1, vLines.Count) : LinesPerImage;
            // The font is disposed after drawing, but the returned bitmaps are not, so the caller
            // owns them.
            using (Font vFont = new Font(FontFamily.GenericMonospace, 8f))
                for (int i = 0; i < vLines.Count; i += vChunk)
                    vImages.Add(Draw(vLines.Skip(i).Take(vChunk).ToList(), Math.Max(100, aWidth), vFont));
            return vImages.ToArray();
        }

        /// <summary>The Note elements of the plan, one a line (the engine writes none: empty).</summary>
        public static string GetPlanNotes(string aPlanXML, string aLanguageName)
        {
            XmlElement vPlan = PlanXml.Load(aPlanXML);
            if (vPlan == null)
                return string.Empty;
            StringBuilder vNotes = new StringBuilder();
            foreach (XmlElement vNote in vPlan.GetElementsByTagName("Note"))
                vNotes.AppendLine(vNote.InnerText.Trim());
            // Each note is trimmed and ends with a line break, and the final Trim drops the last
            // break.
            return vNotes.ToString().Trim();
        }

        public static void FillImageModes(DevExpressComboBoxEdit aCombo)
        {
            aCombo.Properties.Items.Clear();
            aCombo.Properties.Items.AddRange(FModes.Select(m => (object)m.Value).ToArray());
        }

        /// <summary>The display text of a mode; a mode the options do not offer shows as the first one.</summary>
        public static string SetImageModeDisplayText(TPlanImageMode aMode)
        {
            foreach (KeyValuePair<TPlanImageMode, string> vMode in FModes)
                if (vMode.Key == aMode)
                    return vMode.Value;
            // Several enum names share values, so TextOfDbms shows as "Plan outline text" and
            // TextFormatted as "DBMS_XPLAN text", while Local falls back to "Plan image".
            return FModes[0].Value;
        }

        public static TPlanImageMode GetImageMode(string aDisplayText)
        {
            foreach (KeyValuePair<TPlanImageMode, string> vMode in FModes)
                if (vMode.Value == aDisplayText)
                    return vMode.Key;
            // Text not in the list, including null, maps to WholePlan.
            return FModes[0].Key;
        }

        private static List<string> PlanLines(string aPlanXML, int aIndent, bool aWithStatistics)
        {
            List<string> vLines = new List<string>();
            XmlElement vPlan = PlanXml.Load(aPlanXML);
            if (vPlan != null)
                AddLines(vLines, vPlan, 0, Math.Max(0, aIndent), aWithStatistics);
            return vLines;
        }

        private static void AddLines(List<string> aLines, XmlElement aParent, int aDepth, int aIndent, bool aWithStatistics)
        {
            foreach (XmlNode vChild in aParent.ChildNodes)
            {
                XmlElement vStep = vChild as XmlElement;
                if (vStep == null || vStep.Name != "Step")
                    continue;
                // Pre-order: a step's own line comes before its children's, and each level is
                // indented aIndent more spaces. With an indent of 2, a grandchild step starts with
                // four spaces. Children that are not Step elements are skipped, along with
                // anything beneath them.
                aLines.Add(new string(' ', aDepth * aIndent) + PlanXml.StepText(vStep, aWithStatistics));
                AddLines(aLines, vStep, aDepth + 1, aIndent, aWithStatistics);
            }
        }

        private static Image Draw(List<string> aLines, int aWidth, Font aFont)
        {
            int vLineHeight = aFont.Height + 2;
            // The height is one line height per line plus 4 pixels, covering the 2-pixel top
            // margin and a 2-pixel bottom margin. Text wider than aWidth is cut off at the image
            // edge.
            Bitmap vImage = new Bitmap(aWidth, aLines.Count * vLineHeight + 4);
            using (Graphics vGraphics = Graphics.FromImage(vImage))
            {
                vGraphics.Clear(Color.White);
                for (int i = 0; i < aLines.Count; i++)
                    vGraphics.DrawString(aLines[i], aFont, Brushes.Black, 2, 2 + i * vLineHeight);
            }
            return vImage;
        }
    }
}
