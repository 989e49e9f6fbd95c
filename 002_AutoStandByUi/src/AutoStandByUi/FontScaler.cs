/*
 * Swaps the font family across a form's child controls and their descendants, every context menu
 * strip reached, and all tool strip items including nested drop-down items. Each font keeps its
 * size, style and unit; bold text gets one localized family name, all else another. The form's own
 * Font is left as is.
 */
namespace AutoStandByUi
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public static class FontScaler
    {
        public const string SemiboldFontName = "Segoe UI Semibold";

        private const string RegularFontName = "Segoe UI";

        private const byte GreekCharSet = 161;

        public static void ApplyFontToForm(Form form)
        {
            if (form == null)
            {
                return;
            }

            foreach (Control control in form.Controls)
            {
                ApplyFont(control, Localization.StringTable.aFr());
            }

            ApplyFontToToolStrip(form.ContextMenuStrip);
        }

        public static void ApplyFontToToolStrip(ToolStrip toolStrip)
        {
            var strip = toolStrip;
            if (strip == null)
            {
                return;
            }

            ReplaceFont(strip.Font, font => strip.Font = font);

            foreach (ToolStripItem item in strip.Items)
            {
                ApplyFont(item);
            }
        }

        private static void ApplyFont(Control control, string fontName)
        {
            var target = control;
            if (target == null)
            {
                return;
            }

            ReplaceFont(target.Font, font => target.Font = font);

            // ToolStrip items are not in its Controls collection, so they are walked separately.
            if (target is ToolStrip toolStrip)
            {
                foreach (ToolStripItem item in toolStrip.Items)
                {
                    ApplyFont(item);
                }
            }

            ApplyFontToToolStrip(target.ContextMenuStrip);

            foreach (Control child in target.Controls)
            {
                ApplyFont(child, fontName);
            }
        }

        private static void ApplyFont(ToolStripItem item)
        {
            var target = item;
            if (target == null)
            {
                return;
            }

            ReplaceFont(target.Font, font => target.Font = font);

            if (target is ToolStripDropDownItem dropDownItem)
            {
                foreach (ToolStripItem child in dropDownItem.DropDownItems)
                {
                    ApplyFont(child);
                }
            }
        }

        private static void ReplaceFont(Font font, Action<Font> setFont)
        {
            if (font == null)
            {
                return;
            }

            // Bold is tested as a flag, so bold italic text also takes the bold family name.
            var fontName = ((font.Style & FontStyle.Bold) == FontStyle.Bold ? Localization.StringTable.GetString1226() : Localization.StringTable.aFr());

            // A font already using the target family, compared case-insensitively, is kept and no
            // new Font is built.
            if (string.Equals(font.Name, fontName, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            setFont(new Font(fontName, font.Size, font.Style, font.Unit, 161));
        }
    }
}
