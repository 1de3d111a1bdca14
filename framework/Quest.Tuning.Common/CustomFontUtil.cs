using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Quest.Tuning.Common
{
    /// <summary>The kinds of text that can get a user-chosen font.</summary>
    public enum CustomFontUserType
    {
        Fixed,
        ReportFont,
        ScannerReport,
        FormReport,
        FormScanMain
    }

    /// <summary>Something that is told when the custom font of its kind is applied.</summary>
    public interface IUseCustomFont
    {
        void UseCustomFont(CustomFontUserType type, Font font);
    }

    /// <summary>
    /// Keeps the custom font of each kind (none until one is chosen) and the subscribers that are
    /// given it. A subscriber is an IUseCustomFont or a Control; other objects are only recorded.
    /// </summary>
    public static class CustomFontUtil
    {
        private static readonly Dictionary<CustomFontUserType, Font> FFonts = new Dictionary<CustomFontUserType, Font>();
        private static readonly List<KeyValuePair<CustomFontUserType, WeakReference>> FSubscribers = new List<KeyValuePair<CustomFontUserType, WeakReference>>();

        public static void Subscribe(CustomFontUserType type, object target)
        {
            if (target == null)
                return;
            lock (FSubscribers)
                FSubscribers.Add(new KeyValuePair<CustomFontUserType, WeakReference>(type, new WeakReference(target)));
            Font vFont = GetFont(type);
            if (vFont != null)
                Apply(type, target, vFont);
        }

        public static void Unsubscribe(object target)
        {
            lock (FSubscribers)
                FSubscribers.RemoveAll(s => !s.Value.IsAlive || s.Value.Target == target);
        }

        /// <summary>The custom font of the kind, or null when none has been chosen.</summary>
        public static Font GetFont(CustomFontUserType type)
        {
            Font vFont;
            lock (FFonts)
                return FFonts.TryGetValue(type, out vFont) ? vFont : null;
        }

        /// <summary>Gives the custom font the size of the control's own font.</summary>
        public static void AdjustFontSizeByScale(CustomFontUserType type, Font baseFont, ref Font font)
        {
            if (font == null || baseFont == null || font.Size == baseFont.Size)
                return;
            font = new Font(font.FontFamily, baseFont.Size, font.Style);
        }

        private static void Apply(CustomFontUserType type, object target, Font font)
        {
            IUseCustomFont vUser = target as IUseCustomFont;
            if (vUser != null)
                vUser.UseCustomFont(type, font);
            else if (target is Control)
                ((Control)target).Font = font;
        }
    }
}
