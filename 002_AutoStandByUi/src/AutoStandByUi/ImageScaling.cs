/*
 * Sets a 20 by 20 image scaling size on a tool strip and on the drop-down of every item beneath it
 * that has children, recursing through nested menus.
 */
namespace AutoStandByUi
{
   using System.Drawing;
   using System.Windows.Forms;

    public static class ImageScaling
    {
        public static readonly Size ImageScalingSize = new(20, 20);

        public static void ApplyImageScaling(ToolStrip toolStrip)
        {
            if (toolStrip == null)
            {
                return;
            }

            toolStrip.ImageScalingSize = ImageScalingSize;
            foreach (ToolStripItem item in toolStrip.Items)
            {
                ApplyToItem(item);
            }
        }

        private static void ApplyToItem(ToolStripItem item)
        {
            if (item is not ToolStripDropDownItem dropDownItem)
            {
                return;
            }

            // Items with no children are skipped, so their DropDown is never touched.
            if (!dropDownItem.HasDropDownItems)
            {
                return;
            }

            dropDownItem.DropDown.ImageScalingSize = ImageScalingSize;
            foreach (ToolStripItem child in dropDownItem.DropDownItems)
            {
                ApplyToItem(child);
            }
        }
    }
}
