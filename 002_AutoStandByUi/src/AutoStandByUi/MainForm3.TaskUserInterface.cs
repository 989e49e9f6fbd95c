/*
 * Looks up the owner of a named process through a WMI query and keeps the task form's action
 * controls and Run button in step with what the user has entered. The owner lookup sends the name
 * with its quotes and backslashes escaped and returns "owner-part, separator, other part" or a
 * fallback string. The action and button methods share the fields actionId, commandText and
 * canSubmit. ApplyActionSelection sets actionId, which UpdateRunButton then reads; UpdateRunButton
 * uses CheckAndShowBalloon to test the file field and to show a tip when it fails.
 */
using System;
using System.Management;
using System.Windows.Forms;
using System.IO;

using Action = AutoStandByPro.Action;

namespace AutoStandByUi 
{
	public partial class MainForm3 : Form 
	{
		string RunWmiQuery(string processName) 
		{
			try 
			{
				// Backslashes are doubled before quotes are escaped, so the backslashes added for
				// quotes are not doubled again. A null name stays null and adds nothing when
				// joined.
				string escapedName = processName == null ? null : processName.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"");
				ManagementObjectSearcher searcher = new ManagementObjectSearcher(Localization.StringTable.GetString1201() + escapedName + Localization.StringTable.GetClosingText());

				foreach (ManagementObject process in searcher.Get())
				{
					string[] ownerInfo = { string.Empty, string.Empty };
					ManagementObject target = process;
					string methodName = Localization.StringTable.GetString1202();
					object[] methodArgs = ownerInfo;
					// InvokeMethod copies output parameters back into ownerInfo. The first process
					// whose call returns 0 supplies the result, with element 1 placed before
					// element 0.
					if (Convert.ToInt32(target.InvokeMethod(methodName, methodArgs)) == 0)
					{
						return ownerInfo[1] + Localization.StringTable.GetDomainSeparator() + ownerInfo[0];
					}
				}

				// Reached when nothing matched or every call returned nonzero; control then falls
				// through to the fallback return below.
				if (controller.Host.IsDebugLogging)
				{
					controller.Host.Log.Write(LogLevel.Debug, Localization.StringTable.ResolveString1682() + processName);
				}
			}
			catch (ManagementException ex)
			{
				controller.Host.Log.Write(LogLevel.Error, Localization.StringTable.ResolveString1684() + ex.Message + Localization.StringTable.GetClosingText());
				controller.Host.Log.Write(LogLevel.Debug, Localization.StringTable.ResolveString1682() + processName);

				return Localization.StringTable.GetString1204();
			}
			
			return Localization.StringTable.GetString1205(); 
		}

		void ApplyActionSelection() 
		{
			try 
			{
				if (actionCombo.Text != null) 
				{
					// All eight parameter controls are enabled first so that the disabling below
					// for the two special actions takes effect whichever action was chosen before.
					param1Box.Enabled = true;
					param1Combo.Enabled = true;
					dayText.Enabled = true;
					dayCombo.Enabled = true;
					param3Box.Enabled = true;
					param3Combo.Enabled = true;
					encodingText.Enabled = true;
					encodingCombo.Enabled = true;
					
					actionDescription.Text = Action.SelectAction(actionCombo.Text, actionParameter);
					actionId = Action.SelectActionID(actionCombo.Text, actionParameter);

					// For LogoffCurrentUser a fixed string replaces the description as the command
					// text.
					if (actionId == Action.LogoffCurrentUser)
					{
						commandText = Localization.StringTable.ResolveString1685();
					}
					else
					{
						commandText = actionDescription.Text;
					}

					if (actionCombo.Text == Localization.StringTable.ResolveString1635() || actionCombo.Text == Localization.StringTable.ResolveString1634())
					{
						param1Box.Enabled = false;
						param1Combo.Enabled = false;
						dayText.Enabled = false;
						dayCombo.Enabled = false;
						param3Box.Enabled = false;
						param3Combo.Enabled = false;
						encodingText.Enabled = false;
						encodingCombo.Enabled = false;
					}
				}

				if (controller.Host.IsDebugLogging)
				{
					controller.Host.Log.Write(LogLevel.Debug, Localization.StringTable.ResolveString1686() + actionCombo.Text + Localization.StringTable.GetListSeparator() + actionParameter + Localization.StringTable.GetListSeparator() + commandText);
				}
			}
			catch (Exception ex)
			{
				controller.Host.Log.Write(LogLevel.Error, Localization.StringTable.ResolveString1687() + ex.Message + Localization.StringTable.GetClosingText());				
				controller.Host.Log.Write(LogLevel.Debug, Localization.StringTable.ResolveString1686() + actionCombo.Text + Localization.StringTable.GetListSeparator() + actionParameter + Localization.StringTable.GetListSeparator() + commandText);
			}
		}

		bool CheckAndShowBalloon()
		{
			// The file entry counts as valid unless it equals one of two fixed texts; in that case
			// any shown tips are cleared.
			if (fileText.Text != Localization.StringTable.ResolveString1688() && fileText.Text != Localization.StringTable.GetEmptyText())
			{
				balloonTip.RemoveAll();
				return true;
			}

			if (balloonEnabled)
			{
				balloonTip.IsBalloon = true;
				balloonTip.SetToolTip(hoursBox, Localization.StringTable.ResolveString1689());
				// The tip is attached to hoursBox but shown at fileText for 5000 ms, shifted +20
				// or −20 px depending on balloonEnabled.
				balloonTip.Show(Localization.StringTable.ResolveString1689(), fileText, fileText.Location.X + 20, fileText.Height, 5000);
			}
			else
			{
				balloonTip.IsBalloon = false;
				balloonTip.SetToolTip(hoursBox, Localization.StringTable.ResolveString1689());
				balloonTip.Show(Localization.StringTable.ResolveString1689(), fileText, fileText.Location.X - 20, fileText.Height, 5000);
			}

			return false;
		}

		void UpdateRunButton()
		{
			try
			{
				if (actionId != Action.CustomCommand)
				{
					if (this.CheckAndShowBalloon() is true)
					{
						canSubmit = true;
						runButton.Enabled = true;
					}
					else
					{
						canSubmit = false;
						runButton.Enabled = false;
					}
				}
				else if (actionId == Action.CustomCommand && commandPathInput.Text != Localization.StringTable.ResolveString1690() && commandPathInput.Text != Localization.StringTable.GetEmptyText() && System.IO.Path.IsPathRooted(commandPathInput.Text) && commandPathInput.Text[0] != '\\')
				{
					if (this.CheckAndShowBalloon() is true)
					{
						canSubmit = true;
						runButton.Enabled = true;
					}
					else
					{
						canSubmit = false;
						runButton.Enabled = false;
					}
				}
				else
				{
					// This branch skips CheckAndShowBalloon, so no file tip appears when the
					// command path is what blocks submission.
					canSubmit = false;
					runButton.Enabled = false;
				}

				if (controller.Host.IsDebugLogging)
				{
					controller.Host.Log.Write(LogLevel.Debug, Localization.StringTable.ResolveString1691() + canSubmit.ToString() + Localization.StringTable.GetListSeparator() + runButton.Enabled.ToString() + Localization.StringTable.GetListSeparator() + actionId.ToString());
				}
			}
			catch (Exception ex)
			{
				controller.Host.Log.Write(LogLevel.Error, Localization.StringTable.ResolveString1692() + ex.Message + Localization.StringTable.GetClosingText());
				controller.Host.Log.Write(LogLevel.Debug, Localization.StringTable.ResolveString1691() + canSubmit.ToString() + Localization.StringTable.GetListSeparator() + runButton.Enabled.ToString() + Localization.StringTable.GetListSeparator() + actionId.ToString());

				// On any error, submission is blocked.
				canSubmit = false;
				runButton.Enabled = false;
			}
		}

		void ShowControlTip(Control target) 
		{
			errorToolTip.SetToolTip(target, Localization.StringTable.ResolveString1693());
			// The error tip appears below the target, centred horizontally, for 5000 ms, and it
			// always blocks submission until another check re-enables it.
			errorToolTip.Show(Localization.StringTable.ResolveString1693(), target, target.Width / 2, target.Height, 5000);

			canSubmit = false;
			runButton.Enabled = false;
		}
	}
}
