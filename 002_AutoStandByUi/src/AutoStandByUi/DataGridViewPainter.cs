/*
 * Custom CellPainting support for a DataGridView: the background is drawn here as a vertical
 * gradient, an alternate-row blend or a flat fill, then the grid paints border, content, error
 * icon and focus on top. Header cells and zero-size cells are left with Handled false, so the grid
 * paints them itself. Setting Handled after the foreground pass stops the grid from repainting
 * over the custom background.
 */
namespace AutoStandByUi
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public static class DataGridViewPainter
    {
        private const float GradientStrength = 0.45f;

        private const float TintStrength = 0.65f;

        private static readonly Color AlternateRowColor = Color.FromArgb(244, 246, 249);

        private const DataGridViewPaintParts ForegroundParts =
            DataGridViewPaintParts.Border |
            DataGridViewPaintParts.ContentBackground |
            DataGridViewPaintParts.ContentForeground |
            DataGridViewPaintParts.ErrorIcon |
            DataGridViewPaintParts.Focus;

        public static void PaintCell(DataGridViewCellPaintingEventArgs e, Color highlightColor)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            Rectangle bounds = e.CellBounds;
            if (bounds.Width <= 0 || bounds.Height <= 0)
            {
                return;
            }

            Color backColor = e.CellStyle.BackColor;
            // Selection beats the highlight colour, which beats striping; the highlight is matched
            // by exact equality with the cell's BackColor.
            if ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
            {
                FillGradient(e.Graphics, bounds, e.CellStyle.SelectionBackColor);
            }
            else if (backColor == highlightColor)
            {
                FillGradient(e.Graphics, bounds, backColor);
            }
            else if (e.RowIndex % 2 == 1)
            {
                // Odd row indexes, i.e. the second, fourth and so on, get the back colour averaged
                // with AlternateRowColor.
                using (var brush = new SolidBrush(Blend(backColor, AlternateRowColor)))
                {
                    e.Graphics.FillRectangle(brush, bounds);
                }
            }
            else
            {
                using (var brush = new SolidBrush(backColor))
                {
                    e.Graphics.FillRectangle(brush, bounds);
                }
            }

            e.Paint(e.ClipBounds, ForegroundParts);
            e.Handled = true;
        }

        private static void FillGradient(Graphics graphics, Rectangle bounds, Color color)
        {
            FillGradient(graphics, bounds, color, GradientStrength);
        }

        private static void FillGradient(Graphics graphics, Rectangle bounds, Color color, float amount)
        {
            // The brush spans one pixel above and below the cell while only the cell is filled, so
            // the fade runs from the lightened colour at top toward the given colour at bottom.
            var gradientBounds = new Rectangle(bounds.X, bounds.Y - 1, bounds.Width, bounds.Height + 2);
            using (var brush = new LinearGradientBrush(gradientBounds, Lighten(color, amount), color, LinearGradientMode.Vertical))
            {
                graphics.FillRectangle(brush, bounds);
            }
        }

        public static void PaintCellTinted(DataGridViewCellPaintingEventArgs e, Color color)
        {
            PaintCellWithTint(e, color, TintStrength);
        }

        public static void PaintCellWithTint(DataGridViewCellPaintingEventArgs e, Color color, float amount)
        {
            if (!TryPaintCell(e, color, amount))
            {
                return;
            }

            e.Paint(e.ClipBounds, ForegroundParts);
            e.Handled = true;
        }

        /// <summary>
        /// Draws only the gradient and returns false without drawing for headers or empty bounds,
        /// letting PaintCellWithTint skip the foreground pass and leave Handled false.
        /// </summary>
        public static bool TryPaintCell(DataGridViewCellPaintingEventArgs e, Color color, float amount)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return false;
            }

            Rectangle bounds = e.CellBounds;
            if (bounds.Width <= 0 || bounds.Height <= 0)
            {
                return false;
            }

            FillGradient(e.Graphics, bounds, color, amount);
            return true;
        }

        /// <summary>
        /// Moves each channel toward 255 by the fraction: R = 100 with 0.45 gives 100 + (int)(155 ×
        /// 0.45) = 169. The result is opaque whatever the input alpha.
        /// </summary>
        private static Color Lighten(Color color, float amount)
        {
            return Color.FromArgb(
                color.R + (int)((255 - color.R) * amount),
                color.G + (int)((255 - color.G) * amount),
                color.B + (int)((255 - color.B) * amount));
        }

        private static Color Blend(Color first, Color second)
        {
            // Integer average per channel: white with (244, 246, 249) gives (249, 250, 252).
            return Color.FromArgb((first.R + second.R) / 2, (first.G + second.G) / 2, (first.B + second.B) / 2);
        }
    }
}
