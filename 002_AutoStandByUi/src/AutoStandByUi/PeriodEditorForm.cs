/*
 * Lets the user edit a list of ProfileActivityPeriod entries in a dialog, where each entry pairs a
 * set of weekdays with a from/to time. The list is shown in a five-column grid whose hidden first
 * column holds each entry's integer ID. The constructor deep-copies the caller's list and Load
 * builds the grid from that copy. The Add, Update and Delete buttons then change the copy and the
 * grid together, matching rows to entries by that ID. Any change to the weekday boxes or time
 * pickers reruns ValidateInputs, which enables Add only for at least one day and a span of at
 * least MinimumDurationSeconds, and which raises pendingChanges. The copy reaches the owner only
 * when Save is confirmed and mainForm.SetActivityPeriods succeeds, and closing with pendingChanges
 * set asks first and can be cancelled.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Windows.Forms;
using AutoStandByPro;
using Localization;

namespace AutoStandByUi
{


    // PeriodEditorForm : class for maintain the collection of activity periods
    public partial class PeriodEditorForm : Form
    {
        // declare the custom Profiles Class instance.
        ProfileActivityPeriod activityPeriod = new ProfileActivityPeriod();

        // Declare a new collection of Profiles.
        List<ProfileActivityPeriod> periods;

        // Declare the main form instance.
        MainForm2 mainForm;

        // Declare variables used in the class for function and manage the current ID
        int currentId;
        /// <summary>
        /// Drives the unsaved-changes prompt in FormClosing. ValidateInputs sets it true, and so
        /// does any weekday or picker change, including changes made in code. Add, update, delete
        /// and the all-day toggle also set it. It is cleared at the end of Load and after a
        /// successful save.
        /// </summary>
        bool pendingChanges;
        /// <summary>
        /// Chooses the dialog title in the constructor and is passed unchanged to
        /// mainForm.SetActivityPeriods on save.
        /// </summary>
        bool isPrimaryPeriods;

        // time picker dependency value
        public static int MinimumDurationSeconds = 20;
        /// <summary>
        /// Picker values captured when All day is checked and written back when it is unchecked.
        /// The box starts unchecked and no shown code sets it, so an uncheck always follows a check
        /// and these hold real values by then.
        /// </summary>
        DateTime savedFrom;
        DateTime savedTo;

        // font of the grid column headers
        float fontSize = 7.5f;
        /// <summary>
        /// Used with fontSize for the grid header font in ConfigureGrid, where the header is drawn
        /// at fontSize + 0.5, for example 7.5 + 0.5 = 8 points, bold.
        /// </summary>
        string fontName = StringTable.GetString1226();


        /// <summary>
        /// Leaves mainForm and periods null. ConfigureGrid reads selection colors from mainForm
        /// during Load and has no catch of its own, so a form built this way ends Load in Load's
        /// catch block with an error message.
        /// </summary>
        public PeriodEditorForm()
        {
            // 0. Set up controls
            InitializeComponent();
            FontScaler.ApplyFontToForm(this);
            ComboBoxAutoWidth.HookDropDown(this);

            // 1. Set up event handlers
            FormClosing += PeriodEditorForm_FormClosing;

            // 3. Set up local variables
            pendingChanges = false;
        }


        /// <summary>
        /// owner supplies the grid selection colors and receives the result on save. periodList is
        /// copied rather than edited in place, and isPrimary picks the title and is forwarded on
        /// save.
        /// </summary>
        public PeriodEditorForm(MainForm2 owner, List<ProfileActivityPeriod> periodList, bool isPrimary)
        {
            // 0. Set up controls
            InitializeComponent();
            FontScaler.ApplyFontToForm(this);
            ComboBoxAutoWidth.HookDropDown(this);
            

            // 2. Initialize local classes
            mainForm = owner;
            // Works on a deep copy, so adds, updates and deletes do not touch the caller's list,
            // and discarding the dialog leaves that list as it was.
            periods = DeepCopyPeriods(periodList);


            // 1. Set up event handlers
            FormClosing += PeriodEditorForm_FormClosing;
            
            // 4. Initialize controls
            // check the caller
            if (isPrimary == true)
            {
                // Title for the primary list; the else branch uses a different string-table entry
                // for the other list.
                this.Text = StringTable.ResolveString1449();
            }
            else
            {
                this.Text = StringTable.ResolveString1450();
            }
            

            // 3. Set up local variables
            isPrimaryPeriods = isPrimary;
            pendingChanges = false;
        }


        // create the deepcopy of the Profiles
        public List<ProfileActivityPeriod> DeepCopyPeriods(List<ProfileActivityPeriod> source)
        {
            // Copies by serializing the whole list into memory and reading it back, so every
            // ProfileActivityPeriod and everything it references comes out as a new object.
            // BinaryFormatter throws if any type in that graph is not marked serializable. Nothing
            // is caught here, so such an exception reaches the constructor's caller.
            using (var ms = new MemoryStream())
            {
                var formatter = new BinaryFormatter();
                formatter.Serialize(ms, source);
                // Rewinds to the start, because Serialize leaves the position at the end and
                // Deserialize reads from the current position.
                ms.Seek(0, SeekOrigin.Begin);
                return (List<ProfileActivityPeriod>)formatter.Deserialize(ms);
            }
        }


        void PeriodEditorForm_Load(object sender, EventArgs e)
        {
            try
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.bwd, StringTable.ResolveString1451());

                // Order matters: ConfigureGrid creates the five columns that LoadGrid's rows fill.
                ConfigureGrid();
                LoadGrid();
                // Setting the pickers to now and now plus one hour fires their ValueChanged
                // handlers, and through ValidateInputs that sets pendingChanges. This is why the
                // flag is cleared again further down, once loading is done.
                ResetInputs();

                if (periods.Count() > 0)
                {
                    // Seeds the ID counter with the highest existing ID, so AddPeriod's increment
                    // gives one above all of them. IDs 1, 3 and 7 give 7 here and 8 for the next
                    // new period; an empty list gives 0 here and then 1.
                    currentId = (from item in periods select item.GetID()).Max();
                }
                else
                {
                    currentId = 0;
                }
                
                // Add starts disabled; ValidateInputs turns it on once a day is ticked and the
                // span is long enough.
                buttonAdd.Enabled = false;

                // Save is enabled only when the grid has at least one row, the same rule
                // DeleteSelectedPeriod applies after a removal.
                if (dataGridViewProfiles.Rows.Count > 0)
                {
                    buttonSave.Enabled = true;
                }
                else
                {
                    buttonSave.Enabled = false;
                }

                
                // set internal status
                pendingChanges = false;

                // Delete and Update act on a selected row, which ShowSelectedPeriod handles on a
                // cell click. LoadGrid clears the selection, so both start disabled.
                buttonDelete.Enabled = false;
                buttonUpdate.Enabled = false;

                ActivityLog.A(MainForm.logFilePath, ActivityLog.bwd, StringTable.ResolveString1452());
            }
            catch (Exception w)
            {
                // Any setup failure, including one thrown from ConfigureGrid, lands here, and the
                // form still opens with whatever was built before the failure.
                ActivityLog.A(MainForm.logFilePath, ActivityLog.D, StringTable.ResolveString1453() + w.Message + StringTable.D());
                MessageBox.Show(StringTable.ResolveString1453() + w.Message + StringTable.D(), StringTable.DL(), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }


        // function: Add the column headers and configure the control
        void ConfigureGrid()
        {

            // 1.4. Set up data table
            // add header and manager data GRID
            dataGridViewProfiles.ColumnCount = 5;
            // configure the columns header improve the user experience (UI)
            // Key = ID
            // Active days.
            // valid from - to
            dataGridViewProfiles.ColumnHeadersDefaultCellStyle.Font = new Font(fontName, fontSize + 0.5f, FontStyle.Bold);
            // Rows grow in height to fit wrapped text in the displayed cells; header height is
            // sized separately by the designer's AutoSize setting.
            dataGridViewProfiles.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            dataGridViewProfiles.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewProfiles.RowHeadersVisible = false;

            // invisible columns for technical identification
            dataGridViewProfiles.Columns[0].Name = StringTable.Bx();
            // Column 0 holds the period ID as text. It is hidden, but UpdateSelectedPeriod,
            // DeleteSelectedPeriod and ShowSelectedPeriod parse it back with Convert.ToInt32 to
            // find the matching period.
            dataGridViewProfiles.Columns[0].Visible = false;

            // visible columns with data to be displayed
            dataGridViewProfiles.Columns[1].Name = StringTable.ResolveString1454();
            dataGridViewProfiles.Columns[1].DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;

            dataGridViewProfiles.Columns[2].Name = StringTable.ResolveString1455();
            dataGridViewProfiles.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Column 3 holds only a fixed separator string between the from and to times, filled
            // in by AddGridRow and UpdateSelectedPeriod.
            dataGridViewProfiles.Columns[3].Name = StringTable.R();

            dataGridViewProfiles.Columns[4].Name = StringTable.ResolveString1456();
            dataGridViewProfiles.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;


            // smart data configuration
            dataGridViewProfiles.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // With full-row selection and no multi-select, SelectedRows holds at most one row. The
            // per-row loops in update, delete and show therefore run zero or one time.
            dataGridViewProfiles.MultiSelect = false;
            dataGridViewProfiles.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dataGridViewProfiles.AllowUserToResizeColumns = false;

            // size and position of columns
            dataGridViewProfiles.Columns[0].Width = 10;
            var columnDays = dataGridViewProfiles.Columns[1];
            columnDays.Width = 205;
            // Fill mode sizes this column to the width the others leave, so the Width set just
            // above does not hold once the grid lays out.
            columnDays.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            var columnFrom = dataGridViewProfiles.Columns[2];
            columnFrom.Width = 95;
            columnFrom.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            dataGridViewProfiles.Columns[3].Width = 15;

            var columnTo = dataGridViewProfiles.Columns[4];
            columnTo.Width = 95;
            columnTo.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;


            // defined theme color to the DataGridViewCore work , so can´t use the values from Preferences
            dataGridViewProfiles.DefaultCellStyle.SelectionBackColor = mainForm.GetSelectionBackColor();
            dataGridViewProfiles.DefaultCellStyle.SelectionForeColor = mainForm.GetSelectionForeColor();

            DisableSorting(dataGridViewProfiles, dataGridViewProfiles.ColumnCount);
        }

        // function: Restore the initial values of the Profile GUI Elements
        void ResetInputs()
        {
            try
            {
                // Unchecking fires CheckedChanged only for boxes that were checked. Each such
                // event runs ValidateInputs and so sets pendingChanges.
                checkBoxMonday.Checked = false;
                checkBoxTuesday.Checked = false;
                checkBoxWednesday.Checked = false;
                checkBoxThursday.Checked = false;
                checkBoxFriday.Checked = false;
                checkBoxSaturday.Checked = false;
                checkBoxSunday.Checked = false;

                // Setting the pickers fires their ValueChanged handlers. To is one hour after
                // From, for example 14:20:05 and 15:20:05, so the span already meets
                // MinimumDurationSeconds and Add then depends only on the weekday boxes.
                dateTimePickerFrom.Value = System.DateTime.Now;
                dateTimePickerTo.Value = System.DateTime.Now + new TimeSpan(1, 0, 0);

                // After a reset no row is treated as selected, so the buttons that act on a
                // selected row are turned off.
                buttonUpdate.Enabled = false;
                buttonDelete.Enabled = false;
            }
            catch (Exception w)
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.D, StringTable.ResolveString1457() + w.Message + StringTable.D());
            }

        }


        // function: create the date string correct formatted and sized
        string FormatTime(DateTime value)
        {
            // Falls back to the full default DateTime text if the formatting below throws.
            string text = value.ToString();

            try
            {
                // Drops fractional seconds before formatting: 14:05:33.789 becomes 14:05:33. The
                // TimeSpan text then reads 14:05:33, with no fraction and no date.
                DateTime p = value.Date + new TimeSpan(value.TimeOfDay.Hours, value.TimeOfDay.Minutes, value.TimeOfDay.Seconds);
                text = p.TimeOfDay.ToString();
            }
            catch (Exception w)
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.D, StringTable.ResolveString1458() + w.Message + StringTable.D());
            }

            return text;
        }


        // function: add an Profile to the GRID
        void AddGridRow(ProfileActivityPeriod period, bool addToCollection)
        {
            try
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.bwd, StringTable.ResolveString1459());

                // create an data array for remap inside the GRID properly
                string from = FormatTime(period.GetTimePeriod()[0]);
                string to = FormatTime(period.GetTimePeriod()[1]);
                
                // Builds the five cells in column order: hidden ID, weekday text, from time,
                // separator and to time. ConfigureGrid must have run first so that these five
                // columns exist.
                string[] rowValues = { period.GetID().ToString(), ProfileActivityPeriod.GetActiveWeekdays(period), from, StringTable.GetString1106(), to };
                dataGridViewProfiles.Rows.Add(rowValues);

                // clear any selection into the profiles GRID
                dataGridViewProfiles.ClearSelection();
                // Runs for every row, including each row LoadGrid adds, so the inputs are cleared
                // and their change handlers fire after each addition.
                ResetInputs();
                
                buttonDelete.Enabled = false;
                buttonUpdate.Enabled = false;


                // in case for allowed add the entity into the class storage
                if (addToCollection == true)
                {
                    // Only AddPeriod passes true. LoadGrid passes false because its elements
                    // already come from periods, and adding them again would put each one in the
                    // list twice.
                    periods.Add(period);
                }

                ActivityLog.A(MainForm.logFilePath, ActivityLog.bwd, StringTable.ResolveString1460());

            }
            catch (Exception w)
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.D, StringTable.ResolveString1461());
                // The error box is skipped when MainForm.SilentMode is set; the ActivityLog call
                // before it runs either way, without the exception text.
                if (MainForm.SilentMode == false) System.Windows.Forms.MessageBox.Show(StringTable.ResolveString1462() + w.Message + StringTable.D(), StringTable.ResolveString1463(), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

        }


        // function: add the collection of profiles to the GRID, called when init GUI
        void LoadGrid()
        {
            try
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.bwd, StringTable.ResolveString1464());

                // load the GRID 
                foreach (ProfileActivityPeriod element in periods)
                {
                    AddGridRow(element, false);
                }

                // clear any selection into the profiles GRID
                dataGridViewProfiles.ClearSelection();
                // AddGridRow already resets after each row; this call also covers an empty list,
                // where no row was added.
                ResetInputs();

                ActivityLog.A(MainForm.logFilePath, ActivityLog.bwd, StringTable.ResolveString1465());
            }
            catch (Exception w)
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.D, StringTable.ResolveString1466());
                if (MainForm.SilentMode == false) MessageBox.Show(StringTable.ResolveString1467() + w.Message + StringTable.D(), StringTable.ResolveString1463(), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }


        // handle the event in control: HelpButtonClicked
        void PeriodEditorForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Shows help, then cancels the event so WinForms does not switch the form into its
            // default context-help cursor mode.
            ShowHelp();

            // block the Form closing with ALT + F4
            e.Cancel = true;
        }


        // function: Help and Support Unified Entry Point
        void ShowHelp()
        {
            // helpContext is read only in the catch block, where it is appended to the second
            // ActivityLog entry.
            string helpContext = StringTable.R();
            try
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.bwd, StringTable.ResolveString1468());
                MainForm.A(this, StringTable.ResolveString1469());
            }
            catch (Exception w)
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.D, StringTable.ResolveString1470() + w.Message + StringTable.D());
                ActivityLog.A(MainForm.logFilePath, ActivityLog.C, StringTable.ResolveString1471() + helpContext);
                MessageBox.Show(StringTable.ResolveString1470() + w.Message + StringTable.D(), StringTable.DL(), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

        }


        // handle the event in control: FormClosing
        void PeriodEditorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Only unsaved edits trigger the question. buttonSave_Click clears the flag before
                // it calls Close, so a confirmed save is not asked again.
                if (pendingChanges == true)
                {
                    ActivityLog.A(MainForm.logFilePath, ActivityLog.bwd, StringTable.ResolveString1472());
                    // Yes lets the close go on and drops the copied list. No sets Cancel, so the
                    // form stays open with its edits.
                    if (MessageBox.Show(StringTable.ResolveString1473(), StringTable.ResolveString1474(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        ActivityLog.A(MainForm.logFilePath, ActivityLog.bwd, StringTable.ResolveString1475());
                    }
                    else
                    {
                        // keep the Form open
                        e.Cancel = true;
                        ActivityLog.A(MainForm.logFilePath, ActivityLog.c, StringTable.ResolveString1476());
                    }
                }
                else
                {
                    ActivityLog.A(MainForm.logFilePath, ActivityLog.bwd, StringTable.ResolveString1475());
                }
            }
            catch (Exception w)
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.D, StringTable.ResolveString1477() + w.Message + StringTable.D());
                ActivityLog.A(MainForm.logFilePath, ActivityLog.C, StringTable.ResolveString1478() + pendingChanges.ToString());
                MessageBox.Show(StringTable.ResolveString1477() + w.Message + StringTable.D(), StringTable.ResolveString1479(), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

        }


        // Close Button component
        void buttonClose_Click(object sender, EventArgs e)
        {
            // Goes through FormClosing, so unsaved changes still get the confirmation prompt.
            Close();
        }


        // Check status of the weekdays and timePeriod to allow Add the Profile
        bool ValidateInputs()
        {
            // Requires at least one weekday and To minus From of at least MinimumDurationSeconds,
            // comparing full DateTime values including the date. From 12:26:00 and To 12:26:15 on
            // the same day differ by 15 seconds, which is below 20, so Add is disabled; a To of
            // 12:26:20 passes. The result is returned, and Add's enabled state is set as a side
            // effect.
            bool valid = false;

            try
            {
                // pendingChanges is raised after this test whatever its outcome; every caller is a
                // weekday or picker change handler.
                if ((checkBoxMonday.Checked == true ||
                    checkBoxTuesday.Checked == true ||
                    checkBoxWednesday.Checked == true ||
                    checkBoxThursday.Checked == true ||
                    checkBoxFriday.Checked == true ||
                    checkBoxSaturday.Checked == true ||
                    checkBoxSunday.Checked == true) &&
                    (dateTimePickerTo.Value - dateTimePickerFrom.Value) >= new System.TimeSpan(0, 0, MinimumDurationSeconds))
                {
                    valid = true;
                    buttonAdd.Enabled = true;
                }
                else
                {
                    valid = false;
                    buttonAdd.Enabled = false;
                }

                // send flag to indicate there are changes pending to save
                pendingChanges = true;
            }
            catch (Exception w)
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.D, StringTable.ResolveString1477() + w.Message + StringTable.D());
                ActivityLog.A(MainForm.logFilePath, ActivityLog.C, StringTable.ResolveString1478() + pendingChanges.ToString());
            }

            return valid;
        }


        // handle the event in control: CheckedChanged: checkBoxMonday
        void checkBoxMonday_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Each weekday handler only revalidates. ValidateInputs has its own catch, so this
                // outer one is a second guard.
                ValidateInputs();
            }
            catch (Exception w)
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.D, StringTable.ResolveString1480() + w.Message + StringTable.D());
            }
        }


        // handle the event in control: CheckedChanged: checkBoxTuesday
        void checkBoxTuesday_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                ValidateInputs();
            }
            catch (Exception w)
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.D, StringTable.ResolveString1480() + w.Message + StringTable.D());
            }
        }


        // handle the event in control: CheckedChanged: checkBoxWednesday
        void checkBoxWednesday_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                ValidateInputs();
            }
            catch (Exception w)
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.D, StringTable.ResolveString1480() + w.Message + StringTable.D());
            }
        }


        // handle the event in control: CheckedChanged: checkBoxThursday
        void checkBoxThursday_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                ValidateInputs();
            }
            catch (Exception w)
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.D, StringTable.ResolveString1480() + w.Message + StringTable.D());
            }
        }


        // handle the event in control: CheckedChanged: checkBoxFriday
        void checkBoxFriday_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                ValidateInputs();
            }
            catch (Exception w)
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.D, StringTable.ResolveString1480() + w.Message + StringTable.D());
            }
        }


        // handle the event in control: CheckedChanged: checkBoxSaturday
        void checkBoxSaturday_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                ValidateInputs();
            }
            catch (Exception w)
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.D, StringTable.ResolveString1480() + w.Message + StringTable.D());
            }
        }


        // handle the event in control: CheckedChanged: checkBoxSunday
        void checkBoxSunday_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                ValidateInputs();
            }
            catch (Exception w)
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.D, StringTable.ResolveString1480() + w.Message + StringTable.D());
            }
        }


        // function: Check if TRUE value is in the collection
        public static bool AnyDayChecked(Dictionary<int, bool> days)
        {
            // Stops at the first true value it meets and returns true. An empty dictionary gives
            // false. A null one throws inside the try, is logged, and also gives false.
            bool result = false;

            try
            {
                foreach (bool b in days.Values)
                {
                    if (b == true)
                    {
                        result = true;
                        break;
                    }
                }
            }
            catch (Exception w)
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.D, StringTable.ResolveString1481() + w.Message + StringTable.D());
            }

            return result;
        }


        // function: disable the click as order function, used for readability purpose
        void DisableSorting(DataGridView grid, int columnCount)
        {
            // Turns off header-click sorting for every column, so grid rows stay in the order the
            // code adds and inserts them. Column reordering stays allowed by the designer, but
            // cells are read by column index, so Cells[0] still addresses the ID column.
            for (int i = 0; i < columnCount; i++)
            {
                grid.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }


        // handle the event in control: Click: buttonSave
        void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.bwd, StringTable.ResolveString1482());

                // Nothing is stored unless the user confirms. No leaves the form open with its
                // edits and with pendingChanges unchanged.
                if (MessageBox.Show(StringTable.ResolveString1483(), StringTable.ResolveString1484(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // Hands the edited copy to the owner together with isPrimaryPeriods. A false
                    // result becomes an exception, so the catch below reports it and the form
                    // stays open.
                    if (mainForm.SetActivityPeriods(periods, isPrimaryPeriods) == false)
                    {
                        throw new Exception(StringTable.ResolveString1485());
                    }

                    // set internal status
                    pendingChanges = false;

                    // correct ended with answer Yes -> save , if No then dump any activity
                    ActivityLog.A(MainForm.logFilePath, ActivityLog.bwd, StringTable.ResolveString1486());
                    // pendingChanges was cleared just above, so this Close passes FormClosing
                    // without the unsaved-changes prompt.
                    Close();
                }
            }
            catch (Exception w)
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.D, StringTable.ResolveString1487() + w.Message + StringTable.D());
                MessageBox.Show(StringTable.ResolveString1487() + w.Message + StringTable.D(), StringTable.ResolveString1488(), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }


        // handle the event in control: KeyUp
        void PeriodEditorForm_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyPreview is set on the form, so Escape and F1 reach this handler whichever
                // control has focus.
                if (e.KeyCode == Keys.Escape)
                {
                    Close();
                }
                else if (e.KeyCode == Keys.F1)
                {
                    ShowHelp();
                }
            }
            catch (Exception w)
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.D, StringTable.ResolveString1489() + w.Message + StringTable.D());
                // Guards the second ActivityLog call, which reads e.KeyCode.
                if (e != null) 
                    ActivityLog.A(MainForm.logFilePath, ActivityLog.C, StringTable.ResolveString1490() + e.KeyCode.ToString());
            }
        }


        // function: handle the action to create a new Profile and add it to the GRID
        void AddPeriod()
        {
            try
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.bwd, StringTable.ResolveString1491());

                // create a new object
                ProfileActivityPeriod period = new ProfileActivityPeriod();
                // The counter advances before anything else. If a later step throws, that ID is
                // skipped, and the next add takes the one after it.
                currentId = currentId + 1;

                // set the ID first
                period.SetID(currentId);

                // prepare the list of weekdays

                Dictionary<int, bool> days = new Dictionary<int, bool>();
                // Keys are ProfileActivityPeriod's weekday constants. ShowSelectedPeriod later
                // indexes the same seven keys, so all seven must be present.
                days.Add(ProfileActivityPeriod.Monday, checkBoxMonday.Checked);
                days.Add(ProfileActivityPeriod.Tuesday, checkBoxTuesday.Checked);
                days.Add(ProfileActivityPeriod.Wednesday, checkBoxWednesday.Checked);
                days.Add(ProfileActivityPeriod.Thursday, checkBoxThursday.Checked);
                days.Add(ProfileActivityPeriod.Friday, checkBoxFriday.Checked);
                days.Add(ProfileActivityPeriod.Saturday, checkBoxSaturday.Checked);
                days.Add(ProfileActivityPeriod.Sunday, checkBoxSunday.Checked);

                // assign the data groups 
                period.SetUserDateWeekDays(days);

                // Date plus TimeOfDay gives back each picker's full value, date included, so the
                // stored span is the one ValidateInputs checked.
                period.SetTimeFromTo(dateTimePickerFrom.Value.Date + dateTimePickerFrom.Value.TimeOfDay, dateTimePickerTo.Value.Date + dateTimePickerTo.Value.TimeOfDay);


                // make new row in the GRID for the new item
                AddGridRow(period, true);

                // enable the Save button
                buttonSave.Enabled = true;

                // set internal status
                pendingChanges = true;

                ActivityLog.A(MainForm.logFilePath, ActivityLog.bwd, StringTable.ResolveString1492());
            }
            catch (Exception w)
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.D, StringTable.ResolveString1493() + w.Message + StringTable.D());
                MessageBox.Show(StringTable.ResolveString1494() + w.Message + StringTable.D(), StringTable.ResolveString1495(), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }


        // handle the event in control: Click: buttonAdd
        void buttonAdd_Click(object sender, EventArgs e)
        {
            // Add is turned on only by ValidateInputs when its checks pass.
            AddPeriod();
        }


        // function: save the changes of the selected Profile into the collection
        void UpdateSelectedPeriod()
        {
            try
            {
                // Finds the period by the ID in the current cell's row and rewrites its weekdays
                // and times from the inputs in place. It then replaces the grid row at the same
                // index. If no period has that ID, p is null and its first use throws into the
                // catch below.
                int rowIndex = -1;

                // get the selected ID
                int selectedId = -1;


                // to remap the object back to GRID
                string[] rowValues = new string[5];


                foreach (DataGridViewRow row in dataGridViewProfiles.SelectedRows)
                {
                    ActivityLog.A(MainForm.logFilePath, ActivityLog.bwd, StringTable.ResolveString1496());

                    selectedId = Convert.ToInt32(dataGridViewProfiles.Rows[dataGridViewProfiles.CurrentCell.RowIndex].Cells[0].Value.ToString());
                    ProfileActivityPeriod p = periods.SingleOrDefault(item => item.GetID() == selectedId);

                    // backup the row index first to retrieve further calls
                    rowIndex = dataGridViewProfiles.SelectedRows[0].Index;

                    // set all the values back
                    rowValues[0] = p.GetID().ToString();

                    // configure the click profile active
                    Dictionary<int, bool> days = new Dictionary<int, bool>();
                    days.Add(ProfileActivityPeriod.Monday, checkBoxMonday.Checked);
                    days.Add(ProfileActivityPeriod.Tuesday, checkBoxTuesday.Checked);
                    days.Add(ProfileActivityPeriod.Wednesday, checkBoxWednesday.Checked);
                    days.Add(ProfileActivityPeriod.Thursday, checkBoxThursday.Checked);
                    days.Add(ProfileActivityPeriod.Friday, checkBoxFriday.Checked);
                    days.Add(ProfileActivityPeriod.Saturday, checkBoxSaturday.Checked);
                    days.Add(ProfileActivityPeriod.Sunday, checkBoxSunday.Checked);

                    // assign the data groups 
                    p.SetUserDateWeekDays(days);

                    // Weekday text is rebuilt from the period after its days are set, so the row
                    // shows what is now stored.
                    rowValues[1] = ProfileActivityPeriod.GetActiveWeekdays(p);

                    p.SetTimeFromTo(dateTimePickerFrom.Value.Date + dateTimePickerFrom.Value.TimeOfDay, dateTimePickerTo.Value.Date + dateTimePickerTo.Value.TimeOfDay);

                    rowValues[2] = FormatTime(p.GetTimePeriod()[0]);
                    rowValues[3] = StringTable.GetString1106();
                    rowValues[4] = FormatTime(p.GetTimePeriod()[1]);

                    // remove old item n put the new one , this way avoid allocate memory and store in a temporary variable
                    periods.Remove(p);
                    // The grid row is removed and a new one is inserted at the saved index, so the
                    // grid keeps its order. In periods, though, the same object is removed and
                    // added back, which moves it to the end: with 2 updated, [1, 2, 3] becomes [1,
                    // 3, 2].
                    dataGridViewProfiles.Rows.RemoveAt(row.Index);

                    // step 01 add back the row into the GRID at the same position
                    dataGridViewProfiles.Rows.Insert(rowIndex, rowValues);

                    // step 02 add the item into the collection
                    periods.Add(p);

                    // select the updated row again
                    dataGridViewProfiles.Rows[rowIndex].Selected = true;
                    // Setting CurrentCell keeps later ID lookups, which read CurrentCell's row, on
                    // this row. Column 1 is used because a hidden cell such as column 0 cannot be
                    // made current.
                    dataGridViewProfiles.CurrentCell = dataGridViewProfiles.Rows[rowIndex].Cells[1];

                    buttonSave.Enabled = true;

                    // set internal status
                    pendingChanges = true;

                    MessageBox.Show(StringTable.ResolveString1497(), StringTable.ResolveString1498(), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    ActivityLog.A(MainForm.logFilePath, ActivityLog.bwd, StringTable.ResolveString1497());
                }
            }
            catch (Exception w)
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.D, StringTable.ResolveString1499() + w.Message + StringTable.D());
                MessageBox.Show(StringTable.ResolveString1499() + w.Message + StringTable.D(), StringTable.ResolveString1500(), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }


        // function: delete the Profile from the collection
        void DeleteSelectedPeriod()
        {
            try
            {
                // get the selected ID
                int selectedId = -1;

                // Asks for confirmation first; No leaves both the grid and periods untouched.
                if (MessageBox.Show(StringTable.ResolveString1501(), StringTable.ResolveString1502(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    ActivityLog.A(MainForm.logFilePath, ActivityLog.bwd, StringTable.ResolveString1503());

                    foreach (DataGridViewRow row in dataGridViewProfiles.SelectedRows)
                    {
                        selectedId = Convert.ToInt32(dataGridViewProfiles.Rows[dataGridViewProfiles.CurrentCell.RowIndex].Cells[0].Value.ToString());
                        ProfileActivityPeriod p = periods.SingleOrDefault(item => item.GetID() == selectedId);

                        // the default time period could not be deleted
                        if (p.GetID() > 0)
                        {
                            periods.Remove(p);
                        }
                        else
                        {
                            // An ID of 0 or less throws here, before RemoveAt, so both the row and
                            // the period stay and the catch reports the error.
                            throw new Exception(StringTable.ResolveString1504() + p.GetID().ToString());
                        }

                        // remove the row from the GRID
                        dataGridViewProfiles.Rows.RemoveAt(row.Index);
                    }

                    // show the remaining selection or reset the inputs
                    if (dataGridViewProfiles.Rows.Count > 0)
                    {
                        // After a removal the grid may select another row. ShowSelectedPeriod
                        // copies that row into the inputs and enables Delete and Update.
                        ShowSelectedPeriod();
                        buttonSave.Enabled = true;
                    }
                    else
                    {
                        // With no rows left the inputs are cleared and Save is disabled, matching
                        // the rule Load applies to an empty grid.
                        ResetInputs();
                        buttonSave.Enabled = false;
                    }

                    // set internal status for changes pending to be saved
                    pendingChanges = true;

                    ActivityLog.A(MainForm.logFilePath, ActivityLog.bwd, StringTable.ResolveString1505());
                }
            }
            catch (Exception w)
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.D, StringTable.ResolveString1506() + w.Message + StringTable.D());
                MessageBox.Show(StringTable.ResolveString1506() + w.Message + StringTable.D(), StringTable.ResolveString1507(), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }


        // handle the event in control: Click: buttonDelete
        void buttonDelete_Click(object sender, EventArgs e)
        {
            DeleteSelectedPeriod();
        }


        // handle the event in control: ValueChanged: dateTimePickerFrom
        void dateTimePickerFrom_ValueChanged(object sender, EventArgs e)
        {
            // Picker changes revalidate and so raise pendingChanges. This includes changes made in
            // code by ResetInputs, ShowSelectedPeriod and the All day toggle.
            ValidateInputs();
        }


        // handle the event in control: ValueChanged: dateTimePickerTo
        void dateTimePickerTo_ValueChanged(object sender, EventArgs e)
        {
            ValidateInputs();
        }


        // function: show the selected Profile in the input controls
        void ShowSelectedPeriod()
        {
            try
            {
                // Copies the selected period's weekdays and times into the inputs. Each assignment
                // that changes a value fires that control's handler, so ValidateInputs runs
                // several times and may enable Add. Add is disabled again after the loop, leaving
                // Update and Delete as the actions for a shown row.
                int selectedId = -1;
                Dictionary<int, bool> days;

                foreach (DataGridViewRow row in dataGridViewProfiles.SelectedRows)
                {
                    selectedId = Convert.ToInt32(dataGridViewProfiles.Rows[dataGridViewProfiles.CurrentCell.RowIndex].Cells[0].Value.ToString());
                    ProfileActivityPeriod p = periods.SingleOrDefault(item => item.GetID() == selectedId);

                    // Indexing throws KeyNotFoundException if the stored dictionary lacks any of
                    // the seven weekday keys, and the catch then reports it.
                    days = p.GetUserDateWeekDays();
                    checkBoxMonday.Checked = days[ProfileActivityPeriod.Monday];
                    checkBoxTuesday.Checked = days[ProfileActivityPeriod.Tuesday];
                    checkBoxWednesday.Checked = days[ProfileActivityPeriod.Wednesday];
                    checkBoxThursday.Checked = days[ProfileActivityPeriod.Thursday];
                    checkBoxFriday.Checked = days[ProfileActivityPeriod.Friday];
                    checkBoxSaturday.Checked = days[ProfileActivityPeriod.Saturday];
                    checkBoxSunday.Checked = days[ProfileActivityPeriod.Sunday];

                    DateTime[] times = p.GetTimeFromTo();
                    // From is set before To, and ValidateInputs runs after each change; only the
                    // second run sees both new values.
                    dateTimePickerFrom.Value = times[0];
                    dateTimePickerTo.Value = times[1];
                }

                buttonDelete.Enabled = true;
                buttonUpdate.Enabled = true;
                buttonAdd.Enabled = false;
            }
            catch (Exception w)
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.D, StringTable.ResolveString1508() + w.Message + StringTable.D());
                MessageBox.Show(StringTable.ResolveString1509() + w.Message + StringTable.D(), StringTable.ResolveString1510(), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }


        // handle the event in control: CellMouseClick
        void dataGridViewProfiles_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Each cell click loads the selected row into the inputs and enables Update and
            // Delete.
            ShowSelectedPeriod();
        }


        // handle the event in control: Click: buttonUpdate
        void buttonUpdate_Click(object sender, EventArgs e)
        {
            UpdateSelectedPeriod();
        }


        // handle the event in control: CellContentClick
        void dataGridViewProfiles_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }


        // handle the event in control: CheckedChanged: checkBoxAllDay
        void checkBoxAllDay_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Checking saves both picker values, disables the pickers and spans the whole day.
                // From becomes midnight of its own date and To becomes 23:59:59 of its own date,
                // so 09:15 to 17:40 becomes 00:00:00 to 23:59:59.
                if (checkBoxAllDay.Checked == true)
                {
                    // all day
                    dateTimePickerFrom.Enabled = false;
                    dateTimePickerTo.Enabled = false;

                    savedFrom = dateTimePickerFrom.Value;
                    savedTo = dateTimePickerTo.Value;

                    dateTimePickerFrom.Value = dateTimePickerFrom.Value.Date + new TimeSpan(0, 0, 0);
                    // TimeSpan(0, 23, 59, 59) is 0 days, 23 hours, 59 minutes and 59 seconds; the
                    // zero TimeSpan added before it changes nothing.
                    dateTimePickerTo.Value = dateTimePickerTo.Value.Date + new TimeSpan(0, 0, 0) + new TimeSpan(0, 23, 59, 59);
                }
                else
                {
                    // Unchecking puts back the values saved at the last check before re-enabling
                    // the pickers. Each assignment fires ValueChanged and revalidates.
                    dateTimePickerFrom.Value = savedFrom;
                    dateTimePickerTo.Value = savedTo;

                    dateTimePickerFrom.Enabled = true;
                    dateTimePickerTo.Enabled = true;
                }

                // send flag to indicate there are changes pending to save
                pendingChanges = true;
            }
            catch (Exception w)
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.D, StringTable.ResolveString1511() + w.Message + StringTable.D());
                MessageBox.Show(StringTable.ResolveString1511() + w.Message + StringTable.D(), StringTable.ResolveString1512(), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
    }
}
