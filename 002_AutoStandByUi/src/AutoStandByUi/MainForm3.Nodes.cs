/*
 * Drives the form's tree-driven panels: a tree selection goes through AfterNodeSelect to
 * SelectNodePanel. SelectNodePanel calls HideAllControls except for four names, shows the control
 * group tied to the node's name and resets that group's combo selections, and HandleCommand then
 * runs unless requireConfirm is set. Three node kinds switch to a shifted layout tracked by
 * isLoaded and set up with SaveLayout; every other kind calls RestoreLayout and clears isLoaded
 * when it is set. Node kinds also decide whether two extra entries sit in actionCombo, and
 * OnModeChanged reacts to that combo's text by swapping the logo image, check-box and path-row
 * visibility and the service timer. The remaining handlers browse for a command file, push
 * clonedRule to the controller on apply, start a background monitor thread, and fill titleCombo
 * with processes whose RunWmiQuery result matches the current user name.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Diagnostics;
using App.Shortcuts;
using Localization;

namespace AutoStandByUi
{
    public partial class MainForm3 : Form
    {
        /// <summary>
        /// Builds the panel for one tree node by comparing Node.Name with a series of resolved
        /// strings. The checks are separate if statements rather than an else-if chain, so every
        /// block whose string matches runs, in the order written. Blocks that show many controls
        /// set Visible and call BringToFront so the group appears above controls it overlaps. Most
        /// blocks end by setting SelectedIndex on their own combos. Each such assignment needs the
        /// combo to hold enough items: index 0 needs one item and index 1 needs two, or WinForms
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        private void SelectNodePanel(TreeNode Node)
        {
            // For the four names tested here HideAllControls is skipped, so whatever controls were
            // showing stay as they are. None of these four strings is compared again below, so for
            // them only the verbose log at the end of the method runs.
            if (Node.Name != StringTable.ResolveString1629() && Node.Name != StringTable.ResolveString1630() && Node.Name != StringTable.ResolveString1631() && Node.Name != StringTable.ResolveString1632()) HideAllControls();

            // This is the first of three blocks, with the ones for strings 1542 and 1543, that use
            // the shifted layout. isLoaded records whether that layout is in place. On first
            // entry, SaveLayout runs and isLoaded becomes true. If isLoaded is already true,
            // RestoreLayout runs instead before the same shifts are applied again. Every other
            // node block calls RestoreLayout and clears isLoaded when it finds it set, so the
            // shifted state is left through that path.
            if (Node.Name == StringTable.ResolveString1633())
            {
                if (isLoaded == false)
                {
                    // The services timer is stopped around SaveLayout only when layoutSaved is
                    // true on entry. The restart test rereads layoutSaved after SaveLayout, so the
                    // timer starts again only if it was stopped here and layoutSaved is false by
                    // then.
                    bool isUpdateServicesTimerALive = false;
                    if (layoutSaved == true)
                    {
                        StopServicesTimer();
                        isUpdateServicesTimerALive = true;
                    }

                    SaveLayout();

                    isLoaded = true;
                    if ((isUpdateServicesTimerALive == true) && (layoutSaved == false))
                    {
                        StartServiceTimer();
                    }
                }
                else
                {
                    RestoreLayout();
                }

                // The date group grows by 24 pixels each time this block runs. With isLoaded true,
                // the growth follows a RestoreLayout call rather than a SaveLayout call.
                dateGroup.Size = new Size(dateGroup.Size.Width, dateGroup.Size.Height + 24);
                dateGroup.BringToFront();
                startDatePicker.BringToFront();
                endDatePicker.BringToFront();
                priorityLabel.BringToFront();
                priorityText.BringToFront();
                priorityCombo.BringToFront();
                exitButton.BringToFront();

                dateGroup.Visible = true;
                startDatePicker.Visible = true;
                endDatePicker.Visible = true;
                priorityLabel.Visible = true;
                priorityText.Visible = true;
                priorityCombo.Visible = true;
                exitButton.Visible = true;

                // panelGroup moves down 25 and loses 25 in height, so its bottom edge stays put.
                // For example, Y 100 with height 200 becomes Y 125 with height 175, and the bottom
                // stays at 300. The logo moves down 12, and the controls below move up 25.
                panelGroup.Location = new Point(panelGroup.Location.X, panelGroup.Location.Y + 25);
                panelGroup.Size = new Size(panelGroup.Size.Width, panelGroup.Size.Height - 25);
                logoBox.Location = new Point(logoBox.Location.X, logoBox.Location.Y + 12);
                autoStartCheck.Location = new Point(autoStartCheck.Location.X, autoStartCheck.Location.Y - 25);
                trayCheck.Location = new Point(trayCheck.Location.X, trayCheck.Location.Y - 25);
                hostText.Location = new Point(hostText.Location.X, hostText.Location.Y - 25);
                hostCombo.Location = new Point(hostCombo.Location.X, hostCombo.Location.Y - 25);
                resetButton.Location = new Point(resetButton.Location.X, resetButton.Location.Y - 25);
                enableCheck.Location = new Point(enableCheck.Location.X, enableCheck.Location.Y - 25);
                disableCheck.Location = new Point(disableCheck.Location.X, disableCheck.Location.Y - 25);
                modeSelectCombo.Location = new Point(modeSelectCombo.Location.X, modeSelectCombo.Location.Y - 25);

                // The command path row (input, label and browse button) moves up only 5 pixels,
                // unlike the 25 used for the controls above.
                commandPathInput.Location = new Point(commandPathInput.Location.X, commandPathInput.Location.Y - 5);
                pathText.Location = new Point(pathText.Location.X, pathText.Location.Y - 5);
                browseButton.Location = new Point(browseButton.Location.X, browseButton.Location.Y - 5);

                // These node kinds drop the two extra action entries. ObjectCollection.Remove does
                // nothing when an entry is absent, so running this twice is harmless. Resetting
                // SelectedIndex to 0 afterwards keeps the selection from pointing at a removed
                // entry, and it needs at least one item left.
                actionCombo.Items.Remove(StringTable.ResolveString1634());
                actionCombo.Items.Remove(StringTable.ResolveString1635());
                actionCombo.SelectedIndex = 0;
                panelGroup.Visible = true;
                priorityCombo.SelectedIndex = 0;
                UpdateDateControls();
            }
            // This node kind uses the normal layout. It adds the two extra action entries back
            // and, unlike most blocks, keeps actionCombo's current selection. intervalCombo index
            // 1 needs the combo to hold at least two items.
            if (Node.Name == StringTable.ResolveString1620())
            {
                if (isLoaded == true)
                {
                    RestoreLayout();
                    isLoaded = false;
                }

                modeGroup.BringToFront();
                titleCombo.BringToFront();

                modeGroup.Visible = true;
                titleCombo.Visible = true;

                // Only the presence of entry 1635 is tested, and both entries are then inserted
                // before the last item. With items [A, B, C], 1634 goes in at index 2, giving [A,
                // B, 1634, C], and then 1635 goes in at index 3, giving [A, B, 1634, 1635, C]. An
                // empty combo would make Count - 1 equal -1, and Insert would throw.
                if (actionCombo.Items.IndexOf(StringTable.ResolveString1635()) < 0)
                {
                    actionCombo.Items.Insert(actionCombo.Items.Count - 1, StringTable.ResolveString1634());
                    actionCombo.Items.Insert(actionCombo.Items.Count - 1, StringTable.ResolveString1635());
                }

                panelGroup.Visible = true;
                intervalCombo.SelectedIndex = 1;
                titleCombo.SelectedIndex = 0;
            }
            if (Node.Name == StringTable.ResolveString1636())
            {
                if (isLoaded == true)
                {
                    RestoreLayout();
                    isLoaded = false;
                }

                // This block shows the status group, hours box and message combo, drops the extra
                // action entries and selects the first message.
                statusGroup.BringToFront();
                hoursBox.BringToFront();
                messageCombo.BringToFront();

                statusGroup.Visible = true;
                hoursBox.Visible = true;
                messageCombo.Visible = true;

                actionCombo.Items.Remove(StringTable.ResolveString1634());
                actionCombo.Items.Remove(StringTable.ResolveString1635());
                actionCombo.SelectedIndex = 0;
                panelGroup.Visible = true;
                messageCombo.SelectedIndex = 0;
            }

            if (Node.Name == StringTable.ResolveString1637())
            {
                if (isLoaded == true)
                {
                    RestoreLayout();
                    isLoaded = false;
                }

                // This block shows the mode-select group with its label and level combo, drops the
                // extra action entries and selects the first level.
                modeSelectGroup.BringToFront();
                modeText.BringToFront();
                levelCombo.BringToFront();

                modeSelectGroup.Visible = true;
                modeText.Visible = true;
                levelCombo.Visible = true;

                actionCombo.Items.Remove(StringTable.ResolveString1634());
                actionCombo.Items.Remove(StringTable.ResolveString1635());
                actionCombo.SelectedIndex = 0;
                panelGroup.Visible = true;
                levelCombo.SelectedIndex = 0;
            }

            if (Node.Name == StringTable.ResolveString1540())
            {
                if (isLoaded == true)
                {
                    RestoreLayout();
                    isLoaded = false;
                }

                // This block shows the message group with its minutes box and sound combo, drops
                // the extra action entries and selects the first sound.
                messageGroup.BringToFront();
                minutesBox.BringToFront();
                soundCombo.BringToFront();

                messageGroup.Visible = true;
                minutesBox.Visible = true;
                soundCombo.Visible = true;

                actionCombo.Items.Remove(StringTable.ResolveString1634());
                actionCombo.Items.Remove(StringTable.ResolveString1635());
                actionCombo.SelectedIndex = 0;
                panelGroup.Visible = true;
                soundCombo.SelectedIndex = 0;
            }

            if (Node.Name == StringTable.ResolveString1541())
            {
                if (isLoaded == true)
                {
                    RestoreLayout();
                    isLoaded = false;
                }

                // This block shows the sound group with its duration label and combo, drops the
                // extra action entries and selects the first duration.
                soundGroup.BringToFront();
                durationText.BringToFront();
                durationCombo.BringToFront();

                soundGroup.Visible = true;
                durationText.Visible = true;
                durationCombo.Visible = true;

                actionCombo.Items.Remove(StringTable.ResolveString1634());
                actionCombo.Items.Remove(StringTable.ResolveString1635());
                actionCombo.SelectedIndex = 0;
                panelGroup.Visible = true;
                durationCombo.SelectedIndex = 0;
            }

            // This is the second shifted-layout block. It follows the same save, restore and timer
            // rules as the block at the top of the method, but for the weekday group. Its group
            // grows by 24 pixels on each entry.
            if (Node.Name == StringTable.ResolveString1542())
            {
                if (isLoaded == false)
                {
                    bool isUpdateServicesTimerALive = false;
                    if (layoutSaved == true)
                    {
                        StopServicesTimer();
                        isUpdateServicesTimerALive = true;
                    }

                    SaveLayout();

                    isLoaded = true;
                    if ((isUpdateServicesTimerALive == true) && (layoutSaved == false))
                    {
                        StartServiceTimer();
                    }
                }
                else
                {
                    RestoreLayout();
                }

                weekdayGroup.Size = new Size(weekdayGroup.Size.Width, weekdayGroup.Size.Height + 24);
                weekdayGroup.BringToFront();
                subtitleText.BringToFront();
                clearButton.BringToFront();
                logBox.BringToFront();
                presetCombo.BringToFront();

                weekdayGroup.Visible = true;
                subtitleText.Visible = true;
                clearButton.Visible = true;
                logBox.Visible = true;
                presetCombo.Visible = true;

                // The same 25, 12 and 5 pixel shifts as the first shifted block. panelGroup keeps
                // its bottom edge while the listed controls move up.
                panelGroup.Location = new Point(panelGroup.Location.X, panelGroup.Location.Y + 25);
                panelGroup.Size = new Size(panelGroup.Size.Width, panelGroup.Size.Height - 25);
                logoBox.Location = new Point(logoBox.Location.X, logoBox.Location.Y + 12);
                autoStartCheck.Location = new Point(autoStartCheck.Location.X, autoStartCheck.Location.Y - 25);
                trayCheck.Location = new Point(trayCheck.Location.X, trayCheck.Location.Y - 25);
                hostText.Location = new Point(hostText.Location.X, hostText.Location.Y - 25);
                hostCombo.Location = new Point(hostCombo.Location.X, hostCombo.Location.Y - 25);
                resetButton.Location = new Point(resetButton.Location.X, resetButton.Location.Y - 25);
                enableCheck.Location = new Point(enableCheck.Location.X, enableCheck.Location.Y - 25);
                disableCheck.Location = new Point(disableCheck.Location.X, disableCheck.Location.Y - 25);
                modeSelectCombo.Location = new Point(modeSelectCombo.Location.X, modeSelectCombo.Location.Y - 25);

                commandPathInput.Location = new Point(commandPathInput.Location.X, commandPathInput.Location.Y - 5);
                pathText.Location = new Point(pathText.Location.X, pathText.Location.Y - 5);
                browseButton.Location = new Point(browseButton.Location.X, browseButton.Location.Y - 5);

                // This block adds the two extra action entries before the last item when entry
                // 1635 is missing. actionCombo's selection is not reset here; only presetCombo is
                // set to its first item.
                if (actionCombo.Items.IndexOf(StringTable.ResolveString1635()) < 0)
                {
                    actionCombo.Items.Insert(actionCombo.Items.Count - 1, StringTable.ResolveString1634());
                    actionCombo.Items.Insert(actionCombo.Items.Count - 1, StringTable.ResolveString1635());
                }

                panelGroup.Visible = true;
                presetCombo.SelectedIndex = 0;
            }

            // This is the third shifted-layout block, for the preset group. It uses the same
            // isLoaded, SaveLayout and timer handling as the other two.
            if (Node.Name == StringTable.ResolveString1543())
            {
                if (isLoaded == false)
                {
                    bool isUpdateServicesTimerALive = false;
                    if (layoutSaved == true)
                    {
                        StopServicesTimer();
                        isUpdateServicesTimerALive = true;
                    }

                    SaveLayout();

                    isLoaded = true;
                    if ((isUpdateServicesTimerALive == true) && (layoutSaved == false))
                    {
                        StartServiceTimer();
                    }
                }
                else
                {
                    RestoreLayout();
                }

                presetGroup.Size = new Size(presetGroup.Size.Width, presetGroup.Size.Height + 24);
                presetGroup.BringToFront();
                titleText.BringToFront();
                saveButton.BringToFront();
                notesBox.BringToFront();
                profileCombo.BringToFront();

                presetGroup.Visible = true;
                titleText.Visible = true;
                saveButton.Visible = true;
                notesBox.Visible = true;
                profileCombo.Visible = true;
                // testButton is made visible here without a matching BringToFront call, unlike the
                // other controls in this block.
                testButton.Visible = true;

                // Repeats the shared layout shift: panelGroup moves down 25 and shrinks by 25, the
                // logo moves down 12, the listed controls move up 25 and the path row moves up 5.
                panelGroup.Location = new Point(panelGroup.Location.X, panelGroup.Location.Y + 25);
                panelGroup.Size = new Size(panelGroup.Size.Width, panelGroup.Size.Height - 25);
                logoBox.Location = new Point(logoBox.Location.X, logoBox.Location.Y + 12);
                autoStartCheck.Location = new Point(autoStartCheck.Location.X, autoStartCheck.Location.Y - 25);
                trayCheck.Location = new Point(trayCheck.Location.X, trayCheck.Location.Y - 25);
                hostText.Location = new Point(hostText.Location.X, hostText.Location.Y - 25);
                hostCombo.Location = new Point(hostCombo.Location.X, hostCombo.Location.Y - 25);
                resetButton.Location = new Point(resetButton.Location.X, resetButton.Location.Y - 25);
                enableCheck.Location = new Point(enableCheck.Location.X, enableCheck.Location.Y - 25);
                disableCheck.Location = new Point(disableCheck.Location.X, disableCheck.Location.Y - 25);
                modeSelectCombo.Location = new Point(modeSelectCombo.Location.X, modeSelectCombo.Location.Y - 25);

                commandPathInput.Location = new Point(commandPathInput.Location.X, commandPathInput.Location.Y - 5);
                pathText.Location = new Point(pathText.Location.X, pathText.Location.Y - 5);
                browseButton.Location = new Point(browseButton.Location.X, browseButton.Location.Y - 5);

                if (actionCombo.Items.IndexOf(StringTable.ResolveString1635()) < 0)
                {
                    actionCombo.Items.Insert(actionCombo.Items.Count - 1, StringTable.ResolveString1634());
                    actionCombo.Items.Insert(actionCombo.Items.Count - 1, StringTable.ResolveString1635());
                }

                panelGroup.Visible = true;
                profileCombo.SelectedIndex = 0;
            }

            // This block uses the normal layout. It shows the duration group and portCombo, and it
            // both restores the extra action entries and resets actionCombo to index 0. Four
            // combos are reset, so each needs at least one item.
            if (Node.Name == StringTable.ResolveString1638())
            {
                if (isLoaded == true)
                {
                    RestoreLayout();
                    isLoaded = false;
                }

                durationGroup.BringToFront();
                dayBox.BringToFront();
                repeatCombo.BringToFront();
                dayText.BringToFront();
                dayCombo.BringToFront();

                durationGroup.Visible = true;
                dayBox.Visible = true;
                repeatCombo.Visible = true;
                dayText.Visible = true;
                dayCombo.Visible = true;
                // portCombo is shown but not brought to front, so another visible control covering
                // the same area stays on top of it.
                portCombo.Visible = true;

                if (actionCombo.Items.IndexOf(StringTable.ResolveString1635()) < 0)
                {
                    actionCombo.Items.Insert(actionCombo.Items.Count - 1, StringTable.ResolveString1634());
                    actionCombo.Items.Insert(actionCombo.Items.Count - 1, StringTable.ResolveString1635());
                }

                actionCombo.SelectedIndex = 0;
                dayCombo.SelectedIndex = 0;
                panelGroup.Visible = true;
                repeatCombo.SelectedIndex = 0;
                portCombo.SelectedIndex = 0;
            }

            // This block shows the day group. The extra entries are restored, and weekCombo
            // selects index 1, which needs two items.
            if (Node.Name == StringTable.ResolveString1639())
            {
                if (isLoaded == true)
                {
                    RestoreLayout();
                    isLoaded = false;
                }

                dayGroup.BringToFront();
                monthCombo.BringToFront();
                weekCombo.BringToFront();

                dayGroup.Visible = true;
                monthCombo.Visible = true;
                weekCombo.Visible = true;

                if (actionCombo.Items.IndexOf(StringTable.ResolveString1635()) < 0)
                {
                    actionCombo.Items.Insert(actionCombo.Items.Count - 1, StringTable.ResolveString1634());
                    actionCombo.Items.Insert(actionCombo.Items.Count - 1, StringTable.ResolveString1635());
                }


                panelGroup.Visible = true;
                weekCombo.SelectedIndex = 1;
            }

            // This block shows the month group. The extra entries are restored, and yearCombo
            // selects index 1, which needs two items.
            if (Node.Name == StringTable.ResolveString1640())
            {
                if (isLoaded == true)
                {
                    RestoreLayout();
                    isLoaded = false;
                }

                monthGroup.BringToFront();
                yearText.BringToFront();
                yearCombo.BringToFront();

                monthGroup.Visible = true;
                yearText.Visible = true;
                yearCombo.Visible = true;

                if (actionCombo.Items.IndexOf(StringTable.ResolveString1635()) < 0)
                {
                    actionCombo.Items.Insert(actionCombo.Items.Count - 1, StringTable.ResolveString1634());
                    actionCombo.Items.Insert(actionCombo.Items.Count - 1, StringTable.ResolveString1635());
                }


                panelGroup.Visible = true;
                yearCombo.SelectedIndex = 1;
            }

            // This block shows the quarter group, removes the extra action entries and resets
            // actionCombo and halfCombo to their first items.
            if (Node.Name == StringTable.ResolveString1641())
            {
                if (isLoaded == true)
                {
                    RestoreLayout();
                    isLoaded = false;
                }

                quarterGroup.BringToFront();
                quarterText.BringToFront();
                halfCombo.BringToFront();

                quarterGroup.Visible = true;
                quarterText.Visible = true;
                halfCombo.Visible = true;
                actionCombo.Items.Remove(StringTable.ResolveString1634());
                actionCombo.Items.Remove(StringTable.ResolveString1635());
                actionCombo.SelectedIndex = 0;

                panelGroup.Visible = true;
                halfCombo.SelectedIndex = 0;
            }

            // This block shows the half group together with addressBox, restores the extra action
            // entries and selects the first hour entry.
            if (Node.Name == StringTable.ResolveString1642())
            {
                if (isLoaded == true)
                {
                    RestoreLayout();
                    isLoaded = false;
                }

                halfGroup.BringToFront();
                hourText.BringToFront();
                hourCombo.BringToFront();
                addressBox.BringToFront();

                halfGroup.Visible = true;
                hourText.Visible = true;
                hourCombo.Visible = true;
                addressBox.Visible = true;

                if (actionCombo.Items.IndexOf(StringTable.ResolveString1635()) < 0)
                {
                    actionCombo.Items.Insert(actionCombo.Items.Count - 1, StringTable.ResolveString1634());
                    actionCombo.Items.Insert(actionCombo.Items.Count - 1, StringTable.ResolveString1635());
                }


                panelGroup.Visible = true;
                hourCombo.SelectedIndex = 0;
            }
            // This block shows the port group and both of its combos, restores the extra action
            // entries and resets authCombo and param3Combo to index 0.
            if (Node.Name == StringTable.ResolveString1643())
            {
                if (isLoaded == true)
                {
                    RestoreLayout();
                    isLoaded = false;
                }

                portGroup.BringToFront();
                passwordText.BringToFront();
                authCombo.BringToFront();
                param3Box.BringToFront();
                param3Combo.BringToFront();

                portGroup.Visible = true;
                passwordText.Visible = true;
                authCombo.Visible = true;
                param3Box.Visible = true;
                param3Combo.Visible = true;

                if (actionCombo.Items.IndexOf(StringTable.ResolveString1635()) < 0)
                {
                    actionCombo.Items.Insert(actionCombo.Items.Count - 1, StringTable.ResolveString1634());
                    actionCombo.Items.Insert(actionCombo.Items.Count - 1, StringTable.ResolveString1635());
                }

                panelGroup.Visible = true;
                authCombo.SelectedIndex = 0;
                param3Combo.SelectedIndex = 0;
            }

            // This block shows the auth group, removes the extra entries and resets three combos
            // to index 0. Here panelGroup becomes visible before actionCombo is reset, so the
            // combo's selection change happens while the panel is already shown.
            if (Node.Name == StringTable.ResolveString1544())
            {
                if (isLoaded == true)
                {
                    RestoreLayout();
                    isLoaded = false;
                }

                authGroup.BringToFront();
                charsetCombo.BringToFront();
                encodingText.BringToFront();
                encodingCombo.BringToFront();

                authGroup.Visible = true;
                charsetCombo.Visible = true;
                encodingText.Visible = true;
                encodingCombo.Visible = true;
                actionCombo.Items.Remove(StringTable.ResolveString1634());
                actionCombo.Items.Remove(StringTable.ResolveString1635());
                panelGroup.Visible = true;
                actionCombo.SelectedIndex = 0;
                charsetCombo.SelectedIndex = 0;
                encodingCombo.SelectedIndex = 0;
            }

            // This block shows the minute group, setting visibility before z-order, and restores
            // the extra entries. secondCombo selects index 1, which needs two items.
            if (Node.Name == StringTable.ResolveString1644())
            {
                if (isLoaded == true)
                {
                    RestoreLayout();
                    isLoaded = false;
                }

                minuteGroup.Visible = true;
                secondCombo.Visible = true;
                param1Box.Visible = true;
                param1Combo.Visible = true;

                minuteGroup.BringToFront();
                secondCombo.BringToFront();
                param1Box.BringToFront();
                param1Combo.BringToFront();

                if (actionCombo.Items.IndexOf(StringTable.ResolveString1635()) < 0)
                {
                    actionCombo.Items.Insert(actionCombo.Items.Count - 1, StringTable.ResolveString1634());
                    actionCombo.Items.Insert(actionCombo.Items.Count - 1, StringTable.ResolveString1635());
                }

                panelGroup.Visible = true;
                secondCombo.SelectedIndex = 1;
                param1Combo.SelectedIndex = 0;
            }
            // In verbose mode, logs the node name and the final isLoaded value so the layout state
            // after each selection can be traced.
            if (controller.MainWindow.VerboseLogging == true)
            {
                controller.MainWindow.Logger.Write(LogLevel.Information, StringTable.ResolveString1645() + Node.Name + StringTable.ListSeparator() + isLoaded.ToString());
            }
        }

        /// <summary>
        /// Handles a tree selection. It builds the panel first and stores the node afterwards, so
        /// anything that reads selectedNode while SelectNodePanel runs still sees the previous
        /// node. On the very first selection that value is null.
        /// </summary>
        private void AfterNodeSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                controller.MainWindow.Logger.Write(LogLevel.Call, StringTable.ResolveString1646() + e.Node.Name + StringTable.ResolveString1647());
                SelectNodePanel(e.Node);
                selectedNode = e.Node;
                errorToolTip.Hide(this);
                // Commands run straight away only when no confirmation is required. Otherwise the
                // change waits for OnApplyClick.
                if (!requireConfirm) HandleCommand(selectedNode.Name);
            }
            catch (Exception eA)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, StringTable.ResolveString1648() + eA.Message + StringTable.MessageEnd());
                // selectedNode may still be null if the failure came before it was assigned, which
                // is why ?. is used here.
                controller.MainWindow.Logger.Write(LogLevel.Information, StringTable.ResolveString1649() + selectedNode?.ToString() + StringTable.ListSeparator() + requireConfirm.ToString());
                MessageBox.Show(StringTable.ResolveString1648() + eA.Message + StringTable.MessageEnd(),
                StringTable.ResolveString1650(), MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Restarts the services timer only while layoutSaved is false. Because &amp;&amp; binds
        /// tighter than ||, the test reads (enableCheck differs from ResetAfterBlock &amp;&amp;
        /// !IsResetBlocked()) || disableCheck.Checked. For example, with disableCheck checked the
        /// timer starts even when the first part is false.
        /// </summary>
        private void RefreshActionState()
        {
            if (!layoutSaved)
            {
                if (enableCheck.Checked != appSettings.ResetAfterBlock && !IsResetBlocked() || disableCheck.Checked)
                {
                    StartServiceTimer();
                }
            }
        }
        /// <summary>
        /// Runs when the action choice changes. It first hides the command path row, so only the
        /// command branch shows it again. The text is then matched against the action strings, and
        /// the matching branch sets the logo, the auto-start and tray check boxes and the reset
        /// button. Most branches call RefreshActionState, but the branches for entries 1635 and
        /// 1634 do not.
        /// </summary>
        private void OnModeChanged(object sender, EventArgs e)
        {
            try
            {
                controller.MainWindow.Logger.Write(LogLevel.Call, StringTable.ResolveString1651() + actionCombo.Text + StringTable.ResolveString1647());

                commandPathInput.Visible = false;
                pathText.Visible = false;
                browseButton.Visible = false;

                string s = actionCombo.Text.ToString();
                // For the sleep action, when no sleep state is reported, the selection jumps to
                // index 3, which needs at least four items. Setting SelectedIndex raises the
                // combo's selection-change event, so anything subscribed to it runs before this
                // method continues.
                if (s == StringTable.SleepAction())
                {
                    logoBox.Image = (Image)IconCache.SleepImage();
                    autoStartCheck.Visible = true;
                    trayCheck.Visible = true;
                    resetButton.Enabled = true;
                    RefreshActionState();
                    if (IsFeatureAvailable() == false)
                        actionCombo.SelectedIndex = 3;
                }
                else if (s == StringTable.HibernateAction())
                {
                    logoBox.Image = (Image)IconCache.HibernateImage();
                    autoStartCheck.Visible = true;
                    trayCheck.Visible = true;
                    resetButton.Enabled = true;
                    RefreshActionState();
                    // For hibernate, any false result from ConfirmHibernateSupport moves the
                    // selection to index 3 the same way: unsupported, declined, a failed timeout
                    // read or an exception.
                    if (ConfirmHibernateSupport() == false)
                        actionCombo.SelectedIndex = 3;
                }
                else if (s == StringTable.ResolveString1652())
                {
                    logoBox.Image = (Image)IconCache.HibernateFileImage();
                    autoStartCheck.Visible = true;
                    trayCheck.Visible = true;
                    resetButton.Enabled = true;
                    RefreshActionState();
                    // For this action a missing hibernation file only causes a logged warning and
                    // a message box. The selection is kept.
                    if (!PowerManager2.CheckIfHibernationFileIsSet())
                    {
                        controller.MainWindow.Logger.Write(LogLevel.Warning, StringTable.ResolveString1655());
                        MessageBox.Show(
                            MainForm.AppTitle + StringTable.ResolveString1656(),
                            StringTable.ResolveString1657(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else if (s == StringTable.IdleAction())
                {
                    // The idle action hides auto-start but keeps the tray option.
                    logoBox.Image = (Image)IconCache.IdleImage();
                    autoStartCheck.Visible = false;
                    trayCheck.Visible = true;
                    resetButton.Enabled = true;
                    RefreshActionState();
                }
                else if (s == StringTable.TimeAction())
                {
                    logoBox.Image = (Image)IconCache.TimeImage();
                    autoStartCheck.Visible = true;
                    trayCheck.Visible = true;
                    resetButton.Enabled = true;
                    RefreshActionState();
                }
                else if (s == StringTable.DailyAction())
                {
                    logoBox.Image = (Image)IconCache.DailyImage();
                    autoStartCheck.Visible = true;
                    trayCheck.Visible = true;
                    resetButton.Enabled = true;
                    RefreshActionState();
                }
                else if (s == StringTable.ResolveString1653())
                {
                    logoBox.Image = (Image)IconCache.PowerSourceImage();
                    autoStartCheck.Visible = true;
                    trayCheck.Visible = true;
                    resetButton.Enabled = true;
                    RefreshActionState();
                }
                else if (s == StringTable.ResolveString1635())
                {
                    // For entry 1635, the auto-start and tray options are hidden and reset is
                    // disabled, with no RefreshActionState call. When layoutSaved is true, the
                    // services timer is stopped and the enable, disable and mode controls are
                    // hidden.
                    logoBox.Image = (Image)IconCache.ShutdownImage();
                    autoStartCheck.Visible = false;
                    trayCheck.Visible = false;
                    resetButton.Enabled = false;
                    if (layoutSaved)
                    {
                        StopServicesTimer();
                        enableCheck.Visible = false;
                        disableCheck.Visible = false;
                        modeSelectCombo.Visible = false;
                    }
                }
                else if (s == StringTable.ResolveString1634())
                {
                    // Entry 1634 gets the same handling as 1635: options hidden, reset disabled,
                    // and the timer stopped with the enable, disable and mode controls hidden when
                    // layoutSaved is set.
                    logoBox.Image = (Image)IconCache.RestartImage();
                    autoStartCheck.Visible = false;
                    trayCheck.Visible = false;
                    resetButton.Enabled = false;
                    if (layoutSaved)
                    {
                        StopServicesTimer();
                        enableCheck.Visible = false;
                        disableCheck.Visible = false;
                        modeSelectCombo.Visible = false;
                    }
                }
                else if (s == StringTable.ResolveString1654())
                {
                    // Only the command action shows the path input, label and browse button again
                    // after they were hidden at the start of the method.
                    commandPathInput.Visible = true;
                    pathText.Visible = true;
                    browseButton.Visible = true;
                    logoBox.Image = (Image)IconCache.CommandImage();

                    autoStartCheck.Visible = false;
                    trayCheck.Visible = true;
                    resetButton.Enabled = true;
                    RefreshActionState();
                }

                // This check runs after the chain of branches, so when actionParameter equals the
                // current text its image and visibility settings replace whatever the matched
                // branch set.
                if (actionParameter == actionCombo.Text.ToString())
                {
                    logoBox.Image = (Image)IconCache.HibernateFileImage();
                    autoStartCheck.Visible = true;
                    trayCheck.Visible = true;
                    resetButton.Enabled = true;
                    RefreshActionState();
                }

                // The command for the current node is re-run after each action change, but only
                // once a node has been selected.
                if (selectedNode != null) HandleCommand(selectedNode.Name);

                if (controller.MainWindow.VerboseLogging == true && selectedNode != null)
                {
                    controller.MainWindow.Logger.Write(LogLevel.Information, StringTable.ResolveString1649() + actionCombo.Text.ToString() + StringTable.ListSeparator() + actionParameter + StringTable.ListSeparator() + selectedNode?.ToString()
                    + StringTable.ListSeparator() + selectedNode.Name);
                }
            }
            catch (Exception L)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, StringTable.ResolveString1658() + L.Message + StringTable.MessageEnd());
                if (selectedNode != null)
                {
                    controller.MainWindow.Logger.Write(LogLevel.Information, StringTable.ResolveString1649() + actionCombo.Text.ToString() + StringTable.ListSeparator() + actionParameter + StringTable.ListSeparator() + selectedNode?.ToString()
                 + StringTable.ListSeparator() + selectedNode.Name);

                }
                
                MessageBox.Show(StringTable.ResolveString1658() + L.Message + StringTable.MessageEnd(),
                    StringTable.ResolveString1650(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Returns false only when the flags report none of S1, S2, S3 or standby. While
        /// m_ShowSleepStateMsgBox is set the error is shown, and when
        /// m_PreventOneTimeCallOtherSelectWindow is also set the flag is cleared first, so the
        /// message appears once. With the prevent flag false the message repeats on every failing
        /// call.
        /// </summary>
        private bool IsFeatureAvailable()
        {
            var A = controller.GetActionFlags();
            if (!A.SupportsS1 && !A.SupportsS2 && !A.SupportsS3 && !A.SupportsStandby)
            {
                if (m_ShowSleepStateMsgBox == true)
                {
                    if (m_PreventOneTimeCallOtherSelectWindow == true)
                    {
                        m_ShowSleepStateMsgBox = false;
                    }
                    MessageBox.Show(StringTable.ResolveString1659(),
                        StringTable.ResolveString1660(),
                       MessageBoxButtons.OK,
                       MessageBoxIcon.Error);
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Three outcomes. Hibernate unsupported gives false, with a one-time message governed like
        /// IsFeatureAvailable's. Supported and enabled gives true. Supported but disabled asks Yes
        /// or No. Yes stores the current AC and DC timeouts and returns true if they can be read,
        /// otherwise false; No returns false.
        /// </summary>
        private bool ConfirmHibernateSupport()
        {
            try
            {
                if (!controller.GetActionFlags().SupportsHibernate)
                {
                    if (m_ShowTimeBasedMsgBox == true)
                    {
                        if (m_PreventOneTimeCallOtherSelectWindow == true)
                        {
                            m_ShowTimeBasedMsgBox = false;
                        }
                        MessageBox.Show(StringTable.ResolveString1661(), StringTable.ResolveString1662(),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return false;
                }
                else
                {
                    if (PowerManager2.IsHibernateEnabled() == false)
                    {
                        DialogResult R = MessageBox.Show(StringTable.ResolveString1663(),
                            StringTable.ConfirmTitle(),
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (R == DialogResult.Yes)
                        {
                            // Both values start at 0 and are filled through ref by
                            // GetCurrentHibernationTimeout. They are kept only when that call
                            // returns true.
                            uint AC = 0;
                            uint DC = 0;

                            //save current hibernation timeout
                            if (PowerManager2.GetCurrentHibernationTimeout(ref AC, ref DC) == true)
                            {
                                appSettings.HibernateCurrentTimeInSecondsAC = AC;
                                appSettings.HibernateCurrentTimeInSecondsDC = DC;
                                appSettings.Save();
                                // The main window reloads settings after Save so it works from the
                                // timeouts just stored.
                                controller.MainWindow.LoadSettings();

                                MessageBox.Show(StringTable.ResolveString1664(), StringTable.InfoTitle(),
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return true;
                            }
                            else
                            {
                                MessageBox.Show(StringTable.ResolveString1665(),
                                   StringTable.ErrorTitle(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }
                        else
                        {
                            MessageBox.Show(StringTable.ResolveString1666(),
                                   StringTable.ErrorTitle(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    return true;
                }
            }
            catch (Exception eA)
            {
                // Any exception is logged, shown to the user and turned into false, so the caller
                // moves the selection to index 3.
                controller.MainWindow.Logger.Write(LogLevel.Error, StringTable.ResolveString1667() + eA.Message + StringTable.MessageEnd());
                MessageBox.Show(StringTable.ResolveString1667() +
                    eA.Message + StringTable.MessageEnd(),
                    StringTable.FailureTitle(), MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Opens importDialog for a single file, clearing the previous name and setting the filter
        /// first. On OK, the chosen path goes into commandPathInput and the current node's command
        /// is re-run. Cancel only writes a log entry.
        /// </summary>
        private void BrowseFile()
        {
            try
            {
                controller.MainWindow.Logger.Write(LogLevel.Call, StringTable.ResolveString1668());

                importDialog.Multiselect = false;
                importDialog.FileName = string.Empty;
                importDialog.Filter = StringTable.ResolveString1669();

                if (importDialog.ShowDialog() == DialogResult.OK)
                {

                    // The path box gets an 8-point font whose family name comes from the string
                    // table.
                    commandPathInput.Font = new Font(StringTable.GetString1226(), 8);
                    commandPathInput.Text = importDialog.FileName;
                    // selectedNode.Name is read without a null check here. With no node selected,
                    // the exception lands in the catch below and is shown as an error message.
                    HandleCommand(selectedNode.Name);

                    controller.MainWindow.Logger.Write(LogLevel.Call, StringTable.ResolveString1670() + commandPathInput.Text + StringTable.ResolveString1647());

                }
                else
                {
                    controller.MainWindow.Logger.Write(LogLevel.Call, StringTable.ResolveString1671());
                }
            }
            catch (Exception eA)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, StringTable.ResolveString1672() + eA.Message + StringTable.MessageEnd());

                MessageBox.Show(StringTable.ResolveString1672() + eA.Message + StringTable.MessageEnd(),
                                           StringTable.ResolveString1673(), MessageBoxButtons.OK,
                                           MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// The browse button and the select-file handler below both delegate to BrowseFile, so they
        /// behave the same.
        /// </summary>
        private void OnBrowseClick(object sender, EventArgs e)
        {
            BrowseFile();
        }
        /// <summary>
        /// With requireConfirm set, clonedRule is handed to the controller. Otherwise only a log
        /// line is written.
        /// </summary>
        private void OnApplyClick(object sender, EventArgs e)
        {
            try
            {
                if (requireConfirm == true)
                {
                    controller.UpdateNewXMLData(clonedRule);

                    controller.MainWindow.Logger.Write(LogLevel.Call, StringTable.ResolveString1674());

                    if (controller.MainWindow.VerboseLogging == true)
                    {
                        controller.MainWindow.Logger.Write(LogLevel.Information, StringTable.ResolveString1675() + rule?.ToString() + StringTable.ListSeparator() + clonedRule?.ToString());
                    }
                }
                else
                {
                    controller.MainWindow.Logger.Write(LogLevel.Call, StringTable.ResolveString1676());
                }
            }
            catch (Exception eA)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, StringTable.ResolveString1677() + eA.Message + StringTable.MessageEnd());
                controller.MainWindow.Logger.Write(LogLevel.Information, StringTable.ResolveString1675() + rule?.ToString() + StringTable.ListSeparator() + clonedRule?.ToString());
                MessageBox.Show(
                    StringTable.ResolveString1677() + eA.Message + StringTable.MessageEnd(), StringTable.ResolveString1625(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Close runs after the try/catch, so the form closes whether the update succeeded, was
            // skipped or failed.
            Close();
        }
        private void OnSelectFileClick(object sender, EventArgs e)
        {
            BrowseFile();
        }
        /// <summary>
        /// Starts the process monitor unless confirmation is required for a UserProcess trigger.
        /// Short-circuit evaluation means rule is only read when requireConfirm is true. comboReady
        /// must also be true before anything happens.
        /// </summary>
        private void StartMonitorThread(object sender, EventArgs e)
        {
            try
            {
                if (requireConfirm == false || rule.GetTriggerID() != AutoStandByPro.Trigger.UserProcess)
                {
                    if (comboReady == true)
                    {
                        // Any existing entry 1678 is removed and the text is cleared before
                        // titleCombo gets its new text and textTimer starts.
                        if (titleCombo.Items.IndexOf(StringTable.ResolveString1678()) >= 0)
                        {
                            titleCombo.Items.Remove(StringTable.ResolveString1678());
                            titleCombo.Text = StringTable.EmptyText();
                        }
                        titleCombo.Text = StringTable.ResolveString1546();
                        textTimer.Start();
                        MonitorWorker TempLaunchCmdLaGetter = new MonitorWorker();
                        // The worker's Run method gets this form as its argument. IsBackground
                        // lets the process exit without waiting for this thread.
                        monitorThread = new Thread(new ParameterizedThreadStart(TempLaunchCmdLaGetter.Run));
                        monitorThread.IsBackground = true;
                        monitorThread.Start(this);
                    }
                }

                // The verbose log calls rule.GetTriggerID() without a null check. If rule is null
                // that throws into the catch, which writes the detail line only when rule is not
                // null.
                if (controller.MainWindow.VerboseLogging == true)
                {
                    controller.MainWindow.Logger.Write(LogLevel.Information, StringTable.ResolveString1562() + titleCombo.Text + StringTable.ListSeparator() + comboReady.ToString()
                         + StringTable.ListSeparator() + requireConfirm.ToString() + StringTable.ListSeparator() + rule.GetTriggerID().ToString());
                }
            }
            catch (Exception eA)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, StringTable.ResolveString1679() + eA.Message + StringTable.MessageEnd());
                if (rule != null)
                {
                    controller.MainWindow.Logger.Write(LogLevel.Information, StringTable.ResolveString1680() + titleCombo.Text + StringTable.ListSeparator() + comboReady.ToString()
                         + StringTable.ListSeparator() + requireConfirm.ToString() + StringTable.ListSeparator() + rule.GetTriggerID().ToString());
                }
                
            }
        }
        /// <summary>
        /// Lists running processes sorted by name and inserts into titleCombo those not excluded by
        /// name whose user part from RunWmiQuery equals Environment.UserName. An exception stops
        /// the loop part way, and entries already inserted stay.
        /// </summary>
        private void PopulateProcessList()
        {
            string LocalMachineUser = StringTable.EmptyText();
            int Index = 0;
            try
            {
                var SoredProceses = Process.GetProcesses().OrderBy(process_ => process_.ProcessName);
                List<Process> UniqueProceses = new List<Process>();
                //remove duplicates
                foreach (Process Prc in SoredProceses)
                {
                    // Despite its name, AcceptNewPrc becomes true when a process with the same
                    // ToString() is already kept, and that process is then skipped.
                    // Process.ToString includes the process name, so two processes with the same
                    // name keep only the first. Each new process is compared against the whole
                    // kept list.
                    bool AcceptNewPrc = false;
                    foreach (Process prc in UniqueProceses)
                    {
                        if (prc.ToString() == Prc.ToString())
                        {
                            AcceptNewPrc = true;
                        }
                    }
                    if (!AcceptNewPrc)
                    {
                        UniqueProceses.Add(Prc);
                    }
                }
                int AlreadyAddedAlphabeticalOnEntriesOnTop = 0;
                foreach (Process Prc in UniqueProceses)
                {
                    LocalMachineUser = RunWmiQuery(Prc.ProcessName.ToString() + StringTable.GetString1200());
                    // When the separator is found, only the text after it is kept. For a
                    // 10-character result with the separator at index 3, Substring(4, 6) returns
                    // the last six characters. Without a separator the whole result is compared.
                    Index = LocalMachineUser.IndexOf(StringTable.UserSeparator());
                    if (Index >= 0)
                    {
                        LocalMachineUser = LocalMachineUser.Substring(Index + 1, LocalMachineUser.Length - Index - 1);
                    }
                    if (Prc.ProcessName.ToString() != StringTable.ResolveString1681() && LocalMachineUser == Environment.UserName)
                    {
                        // Insertion position advances with each match. Because the list is sorted,
                        // matches stay in alphabetical order above any entries already in
                        // titleCombo: a, b and c go to indexes 0, 1 and 2.
                        titleCombo.Items.Insert(AlreadyAddedAlphabeticalOnEntriesOnTop, Prc.ProcessName.ToString() + StringTable.GetString1200());
                        AlreadyAddedAlphabeticalOnEntriesOnTop++;
                    }
                }
                if (controller.MainWindow.VerboseLogging == true)
                {
                    // Only the last process's user text and separator index are logged, since both
                    // variables are overwritten on each pass.
                    controller.MainWindow.Logger.Write(LogLevel.Information, StringTable.ResolveString1682() + LocalMachineUser + StringTable.ListSeparator() + Index.ToString());
                }
            }
            catch (Exception eA)
            {
                controller.MainWindow.Logger.Write(LogLevel.Error, StringTable.ResolveString1683() + eA.Message + StringTable.MessageEnd());
                controller.MainWindow.Logger.Write(LogLevel.Information, StringTable.ResolveString1682() + LocalMachineUser + StringTable.ListSeparator() + Index.ToString());
            }
        }
    }
}
