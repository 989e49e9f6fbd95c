// Runs the program's windows on one UI thread with its own message loop, as the program does, and lets a test act on
// them like a user: Do runs an action on the UI thread and waits for it; Post starts one (e.g. a click that opens a
// modal dialog) without waiting; WaitFor polls until the UI shows what the test expects.
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AutoStandByUi;

internal static class Ui
{
	/// <summary>
	/// This is a control created on the UI thread, and Invoke and BeginInvoke on it run work there.
	/// It stays null until Start.
	/// </summary>
	private static Control invoker;

	private static readonly object StartLock = new object();

	private static void Start()
	{
		// The lock makes tests that start at once create only one UI thread.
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
				// The control is created inside the thread so its handle belongs to that thread's
				// message loop. Invoke needs a created handle.
				invoker = new Control();
				invoker.CreateControl();
				ready.Set();
				Application.Run();
			}) { IsBackground = true, Name = "UI" };
			// Windows Forms needs a single-threaded apartment.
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
		// An exception thrown by the action is not seen by the caller.
		invoker.BeginInvoke(action);
	}

	/// <summary>
	/// The probe runs on the UI thread every 100 ms. The first non-null result ends the wait, and
	/// null means not yet.
	/// </summary>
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

	// The window of type T that shows, or null (on the UI thread).
	public static T Open<T>() where T : Form => Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);

	public static T OpenForm<T>(int seconds = 20) where T : Form => WaitFor(Open<T>, seconds);

	// Mono's message box that shows, or null (on the UI thread): a visible MessageBox+MessageBoxForm (a file dialog's
	// form stays open, hidden, after use, and the tray balloon is a form too).
	public static Form OpenMessageBox() => Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);

	public static Form MessageBoxForm(int seconds = 20) => WaitFor(OpenMessageBox, seconds);

	// Presses the button of that message box whose text (without its &) is given and waits until the box's modal loop
	// has ended (ShowDialog destroys the handle then); returns the box's message.
	public static string Answer(string button)
	{
		Form box = MessageBoxForm();
		string text = Do(() =>
		{
			string shown = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
			// Labels carry & for their mnemonic, so it is removed before comparing.
			box.Controls.OfType<Button>().First(b => b.Text.Replace("&", string.Empty) == button).PerformClick();
			return shown;
		});
		WaitUntil(() => box.IsDisposed || !box.IsHandleCreated);
		return text;
	}

	public static Action Say(string button) => () => Answer(button);

	// Types the path into Mono's file dialog that shows and accepts it.
	public static void ChooseFile(string path)
	{
		Form dialog = WaitFor(() => Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible));
		Do(() =>
		{
			// The exact type and the DropDown style pick the editable path box, not a subclass or
			// a fixed list.
			dialog.Controls.OfType<ComboBox>().First(box => box.GetType() == typeof(ComboBox) && box.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
			((Button)dialog.AcceptButton).PerformClick();
		});
	}

	// Clicks something that opens modal windows (message boxes, dialogs), takes the test's steps in them, then waits
	// until the click has returned: its modal loops have ended and the windows they disabled take clicks again.
	public static void Modal(Action click, params Action[] steps)
	{
		var done = new ManualResetEventSlim();
		// The click runs on the UI thread and blocks there in its modal loop. The steps meanwhile
		// run on this thread, and their Do calls still get through because the modal loop pumps
		// messages.
		Post(() =>
		{
			try
			{
				click();
			}
			finally
			{
				// The event is set in finally, so a click that throws still ends the wait.
				done.Set();
			}
		});
		foreach (Action step in steps)
		{
			step();
		}
		if (!done.Wait(20000))
		{
			throw new TimeoutException("The click did not return.");
		}
	}

	// Closes the windows a test left open (the main window and the tray's balloon stay) and returns their types.
	public static string[] CloseLeftovers()
	{
		var left = new System.Collections.Generic.List<string>();
		// Closing one window can reveal another, so up to 20 rounds run, 500 ms apart.
		for (int round = 0; round < 20; round++)
		{
			Form[] open = Do(() => Application.OpenForms.Cast<Form>().Where(f => f.Visible && !(f is MainForm) && f.GetType().Name != "BalloonWindow").ToArray());
			if (open.Length == 0)
			{
				break;
			}
			left.AddRange(open.Select(f => f.GetType().Name));
			// The newest windows close first. A modal one gets a DialogResult so its ShowDialog
			// returns.
			Post(() => Array.ForEach(open.Reverse().ToArray(), f =>
			{
				if (f.Modal)
				{
					f.DialogResult = DialogResult.Cancel;
				}
				else
				{
					f.Close();
				}
			}));
			Thread.Sleep(500);
		}
		return left.Distinct().ToArray();
	}

	public static void Press(Control root, string name) => ((Button)Find(root, name)).PerformClick();

	public static void Click(Control root, string name) => Do(() => Press(root, name));

	public static Control Find(Control root, string name) => root.Controls.Find(name, true).FirstOrDefault();

	// Mono's ToolStripItemCollection.Find does not search the drop-down items: walk them here.
	public static ToolStripMenuItem MenuItem(ToolStrip strip, string name) => MenuItem(strip.Items, name);

	public static ToolStripMenuItem MenuItem(Form form, string name) => MenuItem(form.Controls.OfType<MenuStrip>().First(), name);

	/// <summary>
	/// The search is depth-first and returns the first match in item order, or null.
	/// </summary>
	private static ToolStripMenuItem MenuItem(ToolStripItemCollection items, string name) => items.OfType<ToolStripMenuItem>().Select(i => i.Name == name ? i : MenuItem(i.DropDownItems, name)).FirstOrDefault(i => i != null);
}

// The tests that use the program's windows: each must leave none of them open. Those left are closed after the test, so
// that the next one is not disturbed, and the test fails.
public abstract class UiTest : IDisposable
{
	public void Dispose() => Xunit.Assert.Empty(Ui.CloseLeftovers());
}
