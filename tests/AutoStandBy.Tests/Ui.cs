// Runs the program's windows on one UI thread with its own message loop, as the program does, and lets a test act on
// them like a user: Do runs an action on the UI thread and waits for it; Post starts one (e.g. a click that opens a
// modal dialog) without waiting; WaitFor polls until the UI shows what the test expects.
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AutoStandByUi;

internal static class Ui
{
	private static Control invoker;

	private static readonly object StartLock = new object();

	private static void Start()
	{
		lock (StartLock)
		{
			if (invoker != null)
			{
				return;
			}
			var ready = new ManualResetEventSlim();
			var thread = new Thread(() =>
			{
				Application.EnableVisualStyles();
				invoker = new Control();
				invoker.CreateControl();
				ready.Set();
				Application.Run();
			}) { IsBackground = true, Name = "UI" };
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			ready.Wait();
		}
	}

	public static T Do<T>(Func<T> action)
	{
		Start();
		return (T)invoker.Invoke(action);
	}

	public static void Do(Action action) => Do(() => { action(); return 0; });

	public static void Post(Action action)
	{
		Start();
		invoker.BeginInvoke(action);
	}

	public static T WaitFor<T>(Func<T> probe, int seconds = 20) where T : class
	{
		DateTime end = DateTime.Now.AddSeconds(seconds);
		while (DateTime.Now < end)
		{
			T found = Do(probe);
			if (found != null)
			{
				return found;
			}
			Thread.Sleep(100);
		}
		throw new TimeoutException("The UI did not show what the test waits for.");
	}

	public static void WaitUntil(Func<bool> condition, int seconds = 20) => WaitFor(() => condition() ? "yes" : null, seconds);

	public static T OpenForm<T>(int seconds = 20) where T : Form => WaitFor(() => Application.OpenForms.OfType<T>().FirstOrDefault(), seconds);

	// The message box that is open (Mono's MessageBoxForm; the tray balloon is a form too).
	public static Form MessageBoxForm(int seconds = 20) => WaitFor(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible), seconds);

	public static Control Find(Control root, string name) => root.Controls.Find(name, true).FirstOrDefault();

	// Mono's ToolStripItemCollection.Find does not search the drop-down items: walk them here.
	public static ToolStripMenuItem MenuItem(ToolStrip strip, string name) => MenuItem(strip.Items, name);

	private static ToolStripMenuItem MenuItem(ToolStripItemCollection items, string name) => items.OfType<ToolStripMenuItem>().Select(i => i.Name == name ? i : MenuItem(i.DropDownItems, name)).FirstOrDefault(i => i != null);
}
