// The state column of TimerSettingsForm: a button column whose cells can be switched off (shown grey, clicks ignored
// by the form through IsEnabled).
using System.Drawing;
using System.Windows.Forms;

namespace AutoStandByUi
{
    public class StateButtonColumn : DataGridViewButtonColumn
    {
        public StateButtonColumn()
        {
            CellTemplate = new StateButtonCell();
        }
    }

    public class StateButtonCell : DataGridViewButtonCell
    {
        private bool enabled = true;

        public void SetEnabled(bool enabled)
        {
            this.enabled = enabled;
        }

        public bool IsEnabled()
        {
            return enabled;
        }

        public override object Clone()
        {
            // The grid builds each row's cells by cloning the column template, so the flag has to
            // be copied here; otherwise every new cell would start enabled.
            var cell = (StateButtonCell)base.Clone();
            cell.enabled = enabled;
            return cell;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates elementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            if (!enabled)
            {
                // The passed-in style is copied rather than changed, so greying one cell leaves
                // the original style object untouched.
                cellStyle = new DataGridViewCellStyle(cellStyle) { ForeColor = SystemColors.GrayText };
            }

            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText,
                cellStyle, advancedBorderStyle, paintParts);
        }
    }
}
