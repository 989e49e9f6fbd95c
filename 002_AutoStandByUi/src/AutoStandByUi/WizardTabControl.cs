// The page holder of the profile wizard: a TabControl whose pages fill it, so that the tab headers stay hidden.
namespace AutoStandByUi
{
    using System.Drawing;
    using System.Windows.Forms;

    public class WizardTabControl : TabControl
    {
        public WizardTabControl(Form form, string name)
        {
            this.Name = name;
            this.Dock = DockStyle.Fill;
        }

        public override Rectangle DisplayRectangle
        {
            get { return this.ClientRectangle; }
        }
    }
}
