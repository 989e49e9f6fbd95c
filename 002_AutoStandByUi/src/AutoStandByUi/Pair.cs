/*
 * Rule-locking helpers. One overload of A decides whether a rule is locked, and the other draws a
 * small lock glyph into given bounds. The a overloads supply the texts that go with a locked rule.
 * The lock test uses the trigger ID alone and gives false for a null rule or while
 * MainForm.IsRunning is set.
 */
namespace AutoStandByUi
{
    using System.Drawing;
    using AutoStandByPro;
    using Localization;

    public static class Pair
    {
        // A rule is locked while the program is not activated and its trigger is one of the licensed-only ones.
        public static class RuleStatusHelper
        {
            public static bool A(Rule rule)
            {
                if (rule == null || MainForm.IsRunning)
                {
                    return false;
                }

                int trigger = rule.GetTriggerID();
                return trigger == Trigger.MouseMovement || trigger == Trigger.KeyboardPressed || trigger == Trigger.HttpGet || trigger == Trigger.HttpPost || trigger == Trigger.PowerRequests;
            }

            public static void A(Graphics graphics, int x, Rectangle bounds, Color color)
            {
                // Centres a glyph about 12 px high. For example, bounds.Top 10 and Height 20 give
                // y = 14: the shackle arc spans y to y+8, and the body is filled from y+6 to y+13.
                int y = bounds.Top + (bounds.Height - 12) / 2;
                using (Pen pen = new Pen(color, 1.5f))
                {
                    graphics.DrawArc(pen, x + 2, y, 7, 8, 180, 180);
                    graphics.DrawLine(pen, x + 2, y + 4, x + 2, y + 6);
                    graphics.DrawLine(pen, x + 9, y + 4, x + 9, y + 6);
                }

                using (SolidBrush brush = new SolidBrush(color))
                {
                    graphics.FillRectangle(brush, x, y + 6, 12, 7);
                }
            }

            /// <summary>
            /// Mouse and keyboard triggers get one StringTable text and every other trigger gets
            /// the other; rule is dereferenced, so it must not be null.
            /// </summary>
            public static string a(Rule rule)
            {
                int trigger = rule.GetTriggerID();
                if (trigger == Trigger.MouseMovement || trigger == Trigger.KeyboardPressed)
                {
                    return StringTable.LoadString1900();
                }

                return StringTable.LoadString1902();
            }

            public static string a()
            {
                return "an activated licence";
            }
        }
    }
}
