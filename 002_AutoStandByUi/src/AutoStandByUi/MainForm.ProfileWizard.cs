// The Tools menu's first item opens the profile wizard.
namespace AutoStandByUi
{
    public partial class MainForm
    {
        private void OnClearListClick(object sender, System.EventArgs e)
        {
            this.ShowProfileDialog();
        }
    }
}
