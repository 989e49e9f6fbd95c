/*
 * Widens a combo box's drop-down when it opens so the longest item text fits, hooking every
 * ComboBox found in a control tree.
 */
namespace AutoStandByUi
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public static class ComboBoxAutoWidth
    {
        public static void HookDropDown(Control control)
        {
            if (control == null)
            {
                return;
            }

            // The pattern variable's static type is ComboBox, so this calls the ComboBox overload
            // rather than recursing.
            if (control is ComboBox comboBox)
            {
                HookDropDown(comboBox);
            }

            foreach (Control child in control.Controls)
            {
                HookDropDown(child);
            }
        }

        public static void HookDropDown(ComboBox comboBox)
        {
            if (comboBox == null)
            {
                return;
            }

            // Each call adds another handler, so hooking one box twice runs the calculation twice.
            comboBox.DropDown += (EventHandler)((sender, e) => AdjustDropDownWidth((ComboBox)sender));
        }

        private static void AdjustDropDownWidth(ComboBox comboBox)
        {
            try
            {
                var width = comboBox.Width;
                foreach (var item in comboBox.Items)
                {
                    string text = comboBox.GetItemText(item);
                    if (!string.IsNullOrEmpty(text))
                    {
                        int textWidth = TextRenderer.MeasureText(text, comboBox.Font).Width;
                        if (textWidth > width)
                            width = textWidth;
                    }
                }

                if (comboBox.Items.Count > comboBox.MaxDropDownItems)
                    width += SystemInformation.VerticalScrollBarWidth;

                // Width 120, widest text 180, 12 items over a MaxDropDownItems of 8 and a 17 px
                // scroll bar give 180 + 17 + 8 = 205. Errors are ignored and the previous
                // DropDownWidth stays.
                comboBox.DropDownWidth = width + 8;
            }
            catch
            {
            }
        }
    }
}
