using System.Drawing;
using System.Globalization;

namespace Quest.Tuning.Common
{
    public static class TCommon
    {
        /// <summary>The number in aText (invariant culture first, then the current one); 0 when it is none.</summary>
        public static double TryParseDoubleWithConversion(string aText)
        {
            double vValue;
            if (double.TryParse(aText, NumberStyles.Float, CultureInfo.InvariantCulture, out vValue))
                return vValue;
            if (double.TryParse(aText, NumberStyles.Float, CultureInfo.CurrentCulture, out vValue))
                return vValue;
            return 0;
        }

        /// <summary>The program's window icon (the system application icon stands in for it).</summary>
        public static Icon GetProductIcon()
        {
            return SystemIcons.Application;
        }
    }
}
