// Holds a form's layout while the profile wizard switches pages.
namespace AutoStandByUi
{
    using System.Windows.Forms;

    public static class UiLock
    {
        public static void Lock(Form form)
        {
            form.SuspendLayout();
        }

        public static void Unlock(Form form)
        {
            form.ResumeLayout(true);
        }
    }
}
