using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading;
using DevExpress.XtraReports.UI;
using Quest.Tuning.Common;
using Quest.Tuning.Common.DevExpressCtrls;

namespace Quest.Tuning.Oracle.Common
{
    /// <summary>
    /// Base of the Oracle reports. The report is printed in ReportCurrentUICulture and the
    /// program's culture (SystemCurrentUICulture) is put back afterwards; both are the UI culture
    /// at creation. A custom report font goes to every control except those named in
    /// ReportUIComponent_NoCustomFontNeeded.
    /// </summary>
    public class OraReport : DevExpressXtraReport, IUseCustomFont
    {
        private readonly CultureInfo FSystemCulture;
        private readonly List<string> FNoCustomFont = new List<string>();

        public OraReport()
        {
            FSystemCulture = Thread.CurrentThread.CurrentUICulture;
        }

        public CultureInfo ReportCurrentUICulture
        {
            get { return FSystemCulture; }
        }

        public CultureInfo SystemCurrentUICulture
        {
            get { return FSystemCulture; }
        }

        public List<string> ReportUIComponent_NoCustomFontNeeded
        {
            get { return FNoCustomFont; }
        }

        public virtual void UseCustomFont(CustomFontUserType type, Font font)
        {
            if (font == null)
                return;
            ApplyFont(this, font);
        }

        private void ApplyFont(XRControl aControl, Font aFont)
        {
            foreach (XRControl vChild in aControl.Controls)
            {
                if (!FNoCustomFont.Contains(vChild.Name) && vChild.Font != null)
                    vChild.Font = new Font(aFont.FontFamily, vChild.Font.Size, vChild.Font.Style);
                ApplyFont(vChild, aFont);
            }
        }
    }
}
