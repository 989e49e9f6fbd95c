/*
 * Drives the main window at run time. RefreshStatus reads power state through o and enables or
 * disables menu groups to match it, and the grid helpers set up, recolor and strike out rows of
 * rulesGrid and eventsGrid. A MainForm2 panel is built from profiles loaded from a GZip-compressed
 * BinaryFormatter file, placed at the window's top-right corner, and snapped or docked when the
 * window moves. Tray methods switch between hidden and restored states through isHiddenToTray,
 * statusImage and trayIcon, and exit runs a fixed shutdown sequence before ending the process.
 * Public setters that other threads may call move themselves onto the UI thread and do nothing
 * once IsShuttingDown reports true.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;
using AutoStandByPro;
using Localization;
using Microsoft.WindowsAPICodePack.ApplicationServices;

namespace AutoStandByUi
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Rebuilds menu enablement from a fresh status read. o.A fills powerStatus and reports
		/// whether initialization worked, and every later branch reads that value, so all of them
		/// must follow o.A. Failures, including the PowerManagerException thrown here, land in the
		/// final catch, which logs them and shows an error box unless SilentMode is set.
		/// </summary>
		public void RefreshStatus()
		{
			try
			{
				Logger.A(ActivityLog.bwd, StringTable.Gr());
				bool initialized = o.A(out powerStatus);
				// ccg is true only when J is set and b, C and c are all clear, so J=true with
				// b=true gives false. It is computed before the init check, so o holds it either
				// way.
				o.ccg = (powerStatus.J && !powerStatus.b && !powerStatus.C && !powerStatus.c);
				Logger.A(ActivityLog.bwd, o.I());
				// Both callbacks are handed to o before the init check, so they are in place even
				// when this call goes on to throw.
				o.cck = new Func<bool>(Bo);
				o.ccl = new Action<string>(ShowSleepFailedWarning);
				if (!initialized)
				{
					Logger.A(ActivityLog.c, StringTable.GS());
					if (!SilentMode)
					{
						MessageBox.Show(StringTable.GS(), StringTable.Gs(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
					// The throw is inside the try, so the catch below logs it and may show a
					// second message box after the one above.
					throw new PowerManagerException();
				}
				Logger.A(ActivityLog.bwd, StringTable.GT());
				if (powerStatus.e)
				{
					Logger.A(ActivityLog.bwd, StringTable.Gt());
					Logger.A(ActivityLog.bwd, StringTable.GU() + powerStatus.i.ToString());
					// A separate warning is logged when ccg holds but i is clear. The menu item is
					// still enabled.
					if (o.ccg && !powerStatus.i)
					{
						Logger.A(ActivityLog.c, StringTable.Gu());
					}
					powerSaveMenuItem.Enabled = true;
				}
				else
				{
					Logger.A(ActivityLog.c, StringTable.GV());
					powerSaveMenuItem.Enabled = false;
				}
				Logger.A(ActivityLog.bwd, StringTable.Gv());
				// Any one of b, C, c or J enables the sleep, shutdown and lock items in both the
				// main and tray menus. They are disabled only when all four are clear.
				if (powerStatus.b || powerStatus.C || powerStatus.c || powerStatus.J)
				{
					string text = StringTable.Bv();
					// num counts the fragments appended below and picks the GY/Gy or GZ/Gz
					// wrapper; b and c set gives num=2 and the first form. The fourth fragment
					// depends on ccg, not J, so J alone with ccg false appends nothing.
					int num = 0;
					if (powerStatus.b)
					{
						text += StringTable.GW();
						num++;
					}
					if (powerStatus.C)
					{
						text += StringTable.Gw();
						num++;
					}
					if (powerStatus.c)
					{
						text += StringTable.GX();
						num++;
					}
					if (o.ccg)
					{
						text += StringTable.Gx();
						num++;
					}
					// The last two characters of the assembled text are cut off before Bw is
					// appended.
					text = text.Remove(text.Length - 2);
					text += StringTable.Bw();
					if (num > 1)
					{
						Logger.A(ActivityLog.bwd, StringTable.GY() + text + StringTable.Gy());
					}
					else
					{
						Logger.A(ActivityLog.bwd, StringTable.GZ() + text + StringTable.Gz());
					}
					sleepMenuItem.Enabled = true;
					sleepTrayMenuItem.Enabled = true;
					shutdownMenuItem.Enabled = true;
					shutdownTrayMenuItem.Enabled = true;
					lockMenuItem.Enabled = true;
					lockTrayMenuItem.Enabled = true;
				}
				else
				{
					Logger.A(ActivityLog.c, StringTable.gA());
					sleepMenuItem.Enabled = false;
					sleepTrayMenuItem.Enabled = false;
					shutdownMenuItem.Enabled = false;
					shutdownTrayMenuItem.Enabled = false;
					lockMenuItem.Enabled = false;
					lockTrayMenuItem.Enabled = false;
				}
				// D alone gates the schedule, idle and lock-off items, and the schedule setup
				// further down also requires it.
				if (powerStatus.D)
				{
					Logger.A(ActivityLog.bwd, StringTable.ga());
					scheduleMenuItem.Enabled = true;
					scheduleTrayMenuItem.Enabled = true;
					scheduleOffMenuItem.Enabled = true;
					idleMenuItem.Enabled = true;
					lockOffMenuItem.Enabled = true;
					idleOffMenuItem.Enabled = true;
				}
				else
				{
					Logger.A(ActivityLog.c, StringTable.gB());
					scheduleMenuItem.Enabled = false;
					scheduleTrayMenuItem.Enabled = false;
					scheduleOffMenuItem.Enabled = false;
					idleMenuItem.Enabled = false;
					lockOffMenuItem.Enabled = false;
					idleOffMenuItem.Enabled = false;
				}
				if (isIdleActionEnabled)
				{
					// Values 0 to 3 each log their own line. Any other value logs nothing but is
					// still passed to o.A and o.a below.
					switch (hookHandle)
					{
					case 0u:
						Logger.A(ActivityLog.bwd, StringTable.gb());
						break;
					case 1u:
						Logger.A(ActivityLog.bwd, StringTable.gC());
						break;
					case 2u:
						Logger.A(ActivityLog.bwd, StringTable.gc());
						break;
					case 3u:
						Logger.A(ActivityLog.bwd, StringTable.gD());
						break;
					}
					// o.A and o.a receive the same key and value, in this order.
					o.A(StringTable.gd(), hookHandle);
					o.a(StringTable.gd(), hookHandle);
				}
				if (isLidActionEnabled)
				{
					// hookThreadId gets the same 0 to 3 logging as hookHandle above before being
					// passed on under the gG key.
					switch (hookThreadId)
					{
					case 0u:
						Logger.A(ActivityLog.bwd, StringTable.gE());
						break;
					case 1u:
						Logger.A(ActivityLog.bwd, StringTable.ge());
						break;
					case 2u:
						Logger.A(ActivityLog.bwd, StringTable.gF());
						break;
					case 3u:
						Logger.A(ActivityLog.bwd, StringTable.gf());
						break;
					}
					o.A(StringTable.gG(), hookThreadId);
					o.a(StringTable.gG(), hookThreadId);
				}
				// Runs only when the schedule option is on and D is set. o.d is attempted only
				// when o.D returns false, and its result picks the success or error log line.
				if (isScheduleEnabled && powerStatus.D)
				{
					Logger.A(ActivityLog.bwd, StringTable.gg());
					if (!o.D())
					{
						if (o.d())
						{
							Logger.A(ActivityLog.bwd, StringTable.gH());
						}
						else
						{
							Logger.A(ActivityLog.c, StringTable.gh());
						}
					}
				}
				// Requires both isWakeTimerEnabled and e. The result of o.c picks the success or
				// error log line.
				if (isWakeTimerEnabled && powerStatus.e)
				{
					Logger.A(ActivityLog.bwd, StringTable.gI());
					if (o.c())
					{
						Logger.A(ActivityLog.bwd, StringTable.gi());
					}
					else
					{
						Logger.A(ActivityLog.c, StringTable.gJ());
					}
				}
				if (VerboseLogging)
				{
					// Logs one line with initialized, e, b, C, c, D and the four option flags,
					// joined by StringTable.CA().
					Logger.A(ActivityLog.C, StringTable.gj() + initialized.ToString() + StringTable.CA() + powerStatus.e.ToString() + StringTable.CA() + powerStatus.b.ToString() + StringTable.CA() + powerStatus.C.ToString() + StringTable.CA() + powerStatus.c.ToString() + StringTable.CA() + powerStatus.D.ToString() + StringTable.CA() + isIdleActionEnabled.ToString() + StringTable.CA() + isLidActionEnabled.ToString() + StringTable.CA() + isScheduleEnabled.ToString() + StringTable.CA() + isWakeTimerEnabled.ToString());
				}
			}
			catch (Exception ex)
			{
				Logger.A(ActivityLog.D, StringTable.gK() + ex.Message + StringTable.D());
				Logger.A(ActivityLog.C, StringTable.gk() + ex.StackTrace + StringTable.D());
				if (!SilentMode)
				{
					MessageBox.Show(StringTable.gK() + ex.Message + StringTable.D(), StringTable.gL(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		/// <summary>
		/// Turns off click-to-sort for columns 0 to columnCount-1. columnCount must not exceed the
		/// grid's column count, or Columns[i] throws.
		/// </summary>
		private void SetColumnsNotSortable(DataGridView grid, int columnCount)
		{
			for (int i = 0; i < columnCount; i++)
			{
				grid.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
			}
		}

		/// <summary>
		/// Sets rulesGrid to five fixed-width, non-sortable, non-resizable columns: 30+270+80+95+95
		/// gives 570 pixels. ColumnCount must be set first so that Columns[0..4] exist. Text wraps
		/// and rows auto-size to the displayed cells, so long entries grow the row height.
		/// </summary>
		private void ConfigureMainGrid()
		{
			rulesGrid.ColumnCount = 5;
			rulesGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
			rulesGrid.RowHeadersVisible = false;
			rulesGrid.Columns[0].Name = StringTable.Bx();
			rulesGrid.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			rulesGrid.Columns[1].Name = StringTable.gl();
			rulesGrid.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			rulesGrid.Columns[2].Name = StringTable.gM();
			rulesGrid.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			rulesGrid.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			rulesGrid.Columns[3].Name = StringTable.gm();
			rulesGrid.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			rulesGrid.Columns[3].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			rulesGrid.Columns[4].Name = StringTable.gN();
			rulesGrid.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			rulesGrid.Columns[4].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			rulesGrid.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
			rulesGrid.AllowUserToResizeColumns = false;
			rulesGrid.Columns[0].Width = 30;
			rulesGrid.Columns[1].Width = 270;
			rulesGrid.Columns[2].Width = 80;
			DataGridViewColumn dataGridViewColumn = rulesGrid.Columns[3];
			dataGridViewColumn.Width = 95;
			dataGridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			rulesGrid.Columns[4].Width = 95;
			SetColumnsNotSortable(rulesGrid, 5);
		}

		/// <summary>
		/// Sets each formatted cell's tooltip from its row's font. Rows with a bold
		/// DefaultCellStyle font get gn; all others get gO, including rows with no font of their
		/// own. Any exception is only logged.
		/// </summary>
		private void OnGridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			try
			{
				DataGridViewRow dataGridViewRow = rulesGrid.Rows[e.RowIndex];
				if (dataGridViewRow.DefaultCellStyle.Font != null && dataGridViewRow.DefaultCellStyle.Font.Bold)
				{
					dataGridViewRow.Cells[e.ColumnIndex].ToolTipText = StringTable.gn();
				}
				else
				{
					dataGridViewRow.Cells[e.ColumnIndex].ToolTipText = StringTable.gO();
				}
			}
			catch (Exception ex)
			{
				Logger.A(ActivityLog.D, StringTable.go() + ex.Message + StringTable.D());
			}
		}

		/// <summary>
		/// All painting goes to DataGridViewPainter.PaintCell with the current activeColor.
		/// </summary>
		private void OnGridCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			DataGridViewPainter.PaintCell(e, activeColor);
		}

		/// <summary>
		/// Sets the grid's base colors, then captures the resulting fore color and the header fore
		/// color into normalColor and savedHeaderForeColor. RestoreRowColors writes those back, so
		/// this must run before it.
		/// </summary>
		private void ApplyDarkTheme()
		{
			try
			{
				rulesGrid.DefaultCellStyle.BackColor = defaultRowColor;
				rulesGrid.DefaultCellStyle.ForeColor = gridForeColor;
				normalColor = rulesGrid.DefaultCellStyle.ForeColor;
				savedHeaderForeColor = rulesGrid.ColumnHeadersDefaultCellStyle.ForeColor;
			}
			catch (Exception ex)
			{
				Logger.A(ActivityLog.D, StringTable.gP() + ex.Message + StringTable.D());
				MessageBox.Show(StringTable.gp() + ex.Message + StringTable.D(), StringTable.gQ(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Undoes ApplyHighlightTheme by restoring the saved fore colors and turning each row whose
		/// back color is highlightBackColor back to activeColor. Rows in any other color are left
		/// as they are.
		/// </summary>
		private void RestoreRowColors()
		{
			try
			{
				rulesGrid.DefaultCellStyle.ForeColor = normalColor;
				rulesGrid.ColumnHeadersDefaultCellStyle.ForeColor = savedHeaderForeColor;
				foreach (DataGridViewRow dataGridViewRow in rulesGrid.Rows)
				{
					if (dataGridViewRow.DefaultCellStyle.BackColor == highlightBackColor)
					{
						dataGridViewRow.DefaultCellStyle.BackColor = activeColor;
					}
				}
			}
			catch (Exception ex)
			{
				Logger.A(ActivityLog.D, StringTable.gq() + ex.Message + StringTable.D());
			}
		}

		/// <summary>
		/// Dims grid and header text to dimmedColor and swaps rows colored activeColor to
		/// highlightBackColor. RestoreRowColors reverses the swap by matching on that color.
		/// </summary>
		public void ApplyHighlightTheme()
		{
			try
			{
				rulesGrid.DefaultCellStyle.ForeColor = dimmedColor;
				rulesGrid.ColumnHeadersDefaultCellStyle.ForeColor = dimmedColor;
				foreach (DataGridViewRow dataGridViewRow in rulesGrid.Rows)
				{
					if (dataGridViewRow.DefaultCellStyle.BackColor == activeColor)
					{
						dataGridViewRow.DefaultCellStyle.BackColor = highlightBackColor;
					}
				}
			}
			catch (Exception ex)
			{
				Logger.A(ActivityLog.D, StringTable.gR() + ex.Message + StringTable.D());
			}
		}

		/// <summary>
		/// Sets eventsGrid up as a headerless two-column grid, 220 and 90 pixels wide, with
		/// wrapping text, and adds a single empty row before sorting is turned off.
		/// </summary>
		private void ConfigureDetailGrid()
		{
			eventsGrid.ColumnCount = 2;
			eventsGrid.DefaultCellStyle.BackColor = Color.LightYellow;
			eventsGrid.DefaultCellStyle.ForeColor = Color.DarkGreen;
			eventsGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
			eventsGrid.RowHeadersVisible = false;
			eventsGrid.ColumnHeadersVisible = false;
			eventsGrid.Columns[0].Name = StringTable.gr();
			eventsGrid.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
			eventsGrid.Columns[1].Name = StringTable.gS();
			eventsGrid.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			eventsGrid.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
			eventsGrid.AllowUserToResizeColumns = false;
			eventsGrid.Columns[0].Width = 220;
			eventsGrid.Columns[1].Width = 90;
			eventsGrid.Rows.Add();
			SetColumnsNotSortable(eventsGrid, 2);
		}

		/// <summary>
		/// Positions the window in its screen's working area. X puts the form's right edge on the
		/// horizontal midpoint: with X=0, Width=1920 and a 400-wide form, X = max(0, 960) - 400 =
		/// 560, leaving room for the panel that opens at Location.X + Width. Y centers the form,
		/// lifts it by a quarter of its height and never goes above the area top: Height 1040 and a
		/// 600-high form give (1040-600)/2 - 150 = 70.
		/// </summary>
		protected void CenterOnScreen()
		{
			try
			{
				Rectangle rectangle = Screen.FromControl(this).WorkingArea;
				Location = new Point
				{
					X = Math.Max(rectangle.X, rectangle.X + rectangle.Width / 2) - base.Size.Width,
					Y = Math.Max(rectangle.Y, rectangle.Y + (rectangle.Height - Height) / 2 - base.Size.Height / 4)
				};
			}
			catch (Exception ex)
			{
				Logger.A(ActivityLog.D, StringTable.gs() + ex.Message + StringTable.D());
			}
		}

		/// <summary>
		/// Keeps the details panel attached while the window moves. When docked, the anchor is
		/// recomputed as the window's top-right corner and the panel follows it. Whether docked or
		/// not, a panel lying near that corner is then snapped to it and docking is turned on.
		/// </summary>
		private void OnFormMoved(object sender, EventArgs e)
		{
			try
			{
				if (isDocked)
				{
					anchorX = Location.X + base.Size.Width;
					anchorY = Location.Y;
					if (detailsForm != null)
					{
						detailsForm.Location = new Point(anchorX, anchorY);
						detailsForm.Activate();
					}
				}
				if (detailsForm != null)
				{
					// The +1 terms cancel, so with R = Location.X + Width the test is R < panel.X
					// + snapTolerance <= R + SnapXTolerance, with the same test for Y against
					// Location.Y and SnapYTolerance. For example, R=900, snapTolerance=10 and
					// SnapXTolerance=30 snap panel X values from 891 to 920.
					if (detailsForm.Location.X + 1 + snapTolerance > Location.X + base.Size.Width + 1 && detailsForm.Location.X + 1 + snapTolerance <= Location.X + base.Size.Width + 1 + detailsForm.SnapXTolerance && detailsForm.Location.Y + snapTolerance > Location.Y && detailsForm.Location.Y + snapTolerance <= Location.Y + detailsForm.SnapYTolerance)
					{
						detailsForm.Location = new Point(Location.X + base.Size.Width, Location.Y);
						SetDocked(true);
					}
					detailsForm.Activate();
				}
			}
			catch (Exception ex)
			{
				Logger.A(ActivityLog.D, StringTable.gT() + ex.Message + StringTable.D());
			}
		}

		/// <summary>
		/// Only stores the flag that OnFormMoved and IsDocked read. Errors show a message box even
		/// when SilentMode is set.
		/// </summary>
		public void SetDocked(bool docked)
		{
			try
			{
				if (VerboseLogging)
				{
					if (docked)
					{
						Logger.A(ActivityLog.bwd, StringTable.gt());
					}
					else
					{
						Logger.A(ActivityLog.bwd, StringTable.gU());
					}
				}
				isDocked = docked;
			}
			catch (Exception ex)
			{
				Logger.A(ActivityLog.D, StringTable.gu() + ex.Message + StringTable.D());
				MessageBox.Show(StringTable.gu() + ex.Message + StringTable.D(), StringTable.gV(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		public bool IsDocked()
		{
			return isDocked;
		}

		/// <summary>
		/// Sets applyButton's image from App.Shortcuts.a.i() and sets both isHiddenToTray and
		/// isTrayIconPending. ShowProfilesPanel and ToggleProfilesPanel build a new panel only
		/// while isHiddenToTray is true.
		/// </summary>
		public void HideToTray()
		{
			try
			{
				statusImage = App.Shortcuts.a.i();
				applyButton.Image = statusImage;
				isHiddenToTray = true;
				isTrayIconPending = true;
			}
			catch (Exception ex)
			{
				Logger.A(ActivityLog.D, StringTable.gv() + ex.Message + StringTable.D());
			}
		}

		/// <summary>
		/// Reads a GZip-compressed BinaryFormatter stream from path and casts its root to
		/// List&lt;TItem&gt;, with every type name checked by RestrictedListBinder. Any failure
		/// yields a new empty list, whether it comes from a missing file, bad data, a rejected type
		/// or a cast mismatch; logErrors only decides whether it is logged.
		/// </summary>
		public List<TItem> LoadListCompressed<TItem>(string path, bool logErrors = true)
		{
			try
			{
				using (FileStream fileStream = File.OpenRead(path))
				using (GZipStream serializationStream = new GZipStream(fileStream, CompressionMode.Decompress))
				{
					BinaryFormatter binaryFormatter = new BinaryFormatter();
					binaryFormatter.Binder = new RestrictedListBinder();
					return (List<TItem>)binaryFormatter.Deserialize(serializationStream);
				}
			}
			catch (Exception ex)
			{
				if (logErrors)
				{
					Logger.A(ActivityLog.D, StringTable.gW() + ex.Message + StringTable.gw());
				}
				return new List<TItem>();
			}
		}

		/// <summary>
		/// Does the same load as LoadListCompressed but always logs failures. The panel openers use
		/// it for profilePath, so a missing or unreadable file opens the panel with no profiles.
		/// </summary>
		public List<TItem> LoadListGz<TItem>(string path)
		{
			try
			{
				using (FileStream fileStream = File.OpenRead(path))
				using (GZipStream serializationStream = new GZipStream(fileStream, CompressionMode.Decompress))
				{
					BinaryFormatter binaryFormatter = new BinaryFormatter();
					binaryFormatter.Binder = new RestrictedListBinder();
					return (List<TItem>)binaryFormatter.Deserialize(serializationStream);
				}
			}
			catch (Exception ex)
			{
				Logger.A(ActivityLog.D, StringTable.gW() + ex.Message + StringTable.gw());
				return new List<TItem>();
			}
		}

		/// <summary>
		/// Returns the cachedItems array itself, so a caller that changes an element changes the
		/// array this form holds.
		/// </summary>
		public object[] GetCachedItems()
		{
			return cachedItems;
		}

		/// <summary>
		/// Opens a new panel only while isHiddenToTray is true and otherwise just logs. Profiles
		/// are reloaded from disk on each opening and the panel is placed at the window's top-right
		/// corner, but unlike ToggleProfilesPanel this leaves docking unchanged.
		/// </summary>
		private void ShowProfilesPanel()
		{
			try
			{
				Logger.A(ActivityLog.bwd, StringTable.gX());
				if (isHiddenToTray)
				{
					profiles = LoadListGz<Profile>(profilePath);
					detailsForm = new MainForm2(this, profiles);
					anchorX = Location.X + base.Size.Width;
					anchorY = Location.Y;
					detailsForm.Location = new Point(anchorX, anchorY);
					detailsForm.Show(this);
					isHiddenToTray = false;
					statusImage = App.Shortcuts.a.F();
					applyButton.Image = statusImage;
					isTrayIconPending = false;
					if (VerboseLogging)
					{
						Logger.A(ActivityLog.C, StringTable.gx() + rules.Count.ToString() + StringTable.CA() + detailsForm.Location.ToString() + StringTable.CA() + isHiddenToTray.ToString());
					}
					Logger.A(ActivityLog.bwd, StringTable.gY());
				}
			}
			catch (Exception ex)
			{
				Logger.A(ActivityLog.D, StringTable.gy() + ex.Message + StringTable.D());
				Logger.A(ActivityLog.C, StringTable.gZ() + ex.StackTrace + StringTable.D());
				// The state line is logged only when detailsForm exists, because it reads
				// detailsForm.Location.
				if (detailsForm != null)
				{
					Logger.A(ActivityLog.C, StringTable.gx() + rules.Count.ToString() + StringTable.CA() + detailsForm.Location.ToString() + StringTable.CA() + isHiddenToTray.ToString());
				}
				MessageBox.Show(StringTable.gy() + ex.Message + StringTable.D(), StringTable.gz(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Works as a toggle. With isHiddenToTray true it builds, docks and shows a new panel and
		/// returns; otherwise it closes the current panel.
		/// </summary>
		private void ToggleProfilesPanel()
		{
			try
			{
				Logger.A(ActivityLog.bwd, StringTable.gX());
				if (isHiddenToTray)
				{
					profiles = LoadListGz<Profile>(profilePath);
					detailsForm = new MainForm2(this, profiles);
					anchorX = Location.X + base.Size.Width;
					anchorY = Location.Y;
					detailsForm.Location = new Point(anchorX, anchorY);
					// Docking is turned on before Show, so the next OnFormMoved keeps the new
					// panel attached.
					SetDocked(true);
					detailsForm.Show(this);
					isHiddenToTray = false;
					statusImage = App.Shortcuts.a.F();
					applyButton.Image = statusImage;
					isTrayIconPending = false;
					if (VerboseLogging)
					{
						Logger.A(ActivityLog.C, StringTable.gx() + rules.Count.ToString() + StringTable.CA() + detailsForm.Location.ToString() + StringTable.CA() + isHiddenToTray.ToString());
					}
					Logger.A(ActivityLog.bwd, StringTable.gY());
					return;
				}
				Logger.A(ActivityLog.bwd, StringTable.HA());
				detailsForm.Close();
				Logger.A(ActivityLog.bwd, StringTable.Ha());
				// HideToTray runs only when detailsForm is null once Close has returned.
				if (detailsForm == null)
				{
					HideToTray();
				}
			}
			catch (Exception ex)
			{
				Logger.A(ActivityLog.D, StringTable.gy() + ex.Message + StringTable.D());
				Logger.A(ActivityLog.C, StringTable.gZ() + ex.StackTrace + StringTable.D());
				MessageBox.Show(StringTable.gy() + ex.Message + StringTable.D(), StringTable.gz(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void OnTrayIconClick(object sender, EventArgs e)
		{
			ToggleProfilesPanel();
		}

		/// <summary>
		/// Shuts down in a fixed order: closing is set first, ruleEngine.A runs if ruleEngine
		/// exists, then StopMonitor, SuspendMonitoring and BeginSuspension, a 200 ms pause, and
		/// CloseAllForms, which ends the process. If any step throws, the catch still calls
		/// CloseAllForms, so the exit is not abandoned.
		/// </summary>
		private void ExitApplication()
		{
			try
			{
				closing = true;
				if (ruleEngine != null)
				{
					ruleEngine.A();
				}
				StopMonitor();
				SuspendMonitoring();
				BeginSuspension();
				if (VerboseLogging)
				{
					Logger.A(ActivityLog.C, StringTable.HB());
				}
				Thread.Sleep(200);
				Logger.A(ActivityLog.bwd, StringTable.Hb());
				CloseAllForms();
			}
			catch (Exception ex)
			{
				if (!SilentMode)
				{
					MessageBox.Show(StringTable.HC() + ex.Message + StringTable.D(), StringTable.Hc(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				CloseAllForms();
			}
		}

		/// <summary>
		/// Hides every open form that is not disposed and removes the tray icon, then calls
		/// TerminateProcess on GetCurrentProcess() with exit code 0. The form list is copied to an
		/// array before the loop, and the empty catch lets termination go ahead even if hiding
		/// fails.
		/// </summary>
		private void CloseAllForms()
		{
			try
			{
				Form[] array = Enumerable.ToArray(Enumerable.Cast<Form>(Application.OpenForms));
				foreach (Form form in array)
				{
					if (!form.IsDisposed)
					{
						form.Hide();
					}
				}
				if (trayIcon != null)
				{
					trayIcon.Visible = false;
					trayIcon.Dispose();
				}
			}
			catch
			{
			}
			TerminateProcess(GetCurrentProcess(), 0u);
		}

		/// <summary>
		/// Asks twice before exiting. Both boxes default to No (Button2), so only two explicit Yes
		/// answers reach ExitApplication. The first answer is kept in exitChoice, and a No there
		/// only logs.
		/// </summary>
		private void ConfirmExit()
		{
			try
			{
				exitChoice = MessageBox.Show(StringTable.HD(), StringTable.Hd(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				if (exitChoice == DialogResult.Yes)
				{
					if (MessageBox.Show(StringTable.HE(), StringTable.He(), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
					{
						ExitApplication();
					}
				}
				else if (exitChoice == DialogResult.No)
				{
					Logger.A(ActivityLog.bwd, StringTable.HB());
				}
			}
			catch (Exception ex)
			{
				Logger.A(ActivityLog.D, StringTable.HF() + ex.Message + StringTable.D());
				Logger.A(ActivityLog.C, StringTable.Hf() + ex.StackTrace + StringTable.D());
				MessageBox.Show(StringTable.HF() + ex.Message + StringTable.D(), StringTable.Hc(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Brings the window back from the tray: it shows the window in the taskbar, sets it to
		/// Normal, shows the panel again if it is not disposed, and hides the tray icon. WinForms
		/// clamps Opacity to 1.0, so 100.0 makes the form fully opaque.
		/// </summary>
		private void RestoreWindow()
		{
			try
			{
				Logger.A(ActivityLog.bwd, StringTable.HG());
				Opacity = 100.0;
				ShowInTaskbar = true;
				Show();
				WindowState = FormWindowState.Normal;
				if (detailsForm != null && !detailsForm.IsDisposed)
				{
					detailsForm.Show(this);
					isHiddenToTray = false;
					statusImage = App.Shortcuts.a.F();
					applyButton.Image = statusImage;
					// hasPendingRefresh makes the panel reload once on restore and is then
					// cleared. A disposed or absent panel leaves it set for a later restore.
					if (hasPendingRefresh)
					{
						detailsForm.Reload();
						hasPendingRefresh = false;
					}
				}
				trayIcon.Visible = false;
				Logger.A(ActivityLog.bwd, StringTable.Hg());
				if (VerboseLogging)
				{
					Logger.A(ActivityLog.C, StringTable.HH() + Opacity.ToString() + StringTable.CA() + ShowInTaskbar.ToString() + StringTable.CA() + isHiddenToTray.ToString() + StringTable.CA() + trayIcon.Visible.ToString());
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(StringTable.Hh() + ex.Message + StringTable.D(), StringTable.HI(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Logger.A(ActivityLog.D, StringTable.Hh() + ex.Message + StringTable.D());
				Logger.A(ActivityLog.C, StringTable.HH() + Opacity.ToString() + StringTable.CA() + ShowInTaskbar.ToString() + StringTable.CA() + isHiddenToTray.ToString() + StringTable.CA() + trayIcon.Visible.ToString());
			}
		}

		private void OnTrayMouseClick(object sender, MouseEventArgs e)
		{
			RestoreWindow();
		}

		/// <summary>
		/// Assigns trayContextMenu, calls a non-public NotifyIcon instance method named by
		/// StringTable.Hi() through reflection with no arguments, then assigns the menu again.
		/// </summary>
		private void OnTrayMenuOpening(object sender, EventArgs e)
		{
			trayIcon.ContextMenuStrip = trayContextMenu;
			typeof(NotifyIcon).GetMethod(StringTable.Hi(), BindingFlags.Instance | BindingFlags.NonPublic).Invoke(trayIcon, null);
			trayIcon.ContextMenuStrip = trayContextMenu;
		}

		private void OnExitMenuClick(object sender, EventArgs e)
		{
			ConfirmExit();
		}

		private void OnExitItemClick(object sender, EventArgs e)
		{
			ConfirmExit();
		}

		private void OnSettingsMenuClick(object sender, EventArgs e)
		{
			ShowSettings();
		}

		/// <summary>
		/// Each call builds a new AboutForm, stores it in powerWatcher and shows it modally, so
		/// this call returns only when that form closes.
		/// </summary>
		private void ShowSettings()
		{
			try
			{
				Logger.A(ActivityLog.bwd, StringTable.HJ());
				powerWatcher = new AboutForm(this);
				powerWatcher.ShowDialog();
			}
			catch (Exception ex)
			{
				Logger.A(ActivityLog.D, StringTable.Hj() + ex.Message + StringTable.D());
				MessageBox.Show(StringTable.Hj() + ex.Message + StringTable.D(), StringTable.d(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Reapplies RestoreRowColors on the UI thread. When called from another thread it posts
		/// itself with BeginInvoke and returns at once, and the posted call checks IsShuttingDown
		/// again before touching the grid.
		/// </summary>
		public void RefreshRowHighlights()
		{
			try
			{
				if (IsShuttingDown())
				{
					return;
				}
				if (rulesGrid.InvokeRequired)
				{
					this.BeginInvoke(new StopHandler(RefreshRowHighlights));
				}
				else
				{
					if (VerboseLogging)
					{
						Logger.A(ActivityLog.C, StringTable.HK());
					}
					RestoreRowColors();
					if (VerboseLogging)
					{
						Logger.A(ActivityLog.C, StringTable.Hk());
					}
				}
			}
			catch (Exception ex)
			{
				Logger.A(ActivityLog.D, StringTable.HL() + ex.Message + StringTable.D());
			}
		}

		/// <summary>
		/// Sets dailyWakeMenuItem and disableAllMenuItem together. It moves to the UI thread the
		/// same way RefreshRowHighlights does and does nothing once IsShuttingDown is true.
		/// </summary>
		public void SetMenuEnabled(bool enabled)
		{
			try
			{
				if (IsShuttingDown())
				{
					return;
				}
				if (InvokeRequired)
				{
					this.BeginInvoke(new ConnectionHandler(SetMenuEnabled), enabled);
				}
				else
				{
					if (VerboseLogging)
					{
						if (enabled)
						{
							Logger.A(ActivityLog.C, StringTable.Hl());
						}
						else
						{
							Logger.A(ActivityLog.C, StringTable.HM());
						}
					}
					dailyWakeMenuItem.Enabled = enabled;
					disableAllMenuItem.Enabled = enabled;
				}
			}
			catch (Exception ex)
			{
				Logger.A(ActivityLog.D, StringTable.Hm() + enabled + StringTable.Bg() + ex.Message + StringTable.D());
			}
		}

		/// <summary>
		/// Sets TopMost on the UI thread, with the same shutdown check and BeginInvoke hand-off.
		/// The posted call carries topMost as its argument.
		/// </summary>
		public void SetTopMost(bool topMost)
		{
			try
			{
				if (IsShuttingDown())
				{
					return;
				}
				if (InvokeRequired)
				{
					this.BeginInvoke(new ToggleHandler(SetTopMost), topMost);
				}
				else
				{
					if (topMost)
					{
						Logger.A(ActivityLog.bwd, StringTable.HN());
					}
					else
					{
						Logger.A(ActivityLog.bwd, StringTable.Hn());
					}
					TopMost = topMost;
				}
			}
			catch (Exception ex)
			{
				Logger.A(ActivityLog.D, StringTable.HO() + topMost + StringTable.Bg() + ex.Message + StringTable.D());
			}
		}

		/// <summary>
		/// The new font keeps the family and size of the row's own font, or of the grid default
		/// when the row has none, but its style becomes exactly Italic|Strikeout. A bold row
		/// therefore loses Bold, and OnGridCellFormatting switches its tooltip to gO. An
		/// out-of-range rowIndex throws inside the try and is only logged.
		/// </summary>
		public void StrikeOutRow(int rowIndex)
		{
			try
			{
				if (IsShuttingDown())
				{
					return;
				}
				if (rulesGrid.InvokeRequired)
				{
					this.BeginInvoke(new TimeoutHandler(StrikeOutRow), rowIndex);
				}
				else
				{
					Logger.A(ActivityLog.bwd, StringTable.Ho() + rowIndex + StringTable.HP());
					rulesGrid.Rows[rowIndex].DefaultCellStyle.Font = new Font(rulesGrid.Rows[rowIndex].DefaultCellStyle.Font ?? rulesGrid.DefaultCellStyle.Font, FontStyle.Italic | FontStyle.Strikeout);
					rulesGrid.Rows[rowIndex].DefaultCellStyle.ForeColor = Color.DimGray;
					Logger.A(ActivityLog.bwd, StringTable.Hp() + rowIndex + StringTable.HQ());
				}
			}
			catch (Exception ex)
			{
				Logger.A(ActivityLog.D, StringTable.Hq() + rowIndex + StringTable.Bg() + ex.Message + StringTable.D());
				Logger.A(ActivityLog.C, StringTable.Hq() + rowIndex + StringTable.HR() + ex.StackTrace + StringTable.D());
			}
		}

		/// <summary>
		/// Removes rows by deleting Rows[0] once for each row counted at the start, then calls Bx.
		/// num and num2 are declared outside the try so the catch can log how far removal got.
		/// </summary>
		public void RemoveAllRows()
		{
			int num = 0;
			int num2 = 0;
			try
			{
				num = 0;
				num2 = rulesGrid.Rows.Count;
				if (VerboseLogging)
				{
					Logger.A(ActivityLog.C, StringTable.Hr() + num2 + StringTable.HS());
				}
				while (num < num2)
				{
					// Checked on each pass, so a shutdown in the middle of clearing stops removal
					// and skips Bx.
					if (IsShuttingDown())
					{
						return;
					}
					// Off the UI thread, Invoke blocks while a UI-thread call of this method
					// clears the rows and calls Bx. The remaining passes invoke again, and each of
					// those inner calls finds no rows but still calls Bx.
					if (rulesGrid.InvokeRequired)
					{
						this.Invoke(new ClearHandler(RemoveAllRows));
					}
					else
					{
						if (VerboseLogging)
						{
							Logger.A(ActivityLog.C, StringTable.Hs() + rulesGrid.Rows[0]?.ToString());
						}
						rulesGrid.Rows.Remove(rulesGrid.Rows[0]);
					}
					num++;
					if (VerboseLogging)
					{
						Logger.A(ActivityLog.C, StringTable.HT() + num + StringTable.CA() + num2 + StringTable.CA() + rulesGrid.Rows.Count);
					}
				}
				Bx();
				if (VerboseLogging)
				{
					Logger.A(ActivityLog.C, num + StringTable.Ht());
				}
			}
			catch (Exception ex)
			{
				Logger.A(ActivityLog.D, StringTable.HU() + ex.Message + StringTable.D());
				Logger.A(ActivityLog.C, StringTable.Hu() + ex.StackTrace + StringTable.D());
				if (rulesGrid != null && rulesGrid.Rows != null)
				{
					Logger.A(ActivityLog.C, StringTable.HV() + num + StringTable.CA() + num2 + StringTable.CA() + rulesGrid.Rows.Count);
				}
			}
		}

		/// <summary>
		/// Controls which types BinaryFormatter may create during the loads above. Each type name
		/// is resolved and checked, and a rejection throws SerializationException, which the
		/// loaders turn into an empty list.
		/// </summary>
		private sealed class RestrictedListBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				// With throwOnError false, Type.GetType returns null for a name it cannot resolve,
				// and null is rejected like any type that is not allowed.
				Type type = Type.GetType(typeName + ", " + assemblyName, false);
				if (type == null || typeName.StartsWith("System.DelegateSerializationHolder", StringComparison.Ordinal) || !IsPermitted(type))
				{
					throw new SerializationException(typeName);
				}
				return type;
			}

			/// <summary>
			/// Checks run in this order: arrays by element type, delegates refused, generics only
			/// if every type argument passes, then by assembly. List&lt;Profile&gt; passes because
			/// Profile's assembly is accepted and List`1 sits in mscorlib under
			/// System.Collections.Generic, while Dictionary&lt;string, Action&gt; fails on Action.
			/// Because the generic check comes first, even a type from this program's assemblies is
			/// refused when one of its arguments fails.
			/// </summary>
			private static bool IsPermitted(Type type)
			{
				if (type.IsArray)
				{
					return IsPermitted(type.GetElementType());
				}
				if (typeof(Delegate).IsAssignableFrom(type))
				{
					return false;
				}
				if (type.IsGenericType && !type.GetGenericArguments().All(IsPermitted))
				{
					return false;
				}
				if (type.Assembly == typeof(MainForm).Assembly || type.Assembly == typeof(Profile).Assembly)
				{
					return true;
				}
				string name = type.Assembly.GetName().Name;
				// Any type from the System.Drawing assembly is accepted, not only value types such
				// as Color or Point.
				if (name == "System.Drawing")
				{
					return true;
				}
				if (name != "mscorlib" && name != "System")
				{
					return false;
				}
				// From mscorlib and System, only primitives, enums, value types, string and types
				// in the three collection namespaces pass.
				return type.IsPrimitive || type.IsEnum || type.IsValueType || type == typeof(string) || type.Namespace == "System.Collections" || type.Namespace == "System.Collections.Generic" || type.Namespace == "System.Collections.ObjectModel";
			}
		}
	}
}
